/*
 * Handler signature taking the sender and the GestureQueryStatusEventArgs of a query.
 */
namespace Infragistics.Win.Touch
{
	public delegate void GestureQueryStatusHandler(object sender, GestureQueryStatusEventArgs e);
}
