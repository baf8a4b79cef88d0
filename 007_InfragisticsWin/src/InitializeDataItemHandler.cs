/*
 * Delegate for handlers that take a sender and an InitializeDataItemEventArgs.
 */
namespace Infragistics.Win
{
	public delegate void InitializeDataItemHandler(object sender, InitializeDataItemEventArgs e);
}
