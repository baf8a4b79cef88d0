/*
 * Declares the delegate type for handlers that get the sender and an EditStateChangedEventArgs.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
	public delegate void EditStateChangedEventHandler(object sender, EditStateChangedEventArgs e);
}
