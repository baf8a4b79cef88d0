/*
 * Arranges layout items on a grid of columns and rows, where each item's constraint gives its cell
 * origin, span, weights, insets, fill and anchor. CalculateGridBagLayout resolves relative origins
 * and spans into fixed cells, then derives minimum and preferred column widths and row heights
 * plus per-column and per-row weights. It stores them in a GridBagLayoutCache that
 * GetGridBagLayoutCache builds lazily and InvalidateLayout discards. The size queries sum those
 * cached arrays, while GridBagHelper fits columns and rows to the container bounds, memoizes the
 * pixel edges for the last width and height, and passes each item's cell through ApplyAnchorFill
 * before positioning it or reporting its dimensions. LayoutItemComparer fixes the order in which
 * items contribute weights and sizes.
 */
namespace Infragistics.Win.Layout
{
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// A <see cref="LayoutManagerBase"/> class that lays out items according to the constraints 
    /// specified.
    /// </summary>
    /// <seealso cref="LayoutItemCollection"/> 
    /// <seealso cref="Infragistics.Win.Layout.GridBagConstraint"/> 
    /// <seealso cref="Infragistics.Win.Layout.IGridBagConstraint"/>
    public class GridBagLayoutManager : LayoutManagerBase
    {        
        /// <summary>
        /// Number of passes used to resolve relative origins and spans; later passes reuse the grid
        /// size found by earlier ones, so spans measured against the column or row count can
        /// settle.
        /// </summary>
        private const int MAX_LAYOUT = 4;
        /// <summary>
        /// Initial capacity handed to the two occupancy arrays; they grow on demand past it.
        /// </summary>
        private const int ARR_DEF_SIZE = 64;

        /// <summary>
        /// When no column has a weight, true spreads surplus container width over the columns in
        /// proportion to their preferred widths; false keeps the preferred widths and the grid is
        /// centered instead.
        /// </summary>
        private bool expandToFitWidth;
        /// <summary>
        /// Same rule as expandToFitWidth, applied to surplus container height and the rows.
        /// </summary>
        private bool expandToFitHeight;
        /// <summary>
        /// Built lazily by GetGridBagLayoutCache and dropped by InvalidateLayout; it also memoizes
        /// the last pixel coordinates computed by GridBagHelper.
        /// </summary>
        private GridBagLayoutCache gridBagLayoutCache;
        /// <summary>
        /// Selects the ordering rules of LayoutItemComparer; changing it through LayoutMode
        /// invalidates the cache.
        /// </summary>
        private GridBagLayoutMode gridBagMode;

        /// <summary>
        /// Constructor
        /// </summary>
        public GridBagLayoutManager()
        {
        }

        /// <summary>
        /// An enum that deals with the layout mode of the manager
        /// </summary>
        public enum GridBagLayoutMode
        {
            /// <summary>
            /// Standard Grid Bag Layout Manager
            /// </summary>
            Standard = 0,

            /// <summary>
            /// Layout from left to right then top to bottom
            /// </summary>
            LeftToRight = 1
        }

        /// <summary>
        /// Validates a given constraint object. Should throw an exception
        /// if the object is not valid.
        /// </summary>
        protected override void ValidateConstraintObject(object constraint)
        {
            // Only IGridBagConstraint is accepted because CalculateGridBagLayout casts every
            // stored constraint to that interface.
            if (!(constraint is IGridBagConstraint))
                throw new ArgumentException("Constraint must be an instance of IGridBagConstraint or GridBagConstraint.", "constraint");
        }

        /// <summary>
        /// Determines the minimum amount of bounds space required to lay out
        /// the items of the specified container.
        /// </summary>
        /// <param name="container">The container whose items should be laid out</param>
        /// <param name="containerContext">Layout container specific information about the layout</param>
        /// <returns>The minimum size needed</returns>
        public override Size CalculateMinimumSize(ILayoutContainer container, object containerContext)
        {
            // CalculateSize does not read the container or context; the result is the sum of the
            // cached minimum column widths and row heights built from this manager's LayoutItems.
            return this.CalculateSize(container, containerContext, true);
        }

        /// <summary>
        /// Determines the preferred amount of bounds space required to lay out
        /// the items of the specified container.
        /// </summary>
        /// <param name="container">The container whose items should be laid out</param>
        /// <param name="containerContext">Layout container specific information about the layout</param>
        /// <returns>The preferred size needed</returns>
        public override Size CalculatePreferredSize(ILayoutContainer container, object containerContext)
        {
            // Same as the minimum case but sums the cached preferred column widths and row
            // heights.
            return this.CalculateSize(container, containerContext, false);
        }

        /// <summary>
        /// Positions the layout items contained in the specified container.
        /// </summary>
        /// <param name="container">The container whose items should be laid out</param>
        /// <param name="containerContext">Layout container specific information about the layout</param>
        public override void LayoutContainer(ILayoutContainer container, object containerContext)
        {
            // Positions every cached item without building the dimensions collection, so the
            // helper returns null here and the result is ignored.
            this.GridBagHelper(container, containerContext, true, false);
        }

        /// <summary>
        /// Called to invalidate any cached information because something has changed that could 
        /// affect the layout. It can be called even when the layout manager is not used to layout 
        /// anything.
        /// </summary>
        public override void InvalidateLayout()
        {
            // Dropping the cache also discards the memoized column and row coordinates, so the
            // next size query or layout recomputes the grid from the current items and
            // constraints.
            this.gridBagLayoutCache = null;
        }

        /// <summary>
        /// Gets the layout item dimensions of all items contained in the container specified.
        /// </summary>
        /// <param name="container">The container whose items should be laid out to determine the layout item dimensions</param>
        /// <param name="containerContext">Layout container specific information about the layout</param>
        /// <returns>The layout item dimensions of all items contained in the container specified </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public GridBagLayoutItemDimensionsCollection GetLayoutItemDimensions(
            ILayoutContainer container, object containerContext)
        {
            // Runs the same fitting as LayoutContainer but only collects each item's resolved cell
            // and bounds without moving any item; the returned column and row edges are relative
            // to the bounds' top-left, centering offset included.
            return this.GridBagHelper(container, containerContext, false, true);
        }

        /// <summary>
        /// Returns the column widths that were last used to position the layout items.
        /// </summary>
        public int[] ColumnWidths
        {
            get
            {
                // Reading the property builds the cache when it is absent, so it reflects the
                // current items even before any layout call.
                GridBagLayoutCache cache = this.GetGridBagLayoutCache();

                // The cached array itself is returned, so writes to it change later size and
                // layout results until the cache is rebuilt.
                return cache != null ? cache.colWidthsPref : null;
            }
        }

        /// <summary>
        /// Returns the row heights that were last used to position the layout items.
        /// </summary>
        public int[] RowHeights
        {
            get
            {
                GridBagLayoutCache cache = this.GetGridBagLayoutCache();

                return cache != null ? cache.rowHeightsPref : null;
            }
        }

        /// <summary>
        /// Determines whether the manager allocates extra space for the as yet undefined cells.
        /// </summary>
        public bool ExpandToFitWidth
        {
            get { return this.expandToFitWidth; }
            set { this.expandToFitWidth = value; }
		}

        /// <summary>
        /// Determines whether the manager allocates extra space for the as yet undefined cells.
        /// </summary>
        public bool ExpandToFitHeight
        {
            get { return this.expandToFitHeight; }
            set { this.expandToFitHeight = value; }
        }

        /// <summary>
        /// Gets or sets the layout mode that the <see cref="GridBagLayoutManager"/> should use
        /// to position its <see cref="LayoutItem"/> instances.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public GridBagLayoutMode LayoutMode
        {
            get
            {
                return this.gridBagMode;
            }
            set
            {
                // An unchanged value returns early so the cache survives redundant assignments.
                if (this.gridBagMode != value)
                {
                    // Checks against the declared members so an integer cast outside the enum is
                    // rejected before it reaches the comparer.
                    if (!Enum.IsDefined(typeof(GridBagLayoutMode), value))
                        throw new InvalidEnumArgumentException("LayoutMode", (int)value, typeof(GridBagLayoutMode));

                    this.gridBagMode = value;
                    // Item order during width and height distribution depends on the mode, so the
                    // cached sizes must be rebuilt.
                    this.InvalidateLayout();
                }
            }
        }

        /// <summary>
        /// Returns the minimal pixel widths for each cells in the grid.
        /// </summary>
        public int[] MinColumnWidths
        {
            get
            {
                GridBagLayoutCache cache = this.GetGridBagLayoutCache();

                return cache != null ? cache.colWidthsMin : null;
            }
        }

        /// <summary>
        /// Returns the minimal pixel heights for each cells in the grid.
        /// </summary>
        public int[] MinRowHeights
        {
            get
            {
                GridBagLayoutCache cache = this.GetGridBagLayoutCache();

                return cache != null ? cache.rowHeightsMin : null;
            }
        }

		/// <summary>
		/// Minimum requests return MinimumSize; otherwise each dimension is the larger of minimum
		/// and preferred, so a preferred size below the minimum never shrinks the cell. Example:
		/// minimum 50x20 and preferred 40x30 give 50x30.
		/// </summary>
		private static Size GetItemSizeHelper(ILayoutItem item, bool minimum)
		{
			Size minSize = item.MinimumSize;

			if (minimum)
				return minSize;

			Size prefSize = item.PreferredSize;

			return new Size(Math.Max(minSize.Width, prefSize.Width), Math.Max(minSize.Height, prefSize.Height));
		}

		private Size CalculateSize(ILayoutContainer container, object containerContext, bool minimum)
		{
			GridBagLayoutCache cache = this.GetGridBagLayoutCache();

			return new Size(
				ArrSum(minimum ? cache.colWidthsMin : cache.colWidthsPref),
				ArrSum(minimum ? cache.rowHeightsMin : cache.rowHeightsPref));
		}

			/// <summary>
			/// Builds the cached grid in stages: filter visible items with usable constraints,
			/// resolve each to a fixed cell, spread weights over columns and rows, then grow
			/// minimum and preferred widths and heights until every item fits its cells.
			/// </summary>
			private GridBagLayoutCache CalculateGridBagLayout()
		{
			int layoutCnt;

            int nRows = 0;
            int nCols = 0;

            GridBagConstraintCache[] gccArr = new GridBagConstraintCache[this.LayoutItems.Count];
            GridBagConstraintCache[] gccArrCopy = null;

			int gccCnt = 0;

			for (layoutCnt = 0; layoutCnt < this.LayoutItems.Count; layoutCnt++)
			{
				ILayoutItem item = this.LayoutItems[layoutCnt];

				IGridBagConstraint gc = (IGridBagConstraint)this.LayoutItems.GetConstraint(item);

                if (item.IsVisible)
                {
                    GridBagConstraintCache gcc = new GridBagConstraintCache(item, gc);

                    // Keeps constraints whose origins are non-negative or -1 and whose spans are
                    // positive, -1 or 0; an item with any other value is left out of the layout.
                    if ((gcc.gcOriginX >= 0 || -1 == gcc.gcOriginX) && (gcc.gcOriginY >= 0 || -1 == gcc.gcOriginY) && (gcc.gcSpanX >= 1 || -1 == gcc.gcSpanX || 0 == gcc.gcSpanX) && (gcc.gcSpanY >= 1 || -1 == gcc.gcSpanY || 0 == gcc.gcSpanY))
                        gccArr[gccCnt++] = gcc;
                }
			}

			gccArrCopy = new GridBagConstraintCache[gccCnt];

			// When items were dropped, gccArr becomes the trimmed copy and gccArrCopy keeps the
			// longer original; when none were dropped, gccArrCopy is a fresh array of equal
			// length. Either way gccArrCopy is only used as the second argument of the sorts
			// below.
			if (gccCnt != gccArr.Length)
			{
				Array.Copy(gccArr, gccArrCopy, gccCnt);

				GridBagConstraintCache[] temp = gccArr;
				gccArr = gccArrCopy;
				gccArrCopy = temp;
			}

			// occupied0 holds, per row, the first column to the right of items already placed on
			// that row; occupied1 holds, per column, the first row below them. Relative origins
			// are resolved against these.
			IntExpandableArray occupied0 = new IntExpandableArray(ARR_DEF_SIZE);
            IntExpandableArray occupied1 = new IntExpandableArray(ARR_DEF_SIZE);

			for (layoutCnt = 0; layoutCnt < MAX_LAYOUT; layoutCnt++)
			{
				// Clearing covers every index touched so far, because IntExpandableArray.Length
				// grows on each read or write.
				ArrInit(occupied0, 0);
				ArrInit(occupied1, 0);

                int newCols = nCols;
	            int newRows = nRows;

	            // rowOrigin is the row the next fully relative item goes to; -1 switches to
	            // colOrigin, the column it goes to instead.
	            int rowOrigin = 0;
	            int colOrigin = 0;

				// Set when any item has a relative origin or a zero or negative span; if none
				// does, a single pass resolves everything and the loop stops.
				bool foundOriginAbsolute = false;

				// Example: three items with origins -1 and spans 1 land in row 0 at columns 0, 1
				// and 2, giving a grid of 3 columns and 1 row.
				for (int gccCnt0 = 0; gccCnt0 < gccArr.Length; gccCnt0++)
				{
					GridBagConstraintCache gcc = gccArr[gccCnt0];

					if (gcc.gcOriginX < 0 || gcc.gcOriginY < 0 || gcc.gcSpanX <= 0 || gcc.gcSpanY <= 0)
						foundOriginAbsolute = true;

					// Resolved values restart from the raw constraint values on each pass, so a
					// pass reuses earlier passes only through nCols and nRows.
					gcc.originX = gcc.gcOriginX;
					gcc.originY = gcc.gcOriginY;
					gcc.spanX = gcc.gcSpanX;
					gcc.spanY = gcc.gcSpanY;

                        // A fully relative item is pinned to rowOrigin and placed after what
                        // already occupies that row; when rowOrigin is -1 it is pinned to
                        // colOrigin and placed below what occupies that column.
                        if (gcc.originX < 0 && gcc.originY < 0)
                        {
                            if (rowOrigin >= 0)
                                gcc.originY = rowOrigin;

					        else if (colOrigin >= 0)
						        gcc.originX = colOrigin;						
                        }

                        // A relative column takes the first column past every item on the rows the
                        // item spans. Example: occupied0 of 3 and 5 for rows 0 and 1, and an item
                        // at originY 0 spanning 2 rows, gives originX 5.
                        if (gcc.originX < 0)
                        {
                            // The row span is resolved first because ArrMax needs it; it is
                            // measured against nRows from earlier items or passes.
                            if (gcc.gcSpanY <= 0)
                                gcc.spanY = Math.Max(1, nRows - gcc.originY - (-1 == gcc.gcSpanY ? 1 : 0));

                            gcc.originX = ArrMax(occupied0, gcc.originY, gcc.spanY);

                        }
                        else if (gcc.originY < 0)
                        {
                            if (gcc.gcSpanX <= 0)
                                gcc.spanX = Math.Max(1, nCols - gcc.originX - (-1 == gcc.gcSpanX ? 1 : 0));

                            gcc.originY = ArrMax(occupied1, gcc.originX, gcc.spanX);
                        }

                        // Span 0 reaches to the last known column and span -1 stops one short,
                        // never below 1. Example: nCols 5 and originX 2 give spanX 3 for 0 and 2
                        // for -1.
                        if (gcc.gcSpanX <= 0)
                            gcc.spanX = Math.Max(1, nCols - gcc.originX - (-1 == gcc.gcSpanX ? 1 : 0));

                        if (gcc.gcSpanY <= 0)
                            gcc.spanY = Math.Max(1, nRows - gcc.originY - (-1 == gcc.gcSpanY ? 1 : 0));

						newCols = Math.Max(newCols, gcc.originX + gcc.spanX);
						newRows = Math.Max(newRows, gcc.originY + gcc.spanY);

					// In the early passes the grid grows item by item, so later items in the same
					// pass see the larger grid; the last pass keeps nCols and nRows fixed while
					// placing and updates them only afterwards.
					if (layoutCnt < (MAX_LAYOUT - 1))
					{
						nCols = newCols;
						nRows = newRows;
					}

					// Marks the rows and columns the item covers; the write overwrites rather than
					// taking a maximum, so the latest item on a row decides where the next
					// relative item on it goes.
					ArrInit(occupied0, gcc.originX + gcc.spanX, gcc.originY, gcc.spanY);
					ArrInit(occupied1, gcc.originY + gcc.spanY, gcc.originX, gcc.spanX);

					// Span 0 in both axes keeps following relative items on the same row; span 0
					// across moves rowOrigin below the item, starting a new row; span 0 down sends
					// the next relative item to the column after it, with rowOrigin -1 selecting
					// column placement.
					if (0 == gcc.gcSpanX && 0 == gcc.gcSpanY)
						rowOrigin = gcc.originY;

					else if (0 == gcc.gcSpanX)
						rowOrigin = gcc.originY + gcc.spanY;

					else if (0 == gcc.gcSpanY)
					{
						colOrigin = gcc.originX + gcc.spanX;
						rowOrigin = -1;
					}
				}

		        // The final extent of the pass becomes the grid size that sizes every array below.
		        nRows = newRows;
		        nCols = newCols;

		        if (!foundOriginAbsolute)
                    break;
			}

			// Every item's origin plus span fits these lengths because the last pass folded each
			// item into newCols and newRows.
			float[] rowWeights = new float[nRows];
			float[] colWeights = new float[nCols];
			int[] rowHeightsMin = new int[nRows];
			int[] colWidthsMin = new int[nCols];
			int[] rowHeightsPref = new int[nRows];
			int[] colWidthsPref = new int[nCols];

			ArrInit(rowWeights, 0, 0, rowWeights.Length);
			ArrInit(colWeights, 0, 0, colWeights.Length);
            ArrInit(rowHeightsMin, 0, 0, rowHeightsMin.Length);
			ArrInit(colWidthsMin, 0, 0, colWidthsMin.Length);
			ArrInit(rowHeightsPref, 0, 0, rowHeightsPref.Length);
			ArrInit(colWidthsPref, 0, 0, colWidthsPref.Length);

			// The clone keeps the filtered collection order for the cache, whatever order the
			// sorts below leave in gccArr; GridBagHelper positions items in this kept order.
			GridBagConstraintCache[] tempGCCArr = (GridBagConstraintCache[])gccArr.Clone();

			// Column ordering: Standard mode puts narrower spans first, then lower column origins,
			// with rows as tie-break; LeftToRight mode orders by right edge, then origin. Narrow
			// items first lets single-column items set widths before spanning items add only what
			// is missing.
			Utilities.SortMergeGeneric(gccArr, gccArrCopy, new LayoutItemComparer(this, false));

			for (layoutCnt = 0; layoutCnt < gccArr.Length; layoutCnt++)
			{
				GridBagConstraintCache gcc = gccArr[layoutCnt];

				// An item's weightX is a floor for the total weight of its columns. A shortfall is
				// spread in proportion to the existing weights, and whatever stays unassigned, all
				// of it when they sum to zero, goes to the item's last column. Example: weights 1
				// and 1 with weightX 4 become 2 and 2.
				float weightSum = ArrSum(colWeights, gcc.originX, gcc.spanX);

				if (weightSum < gcc.weightX)
				{
					float extraWeight = gcc.weightX - weightSum;
					float currSum = 0;

					if (weightSum > 0)
					{
						for (int cnt0 = gcc.originX; cnt0 < (gcc.originX + gcc.spanX); cnt0++)
						{
							colWeights[cnt0] += colWeights[cnt0] * extraWeight / weightSum;
							currSum += colWeights[cnt0];
						}
					}

					if (currSum < gcc.weightX)
						colWeights[(gcc.originX + gcc.spanX) - 1] += gcc.weightX - currSum;
				}
			}

			// 0...min size; 1...pref size

            int p_m_index;
            for (p_m_index = 0; p_m_index < 2; p_m_index++)
			{
            // Pass 0 fills the minimum arrays from minimum sizes and pass 1 the preferred arrays
            // from preferred sizes, both with the same weights and order.
            int[] widthsX = 0 == p_m_index ? colWidthsMin : colWidthsPref;
            int[] widthsY = 0 == p_m_index ? rowHeightsMin : rowHeightsPref;

			for (layoutCnt = 0; layoutCnt < gccArr.Length; layoutCnt++)
			{
				GridBagConstraintCache gcc = gccArr[layoutCnt];

					// The needed size includes insets, since the cell must hold both.
					Size gccSize = GetItemSizeHelper(gcc.item, 0 == p_m_index);

					gcc.width = gccSize.Width;
					gcc.height = gccSize.Height;

				Insets insets = gcc.insets;

				if ((object)insets != null)
				{
                    gcc.width += insets.Left + insets.Right;
					gcc.height += insets.Top + insets.Bottom;
				}
				}

				for (layoutCnt = 0; layoutCnt < gccArr.Length; layoutCnt++)
				{
					GridBagConstraintCache gcc = gccArr[layoutCnt];

					// If an item needs more width than its columns give, the extra is split by
					// column weight with each share truncated, and whatever truncation or zero
					// weight leaves short goes to the last spanned column. Example: widths 20 and
					// 30, weights 1 and 3, need 100: shares 12 and 37 give 32 and 67, sum 99, so
					// the last column ends at 68.
					int widthX = ArrSum(widthsX, gcc.originX, gcc.spanX);

					float weightSum = ArrSum(colWeights, gcc.originX, gcc.spanX);

					if (widthX < gcc.width)
					{
						int extraWidthX = gcc.width - widthX;
						int currSum = 0;

						if (weightSum > 0)
						{
							for (int cnt0 = gcc.originX; cnt0 < (gcc.originX + gcc.spanX); cnt0++)
							{
								widthsX[cnt0] += (int)(extraWidthX * colWeights[cnt0] / weightSum);
								currSum += widthsX[cnt0];
							}
						}
						else
							currSum = widthX;

						if (currSum < gcc.width)
							widthsX[(gcc.originX + gcc.spanX) - 1] += gcc.width - currSum;
					}
				}
			}

			// Same ordering rules as for columns, applied along rows.
			Utilities.SortMergeGeneric(gccArr, gccArrCopy, new LayoutItemComparer(this, true));

			for (layoutCnt = 0; layoutCnt < gccArr.Length; layoutCnt++)
			{
				GridBagConstraintCache gcc = gccArr[layoutCnt];

				// Row weights follow the same floor rule as column weights, using weightY.
				float weightSum = ArrSum(rowWeights, gcc.originY, gcc.spanY);

				if (weightSum < gcc.weightY)
				{
					float extraWeight = gcc.weightY - weightSum;
					float currSum = 0;

					if (weightSum > 0)
					{
						for (int cnt0 = gcc.originY; cnt0 < (gcc.originY + gcc.spanY); cnt0++)
						{
							rowWeights[cnt0] += rowWeights[cnt0] * extraWeight / weightSum;
							currSum += rowWeights[cnt0];
						}
					}

					if (currSum < gcc.weightY)
						rowWeights[(gcc.originY + gcc.spanY) - 1] += gcc.weightY - currSum;
				}
			}

            for (p_m_index = 0; p_m_index < 2; p_m_index++)
			{
            // Here widthsX holds row heights; the loop mirrors the column pass using item heights
            // and row weights.
            int[] widthsX = 0 == p_m_index ? rowHeightsMin : rowHeightsPref;
            int[] widthsY = 0 == p_m_index ? colWidthsMin : colWidthsPref;

			for (layoutCnt = 0; layoutCnt < gccArr.Length; layoutCnt++)
			{
				GridBagConstraintCache gcc = gccArr[layoutCnt];

					Size gccSize = GetItemSizeHelper(gcc.item, 0 == p_m_index);

					// After pass 1 finishes, width and height keep the preferred size plus insets,
					// which ApplyAnchorFill later uses as the item's size inside its cell.
					gcc.width = gccSize.Width;
					gcc.height = gccSize.Height;

				Insets insets = gcc.insets;

				if ((object)insets != null)
				{
                    gcc.width += insets.Left + insets.Right;
					gcc.height += insets.Top + insets.Bottom;
				}
				}

					for (layoutCnt = 0; layoutCnt < gccArr.Length; layoutCnt++)
				{
					GridBagConstraintCache gcc = gccArr[layoutCnt];

					int widthX = ArrSum(widthsX, gcc.originY, gcc.spanY);

					float weightSum = ArrSum(rowWeights, gcc.originY, gcc.spanY);

					if (widthX < gcc.height)
					{
						int extraWidthX = gcc.height - widthX;
						int currSum = 0;

						if (weightSum > 0)
						{
							for (int cnt0 = gcc.originY; cnt0 < (gcc.originY + gcc.spanY); cnt0++)
							{
								widthsX[cnt0] += (int)(extraWidthX * rowWeights[cnt0] / weightSum);
								currSum += widthsX[cnt0];
							}
						}
						else
							currSum = widthX;

						if (currSum < gcc.height)
							widthsX[(gcc.originY + gcc.spanY) - 1] += gcc.height - currSum;
					}
				}
			}

			// The cache receives the clone in collection order, sharing the same per-item objects
			// whose resolved cells and sizes were set above.
			return new GridBagLayoutCache(tempGCCArr, colWeights, rowWeights, colWidthsPref, rowHeightsPref, colWidthsMin, rowHeightsMin);
		}

		/// <summary>
		/// Built once and reused until InvalidateLayout clears the field, so size queries and
		/// layouts read the same grid.
		/// </summary>
		private GridBagLayoutCache GetGridBagLayoutCache()
		{
			if (this.gridBagLayoutCache == null)
				this.gridBagLayoutCache = this.CalculateGridBagLayout();

			return this.gridBagLayoutCache;
		}

			/// <summary>
			/// Maps the cached grid onto the container bounds: computes pixel edges of columns and
			/// rows, centers the grid if it is smaller than the bounds, then positions items,
			/// collects their dimensions, or both, as the flags request.
			/// </summary>
			private GridBagLayoutItemDimensionsCollection GridBagHelper(ILayoutContainer container,
				object containerContext, bool layoutContainer, bool returnItemDimensions)
		{
			int layoutCnt;
			GridBagLayoutCache cache = this.GetGridBagLayoutCache();

			Rectangle bounds = container.GetBounds(containerContext);

			int x = bounds.X;
			int y = bounds.Y;

			// colWeights and rowHeights here hold the cached preferred column widths and row
			// heights, while colNumPix and rowNumPix hold the column and row weights.
			int[] colWeights = cache.colWidthsPref;
			int[] rowHeights = cache.rowHeightsPref;

            float[] colNumPix = cache.colWeights;
            float[] rowNumPix = cache.rowWeights;

            int[] colCoordinates = cache.colCoordinates;
            int[] rowCoordinates = cache.rowCoordinates;

            // Memoized edges are reused only if they match the current grid; each axis is
            // recomputed on its own when its container extent changes.
            bool coordinatesValid = colCoordinates != null && rowCoordinates != null && colCoordinates.Length == 1 + colWeights.Length && rowCoordinates.Length == 1 + rowHeights.Length;

            if (!coordinatesValid || bounds.Width != cache.lastContainerWidth)
			{
                // Zero or more means surplus pixels to hand out; negative means the preferred
                // widths overflow the bounds and columns must shrink toward their minimums.
                int numSzWidthPix = bounds.Width - ArrSum(colWeights, 0, colWeights.Length);

				float totalColNumPix = ArrSum(colNumPix, 0, colNumPix.Length);

				colCoordinates = new int[1 + colWeights.Length];

                if (numSzWidthPix >= 0)
                {
                    colCoordinates[0] = 0;

				    float pixFraction0 = 0;

				for (layoutCnt = 0; layoutCnt < colWeights.Length; layoutCnt++)
				{
                        int numSzWidthPix0 = colWeights[layoutCnt];

                        float numSzWidthPix1 = 0;

                    // Surplus goes to columns by weight share; without weights, ExpandToFitWidth
                    // spreads it in proportion to preferred widths, since bounds.Width minus the
                    // surplus equals the preferred total; otherwise columns stay at their
                    // preferred widths.
                    if (0 != totalColNumPix)
                    {
                            numSzWidthPix1 = colNumPix[layoutCnt] * numSzWidthPix / totalColNumPix;
                        }
						else if (this.ExpandToFitWidth)
					{
                            numSzWidthPix1 = ((float)numSzWidthPix * (float)numSzWidthPix0) / (bounds.Width - numSzWidthPix);
                    }

                        numSzWidthPix0 += (int)numSzWidthPix1;

                        // Truncated fractions accumulate and pay out one pixel when they reach a
                        // whole one, and a remainder above half adds one to the last edge.
                        // Example: surplus 10 over three equal weights gives shares of about 3.33,
                        // so the columns grow by 3, 3 and 4 and all 10 pixels are used.
                        pixFraction0 += numSzWidthPix1 - ((int)numSzWidthPix1);
                        if (pixFraction0 >= 1)
                    {
                            numSzWidthPix0++;
                            pixFraction0--;
                        }

                        // Edges are cumulative from 0, so column i spans colCoordinates[i] to
                        // colCoordinates[i + 1].
                        colCoordinates[1 + layoutCnt] = colCoordinates[0 + layoutCnt] + numSzWidthPix0;
                    }

				    if (pixFraction0 > 0.5)
                        colCoordinates[colCoordinates.Length - 1]++;

                }
                else
                {
                    colCoordinates[0] = 0;

					int numSzWidthPixNew = 0;
					int numSzWidthPixSum = 0;
                    float pixFraction0 = 0;

					for (layoutCnt = 0; layoutCnt < colWeights.Length; layoutCnt++)
				    {
                        int numSzWidthPix0 = colWeights[layoutCnt];
                        // A column's floor is its cached minimum width capped at its preferred
                        // width, or 0 when the minimum array is shorter.
                        int numSzWidthMinPix = Math.Min(numSzWidthPix0, layoutCnt < cache.colWidthsMin.Length ? cache.colWidthsMin[layoutCnt] : 0);

                        if (0 != totalColNumPix)
                    {
                            // The weight share of the negative deficit is clamped so no column
                            // drops below its floor; truncation toward zero leaves negative
                            // fractions that cost one pixel each time they reach -1.
                            float numSzWidthPix1 = Math.Max(numSzWidthMinPix - numSzWidthPix0, colNumPix[layoutCnt] * numSzWidthPix / totalColNumPix);

                            pixFraction0 += numSzWidthPix1 - ((int)numSzWidthPix1);

                            numSzWidthPix0 += (int)numSzWidthPix1;
                    }

                        if (pixFraction0 <= -1)
                    {
                            numSzWidthPix0--;
                            pixFraction0++;
                        }

                        // numSzWidthPixSum totals how far columns still sit above their floors;
                        // numSzWidthPixNew their combined width after this step.
                        numSzWidthPixSum += numSzWidthPix0 - numSzWidthMinPix;

                        colCoordinates[1 + layoutCnt] = colCoordinates[0 + layoutCnt] + numSzWidthPix0;

						numSzWidthPixNew += numSzWidthPix0;
                    }

                    numSzWidthPix = bounds.Width - numSzWidthPixNew;

                    // If the weighted step did not absorb the whole overflow, for example with no
                    // weights, the remaining deficit is split in proportion to each column's room
                    // above its floor, again clamped there. Example: bounds 80, preferred 50 and
                    // 50, minimums 30 and 30, no weights: room 40, deficit 20, each column loses
                    // 10.
                    if (numSzWidthPixSum > 0 && numSzWidthPix < 0)
                    {
                        int[] coordsCopy = new int[colCoordinates.Length];

                        coordsCopy[0] = 0;

                        for (layoutCnt = 0; layoutCnt < colWeights.Length; layoutCnt++)
                    {
                            int numSzWidthMinPix = Math.Min(colWeights[layoutCnt], layoutCnt < cache.colWidthsMin.Length ? cache.colWidthsMin[layoutCnt] : 0);

                            int numSzWidthPix0 = colCoordinates[layoutCnt + 1] - colCoordinates[layoutCnt];

                            int numSzWidthPix1 = numSzWidthPix0 - numSzWidthMinPix;

                            if (numSzWidthPix1 > 0)
                    {
                                float numSzWidthPix2 = Math.Max(numSzWidthMinPix - numSzWidthPix0, ((float)numSzWidthPix * numSzWidthPix1) / numSzWidthPixSum);

                                numSzWidthPix0 += (int)numSzWidthPix2;

                                pixFraction0 += numSzWidthPix2 - ((int)numSzWidthPix2);
                            }

                            if (pixFraction0 <= -1)
                            {
                                // The whole accumulated negative pixel count is removed at once,
                                // keeping the running fraction above -1.
                                numSzWidthPix0 += (int)pixFraction0;

                                pixFraction0 -= (int)pixFraction0;
                            }

                            coordsCopy[1 + layoutCnt] = coordsCopy[0 + layoutCnt] + numSzWidthPix0;
                }

                        colCoordinates = coordsCopy;
                    }

					// A leftover fraction below minus one half takes one more pixel off the last
					// edge.
					if (pixFraction0 < -0.5)
                        colCoordinates[colCoordinates.Length - 1]--;

                }

                // Memoized for this width so a later call with the same width skips the column
                // computation.
                cache.lastContainerWidth = bounds.Width;
                cache.colCoordinates = colCoordinates;
            }

            if (!coordinatesValid || bounds.Height != cache.lastContainerHeight)
            {
                // Rows follow the same surplus and overflow cases as columns, using
                // ExpandToFitHeight and the row minimums.
                int numSzHeightPix = bounds.Height - ArrSum(rowHeights, 0, rowHeights.Length);

                float totalRowNumPix = ArrSum(rowNumPix, 0, rowNumPix.Length);

                rowCoordinates = new int[1 + rowHeights.Length];

                if (numSzHeightPix >= 0)
                {
                    rowCoordinates[0] = 0;

                    float pixFraction0 = 0;

                    for (layoutCnt = 0; layoutCnt < rowHeights.Length; layoutCnt++)
                {
                        int numSzHeightPix0 = rowHeights[layoutCnt];
                        float numSzHeightPix1 = 0;

                        if (0 != totalRowNumPix)
                    {
                            numSzHeightPix1 = rowNumPix[layoutCnt] * numSzHeightPix / totalRowNumPix;
                    }
                        else if (this.ExpandToFitHeight)
                {
                            numSzHeightPix1 = ((float)numSzHeightPix * numSzHeightPix0) / (bounds.Height - numSzHeightPix);
                        }

                        numSzHeightPix0 += (int)numSzHeightPix1;

                        pixFraction0 += numSzHeightPix1 - ((int)numSzHeightPix1);

						if (pixFraction0 >= 1)
                    {
                            numSzHeightPix0++;
                            pixFraction0--;
                }

                        rowCoordinates[1 + layoutCnt] = rowCoordinates[0 + layoutCnt] + numSzHeightPix0;

            }

                    if (pixFraction0 > 0.5)
                        rowCoordinates[rowCoordinates.Length - 1]++;
				}
				else
				{
                    rowCoordinates[0] = 0;

                    int numSzHeightPixNew = 0;
					int numSzHeightPixSum = 0;

					float pixFraction0 = 0;

					for (layoutCnt = 0; layoutCnt < rowHeights.Length; layoutCnt++)
                    {
                        int numSzHeightMinPix = Math.Min(rowHeights[layoutCnt], layoutCnt < cache.rowHeightsMin.Length ? cache.rowHeightsMin[layoutCnt] : 0);

						int numSzHeightPix0 = rowHeights[layoutCnt];

						if (0 != totalRowNumPix)
						{
							float numSzHeightPix1 = Math.Max((float)(numSzHeightMinPix - numSzHeightPix0), rowNumPix[layoutCnt] * numSzHeightPix / totalRowNumPix);

							numSzHeightPix0 += (int)numSzHeightPix1;

							pixFraction0 += numSzHeightPix1 - ((int)numSzHeightPix1);
						}

                        if (pixFraction0 <= -1)
                        {
							numSzHeightPix0--;
							pixFraction0++;
                        }

						numSzHeightPixSum += numSzHeightPix0 - numSzHeightMinPix;

						rowCoordinates[(1 + layoutCnt)] = rowCoordinates[(0 + layoutCnt)] + numSzHeightPix0;

						numSzHeightPixNew += numSzHeightPix0;
                }

					numSzHeightPix = bounds.Height - numSzHeightPixNew;

					if (numSzHeightPixSum > 0 && numSzHeightPix < 0)
					{
                        int[] coordsCopy = new int[rowCoordinates.Length];

                        coordsCopy[0] = 0;

                        for (layoutCnt = 0; layoutCnt < rowHeights.Length; layoutCnt++)
						{
							int numSzHeightMinPix = Math.Min(rowHeights[layoutCnt], layoutCnt < cache.rowHeightsMin.Length ? cache.rowHeightsMin[layoutCnt] : 0);

							int numSzHeightPix0 = rowCoordinates[layoutCnt + 1] - rowCoordinates[layoutCnt];

							int numSzHeightPix1 = numSzHeightPix0 - numSzHeightMinPix;

							if (numSzHeightPix1 > 0)
							{
								float numSzHeightPixCurr = Math.Max(numSzHeightMinPix - numSzHeightPix0, ((float)numSzHeightPix * numSzHeightPix1) / numSzHeightPixSum);

								numSzHeightPix0 += (int)numSzHeightPixCurr;

								pixFraction0 += numSzHeightPixCurr - ((int)numSzHeightPixCurr);
							}

							// Unlike the column case, one pixel at a time is taken here when the
							// fraction reaches -1.
							if (pixFraction0 <= -1)
                        {
								numSzHeightPix0--;
								pixFraction0++;
                        }

							coordsCopy[1 + layoutCnt] = coordsCopy[0 + layoutCnt] + numSzHeightPix0;
						}

                        rowCoordinates = coordsCopy;
					}

					if (pixFraction0 < -0.5)
                        rowCoordinates[rowCoordinates.Length - 1]--;

                }

                // Memoized for this height so a later call with the same height skips the row
                // computation.
                cache.lastContainerHeight = bounds.Height;
                cache.rowCoordinates = rowCoordinates;
            }

            // Unused space inside the bounds is split evenly so the grid is centered; an
            // overflowing grid gets no offset and starts at the bounds' top-left. Example: bounds
            // width 300 and grid width 260 shift x by 20.
            int extraWidthX = (bounds.Width - (colCoordinates[colCoordinates.Length - 1] - colCoordinates[0]));
            int extraHeightY = (bounds.Height - (rowCoordinates[rowCoordinates.Length - 1] - rowCoordinates[0]));

            if (extraWidthX > 0)
				x += extraWidthX / 2;

            if (extraHeightY > 0)
				y += extraHeightY / 2;

            GridBagLayoutItemDimensionsCollection items = null;

            // Only calc the item dims if the caller requested them.
            //
            if ( returnItemDimensions )
            {
                // Clones keep the returned arrays separate from the memoized edges; the offsets
                // make them relative to the bounds origin while still including the centering
                // shift.
                items = new GridBagLayoutItemDimensionsCollection( (int[])colCoordinates.Clone(), (int[])rowCoordinates.Clone() );
		
                // Loop through the column adjust the column dimensions
                //
                int[] dims = items.ColumnDims;
                for ( layoutCnt = 0; layoutCnt < dims.Length; layoutCnt++ )
                    dims[layoutCnt] += x - bounds.X;

                // Loop through the row adjust the row dimensions
                //
                dims = items.RowDims;
                for ( layoutCnt = 0; layoutCnt < dims.Length; layoutCnt++ )
                    dims[layoutCnt] += y - bounds.Y;
            }

			// Each item gets the span from its first edge to the edge after its last cell, shifted
			// by bounds origin and centering. Example: edges 0, 40 and 100, originX 0, spanX 2 and
			// x of 10 give a cell at 10 that is 100 wide.
			for ( layoutCnt = 0; layoutCnt < cache.gccArr.Length; layoutCnt++)
			{
				GridBagConstraintCache gcc = cache.gccArr[layoutCnt];

                int itemX = colCoordinates[gcc.originX];
                int itemY = rowCoordinates[gcc.originY];

                int itemWidthX = colCoordinates[gcc.originX + gcc.spanX] - itemX;
                int itemHeightY = rowCoordinates[gcc.originY + gcc.spanY] - itemY;

				itemX += x;
				itemY += y;

                Rectangle layoutBounds = ApplyAnchorFill(itemX, itemY, itemWidthX, itemHeightY, gcc);

                if ( items != null )
                        items.Add( gcc.item, new GridBagLayoutItemDimensions( gcc.originX, gcc.originY, gcc.spanX, gcc.spanY, layoutBounds ) );

                // Only done when requested; GetLayoutItemDimensions leaves items where they are.
                if ( layoutContainer )
				    container.PositionItem(gcc.item, layoutBounds, containerContext);
			}

            return items;
        }

		/// <summary>
		/// Shrinks the cell by the insets, then sizes the item by Fill and places it by Anchor
		/// within what remains.
		/// </summary>
		private static Rectangle ApplyAnchorFill(int x, int y, int width, int height, GridBagConstraintCache constraints)
		{
				Insets insets = constraints.insets;

				if ((object)insets != null)
				{
					x += insets.Left;
                width -= (insets.Left + insets.Right);

					y += insets.Top;
                height -= (insets.Top + insets.Bottom);
				}
            
				// constraints.width and height still hold the preferred size plus insets from
				// CalculateGridBagLayout, so removing the insets gives the item's own preferred
				// size.
				int subWidth = constraints.width;
				int subHeight = constraints.height;

				if ((object)insets != null)
				{
				subWidth -= (insets.Left + insets.Right);
				subHeight -= (insets.Top + insets.Bottom);
			}

			// Both fills the inset cell and ignores Anchor; Horizontal and Vertical stretch one
			// axis; None keeps the preferred size.
			switch (constraints.gc.Fill)
			{
				case FillType.Both:				
					return new Rectangle(x, y, width, height);
				case FillType.Horizontal:
					subWidth = width;
					break;
				case FillType.Vertical:
					subHeight = height;
					break;
                case FillType.None:
                    break;
			}

			// Anchors move the item by the free space of the inset cell: all of it toward a right
			// or bottom edge, half on a centered axis; any value not listed leaves it at the
			// top-left. An item larger than the cell gets negative free space and shifts left or
			// up. Example: cell 100 wide, item 60, Center moves x by 20.
			switch (constraints.gc.Anchor)
			{
				case AnchorType.Top:
					x += (width - subWidth) / 2;
					break;
				case AnchorType.TopRight:
					x += width - subWidth;
					break;
				case AnchorType.Left:
					y += (height - subHeight) / 2;
					break;
				case AnchorType.Center:
					x += (width - subWidth) / 2;
					y += (height - subHeight) / 2;
					break;
				case AnchorType.Right:
					x += width - subWidth;
					y += (height - subHeight) / 2;
					break;
				case AnchorType.BottomLeft:
					y += height - subHeight;
					break;
				case AnchorType.Bottom:
					x += (width - subWidth) / 2;
					y += height - subHeight;
					break;
				case AnchorType.BottomRight:
					x += width - subWidth;
					y += height - subHeight;
					break;
			}

			return new Rectangle(x, y, subWidth, subHeight);
		}

		#region SubClasses

		/// <summary>
		/// Per-item working record: gc fields keep raw constraint values, origin and span fields
		/// hold the cell from the latest placement pass, and width and height the size the item
		/// needs, insets included.
		/// </summary>
		private class GridBagConstraintCache
		{
			internal IGridBagConstraint gc;
			internal ILayoutItem item;
    		
			internal int gcOriginX;
			internal int gcOriginY;
			internal int gcSpanX;
			internal int gcSpanY;

			internal int originX;
			internal int originY;
			internal int spanX;
			internal int spanY;

			internal float weightX;
			internal float weightY;

			internal Insets insets;

			internal int width;
			internal int height;

			internal GridBagConstraintCache(ILayoutItem item,
				IGridBagConstraint gc)
			{
				this.item = item;
				this.gc = gc;
				
				// Resolved fields start equal to the raw ones; CalculateGridBagLayout overwrites
				// them on each pass.
				this.gcOriginX = this.originX = gc.OriginX;
				this.gcOriginY = this.originY = gc.OriginY;
				this.gcSpanX = this.spanX = gc.SpanX;
				this.gcSpanY = this.spanY = gc.SpanY;
				
				this.weightX = gc.WeightX;
				this.weightY = gc.WeightY;
				
				this.insets = gc.Insets;
				
				this.width = 0;
				this.height = 0;
			}
		}

		/// <summary>
		/// Everything one grid computation produces; the size and weight arrays stay fixed once
		/// built, while GridBagHelper fills and replaces the coordinate fields.
		/// </summary>
		private class GridBagLayoutCache
		{
			/// <summary>
			/// Items in filtered collection order, sharing objects with the sorted working array.
			/// </summary>
			internal GridBagConstraintCache[] gccArr;
			/// <summary>
			/// The weights for the x axis
			/// </summary>
            internal float[] colWeights;
			/// <summary>
			/// The weights for the y axis
			/// </summary>
            internal float[] rowWeights;
			/// <summary>
			/// The preferred widths in pixels for columns
			/// </summary>
			internal int[] colWidthsPref;
			/// <summary>
			/// The preferred heights in pixels for rows
			/// </summary>
			internal int[] rowHeightsPref;
			/// <summary>
			/// Minimum column widths and row heights; GridBagHelper uses them as floors when the
			/// bounds cannot hold the preferred sizes.
			/// </summary>
			internal int[] colWidthsMin;
			internal int[] rowHeightsMin;

            /// <summary>
            /// Extent the edges were last computed for; both start at zero, so GridBagHelper also
            /// checks the coordinate arrays before reusing them.
            /// </summary>
            internal int lastContainerWidth;
            internal int lastContainerHeight;
            /// <summary>
            /// Cumulative pixel edges starting at zero, one more entry than there are columns or
            /// rows.
            /// </summary>
            internal int[] colCoordinates;
            internal int[] rowCoordinates;

			internal GridBagLayoutCache(
				GridBagConstraintCache[] gccArr, float[] colWeights, 
				float[] rowWeights, int[] colWidthsPref,
				int[] rowHeightsPref, int[] colWidthsMin,
				int[] rowHeightsMin)
			{
				this.gccArr = gccArr;
				this.colWeights = colWeights;
                this.rowWeights = rowWeights;
				this.colWidthsPref = colWidthsPref;
				this.rowHeightsPref = rowHeightsPref;
				this.colWidthsMin = colWidthsMin;
				this.rowHeightsMin = rowHeightsMin;
			}
		}

        #region Class LayoutItemComparer
        /// <summary>
        /// Orders items for weight and size distribution: Standard mode compares span first, then
        /// origin; LeftToRight compares end edge first, then origin. Ties on the chosen axis are
        /// settled once by the other axis, and items still equal compare as 0.
        /// </summary>
        private class LayoutItemComparer : IComparer<GridBagConstraintCache>
		{
			/// <summary>
			/// Reference to the parent manager instance
			/// </summary>
			private GridBagLayoutManager gblm;

            /// <summary>
            /// Flag for orientation
            /// </summary>
            private bool yWise = true;

            internal LayoutItemComparer(GridBagLayoutManager gblm, bool yWise)
            {
                this.yWise = yWise;
                this.gblm = gblm;
            }

            internal static int Compare(
                GridBagConstraintCache gcc1, GridBagConstraintCache gcc2,
                GridBagLayoutManager gblm, bool yWise, bool flag)
            {
                if( GridBagLayoutMode.LeftToRight == gblm.LayoutMode )
                {
                    if( yWise )
                    {
                        if( ( gcc1.originY + gcc1.spanY ) < ( gcc2.originY + gcc2.spanY ) )
                            return -1;
                        if( ( gcc1.originY + gcc1.spanY ) > ( gcc2.originY + gcc2.spanY ) )
                            return 1;

                        if( gcc1.originY < gcc2.originY )
                            return -1;
                        if( gcc1.originY > gcc2.originY )
                            return 1;
                    }
                    else
                    {
                        if( ( gcc1.originX + gcc1.spanX ) < ( gcc2.originX + gcc2.spanX ) )
                            return -1;
                        if( ( gcc1.originX + gcc1.spanX ) > ( gcc2.originX + gcc2.spanX ) )
                            return 1;

                        if( gcc1.originX < gcc2.originX )
                            return -1;
                        if( gcc1.originX > gcc2.originX )
                            return 1;
                    }
                }
                else
                {
                    if( yWise )
                    {
                        if( gcc1.spanY < gcc2.spanY )
                            return -1;
                        if( gcc1.spanY > gcc2.spanY )
                            return 1;

                        if( gcc1.originY < gcc2.originY )
                            return -1;
                        if( gcc1.originY > gcc2.originY )
                            return 1;
                    }
                    else
                    {
                        if( gcc1.spanX < gcc2.spanX )
                            return -1;
                        if( gcc1.spanX > gcc2.spanX )
                            return 1;

                        if( gcc1.originX < gcc2.originX )
                            return -1;
                        if( gcc1.originX > gcc2.originX )
                            return 1;
                    }
                }

                // With flag set, the other axis settles ties; the recursive call passes false so
                // it cannot recurse again. Example: in Standard column order, two items with spanX
                // 1 and originX 2 are ordered by spanY, then originY.
                if( flag )
                    return Compare(gcc1, gcc2, gblm, !yWise, false);
                else
                    return 0;
            }

			public int Compare(GridBagConstraintCache o1, GridBagConstraintCache o2)
			{
                // Starts with flag true so a tie on this comparer's axis falls through once to the
                // other axis.
                return Compare(o1, o2, this.gblm, this.yWise, true);
			}
		}
        #endregion //Class LayoutItemComparer
        #endregion SubClasses

        #region Class IntExpandableArray

        // An expandable int array that is stored in chunks of ELEMS_PER_ARR
        // elements. Getting or setting an index allocates the chunks needed
        // to reach it.
        //
        private class IntExpandableArray
        {
            private const int ELEMS_PER_ARR = 64;

            private List<int[]> list;
            /// <summary>
            /// len is one past the highest index read or written, so reads extend it too, and
            /// ArrInit(arr, val) resets exactly the indexes touched so far.
            /// </summary>
            private int len;

            internal IntExpandableArray(int initialCapacity)
                {
                list = new List<int[]>();
                list.Capacity = 1 + initialCapacity / ELEMS_PER_ARR;
                }

            private int[] GetArr(int index)
                {
                    int cnt0 = index / ELEMS_PER_ARR;

                    // Adds zero-filled chunks until the one holding the index exists, so an index
                    // never written reads as 0.
                    while (list.Count <= cnt0)
                    {
					int[] intArr = new int[ELEMS_PER_ARR];
					intArr.Initialize();
					list.Add(intArr);
                        }

                    return list[cnt0];
            }

            internal int Length
            {
                get { return this.len; }
			}

            internal int this[int index]
            {
                set
                {
                    len = Math.Max(1 + index, len);

                    int[] intArr = GetArr(index);
                    // The chunk is found by index / ELEMS_PER_ARR and the slot by the remainder;
                    // index 70 lands in chunk 1, slot 6.
                    intArr[index % ELEMS_PER_ARR] = value;
                }
                get
                {
                    len = Math.Max(1 + index, len);

                    int[] intArr = GetArr(index);
                    return intArr[index % ELEMS_PER_ARR];
                }
                }
            }

        #endregion

        /// <summary>
        /// Sums the whole array; CalculateSize uses it on the minimum or preferred widths and
        /// heights.
        /// </summary>
        private static int ArrSum(int[] arr)
			{
			return ArrSum(arr, 0, arr.Length);
			}

		/// <summary>
		/// Adds len elements starting at startIndex; a len of 0 yields 0.
		/// </summary>
		private static int ArrSum(int[] arr, int startIndex, int len)
		{
			int sum = 0;

			for (int cnt0 = 0; cnt0 < len; cnt0++)
				sum += arr[startIndex + cnt0];
    		
			return sum;
			}

		private static float ArrSum(float[] arr, int startIndex, int len)
			{
            float sum = 0;

			for (int cnt0 = 0; cnt0 < len; cnt0++)
				sum += arr[startIndex + cnt0];

			return sum;
			}

		/// <summary>
		/// Largest value among len entries from startIndex; the first entry is read even when len
		/// is below 1, and every read extends the array's Length.
		/// </summary>
		private static int ArrMax(IntExpandableArray arr, int startIndex, int len)
			{
			int max = arr[startIndex];

			for (int cnt0 = 1; cnt0 < len; cnt0++)
				max = Math.Max(max, arr[startIndex + cnt0]);

			return max;
			}

		/// <summary>
		/// Resets every index touched so far to val.
		/// </summary>
		private static void ArrInit(IntExpandableArray arr, int val)
			{
			ArrInit(arr, val, 0, arr.Length);
			}

		/// <summary>
		/// Writes past the current Length extend it, which the next full reset then covers.
		/// </summary>
		private static void ArrInit(IntExpandableArray arr, int val, int startIndex, int len)
		{
			for (int cnt0 = 0; cnt0 < len; cnt0++)
				arr[startIndex + cnt0] = val;
		}

		private static void ArrInit(int[] arr, int val, int startIndex, int len)
		{
			for (int cnt0 = 0; cnt0 < len; cnt0++)
				arr[startIndex + cnt0] = val;
		}

		private static void ArrInit(float[] arr, float val, int startIndex, int len)
		{
			for (int cnt0 = 0; cnt0 < len; cnt0++)
				arr[startIndex + cnt0] = val;
		}
	}
}
