/*
 * Header styles. Default is first and zero, so an unset value means Default.
 */
namespace Infragistics.Win
{
	public enum HeaderStyle
	{
		Default,
		WindowsXPCommand,
		XPThemed,
		Standard,
		WindowsVista,
		ColumnChooser,
		Office2007,
		Office2007Ribbon
	}
}
