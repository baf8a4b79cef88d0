using System;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// RowCellAreaUIElementBase class. Abstract base for class that will hold the collection of cell elements.
	/// </summary>
	public abstract class RowCellAreaUIElementBase : AdjustableUIElement
    {
		private UltraGridRow previousRow;
		private bool wasActiveRow;
		private bool wasSelectedRow;
		private bool inFirstCardAreaRow;
		private bool inLastCardAreaCol;
		internal bool cellElemsDirty;
		internal int cellSpacingResolved;
		private UltraGridRow row;
		internal bool usingFixedHeaders;
		internal bool mergeableCellBordersBetweenRows;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.None;
		internal UIElementBorderStyle cellBorderStyle = UIElementBorderStyle.None;
		private UIElementBorderStyle rowBorderStyle = UIElementBorderStyle.None;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">The parent UI element.</param>
        public RowCellAreaUIElementBase( UIElement parent )
            : base( parent, false, true )
		{
		}

		/// <summary>
		/// Creates the cell element used by this area.
		/// </summary>
		/// <param name="oldElems">The previous child elements that may be reused.</param>
		/// <returns>The cell element.</returns>
		protected abstract CellUIElementBase CreateCellUIElement( UIElementsCollection oldElems );

		/// <summary>
		/// The row that the RowCellArea element is associated with. 
		/// </summary>
		public UltraGridRow Row
		{
			get
			{
				// The cached row takes precedence, then the parent row element, then the parent's
				// context.
				if (this.row != null)
					return this.row;

				RowUIElementBase rowElement = this.parentElement as RowUIElementBase;

				if (rowElement != null)
					return rowElement.Row;

                return (UltraGridRow)this.Parent.GetContext(typeof(UltraGridRow));
			}
		}

		/// <summary>
		/// Returns true if child elements should be clipped to this element.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				if ( this.usingFixedHeaders )
					return true;

				return base.ClipChildren;
			}
		}

		/// <summary>
		/// Initializes the appearance of the element.
		/// </summary>
		/// <param name="appearance">The appearance structure to initialize.</param>
		/// <param name="requestedProps">The properties that are needed.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.Row.ResolveAppearance( ref appearance, ref requestedProps, false, this.IsRowHotTracking );
		}

		/// <summary>
		/// Returns the border style of the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
		}

		/// <summary>
		/// Returns true if the element draws a focus rectangle.
		/// </summary>
		protected override bool DrawsFocusRect
		{
			get
			{
				UltraGridRow row = this.Row;

				// The focus rect is drawn only for the active row when no cell is active, and only
				// in the active row and column scroll regions.
				if ( !row.IsActiveRowInternal || null != row.Band.Layout.ActiveCell )
					return false;

				RowScrollRegion rsr = this.GetContext( typeof( RowScrollRegion ) ) as RowScrollRegion;
				ColScrollRegion csr = this.GetContext( typeof( ColScrollRegion ) ) as ColScrollRegion;

				return rsr == row.Layout.Grid.ActiveRowScrollRegion && csr == row.Layout.Grid.ActiveColScrollRegion;
			}
		}

		/// <summary>
		/// Returns the sides of the element that have borders.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get { return Border3DSide.All; }
		}

        /// <summary>
        /// Called before drawing the unpainted background of an object.
        /// </summary>
        /// <param name="drawParams">Structure that provides drawing information for the object being drawn.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            if (this.Row.IsCard)
            {
                Alpha effectiveAlpha = drawParams.AppearanceData.BackColorAlpha;

                // Used for implicit transparency.
                bool isPrint = this.ControlElement != null && this.ControlElement.IsPrint;
                // When printing, a default alpha counts as opaque, so the card background is
                // printed rather than treated as implicitly transparent.
                if (isPrint && effectiveAlpha == Alpha.Default)
                    effectiveAlpha = Alpha.Opaque;

                if (effectiveAlpha != Alpha.Default && Alpha.Transparent != effectiveAlpha)
                {
                    // Row CardAreaAppearance.BackColor doesn't have exactly the same 
                    // behavior as Band CardAreaAppearance.BackColor.

                    AppearancePropFlags prop = AppearancePropFlags.BackColor;

                    // Resolve only the row's own BackColor with the card-area flag. If that is not
                    // visibly opaque, nothing is drawn, which leaves the band card area showing
                    // through.
                    AppearanceData appData = new AppearanceData();
                    
                    // We ignore the flags as returned from this call.
                    // BackColor is a preset flag and the 'requestedProps' is just
                    // an in/out arg.
                    this.Row.ResolveAppearance(ref appData, ref prop, false, this.IsRowHotTracking, true);

                    effectiveAlpha = appData.BackColorAlpha;

                    // Used for implicit transparency.
                    if (isPrint && effectiveAlpha == Alpha.Default)
                        effectiveAlpha = Alpha.Opaque;

                    if (effectiveAlpha != Alpha.Default && Alpha.Transparent != effectiveAlpha)
                    {
                        base.DrawBackColor(ref drawParams);
                        return;
                    }

                    // Return without drawing, but don't call resolve once more on
                    // the entire current appearance.
                    return;
                }
            }

            // No card area appearance, so resolve and draw as normal.
            base.DrawBackColor(ref drawParams);
        }


        /// <summary>
        /// Gets a value indicating whether this object or any of its direct or 
        /// indirect parent elements are in hot track state.
        /// </summary>
        internal bool IsRowHotTracking { get { return GridUtils.IsRowHotTracking(this); } }


        /// <summary>
        /// Called before drawing the unpainted image background of an object.
        /// </summary>
        /// <param name="drawParams">Structure that provides drawing information for the object being drawn</param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            if (this.Row.IsCard)
            {
                Alpha effectiveAlpha = drawParams.AppearanceData.ImageBackgroundAlpha;

                // A default or transparent alpha falls through to the inherited behaviour only in
                // the else branch. When the re-resolved alpha is default or transparent, no image
                // is drawn.
                if (effectiveAlpha != Alpha.Default && Alpha.Transparent != effectiveAlpha)
                {
                    // Apply only to the card area of card rows (otherwise it matched band level).
                    AppearancePropFlags prop = AppearancePropFlags.ImageBackgroundAlpha;

                    AppearanceData appData = new AppearanceData();

                    this.Row.ResolveAppearance(ref appData, ref prop, false, this.IsRowHotTracking, true);

                    // Reget the effective value.
                    effectiveAlpha = appData.ImageBackgroundAlpha;
                    if (effectiveAlpha != Alpha.Default && Alpha.Transparent != effectiveAlpha)
                    {
                        base.DrawImageBackground(ref drawParams);
                        return;
                    }
                }
                else
                {
                    base.DrawImageBackground(ref drawParams);
                }
            }
            else
            {
                base.DrawImageBackground(ref drawParams);
            }
        }

        /// <summary>
        /// Called before drawing the UI elements inside an object and after the object's background image has been drawn.
        /// </summary>
        /// <param name="drawParams">Structure that provides drawing information for the object being drawn.</param>
        protected override void DrawBorders( ref UIElementDrawParams drawParams )
        {
			RowUIElementBase rowElem = this.Parent as RowUIElementBase;
			Region oldClip = null;
			// This collects the sides whose border was suppressed by a clip exclusion, so they can
			// be redrawn after the clip is restored.
			Border3DSide skipBorders = (Border3DSide)0;
			if ( null != rowElem && rowElem.hasMergedCells )
			{
				// The clip is saved so the exclusions below apply only to this area's own
				// painting. It is restored and disposed after base.DrawBorders.
				oldClip = drawParams.Graphics.Clip;

				UIElementsCollection children = this.ChildElements;

				for ( int i = 0, count = children.Count; i < count; i++ )
				{
					CellUIElement cellElem 
						= children[i] as CellUIElement;
					MergedCellUIElement mergedCellElem 
						= null != cellElem ? cellElem.MergedCellElement : null;
					
					if ( null != mergedCellElem )
					{
						// Only if the merged cell doesn't have a opaque back color
						// and if it's not in edit mode, we'll remove it from the clip
						// region so the parent painting doesn't overlap with it. If we
						// always remove it from the clip, then if the cell elements overlap,
						// we'll end up drawing parent's background over it.
						// 
						AppearanceData appData = new AppearanceData( );
						AppearancePropFlags flags = AppearancePropFlags.BackColor;
						mergedCellElem.ResolveAppearance( ref appData, ref flags );

						if ( !GridUtils.IsBackgroundOpaque( ref appData )
							&& !cellElem.IsInEditMode )
						{
							Rectangle rect = this.Rect;
							Rectangle mergedCellRect = Rectangle.Intersect( rect, mergedCellElem.Rect );

							// Adjust so we don't draw on top of rect's border.
							// 
							if ( mergedCellRect.X == rect.X )
							{
								mergedCellRect.X++;
								mergedCellRect.Width--;
							}

							// Adjust so we don't draw on top of rect's border.
							// 
							if ( mergedCellRect.Right == rect.Right )
							{
								mergedCellRect.Width--;
							}

							List<CellUIElement> mergedCellElements = mergedCellElem.CellElements;

							// Adjust so we don't draw on top of rect's border.
							// 
							if ( mergedCellRect.Y == rect.Y )
							{
								CellUIElement prevCell = GridUtils.GetPrevItem<CellUIElement>( mergedCellElements, cellElem );

								// The top border row is excluded only for the first cell of the
								// merged run, or when the previous cell is being edited and so
								// paints itself.
								if ( cellElem == GridUtils.GetFirstItem<CellUIElement>( mergedCellElements ) 
									|| ( null != prevCell && prevCell.IsInEditMode ) )
								{
									mergedCellRect.Y++;
									mergedCellRect.Height--;
								}
							}

							// Adjust so we don't draw on top of rect's border.
							// 
							if ( mergedCellRect.Bottom == rect.Bottom
								&& cellElem == GridUtils.GetLastItem<CellUIElement>( mergedCellElements ) )
							{
								mergedCellRect.Height--;
							}

							// After the one-pixel trims a thin rect can become empty. Excluding an
							// empty region would be meaningless.
							if ( mergedCellRect.Width > 0 && mergedCellRect.Height > 0 )
							{
								drawParams.Graphics.ExcludeClip( mergedCellRect );

								// Excluding up to the right edge suppresses the right border, so
								// it is redrawn separately after the clip is restored.
								if ( mergedCellRect.Right == rect.Right
									|| mergedCellRect.Right == rect.Right - 1 )
									skipBorders |= Border3DSide.Right;
							}
						}
					}
				}
			}

			base.DrawBorders( ref drawParams );

			if ( null != oldClip )
			{
				drawParams.Graphics.Clip = oldClip;
				oldClip.Dispose( );
			}

			// Redraw only the right border, outside the exclusions.
			if ( (Border3DSide)0 != skipBorders )
				drawParams.DrawBorders( this.BorderStyle, skipBorders );
        }

        /// <summary>
        /// Specifies whether or not the object is adjustable (can be resized).
        /// </summary>
        public override bool Adjustable
        {
            // Resizing from the cell area is disabled for fixed-height rows and when row sizing is
            // limited to the row selectors.
            get { return !Row.IsFixedHeight && ! (Row.Band.RowSizingAreaResolved == RowSizingArea.RowSelectorsOnly) ; }
        }

        /// <summary>
        /// Gets the mouse cursor that should be displayed when the mouse is over the object.
        /// </summary>
        /// <param name="point">Mouse location.</param>
        /// <returns>The cursor object.</returns>
        public override Cursor GetAdjustableCursor(Point point)
        {
			// Use the row auto-size cursor when the row supports auto-sizing.
			// 
            if ( this.SupportsUpDownAdjustments )
            {
				if ( this.SupportsAutoSizing )
				{
					Cursor rowAutoSizeCursor = this.Row.Band.Layout.RowAutoSizeCursor;

					if ( null != rowAutoSizeCursor )
						return rowAutoSizeCursor;
				}

                return Cursors.SizeNS;
            }

            return null;
        }

        /// <summary>
        /// Useful for determining the maximum adjustment range.
        /// </summary>
		/// <param name="point">Mouse location.</param>
		/// <param name="range">Adjustment range.</param>
		public override void GetAdjustmentRange(Point point, out UIElementAdjustmentRangeParams range)
        {
            base.GetAdjustmentRange(point, out range);

			if ( !this.SupportsUpDownAdjustments )
				return;
			
			UltraGridRow row = this.Row;
            UltraGridBand band = this.Row.Band;

            if ( null != row && null != band )
            {
                // if sizing is disabled, the cursor doesn't appear so don't
                // bother setting the max values.
                //
                if ( band.IsRowSizingFixed )
                    return;

                // Calculate the max up and down deltas such that the user can't size the
                // row so that its height is lower than the minimum row height (MinRowHeight).
				//
				Rectangle dataArea = this.GetAncestor( typeof( DataAreaUIElement ) ).Rect;
				Rectangle intersectionRect = this.GetAncestor( typeof( RowColRegionIntersectionUIElement ) ).Rect;

				int minRowHeight = row.MinRowHeight;
				// maxDeltaUp is negative and limited both by the minimum row height and by the
				// visible area. For example, with a height of 40, MinRowHeight 18 and ample room,
				// the value is -22. When the height is already at or below the minimum, no upward
				// drag is allowed.
				range.maxDeltaUp = this.Rect.Height > minRowHeight
					? -Math.Min( intersectionRect.Bottom - this.Rect.Top, this.Rect.Height - minRowHeight )
					: 0;
				// Downward growth stops one pixel above the bottom of the row/column region
				// intersection. The Math.Max keeps the value from going negative when the row
				// already extends past it.
				range.maxDeltaDown = Math.Max( 0, intersectionRect.Bottom - this.Rect.Bottom - 1 );

				// The sizing bar spans the full data area width, not just this row.
				range.upDownAdjustmentBar.X = dataArea.Left;
				range.upDownAdjustmentBar.Width = dataArea.Width;
            }
        }

        /// <summary>
        /// Applies the row element resize as determined by GetAdjustmentRange in OnMouseDown.
        /// </summary>
        /// <param name="delta">Represents the change in x and y position of the mouse.</param>
        public override void ApplyAdjustment(Point delta)
        {
            UltraGridRow row = this.Row;

            // A zero vertical delta leaves the row untouched.
            if ( delta.Y != 0 )
            {
                // reset focus and selection states of cell prior to adjusting a row since
                // this will typically cause a scroll and we don't want active editors to be visible
                // since they don't move during a scroll.
                //
                int newHeight = row.BaseHeight + delta.Y;

                // Leave edit mode before resizing, since the resize can scroll and the editor
                // would not move with the cells.
                this.Row.Layout.ExitEditModeHelper( true, true );

                row.Band.ResizeRow( row, newHeight, true );

				// After the resize, keep the row visible in its scroll region.
				RowScrollRegion rsr = (RowScrollRegion)this.Parent.GetContext( typeof( RowScrollRegion ), true );

				if ( null != rsr )
					rsr.ScrollRowIntoView(row);
            }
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

		internal Size GetLayoutContainerSize( )
		{
			// The rect for laying out the cells should not consider AdjustableUIElement.AdjustableExtent, since it is a margin 
			// around the element and it is not reserved for the cells.
			Rectangle rect = this.Rect;

			// When we are positioning elements for row layout, we don't include the auto-preview element in the same
			// rect as the cells. Therefore, explicitly adjust to not include the auto-preview element.
			UltraGridBand band = ( this.Row != null ) ? this.Row.Band : null;
			if ( band != null && band.AutoPreviewEnabled )
			{
				RowAutoPreviewUIElement rowAutoPreviewUIElement = (RowAutoPreviewUIElement)this.GetDescendant( typeof( RowAutoPreviewUIElement ) );

				if ( rowAutoPreviewUIElement != null )
					rect.Height = rowAutoPreviewUIElement.Rect.Y - rect.Y;
			}

			if ( this.usingFixedHeaders )
			{
				ColScrollRegion colScrollRegion = (ColScrollRegion)this.GetContext( typeof( ColScrollRegion ), true );

				if ( null != colScrollRegion && null != band )
				{
					int originDelta = band.GetFixedHeaders_OriginDelta( colScrollRegion );
					// Fixed headers shift the cell origin by the fixed-header origin delta, and
					// the width grows by the same amount so the right edge stays put.
					rect.X -= originDelta;
					rect.Width += originDelta;
				}
			}

			return rect.Size;
		}

		private void PositionLayoutElements( bool dirtyCellElems )
		{
            UltraGridRow row = this.Row;
            UltraGridBand band = row.BandInternal;

			UIElementsCollection oldElems = this.ChildElements;
			// Clearing the collection makes ChildElements build a fresh one. Old elements are
			// either extracted for reuse or disposed at the end, so the disposal has to come last.
			this.childElementsCollection = null;

			Rectangle rect = this.Rect;
			RowAutoPreviewUIElement autoPreviewElement = null;
			int autoPreviewHeight = row.AutoPreviewEnabled ? row.AutoPreviewHeight : 0;

            // Subtract off the auto preview height if auto-preview is enabled and we need to show the 
            // auto-preview element
			if ( autoPreviewHeight > 0 )
			{
				DataAreaUIElement dataArea = (DataAreaUIElement)this.Parent.GetAncestor( typeof( DataAreaUIElement ) );		

                // The row-layout designer omits the auto-preview element.
                if (dataArea == null || !dataArea.RowLayoutDesignerElement)
                {
                    Rectangle autoPreviewRect =
                        new Rectangle(rect.X, rect.Bottom - autoPreviewHeight, rect.Width, autoPreviewHeight);

                    // Reserve the bottom for the auto-preview. When borders merge, the cells gain
                    // one pixel so their bottom border overlaps the preview's top border.
                    rect.Height -= autoPreviewHeight;

                    if (band.Layout.CanMergeAdjacentBorders(this.BorderStyle))
                    {
                        rect.Height++;
                    }

                    // If there is an inactive auto-preview element, get it and reuse it rather than creating
                    // a new one.
                    autoPreviewElement = (RowAutoPreviewUIElement)UIElement.ExtractExistingElement(oldElems, typeof(RowAutoPreviewUIElement), true);
                    if (null == autoPreviewElement)
                        autoPreviewElement = new RowAutoPreviewUIElement(this, autoPreviewRect);

                    autoPreviewElement.Rect = autoPreviewRect;
                }
			}

			int rowSelectorExtent = band.RowSelectorExtent;
			if ( rowSelectorExtent > 0 )
			{
				// With mergeable borders, one pixel of the row selector extent is left
				// overlapping, so the selector's border and the first cell's border coincide.
				if ( band.Layout.CanMergeAdjacentBorders(this.borderStyle) )
					rowSelectorExtent--;

				// Cells are laid out from the row selector's left edge, because the layout
				// container positions cells relative to the full row.
				rect.X -= rowSelectorExtent;
				rect.Width += rowSelectorExtent;
			}

			if (row.IsEmptyRow)
            {
                UltraGridEmptyRow emptyRow = (UltraGridEmptyRow)row;
                int cellIndent = emptyRow.BeginCellsAt;

                // This is a bit redundant with the calculations in PositionChildElements,
                // but a fine trade-off for having to calculate these values only once for
                // row layouts, vs calculating them on demand within QueryPositionChildElementsRect
                switch (emptyRow.EmptyRowSettings.Style)
                {
                    case EmptyRowStyle.ExtendFirstCell:
                    case EmptyRowStyle.PrefixWithEmptyCell:
                        // These styles start the cells after the pre-row area, the selector and
                        // the group-by indent. HideRowSelector starts them after the selector
                        // extent only. Any other style uses BeginCellsAt.
                        cellIndent = band.PreRowAreaExtent + rowSelectorExtent + emptyRow.GroupByRowsHierarchyIndent;
                        break;
                    case EmptyRowStyle.HideRowSelector:
                        cellIndent = rowSelectorExtent;
                        break;
                }

                rect.X += cellIndent;
                rect.Width -= cellIndent;
            }

			if ( this.usingFixedHeaders )
			{
				ColScrollRegion colScrollRegion = (ColScrollRegion)this.GetContext( typeof( ColScrollRegion ), true );

				if ( null != colScrollRegion )
				{
					int originDelta = band.GetFixedHeaders_OriginDelta( colScrollRegion );
					rect.X -= originDelta;
					rect.Width += originDelta;
				}
            }

			LayoutManagerBase layoutManager = row.LayoutManager;

			LayoutContainerCellArea layoutContainer = band.GetCachedLayoutContainerCellArea( );

			// Existing elements are only treated as reusable when this is the same row as the last
			// pass.
			layoutContainer.Initialize( band, rect, this, oldElems, this.previousRow == row, dirtyCellElems );

			layoutManager.LayoutContainer( layoutContainer, null );


            // if we need an auto-preview element, add it.
			if ( null != autoPreviewElement )
				this.ChildElements.Add( autoPreviewElement );

			RowPromptUIElement.AddRowPromptElementHelper( row, this, oldElems, null );

			// This must follow the layout and the prompt helper, which pull any reusable elements
			// out of oldElems first.
			if ( oldElems != null )
				oldElems.DisposeElements();
		}


        // Helper method in a shared location, as we'll be calling the same code
        // to add a fixed separator in both the row and card areas.
        internal static void AddFixedCellSeparatorUIElement(UIElement parent, UltraGridBand band, UIElementsCollection oldElems, int fixedHeadersAreaRight)
        {
            FixedCellSeparatorUIElement compSepElement =
                (FixedCellSeparatorUIElement)UIElement.ExtractExistingElement(oldElems, typeof(FixedCellSeparatorUIElement), true);

            if (null == compSepElement)
                compSepElement = new FixedCellSeparatorUIElement(parent);

            compSepElement.Initialize(band);

            Rectangle parentRect = parent.Rect;

            // The separator is a one-pixel-wide vertical line in the last pixel column left of
            // fixedHeadersAreaRight, spanning the parent's full height.
            compSepElement.Rect =
                new Rectangle(fixedHeadersAreaRight - 1, parentRect.Y, 1, parentRect.Height);

            parent.ChildElements.Add(compSepElement);
        }

		private void AddFixedCellSeparatorUIElement( UIElementsCollection oldElems, int fixedHeadersAreaRight)
        {
            // Call the static helper method so we don't need to duplicate 
            // the code in both RowCellAreaUIElement and CardAreaUIElement
            AddFixedCellSeparatorUIElement(this, this.Row.Band, oldElems, fixedHeadersAreaRight);
        }

        private int childElementArrayCapacity = 5;

        /// <summary>
        /// Returns the initial capacity of the child element array.
        /// </summary>
        protected override int ChildElementArrayCapacity { get { return childElementArrayCapacity; } }

		// Cached a lot of properties that are used semi-frequently
		internal void InitCachedInfo()
		{
			// Clear the cached row first so the Row getter resolves it again from the parent
			// instead of returning a stale value.
			this.row = null;
			UltraGridRow currentRow = this.Row;
			this.row = currentRow;

			if ( currentRow == null )
				return;

			UltraGridBand band = currentRow.BandInternal;

			this.rowBorderStyle = currentRow.BorderStyleResolved;
			// Cards draw no border on this area itself, but the row border style is kept for merge
			// decisions in card layout.
			this.borderStyle = currentRow.IsCard ?
				UIElementBorderStyle.None :
				this.rowBorderStyle;

			this.cellBorderStyle = currentRow.BorderStyleCellResolved;

			this.cellSpacingResolved = band.CellSpacingResolved;

			this.usingFixedHeaders = band.UseFixedHeaders;
		}

		/// <summary>
		/// Position the row collection.
		/// </summary>
		protected override void PositionChildElements()
		{
            this.InitCachedInfo();

			UltraGridRow row = this.Row;
			UltraGridBand band;

            if ( row != null )
                band = row.BandInternal;
            else
                return;

            if (band == null)
                return;
            
			UltraGridLayout layout = band.Layout;

			// Capture the dirty flag and clear it immediately, so this pass consumes exactly one
			// dirty request.
			bool cellsWereDirty = this.cellElemsDirty;
			this.cellElemsDirty = false;

			if ( band.UseRowLayoutResolved )
			{
				bool dirtyCellElems;
				bool isActiveRow = row.IsActiveRowInternal;
				bool rowSelected = row.Selected;

				if ( !row.IsCard )
				{
					// Row-layout cell elements are rebuilt when they were marked dirty, when the
					// row changed, or when its active or selected state changed.
					dirtyCellElems = cellsWereDirty									||
									 this.previousRow != row						||
									 wasActiveRow	  != isActiveRow				||
									 wasSelectedRow	  != rowSelected;

					this.PositionLayoutElements( dirtyCellElems );
				}
				else
				{
					this.PositionChildElementsForCard( );
				}

				// The card path also records these values, so the next row-layout pass compares
				// against the current state.
				this.previousRow = row;
				this.wasActiveRow = isActiveRow;
				this.wasSelectedRow = rowSelected;

				return;
			}
			else if ( row.IsCard )
			{
				this.PositionChildElementsForCard( );
				return;
			}

			ColScrollRegion csr = ((RowColRegionIntersectionUIElement)this.GetAncestor(
				typeof( RowColRegionIntersectionUIElement ) )).ColScrollRegion;
			if (csr == null)
				return;

			UIElementsCollection oldElements = this.ChildElements;
            this.childElementsCollection = null;
            // The capacity is the previous child count plus 5, capped at 100. For example, 12 old
            // children give a capacity of 17, and 200 give 100.
            this.childElementArrayCapacity =  5 + oldElements.Count;
            if (childElementArrayCapacity > 100)
                childElementArrayCapacity = 100;

			Rectangle headerRect = Rectangle.Empty;
			bool areaRightFixedRegionStarted = false;
			int rowSelectorExtent = band.RowSelectorExtent;

			bool sameRow = (row == this.previousRow);
			this.previousRow = row;
			bool isActive = row.IsActiveRowInternal;
			bool activeRowStatusChanged = ((this.wasActiveRow != isActive) || cellsWereDirty);
			
			// When the active state is unchanged, a change in selection forces a refresh only if a
			// selected-row appearance is set on the band or the layout. Without that appearance,
			// selection does not change how the cells look.
			if ( ! activeRowStatusChanged )
			{
				if ( ( band.HasOverride && band.Override.HasSelectedRowAppearance ) 
					|| ( null != layout && layout.HasOverride && layout.Override.HasSelectedRowAppearance ) )
				{
					activeRowStatusChanged = this.wasSelectedRow != row.Selected;
				}
			}

			this.wasActiveRow = isActive;
			this.wasSelectedRow = row.Selected;

			Rectangle rect = this.ClipRect;

			// We can merge the cell border even when scrolled partially off the right edge of a 
			// grid if the cells aren't allowed to overlap.
			//
			bool mergeAdjacentBordersAndNoCellSpacing = this.cellSpacingResolved == 0 
				&& layout.CanMergeAdjacentBorders( this.cellBorderStyle );

			// Check if the cells are spaced out details. If they aren't, then we should
			// fudge the left and top edge of the cells so that the cells imprint the 
			// bottom and right border of the preceeding rows and imprint the right edge 
			// of the preceeding header so that we can get merged cell borders.
			// Don't do it if row borders will be merged since then if top border of a cell 
			// is on, we'll end up with the row's top border also on.
			// 
			this.mergeableCellBordersBetweenRows = BorderStyle == UIElementBorderStyle.None &&       
                cellSpacingResolved < 1 &&
                layout.CanMergeAdjacentBorders(cellBorderStyle);

            int headerAreaRight = 0;
            CellUIElementBase lastCellElement = null;
			bool fixedAreaVisibleHeadersStarted = false;

			Rectangle adjustedRectForHeaderLoop = this.Rect;

			// Cell elements of headers that are not fixed, which get clipped by the fixed separator.
			List<CellUIElementBase> nonFixedCellElements = new List<CellUIElementBase>( );

			VisibleHeadersCollection visibleHeaders = csr.VisibleHeaders;
			int visibleHeadersCount = visibleHeaders.Count;

            for ( int i = 0; i < visibleHeadersCount; i++)
			{
				VisibleHeader visibleHeader = visibleHeaders[ i ];
				HeaderBase header = visibleHeader.Header;

				if ( null == header )
					continue;

				// Visible headers of one band are contiguous. Once this band's headers have
				// started, the first header of another band ends the scan.
				if ( header.Band != band )
				{
					if ( areaRightFixedRegionStarted )
						break; // break out of the outer for loop to avoid looping unecessarily.
					continue;
				}

				areaRightFixedRegionStarted = true;

				bool rightToLeft = this.RightToLeftResolved;
				UltraGridBase grid = layout.Grid;
				bool flatMode = grid != null && grid.UseFlatModeResolved;
				
				headerRect.Y = adjustedRectForHeaderLoop.Top;
                headerRect.Height = adjustedRectForHeaderLoop.Height;
                headerRect.X = header.GetOnScreenOrigin( csr, false );

                // The header extent includes the row selector for the first header, so that part
                // is removed to get the cell width.
                headerRect.Width = header.Extent - header.RowSelectorExtent;
				// In right-to-left mode, on an UltraGrid that is not in flat mode, cells are one
				// pixel wider.
				if ( rightToLeft && grid is UltraGrid && ! flatMode )
					headerRect.Width++;

				// With AutoFitExtendLastColumn, the last header's cell stretches to this area's
				// right edge.
				if ( header.LastItem && layout.AutoFitExtendLastColumn &&
					headerRect.Right < adjustedRectForHeaderLoop.Right )
					headerRect.Width += adjustedRectForHeaderLoop.Right - headerRect.Right;

				if ( row.AutoPreviewEnabled )
					headerRect.Height -= row.AutoPreviewHeight;

				if ( header.IsGroup )
				{
					IEnumerable<UltraGridColumn> groupCols = 
						header.Group.ColumnsResolved;

					if (  null != groupCols )
					{						
						foreach ( UltraGridColumn column in groupCols ) 
						{
							if (null == column || column.HiddenResolved ||
								LayoutContainerHelper.IsCellHidden(row, column) )
								continue;

							Rectangle cellRect = headerRect;
							cellRect.X += column.RelativeOrigin;
							cellRect.Width -= column.RelativeOrigin;

							// Columns after the first in the first group are shifted left by the
							// selector extent, because the group header's origin included it.
							if ( header.FirstItem && ! column.FirstItem )
								cellRect.X -= rowSelectorExtent;

							// The last column in a level fills the rest of the group width, which
							// absorbs any rounding. The others use their actual width.
							if ( column.LastItemInLevel )
								cellRect.Width = headerRect.Right - cellRect.Left;
							else
								cellRect.Width = column.GetActualWidth();

							if ( mergeAdjacentBordersAndNoCellSpacing )
							{
								// Every cell except the very first one in a level overlaps the
								// left neighbour's border by one pixel.
								if ( ! header.FirstItem || ! column.FirstItemInLevel )
								{
									cellRect.X--;
									cellRect.Width++;
								}
							}

							bool isHeaderFixed = false;
							if ( this.usingFixedHeaders )
							{
								isHeaderFixed = band.IsHeaderFixed( csr, (HeaderBase)column.Header );
								// A scrolling cell lying wholly under the left-fixed area would be
								// invisible, so no element is created for it.
								if ( ! isHeaderFixed && cellRect.Right <= headerAreaRight )
									continue;
							}

							UIElement element = this.AddElementHelper( oldElements, typeof( CellUIElementBase ),
								cellRect, rect, row, column, ref sameRow, activeRowStatusChanged, false );

							lastCellElement = element as CellUIElementBase;

							if ( this.usingFixedHeaders && null != lastCellElement )
							{
								if ( ! isHeaderFixed && ! fixedAreaVisibleHeadersStarted )
								{
									// The left separator is added once, just before the first
									// non-fixed cell, at the right edge of the fixed area
									// accumulated so far.
									this.AddFixedCellSeparatorUIElement( oldElements, headerAreaRight );
									fixedAreaVisibleHeadersStarted = true;
								}

								if ( ! isHeaderFixed )
									nonFixedCellElements.Add( lastCellElement );

								Rectangle clipRect = Rectangle.Empty;
								cellRect = element.Rect;
								// A scrolling cell that slides under the left-fixed area is
								// clipped to start at headerAreaRight. For example, a rect of
								// 90..150 with headerAreaRight 100 gives a clip of 100..150. If
								// nothing remains, the element is dropped entirely.
								if ( cellRect.Left < headerAreaRight && ! isHeaderFixed )
								{
									clipRect = cellRect;
									clipRect.Width = clipRect.Right - headerAreaRight;
									clipRect.X = headerAreaRight;

									if ( clipRect.Width <= 0 )
									{
										// Before continuing, the element has already been added
										// and possibly recorded in nonFixedCellElements. Removing
										// it here keeps it out of the children and so out of the
										// final clip pass.
										this.ChildElements.Remove( lastCellElement );
										continue;
									}
								}

								// headerAreaRight grows only with left-fixed cells. It marks where
								// the left-fixed area ends, and so where the separator goes and
								// where scrolling cells are clipped.
								if ( isHeaderFixed && ! header.FixOnRightResolved )
									headerAreaRight = Math.Max( headerAreaRight, lastCellElement.Rect.Right );

								lastCellElement.InternalSetClipSelfRegion( clipRect );
							}
                        }
					}
				}
                else
                {
					UltraGridColumn column = header.Column;

					if ( LayoutContainerHelper.IsCellHidden( row, column ) )
						continue;

					if ( mergeAdjacentBordersAndNoCellSpacing )
					{
						if ( !rightToLeft )
						{
							// In the left-to-right UltraGrid, the first header's cell does not
							// shift left, so it does not overlap the row selector.
							if ( ! ( layout.Grid is UltraGrid ) || ! header.FirstItem )
							{
								headerRect.X--;
								headerRect.Width++;
							}
						}
						else
						{
							// If in RTL we also have to consider the flat mode because the cell element
							// will get expanded by 1 pixel if flat mode is on.
							//
							if ( flatMode )
								headerRect.X--;
							headerRect.Width++;
						}
					}

					bool isHeaderFixed = false;
					if ( this.usingFixedHeaders )
					{
						isHeaderFixed = band.IsHeaderFixed( csr, header );
						if ( ! isHeaderFixed && headerRect.Right <= headerAreaRight )
							continue;
					}

					UIElement element = this.AddElementHelper( oldElements, typeof( CellUIElementBase ),
						headerRect, rect, row, column, ref sameRow, activeRowStatusChanged, false );

					lastCellElement = element as CellUIElementBase;

					if ( this.usingFixedHeaders && null != lastCellElement )
					{
						if ( ! isHeaderFixed && ! fixedAreaVisibleHeadersStarted )
						{
							this.AddFixedCellSeparatorUIElement( oldElements, headerAreaRight );
							fixedAreaVisibleHeadersStarted = true;
						}

						if ( ! isHeaderFixed )
							nonFixedCellElements.Add( lastCellElement );

						Rectangle clipRect = Rectangle.Empty;
						headerRect = element.Rect;
						if ( headerRect.Left < headerAreaRight && ! isHeaderFixed )
						{
							clipRect = headerRect;
							clipRect.Width = clipRect.Right - headerAreaRight;
							clipRect.X = headerAreaRight;

							if ( clipRect.Width <= 0 )
							{
								this.ChildElements.Remove( lastCellElement );
								continue;
							}
						}

						if ( isHeaderFixed && ! header.FixOnRightResolved )
							headerAreaRight = Math.Max( headerAreaRight, lastCellElement.Rect.Right );

						lastCellElement.InternalSetClipSelfRegion( clipRect );
					}
                }
            } /* for visibleHeaders.Count */

			// Every visible header was fixed, yet a fixed area exists, so the left separator still
			// has to be drawn.
			if ( this.usingFixedHeaders && ! fixedAreaVisibleHeadersStarted && headerAreaRight > 0 )
			{
                this.AddFixedCellSeparatorUIElement(oldElements, headerAreaRight);
                fixedAreaVisibleHeadersStarted = true;
            }

			if ( this.usingFixedHeaders )
			{
				// When right-fixed headers exist, the first one's on-screen origin is where the
				// right separator is drawn.
				HeaderBase[] fixedHeaders = band.GetFixedHeaders( csr, true );
				if ( null != fixedHeaders && fixedHeaders.Length > 0 )
				{
					// Seperator elements for left fixed and right fixed headers are the same.
					// Also we need to clip cell elements for left fixed viewable headers when they extend across
					// the separator.
					//
					int fixedSepRight = fixedHeaders[0].GetOnScreenOrigin( csr, false );
					this.AddFixedCellSeparatorUIElement( oldElements, fixedSepRight );

					for ( int i = 0; i < nonFixedCellElements.Count; i++ )
					{
						CellUIElementBase cellElem = nonFixedCellElements[i];
						
						// An empty ClipSelfRect means no left clipping was applied earlier, so the
						// element's ClipRect is checked instead.
						Rectangle rectToValidate = cellElem.ClipSelfRect;
						if ( rectToValidate.IsEmpty )
							rectToValidate = cellElem.ClipRect;

						// Non-fixed cells that begin right of the right-fixed separator are hidden
						// behind the right-fixed headers, so they are removed. Cells that straddle
						// it are clipped. For example, with a separator at x=500 and a clip rect
						// spanning 480..520, delta is 20 and the width shrinks to 20.
						if ( rectToValidate.Left > fixedSepRight )
						{
							this.ChildElements.Remove( cellElem );
						}
						else
						{
							int delta = rectToValidate.Right - fixedSepRight;
							if ( delta > 0 )
							{
								rectToValidate.Width -= delta;
								cellElem.InternalSetClipSelfRegion( rectToValidate );
							}
						}
                    }
                }
            }

			if ( row.AutoPreviewEnabled )
			{
                // The rect given to the auto-preview elements is for the whole row area of the grid.
                Rectangle autoPreviewRect = base.rectValue;

				int autoPreviewHeight = row.AutoPreviewHeight;

				if ( autoPreviewRect.Height > 0 && autoPreviewHeight > 0 )
				{
					// The preview element starts one pixel higher and is one pixel taller than the
					// preview height, to leave room for the row separator. For example, with a
					// bottom of 100 and a height of 20, it spans y=79 with a height of 21. When
					// borders merge, it starts at 78 with a height of 22.
					int autoPreviewElemY = autoPreviewRect.Bottom - autoPreviewHeight - 1;

					// Leave space for the row separator.
					//
					autoPreviewRect.Height = autoPreviewHeight + 1;
					autoPreviewRect.Y = autoPreviewElemY;

					if ( layout.CanMergeAdjacentBorders(this.BorderStyle) )
					{
						autoPreviewRect.Y--;
						autoPreviewRect.Height++;
					}

                    this.AddElementHelper(oldElements, typeof(RowAutoPreviewUIElement),
                        autoPreviewRect, rect, row, null, ref sameRow,
                        activeRowStatusChanged, false);
                }
            }

			RowPromptUIElement.AddRowPromptElementHelper( row, this, oldElements, null );

			if (oldElements != null)
				oldElements.DisposeElements();
		}

        internal UIElement AddElementHelper(UIElementsCollection oldList,
            Type type, Rectangle rcElement, Rectangle rcClip,
            UltraGridRow row, UltraGridColumn column,
            ref bool sameRow, bool activeRowStatusChanged,
            // When using spanning columns, we don't take the header in account when
			// calculating the element rect but rather do that in the layout manager.
			// That's because spanned columns use the regular grid bag algorithm.
			// 
			bool rowLayoutMode)
        {
            // We still support AdjustRect method on cell UI element and cell ui element
            // wraps the call for this virtual method.
            // If not in row layout mode ( in which case we skip this step ).
			//
			if ( ! rowLayoutMode )
				row.AdjustCellUIElementRect( this, column, ref rcElement );

			// Cells outside the clip rect are skipped in non-row-layout mode and return null.
			if ( !rowLayoutMode && !rcElement.IntersectsWith( rcClip ) )
				return null;

			UIElement e = null;

            // Check for CellUIElementBase instead of CellUIElement because if its not the 
            // base class then it might be that we are in edit mode.
            //
			if ( typeof( CellUIElementBase ) == type )
			{
				if ( null == column )
					return null;

				if ( !rowLayoutMode )
				{
					column.AdjustForRowBorders( ref rcElement );
					column.AdjustForCellLevel( ref rcElement, row );
					column.AdjustForCellSpacing( ref rcElement );

					if ( this.mergeableCellBordersBetweenRows )
					{
						// For top-level cells with no row spacing, the cell's top overlaps the
						// previous row's bottom border by one pixel.
						if ( column.LevelResolved == 0 && row.RowSpacingBeforeResolved < 1 && row.RowSpacingAfterResolved < 1 )
						{
							rcElement.Y--;
							rcElement.Height++;
						}

						// The first cell in a level overlaps the row selector's right border when
						// a selector exists and the column is in the first group or in no group.
						if ( column.FirstItemInLevel && column.Band.RowSelectorExtent > 0 )
						{
							if ( column.GroupResolved == null || column.GroupResolved.FirstItem )
							{
								rcElement.X--;
								rcElement.Width++;
							}
						}
					}
				}

				if ( this.usingFixedHeaders ) 
				{					
                    // The cell starts just inside this area's left border with fixed headers, so
                    // it is pulled left one pixel to share the border. In row layout mode this
                    // happens only when the column has no left inset.
                    if ( this.Rect.X + 1 == rcElement.X )
                    {
						if ( rowLayoutMode == false || RowLayoutColumnInfo.GetItemInsetsHelper( column ).Left == 0 )
						{
							rcElement.X--;
							rcElement.Width++;
						}
                    }
				}

				CellUIElementBase cellElem = this.GetCellElement( oldList, rcElement, row, column,
					ref sameRow, activeRowStatusChanged );

				e = cellElem;

				// Disable the element if the cell activation is disabled.
				// 
				e.Enabled = Activation.Disabled != row.GetCellActivationResolved( column );
			}
			else if ( typeof(RowAutoPreviewUIElement) == type )
			{
				if ( null == row ) 
					return null;
			
				// Width and height are forced to at least 1, so a degenerate preview rect still
				// gets a valid element.
				rcElement.Width  = Math.Max( rcElement.Right, rcElement.Left + 1 ) - rcElement.X;
				rcElement.Height = Math.Max( rcElement.Bottom, rcElement.Top + 1 ) - rcElement.Y;

				if ( null == e )
					e = new RowAutoPreviewUIElement( this, rcElement );
				else
					e.Rect = rcElement;
			}

			if ( null != e )
				this.ChildElements.Add( e );

			return e;
		}

        // we'll need to know when a cellelement is applicable as well as if the
        // rowelement is applicable
        //
        private CellUIElementBase GetCellElement( UIElementsCollection oldList,
            Rectangle rcElement,
            UltraGridRow row, 
            UltraGridColumn column,
            ref bool sameRow, bool activeRowStatusChanged)
        {
            CellUIElementBase cellElement = null;

            // Reuse an old cell element only while the old list still appears to belong to this
            // same row. The first old cell found for this column decides: if it belongs to another
            // row, sameRow is cleared for the rest of this pass, so later columns skip this
            // lookup.
            if( sameRow)
            {
                int i = oldList.Count;

                if ( null == oldList || i < 1 )
                    sameRow = false;
                else
                {
                    for ( int j = 0; j < i; j++ )
                    {
                        CellUIElementBase cell = oldList[j] as CellUIElementBase;

                        if ( cell != null )
                        {
                            if ( cell.Column == column )
                            {
                                if ( cell.Row != row )
                                {
                                    sameRow = false;
                                    break;
                                }
                                else 
                                {                                    
                                    cellElement = cell;
                                    // Null out the reused slot so the DisposeElements call at the
                                    // end of positioning does not dispose an element that is now a
                                    // live child again.
                                    oldList[j] = null;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            if ( cellElement != null )
            {
				Rectangle cellElementRect = cellElement.Rect;

				// When the active state has not changed, the size matches and the column's cell
				// child-element cache version has been verified, the element is only moved, which
				// keeps its child elements. Any other change sets Rect, so the element repositions
				// its children.
				if ( ! activeRowStatusChanged && cellElementRect.Size == rcElement.Size &&
					cellElement.VerifiedCellChildElementsCacheVersion == column.CellChildElementsCacheVersion )
				{
					cellElement.Offset( rcElement.Left - cellElementRect.Left, rcElement.Top - cellElementRect.Top, true );
				}
				else
				{
					cellElement.Rect = rcElement;
				}

                return cellElement;
            }

			EmbeddableUIElementBase embeddableElementInEditMode = row.Layout.EmbeddableElementBeingEdited;
			CellUIElementBase cellOfElementInEditMode = embeddableElementInEditMode != null ? embeddableElementInEditMode.Parent as CellUIElementBase : null;

			// This is still the same row, but no old element exists for this column. Take any
			// other old cell, scanning from the end. A cell that hosts the embeddable element
			// being edited is skipped unless that grid cell is really in edit mode.
			if ( sameRow )
			{
				for( int j = oldList.Count - 1; j >=0; j-- )
				{
					CellUIElementBase cell = oldList[j] as CellUIElementBase;

					if ( cell != null )
					{
						// A cell element holding the active editor is reused for another column
						// only while that editor is actually in edit mode. Otherwise it is left in
						// the old list.
						if ( cell == cellOfElementInEditMode )
						{
							UltraGridCell gridCell = row.GetCellIfAllocated(column);
							if ( gridCell == null || !gridCell.IsInEditMode )
								continue;
						}

						cellElement = cell;
						oldList[j] = null;
						break;
					}
                }
            }
            else 
            {
				// When the row changed, prefer an old cell of the same column. If none exists,
				// fall back to the last old cell seen (cellIndex), so elements are recycled rather
				// than created.
				int lastIndex = oldList.Count - 1;
				int cellIndex = -1;
				for ( int j = 0; j <= lastIndex; j++ )
				{
					CellUIElementBase cell = oldList[ j ] as CellUIElementBase;

					if ( cell != null )
					{
						cellIndex = j;

						if ( cell.Column == column )
						{
							if ( cell == cellOfElementInEditMode )
							{
								UltraGridCell gridCell = row.GetCellIfAllocated( column );
								if ( gridCell == null || !gridCell.IsInEditMode )
									continue;
							}

							cellElement = cell;
							oldList[ j ] = null;
							break;
						}
					}
                }

				// cellIndex stays -1 when the old list held no cell elements at all. In that case
				// a new element is created below.
				if ( null == cellElement && cellIndex >= 0 )
				{
					cellElement = oldList[ cellIndex ] as CellUIElementBase;
					oldList[ cellIndex ] = null;
				}
            }

            if ( null == cellElement )
            {
				cellElement = this.CreateCellUIElement( null );
            }
            // A reused element may have served another column or row, so it is always
            // re-initialized for this column and row before its rect is set.
            cellElement.InitializeCell( column, row );

            cellElement.Rect = rcElement;

            return cellElement;
        }

        #region Optimizations

        private void PositionChildElementsForCard()
        {
            UltraGridRow row = this.Row;
			UltraGridBand band = row.Band;

            UIElementsCollection oldElems = this.childElementsCollection;
            this.childElementsCollection = null;

			if ( band.UseRowLayoutResolved )
			{
				LayoutContainerCardCellArea layoutContainer = band.GetCachedLayoutContainerCardCellArea( );

				// use local copy of the layout container in case we're
				// within a Paint or GetPointOnElement call.
				//
				layoutContainer.Initialize( band, this.Rect, this, oldElems );

				band.RowLayoutManager.LayoutContainer( layoutContainer, null );
			}
			else
			{
				Rectangle rect;

				// we can merge the cell border on the left and right cells if the cell spacing is 0
				bool mergedCells = band.CellSpacingResolved == 0 &&
					band.Layout.CanMergeAdjacentBorders(
					this.cellBorderStyle );

                // For card rows the left and right cells use the card border style to
                // determine whether to merge the borders, unless the cards are spaced
                // apart with the standard labels style.
                //
                bool mergeLeftRightCellBorders;
                // When card borders do not merge and cards are spaced apart with StandardLabels,
                // left and right cell borders stay separate.
                if ( !band.Layout.CanMergeAdjacentBorders( this.rowBorderStyle ) )
                {
                    // Since we know we are working with a card, all of the band settings are actually card settings
                    if ( row.Band.CardSpacingHorizontal != 0
						&& row.Band.CardSettings.StyleResolved == CardStyle.StandardLabels )
                        mergeLeftRightCellBorders = false;
                    else
                        mergeLeftRightCellBorders = band.CellSpacingResolved == 0
                            && row.Layout.CanMergeAdjacentBorders( this.cellBorderStyle );
                }
                else
                    mergeLeftRightCellBorders = band.CellSpacingResolved == 0
                        && row.Layout.CanMergeAdjacentBorders( this.rowBorderStyle );

                bool mergeTopAndBottomBorders =
                    band.CellSpacingResolved == 0
                    && row.Layout.CanMergeAdjacentBorders( this.rowBorderStyle );

                int yValue = 0;

                HeaderBase lastCardLabel = band.GetLastDisplayableCardLabel( this.Row );

                bool isFirstElement = true;
				// Cards stack their cells vertically. yValue accumulates each cell's
				// CardCellHeight from the card area's top.
				for ( int i = 0; i < band.OrderedHeaders.Count; i++ )
				{
					HeaderBase header = band.OrderedHeaders[ i ];

					if ( null == header || header.Hidden )
						continue;

					if ( header.IsGroup )
					{
						IEnumerable<UltraGridColumn> groupCols = header.Group.ColumnsResolved;

						if ( null != groupCols )
						{
							foreach ( UltraGridColumn column in groupCols )
							{
								// Group columns are also filtered by their own header's Hidden
								// flag, because only the group header was checked above.
								if ( !column.Header.Hidden &&
									column.ShouldCellValueBeDisplayedInCard( Row ) )
								{
									rect = this.RectInsideBorders;
									rect.Y = this.Rect.Top + yValue;
									rect.Height = column.CardCellHeight;
									yValue += rect.Height;

									this.AddCardCellHelper( oldElems, rect,
										row, band, column, 
										mergedCells, mergeLeftRightCellBorders, mergeTopAndBottomBorders, 
										isFirstElement,
										header.Equals( lastCardLabel ), 
										// rcElement is in logical dims already
										false );
									
									isFirstElement = false;
								}
							}
						}
					}
					else
					{
						UltraGridColumn column = header.Column;

						if ( column.ShouldCellValueBeDisplayedInCard( Row ) )
						{
							rect = this.RectInsideBorders;
							rect.Y = this.Rect.Top + yValue;
							rect.Height = column.CardCellHeight;
							yValue += rect.Height;

							this.AddCardCellHelper( oldElems, rect,
								row, band, column, 
								mergedCells, mergeLeftRightCellBorders,
								mergeTopAndBottomBorders, 
								isFirstElement, 
								header.Equals( lastCardLabel ), 
								// rcElement is in logical dims already
								false );
                            
							isFirstElement = false;
                        }
					}
	            }
			}
	
            RowPromptUIElement.AddRowPromptElementHelper( row, this,
                oldElems, null );

            if ( null != oldElems )
                oldElems.DisposeElements( );
        }
    
        // rowLayoutMode specifies whether the function is being called by LayoutManagerBase.
        // In which case we don't adjust the given rect for spacing.
        //
        internal void AddCardCellHelper( UIElementsCollection oldElements, Rectangle rcElement,
            UltraGridRow row, UltraGridBand band,
            UltraGridColumn column,
            bool overlapTopCellBorder, bool overlapLeftRightCellBorder, bool overlapBottomCellBorder,
            bool isFirstItem, bool isLastItem,
            bool rowLayoutMode )
        {
			if ( !rowLayoutMode )
			{
                // calculate the card height based on whether the row
                // is expanded or not
                //
                row.AdjustCellUIElementRect(this, column, ref rcElement);
			}

            // Don't bother adding the element if the rect doesn't intersect
            // the visible row collection area
            // 
            if (false == rcElement.IntersectsWith( this.rectValue))
                return;

			if ( !rowLayoutMode )
			{
				column.AdjustForCellSpacing(ref rcElement);

				this.AdjustElementRectForBorderOverlap( ref rcElement,
					row, band, 
					overlapTopCellBorder, overlapLeftRightCellBorder, overlapBottomCellBorder,
					isFirstItem, isLastItem );
            } 

			// The element is always re-initialized and given a new rect, so any element picked
			// from oldElements is fully reset.
			CellUIElementBase cellElement = this.CreateCellUIElement( oldElements );

            cellElement.InitializeCell( column, row );
            cellElement.Rect = rcElement;

            // Disable the element if the cell activation is disabled.
            // 
            cellElement.Enabled = Activation.Disabled != row.GetCellActivationResolved( column );

            this.ChildElements.Add( cellElement );
        }

        private void AdjustElementRectForBorderOverlap( ref Rectangle rcElement,
            UltraGridRow row, UltraGridBand band,
            bool overlapTopCellBorder, bool overlapLeftRightCellBorder, bool overlapBottomCellBorder,
            bool isFirstItem, bool isLastItem )
        {
            // We can merge the card borders if border style can be merged
            bool mergedCards = band.Layout.CanMergeAdjacentBorders(rowBorderStyle);
            // we can merge the card area border on the top and bottom cells if the card area border style can be merged
            bool mergedCardAreaBorders = band.Layout.CanMergeAdjacentBorders(band.BorderStyleCardAreaResolved);
            // we can merge the header bottom border with the top of the cells if the header border style can be merged
            bool mergedHeaderBorders = band.Layout.CanMergeAdjacentBorders(band.BorderStyleHeaderResolved);
            // check if there is a caption element
            bool hasCaption = band.CardSettings.ShowCaption;
            // check if the labels are mergedLabels or not
            bool mergedLabels = band.CardSettings.StyleResolved == CardStyle.MergedLabels;
            
            bool firstCardAreaRow = InFirstCardAreaRow;

            if (overlapTopCellBorder)
            {
                // Every card cell except the first overlaps the previous cell's bottom border by
                // one pixel.
                if (isFirstItem == false)
                {
                    rcElement.Y--;
                    rcElement.Height++;
                }
                else if (hasCaption == false)
                {
                    // The first cell, without a caption, overlaps the card's top border only under
                    // these merge and spacing conditions. The innermost hasCaption test is always
                    // false here, so in practice mergedCards or a zero vertical card spacing
                    // decides.
                    if (firstCardAreaRow == false || mergedCards || mergedCardAreaBorders ||
                        (mergedHeaderBorders && band.HeaderVisible == true))
                    {
                        if ((firstCardAreaRow == false
                            || band.HeaderVisible == false
                            || mergedHeaderBorders == false)
                            || mergedCards || mergedCardAreaBorders ||
                            band.CardSpacingVertical == 0)
                        {
                            if (hasCaption
                                || mergedCards || 
                                band.CardSpacingVertical == 0)
                            {
                                rcElement.Y--;
                                rcElement.Height++;
                            }
                        }
                    }
                }
            }

            if (overlapLeftRightCellBorder)
            {
                if (mergedLabels || mergedHeaderBorders)
                {
                    rcElement.X--;
                    rcElement.Width++;
                }


                // In the last card column the cell widens to cover the card's right border only
                // when cards merge, or when the card area border merges with no horizontal
                // spacing.
                if (InLastCardAreaCol == true)
                {
                    if (mergedCards || (mergedCardAreaBorders && band.CardSpacingHorizontal == 0))
                        rcElement.Width++;
                }
                else
                {
                    // if card borders don't merge, we need to consider the fact whether the card area border merges or the cell spacing is 0
                    if (mergedCards)
                        rcElement.Width++;
                    else if (mergedLabels == false && mergedCardAreaBorders == false && mergedHeaderBorders && band.CardSpacingHorizontal == 0)
                        rcElement.Width++;
                }
            }

            if (overlapBottomCellBorder)
            {
                // The last cell grows one pixel to overlap the card's bottom border.
                if (isLastItem == true)
                {
                    rcElement.Height++;
                }
            }
        }
        #endregion // Optimizations

        /// <summary>
        /// Handles mouse enter notification
        /// </summary>
        protected internal override void OnMouseEnter() 
		{

            OnMouseEnterLeave(true);

			base.OnMouseEnter ();
		}

        /// <summary>
        /// Handles mouse leave notification
        /// </summary>
        protected internal override void OnMouseLeave() 
		{
            OnMouseEnterLeave(false);

			base.OnMouseLeave ();
		}

        internal void OnMouseEnterLeave(bool enter)
        {
            OnMouseEnterLeaveHelper(this, enter);
        }

        internal static void OnMouseEnterLeaveHelper(UIElement cellArea, bool enter)
        {
            RowUIElementBase rowElement =
                cellArea == null ? null : (RowUIElementBase)cellArea.GetAncestor(typeof(RowUIElementBase));

            if (rowElement != null)
            {
                // Record the hover state on the row element, then invalidate whichever element
                // carries a hot-tracking appearance. The row takes precedence over the row
                // selector.
                rowElement.isMouseOverSelectorOrCellArea = enter;

				// Get the element that needs to be invalidated because of the new
				// mouse position: the row itself or its row selector.
				//
				UltraGridRow uiElementRow = rowElement.Row;
                if (uiElementRow != null)
                {
                    UIElement element = null;

                    if (uiElementRow.HasRowHotTrackingAppearances)
                        element = rowElement;
                    else if (uiElementRow.HasRowSelectorHotTrackingAppearances)
                        element = rowElement.GetDescendant(typeof(RowSelectorUIElementBase));

                    if (element != null)
                    {
                        // When hot tracking is turned off, we don't have to do any invalidation. 
                        // 
                        CellHottrackInvalidationStyle hottrackStyle = uiElementRow.Layout.CellHottrackInvalidationStyleResolved;
                        // With hot-track invalidation set to Never, the hover state is still
                        // recorded but nothing is repainted.
                        if ( CellHottrackInvalidationStyle.Never != hottrackStyle )
                        {
                            // The whole row is invalidated, but a row selector only has its child
                            // elements dirtied.
                            if (element is RowUIElementBase)
                                uiElementRow.InvalidateElem(element, true);
                            else
                                element.DirtyChildElements();
                        }
                    }
                }
            }
        }


        private UltraGrid Grid
		{
			get
			{
				if ( null == this.Row || null == this.Row.Layout || null == this.Row.Layout.Grid )
					return null;
				return this.Row.Layout.Grid.ControlForGridDisplay as UltraGrid;
			}
		}

		private bool SupportsAutoSizing
		{
			get
			{
				// Double-click auto-sizing is limited to adjustable rows whose sizing is Free or
				// AutoFree.
				return null != this.Row && this.Adjustable && 
					( RowSizing.Free == this.Row.Band.RowSizingResolved 
					|| RowSizing.AutoFree == this.Row.Band.RowSizingResolved );
			}
		}

        private bool SupportsSpanSizing
		{
			get
			{
				// Span sizing requires the Control key to be held and the grid display control to
				// be an UltraGrid.
				if ( ! GridUtils.IsControlKeyDown )
					return false;

				UltraGrid grid = this.Grid;

				if ( null == grid )
					return false;

				return true;
			}
        }
		
		/// <summary>
		/// Handles double clicking on the object.
		/// </summary>
		/// <param name="adjustableArea">true if the mouse is over an adjustable area.</param>
		protected internal override void OnDoubleClick(bool adjustableArea)
		{
			// A double-click on the sizing edge auto-sizes the row and suppresses the base
			// double-click handling.
			if ( adjustableArea && this.SupportsAutoSizing )
			{
				this.Row.PerformAutoSize();
				return;
			}

			base.OnDoubleClick(adjustableArea);
		}

		/// <summary>
		/// Called when the object is clicked.
		/// </summary>
		protected internal override void OnClick()
		{
			// Only set the row active if the grid has the input
			// focus
			//
			UltraGrid grid = this.Row.Layout.Grid as UltraGrid;
			// An UltraGrid without focus is not activated by a click. Other grid types activate
			// the row anyway.
			if ( null != grid && !grid.HasFocus )
				return;
			
			this.Row.Band.Layout.Grid.ActiveRow = this.Row;
		}

        internal Rectangle GetRowLayoutAreaRect()
        {
            UltraGridRow row = this.Row;
            UltraGridBand band = row.BandInternal;

            Rectangle rect = this.Rect;
            // This mirrors the rect math in PositionLayoutElements, minus the empty-row indent.
            // The two must stay in step so hit-testing matches the laid-out cells.
            int autoPreviewHeight = row.AutoPreviewEnabled ? row.AutoPreviewHeight : 0;

            if (autoPreviewHeight > 0)
            {
                DataAreaUIElement dataArea = (DataAreaUIElement)this.Parent.GetAncestor(typeof(DataAreaUIElement));

                if (dataArea == null || !dataArea.RowLayoutDesignerElement)
                {
                    Rectangle autoPreviewRect =
                        new Rectangle(rect.X, rect.Bottom - autoPreviewHeight, rect.Width, autoPreviewHeight);

                    rect.Height -= autoPreviewHeight;

                    if (band.Layout.CanMergeAdjacentBorders(this.BorderStyle))
                        rect.Height++;
                }
            }

            int rowSelectorExtent = band.RowSelectorExtent;
            if (rowSelectorExtent > 0)
            {
                if (band.Layout.CanMergeAdjacentBorders(this.borderStyle))
                    rowSelectorExtent--;

                rect.X -= rowSelectorExtent;
                rect.Width += rowSelectorExtent;
            }

            if (this.usingFixedHeaders)
            {
                ColScrollRegion colScrollRegion = (ColScrollRegion)this.GetContext(typeof(ColScrollRegion), true);

                if (null != colScrollRegion)
                {
                    int originDelta = band.GetFixedHeaders_OriginDelta(colScrollRegion);
                    rect.X -= originDelta;
                    rect.Width += originDelta;
                }
            }

            // The container rect is then reduced by the row and cell border styles, the same way
            // the layout container does it.
            rect = LayoutContainerHelper.GetContainerRectHelper(band, rect, band.BorderStyleRowResolved, band.BorderStyleCellResolved);
            
            return rect;
        }
    }
}
