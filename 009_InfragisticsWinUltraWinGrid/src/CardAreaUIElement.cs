#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Shared;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Shared.Serialization;
using System.Security.Permissions;


#endregion // Using directives

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// UIElement that corresponds to an entire card area.
	/// </summary>
	public class CardAreaUIElement : AdjustableUIElement
	{	
		#region Private/Internal Members

		// Local variables.
		//
		private bool hasVerticalScrollbar;

		internal Rectangle					lastClipRect		= new Rectangle(0, 0, 0, 0);
		internal ScrollBarInfo				hScrollBarInfo		= null;
		internal ScrollBarInfo				vScrollBarInfo		= null;

		private ScrollBarUIElement			hScrollbarElement	= null;
		private ScrollBarUIElement			vScrollbarElement	= null;

		private int							lastProcessedResizeDelta	= 0;
		private int							heightAtStartOfResize		= 0;
		private UltraGridRow				firstVisibleRow;
		private UltraGridBand				band = null;
		private bool						currentlyScrolling = false;
		private AccessibleObject			scrollbarAccessibilityObject			= null;

		private UltraGridRow				calcManager_lastFirstVisibleRow;

		private ScrollEventHandler			scrollHandler;
		private EventHandler				scrollValueChangedHandler;
		private SubObjectPropChangeEventHandler	subObjectPropChangeHandler;

		// For maintaining the scroll position on the horizontal scroll bar. This is used
		// for the Merged Label card style.
		//
		private int							scrollBarPositionToMaintain = -1;

		#endregion Private/Internal Members

		#region Constructor
		
		internal CardAreaUIElement( UIElement parent ) : base( parent, false, true )
		{
		}

        /// <summary>
        /// Constructs a CardAreaUIElement
        /// </summary>
        public CardAreaUIElement(UIElement parent, UltraGridRow firstRow ) : this( parent )
		{
			this.InitializeRow( firstRow );
		}
		#endregion Constructor

		#region Properties
		#region Public Overrides Properties
		/// <summary>
		/// Returns the BorderStyle of the element, based on the value of the Band's BorderStyleCardArea property.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.Band.BorderStyleCardAreaResolved;
			}
		}

		/// <summary>
		/// Gets the border sides that the element will consider when calculate its area. 
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				return Border3DSide.All;
			}
		}

		/// <summary>
		/// Gets the UIRole
		/// </summary>		
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole( this.Band, StyleUtils.Role.CardArea );
			}
		}

		#endregion Public Overrides Properties

		#region Internal Properties

		/// <summary>
		/// If this element is associated with a specific rows collection this property returns that collection.
		/// </summary>
		public RowsCollection Rows
		{
			get
			{
				return this.PrimaryContext as RowsCollection;
			}
		}

		internal bool RowLayoutDesignerElement
		{
			get
			{
				DataAreaUIElement dataArea = (DataAreaUIElement)this.GetAncestor( typeof( DataAreaUIElement ) );

				return ( null != dataArea ) && dataArea.RowLayoutDesignerElement;
			}
		}

		internal bool AutoFit
		{
			get
			{
				return this.Band.CardSettings.AutoFit;
			}
		}

		internal UltraGridBand Band
		{
			get
			{
				return this.band;
			}
		}

		internal int CardCaptionHeight
		{
			get
			{
				return this.Band.CardCaptionHeight;
			}
		}

		internal int CardHeight
		{
			get
			{
				return this.Band.CardHeight;
			}
		}

		internal int CardSpacing
		{
			get
			{
				return this.Band.CardSpacingResolved;
			}
		}

		internal int CardWidth
		{
			get
			{
				if ( !this.AutoFit )
					return this.Band.CardWidthResolved;

				int maxAvailableWidth = this.WidthAvailableForCards;

				// The available with must accomodate the spacing between the columns.
				//
				maxAvailableWidth -= ( this.TotalColsInCardArea - 1 ) * this.Band.CardSpacingHorizontal;

				return ( maxAvailableWidth / this.TotalColsInCardArea );
			}
		}

		internal UltraGridRow FirstVisibleRow
		{
			get 
			{ 
				// A cached row that is still visible is returned directly. Otherwise
				// FirstVisibleRowIndex is read for its side effect, because it picks a replacement
				// and stores it in firstVisibleRow.
				if ( null != firstVisibleRow && firstVisibleRow.VisibleIndex > -1 )
					return firstVisibleRow;

				if ( 0 > this.FirstVisibleRowIndex )
					return null;
				
				return firstVisibleRow; 
			}
		}

		internal int FirstVisibleRowIndex
		{
			get 
			{ 
				if ( null != firstVisibleRow && firstVisibleRow.VisibleIndex > -1 )
					return firstVisibleRow.VisibleIndex;
				
				UltraGridRow firstVisRow = null;
				
				// A missing row, a removed row (negative Index), or room for every row all send
				// the area back to the first visible row.
				if ( null == firstVisibleRow )
				{
					firstVisRow = this.Rows.GetFirstVisibleRow();
				}
				else if ( 0 > firstVisibleRow.Index )
				{
					firstVisRow = this.Rows.GetFirstVisibleRow();
				}
				else if ( this.CanFitAllVisibleRows() )
				{
					firstVisRow = this.Rows.GetFirstVisibleRow();
				}
				else 
				{
					// Be forgiving about not set first visible row. See whether the
					// next row would fit and if not then the prev row.
					//
					firstVisRow = this.Rows.GetRowAtVisibleIndexOffset( firstVisibleRow, + 1 );
					
					if ( null == firstVisRow )
					{
						firstVisRow = this.Rows.GetRowAtVisibleIndexOffset( firstVisibleRow, - 1 );

						if ( null == firstVisRow )
							firstVisRow = this.Rows.GetFirstVisibleRow();
					}
				}
				
				if ( null == firstVisRow )
					return -1;

				firstVisibleRow = firstVisRow;
				// The chosen row is written back to the rows collection so the collection and this
				// element agree on the first card.
				this.Rows.FirstVisibleCard = firstVisRow;

				return firstVisRow.VisibleIndex;
			}
		}

		/// <summary>
		/// Specifies whether the card area has a fixed height for all cards. Value of this 
		/// property will be false of the CardStyle is VariableHeight or Compressed.
		/// </summary>
		internal bool FixedHeight
		{
			get
			{
                CardStyle style = this.Band.CardSettings.StyleResolved;
                return CardStyle.VariableHeight != style && CardStyle.Compressed != style;
			}
		}

		internal UltraGrid Grid
		{
			get
			{
				return (UltraGrid)this.Control;
			}
		}

		internal int HeightAvailableForCards
		{
			get
			{
				return this.Band.GetHeightAvailableForCards( this.Rect.Height );
			}
		}

		internal int LabelWidth
		{
			get
			{
				return this.Band.CardLabelWidthResolved;
			}
		}

		internal bool MergedLabels
		{
			get
			{
                return CardStyle.MergedLabels == this.Band.CardSettings.StyleResolved;
			}
		}

		internal System.Windows.Forms.AccessibleObject ScrollbarAccessibilityObject
		{
			get
			{
				if ( null == this.scrollbarAccessibilityObject )
				{
					if ( null == this.Rows.ParentRow )
						this.scrollbarAccessibilityObject = this.HScrollBarInfo.CreateAccessibilityInstance( this.band.Layout.Grid.AccessibilityObject );
					else
						this.scrollbarAccessibilityObject = this.HScrollBarInfo.CreateAccessibilityInstance( this.Rows.ParentRow.AccessibilityObject );
				}
				return this.scrollbarAccessibilityObject;
			}
		}

		internal ScrollBarInfo HScrollBarInfo
		{
			get 
			{ 
				if ( null == this.hScrollBarInfo )
                {
					// Pass in the appearances collection to avoid recreating appearances all the time.
					//
					this.hScrollBarInfo = new ScrollBarInfo( this.Grid, System.Windows.Forms.Orientation.Horizontal,
						this.Grid.DisplayLayout.Appearances );
	
					this.hScrollBarInfo.Scroll				+= this.ScrollHandler;
					this.hScrollBarInfo.ValueChanged		+= this.ScrollValueChangedHandler;

                    this.hScrollBarInfo.PriorityScrolling = this.Grid.DisplayLayout.PriorityScrolling;
                }

				
				return this.hScrollBarInfo; 
			}
		}

		internal void MaintainScrollPositionHelper( )
		{
			if ( null != this.hScrollBarInfo
				&& ! this.hScrollBarInfo.Disposed )
				this.scrollBarPositionToMaintain = this.hScrollBarInfo.Value;
		}

		internal ScrollBarInfo VScrollBarInfo
		{
			get 
			{ 
				if ( null == this.vScrollBarInfo )
                {
					vScrollBarInfo = new ScrollBarInfo( this.Grid, System.Windows.Forms.Orientation.Vertical,
						this.Grid.DisplayLayout.Appearances );

					vScrollBarInfo.Scroll			+= this.ScrollHandler;
					vScrollBarInfo.ValueChanged		+= this.ScrollValueChangedHandler;
				}

				
				return this.vScrollBarInfo; 
			}
		}

		internal int TotalColsInCardArea
		{
			get
			{
				int cardAreaWidth   = this.RectInsideBorders.Width;

				// With more than one row of cards there is never a vertical scrollbar, so the
				// column count does not depend on it.
				if ( 1 < this.TotalRowsInCardArea )
					return this.GetTotalColsInCardArea( cardAreaWidth );

				int cardHeight = 0;
				int cardAreaHeight = this.RectInsideBorders.Height - this.Band.CardAreaHorizontalScrollbarHeightResolved;

				int colsExcludingVerticalScrollbar = this.GetTotalColsInCardArea( cardAreaWidth );
				int colsIncludingVerticalScrollbar = this.GetTotalColsInCardArea( cardAreaWidth - this.VerticalScrollBarWidth );

				// When the count is the same with or without the scrollbar width, the scrollbar
				// cannot change the layout. The heights are then not measured.
				if ( colsIncludingVerticalScrollbar == colsExcludingVerticalScrollbar )
					return colsIncludingVerticalScrollbar;

				// Determine the height of the variable height and compressed cards.
				//
				if ( this.VariableHeight || this.Compressed )
				{
					int totalVisibleCards = this.GetTotalVisibleCards( colsExcludingVerticalScrollbar );
					int firstVisibleRowIndex  = this.FirstVisibleRowIndex;

					// The cards checked are the ones that would show without the scrollbar, from
					// the first visible index onward. The tallest of them decides whether a
					// scrollbar is needed.
					for (int i = firstVisibleRowIndex; i < firstVisibleRowIndex + totalVisibleCards; i++)
					{
                        UltraGridRow row = this.Rows.GetRowAtVisibleIndex(i);

						cardHeight = System.Math.Max( cardHeight, row.CardHeight );
					}
				}
				else
				{
					cardHeight = this.Band.CardHeight;
				}

				cardHeight += this.Band.CardAreaMarginsResolved;

				// When the tallest card plus margins is taller than the area, a vertical scrollbar
				// will be shown, so the narrower column count is used.
				if ( cardHeight > cardAreaHeight )
					return colsIncludingVerticalScrollbar;
				else
					return colsExcludingVerticalScrollbar;
			}
		}

		private int GetTotalColsInCardArea( int cardAreaWidth )
		{
			if ( this.FixedHeight )
			{
				// A ceiling division of visible rows by rows per column: 7 rows with 3 per column
				// need 3 columns. The result is capped by the columns that fit in the width, so
				// there are never empty trailing columns.
				int totalVisibleRows =  this.Rows.VisibleRowCount / this.TotalRowsInCardArea;
				if ( 0 != this.Rows.VisibleRowCount % this.TotalRowsInCardArea )
					totalVisibleRows++;
				int totalCols =  this.Band.GetTotalColsInCardArea( cardAreaWidth );

				return Math.Min( totalCols, totalVisibleRows );
			}
            else
            {
            	// Variable-height cards go through the adjustment, and that can move the first
            	// visible card as a side effect.
            	return this.GetTotalColumnsNeededWithAdjustment( this.FirstVisibleRow, this.Band.GetTotalColsInCardArea( cardAreaWidth ) );
            }
		}

		internal int TotalRowsInCardArea
		{
			get
			{
				return this.Rows.GetTotalActualRowsInCardArea( this.Rect.Height );
			}
		}

		internal int TotalVisibleCards
		{
			get 
			{ 
				return this.GetTotalVisibleCards( this.TotalColsInCardArea );
			}
		}

		private int GetTotalVisibleCards( int totalColsInCardArea )
		{
			if ( this.FixedHeight )
			{
				// Fixed-height cards fill every slot of every column, except at the end, where
				// only the rows left after the first visible card are counted.
				return Math.Min( this.Rows.VisibleRowCount - this.FirstVisibleRowIndex, this.TotalRowsInCardArea * totalColsInCardArea );
			}
            else
            {
                return this.NumberOfVariableHeightCardsDisplayableInColumns(totalColsInCardArea);
            }
		}

		/// <summary>
		/// Specifies whether the card area has a Variable Height cards. Value of this 
		/// property will be false of the CardStyle is Standard, FixedStandard, or MergedLabels.
		/// </summary>
		internal bool VariableHeight
		{
			get
			{
                return CardStyle.VariableHeight == this.Band.CardSettings.StyleResolved;
			}
		}

		internal bool Compressed
		{
			get
			{
                return CardStyle.Compressed == this.Band.CardSettings.StyleResolved;
			}
		}

		internal int WidthAvailableForCards
		{
			get
			{
				Rectangle rect = this.RectInsideBorders;
				int cardAreaHeight = rect.Height - this.Band.CardAreaHorizontalScrollbarHeightResolved;
				int cardAreaWidth  = rect.Width;
								
				// The scrollbar width comes out of the space only when one is needed, because the
				// scrollbar takes up part of the card area.
				if ( this.NeedsVerticalScrollbar( cardAreaHeight ) )
					cardAreaWidth -= this.VerticalScrollBarWidth;

				return this.Band.GetWidthAvailableForCards( cardAreaWidth );
			}
		}

		internal int CardAreaScrollRegionVerticalOffset
		{
			get
			{
				if ( null == this.vScrollBarInfo )
					return 0;

				return this.VScrollBarInfo.Value;
			}
			set
			{
				// Values outside the scrollbar range are ignored, not clamped.
				if ( this.VScrollBarInfo.Minimum <= value &&
					this.VScrollBarInfo.Maximum >= value )
				{
					this.VScrollBarInfo.Value = value;

					if (this.Parent != null)
						this.Parent.DirtyChildElements(true);
				}
			}
		}

		internal bool HasVerticalScrollbar
		{
			get 
			{
				return this.hasVerticalScrollbar;
			}
		}

		private bool IsPrinting
		{
			get
			{
				UltraGridBand band = this.Band;

				if (band == null)
					return false;

				UltraGridLayout layout = band.Layout;

				if (layout == null)
					return false;
				
				return layout.IsPrintLayout;
			}
		}

		internal int VerticalScrollBarWidth
		{
			get
			{
				// Use the UltraGridLayout.VerticalScrollBarWidthResolved when there is a layout.
				//
				UltraGridLayout layout = this.band != null ? this.band.Layout : null;

				if (layout == null)
					return SystemInformation.VerticalScrollBarWidth;

				return layout.VerticalScrollBarWidthResolved;
			}
		}

		internal int HorizontalScrollBarHeight
		{
			get
			{
				// Use the UltraGridLayout.HorizontalScrollBarHeightResolved when there is a layout.
				//
				UltraGridLayout layout = this.band != null ? this.band.Layout : null;

				if (layout == null)
					return SystemInformation.HorizontalScrollBarHeight;

				return layout.HorizontalScrollBarHeightResolved;
			}
		}
		#endregion Internal Properties
		#endregion Properties
		#region Functions
		#region Internal Functions

		internal int CalculateRequiredCardAreaWidth( int availableWidth )
		{
			if ( this.AutoFit )
				return availableWidth;

			// Limit to the max card area cols before adjusting the columns so that
			// large cards don't keep reducing the column count unnecessarily.
			//
			int totalColumns = ( availableWidth - this.Band.CardMergedLabelAreaWidth - 2 * this.Band.CardAreaMarginsResolved ) / this.Band.CardWidthResolved;
			if ( 0 < this.Band.CardSettings.MaxCardAreaCols )
				totalColumns = Math.Min( this.Band.CardSettings.MaxCardAreaCols, totalColumns );

			// Make sure we are picking at least 1 column.
			//
			totalColumns = this.GetTotalColumnsNeededWithAdjustment( this.FirstVisibleRow, totalColumns );
			// At least one column is always kept, even when a single card is wider than the space.
			totalColumns = Math.Max( totalColumns, 1 );
			int cardAreaWidth = this.Band.CalculateRequiredCardAreaWidth( totalColumns );
			// Columns are dropped until the band's required width fits. It never goes below one
			// column, so the result can be wider than availableWidth.
			while ( cardAreaWidth > availableWidth && totalColumns > 1 )
			{
				totalColumns--;
				cardAreaWidth = this.Band.CalculateRequiredCardAreaWidth( totalColumns );
			}

			Rectangle rect = this.RectInsideBorders;
			int cardAreaHeight = rect.Height - this.Band.CardAreaHorizontalScrollbarHeightResolved;
			
			// The vertical scrollbar's width is added after the fit. Callers therefore get the
			// full width that includes the scrollbar.
			if ( this.NeedsVerticalScrollbar( cardAreaHeight ) )
				cardAreaWidth += this.VerticalScrollBarWidth;
			
			return cardAreaWidth;
		}
		
		internal bool DoesDragNeedScrollHorizontal( Point mouseLoc, ref int timerInterval )
		{
			bool needsHorzScroll = false;
			bool needsVertScroll = false;
			this.DoesDragNeedScroll( mouseLoc, ref timerInterval, out needsHorzScroll, out needsVertScroll );
			return needsHorzScroll;
		}

		internal bool DoesDragNeedScrollVertical( Point mouseLoc, ref int timerInterval )
		{
			bool needsHorzScroll = false;
			bool needsVertScroll = false;
			this.DoesDragNeedScroll( mouseLoc, ref timerInterval, out needsHorzScroll, out needsVertScroll );
			return needsVertScroll;
		}

		// Automatically scrolls cards vertically during dragging within the card area.
		// 
		internal void ScrollCardVertically( Point mouseLoc )
		{
			if ( ! this.HasVerticalScrollbar || null == this.VScrollBarInfo )
				return;

			Rectangle rect = this.RectInsideBorders;
			ScrollBarInfo sbInfo = this.VScrollBarInfo;
			int minimum = sbInfo.Minimum;
			int maximum = sbInfo.Maximum;
			// The highest value the thumb can really reach is Maximum - LargeChange + 1.
			if ( sbInfo.LargeChange > 0 )
				maximum = maximum - ( sbInfo.LargeChange - 1 );

			if ( minimum >= maximum )
				return;

			int delta = 0;
			// Dragging above or below the area moves it by a fixed 10 pixels each time, held
			// within the range that can be reached. Inside the area, the delta stays 0 and nothing
			// moves.
			if ( mouseLoc.Y < rect.Y )
				delta = -10;
			else if ( mouseLoc.Y > rect.Bottom )
				delta = 10;

			int newOffset = Math.Min( maximum, Math.Max( minimum, this.CardAreaScrollRegionVerticalOffset + delta ) );
			this.CardAreaScrollRegionVerticalOffset = newOffset;
		}

		private void DoesDragNeedScroll( Point mouseLoc, ref int timerInterval,
			out bool needsToScrollHorizontally, out bool needsToScrollVertically )
		{
			needsToScrollHorizontally = false;
			needsToScrollVertically = false;
			
			Rectangle rect = this.RectInsideBorders;

			UltraGridBand band = this.Band;

			// If the grid doesn't want to scroll on drag move, then don't scroll the grid.
			//
			UltraGridBase grid = band.Layout.Grid;
			if ( null != grid && ! grid.ShouldScrollGridOnDragMoveHelper( mouseLoc ) )
				return;

			// The merged label strip is taken off the left side, so dragging over the labels
			// counts as outside the cards and scrolls them.
			int mergedLabelAreaWidth = this.Band.CardMergedLabelAreaWidth;
			if ( mergedLabelAreaWidth > 0 )
			{
				rect.Width -= mergedLabelAreaWidth;
				rect.X += mergedLabelAreaWidth;
			}

			if ( rect.Contains( mouseLoc ) )
				return;
			
			int deltaX = 0;
			int deltaY = 0;
			if ( mouseLoc.X < rect.Left )
				deltaX = rect.Left - mouseLoc.X;
			else if ( rect.Right < mouseLoc.X )
				deltaX = mouseLoc.X - rect.Right;

			if ( mouseLoc.Y < rect.Top )
				deltaY = rect.Top - mouseLoc.Y;
			else if ( rect.Bottom < mouseLoc.Y )
				deltaY = mouseLoc.Y - rect.Bottom;

			// The further the pointer is outside the area, the shorter the timer interval, and so
			// the faster the auto-scroll. It goes from 500 ms within 6 pixels down to 40 ms beyond
			// 100 pixels.
			int delta = Math.Max( deltaX, deltaY );
			if ( delta > 100 )
				timerInterval = 40;
			else if ( delta > 80 )
				timerInterval = 65;
			else if ( delta > 60 )
				timerInterval = 80;
			else if ( delta > 50 )
				timerInterval = 100;
			else if ( delta > 40 )
				timerInterval = 150;
			else if ( delta > 20 )
				timerInterval = 200;
			else if ( delta > 10 )
				timerInterval = 300;
			else if ( delta > 6 )
				timerInterval = 400;
			else
				timerInterval = 500;

			needsToScrollHorizontally = deltaX > 0;
			needsToScrollVertically = deltaY > 0;
		}

		internal UltraGridRow GetColumnRelativeToColumn( UltraGridRow firstRowInReferenceColumn, int columnsToOffset )
		{
			if ( firstRowInReferenceColumn.ParentCollection != this.Rows )
				return null;

			if ( 0 == columnsToOffset )
				return firstRowInReferenceColumn;

			if ( this.FixedHeight )
			{
				int totalRowsInCardArea = this.TotalRowsInCardArea;
				// With fixed-height cards, a column is exactly TotalRowsInCardArea cards, so
				// moving N columns means moving N times that many cards. When the offset runs past
				// either end, the result is held at the first or last visible row and not returned
				// as null.
				UltraGridRow row = this.Rows.GetRowAtVisibleIndexOffset( firstRowInReferenceColumn, columnsToOffset * totalRowsInCardArea );
				if ( null == row )
				{
					if ( columnsToOffset * totalRowsInCardArea < 0 )
						row = this.Rows.GetFirstVisibleRow();
					else
						row = this.Rows.GetLastVisibleRow();
				}

				return row;
			}


			// With variable heights, columns have to be rebuilt by walking cards and adding up
			// their heights. Moving backwards starts at the card just before the reference column.
			bool needToScrollForward = columnsToOffset > 0;

			UltraGridRow currentFirstRow = null;

			if ( needToScrollForward )
				currentFirstRow = firstRowInReferenceColumn;
			else
				currentFirstRow = this.Rows.GetRowAtVisibleIndexOffset( firstRowInReferenceColumn, -1 );

			int totalColumnsStillNeeded = Math.Abs(columnsToOffset);

			UltraGridRow returnValue = null;

			// Each pass of the outer loop fills one column, stacking cards until the height runs
			// out. Forward, the next card after the filled column starts the next column.
			// Backward, the last card reached becomes the top of that column.
			while ( totalColumnsStillNeeded > 0 && null != currentFirstRow )
			{
				UltraGridRow firstVisCardInCurColumn = null;

				bool rowFitsInColumn = true;

				int heightAvailable = this.HeightAvailableForCards;

				int totalCardsInColumn = 0;

				while (  rowFitsInColumn && null != currentFirstRow )
				{
					// here we get into a potential infinite loop
					// in the case where the row currently passed in is larger
					// than the height of the cardarea. for that reason we'll continue
					// looping only if at least 1 row fits in the column, period.
					//
					if ( currentFirstRow.CardHeight > heightAvailable && 1 <= totalCardsInColumn )
					{
						rowFitsInColumn = false;
						break;
					}
						
					totalCardsInColumn++;
					
					// Each card uses its own height plus the vertical spacing. Once less than one
					// pixel is left, the column is closed. For example, with 300 available, 8
					// spacing and cards 140 high: 300 - 148 = 152, then 152 - 148 = 4, so a third
					// card of 140 does not fit.
					heightAvailable -= currentFirstRow.CardHeight + this.Band.CardSpacingVertical;

					if ( 1 > heightAvailable )
						rowFitsInColumn = false;

					if ( ! needToScrollForward )
						firstVisCardInCurColumn = currentFirstRow;

					currentFirstRow = this.Rows.GetRowAtVisibleIndexOffset( currentFirstRow, needToScrollForward ? + 1 : - 1 );

				}

				totalColumnsStillNeeded--;

				// Save the value only if there was any 
				//
				if ( null != firstVisCardInCurColumn )
					returnValue = firstVisCardInCurColumn;
			}

			// If we broke out, we will have the row ready to return
			//
			if ( needToScrollForward && null != currentFirstRow )
				return currentFirstRow;
			else
				return returnValue;
		}


		internal UltraGridRow GetFirstCardInColumnContainingRow( UltraGridRow targetRow )
		{
			if ( targetRow.ParentCollection != this.Rows )
				return null;

			if ( this.FixedHeight )
			{
				// Fixed-height columns begin at multiples of TotalRowsInCardArea. With 3 rows per
				// column, visible index 7 is at position 1, so its column starts at index 6.
				int positionInColumn = targetRow.VisibleIndex % this.TotalRowsInCardArea;
				return this.Rows.GetRowAtVisibleIndexOffset( targetRow, -1 * positionInColumn );
			}


			// Variable-height columns can only be found by walking from the current first visible
			// card. Targets before it are found by walking backwards, starting at the card before
			// it.
			bool targetAfterTopRow = targetRow.Index >= this.firstVisibleRow.Index;

			UltraGridRow topRowInColumn = null;
			if ( targetAfterTopRow )
				topRowInColumn = this.firstVisibleRow;
			else
			{
				topRowInColumn = this.Rows.GetRowAtVisibleIndexOffset( this.firstVisibleRow, -1 );
				if ( null == topRowInColumn )
					return null;
			}

			if ( null == topRowInColumn )
				return null;

			// walk the cols until we find the row
			//
			UltraGridRow walk = topRowInColumn;
			bool targetRowInColumn = false;
			while ( null != walk && ! targetRowInColumn )
			{
				// here we get into a potential infinite loop
				// in the case where the row currently passed in is larger
				// than the height of the cardarea. for that reason we'll continue
				// looping only if at least 1 row fits in the column, period.
				//
				UltraGridRow topRowForCurrentColumn = null;
				bool rowFitsInColumn = true;
				int heightAvailable = this.HeightAvailableForCards;

				int totalCardsInColumn = 0;

				while (  rowFitsInColumn && null != walk )
				{
					if ( walk.CardHeight > heightAvailable && 1 <= totalCardsInColumn )
					{
						rowFitsInColumn = false;
						break;
					}

					totalCardsInColumn++;
					
					heightAvailable -= walk.CardHeight + this.Band.CardSpacingVertical;

					if ( 1 > heightAvailable )
						rowFitsInColumn = false;

					// Forward, the first card in each column is the top. Backward, the card
					// reached last in each column is the top, so the value is overwritten as the
					// walk goes on.
					if ( targetAfterTopRow )
					{
						if ( null == topRowForCurrentColumn )
							topRowForCurrentColumn = walk;
					}
					else
						topRowForCurrentColumn = walk;

					if ( walk == targetRow )
					{
						targetRowInColumn = true;
						// Backward, the walk keeps going after the target so that the column fills
						// up to its real top card.
						if ( targetAfterTopRow )
							break;
					}
					walk = this.Rows.GetRowAtVisibleIndexOffset( walk, targetAfterTopRow ? +1 : -1 );
				}

				// If a column ends without the target, the outer loop goes on with the next
				// column, starting from where walk stopped.
				if ( targetRowInColumn )
					return topRowForCurrentColumn;
			}

			return null;
		}

		/// <summary>
		/// Called in order to retrieve the object associated with the point passed in.
		/// </summary>
		/// <param name="point">A point in screen coordinates to find the item from.</param>
		/// <param name="lastItem">The last item determined by the 
		/// ISelectableItem.GetItemNearestPoint(). This can be null if no objects
		/// were determined.</param>
		/// <returns>An object that implements ISelectableItem or null if no object was found.</returns>
		internal Shared.ISelectableItem GetItemNearestPoint( Point point, Shared.ISelectableItem lastItem)
		{
			CardAreaScrollRegionUIElement region = this.GetDescendant(
				typeof(CardAreaScrollRegionUIElement)) as CardAreaScrollRegionUIElement;

			if ( null != region )
				return region.GetItemNearestPoint( point, lastItem );

			return null;
		}


		internal UltraGridRow GetLastCardInColumnContainingRow( UltraGridRow targetRow )
		{
			if ( targetRow.ParentCollection != this.Rows )
				return null;

			UltraGridRow firstRowInColumn = this.GetFirstCardInColumnContainingRow( targetRow );

			if ( this.FixedHeight )
			{
				// A fixed-height column that is cut short at the end of the list ends at the last
				// visible row and not at a full column's worth of cards.
				if ( firstRowInColumn.VisibleIndex + this.TotalRowsInCardArea > Rows.VisibleRowCount )
					return Rows.GetLastVisibleRow();
				return Rows.GetRowAtVisibleIndexOffset( firstRowInColumn, TotalRowsInCardArea - 1 );
			}


			UltraGridRow currentRow = firstRowInColumn;

			UltraGridRow lastRow = null;
			
			bool rowFitsInColumn = true;

			int heightAvailable = this.HeightAvailableForCards;
			int totalCardsInColumn = 0;

			while (  rowFitsInColumn && null != currentRow )
			{
				// here we get into a potential infinite loop
				// in the case where the row currently passed in is larger
				// than the height of the cardarea. for that reason we'll continue
				// looping only if at least 1 row fits in the column, period.
				//
				if ( currentRow.CardHeight > heightAvailable && 1 <= totalCardsInColumn )
				{
					rowFitsInColumn = false;
					break;
				}

				totalCardsInColumn++;
					
				heightAvailable -= currentRow.CardHeight + this.Band.CardSpacingVertical;

				if ( 1 > heightAvailable )
					rowFitsInColumn = false;

				lastRow = currentRow;

				currentRow = this.Rows.GetRowAtVisibleIndexOffset( currentRow, +1 );
			}

			return lastRow;
		}

		internal UltraGridRow GetRelatedVisibleCard( UltraGridRow row, NavigateType navType, bool includeNonActivateable )
		{
			switch ( navType )
			{
				case NavigateType.Above:
					if ( this.GetFirstCardInColumnContainingRow( row ) == row )
						return null;
					return this.Rows.GetRowAtVisibleIndexOffset( row, -1 );
				case NavigateType.Below:
					if ( this.GetLastCardInColumnContainingRow( row ) == row )
						return null;
					return this.Rows.GetRowAtVisibleIndexOffset( row, 1 );
				case NavigateType.Bottommost:
					return this.GetLastCardInColumnContainingRow( row );
				case NavigateType.First:
					return this.Rows.GetFirstVisibleRow();
				case NavigateType.Last:
					return this.Rows.GetLastVisibleRow();
				case NavigateType.Next:
					return this.Rows.GetRowAtVisibleIndexOffset( row, +1 );
				case NavigateType.Prev:
					return this.Rows.GetRowAtVisibleIndexOffset( row, -1 );
				case NavigateType.Topmost:
					return this.GetFirstCardInColumnContainingRow( row );
				default:
					return null;
			}			
		}

		// The layout is determined based on a maximum available columns count as
		// opposed to the available width. For cards the columns can be added or
		// removed from either the start or the end and this calc comes into play
		// when the control is resized.
		//
		internal int GetTotalColumnsNeeded( UltraGridRow firstVisibleRow, int maxAvailableColumns )
		{
			if ( this.FixedHeight )
			{				
				int totalColumns = maxAvailableColumns;

				// Only columns that hold at least one card are kept. With 3 rows per column and 7
				// visible rows, the limit is 7 + 2 = 9, so 4 columns (12) go down to 3 (9).
				while ( totalColumns * TotalRowsInCardArea > Rows.VisibleRowCount + TotalRowsInCardArea - 1 )
					totalColumns--;

				return totalColumns;

			}
		
			int columnsRemaining = maxAvailableColumns;
			UltraGridRow currentFirstRow = firstVisibleRow;
			while ( columnsRemaining > 0 && null != currentFirstRow ) 
			{
				bool rowFitsInColumn = true;
				int heightAvailable = this.HeightAvailableForCards;

				int totalCardsInColumn = 0;

				while (  rowFitsInColumn && null != currentFirstRow )
				{
					// here we get into a potential infinite loop
					// in the case where the row currently passed in is larger
					// than the height of the cardarea. for that reason we'll continue
					// looping only if at least 1 row fits in the column, period.
					//
					if ( currentFirstRow.CardHeight > heightAvailable && 1 <= totalCardsInColumn )
					{
						rowFitsInColumn = false;
						break;
					}
						
					totalCardsInColumn++;

					heightAvailable -= currentFirstRow.CardHeight + this.Band.CardSpacingVertical;

					if ( 1 > heightAvailable )
						rowFitsInColumn = false;
					
					currentFirstRow = this.Rows.GetRowAtVisibleIndexOffset( currentFirstRow, + 1 );
				}

				columnsRemaining--;

			}

			// The result is the number of columns that were actually filled before the cards ran
			// out. It is never more than maxAvailableColumns.
			return maxAvailableColumns - columnsRemaining;
		}
		
		internal int GetTotalColumnsNeededWithAdjustment( UltraGridRow firstVisibleRow, int maxAvailableColumns )
		{
			int totalColumns = 0;
			
			// This just calls the re-entrant method until the total columns
			// fit within the available. If it doesn't then we'll move the
			// first visible card and try again
			//
			UltraGridRow prevFirstVisible	= this.FirstVisibleRow;
			// The candidate first card keeps moving back by one column while the cards from it
			// onward still fit. This pulls earlier cards in to fill empty columns at the end when
			// the area grows.
			for ( UltraGridRow candidate = this.FirstVisibleRow;
				null != candidate && candidate.VisibleIndex >= 0 && totalColumns <= maxAvailableColumns;  )
			{
				// Columns are asked for with one more than the limit. A result of
				// maxAvailableColumns + 1 means the cards overflow, and that ends the loop.
				totalColumns = this.GetTotalColumnsNeeded( candidate, maxAvailableColumns + 1 );
				if ( totalColumns <= maxAvailableColumns )
				{
					prevFirstVisible = candidate;

					int offset = this.FixedHeight ? -(this.TotalRowsInCardArea) : -1;
					UltraGridRow newCandidate = this.Rows.GetRowAtVisibleIndexOffset( candidate, offset );
					// If the offset gives back the same row, the candidate is at the start, so the
					// loop ends.
					if ( newCandidate == candidate )
						candidate = null;
					else
						candidate = newCandidate;
				}
			}

			// When we are printing, we don't care about the overall height of the
			// card area because we simply paint until we run out of space.
			//
            if (this.IsPrinting)
                return Math.Min( totalColumns, maxAvailableColumns );

			// The last candidate that still fit becomes the first visible card. Reading this value
			// therefore moves the card area's position as well.
			if ( this.firstVisibleRow != prevFirstVisible )
				this.firstVisibleRow = prevFirstVisible;

			return Math.Min( totalColumns, maxAvailableColumns );		
		}
		
		#endregion  Internal Functions
		#region Private Functions

		private bool CanFitAllVisibleRows()
		{
			return this.CanFitAllVisibleRows( this.Rows );
		}

		/// <summary>
		/// gets a value indicating whether all of the visible rows could fit into
		/// the card area. if all of the rows could fit into the area we'll always
		/// want to position them at the top.
		/// this is for the reason where the user resized the control to be larger
		/// and now there's enough room for all of the rows even though the row
		/// that was originally being displayed isn't visible anymore.
		/// </summary>
		private bool CanFitAllVisibleRows( RowsCollection rows )
		{
			if ( null != rows )
			{
				UltraGridBand band = rows.Band;

				int totalColumns = band.GetTotalColsInCardArea( this.Rect.Width );
				int totalRows = band.GetTotalRowsInCardArea( this.Rect.Height );

				if ( totalColumns * totalRows >= rows.VisibleRowCount )
					return true;
			}

			return false;
		}

		#endregion  Private Functions
		#endregion Functions

		#region Overridden Functions

		#region Public Overridden Functions

		/// <summary>
		/// Returns the range limits for adjusting the element in either or both dimensions.
		/// </summary>
		/// <param name="point">The point at which the adjustment starts.</param>
		/// <param name="range">Receives the range limits.</param>
		public override void GetAdjustmentRange( Point point, out UIElementAdjustmentRangeParams range )
		{
			range = default( UIElementAdjustmentRangeParams );

			if ( this.SupportsUpDownAdjustmentsFromPoint( point ) )
			{
				// The area can shrink until it is 1 pixel high. It can grow down only as far as
				// the enclosing region or the parent goes.
				range.maxDeltaUp = -( this.Rect.Height - 1 );

				RowColRegionIntersectionUIElement intersectElem = 
					this.GetAncestor( typeof( RowColRegionIntersectionUIElement ) ) as RowColRegionIntersectionUIElement;

				if ( null != intersectElem )
					range.maxDeltaDown = intersectElem.Rect.Bottom - this.Rect.Bottom;
				else
					range.maxDeltaDown = this.Parent.Rect.Bottom - this.Rect.Bottom;

				range.upDownAdjustmentBar.Width = this.Parent.Rect.Width;
				range.upDownAdjustmentBar.Height = 0;
				range.upDownAdjustmentBar.Offset( this.Parent.Rect.Left, this.Rect.Bottom );
			}
		}

		/// <summary>
		/// Unhooks and disposes the scrollbar infos and detaches from the rows collection.
		/// </summary>
		protected override void OnDispose()
		{
			if ( null != hScrollBarInfo )
			{
				this.hScrollBarInfo.Scroll -= this.ScrollHandler;
				this.hScrollBarInfo.ValueChanged -= this.ScrollValueChangedHandler;
				this.hScrollBarInfo.Dispose();
				this.hScrollBarInfo = null;
			}

			if ( null != vScrollBarInfo )
			{
				this.vScrollBarInfo.Scroll -= this.ScrollHandler;
				this.vScrollBarInfo.ValueChanged -= this.ScrollValueChangedHandler;
				this.vScrollBarInfo.Dispose();
				this.vScrollBarInfo = null;
			}

			if ( null != this.PrimaryContext )
				((RowsCollection)this.PrimaryContext).SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			base.OnDispose();
		}

		/// <summary>
		/// This method is invoked when we start resizing the element along the Y-axis.
		/// </summary>
		/// <param name="isUpDownAdjustment">True if we are starting resizing along the Y-axis.</param>
		/// <param name="initialUpDownAdjustmentPointInBottomBorder">True if the initial Y-axis resizing point is in the bottom border.</param>
		/// <param name="isLeftRightAdjustment">True if resizing is also along the X-axis starting from this point.</param>
		/// <param name="initialLeftRightAdjustmentPointInRightBorder">True if the initial X-axis resizing point is in the right border.</param>
		protected override void OnElementAdjustmentStart(
			bool isUpDownAdjustment, bool initialUpDownAdjustmentPointInBottomBorder,
			bool isLeftRightAdjustment, bool initialLeftRightAdjustmentPointInRightBorder )
		{
			// The starting height is saved because each delta during the drag is measured from
			// where the resize began.
			this.lastProcessedResizeDelta = 0;
			this.heightAtStartOfResize = this.Rect.Height;

			// exit edit mode 
			// 
			this.Band.Layout.ExitEditModeHelper( true, true  );
		}

		/// <summary>
		/// This method is invoked when element's new dimensions are calculated based on the mouse delta.
		/// This allows you to modify the new delta before element is resized.
		/// </summary>
		/// <param name="newDeltaY">Constainer for the delta that can be modified by the sub-classes.</param>
		protected override void OnNewDeltaY( int newDeltaY )
		{
			base.OnNewDeltaY( newDeltaY );

			// Eliminate ticks with variable height cards when the card area is
			// being resized, since the cards get resized themselves when the card
			// area gets resized.
			//
			if ( this.VariableHeight )
			{				
				// If the delta change is less than the default label height then don't
				// update the grid. This is so we don't get ticks.
				//
				if ( Math.Abs( lastProcessedResizeDelta - newDeltaY ) < this.Band.CardLabelHeightDefault )
					return;

				this.InvalidateAfterCardAreaResize( );

				lastProcessedResizeDelta = newDeltaY;
			}

			int newHeight = this.heightAtStartOfResize + newDeltaY;

			// Save the old card area height and compare it with the new height
			// after resizing and if it changed then explicity invalidate the
			// grid so we can potentially avoid ticks when the card area is
			// being resized.
			// 
			int origHeight = Rows.CardAreaHeight;
			
			// The height is stored on the rows collection, and it is read back because the
			// collection may change the value. Redrawing happens only if the stored height really
			// changed.
			Rows.CardAreaHeight = newHeight;

			if ( Rows.CardAreaHeight != origHeight )
			{
				this.InvalidateAfterCardAreaResize( );
			}
		}

		/// <summary>
		/// Returns true if the instance supports up/down adjustments (along the Y axis) from the bottom border.
		/// </summary>
		protected override bool SupportsUpDownAdjustmentsFromBottomBorder
		{
			get
			{
				// Band 0 without group-by has no bottom-edge resize.
				if ( this.Band.Index == 0 && ! this.Band.HasGroupBySortColumns )
					return false;
				
				// Always allow the vertical resizing for variable height cards no matter
				// what the max card area rows is, because they change their heights
				// depending on the first visible card.
				//
				if ( this.VariableHeight )
					return true;

				if ( 1 == this.Band.CardSettings.MaxCardAreaRows )
					return false;

				if ( 2 > Rows.VisibleRowCount )
					return false;

				return true;
			}
		}


		/// <summary>
		/// Gets a value indicating whether child elements should be clipped in case they overflow.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the element supports vertical mouse panning.
		/// </summary>
		protected override bool SupportsVerticalMousePanning
		{
			get { return this.NeedsVerticalScrollbar(this.RectInsideBorders.Height - this.Band.CardAreaHorizontalScrollbarHeightResolved); }
		}

		/// <summary>
		/// Gets a value indicating whether the element supports horizontal mouse panning.
		/// </summary>
		protected override bool SupportsHorizontalMousePanning
		{
			get { return null != this.hScrollBarInfo && this.HScrollBarInfo.EnabledResolved; } 
		}

		/// <summary>
		/// Invoked when the mouse is panned vertically.
		/// </summary>
		/// <param name="delta">The panning delta.</param>
		protected override void OnMousePanVertical(int delta)
		{
			ScrollBarAction action = 0;
			
			
			// Panning vertically always moves in small steps. The direction is the opposite of the
			// sign of the delta.
			action = delta < 0 ? ScrollBarAction.SmallIncrement : ScrollBarAction.SmallDecrement;
			
			this.VScrollBarInfo.PerformAction(action);
		}

		/// <summary>
		/// Invoked when the mouse is panned horizontally.
		/// </summary>
		/// <param name="delta">The panning delta.</param>
		protected override void OnMousePanHorizontal(int delta)
		{
			int absDelta = Math.Abs(delta);
			ScrollBarAction action = 0;
			
			// A horizontal pan of more than 100 pixels jumps a whole page of columns. Smaller pans
			// move one column.
			if ( delta < 0 )
				action = absDelta > 100 ? ScrollBarAction.LargeIncrement : ScrollBarAction.SmallIncrement;
			else
				action = absDelta > 100 ? ScrollBarAction.LargeDecrement : ScrollBarAction.SmallDecrement;
			
			this.HScrollBarInfo.PerformAction(action);
		}

		#endregion Public Overridden Functions
		#region Protected Overridden Functions
		/// <summary>
		/// Used to position the child elements. This is invoked when we need to determine the positions of
		/// the element's children elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;

			// The old children are held in oldElements so that their scrollbar and scroll region
			// elements can be reused. The collection is then rebuilt from empty.
			this.childElementsCollection = null;

			Rectangle rect = this.RectInsideBorders;

			Rectangle				viewableRect				= rect;
			this.hScrollbarElement = null;
			this.vScrollbarElement = null;

			int scrollBarWidth = this.VerticalScrollBarWidth;
			int hScrollBarHeight = this.HorizontalScrollBarHeight;

			if ( ! this.RowLayoutDesignerElement )
			{
				// Show the vertical scrollbars only when we need them.
				//
				int horzSbHeight = this.Band.CardAreaHorizontalScrollbarHeightResolved;
				int cardAreaHeight = rect.Height - horzSbHeight;
				int cardHeight = 0;
				
				bool needsVert = false;
				needsVert = this.NeedsVerticalScrollbar( cardAreaHeight, out cardHeight );

				this.hasVerticalScrollbar = needsVert;

				// A child band that needs a vertical scrollbar grows by the scrollbar's width when
				// its cards need more room. That way the scrollbar does not take space away from
				// the cards.
				if ( this.Band.Index != 0 && needsVert && !this.AutoFit )
				{
					int desiredWidth = this.CalculateRequiredCardAreaWidth( rect.Width + scrollBarWidth );

					if ( desiredWidth > rect.Width )
					{
						Rectangle		tmpRect = this.Rect;
						tmpRect.Width += scrollBarWidth;
						this.Rect		= tmpRect;
						rect			= this.RectInsideBorders;
						viewableRect	= rect;
					}
				}

				// The horizontal metrics are reset after any widening, because the column count
				// depends on the final width.
				this.ResetHorizontalScrollBarMetricsAndValue();

				// Create the horizontal scrollbar if it is visible as per the rows collection.
				// 
				if ( null != this.Rows && this.Rows.IsCardAreaHorizontalScrollbarVisible )
				{
					// See whether a scrollbar already exists from a previous OnDraw
					ScrollBarUIElement existingHBar = UIElement.ExtractExistingElement( oldElements, typeof( ScrollBarUIElement ), true ) as ScrollBarUIElement;

					if ( null == existingHBar )
						existingHBar = new ScrollBarUIElement(this, this.HScrollBarInfo);

					this.hScrollbarElement = existingHBar;
					
					Rectangle hScrollRect = rect;
					// The horizontal bar sits along the bottom. When a vertical bar is also shown,
					// it stops short of that bar's column.
					hScrollRect.Y = hScrollRect.Bottom - hScrollBarHeight;
					hScrollRect.Height = hScrollBarHeight;

					if ( needsVert )
						hScrollRect.Width -= scrollBarWidth;

					existingHBar.Rect = hScrollRect;

					// Add it to the child elements
					//
					this.ChildElements.Add( existingHBar );

					viewableRect.Height -= hScrollRect.Height;
				}


				// Determine whether we need the vertical scrollbars and layout the
				// elements accordingly.
				//
				if ( needsVert )
				{
					this.ResetVerticalScrollBarMetricsAndValue( cardAreaHeight, cardHeight );

					if (!this.IsPrinting)
					{
						// See whether a scrollbar already exists from a previous OnDraw
						ScrollBarUIElement existingVBar = UIElement.ExtractExistingElement( oldElements, typeof( ScrollBarUIElement ), true ) as ScrollBarUIElement;

						if ( null == existingVBar )
							existingVBar = new ScrollBarUIElement(this, this.VScrollBarInfo);

						this.vScrollbarElement = existingVBar;

						Rectangle vScrollRect = rect;
						vScrollRect.X = rect.Right - scrollBarWidth;
						vScrollRect.Width = scrollBarWidth;

						// account for the horizontal scrollbar's height
						//
						vScrollRect.Height -= horzSbHeight;
						
						existingVBar.Rect = vScrollRect;
						
						// Add it to the child elements
						//
						this.ChildElements.Add( existingVBar );
						
						viewableRect.Width -= vScrollRect.Width;
					}
				}
				else
				{
					// Cleanup the vertical scrollbar info when we are not showing
					// the vertical scrollbar.
					//
					if ( null != this.vScrollBarInfo )
					{
						// When no vertical bar is needed, its info is unhooked and disposed, so
						// VScrollBarInfo builds a new one at offset 0 next time.
						this.vScrollBarInfo.Scroll -= this.ScrollHandler;
						this.vScrollBarInfo.ValueChanged -= this.ScrollValueChangedHandler;
						this.vScrollBarInfo.Dispose();
						this.vScrollBarInfo = null;
					}
				}
			}
			
			// Create the scroll region element that we can use to scroll the cards
			// when the horizontal scrollbar is moved.
			//
			CardAreaScrollRegionUIElement scrollRegion = 
				UIElement.ExtractExistingElement( oldElements, typeof( CardAreaScrollRegionUIElement ), true ) as CardAreaScrollRegionUIElement;

			if ( null == scrollRegion )
				scrollRegion = new CardAreaScrollRegionUIElement( this );
							
			scrollRegion.Rect = viewableRect;

			this.ChildElements.Add( scrollRegion );

			// Band processing runs only when the first visible card has changed since the last
			// notification.
			this.NotifyCalcManagerHelper( true );
		}

		/// <summary>
		/// Retrieves an object associated with the speciifed type. This method can be used by
		/// the element deligates to retrieve various objects that are UI independent. Like the
		/// row and rowscollection objects.
		/// </summary>
		/// <param name="type">The type of context being requested.</param>
		/// <param name="checkParentElementContexts">True to verify the parent elements and
		/// return their context if the primary context doesn't have the context of the
		/// specified type.</param>
		/// <returns>The context or null if no such context was found.</returns>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null != type )
			{
				if ( null != this.PrimaryContext && typeof( RowsCollection ) == type )
					return this.PrimaryContext;

				if ( null != this.Band && typeof( UltraGridBand ) == type )
					return this.Band;

			}

			return base.GetContext( type, checkParentElementContexts );
		}


		#region InitAppearance

		/// <summary>
		/// Initializes the specified appearance object
		/// </summary>
		/// <param name="appearance">The appearance object to initialize</param>
		/// <param name="requestedProps">Flags that specify which properties should be initialized</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Create the resolve context to resolve the appearance.
			//
			ResolveAppearanceContext context = new ResolveAppearanceContext(typeof(CardAreaUIElement), requestedProps);

			// Get the role
			//
			context.Role = StyleUtils.GetRole( this.Band, StyleUtils.Role.CardArea, out	context.ResolutionOrder );

			// Resolve the appearance
			//
			this.Band.ResolveAppearance( ref appearance, ref context );
		}

		#endregion InitAppearance
		#endregion Protected Overridden Functions

		#endregion Overridden Functions

		#region Private Functions

		private void NotifyCalcManagerHelper( bool onlyIfFirstCardChanged )
		{
			UltraGridBand band = this.Band;
			UltraGridLayout layout = band != null ? band.Layout : null;

			if (layout == null)
				return;

			if (!onlyIfFirstCardChanged || firstVisibleRow != this.calcManager_lastFirstVisibleRow) 
			{
				this.calcManager_lastFirstVisibleRow = firstVisibleRow;

                ViewStyleBase.OnAfterRowListCreated_ProcessBand(band);
			}
		}

		#endregion Private Functions

		#region ScrollHandler

		/// <summary>
		/// Gets the handler for the Scroll event of the scrollbars.
		/// </summary>
		protected ScrollEventHandler ScrollHandler
		{
			get
			{
				if ( null == this.scrollHandler )
					this.scrollHandler = new ScrollEventHandler ( this.OnScroll );

				return this.scrollHandler;
			}
		}

		/// <summary>
		/// Gets the handler for the ValueChanged event of the scrollbars.
		/// </summary>
		protected EventHandler ScrollValueChangedHandler
		{
			get
			{
				if ( null == this.scrollValueChangedHandler )
					this.scrollValueChangedHandler = new EventHandler ( this.OnScrollValueChanged );

				return this.scrollValueChangedHandler;
			}
		}

		private void OnScrollValueChanged(object sender, EventArgs args)
		{
		}

		private void OnScroll(object sender, ScrollEventArgs args)
		{
			// exit edit mode 
			// 
			this.Band.Layout.ExitEditModeHelper( true, true  );

			if (sender == this.hScrollBarInfo)  
			{
                try
                {
                    // EndScroll carries no new position, so it only causes the children to be
                    // re-laid out.
                    if (args.Type != ScrollEventType.EndScroll)
                    {
                        // The scroll amount is the change in thumb position, counted in columns. A
                        // positive difference moves forward and a negative one moves back,
                        // starting from the current first card.
                        UltraGridRow newFirstVisibleRow = this.GetColumnRelativeToColumn(firstVisibleRow, args.NewValue - this.HScrollBarInfo.Value);

                        if (null != newFirstVisibleRow)
                        {
                            UltraGridRow oldFirstVisibleCard = this.Rows.FirstVisibleCard;

                            this.Rows.FirstVisibleCard = newFirstVisibleRow;
                            this.firstVisibleRow = newFirstVisibleRow;

                            // Band processing and the AfterCardsScroll event run only when the
                            // rows collection really took a different first card. Scrolling
                            // against either end therefore fires nothing.
                            if (oldFirstVisibleCard != this.Rows.FirstVisibleCard)
                            {
                                ViewStyleBase.OnAfterRowListCreated_ProcessBand(this.Band);

                                // Fire the event on the grid telling the user that the
                                // scrolling has occurred.
                                //
                                UltraGrid grid = this.Rows.Band.Layout.Grid as UltraGrid;
                                grid.FireEvent(GridEventIds.AfterCardsScroll, new AfterCardsScrollEventArgs(this.Rows));
                            }
                        }
                    }
                }
                catch
                {
                    return;
                }
			}

			// Every scroll, from either bar, dirties the children so the next paint lays out again
			// from the new first card or the new vertical offset.
			this.DirtyChildElements( );
		}

		#endregion ScrollHandler
	
		#region OnSubObjectPropChange

		/// <summary>
		/// Called when a property has changed on the rows collection associated with this element.
		/// </summary>
		/// <param name="propChangeInfo">Information about the property that has changed.</param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			this.DirtyChildElements( );
		}

		/// <summary>
		/// Gets the handler for the SubObjectPropChanged event of the rows collection.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

				return this.subObjectPropChangeHandler;
			}
		}

		#endregion OnSubObjectPropChange

		#region InitializeRow

		/// <summary>
		/// This method should be called in order for the element to be created with the
		/// proper context.
		/// </summary>
		/// <param name="row">The row whose rows collection the element displays.</param>
		protected internal void InitializeRow( UltraGridRow row )
		{
			// If the element is being reused for a different rows collection, detach
			// from the old one.
			//
			if ( null != this.PrimaryContext )
			{
				RowsCollection oldRows = (RowsCollection)this.PrimaryContext;
				if ( oldRows != row.ParentCollection )
				{
					oldRows.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.PrimaryContext = null;
				}
			}

			// If the collection's stored first card is now hidden, the area goes back to the first
			// visible row, but only when all the rows fit.
			UltraGridRow row_internalFirstVisibleRow = null != row ? row.ParentCollection.InternalFirstVisibleCard : null;
			if ( null != row_internalFirstVisibleRow && row_internalFirstVisibleRow.VisibleIndex < 0 )
			{
				if ( this.CanFitAllVisibleRows( row.ParentCollection ) )
					row.ParentCollection.FirstVisibleCard = row.ParentCollection.GetFirstVisibleRow();
				this.firstVisibleRow = row.ParentCollection.FirstVisibleCard;
			}
			else if ( null != row && this.CanFitAllVisibleRows( row.ParentCollection ) )
			{
				if ( this.CanFitAllVisibleRows( row.ParentCollection ) )
					row.ParentCollection.FirstVisibleCard = row.ParentCollection.GetFirstVisibleRow();
				this.firstVisibleRow = row.ParentCollection.FirstVisibleCard;
			}

			// Subscription happens only when the primary context is first set, so a handler is
			// never added twice to the same collection.
			if ( null == this.PrimaryContext )
			{
				this.PrimaryContext = row.ParentCollection;
				this.firstVisibleRow = row.ParentCollection.FirstVisibleCard;
				this.band = row.Band;

				// Subscribe to the SubObjectPropChanged event of the rows collection so we can invalidate
				// the card area if the FirstVisibleCard has changed.
				//
				row.ParentCollection.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			else if ( null != row && null != row.ParentCollection )
			{
				this.firstVisibleRow = row.ParentCollection.FirstVisibleCard;
			}
            
            // The row layout designer always shows the collection's first row.
            if (this.RowLayoutDesignerElement && row != null && row.ParentCollection != null && row.ParentCollection.Count > 0)
				this.firstVisibleRow = row.ParentCollection[0];
		}

		#endregion InitializeRow

		internal void RefreshFirstVisibleCard()
		{
			if( this.Rows == null )
				return;

			UltraGridRow row = this.Rows.FirstVisibleCard;
			if ( row != this.firstVisibleRow )
			{
				this.firstVisibleRow = row;
				this.DirtyChildElements();
			}
		}

		// Functions dealing with the horizontal and vertical scrollbars
		// to scroll the cards. 
		//
		#region Horizontal ScrollBar Related Functions and Variables

		internal void ResetHorizontalScrollBarMetricsAndValue( )
		{
			if ( this.RowLayoutDesignerElement )
				return;

            this.HScrollBarInfo.ScrollBarLook = this.Band != null ? this.Band.Layout.ScrollBarLook : null;

			// With the Compressed card style, take into account the number of cards
			// visible so the cursor can move to the last card.
			// 
			// ------------------------------------------------------------------
			if ( CardStyle.Compressed == this.Band.CardSettings.StyleResolved )
			{
				// If we are still scrolling then don't adjust the horizontal scroll
				// info as that would prevent for up/down cursor keys to move the cells
				// an entire card at a time.
				// 
				if ( ! this.currentlyScrolling )
				{
					// Calculate total visible cards as well as the scroll range and the
					// offset of the first visible card.
					// 
					int totalCardsInCardArea = this.TotalVisibleCards;
					int totalVisibleRows = this.Rows.VisibleRowCount;
					int firstCardHorzScrollOffset = 0;
					// For compressed cards the range and the first card's offset come from the
					// rows collection. This element only clamps the range and the offset into the
					// scrollbar's bounds.
					int calculatedRange = this.Rows.CalculateCardAreaScrollRange( 
						this.HeightAvailableForCards, this.FirstVisibleRowIndex, out firstCardHorzScrollOffset );

					this.HScrollBarInfo.Minimum = 0;
					this.HScrollBarInfo.SmallChange = 1;
					this.HScrollBarInfo.LargeChange = Math.Max( 1, this.TotalColsInCardArea );
                    // Maximum is capped at the last visible row index and never drops below
                    // Minimum. This holds even when the computed range is empty or there are no
                    // rows at all.
                    this.HScrollBarInfo.Maximum = Math.Max( this.HScrollBarInfo.Minimum, Math.Min( calculatedRange, totalVisibleRows - 1 ) );

					bool atBottom = false;
					bool atTop = false;

                    UltraGridRow firstVisibleRow = this.FirstVisibleRow;
                    int firstVisibleRowIndex = firstVisibleRow != null ? firstVisibleRow.VisibleIndex : -1;

					// A negative index means there is no usable first visible card. The area is
					// then treated as both at the top and at the bottom, which turns the bar off.
					if ( firstVisibleRowIndex < 0 )
						atTop = atBottom = true;
					else
					{
						if ( 0 == firstVisibleRowIndex )
							atTop = true;
						// The area counts as at the bottom when the cards on screen reach or pass
						// the last visible row.
						if ( firstVisibleRowIndex + totalCardsInCardArea >= totalVisibleRows)
							atBottom = true;

					}

					if ( atTop && atBottom )
					{
						this.HScrollBarInfo.Enabled = false;
					}
					else
					{
						this.HScrollBarInfo.Enabled = true;
						
						if ( atTop )
							this.HScrollBarInfo.Value = 0;
						else if ( atBottom )
							this.HScrollBarInfo.Value = this.HScrollBarInfo.Maximum - this.HScrollBarInfo.LargeChange + 1;
						else
						{
							// Prevent the value from going to the minimum.
							// 
							if ( firstCardHorzScrollOffset <= this.HScrollBarInfo.Minimum )
								firstCardHorzScrollOffset = 1 + this.HScrollBarInfo.Minimum;

							// Prevent the value from going above the maximum value.
							// 
							if ( firstCardHorzScrollOffset > this.HScrollBarInfo.Maximum )
								firstCardHorzScrollOffset = this.HScrollBarInfo.Maximum;

							this.HScrollBarInfo.Value = firstCardHorzScrollOffset;
						}
					}
				}
			}
			// ------------------------------------------------------------------
			else
			{
				this.HScrollBarInfo.SmallChange = 1;
				this.HScrollBarInfo.LargeChange = Math.Max( 1, this.TotalColsInCardArea );
				this.HScrollBarInfo.Minimum = 0;

				if ( this.Rows.VisibleRowCount < 1 || this.FirstVisibleRowIndex < 0 )
				{
					this.HScrollBarInfo.Maximum = 0;
					this.HScrollBarInfo.Value		= 0;
					this.HScrollBarInfo.Enabled = false;
						
					return;
				}
					
				if ( this.FixedHeight)
				{
					// Column count for fixed-height cards is a ceiling division of visible rows by
					// rows per column, minus one because Maximum is the last column index. With 7
					// visible rows and 3 rows per column this gives (7 + 2) / 3 - 1 = 2, so the
					// columns are 0, 1 and 2.
					this.HScrollBarInfo.Maximum = ( this.Rows.VisibleRowCount + this.TotalRowsInCardArea - 1 ) / 
						this.TotalRowsInCardArea - 1;

					int newFirstVisibleCardIndex = this.FirstVisibleRowIndex;

					// Don't automatically scroll cards into view if we are printing.
					//
                    if (!this.IsPrinting)
					{
						// Walks the first visible card back one whole column at a time until its
						// column index is no greater than the last value the thumb can reach
						// (Maximum + 1 - LargeChange). This stops empty space from showing after
						// the last column once the area has grown wider.
						while ( newFirstVisibleCardIndex > 0 && 
							newFirstVisibleCardIndex / this.TotalRowsInCardArea > this.HScrollBarInfo.Maximum + 1 - this.HScrollBarInfo.LargeChange
							)
						{
							// The step stays a multiple of the rows per column, so the first
							// visible card keeps sitting at the top of a column, and Math.Max
							// holds the index at zero or above.
							newFirstVisibleCardIndex = Math.Max( 0, newFirstVisibleCardIndex - this.TotalRowsInCardArea );
							this.firstVisibleRow = this.Rows.GetRowAtVisibleIndex(newFirstVisibleCardIndex);
						}
					}

					int totalRowsInCardArea = TotalRowsInCardArea;

					this.HScrollBarInfo.Value = newFirstVisibleCardIndex / totalRowsInCardArea;
						
					if ( newFirstVisibleCardIndex > 0 )
					{
						// Prevent the value from going below the minimum which results in column
						// header getting scrolled out of view.
						// 
						if ( this.HScrollBarInfo.Value <= this.HScrollBarInfo.Minimum )
						{
							// A card that is not the first one must never map to the minimum
							// value. If it did, the next layout pass would read the position as
							// "at the start" and scroll back to the first column. Raising the
							// value to Minimum + 1 keeps the position, and Maximum grows to at
							// least Minimum + 2 so the new value stays in range.
							int newValue = 1 + this.HScrollBarInfo.Minimum;
							this.HScrollBarInfo.Maximum = Math.Max( 1 + newValue, this.HScrollBarInfo.Maximum );
							this.HScrollBarInfo.Value   = newValue;
						}

						this.HScrollBarInfo.Enabled = true;
					}
					else
					{
						// The bar is disabled only when the thumb already spans the whole range,
						// that is, when every column fits in one page.
						if ( this.HScrollBarInfo.Minimum == this.HScrollBarInfo.Maximum + 1 - this.HScrollBarInfo.LargeChange )
						{
							this.HScrollBarInfo.Enabled = false;
						}
						else
						{
							this.HScrollBarInfo.Enabled = true;
						}
					}
				}
				else
				{
					// Store total visible cards in a variable to avoid multiple
					// calculations
					int totalCardsInCardArea = this.TotalVisibleCards;

					if (   this.FirstVisibleRowIndex == 0 &&
						totalCardsInCardArea == this.Rows.VisibleRowCount )
					{
						this.HScrollBarInfo.Enabled = false;
					}
					else
					{
						this.HScrollBarInfo.Enabled = true;

						// temp is the average number of cards per column on the current page, and
						// it is forced to at least 1 so that the divisions below cannot divide by
						// zero. With 10 cards over 3 columns, temp is 3, and 20 visible rows give
						// Maximum = (20 + 2) / 3 - 1 = 6.
						int temp = totalCardsInCardArea / this.TotalColsInCardArea;
						temp = Math.Max( 1, temp );
						this.HScrollBarInfo.Maximum = (this.Rows.VisibleRowCount + temp - 1) /temp - 1;
							
						bool atBottom = false;
						if ( this.FirstVisibleRow.VisibleIndex + totalCardsInCardArea >= Rows.VisibleRowCount )
							atBottom = true;

						if ( atBottom )
						{
							// At the end of the list, the value is put where the thumb's far edge
							// meets Maximum, so the bar shows the last page and not a position
							// worked out from an estimate.
							this.HScrollBarInfo.Value = this.HScrollBarInfo.Maximum - this.HScrollBarInfo.LargeChange + 1;
						}
						else
						{
							// Away from the end, the position is only an estimate for
							// variable-height cards, because the columns do not all hold the same
							// number of cards.
							this.HScrollBarInfo.Value = this.FirstVisibleRowIndex / temp;
						}

						// Prevent the value from going below the minimum which results in column
						// header getting scrolled out of view.
						// 
						if ( null != this.FirstVisibleRow && this.FirstVisibleRow.VisibleIndex > 0 && 
							this.HScrollBarInfo.Value <= this.HScrollBarInfo.Minimum )
						{
							// Same rule as in the fixed-height branch: a first visible card past
							// index 0 must not land on the minimum value, or the area would snap
							// back to the start.
							int newValue = 1 + this.HScrollBarInfo.Minimum;
							this.HScrollBarInfo.Maximum = Math.Max( 1 + newValue, this.HScrollBarInfo.Maximum );
							this.HScrollBarInfo.Value   = newValue;
						}
					}
				}
			}

			
			// If there is something to maintain then do so.
			//
			if ( this.scrollBarPositionToMaintain >= 0 && null != this.hScrollBarInfo )
			{
				int val = this.scrollBarPositionToMaintain;
				this.scrollBarPositionToMaintain = -1;
			
				if ( this.HScrollBarInfo.Minimum >= 0 && 0 < this.HScrollBarInfo.Maximum )
				{	
					// Reset the value to 0 first so the scroll is relative to the first card.
					// 
					this.HScrollBarInfo.Value = 0;

					this.OnScroll( this.HScrollBarInfo, 
						new ScrollEventArgs( ScrollEventType.ThumbPosition, val ) );

					// The metrics are recomputed because the replayed scroll changed the first
					// visible card.
					this.ResetHorizontalScrollBarMetricsAndValue( );
				}
			}
		}




		internal void ScrollCardIntoView( UltraGridRow rowToScroll, bool exitEditMode )
		{
			UltraGridRow currentFirstVisibleCard = this.firstVisibleRow;
			
			RowUIElementBase visibleRow = null;
			
			// count the # of cards visible
			int cardCount = 0;
			
			if ( this.Rows != rowToScroll.ParentCollection )
				return;

			CardAreaScrollRegionUIElement scrollRegion = this.GetDescendant( 
				typeof( CardAreaScrollRegionUIElement ) ) as CardAreaScrollRegionUIElement;

			if ( null == scrollRegion )
				return;
			
			// determine if the card is visible
			//
			for ( int i = 0; i < scrollRegion.ChildElements.Count; i++ )
			{
				if ( scrollRegion.ChildElements[i] is RowUIElementBase )
				{
					visibleRow = scrollRegion.ChildElements[i] as RowUIElementBase;
					
					// A card that is on screen but fully clipped still counts as hidden, so the
					// area scrolls to it.
					if ( visibleRow.Row == rowToScroll && !visibleRow.ClipRect.IsEmpty )
						return;

					cardCount++;
				}
			}

			// Need to exit edit mode before scrolling because the cell wants to be
			// scrolled into view otherwise.
			//
			if ( exitEditMode && null != this.Band.Layout.ActiveCell )
				this.Band.Layout.ExitEditModeHelper( true, true );

			UltraGridRow newFirstCardInTheColumn = this.GetFirstCardInColumnContainingRow( rowToScroll );

			if ( null == newFirstCardInTheColumn )
				return;
			
			// A target to the right of the current start is placed in the last column on screen.
			// Walking back TotalColsInCardArea - 1 columns gives the new first card, so the area
			// moves as little as it can.
			if ( cardCount > 1 && currentFirstVisibleCard.Index  < newFirstCardInTheColumn.Index )
			{
				// just get the first row again and if it's same as the targetrow
				// just scroll it. otherwise first row in second column
				//
				UltraGridRow newFirstRowInCurrentColumn = this.GetColumnRelativeToColumn( newFirstCardInTheColumn, -1 * ( this.TotalColsInCardArea - 1 ) );
				
				if ( null != newFirstRowInCurrentColumn )
					newFirstCardInTheColumn = newFirstRowInCurrentColumn;
			}

			this.Rows.FirstVisibleCard = newFirstCardInTheColumn;
			this.RefreshFirstVisibleCard();
		}

		/// <summary>
		/// scrolls the card area to the nested column count relative to the
		/// current first visible column count.
		/// </summary>
		/// <param name="columnsToScroll"> number of columns to scroll - can be negative which means to scroll backward</param>
		/// <returns>True if the card area was scrolled.</returns>
		internal bool ScrollCardArea( int columnsToScroll )
		{
			UltraGridRow newRow = this.GetColumnRelativeToColumn( firstVisibleRow, columnsToScroll );
			
			if ( null != newRow )
			{
				this.Rows.FirstVisibleCard = newRow;
				this.firstVisibleRow = newRow;
				this.DirtyChildElements(  );
				return true;
			}
			return false;
		}

		#endregion Horizontal ScrollBar Related Functions and Variables
		#region Vertical ScrollBar Related Functions and Variables

		private bool NeedsVerticalScrollbar ( int cardAreaHeight  )
		{
			int heightRequired = 0; 
			return this.NeedsVerticalScrollbar( cardAreaHeight, out heightRequired );
		}

		private bool NeedsVerticalScrollbar ( int cardAreaHeight, out int heightRequired )
		{
			heightRequired = 0;

			int totalCardsInCardArea = this.TotalRowsInCardArea;

			// Only if there is a single row of cards in the card area should we worry about having
			// a vertical scrollbar.
			// 
			if ( 1 != totalCardsInCardArea )
				return false;

			UltraGridBand band = this.Band;

			// Take into account cards with variable heights.
			// 
			if ( this.VariableHeight )
			{
				int firstVisibleRowIndex = this.FirstVisibleRowIndex;
				// For variable heights, only one card per column is checked, starting at the first
				// visible card. This is because there is just one row.
				int totalVisibleCards = this.TotalColsInCardArea;
				for ( int i = firstVisibleRowIndex; i < firstVisibleRowIndex + totalVisibleCards; i++ )
				{
					UltraGridRow row = this.Rows.GetRowAtVisibleIndex(i);

					if ( null != row )
						heightRequired = Math.Max( heightRequired, row.CardHeight );
				}

				heightRequired += band.CardAreaMarginsResolved;
			}
			else if ( this.Compressed )
			{
				int firstVisibleRowIndex = this.FirstVisibleRowIndex;
				int totalVisibleCards = this.TotalVisibleCards;
				for ( int i = firstVisibleRowIndex; i < firstVisibleRowIndex + totalVisibleCards; i++ )
				{
					UltraGridRow row = this.Rows.GetRowAtVisibleIndex(i);

					if ( null != row )
						heightRequired = Math.Max( heightRequired, row.CardHeight );
				}

				heightRequired += band.CardAreaMarginsResolved;
			}
			else
			{
				heightRequired = band.CardHeight + band.CardAreaMarginsResolved;
			}

			return heightRequired > cardAreaHeight;
		}



		private void ResetVerticalScrollBarMetricsAndValue( int cardAreaHeight, int cardHeight )
		{
			if ( this.RowLayoutDesignerElement ) return;

			UltraGridBand band = this.Band;

			// Scrolling is only needed for the part of the card that sticks out. For example, a
			// 400-high card with 20 of margins in a 300-high area needs 120 pixels of travel.
			int totalHeightRequired = cardHeight + band.CardAreaMarginsResolved;
			
			if ( totalHeightRequired <= cardAreaHeight )
				return;
			
            this.VScrollBarInfo.ScrollBarLook = this.Band != null ? this.Band.Layout.ScrollBarLook : null;

			this.VScrollBarInfo.Minimum = 0;

			// Only take away the card area height if we aren't printing.
			//
			if (!this.IsPrinting)
				totalHeightRequired -= cardAreaHeight;
			
			// this is an estimation of what percentate the value
			// should adjust by
			int adjustment = Math.Max( 1, (totalHeightRequired / 10) + 1);
			this.VScrollBarInfo.LargeChange = Math.Max( 1, adjustment * 5 );
			this.VScrollBarInfo.SmallChange = adjustment;

			// If the current value exceeds the maximum we need to adjust it to be within
			// the max value
			//
			if ( this.VScrollBarInfo.Value > totalHeightRequired )
				this.VScrollBarInfo.Value = totalHeightRequired;

			// the scrollbar being used for cards needs to be adjusted
			// compared to others.
			totalHeightRequired += this.VScrollBarInfo.LargeChange;

			this.VScrollBarInfo.Maximum = totalHeightRequired;
		}

		// Made this internal so the draw filter could call this to scroll the cards into view.
		internal bool OnMouseWheel( MouseEventArgs e )
		{
			// A positive wheel delta steps the bar back. Over the horizontal bar the wheel
			// moves columns; anywhere else in the area it moves the vertical offset.
			ScrollBarAction scrollAction = e.Delta > 0 ? ScrollBarAction.SmallDecrement : ScrollBarAction.SmallIncrement;

			Point point = new Point( e.X, e.Y );
			bool retVal = false;

			if ( null != this.hScrollBarInfo 
				&& this.hScrollBarInfo.EnabledResolved
				&& null != this.hScrollbarElement
			)
			{
				if ( this.hScrollbarElement.Rect.Contains( point ) )
				{
					this.HScrollBarInfo.PerformAction( scrollAction );
					retVal = true;
					return retVal;
				}
			}
			
			if ( null != this.vScrollbarElement )
			{
				// Scroll the cards whenever the wheel mouse is over the card area.
				//
				if ( this.Rect.Contains( point ) )
				{
					this.VScrollBarInfo.PerformAction( scrollAction );
					retVal = true;
				}
			}

			return retVal;
		}
		#endregion Vertical ScrollBar Related Functions and Variables

		private void InvalidateAfterCardAreaResize( )
		{
			RowColRegionIntersectionUIElement intersectElem = 
				this.GetAncestor(typeof(RowColRegionIntersectionUIElement)) as RowColRegionIntersectionUIElement;

			if ( null != intersectElem )
			{
				// Since the card area is going to get resized, the old row elements need to be destroyed.
				// 
				intersectElem.RowScrollRegion.SetDestroyVisibleRows();

				DataAreaUIElement dataArea = this.GetAncestor( typeof( DataAreaUIElement ) ) as DataAreaUIElement;

				if ( null != dataArea )
					dataArea.DirtyChildElements();
			}
		}
		
		private int NumberOfVariableHeightCardsDisplayableInColumns( int availableColumns )
		{
			int numberOfVariableHeightCardsDisplayable = 0;
			int columnsRemaining = availableColumns;
			UltraGridRow currentFirstRow = this.firstVisibleRow;

			while ( columnsRemaining > 0 && null != currentFirstRow ) 
			{
				bool rowFitsInColumn = true;
				int heightAvailable = this.HeightAvailableForCards;

				int totalCardsInColumn = 0;

				while (  rowFitsInColumn && null != currentFirstRow )
				{
					// here we get into a potential infinite loop
					// in the case where the row currently passed in is larger
					// than the height of the cardarea. for that reason we'll continue
					// looping only if at least 1 row fits in the column, period.
					//
					if ( currentFirstRow.CardHeight > heightAvailable && 1 <= totalCardsInColumn )
					{
						rowFitsInColumn = false;
						break;
					}
						
					totalCardsInColumn++;

					numberOfVariableHeightCardsDisplayable++;

					heightAvailable -= currentFirstRow.CardHeight + this.Band.CardSpacingVertical;

					if ( 1 > heightAvailable )
						rowFitsInColumn = false;
					
					currentFirstRow = this.Rows.GetRowAtVisibleIndexOffset( currentFirstRow, + 1 );
				}

				columnsRemaining--;
			}


			return numberOfVariableHeightCardsDisplayable;
		}
	}
}
