using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Shared;
using Infragistics.Win;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win.Design;
using System.Drawing.Design;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// Provides the tabs manager instance for the UltraTabControl.
	/// </summary>
	public partial class TabManager : Infragistics.Shared.SubObjectBase, IToolTipItem
	{
		/// <summary>
		/// Marks the TabGroup and its tabs as dirty.
		/// </summary>
		/// <param name="tab">The ITabItem whose metrics should be marked as dirty.</param>
		/// <param name="invalidate">True to invalidate the TabGroup when the object is marked as dirty.</param>
		/// <param name="dirtyTextMetrics">True to dirty tab text metrics.</param>
		/// <param name="dirtyImageMetrics">True to dirty tab image metrics.</param>
                public void DirtyTabItem( ITabItem tab, bool invalidate, bool dirtyTextMetrics, bool dirtyImageMetrics )
		{
			if ( tab == null )
			{
				throw new ArgumentNullException("tab");
			}

			// Metrics are cached in the tab's Tag. A tab that has not been measured has none to
			// reset, but it can still be invalidated.
			TabItemMetrics metrics = tab.Tag as TabItemMetrics;

			if ( metrics != null )
			{
				if ( dirtyTextMetrics )
				{
					metrics.TextSize = Size.Empty;
					metrics.HasText = DefaultableBoolean.Default;
				}

				if ( dirtyImageMetrics )
				{
					metrics.ImageSize = Size.Empty;
					metrics.HasImage = DefaultableBoolean.Default;
				}

                                // Clearing the text or image size makes the combined display size
                                // stale, and the tab list must be rebuilt so other tabs can move.
                                if ( dirtyTextMetrics || dirtyImageMetrics )
				{
					metrics.DisplaySize = Size.Empty;

					// We need to dirty the tab list.
					this.tabListDirty = true;
				}
			}

			if ( invalidate )
			{
				UIElement tabUIElement = this.GetUIElement( tab );

				if ( tabUIElement != null )
				{
                                        // A size change can shift every tab after this one, so all
                                        // child elements are rebuilt rather than just this tab's
                                        // element being repainted.
                                        if ( (dirtyTextMetrics || dirtyImageMetrics) && this.tabGroupUIElement != null )
					{
						this.tabGroupUIElement.DirtyChildElements( true );
					}
					else
					{
						tabUIElement.Invalidate();
					}
				}
			}

			// A hidden first displayed tab cannot stay the scroll anchor, so another one is
			// chosen.
			if (tab == this.firstDisplayedTabItem && !tab.Visible)
			{
				this.VerifyFirstDisplayedTabItem();
			}
		}

		/// <summary>
		/// Makes sure that the specified ITabItem is in view,
		/// scrolling the tabs if neccessary.
		/// </summary>
		/// <param name="tab">The ITabItem to check</param>
                public void EnsureTabItemInView( ITabItem tab )
		{
			// Hidden tabs, or a provider with no visible tabs, are left alone instead of throwing.
			if ( this.tabProvider.VisibleTabsCount == 0 || tab == null || !tab.Visible )
			{
				return;
			}

			if ( this.FirstDisplayedTabItem == null )
			{
				return;
			}

			Size area = this.GetTabArea();
			int tabIndex = this.tabProvider.Tabs.IndexOf( tab );
		    int firstIndex = this.FirstDisplayedTabItem.Index;
		    bool vert = this.IsVerticalTab;
		    int spacing = this.InterTabSpacingResolved;

		    if ( tabIndex == firstIndex )
			{
				// The tab is the first displayed tab.
				return;
			}

			// The visible-count and Visible checks above do not prove the tab belongs to this
			// provider; a foreign tab only shows up here as -1.
			if ( tabIndex == -1 )
			{
				throw new NotSupportedException(SR.GetString("LE_NotSupportedException_156"));
			}

			this.VerifyMetrics();

			// If the tab being ensured in view is before the first displayed tab in the total 
			// tab collection then also make it the first in view
			//
						
			// Get the metrics for the current tab item.
			TabItemMetrics metrics = this.GetTabItemMetrics( tab );

			// Scrolling back, or a tab area too small to hold this one tab, makes the tab the
			// first displayed one. Tabs after it are then not fitted into the area.
			if ( tabIndex < firstIndex || 
                                area.Width <= 0 || area.Height <= 0 ||
                                ( vert && area.Height <= metrics.DisplaySize.Height ) || 
                                ( !vert && area.Width <= metrics.DisplaySize.Width ) )
			{
				// The selected first item is either before the current first item
				// or the tab is too large to fit into the total tab provider area.

				// Initialize the first visible tab item to the new first displayed tab item.
				this.InitializeFirstDisplayedTabItem( this.tabProvider.Tabs[tabIndex] as ITabItem, ScrollType.Other, 0, true );
			}
			else			
			{
				// If the above conditions are not met then proceed checking to see
				// if the tab is in view.
				if ( this.IsTabItemInView( tab ) )
				{
					// The tab is in view.
					return;
				}

                                if (this.IsMultiRowTabStyle)
                                {
                                    this.EnsureTabItemInView_MultiRowhelper(tab);
                                    return;
                                }

				// Walks backwards from the target, taking each visible tab's extent and the
				// spacing out of the area. The last index that still fit becomes the first
				// displayed tab. With a 300-pixel area, 100-pixel tabs and 5-pixel spacing, the
				// target and two tabs before it fit (300 - 100 - 5 - 100 - 5 - 100 = -10 only on
				// the third tab), so the tab two before the target is kept first.
				int newFirstIndex = tabIndex;

				// Find the index of the first tab
				for (int i = tabIndex; i >= 0; i--)
				{
					ITabItem t = this.tabProvider.Tabs[i] as ITabItem;

					if (t.Visible == false)
					{
						continue;
					}

					// Get the metrics for each tab before the current first displayed tab.
					metrics = this.GetTabItemMetrics( t );

					// Subtract the width of the tab from the total width.
                                        if ( vert )
                                        {
                                            area.Height -= metrics.DisplaySize.Height;
                                        }
                                        else
                                        {
                                            area.Width -= metrics.DisplaySize.Width;
                                        }

					// If there is no longer any space to show the tab at the current index + 1,
					// then that tab will become the first tab.
                                        if ( area.Width <= 0 || area.Height <= 0 )
					{
						// The width has been reduced to 0, so the tab at newFirstIndex
						// becomes the first displayed tab.

						// Initialize the first visible tab item to the new first displayed tab item.
						this.InitializeFirstDisplayedTabItem( this.tabProvider.Tabs[newFirstIndex] as ITabItem, ScrollType.Other, 0, true );
						return;
					}

                                        // Spacing is taken off only after the size test, so the
                                        // gap after the leftmost fitted tab never pushes it out.
                                        if ( vert )
                                        {
                                            area.Height -= spacing;
                                        }
                                        else
                                        {
                                            area.Width -= spacing;
                                        }

					newFirstIndex = i;
				}
			}
		}

                private void EnsureTabItemInView_MultiRowhelper( ITabItem tab )
                {
                    int totalRows = this.VisibleTabRowCount;
                    int tabRow = this.GetTabItemRowNumber(tab);
                    int firstRow = this.GetTabItemRowNumber(this.FirstDisplayedTabItem);

                    // if the tab is in between the range of the totalRows then
                    // no need to scroll
                    if (tabRow >= firstRow && tabRow < firstRow + totalRows)
                        return;

                    int tabToMakeFirstRow;

                    // Scrolling up puts the tab's row first; scrolling down puts it on the last
                    // visible row. For example, row 7 with 3 visible rows makes row 5 the first
                    // row (7 + 1 - 3).
                    if (tabRow < firstRow)
                        tabToMakeFirstRow = tabRow;
                    else
                        tabToMakeFirstRow = tabRow + 1 - totalRows;

                    this.InitializeFirstDisplayedTabItem(
                        this.GetFirstVisibleTabOnRow(tabToMakeFirstRow),
                        ScrollType.Other, 0, true);
                }

		/// <summary>
		/// Returns first tab item on the next row that is visible.
		/// </summary>
		/// <param name="tab">The current tab.</param>
		/// <returns>The ITabItem object or null if no tab is found.</returns>
                public ITabItem GetCorrespondingTabItemOnNextRow( ITabItem tab )
		{
			return this.GetCorrespondingTabItemOnNextRow( tab, this.MultiRowSelectionStyleResolved == MultiRowSelectionStyle.ScrollRowWrap );
		}

		/// <summary>
		/// Returns first tab item on the next row that is visible.
		/// </summary>
		/// <param name="tab">The current tab.</param>
		/// <param name="wrap">Flag to determine if tab manager should wrap around in the case The current tab is in the last row.</param>
		/// <returns>The ITabItem object or null if no tab is found.</returns>
                public ITabItem GetCorrespondingTabItemOnNextRow( ITabItem tab, bool wrap )
		{
			this.VerifyMetrics();

			if ( !this.IsMultiRowTabStyle || this.TabRowCount < 2 )
			{
				return null;
			}

			int rowNumber = this.GetTabItemRowNumber( tab );

			// Row numbers start at 1; a lower value means no row was assigned to the tab.
			if ( rowNumber < 1 )
			{
				return null;
			}

			int positionInRow = this.GetPositionInRow( tab );

			if ( rowNumber < this.TabRowCount )
			{
				rowNumber++;
			}
			else
			{
				if ( !wrap )
				{
					return null;
				}

				rowNumber = 1;
			}

			// The target row may be shorter. GetTabItemAtPosition then falls back to the row's
			// last tab and skips disabled tabs.
			return this.GetTabItemAtPosition( positionInRow, rowNumber, true );
		}

		/// <summary>
		/// Returns first tab item on the previous row that is visible.
		/// </summary>
		/// <param name="tab">The current tab.</param>
		/// <returns>The ITabItem object or null if no tab is found.</returns>
                public ITabItem GetCorrespondingTabItemOnPreviousRow( ITabItem tab )
		{
			return this.GetCorrespondingTabItemOnPreviousRow( tab, this.MultiRowSelectionStyleResolved == MultiRowSelectionStyle.ScrollRowWrap );
		}

		/// <summary>
		/// Returns first tab item on the previous row that is visible.
		/// </summary>
		/// <param name="tab">The current tab.</param>
		/// <param name="wrap">Flag to determine if tab manager should wrap around in the case The current tab is in the first row.</param>
		/// <returns>The ITabItem object or null if no tab is found.</returns>
                public ITabItem GetCorrespondingTabItemOnPreviousRow( ITabItem tab, bool wrap )
		{
			this.VerifyMetrics();

			if ( !this.IsMultiRowTabStyle || this.TabRowCount < 2 )
			{
				return null;
			}

			int rowNumber = this.GetTabItemRowNumber( tab );

			if ( rowNumber < 1 )
			{
				return null;
			}

			int positionInRow = this.GetPositionInRow( tab );

			if ( rowNumber > 1 )
			{
				rowNumber--;
			}
			else
			{
				if ( !wrap )
				{
					return null;
				}

				rowNumber = this.TabRowCount;
			}

			return this.GetTabItemAtPosition( positionInRow, rowNumber, true );
		}

		/// <summary>
		/// Returns the first visible tab item on the page after the one that contains the specified tab item.
		/// </summary>
		/// <param name="tab">The current tab.</param>
		/// <returns>The ITabItem or null if no tab is found.</returns>
                public ITabItem GetCorrespondingTabItemOnNextPage( ITabItem tab )
		{
			return this.GetCorrespondingTabItemOnNextPage( tab, this.MultiRowSelectionStyleResolved == MultiRowSelectionStyle.ScrollRowWrap );
		}

		/// <summary>
		/// Returns the first visible tab item on the page after the one that contains the specified tab item.
		/// </summary>
		/// <param name="tab">The current tab.</param>
		/// <param name="wrap">Flag to determine if tab manager should wrap around in the case The current tab is in the last row.</param>
		/// <returns>The ITabItem object or null if no tab is found.</returns>
                public ITabItem GetCorrespondingTabItemOnNextPage( ITabItem tab, bool wrap )
		{
			return this.GetTabItemOnRelativePageHelper(tab, true, wrap);
		}

		/// <summary>
		/// Returns the first visible tab item on the page before the one that contains the specified tab item.
		/// </summary>
		/// <param name="tab">The current tab.</param>
		/// <returns>The ITabItem or null if no tab is found.</returns>
                public ITabItem GetCorrespondingTabItemOnPreviousPage( ITabItem tab )
		{
			return this.GetCorrespondingTabItemOnPreviousPage( tab, this.MultiRowSelectionStyleResolved == MultiRowSelectionStyle.ScrollRowWrap );
		}

		/// <summary>
		/// Returns the first visible tab item on the page before the one that contains the specified tab item.
		/// </summary>
		/// <param name="tab">The current tab.</param>
		/// <param name="wrap">Flag to determine if tab manager should wrap around in the case The current tab is in the first row.</param>
		/// <returns>The ITabItem object or null if no tab is found.</returns>
                public ITabItem GetCorrespondingTabItemOnPreviousPage( ITabItem tab, bool wrap )
		{
			return this.GetTabItemOnRelativePageHelper(tab, false, wrap);
		}

		/// <summary>
		/// Returns the first visible tab item on each tab row.
		/// </summary>
		/// <param name="rowNumber">The row number.</param>
		/// <returns>The first visible tab item on the specified tab row..</returns>
                public ITabItem GetFirstVisibleTabOnRow( int rowNumber )
		{
			// Row numbers start at 1, so any value below 2 is treated as the first row.
			if (rowNumber < 2)
				return this.FirstVisibleTabItem;

			this.VerifyMetrics();

			// The array is indexed from zero, so row n is held at n - 1.
			if (rowNumber <= this.FirstVisibleTabsOnRowArray.Count)
				return this.FirstVisibleTabsOnRowArray[rowNumber - 1];

			// Should never get here since the array will figure out what rows
			// exist on our own.

            int numOfTabs = this.tabProvider.Tabs.Count;

			IList tabs = this.tabProvider.Tabs;
			
			for ( int i = 0; i < numOfTabs; i++ )
			{
				ITabItem tab = tabs[i] as ITabItem;

				if ( tab.Visible )
				{
					TabItemMetrics metrics = this.GetTabItemMetrics( tab );

					if ( metrics.TabRowNumber == rowNumber )
						return tab;
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the last visible tab item on each tab row.
		/// </summary>
		/// <param name="rowNumber">The row number.</param>
		/// <returns>The last visible tab item on the specified tab row.</returns>
                public ITabItem GetLastVisibleTabOnRow( int rowNumber )
		{
			// A row at or beyond the last row simply returns the last visible tab.
			if (this.TabRowCount <= rowNumber)
				return this.LastVisibleTabItem;

			this.VerifyMetrics();

            ITabItem tab;
			TabItemMetrics metrics;

			// The array is zero-based, so index rowNumber holds the first tab of the next row; the
			// tab before it ends this row.
			if (rowNumber < this.FirstVisibleTabsOnRowArray.Count)
			{
				ITabItem firstTabOnRow = this.FirstVisibleTabsOnRowArray[rowNumber];

				if (firstTabOnRow != null)
					return this.GetPreviousVisibleTabItem(firstTabOnRow);
			}

            int numOfTabs = this.tabProvider.Tabs.Count;
			IList tabs = this.tabProvider.Tabs;
			
			for ( int i = numOfTabs - 1; i >= 0; i-- )
			{
				tab = tabs[i] as ITabItem;

				if ( tab.Visible )
				{	
					metrics = this.GetTabItemMetrics( tab );

					if ( metrics.TabRowNumber == rowNumber )
						return tab;			
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the first visible and enabled ITabItem object after the specified ITabItem object.
		/// </summary>
		/// <param name="tab">The tab in the collection before the tab to retrieve.</param>
		/// <returns>An ITabItem object</returns>
                public ITabItem GetNextSelectableTabItem( ITabItem tab )
		{
			return this.GetNextSelectableTabItem( tab, false );
		}

		/// <summary>
		/// Returns the first visible and enabled ITabItem object after the specified ITabItem object.
		/// </summary>
		/// <param name="tab">The tab in the collection before the tab to retrieve.</param>
		/// <param name="wrap">True to wrap around to the first tab in the group.</param>
		/// <returns>An ITabItem object</returns>
                public ITabItem GetNextSelectableTabItem( ITabItem tab, bool wrap )
		{
                    ITabItem nextTab;
                    // A null tab starts the search at the first tab. The wrap retry is skipped
                    // when the search already began at 0, so the recursion runs at most once.
                    int firstTab = tab == null ? 0 : tab.Index + 1;
                    int numOfTabs = this.tabProvider.Tabs.Count;

                    IList tabs = this.tabProvider.Tabs;

                    for (int i = firstTab; i < numOfTabs; i++)
                    {
                        nextTab = tabs[i] as ITabItem;

                        if (nextTab.Visible && nextTab.Enabled)
                            return nextTab;			
                    }

			// The retry searches from the start of the collection, which includes the tabs before
			// the given one and the given tab itself.
			if ( wrap && firstTab > 0 )
			{
				return this.GetNextSelectableTabItem( null, false ); 
			}

                    return null;
		}

		/// <summary>
		/// Returns the next visible ITabItem object after the specified ITabItem object.
		/// </summary>
		/// <param name="tab">The tab in the collection before the tab to retrieve.</param>
		/// <returns>An ITabItem object</returns>
                public ITabItem GetNextVisibleTabItem( ITabItem tab )
		{
			return this.GetNextVisibleTabItem( tab, false );
		}

		/// <summary>
		/// Returns the next visible ITabItem object after the specified ITabItem object on the same row.
		/// </summary>
		/// <param name="tab">The tab in the collection before the tab to retrieve.</param>
		/// <returns>An ITabItem object or null.</returns>
                public ITabItem GetNextVisibleTabItemInRow( ITabItem tab )
		{
			ITabItem nextTab = this.GetNextVisibleTabItem( tab );

			if (nextTab == null)
				return null;

			if (this.GetTabItemRowNumber(tab) == this.GetTabItemRowNumber(nextTab))
				return nextTab;
			else
				return null;
		}

		/// <summary>
		/// Returns the next visible ITabItem object after the specified ITabItem object.
		/// </summary>
		/// <param name="tab">The tab in the collection before the tab to retrieve.</param>
		/// <param name="wrap">True to wrap around to the first tab in the group.</param>
		/// <returns>An ITabItem object</returns>
                public ITabItem GetNextVisibleTabItem( ITabItem tab, bool wrap )
		{
                    ITabItem nextTab;
                    int firstTab = tab == null ? 0 : tab.Index + 1;
                    int numOfTabs = this.tabProvider.Tabs.Count;
                    IList tabs = this.tabProvider.Tabs;
			
                    for ( int i = firstTab; i < numOfTabs; i++ )
                    {
                        nextTab = tabs[i] as ITabItem;

                        if (nextTab.Visible)
                            return nextTab;
                    }

                    if ( wrap && firstTab > 0 )
                    {
                        return this.GetNextVisibleTabItem( null, false ); 
                    }

                    return null;
		}

		/// <summary>
		/// Returns the position of the tab in its respective row.
		/// </summary>
		/// <param name="tab">The tab to find the position of.</param>
		/// <returns>An Int32 indicating the tabs position in its row.</returns>
                public int GetPositionInRow( ITabItem tab )
		{
			this.VerifyMetrics();

            int rowNumber = this.GetTabItemRowNumber(tab);
                    int counter = 0;
                    int numOfTabs = this.tabProvider.Tabs.Count;

			IList tabs = this.tabProvider.Tabs;
			
			for ( int i = 0; i < numOfTabs; i++ )
            {
				ITabItem t = tabs[i] as ITabItem;
				
				// Only visible tabs on the same row are counted before the match, so the result is
				// a zero-based position among visible tabs on the row. A tab not in the collection
				// yields 0.
				if ( t == tab )
				{
					return counter;
				}

                if ( t.Visible && rowNumber == this.GetTabItemMetrics( t ).TabRowNumber )
                {
                    counter++;
                }
			}

            return 0;
		}

		/// <summary>
		/// Returns the first visible and enabled ITabItem object before the specified ITabItem object.
		/// </summary>
		/// <param name="tab">The tab in the collection after the tab to retrieve.</param>
		/// <returns>An ITabItem object</returns>
                public ITabItem GetPreviousSelectableTabItem( ITabItem tab )
		{
			return this.GetPreviousSelectableTabItem( tab, false );
		}

		/// <summary>
		/// Returns the first visible and enabled ITabItem object before the specified ITabItem object.
		/// </summary>
		/// <param name="tab">The tab in the collection after the tab to retrieve.</param>
		/// <param name="wrap">True to wrap around to the last tab in the group.</param>
		/// <returns>An ITabItem object</returns>
                public ITabItem GetPreviousSelectableTabItem( ITabItem tab, bool wrap )
		{
                    ITabItem previousTab;

                    // A null tab starts from the last tab. No wrap happens when the search already
                    // started there.
                    int firstTab = tab == null ? this.tabProvider.Tabs.Count - 1 : tab.Index - 1;

                    IList tabs = this.tabProvider.Tabs;
			
                    for ( int i = firstTab; i >= 0; i-- )
                    {
                        previousTab = tabs[i] as ITabItem;

                        if (previousTab.Visible && previousTab.Enabled)
                            return previousTab;
                    }

			if ( wrap && firstTab < this.tabProvider.Tabs.Count - 1 )
			{
				return this.GetPreviousSelectableTabItem( null, false ); 
			}

                    return null;
		}

		/// <summary>
		/// Returns the previous visible ITabItem object before the specified ITabItem object.
		/// </summary>
		/// <param name="tab">The tab in the collection after the tab to retrieve.</param>
		/// <returns>An ITabItem object</returns>
                public ITabItem GetPreviousVisibleTabItem( ITabItem tab )
		{
			return this.GetPreviousVisibleTabItem( tab, false );
		}

		/// <summary>
		/// Returns the previous visible ITabItem object before the specified ITabItem object on the same row.
		/// </summary>
		/// <param name="tab">The tab in the collection after the tab to retrieve.</param>
		/// <returns>An ITabItem object or null.</returns>
                public ITabItem GetPreviousVisibleTabItemInRow( ITabItem tab )
		{
			ITabItem prevTab = this.GetPreviousVisibleTabItem( tab );

			if (prevTab == null)
				return null;

			if (this.GetTabItemRowNumber(tab) == this.GetTabItemRowNumber(prevTab))
				return prevTab;
			else
				return null;
		}

		/// <summary>
		/// Returns the previous visible ITabItem object before the specified ITabItem object.
		/// </summary>
		/// <param name="tab">The tab in the collection after the tab to retrieve.</param>
		/// <param name="wrap">True to wrap around to the last tab in the group.</param>
		/// <returns>An ITabItem object</returns>
                public ITabItem GetPreviousVisibleTabItem( ITabItem tab, bool wrap )
		{
                    ITabItem previousTab;

                    int firstTab = tab == null ? this.tabProvider.Tabs.Count - 1 : tab.Index - 1;
                    IList tabs = this.tabProvider.Tabs;
			
                    for ( int i = firstTab; i >= 0; i-- )
                    {
                        previousTab = tabs[i] as ITabItem;

                        if (previousTab.Visible)
                            return previousTab;
                    }

			if ( wrap && firstTab < this.tabProvider.Tabs.Count - 1 )
			{
				return this.GetPreviousVisibleTabItem( null, false ); 
			}

                    return null;
		}

		/// <summary>
		/// Returns the required extent for the tab provider.
		/// </summary>
		/// <returns>An integer representing the extent.</returns>
                public int GetRequiredExtent()
		{
			Size size = this.GetRequiredSize();

			if ( this.IsVerticalTab )
			{
				return size.Width;
			}
			else
			{
				return size.Height;
			}
		}

		/// <summary>
		/// Returns the required size for the tab provider.
		/// </summary>
		/// <returns>A Size structure indicating the required size.</returns>
                public Size GetRequiredSize()
		{
			this.VerifyMetrics();

			return this.cachedRequiredTabAreaSize;
		}

		/// <summary>
		/// Returns the ITabItem object at the specified position in a row.
		/// </summary>
		/// <param name="positionInRow">The position of the tab in its respective row.</param>
		/// <param name="rowNumber">The row number.</param>
		/// <param name="ignoreDisabled">True not to count disabled tabs in the row.</param>
		/// <returns>An ITabItem object or null.</returns>
                public ITabItem GetTabItemAtPosition( int positionInRow, int rowNumber, bool ignoreDisabled )
		{
			ITabItem tab = this.GetTabItemAtPosition(positionInRow, rowNumber);

			if (tab != null)
			{
				// A disabled tab at this position is replaced by the next selectable tab, or else
				// the previous one, but only when that tab is on the same row; otherwise the
				// disabled tab is still returned.
				if (ignoreDisabled && !tab.Enabled)
				{
					ITabItem correspondingTab = this.GetNextSelectableTabItem(tab);

					if (this.GetTabItemRowNumber(correspondingTab) == rowNumber)
						return correspondingTab;
						
					correspondingTab = this.GetPreviousSelectableTabItem(tab);

					if (this.GetTabItemRowNumber(correspondingTab) == rowNumber)
						return correspondingTab;
				}
			}

			return tab;
		}

		/// <summary>
		/// Returns the ITabItem object at the specified position in a row.
		/// </summary>
		/// <param name="positionInRow">The position of the tab in its respective row.</param>
		/// <param name="rowNumber">The row number.</param>
		/// <returns>An ITabItem object or null.</returns>
                public ITabItem GetTabItemAtPosition( int positionInRow, int rowNumber )
		{
			this.VerifyMetrics();

            ITabItem tab;
            ITabItem retValue = null;
            TabItemMetrics metrics;
			int counter = 0;
			int numOfTabs = this.tabProvider.Tabs.Count;
			IList tabs = this.tabProvider.Tabs;
			
			for ( int i = 0; i < numOfTabs; i++ )
			{
				tab = tabs[i] as ITabItem;
				
				if ( tab.Visible )
				{
					metrics = this.GetTabItemMetrics( tab );

					if ( rowNumber == metrics.TabRowNumber )
					{
						// positionInRow counts visible tabs from zero. Past the end of a shorter
						// row, the row's last visible tab is returned, and null only when the row
						// has no visible tabs.
						if (positionInRow == counter)
							return tab;

						retValue = tab;
						counter++;
					}
				}
			}

			return retValue;
		}

		/// <summary>
		/// Returns the tab row number for the specified tab.
		/// </summary>
		/// <param name="tab">An ITabItem object indicating the tab to check.</param>
		/// <returns>An Int32 indicating the tab row number.</returns>
                public int GetTabItemRowNumber( ITabItem tab )
		{
			// Single-row styles always report row 1 without checking metrics.
			if (!this.IsMultiRowTabStyle)
				return 1;

			this.VerifyMetrics();

			return this.GetTabItemMetrics( tab ).TabRowNumber;
		}

		/// <summary>
		/// Returns the size of the specifed ITabItem object.
		/// </summary>
		/// <param name="tab">An ITabItem object indicating the tab to check.</param>
		/// <returns>A Size structure.</returns>
                public Size GetTabItemSize( ITabItem tab )
		{
			this.VerifyMetrics();
			Size retValue = this.GetTabItemMetrics( tab ).DisplaySize;

			//For a horizontal tab make sure the width is greater than the tab row height.
			//i.e. make sure the tab is obscured by another tab on the same row that
			//is selected (since only the selected tab in a stack raises itself up
			//by the selected tab size delta)
                        if ( this.IsVerticalTab )
			{
				if ( retValue.Width < this.cachedTabRowHeight )
					retValue.Width = this.cachedTabRowHeight;
			}
			else
			{
				if ( retValue.Height < this.cachedTabRowHeight )
					retValue.Height = this.cachedTabRowHeight;
			}

			return retValue;
		}

		/// <summary>
		/// Returns the TabState object for the specifed ITabItem object.
		/// </summary>
		/// <param name="tab">An ITabItem object indicating the tab to check.</param>
		/// <returns>A TabState object.</returns>
                public TabState GetTabItemState( ITabItem tab )
		{
			return this.tabProvider.GetTabItemState( tab );
		}

		/// <summary>
		/// Returns the UIElement for a ITabItem object.
		/// </summary>
		/// <param name="tab">An ITabItem object indicating the tab element to obtain.</param>
		/// <returns>An Infragistics.Win.UIElement object.</returns>
                public UIElement GetUIElement( ITabItem tab )
		{
			if ( this.tabGroupUIElement == null )
			{
				return null;
			}

			// Tabs scrolled out of view have no element, so null is returned instead of searching
			// the element tree.
			if (!this.IsTabItemInView(tab, false))
				return null;

			return this.tabGroupUIElement.GetDescendant( this.GetTabItemUIElementType( tab ), tab );
		}

		/// <summary>
		/// Performs a hit test on the tabs.
		/// </summary>
		/// <param name="point">The point to hit test.</param>
		/// <returns>A TabHitTestInfo structure.</returns>
                public virtual TabHitTestInfo HitTest( Point point )
		{
			TabHitTestInfo retValue = new TabHitTestInfo( );

			if ( this.tabGroupUIElement == null )
			{
				return retValue;
			}

			// Child elements are verified first so the hit test sees the current layout. Without a
			// created handle, nothing is laid out and an empty result is returned.
			this.tabGroupUIElement.VerifyChildElements( );

			Control ctrl = this.tabGroupUIElement.Control;

			if ( ctrl == null || !ctrl.IsHandleCreated )
				return retValue;

			UIElement element = this.TabElementFromPoint( point );

			if ( element != null )
			{
				retValue.Element = element;
				retValue.Tab = element.GetContext() as ITabItem;
			}

			this.VerifyMetrics();

			Rectangle rowArea = this.GetRowArea( );
			retValue.RowAreaRect = rowArea;

			bool bMultiRow = this.IsMultiRowTabStyle;

			// When every row or every tab is already shown there is nothing to drag-scroll, so
			// only the hit tab is reported.
			if (bMultiRow &&
				this.VisibleTabRowCount >= this.TabRowCount )
			{
				return retValue;
			}
			else if ( !bMultiRow &&
				this.IsTabItemInView( this.FirstVisibleTabItem ) && 
				this.IsTabItemInView( this.LastVisibleTabItem ) )
			{
				return retValue;
			}

			// not in view so we need to check for spinning

			int distance = 0;
		    bool vertical = this.IsVerticalTab;

			// get the direction of scrolling as determined by the 
			// orientation and multirow settings
			bool bforward = (vertical && !bMultiRow) || 
							(!vertical && bMultiRow);

			ScrollButton sb = ScrollButton.Up;

			if ( bforward )
			{
				// The half of the row area that holds the point picks the direction. The distance
				// is measured from the nearer edge, so it is negative before that edge inside the
				// area and positive beyond it.
				if ( point.Y < rowArea.Y + rowArea.Height / 2 )
				{
					distance = point.Y - rowArea.Y;
					sb = ScrollButton.Up;
				}
				else
				{
					distance = point.Y - rowArea.Bottom;
					sb = ScrollButton.Down;
				}
			}
			else
			{
				if ( point.X < rowArea.X + rowArea.Width / 2 )
				{
					distance = point.X - rowArea.X;
					sb = ScrollButton.Left;
				}
				else
				{
					distance = point.X - rowArea.Right;
					sb = ScrollButton.Right;
				}
			}

			// A point exactly on the edge it is measured from gives no scroll direction or
			// distance.
			if ( distance == 0 )
				return retValue;

			if ( this.CanSpin( sb, SpinButtonTypes.NextOrPreviousItem ) )
			{
				ScrollType scrollType = this.GetScrollType( sb, SpinButtonTypes.NextOrPreviousItem );

				switch ( scrollType )
				{
					case ScrollType.Next:
						retValue.ScrollDirection = DragScrollDirection.Next;
						break;

					case ScrollType.Previous:
						retValue.ScrollDirection = DragScrollDirection.Previous;
						break;						
				}
			}

			// if the point is outside of the area then the distance is
			// positive, otherwise it is negative
			if ( ( bforward && !rowArea.Contains(rowArea.X, point.Y) ) ||
				 ( !bforward && !rowArea.Contains(point.X, rowArea.Y) ) )
			{
				retValue.Distance = Math.Abs(distance);
			}
			else
				retValue.Distance = -Math.Abs(distance);

			return retValue;
		}

		/// <summary>
		/// Invalidates the rect area of a ITabItem object.
		/// </summary>
		/// <param name="tab">ITabItem object indicating which tab to invalidate.</param>
                public void InvalidateTabItem( ITabItem tab )
		{
			if ( tab == null )
			{
				throw new ArgumentNullException("tab");
			}

			// In the Wizard style the tab is not invalidated at all.
			if (this.StyleResolved == TabStyle.Wizard)
				return;

			UIElement tabUIElement = this.GetUIElement( tab );

			if ( tabUIElement != null )
			{
				tabUIElement.Invalidate();
			}
		}

		/// <summary>
		/// Returns a boolean indicating whether the specified tab is in view.
		/// </summary>
		/// <param name="tab">The ITabItem object to check.</param>
		/// <returns>True if the tab is in view. False if the tab is not in view.</returns>
                public bool IsTabItemInView( ITabItem tab )
		{
            return this.IsTabItemInView(tab, true);
		}

		/// <summary>
		/// Moves the specified tab item to the specified relative position to another tab item.
		/// </summary>
		/// <param name="tab">The tab item to move.</param>
		/// <param name="relativeTab">The tab item to move relative to.</param>
		/// <param name="relativePosition">Flag indicating where the moved tab should be in relation to the tab specified in 'relativeTab'</param>
		/// <returns>True if the call was successful.</returns>
		/// <remarks>This method provides a convenient way of reordering tabs. If the specified 'tab' doesn't belong to the tab group, the method will return false. If 'relativePosition' is ambiguous, 'relativePosition' value will be ignored, and the 'tab' will be moved AFTER the tab specified in 'relativeTab'. <b>MoveTabItem</b> fires the <b>TabItemMoving</b> event followed by the <b>TabItemMoved</b> event. If the <b>TabItemMoving</b> event is cancelled, the method will return false.</remarks>
                public bool MoveTabItem( ITabItem tab, ITabItem relativeTab, RelativePosition relativePosition )
		{
			if ( tab == null )
			{
				throw new ArgumentNullException("tab");
			}

			// Invoke the TabItemMoving event
			if ( this.TabItemMoving != null )
			{
                TabItemMovingEventArgs args = new TabItemMovingEventArgs( tab, relativeTab, relativePosition );
				this.TabItemMoving(this, args);

				if ( args.Cancel )
				{
					return false;
				}
			}

            // If the tab currently moving is the first displayed one then
            // set the first displayed tab to be the tab after it.
            ITabItem userFirstTab = null;
            // The next visible tab must be captured before the tab is removed from the collection;
            // afterwards its index no longer locates its neighbour.
            if ( this.firstDisplayedTabItem == tab ) 
                userFirstTab = this.GetNextVisibleTabItem( tab );

			// Get the ITabItem object collection.
			IList tabs = this.tabProvider.Tabs;

			// Remove it from its current index.
			tabs.Remove( tab );

			// Initialize the index to insert at.
			int insertIndex = -1;

			if (relativeTab != null)						// Look for an index for a non-null relativeTab.
			{
                insertIndex = tabs.IndexOf(relativeTab);
			}
            else                                            // Otherwise insert it at the last position
            {
                // The count is taken after the removal, so Count - 1 is the last remaining tab;
                // with RelativePosition.After it becomes Count and the tab is appended. With any
                // other position it lands just before the last tab.
                insertIndex = tabs.Count - 1;
            }

			// A relative tab that is not in the collection puts the moved tab at index 0 and
			// ignores relativePosition. An empty remaining collection with a null relative tab
			// gives -1 and lands here too.
			if ( insertIndex < 0 )
			{
				// If it wasn't found.
				insertIndex = 0;
			}
			else if (relativePosition == RelativePosition.After)
			{
				// Increment 'pos' to insert after it.
				insertIndex++;
			}

			// Insert it at the appropriate position.
			tabs.Insert( insertIndex, tab );

			// A tab moved to just after the cached last tab of the last metrics row takes over
			// that role, so later layout still finds the true end of the row.
			if (this.cachedLastMetricsRowLastTab == relativeTab &&
				relativePosition == RelativePosition.After)
			{
				this.cachedLastMetricsRowLastTab = tab;
			}

			// Initialize the first displayed tab item to the new index if the relative tab
			// parameter is the first displayed index.
			if ( this.firstDisplayedTabItem == relativeTab && relativePosition == RelativePosition.Before )
			{
				this.InitializeFirstDisplayedTabItem( tab, ScrollType.Other, 0, false );
			}
            else if ( userFirstTab != null )
            {
                this.InitializeFirstDisplayedTabItem(userFirstTab, ScrollType.Other, 0, false);
            }

			// Moved is raised before the group is dirtied, so handlers see the new order before
			// any layout refresh.
			if ( this.TabItemMoved != null )
			{
				// Invoke the TabItemMoved event
				TabItemMovedEventArgs args = new TabItemMovedEventArgs( tab, relativeTab, relativePosition );

				this.TabItemMoved(this, args);
			}

			// Redraw the tab group.
			this.Dirty( true, true, false );

			// Moving a tab can change which row the first displayed tab falls on, so in multi-row
			// styles it is checked again after the dirty call.
			if (this.IsMultiRowTabStyle)
				this.VerifyFirstDisplayedTabItem();

			return true;
		}

		/// <summary>
		/// Scrolls the tab group.
		/// </summary>
		/// <param name="scrollType">The type of scroll to perform.</param>
		/// <param name="scrollIncrement">The amount of tabs to scroll.</param>
		/// <returns>A bool indicating whether the scroll was successful.</returns>
                public bool ScrollTabs( ScrollType scrollType, int scrollIncrement )
		{
			if ( !Enum.IsDefined( typeof( ScrollType ), scrollType ) )
				return false;

			// Zero fails for the relative scroll types, but First and Last ignore the increment,
			// so any value is accepted for them.
			if ( scrollIncrement <= 0 )
			{
				bool isByExtent = scrollType == ScrollType.First || scrollType == ScrollType.Last;

				// Since ScrollType.First and ScrollType.Last ignore the increment, we can't fail based on the value 
				// of the parameter.
				if ( !isByExtent && scrollIncrement == 0 )
					return false;

				// A negative increment flips the direction: Next with -2 becomes Previous with 2.
				// Types not listed in the switch keep their direction and take the absolute
				// increment.
				if ( !isByExtent && scrollIncrement < 0 )
				{
					// negative increments simply reverse the scroll type
					scrollIncrement *= -1;

					switch ( scrollType )
					{
						case ScrollType.Next:
							scrollType = ScrollType.Previous;
							break;
						case ScrollType.Previous:
							scrollType = ScrollType.Next;
							break;
						case ScrollType.NextPage:
							scrollType = ScrollType.PreviousPage;
							break;
						case ScrollType.PreviousPage:
							scrollType = ScrollType.NextPage;
							break;
					}
				}
			}

			ITabItem firstTab = this.FirstDisplayedTabItem;

			switch ( scrollType )
			{
				case ScrollType.First:
                    firstTab = this.FirstVisibleTabItem;
					break;

				case ScrollType.Last:
                    firstTab = this.LastVisibleTabItem;
					break;				

				case ScrollType.Next:
					{
						int count = scrollIncrement;
						bool multiRow = this.IsMultiRowTabStyle;

						// In multi-row styles each step moves a whole row, starting from the first
						// tab on that row, rather than one tab.
						while ( count > 0 && firstTab != null )
						{
							if (multiRow)
							{
								firstTab = this.GetFirstTabOnNextRow(firstTab);
							}
							else
							{
								firstTab = this.GetNextVisibleTabItem(firstTab);
							}

							count--;
						}
                        // Running past the end clamps to the last visible tab rather than failing,
                        // so an oversized increment still scrolls as far as it can.
                        if ( firstTab == null )
                            firstTab = this.LastVisibleTabItem;
					}
					break;

				case ScrollType.Previous:
					{
						int count = scrollIncrement;
						bool multiRow = this.IsMultiRowTabStyle;

						while ( count > 0 && firstTab != null )
						{
							if (multiRow)
							{
								firstTab = this.GetFirstTabOnPreviousRow(firstTab);
							}
							else
							{
								firstTab = this.GetPreviousVisibleTabItem( firstTab );
							}

							count--;
						}
                        if ( firstTab == null )
                            firstTab = this.FirstVisibleTabItem;
					}
					break;

				case ScrollType.NextPage:
					{
						int count = scrollIncrement;
					
						while ( count > 0 && firstTab != null )
						{
							firstTab = this.GetFirstVisibleTabOnNextPage( firstTab );
							count--;
						}
						if ( firstTab == null )
							firstTab = this.LastVisibleTabItem;
					}
					break;

				case ScrollType.PreviousPage:
					{
						int count = scrollIncrement;
					
						while ( count > 0 && firstTab != null )
						{
							firstTab = this.GetFirstVisibleTabOnPreviousPage( firstTab );
							count--;
						}
                        if ( firstTab == null )
                            firstTab = this.FirstVisibleTabItem;
					}
					break;
			}

			// No move is reported as false, so callers can tell a scroll that changed nothing from
			// one that did.
			if ( firstTab == null || firstTab == this.FirstDisplayedTabItem )
				return false;

			return this.InitializeFirstDisplayedTabItem( firstTab, scrollType, scrollIncrement, true );
		}

		/// <summary>
		/// Returns the UI element for the tab at the given point.
		/// </summary>
		/// <param name="point">The point of the tab element.</param>
		/// <returns>An Infragistics.Win.UIElement</returns>
                public UIElement TabElementFromPoint( Point point )
		{
			if ( this.tabGroupUIElement == null )
			{
				return null;
			}

                UIElement element = this.tabGroupUIElement.ElementFromPoint( point );

			// Walk up the UIElement tree until we find an ITabItem object or reach the root element.
			if ( element != null )
			{
                // Walks up from the deepest element until one has a tab context, so a hit on an
                // image or text inside a tab reports the tab element itself.
                for ( ITabItem tab = null; tab == null && element != null; element = element.Parent )
				{
                    tab = element.GetContext( typeof( ITabItem ), false ) as ITabItem;

					if ( tab != null )
					{
						return element;
					}
				}
			}

            return null;
		}

		/// <summary>
		/// Translate the alignment based on the tab orientation
		/// </summary>
		/// <param name="hAlign"></param>
		/// <param name="vAlign"></param>
		/// <param name="vertical"></param>
		/// <param name="rotated"></param>
		public static void TranslateAlignment(ref HAlign hAlign, ref VAlign vAlign, bool vertical, bool rotated)
		{
			HAlign origHAlign = hAlign;

			// The original horizontal value is saved because this switch can change it before the
			// second switch reads it. Vertical swaps the roles of the two axes, and rotated
			// reverses the sides. For example, vertical and rotated with Bottom gives Right, and
			// with Left gives Bottom.
			switch (vAlign)
			{
				case VAlign.Bottom:
					if ( vertical && rotated )
						hAlign = HAlign.Right;
					else if ( vertical )
						hAlign = HAlign.Left;
					else if ( rotated )
						vAlign = VAlign.Top;
					break;

				case VAlign.Top:
					if ( vertical && rotated )
						hAlign = HAlign.Left;
					else if ( vertical )
						hAlign = HAlign.Right;
					else if ( rotated )
						vAlign = VAlign.Bottom;
					break;

				case VAlign.Middle:
					if (vertical)
						hAlign = HAlign.Center;
					break;
			}

			switch (origHAlign)
			{
				case HAlign.Left:
					if ( vertical && rotated )
						vAlign = VAlign.Bottom;
					else if ( vertical )
						vAlign = VAlign.Top;
					else if ( rotated )
						hAlign = HAlign.Right;
					break;

				case HAlign.Right:
					if ( vertical && rotated )
						vAlign = VAlign.Top;
					else if ( vertical )
						vAlign = VAlign.Bottom;
					else if ( rotated )
						hAlign = HAlign.Left;
					break;

				case HAlign.Center:
					if (vertical)
						vAlign = VAlign.Middle;
					break;
			}
		}

		internal bool CanShowCloseButton(ITabItem tab)
		{
			if (!this.TabProvider.ShowCloseButton)
				return false;

			TabCloseButtonLocation buttonLocation = this.CloseButtonLocationResolved;

			// A null tab asks about the shared header button, and only the HeaderArea location
			// shows one. Per-tab buttons need the Tab location and a resolved visibility other
			// than Never.
			if (tab == null)
				return buttonLocation == TabCloseButtonLocation.HeaderArea;

			if (buttonLocation != TabCloseButtonLocation.Tab)
				return false;

			return TabCloseButtonVisibility.Never != this.GetCloseButtonVisibilityResolved(tab);
		}

		/// <summary>
		/// Draws a separator before the tab
		/// </summary>
		/// <param name="tabAfter">Tab that is after the separator</param>
		/// <param name="drawParams">Reference to the UIElementDrawParams with initialized properties</param>
		internal void DrawTabSeparator(ITabItem tabAfter, ref UIElementDrawParams drawParams)
		{
			TabStyle style = this.TabProvider.Style;

		    if (style == TabStyle.StateButtons)
			{
				// Draw the action buttons style
				Color c = drawParams.AppearanceData.BorderColor3DBase;
				
				// Falls back to the element's back colour when no 3D base border colour is set.
				if (c == Color.Empty)
					c = drawParams.AppearanceData.GetBackColor(drawParams.Element.Enabled);

				Pen darkPen	= drawParams.GetPen(DrawCache.PenType.Dark, c);
				Pen lightPen = drawParams.GetPen(DrawCache.PenType.LightLight, c);

				// Calculate points
				Rectangle elementRect = drawParams.Element.Rect;
				
				int axis;
				Point p1, p2, p3, p4;

			    if (!this.IsVerticalTab)
				{
					// The separator is two adjacent one-pixel lines through the centre of the
					// element, dark then light, which gives an etched look.
					axis = elementRect.Width / 2 + elementRect.Left;
					p1 = new Point(axis, elementRect.Top);
					p2 = new Point(axis, elementRect.Bottom);
					
					axis++;
					p3 = new Point(axis, elementRect.Top);
					p4 = new Point(axis, elementRect.Bottom);
				}
				else
				{
					axis = elementRect.Height / 2 + elementRect.Top;

					p1 = new Point(elementRect.Left, axis);
					p2 = new Point(elementRect.Right, axis);
					
					axis++;
					p3 = new Point(elementRect.Left, axis);
					p4 = new Point(elementRect.Right, axis);
				}

				// Draw the lines
				drawParams.Graphics.DrawLine(darkPen, p1, p2);
				drawParams.Graphics.DrawLine(lightPen, p3, p4);
			}
            else if (style == TabStyle.Office2007Ribbon || style == TabStyle.Office2010Ribbon)
            {
                // Draw the Ribbon separators

                // Locate the tab on the left
                ITabItem tab = this.GetPreviousVisibleTabItem(tabAfter, false);

                // Get adjusted sizes
                TabItemMetrics metrics = this.GetTabItemMetrics(tab);

                Size renderSize = metrics.OriginalDisplaySize;
                Size displaySize = metrics.DisplaySize;

                // If MaximumSizeToFitAdjustment > 0 then the tab items have been
                // resized, so the separator is faded by the amount of the resize.
                //
                int alpha = 255;
                Color sepColor1 = this.TabItemSeparatorColor;
                Color sepColor2 = this.TabItemSeparatorColor2;
                // The fade grows with the shrink. A tab 10 pixels below its original size, with a
                // maximum adjustment of 20, gives percentage -0.5 before clamping. Alpha is
                // clamped to 0 through 255, so at the full adjustment the separator disappears.
                if (this.MaximumSizeToFitAdjustment > 0)
                {
                    if (this.TabProvider.TabLayoutStyle == TabLayoutStyle.MultiRowSizeToFit ||
                        this.TabProvider.TabLayoutStyle == TabLayoutStyle.SingleRowSizeToFit)
                    {
                        int amountSmaller;

                        if (this.IsVerticalTab)
                            amountSmaller = displaySize.Height - renderSize.Height;
                        else
                            amountSmaller = displaySize.Width - renderSize.Width;

                        double percentage = (double)amountSmaller / (double)this.MaximumSizeToFitAdjustment;

                        // the maximum tab adjustment means the sep will not display.
                        alpha = 255 - (int)(percentage * 255);
                        alpha = Math.Min(255, Math.Max(0, alpha));

                        sepColor1 = Color.FromArgb(alpha, sepColor1);
                        sepColor2 = Color.FromArgb(alpha, sepColor2);
                    }
                }

                // Inflate the rect by one since in strange cases where the depth is large
                // it whole path may not be covered by the clip region. This can happen
                // with tab item heights greater than ~56
                Rectangle rect = drawParams.Element.Rect;
                float gradientLength = 0.75f;

                bool reverse = true;
				int midPoint;
				Point startPoint, endPoint;

				if (!this.IsVerticalTab)
				{
					// Horizontal
					midPoint = rect.Width / 2 + rect.Left;
					startPoint = new Point(midPoint, rect.Top);
					endPoint = new Point(midPoint, rect.Bottom);
				}
				else
				{
					// Vertical
					midPoint = rect.Height / 2 + rect.Top;
					startPoint = new Point(rect.Left, midPoint);
					endPoint = new Point(rect.Right, midPoint);
				}

                // The two colours are swapped for bottom and right orientations so the gradient
                // runs away from the tab edge.
                switch (this.TabOrientationResolved)
                {
                    case TabOrientation.BottomLeft:
                    case TabOrientation.BottomRight:
                    case TabOrientation.RightTop:
                    case TabOrientation.RightBottom:
                        Color temp = sepColor1;
                        sepColor1 = sepColor2;
                        sepColor2 = temp;
                        reverse = true;

                        break;
                }

				// The brush rectangle is widened by one pixel each side so the gradient covers the
				// whole line even when it reaches the clip edge.
				rect.Inflate(1, 1);
                using (LinearGradientBrush gradientBrush = 
                    new LinearGradientBrush(rect, 
                        sepColor1, 
						sepColor2, 
						(this.IsVerticalTab ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical)))
				{
					Blend blend = new Blend( 3 );

                    // The blend keeps the first part of the gradient at the start colour and moves
                    // to the end colour only over its last portion, or the reverse when reverse is
                    // set.
                    if (!reverse)
					{
                        blend.Positions = new float[] {0.0f, gradientLength, 1.0f };
                        blend.Factors = new float[] { 0, 0, 1 };
                        }
					else
                        {
                            blend.Positions = new float[] { 0.0f, 1 - gradientLength, 1.0f };
                            blend.Factors = new float[] { 0, 1, 1 };
                        }

					gradientBrush.Blend = blend;

					// Create the separator pen
                    using (Pen pen = new Pen(gradientBrush))
					{
						// Draw the line
						drawParams.Graphics.DrawLine(pen, startPoint, endPoint);
					}
				}
			}
		}

		internal TabCloseButtonAlignment GetCloseButtonAlignmentResolved(ITabItem tab)
		{
			TabCloseButtonAlignment location = this.GetCloseButtonAlignment(tab);

			// Default resolves to AfterContent.
			if ( location == TabCloseButtonAlignment.Default )
				location = TabCloseButtonAlignment.AfterContent;

			return location;
		}

		internal TabOrientation GetCloseButtonTabOrientation(ITabItem tab)
		{
			TextOrientation textOrientation = this.TextOrientationResolved;
			TabCloseButtonAlignment buttonLocation = this.GetCloseButtonAlignmentResolved(tab);

			// The close button side is mapped to a tab orientation so it follows the text
			// rotation. Any other text orientation falls back to TopLeft.
			switch (textOrientation)
			{
				case TextOrientation.Horizontal:
					return buttonLocation == TabCloseButtonAlignment.BeforeContent ? TabOrientation.TopRight : TabOrientation.TopLeft;

				case TextOrientation.HorizontalPlus90:
					return buttonLocation == TabCloseButtonAlignment.BeforeContent ? TabOrientation.LeftBottom : TabOrientation.LeftTop;

				case TextOrientation.HorizontalPlus180:
					return buttonLocation == TabCloseButtonAlignment.BeforeContent ? TabOrientation.TopLeft : TabOrientation.TopRight;

				case TextOrientation.HorizontalPlus270:
					return buttonLocation == TabCloseButtonAlignment.BeforeContent ? TabOrientation.LeftTop : TabOrientation.LeftBottom;

				default:
					return TabOrientation.TopLeft;
			}
		}

		internal TabCloseButtonVisibility GetCloseButtonVisibilityResolved(ITabItem tab)
		{
			TabCloseButtonVisibility location = this.GetCloseButtonVisibility(tab);

			// Default resolves to Always, so a tab shows its close button unless it is set to
			// Never.
			if ( location == TabCloseButtonVisibility.Default )
				location = TabCloseButtonVisibility.Always;

			return location;
		}

		internal ITabItem GetFirstTabOnNextRow(ITabItem firstTabOnRow)
		{
			int totalRows = this.TabRowCount;

			if (totalRows < 2)
				return null;

			int resultRow = this.GetTabItemRowNumber( firstTabOnRow ) + 1;
			int searchStart = firstTabOnRow.Index + 1;

			// Without wrapping, a tab on the last row finds no later row and gives null. With
			// ScrollRowWrap the search starts again at row 1 from the start of the collection.
			if (resultRow > this.TabRowCount &&
				this.MultiRowSelectionStyleResolved == MultiRowSelectionStyle.ScrollRowWrap)
			{
				resultRow = 1;
				searchStart = 0;
			}

			IList tabs = this.TabProvider.Tabs;
			for (int i = searchStart; i < tabs.Count; i++)
			{
				ITabItem tab = tabs[i] as ITabItem;

				if (tab != null && tab.Visible)
				{
					if (this.GetTabItemRowNumber( tab ) == resultRow)
						return tab;
				}
			}

			return null;
		}

	}
}
