/*
 * Win32 window message numbers as named enum values.
 */
namespace Infragistics.Win.UltraColorPalette
{
	public enum WinMessages
	{
		WM_KEYFIRST = 256,
		/// <summary>
		/// Equals WM_KEYFIRST, since key-down is the first keyboard message in Win32.
		/// </summary>
		WM_KEYDOWN = 256
	}
}
