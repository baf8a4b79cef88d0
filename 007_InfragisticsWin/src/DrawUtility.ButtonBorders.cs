/*
 * Draws the border of a button-like element for many button styles and states. DrawButtonBorders
 * turns the state flags into pressed and hot booleans. For each style it picks an outer
 * upper-left/lower-right pen pair and, for some styles, an inner pair. It then draws them as
 * rectangle edges through DrawBordersHelper, or fills the border regions of a supplied ImageRegion
 * through the two DrawRegionBorders overloads. The Windows XP command-button style draws itself,
 * using DrawXpCommandButtonRegionBorders when a region is given. Pens from drawCache.GetPen are
 * left to the cache, while pens and brushes built here are disposed in a finally block that also
 * draws the default-button frame for regions.
 */
using System.Drawing.Drawing2D;


using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;


using System.Drawing;


using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;


namespace Infragistics.Win
{
    public partial class DrawUtility
	{
		#region DrawButtonBorders
		/// <summary>
		/// Draws one button border. sides selects which edges the rectangle path draws.
		/// borderColor3DBase feeds the 3D shades, and borderColor and borderColor2 feed the solid
		/// and inner colors of the newer styles. When buttonRegion has a Region, the border follows
		/// that shape instead, and sides is not passed on. The steps run in this order: early
		/// exits, the default frame, state decoding, pen choice per style, drawing, then cleanup in
		/// finally.
		/// </summary>
		internal static void DrawButtonBorders(
			Graphics gr, 
			UIElementButtonStyle buttonStyle, 
			UIElementButtonState buttonState, 
			Border3DSide sides,
			Color borderColor3DBase,
			Color borderColor,
			Rectangle rect,
			Rectangle invalidRect,
			bool flatMode,
            ImageRegion buttonRegion,
            bool isDefault,
            IDrawCache drawCache,
            bool isPrint,
            Color borderColor2)
		{
			// With no sides requested nothing is drawn, not even the default-button frame, because
			// this exit comes before the try block.
			if ( sides == (Border3DSide)0 )
				return;

			// A zero style falls back to Button before AdjustedButtonStyle maps it. Either
			// flatMode or isPrint being set passes true to that mapping.
			if ( buttonStyle == 0 )
				buttonStyle = UIElementButtonStyle.Button;

			buttonStyle = AdjustedButtonStyle(buttonStyle, flatMode | isPrint);

            if (isDefault)
            {
                // Without a region, a default button gets a one-pixel WindowFrame ring on all four
                // edges, and rect shrinks by one so the style border sits inside it. With a
                // region, the frame is drawn in finally instead and the region levels used below
                // move up by one.
                if (null == buttonRegion || null == buttonRegion.Region)
                {
                    DrawBordersHelper(gr, Border3DSide.All, SystemPens.WindowFrame, SystemPens.WindowFrame, rect, invalidRect, false);
                    rect.Inflate(-1, -1);
                }
            }

            // The outer pens draw on rect. The ...2 pens draw one ring further in, or one region
            // level higher.
            Pen upperLeftPen = null;
            Pen lowerRightPen = null;
            Pen upperLeftPen2 = null;
            Pen lowerRightPen2 = null;
            // Holds the one pen this call creates itself (with CreatePen or new Pen), so finally
            // can dispose it.
            Pen borderPen = null;

            // Only Office2007RibbonButton sets this gradient brush. It is disposed in finally and
            // is also handed to the brush overload of DrawRegionBorders.
            LinearGradientBrush linearBrush = null;

			bool bDepressed = (buttonState & UIElementButtonState.StateButtonDown) == UIElementButtonState.StateButtonDown;
			bool bIsIndeterminate = (buttonState & UIElementButtonState.Indeterminate) == UIElementButtonState.Indeterminate;
			bool bIsInactive = (buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive;

			// The Inactive bit is cleared from buttonState, and later code reads it only through
			// bIsInactive.
			if ( bIsInactive )
				buttonState &= ~UIElementButtonState.Inactive;

			bool bMouseDown = (buttonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown;
			bool bMouseOver = (buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver;

			// A depressed or indeterminate button is drawn as pressed. For example, buttonState =
			// StateButtonDown alone gives bMouseDown = bMouseOver = true, so every "bMouseDown &&
			// bMouseOver" test below picks the pressed look.
			if ( bDepressed || bIsIndeterminate )
				bMouseOver = bMouseDown = true;

			try
			{
				// The Control* pen types are used only when the base is SystemColors.Control
				// itself. Color equality also compares known-color state, so a color built from
				// the same ARGB values gets the plain Light/Dark pen types.
				bool using3DColors = ( borderColor3DBase == SystemColors.Control );

				switch ( buttonStyle )
				{
					// This returns from inside try, so finally still runs and a default button
					// with a region still gets its frame.
					case UIElementButtonStyle.Borderless:
						return;

					case UIElementButtonStyle.Button3D:
						// When pressed, one dark ring covers all sides. Otherwise the button looks
						// raised: light upper-left and dark-dark lower-right outside, with
						// light-light and dark one pixel inside.
						if ( bMouseDown && bMouseOver )
						{
							lowerRightPen = upperLeftPen = using3DColors ? drawCache.GetPen(DrawCache.PenType.ControlDark, borderColor)
								: 
								drawCache.GetPen(DrawCache.PenType.Dark, borderColor3DBase);
						}
						else
						{
							upperLeftPen  = using3DColors ? drawCache.GetPen(DrawCache.PenType.ControlLight, borderColor3DBase)
								 
								: drawCache.GetPen(DrawCache.PenType.Light, borderColor3DBase);
							lowerRightPen = using3DColors ? drawCache.GetPen(DrawCache.PenType.ControlDarkDark, borderColor3DBase) 
								 
								: drawCache.GetPen(DrawCache.PenType.DarkDark, borderColor3DBase);
							upperLeftPen2 = using3DColors ? drawCache.GetPen(DrawCache.PenType.ControlLightLight, borderColor3DBase) 
								: drawCache.GetPen(DrawCache.PenType.LightLight, borderColor3DBase);
							lowerRightPen2= using3DColors ? drawCache.GetPen(DrawCache.PenType.ControlDark, borderColor3DBase)      
								: drawCache.GetPen(DrawCache.PenType.Dark, borderColor3DBase);
						}
						break;

					case UIElementButtonStyle.Button:
					case UIElementButtonStyle.Popup:
					case UIElementButtonStyle.PopupBorderless:
					case UIElementButtonStyle.Button3DOldStyle:
						if ( bMouseDown && bMouseOver )
						{
							// When pressed, Button3DOldStyle gets the raised colors reversed
							// (dark-dark and dark on the upper left), so it looks sunken. The
							// other styles in this group get a single dark ring.
							if ( buttonStyle == UIElementButtonStyle.Button3DOldStyle )
							{
								upperLeftPen  = using3DColors ? drawCache.GetPen(DrawCache.PenType.ControlDarkDark, borderColor3DBase)  
									: drawCache.GetPen(DrawCache.PenType.DarkDark, borderColor3DBase);
								lowerRightPen = using3DColors ? drawCache.GetPen(DrawCache.PenType.ControlLightLight, borderColor3DBase)  
									: drawCache.GetPen(DrawCache.PenType.LightLight, borderColor3DBase);
								upperLeftPen2 = using3DColors ? drawCache.GetPen(DrawCache.PenType.ControlDark, borderColor3DBase)       
									: drawCache.GetPen(DrawCache.PenType.Dark, borderColor3DBase);
								lowerRightPen2= using3DColors ? drawCache.GetPen(DrawCache.PenType.ControlLight, borderColor3DBase)      
									: drawCache.GetPen(DrawCache.PenType.Light, borderColor3DBase);
							}
							else
							{
								lowerRightPen = upperLeftPen = using3DColors ? drawCache.GetPen(DrawCache.PenType.ControlDark, borderColor3DBase)       
									: drawCache.GetPen(DrawCache.PenType.Dark, borderColor3DBase);
							}
						}
						else if ( buttonStyle == UIElementButtonStyle.Button 
							|| buttonStyle == UIElementButtonStyle.Button3DOldStyle 
							|| bDepressed 
							|| bMouseOver 
							|| bMouseDown )
						{
							// The raised two-ring look. Button and Button3DOldStyle use it in
							// every non-pressed state, while Popup and PopupBorderless use it only
							// when depressed, hot or the mouse is down.
							upperLeftPen  = using3DColors ? drawCache.GetPen(DrawCache.PenType.ControlLightLight, borderColor3DBase) 
								: drawCache.GetPen(DrawCache.PenType.LightLight, borderColor3DBase);
							lowerRightPen = using3DColors ? drawCache.GetPen(DrawCache.PenType.ControlDarkDark, borderColor3DBase)  
								: drawCache.GetPen(DrawCache.PenType.DarkDark, borderColor3DBase);
							upperLeftPen2 = using3DColors ? drawCache.GetPen(DrawCache.PenType.ControlLight, borderColor3DBase)      
								: drawCache.GetPen(DrawCache.PenType.Light, borderColor3DBase);
							lowerRightPen2= using3DColors ? drawCache.GetPen(DrawCache.PenType.ControlDark, borderColor3DBase) 
								 
								: drawCache.GetPen(DrawCache.PenType.Dark, borderColor3DBase);
						}
						else if ( buttonStyle == UIElementButtonStyle.Popup )
						{
							// An idle Popup keeps a flat single dark ring. An idle PopupBorderless
							// reaches the return below and draws nothing.
							lowerRightPen = upperLeftPen = using3DColors ? drawCache.GetPen(DrawCache.PenType.ControlDark, borderColor3DBase)  
								: drawCache.GetPen(DrawCache.PenType.Dark, borderColor3DBase);
						}
						else
						{
							return;
						}
						break;

					case UIElementButtonStyle.ButtonSoft:
					case UIElementButtonStyle.PopupSoft:
					case UIElementButtonStyle.PopupSoftBorderless:
						if ( bMouseDown && bMouseOver )
						{
							// The soft styles use one ring only. When pressed, the ring is dark on
							// the upper left and light-light on the lower right.
							upperLeftPen  = using3DColors ? drawCache.GetPen(DrawCache.PenType.ControlDark, borderColor3DBase) 
								: drawCache.GetPen(DrawCache.PenType.Dark, borderColor3DBase);
							lowerRightPen = using3DColors ? drawCache.GetPen(DrawCache.PenType.ControlLightLight, borderColor3DBase) 
								: drawCache.GetPen(DrawCache.PenType.LightLight, borderColor3DBase);
						}
						else if ( buttonStyle == UIElementButtonStyle.ButtonSoft 
							|| bDepressed 
							|| bMouseOver 
							|| bMouseDown ) 
						{
							// ButtonSoft in any non-pressed state, and the popup soft styles while
							// hot or down, get light-light upper-left with dark lower-right.
							upperLeftPen  = using3DColors ? drawCache.GetPen(DrawCache.PenType.ControlLightLight, borderColor3DBase) 
								: drawCache.GetPen(DrawCache.PenType.LightLight, borderColor3DBase);
							lowerRightPen = using3DColors ? drawCache.GetPen(DrawCache.PenType.ControlDark, borderColor3DBase)        
								: drawCache.GetPen(DrawCache.PenType.Dark, borderColor3DBase);
						}
						else if ( buttonStyle == UIElementButtonStyle.PopupSoft )
						{
							// An idle PopupSoft gets a flat dark ring, and an idle
							// PopupSoftBorderless gets no border.
							lowerRightPen = upperLeftPen = using3DColors ? drawCache.GetPen(DrawCache.PenType.ControlDark, borderColor3DBase) 
								: drawCache.GetPen(DrawCache.PenType.Dark, borderColor3DBase);
						}
						else
						{
							return;
						}
						break;

					case UIElementButtonStyle.Windows8Button:
						// Windows8Button ignores state and draws one solid ring of borderColor.
						upperLeftPen = lowerRightPen = drawCache.GetPen(DrawCache.PenType.Solid, borderColor);
						break;

					case UIElementButtonStyle.Flat:
					case UIElementButtonStyle.FlatBorderless:
						// Flat always gets a solid borderColor ring. FlatBorderless gets it only
						// while depressed, hot or pressed.
						if ( buttonStyle == UIElementButtonStyle.Flat
							|| bDepressed 
							|| bMouseOver 
							|| bMouseDown )
						{
							upperLeftPen = lowerRightPen = drawCache.GetPen(DrawCache.PenType.Solid, borderColor);
						}
						else
						{
							return;
						}
						break;

					case UIElementButtonStyle.OfficeXPToolbarButton:
						if ( bMouseOver || bMouseDown )
						{
							// The border is drawn only while hot or pressed, and an empty
							// borderColor falls back to XPItemColor.HighlightBorder. The pen from
							// CreatePen goes into borderPen so finally disposes it, unlike the
							// pens from GetPen.
							borderPen = drawCache.CreatePen(borderColor.IsEmpty ? XPItemColor.HighlightBorder : borderColor);
							lowerRightPen = borderPen;
							upperLeftPen = borderPen;
						}
						else
						{
							return;
						}
						break;

					case UIElementButtonStyle.Office2003ToolbarButton:
					case UIElementButtonStyle.VisualStudio2005Button:
                        if (bMouseOver || bMouseDown)
                        {
                            // Same rule as the XP toolbar case, but borderColor is used as given,
                            // with no fallback.
                            borderPen = drawCache.CreatePen(borderColor);
                            lowerRightPen = borderPen;
                            upperLeftPen = borderPen;
                        }
                        else
                        {
                            return;
                        }
						break;

					case UIElementButtonStyle.WindowsXPCommandButton:
					{
						// This style draws everything itself and never reaches the shared drawing
						// code after the switch. dark and medium keep the base hue and scale down
						// its brightness and saturation, dark by the larger amount.
						Color dark = XPItemColor.ColorFromHLS(borderColor3DBase.GetHue(), 
							borderColor3DBase.GetBrightness() * .896f,
							borderColor3DBase.GetSaturation() * .554f);

						Color medium = XPItemColor.ColorFromHLS(borderColor3DBase.GetHue(), 
							borderColor3DBase.GetBrightness() * .967f,
							borderColor3DBase.GetSaturation() * .807f);

						Color light  = SystemColors.ControlLightLight;
						
						// xpHighlightLight is derived from SystemColors.Highlight by scaling its
						// hue, brightness and saturation.
						Color xpHighlightLight = 
							XPItemColor.ColorFromHLS(SystemColors.Highlight.GetHue() * .870f,
							SystemColors.Highlight.GetBrightness() / .670f,
							SystemColors.Highlight.GetSaturation() * .1670f);

						// Active border
						Color accent = XPThemes.IsThemeActive ? XPThemes.Button.ButtonAccentColor : Color.FromArgb(248, 178, 48);

						// accentDark lowers the accent's brightness and accentLight raises it.
						// When hot, they form a vertical gradient from accentLight at the top to
						// accentDark at the bottom.
						Color accentDark = XPItemColor.ColorFromHLS(accent.GetHue(),
							accent.GetBrightness() * .776f, 
							accent.GetSaturation() * 1.071f);

						Color accentLight = XPItemColor.ColorFromHLS(accent.GetHue(),
							accent.GetBrightness() * 1.323f,
							accent.GetSaturation() * 1.323f);

						// On Profile basis, force use a non-synbolic color.
						dark			= drawCache.GetNearestForeColor(dark);
						medium			= drawCache.GetNearestForeColor(medium);
						light			= drawCache.GetNearestForeColor(light);
						accent	        = drawCache.GetNearestForeColor(accent);
						accentDark		= drawCache.GetNearestForeColor(accentDark);
						accentLight		= drawCache.GetNearestForeColor(accentLight);

						// With a region, DrawXpCommandButtonRegionBorders fills the whole border
						// and the rectangle passes below are skipped.
						if (null != buttonRegion && null != buttonRegion.Region)
						{
							DrawXpCommandButtonRegionBorders(gr, buttonRegion,
								rect, invalidRect,
								flatMode, bMouseDown, bMouseOver, isDefault,
								dark, medium, light, xpHighlightLight, accentDark, accentLight,
                                drawCache);
							return;
						}

						Pen borderPen3 = null;
									
						// Up to four passes: flat mode runs passes 1 and 2, otherwise 1 to 4. Pass
						// 1 draws the outer upper-left edges (light, or dark in flat mode) and is
						// skipped while pressed. Pass 2 draws the outer lower-right edges
						// (xpHighlightLight, or dark). Pass 3 draws the lower-right edges one
						// pixel in (dark), and pass 4 two pixels in (medium). Both are skipped
						// while pressed or hot, where the accent strokes below take their place.
						for (int i = 1; i <= (flatMode ? 2 : 4); i++)
						{
							// Each pass starts from a fresh copy of rect, so the Inflate calls of
							// later passes do not add up.
							Rectangle borderRect = rect;
							
							if (i == 1)
							{
								if (bMouseDown)
								{
									continue;
								}

								if (!flatMode)
								{
									borderPen3 = drawCache.GetPen(DrawCache.PenType.Solid, light);
								}
								else
								{
									borderPen3 = drawCache.GetPen(DrawCache.PenType.Solid, dark);
								}
								// sides is overwritten on every pass, so the caller's sides value
								// does not limit this style's rectangle border.
								sides	   = Border3DSide.Left | Border3DSide.Top;
							}
							else if (i == 2)
							{
								if (!flatMode)
								{
									borderPen3 = drawCache.GetPen(DrawCache.PenType.Solid, xpHighlightLight);
								}
								else
								{
									borderPen3 = drawCache.GetPen(DrawCache.PenType.Solid, dark);
								}
								sides	   = Border3DSide.Right | Border3DSide.Bottom;
							}
                            else if (!flatMode && i == 3)
							{
								if (bMouseDown)
								{
									continue;
								}

								borderRect.Inflate(-1, -1);

								if (bMouseOver)
								{
									continue;
								}

								borderPen3 = drawCache.GetPen(DrawCache.PenType.Solid, dark);
								sides	   = Border3DSide.Right | Border3DSide.Bottom;
							}
							else
							{
								if (flatMode || i != 4 || bMouseDown)
								{
									continue;
								}

								borderRect.Inflate(-2, -2);

								if (bMouseOver)
								{
									continue;
								}

								borderPen3 = drawCache.GetPen(DrawCache.PenType.Solid, medium);
								sides	   = Border3DSide.Right | Border3DSide.Bottom; 
							}
							
							// Both pens are the same, so the selected edges are drawn in one
							// color.
							DrawBordersHelper(gr, sides,  borderPen3, borderPen3, 
								borderRect, invalidRect, false);							
						}

						// When hot but not pressed, accent strokes are drawn one pixel inside the
						// outer ring. There is a dark line along the bottom and a light line along
						// the top (two lines each in non-flat mode), plus gradient strips down
						// both sides.
						if (bMouseOver && !bMouseDown)
						{
							Rectangle borderRect = rect;
							borderRect.Inflate(-1, -1);

							Pen pen		= drawCache.GetPen(DrawCache.PenType.Solid, accentDark);
							// Right - 1 and Bottom - 1 are the last pixel column and row inside
							// the rectangle, because Rectangle.Right and Bottom lie one past it.
							Point p1	= new Point(borderRect.Left, borderRect.Bottom - 1);
							Point p2	= new Point(borderRect.Right - 1, borderRect.Bottom - 1);

							gr.DrawLine(pen, p1, p2);

							if (!flatMode)
							{
								p1	= new Point(borderRect.Left, borderRect.Bottom - 2);
								p2	= new Point(borderRect.Right - 1, borderRect.Bottom - 2);

								gr.DrawLine(pen, p1, p2);
							}

							pen		= drawCache.GetPen(DrawCache.PenType.Solid, accentLight);
							p1		= new Point(borderRect.Left, borderRect.Top);
							p2		= new Point(borderRect.Right - 1, borderRect.Top);

							gr.DrawLine(pen, p1, p2);

							if (!flatMode)
							{
								p1		= new Point(borderRect.Left, borderRect.Top + 1);
								p2		= new Point(borderRect.Right - 1, borderRect.Top + 1);

								gr.DrawLine(pen, p1, p2);
							}

							// The brush spans rect, so the side strips shade like the top and
							// bottom lines. In non-flat mode the strips are two pixels wide: rect
							// (0,0,20,10) fills x=1..2 and x=17..18 over y=2..7. In flat mode they
							// are one pixel wide, at Left + 1 and Right - 2, from Top + 1 for
							// Height - 2.
							using (Brush aBrush = new LinearGradientBrush(rect, accentLight, accentDark, LinearGradientMode.Vertical))							
							{
								if (!flatMode)
								{
									borderRect = new Rectangle(rect.Left + 1, rect.Top + 2, 2, rect.Height - 4);
									gr.FillRectangle(aBrush, borderRect);

									borderRect = new Rectangle(rect.Right -3, rect.Top + 2, 2, rect.Height - 4);
									gr.FillRectangle(aBrush, borderRect); 
								}
								else
								{
									borderRect = new Rectangle(rect.Left + 1, rect.Top + 1, 1, rect.Height - 2);
									gr.FillRectangle(aBrush, borderRect);

									borderRect = new Rectangle(rect.Right - 2, rect.Top + 1, 1, rect.Height - 2);
									gr.FillRectangle(aBrush, borderRect); 
								}
							}
						}
					}
						// Every path through the XP case ends here or earlier.
						return;

					case UIElementButtonStyle.ButtonSoftExtended:
						if ( bMouseDown && bMouseOver )
						{
							// When pressed, the button gets the sunken two-ring look: dark-dark
							// and dark on the upper left, light-light and light on the lower
							// right.
							upperLeftPen  = using3DColors ? drawCache.GetPen(DrawCache.PenType.ControlDarkDark, borderColor3DBase) 
								: drawCache.GetPen(DrawCache.PenType.DarkDark, borderColor3DBase);
							lowerRightPen = using3DColors ? drawCache.GetPen(DrawCache.PenType.ControlLightLight, borderColor3DBase) 
								: drawCache.GetPen(DrawCache.PenType.LightLight, borderColor3DBase);
							upperLeftPen2 = using3DColors ? drawCache.GetPen(DrawCache.PenType.ControlDark, borderColor3DBase)     
								: drawCache.GetPen(DrawCache.PenType.Dark, borderColor3DBase);
							lowerRightPen2= using3DColors ? drawCache.GetPen(DrawCache.PenType.ControlLight, borderColor3DBase)  
								: drawCache.GetPen(DrawCache.PenType.Light, borderColor3DBase);
						}
						else if ( ( bDepressed || bMouseOver ) ^ bMouseDown )
						{
							// Because depressed always comes with both flags set, it is handled by
							// the pressed branch above. This XOR then picks the raised two-ring
							// look when exactly one of hot and mouse-down holds, for example
							// hovering without pressing, or pressing and dragging off.
							upperLeftPen  = using3DColors ? drawCache.GetPen(DrawCache.PenType.ControlLightLight, borderColor3DBase) 
								: drawCache.GetPen(DrawCache.PenType.LightLight, borderColor3DBase);
							lowerRightPen = using3DColors ? drawCache.GetPen(DrawCache.PenType.ControlDarkDark, borderColor3DBase) 
								: drawCache.GetPen(DrawCache.PenType.DarkDark, borderColor3DBase);
							upperLeftPen2 = using3DColors ? drawCache.GetPen(DrawCache.PenType.ControlLight, borderColor3DBase)     
								: drawCache.GetPen(DrawCache.PenType.Light, borderColor3DBase);
							lowerRightPen2= using3DColors ? drawCache.GetPen(DrawCache.PenType.ControlDark, borderColor3DBase) 
								: drawCache.GetPen(DrawCache.PenType.Dark, borderColor3DBase);
						}
						else
						{
							// When neither hot nor down, the button gets a single soft ring of
							// light-light and dark.
							upperLeftPen  = using3DColors ? drawCache.GetPen(DrawCache.PenType.ControlLightLight, borderColor3DBase) 
								: drawCache.GetPen(DrawCache.PenType.LightLight, borderColor3DBase);
							lowerRightPen = using3DColors ? drawCache.GetPen(DrawCache.PenType.ControlDark, borderColor3DBase)  
								: drawCache.GetPen(DrawCache.PenType.Dark, borderColor3DBase);
						}
						break;

					case UIElementButtonStyle.Office2007RibbonButton:
						// The newer styles re-read the hot and pressed flags straight from
						// buttonState, so depressed or indeterminate no longer count as pressed in
						// these cases.
						bMouseDown	= (buttonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown;
						bMouseOver	= (buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver;
						if (borderColor == Color.Transparent &&
							borderColor2 == Color.Transparent &&
							borderColor3DBase == Color.Transparent)
						{
							return;
						}

						Color	colorLowerRight	= borderColor;
						Color	colorMidLowerRight	= borderColor2;
						Color	colorUpperLeft		= borderColor3DBase;
						
						// The inner ring is solid borderColor3DBase. The outer ring is a vertical
						// gradient from borderColor to borderColor2 across rect.
						upperLeftPen2 = lowerRightPen2 = drawCache.GetPen(DrawCache.PenType.Solid, colorUpperLeft);

						linearBrush = new LinearGradientBrush(rect, colorLowerRight, colorMidLowerRight, LinearGradientMode.Vertical);
						// linearPen is built on linearBrush and stored in borderPen, so finally
						// disposes both. For regions, the brush itself is used instead of this
						// pen.
						Pen linearPen = new Pen(linearBrush);
						lowerRightPen  = linearPen;
						upperLeftPen   = linearPen;
						borderPen      = linearPen;
						break;

						
					case UIElementButtonStyle.Office2007ScrollbarButton:
						// If the element is disabled, do not draw the border.
						//
						if ( bIsInactive )
							return;
						bMouseDown	= (buttonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown;
						bMouseOver	= (buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver;

						// The inner ring stays transparent while idle. Pressed and hot pick inner
						// colors from Office2007ColorTable, and the hot one takes alpha 150. An
						// empty borderColor is then replaced by the table's pressed or hot border
						// color.
						Color scrollBarButtonInnerBorderColor	= Color.Transparent;
						Color scrollBarButtonBorderColor		= borderColor;

						if (bMouseDown)
						{
							scrollBarButtonInnerBorderColor	= Office2007ColorTable.Colors.ButtonPressedBorderInner;

							if (scrollBarButtonBorderColor.IsEmpty)
								scrollBarButtonBorderColor	= Office2007ColorTable.Colors.ScrollBarButtonPressedBorderColor;
						}
						else if (bMouseOver)
						{
							scrollBarButtonInnerBorderColor	= Color.FromArgb(150, Office2007ColorTable.Colors.ButtonHighlightBorderInner);

							if (scrollBarButtonBorderColor.IsEmpty)
								scrollBarButtonBorderColor	= Office2007ColorTable.Colors.ScrollBarButtonHighlightBorderColor;
						}

						upperLeftPen2 = lowerRightPen2 = drawCache.GetPen(DrawCache.PenType.Solid, scrollBarButtonInnerBorderColor);
						// The outer pen is created here, so it goes into borderPen for disposal.
						// The inner pen comes from the cache.
						Pen borderPen4	= new Pen(scrollBarButtonBorderColor);
						lowerRightPen	= borderPen4;
						upperLeftPen	= borderPen4;
						borderPen		= borderPen4;

						break;

					case UIElementButtonStyle.WindowsVistaToolbarButton:
					case UIElementButtonStyle.WindowsVistaButton:
						bMouseDown	= (buttonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown;
						bMouseOver	= (buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver;
						// Nothing is drawn when both colors have zero alpha. Otherwise there is an
						// outer solid ring of borderColor and an inner ring of borderColor2.
						if (borderColor.A == 0 &&
							borderColor2.A == 0)
						{
							return;
						}

						upperLeftPen = lowerRightPen = drawCache.GetPen(DrawCache.PenType.Solid, borderColor);

						// A pen created here, handed to borderPen so finally disposes it.
						Pen borderPen2				= new Pen(borderColor2);
						lowerRightPen2	= borderPen2;
						upperLeftPen2	= borderPen2;
						borderPen		= borderPen2;
						break;

					case UIElementButtonStyle.ScenicRibbonButton:
						bMouseDown	= (buttonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown;
						bMouseOver	= (buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver;
						// Same rule as the Vista styles: skip when both alphas are zero, otherwise
						// an outer borderColor ring with an inner borderColor2 ring.
						if (borderColor.A == 0 &&
							borderColor2.A == 0)
						{
							return;
						}

						upperLeftPen = lowerRightPen = drawCache.GetPen(DrawCache.PenType.Solid, borderColor);

						Pen borderPen22					= new Pen(borderColor2);
						lowerRightPen2	= borderPen22;
						upperLeftPen2	= borderPen22;
						borderPen		= borderPen22;
						break;

					case UIElementButtonStyle.ScenicRibbonScrollbarButton:
						{
							// If the element is disabled, do not draw the border.
							//
							if ( bIsInactive )
								return;
							bMouseDown	= (buttonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown;
							bMouseOver	= (buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver;

							// Same pattern as the Office2007 scrollbar button, with colors from
							// ScenicRibbonColorTable and no alpha change on the hot inner color.
							Color scrollBarButtonInnerBorderColor2	= Color.Transparent;
							Color scrollBarButtonBorderColor22		= borderColor;

							if (bMouseDown)
							{
								scrollBarButtonInnerBorderColor2	= ScenicRibbonColorTable.Colors.ScrollbarButtonPressedInnerBorderColor;

								if (scrollBarButtonBorderColor22.IsEmpty)
									scrollBarButtonBorderColor22	= ScenicRibbonColorTable.Colors.ScrollbarButtonPressedBorderColor;
							}
							else if (bMouseOver)
							{
								scrollBarButtonInnerBorderColor2	= ScenicRibbonColorTable.Colors.ScrollbarButtonHotTrackedInnerBorderColor;

								if (scrollBarButtonBorderColor22.IsEmpty)
									scrollBarButtonBorderColor22	= ScenicRibbonColorTable.Colors.ScrollbarButtonHotTrackedBorderColor;
							}

							upperLeftPen2 = lowerRightPen2 = drawCache.GetPen(DrawCache.PenType.Solid, scrollBarButtonInnerBorderColor2);
							Pen borderPen42	= new Pen(scrollBarButtonBorderColor22);
							lowerRightPen	= borderPen42;
							upperLeftPen	= borderPen42;
							borderPen		= borderPen42;

							break;
						}

					case UIElementButtonStyle.Office2010Button:
						{
							bMouseDown	= (buttonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown;
							bMouseOver	= (buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver;

							// Same two-ring rule as the Vista and Scenic buttons.
							if (borderColor.A == 0 &&
								borderColor2.A == 0)
							{
								return;
							}

							upperLeftPen = lowerRightPen = drawCache.GetPen(DrawCache.PenType.Solid, borderColor);

							Pen borderPen25					= new Pen(borderColor2);
							lowerRightPen2	= borderPen25;
							upperLeftPen2	= borderPen25;
							borderPen		= borderPen25;

							break;
						}

					case UIElementButtonStyle.Office2010ScrollbarButton:
						{
							// If the element is disabled, do not draw the border.
							//
							if ( bIsInactive )
								return;
							bMouseDown	= (buttonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown;
							bMouseOver	= (buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver;

							// Same scrollbar pattern, with pressed and hot colors taken from
							// Office2010ColorTable.
							Color scrollBarButtonInnerBorderColor2	= Color.Transparent;
							Color scrollBarButtonBorderColor22		= borderColor;

							if (bMouseDown)
							{
								scrollBarButtonInnerBorderColor2	= Office2010ColorTable.Colors.ScrollbarButtonPressedInnerBorderColor;

								if (scrollBarButtonBorderColor22.IsEmpty)
									scrollBarButtonBorderColor22	= Office2010ColorTable.Colors.ScrollbarButtonPressedBorderColor;
							}
							else if (bMouseOver)
							{
								scrollBarButtonInnerBorderColor2	= Office2010ColorTable.Colors.ScrollbarButtonHotTrackedInnerBorderColor;

								if (scrollBarButtonBorderColor22.IsEmpty)
									scrollBarButtonBorderColor22	= Office2010ColorTable.Colors.ScrollbarButtonHotTrackedBorderColor;
							}

							upperLeftPen2 = lowerRightPen2 = drawCache.GetPen(DrawCache.PenType.Solid, scrollBarButtonInnerBorderColor2);

							Pen borderPen45	= new Pen(scrollBarButtonBorderColor22);
							lowerRightPen	= borderPen45;
							upperLeftPen	= borderPen45;
							borderPen		= borderPen45;

							break;
						}

					case UIElementButtonStyle.Office2013Button:
						{
							bMouseDown	= (buttonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown;
							bMouseOver	= (buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver;

							// Same two-ring rule as the other newer button styles.
							if (borderColor.A == 0 &&
								borderColor2.A == 0)
							{
								return;
							}

							upperLeftPen = lowerRightPen = drawCache.GetPen(DrawCache.PenType.Solid, borderColor);

							Pen borderPen27					= new Pen(borderColor2);
							lowerRightPen2	= borderPen27;
							upperLeftPen2	= borderPen27;
							borderPen		= borderPen27;
							break;
						}

					case UIElementButtonStyle.Office2013ScrollbarButton:
						{
							// If the element is disabled, do not draw the border.
							//
							if ( bIsInactive )
								return;
							bMouseDown	= (buttonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown;
							bMouseOver	= (buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver;

							// Same scrollbar pattern, with pressed and hot colors taken from
							// Office2013ColorTable.
							Color scrollBarButtonInnerBorderColor2	= Color.Transparent;
							Color scrollBarButtonBorderColor22		= borderColor;

							if (bMouseDown)
							{
								scrollBarButtonInnerBorderColor2	= Office2013ColorTable.Colors.ScrollbarButtonPressedInnerBorderColor;

								if (scrollBarButtonBorderColor22.IsEmpty)
									scrollBarButtonBorderColor22	= Office2013ColorTable.Colors.ScrollbarButtonPressedBorderColor;
							}
							else if (bMouseOver)
							{
								scrollBarButtonInnerBorderColor2	= Office2013ColorTable.Colors.ScrollbarButtonHotTrackedInnerBorderColor;

								if (scrollBarButtonBorderColor22.IsEmpty)
									scrollBarButtonBorderColor22	= Office2013ColorTable.Colors.ScrollbarButtonHotTrackedBorderColor;
							}

							upperLeftPen2 = lowerRightPen2 = drawCache.GetPen(DrawCache.PenType.Solid, scrollBarButtonInnerBorderColor2);

							Pen borderPen245	= new Pen(scrollBarButtonBorderColor22);
							lowerRightPen	= borderPen245;
							upperLeftPen	= borderPen245;
							borderPen		= borderPen245;

							break;
						}
				}

				// A style with no case above (for example a ribbon or caption style) sets no pens
				// and has no border of its own here.
				if (upperLeftPen == null)
					return;

                // On the region path, the inner pair fills level 1 and the outer pair level 0,
                // each one higher for a default button so level 0 stays free for the frame drawn
                // in finally. Only the pens' colors are passed on.
                if (null != buttonRegion && null != buttonRegion.Region)
                {
					if (upperLeftPen2 != null)
						DrawRegionBorders(gr, upperLeftPen2.Color, lowerRightPen2.Color,
							buttonRegion, isDefault ? (byte)2 : (byte)1, rect, invalidRect, drawCache);

                    // Office2007RibbonButton fills its outer ring with linearBrush itself, the
                    // same gradient its pen uses on the rectangle path.
                    if (buttonStyle != UIElementButtonStyle.Office2007RibbonButton)
                        DrawRegionBorders(gr, upperLeftPen.Color, lowerRightPen.Color,
                            buttonRegion, isDefault ? (byte)1 : (byte)0, rect, invalidRect, drawCache);
                    else
                        DrawRegionBorders(gr, linearBrush,
                            buttonRegion, isDefault ? (byte)1 : (byte)0, rect, invalidRect, drawCache);
                }
                else
                {
                    Rectangle rect2;

					// The inner ring is drawn first on rect shrunk by one, then the outer ring on
					// rect.
					if (upperLeftPen2 != null)
					{
						rect2 = rect;
						rect2.Inflate(-1, -1);

						DrawBordersHelper(gr, sides, upperLeftPen2, lowerRightPen2, rect2, invalidRect, false);
					}

					// Pave the top element, so the subtile highlights are shown.
					DrawBordersHelper(gr, sides,  upperLeftPen, lowerRightPen, rect, invalidRect, false);
                }
			}
			finally
			{
				// Only the pen and brush created in this call are disposed; pens from GetPen stay
				// with the cache.
				if (borderPen != null) 		borderPen.Dispose();
                if (null != linearBrush) linearBrush.Dispose();
                // The region default frame is drawn last, at level 0, in the nearest WindowFrame
                // color. Because it sits in finally, it also runs after the early returns inside
                // try, such as an idle PopupBorderless.
                if (null != buttonRegion && null != buttonRegion.Region && isDefault)
                {
                    Color defColor = drawCache.GetNearestForeColor(SystemColors.WindowFrame);
                    DrawRegionBorders(gr, defColor, defColor, buttonRegion, 0, rect, invalidRect, drawCache);
                }
			}
		}

        /// <summary>
        /// Region version of the XP command-button border. Levels start at 1 for a default button,
        /// keeping level 0 for the frame the caller draws. For each level, GetBorderRegion with
        /// true or false selects the two halves of the ring, which DrawRegionBorders pairs with the
        /// upper-left and lower-right colors.
        /// </summary>
        private static void DrawXpCommandButtonRegionBorders(Graphics g, ImageRegion region, 
            Rectangle rect, Rectangle invalidRect, bool flatMode, bool mouseDown, bool mouseOver, bool isDefault,
            Color dark, Color medium, Color light, Color xpHighlightLight, 
            Color accentDark, Color accentLight,
            IDrawCache drawCache)
        {
            // let us translate
            g.TranslateTransform(rect.X, rect.Y);
            // The region is relative to rect, so the origin is moved to rect's corner. finally
            // moves it back even if a fill throws.
            try
            {
                byte level = (byte)(isDefault ? 1 : 0);

                // In flat mode, idle fills both halves of the outer level in dark, and pressed
                // fills only the lower-right half. Hot fills the next level with the accent
                // gradient, then the outer level in dark.
                if (flatMode)
                {
                    if (!(mouseDown || mouseOver))
                    {
                        // Brushes from GetBackBrush belong to the cache and are not disposed here.
                        // The gradient brushes made here are disposed by using.
                        Brush b = drawCache.GetBackBrush(dark);
                        g.FillRegion(b, region.GetBorderRegion(level, true));
                        g.FillRegion(b, region.GetBorderRegion(level, false));

                        return;
                    }

                    if (mouseDown)
                    {
                        g.FillRegion(drawCache.GetBackBrush(dark), region.GetBorderRegion(level, false));
                    }
                    else
                    {
                        using (LinearGradientBrush b2 = new LinearGradientBrush(rect, accentLight, accentDark, LinearGradientMode.Vertical))
                        {
                            g.FillRegion(b2, region.GetBorderRegion((byte)(level + 1), true));
                            g.FillRegion(b2, region.GetBorderRegion((byte)(level + 1), false));
                        }

                        g.FillRegion(drawCache.GetBackBrush(dark), region.GetBorderRegion(level, true));
                        g.FillRegion(drawCache.GetBackBrush(dark), region.GetBorderRegion(level, false));
                    }
                    return;
                }

                // In non-flat idle, medium fills two levels in and dark one level in (lower-right
                // halves only), with light and xpHighlightLight on the outer level. Pressed keeps
                // only the outer lower-right half. Hot puts the accent gradient over both inner
                // levels, and the outer level is drawn as when idle.
                if (!mouseDown && !mouseOver)
                {
                    g.FillRegion(drawCache.GetBackBrush(medium), region.GetBorderRegion((byte)(level + 2), false));
                    g.FillRegion(drawCache.GetBackBrush(dark), region.GetBorderRegion((byte)(level + 1), false));
                    g.FillRegion(drawCache.GetBackBrush(light), region.GetBorderRegion(level, true));
                    g.FillRegion(drawCache.GetBackBrush(xpHighlightLight), region.GetBorderRegion(level, false));
                }
                else if (mouseDown)
                {
                    g.FillRegion(drawCache.GetBackBrush(xpHighlightLight), region.GetBorderRegion(level, false));
                }
                else if (mouseOver)
                {
                    using (LinearGradientBrush b = new LinearGradientBrush(rect, accentLight, accentDark, LinearGradientMode.Vertical))
                    {
                        g.FillRegion(b, region.GetBorderRegion((byte)(level + 2), false));
                        g.FillRegion(b, region.GetBorderRegion((byte)(level + 2), true));
                        g.FillRegion(b, region.GetBorderRegion((byte)(level + 1), false));
                        g.FillRegion(b, region.GetBorderRegion((byte)(level + 1), true));
                    }

                    g.FillRegion(drawCache.GetBackBrush(light), region.GetBorderRegion(level, true));
                    g.FillRegion(drawCache.GetBackBrush(xpHighlightLight), region.GetBorderRegion(level, false));
                }
            }
            finally
            {
                g.TranslateTransform(-rect.X, -rect.Y);
            }
        }

        /// <summary>
        /// Fills one level of region in two colors: the true half with leftTopColor and the false
        /// half with rightBottomColor. An empty color skips its half. It returns before translating
        /// when no part of the region is visible in invalidRect.
        /// </summary>
        private static void DrawRegionBorders(Graphics g, Color leftTopColor, Color rightBottomColor, ImageRegion region, byte level, Rectangle rect, Rectangle invalidRect, IDrawCache drawCache)
        {
            if (!region.Region.IsVisible(invalidRect, g))
                return;

            // let us translate
            g.TranslateTransform(rect.X, rect.Y);

            // Use the app style based DrawCache if it is passed in.
            Brush drawBrush = null;
            try
            {
                if (!leftTopColor.IsEmpty)
                {
                    // With a cache, the brush belongs to the cache. Without one, a SolidBrush is
                    // created here.
                    drawBrush = (null != drawCache) ? drawCache.GetBackBrush(leftTopColor) : new SolidBrush(leftTopColor);
                    g.FillRegion(drawBrush, region.GetBorderRegion(level, true));
                }

                if (!rightBottomColor.IsEmpty)
                {
                    drawBrush = (null != drawCache) ? drawCache.GetBackBrush(rightBottomColor) : new SolidBrush(rightBottomColor);
                    g.FillRegion(drawBrush, region.GetBorderRegion(level, false));
                }
            }
            finally
            {
                // A cache brush is never disposed here. Without a cache, the SolidBrush held in
                // drawBrush is.
                if (null == drawCache && null != drawBrush)
                    drawBrush.Dispose();

                // Restores the origin moved before the try block.
                g.TranslateTransform(-rect.X, -rect.Y);
            }
        }

        /// <summary>
        /// Fills both halves of one level with a single brush, used for the Office2007RibbonButton
        /// gradient. The caller owns and disposes the brush, and the origin shift is undone in
        /// finally.
        /// </summary>
        private static void DrawRegionBorders(Graphics g, Brush brush, ImageRegion region, byte level, Rectangle rect, Rectangle invalidRect, IDrawCache drawCache)
        {
            if (!region.Region.IsVisible(invalidRect, g))
                return;

            g.TranslateTransform(rect.X, rect.Y);
            try
            {
                g.FillRegion(brush, region.GetBorderRegion(level, true));
                g.FillRegion(brush, region.GetBorderRegion(level, false));
            }
            finally
            {
                g.TranslateTransform(-rect.X, -rect.Y);
            }
        }
		#endregion DrawButtonBorders
	}
}
