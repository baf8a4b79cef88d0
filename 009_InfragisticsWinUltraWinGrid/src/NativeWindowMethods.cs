using System;
using System.Runtime.InteropServices;
using System.Security.Policy;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Skips the per-call stack walk for unmanaged code permission, so every wrapper here runs
    /// without a demand on its callers; keep this class internal so that bypass is not exposed.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Security.SecurityCritical]
    internal static class NativeWindowMethods
    {
        /// <summary>
        /// Declared without SetLastError, so Marshal.GetLastWin32Error says nothing about a failed
        /// call; callers only have the returned handle, which is zero on failure.
        /// </summary>
        [DllImport("user32", EntryPoint = "SetFocus")]
        private static extern IntPtr SetFocus(IntPtr hWnd);


        /// <summary>
        /// Takes screen coordinates, not client coordinates; returns false if the move fails.
        /// </summary>
        [DllImport("user32", EntryPoint = "SetCursorPos")]
        internal static extern bool SetCursorPos(Int32 x, Int32 y);

        /// <summary>
        /// CharSet.Auto picks the Unicode entry point on Windows NT systems; text messages sent
        /// through this must pass buffers that match that width.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        internal static extern IntPtr SendMessage(IntPtr hwnd, int wMsg,
            IntPtr wParam, IntPtr lParam);

        
        #region NativeWindowMethods

        /// <summary>
        /// The nested window message enumeration.
        /// </summary>
        internal enum WindowMessages
        {
            /// <summary>
            /// An application sends a WM_CLEAR message to delete (clear) the current selection, if any, from the edit control.
            /// </summary>
            WM_CLEAR = 0x0303,	// 771

            /// <summary>
            /// An application sends a WM_GETTEXT message to copy the text that corresponds to a window into a buffer provided by the caller.
            /// </summary>
            WM_GETTEXT = 0x0D, 	// 13

            /// <summary>
            /// An application sends a WM_GETTEXTLENGTH message to determine the length, in characters, of the text associated with a window. 
            /// </summary>
            WM_GETTEXTLENGTH = 0x0E,	// 14

            /// <summary>
            /// An application sends an EM_GETSEL message to get the starting and ending character positions of the current selection in an edit control.
            /// </summary>
            EM_GETSEL = 0xB0, 	// 176

            /// <summary>
            /// An application sends an EM_SETSEL message to select a range of characters in an edit control.
            /// </summary>
            EM_SETSEL = 0xB1, 	// 177

            /// <summary>
            /// An application sends the EM_REPLACESEL message to replace the current selection in an edit control with the specified text. 
            /// </summary>
            EM_REPLACESEL = 0xC2, 	// 194

            /// <summary>
            /// An application sends an EM_LINEFROMCHAR message to retrieve the index of the line that contains the specified character index in a multiple-line edit control. A character index is the zero-based index of the character from the beginning of the edit control. 
            /// </summary>
            EM_LINEFROMCHAR = 0xC9, 	// 201

            /// <summary>
            /// An application sends an EM_LINEINDEX message to retrieve the character index of the first character of a specified line in a multiline edit control.
            /// </summary>
            EM_LINEINDEX = 0xBB, 	// 187

            /// <summary>
            /// An application sends an EM_LINELENGTH message to retrieve the length, in characters, of a line in a multiline edit control. A character index is the zero-based index of a character from the beginning of the edit control. 
            /// </summary>
            EM_LINELENGTH = 0xC1, 	// 193

            /// <summary>
            /// An application sends an EM_GETFIRSTVISIBLELINE message to determine the topmost visible line in a multiline edit control.
            /// </summary>
            EM_GETFIRSTVISIBLELINE = 0xCE, 	// 206

            /// <summary>
            /// An application sends an EM_GETLINECOUNT message to get the number of lines in a multiline edit control.
            /// </summary>
            EM_GETLINECOUNT = 0xBA, 	// 186

            /// <summary>
            /// An application sends an EM_POSFROMCHAR message to retrieve the client area coordinates of a specified character in an edit control. A character index is the zero-based index of the character from the beginning of the edit control. 
            /// </summary>
            EM_POSFROMCHAR = 0xD6, 	// 214

            /// <summary>
            /// Retrieves the character format information from an edit control.
            /// </summary>
            EM_GETCHARFORMAT = 0x43A, 	// 1082            
            
        }

        #endregion NativeWindowMethods

        #region Methods

        /// <summary>
        /// Sets the keyboard focus to the specified window given its handle.
        /// </summary>
        /// <param name="hWnd">Handle to the window that will receive the keyboard input.</param>
        /// <returns>If the function succeeds, the return value is the handle to the window that previously had the keyboard focus.</returns>
        internal static IntPtr SetFocusApi(IntPtr hWnd)
        {
            // Private import wrapped so callers outside this class never bind to the extern
            // directly.
            return SetFocus(hWnd);
        }

        /// <summary>
        /// Wraps SetCursorPos; screenPosition must already be converted to screen coordinates, for
        /// example by Control.PointToScreen.
        /// </summary>
        internal static bool SetCursorPosApi(System.Drawing.Point screenPosition)
        {
            // Returns false when the cursor could not be moved; the cursor is left where it was.
            return SetCursorPos(screenPosition.X, screenPosition.Y);
        }

        /// <summary>
        /// Synchronous: this blocks until the target window's thread has handled the message, so
        /// calling it for a window on a hung thread will hang the caller.
        /// </summary>
        internal static IntPtr SendMessageApi(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            return SendMessage(hWnd, msg, wParam, lParam);
        }
        #endregion Methods
    }
}
