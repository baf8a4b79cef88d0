/*
 * Three tickmark kinds valued by order: Midpoint 0, Major 1, Minor 2.
 */
namespace Infragistics.Win.UltraWinEditors
{
	public enum TickmarkType
	{
		Midpoint,
		Major,
		Minor
	}
}
