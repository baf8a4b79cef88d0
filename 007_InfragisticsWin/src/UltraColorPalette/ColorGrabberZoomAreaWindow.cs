using Infragistics.Win.LayeredForm;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security.Permissions;
using System.Security;
using Infragistics.Win.UltraColorPalette.UIElements; 


namespace Infragistics.Win.UltraColorPalette
{
	/// <summary>
	/// Circular layered window that shows the magnified pixels around the cursor while a screen
	/// color is being picked.
	/// </summary>
	internal class ColorGrabberZoomAreaWindow : LayeredWindowForm
	{
		private int scaleFactor;

		private int captureSize;
		private int barsWidth;
		private int borderWidth;

		private Image zoomedImage;
		private Size formSize = Size.Empty;

		public ColorGrabberZoomAreaWindow(int scaleFactor, int captureSize, int barsWidth)
		{
			this.scaleFactor = scaleFactor;
			this.captureSize = captureSize;
			this.barsWidth = barsWidth;

			// Define the width of our window. The extra scaleFactor and barsWidth
			// are subtracted once since there is no bar after the last sample.
			this.borderWidth = 4;
			// Each sample takes scaleFactor plus barsWidth pixels, less one trailing gap, plus the
			// border on both sides. Example: captureSize 9, scaleFactor 8, barsWidth 1: 9*9 - 8 -
			// 1 + 8 = 80.
			int size = this.captureSize * (this.scaleFactor + this.barsWidth) - this.scaleFactor - this.barsWidth + this.borderWidth * 2;
			this.Width = size;
			this.Height = size;

			// clip the window to a circle
			GraphicsPath path = new GraphicsPath();
			path.AddEllipse(0, 0, this.Width, this.Height);
			this.Region = new Region(path);
		}

		internal Image ZoomedImage
		{
			get { return this.zoomedImage; }
			set 
			{ 
				// The window doesn't own the image, so the old one is replaced without being
				// disposed.
				if (this.zoomedImage != value)
				{
					this.zoomedImage = value;
				}
			}
		}

		public override void Draw(Graphics g)
		{
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

			RectangleF rectangle;
			g.FillRectangle(Brushes.White, base.DisplayRectangle);
			
			if (this.zoomedImage != null)
			{
				rectangle = new Rectangle(0, 0, this.Width, this.Height);
				// A black disc inset by half the border leaves a white ring at the edge.
				rectangle.Inflate(-this.borderWidth / 2, -this.borderWidth / 2);
				g.FillEllipse(Brushes.Black, rectangle);
				// Adjust the location by half the sample size since the edge is already
				// taken into account.
				g.DrawImage(this.zoomedImage, this.borderWidth - scaleFactor / 2 - barsWidth, this.borderWidth - scaleFactor / 2 - barsWidth);
			}									
		}
	}
}
