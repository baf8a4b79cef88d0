/*
 * Bit flags that combine: 0x3 records both messages, while None records neither.
 */
namespace Infragistics.Win.UltraWinForm
{
	public partial class UltraFormManager
	{
		[System.Flags]
		internal enum WmPaintEvents
		{
			None = 0,
			WM_NCPAINT = 0x1,
			WM_ERASEBKGND = 0x2
		}
	}
}
