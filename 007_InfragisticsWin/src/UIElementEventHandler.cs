/*
 * Signature of handlers taking a sender and UIElementEventArgs.
 */
namespace Infragistics.Win
{
	public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);
}
