/*
 * Erases pixels close to a target color within a square brush by making them transparent. The left
 * button targets the foreground color and the right button targets the background color. With no
 * button pressed, ShowMousedOverPixel resets the image on every move, so the erasure appears only
 * as a preview under the cursor. While a button is held, erasures add up and are committed on
 * MouseUp if any pixel changed. Undo during a stroke reverts the image and cancels the rest of
 * that stroke.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraImageEditor;

namespace Infragistics.Win.UltraImageEditor
{
    /// <summary>
    /// State associated with erasing a color. Derives from <see cref="EditStateBase"/>.
    /// </summary>

    internal class EraseColorState : EditStateBase
    {
        public EraseColorState(UltraImageEditor owner)
            : base(owner)
        {
            // Defaults are a 5-pixel brush and a tolerance of 5.
            brushSize = 5;
            changedAPixel = false;
            threshold = 5;
        }

        public override void MouseDown(Point virtualPosition)
        {
            owner.ResetEditImage();
        }

        public override void MouseUp(Point virtualPosition)
        {
            // Acts only once every button is released, then clears both flags so that the next
            // stroke starts fresh.
            if (Control.MouseButtons == MouseButtons.None)
            {
                if (!isCancelled && changedAPixel)
                    owner.CommitChanges();
                changedAPixel = false;
                isCancelled = false;
            }
        }

        public override bool Undo()
        {
            if (!isCancelled && Control.MouseButtons != MouseButtons.None)
            {
                owner.ResetEditImage();
                // Also clears the brush highlight rectangle.
                owner.DarkRect = Rectangle.Empty;
                isCancelled = true;
                return true;
            }
            else
                return false;
        }

        public override void ShowMousedOverPixel(Point oldVirtualPosition, Point virtualPosition)
        {
            if (!isCancelled)
            {
                bool fireRecolor = false;
                MouseButtons buttons = MouseButtons.Left;
                // With no button pressed, the image is reset so that only the current preview
                // shows, and the foreground color is used.
                if (Control.MouseButtons == MouseButtons.None)
                {
                    owner.ResetEditImage();
                }
                else
                    buttons = Control.MouseButtons;

                owner.DarkRect = Rectangle.Empty;
                if (owner.IsMouseOverBlowUp || Control.MouseButtons != MouseButtons.None)
                {
                    fireRecolor = Control.MouseButtons != MouseButtons.None;
                    // Centers the brush on the cursor. A size of 5 at (10,10) covers 8 to 12,
                    // while a size of 4 covers 8 to 11, so even sizes extend further to the left
                    // and top.
                    Rectangle brushRect = new Rectangle(virtualPosition.X - (brushSize / 2), virtualPosition.Y - (brushSize / 2), brushSize, brushSize);
                    owner.DarkRect = brushRect;

                    Color col_ = buttons == MouseButtons.Left ? owner.DrawingForeColor : owner.DrawingBackColor;
                    ColorHandler.RGB rgb = new ColorHandler.RGB(col_.R, col_.G, col_.B);
                    ColorHandler.HSV hsv = ColorHandler.RGBtoHSV(rgb);

                    int transparentArgb = Color.Transparent.ToArgb();
                    // Limits the loops to the image bounds, so the brush can hang over an edge.
                    int xEnd = Math.Min(owner.EditImage.GetLength(0), brushRect.Right);
                    int yEnd = Math.Min(owner.EditImage.GetLength(1), brushRect.Bottom);

                    for (int x = Math.Max(0, brushRect.Left); x < xEnd; x++)
                    {
                        for (int y = Math.Max(0, brushRect.Top); y < yEnd; y++)
                        {
                            Color pix = Color.FromArgb(owner.EditImage[x, y]);
                            ColorHandler.RGB rgbl = new ColorHandler.RGB(pix.R, pix.G, pix.B);
                            ColorHandler.HSV hsv1 = ColorHandler.RGBtoHSV(rgbl);
                            // Treats hue as circular over 255. Hues 2 and 252 give a difference of
                            // 250, and 255 minus 250 is 5, which is within a tolerance of 5.
                            int difh = Math.Abs(hsv1.Hue - hsv.Hue);
                            if (difh <= threshold || 255 - difh <= threshold)
                            {
                                // Saturation and value must also fall within the same tolerance.
                                if (Math.Abs(hsv1.Saturation - hsv.Saturation) <= threshold &&
                                    Math.Abs(hsv1.value - hsv.value) <= threshold)
                                {
                                    owner.EditImage[x, y] = transparentArgb;
                                    changedAPixel = true;
                                }
                            }
                        }
                    }
                }
                // The edit event fires only for real erasing, not for the hover preview.
                if (fireRecolor)
                    owner.FireDuringImageEdit();

                // Repaints both the new brush area and the old one, so the highlight and the
                // preview follow the cursor.
                RepaintVirtualRectangle(new Rectangle(virtualPosition.X - (brushSize / 2), virtualPosition.Y - (brushSize / 2), brushSize, brushSize), true);
                RepaintVirtualRectangle(new Rectangle(oldVirtualPosition.X - (brushSize / 2), oldVirtualPosition.Y - (brushSize / 2), brushSize, brushSize), true);
            }
        }

        public int BrushSize
        {
            get
            {
                return brushSize;
            }
            set
            {
                brushSize = value;
            }
        }

        public override ImageEditMode EditMode
        {
            get
            {
                return ImageEditMode.EraseColor;
            }
        }

        /// <summary>
        /// A single byte tolerance, from 0 to 255, is applied to hue, saturation and value alike.
        /// </summary>
        public byte Threshold
        {
            get
            {
                return threshold;
            }
            set
            {
                threshold = value;
            }
        }

        private int brushSize;
        private bool changedAPixel;
        private byte threshold;
    }
}
