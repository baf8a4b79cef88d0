/*
 * Computes and caches the pixel layout of an UltraListView: the size its items need, the part of
 * the control left to show them, the height of the column header strip, and whether horizontal and
 * vertical scrollbars are needed. Two values are cached, the item container size and the column
 * header height. DirtyCache, DirtyContainerSize and DirtyColumnHeaderHeight clear them, and
 * clearing the container size also marks the list view's scroll manager dirty. The scrollbar
 * decisions read the container size, which is built from the control size minus borders, item
 * sizes, group header heights and scrollbar sizes. GetFirstVisibleGroupOrItem turns a scroll
 * position into the first group or item shown plus a pixel offset, and MeasureString measures text
 * with the control font or an appearance font.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinScrollBar;

#endregion // Using directives

namespace Infragistics.Win.UltraWinListView
{
    /// <summary>
    /// Keeps a reference to one list view and derives its metrics on demand; the only layout state
    /// it holds is the two cached values below.
    /// </summary>
    internal class ControlMetrics
    {
        #region Constructor

        /// <summary>
        /// Stores the list view whose size, view style and settings the calculations below read.
        /// </summary>
        internal ControlMetrics(UltraListView listView)
        {
            this.listView = listView;
        }

        #endregion Constructor

        #region Constants

        /// <summary>
        /// Padding on each side of a column header image; ColumnHeaderAreaHeight adds twice its
        /// Height, so 2 contributes 4 pixels.
        /// </summary>
        internal static readonly Size columnHeaderImagePadding = new Size(2, 2);
        /// <summary>
        /// Padding on each side of column header text; ColumnHeaderAreaHeight adds twice its
        /// Height, 6 pixels, to the font height.
        /// </summary>
        internal static readonly Size columnHeaderTextPadding  = new Size(3, 3);
        internal static readonly Size sortIndicatorSize        = new Size(9, 5);
        internal static readonly Size sortIndicatorPadding     = new Size(3, 3);
        internal static readonly int  minimumColumnWidth       = 10;

        #endregion Constants

        #region Private Members

        private UltraListView listView;

        /// <summary>
        /// Cached result of ItemContainerSize. Size.Empty marks it as not computed, which
        /// DirtyContainerSize restores; a computed size of 0 by 0 looks the same, so it is
        /// recomputed on each read.
        /// </summary>
        private Size  containerSize           = Size.Empty;
        /// <summary>
        /// Cached header height, where 0 means not computed; DirtyColumnHeaderHeight resets it to
        /// 0.
        /// </summary>
        private int   columnHeaderAreaHeight  = 0;

        #endregion Private Members

        #region Properties

            #region Public
                        
                #region ColumnHeaderAreaHeight

        /// <summary>
        /// Height of the column header strip, nonzero only in Details view with column headers
        /// visible; otherwise 0 and nothing is cached.
        /// </summary>
        public int ColumnHeaderAreaHeight
        {
            get
            {
                // Outside Details view, or with headers hidden, 0 is returned without touching the
                // cache, so a cached value survives a switch to another view.
                if   ( listView.View == UltraListViewStyle.Details
                    && listView.ViewSettingsDetails.ColumnHeadersVisible )
                {
                    // Computed once and reused until DirtyColumnHeaderHeight sets the field back
                    // to 0.
                    if ( 0 == columnHeaderAreaHeight )
                    {
                        AppearanceData appData = new AppearanceData();
                        // Only font data is requested from the resolved column header appearance.
                        AppearancePropFlags requestedProps = AppearancePropFlags.FontData;

                        this.listView.ResolveColumnHeaderAppearance(ref appData, ref requestedProps );

                        Font font = null;
                        Font defaultFont = this.listView.Font;

                        // A custom font is created only when the appearance carries font data; it
                        // replaces the control font for measuring and is disposed once its height
                        // has been read.
                        if (appData.HasFontData )
                        {
                            font = appData.CreateFont( defaultFont );
                            if ( font != null )
                                defaultFont = font;
                        }

                        // Example: a 13 pixel font plus 3 pixels of text padding above and below
                        // gives 19.
                        int columnHeaderHeight = (int)Math.Ceiling( (double)defaultFont.Height );

                        columnHeaderHeight += ControlMetrics.columnHeaderTextPadding.Height * 2;

                        if ( font != null )
                        {
                            font.Dispose();
                        }

                        // The image height plus 2 pixels of padding above and below competes with
                        // the text height; a 16 pixel image gives 20, which beats a text height of
                        // 19.
                        int imageHeight = this.listView.ViewSettingsDetails.ColumnHeaderImageSize.Height;

                        imageHeight += columnHeaderImagePadding.Height * 2;

                        int newHeight = Math.Max( columnHeaderHeight, imageHeight );

                        // The larger of the two passes through the list view's touch mode
                        // adjustment before it is cached.
                        newHeight = this.listView.AdjustForTouchMode(newHeight);

                        columnHeaderAreaHeight = newHeight;
                    }

                    return columnHeaderAreaHeight;
                }
                else
                {
                    return 0;
                }
            }
        }

                #endregion ColumnHeaderAreaHeight

            #region ColumnHeaderAreaWidth

        /// <summary>
        /// Takes the wider of the item container and the viewable area, so the header strip covers
        /// at least the visible width and stretches to the full container when columns overflow.
        /// </summary>
        public int ColumnHeaderAreaWidth
        {
            get
            {
                Size containerSize  = this.ItemContainerSize;
                Size viewableSize   = this.ItemViewableAreaSize;
                int  maxWidth       = Math.Max( containerSize.Width, viewableSize.Width );

                return maxWidth;
            }
        }

            #endregion ColumnHeaderAreaWidth

            #region DummyColumnHeaderWidth

        /// <summary>
        /// Width left in the header strip to the right of the item container, 0 outside Details
        /// view. Example: viewable width 500 and container width 420 give 80; a container 600 wide
        /// makes the header width 600 and the result 0.
        /// </summary>
        public int DummyColumnHeaderWidth
        {
            get
            {
                if (this.listView.View != UltraListViewStyle.Details )
                    return 0;

                Size containerSize  = this.ItemContainerSize;
                int  maxWidth       = this.ColumnHeaderAreaWidth;

                int dummyWidth      = maxWidth - containerSize.Width;

                return Math.Max( dummyWidth, 0 );
            }
        }

            #endregion DummyColumnHeaderWidth

            #region ItemViewableAreaSize

        public Size ItemViewableAreaSize
        {
            get
            {
                // Starts from the control size minus borders and removes the room taken by each
                // scrollbar that the two NeedsScrollbar properties report.
                Size controlSize    = this.ControlSizeMinusBorders;

                int scrollbarHeight = NeedsScrollbarHorizontal
                    ? this.HorizontalScrollBarHeight : 0 ;

                int scrollbarWidth = NeedsScrollbarVertical
                    ? this.VerticalScrollBarWidth : 0 ;

                controlSize.Width  -= scrollbarWidth;
                controlSize.Height -= scrollbarHeight;

                // The column headers only appear with the Details View
                // and don't scroll
                //
                if (this.listView.View == UltraListViewStyle.Details )
                {
                    controlSize.Height -= this.ColumnHeaderAreaHeight;
                }

                // Each dimension is clamped at 0 so a very small control never yields a negative
                // size.
                controlSize.Width  = Math.Max( controlSize.Width,  0);
                controlSize.Height = Math.Max( controlSize.Height, 0);

                return controlSize;
            }
        }

            #endregion ItemViewableAreaSize

            #region ItemContainerSize

        /// <summary>
        /// Total size the visible items would take if nothing were clipped, computed once and kept
        /// in containerSize. Iconic views with groups stack the groups down the control width,
        /// iconic views without groups use GetContainerSizeIconic, and other views use
        /// GetContainerSizeList for the whole list or for each group.
        /// </summary>
        public Size ItemContainerSize
        {
            get
            {
                if ( containerSize.IsEmpty )
                {
                    Size size = this.ControlSizeMinusBorders;
                    int  maxWidth  = 0;
                    int  maxHeight = 0;
                    int  vsbWidth  = this.VerticalScrollBarWidth;

                    GroupMetrics groupMetrics   = this.listView.GroupMetrics;
                    bool         showGroups     = this.listView.ShowGroupsResolved;
                    
                    if ( this.listView.IsViewIconic )
                    {
                        if ( showGroups )
                        {                        
                            VisibleGroupsCollection visGroups     = this.listView.VisibleGroups;
                            int                     visGroupCount = visGroups.Count;
                            // One iconic item size serves every group, so rows are uniform across
                            // groups.
                            Size                    itemSize      = this.listView.ItemSettingsResolved.GetItemSizeIconic(false);

                            maxWidth = 0 ;

                            // This first pass only finds the widest group as if all its items sat
                            // in one row, to decide whether a vertical scrollbar is assumed.
                            for (int g = 0; g < visGroupCount; ++g )
                            {
                                // calculate the width of the largest group
                                UltraListViewGroup visGrp     = visGroups[g];
                                int                visGrpItems= visGrp.VisibleItems.Count;

                                maxWidth = Math.Max( maxWidth, visGrpItems * itemSize.Width );
                            }

                            // Example: control width 400, scrollbar 17, item width 80 and a widest
                            // group of 5 items: 400 + 17 > 400, so the bar is assumed, leaving 383
                            // pixels and 4 items per row.
                            bool showVScrollbar     = ( maxWidth + vsbWidth > size.Width );
                            int availableWidth      = ( showVScrollbar ) ? size.Width - vsbWidth : size.Width;
                            int itemsPerRow         = ( availableWidth / itemSize.Width );
                            // At least one item per row, which also keeps the row division finite
                            // when the control is narrower than one item.
                            itemsPerRow             = Math.Max( itemsPerRow, 1 );

                            // calculate the height of each group, assuming we don't have to account
                            // for a vsb
                            //
                            for (int g = 0; g < visGroupCount; ++g)
                            {
                                UltraListViewGroup visGrp   = visGroups[g];
                                int itemCount               = visGrp.VisibleItems.Count;
                                // Rows round up, so 9 items at 4 per row take 3 rows; the group's
                                // header height is then added.
                                int itemRows                = (int)Math.Ceiling( (double)itemCount / (double)itemsPerRow);
                                int itemHeight              = itemRows * itemSize.Height;
                                int groupHeaderHeight       = groupMetrics.GetGroupHeaderHeight(visGrp);
                                itemHeight                 += groupHeaderHeight;

                                maxHeight += itemHeight;
                            }

                            // If the stacked groups fit the control height, the assumed scrollbar
                            // is dropped and all heights are recomputed with the full width, which
                            // may fit more items per row.
                            if ( maxHeight < size.Height && showVScrollbar )
                            {
                                // If we don't need to show a vertical scrollbar, then recalculate
                                // the max width/height
                                //
                                maxWidth                = size.Width;

                                itemsPerRow     = ( maxWidth / itemSize.Width );
                                itemsPerRow     = Math.Max( itemsPerRow, 1 );

                                maxHeight       = 0;

                                for (int g = 0; g < visGroupCount; ++g)
                                {
                                    UltraListViewGroup visGrp   = visGroups[g];
                                    int itemCount               = visGrp.VisibleItems.Count;
                                    int itemRows                = (int)Math.Ceiling( (double)itemCount / (double)itemsPerRow);
                                    int itemHeight              = itemRows * itemSize.Height;
                                    int groupHeaderHeight       = groupMetrics.GetGroupHeaderHeight(visGrp);
                                    itemHeight                 += groupHeaderHeight;

                                    maxHeight += itemHeight;
                                }

                            }

							// The groups take up the entire width of the list view, less the
							// vertical scrollbar if one is needed.
							// 
							maxWidth = size.Width;

                            // The final width is the whole control width, less the scrollbar only
                            // when the total height still exceeds the control height.
                            maxWidth   -= maxHeight > size.Height ? vsbWidth : 0;
                            containerSize = new Size( maxWidth, maxHeight );
                        }
                        else
                        {
                            // Without groups, iconic layout depends only on alignment and the
                            // visible items.
                            containerSize = this.GetContainerSizeIconic( this.listView.VisibleItems );
                        }
                    }
                    else
                    {
                        if ( showGroups )
                        {
                            VisibleGroupsCollection groups     = this.listView.VisibleGroups;
                            int                     groupCount = groups.Count;

                            // In List and Details views groups stack vertically: the width is the
                            // widest group's container and the height sums each group's items and
                            // header.
                            for (int g = 0; g < groupCount; g++ )
                            {
                                Size groupContainerSize;

                                UltraListViewGroup group   = groups[g];
                                
                                // Each group's size already includes ItemBorderOverlap, so that
                                // pixel is counted once per group.
                                groupContainerSize = this.GetContainerSizeList( (VisibleItemsCollection)group.VisibleItems, true );

                                maxWidth = Math.Max( maxWidth, groupContainerSize.Width );
                                maxHeight += groupContainerSize.Height;

                                int groupHeaderHeight       = groupMetrics.GetGroupHeaderHeight(group);

                                maxHeight += groupHeaderHeight;
                            }

                            containerSize = new Size( maxWidth, maxHeight );
                        }
                        else
                        {
                            containerSize = this.GetContainerSizeList( this.listView.VisibleItems );
                        }
                    }
                }

                return containerSize;
            }
        }

            #endregion ItemContainerSize

            #region NeedsScrollbarHorizontal

        public bool NeedsScrollbarHorizontal
        {
            get
            {
				if ( this.listView.IsViewIconic )
				{
					ItemSettingsResolved settings = this.listView.ItemSettingsResolved;

					// Left to right alignment wraps items into rows, so an iconic view with it
					// never reports a horizontal scrollbar.
					if ( ItemAlignment.LeftToRight == settings.Alignment )
						return false;

					Size vContainerSize = this.ItemContainerSize, vControlSize = this.ControlSizeMinusBorders;
					int containerWidth = vContainerSize.Width, controlWidth = vControlSize.Width;

					// A container exactly as wide as one item from the item settings reports no
					// scrollbar; otherwise the container is compared with the control width.
					if ( containerWidth == settings.ItemSize.Width )
						return false;

					return containerWidth > controlWidth;
				}
				else
				{
					// Non-iconic views decide both bars together in GetScrollbarVisibilityList and
					// take the horizontal result.
					bool needsHorizontal = false, needsVertical = false;
					this.GetScrollbarVisibilityList( out needsHorizontal, out needsVertical );
					return needsHorizontal;
				}
            }
        }

            #endregion NeedsScrollbarHorizontal

            #region NeedsScrollbarVertical

        public bool NeedsScrollbarVertical
        {
            get
            {
				if ( this.listView.IsViewIconic )
				{
					ItemSettingsResolved settings = this.listView.ItemSettingsResolved;

					// Top to bottom alignment wraps items into columns, so an iconic view with it
					// never reports a vertical scrollbar.
					if ( settings.Alignment == ItemAlignment.TopToBottom )
						return false;

					Size vContainerSize = this.ItemContainerSize, vControlSize = this.ControlSizeMinusBorders;
					int containerHeight = vContainerSize.Height, controlHeight = vControlSize.Height;

					// A container exactly one item tall reports no scrollbar; otherwise the
					// container height is compared with the control height.
					if ( containerHeight == settings.ItemSize.Height )
						return false; 

					return containerHeight > this.ControlSizeMinusBorders.Height;
				}
				else
				{
					bool needsHorizontal, needsVertical;
					this.GetScrollbarVisibilityList( out needsHorizontal, out needsVertical );
					return needsVertical;
				}
            }
        }

            #endregion NeedsScrollbarVertical

            #region ItemBorderOverlap

        /// <summary>
        /// Returns 1 for the five listed item border styles and 0 for any other;
        /// GetContainerSizeList adds it to every container height it returns.
        /// </summary>
        public int ItemBorderOverlap
        {
            get
            {
                ItemSettingsResolved settings = this.listView.ItemSettingsResolved;
                UIElementBorderStyle borderStyle = settings.BorderStyle;

                switch ( borderStyle )
                {                    
                    case UIElementBorderStyle.Dotted:
                    case UIElementBorderStyle.Dashed:
                    case UIElementBorderStyle.Solid:
                    case UIElementBorderStyle.Rounded1:
                    case UIElementBorderStyle.TwoColor:
                        return 1;
                    default:
                        return 0;
                }

            }
        }

            #endregion ItemBorderOverlap
        // Use the custom H/V scrollbar heights and widths if specified.
        // 
        #region HorizontalScrollBarHeight

        internal int HorizontalScrollBarHeight
        {
            get
            {
                // With a list view set, the height is resolved by ScrollBarLook from the control's
                // scrollbar look, if one is allocated, and its component role; the system metric
                // is used only without a list view.
                if ( null != this.listView )
                {
                    ScrollBarLook sbLook = this.listView.GetScrollBarLookIfAllocated( );
                    return ScrollBarLook.GetHorizontalScrollBarHeightResolved( sbLook, listView.ComponentRole );
                }

                return SystemInformation.HorizontalScrollBarHeight;
            }
        }

        #endregion // HorizontalScrollBarHeight
			
		// Use the custom H/V scrollbar heights and widths if specified.
		// 
        #region VerticalScrollBarWidth

        internal int VerticalScrollBarWidth
        {
            get
            {
                // Resolved the same way as the horizontal height, through ScrollBarLook, falling
                // back to the system metric only without a list view.
                if ( null != this.listView )
                {
                    ScrollBarLook sbLook = this.listView.GetScrollBarLookIfAllocated( );
                    return ScrollBarLook.GetVerticalScrollBarWidthResolved( sbLook, listView.ComponentRole );
                }

                return SystemInformation.VerticalScrollBarWidth;
            }
        }

        #endregion // VerticalScrollBarWidth

            #endregion Public

            #region Private

        /// <summary>
        /// The control's outer size less the border widths for its UI element's border style on all
        /// four sides; the container, viewable area and scrollbar calculations all start from it.
        /// </summary>
        private Size ControlSizeMinusBorders
        {
            get
            {
                Size           controlSize      = this.listView.Size;
                UIElementBorderStyle borderStyle     = this.listView.UIElement.BorderStyle;

                UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths( borderStyle, Border3DSide.All );

                controlSize.Width  -= (borderWidths.Left + borderWidths.Right);
                controlSize.Height -= (borderWidths.Top  + borderWidths.Bottom);

                return controlSize;
            }
        }

            #endregion Private

        #endregion Properties
        #region Methods

            #region Public

        #region GetFirstVisibleGroupOrItem

        /// <summary>
        /// Maps a scroll position in pixels to the first group, when groups are shown, or the first
        /// item that is at least partly visible, and returns through pixelOffset how far it is
        /// scrolled past, negated. Returns null when there are no visible items.
        /// </summary>
        public object GetFirstVisibleGroupOrItem( int scrollPosition, out int pixelOffset )
        {
            pixelOffset = 0;

            Size                itemsContainerSize = this.ItemContainerSize;
            ItemSettingsResolved settings           = this.listView.ItemSettingsResolved;
            bool                isIconic            = this.listView.IsViewIconic;
            Size                itemSize            = Size.Empty;
            
            // Iconic views use the iconic item size; other views treat each item as a row as wide
            // as the container and as tall as the list item height.
            if ( isIconic )
            {
                itemSize = settings.GetItemSizeIconic(false);
            }
            else
            {
                itemSize = new Size( itemsContainerSize.Width, 
                                     this.listView.ItemMetrics.ItemHeightList );
            }

            bool                showGroups          = this.listView.ShowGroupsResolved;
			VisibleItemsCollection visibleItems = this.listView.VisibleItems;
			int visibleItemsCount = visibleItems.Count;
            // With no visible items, null is returned even if groups exist, and pixelOffset stays
            // 0.
            if ( visibleItemsCount == 0 )
            {
                return null;
            }

            ItemAlignment       alignment           = settings.Alignment;
            VisibleItemsCollection items            = visibleItems;
            
            int itemsPerRow = 0;
            int itemSpan    = 0;
            
            // itemsPerRow counts items across the wrapping direction and itemSpan is one row's
            // size in the scroll direction: rows of items for left to right, columns for top to
            // bottom.
            if ( isIconic )
            {
                if ( ItemAlignment.LeftToRight == alignment )
                {
                    itemsPerRow = itemSize.Width > 0 ? itemsContainerSize.Width / itemSize.Width : 0;
                    itemSpan    = itemSize.Height;
                }
                else
                {
                    itemsPerRow = itemSize.Height > 0 ? itemsContainerSize.Height / itemSize.Height : 0;
                    itemSpan    = itemSize.Width;
                }
            }
            else
            {
                // Force to be one in a column
                itemsPerRow = 1;
                itemSpan    = this.listView.ItemMetrics.ItemHeightList;
            }

            // At least one per row, so the ceiling division below never divides by zero.
            itemsPerRow = Math.Max( itemsPerRow, 1 );
            
            object visibleFirst = null;

            if (showGroups)
            {
                VisibleGroupsCollection groups     = this.listView.VisibleGroups;
                int                     groupCount = groups.Count;
                GroupMetrics            groupMetrics =  this.listView.GroupMetrics;
                
                // Holds the part of the scroll position not yet consumed; each group passed whole
                // subtracts its height.
                int containerHeight = scrollPosition;
                
                for (int g = 0; g < groupCount; g++)
                {
                    UltraListViewGroup group            = groups[g];
                    int                groupHeaderHeight= groupMetrics.GetGroupHeaderHeight(group);
                    int                groupItemCount   = group.VisibleItems.Count;

                    int                groupHeight      = groupHeaderHeight;
                    int                itemRows         = (int)Math.Ceiling( (double)groupItemCount / (double)itemsPerRow );
					
					groupHeight     += itemRows * itemSpan;

                    // Example: a 20 pixel header and 3 rows of 50 make a 170 pixel group; a scroll
                    // position of 200 passes it with 30 left, and a next group taller than 30 is
                    // returned with offset 30. A position past all groups leaves the result null.
                    if ( containerHeight < groupHeight )
                    {
                        pixelOffset     = containerHeight;
                        visibleFirst    = group;
                        break;
                    }

                    containerHeight -= groupHeight;
                }

            }
            else
            {
				bool isMultiColumnList = settings.IsMultiColumnList;

				if ( ! isMultiColumnList )
				{
					// Example: scroll position 45 with a 20 pixel span gives row 2 and an offset
					// of 45 mod 40 = 5 into that row.
					int itemRow = scrollPosition / itemSpan;

					if ( itemRow > 0 && itemSpan > 0 )
					{
						pixelOffset = scrollPosition % ( itemRow * itemSpan );
					}
					else
					{
						// On the first row the whole scroll position is the offset.
						pixelOffset = scrollPosition;
					}

					// The first item of that row, clamped to the last visible item when the
					// position lies past the end.
					int sourceIndex = itemRow * itemsPerRow;
					// sanity check
					sourceIndex = Math.Min( sourceIndex, visibleItemsCount - 1 );

					visibleFirst = items[sourceIndex];
				}
				else
				{
					// A multi-column list scrolls by column: items per column come from the
					// container height and the column index from the column width. Example: height
					// 200 and span 20 give 10 per column; width 100 and position 250 give column
					// 2, item 20.
					int newItemsPerRow = Math.Max( itemsContainerSize.Height / itemSpan, 1 ),
						columnWidth = settings.ColumnWidthList;

					int column = scrollPosition / columnWidth;
					int firstItemInColumn = column * newItemsPerRow;

					firstItemInColumn = Math.Min( firstItemInColumn, visibleItemsCount - 1 );
					// Any position inside the first column yields item 0, and the offset is always
					// 0 in this mode.
					visibleFirst = items[ scrollPosition < columnWidth ? 0 : firstItemInColumn ];

					pixelOffset = 0;
				}

			}

            // The offset is returned negated, so 5 pixels scrolled past becomes -5.
            pixelOffset = pixelOffset * -1;
            return visibleFirst;
        }

        #endregion GetFirstVisibleGroupOrItem

                #region GetContainerSizeIconic

        /// <summary>
        /// Sizes an iconic layout. Left to right fills the control width and grows downward; top to
        /// bottom fills the control height and grows sideways. If the first try overflows the other
        /// dimension, it retries with the scrollbar's room removed, which can add rows or columns.
        /// Zero items give Size.Empty.
        /// </summary>
        public Size GetContainerSizeIconic( VisibleItemsCollection visibleItemsCollection )
        {
            Size controlSize = this.ControlSizeMinusBorders;

            ItemSettingsResolved settings       = this.listView.ItemSettingsResolved;                        
            Size                 itemSize       = settings.GetItemSizeIconic(false);
            ItemAlignment        alignment      = settings.Alignment;
            Size                 containerSize  = Size.Empty;
            
            int itemCount = visibleItemsCollection.Count;

            if ( itemCount != 0 )
            {
                if ( ItemAlignment.LeftToRight == alignment )
                {
                    containerSize.Width = controlSize.Width;

                    // Example: width 400, items 80 by 90, 14 items: 5 per row, 3 rows, height 270.
                    // If that exceeds the control height, 383 pixels fit 4 per row and the height
                    // becomes 4 rows, 360.
                    int itemsPerRow     = itemSize.Width > 0 ? containerSize.Width / itemSize.Width : 0;
                    itemsPerRow         = Math.Max( itemsPerRow, 1 );

                    int numRowsNeeded   = itemsPerRow > 0 ? (int)Math.Ceiling((double)itemCount / (double)itemsPerRow) : 0;

                    containerSize.Height    = numRowsNeeded * itemSize.Height;

                    if ( containerSize.Height > controlSize.Height )
                    {
						containerSize.Width = controlSize.Width - this.VerticalScrollBarWidth;

                        itemsPerRow     = itemSize.Width > 0 
                                            ? containerSize.Width / itemSize.Width : 0;
                        itemsPerRow     = Math.Max( itemsPerRow, 1 );

                        numRowsNeeded   = itemsPerRow > 0 ? (int)Math.Ceiling((double)itemCount / (double)itemsPerRow) : 0;
                        
                        containerSize.Height    = numRowsNeeded * itemSize.Height;
                    }
                }
                else
                {
                    // ItemAlignment.TopToBottom
                    containerSize.Height = controlSize.Height;

                    int itemsPerCol     = itemSize.Height > 0 
                                            ? containerSize.Height / itemSize.Height : 0;
                    itemsPerCol         = Math.Max( itemsPerCol, 1 );

                    int numColsNeeded   = itemsPerCol > 0 ? (int)Math.Ceiling((double)itemCount / (double)itemsPerCol) : 0;
                    
                    containerSize.Width = numColsNeeded * itemSize.Width;

                    if ( containerSize.Width > controlSize.Width )
                    {
						// Overflowing the width takes the horizontal scrollbar's height off the
						// column height, which can push items into extra columns.
						containerSize.Height = controlSize.Height - this.HorizontalScrollBarHeight;
						
                        itemsPerCol     = itemSize.Height > 0 
                                            ? containerSize.Height / itemSize.Height : 0;
                        itemsPerCol     = Math.Max( itemsPerCol, 1 );

                        numColsNeeded   = itemsPerCol > 0 ? (int)Math.Ceiling((double)itemCount / (double)itemsPerCol) : 0;
                        
                        containerSize.Width = numColsNeeded * itemSize.Width;
                    }

                }
            }
            
            return containerSize;
        }

                #endregion GetContainerSizeIconic
                #region GetContainerSizeList

        public Size GetContainerSizeList( VisibleItemsCollection visibleItemsCollection )
        {
            // Convenience overload that always computes the width.
            return this.GetContainerSizeList( visibleItemsCollection, true );
        }

        /// <summary>
        /// Sizes a List or Details layout. Details uses item height times count, with a width from
        /// autofit or from the visible column widths, or 0 when calculateWidth is false. A
        /// multi-column List uses fixed-width columns, and a plain List uses one row per item
        /// across the control width.
        /// </summary>
        public Size GetContainerSizeList( VisibleItemsCollection visibleItemsCollection, bool calculateWidth )
        {
            Size controlSize    = this.ControlSizeMinusBorders;

            ItemSettingsResolved settings       = this.listView.ItemSettingsResolved;                        
            int                  itemCount      = visibleItemsCollection.Count;
            int                  itemHeight     = this.listView.ItemMetrics.ItemHeightList;
			int hsbHeight = this.HorizontalScrollBarHeight;
			int vsbWidth = this.VerticalScrollBarWidth;
            Size                 containerSize  = Size.Empty;

            if ( this.listView.View == UltraListViewStyle.Details )
            {
				// An empty collection leaves the Details height at 0.
				if ( itemCount != 0 )
					containerSize.Height  = itemHeight * itemCount;

                if ( calculateWidth )
                {
					if ( this.listView.ViewSettingsDetails.AutoFitColumnsResolved )
					{
						// Accumulates pixel heights to decide whether a vertical scrollbar takes
						// width. With groups shown it measures every visible group and header
						// rather than the passed collection, so each group gets the same width.
						int itemCountInView = 0;
						
						if ( this.listView.ShowGroupsResolved )
						{
							foreach ( UltraListViewGroup group in this.listView.VisibleGroups )
							{
								itemCountInView     += group.VisibleItems.Count * itemHeight;
								itemCountInView     += this.listView.GroupMetrics.GetGroupHeaderHeight(group);
							}
						}
						else
						{
							itemCountInView = itemHeight * itemCount;
						}

						int headerHeight = this.ColumnHeaderAreaHeight;
						
						// Example: 30 items of 18 pixels make 540, more than a 400 pixel control
						// minus a 22 pixel header, so the width is the control width minus the
						// vertical scrollbar.
						int    vsb    = ( itemCountInView > (controlSize.Height - headerHeight) ) ? vsbWidth  : 0;

						containerSize.Width     = controlSize.Width - vsb;
					}
					else
					{
						VisibleColumnsCollection visCols  = this.listView.VisibleColumns;

						// Without autofit, the width is the sum of the resolved widths of the
						// visible columns.
						foreach ( UltraListViewColumnBase col in visCols )
						{
							containerSize.Width += col.SettingsResolved.Width;
						}
					}
				}

			}
			else if ( this.listView.ViewSettingsList.MultiColumn )
			{
				int minColumnWidth = settings.ColumnWidthList;
				int maxControlHeight = controlSize.Height;
				
				// Try without a horizontal scrollbar first.
				// 
				int numPerColumn = itemHeight > 0 ? maxControlHeight / itemHeight : 1;
				numPerColumn = Math.Max( 1, numPerColumn );
				// Example: height 200 and items 18 tall give 11 per column, so 50 items need 5
				// columns; at width 100 the 500 total exceeds a 400 wide control, so a 17 pixel
				// bar leaves 183, 10 per column, still 5 columns.
				int numColumnsNeeded = (int)Math.Ceiling( (double)itemCount / (double)numPerColumn );

				int totalNeeded = minColumnWidth * numColumnsNeeded;
				// If the total width is greater than the control width, then toss in the 
				// horizontal scrollbar.
				if ( totalNeeded > controlSize.Width )
				{
					maxControlHeight = controlSize.Height - hsbHeight;
					numPerColumn = itemHeight > 0 ? maxControlHeight / itemHeight : 1;
					numPerColumn = Math.Max( 1, numPerColumn );
					numColumnsNeeded = (int)Math.Ceiling( (double)itemCount / (double)numPerColumn );
				}
				
				containerSize.Width = minColumnWidth * numColumnsNeeded;
				// The height is the room available for a column, not the items' total height.
				containerSize.Height = maxControlHeight;
			}
            else
            {
				// A plain list is one item per row spanning the control width, narrowed by the
				// vertical scrollbar when the rows overflow.
				int rows = itemCount;
				containerSize.Height = itemHeight * rows;
				containerSize.Width = controlSize.Width;

				// Take vertical scrollbar into account when calculating the container size.
				// 
				if ( containerSize.Height > controlSize.Height )
					containerSize.Width -= vsbWidth;
                
            }

            // Adds 1 for border styles that draw item borders, per ItemBorderOverlap.
            containerSize.Height += this.ItemBorderOverlap;

            return containerSize;
        }

                #endregion GetContainerSizeList

				#region GetScrollbarVisibilityList

				/// <summary>
				/// Decides both scrollbars for non-iconic views by comparing the container with the
				/// control size less borders and header strip, allowing for each bar shrinking the
				/// other dimension. Results are then forced off by view: multi-column lists never
				/// show a vertical bar, List without MultiColumn never a horizontal one, autofit
				/// Details never a horizontal one.
				/// </summary>
				private void GetScrollbarVisibilityList( out bool needsHorizontal, out bool needsVertical )
				{
					Size vContainerSize = this.ItemContainerSize;
					Size vControlSize = this.ControlSizeMinusBorders;
					
					// Removes the header strip, which is 0 outside Details view with headers
					// shown.
					vControlSize.Height -= this.ColumnHeaderAreaHeight;

					needsHorizontal = false;
					needsVertical   = false;

					// Overflow along each axis, never negative.
					int hGrow = Math.Max( vContainerSize.Width - vControlSize.Width, 0 );
					int vGrow = Math.Max( vContainerSize.Height - vControlSize.Height, 0 );

					int vsbWidth = this.VerticalScrollBarWidth;
					int hsbHeight = this.HorizontalScrollBarHeight;

					bool isMultiList = this.listView.View == UltraListViewStyle.List && ! this.listView.ViewSettingsList.MultiColumn;
					// In List view without MultiColumn the horizontal bar height is treated as 0
					// in the comparisons below.
					if ( isMultiList )
						hsbHeight = 0;

					// Set the hsbHeight to 0 if auto fit columns is true in the details view.
					// 
					bool autoFitColumns = UltraListViewStyle.Details == this.listView.View
						&& this.listView.ViewSettingsDetails.AutoFitColumnsResolved;
					if ( autoFitColumns )
						hsbHeight = 0;

					// The first flags compare the overflow along one axis with the thickness of
					// the scrollbar for the other axis; both set means both bars are reported at
					// once.
					bool vScollbarNeeded = hGrow > vsbWidth;
					bool hScollbarNeeded = vGrow > hsbHeight;

					ItemSettingsResolved settings = this.listView.ItemSettingsResolved;
					bool isMultiColumnList = settings.IsMultiColumnList;
					if ( isMultiColumnList )
					{
						int columnWidth = settings.ColumnWidthList;
						int colWidth2 = vContainerSize.Width;

						// If the width needed is less than or equal to the control width, or fits in
						// one column, then don't show either of the scrollbars.
						// 
						if ( vControlSize.Width >= colWidth2 || colWidth2 == columnWidth )
						{
							needsHorizontal = false;
							needsVertical = false;
							return;
						}

						// Past this point a multi-column list's height overflow no longer sets a
						// flag.
						hScollbarNeeded = false;
					}

					if ( vScollbarNeeded && hScollbarNeeded )
					{
						needsHorizontal = true;
						needsVertical = true;
						return;
					}
					
					// Whichever flag is set shrinks the other dimension before the second
					// comparison.
					if ( vScollbarNeeded )
						vControlSize.Height -= hsbHeight;

					if ( hScollbarNeeded )
						vControlSize.Width  -= vsbWidth;

					int vGrow2 = vControlSize.Height - vContainerSize.Height;
					int hGrow2 = vControlSize.Width - vContainerSize.Width;

					// With neither flag set, a container that overflows both axes or sits within
					// one bar's thickness of both edges gets both bars. Example: with 17 pixel
					// bars, a container 10 wider and 5 taller leaves both flags unset and both
					// slacks negative.
					if ( ! vScollbarNeeded && ! hScollbarNeeded 
						&& ( vGrow2 < 0 || vGrow2 < hsbHeight )
						&& ( hGrow2 < 0 || hGrow2 < vsbWidth ) )
					{
						needsHorizontal = true;
						needsVertical = true;
					}
					else
					{
						// Otherwise each bar is needed only if the container still overflows the
						// reduced control size.
						hGrow = Math.Max( vContainerSize.Width - vControlSize.Width, 0 );
						vGrow = Math.Max( vContainerSize.Height - vControlSize.Height, 0 );
						needsHorizontal = hGrow > 0;
						needsVertical = vGrow > 0;
					}

					if ( isMultiColumnList )
						needsVertical = false;
					else if ( isMultiList )
						needsHorizontal = false;

					// Disable the horizontal scrollbar if auto fit columns is true in the details
					// view.
					// 
					if ( autoFitColumns )
						needsHorizontal = false;
				}

				#endregion // GetScrollbarVisibilityList

            #region DirtyCache

        /// <summary>
        /// Clears both caches so the next reads of ItemContainerSize and ColumnHeaderAreaHeight
        /// recompute them.
        /// </summary>
        public void DirtyCache()
        {
            this.DirtyContainerSize();
            this.DirtyColumnHeaderHeight();
        }

        public void DirtyContainerSize()
        {
            this.containerSize    = Size.Empty;
			// The scroll manager is marked dirty along with the container size, because the
			// scrollbar decisions here read that size.
			this.listView.ScrollManager.IsDirty = true;
        }

        public void DirtyColumnHeaderHeight()
        {
            // 0 is the marker ColumnHeaderAreaHeight treats as not computed.
            this.columnHeaderAreaHeight  = 0;
        }

                #endregion DirtyCache

            #region MeasureString
        
        /// <summary>
        /// Measures on one line, with no constraining width.
        /// </summary>
        public Size MeasureString( string text, ref AppearanceData appData )
        {
            return this.MeasureString( text, ref appData, 0, false );
        }

        /// <summary>
        /// Measures with the list view's font, or a font built from the appearance's font data and
        /// disposed afterwards, on a cached Graphics that is released before returning. Wrapping
        /// applies only when wrapText is set and constrainingWidth is nonzero; the result rounds
        /// up, so 40.2 by 13.1 becomes 41 by 14.
        /// </summary>
        public Size MeasureString( string text, ref AppearanceData appData, 
					int constrainingWidth, bool wrapText )
        {
			UltraListView listView = this.listView;

            Font font = null;

            Graphics g = DrawUtility.GetCachedGraphics((Control)listView);

            Font defaultFont = listView.Font;

            if (appData.HasFontData)
            {
                //create a custom font
                font = appData.CreateFont( defaultFont );
                if (font != null)
					defaultFont = font;
            }

            // measure it
            SizeF size = SizeF.Empty;
			
			if ( ! wrapText || 0 == constrainingWidth )
				size = DrawUtility.MeasureString( g, text, defaultFont );
			else
				size = DrawUtility.MeasureString( g, text, defaultFont, constrainingWidth );

            if (font != null)
            {
                font.Dispose();
            } 

            DrawUtility.ReleaseCachedGraphics(g);

            return new Size( (int)Math.Ceiling( (double)size.Width ), (int)Math.Ceiling( (double)size.Height ) );
        }

            #endregion MeasureString

            #endregion Public

        #endregion Methods        
    }
}
