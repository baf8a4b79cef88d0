/*
 * Shared base for grid-style palette areas. It holds the grid coordinates of the selected color
 * well and a lazily created overlay element used to mark it. Arrow keys arrive through
 * RaiseKeyDown, which computes the next coordinates and selects the well found there. Selecting a
 * well stores the new coordinates and color, notifies the control, and marks the children dirty so
 * the subclass lays them out again.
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
    /// Base UIElement class for gridpalette elements.
    /// </summary>
    public abstract class GridPaletteUIElementBase : ColorPaletteUIElementBase
    {
        /// <summary>
        /// (-1,-1) stands for no selection; it lies outside the grid indices, which start at 0.
        /// </summary>
        internal static readonly Point nullPoint = new Point(-1, -1);
        private ColorWellOverlayUIElement colorWellOverlayUIElement;
        private Point selectedWell = nullPoint;
        private Color selectedColor = Color.Empty;

        /// <summary>
        /// Initializes a new <see cref="GridPaletteUIElementBase"/>.
        /// </summary>
        public GridPaletteUIElementBase(UIElement parent) : base(parent)
        {
        }

        #region ColorWellOverlayUIElement
        internal ColorWellOverlayUIElement ColorWellOverlayUIElement
        {
            get
            {
                if (this.colorWellOverlayUIElement == null)
                {
                    this.colorWellOverlayUIElement = new ColorWellOverlayUIElement(this);
                }
                return this.colorWellOverlayUIElement;
            }
        }
        #endregion ColorWellOverlayUIElement

        /// <summary>
        /// The value is a grid position (column, row), not pixels; subclass layout reads and
        /// rewrites it.
        /// </summary>
        internal Point SelectedWell
        {
            get { return this.selectedWell; }
            set { this.selectedWell = value; }
        }

        private Rectangle GetPaletteBounds()
        {
            UltraPaletteInfo paletteInfo = this.GetPaletteInfo();
            if (paletteInfo != null)
            {
                // Width and Height hold the last column and row indices, not sizes: 8 columns and
                // 5 rows give (0,0,7,4). Without palette info the bounds are empty, so every
                // starting position falls on (0,0).
                return new Rectangle(0, 0, paletteInfo.ColumnCount - 1, paletteInfo.RowCount - 1);
            }
            return Rectangle.Empty;
        }

        internal void Initialize(Color selectedColor)
        {
            this.selectedColor = selectedColor;
        }

        #region RaiseKeyDown
        internal void RaiseKeyDown(KeyEventArgs e)
        {
            // Each arrow key moves one cell from the stored selection. The new coordinates are not
            // clamped, so a move off the grid only changes the selection if a well exists at the
            // new coordinates.
            Point coords = this.selectedWell;
            Rectangle paletteBounds = this.GetPaletteBounds();

            switch (e.KeyCode)
            {
                case Keys.Left:
                    // With nothing selected, Left starts at the last column of row 0, Right and
                    // Down start at (0,0), and Up starts at column 0 of the last row.
                    if (coords == nullPoint)
                        coords = new Point(paletteBounds.Width, paletteBounds.Y);
                    else
                        coords.X--;

                    break;

                case Keys.Right:
                    if (coords == nullPoint)
                        coords = new Point(paletteBounds.X, paletteBounds.Y);
                    else
                        coords.X++;

                    break;

                case Keys.Down:
                    if (coords == nullPoint)
                        coords = new Point(paletteBounds.X, paletteBounds.Y);
                    else
                        coords.Y++;

                    break;

                case Keys.Up:
                    if (coords == nullPoint)
                        coords = new Point(paletteBounds.X, paletteBounds.Height);
                    else
                        coords.Y--;

                    break;
            }

            // Keys other than the four arrows leave the coordinates unchanged and are not marked
            // handled. When the position changes, the key is marked handled even if no well is
            // found at the new coordinates.
            if (coords != this.selectedWell)
            {
                this.SelectColorWell(coords);
                e.Handled = true;
            }
        }
        #endregion RaiseKeyDown

        #region RaiseKeyUp

        internal void RaiseKeyUp(KeyEventArgs e, ColorWellUIElement colorWellUIelement)
        {

        }
        #endregion RaiseKeyUp

        #region RaiseKeyPress

        internal void RaiseKeyPress(KeyPressEventArgs e, ColorWellUIElement colorWellUIelement)
        {

        }
        #endregion RaiseKeyPress

        #region SelectColorWell

        internal void SelectColorWell(ColorWellUIElement colorWellUIElement)
        {
            // Selecting the current coordinates again does nothing. Otherwise the coordinates and
            // color are stored before the control is told, and the children are marked dirty so
            // they, including the overlay, are positioned again.
            Point coords = colorWellUIElement.Coords;
            if (this.selectedWell != coords)
            {
                this.selectedColor = colorWellUIElement.Color;
                this.selectedWell = coords;
                this.ColorPalette.SelectColorWell(colorWellUIElement);
                this.DirtyChildElements(true);
            }
        }

        private void SelectColorWell(Point point)
        {
            // The well is looked up among this element's descendants by its coordinates; when none
            // matches, the selection is left as it is.
            ColorWellUIElement colorWellUIelement = this.GetDescendant(typeof(ColorWellUIElement), point) as ColorWellUIElement;
            if (colorWellUIelement != null)
            {
                this.SelectColorWell(colorWellUIelement);
            }
        }

        #endregion SelectColorWell

        internal override bool CanTakeFocus { get { return true; } }

        /// <summary>
        /// Releases unmanaged resources and optionally releases managed resources.
        /// </summary>
        protected override void OnDispose()
        {
            // The overlay is disposed after the base and its field is cleared, so a later read of
            // the property recreates it.
            base.OnDispose();

            if (this.colorWellOverlayUIElement != null)
            {
                this.colorWellOverlayUIElement.Dispose();
                this.colorWellOverlayUIElement = null;
            }
        }

        /// <summary>
        /// Overridden. Sets the initial appearance for a particular type of element.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            base.InitAppearance(ref appearance, ref requestedProps);
        }
    }
}
