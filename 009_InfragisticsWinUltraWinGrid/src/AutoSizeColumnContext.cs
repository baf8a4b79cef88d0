/*
 * Works out a column's auto-size width one small step per call to ProcessCurrentPhase. It moves
 * through the AutoSizePhase values in order: it measures the header, then measures cells and
 * summaries one row per call, then adds edit-button and border extras. Cell measuring uses cached
 * graphics, a StringFormat and GDI measurement caching, which the CleanUp phase (or Cancel while
 * rows are being processed) releases. With nRows 0 it walks all rows depth-first through a stack
 * of RowContext entries. With a negative nRows it walks the visible rows of each row scroll
 * region. The result ends in the width field and, if applyWidth is set, on the column.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinGrid;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    #region Auto sizing column progressive processing

    internal class AutoSizeColumnContext
    {
        /// <summary>
        /// Phases in run order; AdvanceToNextPhase moves to the next value, and the current value
        /// names the step the next ProcessCurrentPhase call will run.
        /// </summary>
        internal enum AutoSizePhase
        {
            Initial,
            Header,
            CellsAndSummaries_Initial,
            CellsAndSummaries_ProcessRows,
            CellsAndSummaries_CleanUp,
            Miscellaneous,
            Complete,
        }

        private UltraGridColumn column;
        private RowsCollection rows;
        /// <summary>
        /// Selects the row mode: 0 walks every row, a negative value walks only visible rows, and a
        /// positive value throws in CellsAndSummaries_Initial.
        /// </summary>
        private int nRows;
        private bool applyWidth;
        private AutoResizeColumnWidthOptions autoResizeColumnWidthOptions;
        /// <summary>
        /// Only handed on to the TraverseRowsCallback in all-rows mode.
        /// </summary>
        private int maxRowsCollections;

        /// <summary>
        /// Final width: 0 when the column is no longer valid, otherwise maxWidth from the
        /// Miscellaneous phase.
        /// </summary>
        private int width;

        private AutoSizePhase currentAutoSizePhase = AutoSizePhase.Initial;
        private bool includeHeader;
        private bool includeCells;
        private bool includeSummary;
        /// <summary>
        /// Upper bound for measurement, at least 10000; for example a clipped extent of 800 still
        /// gives 10000.
        /// </summary>
        private int maxColWidth;
        private int headerWidth;
        private int maxWidth;
        private UltraGridBand band;
        private UltraGridLayout layout;

        /// <summary>
        /// Running widest cell or summary text in visible-rows mode; in all-rows mode it is set
        /// from the callback's width in CleanUp.
        /// </summary>
        private int maxCellTextWidth;
        private Graphics gr;
        private StringFormat stringformat;
        private int cellSpacing;
        private int borderThickness;
        private int maxAvailableCellTextWidth;

        /// <summary>
        /// Position of the visible-rows walk, kept between calls so each call measures a single
        /// row.
        /// </summary>
        private int rowScrollRegionIndex;
        private int visibleRowIndex;

        private UltraGridColumn.TraverseRowsCallback columnAutoSizeTraverseRowsCallback;
        /// <summary>
        /// Pending row collections for the all-rows walk; the top entry is resumed on the next
        /// call, so child collections pushed last are finished before their parent continues.
        /// </summary>
        private Stack<RowContext> autoSizeRowsStack;

        /// <summary>
        /// Only stores arguments; no measuring happens until ProcessCurrentPhase is called.
        /// </summary>
        internal AutoSizeColumnContext(UltraGridColumn column, RowsCollection rows, int nRows, bool applyWidth, AutoResizeColumnWidthOptions autoResizeColumnWidthOptions, int maxRowsCollections)
        {
            this.column = column;
            this.rows = rows;
            this.nRows = nRows;
            this.applyWidth = applyWidth;
            this.autoResizeColumnWidthOptions = autoResizeColumnWidthOptions;
            this.maxRowsCollections = maxRowsCollections;
            this.band = column.Band;
            this.layout = column.Layout;
        }

        internal AutoSizePhase CurrentAutoSizePhase
        {
            get { return this.currentAutoSizePhase; }
        }

        /// <summary>
        /// Complete has no successor, so calling this once finished leaves the phase unchanged.
        /// </summary>
        private void AdvanceToNextPhase()
        {
            switch (CurrentAutoSizePhase)
            {
                case AutoSizePhase.Initial:
                    this.currentAutoSizePhase = AutoSizePhase.Header;
                    break;
                case AutoSizePhase.Header:
                    this.currentAutoSizePhase = AutoSizePhase.CellsAndSummaries_Initial;
                    break;
                case AutoSizePhase.CellsAndSummaries_Initial:
                    this.currentAutoSizePhase = AutoSizePhase.CellsAndSummaries_ProcessRows;
                    break;
                case AutoSizePhase.CellsAndSummaries_ProcessRows:
                    this.currentAutoSizePhase = AutoSizePhase.CellsAndSummaries_CleanUp;
                    break;
                case AutoSizePhase.CellsAndSummaries_CleanUp:
                    this.currentAutoSizePhase = AutoSizePhase.Miscellaneous;
                    break;
                case AutoSizePhase.Miscellaneous:
                    this.currentAutoSizePhase = AutoSizePhase.Complete;
                    break;
                case AutoSizePhase.Complete:
                    break;
            }
        }

        /// <summary>
        /// Only the cell phases hold resources (cached graphics, string format, GDI measurement
        /// caching), so cleanup runs only when cancelled while they are open: the phase names the
        /// step still to run, so they are open from ProcessRows until CleanUp has been processed.
        /// </summary>
        internal void Cancel()
        {
            switch (this.currentAutoSizePhase)
            {
                case AutoSizePhase.Initial:
                case AutoSizePhase.Header:
                case AutoSizePhase.CellsAndSummaries_Initial:
                    break;

                case AutoSizePhase.CellsAndSummaries_ProcessRows:
                case AutoSizePhase.CellsAndSummaries_CleanUp:
                    ProcessCellsAndSummariesPhase_CleanUp();
                    break;

                case AutoSizePhase.Miscellaneous:
                case AutoSizePhase.Complete:
                    break;
            }
        }

        /// <summary>
        /// Handles one row per call. It pops nothing itself: the caller pops rowContext, and this
        /// method pushes it back with an advanced index, then pushes a child collection above it
        /// when the walk must descend.
        /// </summary>
        internal void InternalTraverseRowsHelper(RowContext rowContext, IRowCallback rowCallback, IRowsCollectionCallback rowsCollectionCallback, bool recursive, bool includeTemplateAddRows)
        {
            // The IRowsCollectionCallback allows the callback to prevent further
            // iteration by returning false when ProcessRowsCollection() is called.
            if (rowsCollectionCallback != null && rowContext.Index == 0)
            {
                // Asked once per collection, on its first row; a false answer clears the stack,
                // which ends the whole row walk, not just this collection.
                if (false == rowsCollectionCallback.ProcessRowsCollection(rowContext.Rows))
                {
                    this.autoSizeRowsStack.Clear();
                    AdvanceToNextPhase();
                    return;
                }
            }

            // An exhausted collection is not pushed back, so the next call resumes the parent
            // context under it.
            if (rowContext.Index >= rowContext.Rows.Count)
                return;

            UltraGridRow row = rowContext.Rows[rowContext.Index];

            // The IRowCallback allows the callback to prevent further
            // iteration by returning false when ProcessRow() is called.
            bool keepGoing = rowCallback.ProcessRow(row);

            // When ProcessRow returns false the context is not re-pushed, so the rest of this
            // collection is skipped; the child descent below still runs for this row.
            if (keepGoing)
            {
                rowContext.Index++;
                this.autoSizeRowsStack.Push(rowContext);
            }

            if (recursive)
            {
                // Descends only where this column's band can be found: rows of an ancestor band,
                // or group-by rows of the column's own band.
                if (this.band.IsDescendantOfBand(row.Band) ||
                    (row is UltraGridGroupByRow && this.band == row.Band))
                {
                    if (null != row.ChildBands)
                    {
                        for (int i = 0, count = row.childBands.Count; i < count; i++)
                        {
                            UltraGridChildBand childBand = row.ChildBands[i];

                            if (this.band == childBand.Band ||
                                this.band.IsDescendantOfBand(childBand.Band))
                            {
                                // Start over with the new row collection.
                                RowContext nextRowContext = new RowContext(childBand.Rows, 0);
                                // Pushed after the parent context, so with LIFO order the child
                                // rows are processed before the parent's next row; only the first
                                // matching child band is entered.
                                autoSizeRowsStack.Push(nextRowContext);

                                // We need to find the first band that
                                // contains the given band, or is our band.
                                //
                                // We need to break once we've recursed
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Callers keep calling this until CurrentAutoSizePhase is Complete. Every phase except
        /// ProcessRows advances right after one call; ProcessRows advances itself once its rows are
        /// used up or the width hits its cap.
        /// </summary>
        internal void ProcessCurrentPhase()
        {
            switch (this.currentAutoSizePhase)
            {
                case AutoSizePhase.Initial:
                    ProcessIntitialPhase();
                    AdvanceToNextPhase();
                    break;

                case AutoSizePhase.Header:
                    ProcessHeaderPhase();
                    AdvanceToNextPhase();
                    break;

                case AutoSizePhase.CellsAndSummaries_Initial:
                    ProcessCellsAndSummariesPhase_Initial();
                    AdvanceToNextPhase();
                    break;

                case AutoSizePhase.CellsAndSummaries_ProcessRows:
                    ProcessCellsAndSummariesPhase_ProcessRows();
                    break;

                case AutoSizePhase.CellsAndSummaries_CleanUp:
                    ProcessCellsAndSummariesPhase_CleanUp();
                    AdvanceToNextPhase();
                    break;

                case AutoSizePhase.Miscellaneous:
                    ProcessMiscellaneousPhase();
                    AdvanceToNextPhase();
                    break;

                case AutoSizePhase.Complete:
                    break;
            }
        }

        /// <summary>
        /// Reads the options once so later phases use fixed flags.
        /// </summary>
        private void ProcessIntitialPhase()
        {
            // check if column is valid if owner is set
            if (!this.column.IsStillValid)
            {
                this.width = 0;
                // Jumping straight to Complete skips every later phase, so no graphics or caching
                // is ever started; the AdvanceToNextPhase that follows leaves Complete unchanged.
                this.currentAutoSizePhase = AutoSizePhase.Complete;
                return;
            }

            this.includeHeader = ((this.autoResizeColumnWidthOptions & AutoResizeColumnWidthOptions.IncludeHeader) != 0);
            this.includeCells = ((this.autoResizeColumnWidthOptions & AutoResizeColumnWidthOptions.IncludeCells) != 0);
            this.includeSummary = ((this.autoResizeColumnWidthOptions & AutoResizeColumnWidthOptions.IncludeSummaryRows) != 0);
            this.maxColWidth = Math.Max(10000, column.Layout.ActiveColScrollRegion.ClippedExtent);
        }

        private void ProcessHeaderPhase()
        {
            this.headerWidth = 0;

            // A hidden header contributes 0 even when IncludeHeader is set.
            if (this.includeHeader && !this.column.Header.HiddenResolved)
            {
                this.headerWidth = column.CalculateHeaderTextWidth(maxColWidth);
            }
        }

        private void ProcessCellsAndSummariesPhase_Initial()
        {
            // Opens caching that ProcessCellsAndSummariesPhase_CleanUp closes; Cancel does that
            // closing only from ProcessRows or CleanUp.
            DrawUtility.BeginGraphicsCaching();

            gr = null;
            maxCellTextWidth = 0;

            gr = layout.GetCachedGraphics();

            StringFormatFlags flags = 0;
            // Single-line cells are measured without wrapping so long text reports its full width.
            if (!this.column.IsCellMultiLine)
            {
                flags = StringFormatFlags.NoWrap;
            }
            stringformat = new StringFormat(flags);

            // Spacing counts both sides of the cell, so a CellSpacingResolved of 1 gives 2.
            cellSpacing = 2 * band.CellSpacingResolved;
            borderThickness = layout.GetBorderThickness(band.BorderStyleCellResolved);

            maxAvailableCellTextWidth = maxColWidth - cellSpacing + 2 * borderThickness;

            // Paired with EndGdiTextMeasurementCaching in CleanUp.
            column.Editor.BeginGdiTextMeasurementCaching();

            // Visible-rows mode only resets its indices here; all-rows mode builds the callback
            // and seeds the stack with the first collection at index 0.
            if (nRows < 0)
            {
                rowScrollRegionIndex = 0;
                visibleRowIndex = 0;
            }
            else if (nRows == 0)
            {
                this.columnAutoSizeTraverseRowsCallback = new UltraGridColumn.TraverseRowsCallback(column, 
                    gr,
                    stringformat, 
                    nRows, 
                    maxAvailableCellTextWidth, 
                    maxRowsCollections,
                    this.autoResizeColumnWidthOptions);

                // Without a given collection the walk starts at the layout's root rows.
                RowsCollection rowsCollection = this.rows != null ? this.rows : layout.Rows;
                RowContext rowContext = new RowContext(rowsCollection, 0);
                this.autoSizeRowsStack = new Stack<RowContext>();
                this.autoSizeRowsStack.Push(rowContext);
            }
            else
            {
                // The throw leaves the phase at CellsAndSummaries_Initial, which is a phase where
                // Cancel does no cleanup.
                throw (new NotImplementedException("nRows > 0 case is not implemented, because it was not needed for asynchronous exporting"));
            }
        }

        private void ProcessCellsAndSummariesPhase_ProcessRows()
        {
            // nRows == 0 :: process all the rows
            if (this.nRows == 0)
            {
                // An empty stack means every collection has been walked, so the phase ends here.
                if (0 == this.autoSizeRowsStack.Count)
                {
                    AdvanceToNextPhase();
                    return;
                }

                RowContext rowContext = this.autoSizeRowsStack.Pop();
                InternalTraverseRowsHelper(rowContext, this.columnAutoSizeTraverseRowsCallback, this.columnAutoSizeTraverseRowsCallback, true, true);
            }
            // nRows == -1 :: process only the visible rows
            else if (nRows < 0)
            {
                // All scroll regions done: add both-side spacing and borders to the widest text,
                // capped at maxColWidth.
                if (rowScrollRegionIndex >= layout.RowScrollRegions.Count)
                {
                    // For example text 120, spacing 2 and border 1 give 124.
                    maxCellTextWidth = Math.Min(maxColWidth, maxCellTextWidth + cellSpacing + 2 * borderThickness);
                    AdvanceToNextPhase();
                    return;
                }

                ProcessCellsAndSummariesPhase_ProcessRows_VisibleRows();
            }
        }

        private void ProcessCellsAndSummariesPhase_ProcessRows_VisibleRows()
        {
            // Measures at most one visible row per call; a region with no visible rows only moves
            // the indices on.
            RowScrollRegion rowScrollRegion = layout.RowScrollRegions[rowScrollRegionIndex];
            VisibleRowsCollection visibleRows = rowScrollRegion.VisibleRows;

            if (visibleRowIndex < visibleRows.Count)
            {
                UltraGridRow row = visibleRows[visibleRowIndex].Row;
                ProcessCellsAndSummariesPhase_ProcessRows_VisibleRow(row);
            }

            visibleRowIndex++;
            // At the end of a region, restart the row index and move to the next region; the
            // region count is checked on the next call.
            if (visibleRowIndex >= rowScrollRegion.VisibleRows.Count)
            {
                visibleRowIndex = 0;
                rowScrollRegionIndex++;
            }

            // Once the cap is passed, the walk stops early; in this path the spacing and border
            // padding of the region-end step is not added.
            if (maxCellTextWidth > maxAvailableCellTextWidth)
            {
                maxCellTextWidth = maxAvailableCellTextWidth;
                AdvanceToNextPhase();
            }
        }

        private void ProcessCellsAndSummariesPhase_ProcessRows_VisibleRow(UltraGridRow row)
        {
            // Summary rows count only with IncludeSummaryRows; otherwise they add nothing.
            if (row.IsSummaryRow && (0 != (this.autoResizeColumnWidthOptions & AutoResizeColumnWidthOptions.IncludeSummaryRows)))
            {
                this.maxCellTextWidth = Math.Max(this.maxCellTextWidth, this.column.CalculateMaxSummaryTextWidth(this.maxAvailableCellTextWidth, row));
            }
            else if (!row.IsSummaryRow)
            {
                this.maxCellTextWidth = Math.Max(this.maxCellTextWidth, this.column.CalculateCellTextWidth(row, this.gr, this.stringformat, this.maxAvailableCellTextWidth));
            }

            // Filter-row button widths are added on top of the running maximum rather than to that
            // row's own width.
            if (row.IsFilterRow)
            {
                FilterOperatorLocation location = column.FilterOperatorLocationResolved;
                if (location == FilterOperatorLocation.WithOperand)
                {
                    maxCellTextWidth += layout.GetIdealOperatorButtonSize().Width;
                }

                if (column.FilterClearButtonVisibleResolved)
                {
                    maxCellTextWidth += layout.GetIdealClearButtonSize().Width;
                }
            }
        }

        private void ProcessCellsAndSummariesPhase_CleanUp()
        {
            // Runs from ProcessCurrentPhase or from Cancel, so it must undo everything
            // CellsAndSummaries_Initial opened.
            column.Editor.EndGdiTextMeasurementCaching();

            // All-rows mode takes its width from the callback and pads it here; visible-rows mode
            // already padded it while processing rows.
            if (nRows == 0)
                maxCellTextWidth = Math.Min(maxColWidth, columnAutoSizeTraverseRowsCallback.width + cellSpacing + 2 * borderThickness);

            // Fields are nulled after release so a second cleanup skips them.
            if (stringformat != null)
            {
                stringformat.Dispose();
                stringformat = null;
            }

            if (gr != null)
            {
                layout.ReleaseCachedGraphics(gr);
                gr = null;
            }

            DrawUtility.EndGraphicsCaching();
        }

        private void ProcessMiscellaneousPhase()
        {
            // Edit-button columns reserve room for the button, using the scroll bar width when no
            // layout is present.
            if (ColumnStyle.EditButton == this.column.Style)
                this.maxCellTextWidth += this.layout != null ?
                    this.layout.EditButtonWidth : SystemInformation.VerticalScrollBarWidth;

            // Header and cell widths compete; the wider one wins.
            this.maxWidth = Math.Max(this.headerWidth, this.maxCellTextWidth);

            // Check if column is 1st or last column and 
            // RowLayout is not being used in which case we need to add
            // additional space for the two cell borders
            if (!this.column.Band.UseRowLayoutResolved && this.column.Band.Layout != null)
            {
                // Outside row layout, the row border sits inside the first and last columns; card
                // view adds both sides. For example, a border of 1 adds 2 to a column that is both
                // first and last.
                int borderThickness = this.column.Band.Layout.GetBorderThickness(column.Band.BorderStyleRowResolved);
                bool firstCol = this.column.FirstItem || this.column.Band.CardView;
                bool lastCol = this.column.LastItem || this.column.Band.CardView;

                this.maxWidth += (firstCol ? borderThickness : 0);
                this.maxWidth += (lastCol ? borderThickness : 0);
            }

            // if we don't apply width then just stick it into the out param and quit
            if (!this.applyWidth)
            {
                // Measure-only mode reports the width and leaves the column untouched.
                this.width = this.maxWidth;
                return;
            }

            // apply maxWidth to column. This will also get rowlayout in sync
            column.Width = maxWidth;

            // set the preferred sizes to the new width
            if (column.Band.UseRowLayoutResolved)
            {
                // Preferred sizes take the width read back from the column after the assignment,
                // and only for the parts that were measured, keeping each height.
                int tempWidth = column.Width;
                RowLayoutColumnInfo ri = column.RowLayoutColumnInfo;

                if (this.includeCells)
                    ri.PreferredCellSize = new Size(tempWidth, ri.PreferredCellSize.Height);
                if (this.includeHeader)
                    ri.PreferredLabelSize = new Size(tempWidth, ri.PreferredLabelSize.Height);
            }

            // The width field records maxWidth, not the value read back from column.Width.
            this.width = maxWidth;
        }
    }

    #endregion //Auto sizing column progressive processing
}
