namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// The application styling roles of the <see cref="UltraNavigationBar"/>. A role's name is the
	/// member's name, and a role comes after the role it is based on.
	/// </summary>
	public enum UltraNavigationBarApplicationStylingRole
	{
		NavigationBarButton = 0,
		NavigationBarLocationButton,
		NavigationBarPreviousLocationsDropDownButton,
		NavigationBarPreviousLocationsDropDownList,
		NavigationBarActionButton,
		NavigationBarLocationTextButton,
		NavigationBarLocationDropDownButton,
		NavigationBarLocationListItem,
		NavigationBarControlArea,
		NavigationBarLocationsDropDownList,
		NavigationBarSelectedLocationImageArea,
		NavigationBarEditModeClickArea,
		NavigationBarListItem
	}

	/// <summary>
	/// The custom application styling properties of the <see cref="UltraNavigationBar"/>; it
	/// defines none.
	/// </summary>
	public enum UltraNavigationBarApplicationStylingCustomProperty
	{
	}
}
