/*
 * Event handler signature that receives the sender and its ScrolledEventArgs.
 */
namespace Infragistics.Win.UltraWinSpellChecker
{
	public delegate void ScrolledEventHandler(object sender, ScrolledEventArgs e);
}
