/*
 * Four alignments numbered 0 to 3; Default is zero.
 */
namespace Infragistics.Win.UltraWinTabs
{
	public enum TabCloseButtonAlignment
	{
		Default,
		BeforeContent,
		AfterContent,
		Left
	}
}
