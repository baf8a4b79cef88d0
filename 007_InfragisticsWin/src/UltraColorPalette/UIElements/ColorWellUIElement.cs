/*
 * A single color swatch in a grid palette. It keeps its color, its grid coordinates and a linear
 * index, which the grid sets again on each layout. It paints itself with a solid border derived
 * from its color and special-cases transparent colors. A mouse release selects the well in its
 * parent grid and notifies the palette, and a double-click also notifies the palette. Moving past
 * the system drag distance with the left button down starts a palette-managed drag, which later
 * moves continue and the release ends.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using Infragistics.Shared;
namespace Infragistics.Win.UltraColorPalette.UIElements
{

    public class ColorWellUIElement : ColorPaletteUIElementBase
    {

        private System.Drawing.Color color;
        
        
        private System.Drawing.Point coords;
        
        
        /// <summary>
        /// Row-major position set by the grid layout: column + row × column count.
        /// </summary>
        private int customPaletteIndex;
        
        
        /// <summary>
        /// Null until the first press; drag detection only runs once it holds a point.
        /// </summary>
        private System.Nullable<System.Drawing.Point> lastMouseDown;
        
        
        public ColorWellUIElement(UIElement parent, System.Drawing.Color color, System.Drawing.Point coords) : 
                base(parent)
        {
            this.Initialize(color, coords);
        }
        

        internal System.Drawing.Color Color
        {
            get
            {
                return this.color;
            }
        }

        public System.Drawing.Point Coords
        {
            get
            {
                return this.coords;
            }
        }
        
        
        public int Index
        {
            get
            {
                return this.customPaletteIndex;
            }
            internal set
            {
                this.customPaletteIndex = value;
            }
        }
        
        
        public void Initialize(System.Drawing.Color color, System.Drawing.Point coords)
        {
            this.color = color;
            this.coords = coords;
            
            // Coords double as the primary context. This lets a grid layout pass find this element
            // among its old children by coordinate and re-initialize it instead of creating a new
            // one.
            this.PrimaryContext = coords;
        }
        

        public override UIElementBorderStyle BorderStyle
        {
            get { return UIElementBorderStyle.Solid; }
            // Always solid; assigning throws NotSupportedException.
            set { throw new System.NotSupportedException(); }
        }
        
        protected override void DrawBackColor(ref Infragistics.Win.UIElementDrawParams drawParams)
        {
            System.Drawing.Rectangle backColorRect = drawParams.ElementDrawingRectInsideBorders;

            // A fully transparent color is drawn as a white well crossed by a red line.
            if (this.color.A == 0)
            {
                drawParams.Graphics.FillRectangle(System.Drawing.Brushes.White, backColorRect);

                // Antialiasing is enabled only for the diagonal and is restored in finally even if
                // drawing throws.
                System.Drawing.Drawing2D.SmoothingMode mode = drawParams.Graphics.SmoothingMode;
                drawParams.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                try
                {
                    // Shrinks the rectangle by one pixel at the top and left and two at the right
                    // and bottom, so the line stays inside the well; e.g. a 16x16 area becomes
                    // 13x13 at offset (1,1).
                    backColorRect.X += 1;
                    backColorRect.Y += 1;
                    backColorRect.Width -= 3;
                    backColorRect.Height -= 3;
                    using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(212, 21, 44)))
                    {
                        drawParams.Graphics.DrawLine(pen, new Point(backColorRect.Left, backColorRect.Bottom), new Point(backColorRect.Right, backColorRect.Top));
                    }
                }
                finally
                {
                    drawParams.Graphics.SmoothingMode = mode;
                }                    

                return;
            }


            // A partially transparent color is drawn over a checkerboard.
            if (this.color.A < 255)
            {
                drawParams.Graphics.FillRectangle(this.ColorPalette.CheckerboardBrushLarge, backColorRect);
            }

            // For partial alpha, the base fill with the well color from InitAppearance is blended
            // over the checkerboard painted just before.
            base.DrawBackColor(ref drawParams);
        }
        
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Border and back color both come from the well color, the border through
            // GetDarkerColor with 0.9. Each handled flag is cleared from requestedProps so the
            // base does not resolve it again.
            if ((AppearancePropFlags.BorderColor == (AppearancePropFlags.BorderColor & requestedProps)))
            {
                Color borderColor = ColorPickerUtils.GetDarkerColor(this.color, .9F);
                appearance.BorderColor = borderColor;
                requestedProps = (requestedProps & ~AppearancePropFlags.BorderColor);
            }

            
            if ((AppearancePropFlags.BackColor == (AppearancePropFlags.BackColor & requestedProps)))
            {
                appearance.BackColor = color;
                requestedProps = (requestedProps & ~AppearancePropFlags.BackColor);
            }

            base.InitAppearance(ref appearance, ref requestedProps);
        }
        
        protected internal override void OnDoubleClick(bool adjustableArea)
        {
            base.OnDoubleClick(adjustableArea);
            this.ColorPalette.ColorWellElementDoubleClicked(this);
        }

        protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // Capturing the mouse keeps moves and the release coming here after the pointer leaves
            // the well, which dragging depends on.
            captureMouseForElement = this;
            this.lastMouseDown = e.Location;
            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }

        protected internal override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left && this.lastMouseDown.HasValue)
            {
                if (ColorPalette.IsDraggingColorWell)
                {
                    ColorPalette.DragMoveColorWell();
                }
                else
                {
                    // A drag-size box centered on the press point. E.g. a 4x4 drag size and a
                    // press at (10,10) cover x and y 8 to 11, and a drag starts once the pointer
                    // leaves that box.
                    Rectangle dragDectectionRect = new Rectangle(
                        this.lastMouseDown.Value.X - SystemInformation.DragSize.Width / 2,
                        this.lastMouseDown.Value.Y - SystemInformation.DragSize.Height / 2,
                        SystemInformation.DragSize.Width,
                        SystemInformation.DragSize.Height);

                    if (!dragDectectionRect.Contains(e.Location))
                    {
                        ColorPalette.DragStartColorWell(this);
                    }
                }
            }
        }

        protected internal override bool OnMouseUp(MouseEventArgs e)
        {
            UltraColorPalette palette = this.ColorPalette;
            // A release that ends a drag is not a click: there is no selection and no click
            // notification.
            if (palette.IsDraggingColorWell)
            {
                palette.DragEndColorWell();
            }
            else
            {
                // The grid updates its selected well before the palette handles the click.
                GridPaletteUIElementBase gridPaletteElement = this.Parent as GridPaletteUIElementBase;
                if ((gridPaletteElement != null))
                    gridPaletteElement.SelectColorWell(this);

                palette.ColorWellElementClicked(this);
            }
            return base.OnMouseUp(e);
        }
    }
}
