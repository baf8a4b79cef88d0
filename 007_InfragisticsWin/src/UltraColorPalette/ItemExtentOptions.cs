/*
 * Combinable bits: the content, and the spacing after or before an item.
 */
namespace Infragistics.Win.UltraColorPalette
{
	[System.Flags]
	public enum ItemExtentOptions
	{
		Content = 0x1,
		SpacingAfter = 0x2,
		SpacingBefore = 0x4
	}
}
