/*
 * Component set shown in the palette's text boxes: RGB, CMYK or HSL.
 */
namespace Infragistics.Win.UltraColorPalette
{
	public enum ColorComponents
	{
		RGB,
		CMYK,
		HSL
	}
}
