#region Using directives

using System;
using Infragistics.Win.Layout;
using System.Drawing;

#endregion Using directives

namespace Infragistics.Win.Misc
{
	// Lays out the tiles into a grid of ColumnCount by RowCount cells whose
	// dimensions are based on the bounds of the container.
	//
	internal class GridLayoutManager : LayoutManagerBase
	{
		#region Member Variables
		/// <summary>
		/// Cell width and height come from GetCellDimensions or the public setters. LayoutContainer
		/// only reads them and never computes them itself.
		/// </summary>
		private double actualColumnWidth;
		private double actualRowHeight;
		private int columnCount;
		private int rowCount;
		#endregion //Member Variables

		#region Methods

		#region CalculateMinimumSize
		/// <summary>
		/// Calculates the minimum size of the specfied container.
		/// </summary>
		/// <param name="container">The layout container</param>
		/// <param name="containerContext">The context that was provided to the layout engine when <b>Layout</b> was called.</param>
		/// <returns>The minimum size of the container specified.</returns>
		/// <seealso cref="CalculatePreferredSize"/>
		/// <seealso cref="LayoutContainer"/>
		public override System.Drawing.Size CalculateMinimumSize(ILayoutContainer container, object containerContext)
		{
			return Size.Empty;
		}
		#endregion //CalculateMinimumSize

		#region CalculatePreferredSize
		/// <summary>
		/// Calculates the preferred size of the specfied container.
		/// </summary>
		/// <param name="container">The layout container</param>
		/// <param name="containerContext">The context that was provided to the layout engine when <b>Layout</b> was called.</param>
		/// <returns>The preferred size of the container specified.</returns>
		/// <seealso cref="CalculateMinimumSize"/>
		/// <seealso cref="LayoutContainer"/>
		public override System.Drawing.Size CalculatePreferredSize(ILayoutContainer container, object containerContext)
		{
			return Size.Empty;
		}
		#endregion //CalculatePreferredSize

		#region LayoutContainer

		/// <summary>
		/// Positions all members of a given container.
		/// </summary>
		/// <param name="container">The container whose <see cref="ILayoutContainer.ItemCount"/> is to be positioned.</param>
		/// <param name="containerContext">The context that was provided to the layout engine when <b>Layout</b> was called.</param>
		public override void LayoutContainer(ILayoutContainer container, object containerContext)
		{
			// get the total area available for all items in the container
			Rectangle containerBounds = container.GetBounds(containerContext);

			// there's nothing to layout if we have no bounds
			if (containerBounds.IsEmpty)
				return;

			// Each visible item that has a grid constraint is placed at its column and row cell.
			// Items without one are not positioned.
			for (int i = 0; i < this.LayoutItems.Count; i++)
			{
				ILayoutItem layoutItem = this.LayoutItems[i];

				if (!layoutItem.IsVisible)
					continue;

				// get the constraint of the current item
				IGridPositionLayoutConstraint layoutConstraint = this.LayoutItems.GetConstraint(layoutItem) as IGridPositionLayoutConstraint;

				if (layoutConstraint == null)
					continue;

				int columnIndex = layoutConstraint.Column;
				// A 10-pixel margin sits before every column, including the first. For example,
				// column 2 with width 100.4 gives x = X + 30 + 201.
				int accumulatedMarginX = (columnIndex + 1) * 10;
				int x = containerBounds.X + accumulatedMarginX + (int)Math.Round(columnIndex * this.actualColumnWidth);
				int rowIndex = layoutConstraint.Row;
				int accumulatedMarginY = (rowIndex + 1) * 10;
				int y = containerBounds.Y + accumulatedMarginY + (int)Math.Round(rowIndex * this.actualRowHeight);

				// The size is truncated while the offset is rounded, so neighbouring cells may
				// differ by a pixel in spacing.
				container.PositionItem(layoutItem, new Rectangle(x, y, (int)this.actualColumnWidth, (int)this.actualRowHeight), containerContext);
			}
		}

		#endregion //LayoutContainer

		#region ValidateConstraintObject

		/// <summary>
		/// Verifies that the constraint object associated with a specific member of a container is valid. 
		/// </summary>
		/// <param name="constraint">The constraint object to verify.</param>
		/// <exception cref="ArgumentException">The constraint object is invalid.</exception>
		protected override void ValidateConstraintObject(object constraint)
		{
			// No constraint objects are validated.
			//
		}

		#endregion //ValidateConstraintObject

		#region GetCellDimensions

		internal void GetCellDimensions(Rectangle containerBounds, out double actualColumnWidth, out double actualRowHeight)
		{
			// determine the minimum size to use
			Size minSize = Size.Empty;

			// The cell size is floored at the largest minimum size among the visible items.
			for (int i = 0; i < this.LayoutItems.Count; i++)
			{
				ILayoutItem layoutItem = this.LayoutItems[i];

				// tiles being dragged count as visible while checking the visibility
				//
				TileLayoutItem tileLayoutItem = layoutItem as TileLayoutItem;
				// Dragged tiles are made to count as visible only during the IsVisible check;
				// finally resets the flag even on the continue path.
				if (tileLayoutItem != null)
					tileLayoutItem.AreDraggedTilesVisible = true;

				try
				{
					if (!layoutItem.IsVisible)
						continue;
				}
				finally
				{
					if (tileLayoutItem != null)
						tileLayoutItem.AreDraggedTilesVisible = false;
				}

				Size itemMinSize = layoutItem.MinimumSize;

				minSize.Width = Math.Max(minSize.Width, itemMinSize.Width);
				minSize.Height = Math.Max(minSize.Height, itemMinSize.Height);
			}

			// There are ColumnCount+1 margins of 10 pixels. For example, width 430 with 4 columns
			// gives (430-50)/4 = 95.
			int accumulatedColumnMargin = (this.ColumnCount + 1) * 10;
			// ColumnCount of zero divides a double by zero, giving infinity or NaN instead of
			// throwing.
			double columnWidth = (containerBounds.Width - accumulatedColumnMargin) / (double)this.ColumnCount;
			// ensure none of the items have a smaller width than their minimum
			actualColumnWidth = Math.Max(columnWidth, minSize.Width);

			int accumulatedRowMargin = (this.RowCount + 1) * 10;
			// The minimum size can make the rows taller than the container, so the grid then
			// overflows the bounds.
			double rowHeight = (containerBounds.Height - accumulatedRowMargin) / (double)this.RowCount;
			// ensure none of the items have a smaller height than their minimum
			actualRowHeight = Math.Max(rowHeight, minSize.Height);
		} 

		#endregion //GetCellDimensions

		#endregion //Methods

		#region Properties

		#region ActualColumnWidth

		/// <summary>
		/// Returns/Sets the width of the cells
		/// </summary>
		public double ActualColumnWidth
		{
			get { return this.actualColumnWidth; }
			set { this.actualColumnWidth = value; }
		} 

		#endregion //ActualColumnWidth

		#region ActualRowHeight

		/// <summary>
		/// Returns/Sets the height of the cells
		/// </summary>
		public double ActualRowHeight
		{
			get { return this.actualRowHeight; }
			set { this.actualRowHeight = value; }
		} 

		#endregion //ActualRowHeight

		#region ColumnCount

		/// <summary>
		/// Returns/sets number of columns
		/// </summary>
		public int ColumnCount
		{
			get { return this.columnCount; }
			set { this.columnCount = value; }
		}

		#endregion //ColumnCount

		#region RowCount
		/// <summary>
		/// Returns/sets number of rows
		/// </summary>
		public int RowCount
		{
			get { return this.rowCount; }
			set { this.rowCount = value; }
		}
		#endregion //RowCount
		#endregion //Properties
	}
}
