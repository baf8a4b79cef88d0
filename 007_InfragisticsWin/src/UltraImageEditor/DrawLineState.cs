/*
 * Draws a straight line in the press color from the press point to the pointer, redrawn on each
 * move through DrawShapeBase.
 */
namespace Infragistics.Win.UltraImageEditor
{
	internal class DrawLineState : DrawShapeBase
	{
		public DrawLineState(UltraImageEditor owner) : base(owner)
		{
		}

		protected override void DrawShape(System.Drawing.Point virtualPosition)
		{
			this.owner.DrawLineOnEditImage(this.drawingColor, mouseDownPosition, virtualPosition);
		}

		public override ImageEditMode EditMode
		{
			get	{ return ImageEditMode.DrawLine; }
		}
	}
}
