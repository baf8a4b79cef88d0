/*
 * Signature for handlers that take the sender and a GestureCompletedEventArgs.
 */
namespace Infragistics.Win.Touch
{
	public delegate void GestureCompletedHandler(object sender, GestureCompletedEventArgs e);
}
