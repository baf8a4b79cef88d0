using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraColorPalette;
using Infragistics.Win.UltraColorPalette.UIElements;
using Infragistics.Win.Design;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraColorPalette.UIElements
{
    /// <summary>
    /// UIElement class for the overlay of a selected color in the color well.
    /// </summary>
    public class ColorWellOverlayUIElement : ColorPaletteUIElementBase
    {
        private ColorWellUIElement colorWellUIElement;

        /// <summary>
        /// Initializes a new <see cref="ColorWellOverlayUIElement"/>.
        /// </summary>
        public ColorWellOverlayUIElement(UIElement parent)
            : this(parent, null)
        {
        }

        /// <summary>
        /// Initializes a new <see cref="ColorWellOverlayUIElement"/>.
        /// </summary>
        public ColorWellOverlayUIElement(UIElement parent, ColorWellUIElement colorWellUIElement)
            : base(parent)
        {
            this.Initialize(colorWellUIElement);
        }

        /// <summary>
        /// Initializes the element.
        /// </summary>
        public void Initialize(ColorWellUIElement colorWellUIElement)
        {
            // May be null through the single-argument constructor; InitAppearance dereferences it,
            // so Initialize must be called with a well before the overlay is drawn.
            this.colorWellUIElement = colorWellUIElement;
        }

        /// <summary>
        /// Specifies the border style of the element. Default is UIElementBorderStyle.TwoColor.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// This property is read-only.
        /// </para>
        /// </remarks>
        /// <seealso cref="Infragistics.Win.UIElementBorderStyle"/>
        /// <seealso cref="UIElement.DrawBorders"/>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.TwoColor;
            }
            set
            {
                throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Draws no background color.
        /// </summary>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
        }

        /// <summary>
        /// Sets the initial <see cref="Color"/>s of this element.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            bool focused = false;
            // Any grid palette element holding focus, not only the one containing this overlay,
            // switches the overlay to its focused border colours.
            UIElement element = this.ColorPalette.UIElement.ElementWithFocus;
            if (element != null)
            {
                if (element is GridPaletteUIElement)
                    focused = true;
            }
            // Read but not used by any of the border colours below.
            Color color = this.colorWellUIElement.Color;

            if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor)
            {
                if (focused)
                    appearance.BorderColor = UltraColorPalette.SelectorOuterBorderColorFocused;
                else
                    appearance.BorderColor = UltraColorPalette.SelectorOuterBorderColor;
                // Each resolved flag is cleared so base.InitAppearance does not replace the
                // selector colours.
                requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
            }
            if ((requestedProps & AppearancePropFlags.BorderColor2) == AppearancePropFlags.BorderColor2)
            {

                if (focused)
                    appearance.BorderColor2 = UltraColorPalette.SelectorInnerBorderColorFocused;
                else
                    appearance.BorderColor2 = UltraColorPalette.SelectorInnerBorderColor;
                requestedProps = requestedProps & ~AppearancePropFlags.BorderColor2;
            }
            base.InitAppearance(ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Called when mouse input is received over an element to determine if the element will be used in certain calculations.
        /// </summary>
        protected override bool WantsInputNotification(UIElementInputType inputType, Point point)
        {
            // The overlay never takes input, so clicks and hovers reach the colour well beneath
            // it.
            return false;
        }
    }
}
