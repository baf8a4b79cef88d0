using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Xunit;

namespace Infragistics.Win.Tests
{
	// A button style with no border case of its own draws no border rather than passing a null pen.
	public class ButtonBorderTests
	{
		[Fact]
		public void DrawButtonBorders_StyleWithoutPens_DrawsNothing()
		{
			using (Bitmap bmp = new Bitmap(50, 30))
			using (Graphics g = Graphics.FromImage(bmp))
			{
				IDrawCache drawCache = new TempDrawCache(g, (ColorRenderMode)0);
				Rectangle rect = new Rectangle(0, 0, 40, 20);

				DrawUtility.DrawButtonBorders(g, UIElementButtonStyle.Office2010RibbonButton, (UIElementButtonState)0,
					Border3DSide.All, SystemColors.Control, Color.Black, rect, rect, false, null, false, drawCache, false, Color.Empty);

				Assert.Equal(0, bmp.GetPixel(0, 0).A);
			}
		}
	}
}
