using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

using Infragistics.Win;
using Infragistics.Shared; 


namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Private Class to handle dragging columns.
	/// </summary>
	internal class DragStrategyColumn : DragStrategy
	{         
        private bool isDraggingGroupByButton;

		internal DragStrategyColumn( UltraGridBand band, UltraGrid grid, bool isDraggingGroupByButton ) : base ( band, grid )
		{
            this.isDraggingGroupByButton = isDraggingGroupByButton;
        }

		internal DragStrategyColumn( UltraGridBand band, UltraGrid grid ) : base ( band, grid )
		{
			
		}     

        internal bool IsDraggingGroupByButton { get { return this.isDraggingGroupByButton; } }

		internal override bool BeginDrag( HeaderBase header )
		{
			bool returnValue = true;

			AllowColMoving acm = this.band.AllowColMovingResolved;

			// Design mode lets columns move even when moving is NotAllowed.
			if ( AllowColMoving.NotAllowed == acm &&
				!this.band.Layout.Grid.DesignMode )
			{
				returnValue = false;
			}
			else if ( AllowColMoving.WithinGroup == acm )
			{
				this.CreateDragItemsList(header);

				// WithinGroup refuses a selection spread over more than one group and empties the
				// list.
				if (!DragStrategyColumn.AreAllColsInSameGroup( this.dragItems ))
                {
                    returnValue = false;
                    this.dragItems.Clear();
                }
            }	
			else
			{
				this.CreateDragItemsList( header );
			}

			// The ColumnHeader.IsLocationValid method determines whether the point is within
			// the group by box rect depending on whether the dragged column header allows
			// grouping, so return false here when it doesn't.
			//
			if ( header is ColumnHeader )
			{
				DefaultableBoolean allowGroupByResolved = ( (ColumnHeader)header ).Column.AllowGroupByResolved;

				// A group-by button whose column cannot group is never dragged.
				if ( this.IsDraggingGroupByButton && DefaultableBoolean.True != allowGroupByResolved )
					return false;

				// For a groupable column dragged alone, or as a group-by button, the drag list is
				// rebuilt and the drag is allowed even after the earlier refusals above.
				if ( DefaultableBoolean.True == allowGroupByResolved && 
					( this.IsDraggingGroupByButton || this.grid.Selected.Columns.Count <= 1 ) )
				{
					this.CreateDragItemsList( header );
					returnValue = true;
				}
			}

			// Set the csr needed by DropHelper and Drop.
			//
			Point mouseLoc = this.grid.EditorContainerControl.PointToClient( Cursor.Position );
			ColScrollRegionsCollection csrColl = this.grid.DisplayLayout.GetColScrollRegions(false);
			// The region under the cursor at drag start is recorded. DropHelper compares against
			// it through sameCSR.
			this.csr = csrColl.GetRegionFromOrigin( mouseLoc.X );
			this.sameCSR = true;

			return returnValue;
		}

        // Handles the case where there is no element representing the band label in
        // the group-by box.
        //
        private bool GetFirstLastButtonWithBand( UltraGridBand band, GroupByBoxUIElement groupByBoxElem, 
            out UIElement firstElem, out UIElement lastElem )
        {
            UIElement buttonFirst = GetButtonWithBandHelper( typeof( GroupByButtonUIElement ), band, groupByBoxElem, false );
            UIElement buttonLast = GetButtonWithBandHelper( typeof( GroupByButtonUIElement ), band, groupByBoxElem, true );

            UIElement labelFirst = GetButtonWithBandHelper( typeof( GroupByBandLabelUIElement ), band, groupByBoxElem, false );
            UIElement labelLast = GetButtonWithBandHelper( typeof( GroupByBandLabelUIElement ), band, groupByBoxElem, true );

            UIElement first = null;
            // When the band has both a button and a label, the one further left counts as first
            // and the one further right counts as last.
            if ( null != buttonFirst && null != labelFirst )
                first = buttonFirst.Rect.Left < labelFirst.Rect.Left ? buttonFirst : labelFirst;
            else if ( null != buttonFirst )
                first = buttonFirst;
            else
                first = labelFirst;
            
            UIElement last = null;
            if ( null != buttonLast && null != labelLast )
                last = buttonLast.Rect.Right > labelLast.Rect.Right ? buttonLast : labelLast;
            else if ( null != buttonLast )
                last = buttonLast;
            else
                last = labelFirst;

            firstElem = first;
            lastElem = last;

            // When the band has neither a button nor a label in the box, the search moves up to
            // the parent band, so a child band is placed relative to its nearest ancestor that
            // shows in the box.
            if ( null == firstElem && null == lastElem && null != band.ParentBand )
                return GetFirstLastButtonWithBand( band.ParentBand, groupByBoxElem, out firstElem, out lastElem );

            // True only when both a first and a last element were found.
            return null != firstElem && null != lastElem;
        }

        private static UIElement GetButtonWithBandHelper( Type buttonType, UltraGridBand band, 
            GroupByBoxUIElement groupByBoxElem, bool last )
        {
            int first = last ? groupByBoxElem.ChildElements.Count - 1 : 0;
            int last2 = last ? 0 : groupByBoxElem.ChildElements.Count - 1;
            int inc = last ? -1 : 1;

            if ( 0 == groupByBoxElem.ChildElements.Count )
                return null;

            // The loop walks from the front or from the back depending on "last". The Max/Min
            // bounds keep it inside the collection in both directions.
            for ( int i = first; i <= Math.Max( first, last2 ) && i >= Math.Min( first, last2 ); i += inc )
            {
                UIElement elem = groupByBoxElem.ChildElements[i];
                // This is an exact type match rather than "is", so subclasses of the button or
                // label elements are not counted.
                if ( elem.GetType( ) == buttonType )
                {
                    if ( elem is GroupByBandLabelUIElement )
                    {
                        if ( band == ( (GroupByBandLabelUIElement)elem ).Band )
                            return elem;
                    }
                    else if ( elem is GroupByButtonUIElement && band == ( (GroupByButtonUIElement)elem ).Header.Band )
                        return elem;
                }
            }

            return null;
        }
        
        internal bool GetGridItemInGroupByBoxHelper( ColumnHeader dragColumnHeader, Point point, ref Rectangle bounds, out object item, ref DropLocation dropLocation )
        {
            item = null;

			UIElement groupByBoxElem = this.grid.DisplayLayout.GetUIElement( true );

			if ( null == groupByBoxElem )
				return false;

			groupByBoxElem = groupByBoxElem.ElementFromPoint(point);
			
			if (null == groupByBoxElem)
                return false;
            
            groupByBoxElem = groupByBoxElem.GetAncestor( typeof( GroupByBoxUIElement ) );
            if ( null == groupByBoxElem )
                return false;
         
            GroupByBoxUIElement groupByBoxElem2 = (GroupByBoxUIElement)groupByBoxElem;
            
            // The first button or label of the drag column's band whose right edge is at or beyond
            // the point is the one picked. This relies on the child elements being ordered from
            // left to right.
            for ( int i = 0; i < groupByBoxElem2.ChildElements.Count; i++ )
            {
                UIElement childElem = groupByBoxElem2.ChildElements[i];

                if ( childElem is GroupByButtonUIElement )
                {
                    GroupByButtonUIElement buttonElem = (GroupByButtonUIElement)childElem;                        
                    if ( dragColumnHeader.Band == buttonElem.Header.Band )
                    {
                        if ( point.X <= buttonElem.Rect.Right )
                        {
                            bounds = buttonElem.Rect;
                            item = buttonElem.Header;
                            // Left half of a button means Before and right half means After.
                            // Example: a button from X=100 to X=160 has its middle at 130, so
                            // X=129 gives Before and X=130 gives After.
                            if ( point.X < buttonElem.Rect.Left + buttonElem.Rect.Width / 2 )
                                dropLocation = DropLocation.Before;
                            else
                                dropLocation = DropLocation.After;

                            return true;
                        }
                    }
                }
                else if ( childElem is GroupByBandLabelUIElement )
                {
                    GroupByBandLabelUIElement labelElement = (GroupByBandLabelUIElement)childElem;
                    if ( dragColumnHeader.Band == labelElement.Band )
                    {
                        if ( point.X <= labelElement.Rect.Right )
                        {
                            bounds = labelElement.Rect;
                            item = labelElement.Band;
                            // A band label always takes the drop before it, whatever part of it is
                            // under the point.
                            dropLocation = DropLocation.Before;

                            return true;
                        }
                    }
                }
            }
            
            // Handle the case where there is no element representing the band label in
            // the group-by box.
            //
            UIElement elem = null;
            UIElement firstGroupByBtn = null, lastGroupByBtn = null;
            GetFirstLastButtonWithBand( dragColumnHeader.Band, groupByBoxElem2, out firstGroupByBtn, out lastGroupByBtn );

            if ( null != firstGroupByBtn && null != lastGroupByBtn )
            {
                UltraGridBand btnBand = null;
                switch ( firstGroupByBtn )
                {
                    case GroupByBandLabelUIElement groupByBandLabelUIElement:
                        btnBand = groupByBandLabelUIElement.Band;
                        break;
                    case GroupByButtonUIElement groupByButtonUIElement:
                        btnBand = groupByButtonUIElement.Header.Band;
                        break;
                }

                // Past the last button of the drag column's own band, the drop goes after it.
                // Before its first button, the drop goes before it. Between them, elem stays null
                // and the method returns false.
                if ( btnBand == dragColumnHeader.Band )
                {
                    if ( point.X <= firstGroupByBtn.Rect.Left )
                        elem = firstGroupByBtn;
                    else if ( point.X >= lastGroupByBtn.Rect.Right )
                        elem = lastGroupByBtn;
                                    
                    switch ( elem )
                    {
                        case GroupByBandLabelUIElement groupByBandLabelElement:
                            item = groupByBandLabelElement.Band;
                            dropLocation = DropLocation.Before;
                            break;
                        case GroupByButtonUIElement groupByButtonElement:
                            item = groupByButtonElement.Header;
                            dropLocation = point.X < ( elem.Rect.X + elem.Rect.Width / 2 )
                                ? DropLocation.Before
                                : DropLocation.After;
                            break;
                    }
                }                
                else if ( dragColumnHeader.Band.IsDescendantOfBand( btnBand ) )
                {
                    elem = lastGroupByBtn;
                    if ( elem is GroupByBandLabelUIElement )
                    {
                        item = ( (GroupByBandLabelUIElement)( elem ) ).Band;
                        dropLocation = DropLocation.After;
                    }
                    else if ( elem is GroupByButtonUIElement )
                    {
                        item = ( (GroupByButtonUIElement)( elem ) ).Header;
                        dropLocation = DropLocation.After;
                    }
                }
                else
                {
                    elem = firstGroupByBtn;
                    if ( elem is GroupByBandLabelUIElement )
                    {
                        item = ( (GroupByBandLabelUIElement)( elem ) ).Band;
                        dropLocation = DropLocation.Before;
                    }
                    else if ( elem is GroupByButtonUIElement )
                    {
                        item = ( (GroupByButtonUIElement)( elem ) ).Header;
                        dropLocation = DropLocation.Before;
                    }
                }
            }
            
            // No element means no group-by target. Bounds are left untouched in that case.
            if ( null == elem )
                return false;
         
            bounds = elem.Rect;

            return null != elem;
        }

        protected override object GetGridItem( Point point, ref Rectangle bounds )
        {
            // The group-by box only takes a single column header. Multi-column drags fall through
            // to the header area.
            if ( null != this.dragItems && 1 == this.dragItems.Count
                && this.dragItems[0] is ColumnHeader )
            {
                object item = null;
                DropLocation dropLocation = DropLocation.After;
                if ( this.GetGridItemInGroupByBoxHelper( (ColumnHeader)this.dragItems[0], point, ref bounds, out item, ref dropLocation ) )
                    return item; 
                
                UIElement groupByBoxElem = this.GetGroupByBoxUIElement( );
                // Over the group-by box with no matching button, null is returned so the header
                // area does not treat the box as a column target.
                if ( null != groupByBoxElem )
                    if ( groupByBoxElem.Rect.Contains( point ) )
                        return null;
            }

            return base.GetGridItem( point, ref bounds );
        }

        private bool IsGroupByBoxLocationValid( Point point, DropLocationInfo dropLocationInfo, ref Rectangle itemBounds )
        {
            if ( null == this.dragItems || 1 != this.dragItems.Count 
                || !( this.dragItems[0] is ColumnHeader ) )
                return false;

            ColumnHeader dropColHeader = (ColumnHeader)this.dragItems[0];
            UltraGridColumn dragCol = dropColHeader.Column;
            
            // Columns that do not resolve AllowGroupBy to True can never be dropped into the box.
            if ( DefaultableBoolean.True != dragCol.AllowGroupByResolved )
                return false;

            bool returnValue = false;

            if ( this.band.Layout.HasGroupByBox )
            {
                UIElement descendant = this.band.Layout.GetUIElement( false );
                UIElement groupByBoxElem = descendant.GetDescendant( typeof( GroupByBoxUIElement ), this.band.Layout.GroupByBox );                    

                // A point outside the box fails here before any drop location is changed.
                if ( null == groupByBoxElem || !groupByBoxElem.DrawingRect.Contains( point ) )
                    return false;
                    
                UltraGridBand dragBand = dropColHeader.Band;
                object tmpGridItem = null;
				DropLocation tmpLocation = DropLocation.After;

                if ( this.GetGridItemInGroupByBoxHelper( dropColHeader, point, ref itemBounds, out tmpGridItem, ref tmpLocation ) )
                    dropLocationInfo.DropLocation = tmpLocation;

                UltraGridBand tmpGridItemBand = tmpGridItem as UltraGridBand;
                ColumnHeader tmpGridItemColHeader = tmpGridItem as ColumnHeader;

                // The helper found neither a button nor a band label. This searches up from the
                // drag band for its own buttons or a parent band's label, then falls back to any
                // button, then to any label, to get an anchor.
                if ( null == tmpGridItemBand && null == tmpGridItemColHeader )
                {
					UIElement resultElem = null;

                    for ( UltraGridBand currentBand = dragBand; currentBand != null; 
                        currentBand = currentBand.ParentBand )
                    {	
                        resultElem = groupByBoxElem.GetDescendant( typeof( GroupByButtonUIElement ), currentBand );
                        if ( null == resultElem && null != currentBand.ParentBand )
                            resultElem = groupByBoxElem.GetDescendant( typeof( GroupByBandLabelUIElement ), currentBand.ParentBand );                        
						if ( null != resultElem )
						    break;
                    }

                    if ( null == resultElem )
	                    resultElem = groupByBoxElem.GetDescendant( typeof( GroupByButtonUIElement ) );
                    
                    if ( null == resultElem )
	                    resultElem = groupByBoxElem.GetDescendant( typeof( GroupByBandLabelUIElement ) );

                    if ( null != resultElem )
                    {
                        itemBounds = resultElem.DrawingRect;
                        dropLocationInfo.GridItem = null;
                        dropLocationInfo.GroupByBand = null;
                        dropLocationInfo.DropLocation = DropLocation.After;

                        if ( resultElem is GroupByButtonUIElement )
                        {
                            tmpGridItemColHeader = (ColumnHeader)( (GroupByButtonUIElement)resultElem ).Header;
                            if ( tmpGridItemColHeader.Band != dropColHeader.Band 
                                && tmpGridItemColHeader.Band.IsDescendantOfBand( dropColHeader.Band ) )
                                dropLocationInfo.DropLocation = DropLocation.Before;
                            else
                                dropLocationInfo.DropLocation = DropLocation.After;
                        }
                        else
                        {
                            tmpGridItemBand = ( (GroupByBandLabelUIElement)resultElem ).Band;
                            if ( tmpGridItemBand == dropColHeader.Band || tmpGridItemBand.IsDescendantOfBand( dropColHeader.Band ) )
                                dropLocationInfo.DropLocation = DropLocation.Before;
                            else
                                dropLocationInfo.DropLocation = DropLocation.After;

                            // This line overrides the choice just made, so a label anchor always
                            // ends up with Before.
                            dropLocationInfo.DropLocation = DropLocation.Before;
                        }
                    }
                }

                if ( null != tmpGridItemColHeader )
                {
                    // If the header is the same as the drag header
                    // don't allow dropping.
                    //
                    if ( tmpGridItemColHeader == dropColHeader )
                        return false;

                    // If the header we are dropping on is in the same band, then move
                    // the drag column header to it's right. So make sure that we give
                    // the number that's one more than the one on which we are dropping
                    // in case of drop location of After.
                    //
                    if ( dragBand == tmpGridItemColHeader.Band )
                    {
                        int dragColSortedIndex  = dragBand.SortedColumns.GetColumnIndex( dragCol );
                        // An After drop inserts one past the target. Example: target at sorted
                        // index 2 with After gives index 3.
                        int dropColSortedIndex = dragBand.SortedColumns.GetColumnIndex( tmpGridItemColHeader.Column ) + ( DropLocation.Before == dropLocationInfo.DropLocation ? 0 : 1 );

                        // Inserting a group-by column at its own index would leave the order
                        // unchanged, so the drop is refused.
                        if ( ( dropColSortedIndex == dragColSortedIndex ) && ( dragCol.IsGroupByColumn ) )
                            return false;

                        // The drag column sitting just left of the insert point would also stay
                        // put, because removing it shifts the insert index down by one.
                        if (((dragColSortedIndex >= 0) &&
                        	(dragColSortedIndex < dropColSortedIndex)) &&
                        	(dragColSortedIndex == dropColSortedIndex - 1))
                            return false;

                        dropLocationInfo.GroupBySortedColsInsertIndex = dropColSortedIndex;
                        dropLocationInfo.GridItem = tmpGridItemColHeader;
                        dropLocationInfo.GroupByBand = null;
                        return true;                        
                    }

                    // In all other cases we can just drop it right at the very left.
                    //
                    dropLocationInfo.GroupBySortedColsInsertIndex = 0;
                    dropLocationInfo.GridItem = tmpGridItemColHeader;
                    dropLocationInfo.GroupByBand = null;
                    return true;
                }
					
                if ( null != tmpGridItemBand )
                {
                    if ( tmpGridItemBand == dropColHeader.Band && DropLocation.Before == dropLocationInfo.DropLocation )
                    {
                        // Dropping before this band's own label appends after the band's last
                        // group-by column. Example: LastGroupByColIndex 1 gives insert index 2.
                        int dropSortedColsInsertIndex = 1 + tmpGridItemBand.SortedColumns.LastGroupByColIndex;
                        int dragColSortedIndex = dropColHeader.Band.SortedColumns.GetColumnIndex(dragCol);

						if ( ( dropSortedColsInsertIndex == dragColSortedIndex ) && ( dragCol.IsGroupByColumn ) )
                            return false;

						// The same no-op checks as for a button target, here only when the column
						// is already grouped.
						if (((dragColSortedIndex >= 0) &&
							(dragColSortedIndex < dropSortedColsInsertIndex)) &&
							(dragColSortedIndex == dropSortedColsInsertIndex - 1) &&
							( dragCol.IsGroupByColumn ))
							return false;

                        dropLocationInfo.GroupBySortedColsInsertIndex = dropSortedColsInsertIndex;
                        dropLocationInfo.GridItem = null;
                        dropLocationInfo.GroupByBand = tmpGridItemBand;
                        return true;
                    }
					else
					{
                        // The drag band is a descendant of the label's band with After, or any
                        // band with Before: the column goes first in the sorted columns.
                        if ( DropLocation.After == dropLocationInfo.DropLocation &&
                            dragBand.IsDescendantOfBand( tmpGridItemBand ) )
						{
							if ( ( 0 == tmpGridItemBand.SortedColumns.GetColumnIndex(dragCol)  ) &&
								 ( dragCol.IsGroupByColumn ) )
								return false;

							dropLocationInfo.GroupBySortedColsInsertIndex = 0;
							dropLocationInfo.GridItem = null;
							dropLocationInfo.GroupByBand = tmpGridItemBand;
							return true;
						}
						else if ( DropLocation.Before == dropLocationInfo.DropLocation )
						{	
							if ( ( 0 == tmpGridItemBand.SortedColumns.GetColumnIndex(dragCol)  ) &&
								( dragCol.IsGroupByColumn ) )
							    return false;

							dropLocationInfo.GroupBySortedColsInsertIndex = 0;
							dropLocationInfo.GridItem = null;
							dropLocationInfo.GroupByBand = tmpGridItemBand;
							return true;
						}
					}
                }

                // No anchor matched, so the whole box is the target and GridItem and GroupByBand
                // stay null. Drop then uses a negative insert index as "append after the last
                // group-by column", if DropLocationInfo defaults it that way.
                itemBounds = groupByBoxElem.DrawingRect;

                dropLocationInfo.GridItem = null;
                dropLocationInfo.GroupByBand = null;
                dropLocationInfo.DropLocation = DropLocation.Before;                

                returnValue = true;
            }
            
            return returnValue;
        }

        private bool IsGroupByBoxDropValid( Point mouseLoc, DropLocationInfo dropLocationInfo, Rectangle itemBounds )
        {
            if ( !this.IsGroupByBoxLocationValid( mouseLoc, dropLocationInfo, ref itemBounds ) || 
                    dropLocationInfo.GridItem == this.dragItems[0])
                return false;

            return true;
        }

        internal GroupByBoxUIElement GetGroupByBoxUIElement( )
        {
            UIElement displayLayoutElem = this.grid.DisplayLayout.GetUIElement( false );
            UIElement elem = displayLayoutElem.GetDescendant( typeof( GroupByBoxUIElement ) );
            return elem as GroupByBoxUIElement;
        }

        internal override bool IsLocationValid( Point point, DropLocationInfo dropLocationInfo, ref Rectangle itemBounds )
        {
            if ( this.IsGroupByBoxLocationValid( point, dropLocationInfo, ref itemBounds ) )
                return true;

            UIElement groupByBoxElem = this.GetGroupByBoxUIElement( );
            // Anywhere else inside the box is invalid, so header-area logic never runs over it.
            if ( null != groupByBoxElem )
                if ( groupByBoxElem.DrawingRect.Contains( point ) )
                    return false;

            if ( base.IsLocationValid( point, dropLocationInfo, ref itemBounds ) )
                return true;

			// Only check to see if we are dragging a column header then return true
			// if there is no gridItem.
			//
			if ( this.IsDraggingGroupByButton && 1 == this.dragItems.Count && this.dragItems[0] is ColumnHeader )
			{
				ColumnHeader dragCol = this.dragItems[0] as ColumnHeader;

				if ( null != dragCol && null != dropLocationInfo.GridItem && 
					dropLocationInfo.GridItem.Band == dragCol.Band )
					return true;

				// Also set the gridItem to null, because if not this can result in 
				// AllowColumnMoving appearing to not work when the drag is cancelled.
				//
				if ( this.IsDraggingGroupByButton && 1 == this.dragItems.Count && this.dragItems[0] is ColumnHeader )
				{
					dropLocationInfo.GridItem = null;
					itemBounds = Rectangle.Empty;
					return true;
				}
			}

            // If we are over the column chooser, return true.
            UltraGridColumnChooser cc = this.grid.GetDraggingColumnChooser();
            // While a column chooser is dragging, the whole grid client area accepts the drop.
            if ( null != cc )
                if ( this.grid.GridClientAreaRectangle.Contains( point ) )
                    return true;

			return false;
        }

        internal override bool IsDropValid( Point mouseLoc, DropLocationInfo dropLocationInfo, 
            Rectangle itemBounds, bool isMultiSelectColumnChooser = false )
        {
            if ( this.IsGroupByBoxDropValid( mouseLoc, dropLocationInfo, itemBounds ) )
                return true;
            
            UIElement groupByBoxElem = this.GetGroupByBoxUIElement( );
            if ( null != groupByBoxElem )
                if ( groupByBoxElem.Rect.Contains( mouseLoc ) )
                    return false;

			// If it's a group by drag, simply return True.  Otherwise, do the normal
			// column header/group header acceptance check and return true or false accordingly.
			if ( this.IsDraggingGroupByButton && 1 == this.dragItems.Count && this.dragItems[0] is ColumnHeader )
				return true;

            // A selection spanning several groups is reported as valid here without further
            // checks.
            if (!DragStrategyColumn.AreAllColsInSameGroup(this.dragItems))
                return true;

            bool returnVal = false; // Set this to true if any of our conditions are met.
            bool compareVisPosReturnVal;

			if ( this.IsDraggingGroupByButton && 1 == this.dragItems.Count && this.dragItems[0] is ColumnHeader )
			{
				ColumnHeader dragCol = this.dragItems[0] as ColumnHeader;

				if ( null != dragCol && null != dropLocationInfo.GridItem && 
					dropLocationInfo.GridItem.Band == dragCol.Band )
					return true;
			}

            // Hidden columns should not be allowed to drop on an unhidden area,
            // see if there are any hidden columns
            bool hasHiddenCols = false;
			if ( null != this.dragItems )
			{
				foreach ( HeaderBase thisHeaderBase in this.dragItems )
				{
					UltraGridColumn thisColumn = thisHeaderBase.Column;
					// Test ExcludeFromColumnChooser first, as getting the Hidden property can be slow.
					//
					if ( null != thisColumn && ExcludeFromColumnChooser.False == thisColumn.ExcludeFromColumnChooserResolved && thisColumn.HiddenResolved )
					{
						hasHiddenCols = true;
						break;
					}
				}
			}

            if ( dropLocationInfo.IsDropTargetColumn )
            {
                ColumnHeader dropHeader = dropLocationInfo.GridItem as ColumnHeader;
                if ( null == dropHeader )
                    return false;

                GetDropLocation( dropLocationInfo, mouseLoc, itemBounds );
       
                // Inside fixed groups, outside GroupLayout, the position is computed with
                // OrderedDropColumns. Otherwise the band's flat ordered list is used.
                if ( dropHeader.Column.Group != null && this.band.RowLayoutStyle != RowLayoutStyle.GroupLayout )
                {
					OrderedDropColumns newOrderedCols = new OrderedDropColumns( dropLocationInfo, this.dragItems );
                    if ( newOrderedCols == null || !newOrderedCols.Valid )
                    {
						if ( newOrderedCols != null )
						{
							newOrderedCols.Dispose( );
							newOrderedCols = null;
						}
                        return false;
                    }
                    compareVisPosReturnVal = DragStrategyColumn.CompareGroupColVisiblePositions( newOrderedCols, this.dragItems );                    
                    newOrderedCols.Dispose( );
					newOrderedCols = null;
                }
                else
                {   
					List<HeaderBase> newOrderedCols = this.CreateNewOrderedCols( dropLocationInfo.Header, dropLocationInfo.DropLocation, isMultiSelectColumnChooser );

					if (null == newOrderedCols)
						return false;

					compareVisPosReturnVal = DragStrategy.CompareVisiblePositions( newOrderedCols, this.dragItems );

                    DragStrategyColumn.CleanUp( newOrderedCols );
                }		

                // Hidden columns should not be allowed to drop on an unhidden area
                if ( false == compareVisPosReturnVal || hasHiddenCols )
					returnVal = true;
            }
            else if ( ( dropLocationInfo.IsDropTargetGroup || dropLocationInfo.IsDropTargetEmptyLevel ) )
            {
                GroupHeader dropHeader = dropLocationInfo.GroupHeader;
                if ( null == dropHeader )
                    return false;

                // If the headers that are being dropped are not in the band of the
                // dropHeader, return false.
                if (!DragStrategyColumn.AreAllColsInSameBand(this.dragItems, dropHeader.Band))
                {
                    return false;
                }
            
                GetDropLocation( dropLocationInfo, mouseLoc, itemBounds );

				compareVisPosReturnVal = false;

				OrderedDropColumns newOrderedCols = new OrderedDropColumns( dropLocationInfo, this.dragItems );
				if ( newOrderedCols == null || !newOrderedCols.Valid )
				{
					if ( newOrderedCols != null )
					{
						newOrderedCols.Dispose( );
						newOrderedCols = null;
					}
					return false;
				}

				compareVisPosReturnVal = DragStrategyColumn.CompareGroupColVisiblePositions( newOrderedCols, this.dragItems );

				newOrderedCols.Dispose( );
				newOrderedCols = null;

                // Hidden columns should not be allowed to drop on an unhidden area
                if ( false == compareVisPosReturnVal || hasHiddenCols )
                    returnVal = true;
                
            }
            
            return returnVal;
        }

        private bool DropHelper( Point point, DropLocationInfo dropLocationInfo, Rectangle itemBounds )
        {
            // A drop is refused if the drag left the column scroll region that BeginDrag captured.
            if ( !this.sameCSR )
                return false;

            ColumnHeader dropCol = null;
            GroupHeader dropGroupHeader = null;

            if ( dropLocationInfo.IsDropTargetColumn )
            {
                dropCol = dropLocationInfo.ColumnHeader;
                if ( null != dropCol )
                {
                    UltraGridGroup group = dropCol.Group;
                    dropGroupHeader = null != group ? group.Header : null;
                }
            }
            else
                dropGroupHeader = dropLocationInfo.GroupHeader;
            
            // An empty level counts only when a group header exists and the band is not in
            // GroupLayout.
            if ( dropLocationInfo.IsDropTargetColumn || 
                dropLocationInfo.IsDropTargetGroup || 
                ( dropLocationInfo.IsDropTargetEmptyLevel && null != dropGroupHeader
					&& this.band.RowLayoutStyle != RowLayoutStyle.GroupLayout ) )
            {
                if ( this.IsDropValid( point, dropLocationInfo, itemBounds ) )
                {
                    // The location is computed again after the validity check so the clone is
                    // built from the final Before/After.
                    this.GetDropLocation( dropLocationInfo, point, itemBounds );

                    OrderedDropColumns newOrderedCols = null;
                    SelectedColsCollection newClonedCols = null;
                    List<HeaderBase> newOrderedHeadersClone = null;

                    bool fixedStateChanged;

                    if ( null != dropGroupHeader && this.band.RowLayoutStyle != RowLayoutStyle.GroupLayout )
                    {
                        newOrderedCols = new OrderedDropColumns( dropLocationInfo, this.dragItems );
                        if ( newOrderedCols == null || !newOrderedCols.Valid )
                        {
							if ( newOrderedCols != null )
							{
								newOrderedCols.Dispose( );
								newOrderedCols = null;
							}

                            return false;
                        }
										
                        // The columns are cloned with their new positions so the Before event can
                        // report them and be cancelled without touching the real columns.
                        newClonedCols = this.CreateMovedColsClone( newOrderedCols, dropCol, out fixedStateChanged ); 
                        if ( null == newClonedCols )
                        {
							newOrderedCols.Dispose( );
							newOrderedCols = null;

											return false;
                        }
                    }
                    else
                    {
                        newOrderedHeadersClone = this.CreateNewOrderedCols( dropLocationInfo.Header, dropLocationInfo.DropLocation );
                        if ( null == newOrderedHeadersClone )
                            return false;

                        newClonedCols = this.CreateMovedColsClone( newOrderedHeadersClone, dropCol, out fixedStateChanged );
                        if ( null == newClonedCols )
                        {
                            DragStrategyColumn.CleanUp( newOrderedHeadersClone );
                            return false;
                        }
                    }

                    PosChangedType changeType = PosChangedType.Moved;

                    if ( fixedStateChanged )
                        changeType |= PosChangedType.FixedStateChanged;
							
					BeforeColPosChangedEventArgs e = new BeforeColPosChangedEventArgs( PosChanged.Moved, ToColumnHeaderArray( newClonedCols.All ), changeType);
                    
					// Canceling the Before event discards all clones and leaves the layout
					// unchanged.
					this.grid.FireBeforeColPosChanged( e );
                    if ( e.Cancel )
                    {
                        CleanUp( newOrderedHeadersClone );

                        if ( newOrderedCols != null )
						{
							newOrderedCols.Dispose( );
							newOrderedCols = null;
						}

                        return false;
					}

					// The new order is applied only after the event has not been cancelled.
					if ( null != dropGroupHeader && this.band.RowLayoutStyle != RowLayoutStyle.GroupLayout )
					{
						dropGroupHeader.Group.SetOrderedCols( newOrderedCols );
					}
					else
						this.band.SetOrderedCols( newOrderedHeadersClone, ToHeaderArray( newClonedCols ) );

                    // Since the drag column(s) are cloned we need to 
                    // handle updating the selected collection.
					SelectedColsCollection newSelectedCols = new SelectedColsCollection();

					try
					{

						for (int i = 0; i < newClonedCols.Count; i++ )
						{
							ColumnHeader header = newClonedCols[i] as ColumnHeader;

							if ( null != header )
							{
								// The selection should point at the band's real column headers,
								// not the clones, so each clone is mapped back through
								// ClonedFromColumn when possible.
								UltraGridColumn column = header.Column.ClonedFromColumn;
                        
								if ( null != column && null != column.Header )
									header = column.Header;

								newSelectedCols.InternalAdd( header );
							}
						}
					}
					catch (Exception)
					{
						// If mapping fails, the After event falls back to the clones. Note that
						// newSelectedCols.All is read below even when this is null.
						newSelectedCols = null;
					}

					AfterColPosChangedEventArgs newE = new AfterColPosChangedEventArgs( PosChanged.Moved, ToColumnHeaderArray( 
						(null != newSelectedCols.All)?newSelectedCols.All:newClonedCols.All ), changeType);
					this.grid.FireAfterColPosChanged( newE );

                    DragStrategyColumn.CleanUp( newOrderedHeadersClone );

                    if ( newOrderedCols != null )
					{
						newOrderedCols.Dispose( );
						newOrderedCols = null;
					}

					if (newSelectedCols!=null)
						newSelectedCols.Dispose();

                    return true;
                }
            }

            return false;
        }

        internal override bool Drop( Point point, DropLocationInfo dropLocationInfo, Rectangle itemBounds )
        {
            ColumnHeader columnHeader = null;
            
            // A group-by button released outside the whole layout element removes that grouping
            // straight away.
            if ( this.IsDraggingGroupByButton && 1 == this.dragItems.Count && this.dragItems[0] is ColumnHeader )
            {
                UIElement elem1 = this.grid.DisplayLayout.UIElementInternal;
                if ( !elem1.Rect.Contains( point ) )
                {
                    columnHeader = (ColumnHeader)this.dragItems[0];
                    columnHeader.Column.SetGroupByColumnStatus(false);
                    return true;
                }
			}

            if ( this.IsGroupByBoxDropValid( point, dropLocationInfo, itemBounds ) 
                && dropLocationInfo.GridItem != this.dragItems[0])
            {
                columnHeader = this.dragItems[0] as ColumnHeader;
                if ( null != columnHeader )
                {
                    UltraGridColumn dragColumn = columnHeader.Column;
                    int sortedColInsertIndex = dropLocationInfo.GroupBySortedColsInsertIndex;
                    // A negative insert index appends after the last group-by column and never
                    // goes below 0.
                    if ( sortedColInsertIndex < 0 )
                        sortedColInsertIndex = Math.Max( 0, dragColumn.Band.SortedColumns.LastGroupByColIndex );

                    // Inserting with the group-by flag set is what makes the column a group-by
                    // column.
                    dragColumn.Band.SortedColumns.Insert( sortedColInsertIndex, dragColumn, true );

                    // Set the cachedColumnChooserDragInfo cached value.
                    //
                    if ( null != this.grid.cachedColumnChooserDragInfo )
                        this.grid.cachedColumnChooserDragInfo.droppedOverGroupByBox = DefaultableBoolean.True;

                    return true;
				}
			}
            
            columnHeader = this.dragItems[0] as ColumnHeader;

            bool dropHelperReturnVal = false;
			// Failures while moving are swallowed so that the group-by cleanup below still runs.
			try
			{
				if ( AllowColMoving.NotAllowed != columnHeader.Band.AllowColMovingResolved )
					dropHelperReturnVal = this.DropHelper( point, dropLocationInfo, itemBounds );
			}
			catch ( Exception )
			{
			}
            
            // Set the cachedColumnChooserDragInfo cached value.
            // The saved context is used for 'groupByButtonDroppedOverColumnHeaders' member. If 
            // true, it indicates that the don't hide indication didn't appear even when the 
            // column button was dropped outside of column chooser.
            //
            if ( null != this.grid.cachedColumnChooserDragInfo &&
                 this.IsDraggingGroupByButton && dropHelperReturnVal )
                this.grid.cachedColumnChooserDragInfo.groupByButtonDroppedOverColumnHeaders = DefaultableBoolean.True;

			// Also take into consideration the AllowColMoving. If it's set to NotAllowed then
			// we should remove the group-by button.
			//
			if ( AllowColMoving.NotAllowed == columnHeader.Band.AllowColMovingResolved || dropHelperReturnVal )
			{
				if ( this.IsDraggingGroupByButton && null != columnHeader )
					columnHeader.Column.SetGroupByColumnStatus( false );

				return true;
			}

            // If the header was dropped outside the group-by box, then turn off its
            // GroupByColumn status so that it no longer gets displayed in the group-by button region.
            if ( this.IsDraggingGroupByButton && 1 == this.dragItems.Count && this.dragItems[0] is ColumnHeader )
            {
                UIElement bandHeaderSegment = this.grid.DisplayLayout.UIElementInternal;
                bandHeaderSegment = bandHeaderSegment.GetDescendant( typeof( GroupByBoxUIElement ) );
                // A button released outside the group-by box ungroups its column. Inside the box,
                // nothing changes here and false is returned.
                if ( null == bandHeaderSegment || !bandHeaderSegment.Contains( point ) )
                {
                    columnHeader.Column.SetGroupByColumnStatus( false );
					return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The list is rebuilt from scratch on every call. A group-by drag carries exactly the
        /// pressed header.
        /// </summary>
        internal override bool CreateDragItemsList( HeaderBase headerItem )
        {
			this.dragItems.Clear();
			
			if ( this.IsDraggingGroupByButton )
            {
                this.dragItems.Add( headerItem );
				return true;
            }

            HeadersCollection orderedHeaders = this.band.OrderedHeaders;

            if ( null != orderedHeaders )
            {
				for (int i = 0; i < orderedHeaders.Count; i++)
				{
					HeaderBase header = orderedHeaders[i];

					// Selected columns are collected in header order, with the selected members of
					// each group in their resolved order, so the moved block keeps its relative
					// order.
					if ( header.IsGroup )
					{
						GroupHeader group = (GroupHeader)header;

						IEnumerable<UltraGridColumn> columns = group.Group.ColumnsResolved;

						if ( columns != null )
						{
							foreach ( UltraGridColumn column in columns )
							{
								if ( column.Header.Selected )
									this.dragItems.Add( column.Header );
							}
						}
					}
					else if ( header.Selected )
					{
						this.dragItems.Add( header as ColumnHeader );
					}
				}
            }

            // If nothing is selected, drag only the header itself.
            if ( 0 == this.dragItems.Count )
                this.dragItems.Add( headerItem );

            return true;
        }

        internal override bool IsExtendedLocationValid( Point point, DropLocationInfo dropLocationInfo, ref Rectangle itemBounds )
        {
            if ( dropLocationInfo.IsDropTargetColumn )
            {
                if ( null != dropLocationInfo.ColumnHeader )
                {
                    UltraGridBand dropBand = dropLocationInfo.ColumnHeader.Band;
					if ( !AreAllColsInSameBand( this.dragItems, dropBand ) )
                        return false;
                }
            }
            else if ( dropLocationInfo.IsDropTargetGroup || dropLocationInfo.IsDropTargetEmptyLevel )
            {
                if ( null != dropLocationInfo.GroupHeader )
                {
                    UltraGridBand dropBand = dropLocationInfo.GroupHeader.Band;
					if ( !AreAllColsInSameBand( this.dragItems, dropBand ) )
                        return false;
                }
            }

            return this.GetExtendedDropLocation( point, dropLocationInfo, ref itemBounds );
        }

        protected override bool IsGridItemValid( GridItemBase gridItem )
        {
            // Allow columns and groups to be selected.
            //
            if ( null != gridItem )
                if ( SelectChange.Col == gridItem.SelectChangeType || SelectChange.Group == gridItem.SelectChangeType )
                    return true;

            return false;
        }

        internal override void GetDropLocation( DropLocationInfo dropLocationInfo, Point point, Rectangle itemBounds )
        {

			GridItemBase dropLocationItem = dropLocationInfo.GridItem;
            
            // Inside the group-by box the location comes from IsGroupByBoxLocationValid, so it is
            // not recalculated here.
            if ( this.band.Layout.HasGroupByBox )
            {
                UIElement uiElem = this.band.Layout.GetUIElement( false );
                UIElement groupByBoxElem = uiElem.GetDescendant( typeof( GroupByBoxUIElement ), this.band.Layout.GroupByBox );
                if ( null != groupByBoxElem )
                    if ( groupByBoxElem.Rect.Contains( point ) )
                        return;
            }

            if ( null != dropLocationItem && SelectChange.Group == dropLocationItem.SelectChangeType )
            {
                dropLocationInfo.DropLocation = DropLocation.Before;

            	HeaderBase header = dropLocationInfo.GroupHeader;
            	if ( null != header )
            	{
					ColScrollRegion csr = header.Band.Layout.ActiveColScrollRegion;
					// A header scrolled under fixed headers on the left takes After, and one under
					// fixed headers on the right takes Before, so the drop lands on the visible
					// side.
					if ( header.Band.IsHeaderScrolledUnderFixedHeadersLeft( csr, header ) )
                	    dropLocationInfo.DropLocation = DropLocation.After;
					else if ( header.Band.IsHeaderScrolledUnderFixedHeadersRight( csr, header ) )
						dropLocationInfo.DropLocation = DropLocation.Before;
            	}
            }
				
			else if ( dropLocationInfo.IsDropTargetCardLabel )
			{
				// Use the item bounds that was passed in
				Rectangle rect = itemBounds;

				// Card labels are stacked vertically, so the vertical midpoint decides Before or
				// After.
				int middle = rect.Top + rect.Height / 2;

				if ( point.Y < middle )
					dropLocationInfo.DropLocation = DropLocation.Before;
				else
					dropLocationInfo.DropLocation = DropLocation.After;
			}
            else
            {				
                // Example: bounds starting at X=50 with width 80 have their middle at 90.
                int middle = itemBounds.Left + itemBounds.Width / 2;
 
                if ( point.X < middle )
                    dropLocationInfo.DropLocation = DropLocation.Before;
                else
                    dropLocationInfo.DropLocation = DropLocation.After;

            	if ( dropLocationInfo.IsDropTargetColumn || dropLocationInfo.IsDropTargetGroup )
				{
					HeaderBase dropHeader = dropLocationInfo.IsDropTargetColumn ? (HeaderBase)dropLocationInfo.ColumnHeader : (HeaderBase)dropLocationInfo.GroupHeader;
					if ( null != dropHeader )
					{
						ColScrollRegion csr = dropHeader.Band.Layout.ActiveColScrollRegion;
						if ( dropHeader.Band.IsHeaderScrolledUnderFixedHeadersLeft( csr, dropHeader ) )
							dropLocationInfo.DropLocation = DropLocation.After;
						else if ( dropHeader.Band.IsHeaderScrolledUnderFixedHeadersRight( csr, dropHeader ) )
							dropLocationInfo.DropLocation = DropLocation.Before;
					}
				}
            }

			// Swap the drop location when the grid is displayed right to left.
			//
			if ( RightToLeft.Yes == this.grid.RightToLeft )
            {
            	DropLocation dropLocation = dropLocationInfo.DropLocation;
				switch ( dropLocation )
				{
					case DropLocation.After:
					{
						dropLocationInfo.DropLocation = DropLocation.Before;
						break;
					}
					case DropLocation.Before:
					{
						dropLocationInfo.DropLocation = DropLocation.After;
						break;
					}
				}   
            }
        }

        /// <summary>
        /// Create the new ordered Cols clone collection that represents the current new position of the 
        /// cols.
        /// This method removes the moved columns from their original spot and inserts them into the
        /// collection at the correct index.
        /// 
        /// If the full new list is not valid by current visible position standards (according to fixed state)
        /// we return null otherwise we return the complete list.
        /// </summary>
        /// <param name="dropHeader">The Header that we are dropping on</param>
        /// <param name="dropLocation">The placement of the inserting cols in relation to the dropHeader</param>
        /// <returns>An ordered List of cols with the correctly inserted cols, returns null if there is no valid 
        /// state for the new list of cols</returns>
        internal List<HeaderBase> CreateNewOrderedCols(HeaderBase dropHeader, 
													   DropLocation dropLocation, bool isMultiSelectColumnChooser = false)
        {
            // Outside row layout, headers inside a group are handled with OrderedDropColumns, so
            // null is returned here.
            if ( null != dropHeader.Group && RowLayoutStyle.None == this.band.RowLayoutStyle ) 
            {
                return null;            
            }

            int index; 

			List<HeaderBase>newOrderedHeadersClone = this.band.OrderedColsClone;															

            if (RowLayoutStyle.GroupLayout == this.band.RowLayoutStyle &&
                dropHeader is GroupHeader )
                
            {
                // A group header in GroupLayout returns the clone unchanged.
                return newOrderedHeadersClone;
            }
			
			int dropHeaderPos = -1;	
		
            if ( null != newOrderedHeadersClone )
            {
                // Remove the drag items from the list
                //
                for (int i = 0; i < this.dragItems.Count; i++)
                {
                    try
                    {
                        // The drag items are removed first so they can be inserted again at the
                        // drop position. The index is taken after removal.
                        newOrderedHeadersClone.Remove(this.dragItems[i]);
                    }
                    catch (Exception)
                    {
                    }
                }

				// Get the order of the drop item so we know where to insert the drag items

                if (isMultiSelectColumnChooser)
                {
					// If the dragitems has only 1 element and that element is the same as the drop
					// element then just return because we don't want to mess up the colums.
					//
					if ( 1 == this.dragItems.Count && dropHeader == this.dragItems[0] )
						dropHeaderPos = -1;
					else
					{

					    HashSet<ColumnHeader> insertedHeaders = new HashSet<ColumnHeader>();

					    List<HeaderBase> tempColsClone = new List<HeaderBase>();

						// A drop header that is not found means appending at the end. After moves
						// the index one past it.
						int dropHeaderIndex = newOrderedHeadersClone.IndexOf( dropHeader );
						if ( dropHeaderIndex < 0 )
							dropHeaderIndex = newOrderedHeadersClone.Count;
						else if ( DropLocation.After == dropLocation )
							dropHeaderIndex++;

                        int i = 0;

						for ( ; i < newOrderedHeadersClone.Count; i++ )
						{
							ColumnHeader header1 = newOrderedHeadersClone[i] as ColumnHeader;
							
							if ( i < dropHeaderIndex )
							{
								// The set keeps each header in the result only once, including the
								// drag items placed after the drop header.
								if ( insertedHeaders.Add( header1 ) )
									tempColsClone.Add( header1 );

								continue;
							}
							else if ( i == dropHeaderIndex )
							{
								ColumnHeader dropHeader1 = header1;

								for ( int j = 0; j < this.dragItems.Count; j++ )
								{
									header1 = this.dragItems[j] as ColumnHeader;
									if ( null != header1 && insertedHeaders.Add( header1 ) )
										tempColsClone.Add( header1 );
								}

								// header at the insert position
								if ( insertedHeaders.Add( dropHeader1 ) )
									tempColsClone.Add( dropHeader1 );
							}
							else
							{
								if ( insertedHeaders.Add( header1 ) )
									tempColsClone.Add( header1 );
							}
						}

						for ( int j = 0; j < this.dragItems.Count; j++ )
						{
							ColumnHeader dragHeader = this.dragItems[j] as ColumnHeader;
							if ( null != dragHeader && insertedHeaders.Add( dragHeader ) )
								tempColsClone.Add( dragHeader );
						}

						DragStrategyColumn.CleanUp( newOrderedHeadersClone );
						return tempColsClone;
					}
                }
				else
                    {
                        dropHeaderPos = DragStrategy.GetNewVisiblePos(dropHeader, newOrderedHeadersClone);
                    }

                // With no valid visible position, the removed items are added back, the list is
                // cleared and null is returned.
                if ( -1 == dropHeaderPos )
                {
                    for (int i = 0; i < this.dragItems.Count; i++)
                    {
                        newOrderedHeadersClone.Add(this.dragItems[i]);
                    }

                    DragStrategyColumn.CleanUp( newOrderedHeadersClone );
                    return null;
                }

                //Insert columns into the clone collection
                //
                if ( DropLocation.After == dropLocation )
                    dropHeaderPos++;

                index = dropHeaderPos;

                // The drag items are inserted one after another so they keep their order.
                for (int i = 0; i < this.dragItems.Count; i++)
                    newOrderedHeadersClone.Insert(index++, this.dragItems[i]);

            }
            
            return newOrderedHeadersClone;
        }

        /// <summary>
        /// Create a clone of the headers moved, there are many attributes of a header that need
        /// to be updated.  
        /// Certain values such as the visible position are calculated in relation to the
        /// new visible position of the column according to fixed state.
        /// 
        /// ** This method makes the assumption that the Ordered <see cref="System.Collections.List&lt;T&gt;"/> in 
        ///    the subsequent calls is valid based on fixed state or else the clone calls will fail.
        /// </summary>
        /// <param name="orderedColHeadersClone">Clone of the <see cref="System.Collections.List&lt;T&gt;"/> that has the moved column(s) inserted into it at their new position.</param>
        /// <param name="dropColumnHeader">The column that we are inserting the other columns in relation to.  Can be null.</param>
        /// <param name="fixedStateChanged">flag indicating if the fixed state for any of the columns changed due to the move.</param>
        /// <returns><see cref="SelectedColsCollection"/> of cloned columns with their structure updated in relation to the new ordered <see cref="System.Collections.List&lt;T&gt;"/> passed to the method.</returns>
        internal SelectedColsCollection CreateMovedColsClone(List<HeaderBase> orderedColHeadersClone, ColumnHeader dropColumnHeader, out bool fixedStateChanged )
        {
            fixedStateChanged = false;

            // if this happens we will not return the clone as the the OrderedColHeaders are invalid let
            // the calling method handle the null condition

            if ( null == orderedColHeadersClone )
                return null;

            PositionInfo posInfo = new PositionInfo();

			if (this.band.RowLayoutStyle != RowLayoutStyle.GroupLayout )
			{
				// Outside GroupLayout the clones take the drop column's level and group. This
				// dereferences dropColumnHeader, so the caller must supply it in this case.
				posInfo = dropColumnHeader.Column.PositionInfo; 
			}


            SelectedColsCollection clonedCols = new SelectedColsCollection();

            if ( null != clonedCols)
            {
               for ( int i = 0; i < this.dragItems.Count; i++ )
               {
                   ColumnHeader header = this.dragItems[i] as ColumnHeader;
                   if ( null != header )
                   {
                       PositionInfo clonePosInfo = new PositionInfo();
                       UltraGridColumn column = header.Column;

                       clonePosInfo = column.PositionInfo;

                       // The visible position is recalculated so that the header renders
                       // in the correct spot when inserted between fixed columns.
                       
                       clonePosInfo.VisiblePos = (short) DragStrategy.GetNewVisiblePos( header, orderedColHeadersClone );
                       
                       if (this.band.RowLayoutStyle != RowLayoutStyle.GroupLayout ) 
                       { 
                            clonePosInfo.Level = posInfo.Level;
                            clonePosInfo.Group = posInfo.Group;
                       }
                       
                       UltraGridColumn newCol = column.Clone();
					   if ( null != newCol )
                       {
                           newCol.SetPositionInfo( clonePosInfo );

                           clonedCols.InternalAdd( newCol.Header );
                           
                           if ( null != dropColumnHeader && null != newCol.Header )
                           {
                               // A clone takes the fixed state and side of the column it is
                               // dropped next to.
                               if( dropColumnHeader.FixedResolved )
                               {
                                   newCol.Header.InternalSetFixed( true );
                                   newCol.Header.InternalSetFixOnRight( dropColumnHeader.FixOnRight );
                               }
                               else
                                   newCol.Header.InternalSetFixed( false );

                           }
                           // keep track of whether the drag col has fixed state changed or not
                           fixedStateChanged = fixedStateChanged || newCol.Header.Fixed != header.Fixed;                            

                       }
                   }
               }
            }
                
            return clonedCols;
        }

        /// <summary>
        /// Create a clone of the headers moved, there are many attributes of a header that need
        /// to be updated.  
        /// Certain values such as the visible position are calculated in relation to the
        /// new visible position of the columni
        /// 
        /// ** This method makes the assumption that the <see cref="OrderedDropColumns"/> is valid in that
        ///    the calculations for positioning in the clone method are based on these.
        /// </summary>
        /// <param name="orderedDropCols">Calculating object that contains the clones and calculated visible positions that need to be assigned to the clones.</param>
        /// <param name="dropColumn">Column that the clones are to be inserted in relation to.</param>
        /// <param name="fixedStateChanged">flag indicating if the fixed state for any of the columns changed due to the move.</param>
        /// <returns><see cref="SelectedColsCollection"/> of cloned columns with their structure updated in relation to the new ordered <see cref="System.Collections.List&lt;T&gt;"/> passed to the method.</returns>
        internal SelectedColsCollection CreateMovedColsClone(OrderedDropColumns orderedDropCols, ColumnHeader dropColumn, out bool fixedStateChanged )
        {
            fixedStateChanged = false;

            // if this happens we will not return the clone as the the OrderedColHeaders are invalid let
            // the calling method handle the null condition
            if ( orderedDropCols == null )
                return null;
            
            SelectedColsCollection clonedCols = new SelectedColsCollection();
            
            for ( int i = 0; i < this.dragItems.Count; i++ )
            {
                ColumnHeader header = this.dragItems[i] as ColumnHeader;
                if ( null != header )
                {
                    PositionInfo newPos = orderedDropCols.GetPositionInfo( header );
                    UltraGridColumn column = header.Column;
                    UltraGridColumn newCol = column.Clone();
                    if ( null != newCol )
                    {
                        newCol.SetPositionInfo( newPos );

                        clonedCols.InternalAdd( newCol.Header );
                           
                        if ( null != dropColumn && null != newCol.Header )
                        {
                            if( dropColumn.FixedResolved )
                                newCol.Header.InternalSetFixed( true );
							else
								newCol.Header.InternalSetFixed( false );
                        }

                        // keep track of whether the drag col has fixed state changed or not
                        fixedStateChanged = fixedStateChanged || newCol.Header.Fixed != header.Fixed;                     

                    }
                }               
            }
            return clonedCols;
        }

        /// <summary>
        /// the cloned columns at the current indexes match their pos info in the <see cref="OrderedDropColumns"/>
        /// </summary>
        /// <param name="newPos"><see cref="OrderedDropColumns"/> that contains the new position info of the clones</param>
        /// <param name="existingPosHeadersList">Clone of the current columns set in their new ordered position</param>
        /// <returns>True if the two lists of columns have matching visible position values according to current index</returns>
        internal static bool CompareGroupColVisiblePositions( OrderedDropColumns newPos, List<HeaderBase> existingPosHeadersList)
		{
            if ( null == newPos || null == existingPosHeadersList ) 
                return false;

            // Every header must keep the same group, level and visible position for this to return
            // true. Any non-column header gives false.
            for ( int i = 0; i < existingPosHeadersList.Count; i++ ) 
			{
				ColumnHeader header = existingPosHeadersList[i] as ColumnHeader;
                if ( null == header )
                    return false;

                PositionInfo cloneNewPos = new PositionInfo();
				cloneNewPos = newPos.GetPositionInfo( header );
                
                PositionInfo headerPosInfo = header.Column.PositionInfo;

                cloneNewPos = newPos.GetPositionInfo( header );

                if ( cloneNewPos == null || 
					 cloneNewPos.Group != headerPosInfo.Group ||
					 cloneNewPos.Level != headerPosInfo.Level ||
					 cloneNewPos.VisiblePos != headerPosInfo.VisiblePos )
				{
					return false;
				}  
				
			}
			return true;
		}

		/// <summary>
		/// Clears the headers in the list.
		/// </summary>
		/// <param name="orderedColHeadersClone"></param>
        internal static void CleanUp( List<HeaderBase> orderedColHeadersClone )
        {
           
            // the internal ordered cols for the band should not be affected by the drag
            // this list contained the original drop headers that shouldn't be disposed anyways
			if (null != orderedColHeadersClone)
                orderedColHeadersClone.Clear();
        }

        internal static bool AreAllColsInSameGroup( List<HeaderBase> colHeaderList )
        {
			if ( null == colHeaderList ) return false;
            bool areAllColsInSameGroup = true;
			UltraGridGroup firstColumnGroup = null;
			for ( int i =0; i < colHeaderList.Count; i++ )
			{
				HeaderBase headerBase = colHeaderList[i];
				if ( null == headerBase )
				{
					areAllColsInSameGroup = false;
					break;
				}

				// A null group resets the comparison, so ungrouped headers are not compared until
				// a grouped one is found.
				if ( null == firstColumnGroup )
					firstColumnGroup = headerBase.Group;
				else if ( headerBase.Group != firstColumnGroup )
				{
					areAllColsInSameGroup = false;
					break;
				}
            }
            return areAllColsInSameGroup;
        }

		internal static bool AreAllColsInSameBand( List<HeaderBase> colHeaderList, UltraGridBand band )
		{
			if ( null == colHeaderList ) return false;
			bool areAllColsInSameBand = true;
			for ( int i =0; i < colHeaderList.Count; i++ )
			{
				// Every entry must be a ColumnHeader. An empty list counts as all in the same
				// band.
				ColumnHeader column = colHeaderList[i] as ColumnHeader;
				if ( column.Band != band )
				{
					areAllColsInSameBand = false;
					break;
				}
			}
			return areAllColsInSameBand;
		}

        internal bool GetExtendedDropLocation( Point point, DropLocationInfo dropLocationInfo, ref Rectangle itemBounds )
        {      
            bool returnValue = false;

            UltraGridLayout layout = this.grid.DisplayLayout;
            if ( null != layout && null != layout.GetUIElement( false ) )
            {
                UIElement uiElement = layout.GetUIElement( false ).ElementFromPoint( point );

                // use GetType() instead of is
                if ( null!= uiElement && typeof( BandHeadersUIElement ) == uiElement.GetType() )
                {					
					UIElementsCollection displayedHeaders = uiElement.ChildElements;

					if(displayedHeaders != null) 
					{
						System.Drawing.Rectangle elementRect = System.Drawing.Rectangle.Empty;

						// just do a check to make sure that we are hovering over a GroupHeader.
						// Use the indexed loop because the header elements collection can change
						// while we are moving over it.
						for ( int i = 0; i < displayedHeaders.Count; i++ )
						{
							UIElement displayedHeader = displayedHeaders[i];

							System.Drawing.Rectangle headerRect = displayedHeader.Rect;

							// Only the horizontal extent is tested, so any header whose column
							// span covers the point matches even if it sits above or below it. The
							// edges themselves are excluded.
							if(point.X > headerRect.Left && point.X < headerRect.Right) 
							{
								HeaderBase header = displayedHeader.GetContext(typeof(ColumnHeader)) as HeaderBase;

								if(header == null)
									header = displayedHeader.GetContext(typeof(GroupHeader)) as HeaderBase;

								// if the header is a group then fill the group style structs
								if(header != null && header.IsGroup) 
								{
									dropLocationInfo.GroupHeader = (GroupHeader)header;
									// save the bounding rectangle of the group for calculation purposes
									// after the loop below
									elementRect = headerRect;

									// we found a displayed group header so we can loop out now
									break;
								}
							} 
						}
					
						// Level is the row index below the group header, counted in equal slices
						// of the column header height. Example: header bottom at 40, point.Y at
						// 75, header height 60 over 3 levels gives (75-40)/(60/3) = 1. If no group
						// header was found, elementRect stays empty and its Bottom is 0, so the
						// level is measured from the top of the element.
						int level = (point.Y - elementRect.Bottom) / (this.band.GetColumnHeaderHeight(true, true, false) / this.band.LevelCountResolved);

						dropLocationInfo.Level = level;
                    
						// load the item bounds struct with the y, height and x location so our bounding rectangle
						// method will know that it is handling a group
						int headerHeight = this.band.GetColumnHeaderHeight() / this.band.LevelCountResolved;
						
						// The highlighted bounds span one level slice directly under the group
						// header, as wide as that header.
						itemBounds.Y = elementRect.Bottom + level * headerHeight;
						itemBounds.Height = headerHeight;
						itemBounds.X = elementRect.Left;
						itemBounds.Width = elementRect.Width;
                    
					}
                }
            }

            // The drop is accepted only when a group header was found under the point and a level
            // was set.
            if ( -1 != dropLocationInfo.Level && null != dropLocationInfo.GroupHeader )
                returnValue = true;

            return returnValue;
        }
    }
}
