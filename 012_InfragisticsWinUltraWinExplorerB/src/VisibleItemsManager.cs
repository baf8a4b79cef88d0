/*
 * Caches, for one group, the ordered list of items that are shown and the list of items that can
 * be activated, and lays out the shown items in virtual coordinates. Each list is rebuilt lazily
 * on read: getters call VerifyVisibleItems or VerifyActivateableItems, which rebuild only when a
 * local dirty flag is set or the group's stored version differs from the explorer bar's version,
 * so the bar can invalidate all groups at once by changing its version. Rebuilding the visible
 * list also forces layout, which fills each item's VirtualRect, VirtualRow and VirtualColumn, the
 * per-row heights and the item area height, using either an icon grid or a single column. Guard
 * flags make nested getter calls during a rebuild return at once instead of recursing.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using Infragistics.Shared;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
    /// Internal class which manages the visible items of the groups in the UltraExplorerBar.
	/// </summary>
	internal class VisibleItemsManager
	{
		/// <summary>
		/// The owning group; every list and version number here is read from or written back to it.
		/// </summary>
		private UltraExplorerBarGroup group;
		/// <summary>
		/// Visible items in the group's Items order; created once by the VisibleItems getter and
		/// afterwards only cleared and refilled, never replaced.
		/// </summary>
		private ArrayList visibleItems;
		private ArrayList activateableItems;
		/// <summary>
		/// Result of the last layout pass; ItemAreaHeight returns it only for styles that support
		/// expandable groups.
		/// </summary>
		private int itemAreaHeight;

        /// <summary>
        /// The dirty flags start true so the first read of any list triggers a full build.
        /// </summary>
        private bool visibleItemsDirty = true;
        private bool activateableItemsDirty = true;
        private bool itemPositionsDirty = true;

        /// <summary>
        /// Set while a verification runs; getters used inside the rebuild call Verify again, and
        /// these flags make those nested calls return immediately.
        /// </summary>
        private bool verifyingVisibleItems = false;
        private bool verifyingActivateableItems = false;
        /// <summary>
        /// One height per layout row, filled by the layout methods and summed by GetRowTop.
        /// </summary>
        private ArrayList rowHeights;

        /// <summary>
        /// Typed views over the same ArrayList instances, so they see every rebuild without being
        /// recreated.
        /// </summary>
        private ItemArrayList visibleItemArrayList;
        private ItemArrayList activateableItemArrayList;

        /// <summary>
        /// Creates a new instance of the VisibleItemsManager class.
        /// </summary>
		internal VisibleItemsManager( UltraExplorerBarGroup group )
		{
			this.group = group;
		}

        #region VerifyActivateableItems
        /// <summary>
        /// Verifies the activateable items of the group.
        /// </summary>
		internal void VerifyActivateableItems()
		{
            // Returns early when a verification is already running or the group is missing or not
            // attached to an explorer bar.
            if ( this.verifyingActivateableItems || 
                 null == this.ExplorerBar ||
                 null == this.group )
                return;

            try
            {
                this.verifyingActivateableItems = true;

                // Nothing to do when the list is clean and the group has already seen the bar's
                // current activateable version.
                if ( !this.ActivateableItemsDirty && this.group.ActivateableItemsVersion == this.ExplorerBar.ActivateableItemsVersion )
                    return;

                // The flag is cleared and the version copied before the rebuild; the
                // ActivateableItems getter used below re-enters this method and exits on the guard
                // flag.
                this.ActivateableItemsDirty = false;

                this.group.ActivateableItemsVersion = this.ExplorerBar.ActivateableItemsVersion;

                this.ActivateableItems.Clear();

                // In Visual Studio 2005 toolbox style, candidates are all of the group's items,
                // not only visible ones. For items A (activateable), B (not), C (activateable),
                // the indices become 0, -1 and 1.
                if ( this.ExplorerBar.IsVisualStudio2005ToolboxStyle )
                {
                    for ( int i = 0; i < this.group.Items.Count; i++ )
                    {
                        if ( this.group.Items[i].IsActivateable )
                            this.group.Items[i].ActivateableIndex = this.ActivateableItems.Add( this.group.Items[i] );
                        else
                            this.group.Items[i].ActivateableIndex = -1;
                    }

                    return;
                }

                // In other styles, only visible items are candidates, taken in visible order, and
                // each gets its position in the activateable list or -1.
                for ( int i = 0; i < this.VisibleItemsArray.Count; i++ )
                {
                    if ( this.VisibleItemsArray[i].IsActivateable )
                        this.VisibleItemsArray[i].ActivateableIndex = this.ActivateableItems.Add( this.VisibleItemsArray[i] );
                    else
                        this.VisibleItemsArray[i].ActivateableIndex = -1;
                }
            }
            finally
            {
                // The finally block clears the guard on early returns and on exceptions alike, so
                // later calls can verify again.
                this.verifyingActivateableItems = false;
            }
		}
        #endregion // VerifyActivateableItems

        #region VerifyVisibleItems

        /// <summary>
        /// Verifies the visible items of the group.
        /// </summary>
		internal void VerifyVisibleItems()
		{
            // Re-entry guard: VisibleItems and RowHeights getters used during the rebuild call
            // back into this method.
            if ( this.verifyingVisibleItems )
                return;

            UltraExplorerBar explorerBar = this.ExplorerBar;

            if ( null == explorerBar )
                return;

            // While an ExplorerBarExpand or ExplorerBarCollapse animation of this group is under
            // way (not just pending), the lists and positions are left as they are.
            if ( explorerBar.AnimationGroup == this.group && !explorerBar.IsAnimationPending )
            {
                if ( explorerBar.AnimationType == UltraExplorerBar.AnimationTypes.ExplorerBarCollapse ||
                     explorerBar.AnimationType == UltraExplorerBar.AnimationTypes.ExplorerBarExpand )
                     return;
            }

            try
            {
                this.verifyingVisibleItems = true;

                // We can do another check just incase something occurred which caused the ExplorerBar to get set to null.
                //
                if ( null == explorerBar )
                    return;

                // Skips all work when both flags are clean and both version numbers match the
                // explorer bar's.
                if ( !this.VisibleItemsDirty && !this.ItemPositionsDirty && 
                      this.group.VisibleItemsVersion == explorerBar.VisibleItemsVersion && 
                      this.group.ItemPositionsVersion == explorerBar.ItemPositionsVersion )
                    return;

                // A rebuild of the visible list always sets ItemPositionsDirty, so the position
                // block below runs in the same call.
                if ( this.VisibleItemsDirty ||
                     this.group.VisibleItemsVersion != explorerBar.VisibleItemsVersion )
                {
                    this.VisibleItemsDirty = false;

                    this.group.VisibleItemsVersion = explorerBar.VisibleItemsVersion;
                    this.ItemPositionsDirty        = true;

                    this.VisibleItems.Clear();

                    // An item is hidden (indices -1) if the group is a control container, the item
                    // is not VisibleResolved, the style supports expansion and the group is
                    // collapsed, or the style does not support expansion and the group is not
                    // selected. Example: items A, hidden B, C in an expanded group get visible
                    // indices 0, -1 and 1.
                    for ( int i = 0; i < this.group.Items.Count; i++ )
                        if ( this.group.IsControlContainer ||
                             !this.group.Items[i].VisibleResolved ||
                             ( explorerBar.CurrentStyleSupportsExpandableGroups && !this.group.Expanded )  ||  
                              !explorerBar.CurrentStyleSupportsExpandableGroups && !this.group.Selected )  
                        {
                            this.group.Items[i].VisibleIndex = -1;
                            this.group.Items[i].VirtualRow    = -1;
                            this.group.Items[i].VirtualColumn = -1;
                        }
                        else
                        {
                            // VisibleIndex is the item's position in the rebuilt list, as returned
                            // by ArrayList.Add.
                            this.group.Items[i].VisibleIndex = this.visibleItems.Add( this.group.Items[i] );
                        }
                }

                // Runs after a visible-list rebuild, or alone when only the bar's item positions
                // version has changed.
                if ( this.ItemPositionsDirty ||
                     this.group.ItemPositionsVersion != explorerBar.ItemPositionsVersion )
                {
                    this.ItemPositionsDirty = false;

                    this.group.ItemPositionsVersion = explorerBar.ItemPositionsVersion;

                    this.RecalculateItemPositions();
                }
            }
            finally
            {
                this.verifyingVisibleItems = false;
            }               
		}
        #endregion // VerifyVisibleItems

        #region RecalculateItemPositions
        /// <summary>
        /// Groups styled LargeImages or SmallImages are laid out as a grid that fills rows left to
        /// right; every other style uses a single column.
        /// </summary>
        private void RecalculateItemPositions()
        {
            this.group.ResetImagePaddingSmall();

            if ( this.group.SettingsResolved.Style == GroupStyle.LargeImages ||
                 this.group.SettingsResolved.Style == GroupStyle.SmallImages )
            {
                this.RecalculateItemPositionsSnaking();
            }
            else
            {
                this.RecalculateItemPositionsVertical();
            }
        }
        #endregion // RecalculateItemPositions

        #region RecalculateItemPositionsSnaking
        private void RecalculateItemPositionsSnaking()
        {
            // Visible groups are verified before the group's item area width is read below.
            this.ExplorerBar.VisibleGroupsManager.VerifyVisibleGroups();

            int row    = 0;
            int column = 0;

            // We need to look these up a lot, so get the resolved properties.
            Margins itemAreaOuterMargins = this.group.SettingsResolved.ItemAreaOuterMargins;
            Margins itemAreaInnerMargins = this.group.SettingsResolved.ItemAreaInnerMargins;

            // This is the total left offset which is combination of the two margins.
            int itemAreaOffsetX = itemAreaInnerMargins.Left + itemAreaOuterMargins.Left;
            int itemAreaOffsetRight = itemAreaInnerMargins.Right + itemAreaOuterMargins.Right;
            int itemOffsetY = itemAreaInnerMargins.Top + itemAreaOuterMargins.Top;
            int itemAreaOffsetBottom = itemAreaInnerMargins.Bottom + itemAreaOuterMargins.Bottom;

            // Available width for the grid; it decides how many items fit in a row.
            int groupWidth = this.group.ItemAreaWidth;
            
            int itemY = 0;

            int itemsPerRow = 0;
            
            // Items per row is derived from the first visible item only: image width plus left and
            // right image padding, plus the spacing constant. For a 200 pixel area, a 32 pixel
            // image and 4 pixel padding on each side, with a spacing of 10 this gives 200 / 50 =
            // 4; it is raised to at least 1 below.
            if (this.VisibleItems.Count > 0)
            {
                UltraExplorerBarItem item = this.VisibleItems[0] as UltraExplorerBarItem;

                if (item != null)
                {
                    int itemWidth = item.ImageSize.Width + item.ImagePadding.Left + item.ImagePadding.Right;
                    Padding imagePadding = this.ExplorerBar.Metrics.Item.GetImagePadding(item);

                    itemsPerRow = groupWidth / (itemWidth + UltraExplorerBarGroup.HORIZONTAL_SPACING_BETWEEN_ITEM_ICONS);
                }
            }

            // Ensure that we have at least 1 item per row.
            itemsPerRow = Math.Max(itemsPerRow, 1);

            // Despite its name, this gap is the horizontal distance added between columns when
            // rect.X is computed.
            int verticalSpacingBetweenItemIcons = UltraExplorerBarGroup.HORIZONTAL_SPACING_BETWEEN_ITEM_ICONS;

            // This variable holds the top of the current row and becomes rect.Y; on each line
            // break it takes the running height in itemY.
            int itemX = UltraExplorerBarGroup.HORIZONTAL_SPACING_BETWEEN_ITEM_ICONS;
            bool forceLineBreakDueToItemTypeUsage = false;

            foreach ( UltraExplorerBarItem item in this.VisibleItems )
            {
                // A separator or label that would land after the first column forces a line break
                // before it.
                if ( column > 0 )
                {
                    if (item.IsHorizontalSeparator || item.IsLabel)
                        forceLineBreakDueToItemTypeUsage = true;
                }

                // A break starts a new row at the accumulated height, resets the column to 0 and
                // advances the row number.
                if ( forceLineBreakDueToItemTypeUsage )
                {
                    forceLineBreakDueToItemTypeUsage = false;
                    itemX = itemY;
                    column = 0;
                    row++;
                }

                Rectangle rect = new Rectangle(0, 0, 0, 0);

                // Use this one instead since it reflects the resolved margins
                //
                rect.X = column * (item.GetWidth(groupWidth) + verticalSpacingBetweenItemIcons);

                rect.Y = itemX;
                rect.Width  = item.GetWidth(groupWidth);
                rect.Height = item.Height;

                item.VirtualRect = rect;

                // Only the first item of each row adds to the running height, so a row's height is
                // taken from its first item.
                if ( column == 0 )
                {
                    itemY += rect.Height + UltraExplorerBarGroup.HORIZONTAL_SPACING_BETWEEN_ITEM_ICONS;
                }

                item.VirtualRow    = row;
                item.VirtualColumn = column;

                column++;

                // A break is scheduled after an item when the row is full or the item is a
                // separator or label, so separators and labels always occupy a row alone.
                if (column >= itemsPerRow ||
                    item.IsHorizontalSeparator ||
                    item.IsLabel )
                {
                    forceLineBreakDueToItemTypeUsage = true;
                }
                else
                {
                    forceLineBreakDueToItemTypeUsage = false;
                }
            }

            // Row heights are rebuilt from the items that start a row, each adding the vertical
            // spacing constant to its height.
            this.RowHeights.Clear();

            foreach (UltraExplorerBarItem item in this.VisibleItems)
            {
                if (item.VirtualColumn == 0)
                {
                    int height = item.Height + UltraExplorerBarGroup.VERTICAL_SPACING_BETWEEN_ITEM_ICONS;

                    this.RowHeights.Add(height);
                }
            }

            // The area height is the summed row heights plus top and bottom margins and item area
            // borders; an empty group (itemY 0) gets 0 instead of just margins and borders.
            UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths(this.group.SettingsResolved.BorderStyleItemArea);

            if ( itemY > 0 )
                this.itemAreaHeight = itemY + itemOffsetY + itemAreaOffsetBottom + borderWidths.Top + borderWidths.Bottom;
            else
                this.itemAreaHeight = 0;
        }
        #endregion // RecalculateItemPositionsSnaking

        #region RecalculateItemPositionsVertical
        /// <summary>
        /// Single-column layout: one item per row, with VirtualRow equal to VisibleIndex.
        /// </summary>
        private void RecalculateItemPositionsVertical()
        {
            this.ExplorerBar.VisibleGroupsManager.VerifyVisibleGroups();

            // We need to look these up a lot, so get the resolved properties.
            Margins itemAreaOuterMargins = this.group.SettingsResolved.ItemAreaOuterMargins;
            Margins itemAreaInnerMargins = this.group.SettingsResolved.ItemAreaInnerMargins;

            int itemAreaOffsetY = itemAreaInnerMargins.Top + itemAreaOuterMargins.Top;
            int itemAreaOffsetBottom = itemAreaInnerMargins.Bottom + itemAreaOuterMargins.Bottom;

            int groupWidth = this.group.ItemAreaWidth;

            int itemY = 0;
            // The indent is applied only when the group shows item text.
            bool hasText = this.group.IsDisplayingItemText;
            int indent = 0;

            this.RowHeights.Clear();

            foreach ( UltraExplorerBarItem item in this.VisibleItems )
            {
                // True while itemY is still 0, which is the first item unless earlier items had
                // zero height.
                bool firstRow = itemY == 0;

                Rectangle rect = new Rectangle(0, 0, 0, 0);

                indent = 0;

                if ( hasText )
                    indent = item.SettingsResolved.Indent;
                
                // Use this one instead since it reflects the resolved margins
                //
                rect.X = indent;

                // Every item sits one text spacing below the previous bottom. With 20 pixel items
                // and a spacing of 2, Y is 2 for the first item and 24 for the second.
                rect.Y = itemY + UltraExplorerBarGroup.VERTICAL_SPACING_BETWEEN_TEXT_ITEMS;
                // Width is reduced by the indent so the item keeps the same right edge as
                // unindented items.
                rect.Width  = item.GetWidth( groupWidth ) - indent;
                rect.Height = item.Height;

                item.VirtualRect = rect;

                itemY += rect.Height + UltraExplorerBarGroup.VERTICAL_SPACING_BETWEEN_TEXT_ITEMS;

                item.VirtualRow    = item.VisibleIndex;
                item.VirtualColumn = 0;

                // The first row's height is stored bare, and later rows add the icon spacing
                // constant, which GetRowTop then sums.
                this.RowHeights.Add( firstRow ? rect.Height : rect.Height + UltraExplorerBarGroup.VERTICAL_SPACING_BETWEEN_ITEM_ICONS );
            }

            UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths(this.group.SettingsResolved.BorderStyleItemArea);

            if ( itemY > 0 )
                this.itemAreaHeight = itemY + itemAreaOffsetY + itemAreaOffsetBottom + borderWidths.Top + borderWidths.Bottom;
            else
                this.itemAreaHeight = 0;
        }
        #endregion // RecalculateItemPositionsVertical

        #region GetRowTop
        /// <summary>
        /// Sums the heights of all rows before rowIndex. With heights [40, 46, 46], row 2 starts at
        /// 86. Row 0 is always 0; an index equal to the row count is accepted and gives the total
        /// height, while a larger or negative index gives -1.
        /// </summary>
        internal int GetRowTop( int rowIndex )
        {
            if ( rowIndex == 0)
                return 0;

            if ( rowIndex < 0 || rowIndex > this.RowHeights.Count )
                return -1;

            int row = 0;
            int rowHeight = 0;

            for (int i = 0; i < rowIndex; i++)
            {
                rowHeight = (int)this.RowHeights[i];
                row += rowHeight;
            }

            return row;
        }
        #endregion // GetRowTop

        #region GetItemAtRowColumn
        /// <summary>
        /// Linear scan of the visible items; returns null when no item occupies that cell, for
        /// example past the last item of a partly filled row.
        /// </summary>
        internal UltraExplorerBarItem GetItemAtRowColumn( int row, int column )
        {
            for ( int i = 0; i < this.VisibleItems.Count; i++ )
            {
                UltraExplorerBarItem item = this.VisibleItems[i] as UltraExplorerBarItem;

                if ( item.VirtualRow == row && item.VirtualColumn == column )
                    return item;
            }

            return null;
        }
        #endregion // GetItemAtRowColumn

        #region VisibleItems
        /// <summary>
        /// Capacity is Items.Count + 10; creating the list marks it dirty so the following
        /// verification fills it.
        /// </summary>
        internal ArrayList VisibleItems
        {
            get
            {
                if ( null == this.visibleItems )
                {
                    this.visibleItems = new ArrayList( this.group.Items.Count + 10 );
                    this.VisibleItemsDirty = true;
                }

                this.VerifyVisibleItems();

                return this.visibleItems;
            }
        }
        #endregion // VisibleItems

        #region VisibleItemsArray

        /// <summary>
        /// Wraps the VisibleItems list once; since that list is only refilled in place, the wrapper
        /// stays current.
        /// </summary>
        internal ItemArrayList VisibleItemsArray
        {
            get
            {
                if ( null == this.visibleItemArrayList )
                    this.visibleItemArrayList = new ItemArrayList( this.VisibleItems );

                this.VerifyVisibleItems();

                return this.visibleItemArrayList;
            }
        }
        #endregion // VisibleItemsArray

        #region ActivateableItems
        /// <summary>
        /// Reading VisibleItems for the capacity verifies the visible list before the activateable
        /// list is built from it.
        /// </summary>
        internal ArrayList ActivateableItems
        {
            get
            {
                if ( null == this.activateableItems )
                {
                    this.activateableItems = new ArrayList( this.VisibleItems.Count );
                    this.ActivateableItemsDirty = true;
                }

                this.VerifyActivateableItems();

                return this.activateableItems;
            }
        }
        #endregion // ActivateableItems

        #region ActivateableItemsArray
        internal ItemArrayList ActivateableItemsArray
        {
            get
            {
                if ( null == this.activateableItemArrayList )
                {
                    this.activateableItemArrayList = new ItemArrayList( this.ActivateableItems );
                }

                this.VerifyActivateableItems();

                return this.activateableItemArrayList;
            }
        }
        #endregion // ActivateableItemsArray

        /// <summary>
        /// Null when the group is missing or not attached to an explorer bar; the Verify methods
        /// and ItemAreaHeight stop early in that case.
        /// </summary>
        internal UltraExplorerBar ExplorerBar
        {
            get
            {
                if ( null != this.group )
                    return this.group.ExplorerBar;

                return null;
            }
        }

        /// <summary>
        /// Setting this to true also marks the activateable list dirty, because in most styles that
        /// list is built from the visible list; setting it to false leaves that flag alone.
        /// </summary>
        internal bool VisibleItemsDirty
        {
            get { return this.visibleItemsDirty; }
            set
            {
                this.visibleItemsDirty = value;

                if ( value == true )
                    this.ActivateableItemsDirty = value;
            }
        }

        internal bool ActivateableItemsDirty
        {
            get { return this.activateableItemsDirty; }
            set { this.activateableItemsDirty = value; }
        }

        internal bool ItemPositionsDirty
        {
            get { return this.itemPositionsDirty; }
            set { this.itemPositionsDirty = value; }
        }

        #region RowHeights
        /// <summary>
        /// Creating the list sets VisibleItemsDirty, which forces a full rebuild and layout, since
        /// only layout fills the row heights.
        /// </summary>
        internal ArrayList RowHeights
        {
            get
            {
                if ( null == this.rowHeights )
                {
                    this.rowHeights = new ArrayList( this.group.Items.Count + 10 );
                    this.VisibleItemsDirty = true;
                }

                this.VerifyVisibleItems();

                return this.rowHeights;
            }
        }
        #endregion // RowHeights

        #region ItemAreaHeight
        /// <summary>
        /// Styles with expandable groups return the height computed by layout, after making sure it
        /// is current. Other styles derive the height from the group's VirtualRect: with a height
        /// of 300, a 25 pixel header, outer margins 2 and 2, inner margins 3 and 3 and 1 pixel
        /// borders this gives 300 - 25 - 4 - 6 - 2 = 263.
        /// </summary>
        internal int ItemAreaHeight
        {
            get
            {
                if ( null == this.ExplorerBar )
                    return 0;

                if ( this.ExplorerBar.CurrentStyleSupportsExpandableGroups )
                    this.VerifyVisibleItems();
                else
                {
                    int height = this.group.VirtualRect.Height - this.group.HeaderHeight;

                    height -= this.group.SettingsResolved.ItemAreaOuterMargins.Top + this.group.SettingsResolved.ItemAreaOuterMargins.Bottom;
                    height -= this.group.SettingsResolved.ItemAreaInnerMargins.Top + this.group.SettingsResolved.ItemAreaInnerMargins.Bottom;

                    UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths( this.group.SettingsResolved.BorderStyleItemArea, Border3DSide.All );

                    height -= borderWidths.Top + borderWidths.Bottom;

                    // If the control is in toolbox 2005, and is the last visible group
                    // then only count a single group header height.
                    //
                    if ( this.ExplorerBar.IsToolboxStyle && 
                        this.group.IsLastVisibleGroup && 
                        this.group.Selected )

                        height -= this.group.HeaderHeight;

                    return height;
                }

                return this.itemAreaHeight;
            }
        }
        #endregion // ItemAreaHeight
	}

    /// <summary>
    /// Read-only typed view over an ArrayList of items; it keeps a reference to the list, so
    /// changes to the list show through it.
    /// </summary>
    internal class ItemArrayList
    {
        private ArrayList itemsArrayList;

        internal ItemArrayList(ArrayList itemsArrayList)
        {
            this.itemsArrayList = itemsArrayList;
        }

        internal int Count
        {
            get { return this.itemsArrayList.Count; }
        }

        internal UltraExplorerBarItem this[int index]
        {
            // Entries that are not UltraExplorerBarItem come back as null because of the as cast;
            // an out-of-range index still throws from ArrayList.
            get { return this.itemsArrayList[index] as UltraExplorerBarItem; }
        }
    }
}
