/*
 * Settings owners form a chain through Parent, and each one reports whether it holds badge
 * settings of its own.
 */
namespace Infragistics.Win.Notifications
{
	public interface INotificationBadgeSettingsOwner
	{
		bool HasNotificationBadgeSettings { get; }
		NotificationBadgeSettings NotificationBadgeSettings { get; }
		INotificationBadgeSettingsOwner Parent { get; }
	}
}
