/*
 * Bit flags that combine with OR; None is zero and every other member is one distinct bit.
 */
namespace Infragistics.Win.UltraWinTabs
{
	[System.Flags]
	public enum ScrollButtonTypes
	{
		None = 0,
		NextPrevious = 0x1,
		Thumb = 0x2,
		FirstLast = 0x4,
		NextPagePreviousPage = 0x8,
		Arrows = 0x10,
		Auto = 0x20,
		Galley = 0x40,
		StandardButtons = 0x80,
		Default = 0x100
	}
}
