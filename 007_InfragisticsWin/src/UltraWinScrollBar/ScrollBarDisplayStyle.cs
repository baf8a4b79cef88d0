namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// Choices for when a scroll bar is shown.
	/// </summary>
	public enum ScrollBarDisplayStyle
	{
		Never,
		Always,
		Automatic,
		WhenNeeded
	}
}
