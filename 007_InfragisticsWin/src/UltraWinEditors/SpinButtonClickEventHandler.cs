/*
 * Delegate type for handlers taking a sender and SpinButtonClickEventArgs.
 */
namespace Infragistics.Win.UltraWinEditors
{
	public delegate void SpinButtonClickEventHandler(object sender, SpinButtonClickEventArgs e);
}
