namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Desktop Alert Style values.
	/// </summary>
	public enum DesktopAlertStyle
	{
		Default = 0,
		WindowsLiveMessenger,
		Office2007
	}
}
