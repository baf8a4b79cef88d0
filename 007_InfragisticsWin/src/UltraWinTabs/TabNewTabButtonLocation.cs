namespace Infragistics.Win.UltraWinTabs
{
	public enum TabNewTabButtonLocation
	{
		Hidden
	}
}
