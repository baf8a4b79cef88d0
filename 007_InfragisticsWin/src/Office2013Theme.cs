/*
 * Lists the selectable theme choices, with Default first as the enum's zero value.
 */
namespace Infragistics.Win
{
	public enum Office2013Theme
	{
		Default,
		Word,
		Excel,
		Outlook
	}
}
