using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.AppStyling;
using System.Drawing;



namespace Infragistics.Win.UltraWinExplorerBar
{
    #region SeparatorUIElement Class

	/// <summary>
	/// Represents a separator UI element.
	/// </summary>
	public class SeparatorUIElement : ItemUIElementBase
    {
        /// <summary>
        /// Inset in pixels from each end of the separator line, applied only when the view style is
        /// not Office 2003.
        /// </summary>
        private static readonly int LINE_PADDING = 2;

        /// <summary>
        /// Initializes a new <see cref="SeparatorUIElement"/>
        /// </summary>
        /// <param name="parent">Parent element</param>
        /// <param name="item"><see cref="UltraExplorerBarItem"/></param>
        public SeparatorUIElement(ItemAreaInnerUIElement parent, UltraExplorerBarItem item)
            : base(parent, item)
        {
            // The base constructor has already run InitializeElement with the same item, so this
            // second call sets the same context and tooltip choice again.
            this.InitializeElement(item);
        }

        #region DrawImageBackground

        /// <summary>
        /// Does not draw an image background for the separator.
        /// </summary>
        /// <param name="drawParams">Contains information used for drawing</param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
        }

        #endregion //DrawImageBackground

        #region DrawForeground

        /// <summary>
        /// Draws the separator lines.
        /// </summary>
        /// <param name="drawParams">Contains information used for drawing</param>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            // Get the appearance
            AppearanceData appDataBar = new AppearanceData();
            // Only ForeColor is requested, because the separator draws lines and nothing else from
            // the appearance.
            AppearancePropFlags flags = AppearancePropFlags.ForeColor;
            this.InitAppearance(ref appDataBar, ref flags);

            // Must create new pen since forecolor might be contained in 
            // a different appearance object, than the appearance we're drawing
            // with.

            Pen pen = Utilities.CreatePen(appDataBar.ForeColor);

            // Get the drawing rect
            Rectangle rect = drawParams.ElementDrawingRect;

            Point topPt = new Point(0, 0);
            Point bottomPt = new Point(0, 0);

            // Office 2003 style draws the lines across the full extent, with no padding.
            bool isXPPlus = this.Item.ExplorerBar.IsViewStyleOffice2003;
            // we want the separator lines displayed in the middle of the next and the previous items
            // not caring how much space is allocated between these items
            int padding = isXPPlus ? 0 : LINE_PADDING;

            // Determine the points of the first line
            if (this.Item.SettingsResolved.SeparatorStyle == SeparatorStyle.Vertical)
            {
                // A vertical separator runs down the horizontal middle of the rect. For example, a
                // rect at Left 10 with Width 9 puts the line at x = 14.
                topPt = new Point(rect.Left + rect.Width / 2, rect.Top + padding);
                bottomPt = new Point(rect.Left + rect.Width / 2, rect.Bottom - padding);
            }
            else
            {
                // A horizontal separator runs across the vertical middle. The right end is at
                // Right - 1, which keeps the last pixel inside the rect.
                topPt = new Point(rect.Left + padding, rect.Top + rect.Height / 2);
                bottomPt = new Point(rect.Right - 1, rect.Top + rect.Height / 2);
            }

            // draw the line
            drawParams.Graphics.DrawLine(pen, topPt, bottomPt);

            // The pen was created here, so it is disposed here once the first line is drawn.
            pen.Dispose();

            // Determine the points of the second line
            UltraControlBase baseControl = this.Control as UltraControlBase;
            // A second line, one pixel further along, is drawn only for the Office 2000 or Office
            // 2003 styles when the control is not in flat mode. Outside Office 2003 it uses the
            // light system color, which gives a two-tone edge.
            if ((this.Item.ExplorerBar.IsViewStyleOffice2000 || isXPPlus) &&
                baseControl != null && !baseControl.UseFlatModeResolved )
            {
                // create the pen
                Pen pen2 = Utilities.CreatePen(isXPPlus ? appDataBar.ForeColor : SystemColors.ControlLightLight);

                // The vertical and horizontal choice must match the first line so that the two
                // lines stay parallel and next to each other.
                if (this.Item.SettingsResolved.SeparatorStyle == SeparatorStyle.Vertical)
                {
                    topPt = new Point(rect.Left + rect.Width / 2 + 1, rect.Top + padding);
                    bottomPt = new Point(rect.Left + rect.Width / 2 + 1, rect.Bottom - padding);
                }
                else
                {
                    topPt = new Point(rect.Left + padding, rect.Top + rect.Height / 2 + 1);
                    // Unlike the first horizontal line, this one stops at Right - padding, so the
                    // two lines can end at different x positions.
                    bottomPt = new Point(rect.Right - padding, rect.Top + rect.Height / 2 + 1);
                }

                // draw the line
                drawParams.Graphics.DrawLine(pen2, topPt, bottomPt);

                pen2.Dispose();
            }
        }

        #endregion //DrawForeground

        #region InitAppearance

        /// <summary>
        /// Initializes the appearance
        /// </summary>
        /// <param name="appearance"><see cref="AppearanceData"/></param>
        /// <param name="requestedProps"><see cref="AppearancePropFlags"/></param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // An item detached from its bar has nothing to resolve against, so the appearance is
            // left as it was passed in.
            if (this.Item == null ||
                this.Item.ExplorerBar == null)
                return;

            this.Item.ResolveAppearance(ref appearance, ref requestedProps, false, false, false, false, this.Item.IsDisplayingLargeImages);
        }

        #endregion //InitAppearance
    }

    #endregion //SeparatorUIElement Class
}
