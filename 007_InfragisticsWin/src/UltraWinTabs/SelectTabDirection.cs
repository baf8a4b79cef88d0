/*
 * Four selection targets numbered 0 to 3 in declared order.
 */
namespace Infragistics.Win.UltraWinTabs
{
	public enum SelectTabDirection
	{
		FirstVisibleTab,
		LastVisibleTab,
		NextVisibleTab,
		PreviousVisibleTab
	}
}
