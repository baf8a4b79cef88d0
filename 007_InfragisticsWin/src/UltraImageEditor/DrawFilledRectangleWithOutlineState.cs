/*
 * Draws a rectangle outlined in the press color and filled with the other color.
 */
using System;
using System.Drawing;

namespace Infragistics.Win.UltraImageEditor
{
	internal class DrawFilledRectangleWithOutlineState : DrawShapeBase
	{
		public DrawFilledRectangleWithOutlineState(UltraImageEditor owner) : base(owner)
		{
		}

		protected override void DrawShape(Point virtualPosition)
		{
			Rectangle rectangle = new Rectangle(Math.Min(virtualPosition.X, this.mouseDownPosition.X), Math.Min(virtualPosition.Y, this.mouseDownPosition.Y), Math.Abs(virtualPosition.X - mouseDownPosition.X) + 1, Math.Abs(virtualPosition.Y - mouseDownPosition.Y) + 1);
			this.owner.DrawRectangleOutlineOnEditImage(this.drawingColor, rectangle);
			
			//shrink the rectangle to make the width of the outline equal to one pixel
			rectangle.Inflate(-1, -1);
			// Inflate(-1, -1) moves each side in by one, so a 3 by 5 box at (3,2) becomes a 1 by 3
			// interior at (4,3) that leaves the outline in place.
			this.owner.DrawFilledRectangleOnEditImage(this.drawingColor2, rectangle);
		}

		public override ImageEditMode EditMode
		{
			get	{ return ImageEditMode.DrawFilledRectangleWithOutline; }
		}
	}
}
