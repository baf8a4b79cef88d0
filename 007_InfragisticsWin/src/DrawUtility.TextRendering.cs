using System;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Design;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Windows.Forms.Design;
using System.Windows.Forms.ComponentModel;

using System.Runtime.InteropServices;
using Infragistics.Win;
using Infragistics.Shared;
using XPThemes = Infragistics.Win.XPThemes;


namespace Infragistics.Win
{
	/// <summary>
	/// Provides methods for drawing various items (ex. lines, rectangles etc).
	/// </summary>
	/// <seealso cref="DrawCache"/>
	public partial class DrawUtility
	{
#region GDI+ Text Rendering
		/// <summary>
		/// Determines whether we use GDI+ text rendering (which may be slower) or Windows native text rendering if the GDI+ text rendering flags aren't specified.
		/// Default value is False.
		/// </summary>
		public static bool UseGDIPlusTextRendering
		{
			get	{ return DrawUtility.useGDIPlusTextRendering; }
			set
			{ 
				DrawUtility.useGDIPlusTextRendering = value; 
			}
		}
#endregion //GDI+ Text Rendering

		#region Private methods
		#region DrawBordersHelper
		/// <summary>
		/// Draws only the requested sides of rect, and only where invalidRect reaches that edge, so
		/// a partial repaint does not redraw borders it does not touch.
		/// </summary>
		private static void DrawBordersHelper( Graphics gr, Border3DSide sides, 
			Pen leftTopPen, Pen rightBottomPen, Rectangle rect, 
			Rectangle invalidRect, bool isDashedPen )
		{
			// Width and height shrink by one because a pen line drawn at Right or Bottom would
			// land one pixel outside rect. For example, a rect at 0,0 of size 10x5 puts the right
			// border at x=9 and the bottom border at y=4.
			Rectangle borderRect = rect;
			borderRect.Width--;
			borderRect.Height--;

			// calculate the rect to use for positioning the dashed line
			Rectangle intersectRect = Rectangle.Intersect( borderRect, invalidRect );

			// The left edge is drawn only when invalidRect starts at or before it. Otherwise the
			// edge lies outside the area being repainted.
			if ((sides & Border3DSide.Left) != (Border3DSide)0 && invalidRect.Left <= borderRect.Left)
			{
				if (isDashedPen)
				{
					int topOffset = 0;

					// A dashed line starting on an odd pixel gets pushed down by one, so the dash
					// pattern lines up with even coordinates. An intersection Y of 3 starts the
					// line at 4, and a Y of 4 starts it at 4 as well.
					if ( isDashedPen && intersectRect.Y % 2 != 0 )
						topOffset++;

					// A dashed line covers only the repainted part of the edge, clipped by
					// intersectRect, so each partial repaint draws its own slice of the pattern.
					gr.DrawLine(leftTopPen, borderRect.Left, intersectRect.Top + topOffset, borderRect.Left, intersectRect.Bottom);
				}
				else
				{
					
					// A solid line is drawn over the full edge whatever the invalid area is, and
					// it runs from bottom to top.
					gr.DrawLine(leftTopPen, borderRect.Left, borderRect.Bottom, borderRect.Left, borderRect.Top);
				}
			}

			if ((sides & Border3DSide.Top) != (Border3DSide)0 && invalidRect.Top <= borderRect.Top)
			{
				int leftOffset = 0;

				// The top edge uses the same odd-offset rule as the left edge, but along X, so
				// horizontal dashes stay aligned across repaints.
				if ( isDashedPen && intersectRect.Left % 2 != 0 )
					leftOffset++;

				gr.DrawLine(leftTopPen, intersectRect.Left + leftOffset, borderRect.Top, intersectRect.Right, borderRect.Top);
			}

			// The test is against Right minus one, so an invalid area that ends just short of the
			// border column still counts as touching it.
			if ((sides & Border3DSide.Right) != (Border3DSide)0 && invalidRect.Right >= (borderRect.Right - 1))
			{
				int topOffset = 0;

				if ( isDashedPen && intersectRect.Y % 2 != 0 )
					topOffset++;

				// Right and bottom edges use rightBottomPen, while left and top use leftTopPen,
				// which gives the two-tone 3D look.
				gr.DrawLine(rightBottomPen, borderRect.Right, intersectRect.Top + topOffset, borderRect.Right, intersectRect.Bottom);
			}

			// The bottom edge uses the same one-pixel tolerance as the right edge, but against
			// Bottom.
			if ((sides & Border3DSide.Bottom) != (Border3DSide)0 && invalidRect.Bottom >= (borderRect.Bottom - 1))
			{
				int leftOffset = 0;

				if ( isDashedPen && intersectRect.Left % 2 != 0 )
					leftOffset++;

				gr.DrawLine(rightBottomPen, intersectRect.Left + leftOffset, borderRect.Bottom, intersectRect.Right, borderRect.Bottom);
			}
		}
		#endregion //DrawBordersHelper		
		#endregion //Private methods

		#region Public methods
		#region DrawBorders
		/// <summary>
		/// Static function for drawing ui element borders.
		/// </summary>
		/// <param name="graphics">Graphics Object</param>
		/// <param name="borderStyle">Border style to be drawn</param>
		/// <param name="sides">Borders to be drawn</param>
		/// <param name="appearanceData">Appearance data from which to get colors to be used for drawing border.</param>
		/// <param name="alphaMode">Alpha Fade mode to use in determining colors for drawing</param>
		/// <param name="rect">Outer border</param>
		/// <param name="invalidRect">Inner border</param>
		/// <param name="colorRenderMode">Specifices a ColorRenderMode for drawing.</param>
		public static void DrawBorders(
			Graphics graphics,
			UIElementBorderStyle borderStyle,
			Border3DSide sides,
			ref AppearanceData appearanceData,
			AlphaBlendMode alphaMode,
			Rectangle rect,
			Rectangle invalidRect,
			ColorRenderMode colorRenderMode
			)
		{
			// Alpha is applied only to the left/top color and the 3D base color. The right/bottom
			// color goes on unblended.
			Color leftTopColor = appearanceData.BorderColor;
			Color rightBottomColor = appearanceData.BorderColor2;
			Color borderColor3d3dBase = appearanceData.BorderColor3DBase;
            short alpha = GetAlphaLevel(alphaMode, appearanceData.BorderAlpha, appearanceData.AlphaLevel);

			leftTopColor = GetAlphaBlendColor(leftTopColor, alpha);
			borderColor3d3dBase = GetAlphaBlendColor(borderColor3d3dBase, alpha);

			// The temporary cache is tied to colorRenderMode, and the using block disposes it as
			// soon as the borders are drawn.
			using (TempDrawCache cache = new TempDrawCache(graphics, colorRenderMode))
			{
				DrawUtility.DrawBorders(graphics, borderStyle, sides, 
					leftTopColor, rightBottomColor, borderColor3d3dBase, 
					rect, invalidRect, false, cache, false);
			}
		}
		#endregion

		#region ConvertToGrayScale
		/// <summary>
		/// Returns a gray scale version of the specified color.
		/// </summary>
		/// <param name="color">Original color</param>
		/// <returns>Gray scale color</returns>
		public static Color ConvertToGrayScale( Color color )
		{
			// Hue and brightness are kept and saturation is set to 0, which gives a gray of the
			// same lightness. The source alpha is copied over unchanged.
			return  Color.FromArgb(
						color.A,
						Infragistics.Shared.XPItemColor.ColorFromHLS( 
							color.GetHue(), 
							color.GetBrightness(),
							0 ) ); 
		}
		#endregion

		#region AdjustColor
		/// <summary>
		/// Returns a new color after adjusting the original color for the given ColorRenderMode.
		/// </summary>
		/// <param name="color">Original color</param>
		/// <param name="colorRenderMode">ColorRenderMode</param>
		/// <param name="isBackColor">True if the color is a back color</param>
		/// <returns>Adjusted color</returns>
		/// <seealso cref="DrawUtility.ConvertToGrayScale(Color)" />
		internal static Color AdjustColor( Color color, ColorRenderMode colorRenderMode, bool isBackColor )
		{
			// Any mode other than GrayScale or Monochrome returns the color unchanged.
			switch ( colorRenderMode )
			{
				case ColorRenderMode.GrayScale:
					return DrawUtility.ConvertToGrayScale( color );
				case ColorRenderMode.Monochrome:
					// In monochrome mode every color collapses to one of two fixed values, chosen
					// only by whether it is a back color.
					if ( ! isBackColor )
						return DrawCache.MonochromeForeColor;

					return DrawCache.MonochromeBackColor;
				default:
					return color;
			}
		}
		#endregion

		#region DrawImageDisabled
		/// <summary>
		/// Threadsafe wrapper for the ControlPaint.DrawImageDisabled method.
		/// </summary>
		/// <param name="g">Destination Graphics object</param>
		/// <param name="image">Source Image object</param>
		/// <param name="x">x-coordinate of top left corner of image</param>
		/// <param name="y">y-coordinate of top left corner of image</param>
		/// <param name="background">Background color</param>
		/// <seealso cref="ControlPaint.DrawImageDisabled"/>
		internal static void DrawImageDisabled(Graphics g, Image image, int x, int y, Color background )
		{
			// In Windows Vista under certain conditions it's possible for the
			// ControlPaint.DrawImageDisabled method to throw an NRE, so synchronize
			// access to that method to workaround this issue.
			// DrawImageDisabled also caches the pens and bitmaps internally and it's unlikely
			// to be thread safe to make sure that it won't happen on multiple threads simultaneously.
			// Hence added the below lock.
			try
			{
				// Enter sits inside the try, so Exit in the finally block runs even when
				// DrawImageDisabled throws. Every call goes through this one shared lock object.
				System.Threading.Monitor.Enter( ImageDisabledMonitorLock );
				ControlPaint.DrawImageDisabled( g, image, x, y, background );
			}
			finally
			{
				System.Threading.Monitor.Exit( ImageDisabledMonitorLock );
			}
		}
		#endregion

		#region MeasureString

		#region DrawUtility.MeasureString Helpers

		/// <summary>
		/// Decides between GDI+ and native text rendering. The order of precedence is: an explicit
		/// UseGDIPlus flag, then an explicit UseGDI flag, then the global setting. After that,
		/// right-to-left text forces GDI, and printing or vertical text forces GDI+.
		/// </summary>
		internal static bool UseGDIPlusHelper(GdiDrawStringFlags drawStringFlags, StringFormat stringFormat)
		{
			bool useGDIPlus;

			// Use GDI+ if the flag is specified.
			// 
			if ((GdiDrawStringFlags.UseGDIPlus & drawStringFlags) != 0)
				useGDIPlus = true;
				// Otherwise if UseGDI flag is specified then don't use GDI+.
				// 
			else if ((GdiDrawStringFlags.UseGDI & drawStringFlags) != 0)
				useGDIPlus = false;
			else
				// Otherwise use the default gdi flag.
				// 
				useGDIPlus = DrawUtility.useGDIPlusTextRendering;

			// If rtl flag is specified then we have to use GDI - the Win text rendering apis
			// do not support the rtl the same way that GDI+ does.
			// 
			if ( useGDIPlus && null != stringFormat && (StringFormatFlags.DirectionRightToLeft == ( StringFormatFlags.DirectionRightToLeft & stringFormat.FormatFlags )) )
				useGDIPlus = false;

			// If we have vertical text, then force gdi+ rendering since TextRenderer.DrawText
			// will draw the text horizontally not matter what flags we specify.
			// 
			if ( ! useGDIPlus )
			{
				// Printing and vertical text are checked only after the right-to-left step. If
				// right-to-left and vertical text are both present, the vertical rule wins and the
				// result is GDI+.
				bool isDstPrinter	 = ( drawStringFlags & GdiDrawStringFlags.IsPrinting ) == GdiDrawStringFlags.IsPrinting;
				// Vertical text can be requested either by the flags or by the StringFormat, and
				// either one is enough.
				bool isVerticalText	 = ( drawStringFlags & GdiDrawStringFlags.DirectionVertical ) == GdiDrawStringFlags.DirectionVertical
										|| ( null != stringFormat && ( stringFormat.FormatFlags & StringFormatFlags.DirectionVertical ) == StringFormatFlags.DirectionVertical ) ;

				if ( isDstPrinter || isVerticalText )
					useGDIPlus = true;
			}

			return useGDIPlus;
		}


		#region MeasureStringHelper
		/// <summary>
		/// Measures text in three tiers: the themed API, then GDI+, then TextRenderer.
		/// charactersFitted and linesFilled are computed only by the GDI+ and TextRenderer paths,
		/// and only when returnElementsFitted is true. Otherwise they stay at 0.
		/// </summary>
		private static SizeF MeasureStringHelper(Graphics gr, string text, 
							Font font, Size layoutArea, StringFormat stringFormat,
							out int charactersFitted, out int linesFilled, 
							bool returnElementsFitted, GdiDrawStringFlags drawStringFlags)
		{
			// Both outputs start at zero so every return path leaves them set, including the early
			// themed return.
			charactersFitted = 0;
			linesFilled = 0;

			// Try to use Windows' themed string measuring apis, which is often much faster than gdi+ measureString.
			// 
			if ( DrawUtility.UseThemedTextRendering(drawStringFlags) )
			{
				const int WP_CAPTION = 1;
				// DT_SINGLELINE | DT_NOCLIP | DT_CALCRECT | DT_NOPREFIX
				const int THEME_TEXT_EXTENT_FLAGS = 0x0020 | 0x0100 | 0x0400 | 0x0800;
				// The themed measurement always uses the active window caption part, whatever font
				// was passed in.
				VisualStyleRenderer captionRenderer = new VisualStyleRenderer(VisualStyleElement.Window.Caption.Active);

				// The HDC must be released before any other drawing on gr, so it is released right
				// after the one native call.
				IntPtr hdc = gr.GetHdc();

				NativeWindowMethods.RECT boundRect;
				// An empty rectangle is passed as bounds. Together with the flags, this lets the
				// API report the natural single-line size.
				NativeWindowMethods.RECT srcBoundRect = new NativeWindowMethods.RECT(0, 0, 0, 0);

				int res = NativeWindowMethods.GetThemeTextExtentApi(captionRenderer.Handle, 
					hdc, WP_CAPTION, 0, 
					text, -1, THEME_TEXT_EXTENT_FLAGS, 
					ref srcBoundRect,	out boundRect );

                // The HDC is released before res is checked, so it is released on both success and
                // failure. It is not inside a finally block, so an exception from the native call
                // would leave it held.
                Utilities.ReleaseGraphicsHdc(gr, hdc);

				// A result of 0 means success, and the extent is returned directly. Any other
				// result falls through to GDI+ or native measuring.
				if ( 0 == res )
					return new SizeF( boundRect.right - boundRect.left, boundRect.bottom - boundRect.top);
			}

			// Check if we are using gdi+ text rendering.
			// 
			bool useGDIPlus = DrawUtility.UseGDIPlusHelper( drawStringFlags, stringFormat );

			// Use gdi+ measureString.
			// 
			if ( useGDIPlus )
			{
				// MeasureString has a limit on the amount of text it can handle so truncate it
				// before calling that method.
				if (text != null && text.Length > MAX_GDIPLUS_TEXT_LENGTH)
					text = text.Substring(0, MAX_GDIPLUS_TEXT_LENGTH);

				#region MeasureStringHelper with StringFormat

				if (returnElementsFitted)
				{					
					// With returnElementsFitted set, GDI+ fills in the fitted characters and lines
					// itself.
					return gr.MeasureString(text, font, layoutArea, stringFormat, out charactersFitted, out linesFilled);
				}
				else
				{
					return gr.MeasureString(text, font, layoutArea, stringFormat);
				}

				#endregion //MeasureStringHelper with StringFormat
			}
			else
			{
				// Use Win32 apis to do text measuring.
				// 
				SizeF sizeF = TextRenderer.MeasureText( gr, text, font, layoutArea, DrawUtility.TextFormatFlagsFromStringFormat( stringFormat, drawStringFlags ) );

				// If we need to figure out how many characters will fit into the layoutArea then do so.
				// 
				if ( returnElementsFitted )
				{
					// The line count comes from whole font heights. For example, a measured height
					// of 31.2 rounds up to 32, and with a font height of 13 that gives 32/13 = 2
					// lines.
					int fontHeight = font.Height;
					
					// Special case. If all the text fits then just return the text's dimensions.
					// 
					if ( sizeF.Width <= layoutArea.Width && sizeF.Height <= layoutArea.Height )
					{
						// Here text is assumed to be non-null. A null text reaching this branch
						// would throw.
						charactersFitted = text.Length;

						int tmp_height = Size.Ceiling( sizeF ).Height;

						linesFilled = tmp_height / fontHeight ;
					}
					else if ( 1 == text.Length )
					{
						// Otherwise non-fit scenario. Handle special cases of strings less than two characters orheights for which the string doesn't fit
						// within the specified number of lines. In such a scenario, return zero characters fitted
						// as opposed to the original set of operations.
						// 
						charactersFitted = 0;
						linesFilled = 0; 
					} //if
					else
					{
						// The search covers prefix lengths from 0 to Length minus 1. The full
						// length is excluded because it is already known not to fit.
						int left 	= 0;
						int right 	= text.Length - 1 ;
						int middle;
						string testString;

						// Perform a custom binary search to find the length of the maximum characters which
						// will fit in the supplied layout area.
						// 
						while ( left <= right )
						{
							// Set the middle element of the array
							// 
							middle = ( left + right )  / 2;

							// Set the string to evaluate
							// 
							testString = text.Substring( 0, middle );

							// Evaluate
							sizeF = DrawUtility.MeasureString( gr, testString, font, layoutArea, stringFormat );

							int tmp_height;
							bool isRecurse = false;

							// Only height is compared, so a prefix counts as fitting if it stays
							// inside the height even when it is wider than the area.
							if ( sizeF.Height <= layoutArea.Height )
							{
								// Test the next character to see if it can fit within the bounds as well.
								// 
								testString = text.Substring( 0, middle + 1 );

								// Compute the new height again
								// 
								SizeF sizeT =	DrawUtility.MeasureString( gr, 
																		testString, 
																		font, 
																		layoutArea, 
																		stringFormat );

								// If we cross the height bounds, that's it. We've got what we want.
								// 
								if ( sizeT.Height > layoutArea.Height )
								{
									// The answer is found when middle characters fit and middle+1
									// do not. For example, with "abcdef" and a height that fits 3
									// characters, the search stops at middle = 3 and
									// charactersFitted = 3.
									charactersFitted = middle;

									tmp_height = Size.Ceiling( sizeF ).Height;
									linesFilled =  tmp_height / fontHeight ;
									break;
								}

								// The prefix fits but the next one does too, so the search moves
								// to longer prefixes.
								isRecurse = true;
							} //if

							// If the loop ends without a break, charactersFitted and linesFilled
							// keep their initial value of 0.
							if ( isRecurse )
								left = middle + 1;
							else
								right = middle  - 1;
						} // while
					} // if..else
				} // if

				// In the fit-search case this returns the size of the last prefix that was
				// measured, not the size of the full text.
				return sizeF;

			}// if-else
		}
		#endregion //MeasureStringHelper

		#endregion //DrawUtility.MeasureString Helpers

		#region MeasureString Overloads

		/// <summary>
		/// Returns the size of a string when it is drawn with the specified feature.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This method returns the width of the string regardless of length (therefore, it will
		/// not wrap to the next line).
		/// </p>
		/// </remarks>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to measure the length of</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <returns>Returns a SizeF - the size of the string as drawn with the specified characteristics.</returns>
		public static SizeF MeasureString(Graphics gr, string text, Font font)
		{
			// Placeholders needed for the helper's out parameters. Their values are discarded.
			int notUsed1 = 0;
			int notUsed2 = 0;
			// A width of int.MaxValue with a height of 0 measures a single unbounded line. A new
			// StringFormat is created on each call and is not disposed here.
			return DrawUtility.MeasureStringHelper( gr, text, font, new Size( int.MaxValue, 0 ), new StringFormat(), out notUsed1, out notUsed2, false, GdiDrawStringFlags.None );
		}

		/// <summary>
		/// Returns the size of a string when it is drawn with the specified feature.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This method returns the width of the string regardless of length (therefore, it will
		/// not wrap to the next line).
		/// </p>
		/// </remarks>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to measure the length of</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="owner">The owner of the text being drawn</param>
		/// <param name="ownerContext">The owner context associated with the text being drawn</param>
		/// <returns>Returns a SizeF - the size of the string as drawn with the specified characteristics.</returns>
		public static SizeF MeasureString( Graphics gr, string text, Font font, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			// Right-to-left is detected from the owning control's main element, and only when the
			// control implements IUltraControlElement.
			bool rtlFlagSet = false;

            if ( null != owner )
            {
                IUltraControlElement ec = owner.GetControl( ownerContext ) as IUltraControlElement;
                if ( null != ec && RightToLeft.Yes == ec.MainUIElement.RightToLeft )
                    rtlFlagSet = true;
            }

			GdiDrawStringFlags gdiFlags = DrawUtility.GetGdiDrawStringFlags( owner, ownerContext );

			if ( ! rtlFlagSet )
				return DrawUtility.MeasureString( gr, text, font, gdiFlags );
			else
			{
				// The temporary StringFormat exists only to carry the right-to-left flag, and it
				// is disposed once measuring is done.
				using ( StringFormat stringFormat = new StringFormat() )
				{
					stringFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
					return DrawUtility.MeasureString( gr, text, font, stringFormat, gdiFlags );
				}
			}
		}

		/// <summary>
		/// Returns the size of a string or the part which would fit into the specified width when it is drawn with the specified feature.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// If the text is longer than the specified width, it will be clipped at this width (including 
		/// the ellipses) if a string format is not specified.  Otherwise, it will be clipped to what 
		/// is specified by the string format.
		/// </p>
		/// </remarks>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to measure the length of</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="stringFormat">The StringFormat that represents formatting information, such as line spacing, text alignment, and character range.</param>
		/// <param name="owner">The owner of the text being drawn</param>
		/// <param name="ownerContext">The owner context associated with the text being drawn</param>
		/// <returns>Returns a SizeF - the size of the string as drawn with the specified characteristics.</returns>
		public static SizeF MeasureString( Graphics gr, string text, Font font, StringFormat stringFormat, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return DrawUtility.MeasureString( gr, text, font, stringFormat, DrawUtility.GetGdiDrawStringFlags( owner, ownerContext ) );
		}

		/// <summary>
		/// Returns the size of a string or the part which would fit into the specified width when it is drawn with the specified feature.
		/// </summary>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to measure the length of</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="stringFormat">The StringFormat that represents formatting information, such as line spacing, text alignment, and character range.</param>
		/// <param name="drawStringFlags">Flags, such as Themed and GDI+ text rendering flags, to use when drawing the text.</param>
		/// <returns>Returns a SizeF - the size of the string as drawn with the specified characteristics.</returns>
		public static SizeF MeasureString( Graphics gr, string text, Font font, StringFormat stringFormat, GdiDrawStringFlags drawStringFlags )
		{
			// Passing PointF.Empty picks the overload that measures in an unbounded area.
			return DrawUtility.MeasureString( gr, text, font, PointF.Empty, stringFormat, drawStringFlags );
		}

		/// <summary>
		/// Returns the size of a string or the part which would fit into the specified width when it is drawn with the specified feature.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// If the text is longer than the specified width, it will be clipped at this width (including 
		/// the ellipses) if a string format is not specified.  Otherwise, it will be clipped to what 
		/// is specified by the string format.
		/// </p>
		/// </remarks>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to measure the length of</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="width">The width of the rectangle in which the text will be drawn</param>
		/// <param name="stringFormat">The StringFormat that represents formatting information, such as line spacing, text alignment, and character range.</param>
		/// <param name="owner">The owner of the text being drawn</param>
		/// <param name="ownerContext">The owner context associated with the text being drawn</param>
		/// <returns>Returns a SizeF - the size of the string as drawn with the specified characteristics.</returns>
		public static SizeF MeasureString( Graphics gr, string text, Font font, int width, StringFormat stringFormat, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return DrawUtility.MeasureString( gr, text, font, width, stringFormat, DrawUtility.GetGdiDrawStringFlags( owner, ownerContext ) );
		}

		/// <summary>
		/// Returns the size of a string or the part which would fit into the specified width when it is drawn with the specified feature.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// If the text is longer than the specified width, it will be clipped at this width (including 
		/// the ellipses) if a string format is not specified.  Otherwise, it will be clipped to what 
		/// is specified by the string format.
		/// </p>
		/// </remarks>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to measure the length of</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="width">The width of the rectangle in which the text will be drawn</param>
		/// <param name="owner">The owner of the text being drawn</param>
		/// <param name="ownerContext">The owner context associated with the text being drawn</param>
		/// <returns>Returns a SizeF - the size of the string as drawn with the specified characteristics.</returns>
		public static SizeF MeasureString( Graphics gr, string text, Font font, int width, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return DrawUtility.MeasureString( gr, text, font, width, DrawUtility.GetGdiDrawStringFlags( owner, ownerContext ) );
		}

		/// <summary>
		/// Returns the size of a string or the part which would fit into the specified width when it is drawn with the specified feature.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// If the text is longer than the specified width, it will be clipped at this width (including 
		/// the ellipses) if a string format is not specified.  Otherwise, it will be clipped to what 
		/// is specified by the string format.
		/// </p>
		/// </remarks>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to measure the length of</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="width">The width of the rectangle in which the text will be drawn</param>
		/// <returns>Returns a SizeF - the size of the string as drawn with the specified characteristics.</returns>
		public static SizeF MeasureString(Graphics gr, string text, Font font, int width)
		{
			int notUsed1 = 0;
			int notUsed2 = 0;
			// A height of 0 means only the width limit is given.
			return DrawUtility.MeasureStringHelper(gr, text, font, new Size(width, 0), new StringFormat(), out notUsed1, out notUsed2, false, GdiDrawStringFlags.None);
		}

		/// <summary>
		/// Returns the size of a string or the part which would fit into the specified width when it is drawn with the specific feature.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// If the text is longer than the specified width, it will be clipped at this width (including 
		/// the ellipses) if a string format is not specified.  Otherwise, it will be clipped to what 
		/// is specified by the string format.
		/// </p>
		/// </remarks>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to measure the length of</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="width">The width of the rectangle in which the text will be drawn</param>
		/// <param name="stringFormat">The StringFormat that represents formatting information, such as line spacing, text alignment, and character range.</param>
		/// <returns>Returns a SizeF - the size of the string as drawn with the specified characteristics.</returns>
		public static SizeF MeasureString(Graphics gr, string text, Font font, int width, StringFormat stringFormat)
		{
			int notUsed1 = 0;
			int notUsed2 = 0;
			return DrawUtility.MeasureStringHelper(gr, text, font, new Size(width, 0), stringFormat, out notUsed1, out notUsed2, false, GdiDrawStringFlags.None);
		}

		/// <summary>
		/// Returns the size of a string or the part which would fit into the specified width when it is drawn with the specified feature.
		/// </summary>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to measure the length of</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="layoutArea">The size of the rectangle in which the text will be drawn</param>
		/// <returns>Returns a SizeF - the size of the string as drawn with the specified characteristics.</returns>
		/// <remarks>
		/// <p class="body">
		/// If the text is longer than the specified width, it will be clipped at this width (including 
		/// the ellipses) if a string format is not specified.  Otherwise, it will be clipped to what 
		/// is specified by the string format.
		/// </p>
		/// </remarks>
		public static SizeF MeasureString(Graphics gr, string text, Font font, SizeF layoutArea)
		{
			int notUsed1 = 0;
			int notUsed2 = 0;
			// Size.Ceiling rounds a fractional area up. For example, 10.2 x 4.1 becomes 11 x 5, so
			// the text is never measured against a smaller area than the caller asked for.
			return DrawUtility.MeasureStringHelper(gr, text, font, Size.Ceiling(layoutArea), new StringFormat(), out notUsed1, out notUsed2, false, GdiDrawStringFlags.None);
		}

		/// <summary>
		/// Returns the size of a string or the part which would fit into the specified width when it is drawn with the specified feature.
		/// </summary>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to measure the length of</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="notUsed">This parameter is not used in this version of the method</param>
		/// <param name="stringFormat">The characteristics that should be applied to the drawing of the string</param>
		/// <returns>Returns a SizeF - the size of the string as drawn with the specified characteristics.</returns>
		/// <remarks>
		/// <p class="body">
		/// If the text is longer than the specified width, it will be clipped at this width (including 
		/// the ellipses) if a string format is not specified.  Otherwise, it will be clipped to what 
		/// is specified by the string format.
		/// </p>
		/// <p class="body">
		/// The notUsed argument just has to be supplied in order to differentiate it from calls with
		/// SizeF, which should take the text size of o 
		/// </p>
		/// </remarks>
		public static SizeF MeasureString(Graphics gr, string text, Font font, PointF notUsed, StringFormat stringFormat)
		{
			int notUsed1 = 0;
			int notUsed2 = 0;
			// Both sizes are int.MaxValue, so neither the width nor the height limits the
			// measurement. The notUsed point plays no part in the result.
			return DrawUtility.MeasureStringHelper(gr, text, font, new Size(int.MaxValue, int.MaxValue), stringFormat, out notUsed1, out notUsed2, false, GdiDrawStringFlags.None);
		}

		/// <summary>
		/// Returns the size of a string or the part which would fit into the specified width when it is drawn with the specified feature.
		/// </summary>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to measure the length of</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="layoutArea">The dimensions of the rectangle in which the text string will be drawn</param>
		/// <param name="stringFormat">The characteristics that should be applied to the drawing of the string</param>
		/// <returns>Returns a SizeF - the size of the string as drawn with the specified characteristics.</returns>
		/// <remarks>
		/// <p class="body">
		/// If the text is longer than the specified width, it will be clipped at this width (including 
		/// the ellipses) if a string format is not specified.  Otherwise, it will be clipped to what 
		/// is specified by the string format.
		/// </p>
		/// </remarks>
		public static SizeF MeasureString(Graphics gr, string text, Font font, SizeF layoutArea, StringFormat stringFormat)
		{
			int notUsed1 = 0;
			int notUsed2 = 0;
			return DrawUtility.MeasureStringHelper(gr, text, font, Size.Ceiling(layoutArea), stringFormat, out notUsed1, out notUsed2, false, GdiDrawStringFlags.None);
		}

		/// <summary>
		/// Returns the size of a string or the part which would fit into the specified width when it is drawn with the specified feature.
		/// </summary>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to measure the length of</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="layoutArea">The dimensions of the rectangle in which the text string will be drawn</param>
		/// <param name="stringFormat">The characteristics that should be applied to the drawing of the string</param>
		/// <param name="charactersFitted">How many characters are contained in the string (or the number of characters which would fit within the specfied area if the string is longer than the available area).</param>
		/// <param name="linesFilled">How many lines are required to draw the entire string (or the number of lines which would fit within the specfied area if the string is longer than the available area)</param>
		/// <returns>Returns a SizeF - the size of the string as drawn with the specified characteristics.</returns>
		/// <remarks>
		/// <p class="body">
		/// If the text is longer than the specified width, it will be clipped at this width (including 
		/// the ellipses) if a string format is not specified.  Otherwise, it will be clipped to what 
		/// is specified by the string format.
		/// </p>
		/// </remarks>
		public static SizeF MeasureString(Graphics gr, string text, Font font, SizeF layoutArea, StringFormat stringFormat, out int charactersFitted, out int linesFilled)
		{
			// This is the only overload without flags that asks the helper for fitted characters
			// and lines.
			return DrawUtility.MeasureStringHelper(gr, text, font, Size.Ceiling(layoutArea), stringFormat, out charactersFitted, out linesFilled, true, GdiDrawStringFlags.None);
		}
		#endregion //MeasureString Overloads

		#region MeasureString Overloads With GdiDrawStringFlags Params

		#region MeasureString(Graphics gr, string text, Font font, GdiDrawStringFlags drawStringFlags) []
		/// <summary>
		/// Returns the size of a string when it is drawn with the specfied feature.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This method returns the width of the string regardless of length (therefore, it will
		/// not wrap to the next line).
		/// </p>
		/// </remarks>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to measure the length of</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="drawStringFlags">Flags, such as Themed and GDI+ text rendering flags, to use when drawing the text.</param>
		/// <returns>Returns a SizeF - the size of the string as drawn with the specified characteristics.</returns>
		public static SizeF MeasureString(Graphics gr, string text, Font font, GdiDrawStringFlags drawStringFlags)
		{
			int notUsed1 = 0;
			int notUsed2 = 0;
			return DrawUtility.MeasureStringHelper(gr, text, font, new Size(int.MaxValue, 0), new StringFormat(), out notUsed1, out notUsed2, false, drawStringFlags);
		}
		#endregion

		#region MeasureString(Graphics gr, string text, Font font, int width, GetDrawStringFlags drawStringFlags)
		/// <summary>
		/// Returns the size of a string or the part which would fit into the specified width when it is drawn with the specfied feature.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// If the text is longer than the specified width, it will be clipped at this width (including 
		/// the ellipses) if a string format is not specified.  Otherwise, it will be clipped to what 
		/// is specified by the string format.
		/// </p>
		/// </remarks>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to measure the length of</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="width">The width of the rectangle in which the text will be drawn</param>
		/// <param name="drawStringFlags">Flags, such as Themed and GDI+ text rendering flags, to use when drawing the text.</param>
		/// <returns>Returns a SizeF - the size of the string as drawn with the specified characteristics.</returns>
		public static SizeF MeasureString(Graphics gr, string text, Font font, int width, GdiDrawStringFlags drawStringFlags)
		{
			int notUsed1 = 0;
			int notUsed2 = 0;
			return DrawUtility.MeasureStringHelper(gr, text, font, new Size(width, 0), new StringFormat(), out notUsed1, out notUsed2, false, drawStringFlags);
		}
		#endregion

		#region MeasureString(Graphics gr, string text, Font font, int width, StringFormat stringFormat, GetDrawStringFlags drawStringFlags)
		/// <summary>
		/// Returns the size of a string or the part which would fit into the specified width when it is drawn with the specfied feature.
		/// </summary>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to measure the length of</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="width">The width of the rectangle in which the text will be drawn</param>
		/// <param name="stringFormat">The StringFormat that represents formatting information, such as line spacing, text alignment, and character range.</param>
		/// <param name="drawStringFlags">Flags, such as Themed and GDI+ text rendering flags, to use when drawing the text.</param>
		/// <returns>Returns a SizeF - the size of the string as drawn with the specified characteristics.</returns>
		/// <remarks>
		/// <p class="body">
		/// If the text is longer than the specified width, it will be clipped at this width (including 
		/// the ellipses) if a string format is not specified.  Otherwise, it will be clipped to what 
		/// is specified by the string format.
		/// </p>
		/// </remarks>
		public static SizeF MeasureString(Graphics gr, string text, Font font, int width, StringFormat stringFormat, GdiDrawStringFlags drawStringFlags)
		{
			int notUsed1 = 0;
			int notUsed2 = 0;
			return DrawUtility.MeasureStringHelper(gr, text, font, new Size(width, 0), stringFormat, out notUsed1, out notUsed2, false, drawStringFlags);
		}
		#endregion

		#region MeasureString(Graphics gr, string text, Font font, SizeF layoutArea, GdiDrawStringFlags drawStringFlags)
		/// <summary>
		/// Returns the size of a string or the part which would fit into the specified width when it is drawn with the specfied feature.
		/// </summary>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to measure the length of</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="layoutArea">The size of the rectangle in which the text will be drawn</param>
		/// <param name="drawStringFlags">Flags, such as Themed and GDI+ text rendering flags, to use when drawing the text.</param>
		/// <returns>Returns a SizeF - the size of the string as drawn with the specified characteristics.</returns>
		/// <remarks>
		/// <p class="body">
		/// If the text is longer than the specified width, it will be clipped at this width (including 
		/// the ellipses) if a string format is not specified.  Otherwise, it will be clipped to what 
		/// is specified by the string format.
		/// </p>
		/// </remarks>
		public static SizeF MeasureString(Graphics gr, string text, Font font, SizeF layoutArea, GdiDrawStringFlags drawStringFlags)
		{
			int notUsed1 = 0;
			int notUsed2 = 0;
			return DrawUtility.MeasureStringHelper(gr, text, font, Size.Ceiling(layoutArea), new StringFormat(), out notUsed1, out notUsed2, false, drawStringFlags);
		}
		#endregion

		#region MeasureString(Graphics gr, string text, Font font, PointF notUsed, StringFormat stringFormat, GdiDrawStringFlags drawStringFlags)
		/// <summary>
		/// Returns the size of a string or the part which would fit into the specified width when it is drawn with the specfied feature.
		/// </summary>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to measure the length of</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="notUsed">This parameter is not used in this version of the method</param>
		/// <param name="stringFormat">The characteristics that should be applied to the drawing of the string</param>
		/// <param name="drawStringFlags">Flags, such as Themed and GDI+ text rendering flags, to use when drawing the text.</param>
		/// <returns>Returns a SizeF - the size of the string as drawn with the specified characteristics.</returns>
		/// <remarks>
		/// <p class="body">
		/// If the text is longer than the specified width, it will be clipped at this width (including 
		/// the ellipses) if a string format is not specified.  Otherwise, it will be clipped to what 
		/// is specified by the string format.
		/// </p>
		/// <p class="body">
		/// The notUsed argument just has to be supplied in order to differentiate it from calls with
		/// SizeF, which should take the text size of o 
		/// </p>
		/// </remarks>
		public static SizeF MeasureString(Graphics gr, string text, Font font, PointF notUsed, StringFormat stringFormat, GdiDrawStringFlags drawStringFlags)
		{
			int notUsed1 = 0;
			int notUsed2 = 0;
			return DrawUtility.MeasureStringHelper(gr, text, font, new Size(int.MaxValue, int.MaxValue), stringFormat, out notUsed1, out notUsed2, false, drawStringFlags);
		}
		#endregion

		#region MeasureString(Graphics gr, string text, Font font, SizeF layoutArea, StringFormat stringFormat, GdiDrawStringFlags drawStringFlags)
		/// <summary>
		/// Returns the size of a string or the part which would fit into the specified width when it is drawn with the specfied feature.
		/// </summary>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to measure the length of</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="layoutArea">The dimensions of the rectangle in which the text string will be drawn</param>
		/// <param name="stringFormat">The characteristics that should be applied to the drawing of the string</param>
		/// <param name="drawStringFlags">Flags, such as Themed and GDI+ text rendering flags, to use when drawing the text.</param>
		/// <returns>Returns a SizeF - the size of the string as drawn with the specified characteristics.</returns>
		/// <remarks>
		/// <p class="body">
		/// If the text is longer than the specified width, it will be clipped at this width (including 
		/// the ellipses) if a string format is not specified.  Otherwise, it will be clipped to what 
		/// is specified by the string format.
		/// </p>
		/// </remarks>
		public static SizeF MeasureString(Graphics gr, string text, Font font, SizeF layoutArea, StringFormat stringFormat, GdiDrawStringFlags drawStringFlags)
		{
			int notUsed1 = 0;
			int notUsed2 = 0;
			return DrawUtility.MeasureStringHelper(gr, text, font, Size.Ceiling(layoutArea), stringFormat, out notUsed1, out notUsed2, false, drawStringFlags);
		}
		#endregion

		#region MeasureString(Graphics gr, string text, Font font, SizeF layoutArea, StringFormat stringFormat, out int charactersFitted, out int linesFilled, GdiDrawStringFlags drawStringFlags)
		/// <summary>
		/// Returns the size, and the number of characters that fit into the area, of a string or the part which would fit into the specified width when it is drawn with the specfied feature.
		/// </summary>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to measure the length of</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="layoutArea">The dimensions of the rectangle in which the text string will be drawn</param>
		/// <param name="stringFormat">The characteristics that should be applied to the drawing of the string</param>
		/// <param name="charactersFitted">How many characters are contained in the string (or the number of characters which would fit within the specfied area if the string is longer than the available area).</param>
		/// <param name="linesFilled">How many lines are required to draw the entire string (or the number of lines which would fit within the specfied area if the string is longer than the available area)</param>
		/// <param name="drawStringFlags">Flags, such as Themed and GDI+ text rendering flags, to use when drawing the text.</param>
		/// <returns>Returns a SizeF - the size of the string as drawn with the specified characteristics.</returns>
		/// <remarks>
		/// <p class="body">
		/// If the text is longer than the specified width, it will be clipped at this width (including 
		/// the ellipses) if a string format is not specified.  Otherwise, it will be clipped to what 
		/// is specified by the string format.
		/// </p>
		/// </remarks>
		public static SizeF MeasureString(Graphics gr, string text, Font font, SizeF layoutArea, StringFormat stringFormat, out int charactersFitted, out int linesFilled, GdiDrawStringFlags drawStringFlags)
		{
			// This is the flags variant of the fitted-elements measurement, and the flags also
			// pick the renderer.
			return DrawUtility.MeasureStringHelper(gr, text, font, Size.Ceiling(layoutArea), stringFormat, out charactersFitted, out linesFilled, true, drawStringFlags);
		}
		#endregion

		#endregion //MeasureString Overloads With GdiDrawStringFlags Params
		#endregion //MeasureString

		#region DrawString
		// Methods for drawing strings with a string format for
		// specifying stuff like alignment, centering, trimming, plus new
		// font smoothing feature available in Windows XP and Windows 2003

		/// <summary>
		/// Draws a string with the specified brush at the specified will full height.
		/// </summary>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to draw</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="brush">The brush to use in drawing the string</param>
		/// <param name="x">The starting x location that the string should be drawn at</param>
		/// <param name="y">The starting y location that the string should be drawn at</param>
		/// <seealso cref="Graphics.DrawString(string,Font,Brush,float,float)"/>
		public static void DrawString(Graphics gr, string text, Font font, SolidBrush brush, float x, float y)
		{
			// The point is rounded up to whole pixels. For example, 2.3, 4.0 becomes 3, 4.
			Point pt = Point.Ceiling(new PointF(x, y));
			// An int.MaxValue size marks the area as unbounded, and DrawStringHelper then draws at
			// a point instead of in a rectangle.
			Rectangle rect = new Rectangle(pt, new Size(Int32.MaxValue, Int32.MaxValue));

            DrawUtility.DrawStringHelper(gr, text, font, brush, rect, new StringFormat(), GdiDrawStringFlags.None);
		}				

		/// <summary>
		/// Draws a string with the specified color at the specified will full height.
		/// </summary>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to draw</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="x">The starting x location that the string should be drawn at</param>
		/// <param name="y">The starting y location that the string should be drawn at</param>
		/// <param name="color">The color of text</param>
		/// <seealso cref="Graphics.DrawString(string,Font,Brush,float,float)"/>
		public static void DrawString(Graphics gr, string text, Font font, float x, float y, Color color)
		{
			Point pt = Point.Ceiling(new PointF(x, y));
			Rectangle rect = new Rectangle(pt, new Size(Int32.MaxValue, Int32.MaxValue));
			using (SolidBrush brush = new SolidBrush(color))
			{
                DrawUtility.DrawStringHelper(gr, text, font, brush, rect, new StringFormat(), GdiDrawStringFlags.None);
            }
		}

		/// <summary>
		/// Draws a string with the specified brush at the specified location.
		/// </summary>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to draw</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="brush">The brush to use in drawing the string</param>
		/// <param name="point">Where the string should be drawn at</param>
		/// <seealso cref="Graphics.DrawString(string,Font,Brush,PointF)"/>
		public static void DrawString(Graphics gr, string text, Font font, SolidBrush brush, PointF point)
		{
			Point pt = Point.Ceiling(point);
			Rectangle rect = new Rectangle(pt.X, pt.Y, Int32.MaxValue, Int32.MaxValue);

            DrawUtility.DrawStringHelper(gr, text, font, brush, rect, new StringFormat(), GdiDrawStringFlags.None);
		}

		/// <summary>
		/// Draws a string with the specified color at the specified location.
		/// </summary>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to draw</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="point">Where the string should be drawn at</param>
		/// <param name="color">The color of text</param>
		/// <seealso cref="Graphics.DrawString(string,Font,Brush,Point)"/>
		public static void DrawString(Graphics gr, string text, Font font, Point point, Color color)
		{
			Rectangle rect = new Rectangle(point, new Size(Int32.MaxValue, Int32.MaxValue));
			using (SolidBrush brush = new SolidBrush(color))
			{
                DrawUtility.DrawStringHelper(gr, text, font, brush, rect, new StringFormat(), GdiDrawStringFlags.None);
            }
		}
		
		/// <summary>
		/// Draws a string with the specified brush in the specified rectangle.
		/// </summary>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to draw</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="brush">The brush to use in drawing the string</param>
		/// <param name="bounds">The RectangelF in which the text should be drawn in</param>
		/// <seealso cref="Graphics.DrawString(string,Font,Brush,RectangleF)"/>
		public static void DrawString(Graphics gr, string text, Font font, SolidBrush brush, RectangleF bounds)
		{
            DrawUtility.DrawStringHelper(gr, text, font, brush, Rectangle.Ceiling(bounds), new StringFormat(), GdiDrawStringFlags.None);
		}

		/// <summary>
		/// Draws a string with the specified color in the specified rectangle.
		/// </summary>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to draw</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="bounds">The RectangelF in which the text should be drawn in</param>
		/// <param name="color">The color of the text</param>
		/// <seealso cref="Graphics.DrawString(string,Font,Brush,RectangleF)"/>
		public static void DrawString(Graphics gr, string text, Font font, RectangleF bounds, Color color)
		{
			using (SolidBrush brush = new SolidBrush(color))
			{
                DrawUtility.DrawStringHelper(gr, text, font, brush, Rectangle.Ceiling(bounds), new StringFormat(), GdiDrawStringFlags.None);
            }
		}

		/// <summary>
		/// Draws a string with the specified brush at the specified will full height.
		/// </summary>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to draw</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="brush">The brush to use in drawing the string</param>
		/// <param name="x">The starting x location that the string should be drawn at</param>
		/// <param name="y">The starting y location that the string should be drawn at</param>
		/// <param name="stringFormat">The StringFormat that represents formatting information, such as line spacing, text alignment, and character range.</param>
		/// <seealso cref="Graphics.DrawString(string,Font,Brush,float,float,StringFormat)"/>
		public static void DrawString(Graphics gr, string text, Font font, SolidBrush brush, float x, float y, StringFormat stringFormat)
		{
			Point pt = Point.Ceiling(new PointF(x, y));
			Rectangle rect = new Rectangle(pt, new Size(Int32.MaxValue, Int32.MaxValue));

			// rect is already a Rectangle, so it is passed on as it is.
			DrawUtility.DrawStringHelper(gr, text, font, brush, rect, stringFormat, GdiDrawStringFlags.None);
		}				

		/// <summary>
		/// Draws a string with the specified color at the specified will full height.
		/// </summary>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to draw</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="x">The starting x location that the string should be drawn at</param>
		/// <param name="y">The starting y location that the string should be drawn at</param>
		/// <param name="color">The color of text</param>
		/// <param name="stringFormat">The StringFormat that represents formatting information, such as line spacing, text alignment, and character range.</param>
		/// <seealso cref="Graphics.DrawString(string,Font,Brush,float,float,StringFormat)"/>
		public static void DrawString(Graphics gr, string text, Font font, float x, float y, Color color, StringFormat stringFormat)
		{
			Point pt = Point.Ceiling(new PointF(x, y));
			Rectangle rect = new Rectangle(pt, new Size(Int32.MaxValue, Int32.MaxValue));

			using (SolidBrush brush = new SolidBrush(color))
			{
				DrawUtility.DrawStringHelper(gr, text, font, brush, rect, stringFormat, GdiDrawStringFlags.None);
			}
		}

		/// <summary>
		/// Draws a string with the specified brush at the specified location.
		/// </summary>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to draw</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="brush">The brush to use in drawing the string</param>
		/// <param name="point">Where the string should be drawn at</param>
		/// <param name="stringFormat">The StringFormat that represents formatting information, such as line spacing, text alignment, and character range.</param>
		/// <seealso cref="Graphics.DrawString(string,Font,Brush,PointF,StringFormat)"/>
		public static void DrawString(Graphics gr, string text, Font font, SolidBrush brush, PointF point, StringFormat stringFormat)
		{
			Rectangle rect = new Rectangle(Point.Ceiling(point), new Size(Int32.MaxValue, Int32.MaxValue));

			DrawUtility.DrawStringHelper(gr, text, font, brush, rect, stringFormat, GdiDrawStringFlags.None);
		}

		/// <summary>
		/// Draws a string with the specified color at the specified location.
		/// </summary>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to draw</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="point">Where the string should be drawn at</param>
		/// <param name="color">The color of text</param>
		/// <param name="stringFormat">The StringFormat that represents formatting information, such as line spacing, text alignment, and character range.</param>
		public static void DrawString(Graphics gr, string text, Font font, PointF point, Color color, StringFormat stringFormat)
		{
			Rectangle rect = new Rectangle(Point.Ceiling(point), new Size(Int32.MaxValue, Int32.MaxValue));
			using (SolidBrush brush = new SolidBrush(color))
			{
				DrawUtility.DrawStringHelper(gr, text, font, brush, rect, stringFormat, GdiDrawStringFlags.None);
			}
		}
		
		/// <summary>
		/// Draws a string with the specified brush in the specified rectangle.
		/// </summary>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to draw</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="brush">The brush to use in drawing the string</param>
		/// <param name="bounds">The RectangelF in which the text should be drawn in</param>
		/// <param name="stringFormat">The StringFormat that represents formatting information, such as line spacing, text alignment, and character range.</param>
		/// <seealso cref="Graphics.DrawString(string,Font,Brush,RectangleF,StringFormat)"/>
		public static void DrawString(Graphics gr, string text, Font font, SolidBrush brush, RectangleF bounds, StringFormat stringFormat)
		{
			// convert bounds to a rect
			DrawUtility.DrawStringHelper(gr, text, font, brush, Rectangle.Ceiling(bounds), stringFormat, GdiDrawStringFlags.None);
		}

		#region DrawStringWithTabStops
		/// <summary>
		/// Draws the tab separated segments of the text using the specified tab stops.
		/// </summary>
		private static void DrawStringWithTabStops( Graphics gr, string text, Font font, Rectangle bounds, Color color, TextFormatFlags textFormatFlags, float[] tabStops )
		{
			// Text is laid out from left to right. Each segment between tabs advances location by
			// the width of the tab stops it uses.
			Point location = new Point( bounds.X, bounds.Y );
			string[] segments = text.Split( new char[] { '\t' } );
			// Tab stops are rounded up to whole pixels. For example, 40.5 becomes 41.
			int[] tabWidths = new int[ tabStops.Length ];

			for ( int i = 0; i < tabStops.Length; i++ )
				tabWidths[i] = (int)Math.Ceiling( tabStops[i] );

			int tabIndex = 0;

			for ( int i = 0; i < segments.Length; i++ )
			{
				string segment = segments[i];
				// Each segment is measured with default flags, not the textFormatFlags used to
				// draw it.
				Size segmentSize = TextRenderer.MeasureText( gr, segment, font );
				bool drawRemaining = true;

				if ( tabIndex < tabWidths.Length )
				{
					// Consume tab stops until the segment fits.
					// 
					int segmentWidth = 0;
					// Tab stops are added up until their total covers the segment. For example,
					// with stops of 40, 40, 40 and a segment 70 wide, two stops are used for a
					// cell 80 wide.
					while ( segmentWidth < segmentSize.Width && tabIndex < tabWidths.Length )
					{
						segmentWidth += tabWidths[ tabIndex ];
						tabIndex++;
					}

					// The check is strictly greater than. A segment exactly as wide as its stops,
					// or one that ran out of stops, falls through to the default tab expansion for
					// the rest of the text.
					if ( segmentWidth > segmentSize.Width )
					{
						Rectangle segmentRect = new Rectangle( location, new Size( segmentWidth, bounds.Height ) );
						TextRenderer.DrawText( gr, segment, font, segmentRect, color, textFormatFlags );
						location.X += segmentWidth;
						drawRemaining = false;
					}
				}

				if ( drawRemaining )
				{
					// Draw the rest of the text with the default tab expansion.
					// 
					StringBuilder sb = new StringBuilder();
					// Every segment from i onward is joined back together with tabs, which also
					// leaves a trailing tab after the last one.
					for ( int j = i; j < segments.Length; j++ )
					{
						sb.Append( segments[j] );
						sb.Append( "\t" );
					}

					// Everything from here on is drawn in one call, with native tab expansion
					// instead of the custom stops.
					textFormatFlags |= TextFormatFlags.ExpandTabs;
					// The leftover rectangle runs from the current location to the right and
					// bottom edges of bounds.
					Rectangle remainingRect = new Rectangle( location.X, location.Y, bounds.Right - location.X, bounds.Bottom - location.Y );
					TextRenderer.DrawText( gr, sb.ToString(), font, remainingRect, color, textFormatFlags );
					return;
				}
			}
		}
		#endregion //DrawStringWithTabStops

		#region DrawStringHelper
		/// <summary>
		/// Draws the text using themed, GDI+ or Windows text rendering depending on the specified flags.
		/// </summary>
		private static void DrawStringHelper( Graphics gr, string text, Font font, SolidBrush brush, Rectangle bounds, StringFormat stringFormat, GdiDrawStringFlags drawStringFlags )
		{
			// Themed drawing is tried first. If the caption theme has no handle, or the API
			// returns an error, drawing falls through to GDI+ or native text.
			if ( DrawUtility.UseThemedTextRendering( drawStringFlags ) )
			{
				VisualStyleRenderer captionRenderer = new VisualStyleRenderer( VisualStyleElement.Window.Caption.Active );

				if ( captionRenderer.Handle != IntPtr.Zero )
				{
					const int WP_CAPTION = 1;
					const uint DT_SINGLELINE = 0x0020;
					const uint DT_NOCLIP = 0x0100;
					const uint DT_NOPREFIX = 0x0800;

					// The transform is cached before the HDC is taken, because the native call
					// draws in device coordinates and ignores the Graphics transform.
					GraphicsTransform transform = GraphicsTransform.CacheGraphicsTransform( gr );
					IntPtr hdc = gr.GetHdc();

					try
					{
						XPThemes.NativeWindowMethods.TextFlags horizontalFlag;
						// stringFormat is dereferenced here, so the themed path needs a non-null
						// format.
						switch ( stringFormat.Alignment )
						{
							case StringAlignment.Near:
								horizontalFlag = XPThemes.NativeWindowMethods.TextFlags.DT_LEFT;
								break;
							case StringAlignment.Far:
								horizontalFlag = XPThemes.NativeWindowMethods.TextFlags.DT_RIGHT;
								break;
							case StringAlignment.Center:
							default:
								horizontalFlag = XPThemes.NativeWindowMethods.TextFlags.DT_CENTER;
								break;
						}

						XPThemes.NativeWindowMethods.TextFlags verticalFlag;
						switch ( stringFormat.LineAlignment )
						{
							case StringAlignment.Near:
								// Near line alignment maps to DT_LEFT, so the text is placed at
								// the top with no vertical flag.
								verticalFlag = XPThemes.NativeWindowMethods.TextFlags.DT_LEFT;
								break;
							case StringAlignment.Far:
								verticalFlag = XPThemes.NativeWindowMethods.TextFlags.DT_BOTTOM;
								break;
							case StringAlignment.Center:
							default:
								verticalFlag = XPThemes.NativeWindowMethods.TextFlags.DT_VCENTER;
								break;
						}

						XPThemes.NativeWindowMethods.TextFlags trimmingFlag = DrawUtility.GetThemedTextTrimmingFlag( stringFormat );

						// DT_SINGLELINE is always set, so themed text never wraps, whatever the
						// StringFormat says.
						uint textFlags = DT_SINGLELINE | (uint)trimmingFlag | DT_NOCLIP | (uint)horizontalFlag | (uint)verticalFlag | DT_NOPREFIX;

						NativeWindowMethods.DTT_FLAGS dttFlags = NativeWindowMethods.DTT_FLAGS.DTT_TEXTCOLOR | NativeWindowMethods.DTT_FLAGS.DTT_GLOWSIZE | NativeWindowMethods.DTT_FLAGS.DTT_COMPOSITED;
						// Glow is applied only when ThemedWithGlow is set, and then it is 7 pixels
						// wide. Otherwise the glow size is 0.
						int glowSize = ( drawStringFlags & GdiDrawStringFlags.ThemedWithGlow ) != 0 ? 7 : 0;

						// The first field is the struct size, which the native API uses to check
						// the layout.
						NativeWindowMethods.DTTOPTS options = new NativeWindowMethods.DTTOPTS(
							Marshal.SizeOf( typeof( NativeWindowMethods.DTTOPTS ) ),
							(int)dttFlags,
							(uint)ColorTranslator.ToWin32( brush.Color ),
							0, 0, 0,
							NativeWindowMethods.POINT.FromPoint( Point.Empty ),
							0, 0, 0, 0,
							true,
							glowSize,
							0,
							IntPtr.Zero );

						Rectangle textRect = bounds;
						// The bounds are moved into device space so they match the raw HDC.
						transform.TransformRectangle( ref textRect );
						NativeWindowMethods.RECT rect = NativeWindowMethods.RECT.FromRectangle( textRect );

						int res = NativeWindowMethods.DrawThemeTextExApi( captionRenderer.Handle, hdc, WP_CAPTION, 0, text, -1, textFlags, ref rect, ref options );

						// Success returns here, and the finally block still releases the HDC and
						// disposes the transform. On failure the code falls through to the other
						// renderers after the same cleanup.
						if ( 0 == res )
							return;
					}
					finally
					{
						Utilities.ReleaseGraphicsHdc( gr, hdc );
						transform.Dispose();
					}
				}
			}

			bool useGDIPlus = DrawUtility.UseGDIPlusHelper( drawStringFlags, stringFormat );

			if ( useGDIPlus )
			{
				// An unbounded rectangle is drawn at a point instead, so GDI+ is never handed an
				// area of int.MaxValue.
				if ( bounds.Width < int.MaxValue || bounds.Height < int.MaxValue )
					gr.DrawString( text, font, brush, bounds, stringFormat );
				else
					gr.DrawString( text, font, brush, bounds.Location, stringFormat );

				return;
			}

			TextFormatFlags textFormatFlags = DrawUtility.TextFormatFlagsFromStringFormat( stringFormat, drawStringFlags );

			// Only the native path looks at tab stops. GDI+ handles them itself through the
			// StringFormat.
			if ( null != stringFormat )
			{
				float firstTabOffset = 0f;
				float[] tabStops = stringFormat.GetTabStops( out firstTabOffset );

				if ( tabStops != null && tabStops.Length != 0 )
				{
					// The first tab offset is folded into the first stop, so the custom tab layout
					// takes account of it.
					tabStops[0] += firstTabOffset;
					DrawUtility.DrawStringWithTabStops( gr, text, font, bounds, brush.Color, textFormatFlags, tabStops );
					return;
				}
			}

			// Native drawing with no custom tab stops.
			TextRenderer.DrawText( gr, text, font, bounds, brush.Color, textFormatFlags );
		}
		#endregion //DrawStringHelper

		#endregion //DrawString

		#region DrawString Overloads With GdiDrawStringFlags Params

		#region DrawString(Graphics gr, string text, Font font, SolidBrush brush, float x, float y, GdiDrawStringFlags drawStringFlags) []

		/// <summary>
		/// Draws a string with the specified brush at the specified will full height.
		/// </summary>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to draw</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="brush">The brush to use in drawing the string</param>
		/// <param name="x">The starting x location that the string should be drawn at</param>
		/// <param name="y">The starting y location that the string should be drawn at</param>
		/// <param name="drawStringFlags">Flags, such as Themed and GDI+ text rendering flags, to use when drawing the text.</param>
		/// <seealso cref="Graphics.DrawString(string,Font,Brush,float,float)"/>
		public static void DrawString(Graphics gr, string text, Font font, SolidBrush brush, float x, float y, GdiDrawStringFlags drawStringFlags)
		{
			Point pt = Point.Ceiling(new PointF(x, y));
			Rectangle rect = new Rectangle(pt, new Size(Int32.MaxValue, Int32.MaxValue));

            DrawUtility.DrawStringHelper(gr, text, font, brush, rect, new StringFormat(), drawStringFlags);
		}

		/// <summary>
		/// Draws a string with the specified color at the specified will full height.
		/// </summary>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to draw</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="x">The starting x location that the string should be drawn at</param>
		/// <param name="y">The starting y location that the string should be drawn at</param>
		/// <param name="color">The color of text</param>
		/// <param name="drawStringFlags">Flags, such as Themed and GDI+ text rendering flags, to use when drawing the text.</param>
		/// <seealso cref="Graphics.DrawString(string,Font,Brush,float,float)"/>
		public static void DrawString(Graphics gr, string text, Font font, float x, float y, Color color, GdiDrawStringFlags drawStringFlags)
		{
			Point pt = Point.Ceiling(new PointF(x, y));
			Rectangle rect = new Rectangle(pt, new Size(Int32.MaxValue, Int32.MaxValue));
			using (SolidBrush brush = new SolidBrush(color))
			{
                DrawUtility.DrawStringHelper(gr, text, font, brush, rect, new StringFormat(), drawStringFlags);
            }
		}

		/// <summary>
		/// Draws a string with the specified brush at the specified location.
		/// </summary>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to draw</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="brush">The brush to use in drawing the string</param>
		/// <param name="point">Where the string should be drawn at</param>
		/// <param name="drawStringFlags">Flags, such as Themed and GDI+ text rendering flags, to use when drawing the text.</param>
		/// <seealso cref="Graphics.DrawString(string,Font,Brush,PointF)"/>
		public static void DrawString(Graphics gr, string text, Font font, SolidBrush brush, PointF point, GdiDrawStringFlags drawStringFlags)
		{
			Point pt = Point.Ceiling(point);
			Rectangle rect = new Rectangle(pt.X, pt.Y, Int32.MaxValue, Int32.MaxValue);

            DrawUtility.DrawStringHelper(gr, text, font, brush, rect, new StringFormat(), drawStringFlags);
		}

		/// <summary>
		/// Draws a string with the specified color at the specified location.
		/// </summary>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to draw</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="point">Where the string should be drawn at</param>
		/// <param name="color">The color of text</param>
		/// <param name="drawStringFlags">Flags, such as Themed and GDI+ text rendering flags, to use when drawing the text.</param>
		/// <seealso cref="Graphics.DrawString(string,Font,Brush,Point)"/>
		public static void DrawString(Graphics gr, string text, Font font, Point point, Color color, GdiDrawStringFlags drawStringFlags)
		{
			Rectangle rect = new Rectangle(point, new Size(Int32.MaxValue, Int32.MaxValue));
			using (SolidBrush brush = new SolidBrush(color))
			{
                DrawUtility.DrawStringHelper(gr, text, font, brush, rect, new StringFormat(), drawStringFlags);
            }
		}
		
		/// <summary>
		/// Draws a string with the specified brush in the specified rectangle.
		/// </summary>
		/// <param name="gr">Graphics object being drawn on</param>
		/// <param name="text">The text that you wish to draw</param>
		/// <param name="font">The font in which the text should be drawn</param>
		/// <param name="brush">The brush to use in drawing the string</param>
		/// <param name="bounds">The RectangelF in which the text should be drawn in</param>
		/// <param name="drawStringFlags">Flags, such as Themed and GDI+ text rendering flags, to use when drawing the text.</param>
		/// <seealso cref="Graphics.DrawString(string,Font,Brush,RectangleF)"/>
		public static void DrawString(Graphics gr, string text, Font font, SolidBrush brush, RectangleF bounds, GdiDrawStringFlags drawStringFlags)
		{
            DrawUtility.DrawStringHelper(gr, text, font, brush, Rectangle.Ceiling(bounds), new StringFormat(), drawStringFlags);
		}

        #endregion
		#endregion //DrawString Overloads With GdiDrawStringFlags Params
		#endregion //Public methods		
	}
}
