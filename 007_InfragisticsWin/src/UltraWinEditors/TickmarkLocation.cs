/*
 * Six tickmark placements; Default is 0, so unset fields read Default.
 */
namespace Infragistics.Win.UltraWinEditors
{
	public enum TickmarkLocation
	{
		Default,
		Center,
		Both,
		BottomOrRight,
		TopOrLeft,
		Left
	}
}
