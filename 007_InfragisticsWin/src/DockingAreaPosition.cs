/*
 * Lists four docking area positions: back, front, auto-hide flyout and top.
 */
namespace Infragistics.Win
{
	public enum DockingAreaPosition
	{
		Back,
		Front,
		AutoHideFlyout,
		Top
	}
}
