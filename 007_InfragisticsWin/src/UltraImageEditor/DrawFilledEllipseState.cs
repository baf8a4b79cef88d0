/*
 * Fills an ellipse in the press color inside the inclusive box spanned by the press point and the
 * pointer; pressing and releasing on one pixel gives a 1 by 1 box.
 */
using System;
using System.Drawing;

namespace Infragistics.Win.UltraImageEditor
{
	internal class DrawFilledEllipseState : DrawShapeBase
	{
		public DrawFilledEllipseState(UltraImageEditor owner) : base(owner)
		{
		}

		protected override void DrawShape(Point virtualPosition)
		{
			this.owner.DrawFilledEllipseOnEditImage(this.drawingColor, new Rectangle(Math.Min(virtualPosition.X, this.mouseDownPosition.X), Math.Min(virtualPosition.Y, this.mouseDownPosition.Y), Math.Abs(virtualPosition.X - mouseDownPosition.X) + 1, Math.Abs(virtualPosition.Y - mouseDownPosition.Y) + 1));
		}

		public override ImageEditMode EditMode
		{
			get	{ return ImageEditMode.DrawFilledEllipse; }
		}
	}
}
