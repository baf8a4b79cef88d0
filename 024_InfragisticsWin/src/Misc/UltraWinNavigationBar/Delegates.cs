namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// Handles the ActionButtonClicked event of the UltraNavigationBar.
	/// </summary>
	public delegate void ActionButtonClickedHandler(object sender, ActionButtonEventArgs e);

	/// <summary>
	/// Handles the ActionButtonToolTipDisplaying event of the UltraNavigationBar.
	/// </summary>
	public delegate void ActionButtonToolTipDisplayingHandler(object sender, ActionButtonToolTipDisplayingEventArgs e);

	/// <summary>
	/// Handles the ActiveLocationChanged event of the UltraNavigationBar.
	/// </summary>
	public delegate void ActiveLocationChangedHandler(object sender, ActiveLocationChangedEventArgs e);

	/// <summary>
	/// Handles the ActiveLocationChanging event of the UltraNavigationBar.
	/// </summary>
	public delegate void ActiveLocationChangingHandler(object sender, ActiveLocationChangingEventArgs e);

	/// <summary>
	/// Handles the EnteredEditMode event of the UltraNavigationBar.
	/// </summary>
	public delegate void EnteredEditModeHandler(object sender, EditModeEventArgs e);

	/// <summary>
	/// Handles the EnteringEditMode event of the UltraNavigationBar.
	/// </summary>
	public delegate void EnteringEditModeHandler(object sender, CancelableEditModeEventArgs e);

	/// <summary>
	/// Handles the ExitedEditMode event of the UltraNavigationBar.
	/// </summary>
	public delegate void ExitedEditModeHandler(object sender, EditModeEventArgs e);

	/// <summary>
	/// Handles the ExitingEditMode event of the UltraNavigationBar.
	/// </summary>
	public delegate void ExitingEditModeHandler(object sender, ExitingEditModeEventArgs e);

	/// <summary>
	/// Handles the InitializeLocations event of the UltraNavigationBar.
	/// </summary>
	public delegate void InitializeLocationsHandler(object sender, InitializeLocationsEventArgs e);

	/// <summary>
	/// Handles the LocationCollapsed event of the UltraNavigationBar.
	/// </summary>
	public delegate void LocationCollapsedHandler(object sender, LocationCollapsedEventArgs e);

	/// <summary>
	/// Handles the LocationExpanded event of the UltraNavigationBar.
	/// </summary>
	public delegate void LocationExpandedHandler(object sender, LocationExpandedEventArgs e);

	/// <summary>
	/// Handles the LocationExpanding event of the UltraNavigationBar.
	/// </summary>
	public delegate void LocationExpandingHandler(object sender, LocationExpandingEventArgs e);

	/// <summary>
	/// Handles the LocationToolTipDisplaying event of the UltraNavigationBar.
	/// </summary>
	public delegate void LocationToolTipDisplayingHandler(object sender, LocationToolTipDisplayingEventArgs e);

	/// <summary>
	/// Handles the NavigationPathParseError event of the UltraNavigationBar.
	/// </summary>
	public delegate void NavigationPathParseErrorHandler(object sender, NavigationPathParseErrorEventArgs e);

	/// <summary>
	/// Handles the SelectedLocationChanged event of the UltraNavigationBar.
	/// </summary>
	public delegate void SelectedLocationChangedHandler(object sender, SelectedLocationChangedEventArgs e);

	/// <summary>
	/// Handles the SelectedLocationChanging event of the UltraNavigationBar.
	/// </summary>
	public delegate void SelectedLocationChangingHandler(object sender, SelectedLocationChangingEventArgs e);

	/// <summary>
	/// Handles the ToolTipDisplaying event of the UltraNavigationBar.
	/// </summary>
	public delegate void ToolTipDisplayingHandler(object sender, ToolTipDisplayingEventArgs e);
}
