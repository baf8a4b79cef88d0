/*
 * Wraps user32 and dwmapi calls for the status bar. It sends rich edit messages to a RichTextBox
 * handle to read text, text length, line start indexes and mappings between characters and
 * positions. It also starts a resize of a container's frame, finds the window under a point, reads
 * window longs and checks desktop composition. Most internal helpers call a private "Unsafe"
 * method inside a try block and fall back to the matching managed RichTextBox member, or a neutral
 * value, on a SecurityException or when no handle exists yet. GetLines builds on GetText.
 */
using System;
using System.Collections;
using Infragistics.Win;
using System.Security.Permissions;
using System.Security;
using System.Text;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
namespace Infragistics.Win.UltraWinStatusBar
{
	#region NativeWindowMethods class

	[SuppressUnmanagedCodeSecurity]
	[System.Runtime.InteropServices.ComVisible(false)]
	[SecurityCritical]
	internal class NativeWindowMethods
	{
		#region Constants

		/// <summary>
		/// These Win32 message identifiers and flag values are passed to SendMessage, and their
		/// names follow the Windows SDK.
		/// </summary>
		private const int EM_LINEINDEX = 0xBB;
		private const int WM_NCRBUTTONDOWN = 0xa4;
		private const int WM_NCLBUTTONDOWN = 0xa1;
		private const int WM_NCMOUSEMOVE = 160;
		private const int WM_USER = 1024;
		private const int EM_GETTEXTEX = WM_USER + 94;
		private const int EM_GETTEXTLENGTHEX = WM_USER + 95;
		private const int EM_POSFROMCHAR = 214;
		private const int EM_CHARFROMPOS = 215;
		private const int GT_DEFAULT = 0;
		private const int GT_USECRLF = 1;
		private const int GT_SELECTION = 2;
		private const int CP_ACP = 0; // GetACP()
		private const int CP_WINUNICODE = 1200;
		/// <summary>
		/// GetTextUnsafe compares the text length result against this value.
		/// </summary>
		private const int E_INVALIDARG = unchecked((int)0x80070057);
		private const int GTL_DEFAULT = 0;
		private const int GTL_USECRLF = 1;
		private const int GTL_PRECISE = 2;
		private const int GTL_CLOSE = 4;
		private const int GTL_NUMCHARS = 8;
		private const int GTL_NUMBYTES = 16;

		/// <summary>
		/// These GWL_ values are the nIndex arguments that GetWindowLong accepts.
		/// </summary>
		internal const int GWL_STYLE = -16;
		internal const int GWL_EX_STYLE = -20;
		internal const int WS_THICKFRAME = 262144;

		/// <summary>
		/// Non-client hit-test codes, as StartContainerResize sends them in the wParam of
		/// WM_NCLBUTTONDOWN, so that the window acts as if that part of its frame had been pressed.
		/// </summary>
		internal const int HTNOWHERE = 0;
		internal const int HTCLIENT = 1;
		internal const int HTCAPTION = 2;
		internal const int HTSYSMENU = 3;
		internal const int HTGROWBOX = 4;
		internal const int HTLEFT = 10;
		internal const int HTRIGHT = 11;
		internal const int HTTOP = 12;
		internal const int HTTOPLEFT = 13;
		internal const int HTTOPRIGHT = 14;
		internal const int HTBOTTOM = 15;
		internal const int HTBOTTOMLEFT = 16;
		internal const int HTBOTTOMRIGHT = 17;
		internal const int HTBORDER = 18;

		#endregion Constants

		#region Structs

		#region Native Windows DLL Structs

		/// <summary>
		/// Sequential layout keeps these fields in the order the native message structures expect.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct GETTEXTLENGTHEX
		{
			public int flags;
			public int codepage;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct GETTEXTEX
		{
			/// <summary>
			/// Holds the buffer size in bytes, including the terminating null, as GetTextUnsafe
			/// computes it.
			/// </summary>
			public int cb;
			public int flags;
			public int codepage;
			public IntPtr lpDefaultChar;
			public IntPtr lpUsedDefChar;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct POINT
		{
			public int x;
			public int y;
		}

		#endregion Native Windows DLL Structs

		#endregion Structs

		#region Methods

		#region Native Windows DLL Methods

		[DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto )]
		private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll", EntryPoint = "GetKeyboardState")]
		[SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible")]
		internal static extern int GetKeyboardState(
			[In, Out] [MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.I1, SizeConst=256)] byte[]lpKeyState );

		[DllImport("user32.dll", EntryPoint = "GetKeyState" )]
		[SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible")]
		internal static extern short GetKeyState(int nVirtKey);

		#endregion Native Windows DLL Methods

		#region Helpers

		#region C#

		/// <summary>
		/// These overloads marshal a POINT by reference in wParam or lParam, as EM_POSFROMCHAR and
		/// EM_CHARFROMPOS need it.
		/// </summary>
		[DllImport("user32", EntryPoint = "SendMessage")]
		private static extern IntPtr SendMessage(IntPtr hwnd, int wMsg, ref POINT wParam, IntPtr lParam);

		[DllImport("user32", EntryPoint = "SendMessage")]
		private static extern IntPtr SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, ref POINT lParam);

		[DllImport("user32", EntryPoint = "SendMessage")]
		private static extern IntPtr SendMessage(IntPtr hwnd, int wMsg, ref GETTEXTLENGTHEX wParam, IntPtr lParam);

		/// <summary>
		/// The StringBuilder serves as the buffer that EM_GETTEXTEX fills.
		/// </summary>
		[DllImport("user32", EntryPoint = "SendMessage", BestFitMapping = false, CharSet = CharSet.Auto )]
		private static extern IntPtr SendMessage(IntPtr hwnd, int wMsg, ref GETTEXTEX wParam, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder lParam);

		[DllImport("user32.dll", EntryPoint = "WindowFromPoint")]

		private static extern IntPtr WindowFromPoint(POINT Point);

		#endregion C#

		/// <summary>
		/// Returns the character index where the given line starts, or -1 for a null box.
		/// </summary>
		internal static int GetLineIndex(int lineNumber, System.Windows.Forms.RichTextBox richText)
		{
			if (richText == null)
				return -1;

            return (int)SendMessage(richText.Handle, EM_LINEINDEX, new IntPtr(lineNumber), IntPtr.Zero);
		}

        /// <summary>
        /// Any failure, including from reading Handle, is reported as an IntPtr of -1.
        /// </summary>
        internal static IntPtr StartContainerResize(System.Windows.Forms.Control container, int hitTestCode)
		{
			try
			{
				return StartContainerResize(container.Handle, hitTestCode);
			}
			catch
			{
				return new IntPtr(-1);
			}
		}

		/// <summary>
		/// Returns IntPtr.Zero when the native lookup raises a SecurityException.
		/// </summary>
		internal static IntPtr GetWindowHandle(System.Drawing.Point point)
		{
			try
			{
				return GetWindowHandleUnsafe(point);
			}
			catch (System.Security.SecurityException)
			{
			}

			return IntPtr.Zero;
		}

		/// <summary>
		/// Reads the text natively once a handle exists, and otherwise, or on a SecurityException,
		/// uses the managed Text property. The native path gives null when the length query returns
		/// E_INVALIDARG.
		/// </summary>
		internal static string GetText(System.Windows.Forms.RichTextBox rtf)
		{
			if (rtf == null)
				return null;

			if (rtf.IsHandleCreated)
			{
				try
				{
					return GetTextUnsafe(rtf);
				}
				catch (System.Security.SecurityException)
				{
				}
			}

			return rtf.Text;
		}
		internal static int GetTextLength(System.Windows.Forms.RichTextBox rtf)
		{
			if (rtf == null)
				return -1;

			if (rtf.IsHandleCreated)
			{
				try
				{
					// Asserts the unmanaged code permission, when Utilities.CanAssert allows it,
					// before the native length query.
					SecurityPermission secPerm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                    if (Utilities.CanAssert)
                        secPerm.Assert();

					return GetTextLengthUnsafe(rtf);
				}
				catch (System.Security.SecurityException)
				{
				}
			}

			return rtf.TextLength;
		}
		internal static Point GetPositionFromCharIndex(System.Windows.Forms.RichTextBox rtf, int index)
		{
			if (rtf == null)
				return Point.Empty;

			if (rtf.IsHandleCreated)
			{
				try
				{
					// The native index must lie from 0 up to the text length inclusive, and any
					// other index gives Point.Empty without sending a message.
					if (index < 0 || index > GetTextLengthUnsafe(rtf))
						return Point.Empty;
					return GetPositionFromCharIndexUnsafe(rtf, index);
				}
				catch (System.Security.SecurityException)
				{
				}
			}

			return rtf.GetPositionFromCharIndex(index);
		}

        internal static int GetCharIndexFromPosition(System.Windows.Forms.RichTextBox rtf, System.Drawing.Point position)
        {
            if (rtf == null)
                return -1;

            if (rtf.IsHandleCreated)
            {
                try
                {
                    return GetCharIndexFromPositionUnsafe(rtf, position);
                }
                catch (System.Security.SecurityException)
                {
                }
            }

            return rtf.GetCharIndexFromPosition(position);
        }

        /// <summary>
        /// Splits the text on CR, LF, CRLF and form feed, and a form feed consumes only itself.
        /// Example: "a\r\nb\fc\n" gives "a", "b", "c" and a final "".
        /// </summary>
        internal static string[] GetLines(System.Windows.Forms.RichTextBox rtf)
        {
            string allText = NativeWindowMethods.GetText(rtf);
			
            ArrayList lines = new ArrayList();
            
			int i , j;
            char c;
            string line;
            for (i = 0; i < allText.Length; i = j)
            {
                j = i;
                for (; j < allText.Length; j++)
                {
                    c = allText[j];
					if (c == '\r' || c == '\n' || c == '\x0c')
                        break;
                }

                line = allText.Substring(i, j - i);
                lines.Add(line);
                if (j < allText.Length && allText[j] == '\x0c')
                {
                    j++;
                    continue;
                }
                if (j < allText.Length && allText[j] == '\r')
                    j++;
                if (j < allText.Length && allText[j] == '\n')
                    j++;
            }

            // A text that ends with a line break or a form feed gets one more, empty, line.
            if (allText.Length > 0)
            {
                if (allText[allText.Length - 1] == '\r' || allText[allText.Length - 1] == '\n' || allText[allText.Length - 1] == '\x0c')
                    lines.Add("");
            }
			
            return (string[])lines.ToArray(typeof(string));
        }

		#region GetWindowLongApi
		internal static int GetWindowLongApi(IntPtr hwnd, int nIndex)
		{
			return GetWindowLong(hwnd, nIndex);
		}

        [DllImport("user32", EntryPoint = "GetWindowLong", CharSet = CharSet.Auto)]
        private static extern int GetWindowLong(IntPtr hwnd, int nIndex);
		#endregion // GetWindowLongApi
		
		#region IsDWMCompositionEnabled
		internal static bool IsDWMCompositionEnabled
		{
			get
			{
				Version thisVersion;

				thisVersion = Environment.OSVersion.Version;

				// Only major version 6 with minor version 0 or 1 is queried, and every other
				// version reports false without a native call.
				if (thisVersion.Major != 6 || thisVersion.Minor > 1)
					return false;

				// Any exception from the native call makes the property report false.
				try
				{
					return IsDWMCompositionEnabledUnsafe();
				}
				catch
				{
				}

 				return false;
			}
		}
		[DllImport("dwmapi.dll", EntryPoint ="DwmIsCompositionEnabled")]
		[PreserveSig]
		private static extern int DwmIsCompositionEnabled([MarshalAs(UnmanagedType.Bool)] out bool enabled);
		#endregion // IsDWMCompositionEnabled
		
		#region Unsafe Methods

		private static IntPtr StartContainerResize( IntPtr hWnd, int hitTestCode )
		{
			// The hit-test code goes in wParam, and the point in lParam is zero.
			return SendMessage(hWnd, WM_NCLBUTTONDOWN, new IntPtr(hitTestCode), IntPtr.Zero);
		}

		private static IntPtr GetWindowHandleUnsafe(System.Drawing.Point point)
		{
			POINT pt = new POINT();
			pt.x = point.X;
			pt.y = point.Y;

			return WindowFromPoint(pt);
		}

		private static int GetCharIndexFromPositionUnsafe(System.Windows.Forms.RichTextBox rtf, System.Drawing.Point position)
		{
			POINT pt = new POINT();
			pt.x = position.X;
			pt.y = position.Y;
			// EM_CHARFROMPOS takes the POINT by reference in lParam. An index past the end is
			// clamped: with a length of 10, an index of 12 becomes 9, and with a length of 0 it
			// becomes 0.
			int index = (int)SendMessage(rtf.Handle, EM_CHARFROMPOS, IntPtr.Zero, ref pt).ToInt64();

            int len = GetTextLengthUnsafe(rtf);
            if (index > len)
                index = Math.Max(len - 1, 0);

			return index;
		}

		private static Point GetPositionFromCharIndexUnsafe(System.Windows.Forms.RichTextBox rtf, int index)
		{
			POINT point = new POINT();
			// EM_POSFROMCHAR writes the coordinates into the POINT passed in wParam, and the
			// character index goes in lParam.
			SendMessage(rtf.Handle, EM_POSFROMCHAR, ref point, new IntPtr(index));
			return new System.Drawing.Point(point.x, point.y);
		}

		private static int GetTextLengthUnsafe(System.Windows.Forms.RichTextBox rtf)
		{
			GETTEXTLENGTHEX ex = new GETTEXTLENGTHEX();
			ex.flags = GTL_DEFAULT;
			// With a one-byte default character size the ANSI code page is used, and otherwise
			// UTF-16 (1200). This matches the encoding GetTextUnsafe requests, so the length is
			// counted in the same units.
			ex.codepage = Marshal.SystemDefaultCharSize == 1 ? CP_ACP : CP_WINUNICODE;

			return (int)SendMessage(rtf.Handle, EM_GETTEXTLENGTHEX, ref ex, IntPtr.Zero).ToInt64();
		}

		private static string GetTextUnsafe(System.Windows.Forms.RichTextBox rtf)
		{
			int numChars = GetTextLengthUnsafe(rtf);
			if (numChars == E_INVALIDARG)
				return null;

			// Adds room for the terminating null. Example: 5 characters give a 6-character buffer,
			// which is 12 bytes with 2-byte characters.
			numChars++;
                
			StringBuilder sb = new StringBuilder(numChars);
			GETTEXTEX getTextEx = new GETTEXTEX();

			getTextEx.cb = numChars * Marshal.SystemDefaultCharSize;
			getTextEx.flags = GT_DEFAULT;
			getTextEx.codepage = Marshal.SystemDefaultCharSize == 1 ? CP_ACP : CP_WINUNICODE;

			getTextEx.lpDefaultChar = IntPtr.Zero;
			getTextEx.lpUsedDefChar = IntPtr.Zero;

			int copiedChars = (int) SendMessage(rtf.Handle, EM_GETTEXTEX, ref getTextEx, sb).ToInt64();

			return sb.ToString();
		}

		private static bool IsDWMCompositionEnabledUnsafe()
		{
			bool enabled;
			int result = DwmIsCompositionEnabled(out enabled);
			// Reports true only when the call returns 0 (S_OK) and reports composition as enabled.
			return (result == 0 && enabled);
		} 

		#endregion Unsafe Methods
		#endregion Helpers
		#endregion Methods
	}
	#endregion NativeWindowMethods class
}
