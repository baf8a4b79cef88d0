using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
    #region RowEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a Row.
    /// </summary>
    public class RowEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new RowEventArgs.
        /// </summary>
        public RowEventArgs( UltraGridRow row )
        {
            this.Row = row;
        }

        /// <summary>
        /// Returns the Row.
        /// </summary>
        public UltraGridRow Row
        {
            get;
            private set;
        }
    }

    #endregion // RowEventArgs

    #region CancelableRowEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a CancelableRow.
    /// </summary>
    public class CancelableRowEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Initializes a new CancelableRowEventArgs.
        /// </summary>
        public CancelableRowEventArgs( UltraGridRow row )
        {
            this.Row = row;
        }

        /// <summary>
        /// Returns the Row.
        /// </summary>
        public UltraGridRow Row
        {
            get;
            private set;
        }
    }

    #endregion // CancelableRowEventArgs

    #region CellEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a Cell.
    /// </summary>
    public class CellEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new CellEventArgs.
        /// </summary>
        public CellEventArgs( UltraGridCell cell )
        {
            this.Cell = cell;
        }

        /// <summary>
        /// Returns the Cell.
        /// </summary>
        public UltraGridCell Cell
        {
            get;
            private set;
        }
    }

    #endregion // CellEventArgs

    #region ClickCellEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a ClickCell.
    /// </summary>
    public class ClickCellEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new ClickCellEventArgs.
        /// </summary>
        public ClickCellEventArgs( UltraGridCell cell )
        {
            this.Cell = cell;
        }

        /// <summary>
        /// Returns the Cell.
        /// </summary>
        public UltraGridCell Cell
        {
            get;
            private set;
        }
    }

    #endregion // ClickCellEventArgs

    #region DoubleClickCellEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a DoubleClickCell.
    /// </summary>
    public class DoubleClickCellEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new DoubleClickCellEventArgs.
        /// </summary>
        public DoubleClickCellEventArgs( UltraGridCell cell )
        {
            this.Cell = cell;
        }

        /// <summary>
        /// Returns the Cell.
        /// </summary>
        public UltraGridCell Cell
        {
            get;
            private set;
        }
    }

    #endregion // DoubleClickCellEventArgs

    #region DoubleClickRowEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a DoubleClickRow.
    /// </summary>
    public class DoubleClickRowEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new DoubleClickRowEventArgs.
        /// </summary>
        public DoubleClickRowEventArgs( UltraGridRow row, RowArea rowArea )
        {
            this.Row = row;
            this.RowArea = rowArea;
        }

        /// <summary>
        /// Returns the Row.
        /// </summary>
        public UltraGridRow Row
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the RowArea.
        /// </summary>
        public RowArea RowArea
        {
            get;
            private set;
        }
    }

    #endregion // DoubleClickRowEventArgs

    #region DoubleClickHeaderEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a DoubleClickHeader.
    /// </summary>
    public class DoubleClickHeaderEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new DoubleClickHeaderEventArgs.
        /// </summary>
        public DoubleClickHeaderEventArgs( HeaderBase header )
        {
            this.Header = header;
        }

        /// <summary>
        /// Returns the Header.
        /// </summary>
        public HeaderBase Header
        {
            get;
            private set;
        }
    }

    #endregion // DoubleClickHeaderEventArgs

    #region BandEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a Band.
    /// </summary>
    public class BandEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new BandEventArgs.
        /// </summary>
        public BandEventArgs( UltraGridBand band )
        {
            this.Band = band;
        }

        /// <summary>
        /// Returns the Band.
        /// </summary>
        public UltraGridBand Band
        {
            get;
            private set;
        }
    }

    #endregion // BandEventArgs

    #region InitializeLayoutEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a InitializeLayout.
    /// </summary>
    public class InitializeLayoutEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new InitializeLayoutEventArgs.
        /// </summary>
        public InitializeLayoutEventArgs( UltraGridLayout layout )
        {
            this.Layout = layout;
        }

        /// <summary>
        /// Returns the Layout.
        /// </summary>
        public UltraGridLayout Layout
        {
            get;
            private set;
        }
    }

    #endregion // InitializeLayoutEventArgs

    #region InitializeRowEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a InitializeRow.
    /// </summary>
    public class InitializeRowEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new InitializeRowEventArgs.
        /// </summary>
        public InitializeRowEventArgs( UltraGridRow row, bool reInitialize )
        {
            this.Row = row;
            this.ReInitialize = reInitialize;
        }

        /// <summary>
        /// Returns the Row.
        /// </summary>
        public UltraGridRow Row
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the ReInitialize.
        /// </summary>
        public bool ReInitialize
        {
            get;
            private set;
        }
    }

    #endregion // InitializeRowEventArgs

    #region InitializeRowsCollectionEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a InitializeRowsCollection.
    /// </summary>
    public class InitializeRowsCollectionEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new InitializeRowsCollectionEventArgs.
        /// </summary>
        public InitializeRowsCollectionEventArgs( RowsCollection rows )
        {
            this.Rows = rows;
        }

        /// <summary>
        /// Returns the Rows.
        /// </summary>
        public RowsCollection Rows
        {
            get;
            private set;
        }
    }

    #endregion // InitializeRowsCollectionEventArgs

    #region InitializeGroupByRowEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a InitializeGroupByRow.
    /// </summary>
    public class InitializeGroupByRowEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new InitializeGroupByRowEventArgs.
        /// </summary>
        public InitializeGroupByRowEventArgs( UltraGridGroupByRow row, bool reInitialize )
        {
            this.Row = row;
            this.ReInitialize = reInitialize;
        }

        /// <summary>
        /// Returns the Row.
        /// </summary>
        public UltraGridGroupByRow Row
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the ReInitialize.
        /// </summary>
        public bool ReInitialize
        {
            get;
            private set;
        }
    }

    #endregion // InitializeGroupByRowEventArgs

    #region RowSelectedEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a RowSelected.
    /// </summary>
    public class RowSelectedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new RowSelectedEventArgs.
        /// </summary>
        public RowSelectedEventArgs( UltraGridBase control, UltraGridRow row )
        {
            this.Control = control;
            this.Row = row;
        }

        /// <summary>
        /// Returns the Control.
        /// </summary>
        public UltraGridBase Control
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the Row.
        /// </summary>
        public UltraGridRow Row
        {
            get;
            private set;
        }
    }

    #endregion // RowSelectedEventArgs

    #region FilterRowEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a FilterRow.
    /// </summary>
    public class FilterRowEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new FilterRowEventArgs.
        /// </summary>
        public FilterRowEventArgs( UltraGridRow row )
        {
            this.Row = row;
        }

        /// <summary>
        /// Returns the Row.
        /// </summary>
        public UltraGridRow Row
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns or sets the RowFilteredOut.
        /// </summary>
        public bool RowFilteredOut
        {
            get;
            set;
        }
    }

    #endregion // FilterRowEventArgs

    #region AfterSelectChangeEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a AfterSelectChange.
    /// </summary>
    public class AfterSelectChangeEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new AfterSelectChangeEventArgs.
        /// </summary>
        public AfterSelectChangeEventArgs( Type type )
        {
            this.Type = type;
        }

        /// <summary>
        /// Returns the Type.
        /// </summary>
        public Type Type
        {
            get;
            private set;
        }
    }

    #endregion // AfterSelectChangeEventArgs

    #region BeforeSelectChangeEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a BeforeSelectChange.
    /// </summary>
    public class BeforeSelectChangeEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Initializes a new BeforeSelectChangeEventArgs.
        /// </summary>
        public BeforeSelectChangeEventArgs( Type type, Selected newSelections )
        {
            this.Type = type;
            this.NewSelections = newSelections;
        }

        /// <summary>
        /// Returns the Type.
        /// </summary>
        public Type Type
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the NewSelections.
        /// </summary>
        public Selected NewSelections
        {
            get;
            private set;
        }
    }

    #endregion // BeforeSelectChangeEventArgs

    #region BeforeRowsDeletedEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a BeforeRowsDeleted.
    /// </summary>
    public class BeforeRowsDeletedEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Initializes a new BeforeRowsDeletedEventArgs.
        /// </summary>
        public BeforeRowsDeletedEventArgs( UltraGridRow[] rows )
        {
            this.Rows = rows;
            this.DisplayPromptMsg = true;
        }

        /// <summary>
        /// Returns the Rows.
        /// </summary>
        public UltraGridRow[] Rows
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns or sets the DisplayPromptMsg.
        /// </summary>
        public bool DisplayPromptMsg
        {
            get;
            set;
        }
    }

    #endregion // BeforeRowsDeletedEventArgs

    #region BeforeSortChangeEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a BeforeSortChange.
    /// </summary>
    public class BeforeSortChangeEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Initializes a new BeforeSortChangeEventArgs.
        /// </summary>
        public BeforeSortChangeEventArgs( UltraGridBand band, SortedColumnsCollection sortedColumns )
        {
            this.Band = band;
            this.SortedColumns = sortedColumns;
        }

        /// <summary>
        /// Returns the Band.
        /// </summary>
        public UltraGridBand Band
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the SortedColumns.
        /// </summary>
        public SortedColumnsCollection SortedColumns
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns or sets the ProcessMode.
        /// </summary>
        public ProcessMode ProcessMode
        {
            get;
            set;
        }
    }

    #endregion // BeforeSortChangeEventArgs

    #region BeforeColPosChangedEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a BeforeColPosChanged.
    /// </summary>
    public class BeforeColPosChangedEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Initializes a new BeforeColPosChangedEventArgs.
        /// </summary>
        public BeforeColPosChangedEventArgs( PosChanged posChanged, ColumnHeader[] columnHeaders, PosChangedType posChangedType )
        {
            this.PosChanged = posChanged;
            this.ColumnHeaders = columnHeaders;
            this.PosChangedType = posChangedType;
        }

        /// <summary>
        /// Returns the PosChanged.
        /// </summary>
        public PosChanged PosChanged
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the ColumnHeaders.
        /// </summary>
        public ColumnHeader[] ColumnHeaders
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the PosChangedType.
        /// </summary>
        public PosChangedType PosChangedType
        {
            get;
            private set;
        }
    }

    #endregion // BeforeColPosChangedEventArgs

    #region AfterColPosChangedEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a AfterColPosChanged.
    /// </summary>
    public class AfterColPosChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new AfterColPosChangedEventArgs.
        /// </summary>
        public AfterColPosChangedEventArgs( PosChanged posChanged, ColumnHeader[] columnHeaders, PosChangedType posChangedType )
        {
            this.PosChanged = posChanged;
            this.ColumnHeaders = columnHeaders;
            this.PosChangedType = posChangedType;
        }

        /// <summary>
        /// Returns the PosChanged.
        /// </summary>
        public PosChanged PosChanged
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the ColumnHeaders.
        /// </summary>
        public ColumnHeader[] ColumnHeaders
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the PosChangedType.
        /// </summary>
        public PosChangedType PosChangedType
        {
            get;
            private set;
        }
    }

    #endregion // AfterColPosChangedEventArgs

    #region BeforeGroupPosChangedEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a BeforeGroupPosChanged.
    /// </summary>
    public class BeforeGroupPosChangedEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Initializes a new BeforeGroupPosChangedEventArgs.
        /// </summary>
        public BeforeGroupPosChangedEventArgs( PosChanged posChanged, GroupHeader[] groupHeaders, PosChangedType posChangedType )
        {
            this.PosChanged = posChanged;
            this.GroupHeaders = groupHeaders;
            this.PosChangedType = posChangedType;
        }

        /// <summary>
        /// Returns the PosChanged.
        /// </summary>
        public PosChanged PosChanged
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the GroupHeaders.
        /// </summary>
        public GroupHeader[] GroupHeaders
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the PosChangedType.
        /// </summary>
        public PosChangedType PosChangedType
        {
            get;
            private set;
        }
    }

    #endregion // BeforeGroupPosChangedEventArgs

    #region AfterGroupPosChangedEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a AfterGroupPosChanged.
    /// </summary>
    public class AfterGroupPosChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new AfterGroupPosChangedEventArgs.
        /// </summary>
        public AfterGroupPosChangedEventArgs( PosChanged posChanged, GroupHeader[] groupHeaders, PosChangedType posChangedType )
        {
            this.PosChanged = posChanged;
            this.GroupHeaders = groupHeaders;
            this.PosChangedType = posChangedType;
        }

        /// <summary>
        /// Returns the PosChanged.
        /// </summary>
        public PosChanged PosChanged
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the GroupHeaders.
        /// </summary>
        public GroupHeader[] GroupHeaders
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the PosChangedType.
        /// </summary>
        public PosChangedType PosChangedType
        {
            get;
            private set;
        }
    }

    #endregion // AfterGroupPosChangedEventArgs

    #region BeforeRowFilterDropDownPopulateEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a BeforeRowFilterDropDownPopulate.
    /// </summary>
    public class BeforeRowFilterDropDownPopulateEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new BeforeRowFilterDropDownPopulateEventArgs.
        /// </summary>
        public BeforeRowFilterDropDownPopulateEventArgs( UltraGridColumn column, RowsCollection rows, ValueList valueList )
        {
            this.Column = column;
            this.Rows = rows;
            this.ValueList = valueList;
        }

        /// <summary>
        /// Returns the Column.
        /// </summary>
        public UltraGridColumn Column
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the Rows.
        /// </summary>
        public RowsCollection Rows
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the ValueList.
        /// </summary>
        public ValueList ValueList
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns or sets the Handled.
        /// </summary>
        public bool Handled
        {
            get;
            set;
        }
    }

    #endregion // BeforeRowFilterDropDownPopulateEventArgs

    #region AfterRowFilterDropDownPopulateEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a AfterRowFilterDropDownPopulate.
    /// </summary>
    public class AfterRowFilterDropDownPopulateEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new AfterRowFilterDropDownPopulateEventArgs.
        /// </summary>
        public AfterRowFilterDropDownPopulateEventArgs( UltraGridColumn column, RowsCollection rows, ValueList valueList )
        {
            this.Column = column;
            this.Rows = rows;
            this.ValueList = valueList;
        }

        /// <summary>
        /// Returns the Column.
        /// </summary>
        public UltraGridColumn Column
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the Rows.
        /// </summary>
        public RowsCollection Rows
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the ValueList.
        /// </summary>
        public ValueList ValueList
        {
            get;
            private set;
        }
    }

    #endregion // AfterRowFilterDropDownPopulateEventArgs

    #region BeforeRowFilterDropDownEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a BeforeRowFilterDropDown.
    /// </summary>
    public class BeforeRowFilterDropDownEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Initializes a new BeforeRowFilterDropDownEventArgs.
        /// </summary>
        public BeforeRowFilterDropDownEventArgs( UltraGridColumn column, RowsCollection rows, ValueList valueList )
        {
            this.Column = column;
            this.Rows = rows;
            this.ValueList = valueList;
        }

        /// <summary>
        /// Returns the Column.
        /// </summary>
        public UltraGridColumn Column
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the Rows.
        /// </summary>
        public RowsCollection Rows
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the ValueList.
        /// </summary>
        public ValueList ValueList
        {
            get;
            private set;
        }
    }

    #endregion // BeforeRowFilterDropDownEventArgs

    #region BeforeCustomRowFilterDialogEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a BeforeCustomRowFilterDialog.
    /// </summary>
    public class BeforeCustomRowFilterDialogEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Initializes a new BeforeCustomRowFilterDialogEventArgs.
        /// </summary>
        public BeforeCustomRowFilterDialogEventArgs( UltraGridColumn column, RowsCollection rows, CustomRowFiltersDialog customRowFiltersDialog )
        {
            this.Column = column;
            this.Rows = rows;
            this.CustomRowFiltersDialog = customRowFiltersDialog;
        }

        /// <summary>
        /// Returns the Column.
        /// </summary>
        public UltraGridColumn Column
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the Rows.
        /// </summary>
        public RowsCollection Rows
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the CustomRowFiltersDialog.
        /// </summary>
        public CustomRowFiltersDialog CustomRowFiltersDialog
        {
            get;
            private set;
        }
    }

    #endregion // BeforeCustomRowFilterDialogEventArgs

    #region BeforeRowFilterChangedEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a BeforeRowFilterChanged.
    /// </summary>
    public class BeforeRowFilterChangedEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Initializes a new BeforeRowFilterChangedEventArgs.
        /// </summary>
        public BeforeRowFilterChangedEventArgs( ColumnFilter newColumnFilter, RowsCollection rows )
        {
            this.NewColumnFilter = newColumnFilter;
            this.Rows = rows;
        }

        /// <summary>
        /// Returns the NewColumnFilter.
        /// </summary>
        public ColumnFilter NewColumnFilter
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the Rows.
        /// </summary>
        public RowsCollection Rows
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns or sets the ProcessMode.
        /// </summary>
        public ProcessMode ProcessMode
        {
            get;
            set;
        }
    }

    #endregion // BeforeRowFilterChangedEventArgs

    #region AfterRowFilterChangedEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a AfterRowFilterChanged.
    /// </summary>
    public class AfterRowFilterChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new AfterRowFilterChangedEventArgs.
        /// </summary>
        public AfterRowFilterChangedEventArgs( UltraGridColumn column, ColumnFilter newColumnFilter, RowsCollection rows )
        {
            this.Column = column;
            this.NewColumnFilter = newColumnFilter;
            this.Rows = rows;
        }

        /// <summary>
        /// Returns the Column.
        /// </summary>
        public UltraGridColumn Column
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the NewColumnFilter.
        /// </summary>
        public ColumnFilter NewColumnFilter
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the Rows.
        /// </summary>
        public RowsCollection Rows
        {
            get;
            private set;
        }
    }

    #endregion // AfterRowFilterChangedEventArgs

    #region FilterCellValueChangedEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a FilterCellValueChanged.
    /// </summary>
    public class FilterCellValueChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new FilterCellValueChangedEventArgs.
        /// </summary>
        public FilterCellValueChangedEventArgs( UltraGridFilterCell filterCell, bool applyNewFilter )
        {
            this.FilterCell = filterCell;
            this.ApplyNewFilter = applyNewFilter;
        }

        /// <summary>
        /// Returns the FilterCell.
        /// </summary>
        public UltraGridFilterCell FilterCell
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns or sets the ApplyNewFilter.
        /// </summary>
        public bool ApplyNewFilter
        {
            get;
            set;
        }
    }

    #endregion // FilterCellValueChangedEventArgs

    #region BeforeColumnChooserDisplayedEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a BeforeColumnChooserDisplayed.
    /// </summary>
    public class BeforeColumnChooserDisplayedEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Initializes a new BeforeColumnChooserDisplayedEventArgs.
        /// </summary>
        public BeforeColumnChooserDisplayedEventArgs( ColumnChooserDialog dialog )
        {
            this.Dialog = dialog;
        }

        /// <summary>
        /// Returns the Dialog.
        /// </summary>
        public ColumnChooserDialog Dialog
        {
            get;
            private set;
        }
    }

    #endregion // BeforeColumnChooserDisplayedEventArgs

    #region BeforeBandHiddenChangedEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a BeforeBandHiddenChanged.
    /// </summary>
    public class BeforeBandHiddenChangedEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Initializes a new BeforeBandHiddenChangedEventArgs.
        /// </summary>
        public BeforeBandHiddenChangedEventArgs( UltraGridBand band )
        {
            this.Band = band;
        }

        /// <summary>
        /// Returns the Band.
        /// </summary>
        public UltraGridBand Band
        {
            get;
            private set;
        }
    }

    #endregion // BeforeBandHiddenChangedEventArgs

    #region AfterBandHiddenChangedEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a AfterBandHiddenChanged.
    /// </summary>
    public class AfterBandHiddenChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new AfterBandHiddenChangedEventArgs.
        /// </summary>
        public AfterBandHiddenChangedEventArgs( UltraGridBand band )
        {
            this.Band = band;
        }

        /// <summary>
        /// Returns the Band.
        /// </summary>
        public UltraGridBand Band
        {
            get;
            private set;
        }
    }

    #endregion // AfterBandHiddenChangedEventArgs

    #region AfterHeaderCheckStateChangedEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a AfterHeaderCheckStateChanged.
    /// </summary>
    public class AfterHeaderCheckStateChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new AfterHeaderCheckStateChangedEventArgs.
        /// </summary>
        public AfterHeaderCheckStateChangedEventArgs( UltraGridColumn column, RowsCollection rows )
        {
            this.Column = column;
            this.Rows = rows;
        }

        /// <summary>
        /// Returns the Column.
        /// </summary>
        public UltraGridColumn Column
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the Rows.
        /// </summary>
        public RowsCollection Rows
        {
            get;
            private set;
        }
    }

    #endregion // AfterHeaderCheckStateChangedEventArgs

    #region BeforeColRegionScrollEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a BeforeColRegionScroll.
    /// </summary>
    public class BeforeColRegionScrollEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Initializes a new BeforeColRegionScrollEventArgs.
        /// </summary>
        public BeforeColRegionScrollEventArgs( ColScrollRegion newState, ColScrollRegion oldState )
        {
            this.NewState = newState;
            this.OldState = oldState;
        }

        /// <summary>
        /// Returns the NewState.
        /// </summary>
        public ColScrollRegion NewState
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the OldState.
        /// </summary>
        public ColScrollRegion OldState
        {
            get;
            private set;
        }
    }

    #endregion // BeforeColRegionScrollEventArgs

    #region ColScrollRegionEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a ColScrollRegion.
    /// </summary>
    public class ColScrollRegionEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new ColScrollRegionEventArgs.
        /// </summary>
        public ColScrollRegionEventArgs( ColScrollRegion colScrollRegion )
        {
            this.ColScrollRegion = colScrollRegion;
        }

        /// <summary>
        /// Returns the ColScrollRegion.
        /// </summary>
        public ColScrollRegion ColScrollRegion
        {
            get;
            private set;
        }
    }

    #endregion // ColScrollRegionEventArgs

    #region BeforeColRegionSizeEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a BeforeColRegionSize.
    /// </summary>
    public class BeforeColRegionSizeEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Initializes a new BeforeColRegionSizeEventArgs.
        /// </summary>
        public BeforeColRegionSizeEventArgs( ColScrollRegion region1, ColScrollRegion region2 )
        {
            this.Region1 = region1;
            this.Region2 = region2;
        }

        /// <summary>
        /// Returns the Region1.
        /// </summary>
        public ColScrollRegion Region1
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the Region2.
        /// </summary>
        public ColScrollRegion Region2
        {
            get;
            private set;
        }
    }

    #endregion // BeforeColRegionSizeEventArgs

    #region BeforeColRegionSplitEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a BeforeColRegionSplit.
    /// </summary>
    public class BeforeColRegionSplitEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Initializes a new BeforeColRegionSplitEventArgs.
        /// </summary>
        public BeforeColRegionSplitEventArgs( ColScrollRegion originalColScrollRegion, ColScrollRegion newColScrollRegion )
        {
            this.OriginalColScrollRegion = originalColScrollRegion;
            this.NewColScrollRegion = newColScrollRegion;
        }

        /// <summary>
        /// Returns the OriginalColScrollRegion.
        /// </summary>
        public ColScrollRegion OriginalColScrollRegion
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the NewColScrollRegion.
        /// </summary>
        public ColScrollRegion NewColScrollRegion
        {
            get;
            private set;
        }
    }

    #endregion // BeforeColRegionSplitEventArgs

    #region BeforeColRegionRemovedEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a BeforeColRegionRemoved.
    /// </summary>
    public class BeforeColRegionRemovedEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Initializes a new BeforeColRegionRemovedEventArgs.
        /// </summary>
        public BeforeColRegionRemovedEventArgs( ColScrollRegion colScrollRegion )
        {
            this.ColScrollRegion = colScrollRegion;
        }

        /// <summary>
        /// Returns the ColScrollRegion.
        /// </summary>
        public ColScrollRegion ColScrollRegion
        {
            get;
            private set;
        }
    }

    #endregion // BeforeColRegionRemovedEventArgs

    #region RowScrollRegionEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a RowScrollRegion.
    /// </summary>
    public class RowScrollRegionEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new RowScrollRegionEventArgs.
        /// </summary>
        public RowScrollRegionEventArgs( RowScrollRegion rowScrollRegion )
        {
            this.RowScrollRegion = rowScrollRegion;
        }

        /// <summary>
        /// Returns the RowScrollRegion.
        /// </summary>
        public RowScrollRegion RowScrollRegion
        {
            get;
            private set;
        }
    }

    #endregion // RowScrollRegionEventArgs

    #region BeforeRowRegionScrollEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a BeforeRowRegionScroll.
    /// </summary>
    public class BeforeRowRegionScrollEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Initializes a new BeforeRowRegionScrollEventArgs.
        /// </summary>
        public BeforeRowRegionScrollEventArgs( RowScrollRegion newState, RowScrollRegion oldState )
        {
            this.NewState = newState;
            this.OldState = oldState;
        }

        /// <summary>
        /// Returns the NewState.
        /// </summary>
        public RowScrollRegion NewState
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the OldState.
        /// </summary>
        public RowScrollRegion OldState
        {
            get;
            private set;
        }
    }

    #endregion // BeforeRowRegionScrollEventArgs

    #region AfterCardsScrollEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a AfterCardsScroll.
    /// </summary>
    public class AfterCardsScrollEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new AfterCardsScrollEventArgs.
        /// </summary>
        public AfterCardsScrollEventArgs( RowsCollection rows )
        {
            this.Rows = rows;
        }

        /// <summary>
        /// Returns the Rows.
        /// </summary>
        public RowsCollection Rows
        {
            get;
            private set;
        }
    }

    #endregion // AfterCardsScrollEventArgs

    #region BeforeSummaryDialogEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a BeforeSummaryDialog.
    /// </summary>
    public class BeforeSummaryDialogEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Initializes a new BeforeSummaryDialogEventArgs.
        /// </summary>
        public BeforeSummaryDialogEventArgs( UltraGridColumn column, SummaryDialog summaryDialog )
        {
            this.Column = column;
            this.SummaryDialog = summaryDialog;
        }

        /// <summary>
        /// Returns the Column.
        /// </summary>
        public UltraGridColumn Column
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the SummaryDialog.
        /// </summary>
        public SummaryDialog SummaryDialog
        {
            get;
            private set;
        }
    }

    #endregion // BeforeSummaryDialogEventArgs

    #region AfterSummaryDialogEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a AfterSummaryDialog.
    /// </summary>
    public class AfterSummaryDialogEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new AfterSummaryDialogEventArgs.
        /// </summary>
        public AfterSummaryDialogEventArgs( UltraGridColumn column, bool summariesChanged )
        {
            this.Column = column;
            this.SummariesChanged = summariesChanged;
        }

        /// <summary>
        /// Returns the Column.
        /// </summary>
        public UltraGridColumn Column
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the SummariesChanged.
        /// </summary>
        public bool SummariesChanged
        {
            get;
            private set;
        }
    }

    #endregion // AfterSummaryDialogEventArgs

    #region BeforeRowResizeEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a BeforeRowResize.
    /// </summary>
    public class BeforeRowResizeEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Initializes a new BeforeRowResizeEventArgs.
        /// </summary>
        public BeforeRowResizeEventArgs( UltraGridRow row, int newHeight )
        {
            this.Row = row;
            this.NewHeight = newHeight;
        }

        /// <summary>
        /// Returns the Row.
        /// </summary>
        public UltraGridRow Row
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns or sets the NewHeight.
        /// </summary>
        public int NewHeight
        {
            get;
            set;
        }
    }

    #endregion // BeforeRowResizeEventArgs

    #region BeforeRowInsertEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a BeforeRowInsert.
    /// </summary>
    public class BeforeRowInsertEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Initializes a new BeforeRowInsertEventArgs.
        /// </summary>
        public BeforeRowInsertEventArgs( UltraGridBand band, UltraGridRow parentRow )
        {
            this.Band = band;
            this.ParentRow = parentRow;
        }

        /// <summary>
        /// Returns the Band.
        /// </summary>
        public UltraGridBand Band
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the ParentRow.
        /// </summary>
        public UltraGridRow ParentRow
        {
            get;
            private set;
        }
    }

    #endregion // BeforeRowInsertEventArgs

    #region CancelableChildBandEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a CancelableChildBand.
    /// </summary>
    public class CancelableChildBandEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Initializes a new CancelableChildBandEventArgs.
        /// </summary>
        public CancelableChildBandEventArgs( UltraGridChildBand childBand )
        {
            this.ChildBand = childBand;
        }

        /// <summary>
        /// Returns the ChildBand.
        /// </summary>
        public UltraGridChildBand ChildBand
        {
            get;
            private set;
        }
    }

    #endregion // CancelableChildBandEventArgs

    #region ChildBandEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a ChildBand.
    /// </summary>
    public class ChildBandEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new ChildBandEventArgs.
        /// </summary>
        public ChildBandEventArgs( UltraGridChildBand childBand )
        {
            this.ChildBand = childBand;
        }

        /// <summary>
        /// Returns the ChildBand.
        /// </summary>
        public UltraGridChildBand ChildBand
        {
            get;
            private set;
        }
    }

    #endregion // ChildBandEventArgs

    #region ErrorEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a Error.
    /// </summary>
    public class ErrorEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Initializes a new ErrorEventArgs.
        /// </summary>
        public ErrorEventArgs( ErrorType errorType, string errorText )
        {
            this.ErrorType = errorType;
            this.ErrorText = errorText;
        }

        /// <summary>
        /// Returns the ErrorType.
        /// </summary>
        public ErrorType ErrorType
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns or sets the ErrorText.
        /// </summary>
        public string ErrorText
        {
            get;
            set;
        }
    }

    #endregion // ErrorEventArgs

    #region BeforeMultiCellOperationEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a BeforeMultiCellOperation.
    /// </summary>
    public class BeforeMultiCellOperationEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Initializes a new BeforeMultiCellOperationEventArgs.
        /// </summary>
        public BeforeMultiCellOperationEventArgs( MultiCellOperation operation, MultiCellOperationInfo.CellValuesCollection newValues )
        {
            this.Operation = operation;
            this.NewValues = newValues;
        }

        /// <summary>
        /// Returns the Operation.
        /// </summary>
        public MultiCellOperation Operation
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the NewValues.
        /// </summary>
        public MultiCellOperationInfo.CellValuesCollection NewValues
        {
            get;
            private set;
        }
    }

    #endregion // BeforeMultiCellOperationEventArgs

    #region BeforeDisplayDataErrorTooltipEventArgs

    /// <summary>
    /// Event arguments for the grid event that passes a BeforeDisplayDataErrorTooltip.
    /// </summary>
    public class BeforeDisplayDataErrorTooltipEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Initializes a new BeforeDisplayDataErrorTooltipEventArgs.
        /// </summary>
        public BeforeDisplayDataErrorTooltipEventArgs( UltraGridRow row, UltraGridColumn column, IDataErrorInfo dataErrorInfo, string tooltipText )
        {
            this.Row = row;
            this.Column = column;
            this.DataErrorInfo = dataErrorInfo;
            this.TooltipText = tooltipText;
        }

        /// <summary>
        /// Returns the Row.
        /// </summary>
        public UltraGridRow Row
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the Column.
        /// </summary>
        public UltraGridColumn Column
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the DataErrorInfo.
        /// </summary>
        public IDataErrorInfo DataErrorInfo
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns or sets the TooltipText.
        /// </summary>
        public string TooltipText
        {
            get;
            set;
        }
    }

    #endregion // BeforeDisplayDataErrorTooltipEventArgs

    #region BeforeRowLayoutItemResizedEventArgs

    /// <summary>
    /// Cancelable event arguments for the event fired before a row-layout item is resized, by
    /// dragging or by auto-sizing. NewSize and NewSpan may be changed by a handler.
    /// </summary>
    public class BeforeRowLayoutItemResizedEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Initializes a new BeforeRowLayoutItemResizedEventArgs for a size change.
        /// </summary>
        public BeforeRowLayoutItemResizedEventArgs( Infragistics.Win.Layout.ILayoutItem item, System.Drawing.Size oldSize, System.Drawing.Size newSize )
            : this( item, oldSize, newSize, RowLayoutItemResizeType.SizeChange, 0, 0 )
        {
        }

        /// <summary>
        /// Initializes a new BeforeRowLayoutItemResizedEventArgs.
        /// </summary>
        public BeforeRowLayoutItemResizedEventArgs( Infragistics.Win.Layout.ILayoutItem item, System.Drawing.Size oldSize, System.Drawing.Size newSize,
            RowLayoutItemResizeType resizeType, int oldSpan, int newSpan )
        {
            this.Item = item;
            this.OldSize = oldSize;
            this.NewSize = newSize;
            this.ResizeType = resizeType;
            this.OldSpan = oldSpan;
            this.NewSpan = newSpan;
        }

        /// <summary>Returns the item being resized.</summary>
        public Infragistics.Win.Layout.ILayoutItem Item { get; private set; }

        /// <summary>Returns the size before the resize.</summary>
        public System.Drawing.Size OldSize { get; private set; }

        /// <summary>Returns or sets the new size.</summary>
        public System.Drawing.Size NewSize { get; set; }

        /// <summary>Returns whether the size or the span changes.</summary>
        public RowLayoutItemResizeType ResizeType { get; private set; }

        /// <summary>Returns the span before the resize.</summary>
        public int OldSpan { get; private set; }

        /// <summary>Returns or sets the new span.</summary>
        public int NewSpan { get; set; }
    }

    #endregion // BeforeRowLayoutItemResizedEventArgs

    #region AfterRowLayoutItemResizedEventArgs

    /// <summary>
    /// Event arguments for the event fired after a row-layout item is resized.
    /// </summary>
    public class AfterRowLayoutItemResizedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new AfterRowLayoutItemResizedEventArgs for a size change.
        /// </summary>
        public AfterRowLayoutItemResizedEventArgs( Infragistics.Win.Layout.ILayoutItem item )
            : this( item, RowLayoutItemResizeType.SizeChange )
        {
        }

        /// <summary>
        /// Initializes a new AfterRowLayoutItemResizedEventArgs.
        /// </summary>
        public AfterRowLayoutItemResizedEventArgs( Infragistics.Win.Layout.ILayoutItem item, RowLayoutItemResizeType resizeType )
            : this( item, resizeType, System.Drawing.Size.Empty )
        {
        }

        /// <summary>
        /// Initializes a new AfterRowLayoutItemResizedEventArgs with the size the item was given.
        /// </summary>
        public AfterRowLayoutItemResizedEventArgs( Infragistics.Win.Layout.ILayoutItem item, RowLayoutItemResizeType resizeType, System.Drawing.Size newSize )
        {
            this.Item = item;
            this.ResizeType = resizeType;
            this.NewSize = newSize;
        }

        /// <summary>Returns the item that was resized.</summary>
        public Infragistics.Win.Layout.ILayoutItem Item { get; private set; }

        /// <summary>Returns whether the size or the span changed.</summary>
        public RowLayoutItemResizeType ResizeType { get; private set; }

        /// <summary>Returns the size the item was given, or Size.Empty when not passed.</summary>
        public System.Drawing.Size NewSize { get; private set; }
    }

    #endregion // AfterRowLayoutItemResizedEventArgs

    #region BeforeHeaderCheckStateChangedEventArgs

    /// <summary>
    /// Event arguments for the event fired before the check state of a column header's check box
    /// changes. Cancel is honoured only when IsCancelable is true.
    /// </summary>
    public class BeforeHeaderCheckStateChangedEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Initializes a new BeforeHeaderCheckStateChangedEventArgs.
        /// </summary>
        public BeforeHeaderCheckStateChangedEventArgs( UltraGridColumn column, RowsCollection rows,
            System.Windows.Forms.CheckState newCheckState, System.Windows.Forms.CheckState currentCheckState, bool isCancelable )
        {
            this.Column = column;
            this.Rows = rows;
            this.NewCheckState = newCheckState;
            this.CurrentCheckState = currentCheckState;
            this.IsCancelable = isCancelable;
        }

        /// <summary>Returns the column.</summary>
        public UltraGridColumn Column { get; private set; }

        /// <summary>Returns the rows whose header changes, or null.</summary>
        public RowsCollection Rows { get; private set; }

        /// <summary>Returns or sets the check state to apply.</summary>
        public System.Windows.Forms.CheckState NewCheckState { get; set; }

        /// <summary>Returns the check state before the change.</summary>
        public System.Windows.Forms.CheckState CurrentCheckState { get; private set; }

        /// <summary>Returns whether Cancel is honoured.</summary>
        public bool IsCancelable { get; private set; }
    }

    #endregion // BeforeHeaderCheckStateChangedEventArgs

    #region CellDataErrorEventArgs

    /// <summary>
    /// Event arguments for the event fired when a value cannot be written to a cell's data
    /// source.
    /// </summary>
    public class CellDataErrorEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new CellDataErrorEventArgs.
        /// </summary>
        /// <param name="restoreOriginalValue">Whether the cell goes back to its previous value.</param>
        public CellDataErrorEventArgs( bool restoreOriginalValue )
        {
            this.RestoreOriginalValue = restoreOriginalValue;
            this.RaiseErrorEvent = true;
        }

        /// <summary>Returns or sets whether the Error event is raised afterwards.</summary>
        public bool RaiseErrorEvent { get; set; }

        /// <summary>Returns or sets whether the cell goes back to its previous value.</summary>
        public bool RestoreOriginalValue { get; set; }
    }

    #endregion // CellDataErrorEventArgs

    #region CancelableAutoSizeEditEventArgs

    /// <summary>
    /// Cancelable event arguments that set how a cell editor grows while editing.
    /// </summary>
    public class CancelableAutoSizeEditEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Initializes a new CancelableAutoSizeEditEventArgs.
        /// </summary>
        public CancelableAutoSizeEditEventArgs( int startWidth, int startHeight, int maxWidth, int maxHeight )
        {
            this.StartWidth = startWidth;
            this.StartHeight = startHeight;
            this.MaxWidth = maxWidth;
            this.MaxHeight = maxHeight;
            this.MultiLineTextboxHeightPadding = -1;
        }

        /// <summary>Returns or sets the starting width.</summary>
        public int StartWidth { get; set; }

        /// <summary>Returns or sets the starting height.</summary>
        public int StartHeight { get; set; }

        /// <summary>Returns or sets the greatest width.</summary>
        public int MaxWidth { get; set; }

        /// <summary>Returns or sets the greatest height.</summary>
        public int MaxHeight { get; set; }

        /// <summary>Returns or sets whether an extra line is added for padding; only False removes it.</summary>
        public DefaultableBoolean AddExtraLineForPadding { get; set; }

        /// <summary>Returns or sets the height padding of a multi-line text box, -1 for the default.</summary>
        public int MultiLineTextboxHeightPadding { get; set; }
    }

    #endregion // CancelableAutoSizeEditEventArgs

    #region CancelablePrintEventArgs

    /// <summary>
    /// Cancelable event arguments for the event fired before the grid prints.
    /// </summary>
    public class CancelablePrintEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Initializes a new CancelablePrintEventArgs.
        /// </summary>
        public CancelablePrintEventArgs( System.Drawing.Printing.PrintDocument printDocument, LogicalPageLayoutInfo defaultLogicalPageLayoutInfo, UltraGridLayout printLayout )
        {
            this.PrintDocument = printDocument;
            this.DefaultLogicalPageLayoutInfo = defaultLogicalPageLayoutInfo;
            this.PrintLayout = printLayout;
        }

        /// <summary>Returns the document being printed.</summary>
        public System.Drawing.Printing.PrintDocument PrintDocument { get; private set; }

        /// <summary>Returns the page layout applied to every logical page.</summary>
        public LogicalPageLayoutInfo DefaultLogicalPageLayoutInfo { get; private set; }

        /// <summary>Returns the layout used for printing.</summary>
        public UltraGridLayout PrintLayout { get; private set; }
    }

    #endregion // CancelablePrintEventArgs

    #region CancelableLogicalPrintPageEventArgs

    /// <summary>
    /// Cancelable event arguments for the event fired before each logical page prints.
    /// </summary>
    public class CancelableLogicalPrintPageEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Initializes a new CancelableLogicalPrintPageEventArgs.
        /// </summary>
        public CancelableLogicalPrintPageEventArgs( System.Drawing.Printing.PrintDocument printDocument, LogicalPageLayoutInfo logicalPageLayoutInfo, int logicalPageNumber )
        {
            this.PrintDocument = printDocument;
            this.LogicalPageLayoutInfo = logicalPageLayoutInfo;
            this.LogicalPageNumber = logicalPageNumber;
        }

        /// <summary>Returns the document being printed.</summary>
        public System.Drawing.Printing.PrintDocument PrintDocument { get; private set; }

        /// <summary>Returns the layout of this logical page; a handler may change it.</summary>
        public LogicalPageLayoutInfo LogicalPageLayoutInfo { get; private set; }

        /// <summary>Returns the logical page number, from one.</summary>
        public int LogicalPageNumber { get; private set; }
    }

    #endregion // CancelableLogicalPrintPageEventArgs

    #region Delegates

    /// <summary>
    /// Handles the grid events that pass a AfterSelectChangeEventArgs.
    /// </summary>
    public delegate void AfterSelectChangeEventHandler( object sender, AfterSelectChangeEventArgs e );

    /// <summary>
    /// Handles the grid events that pass a InitializeRowsCollectionEventArgs.
    /// </summary>
    public delegate void InitializeRowsCollectionEventHandler( object sender, InitializeRowsCollectionEventArgs e );

    /// <summary>
    /// Handles the grid events that pass a DoubleClickCellEventArgs.
    /// </summary>
    public delegate void DoubleClickCellEventHandler( object sender, DoubleClickCellEventArgs e );

    /// <summary>
    /// Handles the grid events that pass a BeforeHeaderCheckStateChangedEventArgs.
    /// </summary>
    public delegate void BeforeHeaderCheckStateChangedEventHandler( object sender, BeforeHeaderCheckStateChangedEventArgs e );

    /// <summary>
    /// Handles the grid events that pass a AfterHeaderCheckStateChangedEventArgs.
    /// </summary>
    public delegate void AfterHeaderCheckStateChangedEventHandler( object sender, AfterHeaderCheckStateChangedEventArgs e );

    /// <summary>
    /// Handles the grid events that pass a AfterRowFilterDropDownPopulateEventArgs.
    /// </summary>
    public delegate void AfterRowFilterDropDownPopulateEventHandler( object sender, AfterRowFilterDropDownPopulateEventArgs e );

    /// <summary>
    /// Handles the grid events that pass a CancelableRowEventArgs.
    /// </summary>
    public delegate void CancelableRowEventHandler( object sender, CancelableRowEventArgs e );

    /// <summary>
    /// Handles the grid events that pass a InitializeLayoutEventArgs.
    /// </summary>
    public delegate void InitializeLayoutEventHandler( object sender, InitializeLayoutEventArgs e );

    /// <summary>
    /// Handles the grid events that pass a InitializeRowEventArgs.
    /// </summary>
    public delegate void InitializeRowEventHandler( object sender, InitializeRowEventArgs e );

    /// <summary>
    /// Handles the grid events that pass a RowSelectedEventArgs.
    /// </summary>
    public delegate void RowSelectedEventHandler( object sender, RowSelectedEventArgs e );

    /// <summary>
    /// Handles the grid events that pass a FilterRowEventArgs.
    /// </summary>
    public delegate void FilterRowEventHandler( object sender, FilterRowEventArgs e );

    /// <summary>
    /// Handles the grid events that pass a BeforeSortChangeEventArgs.
    /// </summary>
    public delegate void BeforeSortChangeEventHandler( object sender, BeforeSortChangeEventArgs e );

    /// <summary>
    /// Handles the grid events that pass a BandEventArgs.
    /// </summary>
    public delegate void BandEventHandler( object sender, BandEventArgs e );

    /// <summary>
    /// Handles the grid events that pass a BeforeColPosChangedEventArgs.
    /// </summary>
    public delegate void BeforeColPosChangedEventHandler( object sender, BeforeColPosChangedEventArgs e );

    /// <summary>
    /// Handles the grid events that pass a AfterColPosChangedEventArgs.
    /// </summary>
    public delegate void AfterColPosChangedEventHandler( object sender, AfterColPosChangedEventArgs e );

    /// <summary>
    /// Handles the grid events that pass a BeforeRowFilterChangedEventArgs.
    /// </summary>
    public delegate void BeforeRowFilterChangedEventHandler( object sender, BeforeRowFilterChangedEventArgs e );

    /// <summary>
    /// Handles the grid events that pass a AfterRowFilterChangedEventArgs.
    /// </summary>
    public delegate void AfterRowFilterChangedEventHandler( object sender, AfterRowFilterChangedEventArgs e );

    /// <summary>
    /// Handles the grid events that pass a BeforeRowFilterDropDownPopulateEventArgs.
    /// </summary>
    public delegate void BeforeRowFilterDropDownPopulateEventHandler( object sender, BeforeRowFilterDropDownPopulateEventArgs e );

    /// <summary>
    /// Handles the grid events that pass a BeforeRowFilterDropDownEventArgs.
    /// </summary>
    public delegate void BeforeRowFilterDropDownEventHandler( object sender, BeforeRowFilterDropDownEventArgs e );

    /// <summary>
    /// Handles the grid events that pass a BeforeCustomRowFilterDialogEventArgs.
    /// </summary>
    public delegate void BeforeCustomRowFilterDialogEventHandler( object sender, BeforeCustomRowFilterDialogEventArgs e );

    /// <summary>
    /// Handles the grid events that pass a FilterCellValueChangedEventArgs.
    /// </summary>
    public delegate void FilterCellValueChangedEventHandler( object sender, FilterCellValueChangedEventArgs e );

    /// <summary>
    /// Handles the grid events that pass a BeforeColumnChooserDisplayedEventArgs.
    /// </summary>
    public delegate void BeforeColumnChooserDisplayedEventHandler( object sender, BeforeColumnChooserDisplayedEventArgs e );

    /// <summary>
    /// Handles the grid events that pass a BeforeBandHiddenChangedEventArgs.
    /// </summary>
    public delegate void BeforeBandHiddenChangedEventHandler( object sender, BeforeBandHiddenChangedEventArgs e );

    /// <summary>
    /// Handles the grid events that pass a AfterBandHiddenChangedEventArgs.
    /// </summary>
    public delegate void AfterBandHiddenChangedEventHandler( object sender, AfterBandHiddenChangedEventArgs e );

    /// <summary>
    /// Handles the grid events that pass a BeforeAutoSizeColumnEventArgs.
    /// </summary>
    public delegate void BeforeAutoSizeColumnEventHandler( object sender, BeforeAutoSizeColumnEventArgs e );

    /// <summary>
    /// Handles the grid events that pass a AfterAutoSizeColumnEventArgs.
    /// </summary>
    public delegate void AfterAutoSizeColumnEventHandler( object sender, AfterAutoSizeColumnEventArgs e );

    /// <summary>
    /// Handles the grid events that pass a RowEventArgs.
    /// </summary>
    public delegate void RowEventHandler( object sender, RowEventArgs e );

    /// <summary>
    /// Handles the grid events that pass a CellEventArgs.
    /// </summary>
    public delegate void CellEventHandler( object sender, CellEventArgs e );

    /// <summary>
    /// Handles the grid events that pass a InitializeGroupByRowEventArgs.
    /// </summary>
    public delegate void InitializeGroupByRowEventHandler( object sender, InitializeGroupByRowEventArgs e );

    /// <summary>
    /// Handles the grid events that pass a BeforeSelectChangeEventArgs.
    /// </summary>
    public delegate void BeforeSelectChangeEventHandler( object sender, BeforeSelectChangeEventArgs e );

    /// <summary>
    /// Handles the grid events that pass a BeforeRowsDeletedEventArgs.
    /// </summary>
    public delegate void BeforeRowsDeletedEventHandler( object sender, BeforeRowsDeletedEventArgs e );

    /// <summary>
    /// Handles the grid events that pass a ClickCellEventArgs.
    /// </summary>
    public delegate void ClickCellEventHandler( object sender, ClickCellEventArgs e );

    /// <summary>
    /// Handles the combo's ItemNotInList event, which passes a ValidationErrorEventArgs.
    /// </summary>
    public delegate void ItemNotInListEventHandler( object sender, Infragistics.Win.UltraWinEditors.ValidationErrorEventArgs e );

    #endregion // Delegates
}
