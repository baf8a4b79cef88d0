using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using Infragistics.Shared;
using Infragistics.Win.Design;
using Infragistics.Shared.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;

namespace Infragistics.Win.UltraWinGrid
{
	#region Selected

	/// <summary>
	/// Represents currently selected rows, cells and columns. Use the properties of this object to change the selection.
	/// </summary>
	public class Selected
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public Selected()
		{
		}

		#region Initialize( UltraGrid grid )

		internal void Initialize( UltraGrid grid )
		{
			this.grid = grid;
		}

		#endregion // Initialize( UltraGrid grid )

		#region Grid

		internal UltraGrid Grid
		{
			get { return this.grid; }
		}

		#endregion // Grid


		#region Cells

			/// <summary>
			/// Gets the selected cells.
			/// </summary>
			public SelectedCellsCollection Cells
			{
				get
				{	
					if ( null == this.cells )
					{
						this.cells = new SelectedCellsCollection();
						this.cells.Initialize(this);
					}
					return this.cells;
				}
			}


		#endregion Cells
		
		#region Rows

			/// <summary>
			/// Gets the selected rows.
			/// </summary>
			public SelectedRowsCollection Rows
			{
				get
				{	
					if ( this.rows == null)
					{
						this.rows = new SelectedRowsCollection();
						this.rows.Initialize(this);
					}
					return this.rows;
				}
			}

		#endregion Rows
		
		#region Columns

			/// <summary>
			/// Gets the selected columns.
			/// </summary>
			public SelectedColsCollection Columns
			{
				get
				{	
					if ( this.columns == null)
					{
						this.columns = new SelectedColsCollection();
						this.columns.Initialize(this);
					}
					return this.columns;
				}
			}

		#endregion Columns

		#region HasCells

		internal bool HasCells
		{
			get { return null != this.cells && this.cells.Count > 0; } 
		}

		#endregion // HasCells

		#region HasRows

		internal bool HasRows
		{
			get { return null != this.rows && this.rows.Count > 0; } 
		}

		#endregion // HasRows

		#region HasGroupByRows

		internal bool HasGroupByRows
		{
			get { return null != this.rows && this.rows.Count > 0 && this.rows[0].IsGroupByRow; } 
		}

		#endregion // HasGroupByRows

		#region HasColumns

		internal bool HasColumns
		{
			get { return null != this.columns && this.columns.Count > 0; } 
		}

		#endregion // HasColumns

		#region SetColumns
		
		internal void SetColumns( SelectedColsCollection newColumns )
		{
			this.columns = newColumns;
			if ( null != this.columns && null == this.columns.Selected)
				this.columns.Initialize( this );
		}
		#endregion // SetColumns

		#region SetCells
		
		internal void SetCells( SelectedCellsCollection newCells )
		{
			this.cells = newCells;
			if ( null != this.cells && null == this.cells.Selected)
				this.cells.Initialize( this );
		}

		#endregion // SetCells

		#region SetRows

		internal void SetRows( SelectedRowsCollection newRows )
		{
			this.rows = newRows;
			if ( null != this.rows && null == this.rows.Selected)
				this.rows.Initialize( this );
		}
		#endregion // SetRows

		#region IsItemInCollection

		/// <summary>
		/// Checks rows, then columns, then cells, and stops at the first match. Collections that
		/// were never allocated are skipped, so their lazy getters do not create empty collections
		/// here.
		/// </summary>
		internal bool IsItemInCollection( ISelectableItem item )
		{
			if ( null == item )
				return false;

			bool returnVal = false;

			if ( null != this.rows && this.Rows.Contains((object)item) )
				returnVal = true;
			else if ( null != this.columns && this.Columns.Contains((object)item) )
				returnVal = true;
			else if ( null != this.cells && this.Cells.Contains((object)item) )
				returnVal = true;

			return returnVal;
		}
		#endregion // IsItemInCollection

		#region RemoveItemFromCollection

		internal void RemoveItemFromCollection( ISelectableItem item )
		{
			if ( item is UltraGridRow )
			{
				if ( null != this.rows )
					this.rows.Remove( (UltraGridRow)item );
			}
			else if ( item is UltraGridCell )
			{
				if ( null != this.cells )
					this.cells.Remove( (UltraGridCell)item );
			}
			else if ( item is ColumnHeader )
			{
				if ( null != this.columns )
					this.columns.Remove( (ColumnHeader)item );
			}
		}

		private static UltraGridBand GetBandFromItem( ISelectableItem item )
		{
			UltraGridBand band = null;

			if ( item is UltraGridRow )
				band = ((UltraGridRow)item).BandInternal;
			else if ( item is UltraGridCell )
				band = ((UltraGridCell)item).Band;
			else if ( item is ColumnHeader )
				band = ((ColumnHeader)item).Band;

			return band;
		}

		/// <summary>
		/// Static entry point that finds the owning grid through the item's band. It does nothing
		/// for an item without a band, for a disposed layout, or for a grid whose Selected object
		/// was never created, so no Selected is allocated just to remove an item.
		/// </summary>
		internal static void RemoveItemFromCollectionHelper( ISelectableItem item )
		{
			UltraGridBand pBand = GetBandFromItem(item);

			if (pBand == null)
				return;

			UltraGridLayout pLayout = pBand.Layout;

			if ( null != pLayout && !pLayout.Disposed )
			{
				UltraGrid pGrid = pLayout.Grid as UltraGrid;

				if ( null != pGrid && pGrid.HasSelectedBeenAllocated )
				{
					Selected pSelected = pGrid.Selected;
					pSelected.RemoveItemFromCollection( item );
				}
			}
		}

		#endregion // RemoveItemFromCollection

		#region ClearAllSelected

		/// <summary>
		/// Clears each item's selected flag before emptying its list. Doing it the other way round
		/// would leave items that still report themselves selected with no way to reach them.
		/// InternalClear is used rather than Clear, so no public clear path or selection-change
		/// handling runs.
		/// </summary>
		internal void ClearAllSelected()
		{
			if ( this.rows != null )
			{
				ClearSelectedFlags(this.rows);
				this.rows.InternalClear();
			}

			if ( this.columns != null  )
			{
				ClearSelectedFlags(this.columns);
				this.columns.InternalClear();
			}

			if ( this.cells != null  )
			{
				ClearSelectedFlags(this.cells);
				this.cells.InternalClear();
			}
		}

		private static void ClearSelectedFlags(IEnumerable gridItems)
		{
			foreach( GridItemBase gridItem in gridItems)
			{
				gridItem.InternalSelect( false, false );
			}
		}
		#endregion // ClearAllSelected

		#region ClearItemsOfType


		/// <summary>
		/// Clears only the collection that matches the kind of item passed in. The Has* checks
		/// avoid allocating an empty collection just to clear it.
		/// </summary>
		internal void ClearItemsOfType( ISelectableItem item )
		{
			if ( item is UltraGridRow) 
			{
				if ( this.HasRows ) 
					this.Rows.Clear();					
			}
			else if ( item is UltraGridCell ) 
			{
				if ( this.HasCells )
					this.Cells.Clear();
			}
			else if ( this.HasColumns && item is HeaderBase )
				this.Columns.Clear();
		}


		#endregion // ClearItemsOfType
						



		#region IsSelectionSameForItemType

		/// <summary>
		/// Treats null and empty as equal. It first tries a cheap comparison in order by reference,
		/// then falls back to an order-insensitive set comparison. For example, {a,b} and {b,a}
		/// fail the ordered pass but match in the set pass.
		/// </summary>
		private static bool CompareCollections(ICollection coll1, ICollection coll2)
		{
			if (coll1 == coll2)
				return true;

			int count1 = (coll1 != null) ? coll1.Count : 0;
			int count2 = (coll2 != null) ? coll2.Count : 0;

			// Both are either null or empty
			//
			if (count1 <= 0 && count2 <= 0)
				return true;

			if (count1 != count2)
				return false;

			// First compare in a straight forward manner. This should work most of the time.
			//
			bool sameEnumeration = true;
			System.Collections.IEnumerator etr2 = coll2.GetEnumerator();
			// Reset makes sure the second enumerator starts before its first item, so MoveNext
			// lines up with the foreach over coll1.
			etr2.Reset();

			foreach (object obj in coll1)
			{
				if (!(etr2.MoveNext() && obj == etr2.Current))
				{
					sameEnumeration = false;
					break;
				}
			}

			if (sameEnumeration)
				return true;

			// If that didn't work, then compare in a hard way. This is expensive but
			// we can't get around it.
			//
			Hashtable hash1 = new Hashtable(coll1.Count);
			Hashtable hash2 = new Hashtable(coll2.Count);
			object dummyValue = new object();

			foreach (object obj in coll1)
				hash1[obj] = dummyValue;

			foreach (object obj in coll2)
				hash2[obj] = dummyValue;

			// Equal Count values can still hold different numbers of distinct items when there are
			// duplicates. Comparing the hash sizes catches that, for example {a,a} against {a,b}.
			if (hash1.Count != hash2.Count)
				return false;

			foreach (object obj in hash1.Keys)
			{
				if (!hash2.ContainsKey(obj))
					return false;
			}

			foreach (object obj in hash2.Keys)
			{
				if (!hash1.ContainsKey(obj))
					return false;
			}

			return true;
		}

		/// <summary>
		/// Compares all items of the specified dtype.
		/// </summary>
		/// <param name="itemType"></param>
		/// <param name="selectionToCompareTo"></param>
		/// <returns></returns>
		internal bool IsSelectionSameForItemType(System.Type itemType, Selected selectionToCompareTo)
		{
			// Subclasses of each item type map to the same collection. An item type that is not a
			// row, cell or header always compares as different.
			if (typeof(UltraGridRow) == itemType || typeof(UltraGridRow).IsAssignableFrom(itemType))
				return CompareCollections(rows, selectionToCompareTo.rows);
			else if (typeof(UltraGridCell) == itemType || typeof(UltraGridCell).IsAssignableFrom(itemType))
				return CompareCollections(cells, selectionToCompareTo.cells);
			else if (typeof(HeaderBase) == itemType || typeof(HeaderBase).IsAssignableFrom(itemType))
				return CompareCollections(columns, selectionToCompareTo.columns);

			return false;
		}
		#endregion // IsSelectionSameForItemType

		#region RemoveDuplicateObjects

		/// <summary>
		/// Collapses runs of adjacent items that are the same reference, in place, and then trims
		/// the tail. Only neighbours are compared, so the list must be sorted first. For example,
		/// [a,a,b,a] becomes [a,b,a].
		/// </summary>
		internal static void RemoveDuplicateObjects( System.Collections.ArrayList list )
		{
			int			i	= 0;
			int			j	= 0;
			int			n	= list.Count;
	
			while ( j < n )
			{
				// Moves j to the last item of a run of equal items, so only that one item is
				// copied down to position i.
				while ( j + 1 < n && list[ j ] == list[ j + 1 ] )
					j++;
				if ( j >= n )
					break;
				list[ i ] = list[ j ];
				i++;j++;
			}

			if ( i < n )
				list.RemoveRange( i, n - i );
		}
		#endregion // RemoveDuplicateObjects

		#region VerifyRowsNotDirty

		/// <summary>
		/// Returns true only when the root rows were dirty and were synced. Callers read this as a
		/// sign that selected collections may have changed and that their counts need to be read
		/// again.
		/// </summary>
		internal bool VerifyRowsNotDirty()
		{
			// There is no need to sync if we didn't need to verify the selected rows.
			if ( !this.needsToVerifyRowCollections )
				return false;

			UltraGrid grid = this.grid;

			// If we don't have a grid instance, grid instance doesn't have DisplayLayout
			// instance or it is already in this method on the stack then don't do anything.
			// 
			if ( this.inVerifyRowsNotDirty || null == grid || this != grid.SelectedIfAllocated )
				return false;

			// Reset it to false so SyncRow calls below don't pick on the grid and resync this selection.
			this.needsToVerifyRowCollections = false;

			this.inVerifyRowsNotDirty = true;
			try
			{
				UltraGridLayout layout = null != grid ? grid.DisplayLayout : null;
				RowsCollection rows = null != layout ? layout.RowsIfAllocated : null;

				if ( null != rows && rows.IsRowsDirty )
				{
					rows.SyncRows( );
					return true;
				}
			}
			finally
			{
				this.inVerifyRowsNotDirty = false;
			}

			return false;
		}

		#endregion // VerifyRowsNotDirty

		#region Private Vars
			
		private SelectedCellsCollection cells = null;
		private SelectedRowsCollection rows = null;
		private SelectedColsCollection columns = null;

		private UltraGrid grid;
		private bool inVerifyRowsNotDirty = false;
		internal bool needsToVerifyRowCollections = false;

		#endregion Private Vars
		
		#region SelectionPositionSortComparer

		internal class SelectionPositionSortComparer : System.Collections.IComparer
		{
			internal SelectionPositionSortComparer()
			{
			}

			#region CompareRow
			
			/// <summary>
			/// Orders rows by the position of their ancestor chain first, then by their own Index.
			/// It is only meaningful for rows in the same band, which the caller checks, so both
			/// rows have ancestor chains of the same depth.
			/// </summary>
			internal static int CompareRow(UltraGridRow rowX, UltraGridRow rowY)
			{
				UltraGridRow parentX, parentY;

				parentX = rowX.ParentRow;
				parentY = rowY.ParentRow;

				// First, compare the parents.  If there are no parents to compare, then move on to the index.
				if (parentX != null)
				{
					int ret = CompareRow(parentX, parentY);

					// If the parents compare differently, then that's all we need, so return.
					// If they compare the same, we need to continue on to compare the row indexes.
					if (ret != 0)
						return ret;
				}

				// Second, compare the row indexes and return the result
				return rowX.Index.CompareTo(rowY.Index);
			}

			#endregion CompareRow

			#region IComparer.Compare

			int System.Collections.IComparer.Compare(object x, object y)
			{
				// Null sorts after any non-null item. Equal references return 0 before any type
				// checks.
				if (x == y)
					return 0;
				else if (x == null)
					return 1;
				else if (y == null)
					return -1;

				if ((x is UltraGridRow) && (y is UltraGridRow))
				{
					// The rows are only okay to compare against each other if they are from the same band.
					UltraGridRow rowX, rowY;

					rowX = (UltraGridRow)x;
					rowY = (UltraGridRow)y;

  					// Rows in the same band are compared through their hierarchy. Rows in
  					// different bands fall back to OverallSelectionPosition, because their Index
  					// values are not comparable.
  					if (rowX.Band == rowY.Band)
						return CompareRow(rowX, rowY);
					else
						return rowX.OverallSelectionPosition.CompareTo(rowY.OverallSelectionPosition);
				}
				else if ((x is UltraGridCell) && (y is UltraGridCell))
				{
					UltraGridCell cellX, cellY;

					cellX = (UltraGridCell)x;
					cellY = (UltraGridCell)y;

					// Cells are ordered by row first and then by column VisiblePosition, which
					// gives top-to-bottom, left-to-right order.
					int result = ((System.Collections.IComparer)this).Compare( cellX.Row, cellY.Row );
					if ( result == 0 )
						result = cellX.Column.Header.VisiblePosition.CompareTo(cellY.Column.Header.VisiblePosition );

					return result;
				}
				else if ((x is HeaderBase) && (y is HeaderBase))
				{
					HeaderBase headerX, headerY;

					headerX = (HeaderBase)x;
					headerY = (HeaderBase)y;

					return headerX.VisiblePosition.CompareTo(headerY.VisiblePosition );
				}
				else // Not equal types or unknown types
					throw new System.ArgumentException("Passed in objects must be cells or rows.");
			}

			#endregion IComparer.Compare
		}

		#endregion // SelectionPositionSortComparer

	}

	#endregion  // Selected

	#region SelectedCellsCollection

	/// <summary>
	/// A collection of selected cells.
	/// </summary>
	public class  SelectedCellsCollection : SparseCollectionBase
	{
		private Selected selected;

		/// <summary>
		/// Initializes a new instance of SelectedCellsCollection
		/// </summary>
		public SelectedCellsCollection()
		{
		}
		#region IsReadOnly

		///<summary>
		/// Have to override this because we don't want it to be readonly even
		/// when it is enumerable.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				// The collection is writable only while it is the live Cells collection of the
				// grid's current Selected object. Detached copies built for a new selection are
				// read-only through the public API.
				if ( null == this.Grid || this.Selected != this.Grid.Selected || this != this.Grid.Selected.Cells )
					return true;
				return false;
			}
		}
		#endregion // IsReadOnly

		#region InternalAdd
		internal int InternalAdd(UltraGridCell selectedCell)
		{
			return this.InternalAdd(selectedCell, true);
		}
		#endregion // InternalAdd

		#region InternalAdd

		/// <summary>
		/// Returns the existing index instead of adding a duplicate. Skipping the check is only
		/// correct when the caller already knows the cell is absent.
		/// </summary>
		internal int InternalAdd(UltraGridCell selectedCell, bool validateAlreadyExists)
		{
			if (validateAlreadyExists)
			{
				int index = this.IndexOf(selectedCell);
				if (index >= 0)
					return index;
			}

			return base.InternalAdd( selectedCell );
		}
		#endregion // InternalAdd

		#region InternalAdd
		/// <summary>
		/// Items that are not cells are skipped without notice. The return value is the index of
		/// the last cell added, or 0 when no cell was added.
		/// </summary>
		internal int InternalAdd(object[] selectedCells)
		{
			int returnValue = 0;
			for ( int i = 0; i < selectedCells.Length; ++i )
			{
				if (selectedCells[i] is UltraGridCell)
					returnValue = base.InternalAdd( selectedCells[i] as UltraGridCell );
			}

			return returnValue;
		}
		#endregion // InternalAdd

		#region InternalClear

		internal void InternalClear()
		{
			base.InternalClear();
		}

		#endregion // InternalClear

		#region Remove

		internal void Remove(UltraGridCell selectedCell)
		{
			base.InternalRemove( selectedCell );
		}

		#endregion // Remove

		#region GetEnumerator

		/// <summary>
		/// Returns the cells in the collection.
		/// </summary>
		public CellEnumerator GetEnumerator()
		{
			return( new CellEnumerator(this) );
		}

		#endregion GetEnumerator
	
		#region Indexer Property Overrides

		/// <summary>
		/// Retrieves the UltraGridCell object at the specified index. This is the
		/// default member of the class.
		/// </summary>
		public UltraGridCell this[ int index ]
		{
			get
			{
				if ( null != this.selected )
					this.selected.VerifyRowsNotDirty();

				return (UltraGridCell)this.GetItem( index );
			}
		}

        /// <summary>
        /// Returns the number of UltraGridCells in the collection.
        /// </summary>
		public override int Count 
		{
			get 
			{ 
				// if the cells collection has anything in it then it needs to be synced
				// with the rows because there are times when it won't get properly
				// updated if a row is being deleted becuase of visiblility
				//
				int result = base.Count;

				// A sync can drop cells whose rows were removed, so base.Count is read again after
				// the sync instead of returning the stale value.
				if ( result > 0 && this.selected != null && this.selected.VerifyRowsNotDirty() )
					result = base.Count;
				return result; 
			}
		}
		#endregion // Indexer Property Overrides

		#region InternalSetList

		internal void InternalSetList( SelectedCellsCollection cells )
		{
			this.InternalClear();
			base.InternalAddRange(cells);
		}

		#endregion // InternalSetList



		#region All

		/// <summary>
		/// Returns all the elements in the list.
		/// </summary>
		[Browsable( false ),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override object[] All
		{
			get
			{
				return base.All;
			}
			set
			{
				if ( this.IsReadOnly )
					throw new NotSupportedException();

				this.Clear();
				if ( value.Length > 0 )
				{
					UltraGridCell[] cells = new UltraGridCell[value.Length];
					for ( int i = 0; i < value.Length; ++i )
					{
						cells[i] = (UltraGridCell)value[i];
					}
					this.AddRange( cells );
				}
			}
		}
		#endregion // All

		
		#region Selected

		internal void Initialize( Selected selected )
		{
			this.selected = selected;
		}

		internal Selected Selected
		{
			get { return this.selected; }
		}

		#endregion


		#region Grid

		internal UltraGrid Grid
		{
			get
			{
				return this.selected == null ? null : this.selected.Grid;
			}
		}
		#endregion // Grid


	
		#region Clear
		/// <summary>
		/// Clears the selected cells.
		/// </summary>
		public void Clear()
		{
			UltraGrid grid = this.Grid;

			if ( this.IsReadOnly )
				throw new System.NotSupportedException( Shared.SR.GetString("LER_NotSupportedException_346") );
            
    		grid.ClearSelectedCells();
		}
		#endregion Clear

		#region AddRange
		/// <summary>
		/// Adds one or more UltraGridCells to the current list of selected cells.  Cells will only be added
		/// by calling this method if they belong to the same band and if the band's currently selection
		/// style will allow the passed in cells to be added.
		/// </summary>
		public void AddRange(UltraGridCell[] cells)
		{
			// All cells must share one band, and that band must belong to this grid's
			// DisplayLayout, before the band's cell SelectType rules are checked.
			if (cells.Length == 0)
				return;

			UltraGrid grid = this.Grid;
			UltraGridBand band = cells[0].Band;

			for (int i = 1; i < cells.Length; ++i)
				if (cells[i].Band != band)
					throw new ArgumentException(Infragistics.Shared.SR.GetString("LER_ArgumentException_4"), "cells");

			if ( band == null || band.Layout != grid.DisplayLayout )
				throw new ArgumentException(Infragistics.Shared.SR.GetString("LER_ArguementException_5"), "cells");

			SelectType selectStyle = band.SelectTypeCellResolved;

			if ( SelectType.None == selectStyle )
				throw new System.InvalidOperationException(Infragistics.Shared.SR.GetString("LER_InvalidOperationException1") );

			else if ( SelectType.Single == selectStyle || SelectType.SingleAutoDrag == selectStyle )
			{
				// Under Single selection the existing count and the new count together may not
				// exceed one. So adding a second cell throws instead of replacing the current one.
				if (cells.Length + this.Count > 1)
					throw new System.InvalidOperationException(Infragistics.Shared.SR.GetString("LER_InvalidOperationException2") );
			}
			else if ( SelectType.Extended != selectStyle && SelectType.ExtendedAutoDrag != selectStyle )
				throw new System.InvalidOperationException(Infragistics.Shared.SR.GetString("LER_InvalidOperationException3") );

			// If clearing the selected rows returns true, the add is abandoned. Cells are only
			// added once any row selection has been removed.
			if ( grid.ClearSelectedRows( ) )
				return;

 
			// The hashtable merges the existing and the new cells so each cell appears only once.
			// Its key order is arbitrary, so the result is sorted into screen order afterwards.
			Hashtable existingSelection = new Hashtable( );

			object dummyValue = new object( );

			for ( int i=0;i<this.Count;i++ )
			{
				existingSelection[ this[i] ] = dummyValue;
			}

			for ( int i=0;i<cells.Length;i++ )
			{
				existingSelection[ cells[i] ] = dummyValue;
			}

			//build the selected cells array list
			int count = existingSelection.Count;
			object[] selectedCells = new object[ count ];
			existingSelection.Keys.CopyTo( selectedCells, 0 );
			existingSelection = null;

			Infragistics.Win.Utilities.SortMerge( selectedCells, new Selected.SelectionPositionSortComparer() );


			// We should be creating a new selection instance and then applying
			// that because the CreateNewSelection too creates a new instance.
			//
			Selected selected = new Selected( );
			// A new Selected object is built and passed to SelectNewSelection, instead of changing
			// this collection in place. The column list is carried over so that cell and column
			// selections are kept together.
			selected.Cells.InternalAddRange( selectedCells );

			// Also like the above, we should not just copy the columns reference.
			//
			selected.Columns.InternalSetList( 
				grid.Selected.Columns
				);
			
			// Call SelectNewSelection instead so it can do crucial clean up and also
			// so it can test if selection changed or not.
			// 
			grid.SelectNewSelection( typeof(UltraGridCell), selected );
		}
		#endregion AddRange

		#region Add

		/// <summary>
		/// Applies the specified cell to the current selection.  The cell will only be added if it
		/// belongs to a band whose current <c>SelectType</c> is <c>Extended</c> or <c>Single</c>.  If
		/// the <c>SelectType</c> is <c>Single</c>, the cell will replace any existing selection.
		/// </summary>
		public void Add(UltraGridCell cell)
		{
			this.AddRange( new UltraGridCell[] { cell } );
		}
 		#endregion Add

		#region CopyTo
		/// <summary>
		/// Copies the elements of the <see cref="SelectedCellsCollection"/> to a typed array
		/// </summary>
		/// <param name="array">An array of <see cref="UltraGridCell"/> instances that is the destination.</param>
		/// <param name="index">The starting index</param>
		/// <exception cref="ArgumentOutOfRangeException">The array index is less than zero.</exception>
		/// <exception cref="ArgumentNullException">The array is a null reference (Nothing in Visual Basic).</exception>
		/// <exception cref="ArgumentException">The number of elements in the collection exceed the space from the specified index to the end of the array.</exception>
		public void CopyTo(UltraGridCell[] array, int index)
		{
			base.CopyTo( array, index );
		}
		#endregion CopyTo

		#region Sort
        /// <summary>
        /// Sorts the items in the collection using the same sort logic
        /// as used when sorting the rows in the UltraGrid.
        /// </summary>
		/// <remarks> 
		/// <p class="body"> 
		/// This method sorts the elements of this collection only. It does not sort
		/// the underlying data source, and calling this method does not
		/// implicitly call <b>EndCurrentEdit</b> or exit edit mode on the grid.
		/// </p>
		/// </remarks> 
        public void Sort()
        {
            base.Sort(new Selected.SelectionPositionSortComparer());
        }
        #endregion Sort
	}
	#endregion SelectedCellsCollection

	#region SelectedColsCollection

	#region ColumnHeaderEnumerator

	/// <summary>
	/// Custom enumerator for the <b>ColumnHeader</b> object.
	/// </summary>
	public class ColumnHeaderEnumerator : DisposableObjectEnumeratorBase
	{
		/// <summary>
		/// Initializes a new <b>ColumnHeaderEnumerator</b> class with 
		/// the specified <b>SelectedColsCollection</b>.
		/// </summary>
		/// <param name="columnHeaders">The collection that you wish to enumerate through. (<see cref="SelectedColsCollection"/>)</param>
		public ColumnHeaderEnumerator( SelectedColsCollection columnHeaders ) : base(columnHeaders)
		{
		}
		/// <summary>
		/// Returns the <see cref="ColumnHeader"/> at the currrent position.
		/// </summary>
		public ColumnHeader Current
		{
			get 
			{
				return (ColumnHeader)((System.Collections.IEnumerator)this).Current;
			}
		}
	}

	#endregion // ColumnHeaderEnumerator

	/// <summary>
	/// A collection of selected columns.
	/// </summary>
	[ ListBindable(false) ]
	public class SelectedColsCollection : SubObjectsCollectionBase
	{
		private Selected selected;
		private System.Collections.ArrayList list;

		/// <summary>
		/// Initializes a new instance of SelectedColsCollection
		/// </summary>
		public SelectedColsCollection()
		{
		}

		#region InitialCapacity

		/// <summary>
		/// Determines how big to make the internal list by default.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override int InitialCapacity { get { return 20; } }

		#endregion // InitialCapacity

		#region IsReadOnly

		///<summary>
		/// Have to override this because we don't want it to be readonly even
		/// when it is enumerable.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				if ( null == this.Grid || this.Selected != this.Grid.Selected || this != this.Grid.Selected.Columns )
					return true;
				return false;
			}
		}
		#endregion // IsReadOnly	
	
		#region InternalAdd
		internal int InternalAdd(ColumnHeader selectedCol)
		{
			// Returns the existing index instead of adding the same header twice.
			if (this.Contains(selectedCol))
			{
				return this.IndexOf( selectedCol );
			}

			return base.InternalAdd( selectedCol );
		}
		#endregion // InternalAdd

		#region InternalClear

		internal void InternalClear()
		{
			base.InternalClear();
		}

		#endregion // InternalClear

		#region Remove

		internal void Remove(ColumnHeader selectedCol)
		{
			base.InternalRemove( selectedCol );
		}

		#endregion // Remove
        
		#region GetEnumerator
		///<summary>
		/// Returns an enumerator for the ColumnHeader objects in the list.
		///</summary>
		public ColumnHeaderEnumerator GetEnumerator()
		{
			return( new ColumnHeaderEnumerator(this) );
		}

		#endregion GetEnumerator
    
		#region Indexer Property Overrides

		///<summary>
		///The <see cref="ColumnHeader"/> at the specified index.
		///</summary>
		public ColumnHeader this[ int index ]
		{
			get
			{
				return (ColumnHeader)this.GetItem( index );
			}
		}

		#endregion // Indexer Property Overrides

		#region CollectionBase Overrides

		#region List

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override System.Collections.ArrayList List
		{
			get
			{
				if ( null == this.list )
					this.list = new System.Collections.ArrayList( this.InitialCapacity );

				return this.list;
			}
		}

		#endregion // List

		#endregion // CollectionBase Overrides
        
		#region InternalSetList

		/// <summary>
		/// Shares the other collection's underlying ArrayList instead of copying it. Changes made
		/// through either collection are seen by both, and HasSameList relies on this sharing.
		/// </summary>
		internal void InternalSetList( SelectedColsCollection selectedCols )
		{
			this.list = selectedCols.list;
		}
		#endregion // InternalSetList
		
		#region HasSameList
		
		internal bool HasSameList( SelectedColsCollection selectedCols )
		{
			return this.list == selectedCols.list;
		}
		#endregion // HasSameList

		#region All

		/// <summary>
		/// Returns all the elements in the list.
		/// </summary>
		[Browsable( false ),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override object[] All
		{
			get
			{
				// CreateArray sizes the array; the copy is skipped for an empty list.
				object[] cols = CreateArray();
				if ( this.Count > 0 )
					this.List.CopyTo( cols, 0 );
				
				return cols;
			}
			set
			{
				if ( this.IsReadOnly )
					throw new NotSupportedException();

				this.Clear();
				if ( value.Length > 0 )
				{
					ColumnHeader[] cols = new ColumnHeader[value.Length];
					for ( int i = 0; i < value.Length; ++i )
					{
						cols[i] = (ColumnHeader)value[i];
					}
					this.AddRange( cols );
				}
			}
		}
		#endregion // All
		
		
		#region Selected

		internal void Initialize( Selected selected )
		{
			this.selected = selected;
		}

		internal Selected Selected
		{
			get { return this.selected; }
		}

		#endregion

		#region Grid

		internal UltraGrid Grid
		{
			get
			{
				return this.selected == null ? null : this.selected.Grid;
			}
		}
		#endregion // Grid


		#region Clear
		/// <summary>
		/// Clears the selected columns.
		/// </summary>
		public void Clear()
		{
			UltraGrid grid = this.Grid;
             
			if ( this.IsReadOnly )
				throw new System.NotSupportedException(Shared.SR.GetString("LER_NotSupportedException_346") );

			grid.ClearSelectedColumns();
		}
		#endregion Clear

		#region AddRange
		/// <summary>
		/// Adds one or more columns to the current selection.  The columns must all belong to the same band,
		/// and will only be added if their band is currently using the <c>Single</c> or <c>Extended</c> <c>SelectType</c>.
		/// </summary>
		public void AddRange(ColumnHeader[] columnHeaders)
		{
			if (columnHeaders.Length == 0)
				return;

			UltraGrid grid = this.Grid;
			UltraGridBand band = columnHeaders[0].Band;

			for (int j = 1; j < columnHeaders.Length; ++j)
				if (columnHeaders[j].Band != band)
					throw new ArgumentException(Infragistics.Shared.SR.GetString("LER_ArgumentException_6"), "columnHeaders");

			if ( band == null || band.Layout != grid.DisplayLayout )
				throw new ArgumentException(Infragistics.Shared.SR.GetString("LER_ArgumentException_7"), "columnHeaders");

			SelectType selectStyle = band.SelectTypeColResolved;

			if ( SelectType.None == selectStyle )
				throw new System.InvalidOperationException(Infragistics.Shared.SR.GetString("LER_InvalidOperationException4") );
			else if ( SelectType.Single == selectStyle || SelectType.SingleAutoDrag == selectStyle )
			{
				// Under Single selection, adding a column while one is already selected throws
				// instead of replacing it.
				if (columnHeaders.Length + this.Count > 1)
					throw new System.InvalidOperationException(Infragistics.Shared.SR.GetString("LER_InvalidOperationException5") );
			}
			else if ( SelectType.Extended != selectStyle && SelectType.ExtendedAutoDrag != selectStyle )
				throw new System.InvalidOperationException("LER_InvalidOperationException6");

			Selected newSelection = new Selected();

			int i;
			// Items are added to the raw List of a detached Selected object, which skips both the
			// duplicate check and the read-only check. Duplicates are removed after sorting
			// instead.
			for (i = 0; i < this.Count; ++i)
				newSelection.Columns.List.Add( this[i] );

			for (i = 0; i < columnHeaders.Length; ++i)
				newSelection.Columns.List.Add( columnHeaders[i] );

			// Make sure the columns are still in selection order.
			// We cannot simply assume what is selected is what the
			// app passes in as what we are adding could be scrolled
			// off screen, etc.
			//
			newSelection.Columns.List.Sort( new Selected.SelectionPositionSortComparer() );
			// Sorting first puts any duplicate headers next to each other, so this removal of
			// adjacent duplicates leaves at most one of each header.
			Selected.RemoveDuplicateObjects( newSelection.Columns.List );

			// Row and cell selections from the grid are copied into the new selection, so
			// selecting columns does not drop them.
			newSelection.Rows.InternalSetList( 
				grid.Selected.Rows
				);
			newSelection.Cells.InternalSetList( 
				grid.Selected.Cells
				);

			grid.SelectNewSelection( typeof(ColumnHeader), newSelection );
		}
		#endregion AddRange

		#region Add

		/// <summary>
		/// Applies the specified column to the current selection.  A column may only be
		/// added to the current selection if its band has a <c>SelectType</c> setting of
		/// <c>Single</c> or <c>Extended</c>.  If the <c>SelectType</c> setting is <c>Single</c>,
		/// the specified column will replace any existing selection.
		/// </summary>
		public void Add(ColumnHeader columnHeader)
		{
			this.AddRange( new ColumnHeader[] { columnHeader } );
		}
		#endregion Add
	
		#region CopyTo
		/// <summary>
		/// Copies the elements of the <see cref="SelectedColsCollection"/> to a typed array
		/// </summary>
		/// <param name="array">An array of <see cref="ColumnHeader"/> instances that is the destination.</param>
		/// <param name="index">The starting index</param>
		/// <exception cref="ArgumentOutOfRangeException">The array index is less than zero.</exception>
		/// <exception cref="ArgumentNullException">The array is a null reference (Nothing in Visual Basic).</exception>
		/// <exception cref="ArgumentException">The number of elements in the collection exceed the space from the specified index to the end of the array.</exception>
		public void CopyTo(ColumnHeader[] array, int index)
		{
			base.CopyTo( array, index );
		}
		#endregion CopyTo

		#region Sort

        /// <summary>
        /// Sorts the items in the collection using the same sort logic
        /// as used when sorting items in the UltraGrid.
        /// </summary>
		/// <remarks> 
		/// <p class="body"> 
		/// This method sorts the elements of this collection only. It does not sort
		/// the underlying data source, and calling this method does not
		/// implicitly call <b>EndCurrentEdit</b> or exit edit mode on the grid.
		/// </p>
		/// </remarks> 
        public void Sort()
		{
			// Sorts a snapshot taken from All and then rebuilds the list through the internal
			// methods, so the public read-only and selection checks are not involved.
			object[] items = this.All;
			System.Array.Sort( items, new Selected.SelectionPositionSortComparer() );

			base.InternalClear( );
			foreach( SubObjectBase item in items )
				base.InternalAdd( item );
		}
		#endregion Sort
	}
	#endregion // SelectedColsCollection
}
