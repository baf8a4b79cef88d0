namespace Infragistics.Win.UltraWinForm
{
	public enum DockedPosition
	{
		Top,
		Bottom,
		Left,
		Right,
		// Last, so that the four sides index the form manager's dock areas.
		None
	}
}
