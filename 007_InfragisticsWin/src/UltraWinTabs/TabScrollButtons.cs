/*
 * Scroll button modes for tabs; None, the first member, is zero.
 */
namespace Infragistics.Win.UltraWinTabs
{
	public enum TabScrollButtons
	{
		None,
		Automatic,
		VisibilityBasedOnContent,
		Always,
		TriangleButtons
	}
}
