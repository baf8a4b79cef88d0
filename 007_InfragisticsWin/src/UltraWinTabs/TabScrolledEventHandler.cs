/*
 * Handler shape for events that pass TabScrolledEventArgs along with the sender.
 */
namespace Infragistics.Win.UltraWinTabs
{
	public delegate void TabScrolledEventHandler(object sender, TabScrolledEventArgs e);
}
