/*
 * Draws a rectangle outline between the mouse-down point and the current point. It gets the anchor
 * point, the drawing color and the redraw cycle from DrawShapeBase.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraImageEditor;

namespace Infragistics.Win.UltraImageEditor
{
    /// <summary>
    /// State associated with drawing an outline of a rectangle. Derives from <see cref="DrawShapeBase"/>.
    /// </summary>

    internal class DrawRectangleOutlineState : DrawShapeBase
    {
        public DrawRectangleOutlineState(UltraImageEditor owner)
            : base(owner)
        {
        }

        protected override void DrawShape(Point virtualPosition)
        {
            // Orders the two corners and adds 1 so that both end pixels are included. For example,
            // a down point of (5,2) and a current point of (2,6) give X=2, Y=2, width 4 and height
            // 5, which covers columns 2 to 5 and rows 2 to 6.
            owner.DrawRectangleOutlineOnEditImage(drawingColor, new Rectangle(Math.Min(virtualPosition.X, mouseDownPosition.X), Math.Min(virtualPosition.Y, mouseDownPosition.Y),
                Math.Abs(virtualPosition.X - mouseDownPosition.X) + 1, Math.Abs(virtualPosition.Y - mouseDownPosition.Y) + 1));
        }

        public override ImageEditMode EditMode
        {
            get
            {
                return ImageEditMode.DrawRectangleOutline;
            }
        }
    }
}
