/*
 * Combinable categories; All joins all four bits, giving the value 0xF.
 */
namespace Infragistics.Win.UltraColorPalette
{
	[System.Flags]
	public enum PaletteInfoCategories
	{
		Colors = 0x1,
		CustomColors = 0x2,
		Layout = 0x4,
		ViewStyle = 0x8,
		All = Colors | CustomColors | Layout | ViewStyle
	}
}
