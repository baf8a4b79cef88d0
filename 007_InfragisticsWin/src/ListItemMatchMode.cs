/*
 * How list items are matched; its one value matches on display text.
 */
namespace Infragistics.Win
{
	public enum ListItemMatchMode
	{
		DisplayText
	}
}
