/*
 * Whether the editor value comes from the selected item or the checked items.
 */
namespace Infragistics.Win
{
	public enum EditorWithComboValueSource
	{
		SelectedItem,
		CheckedItems
	}
}
