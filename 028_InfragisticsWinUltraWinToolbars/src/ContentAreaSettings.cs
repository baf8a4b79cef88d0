/*
 * Holds the content area's settings that extend SettingsBase, which here is just the label display
 * style. The value takes part in every SettingsBase path: binary serialization and
 * deserialization, cloning for a new owner, copying from another instance, resetting and the
 * should-serialize check. Changes go through the LabelDisplayStyle setter, which validates the
 * value and raises a property change notification.
 */
using System;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using System.Runtime.Serialization;
using Infragistics.Win;
using Infragistics.Shared.Serialization;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ContentAreaSettings Class

    /// <summary>
    /// A class that encapsulates settings related to the display of the content area.
    /// </summary>
    /// <seealso cref="SettingsBase"/>

    [TypeConverter( typeof( ExpandableObjectConverter ) )]
    [Serializable()]
    public class ContentAreaSettings : SettingsBase, ISerializable
    {
        /// <summary>
        /// No initializer, so a new instance starts at the enum's zero value until set or
        /// deserialized.
        /// </summary>
        private LabelMenuDisplayStyle labelDisplayStyle;
        #region Constructor
        /// <summary>
        /// The owner is passed on to SettingsBase; ContentArea creates this with itself as the
        /// owner.
        /// </summary>
        internal ContentAreaSettings( object owner )
            : base( owner )
        {
        }
        #endregion //Constructor

        #region Deserialization Constructor
        /// <summary>
        /// Initializes a new <see cref="ContentAreaSettings"/>
        /// </summary>
        /// <param name="info">Serializtion info</param>
        /// <param name="context">Serialization context</param>
        protected ContentAreaSettings( SerializationInfo info, StreamingContext context )
            : base( info, context )
        {
         	// The base constructor reads the shared entries, and this loop picks out only this
         	// class's names; any other entry is ignored.
         	foreach ( SerializationEntry entry in info )
            {
                switch ( entry.Name )
                {
                    case "LabelDisplayStyle":
                        // Assigned to the field, bypassing the setter, so deserializing raises no
                        // property change.
                        this.labelDisplayStyle = (LabelMenuDisplayStyle)Utils.DeserializeProperty(entry, typeof(LabelMenuDisplayStyle), this.labelDisplayStyle);
                        break;
                    case "Tag":
                        this.DeserializeTag( entry );
                        break;
                }
			}
        }
        #endregion //Deserialization Constructor

        #region GetObjectData
        /// <summary>
        /// The base data is written first, and LabelDisplayStyle is added only when it should be
        /// persisted, so a zero value is left out of the stream.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand,Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
        {
            base.GetObjectData( info, context );

            if ( this.ShouldSerializeLabelDisplayStyle() )
                Utils.SerializeProperty( info, "LabelDisplayStyle", this.labelDisplayStyle );
        }
        #endregion //GetObjectData

        #region Clone
        /// <summary>
        /// Copies every setting into a new instance owned by newOwner, going through
        /// InitializeFrom.
        /// </summary>
        internal override SettingsBase Clone( object newOwner )
        {
            ContentAreaSettings newSettings = new ContentAreaSettings( newOwner );
            newSettings.InitializeFrom( this );
            return newSettings;
        }
        #endregion //Clone

        #region Reset
        public override void Reset()
        {
            base.Reset();
            // The reset goes through the property setter, so a change notification is raised only
            // if the value was not already Default.
            this.ResetLabelDisplayStyle();
        }
        #endregion //Reset

        #region ShouldSerialize
        protected internal override bool ShouldSerialize()
        {
            // True if either the base settings or the label display style need persisting.
            return base.ShouldSerialize() ||
                this.ShouldSerializeLabelDisplayStyle();
        }
        #endregion //ShouldSerialize

        #region InitializeFrom
        internal override void InitializeFrom( SettingsBase settings )
        {
            base.InitializeFrom( settings );

            ContentAreaSettings menuSettings = settings as ContentAreaSettings;

            // A source of a different SettingsBase type supplies only the base values.
            if ( menuSettings == null )
                return;

            // Copied straight into the field, so no change notification is raised here.
            this.labelDisplayStyle = menuSettings.labelDisplayStyle;
        }
        #endregion //InitializeFrom

        #region LabelDisplayStyle

        /// <summary>
        /// Returns/sets the display style for the menu label   
        /// </summary>
        [LocalizedDescription( "LD_MenuSettings_P_LabelDisplayStyle" )]
        [LocalizedCategory( "LC_Appearance" )]
        public LabelMenuDisplayStyle LabelDisplayStyle
        {
            get
            {
                return this.labelDisplayStyle;
            }
            set
            {
                // Assigning the current value does nothing, so no exception and no notification
                // occur.
                if ( value != this.labelDisplayStyle )
                {
                    // Rejects numbers cast to the enum that match no named member.
                    if ( !Enum.IsDefined( typeof( LabelMenuDisplayStyle ), value ) )
                        throw new InvalidEnumArgumentException( SR.GetString( "LE_V2_Exception_128" ) );

                    this.labelDisplayStyle = value;

                    this.NotifyPropChange( PropertyIds.LabelDisplayStyle );
                }
            }
        }

        /// <summary>
        /// Used by the designer
        /// </summary>
        protected internal bool ShouldSerializeLabelDisplayStyle()
        {
            // Persisted whenever the stored number is nonzero; the check reads the field as an
            // int, not by comparing to a named member.
            return (int)this.labelDisplayStyle != 0;
        }

        /// <summary>
        /// Resets the LabelDisplayStyle to The default value
        /// </summary>
        /// <remarks>Note: LabelMenuDisplayStyle.Default</remarks>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetLabelDisplayStyle()
		{
			// Uses the setter, so validation and notification apply just as for any assignment.
			this.LabelDisplayStyle = LabelMenuDisplayStyle.Default;
        }
        #endregion //LabelDisplayStyle


	}
    #endregion //ContentAreaSettings Class	
}
