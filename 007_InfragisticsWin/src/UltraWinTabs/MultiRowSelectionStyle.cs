/*
 * Eight selection styles numbered 0 to 7; Default is zero.
 */
namespace Infragistics.Win.UltraWinTabs
{
	public enum MultiRowSelectionStyle
	{
		Default,
		ScrollRowWrap,
		HighlightTab,
		SwapRow,
		Activate,
		Disabled,
		FlatPerTab,
		ScrollRow
	}
}
