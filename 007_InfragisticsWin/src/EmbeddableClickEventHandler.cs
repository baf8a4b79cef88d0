/*
 * Delegate for click handlers taking sender and EmbeddableClickEventArgs.
 */
namespace Infragistics.Win
{
	public delegate void EmbeddableClickEventHandler(object sender, EmbeddableClickEventArgs e);
}
