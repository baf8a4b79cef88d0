using System;
using System.ComponentModel;
using System.Collections.Generic;

using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Design;
using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;


using ColumnCollection = Infragistics.Win.UltraWinGrid.ColumnsCollection;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A class to provide the UIElement associated with a merged cell, which ultimately
    /// draws itself and is spatially positioned by the MergedCellUIElement.
	/// </summary>
    public partial class MergedCellUIElement : AdjustableUIElement
    {
        private List<RowUIElement> rowElements; // RowUIElements interactive with the merged cell.
        private List<CellUIElement> cellElements; // CellUIElements interactive with the merged cell.
        
        private CellUIElement       activeCellElem; // The active cell element, if present.
        private RowCellAreaUIElement activeRowElem; // The active row element, if present.

        private bool isActiveCellElemInEditMode;

        private int                 selectedCellsCount; // Number of selected cells.
        
        private int elemTop;    // Top of the element.
        private int elemHeight; // Height of the element.

        private Rectangle       clipSelfRect = Rectangle.Empty;
        private UIElementBorderStyle borderStyle;
        private System.Windows.Forms.Border3DSide borderSides = System.Windows.Forms.Border3DSide.All;

        private AppearanceData cachedAppData;

        // cache last checked CellChildElementsCacheVersion from column to 
        // minimize number of calls to InitCellElemsList
        //
        private int verifiedCellChildElementsCacheVersion = -1;

        internal MergedCellUIElement(UIElement parent)
            : base(parent, false, false)
        {
        }
        
        public MergedCellUIElement(UIElement parent, UltraGridRow row, UltraGridColumn column)
			: base (parent, true, true)
		{
			MergedCell mergedCell = column.GetMergedCell(row);

			if (mergedCell == null)
			{
				throw new InvalidOperationException("Cell designated by the specified row and column is not merged with any other cell.");
			}
			
            this.Initialize(mergedCell, 0, 0);
		}

		/// <summary>
		/// The UltraGridRow this UIElement is associated with.
		/// </summary>
		public UltraGridRow Row { get { return this.MergedCell.StartRow; } }

        /// <summary>
        /// The UltraGridColumn this UIElement is associated with.
        /// </summary>
        public UltraGridColumn Column { get { return this.MergedCell.Column; } }

        /// <summary>
        /// The UltraGridCell this UIElement is associated with.
        /// </summary>
        public UltraGridCell Cell { get { if (Row == null || Column == null) return null; return Row.Cells[Column]; } }

        internal MergedCell MergedCell { get { return (MergedCell)this.PrimaryContext; } }

        internal List<RowUIElement> RowElements { get { if (rowElements == null) rowElements = new List<RowUIElement>(); return rowElements; } }

        internal List<CellUIElement> CellElements { get { if (cellElements == null)cellElements = new List<CellUIElement>(); return cellElements; } }

        internal void Initialize(MergedCell mergedCell, int top, int height)
        {
            if (mergedCell == null)
            {
                throw new System.ArgumentNullException("mergedCell");
            }

            this.elemTop = top;
            this.elemHeight = height;
            //if the collection is dirty, then invalidate the last seen cached version by decrementing it by one.
            if (this.childElementsCollectionDirty
                ||
                this.PrimaryContext != mergedCell)
            {
                // Dropping the remembered cache version below any version the column can report
                // forces the next PositionSelf to take the full path instead of the offset-only
                // path, because the old child elements no longer describe this merged cell.
                verifiedCellChildElementsCacheVersion--;
            }

			// since we are resetting this, make sure it will get marked dirty
			this.childElementsCollectionDirty = true;

            this.PrimaryContext = mergedCell;

            // Clears the row and cell element lists; the caller refills RowElements before the
            // element is verified, since PositionSelf reads them.
            this.ResetCachedInfo();
        }

        /// <summary>
        /// Used by the ResetCachedInfo and InitCellElemsList methods and implements parts of them.
        /// </summary>
        private void ResetCellElemsList()
        {
            this.activeCellElem = null;
            this.activeRowElem = null;
            this.selectedCellsCount = 0;
            this.isActiveCellElemInEditMode = false;

            if (null != this.cellElements)
            {
                for (int i = 0, count = this.cellElements.Count; i < count; i++)
                {
                    // If the cell element hasn't been reset already by another merged cell element,
                    // then set its MergedCellElement to null.
                    //
                    CellUIElement cellElem = this.cellElements[i];
                    // Several merged cell elements can share a cell element over time, so only the
                    // link that still points at this instance is cleared; a link set by another
                    // merged cell must survive.
                    if (cellElem.MergedCellElement == this)
                        cellElem.SetMergedCellElement(null);
                }

                this.cellElements.Clear();
            }
        }

        /// <summary>
        /// Used only by PositionSelf method and resets cached information. This information needs to 
        /// get reset whenever a new merged cell is propagated into the merged cell ui element.
        /// </summary>
        private void InitCellElemsList()
        {
            // Reset active cell, cell element, and selected cell counts.
            //
            this.ResetCellElemsList();

            MergedCell mergedCell = this.MergedCell;

            UltraGridColumn column = mergedCell.Column;

            UltraGridLayout layout = column.Band.Layout;
            UltraGridCell activeCell = layout.ActiveCellInternal;
            UltraGridRow activeRow = layout.ActiveRowInternal;

            // Index of the child cell element within the child elements collection of the 
            // row cell area element.
            //
            int childElementIndex = mergedCell.ParentCollection.likelyCellElementIndex;

            // Loop through the associated row elements and add cell elements to the internal list.
            //
            for ( int i = 0, count = this.RowElements.Count; i < count; i++ )
            {
                RowCellAreaUIElement rowCellArea = (RowCellAreaUIElement)this.rowElements[i].GetDescendant(typeof(RowCellAreaUIElement));
                if (null == rowCellArea)
                    continue;
                
                CellUIElement cellElem = null;

                UIElementsCollection childElementsCollection = rowCellArea.ChildElements;
                if (childElementIndex >= 0 && childElementIndex < childElementsCollection.Count)
                {
                    cellElem = childElementsCollection[childElementIndex] as CellUIElement;
                    // A hit at the cached index is kept only when it belongs to this column,
                    // otherwise a neighbouring column's cell could be merged by mistake.
                    if (cellElem != null && column != cellElem.Column)
                        cellElem = null;
                }

                if (cellElem == null)
                {
                    cellElem = (CellUIElement)rowCellArea.GetDescendant(typeof(CellUIElement), column);

                    if (cellElem != null)
                    {
                        // The newly found position becomes the guess for the remaining rows and,
                        // through the parent collection, for the next merged cell.
                        childElementIndex = childElementsCollection.IndexOf( cellElem );
                    }
                }

                if ( null != cellElem )
                {
                    cellElem.SetMergedCellElement(this);
                    this.CellElements.Add(cellElem);

                    // Set the active row and cell elements.
                    //
                    UltraGridRow row = rowCellArea.Row;
                    if (null != row)
                    {
                        UltraGridCell cell = row.GetCellIfAllocated(column);
						
                        if (row == activeRow)
                            this.activeRowElem = rowCellArea;

						if (cell != null && cell == activeCell)
						{
							// When the active cell is in edit mode or shows a cell button, that
							// cell draws itself and is cut out of this element's region, so its
							// link to this merged cell is removed.
							this.activeCellElem = cellElem;
							this.isActiveCellElemInEditMode = cell.IsInEditMode && LayoutUtility.IsElementInActiveScrollRegion(this.activeCellElem);
							if (this.IsActiveCellElemDrawn)
								cellElem.SetMergedCellElement(null);
						}

                        // Increment the counter if the associated row or cell is selected.
                        //
                        if ( row.Selected || (null != cell && cell.Selected) )
                            this.selectedCellsCount++;
                    } // if ( null != row )
                } // if ( null != cellElem )

            } // for ( int i = 0, count = this.RowElements.Count; i < count; i++ )
            
            // Update the (pruning) index.
            mergedCell.ParentCollection.likelyCellElementIndex = childElementIndex;

            // Resolve the cached appearances to avoid resolving them subsequently.
            //
            AppearancePropFlags requestedProps = AppearancePropFlags.AllRenderAndCursor;
            cachedAppData = new AppearanceData();
            // The cached appearance is resolved as Selected only when every cell element counted
            // as selected; with a mix, or with no cell elements and a count of zero, the equality
            // decides the state, so zero of zero also resolves as Selected.
            mergedCell.ResolveAppearance(ref this.cachedAppData, ref requestedProps, this.selectedCellsCount == this.CellElements.Count ? CellState.Selected : CellState.None );
        }

        private void ResetCachedInfo()
        {
            if ( null != this.rowElements )
                this.rowElements.Clear();

            this.ResetCellElemsList();
        }

        internal void OnEmbeddableElementMouseDown(object sender, EmbeddableMouseDownEventArgs e)
        {
            Point point = new Point(e.MouseArgs.X, e.MouseArgs.Y);

			// Only a check editor that is enabled, writable and not yet in edit mode is put into
			// edit mode here, so a single click toggles it without first activating the cell.
			if (this.ShouldMannuallyEnterEditMode(point))
			{
				CellUIElement cellElem = GetCellElemFromPoint( point );
				EmbeddableUIElementBase editorElem = cellElem != null ? cellElem.FindEmbeddableUIElement(false) : null;

				if ( null != editorElem && null != editorElem.Editor )
				{
					editorElem.Editor.EnterEditMode(editorElem);
				}
			}
        }

        internal void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            // Returns the values resolved once in InitCellElemsList instead of resolving the
            // merged cell appearance again for each request.
            AppearanceData.Merge(ref appData, ref this.cachedAppData, ref requestedProps);
        }

        /// <summary>
        /// Shrinks the clip rect by one pixel at the top and bottom where it lines up with the
        /// outer edge of the first or last row, so this element does not paint over a shared row
        /// border. A rect at Y 10, height 40 starting on the row's top becomes Y 11, height 39.
        /// </summary>
        private static void ExcludeHorizBorders(ref Rectangle mergedCellClipRect, RowUIElementBase firstRowElem, RowUIElementBase lastRowElem)
        {
            if ( null != firstRowElem )
            {
                if( mergedCellClipRect.Y == firstRowElem.Rect.Y )
                {
                    mergedCellClipRect.Y++;
                    mergedCellClipRect.Height--;
                }
            }

            if ( null != lastRowElem )
            {
                if( mergedCellClipRect.Bottom == lastRowElem.Rect.Bottom )
                {
                    mergedCellClipRect.Height--;
                }
            }
        }

        // Returns the clip self rect of the row element, or its rect if the clip self rect is empty.
        // 
        private static Rectangle GetRowClipRect( RowUIElementBase rowElem )
        {
            Rectangle clipRect = rowElem.ClipSelfRect;
            if ( clipRect.IsEmpty )
                clipRect = rowElem.Rect;
            
            return clipRect;
        }
        
        /// <summary>
        /// Returns false and disposes the element when no row or cell element was found, so callers
        /// must stop using it after a false result.
        /// </summary>
        private bool PositionSelf()
        {
			UltraGridColumn column = this.Column;
			UltraGridBand band = column.Band;
			
			// Needed to determine the clip rect and the borders.
            //
            RowUIElementBase firstRowElem = null, lastRowElem = null;
            CellUIElement    cellElem = null;

            this.InitCellElemsList();

            if ( this.RowElements.Count > 0 )
            {
                firstRowElem = this.rowElements[0];
                lastRowElem = this.rowElements[this.RowElements.Count - 1];
            }

            if ( this.CellElements.Count > 0 )
                cellElem = this.cellElements[0];

            // If the cell element, first, and last row element are non-null then proceed,
            // otherwise the merged cell element is not needed.
            //
            if ( null != cellElem && null != firstRowElem && null != lastRowElem )
            {
                // Update the rectangle.
                //
                this.borderStyle = cellElem.BorderStyle;
                Rectangle newRect = cellElem.Rect;
                newRect.Y = this.elemTop;
                newRect.Height = this.elemHeight;

                // Update the drawing rectangles.
                //
                Rectangle drawRect = this.Rect;
				// The cheap offset path applies only when the size is unchanged, the column's cell
				// child elements have not changed since the last full pass, and the content is not
				// placed in the visible rect, because that placement depends on the clip rect and
				// needs a full reposition.
				bool optimizeRectPositioning = drawRect.Size == newRect.Size;

                // Make sure the cell child elements haven't changed since they were last verified.
				//
				//Also, make sure that the column itself isn't using merged style scrolling.
				//
				if (optimizeRectPositioning
					&&
					this.verifiedCellChildElementsCacheVersion == column.CellChildElementsCacheVersion
					&&
					MergedCellContentArea.VisibleRect != column.MergedCellContentAreaResolved)
				{
					// Optimize the offsetting out if the element size hasn't changed.
                    //
					this.Offset(newRect.X - drawRect.X, newRect.Y - drawRect.Y, true);

                    this.childElementsCollectionDirty = false;
				}
				else
				{
                    // remember the cache vesion on which we are verifying -
                    // CellChildElementsCacheVersion gets incremented for relevant
                    // cell property changes, so we can stop calling InitCellElemsList
                    // if the children have not changed
                    //
                    this.verifiedCellChildElementsCacheVersion = column.CellChildElementsCacheVersion;

                    // Assigning Rect repositions the child elements, which is the full path the
                    // offset branch avoids.
                    this.Rect = newRect;
				}

                // Handle overlapped cell borders.
                //
                Rectangle mergedCellClipRect = newRect;

                // Establish a ClipRect, i.e. don't draw the parts that are outside the visible bounds.
                Rectangle firstRowClipRect = GetRowClipRect( firstRowElem );
                // Clips the top to the first row's visible top. With the merged cell at Y 0,
                // height 100 and the first row clipped from Y 30, the result is Y 30, height 70.
                int adjust = System.Math.Max( mergedCellClipRect.Y, firstRowClipRect.Y );
                mergedCellClipRect.Height += mergedCellClipRect.Y - adjust;
                mergedCellClipRect.Y = adjust;

                Rectangle lastRowClipRect = GetRowClipRect( lastRowElem );
                // Clips the bottom to the last row's visible bottom, so rows scrolled out below
                // are not painted.
                mergedCellClipRect.Height = System.Math.Min( mergedCellClipRect.Height, lastRowClipRect.Bottom - mergedCellClipRect.Y );

                Rectangle cellClipRect = cellElem.ClipSelfRect;
                if ( !cellClipRect.IsEmpty )
                {
                    // Horizontal clipping follows the first cell element, so a partly scrolled
                    // column is clipped the same way as its ordinary cells.
                    mergedCellClipRect.X = cellClipRect.X;
                    mergedCellClipRect.Width = cellClipRect.Width;
                }

				RowCellAreaUIElementBase rowCellArea = cellElem.RowCellAreaElement;

                // if we are using fixed headers, then adjust our clip self rect so it doesn't
                // extend to the left of the row cell area's inner rect.
                if ( rowCellArea.usingFixedHeaders )
				{
					// With fixed headers, the part left of the inner rect of the row cell area is
					// cut off so the merged cell does not draw under fixed columns.
					int offsetFromRectInsideBordersAtX = rowCellArea.RectInsideBorders.X - mergedCellClipRect.X;

					if ( offsetFromRectInsideBordersAtX > 0 )
					{
						mergedCellClipRect.X += offsetFromRectInsideBordersAtX;
						mergedCellClipRect.Width -= offsetFromRectInsideBordersAtX;
					}
				}                

                this.borderSides = System.Windows.Forms.Border3DSide.All;

                // This test comes after rowCellArea was already used for usingFixedHeaders above,
                // so it only guards the border adjustments.
                if ( null != rowCellArea )
                {
                    bool useRowLayout = band.UseRowLayoutResolved;

                    if ( band.Layout.CanMergeAdjacentBorders( rowCellArea.BorderStyle, borderStyle ) )
					{
						if ( ! useRowLayout )
						{
							Rectangle rowCellAreaRect = rowCellArea.Rect;

							// If we are on the left, we need to cut off the left border.
							//
							if ( newRect.X == rowCellAreaRect.X + 1 )
								borderSides &= ~System.Windows.Forms.Border3DSide.Left;

							// If we are on the right, we need to cut off the right border.
							//
							if ( mergedCellClipRect.Right + 1 == rowCellAreaRect.Right )
								borderSides &= ~System.Windows.Forms.Border3DSide.Right;

							// Also need to cut off the top and bottom borders as we are overdrawing them.
							//
							MergedCellUIElement.ExcludeHorizBorders( ref mergedCellClipRect, firstRowElem, lastRowElem );
						}
				    	else if ( firstRowElem.topBorderOverlappedWithHeaders )
				    	{
				    		// If the merged cell is overlapping the headers, then we need to make it so that
				    		// apart from the left and right borders, the merged cell leaves a one pixel boundary
				    		// at the top.
				    		//
				    		MergedCellUIElement.ExcludeHorizBorders( ref mergedCellClipRect, firstRowElem, null );
				    	}
					}
                    else if ( !useRowLayout && rowCellArea.mergeableCellBordersBetweenRows )
                    {
                        // The borders between the rows are merged, so don't draw the top border.
                        // 
                        borderSides &= ~System.Windows.Forms.Border3DSide.Top;
                    }
                    // If the merged cell's border style is none, and the adjacent cells are not
                    // none, then we need to cut off the borders that are between the cells so
                    // we don't draw over them.
                    // 
					else if ( UIElementBorderStyle.None == borderStyle && UIElementBorderStyle.None != rowCellArea.BorderStyle )
					{
						MergedCellUIElement.ExcludeHorizBorders( ref mergedCellClipRect, firstRowElem, lastRowElem );
					}
                } // if ( null != rowCellArea )

                // Update the clip self rect to the new region.
                //
				this.clipSelfRect = (newRect != mergedCellClipRect) ? mergedCellClipRect : Rectangle.Empty;
				
                // Return true as the self rect was successfully updated.
                //
                return true;
            }
            else // Nothing to draw so dispose the merged cell element
            {
                if ( !this.Disposed )
                    this.Dispose();
                
                return false;
            }
        }

        private static Rectangle GetCellRectHelper( CellUIElement cellElem, bool includeEntireRowHeight )
        {
            Rectangle ret = cellElem.Rect;
            Rectangle cellAreaRect = cellElem.RowCellAreaElement.Rect;
            System.Windows.Forms.Border3DSide borderSides = cellElem.BorderSides;

            if ( includeEntireRowHeight == false )
            {
                // When the cell hides its top or bottom border and sits one pixel inside the row
                // cell area, the rect is grown by that pixel so the region also covers the border
                // line.
                if ( ( borderSides & System.Windows.Forms.Border3DSide.Top ) == 0 && 
                    ret.Y - 1 == cellAreaRect.Y )
                {
                    ret.Y--;
                    ret.Height++;
                }
                if ( ( borderSides & System.Windows.Forms.Border3DSide.Bottom ) == 0 && 
                    ret.Bottom + 1 == cellAreaRect.Bottom )
                {
                    ret.Height++;
                }
            }
            else
            {
                // A selected row or a hot-tracked row without the mouse on the cell uses the whole
                // row cell area height.
                ret.Y = cellAreaRect.Y;
                ret.Height = cellAreaRect.Height;
            }

            return ret;
        }

        private Region CreateRegion(bool forceCreation)
        {
            // The region created here is new each time, except the one returned by the base Region
            // property, and callers dispose it.
            Region region = !this.clipSelfRect.IsEmpty 
                ? new Region( this.clipSelfRect ) 
                : base.Region;

            if ( this.IsActiveCellElemDrawn )
            {
                if ( null == region )
                    region = new Region( this.ClipRect );

                // Exclude the active cell element region.
                //
                Rectangle activeCellElemRect = GetCellRectHelper( this.activeCellElem, false );
                // The active cell in edit mode or with a button is excluded, since that cell
                // element draws itself over this element.
                region.Exclude( activeCellElemRect );
            }
            else if (forceCreation && region == null)
            {
                region = new Region(this.ClipRect);
            }

            return region;
        }

        private bool IsActiveCellElemDrawn
        {
            get
            {
                return null != this.activeCellElem
                    && (this.isActiveCellElemInEditMode || IsCellStyleButton(activeCellElem));
            }
        }

        private static bool IsCellStyleButton(CellUIElementBase cellElem)
        {
            if (cellElem != null)
            {
                CellButtonUIElement cellButtonElem = (CellButtonUIElement)GridUtils.GetChild(cellElem, typeof(CellButtonUIElement));
                if (cellButtonElem != null)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Returns focus rect for rendering focus on active cell or row. This method does not verify
        /// whether the active cell or row are part of this merged cell ui element and further more
        /// this method only works when active cell or active row are shown on screen.
        /// </summary>
        private Rectangle GetFocusRectHelper()
        {
            UIElement focusElem = null;

            // We can make this check sincethese element are only assigned when InitCellElemsList is
            // called which only happens when the merged cell element is changed. Which means that 
            // if they are not null then they are all part of this merged cell ui element.
            // 
            if ( null != this.activeCellElem )
                focusElem = this.isActiveCellElemInEditMode ? null : this.activeCellElem;
            else if ( null != this.activeRowElem )
            {
                UltraGridBand activeBand = null != this.MergedCell ? this.MergedCell.Band : null;
                if ( null != activeBand && null != activeBand.Layout )
                    focusElem = null == activeBand.Layout.ActiveCell ? this.activeRowElem : null;
            }

            // Focus is drawn only inside the active scroll region, so an unsynchronized region
            // does not show a second focus rect.
            if ( null != focusElem && LayoutUtility.IsElementInActiveScrollRegion(this) )
                return focusElem.RectInsideBorders;

            return Rectangle.Empty;
        }

        /// <summary>
        /// Returns CellUIElement at the given point where the point is specified in the UIElement's coordinate 
        /// system.
        /// </summary>
        private CellUIElement GetCellElemFromPoint( Point point )
        {
            if ( null != this.cellElements )
            {
                for ( int i = 0; i < cellElements.Count; i++ )
                {
                    CellUIElement cellElem = cellElements[i];
                    
                    // Point and cell rects are in the same coordinates, and the first matching
                    // cell wins.
                    if ( null != cellElem && cellElem.Rect.Contains(point) )
                        return cellElem;
                }
            }

            return null;
        }

        /// <summary>
        /// Determines whether an embeddable string element embedded in one of the merged cell elements
        /// need to be manually placed into edit mode.
        /// </summary>
        /// <param name="point">Point is in this UIElement's coordinate system</param>
        private bool ShouldMannuallyEnterEditMode( Point point )
        {
            CellUIElement cellElem = GetCellElemFromPoint( point );
            EmbeddableUIElementBase editorElem = null != cellElem ? cellElem.FindEmbeddableUIElement(false) : null;

            return null != editorElem 
				&& editorElem.Editor is CheckEditor 
				&& null != editorElem.Owner 
				// Handle the scenario where the editor is already in edit mode
				// but the cell isn't. This can occur if the editor is activated
				// directly without calling the cell's EnterEditMode so nothing
				// will be forwarded to the owner.
				//
				&& false == editorElem.IsInEditMode
				&& false == editorElem.Owner.IsReadOnly( editorElem.OwnerContext )
				&& editorElem.Owner.IsEnabled( editorElem.OwnerContext );
        }

        // Since must draw merged cells in certain order, subdivide the cells into several
        // regions and draw them in turn.
        //
        private void CalculateSpecialRegions( out Region selectedRegion, out CellUIElement activeCellElem, out CellUIElement hotTrackedCellElem )
        {
            selectedRegion = null;
            activeCellElem = null;
            hotTrackedCellElem = null;
            UltraGridColumn column = this.Column;

            // Find the hot-tracked and active cell elements and the selected region.
            for ( int pass = 0; pass < 3; pass++ )
            {
                for ( int i = 0, count = this.cellElements.Count; i < count; i++ )
                {
                    CellUIElement cellElem = this.cellElements[i];
                    UltraGridRow row = cellElem.Row;

                    if ( 0 == pass ) // * * * * * hot-tracked cell elements
                    {
                        if ( GridUtils.IsRowHotTracking( cellElem ) &&
                            ( row.HasRowHotTrackingAppearances || row.HasCellHotTrackingAppearances(column) ) )
                        {
                            hotTrackedCellElem = cellElem;
                            // Only the first hot-tracked cell element is kept.
                            break;
                        }
                        continue;
                    }
                    else if ( 1 == pass ) // * * * * * active cell elements
                    {
                        if ( null != this.activeRowElem && row == this.activeRowElem.Row )
                        {
                            if ( cellElem != hotTrackedCellElem )
								activeCellElem = cellElem;
                            break;
                        }
                        continue;
                    }
                    else if ( cellElem != activeCellElem && cellElem != hotTrackedCellElem )
                    {
                        if ( null == selectedRegion )
                            selectedRegion = new Region( Rectangle.Empty );

                        UltraGridCell cell = null != row ? row.GetCellIfAllocated(column) : null;
                        if ( null != cell && cell.Selected )
                            selectedRegion.Union( GetCellRectHelper( cellElem, false ) );
                        else if ( null != row && row.Selected )
                            selectedRegion.Union( GetCellRectHelper( cellElem, true ) );
                    }
                }
            }
        }

        #region UIElement Overrides

		public override UIElementBorderStyle BorderStyle { get { return Column.Band.BorderStyleCellResolved; } }

		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				return this.borderSides;
			}
		}
        
        /// <summary>
        /// Indicates whether the element needs clipping. 
        /// </summary>
        protected override bool ClipSelf { get { return !this.clipSelfRect.IsEmpty || this.IsActiveCellElemDrawn; } }
        
        /// <summary>
        /// Represents the Region object. Overridden to create a new region using the 
        /// clip self rect.
        /// </summary>
        public override Region Region { get { return CreateRegion( true ); } }

        public override Region ThemedElementRegion { get { return CreateRegion( false ); } }

        protected override bool DrawsFocusRect { get { return !this.GetFocusRectHelper().IsEmpty; } }

        public override Infragistics.Win.AppStyling.UIRole UIRole { get { return StyleUtils.GetRole(this.MergedCell.Band, StyleUtils.Role.Cell); } }

        /// <summary>
        /// Because apparently nobody ever updates documentation, even inside the company, here's the spi for this method:
        /// 
        /// protected virtual void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        /// A virtual method that can be overridden in a derived class to initialize the AppearanceData. For example, 
        /// CellUIElement will use the underlying UltraGridCell object's ResolveAppearance method to initialize the 
        /// appearance properties.
        /// 
        /// Parameters:
        /// appData	
        /// [ref] An uninitialized AppearanceData object.
        /// 
        /// requestedProps	
        /// [ref] A flag that indicates which properties to initialize. After the method is called, this flag is changed 
        /// to indicate which properties were not initialized. This allows the caller to determine which properties should be
        /// merged with other objects that are applied at the next level of hierarchy.
        /// </summary>
        /// <remarks>
        /// The properties of the appearance data that have not been initialized should be set to default values. 
        /// Note : This method is only intended to be overridden, it is not intended to be called directly like other protected methods.
        /// 
        /// see also: <b>UIElement</b>,<b>UIElement.ResolveAppearance</b>.<H3>Example</H3>Below is an example of how this method would be overridden.<BLOCKQUOTE style="MARGIN-RIGHT: 0px">[C#] 
        /// InitAppearance(ref appData, ref requestedProps):<br /><b>protected override void </b>InitAppearance(<b>ref </b>AppearanceData appData, <b>ref </b>AppearancePropFlags requestProps)<br />{<br />if</b> ( ( requestedProps &amp; (AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle)) != 0 )<br /> {<br />   appData.BackColor = Color.WhiteSmoke;<br />   appData.BackColor2 = Color.Red;<br />   appData.BackGradientStyle = GradientStyle.Horizontal;<br />   requestedProps &amp;= ~(AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle);<br /> } <br />// Request properties that will be initialized by the base control element<br />base.InitAppearance( appData, requestedProps);<br />}<br />[Visual Basic]<br /><b>Protected Overrides Sub </b>InitAppearance(<b>ByRef </b>appData<b> As </b>AppearanceData, <b>ByRef </b>requestedProps<b> As </b>AppearancePropFlags)<br />    <b>If </b>((requestedProps <b>And </b>(AppearancePropFlags.BackColor <b>Or </b>AppearancePropFlags.BackColor2 <b>Or </b>AppearancePropFlags.BackGradientStyle)) &lt;&gt; 0) <b>Then</b><br />        appData.BackColor = Color.WhiteSmoke<br />        appData.BackColor2 = Color.Red<br />        appData.BackGradientStyle = GradientStyle.Horizontal<br />        requestedProps <b>And</b>= <b>Not</b>(AppearancePropFlags.BackColor <b>Or </b>AppearancePropFlags.BackColor2 <b>Or </b>AppearancePropFlags.BackGradientStyle)<br />    <b>End If</b><br />    <b>' Request properties that will be initialized by the base control element</b><br />    <b>MyBase</b>.InitAppearance(appData, requestedProps)<br /><b>End Sub</b> </BLOCKQUOTE>
        /// </remarks>
        /// <param name="appData">
        /// An uninitialized AppearanceData object.
        /// </param>
        /// <param name="requestedProps">
        /// A flag that indicates which properties to initialize.  After the method is called, this flag is changed to indicate which properties were not initialized.  This allows the caller to determine which properties should be merged with other objects that are applied at the next level of hierarchy.
        /// </param>
        protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            // Child elements inherit the appearance resolved for the whole merged cell rather than
            // for one row.
            this.ResolveAppearance(ref appData, ref requestedProps);
        }
        
        /// <summary>
        /// Returns a context from a merged cell element. The contexts that are returned
        /// are either UltraGridCell if requested type is UltraGridCell and UltraGridRow if
        /// the requested type is UltraGridRow.
        /// </summary>
        /// <param name="type">The type of object to return.</param>
        /// <param name="checkParentElementContexts">Whether to look at the parent UIElement contexts.</param>
        /// <returns>object corresponding to the requested type, object of the same type as the passed
        /// in type.</returns>
        public override object GetContext(Type type, bool checkParentElementContexts)
        {
            if ( typeof(UltraGridCell) == type )
                return this.Cell;
            else if ( typeof(UltraGridRow) == type )
                return this.Row;

            return base.GetContext( type, checkParentElementContexts );
        }

        /// <summary>
        /// If the passed in type is UltraGridRow or UltraGridCell and the contexts of same type are present
        /// in the passed in array then determines whether the row and column of the passed in contexts are 
        /// same as those of this merged cell element. If they are then returns this instance.
        /// </summary>
        public override UIElement GetDescendant(Type type, object[] contexts)
        {
            if (null != contexts && IsContextOfType(this,type))
            {
                bool foundRow = true;
                for( int i = 0; foundRow && i < contexts.Length; i++ )
                {
                    UltraGridRow thisRow = contexts[i] as UltraGridRow;
                    
                    if ( null == thisRow )
                    {
                        UltraGridCell thisCell = contexts[i] as UltraGridCell;
                        thisRow = null != thisCell ? thisCell.Row : null;
                    }

                    // Every row or cell in the contexts must be merged with this element's start
                    // row; a context of another type ends the match.
                    foundRow &= null != thisRow && this.Column.AreCellsMerged( this.Row, thisRow );
                }
                if (foundRow) return this;
            }

            return base.GetDescendant(type, contexts);
        }

		/// <summary>
		/// Called to determine whether the element wants OnInputNotification to be called
		/// </summary>
		/// <param name="inputType">Mouse, keyboard, etc.</param>
		/// <param name="point">Point at which the element of interest was clicked.</param>		
		protected override bool WantsInputNotification(UIElementInputType inputType, Point point)
		{
			CellUIElement cellElem = GetCellElemFromPoint( point );

			// Returning true when the cell is already in edit mode would
			// cause the merged cell element mouse processing to call OnInputNotification on the 
			// merged cell element thus preventing the editor element from receiving mouse
			// messages.
			//
			if ( null != cellElem && cellElem.IsInEditMode )
				return false;

			if (this.ShouldMannuallyEnterEditMode(point))
				return true;

			// Hyper-link support for Embeddable elements.
			EmbeddableUIElementBase editorElem = CellUIElementBase.FindEmbeddableUIElement(this.childElementsCollection,false);
			if ( editorElem is FormattedLinkEmbeddableUIElement )
			{
				FormattedTextUIElement fte = (FormattedTextUIElement)editorElem.GetDescendant(typeof(FormattedTextUIElement));
				if ( null != fte
					&& fte.HasMouseActionAt(point) )
					return true; //On every mouse move we need to change cursor
			}

			// Mouse down, double click and drag-drop are left to the cell elements below; all
			// other input is handled here.
			return ( UIElementInputType.MouseDown != inputType	&& 
				UIElementInputType.MouseDoubleClick != inputType &&
				UIElementInputType.DragDrop != inputType	);
		}

        /// <summary>
        /// Determines whether the point (in this element's coordinate system) is 
        /// contained within this element. The method takes into account the 
        /// element's clip region.
        /// </summary>
        /// <param name="point">The Point object to check, in the coordinates of the element's parent.</param>
        /// <param name="ignoreClipping">Indicates whether clipping should be taken into account. If ignoreClipping 
        /// is false, we take the element's clip region into account when calculating whether the point lies within the element.</param>
        /// <returns>Whether the point is contained within this element.</returns>
		public override bool Contains(Point point, bool ignoreClipping)
		{
			Rectangle rect = this.clipSelfRect;

			if ( !rect.IsEmpty )
			{
				// clipSelfRect is stored in left-to-right coordinates, so it is mirrored before
				// being tested against the point.
				rect = this.AdjustRectForRightToLeft( rect );

				if ( !rect.Contains( point ) )
					return false;
			}

			return base.Contains (point, ignoreClipping);
		}

        // Overrode DrawBackColor since our drawing is done in the
        // DrawChildElements and the merged cell element is always transparent.
        //
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // No-op. Don't propagate the call. Since the merged cell element is always transparent,
            // it acocmplishes nothing by drawing back color.
        }

        // Need to draw selected, hot-tracked and active cell elements last because cell merging
        // does not allow us to do that. Otherwise if the merged cells are adjacent to each other,
        // we'll see borders of one merged cell in another merged cell.
        //
        protected override void DrawChildElements(ref UIElementDrawParams drawParams)
        {
            MergedCell mergedCell = this.MergedCell;

            Region activeCellRegion = null;
            CellUIElement activeCellElem = null, hotTrackedCellElem = null;
            if ( null != mergedCell )
                this.CalculateSpecialRegions( out activeCellRegion, out activeCellElem, out hotTrackedCellElem );

            // With nothing special to draw, the children are drawn once with the ordinary clip.
            if ( null == activeCellRegion && null == activeCellElem && null == hotTrackedCellElem )
            {
                base.DrawChildElements( ref drawParams );
                return;
            }

            // Graphics.Clip returns a copy, so restoring it in the finally block undoes all the
            // exclusions and clips set below.
            Region origClip = drawParams.Graphics.Clip;
            AppearanceData origAppData = this.cachedAppData;

            // Instantiate clip regions for the regions.
            //
            Region hotTrackedRegion = null == hotTrackedCellElem ? null 
                : new Region(GetCellRectHelper(hotTrackedCellElem, !hotTrackedCellElem.isMouseOverCell));
            
            Region activeRegion = null == activeCellElem ? null 
                : new Region( GetCellRectHelper( activeCellElem, activeCellElem != this.activeCellElem ) );

            try
            {
                if (activeCellRegion != null)
                    drawParams.Graphics.ExcludeClip( activeCellRegion );

                if (activeRegion != null)
                    drawParams.Graphics.ExcludeClip( activeRegion );
                if (hotTrackedRegion != null)
                    drawParams.Graphics.ExcludeClip( hotTrackedRegion );

                // First pass draws everything except the special regions; those are drawn
                // afterwards, each clipped to its own region, so their borders sit on top of
                // neighbouring merged cells.
                base.DrawChildElements( ref drawParams );

                // Order is hot-tracked, then selected, then active, so the active cell is painted
                // last and ends up on top.
                for ( int i = 0; i <= 2; i++ )
                {
                    bool drawActive = 2 == i;
                    bool drawSelected = 1 == i;
                    bool drawHotTrack = 0 == i;

                    Region currentRegion = null;
                    if ( drawSelected )
                        currentRegion = activeCellRegion;
                    else if ( drawActive )
                        currentRegion = activeRegion;
                    else if ( drawHotTrack )
                        currentRegion = hotTrackedRegion;

                    if ( null != currentRegion )
                    {
                        AppearanceData appData = new AppearanceData();
                        AppearancePropFlags requestedProps =
                            AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle | AppearancePropFlags.BackHatchStyle
                            | AppearancePropFlags.BorderColor | AppearancePropFlags.FontData | AppearancePropFlags.ForeColor;

                        CellState cellState = CellState.None;
                        UltraGridRow row = null;
                        if ( drawSelected )
                        {
                            cellState |= CellState.Selected;
                        }
                        else if ( drawActive )
                        {
                            cellState |= CellState.ActiveRow;
                            if ( null != this.activeCellElem )
                                cellState |= CellState.ActiveCell;

                            row = null != activeCellElem ? activeCellElem.Row : null;
                        }
                        else if ( drawHotTrack )
                        {
                            cellState |= CellState.HotTrackedRow;
                            // Hot-tracked cell state is added only when the mouse is over the cell
                            // itself, not just over the row.
                            if ( hotTrackedCellElem.isMouseOverCell )
                                cellState |= CellState.HotTrackedCell;

                            row = null != hotTrackedCellElem ? hotTrackedCellElem.Row : null;
                        }

                        if ( null == row )
                        {
                            mergedCell.ResolveAppearance( ref appData, ref requestedProps, cellState );
                        }
                        else
                        {
                            UltraGridCell cell = row.GetCellIfAllocated( mergedCell.Column );
                            if ( row.Selected || ( null != cell && cell.Selected ) )
                                cellState |= CellState.Selected;

                            row.ResolveMergedCellAppearance( mergedCell.Column, ref appData, ref requestedProps, cellState );
                        }

                        // also take the other render properties from the current draw params
                        requestedProps ^= AppearancePropFlags.AllRender & ~( AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle | AppearancePropFlags.BackHatchStyle
                            | AppearancePropFlags.BorderColor | AppearancePropFlags.FontData | AppearancePropFlags.ForeColor );
                        AppearanceData.Merge( ref appData, ref drawParams.AppearanceData, ref requestedProps );
                        
                        // Update this MergedCellUIElement's cached appearance data. Since all we are doing is DrawChildElements
                        // do we don't want to pass the new resolved appearance to child elements since they may propagate
                        // certain properties like back color, border color and such which we don't want in this case. However
                        // we do want to update the cached appearance of this MergedCellUIElement so the next time DrawChildElements
                        // are being called, the cached appearance is used to draw the correct background of the merged cell.
                        // 
                        drawParams.AppearanceData = appData;
                        // The cached appearance is changed only while these children draw and is
                        // restored in the finally block.
                        this.cachedAppData = appData;

                        if ( null != origClip )
                            currentRegion.Intersect( origClip );
                        else
                        {
                            // Without a clip on the graphics, the region is limited to this
                            // element's own region so drawing stays within the merged cell.
                            using ( Region clr = this.CreateRegion( true ) )
                                currentRegion.Intersect( clr );
                        }

                        drawParams.Graphics.Clip = currentRegion;

                        base.DrawChildElements( ref drawParams );
                    }
                }
            }
            finally
            {
                this.cachedAppData = origAppData;
                drawParams.Graphics.Clip = origClip;

                // We should dispose our cloned regions to avoid memory leaks.
                //
                origClip.Dispose( );
                if (activeCellRegion != null)
                    activeCellRegion.Dispose( );
                if (activeRegion != null)
                    activeRegion.Dispose( );
                if (hotTrackedRegion != null)
                    hotTrackedRegion.Dispose( );
            }
        }

        /// <summary>
        /// Overridden. Since merged cell element should not be drawn itself, we want to 
        /// skip its drawing.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            // No-op. Don't propagate the call. Since the merged cell element is always transparent,
            // it acocmplishes nothing by drawing an image background.
        }

        /// <summary>
        /// Intersects the given rectangle with the clip self rect of this element. The given rectangle should
        /// be in this elements coordinate system. The passed in rectangle coordinates are offset by the 
        /// rightToLeftOffset and also should take zoom factor into account.
        /// </summary>
        protected override Rectangle IntersectInvalidRect( Rectangle invalidRect, int rightToLeftOffset, float zoomFactor )
        {
            if ( this.clipSelfRect.IsEmpty )
                return base.IntersectInvalidRect( invalidRect, rightToLeftOffset, zoomFactor );

            Rectangle clipSelfRect = this.clipSelfRect;

            // Restablish the right-to-left coordinates if the rect is right-to-left.
            //
            if ( this.RightToLeftResolved )
                UIElementDrawParams.MirrorRect( this.rectValue, ref clipSelfRect, false );

            clipSelfRect.Offset( rightToLeftOffset, 0 );

            return Rectangle.Intersect( Utilities.GetRectangleForZoomFactor( clipSelfRect, zoomFactor, false ), invalidRect );
        }

        protected override void VerifyChildElements(ControlUIElementBase controlElement, bool recursive)
        {
            if ( this.childElementsCollectionDirty )
            {
                // If we're unable to update self then simply return.
                //
                if ( !this.PositionSelf() )
                    return;
            }

            base.VerifyChildElements(controlElement, recursive);
        }


        protected override void PositionChildElements()
		{
            // When the grid is in the printman, we want to make sure editors are transparent
            // however image renderers are not. So, correctly determine whether the value being
            // displayed for display in the cell is an image by doing the same masquerade that
            // column.GetEditor does
            EmbeddableUIElementBase editorElem = CellUIElementBase.FindEmbeddableUIElement(childElementsCollection, true);
			UltraGridColumn column = this.Column;
			UltraGridRow row = this.Row;

            EmbeddableEditorBase editor = column.GetEditor(row);
            object cellValue = column.ShouldCheckForImageCellValue ? row.GetCellValue(column) : null;

            // An image value shown through a non-image editor is drawn with the layout's image
            // renderer, the same substitution the column makes when it gets its editor.
            if (cellValue is Image && !(editor is EmbeddableImageRenderer))
                editor = row.Layout.ImageRenderer;
            
            // The existing editor element is passed back in so it can be reused instead of
            // rebuilt.
            editorElem = editor.GetEmbeddableElement(this, column.EditorOwnerInfo, this, false, false, false, false, editorElem);

			Rectangle contentsRect = this.RectInsideBorders;

			// When the merged cell content is placed in the visible rect, restrict the editor
			// to the visible part of the merged cell.
			// 
			if (MergedCellContentArea.VisibleRect == column.MergedCellContentAreaResolved)
			{
				if (!this.clipSelfRect.IsEmpty)
				{
					Rectangle clipSelfRect = this.clipSelfRect;
					if (null != this.CellElements && this.CellElements.Count > 0)
					{
						CellUIElement cellElem = this.CellElements[0];
						if (null != cellElem)
							clipSelfRect.Height = Math.Max(clipSelfRect.Height, cellElem.Rect.Height);
					}

					int top = Math.Max(contentsRect.Y, clipSelfRect.Y);
					int bottom = Math.Min(contentsRect.Bottom, clipSelfRect.Bottom);
					contentsRect.Y = top;
					contentsRect.Height = bottom - top;
				}

				DataAreaUIElement dataAreaElem = (DataAreaUIElement)this.GetAncestor(typeof(DataAreaUIElement));
				if (null != dataAreaElem)
					dataAreaElem.dontUseUseScrollWindow = true;
			}

            editorElem.Rect = contentsRect;

			this.ChildElements.Clear();
			this.ChildElements.Add(editorElem);
			// Set the merged cell ui element's tooltip item.
			// 
			this.ToolTipItem = MergedCellElementToolTipItem.VALUE;
		}

        protected override void DrawFocus(ref UIElementDrawParams drawParams)
        {
            // When we get a notification to draw focus we shouldd check the IsElementInActiveScrollRegion so the
            // focus rect is wn not drawn if cell is in unsynchronized area that's not synchronizing.
            // 
            Rectangle rect = this.GetFocusRectHelper();
            if ( !rect.IsEmpty )
                drawParams.DrawFocusRectangle( rect );
        }
        #endregion  // UIElement Overrides

        // We should offset the clip-self rect as well in the event of rect offsetting.
        //
        /// <summary>
        /// Offsets the element rect and all of it's children.
        /// </summary>
        /// <param name="deltaX">The number of pixels to offset the element to the left.</param>
        /// <param name="deltaY">The number of pixels to offset the element upward.</param>
        /// <param name="recursive">Indicates whether to offset children.</param>
        public override void Offset(int deltaX, int deltaY, bool recursive)
        {
            if ( !this.clipSelfRect.IsEmpty )
                this.clipSelfRect.Offset(deltaX, deltaY);

            base.Offset (deltaX, deltaY, recursive);
        }

        #region Mouse Event Handling Overrides

        // Refresh the MergedCellUIElement when the mouse moves so it can appropriately perform
        // hot-tracking.
        protected internal override void OnMouseMove( System.Windows.Forms.MouseEventArgs e )
        {
            // Pass the call to the base.
            //
            base.OnMouseMove( e );

            // On MouseMove always perform movement.
            VerifyHotTrackedCell(new Point(e.X, e.Y), 0);
        }

        protected internal override void OnMouseEnter()
        {
            // Pass the call to the base.
            //
            base.OnMouseEnter();

            // On MouseEnter always perform movement.
            this.VerifyHotTrackedCell( 1 );
        }

        protected internal override void OnMouseLeave()
        {
            // Pass the call to the base.
            //
            base.OnMouseLeave();

            // On MouseLeave always perform movement.
            this.VerifyHotTrackedCell( 2 );
        }

        private void VerifyHotTrackedCell( int moveEnterLeave )
        {
            System.Windows.Forms.Control control = this.Control;
            // Enter and leave carry no position, so the current mouse position is read from the
            // control.
            Point mousePos = control.PointToClient(System.Windows.Forms.Control.MousePosition);
            VerifyHotTrackedCell( mousePos, moveEnterLeave );
        }

        private void VerifyHotTrackedCell( Point mousePos, int moveEnterLeave )
        {
            if ( null != this.cellElements )
            {
                RowUIElementBase prevRowElem = null;
                for ( int i = 0, count = this.cellElements.Count; i < count; i++ )
                {
                    CellUIElementBase cellElem = this.cellElements[i];
                    if ( null != cellElem )
                    {
                        // Once one row under the mouse is found, cells of other rows are told the
                        // mouse left, so at most one row stays hot-tracked.
                        if ( 2 == moveEnterLeave || ( null != prevRowElem && !cellElem.IsDescendantOf(prevRowElem) ) )
                        {
                            cellElem.OnMouseEnterLeave( false );
                            if ( null != cellElem.RowCellAreaElement )
                                cellElem.RowCellAreaElement.OnMouseEnterLeave( false );
                        }
                        else
                        {
                            RowUIElementBase parentRowElem = (RowUIElementBase)cellElem.GetAncestor( typeof(RowUIElementBase) );

                            if ( null != parentRowElem )
                            {
                                bool mouseOverCell = cellElem.ClipRect.Contains(mousePos);
                                if ( mouseOverCell != cellElem.isMouseOverCell )
                                    cellElem.OnMouseEnterLeave( mouseOverCell );

                                bool mouseOverSelectorOrCellArea = parentRowElem.ClipRect.Contains(mousePos);
                                if ( mouseOverSelectorOrCellArea != parentRowElem.isMouseOverSelectorOrCellArea )
                                    RowCellAreaUIElementBase.OnMouseEnterLeaveHelper( parentRowElem, mouseOverSelectorOrCellArea );

                                if ( parentRowElem.isMouseOverSelectorOrCellArea )
                                    prevRowElem = parentRowElem;
                            }
                        }
                    }
                }
            }
        }

        // Added a class to provide a tooltip for the merged cell ui element.
        //
        private partial class MergedCellElementToolTipItem : IToolTipItem
        {
            private static MergedCellElementToolTipItem val;

            internal static MergedCellElementToolTipItem VALUE
            {
                get
                {
                    if ( null == MergedCellUIElement.MergedCellElementToolTipItem.val )
                        MergedCellUIElement.MergedCellElementToolTipItem.val = new MergedCellElementToolTipItem();
                    
                    return MergedCellUIElement.MergedCellElementToolTipItem.val;
                }
            }
        };

        private partial class MergedCellElementToolTipItem
        {
            // The merged cell shows the tooltip text of the cell of its first row.
            ToolTipInfo IToolTipItem.GetToolTipInfo( Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfo )
            {
                MergedCellUIElement mergedCellElement = element as MergedCellUIElement;
                if ( null == mergedCellElement && null != element )
                    mergedCellElement = element.GetAncestor( typeof( MergedCellUIElement ) ) as MergedCellUIElement;

                UltraGridRow row = null != mergedCellElement ? mergedCellElement.Row : null;
                UltraGridCell cell = null != row ? row.GetCellIfAllocated( mergedCellElement.Column ) : null;
                string toolTipText = null != cell ? cell.ToolTipTextResolved : null;

                if ( ! string.IsNullOrEmpty( toolTipText ) )
                    toolTipInfo.ToolTipText = toolTipText;

                toolTipInfo.AutoPopDelay = -1;

                return toolTipInfo;
            }
        }

        #endregion
    }
}
