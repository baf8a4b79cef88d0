/*
 * Handler signature taking the sender and the GestureStartingEventArgs of a gesture.
 */
namespace Infragistics.Win.Touch
{
	public delegate void GestureStartingHandler(object sender, GestureStartingEventArgs e);
}
