/*
 * Declares an internal event-handler delegate that receives the sender and
 * AssemblyStyleInfoLoadedEventArgs.
 */
namespace Infragistics.Win.AppStyling
{
	internal delegate void AssemblyStyleInfoLoadedEventHandler(object sender, AssemblyStyleInfoLoadedEventArgs e);
}
