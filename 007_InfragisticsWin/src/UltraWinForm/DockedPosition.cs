namespace Infragistics.Win.UltraWinForm
{
	public enum DockedPosition
	{
		None,
		Top,
		Bottom,
		Left,
		Right
	}
}
