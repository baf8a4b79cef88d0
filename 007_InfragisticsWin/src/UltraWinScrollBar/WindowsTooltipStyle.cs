namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// Maximum widths passed to the tool tip's Show; NONE leaves the width unlimited.
	/// </summary>
	internal static class WindowsTooltipStyle
	{
		internal const int NONE = 0;
	}
}
