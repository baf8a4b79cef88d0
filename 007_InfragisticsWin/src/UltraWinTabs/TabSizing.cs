/*
 * Tab sizing modes; Default is zero, the value an unset field holds.
 */
namespace Infragistics.Win.UltraWinTabs
{
	public enum TabSizing
	{
		Default,
		Compressed,
		AutoSize,
		Fixed,
		Justified,
		SizeToFit,
		TabsPerRow,
		Compress
	}
}
