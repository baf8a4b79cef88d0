/*
 * Paints a header area with a fixed vertical gradient, fore color and 10-point Tahoma font, and
 * holds no child elements.
 */
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Area displayed on the top of the designer checkboxes.
    /// </summary>
    public class DesignerPromptAreaUIElement : UIElement
    {

        internal DesignerPromptAreaUIElement(UIElement parent ) : base( parent )
        {
        } 

        /// <summary>
        /// Each value is set and its flag then cleared from requestedProps, so the base call and
        /// later merges do not replace these fixed colors and font.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
			appearance.BackColor = Infragistics.Win.Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientLight;
			requestedProps = requestedProps & ~AppearancePropFlags.BackColor;

			appearance.BackColor2 = Infragistics.Win.Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientDark;
			requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
            appearance.BackGradientStyle = GradientStyle.Vertical;
            requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
			appearance.ForeColor = Infragistics.Win.Office2003Colors.OutlookNavPaneCurrentGroupHeaderForecolor;
            requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;

            appearance.FontData.Name = "Tahoma";
            requestedProps = requestedProps & ~AppearancePropFlags.FontName;

            appearance.FontData.SizeInPoints = 10;
            requestedProps = requestedProps & ~AppearancePropFlags.FontSize;

            base.InitAppearance( ref appearance, ref requestedProps );
        }

        /// <summary>
        /// Left empty so the element has no child elements to lay out.
        /// </summary>
        protected override void PositionChildElements()
        {
        }

    }
}
