/*
 * Four locations numbered 0 to 3; Default is zero.
 */
namespace Infragistics.Win.UltraWinTabs
{
	public enum TabCloseButtonLocation
	{
		Default,
		None,
		HeaderArea,
		Tab
	}
}
