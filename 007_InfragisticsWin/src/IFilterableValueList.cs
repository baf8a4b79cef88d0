/*
 * Adds filtering to IValueList. ApplyFilter takes a value and an AutoSuggestFilterMode and returns
 * an int, and visibility is checked by index.
 */
namespace Infragistics.Win
{
	public interface IFilterableValueList : IValueList
	{
		int ApplyFilter(object value, AutoSuggestFilterMode filterMode);
		bool IsItemVisible(int index);
		void RemoveFilter();
	}
}
