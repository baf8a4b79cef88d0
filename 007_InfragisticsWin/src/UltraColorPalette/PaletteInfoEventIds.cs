/*
 * Declares no members, so a value of it defaults to zero.
 */
namespace Infragistics.Win.UltraColorPalette
{
	public enum PaletteInfoEventIds
	{
	}
}
