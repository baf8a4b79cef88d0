namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Desktop Alert Link Type values.
	/// </summary>
	public enum DesktopAlertLinkType
	{
		Caption = 0,
		Text,
		Footer
	}
}
