using System.Drawing;
using Infragistics.Win.Misc;
using Infragistics.Win.AppStyling;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.Printing
{
    /// <summary>
    /// The strip that holds a ruler along one side. Its one child is the ruler for the current
    /// page.
    /// </summary>
    public class PreviewRulerAreaUIElement : UIElement
    {
        public PreviewRulerAreaUIElement(UltraPrintPreviewControlUIElement parent, bool isVertical)
            : base( parent )
        {
            this.isVertical = isVertical;
        }
        private PreviewPageRulerUIElement currentPageRulerElement;

        private PreviewPageRulerUIElement CurrentPageRulerElement
        {
            get
            {
                // The ruler element is created once and reused on every layout.
                if(currentPageRulerElement == null)
                    currentPageRulerElement = new PreviewPageRulerUIElement( this );

                return currentPageRulerElement;
            }
        }

        private bool isVertical;

        internal bool IsVertical
        {
            get {return this.isVertical;}
        }

        private UltraPrintPreviewControlBase PreviewControl
        {
            get
            {
                return this.Control as UltraPrintPreviewControlBase;
            }
        }

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            //Role - PrintPreview APP-STYLING
            UltraPrintPreviewControl previewControl = this.Control as UltraPrintPreviewControl;
            if ( previewControl != null )
                previewControl.ResolveRulerAreaAppearance( ref appearance, ref requestedProps, false );

            base.InitAppearance( ref appearance, ref requestedProps );
        }

        protected override void PositionChildElements()
        {
            ((System.Collections.ArrayList)this.ChildElements).Clear();

            Rectangle borders = RectInsideBorders;

            if (borders.Width <= 0 || borders.Height <= 0)
                return;

            UltraPrintPreviewControlBase previewControl = this.PreviewControl;

            if (previewControl == null || previewControl.PageCount == 0)
                return;

            // The ruler spans the current page's extent along its axis, while across the strip it
            // is set from this element's Rect.
            Rectangle rect = previewControl.Metrics.GetCurrentPageRect( false );

            bool isHorizontal = !this.IsVertical;

            // Adjust the rect so it's no slightly smaller in height than the entire ruler element.
            // This slightly blank area is reserved for the larger ticks in the ruler.
            //
            if ( isHorizontal )
            {
                // A 3 px gap is left on each side across the strip, so the ruler is 6 px thinner
                // than the area.
                rect.Y = Rect.Y + 3;
                rect.Height = Rect.Height - 6;
            }
            else
            {
                rect.X = Rect.X + 3;
                rect.Width = Rect.Width - 6;
            }

            this.CurrentPageRulerElement.Rect = rect;

            this.ChildElements.Add( this.CurrentPageRulerElement );
        }

        /// <summary>
        /// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> used to resolve appearances for the element.
        /// </summary>		
        /// <remarks>
        /// <p class="body">The following <see cref="AppStyling.ControlStyle"/> flags are supported for applying style settings to this element:</p>
        /// <ul>
        /// <li><see cref="AppStyling.ControlStyle.Default"/></li>
        /// <li><see cref="AppStyling.ControlStyle.Office2003"/></li>
        /// <li><see cref="AppStyling.ControlStyle.OfficeXP"/></li>
        /// <li><see cref="AppStyling.ControlStyle.Web"/></li>
        /// <li><see cref="AppStyling.ControlStyle.WindowsVista"/></li>
        /// <li><see cref="AppStyling.ControlStyle.Windows7"/></li>
        /// <li><see cref="AppStyling.ControlStyle.Windows8"/></li>
        /// <li><see cref="AppStyling.ControlStyle.Windows10"/></li>
        /// </ul>
        /// </remarks>
        public override UIRole UIRole
        {
            get
            {
                //Role - PrintPreview APP-STYLING
                return StyleUtils.GetRole(this.PreviewControl, StyleUtils.Role.PrintPreviewRulerArea);
            }
        }
    }
}
