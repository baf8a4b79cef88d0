using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Shared;
using Infragistics.Win;
using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
	#region DockRow Class

	/// <summary>
	/// Holds the toolbars of one docked row in order and computes where each one sits, wrapping
	/// them onto extra physical rows when they do not fit the dock area extent.
	/// </summary>
	internal class DockRow : Infragistics.Shared.DisposableObject
	{
		private UltraToolbarsDockArea ultraToolbarsDockArea;
		private List<UltraToolbarBase> toolbars = new List<UltraToolbarBase>(5);

		// Original positions of toolbar rectangles
		// This will save us from lengthy calculations
		// if we need to arrange toolbars repeatedly (such as on resize).
		//
		private Rectangle[] toolbarPositions;
		/// <summary>
		/// Sum of the wrapped physical row heights plus the padding between them, set by
		/// CalculateMetrics only when the row has at least one toolbar.
		/// </summary>
		private int cachedLogicalHeight;

		internal DockRow(UltraToolbarsDockArea ultraToolbarsDockArea)
		{
			this.ultraToolbarsDockArea = ultraToolbarsDockArea;
		}

		internal int CachedLogicalHeight
		{
			get
			{
				return this.cachedLogicalHeight;
			}
		}

		internal Rectangle[] CachedToolbarPositions
		{
			get
			{
				return this.toolbarPositions;
			}
		}

		/// <summary>
		/// Gap in pixels added between wrapped physical rows; depends on the docked border style,
		/// so the layout moves when that setting changes.
		/// </summary>
		internal int Padding
		{
			get
			{
				ToolbarSettings settings = this.ultraToolbarsDockArea.ToolbarsManager.ToolbarSettings;

				switch (settings.BorderStyleDocked)
				{
					case UIElementBorderStyle.Inset:
					case UIElementBorderStyle.Raised:
					case UIElementBorderStyle.InsetSoft:
					case UIElementBorderStyle.RaisedSoft:

						return 0;

					case UIElementBorderStyle.None:
						return 2; 

					case UIElementBorderStyle.Default:
						
						if (this.ultraToolbarsDockArea.ToolbarsManager.IsNonOffice2000Style)
							return 1;

						return 0; 

					default:
						return 1; 
				}
			}
		}

		internal List<UltraToolbarBase> Toolbars
		{
			get
			{
				return this.toolbars;
			}
		}

		/// <summary>
		/// Counts only visible, non-null toolbars, so hidden toolbars never add width.
		/// </summary>
		internal int TotalToolbarWidth
		{
			get
			{
				int width = 0;

				foreach (UltraToolbarBase toolbar in this.toolbars)
				{
					if (null != toolbar && toolbar.VisibleResolved)
						width += toolbar.Width;
				}

				return width;
			}
		}

		/// <summary>
		/// The length toolbars are laid out along: height for a vertical dock area, width
		/// otherwise.
		/// </summary>
		private int DockAreaExtent
		{
			get
			{
				if (this.ultraToolbarsDockArea.IsVertical)
					return this.ultraToolbarsDockArea.ClientAreaRect.Height;

				return this.ultraToolbarsDockArea.ClientAreaRect.Width;
			}
		}

		/// <summary>
		/// Turns the logical positions into one rectangle per toolbar, starting a new physical row
		/// whenever the toolbars accumulated since the row start overrun the extent. The array
		/// holds Count+1 entries; the last one is a zero-width marker at the end of the final row.
		/// </summary>
		internal void CalculateMetrics()
		{
			int totalExtent = this.DockAreaExtent;
			int[] widths;

			int[] positions = this.GetToolbarLogicalPositions(totalExtent, out widths);
			this.toolbarPositions = new Rectangle[positions.Length];

			// With no toolbars positions has a single entry, so nothing is laid out and the cached
			// height keeps its old value.
			if (positions.Length > 1)
			{
				// True when the last logical end fits the extent; logical offsets are then used
				// directly and no gap is closed up.
				bool fullExtentFromCurrentOrigin = positions[positions.Length - 1] <= totalExtent;
				int y = 0; // offset in the direction of the dock area. For horizontal docking this would be 0,
				// for vertical this would be the total extend for all rows we've processed thus far.

				int originX = 0; // All the toolbars will be positioned after this value.

				int dominantHeight = 0;
				int firstToolbarInRow = 0;

				int toolbarsInCurrentRow = 0;

				int toolbarCount = this.toolbars.Count;

				for (int i = 0; i < toolbarCount; i++)
				{
					// A toolbar never gets more than its logical slot, so squeezed positions
					// shrink it. For example, positions 0 and 80 with a width of 100 give a width
					// of 80.
					int width = Math.Min(positions[i + 1] - positions[i], widths[i]);
					// Measured from the first toolbar of the row, so every wrapped row gets the
					// full extent again.
					int extentForCurrentRow = positions[i + 1] - positions[firstToolbarInRow];

					UltraToolbarBase toolbar = this.toolbars[i];

					// Start a new row once the toolbars accumulated in the current row
					// no longer fit into the available extent.
					//
					if (toolbarsInCurrentRow > 0 && extentForCurrentRow > totalExtent)
					{
						// Before we create a new row, we should set the height of all the
						// existing toolbars in the row to the largest height
						// among all the rows.
						for (int j = firstToolbarInRow; j < i; j++)
							this.toolbarPositions[j].Height = dominantHeight;

						// Let the toolbars of the finished row make use of the extent that
						// remains at the end of the row.
						//
						int extraExtent = totalExtent - this.toolbarPositions[i - 1].X - 
							this.toolbarPositions[i - 1].Width;
						
						this.AdjustToolbarWidths( extraExtent, firstToolbarInRow, i - 1 );

						y += dominantHeight;

						int actualPadding = this.Padding;

						// The padding is split in half between rows, rounding up when there is no
						// manager or MSColors is set. For example, a padding of 1 gives 1 in that
						// case and 0 otherwise.
						y += (null == this.ultraToolbarsDockArea.ToolbarsManager || null != this.ultraToolbarsDockArea.ToolbarsManager.MSColors) ? (actualPadding + 1) / 2 : actualPadding / 2;

						originX = positions[i];

						firstToolbarInRow = i;

						dominantHeight = 0;

						toolbarsInCurrentRow = 0;
					}

					toolbarsInCurrentRow++;

					// Hidden toolbars still take a slot but never raise the row height.
					if (toolbar.VisibleResolved)
						dominantHeight = Math.Max(dominantHeight, toolbar.Height);

					// Since we're resizing the toolbars to eat up the extent,
					// we need to use the 'logical' positions for all calculations
					// because the rectangle positions doesn't take into account
					// the resizing that might have occurred.
					//
					int xPos;

					// If we're only using 1 row and we have more width than we
					// need, then the last toolbar's x position determines our width.
					// Similarly, if we're wrapping, if the last row took all the
					// available real-estate, then wrapping shouldn't have occurred.
					//
					if (fullExtentFromCurrentOrigin)
					{
						// Relative to the row origin, so wrapped rows begin near 0 but keep the
						// gaps between toolbars.
						xPos = positions[i] - originX;
					}
					else
					{
						xPos = i == firstToolbarInRow
							// if this is the first toolbar in a row, then it starts
							// at the beginning of the row.
							//
							? 0
							: this.toolbarPositions[i - 1].Right;
					}

					this.toolbarPositions[i] = new Rectangle(
						xPos,
						y,
						width,
						dominantHeight
						);
				}

				// Make sure that all the toolbars in the last row have the same height.
				//
				for (int i = firstToolbarInRow; i < toolbarCount; i++)
					this.toolbarPositions[i].Height = dominantHeight;

				// When the toolbars were wrapped, let the toolbars of the last row
				// make use of the extent that remains at the end of that row.
				//
				if (firstToolbarInRow != 0)
				{
					int extraExtent = totalExtent - this.toolbarPositions[toolbarCount - 1].X - this.toolbarPositions[toolbarCount - 1].Width;
					this.AdjustToolbarWidths(extraExtent, firstToolbarInRow, toolbarCount - 1);
				}

				// Set the right coords of the last toolbar so we restrict the space toolbar
				// from taking scrollbar width into account when it shouldn't.
				//
				this.toolbarPositions[positions.Length - 1] = new Rectangle(this.toolbarPositions[toolbarCount - 1].Right,
					this.toolbarPositions[toolbarCount - 1].Y, 0, dominantHeight);

				// Cache the total of the rows we computed above.
				//
				this.cachedLogicalHeight = y + dominantHeight;

				// Only toolbars whose final width differs from their logical width have their
				// tools re-fitted, so unchanged toolbars are not measured again.
				for (int i = 0; i < toolbarCount; i++)
				{
					UltraToolbarBase toolbar = this.toolbars[i];
					if (null != toolbar)
					{
						if (Math.Min(positions[i + 1] - positions[i], widths[i]) != this.toolbarPositions[i].Width)
							toolbar.AdjustToolWidths(this.toolbarPositions[i].Width);
					}
				}
			}
		}

		// Calculates the height of the toolbars when they are all in a single row.
		//
		internal int CalculateSingleRowLogicalHeight()
		{
			try
			{
				Infragistics.Win.DrawUtility.BeginGraphicsCaching();

				int dominantHeight = 0;

				foreach (UltraToolbarBase toolbar in this.toolbars)
				{
					if ( null != toolbar && toolbar.VisibleResolved )
						dominantHeight = Math.Max(dominantHeight, toolbar.Height);
				}

				return dominantHeight;
			}
			finally
			{
				Infragistics.Win.DrawUtility.EndGraphicsCaching();
			}
		}

		/// <summary>
		/// Returns Count+1 logical starts, the last being the end of the last toolbar. It fits them
		/// into the extent by closing gaps, then shrinking toolbars toward their minimum widths,
		/// then back-filling. An extent of 0 skips all fitting. Null toolbars keep position 0 and
		/// width 0.
		/// </summary>
		private int[] GetToolbarLogicalPositions(int extent, out int[] widths)
		{
			int i, j;

			int lastToolbarX = 0;

			int[] positions = new int[this.toolbars.Count + 1];
			int[] targetPositions = new int[this.toolbars.Count + 1];
			widths = new int[this.toolbars.Count + 1];
			int[] minWidths = new int[this.toolbars.Count + 1];

			for (i = 0; i < this.toolbars.Count; i++)
			{
				UltraToolbarBase toolbar = this.toolbars[i];
				if (null != toolbar)
				{
					// Tools are fitted to the extent before Width is read, so the widths below
					// reflect that fitting.
					if (extent > 0)
						toolbar.AdjustToolWidths(extent);

					widths[i] = toolbar.Width;
					minWidths[i] = toolbar.MinimumWidth;
					targetPositions[i] = toolbar.TargetPositionInDockedRow;

					// Position the toolbar after the last one, going
					// with either the target position, or the next available
					// spot, whichever is greater.
					//
					positions[i] = Math.Max(lastToolbarX, toolbar.TargetPositionInDockedRow);
					lastToolbarX = positions[i] + widths[i];
				}
			}

			// If everything specified by the toolbars can fit
			// into a single row, then just return those positions.
			//
			positions[this.toolbars.Count] = lastToolbarX;

			if (lastToolbarX <= extent || extent == 0)
				return positions;

			// Now, determine how much extra space we have to deal with.
			//
			int roomLeftToAllocate = lastToolbarX - extent;

			// First remove the gaps in front of the toolbars, starting with the last one.
			//
			for ( i = this.toolbars.Count; i >= 0; i-- )
			{
				int toolbarWidth;

				if ( i == 0 )
					toolbarWidth = positions[ i ];
				else
					toolbarWidth = 
						( positions[ i ] - positions[ i - 1] ) - widths[ i - 1 ];

				toolbarWidth = Math.Min( roomLeftToAllocate, toolbarWidth );

				if ( toolbarWidth > 0 )
				{
					// We can take this much space away from this toolbar.
					//
					for ( j= i; j < positions.Length; j++ )
					{
						positions[ j ] -= toolbarWidth;

						// If a toolbar is positioned at an absolute x position, then
						// we may adjust the available space, but we want to honor
						// the requested position. As long as the toolbar is positioned
						// before its target we can shift it to the left.
						//
						if ( targetPositions[j] > 0 )
							targetPositions[j] = Math.Min( targetPositions[j], positions[j] );
					}

					roomLeftToAllocate -= toolbarWidth;

					// Once we've allocated all we need, we're done.
					//
					if ( roomLeftToAllocate < 1 )
					{
						return positions;
					}
				}
			}

			// Determine how much the trailing toolbars without a target position
			// can be narrowed down to their minimum widths.
			//
			int shrinkableWidth = 0;

			// Stops at the first toolbar from the end that has a target position, so pinned
			// toolbars and everything before them stay out of this proportional pass.
			for (i = this.toolbars.Count; i > 0; i--)
			{
				if (targetPositions[i - 1] > 0)
					break;

				shrinkableWidth += positions[i] - positions[i - 1] - minWidths[i - 1];
			}

			if (shrinkableWidth > 0)
			{
				// Narrow those toolbars proportionally to how much each of them can give up.
				//
				int widthToRemove = Math.Min(roomLeftToAllocate, shrinkableWidth);
				// The share of each toolbar's spare width to remove. For example, removing 30 of
				// 120 spare pixels gives 0.25, so a toolbar with 40 spare gives up 10.
				float remainingPctF = (float)widthToRemove / (float)shrinkableWidth;
				
				for (i = this.toolbars.Count; i > 0; i--)
				{
					int toolbarWidth = positions[i] - positions[i - 1] - minWidths[i - 1];

					if (targetPositions[i - 1] > 0)
					{
						toolbarWidth = Math.Min(toolbarWidth, widthToRemove);
					}
					else
					{
						float widthF = (toolbarWidth * remainingPctF);
						
						// A fractional share is rounded up so the rounding loss never leaves
						// overflow behind; the Min below keeps the total within widthToRemove.
						if (widthF % 1 > 0f)
							widthF++;
						
						toolbarWidth = (int)widthF;

						toolbarWidth = Math.Min(toolbarWidth, widthToRemove);
					}

					// Move it and all positions after it by the calculated difference.
					//
					for (j = i; j < positions.Length; j++)
						positions[j] -= toolbarWidth;

					widthToRemove -= toolbarWidth;
					roomLeftToAllocate -= toolbarWidth;

					// Stop at the first toolbar that has a target position.
					//
					if (targetPositions[i - 1] > 0)
						break;
				}
			}

			// If we filled all the space, we're done,
			// otherwise, we'll fall through to a final
			// step where we back-fill the gap.
			//
			if (roomLeftToAllocate < 1)
			{
				// Adjust the toolbars based on their new positions.
				//
				this.AdjustToolbarsBasedOnNewPositions(positions);
				return positions;
			}

			// Back-Fill.
			// Toolbars between two toolbars with specified positions form a group.
			// The space the toolbars of a group can give up is used to move the
			// following toolbars back towards their specified positions.
			//
			int lastToolbarToHaveSpecifiedPosition = 0;
			int totalGap = 0;

			// Index Count always closes the last group; its target entry stays 0, so it can give
			// up the whole gap it has collected.
			for (i = 0; i < this.toolbars.Count + 1; i++)
			{
				if (i == this.toolbars.Count
					|| ( i > lastToolbarToHaveSpecifiedPosition &&
					   ( targetPositions[i] > 0 && targetPositions[i] < positions[i] ) )
					)
				{
					// A group gives back no more than the space it has gathered and no more than
					// its boundary toolbar has moved past its target.
					int groupGap = Math.Min( totalGap, positions[i] - targetPositions[i] );
					groupGap = Math.Min( roomLeftToAllocate, groupGap );

					if ( groupGap > 0 )
					{
						// We can backfill the toolbars in this group.
						//
						for ( int k = lastToolbarToHaveSpecifiedPosition; k < i; k++ )
						{
							int gap = positions[k + 1] - positions[k] - minWidths[k];

							// We can't allocate more space than is available
							// in our pool.
							//
							gap = Math.Min(groupGap, gap);

							if ( gap > 0 )
							{
								// Shift the surrounding toolbars to compensate for the
								// one we're about to shift.
								//
								for ( j = k + 1; j < positions.Length; j++ )
									positions[j] -= gap;
							
								groupGap -= gap;
								roomLeftToAllocate -= gap;

								if (groupGap < 1)
									break;
							}
						}
					}

					// Reset for next group of toolbars.
					//
					lastToolbarToHaveSpecifiedPosition = i;
					totalGap = 0;

					// We don't want to try to back-fill again on the last
					// iteration.
					//
					if (roomLeftToAllocate < 1 || i >= this.toolbars.Count)
						break;
				}

				// Accumulate the total size of any "holes" within the grouped
				// toolbars.
				//
				totalGap += positions[i + 1] - positions[i] - minWidths[i];
			}

			// If we still have room to allocate, take it from whatever space
			// the toolbars can still give up, starting with the last one.
			//
			if (roomLeftToAllocate > 0)
			{
				// Last resort: takes any remaining space before each toolbar, walking back from
				// the end, and may go below the gaps kept earlier.
				for (i = this.toolbars.Count - 1; i >= 0 ; i--)
				{
					int availableSpace = i > 0 ? positions[i] - positions[i - 1] - minWidths[i - 1] : positions[i];

					if (availableSpace > 0)
					{
						int amount = Math.Min(availableSpace, roomLeftToAllocate);
						roomLeftToAllocate -= amount;

						for (j = i; j < positions.Length; j++)
							positions[j] -= amount;
					}
				}
			}

			// Adjust the toolbars based on their new positions.
			//
			this.AdjustToolbarsBasedOnNewPositions(positions);
			return positions;
		}

		private void AdjustToolbarsBasedOnNewPositions(int[] positions)
		{
			for (int i = 0; i < this.toolbars.Count; i++)
			{
				UltraToolbarBase toolbar = this.toolbars[i];
				if (null != toolbar)
				{
					toolbar.AdjustToolWidths(positions[i + 1] - positions[i]);
				}
			}
		}

		/// <summary>
		/// Spreads the unused space at the end of a physical row onto toolbars whose tools were
		/// bumped, first letting them grow by re-fitting, then stretching the last bumped one. Rows
		/// with no bumped toolbar keep their free space.
		/// </summary>
		private void AdjustToolbarWidths(int extraWidth, int firstToolbarInRow, int lastToolbarInRow)
		{
			// First, try to expand the location of the last toolbar that
			// had actually expanded to fill the space (suggesting that it
			// was bumped).
			//
			for (int i = lastToolbarInRow; i >= firstToolbarInRow; i--)
			{
				if (this.toolbars[i].ToolsHaveBeenBumped)
				{
					int currentWidth = this.toolbarPositions[i].Width;

					this.toolbars[i].AdjustToolWidths(currentWidth + extraWidth);

					// Get the new width.
					//
					int afterWidth = this.toolbars[i].Width;

					// If it expanded, then at least adjust all the toolbar positions
					// after it.
					//
					if (currentWidth != afterWidth)
					{
						int extraSpaceUsed = afterWidth - currentWidth;

						this.WidenToolbarInPhysicalRow(i, extraSpaceUsed, lastToolbarInRow);

						// Now reduce the extra width by the amount we had to adjust this
						// last one. Once we've found all the space from where we can,
						// we're done.
						//
						extraWidth -= extraSpaceUsed;
						if (extraWidth <= 0)
							return;
					}
				}
			}

			// If we're still here, then we still have space left in this row.
			// We'll grab the last bumped toolbar and widen it to fill the space.
			//
			for (int i = lastToolbarInRow; i >= firstToolbarInRow; i--)
			{
				if (this.toolbars[i].ToolsHaveBeenBumped)
				{
					// Whatever remains is added to the rectangle width only; the toolbar's tools
					// are not re-fitted here.
					this.WidenToolbarInPhysicalRow(i, extraWidth, lastToolbarInRow);

					return;
				}
			}
		}

		/// <summary>
		/// Widens the toolbar position at the specified index
		/// </summary>
		/// <param name="toolbarIndex"></param>
		/// <param name="extraWidth"></param>
		/// <param name="lastToolbarInPhysicalRow"></param>
		private void WidenToolbarInPhysicalRow(int toolbarIndex, int extraWidth, int lastToolbarInPhysicalRow)
		{
			// Later toolbars in the same physical row shift right so the rectangles do not
			// overlap; later rows are left as they are.
			this.toolbarPositions[toolbarIndex].Width += extraWidth;

			for (int i = toolbarIndex + 1; i <= lastToolbarInPhysicalRow; i++)
				this.toolbarPositions[i].X += extraWidth;
		}

		#region OnDispose

		/// <summary>
		/// Called when the class should be disposed.
		/// </summary>
		protected override void OnDispose()
		{
			this.ultraToolbarsDockArea = null;
			// Only the list is cleared; the toolbars themselves are not disposed here.
			this.toolbars.Clear();
		}

		#endregion OnDispose
	}

	#endregion // Docked Row class

	#region RowCol Structure

	/// <summary>
	/// Summary description for RowCol.
	/// </summary>
	internal struct RowCol
	{
		private int row;
		private int col;

		internal RowCol(int row, int col)
		{
			this.row = row;
			this.col = col;
		}

		internal int Row
		{
			get
			{
				return this.row;
			}
		}

		internal int Col
		{
			get
			{
				return this.col;
			}
		}
	}
	#endregion // RowCol Structure

	#region ToolbarLocation Class

	/// <summary>
	/// Summary description for ToolbarLocation.
	/// </summary>
	internal class ToolbarLocation
	{
		private int row;
		private UltraToolbarBase toolbar;
		private Rectangle originalRect;

		internal ToolbarLocation(int row, UltraToolbarBase toolbar, Rectangle originalRect)
		{
			this.row = row;
			this.toolbar = toolbar;
			this.originalRect = originalRect;
		}

		internal int Row
		{
			get
			{
				return this.row;
			}
		}

		internal UltraToolbarBase Toolbar
		{
			get
			{
				return this.toolbar;
			}
		}

		internal Rectangle OriginalRect
		{
			get
			{
				return this.originalRect;
			}
		}
	}
	#endregion // ToolbarLocation Class

    /// <summary>
    /// Orders toolbars by docked row, then by column within the row.
    /// </summary>
    internal class DockedRowColSortComparer : IComparer<UltraToolbar>
    {
        #region IComparer<UltraToolbar> Members
        int IComparer<UltraToolbar>.Compare(UltraToolbar toolbarX, UltraToolbar toolbarY)
        {
            if (toolbarX.DockedRow < toolbarY.DockedRow)
                return -1;
            if (toolbarX.DockedRow > toolbarY.DockedRow)
                return 1;

            if (toolbarX.DockedColumn < toolbarY.DockedColumn)
                return -1;
            if (toolbarX.DockedColumn > toolbarY.DockedColumn)
                return 1;
            return 0;
        }
        #endregion	// IComparer<UltraToolbar> Members
    }    
}
