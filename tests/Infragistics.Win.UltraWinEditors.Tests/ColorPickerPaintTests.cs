using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Infragistics.Win.UltraWinEditors.Tests
{
	// The color picker as the settings dialog shows it: laid out and drawn with its color.
	public class ColorPickerPaintTests
	{
		[Fact]
		public void ColorPicker_DrawsItsColor()
		{
			using ( Form form = new Form() )
			{
				UltraColorPicker picker = new UltraColorPicker();
				picker.Size = new Size( 150, 22 );
				picker.Color = Color.Red;
				form.Controls.Add( new Button() );
				form.Controls.Add( picker );
				form.Show();
				Application.DoEvents();

				using ( Bitmap bitmap = new Bitmap( picker.Width, picker.Height ) )
				{
					picker.DrawToBitmap( bitmap, new Rectangle( Point.Empty, bitmap.Size ) );

					bool red = false;
					for ( int x = 0; x < bitmap.Width && !red; x++ )
						for ( int y = 0; y < bitmap.Height && !red; y++ )
							red = bitmap.GetPixel( x, y ).ToArgb() == Color.Red.ToArgb();
					Assert.True( red );
				}
			}
		}
	}
}
