/*
 * Color channels of the CMYK, RGB-with-alpha and HSL models as one enum.
 */
namespace Infragistics.Win
{
	public enum ColorComponent
	{
		Cyan,
		Key,
		Magenta,
		Yellow,
		Alpha,
		Blue,
		Green,
		Hue,
		Luminance,
		Red,
		Saturation
	}
}
