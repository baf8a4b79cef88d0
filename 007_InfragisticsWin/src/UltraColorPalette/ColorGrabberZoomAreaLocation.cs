/*
 * Where the grabber's zoom area sits; the palette resolves Default to Offset.
 */
namespace Infragistics.Win.UltraColorPalette
{
	public enum ColorGrabberZoomAreaLocation
	{
		Default,
		Centered,
		Offset
	}
}
