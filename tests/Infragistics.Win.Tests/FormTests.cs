/*
 * Shows a real form on the X display and drives a scroll bar through it. A click is injected by
 * moving and pressing the pointer through XTEST, and a key press is sent as a window message.
 * Painting is checked by counting Paint events and by looking for more than one color in a
 * rendered bitmap. Further facts render the image-based view styles in both orientations and turn
 * off zooming after a zoom is set. They also push a form manager into a rounded-style state
 * through private fields before switching it back, and set an MDI child manager twice. Click needs
 * the control shown and its handle created, since it maps the point to screen coordinates.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinForm;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Infragistics.Win.Tests
{
	// A form holding a control of the suite shows, takes a mouse click and a key press, and draws.
	public class FormTests
	{
		// The click goes through the X server (its XTEST extension), as a user's does: the
		// controls read the live button state, which a sent message alone leaves up.
		[DllImport( "libX11.so.6" )]
		private static extern IntPtr XOpenDisplay( IntPtr name );

		/// <summary>
		/// Sends the queued fake events to the server now, so they are there before the message
		/// pump runs.
		/// </summary>
		[DllImport( "libX11.so.6" )]
		private static extern int XFlush( IntPtr display );

		[DllImport( "libX11.so.6" )]
		private static extern int XCloseDisplay( IntPtr display );

		[DllImport( "libXtst.so.6" )]
		private static extern int XTestFakeMotionEvent( IntPtr display, int screen, int x, int y, UIntPtr delay );

		[DllImport( "libXtst.so.6" )]
		private static extern int XTestFakeButtonEvent( IntPtr display, uint button, bool press, UIntPtr delay );

		/// <summary>
		/// The point is in the control's client coordinates. The button stays pressed while
		/// messages are pumped, until done returns true or 5 seconds pass, so a control that acts
		/// while the button is down can see it. On a timeout the release still happens, and the
		/// caller's assert reports the miss.
		/// </summary>
		private static void Click( Control control, Point point, Func<bool> done )
		{
			IntPtr display = XOpenDisplay( IntPtr.Zero );
			Point screen = control.PointToScreen( point );

			try
			{
				// Screen -1 tells XTEST to use the screen the pointer is currently on.
				XTestFakeMotionEvent( display, -1, screen.X, screen.Y, UIntPtr.Zero );
				XTestFakeButtonEvent( display, 1, true, UIntPtr.Zero );
				XFlush( display );

				for ( DateTime end = DateTime.Now.AddSeconds( 5 ); !done() && DateTime.Now < end; )
					Application.DoEvents();

				XTestFakeButtonEvent( display, 1, false, UIntPtr.Zero );
				XFlush( display );
				Application.DoEvents();
			}
			finally
			{
				// Runs even if one of the calls throws, so the display connection is always
				// closed.
				XCloseDisplay( display );
			}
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
				Click( scrollBar, new Point( scrollBar.Width - 5, scrollBar.Height / 2 ), () => scrollBar.Value != 0 );
				// A click on the right arrow is expected to move the value from 0 to exactly 1,
				// not to repeat while the button is held.
				Assert.Equal( 1, scrollBar.Value );

				// The End key moves it to the end.
				scrollBar.Focus();
				// The key goes straight to the handle as WM_KEYDOWN, not through XTEST.
				NativeWindowMethods.SendMessage( scrollBar.Handle, NativeWindowMethods.WM_KEYDOWN, new IntPtr( (int)Keys.End ), IntPtr.Zero );
				Application.DoEvents();
				// The target is read from the control's MaximumDragValue, not taken as the 100
				// passed to Initialize.
				Assert.Equal( scrollBar.MaximumDragValue, scrollBar.Value );

				// Invalidate followed by Update paints at once, so the Paint handler has run
				// before the count is checked.
				scrollBar.Invalidate();
				scrollBar.Update();
				Assert.True( paints > 0 );

				using ( Bitmap bitmap = new Bitmap( scrollBar.Width, scrollBar.Height ) )
				{
					scrollBar.DrawToBitmap( bitmap, new Rectangle( Point.Empty, bitmap.Size ) );
					Color first = bitmap.GetPixel( 0, 0 );
					bool varied = false;

					// Any pixel that differs from the top-left one shows the bar drew more than a
					// flat fill. Both loops stop at the first difference.
					for ( int x = 0; x < bitmap.Width && !varied; x++ )
						for ( int y = 0; y < bitmap.Height && !varied; y++ )
							varied = bitmap.GetPixel( x, y ) != first;

					Assert.True( varied );
				}
			}
		}

		// The styles whose thumb or grip is drawn from an image the assembly carries draw it, each
		// way round.
		[Fact]
		public void ScrollBarStylesWithThumbImages_Draw()
		{
			// Five styles times two orientations gives ten renders. The fact has no assert, so it
			// passes when none of them throws.
			ScrollBarViewStyle[] styles = { ScrollBarViewStyle.Office2007, ScrollBarViewStyle.ScenicRibbon, ScrollBarViewStyle.Office2010, ScrollBarViewStyle.Office2013, ScrollBarViewStyle.WindowsVista };

			using ( Form form = new Form() )
			{
				form.Show();
				foreach ( ScrollBarViewStyle style in styles )
					foreach ( Orientation orientation in new Orientation[] { Orientation.Horizontal, Orientation.Vertical } )
						using ( UltraScrollBar scrollBar = new UltraScrollBar() )
						using ( Bitmap bitmap = new Bitmap( 100, 100 ) )
						{
							scrollBar.Orientation = orientation;
							scrollBar.ScrollBarInfo.ViewStyle = style;
							scrollBar.SetBounds( 0, 0, 100, 100 );
							scrollBar.Initialize( 0, 100, 1, 10 );
							// Each bar is on the shown form when it renders and is disposed at the
							// end of its own pass.
							form.Controls.Add( scrollBar );
							scrollBar.DrawToBitmap( bitmap, new Rectangle( Point.Empty, bitmap.Size ) );
						}
			}
		}

		[Fact]
		public void ZoomedControl_TurnedToNoZooming_DrawsUnzoomed()
		{
			using ( Form form = new Form() )
			{
				UltraScrollBar scrollBar = new UltraScrollBar();
				form.Controls.Add( scrollBar );
				form.Show();
				// The zoom is set to 2 first and zoom support turned off afterwards. The main
				// element must then report 1, not the 2 it was given.
				scrollBar.ZoomFactor = 2f;

				scrollBar.SupportsZooming = false;

				Assert.Equal( 1f, ( (IUltraControlElement)scrollBar ).MainUIElement.ZoomFactor );
			}
		}

		[Fact]
		public void FormManager_BackToStandard_AfterTheRoundedFormIsGone_DoesNotThrow()
		{
			using ( Form form = new Form() )
			using ( UltraFormManager manager = new UltraFormManager() )
			{
				manager.Form = form;
				form.Show();

				// a rounded style was applied to a form that has since been collected
				BindingFlags field = BindingFlags.Instance | BindingFlags.NonPublic;
				// These fields are reached by name. If a name does not match a field, GetField
				// returns null and the SetValue call throws before the real check is reached.
				typeof( UltraFormManager ).GetField( "currentFormDisplayStyle", field ).SetValue( manager, FormDisplayStyle.RoundedSizable );
				// A WeakReference to null stands for a form that has already been collected.
				typeof( UltraFormManager ).GetField( "formDisplayStyleForm", field ).SetValue( manager, new WeakReference( null ) );

				// Nothing is asserted: the fact only requires that switching back to Standard from
				// that state does not throw.
				manager.FormStyleSettings.FormDisplayStyle = FormDisplayStyle.Standard;
			}
		}

		[Fact]
		public void FormManager_TheActiveMdiChildManagerSetAgain_KeepsItsParent()
		{
			using ( Form parent = new Form { IsMdiContainer = true } )
			using ( Form child = new Form { MdiParent = parent } )
			using ( UltraFormManager parentManager = new UltraFormManager { Form = parent } )
			using ( UltraFormManager childManager = new UltraFormManager { Form = child } )
			{
				parent.Show();
				child.Show();

				parentManager.ActiveMdiChildManager = childManager;
				// The second assignment repeats the first. Afterwards the child must still report
				// the parent manager.
				parentManager.ActiveMdiChildManager = childManager;

				Assert.Same( parentManager, childManager.MdiParentManagerInternal );
			}
		}
	}
}
