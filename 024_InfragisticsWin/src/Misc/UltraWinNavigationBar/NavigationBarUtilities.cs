/*
 * Static drawing and environment helpers for the navigation bar. The nested Draw class paints
 * one-pixel borders whose lines stop short of each corner, then fills the corners with small
 * per-pixel bitmaps whose alpha comes from AdjustOpacity. Draw also aligns rectangles and draws
 * button borders that change with the hot-tracked and pressed states. The outer class reads the
 * desktop window manager colorization color on OS major version 6 or later, which
 * ColorSchemeBase.GetBaseColor uses for the OS-setting scheme. It also supplies empty margins and
 * a cursor point offset for tooltips.
 */
using System;
using System.Drawing;
using Infragistics.Win.Misc;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Infragistics.Win.Misc.UltraWinDesktopAlert;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolTip;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
    internal class NavigationBarUtilities
    {
        #region Draw class

        internal class Draw
        {
            #region Vars

            /// <summary>
            /// Alpha levels on the 0–255 scale, exposed for callers that build translucent border
            /// colors.
            /// </summary>
            internal const int OPACITY_32 = 32;
            internal const int OPACITY_40 = 40;
            internal const int OPACITY_96 = 96;
            internal const int OPACITY_144 = 144;
            internal const int OPACITY_240 = 240;
            /// <summary>
            /// Alpha of the black pixel placed at each corner when the corner size is 1.
            /// </summary>
            private const int CORNER_SHADOW_OPACITY_RADIUS_ONE = 22;

            #endregion Vars

            #region DrawControlBorders

            /// <summary>
            /// Draws a one-pixel border around rect in baseColor at baseAlpha, with an optional
            /// vertical gradient toward bottomColor on the sides and corners painted pixel by
            /// pixel. The right and bottom lines are drawn at rect.Right and rect.Bottom
            /// themselves, so the rectangle's far edges are painted. Nothing is drawn when
            /// baseColor is empty.
            /// </summary>
            internal static void DrawControlBorders(Graphics gr, Rectangle rect, Color baseColor,
                int baseAlpha, Color bottomColor, int cornerSize, bool outermost)
            {
                if (baseColor.IsEmpty)
                    return;

                #region Setup Colors

                // Clamps alpha into 0–255, since Color.FromArgb throws for values outside that
                // range.
                baseAlpha = Math.Min(baseAlpha, 255);
                baseAlpha = Math.Max(baseAlpha, 0);
                Color outerColor = Color.FromArgb(baseAlpha, baseColor);
                // An empty bottomColor means no gradient: the bottom line and both sides use
                // outerColor, and the sides get a solid brush.
                bool has3DBottom = !bottomColor.IsEmpty;
                if (bottomColor.IsEmpty)
                    bottomColor = outerColor;

                // Only corner sizes 1 and 2 have bitmap layouts below, so the size is clamped to
                // that range; 0 becomes 1 and 5 becomes 2.
                cornerSize = Math.Max(cornerSize, 1);
                cornerSize = Math.Min(cornerSize, 2);

                #endregion // Setup Colors

                #region DrawLines

                // Draw the top and bottom lines
                using (Pen pen = new Pen(outerColor))
                {
                    // top
                    gr.DrawLine(
                        pen,
                        new Point(rect.Left + cornerSize, rect.Top),
                        new Point(rect.Right - cornerSize, rect.Top));
                }

                using (Pen pen = new Pen(bottomColor))
                {
                    // bottom
                    gr.DrawLine(
                        pen,
                        new Point(rect.Left + cornerSize, rect.Bottom),
                        new Point(rect.Right - cornerSize, rect.Bottom));
                }

                // The side lines run between these points, cornerSize pixels in from the top and
                // bottom, so the corner bitmaps fill the gap.
                Point topLeft = new Point(rect.Left, rect.Top + cornerSize);
                Point bottomLeft = new Point(rect.Left, rect.Bottom - cornerSize);
                Brush brush = null;

                if (has3DBottom)
                {
                    // The gradient runs from bottomLeft to one pixel above topLeft, giving
                    // bottomColor at the bottom and outerColor at the top. Because the gradient
                    // axis is vertical, color depends only on y, so the same pen serves the right
                    // side too.
                    Point lowPoint = new Point(topLeft.X, topLeft.Y - 1);
                    brush = new LinearGradientBrush(bottomLeft, lowPoint, bottomColor, outerColor);
                }
                else
                    brush = new SolidBrush(outerColor);

                Pen leftVerticalLinePen = new Pen(brush);

                if (has3DBottom)
                    gr.DrawLine(leftVerticalLinePen, bottomLeft, topLeft);
                else
                    gr.DrawLine(leftVerticalLinePen, topLeft, bottomLeft);

                // Shifting both points by rect.Width moves them to x = rect.Right while keeping y,
                // so the right side mirrors the left.
                topLeft.Offset(rect.Width, 0);
                bottomLeft.Offset(rect.Width, 0);

                gr.DrawLine(leftVerticalLinePen, topLeft, bottomLeft);

                leftVerticalLinePen.Dispose();
                brush.Dispose();

                #endregion // DrawLines

                #region DrawCorners

                // now we need to jump through corners to draw the corners. 
                // subtract the cornerSize
                float opacity1 = outermost ? .4285f : .667f;
                // Corner pixels take outerColor's alpha scaled by these factors, and a
                // non-outermost border keeps more alpha. With baseAlpha 144 and outermost false,
                // sideColor gets alpha 96 (144 × .667) and sideColor2 gets 122 (144 × .85), both
                // truncated.
                float opacity2 = outermost ? .7857f : .85f;
                Color sideColor = AdjustOpacity(outerColor, opacity1);
                Color sideColor2 = AdjustOpacity(outerColor, opacity2);

                // Each corner is a cornerSize-square bitmap drawn unscaled, and every one of its
                // pixels is set below.
                Bitmap bmpTL = new Bitmap(cornerSize, cornerSize);
                Bitmap bmpTR = new Bitmap(cornerSize, cornerSize);
                Bitmap bmpBL = new Bitmap(cornerSize, cornerSize);
                Bitmap bmpBR = new Bitmap(cornerSize, cornerSize);

                #region Setup Colors

                // With a 1-pixel corner, each corner gets a faint black dot rather than a tint of
                // baseColor.
                if (cornerSize == 1)
                {
                    Color _c = Color.FromArgb(CORNER_SHADOW_OPACITY_RADIUS_ONE, Color.Black);
                    bmpTL.SetPixel(0, 0, _c);
                    bmpTR.SetPixel(0, 0, _c);
                    bmpBL.SetPixel(0, 0, _c);
                    bmpBR.SetPixel(0, 0, _c);

                }
                else if (cornerSize == 2)
                {
                    // Top-left: the extreme corner pixel gets the fainter sideColor, the two
                    // pixels beside it get sideColor2, and the pixel toward the interior stays
                    // transparent. The other three bitmaps mirror this layout.
                    bmpTL.SetPixel(0, 0, sideColor);
                    bmpTL.SetPixel(1, 0, sideColor2);
                    bmpTL.SetPixel(0, 1, sideColor2);
                    bmpTL.SetPixel(1, 1, Color.Transparent);

                    bmpTR.SetPixel(0, 0, sideColor2);
                    bmpTR.SetPixel(1, 0, sideColor);
                    bmpTR.SetPixel(0, 1, Color.Transparent);
                    bmpTR.SetPixel(1, 1, sideColor2);

                    // Bottom corners are tinted from bottomColor, and for a non-outermost border
                    // they fade further. Opacity1 of 0 makes the extreme pixel fully transparent,
                    // and opacity2 halves to .425, so a bottom alpha of 144 gives 61.
                    if (outermost == false)
                    {
                        opacity2 *= .5f;
                        opacity1 = 0f;
                    }

                    sideColor = AdjustOpacity(bottomColor, opacity1);
                    sideColor2 = AdjustOpacity(bottomColor, opacity2);

                    bmpBL.SetPixel(0, 0, sideColor2);
                    bmpBL.SetPixel(1, 0, Color.Transparent);
                    bmpBL.SetPixel(0, 1, sideColor);
                    bmpBL.SetPixel(1, 1, sideColor2);

                    bmpBR.SetPixel(0, 0, Color.Transparent);
                    bmpBR.SetPixel(1, 0, sideColor2);
                    bmpBR.SetPixel(0, 1, sideColor2);
                    bmpBR.SetPixel(1, 1, sideColor);
                }

                #endregion // Setup Colors

                #region Draw

                // shim places the right and bottom bitmaps so that their far pixel lands on
                // rect.Right or rect.Bottom. For size 2 they start one pixel in, directly after
                // where the lines stop; for size 1 they sit exactly on the edge.
                int shim = cornerSize - 1;
                gr.DrawImageUnscaled(bmpTL, rect.Location);
                gr.DrawImageUnscaled(bmpTR, new Point(rect.Right - shim, rect.Top));
                gr.DrawImageUnscaled(bmpBL, new Point(rect.Left, rect.Bottom - shim));
                gr.DrawImageUnscaled(bmpBR, new Point(rect.Right - shim, rect.Bottom - shim));

                #endregion // Draw

                // unallocate the resources
                bmpTL.Dispose();
                bmpTR.Dispose();
                bmpBL.Dispose();
                bmpBR.Dispose();

                #endregion // DrawCorners
            }

            #endregion DrawControlBorders

            #region DrawLocationListItemBorders

            /// <summary>
            /// Draws a one-pixel border in baseColor with 2-pixel corners built from bitmaps, and
            /// outer chooses the corner tint. When outer is true, baseColor's alpha is scaled by
            /// .75 for the diagonal pixel and by .75 twice for the two edge pixels. When it is
            /// false, the diagonal pixel stays transparent and the edge pixels get alpha × 1.5,
            /// capped at 255. With alpha 128 that is 96 and 72 for outer, or 192 otherwise. Nothing
            /// is drawn when baseColor is empty.
            /// </summary>
            internal static void DrawLocationListItemBorders(Graphics gr, Rectangle rect, Color baseColor, bool outer)
            {
                if (baseColor.IsEmpty)
                    return;

                #region Setup Vars

                int size = 2;
                float opacityScalar = outer ? .75f : 1.5f;

                Color transparent = Color.Transparent;
                Color cornerColorOuter = outer
                    ? NavigationBarUtilities.Draw.AdjustOpacity(baseColor, opacityScalar)
                    : transparent;
                Color cornerColorInner = outer
                    ? NavigationBarUtilities.Draw.AdjustOpacity(cornerColorOuter, opacityScalar)
                    : NavigationBarUtilities.Draw.AdjustOpacity(baseColor, opacityScalar);

                #endregion // Setup Vars

                #region DrawLines

                // Top
                using (Pen pen = new Pen(baseColor))
                {
                    // Each line stops size pixels short of the corners, and the corner bitmaps
                    // cover those pixels.
                    gr.DrawLine(
                        pen,
                        new Point(rect.Left + size, rect.Top),
                        new Point(rect.Right - size, rect.Top));
                }

                // Left
                using (Pen pen = new Pen(baseColor))
                {
                    gr.DrawLine(
                        pen,
                        new Point(rect.Left, rect.Top + size),
                        new Point(rect.Left, rect.Bottom - size));
                }

                // Bottom
                using (Pen pen = new Pen(baseColor))
                {
                    gr.DrawLine(
                        pen,
                        new Point(rect.Left + size, rect.Bottom),
                        new Point(rect.Right - size, rect.Bottom));
                }

                // Right
                using (Pen pen = new Pen(baseColor))
                {
                    gr.DrawLine(
                        pen,
                        new Point(rect.Right, rect.Top + size),
                        new Point(rect.Right, rect.Bottom - size));
                }

                #endregion // DrawLines

                #region DrawCorners

                Bitmap tlBitmap = new Bitmap(size, size);
                Bitmap trBitmap = new Bitmap(size, size);
                Bitmap blBitmap = new Bitmap(size, size);
                Bitmap brBitmap = new Bitmap(size, size);

                // In all four bitmaps the pixel at the rectangle's very corner is transparent, so
                // the outline leaves that pixel unpainted.
                tlBitmap.SetPixel(0, 0, transparent);
                tlBitmap.SetPixel(1, 0, cornerColorInner);
                tlBitmap.SetPixel(0, 1, cornerColorInner);
                tlBitmap.SetPixel(1, 1, cornerColorOuter);

                trBitmap.SetPixel(0, 0, cornerColorInner);
                trBitmap.SetPixel(1, 0, transparent);
                trBitmap.SetPixel(0, 1, cornerColorOuter);
                trBitmap.SetPixel(1, 1, cornerColorInner);

                blBitmap.SetPixel(0, 0, cornerColorInner);
                blBitmap.SetPixel(1, 0, cornerColorOuter);
                blBitmap.SetPixel(0, 1, transparent);
                blBitmap.SetPixel(1, 1, cornerColorInner);

                brBitmap.SetPixel(0, 0, cornerColorOuter);
                brBitmap.SetPixel(1, 0, cornerColorInner);
                brBitmap.SetPixel(0, 1, cornerColorInner);
                brBitmap.SetPixel(1, 1, transparent);

                // As in DrawControlBorders, shim 1 puts the far pixels of the right and bottom
                // bitmaps on rect.Right and rect.Bottom.
                int shim = size - 1;
                gr.DrawImageUnscaled(tlBitmap, rect.Location);
                gr.DrawImageUnscaled(trBitmap, new Point(rect.Right - shim, rect.Top));
                gr.DrawImageUnscaled(blBitmap, new Point(rect.Left, rect.Bottom - shim));
                gr.DrawImageUnscaled(brBitmap, new Point(rect.Right - shim, rect.Bottom - shim));

                tlBitmap.Dispose();
                trBitmap.Dispose();
                blBitmap.Dispose();
                brBitmap.Dispose();

                #endregion // DrawCorners
            }

            #endregion // DrawLocationListItemBorders

            #region AdjustOpacity

            /// <summary>
            /// Scales only the alpha, truncating toward zero and clamping to 0–255, and keeps RGB.
            /// Alpha 200 with .75 gives 150; with 1.5 it gives 300, clamped to 255. A negative
            /// scalar gives 0.
            /// </summary>
            public static Color AdjustOpacity(Color baseColor, float opacityScalar)
            {
                int alpha = (int)((double)baseColor.A * opacityScalar);
                alpha = Math.Min(alpha, 255);
                alpha = Math.Max(alpha, 0);

                return Color.FromArgb(alpha, baseColor.R, baseColor.G, baseColor.B);
            }

            #endregion // AdjustOpacity

            #region DeflateRect

            /// <summary>
            /// Deflates all four sides; DesktopAlertUtilities.DeflateRect does the work.
            /// </summary>
            internal static void DeflateRect(ref Rectangle rect, Margins margins)
            {
                DeflateRect(ref rect, margins, Border3DSide.All);
            }

            internal static void DeflateRect(ref Rectangle rect, Margins margins, Border3DSide sides)
            {
                Infragistics.Win.Misc.UltraWinDesktopAlert.DesktopAlertUtilities.DeflateRect(ref rect, margins, sides);
            }

            #endregion // DeflateRect

            #region GetAlignedRect

            /// <summary>
            /// Moves rectToAdjust inside containingRect without resizing it. A Default alignment
            /// leaves that axis untouched, and any other value first snaps to the containing left
            /// or top edge; Center/Middle or Right/Bottom then shift it. With containing X 10,
            /// width 100 and a rect width of 30, Center gives 10 + 50 - 15 = 45 and Right gives 110
            /// - 30 = 80. Each half is integer-divided, so odd sizes round down.
            /// </summary>
            internal static void AdjustRect(ref Rectangle rectToAdjust, Rectangle containingRect, HAlign hAlign, VAlign vAlign)
            {
                rectToAdjust.X = (hAlign == HAlign.Default) ? rectToAdjust.X : containingRect.X;
                rectToAdjust.Y = (vAlign == VAlign.Default) ? rectToAdjust.Y : containingRect.Y;

                switch (hAlign)
                {
                    case HAlign.Center:
                        {
                            rectToAdjust.X += containingRect.Width / 2 - rectToAdjust.Width / 2;
                            break;
                        }
                    case HAlign.Right:
                        {
                            rectToAdjust.X = containingRect.Right - rectToAdjust.Width;
                            break;
                        }
                }

                switch (vAlign)
                {
                    case VAlign.Middle:
                        {
                            rectToAdjust.Y += containingRect.Height / 2 - rectToAdjust.Height / 2;
                            break;
                        }
                    case VAlign.Bottom:
                        {
                            rectToAdjust.Y = containingRect.Bottom - rectToAdjust.Height;
                            break;
                        }
                }
            }

            #endregion GetAlignedRect

            #region DrawButtonBorders

            /// <summary>
            /// Through the overload chain, hasInnerRightBorder defaults to true and
            /// forceVerticalBorderFullHeight to false.
            /// </summary>
            internal static void DrawButtonBordersHelper(Graphics gr, Rectangle rect,
                Color outerColor, Color middleColor, Color innerColor,
                bool isPressed, bool isHotTracking, bool hasOuterRightBorder)
            {
                DrawButtonBordersHelper(gr, rect, outerColor, middleColor, innerColor, isPressed, isHotTracking, hasOuterRightBorder, true);
            }

            internal static void DrawButtonBordersHelper(Graphics gr, Rectangle rect,
                Color outerColor, Color middleColor, Color innerColor,
                bool isPressed, bool isHotTracking, bool hasOuterRightBorder, bool hasInnerRightBorder)
            {
                DrawButtonBordersHelper(gr, rect, outerColor, middleColor, innerColor, isPressed, isHotTracking, hasOuterRightBorder, hasInnerRightBorder, false);
            }

            /// <summary>
            /// Draws layered button borders in up to three colors: outer verticals on the left,
            /// plus the right when hasOuterRightBorder, then inner lines shaped by state. The
            /// normal state shows only top and bottom inner lines, and hot-tracking shows a full
            /// inner rectangle. Pressed shows a middle-colored top and left line, with an
            /// inner-colored line one pixel inside each. The pressed branch draws with middlePen,
            /// which is null when middleColor is empty, so pressed buttons need a middle color.
            /// </summary>
            internal static void DrawButtonBordersHelper(Graphics gr, Rectangle rect,
                Color outerColor, Color middleColor, Color innerColor,
                bool isPressed, bool isHotTracking, bool hasOuterRightBorder, bool hasInnerRightBorder,
                bool forceVerticalBorderFullHeight)
            {
                // Shrinking by one makes Location plus Width or Height the last pixel inside rect,
                // because DrawLine includes both end points.
                Rectangle bounds = rect;
                bounds.Width -= 1;
                bounds.Height -= 1;

                Pen outerPen = new Pen(outerColor);
                Pen middlePen = (!middleColor.IsEmpty) ? new Pen(middleColor) : null;
                Pen innerPen = new Pen(innerColor);
                Point p1, p2 = Point.Empty;

                //this is the outermost left border.
                p1 = bounds.Location;
                p2 = p1;
                p2.Offset(0, bounds.Height);
                gr.DrawLine(outerPen, p1, p2);
                if (hasOuterRightBorder)
                {
                    p1.Offset(bounds.Width, 0);
                    p2.Offset(bounds.Width, 0);
                    gr.DrawLine(outerPen, p1, p2);
                }

                //"outsetRect" is used for innerColored borders.
                Rectangle outsetRect = rect;
                // Pulling in one pixel on each side keeps the inner lines off the outer left and
                // right borders. For a hot-tracked width of 20 with both right borders, X+1 and
                // width 18 become width 17, so the inner rectangle spans X+1 to X+18 and the outer
                // right line sits at X+19.
                if (isHotTracking || isPressed || forceVerticalBorderFullHeight)
                {
                    outsetRect.X += 1;
                    outsetRect.Width -= 2;
                }
                // With Height one less, DrawRectangle and the bottom inner line land on the last
                // row of rect.
                outsetRect.Height -= 1;

                if (hasOuterRightBorder) outsetRect.Width -= 1;
                // Without an inner right border, the inner lines extend one pixel further right.
                if (!hasInnerRightBorder) outsetRect.Width += 1;

                //these are the inner colored borders
                if (!isPressed && !isHotTracking)
                {
                    p1 = new Point(outsetRect.Left, outsetRect.Top);
                    p2 = new Point(outsetRect.Right, outsetRect.Top);
                    gr.DrawLine(innerPen, p1, p2);
                    p1.Offset(0, outsetRect.Height);
                    p2.Offset(0, outsetRect.Height);
                    gr.DrawLine(innerPen, p1, p2);
                }
                else if (!isPressed)
                {
                    gr.DrawRectangle(innerPen, outsetRect);
                }
                else
                {
                    p1 = new Point(outsetRect.Left, outsetRect.Top);
                    p2 = new Point(outsetRect.Left, outsetRect.Bottom);
                    gr.DrawLine(middlePen, p1, p2);

                    p1 = new Point(outsetRect.Left, outsetRect.Top);
                    p2 = new Point(outsetRect.Right, outsetRect.Top);
                    gr.DrawLine(middlePen, p1, p2);

                    p1 = new Point(outsetRect.Left + 1, outsetRect.Top + 1);
                    p2 = new Point(outsetRect.Left + 1, outsetRect.Bottom);
                    gr.DrawLine(innerPen, p1, p2);

                    int shim = 1;

                    p1 = new Point(outsetRect.Left + shim, outsetRect.Top + 1);
                    p2 = new Point(outsetRect.Right, outsetRect.Top + 1);
                    gr.DrawLine(innerPen, p1, p2);
                }

                if (outerPen != null) outerPen.Dispose();
                if (middlePen != null) middlePen.Dispose();
                if (innerPen != null) innerPen.Dispose();
            }

            #endregion DrawButtonBorders
        }

        #endregion Draw class

        #region VistaColorization

        /// <summary>
        /// On OS major version 6 or later, returns true with the DWM colorization color, alpha
        /// included; otherwise it returns false with color Empty. Any exception from the native
        /// call, such as a missing dwmapi library, is swallowed and also leaves false and Empty.
        /// </summary>
        internal static bool GetColorizationColor(out Color color)
        {
            color = Color.Empty;
            bool b = false;

            if (IsVista)
            {
                try
                {
                    bool opaque = false;
                    uint colorization = 0;
                    DwmGetColorizationColor(ref colorization, ref opaque);
                    color = Color.FromArgb((int)colorization);
                    b = !color.IsEmpty;
                }
                catch
                {
                }
            }

            return b;
        }

        internal static bool IsVista
        {
            // Checks only the major version number, so any later version also passes.
            get { return Environment.OSVersion.Version.Major >= 6; }
        }

        [DllImport("dwmapi", ExactSpelling = true, CharSet = CharSet.Auto)]
        static extern IntPtr DwmGetColorizationColor(ref uint colorization, ref bool opaque);

        #endregion // VistaColorization

        #region EmptyMargins

        /// <summary>
        /// Builds a new all-zero Margins on each read.
        /// </summary>
        internal static Margins EmptyMargins
        {
            get
            {
                return new Margins(0, 0, 0, 0, false);
            }
        }

        #endregion // EmptyMargins

        #region CursorLocationWithToolTipOffset

        /// <summary>
        /// Returns the current mouse position offset downwards by 20 pixels.
        /// </summary>
        internal static Point CursorLocationWithToolTipOffset
        {
            get
            {
                // Control.MousePosition is in screen coordinates, so the returned point is too.
                Point p = Control.MousePosition;

                p.Offset(0, 20);
                return p;
            }
        }

        #endregion // CursorLocationWithToolTipOffset
    }
}
