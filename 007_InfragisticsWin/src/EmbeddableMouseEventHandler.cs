/*
 * Delegate for mouse handlers taking sender and EmbeddableMouseEventArgs.
 */
namespace Infragistics.Win
{
	public delegate void EmbeddableMouseEventHandler(object sender, EmbeddableMouseEventArgs e);
}
