namespace Infragistics.Win.UltraWinGrid
{
    using System;
    using System.Drawing;

    using Infragistics.Win.Layout;
    using Infragistics.Shared;


	#region LayoutContainerHelper

	internal sealed class LayoutContainerHelper
    {
		private LayoutContainerHelper( )
		{
		}

        //  Static method to grab out the appropriate element
        //  from the array passed in.
        //
        internal static UIElement ExtractUIElement (UIElementsCollection oldElements, Type elementType )
        {
            if (oldElements != null)
            {
                for (int i = 0, count = oldElements.Count; i < count; i++)
                {
                    UIElement oldUIElement = oldElements[i];

					// Only an exact type match is taken, not a subclass. The slot is set to null
					// so that the same element cannot be handed out twice in one pass.
					if (oldUIElement != null && oldUIElement.GetType() == elementType)
                    {
                        oldElements[i] = null;
                        return oldUIElement;
                    }
                }
            }
        
            return null;
        }

		internal static Rectangle GetContainerRectHelper( UltraGridBand band, Rectangle rect,
			UIElementBorderStyle containerBorderStyle, UIElementBorderStyle itemBorderStyle )
		{
			return GetContainerRectHelper( band, rect, containerBorderStyle, itemBorderStyle, true );
		}

		// Calculates the rect the items are laid out in, taking into account the row selectors,
		// the row borders and the border of the container.
		//
		internal static Rectangle GetContainerRectHelper( UltraGridBand band, Rectangle rect,
			UIElementBorderStyle containerBorderStyle, UIElementBorderStyle itemBorderStyle, bool adjustForRowSelectors )
		{
			Rectangle containerRect = rect;

			bool rowBordersMergeable = band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved );
			bool cellBordersMergeable = band.Layout.CanMergeAdjacentBorders( band.BorderStyleCellResolved );
			int cellSpacing = band.CellSpacingResolved;

			// Only the first item of a nested group is shifted past the row selector; inner groups
			// further right were already placed past it.
			if ( adjustForRowSelectors )
			{
				int rowSelectorExtent = band.RowSelectorExtent;

				if ( rowSelectorExtent > 0 )
				{
					// With mergeable row borders the row selector shares one border pixel with the
					// row, so the content starts one pixel sooner.
					if ( rowBordersMergeable )
						rowSelectorExtent--;

					containerRect.X += rowSelectorExtent;
					containerRect.Width -= rowSelectorExtent;
				}
			}

			// Unless both row and cell borders merge and there is no cell spacing, the items sit
			// inside the row border on the left and right.
			if ( !cellBordersMergeable || !rowBordersMergeable || cellSpacing > 0 )
			{
				int rowBorderThickness = band.Layout.GetBorderThickness( band.BorderStyleRowResolved );
				containerRect.Inflate( -rowBorderThickness, 0 );
			}

			// The container's top and bottom borders are kept clear whenever cell spacing is used
			// or the container and item border styles cannot merge.
			if ( cellSpacing > 0 || !band.Layout.CanMergeAdjacentBorders( containerBorderStyle, itemBorderStyle ) )
				containerRect.Inflate( 0, -band.Layout.GetBorderThickness( containerBorderStyle ) );

			return containerRect;
		}

		internal static bool IsCellHidden( UltraGridRow row, UltraGridColumn column )
		{
			return row != null && column != null && row.IsCellHidden( column );
		}

		internal static bool IsRowLayoutDesignerElement( UIElement elem )
		{
			// The data area ancestor may be missing; in that case this is not a row layout
			// designer element.
			DataAreaUIElement dataAreaElement = (DataAreaUIElement)elem.GetAncestor( typeof( DataAreaUIElement ) );

			return dataAreaElement != null && dataAreaElement.RowLayoutDesignerElement;
		}
    }
	#endregion // LayoutContainerHelper
	
	#region LayoutContainerBase

	internal abstract class LayoutContainerBase: ILayoutContainer
	{
		protected Rectangle containerRect;
		protected Rectangle clipRect;
		protected UltraGridBand band;

		// Contains the existing ui elements in the container UI element.
		protected UIElementsCollection oldElements;

		// Stores the result of whether we are inside the LayoutDesigner pass or the normal LayoutManager pass
		// This is then used by ShouldPositionElement
		protected bool isLayoutDesigner;

		public abstract void PositionItem(ILayoutItem item, Rectangle rect, object containerContext);

		internal bool ShouldPositionElement(Rectangle rect)
		{
			// In the layout designer every element is positioned, even ones that fall outside the
			// clip rect.
			return this.clipRect.IntersectsWith(rect) || this.isLayoutDesigner;
		}

		#region ILayoutContainer Members

		Rectangle ILayoutContainer.GetBounds( object containerContext )
		{
			return this.containerRect;
		}

		#endregion
	}
		#endregion
		
	#region LayoutContainerHeaderArea

	internal class LayoutContainerHeaderArea : LayoutContainerBase
	{
		private Rectangle					colHeaderAreaRect;
		private BandHeadersUIElement		containerElem;
        
			// Stores whether the top and bottom border of the header areas will be merged
		private	bool						headerBordersMergeable;

			private RowSelectorHeaderStyle rowSelectorHeaderStyle;			

        internal bool cacheHeaderRect = true;

		#region Constructors

			// Made private so that nobody outside this class can create an instance.
			//
		private LayoutContainerHeaderArea ( )
		{
		}

		#endregion Constructors

		internal void Initialize(UltraGridBand band, Rectangle colHeaderAreaRect)
		{
			this.Initialize( band, colHeaderAreaRect, null, null);
		}

		internal void Initialize(UltraGridBand band, Rectangle colHeaderAreaRect, BandHeadersUIElement containerElem, UIElementsCollection oldElements)
		{
			this.Initialize( band, colHeaderAreaRect, containerElem, oldElements, null );
		}

		internal void Initialize(UltraGridBand band, Rectangle colHeaderAreaRect, BandHeadersUIElement containerElem, UIElementsCollection oldElements, UltraGridGroup group )
		{
			this.band = band;
            
            UltraGridLayout layout = band.Layout;

			this.colHeaderAreaRect = colHeaderAreaRect;

			// Use colHeaderAreaRect when calling GetContainerRectHelper otherwise after indenting it
			// for the fixed headers, it'll use the indented rect for containerRect as well.
			// 
			Rectangle rect = colHeaderAreaRect;

            ViewStyleBase viewStyle = band.Layout.ViewStyleImpl;
			// Headers that are fixed in an Outlook group-by view, or placed once per grouped row
			// island, are indented by the group-by connector extent. The original
			// colHeaderAreaRect is kept for the edge stretching later on.
			if ( viewStyle.IsOutlookGroupBy && viewStyle.BandHasFixedHeaders( band )
                || HeaderPlacement.OncePerGroupedRowIsland == band.HeaderPlacementResolved
            )
			{
				int indent = layout.ViewStyleImpl.CalcGroupByConnectorsExtent( band );
				rect.X += indent;
				rect.Width -= indent;
			}
            
            // Without a group this is the top level, which counts as the first item and so takes
            // the row selector adjustment.
            bool isFirstItem = group == null ? true : group.GroupLayoutItemHeaderContent.FirstItem;

            this.containerRect = LayoutContainerHelper.GetContainerRectHelper( this.band, rect, UIElementBorderStyle.None,
                this.band.BorderStyleHeaderResolved, isFirstItem );

			this.containerElem = containerElem;
			this.oldElements = oldElements;
			this.clipRect = this.containerElem != null ? this.containerElem.ClipRect : Rectangle.Empty;

			this.headerBordersMergeable = layout.CanMergeAdjacentBorders(this.band.BorderStyleHeaderResolved);

			// Cache the RowSelectorHeaderStyle into a member variables so we don't have
			// to resolve it every time PositionItem gets called.
			// 
			this.rowSelectorHeaderStyle = this.band.RowSelectorHeaderStyleResolved;

			// Cache this value
			this.isLayoutDesigner = this.containerElem != null ? LayoutContainerHelper.IsRowLayoutDesignerElement( this.containerElem ) : false;
		}

		#region CreateEmpty

		internal static LayoutContainerHeaderArea CreateEmpty()
		{
			return new LayoutContainerHeaderArea();
		} 

		#endregion CreateEmpty

		#region RightToLeftResolved

		internal bool RightToLeftResolved
		{
			get
			{
				if ( this.containerElem == null )
					return false;
                
                return containerElem.RightToLeftResolved;
			}
		} 
		#endregion // RightToLeftResolved


		#region AdjustForMergedBorders

		private void AdjustForMergedBorders( ref Rectangle rect, ILayoutItem item, bool rightToLeft )
		{
			if ( this.headerBordersMergeable )
				LayoutUtility.ItemMergeBorderHelper( ref rect, item, this.containerRect, rightToLeft );
        

			// Adjust the size of the headers under row selector in the row selector header
			// area to completely fill in the height of the row selector header area.
			// 
			if ( rect.Left == this.containerRect.Left && this.colHeaderAreaRect.Left < this.containerRect.Left &&
				RowSelectorHeaderStyle.ExtendFirstColumn == this.rowSelectorHeaderStyle )
			{
				rect.X = this.colHeaderAreaRect.Left;
				rect.Width += this.containerRect.Left - this.colHeaderAreaRect.Left;
			}
            
		
            // A header at the container's right edge is stretched to the right edge of the full
            // header area.
            if (rect.Right == containerRect.Right)
            {
            	rect.Width = this.colHeaderAreaRect.Right - rect.X;
            }
		}

		#endregion // AdjustForMergedBorders
        
		#region ILayoutContainer Members

		public override void PositionItem(ILayoutItem item, Rectangle rect, object containerContext)
		{
			this.AdjustForMergedBorders( ref rect, item, this.RightToLeftResolved );

			if (item is HeaderBase)
			{
				HeaderBase header = (HeaderBase)item;
                
				// With no container element this pass only measures: the rect is cached and
				// FirstItem and LastItem are set, and no UI element is made.
				if (this.containerElem == null)
				{
                    if (this.cacheHeaderRect)
					    header.RowLayoutColumnInfo.CachedItemRectHeader = rect;
					
					// The FirstItem and LastItem will never be initialized if we are not in a "containerElem == null"
					// scenario. Therefore, if we are going to set them, we must always set them here.
					if ( rect.X == this.colHeaderAreaRect.X )
					{
						header.FirstItem = true;
					}
					else
					{
						header.FirstItem = false;
					}

					header.LastItem = false;

					return;
				}

				if ( !this.ShouldPositionElement( rect ) || !header.RowLayoutColumnInfo.ShouldPositionLabelElement )
					return;

				this.containerElem.AddElementHelper( this.oldElements, typeof( HeaderUIElement ), rect,
                    header, false, false );
			}
			else if (item is GroupLayoutItemHeaderContent )
			{
                GroupLayoutItemHeaderContent groupLayoutItemHeaderContent = (GroupLayoutItemHeaderContent)item;

                if ( this.containerElem == null )
                {
                    groupLayoutItemHeaderContent.RowLayoutGroupInfo.CachedItemRectHeader = rect;

                    return;
                }
                
				if ( !this.ShouldPositionElement( rect ) || !groupLayoutItemHeaderContent.RowLayoutGroupInfo.ShouldPositionCellElement )
					return;

				// Set FirstItem on the GroupLayoutItemHeaderContent
                bool first = rect.X == this.colHeaderAreaRect.X;

                UltraGridGroup parentGroup = groupLayoutItemHeaderContent.Group.RowLayoutGroupInfo.ParentGroup;

                while ( first && parentGroup != null )
                {
                    if ( !parentGroup.GroupLayoutItemHeaderContent.FirstItem )
                    {
                        first = false;
                        break;
                    }
                    
                    parentGroup = parentGroup.RowLayoutGroupInfo.ParentGroup;
                }

                groupLayoutItemHeaderContent.FirstItem = first;

				// A nested group is laid out by a child container that uses the group's rect as
				// its area.
				LayoutContainerHeaderArea headerLayoutContainer = new LayoutContainerHeaderArea( );

				headerLayoutContainer.Initialize( this.band, rect, this.containerElem, this.oldElements, groupLayoutItemHeaderContent.Group );

				groupLayoutItemHeaderContent.LayoutManager.LayoutContainer( headerLayoutContainer, null );
			}
		}

		#endregion
	}
		#endregion
		
	#region LayoutContainerCellArea

	internal class LayoutContainerCellArea : LayoutContainerBase
	{
        #region Member Variables
		    private RowCellAreaUIElementBase			containerElem;
		
            private bool							sameRow;
		    private int								cellSpacing;
		    private bool							cellBordersMergable;
		
            private UltraGridRow					row;		
		
            private bool							dirtyCellElems = true;

		#endregion Member Variables

		#region Constructors

			// Made private so that nobody outside this class can create an instance.
			//
		private LayoutContainerCellArea ( )
		{
		}

		#endregion Constructors

		internal void Initialize(UltraGridBand band, Rectangle rowCellAreaRect)
		{
			this.Initialize( band, rowCellAreaRect, null, null, false, false);
		}

		internal void Initialize(UltraGridBand band, Rectangle rowCellAreaRect, 
			RowCellAreaUIElementBase containerElem, UIElementsCollection oldElements, 
			bool sameRow, bool dirtyCellElems )
		{
			this.Initialize( band, rowCellAreaRect, containerElem, oldElements, 
				sameRow, dirtyCellElems, null );
		}
		internal void Initialize(UltraGridBand band, Rectangle rowCellAreaRect, 
			RowCellAreaUIElementBase containerElem, UIElementsCollection oldElements, 
			bool sameRow, bool dirtyCellElems, UltraGridGroup group )
		{
			this.band = band;

			UIElementBorderStyle rowBorderStyle = this.band.BorderStyleRowResolved;
			UIElementBorderStyle cellBorderStyle = this.band.BorderStyleCellResolved;
			this.cellSpacing = this.band.CellSpacingResolved;
			this.cellBordersMergable = this.band.Layout.CanMergeAdjacentBorders( cellBorderStyle );

            bool isFirstItem = group == null ? true : group.GroupLayoutItemCellContent.FirstItem;

            this.containerRect = LayoutContainerHelper.GetContainerRectHelper( this.band, rowCellAreaRect, rowBorderStyle,
                cellBorderStyle, isFirstItem);

			this.containerElem = containerElem;
			this.oldElements = oldElements;
			this.sameRow = sameRow;

			this.dirtyCellElems = dirtyCellElems;
			
			this.clipRect = this.containerElem != null ? this.containerElem.ClipRect : Rectangle.Empty;
			this.row = this.containerElem != null ? this.containerElem.Row : null;

			// Cache this value
			this.isLayoutDesigner = this.containerElem != null ? LayoutContainerHelper.IsRowLayoutDesignerElement( this.containerElem ) : false;
		}
        
		#region CreateEmpty

		internal static LayoutContainerCellArea CreateEmpty()
		{
			return new LayoutContainerCellArea();
		}

		#endregion CreateEmpty

		#region RightToLeftResolved

		internal bool RightToLeftResolved
		{
			get
			{
				if ( this.containerElem == null )
					return false;
                
                return this.containerElem.RightToLeftResolved;
			}
		}
		#endregion // RightToLeftResolved


		#region AdjustForMergedBorders

		private void AdjustForMergedBorders( ref Rectangle rect, ILayoutItem item, bool rightToLeft )
		{
			// With cell spacing each cell shrinks by the spacing on all sides, but only when
			// drawing; measuring keeps the full rect.
			if ( this.cellSpacing > 0 )
			{
				if ( null != this.containerElem )
					rect.Inflate( -this.cellSpacing, -this.cellSpacing );
			}
			else
			{
				if ( this.cellBordersMergable )
					LayoutUtility.ItemMergeBorderHelper( ref rect, item, this.containerRect, rightToLeft );

				// This is key for merged cells.
				//
				if ( null != this.containerElem && null != this.row )
				{
					UltraGridColumn column = GridUtils.GetColumnFromLayoutItem( item );
					if ( null != column )
						this.row.AdjustCellUIElementRect( this.containerElem, column, ref rect );
				}
			}
		}

		#endregion // AdjustForMergedBorders


		#region ILayoutContainer Members

		public override void PositionItem(ILayoutItem item, Rectangle rect, object containerContext)
		{
			// Cell items from the auto-size holder are replaced by their column, so the column
			// branch handles them.
			RowAutoSizeLayoutManagerHolder.CellLayoutItem cellLayoutItem = item as RowAutoSizeLayoutManagerHolder.CellLayoutItem;
			if ( cellLayoutItem != null )
			{
				item = cellLayoutItem.Column;
			}

            bool rightToLeft = this.RightToLeftResolved;

			this.AdjustForMergedBorders( ref rect, item, rightToLeft );

			UltraGridRow row = this.row;

			if (item is UltraGridColumn)
			{
				UltraGridColumn column = (UltraGridColumn)item;
   
                // When right to left is turned on, the FirstItem column (in logical terms, the rightmost) is 
                // supposed to be directly before the first banded column (in logical terms, the leftmost). 
                // For some reason, there is a one pixel gap between the columns unless this logic is 
                // in place.
                if ( rightToLeft && column.FirstItem )
                {
                    rect.X++;
                }

				if ( this.containerElem == null )
				{
					column.RowLayoutColumnInfo.CachedItemRectCell = rect;
					return;
				}
            
				if ( !this.ShouldPositionElement( rect ) || !column.RowLayoutColumnInfo.ShouldPositionCellElement )
					return;

				// Hidden cells get no element, but the rect was still worked out above.
				if ( !LayoutContainerHelper.IsCellHidden( row, column ) )
				{
					this.containerElem.AddElementHelper( this.oldElements, typeof( CellUIElementBase ), rect, clipRect, row, column, ref this.sameRow, this.dirtyCellElems, true );
				}
			}
			else if (item is HeaderBase)
			{
				HeaderBase header = (HeaderBase)item;
				IProvideRowLayoutColumnInfo provider = header.RowLayoutColumnInfoProvider;

				if ( this.containerElem == null )
				{
					provider.RowLayoutColumnInfo.CachedItemRectHeader = rect;
					return;
				}

				if ( !this.ShouldPositionElement( rect ) || !provider.RowLayoutColumnInfo.ShouldPositionLabelElement )
					return;

				// Group headers are always drawn. A column header is drawn only when its cell in
				// this row is not hidden.
				if ( header is GroupHeader ||
					 !LayoutContainerHelper.IsCellHidden( row, provider as UltraGridColumn ) )
				{
					// Check the collection for a previous element that was kept around because
					// the header and/or cell are visible in the card area
					//
					HeaderUIElement headerElement = (HeaderUIElement)LayoutContainerHelper.ExtractUIElement( this.oldElements,
						typeof( HeaderUIElement ) );

					if ( null == headerElement )
						headerElement = new HeaderUIElement( this.containerElem );

					headerElement.InitializeHeader( header );
					headerElement.Rect = rect;
					this.containerElem.ChildElements.Add( headerElement );
				}
			}
			else if (item is GroupLayoutItemCellContent )
			{
				GroupLayoutItemCellContent groupLayoutItemCellContent = (GroupLayoutItemCellContent)item;

				if ( this.containerElem == null )
				{
					groupLayoutItemCellContent.RowLayoutGroupInfo.CachedItemRectCell = rect;
					return;
				}
            
				if ( !this.ShouldPositionElement( rect ) || !groupLayoutItemCellContent.RowLayoutGroupInfo.ShouldPositionCellElement )
					return;

				LayoutContainerCellArea groupLayoutContainer = new LayoutContainerCellArea( );

				// Pass in the group. If the group is first item then we
				// need to handle the fixed header offset.
				// 
				groupLayoutContainer.Initialize( this.band, rect, this.containerElem, this.oldElements,
					this.sameRow, this.dirtyCellElems, groupLayoutItemCellContent.Group );

				groupLayoutItemCellContent.LayoutManager.LayoutContainer( groupLayoutContainer, null );
			}
		}

		#endregion
	}
		#endregion

	#region LayoutContainerSummaryArea

	internal class LayoutContainerSummaryArea : ILayoutContainer
	{
        // These variables must always be valid.
		    private Rectangle						summaryAreaRect;
		    private Rectangle						containerRect;
		    private Rectangle						clipRect;
        
            private UltraGridBand					band;

            private RowsCollection					rows;
        
            private FixedSummaryLineUIElement		containerElem;
        
            private UIElementsCollection			oldElements;

            private bool							summaryBordersMergeable;
   
        private int clipLeft = int.MinValue;
        
		#region Constructors

			// Made private so that nobody outside this class can create an instance.
			//
		private LayoutContainerSummaryArea ( )
		{
		}

		internal LayoutContainerSummaryArea( FixedSummaryLineUIElement containerElem, UIElementsCollection oldElements
			, int clipLeft )
		{
			// containerElem must not be null here, because its Rect is read before Initialize
			// runs.
			this.Initialize( containerElem, oldElements, clipLeft, containerElem.Rect, null );
		}

		internal void Initialize( FixedSummaryLineUIElement containerElem, UIElementsCollection oldElements,
            int clipLeft, Rectangle rect, GroupLayoutItemSummaryContent groupLayoutItemSummaryContent )
		{
			this.containerElem = containerElem;

			// The container element must supply a RowsCollection context, since its Band is read
			// right away.
			this.rows = (RowsCollection)containerElem.GetContext( typeof( RowsCollection ) );

			this.band = this.rows.Band;

			
			// We need to grab the rectangle off of the container element because it is possible for that
			// rectangle to be less than the summaryAreaRect.The container element could, for example, be a GroupByRow, so compare
			// the rect passed into this method with the rect of the containerElem.
			this.summaryAreaRect = rect;

			SummaryDisplayAreaContext context = containerElem.SummaryDisplayAreaContext;
            
            this.clipLeft = clipLeft;
            
			// With fixed headers the summary area moves left by the fixed-header origin delta and
			// widens by the same amount, so summaries line up with the scrolled headers.
			if ( this.band.UseFixedHeaders )
			{
				ColScrollRegion csr = (ColScrollRegion)this.containerElem.GetContext( typeof( ColScrollRegion ), true );
				if ( null != csr )
				{
					int headerOrigin = this.band.GetFixedHeaders_OriginDelta( csr );
					this.summaryAreaRect.X -= headerOrigin;
					this.summaryAreaRect.Width += headerOrigin;
				}
			}

            // Done after the fixed headers section so the summary row positioning 
            // can be affected by fixed headers.
            System.Drawing.Rectangle adjustedSummaryAreaRect = this.summaryAreaRect;

			// Be sure to take into account the indent.
			//
			if ( null != context && UltraGridSummaryRow.ShouldLeftAlignGroupByRowsFooter( context, this.rows ) )
			{
				int indent = band.CalcGroupBySummariesIndent( rows );
				adjustedSummaryAreaRect.X += indent;
				adjustedSummaryAreaRect.Width -= indent;
                
                this.summaryAreaRect = adjustedSummaryAreaRect;
            }

            bool firstItem = groupLayoutItemSummaryContent == null
				 || groupLayoutItemSummaryContent.FirstItem;

			this.containerRect = LayoutContainerHelper.GetContainerRectHelper( this.band, adjustedSummaryAreaRect,
				 this.containerElem.BorderStyle, this.band.BorderStyleSummaryValueResolved, firstItem );



			SummaryFooterUIElement workingElement = (SummaryFooterUIElement) containerElem.GetAncestor(typeof(SummaryFooterUIElement));

			// Adjust the containerRect for the space in between the Summary Value's border and the
			// SummaryFooter's border (the one that is separated by CellSpacing - NOT THE BottomInnerBorder)
			if ( workingElement != null && !band.Layout.CanMergeAdjacentBorders( workingElement.BorderStyle ) )
			{
				int thickness = band.Layout.GetBorderThickness( workingElement.BorderStyle );
				containerRect.Inflate( thickness, 0 );
			}
        
        
			// We need to store off the old elements in the collection because we are going
			// to re-fill this collection in this process and we would like to re-use existing elements.
			this.oldElements = oldElements;

			this.clipRect = this.containerElem != null ? 
				this.containerElem.ClipRect : 
				Rectangle.Empty;

			// Make sure to account for the fact that the clip area might be to the left of
			// the clip left.
			// 
			if ( this.clipRect.X < this.clipLeft )
			{
				this.clipRect.Width -= this.clipLeft - this.clipRect.X;
				this.clipRect.X = this.clipLeft;
			}

		this.summaryBordersMergeable = band.Layout.CanMergeAdjacentBorders( band.BorderStyleSummaryValueResolved );		
		}

		#endregion Constructors

		#region ILayoutContainer Members
        
		private void AdjustForMergedBorders( ref Rectangle rect, ILayoutItem item )
		{
			if ( this.summaryBordersMergeable )
			{
				// When summary borders merge, every item not at the container's left or top edge
				// grows back by one pixel, so its border overlaps the neighbour's border instead
				// of doubling it.
				if ( rect.X > this.containerRect.X )
				{
					rect.X--;
					rect.Width++;
				}

				if ( rect.Y > this.containerRect.Y )
				{
					rect.Y--;
					rect.Height++;
				}
			}

			// Items at the container's left or right edge are stretched out to summaryAreaRect, so
			// the container insets for row selector and borders leave no empty strip at the ends.
			if ( rect.Left == this.containerRect.Left )
			{
				rect.X = this.summaryAreaRect.Left;
				rect.Width += this.containerRect.Left - this.summaryAreaRect.Left;
			}

			if ( rect.Right == this.containerRect.Right )
			{
				rect.Width = this.summaryAreaRect.Right - rect.X;
			}
		}

		// These methods are called for each item we are positioning, adding, and/or removing
		void ILayoutContainer.PositionItem( ILayoutItem item, Rectangle rect, object containerContext )
		{
			this.AdjustForMergedBorders( ref rect, item );

			if ( !this.clipRect.IntersectsWith( rect ) )
				return;

			Infragistics.Win.UIElement lastAddedElement = null;

			// This is a SummaryLayoutItem
			//
			if ( item is SummaryLayoutItem )
			{
				SummaryLayoutItem sumLayoutItem = (SummaryLayoutItem)item;

				SummarySettings[] summarySettings = sumLayoutItem.Summaries;
				// A zero total height would divide by zero in the scale below, so summaries are
				// only laid out when at least one has a positive height.
				if ( null != summarySettings && summarySettings.Length > 0 && UltraGridBand.ArrSum( sumLayoutItem.SummaryHeights ) > 0 )
				{
					int top = rect.Y;

					// Each summary gets a share of the item height proportional to its preferred
					// height. Example: heights 20 and 30 in a 100-pixel rect give a scale of 2.0,
					// so 40 and 60 pixels.
					float delta = rect.Height / (float)UltraGridBand.ArrSum( sumLayoutItem.SummaryHeights );
					float accum = 0;
				    
					for ( int i = 0; i < summarySettings.Length; i++ )
					{
						SummaryValue summaryValue = this.rows.SummaryValues.GetSummaryValueFor( summarySettings[i] );

						if ( summaryValue != null )
						{
							bool lastElement = i == summarySettings.Length - 1;

							// Get an existing element or allocate a new one
							SummaryValueUIElement summaryValueElement = this.containerElem.InternalGetSummaryValueUIElement( 
								this.oldElements, summaryValue );

							int curThickness;

							// The last summary takes whatever height is left down to rect.Bottom,
							// so the truncation losses of the earlier summaries never leave a gap
							// at the bottom.
							if ( lastElement )
							{
								curThickness = rect.Bottom - top;
							}
							else
							{
								// The truncated fraction is carried in accum, and one pixel is
								// added back once more than a whole pixel has built up. Example: a
								// share of 33.4 three times gives 33, 33 and 34.
								curThickness = (int)( delta * sumLayoutItem.SummaryHeights[i] );
								accum += delta * sumLayoutItem.SummaryHeights[i] - curThickness;

								if ( accum > 1 )
								{
									accum--;
									curThickness++;
								}
							}

							// With mergeable borders each summary but the last is one pixel
							// taller, so its bottom border lies on the top border of the next one.
							summaryValueElement.Rect = new Rectangle(
								rect.X, top, rect.Width,
								curThickness + ( this.summaryBordersMergeable && !lastElement ? 1 : 0 ) );

							this.containerElem.ChildElements.Add( summaryValueElement );
								
							lastAddedElement = summaryValueElement;

							top += curThickness;
						}
					}
				}
			}
			else if ( item is HeaderBase )
			{
				// If this is the header, set it's position
				//
				HeaderBase header = (HeaderBase)item;

				// Get an existing element or allocate a new one
				HeaderUIElement headerElement = (HeaderUIElement)LayoutContainerHelper.ExtractUIElement( this.oldElements,
					typeof( HeaderUIElement ) );

				if ( null == headerElement )
					headerElement = new HeaderUIElement( this.containerElem );

				headerElement.InitializeHeader( header );
				headerElement.Rect = rect;
				this.containerElem.ChildElements.Add( headerElement );
    			
				lastAddedElement = headerElement;
			}
			else if ( item is GroupLayoutItemSummaryContent )
			{
			    GroupLayoutItemSummaryContent groupLayoutItemSummaryContent = (GroupLayoutItemSummaryContent)item;

                // Set FirstItem on the GroupLayoutItemSummaryContent
                bool first = rect.X == this.summaryAreaRect.X;

                UltraGridGroup parentGroup = groupLayoutItemSummaryContent.Group.RowLayoutGroupInfo.ParentGroup;

                while ( first && parentGroup != null )
                {
                    if ( !parentGroup.GroupLayoutItemSummaryContent.FirstItem )
                    {
                        first = false;
                        break;
                    }

                    parentGroup = parentGroup.RowLayoutGroupInfo.ParentGroup;
                }
                
                groupLayoutItemSummaryContent.FirstItem = first;

				// The child container takes the same clipLeft, so clipping and separators stay
				// right inside nested groups.
				LayoutContainerSummaryArea cellAreaLayoutContainer = new LayoutContainerSummaryArea( );
                
                // We also pass clip left in to ensure the cliping is handled correctly.
                // 
				cellAreaLayoutContainer.Initialize( this.containerElem, this.oldElements, this.clipLeft, rect, groupLayoutItemSummaryContent );

				groupLayoutItemSummaryContent.LayoutManager.LayoutContainer( cellAreaLayoutContainer, null );
			}

			// When an item straddles the clip-left edge, a fixed cell separator is added and the
			// last added element is clipped so it draws only to the right of that edge.
			if ( rect.X < this.clipLeft && rect.Right > this.clipLeft && null != lastAddedElement )
            {
                RowCellAreaUIElementBase.AddFixedCellSeparatorUIElement( this.containerElem, this.band, this.oldElements, this.clipLeft );

                rect = lastAddedElement.Rect;
                rect.Width -= this.clipLeft - rect.X;
                rect.X = this.clipLeft;

                if ( lastAddedElement is SummaryValueUIElement )
                    ((SummaryValueUIElement)lastAddedElement).InternalSetClipSelfRegion( rect );
                else if ( lastAddedElement is HeaderUIElement )
                    ((HeaderUIElement)lastAddedElement).InternalSetClipSelfRegion( rect );
            }
		}

        Rectangle ILayoutContainer.GetBounds( object containerContext )
		{
			return this.containerRect;
		}
		
		#endregion

		#region RightToLeftResolved

		internal bool RightToLeftResolved
		{
			get
			{
				if ( this.containerElem == null )
					return false;

				return this.containerElem.RightToLeftResolved;
			}
		}
		#endregion // RightToLeftResolved
    }
	
		#endregion

	#region SummaryLayoutItem

	// This class acts as an ILayoutItem.  It keeps track of the height of all the summaries,
	// the resident column, and the specific bounds of each individual summary.
	// <p></p>
	// This class is exposed so that an object that implements ILayoutItem can be passed to the 
	// ILayoutContainer.PositionItem method, and later determined to be the result of this class.
	//
	internal class SummaryLayoutItem : ILayoutItem
	{
		private UltraGridColumn	column;
		private SummarySettings[] summaries;
		private int[]			summaryHeights;
		private SummaryDisplayAreaContext					summaryDisplayAreaContext;


			// Constructor
			//
		internal SummaryLayoutItem( UltraGridColumn column ) : this( column, SummaryDisplayAreaContext.AllExceptGroupbySummaries )
		{
		}
		
			// Constructor
			//
		internal SummaryLayoutItem( UltraGridColumn column, SummaryDisplayAreaContext summaryDisplayAreaContext )
		{
			// A null column throws at once, because the summaries and heights are both resolved
			// from the column's band.
			if ( null == column )
				throw new ArgumentNullException( "column" );

			this.column			= column;

			GridUtils.ValidateNull( summaryDisplayAreaContext );

			this.summaryDisplayAreaContext = summaryDisplayAreaContext;

			// Get all of the summaries for display for the specified column.
			//
			this.summaries		= this.column.Band.Summaries.GetFixedSummariesForDisplayColumn( summaryDisplayAreaContext, column );

			// A null result becomes an empty array, so callers can always read Length.
			if ( this.summaries == null )
				this.summaries = new SummarySettings[0];

			this.CalcSummaryHeights( );
		}


			// Retrieves the column's setting object of the column this SummaryLayoutItem
			// is displaying.
			//
		internal UltraGridColumn Column
		{
			get{ return this.column; }
		}


			// Calculates the height of each individual summary.
			//
		private void CalcSummaryHeights ( )
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.FontData | AppearancePropFlags.FontSize;

			// Get the info about the appearance for the summary values so we can determine its height.
			//
			SummaryValuesCollection.ResolveSummaryValueAppearanceHelper( this.column.Band, ref appData, ref requestedProps, this.summaryDisplayAreaContext );

			int fontHeight = this.column.Band.Layout.CalculateFontHeight( ref appData );

			this.summaryHeights = new int[ this.summaries.Length ];
			for ( int i = 0; i < this.summaries.Length; i++)
			{
				// Each summary is at least one line tall, plus a border and cell padding on both
				// top and bottom. Example: a font height of 13, 2 lines, a border of 1 and padding
				// of 2 give 26+2+4=32.
				int height = fontHeight * Math.Max(1, this.summaries[i].Lines);
				height += 2 * this.column.Band.Layout.GetBorderThickness( this.column.Band.BorderStyleSummaryValueResolved );

				// Added CellPadding
				//
				height += 2 * this.column.Band.CellPaddingResolved;

				this.summaryHeights[i] = height;
			}
		}
		
		// Returns an array containing all of the summaries that are to be displayed
		// with this SummaryLayoutItem.
		//
		internal SummarySettings[] Summaries
		{
			get { return this.summaries; }
		}


		// Gets an array of all the heights of each individual SummarySettings object.
		//
		internal int[] SummaryHeights
		{
			get{ return this.summaryHeights; }
		}


		System.Drawing.Size ILayoutItem.PreferredSize
		{
			get
			{	
				// Calculate the total height of the individual summaries.
				//
				int totalHeight = UltraGridBand.ArrSum( this.summaryHeights );
                    
				// Make sure the height supports viewing all of the summaries.
				// 
				Size itemSize = ( (ILayoutItem)this.column ).PreferredSize;
                
				// For group-by-row summaries we always use the total height.
				// 
				if ( itemSize.Height < totalHeight || null != this.summaryDisplayAreaContext && this.summaryDisplayAreaContext.IsGroupByRowSummaries )
					itemSize.Height = totalHeight;

				return itemSize;
			}
		}


		System.Drawing.Size ILayoutItem.MinimumSize
		{
			get
			{
				Size min = ((ILayoutItem)this.column).MinimumSize;
				// Group-by row summaries may shrink to zero height.
				if ( null != this.summaryDisplayAreaContext && this.summaryDisplayAreaContext.IsGroupByRowSummaries )
					min.Height = 0;
                return min;
			}
		}

		/// <summary>
		/// Summary items are always treated as visible.
		/// </summary>
		bool ILayoutItem.IsVisible
		{
			get{ return true; }
		}
	}
	
		#endregion

	#region LayoutContainerCardLabelArea

	internal class LayoutContainerCardLabelArea : LayoutContainerBase
	{
		private CardLabelAreaUIElement				containerElem;

			// Stores whether the top and bottom border of the header areas will be merged
		private	bool						headerBordersMergeable;

		#region Constructors

			// Made private so that nobody outside this class can create an instance.
			//
		private LayoutContainerCardLabelArea ( )
		{
		}

		#endregion Constructors

		internal void Initialize(UltraGridBand band
			, Rectangle cardLabelAreaRect
			)
		{
			this.Initialize( band, cardLabelAreaRect, null, null);
		}

		internal void Initialize(UltraGridBand band
			, Rectangle cardLabelAreaRect
			, CardLabelAreaUIElement containerElem
			, UIElementsCollection oldElements
			)
		{

			this.band = band;


			// Unlike the header area, the card label area is not inset for the row selector or
			// borders.
			this.containerRect = cardLabelAreaRect;

			this.containerElem = containerElem;
			this.oldElements = oldElements;

			this.clipRect = this.containerElem != null ? this.containerElem.ClipRect : Rectangle.Empty;
		
			this.headerBordersMergeable = band.Layout.CanMergeAdjacentBorders(this.band.BorderStyleHeaderResolved);

			// Cache this value
			this.isLayoutDesigner = this.containerElem != null ? LayoutContainerHelper.IsRowLayoutDesignerElement( this.containerElem ) : false;
		}

		#region CreateEmpty

		internal static LayoutContainerCardLabelArea CreateEmpty()
		{
			return new LayoutContainerCardLabelArea();
		} 

		#endregion CreateEmpty

		#region RightToLeftResolved

		internal bool RightToLeftResolved
		{
			get
			{
				if ( this.containerElem == null )
					return false;

				return this.containerElem.RightToLeftResolved;
			}
		} 
		#endregion // RightToLeftResolved

		#region AdjustForMergedBorders

		private void AdjustForMergedBorders( ref Rectangle rect, ILayoutItem item, bool rightToLeft )
		{
			if ( this.headerBordersMergeable )
				LayoutUtility.ItemMergeBorderHelper( ref rect, item, this.containerRect, rightToLeft );
		}

		#endregion // AdjustForMergedBorders

		#region ILayoutContainer Members

		public override void PositionItem( ILayoutItem item, Rectangle rect, object containerContext )
		{
			this.AdjustForMergedBorders( ref rect, item, this.RightToLeftResolved );

			if (item is HeaderBase)
			{
				HeaderBase header = (HeaderBase)item;
              
				if (this.containerElem == null)
				{
					header.RowLayoutColumnInfo.CachedItemRectHeader = rect;
					return;
				}

				if ( !this.ShouldPositionElement( rect ) || !header.RowLayoutColumnInfo.ShouldPositionLabelElement )
					return;

				this.containerElem.AddLabelElementHelper( this.oldElements, rect, 
					header, 
					false, false, false, true );
			}
			else if (item is GroupLayoutItemHeaderContent )
			{
                GroupLayoutItemHeaderContent groupLayoutItemHeaderContent = (GroupLayoutItemHeaderContent)item;
               
				if ( this.containerElem == null )
				{
					groupLayoutItemHeaderContent.RowLayoutGroupInfo.CachedItemRectHeader = rect;
					return;
				}
                
				if ( !this.ShouldPositionElement( rect ) || !groupLayoutItemHeaderContent.RowLayoutGroupInfo.ShouldPositionCellElement )
					return;
                
				// Nested groups in the card label area are laid out by a child container over the
				// group's rect.
				LayoutContainerCardLabelArea headerLayoutContainer = new LayoutContainerCardLabelArea( );
				headerLayoutContainer.Initialize( this.band, rect, this.containerElem, this.oldElements );

				groupLayoutItemHeaderContent.LayoutManager.LayoutContainer( headerLayoutContainer, null );
			}
		}

		#endregion
	}
    #endregion // LayoutContainerCardLabelArea
}
