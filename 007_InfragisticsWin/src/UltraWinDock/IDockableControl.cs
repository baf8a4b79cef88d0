/*
 * Declares a contract with one read-only boolean, AllowDocking, for implementers.
 */
namespace Infragistics.Win.UltraWinDock
{
	public interface IDockableControl
	{
		bool AllowDocking { get; }
	}
}
