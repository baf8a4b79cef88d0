namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// Where a scroll bar places its arrow buttons, if it shows any.
	/// </summary>
	public enum ScrollBarArrowStyle
	{
		Default,
		None,
		BothAtEachEnd,
		OneAtEachEnd,
		BothAtLeftTop,
		BothAtRightBottom,
		Standard
	}
}
