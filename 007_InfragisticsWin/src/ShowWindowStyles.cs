/*
 * Names one native show-window command, with its fixed value of 8.
 */
namespace Infragistics.Win
{
	public enum ShowWindowStyles
	{
		SW_SHOWNA = 8
	}
}
