/*
 * Three event groups with implicit values, numbered 0 to 2 in declared order.
 */
namespace Infragistics.Win.UltraWinScrollBar
{
	public enum UltraScrollBarEventGroups
	{
		AfterEvents,
		AllEvents,
		BeforeEvents
	}
}
