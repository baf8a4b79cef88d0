namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Desktop Alert Event Ids values.
	/// </summary>
	public enum DesktopAlertEventIds
	{
		DesktopAlertClosing = 0,
		DesktopAlertClosed,
		AlertButtonClicked,
		DropDownButtonClicked,
		DesktopAlertLinkClicked
	}
}
