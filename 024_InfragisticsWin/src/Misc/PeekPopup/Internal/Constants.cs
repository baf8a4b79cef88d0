/*
 * Holds the peek popup's defaults: no auto-hide delay, and caption and content margins in left,
 * top, right, bottom order; content without a caption gets a top margin of 8 instead of 4.
 */
using System.Windows.Forms;

namespace Infragistics.Win.Misc.PeekPopup.Internal
{
    internal static class Constants
    {
        #region Default Values

        internal const int Default_AutoHideDelay = 0;
        internal static Padding Default_PeekCaptionMargin = new Padding(8, 8, 8, 2);
        internal static Padding Default_PeekContentMargin = new Padding(8, 4, 8, 8);
        internal static Padding Default_PeekContentNoCaptionMargin = new Padding(8, 8, 8, 8);
        #endregion //Default Values
    }
}
