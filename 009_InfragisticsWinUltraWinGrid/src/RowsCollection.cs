using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	#region RowsCollection Class

	/// <summary>
	/// The rows of a band under one parent row: the data rows of the band's list, or the
	/// group-by rows when the band is grouped.
	/// </summary>
	/// <remarks>
	/// <p class="body">The rows are made from the band's data list when the collection is first read
	/// after it was dirtied, then sorted by the band's sorted columns and grouped by its group-by
	/// columns. The data rows in list order are kept in <see cref="UnSortedActualRows"/>.</p>
	/// </remarks>
	public class RowsCollection : SubObjectsCollectionBase, IEnumerable<UltraGridRow>
	{
		#region Member Variables

		private UltraGridBand band;
		private UltraGridRow parentRow;
		private RowsSparseArray sparseArray;
		private UnSortedActualRowsSparseArray unSortedActualRows;
		private IList dataList;
		private bool rowsDirty = true;
		private bool dataListDirty = true;
		private bool inSyncRows;
		private int verifiedSortVersion = int.MinValue;
		private int rowHeightVersion;
		private ColumnFiltersCollection columnFilters;
		private SummaryValuesCollection summaryValues;
		private ArrayList fixedRows;
		private UltraGridFilterRow filterRow;
		private UltraGridRow templateAddRow;
		private UltraGridRow currentAddRow;
		private AccessibleObject rowsAccessibleObject;
		private int cardAreaHeight;
		private RowsCollectionReference calcReference;
		private UltraGridRow firstVisibleCard;
		private Dictionary<UltraGridColumn, CheckState> checkStateCache;

		internal bool hasMovedRows;
		internal bool inAddingTemplateAddRow;
		internal bool fireInitializeRowsOnAllRow;
		internal int likelyCellElementIndex = -1;

		// Reports data changes of rows in this collection to listeners such as the checked list settings.
		internal event CheckedListSettings.DataChangedHandler DataChanged;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates the rows collection of the band under the parent row; the parent row is null for the root rows.
		/// </summary>
		internal RowsCollection( UltraGridBand band, UltraGridRow parentRow )
		{
			if ( null == band )
				throw new ArgumentNullException( "band" );

			this.band = band;
			this.parentRow = parentRow;
			this.sparseArray = new RowsSparseArray( this );
		}

		#endregion // Constructor

		#region Base overrides

		/// <summary>
		/// Returns true: rows are added through the data source.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return true; }
		}

		/// <summary>
		/// Initial capacity of the list.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return 0; }
		}

		/// <summary>
		/// Returns the number of rows in the collection.
		/// </summary>
		public override int Count
		{
			get
			{
				this.EnsureNotDirty( );
				return this.sparseArray.Count;
			}
		}

		/// <summary>
		/// Returns the row at the index.
		/// </summary>
		public UltraGridRow this[int index]
		{
			get
			{
				this.EnsureNotDirty( );
				return (UltraGridRow)this.sparseArray.GetItemAt( index );
			}
		}

		/// <summary>
		/// Returns the row at the index.
		/// </summary>
		public override object GetItem( int index )
		{
			return this[index];
		}

		/// <summary>
		/// Returns the index of the row in the collection, or -1.
		/// </summary>
		public override int IndexOf( object obj )
		{
			this.EnsureNotDirty( );
			return this.sparseArray.IndexOf( obj );
		}

		/// <summary>
		/// Returns the rows as an array of UltraGridRow.
		/// </summary>
		public override object[] All
		{
			get
			{
				this.EnsureNotDirty( );
				UltraGridRow[] rows = new UltraGridRow[this.sparseArray.Count];
				for ( int i = 0; i < rows.Length; i++ )
					rows[i] = (UltraGridRow)this.sparseArray.GetItemAt( i );
				return rows;
			}
			set
			{
				throw new NotSupportedException( );
			}
		}

		/// <summary>
		/// Copies the rows to the array.
		/// </summary>
		public override void CopyTo( Array array, int index )
		{
			object[] all = this.All;
			Array.Copy( all, 0, array, index, all.Length );
		}

		/// <summary>
		/// Returns an enumerator over the rows.
		/// </summary>
		public RowEnumerator GetEnumerator( )
		{
			this.EnsureNotDirty( );
			return new RowEnumerator( this );
		}

		IEnumerator<UltraGridRow> IEnumerable<UltraGridRow>.GetEnumerator( )
		{
			foreach ( UltraGridRow row in this.All )
				yield return row;
		}

		/// <summary>
		/// Disposes the rows the collection made.
		/// </summary>
		protected override void OnDispose( )
		{
			if ( null != this.unSortedActualRows )
			{
				foreach ( object row in this.unSortedActualRows.NonNullItems )
					( (UltraGridRow)row ).Dispose( );
			}

			if ( this.IsGroupByRows )
			{
				foreach ( object row in this.sparseArray.NonNullItems )
					( (UltraGridRow)row ).Dispose( );
			}

			if ( null != this.filterRow )
				this.filterRow.Dispose( );

			if ( null != this.templateAddRow )
				this.templateAddRow.Dispose( );

			this.UnhookList( );

			base.OnDispose( );
		}

		#endregion // Base overrides

		#region Band, Layout, ParentRow

		/// <summary>
		/// Returns the band of the rows.
		/// </summary>
		public UltraGridBand Band
		{
			get { return this.band; }
		}

		internal UltraGridLayout Layout
		{
			get { return this.band.Layout; }
		}

		/// <summary>
		/// Returns the row the rows are under: the parent band's row, the group-by row, or null for the root rows.
		/// </summary>
		public UltraGridRow ParentRow
		{
			get { return this.parentRow; }
		}

		internal UltraGridChildBand ParentChildBand
		{
			get
			{
				// The child band of the parent row, or of the group-by row, that holds these rows.
				UltraGridRow row = this.parentRow;
				if ( null == row || null == row.ChildBands || !row.ChildBands.Exists( this.band ) )
					return null;

				return row.ChildBands[this.band];
			}
		}

		/// <summary>
		/// Returns the group-by column whose group-by rows hold these rows, or null.
		/// </summary>
		internal UltraGridColumn Column
		{
			get
			{
				UltraGridGroupByRow groupByRow = this.parentRow as UltraGridGroupByRow;
				return null != groupByRow ? groupByRow.Column : null;
			}
		}

		/// <summary>
		/// True when these are the rows of band zero with no parent row.
		/// </summary>
		internal bool IsRootRowsCollection
		{
			get { return null == this.parentRow; }
		}

		/// <summary>
		/// True when the rows are not the rows of a group-by row.
		/// </summary>
		internal bool IsTopLevel
		{
			get { return !( this.parentRow is UltraGridGroupByRow ) || this.parentRow.Band != this.band; }
		}

		/// <summary>
		/// Returns the rows of the band under the same parent data row, above any group-by rows.
		/// </summary>
		internal RowsCollection TopLevelRowsCollection
		{
			get
			{
				RowsCollection rows = this;
				while ( !rows.IsTopLevel )
					rows = rows.parentRow.ParentCollection;
				return rows;
			}
		}

		/// <summary>
		/// True when the rows are the ancestor or lie under its group-by rows.
		/// </summary>
		internal bool IsTrivialDescendantOf( RowsCollection ancestor )
		{
			RowsCollection rows = this;
			while ( rows != ancestor && !rows.IsTopLevel )
				rows = rows.parentRow.ParentCollection;
			return rows == ancestor;
		}

		/// <summary>
		/// The depth of group-by rows above these rows within the band.
		/// </summary>
		private int GroupByLevel
		{
			get
			{
				int level = 0;
				for ( RowsCollection rows = this; !rows.IsTopLevel; rows = rows.parentRow.ParentCollection )
					level++;
				return level;
			}
		}

		/// <summary>
		/// True when the collection holds group-by rows.
		/// </summary>
		internal bool IsGroupByRows
		{
			get { return this.band.HasGroupBySortColumns && this.GroupByLevel <= this.band.SortedColumns.LastGroupByColIndex; }
		}

		internal AccessibleObject RowsAccessibleObject
		{
			get
			{
				// Made through the grid, and tried again while there is none.
				if ( null == this.rowsAccessibleObject && null != this.Layout && null != this.Layout.Grid )
					this.rowsAccessibleObject = this.Layout.Grid.CreateAccessibilityInstance( this );
				return this.rowsAccessibleObject;
			}
		}

		internal RowsCollectionReference CalcReference
		{
			get
			{
				if ( null == this.calcReference )
					this.calcReference = new RowsCollectionReference( this );
				return this.calcReference;
			}
		}

		#endregion // Band, Layout, ParentRow

		#region Sparse arrays

		internal RowsSparseArray SparseArray
		{
			get { return this.sparseArray; }
		}

		/// <summary>
		/// The data rows of the top-level collection in the order of the data list.
		/// </summary>
		internal UnSortedActualRowsSparseArray UnSortedActualRows
		{
			get
			{
				RowsCollection top = this.TopLevelRowsCollection;
				top.EnsureNotDirty( );

				if ( null == top.unSortedActualRows )
					top.unSortedActualRows = new UnSortedActualRowsSparseArray( top );

				return top.unSortedActualRows;
			}
		}

		internal int ScrollCount
		{
			get
			{
				this.EnsureNotDirty( );
				int count = 0;
				foreach ( UltraGridRow row in this.GetAllRows( IncludeRowTypes.SpecialRows ) )
				{
					if ( !row.HiddenResolved )
						count += row.ScrollCountInternal;
				}
				return count;
			}
		}

		internal UltraGridRow GetRowAtScrollIndex( int scrollIndex )
		{
			foreach ( UltraGridRow row in this.GetAllRows( IncludeRowTypes.SpecialRows ) )
			{
				if ( row.HiddenResolved )
					continue;

				int rowScrollCount = row.ScrollCountInternal;
				if ( scrollIndex < rowScrollCount )
					return 0 == scrollIndex ? row : ( (ISparseArrayMultiItem)row ).GetItemAtScrollIndex( scrollIndex ) as UltraGridRow;

				scrollIndex -= rowScrollCount;
			}
			return null;
		}

		/// <summary>
		/// Returns the row at the scroll position, counting the rows of expanded descendants.
		/// </summary>
		internal UltraGridRow GetRowAtScrollPos( int scrollPos )
		{
			return this.GetRowAtScrollIndex( scrollPos );
		}

		internal int GetScrollIndex( UltraGridRow row )
		{
			int scrollIndex = 0;
			foreach ( UltraGridRow r in this.GetAllRows( IncludeRowTypes.SpecialRows ) )
			{
				if ( r == row )
					return scrollIndex;

				if ( !r.HiddenResolved )
					scrollIndex += r.ScrollCountInternal;
			}
			return -1;
		}

		internal void NotifyRowScrollCountChanged( UltraGridRow row )
		{
			this.sparseArray.DirtyScrollCount( );

			if ( null != this.parentRow )
				this.parentRow.NotifyScrollCountChanged( );
		}

		internal void BumpRowHeightVersion( )
		{
			this.rowHeightVersion++;
			this.sparseArray.DirtyScrollCount( );
		}

		#endregion // Sparse arrays

		#region Data list

		/// <summary>
		/// The list the rows come from: the band's list for root rows, the child list of the parent row for child rows.
		/// </summary>
		internal IList Data_List
		{
			get
			{
				if ( !this.IsTopLevel )
					return this.TopLevelRowsCollection.Data_List;

				if ( this.dataListDirty )
				{
					this.UnhookList( );
					this.dataList = this.GetDataListFromSource( );
					this.dataListDirty = false;

					IBindingList bindingList = this.dataList as IBindingList;
					if ( null != bindingList && null != this.parentRow )
						bindingList.ListChanged += new ListChangedEventHandler( this.OnChildListChanged );
				}

				return this.dataList;
			}
		}

		internal IList ResolvedDataList
		{
			get { return this.Data_List; }
		}

		internal IBindingList BindingList
		{
			get { return this.Data_List as IBindingList; }
		}

		private IList GetDataListFromSource( )
		{
			if ( null == this.parentRow )
				return this.band.List;

			// A child band's rows come from the parent row's value of the band's parent column.
			UltraGridColumn parentColumn = this.band.ParentColumn;
			object parentListObject = this.parentRow.ListObject;
			if ( null == parentColumn || null == parentListObject || null == parentColumn.PropertyDescriptor )
				return null;

			object value = parentColumn.PropertyDescriptor.GetValue( parentListObject );
			IList list = value as IList;
			if ( null == list && value is IListSource )
				list = ( (IListSource)value ).GetList( );

			if ( null == list && value is IEnumerable && !( value is string ) )
			{
				ArrayList items = new ArrayList( );
				foreach ( object item in (IEnumerable)value )
					items.Add( item );
				list = items;
			}

			return list;
		}

		private void UnhookList( )
		{
			IBindingList bindingList = this.dataList as IBindingList;
			if ( null != bindingList && null != this.parentRow )
				bindingList.ListChanged -= new ListChangedEventHandler( this.OnChildListChanged );
		}

		private void OnChildListChanged( object sender, ListChangedEventArgs e )
		{
			this.OnListChangedHelper( e, true );
		}

		internal void DirtyDataList( )
		{
			this.dataListDirty = true;
			this.DirtyRows( );
		}

		internal bool IsRowsDirty
		{
			get { return this.TopLevelRowsCollection.rowsDirty || this.verifiedSortVersion != this.CurrentSortVersion; }
		}

		private int CurrentSortVersion
		{
			// A change of the group-by columns bumps the band's group-by version and not the sort version.
			get { return this.band.SortedColumns.SortVersion + this.band.GroupByHierarchyVersion; }
		}

		/// <summary>
		/// Marks the rows for a rebuild from the data list on the next read.
		/// </summary>
		internal void DirtyRows( )
		{
			RowsCollection top = this.TopLevelRowsCollection;

			// The group-by rows' collections made while the rows are built don't dirty them again.
			if ( top.inSyncRows )
				return;

			top.rowsDirty = true;
			top.sparseArray.DirtyScrollCount( );

			if ( null != this.Layout )
				this.Layout.DirtyGridElement( true );
		}

		internal void EnsureNotDirty( )
		{
			if ( this.IsRowsDirty )
				this.SyncRows( );
		}

		/// <summary>
		/// Makes the rows match the data list: keeps the rows of list objects still there, makes rows for new ones, then sorts and groups them.
		/// </summary>
		internal void SyncRows( )
		{
			RowsCollection top = this.TopLevelRowsCollection;
			if ( top != this )
			{
				top.SyncRows( );
				return;
			}

			if ( this.inSyncRows || this.Disposed )
				return;

			this.inSyncRows = true;
			try
			{
				IList list = this.Data_List;

				Dictionary<object, UltraGridRow> oldRows = new Dictionary<object, UltraGridRow>( new ReferenceComparer( ) );
				if ( null != this.unSortedActualRows )
				{
					foreach ( object item in this.unSortedActualRows.NonNullItems )
					{
						UltraGridRow row = (UltraGridRow)item;
						if ( null != row.ListObject && !oldRows.ContainsKey( row.ListObject ) )
							oldRows[row.ListObject] = row;
					}
				}
				else
					this.unSortedActualRows = new UnSortedActualRowsSparseArray( this );

				List<UltraGridRow> newRows = new List<UltraGridRow>( );
				List<UltraGridRow> initializeRows = new List<UltraGridRow>( );
				int count = null != list ? list.Count : 0;
				for ( int i = 0; i < count; i++ )
				{
					object listObject = list[i];
					UltraGridRow row;
					if ( null != listObject && oldRows.TryGetValue( listObject, out row ) )
					{
						oldRows.Remove( listObject );
						row.InternalSetListObject( listObject, i );
						row.InternalSetParentCollection( this );
					}
					else
					{
						row = new UltraGridRow( this.band, this, listObject, i );
						initializeRows.Add( row );
					}
					newRows.Add( row );
				}

				// Rows whose list objects left the list go away.
				foreach ( UltraGridRow row in oldRows.Values )
				{
					if ( null != this.fixedRows )
						this.fixedRows.Remove( row );
					row.Dispose( );
				}

				this.unSortedActualRows.Clear( );
				this.unSortedActualRows.AddRange( newRows );

				this.rowsDirty = false;
				this.ApplySortAndGroupBy( newRows );

				// After the band's columns changed, every row is initialized again.
				if ( this.fireInitializeRowsOnAllRow )
				{
					this.fireInitializeRowsOnAllRow = false;
					initializeRows = newRows;
				}

				foreach ( UltraGridRow row in initializeRows )
					this.FireInitializeRow( row );
			}
			finally
			{
				this.inSyncRows = false;
			}
		}

		/// <summary>
		/// Sorts the rows by the band's sort columns and builds the group-by rows, if any.
		/// </summary>
		private void ApplySortAndGroupBy( List<UltraGridRow> rows )
		{
			UltraGridRow[] sorted = rows.ToArray( );
			SortedColumnsCollection sortedColumns = this.band.SortedColumns;
			if ( null != sortedColumns && sortedColumns.Count > 0 )
			{
				RowsSortComparer comparer = new RowsSortComparer( sortedColumns );
				Infragistics.Win.Utilities.SortMerge( sorted, comparer );
			}

			UltraGridRow oldFirstRow = this.IsRootRowsCollection && this.sparseArray.Count > 0 ? (UltraGridRow)this.sparseArray.GetItemAt( 0 ) : null;

			this.SetRows( sorted );

			// A region that showed the rows from the top shows the re-sorted or regrouped rows from the top.
			if ( null != oldFirstRow && null != this.Layout )
			{
				foreach ( RowScrollRegion rsr in this.Layout.RowScrollRegions )
				{
					if ( rsr.InternalFirstRow == oldFirstRow )
						rsr.SetFirstRow( null );
				}
			}
		}

		/// <summary>
		/// Puts the sorted data rows into this collection, under group-by rows when the collection groups.
		/// </summary>
		private void SetRows( UltraGridRow[] sortedDataRows )
		{
			this.verifiedSortVersion = this.CurrentSortVersion;

			if ( !this.IsGroupByRows )
			{
				foreach ( UltraGridRow row in sortedDataRows )
					row.InternalSetParentCollection( this );

				// Group-by rows of a grouping that was removed go away.
				foreach ( object item in this.sparseArray.NonNullItems )
				{
					if ( item is UltraGridGroupByRow )
						( (UltraGridGroupByRow)item ).Dispose( );
				}

				this.sparseArray.Clear( );
				this.sparseArray.AddRange( sortedDataRows );
				return;
			}

			UltraGridColumn groupByColumn = this.band.SortedColumns[this.GroupByLevel];
			IGroupByEvaluator evaluator = RowsSortComparer.GetGroupByEvaluator( groupByColumn );

			// Group-by rows already shown keep their expanded state when their value comes again.
			Dictionary<object, UltraGridGroupByRow> oldGroupByRows = new Dictionary<object, UltraGridGroupByRow>( );
			foreach ( object item in this.sparseArray.NonNullItems )
			{
				UltraGridGroupByRow oldRow = item as UltraGridGroupByRow;
				if ( null != oldRow && oldRow.Column == groupByColumn && null != oldRow.Value && !oldGroupByRows.ContainsKey( oldRow.Value ) )
					oldGroupByRows[oldRow.Value] = oldRow;
			}

			List<UltraGridRow> groupByRows = new List<UltraGridRow>( );
			List<UltraGridGroupByRow> reusedGroupByRows = new List<UltraGridGroupByRow>( );
			List<UltraGridRow> groupRows = null;
			UltraGridGroupByRow currentGroup = null;

			foreach ( UltraGridRow row in sortedDataRows )
			{
				bool inGroup = null != currentGroup && ( null != evaluator
					? evaluator.DoesGroupContainRow( currentGroup, row )
					: RowsSortComparer.DefaultCompare( currentGroup.Value, row.GetCellValue( groupByColumn ), groupByColumn ) == 0 );

				if ( !inGroup )
				{
					if ( null != currentGroup )
						currentGroup.Rows.SetRows( groupRows.ToArray( ) );

					currentGroup = new UltraGridGroupByRow( this, groupByColumn, null );
					object value = null != evaluator ? evaluator.GetGroupByValue( currentGroup, row ) : row.GetCellValue( groupByColumn );

					UltraGridGroupByRow oldRow;
					if ( null != value && oldGroupByRows.TryGetValue( value, out oldRow ) )
					{
						currentGroup.Dispose( );
						currentGroup = oldRow;
						oldGroupByRows.Remove( value );
						reusedGroupByRows.Add( oldRow );
					}
					else
					{
						currentGroup.InternalSetValue( value );
					}

					groupRows = new List<UltraGridRow>( );
					groupByRows.Add( currentGroup );
				}

				groupRows.Add( row );
			}

			if ( null != currentGroup )
				currentGroup.Rows.SetRows( groupRows.ToArray( ) );

			foreach ( UltraGridGroupByRow oldRow in oldGroupByRows.Values )
				oldRow.Dispose( );

			this.sparseArray.Clear( );
			this.sparseArray.AddRange( groupByRows );

			// Each group-by row is initialized once it holds its rows; a kept one is initialized again.
			UltraGrid grid = null != this.Layout ? this.Layout.Grid as UltraGrid : null;
			if ( null != grid )
			{
				foreach ( UltraGridGroupByRow groupByRow in groupByRows )
					grid.FireEvent( GridEventIds.InitializeGroupByRow, new InitializeGroupByRowEventArgs( groupByRow, reusedGroupByRows.Contains( groupByRow ) ) );
			}
		}

		/// <summary>
		/// Binds the rows to the band's list again: they are rebuilt from it on the next read.
		/// </summary>
		internal void BindToList( )
		{
			this.DirtyDataList( );
		}

		/// <summary>
		/// The rows made so far, in display order.
		/// </summary>
		internal IEnumerable NonNullItems
		{
			get { return this.sparseArray.NonNullItems; }
		}

		/// <summary>
		/// Returns the rows of the kinds in the bands from band down to lowestBand under these rows and their descendants.
		/// </summary>
		internal IEnumerable GetRowEnumerator( GridRowType rowTypes, UltraGridBand band, UltraGridBand lowestBand )
		{
			foreach ( UltraGridRow row in this.GetAllRows( IncludeRowTypes.DataRowsOnly ) )
			{
				UltraGridGroupByRow groupByRow = row as UltraGridGroupByRow;
				bool inBands = null == band || row.Band == band || ( row.Band.IsTrivialDescendantOf( band ) && ( null == lowestBand || lowestBand.IsTrivialDescendantOf( row.Band ) ) );

				if ( inBands && ( null != groupByRow ? GridRowType.GroupByRow == rowTypes : GridRowType.DataRow == rowTypes ) )
					yield return row;

				if ( null != groupByRow )
				{
					foreach ( UltraGridRow r in groupByRow.Rows.GetRowEnumerator( rowTypes, band, lowestBand ) )
						yield return r;
				}
				else if ( null != row.ChildBands && ( null == lowestBand || row.Band != lowestBand ) )
				{
					foreach ( UltraGridChildBand childBand in row.ChildBands )
					{
						if ( null != lowestBand && childBand.Band != lowestBand && !lowestBand.IsTrivialDescendantOf( childBand.Band ) )
							continue;

						foreach ( UltraGridRow r in childBand.Rows.GetRowEnumerator( rowTypes, band, lowestBand ) )
							yield return r;
					}
				}
			}
		}

		/// <summary>
		/// The number of data rows that pass the column filters, in the groups too.
		/// </summary>
		internal int FilteredInRowCount
		{
			get
			{
				int count = 0;
				foreach ( UltraGridRow row in this.GetRowEnumerator( GridRowType.DataRow, this.band, this.band ) )
				{
					if ( !row.IsFilteredOut )
						count++;
				}
				return count;
			}
		}

		/// <summary>
		/// Tells the listeners that the values of the column with the key changed.
		/// </summary>
		internal void RaiseDataChangedEvent( string columnKey )
		{
			this.FireDataChanged( new CheckedListSettings.DataChangedEventArgs( null, columnKey, null ) );
		}

		internal int ActualRowsCount
		{
			get { return this.UnSortedActualRows.Count; }
		}

		internal int ActualRowsCount_NoSync
		{
			get
			{
				RowsCollection top = this.TopLevelRowsCollection;
				return null != top.unSortedActualRows ? top.unSortedActualRows.Count : 0;
			}
		}

		/// <summary>
		/// Returns the data row of the list object at the list index.
		/// </summary>
		internal UltraGridRow GetRowWithListIndex( int listIndex )
		{
			return this.GetRowWithListIndexHelper( listIndex, false );
		}

		internal UltraGridRow GetRowWithListIndexHelper( int listIndex, bool dontSyncRows )
		{
			RowsCollection top = this.TopLevelRowsCollection;
			if ( !dontSyncRows )
				top.EnsureNotDirty( );

			SparseArray actual = top.unSortedActualRows;
			if ( null == actual || listIndex < 0 || listIndex >= actual.Count )
				return null;

			return (UltraGridRow)actual[listIndex];
		}

		internal UltraGridRow GetRowFromPrintRow( UltraGridRow printRow )
		{
			if ( null == printRow )
				return null;

			if ( printRow is UltraGridGroupByRow )
			{
				foreach ( UltraGridRow row in this )
				{
					UltraGridGroupByRow groupByRow = row as UltraGridGroupByRow;
					if ( null != groupByRow && object.Equals( groupByRow.Value, ( (UltraGridGroupByRow)printRow ).Value ) )
						return row;
				}
				return null;
			}

			return this.GetRowWithListIndex( printRow.ListIndex );
		}

		/// <summary>
		/// Handles a change of the data list: rows are rebuilt on the next read.
		/// </summary>
		internal void OnListChangedHelper( ListChangedEventArgs e, bool dirtyRows )
		{
			switch ( e.ListChangedType )
			{
				case ListChangedType.ItemChanged:
					{
						UltraGridRow row = this.GetRowWithListIndexHelper( e.NewIndex, true );
						if ( null != row )
						{
							row.InvalidateItemAllRegions( true, true );
							if ( this.band.HasSortedColumns )
								this.DirtyRows( );
						}
						break;
					}
				case ListChangedType.PropertyDescriptorAdded:
				case ListChangedType.PropertyDescriptorChanged:
				case ListChangedType.PropertyDescriptorDeleted:
					break;
				default:
					if ( dirtyRows )
						this.DirtyRows( );
					break;
			}

			this.FireDataChanged( new CheckedListSettings.DataChangedEventArgs( null, null, e ) );
		}

		internal void FireDataChanged( CheckedListSettings.DataChangedEventArgs args )
		{
			if ( null != this.DataChanged )
				this.DataChanged( this, args );
		}

		/// <summary>
		/// Redraws the rows.
		/// </summary>
		public void Refresh( RefreshRow action )
		{
			this.Refresh( action, false );
		}

		/// <summary>
		/// Redraws the rows, and the rows of descendants when refreshDescendantRows is true.
		/// </summary>
		public void Refresh( RefreshRow action, bool refreshDescendantRows )
		{
			foreach ( UltraGridRow row in this.GetAllRows( IncludeRowTypes.SpecialRows ) )
			{
				row.InvalidateItemAllRegions( true, false );

				if ( refreshDescendantRows && row.IsGroupByRow )
					( (UltraGridGroupByRow)row ).Rows.Refresh( action, true );
				else if ( refreshDescendantRows && null != row.ChildBands )
					row.ChildBands.Refresh( action, true );
			}

			if ( null != this.Layout )
				this.Layout.DirtyGridElement( true );
		}

		internal void FireInitializeRowsCollection( )
		{
			UltraGridBase grid = null != this.Layout ? this.Layout.Grid : null;
			if ( null != grid )
				grid.FireCommonEvent( CommonEventIds.InitializeRowsCollection, new InitializeRowsCollectionEventArgs( this ) );
		}

		private void FireInitializeRow( UltraGridRow row )
		{
			UltraGridBase grid = null != this.Layout ? this.Layout.Grid : null;
			if ( null != grid )
				grid.FireInitializeRow( new InitializeRowEventArgs( row, false ) );
		}

		internal bool ContainsLessThanMaxRows
		{
			get
			{
				return this.ActualRowsCount < this.band.MaxRows;
			}
		}

		/// <summary>
		/// Adds a new object to the data list for the template add-row and returns its row.
		/// </summary>
		internal bool AddTemplateAddRowToDataListHelper( bool activate, out UltraGridRow newRow )
		{
			newRow = null;

			IList list = this.Data_List;
			if ( null == list || !this.band.AllowAdd( list ) || this.inAddingTemplateAddRow )
				return false;

			this.inAddingTemplateAddRow = true;
			try
			{
				int listIndex;
				IBindingList bindingList = list as IBindingList;
				if ( null != bindingList )
				{
					object added = bindingList.AddNew( );
					listIndex = list.IndexOf( added );
				}
				else
				{
					Type itemType = list.Count > 0 && null != list[0] ? list[0].GetType( ) : null;
					if ( null == itemType )
						return false;
					listIndex = list.Add( Activator.CreateInstance( itemType ) );
				}

				this.DirtyRows( );
				newRow = this.GetRowWithListIndex( listIndex );
				if ( null == newRow )
					return false;

				newRow.InternalSetIsAddRow( true );
				this.currentAddRow = newRow;
				this.band.InternalSetLastAddedRow( newRow );
				this.band.lastAddedRowAddedThroughGrid = true;

				if ( this.parentRow is UltraGridGroupByRow )
					this.band.SetGroupByValues( (UltraGridGroupByRow)this.parentRow, newRow );

				if ( activate && null != this.Layout && null != this.Layout.Grid )
					this.Layout.Grid.ActiveRow = newRow;

				return true;
			}
			finally
			{
				this.inAddingTemplateAddRow = false;
			}
		}

		internal UltraGridRow CurrentAddRow
		{
			get
			{
				if ( null != this.currentAddRow && ( this.currentAddRow.Disposed || !this.currentAddRow.InternalIsAddRow ) )
					this.currentAddRow = null;
				return this.currentAddRow;
			}
		}

		internal bool CurrentAddRowModifiedByUser
		{
			get { return null != this.CurrentAddRow && this.CurrentAddRow.DataChanged; }
		}

		internal void OnUserModifiedCellValue( UltraGridCell cell )
		{
			if ( null != cell && cell.Row == this.CurrentAddRow && null != this.Layout )
				this.Layout.DirtyGridElement( true );
		}

		#endregion // Data list

		#region Special rows

		/// <summary>
		/// Returns the filter row of the rows.
		/// </summary>
		public UltraGridFilterRow FilterRow
		{
			get
			{
				if ( null == this.filterRow )
					this.filterRow = new UltraGridFilterRow( this );
				return this.filterRow;
			}
		}

		internal bool IsFilterRowVisibleHelper
		{
			get { return FilterUIType.FilterRow == this.band.FilterUITypeResolved && this.IsTopLevel && !this.FilterRow.Hidden; }
		}

		/// <summary>
		/// Returns the template add-row of the rows, or null when the band shows none.
		/// </summary>
		public UltraGridRow TemplateAddRow
		{
			get { return TemplateAddRowLocation.None != this.TemplateRowLocationDefault ? this.TemplateAddRowInternal : null; }
		}

		internal UltraGridRow TemplateAddRowInternal
		{
			get
			{
				if ( null == this.templateAddRow )
					this.templateAddRow = new UltraGridRow( this.band, this );
				return this.templateAddRow;
			}
		}

		internal TemplateAddRowLocation TemplateRowLocationDefault
		{
			get
			{
				if ( !this.IsTopLevel && this.band.HasGroupBySortColumns && this.IsGroupByRows )
					return TemplateAddRowLocation.None;

				switch ( this.band.AllowAddNewResolved )
				{
					case AllowAddNew.TemplateOnTop:
					case AllowAddNew.TemplateOnTopWithTabRepeat:
					case AllowAddNew.FixedAddRowOnTop:
						return TemplateAddRowLocation.Top;
					case AllowAddNew.TemplateOnBottom:
					case AllowAddNew.FixedAddRowOnBottom:
						return TemplateAddRowLocation.Bottom;
					default:
						return TemplateAddRowLocation.None;
				}
			}
		}

		internal bool IsTemplateAddRowVisible
		{
			get { return TemplateAddRowLocation.None != this.TemplateRowLocationDefault && null != this.Data_List && this.band.AllowAdd( this.Data_List ); }
		}

		/// <summary>
		/// True when the row is the template or current add-row and the band keeps its add-row fixed.
		/// </summary>
		internal bool IsFixedAddRow( UltraGridRow row )
		{
			AllowAddNew allowAddNew = this.band.AllowAddNewResolved;
			if ( AllowAddNew.FixedAddRowOnTop != allowAddNew && AllowAddNew.FixedAddRowOnBottom != allowAddNew )
				return false;

			return null != row && ( row == this.templateAddRow || row == this.CurrentAddRow );
		}

		/// <summary>
		/// Returns the special rows shown above the rows: the filter row and a template add-row on top.
		/// </summary>
		internal UltraGridRow[] GetTopSpecialRows( )
		{
			List<UltraGridRow> rows = new List<UltraGridRow>( );
			if ( this.IsFilterRowVisibleHelper )
				rows.Add( this.FilterRow );
			if ( this.IsTemplateAddRowVisible && TemplateAddRowLocation.Top == this.TemplateRowLocationDefault )
				rows.Add( this.TemplateAddRowInternal );
			return rows.ToArray( );
		}

		/// <summary>
		/// Returns the special rows shown below the rows: a template add-row on the bottom.
		/// </summary>
		internal UltraGridRow[] GetBottomSpecialRows( )
		{
			List<UltraGridRow> rows = new List<UltraGridRow>( );
			if ( this.IsTemplateAddRowVisible && TemplateAddRowLocation.Bottom == this.TemplateRowLocationDefault )
				rows.Add( this.TemplateAddRowInternal );
			return rows.ToArray( );
		}

		/// <summary>
		/// Returns the rows in display order: the top special rows, the rows, then the bottom special rows when special rows are included.
		/// </summary>
		internal List<UltraGridRow> GetAllRows( IncludeRowTypes includeRowTypes )
		{
			this.EnsureNotDirty( );

			List<UltraGridRow> rows = new List<UltraGridRow>( this.sparseArray.Count + 2 );
			bool special = IncludeRowTypes.SpecialRows == includeRowTypes;
			if ( special )
				rows.AddRange( this.GetTopSpecialRows( ) );

			for ( int i = 0; i < this.sparseArray.Count; i++ )
				rows.Add( (UltraGridRow)this.sparseArray.GetItemAt( i ) );

			if ( special )
				rows.AddRange( this.GetBottomSpecialRows( ) );

			return rows;
		}

		internal int CountIncludingSpecialRows
		{
			get { return this.GetAllRows( IncludeRowTypes.SpecialRows ).Count; }
		}

		internal int GetRowCount( IncludeRowTypes includeRowTypes )
		{
			return this.GetAllRows( includeRowTypes ).Count;
		}

		internal UltraGridRow GetRowAtIndex( int index, IncludeRowTypes includeRowTypes )
		{
			return this.GetRowAtIndex( index, IncludeRowTypes.SpecialRows == includeRowTypes );
		}

		/// <summary>
		/// Returns the row at the index, counting the special rows when includeSpecialRows is true.
		/// </summary>
		internal UltraGridRow GetRowAtIndex( int index, bool includeSpecialRows )
		{
			List<UltraGridRow> rows = this.GetAllRows( includeSpecialRows ? IncludeRowTypes.SpecialRows : IncludeRowTypes.DataRowsOnly );
			return index >= 0 && index < rows.Count ? rows[index] : null;
		}

		/// <summary>
		/// Returns the fixed rows of the collection.
		/// </summary>
		internal ArrayList FixedRows
		{
			get
			{
				if ( null == this.fixedRows )
					this.fixedRows = new ArrayList( );
				return this.fixedRows;
			}
		}

		internal bool HasFixedRowsBeenAllocated
		{
			get { return null != this.fixedRows; }
		}

		/// <summary>
		/// True when rows are fixed at the top, or at the bottom when top is false.
		/// </summary>
		internal bool HasFixedRows( bool top )
		{
			return this.GetFixedRows( top ).Length > 0;
		}

		internal bool SupportsFixedRows
		{
			get { return this.IsTopLevel && !this.band.CardView; }
		}

		/// <summary>
		/// Returns the fixed rows at the top, or at the bottom when top is false.
		/// </summary>
		internal UltraGridRow[] GetFixedRows( bool top )
		{
			List<UltraGridRow> rows = new List<UltraGridRow>( );
			if ( null != this.fixedRows )
			{
				foreach ( UltraGridRow row in this.fixedRows )
				{
					if ( row.HiddenResolved )
						continue;

					if ( top == ( FixedRowStyle.Bottom != row.FixedResolvedLocation ) )
						rows.Add( row );
				}
			}
			return rows.ToArray( );
		}

		#endregion // Special rows

		#region Visible rows

		/// <summary>
		/// Returns the number of visible rows, special rows included.
		/// </summary>
		public int VisibleRowCount
		{
			get { return this.GetVisibleRowCount( true ); }
		}

		internal int GetVisibleRowCount( bool includeSpecialRows )
		{
			int count = 0;
			foreach ( UltraGridRow row in this.GetAllRows( includeSpecialRows ? IncludeRowTypes.SpecialRows : IncludeRowTypes.DataRowsOnly ) )
			{
				if ( !row.HiddenResolved )
					count++;
			}
			return count;
		}

		internal bool HasAnyVisibleRows( )
		{
			return null != this.GetFirstVisibleRow( IncludeRowTypes.DataRowsOnly );
		}

		/// <summary>
		/// Returns the first visible row, special rows included.
		/// </summary>
		public UltraGridRow GetFirstVisibleRow( )
		{
			return this.GetFirstVisibleRow( IncludeRowTypes.SpecialRows );
		}

		internal UltraGridRow GetFirstVisibleRow( IncludeRowTypes includeRowTypes )
		{
			foreach ( UltraGridRow row in this.GetAllRows( includeRowTypes ) )
			{
				if ( !row.HiddenResolved )
					return row;
			}
			return null;
		}

		/// <summary>
		/// Returns the last visible row, special rows included.
		/// </summary>
		public UltraGridRow GetLastVisibleRow( )
		{
			return this.GetLastVisibleRow( IncludeRowTypes.SpecialRows );
		}

		internal UltraGridRow GetLastVisibleRow( IncludeRowTypes includeRowTypes )
		{
			List<UltraGridRow> rows = this.GetAllRows( includeRowTypes );
			for ( int i = rows.Count - 1; i >= 0; i-- )
			{
				if ( !rows[i].HiddenResolved )
					return rows[i];
			}
			return null;
		}

		/// <summary>
		/// Returns the first visible row that is not fixed, the first that scrolls.
		/// </summary>
		internal UltraGridRow GetFirstScrollableRow( )
		{
			foreach ( UltraGridRow row in this.GetAllRows( IncludeRowTypes.SpecialRows ) )
			{
				if ( !row.HiddenResolved && !row.FixedResolved && !this.IsFixedAddRow( row ) )
					return row;
			}
			return null;
		}

		internal UltraGridRow GetNextVisibleRow( UltraGridRow row )
		{
			return this.GetNextVisibleRow( row, IncludeRowTypes.SpecialRows );
		}

		internal UltraGridRow GetNextVisibleRow( UltraGridRow row, IncludeRowTypes includeRowTypes )
		{
			List<UltraGridRow> rows = this.GetAllRows( includeRowTypes );
			for ( int i = rows.IndexOf( row ) + 1; i > 0 && i < rows.Count; i++ )
			{
				if ( !rows[i].HiddenResolved )
					return rows[i];
			}
			return null;
		}

		internal UltraGridRow GetPrevVisibleRow( UltraGridRow row )
		{
			return this.GetPrevVisibleRow( row, IncludeRowTypes.SpecialRows );
		}

		internal UltraGridRow GetPrevVisibleRow( UltraGridRow row, IncludeRowTypes includeRowTypes )
		{
			List<UltraGridRow> rows = this.GetAllRows( includeRowTypes );
			for ( int i = rows.IndexOf( row ) - 1; i >= 0; i-- )
			{
				if ( !rows[i].HiddenResolved )
					return rows[i];
			}
			return null;
		}

		/// <summary>
		/// Returns the visible row at the index among the visible rows.
		/// </summary>
		internal UltraGridRow GetRowAtVisibleIndex( int visibleIndex )
		{
			if ( visibleIndex < 0 )
				return null;

			foreach ( UltraGridRow row in this.GetAllRows( IncludeRowTypes.SpecialRows ) )
			{
				if ( row.HiddenResolved )
					continue;

				if ( 0 == visibleIndex-- )
					return row;
			}
			return null;
		}

		/// <summary>
		/// Returns the visible row the offset away from the row among the visible rows.
		/// </summary>
		internal UltraGridRow GetRowAtVisibleIndexOffset( UltraGridRow row, int offset )
		{
			int index = this.GetVisibleIndex( row );
			if ( index < 0 )
			{
				// A hidden row counts from the visible row before it.
				if ( 0 == offset )
					return null;

				UltraGridRow prev = this.GetPrevVisibleRow( row );
				index = null != prev ? this.GetVisibleIndex( prev ) : -1;
				if ( offset < 0 )
					index++;
			}

			return this.GetRowAtVisibleIndex( index + offset );
		}

		internal int GetVisibleIndex( UltraGridRow row )
		{
			if ( null == row || row.HiddenResolved )
				return -1;

			int index = 0;
			foreach ( UltraGridRow r in this.GetAllRows( IncludeRowTypes.SpecialRows ) )
			{
				if ( r == row )
					return index;

				if ( !r.HiddenResolved )
					index++;
			}
			return -1;
		}

		internal void MaintainScrollPositionHelper( )
		{
			this.sparseArray.DirtyScrollCount( );

			if ( null != this.parentRow )
				this.parentRow.NotifyScrollCountChanged( );
		}

		#endregion // Visible rows

		#region Cards

		internal UltraGridRow FirstVisibleCard
		{
			get
			{
				if ( null == this.firstVisibleCard || this.firstVisibleCard.Disposed || this.firstVisibleCard.HiddenResolved || this.IndexOf( this.firstVisibleCard ) < 0 )
					this.firstVisibleCard = this.GetFirstVisibleRow( IncludeRowTypes.DataRowsOnly );
				return this.firstVisibleCard;
			}
			set { this.firstVisibleCard = value; }
		}

		internal UltraGridRow FirstVisibleCardRow
		{
			get { return this.FirstVisibleCard; }
			set { this.FirstVisibleCard = value; }
		}

		internal UltraGridRow InternalFirstVisibleCard
		{
			get { return this.firstVisibleCard; }
		}

		/// <summary>
		/// The height of the card area: the height set by the user's resizing, else the tallest card's.
		/// </summary>
		internal int CardAreaHeight
		{
			set { this.cardAreaHeight = Math.Max( 0, value ); }
			get
			{
				if ( this.cardAreaHeight > 0 )
					return this.cardAreaHeight;

				int height = 0;
				foreach ( UltraGridRow row in this.GetAllRows( IncludeRowTypes.DataRowsOnly ) )
				{
					if ( !row.HiddenResolved )
						height = Math.Max( height, row.CardHeight );
				}
				return height + 2 * this.band.CardSpacingVertical;
			}
		}

		/// <summary>
		/// Returns the number of cards that fit in the height, cards being laid out in columns.
		/// </summary>
		internal int GetTotalActualRowsInCardArea( int areaHeight )
		{
			int count = this.GetVisibleRowCount( false );
			int cardHeight = Math.Max( 1, this.CardAreaHeight - 2 * this.band.CardSpacingVertical );
			int rowsPerColumn = Math.Max( 1, areaHeight / cardHeight );
			return Math.Min( count, rowsPerColumn );
		}

		internal bool IsCardAreaHorizontalScrollbarVisible
		{
			get { return this.band.CardView && this.band.CardSettings.MaxCardAreaCols > 0 && this.GetVisibleRowCount( false ) > this.band.CardSettings.MaxCardAreaCols; }
		}

		/// <summary>
		/// Stacks the visible cards by their heights into columns of the available height. Returns the
		/// visible index of the first card of the last column, the highest the first card can scroll to,
		/// and gives out the visible index of the first card of the column holding the first visible card.
		/// </summary>
		internal int CalculateCardAreaScrollRange( int heightAvailable, int firstVisibleRowIndex, out int firstCardHorzScrollOffset )
		{
			firstCardHorzScrollOffset = 0;

			int spacing = this.band.CardSpacingVertical;
			int columnStart = 0;
			int usedHeight = 0;
			int index = 0;
			foreach ( UltraGridRow row in this.GetAllRows( IncludeRowTypes.DataRowsOnly ) )
			{
				if ( row.HiddenResolved )
					continue;

				int cardHeight = row.CardHeight + spacing;
				if ( usedHeight > 0 && usedHeight + cardHeight > heightAvailable )
				{
					columnStart = index;
					usedHeight = 0;
				}

				usedHeight += cardHeight;

				if ( index == firstVisibleRowIndex )
					firstCardHorzScrollOffset = columnStart;

				index++;
			}

			return columnStart;
		}

		#endregion // Cards

		#region Filters and summaries

		/// <summary>
		/// Returns the column filters that filter these rows: the band's when the filters apply to all rows of the band.
		/// </summary>
		public ColumnFiltersCollection ColumnFilters
		{
			get
			{
				if ( RowFilterMode.AllRowsInBand == this.band.RowFilterModeResolved )
					return this.band.ColumnFilters;

				RowsCollection top = this.TopLevelRowsCollection;
				if ( null == top.columnFilters )
				{
					top.columnFilters = new ColumnFiltersCollection( this.band );
					top.columnFilters.SubObjectPropChanged += top.SubObjectPropChangeHandler;
				}
				return top.columnFilters;
			}
		}

		internal bool HasColumnFilters
		{
			get { return RowFilterMode.AllRowsInBand == this.band.RowFilterModeResolved ? this.band.HasColumnFilters : null != this.TopLevelRowsCollection.columnFilters; }
		}

		/// <summary>
		/// The filters in force for these rows, or null when none were made.
		/// </summary>
		internal ColumnFiltersCollection ActiveColumnFilters
		{
			get
			{
				if ( RowFilterMode.AllRowsInBand == this.band.RowFilterModeResolved )
					return this.band.ColumnFiltersInternal;

				return this.TopLevelRowsCollection.columnFilters;
			}
		}

		internal ColumnFiltersCollection ActiveColumnFiltersForceAllocation
		{
			get { return this.ColumnFilters; }
		}

		/// <summary>
		/// Sorts and filters the rows now, and those of the band's descendants when the band is given.
		/// </summary>
		internal void EnsureSortedAndFilteredHelper( ProcessMode processMode, UltraGridBand band )
		{
			this.EnsureNotDirty( );

			if ( null != this.Layout )
				this.Layout.DirtyGridElement( true );

			foreach ( UltraGridRow row in this.GetAllRows( IncludeRowTypes.DataRowsOnly ) )
			{
				if ( row.IsGroupByRow )
					( (UltraGridGroupByRow)row ).Rows.EnsureSortedAndFilteredHelper( processMode, band );
				else if ( null != band && band != this.band && null != row.ChildBands && ( ProcessMode.Lazy != processMode || row.Expanded ) )
				{
					foreach ( UltraGridChildBand childBand in row.ChildBands )
					{
						if ( childBand.HaveRowsBeenInitialized )
							childBand.Rows.EnsureSortedAndFilteredHelper( processMode, band );
					}
				}
			}
		}

		/// <summary>
		/// Returns the summary values of the rows.
		/// </summary>
		public SummaryValuesCollection SummaryValues
		{
			get
			{
				if ( null == this.summaryValues )
					this.summaryValues = new SummaryValuesCollection( this );
				return this.summaryValues;
			}
		}

		#endregion // Filters and summaries

		#region Traversal

		/// <summary>
		/// Calls the callback for the rows of the band under these rows.
		/// </summary>
		internal void InternalTraverseRowsHelper( UltraGridBand band, IRowCallback rowCallback, bool includeSpecialRows )
		{
			this.InternalTraverseRowsHelper( band, rowCallback, null, includeSpecialRows, true );
		}

		/// <summary>
		/// Calls the callback for these rows and the rows of all their descendants.
		/// </summary>
		internal void InternalTraverseRowsHelper( IRowCallback rowCallback, bool includeSpecialRows, bool traverseDescendants )
		{
			this.InternalTraverseRowsHelper( null, rowCallback, null, includeSpecialRows, traverseDescendants );
		}

		/// <summary>
		/// Calls the callback for the rows of the band, or of every band when band is null, under these rows; descendant rows are visited when traverseDescendants is true.
		/// </summary>
		internal void InternalTraverseRowsHelper( UltraGridBand band, IRowCallback rowCallback, IRowsCollectionCallback rowsCallback, bool includeSpecialRows, bool traverseDescendants )
		{
			if ( null != rowsCallback && !rowsCallback.ProcessRowsCollection( this ) )
				return;

			foreach ( UltraGridRow row in this.GetAllRows( includeSpecialRows ? IncludeRowTypes.SpecialRows : IncludeRowTypes.DataRowsOnly ) )
			{
				if ( row.IsGroupByRow )
				{
					( (UltraGridGroupByRow)row ).Rows.InternalTraverseRowsHelper( band, rowCallback, rowsCallback, includeSpecialRows, traverseDescendants );
					continue;
				}

				// The filter row holds no data and is not visited.
				if ( row.IsFilterRow )
					continue;

				if ( ( null == band || row.Band == band ) && null != rowCallback && !rowCallback.ProcessRow( row ) )
					return;

				if ( traverseDescendants && band != this.band && null != row.ChildBands )
				{
					foreach ( UltraGridChildBand childBand in row.ChildBands )
					{
						if ( null == band || band == childBand.Band || band.IsTrivialDescendantOf( childBand.Band ) )
							childBand.Rows.InternalTraverseRowsHelper( band, rowCallback, rowsCallback, includeSpecialRows, traverseDescendants );
					}
				}
			}
		}

		#endregion // Traversal

		#region Header check boxes

		/// <summary>
		/// Returns the state of the header check box of the column over these rows: checked when all rows are checked, unchecked when none, else indeterminate.
		/// </summary>
		internal CheckState GetHeaderCheckState( UltraGridColumn column )
		{
			CheckState state;
			if ( null != this.checkStateCache && this.checkStateCache.TryGetValue( column, out state ) )
				return state;

			bool anyChecked = false, anyUnchecked = false;
			foreach ( UltraGridRow row in this.GetAllRows( IncludeRowTypes.DataRowsOnly ) )
			{
				if ( !row.IsDataRow )
					continue;

				CheckState rowState = CheckedListSettings.ToCheckState( column, row.GetCellValue( column ) );
				if ( CheckState.Checked == rowState )
					anyChecked = true;
				else
					anyUnchecked = true;

				if ( anyChecked && anyUnchecked )
					break;
			}

			state = anyChecked && anyUnchecked ? CheckState.Indeterminate : anyChecked ? CheckState.Checked : CheckState.Unchecked;

			if ( null == this.checkStateCache )
				this.checkStateCache = new Dictionary<UltraGridColumn, CheckState>( );
			this.checkStateCache[column] = state;

			return state;
		}

		/// <summary>
		/// Sets the check box cells of the rows to the state.
		/// </summary>
		internal void SetCheckStateCache( UltraGridColumn column, CheckState state, bool isCancelable, bool setCellValues )
		{
			if ( setCellValues && CheckState.Indeterminate != state )
			{
				object value = CheckState.Checked == state;
				foreach ( UltraGridRow row in this.GetAllRows( IncludeRowTypes.DataRowsOnly ) )
				{
					if ( row.IsDataRow && Activation.AllowEdit == row.GetCellActivationResolved( column ) )
						row.SetCellValueConditionally( column, value );
				}
			}

			if ( null == this.checkStateCache )
				this.checkStateCache = new Dictionary<UltraGridColumn, CheckState>( );
			this.checkStateCache[column] = state;
		}

		internal void DirtyCheckStateCacheValidEntry( UltraGridColumn column )
		{
			if ( null != this.checkStateCache )
				this.checkStateCache.Remove( column );
		}

		#endregion // Header check boxes

		#region Radio buttons

		/// <summary>
		/// The cell of a radio button column last checked among these rows; none is recorded, so the rows are searched.
		/// </summary>
		internal UltraGridCell GetLastCheckedRadioButtonCell( )
		{
			return null;
		}

		#endregion // Radio buttons

		#region Merged cells

		/// <summary>
		/// Passes a change of the row's state on to the merged cells the row is part of.
		/// </summary>
		internal static void MergedCell_RowStateChanged( UltraGridRow row, MergedCell.State state )
		{
			if ( null == row || null == row.Layout )
				return;

			row.Layout.DirtyGridElement( true );
		}

		#endregion // Merged cells

		#region Nested classes

		#region RowsSparseArray

		/// <summary>
		/// The rows in display order; a slot left empty gets its row made when it is read.
		/// </summary>
		internal class RowsSparseArray : SparseArray, ICreateItemCallback
		{
			private RowsCollection rows;

			internal RowsSparseArray( RowsCollection rows ) : base( true )
			{
				this.rows = rows;
			}

			internal object GetItemAt( int index )
			{
				object item = this[index];
				if ( null == item )
				{
					item = this.CreateItem( this, index );
					this[index] = item;
				}
				return item;
			}

			/// <summary>
			/// Makes the data row of the list object at the index.
			/// </summary>
			public object CreateItem( SparseArray array, int relativeIndex )
			{
				IList list = this.rows.Data_List;
				object listObject = null != list && relativeIndex < list.Count ? list[relativeIndex] : null;
				return new UltraGridRow( this.rows.Band, this.rows, listObject, relativeIndex );
			}
		}

		#endregion // RowsSparseArray

		#region UnSortedActualRowsSparseArray

		/// <summary>
		/// The data rows in the order of the data list.
		/// </summary>
		internal class UnSortedActualRowsSparseArray : SparseArray
		{
			private RowsCollection rows;

			internal UnSortedActualRowsSparseArray( RowsCollection rows ) : base( false )
			{
				this.rows = rows;
			}

			internal UltraGridRow GetItem( int index, bool create )
			{
				UltraGridRow row = (UltraGridRow)this[index];
				if ( null == row && create )
				{
					IList list = this.rows.Data_List;
					row = new UltraGridRow( this.rows.Band, this.rows, null != list ? list[index] : null, index );
					this[index] = row;
				}
				return row;
			}

			internal UltraGridRow[] ToArray( bool create, bool skipNull )
			{
				List<UltraGridRow> result = new List<UltraGridRow>( this.Count );
				for ( int i = 0; i < this.Count; i++ )
				{
					UltraGridRow row = this.GetItem( i, create );
					if ( null != row || !skipNull )
						result.Add( row );
				}
				return result.ToArray( );
			}
		}

		#endregion // UnSortedActualRowsSparseArray

		#region ReferenceComparer

		/// <summary>
		/// Matches list objects by reference, and data row views by their data row.
		/// </summary>
		private class ReferenceComparer : IEqualityComparer<object>
		{
			// A data view may hand out a new view object for the same data row.
			bool IEqualityComparer<object>.Equals( object x, object y )
			{
				System.Data.DataRowView xView = x as System.Data.DataRowView;
				System.Data.DataRowView yView = y as System.Data.DataRowView;
				if ( null != xView && null != yView )
					return object.ReferenceEquals( xView.Row, yView.Row );

				return object.ReferenceEquals( x, y );
			}

			int IEqualityComparer<object>.GetHashCode( object obj )
			{
				System.Data.DataRowView view = obj as System.Data.DataRowView;
				return null != view ? view.Row.GetHashCode( ) : System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode( obj );
			}
		}

		#endregion // ReferenceComparer

		#region ListIndexComparer

		/// <summary>
		/// Orders rows by their list index.
		/// </summary>
		internal class ListIndexComparer : IComparer
		{
			public int Compare( object x, object y )
			{
				UltraGridRow xRow = (UltraGridRow)x;
				UltraGridRow yRow = (UltraGridRow)y;
				return xRow.ListIndex.CompareTo( yRow.ListIndex );
			}
		}

		#endregion // ListIndexComparer

		#region RowsSortComparer

		/// <summary>
		/// Orders rows by the sorted columns of the band, each ascending or descending.
		/// </summary>
		internal class RowsSortComparer : IComparer
		{
			private SortedColumnsCollection sortedColumns;
			private IGroupByEvaluatorEx[] groupByEvaluators;

			internal RowsSortComparer( SortedColumnsCollection sortedColumns )
			{
				this.sortedColumns = sortedColumns;

				// Group-by columns whose evaluator compares cells sort the way they group.
				this.groupByEvaluators = new IGroupByEvaluatorEx[sortedColumns.Count];
				for ( int i = 0; i < sortedColumns.Count; i++ )
				{
					if ( sortedColumns[i].IsGroupByColumn )
						this.groupByEvaluators[i] = GetGroupByEvaluator( sortedColumns[i] ) as IGroupByEvaluatorEx;
				}
			}

			/// <summary>
			/// The column's own group-by evaluator, else the one of its group-by mode, or null to group by value.
			/// </summary>
			internal static IGroupByEvaluator GetGroupByEvaluator( UltraGridColumn column )
			{
				return null != column.GroupByEvaluator ? column.GroupByEvaluator : GroupByEvaluatorFactory.CreateEvaluator( column );
			}

			public int Compare( object x, object y )
			{
				UltraGridRow xRow = (UltraGridRow)x;
				UltraGridRow yRow = (UltraGridRow)y;

				for ( int i = 0; i < this.sortedColumns.Count; i++ )
				{
					UltraGridColumn column = this.sortedColumns[i];
					int result;

					if ( null != this.groupByEvaluators[i] )
						result = this.groupByEvaluators[i].Compare( xRow.Cells[column], yRow.Cells[column] );
					else if ( null != column.SortComparer )
						result = column.SortComparer.Compare( xRow.Cells[column], yRow.Cells[column] );
					else
						result = DefaultCompare( xRow.GetCellValue( column ), yRow.GetCellValue( column ), column );

					if ( 0 != result )
						return SortIndicator.Descending == column.SortIndicator ? -result : result;
				}

				return xRow.ListIndex.CompareTo( yRow.ListIndex );
			}

			/// <summary>
			/// Compares two values the way the column sorts them.
			/// </summary>
			internal static int DefaultCompare( object x, object y, UltraGridColumn column )
			{
				bool caseInsensitive = null != column && SortComparisonType.CaseInsensitive == column.SortComparisonTypeResolved;
				return DefaultCompare( x, y, false, caseInsensitive );
			}

			/// <summary>
			/// Compares two values: null and DBNull come first, values of one comparable type compare with it, others compare by their text.
			/// </summary>
			internal static int DefaultCompare( object x, object y, bool compareAsText, bool caseInsensitive )
			{
				bool xNull = null == x || DBNull.Value == x;
				bool yNull = null == y || DBNull.Value == y;

				if ( xNull || yNull )
					return xNull == yNull ? 0 : ( xNull ? -1 : 1 );

				if ( !compareAsText )
				{
					if ( x.GetType( ) == y.GetType( ) && x is IComparable )
					{
						if ( x is string )
							return string.Compare( (string)x, (string)y, caseInsensitive, System.Globalization.CultureInfo.CurrentCulture );

						return ( (IComparable)x ).CompareTo( y );
					}

					if ( IsNumeric( x ) && IsNumeric( y ) )
						return Convert.ToDecimal( x ).CompareTo( Convert.ToDecimal( y ) );
				}

				return string.Compare( x.ToString( ), y.ToString( ), caseInsensitive, System.Globalization.CultureInfo.CurrentCulture );
			}

			private static bool IsNumeric( object value )
			{
				switch ( Type.GetTypeCode( value.GetType( ) ) )
				{
					case TypeCode.Byte:
					case TypeCode.SByte:
					case TypeCode.Int16:
					case TypeCode.UInt16:
					case TypeCode.Int32:
					case TypeCode.UInt32:
					case TypeCode.Int64:
					case TypeCode.UInt64:
					case TypeCode.Single:
					case TypeCode.Double:
					case TypeCode.Decimal:
						return true;
				}
				return false;
			}
		}

		#endregion // RowsSortComparer

		#endregion // Nested classes
	}

	#endregion // RowsCollection Class
}
