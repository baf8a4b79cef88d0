namespace Infragistics.Win.UltraWinGrid
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using Infragistics.Shared;
	using Infragistics.Win;
	using System.ComponentModel;
	using System.Windows.Forms;

	public partial class UltraGridRow : Infragistics.Win.UltraWinGrid.ActivateableGridItemBase, Infragistics.Win.IUIElementTextProvider, Infragistics.Win.IUIElementProvider, ISparseArrayMultiItem, ISparseArrayItem
	{
		#region Public..
		/// <summary>
		/// When true, this is an Unmodified Template AddRow
		/// </summary>		
		public bool IsUnmodifiedTemplateAddRow
		{
			get { return this.IsUnModifiedAddRowFromTemplate; }
		}
		#endregion Public..

		#region Private..
		#region ShouldApplyAddRowAppearance
		internal bool ShouldApplyAddRowAppearance()
		{
            // The template add-row look takes priority. The plain add-row look is used only when
            // the band's last add was made through the grid.
            if (this.IsAddRow && !this.ShouldApplyTemplateAddRowAppearance() &&
				null != this.BandInternal && 
				this.BandInternal.lastAddedRowAddedThroughGrid )
				return true;
			return false;
		}
		#endregion ShouldApplyAddRowAppearance

		#region ShouldApplyTemplateAddRowAppearance
		internal bool ShouldApplyTemplateAddRowAppearance()
		{
			return (this.IsTemplateAddRow ||
                this.IsUnModifiedAddRowFromTemplate);
		}
		#endregion ShouldApplyTemplateAddRowAppearance

		#region EnterFirstCellInEditMode
		internal void EnterFirstCellInEditMode()
		{
			UltraGrid grid = this.Layout != null ? this.Layout.Grid as UltraGrid : null;

			if (grid == null)
				return;
			
			UltraGridColumn column = this.Band.GetFirstVisibleCol(this.Layout.ActiveColScrollRegion, false);

			if (column != null && this.Cells != null)
			{
				UltraGridCell cell = this.Cells[column];
				grid.ActiveCell = cell;

				// Setting ActiveCell can be cancelled. Edit mode starts only if the cell really
				// became active.
				if (cell == this.Layout.ActiveCell)
					cell.EnterEditMode();
			}
		}
		#endregion EnterFirstCellInEditMode
		#endregion Private..

		/// <summary>
		/// Returns true if the row is a groupbyrow.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This property returns true if this is an object of type  <b>UltraGridGroupByRow</b> (a GroupBy row).
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridGroupByRow"/>
		/// </para>
		/// </remarks>

        public virtual bool IsGroupByRow { get { return false; } }

		internal void OnColumnsChanged()
		{
			// Don't fire initialize row if we are initializing the layout.
			//
			if ( this.Layout.Grid.InInitializeLayout )
				return;

			// Do not initialize rows while the layout is being initialized.
			if (!this.Layout.InitializingAllSubItems)
			{
				FireInitializeRow( true );
			}
		}

		internal void InternalOnSubObjectPropChanged(PropChangeInfo propChange)     
		{
			this.OnSubObjectPropChanged(propChange);
		}

		/// <summary>
		/// Called when a sub objects property has changed.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{	
			if (propChange.Source == this.cells)
				this.NotifyPropChange( PropertyIds.Cells, propChange );

			else if (propChange.Source == this.appearance || 
				propChange.Source == this.cellAppearance)
			{
				this.Band.Layout.BumpCellChildElementsCacheVersion();

				// A back or fore color change dirties the whole grid element. A gradient,
				// alignment or image change only repaints this row.
				if ( null != propChange.FindPropId( AppearancePropIds.BackColor ) ||
					null != propChange.FindPropId( AppearancePropIds.ForeColor ) )
				{
					this.band.Layout.DirtyGridElement( true );
				}
				else if ( null != propChange.FindPropId( AppearancePropIds.BackGradientStyle ) ||
					null != propChange.FindPropId( AppearancePropIds.TextHAlign ) ||
					null != propChange.FindPropId( AppearancePropIds.TextVAlign ) || 
					null != propChange.FindPropId( AppearancePropIds.Image ) )
				{
					this.InvalidateItemAllRegions( true, true );
				}

				UltraDropDownBase udd = this.GetGrid() as UltraDropDownBase;
				if (null != udd)
					udd.BumpItemImageSizeVersion();

				if (this.cellAppearance == propChange.Source)
					this.NotifyPropChange( PropertyIds.CellAppearance, propChange );
				else
					this.NotifyPropChange( PropertyIds.Appearance, propChange );

			}
			else if (propChange.Source == this.rowSelectorAppearance)
				this.NotifyPropChange( PropertyIds.RowSelectorAppearance, propChange );
			else if (propChange.Source == this.previewAppearance)
				this.NotifyPropChange( PropertyIds.RowPreviewAppearance, propChange );
			else if (propChange.Source == this.dataErrorInfo)
			{
				this.NotifyPropChange( PropertyIds.DataErrorInfo, propChange );

				// Refresh the cells so their error icons go away when the issue is fixed.
				this.InvalidateItemAllRegions( true, true );
			}
		}

		#region GetLevelOffset

		internal int GetLevelOffset(int nLevel, bool fromInsideTopBorder)
		{
			int		offset = 0;
			
			int		levelCount	= this.Band.ActualColDisplayLevels;
			UIElementBorderStyle borderStyle = this.Band.BorderStyleRowResolved;

			// Callers that measure from the outer edge of the row need the top border added. It is
			// added even when nLevel is out of range.
			if ( ! fromInsideTopBorder )
                offset += this.Layout.GetBorderThickness(borderStyle);

			// Levels at or past the level count get only the border offset and no level offset.
			if ( nLevel >= levelCount )
				return offset;

			if ( levelCount > 1 )
				offset += this.GetOffsetPerLevelHelper( nLevel );

			return offset;
		}

		#endregion // GetLevelOffset

		#region HeightInsideRowBorders

		internal int HeightInsideRowBorders
		{
			get
			{
				int height = this.BaseHeight;
				UIElementBorderStyle borderStyle = this.Band.BorderStyleRowResolved;

				int borderThickness = this.Layout.GetBorderThickness(borderStyle);

				// One border on the top and one on the bottom. A row shorter than two borders
				// gives a negative value here.
				height -= borderThickness * 2;

				return height;
			}
		}
		#endregion HeightInsideRowBorders

		#region GetLevelHeight
		/// <summary>
		/// Determines the height of the specified level, including the row preview, but exclusive of the borders surrounding the entire row.
		/// </summary>
		/// <param name="level"></param>
		/// <returns></returns>
		internal int GetLevelHeight( int level )
		{
			int		height		= this.HeightInsideRowBorders;

			if (this.AutoPreviewEnabled)
				height -= this.AutoPreviewHeight;

			int		levelCount	= this.Band.ActualColDisplayLevels;

			if ( level >= levelCount )
				return height;

			if ( levelCount > 1 )
			{
				int levelOffset = GetOffsetPerLevelHelper( level );

				if (level == levelCount - 1)
				{
					// The last level takes the rest of the height, so the pixels lost when
					// GetOffsetPerLevelHelper truncates end up in the bottom level.
					height -= levelOffset;
				}
				else
				{
					int nextLevelOffset = this.GetOffsetPerLevelHelper(level + 1);

					// A level that is not the last is as tall as the gap between its own offset
					// and the next one. This keeps the levels touching with no gaps or overlap,
					// while the last level takes whatever rounding leaves over.
					height = nextLevelOffset - levelOffset;

					// Bump height by 1 if this is not the last level and there is no
					// cell spacing and border line merge is active
					// so that the complete border gets drawn
					if (this.Band.CellSpacingResolved == 0 &&
						this.Layout.CanMergeAdjacentBorders(this.Band.BorderStyleCellResolved))
						height++;
				}
			}

			return	height;
		}
		#endregion GetLevelHeight

		#region GetOffsetPerLevelHelper
		private int GetOffsetPerLevelHelper( int nLevel )
		{
			// Level 0 always starts at the inside top border, so it never gets the merged-border
			// adjustment.
			if ( nLevel < 1 )
				return 0;

			int		levelCount	= this.Band.LevelCountResolved;

			int height = this.HeightInsideRowBorders;

			// take off the auto preview height from the calculation
			if (this.AutoPreviewEnabled)
				height -= this.AutoPreviewHeight;

			// Spreads the inner height evenly over the levels by integer division. Example: 61
			// pixels, level 2 of 3, gives 61*2/3 = 40. The offset of level nLevel is its top edge,
			// measured from inside the top row border.
			int offsetPerLevel = height * nLevel / levelCount;

			// This is to account for merged borders
			// adjust by one pixel for all levels other than 0
			//
			if ( nLevel > 0
				&& offsetPerLevel > 1 
				&& this.Band.CellSpacingResolved == 0 
				&& this.Layout.CanMergeAdjacentBorders(this.Band.BorderStyleCellResolved)) 
				offsetPerLevel--;

			return offsetPerLevel;
		}
		#endregion GetOffsetPerLevelHelper

		#region Layout

		internal UltraGridLayout Layout
		{
			get
			{
				return this.band.Layout;
			}
		}
		#endregion Layout

		#region TotalHeight
		internal virtual int TotalHeight
		{
			get
			{
				return this.RowSpacingBeforeResolved + this.BaseHeight +
					this.RowSpacingAfterResolved;
			}
		}
		#endregion TotalHeight

		#region ScrollPosition
		internal int ScrollPosition
		{
			get
			{
				int offset = this.ParentCollection.GetScrollIndex( this );

				if ( offset < 0 )
					return -1;

				UltraGridRow parentRow = this.ParentRow;

				// if this is a nested row calculate parent row offsets
				if ( null != parentRow )
				{
					ChildBandsCollection childbands = parentRow.ChildBands;
					
					// accumulate offsets of any previous child bands
					if ( null != childbands )
					{
						UltraGridChildBand myChildBand = this.ParentChildBand;

						for ( int i = 0; i < childbands.Count; i++ )
						{
							UltraGridChildBand childBand = childbands[i];

							// if we hit our own child band break
							if ( childBand == myChildBand )
								break;

							// ScrollCount already takes care of visibility.
							if ( childBand != null && !childBand.Band.HiddenResolved )
							{
								offset += childBand.Rows.ScrollCount;
							}
						}
					}
					
					// add 1 for parent row
					offset ++;

					// get parent's scrollposition
					int parentOffset = parentRow.ScrollPosition;

					// if parent has valid scrollposition then add our offset
					// else leave it at -1
					if ( parentOffset >= 0 )
						offset += parentOffset;
					else
						offset = -1;
				}

				return offset;
			}
		}
		#endregion ScrollPosition

		#region IsRowHeightDirty
		/// <summary>
		/// Returns true if the row need to update its height.
		/// </summary>
		protected bool IsRowHeightDirty
		{
			get
			{
				if ( this.band.MajorRowHeightVersion > this.synchronizedRowHeightVersion )
					return true;

				RowSizing rowSizing = this.band.RowSizingResolved;

				if ( RowSizing.Sychronized == rowSizing && 
					this.band.SynchronizedRowHeightVersion != this.synchronizedRowHeightVersion )
					return true;

				if ( this.band.IsRowHeightDirty && RowSizing.Sychronized == rowSizing )
					return true;

				return false;
			}
		}
		#endregion IsRowHeightDirty

		#region InternalDirtyRowHeight
		/// <summary>
		/// Dirties the height of the row
		/// </summary>
		internal void InternalDirtyRowHeight( )
		{			
			// Going one below the version stored by InitRootHeight makes the two values differ.
			// IsRowHeightDirty then reports true, and the next HeightIncludingPadding call runs
			// InitRootHeight again.
			this.synchronizedRowHeightVersion --;

			if ( this.IsPotentiallyVisibleOnScreen )
			{
				// Dirty the grid element
				this.Layout.DirtyGridElement( true );
			}
		}
		#endregion InternalDirtyRowHeight

		#region InitRootHeight

		private void InitRootHeight()
		{
			bool needToInitialize = true;

			//	Initialize row's height
			if ( this.heightSetManually )
			{
				// the band's row sizing is synchronized, invalidate local settings and initialize
				// to band's rowheight
				// 
				if ( this.BandInternal.RowSizingResolved == RowSizing.Sychronized )
				{
					this.heightSetManually = false;
				}
				else
					needToInitialize = false;
			}
				
			// Initialize row height.
			//
			if ( needToInitialize )
			{
				// When row layout is enabled and the row sizing is not synchronized, use the
				// height calculated by the row layout manager.
				// 
				if ( null != this.rowAutoSizeLayoutManagerHolder &&
                    this.band.UseRowLayoutResolved && RowSizing.Sychronized != this.band.RowSizingResolved )
				{
					this.rootHeight = this.RowAutoSizeLayoutManagerHolder.RowLayoutPreferredSize.Height;
				}
                else
                {
					this.rootHeight		= this.band.RowHeightResolved;
                }
			}

			// Records which band version the height now matches, so IsRowHeightDirty stays false
			// until the band moves its version on.
			this.synchronizedRowHeightVersion = this.band.SynchronizedRowHeightVersion;
		}
		#endregion InitRootHeight

		#region PerformAutoSize
		/// <summary>
		/// Forces autosizing of the row.
		/// </summary>
		/// <remarks>
		/// <p><seealso cref="Infragistics.Win.UltraWinGrid.UltraGridRow.PerformAutoSize"/> method causes a row to be resized dynamically to accommodate the data that it contains. Height of row is adjusted to the largest cellheight in the row. The row sizing style should be set to AutoFree or AutoFixed.</p>
		/// </remarks>
		public void PerformAutoSize()
		{
			if ( RowSizing.Sychronized == this.Band.RowSizingResolved)
			{
				// With synchronized sizing every row takes the band height, so the row only marks
				// its own height dirty and repaints instead of measuring its cells.
				this.synchronizedRowHeightVersion--;
				this.InvalidateItemAllRegions( );
				
				return;
			}

			// If row layout is being used then we need to refresh the auto-size cache
			// in the row layout manager.
			//
			UltraGridBand bandLocal = this.band;
			if ( null != bandLocal && bandLocal.UseRowLayoutResolved )
			{
				if ( null == this.rowAutoSizeLayoutManagerHolder )
				{
					// This is going to create it if it hasn't been created.
					//
					this.RowAutoSizeLayoutManagerHolder.VerifyCachedLayoutManager( );
				}
			}

			if ( null != this.rowAutoSizeLayoutManagerHolder )
				this.rowAutoSizeLayoutManagerHolder.PrepareForExplicitPerformAutoSize( );

			// Don't update this.rootHeight directly since PerformAutoSize
			// could be called from within Height property, which can cause 
			// infinite recursion.
			//
			this.Height = this.CalculateAutoHeight();
			this.heightSetManually = false;
		}
		#endregion

		#region RowAutoSizeLayoutManagerHolder

		// Row heights are affected by the row layout and row layout can be different
		// in different rows in the same band because it can be based on the row.
		//
		internal RowAutoSizeLayoutManagerHolder RowAutoSizeLayoutManagerHolder
		{
			get
			{
				if ( null == this.rowAutoSizeLayoutManagerHolder )
					this.rowAutoSizeLayoutManagerHolder = new RowAutoSizeLayoutManagerHolder( this );

				this.BandInternal.VerifyRowLayoutCache( );

				return this.rowAutoSizeLayoutManagerHolder;
			}
		}
		#endregion // RowAutoSizeLayoutManagerHolder

		#region CalculateAutoHeight
		internal virtual int CalculateAutoHeight()
		{
			// A band with no columns gives 0. HeightIncludingPadding treats 0 as "keep the current
			// height".
			if (this.Band == null || this.Band.Columns == null)
				return 0;

			int maxHeight = 0;

			UltraGridBand band = this.Band;

            UIElementBorderStyle rowBorderStyle = band.BorderStyleRowResolved;
			UIElementBorderStyle cellBorderStyle = band.BorderStyleCellResolved;

		    UltraGridLayout layout = band.Layout;

            int topBottomBorders = 2 * layout.GetBorderThickness( rowBorderStyle );
            int topBottomCellBorders = 2 * layout.GetBorderThickness( cellBorderStyle );
            bool cellBordersMerge = layout.CanMergeAdjacentBorders( cellBorderStyle );

            if ( band.UseRowLayoutResolved )
            {
                this.RowAutoSizeLayoutManagerHolder.DirtyCachedSize( );

                int height = this.RowAutoSizeLayoutManagerHolder.RowLayoutPreferredSize.Height;

                height += topBottomBorders;

                // In row layout mode the cell borders merge into the row border whatever the cell
                // spacing is, so they are removed here too.
                if ( topBottomBorders > 0 && cellBordersMerge )
                    height -= topBottomCellBorders;

                return height;
            }

			RowAutoSizeLayoutManagerHolder.RowAutoSizeCalculator calculator
				= new RowAutoSizeLayoutManagerHolder.RowAutoSizeCalculator( this );
			
			ColumnsCollection columns = band.Columns;

			for ( int i = 0; i < columns.Count; i++ )
			{
				UltraGridColumn column = columns[i];

				if ( null == column )
					continue;

				if ( column.HiddenResolved )
					continue;

				Size size = calculator.GetIdealCellSize( column );
				int thisHeight = topBottomBorders + size.Height;

				// With merged cell borders and no spacing, a cell border lies on the row border,
				// so the cell's own top and bottom borders are taken off to avoid counting them
				// twice.
				if ( topBottomBorders > 0 && cellBordersMerge && band.CellSpacingResolved < 1 )
					thisHeight -= topBottomCellBorders;

				if ( maxHeight < thisHeight )
					maxHeight = thisHeight;
			}

			// Each level is treated as the tallest cell, so the row height is that cell height
			// times the level count. Example: a 20-pixel tallest cell over 3 levels gives 60.
			maxHeight *= band.LevelCountResolved;

			return maxHeight;
		}
		#endregion CalculateAutoHeight

		#region AutoPreviewEnabled
		/// <summary>
		/// Indicates if auto-preview is enabled for this row object. This value is resolved by checking the AutoPreviewEnabled property of the band to which the row belongs.
		/// </summary>
		public bool AutoPreviewEnabled
		{
			get 
			{ 
				if (this.autoPreviewHidden)
					return false;

				return band.AutoPreviewEnabled; 
			}
		}
		#endregion AutoPreviewEnabled

		#region HeightIncludingPadding
		internal int HeightIncludingPadding
		{
			get
			{
				bool doInitHeight = false;
				if ( this.IsRowHeightDirty )
				{
					this.InitRootHeight();
					doInitHeight = true;
				}
				
				// Auto sizing runs once after each height reset. isAutoSized stops the cells being
				// measured again on every read.
				if ( doInitHeight || !this.isAutoSized )
				{
					RowSizing rowSizing = this.band.RowSizingResolved;
					if ( rowSizing == RowSizing.AutoFree || 
						rowSizing == RowSizing.AutoFixed)
					{
						// CalculateAutoHeight can return 0, in which case the current height is kept.
						int height = this.CalculateAutoHeight();
						if (height > 0)
							this.rootHeight = Math.Max( this.rootHeight, height);
				
						this.isAutoSized = true;
					}
					else if ( RowSizing.Sychronized == rowSizing &&
						null != this.rowAutoSizeLayoutManagerHolder && ! this.IsFilterRow )
					{
						// Synchronized rows do not use a per-row layout holder, so it is dropped
						// here. Filter rows keep theirs.
						this.rowAutoSizeLayoutManagerHolder = null;
					}
				}

				int retValue = this.rootHeight;

				if ( this.AutoPreviewEnabled )
					retValue += this.AutoPreviewHeight;

				return retValue;
			}
		}
		#endregion HeightIncludingPadding	
 
		#region MinRowHeight
		internal virtual int MinRowHeight
		{
			get
			{
				int overrideRowHeight = this.BandInternal.OverrideMinRowHeight;
				if ( overrideRowHeight > 0 )
					return overrideRowHeight;

                RowSizing rowSizing = this.BandInternal.RowSizingResolved;

				int minHeight = 0;

				switch ( rowSizing )
				{
					case RowSizing.Free:
					case RowSizing.AutoFixed:
					case RowSizing.AutoFree:
					{
						AppearanceData appData = new AppearanceData() ;

                        ResolveAppearance( ref appData, AppearancePropFlags.FontData | AppearancePropFlags.FontSize );

						int fontHeight = ((Control)band.Layout.Grid).Font.Height;

						if ( appData.HasFontData && appData.FontData.SizeInPoints > 0f )
							fontHeight = (int)(fontHeight * appData.FontData.SizeInPoints / ((Control)band.Layout.Grid).Font.SizeInPoints);
				
						// The font-based minimum is never smaller than the band's own minimum row
						// height.
						fontHeight = Math.Max( fontHeight, this.BandInternal.GetMinRowHeight() );
						minHeight = fontHeight;
						break;
					}

					case RowSizing.Default:
					default:
					{
                        minHeight = this.BandInternal.GetMinRowHeight( );
						break;
					}
				}

				// The preview area is added to the minimum, so a row cannot be sized so small that
				// it cuts into its preview text.
				minHeight += this.AutoPreviewHeight;

				return minHeight;
			}
		}
		#endregion MinRowHeight

		#region AutoPreviewDisplayed
		internal bool AutoPreviewDisplayed
		{
			get
			{
				if ( this.AutoPreviewEnabled )
				{
					string requiredText = this.Description;
					return ( null != requiredText && requiredText.Length > 0 );
				}
				return false;
			}
		}
		#endregion AutoPreviewDisplayed

		#region AutoPreviewHeight
		/// <summary>
		/// Returns the height required to display all auto preview instructions and information, if available. If the row is not data-bound or the band does not resolve to display auto preview information this will be 0.
		/// </summary>
		/// <seealso cref="Description"/>
		/// <seealso cref="UltraGridBand.AutoPreviewEnabled"/>
		/// <seealso cref="AutoPreviewEnabled"/>
		/// <seealso cref="Band"/>
		public virtual int AutoPreviewHeight
		{
			get
			{
				if (!this.AutoPreviewEnabled)
					return 0;

				string previewText = this.Description;

				if (null != previewText && previewText.Length > 0)
				{
					AppearanceData appData = new AppearanceData() ;
                    ResolveAppearance( ref appData,
						AppearancePropFlags.FontData |
						AppearancePropFlags.FontSize,
						true );

					UltraGridBand	band	= this.band;
					UltraGridLayout layout	= band.Layout;
					Font			font	= layout.Grid.Font;
					Font			appFont	= null;

					if ( appData.HasFontData )
					{
						appFont = appData.CreateFont(font);

						if ( null != appFont )
							font = appFont;
					}

					Graphics graphics = layout.GetCachedGraphics();
					UIElementBorderStyle rowBorderStyle = this.BorderStyleResolved;

                    int borderThickness = layout.GetBorderThickness( rowBorderStyle );
                    bool bordersMerge = layout.CanMergeAdjacentBorders( rowBorderStyle );

					int availableWidth = band.GetExtent( BandOrigin.RowCellArea );

					// take off the borders
					availableWidth -= ( 2 * borderThickness ); 
					
					// With merged borders next to a row selector, the row shares a border pixel
					// with the selector, which leaves one more pixel of width.
					if ( bordersMerge &&
						band.RowSelectorExtent > 0 )
						availableWidth ++;

					availableWidth -= band.AutoPreviewIndentation;

					Size requiredSize = layout.MeasureString(graphics, previewText, font, availableWidth);
					Size singleLineSize = layout.MeasureString(graphics, "lg", font);

					// Caps the preview text at AutoPreviewMaxLines lines, each as high as a
					// one-line "lg" sample that covers ascenders and descenders.
					int maxHeight = singleLineSize.Height * band.AutoPreviewMaxLines;

					// The cached graphics is released and the font created here is disposed, on
					// every path that measures.
					layout.ReleaseCachedGraphics(graphics);

					if ( null != appFont )
						appFont.Dispose();

					// The preview is at least one line high, even when the measured text comes out
					// shorter.
					int height = Math.Max(singleLineSize.Height, requiredSize.Height);
					height = Math.Min(maxHeight, height);
						
					height += 2; // height adjustment

					// add borders
					height += ( 2 * borderThickness );

					return height;
				}
				return 0;
			}
		}
		
		#endregion AutoPreviewHeight

		#region BaseHeight

		internal virtual int BaseHeight
		{
			get
			{
				// The base height is cached while the layout caches band info.
				//
				UltraGridLayout.CachedRowInfo cachedRowInfo = null;
				System.Collections.Generic.Dictionary<UltraGridRow, UltraGridLayout.CachedRowInfo> cachedRowInfoDict = null;
                
				if (  null != this.Layout && this.Layout.IsCachingBandInfo  )
				{
					cachedRowInfoDict = this.Layout.CachedRowData;
						
					// A cached value of -1 or less means not yet computed, so the height is worked
					// out and stored below.
					if ( cachedRowInfoDict.TryGetValue( this, out cachedRowInfo ) &&
						cachedRowInfo.BaseHeight > -1 )
						return cachedRowInfo.BaseHeight;
				}

				int height = this.HeightIncludingPadding;
				int rowMinHeight = this.MinRowHeight;

				height = (height >= rowMinHeight) ? height: rowMinHeight;

				// Make the row height in one tier be the same as the row
				// height in the other tier because scroll positions are tied to each other.
				//
				UltraGridRow parentRow = this.ParentRow;
				if ( null != parentRow )
				{
					ViewStyleBase viewStyleImpl = this.band.Layout.ViewStyleImpl;
					// Only the first row of a child collection is matched to its parent, because
					// it sits in the same tier as the parent. Row layout and groups use heights of
					// their own, so they are left out.
					if ( null != viewStyleImpl && viewStyleImpl.HasMultiRowTiers
						&& ! this.HasPrevSibling( true, IncludeRowTypes.SpecialRows )
						&& ! this.band.UseRowLayoutResolved 
						&& ! this.band.GroupsDisplayed
						&& ! parentRow.band.UseRowLayoutResolved && ! parentRow.band.GroupsDisplayed )
					{
						height = Math.Max( height, parentRow.BaseHeight );
					}
				}

				// Store the cached value.
				//
				if ( null != cachedRowInfoDict )
				{
					if ( null != cachedRowInfo )
					{
						cachedRowInfo.BaseHeight = height;
					}
					else
					{
						cachedRowInfo = new UltraGridLayout.CachedRowInfo( );
						cachedRowInfo.BaseHeight = height;
						cachedRowInfoDict[ this ] = cachedRowInfo;
					}
				}


				return height;

			}
		}
		#endregion BaseHeight

		#region SynchSameTierParentRows

		internal void SynchSameTierParentRows( int newHeight )
		{
			// This method gets called when we need to synchronize the row
			// heights. This method takes care of synchronizing the height up the tier.
			//

			ViewStyleBase viewStyleImpl = this.band.Layout.ViewStyleImpl;
			if ( ! viewStyleImpl.HasMultiRowTiers )
				return;

			// synchronizing flag is used to make sure the height of this row is
			// the same as the newHeight before we walk the parent chain.
			//
			if ( !this.synchronizing && this.HeightIncludingPadding != newHeight )
			{
				this.synchronizing = true;

				try
				{
					this.band.ResizeRow( this, newHeight, false );
				}
				catch ( Exception )
				{
					throw;
				}

				this.synchronizing = false;
			}

			UltraGridRow parentRow = this.ParentRow;

			// Only a first child row, with no earlier sibling in this or an earlier child band,
			// shares its tier with the parent, so only such a row passes the height upward.
			if ( null != parentRow && ! this.HasPrevSibling( false, true, IncludeRowTypes.SpecialRows )
                	 && ! this.HasSiblingInPrevSiblingBand(true))
				parentRow.SynchSameTierParentRows( newHeight );
		}
		#endregion SynchSameTierParentRows

		#region SynchSameTierChildRows
		internal void SynchSameTierChildRows( int newHeight )
		{
			ViewStyleBase viewStyleImpl = this.band.Layout.ViewStyleImpl;
			if ( ! viewStyleImpl.HasMultiRowTiers )
				return;

			if ( !this.synchronizing && this.HeightIncludingPadding != newHeight )
			{
				this.synchronizing = true;

				try
				{
					this.band.ResizeRow( this, newHeight, false );
				}
				catch ( Exception )
				{
					throw;
				}

				this.synchronizing = false;
			}

			// Only the first child lies in the same tier. Collapsed rows and rows without children
			// stop the walk downward.
			if ( this.IsExpanded && this.HasChildRowsInternal( IncludeRowTypes.SpecialRows ) )
			{
				UltraGridRow row = this.GetChild( ChildRow.First, null, IncludeRowTypes.SpecialRows );
				if ( null != row )
					row.SynchSameTierChildRows( newHeight );
			}
		}
		#endregion SynchSameTierChildRows

		#region ExpandAncestors

		/// <summary>
		/// Expands all ancestors of this row. This ensures that the row is visible.
		/// </summary>
		/// <returns>True if any ancestors were expanded otherwise false.</returns>
		public bool ExpandAncestors()
		{
			UltraGridRow parentRow = this.ParentRow;
			// A root row has no ancestors, which counts as success.
			if (parentRow == null)
				return true;

			if ( ! parentRow.ExpandAncestors( ) )
				return false;

			// Setting Expanded can be refused, so the result is read back from IsExpanded rather
			// than assumed.
			if (! parentRow.IsExpanded)
				parentRow.Expanded = true;

			return parentRow.IsExpanded;
		}
		#endregion ExpandAncestors

		#region GetCommonParent
		internal UltraGridRow GetCommonParent(UltraGridRow row)
		{
			// Walks every ancestor of this row, including this row itself, against every ancestor
			// of the other row. The cost is the product of the two depths. Returns null when the
			// rows have different roots.
			for (UltraGridRow testRow = this;
				testRow != null;
				testRow = testRow.ParentRow)
			{
				for ( UltraGridRow testRow2 = row;
					testRow2 != null;
					testRow2 = testRow2.ParentRow)
				{
					if (testRow2 == testRow)
						return testRow;
				}
			}

			return null;
		}
		#endregion GetCommonParent

		#region SetHeight
		internal void SetHeight(int newHeight)
		{
			this.SetHeight(newHeight, true);
		}

		internal void SetHeight(int newHeight, bool notify)
		{
			// Stops re-entry. The tier synchronization calls below can come back into SetHeight
			// through band.ResizeRow.
			if( this.resizing )
				return;

			resizing = true;

			// Set the flag that height is set manually so it does not get overridden by
			// the band's RowHeight.
			//
			if ( RowSizing.Sychronized != this.Band.RowSizingResolved )
				this.heightSetManually = true;

			int oldHeight = this.HeightIncludingPadding;
            if (newHeight != oldHeight) 
			{
				int minHeight = this.MinRowHeight;
				// Heights below the minimum are raised to the minimum. This includes zero and
				// negative values.
				if (newHeight < minHeight)
					newHeight = minHeight;

				if (newHeight != oldHeight) 
				{
					this.rootHeight = newHeight;

					// subtract preview height so its not added in during recalcs
					if ( this.AutoPreviewEnabled)
						this.rootHeight -= this.AutoPreviewHeight;

					if ( null != this.Layout )
						this.Layout.BumpGrandVerifyVersion();

					if ( null != this.ParentCollection )
						this.ParentCollection.BumpRowHeightVersion();

					if (notify)
						this.NotifyPropChange( PropertyIds.Height );
				}
			}

			// The new height is passed up and down the tier even when it did not change, so
			// neighbouring rows in the same tier stay lined up.
			if ( null != this.ParentRow )
				this.SynchSameTierParentRows( this.HeightIncludingPadding );

			this.SynchSameTierChildRows( this.HeightIncludingPadding );

			resizing = false;
		}
		#endregion SetHeight

		#region SelectChangeType
		internal override SelectChange SelectChangeType
		{
			get
			{
				return SelectChange.Row;
			}
		}
		#endregion SelectChangeType

		#region HasSiblingInNextSiblingBand
		internal bool HasSiblingInNextSiblingBand( bool excludeHidden )
		{
			return this.HasSiblingInNextSiblingBand( excludeHidden, false );
		}

        internal bool HasSiblingInNextSiblingBand(bool excludeHidden, bool excludeCardBands)
		{
			UltraGridRow row = this;
			if ( excludeHidden )
			{
				// A hidden row's index-offset position is taken as already being the next row, so
				// it is offset by 0. A visible row is offset by 1.
				UltraGridRow siblingRow = row.ParentCollection.GetRowAtVisibleIndexOffset( row, row.HiddenInternal ? 0 : 1 );
				if ( siblingRow != null && ! siblingRow.HiddenResolved )
					return true;
				
				// Go through the sibling bands looking for a visible row.
				//
				UltraGridRow parentRow = row.ParentRow;
				if ( null != parentRow )
				{
					ChildBandsCollection childBands = parentRow.ChildBands;
					UltraGridChildBand childBand = row.ParentChildBand;
					
					if ( null != childBands && null != childBand )
					{
						for ( childBand = childBands.GetNextChildBand( childBand, excludeCardBands );
							null != childBand; childBand = childBands.GetNextChildBand( childBand, excludeCardBands ) )
						{
							siblingRow = childBand.Rows.GetFirstVisibleRow( );
							
							if ( null != siblingRow && ! siblingRow.HiddenResolved )
								return true;						
						}
					}
				}

				return false;
			}
			else
			{
				do
				{
					row = row.GetSibling( SiblingRow.Next, true, excludeCardBands, IncludeRowTypes.SpecialRows );
				}
				while ( excludeHidden && null != row && row.HiddenResolved );
			}
			return row != null;
		}
		#endregion HasSiblingInNextSiblingBand

		#region HasSiblingInPrevSiblingBand
		internal bool HasSiblingInPrevSiblingBand(bool excludeHidden)
        {
            return this.HasSiblingInPrevSiblingBand( excludeHidden, false );
        }

        internal bool HasSiblingInPrevSiblingBand(bool excludeHidden, bool excludeCardBands)
		{
			UltraGridRow row = this;

			do
			{
                row = row.GetSibling(SiblingRow.Previous, true, excludeCardBands, IncludeRowTypes.SpecialRows);
			}
			while ( excludeHidden && null != row && row.HiddenResolved );
			
			return row != null;
		}
		#endregion HasSiblingInPrevSiblingBand

		#region GetPrevVisibleRelative[2]

		internal UltraGridRow GetPrevVisibleRelative( )
		{
			return this.GetPrevVisibleRelative( true, false, true );
		}

		#endregion GetPrevVisibleRelative[2]

		#region GetNextVisibleRelative
		internal UltraGridRow GetNextVisibleRelative( bool spanBands, bool skipThisRow
			, bool spanParents )
		{
			bool hidden = this.HiddenResolved;

			if ( hidden )
			{
				// If the row is hidden and all the rows in the parent collection are 
				// hidden then we can bail out because then all the rows are hidden.
				// Also if there are no rows in the collection then we can bail out too.
				//
				if ( null == this.ParentCollection || this.ParentCollection.VisibleRowCount <= 0 )
					return null;
			}
			
			// If the caller doesn't want to skip this row and the row is not hidden
			// then return this row.
			//
			if ( ! skipThisRow && ! hidden )
				return this;

			// Siblings are searched only when this band and the parent row are visible. Otherwise
			// the search falls straight through to the parent chain.
			if ( ! this.band.HiddenResolved )
			{
				// Go through siblings of this row until we find a non-hidden row.
				// Use spanBands flag to determine if we should go through all the rows
				// in all the child bands or just the child band that this row belongs to.
				//
				if ( null == this.ParentRow || ! this.ParentRow.HiddenResolved )
				{
					UltraGridRow row = this;
					bool parentSibling = null != this.ParentRow && spanBands;

					while ( null != row )
					{
						row = row.GetSibling( SiblingRow.Next, parentSibling, false, IncludeRowTypes.SpecialRows );

						if ( null != row && ! row.HiddenResolved )
							return row;
					}
				}
			}

			if ( spanBands && spanParents )
			{
				// None of the siblings are visible. Walk up the parent row chain and
				// see if any of the parents are visible.
				//
				UltraGridRow parentRow = this.ParentRow;
				if ( null != parentRow && ! parentRow.band.HiddenResolved )
					return parentRow.GetNextVisibleRelative( spanBands, false, spanParents );
			}

			return null;
		}
		#endregion GetNextVisibleRelative

		#region IsAbsoluteFirstRow
		internal bool IsAbsoluteFirstRow()
		{
			if ( null != this.ParentRow || this.HasPrevSibling( false, true, IncludeRowTypes.SpecialRows ) )
				return false;

			return true;
		}
		#endregion IsAbsoluteFirstRow

		#region GetVisibleSiblingRow
		internal UltraGridRow GetVisibleSiblingRow( bool next, bool acrossSiblingBands, IncludeRowTypes includeRowTypes )
		{
			if ( this.ParentCollection == null)
				return null;

			UltraGridRow nextVisibleRow = next 
				? this.ParentCollection.GetNextVisibleRow( this, includeRowTypes )
				: this.ParentCollection.GetPrevVisibleRow( this, includeRowTypes );

			// if there were no more visible rows in parent collection
			// then iterate through siblings
			// 
			if ( null == nextVisibleRow && acrossSiblingBands &&
				 null != this.ParentRow && null != this.ParentRow.ChildBands && null != this.ParentChildBand )
			{
				// get next childband
				//
				UltraGridChildBand cb = this.ParentChildBand;

				while ( null == nextVisibleRow && null != cb )
				{
					cb = next 
						? cb.ParentRow.ChildBands.GetNextChildBand( cb, false )
						: cb.ParentRow.ChildBands.GetPreviousChildBand( cb, false );

					if ( null != cb && ! cb.Band.HiddenResolved )
					{
						nextVisibleRow = next 
							? cb.Rows.GetFirstVisibleRow( includeRowTypes ) 
							: cb.Rows.GetLastVisibleRow( includeRowTypes );
					}
				}
			}

			return nextVisibleRow;
		}
		#endregion GetVisibleSiblingRow

		#region GetNextVisibleRow

		/// <summary>
		/// Gets the next row in the UltraGridRows collection.
		/// </summary>
		/// <returns>The next row in the UltraGridRows collection.</returns>
		internal UltraGridRow GetNextVisibleRow()
		{
			return this.GetNextVisibleRow( false );
		}

		/// <summary>
		/// Gets the next row in the UltraGridRows collection.
		/// </summary>
		/// <param name="skipThisRowDescendants">If true then this row's descendants are not returned</param>
		/// <returns>The next row in the UltraGridRows collection.</returns>
		internal UltraGridRow GetNextVisibleRow(bool skipThisRowDescendants)
		{
			UltraGridRow nextVisibleRow = null;
			if ( ! skipThisRowDescendants && this.Expanded 
				&& ! this.HiddenResolved && null != this.ChildBands )
			{
				// Index 0 across the child bands is the first row directly below an expanded row.
				nextVisibleRow = this.ChildBands.GetItemAtScrollIndex( 0 );
			}

			// If we didn't find any descendants, try to get siblings.
			//
			if ( null == nextVisibleRow || nextVisibleRow.HiddenResolved )
			{
				nextVisibleRow = this.GetVisibleSiblingRow( true, true, IncludeRowTypes.SpecialRows );
			}

			// if there were no more visible rows in parent collection
			// then iterate through the siblings of the ancestors
			// 
			if ( null == nextVisibleRow || nextVisibleRow.HiddenResolved )
			{
				UltraGridRow parentRow = this.ParentRow;
				while ( null != parentRow && null == nextVisibleRow )
				{
					nextVisibleRow = parentRow.GetVisibleSiblingRow( 
						true, true, IncludeRowTypes.SpecialRows );

					if ( null == nextVisibleRow )
						parentRow = parentRow.ParentRow;
				}
			}			

			if ( null != nextVisibleRow && ! nextVisibleRow.HiddenResolved )
				return nextVisibleRow;

			return null;
		}
		#endregion GetNextVisibleRow

		#region GetVisibleDescendant
		private UltraGridRow GetVisibleDescendant( bool last, bool includeThisRow )
		{
			// First check to see if this row is hidden. If it is then return null.
			//
			if ( ! this.HiddenResolved )
			{
				// If this row is expanded then try to find a non-hidden descendant.
				//
				if ( this.Expanded )
				{
					UltraGridRow childRow = this.GetChild( 
						  last ? ChildRow.Last : ChildRow.First
						, null, Infragistics.Win.UltraWinGrid.IncludeRowTypes.SpecialRows );

					while ( null != childRow && childRow.HiddenResolved )
					{
						childRow = childRow.GetSibling( last ? SiblingRow.Previous : SiblingRow.Next, 
							true, false, IncludeRowTypes.SpecialRows );
					}

					// If we still have a child row then get its descendant and return the
					// resultant descendant.
					//
					if ( null != childRow && ! childRow.HiddenResolved )
					{
						childRow = childRow.GetVisibleDescendant( last, true );

						if ( null != childRow && ! childRow.HiddenResolved )
							return childRow;
					}
				}

				// If caller wants us to not go to the descendants and just return this
				// row, then return this row since it's not hidden.
				//
				if ( includeThisRow )
					return this;
			}

			return null;
		}
		#endregion GetVisibleDescendant

		#region GetPrevVisibleRow
		internal UltraGridRow GetPrevVisibleRow()
		{
			UltraGridRow prevRow = null;
			
			prevRow = GetSibling( SiblingRow.Previous, true, false, IncludeRowTypes.SpecialRows );
			while ( null != prevRow && prevRow.HiddenResolved )
				prevRow = prevRow.GetSibling( SiblingRow.Previous, true, false, IncludeRowTypes.SpecialRows );

			if ( null != prevRow && ! prevRow.HiddenResolved )
			{
				// The previous visible row is the deepest last visible descendant of the previous
				// sibling, not the sibling itself.
				return prevRow.GetVisibleDescendant( true, true );
			}

			// If we didn't find a visible sibling then look for the parent.
			// 
			prevRow = this.ParentRow;
			// A visible parent comes directly before its first child, so it is the previous row.
			if ( null != prevRow && ! prevRow.HiddenResolved )
				return prevRow;

			// Hidden parents are skipped. The search then moves to the parent's previous sibling
			// and its last visible descendant.
			while ( null != prevRow && prevRow.HiddenResolved )
				prevRow = prevRow.GetSibling( SiblingRow.Previous, true, false, IncludeRowTypes.SpecialRows );

			if ( null != prevRow && ! prevRow.HiddenResolved )
				return prevRow.GetVisibleDescendant( true, true );

			return null;
		}
		#endregion GetPrevVisibleRow

		#region IsAbsoluteLastRow
        internal bool IsAbsoluteLastRow(bool expandedOnly)
		{
            if ( this.HasNextSibling( false, true, IncludeRowTypes.SpecialRows ) 
                || this.HasSiblingInNextSiblingBand(true))
				return false;

            UltraGridRow parentRow = this.ParentRow;

            while (parentRow != null)
            {
                // Any later sibling of an ancestor comes after this row, so this row cannot be
                // last.
                if ( parentRow.HasNextSibling( true, true, IncludeRowTypes.SpecialRows ) )
				    return false;

				parentRow = parentRow.ParentRow;
			}

			if (!this.Band.HasChildBands() )
				return true;

            if (expandedOnly && !this.Expanded)
                return true;

            // With expanded children present, the last child row comes after this row.
            if (!this.HasChild(true, IncludeRowTypes.SpecialRows))
                return true;

			return false;
		}
		#endregion IsAbsoluteLastRow

		#region GetPrevVisibleRelative
		internal UltraGridRow GetPrevVisibleRelative( bool spanBands, bool skipThisRow
			, bool spanParents )
		{
			bool hidden = this.HiddenResolved;

			if ( hidden )
			{
				// If no parent collection or no visible rows then can't search
				// through siblings so return null.
				//
				if ( null == this.ParentCollection || this.ParentCollection.VisibleRowCount <= 0 )
					return null;
			}
			
			// If the caller doesn't want to skip this row and the row is not hidden
			// then return this row.
			//
			if ( ! skipThisRow && ! hidden )
				return this;

			if ( ! this.band.HiddenResolved )
			{
				// Go through siblings of this row until we find a non-hidden row.
				// Use spanBands flag to determine if we should go through all the rows
				// in all the child bands or just the child band that this row belongs to.
				//
				if ( null == this.ParentRow || ! this.ParentRow.HiddenResolved )
				{
					UltraGridRow row = this;
					bool parentSibling = null != this.ParentRow && spanBands;
					while( null != row )
					{
						row = row.GetSibling( SiblingRow.Previous, parentSibling, false, IncludeRowTypes.SpecialRows );

						if ( null != row && ! row.HiddenResolved )
							return row;
					}
				}
			}

			if ( spanBands && spanParents )
			{
				// None of the siblings are visible. Walk up the parent row chain and
				// see if any of the parents are visible.
				//
				UltraGridRow parentRow = this.ParentRow;
				if ( null != parentRow && ! parentRow.band.HiddenResolved )
					return parentRow.GetPrevVisibleRelative( spanBands, false, spanParents );
			}

			return null;
		}
		#endregion GetPrevVisibleRelative[3]	

		#region GetResolvedCellActivation

		internal virtual Activation GetResolvedCellActivation( UltraGridColumn column )
		{
            // Under DisableFilteredOutRows, a filtered-out row disables every cell, whatever the
            // column says.
            if (this.IsFilteredOut && RowFilterAction.DisableFilteredOutRows
                == BandInternal.RowFilterActionResolved)
                return Activation.Disabled;

			Activation activation =	column.ActivationResolved;

			// The more restrictive of the row and column activations wins.
			return GridUtils.MaxActivation( this.ActivationResolvedInternal, activation );
		}

		internal override Activation ActivationResolvedInternal
		{
			get
			{
				return this.Activation;
			}
		}

		/// <summary>
		/// Returns the resolved activation value for the column in this row. If communicating with the <see cref="UltraGrid"/> control, first the grid's GetCellActivationResolved method gets called allowing the <see cref="UltraGrid"/> to figure out the resolved value. If that for some reasons doesn't happen, the value is inferred from the column's and row's activation settings.
		/// </summary>
		/// <param name="column">Column to get the cell activation for.</param>
		/// <returns>Resolved activation value for the cell.</returns>
		public Activation GetCellActivationResolved( UltraGridColumn column )
		{
			UltraGridBase gridBase = this.GetGrid( );
			if ( null != gridBase )
			{
				// The grid gets the first chance to decide. A null result falls back to the cell
				// or to row and column resolution.
				Activation? val = gridBase.GetCellActivationResolved( this, 
					column );

				if ( null != val )
					return val.Value;
			}

			UltraGridCell cell = this.GetCellIfAllocated( column );
			if ( null == cell )
				return this.GetResolvedCellActivation( column );
			else
				return cell.ActivationResolvedInternal;
		}
		#endregion // GetResolvedCellActivation

		#region GetScrollTip

		internal string GetScrollTip(ref int lineCount, bool forRowConnectorTooltip)
		{
			string tip = null;

			UltraGridRow row = this.ParentRow;

			if (row != null)
				tip = row.GetScrollTip( ref lineCount, forRowConnectorTooltip );

			if (TipStyle.Hide == this.Band.TipStyleScrollResolved( forRowConnectorTooltip ))
				return tip;

			UltraGridColumn column = this.Band.ScrollTipCol;

			if (column == null)
				return tip;

			string spaces = string.Empty;

			// Four spaces per ancestor line. Example: lineCount 2 gives eight spaces.
			for ( int i = 0; i < lineCount; i++ )
				spaces += "    ";

			string tipText = this.RowScrollTip;

			if (tipText != null)
				spaces += this.RowScrollTip;

			if (tip == null)
				tip = string.Empty;

			// A line break goes in only between an ancestor's tip and this row's line.
			if (row != null && tip.Length > 0)
				tip += "\r\n";

			tip += spaces;

			lineCount++;

			return tip;
		}
		#endregion GetScrollTip

		#region SetFocusAndActivate[2,3,4]
		internal override bool SetFocusAndActivate()
        {
            return this.SetFocusAndActivate(true, false, false);
        }

        internal override bool SetFocusAndActivate(bool byMouse)
        {
            return this.SetFocusAndActivate(byMouse, false, false);
        }

        internal override bool SetFocusAndActivate(bool byMouse, bool enterEditMode)
        {
            return this.SetFocusAndActivate(byMouse, enterEditMode, false);
        }

        internal override bool SetFocusAndActivate(bool byMouse, bool enterEditMode, bool byTabKey)
        {
            // The mouse, edit mode and tab flags do not change the result: every overload comes
            // down to Activate.
            if ( this.Activate() )
                return true;

            return false;
        }
		#endregion SetFocusAndActivate[2,3,4]
	}
}
