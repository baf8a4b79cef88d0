namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// Top to Right index the form manager's four dock areas (Bottom is 1); None is stored in none.
	/// </summary>
	public enum DockedPosition
	{
		Top,
		Bottom,
		Left,
		Right,
		None
	}
}
