/*
 * Builds the undoable cell-value actions that the grid's ActionHistory runs. Both action types
 * derive from ActionHistory.ActionBase, and performing one yields a reverse action that holds the
 * cells' prior values. The single-cell action sets its cell directly, unless it runs inside a
 * multi-cell operation context; there it wraps the cell in a one-cell collection and hands off to
 * the multi-cell action. The multi-cell action fires BeforeMultiCellOperation, converts values,
 * sets each cell, updates rows according to the grid's UpdateMode, and handles each error by its
 * chosen action. It then marks, in its undo action, which cells actually changed.
 */
namespace Infragistics.Win.UltraWinGrid
{
    using System;
    using System.Windows.Forms;

    using Infragistics.Win;
    using Infragistics.Shared;
    using System.Collections.Generic;

	/// <summary>
	/// Creates the actions that are recorded in the undo history.
	/// </summary>
    internal class ActionFactory
    {
        #region Constructor
        /// <summary>
        /// Private ctor so nobody creates instances
        /// </summary>
        private ActionFactory()
        {
        }
        #endregion  // Constructor

        #region Class SingleCellValueAction
        /// <summary>
        /// This represents an undoable/redoable operation on changing a single cell value to the new
        /// value directly - typically setting the cell value/cell text by the user.
        /// </summary>
        internal class SingleCellValueAction : ActionHistory.ActionBase
        {
            #region Data

            /// <summary>
            /// Target cell, read by CanPerform, by Perform, and when building the one-cell
            /// collection.
            /// </summary>
            private UltraGridCell cell;
            /// <summary>
            /// Value to write when Perform runs; it may be null.
            /// </summary>
            private object value;
            private bool dontExitEditMode;

            #endregion //Data

            #region Constructor

            /// <summary>
            /// newVal is applied on Perform. Perform also builds a reverse action of this same type
            /// from the cell's current value, so undo and redo use the same code path.
            /// </summary>
            internal SingleCellValueAction( ActionHistory actionHistory, UltraGridCell cell, object newVal )
                : base( actionHistory )
            {
                GridUtils.ValidateNull( cell );

                this.cell = cell;
                this.value = newVal;
            }

            #endregion // Constructor

            #region Interface

            /// <summary>
            /// The grid's history the action was made for.
            /// </summary>
            internal new ActionHistory ActionHistory
            {
                // Narrows the base history to the grid's ActionHistory type, which gives access to
                // Layout and MultiCellOperationInfo.
                get { return (ActionHistory)base.ActionHistory; }
            }

            internal UltraGridLayout Layout
            {
                get { return this.ActionHistory.Layout; }
            }

            internal bool DontExitEditMode
            {
                get { return this.dontExitEditMode; }
                set { this.dontExitEditMode = value; }
            }

            /// <summary>
            /// Wraps the single cell in a 1-by-1 cells collection with a matching values
            /// collection. This lets the value go through MultiCellValuesAction's Before event,
            /// conversion and error reporting.
            /// </summary>
            private MultiCellValuesAction CreateMultiCellValueAction()
            {
                UltraGridCell cell = this.cell;
                object value = this.value;
                MultiCellOperationInfo.CellsCollection cells = new MultiCellOperationInfo.CellsCollection(this.Layout, new UltraGridCell[] { cell }, 1, 1);
                MultiCellOperationInfo.CellValuesCollection cellValues = new MultiCellOperationInfo.CellValuesCollection(cells);
                MultiCellOperationInfo.CellValueHolder cellValueHolder = cellValues[cell];

                cellValueHolder.Value = value;
                // Marks the held value as not being display text.
                cellValueHolder.IsValueDisplayText = false;
                return new MultiCellValuesAction(this.ActionHistory, cellValues);
            }
            #endregion  // Interface
            #region ActionBase Overrides

            internal override bool CanPerform(object context)
            {
                // Delegates to the static check. It fails for a disposed cell or row, and for
                // Undo/Redo it also requires the band to allow the operation.
                return MultiCellValuesAction.CanPerform(context, cell);
            }

            internal override bool Perform(object context, out ActionHistory.ActionBase undoAction)
            {
                undoAction = null;

                bool ret = false;
                if (CanPerform(context))
                {
                    // The reverse action captures the value before it changes. It is assigned
                    // whenever CanPerform passes, even if the set below then fails.
                    undoAction = new SingleCellValueAction(this.ActionHistory, this.cell, this.cell.Value);
                    undoAction.CheckForReadOnlyCells = this.CheckForReadOnlyCells;
                    // Under a multi-cell context the value is routed through
                    // MultiCellValuesAction. That action's own undo action goes into limbo and is
                    // discarded, since the single-cell undo above already covers this cell.
                    if (context is MultiCellOperationInfo.MultiCellOperationContext)
                    {
                        ActionHistory.ActionBase limbo;
                        MultiCellValuesAction mcva = this.CreateMultiCellValueAction();
                        mcva.CheckForReadOnlyCells = this.CheckForReadOnlyCells;
                        ret = mcva.Perform(context, out limbo);
                    }
                    else
                    {
                        // Outside a multi-cell context the value is written directly, with both
                        // extra SetValueInternal flags false.
                        ret = this.cell.SetValueInternal(this.value, false, false);
                    }

                    // A filter row cell reapplies the filters right away, unless the cell is still
                    // in edit mode.
                    if (this.cell != null && this.cell.IsFilterRowCell)
                    {
                        UltraGridFilterCell filterCell = (UltraGridFilterCell)this.cell;

                        if (filterCell.IsInEditMode == false)
                            filterCell.ApplyFilters();
                    }
                }
                return ret;
            }

			#endregion ActionBase Overrides
		}
		        #endregion Class SingleCellValueAction

        #region Class MultiCellValuesAction
		/// <summary>
		/// This represents an undoable/redoable multi cell operation.  Essentially we are just
		/// taking a point in time snapshot of all the cells being yanked and called respective cell.SetValue operations.
		/// As long as we have the reference to this object (and the cells it references aren't cleaned up), the original information
		/// in this cell data collection will not change
		/// </summary>
		internal class MultiCellValuesAction : ActionHistory.ActionBase
        {
            #region Data
            /// <summary>
            /// Target cells and the values to write into them. Perform converts these values and
            /// then reads each holder's Ignore, HasSameValue and HasConversionError flags.
            /// </summary>
            private MultiCellOperationInfo.CellValuesCollection cellValues;
            /// <summary>
            /// Row whose InitializeRow is currently suspended while its cells are being set.
            /// UpdateRowHelper resumes it and fires InitializeRow once the loop moves to another
            /// row or finishes.
            /// </summary>
            UltraGridRow lastRow_InitializeRowSuspended;
            #endregion Data

            #region Constructor
            internal MultiCellValuesAction(ActionHistory actionHistory, MultiCellOperationInfo.CellValuesCollection cellValues)
				: base(actionHistory)
			{
                this.cellValues = cellValues;
			}

            #endregion // Constructor

            #region Interface

            /// <summary>
            /// The grid's history the action was made for.
            /// </summary>
            internal new ActionHistory ActionHistory
            {
                get { return (ActionHistory)base.ActionHistory; }
            }

            internal UltraGridLayout Layout
            {
                get { return this.ActionHistory.Layout; }
            }

            /// <summary>
            /// A cell counts as deleted when it or its row is disposed. Perform skips such cells
            /// instead of failing the whole operation.
            /// </summary>
            internal static bool IsCellDeleted(UltraGridCell cell)
            {
                return cell.Disposed || cell.Row.Disposed;
            }
            /// <summary>
            /// Any live cell passes for operations other than Undo/Redo, or when the context is not
            /// a multi-cell context. For Undo/Redo, the band decides.
            /// </summary>
            internal static bool CanPerform(object context, UltraGridCell cell)
            {
                if (IsCellDeleted(cell))
                    return false;

                MultiCellOperationInfo.MultiCellOperationContext multiCellContext = context as MultiCellOperationInfo.MultiCellOperationContext;

                if (multiCellContext != null)
                {
                    MultiCellOperation op = multiCellContext.operationBeingPerformed;
                    if (op == MultiCellOperation.Undo || op == MultiCellOperation.Redo)
                    {
                        return cell.Band.IsMultiCellOperationAllowed(op);
                    }
                }
                return true;
            }
            #endregion  // Interface

            #region ActionBase Overrides

            /// <summary>
            /// The action can run if at least one cell passes; an empty cell set yields false.
            /// </summary>
            internal override bool CanPerform(object context)
            {
                foreach (UltraGridCell cell in this.cellValues.Cells)
                {
                    if (CanPerform(context, cell))
                    {
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Hands the error to the grid. Perform then reads errorInfo.Action to decide whether
            /// to continue, clear the cell, stop or revert. Nothing is reported if the layout's
            /// grid is not an UltraGrid.
            /// </summary>
            private void FireError(MultiCellOperationErrorInfo errorInfo)
            {
                UltraGrid grid = this.Layout.Grid as UltraGrid;
                if (grid != null)
                {
                    grid.InternalHandleMultiCellOperationError(errorInfo, false);
                }
            }
            /// <summary>
            /// Sets one cell and, on success, tells the row's parent collection that the user
            /// modified the cell. An exception is turned into a MultiCellOperationErrorInfo,
            /// reported through FireError, and false is returned instead of rethrowing. The error
            /// info's last argument is true unless this is the collection's last cell.
            /// </summary>
            private bool SetCellValueHelper(MultiCellOperationInfo.MultiCellOperationContext context, UltraGridCell cell, object value, out MultiCellOperationErrorInfo errorInfo)
            {
                errorInfo = null;
                try
                {
                    bool success = cell.SetValueInternal(value, true, false, true);

                    if (success && cell.Row != null && cell.Row.ParentCollection != null)
                    {
                        cell.Row.ParentCollection.OnUserModifiedCellValue(cell);
                    }

                    return success;
                }
                catch (Exception ex)
                {
                    errorInfo = new MultiCellOperationErrorInfo(context.operationBeingPerformed, cell, ex, null, !IsLastCell(cell));
                    FireError(errorInfo);
                    return false;
                }
            }

            private bool IsLastCell(UltraGridCell cell)
            {
                return cell != null && cell == this.cellValues.Cells.LastCell;
            }
            /// <summary>
            /// Commits rows as the loop moves from lastCell to currCell, depending on updateMode.
            /// With OnCellChange or OnCellChangeOrLostFocus, the current row is updated after every
            /// cell. Otherwise the previous row is updated on a row change in OnRowChange or
            /// Default mode, and InitializeRow is suspended for the current row. Example with
            /// OnRowChange: for cells A1, A2, B1, row A updates when B1 is reached, and row B
            /// updates on the final call with a null currCell.
            /// </summary>
            private bool UpdateRowHelper(MultiCellOperationInfo.MultiCellOperationContext context, UltraGridCell lastCell, UltraGridCell currCell, UpdateMode updateMode, out MultiCellOperationErrorInfo errorInfo)
            {
                bool success = true;
                errorInfo = null;
                UltraGridRow lastRow = lastCell != null ? lastCell.Row : null;
                UltraGridRow currRow = currCell != null ? currCell.Row : null;

                DataErrorInfo dataErrorInfo = null;
                UltraGridCell cellOfInterest = null;

                if (updateMode == UpdateMode.OnCellChangeOrLostFocus ||
                    updateMode == UpdateMode.OnCellChange)
                {
                    // we'll still want to inform the cell that we have left the cell
                    if (currRow != null)
                    {
                        success = currRow.Update(out dataErrorInfo);
                        if (dataErrorInfo != null)
                            cellOfInterest = currCell;
                    }
                }
                else
                {
                    if (lastRow != currRow && lastRow != null)
                    {
                        // On the final call (currRow null) with a one-row cell set, the row is not
                        // updated here if it is the active row. With two or more rows, or an
                        // inactive row, it is updated.
                        if ((currRow != null || this.cellValues.Cells.RowCount >= 2 || lastRow.IsActiveRow == false))
                        {
                            // we'll still want to inform the cell that we have left the row
                            if (UpdateMode.OnRowChange == updateMode || updateMode == UpdateMode.Default)
                            {
                                success = lastRow.Update(out dataErrorInfo);
                                if (dataErrorInfo != null)
                                    cellOfInterest = lastCell;
                            }
                        }
                    }
                    // Entering a different row resumes the previously suspended row and fires its
                    // InitializeRow once, then suspends InitializeRow for the new row.
                    if (lastRow_InitializeRowSuspended != currRow)
                    {
                        if (lastRow_InitializeRowSuspended != null)
                        {
                            UltraGridRow oldLastRow = lastRow_InitializeRowSuspended;
                            lastRow_InitializeRowSuspended = null;

                            oldLastRow.Layout.ResumeInitializeRowFor(oldLastRow);
                            oldLastRow.FireInitializeRow();
                        }

                        if (currRow != null)
                        {
                            // The row is tracked for later resuming only when
                            // SuspendInitializeRowFor returns false.
                            bool fired = currRow.Layout.SuspendInitializeRowFor(currRow);
                            if (fired == false)
                            {
                                lastRow_InitializeRowSuspended = currRow;
                            }
                        }
                    }
                }
                // A row-update data error is reported against the cell whose row failed: the
                // current cell in per-cell modes, or the previous cell on a row change.
                if (dataErrorInfo != null)
                {
                    errorInfo = new MultiCellOperationErrorInfo(context.operationBeingPerformed, cellOfInterest, null, dataErrorInfo, currCell != null && !IsLastCell(currCell));
                    FireError(errorInfo);         
                }
                return success;
            }

            internal override bool Perform(object contextParam, out ActionHistory.ActionBase undoActionParam)
            {
                undoActionParam = null;

                // The explicit cast throws if contextParam is some other type.
                MultiCellOperationInfo.MultiCellOperationContext context = (MultiCellOperationInfo.MultiCellOperationContext)contextParam;

                UltraGrid grid = this.Layout.Grid as UltraGrid;
                if (grid == null || !CanPerform(context))
                    return false;

                // Listeners can cancel the whole operation before any value is converted or set.
                BeforeMultiCellOperationEventArgs args = new BeforeMultiCellOperationEventArgs(context.operationBeingPerformed, this.cellValues);
                grid.FireEvent(GridEventIds.BeforeMultiCellOperation, args);

                if (args.Cancel)
                    return false;

                // The undo snapshot is taken before anything changes and is handed to the caller
                // even if a later step fails.
                MultiCellOperationInfo.CellValuesCollection undoCellValues = MultiCellOperationInfo.GetCellValues(this.cellValues.Cells);

                MultiCellValuesAction undoAction = new MultiCellValuesAction(this.ActionHistory, undoCellValues);
                undoActionParam = undoAction;
                UltraGridCell stoppingCell;
                // A false result aborts before any cell is set. On success, the loop below breaks
                // when it reaches stoppingCell.
                if (!this.cellValues.ConvertToDataValue(context, out stoppingCell, this.CheckForReadOnlyCells))
                    return false;

                List<UltraGridCell> cellsPerformedOn = new List<UltraGridCell>();
                MultiCellOperationErrorInfo prevErrorInfo = null;
                UpdateMode updateMode = grid.UpdateMode;
                UltraGridCell prevCell = null;
                bool activateCell = false;

                // For paste, undo and redo, the first cell set gets activated when there is no
                // active cell or the active cell lies outside the affected cells.
                if (MultiCellOperation.Paste == context.operationBeingPerformed || 
                    MultiCellOperation.Redo == context.operationBeingPerformed ||
                    MultiCellOperation.Undo == context.operationBeingPerformed)
                {
                    // We can't depend on select and scroll here, so instead we'll activate a cell in the first row of the list
                    UltraGridCell activeCell = grid.ActiveCell;

                    if (activeCell == null || !this.cellValues.Exists(activeCell))
                        activateCell = true;
                }

                foreach (UltraGridCell cell in this.cellValues.Cells)
                {
                    if (cell == stoppingCell)
                        break;
                    if (IsCellDeleted(cell))
                        continue;

                    MultiCellOperationInfo.CellValueHolder cellValueHolder = this.cellValues[cell];
                    if (cellValueHolder.Ignore || cellValueHolder.HasConversionError ||
                        cell.Column.IgnoreMultiCellOperationResolved)
                    {
                        continue;
                    }

                    // A cell that already holds the value counts as performed without being set.
                    // It still gets the row update and is still included in undo.
                    if (cellValueHolder.HasSameValue ||
                        this.SetCellValueHelper(context, cell, cellValueHolder.Value, out prevErrorInfo))
                    {
                        cellsPerformedOn.Add(cell);

                        if (prevCell == null && activateCell)
                        {
                            cell.Activate();
                        }
                        // This line is only reached after a successful set, so any prevErrorInfo
                        // from here on comes from the row update. The update's return value is not
                        // used.
                        this.UpdateRowHelper(context, prevCell, cell, updateMode, out prevErrorInfo);
                        prevCell = cell;
                    }
                    // The action picked while the error was reported decides the next step.
                    // ClearCellAndContinue writes the column default and goes on; Revert and Stop
                    // end the loop; any other action moves to the next cell.
                    if (prevErrorInfo != null)
                    {
                        if (MultiCellOperationErrorInfo.ErrorAction.ClearCellAndContinue == prevErrorInfo.Action)
                        {
                            object defaultVal = MultiCellOperationInfo.CellValuesCollection.GetColumnDefaultValue(cell);
                            if (defaultVal != cellValueHolder.Value)
                            {
                                MultiCellOperationErrorInfo clearErrInfo;
                                // The cleared cell joins cellsPerformedOn once, so undo can
                                // restore it.
                                if (this.SetCellValueHelper(context, cell, defaultVal, out clearErrInfo) && !cellsPerformedOn.Contains(cell))
                                    cellsPerformedOn.Add(cell);
                                if (clearErrInfo != null)
                                    prevErrorInfo = clearErrInfo;
                            }
                        }
                        if (MultiCellOperationErrorInfo.ErrorAction.Revert == prevErrorInfo.Action)
                        {
                            break;
                        }
                        if (MultiCellOperationErrorInfo.ErrorAction.Stop == prevErrorInfo.Action)
                        {
                            break;
                        }
                    }
                }

                // Nothing changed, so the operation reports failure.
                if (cellsPerformedOn.Count <= 0)
                    return false;

                // Final row update for the last row touched. It also resumes any suspended
                // InitializeRow, and it is skipped after a Revert.
                if (prevCell != null &&
                    ((prevErrorInfo == null || MultiCellOperationErrorInfo.ErrorAction.Revert != prevErrorInfo.Action)))
                {
                    this.UpdateRowHelper(context, prevCell, null, updateMode, out prevErrorInfo);
                }

                // Revert restores every changed cell from the undo snapshot and reports failure.
                if (prevErrorInfo != null &&
                    MultiCellOperationErrorInfo.ErrorAction.Revert == prevErrorInfo.Action)
                {
                    foreach (UltraGridCell cell in cellsPerformedOn)
                    {
                        MultiCellOperationInfo.CellValueHolder holder = undoAction.cellValues[cell];
                        cell.SetValueInternal(holder.Value, true, true);
                    }
                    return false;
                }

                // (Opposite of ignore) tells us which cells
                // were set successfully so that we can only undo those
                // cells

                foreach (UltraGridCell cell in undoAction.cellValues.Cells)
                {
                    // Example: if X, Y and Z were targeted and Y was skipped for a conversion
                    // error, only X and Z are re-enabled below, so undo restores just those two.
                    undoAction.cellValues[cell].Ignore = true;
                }    
                foreach (UltraGridCell cell in cellsPerformedOn)
                {
                    undoAction.cellValues[cell].Ignore = false;
                }

                // Select and scroll into view
                if (MultiCellOperation.Paste == context.operationBeingPerformed
                    || MultiCellOperation.Redo == context.operationBeingPerformed
                    || MultiCellOperation.Undo == context.operationBeingPerformed)
                {
                    // Selects the changed cells and scrolls them into view; the last argument is
                    // true only when exactly one cell changed.
                    this.ActionHistory.MultiCellOperationInfo.ScrollAndSelect(cellsPerformedOn, true, 1 == cellsPerformedOn.Count);
                }
                
                return true;
            }
            #endregion // ActionBase Overrides
        }
        #endregion // Class MultiCellValuesAction
    }
}
