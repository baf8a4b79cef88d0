namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// The glyphs of the navigation bar, each loaded from the embedded bitmap of the same name.
	/// Undefined, which has none, comes last.
	/// </summary>
	public enum ImageName
	{
		ChevronLeft = 0,
		DropDownButtonDown,
		DropDownButtonRight,
		PreviousLocationsDropDown,
		PreviousLocationsDropDownEditMode,
		Folder,
		AlwaysExpandedButtonDropDown,
		DropDownExpandedDisabled,
		DropDownClosedDisabled,
		NavigationBarEditMode,
		NavigationBarPrevious,
		Undefined
	}
}
