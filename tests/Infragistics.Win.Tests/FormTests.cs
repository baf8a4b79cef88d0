using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Xunit;

namespace Infragistics.Win.Tests
{
	// A form holding a control of the suite shows, takes a mouse click and a key press, and draws.
	public class FormTests
	{
		private static IntPtr MakeLParam( int x, int y )
		{
			return new IntPtr( ( y << 16 ) | ( x & 0xFFFF ) );
		}

		[Fact]
		public void ScrollBarOnAForm_ShowsTakesAClickAndAKey_AndDraws()
		{
			using ( Form form = new Form() )
			{
				form.ClientSize = new Size( 320, 80 );
				UltraScrollBar scrollBar = new UltraScrollBar();
				scrollBar.Orientation = Orientation.Horizontal;
				scrollBar.SetBounds( 10, 10, 300, 20 );
				scrollBar.Initialize( 0, 100, 1, 10 );
				form.Controls.Add( scrollBar );

				int paints = 0;
				scrollBar.Paint += delegate { paints++; };

				form.Show();
				Application.DoEvents();
				Assert.True( scrollBar.Visible && scrollBar.IsHandleCreated );

				// A click on the right arrow button moves the value one small change on.
				IntPtr point = MakeLParam( scrollBar.Width - 5, scrollBar.Height / 2 );
				NativeWindowMethods.SendMessage( scrollBar.Handle, NativeWindowMethods.WM_LBUTTONDOWN, new IntPtr( NativeWindowMethods.MK_LBUTTON ), point );
				NativeWindowMethods.SendMessage( scrollBar.Handle, NativeWindowMethods.WM_LBUTTONUP, IntPtr.Zero, point );
				Application.DoEvents();
				Assert.Equal( 1, scrollBar.Value );

				// The End key moves it to the end.
				scrollBar.Focus();
				NativeWindowMethods.SendMessage( scrollBar.Handle, NativeWindowMethods.WM_KEYDOWN, new IntPtr( (int)Keys.End ), IntPtr.Zero );
				Application.DoEvents();
				Assert.Equal( scrollBar.MaximumDragValue, scrollBar.Value );

				scrollBar.Invalidate();
				scrollBar.Update();
				Assert.True( paints > 0 );

				using ( Bitmap bitmap = new Bitmap( scrollBar.Width, scrollBar.Height ) )
				{
					scrollBar.DrawToBitmap( bitmap, new Rectangle( Point.Empty, bitmap.Size ) );
					Color first = bitmap.GetPixel( 0, 0 );
					bool varied = false;

					for ( int x = 0; x < bitmap.Width && !varied; x++ )
						for ( int y = 0; y < bitmap.Height && !varied; y++ )
							varied = bitmap.GetPixel( x, y ) != first;

					Assert.True( varied );
				}
			}
		}
	}
}
