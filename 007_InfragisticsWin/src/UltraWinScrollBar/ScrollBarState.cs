namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// CurrentState is ThumbDrag while the thumb is being dragged, and None otherwise.
	/// </summary>
	public enum ScrollBarState
	{
		None,
		ThumbDrag
	}
}
