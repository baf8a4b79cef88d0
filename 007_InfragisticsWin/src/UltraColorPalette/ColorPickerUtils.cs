/*
 * Shared color helpers for the palette: alpha blending onto a background, CMYK conversion both
 * ways, HLS conversion, darkening, parsing typed color names or hex codes, mapping a point to a
 * fraction of a track, and drawing the two-ring selector border. The only state is a per-thread
 * table of HTML color names, which GetColorFromString's lookup builds on first use.
 * GetPercentageFromPoint uses NormalizePercentage to keep its result in 0–1, which callers such as
 * the alpha trackbar then scale into channel values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using Infragistics.Shared;

namespace Infragistics.Win.UltraColorPalette
{
	#region ColorPickerUtils Class

	internal static class ColorPickerUtils
	{
		/// <summary>
		/// ThreadStatic gives each thread its own lazily built table, so the null check and fill in
		/// HtmlColorsDictionary need no locking; each thread's first lookup pays the build cost.
		/// </summary>
		[ThreadStatic]
		private static Dictionary<string, Color> htmlColorsDictionary = null;

		/// <summary>
		/// Composites overlayColor over backgroundColor by weighting each channel by the overlay's
		/// alpha and its complement; the background's own alpha is not read. For overlay alpha 51
		/// (0.2), overlay red 255 and background red 100, red becomes 255*0.2 + 100*0.8 = 131 after
		/// truncation.
		/// </summary>
		public static Color AlphaBlend(Color backgroundColor, Color overlayColor)
		{
			float overlayColorAlphaPercentage = overlayColor.A / 255f;
			float backgroundColorAlphaPercentage = 1 - overlayColorAlphaPercentage;

			System.Int32 red = (int)(overlayColor.R * overlayColorAlphaPercentage + backgroundColorAlphaPercentage * backgroundColor.R);
			System.Int32 green = (int)(overlayColor.G * overlayColorAlphaPercentage + backgroundColorAlphaPercentage * backgroundColor.G);
			System.Int32 blue = (int)(overlayColor.B * overlayColorAlphaPercentage + backgroundColorAlphaPercentage * backgroundColor.B);
			// The three-argument FromArgb sets alpha to 255; the weighted sums stay within 0–255
			// because the two weights add up to 1.
			return Color.FromArgb(red, green, blue);
		}

		/// <summary>
		/// Picks the focused or unfocused outer and inner colors from UltraColorPalette's static
		/// settings and hands them to the overload below.
		/// </summary>
		internal static void DrawSelectorBorders(Graphics g, Rectangle rect, bool focused, bool circle)
		{
			Color outerBorderColor = focused
				? UltraColorPalette.SelectorOuterBorderColorFocused
				: UltraColorPalette.SelectorOuterBorderColor;

			Color innerBorderColor = focused
				? UltraColorPalette.SelectorInnerBorderColorFocused
				: UltraColorPalette.SelectorInnerBorderColor;

			DrawSelectorBorders(g, rect, outerBorderColor, innerBorderColor, circle);
		}

		/// <summary>
		/// Draws the selector as two concentric antialiased ellipses, outer then inner, and draws
		/// nothing when circle is false. The caller's Graphics state is saved first and restored in
		/// finally so the antialiasing change does not leak, and both pens are disposed even if
		/// drawing throws.
		/// </summary>
		internal static void DrawSelectorBorders(Graphics g, Rectangle rect, Color outerBorderColor, Color innerBorderColor, bool circle)
		{
			Pen outerBorderPen = null;
			Pen innerBorderPen = null;
			GraphicsState state = g.Save();
			try
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;

				#region Border drawing code

				Rectangle paintRect = rect;
				outerBorderPen = new Pen(outerBorderColor);
				innerBorderPen = new Pen(innerBorderColor);

				if (circle)
				{
					// DrawEllipse strokes a rectangle of width w across w + 1 pixels, so shrinking
					// by one keeps the outer ring inside rect; a 20x20 thumb is outlined with a
					// 19x19 ellipse.
					paintRect.Width--;
					paintRect.Height--;

					g.DrawEllipse(outerBorderPen, paintRect);
					// Inflate(-1, -1) moves every side in by one pixel, so the inner ring sits
					// just inside the outer one: 19x19 at (0,0) becomes 17x17 at (1,1).
					paintRect.Inflate(-1, -1);
					g.DrawEllipse(innerBorderPen, paintRect);
				}


				#endregion

			}
			finally
			{
				g.Restore(state);
				if (outerBorderPen != null)
				{
					outerBorderPen.Dispose();
				}
				if (innerBorderPen != null)
				{
					innerBorderPen.Dispose();
				}
			}
		}

		/// <summary>
		/// Splits the RGB channels into CMYK fractions in 0–1: key is one minus the largest
		/// channel, and each of C, M, Y is its channel's remaining gap rescaled by 1 - key. For
		/// RGB(255, 128, 0): key 0, cyan 0, magenta (1 - 0.502) / 1 ≈ 0.498, yellow 1. Alpha is
		/// ignored.
		/// </summary>
		internal static void GetCMYK(Color color, out double c, out double m, out double y, out double k)
		{
			// http://www.codeproject.com/Articles/19045/Manipulating-colors-in-NET-Part

			double red = color.R / 255d;
			double green = color.G / 255d;
			double blue = color.B / 255d;
			double black = 1.0 - Math.Max(Math.Max(red, green), blue);
			
			double cyan = (1.0 - red - black) / (1.0 - black);
			double magenta = (1.0 - green - black) / (1.0 - black);
			double yellow = (1.0 - blue - black) / (1.0 - black);

			c = cyan;
			m = magenta;
			y = yellow;
			k = black;
		}

		/// <summary>
		/// Computes the same values as GetCMYK and returns the one named by colorComponent; Red,
		/// Green, Blue, Hue, Saturation, Luminance and Alpha throw ArgumentOutOfRangeException, and
		/// any other value falls to the default and returns 0.
		/// </summary>
		internal static double GetCMYKComponent(Color color, ColorComponent colorComponent)
		{
			// http://www.codeproject.com/Articles/19045/Manipulating-colors-in-NET-Part

			double red = color.R / 255d;
			double green = color.G / 255d;
			double blue = color.B / 255d;
			double black = 1.0 - Math.Max(Math.Max(red, green), blue);

			// For pure black every channel is 0, so key is 1 and each division here is 0 / 0,
			// giving NaN; the checks below turn the result into (0, 0, 0, 1).
			double cyan = (1.0 - red - black) / (1.0 - black);
			double magenta = (1.0 - green - black) / (1.0 - black);
			double yellow = (1.0 - blue - black) / (1.0 - black);

			// Fix the weird cmyk values when color is black or white.
			if (Double.IsNaN(cyan)) cyan = 0;
			if (Double.IsNaN(magenta)) magenta = 0;
			if (Double.IsNaN(yellow)) yellow = 0;
			if (Double.IsNaN(black)) black = 0;

			switch (colorComponent)
			{
				case ColorComponent.Red:
				case ColorComponent.Green:
				case ColorComponent.Blue:
				case ColorComponent.Hue:
				case ColorComponent.Saturation:
				case ColorComponent.Luminance:
				case ColorComponent.Alpha:
					throw new ArgumentOutOfRangeException();

				case ColorComponent.Cyan:
					return cyan;

				case ColorComponent.Magenta:
					return magenta;

				case ColorComponent.Yellow:
					return yellow;

				case ColorComponent.Key:
					return black;

				default:
					return 0;
			}
		}

		/// <summary>
		/// Rebuilds RGB from CMYK: each channel is 255 scaled by the complement of its ink and of
		/// key, truncated to a byte, with full alpha. C 0, M 1, Y 1, K 0 gives RGB(255, 0, 0); K
		/// 0.5 alone gives (127, 127, 127). Inputs are expected in 0–1.
		/// </summary>
		internal static Color GetColor(double cyan, double magenta, double yellow, double key)
		{
			byte red = (byte)(255d * (1d - cyan) * (1d - key));
			byte green = (byte)(255d * (1d - magenta) * (1d - key));
			byte blue = (byte)(255d * (1d - yellow) * (1d - key));
			return Color.FromArgb(red, green, blue);
		}

		/// <summary>
		/// Passes its arguments straight to XPItemColor.ColorFromHLS; the parameter order is hue,
		/// luminance, saturation, not hue, saturation, luminance.
		/// </summary>
		internal static Color GetColor(float hue, float luminance, float saturation)
		{
			return XPItemColor.ColorFromHLS(hue, luminance, saturation);
		}

		/// <summary>
		/// Turns typed text into a color, returning null when it is neither a listed color name nor
		/// a hex code. The text must not be null, since Trim is called on it first.
		/// </summary>
		internal static System.Nullable<Color> GetColorFromString(string colorString)
		{
			System.Nullable<Color> color = null;
			// Trimming, upper-casing and dropping inner spaces bring the text to the dictionary's
			// key form, so " Light Blue " becomes "LIGHTBLUE" and matches.
			colorString = colorString.Trim().ToUpper();
			colorString = colorString.Replace(" ", string.Empty);
			bool isHtmlColor = HtmlColorsDictionary.TryGetValue(colorString, out Color htmlColor);
			if (isHtmlColor)
			{
				return htmlColor;
			}

			// Falls back to hex: "#ff8000" and "ff8000" both become "#FF8000" and go to
			// ColorTranslator.FromHtml.
			bool isHexadecimal = IsHexadecimal(colorString, out string hexadecimalString);
			if (isHexadecimal)
			{
				try
				{
					// FromHtml can throw on text it does not accept; the empty catch leaves color
					// null so the method ends by returning null instead of propagating.
					color = ColorTranslator.FromHtml(hexadecimalString);
				}
				catch { }
				if (color != null)
				{
					return color;
				}
			}

			return null;
		}

		/// <summary>
		/// Keeps hue and saturation and scales brightness by percentageBrightness before rebuilding
		/// through ColorFromHLS; with the default 0.9, brightness 0.5 becomes 0.45.
		/// </summary>
		public static Color GetDarkerColor(Color color, float percentageBrightness = 0.9f)
		{
			//DarkerColor = 0.9 * OriginalColorBrightness

			float hue = color.GetHue();
			float brightness = color.GetBrightness() * percentageBrightness;
			float saturation = color.GetSaturation();
			var newColor = XPItemColor.ColorFromHLS(hue, brightness, saturation);
			return newColor;
		}

		/// <summary>
		/// Returns how far p lies along rect on one axis as a fraction: X from Left over Width when
		/// horizontal, otherwise Y from Top over Height. With Left 10 and Width 200, X 60 gives 50
		/// / 200 = 0.25; points before the start clamp to 0 and points past the end clamp to 1. The
		/// ref parameters are only read.
		/// </summary>
		internal static float GetPercentageFromPoint(ref System.Drawing.PointF p, ref RectangleF rect, bool horizontal)
		{
			float foperatingSize = horizontal ? p.X - rect.Left : p.Y - rect.Top;
			float opearatingTotalSize = horizontal ? rect.Width : rect.Height;
			float operatingPercent = foperatingSize / opearatingTotalSize;
			operatingPercent = NormalizePercentage(operatingPercent);
			return operatingPercent;
		}

		/// <summary>
		/// Builds on first access per thread a table from upper-case, space-free color names to the
		/// colors ColorTranslator.FromHtml resolves for them; keys must keep that form because
		/// GetColorFromString normalizes its input the same way before lookup.
		/// </summary>
		private static Dictionary<string, Color> HtmlColorsDictionary
		{
			get
			{
				if (htmlColorsDictionary == null)
				{
					htmlColorsDictionary = new Dictionary<string, Color>();
					// Each key must be distinct, since Dictionary.Add throws on a repeat and would
					// abort the build partway.
					htmlColorsDictionary.Add("RED", ColorTranslator.FromHtml("RED"));
					htmlColorsDictionary.Add("TAN", ColorTranslator.FromHtml("TAN"));
					htmlColorsDictionary.Add("AQUA", ColorTranslator.FromHtml("AQUA"));
					htmlColorsDictionary.Add("BLUE", ColorTranslator.FromHtml("BLUE"));
					htmlColorsDictionary.Add("CYAN", ColorTranslator.FromHtml("CYAN"));
					htmlColorsDictionary.Add("GOLD", ColorTranslator.FromHtml("GOLD"));
					htmlColorsDictionary.Add("GRAY", ColorTranslator.FromHtml("GRAY"));
					htmlColorsDictionary.Add("LIME", ColorTranslator.FromHtml("LIME"));
					htmlColorsDictionary.Add("NAVY", ColorTranslator.FromHtml("NAVY"));
					htmlColorsDictionary.Add("PERU", ColorTranslator.FromHtml("PERU"));
					htmlColorsDictionary.Add("PINK", ColorTranslator.FromHtml("PINK"));
					htmlColorsDictionary.Add("PLUM", ColorTranslator.FromHtml("PLUM"));
					htmlColorsDictionary.Add("SNOW", ColorTranslator.FromHtml("SNOW"));
					htmlColorsDictionary.Add("TEAL", ColorTranslator.FromHtml("TEAL"));
					htmlColorsDictionary.Add("AZURE", ColorTranslator.FromHtml("AZURE"));
					htmlColorsDictionary.Add("BEIGE", ColorTranslator.FromHtml("BEIGE"));
					htmlColorsDictionary.Add("BLACK", ColorTranslator.FromHtml("BLACK"));
					htmlColorsDictionary.Add("BROWN", ColorTranslator.FromHtml("BROWN"));
					htmlColorsDictionary.Add("CORAL", ColorTranslator.FromHtml("CORAL"));
					htmlColorsDictionary.Add("GREEN", ColorTranslator.FromHtml("GREEN"));
					htmlColorsDictionary.Add("IVORY", ColorTranslator.FromHtml("IVORY"));
					htmlColorsDictionary.Add("KHAKI", ColorTranslator.FromHtml("KHAKI"));
					htmlColorsDictionary.Add("LINEN", ColorTranslator.FromHtml("LINEN"));
					htmlColorsDictionary.Add("OLIVE", ColorTranslator.FromHtml("OLIVE"));
					htmlColorsDictionary.Add("WHEAT", ColorTranslator.FromHtml("WHEAT"));
					htmlColorsDictionary.Add("WHITE", ColorTranslator.FromHtml("WHITE"));
					htmlColorsDictionary.Add("MAROON", ColorTranslator.FromHtml("MAROON"));
					htmlColorsDictionary.Add("ORANGE", ColorTranslator.FromHtml("ORANGE"));
					htmlColorsDictionary.Add("ORCHID", ColorTranslator.FromHtml("ORCHID"));
					htmlColorsDictionary.Add("PURPLE", ColorTranslator.FromHtml("PURPLE"));
					htmlColorsDictionary.Add("SALMON", ColorTranslator.FromHtml("SALMON"));
					htmlColorsDictionary.Add("SIENNA", ColorTranslator.FromHtml("SIENNA"));
					htmlColorsDictionary.Add("SILVER", ColorTranslator.FromHtml("SILVER"));
					htmlColorsDictionary.Add("TOMATO", ColorTranslator.FromHtml("TOMATO"));
					htmlColorsDictionary.Add("VIOLET", ColorTranslator.FromHtml("VIOLET"));
					htmlColorsDictionary.Add("YELLOW", ColorTranslator.FromHtml("YELLOW"));
					htmlColorsDictionary.Add("INDIGO", ColorTranslator.FromHtml("INDIGO"));
					htmlColorsDictionary.Add("BISQUE", ColorTranslator.FromHtml("BISQUE"));
					htmlColorsDictionary.Add("CRIMSON", ColorTranslator.FromHtml("CRIMSON"));
					htmlColorsDictionary.Add("DARKRED", ColorTranslator.FromHtml("DARKRED"));
					htmlColorsDictionary.Add("DIMGRAY", ColorTranslator.FromHtml("DIMGRAY"));
					htmlColorsDictionary.Add("FUCHSIA", ColorTranslator.FromHtml("FUCHSIA"));
					htmlColorsDictionary.Add("HOTPINK", ColorTranslator.FromHtml("HOTPINK"));
					htmlColorsDictionary.Add("MAGENTA", ColorTranslator.FromHtml("MAGENTA"));
					htmlColorsDictionary.Add("THISTLE", ColorTranslator.FromHtml("THISTLE"));
					htmlColorsDictionary.Add("SKYBLUE", ColorTranslator.FromHtml("SKYBLUE"));
					htmlColorsDictionary.Add("OLDLACE", ColorTranslator.FromHtml("OLDLACE"));
					htmlColorsDictionary.Add("HONEYDEW", ColorTranslator.FromHtml("HONEYDEW"));
					htmlColorsDictionary.Add("DARKBLUE", ColorTranslator.FromHtml("DARKBLUE"));
					htmlColorsDictionary.Add("DARKCYAN", ColorTranslator.FromHtml("DARKCYAN"));
					htmlColorsDictionary.Add("DARKGRAY", ColorTranslator.FromHtml("DARKGRAY"));
					htmlColorsDictionary.Add("DEEPPINK", ColorTranslator.FromHtml("DEEPPINK"));
					htmlColorsDictionary.Add("CORNSILK", ColorTranslator.FromHtml("CORNSILK"));
					htmlColorsDictionary.Add("SEAGREEN", ColorTranslator.FromHtml("SEAGREEN"));
					htmlColorsDictionary.Add("SEASHELL", ColorTranslator.FromHtml("SEASHELL"));
					htmlColorsDictionary.Add("MOCCASIN", ColorTranslator.FromHtml("MOCCASIN"));
					htmlColorsDictionary.Add("LAVENDER", ColorTranslator.FromHtml("LAVENDER"));
					htmlColorsDictionary.Add("ALICEBLUE", ColorTranslator.FromHtml("ALICEBLUE"));
					htmlColorsDictionary.Add("BURLYWOOD", ColorTranslator.FromHtml("BURLYWOOD"));
					htmlColorsDictionary.Add("CADETBLUE", ColorTranslator.FromHtml("CADETBLUE"));
					htmlColorsDictionary.Add("CHOCOLATE", ColorTranslator.FromHtml("CHOCOLATE"));
					htmlColorsDictionary.Add("DARKGREEN", ColorTranslator.FromHtml("DARKGREEN"));
					htmlColorsDictionary.Add("DARKKHAKI", ColorTranslator.FromHtml("DARKKHAKI"));
					htmlColorsDictionary.Add("FIREBRICK", ColorTranslator.FromHtml("FIREBRICK"));
					htmlColorsDictionary.Add("GAINSBORO", ColorTranslator.FromHtml("GAINSBORO"));
					htmlColorsDictionary.Add("GOLDENROD", ColorTranslator.FromHtml("GOLDENROD"));
					htmlColorsDictionary.Add("INDIANRED", ColorTranslator.FromHtml("INDIANRED"));
					htmlColorsDictionary.Add("LAWNGREEN", ColorTranslator.FromHtml("LAWNGREEN"));
					htmlColorsDictionary.Add("LIGHTBLUE", ColorTranslator.FromHtml("LIGHTBLUE"));
					htmlColorsDictionary.Add("LIGHTCYAN", ColorTranslator.FromHtml("LIGHTCYAN"));
					htmlColorsDictionary.Add("LIGHTGRAY", ColorTranslator.FromHtml("LIGHTGRAY"));
					// Both spellings, LIGHTGRAY and LIGHTGREY, are separate keys, so either typed
					// form resolves.
					htmlColorsDictionary.Add("LIGHTGREY", ColorTranslator.FromHtml("LIGHTGREY"));
					htmlColorsDictionary.Add("LIGHTPINK", ColorTranslator.FromHtml("LIGHTPINK"));
					htmlColorsDictionary.Add("LIMEGREEN", ColorTranslator.FromHtml("LIMEGREEN"));
					htmlColorsDictionary.Add("MINTCREAM", ColorTranslator.FromHtml("MINTCREAM"));
					htmlColorsDictionary.Add("MISTYROSE", ColorTranslator.FromHtml("MISTYROSE"));
					htmlColorsDictionary.Add("OLIVEDRAB", ColorTranslator.FromHtml("OLIVEDRAB"));
					htmlColorsDictionary.Add("ORANGERED", ColorTranslator.FromHtml("ORANGERED"));
					htmlColorsDictionary.Add("PALEGREEN", ColorTranslator.FromHtml("PALEGREEN"));
					htmlColorsDictionary.Add("PEACHPUFF", ColorTranslator.FromHtml("PEACHPUFF"));
					htmlColorsDictionary.Add("ROSYBROWN", ColorTranslator.FromHtml("ROSYBROWN"));
					htmlColorsDictionary.Add("ROYALBLUE", ColorTranslator.FromHtml("ROYALBLUE"));
					htmlColorsDictionary.Add("SLATEBLUE", ColorTranslator.FromHtml("SLATEBLUE"));
					htmlColorsDictionary.Add("SLATEGRAY", ColorTranslator.FromHtml("SLATEGRAY"));
					htmlColorsDictionary.Add("STEELBLUE", ColorTranslator.FromHtml("STEELBLUE"));
					htmlColorsDictionary.Add("TURQUOISE", ColorTranslator.FromHtml("TURQUOISE"));
					htmlColorsDictionary.Add("AQUAMARINE", ColorTranslator.FromHtml("AQUAMARINE"));
					htmlColorsDictionary.Add("BLUEVIOLET", ColorTranslator.FromHtml("BLUEVIOLET"));
					htmlColorsDictionary.Add("CHARTREUSE", ColorTranslator.FromHtml("CHARTREUSE"));
					htmlColorsDictionary.Add("DARKORANGE", ColorTranslator.FromHtml("DARKORANGE"));
					htmlColorsDictionary.Add("DARKORCHID", ColorTranslator.FromHtml("DARKORCHID"));
					htmlColorsDictionary.Add("DARKSALMON", ColorTranslator.FromHtml("DARKSALMON"));
					htmlColorsDictionary.Add("DARKVIOLET", ColorTranslator.FromHtml("DARKVIOLET"));
					htmlColorsDictionary.Add("DODGERBLUE", ColorTranslator.FromHtml("DODGERBLUE"));
					htmlColorsDictionary.Add("GHOSTWHITE", ColorTranslator.FromHtml("GHOSTWHITE"));
					htmlColorsDictionary.Add("LIGHTCORAL", ColorTranslator.FromHtml("LIGHTCORAL"));
					htmlColorsDictionary.Add("LIGHTGREEN", ColorTranslator.FromHtml("LIGHTGREEN"));
					htmlColorsDictionary.Add("MEDIUMBLUE", ColorTranslator.FromHtml("MEDIUMBLUE"));
					htmlColorsDictionary.Add("PAPAYAWHIP", ColorTranslator.FromHtml("PAPAYAWHIP"));
					htmlColorsDictionary.Add("POWDERBLUE", ColorTranslator.FromHtml("POWDERBLUE"));
					htmlColorsDictionary.Add("WHITESMOKE", ColorTranslator.FromHtml("WHITESMOKE"));
					htmlColorsDictionary.Add("SANDYBROWN", ColorTranslator.FromHtml("SANDYBROWN"));
					htmlColorsDictionary.Add("DARKMAGENTA", ColorTranslator.FromHtml("DARKMAGENTA"));
					htmlColorsDictionary.Add("DEEPSKYBLUE", ColorTranslator.FromHtml("DEEPSKYBLUE"));
					htmlColorsDictionary.Add("FLORALWHITE", ColorTranslator.FromHtml("FLORALWHITE"));
					htmlColorsDictionary.Add("FORESTGREEN", ColorTranslator.FromHtml("FORESTGREEN"));
					htmlColorsDictionary.Add("GREENYELLOW", ColorTranslator.FromHtml("GREENYELLOW"));
					htmlColorsDictionary.Add("NAVAJOWHITE", ColorTranslator.FromHtml("NAVAJOWHITE"));
					htmlColorsDictionary.Add("LIGHTSALMON", ColorTranslator.FromHtml("LIGHTSALMON"));
					htmlColorsDictionary.Add("LIGHTYELLOW", ColorTranslator.FromHtml("LIGHTYELLOW"));
					htmlColorsDictionary.Add("YELLOWGREEN", ColorTranslator.FromHtml("YELLOWGREEN"));
					htmlColorsDictionary.Add("TRANSPARENT", ColorTranslator.FromHtml("TRANSPARENT"));
					htmlColorsDictionary.Add("SADDLEBROWN", ColorTranslator.FromHtml("SADDLEBROWN"));
					htmlColorsDictionary.Add("SPRINGGREEN", ColorTranslator.FromHtml("SPRINGGREEN"));
					htmlColorsDictionary.Add("DARKSEAGREEN", ColorTranslator.FromHtml("DARKSEAGREEN"));
					htmlColorsDictionary.Add("ANTIQUEWHITE", ColorTranslator.FromHtml("ANTIQUEWHITE"));
					htmlColorsDictionary.Add("MEDIUMORCHID", ColorTranslator.FromHtml("MEDIUMORCHID"));
					htmlColorsDictionary.Add("MEDIUMPURPLE", ColorTranslator.FromHtml("MEDIUMPURPLE"));
					htmlColorsDictionary.Add("MIDNIGHTBLUE", ColorTranslator.FromHtml("MIDNIGHTBLUE"));
					htmlColorsDictionary.Add("LIGHTSKYBLUE", ColorTranslator.FromHtml("LIGHTSKYBLUE"));
					htmlColorsDictionary.Add("LEMONCHIFFON", ColorTranslator.FromHtml("LEMONCHIFFON"));
					htmlColorsDictionary.Add("PALEGOLDENROD", ColorTranslator.FromHtml("PALEGOLDENROD"));
					htmlColorsDictionary.Add("PALETURQUOISE", ColorTranslator.FromHtml("PALETURQUOISE"));
					htmlColorsDictionary.Add("PALEVIOLETRED", ColorTranslator.FromHtml("PALEVIOLETRED"));
					htmlColorsDictionary.Add("LIGHTSEAGREEN", ColorTranslator.FromHtml("LIGHTSEAGREEN"));
					htmlColorsDictionary.Add("LAVENDERBLUSH", ColorTranslator.FromHtml("LAVENDERBLUSH"));
					htmlColorsDictionary.Add("DARKSLATEBLUE", ColorTranslator.FromHtml("DARKSLATEBLUE"));
					htmlColorsDictionary.Add("DARKSLATEGRAY", ColorTranslator.FromHtml("DARKSLATEGRAY"));
					htmlColorsDictionary.Add("DARKGOLDENROD", ColorTranslator.FromHtml("DARKGOLDENROD"));
					htmlColorsDictionary.Add("DARKTURQUOISE", ColorTranslator.FromHtml("DARKTURQUOISE"));
					htmlColorsDictionary.Add("BLANCHEDALMOND", ColorTranslator.FromHtml("BLANCHEDALMOND"));
					htmlColorsDictionary.Add("CORNFLOWERBLUE", ColorTranslator.FromHtml("CORNFLOWERBLUE"));
					htmlColorsDictionary.Add("DARKOLIVEGREEN", ColorTranslator.FromHtml("DARKOLIVEGREEN"));
					htmlColorsDictionary.Add("MEDIUMSEAGREEN", ColorTranslator.FromHtml("MEDIUMSEAGREEN"));
					htmlColorsDictionary.Add("LIGHTSLATEGRAY", ColorTranslator.FromHtml("LIGHTSLATEGRAY"));
					htmlColorsDictionary.Add("LIGHTSTEELBLUE", ColorTranslator.FromHtml("LIGHTSTEELBLUE"));
					htmlColorsDictionary.Add("MEDIUMSLATEBLUE", ColorTranslator.FromHtml("MEDIUMSLATEBLUE"));
					htmlColorsDictionary.Add("MEDIUMTURQUOISE", ColorTranslator.FromHtml("MEDIUMTURQUOISE"));
					htmlColorsDictionary.Add("MEDIUMVIOLETRED", ColorTranslator.FromHtml("MEDIUMVIOLETRED"));
					htmlColorsDictionary.Add("MEDIUMAQUAMARINE", ColorTranslator.FromHtml("MEDIUMAQUAMARINE"));
					htmlColorsDictionary.Add("MEDIUMSPRINGGREEN", ColorTranslator.FromHtml("MEDIUMSPRINGGREEN"));
					htmlColorsDictionary.Add("LIGHTGOLDENRODYELLOW", ColorTranslator.FromHtml("LIGHTGOLDENRODYELLOW"));
				}
				return htmlColorsDictionary;
			}
		}

		/// <summary>
		/// Reports whether s, after dropping one leading '#', parses as a hexadecimal int.
		/// HexNumber parsing rejects empty text, non-hex characters and values too large for 32
		/// bits, so "#FF8000" passes and "#GG0000" fails.
		/// </summary>
		private static bool IsHexadecimal(string s, out string hexadecimalString)
		{
			bool containsPound = s.StartsWith("#");
			if (containsPound)
			{
				s = s.Substring(1);
			}
			string toparse = s;
			bool isHex = int.TryParse(toparse, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out _);
			// The '#' is put back whether or not one was typed, so FromHtml always receives the
			// #-prefixed form.
			hexadecimalString = $"#{s}";
			return isHex;
		}

		/// <summary>
		/// Clamps to the closed range 0–1: -0.3 becomes 0, 1.4 becomes 1, and values inside are
		/// returned unchanged.
		/// </summary>
		internal static float NormalizePercentage(float percent)
		{
			percent = Math.Min(Math.Max(percent, 0), 1);
			return percent;
		}
	}

	#endregion //ColorPickerUtils Class
}
