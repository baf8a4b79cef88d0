/*
 * Paints tab borders for several tab styles by drawing pixel-exact line segments measured from a
 * tab's bounds. Each routine takes its Graphics, invalid rectangle and pens from the
 * UIElementDrawParams passed by reference. It remaps the tab orientation for right-to-left
 * layouts, then switches on the side the tabs sit on, so one set of coordinates serves each pair
 * of orientations, such as TopLeft with TopRight. Every segment goes through a DrawLine helper
 * that receives the invalid rectangle, and the integer overload shown here draws only segments
 * that touch it. DrawPropertyTab also reads the manager's selected tab and tab group element to
 * decide how far a selected tab's side edges reach.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabs
{
	public partial class TabManager: Infragistics.Shared.SubObjectBase, IToolTipItem
	{
        #region DrawOffice2007RibbonSelectedInnerBorder

        /// <summary>
        /// Draws nested light and dark lines just inside the outline of a selected ribbon-style
        /// tab, given the tab's bounds and the side the tabs sit on. Light lines use the color
        /// table's selected inner border color, and dark lines use the appearance's BorderColor2.
        /// Nothing is drawn when side matches none of the eight orientations. rect is only read.
        /// </summary>
        private static void DrawOffice2007RibbonSelectedInnerBorder(TabOrientation side, Rectangle rect, ref UIElementDrawParams drawParams)
        {
            // The BorderColor2 pen draws the darker segments; it is fetched once and reused by
            // every case below.
            Pen penSolidBorder2 = drawParams.GetPen(DrawCache.PenType.Solid, drawParams.AppearanceData.BorderColor2);
            // The Solid2 pen in the light inner color draws the lighter segments, including the
            // short corner stubs.
            Pen penSolid2Light = drawParams.GetPen(DrawCache.PenType.Solid2, Office2007ColorTable.Colors.TabSelectedInnerBorderColorLight);

            // Stored in locals because every DrawLine call below passes the same Graphics and
            // invalid rectangle.
            Graphics graphics = drawParams.Graphics;
            Rectangle invalidRect = drawParams.InvalidRect;

            // Remapping before the switch lets one coordinate set per side also serve mirrored
            // layouts. This method reads drawParams.RightToLeft, while the hot-tracked method
            // below reads the element's RightToLeftResolved.
            if (drawParams.RightToLeft)
                side = TabUtilities.GetTabOrientationForRTL(side);

            // Coordinates are offsets from rect's edges. Right and Bottom are exclusive, so Right
            // - 1 and Bottom - 1 are the tab's last pixel column and row. For a rect at (0, 0)
            // sized 40x20, Right - 3 is x = 37 and Bottom - 2 is y = 18.
            switch (side)
            {
                // For tabs on top, two light verticals at Left + 2 and Right - 3 meet a light
                // horizontal at Top + 2, forming a frame that is open at the bottom and sits two
                // pixels inside the outline.
                case TabOrientation.TopLeft:
                case TabOrientation.TopRight:
                    //[4]
                    //***************************
                    //[3]
                    DrawLine(graphics, invalidRect, penSolid2Light
                        , new Point(rect.Left + 2, rect.Bottom - 2)
                        , new Point(rect.Left + 2, rect.Top + 2));

                    // Right-hand light vertical, mirroring the left one at Right - 3.
                    DrawLine(graphics, invalidRect, penSolid2Light
                        , new Point(rect.Right - 3, rect.Top + 2)
                        , new Point(rect.Right - 3, rect.Bottom - 2));

                    //[5] horizontal
                    DrawLine(graphics, invalidRect, penSolid2Light
                        , new Point(rect.Left + 2, rect.Top + 2)
                        , new Point(rect.Right - 3, rect.Top + 2));

                    //[2]
                    DrawLine(graphics, invalidRect, penSolid2Light
                        , new Point(rect.Left + 1, rect.Bottom - 1)
                        , new Point(rect.Left + 1, rect.Bottom));

                    // The bottom corner stubs end on Bottom, the row just outside rect, so the
                    // light lines carry one row past the tab's own last row.
                    DrawLine(graphics, invalidRect, penSolid2Light
                        , new Point(rect.Right - 2, rect.Bottom)
                        , new Point(rect.Right - 2, rect.Bottom - 1));

                    //**************************************
                    //[6]
                    DrawLine(graphics, invalidRect, penSolidBorder2
                        , new Point(rect.Left + 1, rect.Bottom - 2)
                        , new Point(rect.Left + 1, rect.Top + 3));

                    // Dark verticals sit one column outside the light ones, at Left + 1 and Right
                    // - 2, and start at Top + 3 so they stop short of the top corners.
                    DrawLine(graphics, invalidRect, penSolidBorder2
                        , new Point(rect.Right - 2, rect.Top + 3)
                        , new Point(rect.Right - 2, rect.Bottom - 2));

                    //[7]
                    DrawLine(graphics, invalidRect, penSolidBorder2
                        , new Point(rect.Left, rect.Bottom)
                        , new Point(rect.Left, rect.Bottom - 1));

                    // Dark stubs on the outermost columns, Left and Right - 1, covering the last
                    // row and the row below rect.
                    DrawLine(graphics, invalidRect, penSolidBorder2
                        , new Point(rect.Right - 1, rect.Bottom - 1)
                        , new Point(rect.Right - 1, rect.Bottom));

                    //[5] horizontal
                    DrawLine(graphics, invalidRect, penSolid2Light
                        , new Point(rect.Left + 1, rect.Top + 2)
                        , new Point(rect.Right - 2, rect.Top + 2));

                    // Together with the row above, this forms a stepped corner. The Top + 2 row
                    // spans Left + 1 to Right - 2, and this Top + 1 row is one pixel shorter at
                    // each end, from Left + 2 to Right - 3.
                    DrawLine(graphics, invalidRect, penSolid2Light
                        , new Point(rect.Left + 2, rect.Top + 1)
                        , new Point(rect.Right - 3, rect.Top + 1));

                    break;

                // Tabs at the bottom flip the top case vertically. The light verticals run from
                // Bottom - 2 up to Top + 1, and the corner stubs reach Top - 1, the row just above
                // rect.
                case TabOrientation.BottomLeft:
                case TabOrientation.BottomRight:

                    //[4]
                    DrawLine(graphics, invalidRect, penSolid2Light
                        , new Point(rect.Left + 2, rect.Bottom - 2)
                        , new Point(rect.Left + 2, rect.Top + 1));

                    DrawLine(graphics, invalidRect, penSolid2Light
                        , new Point(rect.Right - 3, rect.Bottom - 2)
                        , new Point(rect.Right - 3, rect.Top + 1));

                    //[5] horizontal
                    DrawLine(graphics, invalidRect, penSolid2Light
                        , new Point(rect.Left + 2, rect.Bottom - 4)
                        , new Point(rect.Right - 3, rect.Bottom - 4));

                    //[2]
                    DrawLine(graphics, invalidRect, penSolid2Light
                        , new Point(rect.Left + 1, rect.Top - 1)
                        , new Point(rect.Left + 1, rect.Top));

                    // Right-hand light stub above rect, matching the left one at Left + 1.
                    DrawLine(graphics, invalidRect, penSolid2Light
                        , new Point(rect.Right - 2, rect.Top)
                        , new Point(rect.Right - 2, rect.Top - 1));

                    //******************************
                    //[6]
                    DrawLine(graphics, invalidRect, penSolidBorder2
                        , new Point(rect.Left + 1, rect.Bottom - 2)
                        , new Point(rect.Left + 1, rect.Top + 1));

                    // Here the dark verticals at Left + 1 and Right - 2 run from Bottom - 2 all
                    // the way to Top + 1, instead of stopping short as in the top case.
                    DrawLine(graphics, invalidRect, penSolidBorder2
                        , new Point(rect.Right - 2, rect.Bottom - 2)
                        , new Point(rect.Right - 2, rect.Top + 1));

                    //[7]
                    DrawLine(graphics, invalidRect, penSolidBorder2
                        , new Point(rect.Left, rect.Top)
                        , new Point(rect.Left, rect.Top - 1));

                    DrawLine(graphics, invalidRect, penSolidBorder2
                        , new Point(rect.Right - 1, rect.Top - 1)
                        , new Point(rect.Right - 1, rect.Top));

                    //[5] horizontal
                    DrawLine(graphics, invalidRect, penSolid2Light
                        , new Point(rect.Left + 1, rect.Bottom - 3)
                        , new Point(rect.Right - 2, rect.Bottom - 3));

                    // Stepped closing rows at the bottom edge. Bottom - 3 spans Left + 1 to Right
                    // - 2, and Bottom - 2 spans one pixel less at each end.
                    DrawLine(graphics, invalidRect, penSolid2Light
                        , new Point(rect.Left + 2, rect.Bottom - 2)
                        , new Point(rect.Right - 3, rect.Bottom - 2));

                    break;

                // Tabs on the left rotate the frame. Light horizontals at Top + 2 and Bottom - 3
                // are closed by a light vertical at Left + 3. The open side faces Right, where the
                // stubs span Right - 1 to Right, one column past rect.
                case TabOrientation.LeftTop:
                case TabOrientation.LeftBottom:
                    //[4]
                    DrawLine(graphics, invalidRect, penSolid2Light
                        , new Point(rect.Left + 3, rect.Bottom - 3)
                        , new Point(rect.Right - 2, rect.Bottom - 3));

                    DrawLine(graphics, invalidRect, penSolid2Light
                        , new Point(rect.Left + 3, rect.Top + 2)
                        , new Point(rect.Right - 2, rect.Top + 2));
                    //[3]            
                    DrawLine(graphics, invalidRect, penSolid2Light
                        , new Point(rect.Left + 3, rect.Top + 2)
                        , new Point(rect.Left + 3, rect.Bottom - 3));

                    //[2]
                    DrawLine(graphics, invalidRect, penSolid2Light
                        , new Point(rect.Right - 1, rect.Bottom - 2)
                        , new Point(rect.Right, rect.Bottom - 2));

                    // Top light stub, paired with the one at Bottom - 2.
                    DrawLine(graphics, invalidRect, penSolid2Light
                        , new Point(rect.Right - 1, rect.Top + 1)
                        , new Point(rect.Right, rect.Top + 1));

                    //[5] horizontal
                    DrawLine(graphics, invalidRect, penSolidBorder2
                        , new Point(rect.Left + 3, rect.Bottom - 2)
                        , new Point(rect.Right - 2, rect.Bottom - 2));

                    DrawLine(graphics, invalidRect, penSolidBorder2
                        , new Point(rect.Left + 3, rect.Top + 1)
                        , new Point(rect.Right - 2, rect.Top + 1));

                    // Dark stubs on rows Bottom - 1 and Top, also spanning Right - 1 to Right, one
                    // row further out than the light stubs.
                    DrawLine(graphics, invalidRect, penSolidBorder2
                        , new Point(rect.Right - 1, rect.Bottom - 1)
                        , new Point(rect.Right, rect.Bottom - 1));

                    DrawLine(graphics, invalidRect, penSolidBorder2
                        , new Point(rect.Right - 1, rect.Top)
                        , new Point(rect.Right, rect.Top));

                    //[7]            
                    DrawLine(graphics, invalidRect, penSolid2Light
                        , new Point(rect.Left + 2, rect.Top + 1)
                        , new Point(rect.Left + 2, rect.Bottom - 2));

                    // Stepped closing columns on the left edge. Left + 2 spans Top + 1 to Bottom -
                    // 2, and Left + 1 is one pixel shorter at each end.
                    DrawLine(graphics, invalidRect, penSolid2Light
                        , new Point(rect.Left + 1, rect.Top + 2)
                        , new Point(rect.Left + 1, rect.Bottom - 3));

                    break;

                // Tabs on the right mirror the left case. The light frame closes at column Right -
                // 4, and its open side faces Left, where the light stubs span Left to Left + 1.
                case TabOrientation.RightTop:
                case TabOrientation.RightBottom:

                    //[4]
                    DrawLine(graphics, invalidRect, penSolid2Light
                        , new Point(rect.Left + 1, rect.Top + 2)
                        , new Point(rect.Right - 4, rect.Top + 2));

                    DrawLine(graphics, invalidRect, penSolid2Light
                        , new Point(rect.Left + 1, rect.Bottom - 3)
                        , new Point(rect.Right - 4, rect.Bottom - 3));
                    //[3]            
                    DrawLine(graphics, invalidRect, penSolid2Light
                        , new Point(rect.Right - 4, rect.Top + 2)
                        , new Point(rect.Right - 4, rect.Bottom - 3));

                    //[2]
                    DrawLine(graphics, invalidRect, penSolid2Light
                        , new Point(rect.Left, rect.Top + 1)
                        , new Point(rect.Left + 1, rect.Top + 1));

                    // Bottom light stub, paired with the one at Top + 1.
                    DrawLine(graphics, invalidRect, penSolid2Light
                        , new Point(rect.Left, rect.Bottom - 2)
                        , new Point(rect.Left + 1, rect.Bottom - 2));

                    //[1]            
                    DrawLine(graphics, invalidRect, penSolidBorder2
                        , new Point(rect.Left + 1, rect.Top + 1)
                        , new Point(rect.Right - 4, rect.Top + 1));

                    DrawLine(graphics, invalidRect, penSolidBorder2
                        , new Point(rect.Left + 1, rect.Bottom - 2)
                        , new Point(rect.Right - 4, rect.Bottom - 2));

                    // At the open Left side, the dark stubs run vertically in column Left, from
                    // Top - 1 to Top and from Bottom - 1 to Bottom.
                    DrawLine(graphics, invalidRect, penSolidBorder2
                        , new Point(rect.Left, rect.Top)
                        , new Point(rect.Left, rect.Top - 1));

                    DrawLine(graphics, invalidRect, penSolidBorder2
                        , new Point(rect.Left, rect.Bottom)
                        , new Point(rect.Left, rect.Bottom - 1));

                    //[7]            
                    DrawLine(graphics, invalidRect, penSolid2Light
                        , new Point(rect.Right - 3, rect.Top + 1)
                        , new Point(rect.Right - 3, rect.Bottom - 2));

                    // Stepped closing columns at Right - 3 and Right - 2; the second is one pixel
                    // shorter at each end.
                    DrawLine(graphics, invalidRect, penSolid2Light
                        , new Point(rect.Right - 2, rect.Top + 2)
                        , new Point(rect.Right - 2, rect.Bottom - 3));

                    break;
            }
        }

        #endregion // DrawOffice2007RibbonSelectedInnerBorder

        #region DrawOffice2007RibbonSelectedHotTrackedTab

        /// <summary>
        /// Draws the outline of a selected, hot-tracked ribbon-style tab, using colors derived from
        /// the appearance's BorderColor and BorderColor2. Each side case draws in passes from the
        /// inside out: translucent white inner lines, a brightened BorderColor2, a half-transparent
        /// blend, and finally an outer outline. The outer outline has gradient sides, one solid
        /// blended edge and anti-aliased corner diagonals.
        /// </summary>
        private static void DrawOffice2007RibbonSelectedHotTrackedTab(TabOrientation side, Rectangle rect, ref UIElementDrawParams drawParams, ITabItem tab )
        {
            Graphics graphics = drawParams.Graphics;
            Color borderColor = drawParams.AppearanceData.BorderColor;
            Color borderColor2 = drawParams.AppearanceData.BorderColor2;
            // White at alpha 200 out of 255, used for the innermost pass.
            Color white180 = Color.FromArgb(200, Color.White);

            // Each channel of BorderColor2 is doubled when it is below 128 and set to 255
            // otherwise, so the result stays within 0 to 255 (127 doubles to 254). For
            // BorderColor2 (100, 150, 60), the bright color is (200, 255, 120).
            int r = borderColor2.R;

            if (r < 128)
                r *= 2;
            else
                r = 255;

            int g = borderColor2.G;

            if (g < 128)
                g *= 2;
            else
                g = 255;

            int b = borderColor2.B;

            if (b < 128)
                b *= 2;
            else
                b = 255;

            Color bright_color = Color.FromArgb(r, g, b);

            // c3 is the channel-wise midpoint of the two border colors, using integer division.
            // With BorderColor (20, 40, 80) and BorderColor2 (100, 150, 60), c3 is (60, 95, 70).
            int r1 = (borderColor2.R + borderColor.R) / 2;
            int g1 = (borderColor2.G + borderColor.G) / 2;
            int b1 = (borderColor2.B + borderColor.B) / 2;

            Color c2 = borderColor2;
            Color c3 = Color.FromArgb(r1, g1, b1);

            // Averaging c3 with BorderColor2 again places c1 three quarters of the way from
            // BorderColor to BorderColor2. Continuing the example, c1 is (80, 122, 65) after
            // truncation.
            r1 = (c3.R + c2.R) / 2;
            g1 = (c3.G + c2.G) / 2;
            b1 = (c3.B + c2.B) / 2;

            Color c1 = Color.FromArgb(r1, g1, b1);

            // c1 at alpha 128, roughly half transparent, used for the pass that fills the stepped
            // corners.
            Color transp_c1 = Color.FromArgb(128, c1);

            // Despite its name, this holds the invalid rectangle, which each DrawLine call below
            // receives.
            Rectangle bounds = drawParams.InvalidRect;

            Pen pen1;
            // pen2 is built below from a gradient brush and is the only pen this method creates
            // and disposes; pen1 always comes from drawParams.GetPen. It starts null so the final
            // dispose is skipped when no case runs.
            Pen pen2 = null;

            LinearGradientBrush br = null;

            if (drawParams.Element.RightToLeftResolved)
                side = TabUtilities.GetTabOrientationForRTL(side);

            SmoothingMode smoothingMode;

            // Passes run from inside to outside. Where they share pixels, the later pass is drawn
            // over the earlier one and blends with it when its color is translucent, so reordering
            // the passes changes the final colors.
            switch (side)
            {

                case TabOrientation.TopLeft:
                case TabOrientation.TopRight:

                    //[4]
                    pen1 = drawParams.GetPen(DrawCache.PenType.Solid, white180);

                    // The innermost white verticals start at Top + 3 and run down to the bottom
                    // edge.
                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Left + 2, rect.Bottom - 1)
                        , new Point(rect.Left + 2, rect.Top + 3));

                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Right - 3, rect.Top + 3)
                        , new Point(rect.Right - 3, rect.Bottom));

                    //[5] horizontal
                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Left + 2, rect.Top + 2)
                        , new Point(rect.Right - 3, rect.Top + 2));

                    //[2]
                    pen1 = drawParams.GetPen(DrawCache.PenType.Solid, bright_color);

                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Left + 1, rect.Bottom - 1)
                        , new Point(rect.Left + 1, rect.Top + 3));

                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Right - 2, rect.Top + 3)
                        , new Point(rect.Right - 2, rect.Bottom));

                    // Half-transparent c1 rows at Top + 2 and Top + 1 step in toward the corners,
                    // giving the same stepped shape as the inner border method.
                    pen1 = drawParams.GetPen(DrawCache.PenType.Solid, transp_c1);

                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Left + 1, rect.Top + 2)
                        , new Point(rect.Right - 2, rect.Top + 2));

                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Left + 2, rect.Top + 1)
                        , new Point(rect.Right - 3, rect.Top + 1));

                    //[6]
                    pen1 = drawParams.GetPen(DrawCache.PenType.Solid, c1);

                    // The gradient runs vertically across rect, from c3 at the top to c2
                    // (BorderColor2) at the bottom, so the outer sides shade from the blend into
                    // BorderColor2.
                    br = new LinearGradientBrush(rect, c3, c2, LinearGradientMode.Vertical);

                    // Created on every call, so it is disposed at the end of the method.
                    pen2 = new Pen(br);

                    DrawLine(graphics, bounds, pen2
                        , new Point(rect.Left, rect.Bottom)
                        , new Point(rect.Left, rect.Top + 3));

                    DrawLine(graphics, bounds, pen2
                        , new Point(rect.Right - 1, rect.Top + 3)
                        , new Point(rect.Right - 1, rect.Bottom));

                    //[7]
                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Left + 3, rect.Top)
                        , new Point(rect.Right - 4, rect.Top));

                    // Engage anti aliasing so we get smooth edges on the left and 
                    // right of the tab when it is selected.
                    smoothingMode = graphics.SmoothingMode;

                    // The saved mode is restored right after the two corner diagonals, so later
                    // drawing on this shared Graphics keeps its original smoothing.
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;

                    // The diagonals from (Left, Top + 2) to (Left + 2, Top), and the mirrored one
                    // on the right, cut the top corners. They join the gradient sides, which end
                    // at Top + 3, to the solid top edge, which starts at Left + 3.
                    DrawLine(graphics, bounds, pen2
                        , new Point(rect.Left, rect.Top + 2)
                        , new Point(rect.Left + 2, rect.Top));

                    DrawLine(graphics, bounds, pen2
                        , new Point(rect.Right - 1, rect.Top + 2)
                        , new Point(rect.Right - 3, rect.Top));

                    graphics.SmoothingMode = smoothingMode;
                    break;

                // Bottom tabs flip the top layout. The gradient sides run from Top down to Bottom
                // - 4, the solid c1 edge sits on Bottom - 1, and the diagonals cut the bottom
                // corners; the gradient still runs top to bottom.
                case TabOrientation.BottomLeft:
                case TabOrientation.BottomRight:

                    //[4]
                    pen1 = drawParams.GetPen(DrawCache.PenType.Solid, white180);

                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Left + 2, rect.Bottom - 2)
                        , new Point(rect.Left + 2, rect.Top));

                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Right - 3, rect.Bottom - 2)
                        , new Point(rect.Right - 3, rect.Top));
                    //[5] horizontal
                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Left + 2, rect.Bottom - 4)
                        , new Point(rect.Right - 3, rect.Bottom - 4));

                    //[2]
                    pen1 = drawParams.GetPen(DrawCache.PenType.Solid, bright_color);

                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Left + 1, rect.Bottom - 2)
                        , new Point(rect.Left + 1, rect.Top));

                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Right - 2, rect.Bottom - 2)
                        , new Point(rect.Right - 2, rect.Top));
                    //[5] horizontal
                    pen1 = drawParams.GetPen(DrawCache.PenType.Solid, transp_c1);

                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Left + 1, rect.Bottom - 3)
                        , new Point(rect.Right - 2, rect.Bottom - 3));

                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Left + 2, rect.Bottom - 2)
                        , new Point(rect.Right - 3, rect.Bottom - 2));

                    //[6]
                    pen1 = drawParams.GetPen(DrawCache.PenType.Solid, c1);

                    // Same vertical c3-to-c2 gradient as the top case, built over the same rect.
                    br = new LinearGradientBrush(rect, c3, c2, LinearGradientMode.Vertical);

                    pen2 = new Pen(br);

                    DrawLine(graphics, bounds, pen2
                        , new Point(rect.Left, rect.Top)
                        , new Point(rect.Left, rect.Bottom - 4));

                    DrawLine(graphics, bounds, pen2, new Point(rect.Right - 1, rect.Top), new Point(rect.Right - 1, rect.Bottom - 4));

                    //[7]
                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Left + 3, rect.Bottom - 1)
                        , new Point(rect.Right - 4, rect.Bottom - 1));

                    // Engage anti aliasing so we get smooth edges on the left and 
                    // right of the tab when it is selected.
                    smoothingMode = graphics.SmoothingMode;

                    // As above, the original smoothing is restored immediately after the two
                    // diagonals.
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;

                    DrawLine(graphics, bounds, pen2
                        , new Point(rect.Left, rect.Bottom - 3)
                        , new Point(rect.Left + 2, rect.Bottom - 1));

                    DrawLine(graphics, bounds, pen2
                        , new Point(rect.Right - 1, rect.Bottom - 3)
                        , new Point(rect.Right - 3, rect.Bottom - 1));

                    graphics.SmoothingMode = smoothingMode;
                    break;

                // Left tabs rotate the layout. The inner lines are horizontal, the gradient runs
                // horizontally from c3 at Left to c2 at Right, and the solid c1 edge is column
                // Left between Top + 3 and Bottom - 4.
                case TabOrientation.LeftTop:
                case TabOrientation.LeftBottom:

                    //[4]
                    pen1 = drawParams.GetPen(DrawCache.PenType.Solid, white180);

                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Left + 3, rect.Bottom - 3)
                        , new Point(rect.Right - 1, rect.Bottom - 3));

                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Left + 3, rect.Top + 2)
                        , new Point(rect.Right - 1, rect.Top + 2));

                    //[5] horizontal
                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Left + 3, rect.Top + 2)
                        , new Point(rect.Left + 3, rect.Bottom - 3));

                    //[2]
                    pen1 = drawParams.GetPen(DrawCache.PenType.Solid, bright_color);

                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Left + 3, rect.Bottom - 2)
                        , new Point(rect.Right - 1, rect.Bottom - 2));

                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Left + 3, rect.Top + 1)
                        , new Point(rect.Right - 1, rect.Top + 1));

                    pen1 = drawParams.GetPen(DrawCache.PenType.Solid, transp_c1);

                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Left + 2, rect.Top + 1)
                        , new Point(rect.Left + 2, rect.Bottom - 2));

                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Left + 1, rect.Top + 2)
                        , new Point(rect.Left + 1, rect.Bottom - 3));

                    //[6]
                    pen1 = drawParams.GetPen(DrawCache.PenType.Solid, c1);

                    br = new LinearGradientBrush(rect, c3, c2, LinearGradientMode.Horizontal);

                    pen2 = new Pen(br);

                    // The gradient outer edges run along Bottom - 1 and Top, from Right - 1 back
                    // to Left + 3, where the corner diagonals take over.
                    DrawLine(graphics, bounds, pen2
                        , new Point(rect.Right - 1, rect.Bottom - 1)
                        , new Point(rect.Left + 3, rect.Bottom - 1));

                    DrawLine(graphics, bounds, pen2, new Point(rect.Right - 1, rect.Top), new Point(rect.Left + 3, rect.Top));

                    //[7]
                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Left, rect.Bottom - 4)
                        , new Point(rect.Left, rect.Top + 3));

                    // Engage anti aliasing so we get smooth edges on the left and 
                    // right of the tab when it is selected.
                    smoothingMode = graphics.SmoothingMode;

                    graphics.SmoothingMode = SmoothingMode.AntiAlias;

                    DrawLine(graphics, bounds, pen2
                        , new Point(rect.Left, rect.Top + 2)
                        , new Point(rect.Left + 2, rect.Top));

                    DrawLine(graphics, bounds, pen2
                        , new Point(rect.Left, rect.Bottom - 3)
                        , new Point(rect.Left + 2, rect.Bottom - 1));

                    graphics.SmoothingMode = smoothingMode;
                    break;

                // Right tabs mirror the left case. The outer edges stop at Right - 4, the solid c1
                // edge is column Right - 1, and the corner diagonals sit on the right.
                case TabOrientation.RightTop:
                case TabOrientation.RightBottom:

                    //[4]
                    pen1 = drawParams.GetPen(DrawCache.PenType.Solid, white180);

                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Left, rect.Top + 2)
                        , new Point(rect.Right - 4, rect.Top + 2));

                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Left, rect.Bottom - 3)
                        , new Point(rect.Right - 4, rect.Bottom - 3));
                    //[5] horizontal
                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Right - 4, rect.Top + 2)
                        , new Point(rect.Right - 4, rect.Bottom - 3));

                    //[2]
                    pen1 = drawParams.GetPen(DrawCache.PenType.Solid, bright_color);

                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Left, rect.Top + 1)
                        , new Point(rect.Right - 4, rect.Top + 1));

                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Left, rect.Bottom - 2)
                        , new Point(rect.Right - 4, rect.Bottom - 2));

                    //[5] horizontal
                    pen1 = drawParams.GetPen(DrawCache.PenType.Solid, transp_c1);

                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Right - 3, rect.Top + 1)
                        , new Point(rect.Right - 3, rect.Bottom - 2));

                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Right - 2, rect.Top + 2)
                        , new Point(rect.Right - 2, rect.Bottom - 3));

                    //[6]
                    pen1 = drawParams.GetPen(DrawCache.PenType.Solid, c1);

                    // Horizontal gradient from c3 at Left to c2 at Right, the same as in the left
                    // case.
                    br = new LinearGradientBrush(rect, c3, c2, LinearGradientMode.Horizontal);

                    pen2 = new Pen(br);

                    DrawLine(graphics, bounds, pen2
                        , new Point(rect.Left, rect.Bottom - 1)
                        , new Point(rect.Right - 4, rect.Bottom - 1));

                    DrawLine(graphics, bounds, pen2, new Point(rect.Left, rect.Top), new Point(rect.Right - 4, rect.Top));

                    //[7]
                    DrawLine(graphics, bounds, pen1
                        , new Point(rect.Right - 1, rect.Top + 3)
                        , new Point(rect.Right - 1, rect.Bottom - 4));

                    // Engage anti aliasing so we get smooth edges on the left and 
                    // right of the tab when it is selected.
                    smoothingMode = graphics.SmoothingMode;

                    graphics.SmoothingMode = SmoothingMode.AntiAlias;

                    DrawLine(graphics, bounds, pen2
                        , new Point(rect.Right - 1, rect.Top + 2)
                        , new Point(rect.Right - 3, rect.Top));

                    DrawLine(graphics, bounds, pen2
                        , new Point(rect.Right - 3, rect.Bottom -1)
                        , new Point(rect.Right, rect.Bottom - 4));

                    graphics.SmoothingMode = smoothingMode;
                    break;
            }

            // Only pen2 is disposed, because it is the one pen this method constructed; it stays
            // null when no case ran.
            if (pen2 != null)
                pen2.Dispose();
        }
        #endregion // DrawOffice2007RibbonSelectedHotTrackedTab

        #region DrawBorderForVS2005Tab
        /// <summary>
        /// Draws at most one edge of a tab's border, in VisualStudio2005ColorTable's
        /// TabBorderColor. After any RTL mirroring, a single Left, Top, Right or Bottom value draws
        /// that one edge; Left|Top and every other combination draw nothing. rect is passed by
        /// reference but is not changed.
        /// </summary>
        private static void DrawBorderForVS2005Tab(ref Rectangle rect, ref UIElementDrawParams drawParams, ref Border3DSide sidesToDraw)
		{
            Graphics graphics = drawParams.Graphics;

            // Right and Bottom are exclusive, so subtracting 1 puts the lines on the last pixel
            // column and row inside rect.
            int bottom = rect.Bottom - 1;
            int top = rect.Top;
            int left = rect.Left;
            int right = rect.Right - 1;

            Color color = VisualStudio2005ColorTable.Colors.TabBorderColor;
            Pen pen = drawParams.GetPen(DrawCache.PenType.Solid, color);

            // sidesToDraw is passed by reference both here and into this method, so any change the
            // mirroring makes is also seen by the caller.
            drawParams.MirrorBorderSidesIfNeeded(ref sidesToDraw);

            // Only exact single-side values match a drawing case; a value that combines several
            // sides falls out of the switch without drawing.
            switch (sidesToDraw)
            {
                case Border3DSide.Left:
                    DrawLine(graphics, drawParams.InvalidRect, pen, left, bottom, left, top);
                    return;

                case Border3DSide.Top:
                    DrawLine(graphics, drawParams.InvalidRect, pen, left, top, right, top);
                    return;

                case Border3DSide.Right:
                    DrawLine(graphics, drawParams.InvalidRect, pen, right, top, right, bottom);
                    return;

                case Border3DSide.Bottom:
                    DrawLine(graphics, drawParams.InvalidRect, pen, left, bottom, right, bottom);
                    return;

                // The Left|Top combination returns explicitly without drawing anything.
                case (Border3DSide.Left | Border3DSide.Top):
                    return;
            }
        }
        #endregion // DrawBorderForVS2005Tab

        #region DrawPropertyTab

        /// <summary>
        /// Draws a 'Property Window' tab in the given rectangle for the given 
        /// tab.
        /// </summary>
        /// <param name="side">The side on which the tabs are displayed.</param>
        /// <param name="rect">The tab's bounds.</param>
        /// <param name="drawParams">The draw parameters used to draw.</param>
        /// <param name="baseColor">The base color of the tab.</param>
        /// <param name="tab">The tab being drawn.</param>
        protected void DrawPropertyTab(TabOrientation side, Rectangle rect, ref UIElementDrawParams drawParams, Color baseColor, ITabItem tab)
        {
            // When we're RTL, we need to reverse the orientation
            if (drawParams.RightToLeft)
            {
                // Only tabs on the left or right side are remapped. Top and bottom tabs keep their
                // orientation here, and for them RTL only affects the side-face flags below.
                switch (side)
                {
                    case TabOrientation.LeftTop:
                    case TabOrientation.LeftBottom:
                    case TabOrientation.RightTop:
                    case TabOrientation.RightBottom:
                        side = TabUtilities.GetTabOrientationForRTL(side);
                        break;
                }
            }

            Graphics graphics = drawParams.Graphics;
            // Right and Bottom are exclusive, so right and bottom name the last pixel column and
            // row. For rect (10, 0, 50, 20), that gives left 10, right 59, top 0 and bottom 19.
            int bottom = rect.Bottom - 1;
            int top = rect.Top;
            int left = rect.Left;
            int right = rect.Right - 1;
            // When baseColor equals SystemColors.Control, the four pens use the system control pen
            // types; otherwise they use the Solid3 to Solid6 pen types built from baseColor.
            bool isControl = (baseColor == SystemColors.Control);
            Pen darkPen = drawParams.GetPen(isControl ? DrawCache.PenType.Control : DrawCache.PenType.Solid4, baseColor);
            Pen shadowPen = drawParams.GetPen(isControl ? DrawCache.PenType.ControlDark : DrawCache.PenType.Solid3, baseColor);
            Pen whitePen = drawParams.GetPen(isControl ? DrawCache.PenType.ControlLightLight : DrawCache.PenType.Solid6, baseColor);
            Pen lightPen = drawParams.GetPen(isControl ? DrawCache.PenType.ControlLight : DrawCache.PenType.Solid5, baseColor);


            // Selection is tested by reference equality with SelectedTabItem. Unselected tabs
            // leave both flags false and are not shortened, so their edges reach rect's last row
            // or column.
            bool isSelected = (tab == this.SelectedTabItem);
            // Determine whether the selected tab adjoins the edges of the tab group
            // so the sides adjoining this tab and other elements have the right color.
            bool hasLeftSideFace = false;
            bool hasRightSideFace = false;

            if (isSelected)
            {
                // Intersecting with the parent's rect compares only the visible part of the tab,
                // so a tab that extends past its parent is judged by its clipped edges.
                Rectangle tabElementRect = Rectangle.Intersect(drawParams.Element.Rect, drawParams.Element.Parent.Rect);
                // A flag is true only when the tab's clipped edge lines up exactly with the
                // matching edge of the manager's tabGroupUIElement.
                Rectangle parentRect = this.tabGroupUIElement.Rect;

	            // For vertical tabs, the "left" and "right" faces are the tab's top and bottom
	            // ends, because the tabs stack along the y axis.
	            if( this.IsVerticalTab )
	            {
		            hasLeftSideFace		= tabElementRect.Top	== parentRect.Top;
		            hasRightSideFace	= tabElementRect.Bottom == parentRect.Bottom;
	            }
	            else
	            {
		            hasLeftSideFace		= tabElementRect.Left	== parentRect.Left;
		            hasRightSideFace	= tabElementRect.Right	== parentRect.Right;
	            }

                // When RTL, drawing is mirrored, so reverse the current values
                if (drawParams.RightToLeft)
                {
                    hasLeftSideFace = !hasLeftSideFace;
                    hasRightSideFace = !hasRightSideFace;
                }
            }

            // The current clip is saved and assigned back at the end. The Graphics.Clip getter
            // returns a new Region, which is why it is disposed after being restored.
            Region oldClip = graphics.Clip;
            Rectangle invalidRect = drawParams.InvalidRect;

            #region BaseCode

            switch (side)
            {

                case TabOrientation.TopLeft:
                case TabOrientation.TopRight:
                    #region LeftRightTop

                    // A selected top tab ends one row higher, so its sides stop short unless a
                    // face flag extends them with bottom + 1, the original last row. With bottom
                    // 19, a selected tab uses 18, and its left dark line spans 3 to 19 when
                    // hasLeftSideFace is set and 3 to 18 otherwise.
                    if (isSelected)
                        bottom--;

                    if (hasLeftSideFace)
                        DrawLine(graphics, invalidRect, darkPen, left, bottom + 1, left, top + 3);
                    else
                        DrawLine(graphics, invalidRect, darkPen, left, bottom, left, top + 3);
                    // A dark diagonal cuts the top-left corner from (left, top + 2) to (left + 2,
                    // top), and the dark top row runs from left + 3 to right - 2.
                    DrawLine(graphics, invalidRect, darkPen, left, top + 2, left + 2, top);
                    DrawLine(graphics, invalidRect, darkPen, left + 3, top, right - 2, top);

                    if (hasLeftSideFace)
                        DrawLine(graphics, invalidRect, shadowPen, left + 1, bottom + 1, left + 1, top + 2);
                    else
                        DrawLine(graphics, invalidRect, shadowPen, left + 1, bottom, left + 1, top + 2);
                    DrawLine(graphics, invalidRect, shadowPen, left + 2, top + 1, right - 2, top + 1);

                    // A diagonal with a single step rounds the top-right corner. The right side
                    // then uses whitePen and lightPen, while the top and left use darkPen and
                    // shadowPen.
                    DrawLine(graphics, invalidRect, whitePen, right - 1, top + 1, right, top + 2);

                    if (hasRightSideFace)
                        DrawLine(graphics, invalidRect, whitePen, right, top + 3, right, bottom + 1);
                    else
                        DrawLine(graphics, invalidRect, whitePen, right, top + 3, right, bottom);

                    if (hasRightSideFace)
                        DrawLine(graphics, invalidRect, lightPen, right - 1, top + 2, right - 1, bottom + 1);
                    else
                        DrawLine(graphics, invalidRect, lightPen, right - 1, top + 2, right - 1, bottom);
                    
                    break;
                    #endregion LeftRightTop
                // For bottom tabs, a selected tab starts one row lower at top + 1, and the face
                // flags extend its sides back up to top - 1, the original first row. Only the
                // bottom-right corner gets a diagonal.
                case TabOrientation.BottomLeft:
                case TabOrientation.BottomRight:
                    #region LeftRightBottom

                    if (isSelected)
                        top++;

                    if (hasLeftSideFace)
                        DrawLine(graphics, invalidRect, darkPen, left, bottom - 2, left, top - 1);
                    else
                        DrawLine(graphics, invalidRect, darkPen, left, bottom - 2, left, top);
                    
                    if (hasLeftSideFace)
                        DrawLine(graphics, invalidRect, shadowPen, left + 1, top - 1, left + 1, bottom - 1);
                    else
                        DrawLine(graphics, invalidRect, shadowPen, left + 1, top, left + 1, bottom - 1);
                    
                    // The lightPen row one above the bottom, inset two pixels from each side.
                    DrawLine(graphics, invalidRect, lightPen, left + 2, bottom - 1, right - 2, bottom - 1);
                    
                    if (hasRightSideFace)
                        DrawLine(graphics, invalidRect, lightPen, right - 1, top - 1, right - 1, bottom - 2);
                    else
                        DrawLine(graphics, invalidRect, lightPen, right - 1, top, right - 1, bottom - 2);

                    DrawLine(graphics, invalidRect, whitePen, left + 2, bottom, right - 3, bottom);
                    DrawLine(graphics, invalidRect, whitePen, right - 2, bottom, right, bottom - 2);

                    if (hasRightSideFace)
                        DrawLine(graphics, invalidRect, whitePen, right, top - 1, right, bottom - 3);
                    else
                        DrawLine(graphics, invalidRect, whitePen, right, top, right, bottom - 3);
                    break;

                    #endregion LeftRightBottom
                // For left tabs, a selected tab's right end moves in one column, and the face
                // flags extend the top and bottom rows to right + 1, the original last column.
                // hasLeftSideFace controls the top rows and hasRightSideFace the bottom rows.
                case TabOrientation.LeftTop:
                case TabOrientation.LeftBottom:
                    #region TopBottomLeft

                    if (isSelected)
                        right--;

                    DrawLine(graphics, invalidRect, darkPen, left, bottom - 2, left, top + 3);
                    DrawLine(graphics, invalidRect, darkPen, left, top + 2, left + 2, top);

                    if (hasLeftSideFace)
                        DrawLine(graphics, invalidRect, darkPen, left + 3, top, right + 1, top);
                    else
                        DrawLine(graphics, invalidRect, darkPen, left + 3, top, right, top);
                    
                    DrawLine(graphics, invalidRect, shadowPen, left + 1, bottom - 2, left + 1, top + 2);
                    
                    if (hasLeftSideFace)
                        DrawLine(graphics, invalidRect, shadowPen, left + 2, top + 1, right + 1, top + 1);
                    else
                        DrawLine(graphics, invalidRect, shadowPen, left + 2, top + 1, right, top + 1);
                    
                    if (hasRightSideFace)
                        DrawLine(graphics, invalidRect, whitePen, left + 2, bottom, right + 1, bottom);
                    else
                        DrawLine(graphics, invalidRect, whitePen, left + 2, bottom, right, bottom);
                    
                    if (hasRightSideFace)
                        DrawLine(graphics, invalidRect, lightPen, left + 1, bottom - 1, right + 1, bottom - 1);
                    else
                        DrawLine(graphics, invalidRect, lightPen, left + 1, bottom - 1, right, bottom - 1);

                    break;
                    #endregion TopBottomLeft
                // For right tabs, a selected tab's left end moves one column right, and the face
                // flags extend the top and bottom rows back to left - 1. The corner diagonals sit
                // at the right end.
                case TabOrientation.RightTop:
                case TabOrientation.RightBottom:
                    #region TopBottomRight

                    if (isSelected)
                        left++;

                    if (hasLeftSideFace)
                        DrawLine(graphics, invalidRect, darkPen, left - 1, top, right - 3, top);
                    else
                        DrawLine(graphics, invalidRect, darkPen, left, top, right - 3, top);
                    
                    DrawLine(graphics, invalidRect, darkPen, right - 2, top, right - 1, top + 1);
                    
                    if (hasLeftSideFace)
                        DrawLine(graphics, invalidRect, shadowPen, left - 1, top + 1, right - 2, top + 1);
                    else
                        DrawLine(graphics, invalidRect, shadowPen, left, top + 1, right - 2, top + 1);
                    
                    if (hasRightSideFace)
                        DrawLine(graphics, invalidRect, lightPen, left - 1, bottom - 1, right - 2, bottom - 1);
                    else
                        DrawLine(graphics, invalidRect, lightPen, left, bottom - 1, right - 2, bottom - 1);
                    
                    DrawLine(graphics, invalidRect, lightPen, right - 1, bottom - 2, right - 1, top + 2);
                    
                    if (hasRightSideFace)
                        DrawLine(graphics, invalidRect, whitePen, left - 1, bottom, right - 3, bottom);
                    else
                        DrawLine(graphics, invalidRect, whitePen, left, bottom, right - 3, bottom);

                    // A white diagonal cuts the bottom-right corner, and the right column runs
                    // from top + 2 to bottom - 3.
                    DrawLine(graphics, invalidRect, whitePen, right - 2, bottom, right, bottom - 2);
                    DrawLine(graphics, invalidRect, whitePen, right, top + 2, right, bottom - 3);
                    break;
                    #endregion TopBottomRight
            }

            // Restores the clip saved earlier and releases the Region obtained from the getter.
            graphics.Clip = oldClip; oldClip.Dispose();
            #endregion BaseCode
        }

        /// <summary>
        /// Draws a segment only when it touches the invalid rectangle, so lines outside the area
        /// being repainted are skipped. A diagonal line is tested by its bounding box.
        /// </summary>
        private static void DrawLine(Graphics g, Rectangle invalidRect,
            Pen pen, int ptX, int ptY, int ptX2, int ptY2)
        {
            // Sorting the endpoints lets FromLTRB build the box whichever end comes first.
            int xLeft = Math.Min(ptX, ptX2);
            int yTop = Math.Min(ptY, ptY2);
            int xRight = Math.Max(ptX, ptX2);
            int yBottom = Math.Max(ptY, ptY2);
            Rectangle lineRect = Rectangle.FromLTRB(xLeft, yTop, xRight, yBottom);

            // A vertical or horizontal line gives a box with zero width or height, and such a box
            // fails IntersectsWith when it lies on the invalid rectangle's left or top edge. With
            // invalid (0, 0, 100, 100) and a line from (0, -10) to (0, 200), the test 0 < 0 + 0
            // fails; after widening to width 1 it passes and the line is drawn.
            if (lineRect.Width == 0 && ptX == ptX2)
                lineRect.Width++;
            else if (lineRect.Height == 0 && ptY == ptY2)
                lineRect.Height++;

            // Contains includes the left and top edges and excludes the right and bottom ones. The
            // endpoint tests and the box test together catch lines that start in, end in or cross
            // the invalid area.
            if (invalidRect.Contains(ptX, ptY) ||
                invalidRect.Contains(ptX2, ptY2) ||
                invalidRect.IntersectsWith(lineRect))
                g.DrawLine(pen, ptX, ptY, ptX2, ptY2);
        }

        #endregion // DrawPropertyTab

        #region DrawVisualStudio2005Tab
        /// <summary>
        /// Forwards to the six-argument DrawVisualStudio2005Tab overload, passing false as its
        /// final argument.
        /// </summary>
        protected void DrawVisualStudio2005Tab(TabOrientation side, Rectangle rect, ref UIElementDrawParams drawParams, Color baseColor, ITabItem tab)
        {
            DrawVisualStudio2005Tab(side, rect, ref drawParams, baseColor, tab, false);
        }
        #endregion // DrawVisualStudio2005Tab 
    }
}
