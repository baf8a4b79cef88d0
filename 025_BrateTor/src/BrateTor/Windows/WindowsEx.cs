/*
 * Brings a window to the foreground and returns the window that was there before, or IntPtr.Zero.
 * When the foreground window belongs to another thread, its input is attached to the calling
 * thread just for the SetForegroundWindow call and detached again.
 */
using System;
using BrateTor.OpenGL;

namespace BrateTor.Windows
{
    public class WindowsEx
    {
        static public unsafe IntPtr ForceForegroundWindow(IntPtr hWnd)
        {
            if (hWnd == IntPtr.Zero)
                return IntPtr.Zero;

            // A zero result means no window currently has the foreground.
            IntPtr cwnd = new IntPtr(Module1.GetForegroundWindow());
            if (cwnd == IntPtr.Zero)
            {
                // just grab it when there's no cwnd
                Module1.SetForegroundWindow((HWND__*)hWnd.ToPointer());
                return IntPtr.Zero;
            }


            if (hWnd == cwnd)
                return IntPtr.Zero; // hWnd is already foreground window

            // The foreground window's thread id; the null argument skips the process id.
            uint dwFGWThreadID = Module1.GetWindowThreadProcessId((HWND__*)cwnd.ToPointer(), null);

            uint dwThisThreadID = Module1.__threadid();

            // When the calling thread already owns the foreground window, no input attach is
            // needed.
            if (dwThisThreadID == dwFGWThreadID)
            {
                Module1.SetForegroundWindow((HWND__*)hWnd.ToPointer());
                return cwnd;
            }

            // When the thread id is 0 nothing is attempted and cwnd is still returned.
            if (dwFGWThreadID != 0)
            {
                // fgwindow has different threadid

                if (Module1.AttachThreadInput(dwThisThreadID, dwFGWThreadID, 1) == 0)
                    return IntPtr.Zero;

                Module1.SetForegroundWindow((HWND__*)hWnd.ToPointer());

                // Detaching right after the switch returns each thread to its own input state.
                Module1.AttachThreadInput(dwThisThreadID, dwFGWThreadID, 0);
            }

            return cwnd;
        }
    }

}
