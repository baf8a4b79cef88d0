/*
 * Actions on a value list drop-down, such as moving the selection, paging, closing or committing.
 */
namespace Infragistics.Win
{
	public enum ValueListDropDownAction
	{
		SelectFirstItem,
		PageDown,
		SelectNextItem,
		SelectPreviousItem,
		PageUp,
		SelectLastItem,
		BottomOfList,
		CloseDropDown,
		CommitSelection,
		DownArrow,
		TopOfList,
		UpArrow
	}
}
