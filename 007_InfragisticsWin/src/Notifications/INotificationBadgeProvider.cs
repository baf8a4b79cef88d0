/*
 * Declares what a badge host exposes: its styling role, the bounds to draw the badge in, the owner
 * of its settings, its resolved settings, and the badge text.
 */
using Infragistics.Win.AppStyling;
using System.Drawing;

namespace Infragistics.Win.Notifications
{
	public interface INotificationBadgeProvider
	{
		ComponentRole ComponentRole { get; }
		Rectangle GetNotificationBadgeBounds();
		INotificationBadgeSettingsOwner NotificationBadgeOwner { get; }
		NotificationBadgeSettingsResolved NotificationBadgeSettingsResolved { get; }
		string NotificationBadgeText { get; }
	}
}
