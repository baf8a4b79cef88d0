/*
 * Draws an ellipse outline in the press color, fitted to the box between the press point and the
 * pointer with both end pixels included, so (5,2) to (3,6) gives a 3 by 5 box at (3,2).
 */
using System;
using System.Drawing;

namespace Infragistics.Win.UltraImageEditor
{
	internal class DrawEllipseOutlineState : DrawShapeBase
	{
		public DrawEllipseOutlineState(UltraImageEditor owner) : base(owner)
		{
		}

		protected override void DrawShape(Point virtualPosition)
		{
			this.owner.DrawEllipseOutlineOnEditImage(this.drawingColor, new Rectangle(Math.Min(virtualPosition.X, this.mouseDownPosition.X), Math.Min(virtualPosition.Y, this.mouseDownPosition.Y), Math.Abs(virtualPosition.X - mouseDownPosition.X) + 1, Math.Abs(virtualPosition.Y - mouseDownPosition.Y) + 1));
		}

		public override ImageEditMode EditMode
		{
			get	{ return ImageEditMode.DrawEllipseOutline; }
		}
	}
}
