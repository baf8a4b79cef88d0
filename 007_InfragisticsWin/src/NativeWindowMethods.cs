// How this layer behaves where the Windows libraries are missing (Mono on Linux and other
// non-Windows platforms, where user32, gdi32, uxtheme, dwmapi, imm32, kernel32, msimg32 and
// winmm do not exist):
//
// * Every member the suite calls is a managed wrapper; the DllImport entries are private and
//   are reached only when IsWin32Available is true (the process runs on Windows). Nothing
//   outside this layer has to test the platform.
// * Off Windows each wrapper gives the result Windows would give, through WinForms where WinForms
//   has it: window styles, rectangles, parent/owner, visibility, focus, foreground, window state,
//   cursor position, caret blink time and screen metrics come from the Control found by
//   Control.FromHandle, from Form and from SystemInformation/Screen; SendMessage and PostMessage
//   go to the control's own WndProc (Control.WindowTarget, or BeginInvoke for a post), except
//   WM_SYSCOMMAND (close, minimize, maximize, restore, done on the Form as DefWindowProc does)
//   and WM_SETREDRAW (the control only refreshes when drawing is switched back on); SetWindowPos
//   and ShowWindow move, size and show the control; LoadString returns the dialog button names.
// * What has no managed counterpart answers the way Windows answers a failed call, so that the
//   callers' own fallbacks run: device contexts, bitmaps and regions are IntPtr.Zero and GDI
//   calls return false/0 (DrawCache then draws through its Graphics objects, the layered and
//   glow windows stay as plain forms), window hooks are not installed (IntPtr.Zero), themes are
//   not active (XPThemes draws nothing and the controls use their own non-themed renderers),
//   desktop composition is off, there is no IME context, menus of a window are empty.
// This keeps a form holding the suite's controls, toolbars, dock areas and form manager
// showing, painting and taking mouse and keyboard input under Mono and Xvfb.

using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Declarations of the Win32 API used by the suite, and managed helpers around window styles,
	/// with the behaviour described at the top of this file where those libraries are missing.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[ComVisible(false)]
	internal static partial class NativeWindowMethods
	{
		#region Platform

		/// <summary>
		/// Read once when the type is first used, so the answer is fixed for the life of the
		/// process. Win32NT covers the NT family and Win32Windows the older 9x family. Any other
		/// PlatformID value, such as Unix or MacOSX, yields false.
		/// </summary>
		private static readonly bool isWin32Available =
			Environment.OSVersion.Platform == PlatformID.Win32NT ||
			Environment.OSVersion.Platform == PlatformID.Win32Windows;

		/// <summary>
		/// True when the process runs on Windows, where the native libraries can be called.
		/// </summary>
		internal static bool IsWin32Available
		{
			// Returns the cached field, so testing it on every call costs only a field read. The
			// operating system is never queried again.
			get { return isWin32Available; }
		}

		#endregion // Platform

		#region Constants

		/// <summary>
		/// IntPtr cannot be a const, so these are static readonly fields. TRUE and FALSE let
		/// pointer-sized message results be compared or returned without a cast.
		/// </summary>
		internal static readonly IntPtr TRUE = new IntPtr( 1 );
		internal static readonly IntPtr FALSE = IntPtr.Zero;
		/// <summary>
		/// These are the special insert-after handles for SetWindowPos. new IntPtr(-1) is
		/// sign-extended, so on a 64-bit process it is all ones, as the native value is.
		/// </summary>
		internal static readonly IntPtr HWND_TOPMOST = new IntPtr( -1 );
		internal static readonly IntPtr HWND_NOTOPMOST = new IntPtr( -2 );

		/// <summary>
		/// Zero, the value that region and many GDI calls return when they fail.
		/// </summary>
		internal const int ERROR = 0;

		// Alpha blending
		internal const byte AC_SRC_OVER = 0x00;
		/// <summary>
		/// AC_SRC_ALPHA goes in BLENDFUNCTION.AlphaFormat when the source bitmap carries per-pixel
		/// alpha. ULW_ALPHA tells UpdateLayeredWindow to use the blend function. SRCCOPY is the
		/// plain copy raster operation for BitBlt.
		/// </summary>
		internal const byte AC_SRC_ALPHA = 0x01;
		internal const int ULW_ALPHA = 0x02;
		internal const int SRCCOPY = 0x00CC0020;

		// Animation control
		internal const int ACM_OPEN = 0x0400 + 103;

		// IME
		internal const int ATTR_INPUT = 0x00;
		/// <summary>
		/// Each character of the composition string gets one attribute byte holding one of these
		/// values, read with GCS_COMPATTR.
		/// </summary>
		internal const int ATTR_TARGET_CONVERTED = 0x01;
		internal const int ATTR_CONVERTED = 0x02;
		internal const int ATTR_TARGET_NOTCONVERTED = 0x03;
		internal const int ATTR_INPUT_ERROR = 0x04;
		internal const int ATTR_FIXEDCONVERTED = 0x05;
		internal const int CFS_CANDIDATEPOS = 0x0040;
		internal const int CPS_COMPLETE = 0x0001;
		internal const int CPS_CANCEL = 0x0004;
		internal const int NI_COMPOSITIONSTR = 0x0015;
		/// <summary>
		/// These are single bits that may be OR'ed together, as in the lParam of
		/// WM_IME_COMPOSITION. For example, GCS_COMPSTR | GCS_COMPATTR = 0x08 | 0x10 = 0x18, and a
		/// test such as (lParam &amp; GCS_RESULTSTR) != 0 picks out a finished string.
		/// </summary>
		internal const int GCS_COMPREADSTR = 0x0001;
		internal const int GCS_COMPREADATTR = 0x0002;
		internal const int GCS_COMPREADCLAUSE = 0x0004;
		internal const int GCS_COMPSTR = 0x0008;
		internal const int GCS_COMPATTR = 0x0010;
		internal const int GCS_COMPCLAUSE = 0x0020;
		internal const int GCS_CURSORPOS = 0x0080;
		internal const int GCS_DELTASTART = 0x0100;
		internal const int GCS_RESULTREADSTR = 0x0200;
		internal const int GCS_RESULTREADCLAUSE = 0x0400;
		internal const int GCS_RESULTSTR = 0x0800;
		internal const int GCS_RESULTCLAUSE = 0x1000;
		internal const int IMR_QUERYCHARPOSITION = 0x0006;

		// Window longs
		internal const int GWL_STYLE = -16;
		internal const int GWL_EXSTYLE = -20;
		internal const int GWL_HWNDPARENT = -8;

		// Hooks
		internal const int HC_ACTION = 0;
		/// <summary>
		/// HC_ACTION is the hook code on which a hook procedure must process the message. Other
		/// codes are passed on to the next hook.
		/// </summary>
		internal const int WH_CALLWNDPROC = 4;

		// Hit test codes
		internal const int HTTRANSPARENT = -1;
		internal const int HTNOWHERE = 0;
		internal const int HTCLIENT = 1;
		internal const int HTCAPTION = 2;
		internal const int HTSYSMENU = 3;
		internal const int HTMINBUTTON = 8;
		internal const int HTMAXBUTTON = 9;
		internal const int HTLEFT = 10;
		internal const int HTRIGHT = 11;
		internal const int HTTOP = 12;
		internal const int HTTOPLEFT = 13;
		internal const int HTTOPRIGHT = 14;
		internal const int HTBOTTOM = 15;
		internal const int HTBOTTOMLEFT = 16;
		internal const int HTBOTTOMRIGHT = 17;
		internal const int HTBORDER = 18;
		internal const int HTCLOSE = 20;
		internal const int HTHELP = 21;

		// Library loading
		internal const uint LOAD_LIBRARY_AS_DATAFILE = 0x00000002;

		// Device caps
		internal const int LOGPIXELSX = 88;
		internal const int LOGPIXELSY = 90;
		/// <summary>
		/// The value stored in LOGFONT.lfCharSet for symbol fonts.
		/// </summary>
		internal const byte SYMBOL_CHARSET = 2;

		/// <summary>
		/// Returned for WM_MOUSEACTIVATE, this keeps the window from being activated by the click
		/// while the mouse message is still delivered.
		/// </summary>
		internal const int MA_NOACTIVATE = 3;
		/// <summary>
		/// 0x1000 is the month-calendar message base, so this is 4096 + 22 = 4118 (0x1016).
		/// </summary>
		internal const int MCM_GETCURRENTVIEW = 0x1000 + 22;

		// Menus
		internal const uint MF_BYCOMMAND = 0x00000000;
		internal const uint MF_GRAYED = 0x00000001;
		internal const uint MF_DISABLED = 0x00000002;
		internal const uint MFS_GRAYED = 0x00000003;
		/// <summary>
		/// MFS_GRAYED is MF_GRAYED | MF_DISABLED = 0x1 | 0x2 = 0x3. MFS_DISABLED has the same
		/// value, so either name sets both bits.
		/// </summary>
		internal const uint MFS_DISABLED = MFS_GRAYED;
		internal const uint MFS_CHECKED = 0x00000008;
		internal const uint MFT_BITMAP = 0x00000004;
		internal const uint MFT_SEPARATOR = 0x00000800;
		internal const uint MIIM_STATE = 0x00000001;
		internal const uint MIIM_ID = 0x00000002;
		internal const uint MIIM_SUBMENU = 0x00000004;
		internal const uint MIIM_CHECKMARKS = 0x00000008;
		internal const uint MIIM_TYPE = 0x00000010;
		internal const uint MIIM_DATA = 0x00000020;

		// Mouse key state
		internal const int MK_LBUTTON = 0x0001;
		internal const int MK_RBUTTON = 0x0002;
		internal const int MK_MBUTTON = 0x0010;

		// RedrawWindow
		internal const int RDW_INVALIDATE = 0x0001;
		internal const int RDW_INTERNALPAINT = 0x0002;
		internal const int RDW_ERASE = 0x0004;
		internal const int RDW_ALLCHILDREN = 0x0080;
		internal const int RDW_UPDATENOW = 0x0100;
		internal const int RDW_ERASENOW = 0x0200;
		internal const int RDW_FRAME = 0x0400;

		// Scroll bars
		internal const int SB_HORZ = 0;
		internal const int SB_VERT = 1;
		internal const int SB_BOTH = 3;
		internal const int SIF_RANGE = 0x0001;
		internal const int SIF_PAGE = 0x0002;
		internal const int SIF_POS = 0x0004;

		// System commands
		internal const int SC_SIZE = 0xF000;
		internal const int SC_MOVE = 0xF010;
		internal const int SC_MINIMIZE = 0xF020;
		internal const int SC_MAXIMIZE = 0xF030;
		internal const int SC_NEXTWINDOW = 0xF040;
		internal const int SC_CLOSE = 0xF060;
		internal const int SC_MOUSEMENU = 0xF090;
		internal const int SC_KEYMENU = 0xF100;
		internal const int SC_RESTORE = 0xF120;
		internal const int SC_CONTEXTHELP = 0xF180;

		// SetWindowPos
		internal const int SWP_NOSIZE = 0x0001;
		internal const int SWP_NOMOVE = 0x0002;
		internal const int SWP_NOZORDER = 0x0004;
		internal const int SWP_NOACTIVATE = 0x0010;
		internal const int SWP_FRAMECHANGED = 0x0020;
		/// <summary>
		/// This is the same bit as SWP_FRAMECHANGED, so passing either one makes the frame be
		/// recalculated and redrawn.
		/// </summary>
		internal const int SWP_DRAWFRAME = SWP_FRAMECHANGED;
		internal const int SWP_SHOWWINDOW = 0x0040;
		internal const int SWP_HIDEWINDOW = 0x0080;
		internal const int SWP_NOOWNERZORDER = 0x0200;
		internal const int SWP_NOSENDCHANGING = 0x0400;

		/// <summary>
		/// SW_SHOWNA shows the window in its current state without activating it, which suits
		/// popups that must not take focus.
		/// </summary>
		internal const int SW_HIDE = 0;
		internal const int SW_SHOWNA = 8;

		// Window messages
		internal const int WM_CREATE = 0x0001;
		internal const int WM_DESTROY = 0x0002;
		internal const int WM_SIZE = 0x0005;
		internal const int WM_KILLFOCUS = 0x0008;
		internal const int WM_SETREDRAW = 0x000B;
		internal const int WM_SETTEXT = 0x000C;
		internal const int WM_PAINT = 0x000F;
		internal const int WM_ERASEBKGND = 0x0014;
		internal const int WM_SHOWWINDOW = 0x0018;
		internal const int WM_ACTIVATEAPP = 0x001C;
		internal const int WM_SETCURSOR = 0x0020;
		internal const int WM_MOUSEACTIVATE = 0x0021;
		internal const int WM_GETMINMAXINFO = 0x0024;
		internal const int WM_GETOBJECT = 0x003D;
		internal const int WM_WINDOWPOSCHANGING = 0x0046;
		internal const int WM_WINDOWPOSCHANGED = 0x0047;
		internal const int WM_NOTIFY = 0x004E;
		internal const int WM_STYLECHANGING = 0x007C;
		internal const int WM_STYLECHANGED = 0x007D;
		internal const int WM_SETICON = 0x0080;
		internal const int WM_NCDESTROY = 0x0082;
		internal const int WM_NCCALCSIZE = 0x0083;
		internal const int WM_NCHITTEST = 0x0084;
		internal const int WM_NCPAINT = 0x0085;
		internal const int WM_NCACTIVATE = 0x0086;
		internal const int WM_NCUAHDRAWCAPTION = 0x00AE;
		internal const int WM_NCUAHDRAWFRAME = 0x00AF;
		internal const int WM_NCLBUTTONDOWN = 0x00A1;
		internal const int WM_NCRBUTTONDOWN = 0x00A4;
		internal const int WM_NCRBUTTONUP = 0x00A5;
		internal const int WM_NCMBUTTONDOWN = 0x00A7;
		internal const int WM_KEYDOWN = 0x0100;
		internal const int WM_CHAR = 0x0102;
		internal const int WM_IME_STARTCOMPOSITION = 0x010D;
		internal const int WM_IME_ENDCOMPOSITION = 0x010E;
		internal const int WM_IME_COMPOSITION = 0x010F;
		internal const int WM_COMMAND = 0x0111;
		internal const int WM_SYSCOMMAND = 0x0112;
		internal const int WM_HSCROLL = 0x0114;
		internal const int WM_VSCROLL = 0x0115;
		internal const int WM_INITMENUPOPUP = 0x0117;
		internal const int WM_UNINITMENUPOPUP = 0x0125;
		internal const int WM_QUERYUISTATE = 0x0129;
		internal const int WM_MOUSEMOVE = 0x0200;
		internal const int WM_LBUTTONDOWN = 0x0201;
		internal const int WM_LBUTTONUP = 0x0202;
		internal const int WM_RBUTTONDOWN = 0x0204;
		internal const int WM_RBUTTONUP = 0x0205;
		internal const int WM_MBUTTONDOWN = 0x0207;
		internal const int WM_MBUTTONUP = 0x0208;
		internal const int WM_MOUSEWHEEL = 0x020A;
		internal const int WM_XBUTTONDOWN = 0x020B;
		internal const int WM_PARENTNOTIFY = 0x0210;
		internal const int WM_ENTERMENULOOP = 0x0211;
		internal const int WM_EXITMENULOOP = 0x0212;
		internal const int WM_MDIDESTROY = 0x0221;
		internal const int WM_MDIACTIVATE = 0x0222;
		internal const int WM_ENTERSIZEMOVE = 0x0231;
		internal const int WM_EXITSIZEMOVE = 0x0232;
		internal const int WM_IME_SETCONTEXT = 0x0281;
		internal const int WM_IME_REQUEST = 0x0288;
		internal const int WM_PRINT = 0x0317;
		internal const int WM_PRINTCLIENT = 0x0318;
		internal const int WM_DWMCOMPOSITIONCHANGED = 0x031E;
		/// <summary>
		/// WinForms adds this offset to messages it reflects back to the child control that sent
		/// them. A reflected WM_NOTIFY therefore arrives as 0x2000 + 0x004E = 0x204E.
		/// </summary>
		internal const int WM_REFLECT = 0x2000;

		// Window styles
		internal const int WS_VISIBLE = 0x10000000;
		internal const int WS_CAPTION = 0x00C00000;
		internal const int WS_BORDER = 0x00800000;
		internal const int WS_VSCROLL = 0x00200000;
		internal const int WS_HSCROLL = 0x00100000;
		internal const int WS_SYSMENU = 0x00080000;
		internal const int WS_THICKFRAME = 0x00040000;
		internal const int WS_MINIMIZEBOX = 0x00020000;
		internal const int WS_MAXIMIZEBOX = 0x00010000;
		internal const int WS_CHILD = 0x40000000;
		internal const int WS_EX_TOPMOST = 0x00000008;
		internal const int WS_EX_CLIENTEDGE = 0x00000200;
		internal const int WS_EX_MDICHILD = 0x00000040;
		internal const int WS_EX_LAYERED = 0x00080000;

		#endregion // Constants

		#region Enums

		/// <summary>
		/// Fade_HiddenWindow is an alias with Blend's value. Combined with Hide it fades a window
		/// out: 0x00080000 | 0x00010000 = 0x00090000.
		/// </summary>
		[Flags]
		internal enum AnimateWindowFlags
		{
			Hide = 0x00010000,
			Blend = 0x00080000,
			Fade_HiddenWindow = Blend,
		}

		/// <summary>
		/// The flags for GetDCEx. They are uint-based to match the native DWORD parameter.
		/// </summary>
		[Flags]
		internal enum DCExFlags : uint
		{
			DCX_WINDOW = 0x00000001,
			DCX_CACHE = 0x00000002,
			DCX_CLIPCHILDREN = 0x00000008,
			DCX_CLIPSIBLINGS = 0x00000010,
			DCX_INTERSECTRGN = 0x00000080,
		}

		/// <summary>
		/// The bits of DTTOPTS.dwFlags, each telling DrawThemeTextEx to read one field of the
		/// options. For example, DTT_TEXTCOLOR | DTT_COMPOSITED = 1 + 8192 = 0x2001 uses crText and
		/// draws for a composited surface.
		/// </summary>
		[Flags]
		internal enum DTT_FLAGS
		{
			DTT_TEXTCOLOR = 1 << 0,
			DTT_BORDERCOLOR = 1 << 1,
			DTT_SHADOWCOLOR = 1 << 2,
			DTT_SHADOWTYPE = 1 << 3,
			DTT_SHADOWOFFSET = 1 << 4,
			DTT_BORDERSIZE = 1 << 5,
			DTT_FONTPROP = 1 << 6,
			DTT_COLORPROP = 1 << 7,
			DTT_STATEID = 1 << 8,
			DTT_CALCRECT = 1 << 9,
			DTT_APPLYOVERLAY = 1 << 10,
			DTT_GLOWSIZE = 1 << 11,
			DTT_CALLBACK = 1 << 12,
			DTT_COMPOSITED = 1 << 13,
		}

		// Compared with plain int hit test codes, so these are constants rather than an enum.
		internal static class HitTest
		{
			internal const int NOWHERE = HTNOWHERE;
			internal const int CLIENT = HTCLIENT;
			internal const int CAPTION = HTCAPTION;
			internal const int BORDER = HTBORDER;
		}

		/// <summary>
		/// Cast to int, these members give the same numbers as the class constants, so both forms
		/// compare equal.
		/// </summary>
		internal enum NCHitTestResults
		{
			HTNOWHERE = NativeWindowMethods.HTNOWHERE,
			HTCLIENT = NativeWindowMethods.HTCLIENT,
			HTCAPTION = NativeWindowMethods.HTCAPTION,
		}

		/// <summary>
		/// SWP_NOREPOSITION aliases SWP_NOOWNERZORDER and shares its bit. A common combination is
		/// SWP_NOSIZE | SWP_NOMOVE | SWP_NOZORDER = 0x7, which changes only the remaining flagged
		/// aspects such as the frame or visibility.
		/// </summary>
		[Flags]
		internal enum SetWindowPosEnum
		{
			SWP_NOSIZE = NativeWindowMethods.SWP_NOSIZE,
			SWP_NOMOVE = NativeWindowMethods.SWP_NOMOVE,
			SWP_NOZORDER = NativeWindowMethods.SWP_NOZORDER,
			SWP_NOACTIVATE = NativeWindowMethods.SWP_NOACTIVATE,
			SWP_FRAMECHANGED = NativeWindowMethods.SWP_FRAMECHANGED,
			SWP_SHOWWINDOW = NativeWindowMethods.SWP_SHOWWINDOW,
			SWP_NOOWNERZORDER = NativeWindowMethods.SWP_NOOWNERZORDER,
			SWP_NOREPOSITION = SWP_NOOWNERZORDER,
			SWP_NOSENDCHANGING = NativeWindowMethods.SWP_NOSENDCHANGING,
		}

		/// <summary>
		/// This has the same bits as SetWindowPosEnum but no SWP_NOSENDCHANGING, so the two enums
		/// convert to each other through int.
		/// </summary>
		[Flags]
		internal enum SWP
		{
			SWP_NOSIZE = NativeWindowMethods.SWP_NOSIZE,
			SWP_NOMOVE = NativeWindowMethods.SWP_NOMOVE,
			SWP_NOZORDER = NativeWindowMethods.SWP_NOZORDER,
			SWP_NOACTIVATE = NativeWindowMethods.SWP_NOACTIVATE,
			SWP_FRAMECHANGED = NativeWindowMethods.SWP_FRAMECHANGED,
			SWP_SHOWWINDOW = NativeWindowMethods.SWP_SHOWWINDOW,
			SWP_NOOWNERZORDER = NativeWindowMethods.SWP_NOOWNERZORDER,
			SWP_NOREPOSITION = SWP_NOOWNERZORDER,
		}

		/// <summary>
		/// This mixes general window messages with EM_ messages for edit controls. EM_GETCHARFORMAT
		/// is WM_USER + 58 = 0x043A, a rich edit message.
		/// </summary>
		internal enum WindowMessages
		{
			WM_GETTEXT = 0x000D,
			WM_GETTEXTLENGTH = 0x000E,
			WM_ERASEBKGND = NativeWindowMethods.WM_ERASEBKGND,
			WM_WINDOWPOSCHANGING = NativeWindowMethods.WM_WINDOWPOSCHANGING,
			WM_NCDESTROY = NativeWindowMethods.WM_NCDESTROY,
			WM_NCCALCSIZE = NativeWindowMethods.WM_NCCALCSIZE,
			WM_CLEAR = 0x0303,
			WM_PRINT = NativeWindowMethods.WM_PRINT,
			WM_PRINTCLIENT = NativeWindowMethods.WM_PRINTCLIENT,
			EM_GETSEL = 0x00B0,
			EM_SETSEL = 0x00B1,
			EM_GETLINECOUNT = 0x00BA,
			EM_LINEINDEX = 0x00BB,
			EM_LINELENGTH = 0x00C1,
			EM_REPLACESEL = 0x00C2,
			EM_GETFIRSTVISIBLELINE = 0x00CE,
			EM_LINEFROMCHAR = 0x00C9,
			EM_POSFROMCHAR = 0x00D6,
			EM_GETCHARFORMAT = 0x0400 + 58,
		}

		/// <summary>
		/// The enum is uint-based so WS_POPUP (0x80000000) fits. WS_CAPTION contains the WS_BORDER
		/// bit (0x00C00000 &amp; 0x00800000 != 0), so a test for WS_BORDER also succeeds on a
		/// captioned window.
		/// </summary>
		[Flags]
		internal enum WindowStyle : uint
		{
			WS_OVERLAPPED = 0x00000000,
			WS_BORDER = 0x00800000,
			WS_CAPTION = 0x00C00000,
			WS_VSCROLL = 0x00200000,
			WS_HSCROLL = 0x00100000,
			WS_SYSMENU = 0x00080000,
			WS_THICKFRAME = 0x00040000,
			WS_VISIBLE = 0x10000000,
			WS_CHILD = 0x40000000,
			WS_POPUP = 0x80000000,
		}

		/// <summary>
		/// These are extended styles, read and written through GWL_EXSTYLE. WS_EX_LEFT is zero and
		/// so never shows up in a bit test.
		/// </summary>
		[Flags]
		internal enum WindowStyleEx : uint
		{
			WS_EX_LEFT = 0x00000000,
			WS_EX_DLGMODALFRAME = 0x00000001,
			WS_EX_TOPMOST = 0x00000008,
			WS_EX_WINDOWEDGE = 0x00000100,
			WS_EX_CLIENTEDGE = 0x00000200,
			WS_EX_LAYERED = 0x00080000,
		}

		#endregion // Enums

		#region Delegates

		/// <summary>
		/// A delegate passed to SetWindowsHookEx must stay referenced for as long as the hook is
		/// installed. Otherwise the garbage collector may free it while native code still calls it.
		/// </summary>
		internal delegate IntPtr HookProc( int ncode, IntPtr wParam, IntPtr lParam );

		internal delegate IntPtr HookProcCallback( int ncode, IntPtr wParam, IntPtr lParam );

		#endregion // Delegates

		#region Structs

		/// <summary>
		/// Sequential layout with two 32-bit ints matches the native POINT, so the struct can be
		/// passed by ref or read from a message pointer.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		internal struct POINT
		{
			public int X;
			public int Y;

			public POINT( int x, int y )
			{
				this.X = x;
				this.Y = y;
			}

			public POINT( Point point )
				: this( point.X, point.Y )
			{
			}

			/// <summary>
			/// Gives the same result as the Point constructor. It exists as a factory for call
			/// sites that prefer one.
			/// </summary>
			public static POINT FromPoint( Point point )
			{
				return new POINT( point.X, point.Y );
			}

			public Point ToPoint()
			{
				return new Point( this.X, this.Y );
			}
		}

		/// <summary>
		/// IsEmpty needs both sides to be zero. A size of (0, 5) is not empty even though it has no
		/// area.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		internal struct SIZE
		{
			public int Width;
			public int Height;

			public SIZE( int width, int height )
			{
				this.Width = width;
				this.Height = height;
			}

			public static SIZE FromSize( Size size )
			{
				return new SIZE( size.Width, size.Height );
			}

			public bool IsEmpty
			{
				get { return this.Width == 0 && this.Height == 0; }
			}
		}

		/// <summary>
		/// Stores edges, not a size. Right and bottom are exclusive, as in Rectangle, so
		/// FromLTWH(10, 20, 30, 40) gives left 10, top 20, right 40, bottom 60, and Width 30.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		internal struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;

			public RECT( int left, int top, int right, int bottom )
			{
				this.left = left;
				this.top = top;
				this.right = right;
				this.bottom = bottom;
			}

			/// <summary>
			/// Takes Rectangle.Right and Rectangle.Bottom, which are already Left + Width and Top +
			/// Height, so converting to RECT and back through Rect gives the original rectangle.
			/// </summary>
			public RECT( Rectangle rect )
				: this( rect.Left, rect.Top, rect.Right, rect.Bottom )
			{
			}

			public static RECT FromLTWH( int left, int top, int width, int height )
			{
				return new RECT( left, top, left + width, top + height );
			}

			/// <summary>
			/// Another name for FromLTWH, giving the same result.
			/// </summary>
			public static RECT FromXYWH( int x, int y, int width, int height )
			{
				return FromLTWH( x, y, width, height );
			}

			public static RECT FromRectangle( Rectangle rect )
			{
				return new RECT( rect );
			}

			public int Left { get { return this.left; } set { this.left = value; } }
			public int Top { get { return this.top; } set { this.top = value; } }
			public int Right { get { return this.right; } set { this.right = value; } }
			public int Bottom { get { return this.bottom; } set { this.bottom = value; } }
			/// <summary>
			/// Width and Height are not clamped. They are negative when right &lt; left or bottom
			/// &lt; top, for example in a mirrored or inverted rectangle.
			/// </summary>
			public int Width { get { return this.right - this.left; } }
			public int Height { get { return this.bottom - this.top; } }
			public Point Location { get { return new Point( this.left, this.top ); } }
			public Size Size { get { return new Size( this.Width, this.Height ); } }
			public Rectangle Rect { get { return Rectangle.FromLTRB( this.left, this.top, this.right, this.bottom ); } }

			public Rectangle ToRectangle()
			{
				return this.Rect;
			}

			/// <summary>
			/// Changes the struct in place. Calling it on a copy, such as a RECT returned by a
			/// property, leaves the stored value unchanged.
			/// </summary>
			public void Offset( int x, int y )
			{
				this.left += x;
				this.right += x;
				this.top += y;
				this.bottom += y;
			}
		}

		/// <summary>
		/// The four bytes must keep this order for AlphaBlend and UpdateLayeredWindow. A
		/// SourceConstantAlpha of 255 with AC_SRC_ALPHA uses only the bitmap's per-pixel alpha.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		internal struct BLENDFUNCTION
		{
			public byte BlendOp;
			public byte BlendFlags;
			public byte SourceConstantAlpha;
			public byte AlphaFormat;
		}

		/// <summary>
		/// dwStyle selects which of ptCurrentPos and rcArea the IME reads. With CFS_CANDIDATEPOS
		/// only the point is used.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		internal struct CANDIDATEFORM
		{
			public int dwIndex;
			public int dwStyle;
			public POINT ptCurrentPos;
			public RECT rcArea;
		}

		/// <summary>
		/// The field order, with lParam first and hwnd last, is the native layout, reversed from a
		/// window procedure's argument order. A WH_CALLWNDPROC hook receives a pointer to this in
		/// its lParam. hWnd and msg only give other names for two of the fields.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		internal struct CWPSTRUCT
		{
			public IntPtr lParam;
			public IntPtr wParam;
			public int message;
			public IntPtr hwnd;

			public IntPtr hWnd { get { return this.hwnd; } }
			public int msg { get { return this.message; } }
		}

		/// <summary>
		/// dwSize must hold Marshal.SizeOf of this struct, and only the fields whose DTT_FLAGS bit
		/// is set in dwFlags are read. fApplyOverlay is marshalled as a 4-byte Win32 BOOL.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		internal struct DTTOPTS
		{
			public int dwSize;
			public int dwFlags;
			public uint crText;
			public uint crBorder;
			public uint crShadow;
			public int iTextShadowType;
			public POINT ptShadowOffset;
			public int iBorderSize;
			public int iFontPropId;
			public int iColorPropId;
			public int iStateId;
			public bool fApplyOverlay;
			public int iGlowSize;
			public IntPtr pfnDrawTextCallback;
			public IntPtr lParam;

			public DTTOPTS( int dwSize, int dwFlags, uint crText, uint crBorder, uint crShadow, int iTextShadowType,
				POINT ptShadowOffset, int iBorderSize, int iFontPropId, int iColorPropId, int iStateId,
				bool fApplyOverlay, int iGlowSize, int pfnDrawTextCallback, IntPtr lParam )
			{
				this.dwSize = dwSize;
				this.dwFlags = dwFlags;
				this.crText = crText;
				this.crBorder = crBorder;
				this.crShadow = crShadow;
				this.iTextShadowType = iTextShadowType;
				this.ptShadowOffset = ptShadowOffset;
				this.iBorderSize = iBorderSize;
				this.iFontPropId = iFontPropId;
				this.iColorPropId = iColorPropId;
				this.iStateId = iStateId;
				this.fApplyOverlay = fApplyOverlay;
				this.iGlowSize = iGlowSize;
				// The callback arrives as an int and is widened here into the pointer-sized field.
				this.pfnDrawTextCallback = new IntPtr( pfnDrawTextCallback );
				this.lParam = lParam;
			}
		}

		/// <summary>
		/// dwSize is checked by the IME before it fills pt, cLineHeight and rcDocument in reply to
		/// IMR_QUERYCHARPOSITION.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		internal struct IMECHARPOSITION
		{
			public int dwSize;
			public int dwCharPos;
			public POINT pt;
			public uint cLineHeight;
			public RECT rcDocument;
		}

		[StructLayout( LayoutKind.Sequential )]
		internal struct INITCommonControls
		{
			public int dwSize;
			public int dwICC;

			// The flags of the control classes to register, as the caller's enum of them.
			public INITCommonControls( Enum commonControlType )
			{
				// Two ints give dwSize = 8. dwICC receives the numeric value of the enum.
				// Convert.ToInt32 throws OverflowException when a uint-based value is above
				// int.MaxValue.
				this.dwSize = Marshal.SizeOf( typeof( INITCommonControls ) );
				this.dwICC = Convert.ToInt32( commonControlType );
			}
		}

		// A class, so that Font.ToLogFont can fill it in place.
		[StructLayout( LayoutKind.Sequential, CharSet = CharSet.Auto )]
		internal class LOGFONT
		{
			public int lfHeight;
			public int lfWidth;
			public int lfEscapement;
			public int lfOrientation;
			public int lfWeight;
			public byte lfItalic;
			public byte lfUnderline;
			public byte lfStrikeOut;
			public byte lfCharSet;
			public byte lfOutPrecision;
			public byte lfClipPrecision;
			public byte lfQuality;
			public byte lfPitchAndFamily;
			/// <summary>
			/// ByValTStr with SizeConst 32 marshals a fixed 32-character buffer. A face name longer
			/// than 31 characters is cut to leave room for the terminator.
			/// </summary>
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 32 )]
			public string lfFaceName;

			// The flag only picks this constructor; every field starts cleared.
			public LOGFONT( bool unused )
			{
				this.lfFaceName = string.Empty;
			}
		}

		/// <summary>
		/// The fields run Left, Right, Top, Bottom, unlike RECT's left, top, right, bottom. The
		/// constructor takes its arguments in the same order, so arguments written in RECT order
		/// end up in the wrong edges.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		internal struct MARGINS
		{
			public int Left;
			public int Right;
			public int Top;
			public int Bottom;

			public MARGINS( int left, int right, int top, int bottom )
			{
				this.Left = left;
				this.Right = right;
				this.Top = top;
				this.Bottom = bottom;
			}
		}

		/// <summary>
		/// cbSize must be set to the struct size, and fMask chooses which members are read or
		/// written.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		internal struct MENUINFO
		{
			public int cbSize;
			public uint fMask;
			public uint dwStyle;
			public uint cyMax;
			public IntPtr hbrBack;
			public uint dwContextHelpID;
			public IntPtr dwMenuData;
		}

		/// <summary>
		/// fMask made of MIIM_ bits decides which members take part. When text is read, dwTypeData
		/// points to a buffer and cch holds its length in characters.
		/// </summary>
		[StructLayout( LayoutKind.Sequential, CharSet = CharSet.Auto )]
		internal struct MENUITEMINFO
		{
			public int cbSize;
			public uint fMask;
			public uint fType;
			public uint fState;
			public uint wID;
			public IntPtr hSubMenu;
			public IntPtr hbmpChecked;
			public IntPtr hbmpUnchecked;
			public IntPtr dwItemData;
			public IntPtr dwTypeData;
			public uint cch;
			public IntPtr hbmpItem;
		}

		/// <summary>
		/// The lParam of WM_GETMINMAXINFO points to this struct. Changing ptMaxSize, ptMaxPosition
		/// or the track sizes changes how large the window may become when maximized or resized.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		internal struct MINMAXINFO
		{
			public POINT ptReserved;
			public POINT ptMaxSize;
			public POINT ptMaxPosition;
			public POINT ptMinTrackSize;
			public POINT ptMaxTrackSize;
		}

		/// <summary>
		/// This is used when WM_NCCALCSIZE has a nonzero wParam. On return the first rectangle must
		/// hold the new client area, which is how a custom frame takes or gives back border space.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		internal struct NCCALCSIZE_PARAMS
		{
			public RECT rectProposed;
			public RECT rectBeforeMove;
			public RECT rectClientBeforeMove;
			public IntPtr ptrWindowPos;
		}

		/// <summary>
		/// Every WM_NOTIFY lParam points to a block that starts with this header. The code field
		/// tells which notification it is and what larger struct follows.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		internal struct NMHDR
		{
			public IntPtr hwndFrom;
			public IntPtr idFrom;
			public int code;
		}

		/// <summary>
		/// The bool fields marshal as 4-byte BOOLs, and the 32-byte reserved array completes the
		/// native size.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		internal struct PAINTSTRUCT
		{
			public IntPtr hdc;
			public bool fErase;
			public RECT rcPaint;
			public bool fRestore;
			public bool fIncUpdate;
			[MarshalAs( UnmanagedType.ByValArray, SizeConst = 32 )]
			public byte[] rgbReserved;
		}

		/// <summary>
		/// The offsets count bytes from the start of this struct to text stored right after it. A
		/// reply to IMR_RECONVERTSTRING therefore allocates dwSize bytes, with the header followed
		/// by the string.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		internal struct RECONVERTSTRING
		{
			public int dwSize;
			public int dwVersion;
			public int dwStrLen;
			public int dwStrOffset;
			public int dwCompStrLen;
			public int dwCompStrOffset;
			public int dwTargetStrLen;
			public int dwTargetStrOffset;
		}

		/// <summary>
		/// fMask made of SIF_ bits picks the fields used. For example, SIF_RANGE | SIF_PAGE |
		/// SIF_POS = 0x7 sets or reads nMin, nMax, nPage and nPos together.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		internal struct SCROLLINFO
		{
			public int cbSize;
			public int fMask;
			public int nMin;
			public int nMax;
			public int nPage;
			public int nPos;
			public int nTrackPos;
		}

		/// <summary>
		/// The lParam of WM_STYLECHANGING and WM_STYLECHANGED points to this struct. StyleStruct
		/// below has the same layout, so the same pointer can be read as either type.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		internal struct STYLESTRUCT
		{
			public int styleOld;
			public int styleNew;
		}

		[StructLayout( LayoutKind.Sequential )]
		internal struct StyleStruct
		{
			public int styleOld;
			public int styleNew;
		}

		/// <summary>
		/// With CharSet.Auto the four char fields are 2-byte UTF-16 units, matching the wide
		/// TEXTMETRIC.
		/// </summary>
		[StructLayout( LayoutKind.Sequential, CharSet = CharSet.Auto )]
		internal struct TextMetric
		{
			public int tmHeight;
			public int tmAscent;
			public int tmDescent;
			public int tmInternalLeading;
			public int tmExternalLeading;
			public int tmAveCharWidth;
			public int tmMaxCharWidth;
			public int tmWeight;
			public int tmOverhang;
			public int tmDigitizedAspectX;
			public int tmDigitizedAspectY;
			public char tmFirstChar;
			public char tmLastChar;
			public char tmDefaultChar;
			public char tmBreakChar;
			public byte tmItalic;
			public byte tmUnderlined;
			public byte tmStruckOut;
			public byte tmPitchAndFamily;
			public byte tmCharSet;
		}

		/// <summary>
		/// rcExclude is the screen area a popup menu must not cover when TrackPopupMenuEx places
		/// it.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		internal struct TPMPARAMS
		{
			public int cbSize;
			public RECT rcExclude;
		}

		/// <summary>
		/// cbSize must be set before GetWindowInfo. dwStyle and dwExStyle hold the same bits as
		/// GWL_STYLE and GWL_EXSTYLE.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		internal struct WINDOWINFO
		{
			public int cbSize;
			public RECT rcWindow;
			public RECT rcClient;
			public int dwStyle;
			public int dwExStyle;
			public int dwWindowStatus;
			public int cxWindowBorders;
			public int cyWindowBorders;
			public short atomWindowType;
			public short wCreatorVersion;
		}

		/// <summary>
		/// This arrives through the lParam of WM_WINDOWPOSCHANGING and WM_WINDOWPOSCHANGED. flags
		/// holds SWP_ bits, and while the position is changing the handler may edit x, y, cx, cy or
		/// flags to alter the move.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		internal struct WINDOWPOS
		{
			public IntPtr hwnd;
			public IntPtr hwndInsertAfter;
			public int x;
			public int y;
			public int cx;
			public int cy;
			public int flags;
		}

		/// <summary>
		/// Maps a point as x' = x*eM11 + y*eM21 + eDx and y' = x*eM12 + y*eM22 + eDy. For example,
		/// XFORM(1, 0, 0, 1, 5, 0) moves (2, 3) to (7, 3).
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		internal struct XFORM
		{
			public float eM11;
			public float eM12;
			public float eM21;
			public float eM22;
			public float eDx;
			public float eDy;

			public XFORM( float eM11, float eM12, float eM21, float eM22, float eDx, float eDy )
			{
				this.eM11 = eM11;
				this.eM12 = eM12;
				this.eM21 = eM21;
				this.eM22 = eM22;
				this.eDx = eDx;
				this.eDy = eDy;
			}
		}

		#endregion // Structs
	}

	/// <summary>
	/// The indices of device capabilities that GetDeviceCaps reads.
	/// </summary>
	internal enum DeviceCap
	{
		HORZRES = 8,
		VERTRES = 10,
		BITSPIXEL = 12,
		PLANES = 14,
		/// <summary>
		/// These share the values of the class constants LOGPIXELSX and LOGPIXELSY, so either form
		/// reads the same capability.
		/// </summary>
		LOGPIXELSX = 88,
		LOGPIXELSY = 90,
		DESKTOPVERTRES = 117,
		DESKTOPHORZRES = 118,
	}
}
