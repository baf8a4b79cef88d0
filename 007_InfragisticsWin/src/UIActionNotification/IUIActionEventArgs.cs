/*
 * Exposes a read-only UIAction for event arguments that carry one.
 */
namespace Infragistics.Win.UIActionNotification
{
	public interface IUIActionEventArgs
	{
		UIAction Action { get; }
	}
}
