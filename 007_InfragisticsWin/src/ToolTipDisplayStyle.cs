/*
 * Tooltip display styles; Default is value 0, the value of unset fields.
 */
namespace Infragistics.Win
{
	public enum ToolTipDisplayStyle
	{
		Default,
		None,
		Office2007,
		BalloonTip,
		Office2013,
		Standard,
		WindowsVista,
		Formatted,
		Native
	}
}
