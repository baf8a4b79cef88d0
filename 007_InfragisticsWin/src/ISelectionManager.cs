/*
 * Contract that mouse, drag and keyboard code drives to change selection. It selects, unselects
 * and activates ISelectableItem objects one at a time or in ranges around a pivot item, handles
 * drag start, move and end and drag auto-scrolling, and hands out a selection strategy for each
 * item.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Touch;

namespace Infragistics.Win
{
	public interface ISelectionManager
	{
		bool ActivateItem(ISelectableItem item);
		void ClearInitialSelection();
		void DoDragScrollHorizontal(int timerInterval);
		void DoDragScrollVertical(int timerInterval);
		/// <summary>
		/// The ref interval lets the implementer set a timer interval, the same int kind that
		/// DoDragScrollHorizontal then takes.
		/// </summary>
		bool DoesDragNeedScrollHorizontal(Point mouseLocation, ref int timerInterval);
		bool DoesDragNeedScrollVertical(Point mouseLocation, ref int timerInterval);
		void EnterSnakingMode(ISelectableItem item);
		Control GetControl();
		ISelectableItem GetPivotItem(ISelectableItem item);
		ISelectionStrategy GetSelectionStrategy(ISelectableItem item);
		bool IsItemSelectableWithCurrentSelection(ISelectableItem item);
		bool IsMaxSelectedItemsExceeded(ISelectableItem item);
		ISelectableItem ItemNearestPoint(Point point, ISelectableItem item);
		void OnDragEnd(bool cancelled);
		/// <summary>
		/// The mouse info passes by ref, so any changes the implementer makes reach the caller.
		/// </summary>
		void OnDragMove(ref MouseMessageInfo msgInfo);
		bool OnDragStart(ISelectableItem item, Point mousePosition);
		void OnMouseUp(ref MouseMessageInfo msginfo);
		bool SelectItem(ISelectableItem item, bool forceToggle);
		bool SelectRange(ISelectableItem item, bool forceToggle);
		void SetInitialSelection(ISelectableItem item);
		void SetPivotItem(ISelectableItem item, bool isRangeSelect);
		/// <summary>
		/// Takes the item by ref, so the implementer can swap in a different item for the caller.
		/// </summary>
		void TranslateItem(ref ISelectableItem item);
		bool UnselectItem(ISelectableItem item, bool forceToggle);
		bool UnselectRange(ISelectableItem item, bool forceToggle);
	}
}
