/*
 * Kind of custom colors change; Added, value zero, is the only one.
 */
namespace Infragistics.Win.UltraColorPalette
{
	public enum CustomColorsChangeType
	{
		Added
	}
}
