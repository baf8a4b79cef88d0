/*
 * Delegate type for handlers of value list change notifications.
 */
namespace Infragistics.Win
{
	public delegate void ValueListChangedEventHandler(object sender, ValueListChangedEventArgs e);
}
