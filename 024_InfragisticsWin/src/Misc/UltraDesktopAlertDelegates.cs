namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Handles the AlertButtonClicked event of the UltraDesktopAlert.
	/// </summary>
	public delegate void AlertButtonClickedHandler(object sender, AlertButtonClickedEventArgs e);

	/// <summary>
	/// Handles the DesktopAlertClosed event of the UltraDesktopAlert.
	/// </summary>
	public delegate void DesktopAlertClosedHandler(object sender, DesktopAlertClosedEventArgs e);

	/// <summary>
	/// Handles the DesktopAlertClosing event of the UltraDesktopAlert.
	/// </summary>
	public delegate void DesktopAlertClosingHandler(object sender, DesktopAlertClosingEventArgs e);

	/// <summary>
	/// Handles the DesktopAlertLinkClicked event of the UltraDesktopAlert.
	/// </summary>
	public delegate void DesktopAlertLinkClickedHandler(object sender, DesktopAlertLinkClickedEventArgs e);

	/// <summary>
	/// Handles the DropDownButtonClicked event of the UltraDesktopAlert.
	/// </summary>
	public delegate void DropDownButtonClickedHandler(object sender, DropDownButtonClickedEventArgs e);
}
