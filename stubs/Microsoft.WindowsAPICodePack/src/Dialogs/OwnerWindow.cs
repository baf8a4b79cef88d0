// Part of the Windows API Code Pack stand-in (Microsoft.WindowsAPICodePack): finds the owner window
// that a dialog is shown over from the handle the callers pass.
using System;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    internal sealed class OwnerWindow : IWin32Window
    {
        private OwnerWindow(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; private set; }

        /// <summary>The WinForms control with that handle, else a window known by the handle alone; the active form for none.</summary>
        public static IWin32Window FromHandle(IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return Form.ActiveForm;
            return (IWin32Window)Control.FromHandle(handle) ?? new OwnerWindow(handle);
        }
    }
}
