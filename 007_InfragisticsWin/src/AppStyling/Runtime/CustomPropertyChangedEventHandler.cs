/*
 * Declares a public handler delegate that receives the sender and CustomPropertyChangedEventArgs.
 */
namespace Infragistics.Win.AppStyling.Runtime
{
	public delegate void CustomPropertyChangedEventHandler(object sender, CustomPropertyChangedEventArgs e);
}
