/*
 * Acts as a selectable item that reports false for dragging, selecting, selected state and tab
 * stop, so the column chooser grid can hand it out for checkbox cells.
 */
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
    internal class NonSelectableItem : Infragistics.Shared.ISelectableItem
    {
        #region ISelectableItem Members

        bool ISelectableItem.IsDraggable
        {
            get { return false; }
        }

        bool ISelectableItem.IsSelectable
        {
            get { return false; }
        }

        bool ISelectableItem.IsSelected
        {
            get { return false; }
        }

        bool ISelectableItem.IsTabStop
        {
            get { return false; }
        }

        #endregion
    }
}
