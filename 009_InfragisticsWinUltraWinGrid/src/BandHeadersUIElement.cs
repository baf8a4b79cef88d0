using System;
using System.Drawing;
using System.Collections.Generic;
using Infragistics.Win.Layout;
using System.Diagnostics;
using System.Windows;
using System.Windows.Automation.Provider;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Band Headers Container
	/// </summary>
	public class BandHeadersUIElement : UIElement
	{
		/// <summary>
		/// Rows collection contained in the headers.
		/// </summary>
		private RowsCollection rowsContext;

		/// <summary>
		/// Row (for special BoundRow) contained in the headers.
		/// </summary>
		private UltraGridRow	rowContext;

		internal Infragistics.Win.UIElementBorderStyle	headerBorderStyle = UIElementBorderStyle.None;

		/// <summary>
		/// When set to true aligns the band to the left of the UIElement. This is only used when there is a BoundRow.
		/// </summary>
		private bool			forceAlignLeft;

		/// <summary>
		/// Indicates whether the headers are using fixed headers in this element's rect.
		/// </summary>
		internal bool usingFixedHeaders;

		/// <summary>
		/// Area that should be drawn within the header...
		/// </summary>
		private Rectangle clipSelfRect = new Rectangle();

		internal BandHeadersUIElement(UIElement parent) : base( parent ) {}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="band"></param>
		/// <param name="forceAlignLeft">When set to true aligns the band to the left of the 
		/// UIElement. This is only used when there is a BoundRow.</param>
		/// <param name="rowsContext">The row collection.</param>
		public BandHeadersUIElement( UIElement parent, UltraGridBand band, bool forceAlignLeft, RowsCollection rowsContext ) : this( parent )
		{
            this.InitializeBand(band, forceAlignLeft, rowsContext, null);
		}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="band"></param>
        /// <param name="forceAlignLeft">When set to true aligns the band to the left of the 
        /// UIElement. This is only used when there is a BoundRow.</param>
        /// <param name="rowsContext">The row collection.</param>
        /// <param name="rowContext">The row.</param>
        public BandHeadersUIElement(UIElement parent, UltraGridBand band, bool forceAlignLeft, RowsCollection rowsContext, UltraGridRow rowContext)
            : this(parent)
        {
            this.InitializeBand(band, forceAlignLeft, rowsContext, rowContext);
        }

        internal void InitializeBand(UltraGridBand band, bool forceAlignLeft, RowsCollection rowsContext, UltraGridRow rowContext)
        {
			this.PrimaryContext		= band.Header;
			this.forceAlignLeft		= forceAlignLeft;
			this.rowsContext		= rowsContext;
			this.rowContext			= rowContext;			
		}

		/// <summary>
		///  When false, descendants can be clipped to the clipRect of this element.
		/// </summary>
		protected override bool ClipChildren
		{
			get 
			{ 
				if ( this.Band.UseFixedHeaders )
					return true;

				return base.ClipChildren; 
			}		
		}

		/// <summary>
		/// Overriden. Returns an object that provides the context which is available at this element.
		/// </summary>
		/// <param name="type">The type of context being requested.</param>
		/// <param name="checkParentElementContexts">If true, the element may delegate the call to its parent element, 
		/// if it doesn't have a context of the requested type itself.</param>
		/// <returns></returns>
		public override object GetContext(Type type, bool checkParentElementContexts)
		{
			if ( null != type )
			{
				if ( this.rowsContext != null && typeof(RowsCollection) == type )
					return this.rowsContext;
				
				if ( this.rowContext != null && typeof(UltraGridRow) == type )
					return this.rowContext;

				if ( this.Band != null && typeof(UltraGridBand) == type )
					return this.Band;
			}

			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>
		/// Indicates whether we should continue the search to locate a descendant element with a particular context. 
		/// </summary>
		/// <param name="type">Type of context being requested.</param>
		/// <param name="contexts">Array that is being prepared to be returned from GetContext.</param>
		/// <returns></returns>
		protected override bool ContinueDescendantSearch(Type type, object[] contexts )
		{
			// Must override this methid because band headers have contexts stored as 
			// primary contexts on the pseudo headers as well as on the BandHeadersUIElement
			// itself. If we don't do this recursive calls to GetContext() will return
			// a pseudo header, for example, when looking up an UltraGridGroup context.
			if ( contexts != null )
			{
				object primaryContext1 = this.PrimaryContext;
				Type type1	= primaryContext1 != null ? primaryContext1.GetType() : null;

				for ( int i = 0; i < contexts.Length; i++ )
				{
					object context	= contexts[i];

					if ( null != context )
					{
						if ( context is UltraGridRow ||
							context is UltraGridCell )
						{
							return false;
						}
						else
						{
							Type type3 = context.GetType();

							if ( type1 == type3 )
							{
								if ( this.PrimaryContext != context )
									return false;
							}
							
							if ( typeof(RowsCollection) == type3 )
							{
								if ( this.rowsContext != context )
									return false;
							}
						}
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Returns the associated band. (This will be relative to the parent rows collection)
		/// </summary>
		public UltraGridBand Band
		{
			get
			{ 
				return ((BandHeader)this.PrimaryContext).Band;
			}
		}


		private bool RowLayoutDesignerElement 
		{
			get 
			{ 
				DataAreaUIElement dataAreaElem = (DataAreaUIElement)this.GetAncestor( typeof( DataAreaUIElement ) );
				return null != dataAreaElem ? dataAreaElem.RowLayoutDesignerElement : false;
			}
		}

		/// <summary>
		/// Called to position the child elements in this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Added support for scrolling band headers
			ColScrollRegion colScrollRegion = ((RowColRegionIntersectionUIElement)this.GetAncestor( typeof( RowColRegionIntersectionUIElement ) )).ColScrollRegion;

			UltraGridBand	band		= this.Band;
			UltraGridLayout layout		= band.Layout;

			// Get this element's rect
			Rectangle rect				= this.Rect;

			// We will need to iterate each child element in this element
			UIElementsCollection _childElements = this.ChildElements;

			// Dropping the collection before any child is placed lets every Add below build a
			// fresh list, while _childElements still holds the old elements so each helper can
			// pull one out and reuse it; an old element that is not reused is left out of the new
			// list.
			this.childElementsCollection = null;

			// if group separate the group by area layout, then if we own the
			// bottom portion (under the headers) then allocate a special element there
			if ( band.HasSpecialRowSeparatorAfterHeaders )
			{
				Rectangle rectSepElem = rect;
				// The separator never takes more than the element's own height and is pinned to
				// the bottom; for example a 20 high element with a 5 high separator gives the
				// separator Y = Bottom - 5, and the header rect shrinks to 15.
				rectSepElem.Height	= Math.Min( rect.Height, band.SpecialRowSeparatorHeightResolved );
				rectSepElem.Y		= rect.Bottom - rectSepElem.Height;

				// The shrunk rect is what every header below is laid out in, so the separator area
				// is never covered by a header.
				rect.Height		-= rectSepElem.Height;

				if ( rectSepElem.Height > 0 )
				{
					// Find any existing child element of this type so that we can reuse it
					SpecialRowSeparatorUIElement sepElement = (SpecialRowSeparatorUIElement)Infragistics.Win.UltraWinGrid.GridUtils.ExtractExistingElement( _childElements, typeof(SpecialRowSeparatorUIElement), true ) as SpecialRowSeparatorUIElement;

					if ( sepElement == null )
						sepElement = new SpecialRowSeparatorUIElement(this);

					sepElement.Initialize( this.rowsContext);
					sepElement.Rect = rectSepElem;
					this.ChildElements.Add( sepElement );			
				}
			}

			// Cache the row selector width and the rect of the row selector header
			int rowSelectorWidth				= band.RowSelectorExtent;
			// The row selector header starts at the element's left edge; its width is widened by
			// the left margin further down, before it is added.
			Rectangle rectRowSelectors	= new Rectangle( rect.Left, rect.Top, rowSelectorWidth, rect.Height );

			RowSelectorHeaderStyle rowSelHeaderStyle = band.RowSelectorHeaderStyleResolved;

			// Keep track of whether we are using fixed headers
			this.usingFixedHeaders = band.UseFixedHeaders;

			// Cache the resolved header border style
			this.headerBorderStyle = band.BorderStyleHeaderResolved;

            if (!this.RowLayoutDesignerElement)
			{
				// If we don't have a col scroll region then we have a singleband without BoundRows so
				// just return
                if (colScrollRegion == null)
					return;
            }

            // Initialize a scratch rect
            Rectangle rectScratch = new Rectangle(0, 0, 0, 0);

            bool bSkipHeader = false;
            bool bRightSide = false;

            // The row layout designer shows no band caption, so the caption height is taken as
            // zero and everything below starts at the top.
            int headerHeight = (this.RowLayoutDesignerElement == false) ? band.Header.GetBandHeaderHeight() : 0;

            RowColRegionIntersectionUIElement parent2 = (RowColRegionIntersectionUIElement)this.GetAncestor(typeof(RowColRegionIntersectionUIElement));

            int leftMarginDrawn = 0;

            if (this.RowLayoutDesignerElement == false)
            {
                int leftMargin = 0;

                if (this.forceAlignLeft)
                {
                    // With forceAlignLeft the margin is the band's origin in the scroll region,
                    // plus the pre-row area when the top rows are group-by rows, so the header
                    // lines up with the rows of that bound row.
                    leftMargin = parent2.ColScrollRegion.GetBandOrigin(band);

                    if (layout.Rows.IsGroupByRows)
                        leftMargin += band.PreRowAreaExtent;
                }
                else if (
                    HeaderPlacement.OncePerGroupedRowIsland == band.HeaderPlacementResolved ||
                    (layout.ViewStyleImpl.IsOutlookGroupBy && layout.ViewStyleImpl.BandHasFixedHeaders( band )) )
                {
                    // Use the extent of the group-by connectors
                    leftMargin = layout.ViewStyleImpl.CalcGroupByConnectorsExtent( band );
                }

                rectRowSelectors.Width += leftMargin;

                // The left margin is only drawn into the headers when the row selector header is
                // its own element; otherwise the margin just widens the row selector rect.
                if (RowSelectorHeaderStyle.SeparateElement == rowSelHeaderStyle)
                    leftMarginDrawn = leftMargin;

                // Don't draw headers if they are hidden
                if ( band.HeaderVisible )
                {
					if ( band.CardView )
                    {
                        rectScratch = rect;
                    }
					else
					{
						// Adjust the offset of the band header adjusting against the
						// col scroll region origin
						rectScratch.Y			= rect.Top;

						// We need to set the coordinates relative to the origin of the band headers
						// child elements!!!
						rectScratch.X			= band.Header.GetOnScreenOrigin( colScrollRegion, band.HasRowSelectors );
						rectScratch.Height		= headerHeight;
						rectScratch.Width		= band.Header.GetExtent( colScrollRegion );

						// Adjust by the row selector area 
						if ( RowSelectorHeaderStyle.SeparateElement != rowSelHeaderStyle )
						{
							// When the row selector header is not separate, the band caption
							// starts after the row selector area, so its origin moves right and
							// its width shrinks by the same amount to keep the right edge.
							rectScratch.X		+= rowSelectorWidth;
							rectScratch.Width	-= rowSelectorWidth;
						}

						// Pulling the left edge back by leftMarginDrawn while adding the same
						// amount to the width also keeps the right edge fixed.
						rectScratch.X		-= leftMarginDrawn;
						rectScratch.Width	+= leftMarginDrawn;

						// Grow the last band header to the extent of the right side of the parent
						// if needed 					
						if ( rectScratch.Right < rect.Right )
							rectScratch.Width += rect.Right - rectScratch.Right;

						// A caption scrolled past the left edge is clipped back to that edge only
						// for left aligned text, so the text stays readable; centered or right
						// aligned text keeps its scrolled position.
						if ( rectScratch.Left < rect.Left )
						{
							// Attempt to resolve the text horizontal alignment. If left
							// then adjust the origin by the difference of the rect left
							// minus the scratch rect left.
							AppearanceData appData = new AppearanceData();
							AppearancePropFlags flags = AppearancePropFlags.TextHAlign;

							band.Header.ResolveAppearance( ref appData, flags );												

							if ( HAlign.Left == appData.TextHAlign )
							{
								rectScratch.Width -= rect.Left - rectScratch.Left;
								rectScratch.X      = rect.Left;
							}
						}

						// If the parent rect is a bit off while the header element is occupying the whole
						// area and borders are set to merged then make sure we use a large enough rect 
						// to cover the parent's borders. We don't want any visible offsetting even when
						// the layout element extent or border-merging logic may be slightly off.
						//
						if ( layout.CanMergeAdjacentBorders( this.headerBorderStyle ) )
						{
							// With merged borders the caption is grown by one pixel up, left or
							// right where it touches the parent's edge, so its border lies over
							// the parent's border instead of beside it; the top is grown only for
							// the display layout.
							if ( this.Parent.Rect.Top == rect.Top && layout.IsDisplayLayout )
							{
								rectScratch.Y--;
								rectScratch.Height++;
							}

							// If we are stacking headers then we need to increase the height
							if ( band.ColHeadersVisibleInSeparateAreaResolved ||
								( band.GroupsDisplayed && band.GroupHeadersVisibleInSeparateAreaResolved ) )
							{
								// When group or column headers are stacked below, one extra pixel
								// makes the caption's bottom border share the line with the header
								// row beneath it.
								rectScratch.Height++;
							}

							if ( this.Parent.Rect.Left == rect.Left )
							{
								rectScratch.X--;
								rectScratch.Width++;
							}

							if ( this.Parent.Rect.Right == rect.Right )
							{
								rectScratch.Width++;
							}
						}
					}

                    HeaderUIElement headerElem = (HeaderUIElement)this.AddElementHelper( _childElements, typeof( HeaderUIElement ),
                        rectScratch, band.Header, false, true);

                    Debug.Assert(headerElem != null, "We should have created a headerElem - something isn't right here!");

                    if (headerElem != null)
					{							
						// An empty clip rect turns ClipSelf off, so a reused caption element does
						// not keep the clipping of an earlier pass.
						headerElem.InternalSetClipSelfRegion(Rectangle.Empty);
					}
                }
            }

            // Card view only gets the caption; the rest of its headers are laid out elsewhere.
            if (band.CardView)
                return;

            if ( band.UseRowLayoutResolved )
            {
                Rectangle layoutContainerRect = rect;
                layoutContainerRect.Y += headerHeight;
                layoutContainerRect.Height = rect.Bottom - layoutContainerRect.Y;

                // Fixed headers draw at a shifted origin, so the row layout area is moved left by
                // that delta and widened by the same amount, keeping its right edge.
                if (band.UseFixedHeaders && colScrollRegion != null)
				{
					int originDelta = band.GetFixedHeaders_OriginDelta( colScrollRegion );

					layoutContainerRect.X -= originDelta;
					layoutContainerRect.Width += originDelta;
				}

                // Get a cached layout container from the band
                LayoutContainerHeaderArea headerContainer = band.GetCachedLayoutContainerHeaderArea();
                
                headerContainer.Initialize(band, layoutContainerRect, this, _childElements);
                
                // The row layout manager places the column headers in the container; the row
                // selector header is added only afterwards, and only for the styles that put it
                // inside the band headers.
                band.HeaderLayoutManager.LayoutContainer(headerContainer, null);

				if ( rowSelHeaderStyle == RowSelectorHeaderStyle.ExtendFirstColumn ||
					 rowSelHeaderStyle == RowSelectorHeaderStyle.ColumnChooserButton ||
					 rowSelHeaderStyle == RowSelectorHeaderStyle.ColumnChooserButtonFixedSize )
				{
					this.AddRowSelectorHeaderElement( _childElements, rectRowSelectors );
				}

				return;
            }

			if ( colScrollRegion == null )
				return;

            // Place a a method scoped variable to hold the right coordinate of the rect that bounds
            // the last fixed header so that we can make sure not to draw overlaid subsequent headers.
            int fixedHeaderRightBoundary = 0;

            HeaderUIElement fixedHeaderUIElem = null;

            bool rightSideFixedHeaderSeparatorDrawn = false;
            
            bool bandHasWasOnScreen = false;

            bool drawHeaderCut = false;

            // Get the visible headers of the col scroll region
            VisibleHeadersCollection headers = colScrollRegion.VisibleHeaders;

            BandHeaderMetricsCache bandHdrCache = new BandHeaderMetricsCache( band );

            // Iterate through the VisibleHeaders list in the ColScrollRegion and locate the first 
            // header that belongs to this band
            for ( int i = 0; i < headers.Count; i++ )
            {
                VisibleHeader vh = headers[i];

                // Make sure the Header property is not null in the VisibleHeader. This will
                // be the case if the header is completely scrolled off. That is legitimate.
                if ( vh.Header == null )
                    continue;

                // Iterate checking the bands
                if ( vh.Header.Band != band )
                {
                    // A band's visible headers follow one another in the list, so after this
                    // band's run has been seen, the first header of another band ends the loop.
                    if ( bandHasWasOnScreen )
                        break;
                    else 
                        continue;
                }

                // Set a flag indicating that we saw a header
                bandHasWasOnScreen = true;

                // The calculations must accomodate what
                // happens if the group header isn't visible.
                //
                bool hasGroup = false;
                bool hasCol = false;
                
                if (vh.Header.IsGroup)
                    hasGroup = true;

                else
                    hasCol = true;


                if (hasGroup)
                {
                    // Adjust the y coordinate to be the height of band headers
                    rectScratch.Y = rect.Top + headerHeight;

                    // use the height of the resolved group header height
                    rectScratch.Height = bandHdrCache.GroupHeaderHeight;
                }

                if (hasCol)
                {
                    // Adjust the y coordinate to be the height of band headers plus
					// the group header height
                    rectScratch.Y		= rect.Top + headerHeight + bandHdrCache.GroupHeaderHeight;

					// The column header height is the element height less the caption and group
					// header heights above it.
					rectScratch.Height = rect.Height - (headerHeight + bandHdrCache.GroupHeaderHeight);
                }


                // Set the x and width coordinates to match the GUIElement
                rectScratch.X		= vh.Header.GetOnScreenOrigin( colScrollRegion, true );
                rectScratch.Width	= vh.Header.Extent;

                // Grow the last band header to the extent of the right side of the parent
                // if needed if auto-fit includes the last column.
				//
                if ( vh.Header.LastItem && 
                     layout.AutoFitExtendLastColumn &&
                     rectScratch.Right < rect.Right )
                    rectScratch.Width += rect.Right - rectScratch.Right;

                drawHeaderCut = false;

                // If this is the first column, then adjust it by the leftMarginDrawn
                if (vh.Header.FirstItem)
                {
                    rectScratch.X		-= leftMarginDrawn;
                    rectScratch.Width	+= leftMarginDrawn;                    

					// A first header with a pre-row area but no band caption is drawn with a cut
					// for the insertion point; that flag is reset for each header.
					if ( band.PreRowAreaExtent > 0 &&
						!band.HeaderVisible )
					{
						drawHeaderCut = true;
					}
                }

                // Get the header borderstyle based on whether we are a group or a column
                if ( vh.Header.IsGroup )
                    bRightSide = band.GroupHeadersVisibleInSeparateAreaResolved;
                else
                    bRightSide = band.ColHeadersVisibleInSeparateAreaResolved;

                bool intersectingFrameDrawn = false;

                if ( bRightSide )
                {
					// If we are using merged borders, then we need to draw the
					// header out so that the preceding column overlaps the parent's borders
					// and the subsequent column doesn't touch the parent if there is no preceding
					// element.
					//
                    if ( layout.CanMergeAdjacentBorders(this.headerBorderStyle) )
                    {
						// With merged borders every header but the first one steps one pixel left
						// so that neighbours share a single border line; the first one does this
						// only when it lies on the parent's left edge in the display layout.
						if ( ! vh.Header.FirstItem || 
							this.Parent.Rect.Left == rect.Left && layout.IsDisplayLayout )
						{
							intersectingFrameDrawn = true;
							rectScratch.X--;
							rectScratch.Width++;
						}

						if (this.Parent.Rect.Top == rect.Top)
						{
							if (layout.IsDisplayLayout || band.HeaderVisible)
								if (layout.GroupByBox.HiddenResolved)
								{
									rectScratch.Y--;
									rectScratch.Height++;

								}
						}
                    }

                    bSkipHeader = false;

                    // bSkipHeader is true for a fixed header here; a scrolled header lying wholly
                    // left of the fixed boundary is not added at all.
                    if ( usingFixedHeaders )
                    {
                        bSkipHeader = band.IsHeaderFixed(colScrollRegion, vh.Header);

                        // Only draw if this is a fixed header or
                        // the right coordinate of this header is
                        // greater than the right coordinate of the last
                        // fixed header since we don't want to overlay any
                        // scrolled headers on top of the former fixed headers
                        if ( !bSkipHeader && rectScratch.Right <= fixedHeaderRightBoundary )
                            continue;

                    }

                    if ( RowSelectorHeaderStyle.SeparateElement != rowSelHeaderStyle && vh.Header.FirstItem )
                    {
                        rectScratch.X		+= rowSelectorWidth;
                        rectScratch.Width	-= rowSelectorWidth;
                    }

                    UIElement newElement = this.AddElementHelper( _childElements, typeof(HeaderUIElement),
                                                                                             rectScratch, vh.Header, false, drawHeaderCut);
    
                    // If we are using fixed headers and don't have the separator drawn then
                    // draw one.
                    if ( !rightSideFixedHeaderSeparatorDrawn && usingFixedHeaders && band.IsHeaderFixed(colScrollRegion, vh.Header) && vh.Header.FixOnRightResolved )
                    {
						// The separator before the right-fixed headers is a 3 pixel strip just
						// left of the first one, added only once per pass.
						Rectangle rectTemp = rectScratch;
						rectTemp.X -= 3;
						rectTemp.Width = 3;
						this.AddElementHelper( _childElements, typeof(HeaderUIElement),
							rectTemp, vh.Header, true, drawHeaderCut );
                      
						rightSideFixedHeaderSeparatorDrawn = true;
                    }

                    // Keep track of the right coordinate of the rect bounding the last fixed header
                    fixedHeaderUIElem = newElement as HeaderUIElement;

                    if ( fixedHeaderUIElem != null )
                    {
                        Rectangle headerRect = Rectangle.Empty;

                        if ( usingFixedHeaders )
                        {
                            // If the right coordinate of this header 
                            // is less than the last fixed header top right
                            // then indicate that we don't want the header to be drawn.
                            // This will be the case if the header is pushed off 
                            // to the left by the left fixed header
                            if ( rectScratch.Left < fixedHeaderRightBoundary && !bSkipHeader )
                            {
                                headerRect				= rectScratch;
                                // A scrolled header partly under the fixed headers keeps its full
                                // rect but is clipped to the part right of the boundary; for
                                // example a header from 80 to 150 with the boundary at 100 gets
                                // the clip rect 100 to 150, width 50.
                                headerRect.Width		= headerRect.Right - fixedHeaderRightBoundary;
                                headerRect.X			= fixedHeaderRightBoundary;

                                // Nothing is left to draw, so the reused element is taken out of
                                // the list again.
                                if ( headerRect.Width <= 0 )
                                {
                                    // Since we won't draw descendant header outs of this header there is
                                    // no reason to allocate a header element for this header
                                    this.ChildElements.Remove( fixedHeaderUIElem );
                                    continue;
                                }                                    
                            }

                            // Only fixed headers move the boundary forward, and it never moves
                            // back, because Math.Max keeps the largest right edge.
                            if ( bSkipHeader )
                                fixedHeaderRightBoundary = Math.Max( fixedHeaderRightBoundary, fixedHeaderUIElem.Rect.Right );
                        }

                        fixedHeaderUIElem.InternalSetClipSelfRegion(headerRect);
                    }
                }

                // Draw the column headers of the group
				//
                if ( vh.Header.IsGroup && band.ColHeadersVisibleInSeparateAreaResolved )
                {
                    // When the group header itself was not drawn, its first column still has to
                    // step past the row selector area here.
                    if ( ! bRightSide && RowSelectorHeaderStyle.SeparateElement != rowSelHeaderStyle && vh.Header.FirstItem )
                    {
                        rectScratch.X		+= rowSelectorWidth;
                        rectScratch.Width	-= rowSelectorWidth;                    
                    }

                    IEnumerable<UltraGridColumn> columns = vh.Header.Group.ColumnsResolved;
                    if ( null != columns )
                    {
                        int columnIndex = -1;
                        Rectangle scratchRect2 = new Rectangle( 0, 0, 0, 0 );
                        foreach ( UltraGridColumn column in columns  )
                        {
                            columnIndex++;

                            // Only display this header if it is not hidden
                            if ( !column.HiddenResolved )
                            {
                                Rectangle scratchRect3 = new Rectangle( 0, 0, 0, 0 );
                                column.CalculateHeaderRect(ref scratchRect2, ref scratchRect3, bandHdrCache );

                                // Column rects are worked out relative to the group, so they are
                                // moved to the group's left plus the column's origin and placed
                                // just below the group header.
                                scratchRect2.Offset( rectScratch.Left + column.RelativeOrigin,
                                    rectScratch.Bottom );

                                if ( vh.Header.FirstItem )
                                {
                                    // Within the first group the first column widens by the left
                                    // margin while later columns only shift right by it, so the
                                    // columns stay next to each other.
                                    if ( columnIndex == 0 )
                                        scratchRect2.Width += leftMarginDrawn;
                                    else
                                        scratchRect2.X += leftMarginDrawn;
                                }

                                // Grow the last band header to the extent of the right side of the parent
                                // if needed if auto-fit includes the last column
                                if ( vh.Header.LastItem && column.LastItemInLevel 
                                    && layout.AutoFitExtendLastColumn
                                    && scratchRect2.Right < rect.Right)                                    
                                    scratchRect2.Width += rect.Right - scratchRect2.Right;

                				if ( layout.CanMergeAdjacentBorders(this.headerBorderStyle) )
                				{
                                    if (!column.FirstItemInLevel || !vh.Header.FirstItem || this.Parent.Rect.Left == rect.Left)
                                    {
                                        // If the group header already stepped left one pixel for
                                        // merged borders, its columns do not step again; they only
                                        // widen.
                                        if (!intersectingFrameDrawn)
                                            scratchRect2.X--;

                                        scratchRect2.Width++;
                                    }

                    				// Need to move up by 1 - except if the all headers are stacked
                    				if ( this.Parent.Rect.Top == rect.Top || band.GroupHeadersVisibleInSeparateAreaResolved ||
                    					column.LevelResolved > 0 )							
            					    {
            						    scratchRect2.Y --;
            						    scratchRect2.Height ++;
            					    }
                				}

                                // Skip band headers that are scrolled off
                                // Only draw if this is a fixed header or
                                // the right coordinate of this header is
                                // greater than the right coordinate of the last
                                // fixed header since we don't want to overlay any
                                // scrolled headers on top of the former fixed headers
                                bSkipHeader = false;
                                if ( usingFixedHeaders )
                                {
                                    bSkipHeader = band.IsHeaderFixed(colScrollRegion, column.Header);

                                    if ( !bSkipHeader && scratchRect2.Right <= fixedHeaderRightBoundary )
                                        continue;
                                }

                                // Only adjust the rect if there is an RowSelectorHeaderStyle 
                                if ( RowSelectorHeaderStyle.SeparateElement != rowSelHeaderStyle )
                                {
                                    // The first column of the band shrinks by the row selector
                                    // width, since the group rect already moved right; later
                                    // columns in the first group move left by the same width to
                                    // keep their place.
                                    if ( column.Header.FirstItem )
                                        scratchRect2.Width -= rowSelectorWidth;
                                    else if ( vh.Header.FirstItem )
                                        scratchRect2.X -= rowSelectorWidth;
                                }

                                UIElement newElement = this.AddElementHelper( _childElements, typeof(HeaderUIElement),
                                    scratchRect2, column.Header, false, band.GroupHeadersVisibleInSeparateAreaResolved ? false : drawHeaderCut);

                                fixedHeaderUIElem = newElement as HeaderUIElement;

                                if ( fixedHeaderUIElem != null )
                                {
                                    Rectangle headerRect = Rectangle.Empty;

                                    if ( usingFixedHeaders )
                                    {
                                        // If the right coordinate of this header 
                                        // is less than the last fixed header top right
                                        // then indicate that we don't want the header to be drawn.
                                        // This will be the case if the header is pushed off 
                                        // to the left by the left fixed header
                                        if ( scratchRect2.Left < fixedHeaderRightBoundary && !bSkipHeader )
                                        {
                                            headerRect						= scratchRect2;
                                            headerRect.Width				= headerRect.Right - fixedHeaderRightBoundary;
                                            headerRect.X					= fixedHeaderRightBoundary;

                                            if ( headerRect.Width <= 0 )
                                            {
                                                // Since we won't draw descendant header outs of this header there is
                                                // no reason to allocate a header element for this header
                                                this.ChildElements.Remove( fixedHeaderUIElem );

                                                continue;
                                            }                                    
                                        }

                                        if ( bSkipHeader )
                                            fixedHeaderRightBoundary = Math.Max( fixedHeaderRightBoundary, fixedHeaderUIElem.Rect.Right );
                                    }

                                    fixedHeaderUIElem.InternalSetClipSelfRegion(headerRect);
                                }

                                // Only the first visible column of a group can carry the cut.
                                drawHeaderCut = false;
                            }
                        }
                    }
                }
            }

            // If row selectors are in the band headers then add it after we have added the column header
			if ( rowSelHeaderStyle == RowSelectorHeaderStyle.ExtendFirstColumn ||
				 rowSelHeaderStyle == RowSelectorHeaderStyle.ColumnChooserButton ||
				 rowSelHeaderStyle == RowSelectorHeaderStyle.ColumnChooserButtonFixedSize )
			{
				this.AddRowSelectorHeaderElement( _childElements, rectRowSelectors );
			}
        }

        /// <summary>
		/// Adds a header element for the specified header, reusing an existing one if possible.
		/// </summary>
		/// <param name="type">Type of element being created (first in typed pair)</param>
		/// <param name="rect">Bounding rect of header being added to</param>
        /// <param name="header">HeaderBase (column or group) used to initialize the band button.</param>
		/// <param name="isRightFixedHeaderSeparator">whether the element being added should be tagged as a separator header</param>
		/// <param name="bDrawHeaderCut">whether we should draw the header clipped account for a header insertion point</param>
        /// <returns>"New" element, or existing one if it has been recycled</returns>
        internal UIElement AddElementHelper( UIElementsCollection oldList, Type type, 
            Rectangle rect, HeaderBase header, 
            bool isRightFixedHeaderSeparator,
            bool bDrawHeaderCut )
        {
            // Skip non visible rects
            if ( !rect.IntersectsWith( this.rectValue ) )
                return null;

            HeaderUIElement headerElement = (HeaderUIElement) Infragistics.Win.UIElement.ExtractExistingElement( oldList, typeof(HeaderUIElement), true );

            if (headerElement == null )
            {
                headerElement = new HeaderUIElement( this );
            }

            // The element is set up again each pass, since a reused element may have been built
            // for another header or kind.
            headerElement.InitializeHeader( header, isRightFixedHeaderSeparator );

            headerElement.Rect = rect;

            Debug.Assert(headerElement != null, "We should have created a headerElem - something isn't right here!");

            if (headerElement != null)
            {
                this.ChildElements.Add(headerElement);
            }

            return headerElement;
        }

        /// <summary>
        /// Adds the row selector header element, reusing an existing one if possible.
        /// </summary>
        /// <param name="rect">Bounding rect of header being added to</param>
        /// <returns>"New" element, or existing one if it has been recycled</returns>
        internal UIElement AddRowSelectorHeaderElement( UIElementsCollection oldList, Rectangle rect )
        {
            // Skip non visible rects
            if ( !rect.IntersectsWith( this.rectValue ) )
                return null;

            RowSelectorHeaderUIElement rowSelHeaderElement = (RowSelectorHeaderUIElement)UIElement.ExtractExistingElement( oldList, typeof(RowSelectorHeaderUIElement), true );

            if (rowSelHeaderElement == null )
            {
                rowSelHeaderElement = new RowSelectorHeaderUIElement(this);
            }

            rowSelHeaderElement.Rect		= rect;

            Debug.Assert(rowSelHeaderElement != null, "We should have created a headerElem - something isn't right here!");

            if (rowSelHeaderElement != null)
            {
                this.ChildElements.Add(rowSelHeaderElement);
            }

            return rowSelHeaderElement;
        }
        /// <summary>
        /// Draws the background of the UIElement
        /// </summary>
        protected override void DrawBackColor( ref UIElementDrawParams   drawParams )
        {
            // we don't want to draw the row background here, so override with an empty routine
        }

        /// <summary>
        /// Draws the image background of the UIElement
        /// </summary>
        protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
        {
            // we don't want to draw the row background here, so override with an empty routine
        }


        /// <summary>
        /// calls DrawBorders to draw the borders specified by the BorderStyle property
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                // never draw the borders for this element
                return UIElementBorderStyle.None;
            }
        }

        /// <summary>
        /// Specifies which of the elements borders, if any, to draw.  For example, you may opt
        /// to draw the borders of the top side of you element if the BorderStyle allows for this.
        /// </summary>
        public override System.Windows.Forms.Border3DSide BorderSides
        {
            get
            {
                // have the owner draw the borders
                return 0;
            }
        }

		internal Rectangle GetRowLayoutAreaRect()
		{
			// The row layout area is computed in the same steps as in PositionChildElements, with
			// the separator height taken off, so both must be changed together.
			Debug.Assert(this.headerBorderStyle == UIElementBorderStyle.Default, "Band header border styles don't get used on this element anymore, so set it to default where it is set in RowLayoutBandHeaderSynchronizer.SynchronizeElement");

			UltraGridBand band = this.Band;
			Rectangle rect = this.Rect;

			// Get this element's rect
			Rectangle availableRect = this.Rect;

            int headerHeight = (this.RowLayoutDesignerElement == false) ? band.Header.GetBandHeaderHeight() : 0;

			// Calculate the available area.
			// This is similar to what happens in PositionChildElements
			Rectangle layoutContainerRect = availableRect;
			layoutContainerRect.Y += headerHeight;
			layoutContainerRect.Height = rect.Bottom - layoutContainerRect.Y;

			if ( band.HasSpecialRowSeparatorAfterHeaders )
			{
				// Math.Min keeps the height from going below zero when the separator is taller
				// than the area left.
				layoutContainerRect.Height -= Math.Min( layoutContainerRect.Height, band.SpecialRowSeparatorHeightResolved );
			}

			ColScrollRegion colScrollRegion = ((RowColRegionIntersectionUIElement)this.GetAncestor( typeof( RowColRegionIntersectionUIElement ) ) ).ColScrollRegion;

			if ( band.UseFixedHeaders && colScrollRegion != null )
			{
				int originDelta = band.GetFixedHeaders_OriginDelta( colScrollRegion );

				layoutContainerRect.X -= originDelta;
				layoutContainerRect.Width += originDelta;
			}

			// Inset a containers borders
			layoutContainerRect = LayoutContainerHelper.GetContainerRectHelper(
				band, 
				layoutContainerRect, 
				UIElementBorderStyle.None, 
				band.BorderStyleHeaderResolved );

			return layoutContainerRect;
		}

        /// <summary>
        /// if true, clips self rect.
        /// </summary>
        internal void InternalSetClipSelfRegion(Rectangle clipSelfRect)
        {
            this.clipSelfRect = clipSelfRect;
        }

        /// <summary>
        /// If true, this element's drawing will be clipped to the resolved clipself region of the element
        /// Overridden to retrieve from the clipSelfRect.
        /// </summary>
        protected override bool ClipSelf
        {
            get
            {
                // An empty clip rect means no self clipping; any other rect limits drawing to that
                // area.
                return !this.clipSelfRect.IsEmpty;
            }
        }

        /// <summary>
        /// returns the clip region used when clipping this element
        /// </summary>
        public override Region Region
        {
            get
            {
                if (this.clipSelfRect.IsEmpty)
                {
                    return base.Region;
                }
                else
                {
                    return new Region(this.clipSelfRect);
                }
            }
        }

        /// <summary>
        /// Each band height is read from the band at most once for each layout pass, since one
        /// cache is made per pass and is dropped after it.
        /// </summary>
        internal class BandHeaderMetricsCache
        {
            private UltraGridBand band;
            private int? columnHeaderHeight = null;
            private int? groupHeaderHeight = null;
            private int? totalHeaderHeight = null;

            internal BandHeaderMetricsCache( UltraGridBand band )
            {
                this.band = band;
            }

            public int ColumnHeaderHeight
            {
                get
                {
                    if ( ! this.columnHeaderHeight.HasValue )
                        this.columnHeaderHeight = this.band.GetColumnHeaderHeight( );

                    return this.columnHeaderHeight.Value;
                }
            }

            public int GroupHeaderHeight
            {
                get
                {
                    if ( ! this.groupHeaderHeight.HasValue )
                        this.groupHeaderHeight = this.band.GroupHeaderHeight;

                    return this.groupHeaderHeight.Value;
                }
            }

            public int TotalHeaderHeight
            {
                get
                {
                    if ( ! this.totalHeaderHeight.HasValue )
                        this.totalHeaderHeight = this.band.GetTotalHeaderHeight( );

                    return this.totalHeaderHeight.Value;
                }
            }
        }

        /// <summary>
        /// See UIElement.IntersectInvalidRect
        /// </summary>
        protected override Rectangle IntersectInvalidRect(Rectangle invalidRect
            , int rightToLeftOffset, float zoomFactor
            )
        {
            if (this.clipSelfRect.IsEmpty)
                return base.IntersectInvalidRect(invalidRect, rightToLeftOffset, zoomFactor);

            Rectangle clipSelfRect = this.clipSelfRect;
            // The clip rect is kept in left-to-right coordinates, so it is mirrored inside this
            // element's rect before use in right-to-left mode.
            if (this.RightToLeftResolved)
                UIElementDrawParams.MirrorRect(this.rectValue, ref clipSelfRect, false);

            clipSelfRect.Offset(rightToLeftOffset, 0);

            Rectangle intersectingViewableRect = Utilities.GetRectangleForZoomFactor(clipSelfRect, zoomFactor, false);
            return Rectangle.Intersect(intersectingViewableRect, invalidRect);
        }

        /// <summary>
		/// Offsets the UIElement and its child elements.
		/// </summary>
		/// <param name="deltaX">Specifies the horizontal offset</param>
		/// <param name="deltaY">Specifies the vertical offset</param>
		/// <param name="recursive">Indicates whether to offset the element's children as well</param>
		public override void Offset( int  deltaX,
			int   deltaY,
			bool  recursive )
		{
			// The clip rect is moved along with the element, or clipping would stay at the old
			// place after a scroll.
			if (!this.clipSelfRect.IsEmpty)
				this.clipSelfRect.Offset(deltaX, deltaY);

			base.Offset(deltaX, deltaY, recursive);
		}

        #region UIAutomationUtility

        /// <summary>
        /// When creating an automation provider for a control or feature, it is recommended that
        /// the class implement IRawElementProviderFragment 
        /// Seealso: IRawElementProviderFragment Interface 
        /// </summary>
        protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider()
        {
            RowColRegionIntersectionUIElement _owner = this.GetAncestor(typeof(RowColRegionIntersectionUIElement)) as RowColRegionIntersectionUIElement;
            if (_owner != null)
            {
                // The provider comes from the owning intersection element's stub for this rows
                // collection; without such an ancestor there is no provider.
                return _owner.GetBandHeadersUiaProviderStub(this.rowsContext).Provider;                
            }
            else
                return null;
        }

        /// <summary>		
        /// Returns an object which may be used by clients to perform automation. 
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// <p>The Provider property will attempt to retrieve the owner's provider stub using <see cref="GetUiaProviderStub"/>.
        /// If the stub provides an automation provider instance, that instance will be returned. Otherwise the
        /// CreateUIAutomationProvider method will be called, which will return a IRawElementProviderFragment implementation.</p>
        ///  <p><see cref="UIElement.IsUiaElement"/></p>
        /// </para> 
        /// <para class="note"><b>Note:</b> This property cannot be overridden.
        /// If <see cref="UIElement.IsUiaElement"/> returns true, the CreateUIAutomationProvider method will be called.
        /// </para>
        /// </remarks>        
        /// <seealso cref="IRawElementProviderFragment"/>        
        public override IRawElementProviderFragment UIAutomationProvider
        {
            get
            {
                // A provider is asked for each time, with nothing kept on this element.
                return this.CreateUIAutomationProvider();
            }            
        }

        /// <summary>
        /// Determines whether the element can be used to perform automation.
        /// </summary>
        public override bool IsUiaElement
        {
            get
            {
                return true;
            }
        }

        #endregion //UIAutomationUtility
    }
}
