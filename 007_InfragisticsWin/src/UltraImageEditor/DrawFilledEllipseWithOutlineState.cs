/*
 * Draws a filled ellipse with a border, both fitted to the same inclusive box between the press
 * point and the pointer.
 */
using System;
using System.Drawing;

namespace Infragistics.Win.UltraImageEditor
{
	internal class DrawFilledEllipseWithOutlineState : DrawShapeBase
	{
		public DrawFilledEllipseWithOutlineState(UltraImageEditor owner) : base(owner)
		{
		}

		protected override void DrawShape(Point virtualPosition)
		{
			// The fill uses the second color and is drawn first, so the outline drawn next in the
			// press color stays on top. A left drag fills with the back color and outlines in the
			// fore color.
			owner.DrawFilledEllipseOnEditImage(this.drawingColor2, new Rectangle(Math.Min(virtualPosition.X, this.mouseDownPosition.X), Math.Min(virtualPosition.Y, this.mouseDownPosition.Y), Math.Abs(virtualPosition.X - mouseDownPosition.X) + 1, Math.Abs(virtualPosition.Y - mouseDownPosition.Y) + 1), true);
			owner.DrawEllipseOutlineOnEditImage(this.drawingColor, new Rectangle(Math.Min(virtualPosition.X, this.mouseDownPosition.X), Math.Min(virtualPosition.Y, this.mouseDownPosition.Y), Math.Abs(virtualPosition.X - mouseDownPosition.X) + 1, Math.Abs(virtualPosition.Y - mouseDownPosition.Y) + 1));
		}

		public override ImageEditMode EditMode
		{
			get	{ return ImageEditMode.DrawFilledEllipseWithOutline; }
		}
	}
}
