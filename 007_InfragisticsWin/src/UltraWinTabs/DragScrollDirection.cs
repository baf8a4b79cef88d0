/*
 * Four drag scroll directions numbered 0 to 3; None is zero.
 */
namespace Infragistics.Win.UltraWinTabs
{
	public enum DragScrollDirection
	{
		None,
		Next,
		Left,
		Previous
	}
}
