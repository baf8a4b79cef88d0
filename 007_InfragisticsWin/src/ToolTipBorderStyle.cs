/*
 * Tooltip border choices; Default is value 0, the value of unset fields.
 */
namespace Infragistics.Win
{
	public enum ToolTipBorderStyle
	{
		Default,
		None,
		Solid,
		Raised,
		FixedSingle
	}
}
