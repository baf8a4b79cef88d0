using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// An object used to represent a tool button on the form's caption bar.
	/// </summary>
	public class SystemActionButtonUIElement : ImageAndTextButtonUIElement
	{
		/// <summary>
		/// Indicates whether the mouse is currently over the button.
		/// </summary>
		private bool isActiveTool = false;

		private UltraFormManager manager;
		private int             menuID;

		/// <summary>
		/// Initializes a new <see cref="SystemActionButtonUIElement"/>
		/// </summary>
		/// <param name="parent">The parent element</param>
		/// <param name="manager">The <see cref="UltraFormManager"/> instance whose caption the button is displayed</param>
		/// <param name="menuID">The system menu ID</param>
		public SystemActionButtonUIElement( UIElement parent, 
											UltraFormManager manager,
											int menuID ) 
			: base(parent) 
		{
			this.manager = manager;
			this.menuID  = menuID;
		}


		/// <summary>
		/// Returns the <b>BorderStyle</b> of the element. 
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.Raised;
			}
		}

		/// <summary>
		/// Called by the primary ButtonUIElement.PerformAction for left-button clicks
		/// </summary>
		/// <returns>true if the button click was handled; otherwise false</returns>
		protected override bool ButtonClick()
		{
			// In order to allow this button to be rendered during the 
			// processing of the click (to handle MouseDown), fire the
			// event asynchronously.
			//
			Form form = this.manager.Form;

			// if we don't have a form - do the work now - the most likely
			// reason is due to it being processed via an auto click (or 
			// is being done programamtically
			//
			if (null == form)
				return base.ButtonClick();

			// Posting defers the system command until the current mouse message has been
			// processed, so the button can still repaint its pressed state before the child window
			// changes. Returning true marks the click as handled even though the command has not
			// run yet.
			form.BeginInvoke(new DeferredToolClickHandler(this.OnClickPosted));

			return true;
		}

		/// <summary>
		/// The current state of the button
		/// </summary>
		public override UIElementButtonState ButtonState
		{
			get
			{
				// If we are using the old style buttons,
				// go to the base implementation.
				UIElementButtonStyle reqStyle = this.ButtonStyle;

				if (reqStyle == UIElementButtonStyle.Button3DOldStyle)
					return base.ButtonState;


				// If the mouse is over us, report the mouse over state
				// unless a ribbon style button is being pressed.
				// 
				if (this.isActiveTool)
				{
					// While one of the four ribbon styles is pressed, MouseOver is not added. The
					// pressed look therefore wins over the hover look. Every other style always
					// reports MouseOver while the mouse is over the button.
					if (
						(reqStyle != UIElementButtonStyle.Office2007RibbonButton &&
						reqStyle != UIElementButtonStyle.ScenicRibbonButton &&
						reqStyle != UIElementButtonStyle.Office2010Button &&
						reqStyle != UIElementButtonStyle.Office2013Button) ||
						0 == (base.ButtonState & UIElementButtonState.MouseDown))
					{
						return base.ButtonState | UIElementButtonState.MouseOver;
					}
				}
				else if (0 != (base.ButtonState & UIElementButtonState.MouseOver))
				{
					// remove the mouse over state when not active. we are being
					// listed as mouse over - a window, for example, saying we are
					// mouse over us - which isnt necessarily the case.
					//
					return base.ButtonState & ~UIElementButtonState.MouseOver;
				}

				return base.ButtonState;
			}
			set
			{
				base.ButtonState = value;
			}
		}

		/// <summary>
		/// The style to use for the button (read-only)
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				switch ( this.manager.StyleResolved )
				{
					case UltraFormStyle.Office2003:
					case UltraFormStyle.OfficeXP:
						return UIElementButtonStyle.FlatBorderless;

					case UltraFormStyle.WindowsVista:
						return UIElementButtonStyle.WindowsVistaToolbarButton;

					case UltraFormStyle.Office2007:
						return UIElementButtonStyle.Office2007RibbonButton;

					case UltraFormStyle.VisualStudio2005:
						return UIElementButtonStyle.VisualStudio2005Button;

					case UltraFormStyle.ScenicRibbon:
						return UIElementButtonStyle.ScenicRibbonButton;

					case UltraFormStyle.Office2010:
						return UIElementButtonStyle.Office2010Button;

					case UltraFormStyle.Office2013:
						return UIElementButtonStyle.Office2013Button;

					default:
						return UIElementButtonStyle.Button3DOldStyle;
				}
			}
		}

		/// <summary>
		/// Indicates whether the element should be clipped during its draw.
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				Corners corners = this.CalculateRoundCorners();

				if (corners != Corners.None)
					return true;

				return base.ClipSelf;
			}
		}

		/// <summary>
		/// Draws the background/border and general appearance of an element.
		/// </summary>
		/// <param name="drawParams">Class that contains the parameters used in drawing process.</param>
		/// <remarks>
		/// For the Office 2007 ribbon style a glow gradient is drawn over the background
		/// depending on the state of the button.
		/// </remarks>
		/// <see cref="DrawBackColor"/>		
		/// <see cref="DrawParams"/>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			Rectangle rect = this.Rect;

			base.DrawBackColor(ref drawParams);

			// The glow is drawn only over a fully opaque back color (alpha 255), only in the
			// Office 2007 ribbon style, and never in high contrast.
			if (drawParams.AppearanceData.BackColor.A == 255 &&
				this.ButtonStyle == UIElementButtonStyle.Office2007RibbonButton &&
				!Utilities.IsHighContrast )
			{
				// handle the glow region
				Color glowColor = Color.Empty;

				// Priority order: mouse down and over gives the pressed glow. An unpressed button
				// that is hovered or has the mouse down gives the highlight glow. A pressed
				// (checked) button gives the checked glow, which is highlighted while the mouse is
				// over it.
				if (this.IsMouseDownAndOver)
				{
					glowColor = Office2007ColorTable.Colors.ButtonPressedGlow;
				}
				else if (!this.IsPressed)
				{
					if (this.isActiveTool || this.IsMouseOver || this.IsMouseDown)
						glowColor = Office2007ColorTable.Colors.ButtonHighlightGlow;
				}
				else if (this.IsPressed)
				{
					if (this.IsMouseOver)
						glowColor = Office2007ColorTable.Colors.ButtonHighlightCheckedGlow;
					else
						glowColor = Office2007ColorTable.Colors.ButtonCheckedGlow;
				}

				if (!glowColor.IsEmpty)
					DrawUtility.DrawGlowGradient(rect,
						GlowOrientation.Bottom,
						drawParams.Graphics,
						glowColor,
						Color.Transparent,
						50, 0, 100);
			}
		}

		/// <summary>
		/// Draws the border region of this UIElement
		/// </summary>
		/// <param name="drawParams">Class that contains the parameters used in drawing process.</param>
		/// <remarks>
		/// The border color, style and thickness depends on the values of UIElement.BorderStyle, <see cref="AppearanceData.BorderColor"/>,
		/// <see cref="AppearanceData.BorderColor2"/> and <see cref="AppearanceData.BorderAlpha"/>.
		/// </remarks>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			switch ( this.ButtonStyle )
			{
				case UIElementButtonStyle.ScenicRibbonButton:
				case UIElementButtonStyle.Office2010Button:
				case UIElementButtonStyle.Office2013Button:
				case UIElementButtonStyle.Office2007RibbonButton:

					// the newer ribbon styles use the default borders in high contrast
					if (this.ButtonStyle != UIElementButtonStyle.Office2007RibbonButton &&
						Utilities.IsHighContrast)
						break;

					if (this.ShouldDrawRoundedBorders)
					{
						UIElementButtonState buttonState = this.ButtonState;
						Corners corners = this.CalculateRoundCorners();

						if ( this.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton )
						{
							DrawUtility.DrawScenicRibbonButtonBorders( ref drawParams, buttonState, corners );
						}
						else if ( this.ButtonStyle == UIElementButtonStyle.Office2010Button )
						{
							DrawUtility.DrawOffice2010ButtonBorders( ref drawParams, buttonState, true, corners );
						}
						else if (this.ButtonStyle == UIElementButtonStyle.Office2013Button)
						{
							DrawUtility.DrawOffice2013ButtonBorders(ref drawParams, buttonState, true, corners);
						}
						else
						{
							DrawUtility.DrawOffice2007RibbonButtonBorders(
								ref drawParams,
								buttonState,
								true,
								corners );
						}
					}
					// Returning here means no border is drawn at all while
					// ShouldDrawRoundedBorders is false, so the button looks borderless when it is
					// idle.
					return;
				
				case UIElementButtonStyle.WindowsVistaToolbarButton:

					if (this.ShouldDrawRoundedBorders)
					{
						Corners corners = this.CalculateRoundCorners();

						DrawUtility.DrawWindowsVistaToolbarButtonBorders( ref drawParams, corners );
					}
					return;
			}

			base.DrawBorders(ref drawParams);
		}

		/// <summary>
		/// Called when the image background needs to be drawn
		/// </summary>
		/// <param name="drawParams">Structure containing parameters used while drawing</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams) 
		{
			// custom images are not allowed for system action buttons so 
			// no image background is drawn
			//
		}

		/// <summary>
		/// Draws the button using the OS supplied theme settings.
		/// </summary>
		/// <param name="drawParams">Structure containing parameters used while drawing</param>
		/// <returns>True if the element was drawn; false otherwise.</returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams) 
		{		
			// no themes for this button
			return false;
		}

		/// <summary>
		/// Initializes the <see cref="AppearanceData"/> for the button.
		/// </summary>
		/// <param name="appearance"><see cref="AppearanceData"/> for the button</param>
		/// <param name="requestedProps">Identifies properties to be resolved.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraFormManager formManager = this.manager;

			// In Office 2000 style, a pressed button that the mouse is not over gets a 50% white
			// hatch. Clearing the flags stops the later resolution from overwriting these three
			// properties.
			if ( formManager.StyleResolved == UltraFormStyle.Office2000 &&
				this.IsStateButtonDown && !this.IsMouseOver && !this.IsMouseOver )
			{
				appearance.BackHatchStyle = BackHatchStyle.Percent50;
				appearance.BackColor2     = System.Drawing.Color.White;
				appearance.BackGradientStyle = GradientStyle.None;
				requestedProps &= ~(AppearancePropFlags.BackHatchStyle | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle);
			}
			
			UIElementButtonState state = this.ButtonState;
			bool isActiveTool = this.isActiveTool;

			bool isRibbonButton = 
				this.ButtonStyle == UIElementButtonStyle.Office2007RibbonButton ||
				this.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton     ||
				this.ButtonStyle == UIElementButtonStyle.Office2010Button       ||
				this.ButtonStyle == UIElementButtonStyle.Office2013Button;

			// Ribbon styled buttons are not treated as active while
			// the mouse is down but no longer over the button
			//
			if ( isRibbonButton &&
				 isActiveTool && this.IsMouseDown && !this.IsMouseOver )
			{
				isActiveTool = false;
			}

			object cachedElement = null;

			if ( cachedElement == null )
			{
				// Excel forms will have us displaying the button down as if it is
				// not active - i.e. a rectangle reflecting that we are active. That
				// being the case, we need to use the tool active state instead of
				// the ACTUAL active state.
				//
				if ( !isActiveTool )
					// mask off the mouse-over bit since we are not an active tool
					state &= ~(UIElementButtonState.MouseOver);

				cachedElement = new UltraFormManager.ResolveAppearanceRibbonButtonInfo( this.ButtonType, state );
			}

			bool isMouseDownAndOver = this.IsMouseDownAndOver;

			// fill in the missing appearances with a high contrast setting for button consistency. 
			//make sure that the colors we specify are also consistent with the contrast settings
			if ( Utilities.IsHighContrast )
			{
				if ( 0 != (requestedProps & AppearancePropFlags.BorderColor) && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) )
				{
					if (isMouseDownAndOver)
					{
						appearance.BorderColor = SystemColors.ControlDark;
						// The flags are cleared with XOR. This is correct only because the outer
						// test already guarantees the bit is set.
						requestedProps ^= AppearancePropFlags.BorderColor;
					}
					else if (this.IsHotTracked)
					{	
						appearance.BorderColor = SystemColors.HighlightText;
						requestedProps ^= AppearancePropFlags.BorderColor;
					}
				}

				if ( 0 != (requestedProps & AppearancePropFlags.BorderColor2) && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2) )
				{
					if (isMouseDownAndOver)
					{
						appearance.BorderColor2 = SystemColors.ControlDark;
						requestedProps ^= AppearancePropFlags.BorderColor2;
					}
				}
			}	

			this.manager.ResolveCaptionButtonAppearance(
				ref appearance, ref requestedProps, 
				this.UIRole,
				isActiveTool, isMouseDownAndOver,
				this.isActiveTool, true,
				this.ButtonStyle, this.menuID,
				cachedElement );

			// The ribbon and vista styles resolve their pressed colors themselves;
			// the other styles darken the back color while the button is pressed.
			switch (this.ButtonStyle)
			{
				case UIElementButtonStyle.Office2007RibbonButton:
				case UIElementButtonStyle.WindowsVistaToolbarButton:
				case UIElementButtonStyle.ScenicRibbonButton:
				case UIElementButtonStyle.Office2010Button:
				case UIElementButtonStyle.Office2013Button:
					break;

				default:
					// Darkening applies only to styles not listed above, and only while the mouse
					// is down and over an active button. Known highlight colors map to the
					// mouse-down highlight color. Anything else is darkened by 25, or by 30 in
					// VisualStudio2005 style.
					if ( isActiveTool && this.manager.IsNonOffice2000Style )
					{
						if ( isMouseDownAndOver )
						{
							if ( appearance.BackColor == XPItemColor.HighlightMouseOver || appearance.BackColor == XPItemColor.HighlightStateToolPressed )
							{
								appearance.BackColor = XPItemColor.HighlightMouseDown;
							}
							else if ( formManager.StyleResolved != UltraFormStyle.VisualStudio2005 )
							{
								appearance.BackColor = UltraFormManager.DarkenColor(appearance.BackColor, 25);
							}
							else
							{
								appearance.BackColor = UltraFormManager.DarkenColor( appearance.BackColor, 30 );
							}
						}
					}
					break;
			}
		}

		/// <summary>
		/// Called the perform the action for the button press.
		/// </summary>
		private void OnClickPosted() 
		{
			Form form = this.Form;				           

			if (form == null)
				return;

			Form frmManager = this.manager.Form;

			if ( frmManager == null )
				return;

            bool isMDIChild = form.IsMdiChild;
            try
			{
				if( menuID != NativeWindowMethods.SC_CLOSE )
				{
					NativeWindowMethods.SendMessageApi( form.Handle, NativeWindowMethods.WM_SYSCOMMAND, new IntPtr(this.menuID), System.IntPtr.Zero);
					return;
				}
				
                // Close is sent the same way as the other commands. The extra MDI work below runs
                // only for close, because closing the active child changes which child is active
                // and which menus are merged.
                NativeWindowMethods.SendMessageApi( form.Handle, NativeWindowMethods.WM_SYSCOMMAND, new IntPtr(this.menuID), System.IntPtr.Zero);

                // isMDIChild was read before the close was sent, because the form may already be
                // closed or disposed by the time this line runs.
                if( isMDIChild )                
                {
                    // First switch to the maximized child window
                    //
                    this.manager.VerifyActiveMdiChildHasChanged(form);

                    // let there be no doubt about this..              
                    NativeWindowMethods.SendMessageApi( frmManager.Handle, NativeWindowMethods.WM_SETREDRAW, NativeWindowMethods.TRUE, System.IntPtr.Zero );

                    // RDW_INVALIDATE | RDW_INTERNALPAINT | RDW_ERASE | RDW_ALLCHILDREN | RDW_ERASENOW | RDW_FRAME
                    NativeWindowMethods.RedrawWindowApi( frmManager.Handle, System.IntPtr.Zero, System.IntPtr.Zero, 
						0x687u );
                }
			}
			// If the call to close the window fails, we do not want to generate an exception
			// in our dispatch message proc. Instead, just handle it.
			//
			catch ( System.Exception )
			{
				// Fallback when sending the system command throws. The same action is applied
				// through the Form API. A menu ID not listed here is ignored.
				switch ( this.menuID )
				{
					case NativeWindowMethods.SC_CLOSE:
                        if (isMDIChild)
                        {
							// it is possible that the form will get
							// disposed by this point so we need to
							// run the restoremenus logic ourselves
							// and verify whether the mdi child changed
							//
								this.manager.RestoreMenus();

							form.Close();
                            this.manager.VerifyActiveMdiChildHasChanged(form);
                        }
                        else
                            form.Close();
						break;
					case NativeWindowMethods.SC_RESTORE:
						form.WindowState = FormWindowState.Normal;
						break;
					case NativeWindowMethods.SC_MINIMIZE:
						form.WindowState = FormWindowState.Minimized;
						break;
					case NativeWindowMethods.SC_MAXIMIZE:
						form.WindowState = FormWindowState.Maximized;
						break;
				}				
			}

			// This is reached on every path except the non-close send that returns early above,
			// and the two early returns when no form is available.
			this.manager.ProcessingSysCommand = false;
		}

		/// <summary>
		/// Called when the mouse cursor enters the UIElement.
		/// </summary>
		/// <remarks>
		/// If the UIElement has <see cref="Infragistics.Win.UIElement.WantsMouseHoverNotification"/> set to true,
		/// this method will be called while the mouse remains over the element.  This allows a tool tip to be 
		/// displayed, for example.
		/// </remarks>
		protected internal override void OnMouseEnter()
		{
			//First, set our indicator so we'll know not to look at the tool
			this.isActiveTool = true;

			// Check the image colors again since the mouse hover state has
			// changed.
			//
			this.VerifyColorMaps();

			//Let the primary tool know of the change
			base.OnMouseEnter();
		}

		/// <summary>
		/// Called when the mouse is hovering over this UIElement.
		/// </summary>
		/// <remarks>
		/// This method is called only if the UIElement has <see cref="Infragistics.Win.UIElement.WantsMouseHoverNotification"/> set to true
		/// </remarks>
		protected internal override void OnMouseHover()
		{
			// menuID is cast straight to SystemButtonId, so the tooltip lookup depends on the two
			// sharing the same numeric values.
			this.manager.FormStyleSettings.DisplayFormCaptionToolTip( (SystemButtonId)this.menuID );
			base.OnMouseHover();
		}
		
		/// <summary>
		/// Called when the mouse cursor leaves the UIElement.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			// Added call to hide the tooltip.
			this.manager.HideToolTip();

			//First, set our indicator so we'll know not to look at the tool
			this.isActiveTool = false;

			// Check the image colors again since the mouse hover state has
			// changed.
			//
			this.VerifyColorMaps();

			//Let the primary tool know of the change
			base.OnMouseLeave();
		}

		/// <summary>
		/// Returns the clipping <see cref="Region"/> for the element.
		/// </summary>
		/// <remarks>
		/// A rounded region is returned when rounded borders are drawn; otherwise
		/// the base region is returned.
		/// </remarks>
		public override System.Drawing.Region Region 
		{
			get 
			{
				Corners corners = this.CalculateRoundCorners();

				if ( corners != Corners.None )
					return DrawUtility.CreateBorderRegion( this.Rect, UIElementBorderStyle.Rounded1, corners );
				
				return base.Region;
			}
		}
		/// <summary>
		/// Returns an instance of a role corresponding to this element (read-only)
		/// </summary>
		/// <remarks>
		/// <para class="body">Returns null when the button does not represent a known caption button.</para>
		/// </remarks>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraFormStyleUtils.Role role;

				switch ( this.menuID )
				{
					case NativeWindowMethods.SC_CLOSE:
						role = UltraFormStyleUtils.Role.UltraFormMaximizedMdiChildCaptionCloseButton;
						break;
					case NativeWindowMethods.SC_MINIMIZE:
						role = UltraFormStyleUtils.Role.UltraFormMaximizedMdiChildCaptionMinimizeButton;
						break;
					case NativeWindowMethods.SC_RESTORE:
						role = UltraFormStyleUtils.Role.UltraFormMaximizedMdiChildCaptionRestoreButton;
						break;
					case NativeWindowMethods.SC_CONTEXTHELP:
						role = UltraFormStyleUtils.Role.UltraFormMaximizedMdiChildCaptionContextHelpButton;
						break;
					case NativeWindowMethods.SC_MAXIMIZE:
						role = UltraFormStyleUtils.Role.UltraFormMaximizedMdiChildCaptionMaximizeButton;
						break;
					default:
						return null;
				}

				return UltraFormStyleUtils.GetRole( this.manager, role );
			}
		}

		/// <summary>
		/// Indicates whether this UIElement wants to be notified when the mouse itst over the element.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get { return true; }
		}

		/// <summary>
		/// Determines the corners to retain for the ribbon style borders based on the current state
		/// </summary>
		/// <returns>Round corners to draw.</returns>
		private Corners CalculateRoundCorners()
		{
			if (!this.ShouldDrawRoundedBorders)
				return Corners.None;

			// Since the height of the MDI child buttons are different when the parent form is maximized, 
			// we need to always draw all 4 corners of the border, otherwise there will be gaps visible 
			// from the parent form if the bottom 2 corners were not drawn.
			//
			return Corners.All;
		}

		/// <summary>
		/// Returns the bitmap mapping color for the image
		/// </summary>
		// Since the mouse is not always over these buttons when they are visible, we cannot count on the IsHotTracked flag
		// to be correct, so we need to check the isActiveTool field to determine if we need to use the hot tracked colors.
		internal Color GetImageMappingColor()
		{
			// good idea to default.
			Color color = SystemColors.ControlText;

			// See if we have to reference the role style or the standard styling.
			ResolutionOrderInfo route = this.manager.ComponentRole.GetResolutionOrderInfo();
			// When the role style is used neither before nor after, ControlText is returned and
			// the role is not consulted.
			if ( route.UseStyleAfter == false && route.UseStyleBefore == false )
			{
				// We set the high contract colors in the virtual methods.
				return color;
			}

			UIRole role = this.UIRole;
			if ( role == null )
				return color;

			AppearanceData appearance = new AppearanceData( );
			AppearancePropFlags requestedProps = AppearancePropFlags.ForeColor;

			// The hot-tracked state is resolved first and the normal state fills whatever is left.
			// If ForeColor is still unresolved after both, ControlText is kept.
			if ( this.isActiveTool )
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.HotTracked );

			role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if ( requestedProps == AppearancePropFlags.None )
				color = appearance.ForeColor;

			return color;
		}

		private void VerifyColorMaps()
		{
			// Magenta pixels in the caption image are replaced by the resolved fore color. This
			// must be rerun whenever isActiveTool changes.
			ImageAndTextElement.ImageElement.ColorMaps = new ColorMap[] { 
				new ColorMap( ) { NewColor = this.GetImageMappingColor(), OldColor = Color.Magenta } };
		}
		internal void VerifyImage()
		{
			// ensure the appearance has not been set
			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags propFlags = AppearancePropFlags.Image;

			// The image is resolved through InitAppearance so an image set on the appearance takes
			// priority. The manager's built-in caption image and 2-pixel padding are used only
			// when no image was set.
			this.InitAppearance(ref appData, ref propFlags);

			if ( !appData.HasPropertyBeenSet( AppearancePropFlags.Image ) )
			{
				appData.Image = this.manager.GetCaptionButtonImage( (SystemButtonId)this.menuID, true );
				this.ImagePadding = new Size( 2, 2 );
			}

			this.Image = appData.Image as Image;
			this.ReserveShadowSpace = this.manager.ShouldToolImagesReserveShadowSpace;
			this.ScaleImage = ScaleImage.Never;

			this.VerifyColorMaps();
		}

		private Form Form
		{
			get
			{
				// The button acts on the manager form's active MDI child, not on the manager form.
				// This returns null when there is no form or no active child.
				Form mgrForm = this.manager.Form;

				if ( null == mgrForm )
					return null;
				
				return mgrForm.ActiveMdiChild;
			}
		}

		internal bool ShouldDrawRoundedBorders
		{
			get
			{
				switch ( this.ButtonStyle )
				{
					case UIElementButtonStyle.Office2007RibbonButton:
					case UIElementButtonStyle.WindowsVistaToolbarButton:
					case UIElementButtonStyle.ScenicRibbonButton:
					case UIElementButtonStyle.Office2013Button:
					case UIElementButtonStyle.Office2010Button:
						break;
					default:
						return false;
				}

				// We will not be drawing the Rounded borders if
				// we are drawing the High Contrast Flat borders		
				if ( Utilities.IsHighContrast )
					return false;

				// Among the styles allowed above, rounded borders appear only while the mouse is
				// over the button or the button is pressed, and never in high contrast.
				if ( this.isActiveTool || this.IsStateButtonDown )
					return true;

				// rounded borders are only drawn while the mouse is over
				// the button or the button is pressed
				//
				return false;
			}
		}
		
		private delegate void DeferredToolClickHandler();
	}
}
