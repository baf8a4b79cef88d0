/*
 * Button images; the palette indexes its cached bitmap array by these values.
 */
namespace Infragistics.Win.UltraColorPalette
{
	public enum ColorPickerImage
	{
		ColorGrabberNormal,
		OptionsButtonNormal,
		SwapButtonNormal,
		SwapButtonNormalSmall
	}
}
