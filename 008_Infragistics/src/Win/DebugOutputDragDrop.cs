/*
 * Static trace hooks for list view drag and drop: dragging a selection (start and move), dragging
 * a column (start, move, end), drop target changes, drag origin, lasso activation and lasso
 * bounds. Each is marked Conditional on DEBUG_OUTPUT_DRAGDROP. Call sites compiled without that
 * symbol drop the call, along with the evaluation of its arguments, so callers pay nothing in
 * normal builds. The Conditional attribute also requires every hook here to keep a void return.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using Infragistics.Win.UltraWinListView;
using Infragistics.Shared;

namespace Infragistics.Win
{
    internal class DebugOutputDragDrop
    {
        [Conditional("DEBUG_OUTPUT_DRAGDROP")]
        private static void OutputMouseMessageInfo(MouseMessageInfo msgInfo)
        {
        }

        [Conditional("DEBUG_OUTPUT_DRAGDROP")]
        internal static void ISelectionManager_OnDragStart(UltraListView ultraListView, ISelectableItem item, Point mousePosition)
        {
        }

        [Conditional("DEBUG_OUTPUT_DRAGDROP")]
        internal static void ColumnManager_StartColumnDrag(Point cursorPosition)
        {
        }

        [Conditional("DEBUG_OUTPUT_DRAGDROP")]
        internal static void ColumnManager_OnColumnDragMove(Point cursorPos)
        {
        }

        [Conditional("DEBUG_OUTPUT_DRAGDROP")]
        internal static void ColumnManager_EndColumnDrag(bool canceled)
        {
        }

        /// <summary>
        /// Receives the old and new drop target column, and either one may be null, for example
        /// when the drag leaves all columns.
        /// </summary>
        [Conditional("DEBUG_OUTPUT_DRAGDROP")]
        internal static void SetDropTargetColumn(UltraListViewColumnBase originalDropTargetColumn, UltraListViewColumnBase newDropTargetColumn)
        {
            // A null column becomes the text "(Null)" instead of reading Key, so tracing a move
            // onto or off no column cannot throw.
            string originalKey = (null != originalDropTargetColumn) ? originalDropTargetColumn.Key : "(Null)";
            string newKey = (null != newDropTargetColumn) ? newDropTargetColumn.Key : "(Null)";
        }

        [Conditional("DEBUG_OUTPUT_DRAGDROP")]
        internal static void SetDragOrigin(Point dragOrigin)
        {
        }

        [Conditional("DEBUG_OUTPUT_DRAGDROP")]
        internal static void ISelectionManager_OnDragMove(MouseMessageInfo msgInfo)
        {
        }

        [Conditional("DEBUG_OUTPUT_DRAGDROP")]
        internal static void SetLassoSelectionManagerIsActive(bool isActive)
        {
        }

        [Conditional("DEBUG_OUTPUT_DRAGDROP")]
        internal static void LassoSelectionManager_GetLassoBounds_End(object lassoBounds)
        {
        }

        [Conditional("DEBUG_OUTPUT_DRAGDROP")]
        internal static void LassoSelectionManager_GetLassoBounds_Start(Point dragOrigin, Point cursorPos)
        {
        }
    }
}
