/*
 * Lays out a grid palette from the palette info's metrics, with one color well per row and column
 * placed at the resolved row and column origins. Wells are reused from the previous layout by grid
 * coordinates. An overlay element marks the selected well and is added after all the wells.
 */
using System;
using System.Drawing;

namespace Infragistics.Win.UltraColorPalette.UIElements
{
    public class GridPaletteUIElement : GridPaletteUIElementBase
    {


        public GridPaletteUIElement(UIElement parent)
            : base(parent) { }

        protected override void PositionChildElements()
        {
            // Old children are detached so wells can be extracted and re-initialized rather than
            // recreated.
            UIElementsCollection oldElements = childElementsCollection;
            childElementsCollection = null;

            ColorWellUIElement selectedElement = null;

            UltraColorPalette palette = this.ColorPalette;
            // Requires a hosting palette.
            UltraPaletteInfo paletteInfo = palette.PaletteInfo;
            GridPaletteMetrics metrics = paletteInfo.Metrics;

            int rowCount = metrics.RowCount;
            int columnCount = metrics.ColumnCount;

            Color color = palette.Color;
            ColorWellUIElement selectedColorWell = null;

            for (int i = 0; i < rowCount; i++)
            {
                GridPaletteRow row = paletteInfo.Rows[i];

                int rowHeight = metrics.ResolvedRowHeights[i];

                for (int j = 0; j < columnCount; j++)
                {
                    GridPaletteColumn column = paletteInfo.Columns[j];

                    int columnWidth = metrics.ResolvedColumnWidths[j];

                    Color wellColor = row[j];
                    Point coords = new Point(j, i);

                    // Update existing Well element.
                    ColorWellUIElement element = ExtractExistingElement(oldElements, typeof(ColorWellUIElement), true, coords) as ColorWellUIElement;
                    if ((null == element))
                    {
                        // Create new Well element.
                        element = new ColorWellUIElement(this, wellColor, coords);
                    }
                    else
                    {
                        element.Initialize(wellColor, coords);
                    }

                    // Row-major index; e.g. row 2, column 3 in an 8-column grid gives 19.
                    element.Index = j + i * columnCount;

                    // Remembers the first well, in row-major order, whose color matches the
                    // palette color.
                    if (null == selectedColorWell && Infragistics.Win.UltraImageEditor.ColorSelector.IsSameColor(wellColor, color))
                        selectedColorWell = element;

                    // Origins are relative to the area inside the borders.
                    element.Rect = new Rectangle(this.RectInsideBorders.X + metrics.ResolvedColumnOrigins[j], this.RectInsideBorders.Y + metrics.ResolvedRowOrigins[i], columnWidth, rowHeight);
                    ChildElements.Add(element);

                    if (this.SelectedWell == coords)
                        selectedElement = element;
                }
            }

            // The previous selection is kept while its color still matches, so with duplicate
            // colors the well the user chose stays selected. Otherwise the first matching well is
            // chosen, or nullPoint when none matches.
            if (null == selectedElement || !Infragistics.Win.UltraImageEditor.ColorSelector.IsSameColor(selectedElement.Color, color))
            {
                selectedElement = selectedColorWell;

                if (null != selectedElement)
                    this.SelectedWell = selectedElement.Coords;
                else
                    this.SelectedWell = GridPaletteUIElementBase.nullPoint;
            }

            if (null != selectedElement)
            {
                ColorWellOverlayUIElement overlayElement = this.ColorWellOverlayUIElement;

                overlayElement.Initialize(selectedElement);

                Rectangle r = selectedElement.Rect;
                // The overlay is one pixel larger on every side than the selected well.
                r.Inflate(1, 1);
                overlayElement.Rect = r;
                ChildElements.Add(overlayElement);
            }
        }
    }
}
