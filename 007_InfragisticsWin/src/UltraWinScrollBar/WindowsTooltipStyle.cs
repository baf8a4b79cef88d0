namespace Infragistics.Win.UltraWinScrollBar
{
	public enum WindowsTooltipStyle
	{
		NONE
	}
}
