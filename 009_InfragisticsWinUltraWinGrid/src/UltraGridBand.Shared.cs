/*
 * Extends the grid band with three kinds of work. First, it auto-sizes a row-layout column or
 * header to fit its content, measuring every item that ends in the same layout lane. Second, it
 * resolves band settings by checking the band's override, then the layout's override, then a fixed
 * default, with border styles cached through StyleUtils. Third, it lazily creates per-band objects
 * (layout containers, accessibility objects, the calc reference and its names) and reuses them on
 * later calls. It also builds numeric sequence keys that place special rows such as filter,
 * summary and fixed add rows above or below the data rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win.UltraWinGrid;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Infragistics.Win;
using Infragistics.Win.Layout;


namespace Infragistics.Win.UltraWinGrid
{
	#region UltraGridBand
	public partial class UltraGridBand : KeyedSubObjectBase,
		ISelectionStrategyProvider,
		System.Runtime.Serialization.ISerializable,
		Infragistics.Win.Layout.ILayoutGroup
	{
		/// <summary>
		/// Auto-sizes the column behind a row-layout item, which may be a column or its column
		/// header. Cell area and header area are handled in separate passes. In each pass, every
		/// visible item whose right edge (OriginX + SpanX) matches the target's is measured, and
		/// the furthest resulting right edge sets the new width. When AutoFitAllColumns is on,
		/// preferred sizes are written at once and the width is pushed through
		/// ResizeLayoutItemHelper. Otherwise new widths are queued and applied only if
		/// BeforeRowLayoutItemResized is not cancelled.
		/// </summary>
		internal void AutoResizeLayoutItem(Infragistics.Win.Layout.ILayoutItem autoResizeItem,
			RowsCollection rowsContext, Size containerSize, UIElement elem)
		{		
			// A null or hidden item has nothing to measure, so the method returns before touching
			// any layout state.
			if (autoResizeItem == null ||
				!autoResizeItem.IsVisible)
				return;

			// Only a column or a column header resolves to a column here; any other layout item
			// leaves autoResizeColumn null and the method returns without change.
			UltraGridColumn autoResizeColumn = null;
			if (autoResizeItem is UltraGridColumn)
				autoResizeColumn = (UltraGridColumn)autoResizeItem;
			else if (autoResizeItem is ColumnHeader)
				autoResizeColumn = ((ColumnHeader)autoResizeItem).Column;

			if (autoResizeColumn == null)
				return;

			// encapsulate reading of layout manager data structures with verification
			this.VerifyRowLayoutCache();

			bool any = false;

			UltraGridBase grid = this.Layout.Grid;

			#region Initialize GridBagLayoutItemDimensionsCollection dictionaries

			GridBagLayoutItemDimensionsCollection cellAreaNoOverridesDims = null;
			GridBagLayoutItemDimensionsCollection headerAreaNoOverriddesDims = null;
			GridBagLayoutManager layoutManager = null;
			Size resultSize = Size.Empty;

			// autoResizeItem is passed by ref, so this call may replace it; the dimension lookup
			// and both events below use whatever item it leaves.
			this.GetLayoutResizeItems(elem, ref autoResizeItem, containerSize, out layoutManager, out resultSize, out cellAreaNoOverridesDims, out headerAreaNoOverriddesDims, false);

			#endregion Initialize GridBagLayoutItemDimensionsCollection dictionaries

			// The size taken from the header-area dimensions is the "before" size reported in both
			// BeforeRowLayoutItemResized events.
			GridBagLayoutItemDimensions autoResizeDims = headerAreaNoOverriddesDims[autoResizeItem];

			Size originalSize = autoResizeDims.Bounds.Size;

			// When we auto-size, we use overridden size if there is one.
			// So we need to keep track for each column we auto-size what its overridden
			// dimensions were so we can adjust them after. We can't adjust them before
			// because we need those dimensions. If we don't end up adjusting the overridden dimensions
			// then we can discard the helpers.
			//
			List<RowLayoutColumnInfoWidthHelper> widthHelpers = new List<RowLayoutColumnInfoWidthHelper>();

			// A width of -1 means no new width is known yet; it is only replaced when a pass
			// yields a larger positive delta.
			Size newAutoResizeDimSize = new Size( -1, originalSize.Height );

			bool autofitAllColumns = this.Layout.AutoFitAllColumns;

			UltraGrid ultraGrid = grid as UltraGrid;

			// fire event to allow resizing to be cancelled for preresizing groups
			//
			if ( null != ultraGrid && autofitAllColumns ) 
			{
				BeforeRowLayoutItemResizedEventArgs e1 = new BeforeRowLayoutItemResizedEventArgs( autoResizeItem, originalSize, newAutoResizeDimSize );

				if ( null != ultraGrid )
					ultraGrid.FireEvent( GridEventIds.BeforeRowLayoutItemResized, e1 );

				if ( e1.Cancel )
					return;
			}

			// The current flag is saved so the finally block restores it rather than forcing it
			// off, which keeps an outer caller's suppression in place.
			bool dcnd = grid != null && grid.DesignerChangeNotificationsDisabled;
			if (grid != null)
				grid.DesignerChangeNotificationsDisabled = true;

			// Need to disable VerifyRowLayoutCache since somehow it is causing the GridBagLayoutManager
			// to get reset while we are doing the auto resizing
			this.dontVerifyRowLayoutCache = true;

			// The finally block resets dontVerifyRowLayoutCache and the designer flag on every
			// exit, including the early return when the second Before event is cancelled.
			try
			{
				for (int i = 0; i < 2; i++)
				{
					// Pass 0 measures the cell area and pass 1 the header area; the header pass
					// runs only when headers have their own layout area.
					bool headerPass = (i == 1);

					bool isAreaVisible = (!headerPass || this.AreColumnHeadersInSeparateLayoutArea);
					if (!isAreaVisible) // skip the header pass if the headers aren't visible.
						continue;

					LayoutManagerBase areaManager = headerPass ? this.HeaderLayoutManager : this.RowLayoutManager;
					GridBagLayoutItemDimensionsCollection areaDims = headerPass
						? this.LayoutItemDimensionsHeaderArea : this.LayoutItemDimensionsCellArea;

					if (areaDims == null)
						continue;

					// With separate areas, the column is the layout item in the cell area and its
					// Header is the item in the header area, so the item to find differs per pass.
					// With a shared area, the item itself is used in both cases.
					ILayoutItem autoResizeItemMatch;
					if (this.AreColumnHeadersInSeparateLayoutArea)
					{
						autoResizeItemMatch = headerPass ? (ILayoutItem)autoResizeColumn.Header : autoResizeColumn;
					}
					else
					{
						autoResizeItemMatch = autoResizeItem;
					}

					if (!areaDims.Exists(autoResizeItemMatch))
						continue;

					// int.MinValue marks that no lane item in this pass produced a positive width;
					// the checks after the loop test for it before using maxRight.
					int maxRight = int.MinValue;
					GridBagLayoutItemDimensions autoResizeItemDims = areaDims[autoResizeItemMatch];

					for (int i2 = 0; i2 < areaManager.LayoutItems.Count; i2++)
					{
						ILayoutItem laneItem = areaManager.LayoutItems[i2];

						if (null == laneItem ||
							!areaDims.Exists(laneItem) ||
							!laneItem.IsVisible)
							continue;

						// Lane example: a target with OriginX 2 and SpanX 1 ends at 3. An item at
						// OriginX 0 with SpanX 3 also ends at 3 and is measured. An item at
						// OriginX 2 with SpanX 2 ends at 4 and is skipped.
						GridBagLayoutItemDimensions laneItemDims = areaDims[laneItem];

						// make sure the items are in the same lane as the item we're resizing
						if (autoResizeItemDims.OriginX + autoResizeItemDims.SpanX != 
							laneItemDims.OriginX + laneItemDims.SpanX)
							continue;
						
						UltraGridColumn resizeColumn = laneItem is UltraGridColumn
							? (UltraGridColumn) laneItem : laneItem is ColumnHeader
							? ((ColumnHeader) laneItem).Column : null;

						if (null == resizeColumn)
							continue;

						// skip the cell resizing if it's a groupByRowDescriptionMask item
						if (laneItem is UltraGridColumn &&
							!resizeColumn.RowLayoutColumnInfo.ShouldPositionCellElement)
							continue;

						// skip the labelresizing if it's a groupByRowDescriptionMask item
						if (laneItem is HeaderBase &&
							!resizeColumn.RowLayoutColumnInfo.ShouldPositionLabelElement)
							continue;

						// These flags tell PerformAutoResizeHelper whether to measure cell content
						// or header content for this lane item.
						bool isCellDim = laneItem is UltraGridColumn;
						bool isHdrDim = laneItem is ColumnHeader;

						// fill in the autoResizedCellDims or autoResizedHdrDims
						int newCellorHeadWidth = -1;
						// The mode is taken from the column being auto-sized, not from the lane
						// item's column, so every lane item is measured the same way.
						// SiblingRowsOnly with a null rowsContext drops to the last branch, which
						// passes null rows. None leaves the width at -1.
						ColumnAutoSizeMode resizeMode = autoResizeColumn.AutoSizeModeResolved;
						if (ColumnAutoSizeMode.SiblingRowsOnly == resizeMode &&
							rowsContext != null)
						{
							newCellorHeadWidth = resizeColumn.PerformAutoResizeHelper( rowsContext, -1 + 1, false, isHdrDim, isCellDim );
						}
						else if (ColumnAutoSizeMode.AllRowsInBand == resizeMode)
						{
							newCellorHeadWidth = resizeColumn.PerformAutoResizeHelper(null, -1 + 1, false, isHdrDim, isCellDim);
						}
						else if (ColumnAutoSizeMode.None != resizeMode)
						{
							newCellorHeadWidth = resizeColumn.PerformAutoResizeHelper(null, -1, false, isHdrDim, isCellDim);
						}
			
						// A width of zero or less, including the -1 left by None, is ignored; it
						// neither moves maxRight nor sets any.
						if (newCellorHeadWidth > 0)
						{
							// Example: a lane item whose Left is 100 and that measures 80 wide
							// gives a right edge of 180. If the target's Left is 120, deltaRight
							// below becomes 60.
							maxRight = Math.Max(maxRight, laneItemDims.Bounds.Left + newCellorHeadWidth );

							// Instead of resizing overridden dimensions now, we need to hold off
							// until we've called the before auto-size event and verified that it was not resized.
							if (autofitAllColumns)
							{
								if (laneItem is ColumnHeader)
									resizeColumn.RowLayoutColumnInfo.PreferredLabelSize =
										new Size(newCellorHeadWidth, resizeColumn.RowLayoutColumnInfo.PreferredLabelSize.Height);
								else if (laneItem is UltraGridColumn)
									resizeColumn.RowLayoutColumnInfo.PreferredCellSize =
										new Size(newCellorHeadWidth, resizeColumn.RowLayoutColumnInfo.PreferredCellSize.Height);
							}
							else
							{
								// Each helper holds the RowLayoutColumnInfo, whether it is the
								// cell or the label size, and the new width. Nothing is applied
								// until the event below has passed.
								if (laneItem is ColumnHeader)
								{
									widthHelpers.Add(new RowLayoutColumnInfoWidthHelper(
										/*isCell*/false, resizeColumn.RowLayoutColumnInfo, newCellorHeadWidth));
								}
								else if (laneItem is UltraGridColumn)
								{
									widthHelpers.Add(new RowLayoutColumnInfoWidthHelper(
										/*isCell*/true, resizeColumn.RowLayoutColumnInfo, newCellorHeadWidth));
								}
							}

							any = true;
						} // any column was resized
					} // for each lane item

					// newAutoResizeDimSize survives across both passes, so the larger delta from
					// the cell and header passes is the one reported. any is also cumulative, so a
					// width found in the cell pass still counts in the header pass.
					int deltaRight = maxRight - autoResizeItemDims.Bounds.Left;
					if (any && maxRight > int.MinValue && deltaRight > newAutoResizeDimSize.Width && !autofitAllColumns)
						newAutoResizeDimSize = new Size(deltaRight, newAutoResizeDimSize.Height);

					// actually set dim if changed
					if (any && maxRight > int.MinValue && autofitAllColumns)
					{
						Size newBounds = new Size(maxRight - autoResizeItemDims.Bounds.Left, autoResizeItemDims.Bounds.Height);

						this.ResizeLayoutItemHelper(	elem,
							autoResizeItem,
							containerSize,
							newBounds,			// layout manager only osidering width
							Point.Empty,
							false,			// don't resize off any current bounds
							true,			// persist width
							false );			// don't persist height
					} 

				} // for header/cell pass

				// The non-autofit path asks listeners first, with the computed size. Cancelling
				// returns with the queued helpers discarded and no preferred size changed.
				if ( any && null != ultraGrid && !autofitAllColumns ) 
				{
					BeforeRowLayoutItemResizedEventArgs e1 = new BeforeRowLayoutItemResizedEventArgs( autoResizeItem, originalSize, newAutoResizeDimSize );

					if ( null != ultraGrid )
						ultraGrid.FireEvent( GridEventIds.BeforeRowLayoutItemResized, e1 );

					if ( e1.Cancel )
						return;

					// Now apply the new width.
					foreach(RowLayoutColumnInfoWidthHelper helper in widthHelpers)
						helper.ApplyNewWidth();
				}
			}
			finally
			{
				this.dontVerifyRowLayoutCache = false;

				if (grid != null)
					grid.DesignerChangeNotificationsDisabled = dcnd;
			}

			// The After event fires when at least one lane item produced a width and no Before
			// event was cancelled.
			if (any)
			{
				ultraGrid = grid as UltraGrid;
				if (null != ultraGrid)
					ultraGrid.FireEvent(GridEventIds.AfterRowLayoutItemResized,
						new AfterRowLayoutItemResizedEventArgs(autoResizeItem));
			}
		}

		/// <summary>
		/// Vertical cell navigation resolves from the band override, then the layout override, and
		/// becomes Snaking when both are Default or absent.
		/// </summary>
		internal RowLayoutCellNavigation RowLayoutCellNavigationVerticalResolved
		{
			get 
			{ 
				RowLayoutCellNavigation val = this.HasOverride 
					?  this.overrideObj.RowLayoutCellNavigationVertical : RowLayoutCellNavigation.Default;
			
				if ( RowLayoutCellNavigation.Default == val )
				{
					if ( this.layout.HasOverride )
						val = this.layout.Override.RowLayoutCellNavigationVertical;
					if ( RowLayoutCellNavigation.Default == val )
						val = RowLayoutCellNavigation.Snaking;
				}
				return val;
			}
		}

		/// <summary>
		/// Each call returns a new manager that lays items out left to right and stretches them to
		/// fill the available width and height.
		/// </summary>
		internal static GridBagLayoutManager CreateGridBagLayoutManager()
		{
			GridBagLayoutManager gblm = new GridBagLayoutManager();
			gblm.ExpandToFitWidth = true;
			gblm.ExpandToFitHeight = true;
			gblm.LayoutMode = GridBagLayoutManager.GridBagLayoutMode.LeftToRight;
			return gblm;
		}

		/// <summary>
		/// Created empty on first request and then reused for the life of the band; the other
		/// GetCached methods below work the same way for their own area.
		/// </summary>
		internal LayoutContainerCellArea GetCachedLayoutContainerCellArea()
		{
			if (this.layoutContainerCellArea == null)
				this.layoutContainerCellArea = LayoutContainerCellArea.CreateEmpty();
			return this.layoutContainerCellArea;
		}

		internal LayoutContainerHeaderArea GetCachedLayoutContainerHeaderArea()
		{
			if (this.layoutContainerHeaderArea == null)
				this.layoutContainerHeaderArea = LayoutContainerHeaderArea.CreateEmpty();
			return this.layoutContainerHeaderArea;
		}

		internal LayoutContainerCardCellArea GetCachedLayoutContainerCardCellArea()
		{
			if (this.layoutContainerCardCellArea == null)
				this.layoutContainerCardCellArea = LayoutContainerCardCellArea.CreateEmpty();
			return this.layoutContainerCardCellArea;
		}

		internal LayoutContainerCardLabelArea GetCachedLayoutContainerCardLabelArea()
		{
			if (this.layoutContainerCardLabelArea == null)
				this.layoutContainerCardLabelArea = LayoutContainerCardLabelArea.CreateEmpty();
			return this.layoutContainerCardLabelArea;
		}

		/// <summary>
		/// Unlike the area containers, this one is built with its constructor rather than
		/// CreateEmpty.
		/// </summary>
		internal LayoutContainerCalcSize GetCachedLayoutContainerCalcSize()
		{
			if (this.layoutContainerCalcSize == null)
				this.layoutContainerCalcSize = new LayoutContainerCalcSize();
			return this.layoutContainerCalcSize;
		}

		/// <summary>
		/// The style cache is checked first. On a miss, the band override is tried, then the layout
		/// override when the band gives Default. StyleUtils then computes the final style, falls
		/// back to the row border style, and stores it for later reads.
		/// </summary>
		internal UIElementBorderStyle BorderStyleTemplateAddRowResolved
		{
			get
			{
				object val;

				if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.BorderStyleTemplateAddRow, out val))
				{
					UIElementBorderStyle valFlag = this.overrideObj != null ?
						this.overrideObj.BorderStyleTemplateAddRow : UIElementBorderStyle.Default;

					if (UIElementBorderStyle.Default == valFlag &&
						this.layout.HasOverride)
						valFlag = this.layout.Override.BorderStyleTemplateAddRow;

					val = StyleUtils.CacheBorderStylePropertyValue(this, StyleUtils.CachedProperty.BorderStyleTemplateAddRow,
						StyleUtils.Role.Row, valFlag, this.BorderStyleRowResolved);
				}

				return (UIElementBorderStyle)val;
			}
		}

		/// <summary>
		/// ShouldSerialize is used as the "explicitly set" test, so an override holding its default
		/// value is skipped. When neither override sets the spacing, the template add row uses the
		/// normal row spacing.
		/// </summary>
		internal int TemplateAddRowSpacingAfterDefault
		{
			get
			{
                if (HasOverride && overrideObj.ShouldSerializeTemplateAddRowSpacingAfter())
                {
					return overrideObj.TemplateAddRowSpacingAfter;
				}
				else if (layout.HasOverride && layout.Override.ShouldSerializeTemplateAddRowSpacingAfter())
				{
					return layout.Override.TemplateAddRowSpacingAfter;
				}

				return RowSpacingAfterDefault;
			}
		}

		/// <summary>
		/// Resolved the same way as the spacing after, falling back to the normal row spacing
		/// before.
		/// </summary>
		internal int TemplateAddRowSpacingBeforeDefault
		{
			get
			{
                if (HasOverride && overrideObj.ShouldSerializeTemplateAddRowSpacingBefore())
                {
					return overrideObj.TemplateAddRowSpacingBefore;
				}
				else if (layout.HasOverride && layout.Override.ShouldSerializeTemplateAddRowSpacingBefore())
				{
					return layout.Override.TemplateAddRowSpacingBefore;
				}

				return RowSpacingBeforeDefault;
			}
		}

		/// <summary>
		/// Returns null when the band is hidden, when the headers are not visible, or in card view
		/// for any band other than the first or for any card style other than MergedLabels.
		/// Otherwise the object is created once through the grid and cached.
		/// </summary>
		internal AccessibleObject ColHeadersAccessibilityObject
		{
			get
			{
				if (HiddenResolved)
					return null;

				if (this.CardView)
				{
					// only return object for first band in a card view
					//
					if (this.Index != 0 || this.CardSettings.StyleResolved != CardStyle.MergedLabels)
						return null;
				}
				else 
				{
					if ( this.ColHeadersVisible == false )
						return null;
				}

				if ( this.colHeadersAccessibilityObject == null )
				{
					this.colHeadersAccessibilityObject = this.Layout.Grid.CreateAccessibilityInstance(new HeadersCollection.HeadersAccessibleObject(this));
				}

				return this.colHeadersAccessibilityObject;
			}
		}

		internal AccessibleObject CardScrollbarAccessibilityObject
		{
			get
			{
				if (HiddenResolved)
					return null;

				if ( ! this.CardView || this.Index != 0 )
					return null;

				// The card area is looked up under the element for the active row and column
				// scroll regions, so only cards shown in that intersection are found.
				RowColRegionIntersectionUIElement intersectElem = 
					this.Layout.UIElementInternal.GetDescendant( typeof(RowColRegionIntersectionUIElement),
					new object[] { this.Layout.ActiveRowScrollRegion, 
									 this.Layout.ActiveColScrollRegion } ) as RowColRegionIntersectionUIElement;

				if ( intersectElem != null )
				{
					// look for card area in child elements
					//
					foreach( UIElement child in intersectElem.ChildElements )
					{
						CardAreaUIElement cardAreaElem = child as CardAreaUIElement;

						// Several card areas can sit in one intersection, so the match is by Band;
						// if none belongs to this band, null is returned.
						if ( cardAreaElem != null && cardAreaElem.Band == this )
							return cardAreaElem.ScrollbarAccessibilityObject;
					}
				}

				return null;
			}
		}

		/// <summary>
		/// Created on first access but only once the band has a Layout; before that it returns
		/// null, and HasCalcReference stays false.
		/// </summary>
		internal BandReference CalcReference
		{
			get
			{
				if ( this.calcReference == null && this.Layout != null )
					this.calcReference = new BandReference( this );
					
				return this.calcReference;
			}
		}

		/// <summary>
		/// Recomputes the cached names only when none exist yet or when Key is a different string
		/// instance than last time, since the cast compares references, not text. A null Key stays
		/// cached because two nulls compare equal.
		/// </summary>
		private void EnsureCalcReferenceNameInitialized()
		{
			if (this.cachedCalcReferenceName != null &&
				   (object)this.lastKey == (object)this.Key)
				return;

			string key = this.Key;

			// Without a key, a name is generated: "_Band_0", then "_Band_1" and so on, until one
			// is found that SortedBands does not already hold. Without a Layout, "_Band_0" is
			// taken at once.
			if ( key == null || key.Length == 0 )
			{
				int index = 0;

				do
				{
					key = "_Band_" + index++.ToString();
				}
				while ( this.Layout != null && this.Layout.SortedBands.Exists( key ) );
			}

			// The name is escaped for the calc reference parser, and the normalized form is that
			// escaped name lower-cased with the calc culture.
			this.cachedCalcReferenceName = Infragistics.Win.CalcEngine.RefParser.EscapeString( key, false );

			this.cachedNormalizedCalcReferenceName = this.cachedCalcReferenceName.ToLower( RefUtils.UltraCalcCulture );

			// The real Key is stored, not the generated name, so a keyless band keeps its
			// generated name until Key changes.
			this.lastKey = this.Key;
		}

		internal string CalcReferenceName
		{
			get
			{
				this.EnsureCalcReferenceNameInitialized();

				return this.cachedCalcReferenceName;
			}
		}

		internal string NormalizedCalcReferenceName
		{
			get
			{
				this.EnsureCalcReferenceNameInitialized();

				return this.cachedNormalizedCalcReferenceName;
			}
		}

		internal bool HasCalcReference
		{
			get { return null != this.calcReference; }
		}

		/// <summary>
		/// False once the band or its layout is disposed, when the band has no layout, or when its
		/// Index is negative.
		/// </summary>
		internal bool IsStillValid 
		{
			get
			{
				return ! this.Disposed 
					&&   this.Layout != null
					&&   this.Index >= 0
					&& ! this.Layout.Disposed;
			}
		}

        /// <summary>
        /// Indicates what the row index will be for formulas in the band
        /// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FormulaRowIndexSource FormulaRowIndexSourceResolved
		{
			// Only the band override is checked here; when it is not set, the layout's own default
			// is returned.
			get
			{
				if (null != this.overrideObj &&
					this.overrideObj.ShouldSerializeFormulaRowIndexSource())
					return this.overrideObj.FormulaRowIndexSource;

				return this.layout.FormulaRowIndexSourceDefault;
			}
		}

		internal ColumnSizingArea ColumnSizingAreaResolvedDefault
		{
			get 
			{
				// The band override counts only when explicitly set. Whenever the layout has an
				// override, its value is returned as it stands, so Default can come back from
				// either place.
				if ( this.HasOverride &&
					this.Override.ShouldSerializeColumnSizingArea() )
					return this.overrideObj.ColumnSizingArea;
				
				if ( !this.Layout.HasOverride )					
					return ColumnSizingArea.Default;

				return this.Layout.Override.ColumnSizingArea;
			}
		}

		internal ColumnSizingArea ColumnSizingAreaResolved
		{
			get
			{
				// Default from every level becomes HeadersOnly.
				ColumnSizingArea val = this.ColumnSizingAreaResolvedDefault;

				if ( val == ColumnSizingArea.Default )
					return ColumnSizingArea.HeadersOnly;

				return val;
			}
		}

		internal int MergedCellVersion
		{
			get
			{
				return this.mergedCellVersion;
			}
		}

		/// <summary>
		/// Raising the version lets code that compares against MergedCellVersion see that merged
		/// cells changed. The layout's verify and cell-element cache versions are raised too, the
		/// grid element is dirtied, and column scroll region metrics are marked for recalculation.
		/// </summary>
		internal void BumpMergedCellVersion()
		{
			this.mergedCellVersion++;

			if (null != this.layout)
			{
				this.layout.BumpGrandVerifyVersion();
				this.layout.BumpCellChildElementsCacheVersion();

				this.layout.DirtyGridElement( true );

				if ( null != this.layout.ColScrollRegions )
					this.layout.ColScrollRegions.DirtyMetrics( );
			}
		}

		/// <summary>
		/// Explicit band setting, then explicit layout setting; with neither, data error info is
		/// not used.
		/// </summary>
		internal SupportDataErrorInfo SupportsDataErrorInfoResolved
		{
			get
			{
				if ( this.HasOverride &&
					this.overrideObj.ShouldSerializeSupportDataErrorInfo())
					return this.overrideObj.SupportDataErrorInfo;
				

				if ( this.layout.HasOverride &&
					this.layout.Override.ShouldSerializeSupportDataErrorInfo())
					return this.layout.Override.SupportDataErrorInfo;
				
				return SupportDataErrorInfo.None;
			}
		}

		/// <summary>
		/// True for RowsAndCells or RowsOnly; the cell variant below is true for RowsAndCells or
		/// CellsOnly.
		/// </summary>
		internal bool SupportsDataErrorInfoOnRowsResolved
		{
			get
			{
				SupportDataErrorInfo current = this.SupportsDataErrorInfoResolved;

				return SupportDataErrorInfo.RowsAndCells == current ||
					SupportDataErrorInfo.RowsOnly == current;		
			}
		}

		internal bool SupportsDataErrorInfoOnCellsResolved
		{
			get
			{
				SupportDataErrorInfo current = this.SupportsDataErrorInfoResolved;

				return SupportDataErrorInfo.RowsAndCells == current ||
					SupportDataErrorInfo.CellsOnly == current;		
			}
		}

		/// <summary>
		/// Gets/sets the name or unique key of the column containing indexes for separator prompts.
		/// </summary>
		/// <seealso cref="UltraGridBand.SpecialRowSeparator"/>
		/// <seealso cref="UltraGrid.SpecialRowPromptField"/>
		[LocalizedDescription("LD_UltraGridBand_P_SpecialRowPromptField")]
		public string SpecialRowPromptField
		{
			get
			{
				return this.specialRowPromptField;
			}

			set
			{
				// The change notification fires only when the value actually differs.
				if ( value != this.specialRowPromptField )
				{
					this.specialRowPromptField = value;
					base.NotifyPropChange( PropertyIds.SpecialRowPromptField );
				}
			}
		}

		/// <summary>
		/// Returns true if the SpecialRowPromptField property should be persisted.
		/// </summary>
		protected bool ShouldSerializeSpecialRowPromptField()
		{
			// Null and empty are both treated as unset and are not persisted.
			return this.specialRowPromptField != null && this.specialRowPromptField.Length > 0;
		}

		/// <summary>
		/// Returns to defaults the SpecialRowPromptField property
		/// </summary>
		public void ResetSpecialRowPromptField()
		{
			// Going through the setter means a reset of a non-null value also raises the change
			// notification.
			this.SpecialRowPromptField = null;
		}

		/// <summary>
		/// Null when no field name is set or no column of this band has that key.
		/// </summary>
		internal UltraGridColumn SpecialRowPromptFieldResolved
		{
			get
			{
				string promptField = this.SpecialRowPromptField;

				if ( promptField != null &&
					promptField.Length > 0 &&
					this.Columns.Exists(promptField))
				{
					return this.Columns[promptField];
				}

				return null;
			}
		}

		internal UIElementBorderStyle BorderStyleFilterRowResolved
		{
			get
			{
				object val;

				// Same cache-then-override chain as the add-row border, with the resolved row
				// border style as fallback.
				if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.BorderStyleFilterRow, out val))
				{
					UIElementBorderStyle valFlag = this.overrideObj != null ?
						this.overrideObj.BorderStyleFilterRow : UIElementBorderStyle.Default;

					if (UIElementBorderStyle.Default == valFlag &&
						this.layout.HasOverride)
						valFlag = this.layout.Override.BorderStyleFilterRow;

					val = StyleUtils.CacheBorderStylePropertyValue(this, StyleUtils.CachedProperty.BorderStyleFilterRow,
						StyleUtils.Role.Row, valFlag, this.BorderStyleRowResolved);
				}

				return (UIElementBorderStyle)val;
			}
		}

		internal UIElementBorderStyle BorderStyleFilterCellResolved
		{
			get
			{
				object val;

				// Falls back to the resolved cell border style, so filter cells match ordinary
				// cells unless set otherwise.
				if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.BorderStyleFilterCell, out val))
				{
					UIElementBorderStyle valFlag = this.overrideObj != null ?
						this.overrideObj.BorderStyleFilterCell : UIElementBorderStyle.Default;

					if (UIElementBorderStyle.Default == valFlag &&
						this.layout.HasOverride)
						valFlag = this.layout.Override.BorderStyleFilterCell;


					val = StyleUtils.CacheBorderStylePropertyValue(this, StyleUtils.CachedProperty.BorderStyleFilterCell,
						StyleUtils.Role.Cell, valFlag, this.BorderStyleCellResolved );
				}

				return (UIElementBorderStyle)val;
			}
		}

		internal UIElementBorderStyle BorderStyleFilterRowSelectorResolved
		{
			get
			{
				// The filter row selector always uses the ordinary row selector border style;
				// there is no separate setting.
				return this.BorderStyleRowSelectorResolved;
			}
		}

		internal UIElementBorderStyle BorderStyleFilterOperatorResolved
		{
			get
			{
				object val;

				// Falls back to the resolved filter cell border, which in turn falls back to the
				// cell border. This gives a three-level chain.
				if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.BorderStyleFilterOperator, out val))
				{
					UIElementBorderStyle valFlag = this.overrideObj != null ?
						this.overrideObj.BorderStyleFilterOperator : UIElementBorderStyle.Default;
					
					if (UIElementBorderStyle.Default == valFlag &&
						this.layout.HasOverride)
						valFlag = this.layout.Override.BorderStyleFilterOperator;

					val = StyleUtils.CacheBorderStylePropertyValue(this, StyleUtils.CachedProperty.BorderStyleFilterOperator,
						StyleUtils.Role.FilterOperator, valFlag, this.BorderStyleFilterCellResolved );
				}

				return (UIElementBorderStyle)val;
			}
		}

		internal UIElementBorderStyle BorderStyleSpecialRowSeparatorResolved
		{
			get
			{
				object val;

				// With nothing set at either level, the separator uses RaisedSoft.
				if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.BorderStyleSpecialRowSeparator, out val))
				{
					UIElementBorderStyle valFlag = this.overrideObj != null ?
						this.overrideObj.BorderStyleSpecialRowSeparator : UIElementBorderStyle.Default;

					if (UIElementBorderStyle.Default == valFlag &&
						this.layout.HasOverride)
						valFlag = this.layout.Override.BorderStyleSpecialRowSeparator;


					val = StyleUtils.CacheBorderStylePropertyValue(this, StyleUtils.CachedProperty.BorderStyleSpecialRowSeparator,
						StyleUtils.Role.SpecialRowSeparator, valFlag, UIElementBorderStyle.RaisedSoft );
				}

				return (UIElementBorderStyle)val;
			}
		}

		internal FilterClearButtonLocation FilterClearButtonLocationResolved
		{
			get
			{
				// With no explicit setting, the clear button shows on both the row and the cells.
				if (this.HasOverride &&
					this.overrideObj.ShouldSerializeFilterClearButtonLocation())
					return this.overrideObj.FilterClearButtonLocation;


				if (this.layout.HasOverride &&
					this.layout.Override.ShouldSerializeFilterClearButtonLocation())
					return this.layout.Override.FilterClearButtonLocation;

				return FilterClearButtonLocation.RowAndCell;
			}
		}

		/// <summary>
		/// Null means no prompt is set at either level; the template add row prompt below resolves
		/// the same way.
		/// </summary>
		internal string FilterRowPromptResolved
		{
			get
			{
				if (this.HasOverride &&
					this.overrideObj.ShouldSerializeFilterRowPrompt())
					return this.overrideObj.FilterRowPrompt;

				if (this.layout.HasOverride &&
					this.layout.Override.ShouldSerializeFilterRowPrompt())
					return this.layout.Override.FilterRowPrompt;

				return null;
			}
		}

		internal string TemplateAddRowPromptResolved
		{
			get
			{
				if ( this.HasOverride &&
					this.overrideObj.ShouldSerializeTemplateAddRowPrompt() )
					return this.overrideObj.TemplateAddRowPrompt;


				if ( this.layout.HasOverride &&
					this.layout.Override.ShouldSerializeTemplateAddRowPrompt() )
					return this.layout.Override.TemplateAddRowPrompt;


				return null;
			}
		}

		/// <summary>
		/// Filter row spacing falls back to the ordinary row spacing when neither override sets it,
		/// and the spacing before below does the same.
		/// </summary>
		internal int FilterRowSpacingAfterDefault
		{
			get
			{
				if (this.HasOverride && this.overrideObj.ShouldSerializeFilterRowSpacingAfter())
				{
					return this.overrideObj.FilterRowSpacingAfter;
				}
				else if (this.layout.HasOverride && this.layout.Override.ShouldSerializeFilterRowSpacingAfter())
				{
					return this.layout.Override.FilterRowSpacingAfter;
				}

				return this.RowSpacingAfterDefault;
			}
		}

		internal int FilterRowSpacingBeforeDefault
		{
			get
			{
				if (this.HasOverride && this.overrideObj.ShouldSerializeFilterRowSpacingBefore())
				{
					return this.overrideObj.FilterRowSpacingBefore;
				}
				else if (this.layout.HasOverride && this.layout.Override.ShouldSerializeFilterRowSpacingBefore())
				{
					return this.layout.Override.FilterRowSpacingBefore;
				}

				return this.RowSpacingBeforeDefault;
			}
		}

		private FilterUIType FilterUITypeResolvedDefault
		{
			get
			{
				if (this.HasOverride &&
					this.overrideObj.ShouldSerializeFilterUIType())
					return this.overrideObj.FilterUIType;


				if (this.layout.HasOverride &&
					this.layout.Override.ShouldSerializeFilterUIType())
					return this.layout.Override.FilterUIType;

				return FilterUIType.Default;
			}
		}

		internal FilterUIType FilterUITypeResolved
		{
			get
			{
				FilterUIType val = this.FilterUITypeResolvedDefault;

				// A filter row is honored only on an UltraGrid; any other grid type gets header
				// icons instead, as does Default.
				if (FilterUIType.FilterRow == val && !(this.Layout.Grid is UltraGrid) )
				{
					val = FilterUIType.HeaderIcons;
				}

				if (val == FilterUIType.Default)
					return FilterUIType.HeaderIcons;

				return val;
			}
		}

		internal FixedRowIndicator FixedRowIndicatorResolved
		{
			get
			{
				// Only the root band shows a fixed row indicator; child bands always get None,
				// whatever their overrides say.
				if (!this.IsRootBand)
					return FixedRowIndicator.None;

				if (this.HasOverride &&
					this.overrideObj.ShouldSerializeFixedRowIndicator())
					return this.overrideObj.FixedRowIndicator;
				
				if (this.layout.HasOverride &&
					this.layout.Override.ShouldSerializeFixedRowIndicator())
					return this.layout.Override.FixedRowIndicator;
				
				return FixedRowIndicator.None;
			}
		}

		internal int FixedRowsLimitResolved
		{
			get
			{
				if (this.HasOverride &&
					this.overrideObj.ShouldSerializeFixedRowsLimit())
					return this.overrideObj.FixedRowsLimit;

				if (this.layout.HasOverride &&
					this.layout.Override.ShouldSerializeFixedRowsLimit())
					return this.layout.Override.FixedRowsLimit;

				// Zero is the fallback when neither override sets a limit.
				return 0;
			}
		}

		internal FixedRowSortOrder FixedRowSortOrderResolved
		{
			get
			{
				if (this.HasOverride &&
					this.overrideObj.ShouldSerializeFixedRowSortOrder())
					return this.overrideObj.FixedRowSortOrder;

				if (this.layout.HasOverride &&
					this.layout.Override.ShouldSerializeFixedRowSortOrder())
					return this.layout.Override.FixedRowSortOrder;

				return FixedRowSortOrder.Sorted;
			}
		}

		internal FixedRowStyle FixedRowStyleResolved
		{
			get
			{
				if (this.HasOverride &&
					this.overrideObj.ShouldSerializeFixedRowStyle())
					return this.overrideObj.FixedRowStyle;

				if (this.layout.HasOverride &&
					this.layout.Override.ShouldSerializeFixedRowStyle())
					return this.layout.Override.FixedRowStyle;

				return FixedRowStyle.Top;
			}
		}

        /// <summary>
        /// Gets the resolved display style of summaries in <see cref="UltraGridGroupByRow"/> instances of this band.
        /// </summary>
        [Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GroupBySummaryDisplayStyle GroupBySummaryDisplayStyleResolved
		{
			get
			{
				if (this.HasOverride &&
					this.overrideObj.ShouldSerializeGroupBySummaryDisplayStyle())
					return this.overrideObj.GroupBySummaryDisplayStyle;

				if (this.layout.HasOverride &&
					this.layout.Override.ShouldSerializeGroupBySummaryDisplayStyle())
					return this.layout.Override.GroupBySummaryDisplayStyle;

				return GroupBySummaryDisplayStyle.Text;
			}
		}

		/// <summary>
		/// Sort key for the summary row: sequence × 256 ± 4. Example: with nothing set, sequence is
		/// -1, so the top key is -256 - 4 = -260 and the bottom key is -252. A change of 1 in
		/// sequence moves the key by 256, more than any offset used by these methods, so the
		/// sequence decides first.
		/// </summary>
		internal long GetSequenceSummaryRowResolved(bool top)
		{
			long sequence;

			if (this.HasOverride &&
				this.overrideObj.ShouldSerializeSequenceSummaryRow())
				sequence = this.overrideObj.SequenceSummaryRow;

			else if (this.layout.HasOverride &&
				this.layout.Override.ShouldSerializeSequenceSummaryRow())
				sequence = this.layout.Override.SequenceSummaryRow;

			else
				sequence = -1;

			// The offsets across these methods are ±1 fixed add row, ±2 empty message, ±3 filter,
			// ±4 summary and ±5 placeholder. At equal sequence, the top keys run from -5
			// (placeholder, smallest) up to -1 (fixed add row), and the bottom keys mirror that.
			int offset = top ? -4 : 4;

			return ((long)sequence) * 256 + offset;
		}

		internal long GetSequencePlaceholderRowResolved(bool top)
		{
			// The placeholder row has no sequence setting and always uses -1, giving -261 on top
			// and -251 at the bottom.
			long sequence = -1;

			int offset = top ? -5 : 5;

			return ((long)sequence) * 256 + offset;
		}

		internal long GetSequenceEmptyMessageRowResolved(bool top)
		{
			long sequence;

			if (this.HasOverride &&
				this.overrideObj.ShouldSerializeSequenceEmptyMessageRow())
				sequence = this.overrideObj.SequenceEmptyMessageRow;

			else if (this.layout.HasOverride &&
				this.layout.Override.ShouldSerializeSequenceEmptyMessageRow())
				sequence = this.layout.Override.SequenceEmptyMessageRow;

			else
				sequence = -1;

			int offset = top ? -2 : 2;

			return ((long)sequence) * 256 + offset;
		}

		internal long GetSequenceFilterRowResolved(bool top)
		{
			long sequence;

			if (this.HasOverride &&
				this.overrideObj.ShouldSerializeSequenceFilterRow())
				sequence = this.overrideObj.SequenceFilterRow;

			else if (this.layout.HasOverride &&
				this.layout.Override.ShouldSerializeSequenceFilterRow())
				sequence = this.layout.Override.SequenceFilterRow;

			else
				sequence = -1;

			int offset = top ? -3 : 3;

			return ((long)sequence) * 256 + offset;
		}

		internal long GetSequenceFixedAddRowResolved(bool top)
		{
			long sequence;

			if (this.HasOverride &&
				this.overrideObj.ShouldSerializeSequenceFixedAddRow())
				sequence = this.overrideObj.SequenceFixedAddRow;

			else if (this.layout.HasOverride &&
				this.layout.Override.ShouldSerializeSequenceFixedAddRow())
				sequence = this.layout.Override.SequenceFixedAddRow;

			else
				sequence = -1;

			int offset = top ? -1 : 1;

			return ((long)sequence) * 256 + offset;
		}

		internal int SpecialRowSeparatorHeightResolved
		{
			get
			{
				if (this.HasOverride &&
					this.overrideObj.ShouldSerializeSpecialRowSeparatorHeight())
					return this.overrideObj.SpecialRowSeparatorHeight;
				

				if (this.layout.HasOverride &&
					this.layout.Override.ShouldSerializeSpecialRowSeparatorHeight())
					return this.layout.Override.SpecialRowSeparatorHeight;
				
				
				// With no explicit setting, the separator is 6 pixels high.
				return 6;
			}
		}

		/// <summary>
		/// An explicit setting at either level wins for every row. Otherwise, a fixed add row gets
		/// the TemplateAddRow separator only when AllowAddNew resolves to a fixed-on-top or
		/// fixed-on-bottom mode. A null row always gets None.
		/// </summary>
		internal SpecialRowSeparator GetSpecialRowSeparatorResolved(UltraGridRow row)
		{
			if (this.HasOverride &&
				this.overrideObj.ShouldSerializeSpecialRowSeparator())
				return this.overrideObj.SpecialRowSeparator;

			if (this.layout.HasOverride &&
				this.layout.Override.ShouldSerializeSpecialRowSeparator())
				return this.layout.Override.SpecialRowSeparator;

			if (row != null && row.ParentCollection.IsFixedAddRow(row))
			{
				AllowAddNew allowAddNew = this.AllowAddNewResolved;

				if (AllowAddNew.FixedAddRowOnTop == allowAddNew || AllowAddNew.FixedAddRowOnBottom == allowAddNew)
					return SpecialRowSeparator.TemplateAddRow;
			}

			return SpecialRowSeparator.None;
		}

		/// <summary>
		/// Resolves the appearance for the special row separator element. It reaches up the 
		/// chain to resolve since the cell elem may not necessarily have a row separator
		/// along with it.
		/// </summary>
		/// <param name="appData">Appearance data that will <i>contain</i> the values of the appearance properties specified, if any.</param>
		/// <param name="flags">Specifies which data to resolve.</param>
		internal void ResolveSpecialRowSeparatorAppearance(ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			// Band and layout override appearances for the separator role in its Normal state are
			// merged into appData; flags is passed by ref so that properties already resolved are
			// not overwritten.
			this.MergeBLOverrideAppearances( ref appData, ref flags,
				UltraGridOverride.OverrideAppearanceIndex.SpecialRowSeparatorAppearance,
				StyleUtils.Role.SpecialRowSeparator,
				AppStyling.RoleState.Normal );
		}
	}
	#endregion // UltraGridBand
}
