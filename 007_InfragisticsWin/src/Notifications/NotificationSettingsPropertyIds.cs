/*
 * Identifies the notification setting properties, one value each, numbered from zero in
 * declaration order.
 */
namespace Infragistics.Win.Notifications
{
	public enum NotificationSettingsPropertyIds
	{
		Appearance,
		AppearanceLarge,
		AppearanceSmall,
		BorderStyle,
		DisplayShadow,
		PreferredDisplayArea,
		PreferredDisplayPosition,
		Visibility
	}
}
