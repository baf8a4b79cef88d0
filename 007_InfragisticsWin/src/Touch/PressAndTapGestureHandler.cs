/*
 * Handler signature taking the sender and a PressAndTapGestureEventArgs instance.
 */
namespace Infragistics.Win.Touch
{
	public delegate void PressAndTapGestureHandler(object sender, PressAndTapGestureEventArgs e);
}
