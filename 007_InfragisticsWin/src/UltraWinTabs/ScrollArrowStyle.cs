/*
 * Five arrow styles numbered 0 to 4; Default is zero.
 */
namespace Infragistics.Win.UltraWinTabs
{
	public enum ScrollArrowStyle
	{
		Default,
		None,
		VisualStudio,
		Standard,
		WindowsXP
	}
}
