/*
 * Identifies the navigation bar's events by consecutive numbers from zero; several come in pairs
 * raised before and after one change.
 */
namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// Ultra Navigation Bar Event Ids values.
	/// </summary>
	public enum UltraNavigationBarEventIds
	{
		ActiveLocationChanging = 0,
		ActiveLocationChanged,
		SelectedLocationChanging,
		SelectedLocationChanged,
		ActionButtonClicked,
		PreviousLocationsDropDownButtonToolTipDisplaying,
		MouseEnterElement,
		MouseLeaveElement,
		ActionButtonToolTipDisplaying,
		LocationToolTipDisplaying,
		EnteringEditMode,
		EnteredEditMode,
		ExitingEditMode,
		ExitedEditMode,
		InitializeLocations,
		LocationExpanding,
		LocationExpanded,
		NavigationPathParseError,
		/// <summary>
		/// Last member, value 18; it has no matching before-event.
		/// </summary>
		LocationCollapsed
	}
}
