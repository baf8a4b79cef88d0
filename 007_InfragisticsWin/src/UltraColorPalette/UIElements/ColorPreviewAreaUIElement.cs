/*
 * Lays out the color preview area: a primary box showing the palette's current color, an optional
 * secondary box showing its secondary color, and an optional swap button between them. The three
 * children are created lazily on first access and reused across layouts. PositionChildElements
 * refreshes their rectangles and colors each time it runs. Box sizes are fractions of the area
 * inside the borders, chosen by whether the secondary color is shown and by the palette's view
 * style.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraColorPalette;
using Infragistics.Win.UltraColorPalette.UIElements;
using Infragistics.Win.Design;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraColorPalette.UIElements
{
    /// <summary>
    /// UIElement class for preview area.
    /// </summary>
    public class ColorPreviewAreaUIElement : ColorPaletteUIElementBase
    {
        /// <summary>
        /// Each child stays null until its property is first read, and OnDispose resets it to null.
        /// </summary>
        private ColorPreviewBoxUIElement selectedColorUIElement;
        private ColorPreviewBoxUIElement secondaryColorUIElement;
        private SwapButtonUIElement swapButtonUIElement;

        /// <summary>
        /// Initializes a new <see cref="ColorPreviewAreaUIElement"/>.
        /// </summary>
        public ColorPreviewAreaUIElement(UIElement parent) : base(parent)
        {
        }

        /// <summary>
        /// The element is built with the palette's color at that moment and then reused, so
        /// PositionChildElements calls Initialize on it to pick up later color changes.
        /// </summary>
        private ColorPreviewBoxUIElement SelectedColorUIElement
        {
            get
            {
                if (this.selectedColorUIElement == null)
                {
                    this.selectedColorUIElement = new ColorPreviewBoxUIElement(this, this.ColorPalette.Color, true);
                }
                return this.selectedColorUIElement;
            }
        }

        /// <summary>
        /// Get the secondary priview button ui element.
        /// </summary>
        internal ColorPreviewBoxUIElement SecondaryColorUIElement
        {
            get
            {
                if (this.secondaryColorUIElement == null)
                {
                    this.secondaryColorUIElement = new ColorPreviewBoxUIElement(this, this.ColorPalette.SecondaryColor, false);
                }
                return this.secondaryColorUIElement;
            }
        }

        /// <summary>
        /// Get the swap button ui element.
        /// </summary>
        internal SwapButtonUIElement SwapButtonUIElement
        {
            get
            {
                if (this.swapButtonUIElement == null)
                {
                    this.swapButtonUIElement = new SwapButtonUIElement(this);
                }
                return this.swapButtonUIElement;
            }
        }

        /// <summary>
        /// Releases unmanaged resources and optionally releases managed resources.
        /// </summary>
        protected override void OnDispose()
        {
            // The base disposal runs first; each child is then disposed and its field cleared, so
            // a later read of the property builds a fresh element.
            base.OnDispose();

            if (this.selectedColorUIElement != null)
            {
                this.selectedColorUIElement.Dispose();
                this.selectedColorUIElement = null;
            }
            if (this.secondaryColorUIElement != null)
            {
                this.secondaryColorUIElement.Dispose();
                this.secondaryColorUIElement = null;
            }
            if (this.swapButtonUIElement != null)
            {
                this.swapButtonUIElement.Dispose();
                this.swapButtonUIElement = null;
            }
        }

        /// <summary>
        /// Overridden. Positions the child elements of this element.
        /// </summary>
        protected override void PositionChildElements()
        {
            UIElementsCollection oldChildElements = this.childElementsCollection;

            // Detach child collection so vertical sizing won't erroneously take them into account.
            this.childElementsCollection = null;

            UltraColorPalette control = this.ColorPalette;
            UltraPaletteInfo info = control.PaletteInfo;
            ColorPaletteMetrics metrics = control.Metrics;
            bool isSecondaryColorShown = control.ShowSecondaryColorResolved;

            Rectangle rectContainer = this.RectInsideBorders;

            // selectionSizeFactor scales the primary box and secondaryPreviewSizeFactor the
            // secondary box, both as fractions of the inner rectangle; swapButtonOffset is the
            // pixel gap around the swap button. These defaults apply when the secondary color is
            // hidden.
            float selectionSizeFactor;
            float secondaryPreviewSizeFactor = 0.5f;
            int swapButtonOffset = 2;

            #region ProcessViewStyle
            if (!isSecondaryColorShown)
                selectionSizeFactor = 1.0f;
            else
            {
                // GridPalette shrinks the primary box to 0.7 with a 1-pixel offset, Compact uses
                // 0.75 with 1 pixel, and Minimal, Combined and any other style use 0.75 with 2
                // pixels.
                switch (info.ViewStyle)
                {
                    case ColorPaletteViewStyle.Minimal:
                    case ColorPaletteViewStyle.Combined:
                        selectionSizeFactor = 0.75f;
                        secondaryPreviewSizeFactor = 0.5f;
                        swapButtonOffset = 2;
                        break;

                    case ColorPaletteViewStyle.GridPalette:
                        selectionSizeFactor = 0.7f;
                        secondaryPreviewSizeFactor = 0.5f;
                        swapButtonOffset = 1;
                        break;

                    case ColorPaletteViewStyle.Compact:
                        selectionSizeFactor = 0.75f;
                        secondaryPreviewSizeFactor = 0.5f;
                        swapButtonOffset = 1;
                        break;
                    default:
                        selectionSizeFactor = 0.75f;
                        secondaryPreviewSizeFactor = 0.5f;
                        swapButtonOffset = 2;
                        break;
                }
            }
            #endregion

            if (isSecondaryColorShown)
            {
                // The secondary box is pushed to the bottom-right corner. Example: a 40x40 inner
                // area at (0,0) gives a 20x20 box at (20,20). The int cast truncates, so 45 * 0.5
                // = 22.5 becomes 22.
                int width = (int)(rectContainer.Width * secondaryPreviewSizeFactor);
                int height = (int)(rectContainer.Height * secondaryPreviewSizeFactor);
                Rectangle rcTmp = rectContainer;
                rcTmp.Size = new Size(width, height);
                DrawUtility.AdjustHAlign(HAlign.Right, ref rcTmp, rectContainer);
                DrawUtility.AdjustVAlign(VAlign.Bottom, ref rcTmp, rectContainer);
                this.SecondaryColorUIElement.Rect = rcTmp;
                this.SecondaryColorUIElement.Initialize(control.SecondaryColor, false);
                this.ChildElements.Add(this.SecondaryColorUIElement);
            }

            // The primary box stays at the top-left corner. With the 0.75 factor the 40x40 example
            // gives (0,0,30,30), which overlaps the secondary box from 20 to 30 on both axes; the
            // secondary box was added to the child list first.
            int previewWidth = (int)(rectContainer.Width * selectionSizeFactor);
            int previewHeight = (int)(rectContainer.Height * selectionSizeFactor);
            Rectangle rectPreview = rectContainer;
            rectPreview.Size = new Size(previewWidth, previewHeight);
            this.SelectedColorUIElement.Rect = rectPreview;
            // Initialize refreshes the color on every layout because the cached element keeps the
            // color it was built with.
            this.SelectedColorUIElement.Initialize(control.Color, true);
            this.ChildElements.Add(this.SelectedColorUIElement);

            if (control.ShowSwapButtonResolved)
            {
                Rectangle rectSecondary = this.SecondaryColorUIElement.Rect;
                // The swap area is the strip below the primary box and left of the secondary box,
                // inset by the offset. In the 40x40 Combined example this gives X 0, Y 30 + 1 + 2
                // = 33, width 20 - 0 - 2 = 18 and height 40 - 30 = 10. The button, sized from the
                // metrics, is aligned to the strip's top-right corner. Reading the secondary
                // rectangle through its property creates that element if it does not exist yet.
                Rectangle rectSwapButtonContainer = new Rectangle(rectPreview.X, rectPreview.Bottom + 1 + swapButtonOffset, rectSecondary.Left - rectPreview.Left - swapButtonOffset, rectSecondary.Bottom - rectPreview.Bottom);
                Rectangle rectButton = rectSwapButtonContainer;
                rectButton.Size= metrics.SwapButtonSize;
                DrawUtility.AdjustHAlign(HAlign.Right, ref rectButton, rectSwapButtonContainer);
                DrawUtility.AdjustVAlign(VAlign.Top, ref rectButton, rectSwapButtonContainer);
                this.SwapButtonUIElement.Rect = rectButton;
                this.ChildElements.Add(this.SwapButtonUIElement);
            }
        }
    }
}
