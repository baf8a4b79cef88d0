/*
 * Names the visibility choices for a badge, with Default as the zero value.
 */
namespace Infragistics.Win.Notifications
{
	public enum NotificationBadgeVisibility
	{
		Default,
		NonNullOrEmpty,
		Never
	}
}
