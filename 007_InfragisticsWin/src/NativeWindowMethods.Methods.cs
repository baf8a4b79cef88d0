/*
 * Gives each window, GDI, menu, hook, caret, IME and library call of this class one managed entry
 * point that tests IsWin32Available first. When it is true the call goes to the matching DllImport
 * at the end of the file, choosing the 32 or 64 bit export where they differ; when false the
 * wrapper either rebuilds the answer from the WinForms Control that ControlFromHandle finds for
 * the handle, or returns a neutral value such as a zero handle, false, 0 or E_FAIL that callers
 * take as failure. Many Api-suffixed methods only forward to the plain overload, so both names
 * behave alike. The bit helpers in the middle pack and unpack the 16 and 32 bit values that window
 * messages and styles use.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Infragistics.Win
{
	// The methods of NativeWindowMethods; see the top of NativeWindowMethods.cs for how they
	// behave where the Windows libraries are missing.
	internal static partial class NativeWindowMethods
	{
		#region Managed helpers

		/// <summary>
		/// Every emulated branch starts here: a zero handle gives null, otherwise the control that
		/// owns the handle, or else the one Control.FromChildHandle finds, which also matches a
		/// handle of a child window inside a control. A handle no WinForms control knows gives
		/// null, and each caller then returns its failure value.
		/// </summary>
		private static Control ControlFromHandle( IntPtr hWnd )
		{
			if ( hWnd == IntPtr.Zero )
				return null;

			return Control.FromHandle( hWnd ) ?? Control.FromChildHandle( hWnd );
		}

		// The window style a control has, worked out from its WinForms properties.
		private static int StyleFromControl( Control control )
		{
			int style = 0;

			// WS_VISIBLE follows Control.Visible, which is false while any parent is hidden.
			if ( control.Visible )
				style |= WS_VISIBLE;

			Form form = control as Form;

			// WS_CHILD goes to any control other than a top-level form, but only while it has a
			// parent; a top-level form, or an unparented control, reports no WS_CHILD.
			if ( form == null || form.TopLevel == false )
			{
				if ( control.Parent != null )
					style |= WS_CHILD;
			}

			if ( form != null )
			{
				// Any border style but None counts as a caption, so FixedSingle gives WS_CAPTION
				// without WS_THICKFRAME, while Sizable and SizableToolWindow add the thick frame.
				if ( form.FormBorderStyle != FormBorderStyle.None )
					style |= WS_CAPTION;

				if ( form.FormBorderStyle == FormBorderStyle.Sizable || form.FormBorderStyle == FormBorderStyle.SizableToolWindow )
					style |= WS_THICKFRAME;

				// The system menu and the minimize and maximize boxes are reported only together
				// with a control box and a border, so a borderless form reports none of them
				// whatever MinimizeBox and MaximizeBox say.
				if ( form.ControlBox && form.FormBorderStyle != FormBorderStyle.None )
				{
					style |= WS_SYSMENU;

					if ( form.MinimizeBox )
						style |= WS_MINIMIZEBOX;

					if ( form.MaximizeBox )
						style |= WS_MAXIMIZEBOX;
				}
			}

			ScrollableControl scrollable = control as ScrollableControl;

			// Scroll bar bits come only from an AutoScroll control, one bit for each scroll bar
			// visible at the moment.
			if ( scrollable != null && scrollable.AutoScroll )
			{
				if ( scrollable.HorizontalScroll.Visible )
					style |= WS_HSCROLL;

				if ( scrollable.VerticalScroll.Visible )
					style |= WS_VSCROLL;
			}

			return style;
		}

		private static int ExStyleFromControl( Control control )
		{
			// Only a form gets extended bits; for any other control the result is 0.
			int exStyle = 0;
			Form form = control as Form;

			if ( form != null )
			{
				if ( form.TopMost )
					exStyle |= WS_EX_TOPMOST;

				if ( form.IsMdiChild )
					exStyle |= WS_EX_MDICHILD;

				// Any opacity below 1 is reported as layered: 0.9 sets WS_EX_LAYERED, 1.0 does
				// not.
				if ( form.Opacity < 1d )
					exStyle |= WS_EX_LAYERED;
			}

			return exStyle;
		}

		/// <summary>
		/// Emulates GetWindowLong for GWL_STYLE, GWL_EXSTYLE and GWL_HWNDPARENT only; any other
		/// index, or a handle without a control, gives IntPtr.Zero.
		/// </summary>
		private static IntPtr WindowLongFromControl( IntPtr hWnd, int index )
		{
			Control control = ControlFromHandle( hWnd );

			if ( control == null )
				return IntPtr.Zero;

			switch ( index )
			{
				case GWL_STYLE:
					return new IntPtr( StyleFromControl( control ) );
				case GWL_EXSTYLE:
					return new IntPtr( ExStyleFromControl( control ) );
				case GWL_HWNDPARENT:
					Form form = control as Form;
					// A form's Owner is preferred to its Parent; any other control reports its
					// Parent.
					Control owner = form != null && form.Owner != null ? (Control)form.Owner : control.Parent;
					// The handle is read only once created, so asking for the owner does not
					// create its window; an owner without a handle gives zero.
					return owner != null && owner.IsHandleCreated ? owner.Handle : IntPtr.Zero;
			}

			return IntPtr.Zero;
		}

		// Delivers a message to the control's own window procedure, as Windows does for a window
		// of this process; the system commands that DefWindowProc carries out are done on the form.
		private static IntPtr SendMessageToControl( IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam )
		{
			Control control = ControlFromHandle( hWnd );

			if ( control == null )
				return IntPtr.Zero;

			// System commands sent to a form are carried out with the WinForms calls for closing,
			// minimizing, maximizing and restoring; other commands, and WM_SYSCOMMAND to a
			// non-form, fall through to the message handling below.
			if ( msg == WM_SYSCOMMAND && control is Form )
			{
				Form form = (Form)control;

				// The low four bits of wParam are masked off, as Windows uses them internally, so
				// SC_CLOSE with any of those bits set still closes; reading it as 64 bits keeps
				// the value intact on a 64-bit process.
				switch ( (int)( wParam.ToInt64() & 0xFFF0 ) )
				{
					case SC_CLOSE:
						form.Close();
						return IntPtr.Zero;
					case SC_MINIMIZE:
						form.WindowState = FormWindowState.Minimized;
						return IntPtr.Zero;
					case SC_MAXIMIZE:
						form.WindowState = FormWindowState.Maximized;
						return IntPtr.Zero;
					case SC_RESTORE:
						form.WindowState = FormWindowState.Normal;
						return IntPtr.Zero;
				}
			}

			// WM_SETREDRAW is not passed on: turning drawing back on repaints the control and its
			// children, turning it off does nothing, and zero is returned either way.
			if ( msg == WM_SETREDRAW )
			{
				if ( wParam != IntPtr.Zero )
					control.Invalidate( true );

				return IntPtr.Zero;
			}

			// Any other message is built into a Message and given to the control's WindowTarget,
			// so it runs through the control's own message handling; the Result the handler set is
			// then returned.
			Message message = Message.Create( hWnd, msg, wParam, lParam );

			try
			{
				control.WindowTarget.OnMessage( ref message );
			}
			catch ( Exception )
			{
				// A message the control's window procedure cannot take on this platform is
				// dropped, as Windows drops a message to a window that does not handle it.
				return IntPtr.Zero;
			}

			return message.Result;
		}

		// The color the graphics' device shows for the color, without its alpha. Off Windows the
		// runtime's Graphics.GetNearestColor answers transparent black whatever the color, and the
		// true-color displays there show every color as it is.
		internal static Color GetNearestColor( Graphics graphics, Color color )
		{
			// FromArgb(255, color) keeps the red, green and blue and sets alpha to 255, so a
			// half-transparent red comes back as opaque red.
			if ( !IsWin32Available )
				return Color.FromArgb( 255, color );

			return graphics.GetNearestColor( color );
		}

		#endregion // Managed helpers

		#region Style bits

		/// <summary>
		/// True only if every bit of the mask is set: value 0x0C with bits 0x04 gives true, with
		/// bits 0x05 false because 0x01 is clear.
		/// </summary>
		internal static bool AreBitsPresent( IntPtr value, int bits )
		{
			return ( value.ToInt64() & bits ) == bits;
		}

		internal static bool AreBitsPresent( int value, int bits )
		{
			return ( value & bits ) == bits;
		}

		/// <summary>
		/// The mask goes through uint so a negative int mask is not sign-extended on 64-bit: bits
		/// 0x80000000 sets only that bit, not the upper 32 bits as well.
		/// </summary>
		internal static IntPtr AddBits( IntPtr value, int bits )
		{
			return new IntPtr( value.ToInt64() | (uint)bits );
		}

		internal static IntPtr RemoveBits( IntPtr value, int bits )
		{
			// ~(long)(uint)bits has its upper 32 bits set, so only the mask's own bits are cleared
			// and any upper bits of a 64-bit value are kept.
			return new IntPtr( value.ToInt64() & ~(long)(uint)bits );
		}

		internal static long FindBitsInType( IntPtr value, int bits )
		{
			// Returns the masked bits themselves rather than a bool; zero when none of them is
			// set.
			return value.ToInt64() & (uint)bits;
		}

		internal static int LoWord( int value )
		{
			// The short cast makes the result signed, so a packed coordinate of 0xFFFF reads as
			// -1, not 65535.
			return (short)( value & 0xFFFF );
		}

		internal static int HiWord( int value )
		{
			// Shifts the high half down, masks it and makes it signed as well: for 0xFFFE0003
			// HiWord gives -2 and LoWord 3.
			return (short)( ( value >> 16 ) & 0xFFFF );
		}

		internal static int MakeLong( int low, int high )
		{
			// The low value is cut to 16 bits so a negative low does not fill the high half:
			// MakeLong(-1, 2) is 0x0002FFFF, 196607.
			return ( high << 16 ) | ( low & 0xFFFF );
		}

		internal static IntPtr EncodeSize( Size size )
		{
			// Width goes in the low half and height in the high half: Size(800, 600) becomes 600 *
			// 65536 + 800 = 39322400.
			return new IntPtr( MakeLong( size.Width, size.Height ) );
		}

		#endregion // Style bits

		#region Window longs and styles

		internal static IntPtr GetWindowLong( IntPtr hWnd, int index )
		{
			// Off Windows the long is rebuilt from the control's properties.
			if ( !IsWin32Available )
				return WindowLongFromControl( hWnd, index );

			// A 64-bit process (IntPtr.Size 8) calls GetWindowLongPtr, which 32-bit user32 does
			// not export, so a 32-bit process calls GetWindowLong instead.
			return IntPtr.Size == 8 ? GetWindowLongPtr64( hWnd, index ) : GetWindowLong32( hWnd, index );
		}

		internal static IntPtr SetWindowLong( IntPtr hWnd, int index, int value )
		{
			// new IntPtr(int) sign-extends, so on 64-bit a style with the top bit set keeps it as
			// a negative value.
			return SetWindowLong( hWnd, index, new IntPtr( value ) );
		}

		internal static IntPtr SetWindowLong( IntPtr hWnd, int index, IntPtr value )
		{
			// Off Windows no long is stored; the value read before the change is returned, as
			// SetWindowLong returns the previous value.
			if ( !IsWin32Available )
			{
				IntPtr previous = WindowLongFromControl( hWnd, index );

				// The owner is the one window long WinForms can change for us.
				if ( index == GWL_HWNDPARENT )
				{
					Form form = ControlFromHandle( hWnd ) as Form;

					// Only a top-level form takes an owner; a value that is not a form's handle,
					// or zero, clears the owner.
					if ( form != null && form.TopLevel )
						form.Owner = ControlFromHandle( value ) as Form;
				}

				return previous;
			}

			// The same 32 or 64 bit export choice as in GetWindowLong.
			return IntPtr.Size == 8 ? SetWindowLongPtr64( hWnd, index, value ) : SetWindowLong32( hWnd, index, value );
		}

		internal static WindowStyle GetWindowStyle( IntPtr hWnd )
		{
			// The (uint) cast keeps only the low 32 bits of the long read through GetWindowLong.
			return (WindowStyle)(uint)GetWindowLong( hWnd, GWL_STYLE ).ToInt64();
		}

		/// <summary>
		/// Adds and removes style bits of the window and returns the style it had before.
		/// </summary>
		internal static WindowStyle UpdateWindowStyle( IntPtr hWnd, WindowStyle stylesToAdd, WindowStyle stylesToRemove )
		{
			WindowStyle original = GetWindowStyle( hWnd );
			// Bits are added before they are removed, so a bit in both arguments ends cleared:
			// original 0x3, add 0x4, remove 0x5 gives 0x2.
			WindowStyle style = ( original | stylesToAdd ) & ~stylesToRemove;

			// The style is written only when it changed, so a call that changes nothing writes
			// nothing.
			if ( style != original )
				SetWindowLong( hWnd, GWL_STYLE, new IntPtr( (int)style ) );

			return original;
		}

		/// <summary>
		/// Adds and removes extended style bits of the window and returns the style it had before.
		/// </summary>
		internal static WindowStyleEx UpdateWindowStyleEx( IntPtr hWnd, WindowStyleEx stylesToAdd, WindowStyleEx stylesToRemove )
		{
			// The same add-then-remove rule for the extended style, read as its low 32 bits.
			WindowStyleEx original = (WindowStyleEx)(uint)GetWindowLong( hWnd, GWL_EXSTYLE ).ToInt64();
			WindowStyleEx style = ( original | stylesToAdd ) & ~stylesToRemove;

			if ( style != original )
				SetWindowLong( hWnd, GWL_EXSTYLE, new IntPtr( (int)style ) );

			return original;
		}

		internal static bool AdjustWindowRectEx( ref RECT rect, int style, bool menu, int exStyle )
		{
			if ( !IsWin32Available )
			{
				// The frame a window of that style gets: caption above, sizing border around.
				Size border = ( style & WS_THICKFRAME ) != 0 ? SystemInformation.FrameBorderSize
					: ( style & WS_BORDER ) != 0 ? SystemInformation.BorderSize : Size.Empty;
				// WS_CAPTION is two bits, border and dialog frame, so the caption height is added
				// only when both are set; WS_BORDER alone gives the thin border and no caption.
				int caption = ( style & WS_CAPTION ) == WS_CAPTION ? SystemInformation.CaptionHeight : 0;

				if ( menu )
					caption += SystemInformation.MenuHeight;

				if ( ( exStyle & WS_EX_CLIENTEDGE ) != 0 )
					border += SystemInformation.Border3DSize;

				// The client rectangle grows outward: with a 4 by 4 sizing frame and a 23 pixel
				// caption, client (0, 0, 200, 100) becomes window (-4, -27, 204, 104).
				rect.left -= border.Width;
				rect.right += border.Width;
				rect.top -= border.Height + caption;
				rect.bottom += border.Height;
				return true;
			}

			return AdjustWindowRectExNative( ref rect, style, menu, exStyle );
		}

		internal static bool AdjustWindowRectEx( ref RECT rect, WindowStyle style, bool menu, WindowStyleEx exStyle )
		{
			// Casts both enum styles to int and takes the same path as the int overload.
			return AdjustWindowRectEx( ref rect, (int)style, menu, (int)exStyle );
		}

		internal static bool AdjustWindowRectExApi( ref RECT rect, int style, bool menu, int exStyle )
		{
			return AdjustWindowRectEx( ref rect, style, menu, exStyle );
		}

		#endregion // Window longs and styles

		#region Window queries

		internal static FormWindowState GetWindowState( Form form )
		{
			// A null form counts as Normal.
			if ( form == null )
				return FormWindowState.Normal;

			// Without Windows, or before the form has a handle, the WinForms WindowState is used.
			if ( !IsWin32Available || !form.IsHandleCreated )
				return form.WindowState;

			// Otherwise the window itself is asked, minimized first, then maximized.
			if ( IsIconic( form.Handle ) )
				return FormWindowState.Minimized;

			if ( IsZoomed( form.Handle ) )
				return FormWindowState.Maximized;

			return FormWindowState.Normal;
		}

		internal static bool GetWindowRect( IntPtr hWnd, ref RECT rect )
		{
			if ( !IsWin32Available )
			{
				Control control = ControlFromHandle( hWnd );

				if ( control == null )
					return false;

				// A child's Bounds are in its parent's client coordinates and are turned into
				// screen coordinates; a control without a parent is taken as already in screen
				// coordinates.
				Rectangle bounds = control.Parent != null
					? control.Parent.RectangleToScreen( control.Bounds )
					: control.Bounds;
				rect = new RECT( bounds );
				return true;
			}

			return GetWindowRectNative( hWnd, ref rect );
		}

		internal static bool GetClientRect( HandleRef hWnd, ref RECT rect )
		{
			if ( !IsWin32Available )
			{
				Control control = ControlFromHandle( hWnd.Handle );

				if ( control == null )
					return false;

				// ClientRectangle starts at (0, 0), like the client rectangle Windows gives.
				rect = new RECT( control.ClientRectangle );
				return true;
			}

			return GetClientRectNative( hWnd, ref rect );
		}

		internal static bool GetWindowInfo( IntPtr hWnd, ref WINDOWINFO info )
		{
			if ( !IsWin32Available )
			{
				Control control = ControlFromHandle( hWnd );

				// The window rectangle comes from the emulated GetWindowRect; if that fails
				// nothing else is filled.
				if ( control == null || !GetWindowRect( hWnd, ref info.rcWindow ) )
					return false;

				// The client rectangle is given in screen coordinates and the styles come from the
				// same helpers as GetWindowLong, so both calls agree; other WINDOWINFO fields stay
				// as the caller passed them.
				info.rcClient = new RECT( control.RectangleToScreen( control.ClientRectangle ) );
				info.dwStyle = StyleFromControl( control );
				info.dwExStyle = ExStyleFromControl( control );
				return true;
			}

			return GetWindowInfoNative( hWnd, ref info );
		}

		internal static IntPtr GetParentApi( IntPtr hWnd )
		{
			if ( !IsWin32Available )
			{
				Control control = ControlFromHandle( hWnd );

				if ( control == null )
					return IntPtr.Zero;

				Control parent = control.Parent;

				// A form without a parent reports its Owner, so an owned top-level form still has
				// a parent handle; an unowned one gives zero.
				if ( parent == null && control is Form )
					parent = ( (Form)control ).Owner;

				return parent != null && parent.IsHandleCreated ? parent.Handle : IntPtr.Zero;
			}

			return GetParent( hWnd );
		}

		internal static IntPtr GetAncestorApi( IntPtr hWnd, int flags )
		{
			if ( !IsWin32Available )
			{
				Control control = ControlFromHandle( hWnd );

				if ( control == null )
					return IntPtr.Zero;

				// GA_PARENT (1) is the parent; GA_ROOT (2) and GA_ROOTOWNER (3) the top level window.
				if ( flags == 1 )
					return GetParentApi( hWnd );

				// Any flag other than 1 is handled as the top-level control, which for a top-level
				// form is the form itself.
				Control top = control.TopLevelControl ?? control;

				if ( flags == 3 )
				{
					// For GA_ROOTOWNER the owner chain is followed up to the form that has no
					// owner: form C owned by B owned by A gives A.
					while ( top is Form && ( (Form)top ).Owner != null )
						top = ( (Form)top ).Owner;
				}

				return top.Handle;
			}

			return GetAncestor( hWnd, flags );
		}

		internal static IntPtr GetWindow( IntPtr hWnd, int command )
		{
			if ( !IsWin32Available )
			{
				Control control = ControlFromHandle( hWnd );

				if ( control == null )
					return IntPtr.Zero;

				switch ( command )
				{
					case 3:	// GW_HWNDPREV: the sibling above in the z-order
						{
							Control parent = control.Parent;

							if ( parent == null )
								return IntPtr.Zero;

							// WinForms keeps the child at index 0 at the top of the z-order, so
							// the sibling above is at index - 1; the topmost child, index 0, gives
							// zero.
							int index = parent.Controls.GetChildIndex( control );
							return index > 0 ? parent.Controls[ index - 1 ].Handle : IntPtr.Zero;
						}
					case 4:	// GW_OWNER
						{
							Form form = control as Form;
							return form != null && form.Owner != null ? form.Owner.Handle : IntPtr.Zero;
						}
				}

				// Other commands, such as the next sibling or the first child, are not emulated
				// and give zero.
				return IntPtr.Zero;
			}

			return GetWindowNative( hWnd, command );
		}

		internal static IntPtr GetWindowApi( IntPtr hWnd, int command )
		{
			return GetWindow( hWnd, command );
		}

		internal static bool IsWindow( IntPtr hWnd )
		{
			if ( !IsWin32Available )
			{
				Control control = ControlFromHandle( hWnd );
				// A handle counts as a window while its control is known and not disposed.
				return control != null && !control.IsDisposed;
			}

			return IsWindowNative( hWnd );
		}

		internal static bool IsWindowVisibleApi( IntPtr hWnd )
		{
			if ( !IsWin32Available )
			{
				Control control = ControlFromHandle( hWnd );
				// Visible is false when any parent is hidden, as IsWindowVisible also reports.
				return control != null && control.Visible;
			}

			return IsWindowVisible( hWnd );
		}

		internal static int GetClassName( IntPtr hWnd, StringBuilder className, int maxCount )
		{
			if ( !IsWin32Available )
			{
				Control control = ControlFromHandle( hWnd );

				if ( control == null )
					return 0;

				// The native class names of the window kinds the callers look for: the list of a
				// combo box, a popup menu, the MDI client.
				string typeName = control.GetType().Name;
				string name = typeName == "ComboListBox" ? "ComboLBox"
					: typeName == "PopUpWindow" ? "#32768"
					: control is MdiClient ? "MDICLIENT"
					: typeName;
				// The buffer is cleared first, since it may still hold an earlier name.
				className.Length = 0;
				// A name that would not fit keeps maxCount - 1 characters, leaving room for the
				// terminator the native call counts: MDICLIENT with maxCount 5 gives MDIC and
				// returns 4.
				className.Append( name.Length < maxCount ? name : name.Substring( 0, Math.Max( 0, maxCount - 1 ) ) );
				return className.Length;
			}

			return GetClassNameNative( hWnd, className, maxCount );
		}

		internal static IntPtr WindowFromPointApi( Point point )
		{
			if ( !IsWin32Available )
			{
				// The deepest visible control of an open form under the point.
				for ( int i = Application.OpenForms.Count - 1; i >= 0; i-- )
				{
					// Open forms are searched from the last opened, and the first visible one
					// whose bounds hold the point is used.
					Form form = Application.OpenForms[ i ];

					if ( !form.Visible || !form.Bounds.Contains( point ) )
						continue;

					Control control = form;

					while ( true )
					{
						// Each step moves to the visible child under the point, converted into the
						// current control's client coordinates, until no child is there; the
						// deepest control reached is returned.
						Control child = control.GetChildAtPoint( control.PointToClient( point ), GetChildAtPointSkip.Invisible );

						if ( child == null )
							break;

						control = child;
					}

					return control.Handle;
				}

				// A point over no open form gives zero.
				return IntPtr.Zero;
			}

			return WindowFromPoint( POINT.FromPoint( point ) );
		}

		internal static IntPtr GetFocus()
		{
			if ( !IsWin32Available )
			{
				// From the active form the ActiveControl chain is followed through nested
				// containers to the innermost active control.
				Form active = Form.ActiveForm;
				Control control = active;

				while ( control is ContainerControl && ( (ContainerControl)control ).ActiveControl != null )
					control = ( (ContainerControl)control ).ActiveControl;

				// Its handle is returned only if that control has the focus; no active form, or
				// focus elsewhere, gives zero.
				return control != null && control.Focused ? control.Handle : IntPtr.Zero;
			}

			return GetFocusNative();
		}

		internal static IntPtr GetFocusApi()
		{
			return GetFocus();
		}

		internal static IntPtr SetFocusApi( IntPtr hWnd )
		{
			if ( !IsWin32Available )
			{
				// The previous focus is read before focusing, as SetFocus returns the window that
				// had it.
				IntPtr previous = GetFocus();
				Control control = ControlFromHandle( hWnd );

				// A handle without a control changes nothing but still returns the previous focus.
				if ( control != null )
					control.Focus();

				return previous;
			}

			return SetFocus( hWnd );
		}

		internal static IntPtr GetForegroundWindow()
		{
			if ( !IsWin32Available )
			{
				Form active = Form.ActiveForm;
				// The application's active form stands in for the foreground window; zero when
				// none of its forms is active.
				return active != null ? active.Handle : IntPtr.Zero;
			}

			return GetForegroundWindowNative();
		}

		internal static IntPtr GetForegroundWindowApi()
		{
			return GetForegroundWindow();
		}

		internal static bool SetForegroundWindowApi( IntPtr hWnd )
		{
			if ( !IsWin32Available )
			{
				// Only a form can be activated; any other handle gives false.
				Form form = ControlFromHandle( hWnd ) as Form;

				if ( form == null )
					return false;

				form.Activate();
				return true;
			}

			return SetForegroundWindow( hWnd );
		}

		internal static IntPtr SetCaptureApi( IntPtr hWnd )
		{
			if ( !IsWin32Available )
			{
				// Capture is set on the control; the window that held the capture before is not
				// known, so zero is returned.
				Control control = ControlFromHandle( hWnd );

				if ( control != null )
					control.Capture = true;

				return IntPtr.Zero;
			}

			return SetCapture( hWnd );
		}

		internal static IntPtr GetDesktopWindow()
		{
			// There is no desktop handle off Windows; callers get zero.
			return IsWin32Available ? GetDesktopWindowNative() : IntPtr.Zero;
		}

		internal static bool IsLeftButtonDown()
		{
			// Reads the live button state rather than a message, so it reflects the moment of the
			// call.
			return ( Control.MouseButtons & MouseButtons.Left ) == MouseButtons.Left;
		}

		internal static bool SetCursorPosApi( Point screenPosition )
		{
			if ( !IsWin32Available )
			{
				Cursor.Position = screenPosition;
				return true;
			}

			return SetCursorPos( screenPosition.X, screenPosition.Y );
		}

		internal static int CaretBlinkTime
		{
			get { return SystemInformation.CaretBlinkTime; }
		}

		/// <summary>
		/// The offset from the mouse position at which a tooltip is shown: below the cursor.
		/// </summary>
		internal static Point ToolTipOffset
		{
			get
			{
				// The current cursor, or the default one when none is set, decides the offset.
				Cursor cursor = Cursor.Current ?? Cursors.Default;
				// An empty cursor size falls back to the system cursor size.
				Size size = cursor.Size.IsEmpty ? SystemInformation.CursorSize : cursor.Size;
				// The offset is the part of the cursor below its hot spot: a 32 pixel cursor with
				// hot spot y 10 gives (0, 22); a hot spot below the cursor gives 0.
				return new Point( 0, Math.Max( 0, size.Height - cursor.HotSpot.Y ) );
			}
		}

		internal static bool IsDWMCompositionEnabled
		{
			get
			{
				// dwmapi.dll exists only from Windows Vista (major version 6), so older systems
				// report composition off without calling it.
				if ( !IsWin32Available || Environment.OSVersion.Version.Major < 6 )
					return false;

				try
				{
					bool enabled;
					// Composition counts as on only when the call succeeds, returning 0, and
					// reports it enabled.
					return DwmIsCompositionEnabled( out enabled ) == 0 && enabled;
				}
				catch ( Exception )
				{
					// Any failure to load or call dwmapi is taken as composition off.
					return false;
				}
			}
		}

		internal static bool IsDpiAware()
		{
			// IsProcessDPIAware also exists only from major version 6, so older systems and other
			// platforms report not DPI aware.
			if ( !IsWin32Available || Environment.OSVersion.Version.Major < 6 )
				return false;

			try
			{
				return IsProcessDPIAware();
			}
			catch ( Exception )
			{
				// A failed call reports the process as not DPI aware.
				return false;
			}
		}

		internal static int LBItemFromPt( IntPtr hWndListBox, POINT screenPoint, bool autoScroll )
		{
			if ( !IsWin32Available )
			{
				// Only a ListBox can answer; any other handle gives -1.
				ListBox listBox = ControlFromHandle( hWndListBox ) as ListBox;

				if ( listBox == null )
					return -1;

				// The screen point is made client-relative and IndexFromPoint finds the item;
				// autoScroll has no effect here.
				return listBox.IndexFromPoint( listBox.PointToClient( screenPoint.ToPoint() ) );
			}

			return LBItemFromPtNative( hWndListBox, screenPoint, autoScroll );
		}

		#endregion // Window queries

		#region Window placement and showing

		internal static bool SetWindowPos( IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int flags )
		{
			if ( !IsWin32Available )
			{
				Control control = ControlFromHandle( hWnd );

				if ( control == null )
					return false;

				// Position and size are applied only when SWP_NOMOVE and SWP_NOSIZE are clear, so
				// passing 0, 0 with those flags leaves the control where it is.
				if ( ( flags & SWP_NOMOVE ) == 0 )
					control.Location = new Point( x, y );	// parent client coordinates, or the screen for a top level window

				if ( ( flags & SWP_NOSIZE ) == 0 )
					control.Size = new Size( cx, cy );

				// Of the z-order moves only HWND_TOPMOST on a form is honored, by setting TopMost;
				// other insert-after values, and moves of non-forms, leave the z-order as it is.
				if ( ( flags & SWP_NOZORDER ) == 0 && control is Form && hWndInsertAfter == HWND_TOPMOST )
					( (Form)control ).TopMost = true;

				// SWP_SHOWWINDOW wins over SWP_HIDEWINDOW when both are set; SWP_NOACTIVATE has no
				// counterpart here.
				if ( ( flags & SWP_SHOWWINDOW ) != 0 )
					control.Visible = true;
				else if ( ( flags & SWP_HIDEWINDOW ) != 0 )
					control.Visible = false;

				return true;
			}

			return SetWindowPosNative( hWnd, hWndInsertAfter, x, y, cx, cy, flags );
		}

		internal static bool SetWindowPos( int hWnd, int hWndInsertAfter, int x, int y, int cx, int cy, int flags )
		{
			// The int handles are widened to IntPtr.
			return SetWindowPos( new IntPtr( hWnd ), new IntPtr( hWndInsertAfter ), x, y, cx, cy, flags );
		}

		internal static bool SetWindowPosApi( IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int flags )
		{
			return SetWindowPos( hWnd, hWndInsertAfter, x, y, cx, cy, flags );
		}

		internal static bool SetWindowPosApi( IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint flags )
		{
			// The uint flags are cast to int without losing any bit.
			return SetWindowPos( hWnd, hWndInsertAfter, x, y, cx, cy, (int)flags );
		}

		internal static bool ShowWindow( IntPtr hWnd, int command )
		{
			if ( !IsWin32Available )
			{
				Control control = ControlFromHandle( hWnd );

				if ( control == null )
					return false;

				// Every command other than SW_HIDE shows the control; the previous visibility is
				// returned, as ShowWindow does.
				bool wasVisible = control.Visible;
				control.Visible = command != SW_HIDE;
				return wasVisible;
			}

			return ShowWindowNative( hWnd, command );
		}

		internal static bool ShowWindowApi( IntPtr hWnd, int command )
		{
			return ShowWindow( hWnd, command );
		}

		/// <summary>
		/// Shows the form at the rectangle without activating it.
		/// </summary>
		internal static void ShowNoActivate( Form form, Rectangle rect, bool topMost )
		{
			// When top most the form goes to HWND_TOPMOST; otherwise SWP_NOZORDER keeps its place
			// in the z-order, and SWP_NOACTIVATE leaves activation where it is.
			SetWindowPos( form.Handle, topMost ? HWND_TOPMOST : IntPtr.Zero, rect.X, rect.Y, rect.Width, rect.Height,
				SWP_NOACTIVATE | SWP_SHOWWINDOW | ( topMost ? 0 : SWP_NOZORDER ) );

			// Off Windows a form still hidden after the call is made visible here.
			if ( !IsWin32Available && !form.Visible )
				form.Visible = true;
		}

		/// <summary>
		/// Makes the form top most (or not) without changing its position or size.
		/// </summary>
		internal static void MakeTopMost( Form form, bool topMost, bool activate )
		{
			if ( !IsWin32Available )
			{
				// Off Windows only TopMost is set; activate is not used.
				form.TopMost = topMost;
				return;
			}

			// SWP_NOMOVE and SWP_NOSIZE make the zero position and size ignored; the form is
			// activated only when asked.
			SetWindowPos( form.Handle, topMost ? HWND_TOPMOST : HWND_NOTOPMOST, 0, 0, 0, 0,
				SWP_NOMOVE | SWP_NOSIZE | ( activate ? 0 : SWP_NOACTIVATE ) );
		}

		internal static void CloseForm( Form form )
		{
			// A null or disposed form is skipped, so a second call does nothing.
			if ( form != null && !form.IsDisposed )
				form.Close();
		}

		internal static bool FlashWindow( Form form, bool flashCaption, int count, int timeout )
		{
			// Off Windows, or before the form has a handle, nothing flashes and false is returned.
			if ( !IsWin32Available || form == null || !form.IsHandleCreated )
				return false;

			FLASHWINFO info = new FLASHWINFO();
			// cbSize must hold the structure's size for the call to accept it; the IntPtr hwnd
			// makes it larger in a 64-bit process.
			info.cbSize = Marshal.SizeOf( typeof( FLASHWINFO ) );
			info.hwnd = form.Handle;
			info.dwFlags = flashCaption ? 1 : 3;	// FLASHW_CAPTION, FLASHW_ALL
			info.uCount = count;
			info.dwTimeout = timeout;
			return FlashWindowEx( ref info );
		}

		internal static bool AnimateWindowApi( IntPtr hWnd, int time, AnimateWindowFlags flags )
		{
			if ( !IsWin32Available )
			{
				// Off Windows the window is shown or hidden at once without animation; SW_SHOWNA
				// shows it without activating it.
				ShowWindow( hWnd, ( flags & AnimateWindowFlags.Hide ) != 0 ? SW_HIDE : SW_SHOWNA );
				return true;
			}

			return AnimateWindow( hWnd, time, flags );
		}

		#endregion // Window placement and showing

		#region Messages

		internal static IntPtr SendMessage( IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam )
		{
			// Off Windows the message goes straight to the control's own message handling.
			if ( !IsWin32Available )
				return SendMessageToControl( hWnd, msg, wParam, lParam );

			return SendMessageNative( hWnd, msg, wParam, lParam );
		}

		internal static IntPtr SendMessage( IntPtr hWnd, int msg, IntPtr wParam, string lParam )
		{
			// Messages with a string argument are not emulated; zero is returned.
			if ( !IsWin32Available )
				return IntPtr.Zero;

			return SendMessageString( hWnd, msg, wParam, lParam );
		}

		internal static IntPtr SendMessageApi( IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam )
		{
			return SendMessage( hWnd, msg, wParam, lParam );
		}

		internal static bool PostMessageApi( HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam )
		{
			if ( !IsWin32Available )
			{
				Control control = ControlFromHandle( hWnd.Handle );

				// Off Windows a handle without a control, or whose control has no handle yet,
				// cannot be posted to and gives false.
				if ( control == null || !control.IsHandleCreated )
					return false;

				// The handle is copied into a local so the delegate captures the IntPtr value.
				IntPtr handle = hWnd.Handle;
				// BeginInvoke queues the call on the control's thread and returns at once, so the
				// message is handled later, as a posted one would be; its result is discarded.
				control.BeginInvoke( new MethodInvoker( delegate { SendMessageToControl( handle, msg, wParam, lParam ); } ) );
				return true;
			}

			return PostMessage( hWnd, msg, wParam, lParam );
		}

		internal static int RegisterWindowMessage( string name )
		{
			if ( !IsWin32Available )
			{
				// Registered messages lie in 0xC000..0xFFFF; the same name gives the same id.
				return 0xC000 + ( ( name ?? string.Empty ).GetHashCode() & 0x3FFF );
			}

			return RegisterWindowMessageNative( name );
		}

		/// <summary>
		/// Turns drawing of the control on or off; returns whether drawing was switched.
		/// </summary>
		internal static bool SetRedraw( Control control, bool redraw, bool invalidate )
		{
			// No control, or no handle yet, gives false and sends nothing.
			if ( control == null || !control.IsHandleCreated )
				return false;

			// Off Windows this WM_SETREDRAW reaches SendMessageToControl, which repaints only when
			// drawing is turned on.
			SendMessage( control.Handle, WM_SETREDRAW, redraw ? TRUE : FALSE, IntPtr.Zero );

			// With invalidate, turning drawing back on also repaints the control and all its
			// children.
			if ( redraw && invalidate )
				control.Invalidate( true );

			return true;
		}

		internal static bool RedrawWindow( IntPtr hWnd, IntPtr rectUpdate, IntPtr hRgnUpdate, int flags )
		{
			// The int flags are passed on as uint.
			return RedrawWindowApi( hWnd, rectUpdate, hRgnUpdate, (uint)flags );
		}

		internal static bool RedrawWindowApi( IntPtr hWnd, IntPtr rectUpdate, IntPtr hRgnUpdate, uint flags )
		{
			// Off Windows the whole control is handled, as no rectangle is given; the region
			// argument is not used.
			if ( !IsWin32Available )
				return RedrawControl( hWnd, Rectangle.Empty, flags );

			return RedrawWindowNative( hWnd, rectUpdate, hRgnUpdate, flags );
		}

		internal static bool RedrawWindowApi( IntPtr hWnd, ref RECT rectUpdate, IntPtr hRgnUpdate, uint flags )
		{
			// Off Windows only the given rectangle, in client coordinates, is invalidated.
			if ( !IsWin32Available )
				return RedrawControl( hWnd, rectUpdate.Rect, flags );

			return RedrawWindowRect( hWnd, ref rectUpdate, hRgnUpdate, flags );
		}

		private static bool RedrawControl( IntPtr hWnd, Rectangle rect, uint flags )
		{
			Control control = ControlFromHandle( hWnd );

			if ( control == null )
				return false;

			// Any of the invalidate, erase or frame flags invalidates; an empty rectangle means
			// the whole control, and RDW_ALLCHILDREN extends it to the children.
			if ( ( flags & ( RDW_INVALIDATE | RDW_ERASE | RDW_FRAME ) ) != 0 )
			{
				bool children = ( flags & RDW_ALLCHILDREN ) != 0;

				if ( rect.IsEmpty )
					control.Invalidate( children );
				else
					control.Invalidate( rect, children );
			}

			// RDW_UPDATENOW or RDW_ERASENOW paints at once with Update instead of waiting for the
			// next paint.
			if ( ( flags & ( RDW_UPDATENOW | RDW_ERASENOW ) ) != 0 )
				control.Update();

			return true;
		}

		internal static bool InvalidateRect( IntPtr hWnd, IntPtr rect, bool erase )
		{
			// Off Windows the whole control is invalidated; the rectangle and erase arguments are
			// not used.
			if ( !IsWin32Available )
				return RedrawControl( hWnd, Rectangle.Empty, RDW_INVALIDATE );

			return InvalidateRectNative( hWnd, rect, erase );
		}

		internal static int ScrollWindowExApi( IntPtr hWnd, int dx, int dy, ref RECT scrollRect, ref RECT clipRect,
			IntPtr hRgnUpdate, ref RECT updateRect, int flags )
		{
			if ( !IsWin32Available )
			{
				// Nothing is moved on screen; the whole clip area is reported for repainting,
				// which the callers then invalidate.
				updateRect = clipRect.Width > 0 ? clipRect : scrollRect;
				return 1;	// SIMPLEREGION
			}

			return ScrollWindowEx( hWnd, dx, dy, ref scrollRect, ref clipRect, hRgnUpdate, ref updateRect, flags );
		}

		internal static int ScrollWindowExApi( IntPtr hWnd, int dx, int dy, ref RECT scrollRect, ref RECT clipRect,
			IntPtr hRgnUpdate, ref RECT updateRect, uint flags )
		{
			// The uint flags are cast to int for the shared overload.
			return ScrollWindowExApi( hWnd, dx, dy, ref scrollRect, ref clipRect, hRgnUpdate, ref updateRect, (int)flags );
		}

		internal static bool ShowScrollBar( IntPtr hWnd, int bar, bool show )
		{
			// Scroll bars cannot be shown off Windows; false is returned.
			return IsWin32Available && ShowScrollBarNative( hWnd, bar, show );
		}

		internal static bool GetScrollInfo( IntPtr hWnd, int bar, ref SCROLLINFO info )
		{
			if ( !IsWin32Available )
			{
				// Only a ScrollableControl has scroll properties to read; any other handle gives
				// false.
				ScrollableControl control = ControlFromHandle( hWnd ) as ScrollableControl;

				if ( control == null )
					return false;

				// Any bar other than SB_VERT is read as the horizontal one.
				ScrollProperties properties = bar == SB_VERT ? (ScrollProperties)control.VerticalScroll : control.HorizontalScroll;
				info.nMin = properties.Minimum;
				info.nMax = properties.Maximum;
				// LargeChange stands for the page size and the track position equals the value, as
				// no thumb drag is tracked; every field is filled whatever the mask in info asks
				// for.
				info.nPage = properties.LargeChange;
				info.nPos = properties.Value;
				info.nTrackPos = properties.Value;
				return true;
			}

			return GetScrollInfoNative( hWnd, bar, ref info );
		}

		internal static int SetScrollInfo( IntPtr hWnd, int bar, ref SCROLLINFO info, bool redraw )
		{
			if ( !IsWin32Available )
			{
				ScrollableControl control = ControlFromHandle( hWnd ) as ScrollableControl;

				if ( control == null )
					return 0;

				ScrollProperties properties = bar == SB_VERT ? (ScrollProperties)control.VerticalScroll : control.HorizontalScroll;

				// Only the position is applied, and only with SIF_POS; it is clamped to the range,
				// so with 0..100 a position of 150 becomes 100.
				if ( ( info.fMask & SIF_POS ) != 0 )
					properties.Value = Math.Max( properties.Minimum, Math.Min( properties.Maximum, info.nPos ) );

				// The position after the change is returned, as SetScrollInfo does.
				return properties.Value;
			}

			return SetScrollInfoNative( hWnd, bar, ref info, redraw );
		}

		#endregion // Messages

		#region Hooks

		internal static IntPtr SetWindowsHookEx( int hookId, HookProc hook, IntPtr hInstance, int threadId )
		{
			// No hook can be installed off Windows; callers keep working without one.
			return IsWin32Available ? SetWindowsHookExNative( hookId, hook, hInstance, threadId ) : IntPtr.Zero;
		}

		internal static IntPtr SetWindowsHookEx( int hookId, HookProcCallback hook, IntPtr hInstance, int threadId )
		{
			// The callback overload follows the same rule: zero off Windows.
			return IsWin32Available ? SetWindowsHookExCallback( hookId, hook, hInstance, threadId ) : IntPtr.Zero;
		}

		internal static IntPtr SetWindowsHookExApi( int hookId, HookProc hook, IntPtr hInstance, int threadId )
		{
			return SetWindowsHookEx( hookId, hook, hInstance, threadId );
		}

		internal static bool UnhookWindowsHookEx( IntPtr hook )
		{
			// A zero hook handle never reaches the native call.
			return IsWin32Available && hook != IntPtr.Zero && UnhookWindowsHookExNative( hook );
		}

		internal static bool UnhookWindowsHookExApi( IntPtr hook )
		{
			return UnhookWindowsHookEx( hook );
		}

		internal static IntPtr CallNextHookEx( IntPtr hook, int code, IntPtr wParam, IntPtr lParam )
		{
			// Off Windows there is no next hook; zero is returned.
			return IsWin32Available ? CallNextHookExNative( hook, code, wParam, lParam ) : IntPtr.Zero;
		}

		internal static IntPtr CallNextHookExApi( IntPtr hook, int code, IntPtr wParam, IntPtr lParam )
		{
			return CallNextHookEx( hook, code, wParam, lParam );
		}

		internal static int GetCurrentThreadIdApi()
		{
			// Off Windows the managed thread id is returned instead of the operating-system thread
			// id.
			return IsWin32Available ? GetCurrentThreadId() : System.Threading.Thread.CurrentThread.ManagedThreadId;
		}

		#endregion // Hooks

		#region Caret

		internal static bool CreateCaretApi( IntPtr hWnd, int width, int height )
		{
			// The caret calls do nothing off Windows and return false, so no caret is shown there.
			return IsWin32Available && CreateCaret( hWnd, IntPtr.Zero, width, height );
		}

		internal static bool DestroyCaretApi()
		{
			return IsWin32Available && DestroyCaret();
		}

		internal static bool ShowCaretApi( IntPtr hWnd )
		{
			return IsWin32Available && ShowCaret( hWnd );
		}

		internal static bool HideCaretApi( IntPtr hWnd )
		{
			return IsWin32Available && HideCaret( hWnd );
		}

		internal static bool SetCaretPosApi( int x, int y )
		{
			return IsWin32Available && SetCaretPos( x, y );
		}

		#endregion // Caret

		#region Reversible frames

		internal static void DrawReversibleFrame( Rectangle screenRect )
		{
			// An empty rectangle is skipped; drawing the same rectangle twice removes the frame
			// again, as a reversible frame inverts what is on screen.
			if ( !screenRect.IsEmpty )
				ControlPaint.DrawReversibleFrame( screenRect, Color.Black, FrameStyle.Thick );
		}

		/// <summary>
		/// Erases the frame drawn at the old rectangle and draws one at the new rectangle.
		/// </summary>
		internal static void DrawReversibleFrame( Rectangle newRect, Rectangle oldRect )
		{
			// The old frame is drawn first, which erases it, then the new one; an empty old
			// rectangle, as on the first move, only draws the new frame.
			DrawReversibleFrame( oldRect );
			DrawReversibleFrame( newRect );
		}

		/// <summary>
		/// Erases the frame of the given width at the old rectangle and draws one at the new rectangle.
		/// </summary>
		internal static void DrawReversibleFrame( Rectangle newRect, int width, Rectangle oldRect )
		{
			// Each pass draws frames inset by one more pixel: width 3 erases and draws the
			// rectangles inflated by 0, -1 and -2.
			for ( int i = 0; i < width; i++ )
			{
				if ( !oldRect.IsEmpty )
					ControlPaint.DrawReversibleFrame( Rectangle.Inflate( oldRect, -i, -i ), Color.Black, FrameStyle.Thick );

				if ( !newRect.IsEmpty )
					ControlPaint.DrawReversibleFrame( Rectangle.Inflate( newRect, -i, -i ), Color.Black, FrameStyle.Thick );
			}
		}

		/// <summary>
		/// The four edges, of the given width, of the rectangle.
		/// </summary>
		internal static Rectangle[] GetRects( Rectangle rect, int width )
		{
			// Top and bottom edges span the full width and the side edges fit between them, so no
			// pixel is in two edges: rect (0, 0, 100, 50) with width 2 gives top (0, 0, 100, 2),
			// bottom (0, 48, 100, 2), left (0, 2, 2, 46) and right (98, 2, 2, 46).
			return new Rectangle[]
			{
				new Rectangle( rect.Left, rect.Top, rect.Width, width ),
				new Rectangle( rect.Left, rect.Bottom - width, rect.Width, width ),
				new Rectangle( rect.Left, rect.Top + width, width, rect.Height - 2 * width ),
				new Rectangle( rect.Right - width, rect.Top + width, width, rect.Height - 2 * width ),
			};
		}

		#endregion // Reversible frames

		#region Menus

		internal static IntPtr GetSystemMenuApi( IntPtr hWnd, bool revert )
		{
			// Off Windows there is no system menu; the zero handle returned makes the menu calls
			// below return their failure values.
			return IsWin32Available ? GetSystemMenu( hWnd, revert ) : IntPtr.Zero;
		}

		internal static IntPtr GetMenuApi( IntPtr hWnd )
		{
			return IsWin32Available ? GetMenu( hWnd ) : IntPtr.Zero;
		}

		internal static bool SetMenuApi( IntPtr hWnd, IntPtr hMenu )
		{
			return IsWin32Available && SetMenu( hWnd, hMenu );
		}

		internal static int GetMenuItemCount( IntPtr hMenu )
		{
			// A zero menu gives 0 items, so a loop over the items does not run.
			return IsWin32Available && hMenu != IntPtr.Zero ? GetMenuItemCountNative( hMenu ) : 0;
		}

		internal static int GetMenuItemCountApi( IntPtr hMenu )
		{
			return GetMenuItemCount( hMenu );
		}

		internal static bool GetMenuItemInfoApi( IntPtr hMenu, uint item, bool byPosition, ref MENUITEMINFO info )
		{
			return IsWin32Available && hMenu != IntPtr.Zero && GetMenuItemInfo( hMenu, item, byPosition, ref info );
		}

		internal static bool SetMenuItemInfoApi( IntPtr hMenu, uint item, bool byPosition, ref MENUITEMINFO info )
		{
			return IsWin32Available && hMenu != IntPtr.Zero && SetMenuItemInfo( hMenu, item, byPosition, ref info );
		}

		internal static bool GetMenuItemRect( IntPtr hWnd, IntPtr hMenu, int item, ref RECT rect )
		{
			return IsWin32Available && hMenu != IntPtr.Zero && GetMenuItemRectNative( hWnd, hMenu, item, ref rect );
		}

		internal static int MenuItemFromPoint( IntPtr hWnd, IntPtr hMenu, POINT screenPoint )
		{
			// A zero menu, or no Windows, gives -1: no item under the point.
			return IsWin32Available && hMenu != IntPtr.Zero ? MenuItemFromPointNative( hWnd, hMenu, screenPoint ) : -1;
		}

		internal static uint GetMenuStateApi( IntPtr hMenu, uint item, uint flags )
		{
			// Off Windows no system menu greys a caption button's command: the form's own boxes,
			// which the callers read first, decide alone (0: there and enabled).
			if ( !IsWin32Available )
				return 0;

			// 0xFFFFFFFF: the item does not exist.
			return hMenu != IntPtr.Zero ? GetMenuState( hMenu, item, flags ) : 0xFFFFFFFF;
		}

		internal static int GetMenuStringApi( IntPtr hMenu, uint item, ref StringBuilder text, int maxCount, uint flags )
		{
			return IsWin32Available && hMenu != IntPtr.Zero ? GetMenuString( hMenu, item, text, maxCount, flags ) : 0;
		}

		internal static int GetMenuStringApi( IntPtr hMenu, uint item, IntPtr text, int maxCount, uint flags )
		{
			return IsWin32Available && hMenu != IntPtr.Zero ? GetMenuStringPtr( hMenu, item, text, maxCount, flags ) : 0;
		}

		internal static bool RemoveMenuApi( IntPtr hMenu, uint item, uint flags )
		{
			return IsWin32Available && hMenu != IntPtr.Zero && RemoveMenu( hMenu, item, flags );
		}

		internal static bool EnableMenuItemApi( IntPtr hMenu, uint item, uint flags )
		{
			// EnableMenuItem returns -1 when the item does not exist, so the result is true only
			// for an existing item.
			return IsWin32Available && hMenu != IntPtr.Zero && EnableMenuItem( hMenu, item, flags ) != -1;
		}

		internal static bool SetMenuInfo( IntPtr hMenu, ref MENUINFO info )
		{
			return IsWin32Available && hMenu != IntPtr.Zero && SetMenuInfoNative( hMenu, ref info );
		}

		internal static uint TrackPopupMenuExApi( IntPtr hMenu, uint flags, int x, int y, IntPtr hWnd, IntPtr tpmParams )
		{
			// Zero off Windows or for a zero menu, the value TrackPopupMenuEx also gives when
			// nothing is chosen.
			return IsWin32Available && hMenu != IntPtr.Zero ? TrackPopupMenuEx( hMenu, flags, x, y, hWnd, tpmParams ) : 0;
		}

		#endregion // Menus

		#region GDI

		internal static IntPtr GetDC( IntPtr hWnd )
		{
			// Device contexts are not available off Windows; the zero DC returned is skipped by
			// ReleaseDC, SelectObject and the other calls below that test for it.
			return IsWin32Available ? GetDCNative( hWnd ) : IntPtr.Zero;
		}

		internal static IntPtr GetWindowDC( IntPtr hWnd )
		{
			return IsWin32Available ? GetWindowDCNative( hWnd ) : IntPtr.Zero;
		}

		internal static IntPtr GetDCEx( IntPtr hWnd, IntPtr hRgnClip, uint flags )
		{
			return IsWin32Available ? GetDCExNative( hWnd, hRgnClip, flags ) : IntPtr.Zero;
		}

		internal static int ReleaseDC( IntPtr hWnd, IntPtr hDC )
		{
			// A zero DC is not released, and 0 means nothing was released.
			return IsWin32Available && hDC != IntPtr.Zero ? ReleaseDCNative( hWnd, hDC ) : 0;
		}

		internal static int ReleaseDCApi( IntPtr hWnd, IntPtr hDC )
		{
			return ReleaseDC( hWnd, hDC );
		}

		internal static IntPtr BeginPaint( IntPtr hWnd, out PAINTSTRUCT paint )
		{
			// The structure is zeroed first so the out parameter is assigned on every path.
			paint = new PAINTSTRUCT();
			return IsWin32Available ? BeginPaintNative( hWnd, ref paint ) : IntPtr.Zero;
		}

		internal static bool EndPaint( IntPtr hWnd, ref PAINTSTRUCT paint )
		{
			return IsWin32Available && EndPaintNative( hWnd, ref paint );
		}

		internal static IntPtr CreateCompatibleDC( IntPtr hDC )
		{
			return IsWin32Available ? CreateCompatibleDCNative( hDC ) : IntPtr.Zero;
		}

		internal static IntPtr CreateCompatibleBitmap( IntPtr hDC, int width, int height )
		{
			return IsWin32Available ? CreateCompatibleBitmapNative( hDC, width, height ) : IntPtr.Zero;
		}

		/// <summary>
		/// Creates a 32 bit top-down (negative height) or bottom-up DIB section of the size.
		/// </summary>
		internal static IntPtr CreateDibSection( IntPtr hDC, int width, int height, Graphics graphics )
		{
			if ( !IsWin32Available )
				return IntPtr.Zero;

			BITMAPINFO info = new BITMAPINFO();
			info.biSize = Marshal.SizeOf( typeof( BITMAPINFO ) );
			info.biWidth = width;
			info.biHeight = height;
			info.biPlanes = 1;
			// 32 bits per pixel with biCompression left 0, BI_RGB: uncompressed pixels.
			info.biBitCount = 32;
			IntPtr bits;
			// Usage 0 is DIB_RGB_COLORS; the pixel pointer returned in bits is not passed back to
			// the caller.
			return CreateDIBSection( hDC, ref info, 0, out bits, IntPtr.Zero, 0 );
		}

		internal static IntPtr SelectObject( IntPtr hDC, IntPtr hObject )
		{
			// A zero DC gives zero, the value SelectObject returns on failure.
			return IsWin32Available && hDC != IntPtr.Zero ? SelectObjectNative( hDC, hObject ) : IntPtr.Zero;
		}

		internal static bool DeleteObject( IntPtr hObject )
		{
			// Zero handles are not deleted and give false.
			return IsWin32Available && hObject != IntPtr.Zero && DeleteObjectNative( hObject );
		}

		internal static bool DeleteDC( IntPtr hDC )
		{
			return IsWin32Available && hDC != IntPtr.Zero && DeleteDCNative( hDC );
		}

		internal static IntPtr GetStockObject( int index )
		{
			return IsWin32Available ? GetStockObjectNative( index ) : IntPtr.Zero;
		}

		internal static int GetDeviceCaps( IntPtr hDC, int index )
		{
			// Off Windows, or for a zero DC, the values come from the primary screen instead of a
			// device.
			if ( !IsWin32Available || hDC == IntPtr.Zero )
			{
				// The screen's values, as the screen device context would give them.
				switch ( index )
				{
					case 10:	// VERTRES
					case 117:	// DESKTOPVERTRES
						return Screen.PrimaryScreen.Bounds.Height;
					case 8:		// HORZRES
					case 118:	// DESKTOPHORZRES
						return Screen.PrimaryScreen.Bounds.Width;
					case 12:	// BITSPIXEL
						return Screen.PrimaryScreen.BitsPerPixel;
					case 14:	// PLANES
						return 1;
					case LOGPIXELSX:
					case LOGPIXELSY:
						// The DPI is read from a Graphics made over a 1 by 1 bitmap and truncated
						// to int, so 120.5 would give 120.
						using ( Graphics g = Graphics.FromImage( new Bitmap( 1, 1 ) ) )
							return (int)( index == LOGPIXELSX ? g.DpiX : g.DpiY );
				}

				// Any other index gives 0.
				return 0;
			}

			return GetDeviceCapsNative( hDC, index );
		}

		internal static bool BitBlt( IntPtr hdcDest, int x, int y, int width, int height, IntPtr hdcSrc, int xSrc, int ySrc, int rop )
		{
			// No Windows, or a zero destination DC, gives false without copying.
			return IsWin32Available && hdcDest != IntPtr.Zero && BitBltNative( hdcDest, x, y, width, height, hdcSrc, xSrc, ySrc, rop );
		}

		internal static bool BitBltApi( IntPtr hdcDest, int x, int y, int width, int height, IntPtr hdcSrc, int xSrc, int ySrc, int rop )
		{
			return BitBlt( hdcDest, x, y, width, height, hdcSrc, xSrc, ySrc, rop );
		}

		internal static bool AlphaBlend( IntPtr hdcDest, int x, int y, int width, int height,
			IntPtr hdcSrc, int xSrc, int ySrc, int widthSrc, int heightSrc, int blendFunction )
		{
			return IsWin32Available && hdcDest != IntPtr.Zero &&
				AlphaBlendNative( hdcDest, x, y, width, height, hdcSrc, xSrc, ySrc, widthSrc, heightSrc, blendFunction );
		}

		internal static int SelectClipRgnApi( IntPtr hDC, IntPtr hRgn )
		{
			// ERROR is returned off Windows or for a zero DC, the failure result of the clip
			// calls.
			return IsWin32Available && hDC != IntPtr.Zero ? SelectClipRgn( hDC, hRgn ) : ERROR;
		}

		internal static int IntersectClipRect( IntPtr hDC, int left, int top, int right, int bottom )
		{
			return IsWin32Available && hDC != IntPtr.Zero ? IntersectClipRectNative( hDC, left, top, right, bottom ) : ERROR;
		}

		internal static int GetRgnBox( IntPtr hRgn, ref RECT rect )
		{
			return IsWin32Available && hRgn != IntPtr.Zero ? GetRgnBoxNative( hRgn, ref rect ) : ERROR;
		}

		internal static bool SetViewportOrgEx( IntPtr hDC, int x, int y, ref POINT previous )
		{
			return IsWin32Available && hDC != IntPtr.Zero && SetViewportOrgExNative( hDC, x, y, ref previous );
		}

		internal static bool UpdateLayeredWindow( IntPtr hWnd, IntPtr hdcDest, ref POINT destination, ref SIZE size,
			IntPtr hdcSrc, ref POINT source, int colorKey, ref BLENDFUNCTION blend, int flags )
		{
			// The source DC is tested, not the destination, which may be zero to mean the screen.
			return IsWin32Available && hdcSrc != IntPtr.Zero &&
				UpdateLayeredWindowNative( hWnd, hdcDest, ref destination, ref size, hdcSrc, ref source, colorKey, ref blend, flags );
		}

		#endregion // GDI

		#region Themes and desktop composition

		internal static int DrawThemeTextExApi( IntPtr hTheme, IntPtr hDC, int partId, int stateId, string text, int length,
			uint flags, ref RECT rect, ref DTTOPTS options )
		{
			// E_FAIL off Windows: the callers fall back to their other text renderers.
			return IsWin32Available ? DrawThemeTextEx( hTheme, hDC, partId, stateId, text, length, flags, ref rect, ref options ) : unchecked( (int)0x80004005 );
		}

		internal static int GetThemeTextExtentApi( IntPtr hTheme, IntPtr hDC, int partId, int stateId, string text, int length,
			uint flags, ref RECT boundingRect, out RECT extentRect )
		{
			extentRect = new RECT();
			// extentRect is set before the call so it is assigned even when E_FAIL is returned.
			return IsWin32Available ? GetThemeTextExtent( hTheme, hDC, partId, stateId, text, length, flags, ref boundingRect, out extentRect ) : unchecked( (int)0x80004005 );
		}

		internal static bool DwmDefWindowProc( IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam, out IntPtr result )
		{
			// result is cleared first, so without composition it stays zero and false is returned.
			result = IntPtr.Zero;
			return IsDWMCompositionEnabled && DwmDefWindowProcNative( hWnd, msg, wParam, lParam, out result );
		}

		internal static bool DwmDefWindowProc( IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam, out int result )
		{
			IntPtr value;
			bool handled = DwmDefWindowProc( hWnd, msg, wParam, lParam, out value );
			// The IntPtr result is narrowed to int, so on 64-bit only its low 32 bits are kept.
			result = (int)value.ToInt64();
			return handled;
		}

		internal static int DwmExtendFrameIntoClientAreaApi( IntPtr hWnd, ref MARGINS margins )
		{
			// E_FAIL when composition is off.
			return IsDWMCompositionEnabled ? DwmExtendFrameIntoClientArea( hWnd, ref margins ) : unchecked( (int)0x80004005 );
		}

		internal static int DwmGetWindowAttributeApi( IntPtr hWnd, uint attribute, ref RECT value, uint size )
		{
			return IsDWMCompositionEnabled ? DwmGetWindowAttribute( hWnd, attribute, ref value, size ) : unchecked( (int)0x80004005 );
		}

		internal static void ResetTreeTooltips( TreeView tree )
		{
			// TVM_SETTOOLTIPS with no window, so the tree creates its tooltip again.
			if ( tree != null && tree.IsHandleCreated && IsWin32Available )
				SendMessageNative( tree.Handle, 0x1100 + 24, IntPtr.Zero, IntPtr.Zero );
		}

		#endregion // Themes and desktop composition

		#region IME

		internal static IntPtr ImmGetContext( IntPtr hWnd )
		{
			// No input context exists off Windows; the zero context makes the IME calls below skip
			// the native call.
			return IsWin32Available ? ImmGetContextNative( hWnd ) : IntPtr.Zero;
		}

		internal static bool ImmReleaseContext( IntPtr hWnd, IntPtr hIMC )
		{
			return IsWin32Available && hIMC != IntPtr.Zero && ImmReleaseContextNative( hWnd, hIMC );
		}

		internal static IntPtr ImmGetDefaultIMEWnd( IntPtr hWnd )
		{
			return IsWin32Available ? ImmGetDefaultIMEWndNative( hWnd ) : IntPtr.Zero;
		}

		internal static int ImmGetCompositionString( IntPtr hIMC, int index, byte[] buffer, int length )
		{
			return IsWin32Available && hIMC != IntPtr.Zero ? ImmGetCompositionStringNative( hIMC, index, buffer, length ) : 0;
		}

		internal static bool ImmNotifyIME( IntPtr hIMC, int action, int index, int value )
		{
			return IsWin32Available && hIMC != IntPtr.Zero && ImmNotifyIMENative( hIMC, action, index, value );
		}

		internal static bool ImmSetCandidateWindow( IntPtr hIMC, ref CANDIDATEFORM candidate )
		{
			return IsWin32Available && hIMC != IntPtr.Zero && ImmSetCandidateWindowNative( hIMC, ref candidate );
		}

		internal static bool ImmSetCompositionFont( IntPtr hIMC, LOGFONT font )
		{
			return IsWin32Available && hIMC != IntPtr.Zero && ImmSetCompositionFontNative( hIMC, font );
		}

		#endregion // IME

		#region Libraries, strings, sounds and keys

		internal static IntPtr LoadLibraryApi( string fileName )
		{
			// Libraries are not loaded off Windows; the zero module makes FreeLibrary do nothing
			// and LoadStringApi use its built-in names.
			return IsWin32Available ? LoadLibrary( fileName ) : IntPtr.Zero;
		}

		internal static IntPtr LoadLibraryEx( string fileName, IntPtr file, uint flags )
		{
			return IsWin32Available ? LoadLibraryExNative( fileName, file, flags ) : IntPtr.Zero;
		}

		internal static bool FreeLibrary( IntPtr module )
		{
			return IsWin32Available && module != IntPtr.Zero && FreeLibraryNative( module );
		}

		internal static int LoadStringApi( IntPtr module, uint id, StringBuilder buffer, int maxCount )
		{
			// A zero module takes this path on Windows as well.
			if ( !IsWin32Available || module == IntPtr.Zero )
			{
				// The names user32 gives the message box buttons (ids 800..811 are DialogResult + 799).
				string[] names = { "OK", "Cancel", "&Abort", "&Retry", "&Ignore", "&Yes", "&No", "&Close", "Help", "&Try Again", "&Continue" };
				// The id picks the name: 806 gives index 6, &No; ids outside 800..810 return 0 and
				// leave the buffer as it was.
				int index = (int)id - 800;

				if ( index < 0 || index >= names.Length )
					return 0;

				// maxCount is not applied here; the whole name is copied and its length returned.
				buffer.Length = 0;
				buffer.Append( names[ index ] );
				return buffer.Length;
			}

			return LoadString( module, id, buffer, maxCount );
		}

		internal static bool PlaySoundW( StringBuilder sound, IntPtr module, int flags )
		{
			return IsWin32Available && PlaySoundNative( sound, module, flags );
		}

		internal static bool MessageBeepApi( int type )
		{
			if ( !IsWin32Available )
			{
				// Off Windows the beep type is ignored and the system Beep sound is played.
				System.Media.SystemSounds.Beep.Play();
				return true;
			}

			return MessageBeep( type );
		}

		internal static int ToUnicodeApi( int virtualKey, int scanCode, byte[] keyState, byte[] buffer, int bufferSize, int flags )
		{
			// Zero off Windows: no character produced from the key.
			return IsWin32Available ? ToUnicode( virtualKey, scanCode, keyState, buffer, bufferSize, flags ) : 0;
		}

		internal static bool InitCommonControls( INITCommonControls controls )
		{
			return IsWin32Available && InitCommonControlsEx( ref controls );
		}

		#endregion // Libraries, strings, sounds and keys

		#region Native declarations

		/// <summary>
		/// Native layout of a bitmap info header followed by a single color entry, bmiColors,
		/// filled by CreateDibSection.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		private struct BITMAPINFO
		{
			public int biSize;
			public int biWidth;
			public int biHeight;
			public short biPlanes;
			public short biBitCount;
			public int biCompression;
			public int biSizeImage;
			public int biXPelsPerMeter;
			public int biYPelsPerMeter;
			public int biClrUsed;
			public int biClrImportant;
			public int bmiColors;
		}

		/// <summary>
		/// Native layout of FLASHWINFO; hwnd is an IntPtr so the structure follows the process's
		/// pointer size.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		private struct FLASHWINFO
		{
			public int cbSize;
			public IntPtr hwnd;
			public int dwFlags;
			public int uCount;
			public int dwTimeout;
		}

		/// <summary>
		/// GetWindowLong and SetWindowLong are each imported under a 32 and a 64 bit name so the
		/// wrappers can pick by IntPtr.Size.
		/// </summary>
		[DllImport( "user32.dll", EntryPoint = "GetWindowLong" )]
		private static extern IntPtr GetWindowLong32( IntPtr hWnd, int index );
		[DllImport( "user32.dll", EntryPoint = "GetWindowLongPtr" )]
		private static extern IntPtr GetWindowLongPtr64( IntPtr hWnd, int index );
		[DllImport( "user32.dll", EntryPoint = "SetWindowLong" )]
		private static extern IntPtr SetWindowLong32( IntPtr hWnd, int index, IntPtr value );
		[DllImport( "user32.dll", EntryPoint = "SetWindowLongPtr" )]
		private static extern IntPtr SetWindowLongPtr64( IntPtr hWnd, int index, IntPtr value );
		/// <summary>
		/// Imports renamed through EntryPoint leave the plain names free for the managed wrappers
		/// above that add the IsWin32Available test.
		/// </summary>
		[DllImport( "user32.dll", EntryPoint = "AdjustWindowRectEx" )]
		private static extern bool AdjustWindowRectExNative( ref RECT rect, int style, bool menu, int exStyle );
		[DllImport( "user32.dll" )]
		private static extern bool IsIconic( IntPtr hWnd );
		[DllImport( "user32.dll" )]
		private static extern bool IsZoomed( IntPtr hWnd );
		[DllImport( "user32.dll", EntryPoint = "GetWindowRect" )]
		private static extern bool GetWindowRectNative( IntPtr hWnd, ref RECT rect );
		[DllImport( "user32.dll", EntryPoint = "GetClientRect" )]
		private static extern bool GetClientRectNative( HandleRef hWnd, ref RECT rect );
		[DllImport( "user32.dll", EntryPoint = "GetWindowInfo" )]
		private static extern bool GetWindowInfoNative( IntPtr hWnd, ref WINDOWINFO info );
		[DllImport( "user32.dll" )]
		private static extern IntPtr GetParent( IntPtr hWnd );
		[DllImport( "user32.dll" )]
		private static extern IntPtr GetAncestor( IntPtr hWnd, int flags );
		[DllImport( "user32.dll", EntryPoint = "GetWindow" )]
		private static extern IntPtr GetWindowNative( IntPtr hWnd, int command );
		[DllImport( "user32.dll", EntryPoint = "IsWindow" )]
		private static extern bool IsWindowNative( IntPtr hWnd );
		[DllImport( "user32.dll" )]
		private static extern bool IsWindowVisible( IntPtr hWnd );
		[DllImport( "user32.dll", EntryPoint = "GetClassName", CharSet = CharSet.Auto )]
		private static extern int GetClassNameNative( IntPtr hWnd, StringBuilder className, int maxCount );
		[DllImport( "user32.dll" )]
		private static extern IntPtr WindowFromPoint( POINT point );
		[DllImport( "user32.dll", EntryPoint = "GetFocus" )]
		private static extern IntPtr GetFocusNative();
		[DllImport( "user32.dll" )]
		private static extern IntPtr SetFocus( IntPtr hWnd );
		[DllImport( "user32.dll", EntryPoint = "GetForegroundWindow" )]
		private static extern IntPtr GetForegroundWindowNative();
		[DllImport( "user32.dll" )]
		private static extern bool SetForegroundWindow( IntPtr hWnd );
		[DllImport( "user32.dll" )]
		private static extern IntPtr SetCapture( IntPtr hWnd );
		[DllImport( "user32.dll", EntryPoint = "GetDesktopWindow" )]
		private static extern IntPtr GetDesktopWindowNative();
		[DllImport( "user32.dll" )]
		private static extern bool SetCursorPos( int x, int y );
		[DllImport( "dwmapi.dll" )]
		private static extern int DwmIsCompositionEnabled( out bool enabled );
		[DllImport( "user32.dll" )]
		private static extern bool IsProcessDPIAware();
		[DllImport( "comctl32.dll", EntryPoint = "LBItemFromPt" )]
		private static extern int LBItemFromPtNative( IntPtr hWnd, POINT point, bool autoScroll );
		[DllImport( "user32.dll", EntryPoint = "SetWindowPos" )]
		private static extern bool SetWindowPosNative( IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int flags );
		[DllImport( "user32.dll", EntryPoint = "ShowWindow" )]
		private static extern bool ShowWindowNative( IntPtr hWnd, int command );
		[DllImport( "user32.dll" )]
		private static extern bool FlashWindowEx( ref FLASHWINFO info );
		[DllImport( "user32.dll" )]
		private static extern bool AnimateWindow( IntPtr hWnd, int time, AnimateWindowFlags flags );
		/// <summary>
		/// SendMessage is imported twice, once with an IntPtr lParam and once with a string
		/// marshaled as a pointer to its text.
		/// </summary>
		[DllImport( "user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto )]
		private static extern IntPtr SendMessageNative( IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam );
		[DllImport( "user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto )]
		private static extern IntPtr SendMessageString( IntPtr hWnd, int msg, IntPtr wParam, string lParam );
		[DllImport( "user32.dll", CharSet = CharSet.Auto )]
		private static extern bool PostMessage( HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam );
		[DllImport( "user32.dll", EntryPoint = "RegisterWindowMessage", CharSet = CharSet.Auto )]
		private static extern int RegisterWindowMessageNative( string name );
		[DllImport( "user32.dll", EntryPoint = "RedrawWindow" )]
		private static extern bool RedrawWindowNative( IntPtr hWnd, IntPtr rectUpdate, IntPtr hRgnUpdate, uint flags );
		/// <summary>
		/// RedrawWindow is imported a second time taking the update rectangle by ref.
		/// </summary>
		[DllImport( "user32.dll", EntryPoint = "RedrawWindow" )]
		private static extern bool RedrawWindowRect( IntPtr hWnd, ref RECT rectUpdate, IntPtr hRgnUpdate, uint flags );
		[DllImport( "user32.dll", EntryPoint = "InvalidateRect" )]
		private static extern bool InvalidateRectNative( IntPtr hWnd, IntPtr rect, bool erase );
		[DllImport( "user32.dll" )]
		private static extern int ScrollWindowEx( IntPtr hWnd, int dx, int dy, ref RECT scrollRect, ref RECT clipRect, IntPtr hRgnUpdate, ref RECT updateRect, int flags );
		[DllImport( "user32.dll", EntryPoint = "ShowScrollBar" )]
		private static extern bool ShowScrollBarNative( IntPtr hWnd, int bar, bool show );
		[DllImport( "user32.dll", EntryPoint = "GetScrollInfo" )]
		private static extern bool GetScrollInfoNative( IntPtr hWnd, int bar, ref SCROLLINFO info );
		[DllImport( "user32.dll", EntryPoint = "SetScrollInfo" )]
		private static extern int SetScrollInfoNative( IntPtr hWnd, int bar, ref SCROLLINFO info, bool redraw );
		[DllImport( "user32.dll", EntryPoint = "SetWindowsHookEx" )]
		private static extern IntPtr SetWindowsHookExNative( int hookId, HookProc hook, IntPtr hInstance, int threadId );
		/// <summary>
		/// A second SetWindowsHookEx import takes the HookProcCallback delegate type.
		/// </summary>
		[DllImport( "user32.dll", EntryPoint = "SetWindowsHookEx" )]
		private static extern IntPtr SetWindowsHookExCallback( int hookId, HookProcCallback hook, IntPtr hInstance, int threadId );
		[DllImport( "user32.dll", EntryPoint = "UnhookWindowsHookEx" )]
		private static extern bool UnhookWindowsHookExNative( IntPtr hook );
		[DllImport( "user32.dll", EntryPoint = "CallNextHookEx" )]
		private static extern IntPtr CallNextHookExNative( IntPtr hook, int code, IntPtr wParam, IntPtr lParam );
		[DllImport( "kernel32.dll" )]
		private static extern int GetCurrentThreadId();
		[DllImport( "user32.dll" )]
		private static extern bool CreateCaret( IntPtr hWnd, IntPtr hBitmap, int width, int height );
		[DllImport( "user32.dll" )]
		private static extern bool DestroyCaret();
		[DllImport( "user32.dll" )]
		private static extern bool ShowCaret( IntPtr hWnd );
		[DllImport( "user32.dll" )]
		private static extern bool HideCaret( IntPtr hWnd );
		[DllImport( "user32.dll" )]
		private static extern bool SetCaretPos( int x, int y );
		[DllImport( "user32.dll" )]
		private static extern IntPtr GetSystemMenu( IntPtr hWnd, bool revert );
		[DllImport( "user32.dll" )]
		private static extern IntPtr GetMenu( IntPtr hWnd );
		[DllImport( "user32.dll" )]
		private static extern bool SetMenu( IntPtr hWnd, IntPtr hMenu );
		[DllImport( "user32.dll", EntryPoint = "GetMenuItemCount" )]
		private static extern int GetMenuItemCountNative( IntPtr hMenu );
		[DllImport( "user32.dll", CharSet = CharSet.Auto )]
		private static extern bool GetMenuItemInfo( IntPtr hMenu, uint item, bool byPosition, ref MENUITEMINFO info );
		[DllImport( "user32.dll", CharSet = CharSet.Auto )]
		private static extern bool SetMenuItemInfo( IntPtr hMenu, uint item, bool byPosition, ref MENUITEMINFO info );
		[DllImport( "user32.dll", EntryPoint = "GetMenuItemRect" )]
		private static extern bool GetMenuItemRectNative( IntPtr hWnd, IntPtr hMenu, int item, ref RECT rect );
		[DllImport( "user32.dll", EntryPoint = "MenuItemFromPoint" )]
		private static extern int MenuItemFromPointNative( IntPtr hWnd, IntPtr hMenu, POINT screenPoint );
		[DllImport( "user32.dll" )]
		private static extern uint GetMenuState( IntPtr hMenu, uint item, uint flags );
		[DllImport( "user32.dll", CharSet = CharSet.Auto )]
		private static extern int GetMenuString( IntPtr hMenu, uint item, StringBuilder text, int maxCount, uint flags );
		/// <summary>
		/// A second GetMenuString import writes into a caller-supplied buffer pointer.
		/// </summary>
		[DllImport( "user32.dll", EntryPoint = "GetMenuString", CharSet = CharSet.Auto )]
		private static extern int GetMenuStringPtr( IntPtr hMenu, uint item, IntPtr text, int maxCount, uint flags );
		[DllImport( "user32.dll" )]
		private static extern bool RemoveMenu( IntPtr hMenu, uint item, uint flags );
		[DllImport( "user32.dll" )]
		private static extern int EnableMenuItem( IntPtr hMenu, uint item, uint flags );
		[DllImport( "user32.dll", EntryPoint = "SetMenuInfo" )]
		private static extern bool SetMenuInfoNative( IntPtr hMenu, ref MENUINFO info );
		[DllImport( "user32.dll" )]
		private static extern uint TrackPopupMenuEx( IntPtr hMenu, uint flags, int x, int y, IntPtr hWnd, IntPtr tpmParams );
		[DllImport( "user32.dll", EntryPoint = "GetDC" )]
		private static extern IntPtr GetDCNative( IntPtr hWnd );
		[DllImport( "user32.dll", EntryPoint = "GetWindowDC" )]
		private static extern IntPtr GetWindowDCNative( IntPtr hWnd );
		[DllImport( "user32.dll", EntryPoint = "GetDCEx" )]
		private static extern IntPtr GetDCExNative( IntPtr hWnd, IntPtr hRgnClip, uint flags );
		[DllImport( "user32.dll", EntryPoint = "ReleaseDC" )]
		private static extern int ReleaseDCNative( IntPtr hWnd, IntPtr hDC );
		[DllImport( "user32.dll", EntryPoint = "BeginPaint" )]
		private static extern IntPtr BeginPaintNative( IntPtr hWnd, ref PAINTSTRUCT paint );
		[DllImport( "user32.dll", EntryPoint = "EndPaint" )]
		private static extern bool EndPaintNative( IntPtr hWnd, ref PAINTSTRUCT paint );
		[DllImport( "gdi32.dll", EntryPoint = "CreateCompatibleDC" )]
		private static extern IntPtr CreateCompatibleDCNative( IntPtr hDC );
		[DllImport( "gdi32.dll", EntryPoint = "CreateCompatibleBitmap" )]
		private static extern IntPtr CreateCompatibleBitmapNative( IntPtr hDC, int width, int height );
		[DllImport( "gdi32.dll" )]
		private static extern IntPtr CreateDIBSection( IntPtr hDC, ref BITMAPINFO info, int usage, out IntPtr bits, IntPtr section, int offset );
		[DllImport( "gdi32.dll", EntryPoint = "SelectObject" )]
		private static extern IntPtr SelectObjectNative( IntPtr hDC, IntPtr hObject );
		[DllImport( "gdi32.dll", EntryPoint = "DeleteObject" )]
		private static extern bool DeleteObjectNative( IntPtr hObject );
		[DllImport( "gdi32.dll", EntryPoint = "DeleteDC" )]
		private static extern bool DeleteDCNative( IntPtr hDC );
		[DllImport( "gdi32.dll", EntryPoint = "GetStockObject" )]
		private static extern IntPtr GetStockObjectNative( int index );
		[DllImport( "gdi32.dll", EntryPoint = "GetDeviceCaps" )]
		private static extern int GetDeviceCapsNative( IntPtr hDC, int index );
		[DllImport( "gdi32.dll", EntryPoint = "BitBlt" )]
		private static extern bool BitBltNative( IntPtr hdcDest, int x, int y, int width, int height, IntPtr hdcSrc, int xSrc, int ySrc, int rop );
		/// <summary>
		/// AlphaBlend lives in msimg32.dll; the blend function is passed as one int holding the
		/// four BLENDFUNCTION bytes.
		/// </summary>
		[DllImport( "msimg32.dll", EntryPoint = "AlphaBlend" )]
		private static extern bool AlphaBlendNative( IntPtr hdcDest, int x, int y, int width, int height, IntPtr hdcSrc, int xSrc, int ySrc, int widthSrc, int heightSrc, int blendFunction );
		[DllImport( "gdi32.dll" )]
		private static extern int SelectClipRgn( IntPtr hDC, IntPtr hRgn );
		[DllImport( "gdi32.dll", EntryPoint = "IntersectClipRect" )]
		private static extern int IntersectClipRectNative( IntPtr hDC, int left, int top, int right, int bottom );
		[DllImport( "gdi32.dll", EntryPoint = "GetRgnBox" )]
		private static extern int GetRgnBoxNative( IntPtr hRgn, ref RECT rect );
		[DllImport( "gdi32.dll", EntryPoint = "SetViewportOrgEx" )]
		private static extern bool SetViewportOrgExNative( IntPtr hDC, int x, int y, ref POINT previous );
		[DllImport( "user32.dll", EntryPoint = "UpdateLayeredWindow" )]
		private static extern bool UpdateLayeredWindowNative( IntPtr hWnd, IntPtr hdcDest, ref POINT destination, ref SIZE size, IntPtr hdcSrc, ref POINT source, int colorKey, ref BLENDFUNCTION blend, int flags );
		[DllImport( "uxtheme.dll", CharSet = CharSet.Unicode )]
		private static extern int DrawThemeTextEx( IntPtr hTheme, IntPtr hDC, int partId, int stateId, string text, int length, uint flags, ref RECT rect, ref DTTOPTS options );
		[DllImport( "uxtheme.dll", CharSet = CharSet.Unicode )]
		private static extern int GetThemeTextExtent( IntPtr hTheme, IntPtr hDC, int partId, int stateId, string text, int length, uint flags, ref RECT boundingRect, out RECT extentRect );
		[DllImport( "dwmapi.dll", EntryPoint = "DwmDefWindowProc" )]
		private static extern bool DwmDefWindowProcNative( IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam, out IntPtr result );
		[DllImport( "dwmapi.dll" )]
		private static extern int DwmExtendFrameIntoClientArea( IntPtr hWnd, ref MARGINS margins );
		[DllImport( "dwmapi.dll" )]
		private static extern int DwmGetWindowAttribute( IntPtr hWnd, uint attribute, ref RECT value, uint size );
		[DllImport( "imm32.dll", EntryPoint = "ImmGetContext" )]
		private static extern IntPtr ImmGetContextNative( IntPtr hWnd );
		[DllImport( "imm32.dll", EntryPoint = "ImmReleaseContext" )]
		private static extern bool ImmReleaseContextNative( IntPtr hWnd, IntPtr hIMC );
		[DllImport( "imm32.dll", EntryPoint = "ImmGetDefaultIMEWnd" )]
		private static extern IntPtr ImmGetDefaultIMEWndNative( IntPtr hWnd );
		/// <summary>
		/// The W entry point is named because the composition string comes back as raw bytes, for
		/// which no CharSet chooses an entry point.
		/// </summary>
		[DllImport( "imm32.dll", EntryPoint = "ImmGetCompositionStringW" )]
		private static extern int ImmGetCompositionStringNative( IntPtr hIMC, int index, byte[] buffer, int length );
		[DllImport( "imm32.dll", EntryPoint = "ImmNotifyIME" )]
		private static extern bool ImmNotifyIMENative( IntPtr hIMC, int action, int index, int value );
		[DllImport( "imm32.dll", EntryPoint = "ImmSetCandidateWindow" )]
		private static extern bool ImmSetCandidateWindowNative( IntPtr hIMC, ref CANDIDATEFORM candidate );
		/// <summary>
		/// The Unicode font entry point is named explicitly; [In] passes the LOGFONT into the call
		/// without copying it back.
		/// </summary>
		[DllImport( "imm32.dll", EntryPoint = "ImmSetCompositionFontW", CharSet = CharSet.Unicode )]
		private static extern bool ImmSetCompositionFontNative( IntPtr hIMC, [In] LOGFONT font );
		[DllImport( "kernel32.dll", CharSet = CharSet.Auto )]
		private static extern IntPtr LoadLibrary( string fileName );
		[DllImport( "kernel32.dll", EntryPoint = "LoadLibraryEx", CharSet = CharSet.Auto )]
		private static extern IntPtr LoadLibraryExNative( string fileName, IntPtr file, uint flags );
		[DllImport( "kernel32.dll", EntryPoint = "FreeLibrary" )]
		private static extern bool FreeLibraryNative( IntPtr module );
		[DllImport( "user32.dll", CharSet = CharSet.Auto )]
		private static extern int LoadString( IntPtr module, uint id, StringBuilder buffer, int maxCount );
		[DllImport( "winmm.dll", EntryPoint = "PlaySoundW", CharSet = CharSet.Unicode )]
		private static extern bool PlaySoundNative( StringBuilder sound, IntPtr module, int flags );
		[DllImport( "user32.dll" )]
		private static extern bool MessageBeep( int type );
		[DllImport( "user32.dll" )]
		private static extern int ToUnicode( int virtualKey, int scanCode, byte[] keyState, byte[] buffer, int bufferSize, int flags );
		[DllImport( "comctl32.dll" )]
		private static extern bool InitCommonControlsEx( ref INITCommonControls controls );

		#endregion // Native declarations
	}
}
