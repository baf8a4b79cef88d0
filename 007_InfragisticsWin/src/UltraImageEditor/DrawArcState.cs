using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Builds an arc through three presses: drag out the base line, then pick the first and the
	/// second Bezier control point. The arc is committed on the third release.
	/// </summary>
	internal class DrawArcState : EditStateBase
	{
		private enum ArcStage
		{
			NotStarted = 0,
			DrawLine = 1,
			PickBezierPoint1 = 2,
			PickBezierPoint2 = 3
		};

		
		private ArcStage currentStage;
		private Point arcEndPoint;
		private Point bezierControlPointOne;
		private ImageEditColorType drawingColor;


		public DrawArcState(UltraImageEditor owner) : base(owner)
		{
			this.currentStage = ArcStage.NotStarted;
		}

		/// <summary>
		/// Draws the current stage of the arc
		/// </summary>
		/// <param name="currentMousePosition">the mouse position</param>
		private void DrawArc(Point currentMousePosition)
		{
			//if there is an active arc, reset the edit image and redraw it
			if (this.currentStage != ArcStage.NotStarted)
			{
				// The image is reset on every call, so each stage redraws the whole curve from
				// scratch.
				owner.ResetEditImage();

				//checks to make sure that the mouse buttons didn't change (this should never happen since MouseDown handles the mouse button
				//check, but it still doesn't hurt to have this
				//make sure the control is using the ForeColor if the left button is held down, the BackColor otherwise
				if (currentStage == ArcStage.DrawLine && (Control.MouseButtons == MouseButtons.Left))
				{
					this.drawingColor = ImageEditColorType.ForeColor;
				}

				else if (currentStage == ArcStage.DrawLine && (Control.MouseButtons == MouseButtons.Right))
				{
					this.drawingColor = ImageEditColorType.BackColor;
				}

				//make sure the mouse buttons haven't changed
				else
				{
					//if the left button hasn't changed then keep going with whatever current mouse down button is set to
					if (Control.MouseButtons == MouseButtons.Left && this.drawingColor != ImageEditColorType.ForeColor)
					{
						this.isCancelled = true;
						return;
					}

					if (Control.MouseButtons == MouseButtons.Right && this.drawingColor != ImageEditColorType.BackColor)
					{
						this.isCancelled = true;
						return;
					}
				}

				//for drawing just a single point
				if (currentStage == ArcStage.DrawLine)
				{
					if (this.mouseDownPosition == currentMousePosition)
					{
                        this.owner.EditImage[currentMousePosition.X, currentMousePosition.Y] = this.drawingColor == ImageEditColorType.BackColor ? this.owner.DrawingBackColor.ToArgb() : this.owner.DrawingForeColor.ToArgb();
					}
					//draw what will be the start of the bezier curve
					else
					{
						this.owner.DrawLineOnEditImage(drawingColor, this.mouseDownPosition, currentMousePosition);
					}
				}
				//draw the bezier curve
				else if (this.currentStage == ArcStage.PickBezierPoint1)
				{
					// In the first control-point stage, both control points follow the mouse.
					this.owner.DrawBezierOnEditImage(drawingColor, mouseDownPosition, currentMousePosition, currentMousePosition, arcEndPoint);
				}
				else
				{
					this.owner.DrawBezierOnEditImage(drawingColor, mouseDownPosition, bezierControlPointOne, currentMousePosition, arcEndPoint);
				}

				this.owner.RepaintMagView();
				this.owner.FireDuringImageEdit();
			}
		}

		protected override void EscapeKeyPressed()
		{
			// Escape cancels at any time, not only while a button is held, because the arc spans
			// several presses.
			this.isCancelled = true;
			this.owner.ResetEditImage();
			this.owner.RepaintMagView();
			this.owner.FireDuringImageEdit();
            this.currentStage = ArcStage.NotStarted;
		}

		public bool IsDrawing()
		{
			return this.currentStage != ArcStage.NotStarted;
		}

		public override void MouseDown(Point virtualPosition)
		{
			//don't need to verify that virtual position is in bounds - the owner handles the mouse down and in bound check
			if (!this.isCancelled && this.owner.IsMouseOverBlowUp)
			{
                if (this.currentStage == ArcStage.NotStarted)
				{
					mouseDownPosition = virtualPosition;
					this.currentStage = ArcStage.DrawLine;
				}

                this.DrawArc(virtualPosition);
			}

		}

		public override void MouseMove(Point virtualPosition)
		{
			if (!this.isCancelled)
			{
				this.DrawArc(virtualPosition);
			}
		}

		public override void MouseUp(Point virtualPosition)
		{
			if (!this.isCancelled)
			{
				switch (currentStage)
				{
					case ArcStage.DrawLine:
						// Capture keeps mouse moves arriving between presses, so the curve preview
						// follows the cursor off the control.
						Utilities.SetControlCapture(this.owner, true);
						arcEndPoint = virtualPosition;
                        this.currentStage = ArcStage.PickBezierPoint1;		
						break;

					case ArcStage.PickBezierPoint1:
						Utilities.SetControlCapture(this.owner, true);
						bezierControlPointOne = virtualPosition;
                        this.currentStage = ArcStage.PickBezierPoint2;
						break;

					case ArcStage.PickBezierPoint2:
					    this.mouseDownPosition = Point.Empty;
					    this.arcEndPoint = this.bezierControlPointOne = Point.Empty;
                        this.currentStage = ArcStage.NotStarted;
                        this.owner.CommitChanges();
                        break;
				}
			}

			// Cleared even when cancelled, so the press after this release starts normally.
			this.isCancelled = false;
		}

		public void Reset()
		{
			this.currentStage = ArcStage.NotStarted;
		}

		public override bool Undo()
		{            
			if (this.currentStage != ArcStage.NotStarted)
			{
				owner.ResetEditImage();

				this.currentStage = ArcStage.NotStarted;
		    
		        return true;
			}

		    return false;
		}

		public override void ShowMousedOverPixel(Point oldVirtualPosition, Point virtualPosition)
		{
			/*if no stage has been started yet then just draw the reverse pixel line
			  once a stage has been started no reverse pixel lines are drawn*/
			if (this.currentStage == ArcStage.NotStarted)
			{
				this.ReversePixelsInLine(oldVirtualPosition, virtualPosition);			
			}
		}

		public override ImageEditMode EditMode
		{
			get	{ return ImageEditMode.DrawArc; }
		}
	}
}
