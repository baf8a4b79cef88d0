/*
 * Lays out the custom colors as one row of color wells, followed by an add-color button and, when
 * the list is empty, a help text. Each layout detaches the current children and reuses existing
 * wells, found by their grid coordinates, or creates new ones. It then adds the button, the help
 * text and the selection overlay in that order. The selected well keeps its previous coordinates
 * while its color still matches the palette's color; otherwise selection moves to the first well
 * with a matching color. FindClosestColorWellUIElement picks the well whose nearest corner lies
 * closest to a point.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraColorPalette;
using Infragistics.Win.UltraColorPalette.UIElements;
using Infragistics.Win.UltraImageEditor;
using Infragistics.Win.Design;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraColorPalette.UIElements
{
    /// <summary>
    /// UIElement class for the custom palette area.
    /// </summary>
    public class CustomPaletteUIElement : GridPaletteUIElementBase
    {
        #region Private Vars

        /// <summary>
        /// The button and help text are created lazily, then disposed and cleared in OnDispose;
        /// roleCache holds the UIRole built on first request.
        /// </summary>
        private AddCustomColorButtonUIElement addCustomColorButtonUIElement = null;
        private TextUIElement helpTextUIElement = null;
        private Infragistics.Win.AppStyling.UIRoleCache roleCache;

        #endregion Private Vars

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="CustomPaletteUIElement"/>.
        /// </summary>
        public CustomPaletteUIElement( UIElement parent )
            : base( parent )
        {
        }

        #endregion Constructor

        #region Properties

        private AddCustomColorButtonUIElement AddCustomColorButtonUIElement
        {
            get
            {
                if ( this.addCustomColorButtonUIElement == null )
                {
                    this.addCustomColorButtonUIElement = new AddCustomColorButtonUIElement( this );
                }
                return this.addCustomColorButtonUIElement;
            }
        }

        private TextUIElement HelpTextUIElement
        {
            get
            {
                if ( this.helpTextUIElement == null )
                {
                    // The element is created with the general help text. PositionChildElements
                    // replaces that text for the Combined, GridPalette and ContinuousPalette view
                    // styles and leaves it as it is for Compact and Minimal.
                    this.helpTextUIElement = new TextUIElement( this, Shared.SR.GetString( "UltraColorPalette_CustomPaletteArea_HelpText" ) );
                    this.helpTextUIElement.TextVAlign = VAlign.Middle;
                    this.helpTextUIElement.MultiLine = true;
                    this.helpTextUIElement.WrapText = true;
                }
                return this.helpTextUIElement;
            }
        }

        #endregion Properties

        #region Methods

        #region static CalculateDistance

        /// <summary>
        /// Returns the minimum distance from P to any of the corners of R.
        /// </summary>
        private static double CalculateDistance(Point p, Rectangle rect)
        {
            // Only the four corners are measured, not the nearest edge, so a point inside a
            // rectangle still gets a non-zero distance. Example: p (0,0) and rect (3,4,10,10) give
            // corner distances 5, about 13.6, about 14.3 and about 19.1, so the result is 5.
            Point p1 = rect.Location;
            Point p2 = new Point(rect.Right, rect.Top);
            Point p3 = new Point(rect.Left, rect.Bottom);
            Point p4 = new Point(rect.Right, rect.Bottom);

            double distance = CalculateDistance(p, p1);
            distance = Math.Min(distance, CalculateDistance(p, p2));
            distance = Math.Min(distance, CalculateDistance(p, p3));
            distance = Math.Min(distance, CalculateDistance(p, p4));

            return distance;
        }

        /// <summary>
        /// Calculates the distance from p1 to p2
        /// </summary>
        private static double CalculateDistance(Point p1, Point p2)
        {
            int diffY = Math.Abs(p1.Y - p2.Y);
            int diffX = Math.Abs(p1.X - p2.X);

            // Casting to double before multiplying keeps the squared differences from overflowing
            // int when coordinates are large.
            return Math.Sqrt(((double)diffY * diffY) + ((double)diffX * diffX));
        }

        #endregion static CalculateDistance

        #region FindClosestColorWellUIElement

        /// <summary>
        /// Only direct children that are color wells are scanned. The strict less-than keeps the
        /// earlier well on a tie, and the result is null when there are no wells.
        /// </summary>
        internal ColorWellUIElement FindClosestColorWellUIElement(Point point)
        {
            double minimumDistance = double.MaxValue;
            ColorWellUIElement colorWell = null;

            foreach (UIElement element in this.ChildElements)
            {
                if (element is ColorWellUIElement)
                {
                    double distance = CalculateDistance(point, element.Rect);
                    if (distance < minimumDistance)
                    {
                        minimumDistance = distance;
                        colorWell = element as ColorWellUIElement;
                    }
                }
            }

            return colorWell;
        }

        #endregion FindClosestColorWellUIElement

        #region InitAppearance

        /// <summary>
        /// Sets the initial appearance
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The control resolves the area's appearance first, then the base fills whatever
            // properties are still requested.
            this.ColorPalette.ResolveCustomPaletteAreaAppearance(ref appearance, ref requestedProps);
            base.InitAppearance(ref appearance, ref requestedProps);
        }

        #endregion InitAppearance

        #region OnDispose

        /// <summary>
        /// Releases unmanaged resources and optionally releases managed resources.
        /// </summary>
        protected override void OnDispose()
        {
            // The base disposal runs first, then each lazily created child is disposed and its
            // field cleared so a later read recreates it.
            base.OnDispose();

            if (this.addCustomColorButtonUIElement != null)
            {
                this.addCustomColorButtonUIElement.Dispose();
                this.addCustomColorButtonUIElement = null;
            }
            if (this.helpTextUIElement != null)
            {
                this.helpTextUIElement.Dispose();
                this.helpTextUIElement = null;
            }
        }

        #endregion OnDispose

        #region PositionChildElements

        /// <summary>
        /// Overridden. Positions the child elements of this element.
        /// </summary>
        protected override void PositionChildElements()
        {
            // The previous children are kept so that wells can be pulled out of them by
            // coordinates and reused instead of recreated.
            UIElementsCollection oldChildElements = this.childElementsCollection;

            // Detach child collection so vertical sizing won't erroneously
            // take them into account.
            //
            this.childElementsCollection = null;

            // Position the embedded elements.
            //
            ColorWellUIElement selected = null;
            UltraColorPalette cp = this.ColorPalette;
            UltraPaletteInfo paletteInfo = cp.PaletteInfo;
            GridPaletteMetrics gpm = paletteInfo.Metrics;
            Color selectedColor = cp.Color;
            ColorWellUIElement selectedWell = null;
            Rectangle rect = this.RectInsideBorders;

            int offset = 8; // outermost x/y offset
            int spacing = 2; // spacing between each well element horizontally and vertically
            int verticalIndex = 0; // used to calculate the vertical position of wells as each is added
            int horizontalIndex = 0; // used to cacluate the horizontal position of wells as each is added

            int xOffset = rect.X + offset;
            int yOffset = rect.Y + offset;
            int width = paletteInfo.ColumnWidth;
            int height = paletteInfo.RowHeight;

            // Only as many custom colors as fit in one row get a well; the loop stops at the first
            // one that would overflow.
            int count = paletteInfo.CustomColors.Count;
            for (int i = 0; i < count; i++)
            {
                Color color = paletteInfo.CustomColors[i];

                Point coords = new Point(horizontalIndex, verticalIndex);

                // A well is matched by its coordinates in the old children, so it keeps the same
                // object across layouts while its position is unchanged. Its color and coordinates
                // are refreshed either way.
                ColorWellUIElement colorWellUIElement = UIElement.ExtractExistingElement((ArrayList)oldChildElements, typeof(ColorWellUIElement), true, coords) as ColorWellUIElement;
                if (colorWellUIElement == null)
                {
                    colorWellUIElement = new ColorWellUIElement(this, color, coords);
                }
                else
                {
                    colorWellUIElement.Initialize(color, coords);
                }
                colorWellUIElement.Index = i;

                // The first well showing the palette's color is remembered as the fallback
                // selection.
                if (selected == null && ColorSelector.IsSameColor(color, selectedColor))
                    selected = colorWellUIElement;


                colorWellUIElement.Rect = new System.Drawing.Rectangle(xOffset, yOffset, width, height);
                this.ChildElements.Add(colorWellUIElement);

                // SelectedWell holds the coordinates of the previous selection, so the well now at
                // those coordinates is the candidate to keep.
                if (this.SelectedWell == coords)
                    selectedWell = colorWellUIElement;

                // Example: with an inner rect at x 0 that is 100 wide and a column width of 12,
                // wells go at x 8, 22, 36, 50, 64 and 78. After the sixth, xOffset is 92 and 92 +
                // 12 + 2 = 106 > 100, so the loop stops with verticalIndex 1. The check also runs
                // after the last color, so a row that ends exactly full hides the add button even
                // though every color was placed.
                xOffset += width + spacing;
                horizontalIndex += 1;
                if ((xOffset + width + spacing) > rect.Right)
                {
                    xOffset = rect.X + spacing;
                    yOffset = yOffset + height + spacing;
                    horizontalIndex = 0;   // reset the horizontal index
                    verticalIndex += 1; // increase the vertical

                    // only a single row is used for the custom palette
                    break;
                }
            }

            // if the wells fit in a single row, render the add new color button
            if (verticalIndex == 0)
            {
                // The button takes the next free slot in the row and has the same size as a well;
                // with 3 colors in the example above it lands at x 50.
                Rectangle buttonRect = new System.Drawing.Rectangle(xOffset, yOffset, width, height);
                this.AddCustomColorButtonUIElement.Rect = buttonRect;
                this.ChildElements.Add(this.AddCustomColorButtonUIElement);

                if (count == 0)
                {
                    // The help text fills the space right of the button, starting offset pixels
                    // after it and spanning the full height. With the button at x 8 and width 12,
                    // it starts at 28 and is the inner width minus 28 wide.
                    Rectangle helpRect = new Rectangle(buttonRect.Right + offset, rect.Top, rect.Width - (buttonRect.Right + offset), rect.Height);
                    switch (paletteInfo.ViewStyle)
                    {
                        case ColorPaletteViewStyle.Combined:
                            this.HelpTextUIElement.Text = Shared.SR.GetString("UltraColorPalette_CustomPaletteArea_ViewStyleCombined_HelpText");
                            break;
                        case ColorPaletteViewStyle.GridPalette:
                            this.HelpTextUIElement.Text = Shared.SR.GetString("UltraColorPalette_CustomPaletteArea_ViewStyleGridPalette_HelpText");
                            break;
                        case ColorPaletteViewStyle.ContinuousPalette:
                            this.HelpTextUIElement.Text = Shared.SR.GetString("UltraColorPalette_CustomPaletteArea_ViewStyleContinuousPalette_HelpText");
                            break;
                        case ColorPaletteViewStyle.Compact:
                        case ColorPaletteViewStyle.Minimal:
                            break;
                    }

                    this.HelpTextUIElement.Rect = helpRect;
                    this.ChildElements.Add(this.HelpTextUIElement);
                }
            }

            // The previous selection is kept only while a well exists at its coordinates and still
            // shows the palette's color. Otherwise the first matching well is used and
            // SelectedWell is updated to its coords, or to nullPoint when no custom color matches.
            if (selectedWell == null ||
                !ColorSelector.IsSameColor(selectedWell.Color, selectedColor))
            {
                selectedWell = selected;

                this.SelectedWell = selectedWell != null ?
                    selectedWell.Coords :
                    GridPaletteUIElementBase.nullPoint;
            }


            // Initialize overlay ui element
            if (selectedWell != null)
            {
                // The overlay is inflated by one pixel on each side so its border frames the well,
                // and it is added after all other children.
                ColorWellOverlayUIElement colorWellOverlayUIElement = this.ColorWellOverlayUIElement;

                colorWellOverlayUIElement.Initialize(selectedWell);
                Rectangle swRect = selectedWell.Rect;
                swRect.Inflate(1, 1);
                colorWellOverlayUIElement.Rect = swRect;
                this.ChildElements.Add(colorWellOverlayUIElement);
            }
        }

        #endregion PositionChildElements

        #endregion Methods

        /// <summary>
        /// Gets the element's <see cref="UIRole"/>.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                // The role is looked up once and cached in roleCache for later reads.
                if ( this.roleCache.IsEmpty )
                {
                    this.roleCache = new UIRoleCache( this, "UltraColorPaletteCustomPalette" );
                }
                return this.roleCache.Role;
            }
        }
    }
}
