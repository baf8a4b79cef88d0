namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Desktop Alert Button Type values.
	/// </summary>
	public enum DesktopAlertButtonType
	{
		None = 0,
		CloseButton,
		AlertButton,
		PinButton,
		DropDownButton
	}
}
