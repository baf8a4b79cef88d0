namespace Infragistics.Win.UltraMessageBox
{
	/// <summary>
	/// Default is 0. The other members follow in declaration order up to WindowsDefaultLocation at
	/// 6.
	/// </summary>
	public enum DialogStartPosition
	{
		Default,
		CenterOwnerScreen,
		CenterActiveScreen,
		CenterOwnerForm,
		CenterPrimaryScreen,
		Manual,
		WindowsDefaultLocation
	}
}
