/*
 * Handler signature taking the sender and a TwoFingerTapGestureEventArgs instance.
 */
namespace Infragistics.Win.Touch
{
	public delegate void TwoFingerTapGestureHandler(object sender, TwoFingerTapGestureEventArgs e);
}
