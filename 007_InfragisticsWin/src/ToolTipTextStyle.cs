/*
 * Tooltip text styles; Default is value 0, the value of unset fields.
 */
namespace Infragistics.Win
{
	public enum ToolTipTextStyle
	{
		Default,
		Formatted,
		Raw,
		Plain
	}
}
