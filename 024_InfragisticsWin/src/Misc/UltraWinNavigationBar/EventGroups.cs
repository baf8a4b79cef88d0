namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// Event Groups values.
	/// </summary>
	public enum EventGroups
	{
		AllEvents = 0,
		BeforeEvents,
		AfterEvents
	}
}
