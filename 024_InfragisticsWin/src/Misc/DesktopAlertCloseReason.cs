namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Desktop Alert Close Reason values.
	/// </summary>
	public enum DesktopAlertCloseReason
	{
		Programmatic = 0,
		AutoCloseTimerElapsed,
		Disposed,
		Undefined,
		AlertButtonClicked,
		CloseButtonClicked,
		LinkClicked
	}
}
