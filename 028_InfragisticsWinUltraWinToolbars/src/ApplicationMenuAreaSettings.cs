/*
 * Holds two display options for one application menu area, on top of the inherited SettingsBase
 * options: whether the icon area shows, and how menu item labels display. Each option uses a
 * Default value to mean that this area sets nothing. The ShouldSerialize methods report a value
 * only when it differs from Default, and GetObjectData writes only those values, so the
 * deserializing constructor reads back just those and leaves the rest at their initial values. The
 * setters validate the enum, store the value and raise a change notification, and the Reset
 * methods go through those setters.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Reflection;
using Infragistics.Shared.Serialization;
using Infragistics.Shared;
using Infragistics.Win;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Diagnostics;
using System.Text;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// A <see cref="SettingsBase"/> implementation for an application menu area.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class ApplicationMenuAreaSettings : SettingsBase, ISerializable
    {
        #region Member Variables

        /// <summary>
        /// Has no initializer, so it holds the enum's zero value until it is set or deserialized.
        /// </summary>
        private Infragistics.Win.DefaultableBoolean showIconArea;

        /// <summary>
        /// Default means this area sets no style; ApplicationMenuAreaSettingsResolved then falls
        /// back to the manager's menu settings, and then to Standard.
        /// </summary>
        private LabelMenuDisplayStyle labelDisplayStyle = LabelMenuDisplayStyle.Default;

        #endregion Member Variables

        #region Constructor

        /// <summary>
        /// Passes the owner to the base class only; both fields keep their initial values.
        /// </summary>
        internal ApplicationMenuAreaSettings(object owner)
            : base(owner)
        {
        }

        #endregion Constructor

        #region Constructor for Deserialization

        // Create the constructor to handle deserialization scenerios. Note it is protected irrespective of whether the containing 
        // class is sealed or not since the compiler will not let us create a private constructor
        //
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected ApplicationMenuAreaSettings(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Walks every stored entry rather than looking names up, so a value that was never
            // written leaves its field at its initial value.
            SerializationInfoEnumerator e = info.GetEnumerator();

            while (e.MoveNext())
            {
                SerializationEntry entry = e.Current;

                switch (entry.Name)
                {
                    case "ShowIconArea":
                        {
                            this.showIconArea = (Infragistics.Win.DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(Infragistics.Win.DefaultableBoolean), this.showIconArea);
                            break;
                        }
                    case "LabelDisplayStyle":
                        {
                            this.labelDisplayStyle = (LabelMenuDisplayStyle)Utils.DeserializeProperty(entry, typeof(LabelMenuDisplayStyle), this.labelDisplayStyle);
                            break;
                        }

                    // Any other entry name trips a debug-only assertion and is otherwise skipped.
                    default:
                        {
                            Debug.Assert(false, "Invalid entry in ApplicationMenuAreaSettings de-serialization ctor!");
                            break;
                        }
                }
            }
        }
        #endregion Constructor for Deserialization

        #region Base Class Overrides

        /// <summary>
        /// Resets all properties to their default values.
        /// </summary>
        public override void Reset()
        {
            // The base reset runs first, then the two local properties. Both Reset methods assign
            // through the public setters, so a notification fires only for a property whose value
            // actually changes.
            base.Reset();

            this.ResetLabelDisplayStyle();
            this.ResetShowIconArea();
        }

        #endregion Base Class Overrides

        #region GetObjectData

        /// <summary>
        /// LinkDemand limits direct callers to code that holds the SerializationFormatter
        /// permission.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        protected override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only non-default values are written; for example, a LabelDisplayStyle left at
            // Default adds no "LabelDisplayStyle" entry, and deserialization then keeps the field
            // initializer.
            if (this.ShouldSerializeShowIconArea())
                Utils.SerializeProperty(info, "ShowIconArea", this.showIconArea);

            if (this.ShouldSerializeLabelDisplayStyle())
                Utils.SerializeProperty(info, "LabelDisplayStyle", this.labelDisplayStyle);

            // Base data is added after the two local entries.
            base.GetObjectData(info, context);
        }
        /// <summary>
        /// True if the base reports something to persist or either local property differs from
        /// Default.
        /// </summary>
        internal protected override bool ShouldSerialize()
        {
            return base.ShouldSerialize() ||
                this.ShouldSerializeLabelDisplayStyle() ||
                this.ShouldSerializeShowIconArea();
        }

        #endregion GetObjectData

        #region LabelDisplayStyle

        /// <summary>
        /// Specifies how the text and image of the menuitems should be displayed when the associated <see cref="ApplicationMenu"/> is opened.
        /// </summary>
        [LocalizedDescription("LD_ApplicationMenuAreaSettings_P_LabelDisplayStyle"), LocalizedCategory("LC_Appearance")]
        public LabelMenuDisplayStyle LabelDisplayStyle
        {
            get { return this.labelDisplayStyle; }
            set
            {
                // Assigning the current value returns early, with no validation and no
                // notification.
                if (value != this.labelDisplayStyle)
                {
                    // Enum.IsDefined rejects any numeric value that is not a named member, such as
                    // an integer cast to the enum type that is outside its range.
                    if (!Enum.IsDefined(typeof(LabelMenuDisplayStyle), value))
                    {
                        throw new System.ComponentModel.InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_128"));
                    }

                    this.labelDisplayStyle = value;
                    // The property id tells listeners which setting changed.
                    this.NotifyPropChange((Enum)PropertyIds.LabelDisplayStyle);
                }
            }
        }
        /// <summary>
        /// Returns true if LabelDisplayStyle should be serialized.
        /// </summary>
        /// <returns></returns>
        protected internal bool ShouldSerializeLabelDisplayStyle()
        {
            return this.labelDisplayStyle != LabelMenuDisplayStyle.Default;
        }
        /// <summary>
        /// Resets LabelDisplayStyle to their default values.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetLabelDisplayStyle()
        {
            // Goes through the setter, so a notification fires only if the value was not already
            // Default.
            this.LabelDisplayStyle = LabelMenuDisplayStyle.Default;
        }
        #endregion LabelDisplayStyle

        #region ShowIconArea

        /// <summary>
        /// Determines whether the icon area is displayed.
        /// </summary>
        [LocalizedDescription("LD_ApplicationMenuAreaSettings_P_DefaultableBoolean")]
        [LocalizedCategory("LC_Behavior")]
        public Infragistics.Win.DefaultableBoolean ShowIconArea
        {
            get { return this.showIconArea; }
            set
            {
                // Unlike LabelDisplayStyle, this setter calls VerifyCanBeModified before the range
                // check, but only when the value actually changes.
                if (value != this.showIconArea)
                {
                    this.VerifyCanBeModified();
                    if (!Enum.IsDefined(typeof(Infragistics.Win.DefaultableBoolean), value))
                        throw new System.ComponentModel.InvalidEnumArgumentException(SR.GetString("InvalidDefaultableBooleanValue"));

                    this.showIconArea = value;
                    this.NotifyPropChange((Enum)PropertyIds.ShowIconArea);
                }
            }
        }

        /// <summary>
        /// Returns true if should serialize ShowIconArea
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeShowIconArea()
        {
            // Reads through the getter, which returns the field unchanged.
            return this.ShowIconArea != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets ShowIconArea.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetShowIconArea()
        {
            // When the current value differs from Default, this also passes through
            // VerifyCanBeModified in the setter.
            this.ShowIconArea = Infragistics.Win.DefaultableBoolean.Default;
        }

        #endregion ShowIconArea

        #region ISerializable interface implementation
        /// <summary>
        /// Explicit interface method that forwards to the protected override, so callers that reach
        /// this object through ISerializable get the same entries.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        void System.Runtime.Serialization.ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }


        #endregion ISerializable interface implementation

    }
}
