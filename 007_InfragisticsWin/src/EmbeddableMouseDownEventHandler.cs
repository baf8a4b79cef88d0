/*
 * Delegate for mouse-down handlers taking sender and EmbeddableMouseDownEventArgs.
 */
namespace Infragistics.Win
{
	public delegate void EmbeddableMouseDownEventHandler(object sender, EmbeddableMouseDownEventArgs e);
}
