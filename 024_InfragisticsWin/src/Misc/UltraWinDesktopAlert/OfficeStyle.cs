/*
 * Lists the visual styles a desktop alert can take; Default is zero and the rest count upward.
 */
namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
	/// <summary>
	/// Office Style values.
	/// </summary>
	public enum OfficeStyle
	{
		Default = 0,
		Office2003,
		SimplifiedOutlook,
		Excel,
		OneNote,
		PowerPoint,
		Publisher,
		Visio,
		Word,
		Office2007,
		Office2007Black,
		Office2007Blue,
		Office2007Silver,
		WindowsLiveMessenger
	}
}
