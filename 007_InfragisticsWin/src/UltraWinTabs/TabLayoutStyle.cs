/*
 * SizeSingleRow adjusts only justified, size-to-fit, compressed and tabs-per-row styles; other
 * styles keep their measured sizes.
 */
namespace Infragistics.Win.UltraWinTabs
{
	public enum TabLayoutStyle
	{
		SingleRowFixed,
		SingleRowAutoSize,
		SingleRowCompressed,
		SingleRowJustified,
		SingleRowSizeToFit,
		MultiRowFixed,
		MultiRowSizeToFit,
		SingleRowTabsPerRow,
		MultiRowAutoSize,
		MultiRowTabsPerRow,
		Flat,
		SingleRowCompress,
		SingleRowWithScrolling
	}
}
