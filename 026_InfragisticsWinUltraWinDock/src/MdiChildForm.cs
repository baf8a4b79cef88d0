namespace Infragistics.Win.UltraWinDock
{
    using System;
	using System.Windows.Forms;
	using System.Drawing;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A window form used to hold a <see cref="DockableControlPane"/> when <see cref="DockableControlPane.IsMdiChild"/> is set to true.
    /// </summary>
    /// <seealso cref="DockableControlPane.IsMdiChild"/>
    /// <seealso cref="MdiChildFormBase.Pane"/>
	public class MdiChildForm : MdiChildFormBase
	{
		private const int WM_NCRBUTTONUP = 0x00A5;
		private const int WM_GETMINMAXINFO = 0x0024;

		#region Constructor
		internal MdiChildForm( DockableControlPane pane, UltraDockManager manager )
			: base( pane, manager ) { }
		#endregion //Constructor

        #region IsFullTrust

        /// <summary>
        /// Returns true.
        /// </summary>
		protected override bool IsFullTrust
		{
			get { return true; }
		}

		#endregion //IsFullTrust

        #region WndProc
        
        /// <summary>
        /// Processes Windows messages.
        /// </summary>
        /// <param name="message">
        /// The Windows Message to process.
        /// </param>
		protected override void WndProc(ref Message message)
		{
			// The default processing runs first, then the context menu is shown for a right-click
			// in the non-client area, such as the caption.
			if (message.Msg == WM_NCRBUTTONUP)
			{
				base.WndProc(ref message);

				if (this.ContextMenu == null || this.Disposing || this.IsDisposed)
					return;

                int lParam = message.LParam.ToInt32();

                // lParam holds the screen coordinates, x in the low word and y in the high word.
                // Shifting the high word keeps the sign, so negative y on multi-monitor setups
                // survives; x is cast to short so that negative x keeps its sign too.
                int x = (short)(lParam & 0xffff);
                int y = (lParam >> 16);

                // Despite its name, this converts the screen point to client coordinates, which is
                // what ContextMenu.Show expects relative to this form.
                Point screenPoint = this.PointToClient(new Point(x, y));

				this.ContextMenu.Show(this, screenPoint);
			}
			else if (message.Msg == WM_GETMINMAXINFO)
			{
                base.WndProc(ref message);

                System.Drawing.Size actualMinSize = this.Pane.ActualMinimumSize;
                System.Drawing.Size actualMaxSize = this.Pane.ActualMaximumSize;

                // If the pane has neither limit, the tracking sizes from the default processing
                // are left unchanged.
                if (actualMinSize.IsEmpty && actualMaxSize.IsEmpty)
                {
                    message.Result = IntPtr.Zero;
                    return;
                }

                NativeWindowMethods.MINMAXINFO minMax = (NativeWindowMethods.MINMAXINFO)Marshal.PtrToStructure(message.LParam, typeof(NativeWindowMethods.MINMAXINFO));

                int style = (int)NativeWindowMethods.GetWindowLong(this.Handle, NativeWindowMethods.GWL_STYLE).ToInt64();
                int styleEx = (int)NativeWindowMethods.GetWindowLong(this.Handle, NativeWindowMethods.GWL_EXSTYLE).ToInt64();
                    
                bool menu = this.Menu != null && this.Menu.MenuItems.Count > 0;

                if (actualMinSize.IsEmpty == false)
                {
                    // The pane limits are client sizes. AdjustWindowRectEx grows them by the
                    // frame, caption and menu for the current styles. For example, a 200x100
                    // client area becomes a larger outer window size.
                    NativeWindowMethods.RECT rECT = NativeWindowMethods.RECT.FromLTWH(0, 0, actualMinSize.Width, actualMinSize.Height);

                    NativeWindowMethods.AdjustWindowRectEx(ref rECT, style, menu, styleEx);

                    // A zero dimension keeps the system value for that axis only, so a limit may
                    // constrain just the width or just the height.
                    minMax.ptMinTrackSize = new NativeWindowMethods.POINT(
                        actualMinSize.Width == 0 ? minMax.ptMinTrackSize.X : rECT.Right - rECT.Left,
                        actualMinSize.Height == 0 ? minMax.ptMinTrackSize.Y : rECT.Bottom - rECT.Top);
                }

                if (actualMaxSize.IsEmpty == false)
                {
                    NativeWindowMethods.RECT rECT = NativeWindowMethods.RECT.FromLTWH(0, 0, actualMaxSize.Width, actualMaxSize.Height);

                    NativeWindowMethods.AdjustWindowRectEx(ref rECT, style, menu, styleEx);

                    minMax.ptMaxTrackSize = new NativeWindowMethods.POINT(
                        actualMaxSize.Width == 0 ? minMax.ptMaxTrackSize.X : rECT.Right - rECT.Left,
                        actualMaxSize.Height == 0 ? minMax.ptMaxTrackSize.Y : rECT.Bottom - rECT.Top);
                }

                // The modified structure is written back into the buffer passed by the system.
                // Returning zero tells Windows that the message was handled.
                Marshal.StructureToPtr(minMax, message.LParam, true);

                message.Result = IntPtr.Zero;
                
			}
            else
			    base.WndProc(ref message);

        }
		#endregion //WndProc
	}
}
