using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using Infragistics.Win;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// An object used to represent a filter row of an UltraGrid.
    /// </summary>
    public class UltraGridFilterRow : UltraGridSpecialRowBase
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentCollection">rows collection of the row</param>
        internal UltraGridFilterRow(RowsCollection parentCollection)
            : base(parentCollection)
        {
        }

        #endregion Constructor

        #region ColumnFilters

        internal ColumnFiltersCollection ColumnFilters
        {
            get
            {
                return this.ParentCollection.ActiveColumnFiltersForceAllocation;
            }
        }

        #endregion ColumnFilters

        #region ApplyFilters

        /// <summary>
        /// Evaluate and apply the current filters. Update the appearance and context menu of
        /// the grid to reflect the state of the filters.
        ///	</summary>
        ///<returns>void</returns>
        ///
        public void ApplyFilters()
        {
            this.ApplyFilters(true);
        }

        internal void ApplyFilters(bool commitEditValues)
        {
            foreach (UltraGridColumn column in this.Band.Columns)
                this.ApplyFilters(column,commitEditValues);
        }

        /// <summary>
        /// Applies one column's pending filter. Does nothing when the column has no filter or
        /// neither operand nor operator changed since the last apply.
        /// </summary>
        internal void ApplyFilters(UltraGridColumn column, bool commitEditValues)
        {
            // The active cell's edit value is committed first so the operand read below reflects
            // what the user typed.
            if (commitEditValues)
            {
                UltraGridCell cell = column.Layout.ActiveCell;
                if (cell != null
                    && cell.IsInEditMode
                    && cell.Row == this
                    && cell.Column == column)
                {
                    bool stillInEditMode = true;
                    cell.CommitEditValue(ref stillInEditMode, true);
                }
            }

            ColumnFiltersCollection columnFilters = this.ColumnFilters;
            ColumnFilter columnFilter = columnFilters.HasColumnFilter(column)
                ? columnFilters[column]
                : null;

            if (null == columnFilter)
                return;

            // First check if the filter was modified since the last apply.
            //
            if (!columnFilter.filterOperandModifiedSinceLastApply 
                && !columnFilter.filterOperatorModifiedSinceLastApply)
                return;

            object operatorValue = this.GetOperatorValue(column);
            object operandVal = this.GetCellValue(column);

            // Use FilterOperandEditor instead of ValueList.
            //
            if (FilterOperandStyle.UseColumnEditor == column.FilterOperandStyleResolved)
            {
                // This is for spin editor that we convert enums to strings when spinning. Call the static helper
                // method.
                //
                operandVal = UltraGridBand.GetValueForFilterComparision(this, column);
            }

            // The change is built on a clone so the live filter stays intact until
            // ApplyNewFiltersHelper accepts it and the events are not cancelled.
            ColumnFilter newFilter = columnFilter.Clone();
            newFilter.FilterConditions.Clear();
            newFilter.displayTextOverride = null;

            // A null or DBNull operand leaves the cloned filter with no conditions, so applying it
            // removes the column's filtering.
            if (null != operandVal && System.DBNull.Value != operandVal)
            {
                FilterComparisionOperator comparisonOperator = GetComparisionOperatorFromOperatorValue(column, operatorValue);

                string operandValStr = operandVal.ToString();

                // Blanks and non-blanks entries become special condition values; any operator
                // other than Equals or NotEquals is meaningless for them, so it is forced to
                // Equals and shown in the operator cell.
                if ( GridUtils.IsSameString(UltraGridBand.FilterBlanks, operandValStr ) || 
                    GridUtils.IsSameString(UltraGridBand.FilterNonBlanks, operandValStr ))
                {
                    operandVal = GridUtils.IsSameString(UltraGridBand.FilterBlanks, operandValStr ) 
                        ? FilterCondition.BlankCellValue
                        : FilterCondition.NonBlankCellValue;

                    if ( FilterComparisionOperator.Equals != comparisonOperator 
                        && FilterComparisionOperator.NotEquals != comparisonOperator )
                    {
                        comparisonOperator = FilterComparisionOperator.Equals;
                        this.SetOperatorValue ( column, comparisonOperator );
                    }
                }
                else if ( UltraGridBand.FilterErrors == operandValStr ||
                      UltraGridBand.FilterNonErrors == operandValStr )
                {
                    operandVal = new DataErrorFilterCondition( UltraGridBand.FilterErrors == operandValStr );

                    if ( FilterComparisionOperator.Equals != comparisonOperator 
                        && FilterComparisionOperator.NotEquals != comparisonOperator )
                    {
                        comparisonOperator = FilterComparisionOperator.Equals;
                        this.SetOperatorValue( column, comparisonOperator );
                    }
                }

                try
                {
                    if ( operandVal is FilterCondition )
                        newFilter.FilterConditions.Add ( (FilterCondition)operandVal );
                    // We don't want to just create a new FilterCondition object from a ColumnFilter
                    // because that may contain more than a straight FilterCondition e.g. it may have
                    // compound FilterConditions nested with a different operator.
                    //
                    else if ( operandVal is ColumnFilter )
                    {
                        ColumnFilter cf = operandVal as ColumnFilter;
                        newFilter.InitializeFrom( cf );
                    }
                    else
                        newFilter.FilterConditions.Add( comparisonOperator, operandVal ); 
                }
                catch ( Exception )
                {
                    return;
                }
            }

            RowsCollection rows = this.GetRowsCollection( );
            if (!ApplyNewFiltersHelper(columnFilter, newFilter, this, rows))
                return;
            // Refresh corresp. cells to remove the modification flag.
            //
            if (operandVal is FilterCondition || operandVal is ColumnFilter)
                columnFilter.displayTextOverride = this.GetCellText(column);
            else
                columnFilter.displayTextOverride = null;

            // Edit-mode info is cleared only after a successful apply so a rejected change stays
            // pending.
            columnFilter.ClearEditModeInfo();
            this.UpdateRowDataChangedHelper();
        }
        
        /// <summary>
        /// Helper method to apply new filters and perform other actions.
        /// </summary>
        /// <param name="origColumnFilter"></param>
        /// <param name="newColumnFilter"></param>
        /// <param name="filterRow"></param>
        /// <returns></returns>
        public static bool ApplyNewFiltersHelper( ColumnFilter origColumnFilter, ColumnFilter newColumnFilter, UltraGridFilterRow filterRow )
        {
            return UltraGridFilterRow.ApplyNewFiltersHelper( origColumnFilter, newColumnFilter, filterRow, false );
        }

        /// <summary>
        /// Helper method to apply new filters and perform other actions.
        /// </summary>
        /// <param name="origColumnFilter"></param>
        /// <param name="newColumnFilter"></param>
        /// <param name="filterRow"></param>
        /// <returns></returns>
        /// <param name="fireFilterCellValueChangedEvent"></param>
        public static bool ApplyNewFiltersHelper( ColumnFilter origColumnFilter, ColumnFilter newColumnFilter, UltraGridFilterRow filterRow,
            bool fireFilterCellValueChangedEvent )
        {
            return UltraGridFilterRow.ApplyNewFiltersHelper( origColumnFilter, newColumnFilter, filterRow, fireFilterCellValueChangedEvent, null );
        }

        /// <summary>
        /// Helper method to apply new filters and perform other actions.
        /// </summary>
        /// <param name="origColumnFilter"></param>
        /// <param name="newColumnFilter"></param>
        /// <param name="filterRow"></param>
        /// <param name="rows"></param>
        /// <returns></returns>
        public static bool ApplyNewFiltersHelper( ColumnFilter origColumnFilter, ColumnFilter newColumnFilter, 
            UltraGridFilterRow filterRow, RowsCollection rows )
        {
            return UltraGridFilterRow.ApplyNewFiltersHelper( origColumnFilter, newColumnFilter, filterRow, false, rows );
        }

        /// <summary>
        /// Helper method to apply new filters and perform other actions.
        /// </summary>
        /// <param name="origColumnFilter"></param>
        /// <param name="newColumnFilter"></param>
        /// <param name="filterRow"></param>
        /// <param name="fireFilterCellValueChangedEvent"></param>
        /// <param name="rows"></param>
        /// <returns></returns>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public static bool ApplyNewFiltersHelper( ColumnFilter origColumnFilter, ColumnFilter newColumnFilter, 
            UltraGridFilterRow filterRow, bool fireFilterCellValueChangedEvent, RowsCollection rows )
        {
            UltraGridColumn column = origColumnFilter.Column;

            // The FilterCellValueChanged handler can veto the apply; that veto is checked before
            // the equality test, so the event fires even when the filter would not change.
            if ( null != filterRow && fireFilterCellValueChangedEvent )
            {
                bool applyNewFilter = filterRow.FireFilterCellValueChangedHelper( column, true );
                if ( !applyNewFilter )
                    return false;
            }
            
            UltraGridBand band = column.Band;
            UltraGridLayout layout = null != band ? band.Layout : null;
            UltraGridBase grid = null != layout ? layout.Grid : null;

            // An unchanged filter is not applied and no Before/After events fire; the caller then
            // skips its display-text and data-changed updates.
            if ( origColumnFilter.InternalEquals( newColumnFilter ) )
                return false;

            BeforeRowFilterChangedEventArgs e = new BeforeRowFilterChangedEventArgs( newColumnFilter, rows );

            if ( null != grid )
                grid.FireCommonEvent( CommonEventIds.BeforeRowFilterChanged, e );

            // A cancelled BeforeRowFilterChanged leaves the original filter untouched because
            // InitializeFrom has not run yet.
            if ( e.Cancel )
                return false;

            // The original filter object is updated in place rather than replaced, so anything
            // holding a reference to it sees the new conditions.
            origColumnFilter.InitializeFrom( newColumnFilter );

            if ( null != grid )
            {
                // Rows are re-sorted and re-filtered before AfterRowFilterChanged fires, so
                // handlers of that event see the filtered rows; ProcessMode comes from the Before
                // event args and may have been changed by a handler.
                grid.Rows.EnsureSortedAndFilteredHelper( e.ProcessMode, column.Band );

                grid.FireCommonEvent( CommonEventIds.AfterRowFilterChanged, new AfterRowFilterChangedEventArgs( column, origColumnFilter, rows ) );

                RowScrollRegion activeRowScrollRegion = layout.ActiveRowScrollRegion;
                // Scroll adjustment is skipped when there are no visible rows or no scroll bounds.
                if ( null != activeRowScrollRegion && layout.Rows.VisibleRowCount > 0 && 0 != layout.ScrollBounds )
                {
                    // Kept so the region can be restored if jumping to the first visible row does
                    // not leave the last scrollable row visible.
                    UltraGridRow origFirst = activeRowScrollRegion.FirstRow;

                    // Force regenerating the scrolling rows while handling EnsureVisible.
                    activeRowScrollRegion.SetDestroyVisibleRows( );
                    activeRowScrollRegion.RegenerateVisibleRows( );

                    // In case there aren't enough rows to fill the row scroll region to the end, ScrollRowIntoView what the
                    // region will do is it will scroll down, however we want to insert the rows at the top when enough rows
                    // are available to fill up the whole scroll region.
                    //
                    if ( activeRowScrollRegion.IsLastScrollableRowVisible( )
                        && !activeRowScrollRegion.IsFirstScrollableRowVisible( ) )
                    {
                        activeRowScrollRegion.FirstRow = layout.Rows.GetFirstVisibleRow( );
                        activeRowScrollRegion.SetDestroyVisibleRows( );
                        activeRowScrollRegion.RegenerateVisibleRows( false );

                        // If starting at the first visible row no longer shows the last scrollable
                        // row, there are more rows than fit, so the original first row is restored
                        // to avoid jumping the view.
                        if ( !activeRowScrollRegion.IsLastScrollableRowVisible( ) )
                        {
                            activeRowScrollRegion.FirstRow = origFirst;
                            activeRowScrollRegion.SetDestroyVisibleRows( );
                        }
                    }
                }

                // The filter row is scrolled back into view only while it is the active row, so
                // typing in it keeps it visible after the rows above it change.
                if ( null != filterRow && null != activeRowScrollRegion && filterRow.IsActiveRow )
                    activeRowScrollRegion.ScrollRowIntoView( filterRow, false, true );
            }

            return true;
        }
		#endregion ApplyFilters
			
		#region UpdateRowDataChangedHelper

		/// <summary>
		/// Clears the data-changed flag on cells whose filters have been applied; the row itself is
		/// cleared only when no column still has unapplied changes.
		/// </summary>
		private void UpdateRowDataChangedHelper( )
		{
			bool dataChanged = false;
			foreach ( UltraGridColumn col in this.Band.Columns )
			{
				ColumnFilter columnFilter = this.GetColumnFilterIfAllocated( col );
				if ( null != columnFilter )
				{
					if ( columnFilter.filterOperandModifiedSinceLastApply 
						|| columnFilter.filterOperatorModifiedSinceLastApply )
					{
						dataChanged = true;
						// The cell keeps its changed flag, and the row flag stays set, while this
						// column still has pending edits.
						continue;
					}
				}

				UltraGridCell cell = this.GetCellIfAllocated( col );
				if ( null != cell )
					cell.SetDataChanged( false );
			}

			if ( ! dataChanged )
				this.SetDataChanged( false );
		}

		#endregion // UpdateRowDataChangedHelper

		#region GetComparisionOperatorFromOperatorValue

		/// <summary>
		/// A Custom operator has no direct comparison, so the column's default operator is used in
		/// its place.
		/// </summary>
		internal static FilterComparisionOperator GetComparisionOperatorFromOperatorValue( UltraGridColumn column, object operatorValue )
		{
			FilterComparisionOperator retVal = FilterCondition.GetFilterComparisonOperator( operatorValue );

			if ( FilterComparisionOperator.Custom == retVal )
				retVal = column.Layout.GetAssociatedFilterComparisionOperator( column.FilterOperatorDefaultValueResolved );

			return retVal;
		}

		#endregion // GetComparisionOperatorFromOperatorValue

		#region GetOperatorValueAsEnum

		internal FilterComparisionOperator GetOperatorValueAsEnum( UltraGridColumn column )
		{
			return UltraGridFilterRow.GetComparisionOperatorFromOperatorValue( column, this.GetOperatorValue( column ) );
		}

		#endregion // GetOperatorValueAsEnum

		#region GetColumnFilter

		internal ColumnFilter GetColumnFilter( UltraGridColumn column )
		{
			return this.ColumnFilters[column];
		}

		internal ColumnFilter GetColumnFilterIfAllocated( UltraGridColumn column )
		{
			ColumnFiltersCollection filters = this.ColumnFilters;
			if ( !filters.HasColumnFilter( column ) )
				return null;

			return filters[column];
		}

		#endregion // GetColumnFilter

		#region IsOperandEditable

		internal static bool IsOperandEditable( UltraGridColumn column )
		{
			FilterOperandStyle operandStyle = column.FilterOperandStyleResolved;
			return FilterOperandStyle.Disabled != operandStyle &&
				FilterOperandStyle.None != operandStyle;
		}

		#endregion // IsOperandEditable

		#region GetOperatorValueListItem

		internal Infragistics.Win.ValueListItem GetOperatorValueListItem( FilterComparisionOperator filterComparisonOperator )
		{
			int index = -1;

			Infragistics.Win.ValueList operatorValueList = this.Layout.FilterOperatorValueListAll;

			((IValueList)operatorValueList).GetText( filterComparisonOperator, ref index );

			ValueListItem valItem = 
				index >= 0 && index < operatorValueList.ValueListItems.Count
				? operatorValueList.ValueListItems[index]
				: null;

			return valItem;
		}

		#endregion // GetOperatorValueListItem

		#region GetCurrentOperatorImage

		internal object GetCurrentOperatorImage( UltraGridColumn column )
		{
			object operatorValue = this.GetOperatorValue( column );
			object image = null;

			if ( operatorValue is FilterComparisionOperator )
			{
				FilterComparisionOperator filterComparisonOperator = (FilterComparisionOperator) operatorValue;
				Infragistics.Win.ValueListItem vlItem = this.GetOperatorValueListItem( filterComparisonOperator );

				if ( null != vlItem )
					image = vlItem.Appearance.Image;
			}

			return image;
		}

		#endregion // GetCurrentOperatorImage

		#region GetOperatorValue

		/// <summary>
		/// Returns the pending operator while it was modified and not yet applied; otherwise
		/// derives it from the applied conditions.
		/// </summary>
		internal object GetOperatorValue( UltraGridColumn column )
		{
			ColumnFilter columnFilter = this.GetColumnFilterIfAllocated( column );

			object operatorRowOperatorValue = null != columnFilter ? columnFilter.filterRowOperatorValue : null;

			if ( null == columnFilter || !columnFilter.filterOperatorModifiedSinceLastApply )
			{
				FilterConditionsCollection fcs = null != columnFilter ? columnFilter.FilterConditions : null;

				// With no conditions, a stored non-Custom operator is kept; otherwise the column's
				// default operator is shown.
				if ( null == fcs || 0 == fcs.Count )
				{
					operatorRowOperatorValue = operatorRowOperatorValue is FilterComparisionOperator
						&& FilterComparisionOperator.Custom != (FilterComparisionOperator) operatorRowOperatorValue ?
						operatorRowOperatorValue : column.Layout.GetAssociatedFilterComparisionOperator( column.FilterOperatorDefaultValueResolved ); 
				}
				// If the columnfilter has displayTextOverride set, the operator is shown as custom.
				//
				else if ( !string.IsNullOrEmpty( columnFilter.displayTextOverride ) )
				{
					operatorRowOperatorValue = FilterComparisionOperator.Custom;
				}
				else if ( 1 == fcs.Count )
				{
					FilterCondition fc = fcs[0];
					operatorRowOperatorValue = fc.ComparisionOperator;
				}
				else
				{
					operatorRowOperatorValue = FilterComparisionOperator.Custom;
				}
			}

			return operatorRowOperatorValue;
		}

		#endregion // GetOperatorValue

		#region SetOperatorValue

		/// <summary>
		/// Marks the operator as pending; it takes effect only at the next ApplyFilters.
		/// </summary>
		internal void SetOperatorValue( UltraGridColumn column, object val )
		{
			ColumnFilter columnFilter = this.GetColumnFilter( column );

			columnFilter.filterRowOperatorValue = val;
			columnFilter.filterOperatorModifiedSinceLastApply = true;

			this.Cells[column].SetDataChanged( true );
			
			// Force the cell to repaint itself now.
			this.InvalidateCellAllRegions( column, true, true );

			UltraGridCell cellToUpdate = this.GetCellIfAllocated( column );

			// The operator editor is updated only while it is editing this cell, so the displayed
			// value matches the new operator.
			if ( null != cellToUpdate && cellToUpdate.IsInEditMode
				&& column.FilterOperatorEditor.IsInEditMode )
			{
				column.FilterOperatorEditor.Value = val;
			}
		}

		#endregion // SetOperatorValue

		#region GetIdealOpearatorCellHeight

		internal int GetIdealOpearatorCellHeight( UltraGridColumn column )
		{
			int minHeight = this.BandInternal.GetBLOverrideAppearanceFontHeight(
				UltraGridOverride.OverrideAppearanceIndex.FilterOperatorAppearance,
				StyleUtils.Role.FilterOperator, Infragistics.Win.AppStyling.RoleState.Normal );

			UltraGridLayout layout = this.Layout;
			// 18 pixels is used as the button height when there is no layout.
			int minBtnHeight = null != layout 
				? layout.GetIdealOperatorButtonSize( ).Height :
				18;
			// Example: font height 13 with padding 2 gives 17, and an 18-pixel button wins.
			return Math.Max( minBtnHeight, minHeight + 2 * this.BandInternal.CellPaddingResolved );
		}

		#endregion // GetIdealOpearatorCellHeight

		#region GetIdealOperandCellHeight

		internal int GetIdealOperandCellHeight( UltraGridColumn column )
		{
			// The FilterRowAppearance role uses the Row because that
			// was the state that was used in the UIElements collection when the
			// appearance was resolved.
			int fontHeight = Math.Max( 
				this.BandInternal.GetBLOverrideAppearanceFontHeight( UltraGridOverride.OverrideAppearanceIndex.FilterRowAppearance, StyleUtils.Role.Row, Infragistics.Win.AppStyling.RoleState.Disabled ),
				this.BandInternal.GetBLOverrideAppearanceFontHeight( UltraGridOverride.OverrideAppearanceIndex.FilterRowAppearanceActive, StyleUtils.Role.Row, Infragistics.Win.AppStyling.RoleState.Active ) );

			return fontHeight + 2 * this.BandInternal.CellPaddingResolved;
		}

		#endregion // GetIdealOperandCellHeight

		#region GetIdealFilterCellHeight

		/// <summary>
		/// Cell height is the operand height, raised to the clear and operator button heights, plus
		/// the operator cell when it sits above the operand, plus spacing and borders.
		/// </summary>
		internal int GetIdealFilterCellHeight( UltraGridColumn column )
		{
			UltraGridBand band = this.BandInternal;

			int height = this.GetIdealOperandCellHeight( column );

			UltraGridLayout layout = band.Layout;

			if ( column.FilterClearButtonVisibleResolved )
			{
				int btnHeight = null != layout ? layout.GetIdealClearButtonSize().Height :
					System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;

				height = Math.Max( height, btnHeight );
			}

			FilterOperatorLocation location = column.FilterOperatorLocationResolved;
			if ( FilterOperatorLocation.AboveOperand == location )
				height += this.GetIdealOpearatorCellHeight( column );
			else if ( FilterOperatorLocation.WithOperand == location )
			{
				int btnHeight = null != layout 
					? layout.GetIdealOperatorButtonSize( ).Height :
					System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;

				height = Math.Max( height, btnHeight );
			}

			int cellSpacing = band.CellSpacingResolved;
			height += 2 * cellSpacing;

			// Add border thickness.
			//
			Infragistics.Win.UIElementBorderStyle borderStyle = this.BorderStyleCellResolved;
			// Borders are counted twice only when cells are apart or their borders cannot be
			// merged with neighbours.
			if ( cellSpacing > 0 || !band.Layout.CanMergeAdjacentBorders( borderStyle ) )
				height += 2 * band.Layout.GetBorderThickness( borderStyle );			

			return height;
		}

		#endregion // GetIdealFilterCellHeight

		#region FireFilterCellValueChangedHelper

		/// <summary>
		/// Returns the handler's ApplyNewFilter choice, or the passed-in value when there is no
		/// grid.
		/// </summary>
		internal bool FireFilterCellValueChangedHelper( UltraGridColumn column, bool applyNewFilters )
		{
			UltraGridBase grid = this.Layout.Grid;
			if ( null != grid )
			{
				FilterCellValueChangedEventArgs e = new FilterCellValueChangedEventArgs(
					(UltraGridFilterCell)this.Cells[column], applyNewFilters );

				grid.FireCommonEvent( CommonEventIds.FilterCellValueChanged, e, true );
				applyNewFilters = e.ApplyNewFilter;
			}

			return applyNewFilters;
		}

		#endregion // FireFilterCellValueChangedHelper

		#region ClearFilterButtonClickedHelper

		/// <summary>
		/// Clears the operand; the filter is re-applied immediately only when the cell was not
		/// being edited and the column actually had conditions.
		/// </summary>
		internal void ClearFilterButtonClickedHelper( UltraGridColumn column, bool applyNewFilters )
		{
			// Added a bool to find out if the cell was in edit mode.
			//
			UltraGridCell cellInEditMode = this.GetCellIfAllocated( column );
			bool cellWasInEditMode = null != cellInEditMode && cellInEditMode.IsInEditMode;

			this.SetCellValue( column, null );

			ColumnFiltersCollection columnFilters = this.ParentCollection.ColumnFilters;
			// While the cell is in edit mode the cleared value is applied through the normal
			// edit-commit path instead.
			if ( ! cellWasInEditMode && columnFilters.HasColumnFilter( column ) 
				&& columnFilters[column].FilterConditions.Count > 0 )
			{
				applyNewFilters = this.FireFilterCellValueChangedHelper( column, applyNewFilters );
				if ( applyNewFilters )
					this.ApplyFilters( column, false );
			}
		}

		#endregion // ClearFilterButtonClickedHelper

		#region OnFilterClearButtonClicked

		internal void OnFilterClearButtonClicked( UltraGridColumn column )
		{
			// In case of edit cell mode when they click on filter clear buttons,
			// commit the value to the datasource. This is similar to what the 
			// column chooser does.
			//
			if ( null != column )
			{
				UltraGridCell cell = this.Cells[column];

				bool wasInEditMode = null != cell && cell.IsInEditMode;
                // We don't want to clear the filter if the exit is not successful.
                //
				if ( wasInEditMode || this.Layout.ExitEditModeHelper( true, true ) )
				{
					FilterEvaluationTrigger trigger = column.FilterEvaluationTriggerResolved;
					bool applyNewFilters = FilterEvaluationTrigger.OnCellValueChange == trigger ||
						FilterEvaluationTrigger.OnEnterKeyOrLeaveCell == trigger;

					this.ClearFilterButtonClickedHelper( column, applyNewFilters );

					// After clearing, focus goes into the cleared cell so the user can type a new
					// value straight away.
					if ( !wasInEditMode && null != cell && cell.CanEnterEditMode && cell.CanBeModified )
					{
						cell.Activate( );
						if ( cell.IsActiveCell )
							cell.EnterEditMode( );
					}
				}
			}
			else
			{
                // We don't want to clear the filter if the exit is not successful.
                //
				if ( this.Layout.ExitEditModeHelper( true, true ) )
				{
					ColumnFiltersCollection columnFilters = this.ColumnFilters;
                bool filtersRemoved = false;
					for ( int i = 0; i < columnFilters.Count; i++ )
					{
						ColumnFilter columnFilter = columnFilters.HasColumnFilter( i ) ? columnFilters[i] : null;

						if ( null != columnFilter )
						{
							// Each column is cleared without applying; all columns are applied
							// together once below.
							this.ClearFilterButtonClickedHelper( columnFilter.Column, false );

							// HasFilterConditions still reflects the applied filter here because
							// clearing has not been applied yet.
							if ( columnFilter.HasFilterConditions )
							{
								filtersRemoved = true;
							}
						}
					}

					RowsCollection rows = this.GetRowsCollection( );

					UltraGrid grid = null != this.Layout ? this.Layout.Grid as UltraGrid : null;

					// If filters were removed then we should fire the
					// BeforeClearAllFilterButtonClicked event.
					//
					if (null != grid && filtersRemoved)
						grid.FireEvent(GridEventIds.BeforeClearAllFilterButtonClicked, new ClearAllFilterButtonClickedEventArgs(rows));

					this.ApplyFilters();

					if (null != grid && filtersRemoved)
						grid.FireEvent(GridEventIds.AfterClearAllFilterButtonClicked, new ClearAllFilterButtonClickedEventArgs(rows));
				}
			}
		}

		#endregion // OnFilterClearButtonClicked

		#region GetCellTooltip

		internal string GetCellTooltip( UltraGridColumn column )
		{
			object cellValue = this.GetCellValue( column );

			// Return the displayTextOverride if the cell value is a column filter.
			//
			if ( cellValue is ColumnFilter )
			{
				ColumnFilter columnFilter = cellValue as ColumnFilter;
				if ( ! string.IsNullOrEmpty( columnFilter.displayTextOverride ) )
					return columnFilter.displayTextOverride;
			}

			if ( cellValue != null && System.DBNull.Value != cellValue )
			{	
				// The custom placeholder text stands for several conditions, so the tooltip
				// describes the whole column filter.
				if ( cellValue != null && GridUtils.IsSameString( UltraGridBand.FilterCustomText, cellValue.ToString() ) )
					return this.GetColumnFilter( column ).ToString();

				FilterComparisionOperator filterOperator = UltraGridFilterRow.GetComparisionOperatorFromOperatorValue( column, this.GetOperatorValue( column ) );

				StringBuilder outputString = new StringBuilder( );

				FilterCondition.ToString( column, outputString, false, filterOperator, cellValue );

				return outputString.ToString( );
			}

			return null;
		}

		#endregion // GetCellTooltip

		#region HasActiveFilters

		internal bool HasActiveFilters( UltraGridColumn column )
		{
			ColumnFilter columnFilter = this.GetColumnFilterIfAllocated( column );
			return null != columnFilter && columnFilter.HasFilterConditions;
		}

		#endregion // HasActiveFilters

		#region IsFilterCellInputValid

		/// <summary>
		/// Only a concrete comparison operator is validated; a failed pattern check returns the
		/// exception message and false.
		/// </summary>
		internal bool IsFilterCellInputValid( UltraGridColumn column, object operandVal, out string errorMessage )
		{
			errorMessage = null;

			object op = this.GetOperatorValue( column );

			if ( op is FilterComparisionOperator )
			{
				FilterComparisionOperator filteroper = (FilterComparisionOperator) op;

				try
				{
					FilterCondition.ValidateSearchPattern( filteroper, operandVal );
				}				
				catch ( Exception e )
				{
					errorMessage = e.Message;
					return false;
				}
			}

			return true;
		}

		#endregion // IsFilterCellInputValid

		#region RowSelectorHasClearButton

		internal bool RowSelectorHasClearButton
		{
			get
			{
				FilterClearButtonLocation location = this.BandInternal.FilterClearButtonLocationResolved;
				return FilterClearButtonLocation.Row == location || FilterClearButtonLocation.RowAndCell == location;
			}
		}

		#endregion //RowSelectorHasClearButton

		#region GetRowsCollection

		// Only consider the SiblingRowsOnly row filter mode.
		//
		private RowsCollection GetRowsCollection( )
		{
			// Child row collections filter as a unit only in SiblingRowsOnly mode; otherwise null
			// is returned and the events get no rows collection.
			if ( ! this.ParentCollection.IsRootRowsCollection 
				&& this.Band.RowFilterModeResolved != RowFilterMode.SiblingRowsOnly )
				return null;

			return this.ParentCollection;
		}

		#endregion // GetRowsCollection

		#region GetResolvedCellActivation
		internal override Activation GetResolvedCellActivation( UltraGridColumn column )
		{					
			if ( !UltraGridFilterRow.IsOperandEditable( column ) )
			{
				return Activation.Disabled;
			}
			else
			{
				return Activation.AllowEdit;
			}
		}
		#endregion // GetResolvedCellActivation
		#region GetCellValue

		/// <summary>
		/// Returns the value of a specific cell
		/// </summary>
		/// <param name="column">column whose cell value to return</param>
		/// <returns>cell value</returns>
		public override object GetCellValue( UltraGridColumn column )
		{
			// A pending operand wins; if none was typed but the operand was modified, null is
			// returned so the cell shows as cleared.
			ColumnFilter columnFilter = this.GetColumnFilterIfAllocated( column );
			object value = null != columnFilter ? columnFilter.filterRowOperandValue : null;

			if (null == value )
			{				
				if ( null == columnFilter || ! columnFilter.filterOperandModifiedSinceLastApply )
				{
					FilterConditionsCollection fcs = null != columnFilter ? columnFilter.FilterConditions : null;

					// No conditions show as DBNull, one shows its compare value, and several show
					// the custom placeholder text.
					if ( null == fcs || 0 == fcs.Count )
					{
						value = System.DBNull.Value;
					}
					// If the columnfilter has displayTextOverride set, the column filter itself
					// is the cell value.
					//
					else if ( ! string.IsNullOrEmpty( columnFilter.displayTextOverride ) )
					{
						value = columnFilter;
					}
					else if ( 1 == fcs.Count )
					{
						FilterCondition condition = fcs[0];
						value = condition.CompareValue;
					}
					else
					{
						value = UltraGridBand.FilterCustomText;
					}
				}
			}

			return value;
		}

		#endregion // GetCellValue


		#region SetCellValue
		internal override bool SetCellValue( UltraGridColumn column, object val, bool suppressErrorMessagePrompt, 
			bool throwExceptionOnError )
		{
			ColumnFilter columnFilter = this.GetColumnFilter( column );

			// Marks the operand as pending; it takes effect only at the next ApplyFilters.
			columnFilter.filterRowOperandValue = val;
			columnFilter.filterOperandModifiedSinceLastApply = true;

			this.Cells[column].SetDataChanged( true );

			// Force the cell to repaint itself now.
			this.InvalidateCellAllRegions( column, true, true );

			UltraGridCell cellToUpdate = this.GetCellIfAllocated( column );

            // Sync the value of the editor.
            //
            if ( null != cellToUpdate && !cellToUpdate.InCommitEditValue
                && cellToUpdate.IsInEditMode
                && column.FilterOperandEditor.IsInEditMode )
            {
                column.FilterOperandEditor.Value = val;
            }

            return true;
        }
		#endregion //SetCellValue

		#region BorderStyleResolved

        /// <summary>
        /// Returns the border style that is or will be used when rendering the row as dictated by 
        /// the values of the <see cref="UltraGridOverride.BorderStyleFilterRow"/> and the 
        /// <see cref="UltraGridLayout.OverrideBorderStyle"/> properties
        /// </summary>
		internal override Infragistics.Win.UIElementBorderStyle BorderStyleResolved
		{
			get
			{
                return this.BandInternal.BorderStyleFilterRowResolved;
			}
		}
		#endregion //BorderStyleResolved
		
		#region BorderStyleCellResolved

		/// <summary>
		/// Returns the border style that is or will be used when rendering cells as dictated by the
		/// values of the <see cref="UltraGridOverride.BorderStyleFilterCell"/> and <see cref="UltraGridLayout.OverrideBorderStyle"/>
		/// properties.
		/// </summary>		
		public override Infragistics.Win.UIElementBorderStyle BorderStyleCellResolved
		{
			get
			{
                return this.BandInternal.BorderStyleFilterCellResolved;
			}
		}
		#endregion //BorderStyleCellResolved

		#region AutoPreviewHeight
		/// <summary>
		/// The height in pixels used for the <see cref="AutoPreview"/> area. This area is displayed immediately after the row connector region.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines the height of the <see cref="AutoPreview"/> display area. To determine whether the row will display the AutoPreview display area you can call the GetRequestedUI method of the passed in <see cref="UltraGridBand"/> and pass a value of RowUIType.AutoPreviewUI as the parameter.</p>
		/// </remarks>
		/// <seealso cref="AutoPreview"/>
		/// <seealso cref="AutoPreviewField"/>
		/// <seealso cref="UltraGridBand.GetRequestedUI"/>
		/// <seealso cref="UltraGridBand.GetRequestedUI"/>
		public override int AutoPreviewHeight
		{
			get
			{
					return 0;
			}
		}
		#endregion //AutoPreviewHeight
		#region IsFilterRow

		/// <summary>
		/// Determines whether the row is a <see cref="FilterRow"/>.
		/// </summary>
		/// <value>This property will always return true for a <see cref="FilterRow"/></value>
		/// <seealso cref="UltraGridSpecialRowBase.IsFilterRow"/>
		/// <seealso cref="UltraGridRow.IsSummaryRow"/>
		/// <seealso cref="UltraGridRow.IsGroupByRow"/>
		/// <seealso cref="UltraGridRow.IsDataRow"/>
		public override bool IsFilterRow									   
		{
			get
			{                
				return true;
			}
		}
		#endregion //IsFilterRow

		#region CreateCell		
		internal override UltraGridCell CreateCell( UltraGridColumn column )
		{
			return new UltraGridFilterCell( this.Cells, column );
		}
		#endregion CreateCell
		#region IsUIElementCompatible
		internal override bool IsUIElementCompatible( Infragistics.Win.UIElement parent, Infragistics.Win.UIElement elem )
		{
			return elem is FilterRowUIElement;
		}
		#endregion IsUIElementCompatible

		#region HasSameContext
		internal override bool HasSameContext( Infragistics.Win.UIElement parent, Infragistics.Win.UIElement elem )
		{
			FilterRowUIElement elem1 = elem as FilterRowUIElement;
			return null != elem1 && this == elem1.contextRow;
		}
		#endregion HasSameContext


		#region RowSelectorExtentResolved
		internal override int RowSelectorExtentResolved
		{
			get
			{
				int extent = this.BandInternal.RowSelectorExtent;

				System.Drawing.Rectangle rect = Rectangle.Empty;
				this.AdjustUIElementRect( ref rect );
				extent += rect.Width;

				return extent;
			}
		}
		#endregion // RowSelectorExtentResolved
		
		#region AdjustUIElementRect

		internal override void AdjustUIElementRect(ref Rectangle elemRect)
		{
			// In a single-band group-by view the filter row is indented like the group-by rows.
			if ( this.ParentCollection.IsGroupByRows && ! this.Layout.ViewStyleImpl.IsMultiBandDisplay )
			{
				int groupByRowIndent = this.BandInternal.CalcGroupByRowIndent( this.ParentCollection );
				elemRect.X += groupByRowIndent;
				elemRect.Width -= groupByRowIndent;
			}
		}

		#endregion // AdjustUIElementRect

		#region CreateRowUIElement

		internal override UIElement CreateRowUIElement(UIElement parent)
		{
			return new FilterRowUIElement(parent);
		}

		#endregion // CreateRowUIElement

		#region InitializeUIElement
		internal override void InitializeUIElement(UIElement elem)
		{
			FilterRowUIElement fre = (FilterRowUIElement)elem;

			fre.InitializeRow(this);

		} 
		#endregion InitializeUIElement

		#region GetEditorOwnerInfo

		internal override GridEmbeddableEditorOwnerInfoBase GetEditorOwnerInfo( UltraGridColumn column )
		{
			return column.FilterOperandEditorOwnerInfo;
		}

		#endregion // GetEditorOwnerInfo

		#region GetEditorResolved

		/// <summary>
		/// Overridden. Returns the editor that is or will be used to edit the data associated with the specified column.
		/// </summary>
		/// <remarks>
		/// <p class="body">The GetEditor procedure is used to acquire the editor object that will be used for editing the passed in column. If you use all the grids default values for the column the editor returned might not be the editor used while editing. For example, once a cell is selected the exact editor used will be determined by ValueList attribute of that cell and ValueLists try to find a suitable value editor based on the comparer of the associated List object; consequently, for maximum reflection of editor used it is recommended that this method be used after a cell is selected. The GetEditor method not only provides the Editor object for a column on the grid therefore it is also possible to use this methodology to set properties for the default editors such as the DefaultCheckEditor object.</p>
		/// <p class="body">The following example shows how we would retrieve the editor being used to edit the data in a cell in the first column.</p>
		/// <p class="body">VB.NET Example:</p>
		/// <p class="code">Dim TestEditor as Infragistics.Win.EmbeddableEditorBase = Me.UltraGrid1.DisplayLayout.Bands(0).Columns(0).GetEditor</p>
		/// </remarks>
		/// <param name="column">Column for which you want to retrieve an editor.</param>
		/// <seealso cref="UltraGridColumn.Editor"/>
		/// <seealso cref="UltraGridColumn.ShowCheckBoxes"/>
		/// <seealso cref="UltraGridBase.DefaultCheckEditor"/>
		/// <seealso cref="UltraGridLayout.DefaultCheckEditor"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public override Infragistics.Win.EmbeddableEditorBase GetEditorResolved( UltraGridColumn column )
		{
			UltraGridCell cellToUpdate = this.GetCellIfAllocated( column );

			if ( null != cellToUpdate )
				return cellToUpdate.EditorResolved;

			return column.FilterOperandEditor;
		}

		#endregion // GetEditorResolved
		
		#region GetValueListResolved

		/// <summary>
		/// Returns the resolved ValueList associated with the specified column.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method returns the <see cref="IValueList"/> that is associated with the column by calling the GetValueList method on the column.</p> 
		/// </remarks>
		/// <param name="column">Column for whom you want to retrieve the associated <see cref="IValueList"/>.</param>
		/// <returns>A resolved ValueList associated with the specified column.</returns>
		/// <seealso cref="UltraGridBand.ValueLists"/>
		/// <seealso cref="UltraGridColumn.ValueList"/>
		/// <seealso cref="UltraGridLayout.ValueLists"/>
		/// <seealso cref="UltraGridRow.GetCellValueList"/>
		/// <seealso cref="ValueList"/>
		/// <seealso cref="UltraGridColumn.GetValueList"/>
		public override IValueList GetValueListResolved( UltraGridColumn column )
		{
			UltraGridCell cell = this.GetCellIfAllocated( column );

			if ( null != cell && null != cell.ValueList )
				return cell.ValueList;

			// Use the FilterOperandStyle property instead.
			//
            if (FilterOperandStyle.UseColumnEditor == column.FilterOperandStyleResolved)
            {
                return column.ValueList;
            }

			UltraGridBase grid = this.Layout.Grid;
			if ( null != grid )
				return grid.FilterDropDown;

			return null;
		}

		#endregion // GetValueListResolved

		#region OnActiveStateChanged

		internal override void OnActiveStateChanged( bool activated )
		{
			base.OnActiveStateChanged( activated );

			// Don't apply filters when we are being disposed.
			//
			if ( ! activated && ! this.Disposed )
			{
				foreach ( UltraGridColumn column in this.Band.Columns )
				{
					FilterEvaluationTrigger trigger = column.FilterEvaluationTriggerResolved;
					// ApplyFilters covers all columns, so it can run once per matching column;
					// later runs find nothing modified and return early.
					if ( FilterEvaluationTrigger.OnLeaveRow == trigger ||
						FilterEvaluationTrigger.OnEnterKeyOrLeaveRow == trigger )
						this.ApplyFilters( );
				}
			}
		}

		#endregion // OnActiveStateChanged

		#region FixedResolvedLocation

		internal override Infragistics.Win.UltraWinGrid.FixedRowStyle FixedResolvedLocation
		{
			get
			{
				if ( !this.ParentCollection.SupportsFixedRows )
					return FixedRowStyle.Default;
				
				return FixedRowStyle.Top;
			}
		}

		#endregion // FixedResolvedLocation

		#region HasSpecialRowSeparatorBefore
		internal override bool HasSpecialRowSeparatorBefore 
		{
			get
			{
				return false;
			}
		}
		#endregion // HasSpecialRowSeparatorBefore

		#region HasSpecialRowSeparatorAfter
		internal override bool HasSpecialRowSeparatorAfter 
		{
			get
			{
				return 0 != ( (int) Infragistics.Win.UltraWinGrid.SpecialRowSeparator.FilterRow & 
					(int) this.BandInternal.GetSpecialRowSeparatorResolved( this ) );
			}
		}
		#endregion // HasSpecialRowSeparatorAfter

		#region RowSpacingBeforeResolvedBase
		internal override int RowSpacingBeforeResolvedBase
		{
			get
			{
				int spacingBefore = this.RowSpacingBefore;
				if ( spacingBefore < 0 )
					spacingBefore = this.BandInternal.FilterRowSpacingBeforeDefault;

				return spacingBefore;
			}
		}
		#endregion // RowSpacingBeforeResolvedBase

		#region RowSpacingAfterResolvedBase
		internal override int RowSpacingAfterResolvedBase
		{
			get
			{
				int spacingAfter = this.RowSpacingAfter;
				if ( spacingAfter < 0 )
					spacingAfter = this.BandInternal.FilterRowSpacingAfterDefault;

				return spacingAfter;
			}
		}
		#endregion // RowSpacingAfterResolvedBase

		#region Hidden

		/// <summary>
		/// Row is hidden.
		/// </summary>
		public override bool Hidden
		{
			get
			{
				// The filter row also hides when the band does not use a filter row UI or when no
				// column allows filtering.
				if ( base.Hidden )
					return true;

				// If the filtering is disallowed through the band (may be per column), then hide
				// the filter row. Filtering can be disallowed two ways:
				//		1. If all the columns disable filtering.
				//		2. If the band hides the filter row or filters row is not the way in which
				//		   the row filtering is done.
				if ( this.BandInternal.FilterUITypeResolved != FilterUIType.FilterRow )
					return true;

				if ( this.BandInternal.AllColumnsDisallowFilteringResolved )
					return true;				

				return false;
			}
		}

		internal static bool GetHiddenHelper( UltraGridFilterRow filterRow, UltraGridBand band )
		{
			if ( null == filterRow )
				return band.AllColumnsDisallowFilteringResolved;

			return filterRow.Hidden;
		}

		#endregion // Hidden

		#region AllColumnsDisallowFilteringHelper

		internal static bool AllColumnsDisallowFilteringHelper( UltraGridBand band )
		{
			// Filtering is disallowed for the band if all the columns disable filtering.
			ColumnsCollection cols = band.Columns;
			int count = cols.Count;
			// A band with no columns does not count as disallowing filtering; one column that
			// allows it stops the loop.
			bool result = 0 < count;
			for ( int i = 0; result && i < count; i++ )
			{
				UltraGridColumn col = cols[ i ];

				result = FilterOperandStyle.None == col.FilterOperandStyleResolved
					|| DefaultableBoolean.False == col.AllowRowFilteringResolved;
			}

			return result;
		}

		#endregion // AllColumnsDisallowFilteringHelper

		#region RowPromptResolved

		internal override string RowPromptResolved
		{
			get
			{
				string filterRowPrompt = this.BandInternal.FilterRowPromptResolved;
				// The prompt shows only while the row has no filters.
				if ( null != filterRowPrompt && 0 != filterRowPrompt.Length && !this.HasFilters )
					return filterRowPrompt;

				return null;
			}
		}

		#endregion // RowPromptResolved

		#region IsCellHidden

		internal override bool IsCellHidden( UltraGridColumn column )
		{
			UltraGridCell cell = this.GetCellIfAllocated( column );

			if ( null == cell )
			{
				// If FilterOperandStyle is None for the column, then don't create a new FilterCell instance.
				// Just return true.
				//
				return FilterOperandStyle.None == column.FilterOperandStyleResolved;
			}

			return cell.Hidden;
		}

		#endregion // IsCellHidden

		#region BaseHeight
		internal override int BaseHeight { get { 

			int height = 0;

			if (this.BandInternal.UseRowLayoutResolved)
			{				
				height = this.RowAutoSizeLayoutManagerHolder.RowLayoutPreferredSize.Height;              
			}
			else
			{
				for ( int i = 0; i < this.BandInternal.Columns.Count; i++ )
				{
					UltraGridColumn col = this.BandInternal.Columns[ i ];
					height = Math.Max( height, this.GetIdealFilterCellHeight( col ) );
				}
			}

			// Row borders are added on top of the tallest cell, but never less than the base
			// height.
			height += 2 * this.Layout.GetBorderThickness( this.BorderStyleResolved );

			// We may have to take the label height into account.
			//
			height = Math.Max( height, base.BaseHeight );

			return height;

		} }
		#endregion //BaseHeight

		#region LayoutManager

		internal override LayoutManagerBase LayoutManager
		{

			get
			{
				return this.RowAutoSizeLayoutManagerHolder.RowLayoutManager;
			}
		}

		#endregion // LayoutManager

        #region IsCard

        /// <summary>
        /// Gets a value indicating whether this is a data row in card view style.
        /// </summary>        
        /// <seealso cref="UltraGridRow.IsDataRow"/>
        /// <seealso cref="UltraGridRow.IsSummaryRow"/>
        /// <seealso cref="UltraGridRow.IsGroupByRow"/>		
        /// <seealso cref="UltraGridRow.IsFilterRow"/>
        public override bool IsCard
        {
            get
            {
                return false;
            }
        }

        #endregion // IsCard	
	}

	#region FilterRowUIElement

	/// <summary>
	/// UIElement for the Filter rows.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// <b>FilterRowUIElement</b> provides a user interface element used for rendering UltraGridFilterRow. <see cref="FilterRow"/> objects display and managed filters for columns. FilterRowUIElement is a part of the User Interface element tree and is supplied by the grid's internals. It is immaterial to the user.
	/// </p>
	/// </remarks>
	public class FilterRowUIElement : RowUIElementBase
	{
        #region Constructor

        /// <summary>
        /// Constructor of public FilterRowUIElement. Instantiates a public FilterRowUIElement object.
        /// </summary>
        /// <param name="parent">Should be the RowsUIElement or GroupByRowConnectorUIElement.</param>
		public FilterRowUIElement( Infragistics.Win.UIElement parent) : base( parent ) 
		{
		}

		#endregion Constructor
		
		#region FilterRow

		/// <summary>
		/// The FilterRow for which this is a UI element.
		/// </summary>
		public UltraGridFilterRow FilterRow
		{
			get 
			{ 
				return (UltraGridFilterRow)this.Row;			
			}
		}
		#endregion // FilterRow

		#region CreateRowCellAreaUIElement

		/// <summary>
		/// Lazy creates the UI element for the area of the row containing the cells.
		/// </summary>
		/// <param name="oldElems"></param>
		/// <returns></returns>
		protected override RowCellAreaUIElementBase CreateRowCellAreaUIElement(Infragistics.Win.UIElementsCollection oldElems)
		{
			FilterRowCellAreaUIElement uie = (FilterRowCellAreaUIElement)UIElement.ExtractExistingElement( (ArrayList) oldElems, typeof( FilterRowCellAreaUIElement ), true );

			if ( null == uie )
				uie = new FilterRowCellAreaUIElement( this );

			return uie;
		} 
		#endregion CreateRowCellAreaUIElement

		#region CreateRowSelectorUIElement
		/// <summary>
		/// Lazy creates the UI element for the row selector.
		/// </summary>
		/// <param name="oldElems"></param>
		/// <returns></returns>
		protected override RowSelectorUIElementBase CreateRowSelectorUIElement(Infragistics.Win.UIElementsCollection oldElems)
		{
			FilterRowSelectorUIElement uie = (FilterRowSelectorUIElement)UIElement.ExtractExistingElement( (ArrayList) oldElems, typeof( FilterRowSelectorUIElement ), true );

			if ( null == uie )
				uie = new FilterRowSelectorUIElement( this );

			return uie;
		} 
		#endregion CreateRowSelectorUIElement

		#region CreatePreRowAreaUIElement

		/// <summary>
		/// Lazy creates the element for the area in the row that may appear before the main row.
		/// </summary>
		/// <param name="oldElems"></param>
		/// <returns></returns>
		protected override PreRowAreaUIElement CreatePreRowAreaUIElement(Infragistics.Win.UIElementsCollection oldElems)
		{
			PreRowAreaUIElement uie = (PreRowAreaUIElement)UIElement.ExtractExistingElement( (ArrayList) oldElems, typeof( PreRowAreaUIElement ), true);

			if ( null == uie )
			{
				uie = new PreRowAreaUIElement( this );
			}

			return uie;
		}
		#endregion CreatePreRowAreaUIElement
	}

	#endregion	FilterRowUIElement

	#region FilterRowSelectorUIElement

	/// <summary>
	/// UI Element for the Filter row row selector.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// <b>FilterRowSelectorUIElement</b> provides a user interface element used for rendering row selectors for FilterRow objects. FilterRowSelectorUIElement is a part of the User Interface element tree and is supplied by the grid's internals. It is immaterial to the user.
	/// </p>
	/// </remarks>
	public class FilterRowSelectorUIElement : RowSelectorUIElementBase
	{
		internal FilterRowSelectorUIElement(Infragistics.Win.UIElement parent) : base(parent)
		{
		}
		
		#region FilterRow

		/// <summary>
		/// The FilterRow for which this is a row selector UI element
		/// </summary>
		public UltraGridFilterRow FilterRow
		{
			get 
			{ 
				return (UltraGridFilterRow)this.Row;			
			}
		}
		#endregion // FilterRow
		
		#region BorderStyle

		/// <summary>
		/// The border style of this UIElement. Defaults to the BorderStyle of the Row.
		/// </summary>
		/// <value>
		/// <p class="body">
		/// You can override this property, return a different border style, and the correct border will be drawn automatically when the element is rendered.
		/// </p></value>
		/// <seealso cref="UIElement.BorderSides"/>
		public override UIElementBorderStyle BorderStyle 
		{ 			
			get
			{
				UltraGridFilterRow row = this.FilterRow;

				// If the clear button is shown on the row selector, we want no border around the row selector
                if ( row.RowSelectorHasClearButton )
					return UIElementBorderStyle.None;

				return row.BandInternal.BorderStyleFilterRowSelectorResolved;
			}
		} 
		#endregion // BorderStyle

		#region HeaderStyle

		/// <summary>
		/// The header style of the row selector.
		/// </summary>
		protected override Win.HeaderStyle HeaderStyle
		{
			get
			{
				if ( this.FilterRow.RowSelectorHasClearButton )
					return Win.HeaderStyle.Standard;

				return base.HeaderStyle;
			}
		}

		#endregion // HeaderStyle
	        
		#region PositionChildElements

		// The clear button appears in the row selector.
		//
		/// <summary>
		/// Positions the child elements of the element. Derived classes may override this method.
		/// </summary>
		protected override void PositionChildElements( )
		{
			UltraGridFilterRow filterRow = this.FilterRow;

			// An existing clear button is reused across layouts before the children are cleared.
			FilterClearButtonUIElement buttonElement = (FilterClearButtonUIElement)UIElement.ExtractExistingElement( (ArrayList) childElementsCollection, typeof( FilterClearButtonUIElement ), true );

			if ( null != childElementsCollection )
				childElementsCollection.Clear( );

			Rectangle rect = this.RectInsideBorders;

			if ( filterRow.RowSelectorHasClearButton )
			{
				if ( null == buttonElement )
					buttonElement = new FilterClearButtonUIElement( this );

				buttonElement.Rect = rect;
				this.ChildElements.Add( buttonElement );
			}

			// The row indicator icon gets the whole inner rectangle, the same as the clear button.
			this.rowIndicatorIconRect = rect;
		}

		#endregion // PositionChildElements
	}

	#endregion FilterRowSelectorUIElement
}
