namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
	/// <summary>
	/// Handles the DesktopAlertWindowInfoDisposed event of the desktop alert window info.
	/// </summary>
	public delegate void DesktopAlertWindowInfoDisposedHandler(Infragistics.Win.Misc.UltraDesktopAlertWindowInfo windowInfo);
}
