/*
 * Internal delegate for handlers taking sender and BeforeImageCaptureEventArgs.
 */
namespace Infragistics.Win
{
	internal delegate void BeforeImageCaptureEventHandler(object sender, BeforeImageCaptureEventArgs e);
}
