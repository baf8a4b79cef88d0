using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Xunit;

namespace Infragistics.Win.Misc.Tests
{
	// What the panel and the label show: the panel's client area painted over its whole size on
	// screen after it grows, as the program's dock panes grow to their layout, and the label's text.
	public class PaintTests
	{
		[Fact]
		public void Panel_ClientArea_PaintsOnScreen_AfterGrowing()
		{
			using ( Form form = new Form() )
			{
				form.StartPosition = FormStartPosition.Manual;
				form.Location = new Point( 0, 0 );
				form.ClientSize = new Size( 200, 100 );
				UltraPanel panel = new UltraPanel();
				panel.Dock = DockStyle.Fill;
				panel.Appearance.BackColor = Color.Blue;
				form.Controls.Add( panel );
				form.Show();
				Pump( 300 );

				form.ClientSize = new Size( 500, 400 );
				Pump( 700 );

				Rectangle onScreen = panel.ClientArea.RectangleToScreen( panel.ClientArea.ClientRectangle );
				Assert.True( onScreen.Width >= 450 && onScreen.Height >= 350 );
				using ( Bitmap shot = new Bitmap( onScreen.Width, onScreen.Height ) )
				{
					using ( Graphics g = Graphics.FromImage( shot ) )
						g.CopyFromScreen( onScreen.Location, Point.Empty, onScreen.Size );

					// A point beyond the first size, and one inside it.
					Assert.Equal( Color.Blue.ToArgb(), shot.GetPixel( onScreen.Width - 20, onScreen.Height - 20 ).ToArgb() );
					Assert.Equal( Color.Blue.ToArgb(), shot.GetPixel( 20, 20 ).ToArgb() );
				}
			}
		}

		[Fact]
		public void Label_DrawsItsText_InTheControlTextColor()
		{
			using ( Form form = new Form() )
			{
				UltraLabel label = new UltraLabel();
				label.Text = "Axis X";
				label.Size = new Size( 120, 30 );
				label.Appearance.BackColor = Color.White;
				form.Controls.Add( label );

				using ( Bitmap bitmap = new Bitmap( label.Width, label.Height ) )
				{
					label.DrawToBitmap( bitmap, new Rectangle( Point.Empty, bitmap.Size ) );

					// The text sits at the top left, as the label's default alignment puts it.
					int text = 0;
					for ( int x = 0; x < 60; x++ )
						for ( int y = 0; y < 15; y++ )
							if ( bitmap.GetPixel( x, y ).GetBrightness() < 0.4f )
								text++;
					Assert.True( text > 10, "no text pixels: " + text );
					Assert.Equal( Color.White.ToArgb(), bitmap.GetPixel( 110, 25 ).ToArgb() );
				}
			}
		}

		private static void Pump( int milliseconds )
		{
			DateTime end = DateTime.Now.AddMilliseconds( milliseconds );
			while ( DateTime.Now < end )
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep( 10 );
			}
		}
	}
}
