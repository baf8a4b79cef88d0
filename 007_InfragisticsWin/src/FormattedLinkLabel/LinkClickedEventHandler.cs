/*
 * Delegate type for link-click handlers, which get the sender and a LinkClickedEventArgs.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
	public delegate void LinkClickedEventHandler(object sender, LinkClickedEventArgs e);
}
