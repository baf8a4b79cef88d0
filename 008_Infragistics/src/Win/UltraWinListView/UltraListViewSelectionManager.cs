/*
 * Changes the list view's item selection in one pattern: each public select or deselect method
 * builds a candidate UltraListViewSelectedItemsCollection, passes it to FireItemSelectionChanging,
 * and only if that returns false copies it into listView.SelectedItems, fires ItemSelectionChanged
 * and calls NotifySelectionChanged. Range selection reads the cached pivot item, which falls back
 * to the active item. The class also sizes the drag-scroll margin and the drag-scroll timer
 * interval. Methods that return bool use true for "cancelled or refused" and false for "applied or
 * nothing to do".
 */
using System;
using System.Collections;

using Infragistics.Win.UltraWinToolTip;

namespace Infragistics.Win.UltraWinListView
{
	#region UltraListViewSelectionManager internal class
	internal class UltraListViewSelectionManager
	{
		#region Private Methods

		private UltraListView   listView;
		/// <summary>
		/// Anchor for range selection; read it through PivotItem, which drops or replaces a stale
		/// value.
		/// </summary>
		private UltraListViewItem   pivotItem = null;
		private UltraListViewSelectedItemsCollection initialSelection = null;
		private UltraListViewColumnBase    selectedColumn = null;
        
		internal UltraListViewSelectionManager(UltraListView listView)
		{
			this.listView = listView;
		}        
		#endregion //Private Methods

		#region Protected Methods
        /// <summary>
        /// Static and mutable, so every instance shares one margin of 16 pixels per axis.
        /// </summary>
        internal static System.Drawing.Point dragScrollThreshold = new System.Drawing.Point(16, 16); 
        public System.Drawing.Rectangle NoDragScrollArea
		{
			get
			{
				// Shrinks the client area by the threshold on every edge; for a 200x100 area at
				// the origin this gives (16, 16, 168, 68). Below 32 pixels on an axis the size
				// goes negative.
				System.Drawing.Rectangle noDragScrollArea = listView.GetClientArea( false );
				noDragScrollArea.Y += dragScrollThreshold.Y;
				noDragScrollArea.Height -= dragScrollThreshold.Y * 2;
				noDragScrollArea.X += dragScrollThreshold.X;
				noDragScrollArea.Width -= dragScrollThreshold.X * 2;
				return noDragScrollArea;
			}
		}
        #endregion //Protected Methods

		#region Public Methods

        public UltraListViewItem PivotItem 
		{
			// Assigning null makes the next read fall back to the active item, which is then
			// cached.
			get 
			{
                // The pivot item is cached. Make sure it is still valid.
                if ( this.pivotItem != null && this.pivotItem.Control != this.listView )
                    this.pivotItem = null;

				// if the pivot item is not set, use the active item
				// as the pivot item.
				if ( this.pivotItem == null )
					this.pivotItem = this.listView.ActiveItem;

				return this.pivotItem;
            }
			set 
			{
                pivotItem = value;
            }
        }

        public UltraListViewSelectedItemsCollection InitialSelection 
		{
			get 
			{
				// Created once and returned as the same instance thereafter; nothing in this class
				// fills it.
				if (initialSelection == null)
					initialSelection = new UltraListViewSelectedItemsCollection(listView, false);

                return initialSelection; 
			}
        }

        public ISelectionStrategy SelectionStrategy 
		{
			// Each read creates a new strategy object, so callers should keep the instance they
			// use.
			get
			{
				SelectionType sType = listView.ItemSettingsResolved.SelectionType;
				switch (sType)
				{
					case SelectionType.None:
						return new SelectionStrategyNone(listView);
					case SelectionType.Single:
						return new SelectionStrategySingle(listView);
					// Any SelectionType other than None or Single gets the extended strategy.
					default:
						return new SelectionStrategyExtended(listView, false);
				}
			}
        }

        public UltraListViewColumnBase SelectedColumn 
		{
			get { return selectedColumn; }
			set { selectedColumn = value; }
		}

        /// <summary>
		/// Fires the ItemSelectionChanging event
		/// </summary>
		private bool FireItemSelectionChanging(ref UltraListViewSelectedItemsCollection newSelection)
		{
            UltraListViewItem[] oldSelection = null;
            UltraListViewItem[] incomingSelection = null;
            UltraListViewSelectedItemsCollection oldSelectionTemp = this.listView.SelectedItems;
            
            // The current selection is snapshotted before the event so handlers cannot change what
            // it is compared with; an empty selection leaves the array null.
            if (0 < oldSelectionTemp.Count)
            {
                incomingSelection = new UltraListViewItem[oldSelectionTemp.Count];
                oldSelectionTemp.CopyTo(incomingSelection, 0);
            }

			ItemSelectionChangingEventArgs e = new ItemSelectionChangingEventArgs(newSelection);

			listView.EventManager.FireEvent(UltraListViewEventIds.ItemSelectionChanging, e);
			
			// State changes are reported only when the change is not cancelled, and before
			// SelectedItems is updated by the caller.
			if (!e.Cancel)
			{
                if (0 < newSelection.Count)
                {
                    oldSelection = new UltraListViewItem[newSelection.Count];
                    newSelection.CopyTo(oldSelection, 0);
                }

                // Capacity is an upper bound; the list only receives items whose selection state
                // differs.
                int resultSize = incomingSelection == null ? 0 : incomingSelection.Length;
                resultSize += oldSelection == null ? 0 : oldSelection.Length;
                
                ArrayList stateArray = new ArrayList(resultSize);

                if (0 < resultSize)
                {
                    if (incomingSelection != null)
                    {
                        // First pass collects items selected now but absent from the candidate,
                        // that is, items being deselected.
                        for (int selIndex = 0; selIndex < incomingSelection.Length; selIndex++)
                        {
                            UltraListViewItem item1 = incomingSelection[selIndex];
                            bool b1 = false;

							if (oldSelection != null)
							{
								for (int selIndex2 = 0; selIndex2 < oldSelection.Length; selIndex2++)
								{
									if (oldSelection[selIndex2] == item1)
									{
										b1 = true;
										break;
									}
								}
							}

                            if (!b1)
                                stateArray.Add(item1);
                        }
                    }

                    // Below code is the same as the above. Just switch the array with another,
                    // so we don't add the same items twice.
                    //
                    if ( null != oldSelection )
                    {
                        // Second pass collects candidate items not selected now; for current {A,
                        // B} and candidate {B, C} the two passes yield [A, C], and B is not
                        // reported.
                        for ( int selIndex2 = 0; selIndex2 < oldSelection.Length; selIndex2++ )
                        {
                            UltraListViewItem item1 = oldSelection[selIndex2];
                            bool b1 = false;

                            if ( null != incomingSelection )
                            {
                                for (int selIndex = 0; selIndex < incomingSelection.Length; selIndex++)
                                {
                                    if(  incomingSelection[ selIndex ] == item1 )
                                    {
                                        b1 = true;
                                        break;
                                    }
                                }
                            }

                            if ( ! b1 )
                                stateArray.Add(item1);
                        }
                    }


                    UltraListViewItem[] uLVStateArray = stateArray.ToArray( typeof( UltraListViewItem ) ) as UltraListViewItem[];
                    if (uLVStateArray.Length != 0)
                    {
						// fire state change events and cache events for combined state change events
						listView.OnItemStateChange(uLVStateArray, ItemStates.Selected);                        
                    }
                }
            }
			// True means a handler cancelled, and every caller then leaves SelectedItems
			// untouched.
			return e.Cancel;
        }

		/// <summary>
		/// Fires the SelectionChanged event
		/// </summary>
		private void FireItemSelectionChanged()
		{
			ItemSelectionChangedEventArgs args = 
				new ItemSelectionChangedEventArgs(listView);
			listView.EventManager.FireEvent(UltraListViewEventIds.ItemSelectionChanged, args);
		}

		public bool SelectItem(UltraListViewItem item, bool clearExistingSelection, bool enforceUIRules)
		{
			// Null is rejected before the collection check, which would otherwise throw a
			// NullReferenceException.
			if (item == null)
				throw new ArgumentNullException("item", Shared.SR.GetString("Exception_CannotSelectItemFromDifferentCollection"));
			
			if (item.ItemsCollection != listView.Items)
				throw new Exception( Shared.SR.GetString("Exception_CannotSelectItemFromDifferentCollection") );

			// Respect the enabled items.
			//
			if (enforceUIRules && !listView.ItemSettingsResolved.IsEnabled(item ) )
				return true;

			// Just return if the item is the only selected item
			if (item.IsSelected && listView.SelectedItems.Count == 1)
				return false;

			// Starts empty; it only keeps the existing selection when clearExistingSelection stays
			// false below.
			UltraListViewSelectedItemsCollection oldSelection =
				new UltraListViewSelectedItemsCollection(this.listView, false);

			SelectionType selectionType				= listView.ItemSettingsResolved.SelectionType;
			bool isSelectionAllowed					= enforceUIRules ? selectionType != SelectionType.None : true;
			bool isSingleSelectionModeAutoDeselect	= isSelectionAllowed && selectionType == SelectionType.Single;

			// With UI rules and SelectionType None the item is not added below, so the call only
			// clears the selection.
			if ( ! isSelectionAllowed  ||  isSingleSelectionModeAutoDeselect )
				clearExistingSelection = true;

			if (!clearExistingSelection)
				oldSelection.InitializeFrom( listView.SelectedItems );
            
			if ( isSelectionAllowed )
				oldSelection.Add(item);

			bool result = FireItemSelectionChanging( ref oldSelection );

			if (!result)
			{
				listView.SelectedItems.InitializeFrom(oldSelection);
				FireItemSelectionChanged();
				listView.NotifySelectionChanged();
			}

			return result;
		}

		/// <summary>
		/// A disabled item refuses the change and returns true, whatever the enforce flag of other
		/// methods; item must not be null.
		/// </summary>
		public bool DeselectItem(UltraListViewItem item, bool clearExistingSelection)
		{
			if (!listView.ItemSettingsResolved.IsEnabled(item))
				return true;

			// Nothing is selected, so there is nothing to remove.
			if (!item.IsSelected && listView.SelectedItems.Count == 0)
				return false;

			UltraListViewSelectedItemsCollection oldSelection =
				new UltraListViewSelectedItemsCollection(this.listView, false);

			// With clearExistingSelection true the candidate stays empty, so the whole selection
			// is cleared, not just item.
			if (!clearExistingSelection)
				oldSelection.InitializeFrom( listView.SelectedItems );

			oldSelection.Remove(item);

			bool result = FireItemSelectionChanging( ref oldSelection );

			if (!result)
			{
				listView.SelectedItems.InitializeFrom(oldSelection);
				FireItemSelectionChanged();
				listView.NotifySelectionChanged();
			}

			return result;
		}

		public void ClearSelection()
		{
			// With no selection the changing event is skipped entirely.
			if (listView.SelectedItems.Count > 0)
			{
				// An empty candidate, so accepting it deselects everything.
				UltraListViewSelectedItemsCollection oldSelection =
					new UltraListViewSelectedItemsCollection(this.listView, false);

				bool result = FireItemSelectionChanging( ref oldSelection );

				if (!result)
				{
					listView.SelectedItems.InitializeFrom(oldSelection);
					FireItemSelectionChanged();
					listView.NotifySelectionChanged();
				}
			}
		}

		public bool SelectRange(UltraListViewItem item, bool clearExistingSelection, bool deselect, bool enforceUIRules)
		{
			// Respect the enabled items.
			//
			if (enforceUIRules && !listView.ItemSettingsResolved.IsEnabled (item) )
				return true;

			// Without a pivot, or when clicking the pivot itself, the range is one item and
			// replaces the selection.
			if ( this.PivotItem == null || item == this.PivotItem )
				return this.SelectItem( item, true, enforceUIRules );

			UltraListViewSelectedItemsCollection oldSelection =
				new UltraListViewSelectedItemsCollection(this.listView, false);

			SelectionType selectionType				= listView.ItemSettingsResolved.SelectionType;
			bool isSelectionAllowed					= enforceUIRules ? selectionType != SelectionType.None : true;
			bool isSingleSelectionModeAutoDeselect	= isSelectionAllowed && selectionType == SelectionType.Single;
			if ( ! isSelectionAllowed  ||  isSingleSelectionModeAutoDeselect )
				clearExistingSelection = true;

			if (!clearExistingSelection)
				oldSelection.InitializeFrom( listView.SelectedItems );

			// Pivot is non-null here, because the PivotItem check above already returned when it
			// was null.
			UltraListViewItem pivot = this.PivotItem;

			// select items between the selected item and the pivot item
			int pivotIndex	= pivot.VisibleIndex;
			int itemIndex	= item.VisibleIndex;

			// swap pivot and item indexes
			// so pivotIndex is always less than or equal to itemIndex
			if ( pivotIndex > itemIndex )
			{
				// After the swap the loop runs upward; pivot at visible index 7 and item at 3
				// walks indexes 3 through 7, five items.
				int i = pivotIndex;
				pivotIndex = itemIndex;
				itemIndex = i;
			}

			VisibleItemsCollection visibleItems = listView.VisibleItems;

			for ( int i = pivotIndex; i <= itemIndex; ++i )
			{
				UltraListViewItem itemToSelect = visibleItems[i];
				// Disabled items inside the range are skipped even when enforceUIRules is false.
				if ( listView.ItemSettingsResolved.IsEnabled( itemToSelect ) )
				{
					// Removing the range from the candidate keeps selected items outside the range
					// when clearExistingSelection is false.
					if ( deselect )
						oldSelection.Remove( itemToSelect );
					else
						oldSelection.Add( itemToSelect );
				}
			}

			bool result = FireItemSelectionChanging( ref oldSelection );

			if (!result)
			{
				listView.SelectedItems.InitializeFrom(oldSelection);
				FireItemSelectionChanged();
				listView.NotifySelectionChanged();
			}

			return result;
		}

		/// <summary>
		/// Duplicates are skipped. A null or foreign item throws partway through, before any event
		/// fires, so the current selection is left as it was. With UI rules enforced, SelectionType
		/// None selects nothing and Single keeps only the last item.
		/// </summary>
		public bool SelectRange(UltraListViewItem[] items, bool clearExistingSelection, bool enforceUIRules)
		{
			UltraListViewSelectedItemsCollection oldSelection =
				new UltraListViewSelectedItemsCollection(this.listView, false);

			SelectionType selectionType				= listView.ItemSettingsResolved.SelectionType;
			bool isSelectionAllowed					= enforceUIRules ? selectionType != SelectionType.None : true;
			bool isSingleSelectionModeAutoDeselect	= enforceUIRules && selectionType == SelectionType.Single;
			if ( ! isSelectionAllowed  ||  isSingleSelectionModeAutoDeselect )
				clearExistingSelection = true;

			if (!clearExistingSelection)
				oldSelection.InitializeFrom( listView.SelectedItems );

			// A null array counts as empty; the event still fires, so with clearing in effect the
			// call deselects everything.
			int numOfItems = items == null ? 0 : items.Length;

			UltraListViewItemsCollection items2	= listView.Items;
			ItemSettingsResolved itemSettings	= listView.ItemSettingsResolved;
			if (numOfItems > 0)
			{
				for (int i = 0; i < numOfItems; i++)
				{					
					UltraListViewItem item = items[i];
					
					if (item == null || item.ItemsCollection != items2)
						throw new Exception( Shared.SR.GetString("Exception_CannotSelectItemFromDifferentCollection") );
					
					// Respect the enabled items.
					//
					if (enforceUIRules && !itemSettings.IsEnabled( item ) )
						continue;

					// Under None with UI rules the loop still validates every item and can throw,
					// but adds nothing.
					if ( ! isSelectionAllowed )
						continue;

					if ( isSingleSelectionModeAutoDeselect )
						oldSelection.Clear();

					if (!oldSelection.Contains(item))
						oldSelection.Add( item );
				}
			}

			bool result = FireItemSelectionChanging( ref oldSelection );

			if (!result)
			{
				listView.SelectedItems.InitializeFrom(oldSelection);
				FireItemSelectionChanged();
				listView.NotifySelectionChanged();
			}

			return result;
		}
	
		#endregion //Public Methods

		#region Protected Methods

		/// <summary>
		/// Indicates whether the specified item can be selected
		/// </summary>
		/// <param name="item">Item in question</param>
		/// <returns>True if the item can be selected</returns>
		public bool CanSelectItem(UltraListViewItem item)
		{
			// The item argument is not consulted; only the resolved SelectionType decides.
			SelectionType selectionType = listView.ItemSettingsResolved.SelectionType;
			
			return selectionType != SelectionType.None;
		}
		#endregion Protected Methods

		#region GetDragScrollTimerInterval

		// Returns the drag scroll timer interval, which gets shorter the further
		// the mouse is from the origin.
		internal int GetDragScrollTimerInterval(System.Windows.Forms.Orientation orientation, int distanceFromOrigin)
		{
			int maxInterval = 500;
			int minInterval = 5;

			// The scale is 40 percent of the viewable extent on the given axis.
			int extent = orientation == System.Windows.Forms.Orientation.Vertical
				? listView.Metrics.ItemViewableAreaSize.Height
				: listView.Metrics.ItemViewableAreaSize.Width;
			extent = (int)(extent * 0.4f);

			// The integer division gives exactly 100, so logRatio is the natural log of 100, about
			// 4.605.
			double logRatio = Math.Log((double)(maxInterval / minInterval));
			double exponent = (double)distanceFromOrigin / (double)extent;
			// Abs lets distances on either side of the origin give the same interval.
			exponent = Math.Abs(exponent * logRatio);

			// This equals 500 divided by 100 raised to distance over extent: 500 ms at the origin,
			// 50 ms at half the extent, 5 ms at the full extent. For a 250-pixel height the extent
			// is 100, so a distance of 50 gives 50 ms.
			int interval = (int)(maxInterval / Math.Pow(Math.E, exponent));
			// Beyond the extent the interval drops under 5 and eventually to 0, so it is floored
			// at 1.
			return Math.Max(interval, 1);
		}

		#endregion GetDragScrollTimerInterval

	}
	#endregion

}
