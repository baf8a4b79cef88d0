/*
 * Delegate type for handlers taking a sender and InitializeCheckStateEventArgs.
 */
namespace Infragistics.Win.UltraWinEditors
{
	public delegate void InitializeCheckStateEventHandler(object sender, InitializeCheckStateEventArgs e);
}
