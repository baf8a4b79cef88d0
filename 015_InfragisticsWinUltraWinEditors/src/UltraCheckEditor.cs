using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// Control that represents a Check Box editor that actually masquerades as a control.
    /// </summary>
    [ToolboxBitmap(typeof(UltraTextEditor), "ToolboxBitmaps.CLR2.UltraCheckEditor.png")]
	[ UltraLicense("UltraCheckEditor") ]
	[ LicenseProvider( typeof( UltraLicenseProvider ) ) ]
	[DefaultProperty("Checked")]
    [DefaultEvent("CheckedChanged")]
    [LocalizedDescription("LD_UltraCheckEditor")]
    [DefaultBindingProperty("CheckedValue")]
    [Designer("Infragistics.Win.UltraWinEditors.UltraCheckEditorDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    public class UltraCheckEditor : 
        UltraToggleEditorBase, IProvidesEmbeddableEditor, 
        IUltraLicensedComponent, ISupportInitialize
    {
		/// <summary>
		/// Default for ThreeState. It matches ResetThreeState, which sets the property to false,
		/// and ShouldSerializeThreeState, which serializes only true.
		/// </summary>
		private const bool defaultThreeState = false;


        /// <summary>
        /// Returns or sets the UI element that is the container for the UltraCheckBoxEditor control's user interface.
        /// </summary>
        protected override ControlUIElementBase ControlUIElement
        {
            get
            {
                // Lazily created on first access, so one element instance is reused for the
                // control's lifetime.
                if (this.mainElement == null)
                {
                    this.mainElement = new UltraCheckControlUIElement( this );
                }

                return this.mainElement;
            }
        }

        /// <summary>
        /// Creates a new System.Windows.Forms.AccessibleObject instance
        /// </summary>
        /// <returns></returns>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new UltraCheckEditorAccessibleObject( this );
        }

        /// <summary>
        /// Factory override: this makes the control's toggle editor a CheckEditor, which the
        /// CheckEditor property relies on.
        /// </summary>
        internal override ToggleEditorBase CreateEditor()
        {
			return new CheckEditor( );
        }

        internal override UltraToggleEditorOwnerInfoBase CreateEditorOwner()
        {
            return new CheckControlOwnerInfo(this);
        }

		/// <summary>
		/// Creates the role object for the control.
		/// </summary>
		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
		{
			return new Infragistics.Win.UltraWinEditors.WinEditorsControlRole( this, StyleUtils.ComponentType.UltraCheckEditor );
		}

		internal CheckEditor CheckEditor
		{
			// The cast assumes CreateEditor produced the editor. It throws InvalidCastException if
			// ToggleEditor is ever a different type.
			get { return (CheckEditor)this.ToggleEditor; }
		}



        internal override GlyphInfoBase GlyphInfoResolved
        {
            get 
            {
                object cachedVal;
                // Looks for a cached app-style glyph value first. On a cache miss, the control's
                // own GlyphInfo is stored through CachePropertyValue, and the result is used in
                // place of a fresh lookup.
                if ( ! StyleUtils.GetCachedPropertyVal( this, 
                    StyleUtils.CachedProperty.CheckBoxGlyphInfo, out cachedVal ) )
                    cachedVal = StyleUtils.CachePropertyValue( this,
                        StyleUtils.CachedProperty.CheckBoxGlyphInfo, this.GlyphInfo, null, null );

                // No glyph came from styling or GlyphInfo, so a built-in glyph set is chosen from
                // GlyphStyleResolved. Default and any other style leave the value null, and a null
                // GlyphInfoBase is returned.
                if ( null == cachedVal )
                {
					// Check the current appearance object to see the type of check box to draw
					// (native checkbox, or Infragistics checkbox)
					switch ( this.GlyphStyleResolved )
					{
						case GlyphStyle.Default:
							break;

						case GlyphStyle.Office2007:
							cachedVal = UIElementDrawParams.Office2007CheckBoxGlyphInfo;
							break;

						case GlyphStyle.Standard:
							cachedVal = UIElementDrawParams.StandardCheckBoxGlyphInfo;
							break;

						default:
							break;
					}
                }

                return (GlyphInfoBase)cachedVal;
            }
        }


        /// <summary>
        /// Accessible object representing the UltraCheckEditor control.
        /// </summary>
        protected class UltraCheckEditorAccessibleObject : UltraToggleEditorAccessibleObject
        {
            /// <summary>
            /// Constructor. Initializes the new instance of the UltraCheckEditorAccessibleObject class.
            /// </summary>
            /// <param name="ownerControl">UltraCheckEditor associated with the accessible object</param>
            public UltraCheckEditorAccessibleObject(UltraCheckEditor ownerControl)
                : base(ownerControl)
            {
            }

            /// <summary>
            /// Gets the role of the accessible object. Defaults to a check button.
            /// </summary>
            public override AccessibleRole Role
            {
                get
                {
                    // An explicitly set AccessibleRole on the control takes priority. CheckButton
                    // is only the fallback when the role is left at Default.
                    if (this.Owner.AccessibleRole != AccessibleRole.Default)
                        return this.Owner.AccessibleRole;

                    return AccessibleRole.CheckButton;
                }
            }
        }

        internal class UltraCheckEditorUIAutomationStub : UltraToggleEditorUIAutomationStub
        {
            internal UltraCheckEditorUIAutomationStub(UltraCheckEditor ultraCheckEditor, EmbeddableEditorBase editor, EmbeddableEditorOwnerBase editorOwner)
                : base(ultraCheckEditor, editor, editorOwner)
            {
            }

            private UltraCheckEditor UltraCheckEditor
            {
                get
                {
                    return this.UltraToggleEditorBase as UltraCheckEditor;
                }
            }

        }

		#region Embedding enhancements

			#region IndeterminateAppearance

		/// <summary>
		/// Determines the font, colors, borders etc. of the check editor when displayed in an indeterminate state. The CheckState property of <see cref="UltraCheckEditor"/> is <b>CheckState.Indeterminate</b>.
		/// </summary>
		/// <value>Contains an Infragistics.Win.Appearance that contains font, colors, borders etc. settings of the check editor.</value>
		/// <seealso cref="HasIndeterminateAppearance"/>
		/// <seealso cref="ResetIndeterminateAppearance"/>
		[LocalizedDescription("LD_UltraCheckEditor_P_IndeterminateAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Infragistics.Win.AppearanceBase IndeterminateAppearance
		{
			get { return this.ToggleEditor.IndeterminateAppearance; }
			set
			{
				// Skips the change and the notification when the same appearance is set again, or
				// when null is assigned while no appearance exists. This avoids a property-change
				// notification that would change nothing.
				if (this.HasIndeterminateAppearance && this.IndeterminateAppearance == value ||
					!this.HasIndeterminateAppearance && value == null)
					return;

				this.ToggleEditor.IndeterminateAppearance = value;
				this.NotifyPropChange( PropertyID.IndeterminateAppearance );
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="IndeterminateAppearance"/> object contains any settings.
		/// </summary>
		/// <seealso cref="IndeterminateAppearance"/>
		/// <seealso cref="ResetIndeterminateAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasIndeterminateAppearance
		{
			get { return this.ToggleEditor.HasIndeterminateAppearance; }
		}

		/// <summary>
		/// Removes any custom appearance set in the <see cref="IndeterminateAppearance"/> and the control will use appearance settings inherited from a container control like the form.
		/// </summary>
		/// <seealso cref="UltraControlBase.ResetAppearance"/>
		/// <seealso cref="IndeterminateAppearance"/>
		/// <seealso cref="HasIndeterminateAppearance"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetIndeterminateAppearance()
		{
			// Nothing to reset, so no property-change notification is raised.
			if ( !this.HasIndeterminateAppearance )
				return;

			this.ToggleEditor.ResetIndeterminateAppearance();
			this.NotifyPropChange( PropertyID.IndeterminateAppearance );
		}

		/// <summary>
		/// Indicates whether the <see cref="IndeterminateAppearance"/> object contains any settings.
		/// </summary>
		/// <seealso cref="IndeterminateAppearance"/>
		/// <seealso cref="ResetIndeterminateAppearance"/>
		/// <seealso cref="HasIndeterminateAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeIndeterminateAppearance()
		{
			return this.ToggleEditor.ShouldSerializeIndeterminateAppearance();
		}

			#endregion //IndeterminateAppearance

			#region ThreeState

		/// <summary>
		/// Indicates whether check editor can accept three states. Setting this property only takes affect if <see cref="UltraToggleEditorBase.EditorButton"/> is set to <b>UltraCheckEditor</b> and <see cref="UltraToggleEditorBase.EditorProvider"/> is set to <b>CheckEditor</b>.
		/// </summary>
		/// <value>Boolean value indicating whether check editor can accept three states.</value>
		/// <seealso cref="ResetThreeState"/>
		[LocalizedDescription("LD_UltraCheckEditor_P_ThreeState")]
		[LocalizedCategory("LC_Appearance")]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[RefreshProperties(RefreshProperties.All)]
		public bool ThreeState
		{
			get { return this.CheckEditor.ThreeState; }
			// Order matters here. The editor's flag is set first, then copied to the embedded
			// editor by SynchronizeEditorProperties. After that, child elements are dirtied so the
			// glyph is redrawn, and the change is reported last.
			set
			{
				if (this.ThreeState == value)
					return;

				this.CheckEditor.ThreeState = value;
				this.SynchronizeEditorProperties();
			
				this.ControlUIElement.DirtyChildElements(true);
			
				this.NotifyPropChange( PropertyID.ThreeState );
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="ThreeState"/> object contains any settings.
		/// </summary>
		/// <seealso cref="ThreeState"/>
		/// <seealso cref="ResetThreeState"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeThreeState()
		{
			// False is the default, so only true is written by the designer.
			return this.ThreeState;
		}

		/// <summary>
		/// Removes any custom appearance set in the <see cref="ThreeState"/>.
		/// </summary>
		/// <seealso cref="ThreeState"/>
		/// <seealso cref="ShouldSerializeThreeState"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetThreeState()
		{
			this.ThreeState = false;
		}

			#endregion //ThreeState

		#endregion //Embedding enhancements

		#region CheckState Biderctional Support

		/// <summary>
		/// Click cycle: Unchecked goes to Checked, and Indeterminate goes to Unchecked. Checked
		/// goes to Indeterminate only when ThreeState is true, otherwise to Unchecked. With
		/// ThreeState on, the order is Unchecked, Checked, Indeterminate, then Unchecked again.
		/// </summary>
		internal override void DoCheck()
		{
			if ( this.CheckState == CheckState.Unchecked )
			{
				this.CheckState = CheckState.Checked;
				return;
			}
			
			if ( this.CheckState == CheckState.Indeterminate )
			{
				this.CheckState = CheckState.Unchecked;
				return;
			}

			this.CheckState = this.ThreeState ?
				CheckState.Indeterminate :
				CheckState.Unchecked;
		}

		/// <summary>
		/// Copies ThreeState from this control's own CheckEditor onto the editor in use. Without
		/// this, the editor in use could not show CheckState.Indeterminate. Editors that are not
		/// CheckEditor are skipped completely, including the base synchronization.
		/// </summary>
		internal override void SynchronizeEditorProperties()
		{
			CheckEditor editor = this.Editor as CheckEditor;
			if ( editor == null )
				return;
			
			// Check editor should support CheckState.Indeterminate state
			editor.ThreeState = this.CheckEditor.ThreeState;

			base.SynchronizeEditorProperties();
		}

		#endregion  //CheckState Biderctional Support
		
        #region UIAGetPreviousCheckState

        /// <summary>
        /// Returns the state that comes before the current one in the DoCheck cycle, so UI
        /// automation can step backwards. It must be kept in step with DoCheck whenever the cycle
        /// order changes.
        /// </summary>
        internal override CheckState UIAGetPreviousCheckState()
        {
            CheckState result = CheckState.Unchecked;
            // With ThreeState on, each case reverses DoCheck: Checked came from Unchecked or
            // Indeterminate, but Indeterminate is returned because that is the three-state
            // predecessor in the cycle. Two-state mode is left to the base class.
            if ( this.ThreeState )
            {
                switch ( this.CheckState )
                {
                    case CheckState.Checked:
                        result = CheckState.Indeterminate;
                        break;
                    case CheckState.Unchecked:
                        result = CheckState.Checked;
                        break;
                    case CheckState.Indeterminate:
                        result = CheckState.Unchecked;
                        break;
                }
            }
            else
            {
                return base.UIAGetPreviousCheckState();
            }

            return result;
        }

        #endregion //UIAGetPreviousCheckState
    }


	#region CheckControlOwnerInfo Class

	/// <summary>
	/// Embeddable owner info for UltraCheckEditor
	/// </summary>
	public class CheckControlOwnerInfo : UltraToggleEditorOwnerInfoBase
	{
		/// <summary>
		/// Constructor. Initializes the new instance of the CheckControlOwnerInfo class.
		/// </summary>
		/// <param name="checkEditor">UltraCheckEditor associated with the owner</param>
		public CheckControlOwnerInfo(UltraCheckEditor checkEditor)
			: base(checkEditor)
		{
		}

        /// <summary>
        /// See <see cref="Infragistics.Win.EmbeddableEditorOwnerBase.ResolveAppearance"/> method.
        /// </summary>
        /// <param name="ownerContext">An object containing information about the editor's context. The ownerContext parameter can be null or a 
        /// structure that specifies the context to the owner</param>
        /// <param name="appearance">The resolved editor's appearance</param>
        /// <param name="requestedProps">The requested appearance's properties flags</param>
        /// <param name="area">The editor's area which will use resolved appearance</param>
        /// <param name="hotTracking">Indicates whether cursor is hovering the editor/cell</param>
		/// <param name="customArea">Custom area for which the appearance is being resolved.</param>
        public override bool ResolveAppearance(
                    object ownerContext,
                    ref AppearanceData appearance,
                    ref AppearancePropFlags requestedProps,
                    EmbeddableEditorArea area,
                    bool hotTracking,
					string customArea)
        {
			// Hot-tracking settings are merged first. MergeData only fills properties still listed
			// in requestedProps, so hot-tracking values win over the control's normal appearance
			// resolved afterwards.
			if (hotTracking && this.ToggleEditorBaseControl.HasHotTrackingAppearance)
			{
				this.ToggleEditorBaseControl.HotTrackingAppearance.MergeData(ref appearance, ref requestedProps);
			}

			if ( area == EmbeddableEditorArea.Custom )
			{
				// customArea carries the check state as a CheckState member name, for example
				// "Indeterminate". Enum.Parse throws if the string is null or is not one of those
				// names.
				CheckState checkState = ( CheckState )Enum.Parse( typeof( CheckState ), customArea );
				this.ToggleEditorBaseControl.ResolveAppearance( ref appearance, ref requestedProps, checkState );
			}
			else
			{
				this.ToggleEditorBaseControl.ResolveAppearance(ref appearance, ref requestedProps);
			}

            return true;
        }
	}
	#endregion //CheckControlOwnerInfo Class
}
