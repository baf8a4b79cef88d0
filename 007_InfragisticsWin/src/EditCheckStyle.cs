/*
 * Check editor looks; CheckBox is an alias of Check (zero).
 */
namespace Infragistics.Win
{
	public enum EditCheckStyle
	{
		Check,
		Button,
		Custom,
		CheckBox = Check
	}
}
