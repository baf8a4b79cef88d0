namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The UI Automation property identifiers the toolbars read from their automation parents.
	/// </summary>
	internal static class UIAutomationProperties
	{
		internal const int UIA_IsEnabledProperty = 30010;
		internal const int UIA_AutomationIdProperty = 30011;
	}
}
