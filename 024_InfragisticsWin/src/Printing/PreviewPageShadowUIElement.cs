using System.Drawing;
using Infragistics.Win.Misc;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Printing
{
    /// <summary>
    /// UI element that provides the 3-D shadow effect of the paper on the screen.
    /// </summary>
    public class PreviewPageShadowUIElement : UIElement
    {
        /// <summary>
        /// Constructor for PreviewPageShadowUIElement.
        /// </summary>
        public PreviewPageShadowUIElement(PreviewPageFrameUIElement parent)
            : base(parent)
        {
        }

        private UltraPrintPreviewControlBase PreviewControl
        {
            get
            {
                return this.Control as UltraPrintPreviewControlBase;
            }
        }

        /// <summary>
        /// Resolves the background color for the preview page shadow.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The style is applied first when the resolution order asks for it; black is then used
            // only if no back color has been resolved by that point.
            UltraPrintPreviewControlBase control = this.PreviewControl;

            //Role - PrintPreview APP-STYLING
            AppStyling.ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(control);
            UIRole role = this.UIRole;

            if (order.UseStyleBefore || order.UseStyleAfter)
            {
                if (role != null)
                    role.ResolveAppearance(ref appearance, ref requestedProps,
                        AppStyling.RoleState.Normal);
            }

            // The back color defaults to black, and the flag is cleared so that base resolution
            // does not replace it.
            if (Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.BackColor ) )
            {
                appearance.BackColor = System.Drawing.Color.Black;
                requestedProps &= (~AppearancePropFlags.BackColor);
            }

            base.InitAppearance(ref appearance, ref requestedProps);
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
                return StyleUtils.GetRole(this.PreviewControl, StyleUtils.Role.PrintPreviewPageShadow);
            }
        }
    }
}
