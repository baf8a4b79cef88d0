using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win.Design;


namespace Infragistics.Win.UltraColorPalette.UIElements
{
    /// <summary>
    /// UI element that provides an area for the
    /// SelectedColorIndicator.
    /// </summary>
    public class ContinuousPaletteSelectedColorIndicatorUIElement : UIElement
    {
        /// <summary>
        /// This field is never read here; the swatch size comes from the element's rectangle.
        /// </summary>
        private Size indicatorSize = new Size(19, 19);
        private Color selectedColor = Color.Empty;

        /// <summary>
        /// Initialies a new <see cref="ContinuousPaletteSelectedColorIndicatorUIElement"/> instance.
        /// </summary>
        /// <param name="parent">Parent element.</param>
        public ContinuousPaletteSelectedColorIndicatorUIElement(UIElement parent)
            : base(parent)
        {
        }

        /// <summary>
        /// The color to show.
        /// </summary>
        public Color SelectedColor
        {
            get { return this.selectedColor; }
            set
            {
                // Invalidates only when the color actually changes.
                if (this.selectedColor == value)
                    return;

                this.selectedColor = value;

                this.Invalidate();
            }
        }

        /// <summary>
        /// Paints the background of the element.
        /// </summary>
        /// <param name="drawParams">An object containing the information needed to draw the element.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            Color drawColor = SelectedColor;

            // Alpha is dropped, so a translucent color shows as opaque.
            if (drawColor.A < 255)
                drawColor = Color.FromArgb(drawColor.R, drawColor.G, drawColor.B);

            // Checked after the alpha step, so Color.Empty, which has zero alpha, still reaches
            // here as a plain black value.
            if (drawColor.IsEmpty)
                return;

            Rectangle rcColor = drawParams.ElementDrawingRectInsideBorders;

            // Shrunk by a pixel so the fill stays inside the drawn selector border.
            rcColor.Inflate(-1, -1);

            using (SolidBrush br = drawParams.CreateSolidBrush(drawColor))
            {
                drawParams.Graphics.FillEllipse(br, rcColor);
            }
        }

        /// <summary>
        /// Draws the borders of the element
        /// </summary>
        /// <param name="drawParams">An object containing the information needed to draw the element. </param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            Rectangle rcColor = drawParams.ElementDrawingRectInsideBorders;

            ColorPickerUtils.DrawSelectorBorders(
                drawParams.Graphics,
                rcColor,
                drawParams.AppearanceData.BorderColor,
                drawParams.AppearanceData.BorderColor2, true);
        }

        /// <summary>
        /// Initializes the specified appearance with the current display style. An element
        /// can override this method, usually to do some last-minute adjustments before
        /// drawing.
        /// </summary>
        /// <param name="appearance">The <see cref="Infragistics.Win.AppearanceData"/> object to initialize.</param>
        /// <param name="requestedProps">Flags indicating the desired properties of the appearance to return.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // If the control has been disposed, we will exit.
            UltraColorPalette uiHost = this.Control as UltraColorPalette;
            if (uiHost != null)
            {
                // Apply the appearance for the @SelectedColorIndicator
                uiHost.ResolveContinuousPaletteSelectedColorIndicatorAppearance(ref appearance, ref requestedProps);
                // When hosted by the palette, its resolved appearance is used and nothing below
                // runs.
                return;
            }

            if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor)
            {
                appearance.TextHAlign = HAlign.Center;
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }

            if ((requestedProps & AppearancePropFlags.TextHAlign) == AppearancePropFlags.TextHAlign)
            {
                appearance.TextHAlign = HAlign.Center;
                requestedProps &= ~AppearancePropFlags.TextHAlign;
            }
        }
    }
}
