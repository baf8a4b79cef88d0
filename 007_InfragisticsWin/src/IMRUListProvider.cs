/*
 * Supplies a most-recently-used list as an untyped ArrayList with a MaxItems count, and gets each
 * committed ValueListItem selection.
 */
namespace Infragistics.Win
{
	public interface IMRUListProvider
	{
		System.Collections.ArrayList MRUList { get; }
		int MaxItems { get; }
		void OnSelectionChangeCommitted(ValueListItem item);
		bool SupportsMRUList { get; }
	}
}
