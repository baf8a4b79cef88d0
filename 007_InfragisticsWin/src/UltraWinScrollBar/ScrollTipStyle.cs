namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// Whether a scroll tip is shown, and which kind of hints it gives.
	/// </summary>
	public enum ScrollTipStyle
	{
		Default,
		Show,
		ShowHints,
		PageNumberHints
	}
}
