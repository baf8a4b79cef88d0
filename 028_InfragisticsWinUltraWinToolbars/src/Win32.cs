/*
 * Holds the Windows message numbers, mouse-activation results and window-long index that the mini
 * toolbar window matches against or passes to the platform. The values are the platform's own
 * constants, so renumbering any of them breaks that match.
 */
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The Windows message, mouse activation and window long values the mini toolbar window handles.
	/// </summary>
	internal static class Win32
	{
		internal enum WM
		{
			ACTIVATEAPP = 0x001C,
			MOUSEACTIVATE = 0x0021,
			NCLBUTTONDOWN = 0x00A1,
			NCLBUTTONUP = 0x00A2,
			NCLBUTTONDBLCLK = 0x00A3,
			NCRBUTTONDOWN = 0x00A4,
			NCRBUTTONUP = 0x00A5,
			NCRBUTTONDBLCLK = 0x00A6,
			NCMBUTTONDOWN = 0x00A7,
			NCMBUTTONUP = 0x00A8,
			NCMBUTTONDBLCLK = 0x00A9,
			KEYDOWN = 0x0100,
			KEYUP = 0x0101,
			CHAR = 0x0102,
			DEADCHAR = 0x0103,
			SYSKEYDOWN = 0x0104,
			LBUTTONDOWN = 0x0201,
			LBUTTONUP = 0x0202,
			LBUTTONDBLCLK = 0x0203,
			RBUTTONDOWN = 0x0204,
			RBUTTONUP = 0x0205,
			RBUTTONDBLCLK = 0x0206,
			MBUTTONDOWN = 0x0207,
			MBUTTONUP = 0x0208,
			MBUTTONDBLCLK = 0x0209,
			MOUSEWHEEL = 0x020A,
		}

		/// <summary>
		/// Results a window returns for WM_MOUSEACTIVATE: whether it activates, and whether the
		/// click is then discarded.
		/// </summary>
		internal enum MA
		{
			ACTIVATE = 1,
			ACTIVATEANDEAT = 2,
			NOACTIVATE = 3,
			NOACTIVATEANDEAT = 4,
		}

		internal enum GWL
		{
			HWNDPARENT = -8,
		}
	}
}
