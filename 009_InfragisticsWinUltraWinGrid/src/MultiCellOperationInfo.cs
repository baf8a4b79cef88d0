/*
 * Implements multi-cell copy, cut, delete, paste, undo and redo for a grid layout, working on
 * cells taken from the current selection or from the active cell or row. The chosen cells are
 * sorted into row-major order by CellComparer and laid into a rectangular CellsCollection, which
 * may have gaps. A CellValuesCollection pairs each cell with a CellValueHolder. Copy and cut turn
 * those holders into display text and put three clipboard formats on the clipboard. Paste reads
 * either the native ClipboardData or plain text parsed by ParserTSV, builds a rectangle from the
 * anchor cell and tiles the clipboard over it when the sizes divide evenly. Cut, delete and paste
 * end by handing the holders to the layout's ActionHistory as one action, and a
 * MultiCellOperationContext carries the running operation through so errors and events can report
 * it.
 */
using System;
using System.Collections.Generic;

using System.Text;

using System.Drawing;
using Infragistics.Shared;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using Infragistics.Win.UltraWinGrid;

using System.Drawing.Design;
using Infragistics.Win;
using System.Reflection;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Performs multi-cell operations (copy, cut, paste, delete, undo and redo) for a grid layout.
    /// </summary>
    public class MultiCellOperationInfo
    {
        #region Private Members
        /// <summary>
        /// Owning layout; every selection lookup, clipboard separator setting, band and action
        /// history used below is reached through it.
        /// </summary>
        private UltraGridLayout layout;

        #endregion

        #region Constructors

        internal MultiCellOperationInfo(UltraGridLayout layout)
        {
            this.layout = layout;
        }

        #endregion

        #region Properties

        internal UltraGridLayout Layout
        {
            get
            {
                return this.layout;
            }
        }

        #endregion

        #region Internal Classes/Structures

        /// <summary>
        /// Carries the kind of operation in progress through the helper chain, so error infos and
        /// events created deep in conversion or validation report the operation the user started
        /// rather than guessing it.
        /// </summary>
        internal class MultiCellOperationContext
        {
            internal MultiCellOperation operationBeingPerformed;                        

            internal MultiCellOperationContext( MultiCellOperation operationBeingPerformed ) 
            {
                this.operationBeingPerformed = operationBeingPerformed;
            }
        }

        #endregion

        #region "Public" Classes

        /// <summary>
        /// This mirrors the UltraGridCell class, but it can also denote the values
        /// as text, preventing a costly lookup (UltraGridCell.GetText()). 
        /// </summary>
        public class CellValueHolder
        {
            private object value;
            private bool isValueDisplayText;
            /// <summary>
            /// When set, ConvertToDataValue skips this holder entirely, so no conversion, read-only
            /// check or error event happens for it.
            /// </summary>
            private bool ignore;
            private string conversionError;
            /// <summary>
            /// Set by ConvertToDataValue when text that failed to convert equals the cell's current
            /// value (or is empty over a null or DBNull cell), marking the cell as effectively
            /// unchanged instead of failed.
            /// </summary>
            private bool hasSameValue;

            /// <summary>
            /// Initializes a new instance of the <see cref="CellValueHolder"/> class.
            /// </summary>
            /// <param name="isValueDisplayText">Describes whether the <paramref name="value"/> represents display text (and thus requires conversion). If this is false, <paramref name="value"/> is assumed to be a data value.</param>
            public CellValueHolder(object value, bool isValueDisplayText)
            {
                this.value = value;
                this.isValueDisplayText = isValueDisplayText;
            }

            /// <summary>
            /// Gets or sets the value associated with the cell.
            /// </summary>
            /// <seealso cref="IsValueDisplayText"/>
            /// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridCell.Value"/>
            public object Value
            {
                get
                {
                    return this.value;
                }
                set
                {
                    this.value = value;
                }
            }

            /// <summary>
            /// Gets or sets whether the <see cref="Value"/> represents text that needs to be converted.
            /// <p class="body">If this is false, the <see cref="Value"/> is assumed to be a data value.</p>
            /// <p class="note">
            /// <b>Note:</b> To obtain the data value from a text string, you should use <see cref="Infragistics.Win.UltraWinGrid.UltraGridColumn.ConvertDisplayTextToDataValue"/>.
            /// </p>
            /// </summary>
            public bool IsValueDisplayText
            {
                get
                {
                    return this.isValueDisplayText;
                }
                set
                {
                    this.isValueDisplayText = value;
                }
            }

            internal string ConversionError
            {
                get
                {
                    return this.conversionError;
                }
                set
                {
                    this.conversionError = value;
                }
            }

			/// <summary>
			/// True whenever a read-only, conversion or value-list check has recorded a message in
			/// ConversionError; ClearCellAndContinue sets the message back to null, which turns
			/// this false again.
			/// </summary>
			internal bool HasConversionError
			{
				get
				{
					return this.ConversionError != null;
				}
			}					

            internal bool Ignore
            {
                get
                {
                    return this.ignore;
                }
                set
                {
                    this.ignore = value;
                }
            }

            internal bool HasSameValue
            {
                get
                {
                    return this.hasSameValue;
                }
                set
                {
                    this.hasSameValue = value;
                }
            }

            /// <summary>
            /// Overwrites both the value and its text/data flag in one call; used for seeding with
            /// current cell values, for mapping pasted values in and for resetting to defaults, so
            /// the flag never stays out of step with the value.
            /// </summary>
            internal void Initialize(object val, bool isDisplayText)
            {
                this.value = val;
                this.isValueDisplayText = isDisplayText;
            }
        }

        /// <summary>
        /// Represents a rectangular collection of cells.
        /// </summary>
        public class CellsCollection : ICollection
        {
            private UltraGridLayout layout;
            /// <summary>
            /// Cells in row-major order, with index = row * columnCount + column; a null entry
            /// marks a gap in a sparse selection (only allowed for Delete, see GetCellsCollection).
            /// </summary>
            private UltraGridCell[] table;
            private int rowCount;
            private int columnCount;
            /// <summary>
            /// Computed once from the table, so it stays valid only because the table is never
            /// changed after construction.
            /// </summary>
            private int nonNullCount;
            
            internal CellsCollection(UltraGridLayout layout, UltraGridCell[] table, int rowCount, int columnCount)
            {
                this.layout = layout;
                this.table = table;
                this.rowCount = rowCount;
                this.columnCount = columnCount;
                // Counts entries that are not null, e.g. a 2x2 table holding [A, B, null, D] gives
                // a non-null count of 3.
                this.nonNullCount = this.table.Length - GridUtils.GetElemCount(this.table, null);
            }

            internal UltraGridLayout Layout
            {
                get
                {
                    return this.layout;
                }
            }

            /// <summary>
            /// Returns the cell at the specified row and column.
            /// </summary>
            /// <seealso cref="Infragistics.Win.UltraWinGrid.MultiCellOperationInfo.CellsCollection.RowCount"/>
            /// <seealso cref="Infragistics.Win.UltraWinGrid.MultiCellOperationInfo.CellsCollection.ColumnCount"/>
            public UltraGridCell this[int row, int column]
            {
                get
                {
                    // Row-major lookup with no bounds check beyond the array's own; in a sparse
                    // table this may return null for a gap.
                    return this.table[row * this.ColumnCount + column];
                }
            }

            /// <summary>
            /// Gets the number of rows in the collection.
            /// </summary>
            public int RowCount
            {
                get
                {
                    return this.rowCount;
                }
            }

            /// <summary>
            /// Gets the number of columns in the collection.
            /// </summary>
            public int ColumnCount
            {
                get
                {
                    return this.columnCount;
                }
            }

            #region ICollection Members

            /// <summary>
            /// Copies the raw table, gaps included, so the copied length equals RowCount *
            /// ColumnCount rather than Count.
            /// </summary>
            void System.Collections.ICollection.CopyTo(Array array, int index)
            {
                this.table.CopyTo(array, index);
            }

            /// <summary>
            /// Reports only real cells, which matches what the enumerator yields, not the table
            /// length.
            /// </summary>
            int System.Collections.ICollection.Count 
            {
                get
                {
                    return this.nonNullCount;
                }
            }

            bool System.Collections.ICollection.IsSynchronized
            {
                get
                {
                    return this.table.IsSynchronized;
                }
            }

            object System.Collections.ICollection.SyncRoot
            {
                get
                {
                    return this.table;
                }
            }

            #endregion

            #region IEnumerable Members

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                // Yields only the cells that are not null, in row-major order; foreach loops over
                // this collection never see gaps and so visit Count items.
                return new GridUtils.MeetsCriteriaEnumerator(this.table.GetEnumerator(), new GridUtils.NonNullCriteria());
            }

            #endregion

            /// <summary>
            /// Last real cell in row-major order; ConvertToDataValue uses it to decide that no
            /// "continue?" question is needed once the final cell is reached.
            /// </summary>
            internal UltraGridCell LastCell 
            {
                get
                {
                    UltraGridCell lastCell = null;

                    // Scans backwards and stops at the first cell that is not null; an all-null
                    // table yields null.
                    for (int i = this.table.Length - 1; lastCell == null && i >= 0; i--)
                        lastCell = this.table[i];

                    return lastCell;
                }
            }
        }

        /// <summary>
        /// Collection of <see cref="CellValueHolder"/> objects.
        /// </summary>
        public class CellValuesCollection
        {
            /// <summary>
            /// Maps each real cell of the collection to its CellValueHolder; gaps in a sparse table
            /// get no entry.
            /// </summary>
            private Hashtable table;
            private CellsCollection cells;

            internal CellValuesCollection(CellsCollection cells)
            {
                this.cells = cells;
                this.table = CreateTable(cells);
            }

            /// <summary>
            /// Maps clipboard contents onto the target holders, tiling the clipboard when the
            /// target is an exact multiple of it and otherwise filling only the overlapping
            /// top-left region. Cells outside the region keep whatever the holder already holds.
            /// </summary>
            internal void SetValues(ClipboardData values)
            {
                // these represent the number of rows and columns that will be
                // pasted into
                int clipRowCount = values.RowCount;
                int clipColumnCount = values.ColumnCount;

                // these represent the number of rows and columns in the target
                int targetRowCount = this.cells.RowCount;
                int targetColCount = this.cells.ColumnCount;

                // By default only the overlap is filled, e.g. a 2x2 clipboard over a 2x3 target
                // fills 2 rows by 2 columns and leaves the third column untouched.
                int rowLimit = Math.Min(targetRowCount, clipRowCount);
                int columnLimit = Math.Min(targetColCount, clipColumnCount);
                
                // With a zero-size clipboard or target the limits stay at zero and the loop below
                // does nothing, which also keeps the modulo checks from dividing by zero.
                if (rowLimit > 0 && columnLimit > 0)
                {
                    // If the target is at least as large as the clipboard in all dimensions and
                    // its size is a multiple of the clipboard size, we will stamp.
                    //
                    if (targetRowCount >= clipRowCount && targetRowCount % clipRowCount == 0 &&
                        targetColCount >= clipColumnCount && targetColCount % clipColumnCount == 0)
                    {
                        // ensure we enumerate everything in the target
                        rowLimit = targetRowCount;
                        columnLimit = targetColCount;
                    }
                    // we need some special handling for a column
                    else if (
                        targetRowCount == 1 && 
                        targetColCount >= clipColumnCount && targetColCount % clipColumnCount == 0)
                    {
                        // A single target row of width divisible by the clipboard width is tiled
                        // across; rowLimit stays min(1, clipRowCount) = 1, so only the first
                        // clipboard row is used.
                        columnLimit = targetColCount;
                    }
                    // we need some special handling for a row
                    else if (
                        targetColCount == 1 && 
                        targetRowCount >= clipRowCount && targetRowCount % clipRowCount == 0)
                    {
                        // A single target column of height divisible by the clipboard height is
                        // tiled down, using only the first clipboard column.
                        rowLimit = targetRowCount;
                    }
                }

                // Worked example of tiling: a 1x2 clipboard over a 3x4 target passes all checks (3
                // % 1 == 0, 4 % 2 == 0), so limits become 3 and 4 and cell (2,3) reads clipboard
                // cell (2 % 1, 3 % 2) = (0,1).
                for (int r = 0; r < rowLimit; r++)
                {
                    for (int c = 0; c < columnLimit; c++)
                    {
                        UltraGridCell cell = this.cells[r, c];

                        if (cell != null)
                        {
                            object val = null;
                            bool isDisplayText = false;

                            // The modulo wraps target positions back into clipboard coordinates;
                            // without tiling, r and c are already smaller than the clipboard size,
                            // so the modulo leaves them unchanged.
                            int valueIndex = r % clipRowCount;
                            int columnIndex = c % clipColumnCount;

                            // Rather than just use the value here, we will try to compare that value's text
                            // to the text in the cell. If they are the same we keep the underlying data value
                            // instead of converting the text again.
                            //
                            bool displayTextIsSame = false;
                            // Only the native clipboard format carries both values and texts;
                            // plain text parsed by ParserTSV has texts alone and goes straight to
                            // the text path below.
                            if (values.HasCellValues && values.HasCellTexts)
                            {
                                val = values.GetCellValue(valueIndex, columnIndex);
                                object displayText = values.GetCellText(valueIndex, columnIndex);

                                if (displayText is string)
                                {
                                    string newDisplayText = (string)displayText;
                                    // Renders the pasted data value as this target column would
                                    // display it, so the check asks whether the value would look
                                    // the same here as it did at the source.
                                    string oldDisplayText = cell.Column.GetCellText(cell.Row, val);

                                    // For dropdown-list cells with a value list, the old text
                                    // becomes null; a non-null pasted string never compares equal
                                    // to null, so such cells always take the text path and get
                                    // mapped through the list.
                                    if (cell.StyleResolved == ColumnStyle.DropDownList)
                                    {
                                        IValueList vl = cell.ValueListResolved;

                                        if (vl != null)
                                            oldDisplayText = null;
                                    }

									// compare the texts case-sensitively
									if ( 0 == string.Compare( newDisplayText, oldDisplayText, false ) )                                    
									{
                                        // Equal texts mean the data value can be used directly,
                                        // skipping a later text-to-value conversion that might
                                        // lose precision or fail.
                                        displayTextIsSame = true;

                                        // since the text is the same, use the underlying value
                                        isDisplayText = false;
                                    }
                                }
                            }

                            // Prefers text over raw value when both exist but the texts differ; if
                            // neither array is present, val stays null and is treated as a data
                            // value.
                            if (!displayTextIsSame)
                            {
                                // Texts may hold null entries where a parsed row was shorter than
                                // the widest row; a null value is not a string, so the
                                // text-conversion step in ConvertToDataValue leaves it as it is.
                                if (values.HasCellTexts)
                                {
                                    val = values.GetCellText(valueIndex, columnIndex);
                                    isDisplayText = true;
                                }
                                else if (values.HasCellValues)
                                {
                                    val = values.GetCellValue(valueIndex, columnIndex);
                                    isDisplayText = false;
                                }
                            }

                            // The indexer throws ArgumentException if the cell has no holder, but
                            // every cell that is not null came from this collection, so the lookup
                            // always succeeds here.
                            this[cell].Initialize(val, isDisplayText);
                        }
                    }
                }
            }

            private static Hashtable CreateTable(CellsCollection cells)
            {
                Hashtable table = new Hashtable();

                // Every holder starts as a null data value; callers such as GetCellValues then
                // overwrite it with the cell's current value.
                foreach (UltraGridCell cell in cells)
                    table.Add(cell, new CellValueHolder(null, false));

                return table;
            }

            /// <summary>
            /// Returns a boolean indicating whether the specified cell exists in the collection.
            /// </summary>
            /// <param name="cell">The cell to query for.</param>
            /// <returns>True if the specified cell exists in this collection, false otherwise.</returns>
            public bool Exists(UltraGridCell cell)
            {
                return this.table.ContainsKey(cell);
            }

            /// <summary>
            /// Guards the indexer so a cell from another collection fails loudly instead of
            /// returning a null holder.
            /// </summary>
            private void ValidateCell(UltraGridCell cell)
            {
                if (!this.Exists(cell))
                    throw new ArgumentException("Invalid cell. Cell does not exist in the collection.", "cell");
            }

            /// <summary>
            /// Returns the <see cref="CellValueHolder"/> for the specified cell.
            /// </summary>
            /// <param name="cell">The cell associated with the object to be returned.</param>
            /// <seealso cref="CellValueHolder"/>
            public CellValueHolder this[UltraGridCell cell]
            {
                get
                { 
                    this.ValidateCell(cell);
                    return (CellValueHolder)this.table[cell];
                }
            }

            internal CellsCollection Cells
            {
                get
                {
                    return this.cells;
                }
            }

            /// <summary>
            /// A non-null DefaultCellValue on the column wins; only when it is null does the cell
            /// supply its own null representation for multi-cell work.
            /// </summary>
            internal static object GetColumnDefaultValue(UltraGridCell cell)
            {
                // The column's default cell value may be customized to a non-null value so we
                // use that in the multi-cell editing. The value is assumed to be a data value.
                //
                return cell.Column.DefaultCellValue ?? cell.GetNullValueForMultiCellOperation();
            }

            /// <summary>
            /// Converts every pending holder to a data value and validates it, raising one error
            /// event per failed cell. Returns false if the handler chose Revert, meaning nothing
            /// should be applied. Returns true otherwise, with stopCellExclusive set to the first
            /// cell that must not be applied when the handler chose Stop, or null when all cells
            /// may be applied.
            /// </summary>
            internal bool ConvertToDataValue(MultiCellOperationContext context, out UltraGridCell stopCellExclusive, bool checkForReadOnlyCells)
            {
                stopCellExclusive = null;

                UltraGrid grid = this.Cells.Layout.Grid as UltraGrid;
                // Used as a set of read-only columns already reported, so a paste across many rows
                // of a read-only column raises the error event only for its first cell.
                Hashtable readOnlyColumnsEncountered = new Hashtable();
                UltraGridCell lastCell = this.Cells.LastCell;

                foreach (UltraGridCell cell in this.Cells)
                {
                    CellValueHolder cvh = this[cell];

                    if (cvh.Ignore)
                        continue;

                    MultiCellOperationErrorInfo errorInfo = null;
                    bool raiseEvent = true;

                    // Offering "continue with remaining cells?" makes sense only while cells
                    // remain after this one.
                    bool displayContinueQuestion = lastCell != cell;

                    if (checkForReadOnlyCells)
                    {
                        // Cells that cannot be modified and image-renderer cells are both treated
                        // as read-only targets for the operation.
                        if (cell.CanBeModified == false || cell.EditorResolved is EmbeddableImageRenderer)
                        {
                            string error = Shared.SR.GetString("Error_Cell_ReadOnly",
                                GridUtils.ToSingleLine(cell.Column.Header.Caption));

                            cvh.ConversionError = error;

                            if (cell.Column.IsReadOnly)
                            {
                                // Later cells of an already reported read-only column still get an
                                // error info, so the action logic runs for them, but the event is
                                // suppressed through the handler's flag.
                                if (readOnlyColumnsEncountered.ContainsKey(cell.Column))
                                {
                                    raiseEvent = false;
                                }
                                else
                                    readOnlyColumnsEncountered[cell.Column] = null;

                                // For a wholly read-only column the continue question is shown
                                // only when the selection spans at least two columns; with a
                                // single column every remaining cell would fail the same way.
                                displayContinueQuestion &= this.Cells.ColumnCount >= 2;
                            }

                            errorInfo = new MultiCellOperationErrorInfo(context.operationBeingPerformed, cell,
                                new InvalidOperationException(error), null, displayContinueQuestion);

                            // Read-only errors default to Continue, so unless the handler changes
                            // it the cell is skipped and the rest of the operation goes on.
                            errorInfo.Action = MultiCellOperationErrorInfo.ErrorAction.Continue;
                        }
                    }

                    // first try to convert the display text value to a data value
                    if (errorInfo == null)
                    {
                        // Only string text needs conversion; holders already carrying data values,
                        // or text that is not a string, pass through unchanged.
                        if (cvh.IsValueDisplayText && cvh.Value is string)
                        {
                            string stringValue = (string)cvh.Value;
                            object convertedValue;
                            string convertError = null;

                            // Empty text in a nullable column becomes the cell's null value
                            // directly rather than going through the column's parser, e.g.
                            // clearing a date column by pasting an empty cell.
                            if (stringValue.Length == 0 && cell.Column.IsNullable)
                                convertedValue = cell.GetNullValueForMultiCellOperation();
                            else
                            {
                                convertedValue = cell.Column.ConvertDisplayTextToDataValue(cell.Row, stringValue, out convertError);

                                // A null result with no message from non-empty text is still
                                // treated as a failure, so unparsable text cannot silently become
                                // null.
                                if (convertedValue == null && convertError == null && stringValue.Length > 0)
                                    convertError = Shared.SR.GetString("DataErrorCellUpdateInvalidDataValue");
                            }

                            if (convertError != null)
                            {
                                // If the text is effectively the same remove the error and set a 
                                // flag on the cvh so we can just ignore the actual cell when we're
                                // setting the values (since its really not changing).
                                //
                                object cellValue = cell.Value;

                                // Compares the raw text with the current cell value, e.g. pasting
                                // "N/A" into a string cell that already holds "N/A" is treated as
                                // no change rather than an error.
                                if (object.Equals(stringValue, cellValue) ||
                                    (stringValue.Length == 0 && (System.DBNull.Value == cellValue || cellValue == null)))
                                {
                                    convertError = null;
                                    cvh.HasSameValue = true;
                                    convertedValue = cellValue;
                                }
                                else
                                {
                                    convertError = Shared.SR.GetString("MultiCellOperation_Error_ConversionError", stringValue, convertError);
                                    cvh.ConversionError = convertError;

                                    errorInfo = new MultiCellOperationErrorInfo(context.operationBeingPerformed, cell,
                                        new InvalidOperationException(convertError), null, displayContinueQuestion);
                                }
                            }

                            // On success the holder switches to the converted data value; on
                            // failure it keeps the original text and flag, so the error still
                            // describes what was pasted.
                            if (convertError == null)
                            {
                                cvh.Value = convertedValue;
                                cvh.IsValueDisplayText = false;
                            }
                        }
                    }


                    // make sure that the value is in the value list if a value list is associated and
                    // restricted to items
                    if (errorInfo == null && !cvh.IsValueDisplayText)
                    {
                        // Only dropdown-list cells are held to their value list; values absent
                        // from the list produce an error info through VerifyDataValueInList.
                        if (cell.StyleResolved == ColumnStyle.DropDownList)
                        {
                            string error;
                            VerifyDataValueInList(context.operationBeingPerformed, cell, cvh, cvh.Value, displayContinueQuestion, ref errorInfo, out error);
                        }
                    }

                    // if there was an error raise an event...
                    if (errorInfo != null)
                    {
                        // if the column doesn't allow null make the continue and clear cell
                        // and continue the same thing
                        //
                        if (!cell.Column.IsNullable && MultiCellOperationErrorInfo.ErrorAction.ClearCellAndContinue == errorInfo.Action)
                            errorInfo.Action = MultiCellOperationErrorInfo.ErrorAction.Continue;

                        // The grid handler may change errorInfo.Action, e.g. to Stop or Revert;
                        // the second argument is true for repeated read-only column errors so
                        // their event is suppressed.
                        if (grid != null)
                            grid.InternalHandleMultiCellOperationError(errorInfo, !raiseEvent);

                        switch (errorInfo.Action)
                        {
                            case MultiCellOperationErrorInfo.ErrorAction.Continue:
                                // do nothing
                                break;

                            // Clearing replaces the value with the column default and drops the
                            // error, so the cell is written with the default instead of being
                            // skipped.
                            case MultiCellOperationErrorInfo.ErrorAction.ClearCellAndContinue:
                                cvh.ConversionError = null;
                                cvh.Value = GetColumnDefaultValue(cell);
                                break;

                            // Revert ends the whole operation at once; the caller applies none of
                            // the values.
                            case MultiCellOperationErrorInfo.ErrorAction.Revert:
                                return false;

                            // Stop ends processing here but returns true, so cells before this one
                            // are still applied while this cell and the ones after it are left
                            // alone.
                            case MultiCellOperationErrorInfo.ErrorAction.Stop:
                                stopCellExclusive = cell;
                                return true;
                        }
                    }
                }

                return true;
            }


            /// <summary>
            /// The value list reports a match by changing the ref index from -1, so any index other
            /// than -1 means the text exists in the list.
            /// </summary>
            private static bool IsDisplayTextInList(IValueList valueList, string text)
            {
                int index = -1;

                valueList.GetValue(text, ref index );

                return -1 != index;
            }

            /// <summary>
            /// Same index convention as IsDisplayTextInList, but looks up by data value through
            /// GetText.
            /// </summary>
            internal static bool IsDataValueInList(IValueList valueList, object value)
            {
                int index = -1;
                valueList.GetText(value, ref index);
                return -1 != index;
            }

            private static void VerifyDisplayTextInList(
                MultiCellOperation operation,
                UltraGridCell cell,
                CellValueHolder cvh,
                string text,
                bool displayContinueQuestion,
                ref MultiCellOperationErrorInfo errorInfo,
                out string error)
            {
                error = null;

                IValueList valueList = cell.ValueListResolved;

                // A cell without a resolved value list has nothing to check against, so no error
                // is raised.
                if( null != valueList
                    && false == IsDisplayTextInList( valueList, text )
                    )
                {
                    error = Shared.SR.GetString("DataErrorCellUpdateInvalidDataValue");
                    cvh.ConversionError = error;

                    errorInfo = new MultiCellOperationErrorInfo(operation, cell,
                        new InvalidOperationException(error), null, displayContinueQuestion);
                }
            }

            private static void VerifyDataValueInList(
                MultiCellOperation operation,
                UltraGridCell cell,
                CellValueHolder cvh,
                object value,
                bool displayContinueQuestion,
                ref MultiCellOperationErrorInfo errorInfo,
                out string error)
            {
                error = null;

                IValueList valueList = cell.ValueListResolved;

                // Sets both the holder's ConversionError and errorInfo only on a miss; on a hit
                // errorInfo keeps whatever value the caller passed in.
                if( null != valueList 
                    && false == IsDataValueInList( valueList, value )
                     )
                {
                    error = Shared.SR.GetString("DataErrorCellUpdateInvalidDataValue");
                    cvh.ConversionError = error;

                    errorInfo = new MultiCellOperationErrorInfo(operation, cell,
                        new InvalidOperationException(error), null, displayContinueQuestion);
                }
            }

            /// <summary>
            /// Rewrites each data-value holder in place with the text the column shows for that
            /// value, which is what copy puts on the clipboard; holders already holding text are
            /// left alone.
            /// </summary>
            internal void ConvertToDisplayText(MultiCellOperationContext context)
            {
                foreach (UltraGridCell cell in this.Cells)
                {
                    CellValueHolder cvh = this[cell];

                    if( null != cvh && false == cvh.IsValueDisplayText )
                    {
                        string text = cell.Column.GetCellText(cell.Row, cvh.Value);
                        cvh.Value = text;
                        cvh.IsValueDisplayText = true;
                    }
                }
            }

            /// <summary>
            /// Puts every holder back to the column's default as a data value; cut and delete use
            /// this to build the cleared values that the history action then writes.
            /// </summary>
            internal bool ResetCellValues(MultiCellOperationContext context)
            {
                foreach (UltraGridCell cell in this.Cells)
                {
                    this[cell].Initialize(GetColumnDefaultValue(cell), false);
                }

                return true;
            }
        }

        /// <summary>
        /// UltraGridClipboardData
        /// </summary>
        [
            System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)
        ]
        [Serializable]
        internal class ClipboardData
        {
            /// <summary>
            /// Flattened row-major arrays with index = row * columnCount + column; either of the
            /// two value arrays may be null when that form was not captured (parsed text has no
            /// values or keys).
            /// </summary>
            private string[]    columnKeys;
            private object[]    cellValues;
            private object[]    cellTexts;
            private int         rowCount;
            private int         columnCount;

            /// <summary>
            /// Marked Serializable so it can be placed on the clipboard in its own format and read
            /// back by type in GetDataFromClipboardHelper.
            /// </summary>
            internal ClipboardData(string[] columnKeys, object[] cellValues, object[] cellTexts, int rowCount, int columnCount)
            {
                this.columnKeys = columnKeys;
                this.cellValues = cellValues;
                this.cellTexts = cellTexts;
                this.rowCount = rowCount;
                this.columnCount = columnCount;
            }

            /// <summary>
            /// Returns the value for the specified row and cell
            /// </summary>
            /// <seealso cref="Infragistics.Win.UltraWinGrid.MultiCellOperationInfo.ClipboardData.RowCount"/>
            /// <seealso cref="Infragistics.Win.UltraWinGrid.MultiCellOperationInfo.ClipboardData.ColumnCount"/>
            public object GetCellValue(int row, int column)
            {
                // No null check: callers test HasCellValues first, because parsed plain text
                // leaves this array null.
                return this.CellValues[row * this.columnCount + column];
            }

            /// <summary>
            /// Returns the display text for the specified row and cell
            /// </summary>
            /// <seealso cref="Infragistics.Win.UltraWinGrid.MultiCellOperationInfo.ClipboardData.RowCount"/>
            /// <seealso cref="Infragistics.Win.UltraWinGrid.MultiCellOperationInfo.ClipboardData.ColumnCount"/>
            public object GetCellText(int row, int column)
            {
                return this.CellTexts[row * this.columnCount + column];
            }

            /// <summary>
            /// UltraGridClipboardData.ColumnKeys
            /// </summary>
            public string[] ColumnKeys
            {
                get
                {
                    return this.columnKeys;
                }
                set
                {
                    this.columnKeys = value;
                }
            }

            /// <summary>
            /// Gets or sets the cell values
            /// </summary>
            /// <seealso cref="ColumnKeys"/>
            /// <seealso cref="RowCount"/>
            /// <seealso cref="ColumnCount"/>
            public object[] CellValues
            {
                get
                {
                    return this.cellValues;
                }
                set
                {
                    this.cellValues = value;
                }
            }

            /// <summary>
            /// Gets or sets the cell display texts
            /// </summary>
            /// <seealso cref="ColumnKeys"/>
            /// <seealso cref="RowCount"/>
            /// <seealso cref="ColumnCount"/>
            public object[] CellTexts
            {
                get
                {
                    return this.cellTexts;
                }
                set
                {
                    this.cellTexts = value;
                }
            }

            /// <summary>
            /// Distinguishes native clipboard data, which has values, from data parsed from text,
            /// which does not.
            /// </summary>
            internal bool HasCellValues 
            {
                get
                {
                    return this.cellValues != null;
                }
            }

            internal bool HasCellTexts
            {
                get
                {
                    return this.cellTexts != null;
                }
            }

            
            /// <summary>
            /// UltraGridClipboardData.RowCount
            /// </summary>
            public int RowCount
            {
                get
                {
                    return this.rowCount;
                }
                set
                {
                    this.rowCount = value;
                }
            }															

            /// <summary>
            /// UltraGridClipboardData.ColumnCount
            /// </summary>
            public int ColumnCount
            {
                get
                {
                    return this.columnCount;
                }
                set
                {
                    this.columnCount = value;
                }
            }
        }

        /// <summary>
        /// Orders cells by row position first and then by their index among the band's visible
        /// columns, giving the row-major order that ConvertToSparseTable relies on.
        /// </summary>
        internal class CellComparer : IComparer
        {
            /// <summary>
            /// Caches column to visible index across all bands; a column that is not visible is
            /// cached as -1.
            /// </summary>
            private Hashtable columnAbsoluteLocations;
            private UltraGridBand lastBand;
            private UltraGridColumn[] lastOrderedColumns;

            /// <summary>
            /// Only the most recently requested band is cached, so sorting cells from one band
            /// reuses the same ordered array instead of walking the columns for each comparison.
            /// </summary>
            private UltraGridColumn[] GetOrderedVisibleColumns(UltraGridBand band)
            {
                if (this.lastBand == band && this.lastOrderedColumns != null)
                    return this.lastOrderedColumns;

                List<UltraGridColumn> list = new List<UltraGridColumn>();

                // Walks visible columns from first to next in display order; the list index of
                // each column becomes its absolute location.
                for (UltraGridColumn column = band.GetRelatedVisibleCol(null, NavigateType.First, true, true);
                    column != null; 
                    column = band.GetRelatedVisibleCol(column, NavigateType.Next, true, true))
                {
                    list.Add(column);
                }

                this.lastOrderedColumns = list.ToArray();
                this.lastBand = band;
                return this.lastOrderedColumns;
            }

            internal UltraGridColumn GetColumnAt(UltraGridBand band, int location)
            {
                UltraGridColumn[] columns = this.GetOrderedVisibleColumns(band);

                // A location past the last visible column returns null, which
                // GetRectangularSelection takes to mean the paste area ran off the right edge.
                if (location >= columns.Length )
                    return null;

                return columns[location];
            }

            /// <summary>
            /// Returns the column's index among its band's visible columns, or -1 when it is not
            /// among them, and remembers the result per column.
            /// </summary>
            internal int GetAbsoluteLocation(UltraGridColumn column)
            {
                if (this.columnAbsoluteLocations != null)
                {
                    object cachedValue = this.columnAbsoluteLocations[column];
                    if (cachedValue != null)
                        return (int)cachedValue;
                }

                UltraGridColumn[] columns = this.GetOrderedVisibleColumns(column.Band);

                int index = Array.IndexOf<UltraGridColumn>(columns, column);

                if (this.columnAbsoluteLocations == null)
                    this.columnAbsoluteLocations = new Hashtable();

                this.columnAbsoluteLocations[column] = index;

                return index;
            }

            /// <summary>
            /// Positive when x's column is further right than y's, e.g. columns at locations 3 and
            /// 1 give 3.CompareTo(1) = 1.
            /// </summary>
            internal int CompareHorizLocation(UltraGridCell x, UltraGridCell y)
            {
                int yDisplayOrder = this.GetAbsoluteLocation(x.Column);
                int xDisplayOrder = this.GetAbsoluteLocation(y.Column);

                return yDisplayOrder.CompareTo(xDisplayOrder);
            }

            /// <summary>
            /// Row ordering is handed to the selection's own row comparer, so cells sort vertically
            /// the same way selected rows do.
            /// </summary>
            internal static int CompareVertLocation( UltraGridCell x, UltraGridCell y )
            {
				return Selected.SelectionPositionSortComparer.CompareRow( x.Row, y.Row );
            }

            /// <summary>
            /// Example: cells in the same row at visible columns 2 and 0 give a vertical result of
            /// 0, so the horizontal compare decides and the column-0 cell sorts first.
            /// </summary>
            internal int Compare(UltraGridCell xx, UltraGridCell yy)
            {
                // first compare the vertical positions and only if they are
                // the same then compare the horizontal positions
                //
                int vertResult = CompareVertLocation( xx, yy );

                if (vertResult != 0)
                    return vertResult;

                return this.CompareHorizLocation(xx, yy);
            }

            #region IComparer Members

            int IComparer.Compare(object xObj, object yObj)
            {
                UltraGridCell x = (UltraGridCell)xObj;
                UltraGridCell y = (UltraGridCell)yObj;

                return this.Compare(x, y);
            }

            #endregion
        }

        /// <summary>
        /// Turns clipboard text into ClipboardData using the layout's row separator, cell separator
        /// and cell delimiter, producing texts only.
        /// </summary>
        internal class ParserTSV
        {
            private ClipboardData data;
            private string text;
            private string cellSeparator;
            private string rowSeparator;
            private string cellDelimiter;

            private ParserTSV(string text, string cellSeparator, string rowSeparator, string cellDelimiter)
            {
                this.text = text;
                this.cellSeparator = cellSeparator;
                this.rowSeparator = rowSeparator;
                this.cellDelimiter = cellDelimiter;
            }

            /// <summary>
            /// Strips exactly one leading and one trailing delimiter when both are present, e.g.
            /// with delimiter " the text "a b" becomes a b; a lone " is shorter than two delimiters
            /// and is left as it is.
            /// </summary>
            internal string RemoveDelimiters(string text)
            {
                if (text != null)
                {
                    string delim = this.cellDelimiter;

                    if (text.Length >= 2 * delim.Length &&
                        text.StartsWith(delim) && text.EndsWith(delim))
                        text = text.Substring(delim.Length, text.Length - 2 * delim.Length);
                }

                return text;
            }

            /// <summary>
            /// Returns null for empty input. A null or empty separator yields the whole text as a
            /// single item.
            /// </summary>
            private static string[] Split(string text, string separator)
            {
                if (text == null || separator == null || separator.Length == 0)
                    return text != null && text.Length > 0 ? new string[] { text } : null;

                // A single-character separator uses string.Split, which keeps a trailing empty
                // item, e.g. "a\nb\n" split on '\n' gives three items.
                if (1 == separator.Length)
                    return text.Split(separator[0]);
                else
                {
                     // Escaping makes the separator match literally, so characters with meaning in
                     // a regular expression are not interpreted.
                     separator = System.Text.RegularExpressions.Regex.Escape(separator);

                    string[] strings = System.Text.RegularExpressions.Regex.Split(text, separator,
                            System.Text.RegularExpressions.RegexOptions.Singleline |
                            System.Text.RegularExpressions.RegexOptions.ExplicitCapture);

                    // For multi-character separators, trailing empty items are trimmed, e.g.
                    // "a\r\nb\r\n" on "\r\n" gives ["a","b",""] and then ["a","b"]; all-empty
                    // input gives null.
                    int lastNonEmptyString = strings.Length - 1;

                    while (lastNonEmptyString >= 0 &&
                        (strings[lastNonEmptyString] == null || strings[lastNonEmptyString].Length == 0))
                        lastNonEmptyString--;

                    if (lastNonEmptyString < 0)
                        strings = null;
                    else if (lastNonEmptyString != strings.Length - 1)
                    {
                        string[] newStrings = new string[1 + lastNonEmptyString];
                        Array.Copy(strings, 0, newStrings, 0, newStrings.Length);
                        strings = newStrings;
                    }

                    return strings;
                }
            }

            /// <summary>
            /// Builds a jagged grid of texts keyed by (column,row) and then flattens it into a
            /// rectangle as wide as the widest row, leaving data null when there is nothing to
            /// paste.
            /// </summary>
            private void Parse()
            {
                this.data = null;

                // Keyed by Point(column,row); positions that are missing read back as null when
                // the rectangle is filled.
                System.Collections.Hashtable table = new System.Collections.Hashtable();

                string[] rows = Split(this.text, rowSeparator);
                int maxCols = 0;
                int nonEmptyRowCount = 0;

                // get the cells by rows and columns
                if (rows != null)
                {
                    // Every split row counts toward the height, including rows whose cell split
                    // returns null.
                    nonEmptyRowCount = rows.Length;

                    for (int row = 0; row < rows.Length; row++)
                    {
                        // An empty row splits to null and adds no cells, but it still takes up its
                        // row index, leaving that row all null.
                        string[] cells = rows[row] != null ? Split(rows[row], cellSeparator) : null;

                        if (cells != null)
                        {
                            maxCols = Math.Max(maxCols, cells.Length);

                            for (int column = 0; column < cells.Length; column++)
                                table[new Point(column, row)] = this.RemoveDelimiters(cells[column]);
                        }
                    }
                }

                // Example: "a\tb\nc" with tab and newline separators gives 2 rows and maxCols 2,
                // so cellTexts becomes [a, b, c, null].
                if (nonEmptyRowCount * maxCols > 0)
                {
                    object[] cellTexts = new object[nonEmptyRowCount * maxCols];

                    for (int row = 0; row < nonEmptyRowCount; row++)
                    {
                        for (int column = 0; column < maxCols; column++)
                            cellTexts[row * maxCols + column] = table[new Point(column, row)];
                    }

                    // now create the UltraGridClipboardData object
                    this.data = new ClipboardData(
                        null, // column keys
                        null, // cell values
                        cellTexts, // cell texts
                        nonEmptyRowCount, // row count
                        maxCols); // column count
                }
            }

            /// <summary>
            /// The only entry point: builds a parser from the layout's resolved clipboard settings
            /// and returns its result, which is null when the text yields no cells.
            /// </summary>
            internal static ClipboardData Parse(string text, UltraGridLayout layout)
            {
                ParserTSV parser = new ParserTSV(
                    text,
                    layout.ClipboardCellSeparatorResolved,
                    layout.ClipboardRowSeparatorResolved,
                    layout.ClipboardCellDelimiterResolved);

                parser.Parse();

                return parser.data;
            }
        }


        #endregion

        #region Nonpublic Methods

        #region CanPerformMultiCellOperation, etc...

        #region CellQualifies, AddCellsHelper, GetCellsForMultiCellOperation
        /// <summary>
        /// Hidden rows or columns are excluded so copy, cut, delete and paste never touch cells the
        /// user cannot see.
        /// </summary>
        private static bool CellQualifies(UltraGridCell cell)
        {
            return !cell.Row.HiddenResolved && !cell.Column.HiddenResolved;
        }

        /// <summary>
        /// Places sorted cells into a row-major table whose rows are distinct grid rows and whose
        /// columns are the distinct visible columns present, with nulls where no cell exists. It
        /// relies on the input already being sorted by row, because a new row index starts each
        /// time the row changes.
        /// </summary>
        private static UltraGridCell[] ConvertToSparseTable(UltraGridCell[] sortedCells, out int rowCount, out int columnCount, out Exception error)
        {
            rowCount = 0;
            columnCount =0;
            error = null;

            // step 1:
            //  copy the cells into a hashtable - using the absolute locations as the key
            // step 2:
            //  create a single dimension array of the distinct columns
            // step 3:
            //  create the new multidim array y - row Index * columncount + column index
            //  which should be empty if we had only 1 cell for that abs location
            // 
            Hashtable hash = new Hashtable(sortedCells.Length);
            // A fresh comparer per call, so its column caches reflect the current visible column
            // order.
            CellComparer cc = new CellComparer();
            UltraGridRow rowHavingLastCell = null;

            foreach (UltraGridCell cell in sortedCells)
            {
                // Sorted input groups each row's cells together, so a change of row marks a new
                // output row.
                if (cell.Row != rowHavingLastCell)
                {
                    rowCount++;
                    rowHavingLastCell = cell.Row;
                }

                int rowIndex = rowCount - 1;
                // Uses the column's absolute visible position as the raw column key; gaps between
                // positions are compressed further down.
                int columnIndex = cc.GetAbsoluteLocation(cell.Column);

                hash[new Point(columnIndex, rowIndex)] = cell;
            }

            // Both bounds start at 0, so the range always includes position 0 even when every cell
            // lies further right.
            int smallestColumnIndex = 0;
            int largestColumnIndex = 0;

            foreach (Point keyPoint in hash.Keys)
            {
                smallestColumnIndex = Math.Min(smallestColumnIndex, keyPoint.X);
                largestColumnIndex = Math.Max(largestColumnIndex, keyPoint.X);
            }

            // One slot per absolute position in range, starting at -1 (unused), then marked 1
            // where any cell sits.
            int[] indexes = new int[1 + largestColumnIndex - smallestColumnIndex];
            GridUtils.InitializeArray(indexes, -1);

            foreach (Point keyPoint in hash.Keys)
                indexes[keyPoint.X - smallestColumnIndex] = 1;

            columnCount = 0;

            // Renumbers used positions densely, e.g. positions [0,2] marked as [1,-1,1] become
            // [0,-1,1], giving 2 output columns.
            for (int i = 0; i < indexes.Length; i++)
            {
                // develop the absolute index to the column index (in other words, strip the nulls out of the 
                // list of columns)
                if (indexes[i] > 0)
                {
                    indexes[i] = columnCount;
                    columnCount++;
                }
            }

            // A full rectangle needs no rebuild: the sorted input is already row-major, e.g. 2
            // rows of 3 cells each gives 6 == 6.
            if (columnCount * rowCount == sortedCells.Length)
            {
                // when these are equal, we have a rectangular selection - return
                // the array as is
                return sortedCells;
            }
            else if (columnCount <= 0 || rowCount <= 0)
            {
                error = new Exception("Invalid selection.");
                return null;
            }

            // Example: row A at positions 0 and 2 and row B at position 2 give 2 rows and 2
            // columns, so the table is [A0, A2, null, B2].
            UltraGridCell[] newCells = new UltraGridCell[columnCount * rowCount];

            foreach (DictionaryEntry entry in hash)
            {
                Point pt = (Point)entry.Key;

                // Maps the raw position through the dense renumbering; if two cells share a row
                // and column, the later one in the hash overwrites the earlier.
                newCells[pt.Y * columnCount + indexes[pt.X - smallestColumnIndex]] = (UltraGridCell)entry.Value;
            }

            return newCells;
        }

        private static void AddCellsHelper(List<UltraGridCell> list, UltraGridCell cell)
        {
            if (CellQualifies(cell))
            {
                list.Add(cell);
            }
        }

        /// <summary>
        /// Rows without cells, such as group-by rows, are skipped; others add each visible cell.
        /// </summary>
        private static void AddCellsHelper(List<UltraGridCell> list, UltraGridRow row)
        {
            if (row.SupportsCells)
            {
                foreach (UltraGridCell cell in row.Cells)
                {
                    AddCellsHelper(list, cell);
                }
            }
        }
        #endregion

        /// <summary>
        /// Chooses the source by priority: selected cells, else selected rows, else the active cell
        /// if it is visible, else every visible cell of the active row.
        /// </summary>
        private UltraGridCell[] GetCellsForMultiCellOperation(MultiCellOperationContext context, Selected selection)
        {
            List<UltraGridCell> list = new List<UltraGridCell>();

            // Once any cell is selected, selected rows are ignored, so a mixed selection acts only
            // on the cells.
            if (selection.Cells.Count > 0)
            {
                foreach (UltraGridCell cell in selection.Cells)
                {
                    AddCellsHelper(list, cell);
                }
            }
            else if (selection.Rows.Count > 0)
            {
                foreach (UltraGridRow row in selection.Rows)
                {
                    AddCellsHelper(list, row);
                }
            }
            else
            {

                UltraGridRow activeRow = this.Layout.ActiveRow;
                UltraGridCell activeCell = this.Layout.ActiveCell;

                if (activeCell != null && CellQualifies(activeCell))
                {
                    AddCellsHelper(list, activeCell);
                }
                else if (activeRow != null)
                {
                    AddCellsHelper(list, activeRow);
                }
            }

            // May be empty when nothing qualifies; GetCellsCollection reports that as "no cells
            // selected".
            return list.ToArray();
        }


        /// <summary>
        /// Returns the band the operation would act on, using the same priority as
        /// GetCellsForMultiCellOperation; null when the grid has no selection object yet.
        /// </summary>
        internal UltraGridBand HasSelectionHelper()
        {
            Selected selected = this.GetSelectedHelper();

            if (selected != null)
            {
                if (selected.HasCells)
                    return selected.Cells[0].Band;
                if (selected.HasRows)
                    return selected.Rows[0].Band;
                else
                {
                    if (this.Layout.ActiveCell != null)
                        return this.Layout.ActiveCell.Band;
                    else if (this.Layout.ActiveRow != null)
                        return this.Layout.ActiveRow.Band;
                }
            }

            return null;
        }

        /// <summary>
        /// True when the operation's source would be a group-by row, checking selected group-by
        /// rows first and otherwise an active group-by row with no active cell.
        /// </summary>
        internal bool HasGroupByRowSelection
        {
            get
            {
                Selected selected = this.GetSelectedHelper();

                if (selected != null)
                {
                    if (selected.HasGroupByRows)
                        return true;
                    else if (selected.HasCells || selected.HasRows)
                        return false;
                    else
                    {
                        if (this.Layout.ActiveCell != null)
                            return false;

                        if (this.Layout.ActiveRow != null && this.Layout.ActiveRow.IsGroupByRow)
                            return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Avoids forcing the selection object into existence: returns null until the grid has
        /// allocated it.
        /// </summary>
        internal Selected GetSelectedHelper()
        {
            UltraGrid grid = this.Layout.Grid as UltraGrid;

            if (grid == null || !grid.HasSelectedBeenAllocated)
                return null;

            return grid.Selected;
        }

        /// <summary>
        /// Selects the given cells after a multi-cell operation, then optionally activates the
        /// first one and scrolls it into view.
        /// </summary>
        internal void ScrollAndSelect(IList<UltraGridCell> cells, bool scrollIntoView, bool activateFirstCell)
        {
            UltraGrid grid = this.Layout.Grid as UltraGrid;

            if (grid != null)
            {
                // need to filter out deleted cells...
                List<UltraGridCell> list = new List<UltraGridCell>();

                // Cells whose rows were removed during the operation are disposed and must not be
                // selected.
                foreach (UltraGridCell cell in cells)
                {
                    if (!cell.Disposed)
                    {
                        list.Add(cell);
                    }
                }

                cells = list;

                // If selection change is cancelled, activation and scrolling are skipped too.
                bool selectionCanceled = grid.SelectNewSelection(cells);

                if (!selectionCanceled && cells.Count > 0)
                {
                    UltraGridCell firstCell = cells[0];

                    if (activateFirstCell && firstCell != null)
                        firstCell.Activate();

                    if (scrollIntoView)
                        grid.ScrollActiveItemIntoView();
                }
            }
        }

        /// <summary>
        /// Returns null with no error when no selection object exists, so callers must check both
        /// the result and the error.
        /// </summary>
        internal CellsCollection GetCurrentSelection(MultiCellOperationContext context, out Exception error)
        {
            error = null;

            Selected selection = this.GetSelectedHelper();

            if (selection == null)
                return null;

            return this.GetCellsCollection(context, selection, out error);
        }

        internal CellsCollection GetCellsCollection(MultiCellOperationContext context, Selected selection, out Exception error)
        {
            UltraGridCell[] cells = this.GetCellsForMultiCellOperation(context, selection);

            return this.GetCellsCollection(context, cells, out error);
        }

        /// <summary>
        /// Validates and arranges cells into a CellsCollection: the cells must be non-empty and
        /// from one rows collection, are sorted into row-major order, and must form a full
        /// rectangle unless the operation is Delete.
        /// </summary>
        internal CellsCollection GetCellsCollection(MultiCellOperationContext context, UltraGridCell[] cells, out Exception error)
        {
            if (cells == null || cells.Length == 0)
            {
                error = new InvalidOperationException(SR.GetString("MultiCellOperation_Error_NoCellsSelected"));
                return null;
            }

            // Cells from different parent row collections cannot form one rectangle, so
            // cross-parent selections are rejected.
            if (!GridUtils.IsFromSameRowsCollection(cells))
            {
                error = new InvalidOperationException(SR.GetString("MultiCellOperation_Error_CrossParentSelection"));
                return null;
            }

            // Sorting in place is needed before ConvertToSparseTable, which reads row changes from
            // the input order.
            Utilities.SortMerge(cells, new CellComparer());

            // create the sparse table - 
            // 
            int rows, columns;

            cells = ConvertToSparseTable(cells, out rows, out columns, out error);

            if (error != null)
                return null;

            // Only Delete accepts gaps: it clears the cells that exist, while copy and paste need
            // every position filled to match the clipboard grid.
            if (MultiCellOperation.Delete != context.operationBeingPerformed)
            {
                // make sure the array isn't sparse
                // We still won't support paste on a sparse table though...
                bool hasNullItems = -1 != Array.IndexOf(cells, null);
                if (hasNullItems)
                {
                    error = new InvalidOperationException(SR.GetString("MultiCellOperation_Error_NonRectangularSelection"));
                    return null;
                }
            }

            return new CellsCollection(this.Layout, cells, rows, columns);
        }


        /// <summary>
        /// Builds a rowCount by columnCount block of cells starting at anchorCell, going right
        /// through visible columns and down through visible data rows. dataRowCount and
        /// dataColumnCount are the clipboard's own size: when the grid runs out before the
        /// requested tiled size, the block shrinks to that size, and it is an error only when even
        /// that does not fit.
        /// </summary>
        internal CellsCollection GetRectangularSelection(UltraGridCell anchorCell, 
            int rowCount, int columnCount, int dataRowCount, int dataColumnCount, out Exception error)
        {
            error = null;

            UltraGridBand band = anchorCell.Band;

            // compare the cells to determine the horizontal and vertical positions
            //
            CellComparer cc = new CellComparer();

            // -1 means the anchor column is not visible, so no rectangle can start there.
            int columnIndex = cc.GetAbsoluteLocation(anchorCell.Column);

            if (columnIndex < 0)
            {
                error = new Exception("Invalid current selection.");
                return null;
            }

            // build a list of columns
            List<UltraGridColumn> columnList = new List<UltraGridColumn>();

			// build a list of visible columns (in a rightward direction)
            for (int i = 0; i < columnCount; i++)
            {
                // Stops at the band's last visible column; the shortfall is checked after rows are
                // gathered.
                UltraGridColumn newColumn = cc.GetColumnAt(band, columnIndex + i);

                if (newColumn == null)
                    break;
                
                columnList.Add(newColumn);
            }

			// build a list of rows (in a downward direction)
            UltraGridRow startRow = anchorCell.Row;
            RowsCollection rows = startRow.ParentCollection;

            List<UltraGridRow> rowList = new List<UltraGridRow>(rowCount);

            // Pasting more than one row starting on the template add-row needs real rows to
            // receive the data, so new rows are added to the data list.
            if (startRow.IsAddRowFromTemplate && rowCount > 1)
            {
                // Rows are added when the user has not already begun editing the add-row or when
                // the add-row is fixed; otherwise the add-row in progress is used as the first
                // row.
                if (rows.CurrentAddRowModifiedByUser == false || startRow.IsFixedTop || startRow.IsFixedBottom)
                {
                    // if this is the template add row and we're doing a multi-cell operation
                    // that applies to multiple rows we need to add a row after we insert the 
                    // template row (or before)
                    //
                    bool insertTemplateRowAtTop;

                    // Decides on which side of the existing rows the template sits, which sets how
                    // many rows to add and where they go in the list.
                    switch (band.AllowAddNewResolved)
                    {
                        case AllowAddNew.FixedAddRowOnTop:
                        case AllowAddNew.TemplateOnTop:
                        case AllowAddNew.TemplateOnTopWithTabRepeat:
                            insertTemplateRowAtTop = true;
                            break;
                        case AllowAddNew.FixedAddRowOnBottom:
                        case AllowAddNew.TemplateOnBottom:
                            insertTemplateRowAtTop = false;
                            break;
                        default:
                            insertTemplateRowAtTop = false;
                            break;
                        case AllowAddNew.Yes:
                        case AllowAddNew.No:
                        case AllowAddNew.TabRepeat:
                            insertTemplateRowAtTop = false;
                            break;
                    }

                    UltraGrid grid = this.Layout.Grid as UltraGrid;
                    bool beganUpdate = false;

                    // The template row is deactivated before new rows are added through it.
                    startRow.Activated = false;

                    try
                    {
                        // Updates are suspended only if nobody else suspended them, and the
                        // finally block resumes them only in that case, keeping nested update
                        // calls balanced.
                        if (!grid.IsUpdating)
                        {
                            grid.BeginUpdate();
                            beganUpdate = true;
                        }

                        // With the template on top, rowCount rows are added; at the bottom one
                        // extra is added. Each added row goes to the front of the list when on
                        // top, so the list keeps grid order.
                        for (int i = insertTemplateRowAtTop ? rowCount : rowCount + 1, j = 0; j < i; j++)
                        {
                            UltraGridRow newRow;

                            // A false return ends adding early; the loop below then tries to fill
                            // the rest from existing rows.
                            if (!rows.AddTemplateAddRowToDataListHelper(
                                false, // don't activate the new row
                                out newRow))
                            {
                                // this row may not have been inserted into the datasource if
                                // the add row is modified (e.g. the template row is the one
                                // that's modified and it doesn't need to insert one on the other
                                // side)
                                break;
                            }

                            // make sure the array actually starts with the row that the
                            // selection is associated with
                            if (insertTemplateRowAtTop)
                                rowList.Insert(0, newRow);
                            else
                                rowList.Add(newRow);
                        }
                    }
                    finally
                    {
                        if (beganUpdate)
                            grid.EndUpdate();
                    }
                }
                else
                {
                    // otherwise, everything is fine - the user has already triggered an
                    // insert and can select within that row - we'll just let him
                    rowList.Add(startRow);
                }
            }
            else
                rowList.Add(startRow);

			// we want to fill up the stream if we're going past the last real row in which
			// case we'll insert the new row and it acts as an undisplayed data error row
			//
			while (rowList.Count < rowCount && startRow != null)
			{
                // Extends the block downward through following visible data rows until enough rows
                // are collected or the collection ends.
                UltraGridRow nextRow = rows.GetNextVisibleRow(startRow, IncludeRowTypes.DataRowsOnly);

                if (nextRow == null)
					break;				

				rowList.Add(nextRow);
				startRow = nextRow;
			}

            int actualRowCount = rowList.Count;

            // Example: a 2-row clipboard tiled to 4 rows with only 3 rows available shrinks to 2
            // rows; with only 1 row available it fails with a too-many-rows error.
            if (actualRowCount < rowCount)
            {
                if (actualRowCount >= dataRowCount)
                    rowList.RemoveRange(dataRowCount, actualRowCount - dataRowCount);
                else
                {
                    error = new InvalidOperationException(SR.GetString("MultiCell_Paste_Error_TooManyRows", rowCount, actualRowCount));
                    return null;
                }
            }

            int actualColumnCount = columnList.Count;

            // Same rule for columns: with too few visible columns to the right, the block shrinks
            // to the clipboard width if that still fits, otherwise an error results.
            if (actualColumnCount < columnCount)
            {
                // the paste may actually be valid if it's only pasting into a subset of the data columns
                //
                if (actualColumnCount >= dataColumnCount)
                    columnList.RemoveRange(dataColumnCount, actualColumnCount - dataColumnCount);
                else
                {
                    error = new InvalidOperationException(SR.GetString("MultiCell_Paste_Error_TooManyColumns", columnCount, columnList.Count));
                    return null;
                }
            }

			UltraGridCell[] newCells = new UltraGridCell[rowList.Count * columnList.Count];

            // fill the cell array
			int cellIndex = 0;

            // Filled row by row, matching CellsCollection's row-major layout, so the collection is
            // always a full rectangle.
            foreach (UltraGridRow row in rowList)
            {
                foreach (UltraGridColumn column in columnList)
                {
                    newCells[cellIndex++] = row.Cells[column];
                }
            }

			return new CellsCollection(this.Layout, newCells, rowList.Count, columnList.Count);
        }

        #endregion

        #region Clipboard stuff...

        /// <summary>
        /// Tries the native ClipboardData format first and falls back to plain text parsed as
        /// separated cells. In check-only mode it returns true as soon as either format is present,
        /// without reading or parsing it.
        /// </summary>
        private bool GetDataFromClipboardHelper(bool justCheckForExistence, out ClipboardData data, out Exception error)
        {
            data = null;
			error = null;

            try
            {
                // Clipboard access can throw ExternalException when another process holds the
                // clipboard; that is caught below and treated as no data.
                IDataObject o = Clipboard.GetDataObject();
                if (o == null)
                    return false;

                if (o.GetDataPresent(typeof(ClipboardData)))
                {
                    if (justCheckForExistence == true)
                        return true;
                    data = o.GetData(typeof(ClipboardData)) as ClipboardData;
                    // If the native format is present but cannot be read as ClipboardData, the
                    // code goes on to try the text format.
                    if (data != null)
                        return true;
                }

                if (o.GetDataPresent(typeof(string)))
                {
                    if (justCheckForExistence == true)
                        return true;
                    string text = o.GetData(typeof(string)) as string;
                    // Empty text returns false; text that parses to nothing still returns true,
                    // with data left null.
                    if (text != null && text.Length > 0)
                    {
                        data = MultiCellOperationInfo.ParserTSV.Parse(text, layout);
                        return true;
                    }
                }
            }
            catch (System.Runtime.InteropServices.ExternalException) { }

            return false;
        }

        /// <summary>
        /// Check-only query used by CanPerformMultiCellOperation for Paste: true if either a native
        /// or a text format is present, even if parsing might later yield nothing.
        /// </summary>
        internal bool ClipboardHasSuitableData
        {
            get
            {
                ClipboardData data;
                Exception error;

                return this.GetDataFromClipboardHelper(true, out data, out error);
            }
        }

        /// <summary>
        /// Callers must test the returned data for null, since the helper's success flag is
        /// discarded here.
        /// </summary>
        internal ClipboardData GetDataFromClipboard(out Exception error)
        {
            ClipboardData data;
            this.GetDataFromClipboardHelper(false, out data, out error);
            return data;
        }

        /// <summary>
        /// Builds the clipboard payload for copy or cut and returns null if a
        /// BeforeMultiCellOperation handler cancels. The holders are converted to display text in
        /// place before the three formats are written from them.
        /// </summary>
        private IDataObject GetClipboardDataObject(CellValuesCollection cellValues, bool fireBeforeMultiCellOperationEvent)
        {
            IDataObject data = new DataObject();
            // The context is always Copy, so the event reports Copy even when the user is cutting.
            MultiCellOperationContext context = new MultiCellOperationContext(MultiCellOperation.Copy);

            UltraGrid grid = this.Layout.Grid as UltraGrid;

            if (fireBeforeMultiCellOperationEvent && grid != null)
            {
                BeforeMultiCellOperationEventArgs e = new BeforeMultiCellOperationEventArgs(context.operationBeingPerformed, cellValues);

                grid.FireEvent(GridEventIds.BeforeMultiCellOperation, e);
                if (e.Cancel)
                    return null;
            }

            // After this step the holders contain text; the native format keeps the real values
            // too, because CreateUltraGridClipboardData reads them from the cells.
            cellValues.ConvertToDisplayText(context);

            // The native format lets a later paste compare texts and reuse data values directly in
            // SetValues.
            data.SetData(typeof(ClipboardData), CreateUltraGridClipboardData(cellValues));
            // The argument is a string, so SetData(object) stores it under the string type's
            // format, which is the format GetDataFromClipboardHelper reads back.
            data.SetData(GetTabSeparatedText(cellValues));
            // HTML is stored as a UTF-8 byte stream built by GetHtmlText.
            data.SetData(DataFormats.Html, GetHtmlText(cellValues));

            return data;
        }

        #region UltraGridClipboardData methods

        internal static bool IncludeColumnHeaders(UltraGridBand band)
        {
            // Tests one flag within the band's resolved multi-cell permissions; headers are added
            // only when the copy-with-headers bit is set.
            return AllowMultiCellOperation.CopyWithHeaders == (AllowMultiCellOperation.CopyWithHeaders & band.AllowMultiCellOperationsResolved);
        }

        /// <summary>
        /// Captures keys from the first row's columns, live cell values and the holders' current
        /// contents as texts, in row-major order matching the arrays' index formula.
        /// </summary>
        internal static ClipboardData CreateUltraGridClipboardData(MultiCellOperationInfo.CellValuesCollection cellValues)
        {
            MultiCellOperationInfo.CellsCollection cells = cellValues.Cells;

            string[] columnKeys = new string[cells.ColumnCount];
            object[] texts = new object[cells.RowCount * cells.ColumnCount];
            object[] values = new object[cells.RowCount * cells.ColumnCount];

            for (int i = 0; i < cells.ColumnCount; i++)
            {
                columnKeys[i] = cells[0, i].Column.Key;
            }

            int index = 0;
            // The enumerator skips gaps, so the arrays stay aligned only because copy and cut
            // collections are full rectangles.
            foreach (UltraGridCell cell in cells)
            {
                values[index] = cell.Value;
                texts[index] = cellValues[cell].Value;

                index++;
            }

            return new ClipboardData(columnKeys, values, texts, cells.RowCount, cells.ColumnCount);
        }
        #endregion

        /// <summary>
        /// Seeds each holder with the cell's current data value, so cells that a paste or
        /// conversion leaves alone keep their existing value.
        /// </summary>
        internal static CellValuesCollection GetCellValues(CellsCollection cells)
        {
            CellValuesCollection cellValues = new CellValuesCollection(cells);

            // create a copy of the cell's values
            //
            foreach (UltraGridCell cell in cellValues.Cells)
            {
                cellValues[cell].Initialize(cell.Value, false);
            }

            return cellValues;
        }

        /// <summary>
        /// A null value becomes an empty string before delimiters are applied, so clipboard output
        /// never contains the word for null.
        /// </summary>
        internal static string GetCellTextHelper(CellValueHolder cvh, string delim)
        {
            object text = cvh.Value;
            string str = text != null ? text.ToString() : null;

            if (str == null)
                str = String.Empty;

            str = GridUtils.ApplyDelimiters(str, delim);

            return str;
        }

        /// <summary>
        /// A null cell yields an empty header; captions are flattened to one line so a multi-line
        /// caption does not break the row layout.
        /// </summary>
        internal static string GetColumnHeaderText(UltraGridCell cell, string delim)
        {
            string text = cell != null ? GridUtils.ToSingleLine(cell.Column.Header.Caption) : String.Empty;
            text = GridUtils.ApplyDelimiters(text, delim);
            return text;
        }

        /// <summary>
        /// Get a tab separated version of the cell text in the selection.
        /// </summary>
        internal object GetTabSeparatedText(CellValuesCollection cellValues)
        {
            // Output uses the layout's separators with none trailing, e.g. 2x2 cells a,b,c,d with
            // tab and newline separators give "a\tb\nc\td", preceded by a header line when headers
            // are enabled.
            StringBuilder sb = new StringBuilder();

            CellsCollection cells = cellValues.Cells;

            string rowSeparator = layout.ClipboardRowSeparatorResolved;
            string cellSeparator = layout.ClipboardCellSeparatorResolved;
            string cellDelimiter = layout.ClipboardCellDelimiterResolved;

            // Header inclusion is decided from the band of the top-left cell, which applies to the
            // whole rectangle since all cells share one rows collection.
            if (IncludeColumnHeaders(cells[0, 0].Band))
            {
                // repeat the column headers like excel does
                for (int c = 0; c < cells.ColumnCount; c++)
                {
                    string text = GetColumnHeaderText(cells[0, c], cellDelimiter);

                    sb.Append(text);

                    if (1 + c < cells.ColumnCount)
                        sb.Append(cellSeparator);
                }

                sb.Append(rowSeparator);
            }

            // Reads holders rather than cells, so it writes whatever text conversion left in them.
            for (int r = 0; r < cells.RowCount; r++)
            {
                for (int c = 0; c < cells.ColumnCount; c++)
                {
                    string text = GetCellTextHelper(cellValues[cells[r, c]], cellDelimiter);

                    sb.Append(text);

                    if (1 + c < cells.ColumnCount)
                        sb.Append(layout.ClipboardCellSeparatorResolved);
                }

                if (1 + r < cells.RowCount)
                    sb.Append(layout.ClipboardRowSeparatorResolved);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Gets an Html version the cell text in the selection.
        /// </summary>
        internal static object GetHtmlText(CellValuesCollection cellValues)
        {
            // Excellent MSDN Html/Clipboard resource is here:
            // http://msdn2.microsoft.com/en-us/library/aa767917.aspx

            Encoding encoding = Encoding.UTF8;
            // Builds the clipboard HTML format: a text header of byte offsets, then a page whose
            // table sits between the start and end fragment markers. Offsets count UTF-8 bytes,
            // since that is the encoding of the final stream.
            CellsCollection cells = cellValues.Cells;

            // create the string builder
            StringBuilder sb = new StringBuilder();

            /* create header */
            // Version = Clipboard format version number.
            // StartHTML = Byte count from the beginning of the clipboard to the start of the context
            // EndHTML = Byte count of the Html.
            // StartFragment = Byte count from the beginning of the clipboard to the start of the selected text
            // EndFragment = Byte count from the beginning of the clipboard to the end of the selected text
            string format = "Version:1.0\r\nStartHTML:{0:0000000000}\r\nEndHTML:{1:0000000000}\r\nStartFragment:{2:0000000000}\r\nEndFragment:{3:0000000000}\r\n";
            // A placeholder header with every offset as ten zeros; the real header uses the same
            // ten-digit format, so replacing it later changes no lengths and no measured offset.
            string template = string.Format(format, 0, 0, 0, 0);
            sb.Append(template);
            // The HTML starts immediately after the header, so its offset is the header's byte
            // length.
            int startHtml = encoding.GetByteCount(sb.ToString());

            /* html header */
            // we don't want the selection to include html and body, so after StartHtml we append the header and 
            // body html
            sb.AppendFormat("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html;charset={0}\" ></head>\r\n", encoding.WebName);
            sb.Append("<body>\r\n");
            // The fragment offset points at the start-fragment marker, after html, head and body,
            // so pasting applications take just the table.
            int selectionStart = encoding.GetByteCount(sb.ToString()); //StartSelection

            /* html fragment */
            sb.Append("<!--StartFragment-->\r\n");
            // The HTML table has no delimiters applied; text is HTML-encoded instead, so markup
            // characters in values show up as text.
            sb.Append("<table>");

            // include the column headers if the band over which we are performing the multi celloperation copy allows it
            if (IncludeColumnHeaders(cells[0, 0].Band))
            {
                sb.Append("<tr>");

                for (int c = 0; c < cells.ColumnCount; c++)
                {
                    string text = GetColumnHeaderText(cells[0, c], null);

                    text = GridUtils.HtmlEncode(text);

                    sb.Append("<th>")
                        .Append(text)
                        .Append("</th>");
                }

                sb.Append("</tr>");
            }


            // One tr per row and one td per cell, using the holders' current text.
            for (int r = 0; r < cells.RowCount; r++)
            {
                sb.Append("<tr>");

                // add the cell values.. where there are multiple or different column indices, add them...
                //
                for (int c = 0; c < cells.ColumnCount; c++)
                {
                    CellValueHolder cvh = cellValues[cells[r, c]];

                    string text = GetCellTextHelper(cvh, null);

                    text = GridUtils.HtmlEncode(text);

                    sb.Append("<td>")
                        .Append(text)
                        .Append("</td>");
                }

                sb.Append("</tr>");
            }
            sb.Append("</table>");
            sb.Append("\r\n<!--EndFragment-->");
            // Measured after the end-fragment marker, so the fragment includes both markers and
            // the table.
            int selectionEnd = encoding.GetByteCount(sb.ToString());  //EndSelection

            /* html footer */
            sb.Append("\r\n</body></html>");
            // The whole document length, footer included.
            int endHtml = encoding.GetByteCount(sb.ToString());

            string headerData = string.Format(format, startHtml, endHtml, selectionStart, selectionEnd);
            // Replaces only within the header's own span, so identical text elsewhere in the
            // document is never touched.
            sb.Replace(template, headerData, 0, template.Length);

            // Use memory stream to preserve Unicode characters.
            return new System.IO.MemoryStream(encoding.GetBytes(sb.ToString()));
        }

        #endregion

        /// <summary>
        /// Combines one capability flag per operation that CanPerformMultiCellOperation currently
        /// allows, giving a state value for commands that need it.
        /// </summary>
        internal UltraGridState GetMultiCellOperationRelatedState()
        {
            UltraGridState result = (UltraGridState)0;

            if (this.CanPerformMultiCellOperation(MultiCellOperation.Copy))
                result |= UltraGridState.CanCopy;

            if (this.CanPerformMultiCellOperation(MultiCellOperation.Cut))
                result |= UltraGridState.CanCut;

            if (this.CanPerformMultiCellOperation(MultiCellOperation.Delete))
                result |= UltraGridState.CanDeleteCells;

            if (this.CanPerformMultiCellOperation(MultiCellOperation.Paste))
                result |= UltraGridState.CanPaste;

            if (this.CanPerformMultiCellOperation(MultiCellOperation.Redo))
                result |= UltraGridState.CanRedo;

            if (this.CanPerformMultiCellOperation(MultiCellOperation.Undo))
                result |= UltraGridState.CanUndo;

            return result;
        }

        /// <summary>
        /// Copy, cut, delete and paste first need a selection band whose settings allow that
        /// operation; then each operation has its own check, and undo and redo depend only on the
        /// action history.
        /// </summary>
        internal bool CanPerformMultiCellOperation(MultiCellOperation operation)
        {
            switch (operation)
            {
                // if the band doesn't permit the operation about, just don't allow it
                //
                case MultiCellOperation.Copy:
                case MultiCellOperation.Cut:
                case MultiCellOperation.Delete:
                case MultiCellOperation.Paste:
                    UltraGridBand band = this.HasSelectionHelper();
                    if (band == null || !band.IsMultiCellOperationAllowed(operation))
                        return false;
                    break;
            }

            switch (operation)
            {
                case MultiCellOperation.Copy:
                case MultiCellOperation.Cut:
                    // don't allow copy/cut on group by rows
                    if (this.HasGroupByRowSelection)
                        return false;
                    break;
                case MultiCellOperation.Delete:
                    // Delete requires selected cells and no selected rows; an active cell alone is
                    // not enough.
                    Selected selected = this.GetSelectedHelper();
                    if (selected == null || selected.HasRows || false == selected.HasCells)
                        return false;
                    break;
                case MultiCellOperation.Paste:
                    // don't allow paste on group by rows
                    if (this.HasGroupByRowSelection)
                        return false;

                    // Paste is allowed whenever a suitable clipboard format is present; parsing is
                    // deferred to the actual paste.
                    return this.ClipboardHasSuitableData;
                case MultiCellOperation.Redo:
                    if (!this.Layout.ActionHistory.CanRedo())
                        return false;
                    break;
                case MultiCellOperation.Undo:
                    if (!this.Layout.ActionHistory.CanUndo())
                        return false;
                    break;
                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the operation and returns whether anything was done. Any error collected along the
        /// way is reported once, after the switch, through the grid's multi-cell error handler with
        /// no specific cell.
        /// </summary>
        internal bool PerformMultiCellOperation(MultiCellOperation operation)
        {
            UltraGrid grid = this.Layout.Grid as UltraGrid;

            // Reading grid.Selected here creates the selection object if needed, unlike
            // GetSelectedHelper.
            Selected selected = grid != null ? grid.Selected : null;
            if (selected == null)
                return false;

            MultiCellOperationContext context = new MultiCellOperationContext(operation);
            Exception error = null;
            bool performedOperation = false;

            switch (operation)
            {
                case MultiCellOperation.Copy:
                case MultiCellOperation.Cut:
                case MultiCellOperation.Delete:
                    {
                        // Copy, cut and delete all start from the selected cells and a holder set
                        // seeded with their current values.
                        CellsCollection cells = this.GetCurrentSelection(context, out error);
                        CellValuesCollection cellValues = cells != null ? GetCellValues(cells) : null;

                        if (error == null)
                        {
                            // Delete skips the clipboard entirely; copy and cut build the payload,
                            // and it is null when the event handler cancelled.
                            IDataObject clipboardDataObject = MultiCellOperation.Delete != operation ? GetClipboardDataObject(cellValues, true) : null;

                            if (clipboardDataObject != null)
                            {
                                try
                                {
                                    // Once the clipboard write succeeds the operation counts as
                                    // done; a failure is kept as the error, and break skips any
                                    // clearing.
                                    Utilities.CopyToClipboard(clipboardDataObject, true);
                                    performedOperation = true;
                                }
                                catch (Exception e)
                                {
                                    error = e;
                                    break;
                                }
                            }

                            // Because && binds tighter than ||, this reads as (copied and cutting)
                            // or deleting; so Delete always proceeds to clearing, and Cut clears
                            // only after a successful clipboard write.
                            if (performedOperation &&
                                (clipboardDataObject != null && MultiCellOperation.Cut == operation) ||
                                (MultiCellOperation.Delete == operation))
                            {
                                // Resets the holders to column defaults and applies them as one
                                // undoable action.
                                if (cellValues.ResetCellValues(new MultiCellOperationContext(MultiCellOperation.Delete)))
                                {
                                    performedOperation = this.PerformMultiCellValueActionHelper(context, cellValues);
                                }
                            }
                        }
                        break;
                    }

                case MultiCellOperation.Paste:
                    {
                        ClipboardData data = this.GetDataFromClipboard(out error);
                        if (data != null && error == null)
                        {
                            CellsCollection cells = this.GetCurrentSelection(context, out error);

                            // The current selection decides where the paste starts and how far it
                            // may be tiled.
                            if (error == null && cells.RowCount > 0 && cells.ColumnCount > 0)
                            {
                                // If the target is a multiple of the clip board then we'll stamp
                                // rather than performing the same action repeatedly.

                                UltraGridCell anchorCell = cells[0, 0];

                                // Despite their names, the target pair starts with the clipboard
                                // size and the clip pair holds the selection size; the checks
                                // below widen the target to the selection when the selection is an
                                // exact multiple of the clipboard.
                                int targetRowCount = data.RowCount;
                                int targetColumnCount = data.ColumnCount;
                                int clipRowCount = cells.RowCount;
                                int clipColumnCount = cells.ColumnCount;

                                // Note it is possible to have more cells than the clipboard. This is because we
                                // may have a non-contiguous selection which we respect by assuming anything
                                // in the range.
                                //
                                if (clipRowCount >= targetRowCount && clipRowCount % targetRowCount == 0 &&
                                    clipColumnCount >= targetColumnCount && clipColumnCount % targetColumnCount == 0)
                                {
                                    // Example: a 1x1 clipboard over a 3x2 selection passes (3 % 1
                                    // == 0, 2 % 1 == 0), so the paste covers all 3x2 cells.
                                    targetRowCount = clipRowCount;
                                    targetColumnCount = clipColumnCount;
                                }
                                // we need some special handling for a column
                                else if (
                                    clipRowCount == 1 &&
                                    clipColumnCount >= targetColumnCount && clipColumnCount % targetColumnCount == 0)
                                {
                                    // A single selected row whose width is a multiple of the
                                    // clipboard width is tiled across, keeping the clipboard's row
                                    // count.
                                    targetColumnCount = clipColumnCount;
                                }
                                // we need some special handling for a row
                                else if (
                                    clipColumnCount == 1 &&
                                    clipRowCount >= targetRowCount && clipRowCount % targetRowCount == 0)
                                {
                                    // A single selected column whose height is a multiple of the
                                    // clipboard height is tiled down, keeping the clipboard's
                                    // column count.
                                    targetRowCount = clipRowCount;
                                }

                                // The rectangle is rebuilt from the top-left cell, so a paste can
                                // reach past the original selection when the clipboard is larger
                                // than it.
                                cells =
                                    this.GetRectangularSelection(
                                        anchorCell, 
                                        targetRowCount,
                                        targetColumnCount,                                        
                                        data.RowCount,
                                        data.ColumnCount, 
                                        out error);

                                if (cells != null && error == null)
                                {
                                    CellValuesCollection cellValues = GetCellValues(cells);

                                    if (cellValues != null)
                                    {
                                        // Value-list matching is switched to a faster mode for the
                                        // bulk mapping, and the finally block restores the
                                        // previous setting even if mapping or applying throws.
                                        ValueListItemMatchingMode? prevVL = ValueList.ItemMatchingModeOverride;
                                        ValueList.ItemMatchingModeOverride = ValueListItemMatchingMode.OptimalForCPU;

                                        try
                                        {
                                            // Holders are filled from the clipboard first and then
                                            // applied as one history action, so the whole paste
                                            // undoes as one step.
                                            cellValues.SetValues(data);
                                            performedOperation = this.PerformMultiCellValueActionHelper(context, cellValues);
                                        }
                                        finally
                                        {
                                            ValueList.ItemMatchingModeOverride = prevVL;
                                        }
                                    }
                                }
                            }
                        }

                        break;
                    }

                // The layout's OnRedo and OnUndo should do the history related operations
                // so these shouldn't be calling the methods on the layout, just on the history.
                //
                case MultiCellOperation.Redo:
                    performedOperation = this.Layout.ActionHistory.Redo();
                    break;
                case MultiCellOperation.Undo:
                    performedOperation = this.Layout.ActionHistory.Undo();
                    break;
                default:
                    return false;
            }

            // Report through the grid handler, which can raise the grid's multi-cell error event;
            // for copy, cut, delete and paste this covers selection, clipboard and rectangle
            // errors.
            if (error != null)
            {
                MultiCellOperationErrorInfo errorInfo = new MultiCellOperationErrorInfo(operation, null,
                    error, null, false);

                grid.InternalHandleMultiCellOperationError(errorInfo, false);
            }

            return performedOperation;
        }

        /// <summary>
        /// Wraps the new holder values in a multi-cell values action and runs it through the
        /// layout's history, so one undo reverses the whole operation; the history's result is
        /// returned as the success flag.
        /// </summary>
        private bool PerformMultiCellValueActionHelper(
            MultiCellOperationContext context,
            MultiCellOperationInfo.CellValuesCollection newCellValues)
        {
            ActionHistory history = this.Layout.ActionHistory;

            ActionFactory.MultiCellValuesAction newAction =
                new ActionFactory.MultiCellValuesAction(history, newCellValues);

            return history.PerformAction(context, newAction);
        }
        #endregion
    }
}
