namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// Modes of scrolling that a scroll bar can use.
	/// </summary>
	public enum ScrollMode
	{
		Default,
		ScrollToFillWindow,
		ScrollToBottom,
		Deferred
	}
}
