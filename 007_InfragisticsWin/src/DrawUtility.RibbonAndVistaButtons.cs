using System;
using System.Drawing;
using OverlayOrientation = System.Windows.Forms.Orientation;
using System.Drawing.Imaging;
using Infragistics.Shared;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabs;
using System.Runtime.InteropServices.ComTypes;
using System.Reflection.Emit;

namespace Infragistics.Win
{
	/// <summary>
	/// DrawUtility provides static helper methods for drawing.
	/// </summary>
	public partial class DrawUtility
	{
		/// <summary>
		/// Renders a linear gradient in the specified rectangle.
		/// </summary>
		/// <param name="rect">Rectangle in which to render a linear gradient.</param>
		/// <param name="orientation">The glow gradient's orientation.</param>
		/// <param name="g">Graphics object</param>
		/// <param name="innerColor">Color1</param>
		/// <param name="outerColor">Color2</param>
		/// <param name="circleTopPercentage">Circle top percentage.</param>
		/// <param name="innerGlowFalloffTabPercentage">Inner color falloff percentage.</param>
		/// <param name="outerGlowFalloffTabPercentage">Outer color falloff percentage.</param>
		public static void DrawGlowGradient(Rectangle rect, GlowOrientation orientation, Graphics g, Color innerColor, Color outerColor,
			int circleTopPercentage, int innerGlowFalloffTabPercentage, int outerGlowFalloffTabPercentage)
		{
			// The midpoint is truncated to whole pixels, so an odd width puts it on the left-hand
			// or upper pixel, e.g. Left 0 and Width 5 give 2.
			int middleX = rect.Left + (int)(0.5 * rect.Width);
			int middleY = rect.Top + (int)(0.5 * rect.Height);

			Point leftTop;
			Point rightTop;
			Point rightBottom;
			Point point3;
			switch (orientation)
			{
				case GlowOrientation.Bottom:
				default:
					leftTop = new Point(rect.Left, rect.Bottom);
					rightTop = new Point(rect.Right, rect.Bottom);
					// The arc apex sits circleTopPercentage of the height above the bottom edge,
					// e.g. Bottom 40, Height 40 and 50 give y 20.
					int y = rect.Bottom - (int)(rect.Height * (circleTopPercentage / 100m));
					// At 0 percent the apex would lie on the same line as the two edge corners,
					// and no circle passes through three points on one line. Moving it one pixel
					// inward keeps GetCircleCenter from dividing by zero.
					if (y == leftTop.Y)
						y--;
					point3 = new Point(middleX, y);
					// rightBottom is the middle of the glowing edge. Its distance from the centre
					// later marks where the rectangle's edge meets the falloff scale.
					rightBottom = new Point(middleX, rect.Bottom);
					break;
				case GlowOrientation.Left:
					leftTop = new Point(rect.Left, rect.Top);
					rightTop = new Point(rect.Left, rect.Bottom);
					// The same rule as the Bottom case, measured inward from the left edge along
					// the width.
					int x = rect.Left + (int)(rect.Width * (circleTopPercentage / 100m));
					// This nudge toward the inside keeps the three points off one line, as in the
					// Bottom case.
					if (x == leftTop.X)
						x++;
					point3 = new Point(x, middleY);
					rightBottom = new Point(rect.Left, middleY);
					break;
				case GlowOrientation.Right:
					leftTop = new Point(rect.Right, rect.Top);
					rightTop = new Point(rect.Right, rect.Bottom);
					// The distance is measured inward from the right edge, so the apex moves left
					// as the percentage grows.
					x = rect.Right - (int)(rect.Width * (circleTopPercentage / 100m));
					// The nudge goes left, toward the inside, so the apex cannot coincide with the
					// right edge.
					if (x == leftTop.X)
						x--;
					point3 = new Point(x, middleY);
					rightBottom = new Point(rect.Right, middleY);
					break;
				case GlowOrientation.Top:
					leftTop = new Point(rect.Left, rect.Top);
					rightTop = new Point(rect.Right, rect.Top);
					// The distance is measured downward from the top edge.
					y = rect.Top + (int)(rect.Height * (circleTopPercentage / 100m));
					// This nudge is downward for the same reason as in the other orientations.
					if (y == leftTop.Y)
						y++;
					point3 = new Point(middleX, y);
					rightBottom = new Point(middleX, rect.Top);
					break;
			}
			// The centre is that of the circle through both corners of the glowing edge and the
			// apex. For Bottom with a 100x40 rect at 50 percent, the points (0,40), (100,40) and
			// (50,20) give the centre (50,92) after truncation.
			Point circleCenter = GetCircleCenter(leftTop, rightTop, point3);

			double leftDiff, topDiff = Math.Pow(point3.X - circleCenter.X, 2);
			leftDiff = Math.Pow(point3.Y - circleCenter.Y, 2);
			// If either squared distance has overflowed to infinity, nothing is drawn.
			if (double.IsInfinity(topDiff) || double.IsInfinity(leftDiff))
				return;

			// Continuing the example, the radius is 92 - 20 = 72 pixels, truncated to an int.
			int radius = (int)Math.Sqrt(topDiff + leftDiff);
			// The circle grows only when the outer falloff exceeds 100 percent, so that a
			// threshold beyond the apex still falls inside the ellipse. For example, 150 percent
			// of 72 gives 108.
			int diameterInnerOuter = outerGlowFalloffTabPercentage > 100 ? (int)((decimal)radius * ((decimal)outerGlowFalloffTabPercentage / 100m)) : radius;
			Rectangle circleInnerOuter = new Rectangle(circleCenter.X - diameterInnerOuter, circleCenter.Y - diameterInnerOuter, diameterInnerOuter * 2, diameterInnerOuter * 2);
			topDiff = Math.Pow(rightBottom.X - circleCenter.X, 2);
			leftDiff = Math.Pow(rightBottom.Y - circleCenter.Y, 2);
			if (double.IsInfinity(topDiff) || double.IsInfinity(leftDiff))
				return;
			// In the example, the distance from (50,92) to (50,40) is 52, which is shorter than
			// the radius because the edge's midpoint is nearer the centre than the apex.
			double diameterOuterLengthAtPoint21 = Math.Sqrt(topDiff + leftDiff);

			// Calculate the last inner and first outer thresholds of the glow.
			//
			double innerRelativeDistance = (diameterOuterLengthAtPoint21 + innerGlowFalloffTabPercentage / 100f * (radius - diameterOuterLengthAtPoint21));
			// Each percentage interpolates between the edge distance (0 percent) and the radius
			// (100 percent). A 50 percent inner falloff in the example gives 52 + 0.5 * 20 = 62.
			double outerRelativeDistance = (diameterOuterLengthAtPoint21 + outerGlowFalloffTabPercentage / 100f * (radius - diameterOuterLengthAtPoint21));
			Single innerPosition = (Single)innerRelativeDistance / radius;
			// These turn distances into fractions of the radius, e.g. 62 / 72 ≈ 0.86. Both stay at
			// or below 1 only while the percentages stay at or below 100.
			Single outerPosition = (Single)outerRelativeDistance / radius;

			GraphicsPath gpql = new GraphicsPath();
			gpql.AddEllipse(circleInnerOuter);
			using (PathGradientBrush pgbql = new PathGradientBrush(gpql))
			{
				pgbql.CenterColor = innerColor;
				pgbql.CenterPoint = (PointF)circleCenter;
				pgbql.SurroundColors = new Color[] { outerColor };
				// A PathGradientBrush blend runs from the boundary (position 0) to the centre
				// point (position 1), so the positions are mirrored with 1 - x. Factor 0 means the
				// surround colour and factor 1 the centre colour. The result is solid outerColor
				// out to 1 - outerPosition, a ramp in between, and solid innerColor from 1 -
				// innerPosition inward.
				Blend blend = new Blend(4);
				blend.Positions[0] = 0;
				blend.Positions[1] = 1 - outerPosition;
				blend.Positions[2] = 1 - innerPosition;
				blend.Positions[3] = 1;
				blend.Factors[0] = 0;
				blend.Factors[1] = 0;
				blend.Factors[2] = 1;
				blend.Factors[3] = 1;
				pgbql.Blend = blend;
				// Only the part of the circle inside rect is filled, so a circle larger than the
				// rectangle cannot paint outside it.
				g.FillRectangle(pgbql, Rectangle.Intersect(rect, circleInnerOuter));
			}
		}

		/// <summary>
		/// This returns the centre of the circle through three points by intersecting the
		/// perpendicular bisectors of p1-p2 and p2-p3. k1 and k2 are the slopes of those two
		/// chords.
		/// </summary>
		private static Point GetCircleCenter(Point p1, Point p2, Point p3)
		{
			// Check to see if any of 3 points are vertical or horizontally aligned.
			// 
			if (p1.X == p2.X || p1.Y == p2.Y)
			{
				// A vertical p1-p2 chord would divide by zero in k1, and a horizontal one would
				// make k1 zero. Swapping p2 and p3 pairs p1 with the apex instead. For example,
				// (0,10), (10,10), (5,5) becomes (0,10), (5,5), (10,10).
				Point temp = p2;
				p2 = p3;
				p3 = temp;
			}
			if (p2.X == p3.X)
			{
				// A vertical p2-p3 chord would divide by zero in k2, so p1 and p2 swap to change
				// which chords are used.
				Point temp = p2;
				p2 = p1;
				p1 = temp;
			}

			decimal x1 = p1.X;
			decimal y1 = p1.Y;
			decimal x2 = p2.X;
			decimal y2 = p2.Y;
			decimal x3 = p3.X;
			decimal y3 = p3.Y;
			decimal k1 = (y2 - y1) / (x2 - x1);
			decimal k2 = (y3 - y2) / (x3 - x2);
			// Decimal arithmetic throws on division by zero instead of producing infinity, so the
			// two swaps above must leave k2 different from k1. In the worked order, k1 = -1 and k2
			// = 1 give x = (0 + 5 + 15) / 4 = 5.
			decimal x = (k1 * k2 * (y1 - y3) + k2 * (x1 + x2) - k1 * (x2 + x3)) / (2 * (k2 - k1));
			decimal y;
			// Whichever slope is non-zero provides the bisector for y. In the example, k1 = -1
			// gives y = 2.5 + 7.5 = 10, so the centre is (5,10), 5 pixels from each point.
			if (k1 != 0)
				y = -(x - (x1 + x2) / 2) / k1 + (y1 + y2) / 2;
			else
				y = -(x - (x2 + x3) / 2) / k2 + (y2 + y3) / 2;
			// The casts truncate toward zero, so the centre can be off by up to one pixel from the
			// exact value.
			return new Point((int)x, (int)y);
		}

		/// <summary>
		/// Checks to see if the button style given by buttonStyle is a hot tracking button style.
		/// </summary>
		/// <param name="buttonStyle">The value from the <see cref="UIElementButtonStyle"/> enum.</param>
		/// <returns>True if the button style is a hot tracking button style and false otherwise.</returns>
		public static bool IsHotTrackingButtonStyle( UIElementButtonStyle buttonStyle )
		{
			// Any style not listed here, including values added to the enum later, counts as not
			// hot-tracking.
			switch ( buttonStyle )
			{
				case UIElementButtonStyle.Button:
				case UIElementButtonStyle.ButtonSoft:
				case UIElementButtonStyle.Flat:
				case UIElementButtonStyle.Borderless:
				case UIElementButtonStyle.Button3D:
				case UIElementButtonStyle.Button3DOldStyle:
					return false;

				case UIElementButtonStyle.FlatBorderless:
				case UIElementButtonStyle.PopupSoft:
				case UIElementButtonStyle.PopupSoftBorderless:
				case UIElementButtonStyle.Popup:
				case UIElementButtonStyle.PopupBorderless:
				case UIElementButtonStyle.ButtonSoftExtended:
            	case UIElementButtonStyle.OfficeXPToolbarButton:
				case UIElementButtonStyle.WindowsXPCommandButton:
				case UIElementButtonStyle.Office2003ToolbarButton:
                case UIElementButtonStyle.VisualStudio2005Button:
				case UIElementButtonStyle.Office2007RibbonButton:
				case UIElementButtonStyle.Office2007ScrollbarButton:
				case UIElementButtonStyle.WindowsVistaToolbarButton:
				case UIElementButtonStyle.WindowsVistaButton:
				case UIElementButtonStyle.ScenicRibbonButton:
				case UIElementButtonStyle.ScenicRibbonScrollbarButton:
				case UIElementButtonStyle.Office2010Button:
				case UIElementButtonStyle.Office2010ScrollbarButton:
				case UIElementButtonStyle.Office2013Button:
				case UIElementButtonStyle.Office2013ScrollbarButton:
	            case UIElementButtonStyle.Windows8Button:
					return true;

				default:
					return false;
			}
		}

		#region CombineRgbColors

		/// <summary>
		/// Combines the specified colors. Percentages specify the weight of the respective color.
		/// <param name="color1">Color1.</param>
		/// <param name="percent1">Weight of color1.</param>
		/// <param name="color2">Color2.</param>
		/// <param name="percent2">Weight of color2.</param>
		/// <remarks>Percentages must have a value between 0 and 1, inclusive.</remarks>
		/// </summary>
		public static Color CombineRgbColors( Color color1, decimal percent1,
			Color color2, decimal percent2 )
		{
			return CombineRgbColors( color1, percent1, color2, percent2, Color.Empty, 0 );
		}

		/// <summary>
		/// Combines the specified colors. Percentages specify the weight of the respective color.
		/// </summary>
		/// <param name="color1">Color1.</param>
		/// <param name="percent1">Weight of color1.</param>
		/// <param name="color2">Color2.</param>
		/// <param name="percent2">Weight of color2.</param>
		/// <param name="color3">Color3.</param>
		/// <param name="percent3">Weight of color3.</param>
		/// <remarks>Percentages must have a value between 0 and 1, inclusive.</remarks>
		public static Color CombineRgbColors( Color color1, decimal percent1,
			Color color2, decimal percent2,
			Color color3, decimal percent3 )
		{
			// Each weight is clamped to 0..1, but the weights are not required to sum to 1. For
			// example, 0.6 and 0.6 of R 200 give 240, and larger sums are capped below.
			if ( percent1 < 0 ) percent1 = 0;
			else if ( percent1 > 1 ) percent1 = 1;

			if ( percent2 < 0 ) percent2 = 0;
			else if ( percent2 > 1 ) percent2 = 1;

			if ( percent3 < 0 ) percent3 = 0;
			else if ( percent3 > 1 ) percent3 = 1;

		    // Alpha is ignored, so the result is always fully opaque. Color.Empty has zero RGB, so
		    // the two-colour overload gets no contribution from its third term.
		    int red = ( int ) ( color1.R * percent1
		                        + color2.R * percent2
		                        + color3.R * percent3 );

		    int green = ( int ) ( color1.G * percent1
		                          + color2.G * percent2
		                          + color3.G * percent3 );

		    int blue = ( int ) ( color1.B * percent1
		                         + color2.B * percent2
		                         + color3.B * percent3 );

            // The clamping keeps Color.FromArgb from throwing when the combined weights push a
            // channel past 255.
            if ( red < 0 ) red = 0;
            else if ( red > 255 ) red = 255;

			if ( green < 0 ) green = 0;
			else if ( green > 255 ) green = 255;

			if ( blue < 0 ) blue = 0;
			else if ( blue > 255 ) blue = 255;

			return Color.FromArgb( red, green, blue );
		}
		#endregion

		#region DrawOffice2007RibbonButtonBorder

		/// <summary>Draws button borders for Office2007 Ribbon button.
		/// Note that the borders use background color and not the border color of the UI element.</summary>
		public static void DrawOffice2007RibbonButtonBorders(
			ref UIElementDrawParams drawParams,
			UIElementButtonState buttonState,
			bool enabled )
		{
			DrawOffice2007RibbonButtonBorders( ref drawParams, buttonState, enabled, Corners.All );
		}

		/// <summary>Draws round rect button borders for Office2007 Ribbon button.
		/// Note that the borders use background color and not the border color of the UI element.</summary>
		public static void DrawOffice2007RibbonButtonBorders(
			ref UIElementDrawParams drawParams,
			UIElementButtonState buttonState,
			bool enabled,
			Corners corners )
		{
			// MouseDown takes priority over the checked state, and the checked state over hover
			// alone.
			bool isSelected = ( buttonState & UIElementButtonState.StateButtonDown ) == UIElementButtonState.StateButtonDown;
			bool isPressed = ( buttonState & UIElementButtonState.MouseDown ) == UIElementButtonState.MouseDown;
			bool isHighlighted = ( buttonState & UIElementButtonState.MouseOver ) == UIElementButtonState.MouseOver;

			Color borderColorDark = Color.Empty, borderColorLight = Color.Empty, borderColorInner = Color.Empty;
			if ( isPressed )
			{
				borderColorDark = Office2007ColorTable.Colors.ButtonPressedBorderGradientDark;
				borderColorLight = Office2007ColorTable.Colors.ButtonPressedBorderGradientLight;
				borderColorInner = Office2007ColorTable.Colors.ButtonPressedBorderInner;
			}
			else if ( isSelected )
			{
				if ( isHighlighted )
				{
					borderColorDark = Office2007ColorTable.Colors.ButtonHighlightCheckedBorderGradientDark;
					borderColorLight = Office2007ColorTable.Colors.ButtonHighlightCheckedBorderGradientLight;
					borderColorInner = Office2007ColorTable.Colors.ButtonHighlightCheckedBorderInner;
				}
				else
				{
					borderColorDark = Office2007ColorTable.Colors.ButtonCheckedBorderGradientDark;
					borderColorLight = Office2007ColorTable.Colors.ButtonCheckedBorderGradientDark;
					borderColorInner = Office2007ColorTable.Colors.ButtonCheckedBorderInner;
				}
			}
			else if ( isHighlighted )
			{
				borderColorDark = Office2007ColorTable.Colors.ButtonHighlightBorderGradientDark;
				borderColorLight = Office2007ColorTable.Colors.ButtonHighlightBorderGradientLight;
				borderColorInner = Office2007ColorTable.Colors.ButtonHighlightBorderInner;
			}
			else
			{
				// With no state set the border is transparent, but any appearance colour below
				// still replaces it.
				borderColorDark = Color.Transparent;
				borderColorLight = Color.Transparent;
				borderColorInner = Color.Transparent;
			}

			// Appearance colours, when set, always override the colours chosen from the button
			// state.
			if ( !drawParams.AppearanceData.BorderColor3DBase.IsEmpty )
				borderColorInner = drawParams.AppearanceData.BorderColor3DBase;

			if ( !drawParams.AppearanceData.BorderColor.IsEmpty )
				borderColorDark = drawParams.AppearanceData.BorderColor;

			if ( !drawParams.AppearanceData.BorderColor2.IsEmpty )
				borderColorLight = drawParams.AppearanceData.BorderColor2;

			DrawOffice2007RibbonButtonBorders( ref drawParams, corners, borderColorDark, borderColorLight, borderColorInner );
		}

		/// <summary>Draws round rect button borders for Office2007 Ribbon button.
		/// Note that the borders use background color and not the border color of the UI element.</summary>
		public static void DrawOffice2007RibbonButtonBorders(
			ref UIElementDrawParams drawParams,
			Corners corners,
			Color borderColorDark,
			Color borderColorLight,
			Color borderColorInner )
		{
			LinearGradientBrush linearGradientBrush = null;
			Pen penInner = null;
			Pen penOuter = null;
			try
			{
				Rectangle rect = drawParams.ElementDrawingRect;
				// The outer border is a vertical gradient from dark at the top to light at the
				// bottom, across the full element rectangle.
				linearGradientBrush = new LinearGradientBrush(
					rect, borderColorDark, borderColorLight, LinearGradientMode.Vertical );

				penOuter = new Pen( linearGradientBrush );

				// This pen comes from the draw cache and is owned by it, so it is excluded from
				// the disposal below.
				penInner = drawParams.GetPen( DrawCache.PenType.Solid, borderColorInner );

				DrawOffice2007RibbonButtonBorders(
					drawParams.Graphics, rect, drawParams.InvalidRect, corners, penOuter, penInner );
			}
			finally
			{
				if ( penOuter != null ) penOuter.Dispose();
				if ( linearGradientBrush != null ) linearGradientBrush.Dispose();
				// The inner pen is cached, we don't need to dispose it.
			}
		}

		/// <summary>Draws round rect button borders for Office2007 Ribbon button.</summary>
		public static void DrawOffice2007RibbonButtonBorders(
			Graphics g,
			Rectangle rect,
			Rectangle invalidRect,
			Corners corners,
			Color borderColorDark,
			Color borderColorLight,
			Color borderColorInner )
		{
			// This early return is only reached through this overload. The drawParams overloads
			// draw even when every colour is transparent.
			if ( borderColorDark == Color.Transparent
				&& borderColorLight == Color.Transparent
				&& borderColorInner == Color.Transparent )
				return;

			LinearGradientBrush linearGradientBrush = null;
			Pen penInner = null;
			Pen penOuter = null;
			try
			{
				linearGradientBrush = new LinearGradientBrush(
					rect, borderColorDark, borderColorLight, LinearGradientMode.Vertical );
				penOuter = new Pen( linearGradientBrush );
				penInner = new Pen( borderColorInner );

				DrawOffice2007RibbonButtonBorders( g, rect, invalidRect, corners, penOuter, penInner );
			}
			finally
			{
				if ( penOuter != null ) penOuter.Dispose();
				if ( linearGradientBrush != null ) linearGradientBrush.Dispose();
				// Unlike the drawParams overload, this inner pen was created here, so it must be
				// disposed here.
				if ( penInner != null ) penInner.Dispose();
			}
		}

		/// <summary>Draws round rect button borders for Office2007 Ribbon button.</summary>
		public static void DrawOffice2007RibbonButtonBorders(
			Graphics g,
			Rectangle rect,
			Rectangle invalidRect,
			Corners roundedCorners,
			Pen outerPen,
			Pen innerPen )
		{
			DrawUtility.DrawRounded1Border( g, Border3DSide.All, outerPen, rect, invalidRect, roundedCorners, true );

			// draw the inner border
			Rectangle innerBorderRect = new Rectangle( rect.X + 1, rect.Y + 1, rect.Width - 3, rect.Height - 3 );
			g.DrawRectangle( innerPen, innerBorderRect );
		}

		#endregion // DrawOffice2007RibbonButtonBorder

		#region DrawScenicRibbonButtonBorder

		/// <summary>Draws button borders for Scenic Ribbon button.</summary>
		public static void DrawScenicRibbonButtonBorders(
			ref UIElementDrawParams drawParams,
			UIElementButtonState buttonState )
		{
			DrawScenicRibbonButtonBorders( ref drawParams, buttonState, Corners.All );
		}

		/// <summary>Draws button borders for Scenic Ribbon button.</summary>
		public static void DrawScenicRibbonButtonBorders(
			ref UIElementDrawParams drawParams,
			UIElementButtonState buttonState,
			Corners corners )
		{
			bool isSelected = ( buttonState & UIElementButtonState.StateButtonDown ) == UIElementButtonState.StateButtonDown;
			bool isPressed = ( buttonState & UIElementButtonState.MouseDown ) == UIElementButtonState.MouseDown;
			bool isHighlighted = ( buttonState & UIElementButtonState.MouseOver ) == UIElementButtonState.MouseOver;

			Color borderColor = Color.Empty;
			// The priority is the same as in the Office 2007 overload: pressed, then checked (with
			// or without hover), then hover.
			if ( isPressed )
				borderColor = ScenicRibbonColorTable.Colors.ButtonPressedBorderColor;
			else if ( isSelected )
			{
				if ( isHighlighted )
					borderColor = ScenicRibbonColorTable.Colors.ButtonHighlightCheckedBorderColor;
				else
					borderColor = ScenicRibbonColorTable.Colors.ButtonCheckedBorderColor;
			}
			else if ( isHighlighted )
				borderColor = ScenicRibbonColorTable.Colors.ButtonHighlightBorderColor;
			else
				borderColor = Color.Transparent;

			if ( !drawParams.AppearanceData.BorderColor.IsEmpty )
				borderColor = drawParams.AppearanceData.BorderColor;

			DrawScenicRibbonButtonBorders( ref drawParams, corners, borderColor );
		}

		/// <summary>Draws round rect button borders for Scenic Ribbon button.</summary>
		public static void DrawScenicRibbonButtonBorders(
			ref UIElementDrawParams drawParams,
			Corners corners,
			Color borderColor )
		{
			// The pen is cached by drawParams and is not disposed here.
			Pen pen = drawParams.GetPen( DrawCache.PenType.Solid, borderColor );

			DrawScenicRibbonButtonBorders( drawParams.Graphics, drawParams.ElementDrawingRect, drawParams.InvalidRect, corners, pen );
		}

		/// <summary>Draws round rect button borders for Scenic Ribbon button.</summary>
		public static void DrawScenicRibbonButtonBorders(
			Graphics g,
			Rectangle rect,
			Rectangle invalidRect,
			Corners corners,
			Color borderColor )
		{
			// A transparent colour draws nothing, so no pen is created.
			if ( borderColor == Color.Transparent )
				return;

			Pen pen = null;

			try
			{
				pen = new Pen( borderColor );

				DrawScenicRibbonButtonBorders( g, rect, invalidRect, corners, pen );
			}
			finally
			{
				if ( pen != null ) pen.Dispose();
			}
		}

		/// <summary>Draws round rect button borders for Scenic Ribbon button.</summary>
		public static void DrawScenicRibbonButtonBorders(
			Graphics g,
			Rectangle rect,
			Rectangle invalidRect,
			Corners roundedCorners,
			Pen pen )
		{
			DrawRounded1Border( g, Border3DSide.All, pen, rect, invalidRect, roundedCorners, true );
		}

		internal static bool UseThemedTextRendering( GdiDrawStringFlags flags )
		{
			return 0 != ( flags & GdiDrawStringFlags.Themed )
				|| 0 != ( flags & GdiDrawStringFlags.ThemedWithGlow );
		}

		#endregion // DrawScenicRibbonButtonBorders

		/// <summary>
		/// Converts an icon to a bitmap.
		/// </summary>
		/// <param name="icon">Icon to convert.</param>
		/// <returns>Bitmap with the icon drawn on it.</returns>
		public static Bitmap IconToBitmap( Icon icon )
		{
			// Icon.ToBitmap returns a bitmap that doesn't have transparent pixels in it. Therefore calling
			// MakeTransparent on the bitmap messes it up.
			//
			return icon.ToBitmap( );
		}

		/// <summary>
		/// Converts an icon to a bitmap using Icon.ToBitmap.
		/// </summary>
		private static Bitmap IconToBitmapUnsafe( Icon icon, bool throwExceptions )
		{
			return icon.ToBitmap( );
		}

		/// <summary>
		/// Gets resolution of the screen in dots per inch.
		/// </summary>
		public static SizeF ScreenDpi
		{
			get
			{
				// SizeF.Empty marks the value as not yet read. SystemEvents_UserPreferenceChanged
				// sets it back so the next read queries the screen again.
				if ( screenDpi.IsEmpty )
				{
					// Fall back to the resolution of a bitmap's graphics when getting the screen's DC
					// throws a security exception.
					//
					IntPtr hwnd = IntPtr.Zero;
					IntPtr screenDC = IntPtr.Zero;
					try
					{
						hwnd = NativeWindowMethods.GetDesktopWindow();
						screenDC = NativeWindowMethods.GetDC( hwnd );
						// LOGPIXELSX and LOGPIXELSY give the logical DPI, which is typically 96 at
						// 100 percent scaling.
						int dpix = NativeWindowMethods.GetDeviceCaps(screenDC, NativeWindowMethods.LOGPIXELSX);
						int dpiy = NativeWindowMethods.GetDeviceCaps(screenDC, NativeWindowMethods.LOGPIXELSY);
						screenDpi = new SizeF( dpix, dpiy );
					}
					catch( System.Security.SecurityException )
					{
						Bitmap handle = new Bitmap( 1, 1 );
						Graphics g = Graphics.FromImage( handle );
						screenDpi = new SizeF( g.DpiX, g.DpiY );
						handle.Dispose();
					}
					finally
					{
						// The DC is released only if it was obtained, so a failure before GetDC
						// does not release a null handle.
						if ( screenDC != IntPtr.Zero )
						{
							NativeWindowMethods.ReleaseDC( hwnd, screenDC );
						}
					}
				}

				return screenDpi;
			}
		}

		/// <summary>
		/// Gets ratio of resolution to the standard.
		/// </summary>
		public static float ScalingFactor
		{
			get
			{
				// -1 marks the factor as not yet computed, and a General preference change resets
				// it.
				if ( scalingFactor == -1 )
				{
					// A DPI-aware process already sees physical pixels, so no correction is
					// applied.
					if ( NativeWindowMethods.IsDpiAware( ) )
					{
						scalingFactor = 1.0f;
						return scalingFactor;
					}

					Graphics graphics = Graphics.FromHwnd( System.IntPtr.Zero );

					try
					{
						// Retrieve the device context the display.
						//
						IntPtr screenDispalyDC = graphics.GetHdc( );
	
						// VERTRES (10) is the logical vertical resolution, DESKTOPVERTRES (117) the physical one.
						int verticalResolution = NativeWindowMethods.GetDeviceCaps(screenDispalyDC, 10);
						// For example, a physical height of 1080 over a logical height of 864
						// gives a factor of 1.25.
						int desktopVerticalResolution = NativeWindowMethods.GetDeviceCaps(screenDispalyDC, 117);

						// compute the scaling factor as the ratio of the physical to the logical resolution.
						//
						scalingFactor = (float)desktopVerticalResolution / (float)verticalResolution;	
					}
					finally
					{
						graphics.ReleaseHdc( );
					}
				}

				return scalingFactor;
			}
		}

		// In .NET 3.5 SP1, when they call GetDeviceCaps() to get the results, it's always == 96
		// for graphics presenters (e.g. the screen, a printer), but != 96 for rendering (e.g. a metafile)
		// 
		/// <summary>
		/// Gets ratio of resolution to the standard.
		/// </summary>
		public static float DpiAwareScalingFactor
		{
			get
			{
				// -1 means not yet computed. The preference-change handler does not reset this
				// value, so it is computed only once per process.
				if ( dpiAwareScalingFactor == -1 )
				{
					using ( Bitmap bmp = new Bitmap(1,1) )
					using ( Graphics graphics = Graphics.FromImage(bmp) )
					{
						// The factor is measured against 96 DPI, e.g. 144 DPI gives 1.5.
						dpiAwareScalingFactor = graphics.DpiX / 96;
					}
				}

				return dpiAwareScalingFactor;
			}
		}

		/// <summary>
		/// Converts float from pixels to points.
		/// </summary>
		public static float PixelsToPoints(float pixels, bool horizontal)
		{
			float dpi = horizontal? DrawUtility.ScreenDpi.Width : DrawUtility.ScreenDpi.Width;
			// A point is 1/72 inch, so at 96 DPI 16 pixels are 12 points.
			return pixels/dpi*72f;
		}

		/// <summary>
		/// Converts float from points to pixels.
		/// </summary>
		public static float PointsToPixels(float points, bool horizontal)
		{
			float dpi = horizontal? DrawUtility.ScreenDpi.Width : DrawUtility.ScreenDpi.Width;
			// At 96 DPI, 12 points are 16 pixels.
			return points/72f*dpi;
		}

		// Hooks SystemEvents.UserPreferenceChanged so we get notified when the user preferences
		// change that would affect the screen dpi.
		// 
		private static void InitUserPreferenceChanged( )
		{
			// The handler stays attached to a static event and is never removed here.
			Microsoft.Win32.SystemEvents.UserPreferenceChanged += new Microsoft.Win32.UserPreferenceChangedEventHandler( SystemEvents_UserPreferenceChanged );
		}

		private static void SystemEvents_UserPreferenceChanged( object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e )
		{
			// Only the General category clears the cached values. Other categories leave the DPI
			// and scaling factor as they are.
			if ( e.Category == Microsoft.Win32.UserPreferenceCategory.General )
			{
				// Clear the DrawUtility.ScreenDpi when the user preferences change (ex. Control Panel Display).
				// 
				screenDpi = System.Drawing.SizeF.Empty;
				scalingFactor = -1;
			}
		}

		#region DrawWindowsVistaToolbarButtonBorders

		/// <summary>
		/// Draws border for a toolbar button in Windows Vista theme according
		/// to the properties specified on the UIElement.
		/// </summary>
		public static void DrawWindowsVistaToolbarButtonBorders( ref UIElementDrawParams drawParams )
		{
			DrawUtility.DrawWindowsVistaToolbarButtonBorders( ref drawParams, Corners.All );
		}

		/// <summary>
		/// Draws border for a toolbar button in Windows Vista theme according
		/// to the properties specified on the UIElement.
		/// </summary>
		public static void DrawWindowsVistaToolbarButtonBorders( ref UIElementDrawParams drawParams, Corners corners )
		{
			DrawUtility.DrawWindowsVistaToolbarButtonBorders( ref drawParams, corners,
				drawParams.AppearanceData.BorderColor, drawParams.AppearanceData.BorderColor2 );
		}

		/// <summary>
		/// Draws border for a toolbar button in Windows Vista theme according
		/// to the properties specified on the UIElement.
		/// </summary>
		public static void DrawWindowsVistaToolbarButtonBorders( ref UIElementDrawParams drawParams, Corners corners,
			Color borderColorOuter, Color borderColorInner )
		{
			Pen penInner = null;
			Pen penOuter = null;
			Graphics gr = drawParams.Graphics;
			Rectangle rect = drawParams.ElementDrawingRect;
			Rectangle invalidRect = drawParams.InvalidRect;

			try
			{
				// The outer pen is created here and disposed below. The inner pen belongs to the
				// draw cache.
				penOuter = new Pen( borderColorOuter );

				// Use the pens cache for the inner pen instead of allocating a new one.
				// 
				penInner = drawParams.GetPen( DrawCache.PenType.Solid, borderColorInner );

				DrawUtility.DrawWindowsVistaToolbarButtonBorders( gr, rect, invalidRect, corners, penOuter, penInner );
			}
			finally
			{
				if ( penOuter != null )
					penOuter.Dispose( );
			}
		}

		/// <summary>
		/// Draws border for a toolbar button in Windows Vista theme.
		/// </summary>
		public static void DrawWindowsVistaToolbarButtonBorders( Graphics g, Rectangle rect, Rectangle invalidRect, Corners corners,
			Color borderColorOuter, Color borderColorInner )
		{
			// Each pen is drawn unless both colours are transparent, so a single transparent pen
			// still gets drawn.
			if ( borderColorOuter == Color.Transparent && borderColorInner == Color.Transparent )
				return;

			Pen penInner = null;
			Pen penOuter = null;

			try
			{
				penOuter = new Pen( borderColorOuter );
				penInner = new Pen( borderColorInner );

				DrawUtility.DrawWindowsVistaToolbarButtonBorders( g, rect, invalidRect, corners, penOuter, penInner );
			}
			finally
			{
				if ( penOuter != null )
					penOuter.Dispose( );

				if ( penInner != null )
					penInner.Dispose( );
			}
		}

		/// <summary>
		/// Draws border for a toolbar button in Windows Vista theme.
		/// </summary>
		public static void DrawWindowsVistaToolbarButtonBorders( Graphics g, Rectangle rect, Rectangle invalidRect, Corners corners,
			Pen outerPen, Pen innerPen )
		{
			// outer border
			//
			DrawUtility.DrawRounded1Border( g, Border3DSide.All, outerPen, rect, invalidRect, corners, true );

			// inner border
			//
			rect.Inflate( -1, -1 );
			// The inner border is drawn on a rectangle inset by one pixel on every side, directly
			// inside the outer border.
			DrawUtility.DrawRounded1Border( g, Border3DSide.All, innerPen, rect, invalidRect, corners, true );
		}
		#endregion // DrawWindowsVistaToolbarButtonBorders

		#region DrawWindowsVistaToolbarButtonOverlay

		/// <summary>
		/// Overlays an overlay over an element with the specified states.
		/// </summary>
		public static void DrawWindowsVistaToolbarButtonOverlay( ref UIElementDrawParams drawParams, 
			bool enabled, bool isMouseDown, bool isStateButton, 
			bool isStateButtonDown, bool isMouseOver )
		{
			Color overlayColor;
			WindowsVistaColorTable colorTable = WindowsVistaColorTable.Colors;
			bool mouseDownAndMouseOver = isMouseDown && isMouseOver;

			if ( !enabled )
				return;

			// Pressed wins over a down state button. Mouse down without hover still gets the
			// highlight overlay.
			if ( mouseDownAndMouseOver )
				overlayColor = colorTable.ToolPressedOverlayColor;
			else if ( isStateButton && isStateButtonDown )
				overlayColor = colorTable.ToolPressedOverlayColor;
			else if ( isMouseOver || isMouseDown )
				overlayColor = colorTable.ToolHightlightOverlayColor;
			else
				return;
				
			using ( SolidBrush brush = new SolidBrush( overlayColor ) )
				drawParams.Graphics.FillRectangle( brush, drawParams.ElementDrawingRect );
		}
        
		/// <summary>
		/// Overlays an overlay over an element with the specified states.
		/// </summary>
		public static void DrawWindowsVistaButtonOverlay( ref UIElementDrawParams drawParams, 
			bool enabled, bool isMouseDown, bool isStateButton, 
			bool isStateButtonDown, bool isMouseOver )
		{
			ColorBlend overlayBlend;
			bool mouseDownAndMouseOver = isMouseDown && isMouseOver;

			if ( !enabled )
				return;

			// Unlike the toolbar overlay, an enabled button always gets an overlay, and the normal
			// blend is used when no other state applies.
			if ( mouseDownAndMouseOver )
				overlayBlend = WindowsVistaButtonBlendPressed;
			else if ( isStateButton && isStateButtonDown )
				overlayBlend = WindowsVistaButtonBlendPressed;
			else if ( isMouseOver )
				overlayBlend = WindowsVistaButtonBlendHighlight;
			else
				overlayBlend = WindowsVistaButtonBlendNormal;

			Rectangle rect = drawParams.ElementDrawingRect;

            LinearGradientMode overlayOrientation = LinearGradientMode.Vertical;
            ButtonUIElementBase buttonUIElement = drawParams.Element as ButtonUIElementBase;
            if ( null != buttonUIElement )
                overlayOrientation = OverlayOrientation.Vertical == buttonUIElement.OverlayOrientation ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical;

			// The Empty end colours are placeholders that InterpolationColors replaces on the next
			// line.
			using ( LinearGradientBrush brush = new LinearGradientBrush( rect, 
				Color.Empty, Color.Empty, overlayOrientation ) )
			{
				brush.InterpolationColors = overlayBlend;
			    drawParams.Graphics.FillRectangle( brush, rect );
			}
		}

		/// <summary>
		/// Creates a blend from <paramref name="color1"/> to <paramref name="color2"/> whose
		/// intermediate colors are interpolated in linear (gamma 2.2 decoded) light, so the
		/// gradient does not look darker in the middle. With <paramref name="reverse"/> the blend
		/// runs from color2 to color1.
		/// </summary>
		internal static ColorBlend CreateGammaCorrectedColors( Color color1, Color color2, bool reverse )
		{
			const int steps = 8;
			const double gamma = 2.2;

			if ( reverse )
			{
				Color temp = color1;
				color1 = color2;
				color2 = temp;
			}

			ColorBlend blend = new ColorBlend( steps + 1 );
			for ( int i = 0; i <= steps; i++ )
			{
				double t = (double)i / steps;
				blend.Positions[ i ] = (float)t;
				blend.Colors[ i ] = Color.FromArgb(
					(int)Math.Round( color1.A + ( color2.A - color1.A ) * t ),
					GammaInterpolate( color1.R, color2.R, t, gamma ),
					GammaInterpolate( color1.G, color2.G, t, gamma ),
					GammaInterpolate( color1.B, color2.B, t, gamma ) );
			}

			return blend;
		}

		private static int GammaInterpolate( int c1, int c2, double t, double gamma )
		{
			double l1 = Math.Pow( c1 / 255.0, gamma );
			double l2 = Math.Pow( c2 / 255.0, gamma );
			double value = Math.Pow( l1 + ( l2 - l1 ) * t, 1.0 / gamma ) * 255.0;
			return Math.Max( 0, Math.Min( 255, (int)Math.Round( value ) ) );
		}

		/// <summary>
		/// Gets Windows Vista toolbar overly blend in normal state with white rgb color and
		/// which has alphas on that white color.
		/// </summary>
        private static System.Drawing.Drawing2D.ColorBlend WindowsVistaButtonBlendNormal
		{
			get
			{
				if ( null == windowsVistaButtonBlendNormal )
				{
					windowsVistaButtonBlendNormal = new ColorBlend( 4 );
					// The stops at 0.49 and 0.5 are only a hundredth apart, which makes an almost
					// hard step halfway. The upper half is a stronger white fading to a fainter
					// one, and the lower half fades out to transparent.
					windowsVistaButtonBlendNormal.Positions = new float[ ] { 0.0f, 0.49f, 0.5f, 1.0f };
					windowsVistaButtonBlendNormal.Colors = new Color[ 4 ] { 
                        Color.FromArgb( 184, Color.White ),
                        Color.FromArgb( 147, Color.White ),
                        Color.FromArgb( 72, Color.White ),
					    Color.Transparent };
				}

				return windowsVistaButtonBlendNormal;
			}
		}

		/// <summary>
		/// Gets Windows Vista toolbar overly blend in highlighted state with white rgb color and
		/// which has alphas on that white color.
		/// </summary>
        private static System.Drawing.Drawing2D.ColorBlend WindowsVistaButtonBlendHighlight
		{
			get
			{
				if ( null == windowsVistaButtonBlendHighlight )
				{
					windowsVistaButtonBlendHighlight = new ColorBlend( 4 );
					// These stops are the same as the normal blend's. Only the alpha values
					// differ.
					windowsVistaButtonBlendHighlight.Positions = new float[ ] { 0.0f, 0.49f, 0.5f, 1.0f };
					windowsVistaButtonBlendHighlight.Colors = new Color[ 4 ] { 
                        Color.FromArgb( 193, Color.White ),
                        Color.FromArgb( 145, Color.White ),
                        Color.FromArgb( 66, Color.White ),
					    Color.Transparent };
				}

				return windowsVistaButtonBlendHighlight;
			}
		}

		/// <summary>
		/// Gets Windows Vista toolbar overly blend in pressed state with white rgb color and
		/// which has alphas on that white color.
		/// </summary>
        private static System.Drawing.Drawing2D.ColorBlend WindowsVistaButtonBlendPressed
		{
			get
			{
				if ( null == windowsVistaButtonBlendPressed )
				{
					windowsVistaButtonBlendPressed = new ColorBlend( 4 );
					// These stops are the same again, with the highest alpha values of the three
					// blends.
					windowsVistaButtonBlendPressed.Positions = new float[ ] { 0.0f, 0.49f, 0.5f, 1.0f };
					windowsVistaButtonBlendPressed.Colors = new Color[ 4 ] { 
                        Color.FromArgb( 211, Color.White ),
                        Color.FromArgb( 156, Color.White ),
                        Color.FromArgb( 81, Color.White ),
					    Color.Transparent };
				}

				return windowsVistaButtonBlendPressed;
			}
		}
		#endregion // DrawWindowsVistaToolbarButtonOverlay

		#region DrawMultiColorBorder

		private static void DrawMultiColorBorder( Graphics gr, Color topColor, Color leftColor, Color rightColor, Color bottomColor,
			Rectangle rect, Rectangle invalidRect )
		{
			Pen topPen = null;
			Pen leftPen = null;
			Pen rightPen = null;
			Pen bottomPen = null;

			try
			{
				// An empty colour leaves that pen null, and the null pen skips that side.
				if ( !topColor.IsEmpty )
					topPen = new Pen( topColor );

				if ( !leftColor.IsEmpty )
					leftPen = new Pen( leftColor );

				if ( !rightColor.IsEmpty )
					rightPen = new Pen( rightColor );

				if ( !bottomColor.IsEmpty )
					bottomPen = new Pen( bottomColor );

				DrawMultiColorBorder( gr, topPen, leftPen, rightPen, bottomPen, rect, invalidRect );
			}
			finally
			{
				if ( topPen != null )
					topPen.Dispose( );

				if ( leftPen != null )
					leftPen.Dispose( );

				if ( rightPen != null )
					rightPen.Dispose( );

				if ( bottomPen != null )
					bottomPen.Dispose( );
			}
		}

		private static void DrawMultiColorBorder( Graphics gr, Pen topPen, Pen leftPen, Pen rightPen, Pen bottomPen,
			Rectangle rect, Rectangle invalidRect )
		{
			// The right and bottom lines are drawn at Right and Bottom of this shrunk rectangle,
			// which are the last pixels inside rect.
			Rectangle borderRect = rect;
			borderRect.Width -= 1;
			borderRect.Height -= 1;

			if ( leftPen != null )
				gr.DrawLine( leftPen, borderRect.Location, new Point( borderRect.Left, borderRect.Bottom ) );

			if ( rightPen != null )
				gr.DrawLine( rightPen, new Point( borderRect.Right, borderRect.Top ), new Point( borderRect.Right, borderRect.Bottom ) );

			if ( bottomPen != null )
				gr.DrawLine( bottomPen, new Point( borderRect.Left, borderRect.Bottom ), new Point( borderRect.Right, borderRect.Bottom ) );

			// The top line is drawn last so that its colour covers both top corners. The bottom
			// line similarly covers the bottom corners, because it is drawn after the sides.
			if ( topPen != null )
				gr.DrawLine( topPen, borderRect.Location, new Point( borderRect.Right, borderRect.Top ) );
		}

		#endregion // DrawMultiColorBorder

		#region DisableInvalidRectRenderingOptimizations

		// Temporarily disables the invalid rect rendering optimizations.
		// 
		public static bool DisableInvalidRectRenderingOptimizations
		{
			get
			{
				return disableInvalidRectRenderingOptimizations;
			}
			set
			{
				disableInvalidRectRenderingOptimizations = value;
			}
		}

        #endregion // DisableInvalidRectRenderingOptimizations

        #region CreateUnrotatedLayoutArea

        private static SizeF CreateUnrotatedLayoutArea(SizeF layoutArea)
        {
            // A zero dimension stays zero, and any other value, including a negative one, becomes
            // MaxLayoutDimension.
            return new SizeF(layoutArea.Width == 0 ? 0 : MaxLayoutDimension,
                layoutArea.Height == 0 ? 0 : MaxLayoutDimension);
        }

        internal static bool DoesViolateLayoutHeight( SizeF layoutArea, double height )
        {
            // A layout height of zero or less never counts as violated.
            return layoutArea.Height > 0 && layoutArea.Height < height;
        }

        #endregion // CreateUnrotatedLayoutArea
    }
}
