/*
 * Flag set of tab states, one bit each; None and Normal are both zero, and the alias names share
 * bits, so ActiveSelected is 0x3.
 */
namespace Infragistics.Win.UltraWinTabs
{
	[System.Flags]
	public enum TabState
	{
		None = 0,
		Normal = 0,
		Selected = 0x1,
		Active = 0x2,
		HotTrack = 0x4,
		Focused = 0x8,
		Inactive = 0x10,
		Hot = HotTrack,
		HotTracked = HotTrack,
		HotTracking = HotTrack,
		SelectedTab = Selected,
		ActiveSelected = Active | Selected
	}
}
