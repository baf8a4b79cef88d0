/*
 * Delegate type for handlers taking a sender and BeforeCheckStateChangedEventArgs.
 */
namespace Infragistics.Win.UltraWinEditors
{
	public delegate void BeforeCheckStateChangedEventHandler(object sender, BeforeCheckStateChangedEventArgs e);
}
