/*
 * Implemented by objects told of touch provider registration changes, with the list version, and
 * of provider state changes.
 */
namespace Infragistics.Win.Touch
{
	public interface ISupportTouchMetrics
	{
		void OnTouchProviderRegistrationChanged(Infragistics.Win.Touch.ITouchProvider touchProvider, int touchProviderListVersion);
		void OnTouchProviderStateChange(bool invalidate);
	}
}
