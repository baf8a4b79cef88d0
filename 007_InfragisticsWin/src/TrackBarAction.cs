/*
 * Track bar actions: First, Last, and small or large decrement and increment.
 */
namespace Infragistics.Win
{
	public enum TrackBarAction
	{
		First,
		Last,
		SmallDecrement,
		SmallIncrement,
		LargeDecrement,
		LargeIncrement
	}
}
