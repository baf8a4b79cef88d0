/*
 * Supplies fixed pixel metrics for backstage menus. BackStageMenuMetrics replaces the popup-menu
 * padding and insets separators. BackStageNavigationMenuMetrics inherits those values, sets its
 * own image and text padding, and sets item spacing to zero.
 */
using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
    internal class BackStageMenuMetrics : PopupMenuMetrics
    {
        internal BackStageMenuMetrics(UltraToolbarsManager toolbarsManager)
            : base(toolbarsManager)
        {
        }

        internal override int PaddingAroundMenuitem
        {
            get
            {
                return 0;
            }
        }
        internal override int PaddingBetweenMenuItems
        {
            get
            {
                return 3;
            }
        }

        internal override void AdjustSeparatorRect(ref Rectangle rect)
        {
            // Trims the separator by 12 pixels on each side. For example, X 0 and width 200 become
            // X 12 and width 176.
            int padding = 12;

            rect.X += padding;
            rect.Width -= padding * 2;
        }
    }

    internal class BackStageNavigationMenuMetrics : BackStageMenuMetrics
    {
        internal BackStageNavigationMenuMetrics(UltraToolbarsManager toolbarsManager)
            : base(toolbarsManager)
        {
        }

        internal override int MenuitemImagePaddingLeft
        {
            get
            {
                return 18;
            }
        }
        internal override int MenuitemImagePaddingRight
        {
            get
            {
                return 0;
            }
        }
        internal override int MenuitemTextPaddingLeft
        {
            get
            {
                return 2;
            }
        }
        /// <summary>
        /// Replaces the inherited 3-pixel gap with 0, so navigation items sit flush against each
        /// other.
        /// </summary>
        internal override int PaddingBetweenMenuItems
        {
            get
            {
                return 0;
            }
        }
    }
}
