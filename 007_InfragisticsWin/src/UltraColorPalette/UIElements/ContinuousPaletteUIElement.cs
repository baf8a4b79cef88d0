/*
 * A saturation and brightness field for one hue. DrawBackColor paints the hue, then a white fade
 * from left to right and a black fade from top to bottom, inside a rectangle inset for the
 * indicator. GetColorFromPoint recomputes that blend arithmetically for a given point. Mouse and
 * arrow keys pick a point, push its color to the palette and cache the point in lastClickedPoint,
 * and PositionChildElements places the indicator child there. With no cached point,
 * GetPointFromColor searches the field for the closest match to the palette color. Initialize
 * drops a cached point whose color no longer matches after a hue change.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.Shared;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;
using KeyPressEventArgs = System.Windows.Forms.KeyPressEventArgs;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using MouseButtons = System.Windows.Forms.MouseButtons;
using Keys = System.Windows.Forms.Keys;


namespace Infragistics.Win.UltraColorPalette.UIElements
{
    
    
    public class ContinuousPaletteUIElement : ColorPaletteUIElementBase
    {
        
        
        private short hue;
        
        
        private System.Nullable<System.Drawing.Point> lastClickedPoint;
        
        
        /// <summary>
        /// Created lazily, reused across layouts and disposed in OnDispose.
        /// </summary>
        private ContinuousPaletteSelectedColorIndicatorUIElement selectedColorIndicatorUIElement;
        
        
        public ContinuousPaletteUIElement(UIElement parent, short hue) : 
                base(parent)
        {
            this.Initialize(hue);
        }
        
        private ContinuousPaletteSelectedColorIndicatorUIElement SelectedColorIndicatorUIElement
        {
            get
            {
                if ((null == this.selectedColorIndicatorUIElement))
                {
                    this.selectedColorIndicatorUIElement = new ContinuousPaletteSelectedColorIndicatorUIElement(this);
                }

                return this.selectedColorIndicatorUIElement;
            }
        }
        
        
        internal void DirtyCachedPoint()
        {
            this.lastClickedPoint = null;
        }
        
        
        private Color GetColorFromPoint(PointF p)
        {
            RectangleF paletteRect = this.GetPaletteRect();
            return this.GetColorFromPoint(p, paletteRect);
        }
        
        
        private Color GetColorFromPoint(PointF p, RectangleF paletteRect)
        {
            // E.g. percentages 0.25 across and 0.5 down give a white overlay of alpha
            // (int)(0.75*255)=191 and a black overlay of alpha 127. These are blended in that
            // order over the full hue color.
            float x = ColorPickerUtils.GetPercentageFromPoint(ref p, ref paletteRect, true);
            x = 1f - x;
            float y = ColorPickerUtils.GetPercentageFromPoint(ref p, ref paletteRect, false);
            Color color1 = XPItemColor.ColorFromHLS(this.hue, .5f, 1);
            Color whiteColor = Color.FromArgb(((int)(x * 255)), Color.White);
            Color blackColor = Color.FromArgb(((int)(y * 255)), Color.Black);
            Color color = color1;
            color = ColorPickerUtils.AlphaBlend(color, whiteColor);
            color = ColorPickerUtils.AlphaBlend(color, blackColor);
            return color;
        }
        
        
        private Size GetIndicatorSize()
        {
            UltraColorPalette palette = this.ColorPalette;

            // Falls back to 19x19 when no palette is attached.
            if (null != palette)
                return palette.Metrics.ContinuousPaletteSelectorSize;

            return new Size(19, 19);
        }
        
        
        private Rectangle GetPaletteRect()
        {
            return this.GetPaletteRect(this.DrawingRectInsideBorders);
        }
        
        
        private Rectangle GetPaletteRect(ref UIElementDrawParams drawParams)
        {
            return this.GetPaletteRect(drawParams.ElementDrawingRectInsideBorders);
        }
        
        
        private Rectangle GetPaletteRect(Rectangle elementDrawingRectInsideBorders)
        {
            Rectangle paletteRect = elementDrawingRectInsideBorders;
            Size indicatorSize = this.GetIndicatorSize();
            // Insets each side by half the indicator plus one to leave room for the indicator
            // around the field; e.g. a 19x19 indicator insets 10 pixels, turning 200x150 into
            // 180x130.
            paletteRect.Inflate(-(indicatorSize.Width / 2 + 1), -(indicatorSize.Height / 2 + 1));
            return paletteRect;
        }
        
        
        private static double GetColorDiff(Color color1, Color color2)
        {
            // Compares brightness and saturation only; hue is left out because the whole field
            // shares one hue.
            return Math.Pow(color1.GetBrightness() - color2.GetBrightness(), 2) + Math.Pow(color1.GetSaturation() - color2.GetSaturation(), 2);
        }
        
        
        private PointF GetPointFromColor(Color color)
        {
            double minDiff = double.MaxValue;
            PointF minPoint = PointF.Empty;
            Rectangle paletteRect = this.GetPaletteRect();
            // Samples a 101 by 101 grid in steps of 0.01, up to 10,201 colors. Decimal steps reach
            // 1.0 exactly, so the right and bottom edges are included, and sample points are
            // truncated to whole pixels.
            for (decimal yPerc = 0.0M; (yPerc <= 1.0M); yPerc = (yPerc + 0.01M))
            {
                for (decimal xPerc = 0.0M; (xPerc <= 1.0M); xPerc = (xPerc + 0.01M))
                {
                    int x = (int)(paletteRect.Left + (paletteRect.Width * xPerc));
                    int y = (int)(paletteRect.Top + (paletteRect.Height * yPerc));
                    PointF p = new PointF(x, y);
                    Color testColor = this.GetColorFromPoint(p);
                    double diff = GetColorDiff(color, testColor);
                    // An exact match ends the search early; otherwise the first closest sample
                    // wins.
                    if ((diff == 0.0))
                        return p;
                    else if ((diff < minDiff))
                    {
                        minDiff = diff;
                        minPoint = p;
                    }
                }
            }
            return minPoint;
        }
        
        
        /// <summary>
        /// An empty color means no indicator is shown.
        /// </summary>
        protected virtual Color GetSelectedColor()
        {
            UltraColorPalette palette = this.ColorPalette;

            if (null != palette)
                return palette.Color;

            return Color.Empty;
        }
        
        
        internal void Initialize(short hue)
        {
            this.hue = hue;
            // A cached point survives a hue change only while its color still matches the palette
            // color in R, G and B; alpha is ignored.
            if (this.lastClickedPoint.HasValue)
            {
                Color lastClickedColor = this.GetColorFromPoint(this.lastClickedPoint.Value);
                Color paletteColor = this.ColorPalette.Color;
                if ((lastClickedColor.R != paletteColor.R || lastClickedColor.G != paletteColor.G || lastClickedColor.B != paletteColor.B))
                    this.DirtyCachedPoint();
            }
        }


        internal void RaiseKeyDown(KeyEventArgs e)
        {
            this.SelectColorByKeyboard(e);
        }


        internal void RaiseKeyUp(KeyEventArgs e)
        {
        }


        internal void RaiseKeyPress(KeyPressEventArgs e)
        {
        }
        
        
        private void SelectColorAtPoint(Point point)
        {
            Color selectedColor = this.GetColorFromPoint(point);
            // The indicator is repositioned only when the point moves, and SetColor is called only
            // when the color actually differs.
            if ((this.lastClickedPoint != point))
            {
                this.lastClickedPoint = point;
                this.DirtyChildElements();
            }
            if ((this.ColorPalette.Color != selectedColor))
            {
                this.ColorPalette.SetColor(selectedColor, false, false);
            }
        }
        
        private void SelectColorByKeyboard(KeyEventArgs e)
        {
            // With nothing cached, the first arrow key starts from the point that best matches the
            // current palette color.
            if ((null == this.lastClickedPoint))
            {
                Color paletteColor = this.ColorPalette.Color;
                this.lastClickedPoint = System.Drawing.Point.Ceiling(this.GetPointFromColor(paletteColor));
            }
            Point point = this.lastClickedPoint.Value;
            switch (e.KeyCode)
            {
                case Keys.Left:
                    point.X--;
                    break;
                case Keys.Right:
                    point.X++;
                    break;
                case Keys.Down:
                    point.Y++;
                    break;
                case Keys.Up:
                    point.Y--;
                    break;
            }
            // Other keys leave the point unchanged and are not marked handled.
            if (point != this.lastClickedPoint.Value)
            {
                this.SelectColorAtPoint(point);
                e.Handled = true;
            }
        }
        
        
        private void SelectColorByMouse(MouseEventArgs e)
        {
            // Only the left button selects. Moves while the mouse is captured can report points
            // outside the field; the indicator is clamped back into it in PositionChildElements.
            if ((e.Button == MouseButtons.Left))
            {
                this.SelectColorAtPoint(e.Location);
            }
        }

        internal override bool CanTakeFocus
        {
            get
            {
                return true;
            }
        }
        
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            Rectangle paletteRect = this.GetPaletteRect(ref drawParams);

            // Nothing is drawn when the indicator inset leaves no area.
            if (paletteRect.Width <= 0 || paletteRect.Height <= 0)
                return;

            Color hueColor = XPItemColor.ColorFromHLS(this.hue, .5f, 1);

            using (Brush brush = new SolidBrush(hueColor))
            {
                drawParams.Graphics.FillRectangle(brush, paletteRect);
            }
            
            using (Brush brush = new LinearGradientBrush(new Point(paletteRect.Left - 1, paletteRect.Top), new Point(paletteRect.Right, paletteRect.Top), Color.White, Color.Transparent))
            {
                drawParams.Graphics.FillRectangle(brush, paletteRect);
            }
            
            using (Brush brush = new LinearGradientBrush(new Point(paletteRect.Left, paletteRect.Top - 1), new Point(paletteRect.Left, paletteRect.Bottom), Color.Transparent, Color.Black))
            {
                drawParams.Graphics.FillRectangle(brush, paletteRect);
            }
        }
        
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            base.InitAppearance(ref appearance, ref requestedProps);
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            if ((null != this.selectedColorIndicatorUIElement))
            {
                this.selectedColorIndicatorUIElement.Dispose();
                this.selectedColorIndicatorUIElement = null;
            }
        }

        protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // The color is picked before capture, so the press itself selects.
            this.SelectColorByMouse(e);
            captureMouseForElement = this;
            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }

        protected internal override void OnMouseMove(MouseEventArgs e)
        {
            this.SelectColorByMouse(e);
            base.OnMouseMove(e);
        }

        protected override void PositionChildElements()
        {
            this.ChildElements.Clear();
            Color selectedColor = this.GetSelectedColor();
            if (selectedColor.IsEmpty)
            {
                return;
            }
            // The cached point takes precedence over a search, so the indicator stays exactly
            // where the user clicked or stepped even if several points give the same color.
            Point point = (this.lastClickedPoint.HasValue ? this.lastClickedPoint.Value : Point.Ceiling(this.GetPointFromColor(selectedColor)));
            Rectangle paletteRect = this.GetPaletteRect();
            // Clamped to the field rectangle, including its right and bottom edge values.
            point.X = Math.Max(Math.Min(point.X, paletteRect.Right), paletteRect.Left);
            point.Y = Math.Max(Math.Min(point.Y, paletteRect.Bottom), paletteRect.Top);
            Size indicatorSize = this.GetIndicatorSize();
            Rectangle indicatorBounds = new Rectangle(point.X - (indicatorSize.Width / 2), point.Y - (indicatorSize.Height / 2), indicatorSize.Width, indicatorSize.Height);
            // For an even size the box moves one pixel left or up; e.g. width 19 at x 100 starts
            // at 91, and width 20 at x 100 starts at 89.
            if (indicatorSize.Width % 2 == 0)
            {
                indicatorBounds.X--;
            }
            if (indicatorSize.Height % 2 == 0)
            {
                indicatorBounds.Y--;
            }
            // Uses the palette color directly, not GetSelectedColor.
            this.SelectedColorIndicatorUIElement.SelectedColor = this.ColorPalette.Color;
            this.SelectedColorIndicatorUIElement.Rect = indicatorBounds;
            this.ChildElements.Add(this.SelectedColorIndicatorUIElement);
        }
    }
}
