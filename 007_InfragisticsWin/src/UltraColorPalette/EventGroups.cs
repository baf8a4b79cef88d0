/*
 * Groups of events: all, before-events or after-events, numbered from zero.
 */
namespace Infragistics.Win.UltraColorPalette
{
	public enum EventGroups
	{
		AllEvents,
		BeforeEvents,
		AfterEvents
	}
}
