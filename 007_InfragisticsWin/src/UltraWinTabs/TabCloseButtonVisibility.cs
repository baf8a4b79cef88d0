/*
 * Five visibility modes numbered 0 to 4; Default is zero.
 */
namespace Infragistics.Win.UltraWinTabs
{
	public enum TabCloseButtonVisibility
	{
		Default,
		Always,
		Never,
		WhenSelected,
		WhenSelectedOrHotTracked
	}
}
