namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Ultra Desktop Alert Application Styling Role values.
	/// </summary>
	public enum UltraDesktopAlertApplicationStylingRole
	{
		DesktopAlertControlArea = 0,
		DesktopAlertGripArea,
		DesktopAlertPinButton,
		DesktopAlertCaptionArea
	}
}
