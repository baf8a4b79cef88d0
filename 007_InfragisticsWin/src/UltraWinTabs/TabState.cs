namespace Infragistics.Win.UltraWinTabs
{
	public enum TabState
	{
		None,
		Selected,
		Active,
		HotTrack,
		Hot,
		HotTracked,
		SelectedTab,
		Focused,
		Normal,
		HotTracking,
		ActiveSelected,
		Inactive
	}
}
