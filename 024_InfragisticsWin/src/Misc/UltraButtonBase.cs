using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc.UltraWinDesktopAlert;

namespace Infragistics.Win.Misc
{
	#region UltraButtonBase

	/// <summary>
    /// A base class for all button styled controls.
    /// </summary>
    /// <remarks>
    /// <p class="body"><b>UltraButtonBase</b> provides members that control most aspects of the button's behavior and appearance, such as border styles and press effects. </p>
    /// </remarks>
    public abstract class UltraButtonBase : AutoSizeControlBase, System.Windows.Forms.IButtonControl
	{
		private const UIElementButtonStyle ButtonStyleDefault       = (UIElementButtonStyle)12;
		private UIElementButtonStyle	buttonStyle;
		private AppearanceHolder		pressedAppearanceHolder;

		/// <summary>
		/// Initializes a new <see cref="UltraButtonBase"/> instance.
		/// </summary>
		protected UltraButtonBase()
		{
			// The button raises Click itself through OnClick and PerformClick, so the standard
			// click and double-click handling of Control is switched off to avoid duplicate
			// events.
			this.SetStyle(ControlStyles.StandardDoubleClick, false);
			this.SetStyle(ControlStyles.UserMouse, true);
			this.SetStyle(ControlStyles.StandardClick, false);
		}

		/// <summary>
		/// Button Style
		/// </summary>
		/// <seealso cref="Infragistics.Win.UIElementButtonStyle"/>
		[LocalizedDescription("LD_UltraButtonBase_P_ButtonStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(UIElementButtonStyle.Default)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public UIElementButtonStyle ButtonStyle
		{
			get
			{
				return this.buttonStyle;
			}
			set
			{
				if ( this.buttonStyle == value )
					return;

				// Undefined numeric casts are rejected here, because the getter and the cache
				// would otherwise hand an unknown style to the drawing code.
				if ( !Enum.IsDefined(typeof(UIElementButtonStyle), value) )
					throw new System.ComponentModel.InvalidEnumArgumentException(Infragistics.Shared.SR.GetString("LE__Exception_2"), (int)value, typeof(UIElementButtonStyle));

				this.buttonStyle = value;

				StyleUtils.DirtyCachedPropertyVals( this );
				this.NotifyPropChange( ButtonPropertyIds.ButtonStyle );
			}
		}

		/// <summary>
		/// Returns the button style that is actually used to render the button.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual UIElementButtonStyle ButtonStyleResolved
		{
			get
			{
				object cachedValue;

				// When an OS theme is active and draws the element with non-transparent alpha, the
				// themed look is forced to Button, whatever ButtonStyle is set to.
				if ( this.UseOsThemesResolved && XPThemes.IsThemeActive )
				{
					AppearanceData themedAppearance = new AppearanceData();
					AppearancePropFlags themedFlags = AppearancePropFlags.ThemedElementAlpha;

					this.ResolveAppearance( ref themedAppearance, ref themedFlags );

					if ( Alpha.Transparent != themedAppearance.ThemedElementAlpha )
						return UIElementButtonStyle.Button;
				}

				// The resolved value is cached per control. Setters and NotifyDefault clear it
				// with DirtyCachedPropertyVals, so any new input to this result must dirty the
				// cache too.
				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.ButtonStyle, out cachedValue ) )
					cachedValue = StyleUtils.CacheButtonStylePropertyValue( this, StyleUtils.CachedProperty.ButtonStyle, this.MainRole, this.ButtonStyle, UIElementButtonStyle.Button );

				return (UIElementButtonStyle)cachedValue;
			}
		}

		/// <summary>
		/// Gets or sets the appearance used when the button is pressed.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedDescription("LD_UltraButtonBase_P_PressedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase PressedAppearance
		{
			get
			{
				if ( null == this.pressedAppearanceHolder )
				{
					this.pressedAppearanceHolder = new AppearanceHolder();
                    this.pressedAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				// The holder is pointed at the current Appearances collection on every access,
				// because that collection can be swapped after the holder is created.
				this.pressedAppearanceHolder.Collection = this.Appearances;

				return this.pressedAppearanceHolder.Appearance;
			}

			set
			{
				// The write goes ahead when the holder is missing or empty, even if value equals
				// the current Appearance. This way assigning the same object to an empty holder
				// still stores it and notifies.
				if ( null  == this.pressedAppearanceHolder ||
					 false == this.pressedAppearanceHolder.HasAppearance || 
					 value != this.pressedAppearanceHolder.Appearance )
				{
					if ( null == this.pressedAppearanceHolder )
					{
						this.pressedAppearanceHolder = new AppearanceHolder();
                        this.pressedAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					this.pressedAppearanceHolder.Collection = this.Appearances;
					this.pressedAppearanceHolder.Appearance = value;

					this.NotifyPropChange( ButtonPropertyIds.PressedAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether a PressedAppearance has been allocated.
		/// </summary>	
		[Browsable( false ) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasPressedAppearance
		{
			get
			{
				return null != this.pressedAppearanceHolder && this.pressedAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Used by the property serializer
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializePressedAppearance()
		{
			return this.HasPressedAppearance && this.pressedAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the pressed appearance to a clean state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPressedAppearance()
		{
			if ( this.HasPressedAppearance ) 
			{
				this.pressedAppearanceHolder.Reset();
				this.NotifyPropChange( ButtonPropertyIds.PressedAppearance );
			}
		}

		private const bool AcceptsFocusDefault      = true;
		private bool   acceptsFocus         = AcceptsFocusDefault;
		
		/// <summary>
		/// Gets or sets whether the Button will accept focus.
		/// Default value for this property is true.
		/// </summary>
		/// <seealso cref="ShowFocusRect"/> <seealso cref="ButtonStyle"/>
		[LocalizedDescription("LD_UltraButtonBase_P_AcceptsFocus")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( AcceptsFocusDefault )]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool AcceptsFocus
		{
			get
			{
				return this.acceptsFocus;
			}
			set
			{
				if ( this.acceptsFocus == value )
					return;

				this.acceptsFocus = value;

				// Selectable decides whether the control can take focus. UpdateStyles pushes the
				// change to an existing window, and auto size is redone because the focus rect
				// padding in CalculatePreferredSize depends on this value.
				this.SetStyle(ControlStyles.Selectable, this.acceptsFocus );

				if ( this.IsHandleCreated )
				{
					// refresh our styles to ensure the button's default behavior is in-synch with the setting in AcceptsFocus
					this.UpdateStyles();
					this.UpdateAutoSize();
				}

				this.NotifyPropChange( ButtonPropertyIds.AcceptsFocus );
			}
		}

		private const bool ShowFocusRectDefault     = true;
		private bool   showFocusRect        = true;
		
		/// <summary>
		/// Gets or sets a value indicating whether a focus rectangle is drawn around the button.
		/// </summary>
		/// <seealso cref="AcceptsFocus"/>
		[LocalizedDescription("LD_UltraButtonBase_P_ShowFocusRect")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( ShowFocusRectDefault )]
		[RefreshProperties( RefreshProperties.Repaint )]
		public bool ShowFocusRect
		{
			get
			{
				return this.showFocusRect;
			}
			set
			{
				if ( this.showFocusRect == value )
					return;

				this.showFocusRect = value;

				this.ControlUIElement.Invalidate();

				this.NotifyPropChange( ButtonPropertyIds.ShowFocusRect );
			}
		}

		/// <summary>
		/// Indicates whether space should be reserved for the image shadow.
		/// </summary>
		protected internal override bool ReserveImageShadowSpace
		{
			get
			{
				UIElementButtonStyle buttonStyle = this.ButtonStyleResolved;

				// The default style always reserves shadow space, and the 2px it adds is counted
				// in both size calculations.
				if ( ButtonStyleDefault == buttonStyle )
					return true;
				
				return base.ReserveImageShadowSpace;
			}
		}

		/// <summary>
		/// Gets whether the control is currently assigned as the default button of its container.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsDefault
		{
			get
			{
				return this.isDefault;
			}
		}

		/// <summary>
		/// Gets the default IME mode of the control.
		/// </summary>
		protected override ImeMode DefaultImeMode
		{
			get
			{
				return ImeMode.Disable;
			}
		}

		/// <summary>
		/// Gets or sets the IME mode of the control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable( false )]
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

		private const bool ShowOutlineDefault       = true;
		private bool   showOutline          = ShowOutlineDefault;

		/// <summary>
		/// Gets or sets the value indicating whether the thin flat border under the main border will be displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraButtonBase_P_ShowOutline")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( true )]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool ShowOutline
		{
			get
			{
				return this.showOutline;
			}
			set
			{
				if ( this.showOutline == value )
					return;

				this.showOutline = value;

				this.ControlUIElement.DirtyChildElements( true );
				this.NotifyPropChange( ButtonPropertyIds.ShowOutline );
			}
		}

		private static bool canAccessValidationCancelled = true;
		
		internal bool IsValidationCancelled
		{
			get
			{
				// Once an earlier lookup has failed, validation is treated as not cancelled so
				// that clicks still go through.
				if (!canAccessValidationCancelled)
					return false;

				try
				{
					const BindingFlags bindingFlags = BindingFlags.Instance | BindingFlags.NonPublic;

					System.Security.Permissions.ReflectionPermission reflection_permission = 
						new System.Security.Permissions.ReflectionPermission(System.Security.Permissions.ReflectionPermissionFlag.MemberAccess);
					if (Utilities.CanAssert)
						reflection_permission.Assert();

					// The property is internal to Control, so it is read through non-public
					// instance reflection. Any failure clears the static flag, and every later
					// call on any button then returns false without trying again.
					PropertyInfo prop = typeof(Control).GetProperty( "ValidationCancelled", bindingFlags);
					return (bool)prop.GetValue(this, bindingFlags, null, null, null);
				}
				catch
				{
					canAccessValidationCancelled = false;
					return false;
				}
			}
		}

		/// <summary>
		/// Returns the default value for hot tracking.
		/// </summary>
		protected override DefaultableBoolean UseHotTrackingDefault
		{
			get
			{
				if ( this.UseOsThemesResolved && XPThemes.IsThemeActive )
					return DefaultableBoolean.True;

				if ( DrawUtility.IsHotTrackingButtonStyle( this.ButtonStyleResolved ) )
					return DefaultableBoolean.True;

				return DefaultableBoolean.False;
			}
		}

		private bool isDefault;

		private const System.Windows.Forms.DialogResult DialogResultDefault = System.Windows.Forms.DialogResult.None;
		private DialogResult dialogResult = DialogResultDefault;

		/// <summary>
		/// Gets or sets a value indicating the result that is returned to the parent form when the button is clicked.
		/// </summary>
		[LocalizedDescription("LD_UltraButtonBase_P_DialogResult")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(DialogResultDefault)]
		public DialogResult DialogResult
		{
			get
			{
				return this.dialogResult;
			}
			set
			{
				if ( this.dialogResult == value )
					return;

				this.dialogResult = value;

				// When dialog result is set, the button needs to be repainted using the appearances
				// based on whether dialog result is set.
				//
				this.ControlUIElement.DirtyChildElements( );

				this.NotifyPropChange( ButtonPropertyIds.DialogResult );
			}
		}

		DialogResult IButtonControl.DialogResult
		{
			get
			{
				return this.DialogResult;
			}
			set
			{
				this.DialogResult = value;
			}
		}

		/// <summary>
		/// Sets the value indicating whether this is the default button for your form.
		/// </summary>
		/// <param name="value">Indicates whether this is the default button for your form.</param>
		public virtual void NotifyDefault(bool value) 
		{
			this.isDefault = value;

			StyleUtils.DirtyCachedPropertyVals( this );

			// Being the default button can change the style-driven back colour, so the cache is
			// cleared before the colour is synced.
			this.SyncBackColor();
			
			// Always need to refresh the UIElements, otherwise 
			// we don't pick up the Default Indicator appearance. 
			//
			if (this.IsHandleCreated)
			{
				this.ControlUIElement.DirtyChildElements( true );				
			}
		}

		/// <summary>
		/// Hidden, since the button does not raise the DoubleClick event.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public new event EventHandler DoubleClick
		{
			add
			{
				base.DoubleClick += value;
			}
			remove
			{
				base.DoubleClick -= value;
			}
		}

		private bool	isInClickEvent;

		/// <summary>									  
		/// Handles button clicks in code.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this method to trigger the <see cref="Control.Click">Click</see> event.</p>
		/// <p class="body">For example, you can trigger the <b>Click</b> event of <b>myButton</b> with the following code: <b>myButton.PerformClick();</b></p>
		/// </remarks>
		public virtual void PerformClick()
		{
			// Disabled or hidden buttons ignore PerformClick entirely.
			if (this.Enabled && this.Visible)
			{
				// When the button does not have focus, focus has not moved through it, so
				// validation has not run. The nearest container that has an active control is
				// validated by hand, and a failed validation cancels the click.
				if (this.CausesValidation && !this.Focused)
				{
					ContainerControl containerControl = null;
					try
					{
						containerControl = this.GetContainerControl() as ContainerControl;

						// Walk up to the first ContainerControl that has an ActiveControl. If
						// there is none, containerControl ends as null and validation is skipped.
						while (containerControl != null && containerControl.ActiveControl == null)
							containerControl = containerControl.Parent as ContainerControl;
					}
					catch
					{
					}

					if (containerControl != null &&
						false == containerControl.Validate())
						return;
				}

				// Also skip the click when the framework marked validation as cancelled during a
				// focus change.
				if (this.IsValidationCancelled == false)
					this.OnClick(EventArgs.Empty);
			}
		}

		internal virtual void OnMnemonicPressed()
		{
			this.PerformClick();
		}

		[UIPermission(SecurityAction.InheritanceDemand, Window=UIPermissionWindow.AllWindows)]	
		[UIPermission(SecurityAction.LinkDemand, Window=UIPermissionWindow.AllWindows)]	
		protected override bool ProcessMnemonic(char charCode)
		{
			// Mnemonics are ignored for disabled or hidden buttons, and when UseMnemonic is off.
			// In those cases the key is not consumed.
			if ( false == this.UseMnemonic || false == this.Enabled || false == this.Visible )
				return false;

			if (IsMnemonic(charCode, this.Text))
			{
				this.OnMnemonicPressed();
				return true;
			}
			return base.ProcessMnemonic(charCode);
		}		

		#region Subclass Overrides
				
		/// <summary>
		/// Resolves the appearance of the button for the specified button state.
		/// </summary>
		/// <param name="buttonState">The state of the button.</param>
		/// <param name="appearance">The appearance data to populate.</param>
		/// <param name="requestedProps">The properties that still need to be resolved.</param>
		protected internal virtual void ResolveAppearance(UIElementButtonState buttonState, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ResolveAppearanceHelper( buttonState, ref appearance, ref requestedProps, this.MainRole );
		}

		// Added to allow base procedure to pass the button role without hooking into the virtual method
		// or the resolution order
		//
		internal void ResolveAppearanceHelper( UIElementButtonState buttonState, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Infragistics.Win.AppStyling.UIRole buttonRole )
		{
			// Only the MouseDown and MouseOver bits are tested. The variable named hasFocus
			// actually holds the mouse-over state, not keyboard focus.
			bool isPressed = (0 != ((int)buttonState & (int)UIElementButtonState.MouseDown));
			bool hasFocus  = (0 != ((int)buttonState & (int)UIElementButtonState.MouseOver));

			// pressed
			//
			if ( isPressed && hasFocus )
			{
				AppStyling.ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder(this);
				AppStyling.UIRole role = buttonRole;

				// Each state is layered style-before, then control appearance, then style-after.
				// MergeData and ResolveAppearance fill only the props still requested, so
				// whichever layer runs first wins for each property.
				if ( resolutionOrder.UseStyleBefore &&
					null != role )
					role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Pressed);

				if ( this.HasPressedAppearance && resolutionOrder.UseControlInfo )
					this.PressedAppearance.MergeData(ref appearance, ref requestedProps);

				if ( resolutionOrder.UseStyleAfter &&
					null != role )
					role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Pressed);
			}

			// hover
			//
			if ( hasFocus && ! isPressed && this.UseHotTrackingResolved )
			{
				AppStyling.ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder(this);
				AppStyling.UIRole role = buttonRole;

				if ( resolutionOrder.UseStyleBefore &&
					null != role )
					role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.HotTracking);

				if ( this.HasHotTrackAppearance && resolutionOrder.UseControlInfo )		
					this.HotTrackAppearance.MergeData(ref appearance, ref requestedProps); 

				if ( resolutionOrder.UseStyleAfter &&
					null != role )
					role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.HotTracking);
			}

			// base appearance
			//
			AppStyling.ResolutionOrderInfo resolutionOrder2 = StyleUtils.GetResolutionOrder(this);
			AppStyling.UIRole role2 = buttonRole;

			if ( resolutionOrder2.UseStyleBefore &&
				null != role2 )
				role2.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

			if ( this.HasAppearance && resolutionOrder2.UseControlInfo )
				this.Appearance.MergeData(ref appearance, ref requestedProps); 

			if ( resolutionOrder2.UseStyleAfter &&
				null != role2 )
				role2.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

			// defaults
			//
			if ( false == appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) &&
				0 != ((long)AppearancePropFlags.TextHAlign & (long)requestedProps) )
			{
				appearance.TextHAlign = HAlign.Center;
				requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign; 
			}
			
			if ( false == appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) &&
				0 != ((long)AppearancePropFlags.TextVAlign & (long)requestedProps) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign; 
			}
			
			if ( false == appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) &&
				0 != ((long)AppearancePropFlags.ImageHAlign & (long)requestedProps) )
			{
				appearance.ImageHAlign = HAlign.Left;
				requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign; 
			}

			if ( false == appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) &&
				0 != ((long)AppearancePropFlags.ImageVAlign & (long)requestedProps) )
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign; 
			}

			// This checks the raw ButtonStyle, not ButtonStyleResolved. Colours are picked pressed
			// first, then hover, then normal.
			if ( this.ButtonStyle == (UIElementButtonStyle)25 &&
				false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) && 
				0 != ((long)AppearancePropFlags.BorderColor & (long)requestedProps) )
			{
				if (isPressed)
					appearance.BorderColor = Office2013ColorTable.Colors.PagerButtonPressedBorderColor;
				else if (hasFocus)
					appearance.BorderColor = Office2013ColorTable.Colors.PagerButtonHotTrackedBorderColor;
				else
					appearance.BorderColor = Office2013ColorTable.Colors.PagerButtonBorderColor;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor; 
			}
		}

		#endregion //Subclass Overrides


		/// <summary>
		/// Raises the SubObjectPropChanged event
		/// </summary>
		/// <param name="propChangeInfo">Event arguments</param>
		protected override void OnSubObjectPropChange(Infragistics.Shared.PropChangeInfo propChangeInfo)
		{
			// Call the base class method first
			//
            base.OnSubObjectPropChange(propChangeInfo);

            if (this.HasPressedAppearance && this.pressedAppearanceHolder.RootAppearance == propChangeInfo.Source)
			{
				// the appearance has been changed.  dirty any cached values
				//
				if ( false == this.DesignMode )
				{
					this.UpdateAutoSize();
					this.ControlUIElement.DirtyChildElements();
				}

				this.NotifyPropChange( ButtonPropertyIds.PressedAppearance );       
			}
		}

		#region Calculate.. methods

		/// <summary>
		/// Calculates the preferred size of the control.
		/// </summary>
		protected override System.Drawing.Size CalculatePreferredSize(System.Drawing.Size proposedSize)
		{
			// Fixed chrome is added up first and taken off the proposed size. The content is then
			// measured in what remains, and the chrome is added back. For example, with focus
			// rect, outline, shadow and 2px borders per side, the chrome is 4+2+2+4 = 12px each
			// way, so a 100x30 proposal measures content in 88x18.
			Size calculatedSize = Size.Empty; 

			// add extra space if a border will be around the button
			//
			if ( this.AcceptsFocus && this.ShowFocusRect )
			{
				calculatedSize.Width += 4; // 2 px up and left ( border : indent) + 2px down and right ( border: none) 
				calculatedSize.Height += 4; 
			}

			// add the widths of each side of the outline to our width and height
			//				
			if ( this.ShowOutline )
			{
				calculatedSize.Width += 2; // 1 px for left and 1 px for right
				calculatedSize.Height += 2; // 1 px for top and 1 px for bottom
			}				  

			// ok, the following in accounting for the button border
			//
			if ( this.ReserveImageShadowSpace )
			{
				calculatedSize.Width += 2;
				calculatedSize.Height += 2;
			}
									
			UIElementBorderWidths borderWidths = 
				DrawUtility.CalculateButtonBorderWidths( this.ButtonStyleResolved, 0, Border3DSide.All, this.ControlUIElement, true );


			calculatedSize.Width += borderWidths.Left + borderWidths.Right;
			calculatedSize.Height += borderWidths.Top + borderWidths.Bottom;

			proposedSize = Size.Subtract( proposedSize, calculatedSize );

			Size requiredSize = this.GetRequiredImageAndTextSize(proposedSize);

			// make up for values we just subtracted
			//
			requiredSize = Size.Add( requiredSize, calculatedSize );

			return requiredSize;
		}

		/// <summary>
		/// Calculates the width available based on the height requirements and size of the image
		/// </summary>
		protected override int CalculateWidthAvailable(int width)
		{
			if ( this.AcceptsFocus && this.ShowFocusRect )
			{
				width -= 4; // 2 px up and left ( border : indent) + 2px down and right ( border: none) 
			}

			// add the widths of each side of the outline to our width and height
			//				
			if ( this.ShowOutline )
			{
				width -= 2; // 1 px for left and 1 px for right
			}				  

			// ok, the following in accounting for the button border
			//
			if ( this.ReserveImageShadowSpace )
			{
				width -= 2;
			}
									
			UIElementBorderWidths borderWidths = 
				DrawUtility.CalculateButtonBorderWidths( this.ButtonStyleResolved, 0, Border3DSide.All, this.ControlUIElement, true );

			width -= borderWidths.Left + borderWidths.Right;
			return width;
		}

		#endregion //Calculate.. methods 

		#region Dispose

		/// <summary>
		/// Dispose
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( null != this.pressedAppearanceHolder )
				{
                    // Detach the handler so the holder no longer keeps this control alive or calls
                    // into it after disposal.
                    this.pressedAppearanceHolder.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					this.pressedAppearanceHolder = null;
				} 
			}

			base.Dispose( disposing );
		}
		

		#endregion //Dispose

		#region OnKeyDown
		/// <summary>
		/// Called when a key is pressed
		/// </summary>
		/// <param name="e">The KeyEvent args for the event</param>
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyDown (e);

			this.ButtonKeyDown(e);
		}
		#endregion // OnKeyDown

		#region OnKeyUp
		/// <summary>
		/// Called when a key is released
		/// </summary>
		/// <param name="e">The KeyEvent args for the event</param>
		protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyUp (e);

			this.ButtonKeyUp(e);
		}

		#endregion // OnKeyUp 
		
		#region ButtonKeyDown
		/// <summary>
		/// Method is overridden in the subclasses to handle KeyDown event
		/// </summary>
		/// <param name="e">The KeyEvent args for the event</param>
		protected virtual void ButtonKeyDown(System.Windows.Forms.KeyEventArgs e)
		{			
		}
		#endregion // ButtonKeyDown

		#region ButtonKeyUp
		/// <summary>
		/// Method is overridden in the subclasses to handle KeyUp event
		/// </summary>
		/// <param name="e">The KeyEvent args for the event</param>
		protected virtual void ButtonKeyUp(System.Windows.Forms.KeyEventArgs e)
		{			
		}
		#endregion // ButtonKeyUp

		#region OnGotFocus
		/// <summary>
		/// Repaints the button when it receives the focus.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnGotFocus(EventArgs e)
		{	
			this.Invalidate();	
			
			base.OnGotFocus (e);
		}
		#endregion // OnGotFocus

		#region OnClick

		/// <summary>
		/// Fires the Click event
		/// </summary>
		/// <param name="e">Event arguments</param>
        /// <remarks>
        /// <p class="body">Before the Click event is fired, the button's dialog result is assigned to its parent form.</p>
        /// </remarks>
        protected override void OnClick(EventArgs e)
		{
			// we want to make sure that the DialogResult implementations are fired
			// before the OnClick is called.
			//
			if ( this.isInClickEvent )
				return;

			try
			{
				this.isInClickEvent = true;

				// set the parent form's dialog result to the button's
				Form parent = null;
				// FindForm errors are swallowed, so a failure only skips setting DialogResult and
				// the Click event is still raised.
				try
				{
					parent = this.FindForm();
				}
				catch
				{
				}

				// The form's DialogResult is set before Click is raised, so handlers can read it
				// or override it. DialogResult.None leaves a modal form open.
				if ( parent != null )
					parent.DialogResult = this.DialogResult;

				base.OnClick(EventArgs.Empty);
			}
			finally
			{
				this.isInClickEvent = false;
			}
		}
		#endregion//OnClick
	}

	#endregion //UltraButtonBase
}

namespace Infragistics.Win.Misc
{
	#region DesktopAlertButtonAreaUIElementBase

    /// <summary>
    /// UIElement which contains the UIElements for the <see cref="UltraDesktopAlertButton"/> instances exposed by the <see cref="UltraDesktopAlert"/>.
    /// </summary>
    public class AlertButtonAreaUIElement : DesktopAlertUIElementBase
    {
        /// <summary>
        /// Initializes a new <see cref="AlertButtonAreaUIElement"/> instance.
        /// </summary>
        /// <param name="parentElement">The parent element.</param>
        public AlertButtonAreaUIElement(UIElement parentElement)
            : base(parentElement)
        {
        }

        #region Overrides

        /// <summary>
        /// Initializes the appearance of the element.
        /// </summary>
        /// <param name="appearance">The AppearanceData Structure that is to be allocated and initialized.</param>
        /// <param name="requestedProps">A value where each bit represents whether or not the requested AppearanceData member was populated</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
        }

        /// <summary>
        /// Positions child elements
        /// </summary>
        protected override void PositionChildElements()
        {
            UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
            if (windowInfo == null)
                return;

            UltraDesktopAlert alert = this.DesktopAlert;

            UIElementsCollection currentChildElements = this.ChildElements;
            // The old child elements are held in currentChildElements so that matching elements
            // can be reused, while the collection is rebuilt only with the buttons that fit.
            this.childElementsCollection = null;
            
            DesktopAlertMetricsBase metrics = windowInfo.Metrics;
            Rectangle insideBorderRect = this.RectInsideBorders;
            Rectangle alertButtonRect = insideBorderRect;
            Size alertButtonSize = metrics.ButtonSize;

            int interButtonSpacing = metrics.InterButtonSpacing;

            DesktopAlertButtonsCollectionBase alertButtons = windowInfo.VisibleAlertButtons;
            // Buttons are laid out left to right, each ButtonSize apart with the gap added. For
            // example, with width 20 and spacing 4, X advances 0, 24, 48.
            for (int i = 0; i < alertButtons.Count; i++)
            {
                UltraDesktopAlertButton alertButton = alertButtons[i];
                Rectangle originalRect = alertButtonRect;
                originalRect.Size = alertButtonSize;

                // Reuse existing button elements
                // 
                AlertButtonUIElement uiElement = UIElement.ExtractExistingElement( currentChildElements, typeof( AlertButtonUIElement ), true ) as AlertButtonUIElement;
                // A reused element is rebound to this button, because ExtractExistingElement
                // matches on type alone, not on which button it showed.
                if ( null != uiElement )
                    uiElement.Initialize( alertButton );
                else
                    uiElement = new AlertButtonUIElement( this, alertButton );

                uiElement.Rect = originalRect;
                this.ChildElements.Add(uiElement);

                alertButtonRect.X += alertButtonSize.Width + interButtonSpacing;
                // The check is made after adding a button, so the button that was just placed can
                // overflow the edge. The loop stops only when the next button would not fit, and
                // later visible buttons are left out.
                if (alertButtonRect.X + alertButtonSize.Width > insideBorderRect.Right)
                    break;
            }
        }

        #endregion //Overrides
    }

    #endregion //DesktopAlertButtonAreaUIElementBase

    #region AlertButtonUIElement

    /// <summary>
    /// Represents the button on the system alert window.
    /// </summary>
    public class AlertButtonUIElement : DesktopAlertButtonUIElementBase
    {
        /// <summary>
        /// Initializes a new <see cref="AlertButtonUIElement"/>
        /// </summary>
        /// <param name="parentElement">The parent element</param>
        /// <param name="button">The <see cref="UltraDesktopAlertButton"/> associated with this element.</param>
        public AlertButtonUIElement(AlertButtonAreaUIElement parentElement, UltraDesktopAlertButton button)            
            : base(parentElement)
        {
            this.Initialize( button ); 
        }

        /// <summary>
        /// Returns the <see cref="UltraDesktopAlertButton"/> associated with this instance.
        /// </summary>
        public UltraDesktopAlertButton Button
        {
            get
            {
                return this.PrimaryContext as UltraDesktopAlertButton;
            }
        }

        internal override string ToolTipText
        {
            get
            {
                UltraDesktopAlertButton button = this.Button;
                if (button == null)
                    return string.Empty;

                return button.ToolTipText;
            }
        }

        internal override UltraDesktopAlertButton AlertButton
        {
            get
            {
                return this.Button;
            }
        }

        /// <summary>
        /// Overridden to set enabled state.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                // The element follows the button's own Enabled value when a button is attached.
                // OnClick relies on this to block clicks on disabled buttons.
                if (null != this.Button)
                    return this.Button.Enabled;
                return base.Enabled;
            }
        }        

        /// <summary>
        /// Sets the primary context 
        /// </summary>
        /// <param name="button">The <see cref="UltraDesktopAlertButton"/> to associate with this instance</param>
        public void Initialize( UltraDesktopAlertButton button )
        {
            this.PrimaryContext = button; 
        }

        #region Overrides

        /// <summary>
        /// Initializes the appearance
        /// </summary>
        /// <param name="appearance">Appearance to initialize</param>
        /// <param name="requestedProps">Properties needed to be resolved</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraDesktopAlert	alert	= this.DesktopAlert;
            UltraDesktopAlertWindow parentControl = this.DesktopAlertControl;

            // Without both the alert and its window the appearance stays unresolved, and
            // PositionChildElements then finds no image.
            if (alert != null && parentControl != null)
                alert.AppearanceManager.ResolveAlertButtonAppearance( this.Button, ref appearance, ref requestedProps, this.State );
        }

        /// <summary>
        /// Positions the child elements (if any) of this element. 
        /// </summary>
        protected override void PositionChildElements()
        {
            UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
            if (windowInfo == null)
                return;

            UltraDesktopAlert alert = this.DesktopAlert;

            UIElementsCollection currentChildElements = this.ChildElements;
            this.childElementsCollection = null;

            #region Buttons

            AppearanceData appData = new AppearanceData();
            // Only the image and its alignment are requested, so that child layout does not
            // resolve the whole appearance.
            AppearancePropFlags flags = AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;

            this.InitAppearance(ref appData, ref flags);
            
            Image image = appData.Image as Image;
            // An image child is added only when the resolved appearance has an Image. With no
            // image, the element is left with no children.
            if (image != null)
            {
                DesktopAlertImageUIElementBase imageElement = null;
                Size imageSize = alert.ButtonImageSizeResolved;
                
                // Reuse existing image elements
                // 
                imageElement = UIElement.ExtractExistingElement( currentChildElements, typeof( DesktopAlertImageUIElementBase ), true ) as DesktopAlertImageUIElementBase;
                if ( null == imageElement )
                    imageElement = new DesktopAlertImageUIElementBase(this, image, imageSize);
                else
                    imageElement.Initialize( image, imageSize );
                
                imageElement.Rect = this.RectInsideButtonBorders;
                this.ChildElements.Add(imageElement);
            }

            #endregion // Buttons
        }

        /// <summary>
        /// Method is invoked when the user clicks the left mouse button on a clickable element.
        /// </summary>
        protected internal override void OnClick()
        {
            if (this.Enabled)
                base.OnClick();
        }

        #endregion //Overrides		
    }

    #endregion //AlertButtonUIElement
}

namespace Infragistics.Win.Misc
{
	#region DesktopAlertAlertButtonBoxAreaUIElement

    /// <summary>
    /// UIElement which contains the UIElements which represent the internal buttons for management the <see cref="UltraDesktopAlert"/>.
    /// </summary>
    /// <seealso cref="CloseButtonUIElement"/>
    /// <seealso cref="PinButtonUIElement"/>
    /// <seealso cref="DropDownButtonUIElement"/>
    public class ButtonBoxAreaUIElement : DesktopAlertUIElementBase
    {
        /// <summary>
        /// Initializes a new <see cref="ButtonBoxAreaUIElement"/> instance.
        /// </summary>
        /// <param name="parentElement">The parent element.</param>
        public ButtonBoxAreaUIElement(UIElement parentElement)
            : base(parentElement)
        {
        }

        #region Overrides

        /// <summary>
        /// Initializes the appearance of the element.
        /// </summary>
        /// <param name="appearance">The AppearanceData Structure that is to be allocated and initialized.</param>
        /// <param name="requestedProps">A value where each bit represents whether or not the requested AppearanceData member was populated</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // if the background color wasn't resolved then the element doesn't need a gradient
            // by default since its used to prevent the content area of the alert from scrolling
            // under the button area
            if ((int)AppearancePropFlags.BackColor == ((int)requestedProps & (int)AppearancePropFlags.BackColor))
            {
                appearance.BackColor = Color.Transparent;

                appearance.BackGradientStyle = GradientStyle.None;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColorAlpha;
            }
        }

        /// <summary>
        /// Positions the child elements (if any) of this element. 
        /// </summary>
        protected override void PositionChildElements()
        {
            UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
            if (windowInfo == null)
                return;

            UltraDesktopAlert alert = this.DesktopAlert;
            UltraDesktopAlertResolvedPropertyCache cache = windowInfo.DesktopAlertPropertyCache;

            UIElementsCollection currentChildElements = this.ChildElements;
            this.childElementsCollection = null;

            DesktopAlertMetricsBase metrics = windowInfo.Metrics;
            Rectangle insideBorderRect = this.RectInsideBorders;
            Rectangle buttonRect = insideBorderRect;
            bool dropDownButtonVisible = cache.DropDownButtonVisibleResolved;
            bool pinButtonVisible = windowInfo.PinButtonVisible;
            bool closeButtonVisible = cache.CloseButtonVisibleResolved;
            
            Size buttonSize = metrics.ButtonSize;
            int interButtonSpacing = metrics.InterButtonSpacing;

            #region Drop Down

            // The fixed order is drop-down, pin, close, left to right. Each button shifts the
            // following ones by width plus spacing, and hidden buttons take no space. Unlike the
            // command button area there is no bounds check.
            if (dropDownButtonVisible)
            {
                Rectangle dropDownBtnRect = buttonRect;
                dropDownBtnRect.Width = buttonSize.Width;
                dropDownBtnRect.Height = buttonSize.Height;

                DropDownButtonUIElement dropDownButtonElement = null;
                
                // Reuse existing button elements
                // 
                dropDownButtonElement = UIElement.ExtractExistingElement( currentChildElements, typeof( DropDownButtonUIElement ), true ) as DropDownButtonUIElement;
                if ( null == dropDownButtonElement )
                    dropDownButtonElement = new DropDownButtonUIElement(this);
                
                dropDownButtonElement.Rect = dropDownBtnRect;
                this.ChildElements.Add(dropDownButtonElement);
                
                buttonRect.X += buttonSize.Width + interButtonSpacing;
            }

            #endregion // Drop Down

            #region Pin

            if (pinButtonVisible)
            {
                Rectangle pinBtnRect = buttonRect;
                pinBtnRect.Width = buttonSize.Width;
                pinBtnRect.Height = buttonSize.Height;

                PinButtonUIElement pinButtonElement = null;
                
                // Reuse existing button elements
                // 
                pinButtonElement = UIElement.ExtractExistingElement( currentChildElements, typeof( PinButtonUIElement ), true ) as PinButtonUIElement;
                if ( null == pinButtonElement )
                    pinButtonElement = new PinButtonUIElement(this);
                
                pinButtonElement.Rect = pinBtnRect;
                this.ChildElements.Add(pinButtonElement);

                buttonRect.X += buttonSize.Width + interButtonSpacing;
            }

            #endregion // Pin

            #region Close

            if (closeButtonVisible)
            {
                Rectangle closeRect = buttonRect;
                closeRect.Width = buttonSize.Width;
                closeRect.Height = buttonSize.Height;

                CloseButtonUIElement closeElement = null;
                
                // Reuse existing button elements
                // 
                closeElement = UIElement.ExtractExistingElement( currentChildElements, typeof( CloseButtonUIElement ), true ) as CloseButtonUIElement;
                if ( null == closeElement )
                    closeElement = new CloseButtonUIElement(this);
                
                closeElement.Rect = closeRect;
                this.ChildElements.Add(closeElement);

                buttonRect.X += buttonSize.Width + interButtonSpacing;
            }

            #endregion // Close
        }

        #endregion //Overrides
    }

	#endregion ////DesktopAlertAlertButtonBoxAreaUIElement
}
