using Infragistics.Win.Misc;
using Infragistics.Win.AppStyling;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.Printing
{
    /// <summary>
    /// The UIElement that represents the area where the horizontal and vertical ruler areas intersect.
    /// </summary>
    public class PreviewRulerAreaIntersectionUIElement : UIElement
    {
        public PreviewRulerAreaIntersectionUIElement(UltraPrintPreviewControlUIElement parent)
            : base( parent )
        {
        }

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            //Role - PrintPreview APP-STYLING
            UltraPrintPreviewControl previewControl = this.Control as UltraPrintPreviewControl;
            // The true argument asks for the intersection appearance; the ruler areas pass false.
            if ( previewControl != null )
                previewControl.ResolveRulerAreaAppearance( ref appearance, ref requestedProps, true );

            base.InitAppearance( ref appearance, ref requestedProps );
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
                return StyleUtils.GetRole(this.Control as UltraControlBase, StyleUtils.Role.PrintPreviewRulerAreaIntersection);
            }
        }
    }
}
