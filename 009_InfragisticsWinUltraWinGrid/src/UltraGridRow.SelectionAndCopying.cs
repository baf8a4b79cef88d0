using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Represents a row of an UltraGrid.
	/// </summary>
	public partial class UltraGridRow : ActivateableGridItemBase, IUIElementTextProvider, IUIElementProvider, Infragistics.Shared.ISparseArrayMultiItem
	{
		/// <summary>
		/// Activates this row
		/// </summary>
		public bool Activate( )
		{
			// When this method is used to activate a row, make it perform a toggle kind of thing.
			//
			if ( ! this.Layout.IsDisplayLayout )
				return true;

			// Activating the row that is already active deactivates it instead. Returns true when
			// the change was cancelled, false when it took effect.
			if ( this.Layout.ActiveRow == this )
			{
				UltraGrid grid = this.Layout.Grid as UltraGrid;

				if ( null != this.Layout.Grid )
					this.Layout.Grid.SetTempActiveRow( null, false );

				if ( null != grid )
				{
					// Clearing the active cell can be refused by the grid. A non-null cell
					// afterwards means the deactivation did not happen, so true is returned.
					grid.ActiveCell = null;

					if ( null != grid.ActiveCell )
						return true;
				}

				return false;
			}
			else
			{
				// Setting ActiveRow can be cancelled. In that case the row is not scrolled into
				// view and true signals the cancellation.
				this.Layout.Grid.ActiveRow = this;
				if ( this.Layout.ActiveRow != this )
					return true;

				this.Layout.Grid.ActiveRowScrollRegion.ScrollRowIntoView( this );
			}
			return	false;
		}

		internal void SetDataChanged( bool newValue )
		{
			if ( this.IsCardStyleVariableHeight )
				this.cachedCardHeight = -1;

			// The flag is set and the event raised only when the value actually changes. Clearing
			// the cells below still runs on every false call.
			if( newValue != this.dataChanged )
			{
				// We should still clear the dataChanged flag if it was previously set.
				// 
				if ( newValue && this.HasCalcReference && ((RowReference)this.CalcReference).inCellReferenceValueSet )
				{
					// While the calc reference is writing a cell value, a request to mark the row
					// dirty is ignored. Clearing is never blocked.
					return;
				}

				this.dataChanged = newValue;

				// Don't generate the property changed event if the row has been disposed.
				//
				if ( ! this.Disposed )
					this.NotifyPropChange( PropertyIds.DataChanged );
			}

			// Clearing the row also clears the calc-manager flag and every allocated cell. HasCell
			// skips cells that were never created, so clearing does not allocate them.
			if ( ! newValue )
			{
				this.dataChangedViaCalcManager = false;

				CellsCollection cells = this.Cells;
				if (cells != null)
				{			
				for( int i = 0; i < cells.Count; i++ )
				{
						if ( cells.HasCell( i ) )
							cells[ i ].SetDataChanged( newValue );


					}
				}        
			}			
		}
		#region IUIElementProvider / IUIElementTextProvider

		#region GetBorderStyle
		/// <summary>
		/// Returns the border style associated with the element
		/// </summary>
		/// <param name="element">The element whose border style is being requested</param>
		/// <returns>The style for the element's border</returns>
		UIElementBorderStyle IUIElementProvider.GetBorderStyle( UIElement element )
		{
			return UIElementBorderStyle.None;
		}
		#endregion //GetBorderStyle

		#region GetBorderSides
		/// <summary>
		/// Returns the border sides to draw for the element.
		/// </summary>
		/// <param name="element">The element whose border sides are being requested</param>
		/// <returns>The border sides to draw for the element.</returns>
		Border3DSide IUIElementProvider.GetBorderSides( UIElement element )
		{
			return 0;
		}
		#endregion //GetBorderSides

		#region GetCursor
		/// <summary>
		/// Returns the cusor to display for the element.
		/// </summary>
		/// <param name="element">The element whose cursor is being requested.</param>
		/// <returns>The Cursor to display for the specified element.</returns>
		Cursor IUIElementProvider.GetCursor( UIElement element )
		{
			return element.Parent.Cursor;
		}
		#endregion //GetCursor

		#region InitElementAppearance
		/// <summary>
		/// Allows the element to resolve its appearance.
		/// </summary>
		/// <param name="element">The element whose appearance is being resolved</param>
		/// <param name="appearance">The appearance structure to be updated by the element. The structure is initialized with a subset of the element parent's properties</param>
		/// <param name="requestedProps">The flags specifying which properties are being requested.</param>
		void IUIElementProvider.InitElementAppearance( UIElement element, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}
		#endregion //InitElementAppearance

		#region GetText IUIElementTextProvider
		/// <summary>
		/// Text for a cell element. When the element has no column context, or the cell text is
		/// null, an empty string is returned, so callers never get null.
		/// </summary>
		string IUIElementTextProvider.GetText( DependentTextUIElement element )
		{
			UltraGridColumn column = (UltraGridColumn)element.GetContext( typeof(UltraGridColumn), true );

			string text = null;

			if ( column != null )
			{
				text = GetCellText( column );

				if ( text != null && column != null )
				{
					// Call FormatWithMaskMode rather than the method that it ultimately calls which is
					// ApplyInputMaskForDisplay.
					//
					text = column.FormatWithMaskMode( text, column.MaskDisplayMode );
				}

				// make sure that the text is not null
				if ( text == null )
					text = string.Empty;

				return text;
			}

			else 
				return string.Empty;
		}
		#endregion //GetText IUIElementTextProvider

		#region IsMultiLine IUIElementTextProvider
		bool IUIElementTextProvider.IsMultiLine( DependentTextUIElement element )
		{
            UltraGridColumn column = (UltraGridColumn)element.GetContext(typeof(UltraGridColumn), true);

            // With no column context the text is treated as multi-line.
            return column == null || column.IsCellMultiLine;
        }
		#endregion //IsMultiLine IUIElementTextProvider

		#region WrapText IUIElementTextProvider
		bool IUIElementTextProvider.WrapText( DependentTextUIElement element )
		{
			return ((IUIElementTextProvider)this).IsMultiLine( element );
		}
		#endregion //WrapText IUIElementTextProvider

		#region GetTextPadding IUIElementTextProvider
		void IUIElementTextProvider.GetTextPadding( DependentTextUIElement element, ref Size padding )
		{
		}
		#endregion //GetTextPadding IUIElementTextProvider

		#region AdjustTextDisplayRect IUIElementTextProvider
		void IUIElementTextProvider.AdjustTextDisplayRect( DependentTextUIElement element, ref Rectangle displayRect )
		{
			UltraGridColumn column = (UltraGridColumn)element.GetContext( typeof(UltraGridColumn), true );

			if ( column != null )
			{
                // A button style CellUIElement moves its text as per the buttons pressed state.
                // 
                if ( ColumnStyle.Button == column.GetStyleResolved( this ) )
                {
                    // Don't offset if the cell is not pressed.
                    // 
                    CellButtonUIElement cbuie = (CellButtonUIElement)element.GetAncestor( typeof( CellButtonUIElement ) );
                    // A pressed button cell shifts its text by 2 pixels right and down to look
                    // pushed in. An unpressed button keeps the rectangle unchanged.
                    if ( null != cbuie && cbuie.IsPressed )
                        displayRect.Offset( 2, 2 );
                }
			}
		}
		#endregion //AdjustTextDisplayRect IUIElementTextProvider

		#region IsVertical IUIElementTextProvider
		bool IUIElementTextProvider.IsVertical( DependentTextUIElement element )
		{
			return false;
		}
		#endregion //IsVertical IUIElementTextProvider

		#region HotkeyPrefix
		HotkeyPrefix IUIElementTextProvider.HotkeyPrefix( DependentTextUIElement element )
		{
			return HotkeyPrefix.None;
		}
		#endregion //HotkeyPrefix

		#endregion // IUIElementProvider / IUIElementTextProvider

		#region Row navigation and manipulation helpers

		#region GetVisibleCrossParentSibling
		/// <summary>
		/// Finds the nearest visible row in the previous or next direction that belongs to a
		/// different parent. It does this by walking up through the parent rows until one has a
		/// neighbour with visible children. The first or last child of that neighbour is returned.
		/// A root row, or a row with no such neighbour, gives null. When spanBands is false, the
		/// search is limited to this row's band.
		/// </summary>
		internal UltraGridRow GetVisibleCrossParentSibling( bool previous, bool spanBands )
		{
			UltraGridRow parentRow = this.ParentRow;
			if ( null == parentRow )
				return null;

			// Find a visible sibling of a parent-row by recursing up the hierarchy.
			//
			UltraGridRow ret = parentRow;
			UltraGridRow tmp = null;

			while ( null != ret )
			{
				// If the parent row has a visible sibling, return that.
				//
				tmp = ret.GetVisibleSiblingWithVisibleChildrenInBand( spanBands ? null : this.band, previous );
				if ( null != tmp )
				{
					ret = tmp;
					break;
				}

				// No sibling of this ancestor has children, so the search recurses one level up.
				// The row that comes back is accepted only if it has visible children itself.
				// Otherwise the loop continues from it.
				tmp = ret.GetVisibleCrossParentSibling( previous, spanBands );
				ret = tmp;

				if ( null != ret )
				{
					// If this sibling has a visible child row, return that.
					//
					bool hasChild = false;
					hasChild = ret.HasChild( spanBands ? null : this.band, true, IncludeRowTypes.SpecialRows );
					if ( hasChild )
						break;
				}
			}

			if ( null == ret )
				return null;

			// Return ret's child row.
			//
			return ret.GetChild( previous ? ChildRow.Last : ChildRow.First, spanBands ? null : this.band, IncludeRowTypes.SpecialRows );
		}
		#endregion // GetVisibleCrossParentSibling

		#region GetVisibleSiblingWithVisibleChildrenInBand
		/// <summary>
		/// Steps through visible rows from this row in one direction until it reaches one with a
		/// visible child, either in childBand or in any band when childBand is null or childBand
		/// has no parent band. Returns null when it runs out of rows or when there is no layout.
		/// This row itself is never returned.
		/// </summary>
		internal UltraGridRow GetVisibleSiblingWithVisibleChildrenInBand( UltraGridBand childBand, bool previous )
		{
			UltraGridRow ret = this;
			UltraGridLayout layout = this.Layout;
			if ( null == layout )
				return null;

			NavigateType navigateType = previous ? NavigateType.Prev : NavigateType.Next;
			// Any value below zero means "any band". Otherwise the value is only compared against
			// zero and is never used as an index.
			int bandIndex = null != childBand && null != childBand.ParentBand ? childBand.ParentColumn.Index : -1;

			bool foundVisibleChildInBand = false;
			while ( ! foundVisibleChildInBand )
			{
				UltraGridRow next = null;					
                // For group-by rows, ignore the band and instead use the row's band.
                // 
				bool ignoreBand = bandIndex < 0;
                // For every row it visits, the loop asks whether that row has children. This check
                // costs more as the rows get wider.
                next = layout.GetRelatedVisibleRow( ret, navigateType, ignoreBand, false, false );

				if ( null == next )
					return null;

				ret = next;

				if ( bandIndex < 0 )
					foundVisibleChildInBand = ret.HasChild( true, IncludeRowTypes.SpecialRows );
				else
					foundVisibleChildInBand = ret.HasChild( childBand, true, IncludeRowTypes.SpecialRows );
			}

			return ret;
		} 
		#endregion // GetVisibleSiblingWithVisibleChildrenInBand

		#endregion // Row navigation and manipulation helpers

		#region RestoreAllUnboundCells
		/// <summary>
		/// Restores the cells that are bound to the unbound columns.
		/// </summary>
		internal void RestoreAllUnboundCells( )
		{
			if ( null != this.cells )
			{
				for ( int i = 0; i < this.cells.Count; i++ )
				{
					if ( null != this.cells[i] )
						this.cells[i].RestoreUnboundData();
				}
			}
		}
		#endregion // RestoreAllUnboundCells

		#region SaveOriginalValForUnboundCells
		
		internal void SaveOriginalValForUnboundCells( )
		{
			if ( null != this.cells )
			{
				for ( int i = 0; i < this.cells.Count; i++ )
				{
					if ( this.cells.HasCell( i ) )
						this.cells[i].SaveOriginalVal( );
				}
			}
		}

		#endregion // SaveOriginalValForUnboundCells

		#region ISelectableItemOverrides

		#region SelectionStrategyDefault

		internal override ISelectionStrategy SelectionStrategyDefault
		{
			get
			{
				return ((ISelectionStrategyProvider)this.Band).SelectionStrategyRow;
			}
		}

		#endregion // SelectionStrategyDefault

		#region AddToCollection
		internal override void AddToCollection( Selected selected )
		{
			if ( null == selected )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_237") );

			// Use the InternalAdd rather than the Add method.
			// 
			selected.Rows.InternalAdd( this );
		}
		#endregion // AddToCollection

		#region RemoveFromCollection

		internal override void RemoveFromCollection( Selected selected )
		{
			selected.Rows.Remove( this );
		}

		#endregion // RemoveFromCollection

		#region GetRowsForSelection

		/// <summary>
		/// Builds the list of rows between the pivot row of the active scroll region and this row,
		/// in that order. A cell pivot is mapped to its row. With no pivot the list is empty.
		/// </summary>
		internal SelectedRowsCollection GetRowsForSelection( bool select )
		{
			return this.GetRowsForSelection( select, null );
		}

		// Selecting rows one at a time can take a long time if the rows involved are expensive to 
		// enumerate, so the rows in the range are enumerated in a single pass.
		//
		internal SelectedRowsCollection GetRowsForSelection( bool select, ISelectableItem selectableItem )
		{
			SelectedRowsCollection ret = new SelectedRowsCollection( );

			GridItemBase pivotItem = this.Layout.Grid.ActiveRowScrollRegion.GetPivotItem( );

			UltraGridRow pivotItemAsRow = pivotItem as UltraGridRow;
			if ( null == pivotItemAsRow && pivotItem is UltraGridCell )
				pivotItemAsRow = ((UltraGridCell)pivotItem).Row;

			// Having no pivot row means no range can be formed.
			if ( null == pivotItemAsRow )
				return ret;

			long thisPos = this.OverallSelectionPosition;
			long pivotPos = pivotItemAsRow.OverallSelectionPosition;

			// Walks from the pivot toward this row. Rows that cannot be selected are skipped, but
			// the walk still passes through them. If this row is not reached, the walk stops when
			// no rows remain.
			if ( thisPos != pivotPos && select )
			{
				NavigateType continueDirection;
				if ( thisPos > pivotPos )
					continueDirection = NavigateType.Next;
				else
					continueDirection = NavigateType.Prev;

				UltraGridRow row =
					// Use Layout.GetRelatedVisibleRow rather than row.GetRelatedVisibleRow.
					// row.GetRelatedVisibleRow will use the band of the row rather than the
					// collection of visible rows that the layout might be using. In our case
					// the GetRelatedVisibleRow should use the visible rows of the row scroll
					// region.
					//
					this.Layout.GetRelatedVisibleRow( pivotItemAsRow, continueDirection, false, true, true );

				while ( null != row )
				{
					if ( row.CanSelectItem( selectableItem ) )
						ret.InternalAdd( row );

					if ( row == this )
						break;

					row = this.Layout.GetRelatedVisibleRow( row, continueDirection, false, true, true );
				}
			}
			
			// Add the pivot row as that row may not be added by the loop above. Because if
			// we are selecting row in the opposite direction, the pivot cell's row may not
			// be the pivot row. Another case when the pivot cell's row is not visible but
			// the row we are trying to select is.
			// It doesn't matter if the pivot row gets added twice.
			//
			if ( select )
				ret.InternalInsert( 0, pivotItemAsRow );
			
			return ret;
		}

		#endregion // GetRowsForSelection

		#region CanSelectItem
		internal bool CanSelectItem( ISelectableItem item )
		{
			return null == item ? this.Selectable : item.IsSelectable;
		}
		#endregion // CanSelectItem

		#region CalcSelectionRange

		/// <summary>
		/// Builds newSelection as the rows between the pivot and this row. Unless existing
		/// selection is being cleared, rows from initialSelection that lie outside that range are
		/// kept, along with the selected column headers.
		/// </summary>
		internal override void CalcSelectionRange( 
			Selected newSelection, 
			bool clearExistingSelection, 			
			bool select,
			Selected initialSelection )
		{
			GridItemBase pivotItem = this.Layout.Grid.ActiveRowScrollRegion.GetPivotItem( );

			// If the pivot item is null or a cell, then set the pivot item and call 
			// CalcSelectionRange again.
			//
			if ( null == pivotItem || pivotItem is UltraGridCell )
			{
				// A missing pivot, or a cell pivot, is replaced with this row, and the method runs
				// again. On the second run the pivot is a row, so the recursion is one level deep.
				this.Layout.Grid.ActiveRowScrollRegion.SetPivotItem( this );
				this.CalcSelectionRange( newSelection, clearExistingSelection, select, initialSelection );
			}
			else
			{
				UltraGridRow pivotItemAsRow = pivotItem as UltraGridRow;

				// Instead of tunnelling through additional stack frames to check the
				// CanSelectItem for each row, just enumerate the collection directly.
				// 
				SelectedRowsCollection rows = this.GetRowsForSelection( select );
				foreach ( UltraGridRow row in rows )
					newSelection.Rows.InternalAdd( row, false );

				rows = null;

				if ( ! clearExistingSelection )
				{
					long thisPos = this.OverallSelectionPosition;
					long pivotPos = pivotItemAsRow.OverallSelectionPosition;

					// Keep the rows from the initial selection that are outside the range between
					// this row and the pivot row.
					//
					foreach ( UltraGridRow row in initialSelection.Rows )
					{
						long rowPos = row.OverallSelectionPosition;

						// The range is inclusive at both ends. For example, with pivot 3 and this
						// row 7, previously selected rows at 2 or 8 are kept, while rows 3 to 7
						// come only from the range.
						if ( thisPos > pivotPos )
						{
							if ( rowPos < pivotPos || rowPos > thisPos )
								newSelection.Rows.InternalAdd( row );
						}
						else
						{
							if ( rowPos < thisPos || rowPos > pivotPos )
								newSelection.Rows.InternalAdd( row );
						}
					}

					// Add the column header selections.
					//
					UltraGrid ultraGrid = this.Layout.Grid as UltraGrid;
					if ( null != ultraGrid )
					{
						foreach ( ColumnHeader column in ultraGrid.Selected.Columns )
							newSelection.Columns.InternalAdd( column );
					}
				}
			}
		}
		#endregion // CalcSelectionRange

		#region SetInitialSelection

		internal override void SetInitialSelection( Selected currentSelection, Selected initialSelection )
		{
			if ( null != currentSelection.Rows )
			{
				foreach ( UltraGridRow row in currentSelection.Rows )
					initialSelection.Rows.InternalAdd( row );
			}
		}

		#endregion // SetInitialSelection

		#endregion // ISelectableItemOverrides

		#region ISparseArrayMultiItem Implementation


		#region GetOwnerData ISparseArrayMultiItem

		object Infragistics.Shared.ISparseArrayItem.GetOwnerData  ( Infragistics.Shared.SparseArray context )
		{
			// A row sits in two sparse arrays: the parent collection's sorted array and an
			// unsorted one. Each array keeps its own owner data on the row. Any context other than
			// the sorted array is treated as the unsorted one.
			if ( context == this.ParentCollection.SparseArray )
			{
				return this.sortedRows_SparseArrayOwnerData;
			}
			else
			{
				return this.unsortedRows_SparseArrayOwnerData;
			}
		}
		#endregion //GetOwnerData ISparseArrayMultiItem

		#region SetOwnerData ISparseArrayMultiItem

		void Infragistics.Shared.ISparseArrayItem.SetOwnerData  ( object ownerData, Infragistics.Shared.SparseArray context )
		{
			if ( context == this.ParentCollection.SparseArray )
			{
				this.sortedRows_SparseArrayOwnerData = ownerData;
			}
			else
			{
				this.unsortedRows_SparseArrayOwnerData = ownerData;
			}
		}
		#endregion //SetOwnerData ISparseArrayMultiItem

		#region ScrollCount ISparseArrayMultiItem

		int Infragistics.Shared.ISparseArrayMultiItem.ScrollCount
		{
			get
			{
				return this.ScrollCountInternal;
			}
		}
		#endregion //ScrollCount ISparseArrayMultiItem

		#region ScrollCountInternal

		/// <summary>
		/// This is the number of scroll positions the row occupies: 1 for itself plus its expanded
		/// child bands, and 0 when hidden. When the layout caches band info, the value is stored
		/// per row. A ScrollCount of -1 marks an entry that has not been computed.
		/// </summary>
		internal int ScrollCountInternal
		{
			get
			{
				UltraGridLayout.CachedRowInfo cachedRowInfo = null;
				Dictionary<UltraGridRow, UltraGridLayout.CachedRowInfo> cachedRowData = null;

				bool hidden = this.HiddenInternal;
				
				// Hidden rows bypass the cache and are always recalculated.
				if ( ! hidden && null != this.Layout && this.Layout.IsCachingBandInfo )
				{
					cachedRowData = this.Layout.CachedRowData;
					if ( cachedRowData.TryGetValue( this, out cachedRowInfo ) && cachedRowInfo.ScrollCount > -1 )
						return cachedRowInfo.ScrollCount;
				}

				int retVal = this.CalculateScrollCount();

				if ( null != cachedRowData )
				{
					if ( null != cachedRowInfo )
						cachedRowInfo.ScrollCount = retVal;
					else
					{
						// The lookup can miss the first time, or the computation can add an entry
						// for this row. The lookup is repeated before adding, because Add would
						// throw on a duplicate key.
						if ( !cachedRowData.TryGetValue( this, out cachedRowInfo ) )
						{
							cachedRowInfo = new UltraGridLayout.CachedRowInfo( );
							cachedRowData.Add( this, cachedRowInfo );
						}
						cachedRowInfo.ScrollCount = retVal;
					}
				}

				return retVal;
			}
		}
		#endregion //ScrollCountInternal

		#region CalculateScrollCount

		private int CalculateScrollCount()
		{
			int retVal = 0;

			bool hidden = this.HiddenInternal;

			if (!hidden)
			{
                // A fixed add-row is always visible in a scrollable row scroll-region and
                // doesn't scroll with the rest of the rows.
                // 
                if ( this.parentCollection.IsFixedAddRow( this ) )
                    return retVal;

				retVal++;

				if (this.Expanded)
				{
					ChildBandsCollection childBands = this.ChildBands;

					if (childBands != null)
						retVal += childBands.ScrollCount;
				}
			}

			return retVal;
		}
		#endregion //CalculateScrollCount		

		#region GetItemAtScrollIndex ISparseArrayMultiItem

		/// <summary>
		/// Index 0 is this row. Index n maps to index n-1 within the child bands. For example,
		/// index 3 is the third item inside the child bands.
		/// </summary>
		object Infragistics.Shared.ISparseArrayMultiItem.GetItemAtScrollIndex( int scrollIndex )
		{
			// A parent row can only expand upto a single level. As in, it cannot have child
			// rows under it. It can only have bands. The bands' rows can in turn have more
			// rows under them. In other words, a parent row cannot be its own child row.
			// So if the scrollIndex is 0, then this row gets returned. Other wise we get the 
			// object through the child bands.
			//
			return 0 == scrollIndex
				? (object)this
				: (object)this.ChildBands.GetItemAtScrollIndex( scrollIndex - 1 );
		}
		#endregion //GetItemAtScrollIndex ISparseArrayMultiItem

		#region NotifyScrollCountChanged

		internal void NotifyScrollCountChanged()
		{
			if (null != this.ParentCollection)
				this.ParentCollection.NotifyRowScrollCountChanged( this );
		}
		#endregion //NotifyScrollCountChanged	
		#endregion //ISparseArrayMultiItem Implementation

		#region CopyRowPropertiesFrom

		internal void CopyRowPropertiesFrom( UltraGridRow source, RowPropertyCategories rowProperties )
		{
			// Each category is copied only when its flag is set in rowProperties. Appearances are
			// cloned, so the two rows never share an appearance object.
			if ( ( RowPropertyCategories.Appearance == ( rowProperties & RowPropertyCategories.Appearance ) ) )
			{
				if ( source.HasAppearance )
					this.Appearance = (Appearance)source.Appearance.Clone( );

				if ( source.HasCellAppearance )
					this.CellAppearance = (Appearance)source.CellAppearance.Clone( );

				if ( source.HasPreviewAppearance )
					this.PreviewAppearance = (Appearance)source.PreviewAppearance.Clone( );

                if (source.HasRowSelectorAppearance)
                    this.RowSelectorAppearance = (Appearance)source.RowSelectorAppearance.Clone();
			}

			if ( RowPropertyCategories.Expanded == ( rowProperties & RowPropertyCategories.Expanded ) )
				this.expanded = source.expanded;

            // Card compression is copied only when the destination row is in compressed card
            // style.
            if ( this.IsCardStyleCompressed && RowPropertyCategories.CardCompression == ( rowProperties & RowPropertyCategories.CardCompression ) )
                this.IsCardCompressed = source.IsCardCompressed;

			if ( RowPropertyCategories.Hidden == ( rowProperties & RowPropertyCategories.Hidden ) )
				this.hidden = source.Hidden;

            // We need to transfer the row spacing before and row spacing after when copying print layouts.
            // 
            if ( RowPropertyCategories.RowSpacing == ( rowProperties & RowPropertyCategories.RowSpacing ) )
            {
                this.rowSpacingBefore = source.rowSpacingBefore;
                this.rowSpacingAfter = source.rowSpacingAfter;
            }

			// Height is copied only when the source height was set explicitly, so automatically
			// computed heights are not carried over.
			if ( source.heightSetManually && RowPropertyCategories.Height == ( RowPropertyCategories.Height & rowProperties ) )
				this.Height = source.Height;

			if ( ( RowPropertyCategories.Values == ( rowProperties & RowPropertyCategories.Values ) )
				|| ( RowPropertyCategories.Editors == ( rowProperties & RowPropertyCategories.Editors ) )
				|| ( RowPropertyCategories.CellTag == ( rowProperties & RowPropertyCategories.CellTag ) ) )
			{
				if ( ! this.IsGroupByRow )
				{
					#region Non Group By Row

					if ( RowPropertyCategories.CellTag == ( rowProperties & RowPropertyCategories.CellTag ) )
					{
						// Assign the tag
						this.Tag = source.Tag;
					}

					ColumnsCollection columns = null != source.BandInternal ? source.BandInternal.Columns : null;

					if ( null != columns )
					{
						// For each column that found in the source, find the corresponding column
						// in the initialize-from collection, if found, then clone the value and
						// set it on the corresponding cell for the appropriate values.
						//
						for ( int i = 0, count = columns.Count; i < count; i++ )
						{
							UltraGridColumn column = columns[i];

							UltraGridCell sourceCell = null != column ? source.GetCellIfAllocated( column ) : null;

							if ( null != sourceCell )
							{
								// Cells are matched by column key, because the destination band
								// may be a different band object. Columns missing from the
								// destination are skipped.
								UltraGridCell dest = this.BandInternal.Columns.Exists( column.Key ) ? this.Cells[column.Key] : null;

								if ( null != dest )
								{
									// Only unbound values are copied. Bound values come from the
									// data source.
									if ( RowPropertyCategories.Values == ( rowProperties & RowPropertyCategories.Values )
										&& ! column.IsBound )
										dest.Value = sourceCell.Value;

									if ( RowPropertyCategories.Editors == ( rowProperties & RowPropertyCategories.Editors ) )
									{
										dest.Editor = sourceCell.Editor;
										dest.ValueList = sourceCell.ValueList;
									}

									if ( RowPropertyCategories.CellTag == ( rowProperties & RowPropertyCategories.CellTag ) )
									{
										dest.Tag = sourceCell.Tag;
									}
								}
							}
						}
					}
					#endregion // Non Group By Row
				}
			}

			// Formula columns take their calculated value from the source calc reference. Unbound
			// cells also get the cell value, unless the Values category has already copied it
			// above.
			if ( ! this.IsGroupByRow && null != source.BandInternal 
				&& null != source.Layout && null != source.Layout.CalcManager )
			{
				ColumnsCollection columns = source.BandInternal.Columns;

				if ( null != columns )
				{
					for ( int i = 0, count = columns.Count; i < count; i++ )
					{
						UltraGridColumn targetColumn = columns[i];						
						if ( null != targetColumn && targetColumn.HasActiveFormula &&
							this.Band.Columns.Exists( targetColumn.Key ) )
						{
							UltraGridCell dest = this.Cells[targetColumn.Key];
							UltraGridCell srceCell = source.Cells[targetColumn];

							FormulaTargetRefBase destRef = dest.CalcReference;
							FormulaTargetRefBase srceRef = srceCell.CalcReference;
							if ( null != destRef && null != srceRef )
							{
								destRef.InternalCopyValueFrom( srceRef );

								bool copyCellValueIntoRef =
									false == targetColumn.IsBound &&
									RowPropertyCategories.Values != ( rowProperties & RowPropertyCategories.Values );

								if ( copyCellValueIntoRef )
									dest.Value = srceCell.Value;
							}
						}
					}
				}
			}

			if ( RowPropertyCategories.Activation == ( rowProperties & RowPropertyCategories.Activation )
				&& ! this.IsGroupByRow )
			{
				this.activation = source.activation;

				// Copy appereances, visiblilities, activations and etc... from cells.
				if ( null != source.Band && null != source.Band.Columns )
				{
					for ( int i = 0; i < source.Band.Columns.Count; i++ )
					{
						UltraGridColumn column = source.Band.Columns[i];

						if ( null == column || ! source.HasCell( column ) )
							continue;
						
						//get the source cell
						//
						UltraGridCell sourceCell = source.Cells[column];

						UltraGridCell dest = this.Band.Columns.Exists( column.Key ) ? this.Cells[column.Key] : null;

						if ( null != dest ) // add here to avoid indentation
						{
							if ( sourceCell.HasAppearance && sourceCell.Appearance.HavePropertiesBeenSet( AppearancePropFlags.AllRender ) )
								dest.Appearance = (Appearance)sourceCell.Appearance.Clone( );
							
							// copy hiddden settings
							if ( sourceCell.Hidden )
								dest.Hidden = true;

							// copy the other cell properties
							dest.Activation			= sourceCell.Activation;
							dest.IgnoreRowColActivation	= sourceCell.IgnoreRowColActivation;
							
						}
					}
				}
			}


			// Child rows are handled through print-related settings only, and only for child bands
			// whose rows were created in the source and whose key exists in the destination.
			if ( null != source.childBands && null != this.ChildBands )
			{
				for ( int i = 0; i < source.ChildBands.Count; i++ )
				{
					UltraGridChildBand childBand = source.ChildBands[i];
                    // Check HaveRowsBeenInitialized to make sure the row has the child
                    // rows. If no child rows then there is really no point in going thorugh all this.
                    //
					if ( null != childBand && childBand.HaveRowsBeenInitialized 
						&& this.ChildBands.Exists( childBand.Band.Key ) )
					{
						UltraGridChildBand copyChildBand = this.ChildBands[childBand.Band.Key];
					
						CopyPrintRelatedSettings( childBand.Rows, copyChildBand.Rows );
					}
				}
			}

			if ( RowPropertyCategories.Description == ( rowProperties & RowPropertyCategories.Description ) )
				this.description = source.description;

			// StartsNewPrintedPage is always copied, whatever the categories are.
			this.StartsNewPrintedPage = source.StartsNewPrintedPage;
		}

        // For multi-cell selection in printing and exporting, will need to copy the print row/band
        // layout settings to the grid's layout rows from which the print/exported rows were generated.
        // 
        internal static void CopyPrintRelatedSettings( RowsCollection source, RowsCollection dest )
        {
            // Copy the row order.
            // 
            CopyRowOrder( source, dest );

            // Copy the filters
            // 
            CopyColumnFilters( source, dest );

            // Copy the formula summary values
            // 
            CopyFormulaSummaryValues( source, dest );

            // Copy the fixed rows.
            // 
            CopyFixedRows( source, dest );
        }

        /// <summary>
        /// Reorders the destination rows to match the order of the source print rows. Plain rows
        /// are matched by list index. Group-by rows are matched by group value, with each actual
        /// group used at most once. If any row cannot be matched, the original order saved in
        /// actual is restored.
        /// </summary>
        private static void CopyRowOrder( RowsCollection source, RowsCollection dest )
        {
            if ( false == source.hasMovedRows )
                return;

            // Make sure the actual rows collection is up-to-date.
            // 
            dest.EnsureNotDirty( );

            // Copy the rows from print rows to the actual ones.
            // 
            SparseArray srcActual = dest.UnSortedActualRows;
            bool failed = false;
            UltraGridRow[] actual = dest.SparseArray.ToArray( typeof( UltraGridRow ) ) as UltraGridRow[];
            Dictionary<UltraGridRow, UltraGridRow> actualGroupByRowMap = null;

            bool isGroupByRows = source.IsGroupByRows;

            if ( isGroupByRows )
            {
                // Matching group-by rows by value is quadratic in the number of groups.
                actualGroupByRowMap = new Dictionary<UltraGridRow, UltraGridRow>( source.Count );

                List<UltraGridRow> actualGroupByRows = new List<UltraGridRow>( actual );
                foreach ( UltraGridRow printGroupByRow in source )
                {
                    bool found = false;
                    object printGroupByRowValue = ((UltraGridGroupByRow)printGroupByRow).Value;
                    foreach ( UltraGridRow actualGBR in actualGroupByRows )
                    {
                        object actualGroupByRowValue = ((UltraGridGroupByRow)actualGBR).Value;
                        if ( object.Equals( printGroupByRowValue, actualGroupByRowValue ) )
                        {
                            actualGroupByRowMap[printGroupByRow] = actualGBR;
                            actualGroupByRows.Remove( actualGBR );
                            found = true;
                            break;
                        }
                    }

                    if ( ! found )
                    {
                        failed = true;
                        break;
                    }
                }
            }

            // The array is cleared before the rebuild. That is why the snapshot in actual has to
            // be taken first, for the rollback on failure.
            dest.SparseArray.Clear( );

            foreach ( UltraGridRow printRow in source )
            {
                if ( ! isGroupByRows )
                {
                    int listIndex = printRow.ListIndex;

                    // An index outside the unsorted actual rows means the print row has no
                    // counterpart, and the whole reorder is abandoned.
                    if ( listIndex >= 0 && listIndex < srcActual.Count )
                        dest.SparseArray.Add( srcActual[listIndex] );
                    else
                    {
                        failed = true;
                        break;
                    }
                }
                else
                {
                    UltraGridRow actual2;
                    bool success = actualGroupByRowMap.TryGetValue( printRow, out actual2 );
                    if ( success )
                        dest.SparseArray.Add( actualGroupByRowMap[printRow] );
                    else
                    {
                        failed = true;
                        break;
                    }
                }
            }
            
            if ( failed )
            {
                dest.SparseArray.Clear( );
                dest.SparseArray.AddRange( actual );
            }
        }

        internal static void CopyFixedRows( RowsCollection source, RowsCollection dest )
        {
            // Fixed rows are rebuilt from scratch. Print fixed rows that have no matching actual
            // row are dropped.
            if ( dest.HasFixedRowsBeenAllocated )
                dest.FixedRows.Clear( );

            if ( source.HasFixedRowsBeenAllocated )
            {
                foreach ( UltraGridRow printFixedRow in source.FixedRows )
                {
                    UltraGridRow row = dest.GetRowFromPrintRow( printFixedRow );
                    if ( null != row )
                        dest.FixedRows.Add( row );
                }
            }
        }

        private static void CopyColumnFilters( RowsCollection source, RowsCollection dest )
        {
            if ( null != source && null != dest && source.HasColumnFilters )
                dest.ColumnFilters.InitializeFrom( source.ColumnFilters, PropertyCategories.All );
        }

        private static void CopyFormulaSummaryValues( RowsCollection source, RowsCollection dest )
        {
            if ( null != source && null != dest && source.Band.HasSummaries )
            {
                SummaryValuesCollection srcFormulas = source.SummaryValues;
                SummaryValuesCollection destFormulas = dest.SummaryValues;
                // Walks the source summaries and looks each one up through the destination
                // collection. Summaries with no match, or without calc references on both sides,
                // are left untouched.
                for ( int i = 0, count = srcFormulas.Count; i < count; i++ )
                {
                    SummaryValue printFormula = srcFormulas[i];
                    SummaryValue destFormula = destFormulas.GetFormulaSummaryFromPrintFormulaSummary( printFormula );

                    if ( null != destFormula )
                    {
                        FormulaTargetRefBase srcRef = printFormula.CalcReference;
                        FormulaTargetRefBase destRef = destFormula.CalcReference;

                        if ( null != destRef && null != srcRef )
                        {
                            object oldValue = destFormula.Value;

                            destRef.InternalCopyValueFrom( srcRef );

                            // Raises the change using the value read before the copy, so listeners
                            // can see both the old and the new value.
                            destFormula.OnSummaryValueChanged( oldValue, destFormula.Value );
                        }
                    }
                }
            }
        } 

        #endregion // CopyRowPropertiesFrom

		#region OnDispose

		/// <summary>
		/// Called when this instance is to be disposed.
		/// </summary>
		protected override void OnDispose( )
		{
            // Remove the row from the selected rows collection.
            //
			UltraGridLayout layout = this.Layout;
            // Layout is dereferenced here without a null check, unlike the appearance cleanup
            // below.
            if ( selectedValue )
            {
                UltraGrid ultraGrid = layout.Grid as UltraGrid;

                // We have to make sure that the layout has not been disposed, so we call the Disposed
                // property of the Layout obj.
                // 
                if ( !layout.Disposed && ultraGrid != null )
                    ultraGrid.Selected.Rows.Remove( this );
            }

			// remove any multi-cast appearances
			if ( this.appearance != null ) 
			{
				if ( null != layout )
					layout.RemoveMulticastAppearance(this.appearance, this);

				// Each appearance is removed from the layout's multicast list and unhooked from
				// the property-change handler. This stops a disposed row from receiving
				// notifications.
				this.appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearance = null;
			}

			if ( this.cellAppearance != null ) 
			{
				if ( null != layout )
					layout.RemoveMulticastAppearance(this.cellAppearance, this);

				this.cellAppearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.cellAppearance = null;
			}

            if (this.rowSelectorAppearance != null)
            {
                if (null != layout)
                    layout.RemoveMulticastAppearance(this.rowSelectorAppearance, this);

                this.rowSelectorAppearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.rowSelectorAppearance = null;
            }

			if ( this.previewAppearance != null ) 
			{
				if ( null != layout )
					layout.RemoveMulticastAppearance(this.previewAppearance, this);

				this.previewAppearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.previewAppearance = null;
			}			

			// Unhook the prop change notification.
			//
			if ( null != this.dataErrorInfo )
			{
				this.dataErrorInfo.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.dataErrorInfo = null;
			}

			if ( null != this.resolvedUltraGridRowDataErrorInfo )
			{
				this.resolvedUltraGridRowDataErrorInfo = null;
			}

			// Cells are disposed and the reference is cleared. The child bands are disposed, but
			// the childBands field still points to them afterwards.
			if ( null != this.cells )
				this.cells.Dispose();			
			
			this.cells = null;


			// Dispose the child rows as well
			//
			if ( null != this.childBands )
				this.childBands.Dispose( );


			this.listObject = null;

			this.listObject_ForComparison = null;

			// UI Automation providers for this row are released before base disposal.
			if ( null != layout )
				layout.DisposeUIAProviders( this );

			// Call base class Dispose
			//
			base.OnDispose( );
		}

		#endregion // OnDispose

		#region Public Accessibility-Related

		#region AccessibilityObject

		/// <summary>
		/// Retrieves the <see cref="AccessibleObject"/> associated with the object.
		/// </summary>
		public AccessibleObject AccessibilityObject
		{
			get
			{
				// Created lazily, the first time it is asked for. If the grid is null, the object
				// stays null and creation is tried again on the next call.
				if ( this.accessibilityObject == null )
				{
					UltraGridBase grid = this.band.Layout.Grid;
					
					if ( grid != null )
						this.accessibilityObject = grid.CreateAccessibilityInstance( this );
				}
        
				return this.accessibilityObject;
			}
		}
		#endregion AccessibilityObject

		/// <summary>
		/// Access to child header's accessible object
		/// </summary>
		internal AccessibleObject ColHeadersAccessibilityObject
		{
			get
			{
				if (this.HiddenResolved == true)
					return null;

				
				// if our visible rows collection contains this row and the row is in header mode
				// then return the accessibility object - otherwise return null
				// 
				foreach ( VisibleRow row in this.Layout.ActiveRowScrollRegion.VisibleRows )
				{
					if ( row.Row == this && row.HasHeader )
					{
						if ( colHeadersAccessibilityObject == null ) 
							colHeadersAccessibilityObject = this.Layout.Grid.CreateAccessibilityInstance( new HeadersCollection.HeadersAccessibleObject( this ) );

						return colHeadersAccessibilityObject;
					}
				}
				
				return null;
			}
		}

        #endregion //Public Accessibility-Related

        #region Private\Internal Properties

        #region CalcReference

        internal RowReferenceBase CalcReference
        {
            get
            {
                // Created lazily. Group-by rows get a GroupByRowReference and other rows get a
                // RowReference. Without a layout, null is returned and nothing is cached.
                if ( null == this.calcReference && null != this.Layout )
                {
                    // Check to see if the row is a group-by row before creating the reference.
                    // If it is, then create the GroupByRowReference.
                    //
                    if ( !this.IsGroupByRow )
                        this.calcReference = new RowReference( this );
                    else
                    {
                        UltraGridGroupByRow groupByRow = (UltraGridGroupByRow)this;
                        this.calcReference = new GroupByRowReference( groupByRow );
                    }
                }

                return this.calcReference;
            }
        }

        #endregion // CalcReference
        
		#region HasCalcReference

		internal bool HasCalcReference
		{
			get
			{
				return null != this.calcReference;
			}
		} 

		#endregion // HasCalcReference
		
		#region OverallHierarchyLevel

		// Returns the hierarchy level of the row throughout the rows collections and not
		// within the row's band.
		// 
		internal int OverallHierarchyLevel
		{
			// Counts parent rows up to the root. A top-level row is at level 0, and its grandchild
			// is at level 2.
			get
			{
				UltraGridRow parentRow = this.ParentRow;
				if ( null == parentRow )
					return 0;

				return parentRow.OverallHierarchyLevel + 1;
			}
		}

		#endregion // OverallHierarchyLevel

        #endregion //Private\Internal Properties

        #region Private\Internal Methods

        #region InvalidateItemAllRegions

        // Overload of InvalidateItemAllRegions with a parameter that dirties the merged cell.
        //
        internal void InvalidateItemAllRegions( bool recalcRects, bool dirtyMergedCell )
        {
            this.InvalidateItemAllRegions( recalcRects );

            if ( dirtyMergedCell )
                RowsCollection.MergedCell_RowStateChanged( this, MergedCell.State.Invalidate );
        }

        #endregion // InvalidateItemAllRegions

        #region InvalidateCellAllRegions
        internal void InvalidateCellAllRegions( UltraGridColumn column, bool invalidate, bool dirtyChildElems )
        {
            this.InvalidateCellAllRegions( column, invalidate, dirtyChildElems, false, false );
        }

		// Overload that takes in includeRowSelector parameter.
		//
		internal void InvalidateCellAllRegions( UltraGridColumn column, bool invalidate, bool dirtyChildElems,
			bool includeRowSelector, bool includeRowAutoPreview )
		{
			// Rows that are not potentially on screen are skipped. Otherwise every combination of
			// column and row scroll region is checked, because the row can be shown in each one.
			if ( this.IsPotentiallyVisibleOnScreen && null != this.Layout )
			{
				RowScrollRegionsCollection rsrs = this.Layout.RowScrollRegions;
				ColScrollRegionsCollection csrs = this.Layout.ColScrollRegions;

				for ( int i = 0; i < csrs.Count; i++ )
				{
					for ( int j = 0; j < rsrs.Count; j++ )
					{
						UIElement rowUIElem = this.GetUIElement( rsrs[j], csrs[i], false );

						if ( null != rowUIElem )
						{
							if ( includeRowAutoPreview )
							{
								// Auto-preview can change the height of the row, so the whole grid
								// element is dirtied and the verify version is bumped. This
								// happens once for every region where the row has an element.
								this.Layout.DirtyGridElement( true, true );								
								this.Layout.BumpGrandVerifyVersion( );
							}

							UIElement cellElem = rowUIElem.GetDescendant( typeof( CellUIElementBase ), column );

							UIElement rowSelElem = includeRowSelector ? rowUIElem.GetDescendant( typeof( RowSelectorUIElementBase ) ) : null;

							// Dirtying child elements takes priority. A plain invalidate is used
							// only when dirtyChildElems is false.
							if ( dirtyChildElems )
							{
								if ( null != cellElem )
									cellElem.DirtyChildElements( invalidate );

								if ( null != rowSelElem )
									rowSelElem.DirtyChildElements( invalidate );
							}
							else if ( invalidate )
							{
								if ( null != cellElem )
									cellElem.Invalidate( );								

								if ( null != rowSelElem )
									rowSelElem.Invalidate( );
							}
						}
					}
				}
			}
		}
		#endregion // InvalidateCellAllRegions
        #endregion //Private\Internal Methods
    }
}
