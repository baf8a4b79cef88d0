/*
 * Handler signature for a style change: the sender plus its StyleChangedEventArgs.
 */
namespace Infragistics.Win.AppStyling
{
	public delegate void StyleChangedEventHandler(object sender, StyleChangedEventArgs e);
}
