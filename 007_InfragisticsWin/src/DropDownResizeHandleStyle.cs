/*
 * Drop-down resize handle choices: default, none, vertical or diagonal.
 */
namespace Infragistics.Win
{
	public enum DropDownResizeHandleStyle
	{
		Default,
		None,
		VerticalResize,
		DiagonalResize
	}
}
