namespace Infragistics.Win.UltraWinForm
{
	[System.Flags]
	public enum WmPaintEvents
	{
		None = 0,
		WM_NCPAINT = 1,
		WM_ERASEBKGND = 2
	}
}
