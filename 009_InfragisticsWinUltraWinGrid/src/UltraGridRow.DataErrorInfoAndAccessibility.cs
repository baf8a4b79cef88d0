using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Drawing.Drawing2D;
using System.Security.Permissions;
using System.Security;
using System.Security.Cryptography;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Layout;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Use this class to instantiate DataRow objects.
	/// </summary>
	/// <remarks>
	/// <p class="body">The UltraGridRow object is used to instantiate a Row within an UltraGrid control. UltraGridRow instances are all contained within a RowsCollection and can be accessed  by either index or primary key value. The RowsCollection is defined by the Row property of a UltraGridBase.</p>
	/// <p class="note"><b>Note: </b>Most of the members provided by the UltraGridRow class are used by the UltraWinGrid; they are not meant to be manipulated programmatically.</p>
	/// </remarks>
	public partial class UltraGridRow : ActivateableGridItemBase,
		Infragistics.Win.IUIElementTextProvider,
		Infragistics.Win.IUIElementProvider,
		Infragistics.Shared.ISparseArrayMultiItem
	{
		#region UltraGridRow

		#region Public Properties

        #region GetGrid

        /// <summary>
        /// Walks from the row to its band, then to the layout, and returns null if either link is
        /// missing, so callers get null rather than an exception on a detached row.
        /// </summary>
        private UltraGridBase GetGrid()
        {
            UltraGridBand band = this.Band;

            if (Infragistics.Shared.NullHelpers.IsNull(band))
                return null;

            UltraGridLayout layout = band.Layout;
            
            if (Infragistics.Shared.NullHelpers.IsNull(layout))
                return null;

            return layout.Grid;

        }

        #endregion // GetGrid

        #region GetCellSizeResolved

        /// <summary>
        /// Retrieves resolved size of a cell.
        /// </summary>
        public System.Drawing.Size GetCellSizeResolved(UltraGridColumn column)
        {
            // Width always comes from the column; only the height is worked out per row below.
            System.Drawing.Size cellSize = column.CellSizeResolved;

            UltraGridBand band = this.Band;

            if (band.UseRowLayout)
            {				
				// In row layout mode, RowDims holds cumulative row-edge offsets inside the row's
				// cell area, so a cell's height is the offset at its end edge minus the offset at
				// its start edge.
				Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection dimensions = this.GetLayoutItemDimensions();

                int[] rowDims = dimensions.RowDims;
                RowLayoutColumnInfo colInfo = column.RowLayoutColumnInfo;
                int originY = colInfo.OriginY;
                int endY =  ( colInfo.OriginY + colInfo.SpanY );
                // For example, OriginY 1 and SpanY 2 read edges 1 and 3: with RowDims {0, 20, 35,
                // 60} the height is 60 - 20 = 40.
                cellSize.Height = rowDims[ endY ] - rowDims[ originY ];
            }

            else if ( band.Groups.Count > 0 )
                cellSize.Height = this.Height / band.LevelCount;
            else
                cellSize.Height = this.Height;

            return cellSize;
        }

        #endregion // GetCellSizeResolved

        #region GetLayoutItemDimensions

        /// <summary>
        /// Sizes the layout to the band's row cell area width and this row's height, so the
        /// dimensions reflect this row and not a template row.
        /// </summary>
        private Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection GetLayoutItemDimensions()
        {
            UltraGridBand band = this.Band;

            int iWidth = band.GetExtent( BandOrigin.RowCellArea );
            int iHeight = this.Height;
            System.Drawing.Size size = new Size( iWidth, iHeight );
            
            // Returns null when the row's layout manager is not a GridBagLayoutManager.
            GridBagLayoutManager layoutManager = this.LayoutManager as GridBagLayoutManager;

            if (Infragistics.Shared.NullHelpers.IsNotNull( layoutManager ) )
				return layoutManager.GetLayoutItemDimensions( new LayoutContainerCalcSize( size ), null );
            
			else
                return null;
        }

        #endregion // GetLayoutItemDimensions

        #region IsAlternateEmptyRow

        /// <summary>
        /// The base row is never an alternate empty row, and the setter ignores the value;
        /// subclasses can override both.
        /// </summary>
        internal virtual bool IsAlternateEmptyRow
        {
            get
            {
                return false;
            }

            set
            {
            }
        }

        #endregion //IsAlternateEmptyRow

        #region DataErrorInfo

        /// <summary>
		/// Provides access to the error information of the row. 
		/// </summary>
		public UltraGridRowDataErrorInfo DataErrorInfo
		{
			get
			{
				// Created lazily on first access, so rows that never touch error info don't
				// allocate one.
				if (Infragistics.Shared.NullHelpers.IsNull(this.dataErrorInfo))
				{
					this.dataErrorInfo = new UltraGridRowDataErrorInfo(this);
					// The handler is subscribed once, at creation, so row and column error changes
					// made through this object are passed up through the row's sub-object
					// notifications.
					this.dataErrorInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.dataErrorInfo;
			}
		}

		/// <summary>
		/// Provides access to the resolved error information of the row. 
		/// </summary>
		public ResolvedUltraGridRowDataErrorInfo DataErrorInfoResolved
		{
			get
			{
				// The resolved wrapper holds no state of its own and reads the current values on
				// each call, so creating it once is enough.
				if (Infragistics.Shared.NullHelpers.IsNull(this.resolvedUltraGridRowDataErrorInfo))
					this.resolvedUltraGridRowDataErrorInfo = new ResolvedUltraGridRowDataErrorInfo(this);
			
				return this.resolvedUltraGridRowDataErrorInfo;
			}
		}

		/// <summary>
		/// Checks the field directly so the DataErrorInfo getter doesn't allocate an instance just
		/// to answer the question.
		/// </summary>
		internal bool HasDataErrorInfo
		{
			get
			{
				return NullHelpers.IsNotNull(this.dataErrorInfo);
			}
		}

		#endregion //DataErrorInfo

		#region StartsNewPrintedPage

		/// <summary>
		/// When set to true this row will start a new printed page.
		/// </summary>
		public bool StartsNewPrintedPage
		{
			get;
			set;
		}

		#endregion // StartsNewPrintedPage

		#endregion // Public Properties

		#region Private FireBeforeSelectionChangeForRowAboutToBeDeleted
		
		/// <summary>
		/// Must run before the row is removed, while it can still be found in the selection. The
		/// return value records whether it was selected and must be passed to
		/// FireAfterSelectionChangeForRowThatWasDeleted.
		/// </summary>
		private bool FireBeforeSelectionChangeForRowAboutToBeDeleted( UltraGrid grid )
		{
			// Checking HasSelectedBeenAllocated first avoids forcing the grid's Selected
			// collection into existence just to test membership.
			bool rowIsSelected = grid != null &&
				grid.HasSelectedBeenAllocated &&
				grid.Selected.Rows != null &&
				grid.Selected.Rows.Contains( this );

			if ( rowIsSelected )
			{
				// Use a selection strategy if one is returned
				//
				Infragistics.Win.ISelectionStrategy strategyRow    = ((ISelectionStrategyProvider)this.Band).SelectionStrategyRow;
				
				// Falls back to single-select semantics when the band supplies no row strategy.
				bool isSingleSelect = true;
				
				if ( strategyRow != null )    
					isSingleSelect = strategyRow.IsSingleSelect;

				// Computes the selection as it would be without this row, so BeforeSelectChange
				// handlers see the selection that results from the deletion.
				Selected newSelection = grid.CalcNewSelection( this, isSingleSelect, false );

				BeforeSelectChangeEventArgs e = new BeforeSelectChangeEventArgs( typeof ( UltraGridRow ), newSelection );

				grid.FireEvent( GridEventIds.BeforeSelectChange, e );
			}

			return rowIsSelected;
		}

		#endregion //Private FireBeforeSelectionChangeForRowAboutToBeDeleted

		#region Private FireAfterSelectionChangeForRowThatWasDeleted

		/// <summary>
		/// Removes the row from the selection and raises AfterSelectChange only when the matching
		/// "before" call reported the row as selected, so the two events are always raised as a
		/// pair.
		/// </summary>
		private void FireAfterSelectionChangeForRowThatWasDeleted( UltraGrid grid, bool isSelected )
		{
			if ( isSelected )
			{
				grid.Selected.Rows.Remove( this );
				grid.FireEvent( GridEventIds.AfterSelectChange, new AfterSelectChangeEventArgs( typeof( UltraGridRow ) ) );
			}
		}
		#endregion //Private FireAfterSelectionChangeForRowThatWasDeleted

		#region IsPlaceHolderRow
		/// <summary>
		/// Indicates whether the Row is a place holder row such as AddNewRow
		/// </summary>
		public virtual bool IsPlaceHolderRow
		{
			get
			{
				return false;
			}
		}
		#endregion //IsPlaceHolderRow

		#region UltraGridRowDataErrorInfo

		/// <summary>
		/// Provides access to the error information of a row.
		/// </summary>
		public class UltraGridRowDataErrorInfo : SubObjectBase, System.ComponentModel.IDataErrorInfo
		{
			/// <summary>
			/// Holds errors set explicitly on the grid row. Column errors are keyed by column
			/// object, and the recorded columns version tells whether entries for removed columns
			/// need pruning.
			/// </summary>
			UltraGridRow row;
			Dictionary<UltraGridColumn, string> columnErrors;
			int columnsCollectionVersion;
			string rowError = string.Empty;

			internal UltraGridRowDataErrorInfo(UltraGridRow row)
			{
				this.row = row;
			}

			private Dictionary<UltraGridColumn, string> ColumnErrors
			{
				get
				{
					// Created on first write. Read paths check the field for null instead, so
					// reading never allocates the dictionary.
					if (this.columnErrors == null)
						this.columnErrors = new Dictionary<UltraGridColumn, string>();

					return this.columnErrors;
				}
			}

			private bool HasErrors
			{
				get
				{
					// A row-level error settles the answer without touching the column dictionary.
					if (string.IsNullOrEmpty(this.RowError) == false)
						return true;

					if (this.columnErrors == null || this.columnErrors.Count == 0)
						return false;

					// Prunes errors for columns no longer in the band before scanning, so a
					// removed column's error doesn't count.
					this.SynchronizeWithColumnsCollection();

					foreach (UltraGridColumn column in this.columnErrors.Keys)
					{
						string error = this.ColumnErrors[column];

						if (string.IsNullOrEmpty(error) == false)
							return true;
					}

					return false;
				}
			}

			/// <summary>
			/// Gets or sets an error message indicating what is wrong with an entire row. 
			/// </summary>
			public string RowError
			{
				get
				{
					return this.rowError;
				}
				set
				{
					// Ordinal, case-sensitive comparison: an identical value raises no change
					// notification, but a change in letter case alone does.
					if (string.Compare(this.rowError, value, false) == 0)
						return;

					this.rowError = value;

					this.NotifyPropChange(PropertyIds.DataErrorInfoRowError);
				}
			}

			/// <summary>
			/// Resets <b>RowError</b> to an empty string. 
			/// </summary>
			public void ResetRowError()
			{
				this.RowError = string.Empty;
			}

			/// <summary>
			/// Drops errors whose columns have left the band. The work is skipped while the band's
			/// ColumnsVersion matches the version recorded at the last sync.
			/// </summary>
			private void SynchronizeWithColumnsCollection()
			{
				// If the columns collection hasn't changed, we don't need to do anything
				if (this.row.BandInternal.ColumnsVersion == this.columnsCollectionVersion)
					return;

				UltraGridBand band = this.row.BandInternal;

				// If there are no saved errors, just set the columns collection version
				if (this.columnErrors == null || this.columnErrors.Count == 0)
				{
					this.columnsCollectionVersion = band.ColumnsVersion;
					return;
				}

				// The recorded version is updated on every path that reaches this far, so the next
				// call returns early until the band's columns change again.
				ColumnsCollection columnsCollection = band.Columns;
				int columnsCount = columnsCollection.Count;

				// If the columns collection doesn't contain any columns, blow away the column errors
				// and update the columns collection version
				if (columnsCount == 0)
				{
					this.columnsCollectionVersion = band.ColumnsVersion;
					this.columnErrors.Clear();
					return;
				}

				// Keys are copied to an array first, because removing entries from a Dictionary
				// while enumerating its Keys throws InvalidOperationException.
				UltraGridColumn[] columns = new UltraGridColumn[this.ColumnErrors.Keys.Count];
				this.ColumnErrors.Keys.CopyTo(columns, 0);

				foreach (UltraGridColumn column in columns)
				{
					if (columnsCollection.Contains(column) == false)
						this.columnErrors.Remove(column);
				}

				this.columnsCollectionVersion = band.ColumnsVersion;
			}

			/// <summary>
			/// Throws ArgumentException for a column from another band, so errors can't be stored
			/// under or read for foreign columns.
			/// </summary>
			private void VerifyColumnIsValid(UltraGridColumn column)
			{
				if (this.row.Band.Columns.Contains(column) == false)
					throw new ArgumentException(SR.GetString("LE_DataErrorInfo_ColumnNotInBand", column.Key));
			}

			/// <summary>
			/// Clears the Error property and all <see cref="GetColumnError(int)"/> property values. 
			/// </summary>
			public void ClearErrors()
			{
				// Clears row and column errors. Only the row error part raises a change
				// notification, and only when the row error was not already empty.
				this.ResetRowError();
				this.ColumnErrors.Clear();
			}

			/// <summary>
			/// Returns an error message indicating what is wrong with the value of the cell in the specified column.  
			/// </summary>
			/// <param name="columnIndex">
			/// The zero-based index of the column whose error message is to be retrieved.  
			/// </param>
			/// <returns>
			/// The error message for the specified column.
			/// </returns>
			/// <remarks>
			/// <para class="note">
			/// <b>Note: </b>If the value of the specified column is invalid
			/// and no error message has been explicitly set, a default error message will be returned.
			/// </para>
			/// </remarks>
			public string GetColumnError(int columnIndex)
			{
				UltraGridColumn column = this.row.Band.columns[columnIndex];
				return this.GetColumnError(column);
			}

			/// <summary>
			/// Returns an error message indicating what is wrong with the value of the cell in the specified column.  
			/// </summary>
			/// <param name="columnKey">
			/// The string name of the column whose error message is to be retrieved.  
			/// </param>
			/// <returns>
			/// The error message for the specified column.
			/// </returns>
			/// <remarks>
			/// <para class="note">
			/// <b>Note: </b>If the value of the specified column is invalid
			/// and no error message has been explicitly set, a default error message will be returned.
			/// </para>
			/// </remarks>
			public string GetColumnError(string columnKey)
			{
				this.SynchronizeWithColumnsCollection();

				// An unknown key is handled by the band's column indexer before any lookup here.
				UltraGridColumn column = this.row.Band.columns[columnKey];
				return this.GetColumnError(column);
			}

			/// <summary>
			/// Returns an error message indicating what is wrong with the value of the cell in the specified column.  
			/// </summary>
			/// <param name="column">
			/// The UltraGridColumn whose error message is to be retrieved.  
			/// </param>
			/// <returns>
			/// The error message for the specified column.
			/// </returns>
			/// <remarks>
			/// <para class="note">
			/// <b>Note: </b>If the value of the specified column is invalid
			/// and no error message has been explicitly set, a default error message will be returned.
			/// </para>
			/// </remarks>
			public string GetColumnError(UltraGridColumn column)
			{
				this.SynchronizeWithColumnsCollection();
				this.VerifyColumnIsValid(column);

				string error;
				// A valid column with no stored entry yields string.Empty, never null.
				bool foundError = this.ColumnErrors.TryGetValue(column, out error);

				if (foundError)
					return error;
				else
					return string.Empty;
			}

			private UltraGridColumn[] GetColumnsInError()
			{
				List<UltraGridColumn> columnsInError = new List<UltraGridColumn>();

				this.SynchronizeWithColumnsCollection();

				// With no dictionary, no column can have an error, so the scan is skipped and an
				// empty array is returned.
				if (this.columnErrors != null)
				{
					foreach (UltraGridColumn column in this.row.Band.Columns)
					{
						// Chaptered (child band) columns hold no cell value, so they are never
						// reported as being in error.
						if (column.IsChaptered == true)
							continue;

						string error = this.GetColumnError(column);
						
						if (string.IsNullOrEmpty(error) == false)
							columnsInError.Add(column);
					}
				}

				return columnsInError.ToArray();
			}

			/// <summary>
			/// Sets an error message for the specified column.    
			/// </summary>
			/// <param name="columnIndex">
			/// The zero-based index of the column whose error message is to be retrieved.  
			/// </param>
			/// <param name="error">
			/// The error message for the specified column.  
			/// </param>
			public void SetColumnError(int columnIndex, string error)
			{
				UltraGridColumn column = this.row.Band.Columns[columnIndex];
				this.SetColumnError(column, error);
			}

			/// <summary>
			/// Sets an error message for the specified column.    
			/// </summary>
			/// <param name="columnKey">
			/// The string name of the column whose error message is to be retrieved.  
			/// </param>
			/// <param name="error">
			/// The error message for the specified column.  
			/// </param>
			public void SetColumnError(string columnKey, string error)
			{
				UltraGridColumn column = this.row.Band.columns[columnKey];
				this.SetColumnError(column, error);
			}

			/// <summary>
			/// Sets an error message for the specified column.    
			/// </summary>
			/// <param name="column">
			/// The UltraGridColumn whose error message is to be retrieved.  
			/// </param>
			/// <param name="error">
			/// The error message for the specified column.  
			/// </param>
			public void SetColumnError(UltraGridColumn column, string error)
			{
				this.SynchronizeWithColumnsCollection();
				this.VerifyColumnIsValid(column);

				// Replaces any earlier message for the column. An empty or null message stays
				// stored, but HasErrors and GetColumnsInError ignore it.
				this.ColumnErrors[column] = error;
				
				this.NotifyPropChange(PropertyIds.DataErrorInfoColumnError);
			}

			#region IDataErrorInfo Members

			string System.ComponentModel.IDataErrorInfo.Error
			{
				get { return this.RowError; }
			}

			string System.ComponentModel.IDataErrorInfo.this[string columnKey]
			{
				get { return this.GetColumnError(columnKey); }
			}

			#endregion
		}

		#endregion //UltraGridRowDataErrorInfo

		#region ResolvedUltraGridRowDataErrorInfo

		/// <summary>
		/// Provides easy access to the resolved error information of a row.
		/// </summary>
		public class ResolvedUltraGridRowDataErrorInfo : IDataErrorInfo
		{
			/// <summary>
			/// Merges two sources. An error set on the grid row wins, and the bound list object's
			/// IDataErrorInfo is consulted only when the grid row has none for that row or column.
			/// </summary>
			UltraGridRow row;

			internal ResolvedUltraGridRowDataErrorInfo(UltraGridRow row)
			{
				this.row = row;
			}

			private IDataErrorInfo GridRowDataErrorInfo
			{
				get
				{
					// Uses HasDataErrorInfo so resolving errors never creates a grid-row error
					// object as a side effect.
					if (this.row.HasDataErrorInfo == false)
						return null;

					return this.row.DataErrorInfo;
				}
			}

			private IDataErrorInfo ListObjectDataErrorInfo
			{
				get
				{
					// Null when the bound item doesn't implement IDataErrorInfo, in which case
					// only grid-row errors are reported.
					return row.ListObject as IDataErrorInfo;
				}
			}

			/// <summary>
			/// Gets whether or not there are errors for this row.
			/// </summary>
			public bool HasErrors
			{
				get
				{
					// Row-level errors from either source short-circuit the per-column scan.
					if (string.IsNullOrEmpty(this.RowError) == false)
						return true;

					foreach (UltraGridColumn column in this.row.Band.Columns)
					{
						if (column.IsChaptered == true)
							continue;

						// Goes through the resolved indexer so each column check merges both
						// sources in the same way as GetColumnError.
						string error = ((IDataErrorInfo)this)[column.Key];

						if (string.IsNullOrEmpty(error) == false)
							return true;
					}

					return false;
				}
			}

			/// <summary>
			/// Gets a resolved error message indicating what is wrong with an entire row.
			/// </summary>
			public string RowError
			{
				get
				{
					return ((IDataErrorInfo)this).Error;
				}
			}

			/// <summary>
			/// Returns a resolved error message indicating what is wrong with the value of the cell in the specified column.  
			/// </summary>
			/// <param name="columnIndex">
			/// The zero-based index of the column whose error message is to be retrieved.  
			/// </param>
			/// <returns>
			/// The resolved error message for the specified column.
			/// </returns>
			public string GetColumnError(int columnIndex)
			{
				UltraGridColumn column = this.row.Band.columns[columnIndex];
				return this.GetColumnError(column);
			}

			/// <summary>
			/// Returns a resolved error message indicating what is wrong with the value of the cell in the specified column.  
			/// </summary>
			/// <param name="column">
			/// The UltraGridColumn whose error message is to be retrieved.  
			/// </param>
			/// <returns>
			/// The resolved error message for the specified column.
			/// </returns>
			public string GetColumnError(UltraGridColumn column)
			{
				return this.GetColumnError(column.Key);
			}

			/// <summary>
			/// Returns a resolved error message indicating what is wrong with the value of the cell in the specified column.  
			/// </summary>
			/// <param name="columnKey">
			/// The string name of the column whose error message is to be retrieved.  
			/// </param>
			/// <returns>
			/// The resolved error message for the specified column.
			/// </returns>
			public string GetColumnError(string columnKey)
			{
				return ((IDataErrorInfo)this)[columnKey];
			}

			/// <summary>
			/// Returns a UltraGridColumn[] containing all UltraGridColumn objects that have a property
			/// that contains an error message.
			/// </summary>
			/// <returns>
			/// An UltraGridColumn[] containing the associated UltraGridColumn for the cell that has a corresponding error message.
			/// </returns>
			public UltraGridColumn[] GetColumnsInError()
			{
				List<UltraGridColumn> columnsInError = new List<UltraGridColumn>();

				foreach (UltraGridColumn column in this.row.Band.Columns)
				{
					if (column.IsChaptered == true)
						continue;

					string error = ((IDataErrorInfo)this)[column.Key];

					if (string.IsNullOrEmpty(error) == false)
						columnsInError.Add(column);
				}

				return columnsInError.ToArray();
			}


			#region IDataErrorInfo Members

			string IDataErrorInfo.Error
			{
				get 
				{
					// May return null, not string.Empty, when neither source has an error; callers
					// use string.IsNullOrEmpty.
					string error = null;

					IDataErrorInfo gridRowErrorInfo = this.GridRowDataErrorInfo;

					if (gridRowErrorInfo != null)
						error = gridRowErrorInfo.Error;

					// An empty grid-row error counts as "none", so the list object's error is used
					// instead.
					if (string.IsNullOrEmpty(error) == false)
						return error;

					IDataErrorInfo listErrorInfo = this.ListObjectDataErrorInfo;

					if (listErrorInfo != null)
						error = listErrorInfo.Error;

					return error;
				}
			}

			string IDataErrorInfo.this[string columnKey]
			{
				get 
				{
					string error = null;

					IDataErrorInfo gridRowErrorInfo = this.GridRowDataErrorInfo;

					if (gridRowErrorInfo != null)
						error = gridRowErrorInfo[columnKey];

					if (string.IsNullOrEmpty(error) == false)
						return error;

					IDataErrorInfo listErrorInfo = this.ListObjectDataErrorInfo;

					if (listErrorInfo != null)
					{
						// Only bound columns are passed on to the list object, since unbound
						// column keys have no matching property on the data item.
						UltraGridColumn column = row.Cells[columnKey].Column;
			
						if (column.IsBound == true)
							error = listErrorInfo[columnKey];
					}

					return error;
				}
			}

			#endregion
		}
		#endregion //ResolvedUltraGridRowDataErrorInfo

		#region UltraGridRowAccessibleObject

		/// <summary>
		/// Class exposing the <see cref="UltraGridRow"/> for accessibility.
		/// </summary>
		public class RowAccessibleObject : AccessibleObjectWrapper
		{
			private UltraGridRow row;

			/// <summary>
			/// Constructs a new RowAccessibleObject.
			/// </summary>
			/// <param name="row">UltraGridRow to be exposed for accessibility.</param>
			public RowAccessibleObject( UltraGridRow row )
			{
				if ( row == null )
					throw new ArgumentNullException( "row" );

				this.row = row;
			}

			/// <summary>
			/// Gets the location and size of the accessible object.
			/// </summary>
			public override Rectangle Bounds
				{
				get
					{
					// The row's element is looked up in the active row and column scroll regions.
					// Empty bounds are returned when the row has no element or the element has no
					// control, for example when it is scrolled out of view.
					UIElement element = this.row.GetUIElement( this.row.Band.Layout.ActiveRowScrollRegion, this.row.Band.Layout.ActiveColScrollRegion, true );

					if ( element == null )
						return Rectangle.Empty;

					Control control = element.Control;

					if ( control == null )
						return Rectangle.Empty;

					Rectangle rect = element.ClipRect;

					// The element's clip rectangle is in control client coordinates; accessibility
					// clients expect screen coordinates.
					return control.RectangleToScreen( rect );
					}
				}

			/// <summary>
			/// Returns the value of the property.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					// The order of checks matches DoDefaultAction: expansion first, then
					// compressed cards, then activation. The described action is therefore the one
					// performed.
					if ( this.row.HasExpansionIndicator )
					{
						if ( this.row.Expanded == true )
							return SR.GetString( "DefaultAction_Collapse" );
						else
							return SR.GetString( "DefaultAction_Expand" );
					}

					if ( this.row.IsCard && this.row.IsCardStyleCompressed )
					{
						if ( this.row.IsCardCompressed )
							return SR.GetString( "DefaultAction_Expand" );
						else
							return SR.GetString( "DefaultAction_Collapse" );
					}

					// Activation is offered when the row isn't active yet, or when it is active
					// but a cell holds focus, in which case activating moves focus back to the
					// row.
					if ( this.row.IsDisabled == false && ( !this.row.IsActiveRow || this.row.Layout.ActiveCell != null ) )
						return SR.GetString( "DefaultAction_Row" );

					return null;
				}
			}

			/// <summary>
			/// Returns the value of the property.
			/// </summary>
			public override string Description
			{
				get { return null; }
			}

			/// <summary>
			/// Performs the expand/collapse or makes the row active.
			/// </summary>
			public override void DoDefaultAction()
			{
				if ( this.row.HasExpansionIndicator )
				{
					this.row.Expanded = !this.row.Expanded;
					return;
				}

				if ( this.row.IsCard && this.row.IsCardStyleCompressed )
				{
					this.row.IsCardCompressed = !this.row.IsCardCompressed;
					return;
				}

				if ( this.row.IsActiveRow == false || this.row.Layout.ActiveCell != null )
				{
					if ( this.row.IsDisabled == false )
					{
						// Setting ActiveRow can be cancelled or redirected by event handlers, so
						// the outcome is checked below instead of assumed.
						this.row.Layout.Grid.ActiveRow = this.row;

						// if it didnt actually make this row the active row and
						// there is an acive cell, make the acive row active a new way
						if ( this.row.Layout.ActiveRow == this.row &&
							this.row.Layout.ActiveCell != null &&
							this.row.Layout.Grid is UltraGrid )
						{
							( (UltraGrid)this.row.Layout.Grid ).ActiveCell = null;
						}
					}
				}

			}

			/// <summary>
			/// Returns the accessible object at the specified index.
			/// </summary>
			/// <param name="index">Index of the accessible child to return.</param>
			/// <returns>The accessible object at the specified index or null if none.</returns>
			public override AccessibleObject GetChild(int index)
			{
				// A group-by row's children are its grouped rows, and only while it is expanded.
				UltraGridGroupByRow groupByRow = this.row as UltraGridGroupByRow;

				if (groupByRow != null)
				{
					if ( this.row.Expanded && 
						index >= 0 && 
						index < groupByRow.Rows.Count )
					{
						return groupByRow.Rows[index].AccessibilityObject;
					}

					return null;
				}

				// Child index layout for data rows: cells in header order come first, then one
				// rows collection per child band. For example, with 5 headers and 2 child bands,
				// indexes 0-4 are cells and 5-6 are child band rows.
				HeadersCollection headers;
				if (this.row.Band.UseRowLayoutResolved)
					headers = this.row.Band.LayoutOrderedVisibleColumnHeaders;
				else
					headers = this.row.Band.OrderedColumnHeaders;

				if (index >= 0 && index < headers.Count)
				{
					UltraGridColumn col = headers[index].Column;

					if (col != null)
					{
						return this.row.Cells[col].AccessibilityObject;
					}
				}

				// Rebases the index onto the child band range after the cells.
				index -= headers.Count;
				// Include the special rows when determining whether there are child rows
				if (!row.band.CardView && index >= 0 && this.row.Expanded 
					&& index < this.row.ChildBands.Count
					&& this.row.HasChildRowsInternal(IncludeRowTypes.SpecialRows))
				{
					return this.row.childBands[index].Rows.RowsAccessibleObject;
				}

				return null;
			}

			/// <summary>
			/// Returns the number of accessible children in the control.
			/// </summary>
			/// <returns>The number of accessible child objects in the container.</returns>
			public override int GetChildCount()
			{
				int childCount = 0;

				UltraGridGroupByRow groupByRow = this.row as UltraGridGroupByRow;

				if (groupByRow != null)
				{
					if ( this.row.Expanded )
						childCount = groupByRow.Rows.Count;
				}
				else
				{
					// Must use the same header list as GetChild so the count and the indexes
					// agree.
					if (this.row.Band.UseRowLayoutResolved)
						childCount = this.row.Band.LayoutOrderedVisibleColumnHeaders.Count;
					else
						childCount = this.row.Band.OrderedColumnHeaders.Count;

					// Only count children if the parent row is expanded
					//
					if ( !this.row.band.CardView && this.row.Expanded )
						if ( !this.row.band.CardView && this.row.HasChildRowsInternal( IncludeRowTypes.SpecialRows ) )
							childCount += this.row.ChildBands.Count;
				}

				return childCount;
			}

			/// <summary>
			/// Returns the currently focused child.
			/// </summary>
			/// <returns>The currently focused child or null if no child is focused.</returns>
			public override AccessibleObject GetFocused()
			{
				return null;
			}

			/// <summary>
			/// Gets a Control def to marshal invokes/events on.
			/// </summary>
			/// <returns>Control def to marshal invokes/events on.</returns>
			protected override Control GetMarshallingControl()
			{
				return this.row.Layout.Grid;
			}

			/// <summary>
			/// Retrieves the accessible object of the child that is selected.
			/// </summary>
			/// <returns>The accessible object of the selected child or null if no child is selected.</returns>
			public override AccessibleObject GetSelected()
			{
				return null;
			}

			/// <summary>
			/// Returns the word-or string used to describe the function of an accessible object.
			/// </summary>
			public override string Help
			{
				get { return null; }
			}

			/// <summary>
			/// Retrieves the accessible child corresponding to the specified screen coordinates.
			/// </summary>
			/// <param name="x">X coordinate.</param>
			/// <param name="y">Y coordinate.</param>
			/// <returns>The accessible object representing the element at the specified location.</returns>
			public override AccessibleObject HitTest(int x, int y)
			{
				return base.HitTest( x, y );
			}

			/// <summary>
			/// Gets or sets the name of the control.
			/// </summary>
			public override string Name
			{
				get 
				{
					string name = base.Name;

					if ( name != null && name.Length > 0 )
						return name;
					else if ( this.row.IsTemplateAddRow )
						return SR.GetString( "AccessibleName_TemplateAddRow" );
					else if ( this.row.IsAddRow )
						return SR.GetString( "AccessibleName_AddRow" );
					else if ( this.row.IsFilterRow )
						return SR.GetString( "AccessibleName_FilterRow" );
					else
					{
						// A null band caption becomes empty, so the format below never gets a null
						// argument.
						string caption = this.row.band.Header.Caption;

						if ( caption == null )
							caption = String.Empty;

						name = SR.GetString( "AccessibleName_Row" );

						try
						{
							// The index is made one-based for display, for example Index 0 reads
							// as row 1. A badly formed resource string throws FormatException,
							// which is swallowed so the unformatted resource text is returned
							// instead.
							return String.Format( name, caption, this.row.Index + 1 ).Trim();
						}
						catch ( Exception )
						{ }

						return name;
					}
				}
				set { base.Name = value; }
			}

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			/// <param name="navdir">A <see cref="AccessibleNavigation"/> value.</param>
			/// <returns>An <see cref="AccessibleObject"/></returns>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				UltraGridRow targetRow = null;

				switch ( navdir )
				{
					case AccessibleNavigation.FirstChild:
					case AccessibleNavigation.LastChild:
						// Group-by rows have no cells, so first/last child navigation for them
						// falls through to the base behavior.
						if ( !(this.row is UltraGridGroupByRow) )
						{
							UltraGridColumn col;
							if ( navdir == AccessibleNavigation.FirstChild )
								col = this.row.Band.GetFirstVisibleCol( this.row.Layout.ActiveColScrollRegion, true );
							else
								col = this.row.Band.GetLastVisibleCol( this.row.Layout.ActiveColScrollRegion, true );

							if ( col != null )
								return this.row.Cells[col].AccessibilityObject;
						}

						return base.Navigate( navdir );
				
					case AccessibleNavigation.Down:
					case AccessibleNavigation.Next:
						// Next and previous use the visible row order across bands and levels, not
						// just siblings in this collection.
						targetRow = this.row.GetNextVisibleRelative( false, true, false );
						break;

					case AccessibleNavigation.Up:
					case AccessibleNavigation.Previous:
						targetRow = this.row.GetPrevVisibleRelative( false, true, false );
						break;
				}

				if ( targetRow != null )
					return targetRow.AccessibilityObject;

				return null;
			}

			/// <summary>
			/// Get the parent accessible object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get 
				{
					// Top-level rows have no parent child band; their parent is the grid's root
					// rows collection.
					UltraGridChildBand rootBand = row.ParentChildBand;
					if ( rootBand == null )
					{
						return this.row.Layout.Grid.Rows.RowsAccessibleObject;
					}
					else
					{
						return rootBand.RowsCollectionAccessibilityObject;
					}
				}
			}

			/// <summary>
			/// Returns the role of this accessible object.
			/// </summary>
			public override AccessibleRole Role
			{
				get { return AccessibleRole.Row; }
			}

			/// <summary>
			/// Modifies the selection of the UltraGridRow.
			/// </summary>
			/// <param name="flags">An <see cref="AccessibleSelection"/> indicating the action to take.</param>
			public override void Select( AccessibleSelection flags )
			{
                UltraGridRow row = this.row;

				UltraGridBase grid = row.Layout.Grid;

                ISelectionManager sm = grid as ISelectionManager;

				if ( sm == null )
					return;

				ISelectionStrategy strategy = sm.GetSelectionStrategy( row );

				if ( strategy == null )
					return;

				// Under an extended strategy that doesn't allow discontiguous selection, adding an
				// item has to clear the existing selection first.
				bool clearExistingSelection =
					strategy is SelectionStrategyExtended &&
					!((SelectionStrategyExtended)strategy).IsDiscontiguousAllowed;

				if ( grid is UltraGrid )
				{
					UltraGrid ultraGrid = (UltraGrid)grid;

					// SELECTION AND CONTIGUOUS FLAGS //
					if ( ( AccessibleSelection.ExtendSelection & flags ) == AccessibleSelection.ExtendSelection ||
						( AccessibleSelection.AddSelection & flags ) == AccessibleSelection.AddSelection )
					{
						if ( row.Selectable )
						{
							// Under single select, adding or extending always replaces the current
							// selection.
							if ( strategy.IsSingleSelect )
								ultraGrid.InternalSelectItem( row, true, true );
							else
							{
								// The item is also skipped when it can't be mixed with the current
								// selection or would exceed the maximum selected item count.
								if ( sm.IsItemSelectableWithCurrentSelection( row ) &&
									!sm.IsMaxSelectedItemsExceeded( row ) )
								{
									if ( ( AccessibleSelection.ExtendSelection & flags ) == AccessibleSelection.ExtendSelection )
										ultraGrid.InternalSelectRange( row, false, true );
									else
										ultraGrid.InternalSelectItem( row, clearExistingSelection, true );
								}
							}
						}
					}

					// FOCUS FLAGS //
					if ( ( AccessibleSelection.TakeFocus & flags ) == AccessibleSelection.TakeFocus )
					{
						row.Activate();

						// The pivot is set only if activation actually took effect, since Activate
						// can be cancelled.
						if ( row.IsActiveRow )
							sm.SetPivotItem( row, false );
					}

					// KEY BOARD AND MUTLISELECT FLAGS //
					if ( ( AccessibleSelection.RemoveSelection & flags ) == AccessibleSelection.RemoveSelection )
						ultraGrid.InternalSelectItem( row, clearExistingSelection, false );

					// CONTIGUOUS FLAG //
					if ( ( AccessibleSelection.TakeSelection & flags ) == AccessibleSelection.TakeSelection )
					{
						if ( row.Selectable )
						{
							ultraGrid.InternalSelectItem( row, true, true );
						}
					}
				}
				else if ( grid is UltraDropDownBase )
				{
					// A drop down has a single selected row, so every selecting or focusing flag
					// maps to setting SelectedRow.
					if ( ( AccessibleSelection.ExtendSelection & flags ) == AccessibleSelection.ExtendSelection ||
						( AccessibleSelection.AddSelection & flags ) == AccessibleSelection.AddSelection ||
						( AccessibleSelection.TakeSelection & flags ) == AccessibleSelection.TakeSelection ||
						( AccessibleSelection.TakeFocus & flags ) == AccessibleSelection.TakeFocus )
					{
						( (UltraDropDownBase)grid ).SelectedRow = row;
					}
                    if ((AccessibleSelection.RemoveSelection & flags) == AccessibleSelection.RemoveSelection)
						( (UltraDropDownBase)grid ).SelectedRow = null;
				}
			}

			/// <summary>
			/// Returns a value indicating the state of this accessible object.
			/// </summary>
			public override AccessibleStates State
			{
				get 
				{	
					// Hidden and disabled states are returned alone, without any of the flags
					// below.
					if ( this.row.HiddenResolved )
						return AccessibleStates.Invisible;

					if ( this.row.ActivationResolvedInternal == Activation.Disabled )
						return AccessibleStates.Unavailable;

					AccessibleStates states = AccessibleStates.ReadOnly;

					if ( this.row.Selectable )
						states |= AccessibleStates.Selectable;

					if ( this.row.Selected )
						states |= AccessibleStates.Selected;

					if ( this.row.IsActiveRow )
					{
						// The row reports focus only when it is active, no cell is active, and the
						// grid control itself has focus.
						UltraGridCell activeCellUI = row.band.Layout.ActiveCell;
					
						if ( activeCellUI == null &&
							row.band.Layout.Grid.Focused )
						{
							states |= AccessibleStates.Focused;
						}
					}

					if ( this.row.HasExpansionIndicator )
					{
						if ( this.row.Expanded )
							states |= AccessibleStates.Expanded;
						else
							states |= AccessibleStates.Collapsed;
					}

					if ( this.row.IsCard && this.row.IsCardStyleCompressed )
					{
						if ( this.row.IsCardCompressed )
							states |= AccessibleStates.Collapsed;
						else
							states |= AccessibleStates.Expanded;
					}

					return states;
				}
			}

			/// <summary>
			/// Gets or sets the currenty value of the accessible object.
			/// </summary>
			public override string Value
			{
				get 
				{
					// The row's preview description doubles as the accessible value; an empty
					// description is reported as null. The setter ignores writes.
					string value = this.row.Description;

					if ( value != null && value.Length > 0 )
						return value;
					else
						return null; 
				}
				set {}
			}

			/// <summary>
			/// Returns the <see cref="UltraGridRow"/> for the AccessibleObject.
			/// </summary>
			public UltraGridRow Row
			{
				get { return this.row; } 
			}
		}

		#endregion // UltraGridRowAccessibleObject

		#endregion // UltraGridRow
	}

	#region RowAutoPreviewUIElement
	/// <summary>
	/// A UIElement that displays the preview of rows with AutoPreview enabled.
	/// </summary>
	public class RowAutoPreviewUIElement : UIElement
	{
		internal RowAutoPreviewUIElement( UIElement parent, Rectangle rect ) : base( parent)
		{
			this.rectValue = rect;
		}

		/// <summary>
		/// Returns the border style of the <see cref="RowAutoPreviewUIElement"/>.
		/// </summary>
		public override UIElementBorderStyle BorderStyle 
		{
			get 
			{
				return this.Row.Band.BorderStyleRowResolved;
			}
		}

		/// <summary>
		/// Returns the UltraGridRow object of the Element.
		/// </summary>
		public UltraGridRow Row
		{
			get
			{
				// The row is resolved from the parent element's context on each access rather than
				// stored on the element.
				return (UltraGridRow)this.Parent.GetContext( typeof(UltraGridRow) );
			}
		}

		/// <summary>
		/// Set the appearance properties of the Element.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            this.Row.ResolveAppearance( ref appearance, requestedProps, true );
		}

		/// <summary>
		/// Creates the child elements of the RowAutoPreviewUIElement
		/// </summary>
		protected override void PositionChildElements()
		{
			// The old children are kept so an existing TextUIElement can be reused instead of
			// reallocated on every layout pass.
			UIElementsCollection oldElements = this.ChildElements;

			// set our local collection to null so the ChildElements property will return our new 
			// (replaced by list) collection
			//
			this.childElementsCollection = null;

			// The text and its layout are refreshed from the row's Description on every
			// positioning pass.
			string contents = null;

			//Retrieve the actual contents
			contents = this.Row.Description;

			// Try to retrieve the text label from the collection of old elements
			TextUIElement textElement = (TextUIElement)UIElement.ExtractExistingElement( oldElements, typeof(TextUIElement), true);

			if (null == textElement)
			{
				textElement = new TextUIElement( this, contents );
			}
			else
			{
				textElement.Text = contents;
			}

			textElement.MultiLine = true;
			textElement.WrapText = true;
            
            // Starts from the rectangle given at construction and shrinks it by the row border
            // thickness b on each side. For example, b = 1 turns (0, 0, 100, 40) into (1, 2, 98,
            // 38), because Y also gets an extra 1 pixel.
            Rectangle rect = this.rectValue;

            // determine the text
            int topBorderMargin = this.Row.Layout.GetBorderThickness(this.Row.Band.BorderStyleRowResolved);
            int rightBorderMargin = 0;
            int leftBorderMargin = 0;

            rect.X += leftBorderMargin + rightBorderMargin + topBorderMargin;
            rect.Width -= 2 * (leftBorderMargin + rightBorderMargin + topBorderMargin);

            rect.Height -= 2 * topBorderMargin;
            rect.Y += 1 + leftBorderMargin + topBorderMargin;

            // Need to account for indentation so that
            // row preview rectangle is not spilled over.
            //
            int textIndentation = 0;
            if (null != this.Row)
            {
                textIndentation = this.Row.Band.AutoPreviewIndentation;
            }

            // Indentation is applied only while it leaves some width. For example, an indentation
            // of 20 on a 98-wide rectangle gives X + 20 and width 78; an indentation of 98 or more
            // is ignored.
            if (textIndentation > 0 && textIndentation < rect.Width)
            {
                rect.Offset(textIndentation, 0);
                rect.Width -= textIndentation;
            }

            textElement.Rect = rect;

			// add the textElement to the list of new child elements
			this.ChildElements.Add( textElement );
		}

		/// <summary>
		/// A <see cref="Border3DSide"/> enumeration value that indicates which side of the
		/// control will be rendered with a 3D border. 
		/// </summary>
		public override Border3DSide BorderSides
		{			
			get
			{
				// The preview draws its border on all four sides, unlike the cells it sits under.
				return 
					Border3DSide.Left |
					Border3DSide.Top |
					Border3DSide.Right |
					Border3DSide.Bottom;
			}
		}

		/// <summary>
		/// Returns the <see cref="StyleUtils.Role.RowPreview"/>.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole( this.Row.BandInternal, StyleUtils.Role.RowPreview );
			}
		}
	}
	#endregion // RowAutoPreviewUIElement
}
