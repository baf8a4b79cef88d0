/*
 * Handler signature taking the sender and the RotateGestureEventArgs of a rotation.
 */
namespace Infragistics.Win.Touch
{
	public delegate void RotateGestureHandler(object sender, RotateGestureEventArgs e);
}
