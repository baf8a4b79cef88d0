using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraColorPalette.UIElements
{
    /// <summary>
    /// Represents an UIElement grouping color component UIElements
    /// </summary>
    public class ColorComponentAreaUIElement : ColorPaletteUIElementBase
    {
        private ColorComponent[] colorComponents;


        /// <summary>
        /// Initializes new ColorComponentAreaUIElement.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="colorComponents">Color components to display.</param>
        public ColorComponentAreaUIElement(UIElement parent, ColorComponent[] colorComponents)
            : base(parent)
        {
            // The order of this array sets the order of rows and of tab stops.
            this.colorComponents = colorComponents;
        }

        /// <summary>
        /// Resize color component elements and add each of them to child elements.
        /// </summary>
        protected override void PositionChildElements()
        {


            UIElementsCollection oldChildElements = this.childElementsCollection;
            this.childElementsCollection = null;

            // If the control has been disposed, we will exit.
            UltraColorPalette ctlColorPalette = this.ColorPalette;
            if (ctlColorPalette == null)
                return;

            // Obtain the inner rectangle that covers the whole
            // region excluding 3D borders transition.
            Rectangle rcInside = this.RectInsideBorders;
            ColorPaletteMetrics metrics = ctlColorPalette.Metrics;

            // Text box and label are placed on the same line for each color component - it
            // means x coordinate of the text box is label.Right.
            // Height of each line = maximum of height for each element on that line.
            // After each line is finished we need to shift y coordinate (initially y of the
            // client rect area) by "height + space".
            int verticalSpace = 8;
            Rectangle textBoundsToFill = rcInside;

            ColorComponent[] visibleColorComponents = this.colorComponents;

            // Each text box gets the area's tab index plus 0.1 per row, so the boxes tab in row
            // order after this area.
            decimal curTabIndex = this.TabIndexResolved;

            foreach (ColorComponent component in visibleColorComponents)
            {
                curTabIndex += 0.1M;

                // Label element - gets a UIElement from the oldChildElements collection if
                // the UI element has subtype ColorComponentLabelUIElement and ColorComponentLabelUIElement type has 
                // primary context equal to the current color component.
                // Otherwise, creates a new ColorComponentLabelUIElement instance.
                ColorComponentLabelUIElement labelElement =
                    UIElement.ExtractExistingElement(
                        oldChildElements,
                        typeof(ColorComponentLabelUIElement),
                        true, component)
                    as ColorComponentLabelUIElement;

                if (labelElement == null)
                {
                    labelElement = new ColorComponentLabelUIElement(this, component);
                }

                Rectangle labelRect = new Rectangle(textBoundsToFill.Location, metrics.ColorComponentLabelSize);
                labelElement.Rect = labelRect;
                this.ChildElements.Add(labelElement);


                // TextBox element - same as LabelUIElement, but for ColorComponentUIElement.
                ColorComponentUIElement textBoxElement =
                    UIElement.ExtractExistingElement(
                        oldChildElements,
                        typeof(ColorComponentUIElement),
                        true, component)
                    as ColorComponentUIElement;

                if (textBoxElement == null)
                {
                    textBoxElement = new ColorComponentUIElement(this, component);
                }
                // The text box starts at the label's right edge on the same row.
                Rectangle textBoxRect = new Rectangle(
                                            labelRect.Right,
                                            labelRect.Top,
                                            metrics.ColorComponentTextBoxSize.Width,
                                            metrics.ColorComponentTextBoxSize.Height);
                textBoxElement.Rect = textBoxRect;
                this.ChildElements.Add(textBoxElement);

                textBoxElement.TabIndex = curTabIndex;


                // Each row advances by its taller element plus 8 pixels of space.
                int stepHeight = Math.Max(labelRect.Height, textBoxRect.Height) + verticalSpace;
                textBoundsToFill.Y += stepHeight;
                textBoundsToFill.Height -= stepHeight;
            }
        }

        /// <summary>
        /// Determines whether the given color components array contains the same items 
        /// as the container colorComponents array
        /// </summary>
        /// <param name="visibleColorComponents">Arrays to compare.</param>
        /// <returns>true when arrays contain the same item count and items from the specifies array can
        /// be found in the container colorComponents array; otherwise, false.</returns>
        internal bool AreSameColorComponents(ColorComponent[] visibleColorComponents)
        {
            // Order counts: the same components in another order compare as different.
            if (this.colorComponents.Length != visibleColorComponents.Length)
            {
                return false;
            }

            for (int i = 0; i < this.colorComponents.Length; i++)
            {
                if (this.colorComponents[i] != visibleColorComponents[i])
                {
                    return false;
                }
            }

            return true;
        }
    }
}
