/*
 * Holds the shared drag logic for shapes drawn from a press point to the pointer, so subclasses
 * only supply DrawShape. MouseDown records the anchor, chooses the two colors and draws. Each
 * MouseMove resets the edit image and redraws the whole shape, so only the latest shape shows.
 * MouseUp commits once every button is up. Before a press, ShowMousedOverPixel draws a crosshair
 * through the pointer.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.UltraImageEditor
{
	internal abstract class DrawShapeBase : EditStateBase
	{
		/// <summary>
		/// True from a valid press until full release or Undo; MouseMove and MouseUp draw or commit
		/// only while it is set.
		/// </summary>
		private bool shouldDrawShape;
		private bool pixelsWereReversed;
		/// <summary>
		/// Last position given to ShowMousedOverPixel. MouseMove repaints the box from the anchor
		/// to this point as well as to the current one.
		/// </summary>
		private Point oldVirtualPosition;
		protected ImageEditColorType drawingColor;
		/// <summary>
		/// Opposite of drawingColor, used for the fill of the filled-with-outline shapes.
		/// </summary>
		protected ImageEditColorType drawingColor2;
		
		public DrawShapeBase(UltraImageEditor owner) : base(owner)
		{
			this.shouldDrawShape = false;
			this.pixelsWereReversed = false;
		}

		public override void MouseDown(Point virtualPosition)
		{
			if (this.owner.IsMouseOverBlowUp)
			{
                this.mouseDownPosition = virtualPosition;

				//set which color will the drawing be done
				if (Control.MouseButtons == MouseButtons.Left)
				{
					this.drawingColor = ImageEditColorType.ForeColor;
					this.drawingColor2 = ImageEditColorType.BackColor;
				}
				else if (Control.MouseButtons == MouseButtons.Right)
				{
					this.drawingColor = ImageEditColorType.BackColor;
					this.drawingColor2 = ImageEditColorType.ForeColor;
				}
				//if more than one button is down cancel and repaint
				else if (Control.MouseButtons != MouseButtons.None)
				{
                    // With several buttons down the stroke is cancelled and nothing is drawn, and
                    // isCancelled stays set until MouseUp sees every button released.
                    this.mouseDownPosition = Point.Empty;
					this.isCancelled = true;
					this.owner.ResetEditImage();
					this.owner.RepaintMagView();
					return;
				}

				this.shouldDrawShape = true;
				//for drawing a single point, still draw the point and repaint it
				this.DrawShape(virtualPosition);
        	    this.RepaintVirtualRectangle(new Rectangle(virtualPosition, new System.Drawing.Size(1,1)), false);

				this.owner.FireDuringImageEdit();
			}
		}

		public override void MouseMove(Point virtualPosition)
		{
		    if (!this.isCancelled && this.shouldDrawShape) 
			{
                this.owner.ResetEditImage();
   	            this.DrawShape(virtualPosition); 
                // Adding 1 to the maxima makes the right and bottom edges sit just past the last
                // pixel, so anchor (5,2) and pointer (3,6) give left 3, top 2, right 6 and bottom
                // 7.
                this.RepaintVirtualRectangle(
				Rectangle.FromLTRB(Math.Min(this.mouseDownPosition.X, virtualPosition.X), 
				    Math.Min(this.mouseDownPosition.Y, virtualPosition.Y), 
					Math.Max(this.mouseDownPosition.X + 1, virtualPosition.X + 1), 
					Math.Max(this.mouseDownPosition.Y + 1, virtualPosition.Y + 1)), false);
                this.RepaintVirtualRectangle(
				Rectangle.FromLTRB(Math.Min(this.mouseDownPosition.X, this.oldVirtualPosition.X), 
				Math.Min(this.mouseDownPosition.Y, this.oldVirtualPosition.Y), 
					Math.Max(this.mouseDownPosition.X + 1, this.oldVirtualPosition.X + 1),
					Math.Max(this.mouseDownPosition.Y + 1, this.oldVirtualPosition.Y + 1)), false);
				this.owner.FireDuringImageEdit();
			}
		}

		public override void MouseUp(Point virtualPosition)
		{
			//if the left and right mouse buttons are up
			if (Control.MouseButtons == MouseButtons.None)
			{
                if (!this.isCancelled && this.shouldDrawShape)
                {
                    this.owner.CommitChanges();
                }

				this.shouldDrawShape = false;
				this.isCancelled = false;
			}
		}

		public override bool Undo()
		{
			// Acts only mid-drag. It drops the unfinished shape and sets isCancelled, so the next
			// MouseUp commits nothing.
			if (!this.isCancelled && this.shouldDrawShape)
			{
				owner.ResetEditImage();
				this.shouldDrawShape = false;
				this.isCancelled = true;

			    return true;
			}

		    return false;
		}

		protected abstract void DrawShape(Point virtualPosition);

		public override void ShowMousedOverPixel(Point oldVirtualPosition, Point virtualPosition)
		{
            this.oldVirtualPosition = virtualPosition;
			//draw lines along x=mouse x and y=mouse y
			if (!this.isCancelled && Control.MouseButtons == MouseButtons.None)
			{
				this.ReversePixelsInLine(oldVirtualPosition, virtualPosition);
				this.pixelsWereReversed = true;
			}
			//if pixels were reversed previously, but a mouse button is down now, repaint so they are unreversed
			else if (this.pixelsWereReversed)
			{
				// Runs once after a crosshair was drawn, repainting the full column and row
				// through the earlier position to remove it.
				this.pixelsWereReversed = false;
				this.RepaintVirtualRectangle(Rectangle.FromLTRB(oldVirtualPosition.X, 0, oldVirtualPosition.X + 1, this.owner.EditImage.GetLength(1)), false);
				this.RepaintVirtualRectangle(Rectangle.FromLTRB(0, oldVirtualPosition.Y, this.owner.EditImage.GetLength(0), oldVirtualPosition.Y + 1), false);
			}
		}
	}
}
