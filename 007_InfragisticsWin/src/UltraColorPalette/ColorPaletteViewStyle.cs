/*
 * Layouts the color palette can use, numbered from zero in order.
 */
namespace Infragistics.Win.UltraColorPalette
{
	public enum ColorPaletteViewStyle
	{
		Combined,
		Compact,
		GridPalette,
		Minimal,
		ContinuousPalette
	}
}
