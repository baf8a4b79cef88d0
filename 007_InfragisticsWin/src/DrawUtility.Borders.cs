/*
 * Draws the border of a rectangle in one of many UIElementBorderStyle looks on a Graphics. Both
 * DrawBorders overloads return early when no side or the None or Default style is asked for, then
 * let AdjustBorderStyle replace the style. The first overload turns the border colors into up to
 * four pens taken from the draw cache. The second takes the pens from its caller. Both finish in
 * DrawBordersHelper, which draws an optional inner pen pair one pixel inside the rectangle and
 * then the outer edge in the shape the style calls for. In the first overload only, the
 * WindowsVista and Rounded1Etched styles skip the helper and are drawn by their own routines.
 */
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win.Layout;

namespace Infragistics.Win
{
	/// <summary>
	/// Draw utility class
	/// </summary>
	public partial class DrawUtility
	{
		#region Utility methods for drawing

        #region DrawBorders
		/// <summary>
		/// Styles not matched by the switch below keep all four pens null and still reach
		/// DrawBordersHelper with them.
		/// </summary>
		internal static void DrawBorders( Graphics gr,
			UIElementBorderStyle style, Border3DSide sides, Corners roundedCorners,
            Color borderColor, Color borderColor2, Color borderColor3DBase,
			Rectangle rect, Rectangle invalidRect, bool flatMode,
			IDrawCache drawCache, bool isPrint )
		{
			// Border3DSide is a flag set, so zero means no side was requested and nothing is
			// drawn.
			if ( sides == (Border3DSide)0 )
				return;

            if (style == UIElementBorderStyle.None || style == UIElementBorderStyle.Default)
				return;

			// allow the currenet scroll bar style to override the caller's setting
			style = AdjustBorderStyle(style, flatMode || isPrint);

			// Inner pens stay null for single-line styles. DrawBordersHelper checks the inner
			// left-top pen for null to decide whether to run its inner pass.
			Pen outerLeftTopPen		= null;
			Pen outerRightBottomPen	= null;
			Pen innerLeftTopPen		= null;
			Pen innerRightBottomPen	= null;

			switch (style)
			{
				// Solid and the three rounded styles share one solid pen for both outer edges. The
				// corner shape is applied later in DrawBordersHelper.
				case UIElementBorderStyle.Solid:
				case UIElementBorderStyle.Rounded1:
				case UIElementBorderStyle.Rounded4:
				case UIElementBorderStyle.Rounded3:
				{
					outerLeftTopPen = outerRightBottomPen =
						drawCache.GetPen(DrawCache.PenType.Solid, borderColor );
					break;
				}

				case UIElementBorderStyle.Rounded4Thick:
				{
					outerLeftTopPen = outerRightBottomPen =
						drawCache.GetPen(DrawCache.PenType.Thick, borderColor );
					break;
				}

				// Two nested lines: the outer one in borderColor and the inner one in
				// borderColor2.
				case UIElementBorderStyle.TwoColor:
				{
					outerLeftTopPen		= 
						outerRightBottomPen =
							drawCache.GetPen(DrawCache.PenType.Solid, borderColor );

					innerLeftTopPen	=
						innerRightBottomPen =
							drawCache.GetPen(DrawCache.PenType.Solid2, borderColor2 );

					break;
				}
	
				case UIElementBorderStyle.Dashed:
				{
					outerLeftTopPen = outerRightBottomPen =
						drawCache.GetPen(DrawCache.PenType.Dashed, borderColor );

					break;
				}
	
				case UIElementBorderStyle.Dotted:
				{
					outerLeftTopPen = outerRightBottomPen =
						drawCache.GetPen(DrawCache.PenType.Dotted, borderColor );

					break;
				}

				// The soft 3D styles draw a single line on each side. Here it is dark at left/top
				// and light at right/bottom, and RaisedSoft swaps the two.
				case UIElementBorderStyle.InsetSoft:
				{
					
                    // A base equal to SystemColors.Control asks for the Control* pen types. Any
                    // other base asks for the plain Dark/Light types built from that color. Every
                    // 3D style below keeps this same pairing.
                    if (borderColor3DBase == SystemColors.Control)
					{
						outerLeftTopPen = drawCache.GetPen(DrawCache.PenType.
							ControlDark, borderColor3DBase );
						outerRightBottomPen = drawCache.GetPen(DrawCache.PenType.
							ControlLightLight, borderColor3DBase );
					}
					else
					{
						outerLeftTopPen	= drawCache.GetPen(DrawCache.PenType.
							Dark, borderColor3DBase );
						outerRightBottomPen = drawCache.GetPen(DrawCache.PenType.
							LightLight, borderColor3DBase );
					}
					break;
				}

				case UIElementBorderStyle.RaisedSoft:
				{
				
                    if (borderColor3DBase == SystemColors.Control)
					{
						outerLeftTopPen	= drawCache.GetPen(DrawCache.PenType.
							ControlLightLight, borderColor3DBase );
						outerRightBottomPen = drawCache.GetPen(DrawCache.PenType.
							ControlDark, borderColor3DBase );
					}
					else
					{
						outerLeftTopPen	= drawCache.GetPen(DrawCache.PenType.
							LightLight, borderColor3DBase );
						outerRightBottomPen = drawCache.GetPen(DrawCache.PenType.
							Dark, borderColor3DBase );
					}
					break;
				}
				
				// Inset and Raised draw two lines per side. Etched uses dark outer and light inner
				// lines at left/top and the reverse at right/bottom.
				case UIElementBorderStyle.Inset:
				{
					if (borderColor3DBase == SystemColors.Control)
					{
						outerLeftTopPen = drawCache.GetPen(DrawCache.PenType.
							ControlDark, borderColor3DBase );

						outerRightBottomPen = drawCache.GetPen(DrawCache.PenType.
							ControlLightLight, borderColor3DBase );

						innerLeftTopPen = drawCache.GetPen(DrawCache.PenType.
							ControlDarkDark, borderColor3DBase );

						innerRightBottomPen = drawCache.GetPen(DrawCache.PenType.
							ControlLight, borderColor3DBase );
					}
					else
					{
						outerLeftTopPen	= drawCache.GetPen(DrawCache.PenType.
							Dark, borderColor3DBase );

						outerRightBottomPen = drawCache.GetPen(DrawCache.PenType.
							LightLight, borderColor3DBase );

						innerLeftTopPen	= drawCache.GetPen(DrawCache.PenType.
							DarkDark, borderColor3DBase );

						innerRightBottomPen = drawCache.GetPen(DrawCache.PenType.
							Light, borderColor3DBase );
					}
					break;
				}

				case UIElementBorderStyle.Raised:
				{
				
                    if (borderColor3DBase == SystemColors.Control)
					{
						outerLeftTopPen	= drawCache.GetPen(DrawCache.PenType.
							ControlLight, borderColor3DBase );

						outerRightBottomPen = drawCache.GetPen(DrawCache.PenType.
							ControlDarkDark, borderColor3DBase );

						innerLeftTopPen	= drawCache.GetPen(DrawCache.PenType.
							ControlLightLight, borderColor3DBase );

						innerRightBottomPen = drawCache.GetPen(DrawCache.PenType.
							ControlDark, borderColor3DBase );
					}
					else
					{
						outerLeftTopPen	= drawCache.GetPen(DrawCache.PenType.
							Light, borderColor3DBase );

						outerRightBottomPen = drawCache.GetPen(DrawCache.PenType.
							DarkDark, borderColor3DBase );

						innerLeftTopPen	= drawCache.GetPen(DrawCache.PenType.
							LightLight, borderColor3DBase );

						innerRightBottomPen = drawCache.GetPen(DrawCache.PenType.
							Dark, borderColor3DBase );
					}
					break;
				}

				case UIElementBorderStyle.Etched:
				{
				
                    if (borderColor3DBase == SystemColors.Control)
					{
						outerLeftTopPen = drawCache.GetPen(DrawCache.PenType.
							ControlDark, borderColor3DBase );

						outerRightBottomPen = drawCache.GetPen(DrawCache.PenType.
							ControlLightLight, borderColor3DBase );

						innerLeftTopPen	= drawCache.GetPen(DrawCache.PenType.
							ControlLightLight, borderColor3DBase );

						innerRightBottomPen = drawCache.GetPen(DrawCache.PenType.
							ControlDark, borderColor3DBase );
					}
					else
					{
						outerLeftTopPen	= drawCache.GetPen(DrawCache.PenType.
							Dark, borderColor3DBase );

						outerRightBottomPen = drawCache.GetPen(DrawCache.PenType.
							LightLight, borderColor3DBase );

						innerLeftTopPen	= drawCache.GetPen(DrawCache.PenType.
							LightLight, borderColor3DBase );

						innerRightBottomPen = drawCache.GetPen(DrawCache.PenType.
							Dark, borderColor3DBase );
					}
					break;
				}

				// Each requested side gets its own color. The hue of borderColor is kept, the
				// fixed offsets below are added to its brightness and saturation, and
				// XPItemColor.ColorFromHLS builds the result. Sides missing from the sides flags
				// stay Color.Empty, and the top edge uses borderColor itself.
				case UIElementBorderStyle.WindowsVista:
				{
					Color borderColorLeft	= Color.Empty;
					Color borderColorRight	= Color.Empty;
					Color borderColorBottom = Color.Empty;

					// get the hue of the color since that is what we will transform
					float colorHue = borderColor.GetHue();
					float baseBrightness = borderColor.GetBrightness();
					float baseSaturation = borderColor.GetSaturation();
					float colorBrightness, colorSat;

					if ( 0 != ( sides & Border3DSide.Right ) )
					{
						// For example, a base brightness of 0.5 gives 0.80980393 for the right
						// edge.
						colorBrightness = baseBrightness + 0.30980393f;
						colorSat = baseSaturation + 0.050980393f;
						borderColorRight = XPItemColor.ColorFromHLS( colorHue, colorBrightness, colorSat );
					}

					if ( 0 != ( sides & Border3DSide.Left ) )
					{
						colorBrightness = baseBrightness + 0.34901962f;
						colorSat = baseSaturation + 0.03137255f;
						borderColorLeft = XPItemColor.ColorFromHLS( colorHue, colorBrightness, colorSat );
					}

					if ( 0 != ( sides & Border3DSide.Bottom ) )
					{
						colorBrightness = baseBrightness + 0.3647059f;
						colorSat = baseSaturation + 0.12156863f;
						borderColorBottom = XPItemColor.ColorFromHLS( colorHue, colorBrightness, colorSat );
					}

					// Returns at once, so the pens above and DrawBordersHelper are not used for
					// this style.
					DrawMultiColorBorder( gr, borderColor, borderColorLeft, borderColorRight, borderColorBottom, rect, invalidRect );
					return;
				}

                #region UIElementBorderStyle.Rounded1Etched
                // Draws straight from borderColor and borderColor2 and returns, so the helper's
                // empty Rounded1Etched case is never reached from this overload.
                case UIElementBorderStyle.Rounded1Etched:
                    DrawRoundedSmallEtchedBorder(gr, sides, borderColor, borderColor2, rect, invalidRect);
                    return;
                #endregion //UIElementBorderStyle.Rounded1Etched

				default:
					break;
			}

			DrawBordersHelper( gr, style, sides, roundedCorners,
				outerLeftTopPen, outerRightBottomPen,
				innerLeftTopPen, innerRightBottomPen,
				rect, invalidRect, drawCache );
		}

		/// <summary>
		/// For callers that already hold their pens. drawCache is still passed on because the
		/// rounded styles in the helper request their own pens from it. Here a Rounded1Etched style
		/// draws no lines, because the helper skips both of its passes for that style.
		/// </summary>
		internal static void DrawBorders( Graphics gr,
			UIElementBorderStyle style, Border3DSide sides, Corners roundedCorners,
			Pen outerLeftTopPen, Pen outerRightBottomPen,
			Pen innerLeftTopPen, Pen innerRightBottomPen,
			Rectangle rect, Rectangle invalidRect, bool flatMode,
			IDrawCache drawCache, bool isPrint )
		{
			if ( sides == (Border3DSide)0 )
				return;

            if (style == UIElementBorderStyle.None || style == UIElementBorderStyle.Default)
				return;

			// allow the currenet scroll bar style to override the caller's setting
			style = AdjustBorderStyle(style, flatMode || isPrint);

			DrawBordersHelper( gr, style, sides, roundedCorners,
				outerLeftTopPen, outerRightBottomPen,
				innerLeftTopPen, innerRightBottomPen,
				rect, invalidRect, drawCache );
		}

		/// <summary>
		/// Draws the inner pen pair first on a rectangle shrunk by one pixel on each requested
		/// side, then the outer edge on the full rectangle.
		/// </summary>
		private static void DrawBordersHelper( Graphics gr,
			UIElementBorderStyle style, Border3DSide sides, Corners roundedCorners,
			Pen outerLeftTopPen, Pen outerRightBottomPen,
			Pen innerLeftTopPen, Pen innerRightBottomPen,
			Rectangle rect, Rectangle invalidRect, IDrawCache drawCache )
		{
			// Passed to the two-pen line overload so dotted and dashed edges are drawn as such.
			bool bDotted = style == UIElementBorderStyle.Dotted ||
                style == UIElementBorderStyle.Dashed;

			// if there are inner pens then draw them first
			if (innerLeftTopPen != null && style != UIElementBorderStyle.Rounded1Etched)
			{
				Rectangle rectTemp = rect;

				// Only the requested sides move in, so the inner line sits just inside the outer
				// one. A rect of (10,10,50,20) with Left|Top becomes (11,11,49,19). With All it
				// becomes (11,11,48,18).
				if (sides == Border3DSide.All)
					rectTemp.Inflate(-1,-1);
				else
				{
					if ( 0 != ( sides & Border3DSide.Left ) )
					{
						rectTemp.X		+= 1;
						rectTemp.Width	-= 1;
					}

					if ( 0 != ( sides & Border3DSide.Top ) )
					{
						rectTemp.Y		+= 1;
						rectTemp.Height	-= 1;
					}

					if ( 0 != ( sides & Border3DSide.Right ) )
						rectTemp.Width -= 1;

					if ( 0 != ( sides & Border3DSide.Bottom ) )
						rectTemp.Height -= 1;
				}

				DrawBordersHelper( gr, sides, innerLeftTopPen,
					innerRightBottomPen , rectTemp, invalidRect, bDotted );
			}

			// The rounded styles pass only outerLeftTopPen, so they draw in one pen. Rounded4 and
			// Rounded3 differ only in the last argument, 4 versus 3, and Rounded4Thick asks for
			// the Thick pen type.
			switch (style)
			{
				case UIElementBorderStyle.Rounded1:
					DrawRounded1Border( gr, sides, outerLeftTopPen,
						rect, invalidRect, roundedCorners, true );
					break;
				case UIElementBorderStyle.Rounded4:
					DrawRoundedBorderHelper( drawCache, gr, sides, roundedCorners,
						outerLeftTopPen, DrawCache.PenType.Solid, rect, invalidRect, 4 );
					break;
				case UIElementBorderStyle.Rounded4Thick:
					DrawRoundedBorderHelper( drawCache, gr, sides, roundedCorners,
						outerLeftTopPen, DrawCache.PenType.Thick, rect, invalidRect, 4 );
					break;
				case UIElementBorderStyle.Rounded3:
					DrawRoundedBorderHelper( drawCache, gr, sides, roundedCorners,
						outerLeftTopPen, DrawCache.PenType.Solid, rect, invalidRect, 3 );
					break;
                #region UIElementBorderStyle.Rounded1Etched
                // Has no drawing here, since the first overload already handled this style through
                // DrawRoundedSmallEtchedBorder.
                case UIElementBorderStyle.Rounded1Etched:
                    break;
                #endregion UIElementBorderStyle.Rounded1Etched
                // Every other style, including solid, 3D, dotted and dashed, draws straight edges
                // with the two outer pens.
                default:
					DrawBordersHelper( gr, sides, outerLeftTopPen,
						outerRightBottomPen, rect, invalidRect, bDotted );
					break;
			}
		}
        #endregion //DrawBorders
		#endregion Utility methods for drawing
	}
}
