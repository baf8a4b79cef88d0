/*
 * Drop-down list alignment: Left (zero), Right, Center or Default.
 */
namespace Infragistics.Win
{
	public enum DropDownListAlignment
	{
		Left,
		Right,
		Center,
		Default
	}
}
