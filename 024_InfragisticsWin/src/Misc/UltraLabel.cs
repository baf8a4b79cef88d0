using System;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.AppStyling;
namespace Infragistics.Win.Misc
{
    #region UltraLabel

    /// <summary>
    /// Used for representing text on a Form.
    /// </summary>
    [ System.Drawing.ToolboxBitmap( typeof(ControlBase), "ToolboxBitmaps.CLR2.UltraLabel.png" ) ]
    [ UltraLicense( "UltraLabel" ) ]
    [ LicenseProvider( typeof( Infragistics.Shared.UltraLicenseProvider ) ) ]
    [LocalizedDescription("LD_UltraLabel")]
    [Designer("Infragistics.Win.Misc.Design.UltraLabelDesigner, " + AssemblyRef.DESIGN, typeof(System.ComponentModel.Design.IDesigner))]
    [DefaultBindingProperty("Text")]
	public class UltraLabel : AutoSizeControlBase, IUltraLicensedComponent
	{
		#region Private Members

		// Moved license at the top as that's what is Microsoft does in its controls.
		//
		private Infragistics.Shared.UltraLicense license;

		// Border style defaults.
		private static readonly System.Drawing.Size InnerBorderPaddingDefault = System.Drawing.Size.Empty;
		private const UIElementBorderStyle BorderStyleOuterDefault = UIElementBorderStyle.None;
		private const UIElementBorderStyle BorderStyleInnerDefault = UIElementBorderStyle.None;

		// Properties that were moved into the new appearance.
		//
		private UIElementBorderStyle borderStyleOuter;
		private UIElementBorderStyle borderStyleInner;

		private UltraLabelControlUIElement controlElement;

		#endregion //Private Members

		#region Constructor
        /// <summary>
        /// Initializes a new <see cref="UltraLabel"/> instance.
        /// </summary>
		public UltraLabel( ) 
		{
            // The license is validated before any other setup, so an invalid license stops
            // construction before styles or tab stop are touched.
            license = Utilities.ValidateLicense(typeof(UltraLabel), this);

			// A label never takes focus itself; mnemonics instead move focus to the next control
			// in tab order.
			this.SetStyle( System.Windows.Forms.ControlStyles.Selectable, false );

			// Since we don't support custom tab order, default the tab stop to false.
			// Need to also expose the TabStop and ImeMode properties and mark them with
			// Browsable(false).
			//
			// ------------------------------------------------------------------
			this.TabStop = false;
			// ------------------------------------------------------------------
		}
		#endregion // Constructor

		#region ControlUIElement

		// Created so we could control the ClipSelf based on the style.
		//
		/// <summary>
		/// Returns the element that is the main element for the control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// The element is rebuilt after disposal so a disposed element is never returned to
				// layout or painting.
				if (this.controlElement == null || this.controlElement.Disposed)
					this.controlElement = new UltraLabelControlUIElement(this);

				return this.controlElement;
			}
		}

		#endregion //ControlUIElement

		#region BorderStyleInner

		/// <summary>
		/// Get/Sets the UIElementBorderStyle for the inner border.
		/// </summary>
		[LocalizedDescription("LD_UltraLabel_P_BorderStyleInner")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(UIElementBorderStyle.Default)]
		public UIElementBorderStyle BorderStyleInner
		{
			get
			{
				return this.borderStyleInner;
			}

			set
			{
				if (this.borderStyleInner != value)
				{
					// Only defined enum values are accepted; an undefined cast value throws
					// instead of being stored.
					if (!Enum.IsDefined(typeof(UIElementBorderStyle), value))
						throw new InvalidEnumArgumentException(
							SR.GetString("LE__Exception_2"),
							(int)value, typeof(UIElementBorderStyle));

					this.borderStyleInner = value;
					
					// Resolved border values are cached, so the cache must be dirtied before
					// notifying, or a repaint would still read the old resolved style.
					StyleUtils.DirtyCachedPropertyVals(this);
					this.NotifyPropChange(LabelPropertyIds.BorderStyleInner);
				}
			}
		}

		#region BorderStyleInnerResolved

		/// <summary>
		/// Returns the resolved UIElementBorderStyle for the inner border.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden )]
		public UIElementBorderStyle BorderStyleInnerResolved
		{
			get
			{
				object resolvedValue;

				// On a cache miss, Default resolves to None for the inner border, and the result
				// is stored for later reads.
				if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.BorderStyleInner,
					out resolvedValue))
				{
					resolvedValue = StyleUtils.CachePropertyValue(
						this,
						StyleUtils.CachedProperty.BorderStyleInner,
						this.BorderStyleInner,
						UIElementBorderStyle.Default,
						UIElementBorderStyle.None);
				}

				return (UIElementBorderStyle)resolvedValue;
			}
		}

		#endregion BorderStyleInnerResolved

		#endregion BorderStyleInner

		#region BorderStyleOuter

		/// <summary>
		/// Gets/Sets the outer UIElementBorderStyle.
		/// </summary>
		[LocalizedDescription("LD_UltraLabel_P_BorderStyleOuter")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(UIElementBorderStyle.Default)]
		public UIElementBorderStyle BorderStyleOuter
		{
			get
			{
				return this.borderStyleOuter;
			}

			set
			{
				if (this.borderStyleOuter != value)
				{
					if (!Enum.IsDefined(typeof(UIElementBorderStyle), value))
						throw new InvalidEnumArgumentException(
							SR.GetString("LE__Exception_2"),
							(int)value, typeof(UIElementBorderStyle));

					this.borderStyleOuter = value;
					
					// Dirtying the cache makes BorderStyleOuterResolved consult the style role
					// again on the next read.
					StyleUtils.DirtyCachedPropertyVals(this);
					this.NotifyPropChange(LabelPropertyIds.BorderStyleOuter);
				}
			}
		}

		#region BorderStyleOuterResolved

		/// <summary>
		/// Returns the resolved UIElementBorderStyle.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Use this property to get the resolved UIElementBorderStyle for the outer border of the UltraLabel.
		/// If the BorderStyleOuter property of the UltraLabel is set to Default, this property will return the UIElementBorderStyle
		/// resolved from the main role of the control, falling back to None.
		/// </p>
        /// </remarks>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden )]
		public UIElementBorderStyle BorderStyleOuterResolved
		{
			get
			{
				object resolvedValue;

				if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.BorderStyle,
					out resolvedValue))
				{
						// The outer border resolves through the main role, so an application style
						// can supply it when the property is Default, falling back to None.
						resolvedValue = StyleUtils.CacheBorderStylePropertyValue(
					    this,
						StyleUtils.CachedProperty.BorderStyle,
						StyleUtils.GetMainRole(this),
						this.BorderStyleOuter,
						UIElementBorderStyle.None);
				}

				return (UIElementBorderStyle)resolvedValue;
			}
		}

		#endregion BorderStyleOuterResolved

		#endregion BorderStyleOuter

		#region ProcessMnemonic
		/// <summary>
		/// Called when a mnemonic is pressed.
		/// </summary>
		/// <param name="charCode">The character that comprises the mnemonic.</param>
		/// <returns>True if successful, False otherwise.</returns>
		protected override bool ProcessMnemonic(char charCode)
		{
			// This code is modeled after the WF Label code.
			//
			if (!this.UseMnemonic ||
				!base.Enabled ||
				!base.Visible )
			{
				// Matches the standard label rule: a hidden, disabled or mnemonic-free label
				// swallows no keystroke.
				return false;
			}
			if (System.Windows.Forms.Control.IsMnemonic(charCode, this.Text))
			{
				try
				{
					// Focus moves forward to the next tab-stop control, skipping the label itself,
					// nested children and without wrapping.
					base.Parent.SelectNextControl(this, true, false, true, false);
				}
				catch(System.Security.SecurityException)
				{
				}
				// A SecurityException is ignored but the mnemonic still counts as handled, so the
				// key is not passed on.
				return true;
			}
			return false;
		}
		#endregion

		#region InnerBorderPadding

		/// <summary>
		/// Returns or sets the InnerBorderPadding
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Use this property to get and set the InnerBorderPadding property of the control.  The InnerBorderPadding 
		/// defines a padding that is used inside the borders.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_UltraLabel_P_InnerBorderPadding")]
		[LocalizedCategory("LC_Appearance")]
		public Size InnerBorderPadding
		{
			get
			{
				return this.innerBorderPadding;
			}
			set
			{
				// No need to set it same value.
				//
				if (this.innerBorderPadding == value)
					return;

				// Check value against valid range.
				//
				if (value.Width < 0 || value.Height < 0)
				{
					// Negative padding would turn the inner rectangle inside out, so either
					// negative dimension throws.
					throw new ArgumentOutOfRangeException(
						SR.GetString("LE__Exception_2"),
						value, SR.GetString("LE__Exception_3"));
				}//end if

				this.innerBorderPadding = value;

				// Padding changes the inner area, so cached values are dirtied before the change
				// notification triggers a redraw.
				StyleUtils.DirtyCachedPropertyVals(this);

				// Sets the dirty flag so that control will get re-draw.
				//
				this.NotifyPropChange( LabelPropertyIds.InnerBorderPadding );
			}
		}

		/// <summary>
		/// Resets the InnerBorderPadding to the default value
		/// </summary>
		public void ResetInnerBorderPadding()
		{
			// Resetting goes through the setter so the cache is dirtied and a change notification
			// is raised.
			this.InnerBorderPadding = InnerBorderPaddingDefault;
		}

		/// <summary>
		/// Returns true if the InnerBorderPadding differs from the default value
		/// </summary>
		protected bool ShouldSerializeInnerBorderPadding()
		{
			// Only non-empty padding is written to the designer code.
			return this.InnerBorderPadding != InnerBorderPaddingDefault;
		}

		#endregion

		#region Control

		// Since we don't support custom tab order, default the tab stop to false.
		// Need to also expose the TabStop and ImeMode properties and mark them with
		// Browsable(false).
		//
		/// <summary>
		/// Determines whether the control can be tabbed.
		/// </summary>
		[DefaultValue(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new bool TabStop
		{
			get
			{
				return base.TabStop;
			}
			set 
			{
				base.TabStop = value;
			}
		}

		/// <summary>
		/// Gets the default IME (input method editor) mode of the control.
		/// </summary>
		protected override ImeMode DefaultImeMode
		{
			get
			{
				return ImeMode.Disable;
			}
		}

		/// <summary>
		/// Gets or sets the IME (input method editor) mode of an application.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public new ImeMode ImeMode
		{
			get
			{
				return base.ImeMode;
			}
			set
			{
				base.ImeMode = value;
			}
		}
		#endregion

		#region DefaultSize

		/// <summary>
		/// Gets the default size of the control.
		/// </summary>
		protected override System.Drawing.Size DefaultSize
		{
			get
			{
				// A new label starts at 100 by 23 pixels.
				return new System.Drawing.Size( 100, 23 );
			}
		}



		#endregion DefaultSize

		#region AutoEllipsis

		/// <summary>
		/// Determines whether to add ellipsis to the text when the width of a label is too small 
		/// to fit the entire text.
		/// </summary>
		[DefaultValue(true)]
		[LocalizedDescription("LD_UltraLabel_P_AutoEllipsis")]
		[LocalizedCategory("LC_Behavior")]
		public bool AutoEllipsis
		{
			get { return autoEllipsis; }
			set
			{
				if (autoEllipsis == value)
					return;

				autoEllipsis = value;

				// Ellipsis affects both trimming in the appearance and tooltip tracking, so a
				// change must notify to relayout and redraw.
				this.NotifyPropChange(LabelPropertyIds.AutoEllipsis);
			}
		}

		/// <summary>
		/// Resets the AutoEllipsis property to its default value. By default this returns true. So you can use it to reset the
		/// value to true.
		/// </summary>
		public void ResetAutoEllipsis()
		{
			this.AutoEllipsis = true;
		}

		/// <summary>
		/// Returns true if the AutoEllipsis property differs from its default value.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		protected bool ShouldSerializeAutoEllipsis()
		{
			// Only false is serialized, matching the default of true.
			return false == this.AutoEllipsis;
		}
		#endregion //AutoEllipsis

        #region AutoSizeControlBase Implementation

        #region CalculatePreferredSize

        /// <summary>
        /// Calculates the control's preferred size
        /// </summary>
        /// <param name="proposedSize">A two-dimensional Size specifying the maximum size of the bounding box that should be considered in calculating. The width and height of the size specify the logical bounding box. Therefore, if one dimension of the size is zero, the method calculates a preferred size for the other dimension, disregarding the zero dimension</param>
        protected override Size CalculatePreferredSize(Size proposedSize)
        {
            // Borders and padding are summed on both sides; for example a 1 pixel outer border, 2
            // pixel inner border and padding of 3 by 3 give 12 by 12.
            Size borderSize = Size.Empty;

            UIElementBorderStyle outerBorderStyle = this.BorderStyleOuterResolved;
            if (UIElementBorderStyle.None != outerBorderStyle)
            {
                UIElementBorderWidths outerWidths = DrawUtility.CalculateBorderWidths(outerBorderStyle, Border3DSide.All, this.ControlUIElement);
                borderSize.Width += outerWidths.Left + outerWidths.Right;
                borderSize.Height += outerWidths.Top + outerWidths.Bottom;
            }

            UIElementBorderStyle innerBorderStyle = this.BorderStyleInnerResolved;
            if (UIElementBorderStyle.None != innerBorderStyle)
            {
                UIElementBorderWidths innerWidths = DrawUtility.CalculateBorderWidths(innerBorderStyle, Border3DSide.All, this.ControlUIElement);
                borderSize.Width += innerWidths.Left + innerWidths.Right;
                borderSize.Height += innerWidths.Top + innerWidths.Bottom;
            }

            Size innerPadding = this.InnerBorderPadding;
            if (!innerPadding.IsEmpty)
            {
                // Padding applies on each side, so it counts twice per dimension.
                borderSize.Width += innerPadding.Width * 2;
                borderSize.Height += innerPadding.Height * 2;
            }

            // Deduce the border space from the proposed size
            proposedSize -= borderSize;

            // Get the required size of the content
            Size contentSize = this.GetRequiredImageAndTextSize(proposedSize);

            // add the border back in
            contentSize += borderSize;

            // the preferred size is the content size + the borders
            return contentSize;
        }

        #endregion //CalculatePreferredSize

        #region CalculateWidthAvailable

        /// <summary>
        /// Calculates the width available for the content given the proposed width that was received
        /// </summary>
        /// <param name="width">The width approved by the AutoSizeAdapter</param>
        /// <returns>The width available for the content.</returns>
        protected override int CalculateWidthAvailable(int width)
        {
            // This must subtract the same widths CalculatePreferredSize does, or auto sizing would
            // wrap text at a different width than it measured; the result can be negative for very
            // narrow widths.
            UIElementBorderStyle outerBorderStyle = this.BorderStyleOuterResolved;
            if (UIElementBorderStyle.None != outerBorderStyle)
            {
                UIElementBorderWidths outerWidths = DrawUtility.CalculateBorderWidths(outerBorderStyle, Border3DSide.All, this.ControlUIElement);
                width -= (outerWidths.Left + outerWidths.Right);
            }

            UIElementBorderStyle innerBorderStyle = this.BorderStyleInnerResolved;
            if (UIElementBorderStyle.None != innerBorderStyle)
            {
                UIElementBorderWidths innerWidths = DrawUtility.CalculateBorderWidths(innerBorderStyle, Border3DSide.All, this.ControlUIElement);
                width -= (innerWidths.Left + innerWidths.Right);
            }

            Size innerPadding = this.InnerBorderPadding;
            if (!innerPadding.IsEmpty)
            {
                width -= innerPadding.Width * 2;
            }

            return width;
        }

        #endregion //CalculateWidthAvailable
        #endregion //AutoSizeControlBase Implementation

        #region ResolveDefaultAppearance

        /// <summary>
        /// Resolves the unresolved property values for the control's appearance
        /// </summary>
        protected override void ResolveDefaultAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
			// Since different properties default to different values
			// based on the style, inspect each individual request and
			// use the resolved value if it is required.
			//

			// ------------------------------------------------- Start
			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) &&
				0 != ((long)AppearancePropFlags.TextHAlign & (long)requestedProps))
			{
				// DefaultTextHAlign "Left"
				appearance.TextHAlign = HAlign.Left;
				// Clearing the flag marks the value as resolved so the base resolution does not
				// overwrite the label default.
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) &&
				0 != ((long)AppearancePropFlags.TextVAlign & (long)requestedProps))
			{
				// DefaultTextVAlign Top
				appearance.TextVAlign = VAlign.Top;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			// The base defaults give the text no color, so an unset fore color is the system's.
			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) &&
				0 != ((long)AppearancePropFlags.ForeColor & (long)requestedProps))
			{
				appearance.ForeColor = SystemColors.ControlText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
			// ------------------------------------------------- End

			if (this.AutoEllipsis
				&& !appearance.HasPropertyBeenSet(AppearancePropFlags.TextTrimming)  
				&& 0 != ((long)AppearancePropFlags.TextTrimming & (long)requestedProps))
			{
				// Ellipsis trimming is only defaulted when the appearance has not set trimming
				// explicitly, so an explicit value wins over AutoEllipsis.
				appearance.TextTrimming = TextTrimming.EllipsisCharacterWithLineLimit;
				requestedProps &= ~AppearancePropFlags.TextTrimming;
			}

			// The base call runs last so it only resolves the flags still left in the request.
			base.ResolveDefaultAppearance(ref appearance, ref requestedProps);
		}

        #endregion //ResolveDefaultAppearance

        #region CreateComponentRole

        /// <summary>
        /// Creates a new object implementing IUIElementCreationFilter.
        /// </summary>
        /// <returns>ComponentRole object.</returns>
        protected override ComponentRole CreateComponentRole()
        {
            // The role uses the label component type, which selects the style settings applied by
            // the style utilities.
            return new MiscControlRole(this, StyleUtils.ComponentType.UltraLabel);
        }
        #endregion CreateComponentRole

		// This is used by the designer to make About property appear on the properties
		// list.
		//
		/// <summary>
		/// Serves to place the About property at the top of the Properties window and change its color to make it more prominent.
		/// </summary>
		[ DesignOnly( true ) ]
		[LocalizedDescription("LD_UltraLabel_P_About")]
		[LocalizedCategory("LC_Design")]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ ParenthesizePropertyName( true ) ]
		[Editor(typeof(AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[MergableProperty(false)]
		public object About
		{
			get
			{
				// Always returns null; the value exists only to host the designer editor.
				return null;
			}
		}

		#region IUltraLicensedComponent Members

		Infragistics.Shared.UltraLicense IUltraLicensedComponent.License
		{
			get { return license; }
		}

		#endregion

		#region CreateAccessibilityInstance

		/// <summary>
		/// Returns the appropriate accessibility instance for the control.
		/// </summary>
		/// <returns>The accessible object for the control.</returns>
		protected override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance()
		{
			// A new accessible object is returned on each call, reporting the label as static
			// text.
			return new UltraLabelAccessibleObject(this);
		}

		#region UltraLabelAccessibleObject class

		/// <summary>
		/// The AccessibleObject associated with the UltraControl.
		/// </summary>
		protected class UltraLabelAccessibleObject : UltraControlBase.UltraControlAccessibleObject
		{
			private UltraLabel label;

			/// <summary>
			/// Initializes a new <see cref="UltraLabelAccessibleObject"/>
			/// </summary>
			/// <param name="label">The associated label.</param>
			public UltraLabelAccessibleObject(UltraLabel label)
				: base(label)
			{
				this.label = label;
			}

			#region GetFocused

			/// <summary>
			/// Retrieves the object that has the keyboard focus.
			/// </summary>
			public override AccessibleObject GetFocused()
			{
				// The label cannot be focused, so focus is reported from a focused child control
				// if there is one.
				return this.GetFocusedChildControl();
			}

			#endregion //GetFocused

			#region GetSelected

			/// <summary>
			/// Retrieves the currently selected child.
			/// </summary>
			public override AccessibleObject GetSelected()
			{
				// A label has no selectable children.
				return null;
			}
			#endregion //GetSelected

			#region HitTest

			/// <summary>
			/// Retrieves the child object at the specified screen coordinates.
			/// </summary>
			/// <param name="x">The horizontal screen coordinate.</param>
			/// <param name="y">The vertical screen coordinate.</param>
			public override AccessibleObject HitTest(int x, int y)
			{
				AccessibleObject o = base.HitTest(x, y);

				// the base found a different object so return it
				if (o != this)
					return o;

				return this;
			}

			#endregion //HitTest

			#region Navigate

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			/// <param name="navdir">The direction to navigate.</param>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				return base.Navigate(navdir);
			}
			#endregion //Navigate

			#region Role

			/// <summary>
			/// Gets the role of the accessible object.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					// An explicitly set AccessibleRole takes precedence over StaticText.
					if (this.label.AccessibleRole != AccessibleRole.Default)
						return base.Role;

					return AccessibleRole.StaticText;
				}
			}
			#endregion //Role

			#region State
			/// <summary>
			/// Gets the state of this accessible object.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					// A label is always reported as read-only; visibility and empty bounds add
					// further states.
					AccessibleStates state = AccessibleStates.ReadOnly;

					if (!this.label.Visible)
						state |= AccessibleStates.Invisible;

					if (this.label.Bounds.IsEmpty)
						state |= AccessibleStates.Offscreen;

					return state;
				}
			}
			#endregion //State

			/// <summary>
			/// Gets the associated UltraLabel
			/// </summary>
			public UltraLabel UltraLabel { get { return this.label; } }
		}
		#endregion //UltraLabelAccessibleObject class

		#endregion //CreateAccessibilityInstance

		#region Member Variables

		private const bool AutoEllipsisDefault = true;
		/// <summary>
		/// Both defaults are assigned here, so a new label starts with empty padding and ellipsis
		/// on.
		/// </summary>
		private System.Drawing.Size innerBorderPadding = UltraLabel.InnerBorderPaddingDefault;
		private bool autoEllipsis = true;
		#endregion //Member Variables
	}
	#endregion // UltraLabel
}
