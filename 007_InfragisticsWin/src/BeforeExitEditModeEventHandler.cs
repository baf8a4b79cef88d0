/*
 * Delegate for handlers taking sender and BeforeExitEditModeEventArgs.
 */
namespace Infragistics.Win
{
	public delegate void BeforeExitEditModeEventHandler(object sender, BeforeExitEditModeEventArgs e);
}
