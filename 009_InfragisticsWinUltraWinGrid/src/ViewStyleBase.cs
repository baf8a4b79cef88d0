using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Collections.Generic;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Performs the band layout for a UltraGridLayout.
	/// </summary>
	internal abstract class ViewStyleBase
	{
		internal VisibleRow lastVisibleRowHadHeaders;

		private UltraGridLayout		layout;

		private int fixedHeaderHeightCachingCounter;

		private System.Collections.Generic.Dictionary<UltraGridBand, int>	   totalHeaderHeightCache;

		internal abstract bool RecreateHeaderList( ColScrollRegion csr );

		private int cachedFixedHeaderHeight = -1;

		/// <summary>
		/// Initializes a new <see cref="ViewStyleBase"/>
		/// </summary>
		/// <param name="layout"></param>
		internal ViewStyleBase( UltraGridLayout layout )
		{
			this.layout = layout;
		}

		/// <summary>
		/// The layout instance associated with this view style.
		/// </summary>
		internal UltraGridLayout Layout
		{
			get { return this.layout; }
		}

		internal virtual void FitColumnsToWidth()
		{
			if ((this.layout.AutoFitAllColumns || this.layout.AutoFitExtendLastColumn) &&
				null != this.layout.Grid &&
				(this.layout.Grid.Created || (null != this.layout.Grid.ControlForGridDisplay && this.layout.Grid.ControlForGridDisplay.Created)))
			{
				UltraGridBase ultraGridBase = this.layout.Grid.ControlForGridDisplay as UltraGridBase;
				
				Rectangle bounds = (null != ultraGridBase) ? 
					Utilities.GetRectangleForZoomFactor( ultraGridBase.GridClientAreaRectangle, ultraGridBase, true ) :
					Utilities.GetRectangleForZoomFactor( this.layout.Grid.ControlForGridDisplay.ClientRectangle, ultraGridBase, true );

				// Only a print layout of an UltraGrid has a print manager to size columns from.
				bool printLayoutActuallyAutofits = this.layout.IsPrintLayout && this.layout.Grid is UltraGrid;

				if ( printLayoutActuallyAutofits )
				{
					// If the user set print parameters, fit the bands to that.
					PrintManager printManager = ((UltraGrid)this.layout.Grid).PrintManager;

					if (printManager != null)
					{
						int cFitBandsHorizontallyAcrossItsPages = printManager.LogicalPageLayoutInfoHolder.FitWidthToPages;

						if (cFitBandsHorizontallyAcrossItsPages > 0)
						{
							double cRequestedBandsOverallExtent = this.layout.BandsOverallExtent;

							Size pageBoundsSize = printManager.PhysicalPageMarginBoundsSize;

							double cAvailableBandExtentAcrossRequestedNumberOfPages = pageBoundsSize.Width * cFitBandsHorizontallyAcrossItsPages;

							// If the bands fit within the requested pages, the width is widened to
							// the pages' total so the extra space is distributed. For example, 2
							// pages of 700 give 1400.
							if ( cRequestedBandsOverallExtent <= (int) cAvailableBandExtentAcrossRequestedNumberOfPages )
							{
								// pump artificial BandsOverallExtent so that the additional space gets distributed
								bounds.Width = (int) cAvailableBandExtentAcrossRequestedNumberOfPages;
							}

							if (this.layout.AutoFitExtendLastColumn)
								bounds.Width = (int) cAvailableBandExtentAcrossRequestedNumberOfPages;
						}
					}
				}

				bool willScrollbarBeShown = false;

				if ( this.layout.IsPrintLayout == false )
				{
					for ( int i = 0; i < this.layout.RowScrollRegions.Count; i++ )
					{
						RowScrollRegion rowScrollRegion = this.layout.RowScrollRegions[i];
						if ( rowScrollRegion != null && rowScrollRegion.WillScrollbarBeShown( ScrollbarVisibility.Check ) )
							willScrollbarBeShown = true;
					}

					if ( this.layout.IsDisplayLayout )
					{
						DataAreaUIElement dataArea = this.layout.DataAreaElement;
						if ( dataArea != null )
							dataArea.haDDDDVerticalScrollbar = willScrollbarBeShown;
					}
				}

				if ( this.layout.Grid is UltraDropDownBase )
				{
					UltraDropDownBase ultraDropDownBase = (UltraDropDownBase)this.layout.Grid;
					int ddWidth = ultraDropDownBase.DropDownWidth;
					
					if ( !ultraDropDownBase.PreferredDropDownSize.IsEmpty )
						ddWidth = ultraDropDownBase.PreferredDropDownSize.Width;

					// Drop downs fit to their drop-down width, or to the preferred size when one
					// is set.
					if ( ddWidth > 0 )
						bounds.Width = ddWidth;
				}
				
				if ( ! bounds.IsEmpty )
				{
					// The layout might be null if we are in between layouts and printing or exporting.
					int scrollbarWidth = (null != this.layout)
						? this.layout.VerticalScrollBarWidthResolved
						: SystemInformation.VerticalScrollBarWidth;

					// The extent bands may use is the client right edge less the scrollbar and two
					// borders. For example, 500 - 17 - 2*1 = 481.
					int mandatedBandsOverallExtend = bounds.Right 
						- ( willScrollbarBeShown ? scrollbarWidth : 0 )
						- 2 * this.layout.GetBorderThickness( this.layout.BorderStyleResolved );

					if (mandatedBandsOverallExtend > 0)
					{
						// Fit each band inside the mandated extent.
						for ( int i = 0; i < this.layout.SortedBands.Count; i++ )
						{
							UltraGridBand band = this.layout.SortedBands[i];

							// Don't autofit the card bands.
							if ( !band.HiddenResolved && !band.CardView )
								band.FitColumnsToWidth( mandatedBandsOverallExtend );
						}
					}
				}
			}
		}

		internal bool HasFixedHeaders
		{
			get
			{
				return this.BandHasFixedHeaders(null);
			}
		}

		internal virtual bool BandHasFixedHeaders(UltraGridBand band)
		{
			// Card view on band zero, or an empty band list, means there are no fixed headers. The
			// band argument is not consulted here.
			if (this.layout.SortedBands.Count < 1 ||
				this.layout.SortedBands[ 0 ].CardView )
				return false;

			return true;
		}

		internal virtual bool IsMultiBandDisplay
		{
			get { return false; }
		}

		internal virtual bool IsOutlookGroupBy
		{
			get { return false; }
		}

		internal virtual bool HasMultiRowTiers
		{
			get { return false; }
		}

		/// <summary>
		/// Fills the passed in array with the fixed header bands.
		/// </summary>
		internal virtual void GetFixedHeaderBands(VisibleRowsCollection visibleRows, UltraGridBand[] headerBands, ref int headerBandCount)
		{
			headerBandCount = 0;

			if ( this.HasFixedHeaders && this.layout.SortedBands.Count > 0 )
			{
				headerBandCount = 1;

				headerBands[0] = this.layout.SortedBands[0];
			}
		}

		internal virtual int GetFixedHeaderHeight()
		{
			return this.GetFixedHeaderHeight( true );
		}

		internal virtual int GetFixedHeaderHeight( bool includeOverlappedBorders)
		{
			// While caching is enabled, the first computed value is reused. The
			// includeOverlappedBorders argument is then ignored on later calls.
			if ( this.FixedHeaderHeightCachingEnabled && this.cachedFixedHeaderHeight != -1 )
				return this.cachedFixedHeaderHeight;

			int cacheTheResult = 0;

			if (this.HasFixedHeaders)
			{
				BandsCollection bands = this.layout.SortedBands;

				if (null != bands)
					for (int i = 0; i < bands.Count; i++)
					{
						UltraGridBand band = bands[i];

						if (!band.Hidden &&  this.BandHasFixedHeaders(band))
						{
							int height = band.GetTotalHeaderHeight(includeOverlappedBorders);

							// With multi-row tiers the band headers sit side by side, so the
							// tallest counts. Otherwise they stack and add up. For example, 20 and
							// 30 give 30 versus 50.
							if (this.HasMultiRowTiers)
							{
								cacheTheResult = Math.Max(cacheTheResult, height);
							}
							else
							{
								cacheTheResult += height;
							}
						}

						// Single-band displays only ever take band zero's headers.
						if (!this.IsMultiBandDisplay)
							break;
					}
			}

			if ( this.FixedHeaderHeightCachingEnabled )
				this.cachedFixedHeaderHeight = cacheTheResult;

			return cacheTheResult;
		}

        /// <summary>
        /// Loads the last descendent row for the specified row.
        /// </summary>
        /// <param name="parentRow">The parent row.</param>
        /// <returns>A reference to the last descendent of the specified parent row.</returns>
		internal UltraGridRow GetLastDescendantRow( UltraGridRow parentRow )
		{
			UltraGridRow lastDescendantRow = null;

			if (parentRow != null && parentRow.IsExpanded)
			{
				for (int band = 0; band < this.Layout.SortedBands.Count; band++)
				{
					UltraGridBand childBand = this.Layout.SortedBands[band];

					if (!childBand.Hidden)
					{
						bool isGroupByRow = parentRow is UltraGridGroupByRow;
						if ((isGroupByRow && parentRow.Band == childBand) || (!isGroupByRow && parentRow.Band == childBand.ParentBand))
						{
							UltraGridRow lastChild = null;

							// get the last child row in the child band
							lastChild = parentRow.GetChild(ChildRow.Last, childBand, IncludeRowTypes.SpecialRows);

							if (lastChild != null)
							{
								UltraGridRow firstIneligibleForDescendant =
									lastChild.GetPrevVisibleRelative(false, false, true);

								if (firstIneligibleForDescendant != null)
								{
									// recurse through the descendant chain
									lastDescendantRow = this.GetLastDescendantRow(
										firstIneligibleForDescendant);

									// if there are no descendant's, fall back to the first
									// ineligible
									lastDescendantRow = lastDescendantRow == null
										? firstIneligibleForDescendant
										: lastDescendantRow;
								}
							}
						}
					}
				}
			}

			return lastDescendantRow;
		}
         
        /// <summary>
        /// Notifies the calc manager about the formulas of the calculated columns and summaries
        /// of the band whose calculations have been deferred.
        /// </summary>
        /// <param name="band"></param>
        internal static void OnAfterRowListCreated_ProcessBand( UltraGridBand band )
        {
            IUltraCalcManager calcManager = null != band.Layout ? band.Layout.CalcManager : null;
            if ( null == calcManager || band.Layout.CalcManagerNotificationsSuspended )
                return;

            // Loop thru the columns and sync with the calc manager.
            foreach ( UltraGridColumn column in band.Columns )
            {
                // Only deferred columns with a valid formula are reported.
                if ( null != column &&
                    null != column.CalcReference &&
                    column.CalcReference.RecalcDeferred &&
                    column.CalcReference.HasFormula &&
                    !column.CalcReference.HasFormulaSyntaxError )
                {
                    calcManager.RowsCollectionVisibilityChanged( column.CalcReference );
                }
            }
            // Go through the summaries and sync with the calc manager.
            foreach ( SummarySettings summary in band.Summaries )
            {
                if ( null != summary &&
                    null != summary.CalcReference &&
                    summary.CalcReference.RecalcDeferred &&
                    summary.CalcReference.HasFormula &&
                    !summary.CalcReference.HasFormulaSyntaxError )
                {
                    calcManager.RowsCollectionVisibilityChanged( summary.CalcReference );
                }
            }
        }

        /// <summary>
        /// Called after the row list has been rebuilt. If we've got a calc manager then
        /// we need to make sure that we notify it about the formulas contained in the calculated
        /// columns and summaries.
        /// </summary>
        /// <param name="rsr"></param>
        internal static void OnAfterRowListCreated( RowScrollRegion rsr )
        {
            VisibleRowsCollection visibleRows = null != rsr ? rsr.VisibleRows : null;
            if ( null != visibleRows
                && null != rsr.Layout
                && !rsr.inGetMaxScrollPosition
                && !rsr.Layout.CalcManagerNotificationsSuspended
                )
            {
                IUltraCalcManager calcManager = rsr.Layout.CalcManager;
                if ( null != calcManager )
                {
                    // If the sorted columns are being processed, don't bother with 
                    // visibility. It will get synced later.
                    foreach ( UltraGridBand band in rsr.Layout.SortedBands )
                    {
                        // During sorted-column processing the calc manager is not told. Visibility
                        // is synced later.
                        if ( null != band.InternalSortedColumns && band.InternalSortedColumns.inProcessingNewSortedColumns )
                            return;
                    }

                    // One flag per band, so each band notifies the calc manager once, whatever the
                    // number of its visible rows.
                    bool[] processedBands = new bool[ rsr.Layout.SortedBands.Count ];

                    // Enumerate the visible rows and process each band only once.
                    foreach ( VisibleRow visibleRow in visibleRows )
                    {
                        UltraGridRow row = visibleRow.Row;
                        UltraGridBand rowBand = null != row ? row.Band : null;
                        int bandIndex = null != rowBand ? rowBand.Index : -1;

                        if ( bandIndex >= 0 && bandIndex < processedBands.Length && !processedBands[bandIndex] && null != rowBand.Columns )
                        {
                            OnAfterRowListCreated_ProcessBand( rowBand );
                            processedBands[bandIndex] = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recreates the list of rows.
        /// </summary>
        internal virtual void RecreateRowList(RowScrollRegion rsr, bool syncWithCalcManager = true)
		{
			// Re-entrance protection.
			if ( rsr.isInRecreateRowList )
				return;

			try
			{
				rsr.isInRecreateRowList = true;

                // Caching begun here is always ended in finally, paired with this Begin.
                if ( null != this.layout )
                    this.layout.BeginCaching();

                rsr.VisibleRows.InternalClear();

				// We need to get the last non-visible item at or above the current start row
				UltraGridRow rsrFirstRow = rsr.FirstRow;
				UltraGridRow firstVisible = rsrFirstRow;

				// Walks up from the first row to an ancestor that can start the list. It stops at
				// a root row, at a visible expanded row in a multiband display, or under a
				// group-by row.
				while (firstVisible != null)
				{
					UltraGridRow parentRow = firstVisible.ParentRow;

					if ( parentRow == null )
						break;

					bool hiddenResolved = firstVisible.HiddenResolved;
                    
					if ((this.IsMultiBandDisplay && !hiddenResolved &&
						firstVisible.AllAncestorsExpanded &&
						(!this.HasMultiRowTiers || parentRow == null || firstVisible.HasPrevSibling(false, true, IncludeRowTypes.SpecialRows) || firstVisible.HasSiblingInPrevSiblingBand(true))) ||
						(parentRow is UltraGridGroupByRow))
					{
						break;	// found a visible row at or above
					}

					firstVisible = parentRow;
				}

				if ( firstVisible != null )
				{
					if (!firstVisible.HiddenResolved)
						rsr.SetFirstRow(firstVisible);

					// now loop through and fill the list using the firstRow as the point at which
					// we will start adding rows from
					VisibleRowFetchRowContext context = new VisibleRowFetchRowContext(rsr);
					context.beginAtRow = firstVisible;

					if ( this.Using_CreateRowsList_FixedRowsFeature )
						this.CreateRowsList_FixedRowsFeature( ref context, null, null );
					else
						this.AddSiblingRows( ref context, null, null );
				}

				// Callers that notify the calc manager themselves can skip this step.
				if ( syncWithCalcManager )
					OnAfterRowListCreated( rsr );
			}
			finally
			{
				rsr.isInRecreateRowList = false;

                if ( null != this.layout )
                    this.layout.EndCaching();
			}
		}
        
        /// <summary>
        /// Verifies the existing rows.
        /// </summary>
        internal virtual void VerifyRowList(RowScrollRegion rsr, bool syncWithCalcManager = true)
        {
            // Views with fixed rows always rebuild instead of patching the list.
            if ( this.SupportsFixedRows)
            {
                this.RecreateRowList(rsr, syncWithCalcManager);
                return;
            }

			VisibleRowFetchRowContext context =
				new VisibleRowFetchRowContext(rsr );

			if ( !this.VerifyExistingRows(ref context) )
				return;

			this.AdjustListToFillRegion( ref context );
        }

		/// <summary>
		/// Calculates the combined extent of the group by connectors.
		/// </summary>
		/// <returns></returns>
		internal int CalcGroupByConnectorsExtent( UltraGridBand band )
		{
			int extent = this.CalculateGroupByIndent( band );

			if ( 0 < extent )
			{
				// Add pre-row area width
				extent += band.PreRowAreaExtent;

				// Subtract the parent bands pre-row area width
				// that is already built into CalculateGroupByIndent
				if ( null != band.ParentBand )
					extent -= band.ParentBand.PreRowAreaExtent;
			}

			return extent;
		}

		/// <summary>
		/// Computes the indent to use for a group row
		/// </summary>
		/// <returns>the indent to use</returns>
		internal int CalculateGroupByIndent( UltraGridBand band)
		{
			int indent = 0;
			
			if ( band.HasGroupBySortColumns )
			{
				// The indent is one step per group-by level. For example, LastGroupByColIndex 1
				// with 15 pixels per step gives 30.
				indent = (1 + band.SortedColumns.LastGroupByColIndex)
						 * band.IndentationGroupByRowResolved;

				if ( 0 < band.PreRowAreaExtent )
				{
					bool		showExpansionIndicator = true;
					ShowExpansionIndicator stateOfShowExpansionIndicator;
		
					// Then determine the expansion indicator visibility
					//
					stateOfShowExpansionIndicator = band.ExpansionIndicatorResolved;
		
					switch ( stateOfShowExpansionIndicator )
					{
						case ShowExpansionIndicator.Never:
							showExpansionIndicator = false;
							break;

						case ShowExpansionIndicator.Default:
							showExpansionIndicator = this.IsMultiBandDisplay;
							break;
					}

					// Shifts the indent left by half the difference between the row selector and
					// indicator widths, centring the indicator.
					if ( showExpansionIndicator )
						indent -= band.PreRowSelectorWidth / 2  - 
							band.ExpansionIndicatorWidth / 2;
				}

				if ( null != band.ParentBand )
					indent += band.ParentBand.PreRowAreaExtent;
			}

			return indent;
		}

		#region Committed

		#region AddBandHeaders

		protected bool AddBandHeaders( ColScrollRegion csr, UltraGridBand band )
		{
			if ( band.HiddenResolved )
				return false;

			bool addedHeaders = false;

			int position = csr.Position;
			int origin;
			int maxExtent = csr.Extent;

			// If this is the last row scroll region's colscroll region, then also adjust
			// for the vertical scrollbar.
			int vscrollbarWidth = null != this.layout ?
				this.layout.VerticalScrollBarWidthResolved :
				SystemInformation.VerticalScrollBarWidth;

			if ( csr.IsLastVisibleRegion )
			{
				RowScrollRegionsCollection rowScrollRegions = 
					null != this.Layout ? 
					this.Layout.RowScrollRegions : null;

				bool willVScrollbarBeShown = null != rowScrollRegions && rowScrollRegions.Count > 0;

				// The vertical scrollbar space is removed only when every row scroll region will
				// show a scrollbar.
				for ( int i = 0; willVScrollbarBeShown && i < rowScrollRegions.Count; i++ )
				{
					if ( ! rowScrollRegions[i].WillScrollbarBeShown( ) )
						willVScrollbarBeShown = false;
				}

				if ( willVScrollbarBeShown )
					maxExtent -= vscrollbarWidth;
			}

			if ( band.HiddenResolved )
				return addedHeaders;

			bool usingFixedHeaders = band.UseFixedHeadersResolved( csr );

			if ( ! usingFixedHeaders && ! band.UseRowLayoutResolved )
			{
				int delta;

				if ( csr.IsExclusive )
					origin = csr.GetBandOrigin( band );
				else
					origin = band.GetOrigin( BandOrigin.RowSelector );

				foreach ( HeaderBase header in band.OrderedHeaders )
				{
					if ( ! header.Hidden )
					{
						// Exclusive regions show only their own headers, and shared regions skip
						// headers that belong to any exclusive region.
						if ( csr.IsExclusive && header.ExclusiveColScrollRegion != csr.ExclusiveColScrollRegion ||
							! csr.IsExclusive && header.ExclusiveColScrollRegion != null )
							continue;

						// once we're past the end of the colscrollregion break out
						if ( origin > position + maxExtent )
							break;

						delta = GetHeaderExtent_AutoFitExtendLastColumn_NonRowLayout( header );

						// Headers that only partly reach into the region are still added.
						if ( origin + delta >= position )
						{
							csr.VisibleHeaders.AddVisibleHeaderFromCache( header, origin );

							addedHeaders = true;
						}

						origin += delta;
					}
				}

				return addedHeaders;
			}

			// Using fixed headers, row layout or both.

			bool allowUseOfHorizontalView = this.HasMultiRowTiers;

			if (allowUseOfHorizontalView && usingFixedHeaders)
			{
				int headerExtent;

				int x = csr.Position ;

				UltraGridBand.GetBandOriginExtent_HorizontalViewStyle(band, csr, ref x, out origin, out headerExtent );
			}
			else
				origin = band.GetOrigin(BandOrigin.RowSelector);

			int headerOrigin = origin;

			if ( band.UseRowLayoutResolved )
			{
				HeadersCollection layoutHeaders = band.LayoutOrderedVisibleColumnHeadersVertical;

				if ( null != layoutHeaders )
				{
					int originDelta = band.GetFixedHeaders_OriginDelta( csr );
					int bandOrigin = origin + originDelta - position;

					foreach ( HeaderBase header in layoutHeaders )
					{
						int headerStart = bandOrigin + header.Origin;

						// Non-fixed headers scroll, so the region position is subtracted from
						// them. Fixed ones keep their place.
						if ( usingFixedHeaders && ! band.IsHeaderFixed( csr, header ) )
							headerStart -= position;

						int headerEnd = headerStart + header.Extent;

						// With AutoFitAllColumns every header is added regardless of visibility.
						if ( headerEnd > 0 && headerEnd > bandOrigin && headerStart < maxExtent || band.Layout.AutoFitAllColumns )
						{
							csr.VisibleHeaders.AddVisibleHeaderFromCache( header, headerStart );

							addedHeaders = true;
						}
					}
				}

				return addedHeaders;
			}

			// Flow each header belonging to the band
			foreach ( HeaderBase header in band.OrderedHeaders )
			{
				if ( header.Hidden )
					continue;

				bool isHeaderFixed = band.IsHeaderFixed( csr, header );

				if (isHeaderFixed)
				{
					if ( header.FixOnRightResolved )
					{
						int delta = GetHeaderExtent_AutoFitExtendLastColumn_NonRowLayout( header );

						csr.VisibleHeaders.AddVisibleHeaderFromCache( header, origin );

						addedHeaders = true;

						origin += delta;
					}
					else
					{
						// If the header doesn't fit inside the region then
						// leave it out and break out
						if (origin - position + band.GetFixedHeaders_OriginDelta( csr ) > maxExtent )
							break;
					
						csr.VisibleHeaders.AddVisibleHeaderFromCache( header, origin );

						addedHeaders = true;

						int delta = GetHeaderExtent_AutoFitExtendLastColumn_NonRowLayout( header );

						origin += delta;

						headerOrigin = origin;
					}
				}
				else
				{
					int delta = GetHeaderExtent_AutoFitExtendLastColumn_NonRowLayout( header );

					// We need to draw headers which are overlapped by fixed headers.
					if ( origin - position <= maxExtent
						&& origin - position + delta > headerOrigin - position + band.GetFixedHeaders_OriginDelta( csr ) )
					{
						csr.VisibleHeaders.AddVisibleHeaderFromCache( header, origin );

						addedHeaders = true;
					}

					origin += delta;
				}
			}

			return addedHeaders;
		}

		#endregion // AddBandHeaders

		#region GetHeaderExtent_AutoFitExtendLastColumn_NonRowLayout

		private static int GetHeaderExtent_AutoFitExtendLastColumn_NonRowLayout( HeaderBase header )
		{
			int ret = header.Extent;

			ColumnHeader ch = header as ColumnHeader;
			if ( null != ch )
				ret += ch.Column.AutoFitExtendLastColumn_WidthDelta;

			return ret;
		}

		#endregion // GetHeaderExtent_AutoFitExtendLastColumn_NonRowLayout

		#region AdjustBandOrigin

		internal virtual void AdjustBandOrigin( UltraGridBand band, UltraGridBand priorBand, ref int origin )
		{
			origin = 0;
		}

		#endregion // AdjustBandOrigin

		#region AdjustDescendantBandOrigins

		internal virtual void AdjustDescendantBandOrigins( UltraGridBand band, int adjustment )
		{
			// Do nothing. This is a hook derived view styles can override.
		}

		#endregion // AdjustDescendantBandOrigins

		#region AdjustExclusiveMetrics

		internal virtual void AdjustExclusiveMetrics( ColScrollRegion csr, HeaderBase header, HeaderBase priorHeader )
		{
			int origin = 0;

			if ( null != priorHeader )
				origin = priorHeader.Extent + priorHeader.Origin;

			this.SetExclusiveMetrics( header, origin );
		}

		internal virtual void SetExclusiveMetrics( HeaderBase header, int origin )
		{
			// A first header in an exclusive region starts after the band's pre-row area.
			if ( null != header.ExclusiveColScrollRegion && header.FirstItem )
				origin += header.Band.PreRowAreaExtent;

			header.SetOrigin( origin );
		}

		#endregion // AdjustExclusiveMetrics

		#region IsFirstRow

		internal virtual bool IsFirstRow( VisibleRow visibleRow )
		{
			return null == visibleRow.Row.ParentRow && ! visibleRow.Row.HasPrevSibling( false, IncludeRowTypes.SpecialRows );
		}

		#endregion // IsFirstRow

		#region OnScrollTop

		private void OnScrollTop( ref ScrollRowsContext scrollContext )
		{
			VisibleRowsCollection rows = scrollContext.VisibleRows;

			// if the region already starts on the first row there is
			// nothing do so just return
			if ( rows.Count > 0 && rows[0].IsAbsoluteFirstRow )
				return;

			// get the FirstVisibleRow from the layout and
			// use it to recreate the row list
			UltraGridRow newFirstRow = null;

			if ( null != this.Layout )
				newFirstRow = this.Layout.Rows.GetFirstVisibleRow();

			// reset the scroll position and recreate the row list
			scrollContext.rowScrollRegion.SetFirstRow( newFirstRow );

			this.RecreateRowList(scrollContext.rowScrollRegion);

			scrollContext.invalidate = true;
			scrollContext.scrollDelta = 0;
		}

		#endregion // OnScrollTop

		#region OnScrollBottom

		private void OnScrollBottom( ref ScrollRowsContext scrollContext )
		{
			// before even bothing to add any rows, check to see if we can scroll more from where
			// we are currently to the end. If not just return.
			VisibleRow topVisibleRow = scrollContext.VisibleRows[ 0 ];
			UltraGridBand topHeaderBand = topVisibleRow != null && topVisibleRow.HasHeader ? topVisibleRow.Band : null;

			if ( ! scrollContext.forceScroll && ! this.CanScrollDownMore( ref scrollContext, topHeaderBand ) )
				return;
				
			// get the last row
			UltraGridRow lastRow = this.LastRow;

			// if it's null there no are no visible rows, so just return
			if ( null == lastRow )
				return;

			scrollContext.rowScrollRegion.ClearVisibleRows( );

			// fill the visible row list starting at the last row and going backwards
			VisibleRowFetchRowContext context =
				new VisibleRowFetchRowContext(scrollContext.rowScrollRegion, true );
			context.beginAtRow = lastRow;

			this.AddSiblingRows( ref context, null, null );

			VisibleRowsCollection rows = scrollContext.VisibleRows;
			if ( rows.Count >= 1 )
			{
                // Now that we have the rows added backwards, process them forward
                this.VerifyRowList( scrollContext.rowScrollRegion, true );

                // Save the invalid rect so it can be restored after scrolling.
                Rectangle oldInvalidRect = scrollContext.invalidRect;

                // EndScroll as the last type makes OnScrollDown reset pixel scrolling instead of
                // continuing it.
                scrollContext.rowScrollRegion.lastScrollType = ScrollEventType.EndScroll;
                this.OnScrollUp(ref scrollContext);
                this.OnScrollDown(ref scrollContext);

				// Now get the top row and use it to scroll down until the top row stops
				// changing.
				VisibleRow prevTopRow = rows[ rows.Count - 1];
				// Scrolls down repeatedly until the last row keeps the same row and top between
				// two passes. This lands exactly at the bottom.
				while ( rows.Count > 1 )
				{
					int prevVal = prevTopRow.GetTop();

					scrollContext.rowScrollRegion.lastScrollType = ScrollEventType.EndScroll;

					this.OnScrollDown( ref scrollContext );

					// if this row didn't move stop looping
					//
					if ( ( prevTopRow == rows[rows.Count - 1] ||
						prevTopRow != null && rows[rows.Count - 1] != null &&
						prevTopRow.Row == rows[rows.Count - 1].Row ) &&
						prevTopRow.GetTop() == prevVal )
						break;

					prevTopRow = rows[rows.Count - 1];
				}

				scrollContext.rowScrollRegion.lastScrollType = ScrollEventType.EndScroll;

                // Restore the original invalidRect value
                scrollContext.invalidRect = oldInvalidRect;

				scrollContext.rowScrollRegion.SetFirstRow( rows[0].Row );
			}

			scrollContext.invalidate = true;
			scrollContext.scrollDelta = 0;
		}
		#endregion //OnScrollBottom

		#region CanScrollDownMore

		// called to determine whether the user can scroll down more rows
		//
		protected bool CanScrollDownMore( ref ScrollRowsContext scrollContext, UltraGridBand oldTopHeaderBand )
		{
			int temp = 0;

			return this.CanScrollDownMore( ref scrollContext, oldTopHeaderBand, ref temp );
		}
		
		protected bool CanScrollDownMore( ref ScrollRowsContext scrollContext, UltraGridBand oldTopHeaderBand, ref int newTopRowCutoff )
		{
			VisibleRowsCollection visibleRows = scrollContext.VisibleRows;

			// need at least one row!
			//
			if (visibleRows.Count < 1)
				return false;

			if ( null != this.Layout && ScrollBounds.ScrollToLastItem == this.Layout.ScrollBoundsResolved )
			{
				// If the first row is at the max scroll position, then can't scroll down more.
				// 
				UltraGridRow firstRow = visibleRows[ 0 ].Row;			
					
				if ( null != firstRow && null != scrollContext.rowScrollRegion
					&& firstRow.ScrollPosition >= scrollContext.rowScrollRegion.GetMaxScrollPosition( ) )
					return false;
			}

			return true;
		}
		#endregion //CanScrollDownMore

		#region LastRow
		internal virtual UltraGridRow LastRow
		{
			get
			{
				UltraGridRow lastRow = null;
				UltraGridBase grid = this.Layout.Grid;

				if (grid == null) 
					throw new InvalidOperationException(Infragistics.Shared.SR.GetString("LE_InvalidOperationException_302"));

				UltraGridRow checkLastRow = grid.GetRow(ChildRow.Last);	// overall last row
				if (null != checkLastRow)
					lastRow = checkLastRow.GetPrevVisibleRelative();

				return lastRow;
			}
		}
		#endregion // LastRow
		
		#region IsLastRow

		internal virtual bool IsLastRow( UltraGridRow row )
		{
			return ! row.HasNextSibling( false, IncludeRowTypes.SpecialRows );
		}

		#endregion // IsLastRow
		
		#region SupportsGroupByRows
		/// <summary>
		/// Indicates whether or not the ViewStyle supports break rows
		/// </summary>
		internal virtual bool SupportsGroupByRows
		{
			get { return false; }
		}
		#endregion SupportsGroupByRows

		#region SupportsFixedRows

		internal virtual bool SupportsFixedRows
		{
			get { return true; }
		}

		#endregion // SupportsFixedRows

		#region ShouldApplySpecialRowFiltersCode

		internal bool ShouldApplySpecialRowFiltersCode( )
		{
			// If not multiband display and row filter mode is all rows in band then
			// don't bother doing any special row filter stuff.
			// 
			if ( ! this.IsMultiBandDisplay )
			{
				UltraGridLayout gridLayout = this.layout;
				UltraGridBand bandZero = null != gridLayout ? gridLayout.BandZero : null;
				if ( null != bandZero && RowFilterMode.AllRowsInBand == bandZero.RowFilterModeResolved )
					return false;
			}

			return true;
		}

		#endregion // ShouldApplySpecialRowFiltersCode

		#region Row Insertion Helpers

		#region EndOfRegion

		protected bool EndOfRegion( ref VisibleRowFetchRowContext context )
		{
			if ( null == context.lastRowInserted || context.VisibleRows.Count < 2 )
				return false;

			// A single visible hidden row under the special filter mode must still be inserted
			// rather than ending the region.
			if ( ShouldApplySpecialRowFiltersCode( ) )
			{
				// If only 1 row is visible and it's The Hidden Row Then insert it
				if (1 == context.VisibleRows.Count
					&& context.VisibleRows[0].Row.HiddenInternal)
					return false;
			}

			// if we are limiting tiers we first test if we've already added
			// enough. setting the maxTiersToAdd property to 0 tells us to
			// keep going until we've filled the region
			//
			if (context.maxTiersToAdd > 0)
			{
				// if the tree has gone to another tier, update the tier
				// change count
				//
				if (context.lastTierAdded != context.lastRowInserted.Tier)
				{
					context.lastTierAdded = context.lastRowInserted.Tier;
					context.tiersAdded++;
				}

				// if we have added enough tiers, return the EndOfRegion condition
				//
				if (context.tiersAdded >= context.maxTiersToAdd)
				{
					// With multi-row tiers, a tier ends only at a row that starts a new tier
					// position.
					return !this.HasMultiRowTiers
						|| null == context.lastRowInserted.ParentVisibleRow
						|| context.lastRowInserted.Row.HasPrevSibling( false, IncludeRowTypes.SpecialRows )
						|| context.lastRowInserted.Row.HasSiblingInPrevSiblingBand( true );
				}
			}
            		
			if ( context.fetchBackward )
			{
				// Check whether this row is at the top of the region. When there are fixed
				// headers take their height into account.
				bool beforeTopOfRegion = HasFixedHeaders ? context.lastRowInserted.OrigTop <= GetFixedHeaderHeight() + context.rowScrollRegion.ScrollOffset :
						context.lastRowInserted.OrigTop <= context.rowScrollRegion.ScrollOffset;

				if ( !beforeTopOfRegion)
					return false;

				return !this.HasMultiRowTiers 
					|| null == context.lastRowInserted.ParentVisibleRow
				    || context.lastRowInserted.Row.HasPrevSibling( false, IncludeRowTypes.SpecialRows )
					|| context.lastRowInserted.Row.HasSiblingInPrevSiblingBand( true );
				
			}

			// Forward filling ends when the last row starts below the region height.
			return context.lastRowInserted.OrigTop > context.regionHeight;
		}

		#endregion // EndOfRegion

		#region InsertRow

		protected bool InsertRow( ref VisibleRowFetchRowContext context, VisibleRow visibleRow,
			bool insertDescendantRows )
		{
			bool modified = false;

            // We need to store whether begin at row was null prior to inserting
            // since that could set context.beginAtRow to null
            //
            bool beginAtRowWasNull = context.beginAtRow == null;

			bool isVisible = visibleRow.Row.HiddenResolved == false;

			if ( !isVisible && this.ShouldApplySpecialRowFiltersCode( ) && visibleRow.Band.ShouldAddFilteredOutCard( this, visibleRow.Row ) )
				isVisible = true;

			if ( this.EndOfRegion( ref context ) || ! isVisible )
				return false;

			if (!context.fetchBackward)
			{
				if (beginAtRowWasNull)
				{
					context.VisibleRows.InternalInsert( visibleRow, context.insertBefore );

					modified = true;
				}
			}
				
			if (beginAtRowWasNull && context.fetchBackward == false)
			{
				// set the position and tier
				//
				this.OrientVisibleRowForward( ref context, visibleRow );
				
				context.lastRowInserted = visibleRow;
			}
				
			// Check to see if we should insert all the descendant rows if the parent is expanded
			if (insertDescendantRows && visibleRow.Row.Expanded && !this.EndOfRegion(ref context))
			{
				modified = this.AddAllDescendants( ref context, visibleRow ) || modified;
			}

            // In the fetch backward case orient the row after
            // descendants have been added
            //
            if ( context.fetchBackward )
            {
				// Rows reached only to locate beginAtRow are not inserted again.
				if (!beginAtRowWasNull || this.EndOfRegion(ref context))
					return modified;

                this.OrientVisibleRowBackward(ref context, visibleRow);
					
				context.lastRowInserted = visibleRow;

                // Now insert the row
                context.VisibleRows.InternalInsert(visibleRow, context.insertBefore );

                modified = true;

				// Reset the previous row to the row inserted.
				context.insertBefore = visibleRow;
            }
			
			return modified;
		}

		#endregion // InsertRow

		#region AddAllDescendants

		protected bool AddAllDescendants(ref VisibleRowFetchRowContext context, VisibleRow parentVisibleRow)
		{
			if ( !parentVisibleRow.Row.Expanded || parentVisibleRow.Row.IsCard )
				return false;

			if ( parentVisibleRow.Row is UltraGridGroupByRow )
				return this.AddChildRows( ref context, parentVisibleRow, null );

			if ( ! this.IsMultiBandDisplay )
				return false;

			bool modified = false;

			BandsCollection bands = layout.SortedBands;
			int index, last, increment;

			// Process the bands in reverse order if we are fetching backwards
			//
			if (context.fetchBackward)
			{
				index = bands.Count - 1;
				last = 0;
				increment = -1;
			}
			else
			{
				index = 0;
				last = bands.Count - 1;
				increment = 1;
			}

			// The bands are walked in reverse when fetching backward, so child islands are added
			// bottom up.
			for (int j = index; increment < 0 ? j >= last : j <= last; j += increment)
			{
				UltraGridBand band = bands[j];

				if (band.HiddenResolved == true)
					continue;

				// only add child rows if the child band is intimately
				// related to the parent band
				//
				if (band.ParentBand == parentVisibleRow.Band)
				{
					if (context.beginAtRow != null)
					{
						// verify that we are beginning to add rows in this child band
						// or one of its descendants
						bool redundantAdd = false;

						// While seeking the start row, only the child band that holds it, or an
						// ancestor of its band, is descended into.
						UltraGridBand checkBand = context.beginAtRow.Band;

						while (checkBand != null)
						{
							if (checkBand == band)
							{
								redundantAdd = true;
								break;
							}

							checkBand = checkBand.ParentBand;
						}

						if (redundantAdd == false)
							continue;
					}

					modified = this.AddChildRows(ref context, parentVisibleRow, band) || modified;
				}
			}
			return modified;
		}

		#endregion // AddAllDescendants

		#region AddChildRows

		protected virtual bool AddChildRows( ref VisibleRowFetchRowContext context, VisibleRow parentVisibleRow, UltraGridBand childBand)
		{
			// Fetching backward starts from the last child.
			UltraGridRow firstRow = parentVisibleRow.Row.GetChild( context.fetchBackward ? ChildRow.Last : ChildRow.First, childBand, IncludeRowTypes.SpecialRows );
			
			// If the first row of the band is not visible, move to the first visible one.
			// 
			if ( null != firstRow && firstRow.HiddenResolved )
				firstRow = context.fetchBackward ? firstRow.ParentCollection.GetPrevVisibleRow( firstRow ) : firstRow.ParentCollection.GetNextVisibleRow( firstRow );

			bool modified = false;
			if (firstRow != null)
			{
				// call the row adding helper with the first row.
				// 
				modified = this.AddSiblingRows(ref context, parentVisibleRow, firstRow);
			}
			
			return modified;
		}

		#endregion // AddChildRows

		#region AddSiblingRows

		protected bool AddSiblingRows( ref VisibleRowFetchRowContext context, VisibleRow parentVisibleRow, UltraGridRow firstSibling )
		{
			VisibleRow newVisibleRow = null;

			RowsCollection siblingContainer = 
				null != firstSibling ? firstSibling.ParentCollection : this.layout.Rows;
				
			bool modified = false;
			bool beginAtRowIsSibling = false;
			bool insertDescendants = true;

			if (EndOfRegion(ref context))
				return false;

			// optimization: If the context's row is a sibling with
			// this one, start at this one.
			//
			if (context.beginAtRow != null)
			{
				// The start row is among these siblings, so iteration begins there and the
				// preallocated visible row is reused.
				if (context.beginAtRow.ParentCollection == siblingContainer)
				{
					firstSibling = context.beginAtRow;
					context.beginAtRow = null;
					newVisibleRow = context.beginAtVisibleRow;

					// Re-initialize the visible row prior to use.
					//
					if ( newVisibleRow != null )
						newVisibleRow.Initialize( newVisibleRow.ParentVisibleRow, newVisibleRow.Row );

					if (context.fetchBackward)
						insertDescendants = false;
				}
				else
				{	
					UltraGridRow ctxRow = context.beginAtRow.ParentRow;
					VisibleRow ctxVisibleRow = context.beginAtVisibleRow;

					if (ctxVisibleRow != null)
						newVisibleRow = ctxVisibleRow.ParentVisibleRow;

					// recurse upwards to try to match the rows
					//
					while ( null != ctxRow )
					{
						if (ctxRow.ParentCollection == siblingContainer)
						{
							firstSibling = ctxRow;

							if (context.fetchBackward )
								beginAtRowIsSibling = true;

							break;
						}

						ctxRow = ctxRow.ParentRow;

						if ( null != newVisibleRow )
							newVisibleRow = newVisibleRow.ParentVisibleRow;
					} // end of while
				}
			}

			if (firstSibling == null)
				return false;
			
			if (newVisibleRow == null)
			{
				newVisibleRow = context.VisibleRows.VisibleRowFromCache;
				newVisibleRow.Initialize( parentVisibleRow, firstSibling );
			}

			// A visible row that was not inserted is disposed so it does not leak from the cache.
			if (InsertRow(ref context, newVisibleRow, insertDescendants) == false)
			{
				if ( null != newVisibleRow )
					newVisibleRow.Dispose( );

				return false;
			}

			if (EndOfRegion(ref context))
				return true;

			modified = true;

			if (beginAtRowIsSibling)
			{
				if ( this.InsertRow(ref context, newVisibleRow, false) == false)
					return modified;
			}

			// if the first sibling is a card, stop fetching.
			//
			if ( firstSibling.IsCard )
				return true;

			UltraGridRow nextRow = firstSibling;

			bool applySpecialRowFiltersCode = this.ShouldApplySpecialRowFiltersCode( );
		    UltraGridBase grid = null != this.Layout ? this.Layout.Grid : null;

			while ( ! this.EndOfRegion( ref context ) )
			{
                if ( null != grid && grid.DataSource == null )
                    break;

				UltraGridRow tempRow = context.fetchBackward ? nextRow.ParentCollection.GetPrevVisibleRow( nextRow ) : nextRow.ParentCollection.GetNextVisibleRow( nextRow );
                
				// Prevent infinite recursion. Do not proceed if the first row of the
				// collection is the same as nextRow.
				// 
				if ( applySpecialRowFiltersCode && null == tempRow && nextRow.ParentCollection.VisibleRowCount == 0 )
				{
					// When a collection has no visible rows under the special filter mode, its
					// first row is used once. It is never the row just processed, which would loop
					// forever.
					tempRow = nextRow.ParentCollection.Count > 0 ? nextRow.ParentCollection[0] : null;
					if ( nextRow == tempRow )
						tempRow = null;
				}

				nextRow = tempRow;

				if (nextRow == null)
					break;

				if ( ! nextRow.HiddenResolved )
				{
					newVisibleRow = context.VisibleRows.VisibleRowFromCache;
					newVisibleRow.Initialize( parentVisibleRow, nextRow );

					if ( ! InsertRow(ref context, newVisibleRow, true) )
						return false;
				}
			}

			return modified;
		}
		#endregion // AddSiblingRows
		#endregion // Row Insertion Helpers

		#region Row Orientation

		protected virtual ViewStyleSpecialFlags CalculateRowSpecialFlags( VisibleRow visibleRow, VisibleRow lastVisibleRow )
		{
			ViewStyleSpecialFlags flags = 0;

			UIElementBorderStyle borderStyle = visibleRow.Band.BorderStyleRowResolved;

			if ( visibleRow.Band.Layout.CanMergeAdjacentBorders( borderStyle ) )
			{
				if ( visibleRow.HasHeader ||
					visibleRow.GetTop( ) <= this.GetFixedHeaderHeight( ) && visibleRow.Band.GetTotalHeaderHeight( ) > 0 )
				{
					// Borders merge with the header above, so the row's top border is dropped.
					flags |= ViewStyleSpecialFlags.SkipTopBorder;
				}
				else if ( null != lastVisibleRow
					&& lastVisibleRow.Row.ParentCollection == visibleRow.Row.ParentCollection
					&& lastVisibleRow.PostRowSpacing == 0
					&& lastVisibleRow.Row.RowSpacingAfterResolvedBase == 0
					&& visibleRow.Row.RowSpacingBeforeResolvedBase == 0 )
				{
					// Adjacent rows in the same collection with no spacing between them share a
					// border.
					flags |= ViewStyleSpecialFlags.SkipTopBorder;
				}
			}

			visibleRow.SpecialFlags = flags;

			return flags;
		}

		protected static void SetNextCrossBandSibling( ref VisibleRowFetchRowContext context, VisibleRow visibleRow )
		{
			if ( null == context.lastRowInserted )
				return;

			int level = visibleRow.Band.HierarchicalLevel;

			for ( VisibleRow vr = context.lastRowInserted; null != vr; vr = vr.ParentVisibleRow )
			{
				if ( vr.Band.HierarchicalLevel <= level )
					break;
			}
		}

		protected virtual void OrientVisibleRowForward( ref VisibleRowFetchRowContext context, VisibleRow visibleRow )
		{
			visibleRow.PostRowSpacing = 0;

			if ( null == context.lastRowInserted )
			{
				visibleRow.Tier = 0;

				// Bottom fixed rows are not offset by the fixed header height.
				int top = ! context.isBottomFixedRowsContext ? this.GetFixedHeaderHeight( ) : 0;
				visibleRow.SetTop( top + context.rowScrollRegion.scrollOffset );

				this.SetHasHeaderHelper( ref context, visibleRow, ! this.BandHasFixedHeaders( visibleRow.Band ) );

				visibleRow.SpecialFlags = this.CalculateRowSpecialFlags( visibleRow, context.lastRowInserted );
				return;
			}

			visibleRow.Tier = context.lastRowInserted.Tier + 1;
			visibleRow.SetTop( context.lastRowInserted.GetTop( ) + context.lastRowInserted.GetTotalHeight( ) );

			bool hasHeader = ! this.BandHasFixedHeaders( visibleRow.Band )
				&& ! visibleRow.Row.HasPrevSibling( false, IncludeRowTypes.SpecialRows );

			this.SetHasHeaderHelper( ref context, visibleRow, hasHeader );

			visibleRow.SpecialFlags = this.CalculateRowSpecialFlags( visibleRow, context.lastRowInserted );

			SetNextCrossBandSibling( ref context, visibleRow );
		}

		protected virtual void OrientVisibleRowBackward( ref VisibleRowFetchRowContext context, VisibleRow visibleRow )
		{
			visibleRow.PostRowSpacing = 0;

			if ( null == context.lastRowInserted )
			{
				// Backward fetching decrements the tier per row. Starting at 5000 keeps tiers
				// positive and still ordered for any list that fits a region.
				visibleRow.Tier = 5000;
				visibleRow.SetTop( context.regionHeight - visibleRow.GetTotalHeight( ) );

				// A row that would start inside the header area is pushed down below the fixed
				// headers plus the scroll offset, so it is not drawn under them.
				if ( visibleRow.Band.GetTotalHeaderHeight( ) >= visibleRow.GetTop( ) + context.rowScrollRegion.ScrollOffset
					|| this.GetFixedHeaderHeight( ) >= visibleRow.GetTop( ) + context.rowScrollRegion.ScrollOffset )
					visibleRow.SetTop( this.GetFixedHeaderHeight( ) + context.rowScrollRegion.ScrollOffset );

				this.SetHasHeaderHelper( ref context, visibleRow, ! this.BandHasFixedHeaders( visibleRow.Band ) );
				return;
			}

			visibleRow.Tier = context.lastRowInserted.Tier - 1;
			visibleRow.SetTop( context.lastRowInserted.GetTop( ) - visibleRow.GetTotalHeight( ) );

			if ( visibleRow.Band.GetTotalHeaderHeight( ) >= visibleRow.GetTop( ) + context.rowScrollRegion.ScrollOffset
				|| this.GetFixedHeaderHeight( ) >= visibleRow.GetTop( ) + context.rowScrollRegion.ScrollOffset )
				visibleRow.SetTop( this.GetFixedHeaderHeight( ) + context.rowScrollRegion.ScrollOffset );

			bool hasHeader = ! this.BandHasFixedHeaders( visibleRow.Band )
				&& ! visibleRow.Row.HasPrevSibling( false, IncludeRowTypes.SpecialRows );

			this.SetHasHeaderHelper( ref context, visibleRow, hasHeader );
		}

		#endregion // Row Orientation

		#region Row Verification

		internal bool VerifyShouldRemoveHiddenRow( RowScrollRegion rowScrollRegion, UltraGridRow row, out bool recreateRowList )
		{
			recreateRowList = false;

			if ( null == row || ! row.IsStillValid )
				return true;

			bool hidden = row.HiddenResolved;

			if ( hidden && this.ShouldApplySpecialRowFiltersCode( ) && row.Band.ShouldAddFilteredOutCard( this, row ) )
				return false;

			return hidden;
		}

		private bool VerifyExistingRows( ref VisibleRowFetchRowContext forwardContext )
		{
			RowScrollRegion rsr = forwardContext.rowScrollRegion;
			VisibleRowsCollection visibleRows = forwardContext.VisibleRows;
			bool firstRowsRemoved = false;
			bool recreateRowList = false;
			bool restart;

			do
			{
				restart = false;
				forwardContext.lastRowInserted = null;
				forwardContext.insertAfter = null;

				// Remove hidden rows from the top of the list.
				while ( visibleRows.Count > 0 && visibleRows[0].Row.HiddenResolved )
				{
					bool removeRow = this.VerifyShouldRemoveHiddenRow( rsr, visibleRows[0].Row, out recreateRowList );

					if ( recreateRowList )
					{
						visibleRows.InternalClear( );
						break;
					}

					if ( ! removeRow )
						break;

					rsr.PopFrontVisibleRow( );
					firstRowsRemoved = true;
				}

				if ( visibleRows.Count <= 0 )
				{
					this.RecreateRowList( rsr, true );
					return false;
				}

				// A removal changes the list, so the scan restarts from the top.
				for ( int i = 0; i < visibleRows.Count; i++ )
				{
					VisibleRow visibleRow = visibleRows[i];
					bool removeRow = false;
					UltraGridRow row = visibleRow.Row;
					UltraGridRow parentRow = row.ParentRow;

					if ( row.HiddenResolved )
					{
						bool removeHiddenRow = this.VerifyShouldRemoveHiddenRow( rsr, row, out recreateRowList );

						if ( recreateRowList )
						{
							visibleRows.InternalClear( );
							break;
						}

						if ( removeHiddenRow )
							removeRow = true;
					}

					// Rows under a collapsed parent are removed.
					if ( ! removeRow && null != parentRow && ! parentRow.Expanded )
						removeRow = true;

					if ( removeRow )
					{
						rsr.RemoveVisibleRow( visibleRow );
						restart = true;
						break;
					}

					this.OrientVisibleRowForward( ref forwardContext, visibleRow );
					forwardContext.lastRowInserted = visibleRow;
					forwardContext.insertAfter = visibleRow;
				}
			}
			while ( restart );

			if ( recreateRowList )
			{
				this.RecreateRowList( rsr, true );
				return false;
			}

			// The region's first row is kept in step with the list after rows were removed from
			// the front.
			if ( firstRowsRemoved )
				ResetStartRow( rsr );

			return true;
		}

		private static void ResetStartRow( RowScrollRegion rowScrollRegion )
		{
			VisibleRowsCollection visibleRows = rowScrollRegion.VisibleRows;

			if ( visibleRows.Count <= 0 )
				return;

			rowScrollRegion.SetFirstRow( visibleRows[0].Row );
		}

		private void AdjustListToFillRegion( ref VisibleRowFetchRowContext forwardContext )
		{
			RowScrollRegion rsr = forwardContext.rowScrollRegion;
			VisibleRowsCollection visibleRows = forwardContext.VisibleRows;

			// If the list already extends below the region, remove the extra rows.
			if ( forwardContext.lastRowInserted.OrigTop >= forwardContext.regionHeight )
			{
				// Trailing rows lying wholly more than one row height below the region are
				// removed, but at least one row is kept.
				while ( visibleRows.Count > 1
					&& visibleRows.LastRow.OrigTop >= forwardContext.regionHeight + visibleRows.LastRow.GetTotalHeight( ) )
					rsr.PopBackVisibleRow( );

				return;
			}

			// Otherwise refetch from the last row to fill the region.
			VisibleRow lastRow = forwardContext.lastRowInserted;
			// The last row is popped and fetched again from, so it is oriented anew and the rows
			// after it fill the region.
			rsr.PopBackVisibleRow( );

			forwardContext.beginAtRow = lastRow.Row;
			forwardContext.beginAtVisibleRow = lastRow;
			forwardContext.insertAfter = visibleRows.Count > 0 ? visibleRows.LastRow : null;
			forwardContext.lastRowInserted = forwardContext.insertAfter;

			if ( null != lastRow && lastRow.HasHeader )
				this.lastVisibleRowHadHeaders = lastRow;

			try
			{
				this.AddSiblingRows( ref forwardContext, null, null );
			}
			finally
			{
				// Cleared in finally so a stale header marker cannot survive an exception.
				this.lastVisibleRowHadHeaders = null;
			}
		}

		#endregion // Row Verification

		#region CalcScrollDownAmount

		private void CalcScrollDownAmount( ref ScrollRowsContext scrollContext, VisibleRow newTopRow, int origBottom )
		{
			this.CalcScrollDownAmount( ref scrollContext, newTopRow, origBottom, false );
		}

		private void CalcScrollDownAmount( ref ScrollRowsContext scrollContext, VisibleRow newTopRow, int origBottom, bool pixelScroll )
		{
			scrollContext.scrollDelta = newTopRow.Bottom - origBottom;

			if ( this.HasFixedHeaders )
			{
				// With fixed headers, the blit starts below them and the thin strip just below the
				// headers is repainted.
				scrollContext.scrollRect.Y += this.GetFixedHeaderHeight( ) - scrollContext.scrollDelta;
				scrollContext.invalidate = true;

				if ( this.HasMultiRowTiers )
				{
					// With multi-row tiers, everything above the new top row, or at least the
					// header area, is repainted.
					scrollContext.invalidRect.Height = 2 + Math.Max( this.GetFixedHeaderHeight( ), newTopRow.GetTopOfRow( ) );
					return;
				}

				if ( pixelScroll )
				{
					scrollContext.invalidRect.Height = this.GetFixedHeaderHeight( ) + 2;
					return;
				}

				scrollContext.invalidRect.Y += this.GetFixedHeaderHeight( );
				scrollContext.invalidRect.Height = 2;
				return;
			}

			if ( newTopRow.GetTopOfRow( ) > 0 )
			{
				scrollContext.invalidRect.Height = newTopRow.GetTopOfRow( false ) + 2;
				scrollContext.invalidate = true;
			}

			scrollContext.scrollRect.Y += newTopRow.GetTopOfRow( ) - scrollContext.scrollDelta;
		}

		#endregion // CalcScrollDownAmount

		#region OnScrollDown

		protected void OnScrollDown( ref ScrollRowsContext scrollContext )
		{
			VisibleRowsCollection rows = scrollContext.VisibleRows;
			VisibleRow newTopRow = rows[0];
			VisibleRow topRow = newTopRow;
			VisibleRow unhideRow	= null;

			int origBottom = newTopRow.Bottom;
			int oneTier = newTopRow.Tier;
			
			// Keep track of the rows' max bottom.
			//
			int newMaxBottom	= 0;
				
			UltraGridBand oldTopHeaderBand = newTopRow.HasHeader ? newTopRow.Band : null;

			bool rowsRefetched = false;
			bool pixelScroll = false;

			if (this.HasFixedHeaders && 
				scrollContext.rowScrollRegion.lastScrollType == scrollContext.scrollType)
			{
				if (scrollContext.rowScrollRegion.lastScrollDelta == 0)
				{
					// 95% of the smallest possible row
					scrollContext.rowScrollRegion.lastScrollDelta = -this.Layout.MinRowHeight * 19 / 20;
				}

				// Scroll by pixels while we haven't scrolled past the half way mark of the region.
				if (scrollContext.rowScrollRegion.Extent/2 > -scrollContext.rowScrollRegion.lastScrollDelta)
					pixelScroll = true;
			}
			else
			{
				// A different scroll type than last time restarts pixel scrolling from a zero
				// offset.
				scrollContext.rowScrollRegion.scrollOffset = 0;
				scrollContext.rowScrollRegion.lastScrollDelta = 0;
				pixelScroll = false;
			}

			// Check to see if we are at the last row.
			VisibleRow lastVisibleRow = rows[rows.Count - 1];
			// At the last row, pixel scrolling stops and the offset resets, so the list is not
			// scrolled past its end.
			if (null != lastVisibleRow && IsLastRow(lastVisibleRow.Row) )
			{
				if ( !CanScrollDownMore(ref scrollContext, oldTopHeaderBand ) )
					return;

				scrollContext.rowScrollRegion.scrollOffset = 0;
				scrollContext.rowScrollRegion.lastScrollDelta = 0;
				pixelScroll = false;
			}
			
			bool scrollToNextRow;

			while(true)
			{
				for ( int rowCount = 0; rowCount < rows.Count; rowCount++ )
				{
					newTopRow = rows[ rowCount ];

					int tier = newTopRow.Tier;
					
					// The first row with a higher tier than the top row starts the next tier. It
					// is the row that becomes the new top.
					if ( tier > oneTier )
					{
						unhideRow = newTopRow;
						origBottom = newTopRow.Bottom;
						break;
					}

					int newBottom = newTopRow.GetTop( ) + newTopRow.GetTotalHeight( ) + newTopRow.PostRowSpacing;
					newMaxBottom = Math.Max( newMaxBottom, newBottom );

					scrollContext.scrollDelta = -(newTopRow.GetTotalHeight());
				}

				if (pixelScroll)
				{
					scrollContext.scrollDelta = scrollContext.rowScrollRegion.lastScrollDelta;
					scrollContext.rowScrollRegion.scrollOffset += scrollContext.rowScrollRegion.lastScrollDelta;

					// Once the rows of the top tier would slide entirely under the fixed headers,
					// the scroll advances to the next row. The offset is then rebased onto that
					// row.
					scrollToNextRow = newMaxBottom + scrollContext.rowScrollRegion.lastScrollDelta < this.GetFixedHeaderHeight();

					if (scrollToNextRow)
					{
						scrollContext.rowScrollRegion.scrollOffset = newMaxBottom - this.GetFixedHeaderHeight()
							+ scrollContext.rowScrollRegion.lastScrollDelta;

						if (this.HasFixedHeaders)
						{
							if (null != unhideRow && unhideRow.HasHeader)
								scrollContext.rowScrollRegion.scrollOffset += unhideRow.Band.GetTotalHeaderHeight();
						}
						else
						{
							scrollContext.rowScrollRegion.scrollOffset -=
								topRow.Band.GetTotalHeaderHeight();

							if (null != unhideRow && unhideRow.HasHeader)
								scrollContext.rowScrollRegion.scrollOffset += unhideRow.Band.GetTotalHeaderHeight();
						}
					}
				}
				else
				{
					scrollToNextRow = true;
				}

				if (!scrollToNextRow || null != unhideRow)
					break;

				// If we weren't able to find a row to unhide after refetching,
				// recreate the entire row list and return.
				//
				if (rowsRefetched || null == topRow)
				{
					this.RecreateRowList( scrollContext.rowScrollRegion, true );

					scrollContext.invalidate = true;
					scrollContext.scrollDelta = 0;

					return;
				}

				rowsRefetched = true;

				VisibleRowFetchRowContext context = new VisibleRowFetchRowContext( scrollContext.rowScrollRegion );
				context.regionHeight += topRow.Row.TotalHeight;

				if ( !this.VerifyExistingRows( ref context ) )
				{
					scrollContext.invalidate = true;
					scrollContext.scrollDelta = 0;
					return;
				}

				this.AdjustListToFillRegion( ref context );
			}

			if (scrollToNextRow)
			{
				// now loop through and remove the necessary rows
				//
				while ( unhideRow != rows[0] )
					scrollContext.rowScrollRegion.PopFrontVisibleRow( );
			}
			else
			{
				unhideRow = topRow;
				origBottom = topRow.Bottom;
			}

			VerifyRowList( scrollContext.rowScrollRegion, true );

			if ( null != unhideRow )
				this.CalcScrollDownAmount( ref scrollContext, unhideRow, origBottom, pixelScroll );

			if ( scrollToNextRow )
				scrollContext.rowScrollRegion.SetFirstRow( unhideRow.Row );
        }

        #endregion // OnScrollDown

		#region CalcScrollUpAmount

		private void CalcScrollUpAmount( ref ScrollRowsContext scrollContext, VisibleRow oldTopRow, int origTopOfRow, int origBottom )
		{
			this.CalcScrollUpAmount( ref scrollContext, oldTopRow, origTopOfRow, origBottom, false );
		}
		
		private void CalcScrollUpAmount( ref ScrollRowsContext scrollContext, VisibleRow oldTopVisibleRow, int origTopOfRow, int origBottom, bool pixelScroll )
		{
			// save the difference between the bottoms of the old top row
			scrollContext.scrollDelta = oldTopVisibleRow.Bottom - origBottom;

			if ( this.HasFixedHeaders )
			{
				if (this.HasMultiRowTiers)
				{
					// if the row's top is below the fixed header then just use that
					// otherwise use the fixed header height + 1 to get the top of the first row
					scrollContext.scrollRect.Y += Math.Max(origTopOfRow, this.GetFixedHeaderHeight()) + 1;

					scrollContext.invalidRect.Height = oldTopVisibleRow.GetTopOfRow( false );
					scrollContext.invalidate = true;
				}
				else
				{
					scrollContext.scrollRect.Y += GetFixedHeaderHeight();
					scrollContext.scrollRect.Height -= GetFixedHeaderHeight();
				}
			}
			else
			{
				if ( ! oldTopVisibleRow.HasHeader )
				{
					scrollContext.scrollRect.Y += origTopOfRow + 1;
					scrollContext.invalidRect.Height = scrollContext.scrollRect.Top - scrollContext.invalidRect.Top;
					scrollContext.invalidate = true;
				}
			}
			
			scrollContext.scrollRect.Height -= scrollContext.scrollDelta;
		}

		#endregion // CalcScrollUpAmount

		#region OnScrollUp

		private void OnScrollUp( ref ScrollRowsContext scrollContext )
		{
			VisibleRowsCollection rows = scrollContext.VisibleRows;
			VisibleRow topRow = rows[0];
			VisibleRow lastRow = null;

			// if this is the first row there is nothing to do
			// so just return
			if (topRow.IsAbsoluteFirstRow)
				return;

			// save some information about the first row before we start
			// modifying the visible rows
			int oldTop	  = topRow.GetTopOfRow();
			int oldTier	  = topRow.Tier;
			int origBottom = topRow.Bottom;

			int i;

			// increment all the visible rows' Tier values and
			// its actual top value to make room at the
			// front of the list
			
			for (i = 0; i < rows.Count ; i ++)
			{ 				
				lastRow = rows[i];
				
                // Rows are pushed down by a whole region extent so that rows fetched backwards
                // above them fit before the region top.
                lastRow.SetTop(lastRow.GetTop() + scrollContext.rowScrollRegion.Extent);
                lastRow.Tier = lastRow.Tier + 1;
			}

			// pop the first row off the list so we can use it as the
			// start point for our fetching up
			//
			scrollContext.rowScrollRegion.PopFrontVisibleRow( );

			// create an row fetching context that will fetch backwards from the
			// row that we popped off the front of the list
			VisibleRowFetchRowContext context = 
				new VisibleRowFetchRowContext( scrollContext.rowScrollRegion, true );

			context.beginAtRow = topRow.Row;
			context.beginAtVisibleRow = topRow;
				
			// insert new rows at the front of the list
			context.insertBefore = rows.Count > 0 ? rows[0] : null;

			context.lastRowInserted = context.insertBefore;
			context.lastTierAdded = context.lastRowInserted != null ? context.lastRowInserted.Tier : oldTier;

			// When dealing with multiple row tiers limit the rows we add to
			// one tier if the top most row's tier would remain the same.
			//
			if ( this.HasMultiRowTiers && oldTier == context.lastTierAdded && context.lastRowInserted != null )
				context.maxTiersToAdd = 1;
			else
				context.maxTiersToAdd = 2;

			// If the beginAtRow is the last row within the parent and the insertBefore is null, we
			// can limit it to the one tier anyway.
			//
			if ( context.lastRowInserted == null && context.beginAtVisibleRow != null && this.IsLastRow( context.beginAtVisibleRow.Row ) )
				context.maxTiersToAdd = 1;

			// add the siblings after this
			this.AddSiblingRows( ref context, null, null );

			// now call VerifyList
			//
			this.VerifyRowList( scrollContext.rowScrollRegion, true );

			this.VerifyRowList( scrollContext.rowScrollRegion, true );

			// calculate the amount to be scrolled
			//
			if (topRow != null)
				this.CalcScrollUpAmount( ref scrollContext, topRow, oldTop, origBottom, false );

			// we need to use the row from the top VisibleRow instead
			// of the saved top row because that row might not be visible
			// anymore, in which case we won't be able to scroll down later.
			//
			scrollContext.rowScrollRegion.SetFirstRow( rows[ 0 ].Row );
		}

		#endregion // OnScrollUp

		#region OnScrollPageUp

		private void OnScrollPageUp( ref ScrollRowsContext scrollContext )
		{
			VisibleRowsCollection rows = scrollContext.VisibleRows;
			VisibleRow topRow = rows[0];
			VisibleRow lastRow = null;			

			// if this is the first row there is nothing to do
			// so just return
			if (topRow.IsAbsoluteFirstRow)
				return;

			// save some information about the first row before we start
			// modifying the visible rows

			int oldTop	  = topRow.GetTop();
			int oldTopOfRow = topRow.GetTopOfRow();
			int oldTier	  = topRow.Tier;
			int origBottom = topRow.Bottom;

			int i;

			// shift all the visible rows down by the visible height and
			// increment their tiers
			//
			int visibleHeight =  Math.Max( topRow.Row.TotalHeight, scrollContext.rowScrollRegion.Extent - ( oldTop + topRow.GetTotalHeight() ) );

			for (i = 0; i < rows.Count ; i ++)
			{ 				
				lastRow = rows[i];

				lastRow.SetTop( lastRow.GetTop( ) + visibleHeight );

                // Adding 500 keeps the shifted rows' tiers above those of the rows fetched in
                // front of them while paging up.
                lastRow.Tier = lastRow.Tier + 500;
			}

			// pop the first row off the list so we can use it as the
			// start point for our fetching up
			//
			scrollContext.rowScrollRegion.PopFrontVisibleRow();

			//
			// create an row fetching context that will fetch backwards from the
			// row that we popped off the front of the list
			//
			VisibleRowFetchRowContext context = new VisibleRowFetchRowContext( scrollContext.rowScrollRegion, true );
	
			context.beginAtRow = topRow.Row;
			context.beginAtVisibleRow = topRow;

			// insert new rows at the front of the list
			context.insertBefore = rows.Count > 0 ? rows[0] : null;

			context.lastRowInserted = context.insertBefore;
			context.lastTierAdded = context.lastRowInserted != null ? context.lastRowInserted.Tier : oldTier;

			// add the siblings after this 
			AddSiblingRows( ref context, null, null );

			// now call VerifyList
			//
			VerifyRowList( scrollContext.rowScrollRegion, true );

			// calculate the amount to be scrolled
			//
			if ( null != topRow)
				this.CalcScrollUpAmount( ref scrollContext, topRow, oldTopOfRow, origBottom );

			// we need to use the row from the top VisibleRow instead
			// of the saved top row because that row might not be visible
			// anymore, in which case we won't be able to scroll down later.
			//
			scrollContext.rowScrollRegion.SetFirstRow( rows[ 0 ].Row );
		}

		#endregion // OnScrollPageUp

		#region OnScrollPageDown

		private void OnScrollPageDown( ref ScrollRowsContext scrollContext )
		{
			VisibleRowsCollection rows = scrollContext.VisibleRows;
			VisibleRowFetchRowContext context = new VisibleRowFetchRowContext( scrollContext.rowScrollRegion );

			// Take a double region snapshot of the rows
			context.regionHeight = context.regionHeight * 2;

			if ( !this.VerifyExistingRows( ref context ) )
			{
				scrollContext.invalidate = true;
				scrollContext.scrollDelta = 0;
				return;
			}

			this.AdjustListToFillRegion( ref context );

			VisibleRow topRow = rows[ 0 ];

			UltraGridBand topHeaderBand = null;
			if ( topRow != null && topRow.HasHeader )
				topHeaderBand = topRow.Band;

			bool willScrollbarBeShown = true;

			if (!scrollContext.rowScrollRegion.IsLastVisibleRegion ||
				scrollContext.rowScrollRegion.Layout.ColScrollRegions != null &&
				scrollContext.rowScrollRegion.Layout.ColScrollRegions.LastVisibleRegion != null &&
				!scrollContext.rowScrollRegion.Layout.ColScrollRegions.LastVisibleRegion.WillScrollbarBeShown(ScrollbarVisibility.Visible))
				willScrollbarBeShown = false;

			int colScrollbarHeight = null != this.layout ?
				this.layout.HorizontalScrollBarHeightResolved :
				SystemInformation.HorizontalScrollBarHeight;
			
			// The bottom limit excludes the horizontal scrollbar when it shows, and is never below
			// 1.
			int maxTopRowPosition = Math.Max( 1, scrollContext.rowScrollRegion.Extent - ( willScrollbarBeShown ? colScrollbarHeight : 0 ) );

			// If we can't scroll down more, just return without scrolling.
			//
			if ( ! CanScrollDownMore( ref scrollContext, topHeaderBand, ref maxTopRowPosition ) )
				return;
			
			// we need to remove at least one row, so start the loop
			// with that assumption.
			//
			for ( int otherIterations = 0; rows.Count > 1 &&
				( 0 == otherIterations || rows[0].OrigTop + rows[0].GetTotalHeight() <= maxTopRowPosition ); otherIterations++ )
			{	
				if (!CanScrollDownMore(ref scrollContext, topHeaderBand))
					break;

				scrollContext.rowScrollRegion.PopFrontVisibleRow();
			}			

			VisibleRow newTopRow = rows[0];

			scrollContext.rowScrollRegion.SetFirstRow( newTopRow.Row );

			int firstRowBottom = newTopRow.Bottom;

			VerifyRowList(scrollContext.rowScrollRegion, true);

			// calculate the amount by which to scroll
			//
			if (newTopRow != null)
				this.CalcScrollDownAmount( ref scrollContext, newTopRow, firstRowBottom );
		}

		#endregion // OnScrollPageDown

		#region OnEndScroll

		private void OnEndScroll( ref ScrollRowsContext scrollContext )
		{
			if (scrollContext.rowScrollRegion.scrollOffset != 0)
			{
				Rectangle oldInvalidRect = scrollContext.invalidRect;

				switch (scrollContext.rowScrollRegion.lastScrollType)
				{
					case ScrollEventType.SmallDecrement:
						// A pending pixel offset is resolved into whole-row scrolling when
						// scrolling ends.
						OnScrollUp( ref scrollContext );
						break;

					case ScrollEventType.SmallIncrement:
					{
						VisibleRowsCollection rows = scrollContext.VisibleRows;
						VisibleRow topRow = rows[0];

						// Rows hidden entirely behind the fixed headers are dropped, and the pixel
						// offset is cleared before the final scroll.
						while (topRow != null && 
							topRow.GetTop( ) + topRow.GetTotalHeight() + topRow.PostRowSpacing < GetFixedHeaderHeight()
							 )
						{
							scrollContext.rowScrollRegion.PopFrontVisibleRow();
							VerifyRowList( scrollContext.rowScrollRegion, true );
							topRow = rows.Count > 0 ? rows[0] : null;

							scrollContext.rowScrollRegion.scrollOffset = 0;
							scrollContext.rowScrollRegion.lastScrollDelta = 0;
							scrollContext.scrollDelta = 0;
						}

						OnScrollDown( ref scrollContext );

						scrollContext.invalidate = true;
						scrollContext.invalidRect = oldInvalidRect;
						break;
					}
				}
			}

			// The pixel scroll state is always reset when scrolling ends.
			scrollContext.rowScrollRegion.scrollOffset = 0;
			scrollContext.rowScrollRegion.lastScrollDelta = 0;
		}

		#endregion // OnEndScroll

		internal UltraGridRow ScrollRows_PageUpHelper( ref ScrollRowsContext scrollContext, 
			ScrollbarVisibility colScrollbarVisibility, int maxIteration, 
			UltraGridRow targetLastRow, bool returnWhenTargetRowFullyVisible )
		{
			UltraGridRow prevFirstRow = null;
			// A maxIteration of 0 or less loops until a break. A positive value runs at most
			// maxIteration - 1 passes because of the pre-decrement, so 1 means no pass at all.
			while ( maxIteration <= 0 || 0 != ( --maxIteration ) )
			{
				ScrollRowsHelper( ref scrollContext );
                this.RecreateRowList(scrollContext.rowScrollRegion);

				if ( returnWhenTargetRowFullyVisible && scrollContext.VisibleRows.IsFullyVisible( targetLastRow, colScrollbarVisibility ) )
					return scrollContext.rowScrollRegion.InternalFirstRow;

				VisibleRow firstLastScrollableRow = scrollContext.VisibleRows.GetFirstLastScrollableRow( false, true, colScrollbarVisibility );

				if ( null == firstLastScrollableRow || ! scrollContext.VisibleRows.HasAssociatedVisibleRow( targetLastRow )
					&& ScrollEventType.SmallIncrement != scrollContext.scrollType )
					break;

				// Stops when the target has become the last scrollable row, or when the first row
				// did not change since the previous pass, which guards against endless looping.
				if ( firstLastScrollableRow.Row == targetLastRow || prevFirstRow == scrollContext.rowScrollRegion.InternalFirstRow )
					return scrollContext.rowScrollRegion.InternalFirstRow;

				prevFirstRow = scrollContext.rowScrollRegion.InternalFirstRow;
			}

			return null;
		}

		internal void ScrollRowsHelper( ref ScrollRowsContext scrollContext )
		{
			UltraGridLayout layout = this.Layout;
			RowScrollRegion rsr = scrollContext.rowScrollRegion;
			int scrollTrackPos = scrollContext.scrollTrackPos;
			int maxScrollPos = rsr.GetMaxScrollPosition( );
			ScrollbarVisibility colScrollbarVisibility = ScrollbarVisibility.Check;
			UltraGridRow prevFirstVisibleRow = rsr.FirstRow;

			int newScrollPos = -1;
			UltraGridRow newFirstVisibleRow = null;

			// Blit optimisation is only attempted for line scrolling and thumb tracking. Other
			// scroll types always repaint the whole region.
			scrollContext.findScrollableArea = scrollContext.findScrollableArea && 
				( ScrollEventType.SmallDecrement == scrollContext.scrollType 
				  || ScrollEventType.SmallIncrement == scrollContext.scrollType 
				  || ScrollEventType.ThumbTrack == scrollContext.scrollType );

			// The old row positions must be captured before the row list is rebuilt below.
			ScrollableAreaFinder.VisibleRowInfo[] oldVisibleRowInfos = scrollContext.findScrollableArea 
				? ScrollableAreaFinder.GetVisibleRowInfos( ref scrollContext ) 
				: null;

			switch ( scrollContext.scrollType )
			{
				case ScrollEventType.First:
					newScrollPos = 0;
					break;
				case ScrollEventType.Last:
					newScrollPos = maxScrollPos;
					break;
				case ScrollEventType.SmallDecrement:
				case ScrollEventType.SmallIncrement:
				{
					UltraGridRow row = prevFirstVisibleRow;

					if ( null != row )
					{
						int origScrollPos = row.ScrollPosition;
						int multiplier = ScrollEventType.SmallDecrement == scrollContext.scrollType ? -1 : 1;
						int delta = scrollContext.panDeltaAbsolute > 0 ? scrollContext.panDeltaAbsolute : 1;
						delta *= multiplier;

						// A negative row scroll position falls back to the track position. For
						// example, pan delta 3 with a decrement from position 10 gives 7, and the
						// result is clamped to 0.
						newScrollPos = delta + ( origScrollPos >= 0 ? origScrollPos : scrollTrackPos );
						newScrollPos = Math.Max( 0, newScrollPos );
					}
					break;
				}
				case ScrollEventType.LargeDecrement:
				case ScrollEventType.LargeIncrement:
				{
					if ( ScrollbarVisibility.Check == colScrollbarVisibility )
						colScrollbarVisibility = layout.ColScrollRegions.AreScrollbarsVisible( ScrollbarVisibility.Visible ) 
							? ScrollbarVisibility.Visible : ScrollbarVisibility.Hidden;

					bool pageDown = ScrollEventType.LargeDecrement == scrollContext.scrollType;
					VisibleRow firstLastScrollableRow = scrollContext.VisibleRows.GetFirstLastScrollableRow( pageDown, true, colScrollbarVisibility );

					if ( null != firstLastScrollableRow )
					{
						if ( ScrollEventType.LargeIncrement == scrollContext.scrollType )
							newFirstVisibleRow = firstLastScrollableRow.Row;
						else
						{
							try
							{
								// Try to position the rows so that the target row becomes the last
								// scrollable row in the region.
								int targetScrollPos = firstLastScrollableRow.Row.ScrollPosition;
								// At least one step back is taken. Stepping back by one fewer than
								// the visible row count estimates where the page above begins.
								int maxIteration = Math.Max( 1, scrollContext.VisibleRows.Count - 1 );
								UltraGridRow candidateFirstRow = layout.GetRowAtScrollPos( targetScrollPos - maxIteration );

								if ( null != candidateFirstRow )
								{
									rsr.SetFirstRow( candidateFirstRow, false, false );
									this.RecreateRowList( rsr, true );

									VisibleRow lastScrollableRow = scrollContext.VisibleRows.GetFirstLastScrollableRow( false, true, colScrollbarVisibility );

									if ( null != lastScrollableRow )
									{
										if ( lastScrollableRow.Row == firstLastScrollableRow.Row )
											newFirstVisibleRow = rsr.InternalFirstRow;
										else if ( lastScrollableRow.Row.ScrollPosition < targetScrollPos )
										{
											// The estimate left the target below the bottom, so
											// the view is stepped down a row at a time until the
											// target is fully visible.
											scrollContext.scrollType = ScrollEventType.SmallIncrement;
											newFirstVisibleRow = ScrollRows_PageUpHelper( ref scrollContext, colScrollbarVisibility, 
												maxIteration, firstLastScrollableRow.Row, true );
										}
									}
								}

								if ( null == newFirstVisibleRow )
								{
									// Without a good estimate, the view starts with the target row
									// on top and steps up a row at a time until it would push the
									// target out.
									rsr.SetFirstRow( firstLastScrollableRow.Row, false, false );
									this.RecreateRowList( scrollContext.rowScrollRegion, true );

									scrollContext.scrollType = ScrollEventType.SmallDecrement;
									newFirstVisibleRow = ScrollRows_PageUpHelper( ref scrollContext, colScrollbarVisibility, 
										0, firstLastScrollableRow.Row, false );
								}
							}
							finally
							{
								// Put the scroll type back since the helper methods changed it.
								// 
								scrollContext.scrollType = ScrollEventType.LargeDecrement;
							}
						}
					}

					// If paging found nothing, or would not move, it degrades to a single-row
					// scroll. The recursive call uses a small scroll type, so it cannot come back
					// here.
					if ( null == firstLastScrollableRow || null == newFirstVisibleRow || newFirstVisibleRow == prevFirstVisibleRow )
					{
						newFirstVisibleRow = null;

						// If the above failed then just scroll down/up by one row.
						// 
						ScrollEventType oldScrollType = scrollContext.scrollType;
						scrollContext.scrollType = ScrollEventType.LargeDecrement == oldScrollType ? ScrollEventType.SmallDecrement : ScrollEventType.SmallIncrement;
						try
						{ 
							ScrollRowsHelper( ref scrollContext );
						}
						finally
						{
							// Make sure we reset the scroll type.
							//
							scrollContext.scrollType = oldScrollType;
						}
					}

					break;
				} 
				case ScrollEventType.ThumbTrack: 
					// The thumb position is in scrollbar units. scrollbarFactor scales it to row
					// scroll positions when there are more rows than the scrollbar range holds.
					newScrollPos = scrollContext.scrollTrackPos * scrollContext.rowScrollRegion.scrollbarFactor;
					break;

				case ScrollEventType.EndScroll:				
					this.OnEndScroll( ref scrollContext );
					break;
			}

			if ( null != newFirstVisibleRow )
				newScrollPos = newFirstVisibleRow.ScrollPosition;
			
			// Bound to maxScrollPosition
			newScrollPos = Math.Min( newScrollPos, maxScrollPos );
			
			if ( newScrollPos >= 0 )
				newFirstVisibleRow = layout.GetRowAtScrollPos( newScrollPos );

			if ( null != newFirstVisibleRow )
				rsr.SetFirstRow( newFirstVisibleRow, false, false );
			
			// Update the visible rows collection ...
			//
			this.RecreateRowList( rsr );

			if ( scrollContext.findScrollableArea )
			{
				try
				{
					ScrollableAreaFinder.FindAreasToScrollHelper( ref scrollContext, oldVisibleRowInfos );
				}
				catch
				{
					scrollContext.invalidate = true;
					scrollContext.invalidRect = new Rectangle( 0, rsr.Origin, 0, rsr.Extent );
				}
			}
			else
			{
				// Without the area finder, a zero delta with invalidate makes the region repaint
				// fully instead of blitting.
				scrollContext.invalidate = true;
				scrollContext.scrollDelta = 0;
			}
		}

		internal virtual void ScrollRows( ref ScrollRowsContext scrollContext )
		{
			this.VerifyRowList( scrollContext.rowScrollRegion );

			// get the visible rows
			//
			VisibleRowsCollection rows = scrollContext.VisibleRows;

			// Check if we got anything
			if ( 0 == rows.Count )
			{
				this.RecreateRowList( scrollContext.rowScrollRegion );

				scrollContext.invalidate = true;
				scrollContext.scrollDelta = 0;
				return;
			}

			if ( this.SupportsFixedRows )
				ScrollRowsHelper( ref scrollContext );
			else
			{
				switch ( scrollContext.scrollType )
				{
					case ScrollEventType.First:
						this.OnScrollTop( ref scrollContext );
						break;
					case ScrollEventType.Last:
						this.OnScrollBottom( ref scrollContext );
						break;
					case ScrollEventType.SmallDecrement:
						this.OnScrollUp( ref scrollContext );
						break;
					case ScrollEventType.SmallIncrement:
						this.OnScrollDown( ref scrollContext );
						break;
					case ScrollEventType.LargeDecrement:
						this.OnScrollPageUp( ref scrollContext );
						break;
					case ScrollEventType.LargeIncrement:
						this.OnScrollPageDown( ref scrollContext );
						break;
					case ScrollEventType.EndScroll:
						this.OnEndScroll( ref scrollContext );
						break;
				}
			}

			// The scroll type is recorded so the next scroll can continue pixel scrolling.
			scrollContext.rowScrollRegion.LastScrollType = scrollContext.scrollType;
		}

		/// <summary>
		/// Called if scrolling is cancelled using left mouse or releasing arrow key.
		/// </summary>
		/// <param name="scrollContext"></param>
		internal virtual void ScrollRowsCancelled( ref ScrollRowsContext scrollContext )
		{
			// Reset the scroll offset and verify the row list.
			// 
			if ( 0 != scrollContext.rowScrollRegion.ScrollOffset )
			{
				// Clears the partial pixel scroll and realigns the rows.
				scrollContext.rowScrollRegion.ScrollOffset = 0;
				this.VerifyRowList( scrollContext.rowScrollRegion );
			}
		}

		#region Private Methods for fixed rows

		#region Using_CreateRowsList_FixedRowsFeature

		internal bool Using_CreateRowsList_FixedRowsFeature
		{
			get
			{
				// Any visible band whose headers do not repeat on break forces the fixed-rows list
				// builder.
				bool usingVertical = false;
				foreach ( UltraGridBand band in this.Layout.SortedBands )
				{
					if ( ! band.HiddenResolved && HeaderPlacement.RepeatOnBreak != band.HeaderPlacementResolved )
					{
						usingVertical = true;
						break;
					}
				}

				return usingVertical || this.SupportsFixedRows && 
					( this.Layout.Rows.HasFixedRows( true ) || this.Layout.Rows.HasFixedRows( false ) );
			}
		}

		#endregion // Using_CreateRowsList_FixedRowsFeature

		#region CreateRowsList_FixedRowsFeature

		protected bool CreateRowsList_FixedRowsFeature( ref VisibleRowFetchRowContext context, 
			VisibleRow parentVisibleRow, UltraGridRow firstSibling )
		{
			VisibleRowFetchRowContext forwardVrfc = context;

			// First add the bottom fixed rows.
			// 
			forwardVrfc.isBottomFixedRowsContext = true;
			this.AddBottomFixedRows( ref forwardVrfc );

			// Bottom fixed rows were added first, so their overall bottom is the height they take.
			// The scrollable area shrinks by that much.
			if ( null != forwardVrfc.lastRowInserted )
				context.regionHeight -= forwardVrfc.lastRowInserted.BottomOverall;

			VisibleRowsCollection visibleRows = context.VisibleRows;
			int topFixedRowsCount = visibleRows.Count;

			// Next add the top fixed rows.
			// 
			this.AddTopFixedRows( ref context );

			try
			{
				// Begin the caching of the fixed header height.
				// 
				this.BeginFixedHeaderHeightCaching( );

				// Then add the actively scrollable rows.
				// 
				UltraGridRow row = context.beginAtRow;
				// Scrollable rows are walked by scroll position. Fixed rows were added separately
				// and are skipped here.
				int currentScrollrowsTopOffset = row.ScrollPosition;
				System.Collections.Hashtable parentRowVisibleRowMap = new System.Collections.Hashtable( );
				if (parentVisibleRow != null)
					parentRowVisibleRowMap[parentVisibleRow.Row] = parentVisibleRow;

                this.FixUpScrollCountsIfNeeded();

				do
				{
					if ( ! row.FixedResolved )
						this.AddVisibleRow( ref context, row );

					currentScrollrowsTopOffset++;
					row = context.rowScrollRegion.Layout.GetRowAtScrollPos( currentScrollrowsTopOffset );
				} while ( null != row && ! this.EndOfRegion( ref context ) );

				// Top fixed rows were added first so that they were oriented at the top. They are
				// moved to the end of the list and offset down by the remaining height, so they
				// paint after the scrollable rows.
				if ( topFixedRowsCount > 0 && visibleRows.Count >= topFixedRowsCount )
				{
					visibleRows.InternalMoveRowsToEnd( 0, topFixedRowsCount );
					OffsetRows( ref context, visibleRows.Count - topFixedRowsCount, topFixedRowsCount, context.regionHeight );

					VisibleRow visibleRowBeforeTopFixedRows = visibleRows[ visibleRows.Count - topFixedRowsCount ];

					// Remove rows at the end of the list that go beyond the bottom of the top fixed
					// rows (which are last visible rows in the list).
					// 
					bool scrollableRowsRemoved = RemoveScrollableRowsBelowLocation( ref context, 
						visibleRowBeforeTopFixedRows.Top );

					// Also if the first row is not visible then we have to account for the horizontal
					// scrollbars.
					//
					scrollableRowsRemoved = scrollableRowsRemoved || ! 
						context.rowScrollRegion.IsFirstScrollableRowVisible( ScrollbarVisibility.Hidden );
					
					// If the scrollbars are visible then make room for them and remove the rows again.
					// 
					if ( this.Layout.ColScrollRegions.AreScrollbarsVisible( scrollableRowsRemoved ? ScrollbarVisibility.Visible : ScrollbarVisibility.Hidden ) )
					{
						// Offset the rows by the horizontal scrollbar height.
						// 
						int scrollbarHeight = null != this.layout ?
							this.layout.HorizontalScrollBarHeightResolved :
							SystemInformation.HorizontalScrollBarHeight;
						// When horizontal scrollbars appear, the top fixed rows move up by the
						// scrollbar height and rows below them are trimmed again.
						OffsetRows( ref context, visibleRows.Count - topFixedRowsCount, topFixedRowsCount, - scrollbarHeight );

						RemoveScrollableRowsBelowLocation( ref context, visibleRowBeforeTopFixedRows.Top );
					}

					if ( !visibleRowBeforeTopFixedRows.HasHeader

						// If the visible row has no rows before it, do not show a header.
						&& visibleRows.Count > topFixedRowsCount 
						
						// Only show a header when the preceding row belongs to a different rows collection.
						&& visibleRows[ visibleRows.Count - topFixedRowsCount - 1 ].Row.ParentCollection != visibleRowBeforeTopFixedRows.Row.ParentCollection
						
						// If the row is a group by row, do not show a header.
						&& !visibleRowBeforeTopFixedRows.Row.IsGroupByRow )
					{
						// Adding a header grows the row. The row is then moved up by the growth so
						// its bottom stays against the fixed rows.
						int prevRow_prevBottom = visibleRowBeforeTopFixedRows.BottomOverall;

						this.SetHasHeaderHelper( ref context, visibleRowBeforeTopFixedRows, true );

						// Move the row back into place after we've added a header
						int prevRow_newBottom = visibleRowBeforeTopFixedRows.BottomOverall;

						OffsetRow( visibleRowBeforeTopFixedRows, prevRow_prevBottom - prevRow_newBottom );

						RemoveScrollableRowsBelowLocation( ref context, visibleRowBeforeTopFixedRows.Top );
					}
				}

				VisibleRow firstScrollableRow = context.VisibleRows.GetFirstScrollableRow( );
				if ( null != firstScrollableRow )
					context.rowScrollRegion.SetFirstRow( firstScrollableRow.Row, false, false );
			}
			finally
			{
				this.EndFixedHeaderHeightCaching( );
			}
			return true;
		}

        /// <summary>
        /// Fixes up any undefined scroll counts of the rows when printing a layout that loads
        /// its rows on demand.
        /// </summary>
        private void FixUpScrollCountsIfNeeded()
        {
            UltraGridLayout layout = this.Layout;

            if (layout == null || layout.LoadStyle != LoadStyle.LoadOnDemand || !layout.IsPrintLayout)
                return;

            this.FixUpScrollCountsIfNeeded(layout.Rows);
        }

        /// <summary>
        /// Recurses through the row list so that the scroll count of every expanded row gets determined.
        /// </summary>
        /// <param name="rows"></param>
        private void FixUpScrollCountsIfNeeded(RowsCollection rows)
        {
            foreach (UltraGridRow row in rows)
            {
                Infragistics.Shared.ISparseArrayMultiItem multiItem = row as Infragistics.Shared.ISparseArrayMultiItem;
                // Reading ScrollCount is what makes the row's count get determined. The value
                // itself is not used.
                int scrollCount = multiItem.ScrollCount;

                if (row.Expanded && row.ChildBands != null)
                {
                    foreach (UltraGridChildBand childBand in row.ChildBands)
                        FixUpScrollCountsIfNeeded(childBand.Rows);
                }
            }
        }

		internal static bool RemoveScrollableRowsBelowLocation( ref VisibleRowFetchRowContext context, int location )
		{
			bool rowsRemoved = false;
			VisibleRowsCollection visibleRows = context.VisibleRows;
			int startIndex = visibleRows.Count - 1;

			// Iterates from the end so that removals do not shift rows still to be visited. The
			// first row that straddles the location is clipped and stops the scan.
			for ( int i = startIndex; i >= 0; i-- )
			{
				VisibleRow visibleRow = visibleRows[ i ];

				// Skip fixed rows.
				// 
				if ( visibleRow.Row.FixedResolved )
					continue;

				if ( visibleRow.Top > location )
				{
					rowsRemoved = true;
					context.VisibleRows.InternalRemoveAt( i );
				}
				else if ( visibleRow.BottomOverall > location )
				{
					// If the row straddles the location then clip it.
					// 
					visibleRow.IsFullyVisibleOverride = DefaultableBoolean.False;

					visibleRow.ClipBottomTo = location - visibleRow.Top;

					rowsRemoved = true;

					break;
				}
			}

			return rowsRemoved;
		}

		private static void OffsetRow( VisibleRow vr, int amountToOffset )
		{
			vr.SetTop( vr.Top + amountToOffset );
		}

		private static void OffsetRows( ref VisibleRowFetchRowContext context, int index, int count, int amountToOffset )
		{
			VisibleRowsCollection visibleRows = context.VisibleRows;
			for ( int i = 0; i < count; i++ )
				OffsetRow( visibleRows[ i + index ], amountToOffset );
		}

		#endregion // CreateRowsList_FixedRowsFeature

		#region Add******Row(s)

		#region GetParentVisibleRowHelper

		private VisibleRow GetParentVisibleRowHelper( ref VisibleRowFetchRowContext context, UltraGridRow childRow )
		{
			UltraGridRow parentRow = childRow.ParentRow;
			VisibleRow parentVisibleRow = null != parentRow ? 
				(VisibleRow)context.ParentVisibleRowMap[parentRow] : null;

			// A parent not yet in the map gets a cached visible row, built recursively up to the
			// root. It is recorded in the map so later siblings reuse it.
			if ( null != parentRow && null == parentVisibleRow )
			{
				parentVisibleRow = context.VisibleRows.VisibleRowFromCache;

				parentVisibleRow.Initialize( this.GetParentVisibleRowHelper( 
					ref context, parentRow ), parentRow );

				context.ParentVisibleRowMap[parentRow] = parentVisibleRow;
			}

			return parentVisibleRow;
		}

		#endregion // GetParentVisibleRowHelper

		#region AddHeadersHelper

		private VisibleRow AddHeadersHelper( ref VisibleRowFetchRowContext context, UltraGridRow row )
		{
			if ( row is HeadersRow )
				return null;
            
			// Only add headers for the parent rows when the current row's band is the same band or is
			// a descendant of the last inserted row's band.
			// 
			if ( null == context.lastRowInserted || row.Band.IsTrivialDescendantOf( context.lastRowInserted.Band ) )
			{
				// Headers are added only for ancestors deeper than the last inserted row. For
				// example, a last row at level 1 stops at level 2. With no previous row, every
				// ancestor counts.
				int ancestorLevelToStopAt = null == context.lastRowInserted ? 0 : 1 + context.lastRowInserted.Row.OverallHierarchyLevel;

				// First collect a list of parent rows for which the headers must be added because
				// we need to add them in top down order.
				// 
				List<HeadersRow> rowsToAddHeadersFor = new List<HeadersRow>( );
				UltraGridRow parentRow = row.ParentRow;
				while ( null != parentRow && parentRow.OverallHierarchyLevel >= ancestorLevelToStopAt )
				{
					UltraGridBand parentRowBand = parentRow.Band;
					HeaderPlacement headerPlacement = parentRowBand.HeaderPlacementResolved;

					bool addHeadersRow = false;
					if ( HeaderPlacement.OncePerRowIsland == headerPlacement )
					{
						// Do not add headers for group by rows.
						//
						if ( ! parentRow.IsGroupByRow )
							addHeadersRow = true;
					}
					else if ( HeaderPlacement.OncePerGroupedRowIsland == headerPlacement
						&& parentRow.ParentCollection.IsTopLevel )
					{
						addHeadersRow = true;
					}

					if ( addHeadersRow )
					{
						HeadersRow headersRow = new HeadersRow( parentRow.ParentCollection, true );
						rowsToAddHeadersFor.Add( headersRow );
					}

					parentRow = parentRow.ParentRow;
				}

				// Ancestors are collected bottom up. Reversing them adds headers top down.
				rowsToAddHeadersFor.Reverse( );
				VisibleRow attachedHeadersRow = null;
				foreach ( HeadersRow headersRow in rowsToAddHeadersFor )
				{
					this.AddVisibleRow( ref context, headersRow );

					// Attach the attached headers row to the newly created visible row.
					// 
					if ( null != context.lastRowInserted )
						context.lastRowInserted.AttachedHeadersRow = attachedHeadersRow;

					attachedHeadersRow = context.lastRowInserted;
				}
				
				return attachedHeadersRow;
			}

			return null;
		}

		#endregion // AddHeadersHelper

		#region AddVisibleRow

		internal void AddVisibleRow( ref VisibleRowFetchRowContext context, UltraGridRow row )
		{
			VisibleRow attachedHeadersRow = this.AddHeadersHelper( ref context, row );

			VisibleRow parentVisibleRow = this.GetParentVisibleRowHelper( ref context, row );

			VisibleRow newVisibleRow = context.VisibleRows.VisibleRowFromCache;
			newVisibleRow.Initialize( parentVisibleRow, row );

			// Save the visible row in the map.
			context.ParentVisibleRowMap[ row ] = newVisibleRow;

			// Attached header rows are tracked through the map and orientation but are not part of
			// the visible list.
			if ( ! ( newVisibleRow.Row is HeadersRow && ((HeadersRow)((HeadersRow)newVisibleRow.Row)).IsAttachedHeader ) )
				context.VisibleRows.InternalAdd( newVisibleRow );

			if ( context.fetchBackward )
				this.OrientVisibleRowBackward( ref context, newVisibleRow );
			else
				this.OrientVisibleRowForward( ref context, newVisibleRow );

			context.lastRowInserted = newVisibleRow;

			newVisibleRow.AttachedHeadersRow = attachedHeadersRow;
		}

		#endregion // AddVisibleRow

		#region AddTopFixedRows
		
		internal void AddTopFixedRows( ref VisibleRowFetchRowContext context )
		{
			UltraGridLayout layout = this.Layout;
			RowsCollection rowsCollection = layout.Rows;

			UltraGridRow[] fixedRows = rowsCollection.GetFixedRows( true );
			if ( null != fixedRows && fixedRows.Length > 0 )
			{
				for ( int i = 0; i < fixedRows.Length; i++ )
				{
					UltraGridRow row = fixedRows[ i ];
					this.AddVisibleRow( ref context, row );
				}
			}
		}

		#endregion // AddTopFixedRows
		
		#region AddBottomFixedRows

		internal void AddBottomFixedRows( ref VisibleRowFetchRowContext context )
		{
			UltraGridLayout layout = this.Layout;
			RowsCollection rowsCollection = layout.Rows;

			UltraGridRow[] fixedRows = rowsCollection.GetFixedRows( false );

			if ( null != fixedRows )
			{
				// The first bottom fixed row doesn't show headers.
				//
				for ( int i = 0; i < fixedRows.Length; i++ )
				{
					UltraGridRow row = fixedRows[ i ];
					this.AddVisibleRow( ref context, row );

					// The first bottom fixed row never shows a header.
					if ( i == 0 && context.lastRowInserted != null )
						this.SetHasHeaderHelper( ref context, context.lastRowInserted, false );
				}
			}
		}

		#endregion // AddBottomFixedRows

		#endregion // Add******Row(s)
		
		#region InternalOrientVisibleRowForward
		
		internal void InternalOrientVisibleRowForward( ref VisibleRowFetchRowContext context, VisibleRow visibleRow )
		{
			this.OrientVisibleRowForward( ref context, visibleRow );
		}

		#endregion // InternalOrientVisibleRowForward

		#region SetHasHeaderHelper

		internal void SetHasHeaderHelper( ref VisibleRowFetchRowContext context, VisibleRow vr, bool hasHeader )
		{
			vr.HasHeader = hasHeader;

			// Keep track of headers shown per row island when HeaderPlacement is OncePerRowIsland
			// or OncePerGroupedRowIsland.
			// 
			if ( ! HasMultiRowTiers )
			{
				HeaderPlacement hp = vr.Band.HeaderPlacementResolved;

				if ( HeaderPlacement.OncePerRowIsland == hp || HeaderPlacement.OncePerGroupedRowIsland == hp )
				{
					vr.HasHeader = false;

					// OncePerRowIsland keys on the row's own collection, and the grouped variant
					// keys on the top-level collection. Only the first row to claim a key keeps
					// its header.
					object bandFlagKey = HeaderPlacement.OncePerRowIsland == hp
						? (object)vr.Row.ParentCollection
						: (object)vr.Row.ParentCollection.TopLevelRowsCollection;

					if ( ! context.CurrentHeaders.ContainsKey( bandFlagKey ) )
					{
						context.CurrentHeaders[ bandFlagKey ] = DBNull.Value;

						vr.HasHeader = hasHeader;
					}
				}
				else if ( HeaderPlacement.FixedOnTop == hp )
				{
					// FixedOnTop headers are drawn in the fixed header area, never on rows.
					vr.HasHeader = false;
				}
			}
		}

		#endregion // SetHasHeaderHelper

		#region Fixed Header Height Caching

		private void BeginFixedHeaderHeightCaching( )
		{
            fixedHeaderHeightCachingCounter++;
		}

		private void EndFixedHeaderHeightCaching( )
		{
			// An unmatched End is ignored so the counter never goes negative.
			if ( fixedHeaderHeightCachingCounter == 0 )
				return;

            fixedHeaderHeightCachingCounter--;
			// Caches are cleared only when the outermost Begin ends.
			if ( fixedHeaderHeightCachingCounter == 0 )
			{
                cachedFixedHeaderHeight = -1;
				this.totalHeaderHeightCache = null;				
			}
		}

		internal bool FixedHeaderHeightCachingEnabled
		{
			get
			{
				return this.fixedHeaderHeightCachingCounter > 0;
			}
		}

		internal Dictionary<UltraGridBand, int> TotalHeaderHeightCache
		{
			get
			{
				if ( null == this.totalHeaderHeightCache )
					this.totalHeaderHeightCache = new Dictionary<UltraGridBand, int>( this.Layout.Bands.Count );

				return this.totalHeaderHeightCache;
			}
		}
		#endregion // Fixed Header Height Caching

		#endregion // Private Methods for fixed rows

		#endregion // Committed


		#region CanCollapseChildBands

		internal virtual bool CanCollapseChildBands()
		{
			if (null == layout)
				return false;

			switch (layout.BandExpansionIndicators)
			{
				case BandExpansionIndicators.None:
					return false;

				case BandExpansionIndicators.ShowOnChildBands:
					return true;

				default:
					return false;
			}
		}
		#endregion // CanCollapseChildBands

		#region ScrollableAreaFinder

		private class ScrollableAreaFinder
		{ 
			#region VisibleRowInfo

			internal class VisibleRowInfo
			{
				internal const float ROUNDING_ERROR_MARGIN = 0.1f;

				internal UltraGridRow row;
				internal float top;
				internal float bottom;

				internal VisibleRowInfo( VisibleRow vr )
				{
					this.row = vr.Row;
					UltraGridBase grid = vr.Row.Band.Layout.Grid;
					// Tops and bottoms are stored in zoomed, and therefore possibly fractional,
					// pixels, which is why comparisons use ROUNDING_ERROR_MARGIN.
					this.top = vr.Top * grid.ZoomFactor;
					this.bottom = vr.Bottom * grid.ZoomFactor;
				}

				public override int GetHashCode()
				{
					return this.row.GetHashCode( ) ^ (int)Math.Round( this.bottom - this.top );
				}

				public override bool Equals( object o )
				{
					VisibleRowInfo other = o as VisibleRowInfo;
					return null != other && this.row == other.row 
						&& Math.Abs( this.bottom - this.top - ( other.bottom - other.top ) ) < ROUNDING_ERROR_MARGIN;
				}
			}

			#endregion // VisibleRowInfo

			#region Private Variables

			private VisibleRowInfo[] oo;
			private VisibleRowInfo[] nn;

			// The extent of the row scroll region.
			// 
			private int rsrExtent;

			#endregion // Private Variables

			#region Constructor

			private ScrollableAreaFinder( ref ScrollRowsContext scrollContext, VisibleRowInfo[] oldVisibleRows, VisibleRowInfo[] newVisibleRows )
			{
				this.oo = oldVisibleRows;
				this.nn = newVisibleRows;

				this.rsrExtent = GetRsrExtent( scrollContext.rowScrollRegion );
			}

			#endregion // Constructor

			#region GetRsrExtent

			private static int GetRsrExtent( RowScrollRegion rsr )
			{
				int extent = rsr.ZoomedExtent;

				// The horizontal scrollbar overlaps only the last visible region, and only when a
				// column scrollbar element actually exists in the data area.
				bool removeRsrHScrollbarExtent = rsr.IsLastVisibleRegion;
				UltraGridLayout layout = rsr.Layout;
				if ( removeRsrHScrollbarExtent && null != layout && null != layout.DataAreaElement )
				{
					Infragistics.Win.UIElement element = GridUtils.GetChild( layout.DataAreaElement, typeof( ColScrollbarUIElement ) );
					removeRsrHScrollbarExtent = null != element;
				}

				if ( removeRsrHScrollbarExtent )
				{
					int scrollbarHeight = null != layout ? layout.HorizontalScrollBarHeightResolved : SystemInformation.HorizontalScrollBarHeight;
					// The scrollbar height is converted to zoomed pixels to match ZoomedExtent.
					scrollbarHeight = Utilities.GetZoomedValue( scrollbarHeight, layout.Grid, false );
					extent -= scrollbarHeight;
				}

				return extent;
			}

			#endregion // GetRsrExtent

			#region GetVisibleRowInfos

			internal static VisibleRowInfo[] GetVisibleRowInfos( ref ScrollRowsContext scrollContext )
			{
				VisibleRowsCollection visibleRows = scrollContext.VisibleRows;
				List<VisibleRowInfo> rowsInfoList = new List<VisibleRowInfo>( visibleRows.Count );
				
				int rsrExtent = GetRsrExtent( scrollContext.rowScrollRegion );

				for ( int i = 0, count = visibleRows.Count; i < count; i++ )
				{
					VisibleRow vr = visibleRows[i];
					VisibleRowInfo rowInfo = new VisibleRowInfo( vr );

					// Only rows fully inside the area above the horizontal scrollbar and not
					// clipped are recorded. Partially shown rows would otherwise be blitted with
					// missing pixels.
					if ( rowInfo.top >= 0 
						// If the row does not fit in the area above the horizontal scrollbar, skip it.
						&& rowInfo.bottom <= rsrExtent 
						// If the row has been clipped, skip it.
						&& !vr.IsClipBottomToSet )
					{
						rowsInfoList.Add( rowInfo );
					}
				}

				return rowsInfoList.ToArray( );
			}

			#endregion // GetVisibleRowInfos

			#region FindAreasToScrollHelper

			internal static void FindAreasToScrollHelper( ref ScrollRowsContext scrollContext, VisibleRowInfo[] oldVisibleRows )
			{
				VisibleRowInfo[] newVisibleRows = GetVisibleRowInfos( ref scrollContext );
				ScrollableAreaFinder saf = new ScrollableAreaFinder( ref scrollContext, oldVisibleRows, newVisibleRows );
				saf.FindAreasToScroll( ref scrollContext );
			}

			#endregion // FindAreasToScrollHelper

			#region Matches

			/// <summary>
			/// Two infos match when they hold the same row and both edges differ by the expected
			/// shift within the float rounding margin. This lets zoomed coordinates that differ by
			/// a fraction of a pixel still match.
			/// </summary>
			internal static bool Matches( VisibleRowInfo oldVr, VisibleRowInfo newVr, float ooDelta )
			{
				return oldVr.row == newVr.row
					&& Math.Abs( ooDelta + oldVr.top - newVr.top ) <= VisibleRowInfo.ROUNDING_ERROR_MARGIN
					&& Math.Abs( ooDelta + oldVr.bottom - newVr.bottom ) <= VisibleRowInfo.ROUNDING_ERROR_MARGIN;
			}

			#endregion // Matches

			#region GetMatchingRowsCount

			internal int GetMatchingRowsCount( int ooStart, int nnStart, bool forward, float ooDelta )
			{
				int i;
				int count = 0;

				if ( forward )
				{
					// Stops at the shorter remaining tail so neither array is indexed past its
					// end.
					for ( i = 0; i < Math.Min( oo.Length - ooStart, nn.Length - nnStart ); i++ )
					{
						if ( ! Matches( oo[ooStart + i], nn[nnStart + i], ooDelta ) )
							break;

						count++;
					}
				}
				else
				{
					// Walks backwards, so at most min(ooStart, nnStart) + 1 pairs exist before one
					// array's index would go below zero.
					for ( i = 0; i <= Math.Min( ooStart, nnStart ); i++ )
					{
						if ( ! Matches( oo[ooStart - i], nn[nnStart - i], ooDelta ) )
							break;

						count++;
					}
				}

				return count;
			}

			#endregion // GetMatchingRowsCount

			#region FindAreasToScroll

			/// <summary>
			/// Works out the part of the old picture that can be blitted to its new place, so only
			/// the exposed strips need repainting. Rows matched at the top (count0) and at the
			/// bottom (count1) with no shift did not move. Only the rows between them are searched
			/// for a shifted run. For example, old rows A,B,C,D at tops 0,20,40,60 and new rows
			/// B,C,D,E at tops 0,20,40,60 give count0 = 0 and count1 = 0. B is then found at new
			/// index 0, so the offset is 0 - 20 = -20 and three rows match. The scroll rect is old
			/// 20..80, and only E's strip is invalidated.
			/// </summary>
			internal void FindAreasToScroll( ref ScrollRowsContext scrollContext )
			{
				// First match the rows in those arrays starting at the first index.
				// 
				int count0 = this.GetMatchingRowsCount( 0, 0, true, 0 );

				// Next match the rows in those arrays starting at the bottom up.
				// 
				int count1 = this.GetMatchingRowsCount( this.oo.Length - 1, this.nn.Length - 1, false, 0 );

				bool noScrollablesFound = true;
				
				// If the rows matched from the top and from the bottom already cover every new
				// row, nothing moved within the region and no scrollable run is needed.
				if ( count0 + count1 < this.nn.Length )
				{
					// Initialize the scrollable area to an empty rectangle.
					//
					RectangleF scrollable = RectangleF.Empty;

					// These two rectangle comprising the top and the bottom areas get invalidated.
					//
					RectangleF invalidableTop = RectangleF.Empty;
					RectangleF invalidableBottom = RectangleF.Empty;

					// This is the offset by which the matched rows shift.
					// 
					float scrollOffset = 0;

					// Start with index adjacent to the matched rows.
					//
					int oo_first = count0;
					int oo_last = this.oo.Length - count1 - 1;

					// The strip to invalidate starts below the last row that matched in place at
					// the top, or at 0 when none matched.
					float newTop = count0 > 0 ? nn[count0 - 1].bottom : 0;
					// The strip ends above the first row that matched in place at the bottom, or
					// at the scrollbar-adjusted region extent when none matched.
					float newBottom = count1 > 0 ? nn[this.nn.Length - count1].top : this.rsrExtent;

					if ( oo_first >= 0 && oo_last >= 0 )
					{
						int index = Array.IndexOf( this.nn, this.oo[oo_first] );
						// The first unmatched old row may have scrolled out. In that case the next
						// old row is tried, but only while both arrays still have an element at
						// that index.
						if ( index < 0 && this.nn.Length > 1 + oo_first && this.oo.Length > 1 + oo_first )
						{
							// If we don't find this value in the new array, try the next one in the old array.
							//
							oo_first++;
							index = Array.IndexOf( this.nn, this.oo[oo_first] );
							// A match found before the advanced old index would pair rows in
							// reverse order, so it is discarded and the bottom-up search is used
							// instead.
							if ( index < oo_first )
								index = -1;
						}

						if ( index >= 0 )
						{
							// A positive offset means the content moved down (scroll up) and a
							// negative one means it moved up. Rows are then matched forward with
							// this offset applied.
							scrollOffset = this.nn[index].top - this.oo[oo_first].top;

							int numberOfFullyVisibleMatchingRows = this.GetMatchingRowsCount( 
								oo_first, index, true, scrollOffset );

							if ( numberOfFullyVisibleMatchingRows > 0 )
							{
								// The scrollable rect is in old coordinates. Adding scrollOffset
								// back gives where the pixels land.
								scrollable.Y = this.nn[index].top - scrollOffset;
								scrollable.Height = this.nn[index + numberOfFullyVisibleMatchingRows - 1].bottom
									- this.nn[index].top;
							}
						}
						else
						{
							// Compute the index from the bottom.
							// 
							index = Array.IndexOf( this.nn, this.oo[oo_last] );
							// With no forward match, the search anchors on the last unmatched old
							// row and matches backwards, measuring the offset from bottoms.
							if ( index >= 0 )
							{
								scrollOffset = this.nn[index].bottom - this.oo[oo_last].bottom;

								int numberOfFullyVisibleMatchingRows = this.GetMatchingRowsCount( 
									oo_last, index, false, scrollOffset );

								if ( numberOfFullyVisibleMatchingRows > 0 )
								{
									scrollable.Y = this.nn[index - numberOfFullyVisibleMatchingRows + 1].top - scrollOffset;
									scrollable.Height = this.nn[index].bottom - this.nn[index - numberOfFullyVisibleMatchingRows + 1].top;
								}
							}
						}
					}

					if ( ! scrollable.IsEmpty  )
					{
						// Rounded because row infos are in zoomed float pixels while the scroll
						// delta is an integer pixel count.
						scrollContext.scrollDelta = (int)Math.Round( scrollOffset );

						invalidableTop.Y = newTop;
						invalidableTop.Height = scrollable.Y + scrollOffset - invalidableTop.Y;

						invalidableBottom.Y = scrollable.Bottom + scrollOffset;
						invalidableBottom.Height = newBottom - invalidableBottom.Y;

						// When the content shifts down, the exposed strip is above the moved
						// block. The two rectangles computed for the upward case therefore trade
						// places.
						if ( scrollOffset > 0 )
						{
							// Since the scrollable area shifted down, swap the invalid rectangles.
							//
							RectangleF tmp = invalidableTop; invalidableTop = invalidableBottom; invalidableBottom = tmp;
						}

						// The rectangles so far are relative to the row scroll region. Offsetting
						// by its zoomed origin makes them control coordinates.
						scrollable.Offset( 0, scrollContext.rowScrollRegion.ZoomedOrigin );
						invalidableTop.Offset( 0, scrollContext.rowScrollRegion.ZoomedOrigin );
						invalidableBottom.Offset( 0, scrollContext.rowScrollRegion.ZoomedOrigin );
						
						scrollContext.scrollRect = Rectangle.Round( scrollable );
						scrollContext.invalidRect = Rectangle.Round( invalidableTop );
						scrollContext.invalidRect2 = Rectangle.Round( invalidableBottom );

						scrollContext.invalidate = true;
						noScrollablesFound = false;
					}
				}
				else if ( count0 == count1 && count0 == nn.Length && nn.Length > 0 && nn[0].top == oo[0].top )
				{
					// If the visible rows were not changed at all, then don't invalidate.
					// 
					noScrollablesFound = false;
				}

				// No usable run was found. A non-zero delta makes the region repaint itself as a
				// whole.
				if ( noScrollablesFound )
				{
					// Set the scroll delta to non-zero so the rsr will invalidate itself.
					//
					scrollContext.scrollDelta = -1;
					scrollContext.invalidate = true;
				}
			}

			#endregion // FindAreasToScroll
		}

		#endregion // ScrollableAreaFinder
	}
}
