namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// UltraScrollBar treats LineUp and LineDown as small steps, and PageUp and PageDown as large
	/// ones.
	/// </summary>
	public enum ScrollBarAction
	{
		SmallDecrement,
		SmallIncrement,
		First,
		Last,
		LargeDecrement,
		LargeIncrement,
		LineDown,
		LineUp,
		PageDown,
		PageUp
	}
}
