/*
 * Selection policy for an item: single or multi select, plus mouse and keyboard handlers that
 * return a bool.
 */
using Infragistics.Shared;

namespace Infragistics.Win
{
	public interface ISelectionStrategy
	{
		bool IsMultiSelect { get; }
		bool IsSingleSelect { get; }
		bool OnMouseMessage( ISelectableItem item, ref MouseMessageInfo msginfo );
		bool ProcessKeyBoardItem( ISelectableItem item, bool shift, bool control );
	}
}
