/*
 * Start and End reserve one button extent; AfterTabs also reserves spacing.
 */
namespace Infragistics.Win.UltraWinTabs
{
	public enum NewTabButtonLocation
	{
		None,
		Start,
		AfterTabs,
		End,
		Hidden
	}
}
