/*
 * Handler signature taking the sender and the PanGestureEventArgs of a pan.
 */
namespace Infragistics.Win.Touch
{
	public delegate void PanGestureHandler(object sender, PanGestureEventArgs e);
}
