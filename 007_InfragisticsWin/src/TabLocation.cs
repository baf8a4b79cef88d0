/*
 * Edges a tab can sit on; Top is value 0, so unset fields mean Top.
 */
namespace Infragistics.Win
{
	public enum TabLocation
	{
		Top,
		Bottom,
		Left,
		Right
	}
}
