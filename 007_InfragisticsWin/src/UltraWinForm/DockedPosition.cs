namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// The side a form dock area sits on; Left to Bottom index the form manager's four dock areas.
	/// </summary>
	public enum DockedPosition
	{
		Left,
		Right,
		Top,
		Bottom,
		None
	}
}
