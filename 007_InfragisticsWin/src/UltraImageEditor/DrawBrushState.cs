/*
 * Paints with a square or circular brush of brushSize pixels centred on the pointer. Each
 * ShowMousedOverPixel call draws the brush on the edit image. With no button down it first resets
 * the image, so the brush is only a hover preview; while a button is held the marks build up until
 * the base MouseUp commits them.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraImageEditor
{
	internal class DrawBrushState : EditStateBase
	{
		protected int brushSize;
		protected BrushType brushType;

		public DrawBrushState(UltraImageEditor owner) : base(owner)
		{
			this.brushSize = 5;
			this.brushType = BrushType.Circle;
		}

		/// <summary>
		/// Left maps to the fore color and right to the back color; any other value, including both
		/// buttons at once, gives Transparent.
		/// </summary>
		protected virtual ImageEditColorType GetColorType(MouseButtons button)
		{
			if (button == MouseButtons.Left)
			{
				return ImageEditColorType.ForeColor;
			}
			
			if (button == MouseButtons.Right)
			{
				return ImageEditColorType.BackColor;
			}

			return ImageEditColorType.Transparent;
		}

		public override bool Undo()
		{
			if (!this.isCancelled && Control.MouseButtons != MouseButtons.None)
			{
				this.owner.ResetEditImage();
				this.owner.DarkRect = Rectangle.Empty;
				// Setting isCancelled stops further drawing until the base MouseUp clears it when
				// every button is released.
				this.isCancelled = true;
			    return true;
			}

		    return false;
		}

		public override void ShowMousedOverPixel(Point oldVirtualPosition, Point virtualPosition)
		{
			if (!this.isCancelled)
			{
				bool wasDrawing = false;
				// Left is the default, so the hover preview is drawn in the fore color.
				MouseButtons mouseButtons = MouseButtons.Left;

				if (Control.MouseButtons == MouseButtons.None)
				{
					this.owner.ResetEditImage();
				}
				else
				{
					mouseButtons = Control.MouseButtons;
				}
				
				this.owner.DarkRect = Rectangle.Empty;

                if (this.owner.IsMouseOverBlowUp || Control.MouseButtons != MouseButtons.None)
				{
					wasDrawing = (Control.MouseButtons != MouseButtons.None);

					// The brush box starts at the pointer minus half the size, so size 5 at
					// (10,10) gives a 5 by 5 box from (8,8) to (12,12).
					this.owner.DrawBrushOnEditImage(GetColorType(mouseButtons), this.brushType, new Point(virtualPosition.X - this.brushSize / 2, virtualPosition.Y - this.brushSize / 2), this.brushSize);

					//set a dark rectangle over the brush area when it is drawn with a square brush
					if (this.brushType == BrushType.Square)
					{
						this.owner.DarkRect = new Rectangle(virtualPosition.X - this.brushSize / 2, virtualPosition.Y - this.brushSize / 2, this.brushSize, this.brushSize);
					}
				}

				//repaint where the tool is being drawn now
				this.RepaintVirtualRectangle(new Rectangle(virtualPosition.X - this.brushSize / 2, virtualPosition.Y - this.brushSize / 2, this.brushSize, this.brushSize), true);
				
				//repaint where the tool has recently been drawn
				this.RepaintVirtualRectangle(new Rectangle(oldVirtualPosition.X - this.brushSize / 2, oldVirtualPosition.Y - this.brushSize / 2, this.brushSize, this.brushSize), true);

				if (wasDrawing)
				{
					this.owner.FireDuringImageEdit();
				}
			}
		}

		public int BrushSize
		{
			get	{ return this.brushSize; }
			set	{ this.brushSize = value; }
		}

		public BrushType BrushType
		{
			get	{ return this.brushType; }
			set	{ this.brushType = value; }
		}

		public override ImageEditMode EditMode
		{
			get	{ return ImageEditMode.DrawBrush; }
		}
	}
}
