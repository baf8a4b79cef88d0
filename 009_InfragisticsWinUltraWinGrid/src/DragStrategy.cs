using System;
using System.Collections.Generic;

using Infragistics.Shared;
using Infragistics.Win;

using Infragistics.Win.UltraWinGrid;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Abstract base class of drag strategies used by UIElements to determine valid 
	/// drop locations when a column or group header is being dragged.
	/// </summary>
	internal abstract class DragStrategy
	{
		#region StaticFields

		internal const int INVALID_DROP_POS = -1;

		#endregion // Static fields

		#region NonSerializedFields

		// Both strategies
		protected UltraGrid grid;
		protected UltraGridBand band;
		protected ColScrollRegion csr;
		protected bool sameCSR;

		// The items being dragged, i.e. column headers or groups.
		protected List<HeaderBase> dragItems;

        #endregion// Non Serialized Fields

        #region Constructor

		/// <summary>
		/// DragStrategy constructor
		/// </summary>
		internal DragStrategy(UltraGridBand band, UltraGrid grid)
		{
			this.band = band;
			this.grid = grid;
            this.dragItems = new List<HeaderBase>();
		}

		#endregion // Constructor

		#region Static methods

		internal static HeaderBase[] ToHeaderArray(SelectedColsCollection headers)
		{
			List<HeaderBase> headerList = new List<HeaderBase>( headers.Count );

			for (int i = 0; i < headers.Count; ++i )
			{
				// Null entries are dropped, so the result can be shorter than the collection.
				if ( null != headers[i] )
					headerList.Add((HeaderBase)headers[i]);
			}

			return headerList.ToArray();
		}

		internal static HeaderBase[] ToHeaderArray(GroupsCollection groups)
		{
			List<HeaderBase> headerList = new List<HeaderBase>(groups.Count);

			for (int i = 0; i < groups.Count; ++i)
			{
				// Groups without a header are skipped as well as null groups.
				if (null != groups[i] && null != groups[i].Header)
					headerList.Add(groups[i].Header);
			}

			return headerList.ToArray();
		}

		internal static GroupHeader[] ToGroupHeaderArray(UltraGridGroup[] array)
		{
			GroupHeader[] groups = new GroupHeader[array.Length];

			// Every group must be non-null, since its Header is read directly.
			for (int i = 0; i < array.Length; i++)
				groups[i] = array[i].Header;

			return groups;
		}	


		internal static ColumnHeader[] ToColumnHeaderArray(object[] array)
		{
			ColumnHeader[] colHeaders = new ColumnHeader[array.Length];

			// num counts only entries converted to headers; entries of other types leave null
			// slots at the end of the array, which keeps the input length.
			int num = 0;

			for(int i= 0; i < array.Length; i++)
			{	
				ColumnHeader colHeader = array[i] as ColumnHeader;
				UltraGridColumn column = array[i] as UltraGridColumn;	

				if ( colHeader != null )
				{
					colHeaders[num++] = colHeader;
				}
				else 
				if ( column != null )
				{
					colHeaders[num++] = column.Header;
				}			
			}

			return colHeaders;
		}

		internal static GroupHeader[] ToGroupHeaderArray( object[] array )
		{
			GroupHeader[] groupHeaders = new GroupHeader[array.Length];
			// As above, unmatched entries leave trailing nulls rather than shortening the array.
			int num = 0;

			for (int i = 0; i < array.Length; i++)
			{
				GroupHeader groupHeader = array[i] as GroupHeader;
				UltraGridGroup group = array[i] as UltraGridGroup;

				if (groupHeader != null)
				{
					groupHeaders[num++] = groupHeader;
				}
				else if (group != null)
				{
					groupHeaders[num++] = group.Header;
				}
			}

			return groupHeaders;
		}
		

		#endregion // Static methods

		#region Internal Methods

		#region Abstract methods

		// Returns whether the headerItem passed in is valid, and adds it to the list of items
		// being dragged.
		internal abstract bool BeginDrag( HeaderBase headerItem );

		// Determines whether the current mouse position is valid as a drop target.
		internal abstract bool IsDropValid( System.Drawing.Point mouseLoc, DropLocationInfo dropLocationInfo, 
				System.Drawing.Rectangle itemBounds, bool isMultiSelectColumnChooser = false);

        // Perform the drop operation based on current mouse position, and drop location(before or 
        // after).
        internal abstract bool Drop( System.Drawing.Point point, DropLocationInfo dropLocationInfo, System.Drawing.Rectangle itemBounds );

		// Gets the list of items passed in, and makes a list to be dragged around.
		internal abstract bool CreateDragItemsList( HeaderBase headerItem );

		protected abstract bool IsGridItemValid( GridItemBase gridItem );
		#endregion // Abstract methods

		// Checks whether the mouse point is valid for the drag and drop operation.
		// This function should only be called from the abstract functions IsDropValid, and Drop.
		internal virtual bool IsLocationValid( System.Drawing.Point point, DropLocationInfo dropLocationInfo, ref System.Drawing.Rectangle itemBounds )
		{
			bool valid = false;

			ColScrollRegion csrTemp = null;
			ColScrollRegionsCollection layoutRegions = null;

			layoutRegions = this.grid.DisplayLayout.GetColScrollRegions(false);
			
			csrTemp = layoutRegions.GetRegionFromOrigin(point.X);			
			// Recomputed on every location check, so it always reflects the region under the
			// current point.
			this.sameCSR = (csrTemp == this.csr || csrTemp == null || this.csr == null);

			GridItemBase gridItem = this.GetGridItem( point, ref itemBounds ) as GridItemBase;

			// If the grid item is null, check to see if the extended location is valid.
			if ( null == gridItem )
			{
				// With no header under the point, the extended check decides; the base version
				// always returns false, so only an override can accept such a point.
				if ( false == this.IsExtendedLocationValid(point, dropLocationInfo, ref itemBounds) )
					return false;
			}
			else
			{
				// Check if the item is a valid drop target
				if ( false == this.IsGridItemValid(gridItem) )
					return valid;

				dropLocationInfo.GridItem = gridItem;
			}
		
			//check to be sure something valid is going to happen (a move)
			for( int i = 0; i < this.dragItems.Count; i++ )
			{
				HeaderBase h = this.dragItems[i];

				if ( null != h )
					valid = h.IsValidDropArea ( dropLocationInfo, point );

				// Stop Once we find an invalid drop area
				if (!valid) 
					break;
			}

			// The drop location was not valid, so reset the grid item.
			if ( false == valid )
                dropLocationInfo.GridItem = null;

			// A target in a different column scroll region from the one stored in csr is rejected
			// even when every dragged header accepted it; a null region on either side counts as
			// the same region.
			if (!sameCSR)
				valid = false;

			return valid;
		}

		// Method that gets called before the check for an item under the mouse is made, as headers
		// do not automatically include the area to their left in their bounding rectangle.
		internal virtual bool IsExtendedLocationValid( System.Drawing.Point point, DropLocationInfo dropLocationInfo, ref System.Drawing.Rectangle itemBounds )
		{
			return false;
		}


		// Computes the before/after position
		internal virtual void GetDropLocation( DropLocationInfo dropLocationInfo, System.Drawing.Point point, System.Drawing.Rectangle itemBounds )
		{
			// The header is split at its horizontal midpoint. For Left 100 and Width 81, center is
			// 140, so X 139 drops before and X 140 drops after.
			int center = itemBounds.Left + itemBounds.Width / 2;

			if ( point.X < center )
				dropLocationInfo.DropLocation = DropLocation.Before;
			else
				dropLocationInfo.DropLocation = DropLocation.After;			

			if( dropLocationInfo.IsDropTargetColumn || dropLocationInfo.IsDropTargetGroup )
			{				
                HeaderBase hdr;

                if (dropLocationInfo.IsDropTargetColumn)
                    hdr = dropLocationInfo.ColumnHeader;
                else
                    hdr = dropLocationInfo.GroupHeader;


				if ( null != hdr )
				{
					// A header partly hidden under fixed headers on the left can only take a drop
					// after it, and one under fixed headers on the right only before it; this
					// overrides the midpoint result.
					ColScrollRegion csr = hdr.Band.Layout.ActiveColScrollRegion;

					// Check if under the left headers
					if ( hdr.Band.IsHeaderScrolledUnderFixedHeadersLeft( csr, hdr ) )
						dropLocationInfo.DropLocation = DropLocation.After;
					// Check if under the right headers
					else if ( hdr.Band.IsHeaderScrolledUnderFixedHeadersRight( csr, hdr ) )
						dropLocationInfo.DropLocation = DropLocation.Before;
				}
			}			
		}

		internal List<HeaderBase>DragItems
		{
			get
			{
				return this.dragItems;
			}
		}

		
		// Determine if multi-item drag in progress
		//
		internal virtual bool IsMultiItemDrag()
		{
			// True only when two or more headers are being dragged.
			return this.GetItemCount() > 1;
		}

		// Get the item to use for creating the drag bitmap
		//
		internal virtual HeaderBase GetDragBitmapItem()
		{
			HeaderBase retItem = null;

			// The first dragged header stands for the whole set in the drag image; null when
			// nothing is being dragged.
			if (this.dragItems != null && this.dragItems.Count > 0)
			{
				retItem = this.dragItems[0];
			}

			return retItem;
		}

		#endregion // Internal Methods

		#region Protected Methods

		// Returns the object (HeaderBase) which is currently being dragged.
		protected virtual object GetGridItem( System.Drawing.Point point, ref System.Drawing.Rectangle bounds )
		{
			UltraGridLayout layout = this.grid.DisplayLayout;

			if ( null == layout )
				return null;

			UIElement uie = layout.GetUIElement(true);

			// If the element is null, return null
			if ( null == uie )
				return null;			

			uie = uie.ElementFromPoint( point );
			object gridItem = null;
			if ( null != uie )
				gridItem = uie.SelectableItem as GridItemBase;

			// Make sure the item returned is a header and not a BandHeader.
			if( gridItem is BandHeader || !(gridItem is HeaderBase ))
				gridItem = null;

			if ( null != gridItem )
			{
				// The bounds come from the enclosing header element when one exists, so a point
				// over a child element still yields the whole header's rectangle.
				HeaderUIElement headerUIElement = uie.GetAncestor( typeof(HeaderUIElement ) ) as HeaderUIElement;
				
				
				if ( null != headerUIElement )
				   uie = headerUIElement;
				

				if ( null != uie )
					bounds = uie.DrawingRect;
			}
			else
				bounds = System.Drawing.Rectangle.Empty;

			return gridItem;
		}

		#region GetNewVisiblePos

		internal static int GetNewVisiblePos( HeaderBase headerItem,	List<HeaderBase> orderedHeaders )
		{
			// Returns INVALID_DROP_POS (-1) for null input or when the header is not in the list.
			if( null == headerItem || null == orderedHeaders )
				return INVALID_DROP_POS;

			// we have to start from zero here because voilating this rule
			// which would mean not returning 1 as the visiblepostion of
			// the second column in the ordered header list introduces an
			// extra move when comparing visible positions. Note that this
			// would only matter when there are three columns involved in
			// the drag opertion, because if there were only two columns the
			// methods would return the same value for both columns and
			// hence CompareVisiblePositions would return true.
			//
			int visiblePos    = 0;			
			int updatedVisPos = INVALID_DROP_POS;

            // The result is the zero-based index in the list. For the list A, B, C, header C gives
            // 2.
            for ( int i = 0; i < orderedHeaders.Count; i++ )
            {
                if ( orderedHeaders[i] == headerItem )
                {
                    updatedVisPos = visiblePos;
                    break;
                }

				++visiblePos;
			}

			return updatedVisPos;
		}

		#endregion GetNewVisiblePos

		#region CompareVisiblePositions

		/// <summary>
		/// Returns true when the visible position of the column in
		/// the given column ordered list is the same as the visible
		/// position of the corresponding column in the other list.
		/// </summary>
		/// <param name="newHeaderList">
		/// new ordering of columns as a result of the drag operation
		/// </param>
		/// <param name="existingHeaderList">
		/// current ordering of columns
		/// </param>
		internal static bool CompareVisiblePositions( List<HeaderBase> newHeaderList, List<HeaderBase> existingHeaderList )
		{
			if( null == newHeaderList || null == existingHeaderList )
				return false;

			// Only headers present in both lists are compared; a header missing from the new list
			// is skipped rather than treated as a change.
			for( int i = 0; i < existingHeaderList.Count; i++ )
			{
				HeaderBase existingCol = existingHeaderList[i];

                for (int j = 0; j < newHeaderList.Count; j++)
                {
                    HeaderBase newCol = newHeaderList[j];

                    if (newCol != null && newCol == existingCol)
                    {
                        // Get the new and old ordered header visible position
                        int newVisiblePos = GetNewVisiblePos(existingCol, newHeaderList);
                        // The stored VisiblePosition is compared with the index in the new list,
                        // so a header whose position stays the same does not count as a move.
                        int existingVisiblePos = existingCol.VisiblePosition;

                        if (newVisiblePos == existingVisiblePos)
                            break;
                        else
                            return false;
                    }
				}
			}

			// Also true when either list is empty, since nothing is found to differ.
			return true;
		}

        #endregion CompareVisiblePositions

        #endregion // Protected Methods

		#region Private Methods

     	internal int GetItemCount()
		{
            return this.dragItems.Count;
		}
		
        #endregion Private Methods
	}
}
