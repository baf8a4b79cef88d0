/*
 * Extends IDockingArea with a read-only DockingAreaPosition.
 */
using Infragistics.Win.UltraWinDock;

namespace Infragistics.Win
{
	public interface IDockingAreaEx : IDockingArea
	{
		DockingAreaPosition Position { get; }
	}
}
