/*
 * Tooltip image choices; Default is value 0, so unset fields hold Default.
 */
namespace Infragistics.Win
{
	public enum ToolTipImage
	{
		Default,
		None,
		Custom,
		Error,
		Info,
		Warning
	}
}
