/*
 * Touch gestures; PressAndHold is value 0, so an unset field reads as PressAndHold.
 */
namespace Infragistics.Win.Touch
{
	public enum Gesture
	{
		PressAndHold,
		Pan,
		PressAndTap,
		RectangularSelection,
		TwoFingerTap,
		Zoom
	}
}
