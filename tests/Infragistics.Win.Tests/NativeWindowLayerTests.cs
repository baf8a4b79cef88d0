/*
 * Each test drives a real WinForms form or control and reads the results back through
 * NativeWindowMethods: style and extended-style bits, the window rectangle, visibility, a system
 * command, message delivery, and the failure values from graphics, hook, composition and theme
 * calls. Most tests return at once when IsWin32Available is true, so their checks run only where
 * the managed path is taken. The handle-recreation test and the bit-helper test run in either
 * case.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Xunit;

namespace Infragistics.Win.Tests
{
	// The Win32 layer where the Windows libraries are missing: window queries and commands go
	// through WinForms, what has no managed counterpart fails as a failed Windows call does.
	public class NativeWindowLayerTests
	{
		[Fact]
		public void WindowStyles_AreReadFromTheForm()
		{
			// With the native libraries present, the calls go to Windows and these expectations
			// about the managed mapping do not apply, so the test does nothing.
			if ( NativeWindowMethods.IsWin32Available )
				return;

			using ( Form form = new Form() )
			{
				form.FormBorderStyle = FormBorderStyle.FixedSingle;
				form.MaximizeBox = false;
				// The handle is created without showing the form, which is why the visibility
				// check below expects false.
				form.CreateControl();
				IntPtr handle = form.Handle;

				IntPtr style = NativeWindowMethods.GetWindowLong( handle, NativeWindowMethods.GWL_STYLE );
				Assert.True( NativeWindowMethods.AreBitsPresent( style, NativeWindowMethods.WS_CAPTION | NativeWindowMethods.WS_SYSMENU ) );
				Assert.False( NativeWindowMethods.AreBitsPresent( style, NativeWindowMethods.WS_MAXIMIZEBOX ) );
				Assert.False( NativeWindowMethods.AreBitsPresent( style, NativeWindowMethods.WS_THICKFRAME ) );
				Assert.False( NativeWindowMethods.IsWindowVisibleApi( handle ) );

				// TopMost is set after the handle exists, so the extended style read back must
				// reflect the form's current state rather than its state at creation.
				form.TopMost = true;
				Assert.True( NativeWindowMethods.AreBitsPresent( NativeWindowMethods.GetWindowLong( handle, NativeWindowMethods.GWL_EXSTYLE ), NativeWindowMethods.WS_EX_TOPMOST ) );

				// SWP_NOZORDER with a zero insert-after handle only moves and sizes the window;
				// RECT.Rect must then give left 30, top 40, width 200 and height 100 exactly.
				NativeWindowMethods.SetWindowPos( handle, IntPtr.Zero, 30, 40, 200, 100, NativeWindowMethods.SWP_NOZORDER );
				NativeWindowMethods.RECT rect = new NativeWindowMethods.RECT();
				Assert.True( NativeWindowMethods.GetWindowRect( handle, ref rect ) );
				Assert.Equal( new Rectangle( 30, 40, 200, 100 ), rect.Rect );
			}
		}

		[Fact]
		public void SystemCommands_AreCarriedOutOnTheForm()
		{
			if ( NativeWindowMethods.IsWin32Available )
				return;

			// There is no using block here because the close command itself ends the form; the
			// FormClosed handler sets the flag checked below.
			Form form = new Form();
			bool closed = false;
			form.FormClosed += delegate { closed = true; };
			form.Show();

			// The assertion straight after the send relies on the command having run before
			// SendMessageApi returns.
			NativeWindowMethods.SendMessageApi( form.Handle, NativeWindowMethods.WM_SYSCOMMAND, new IntPtr( NativeWindowMethods.SC_CLOSE ), IntPtr.Zero );
			Assert.True( closed );
		}

		private class MessageCounter : Control
		{
			internal int Custom;

			protected override void WndProc( ref Message m )
			{
				// Message 0x8001 is answered here and never reaches the base procedure; the count
				// shows the message arrived, and the result 42 shows the answer came back to the
				// sender.
				if ( m.Msg == 0x8001 )
				{
					this.Custom++;
					m.Result = new IntPtr( 42 );
					return;
				}

				base.WndProc( ref m );
			}
		}

		[Fact]
		public void Messages_ReachTheControlsWindowProcedure()
		{
			if ( NativeWindowMethods.IsWin32Available )
				return;

			using ( MessageCounter control = new MessageCounter() )
			{
				control.CreateControl();
				Assert.Equal( new IntPtr( 42 ), NativeWindowMethods.SendMessage( control.Handle, 0x8001, IntPtr.Zero, IntPtr.Zero ) );
				Assert.Equal( 1, control.Custom );

				// No window: nothing is sent and the answer is zero.
				Assert.Equal( IntPtr.Zero, NativeWindowMethods.SendMessage( new IntPtr( 12345 ), 0x8001, IntPtr.Zero, IntPtr.Zero ) );
			}
		}

		private class Recreated : UltraActivityIndicator.UltraActivityIndicator
		{
			public void Recreate() { this.RecreateHandle(); }
		}

		[Fact]
		public void AutomationWindow_FollowsARecreatedHandle()
		{
			using ( Recreated control = new Recreated() )
			{
				control.CreateControl();
				control.Recreate();

				// The automation NativeWindow is a private field of the base class, so it is read
				// by reflection. After RecreateHandle it must be attached to the new handle.
				NativeWindow window = (NativeWindow)typeof( UltraControlBase ).GetField( "nativeWindow",
					System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance ).GetValue( control );
				Assert.Equal( control.Handle, window.Handle );
			}
		}

		[Fact]
		public void GdiThemesHooksAndComposition_ReportFailure()
		{
			if ( NativeWindowMethods.IsWin32Available )
				return;

			Assert.Equal( IntPtr.Zero, NativeWindowMethods.GetDC( IntPtr.Zero ) );
			Assert.Equal( IntPtr.Zero, NativeWindowMethods.CreateCompatibleDC( IntPtr.Zero ) );
			Assert.False( NativeWindowMethods.BitBltApi( IntPtr.Zero, 0, 0, 1, 1, IntPtr.Zero, 0, 0, NativeWindowMethods.SRCCOPY ) );
			Assert.Equal( IntPtr.Zero, NativeWindowMethods.SetWindowsHookEx( NativeWindowMethods.WH_CALLWNDPROC, new NativeWindowMethods.HookProc( delegate { return IntPtr.Zero; } ), IntPtr.Zero, 0 ) );
			Assert.False( NativeWindowMethods.IsDWMCompositionEnabled );
			Assert.False( XPThemes.ThemesSupported );
			Assert.False( XPThemes.IsThemeActive );
			// Unlike the calls above, the DPI query must still return a positive value even with
			// no device context.
			Assert.True( NativeWindowMethods.GetDeviceCaps( IntPtr.Zero, NativeWindowMethods.LOGPIXELSX ) > 0 );
		}

		[Fact]
		public void StyleBits_AreAddedRemovedAndFound()
		{
			// Starting from WS_VISIBLE | WS_CAPTION: removing WS_CAPTION leaves only WS_VISIBLE,
			// FindBitsInType returns the WS_CAPTION part of the WS_CAPTION | WS_BORDER mask, and
			// adding WS_CAPTION back gives the starting value again.
			IntPtr style = new IntPtr( NativeWindowMethods.WS_VISIBLE | NativeWindowMethods.WS_CAPTION );

			IntPtr without = NativeWindowMethods.RemoveBits( style, NativeWindowMethods.WS_CAPTION );
			Assert.Equal( NativeWindowMethods.WS_VISIBLE, (int)without.ToInt64() );
			Assert.Equal( (long)NativeWindowMethods.WS_CAPTION, NativeWindowMethods.FindBitsInType( style, NativeWindowMethods.WS_CAPTION | NativeWindowMethods.WS_BORDER ) );
			Assert.Equal( style, NativeWindowMethods.AddBits( without, NativeWindowMethods.WS_CAPTION ) );
			// EncodeSize puts the width in the low 16 bits and the height in the high 16 bits, so
			// width 10 and height 20 give (20 << 16) | 10 = 1310730.
			Assert.Equal( new IntPtr( ( 20 << 16 ) | 10 ), NativeWindowMethods.EncodeSize( new Size( 10, 20 ) ) );
		}
	}
}
