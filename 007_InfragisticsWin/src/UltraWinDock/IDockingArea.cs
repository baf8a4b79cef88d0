/*
 * Declares a contract with one read-only integer, PriorityLevel, for implementers.
 */
namespace Infragistics.Win.UltraWinDock
{
	public interface IDockingArea
	{
		int PriorityLevel { get; }
	}
}
