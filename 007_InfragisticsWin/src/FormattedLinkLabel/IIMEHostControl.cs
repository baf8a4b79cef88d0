/*
 * Host-side hook with a single method, called when an IME composition start is requested.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
	public interface IIMEHostControl
	{
		void OnRequestImeStartComposition();
	}
}
