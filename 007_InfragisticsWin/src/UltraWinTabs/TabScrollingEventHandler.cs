/*
 * Handler shape for events that pass TabScrollingEventArgs along with the sender.
 */
namespace Infragistics.Win.UltraWinTabs
{
	public delegate void TabScrollingEventHandler(object sender, TabScrollingEventArgs e);
}
