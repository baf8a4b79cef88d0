/*
 * Computes pixel sizes for list view group headers and whole groups, caching the header text
 * height measured from the resolved group-header font. GetGroupHeight chooses by view. Iconic
 * views go through GetGroupSizeIconic, which wraps the group's visible items into rows across the
 * item container width. Other views add the list container height from the control's Metrics to
 * the header height. The cached text height is reused until DirtyCache sets it to -1.
 */
using System;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinListView
{
    internal class GroupMetrics
    {
        #region Fields

        /// <summary>
        /// Only Height is read here, and GroupHeaderTextHeightWithPadding adds it once above and
        /// once below the header text.
        /// </summary>
        internal static readonly System.Drawing.Size headerTextPadding = new System.Drawing.Size(2, 2);
		/// <summary>
		/// Only the Height of 1 is read, adding one pixel for the header line to each visible
		/// header.
		/// </summary>
		internal static readonly System.Drawing.Size headerLineSize = new System.Drawing.Size( 299, 1 );
        internal static readonly int defaultVerticalHeaderSpacing = 12;
        internal static readonly int defaultHorizontalHeaderSpacing = 1;

        private UltraListView listView;
        /// <summary>
        /// Cached header text height in pixels; zero or negative means it has to be measured again
        /// on the next read.
        /// </summary>
        private int headerTextHeight;

        #endregion // Fields

        #region Constructor

        internal GroupMetrics(UltraListView listView)
        {
            this.listView = listView;
        }

        #endregion // Constructor

        #region Properties

        public int GroupHeaderTextHeight
        {
            get
            {
                // Measures lazily: a fresh instance (0) or one reset by DirtyCache (-1) resolves
                // the group header font once and keeps the result.
                if (this.headerTextHeight <= 0)
                {
                    AppearanceData appData = new AppearanceData();
                    AppearancePropFlags requestedProps = AppearancePropFlags.FontData | AppearancePropFlags.FontSizeDelta;
                    this.listView.ResolveGroupAppearance(ref appData, ref requestedProps, UltraListViewApplicationStylingRole.ListViewGroupHeader);

                    System.Drawing.Font currentFont = null;
                    System.Drawing.Font font = this.listView.Font;

                    if (appData.HasFontData)
                    {
                        // A font created from the resolved appearance replaces the control's font
                        // for measuring. Only this created font is disposed afterwards.
                        currentFont = appData.CreateFont(font);

                        if (currentFont != null)
                            font = currentFont;
                    }

                    this.headerTextHeight = (int)Math.Ceiling((double)font.Height);

                    if (currentFont != null)
                        currentFont.Dispose();
                }

                return this.headerTextHeight;
            }
        }

        public int GroupHeaderTextHeightWithPadding
        {
            get
            {
                // Example: a 15 pixel text height gives 15 + 2 * 2 = 19.
                return this.GroupHeaderTextHeight + headerTextPadding.Height * 2;
            }
        }

        public int GetGroupHeaderHeight(UltraListViewGroup group)
        {
            if (group == null)
                return 0;

            if (!group.HeaderVisibleResolved)
                return 0;

            // Example: 19 pixels of padded text, plus 1 for the header line, plus 4 of resolved
            // margins gives 24. A null group or a hidden header contributes 0.
            return this.GroupHeaderTextHeightWithPadding + headerLineSize.Height + group.HeaderMarginsTotalHeightResolved;
        }

        public System.Drawing.Size GetGroupSizeIconic( UltraListViewGroup group )
        {
            return this.GetGroupSizeIconic( group, true );
        }

        public System.Drawing.Size GetGroupSizeIconic( UltraListViewGroup group, bool includeHeader )
        {
            if ( group == null )
                return System.Drawing.Size.Empty;

            // If the includeHeader arg is false, the header height is left out of the group's height.
            //
            int groupHeaderHeight = includeHeader ? this.listView.GroupMetrics.GetGroupHeaderHeight( group ) : 0;

            System.Drawing.Size containerSize = this.listView.Metrics.ItemContainerSize;

            System.Drawing.Size itemSize = this.listView.ItemSettingsResolved.GetItemSizeIconic( false );

            // Example: a 500 pixel wide container with 120 pixel items fits 4 columns. A container
            // narrower than one item is clamped to 1 column, so every item still gets a row.
            int itemColumnsPerRow = containerSize.Width / itemSize.Width;

            if ( itemColumnsPerRow < 1 )
                itemColumnsPerRow = 1;

            int itemCount = group.VisibleItems.Count;

            int totalHeight = groupHeaderHeight;
            // Example: 10 visible items in 4 columns need ceil(10 / 4) = 3 rows. With 80 pixel
            // items and a 24 pixel header, the height is 24 + 240 = 264.
            int itemRowsNeeded = ( int ) Math.Ceiling( ( double ) itemCount / ( double ) itemColumnsPerRow );

            totalHeight += ( itemRowsNeeded * itemSize.Height );

            // The width is always the full container width, however many columns the items
            // actually fill.
            System.Drawing.Size groupSize = new System.Drawing.Size( containerSize.Width, totalHeight );

            return groupSize;
        }

        public int GetGroupHeight( UltraListViewGroup group )
        {
            int totalHeight = 0;

            if ( this.listView.IsViewIconic )
            {
                System.Drawing.Size groupSize = this.GetGroupSizeIconic( group );
                
                totalHeight = groupSize.Height;
            }
            else
            {
                totalHeight = this.GetGroupHeaderHeight( group );

                GroupVisibleItemsCollection items = group.VisibleItems;

                System.Drawing.Size containerSize = this.listView.Metrics.GetContainerSizeList( items );

                totalHeight += containerSize.Height;
            }

            return totalHeight;
        }

        #endregion // Properties

        #region Methods

        public void DirtyCache()
        {
            this.headerTextHeight = -1;
        }

        #endregion // Methods
    }
}
