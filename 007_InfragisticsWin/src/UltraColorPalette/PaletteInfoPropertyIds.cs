/*
 * Palette info property identifiers, numbered from zero in declared order.
 */
namespace Infragistics.Win.UltraColorPalette
{
	public enum PaletteInfoPropertyIds
	{
		Color,
		ColumnsCollection,
		RowsCollection,
		SpacingAfter,
		SpacingBefore
	}
}
