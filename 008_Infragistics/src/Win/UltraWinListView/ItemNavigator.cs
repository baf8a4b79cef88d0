using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// Provides provides methods that can be used to get neighboring items depending
	/// on the current view, items alignment and position in the layout.
	/// </summary>
	internal class ItemNavigator
	{
		#region Member variables

		private UltraListViewItem item;
		private UltraListView listView;

		#endregion // Member variables

		#region Constructor

		internal ItemNavigator( UltraListViewItem item )
		{
			this.item = item;
			this.listView = item.Control;

			// Every navigation query reads the control, so an item without a control is rejected
			// straight away.
			if ( null == this.listView )
				throw new ArgumentNullException( "CellNavigator instance created with null UltraListView - no can do" );
		}

		#endregion // Constructor

		#region Properties, Public

		#region ItemToTheLeft

		/// <summary>
		/// Gets the <see cref="UltraListViewItem"/> to the left of the associated item.
		/// </summary>
		public UltraListViewItem ItemToTheLeft
		{
			get { return this.GetItemToRightOrLeft( NavigationDirection.Left ); }
		}

		#endregion // ItemToTheLeft

		#region ItemToTheRight

		/// <summary>
		/// Gets the <see cref="UltraListViewItem"/> to the right of the associated item.
		/// </summary>
		public UltraListViewItem ItemToTheRight
		{
			get { return this.GetItemToRightOrLeft( NavigationDirection.Right ); }
		}

		#endregion // ItemToTheRight

		#region ItemAbove

		/// <summary>
		/// Gets the <see cref="UltraListViewItem"/> above the associated item.
		/// </summary>
		public UltraListViewItem ItemAbove
		{
			get { return this.GetItemAboveOrBelow( NavigationDirection.Above ); }
		}

		#endregion // ItemAbove

		#region ItemBelow

		/// <summary>
		/// Gets the <see cref="UltraListViewItem"/> below the associated item.
		/// </summary>
		public UltraListViewItem ItemBelow
		{
			get { return this.GetItemAboveOrBelow( NavigationDirection.Below ); }
		}

		#endregion // ItemBelow

		#region FirstItem

		/// <summary>
		/// Gets the first <see cref="UltraListViewItem"/> in the <see cref="UltraListView"/> control.
		/// </summary>
		public UltraListViewItem FirstItem
		{
			get
			{
				VisibleItemsCollection itemsCollection = this.listView.VisibleItems;
				int itemCount = itemsCollection.Count;

				ItemSettingsResolved resolvedItemSettings = this.listView.ItemSettingsResolved;

				// Disabled items are skipped; null when every visible item is disabled or the list
				// is empty.
				for ( int i = 0; i < itemCount; i++ )
				{
					UltraListViewItem curItem = itemsCollection[i];

					if ( resolvedItemSettings.IsEnabled( curItem ) )
						return curItem;
				}

				return null;
			}
		}

		#endregion // FirstItem

		#region LastItem

		/// <summary>
		/// Gets the last <see cref="UltraListViewItem"/> in the <see cref="UltraListView"/> control.
		/// </summary>
		public UltraListViewItem LastItem
		{
			get
			{
				VisibleItemsCollection itemsCollection = this.listView.VisibleItems;
				int itemCount = itemsCollection.Count;

				int loopCounter = itemCount - 1;

				ItemSettingsResolved resolvedItemSettings = this.listView.ItemSettingsResolved;

				for ( int i = loopCounter; i >= 0; i-- )
				{
					UltraListViewItem curItem = itemsCollection[i];

					if (resolvedItemSettings.IsEnabled(curItem))
						return curItem;
				}

				return null;
			}
		}

		#endregion // LastItem

		#region Location

		/// <summary>
		/// Logical position of the item in scrolled content coordinates; in grouped mode Y includes
		/// the heights of earlier groups and of the own group's header.
		/// </summary>
		public Point Location
		{
			get
			{
				Point iconPos = new Point( -1, -1 );

				bool groupsResolved = this.listView.ShowGroupsResolved;

				int grpHeight = groupsResolved ? this.HeightOfPreceedingGroups : 0;
                grpHeight += groupsResolved ? this.listView.GroupMetrics.GetGroupHeaderHeight( this.item.Group ) : 0;

                Size containerSize = this.listView.Metrics.ItemContainerSize;
				int itemsPerLogicalRow = this.ItemsPerLogicalRow;
				bool itemsPositionedFromLeftToRight = this.ItemsPositionedFromLeftToRight;
				bool isViewIconic = this.listView.IsViewIconic;

				VisibleItemsCollection itemTable = groupsResolved
					? this.item.Group.VisibleItems
					: this.listView.VisibleItems;

				int itemIndex = groupsResolved
					? this.item.VisibleIndexInGroup
					: this.item.VisibleIndex;

				Size resolvedItemSize = this.listView.ItemSettingsResolved.ItemSize;

				if ( UltraListViewStyle.Details == this.listView.View
					|| (UltraListViewStyle.List == this.listView.View && !this.listView.ViewSettingsList.MultiColumn ) )
				{
					// Simple case - items are stacked beneath each other.
					//
					iconPos.X = 0;
					// Single-column views stack rows, so Y is index times item height. For example
					// index 3 with 20-pixel items gives Y 60.
					iconPos.Y = resolvedItemSize.Height * itemIndex;
				}
				else if ( itemsPositionedFromLeftToRight )
				{
					// Row-major grid. For example index 7 with 3 per row is row 2, column 1.
					int row = itemIndex / itemsPerLogicalRow;
					int column = itemIndex % itemsPerLogicalRow;

					iconPos.Y = row * resolvedItemSize.Height;
					iconPos.X = column * resolvedItemSize.Width;
				}
				else // TopToBottom
				{
					// Column-major grid: itemsPerLogicalRow is the number of items in each column
					// here.
					int column = itemIndex / itemsPerLogicalRow;
					int row = itemIndex % itemsPerLogicalRow;

					// In a multi-column list, columns are spaced by the list column width rather
					// than the item width.
					int multiColumnMultiplier = UltraListViewStyle.List == this.listView.View
						? this.listView.ItemSettingsResolved.ColumnWidthList
						: resolvedItemSize.Width;

					iconPos.X = multiColumnMultiplier * column;
					iconPos.Y = row * resolvedItemSize.Height;
				}

				iconPos.Y += grpHeight;

				return iconPos;
			}
		}

		#endregion // Location

		#region HeightOfPreceedingGroups

		private int HeightOfPreceedingGroups
		{
			get
			{
				bool groupsResolved = this.listView.ShowGroupsResolved;

				int preceedingGroupsHeight = 0;

				if ( groupsResolved )
				{
					VisibleGroupsCollection groups = this.listView.VisibleGroups;
					int groupCount = groups.Count;

					for ( int i = 0; i < groupCount; i++ )
					{
						UltraListViewGroup group = groups[i];

						// Adds up heights only for groups before the item's own group; the loop
						// stops at that group.
						if ( this.item.Group == group )
							break;

						preceedingGroupsHeight += this.listView.GroupMetrics.GetGroupHeight( group );
					}
				}

				return preceedingGroupsHeight;
			}
		}

		#endregion // HeightOfPreceedingGroups

		#region LogicalRowsPerPage

		private int LogicalRowsPerPage
		{
			get
			{
				Size viewSize = this.listView.Metrics.ItemViewableAreaSize;
				Size itemSize = this.listView.ItemSettingsResolved.ItemSize;
				bool itemsPosFromLeftToRight = this.ItemsPositionedFromLeftToRight;
				bool iconic = this.listView.IsViewIconic;
				bool multiColumnList = this.listView.ItemSettingsResolved.IsMultiColumnList;

				// First Row, First Column
				//
				int rowsPerPage = 0;
				if ( iconic || multiColumnList )
				{
					rowsPerPage = itemsPosFromLeftToRight
						? viewSize.Height / itemSize.Height
						: viewSize.Width / itemSize.Width;
				}
				else
				{
					rowsPerPage = viewSize.Height / itemSize.Height;
				}

				// At least one row per page, so page moves always move.
				return Math.Max( rowsPerPage, 1 );
			}
		}

		#endregion // LogicalRowsPerPage

		#region LogicalColumn
		
		private int LogicalColumn
		{
			get
			{
				// -1 signals an item that is not in the visible list.
				if ( this.item.VisibleIndex < 0 )
					return -1;

				bool groupsResolved = this.listView.ShowGroupsResolved;
				int itemsPerLogicalRow = this.ItemsPerLogicalRow;
				int itemIndex = groupsResolved ? this.item.VisibleIndexInGroup : this.item.VisibleIndex;

				int column = itemIndex % itemsPerLogicalRow;

				return column;
			}
		}

		#endregion // LogicalColumn

		#region FirstItemInSameIconRow

		public UltraListViewItem FirstItemInSameIconRow
		{
			get
			{
				if ( UltraListViewStyle.Details == this.listView.View
					|| (UltraListViewStyle.List == this.listView.View && !this.listView.ViewSettingsList.MultiColumn ) )
					return this.item; // same as 'ItemToTheLeft' navigation.

				ItemSettingsResolved resolvedItemSettings = this.listView.ItemSettingsResolved;

				bool itemsPosFromLeftToRight = this.ItemsPositionedFromLeftToRight;
				bool groupsResolved = this.listView.ShowGroupsResolved;

				VisibleItemsCollection itemTable = groupsResolved
					? this.item.Group.VisibleItems
					: this.listView.VisibleItems;

				// Holds a per-row count when left to right, otherwise a column count derived from
				// the whole visible list.
				int logicalRows = itemsPosFromLeftToRight
					? this.ItemsPerLogicalRow
					: this.listView.VisibleItems.Count / this.ItemsPerLogicalRow;

				int listVisibleIndex = groupsResolved
					? this.item.VisibleIndexInGroup
					: this.item.VisibleIndex;

				// zero based row index of item, or column index when items are not
				// positioned from left to right
				//
				int rowOrColumnIndex = itemsPosFromLeftToRight
					? listVisibleIndex / logicalRows
					: listVisibleIndex % this.ItemsPerLogicalRow;

				int firstIndexInRow = itemsPosFromLeftToRight
					? rowOrColumnIndex * logicalRows
					: rowOrColumnIndex;

				// When the item is first visible item, this could be -1 and ArgErr exception
				// will be thrown.
				//
				firstIndexInRow = Math.Max( firstIndexInRow, 0 );

				// Returns the first enabled item before this one in the row; falls back to the
				// item itself.
				for ( int i = firstIndexInRow; i < listVisibleIndex; i++ )
				{
					UltraListViewItem curItem = itemTable[i];

					if ( resolvedItemSettings.IsEnabled( curItem ) )
						return curItem;
				}

				return this.item;
			}
		}

		#endregion // FirstItemInSameIconRow

		#region LastItemInSameIconRow

		public UltraListViewItem LastItemInSameIconRow
		{
			get
			{
				if ( UltraListViewStyle.Details == this.listView.View
					|| (UltraListViewStyle.List == this.listView.View && !this.listView.ViewSettingsList.MultiColumn ) )
					return this.item; // same as 'ItemToTheRight' navigation.

				ItemSettingsResolved resolvedItemSettings = this.listView.ItemSettingsResolved;
				bool itemsPosFromLeftToRight = this.ItemsPositionedFromLeftToRight;
				bool groupsResolved = this.listView.ShowGroupsResolved;

				VisibleItemsCollection itemTable = groupsResolved
					? this.item.Group.VisibleItems
					: this.listView.VisibleItems;

				int logicalRows = itemsPosFromLeftToRight
					? this.ItemsPerLogicalRow
					: this.listView.VisibleItems.Count / this.ItemsPerLogicalRow;

				// what is the index of the current item?
				int listVisibleIndex = groupsResolved
					? this.item.VisibleIndexInGroup
					: this.item.VisibleIndex;

				// zero based row and column index of item
				//
				int columnIndex = itemsPosFromLeftToRight
					? listVisibleIndex % this.ItemsPerLogicalRow
					: listVisibleIndex / this.ItemsPerLogicalRow;

				// calc the lastIndex - and make sure it is not beyond count-1
				// remember, this is a 0 based index.
				//
				int lastIndexInRow = itemsPosFromLeftToRight
					? listVisibleIndex + ( logicalRows - columnIndex ) - 1
					: listVisibleIndex + ( logicalRows - columnIndex ) * this.ItemsPerLogicalRow;

				// In column-major layout the jump can pass the end when the last column is short,
				// so it drops back by one column.
				if ( !itemsPosFromLeftToRight )
				{
					if ( lastIndexInRow > itemTable.Count - 1 )
						lastIndexInRow -= this.ItemsPerLogicalRow;
				}

				lastIndexInRow = Math.Min( lastIndexInRow, itemTable.Count - 1 );

				// Scans from the row's end back toward this item and returns the farthest enabled
				// item.
				for ( int i = lastIndexInRow; i > listVisibleIndex; i-- )
				{
					UltraListViewItem curItem = itemTable[i];

					if ( resolvedItemSettings.IsEnabled( curItem ) )
						return curItem;
				}

				// can't do anything with this - the item on the lastIndex is this one,
				// which means that there is no column to the right of this item.
				//
				return this.item;
			}
		}

		#endregion // LastItemInSameIconRow ( helper derived property )

		#endregion // Properties, Public

		#region Properties, Private

		// ---------------------------------------------------------------------------- //
		#region ItemsPerLogicalRow
		private int ItemsPerLogicalRow
		{
			get
			{
				// deal with what type of 'view' we are in first.
				//
				UltraListViewStyle view = this.listView.View;
				Size viewSize = this.listView.Metrics.ItemViewableAreaSize;
				int itemsPerLogicalRow = 1;

				if ( UltraListViewStyle.Details == view || UltraListViewStyle.List == view )
				{
					if ( this.listView.ItemSettingsResolved.IsMultiColumnList )
					{
						int itemHeight = this.listView.ItemMetrics.ItemHeightList;
						// A multi-column list fills columns top to bottom, so the count is the
						// number of rows that fit in the height.
						itemsPerLogicalRow = viewSize.Height / itemHeight;
					}
				}
				else
				{
					bool itemsPosFromLeftToRight = this.ItemsPositionedFromLeftToRight;

					Size iconItemSize = this.listView.ItemSettingsResolved.GetItemSizeIconic( false );

					int itemLogicalSize = itemsPosFromLeftToRight ? iconItemSize.Width : iconItemSize.Height;

					itemsPerLogicalRow = itemsPosFromLeftToRight
						? viewSize.Width / itemLogicalSize
						: viewSize.Height / itemLogicalSize;
				}

				// Clamped to 1 because callers divide and take remainders by this value.
				return Math.Max( itemsPerLogicalRow, 1 );
			}
		}
		#endregion // ItemsPerLogicalRow

		#region ItemsPositionedFromLeftToRight

		private bool ItemsPositionedFromLeftToRight
		{
			get
			{
				return ItemAlignment.LeftToRight == this.listView.ItemSettingsResolved.Alignment;
			}
		}

		#endregion // ItemsPositionedFromLeftToRight

		// ---------------------------------------------------------------------------- //
		#endregion // Properties, Private

		// ---------------------------------------------------------------------------- //
		#region Methods, Public

        public UltraListViewItem GetNextOrPreviousEnabledItem( UltraListViewItem item, NavigationDirection direction )
        {
            if ( null == item )
                return null;

            // First see if the item is enabled - and return it
            // if it is.
            //
            ItemSettingsResolved resolvedSettings = this.listView.ItemSettingsResolved;

            // An enabled item is returned unchanged; only a disabled one starts a search.
            if ( resolvedSettings.IsEnabled( item ) )
                return item;

            VisibleItemsCollection itemTable = this.listView.VisibleItems;

            bool goingBackwards = ( NavigationDirection.Above == direction || NavigationDirection.Left == direction );
            int limit  = goingBackwards ? 0 : itemTable.Count - 1;
            int offset = goingBackwards ? -1 : 1;

            
            int currItemVisibleIndex = item.VisibleIndex;
            UltraListViewItem nextItem = null;

            do
            {
                // Check to make sure we haven't exceeded the limit
                // in either direction
                //
                currItemVisibleIndex += offset;

                // Past either end the last item examined is returned even though it is disabled.
                if (  goingBackwards && currItemVisibleIndex < limit ||
                    ! goingBackwards && currItemVisibleIndex > limit )
                    break;

                nextItem = itemTable[ currItemVisibleIndex ];
            }
            // Keep going until we found an enabled item (since we need the visible
			// index for the above break condition, we cannot do the keep looping
			// condition as we should).
            //
            while( ! resolvedSettings.IsEnabled( nextItem ) );

            return nextItem;
        }

		#endregion // Methods, Public

		// ---------------------------------------------------------------------------- //
		#region Methods, Private

		#region GetItemToRightOrLeft

		private UltraListViewItem GetItemToRightOrLeft( NavigationDirection direction )
		{
			UltraListViewStyle view = this.listView.View;
			Size viewSize = this.listView.Metrics.ItemViewableAreaSize;

			UltraListViewItem resultItem = null;

			// Single-column layouts have no horizontal neighbours.
			if ( UltraListViewStyle.Details == view
				|| (UltraListViewStyle.List == view && !this.listView.ViewSettingsList.MultiColumn ) )
				// There are no columns to the right and left if view is not 'Icon'.
				//
				return null;

			bool itemsPosFromLeftToRight = this.ItemsPositionedFromLeftToRight;
			ItemSettingsResolved resolvedItemSettings = this.listView.ItemSettingsResolved;
			VisibleItemsCollection itemTable = this.listView.VisibleItems;

			// what is the offset? if items are positioned from left to right, then
			// the 'next' item is 1 item index away, OR (below) is one of the ItemsPerLogicalRows index away.
			//
			int offset = 0;
			int itemsPerLogicalRow = this.ItemsPerLogicalRow;
			int limit  = NavigationDirection.Left == direction ? 0 : itemTable.Count - 1;

			if ( itemsPosFromLeftToRight )
			{
				offset = NavigationDirection.Left == direction ? -1 : 1;
			}
			else
			{
				// In column-major layout the neighbour sideways is one whole column away.
				offset = NavigationDirection.Left == direction
						? itemsPerLogicalRow * -1 
						: itemsPerLogicalRow;
			}

			// Since some items may be disabled, we will want to loop until we reach 
			// the boundaries of this container, skipping any of the disabled items that
			// we may encounter in the navigation direction.
			//
			// Are there any other stops to make? 
			int tempStopper = this.item.VisibleIndex + offset;

			while ( true )
			{
				// Have we gone past either end of the collection?
				if ( tempStopper < 0 || tempStopper >= itemTable.Count )
					break;

				// We should always find an item at this index since the loop is
				// based on the array length.
				//
				UltraListViewItem item = itemTable[tempStopper] as UltraListViewItem;

				// Steps over disabled items in the same direction until either end of the visible
				// list.
				if ( item != this.item && resolvedItemSettings.IsEnabled( item ) )
				{
					resultItem = item;
					break;
				}

				// Adjust between indexes
				//
				tempStopper += offset;
			}

			// We don't need to do this if each item width is fixed.
			//
			if ( false == itemsPosFromLeftToRight )
			{
				// The step may cross into another group, whose rows start afresh, so the target is
				// checked against groups.
				this.VerifyTargetItem( ref resultItem, direction );
			}

			return resultItem;
		}

		#endregion // GetItemToRightOrLeft

		#region GetItemAboveOrBelow

		private UltraListViewItem GetItemAboveOrBelow( NavigationDirection direction )
		{
			UltraListViewStyle view = this.listView.View;
			Size viewSize = this.listView.Metrics.ItemViewableAreaSize;

			UltraListViewItem resultItem = null;

			bool itemsPosFromLeftToRight = this.ItemsPositionedFromLeftToRight;
			ItemSettingsResolved resolvedItemSettings = this.listView.ItemSettingsResolved;
			VisibleItemsCollection itemTable = this.listView.VisibleItems;
			
			// Set the offset amount that determines how many items to skip.
			//
			int offset = 0;
			int itemsPerLogicalRow = this.ItemsPerLogicalRow;
			int limit  = NavigationDirection.Left == direction ? 0 : itemTable.Count - 1;

			// Up and down move one index in column-major and single-column layouts, and one whole
			// row in row-major grids.
			if ( false == itemsPosFromLeftToRight 
					|| UltraListViewStyle.Details == view
					|| ( UltraListViewStyle.List == view && !this.listView.ViewSettingsList.MultiColumn ) )
			{
				offset = NavigationDirection.Above == direction ? -1 : 1;
			}
			else
			{
				offset = NavigationDirection.Above == direction
						? itemsPerLogicalRow * -1
						: itemsPerLogicalRow;
			}

			// Since some items may be disabled, we will want to loop until we reach 
			// the boundaries of this container, skipping any of the disabled items that
			// we may encounter in the navigation direction.
			//
			// Are there any other stops to make? 
			int tempStopper = this.item.VisibleIndex + offset;

			while ( true )
			{
				// Have we gone past either end of the collection?
				if ( tempStopper < 0 || tempStopper >= itemTable.Count )
					break;

				// We should always find an item at this index since the loop is
				// based on the array length.
				//
				UltraListViewItem item = itemTable[tempStopper] as UltraListViewItem;

				if ( item != this.item && resolvedItemSettings.IsEnabled( item ) )
				{
					resultItem = item;
					break;
				}

				// Adjust between indexes
				//
				tempStopper += offset;
			}

			// If items are not positioned from left to right, than we don't need to verify 
			// the target item since we are navigating up or down an equal number of times.
			//
			if ( itemsPosFromLeftToRight )
			{
				// A row step can land in another group at a different column, so the target is
				// looked up again by column.
				this.VerifyTargetItem( ref resultItem, direction );
			}

			return resultItem;
		}

		#endregion // GetItemAboveOrBelow

		private void VerifyTargetItem( ref UltraListViewItem targetItem, NavigationDirection direction )
		{
			// No item to verify
			if ( null == targetItem )
				return;

			// No groups, no need to check anything.
			if ( false == this.listView.ShowGroupsResolved )
				return;

			// Nothing to verify if both items are in the same group.
			if ( this.item.Group == targetItem.Group )
				return;

			ItemSettingsResolved resolvedItemSettings = this.listView.ItemSettingsResolved;

			// We need to get the group
			UltraListViewGroup targetGroup = targetItem.Group;

			// We know the groups are different, here we need to check the group (if there are any),
			// that we would be navigating in a valid row.
			//
			int rowLength = this.ItemsPerLogicalRow;
			// Column of this item within its group; the target in another group must share it.
			int valueToCheck = this.item.VisibleIndexInGroup % rowLength;

			VisibleGroupsCollection visibleGroups = this.listView.VisibleGroups;
			int currentGroupIndex = visibleGroups.IndexOf( this.item.Group );

			// Cleared first, so the result is null when no enabled group has an enabled item in
			// that column.
			targetItem = null;

			// Reverse
			if ( NavigationDirection.Left == direction || NavigationDirection.Above == direction )
			{
				int groupSearchIndex = currentGroupIndex - 1;

				// Backward moves scan earlier groups from their last item so the nearest row is
				// found first.
				for ( int i = groupSearchIndex; i >= 0; i-- )
				{
					UltraListViewGroup curGroup = visibleGroups[i];
					if ( false == curGroup.EnabledResolved )
						continue;

					VisibleItemsCollection itemTable = curGroup.VisibleItems;
					int itemCount = itemTable.Count;

					for ( int j = itemCount - 1; j >= 0; j-- )
					{
						UltraListViewItem curItem = itemTable[j];
						int valueToTest = curItem.VisibleIndexInGroup % rowLength;

						if ( valueToTest == valueToCheck && resolvedItemSettings.IsEnabled( curItem ) )
						{
							targetItem = curItem;

							// We're done
							return;
						}
					}
				}
			}
			// Forward
			else if ( NavigationDirection.Right == direction || NavigationDirection.Below == direction )
			{
				int groupSearchIndex = currentGroupIndex + 1;

				// Forward moves scan later groups from their first item.
				for ( int i = groupSearchIndex; i < visibleGroups.Count; i++ )
				{
					UltraListViewGroup curGroup = visibleGroups[i];
					if ( false == curGroup.EnabledResolved )
						continue;

					VisibleItemsCollection itemTable = curGroup.VisibleItems;
					int itemCount = itemTable.Count;

					for ( int j = 0; j < itemCount; j++ )
					{
						UltraListViewItem curItem = itemTable[j];
						int valueToTest = curItem.VisibleIndexInGroup % rowLength;

						if ( valueToTest == valueToCheck && resolvedItemSettings.IsEnabled( curItem ) )
						{
							targetItem = curItem;

							// We're done
							return;
						}
					}
				}
			}
		}

		public UltraListViewItem GetItemOnNextOrPreviousPage( NavigationDirection direction )
		{
			ItemSettingsResolved resolvedItemSettings = this.listView.ItemSettingsResolved;
			bool groupsResolved = this.listView.ShowGroupsResolved;
			int itemsPerLogicalRow = this.ItemsPerLogicalRow;
			int rowsPerPage = this.LogicalRowsPerPage;

			// For example 5 rows per page with 4 items per row moves 20 items.
			int itemsPerPage = rowsPerPage * itemsPerLogicalRow;

			int offset = direction == NavigationDirection.Above ? -1 : 1;

			VisibleItemsCollection visibleItems = this.listView.VisibleItems;

			int index = 0;

			if ( groupsResolved )
			{
				// Groups break the fixed row pitch, so the page target is found geometrically: the
				// item one view height away in the same column.
				Point p = this.Location;
				Size viewSize = this.listView.Metrics.ItemViewableAreaSize;
				Size containerSize = this.listView.Metrics.ItemContainerSize;

				p.Y += direction == NavigationDirection.Below ? viewSize.Height : viewSize.Height * -1;

				// The point is clamped to the content area so the lookup stays in range.
				p.Y = Math.Max( p.Y, 0 );
				p.X = Math.Max( p.X, 0 );

				p.Y = Math.Min( p.Y, containerSize.Height );
				p.X = Math.Min( p.X, containerSize.Width );

				UltraListViewItem itemUnderPoint = this.ItemFromPoint( p );

				// When nothing is under the point, goes to the first or last visible item.
				index = itemUnderPoint != null ? itemUnderPoint.VisibleIndex 
					: direction == NavigationDirection.Above ? 0 : visibleItems.Count - 1;
			}
			else
			{
				// Adjust the starting stopper with the increment amount.
				//
				int itemIndex = this.item.VisibleIndex;
				index = itemIndex + ( itemsPerPage * offset );
			}

			index = Math.Max( index, 0 );
			// Clamped to a valid index; with an empty list the index ends at -1 here.
			index = Math.Min( index, visibleItems.Count - 1 );

			UltraListViewItem itemAtPoint = visibleItems[ index ];

			return this.GetNextOrPreviousEnabledItem( itemAtPoint, direction );
		}

		/// <summary>
		/// Gets the number of logical item rows in the specified group, or if the group
		/// is null, in the list view.
		/// </summary>
		/// <param name="group"></param>
		/// <returns></returns>
		public int GetLogicalItemRowCount( UltraListViewGroup group )
		{
			// Get the item count, depends if the group parameter is null.
			//
			VisibleItemsCollection items = null != group
				? group.VisibleItems
				: this.listView.VisibleItems;

			int itemCount = items.Count;

			// Just in case this is updated in the future.
			//
			bool iconic = this.listView.IsViewIconic;

			// If the view is iconic, base this answer on how many 'elements' (rows)
			// fit in the view. If this is a multi-column list for details or ..whatever,
			// base it on how many items we can fit in a row.
			//
			int itemsPerLogicalRow = this.ItemsPerLogicalRow;

			// Now, divide the item count by the itemsPerLogicalRow value to get
			// the number of rows
			//
			int rowCount = (int)Math.Ceiling( itemCount / (double)itemsPerLogicalRow );

			return rowCount;
		}

		public UltraListViewGroup GroupFromPoint( Point point, out int top )
		{
			top = 0;
			bool groupsResolved = this.listView.ShowGroupsResolved;

			if ( !groupsResolved )
				return null;

			VisibleGroupsCollection visibleGroups = this.listView.VisibleGroups;
			int visGroupsCount = visibleGroups.Count;

			int headerHeights = 0;

			for ( int i = 0; i < visGroupsCount; i++ )
			{
				UltraListViewGroup grp = visibleGroups[i];
				int thisHeight = this.listView.GroupMetrics.GetGroupHeight( grp );
				headerHeights += thisHeight;

				// We've found our group.
				// 
				if ( headerHeights > point.Y )
				{
					top = headerHeights - thisHeight;
					return grp;
				}
			}

			return null;
		}

		public UltraListViewItem ItemFromPoint( Point point )
		{
			bool groupsResolved = this.listView.ShowGroupsResolved;

			//  find the groups starting top so we can normalize the incoming
			//  point and make it relative to an item within the group.
			//
			int groupStartTop = 0;
			UltraListViewGroup group = this.GroupFromPoint( point, out groupStartTop );

			if ( group == null )
				return null;

			ItemSettingsResolved itemSettingsResolved = this.listView.ItemSettingsResolved;

			// Make our point relative to the starting point.
			Point relPoint = point;
			relPoint.Y -= groupStartTop;

			Size itemSize = itemSettingsResolved.ItemSize;
			int itemsPerLogicalRow = this.ItemsPerLogicalRow;
			UltraListViewItem item = null;

			// Go through each item index and create the associated rect using
			// the index to calculate the top and left.
			//
			VisibleItemsCollection visibleItems = group.VisibleItems;
			int itemCount = visibleItems.Count;
			Rectangle itemRect = Rectangle.Empty;

			// We want to start at the same column as our item.
			//
			int column = this.item.VisibleIndexInGroup % itemsPerLogicalRow;

			// Only items in the navigating item's column are tested, stepping one row at a time.
			for ( int i = column; i < itemCount; i += itemsPerLogicalRow )
			{
				UltraListViewItem curItem = visibleItems[i];
				int itemVisibleIndexInGroup = curItem.VisibleIndexInGroup;

				int row = itemVisibleIndexInGroup / itemsPerLogicalRow;
				int col = itemVisibleIndexInGroup % itemsPerLogicalRow;

				Point itemTopLeft = new Point( col * itemSize.Width, row * itemSize.Height );
				itemRect = new Rectangle( itemTopLeft, itemSize );

				// Take into account the header if this is the first row of items.
				// Otherwise, simply calculate the area from the top of the items which
				// may or may not include the group header, but we don't care because if
				// we missed, then we miss anyway and just go on to the next item.
				//
				int groupHeaderHeight = this.listView.GroupMetrics.GetGroupHeaderHeight( curItem.Group );

				// The first row's hit area is extended by the header height, and later rows are
				// shifted below the header.
				if ( i < itemsPerLogicalRow )
				{
					itemRect.Height += groupHeaderHeight;
				}
				else
				{
					itemRect.Y += groupHeaderHeight;
				}

				// Did we get it?
				//
				if ( itemRect.Contains( relPoint ) )
				{
					item = curItem;
					break;
				}
			}

			return item;
		}

		#endregion // Methods, Private
	}

    /// <summary>
    /// The settings resolved containing resolved settings for notification badges on a <seealso cref="UltraListViewItem"/>
    /// </summary>
    internal class ItemNotificationBadgeSettingsResolved : Notifications.NotificationBadgeSettingsResolved
	{
		internal ItemNotificationBadgeSettingsResolved( UltraListViewItem item )
			: base( item ) { }

        /// <summary>
		/// Returns the preferred setting that the component would use if not customized by the application.
		/// </summary>
		public override Notifications.DisplayArea DefaultPreferredDisplayArea
		{
			get 
			{
                UltraListView listView = ((UltraListViewItem)this.Provider).Control;
                if (listView != null)
                {
                    // Default badge area depends on the view; any style not listed falls back to
                    // the base default.
                    switch (listView.View)
                    {
                        case UltraListViewStyle.Details:
                        case UltraListViewStyle.Thumbnails:
                            return Notifications.DisplayArea.Icon;

                        case UltraListViewStyle.Icons:
                        case UltraListViewStyle.Tiles:
                            return Notifications.DisplayArea.Text;

                        case UltraListViewStyle.List:
                            return Notifications.DisplayArea.SubTextLeft;
                    }
                }

				return base.DefaultPreferredDisplayArea;
			}
            set { base.DefaultPreferredDisplayArea = value; }
		}        
	}
}
