using Infragistics.Win;

namespace Infragistics.Win.UltraWinListView
{
    /// <summary>
    /// Represents the UI Element for the empty space between the iconic text area
    /// and iconic image area of a <see cref="UltraListViewItemUIElement"/>.
    /// </summary>
    /// <seealso cref="UltraListView.UIElement"/>
    public class UltraListViewIconicSpaceUIElement : UltraListViewItemConstituentUIElementBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UltraListViewIconicSpaceUIElement"/> class.
        /// </summary>
        /// <param name="parent"></param>
        public UltraListViewIconicSpaceUIElement(UltraListViewItemUIElement parent) 
            : base(parent)
        {
        }

        #region DrawBackColor
        /// <summary>
        /// Draws the background color of the element.
        /// </summary>
        /// <param name="drawParams">Draw parameters that contain information about where and how to draw.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
        }
        #endregion //DrawBackColor

    }
}
