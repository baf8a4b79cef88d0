/*
 * Fills a path's background with a solid, hatch or gradient brush taken from AppearanceData,
 * paints an optional background image into the same path, and strokes borders, alongside small
 * helpers for theme text flags, pixel and inch conversion and bitmap color replacement.
 * DrawBackColor reads the colors through GetColorsForDrawBackColor, then picks a gradient, hatch
 * or solid fill through IsGradientDrawing and IsHatchDrawing. The gradient path builds fresh
 * brushes in GetGradientBrushes and may run a second pass set up by PrepareForVistaGlassOverlay.
 * Graphics state such as SmoothingMode, RenderingOrigin and Clip is changed only for the duration
 * of a fill and then put back. Brushes taken from an IDrawCache are left to the cache, and brushes
 * created here are disposed here.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Security.Permissions;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace Infragistics.Win
{
	/// <summary>
    /// Low level drawing utilities
	/// </summary>
	public partial class DrawUtility
	{
		#region GetThemedTextTrimmingFlag

		/// <summary>
		/// Maps the GDI+ trimming mode to the matching theme DrawText ellipsis flag; every other
		/// trimming value (None, Character, Word) falls back to DT_LEFT.
		/// </summary>
		internal static XPThemes.NativeWindowMethods.TextFlags GetThemedTextTrimmingFlag( StringFormat stringFormat )
		{
			switch ( stringFormat.Trimming )
			{
				case StringTrimming.EllipsisCharacter:
					return XPThemes.NativeWindowMethods.TextFlags.DT_END_ELLIPSIS;
				case StringTrimming.EllipsisWord:
					return XPThemes.NativeWindowMethods.TextFlags.DT_WORD_ELLIPSIS;
				case StringTrimming.EllipsisPath:
					return XPThemes.NativeWindowMethods.TextFlags.DT_PATH_ELLIPSIS;
				default:
					return XPThemes.NativeWindowMethods.TextFlags.DT_LEFT;
			}
		} 

		#endregion // GetThemedTextTrimmingFlag

		#region PixelsToInches

		/// <summary>
		/// Converts screen pixels to inches.
		/// </summary>
		/// <param name="pixels">Screen pixels</param>
		/// <param name="horizontal">True for converting horizontal screen pixels to horizontal screen inches.</param>
		/// <returns>Inches</returns>
		public static float PixelsToInches( int pixels, bool horizontal )
		{
			// Picks the horizontal or vertical DPI so non-square screen resolutions convert along
			// the right axis.
			float dpi = horizontal ? DrawUtility.ScreenDpi.Width : DrawUtility.ScreenDpi.Height;
			
			// Dividing an int by a float gives a float result, so fractions are kept; for example,
			// 144 pixels at 96 dpi gives 1.5 inches.
			return pixels / dpi;
		}

		#endregion PixelsToInches

		#region InchesToPixels

		/// <summary>
		/// Converts screen inches to screen pixels.
		/// </summary>
		/// <param name="inches">Screen inches</param>
		/// <param name="horizontal">True for converting horizontal screen inchess to horizontal screen pixels.</param>
		/// <returns>Pixels</returns>
		public static int InchesToPixels( float inches, bool horizontal )
		{
			float dpi = horizontal ? DrawUtility.ScreenDpi.Width : DrawUtility.ScreenDpi.Height;
			
			// The cast truncates toward zero: 1.5 inches at 96 dpi gives 144, but 0.01 inches
			// gives 0.96 and so returns 0.
			return (int) ( inches * dpi );
		}

		#endregion // InchesToPixels

		#region DrawBackColor

		/// <summary>
		/// Gathers everything DrawBackColor needs before it picks a fill: the enabled or disabled
		/// back colors, both alpha-blended with one shared level, the gradient style, and whether
		/// equal colors should cancel the gradient.
		/// </summary>
		private static void GetColorsForDrawBackColor( 
			AppearanceData appearanceData, bool enabled, AlphaBlendMode alphaBlendMode,
			out Color color1, out Color color2, out GradientStyle gradientStyle, out bool checkForSameColors )
		{
			color1 = appearanceData.GetBackColor( enabled );
			color2 = appearanceData.GetBackColor2( enabled );

			// A single alpha is computed from the blend mode, the back color alpha and the overall
			// alpha level, so both gradient ends always fade by the same amount.
			short alpha = (short)GetAlphaLevel( alphaBlendMode, appearanceData.BackColorAlpha, appearanceData.AlphaLevel );
			
			// Alpha blend color1 and color2
			//
			color1 = GetAlphaBlendColor( color1, (byte)alpha );
			color2 = GetAlphaBlendColor( color2, (byte)alpha );

			gradientStyle = appearanceData.BackGradientStyle;

			// The four WithGlass styles still need their overlay pass when both colors are equal,
			// so for them the equal-color test is switched off.
			switch ( gradientStyle )
			{
				case GradientStyle.HorizontalWithGlassTop50:
                case GradientStyle.VerticalWithGlassRight50:
                case GradientStyle.HorizontalWithGlassBottom50:
				case GradientStyle.VerticalWithGlassLeft50:

					// We don't want to check for equality the same colors
                    // if we are drawing accessibilitygloss
					//
					checkForSameColors = false;

					break;

				default:
					checkForSameColors = true;
					break;
			}
		}

        /// <summary>
        /// A gradient is drawn only for a real gradient style with a non-empty second color, and,
        /// unless the check is off, with distinct colors. For example, Vertical with Red and Red
        /// returns false and falls through to a solid fill, while HorizontalWithGlassTop50 with Red
        /// and Red returns true.
        /// </summary>
        private static bool IsGradientDrawing(
			GradientStyle gradientStyle, Color color1, Color color2, bool checkForSameColors )
		{
			if ( gradientStyle == GradientStyle.Default ||
				gradientStyle == GradientStyle.None ||
				checkForSameColors && color1 == color2 ||
				color2.IsEmpty )
				return false;

			return true;
		}

		/// <summary>
		/// A hatch needs a real hatch style, a non-empty second color and two different colors;
		/// otherwise the caller fills with a plain solid brush of color1.
		/// </summary>
		private static bool IsHatchDrawing( BackHatchStyle backHatchStyle, Color color1, Color color2, bool checkForSameColors )
		{
			// Determine if we need to draw with a hatch style
			//
			if ( backHatchStyle == BackHatchStyle.Default ||
				backHatchStyle == BackHatchStyle.None ||
				color1 == color2 ||
				color2.IsEmpty )
				return false;
			
			return true;
		}

		/// <summary>
		/// With a draw cache the brush comes from the cache, and the caller must not dispose it.
		/// Without one, a new brush is built that the caller owns. Non-transparent colors are first
		/// turned into non-system colors and then snapped to the nearest color the target Graphics
		/// can show.
		/// </summary>
		private static Brush GetSolidBrush( Graphics graphics, IDrawCache drawCache, Color color )
		{
			Brush solidBrush = null;

			if ( null != drawCache )
				solidBrush = drawCache.GetBackBrush( color );
			else if ( Color.Transparent == color )
				solidBrush = new SolidBrush( Color.Transparent );
			else
			{
				Color nonsystemColor = Utilities.GetNonSystemColor( color );
				solidBrush = new SolidBrush( NativeWindowMethods.GetNearestColor( graphics, nonsystemColor ) );
			}

			return solidBrush;
		}

		/// <summary>
		/// Each hatch color is resolved on its own: Transparent is kept as is, and any other color
		/// goes through the cache or through the nearest-color lookup. The cache or a new
		/// HatchBrush then supplies the brush, so ownership follows the same rule as GetSolidBrush.
		/// </summary>
		private static HatchBrush GetHatchBrush(
			Graphics graphics, ref AppearanceData appearanceData, IDrawCache drawCache, Color color1, Color color2 )
		{
			HatchBrush hatchbrush = null;
			HatchStyle hatchStyle = AppearanceData.ConvertToHatchStyle( appearanceData.BackHatchStyle );

			Color nearestColor1, nearestColor2;
			if ( Color.Transparent == color1 )
				nearestColor1 = Color.Transparent;
			else if ( null != drawCache )
				nearestColor1 = drawCache.GetNearestBackColor( color1 );
			else
                nearestColor1 = NativeWindowMethods.GetNearestColor( graphics, Utilities.GetNonSystemColor( color1 ) );

			if ( Color.Transparent == color2 )
				nearestColor2 = Color.Transparent;
			else if ( null != drawCache )
				nearestColor2 = drawCache.GetNearestBackColor( color2 );
			else
                nearestColor2 = NativeWindowMethods.GetNearestColor( graphics, Utilities.GetNonSystemColor( color2 ) );

			if ( null != drawCache )
			{
				hatchbrush = drawCache.GetHatchBrush( hatchStyle, nearestColor1, nearestColor2 );
			}
			else
			{
				hatchbrush = new HatchBrush( hatchStyle, nearestColor1, nearestColor2 );
			}

			return hatchbrush;
		}

		/// <summary>
		/// Without a control the original origin is returned unchanged. With a control, the origin
		/// becomes the top-left of the image-background area for the gradient alignment (Client by
		/// default), shifted by the original origin, so the hatch pattern is anchored to that area
		/// instead of to each element.
		/// </summary>
		private static Point GetRenderingOrigin( 
			Control control, GradientAlignment gradientAlignment, Rectangle rect, Point originalRenderingOrigin )
		{
			Point renderingOrigin = originalRenderingOrigin;

			if ( null != control )
			{
				// apply background gradient.
				//
				ImageBackgroundOrigin origin = GetOrigin( 
					gradientAlignment, ImageBackgroundOrigin.Client );

				renderingOrigin = DrawUtility.GetImageBackgroundRect(
					control, rect, origin ).Location;
				renderingOrigin.Offset( originalRenderingOrigin.X, originalRenderingOrigin.Y );
			}

			return renderingOrigin;
		}

		/// <summary>
		/// Gets the bounding rectangle that the background image is located in. Modifies the passed in rectangle.
		/// </summary>
		/// <param name="control"></param>
		/// <param name="gradientAlignment"></param>
		/// <param name="rect"></param>
		private static void GetImageBackgroundRect( Control control, GradientAlignment gradientAlignment, ref Rectangle rect )
		{
			// apply background gradient.
			//
			if ( null != control )
			{
				// Unlike GetRenderingOrigin, an unmapped alignment defaults to Relative here, and
				// rect is overwritten only when a control is given.
				ImageBackgroundOrigin origin = GetOrigin(
					gradientAlignment, ImageBackgroundOrigin.Relative );

				rect = DrawUtility.GetImageBackgroundRect(
					control, rect, origin );
			}
		}

		/// <summary>
		/// Only Client, Container and Form have a direct counterpart; any other alignment, such as
		/// Default, returns the caller's defaultOrigin.
		/// </summary>
		private static ImageBackgroundOrigin GetOrigin( GradientAlignment gradientAlignment, ImageBackgroundOrigin defaultOrigin )
		{
			ImageBackgroundOrigin origin;
			switch ( gradientAlignment )
			{
				case GradientAlignment.Client:
					origin = ImageBackgroundOrigin.Client;
					break;
				case GradientAlignment.Container:
					origin = ImageBackgroundOrigin.Container;
					break;
				case GradientAlignment.Form:
					origin = ImageBackgroundOrigin.Form;
					break;
				default:
					origin = defaultOrigin;
					break;
			}

			return origin;
		}

		/// <summary>
		/// With a cache, both colors go through it, Transparent included. Without a cache,
		/// Transparent is left untouched and other colors are snapped to the device's nearest
		/// color, so the transparency of a glass overlay end survives.
		/// </summary>
		private static void ResolveGradientColors(
			Graphics graphics, IDrawCache drawCache, ref Color color1, ref Color color2 )
		{
			if ( null != drawCache )
			{
				color1 = drawCache.GetNearestBackColor( color1 );
				color2 = drawCache.GetNearestBackColor( color2 );
			}
			else
			{
				if ( Color.Transparent != color1 )
					color1 = NativeWindowMethods.GetNearestColor( graphics, Utilities.GetNonSystemColor( color1 ) );

				if ( Color.Transparent != color2 )
					color2 = NativeWindowMethods.GetNearestColor( graphics, Utilities.GetNonSystemColor( color2 ) );
			}
		}

		/// <summary>
		/// Builds the main gradient brush in br1 and, for glass styles only, a white overlay brush
		/// in br2. It returns false for styles that have no brush, which tells the caller to stop.
		/// rect is passed by ref and is inflated only for the time a brush is built, then restored,
		/// because the caller reuses it on the overlay pass. gp and both brushes are new objects
		/// that the caller disposes.
		/// </summary>
		private static bool GetGradientBrushes(
			ref Rectangle rect, ref Color color1, ref Color color2, GradientStyle gradientStyle,
			ref Brush br1, ref Brush br2,  ref Rectangle rect1, ref Rectangle rect2,
			ref GraphicsPath gp, ref bool drawVistaGlassOverlay )
		{
			switch ( gradientStyle )
			{
				case GradientStyle.BackwardDiagonal:
					// The gradient rectangle reaches one pixel past the bounds on every side so
					// the edge rows get gradient colors. Inflate(-1, -1) then undoes the change to
					// the shared rect.
					rect.Inflate( 1, 1 );
					br1 = new LinearGradientBrush( rect, color1, color2, LinearGradientMode.BackwardDiagonal );
					rect.Inflate( -1, -1 );
					break;
				case GradientStyle.ForwardDiagonal:
					rect.Inflate( 1, 1 );
					br1 = new LinearGradientBrush( rect, color1, color2, LinearGradientMode.ForwardDiagonal );
					rect.Inflate( -1, -1 );
					break;
				case GradientStyle.Horizontal:
					rect.Inflate( 1, 1 );
					br1 = new LinearGradientBrush( rect, color1, color2, LinearGradientMode.Horizontal );
					rect.Inflate( -1, -1 );
					break;
				case GradientStyle.Vertical:
					rect.Inflate( 1, 1 );
					br1 = new LinearGradientBrush( rect, color1, color2, LinearGradientMode.Vertical );
					rect.Inflate( -1, -1 );
					break;
				case GradientStyle.VerticalBump:
					rect.Inflate( 1, 1 );
					// The bump styles build their brush from rect1, the caller's copy of the
					// bounds, not from rect. SetBlendTriangularShape(0.5f, 1.0f) puts color2 fully
					// at the middle and fades back to color1 at both ends.
					br1 = new LinearGradientBrush( rect1, color1, color2, 90f, true );
					( (LinearGradientBrush)br1 ).SetBlendTriangularShape( 0.5f, 1.0f );
					rect.Inflate( -1, -1 );
					break;
				case GradientStyle.HorizontalBump:
					rect.Inflate( 1, 1 );
					br1 = new LinearGradientBrush( rect1, color1, color2, 0f, true );
					( (LinearGradientBrush)br1 ).SetBlendTriangularShape( 0.5f, 1.0f );
					rect.Inflate( -1, -1 );
					break;
				case GradientStyle.Circular:
				case GradientStyle.Rectangular:
				case GradientStyle.Elliptical:
				{
					gp = new GraphicsPath( );

					System.Drawing.Drawing2D.PathGradientBrush pgb;

					switch ( gradientStyle )
					{
						case GradientStyle.Circular:
							// The circle's diameter is the rectangle's diagonal plus 2, so the
							// circle encloses all four corners. For example, 30x40 has a diagonal
							// of 50, so the diameter is 52; Inflate(11, 6) turns the rectangle
							// into a 52x52 square around the same center.
							double len = Math.Sqrt( (double)rect.Width * (double)rect.Width + (double)rect.Height * (double)rect.Height );
							int dia = (int)len + 2;
							Rectangle r = rect;
							r.Inflate( ( dia - rect.Width ) / 2, ( dia - rect.Height ) / 2 );
							gp.AddEllipse( r );
							break;
						case GradientStyle.Rectangular:
							gp.AddRectangle( rect );
							break;
						case GradientStyle.Elliptical:
							r = rect;
							// Each axis is scaled by squareRootOfTwo and padded by 2 pixels. The
							// growth is split evenly by Inflate, so the ellipse stays centered on
							// rect.
							int height = (int)( rect.Height * squareRootOfTwo ) + 2;
							int width = (int)( rect.Width * squareRootOfTwo ) + 2;
							r.Inflate( ( width - rect.Width ) / 2, ( height - rect.Height ) / 2 );
							gp.AddEllipse( r );
							break;
					}

					// color1 sits at the center point, the integer midpoint of rect, and color2
					// along the whole path outline.
					pgb = new System.Drawing.Drawing2D.PathGradientBrush( gp );
					br1 = pgb;
					pgb.CenterColor = color1;
					pgb.SurroundColors = new Color[] { color2 };
					pgb.CenterPoint = new System.Drawing.Point( rect.Left + rect.Width / 2, rect.Top + rect.Height / 2 );
					break;
				}
				case GradientStyle.GlassTop20:
				case GradientStyle.GlassTop37:
				case GradientStyle.GlassTop50:
				case GradientStyle.GlassBottom20:
				case GradientStyle.GlassBottom37:
				case GradientStyle.GlassBottom50:
				case GradientStyle.GlassLeft20:
				case GradientStyle.GlassLeft37:
				case GradientStyle.GlassLeft50:
				case GradientStyle.GlassRight20:
				case GradientStyle.GlassRight37:
				case GradientStyle.GlassRight50:
				case GradientStyle.GlassTop20Bright:
				case GradientStyle.GlassTop37Bright:
				case GradientStyle.GlassTop50Bright:
				case GradientStyle.GlassBottom20Bright:
				case GradientStyle.GlassBottom37Bright:
				case GradientStyle.GlassBottom50Bright:
				case GradientStyle.GlassLeft20Bright:
				case GradientStyle.GlassLeft37Bright:
				case GradientStyle.GlassLeft50Bright:
				case GradientStyle.GlassRight20Bright:
				case GradientStyle.GlassRight37Bright:
				case GradientStyle.GlassRight50Bright:
				{
					// rect2 copies the bounds before the inflation, so the overlay is sized from
					// the true bounds rather than the widened brush rectangle.
					rect2 = rect;
					rect.Inflate( 1, 1 );

					LinearGradientMode mainLinearMode;
					float percentageToShow;

					bool descending = true;

					// percentageToShow is the share of the bounds that the flat color1 band and
					// the white overlay both cover: 0.2, 0.375 or 0.5, along the vertical axis for
					// Top/Bottom and the horizontal axis for Left/Right.
					switch ( gradientStyle )
					{
						case GradientStyle.GlassTop20:
						case GradientStyle.GlassBottom20:
						case GradientStyle.GlassTop20Bright:
						case GradientStyle.GlassBottom20Bright:
							mainLinearMode = LinearGradientMode.Vertical;
							percentageToShow = .20F;
							break;
						case GradientStyle.GlassTop37:
						case GradientStyle.GlassBottom37:
						case GradientStyle.GlassTop37Bright:
						case GradientStyle.GlassBottom37Bright:
							mainLinearMode = LinearGradientMode.Vertical;
							percentageToShow = .375F;
							break;
						case GradientStyle.GlassTop50:
						case GradientStyle.GlassBottom50:
						case GradientStyle.GlassTop50Bright:
						case GradientStyle.GlassBottom50Bright:
							mainLinearMode = LinearGradientMode.Vertical;
							percentageToShow = .5F;
							break;
						case GradientStyle.GlassLeft20:
						case GradientStyle.GlassRight20:
						case GradientStyle.GlassLeft20Bright:
						case GradientStyle.GlassRight20Bright:
							mainLinearMode = LinearGradientMode.Horizontal;
							percentageToShow = .2F;
							break;
						case GradientStyle.GlassLeft37:
						case GradientStyle.GlassRight37:
						case GradientStyle.GlassLeft37Bright:
						case GradientStyle.GlassRight37Bright:
							mainLinearMode = LinearGradientMode.Horizontal;
							percentageToShow = .375F;
							break;
						case GradientStyle.GlassLeft50:
						case GradientStyle.GlassRight50:
						case GradientStyle.GlassLeft50Bright:
						case GradientStyle.GlassRight50Bright:
							mainLinearMode = LinearGradientMode.Horizontal;
							percentageToShow = .5F;
							break;
						default:
							mainLinearMode = LinearGradientMode.Vertical;
							percentageToShow = .375F;
							break;
					}

					// The Bottom and Right styles mirror the Top and Left ones; descending false
					// flips the colors, the blend and where the overlay sits.
					switch ( gradientStyle )
					{
						case GradientStyle.GlassBottom20:
						case GradientStyle.GlassBottom37:
						case GradientStyle.GlassBottom50:
						case GradientStyle.GlassRight20:
						case GradientStyle.GlassRight37:
						case GradientStyle.GlassRight50:
						case GradientStyle.GlassBottom20Bright:
						case GradientStyle.GlassBottom37Bright:
						case GradientStyle.GlassBottom50Bright:
						case GradientStyle.GlassRight20Bright:
						case GradientStyle.GlassRight37Bright:
						case GradientStyle.GlassRight50Bright:
							descending = false;
							break;
					}

					// In the ascending case the colors are swapped, so color1 still ends up at the
					// bottom or right edge that the style names.
					LinearGradientBrush mainbr = descending ?
						new LinearGradientBrush( rect, color1, color2, mainLinearMode ) :
						new LinearGradientBrush( rect, color2, color1, mainLinearMode );

					Blend blend = new Blend( 3 );

					if ( descending )
					{
						// The blend holds color1 flat over the first percentageToShow of the run
						// and then ramps to color2. For GlassTop37, the top 37.5% is solid color1.
						blend.Positions = new float[] { 0.0f, percentageToShow, 1.0f };
						blend.Factors = new float[] { 0.0f, 0.0f, 1.0f };
					}
					else
					{
						// With the swapped colors, the blend ramps from color2 at 0 to color1 at 1
						// - percentageToShow and then stays flat. For GlassBottom37, that leaves a
						// solid color1 band over the bottom 37.5%.
						blend.Positions = new float[] { 0.0f, 1 - (percentageToShow), 1.0f };
						blend.Factors = new float[] { 0.0f, 1.0f, 1.0f };
					}

					mainbr.Blend = blend;
					br1 = mainbr;


					bool bright;
					int processedColorAlpha, unProcessedColorAlpha;
					Color processedColor1WhiteOverlay, processedColor2WhiteOverlay;

					if ( mainLinearMode == LinearGradientMode.Vertical )
					{
						// For example, a height of 40 at 0.375 gives an overlay 15 pixels tall.
						// For a bottom style starting at Y 0, Y moves to 40 - 15 + 1 = 26.
						int height = (int)( rect2.Height * percentageToShow );

						if ( !descending )
							rect2.Y = rect2.Bottom - height + 1;

						rect2.Height = height;
					}
					else
					{
						int width = (int)( rect2.Width * percentageToShow );

						if ( !descending )
							rect2.X = rect2.Right - width + 1;

						rect2.Width = width;
					}

					// Only the styles with the Bright suffix keep bright true; the plain glass
					// styles are switched off in the switch below.
					bright = true;
					switch ( gradientStyle )
					{
						case GradientStyle.GlassTop20:
						case GradientStyle.GlassTop37:
						case GradientStyle.GlassTop50:
						case GradientStyle.GlassBottom20:
						case GradientStyle.GlassBottom37:
						case GradientStyle.GlassBottom50:
						case GradientStyle.GlassLeft20:
						case GradientStyle.GlassLeft37:
						case GradientStyle.GlassLeft50:
						case GradientStyle.GlassRight20:
						case GradientStyle.GlassRight37:
						case GradientStyle.GlassRight50:
							bright = false;
							break;
					}

					// Bright styles use stronger white, with alpha 240 fading to 50, against 140
					// fading to 20 for the plain styles. The strong end always lies on the side
					// the style names: top or left when descending, bottom or right otherwise.
					processedColorAlpha = bright ? 240 : 140;
					unProcessedColorAlpha = bright ? 50 : 20;
					processedColor1WhiteOverlay = Color.FromArgb( descending ? processedColorAlpha : unProcessedColorAlpha, Color.White );
					processedColor2WhiteOverlay = Color.FromArgb( descending ? unProcessedColorAlpha : processedColorAlpha, Color.White );

					// Check added just in case, so that linear brush doesn't throw exception.
					if ( rect2.Width > 0 && rect2.Height > 0 )
					{
						// For ascending styles, the overlay brush rectangle is widened by one
						// pixel only while the brush is built, then restored, because rect2 is
						// shared by ref.
						if ( !descending )
							rect2.Inflate( 1, 1 );

						br2 = new LinearGradientBrush( rect2, processedColor1WhiteOverlay, processedColor2WhiteOverlay, mainLinearMode );

						if ( !descending )
							rect2.Inflate( -1, -1 );
					}

					// Restores rect from the one-pixel widening made at the start of the glass
					// case.
					rect.Inflate( -1, -1 );

					break;
				}
				case GradientStyle.HorizontalWithGlassTop50:
				case GradientStyle.HorizontalWithGlassBottom50:
					// The WithGlass styles first draw the plain linear gradient through the
					// Horizontal or Vertical case and raise the flag, which asks DrawBackColor for
					// a second, overlay pass.
					drawVistaGlassOverlay = true;
					goto case GradientStyle.Horizontal;
				case GradientStyle.VerticalWithGlassRight50:
				case GradientStyle.VerticalWithGlassLeft50:
					drawVistaGlassOverlay = true;
					goto case GradientStyle.Vertical;
				default:
					return false;
			}

			return true;
		}

		/// <summary>
		/// Readies the second pass of a WithGlass style. It clears the flag so the loop ends after
		/// this pass, sets the colors to run from Transparent to white at alpha 102, and maps the
		/// style to its Glass*50 counterpart. Any other style returns false, and the caller stops.
		/// </summary>
		private static bool PrepareForVistaGlassOverlay( 
			ref Color color1, ref Color color2, ref GradientStyle gradientStyle, ref bool drawVistaGlassOverlay )
		{
			drawVistaGlassOverlay = false;

			color1 = Color.Transparent;
			color2 = Color.FromArgb( 102, Color.White );

			switch ( gradientStyle )
			{
				case GradientStyle.HorizontalWithGlassTop50:
					gradientStyle = GradientStyle.GlassTop50;
					break;
                case GradientStyle.VerticalWithGlassRight50:
                    gradientStyle = GradientStyle.GlassRight50;
                    break;
                case GradientStyle.HorizontalWithGlassBottom50:
                    gradientStyle = GradientStyle.GlassBottom50;
                    break;
                case GradientStyle.VerticalWithGlassLeft50:
                    gradientStyle = GradientStyle.GlassLeft50;
                    break;
				default:
					return false;
			}

			return true;
		}
		
		/// <summary>
		/// Utility method used to draw the background color based on values in the appearance data
		/// </summary>
		/// <param name="control">Used to obtain backcolor of the control and container specific gradient</param>
		/// <param name="graphics">Graphics reference</param>
		/// <param name="appearanceData">Appearance data structure</param>
		/// <param name="path">Background area to color</param>
		/// <param name="enabled">Whether the control is enabled tor which the color is to be drawn. Determines </param>
		/// <param name="drawCache">The draw cache used to cache brushes and pens</param>
		/// <param name="alphaBlendMode">Whether to include text color alpha as well in determing the </param>
		/// <param name="blend">
		/// Allows one to specify how sharp the transitions in gradient colors are. This is defaulted to null, in
		/// which case, the default blends of the gradient color generation is used. Looks nicer when including
		/// this because sometimes the way linear gradient brush works is that it makes an imperceptible
		/// shadow in the area of transition from one gradient color to another. But bear in mind that this is
		/// only applicable to Horizontal and Vertical gradient styles. An instance of this class can be 
		/// applied only once thus the need to create one per instance of DrawBackColor call. This gets applied
		/// onto the gradient brush before filling background.
		/// </param>
		/// <param name="antiAlias">Whether to fill the background with anti-aliasing.</param>
		internal static void DrawBackColor( Control control, Graphics graphics, ref AppearanceData appearanceData, GraphicsPath path, bool enabled, IDrawCache drawCache, AlphaBlendMode alphaBlendMode, Blend blend, bool antiAlias )
		{
			// A null graphics throws before any state is read.
			if ( graphics == null )
				throw new ArgumentNullException( Infragistics.Shared.SR.GetString( "LE_ArgumentNullException_9") );
			
			Color color1;
			Color color2;
			GradientStyle gradientStyle;
			bool checkForSameColors;

			GetColorsForDrawBackColor( appearanceData, enabled, alphaBlendMode, 
				out color1, out color2, out gradientStyle, out checkForSameColors );

			// The float bounds of the path are rounded outward to whole pixels, so the brush
			// rectangles cover every touched pixel.
			Rectangle bounds = Rectangle.Ceiling( path.GetBounds( ) );
			
			// The original smoothing mode is saved once and restored after each fill that turned
			// on anti-aliasing.
			SmoothingMode origSmoothingMode = graphics.SmoothingMode;
			
			bool isGradientDrawing = IsGradientDrawing( gradientStyle, color1, color2, checkForSameColors );
			
			Brush br1, br2;

			if ( ! isGradientDrawing )
			{
				BackHatchStyle backHatchStyle = appearanceData.BackHatchStyle;
				bool isHatchDrawing = IsHatchDrawing( backHatchStyle, color1, color2, checkForSameColors );
				
				if ( ! isHatchDrawing )
				{
					// Need a brush to draw
					Brush solidBrush = GetSolidBrush( graphics, drawCache, color1 );

					if ( null != solidBrush )
					{
						DrawCache optimizedDrawCache = drawCache as DrawCache;

						if ( antiAlias )
							graphics.SmoothingMode = SmoothingMode.AntiAlias;

						// The finally block restores the smoothing mode even when FillPath throws.
						try
						{
							if ( null != optimizedDrawCache && optimizedDrawCache.IsPrint )
							{
								graphics.FillPath( solidBrush, path );
							}
							else
							{
								graphics.FillPath( solidBrush, path );
							}
						}
						finally
						{
							if ( antiAlias )
								graphics.SmoothingMode = origSmoothingMode;
						}
						
						// If draw cache is not provided then dispose solid brush
						//
						if ( null == drawCache )
						{
							solidBrush.Dispose();
							solidBrush = null;
						}
					}
				}
				else
				{
					HatchBrush hatchBrush = GetHatchBrush( graphics, ref appearanceData, drawCache, color1, color2 );

					if ( null != hatchBrush )
					{
						// Set the reference point to the correct backgrounds origin.
						// 
						Point origRenderingOrigin = graphics.RenderingOrigin;
						Point renderingOrigin = GetRenderingOrigin( 
							control, appearanceData.BackGradientAlignment, bounds, origRenderingOrigin );
						graphics.RenderingOrigin = renderingOrigin;

						if ( antiAlias )
							graphics.SmoothingMode = SmoothingMode.AntiAlias;
						
						try
						{
							graphics.FillPath( hatchBrush, path );				
						}
						finally
						{
							graphics.RenderingOrigin = origRenderingOrigin;
							
							if ( antiAlias )
								graphics.SmoothingMode = origSmoothingMode;
						}
						
						// If draw cache is not provided then dispose hatch brush
						//
						if ( null == drawCache )
						{
							hatchBrush.Dispose();
							hatchBrush = null;
						}
					}
				}					
			}
			else // is gradient drawing method is true
			{
				// For gradients the bounds become the image-background rectangle of the control
				// for its alignment, Relative by default, so one gradient can span a larger area
				// than this path. With no control, the bounds stay as the path bounds.
				GetImageBackgroundRect( control, appearanceData.BackGradientAlignment, ref bounds );
				ResolveGradientColors( graphics, drawCache, ref color1, ref color2 );
				
				// draw gradient..
				//
				br1 = br2 = null;

				// Setup the destination points for the gradient sizes
				//
				Rectangle RC = bounds;
				Rectangle RC2 = Rectangle.Empty;

				GraphicsPath gp = null;

				// The loop runs once for most styles. For WithGlass styles it runs twice: the
				// first pass draws the base gradient and sets drawVistaGlassOverlay, and the
				// second draws the glass overlay with the colors and style rewritten by
				// PrepareForVistaGlassOverlay.
				for ( bool drawVistaGlassOverlay = false; ; )
				{
					if ( antiAlias )
						graphics.SmoothingMode = SmoothingMode.AntiAlias;

					try
					{
						// Returning here still runs the finally block, so any partly built brushes
						// and the smoothing mode are handled.
						if ( ! GetGradientBrushes( ref bounds, ref color1, ref color2, gradientStyle, 
							ref br1, ref br2, ref RC, ref RC2, ref gp, ref drawVistaGlassOverlay ) )
							return;
						
						// Set the blend if it's been passed in.
						//
						LinearGradientBrush linearGradientBrush = br1 as LinearGradientBrush;
						// A caller-supplied Blend replaces the brush's own blend on any linear
						// br1, including the blend computed for glass styles.
						if ( null != linearGradientBrush && null != blend )
							linearGradientBrush.Blend = blend;

						graphics.FillPath( br1, path );
					
						// The overlay brush is painted over the whole path after the main
						// gradient.
						if ( br2 != null )
							graphics.FillPath( br2, path );
					}
					finally
					{
						// Gradient brushes and paths are always created fresh by
						// GetGradientBrushes, so they are disposed whether or not a draw cache was
						// given.
						if ( br1 != null )
							br1.Dispose();

						if (br2 != null)
							br2.Dispose();

						if ( null != gp )
							gp.Dispose( );

						if ( antiAlias )
							graphics.SmoothingMode = origSmoothingMode;
					}

					// The glass overlay is rendered in a second pass with the matching glass gradient style.
					// 
					if ( ! drawVistaGlassOverlay )
						break;
					
					if ( ! PrepareForVistaGlassOverlay( ref color1, ref color2, ref gradientStyle, ref drawVistaGlassOverlay ) )
						break;
				}// end of for loop
			}
		}

		#endregion // DrawBackColor

		#region DrawImageBackground

		/// <summary>
		/// Paints the appearance's background image into path. It does nothing without an image or
		/// in monochrome mode. Drawing is clipped to relativeRect, and the earlier clip is put back
		/// afterward. Tiled fills with the image directly. Centered and Stretched first render into
		/// an offscreen bitmap through DrawImage and then fill with a clamped texture of that
		/// bitmap.
		/// </summary>
		internal static void DrawImageBackground( 
			Graphics g, ref AppearanceData appearanceData, AlphaBlendMode alphaMode, GraphicsPath path, Control control, Rectangle relativeRect,
			ImageAttributes imgAttributes, ColorRenderMode colorRenderMode, bool isEnabled, bool antiAlias )
		{
			if ( g == null )
				throw new ArgumentNullException( "g", Infragistics.Shared.SR.GetString("LE_ArgumentNullException_178") );

			Image imgBackground = appearanceData.GetImageBackground( isEnabled );
			if ( imgBackground == null )
				return;

			Size origImgSize = imgBackground.Size;

			// No background image is drawn in monochrome mode
			if ( colorRenderMode == ColorRenderMode.Monochrome )
				return;

			Rectangle boundsRelativeToForm = relativeRect;
			// The area the image is centered in or stretched over comes from the control and the
			// appearance's ImageBackgroundOrigin, which may differ from the clip rectangle.
			Rectangle boundsRelativeToImageBackgroundArea = GetImageBackgroundRect( control,
				relativeRect,
				appearanceData.ImageBackgroundOrigin );
			
			// Graphics.Clip returns a copy of the current clip, so it can be restored and disposed
			// at the end without touching live state.
			Region savedClip = g.Clip;
			g.IntersectClip( boundsRelativeToForm );
			
			// Determine whether the image needs to be tiled
			//
			bool tile = false;

			if ( appearanceData.ImageBackgroundStyle == ImageBackgroundStyle.Tiled )
			{
				tile = true;
			}
			else if ( appearanceData.ImageBackgroundStyle == ImageBackgroundStyle.Centered )
			{
				// For Centered, the target becomes an image-sized rectangle centered in the
				// background area.
				Rectangle r = new Rectangle( relativeRect.Left, relativeRect.Top, origImgSize.Width, origImgSize.Height );
				DrawUtility.AdjustHAlign( HAlign.Center, ref r, boundsRelativeToImageBackgroundArea );
				DrawUtility.AdjustVAlign( VAlign.Middle, ref r, boundsRelativeToImageBackgroundArea );
				boundsRelativeToImageBackgroundArea = r;
			}
			
			// Determine the image alpha
			//
			short alpha = (short)GetAlphaLevel( alphaMode, appearanceData.ImageBackgroundAlpha, appearanceData.AlphaLevel );

			Rectangle imageBounds = new Rectangle( System.Drawing.Point.Empty, origImgSize );
			ImageBackgroundStyle imageBackgroundStyle = appearanceData.ImageBackgroundStyle;
			// Default resolves to Tiled when no stretch margins are set, and to Stretched when any
			// are set.
			if ( ImageBackgroundStyle.Default == imageBackgroundStyle )
				imageBackgroundStyle = appearanceData.ImageBackgroundStretchMargins.IsEmpty
					? ImageBackgroundStyle.Tiled
					: ImageBackgroundStyle.Stretched;

			SmoothingMode origSmoothingMode = g.SmoothingMode;

			if ( antiAlias )
				g.SmoothingMode = SmoothingMode.AntiAlias;

			try
			{
				switch ( imageBackgroundStyle )
                {
					case ImageBackgroundStyle.Tiled:
					{
						using ( TextureBrush tb = new TextureBrush( imgBackground ) )
						{
							g.FillPath( tb, path );
						}

						break;
					}

					case ImageBackgroundStyle.Centered:
					{
						// Constructing the bitmap from the image at relativeRect's size gives an
						// offscreen surface of that size; it is cleared to transparent before the
						// centered image is drawn onto it.
						using ( Bitmap bmp = new Bitmap( imgBackground, relativeRect.Size.Width, relativeRect.Size.Height ) )
						{
							using ( Graphics gPrime = Graphics.FromImage( bmp ) )
							{
								gPrime.Clear( Color.Transparent );

								Rectangle centerR = new Rectangle( relativeRect.Left, relativeRect.Top, origImgSize.Width, origImgSize.Height );
								DrawUtility.AdjustHAlign( HAlign.Center, ref centerR, boundsRelativeToImageBackgroundArea );
								DrawUtility.AdjustVAlign( VAlign.Middle, ref centerR, boundsRelativeToImageBackgroundArea );

								DrawImage( gPrime, imgBackground, centerR,
									imageBounds, alpha, imgAttributes, tile, colorRenderMode, appearanceData.ImageBackgroundStretchMargins );

								Rectangle brushRect = new Rectangle( System.Drawing.Point.Empty, relativeRect.Size );
								using ( TextureBrush newBrush = new TextureBrush( bmp, brushRect, imgAttributes ) )
								{
									// Clamp stops the texture from repeating, so pixels outside
									// the bitmap get nothing from this brush.
									newBrush.WrapMode = WrapMode.Clamp;
									g.FillPath( newBrush, path );
								}
							}
						}

						break;
					}

					case ImageBackgroundStyle.Stretched:
					{
						// The bitmap matches the background area's size, and DrawImage stretches
						// the image into all of it while honoring ImageBackgroundStretchMargins.
						using ( Bitmap bmp = new Bitmap( imgBackground, boundsRelativeToImageBackgroundArea.Size.Width, boundsRelativeToImageBackgroundArea.Size.Height ) )
						{
							using ( Graphics gPrime = Graphics.FromImage( bmp ) )
							{
								Rectangle adjustedBNds = new Rectangle( System.Drawing.Point.Empty, boundsRelativeToImageBackgroundArea.Size );

								DrawImage( gPrime, imgBackground, adjustedBNds,
									imageBounds, alpha, imgAttributes, tile, colorRenderMode, appearanceData.ImageBackgroundStretchMargins );

								using ( TextureBrush newBrush = new TextureBrush( bmp, adjustedBNds, imgAttributes ) )
								{
									newBrush.WrapMode = WrapMode.Clamp;
									g.FillPath( newBrush, path );
								}
							}
						}

						break;
					}
				}
			}
			finally
			{
				if ( antiAlias )
					g.SmoothingMode = origSmoothingMode;
			}

			// The clip is restored only after the fill; the saved copy is then disposed, because
			// it was owned here.
			if ( savedClip != null )
			{
				g.Clip = savedClip;
				savedClip.Dispose( );
			}
		} 

		#endregion // DrawImageBackground

		#region DrawBorders

		/// <summary>
		/// Strokes path with a cached pen whose type comes from the border style; None and Default
		/// draw nothing. drawCache is dereferenced without a check, so it must not be null, and the
		/// pen stays owned by the cache.
		/// </summary>
		internal static void DrawBorders(
			Graphics gr, UIElementBorderStyle style, Color borderColor, GraphicsPath path, IDrawCache drawCache, bool antiAlias )
		{
			if (style == UIElementBorderStyle.None ||
				style ==  UIElementBorderStyle.Default)
				return;

			style = DrawUtility.AdjustBorderStyle( style, true );

			Pen pen = null;

			// Determine what type of border to draw
			//
			UIElementBorderStyle resolvedStyle = style;	
			// Most styles, including the rounded, etched, soft and two-color ones, are stroked
			// with a plain solid pen along the given path. Only Dotted, Dashed and Rounded4Thick
			// keep a pen type of their own.
			switch ( style )
			{
				case UIElementBorderStyle.Solid:
				case UIElementBorderStyle.Inset:
				case UIElementBorderStyle.Raised:
				case UIElementBorderStyle.InsetSoft:
				case UIElementBorderStyle.RaisedSoft:
				case UIElementBorderStyle.Etched:
				case UIElementBorderStyle.Rounded1:
				case UIElementBorderStyle.Rounded1Etched:
				case UIElementBorderStyle.Rounded4Etched:
				case UIElementBorderStyle.Rounded4:
				case UIElementBorderStyle.TwoColor:
				case UIElementBorderStyle.WindowsVista:
				case UIElementBorderStyle.Rounded3:
					resolvedStyle = UIElementBorderStyle.Solid;
					break;
				case UIElementBorderStyle.Dotted:
				case UIElementBorderStyle.Dashed:
				case UIElementBorderStyle.Rounded4Thick:
					resolvedStyle = style;
					break;
				default:
					resolvedStyle = UIElementBorderStyle.Solid;
					break;
			}
			
			switch ( resolvedStyle )
			{
				case UIElementBorderStyle.Solid:
					pen = drawCache.GetPen( DrawCache.PenType.Solid, borderColor );
					break;
				case UIElementBorderStyle.Rounded4Thick:
					pen = drawCache.GetPen( DrawCache.PenType.Thick, borderColor );
					break;
				case UIElementBorderStyle.Dashed:
					pen = drawCache.GetPen( DrawCache.PenType.Dashed, borderColor );
					break;
				case UIElementBorderStyle.Dotted:
					pen = drawCache.GetPen( DrawCache.PenType.Dotted, borderColor );
					break;
				default:
					pen = drawCache.GetPen( DrawCache.PenType.Solid, borderColor );
					break;
			}

			// Anti-aliasing applies only to this one DrawPath, and the finally block restores the
			// previous mode.
			SmoothingMode origSmoothingMode = gr.SmoothingMode;
			if ( antiAlias )
				gr.SmoothingMode = SmoothingMode.AntiAlias;

			try
			{
				gr.DrawPath( pen, path );
			}
			finally
			{
				if ( antiAlias )
					gr.SmoothingMode = origSmoothingMode;
			}
		}

		#endregion // DrawBorders

		#region ReplaceColor

		/// <summary>
		/// Short-hand for changing all occurrences of oldColor to newColor in image. This
		/// was created to be used from the Ultra Image Editor.
		/// </summary>
		/// <param name="image"></param>
		/// <param name="oldColor"></param>
		/// <param name="newColor"></param>
		public static void ReplaceColor( ref Bitmap image, Color oldColor, Color newColor )
		{
			// Colors are matched by their whole packed ToArgb value, alpha included, so a color
			// differing only in alpha is not replaced.
			int oldArgb = oldColor.ToArgb(), newArgb = newColor.ToArgb();

			int[,] intImage = Infragistics.Win.UltraImageEditor.UltraImageEditor.ConvertBitmapToIntMatrix( image );

			// The matrix is indexed [x, y], so the outer loop walks columns across the width and
			// the inner loop walks rows down the height.
			for ( int i = 0; i < image.Width; i++ )
			{
				for ( int j = 0; j < image.Height; j++ )
				{
					if ( oldArgb == intImage[i,j] )
						intImage[i,j] = newArgb;
				}
			}

			// A new bitmap replaces the caller's reference through ref; the bitmap it was built
			// from is not disposed here.
			image = Infragistics.Win.UltraImageEditor.UltraImageEditor.ConvertIntMatrixToBitmap( intImage );
		}

		#endregion // ReplaceColor
	}
}
