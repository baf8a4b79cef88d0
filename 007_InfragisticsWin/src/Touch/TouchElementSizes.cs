/*
 * Kinds of touch target; GetTouchElementSize gives InfrequentUse 23, MiddleToolbar 32 and the
 * others 40 pixels at 96 dpi.
 */
namespace Infragistics.Win.Touch
{
	public enum TouchElementSizes
	{
		InfrequentUse,
		CommandControl,
		MiddleToolbar,
		RibbonGroupDialogBoxLauncher
	}
}
