/*
 * Wraps the Win32 SetFocus function from user32.dll, so other code can give keyboard focus to a
 * native window handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;


namespace Infragistics.Win.UltraWinExplorerBar
{
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Security.SecurityCritical]
    internal class NativeWindowMethods
    {
        #region SetFocus
        [DllImport("user32.dll", EntryPoint="SetFocus")]
        private extern static IntPtr SetFocus(IntPtr hWnd);

        /// <summary>
        /// Passes the handle straight to SetFocus and returns that call's result unchanged.
        /// </summary>
        internal static IntPtr SetFocusApi(IntPtr hWnd)
        {
            return NativeWindowMethods.SetFocus(hWnd);
        }
        #endregion //SetFocus

    }
}
