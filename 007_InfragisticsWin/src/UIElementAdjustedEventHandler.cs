/*
 * Signature of handlers taking a sender and UIElementAdjustedEventArgs.
 */
namespace Infragistics.Win
{
	public delegate void UIElementAdjustedEventHandler(object sender, UIElementAdjustedEventArgs e);
}
