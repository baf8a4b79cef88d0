/*
 * Lists the actions a navigation bar can perform, numbered from zero in declaration order.
 */
namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Ultra Navigation Bar Action values.
	/// </summary>
	public enum UltraNavigationBarAction
	{
		/// <summary>
		/// Members after this count up by one, so ExitEditModeCancel is 13.
		/// </summary>
		ActivateFirstLocation = 0,
		ActivateLastLocation,
		ActivateNextLocation,
		ActivatePreviousLocation,
		PageUp,
		PageDown,
		ExpandActiveLocation,
		CloseLocationsDropDownList,
		SelectActiveLocation,
		OpenPreviousLocationsDropDownList,
		ClosePreviousLocationsDropDownList,
		EnterEditMode,
		ExitEditModeCommit,
		ExitEditModeCancel
	}
}
