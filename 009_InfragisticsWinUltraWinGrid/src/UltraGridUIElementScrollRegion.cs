/*
 * Lays out, draws and handles the mouse for the cards of a grid band shown in card view. On each
 * layout pass, the scroll region element keeps its old children as a pool, reuses matching label
 * and row elements from it, and places cards in one of two ways. Fixed-height cards go into a grid
 * of card-area rows and columns; variable-height and compressed cards are stacked down each
 * column. In both cases cards shift by a pixel where adjacent borders can merge, and everything
 * moves by the region's vertical scroll offset. The caption element resolves its appearance from
 * the band and lays out an optional expansion button, an optional image and the caption text. The
 * expansion element draws a themed button and toggles the card's compressed state when a left
 * mouse up follows a left mouse down on it.
 */
#region Using directives

using System;
using System.Drawing;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel.Design.Serialization;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;


#endregion Using directives

namespace Infragistics.Win.UltraWinGrid
{
    #region CardAreaScrollRegionUIElement

    /// <summary>
    /// Element within the card area that positions the card elements.
    /// </summary>
    public class CardAreaScrollRegionUIElement : UIElement
    {
        #region Constructor
        /// <summary>
        /// Constructor for UIElement
        /// </summary>
        /// <param name="parent">The parent of the UIElement</param>
        public CardAreaScrollRegionUIElement(UIElement parent) : base(parent) { }
        #endregion //Constructor

        /// <summary>
        /// Gets a row element for row by first asking
        /// RowColRegionIntersectionUIElement.ExtractRowElement to find one among elements, and
        /// otherwise having the row create one with this element as parent. Either way,
        /// InitializeUIElement is then called, so a reused element is bound to the row again before
        /// it is positioned.
        /// </summary>
        private RowUIElementBase ExtractRowElementHelper( UIElementsCollection elements, UltraGridRow row )
        {
            UIElement elem = RowColRegionIntersectionUIElement.ExtractRowElement( this, elements, row );
            
            RowUIElementBase rowElem = elem as RowUIElementBase;
                
			//reuse and old RowUIElementBase if we have one
			if ( rowElem == null )
			{
				// create a new one
				elem = row.CreateRowUIElement( this );
                                
				rowElem = elem as RowUIElementBase;                
			}

            row.InitializeUIElement( rowElem );

            return rowElem;
        }

        /// <summary>
        /// Positions the element's child elements
        /// </summary>
        protected override void PositionChildElements()
        {
            // The current children become the pool of reusable elements. Clearing
            // childElementsCollection means the children added below are collected anew, and an
            // old element stays only if it is extracted from oldElements and added again.
            UIElementsCollection oldElements = this.ChildElements;

			childElementsCollection = null;

			// get parent rect with borders removed
			Rectangle rectCards = this.RectInsideBorders;

			CardAreaUIElement cardAreaElem = this.CardAreaUIElement;

            UltraGridBand band = cardAreaElem.Band;

            // DO THIS FIRST
            rectCards.Inflate( -1 * band.CardAreaMarginsResolved, -1 * band.CardAreaMarginsResolved );

			// first check for scrolling vertically so that a non-uniform height row placed on a new page can
			// occupy any spare space on the first page. 
            if ( band.CardSettings.StyleResolved == CardStyle.VariableHeight ||
                CardStyle.Compressed == cardAreaElem.Band.CardSettings.StyleResolved  )
            {
				// Variable-height and compressed cards go to PositionElementsVariableHeight only
				// when at least one card is visible. With zero visible cards, the code falls
				// through to the label-only branch below.
				if ( cardAreaElem.TotalVisibleCards > 0 )
				{
					this.PositionElementsVariableHeight( rectCards, oldElements);
					return;
				}
			} 
			
			// The fixed-height layout fills cards column by column. visibleRow advances with each
			// card and wraps to 0, with visibleCol incremented, after TotalRowsInCardArea cards.
			int rowIndex = cardAreaElem.FirstVisibleRowIndex;
            int visibleRow = 0;
            int visibleCol = 0;
            int topOffset = 0;
		    UltraGridRow	row = null;
            int		numVisibleElements = cardAreaElem.Rows.VisibleRowCount;
            // Counts the merged top borders so far in the current column. Each one raises that
            // card, and all later cards in the column, by a further pixel so adjacent borders
            // overlap. The count resets when a new column starts.
            int mergedBordersLeftOffset = 0;     

            int i = 0;

            // Holds, for each card-area row, the horizontal distance already used by the label and
            // the cards placed in that row. Each new card in the row starts from this value, not
            // from its column index.
            int[] colOffsets = new int[cardAreaElem.TotalRowsInCardArea];

			for ( i = 0; i < colOffsets.Length; i++ )
			{
				colOffsets[ i ] = 0;
			}

            // With no visible cards but a positive label width, only the label area is laid out,
            // in the first card-area row (visibleRow is still 0). Field labels therefore still
            // appear when no card fits.
            if ( cardAreaElem.TotalVisibleCards <= 0 && cardAreaElem.LabelWidth > 0 )
            {
                CardLabelAreaUIElement labelElem = (CardLabelAreaUIElement)UIElement.ExtractExistingElement( (ArrayList)oldElements, typeof( CardLabelAreaUIElement ), true );
            
                if ( labelElem == null )
                {
                    labelElem = new CardLabelAreaUIElement( this );
                }
                
                labelElem.InFirstCardAreaRow = visibleRow == 0;
            
                // The label starts below the caption band: CardCaptionHeight plus visibleRow card
                // pitches, minus the scroll offset. For example, caption 20, card height 100,
                // spacing 5, row 0 and scroll 30 give 20 + 0 - 30 = -10.
                topOffset = cardAreaElem.CardCaptionHeight + ( visibleRow * ( cardAreaElem.CardHeight + band.CardSpacingVertical ) );
                topOffset -= cardAreaElem.CardAreaScrollRegionVerticalOffset;             

                int captionOffset = 0;

                // When captions are shown, the label moves down and gets shorter by the row border
                // thickness, so it begins below the caption's border line.
                if ( band.CardSettings.ShowCaption )
                {
                    captionOffset = band.Layout.GetBorderThickness( band.BorderStyleRowResolved );
                }

                int mergedBordersTopOffset = 0;

                // With merged labels, no caption, no vertical spacing and mergeable card area and
                // row borders, the label moves down one more pixel.
                if ( cardAreaElem.MergedLabels &&
                     ! band.CardSettings.ShowCaption &&
                     0 == band.CardSpacingVertical &&
                     band.Layout.CanMergeAdjacentBorders( band.BorderStyleCardAreaResolved ) &&
                    band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved ) )
                {
                    mergedBordersTopOffset = 1;
                }

                Rectangle rect = rectCards;
            
                rect.Y += topOffset + captionOffset + mergedBordersTopOffset;
                // The offsets added to Y are subtracted again from the height. The label's bottom
                // edge therefore equals the bottom of a card in the same card-area row: top +
                // CardCaptionHeight + offsets + (CardHeight - CardCaptionHeight - offsets).
                rect.Height = cardAreaElem.CardHeight - cardAreaElem.CardCaptionHeight - captionOffset - mergedBordersTopOffset;
            
                rect.Width = cardAreaElem.LabelWidth;

                bool mergedBorders = false;

                // When header and card area borders can merge and there is no horizontal spacing,
                // the label grows one pixel to the left so its border overlaps the card area
                // border. mergedBorders later takes that pixel back from the row's x offset.
                if ( band.Layout.CanMergeAdjacentBorders( band.BorderStyleHeaderResolved ) &&
                     band.Layout.CanMergeAdjacentBorders( band.BorderStyleCardAreaResolved ) &&
                        0 == band.CardSpacingHorizontal )
                {
                    rect.X--;
                    rect.Width++;
                    mergedBorders = true;
                }

                // On this branch no card has been placed yet, so mergedBordersLeftOffset is still
                // 0 and Y does not change.
                rect.Y -= mergedBordersLeftOffset;
            
                labelElem.Rect = rect;

                this.ChildElements.Add( labelElem );

                // Records the label's width plus the horizontal spacing in this row's x offset,
                // less the overlapping pixel when the borders merged.
                colOffsets[ visibleRow ] += rect.Width + band.CardSpacingHorizontal;

                if ( mergedBorders )
                    colOffsets[ visibleRow ]--;
            }
            else
            {
                // Places at most TotalVisibleCards cards and stops early once rowIndex passes the
                // last visible row.
                for ( i = 0; i < cardAreaElem.TotalVisibleCards; i++ )
                {
                    if ( rowIndex > numVisibleElements - 1 )
                        break;

                    // In row layout designer mode, only the first card is laid out.
                    if ( 1 == i && cardAreaElem.RowLayoutDesignerElement )
                        break;

                    row = cardAreaElem.Rows.GetRowAtVisibleIndex( rowIndex );	

				    // Because && binds tighter than ||, this reads as two alternatives, both for
				    // the first card in a column with no vertical spacing. In the first, the
				    // card's row border can merge with the card area border. In the second, a
				    // header is visible and the row border can merge with the header border.
				    if ( 0 == visibleRow && 
					    band.Layout.CanMergeAdjacentBorders( band.BorderStyleCardAreaResolved ) &&
					    band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved ) &&
                        0 == band.CardSpacingVertical ||
					     0 == visibleRow && 
					    band.HeaderVisible && 
					    band.Layout.CanMergeAdjacentBorders( band.BorderStyleHeaderResolved ) &&
					    band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved )  &&
                        0 == band.CardSpacingVertical )
				    {
					    mergedBordersLeftOffset++;
				    }

                    // Each later card in the column adds one more pixel when row borders can merge
                    // and there is no vertical spacing. With merging throughout, the first three
                    // cards of a column rise by 1, 2 and 3 pixels, so each shares its top border
                    // with the bottom border of the card above.
                    if ( 0 != visibleRow && 
					    band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved ) &&
                        0 == band.CardSpacingVertical )
                    {
                        mergedBordersLeftOffset++;
                    }
                
                    // add the label element if necessary
                    //
                    if ( cardAreaElem.MergedLabels && 
                        0 == colOffsets[ visibleRow ] && cardAreaElem.LabelWidth > 0 
                        )
                    {
                        CardLabelAreaUIElement labelElem = (CardLabelAreaUIElement)UIElement.ExtractExistingElement( (ArrayList)oldElements, typeof( CardLabelAreaUIElement ), true );
            
                        if ( labelElem == null )
                        {
                            labelElem = new CardLabelAreaUIElement( this );
                        }
                
                        labelElem.InFirstCardAreaRow = visibleRow == 0;
            
                        // Uses the same geometry as the label-only branch, but visibleRow can be
                        // any row here. The label is also raised by the column's merged-border
                        // count, so it stays level with the card that follows it.
                        topOffset = cardAreaElem.CardCaptionHeight + ( visibleRow * ( cardAreaElem.CardHeight + band.CardSpacingVertical ) );
                        topOffset -= cardAreaElem.CardAreaScrollRegionVerticalOffset;          

                        int captionOffset2 = 0;

                        if ( band.CardSettings.ShowCaption )
                        {
                            captionOffset2 = band.Layout.GetBorderThickness( band.BorderStyleRowResolved );
                        }

                        int mergedBordersTopOffset2 = 0;

                        if ( cardAreaElem.MergedLabels &&
                             ! band.CardSettings.ShowCaption &&
                            0 == band.CardSpacingVertical &&
						    band.Layout.CanMergeAdjacentBorders( band.BorderStyleCardAreaResolved ) &&
						    band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved ) )
                        {
                            mergedBordersTopOffset2 = 1;
                        }
                    
                        Rectangle rect = rectCards;
            
                        rect.Y += topOffset + captionOffset2 + mergedBordersTopOffset2;
                        rect.Height = cardAreaElem.CardHeight - cardAreaElem.CardCaptionHeight - captionOffset2 - mergedBordersTopOffset2;
            
                        rect.Width = cardAreaElem.LabelWidth;
                        
                        bool mergedBorders = false;

                        if ( band.Layout.CanMergeAdjacentBorders( band.BorderStyleHeaderResolved ) &&
                             band.Layout.CanMergeAdjacentBorders( band.BorderStyleCardAreaResolved ) &&
                            0 == band.CardSpacingHorizontal )
                        {
                            rect.X--;
                            rect.Width++;
                            mergedBorders = true;
                        }

                        rect.Y -= mergedBordersLeftOffset;
            
                        labelElem.Rect = rect;

                        this.ChildElements.Add( labelElem );

                        colOffsets[ visibleRow ] += rect.Width + band.CardSpacingHorizontal;

                        if ( mergedBorders )
                            colOffsets[ visibleRow ] -= 1;
   
                    }

                    // Reuses or creates the card element. The three flags tell it whether it sits
                    // in the first column, the first row or the last column of the card area.
                    RowUIElementBase cardElem = this.ExtractRowElementHelper( oldElements, row );
                
                    cardElem.InFirstCardAreaCol = visibleCol == 0;
                    cardElem.InFirstCardAreaRow = visibleRow == 0;
                    cardElem.InLastCardAreaCol  = visibleCol == cardAreaElem.TotalColsInCardArea - 1;
                    // The card's top is visibleRow times the card pitch (card height plus vertical
                    // spacing), minus the scroll offset. For example, height 100, spacing 5, row 2
                    // and scroll 0 put it 210 pixels down.
                    topOffset = visibleRow * ( cardAreaElem.CardHeight + band.CardSpacingVertical );

                    topOffset -= cardAreaElem.CardAreaScrollRegionVerticalOffset;          
                    
                    Rectangle rect2 = rectCards;
            
                    
                    // x comes from the row's running offset, so a label placed first in the row
                    // pushes that row's cards to the right.
                    rect2.X += colOffsets[ visibleRow ];

                    rect2.Width = cardAreaElem.CardWidth;
                    rect2.Y += topOffset;
                    rect2.Height = cardAreaElem.CardHeight;

                    bool mergedBorders2 = false;

                    // With no horizontal spacing, the card grows one pixel to the left, over its
                    // neighbour's border, in three cases. In the first column under merged-label
                    // style, its row border must be able to merge with the header border. In the
                    // first column otherwise, it must be able to merge with the card area border.
                    // In later columns, it must be able to merge with the previous card's row
                    // border.
                    if ( visibleCol == 0 &&
                        CardStyle.MergedLabels == band.CardSettings.StyleResolved &&
						band.Layout.CanMergeAdjacentBorders( band.BorderStyleHeaderResolved ) &&
						band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved ) &&
                        0 == band.CardSpacingHorizontal ||
                        ( visibleCol == 0 &&
                        CardStyle.MergedLabels != band.CardSettings.StyleResolved &&
                        band.Layout.CanMergeAdjacentBorders( band.BorderStyleCardAreaResolved ) &&
		                band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved ) &&
                        0 == band.CardSpacingHorizontal ) ||
                        ( visibleCol != 0 && 
						 band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved ) &&
                        0 == band.CardSpacingHorizontal ) )
                    {
                        rect2.X--;
                        rect2.Width++;
                        mergedBorders2 = true;
                    }

                    // A card in the last column also grows one pixel to the right, so its border
                    // overlaps the card area border.
                    if ( visibleCol == cardAreaElem.TotalColsInCardArea - 1 && 					
						band.Layout.CanMergeAdjacentBorders( band.BorderStyleCardAreaResolved ) &&
						band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved ) && 
                        0 == band.CardSpacingHorizontal )
                    {
                        rect2.Width++;
                    }

                    rect2.Y -= mergedBordersLeftOffset;

                    cardElem.Rect = rect2;

                    this.ChildElements.Add( cardElem );
                
                    // Advances to the next visible row and adds this card's width plus spacing to
                    // the row's x offset, less the overlapping pixel. For example, width 150 with
                    // merging gives rect2.Width 151 and an advance of 150, so the next card, after
                    // its own X--, starts on this card's right border pixel.
                    rowIndex++;
                    colOffsets[ visibleRow ] += rect2.Width + band.CardSpacingHorizontal;
                    if ( mergedBorders2 )
                        colOffsets[ visibleRow ] -= 1;
                
                    visibleRow++;

                    // After TotalRowsInCardArea cards, the next card starts at the top of the next
                    // column and the merged-border count resets.
                    if ( visibleRow > cardAreaElem.TotalRowsInCardArea - 1 )
                    {
                        visibleRow = 0;
                        visibleCol++;

                        mergedBordersLeftOffset = 0;
                    }
                }
			}
        }

		/// <summary>
		/// Stacks cards down each column using each row's own CardHeight, and moves to the next
		/// column when the next card would pass the bottom of rectCards. Rows continue from
		/// FirstVisibleRowIndex across columns, and there is no label area on this path.
		/// </summary>
		private void PositionElementsVariableHeight( Rectangle rectCards, UIElementsCollection oldElements )
		{
			CardAreaUIElement cardAreaElem = this.CardAreaUIElement;
            UltraGridBand band = cardAreaElem.Band;
			int rowIndex = cardAreaElem.FirstVisibleRowIndex;
		    UltraGridRow	row = null;
			int		topOffset = 0;
			int		visibleRow = 0;
			int		numVisibleElements = cardAreaElem.Rows.VisibleRowCount;
            Rectangle	rect;            
            int mergedBordersLeftOffset = 0;
            
			// Stops after TotalColsInCardArea columns even when visible rows remain. Rows past
			// that point are not placed.
			for( int visibleCol = 0; visibleCol < cardAreaElem.TotalColsInCardArea; visibleCol++ )
			{
				topOffset = 0;
				visibleRow = 0;
                mergedBordersLeftOffset = 0;

				while (rowIndex < numVisibleElements)
				{
					row = cardAreaElem.Rows.GetRowAtVisibleIndex( rowIndex );				

					// A card that would overflow the bottom ends the column only if the column
					// already holds a card. The first card of a column is placed even when it is
					// taller than the area, and ClipChildren returning true cuts it off at the
					// element's bounds.
					if ( rectCards.Top + topOffset + row.CardHeight > rectCards.Bottom )
						if (visibleRow >= 1)
							break;

                    RowUIElementBase cardElem = this.ExtractRowElementHelper( oldElements, row );
					
					cardElem.InFirstCardAreaCol = visibleCol == 0;
					cardElem.InFirstCardAreaRow = visibleRow == 0;
					cardElem.InLastCardAreaCol  = visibleCol == cardAreaElem.TotalColsInCardArea - 1;

					rect = rectCards;

					// x is simply visibleCol times the card width plus horizontal spacing. For
					// example, width 150, spacing 10 and column 2 give an offset of 320.
					rect.X += visibleCol * ( cardAreaElem.CardWidth + band.CardSpacingHorizontal );
					rect.Width = cardAreaElem.CardWidth;
					rect.Y += topOffset;
					rect.Height = row.CardHeight;

					// Applies the same leftward pixel overlap as the fixed-height path, without
					// the merged-label case. No correction flag is needed because x is computed
					// from visibleCol rather than accumulated.
					if ( visibleCol == 0 &&					
						band.Layout.CanMergeAdjacentBorders( band.BorderStyleCardAreaResolved ) &&
						band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved ) && 
                        0 == band.CardSpacingHorizontal ||
                        visibleCol != 0 &&
                        band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved ) &&
                        0 == band.CardSpacingHorizontal )
					{
						rect.X--;
						rect.Width++;
					}

					// The count grows by one for each card whose top border merges: with the card
					// area or header for the first card, and with the card above for later ones.
					if ( 0 == visibleRow && 
						band.Layout.CanMergeAdjacentBorders( band.BorderStyleCardAreaResolved ) &&
						band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved ) &&
                        0 == band.CardSpacingVertical ||
						0 == visibleRow && 
						band.HeaderVisible && 
						band.Layout.CanMergeAdjacentBorders( band.BorderStyleHeaderResolved ) &&
						band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved ) &&
                        0 == band.CardSpacingVertical ||
                        0 != visibleRow &&
                        band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved ) &&
                        0 == band.CardSpacingVertical )
					{
						mergedBordersLeftOffset++;
					}

					if ( visibleCol == cardAreaElem.TotalColsInCardArea - 1 && 					
						band.Layout.CanMergeAdjacentBorders( band.BorderStyleCardAreaResolved ) &&
						band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved ) && 
                        0 == band.CardSpacingHorizontal )
					{
						rect.Width++;
					}

					// The merged-border shift and the scroll offset change only Y, after the width
					// adjustments, so they move the card vertically without resizing it.
					rect.Y -= mergedBordersLeftOffset;
                    rect.Y -= cardAreaElem.CardAreaScrollRegionVerticalOffset;          
                                        
					cardElem.Rect = rect;

					this.ChildElements.Add( cardElem );

					rowIndex++;
					visibleRow++;
					// topOffset grows by the card's own height plus spacing, not by its shifted
					// position. Merged-border shifts therefore do not accumulate here; the counter
					// applies them instead.
					topOffset += rect.Height + band.CardSpacingVertical;

				}
			}
		}

        /// <summary>
        /// Overridden. Returns true to cause the child elements to be clipped.
        /// </summary>
        /// <returns></returns>
        protected override bool ClipChildren
        {
            get
            {
                // a virtual mode grid using card view may have a virtual row whose
                // size busts past the bottom of the grid. Clip that child element so
                // it does not draw past the viewable area.
                // 
                return true;
            }
        }

        /// <summary>
        /// Overridden. Draws the back color of the element.
        /// </summary>
        /// <param name="drawParams"></param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

        /// <summary>
        /// Overridden. Draws the image background of the element.
        /// </summary>
        /// <param name="drawParams"></param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>
		/// Returns the CardAreaUIElement that this element's parent
		/// </summary>
		public CardAreaUIElement CardAreaUIElement
		{
			get
			{
				// Walks up the ancestor chain and returns null when no CardAreaUIElement ancestor
				// exists.
				return this.GetAncestor( typeof( CardAreaUIElement ) ) as CardAreaUIElement;
			}
		}

        #region GetItemNearestPoint
        /// <summary>
        /// Among child card elements whose rows are selection-compatible with lastItem's row, asks
        /// the card that contains point for its nearest item. If no card contains it, asks the card
        /// with the smallest distance. Returns null when no card qualifies.
        /// </summary>
        internal ISelectableItem GetItemNearestPoint( Point point, ISelectableItem lastItem )
        {
            RowUIElementBase elem;
            RowUIElementBase nearest = null;

            int nearestFactor = 0;
            int factor = 0;

            // true only when lastItem is a cell. Only then is chkCell.Column passed to
            // AreRowsSelectionCompatible; otherwise null is passed.
            bool newColumn = lastItem is UltraGridCell;

            for( int i = 0; i < this.ChildElements.Count; i++ )
            {
                elem = this.ChildElements[ i ] as RowUIElementBase;

                if ( elem != null && elem.Row != null )
                {
                    // Only consider rows that are selection compatible with the row
                    // of the last item.
                    //
                    UltraGridRow activeRow;

                    UltraGridCell chkCell = lastItem as UltraGridCell;
                    if ( chkCell != null )
                        activeRow = chkCell.Row;
                    else
                        activeRow = lastItem as UltraGridRow;

                    // When lastItem is neither a cell nor a row, activeRow is null and every card
                    // is accepted.
                    if ( null == activeRow
                        || ( activeRow == elem.Row )
                        || RowScrollRegion.AreRowsSelectionCompatible( activeRow, elem.Row, newColumn ? chkCell.Column : null ) 
                        )
                    {
                        Rectangle rowRect = elem.Rect;

                        // A card that contains the point wins at once, and its own
                        // GetItemNearestPoint picks the item inside it.
                        if ( rowRect.Contains(point) )
                        {
                            return elem.GetItemNearestPoint( point, lastItem );
                        }
                        else
                        {
                            // The distance is the horizontal gap plus the vertical gap to the
                            // rectangle, each 0 when the point lies within that span. For example,
                            // point (10,50) against a rectangle with left 30, top 0 and bottom 40
                            // gives 20 + 10 = 30.
                            factor = 0;

                            if ( point.X < rowRect.Left )
                                factor += rowRect.Left - point.X;
                            else if ( point.X > rowRect.Right )
                                factor += point.X - rowRect.Right;

                            if ( point.Y < rowRect.Top )
                                factor += rowRect.Top - point.Y;
                            else if ( point.Y > rowRect.Bottom )
                                factor += point.Y - rowRect.Bottom;

                            // Only a strictly smaller distance replaces nearest, so on a tie the
                            // earlier child is kept.
                            if ( null == nearest || factor < nearestFactor )
                            {
                                nearest = elem;
                                nearestFactor = factor;
                            }
                        }
                    }
                }
            }

            if ( nearest != null )
            {
                return nearest.GetItemNearestPoint( point, lastItem );
            }

            return null;
        }
        #endregion //GetItemNearestPoint
    }
    #endregion //CardAreaScrollRegionUIElement

    #region CardCaptionUIElement

    /// <summary>
	/// UIElement for a card's caption
	/// </summary>
	public class CardCaptionUIElement : UIElement
	{
		#region Constructor
		/// <summary>
		/// Constructor that takes a parent
		/// </summary>
		/// <param name="parent">Parent of UIElement</param>
		public CardCaptionUIElement( UIElement parent ) : base( parent )
		{
		}
		#endregion //Constructor
        
		#region InitAppearance
		/// <summary>
		/// Initialized the parameters for the UI appearance.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
            // For a compressed card with themes in use, the foreground color comes from the
            // explorer theme. The ForeColor flag is then removed so band resolution does not set
            // it again. All other properties resolve through the band.
            UltraGridRow            row         = this.Row;                        
            UltraGridBand           band        = row.BandInternal;
			
            // This will resolve requested ItemAppearance properties
			if ( ( AppearancePropFlags.ForeColor & requestedProps ) != 0 )
			{
                if ( null != row &&
                    row.IsCardStyleCompressed &&
                    row.Layout.ThemesBeingUsed )
                {
                    bool usingBrightColor = false;

				    // Control.MousePosition is in screen coordinates. It is converted to the
				    // client coordinates of the grid's editor container before being tested
				    // against Rect, and a hovered caption uses the active color variant.
				    Point	pt = Control.MousePosition;
                    
                    UltraGridBase gridBase = row.Layout.Grid;

				    if ( gridBase != null )
				    {
					    pt = gridBase.EditorContainerControl.PointToClient(pt);

                        if ( Rect.Contains( pt ) )
					        usingBrightColor = true;
				    }

                    // Selected rows use the special group header colors, and other rows use the
                    // normal group header colors.
                    if ( false == row.Selected )
                    {
                        if ( ! usingBrightColor )
                            appearance.ForeColor = Infragistics.Win.XPThemes.Explorer.GroupHeaderColor;
                        else
                            appearance.ForeColor = Infragistics.Win.XPThemes.Explorer.ActiveGroupHeaderColor;
                    }
                    else
                    {
                        if ( ! usingBrightColor )
                            appearance.ForeColor = Infragistics.Win.XPThemes.Explorer.SpecialGroupHeaderColor;
                        else
                            appearance.ForeColor = Infragistics.Win.XPThemes.Explorer.ActiveSpecialGroupHeaderColor;
                    }
                    
                    requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;	
                }
			}
         
			// The band resolves the appearance up to three times: with IsActiveRow set, then with
			// IsSelected set, then with neither. Each flag is cleared after its pass, so later
			// passes see only the plain context.
			ResolveAppearanceContext context = new ResolveAppearanceContext( this.GetType(), requestedProps );
			context.Role = StyleUtils.GetRole( band, StyleUtils.Role.CardCaption, out context.ResolutionOrder );
			context.IsCard = true;

            if ( row.IsActiveRow )
            {
                context.IsActiveRow = true;
                band.ResolveAppearance( ref appearance, ref context );
                context.IsActiveRow = false;
            }
            
            if ( row.Selected )
            {
                context.IsSelected = true;
                band.ResolveAppearance( ref appearance, ref context );
                context.IsSelected = false;
            }

            band.ResolveAppearance( ref appearance, ref context );
		}
		#endregion //InitAppearance

		#region OnDoubleClick

		/// <summary>
		/// Called when the whole area is double clicked.
		/// </summary>
		/// <param name="adjustableArea"> true if a mouse enabled area was double clicked.</param>
		protected internal override void OnDoubleClick(bool adjustableArea)
		{
			// Clicking on a compressed card caption text area alone does not compress the card, but
			// double clicking on does.
			if ( ! adjustableArea && null != this.Row && this.Row.IsCardStyleCompressed )
			{
				// A double click outside the adjustable area of a compressed card's caption
				// toggles compression and skips base handling. Every other double click goes to
				// the base.
				this.Row.ToggleCardCompressedState( true );
				return;
			}

			base.OnDoubleClick( adjustableArea );
		}		
		#endregion //OnDoubleClick

		#region OnMouseEnter
		/// <summary>
		/// Handles when the mouse is moved over the element
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			// Only compressed captions under themes change with hover (their ForeColor in
			// InitAppearance), so only they dirty their child elements when the mouse enters or
			// leaves.
			if ( this.Row.IsCardStyleCompressed && this.Row.Layout.ThemesBeingUsed )
				this.DirtyChildElements();
		}
		#endregion //OnMouseEnter

		#region OnMouseLeave
		/// <summary>
		/// Overridden. Handles when the mouse is moved off the element
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			if ( this.Row.IsCardStyleCompressed && this.Row.Layout.ThemesBeingUsed )
				this.DirtyChildElements();
		}
		#endregion //OnMouseLeave

		#region DrawTheme

		/// <summary>
		/// Return true to prevent DrawBorders and DrawImageBackground from being called.
		/// </summary>
		/// <param name="drawParams"></param>
		/// <returns></returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{			 
			// For compressed cards, the caption background is drawn as an explorer group header,
			// the special variant when selected, and the draw result is returned. Other cards
			// return false and are drawn normally.
			if ( this.Row.IsCardStyleCompressed )
			{
				#region Theme
				
				bool result = XPThemes.Explorer.DrawBackground( null != this.Row && this.Row.Selected ? ThemedExplorer.BackgroundType.SpecialGroupHeader : ThemedExplorer.BackgroundType.NormalGroupHeader,   ref drawParams, this.Rect, drawParams.ElementDrawingClipRect );

				return result;
				#endregion // Theme
			}

			return false;
		}
		#endregion //DrawTheme

		#region UIRole

		/// <summary>
		/// Return the UIRole for this element
		/// </summary>
		public override UIRole UIRole { get { return StyleUtils.GetRole( this.Row.Band, StyleUtils.Role.CardCaption ); } }

		#endregion //UIRole

		#region PositionChildElements

		/// <summary>
		/// Positions the element's child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// Space is taken in order: the expansion button takes the right end of rect, then the
			// image, and the text gets what remains.
			Rectangle rect = this.RectInsideBorders;

			UIElementsCollection oldElements = this.ChildElements;

			childElementsCollection = null;

			if ( this.ShouldShowExpansionIndicator )
			{
				CardExpansionUIElement expansionElem = (CardExpansionUIElement)UIElement.ExtractExistingElement( (ArrayList)oldElements, typeof( CardExpansionUIElement ), true );

				if ( expansionElem == null )
				{
					expansionElem = new CardExpansionUIElement( this );
				}

				Rectangle expansionRect = rect;

				// For example, with a 200x24 area at x 0 and an ideal size of 16x16, the button
				// sits at x 184, is 16 wide, and is moved down 4 to a height of 16. The text area
				// narrows to 184.
				Size compressedIdealSize = this.Row.Band.GetIdealCompressedCardViewButtonSize( false );

				expansionRect.Width = compressedIdealSize.Width;
				expansionRect.X = rect.Right - expansionRect.Width;

				rect.Width -= expansionRect.Width;

				if ( expansionRect.Height > compressedIdealSize.Height )
				{
					expansionRect.Y += ( expansionRect.Height - compressedIdealSize.Height ) / 2;
					expansionRect.Height = compressedIdealSize.Height;
				}

				expansionElem.Rect = expansionRect;

				this.ChildElements.Add( expansionElem );
			}

			AppearanceData tmpAppearance = new AppearanceData();

			// Only the image and its alignment are requested, so the compressed-theme ForeColor
			// branch of InitAppearance does not run here.
			AppearancePropFlags requestFlags = AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;

			this.InitAppearance( ref tmpAppearance, ref requestFlags );
            
			if ( tmpAppearance.Image != null )
			{
				Image cardImage = tmpAppearance.GetImage( this.Row.Layout.Grid.ImageList );

				if ( cardImage != null )
				{
					ImageUIElement imageUIElem = (ImageUIElement)UIElement.ExtractExistingElement( (ArrayList)oldElements, typeof( ImageUIElement ), true );

					if ( imageUIElem == null )
					{
						imageUIElem = new ImageUIElement( this, cardImage );
					}
					else
					{
						imageUIElem.Image = cardImage;
					}

					imageUIElem.Scaled = true;

					Size imageSize = cardImage.Size;

					// Scales the image to fit the height minus 2 pixels while keeping its aspect
					// ratio. For example, a 32x32 image in a 20-pixel-high area becomes 18x18.
					if ( this.RectInsideBorders.Height > 2 )
					{
						if ( imageSize.Height > this.RectInsideBorders.Height - 2 )
						{
							imageSize.Width = (int)(imageSize.Width * ((double)( this.RectInsideBorders.Height - 2 ) / (double)imageSize.Height));
							imageSize.Height = this.RectInsideBorders.Height - 2;
						}
					}

					// The width is then capped at the available width minus 2 without changing the
					// height, which can distort the image.
					if ( this.RectInsideBorders.Width > 2 )
					{
						if ( imageSize.Width > this.RectInsideBorders.Width - 2 )
						{
							// We shouldn't be scaling anymore, it will squash the image.
							imageSize.Width = this.RectInsideBorders.Width - 2;
						}
					}

					Rectangle imageRect = this.RectInsideBorders;

					imageRect.Width = imageSize.Width;
					imageRect.Height = imageSize.Height;

					// Adjust the rect based on appearance.
					// 
					DrawUtility.AdjustHAlign( tmpAppearance.ImageHAlign, ref imageRect, this.RectInsideBorders );
					DrawUtility.AdjustVAlign( tmpAppearance.ImageVAlign, ref imageRect, this.RectInsideBorders );

					// Now make sure that the image doesn't intersect the borders.
					// 
					if ( imageRect.Top == this.RectInsideBorders.Top )
						imageRect.Y++;
					else if ( imageRect.Bottom == this.RectInsideBorders.Bottom )
						imageRect.Y--;

					imageUIElem.Rect = imageRect;

					this.ChildElements.Add( imageUIElem );

					// Center alignment takes nothing from the text area. Right shrinks the text
					// width by the image width plus 1, and any other alignment also moves the text
					// start right by that amount. For example, a 16-pixel left image makes the
					// text start 17 pixels later and 17 pixels narrower.
					switch ( tmpAppearance.ImageHAlign )
					{
						case HAlign.Center:
							break;

						case HAlign.Right:
							imageRect.X--;
							rect.Width -= imageRect.Width + 1;
							break;

						default:
							imageRect.X++;
							rect.Width -= imageRect.Width + 1;
							rect.X += imageRect.Width + 1;
							break;
					}
				}
			}

			// A reused text element has its alignments reset to Default and its text refreshed
			// from the row's current caption.
			TextUIElement text = (TextUIElement)UIElement.ExtractExistingElement( (ArrayList)oldElements, typeof( TextUIElement ), true );

			if ( text == null )
			{
				text = new TextUIElement( this, this.Row.CardCaption );
			}
			else
			{
				text.TextHAlign = HAlign.Default;
				text.TextVAlign = VAlign.Default;
				text.Text = this.Row.CardCaption;
			}

			// Multiple lines are allowed only when the band has card settings whose CaptionLines
			// is greater than 1.
			text.MultiLine = this.Row.Band.HasCardSettings && this.Row.Band.CardSettings.CaptionLines > 1;

			text.Rect = rect;

			this.ChildElements.Add( text );
		}
		#endregion PositionChildElements

		internal UltraGridRow Row 
		{ 
			get 
			{ 
				// Found through the nearest RowUIElementBase ancestor; null when there is none.
				RowUIElementBase rowElem = this.GetAncestor( typeof( RowUIElementBase ) ) as RowUIElementBase;
				return null != rowElem ? rowElem.Row : null;					
			} 
		}

		/// <summary>
		/// Shows the button only for compressed-style cards, and never in print or export layouts.
		/// </summary>
		private bool ShouldShowExpansionIndicator
		{
			get
			{
				UltraGridRow row = this.Row;
				
				if ( null != row && ! this.Row.IsCardStyleCompressed )
					return false;

				UltraGridLayout layout = this.Row.Layout;

				if ( layout.IsPrintLayout || layout.IsExportLayout )
					return false;

				return true;
			}
		}
	}
	#endregion //CardCaptionUIElement

	#region CardExpansionUIElement

	/// <summary>
	/// UIElement for the expanding/compressing the card
	/// </summary>
	public class CardExpansionUIElement : ImageUIElementBase
	{
		#region Constructors

		/// <summary>
		/// Constructor that takes a parent
		/// </summary>
		/// <param name="parent">Parent of UIElement</param>
		public CardExpansionUIElement( UIElement parent ) : base( parent ) 
		{
			// Centers the button image inside the element.
			this.CenterImage = true;
		}
		#endregion //Constructor

		#region PrivateProperties

		/// <summary>
		/// Taken from the element's context by asking for an UltraGridRow.
		/// </summary>
		internal UltraGridRow Row { get { return (UltraGridRow)this.GetContext( typeof( UltraGridRow ), true ); } }
		

		private bool IsMouseOver
		{
			get
			{
				// Converts the screen mouse position to the client coordinates of this element's
				// control, and returns false when there is no control.
				Point pt        = Control.MousePosition;
				Control control =  this.Control;

				if ( control != null )
					return this.Rect.Contains( control.PointToClient(pt ) );

				return false;
			}
		}

		#endregion //PrivateProperties

		#region InitAppearance

		/// <summary>
		/// Iniializes the appearance structure based on the appearance properties.
		/// </summary>
		/// <param name="appData">AppearanceData structure to be initialized</param>
		/// <param name="requestedProps">Specifies the properties of appearance that are to be resolved.</param>
		protected override void InitAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			// A hand cursor is set only when themes are in use and the mouse is over the button.
			// Clearing the Cursor flag keeps base resolution from replacing it.
			if ( ( requestedProps & AppearancePropFlags.Cursor ) != 0 )
			{
				bool usingThemeCursor = null != this.Row && this.Row.Layout.ThemesBeingUsed;

				if ( usingThemeCursor &&  this.IsMouseOver )
				{
					appData.Cursor = Cursors.Hand;

					// Remove the cursor so that the base doesn't resolve it.
					// We already resolved it here.
					// 
					requestedProps = requestedProps &  ~AppearancePropFlags.Cursor;
				}
			}

			base.InitAppearance( ref appData, ref requestedProps );
		}
		#endregion //InitAppearance

		#region DrawTheme

		/// <summary>
		/// Return true to prevent DrawBorders and DrawImageBackground from being called.
		/// </summary>
		/// <param name="drawParams"></param>
		/// <returns></returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{			 
			#region Theme

			// Draws an expand button when the card is compressed and a collapse button otherwise.
			// Selected rows get the special variants, and the hot state shows on hover. The
			// button, at its ideal size, is centered inside RectInsideBorders.
			bool isCompressed = this.Row.IsCardCompressed;
			bool isSelected = this.Row.Selected;

			Size expansionIdealSize = this.Row.Band.GetIdealCompressedCardViewButtonSize( true );

			Rectangle partialBounds = this.RectInsideBorders;
			Rectangle expansionRect = new Rectangle( partialBounds.Location, expansionIdealSize );
			Infragistics.Win.DrawUtility.AdjustHAlign( HAlign.Center, ref expansionRect, partialBounds );
			Infragistics.Win.DrawUtility.AdjustVAlign( VAlign.Middle, ref expansionRect, partialBounds );

			ThemedExplorer.ExplorerButtonType theme = isSelected
				? ( isCompressed ? ThemedExplorer.ExplorerButtonType.SpecialGroupExpand : ThemedExplorer.ExplorerButtonType.SpecialGroupCollapse ) 
				: ( isCompressed ? ThemedExplorer.ExplorerButtonType.NormalGroupExpand : ThemedExplorer.ExplorerButtonType.NormalGroupCollapse );

			ThemedExplorer.ExplorerButtonState state = this.IsMouseOver 
					? ThemedExplorer.ExplorerButtonState.Hot 
					: ThemedExplorer.ExplorerButtonState.Normal;

			bool result = XPThemes.Explorer.DrawButton( theme, state, ref drawParams, expansionRect, drawParams.ElementDrawingClipRect );

			return result;
			#endregion //Theme			
		}

		#endregion //DrawTheme
		
		#region OnMouseDown/OnMouseUp

		/// <summary>
		/// Called when the mouse goes down
		/// </summary>
		/// <param name="e">Mouse event args</param>
		/// <param name="adjustableArea">Indicates whether the mouse is over an adjustable area (i.e. when mouse is over the border).</param>
		/// <param name="captureMouseForElement">return the UI element that should capture the mouse to receive subsequent mouse events or null if no UI element should capture the mouse.</param>
		/// <returns>True if the event was handled and should not be propagated to other elements, otherwise false</returns>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// Clicking on a compressed card expansion button does not compress the card, but mouse up does.
			if ( ! adjustableArea && MouseButtons.Left == e.Button )
			{
				// Save the left mouse button click and we'll check it in the OnMouseUp.
				this.lastMouseDownButton = e.Button;

				// A left press outside the adjustable area is remembered and reported as handled.
				// No mouse capture is requested, and the toggle waits for mouse up.
				return true;
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>
		/// Private variable for saving the mouse down event argument.
		/// </summary>
		private MouseButtons lastMouseDownButton = MouseButtons.None;

		/// <summary>
		/// Called when the mouse goes up
		/// </summary>
		/// <param name="e">Mouse event args</param>
		/// <returns>True if the event was handled and should not be propagated to other elements, otherwise false</returns>
		protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			// Even though the expansion element draws only when over the card, we need to do this check in case the user
			// drags the mouse starting the mouse down on on this element to somewhere else, we won't act on the click.
			// 
			if ( MouseButtons.Left == this.lastMouseDownButton )
			{
				// The flag is cleared before toggling, so each left press toggles the card at most
				// once.
				this.lastMouseDownButton = MouseButtons.None;

				UltraGridRow row = this.Row;

				if ( null != row )
				{
					// Clicking on a compressed card expansion button does not compress the card, but mouse up does.
					row.ToggleCardCompressedState( false );

					return true;
				}
			}

			return base.OnMouseUp( e );
		}
		#endregion //OnMouseUp
		
		#region OnMouseEnter
		/// <summary>
		/// Handles when the mouse is moved over the element
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			// Dirties child elements because the border style, cursor and hot button state all
			// depend on IsMouseOver.
			this.DirtyChildElements();
		}
		#endregion //OnMouseEnter

		#region OnMouseLeave
		/// <summary>
		/// Handles when the mouse is moved off the element
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			// Mirrors OnMouseEnter, so the hover look is dropped when the mouse leaves.
			this.DirtyChildElements();
		}
		#endregion //OnMouseLeave

		#region OnDoubleClick
		/// <summary>
		/// Called when the element is double clicked.
		/// </summary>
		protected internal override void OnDoubleClick( bool adjustableArea )
		{
			// Provide an empty implementation in order to prevent the base from expanding/collapsing the card.
			// MouseDown will be handled for the expansion indicator element.
			// 
		}
		#endregion //OnDoubleClick

		#region Protected Overridden Properties

		#region Image

		/// <summary>
		/// Not supported.
		/// </summary>
		public override Image Image
		{
			get
			{
				// Follows the card's state: CardExpansionImage when compressed and
				// CardExpansionImageInverse when expanded. Setting this property always throws
				// NotSupportedException.
				return this.Row.IsCardCompressed 
					? this.Row.Layout.CardExpansionImage 
					: this.Row.Layout.CardExpansionImageInverse;
			}
			set
			{
				throw new NotSupportedException( SR.GetString( "LE_V2_NotSupportedException_305" ) );
			}
		}

		#endregion //Image

		#region BorderStyle

		/// <summary>
		/// Gets the BorderStyle.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// A raised soft border appears only while the mouse is over the button.
				if ( this.IsMouseOver )
					return UIElementBorderStyle.RaisedSoft;

				return UIElementBorderStyle.None;
			}
		}

		#endregion //BorderStyle
		
		#endregion //Protected Overridden Properties

		#region GetImageAttributes

		/// <summary>
		/// Call back for GetImageAttributes.
		/// </summary>
		/// <param name="drawParams"></param>
		/// <returns></returns>
		protected internal override ImageAttributes GetImageAttributes( ref UIElementDrawParams drawParams )
		{
			// Clear the transparent color and remap the image colors.
			ImageAttributes imageAttributes = new ImageAttributes();

			// Clears any color key, then maps pure black to transparent and light gray (0xC0 in
			// each channel) to the resolved foreground color. The glyph is therefore drawn in this
			// element's ForeColor.
			imageAttributes.ClearColorKey();

			ColorMap blackMap = new ColorMap();
			blackMap.OldColor = Color.FromArgb( 0x0, 0x0, 0x0 );
			blackMap.NewColor = Color.Transparent;

			ColorMap grayMap = new ColorMap();
			grayMap.OldColor = Color.FromArgb( 0xc0, 0xc0, 0xc0 );
			grayMap.NewColor = drawParams.AppearanceData.ForeColor;

			ColorMap[] maps = new ColorMap[] { blackMap, grayMap };
			imageAttributes.SetRemapTable( maps );

			return imageAttributes;                                   
		}
		#endregion //GetImageAttributes        
    }
	#endregion //CardExpansionUIElement
}
