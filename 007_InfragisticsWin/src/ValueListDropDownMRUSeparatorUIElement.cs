using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win
{
    /// <summary>
    /// The UIElement for the horizontal line separator separating the MRU items from the rest of the
    /// items in the value list drop down.
    /// </summary>
    /// <remarks>
    /// <p class="body">This would be the child of the ValueListItemContainerUIElement.</p>
    /// </remarks>
    public class ValueListDropDownMRUSeparatorUIElement : UIElement
    {
        /// <summary>
        /// The constant for the default height for this separator element.
        /// </summary>
        public const int defaultHeight = 5;

        #region Constructor

        /// <summary>
        /// Constructor. Creates a new instance of 
        /// <see cref="ValueListDropDownMRUSeparatorUIElement"/> class.
        /// </summary>
        /// <param name="parent">
        /// The parent <see cref="ValueListItemContainerUIElement"/>
        /// </param>
        public ValueListDropDownMRUSeparatorUIElement( ValueListItemContainerUIElement parent ) : base( parent )
        {
        }

        #endregion Constructor

        #region DrawForeground
        
        /// <summary>
        /// Draws the horizontal line separator using the ControlDark color.
        /// </summary>
        protected override void DrawForeground( ref UIElementDrawParams drawParams )
        {
            // Two horizontal lines are drawn, one just inside the top edge and one just inside the
            // bottom edge. With the default 5-pixel height and Top = 0, the lines are at y = 1 and
            // y = 3, inset 1 pixel on the left and 2 on the right.
            Rectangle rect = drawParams.ElementDrawingRectInsideBorders;

            Pen pen = SystemPens.ControlDark;
            Graphics graphics = drawParams.Graphics;

            Point leftStart = new Point( rect.Left + 1, rect.Top + 1 );
            Point rightStart = new Point( rect.Right - 2, rect.Top + 1 );

            Point leftEnd = new Point( rect.Left + 1, rect.Bottom - 2 );
            Point rightEnd = new Point( rect.Right - 2, rect.Bottom - 2 );

            graphics.DrawLine( pen, leftStart, rightStart );
            graphics.DrawLine( pen, leftEnd, rightEnd );
        }
        
        /// <summary>
        /// Overridden. No op.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // Do nothing
        }

        /// <summary>
        /// Overridden. No op.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            // Do nothing
        }

        #endregion // DrawForeground
    }
}
