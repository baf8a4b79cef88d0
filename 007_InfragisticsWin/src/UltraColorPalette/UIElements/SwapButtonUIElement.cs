/*
 * A palette button that swaps the primary and secondary colors when clicked and reports that it
 * cannot take focus. It lets the palette resolve its appearance for the current button state
 * before the base defaults apply.
 */
namespace Infragistics.Win.UltraColorPalette.UIElements
{
    
    
    public class SwapButtonUIElement : ColorPaletteButtonUIElementBase
    {
        
        
        public SwapButtonUIElement(UIElement parent) : 
                base(parent)
        {
        }

        protected override bool ButtonClick()
        {
            // The swap runs before the base click handling.
            this.ColorPalette.SwapPrimaryAndSecondaryColors();
            return base.ButtonClick();
        }

        internal override bool CanTakeFocus
        {
            get
            {
                return false;
            }
        }
        
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.ColorPalette.ResolveSwapButtonAppearance(ref appearance, ref requestedProps, this.ButtonState);
            base.InitAppearance(ref appearance, ref requestedProps);
        }
    }
}
