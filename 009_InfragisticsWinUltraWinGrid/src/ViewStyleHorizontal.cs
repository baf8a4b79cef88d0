using System;

using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;



namespace Infragistics.Win.UltraWinGrid
{
    #region ScrollRowsContext Struct
    internal struct ScrollRowsContext
    {
        internal ScrollRowsContext( ScrollEventType scrollType,
            RowScrollRegion rowScrollRegion, 
            int scrollTrackPos, 
            int scrollMin, 
            int scrollMax,
            Rectangle regionRect )
        {
            this.scrollType = scrollType;
            this.rowScrollRegion = rowScrollRegion;
            this.scrollTrackPos = scrollTrackPos;
			this.scrollMin = scrollMin;
            this.scrollMax = scrollMax;

            this.scrollRect = regionRect;
            this.invalidRect = regionRect;

            this.scrollDelta = 0;
            this.invalidate = false;
            this.forceScroll = false;
            
            this.visibleRows = this.rowScrollRegion.VisibleRows;

            this.invalidRect2 = System.Drawing.Rectangle.Empty;

            if ( UseScrollWindow.VerticalOnly == this.rowScrollRegion.Layout.UseScrollWindow ||
                UseScrollWindow.Both == this.rowScrollRegion.Layout.UseScrollWindow )
                this.findScrollableArea = true;
            else
                this.findScrollableArea = false;

            this.panDeltaAbsolute = 0;
        }

        internal ScrollEventType		scrollType;
        internal RowScrollRegion		rowScrollRegion;
		internal int		            scrollTrackPos;
		internal int                    scrollMin;
        internal int					scrollMax;

        internal System.Drawing.Rectangle	scrollRect;
        internal System.Drawing.Rectangle	invalidRect;

        internal int		scrollDelta;
		internal bool		invalidate; 
		internal bool		forceScroll;

        private VisibleRowsCollection visibleRows;
        
        // When we group by a column and drag the scroll thump quickly, it will sometimes scroll to the bottom
        // much faster than it used to before the optimization. The problem is that the rows are being recreated
        // for a tier, when before they were just being scrolled. This is happening because the tier is being destroyed
        // and we invalidate the part of the screen where the destroyed tiers were. Looking at the code for the
        // Invalidate methods, we see that it is recreating the rows for the tier if the tier is invalidated (such as
        // when we scroll to the bottom). If we didn't invalidate that area, it would force a scroll instead of a
        // recreation of the rows. It is hard to verify that the scroll will always be valid to not invalidating the
        // screen, but we are doing it for when the group by column doesn' have column totals side-by-side and that
        // must still work, so we will do it. 
        //
        internal System.Drawing.Rectangle	invalidRect2;

        // Added cases where a wheel scroll causes scrollRegions to be scrolled and invalidated in
        // addition to this one. The reason for this is the partial-scrolling of the band hierarchies.
        // 
        internal bool findScrollableArea;

        // In case of parent-scrolling, we need to know the absolute value of the pan delta.
        // 
        internal int panDeltaAbsolute;

        internal VisibleRowsCollection VisibleRows
        {
            get { return this.visibleRows; }
        }
	} 
    #endregion //ScrollRowsContext Struct

    #region VisibleRowFetchRowContext Struct
    internal struct VisibleRowFetchRowContext
    {
        internal VisibleRowFetchRowContext( RowScrollRegion rowScrollRegion ) : this( rowScrollRegion, false )
        { }

        internal VisibleRowFetchRowContext( RowScrollRegion rowScrollRegion, bool fetchBackward )
        {
            this.rowScrollRegion = rowScrollRegion;
            this.regionHeight = rowScrollRegion.Extent;
            this.fetchBackward = fetchBackward;
            this.maxTiersToAdd = 0;
            this.lastTierAdded  = -1;
            this.tiersAdded  = 0;
            this.lastRowInserted  = null;
            this.insertBefore  = null;
            this.insertAfter  = null;
            this.beginAtRow  = null;
            this.beginAtVisibleRow  = null;
            int depthEnforced = null != rowScrollRegion.Layout ? rowScrollRegion.Layout.MaxBandDepthEnforced : 100;
            this.headerBands = new UltraGridBand[ depthEnforced ];

            this.visibleRows = this.rowScrollRegion.VisibleRows;
            this.parentVisibleRowMap = null;
            this.currentHeaders = null;
            this.isBottomFixedRowsContext = false;
        }

        internal Hashtable ParentVisibleRowMap
        {
            get
            {
                if ( this.parentVisibleRowMap == null )
                    this.parentVisibleRowMap = new Hashtable( );

                return this.parentVisibleRowMap;
            }
        }

        internal VisibleRowsCollection VisibleRows 
        {
            get { return this.visibleRows; }
        }

        internal Hashtable CurrentHeaders
        {
            get
            {
                if ( null == this.currentHeaders )
                    this.currentHeaders = new Hashtable( );

                return this.currentHeaders;
            }
        }

        internal RowScrollRegion	rowScrollRegion;
        internal bool               fetchBackward;
        internal int				regionHeight;
        internal int                tiersAdded;
        internal int                maxTiersToAdd;
        internal int                lastTierAdded ;
        internal VisibleRow			lastRowInserted;
        internal VisibleRow			insertBefore;
        internal VisibleRow         insertAfter;
        internal UltraGridRow       beginAtRow;
        internal VisibleRow         beginAtVisibleRow;
        private VisibleRowsCollection visibleRows;
        internal UltraGridBand[]    headerBands;
        private Hashtable parentVisibleRowMap;
        private Hashtable currentHeaders;

        internal bool isBottomFixedRowsContext;
    } 
    #endregion //VisibleRowFetchRowContext Struct

    #region ViewStyleHorizontal Class
    /// <summary>
    /// The ViewStyleHorizontal is a multi-row tier per band row impl style.
    /// </summary>
    internal class ViewStyleHorizontal : ViewStyleMultiBase
    {
        internal ViewStyleHorizontal(UltraGridLayout layout) : base( layout ) { }

        internal override bool HasMultiRowTiers
        {
            get { return true; }
        }

        internal override void FitColumnsToWidth( )
        {
            // Auto-fit only runs when the layout asks for it and the grid control exists and has a
            // non-empty client area. Otherwise the widths are left as they are.
            if ( ! this.Layout.AutoFitAllColumns )
                return;

            if ( null == this.Layout.Grid )
                return;

            if ( !this.Layout.Grid.Created )
                return;

            Rectangle gridClipRect = this.Layout.Grid.GridClientAreaRectangle;

            if (gridClipRect.IsEmpty)
                return;

            int vsbW = null != this.Layout ? this.Layout.VerticalScrollBarWidthResolved : SystemInformation.VerticalScrollBarWidth;


            // Width left after removing the vertical scroll bar and a border on each side. The
            // grid client rectangle's Right is used, so a client area that does not start at zero
            // counts its left offset too.
            int maxW = gridClipRect.Right - vsbW - 2 * this.Layout.GetBorderThickness( this.Layout.BorderStyleResolved );

            if (maxW <= 0)
                return;


            int[] bandWidths = new int[this.Layout.SortedBands.Count];
            int cmbW = 0;       // Color Model Band Width
            int cmb_index = -1;	//Color Model Band Index
            int maxBand	= -1;
            for (int i = 0; i < this.Layout.SortedBands.Count; i++)
            {
                UltraGridBand band = this.Layout.SortedBands[i];

                if ( band.HiddenResolved )
                    continue;

                int cur_band	= band.HierarchicalLevel;
                maxBand			= Math.Max(cur_band, maxBand);

                if (band.CardView) 
                    continue;

                cmb_index = Math.Max(cur_band, cmb_index);
                // cmbW tracks the right edge of the widest non-card band, origin plus extent, not
                // a sum of widths.
                cmbW  = Math.Max(cmbW, band.GetOrigin(BandOrigin.PreRowArea) + band.GetExtent(BandOrigin.PreRowArea));

                // bandWidths is indexed by hierarchical level. This assumes no level reaches
                // SortedBands.Count, which holds when every level has at least one band.
                bandWidths[cur_band] = Math.Max( bandWidths[cur_band], band.GetExtent( BandOrigin.PreRowArea ) );
            }

            // No visible non-card band was found, so there is nothing to scale.
            if (cmb_index < 0)
                return;  
            
            if (maxBand > cmb_index)
            {
                int gap = 0 ;
                for ( int i = 0 ; i <= cmb_index ; i++ )
                    gap += bandWidths[i];

                int gapW = gap/((cmb_index+1));
                cmbW += gapW * (maxBand-cmb_index); 
            }

            // cmbW contains the total width of the col region and if that is more than the 
            // max available width then we need to resize each band to fit in the available size
            //
            if (cmbW == maxW)
                return;
                            
            // Scale factor from the measured width to the available width. cmbW is at least 1
            // here, since a non-card band was found at cmb_index, so the division cannot be by
            // zero unless every non-card band has a zero pre-row extent. Example: maxW 600 and
            // cmbW 800 give 0.75.
            double mul = (double)maxW/cmbW;

            for (int i = 0; i < this.Layout.SortedBands.Count; i++)
            {
                UltraGridBand band = this.Layout.SortedBands[i];

                if ( band.HiddenResolved )
                    continue;

                if ( band.CardView )
                    continue;

                int cur_index = band.HierarchicalLevel;
				
                int cur_inc;
				// The deepest visible level is fitted to the full available width, so its right
				// edge lands exactly on maxW and rounding cannot leave a gap.
				if ( cur_index == maxBand )
                    cur_inc = maxW;
                else 
                {
                    // Other levels get the scaled sum of band widths from level 0 through their
                    // own level. Example: widths 100 and 60 with mul 0.75 give level 1 a width of
                    // 120.
                    int gap = 0 ;
                    for ( int j = 0 ; j <= cur_index ; j++ )
                        gap += bandWidths[j];
                    cur_inc = (int)(mul * gap);
                }

                // Each band is fitted before its origins are reset, because the new origins of its
                // rows and child bands depend on the new widths.
                band.FitColumnsToWidth( cur_inc );

                // now re position the origins of the rows and childbands
                band.ResetBandOrigins( true );
            }
        }

		internal override bool RecreateHeaderList( ColScrollRegion csr )
        {
            // The list is always cleared first. When there are no bands, the region is left with
            // no headers and false is returned.
            csr.VisibleHeaders.InternalClear();

            // Make sure that we have some bands before continuing further.
            //
			if ( csr.Layout.SortedBands.Count < 1 )
				return false;

            bool headerAdded = false;

            int firstHeaderOrigin			= csr.Position;
			int bandOrigin, bandExtent;

            // If we are using fixed headers and there are no empty exclusive items in the
            // excluded column scrolling region then we don't need to worry about band's 
            // headers not being visible directly under parent band's columns.
            bool areHeadersFixed = csr.Layout.UseFixedHeaders 
                && !csr.HasExclusiveItems;

			if ( areHeadersFixed )
			{ 
				for ( int i = 0; i < csr.Layout.SortedBands.Count; i++ )
				{
					UltraGridBand band = csr.Layout.SortedBands[i];

					if ( band.HiddenResolved )
						continue;
                    
					int chk_origin = csr.Position;
					// The computed origin and extent are not used in this branch. The call is kept
					// so that its side effects on the band's horizontal metrics run for each
					// visible band.
					UltraGridBand.GetBandOriginExtent_HorizontalViewStyle( band, csr, ref chk_origin, out bandOrigin, out bandExtent );

					// AddBandHeaders is evaluated first, so the || cannot short-circuit and skip
					// adding the headers for later bands once one band has already added some.
					headerAdded = AddBandHeaders( csr, band ) || headerAdded;
				}
			}
            else
            {
                // Iterate over all the bands and add the headers of the ones which fall in
                // the current scrolling region.
                //			
                for ( int i = 0; i < csr.Layout.SortedBands.Count; i++ )
                {
                    UltraGridBand band = csr.Layout.SortedBands[i];

                    bandOrigin = csr.GetBandOrigin( band );
                    bandExtent = csr.GetBandExtent( band );

					if ( band.HiddenResolved )
						continue;

                    // Bands whose right edge lies left of the region's scroll position are fully
                    // scrolled out, so their headers are skipped.
                    if ( bandOrigin + bandExtent < firstHeaderOrigin )
						continue;

					headerAdded = AddBandHeaders( csr, band ) || headerAdded;
                }
            }

            return headerAdded;

        }

        /// <summary>
        /// Helper functio that sets the right header in the context headerBands array
        /// SetContextHeaderArray. It marks the ancestor bands as well if not already
        /// set in the headerBands array.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="visibleRow">VisibleRow.</param>
        protected static void SetContextHeaderArray( ref VisibleRowFetchRowContext context, VisibleRow visibleRow )
        {
            int bandIndex = visibleRow.Band.HierarchicalLevel;
            if ( null == context.headerBands[bandIndex] )
            {
                // First set the header array for the given band.
                //
                context.headerBands[bandIndex] = visibleRow.Band;

                // Iterate over the parent bands and if the appropriate header is not already set,
                // set it to the parent band.
                // 
                while ( bandIndex > 0 && null == context.headerBands[bandIndex - 1] )
                {
                    // The slot at bandIndex was filled just before this step, either on entry or
                    // by the previous loop pass, so ParentBand is read from a non-null band.
                    context.headerBands[bandIndex - 1] = context.headerBands[bandIndex].ParentBand;
                    bandIndex--;
                }
            }
        }



        #region OrientVisibleRowForward

        // This function also sets the tier of the visibleRow.
        // 
        protected override void OrientVisibleRowForward( ref VisibleRowFetchRowContext context, VisibleRow	visibleRow )
        {
            SetHasHeaderHelper( ref context, visibleRow, false );
            visibleRow.PostRowSpacing = 0;

            if ( context.lastRowInserted == null )
            {
                // The first row is pinned just below the fixed headers. Its ancestors are then
                // shifted by the same amount so the parent rows sharing its tier stay level with
                // it.
                int origTop = visibleRow.GetTop();
                visibleRow.Tier = 0;
                visibleRow.SetTop( this.GetFixedHeaderHeight(true) + context.rowScrollRegion.ScrollOffset );

                visibleRow.SpecialFlags = CalculateRowSpecialFlags( visibleRow, context.lastRowInserted );

                // Adjust the position of parent visible rows to align the visible row on the same level.
                int difference = visibleRow.GetTop() - origTop;
                VisibleRow parent = visibleRow.ParentVisibleRow;

                while ( parent != null && difference != 0 )
                {
                    parent.SetTop( parent.GetTop() + difference );
                    parent = parent.ParentVisibleRow;
                }

                // Also fill up the context.headerBands array.
                SetContextHeaderArray( ref context, visibleRow );
                return;
            }

            int lastTier		= context.lastRowInserted.Tier;
            bool tierChange		= false;
            bool indentChange   = false;
            bool siblingBand	= false;

            UltraGridRow thisRow = visibleRow.Row;
            UltraGridRow lastRow = context.lastRowInserted.Row;
            // A row in the same band as the previous one always starts a new tier directly under
            // it. OrigTop is used so that header height added to the previous row does not shift
            // the next one.
            if ( thisRow.Band == lastRow.Band ) 
            {
                tierChange = true;

                visibleRow.SetTop( context.lastRowInserted.OrigTop +
                    context.lastRowInserted.GetTotalHeight( true ) );
            }
            else 
            {															
                siblingBand		= thisRow.Band.HasSiblingBands;

                // If none of the sibling bands shows column headers, the headers of this band
                // don't have to be displayed again.
                //
                UltraGridBand thisBand = thisRow.Band;
                // With fixed-on-top headers, sibling bands only force headers to be repeated when
                // at least one visible sibling shows column headers.
                if ( siblingBand && thisBand.HeaderPlacementResolved == HeaderPlacement.FixedOnTop )
                {
                    bool siblingHasHeaders = false;
                    // Starts at 1 because index 0 of SortedBands is taken to be a root band, which
                    // cannot be a sibling with a shared non-null parent here.
                    for ( int i = 1; i < thisBand.Layout.SortedBands.Count; i++ )
                    {
                        UltraGridBand otherBand = thisBand.Layout.SortedBands[i];
                        if ( otherBand != thisBand &&
                            !otherBand.HiddenResolved &&
                            otherBand.ParentBand == thisBand.ParentBand &&
                            otherBand.ColHeadersVisible )
                        {
                            siblingHasHeaders = true;
                            break;
                        }
                    }

                    if ( !siblingHasHeaders )
                        siblingBand = false;
                }

                // Even if the current band has no sibling bands, there could be other bands on the
                // same level or bands outside of its ancestor chain.
                //
                if ( !siblingBand )
                {
                    for ( int i = 0; i < this.Layout.SortedBands.Count; i++ )
                    {
                        UltraGridBand band = this.Layout.SortedBands[i];
                        if ( band.HiddenResolved || band == thisRow.Band )
                            continue;

                        int bandLevel = band.HierarchicalLevel;
                        int thisLevel = thisRow.Band.HierarchicalLevel;

                        if ( bandLevel == thisLevel && band.ColHeadersVisible )
                        {
                            siblingBand = true;
                            break;
                        }

                        // A shallower band that is not an ancestor of this band belongs to another
                        // branch. Its headers may be on screen, so this band's header has to be
                        // shown again.
                        if ( bandLevel < thisLevel && !thisRow.Band.IsDescendantOfBand( band ) )
                        {
                            siblingBand = true;
                            break;
                        }
                    }
                }

                // A child directly after its parent shares the parent's tier and top, so it sits
                // to the right of the parent's columns rather than below it.
                if ( visibleRow.ParentVisibleRow == context.lastRowInserted )
                    visibleRow.SetTop( visibleRow.ParentVisibleRow.OrigTop );
                else
                {
                    tierChange		= true;
                    indentChange    = true;

                    UltraGridRow commonParent = thisRow.GetCommonParent( lastRow );

                    // A jump to another branch goes below the lowest bottom among the previous row
                    // and its ancestors, up to the common parent, so no tier overlaps the one it
                    // leaves.
                    int maxBottom = context.lastRowInserted.GetTop() + context.lastRowInserted.GetTotalHeight( true );
                    VisibleRow tempVisibleRow = context.lastRowInserted.ParentVisibleRow;

                    // A previous row that sits on its parent's tier and is shallower than the new
                    // row does not need extra spacing before the new row.
                    if ( tempVisibleRow != null &&
                        tempVisibleRow.Tier == context.lastRowInserted.Tier &&
                        context.lastRowInserted.Band.HierarchicalLevel < visibleRow.Band.HierarchicalLevel )
                        indentChange = false;

                    while ( tempVisibleRow != null )
                    {
                        // if we found that another tier row has the common parent then stop
                        // looping
                        if ( commonParent == tempVisibleRow.Row )
                            // we are already tall enough
                            break;

                        maxBottom = Math.Max( maxBottom, tempVisibleRow.GetTop() + tempVisibleRow.GetTotalHeight( true ) );
                        tempVisibleRow = tempVisibleRow.ParentVisibleRow;
                    }

                    visibleRow.SetTop( maxBottom + ( indentChange ? this.Layout.InterBandSpacing : 0 ) );
                    // Even when no spacing was added to this row's top, the previous row still
                    // gets inter-band spacing below it.
                    indentChange = true;
                }
            }

            if ( tierChange )
                lastTier++;

            visibleRow.Tier = lastTier;

            context.lastRowInserted.PostRowSpacing = indentChange ? this.Layout.InterBandSpacing : 0;

            bool headerUpdated = false;

            // Headers are only repeated when the row sits below the fixed header area. The +1
            // allows a row placed exactly at the fixed header height, give or take a pixel, to
            // reuse the fixed headers.
            if ( siblingBand && visibleRow.OrigTop > this.GetFixedHeaderHeight(false) + 1 )
            {
                int visibleRowIndex = visibleRow.Band.HierarchicalLevel;

                if ( null == context.headerBands[visibleRowIndex] )
                {
                    for ( int i = 0; i < this.Layout.SortedBands.Count; i++ )
                    {
                        UltraGridBand band = this.Layout.SortedBands[i];

                        if ( band.HiddenResolved || band.HierarchicalLevel != visibleRowIndex )
                            continue;

                        if ( visibleRowIndex > 0 )
                        {
                            // Find the band of the closest preceding visible row that is not an ancestor
                            // of this row.
                            //
                            UltraGridBand usedBand = null;
                            // Walks from this level upward, looking for the nearest earlier
                            // visible row one level shallower that is not an ancestor of this row.
                            // That row's band limits which band at this level may claim the header
                            // slot.
                            for ( int j = visibleRowIndex; j >= 0; j-- )
                            {
                                for ( int k = 0; k < context.rowScrollRegion.VisibleRows.Count; k++ )
                                {
                                    VisibleRow vr = context.rowScrollRegion.VisibleRows[k];
                                    if ( vr == visibleRow )
                                        break;

                                    if ( !thisRow.IsDescendantOf( vr.Row ) && vr.Row.Band.HierarchicalLevel == j - 1 )
                                    {
                                        usedBand = vr.Row.Band;
                                        break;
                                    }
                                }

                                if ( usedBand != null )
                                    break;
                            }

                            if ( usedBand != null && !band.IsDescendantOfBand( usedBand ) )
                                continue;
                        }

                        context.headerBands[visibleRowIndex] = band;
                        break;
                    }
                }

                // The slot is finally forced to this row's band. headerUpdated is set only when
                // that replaces a different band, which is when a new header must be drawn.
                if ( context.headerBands[visibleRowIndex] != visibleRow.Band )
                {
                    context.headerBands[visibleRowIndex] = visibleRow.Band;
                    headerUpdated = true;
                }
            }
            else if ( lastTier == 0 )
            {
                SetContextHeaderArray( ref context, visibleRow );
            }

            // lastVisibleRowHadHeaders is a member that is not shown here. A match forces the
            // header flag on for this row.
            if ( visibleRow == lastVisibleRowHadHeaders )
                headerUpdated = true;

            SetHasHeaderHelper( ref context, visibleRow, headerUpdated );

            visibleRow.SpecialFlags = CalculateRowSpecialFlags( visibleRow, context.lastRowInserted );

            // During a full rebuild of the row list, rows with children skip tier alignment,
            // because their children are still to be placed and will align them.
            if ( !context.rowScrollRegion.isInRecreateRowList || !visibleRow.Row.HasChild() )
                AlignTopsOfSameTierRows( visibleRow );

            SetNextCrossBandSibling( ref context, visibleRow );
        }

        protected static void AlignTopsOfSameTierRows( VisibleRow visibleRow )
        {
            // Don't do the following adjustment to align the rows below if the visibleRow's
            // row has another visibleRow in the same region that's its sibling.
            // This fixes the issue of summary footers and empty rows showing up on top
            // of another visible row.
            // 
            if ( !visibleRow.HasPrevSibling && !visibleRow.Row.HasSiblingInPrevSiblingBand( true ) )
            {
                int tier = visibleRow.Tier;
                int minTop = visibleRow.GetTopOfRow( false );
                bool heightChanged = false;

                VisibleRow enclosingGroupByVR = visibleRow.ParentVisibleRow;

                // Only ancestors on the same tier take part. The walk stops at an ancestor that
                // has an earlier sibling, because rows above that ancestor are aligned with that
                // sibling instead.
                while ( enclosingGroupByVR != null && enclosingGroupByVR.Tier == tier )
                {
                    heightChanged = true;
                    minTop = Math.Max( minTop, enclosingGroupByVR.GetTopOfRow( false ) );

                    // If the enclosingGroupByVR row has sibling row in the same region
                    // then break of the loop.
                    // 
                    if ( enclosingGroupByVR.Row.HasPrevSibling( true, IncludeRowTypes.SpecialRows ) || enclosingGroupByVR.Row.HasSiblingInPrevSiblingBand( true ) )
                        break;

                    enclosingGroupByVR = enclosingGroupByVR.ParentVisibleRow;
                }

                // The row is moved before the ancestors so that the second walk writes the same
                // minTop to all of them.
                visibleRow.SetTopOfRow( minTop, false );

                enclosingGroupByVR = visibleRow.ParentVisibleRow;

                while ( enclosingGroupByVR != null && enclosingGroupByVR.Tier == tier )
                {
                    enclosingGroupByVR.SetTopOfRow( minTop, false );

                    // If the enclosingGroupByVR row has sibling row in the same region
                    // then break of the loop.
                    // 
                    if ( enclosingGroupByVR.Row.HasPrevSibling( false, true, IncludeRowTypes.SpecialRows ) || enclosingGroupByVR.Row.HasSiblingInPrevSiblingBand( true ) )
                        break;

                    enclosingGroupByVR = enclosingGroupByVR.ParentVisibleRow;
                }

                // When alignment involved ancestors, the row height is reset to its base height so
                // that earlier stretching is not carried into the new tier layout.
                if ( heightChanged )
                    visibleRow.Row.SetHeight( visibleRow.Row.BaseHeight, false );
            }
        }


        #endregion // OrientVisibleRowForward

        #region OrientVisibleRowBackward
        // This function also sets the tier of the visibleRow.
        // 
        protected override void OrientVisibleRowBackward( 
            ref VisibleRowFetchRowContext context, 
            VisibleRow	visibleRow )
        {
            SetHasHeaderHelper( ref context, visibleRow, false );
            visibleRow.PostRowSpacing = 0;

            if ( context.lastRowInserted == null ) 
            {
                // The first row placed backward gets a large tier so later decrements stay
                // positive. Only relative order between tiers matters.
                visibleRow.Tier = 5000;
                visibleRow.SetTop( context.regionHeight - visibleRow.GetTotalHeight() );

                // A row that would end up under the fixed headers is clamped to just below them.
                if ( this.GetFixedHeaderHeight(false) >= visibleRow.OrigTop + context.rowScrollRegion.ScrollOffset )
                    visibleRow.SetTop( this.GetFixedHeaderHeight() + context.rowScrollRegion.ScrollOffset );

                return;
            }

            int  lastTier		 = context.lastRowInserted.Tier;
            bool tierChange		 = false;
            bool indentChange    = false;
            bool siblingBand     = false;

            UltraGridRow thisRow = visibleRow.Row;
            UltraGridRow lastRow = context.lastRowInserted.Row;
            if ( thisRow.Band == lastRow.Band ) 
            {
                tierChange = true;
                visibleRow.SetTop( context.lastRowInserted.GetTop() - visibleRow.GetTotalHeight( ) );

                if ( this.GetFixedHeaderHeight(false) >= visibleRow.GetTop() + context.rowScrollRegion.ScrollOffset )
                    visibleRow.SetTop( this.GetFixedHeaderHeight() + context.rowScrollRegion.ScrollOffset );
            }
            else 
            {
                // Backward, the sibling check uses the band of the row below, because it is that
                // row's header that may need repeating.
                siblingBand = lastRow.Band.HasSiblingBands;
                
                // The row below is a child of this row, so both share a top and a tier.
                if ( context.lastRowInserted.ParentVisibleRow == visibleRow ) 
                {
                    visibleRow.SetTop( context.lastRowInserted.GetTop() );
                }
                else 
                {
                    tierChange = true;
                    indentChange    = true;

                    visibleRow.SetTop( context.lastRowInserted.GetTop() - visibleRow.GetTotalHeight() );
					if ( this.GetFixedHeaderHeight(false) >= visibleRow.GetTop() + context.rowScrollRegion.ScrollOffset )
                        visibleRow.SetTop( this.GetFixedHeaderHeight() + context.rowScrollRegion.ScrollOffset );

                    UltraGridRow commonParent = lastRow.GetCommonParent( thisRow );

                    int maxTop = visibleRow.GetTop() + visibleRow.GetTotalHeight();
                    VisibleRow tempVisibleRow = visibleRow.ParentVisibleRow;

                    while ( tempVisibleRow != null )
                    {
                        // if we found that another tier row has the common parent then stop
                        // looping
                        if ( commonParent == tempVisibleRow.Row )
                        {
                            // we are already tall enough
                            break;
                        }

                        maxTop = Math.Max(maxTop, 
                            tempVisibleRow.GetTop() + tempVisibleRow.GetTotalHeight());

                        tempVisibleRow = tempVisibleRow.ParentVisibleRow;
                    }								

                    // The row below is pushed under the tallest ancestor bottom up to the common
                    // parent, plus inter-band spacing, so the two branches do not overlap.
                    context.lastRowInserted.SetTop( maxTop + this.Layout.InterBandSpacing );
                }
            }
            if ( tierChange )
                lastTier--;

            visibleRow.Tier = lastTier;

            visibleRow.PostRowSpacing = ( indentChange ? this.Layout.InterBandSpacing : 0 );


			// The header decision applies to the row below, now that its final top is known.
			bool rowHasFixedHeader = siblingBand && context.lastRowInserted.GetTop() > this.GetFixedHeaderHeight(false) + 1;

            SetHasHeaderHelper( ref context, context.lastRowInserted, rowHasFixedHeader );

            if ( null != context.lastRowInserted )
                AlignTopsOfSameTierRows( context.lastRowInserted );
        }

        #endregion // OrientVisibleRowBackward

        #region AdjustDescendantBandOrigins
        // This function is used to adjust descendant band origins during splitter resizing.
        //
        internal override void AdjustDescendantBandOrigins(	UltraGridBand band, int adjustment )
        {
            UltraGridBand curBand;
            bool foundBandInLayoutSortedBands = false;

            // iterate over the layout's sorted bands
            //
            for ( int i = 0; i < this.Layout.SortedBands.Count; i++ )
            {
                if ( this.Layout.SortedBands[i].HiddenResolved )
                    continue;

                if ( this.Layout.SortedBands[i] == band )
                {
                    foundBandInLayoutSortedBands = true;
                    continue;
                }

                // if we are here, it means that this a child band that may need its origins adjusted
                //
                if ( foundBandInLayoutSortedBands )
                {
                    curBand = this.Layout.SortedBands[i].ParentBand;

                    while ( curBand != null ) 
                    {
                        // if this band's ancestors are the specified band
                        // then adjust the origin
                        //
                        if ( curBand == band ) 
                        {
                            this.Layout.SortedBands[i].AdjustOrigin( adjustment );
                            break;
                        }

                        curBand = curBand.ParentBand;
                    }
                }
            }
        }
        #endregion //AdjustDescendantBandOrigins

        #region AdjustBandOrigin
        // This function is overriden to cater to the multi-row tiered view impl.
        // In this impl, the origins of all the bands in the root hierarchy are at 0. The origins of any
        // descendant bands is the same as as the extent + origin of the parent band.
        // This is necessitated by the fact that the columns precede the rows as opposed to the single-
        // row tier impl in which columns are always visible in their own area.
        //
        internal override void AdjustBandOrigin( UltraGridBand band, UltraGridBand priorBand, ref int origin )
        {
            // Root bands start at 0. A band whose parent appears in the chain of prior bands
            // starts at the parent's right edge. Otherwise the origin stays 0.
            origin = 0;
            while ( priorBand != null ) 
            {
                if ( priorBand == band.ParentBand ) 
                {
                    origin = band.ParentBand.GetOrigin() + band.ParentBand.GetExtent();
                    return;
                }

                priorBand = priorBand.ParentBand;
            }
        }

        #endregion //AdjustBandOrigin

        #region AdjustHorizontalExclusiveMetrics

        // This function is called from the column scrolling region to determine the exact origin & extent
        // of the exclusive header(s)
        // 
        internal override void AdjustExclusiveMetrics( ColScrollRegion csr, HeaderBase header, HeaderBase priorHeader )
        {
            int origin;

            if ( priorHeader != null )
            {
                // A header of a deeper or different-branch band starts at its parent band's right
                // edge. A header in the same band, or a first child header, follows the prior
                // header.
                if ( header.Band != priorHeader.Band && header.Band.ParentBand != priorHeader.Band )
                    origin = csr.GetBandOrigin( header.Band.ParentBand ) + csr.GetBandExtent( header.Band.ParentBand );
                else
                    origin = priorHeader.Origin + priorHeader.Extent;
            }
            else
                origin = 0;

            this.SetExclusiveMetrics( header, origin );
        }

        #endregion // AdjustHorizontalExclusiveMetrics

        #region SupportsFixedRows

        internal override bool SupportsFixedRows
        {
            get { return false; }
        }

        #endregion //SupportsFixedRows

        #region GetFixedHeaderBands

        internal override void GetFixedHeaderBands( VisibleRowsCollection visibleRows, 
            UltraGridBand[] headerBands, ref int headerBandCount )
        {
            headerBandCount = 0;
            
			// With no bands, the count stays 0 and the array is left untouched.
			if ( this.Layout.SortedBands.Count < 1 )
				return;

            // Iterate through the visibleRows to determine the bands for which
            // the headers should be added to the fixed region.
            //
            int bandIndex = 0;
            // Fills headerBands by hierarchical level with the bands whose headers stay fixed,
            // starting from the band chain of the last row in the first tier. headerBands must
            // have room for the deepest level.
            VisibleRow firstRow = visibleRows.Count > 0 ? visibleRows[0] : null;
            UltraGridBand deepestHeaderBand = null;
            int maxLevel, level;

            // Take the last row of the first tier that is not in the card area.
            //
            if ( null != firstRow )
            {
                int tier = firstRow.Tier;
                for ( int i = 0; i < visibleRows.Count; i++ )                
                {
                    // Stops at card-area rows or at the next tier, so the deepest row that shares
                    // the top tier picks the header chain.
                    if ( visibleRows[i].IsCardArea || visibleRows[i].Tier != tier )
                        break;

                    firstRow = visibleRows[i];	
                }
            }

            if ( null != firstRow )
            {
                UltraGridRow row = firstRow.Row;
                deepestHeaderBand = row.Band;
                bandIndex = row.Band.HierarchicalLevel;

                // The count is the row's depth plus one. The walk up ParentRow fills one slot per
                // level down to index 0.
                headerBandCount = bandIndex + 1;
                while ( null != row )
                {
                    headerBands[bandIndex] = row.Band;
                    bandIndex--;

                    row = row.ParentRow;
                }				
            }
				

            // Make sure the header bands array is always filled out.
            //
            if ( headerBandCount < 1 )
            {
                // When no rows are visible, the first sorted band is still given a header slot.
                headerBandCount = 1;
                bandIndex = 0;
                headerBands[bandIndex] = this.Layout.SortedBands[0];
            }
            else
                bandIndex = headerBandCount - 1;

            maxLevel = bandIndex;

            if ( maxLevel + 1 < this.Layout.SortedBands.Count )
            {
                for ( int i = 0; i < this.Layout.SortedBands.Count; i++ )
                {
                    UltraGridBand band = this.Layout.SortedBands[i];

                    if ( band.HiddenResolved || band.CardView )
                        continue;

                    // Extends the chain with a visible, non-card child of the deepest filled band.
                    // This relies on the sorted order putting parents before children.
                    if ( band.ParentBand == headerBands[bandIndex] )
                    {
                        bandIndex++;
                        headerBands[bandIndex] = band;
                        headerBandCount++;
                        level = bandIndex;
                    }
                    else
                        level = band.HierarchicalLevel;

                    maxLevel = Math.Max( maxLevel, level );
                }
            }

            // Levels beyond the filled count are then filled with descendants of the deepest band,
            // but only where the slot above already holds an ancestor.
            if ( maxLevel >= headerBandCount )
            {
                for ( int i = 0; i < this.Layout.SortedBands.Count; i++ )
                {
                    UltraGridBand band = this.Layout.SortedBands[i];

                    if ( band.HiddenResolved )
                        continue;

                    // If deepestHeaderBand is null, it means that no band has any visible rows.
                    //
                    if ( null != deepestHeaderBand && !band.IsDescendantOfBand( deepestHeaderBand ) )
                        continue;

                    level = band.HierarchicalLevel;

                    // If the parent band of the band has visible rows then process the band.
                    // Otherwise the band has no visible rows and is currently not eligible to
                    // add headers to the fixed headers region.
                    //
                    if ( level > 0 && 
                        ( null == headerBands[level - 1] 
                        || !band.IsDescendantOfBand(headerBands[level-1])) )
                        continue;

                    // If the headerBands array doesn't already have a valid header band for the hierarchy
                    // then place this band there.
                    //
                    if ( null == headerBands[level] ) 
                    {
                        headerBands[level] = band;
                        headerBandCount++;
                    }
                }
            }
        }
        #endregion //GetFixedHeaderBands
    }
    #endregion //ViewStyleHorizontal Class

    #region ViewStyleMultiBase Class
    internal abstract class ViewStyleMultiBase : ViewStyleBase
    {
        internal ViewStyleMultiBase( UltraGridLayout layout ) : base( layout ) { }

        #region IsMultiBandDisplay

        internal override bool IsMultiBandDisplay
        {
            get { return true; }
        }

        #endregion //IsMultiBandDisplay

        #region IsLastRow

        // Take the rows up the hierarchy into consideration as well.
        //
        internal override bool IsLastRow( UltraGridRow row )
        {
            // A row is last only if it has no later sibling, no expanded child, and no sibling in
            // a later sibling band. Each ancestor is checked the same way, except that children
            // are not considered for ancestors.
            bool hasNextSibling = row.HasNextSibling( false, true, IncludeRowTypes.SpecialRows ) ||
				row.Expanded && row.HasChild(true, IncludeRowTypes.SpecialRows) || 
				row.HasSiblingInNextSiblingBand(true);

			for ( UltraGridRow parentRow = row.ParentRow;
				!hasNextSibling && null != parentRow;
				parentRow = parentRow.ParentRow )
			{
				hasNextSibling = parentRow.HasNextSibling( false, true, IncludeRowTypes.SpecialRows ) || parentRow.HasSiblingInNextSiblingBand( true );
			}

            if ( hasNextSibling )
                return false;

            return true;
        }

        internal override UltraGridRow LastRow
        {
            get
            {
                UltraGridRow lastRow = null;

				// Starts at the base last row and follows next visible rows, so expanded
				// descendants after it count as the true last row.
				for ( UltraGridRow row = base.LastRow; null != row; row = row.GetNextVisibleRow( ) )
				    lastRow = row;

                return lastRow;
            }
        }

        #endregion // IsLastRow
    }
    #endregion //ViewStyleMultiBase Class

    #region ViewStyleOutlookGroupBy Class

    // This class encapsulates all algorithms required for the OutlookGroupBy ViewStyle
    //
    internal class ViewStyleOutlookGroupBy : ViewStyleVertical 
    {
        internal ViewStyleOutlookGroupBy( UltraGridLayout layout ) : base( layout ) { }

        #region IsOutlookGroupBy
		
        internal override bool IsOutlookGroupBy
        {
            get{ return true; }
        }

        #endregion IsOutlookGroupBy

        #region AdjustBandOrigin
        // Calculates the band origins taking the group-by columns of the band into account.
        //
        internal override void AdjustBandOrigin( UltraGridBand band, UltraGridBand priorBand, ref int origin )
        {
            // Root bands start at zero
            if (band.ParentBand != null)
                origin = band.ParentBand.GetOrigin()+band.ParentBand.PreRowAreaExtent;
            else
                origin = 0;

            // Find the total indent required
            int indent = 0;

            if (band.HasGroupBySortColumns)
            {
                indent = CalculateGroupByIndent(band);
            }

            origin += indent;
        }
        #endregion // AdjustBandOrigin

        #region AdjustHorizontalExclusiveMetrics

        // Overrode the method to take into account the band indentation due to group-by
        // columns.
        // 
        internal override void AdjustExclusiveMetrics( ColScrollRegion csr, HeaderBase header, HeaderBase priorHeader )
        {
            int origin = 0;
            // Only the first header of a band gets the band's group-by indent and parent offset.
            // Later headers follow the prior header directly.
            if ( header.FirstItem )
            {
                // Get the indnet amount.
                // 
                origin = this.CalculateGroupByIndent( header.Band );

                if ( null != header.Band.ParentBand )
                    origin += header.Band.ParentBand.GetOrigin() + header.Band.ParentBand.PreRowAreaExtent;
            }
			else if ( null != priorHeader )
				origin += priorHeader.Extent + priorHeader.Origin;

            this.SetExclusiveMetrics( header, origin );
        }

        #endregion // AdjustHorizontalExclusiveMetrics

        #region OrientVisibleRowForward

		// This function is called from the visible row fetch code to orient rows
        // in the row region.
        //
        protected override void OrientVisibleRowForward( 
            ref VisibleRowFetchRowContext context,
            VisibleRow visibleRow )
        {
            bool groupByRow = visibleRow.Row.IsGroupByRow;
            HeaderPlacement headerPlacement = visibleRow.Band.HeaderPlacementResolved;

			if ( null != context.lastRowInserted )
            {
				// Every grouped row gets its own tier, one more than the row placed before it.
				visibleRow.Tier = context.lastRowInserted.Tier + 1;

                bool isInSameBand = visibleRow.Band == context.lastRowInserted.Band;


                bool hasHeader;
                // With the once-per-island placement, headers are only shown when the band
                // changes. Otherwise data rows show headers whenever their band or their parent
                // row changes, and group-by rows never do.
                if ( HeaderPlacement.OncePerGroupedRowIsland == headerPlacement )
                    hasHeader = !isInSameBand;
                else
                    hasHeader = !groupByRow && 
                        ( !isInSameBand || visibleRow.Row.ParentRow != context.lastRowInserted.Row.ParentRow );

                SetHasHeaderHelper( ref context, visibleRow, hasHeader );

                int postRowSpacing = 0;
                if ( ! isInSameBand || ( !visibleRow.Row.IsEmptyRow && !visibleRow.Row.IsSummaryRow ) )
                {
                    if ( hasHeader )
                    {
                        // Unless the lastRowInserted is a group-by row whose child row is the new
                        // row, we want interband spacing.
                        // 
                        if ( !( context.lastRowInserted.Row is UltraGridGroupByRow )
                            || visibleRow.Row.ParentRow != context.lastRowInserted.Row )
                        {
                            postRowSpacing = this.Layout.InterBandSpacing;
                        }
                    }
                    else 
                    {
                        // Without a header, spacing is only added between a non-group-by parent
                        // and its first child.
                        if ( !( context.lastRowInserted.Row is UltraGridGroupByRow ) 
							&& visibleRow.Row.ParentRow == context.lastRowInserted.Row )
                        {
                            postRowSpacing = this.Layout.InterBandSpacing;
                        }
                    }
                }
                
                context.lastRowInserted.PostRowSpacing = postRowSpacing;

                visibleRow.SetTop( context.lastRowInserted.GetTop() + context.lastRowInserted.GetTotalHeight() + context.lastRowInserted.PostRowSpacing );
            }
            else 
            {
                visibleRow.Tier = 0;
                // Bottom fixed rows are placed without the fixed header height in front of them.
                int fixedHeaderHeight = context.isBottomFixedRowsContext ? 0 : GetFixedHeaderHeight();
                visibleRow.SetTop( fixedHeaderHeight + context.rowScrollRegion.scrollOffset );

                // The first row always shows headers, unless it is a group-by row and the
                // placement is not once-per-island.
                SetHasHeaderHelper( ref context, visibleRow, groupByRow ? HeaderPlacement.OncePerGroupedRowIsland == headerPlacement : true );

                visibleRow.PostRowSpacing = 0;
                visibleRow.SpecialFlags = CalculateRowSpecialFlags(visibleRow, context.lastRowInserted);
                return;
            }

            SetNextCrossBandSibling( ref context, visibleRow );

            visibleRow.SpecialFlags = CalculateRowSpecialFlags(visibleRow, context.lastRowInserted);
        }

        #endregion // OrientVisibleRowForward

        #region OrientVisibleRowBackward

        // Fetches the visible rows from the bottom of the grid upwards.
        //
        protected override void OrientVisibleRowBackward( 
            ref VisibleRowFetchRowContext context,
            VisibleRow visibleRow )
        {
			HeaderPlacement headerPlacement  = visibleRow.Band.HeaderPlacementResolved;

            if ( null != context.lastRowInserted )
            {
				visibleRow.Tier = context.lastRowInserted.Tier - 1; 

                bool isInSameBand = visibleRow.Band == context.lastRowInserted.Band;
                
                bool hasHeader;
                if ( HeaderPlacement.OncePerGroupedRowIsland == headerPlacement )
                    hasHeader = !isInSameBand;
                else
                    hasHeader = !context.lastRowInserted.Row.IsGroupByRow && 
                        ( !isInSameBand || visibleRow.Row.ParentRow != context.lastRowInserted.Row.ParentRow );

				// Going backward, the header decision belongs to the row below, and that row is
				// raised by its header height so the header fits above its data.
				SetHasHeaderHelper( ref context, context.lastRowInserted, hasHeader );

                if ( context.lastRowInserted.HasHeader )
                    context.lastRowInserted.SetTop( context.lastRowInserted.GetTop() - context.lastRowInserted.Band.GetTotalHeaderHeight() );

                int postRowSpacing = 0;
                if ( ! isInSameBand || ( !visibleRow.Row.IsEmptyRow && !visibleRow.Row.IsSummaryRow ) )
                {
                    if ( hasHeader )
                    {
                        // Unless the new row is a group-by row whose child row is the lastRowInserted,
                        // we want interband spacing.
                        // 
                        if ( !( visibleRow.Row is UltraGridGroupByRow )
                            || context.lastRowInserted.Row.ParentRow != visibleRow.Row)
                        {
                            postRowSpacing = this.Layout.InterBandSpacing;
                        }
                    }
                    else 
                    {
                        if ( !( context.lastRowInserted.Row is UltraGridGroupByRow )
                            && visibleRow.Row.ParentRow == context.lastRowInserted.Row)
                            postRowSpacing = this.Layout.InterBandSpacing;
                    }
                }

                visibleRow.PostRowSpacing = postRowSpacing;

				visibleRow.SetTop( context.lastRowInserted.GetTop() - ( visibleRow.GetTotalHeight() + visibleRow.PostRowSpacing ) );
                // A row that reaches the top of the region is pinned at the scroll offset and
                // given a header, because no row above it will carry one.
                if ( 0 >= visibleRow.GetTop() + context.rowScrollRegion.ScrollOffset )
                {
					visibleRow.SetTop( context.rowScrollRegion.ScrollOffset );

                    SetHasHeaderHelper(ref context, visibleRow, true);
                }
                else
                {
                    SetHasHeaderHelper( ref context, visibleRow, false );
                }
            }
            else 
            {
                visibleRow.Tier = 5000;
                visibleRow.SetTop( context.rowScrollRegion.Extent - visibleRow.GetTotalHeight() );

                // If the band's header would not fit above the first bottom row, the row is pinned
                // to the top. The header flag then follows whether the row ended up at or above 0.
                if ( visibleRow.Band.GetTotalHeaderHeight() >= visibleRow.GetTop() + context.rowScrollRegion.ScrollOffset )
                    visibleRow.SetTop( context.rowScrollRegion.ScrollOffset );

                SetHasHeaderHelper( ref context, visibleRow, 0 >= visibleRow.GetTop() );

                // Reset the postRowSpacing to 0.
                //
                visibleRow.PostRowSpacing = 0;
            }
        }

        #endregion // OrientVisibleRowBackward

        #region CalculateRowSpecialFlags

        protected override ViewStyleSpecialFlags CalculateRowSpecialFlags( VisibleRow visibleRow, VisibleRow lastVisibleRow )
        {
            ViewStyleSpecialFlags flags = base.CalculateRowSpecialFlags( visibleRow, lastVisibleRow );
            // Grouped view rows never draw band labels, and they always draw the long parent
            // connector.
            flags &= ~ViewStyleSpecialFlags.BandRowWithLabel;
            flags |= ViewStyleSpecialFlags.DrawLongParentConnector;
            return flags;
        }

        #endregion // CalculateRowSpecialFlags

        #region SupportsGroupByRows

        internal override bool SupportsGroupByRows
        {
            get { return true; }
        }

        #endregion // SupportsGroupByRows
    }
    #endregion //ViewStyleOutlookGroupBy Class
}
