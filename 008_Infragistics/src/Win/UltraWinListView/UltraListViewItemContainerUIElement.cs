using System;
using Infragistics.Win;
using System.Collections;
using System.Drawing;

namespace Infragistics.Win.UltraWinListView
{
    /// <summary>
    /// The element representing the top level of the display
    /// area containing the UltraListViewItem representations.
    /// </summary>
    public class UltraListViewItemContainerUIElement : UIElement
    {
        /// <summary>
        /// Resolved lazily from Control on first read of ListView and kept afterwards; stays null
        /// if the hosting control is not an UltraListView.
        /// </summary>
        private UltraListView listView;

        /// <summary>
        /// Initializes a new instance of UltraListViewItemContainerUIElement.
        /// </summary>
        /// <param name="parent"></param>
        public UltraListViewItemContainerUIElement(UIElement parent) : base(parent) {	}

        private UltraListViewGroupUIElement GroupElement
        {
            get { return GetAncestor(typeof(UltraListViewGroupUIElement)) as UltraListViewGroupUIElement; }
        }

        private bool HasGroup
        {
            get { return null != this.Group; }
        }

        /// <summary>
        /// The associated group. Read-only.
        /// </summary>
        public UltraListViewGroup Group
        {
            get
            {
                // Null when this container is not nested under a group element, which is how the
                // ungrouped layout is selected.
                UltraListViewGroupUIElement groupElement = this.GetAncestor( typeof( UltraListViewGroupUIElement ) ) as UltraListViewGroupUIElement;

                if ( null == groupElement )
                    return null;

                return groupElement.Group;
            }
        }

        /// <summary>
        /// The associated control
        /// </summary>
        public UltraListView ListView
        {
            get 
            {                
                if ( null == this.listView )
                    this.listView = this.Control as UltraListView;

                return this.listView;
            }
        }

		// BackColor element is overridden in this class and that causes a problem 
		// when the list view is diplayed in the paint mode. In paint mode, the 
		// list view will paint everything itself and then draw everything in the
		// ui element hierarchy into the an image. When drawing itself into the
		// image, because we overrode the DrawBackColor method, when drawing the
		// background adjust elements, the can mistakenly or unwittingly (depending
		// on which mode is picked) draw things that should be clipped since it
		// doesn't take into accound the clipping rectangle of the UltraListView.
		// Overrode the ClipChildren to address this issue.
		// 
		/// <summary>
		/// Returns true if children are to be clipped to this element's rect.
		/// </summary>
		protected override bool ClipChildren
		{
			get { return true; }
		}

        /// <summary>
        /// Overridden. Element should return the SelectableItem to be used to resolve the appearance.
        /// </summary>
        /// <returns>SelectableItem that can provide <see cref="SelectableItemAppearance"/> via <see cref="Infragistics.Shared.ISelectableItem.GetAppearance"/></returns>
        public override Infragistics.Shared.ISelectableItem SelectableItem
        {
            get
            {
                UltraListView listView = this.ListView;

                // Only when lasso selection is enabled does the lasso manager supply the
                // appearance; otherwise no selectable item is reported.
                if (null == listView || !listView.LassoSelectEnabled)
                    return null;

                return listView.LassoSelectionManager;
            }
        }

		/// <summary>
		/// Overridden. Called to initilaize the appearance
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}

		/// <summary>
		/// PositionChildElements
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection childElements = this.ChildElements;

			// Cleared before laying out so the first and last visible indexes below fall back to
			// -1 unless this field holds elements again.
			this.childElementsCollection = null;
			UltraListViewStyle viewStyle = this.ListView.View;

			// Iconic styles flow items into rows or columns; every other style, including unknown
			// values, is laid out as a list.
			switch ( viewStyle )
			{
				case UltraListViewStyle.Icons:
				case UltraListViewStyle.Tiles:
				case UltraListViewStyle.Thumbnails:
					this.PositionChildElementsIconic( childElements );
					break;

				case UltraListViewStyle.List:
				case UltraListViewStyle.Details:
				default:
					this.PositionChildElementsList( childElements );
					break;
			}            

			// Cache the first and last visible index.
			//
			UltraListView listView = this.ListView;
			if ( null != listView )
			{
				bool groupsResolved = listView.ShowGroupsResolved;

				UltraListViewItemUIElement firstItemElement = null != this.childElementsCollection && this.childElementsCollection.Count > 0
					? this.childElementsCollection[0] as UltraListViewItemUIElement
					: null;

				UltraListViewItemUIElement lastItemElement = null != this.childElementsCollection && this.childElementsCollection.Count > 0
					? this.childElementsCollection[this.childElementsCollection.Count - 1] as UltraListViewItemUIElement
					: null;

				// With groups shown the cached indexes are relative to the group, matching the
				// indexes compared in DirtyAssociatedItemElements; -1 marks that nothing is
				// cached.
				this.firstItemVisibleIndex = null != firstItemElement ? ( groupsResolved ? firstItemElement.Item.VisibleIndexInGroup : firstItemElement.Item.VisibleIndex ) : -1;
				this.lastItemVisibleIndex  = null != lastItemElement ? ( groupsResolved ? lastItemElement.Item.VisibleIndexInGroup : lastItemElement.Item.VisibleIndex ) : -1;
			}
			
			else
			{
				this.firstItemVisibleIndex = -1;
				this.lastItemVisibleIndex = -1;
			}


			// Create and add the child selection rect element
			//
			if ( null != listView && listView.HasLassoSelectionRect )
			{
				LassoSelectionManager selectionManager = listView.GetLassoSelectionManager( this );

				if ( null != selectionManager )
				{
					this.ChildElements.Add( selectionManager.GetSelectionRectElement( this ) );
				}
			}
		}

		/// <summary>
		/// -1 means no range is cached, and DirtyAssociatedItemElements then returns false straight
		/// away.
		/// </summary>
		private int firstItemVisibleIndex = -1;
		private int lastItemVisibleIndex = -1;
		private void PositionChildElementsIconic( UIElementsCollection oldElements )
		{
			UltraListView listView = this.ListView;
			UltraListViewGroup group = this.Group;
			Rectangle rectInsideBorders = this.RectInsideBorders;

			// A group element lays out only its own items; otherwise the control's full visible
			// list is used.
			VisibleItemsCollection itemTable = null != group ? group.VisibleItems : listView.VisibleItems;
			int itemCount = itemTable.Count;

			ItemSettingsResolved resolvedItemSettings = listView.ItemSettingsResolved;

			Size containerSize = resolvedItemSettings.GetItemSizeIconic( false );
			Size itemSpacing = resolvedItemSettings.Spacing;
			// The spacing is taken out of each slot and split evenly on both sides below. For
			// example a 100x80 slot with 10x8 spacing gives a 90x72 item offset by 5,4.
			Size itemSize = containerSize - itemSpacing;

			Size refSize = null != group ? 
				listView.GroupMetrics.GetGroupSizeIconic( group, false ) :
				listView.Metrics.GetContainerSizeIconic( itemTable );

			ItemAlignment alignment = resolvedItemSettings.Alignment;

			// This can happen if ItemSize=0 is specified.
			//
			if ( 0 == itemSize.Width || 0 == itemSize.Height )
				return;
			
			// Start at the top, left corner of the rect.
			//
			Point currentPos = new Point( rectInsideBorders.Left, rectInsideBorders.Top );
			int firstVisibleIndex = 0;

			// Without a group the layout starts from the first item scrolled into view instead of
			// index 0, so only visible items get elements.
			if ( null == group )
			{
				// Get the first visible group instead of item only when not in multi group mode.
				//
				Point scrollPos = listView.ScrollManager.ScrollPosition;
				// With left-to-right rows the content scrolls vertically, otherwise horizontally.
				int scrollPosMajor = ItemAlignment.LeftToRight == alignment ? scrollPos.Y : scrollPos.X;
				int itemsPerPageMinor = 0;
				UltraListViewItem item = listView.Metrics.GetFirstVisibleGroupOrItem( 
					scrollPosMajor, out itemsPerPageMinor ) as UltraListViewItem;

				// If the first visible entry is not an item (for example a group), no children are
				// created.
				if ( null != item )
				{
					currentPos.X += ItemAlignment.TopToBottom == alignment ? itemsPerPageMinor : 0;
					currentPos.Y += ItemAlignment.TopToBottom == alignment ? 0 : itemsPerPageMinor;
					firstVisibleIndex = item.VisibleIndex;
				}
				else
					return;
			}

			Rectangle rect = new Rectangle( currentPos, containerSize );

			// Now we have a starting point, go through all items within the visible area and position
			// each corresponding UIElement.
			//
			for ( int i = firstVisibleIndex; i < itemCount; i++ )
			{
				UltraListViewItem item = itemTable[i];

				// Existing child elements are reused and re-initialized for the new item, so a
				// layout pass does not reallocate every element.
				UltraListViewItemUIElement itemElement = UltraListViewItemContainerUIElement.ExtractExistingElement( 
					oldElements, typeof( UltraListViewItemUIElement ), true ) as UltraListViewItemUIElement;

				if ( null == itemElement )
				{
					itemElement = new UltraListViewItemUIElement( this, item );
				}
				else
				{
					itemElement.Initialize( item );
				}

				// Set the item element's rect.
				//
				Rectangle itemElementRect = rect;
				itemElementRect.X += itemSpacing.Width / 2;
				itemElementRect.Y += itemSpacing.Height / 2;
				itemElementRect.Size = itemSize;
					
				itemElement.Rect = itemElementRect;

				// Add the element to the container.
				//
				this.ChildElements.Add( itemElement );

				// Calc the next position.
				//
				if ( ItemAlignment.LeftToRight == alignment )
				{
					// Wraps to a new row when the next slot would pass the right edge, so at least
					// one item is always placed per row.
					if ( ( rect.Right + containerSize.Width ) > rectInsideBorders.Right )
					{
						// Have to advance to the next line.
						//
						rect.Y += containerSize.Height;
						rect.X = currentPos.X;
					}
					else
						// Still have space on this line.
						//
						rect.X += containerSize.Width;

					// Is this the last line?
					//
					if ( rect.Y > rectInsideBorders.Bottom )
						break;
				}
				else // Top - Bottom
				{
					// Column-major version of the same rule: wraps to the next column when the
					// next slot would pass the bottom edge.
					if ( ( rect.Bottom + containerSize.Height ) > rectInsideBorders.Bottom  )
					{
						// Have to advance to the next column.
						//
						rect.Y = currentPos.Y;
						rect.X += containerSize.Width;
					}
					else
						// Still have space on this column.
						//
						rect.Y += containerSize.Height;

					// Is this the last column?
					//
					if ( rect.X > rectInsideBorders.Right )
						break;
				} // Alignment.
			} // Foreach item on layout
		}

		private void PositionChildElementsList( UIElementsCollection oldElements )
		{
			UltraListView listView = this.ListView;
			UltraListViewGroup group = this.Group;
			Rectangle rectInsideBorders = this.RectInsideBorders;
			// The control element's rect is the visible viewport; in grouped mode this container
			// can extend beyond it when scrolled.
			Rectangle groupsRectInsideBorders = this.ControlElement.RectInsideBorders;

			ItemSettingsResolved resolvedItemSettings = listView.ItemSettingsResolved;
			bool isDetailsView = listView.View == UltraListViewStyle.Details;
			bool isMultiColumnList = resolvedItemSettings.IsMultiColumnList;
			bool isFullRowSelect = resolvedItemSettings.FullRowSelect;
			ControlMetrics controlMetrics = listView.Metrics;
			ItemMetrics itemMetrics = listView.ItemMetrics;

			VisibleItemsCollection itemTable = null != group ? group.VisibleItems : listView.VisibleItems;
			int itemCount = itemTable.Count;

			Size refSize = listView.Metrics.GetContainerSizeList( itemTable );

			// Start at the top, left corner of the rect.
			//
			Point currentPos = new Point( rectInsideBorders.Left, rectInsideBorders.Top );

			Size containerSize = new Size( refSize.Width, itemMetrics.ItemHeightList );
			// If full row select is enabled then the container should fill
			// the entire width
			//
			if ( resolvedItemSettings.FullRowSelect )
				containerSize.Width = Math.Max( containerSize.Width, rectInsideBorders.Width );
			
			int firstVisibleIndex = 0;
			
			Point scrollPos = listView.ScrollManager.ScrollPosition;

			// Get the first visible item to draw from.
			//	
			if ( null == group )
			{
				int itemsPerPageMinor;
				// A multi-column list scrolls horizontally, the others vertically.
				int scrollPosMajor = isMultiColumnList ? scrollPos.X : scrollPos.Y;
				UltraListViewItem item = listView.Metrics.GetFirstVisibleGroupOrItem( scrollPosMajor, out itemsPerPageMinor ) as UltraListViewItem;

				if ( null != item )
				{
					firstVisibleIndex = item.VisibleIndex;

					if ( isDetailsView || false == isMultiColumnList )
					{
						// Only Details shifts by the horizontal scroll, because its columns can be
						// wider than the view.
						if ( isDetailsView )
							currentPos.X -= scrollPos.X;
						currentPos.Y += itemsPerPageMinor;
					}
				}
				else
					return;
			}
			else
			{
				// How far this group's top is above the viewport top; whole rows hidden above are
				// skipped. For example an offset of 50 with 20-pixel rows skips 2 items and moves
				// down 40.
				int scrollOffset = groupsRectInsideBorders.Top - rectInsideBorders.Top;
				if ( scrollOffset > 0 )
				{
					int itemsToScroll = scrollOffset / containerSize.Height;
					firstVisibleIndex += itemsToScroll;
					// Keeps the skip count within the item range so the loop below cannot index
					// past the table.
					firstVisibleIndex = Math.Min( firstVisibleIndex, itemCount );
					firstVisibleIndex = Math.Max( firstVisibleIndex, 0 );
					currentPos.Y += itemsToScroll * containerSize.Height;
				}
			}

			Rectangle rect = new Rectangle( currentPos, refSize );

			// see if this is multi column display
			if ( false == isMultiColumnList )
			{
				Size itemSize = containerSize;

				// Fetch new appropriate item height to use.
				// 
				if ( isFullRowSelect )
					itemSize.Height = itemMetrics.GetItemHeightList( false );

				for ( int i = firstVisibleIndex; i < itemCount; i++ )
				{
					UltraListViewItem item = itemTable[i];

					UltraListViewItemUIElement itemElement = UltraListViewItemContainerUIElement.ExtractExistingElement( 
						oldElements, typeof( UltraListViewItemUIElement ), true ) as UltraListViewItemUIElement;

					if ( null == itemElement )
					{
						itemElement = new UltraListViewItemUIElement( this, item );
					}
					else
					{
						itemElement.Initialize( item );
					}

					// Set the item element's rect.
					//
					Rectangle itemElementRect = rect;
					itemElementRect.Size = containerSize;

					itemElementRect.Height = itemSize.Height;

					// Ensure the item elements get repositioned after scrolling 
					// since we update the rect manually.
					//
					itemElement.Rect = itemElementRect;

					// Add the element to the container.
					//
					this.ChildElements.Add( itemElement );

					rect.Y += containerSize.Height;

					// Compared against the viewport bottom rather than this container's, so a tall
					// group stops adding elements once it leaves the visible area.
					if ( rect.Y > groupsRectInsideBorders.Bottom  )
						break;
				}
			}
			else // multicolumn display
			{
				// Despite its name this holds the list column width, used as the horizontal step
				// between columns.
				int itemsPerColumn = resolvedItemSettings.ColumnWidthList;
				containerSize = new Size( itemsPerColumn, containerSize.Height );

				for ( int i = firstVisibleIndex; i < itemCount; i++ )
				{
					UltraListViewItem item = itemTable[i];

					UltraListViewItemUIElement itemElement = UltraListViewItemContainerUIElement.ExtractExistingElement( 
						oldElements, typeof( UltraListViewItemUIElement ), true ) as UltraListViewItemUIElement;

					if ( null == itemElement )
					{
						itemElement = new UltraListViewItemUIElement( this, item );
					}
					else
					{
						itemElement.Initialize( item );
					}

					// Set the item element's rect.
					//
					Rectangle itemElementRect = rect;
					itemElementRect.Size = containerSize;

					// Ensure the item elements get repositioned after scrolling 
					// since we update the rect manually.
					//
					itemElement.Rect = itemElementRect;
					
					// Add the element to the container.
					//
					this.ChildElements.Add( itemElement );

					rect.Y += containerSize.Height;

					// Vertical
					// Have we reached the end of this column?
					//
					if ( rect.Y + containerSize.Height > rectInsideBorders.Bottom )
					{
						// Start a column over for new item.
						//
						rect.Y = currentPos.Y;
						rect.X += itemsPerColumn;
					}

					// Horizontal
					// Have we reached the end of this row?
					//
					if ( rect.X > rectInsideBorders.Right  )
						break;

				}
			}
		}

        /// <summary>
        /// Overridden.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // Do nothing - we don't need to draw a solid backcolor here 
            // because our Painting code will draw the entire background
        }

        /// <summary>
        /// Overridden.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            // Do nothing - we don't need to draw a solid backcolor here 
            // because our Painting code will draw the entire background
        }
        

		/// <summary>
		/// If this element contains any visible elements associated with the list view items supplied,
		/// then those elements are marked to be re-rendered. The down side of this approach is that
		/// the UIElement framework will not detect if the re-rendered elements are smaller in width/height.
		/// </summary>
		/// <param name="items">list view items whose elements will be re-rendered.</param>
		/// <param name="invalidate">Specified whether to mark the element hierarchy for redrawing (outermost parent is invalidated).</param>
		internal bool DirtyAssociatedItemElements( UltraListViewItem[] items, bool invalidate )
		{
			// Returns true only when at least one child element was marked dirty.
			if ( items == null || items.Length == 0 )
				return false;

			UltraListView listView = this.ListView;

			if ( null == listView )
				return false;

			// No visible range has been cached, either because no layout pass has run or because
			// none produced item elements.
			if ( this.firstItemVisibleIndex == -1 || this.lastItemVisibleIndex == -1 )
				return false;

			bool groupsResolved = listView.ShowGroupsResolved;
			UltraListViewGroup group = groupsResolved ? this.Group : null;

			UIElementsCollection childElements = this.ChildElements;
			int numChildElements = childElements.Count;
			bool gotMatch = false;

			// Because at this point we can deal with the dirtying the container element
			// to mark associated child elements for re-rendering, make a copy of the
			// list view items array that we'll prune as we scan through the child elements
			// to minimize the number of items we need to check against.
			//
			System.Collections.ArrayList itemsList = new System.Collections.ArrayList( items.Length );

			for ( int i = 0; i < items.Length; i++ )
			{
				UltraListViewItem listViewItem = items[i];

				// Just away with the comparision altogether
				//
				if ( null == listViewItem )
					continue;

				// Only need to check the associated item if we're dealing with its group or
				// if we're not dealing with groups at all.
				//
				if ( groupsResolved && listViewItem.Group != group )
					continue;

				// Must use the same kind of index (in group or overall) as the cached first and
				// last values.
				int listVisibleIndex = groupsResolved
							? listViewItem.VisibleIndexInGroup
							: listViewItem.VisibleIndex;

				// Only need to check the item if its visible index is within the boundaries of 
				// the first and last visible item elements represented in this container
				//
				if ( listVisibleIndex < this.firstItemVisibleIndex || listVisibleIndex > this.lastItemVisibleIndex )
					continue;

				itemsList.Add( listViewItem );
			} // for

			// If no items left, nothing else to do.
			//
			if ( itemsList.Count == 0 )
				return false;

			VisibleItemsCollection.SortByVisibleIndexComparer comparer =
				new VisibleItemsCollection.SortByVisibleIndexComparer( groupsResolved );
			// Sorted so the lowest visible index can pick a starting child index and skip children
			// in front of it.
			itemsList.Sort( comparer );

			UltraListViewItem item = itemsList[0] as UltraListViewItem;
			int itemVisibleIndex = groupsResolved ? item.VisibleIndexInGroup : item.VisibleIndex;

			// If we are scrolled, don't loop through all child elements if not necessary.
			// There could be scrollableImageElement that we should skip
			//
			int initIdx = Math.Max( itemVisibleIndex - this.firstItemVisibleIndex, 0 );

			for ( int i = initIdx; i < numChildElements; i++ )
			{
				UltraListViewItemUIElement item_uie = childElements[i] as UltraListViewItemUIElement;

				UltraListViewItem curItem = null != item_uie ? item_uie.Item : null;

				// Skips children that are not item elements, such as the lasso selection
				// rectangle.
				if ( null == curItem )
					continue;

				// Loop through collection of items checking to see if this associated
				// child element is one we're interested in.
				//
				for ( int j = 0; j < itemsList.Count; j++ )
				{
					UltraListViewItem checkListItem = itemsList[j] as UltraListViewItem;

					// Once we've jumped into groups, all of the associated items must
					// belong to the same group as this item we are checking
					//
					if ( !groupsResolved || ( null != checkListItem && checkListItem.Group == group ) )
					{
						if ( curItem == itemsList[j] )
						{
							gotMatch = true;
							// Mark this child element as dirty (needing to be redrawn).
							//
							item_uie.DirtyChildElements( invalidate );

							// Remove this item from the array now since we're not intereted
							// in it being selected twice.
							//
							itemsList.Remove( checkListItem );
							break;
						}
					}
				}

				// If we've found all the associated child elements, stop looking.
				//
				if ( itemsList.Count == 0 )
					break;
			}


			return gotMatch;
		}
    }
}
