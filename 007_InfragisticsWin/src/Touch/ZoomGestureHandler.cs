/*
 * Handler signature taking the sender and the ZoomGestureEventArgs of a zoom.
 */
namespace Infragistics.Win.Touch
{
	public delegate void ZoomGestureHandler(object sender, ZoomGestureEventArgs e);
}
