/*
 * Identifies the gesture events a consumer raises through IGestureConsumer.RaiseEvent; values
 * follow declaration order, starting at zero.
 */
namespace Infragistics.Win.Touch
{
	public enum GestureEventIds
	{
		GestureCompleted,
		PressAndHoldGesture,
		GestureQueryStatus,
		GestureStarting,
		Pan,
		PanGesture,
		PressAndHold,
		PressAndTap,
		PressAndTapGesture,
		Rotate,
		RotateGesture,
		TwoFingerTap,
		TwoFingerTapGesture,
		Zoom,
		ZoomGesture,
		Completed,
		Starting,
		QueryStatus,
		GestureBegin,
		GestureEnd,
		Query,
		ReferenceGesture
	}
}
