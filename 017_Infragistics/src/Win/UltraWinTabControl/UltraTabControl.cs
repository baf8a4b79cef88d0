/*
 * Pairs a tab's index with its visible index in a serializable record, and provides a licensed tab
 * control that joins code-DOM designer serialization. The control validates its license in the
 * constructor and releases it in Dispose. Around serialization it raises a Serializing flag and
 * calls ReparentSharedControlsToTab with null before writing. After serialization completes it
 * calls it again with the selected tab, and the flag is cleared in AfterSerialize. Styling uses a
 * tab component role. Office 2007 color scheme changes repaint only in that view style, and new
 * tabs come from the Tabs collection.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.AppStyling.Runtime;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Win.AppStyling;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinTabControl
{
    /// <summary>
    /// Serializes the visible position of a tab.
    /// </summary>
    [Serializable]
    public class UltraTabVisibleOrderSerializer : System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Both values are set once, by the internal constructor or during deserialization, and are
        /// read afterwards only through the internal properties.
        /// </summary>
        private int index;
        private int visibleIndex;

        internal UltraTabVisibleOrderSerializer(int index, int visibleIndex)
        {
            this.index = index;
            this.visibleIndex = visibleIndex;
        }

        /// <summary>
        /// Called when performing deserialization.
        /// </summary>
        /// <param name="info">The SerializationInfo.</param>
        /// <param name="context">The StreamingContext.</param>
        protected UltraTabVisibleOrderSerializer(SerializationInfo info, StreamingContext context)
        {
            // Entries are matched by name and unknown names are ignored. A field whose entry is
            // absent keeps its default of 0.
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "Index": this.index = (int)Utils.DeserializeProperty(entry, typeof(int), index); break;
                    case "VisibleIndex": this.visibleIndex = (int)Utils.DeserializeProperty(entry, typeof(int), visibleIndex); break;
                }
            }
        }

        /// <summary>
        /// The demand requires callers to hold SerializationFormatter permission. The names written
        /// here must match the case labels in the deserialization constructor, or values will not
        /// round-trip.
        /// </summary>
        [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            Utils.SerializeProperty(info, "Index", this.index);
            Utils.SerializeProperty(info, "VisibleIndex", this.visibleIndex);
        }

        internal int Index { get { return this.index; } }
        internal int VisibleIndex { get { return this.visibleIndex; } }
    }

    [LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
    [Infragistics.Shared.UltraLicense("UltraTabControl")]
    [System.Drawing.ToolboxBitmap(typeof(UltraTabControl), "ToolboxBitmaps.CLR2.UltraTabControl.png")]
	[LocalizedDescription("LD_UltraTabControl")]
    public class UltraTabControl : UltraTabControlBase,
                                   Infragistics.Shared.IUltraLicensedComponent,
                                   Infragistics.Shared.Serialization.ICodeDomSerializableEX,
                                   Infragistics.Shared.Serialization.ICodeDomSerializable

    {
        private UltraLicense license;
		
		private bool serializing = false;
		
        /// <summary>
        /// Initializes a new instance of the UltraTabControl class.
        /// </summary>
        public UltraTabControl()
        {
            try
            {
                // A LicenseException from Validate is not caught and propagates out of the
                // constructor. The as cast leaves the field null if the returned license is not an
                // UltraLicense.
                this.license = System.ComponentModel.LicenseManager.Validate(typeof(UltraTabControl), this) as UltraLicense;
            }
            catch (FileNotFoundException)
            {
                // no provider so don't try and cache a license
            }
        }

        #region About

        /// <summary>
        /// Used to display an 'About' dialog for the controls.
        /// This is a dummy method exposed as a property.
        /// </summary>
        [DesignOnly(true)]
        [LocalizedDescription("LD_UltraTabControl_P_About")]
        [LocalizedCategory("LC_Design")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ParenthesizePropertyName(true)]
        [Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [SuppressMessage("Microsoft.Usage", "CA1822:MarkMembersAsStatic", Justification="This is the way this is designed to work.")]
        public object About
        {
            // Always null; the attached editor supplies the dialog, so the value itself carries
            // nothing.
            get { return null; }
        }
        #endregion //About

        #region IUltraLicensedComponent Members

        /// <summary>
        /// Null when validation hit FileNotFoundException, when the license was not an
        /// UltraLicense, or after Dispose.
        /// </summary>
        UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
        {
            get { return this.license; }
        }

        #endregion

        #region Serialization

        /// <summary>
        /// True from BeforeSerialize until AfterSerialize runs.
        /// </summary>
        internal bool Serializing
        {
            get { return this.serializing; }
        }

        void ICodeDomSerializable.BeforeSerialize(CodeDomSerializationInfo serializationInfo)
        {
            // The flag is raised before the reparenting call, so anything reading Serializing
            // during that call already sees true.
            this.serializing = true;

            // ensure the tabs have their ownership correct
            this.ReparentSharedControlsToTab(null);
        }

        /// <summary>
        /// Undoes the null reparenting done in BeforeSerialize by handing shared controls back to
        /// the currently selected tab.
        /// </summary>
        void ICodeDomSerializableEX.AfterSerializationCompleted(IDesignerSerializationManager manager)
        {
            // make sure the tabs have repositioned their controls so that
            // those in other windows are removed from the forms collection
            this.ReparentSharedControlsToTab(this.SelectedTab);
        }

        void ICodeDomSerializable.AfterSerialize(CodeDomSerializationInfo serializationInfo)
        {
            // Leaving this unset would keep Serializing true after the designer has finished
            // writing.
            this.serializing = false;
        }

        /// <summary>
        /// Nothing is done after deserialization; both deserialization hooks are empty.
        /// </summary>
        void ICodeDomSerializable.AfterDeserialize(IDesignerSerializationManager manager)
        {
        }
        void Infragistics.Shared.Serialization.ICodeDomSerializableEX.AfterDeserializationCompleted(System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager)
        {
        }
		#endregion //Serialization
	
        /// <summary>
        /// Clean up resources being used
        /// </summary>
        /// <param name="disposing">True when managed resources should be released.</param>
        protected override void Dispose(bool disposing)
        {
            // make sure if we are disposing that we clean up
            // any strong references we have
            if (disposing)
            {
                // Dispose the license
                if (null != this.license)
                {
                    // Runs only when disposing is true. Nulling the field makes a second Dispose
                    // skip this block and also makes the License property return null.
                    this.license.Dispose();
                    this.license = null;
                }
            }

            base.Dispose(disposing);
        }

        #region CreateComponentRole

        protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
        {
            // Marks the role as a tab control for application styling.
            return new WinTabRole(this, StyleUtils.ComponentType.TabControl);
        }		
        #endregion //CreateComponentRole

        #region OnOffice2007ColorSchemeChanged

        protected override void OnOffice2007ColorSchemeChanged()
        {
            // Other view styles ignore the scheme change. Passing true also invalidates child
            // controls, so hosted content repaints.
            if (this.ViewStyleResolved == ViewStyle.Office2007)
                this.Invalidate(true);
        } 
        #endregion //OnOffice2007ColorSchemeChanged

        #region AddNewTab
        /// <summary>
        /// Adds a new tab.
        /// </summary>
        /// <returns>The newly added tab.</returns>
        internal override UltraTab AddNewTab()
        {
            // The new tab is whatever Tabs.Add returns, so its defaults and position come from the
            // collection.
            return this.Tabs.Add();
        }
        #endregion //AddNewTab
    }
}
