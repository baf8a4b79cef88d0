namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// Parts of a scroll bar: thumb, arrows, min/max buttons, track and the sub-tracks on each
	/// side.
	/// </summary>
	public enum ScrollBarItem
	{
		ScrollBar,
		Thumb,
		ArrowDown,
		ArrowLeft,
		ArrowRight,
		ArrowUp,
		MinMaxDown,
		MinMaxLeft,
		MinMaxRight,
		MinMaxUp,
		Track,
		SubTrackUp,
		ScrollBarButton,
		SubTrackDown,
		SubTrackLeft,
		SubTrackRight
	}
}
