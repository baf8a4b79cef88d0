/*
 * Sprays random pixels inside an ellipse of size airbrushSize around the pointer. While no button
 * is down, each ShowMousedOverPixel call resets the edit image and draws a fresh spray as a
 * preview. While a button is held the resets stop, so sprays pile up in the color MouseDown chose.
 * The base MouseUp commits them once every button is released, unless Undo or a press with several
 * buttons cancelled the stroke.
 */
using System.IO;
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraImageEditor
{
	internal class DrawAirbrushState : EditStateBase
	{
		private Cursor airbrushCursor;
		private int airbrushSize;
		/// <summary>
		/// ARGB value taken at MouseDown from the fore or back color, and used for every spray
		/// until the next press.
		/// </summary>
		private int drawingColor;

		public DrawAirbrushState(UltraImageEditor owner) : base(owner)
		{
			System.Type type = typeof(Infragistics.Win.UltraControlBase);
			Stream cursor = type.Module.Assembly.GetManifestResourceStream(type, "UltraImageEditor.Cursors.Airbrush.cur");
			this.airbrushCursor = new Cursor(cursor);
			cursor.Close();

			this.airbrushSize = 7;
		}

		public void Dispose()
		{
			this.airbrushCursor.Dispose();
		}

		private void DrawAirBrush(Point virtualPosition)
		{
			Random random = new Random();
			// Square of side airbrushSize centred on the pointer. With size 7 at (10,10) it spans
			// x and y 7 through 13, and its centre is (10.5, 10.5).
			Rectangle rectangle = new Rectangle(virtualPosition.X - this.airbrushSize / 2, virtualPosition.Y - airbrushSize / 2, this.airbrushSize, this.airbrushSize);

			int endX = Math.Min(this.owner.EditImage.GetLength(0) , rectangle.Right);
			int endY = Math.Min(this.owner.EditImage.GetLength(1), rectangle.Bottom);
			
			double a = Math.Pow(rectangle.Width / 2.0, 2);
			double b = Math.Pow(rectangle.Height / 2.0, 2);
			double centerX = rectangle.X + rectangle.Width / 2.0;
			double centerY = rectangle.Y + rectangle.Height / 2.0;

			const double x = 1;
			
			//count how many corners of each pixel lie inside the ellipse; pixels with more than one are candidates
			for (int i = Math.Max(0, rectangle.Left); i < endX; i++)
			{
				for (int j = Math.Max(0, rectangle.Top); j < endY; j++)
				{
					int valuesInEllipse = 0;
					// The four tests check the four corners of pixel (i, j) against the ellipse.
					// For pixel (7,10) in the size 7 example, the two corners at x 8 give
					// 6.25/12.25 + 0.25/12.25 ≈ 0.53, which is inside, so the count is 2 and the
					// pixel is a candidate. Pixel (7,7) counts 0.
					valuesInEllipse += ( Math.Pow(i - centerX, 2) / a + Math.Pow(j - centerY, 2) / b // x over a plus y over b
						< x ) ? 1 : 0;
					valuesInEllipse += ( Math.Pow(i - centerX + 1, 2) / a + Math.Pow(j - centerY, 2) / b
						< x ) ? 1 : 0;
					valuesInEllipse += ( Math.Pow(i - centerX, 2) / a + Math.Pow(j - centerY + 1, 2) / b
						< x ) ? 1 : 0;
					valuesInEllipse += ( Math.Pow(i - centerX + 1, 2) / a + Math.Pow(j - centerY + 1, 2) / b
						< x ) ? 1 : 0;

					if (valuesInEllipse > 1)
					{
						//if random number is not over 25, color the pixel
						if ( random.Next(100) <= 25 )
						{
                            // With no button down this is the hover preview and uses the fore
                            // color; during a stroke it uses the color stored at MouseDown.
                            this.owner.EditImage[i, j] = (Control.MouseButtons == MouseButtons.None) ? this.owner.DrawingForeColor.ToArgb() : this.drawingColor;
						}
					}
				}
			}

			this.RepaintVirtualRectangle(rectangle, false);
		}

		public override void MouseDown(Point virtualPosition)
		{
			if (this.owner.IsMouseOverBlowUp)
			{
				if (Control.MouseButtons == MouseButtons.Left)
				{
					this.drawingColor = this.owner.DrawingForeColor.ToArgb();
				}
				else if (Control.MouseButtons == MouseButtons.Right)
				{
					this.drawingColor = this.owner.DrawingBackColor.ToArgb();
				}
				//if more than one mouse button is held down, cancel
				else if (Control.MouseButtons != MouseButtons.None)
				{
					this.isCancelled = true;
					return;
				}

				// Starts the stroke from a clean edit image, which drops the hover preview drawn
				// before the press.
				owner.ResetEditImage();
			}
		}

		public override void MouseMove(Point virtualPosition)
		{
			if (!this.isCancelled && Control.MouseButtons == MouseButtons.None)
			{
				owner.ResetEditImage();
			}
		}

		public override bool Undo()
		{
			// Acts only during a stroke. It clears the painted spray and marks the stroke
			// cancelled, so the release commits nothing; otherwise it returns false.
			if (!this.isCancelled && Control.MouseButtons != MouseButtons.None)
			{
				this.owner.ResetEditImage();
				this.isCancelled = true;
			    return true;
			}

		    return false;
		}

		public override void ShowMousedOverPixel(Point oldVirtualPosition, Point virtualPosition)
		{
			bool wasDrawing = false;
			//if the edit was not cancelled, preview or draw the airbrush
			if (!this.isCancelled)
			{
				//if no mouse button is down, clear the previous preview
				if (Control.MouseButtons == MouseButtons.None)
				{
					owner.ResetEditImage();
				}

				if (Control.MouseButtons != MouseButtons.None || owner.IsMouseOverBlowUp)
				{
					this.DrawAirBrush(virtualPosition);
					wasDrawing |= (Control.MouseButtons != MouseButtons.None);
				}
			}
			//if the edit was cancelled, just reset
			else
			{
				owner.ResetEditImage();	
			}
			
			//repaint for the area of last virtual position
			this.RepaintVirtualRectangle(new Rectangle(oldVirtualPosition.X - this.airbrushSize / 2, oldVirtualPosition.Y - this.airbrushSize / 2, this.airbrushSize, this.airbrushSize), false);

			if (wasDrawing)
			{
				this.owner.FireDuringImageEdit();
			}
		}

		public override Cursor Cursor
		{
			get
			{
				return this.airbrushCursor;
			}
		}

		public override ImageEditMode EditMode
		{
			get	{ return ImageEditMode.DrawAirbrush; }
		}
	}
}
