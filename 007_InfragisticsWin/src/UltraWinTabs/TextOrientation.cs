/*
 * Text orientations for tabs; members take consecutive values from Default at zero.
 */
namespace Infragistics.Win.UltraWinTabs
{
	public enum TextOrientation
	{
		Default,
		Horizontal,
		HorizontalPlus270,
		HorizontalPlus180,
		HorizontalPlus90,
		DefaultPlus180,
		DefaultPlus270,
		DefaultPlus90,
		HorizontalFlippedUpsideDown,
		VerticalBottom2Top,
		VerticalFlipped
	}
}
