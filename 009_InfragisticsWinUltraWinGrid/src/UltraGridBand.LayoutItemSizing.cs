using System;
using System.Runtime.Serialization;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.Layout;


namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Represents a set of columns displayed by the grid.
	/// </summary>
	public partial class UltraGridBand : Infragistics.Shared.KeyedSubObjectBase, ISelectionStrategyProvider, ISerializable, Infragistics.Win.Layout.ILayoutGroup
	{

#region RowLayout

		/// <summary>
		/// this method doesn't handle resizing summary value since
		/// summary is owned by rows collection
		/// </summary>
		/// <param name="elem"></param>
		/// <param name="resizeItem"></param>
		/// <param name="containerSize"></param>
		/// <param name="gridBagLM"></param>
		/// <param name="preferredLayoutSize"></param>
		/// <param name="preferredItemDims"></param>
		/// <param name="actualItemDims"></param>
		internal void GetLayoutResizeItems(
			Infragistics.Win.UIElement elem,
			ref Infragistics.Win.Layout.ILayoutItem resizeItem,
			System.Drawing.Size containerSize,
			out Infragistics.Win.Layout.GridBagLayoutManager gridBagLM,
			out System.Drawing.Size preferredLayoutSize,
			out Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection preferredItemDims,
			out Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection actualItemDims,
			bool recalcPreferredItemDims)
		{
			preferredLayoutSize = Size.Empty;
			gridBagLM = null;
			preferredItemDims = null;
			actualItemDims = null;

			// Only headers, columns, cell layout items and group items can be resized here; for
			// anything else every out value stays null or empty and callers bail out on the null
			// checks.
			if (!(resizeItem is HeaderBase) && !(resizeItem is UltraGridColumn)
				&& !(resizeItem is RowAutoSizeLayoutManagerHolder.CellLayoutItem) &&
				!(resizeItem is GroupLayoutItemBase))
				return;

			Infragistics.Win.Layout.ILayoutItem testLayoutItem = elem != null ? this.GetLayoutItemFromElem( elem, out gridBagLM, resizeItem ) : null;

			// When the element maps to a layout item in a row, header or summary layout manager,
			// that manager and item replace the caller's defaults; actualItemDims stays null so it
			// is computed below.
			if( null != testLayoutItem && null != gridBagLM )
			{
				resizeItem = testLayoutItem;
				preferredLayoutSize = gridBagLM.CalculatePreferredSize( this.GetCachedLayoutContainerCalcSize(), null);
				preferredItemDims = gridBagLM.GetLayoutItemDimensions( new LayoutContainerCalcSize( preferredLayoutSize ), null);
			}
			else
			{
				
				// With headers in a separate layout area, header resizes are measured against the
				// header layout manager; everything else uses the row cell layout manager.
				if (resizeItem is HeaderBase && this.AreColumnHeadersInSeparateLayoutArea)
				{
					gridBagLM = this.gridBagHeaderLayoutManager;
					actualItemDims = preferredItemDims = this.LayoutItemDimensionsHeaderArea;
					
					preferredLayoutSize = this.PreferredHeaderLayoutSize;
				}
				else
				{
					gridBagLM = this.gridBagRowLayoutManager;
					actualItemDims = preferredItemDims = this.LayoutItemDimensionsCellArea; 
					preferredLayoutSize = this.PreferredRowLayoutSize;
				}
			}

			// A forced recalculation clears actualItemDims so the dims are always rebuilt from the
			// new preferred size below.
			if (recalcPreferredItemDims && gridBagLM != null)
			{
				preferredLayoutSize = gridBagLM.CalculatePreferredSize( this.GetCachedLayoutContainerCalcSize(), null);
				preferredItemDims = gridBagLM.GetLayoutItemDimensions( new LayoutContainerCalcSize( preferredLayoutSize ), null);
				actualItemDims = null;
			}

			// A zero container dimension means "use the preferred layout size", so a caller may
			// pass Size.Empty.
			if (containerSize.Width == 0)
				containerSize.Width = preferredLayoutSize.Width;

			if (containerSize.Height == 0)
				containerSize.Height = preferredLayoutSize.Height;

			// If the container size is within 10 pixels of the preferred layout size
			// just use the itemDimensions calculated off the preferred size since
			// they are already up to date. A perfect case of this are all the
			// resize hot spots on synchronized rows. The resize only occurs if the
			// preferred layout size has chnaged which mean the itemDimensions need
			// to be recaluclated so just use them.
			//
			if ( Math.Abs(containerSize.Width - preferredLayoutSize.Width) > 10 ||
				Math.Abs(containerSize.Height - preferredLayoutSize.Height) > 10 || 
				actualItemDims == null) 
				actualItemDims = gridBagLM.GetLayoutItemDimensions( new LayoutContainerCalcSize( containerSize ), null );
		}

		/// <summary>
		/// Returns the explicit maximum size for column headers and columns; any other item gives 0
		/// by 0, which callers treat as "no maximum" in that dimension.
		/// </summary>
		private static System.Drawing.Size GetLayoutItemMaxSize(Infragistics.Win.Layout.ILayoutItem item)
		{
			System.Drawing.Size maxSize = new Size(0, 0);

			if (item is ColumnHeader)
			{
				maxSize = ((ColumnHeader)item).MaximumSize;
			}
			else if (item is UltraGridColumn)
			{
				maxSize = ((UltraGridColumn)item).MaximumSize;
			}

			return maxSize;
		}


		internal void GetLayoutItemResizeRange(
			Infragistics.Win.Layout.ILayoutItem resizeItem,
			System.Drawing.Size containerSize,
			ref int minWidth, ref int maxWidth, ref int minHeight, ref int maxHeight)
		{
			this.GetLayoutItemResizeRange(null, resizeItem, containerSize, ref minWidth, ref maxWidth, ref minHeight, ref maxHeight);
		}

		internal void GetLayoutItemResizeRange(
			Infragistics.Win.UIElement elem,
            Infragistics.Win.Layout.ILayoutItem resizeItem,
			System.Drawing.Size containerSize,
			ref int minWidth, ref int maxWidth, ref int minHeight, ref int maxHeight)
		{
			System.Drawing.Size currSize;
			this.GetLayoutItemResizeRange(elem, resizeItem, containerSize, ref minWidth, ref maxWidth, ref minHeight, ref maxHeight, out currSize);
		}

		/// <summary>
		/// Works out how small and how large the resized item may become. The minimum comes from
		/// neighbours that share or end inside its span, so resizing never squeezes them below
		/// their own minimums. A maximum of 0 means unbounded.
		/// </summary>
		internal void GetLayoutItemResizeRange(
			Infragistics.Win.UIElement elem,
            Infragistics.Win.Layout.ILayoutItem resizeItem,
			System.Drawing.Size containerSize,
			ref int minWidth, ref int maxWidth, ref int minHeight, ref int maxHeight,
			out System.Drawing.Size currSize)
		{
			currSize = System.Drawing.Size.Empty;
			minWidth = 0;
			maxWidth = 0;
			minHeight = 0;
			maxHeight = 0;

			// Get the needed info from the layout manager		
			//
			Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection preferredItemDims = null;
			Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection actualItemDims = null;
			Infragistics.Win.Layout.GridBagLayoutManager gridBagLM = null;
			System.Drawing.Size PreferredLayoutSize = System.Drawing.Size.Empty;

			this.GetLayoutResizeItems(elem, ref resizeItem, containerSize, out gridBagLM,
				out PreferredLayoutSize, out preferredItemDims, out actualItemDims, false);

			// All outputs stay zero when the item cannot be found in the layout.
			if (gridBagLM == null || preferredItemDims == null || actualItemDims == null ||
				resizeItem == null || !actualItemDims.Exists(resizeItem))
				return;

			// Use actualItemDims instead of preferredItemDims.
			// If the element being resized spans a row and the layout manager is
			// wider than the preferred width, the actualItemDims do not have the same
			// width as the preferredItemDims for this element so we use the
			// actualItemDims for all our width calculations.
			Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection itemDims = actualItemDims;

			Infragistics.Win.Layout.GridBagLayoutItemDimensions resizeItemBounds = itemDims[resizeItem];

			int resizeItemColumnOriginX = resizeItemBounds.OriginX;
			int resizeItemSpanX = resizeItemBounds.SpanX;
			int resizeItemOriginY = resizeItemBounds.OriginY;
			int resizeItemSpanY = resizeItemBounds.SpanY;

			// setup the starting coordinates for the max size of our resize item
			// the items bounds plus its min size
			//
			int maxItemRight = resizeItemBounds.Bounds.Left + resizeItem.MinimumSize.Width;
			int maxItemBottom = resizeItemBounds.Bounds.Top + resizeItem.MinimumSize.Height;
			
			currSize = resizeItemBounds.Bounds.Size;
			minWidth = resizeItem.MinimumSize.Width;
			minHeight = resizeItem.MinimumSize.Height;

			Size layoutItemMaximumSize = GetLayoutItemMaxSize(resizeItem);
			int maxResizeItemRight = layoutItemMaximumSize.Width  > 0 ? resizeItemBounds.Bounds.Left + layoutItemMaximumSize.Width : int.MaxValue;
			int maxResizeItemBottom = layoutItemMaximumSize.Height > 0 ? resizeItemBounds.Bounds.Top + layoutItemMaximumSize.Height : int.MaxValue;

			// loop through all other elements adjusting the max coordinates for each
			// element the resize element spans
			// 
			for (int i = 0; i < gridBagLM.LayoutItems.Count; i++)
			{
				Infragistics.Win.Layout.ILayoutItem item = gridBagLM.LayoutItems[i];

				// Allow hidden items too; make sure there is an ItemDim for them first
				Infragistics.Win.Layout.GridBagLayoutItemDimensions bagItem = itemDims.Exists( item ) ? 
					itemDims[ item ] : null;
					
				if ( bagItem == null )
					continue;

				int testOriginX = bagItem.OriginX;
				int testSpanX = bagItem.SpanX;
				int testOriginY = bagItem.OriginY;
				int testSpanY = bagItem.SpanY;

				// get the minumum bounds of this element
				//
                UltraGridBand.MinBounds testItemMinBounds = this.GetMinBounds(gridBagLM,
					testOriginX, testSpanX, testOriginY, testSpanY);


				Infragistics.Win.Layout.Insets testItemInsets = RowLayoutColumnInfo.GetItemInsetsHelper (item);

				Size systemMaximumSize = UltraGridBand.GetLayoutItemMaxSize(item);
		
				// check the X dimension
				//
				if (testOriginX + testSpanX == resizeItemColumnOriginX + resizeItemSpanX)
				{
					maxItemRight = Math.Max(
						maxItemRight,
						testItemMinBounds.MinLeft + item.MinimumSize.Width + testItemInsets.Right);

					if (systemMaximumSize.Width > 0)
						maxResizeItemRight = Math.Min(maxResizeItemRight, bagItem.Bounds.Left + systemMaximumSize.Width + testItemInsets.Right);
				}
				else if (testOriginX + testSpanX < resizeItemColumnOriginX + resizeItemSpanX &&
					testOriginX + testSpanX > resizeItemColumnOriginX)
				{
					maxItemRight = Math.Max(
						maxItemRight,
						testItemMinBounds.MinRight + testItemInsets.Right);
				}


				// Check the Y dimension
				//
				if (testOriginY + testSpanY == resizeItemOriginY + resizeItemSpanY)
				{
					maxItemBottom = Math.Max(
						maxItemBottom,
						testItemMinBounds.MinTop + item.MinimumSize.Height + testItemInsets.Bottom);

					if (systemMaximumSize.Height > 0)
						maxResizeItemBottom = Math.Min(maxResizeItemBottom, bagItem.Bounds.Top + systemMaximumSize.Height + testItemInsets.Bottom);
				}
				else if (testOriginY + testSpanY < resizeItemOriginY + resizeItemSpanY &&
					testOriginY + testSpanY > resizeItemOriginY)
				{
					maxItemBottom = Math.Max(
						maxItemBottom,
						testItemMinBounds.MinBottom + testItemInsets.Bottom);
				}
			}

			Infragistics.Win.Layout.Insets resizeItemInsets = RowLayoutColumnInfo.GetItemInsetsHelper (resizeItem);

			// set the width and height to be the max right and bottom ( and not allow
			// it to go less than the current bounds )
			//
			minWidth = Math.Max(0, maxItemRight - resizeItemBounds.Bounds.Left - resizeItemInsets.Right);
			minHeight = Math.Max(0, maxItemBottom - resizeItemBounds.Bounds.Top - resizeItemInsets.Bottom);

			// Assign the max right and down only when there are valid values
			if (maxResizeItemRight != int.MaxValue)
				maxWidth = maxResizeItemRight - resizeItemBounds.Bounds.Left - resizeItemInsets.Right;

			if (maxResizeItemBottom != int.MaxValue)
				maxHeight = maxResizeItemBottom - resizeItemBounds.Bounds.Top - resizeItemInsets.Bottom;
		}



		private MinBounds GetMinBounds(Infragistics.Win.Layout.GridBagLayoutManager gblm,
			Infragistics.Win.Layout.GridBagLayoutItemDimensions gbItemDim)
		{
			int originX = gbItemDim.OriginX;
			int spanX = gbItemDim.SpanX;
			int originY = gbItemDim.OriginY;
			int spanY = gbItemDim.SpanY;

			return GetMinBounds(gblm, originX, spanX, originY, spanY);
		}

		/// <summary>
		/// Sums the grid's minimum column widths and row heights to get the smallest edges a cell
		/// at this origin and span can have. Example: column minimums {10, 20, 30}, origin 1, span
		/// 2 gives MinLeft 10 and MinRight 60.
		/// </summary>
		private MinBounds GetMinBounds(Infragistics.Win.Layout.GridBagLayoutManager gblm,
			int originX, int spanX, int originY, int spanY)
		{
			int minLeft = 0;
			int minTop = 0;
			int minRight = 0;
			int minBottom = 0;

			int originColumn = originX;
			int originRow = originY;
			int originColumnRight = originColumn + spanX;
			int originRowBottom= originRow + spanY;

			int[] testColumnWidths = gblm.MinColumnWidths;
			int[] testRowHeights   = gblm.MinRowHeights;

			int i;

			// get the min left and min right for this element
			//
			for (i = 0 ; i < testColumnWidths.Length; ++i)
			{
				if (i < originColumn)
					minLeft += testColumnWidths[i];

				if (i < originColumnRight)
					minRight += testColumnWidths[i];
			}

			// get the min top and min bottom for this element
			//
			for (i = 0 ; i < testRowHeights.Length; ++i)
			{
				if (i < originRow)
					minTop += testRowHeights[i];

				if (i < originRowBottom)
					minBottom += testRowHeights[i];

			}

			return new MinBounds(minLeft, minTop, minRight, minBottom);
		}
        
		internal static System.Drawing.Size GetLayoutItemPreferredSize(Infragistics.Win.Layout.ILayoutItem item)
		{
			return item.PreferredSize;
		}
		
		internal void SetLayoutItemPreferredSize( 
			Infragistics.Win.Layout.ILayoutItem item, 
			System.Drawing.Size size, 
			bool modifyWidth, 
			bool modifyHeight)
		{
			this.SetLayoutItemPreferredSize(item, size, modifyWidth, modifyHeight, false);
		}

		/// <summary>
		/// Writes a new preferred size for a header, column or cell item. A dimension that is not
		/// being modified keeps its current preferred value. With
		/// onlySetAutoFitAllColumnsOverrideSize set, only the autofit override sizes change.
		/// </summary>
		internal void SetLayoutItemPreferredSize( 
			Infragistics.Win.Layout.ILayoutItem item, 
			System.Drawing.Size size, 
			bool modifyWidth, 
			bool modifyHeight,
			bool onlySetAutoFitAllColumnsOverrideSize)
		{
			UltraGridColumn column = null;

			if (item is HeaderBase)
			{
				RowLayoutColumnInfo ci =((HeaderBase)item).RowLayoutColumnInfo;

				if (!modifyWidth)
					size.Width = ci.PreferredLabelSize.Width;

				if (!modifyHeight)
					size.Height = ci.PreferredLabelSize.Height;

                if (onlySetAutoFitAllColumnsOverrideSize)
                    ci.autoFitAllColumns_preferredLabelSizeOverride = size;
                else
                    ci.PreferredLabelSize = size;

				// Only adjust the cell size if we are dealing with seperate header and cell
				// layout. We don't need to do this for combined layout because
				// we already have the cell not correcting the header size.
				//
				if (this.AreColumnHeadersInSeparateLayoutArea )
				{
					Size headerSize = ci.PreferredCellSize;

					if ( this.CardView )
					{
						if ( modifyHeight && 
							 headerSize.Height > size.Height )
							headerSize.Height = size.Height;

					}
					else if ( modifyWidth && 
						 headerSize.Width > size.Width )
						headerSize.Width = size.Width;

                    if ( onlySetAutoFitAllColumnsOverrideSize )
                        ci.autoFitAllColumns_preferredCellSizeOverride = headerSize;
                    else
                        ci.PreferredCellSize = headerSize;
				}
			}
			else if (item is UltraGridColumn)
			{
				column = (UltraGridColumn)item;

				if (!modifyWidth)
					size.Width = column.RowLayoutColumnInfo.PreferredCellSize.Width;

				if (!modifyHeight)
					size.Height = column.RowLayoutColumnInfo.PreferredCellSize.Height;

                if (onlySetAutoFitAllColumnsOverrideSize)
                    column.RowLayoutColumnInfo.autoFitAllColumns_preferredCellSizeOverride = size;
                else
                    column.RowLayoutColumnInfo.PreferredCellSize = size;


				// Only adjust the header size if we are dealing with seperate header and cell
				// layout. We don't need to do this for combined layout because
				// we already have the header not correcting the cell size.
				//
				if (this.AreColumnHeadersInSeparateLayoutArea )
				{
					Size headerSize = column.RowLayoutColumnInfo.PreferredLabelSize;

					if ( this.CardView )
					{
						if ( modifyHeight && 
							headerSize.Height > size.Height )
							headerSize.Height = size.Height;
					}
					else if ( modifyWidth && 
							headerSize.Width > size.Width )
						headerSize.Width = size.Width;

                    if (onlySetAutoFitAllColumnsOverrideSize)
                        column.RowLayoutColumnInfo.autoFitAllColumns_preferredLabelSizeOverride = headerSize;
                    else
                        column.RowLayoutColumnInfo.PreferredLabelSize = headerSize;
				}
			}
			else if (item is RowAutoSizeLayoutManagerHolder.CellLayoutItem)
			{
				RowAutoSizeLayoutManagerHolder.CellLayoutItem cellItem = (RowAutoSizeLayoutManagerHolder.CellLayoutItem)item;

				if (modifyHeight)
				{
					// Update the PreferredSizeOverride that CellLayoutItem holds locally.
					// This is a size that will always stay in effect even when the columns'
					// own preferred size changes.
					Size cellItemOverrideSize = cellItem.PreferredSizeOverride;
					cellItemOverrideSize.Height = size.Height;
					cellItem.PreferredSizeOverride = cellItemOverrideSize;
				}

				// When setting the width, RowAutoSizeLayoutManagerHolder.CellLayoutItem
				// still uses the column's preferred width
				if (modifyWidth)
				{
					Size columnPreferredSize = cellItem.Column.RowLayoutColumnInfo.PreferredCellSize;
					columnPreferredSize.Width = size.Width;
					cellItem.Column.RowLayoutColumnInfo.PreferredCellSize = columnPreferredSize;
				}
			}
		}


		internal Infragistics.Win.Layout.ILayoutItem GetLayoutItemFromElem(
			Infragistics.Win.UIElement elem,
			out Infragistics.Win.Layout.GridBagLayoutManager gridBagLayoutManager,
			Infragistics.Win.Layout.ILayoutItem layoutItem  )
		{
			gridBagLayoutManager = null;

			LayoutManagerBase layoutManager = null;

			// This check is always true because layoutManager was just set to null. The lookup
			// order is row cell area, then band headers, then summary footer.
			if ( null == layoutManager )
			{
				RowCellAreaUIElementBase rowCellAreaParent = 
					  (RowCellAreaUIElementBase)elem.GetAncestor( typeof(RowCellAreaUIElementBase) );

				UltraGridRow row = rowCellAreaParent != null ? rowCellAreaParent.Row : null;

				if ( row != null )
				{
					// Outside synchronized or fixed row sizing, reading this property creates the
					// row's own auto-size layout manager before LayoutManager is read.
					if ( RowSizing.Sychronized != row.Band.RowSizingResolved &&
						 RowSizing.Fixed != row.Band.RowSizingResolved )
					{
						// make sure row's tempLayoutManager has been initialized
						// by calling its RowLayoutManager property
						//
						RowAutoSizeLayoutManagerHolder temp = row.RowAutoSizeLayoutManagerHolder;
					}

					layoutManager = row.LayoutManager;
				}
			}

			if ( null == layoutManager )
			{
				
				BandHeadersUIElement headerElement = 
					(BandHeadersUIElement)elem.GetAncestor(typeof(BandHeadersUIElement));

				if ( headerElement != null && headerElement.Band != null )
					layoutManager = headerElement.Band.HeaderLayoutManager;
			}

			if ( null == layoutManager )
			{
				
				SummaryFooterUIElement footerElement = 
					(SummaryFooterUIElement)elem.GetAncestor(typeof(SummaryFooterUIElement));

				if ( footerElement != null )
				{
                    // We should check the UI for the context.
                    //
                    layoutManager = footerElement.SummaryDisplayAreaContext != null ? this.GetSummaryLayoutManager(footerElement.SummaryDisplayAreaContext) : this.SummaryLayoutManager;
				}
			}


			layoutItem = layoutManager != null ? LayoutUtility.GetAssociatedLayoutItem( layoutManager, elem,  layoutItem) : null;
			gridBagLayoutManager = layoutManager as Infragistics.Win.Layout.GridBagLayoutManager;

			return layoutItem;
		}



        private void SetAutoFitColumnsPreferredSizeOverrides(
			Infragistics.Win.Layout.GridBagLayoutManager gblm,
			Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection itemDims,
			Infragistics.Win.Layout.ILayoutItem exception,
			bool modifyWidth,
			bool modifyHeight,
			bool onlySetAutoFitAllColumnsOverrideSize)
		{
			foreach ( Infragistics.Win.Layout.ILayoutItem item in gblm.LayoutItems )
			{	
				if ( item != exception )
				{
					// Allow hidden items too; make sure there is an ItemDim for them first
					Infragistics.Win.Layout.GridBagLayoutItemDimensions bagItem = itemDims.Exists( item ) ? 
						itemDims[ item ] : null;

					UltraGridColumn c = RowLayoutColumnInfo.GetColumnFromLayoutItem(item);
					RowLayoutColumnInfo ci = c != null ? c.RowLayoutColumnInfo : null;
					// Check for bagItem too
					//
					if ( ci != null && bagItem != null)
					{
						Size size = bagItem.Bounds.Size;

						this.SetLayoutItemPreferredSize(item, size, modifyWidth, modifyHeight, onlySetAutoFitAllColumnsOverrideSize);
					}
				}
			}
		}

		internal void ResizeLayoutItem(
			Infragistics.Win.Layout.ILayoutItem resizeItem,
			System.Drawing.Size containerSize,
			System.Drawing.Point delta)
		{
			this.ResizeLayoutItem(null, resizeItem, containerSize, delta);
		}

		internal void ResizeLayoutItemHelper(
			Infragistics.Win.UIElement elem,
			Infragistics.Win.Layout.ILayoutItem resizeItem,
			System.Drawing.Size containerSize,
			System.Drawing.Size itemTargetSize,
			System.Drawing.Point delta,
			bool raiseResizeNotification,
			bool modifyWidthDimension,
			bool modifyHeightDimension
			)
		{
			if (!modifyHeightDimension && !modifyWidthDimension)
				return;

			// Get the needed info from the layout manager		
			//
			Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection preferredItemDims = null;
			Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection actualItemDims = null;
			Infragistics.Win.Layout.GridBagLayoutManager gridBagLM = null;
			System.Drawing.Size PreferredLayoutSize = System.Drawing.Size.Empty;

			this.GetLayoutResizeItems(elem, ref resizeItem, containerSize, out gridBagLM,
				out PreferredLayoutSize, out preferredItemDims, out actualItemDims, false);

			if ( null == gridBagLM || null == actualItemDims )
				return;

			// If the band has synchronized rows, synchronize the row heights but then use the
			// autofit overrides instead of the calculated row layout manager.
			//
			if ( modifyHeightDimension && 
				 this.synchronizedRowHeight > 0 && this.RowSizingResolved == RowSizing.Sychronized )
			{
				this.SetAutoFitColumnsPreferredSizeOverrides(gridBagLM, actualItemDims, null, false, true, false);
				
				gridBagLM.InvalidateLayout();

				this.GetLayoutResizeItems(elem, ref resizeItem, containerSize,  out gridBagLM,
					out PreferredLayoutSize, out preferredItemDims, out actualItemDims, true);

				// update the banditem
				this.ResizeRow(null, 0, false);
			}

			// For rows sized per row, the sizes are frozen the same way, but only when the element
			// sits inside a row.
			if ( null != elem &&
				 modifyHeightDimension &&
				 RowSizing.Sychronized != this.RowSizingResolved  )
			{
				RowCellAreaUIElementBase rowCellAreaElement = (RowCellAreaUIElementBase) 
					elem.GetAncestor( typeof(RowCellAreaUIElementBase) );

				UltraGridRow row = null != rowCellAreaElement ? rowCellAreaElement.Row : null;

				if ( null != row )
				{
					// Set the preferred size overrides for all the column headers and
					// cells to their current sizes.
					this.SetAutoFitColumnsPreferredSizeOverrides(gridBagLM, actualItemDims, null, false, true, false);
				
					gridBagLM.InvalidateLayout();

					this.GetLayoutResizeItems(elem, ref resizeItem, containerSize,  out gridBagLM,
						out PreferredLayoutSize, out preferredItemDims, out actualItemDims, true);
				}
			}
			

			if ( gridBagLM == null  || preferredItemDims == null || actualItemDims == null ||
				resizeItem == null || !actualItemDims.Exists(resizeItem))
				return;

			Infragistics.Win.Layout.GridBagLayoutItemDimensions itemBounds = 
				actualItemDims[resizeItem];

			int originX = itemBounds.OriginX;
			int spanX   = itemBounds.SpanX;
			int originY = itemBounds.OriginY;
			int spanY   = itemBounds.SpanY;

			System.Drawing.Size resizeSize = itemBounds.Bounds.Size;

			// An empty target size means the target is the current size plus the drag delta.
			if (itemTargetSize.IsEmpty)
			{
				itemTargetSize.Width  = resizeSize.Width + delta.X;
				itemTargetSize.Height = resizeSize.Height + delta.Y;
			}

			if (!modifyWidthDimension)
				itemTargetSize.Width = resizeSize.Width;
			
			if (!modifyHeightDimension)
				itemTargetSize.Height = resizeSize.Height;

			UltraGridLayout layout = this.Layout;

			UltraGrid ultraGrid = layout.Grid as UltraGrid;

			if (ultraGrid != null && raiseResizeNotification)
			{
				// Use resizeSize instead of the preferred item size since the preferred
				// size may not be the size that item is sizing from.
				//
				BeforeRowLayoutItemResizedEventArgs e =
					new BeforeRowLayoutItemResizedEventArgs(resizeItem, resizeSize, itemTargetSize);
				ultraGrid.FireEvent(GridEventIds.BeforeRowLayoutItemResized, e);

				// A handler can cancel the resize or replace the target size.
				if (e.Cancel)
					return;
				itemTargetSize = e.NewSize;
			}


			// Disable designer change notifications while the resize operation is
			// performed so that no events are fired that may cause a Form.Show inside
			// an embedded editor on de-activation.
			bool previousDesignerChangeNotificationsDisabled = false;

			UltraGridBase grid = layout.Grid;
			if (grid != null)
			{
				previousDesignerChangeNotificationsDisabled = 
					grid.DesignerChangeNotificationsDisabled;
				
				grid.DesignerChangeNotificationsDisabled = true;
			}


			// Set this flag to true since the resize operation and the following operations
			// are supposed to happen atomically and not affect the row layout unless otherwise
			// is explicitly needed.
			//
			this.dontVerifyRowLayoutCache = true;

			try
			{
				// the size we are sizing to
                Size systemTargetSize = itemTargetSize;

				bool isAutoFitAllColumns = layout.AutoFitAllColumns;

				
				// AutoFitAllColumns redistributes width across columns, so one pass rarely lands
				// on the target width; width changes under autofit get up to 20 corrective passes,
				// everything else gets exactly one.
				int numAutoFitResizeLoops = (modifyWidthDimension && isAutoFitAllColumns) ? 20 : 1;

				int widthDelta  = modifyWidthDimension  ? systemTargetSize.Width - itemBounds.Bounds.Width : 0;
				int heightDelta = modifyHeightDimension ? systemTargetSize.Height - itemBounds.Bounds.Height : 0;

				for ( int numAutoFitResizeNLoops = 0; numAutoFitResizeNLoops < numAutoFitResizeLoops; numAutoFitResizeNLoops++ )
				{
					// Store the item dims local variables since we may be re-initializing them after an autofit
					// resize pass
					//
					Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection localActualItemDims = actualItemDims;

					// If we are on a loop after the first, we need to get the item dims again
					//
					if (numAutoFitResizeNLoops > 0)
					{
						gridBagLM.InvalidateLayout();
						
						this.GetLayoutResizeItems(elem, ref resizeItem, containerSize,  out gridBagLM,
							out PreferredLayoutSize, out preferredItemDims, out actualItemDims, true);


						// Only do this if autofitallcolumns is true
						//
						if ( isAutoFitAllColumns )
						{
							// Get the actual sizes into all the ci object;
							this.SetAutoFitColumnsPreferredSizeOverrides(gridBagLM, actualItemDims, null, true, false, true);

							gridBagLM.InvalidateLayout();
						
							// recalc
							this.GetLayoutResizeItems(elem, ref resizeItem, containerSize,  out gridBagLM,
								out PreferredLayoutSize, out preferredItemDims, out actualItemDims, true);
						}

						itemBounds = actualItemDims[resizeItem];

						// Stop as soon as the resized item reaches the target width; later passes
						// would only shift the neighbours again.
						if (systemTargetSize.Width == itemBounds.Bounds.Width)
							break;

                        // if we are on the last loop then break
						if (1 + numAutoFitResizeNLoops == numAutoFitResizeLoops)
							break;

						int newWidthDelta = systemTargetSize.Width - itemBounds.Bounds.Width;                        

						// If the last pass moved nothing (the remaining shortfall equals the delta
						// just applied), the delta is doubled so the next pass can push past what
						// autofit took back. Example: target 120, width stuck at 100 after a delta
						// of 20, so the next delta is 40.
						if (newWidthDelta == widthDelta)
							newWidthDelta = widthDelta * 2;

						widthDelta  = modifyWidthDimension  ? newWidthDelta : 0;
						heightDelta = modifyHeightDimension ?
							systemTargetSize.Height - itemBounds.Bounds.Height : 0;

					}

				foreach ( Infragistics.Win.Layout.ILayoutItem item in gridBagLM.LayoutItems )
				{	
					// Allow hidden items too; make sure there is an ItemDim for them first
					Infragistics.Win.Layout.GridBagLayoutItemDimensions bagItem = localActualItemDims.Exists( item ) ? 
						localActualItemDims[item] : null;

					if ( bagItem != null )
					{
						int testOriginX = bagItem.OriginX;
						int testSpanX = bagItem.SpanX;
						int testOriginY = bagItem.OriginY;
						int testSpanY = bagItem.SpanY;

						float deltaXFactor = 1;
						float deltaYFactor = 1;

						// get the delta to multiply the resizing amounts
						//
						int actualWidth = preferredItemDims[item].Bounds.Width;
						int actualHeight = preferredItemDims[item].Bounds.Height;

						int preferredWidth = bagItem.Bounds.Width;
						int preferredHeight = bagItem.Bounds.Height;

						// The factor is only computed when the two widths differ, and a zero
						// current width would make the division yield infinity or NaN.
						if (actualWidth != preferredWidth)
							deltaXFactor = (float)(actualWidth) / (float)preferredWidth;

						if (actualHeight != preferredHeight)
							deltaYFactor = (float)(actualHeight) / (float)(preferredHeight);

						// Only resize the items that end at the same column or row as the
						// item being resized.
						//
						if ((testOriginX + testSpanX == originX + spanX &&
							 widthDelta != 0) ||
							(testOriginY + testSpanY == originY + spanY &&
							 heightDelta != 0))
						{
							System.Drawing.Size preferredSize = UltraGridBand.GetLayoutItemPreferredSize(item);

							Size itemMinSize = item.MinimumSize;

							if (testOriginX + testSpanX == originX + spanX &&
								widthDelta != 0)
							{
								// When shrinking, the preferred size can only go down and when
								// growing only up, so an item already past the target is never
								// pulled back the other way; the result is then clamped to the
								// item's minimum size.
								if (widthDelta < 0)
									preferredSize.Width = Math.Min(preferredSize.Width, (int)( actualWidth + widthDelta * deltaXFactor));
								else
									preferredSize.Width = Math.Max(preferredSize.Width, (int)( actualWidth + widthDelta * deltaXFactor));

								if (preferredSize.Width < itemMinSize.Width )
									preferredSize.Width = itemMinSize.Width;
							}

							if (testOriginY + testSpanY == originY + spanY &&
								heightDelta != 0)
							{
								if (heightDelta < 0)
									preferredSize.Height = Math.Min(preferredSize.Height, (int)( actualHeight + heightDelta * deltaYFactor));
								else
									preferredSize.Height = Math.Max(preferredSize.Height, (int)( actualHeight + heightDelta * deltaYFactor));

								if (preferredSize.Height < itemMinSize.Height )
									preferredSize.Height = itemMinSize.Height;
							}
							
							// Pass along which dimensions are being modified
							this.SetLayoutItemPreferredSize(item,  preferredSize,
								testOriginX + testSpanX == originX + spanX && widthDelta != 0,
								testOriginY + testSpanY == originY + spanY && heightDelta != 0);
						}
					}
				}



				}


				System.Drawing.Size oldPreferedLayoutSize = PreferredLayoutSize;

				System.Drawing.Size newPreferable = gridBagLM.CalculatePreferredSize( this.GetCachedLayoutContainerCalcSize(), null);

                // Resize the label width accordingly.
                //
				if ( this.CardView )
				{
					// In card view the label width follows the change in the layout's preferred
					// width, but only when a label width is set and label sizing is allowed.
					if ( this.CardSettings.LabelWidth > 0 && this.CardSettings.AllowLabelSizing )
						this.CardSettings.LabelWidth += newPreferable.Width - oldPreferedLayoutSize.Width;

				}
					// Set the row height
					//
				else if ( modifyHeightDimension && null != elem )
				{
					RowCellAreaUIElementBase rowCellAreaElement = (RowCellAreaUIElementBase) 
						elem.GetAncestor( typeof(RowCellAreaUIElementBase) );
					UltraGridRow row = null != rowCellAreaElement ? rowCellAreaElement.Row : null;

					if ( null != row )
					{
						RowSizing rowSizing = this.RowSizingResolved;

						// If we are not dealing with synchronized rows set the height
						// on the row
						//
						if ( rowSizing != RowSizing.Sychronized )
						{
							// If the row's height was not manually set then reset it so
							// it can be recalcuated 
							//
							if ( !row.heightSetManually )
							{
								// mark the row height as dirty so it can be recomputed
								row.InternalDirtyRowHeight();
							}
							else
							{
								// We manually set the row's height so update it's height
								// with the change in the preferred layout height
								if ( rowSizing != RowSizing.Fixed	)
									row.Height = row.Height  + newPreferable.Height - oldPreferedLayoutSize.Height;
							}
						}
					}
				}
			}
			finally
			{
				// Restore this state even if the resize throws, so the band and designer do not
				// stay suspended.
				this.dontVerifyRowLayoutCache = false;

				if ( null != grid )
					grid.DesignerChangeNotificationsDisabled = 
						previousDesignerChangeNotificationsDisabled;
			}

			


			if (ultraGrid != null && raiseResizeNotification )
			{
				// The resize item size needs to be set to itemTargetSize
				// not resizeItem.MinimumSize which may not be set to itemTargetSize
				ultraGrid.FireEvent(GridEventIds.AfterRowLayoutItemResized,
					new AfterRowLayoutItemResizedEventArgs(resizeItem, RowLayoutItemResizeType.SizeChange, itemTargetSize));
			}
		}

		internal void ResizeLayoutItem(
			Infragistics.Win.UIElement elem,
			Infragistics.Win.Layout.ILayoutItem resizeItem,
			System.Drawing.Size containerSize,
			System.Drawing.Point delta)
		{
			// Only a dimension with a nonzero drag is modified; a zero delta in both directions
			// returns without raising any events.
			ResizeLayoutItemHelper(elem, resizeItem, containerSize, System.Drawing.Size.Empty, 
				delta, true, delta.X != 0, delta.Y != 0);
		}



		#endregion

	}
}
