namespace Infragistics.Win.UltraWinToolbars
{
	public partial class UltraToolbarsManager
	{
		// The kind of a mouse message forwarded from the mouse hook.
		internal enum MouseAction
		{
			MouseDown,
			MouseUp,
			MouseMove,
			MouseDoubleClick
		}

		// The paint messages of the MDI parent that still have to be redrawn.
		[System.Flags]
		internal enum WmPaintEvents
		{
			None = 0,
			WM_NCPAINT = 0x1,
			WM_ERASEBKGND = 0x2,
		}

		// The mouse messages the mouse hook sorts into mouse actions and buttons.
		internal enum WindowMessages
		{
			WM_NCMOUSEMOVE = 0x00A0,
			WM_NCLBUTTONDOWN = 0x00A1,
			WM_NCLBUTTONUP = 0x00A2,
			WM_NCLBUTTONDBLCLK = 0x00A3,
			WM_NCRBUTTONDOWN = 0x00A4,
			WM_NCRBUTTONUP = 0x00A5,
			WM_NCRBUTTONDBLCLK = 0x00A6,
			WM_NCMBUTTONDOWN = 0x00A7,
			WM_NCMBUTTONUP = 0x00A8,
			WM_NCMBUTTONDBLCLK = 0x00A9,
			WM_MOUSEMOVE = 0x0200,
			WM_LBUTTONDOWN = 0x0201,
			WM_LBUTTONUP = 0x0202,
			WM_LBUTTONDBLCLK = 0x0203,
			WM_RBUTTONDOWN = 0x0204,
			WM_RBUTTONUP = 0x0205,
			WM_RBUTTONDBLCLK = 0x0206,
			WM_MBUTTONDOWN = 0x0207,
			WM_MBUTTONUP = 0x0208,
			WM_MBUTTONDBLCLK = 0x0209,
		}
	}
}
