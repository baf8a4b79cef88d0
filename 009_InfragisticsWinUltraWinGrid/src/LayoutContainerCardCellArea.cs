/*
 * Lays out the cells and labels of a row inside a card and works out per-row auto-sized heights
 * for row layouts. A layout manager passes each item to LayoutContainerCardCellArea.PositionItem.
 * Without a container element the container only caches each item's rectangle in the column or
 * group info. With one, it creates or reuses card cell and label elements, and it recurses into
 * nested groups through a fresh container based at the group's cell rect.
 * RowAutoSizeLayoutManagerHolder keeps a per-row copy of the band's grid-bag layout in which
 * columns are wrapped by CellLayoutItem, so row heights can come from editor measurement in
 * RowAutoSizeCalculator. Version counters on the band and on RowLayoutColumnInfo decide when the
 * copy, the cached preferred size and size overrides are thrown away.
 */
using System;

using System.Windows.Forms;
using System.Drawing;
using System.Collections;

using Infragistics.Win;

using System.Security.Permissions;
using Infragistics.Win.Layout;


namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Layout container that places a row's layout items into a card's cell area. The constructor
	/// is private, so instances come from CreateEmpty and must go through Initialize before
	/// PositionItem, which dereferences the band.
	/// </summary>
	internal class LayoutContainerCardCellArea : LayoutContainerBase
	{
		#region member vars
		/// <summary>
		/// Null means a measuring pass: item rectangles are cached on the column or group info and
		/// no UI elements are built.
		/// </summary>
		private RowCellAreaUIElementBase containerElem;
        /// <summary>
        /// Resolved once in Initialize; when positive it replaces the merged-border adjustment with
        /// an inset.
        /// </summary>
        private int cellSpacing;
        private bool cellBordersMergable;
		#endregion //member vars

		#region Constructor

		private LayoutContainerCardCellArea() : base()
		{
		}

		/// <summary>
		/// Measuring form: no element, so the clip rect stays empty and the designer flag stays
		/// false.
		/// </summary>
		internal void Initialize(UltraGridBand band, 
			System.Drawing.Rectangle rowCellAreaRect)
		{
			this.Initialize(band, rowCellAreaRect, null, null);
		}

		internal void Initialize(UltraGridBand  band, 
			System.Drawing.Rectangle rowCellAreaRect,
			RowCellAreaUIElementBase	containerElem, 
			UIElementsCollection oldElements)
		{
			this.band = band;
			this.containerRect = rowCellAreaRect;
			this.containerElem = containerElem;
			this.oldElements = oldElements;
			this.clipRect = this.containerElem != null ?
							this.containerElem.ClipRect : 
							System.Drawing.Rectangle.Empty;
            // Snapshotted here, so band changes made later are seen only after Initialize runs
            // again.
            this.cellSpacing = this.band.CellSpacingResolved;
            this.cellBordersMergable = this.band.Layout.CanMergeAdjacentBorders(this.band.BorderStyleCellResolved);
			this.isLayoutDesigner = this.containerElem != null ? 
				LayoutContainerHelper.IsRowLayoutDesignerElement(this.containerElem) : 
				false;

		}

		internal static LayoutContainerCardCellArea CreateEmpty()
		{
			return new LayoutContainerCardCellArea();
		}
		#endregion //Constructor

        #region AdjustForMergedBorders
        /// <summary>
        /// With spacing greater than zero, the rect is inset on every side, but only when real
        /// elements are placed. For example, spacing 2 turns a 100x20 rect at (0,0) into 96x16 at
        /// (2,2), while cached measuring rects keep their full size. With no spacing and mergeable
        /// borders, the helper adjusts the rect relative to containerRect.
        /// </summary>
        private void AdjustForMergedBorders(ref Rectangle rect, ILayoutItem item, bool rightToLeft)
        {
            if (this.cellSpacing > 0)
            {
                if (this.containerElem != null)
                    rect.Inflate(-this.cellSpacing, -this.cellSpacing);
                return;
            }

			// If merged label/data display style, adjust cell to make the border look merged.
			if (this.cellBordersMergable)
				LayoutUtility.ItemMergeBorderHelper(ref rect, item, this.containerRect, rightToLeft);
        }
        #endregion //AdjustForMergedBorders

		#region PositionItem
		/// <summary>
		/// Positions the specified rectangle at the specified item.
		/// </summary>
		/// <param name="item">Item that will be sized by the rectangle.</param>
		/// <param name="rect">Rectangle identifying boundary that item should be sized to.</param>
		/// <param name="containerContext">Context of sizing operation.</param>
		public override void PositionItem(ILayoutItem item, Rectangle rect, object containerContext)
		{
            // Runs before every branch, so cached rectangles from measuring passes also carry the
            // merged-border adjustment.
            this.AdjustForMergedBorders(ref rect, item, this.RightToLeftResolved);

			if (item is UltraGridColumn) 
			{
				UltraGridColumn column = (UltraGridColumn)item;

				// Measuring pass: record where the cell would go and stop.
				if(this.containerElem == null) 
				{
					column.RowLayoutColumnInfo.CachedItemRectCell = rect;
				}
				else if (this.ShouldPositionElement(rect))
				{
					// The column info can veto element creation; returning here adds nothing for
					// this item.
					if (column.RowLayoutColumnInfo.ShouldPositionCellElement == false)
						return;

					UltraGridRow row = this.containerElem.Row;

					// Hidden cells get no element, but their space in the layout is still
					// consumed.
					if (!LayoutContainerHelper.IsCellHidden(row, column))
					{
						// Old elements are passed along so existing cell elements can be reused
						// instead of rebuilt.
						this.containerElem.AddCardCellHelper(this.oldElements, rect,
							this.containerElem.Row, 
							this.band,
							column,
							false, // whether to ignore cell button slot (CellClickAction.RowSelect)
							false, // row selector suppressed
							false, // in header
							false, // in filter row							
							false, // checks the edit rect to make sure it's large enough for the editor
							true);
					}
				}
			}
			else if (item is HeaderBase) 
			{
				HeaderBase header = (HeaderBase)item;
				IProvideRowLayoutColumnInfo irc = header.RowLayoutColumnInfoProvider;

				// set column layout info
				if(this.containerElem == null) 
				{
					irc.RowLayoutColumnInfo.CachedItemRectHeader = rect;
				}
				else if (this.ShouldPositionElement(rect))
				{
					if (irc.RowLayoutColumnInfo.ShouldPositionLabelElement == false)
						return;

					UltraGridRow row = this.containerElem.Row;

					// Group headers always get a label; a column header gets one only when that
					// row's cell is not hidden.
					if (header is GroupHeader || 
						!LayoutContainerHelper.IsCellHidden(row, irc as UltraGridColumn))
					{
						// Reuses a label from the previous element set when one is available,
						// otherwise creates a new one owned by the container element.
						CardLabelUIElement labelElem = (CardLabelUIElement)LayoutContainerHelper.ExtractUIElement(this.oldElements, typeof(CardLabelUIElement));
						if (labelElem == null)
							labelElem = new CardLabelUIElement(this.containerElem);

						labelElem.InitializeHeader(header);
						labelElem.Rect = rect;

						this.containerElem.ChildElements.Add(labelElem);
					}
				}
			}
			else if (item is GroupLayoutItemCellContent)
			{
				GroupLayoutItemCellContent glic = (GroupLayoutItemCellContent)item;

				if (this.containerElem == null)
				{
					glic.RowLayoutGroupInfo.CachedItemRectCell = rect;
				}
				else if (this.ShouldPositionElement(rect))
				{
					if (glic.RowLayoutGroupInfo.ShouldPositionCellElement == false)
						return;

					// Ok this is a little different. We actually need to lay out the content in 
					// another layout container with its own coordinate system based at the top left
					// of the cell region.
					// The container itself will calculate the client rect - so all we have to do here
					// is pass the entire rect of the cell into it.
					//
					LayoutContainerCardCellArea lc = new LayoutContainerCardCellArea();
					// The nested container shares this element and old-element pool, so nested
					// cells and labels become children of the same card cell area.
					lc.Initialize(this.band, rect, this.containerElem, this.oldElements);

					glic.LayoutManager.LayoutContainer(lc, null);
				}
			}
		}
		#endregion //PositionItem

		#region RightToLeftResolved

		/// <summary>
		/// False when no element is attached, so measuring passes always lay out left to right.
		/// </summary>
		internal bool RightToLeftResolved
		{
			get
			{
				if ( null == this.containerElem )
					return false;

				return this.containerElem.RightToLeftResolved;
			}
		}
		#endregion //RightToLeftResolved
    }

	/// <summary>
	/// Owns a row-specific layout manager, copied from the band's, whose cell items report per-row
	/// preferred heights for auto-sizing.
	/// </summary>
	internal class RowAutoSizeLayoutManagerHolder
	{
		#region RowAutoSizeCalculator

		/// <summary>
		/// Measures the ideal size of one row's cells, caching the line height of the most recently
		/// seen font.
		/// </summary>
		internal class RowAutoSizeCalculator
		{
			private UltraGridRow row;

			private int cellBorderThickness;
			/// <summary>
			/// Zero when the band's row sizing is neither AutoFixed nor AutoFree; in that case no
			/// line cap is applied.
			/// </summary>
			private int autoMaxLines;
			private AppearanceData lastCellAppearance;
			/// <summary>
			/// -1 marks that no line height has been computed yet.
			/// </summary>
			private int lastlastCellAppearanceLineHeight;

			private UltraGridBand band;
			private UltraGridLayout layout;

			public RowAutoSizeCalculator(UltraGridRow row)
			{
				this.row = row;

				this.band = row.BandInternal;
				this.layout = this.band.Layout;

				this.cellBorderThickness = this.layout.GetBorderThickness(this.row.BorderStyleCellResolved);

				// for autosized rows, calculate how tall each row is supposed to be
				RowSizing rowSizingCached = this.band.RowSizingResolved;
				this.autoMaxLines = RowSizing.AutoFixed == rowSizingCached || RowSizing.AutoFree == rowSizingCached
					? this.band.RowSizingAutoMaxLinesResolved
					: 0;

				this.lastCellAppearance = new AppearanceData();
				this.lastlastCellAppearanceLineHeight = -1;
			}

			/// <summary>
			/// Chaptered columns return an empty size. The editor measures at the cell's inner
			/// width: cell width minus both borders, but never less than MinWidth. With a merged
			/// column border, one border width is added back; for example, width 100 and border 1
			/// give 98, or 99 when merged. Without an editor the height stays 0 before borders are
			/// added.
			/// </summary>
			internal Size GetIdealCellSize(UltraGridColumn column)
			{
				Size rv = System.Drawing.Size.Empty;
				if (column.IsChaptered)
					return rv;


				int cellWidth = Math.Max(column.MinWidth, column.CellSizeResolved.Width - 2 * this.cellBorderThickness);
				if ( column.IsColumnBorderMerged )
					cellWidth += this.cellBorderThickness;

				EmbeddableEditorBase editor = column.GetEditor(this.row);
				if (editor != null)
				{
					
					rv = editor.GetSize(
						this.row.GetEditorOwnerInfo(column), this.row,
						false,				// validate
						true,				// autoSize
						false,				// canStoreSizeWithOwner
						cellWidth			// autoSizeWidth
					);
				}

				// Caps the measured height at the max line count times the font's line height; for
				// example, 3 lines of 15 pixels cap it at 45.
				if (this.autoMaxLines > 0)
				{
					AppearanceData appData = new AppearanceData();
					const AppearancePropFlags flags =
						AppearancePropFlags.FontData |
						AppearancePropFlags.BorderColor |
						AppearancePropFlags.BorderColor2 |
						AppearancePropFlags.BorderColor3DBase;
					this.row.ResolveCellAppearance(column, ref appData, flags);
					// Recomputes the line height only on first use or when the cell font differs
					// from the last one measured.
					if (this.lastlastCellAppearanceLineHeight < 0 || !this.lastCellAppearance.IsSameFont(ref appData))
					{
						this.lastCellAppearance = appData;
						this.lastlastCellAppearanceLineHeight = this.layout.CalculateFontHeight(ref appData);
					}

					rv.Height = Math.Min(rv.Height, this.autoMaxLines * this.lastlastCellAppearanceLineHeight);
				}

				// add border, top and bottom
				rv.Height += 2 * (this.cellBorderThickness + this.band.CellSpacingResolved);

				return rv;
			}
		}

		#endregion // RowAutoSizeCalculator

		#region CellLayoutItem

		/// <summary>
		/// Stands in for a column in one row's layout. Minimum size and visibility come from the
		/// column, while preferred size is adjusted with row-specific overrides and measured
		/// heights.
		/// </summary>
		internal class CellLayoutItem : ILayoutItem
		{
			private UltraGridRow row;
			private UltraGridColumn column;
			private RowAutoSizeLayoutManagerHolder lmHolder;
			/// <summary>
			/// Set by PrepareForExplicitPerformAutoSize and never cleared in this class. It makes
			/// the height exactly the ideal height, even when the band's row sizing is not auto.
			/// </summary>
			private bool autoSizingExplicitly = false;
			private Size preferredSizeOverride = Size.Empty;
			/// <summary>
			/// Snapshot of the column info's preferred-height version. When the snapshot is stale,
			/// the override reads as empty and auto-height measurement is skipped.
			/// </summary>
			private int verifiedRowLayoutColumnInfo_PreferredCellSizeVersion = -1;

			internal CellLayoutItem(RowAutoSizeLayoutManagerHolder lmHolder, UltraGridColumn column)
			{
				GridUtils.ValidateNull( lmHolder );
				GridUtils.ValidateNull( column );

				this.lmHolder = lmHolder;
				this.row = this.lmHolder.row;
				this.column = column;
				this.verifiedRowLayoutColumnInfo_PreferredCellSizeVersion =
					this.column.RowLayoutColumnInfo.preferredCellSizeHeightVersion;
			}

			internal UltraGridColumn Column
			{
				get
				{
					return this.column;
				}
			}

			internal ILayoutItem ColumnAsLayoutItem
			{
				get
				{
					return (ILayoutItem)this.column;
				}
			}

			internal void PrepareForExplicitPerformAutoSize()
			{
				this.autoSizingExplicitly = true;
				this.PreferredSizeOverride = Size.Empty;
			}

			/// <summary>
			/// The getter discards a stale override but does not refresh the version, so the
			/// override reads empty until the setter runs. The setter records the current version
			/// and dirties the holder's cached size only when the value actually changes.
			/// </summary>
			internal Size PreferredSizeOverride
			{
				get
				{
					RowLayoutColumnInfo rlci = this.column.RowLayoutColumnInfo;
					if (this.verifiedRowLayoutColumnInfo_PreferredCellSizeVersion != rlci.preferredCellSizeHeightVersion)
					{
						this.preferredSizeOverride = Size.Empty;
					}

					return this.preferredSizeOverride;
				}
				set
				{
					RowLayoutColumnInfo rlci = this.column.RowLayoutColumnInfo;
					this.verifiedRowLayoutColumnInfo_PreferredCellSizeVersion = rlci.preferredCellSizeHeightVersion;
					if (this.preferredSizeOverride != value)
					{
						this.preferredSizeOverride = value;
						this.lmHolder.DirtyCachedSize();
					}
				}
			}

			/// <summary>
			/// Starts from the column's preferred size and applies a positive override width.
			/// Label-only columns then return early, because they have no cell. A positive override
			/// height wins next. Otherwise data rows are measured: with column height 20 and ideal
			/// 45 the result is 45. Under explicit auto-size an ideal of 18 gives 18, so the cell
			/// can shrink.
			/// </summary>
			public Size PreferredSize
			{
				get
				{
					Size rv = this.ColumnAsLayoutItem.PreferredSize;

					Size preferredSizeOverrideCached = this.PreferredSizeOverride;
					if (preferredSizeOverrideCached.Width > 0)
						rv.Width = preferredSizeOverrideCached.Width;

					RowLayoutColumnInfo rlci = this.Column.RowLayoutColumnInfo;

					// there's no cell associated with in a LabelOnly col.
					//
					if (LabelPosition.LabelOnly == rlci.LabelPositionResolved)
						return rv; 

					if (preferredSizeOverrideCached.Height > 0)
						rv.Height = preferredSizeOverrideCached.Height;
						// for autosized rows, calc height
					else if (this.row.IsDataRow)
					{
						// only calculate the size when necessary, because it requires a stack: stack under/stack over/label only cols do not need a cell.
						RowSizing rowSizingCached = this.row.BandInternal.RowSizingResolved;
						if (	(	rowSizingCached == RowSizing.AutoFree ||
									rowSizingCached == RowSizing.AutoFixed ||
									this.autoSizingExplicitly 
								) && 
							 this.verifiedRowLayoutColumnInfo_PreferredCellSizeVersion == rlci.preferredCellSizeHeightVersion
							)
						{
							Size idealCellSize = this.lmHolder.CachedRowAutoSizeCalculator.GetIdealCellSize(this.Column);
							if (this.autoSizingExplicitly)
								rv.Height = idealCellSize.Height;
							else
								rv.Height = Math.Max(rv.Height, idealCellSize.Height);
						}
					}
					else if (this.row.IsFilterRow)
					{
						UltraGridFilterRow filterRow = (UltraGridFilterRow)this.row;
						// Filter rows never shrink below the column's preferred height.
						rv.Height = Math.Max( rv.Height, filterRow.GetIdealFilterCellHeight(this.column) );
					}

					return rv;
				}
			}

			public Size MinimumSize
			{
				get
				{
					return this.ColumnAsLayoutItem.MinimumSize;
				}
			}

			public bool IsVisible
			{
				get
				{
					return this.ColumnAsLayoutItem.IsVisible;
				}
			}

			internal UltraGridRow Row
			{
				get
				{
					return this.row;
				}
			}
		}

		#endregion // CellLayoutItem

		private UltraGridRow row;
		private LayoutManagerBase rowLayoutManager;
		private RowAutoSizeCalculator rowAutoSizeCalculator;
		/// <summary>
		/// Sum of the band's row-layout cache version and its auto-height cache version at the last
		/// rebuild.
		/// </summary>
		private int verifiedRowLayoutVersion = -1;
		/// <summary>
		/// Empty means the preferred size must be recalculated on the next verification.
		/// </summary>
		private Size cachedRowLayoutPreferredSize = Size.Empty;

		public RowAutoSizeLayoutManagerHolder(UltraGridRow row)
		{
			this.row = row;
		}

		/// <summary>
		/// Rebuilds the per-row manager when the band's versions change, then recalculates the
		/// cached preferred size if it was cleared. RowLayoutManager and RowLayoutPreferredSize
		/// both call this before returning.
		/// </summary>
		internal void VerifyCachedLayoutManager()
		{
			UltraGridBand band = this.row.BandInternal;

			band.VerifyRowLayoutCache();

			int currentVersion = band.RowLayoutCacheVersion + band.rowLayoutAutoSizeAutoHeightCacheVersion;
			if (this.verifiedRowLayoutVersion != currentVersion)
			{
				// we get the layout manager originally for UltraGridRow.get_CardAreaRect, which is called from UltraGridBand's VerifyRowLayoutCache.
				// That call would cause a recursive call, so we prevent it by setting the following flag.
				//
				if (!band.dontVerifyRowLayoutCache || null == this.rowLayoutManager)
				{
					// Existing cell items are keyed by column so their overrides and explicit
					// flags survive the rebuild.
					Hashtable oldColHt = null;
					if (null != this.rowLayoutManager)
					{
						// we are recreating/updating the row's layout manager, so fill in a hashtable of 
						// column to CellLayoutItems for those columns that still exist so can be reused.
						//
						oldColHt = new Hashtable(this.rowLayoutManager.LayoutItems.Count);
						foreach (ILayoutItem item in this.rowLayoutManager.LayoutItems)
						{
							CellLayoutItem cellItem = item as CellLayoutItem;
							if (null != cellItem)
								oldColHt[cellItem.Column] = item;
						}
					}
					// Use specialized layout manager
					GridBagLayoutManager rowAutoSizeMgr = UltraGridBand.CreateGridBagLayoutManager();
					this.rowLayoutManager = rowAutoSizeMgr;

					// copy, so we don't keep the underlying cache from being dirtied because of autosizing
					GridBagLayoutManager rowLayoutManagerAsGridBagLayoutManager = (GridBagLayoutManager)band.RowLayoutManager;
					if (null != rowLayoutManagerAsGridBagLayoutManager)
					{
						foreach (ILayoutItem item in rowLayoutManagerAsGridBagLayoutManager.LayoutItems)
						{
							Object constraint = rowLayoutManagerAsGridBagLayoutManager.LayoutItems.GetConstraint(item);

							if (item is UltraGridColumn)
							{
								// reuse old CellLayoutItem, if possible
								CellLayoutItem cellLayoutItem = oldColHt != null ? (CellLayoutItem)oldColHt[item] : null;

								if (null == cellLayoutItem)
									cellLayoutItem = new CellLayoutItem(this, (UltraGridColumn)item);
	
								this.rowLayoutManager.LayoutItems.Add(cellLayoutItem, constraint);
							}
							else
								this.rowLayoutManager.LayoutItems.Add(item, constraint);
						}

						// Dropped so the calculator is rebuilt lazily and rereads border, row
						// sizing and max-line settings.
						this.rowAutoSizeCalculator = null;
					}

					this.cachedRowLayoutPreferredSize = Size.Empty;

					this.verifiedRowLayoutVersion = currentVersion;
				}
			}

			// Column widths are copied from the band's manager first, so row heights are computed
			// at the band's widths; only the overlapping count of entries is copied.
			if (this.cachedRowLayoutPreferredSize.IsEmpty)
			{
				// sync the bands' manager's columnwidths and rowheights to the rows'
				GridBagLayoutManager bandLayoutManager = (GridBagLayoutManager)band.RowLayoutManager;
				GridBagLayoutManager rowLayoutManager = (GridBagLayoutManager)this.rowLayoutManager;

				if (null != bandLayoutManager && null != rowLayoutManager)
				{
					Array.Copy(bandLayoutManager.ColumnWidths, 
						rowLayoutManager.ColumnWidths,
						Math.Min(bandLayoutManager.ColumnWidths.Length, rowLayoutManager.ColumnWidths.Length));
				}

				Size rowLayoutPreferred = this.rowLayoutManager.CalculatePreferredSize(band.GetCachedLayoutContainerCalcSize(), null);

				this.cachedRowLayoutPreferredSize = rowLayoutPreferred;
			}
		}

		/// <summary>
		/// Created on first use and reset whenever the layout manager is rebuilt.
		/// </summary>
		private RowAutoSizeCalculator CachedRowAutoSizeCalculator
		{
			get
			{
				if (null == this.rowAutoSizeCalculator)
					this.rowAutoSizeCalculator = new RowAutoSizeCalculator(this.row);

				return this.rowAutoSizeCalculator;
			}
		}

		internal LayoutManagerBase RowLayoutManager
		{
			get
			{
				this.VerifyCachedLayoutManager();
				return this.rowLayoutManager;
			}
		}

		internal Size RowLayoutPreferredSize
		{
			get
			{
				this.VerifyCachedLayoutManager();
				return this.cachedRowLayoutPreferredSize;
			}
		}

		/// <summary>
		/// Puts every existing cell item into explicit mode, clearing its override, and then
		/// dirties the cached size. Items created by a later rebuild do not get the flag.
		/// </summary>
		internal void PrepareForExplicitPerformAutoSize()
		{
			if (null != this.rowLayoutManager)
			{
				foreach (ILayoutItem item in this.rowLayoutManager.LayoutItems)
				{
					CellLayoutItem cellLayoutItem = item as CellLayoutItem;
					if (null != cellLayoutItem)
						cellLayoutItem.PrepareForExplicitPerformAutoSize();
				}
			}

			this.DirtyCachedSize();
		}

		/// <summary>
		/// Clears the cached preferred size, invalidates the manager's layout, and invalidates the
		/// row in all regions so it is measured and drawn again.
		/// </summary>
		internal void DirtyCachedSize()
		{
			this.cachedRowLayoutPreferredSize = Size.Empty;
			if (null != this.rowLayoutManager)
				this.rowLayoutManager.InvalidateLayout();

			this.row.InvalidateItemAllRegions(true);
		}
	}
}
