/*
 * Three event identifiers with implicit values, numbered 0 to 2 in declared order.
 */
namespace Infragistics.Win.UltraWinScrollBar
{
	public enum UltraScrollBarEventIds
	{
		Scroll,
		ThumbDragStart,
		ValueChanged
	}
}
