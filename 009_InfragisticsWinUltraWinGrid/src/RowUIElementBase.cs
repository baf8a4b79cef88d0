using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Shared;
using System.Windows.Automation.Provider;
using System.Windows.Automation;


namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The base class for the various row UIElements.
	/// </summary>
	public abstract class RowUIElementBase : AdjustableUIElement
	{
		bool hookedIntoNotifications = false;
		bool overlapTopBorder = false;
		internal Rectangle lastClipRect = new Rectangle();
        protected override IRawElementProviderFragment CreateUIAutomationProvider() {
            RowColRegionIntersectionUIElement rowColRegion = this.GetAncestor(typeof(RowColRegionIntersectionUIElement)) as RowColRegionIntersectionUIElement;
            // Without a row/column region intersection ancestor, no provider is created.
            return (rowColRegion != null)
                ? rowColRegion.GetRowUiaProviderStub(this.Row).Provider
                : null;
        }
        public override IRawElementProviderFragment UIAutomationProvider {
            get {
                return this.CreateUIAutomationProvider();
            }
        }
        public override bool IsUiaElement {
            get {
                return true;
            }
        }
        Rectangle clipSelfRect = Rectangle.Empty;
		bool inFirstCardAreaCol;
		bool inFirstCardAreaRow;
		bool inLastCardAreaCol;
        internal UltraGridRow contextRow;
		internal bool hasMergedCells = false;
        internal bool topBorderOverlappedWithHeaders = false;
		internal UIElementBorderStyle rowBorderStyle;

		internal bool isMouseOverSelectorOrCellArea = false;
        internal VisibleRow visibleRow;

		public RowUIElementBase(UIElement parent) : base( parent, true, false )
		{
		}

		/// <summary>
		/// The internal implementation for creating the CellUIElement descendent, called before the 
		/// PositionChildElements method is called.
		/// </summary>
		/// <returns></returns>
		protected abstract RowCellAreaUIElementBase CreateRowCellAreaUIElement(UIElementsCollection oldElems);

		/// <summary>
		/// The internal implementation for creating the RowSelectorUIElement method, called before 
		/// the PositionChildElements method is called.
		/// </summary>
		/// <returns></returns>
		protected abstract RowSelectorUIElementBase CreateRowSelectorUIElement(UIElementsCollection oldElems);

		/// <summary>
		/// The internal implementation for creating the PreRowAreaUIElement method, called before 
		/// the PositionChildElements method is called.
		/// </summary>
		/// <returns></returns>
		protected abstract PreRowAreaUIElement CreatePreRowAreaUIElement(UIElementsCollection oldElems);

		/// <summary>
		/// This method initializes the row associated with this row element
		/// </summary>
		protected internal void InitializeRow( UltraGridRow row )
		{
			// Any hooks to a previous row are removed before the new row is assigned, because
			// unhooking reads this.Row to find the events to detach from.
			this.UnhookRromRowNotifications();

			this.PrimaryContext = row;
			this.contextRow = row;

			this.clipSelfRect = Rectangle.Empty;

			// Only cards subscribe to row change and dispose notifications; other rows leave
			// hookedIntoNotifications false.
			if ( row.IsCard )
			{
				this.hookedIntoNotifications = true;
				row.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				row.SubObjectDisposed += this.RowDisposedHandler;
			}
		}

        protected internal void InitializeVisibleRow(VisibleRow visibleRow) {
            this.visibleRow = visibleRow;
        }

        /// <summary>
		/// This method checks to see if the mouse is currently within the bounds of the 
		/// row element
		/// </summary>
		private bool GetRowAreaUnderCursor( out RowArea rowArea, UltraGrid grid )
		{
			Point cursorPoint = grid.EditorContainerControl.PointToClient( Control.MousePosition );
			UIElement uiElement = this.ElementFromPoint( cursorPoint );

			// A point over the pre-row area, or over nothing, counts as outside the row and
			// reports GroupByRowArea.
			bool mouseInsideRowElement = 
				uiElement != null 
				&&
				uiElement.GetAncestor( typeof( PreRowAreaUIElement ) ) == null;

			if ( mouseInsideRowElement )
			{
				// The order matters, since a nested element may have several of these ancestors;
				// the row selector wins first, then the preview, then a cell, and otherwise the
				// cell area.
				if ( uiElement.GetAncestor( typeof( RowSelectorUIElementBase ) ) != null )				
					rowArea = RowArea.RowSelectorArea;
				
				else if ( uiElement.GetAncestor( typeof( RowAutoPreviewUIElement ) ) != null )				
					rowArea = RowArea.RowPreviewArea;
				
				else if ( uiElement.GetAncestor( typeof( CellUIElementBase ) ) != null )					
					rowArea = RowArea.Cell;
				
				else					
					rowArea = RowArea.CellArea;			
			
			}
			else
				rowArea = RowArea.GroupByRowArea;

			return mouseInsideRowElement;
		}
        
        /// <summary>
		/// This method handles the SubObjectPropChange event of the row ( only cards use these notifications ),
		/// it is used to invalidate cached info
		/// </summary>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			this.Row.InvalidateElem( this, true );
		}

		/// <summary>
		/// This method handles the SubObjectDisposed event of the row ( only cards use these notifications ),
		/// it is used to unhook from other notifications
		/// </summary>
		private void OnRowDisposed( SubObjectBase obj )
		{
			this.UnhookRromRowNotifications();
		}

		/// <summary>
		/// This property is used to create the event handler for the row's 
		/// SubObjectPropChanged event
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( this.subObjectPropChangeHandler == null )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;

		/// <summary>
		/// This property is used to create the event handler for the row's 
		/// SubObjectDisposed event
		/// </summary>
		protected SubObjectDisposedEventHandler RowDisposedHandler
		{
			get
			{
				if ( this.rowDisposedHandler == null )
					this.rowDisposedHandler = new SubObjectDisposedEventHandler( this.OnRowDisposed );

				return this.rowDisposedHandler;
			}
		}
		private SubObjectDisposedEventHandler rowDisposedHandler;

		/// <summary>
		/// This method unhooks from row notifications
		/// </summary>
		private void UnhookRromRowNotifications()
		{
			if ( this.hookedIntoNotifications )
			{
				// The flag is cleared before detaching, so repeated calls from dispose and
				// row-disposed notifications unhook at most once.
				this.hookedIntoNotifications = false;

				UltraGridRow row = this.Row;

				if ( row != null )
				{
					row.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					row.SubObjectDisposed -= this.RowDisposedHandler;
				}
			}
		}
        
        /// <summary>
        /// If the last item was a row, this row is returned; if it was a cell, the nearest cell is
        /// returned; for anything else, or when there is no RowCellAreaUIElement, the result is
        /// null.
        /// </summary>
        internal ISelectableItem GetItemNearestPoint(Point point, ISelectableItem lastItem) {
            if (lastItem is UltraGridRow)
                return this.Row;

            if (!(lastItem is UltraGridCell))
                return null;

            RowCellAreaUIElement rowCellAreaElement = this.GetDescendant(typeof(RowCellAreaUIElement)) as RowCellAreaUIElement;
            if (rowCellAreaElement == null)
                return null;

            CellUIElementBase cellElement, closestCellElement = null;
            int curDistance, closestDistance = 0;
            for (int i = 0; i < rowCellAreaElement.ChildElements.Count; i++) {
                cellElement = rowCellAreaElement.ChildElements[i] as CellUIElementBase;
                if (cellElement != null) {
                    Rectangle rect = cellElement.Rect;

                    //cell contains the point, it is by definition the closest item
                    if (rect.Contains(point))
                        return cellElement.Cell;

                    //otherwise, find the closest cell by its borders
                    curDistance = 0;

                    //find distance in x coordinates
                    if (point.X < rect.Left)
                        curDistance += rect.Left - point.X;
                    else if (point.X > rect.Right)
                        curDistance += point.X - rect.Right;

                    //find distance in y coordinates
                    if (point.Y < rect.Top)
                        curDistance += rect.Top - point.Y;
                    else if (point.Y > rect.Bottom)
                        curDistance += point.Y - rect.Bottom;

                    if (closestCellElement == null || curDistance < closestDistance) {
                        closestCellElement = cellElement;
                        closestDistance = curDistance;
                    }
                }
            }

            if (closestCellElement != null)
                return closestCellElement.Cell;
            else
                return null;
        }

		/// <summary>
		/// The method to use for initializing the OverlapTopBorder flag
		/// </summary>
		internal void InitializeOverlapTopBorder( bool overlapTopBorder )
		{
			this.overlapTopBorder = overlapTopBorder;
			this.topBorderOverlappedWithHeaders = false;
		}

		/// <summary>
		/// OverlapTopBorder property
		/// </summary>
		internal bool OverlapTopBorder
		{
			get
			{
				return this.overlapTopBorder;
			}
		}

		/// <summary>
		/// The method to use for initializing the TopBorderOverlappedWithHeaders flag
		/// </summary>
		internal void InitializeTopBorderOverlappedWithHeaders( bool topBorderOverlappedWithHeaders )
		{
			this.topBorderOverlappedWithHeaders = topBorderOverlappedWithHeaders;
		}
      
		internal bool InFirstCardAreaCol 
		{
			get { return this.inFirstCardAreaCol; }
			set { this.inFirstCardAreaCol = value; }
		}

		internal bool InFirstCardAreaRow 
		{
			get { return this.inFirstCardAreaRow; }
			set { this.inFirstCardAreaRow = value; }
		}

		internal bool InLastCardAreaCol 
		{
			get { return this.inLastCardAreaCol; }
			set { this.inLastCardAreaCol = value; }
		}

		/// <summary>
		/// True means the selector should share its top border with the element above. A header row
		/// merges only for the SeparateElement and ExtendFirstColumn header styles.
		/// </summary>
		private bool MergeRowSelectorTop 
		{
			get 
			{
				UltraGridRow row = this.Row;
				System.Diagnostics.Debug.Assert( row != null, "No row !" );

				bool mergeRowSelectorTop = true;

                UltraGridRow parentRow = row.ParentRow;

                VisibleRow thisRow = this.VisibleRow;
                if (thisRow != null && thisRow.HasHeader) {
                    UltraGridBand band = row.Band;

                    if (band != null) {
                        switch (band.RowSelectorHeaderStyleResolved) {
                            case RowSelectorHeaderStyle.SeparateElement:
                            case RowSelectorHeaderStyle.ExtendFirstColumn:
                                break;
                            case RowSelectorHeaderStyle.None:
                            case RowSelectorHeaderStyle.ColumnChooserButton:
                            case RowSelectorHeaderStyle.ColumnChooserButtonFixedSize:
                            case RowSelectorHeaderStyle.Default:
                            default:
                                mergeRowSelectorTop = false;
                                break;
                        }
                    }
				}

                else if (parentRow is UltraGridGroupByRow) {
                    if (thisRow != null && thisRow.ParentVisibleRow != null)
						mergeRowSelectorTop = false;
				}
				else
				{
                    RowScrollRegion rsr = (RowScrollRegion)this.GetContext(typeof(RowScrollRegion), true);
                    if ( rsr != null )
					{
						VisibleRowsCollection rows = rsr.VisibleRows;

						VisibleRow prevRow = null;
                        // Scans the visible rows to find this row's predecessor. Spacing before
                        // this row or after the previous one leaves a gap, so there is no border
                        // to share.
                        for ( int i = 0; i < rows.Count; i++ ) {
							VisibleRow vrow = rows[i];

							if ( vrow.Row == row)
							{
                                if (row.RowSpacingBeforeResolved > 0 ||
                                    (prevRow != null && prevRow.Row.RowSpacingAfterResolved > 0)) {
                                    mergeRowSelectorTop = false;
							        break;		
								}

								// The check should only be done for child rows.
								//
                                if (prevRow != null && prevRow.Band != row.Band &&
                                    vrow.Tier > 0 && !vrow.HasHeader && row.Layout.ViewStyleImpl.HasMultiRowTiers) {
									mergeRowSelectorTop = false;
							        break;		
								}

								break;
							}

							prevRow = vrow;
						}
					}
				}

				return mergeRowSelectorTop;
			}
		}

		/// <summary>
		/// Returns the row element's Row.
		/// </summary>
		internal UltraGridRow Row
		{
			get
			{
				return this.contextRow;
			}
		}

        internal VisibleRow VisibleRow
        {
            get
            {
                return this.visibleRow;
            }
        }

		/// <summary>
		/// Caches the resolved border style of the row
		/// </summary>
		internal void InitCachedInfo( UltraGridRow row )
		{
			this.rowBorderStyle = row.BorderStyleResolved;
		}

		/// <summary>
		/// Invalidates the element on this row element if it's hot tracked
		/// </summary>
		internal bool InvalidateIfHotTracked() 
		{
			if ( this.isMouseOverSelectorOrCellArea ) 
			{
				RowCellAreaUIElementBase.OnMouseEnterLeaveHelper( this, this.isMouseOverSelectorOrCellArea );
				UIElement rcaElement = this.GetDescendant( typeof( RowCellAreaUIElementBase ) );
				if ( null != rcaElement && rcaElement.HasChildElements ) 
				{
					foreach ( UIElement childElement in rcaElement.ChildElements ) 
					{
						CellUIElementBase cellElement = childElement as CellUIElementBase;
						if ( null != cellElement && cellElement.InvalidateIfHotTracked() )
							break;
					}
				}
				return true;
			}
			return false;
		}

		internal Rectangle GetResolvedClipSelfRect()
		{
			Rectangle clipSelfRect = this.ClipRect;

			// A non-empty ClipSelfRect narrows the drawing clip to the merged-cell clip; an empty
			// one leaves ClipRect as it is.
			Rectangle clipRectDueToMergedCells = this.ClipSelfRect;
			if ( ! clipRectDueToMergedCells.IsEmpty )
				clipSelfRect = Rectangle.Intersect( clipSelfRect, clipRectDueToMergedCells );
			return clipSelfRect;
		}

		public override void Offset( int deltaX, int deltaY, bool recursive )
		{
			// The clip-self rect is in control coordinates, so it has to move with the element; an
			// empty one marks "no clipping" and is left alone.
			if ( !this.clipSelfRect.IsEmpty )
				this.clipSelfRect.Offset( deltaX, deltaY );

			base.Offset( deltaX, deltaY, recursive );
		}

		/// <summary>
		/// This method allows the element to perform any clean-up necessary 
		/// when it is removed from the cached element list
		/// </summary>
		protected override void OnDispose()
		{
			// unhook from the row notifications just in case
			//
			this.UnhookRromRowNotifications();

			base.OnDispose();
		}

		/// <summary>
		/// Gets the context of the specified type. 
		/// </summary>
		/// <param name="type">The type of object that is expected.</param>
		/// <param name="checkParentElementContexts">An optional boolean value that indicates whether the ancestors should be checked</param>
		/// <returns>The context of the specified type or null if the type was not found.</returns>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			// RowUIElementBase objects can support the RowsCollection,
			// UltraGridBand and VisibleRow contexts
			//
			if ( typeof( RowsCollection ) == type && null != this.Row )
				return this.Row.ParentCollection;
            if (typeof(UltraGridBand) == type && null != this.Row && null != this.Row.Band)
                return this.Row.Band;

            if (typeof (VisibleRow) == type && null != VisibleRow)
                return VisibleRow;

            return base.GetContext( type, checkParentElementContexts );
		}

		private bool RowLayoutDesignerElement
		{
			get
			{
				DataAreaUIElement dataAreaElem = (DataAreaUIElement)this.GetAncestor( typeof( DataAreaUIElement ) );
				return null != dataAreaElem && dataAreaElem.RowLayoutDesignerElement;
			}
		}

		/// <summary>
		/// This implementation of the ContinueDescendentSearch method returns false if 
		/// the context contains the UltraGridLayout object that the context passed in was
		/// is not contained in.
		/// Since we the GetDescendent method allows you to abort the
		/// search by returning false from this method we can optimize the search by
		/// aborting the search when this element is in the same grid as one of the
		/// contexts passed in since all remaining child elements will be from the same
		/// grid.
		/// </summary>
		/// <param name="type">The type of UI element being searched for</param>
		/// <param name="contexts">The contexts being sought</param>
		/// <returns>True if the search should be continued, false otherwise</returns>
		protected override bool ContinueDescendantSearch ( 
			System.Type type, 
			object[] contexts )
		{
			if ( null != contexts )
			{
                UltraGridRow thisRow = this.Row;
				
				for( int i=0; i < contexts.Length; i++ )
				{
					object context = contexts[i];
					if ( null != context )
					{
                        // A row or cell context decides the search outright: continue only inside
                        // its own row.
                        if (context is UltraGridRow)
                            return context == thisRow;

						UltraGridCell cell = context as UltraGridCell;
						if ( null != cell ) 
							return cell.Row == thisRow;

						// Column headers can be found under a row only when the band uses row
						// layout and the headers are not in a separate layout area.
						if ( context is HeaderBase && ! ( context is GroupHeader ) && null != thisRow )
						{
							// If the row has a layout then after the headers if in column header area,
							// it's okay to proceed and find the row. For this just use the same check
							// that we use to determine if the column headers can be in row layout area or not.
							//
							if ( ! thisRow.Band.UseRowLayoutResolved || thisRow.Band.AreColumnHeadersInSeparateLayoutArea )
								return false;
						}

						// Also when we come across a merged cell then stop the search.
						//
						if ( context is MergedCell )
							return false;
					}
				}
			}

			return true;
		}
       
		/// <summary>
		/// Positions the child elements of this element (cell and row selector).
		/// </summary>
		protected override void PositionChildElements()
		{
            UltraGridRow thisRow = this.Row;

            UltraGridBand thisBand = thisRow.BandInternal;

            this.InitCachedInfo(thisRow);

            if (thisRow.IsCard) {
                // Positioning of cards is done by a separate method
                this.PositionChildElementsForCardArea();
			}
			else
			{
                int preRowAreaWidth = thisRow.PreRowAreaExtentResolved;
                int rowSelectorWidth = thisRow.RowSelectorExtentResolved;
				Rectangle rowRect = this.Rect; 

				// The old children are held aside and the collection is cleared, so the Create
				// methods can reuse matching elements from oldElems; whatever is not reused is
				// disposed at the end.
				UIElementsCollection oldElems = this.ChildElements;

				// manually reset child element collection so the redo will work correctly
				// without forcing a delete and recreate of the existing child element
				// collection
				this.childElementsCollection = null;
				
				Rectangle rect = new Rectangle();

				if ( !this.RowLayoutDesignerElement )
				{
					// create the pre-row area element if the band allows for it
					//
					if ( preRowAreaWidth > 0 )
					{
						// Clone the row rect and set it's width to the preRowArea width
						//
						rect = rowRect;
						rect.Width = preRowAreaWidth;

						// subtract the pre-row area width from the overall row rect
						// and then offset that by pre-row area width so it represents the row
						// selector UIElement area
						//
						rowRect.Width -= preRowAreaWidth;
						rowRect.Offset( preRowAreaWidth, 0 );
					
						// Only add the pre row element if the row rect and the parent's rect intersect.
						//
						if ( rect.IntersectsWith( this.Parent.Rect ) )
						{
							PreRowAreaUIElement preRowArea = this.CreatePreRowAreaUIElement( oldElems );
							preRowArea.Rect = rect;
							this.ChildElements.Add( preRowArea );
						}
					}
				}

				// create the row selector element if the band allows for it
				//
				if ( rowSelectorWidth > 0 )
				{
					// Clone the row rect and set it's width to the rowSelector width
					//
					rect = rowRect;
					rect.Width = rowSelectorWidth;

					// subtract the row selector width from the overall row rect
					// and then offset that by row selector width so it represents the row
					// cell area UIElement area
					//
					rowRect.Width -= rowSelectorWidth;
					rowRect.Offset( rowSelectorWidth, 0 );

                    // When adjacent borders can merge, the cell area starts one pixel left and
                    // grows one pixel wider so its left border lands on the row selector's right
                    // border instead of drawing a second line beside it.
                    bool mergeRows = thisBand.Layout.CanMergeAdjacentBorders(this.rowBorderStyle);
                    
                    // Adjust the rowRect so the borders of the RowSelectorUIElementBase align with the borders
					//
					if ( mergeRows )
					{
						// Move the rowRect over by one
						rowRect.X--;
						// Increase Width by 1 since we move to the X-cord.
						rowRect.Width++;
					}

					// With an overlapped top border the row selector gives up its top pixel, so
					// the line above is drawn once rather than twice.
					if ( this.overlapTopBorder )
					{
						rect.Y++;
						rect.Height--;
					}
        
					// Only add the row selector element if its rect and the parent's rect intersect.
					//
					if ( rect.IntersectsWith( this.Parent.Rect ) )
					{
						RowSelectorUIElementBase rowSelectorElement = this.CreateRowSelectorUIElement( oldElems );

						// need to adjust the rect of the rowSelectorElement when its borders
						// can be merged with the adjacent borders
						//
                        if (thisBand.Layout.CanMergeAdjacentBorders(thisBand.BorderStyleRowSelectorResolved)) {
                            // Layout.IsDisplayLayout returns true only if the class is not being used for print or
                            // for zoom preview.
                            //
                            if (thisRow.BandInternal.GetOrigin(BandOrigin.RowSelector) == 0 && thisBand.Layout.IsDisplayLayout) {
                                rect.X--;

                                rect.Width++;
                            }

							// The MergeRowSelectorTop property checks to see if the selector needs to be
							// merged with the previous rows selector (stop it from doubling the borders).
							//
							if ( this.MergeRowSelectorTop )
							{
								// Move the rect up to merge the borders right above this one
								rect.Y--;
								// Increment by 1 since we are moving the rect up.
								rect.Height++;
							}
                        }

						rowSelectorElement.Rect = rect;
						this.ChildElements.Add( rowSelectorElement );
					}
				}
				
				// create the cell area element and position it to the right of the
				// row selector element
				//
				// Only add the cell area element if the row rect and the parent's rect intersect.
				//
				if ( rowRect.IntersectsWith( this.Parent.Rect ) )
				{
					// The row rectangle is determined above.
					RowCellAreaUIElementBase rowCellAreaElement = this.CreateRowCellAreaUIElement( oldElems );
					rowCellAreaElement.Rect = rowRect;
					this.ChildElements.Add( rowCellAreaElement );
				}

				// dispose unused elements in the old collection if there are any
				//
				if ( null != oldElems )
					oldElems.DisposeElements( );
			}
            
			// Both row and card layouts reach this call, so the tooltip is refreshed after each
			// positioning pass.
			GridUtils.SetupElementToolTip( this, thisRow.ToolTipText, false );            
		}
		/// <summary>
		/// position the card caption and cell area elements
		/// </summary>
		private void PositionChildElementsForCardArea()
		{
            UltraGridRow thisRow = this.Row;

			Rectangle rowRect;

			// clone the child elements collection
			//
			UIElementsCollection oldElems = this.ChildElements;

			// manually reset child element collection so the redo will work correctly
			// without forcing a delete and recreate of the existing child element
			// collection
			this.childElementsCollection = null;

			// Keep track of how much we have shifted the positions
			// of each child element as we add them
			int yDelta = 0;

			if ( thisRow.Band.CardSettings.ShowCaption ) 
			{
				CardCaptionUIElement caption = (CardCaptionUIElement)Infragistics.Win.UIElement.ExtractExistingElement( oldElems, typeof( CardCaptionUIElement ), true );
				if ( caption == null )
					caption = new CardCaptionUIElement( this );

				rowRect = this.RectInsideBorders;
                rowRect.Height = thisRow.Band.CardCaptionHeight;

				// we may have to adjust the caption position for merged cell borders
				//
                if (this.rowBorderStyle == UIElementBorderStyle.None) {
                    rowRect.Inflate(-thisRow.Band.CellSpacingResolved, 0);
                }
               

                caption.Rect = rowRect;
				
                // add the card caption element
				//
                this.ChildElements.Add(caption);

                yDelta = rowRect.Height;
			}
            
			// A compressed card shows only its caption; labels and cells are skipped, and any old
			// label or cell elements are then disposed below.
			if ( !thisRow.IsCardCompressed )
			{
				// determine whether to show the label area
				//
				bool showLabelArea = ( !thisRow.Band.UseRowLayoutResolved &&
                    thisRow.Band.CardSettings.StyleResolved != CardStyle.MergedLabels );

                // When labels are hidden the width is -1, and it is then used only under
                // showLabelArea, so the cell area is not shifted.
                int cardLabelWidth = showLabelArea
                    ? thisRow.Band.CardLabelWidthResolved : -1;

				// create the label area element 
				//
				if ( showLabelArea && cardLabelWidth > 0 )
				{
					CardLabelAreaUIElement labelArea = (CardLabelAreaUIElement)Infragistics.Win.UIElement.ExtractExistingElement( oldElems, typeof( CardLabelAreaUIElement ), true );
					if ( labelArea == null )
						labelArea = new CardLabelAreaUIElement( this );
											
					labelArea.InFirstCardAreaRow = this.InFirstCardAreaRow;

					// set its rect
					//
					rowRect = this.RectInsideBorders;
					rowRect.Y += yDelta;
					rowRect.Height -= yDelta;
					rowRect.Width = cardLabelWidth;

					// we may have to adjust the label area position for merged cell borders
					//
					if (this.rowBorderStyle== UIElementBorderStyle.None)
					{
                        rowRect.X += thisRow.Band.CellSpacingResolved;
                        rowRect.Width -= thisRow.Band.CellSpacingResolved;
					}

					// add the label
					//
					labelArea.Rect = rowRect;
					this.ChildElements.Add ( labelArea );					
				}

				// create the cell area element
				//
				RowCellAreaUIElementBase cellArea = this.CreateRowCellAreaUIElement(oldElems);

				// set its rect
				//
				cellArea.InFirstCardAreaRow = this.InFirstCardAreaRow;
				cellArea.InLastCardAreaCol = this.InLastCardAreaCol;

				rowRect = this.RectInsideBorders;
				rowRect.Y += yDelta;
				rowRect.Height -= yDelta;
                
				// The cell area is shifted by the label width whenever labels are shown, even if
				// that width is zero or less and no label element was added.
				if ( showLabelArea )
				{
					rowRect.X += cardLabelWidth;
					rowRect.Width = rowRect.Width - cardLabelWidth;
				}

                cellArea.Rect = rowRect;
                
				// add the cell area
				//
				this.ChildElements.Add( cellArea );
			}

            // dispose unused elements in the old collection if there are any
            //
            if ( null != oldElems )
                oldElems.DisposeElements( );
		}

		#region Drawing methods

		/// <summary>
		/// This method is overridden and no-op'd since row elements are purely containers 
		/// and do not need the backgound color drawn.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// row elements are purely containers...
		}

		/// <summary>
		/// This method is overridden and no-op'd since row elements are purely containers 
		/// and do not need their image background drawn.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			// row elements are purely containers...
		}

		#endregion Drawing methods

		/// <summary>
		/// Determines the border style of the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			// Only cards draw their own border and clip their children; other rows leave that to
			// their child elements.
			get{ return this.Row.IsCard ? this.rowBorderStyle : UIElementBorderStyle.None; }
		}

		/// <summary>
		/// Indicates which sides of the element could have borders.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{ 
				return this.Row.IsCard ? System.Windows.Forms.Border3DSide.All : 0;
			}
		}

		/// <summary>
		/// A property that can be overriden to control whether the clipchildren window style is in effect when the
		/// control is drawn.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
                return this.Row.IsCard;
			}
		}

		/// <summary>
		/// A property that can be overriden to control whether the clip self workaround is in effect.  This
		/// workaround is implemented by calling Graphics.SetClip() within the appropriate UIElement's
		/// PositionChildElements method before adding any child elements.
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				// An empty clipSelfRect means no self-clipping; InitializeRow resets it to empty
				// for each new row.
				return ! this.clipSelfRect.IsEmpty;
			}
		}

		public override Region Region
		{
			get
			{
				if (this.clipSelfRect.IsEmpty)
					return base.Region;
				else
					return new Region( this.clipSelfRect );
			}
		}

		/// <summary>
		/// Returns the region of the UIElement that needs to be drawn given an invalid rectangle that starts
		/// within this UIElement.
		/// </summary>
		/// <param name="invalidRect">The area that needs to be redrawn, must be in control coordinates</param>
		/// <param name="rightToLeftOffset">Right to left offset for the control</param>
		/// <param name="zoomFactor">Zoom factor for the control</param>
		/// <returns>The region within this UIElement that needs to be redrawn</returns>
		protected override Rectangle IntersectInvalidRect( Rectangle invalidRect, int rightToLeftOffset, float zoomFactor )
		{
			if ( this.clipSelfRect.IsEmpty )
				return base.IntersectInvalidRect( invalidRect, rightToLeftOffset, zoomFactor );

			Rectangle rect = this.clipSelfRect;

			if ( this.RightToLeftResolved )
				Infragistics.Win.UIElementDrawParams.MirrorRect( base.rectValue, ref rect, false );

			rect.Offset( rightToLeftOffset, 0 );

			// The returned rectangle is the zoom-adjusted, mirrored and offset clipSelfRect
			// clipped to the invalid rect.
			return Rectangle.Intersect(
				Infragistics.Win.Utilities.GetRectangleForZoomFactor( rect, zoomFactor, false ),
				invalidRect );
		}

		internal void InternalSetClipSelfRegion( Rectangle clipSelfRect )
		{
			this.clipSelfRect = clipSelfRect;
		}
		
		internal System.Drawing.Rectangle ClipSelfRect
		{
			get
			{
				return this.clipSelfRect;
			}
		}
       

		#region Card render / position methods

		/// <summary>
		/// This method is called when the user completes a card sizing operation (i.e.
		/// dragging the right border of the card to adust the card width.
		/// </summary>
		/// <param name="delta">The offset the adjustment represents</param>
		public override void ApplyAdjustment( Point delta )
		{
            // Set the card settings width property from the current width
            // and the offset of the adjustment.
            //
            this.Row.Band.CardSettings.Width = this.Rect.Width + delta.X;

			( (UIElement)this.ControlElement ).DirtyChildElements( );
		}

		/// <summary>
		/// This method fills in a structure that contains the min/max fixup amounts for this
		/// adjustable UIElement as well as defining a rect that can be used to provide visual
		/// feedback to the user about the current max allowed offset.  For example, in the ultragrid
		/// the right most column header is resized the adjustment rect is the right border of the
		/// last column header.
		/// </summary>
		/// <param name="point">A control relative point guaranteed to be within this UIElement's rect.</param>
		/// <param name="range"></param>
		public override void GetAdjustmentRange( Point point, out UIElementAdjustmentRangeParams range )
		{
			range = new UIElementAdjustmentRangeParams();

			if ( this.SupportsLeftRightAdjustmentsFromPoint( point ) )
			{
				// we can resize right up to the minimum size
				range.maxDeltaLeft = - ( this.Rect.Width - 20 );
				
				// If we're in a row col region intersection then calculate the maximum based on its rect.
				// Otherwise base it on the parent element.
				RowColRegionIntersectionUIElement rowColRegionElement = this.GetAncestor( typeof( RowColRegionIntersectionUIElement ) ) as RowColRegionIntersectionUIElement;
				// The right limit is the distance to the edge of the row/column region
				// intersection, or of the parent when there is none.
				if ( null != rowColRegionElement )
					range.maxDeltaRight = rowColRegionElement.Rect.Right - this.Rect.Right;
				else
					range.maxDeltaRight = this.Parent.Rect.Right - this.Rect.Right;

				//  bar height
				range.leftRightAdjustmentBar.Height = this.Parent.Rect.Height;

				// No horizontal width for the sizing feedback
				range.leftRightAdjustmentBar.Width = 0;
				// The feedback bar has zero width at the card's right edge and spans the parent's
				// height, starting one pixel below the parent's top.
				range.leftRightAdjustmentBar.Offset( this.Rect.Right, this.Parent.Rect.Top + 1 );
			}
		}

		/// <summary>
		/// This method is called at the beginning of the adjustment operation.
		/// </summary>
		/// <param name="isUpDownAdjustment"></param>
		/// <param name="initialUpDownAdjustmentPointInBottomBorder"></param>
		/// <param name="isLeftRightAdjustment"></param>
		/// <param name="initialLeftRightAdjustmentPointInRightBorder"></param>
		protected override void OnElementAdjustmentStart( bool isUpDownAdjustment, bool initialUpDownAdjustmentPointInBottomBorder, bool isLeftRightAdjustment, bool initialLeftRightAdjustmentPointInRightBorder )
		{
            // Edit mode is left before resizing, because the cards are positioned again when the
            // resize is applied.
            this.Row.Band.Layout.ExitEditModeHelper(true, true);
		}

		/// <summary>
		/// When cards are enabled, cards support left-right adjustments from their right borders, therefore
		/// to resize a card you grab the card's right border not the column header.
		/// </summary>
		protected override bool SupportsLeftRightAdjustmentsFromRightBorder
		{
			get
			{
                // Cards in row layout never resize from their right border.
                if (null != this.Row && this.Row.Band.UseRowLayoutResolved)
					return false;
                if ( this.Row.Band.CardView &&
                    this.Row.Band.CardSettings.AllowSizing &&
                    !this.Row.Band.CardSettings.AutoFit )
					return true;

				return false;
			}
		}
		#endregion Card render / position methods

		/// <summary>
		/// Returns/Sets whether this element is accessible
		/// </summary>
		public override bool IsAccessibleElement 
		{
			get
			{
                RowColRegionIntersectionUIElement rowColRegionElement = this.GetAncestor(typeof(RowColRegionIntersectionUIElement)) as RowColRegionIntersectionUIElement;
                // Only rows in the active row and column scroll regions are exposed as accessible,
                // so each row is reported once.
                return null != rowColRegionElement &&
                    rowColRegionElement.RowScrollRegion == this.Row.Layout.ActiveRowScrollRegion &&
                    rowColRegionElement.ColScrollRegion == this.Row.Layout.ActiveColScrollRegion;
			}
		}

		/// <summary>
		/// Returns the instance of the accessiblity object used for accessibility
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{ 
				return this.Row.AccessibilityObject; }
		}

		/// <summary>
		/// Used to handle the double click action.
		/// </summary>
		/// <param name="adjustableArea">
		/// Indicates if the message was on an adjustable area (such as a border)</param>
		protected internal override void OnDoubleClick(bool adjustableArea)
		{
			if ( null != this.Row && null != this.Row.Band && null != this.Row.Band.Layout )
			{
				UltraGrid grid = this.Row.Band.Layout.Grid as UltraGrid;
				// The cursor is converted through the editor container's client coordinates, which
				// needs its window handle.
				if ( null != grid && grid.EditorContainerControl.IsHandleCreated )
				{
					RowArea rowArea;
					// The DoubleClickRow event fires only when the cursor is inside the row and
					// not over the pre-row area; the edit template check below runs either way.
					if ( this.GetRowAreaUnderCursor( out rowArea, grid ) )
					{
						grid.FireEvent( GridEventIds.DoubleClickRow, 
							new DoubleClickRowEventArgs( this.Row, rowArea ) );
					}

					RowEditTemplateUIType editTemplateUIType = this.Row.Band.RowEditTemplateUITypeResolved;
					if ( 0 != ( RowEditTemplateUIType.OnDoubleClickRow & editTemplateUIType ) )
						this.Row.ShowEditTemplate( true, TemplateDisplaySource.OnRowDoubleClick );
				}
			}

			base.OnDoubleClick ( adjustableArea );
		}

		/// <summary>
		/// Returns the role used for application styling of the row.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole( this.Row.BandInternal, StyleUtils.Role.Row );
			}
		}
	}
}
