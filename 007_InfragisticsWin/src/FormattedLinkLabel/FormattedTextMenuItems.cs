/*
 * Formatted text menu item choices; Default is first, so it is this enum's zero value.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
	public enum FormattedTextMenuItems
	{
		Default,
		None,
		Standard
	}
}
