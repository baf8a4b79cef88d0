/*
 * Wraps the user32 SetFocus call so list view code can move keyboard focus to a window handle; it
 * returns the handle of the window that had focus before.
 */
using System;
using System.Runtime.InteropServices;
namespace Infragistics.Win.UltraWinListView
{
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Security.SecurityCritical]
    internal class NativeWindowMethods
    {
        [DllImport("user32", EntryPoint = "SetFocus")]
        static extern IntPtr SetFocus(IntPtr hWnd);
        // sets the focus to the window specified by hWnd
        internal static IntPtr SetFocusApi(IntPtr hWnd)
        {
            return NativeWindowMethods.SetFocus(hWnd);
        }
    }
}
