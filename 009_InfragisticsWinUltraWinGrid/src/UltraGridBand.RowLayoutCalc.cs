using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Drawing;
using System.Drawing.Design;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

using Infragistics.Win;
using Infragistics.Win.CalcEngine;
using Infragistics.Win.Layout;
using System.Security.Permissions;
using System.Security;
using System.ComponentModel.Design;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGridBand : KeyedSubObjectBase, ISelectionStrategyProvider, ISerializable, ILayoutGroup
	{
        /// <summary>
        /// Returns the summary layout manager for one display context. Each cache slot is built
        /// lazily from the summary template. Returns null when there is no template (no summaries,
        /// or card view) or when the context maps to a negative cache index.
        /// </summary>
        internal LayoutManagerBase GetSummaryLayoutManager( SummaryDisplayAreaContext context )
        {
            // Verify first, because a stale cache causes VerifyRowLayoutCache to discard every
            // cached summary manager and rebuild the template read below.
            this.VerifyRowLayoutCache( );

            GridBagLayoutManager summaryLayoutManagerTmpl = (GridBagLayoutManager)this.SummaryLayoutManager;
            GridBagLayoutManager glm = null;
            if ( null != summaryLayoutManagerTmpl )
            {
                // A negative index means this context is not cached, so no manager is built for
                // it.
                int cacheIdx = GetSummaryLayoutManagerCacheIndex( context );

                if ( cacheIdx >= 0 )
                {
                    if ( null == this.cachedSummaryLayoutManagers )
                        this.cachedSummaryLayoutManagers = new LayoutManagerBase[ UltraGridBand.SUMMARY_LAYOUT_MANAGER_CACHE_LENGTH ];

                    glm = (GridBagLayoutManager)this.cachedSummaryLayoutManagers[cacheIdx];
                    if ( null == glm )
                        this.cachedSummaryLayoutManagers[cacheIdx] = glm = CreateGridBagLayoutManager( );
                }

                // An empty LayoutItems collection marks a manager created since the last cache
                // reset, so it is filled and measured only once per cache generation.
                if ( null != glm && 0 == glm.LayoutItems.Count )
                {
                    GetSummaryLayoutManagerHelper( context, summaryLayoutManagerTmpl, glm );

                    // Assign column widths in the cached manager to the grid bag summary layout
                    // manager.
                    int[] sltmplColWidths = summaryLayoutManagerTmpl.ColumnWidths;
                    int[] cachedSltmplColWidths = glm.ColumnWidths;
                    // Only the overlapping part is copied. For example, a template with 5 column
                    // widths and a cached manager with 4 copies 4 widths, and the fifth is left
                    // out.
                    Array.Copy( sltmplColWidths, cachedSltmplColWidths, Math.Min( sltmplColWidths.Length, cachedSltmplColWidths.Length ) );

                    if ( null == this.cachedSummaryLayoutManagerSizes )
                        this.cachedSummaryLayoutManagerSizes = new Size[ UltraGridBand.SUMMARY_LAYOUT_MANAGER_CACHE_LENGTH ];

                    // The preferred size is computed only after the copied widths are in place, so
                    // the summary area lines up with the template's columns.
                    Size sz = glm.CalculatePreferredSize( this.GetCachedLayoutContainerCalcSize( ), null );
					// In case of group-by rows we don't want to limit the height of the group-by row.
					// We want the group-by row to be auto-sized based on the partition.
					//
                    if ( !context.IsGroupByRowSummaries )
						sz = new Size( sz.Width, SummaryValuesCollection.ResolveSummaryRowHeight( sz.Height, this ) );
					// The size is stored in the same slot as its manager.
					// GetSummaryLayoutPreferredSize relies on the two arrays sharing indexes.
					this.cachedSummaryLayoutManagerSizes[cacheIdx] = sz;
                }
            }

            return glm;
        }

        internal Size GetSummaryLayoutPreferredSize( SummaryDisplayAreaContext context )
        {
            // Called for its side effect of filling the size cache for this context.
            this.GetSummaryLayoutManager( context );

            int cacheIdx = GetSummaryLayoutManagerCacheIndex( context );
            // Returns Size.Empty when there is no template or the context is not cached, because
            // then no size was ever stored.
            return null != this.cachedSummaryLayoutManagerSizes && cacheIdx >= 0 ? this.cachedSummaryLayoutManagerSizes[cacheIdx] : Size.Empty;
        }

		/// <summary>
		/// Invalidates every cached row-layout value. The layout-related resets run only when a
		/// layout is attached, but the version bump always happens, so the next
		/// VerifyRowLayoutCache always rebuilds.
		/// </summary>
		internal void DirtyRowLayoutCachedInfo()
		{
			if ( null != this.layout )
			{
				this.layout.BumpGrandVerifyVersion();

				this.isMinRowHeightCached		 = false;
				this.isRowFontHeightCached		 = false;
				this.isRowHeightDirty			 = true;

				this.ClearCachedHeightValues( );
				this.layout.BumpCellChildElementsCacheVersion( );
				this.layout.DirtyGridElement( true, true );

				this.layout.SynchronizedColListsDirty = true;

				this.layout.GetColScrollRegions( false ).DirtyMetrics();
			}

			this.DirtyTabOrderedColumns();

			// This bump makes VerifyRowLayoutCache see a version mismatch.
			this.rowLayoutCacheVersion++;
		}

		// In card-view, labels are shown in a separate area. When getRootColumnsOnly is
		// false, then we need to get all visible columns.
		//
		private UltraGridColumn[] GetLayoutVisibleColumns( bool getRootColumnsOnly )
		{
			ColumnsCollection cols = this.Columns;
			List<UltraGridColumn> list = new List<UltraGridColumn>( cols.Count );

			for ( int i = 0, count = cols.Count; i < count; i++ )
			{
				UltraGridColumn col = cols[i];
				if ( ( null != col ) 
					&& col.IsVisibleInLayout
					&& this.ShouldIncludeInLayout( col, getRootColumnsOnly ) )
					list.Add( col );
			}

			return list.ToArray( );
		}

		/// <summary>
		/// Rebuilds the grid-bag layout managers, constraints and cached sizes when the row layout
		/// cache version has changed. Re-entrant calls, and calls while verification is suppressed,
		/// return without doing anything.
		/// </summary>
		internal void VerifyRowLayoutCache()
		{
			if (this.verifiedRowLayoutCacheVersion == this.RowLayoutCacheVersion)
				return;

			if (this.inVerifyRowLayoutCache)
				return;

			if ( this.dontVerifyRowLayoutCache )
				return;

			this.inVerifyRowLayoutCache = true;
			// The version is recorded before the work starts, so nested calls made during the
			// rebuild return at once. If the rebuild throws, the cache still counts as verified
			// until the next dirtying.
			this.verifiedRowLayoutCacheVersion = this.RowLayoutCacheVersion;

            // Reset the summary layout managers because they might have gotten dirtied.
            // Setting the layout items to 0 using Clear causes layout recalcs. So we just
            // set it to null.
            //
            this.cachedSummaryLayoutManagers = null;

            // Resetting the cached summary layout manager sizes.
            //
            this.cachedSummaryLayoutManagerSizes = null;

			LayoutContainerCalcSize layoutContainerCalcSize = this.GetCachedLayoutContainerCalcSize();

			// The shared calc-size container is reset before any manager measures against it.
			layoutContainerCalcSize.Initialize();

			try
			{
				bool areColumnHeadersInSeparateLayoutArea = this.AreColumnHeadersInSeparateLayoutArea;

				// get the root groups
				//
				UltraGridGroup[] groups = this.GetLayoutVisibleGroups(true);

				// sort the groups in order of their visible positions
				Infragistics.Win.Utilities.SortMerge(groups,
					new GroupVisiblePositionComparer() );

				int i;

				for ( i = 0; i < groups.Length; i++ )
				{
					UltraGridGroup group = groups[i];
                    // Groups verify their own layouts before their resolved spans are used as
                    // constraints below.
                    group.VerifyRowLayoutCache();
				}

				UltraGridColumn[] columns = this.GetLayoutVisibleColumns( true );
				
				// sort the columns in order of their visible positions, so
				// we can process them sequentially, going from top-left to
				// bottom-right and only be affected by the preceding columns
				//
				Infragistics.Win.Utilities.SortMerge(columns
					, new ColumnVisiblePositionComparer() );


				// obtain a layout manager
				//
				if ( null == this.gridBagLayoutManagerHelper )
					this.gridBagLayoutManagerHelper = CreateGridBagLayoutManager();
				// The helper manager is reused across rebuilds, so leftover items must be removed
				// before new ones are added.
				this.gridBagLayoutManagerHelper.LayoutItems.Clear();
				

				// set all of the group constraints.
				//
				for ( i = 0; i < groups.Length; i++ )
				{
					UltraGridGroup group = groups[i];

					RowLayoutColumnInfo colInfo = group.RowLayoutGroupInfo;

					GridBagConstraint constraint = new GridBagConstraint(
						colInfo.OriginX, 
						colInfo.OriginY, 
						colInfo.SpanXResolved,
						colInfo.SpanYResolved 
						);

					this.gridBagLayoutManagerHelper.LayoutItems.Add( 
						colInfo,
						constraint);
				}

				for ( i = 0; i < columns.Length; i++ )
				{
					UltraGridColumn col = columns[i];
					RowLayoutColumnInfo colInfo = col.RowLayoutColumnInfo;
                    
					// Note: we're using the colInfo object as both the layout item and constraint
					//
					this.gridBagLayoutManagerHelper.LayoutItems.Add( 
						colInfo,
						colInfo );
				}

				// determine the actual base positions of the groups and columns
				//
				this.layoutItemDimensions = this.gridBagLayoutManagerHelper.GetLayoutItemDimensions( layoutContainerCalcSize, null );


				for ( i = 0; i < columns.Length; i++ )
				{
					UltraGridColumn col = columns[i];
					RowLayoutColumnInfo info = col.RowLayoutColumnInfo;
					info.VerifyLayoutItemDimensions( true );
				}

				for ( i = 0; i < groups.Length; i++ )
				{
					UltraGridGroup group = groups[i];
					RowLayoutColumnInfo info = group.RowLayoutGroupInfo;

					// cache the final origin x and origin y for use later
					info.cachedOriginXResolved = (int)this.layoutItemDimensions[info].OriginX;
					info.cachedOriginYResolved = (int)this.layoutItemDimensions[info].OriginY;
				}

				// reset the default weights of the columns and groups
				//
				for ( i = 0; i < columns.Length; i++ )
				{
					UltraGridColumn col = columns[i];

					// Default weights are cleared on every rebuild, so a weight assigned by a
					// previous auto-fit pass does not linger on a column that is no longer
					// rightmost.
					col.RowLayoutColumnInfo.WeightXDefault = 0;
				}

				for ( i = 0; i < groups.Length; i++ )
				{
					UltraGridGroup group = groups[i];

					group.RowLayoutGroupInfo.WeightXDefault = 0;

				}

				// Extending the last column is done by giving the rightmost item a default X
				// weight of 1, but only when no column or group already has an explicit WeightX
				// above 0. Once a column is found to have weight, the group loop is skipped
				// entirely.
				if ( this.Layout.AutoFitExtendLastColumn && !this.CardView )
				{
					RowLayoutColumnInfo colInfoRightMost = null;
					bool weightedColFound = false;

					GridBagLayoutItemDimensionsCollection dimensionsHelper = this.layoutItemDimensions;

					for ( i = 0; !weightedColFound && i < columns.Length; i++ )
					{
						UltraGridColumn col = columns[i];
						RowLayoutColumnInfo colInfo = col.RowLayoutColumnInfo;

						if ( !dimensionsHelper.Exists( colInfo ) )
							continue;

						if ( null == colInfoRightMost )
							colInfoRightMost = colInfo;
						else
						if ( dimensionsHelper[ colInfo ].OriginX
							> dimensionsHelper[ colInfoRightMost ].OriginX )
							colInfoRightMost = colInfo;

						weightedColFound = colInfo.WeightX > 0;
					}

					for ( i = 0; !weightedColFound && i < groups.Length; i++ )
					{
						UltraGridGroup group = groups[i];
						RowLayoutColumnInfo groupInfo = group.RowLayoutGroupInfo;

						if ( !dimensionsHelper.Exists( groupInfo ) )
							continue;

						if ( null == colInfoRightMost )
							colInfoRightMost = groupInfo;
						else
						if ( dimensionsHelper[ groupInfo ].OriginX
							> dimensionsHelper[ colInfoRightMost ].OriginX )
							colInfoRightMost = groupInfo;

						weightedColFound = groupInfo.WeightX > 0;
					}

					if ( !weightedColFound && null != colInfoRightMost )
					{
						// Instead of setting the weight on the group, try to set it 
						// on the rightmost column of the group. This will allow the
						// group element to be wide enough to show its entire header text. 
						//
						if (null != colInfoRightMost.Column ||
							null == colInfoRightMost.Group )
							colInfoRightMost.WeightXDefault = 1f;
						else
						{
							UltraGridColumn rightmostColumn = 
								colInfoRightMost.Group.GetRightMostColumn();

							if (null != rightmostColumn)
								rightmostColumn.RowLayoutColumnInfo.WeightXDefault = 1f;
							else
								colInfoRightMost.WeightXDefault = 1f;
						}
					}
				}
				
				// allocate the header + row layout managers
				// 
				
				if ( this.gridBagRowLayoutManager == null)
					this.gridBagRowLayoutManager = CreateGridBagLayoutManager();
				this.gridBagRowLayoutManager.LayoutItems.Clear();

				if ( this.gridBagHeaderLayoutManager == null )
					this.gridBagHeaderLayoutManager = CreateGridBagLayoutManager();
				this.gridBagHeaderLayoutManager.LayoutItems.Clear(); 

                // Use gridBagSummaryLayoutManager as a template and create the requested
                // summary layout managers on the fly as needed.
                //
                if ( this.HasSummaries && ! this.CardView )
                {
                    if ( null == this.gridBagSummaryLayoutManager )
                        this.gridBagSummaryLayoutManager = CreateGridBagLayoutManager( );
                    this.gridBagSummaryLayoutManager.LayoutItems.Clear( );
                }
                else
                {
                    if ( null != this.gridBagSummaryLayoutManager )
                        this.gridBagSummaryLayoutManager.LayoutItems.Clear( );
                    this.gridBagSummaryLayoutManager = null;
                }

				// With headers in a separate area, the header manager holds the labels and the row
				// manager holds the cells. A group header is added to the cell and summary areas
				// only when ShouldAddGroupHeaderToCellArea allows it.
				if (areColumnHeadersInSeparateLayoutArea)
				{
					for ( i = 0; i < groups.Length; i++ )
					{
						UltraGridGroup group = groups[i];

						this.gridBagRowLayoutManager.LayoutItems.Add( 
							group.GroupLayoutItemCellContent,
							group.GroupLayoutItemCellContent );

                        bool addedGroupHeader = ShouldAddGroupHeaderToCellArea(group);
                        if ( addedGroupHeader )
							this.gridBagRowLayoutManager.LayoutItems.Add( 
								group.Header,
								group.Header );

						// add the group content element and the primary label element
						//
						this.gridBagHeaderLayoutManager.LayoutItems.Add( 
							group.GroupLayoutItemHeaderContent,
							group.GroupLayoutItemHeaderContent );
					
						this.gridBagHeaderLayoutManager.LayoutItems.Add( 
							group.Header,
							group.Header );

                        if ( null != this.gridBagSummaryLayoutManager )
                        {
                            this.gridBagSummaryLayoutManager.LayoutItems.Add(
                                group.GroupLayoutItemSummaryContent,
                                group.GroupLayoutItemSummaryContent );

                            if ( addedGroupHeader )
                                this.gridBagSummaryLayoutManager.LayoutItems.Add(
                                    group.Header,
                                    group.Header );
                        }
					}

					// Make sure we add the labels as well!!!
					for ( i = 0; i < columns.Length; i++ )
					{
						UltraGridColumn col = columns[i];

						// add the column and the column header element for that column
						//
						this.gridBagRowLayoutManager.LayoutItems.Add( 
							col,
							col);
					
						this.gridBagHeaderLayoutManager.LayoutItems.Add( 
							col.Header,
							col.Header );

                        // A new SummaryLayoutItem is used for each column, with the column itself
                        // as the constraint, so that summary items keep the column's placement.
                        if ( null != this.gridBagSummaryLayoutManager )
                            this.gridBagSummaryLayoutManager.LayoutItems.Add(
                                new SummaryLayoutItem( col ),
                                col );
					}
				}
				else
				{
					for ( i = 0; i < groups.Length; i++ )
					{
						UltraGridGroup group = groups[i];

						// get the label style for the group
						//
						LabelPosition labelStyle = group.RowLayoutGroupInfo.LabelPositionResolved;

						// if the label is in the row layout area, add it now
						//
						if ( LabelPosition.LabelOnly == labelStyle
							 || LabelPosition.Left == labelStyle
							 || LabelPosition.Top == labelStyle )
						{
							this.gridBagRowLayoutManager.LayoutItems.Add(
								group.Header,
								group.Header );

                            if ( null != this.gridBagSummaryLayoutManager )
                                this.gridBagSummaryLayoutManager.LayoutItems.Add(
                                    group.Header,
                                    group.Header );
						}

						// if the text is not in the label-only area, then add the group element itself
						//
						if ( LabelPosition.LabelOnly != labelStyle )
						{

							this.gridBagRowLayoutManager.LayoutItems.Add(
								group.GroupLayoutItemCellContent,
								group.GroupLayoutItemCellContent );

                            if ( null != this.gridBagSummaryLayoutManager )
                                this.gridBagSummaryLayoutManager.LayoutItems.Add(
                                    group.GroupLayoutItemSummaryContent,
                                    group.GroupLayoutItemSummaryContent );
						}

						// if the label is in the cell area, but not the label-only area,
						// then add it now
						//
						if ( LabelPosition.Right == labelStyle
							|| LabelPosition.Bottom == labelStyle )
						{
							this.gridBagRowLayoutManager.LayoutItems.Add(
								group.Header,
								group.Header );

                            if ( null != this.gridBagSummaryLayoutManager )
                                this.gridBagSummaryLayoutManager.LayoutItems.Add(
                                    group.Header,
                                    group.Header );
						}
					}

					// Make sure we add the labels as well!!!
					for ( i = 0; i < columns.Length; i++ )
					{
						
						UltraGridColumn col = columns[i];

						// get the label style for the column
						//
						LabelPosition labelStyle = col.RowLayoutColumnInfo.LabelPositionResolved;

						// if the label is in the row layout area, add it now
						//
						if ( LabelPosition.LabelOnly == labelStyle 
							|| LabelPosition.Left == labelStyle 
							|| LabelPosition.Top == labelStyle )
						{
							this.gridBagRowLayoutManager.LayoutItems.Add( 
								col.Header,
								col.Header );

                            if ( null != this.gridBagSummaryLayoutManager )
                                this.gridBagSummaryLayoutManager.LayoutItems.Add(
                                    col.Header,
                                    col.Header );
						}

						// if the text is not in the label-only area, then add the column itself
						//
						if ( LabelPosition.LabelOnly != labelStyle )
						{
							this.gridBagRowLayoutManager.LayoutItems.Add( 
								col,
								col);

                            // We can't add the same column instance as a layout item more than once
                            // to the same layout manager. Therefore create a summary layout item
                            // every time for the same cell.
                            //
                            if ( null != this.gridBagSummaryLayoutManager )
                                this.gridBagSummaryLayoutManager.LayoutItems.Add(
                                    new SummaryLayoutItem( col ),
                                    col );
						}

						// if the label is in the cell area, but not the label-only area,
						// then add it now
						//
						if ( LabelPosition.Right == labelStyle
							|| LabelPosition.Bottom == labelStyle )
						{
							this.gridBagRowLayoutManager.LayoutItems.Add( 
								col.Header,
								col.Header );

                            if ( null != this.gridBagSummaryLayoutManager )
                                this.gridBagSummaryLayoutManager.LayoutItems.Add(
                                    col.Header,
                                    col.Header );
						}
					}
				}

				// In group layout, the nested managers are kept in the grouped fields and the
				// active fields are replaced with flattened copies. The ordered column and group
				// lists, and the item cache version, are then dirtied because item identities have
				// changed.
				if ( this.RowLayoutStyle == RowLayoutStyle.GroupLayout )
				{
					// keep the grouped layout managers
					this.groupedGridBagHeaderLayoutManager = this.gridBagHeaderLayoutManager;
					this.groupedGridBagRowLayoutManager = this.gridBagRowLayoutManager;
                    
                    this.groupedGridBagSummaryLayoutManager = this.gridBagSummaryLayoutManager;

					// flatten out the group layout managers
					//
					if ( null != this.gridBagHeaderLayoutManager )
						this.gridBagHeaderLayoutManager = (GridBagLayoutManager)GridUtils.GetFlattenedLayoutManager( this.groupedGridBagHeaderLayoutManager );

					if ( null != this.gridBagRowLayoutManager )
						this.gridBagRowLayoutManager = (GridBagLayoutManager)GridUtils.GetFlattenedLayoutManager( this.groupedGridBagRowLayoutManager );

                    if ( null != this.gridBagSummaryLayoutManager )
                        this.gridBagSummaryLayoutManager = (GridBagLayoutManager)GridUtils.GetFlattenedLayoutManager( this.groupedGridBagSummaryLayoutManager );

					orderedColumnsDirty = true;
					orderedGroupsDirty = true;

					this.rowLayoutItemCacheVersion++;
				}

				
				else
				{
					// set the grouped versions to null to avoid problems due to
					// stale values
					//
					this.groupedGridBagHeaderLayoutManager = null;
					this.groupedGridBagRowLayoutManager = null;
                    
                    this.groupedGridBagSummaryLayoutManager = null;
				}

				if ( areColumnHeadersInSeparateLayoutArea )
				{
                    // Synchronize the widths or the heights of the header and row layout managers.
					//
					int[] rowLayoutColumnWidths = this.gridBagRowLayoutManager.ColumnWidths;
					int[] headersColumnWidths = this.gridBagHeaderLayoutManager.ColumnWidths;
					int[] rowLayoutRowHeights = this.gridBagRowLayoutManager.RowHeights;
					int[] headersRowHeights = this.gridBagHeaderLayoutManager.RowHeights;

					if ( null != rowLayoutColumnWidths && null != rowLayoutRowHeights
						&& null != headersColumnWidths && null != headersRowHeights )
					{
						int[] layoutExtents = null, headerExtents = null;

						// In card view, labels stack vertically, so row heights are matched.
						// Otherwise column widths are matched.
						if ( this.CardView )
						{
							// We want the label widths to match. So instead of matching the
							// column widths, match the row heights.
							//
							layoutExtents = rowLayoutRowHeights;
							headerExtents = headersRowHeights;
						}
						else
						{
							// We want the label heights to match. So match the column widths.
							//
							layoutExtents = rowLayoutColumnWidths;
							headerExtents = headersColumnWidths;
						}

						int len = Math.Min( layoutExtents.Length, headerExtents.Length );
						// Each shared slot takes the larger extent and is written into the arrays
						// from both managers. For example, row widths [40, 60] and header widths
						// [50, 30] both become [50, 60]. Slots past the shorter length are left
						// unchanged.
						for ( int index = 0; index < len; index++ )
							layoutExtents[index] = headerExtents[index] = Math.Max( layoutExtents[index], headerExtents[index] );
					}
				}

				// Summary column widths are copied from the row manager after the header sync, so
				// summaries line up with the already matched cells. Extra summary columns keep
				// their own widths.
				if ( null != this.gridBagSummaryLayoutManager )
				{
					int[] rowLMColWidths = this.gridBagRowLayoutManager.ColumnWidths;
					int[] rowLMRowHeights = this.gridBagRowLayoutManager.RowHeights;

					int[] summaryColumnWidths = gridBagSummaryLayoutManager.ColumnWidths;
					int[] summaryRowHeights = gridBagSummaryLayoutManager.RowHeights;

					for ( int j = Math.Min( rowLMColWidths.Length, 
						summaryColumnWidths.Length ) - 1; j >= 0; j-- )
					{
						summaryColumnWidths[j] = rowLMColWidths[j];
					}
				}

				this.preferredRowLayoutSize = this.gridBagRowLayoutManager.CalculatePreferredSize( layoutContainerCalcSize, null );
				this.preferredHeaderLayoutSize = areColumnHeadersInSeparateLayoutArea ?
						this.gridBagHeaderLayoutManager.CalculatePreferredSize( layoutContainerCalcSize, null ) : Size.Empty;

                // Take into account the header size.
                // 
				if ( !this.CardView )
					this.preferredRowLayoutSize.Width = Math.Max( this.preferredRowLayoutSize.Width, this.preferredHeaderLayoutSize.Width );
				else
					this.preferredRowLayoutSize.Height = Math.Max( this.preferredRowLayoutSize.Height, this.preferredHeaderLayoutSize.Height );

				// Also set the min layout sizes.
				//
				this.minimumRowLayoutSize = this.gridBagRowLayoutManager.CalculateMinimumSize( layoutContainerCalcSize, null );
				this.minimumHeaderLayoutSize = areColumnHeadersInSeparateLayoutArea ? this.gridBagHeaderLayoutManager.CalculateMinimumSize( layoutContainerCalcSize, null ) : Size.Empty;
                 

                // We need to call CalcLayoutHelper inside the try section. If we call
                // CalcLayoutHelper before the inVerifyRowLayoutCache is reset to false,
                // it could end up calling VerifyRowLayoutCache recursively.
                // 
                this.CalcLayoutHelper( );
            }
            finally
            {
                this.inVerifyRowLayoutCache = false;
            }
		}

		internal int GetExtentLayout( )
		{
            return this.GetExtentLayout( false, BandOrigin.RowSelector );
		}

        /// <summary>
        /// Returns the band's layout width measured from the chosen origin. A minimum width uses
        /// the larger of the row and header minimums. For example, a preferred width of 300 with a
        /// 15-pixel row selector and merged borders gives 300 - 1 + 15 = 314 from the row selector.
        /// The pre-row area is added only for origins other than RowCellArea and RowSelector.
        /// </summary>
        internal int GetExtentLayout( bool minimum, BandOrigin bandOrigin )
        {
            int width = !minimum ? this.PreferredRowLayoutSize.Width 
                : Math.Max( this.MinimumRowLayoutSize.Width, this.MinimumHeaderLayoutSize.Width );

            if (BandOrigin.RowCellArea == bandOrigin)
                return width;

            int rowSelectorExtent = this.RowSelectorExtent;

			bool mergedAdjacentBorderRowSelector = this.Layout.CanMergeAdjacentBorders ( this.BorderStyleRowResolved );
			bool mergedAdjacentBorderCell = this.Layout.CanMergeAdjacentBorders ( this.BorderStyleCellResolved );

			// With a row selector present and mergeable borders, the shared border pixel is
			// counted once.
			if ( rowSelectorExtent > 0 && mergedAdjacentBorderRowSelector )
			{
				width -= 1;
			}

			// Row borders on both sides are added unless both row and cell borders merge with no
			// cell spacing.
			if ( !mergedAdjacentBorderRowSelector || !mergedAdjacentBorderCell || this.CellSpacingResolved > 0 )
			{
				width += 2 * this.Layout.GetBorderThickness( this.BorderStyleRowResolved );
			}

			width += rowSelectorExtent;

            // Return the calculated width if BandOrigin is RowSelector.
            //
            if ( BandOrigin.RowSelector == bandOrigin )
                return width;

			width += this.PreRowAreaExtent;

			return width;
		}

		internal void RecalcCachedLayoutItemRects()
		{
			this.CalcLayoutHelper (this.GetExtent(BandOrigin.RowSelector));
		}	
	
		internal Size GetActualHeaderLayoutContainerSize()
		{
			if ( !this.AreColumnHeadersInSeparateLayoutArea )
				return this.GetActualRowLayoutContainerSize();

			Size size = this.PreferredHeaderLayoutSize;
			
			if ( !this.CardView )
				size.Width = this.GetExtent(BandOrigin.RowSelector);
			else
				size.Width = this.CardLabelWidthResolved;

			return size;
		}

		internal Size GetActualRowLayoutContainerSize()
		{
			Size size = this.PreferredRowLayoutSize;

			if ( !this.CardView )
				size.Width = this.GetExtent( BandOrigin.RowSelector );
			else
				size.Width = this.CardWidthResolved;

			return size;
		}

		
		private void CalcLayoutHelper()
		{
			this.CalcLayoutHelper(-1);
		}

		/// <summary>
		/// Flows header and cell items into their containers at the given band width. A negative
		/// width means the width is derived from GetExtentLayout.
		/// </summary>
		private void CalcLayoutHelper(int bandExtent)
		{
			// The layout item dimensions instances might still be referenced by the 
			// layout item parcels panels used for computing prev/next cell positions.
			//
			this.layoutItemDimensionsCellArea = null;
			this.layoutItemDimensionsHeaderArea = null;

			if ( !this.CardView )
			{
				// Cached row rectangles are used only with no auto-fit, or when the caller
				// supplied an explicit width.
				bool initCachedRowRect = ( Infragistics.Win.UltraWinGrid.AutoFitStyle.None == this.Layout.AutoFitStyle ) || bandExtent >= 0;

				if ( bandExtent < 0 )
					bandExtent = this.GetExtentLayout();

				if ( this.AreColumnHeadersInSeparateLayoutArea )
				{
					// Create a rectangle for the header area (a single horizontal row)
					//
					Rectangle rect = new Rectangle( 0, 0, bandExtent, this.PreferredHeaderLayoutSize.Height);

					// Flow the header band's elements into the header container element
					//
					LayoutContainerHeaderArea containerElement = this.GetCachedLayoutContainerHeaderArea();
					containerElement.cacheHeaderRect = initCachedRowRect;
					containerElement.Initialize( this, rect );
										
					this.HeaderLayoutManager.LayoutContainer( containerElement, null );

					// recalc the cachedLayoutItemRects
					this.layoutItemDimensionsHeaderArea = this.gridBagHeaderLayoutManager.GetLayoutItemDimensions( containerElement, null );

				}

				// Create a rectangle for the cell area (a single horizontal row)
				Rectangle cellRect = new Rectangle( 0, 0, bandExtent, this.PreferredRowLayoutSize.Height );

				LayoutContainerCellArea layoutContainerCellArea = this.GetCachedLayoutContainerCellArea();
					
				layoutContainerCellArea.Initialize( this, cellRect );

				// Flow the band's elements into the cell area element
				this.RowLayoutManager.LayoutContainer( layoutContainerCellArea, null );

				// get the layout item dimensions instance from the grid bag layout
				// manager so we can set up the cached layout item positions
				// in the cell area element
				//
				this.layoutItemDimensionsCellArea = this.gridBagRowLayoutManager.GetLayoutItemDimensions( layoutContainerCellArea, null );
			}
			else
			{
				if ( this.AreColumnHeadersInSeparateLayoutArea )
				{
					Rectangle rect = new Rectangle( 0, 0, this.CardLabelWidthResolved, this.PreferredHeaderLayoutSize.Height );

					LayoutContainerCardLabelArea containerElement = this.GetCachedLayoutContainerCardLabelArea();
					containerElement.Initialize( this, rect );

					// Flow the header band's elements into the header container element
					//
					this.HeaderLayoutManager.LayoutContainer( containerElement, null );

					// recalc the cachedLayoutItemRects
					this.layoutItemDimensionsHeaderArea = this.gridBagHeaderLayoutManager.GetLayoutItemDimensions( containerElement, null );
				}

				// Create a rectangle for the card cell area
				//
				Rectangle cellRect = new Rectangle( 0, 0, this.CardWidthResolved, this.PreferredRowLayoutSize.Height);

				LayoutContainerCardCellArea layoutContainerCardCellArea = this.GetCachedLayoutContainerCardCellArea();
					
				layoutContainerCardCellArea.Initialize( this, cellRect );

				// Flow the band's elements into the cell area element
				this.RowLayoutManager.LayoutContainer( layoutContainerCardCellArea, null );

				// get the layout item dimensions instance from the grid bag layout
				// manager so we can set up the cached layout item positions
				// in the cell area element
				//
				this.layoutItemDimensionsCellArea = this.gridBagRowLayoutManager.GetLayoutItemDimensions( layoutContainerCardCellArea, null );
			}

			// get all visible columns, including those in child column chooser groups
			//
			UltraGridColumn[] columns = this.GetLayoutVisibleColumns( false );

			// Initialize the orderedHeaders member variables used by the row-layout UI
			// for determining which extra header was clicked - either shifting the column(s)
			// left or right, or shifting the column(s) up or down
			//
			if (this.layoutOrderedVisibleColumnHeaders == null)
				this.layoutOrderedVisibleColumnHeaders = new HeadersCollection( columns.Length);
			if (this.layoutOrderedVisibleColumnHeadersVertical == null)
				this.layoutOrderedVisibleColumnHeadersVertical = new HeadersCollection(columns.Length);

			this.layoutOrderedVisibleColumnHeaders.InternalClear();
			this.layoutOrderedVisibleColumnHeadersVertical.InternalClear();

			// The same array is sorted twice, once for the horizontal header order and once for
			// the vertical order, and each result is copied out before the next sort.
			Utilities.SortMerge(columns, new LayoutColumnPositionComparer(true) );

			int i;
			for (i = 0; i < columns.Length; i++)
				this.layoutOrderedVisibleColumnHeaders.InternalAdd(columns[i].Header);

			Utilities.SortMerge(columns, new LayoutColumnPositionComparer(false) );

			for (i = 0; i < columns.Length; i++)
				this.layoutOrderedVisibleColumnHeadersVertical.InternalAdd(columns[i].Header);
			
			//
			// Initialize the orderedGroupHeaders member variables used by the row-layout UI
			//
			UltraGridGroup[] groups = this.GetLayoutVisibleGroups(false);

			if (this.layoutOrderedVisibleGroupHeaders == null)
				this.layoutOrderedVisibleGroupHeaders = new HeadersCollection(groups.Length);

			this.layoutOrderedVisibleGroupHeaders.InternalClear();

			Utilities.SortMerge( groups, new LayoutGroupPositionComparer( true ) );

			for (i = 0; i < groups.Length; i++)
				this.layoutOrderedVisibleGroupHeaders.InternalAdd( groups[i].Header );


            // Reset stuff first so we don't have stale values when calculating
            // ragged rows.
            //
			for (i = 0; i < this.Columns.Count; i++)
			{	
				UltraGridColumn col = this.Columns[i];
				if (col.HasRowLayoutColumnInfo)
					col.RowLayoutColumnInfo.InternalSetSpansEntireLayoutHeight(false);
			}

			for (i = 0; i < this.Groups.Count; i++)
			{	
				UltraGridGroup group = this.Groups[i];
				if (group.HasRowLayoutGroupInfo) 
					group.RowLayoutGroupInfo.InternalSetSpansEntireLayoutHeight(false);
			}

			int layoutHeight = LayoutUtility.GetLogicalGridBagLayoutRect(this.layoutItemDimensionsCellArea).Height;

			for ( i = 0; i < columns.Length; i++ )
			{
                RowLayoutColumnInfo info = columns[i].RowLayoutColumnInfo;

                bool spansEntireLayoutHeight = true;

                int colStart = info.OriginYResolved;
                int colEnd = colStart + info.SpanYResolved;

                // A column spans the entire layout height when every logical row outside the range
                // from colStart to colEnd has zero height. For example, origin 1 with span 2
                // treats rows 1 to 3 as its own.
                for (int k = 0; k < this.layoutItemDimensionsCellArea.RowDims.Length; k++)
                {
                    bool areWeWithinColDims
                        = ((k >= colStart) && (k <= colEnd));

                    if (!areWeWithinColDims && (this.layoutItemDimensionsCellArea.RowDims[k] > 0))
                    {
                        spansEntireLayoutHeight = false;
                        break;
                    }
                }
                info.InternalSetSpansEntireLayoutHeight(spansEntireLayoutHeight);
            }

            // To cache the label sizes.
            //
            for ( i = 0; i < columns.Length; i++ )
            {
                UltraGridColumn col = columns[i];
                Size labelSize = col.CardLabelSize;
            }

			// Row heights derived from the old layout are invalidated.
			this.BumpMajorRowHeightVersion();

			// We need to dirty the cache that auto adjusts band header height.
			//
			this.rowLayoutAutoSizeAutoHeightCacheVersion++;
		}

		// Sorted collections of visible descendant column headers 
		// that can be used within the row-layout autosizing algorithms
		//
		internal HeadersCollection LayoutOrderedVisibleColumnHeaders
		{
			get 
			{
				this.VerifyRowLayoutCache();
				return this.layoutOrderedVisibleColumnHeaders;
			}
		}

		internal HeadersCollection LayoutOrderedVisibleColumnHeadersVertical
		{
			get
			{
				this.VerifyRowLayoutCache();
				return this.layoutOrderedVisibleColumnHeadersVertical;
			}
		}

		// If min, min height of the row is returned. Otherwise, the prefered height!
		///
		internal int GetLayoutRowHeight(bool minimum)
		{
			this.VerifyRowLayoutCache();
			int height = minimum ? this.MinimumRowLayoutSize.Height : this.PreferredRowLayoutSize.Height;

			// A layout with zero height falls back to the override minimum when it is positive, or
			// otherwise to the computed minimum row height.
			if ( height == 0 )
			{
				int minHeight = this.OverrideMinRowHeight;
				if ( minHeight > 0 )
				{
					height = minHeight;
				}
				else
				{
					height = this.CalcMinRowHeight( );
				}
			}

			// Row border thickness is added on both sides unless borders merge and there is no
			// cell spacing.
			if ( this.CellSpacingResolved > 0 || !this.Layout.CanMergeAdjacentBorders( this.BorderStyleRowResolved, this.BorderStyleCellResolved ) )
				height += 2 * this.Layout.GetBorderThickness( this.BorderStyleRowResolved);

			return height;
		}
	
		/// <summary>
		/// Sums up to len elements starting at startIndex. A null array gives 0, and the range is
		/// clipped at the array's end, so an overlong len is allowed.
		/// </summary>
		internal static double ArrSum( double[] arr, int startIndex, int len )
		{
			double sum = 0;

			for ( int i = startIndex;
					arr != null && i < arr.Length && i < startIndex + len;
					i++ )
				sum += arr[i];

			return sum;
		}

		internal static int ArrSum( int[] arr )
		{
			return ArrSum( arr, 0, arr.Length );
		}


		/// <summary>
		/// Same clipping rules as the double overload, with integer addition that may wrap on
		/// overflow.
		/// </summary>
		internal static int ArrSum( int[] arr, int startIndex, int len )
		{
			int sum = 0;

			for ( int i = startIndex;
					arr != null && i < arr.Length && i < startIndex + len;
					i++ )
				sum += arr[i];

			return sum;
		}
	}
}
