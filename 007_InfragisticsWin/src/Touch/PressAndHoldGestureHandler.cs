/*
 * Handler signature taking the sender and a PressAndHoldGestureEventArgs instance.
 */
namespace Infragistics.Win.Touch
{
	public delegate void PressAndHoldGestureHandler(object sender, PressAndHoldGestureEventArgs e);
}
