/*
 * Splits an UltraGrid's print layout into a two-dimensional set of logical pages and prints them
 * through a PrintDocument. BeginPrint checks the cached settings and runs the pagination.
 * Pagination resets the per-page layout info, picks a scale factor, records horizontal page
 * origins (page columns, counted in logicalPageDimensions.Width), then records the first row and
 * scroll offset of each vertical page (counted in Height). PrintPage positions the print layout's
 * scroll regions for CurrentPrintingPage and prints it, and NextPageHelper steps across the page
 * columns before moving down. Card view bands take a separate path that measures a temporary card
 * area and blanks out partially cut elements.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Infragistics.Win.Printing;
using Infragistics.Shared;
using Infragistics.Win.Layout;
using Infragistics.Win;
using System.Globalization;

using Infragistics.Win.AppStyling;

using System.Collections.Generic;


namespace Infragistics.Win.UltraWinGrid
{
    
    #region PrintManager

    /// <summary>
    /// All measurements go through grid.PrintLayout. The pagination fields below are rebuilt by
    /// CalculatePageDimensions and then read page by page during PrintPage, so they must not be
    /// changed between those two phases.
    /// </summary>
    internal class PrintManager
    {
        #region Private Vars

        /// <summary>
        /// Width is the number of page columns and Height is the number of vertical logical pages
        /// added so far. Their product is TotalNumberOfPages, so 3 columns by 4 rows gives 12
        /// physical pages, numbered across each row first.
        /// </summary>
        private System.Drawing.Size logicalPageDimensions = System.Drawing.Size.Empty;


        private UltraGrid grid = null;
        private PrintDocument printDocument = null;
        private Page currentPrintingPage = null;
        private bool hasCalculatedPageDimensions = false;
        /// <summary>
        /// Fixed capacity shared by pageHOrigin and logicalPageList. Both arrays are written by
        /// index, with no growth, so pagination can record at most this many page columns and this
        /// many vertical pages.
        /// </summary>
        private static int PAGE_WIDTHS_ARRAY_MAX = 10000;


        /// <summary>
        /// pageHOrigin[x] is the horizontal scroll position, in layout units, at which page column
        /// x begins. PrintPage hands it to the column scroll region, or uses it to offset the card
        /// elements.
        /// </summary>
        private long[] pageHOrigin = new long[PAGE_WIDTHS_ARRAY_MAX];
        /// <summary>
        /// logicalPageList[y] holds the first row, layout info and vertical scroll offset of
        /// vertical page y. It is filled in order by AddLogicalPrintPage, and entries past Height
        /// are stale or null.
        /// </summary>
        private LogicalPageInfo[] logicalPageList = new LogicalPageInfo[PAGE_WIDTHS_ARRAY_MAX];
        /// <summary>
        /// Working layout info for the page being built. ResetLayoutInfoHolder swaps in a fresh
        /// copy of defaultLayoutInfo before each page, so changes made in an
        /// InitializeLogicalPrintPage handler stay with that one page.
        /// </summary>
        private LogicalPageLayoutInfo logicalPageLayoutInfoHolder = null;

        /// <summary>
        /// Cached printable size in paper units, after margins and the layout border are removed.
        /// It is valid only while physicalPaperSizeDirtyFlag is false.
        /// </summary>
        private System.Drawing.Size physicalPageMarginBoundsSize = System.Drawing.Size.Empty;

        // Printers that are known not to clip text properly.
        private string[] printerClipError = new string[] { "HP LaserJet 4Si", "HP LaserJet 6L", "Hewlett Packard LaserJet 6L", "HP LaserJet 6L (PCL)", "HP DeskJet 870cxi" };

        /// <summary>
        /// While true, the next read of PhysicalPageMarginBoundsSize recomputes the size from the
        /// document's page settings and then clears this flag.
        /// </summary>
        private bool physicalPaperSizeDirtyFlag = true;

        /* Keeps track of whether printing was started by the Print method or from the preview
            dialog. If it is called from the Print method we need to verify whether the settings
            have changed from the settings we have already cached.  */

        private bool calledFromPrint;
        private LogicalPageLayoutInfo defaultLayoutInfo;
        
        
        /// <summary>
        /// Ratio between layout units and paper units. It is 1 unless FitWidthToPages forces
        /// shrinking, and PrintPage applies it through Graphics.PageScale.
        /// </summary>
        private double scaleFactor;
        /// <summary>
        /// Snapshot of the page settings from the last SaveToCache. HaveCacheValuesChanged compares
        /// it with the live document to decide whether pagination must be redone.
        /// </summary>
        private PrintDocument cachedPrintDocument;
        private LogicalPageLayoutInfo cachedLogicalPageLayoutInfo;
        /// <summary>
        /// Decided once per Print call by ShouldClipText. PrintPage passes it to the layout
        /// element's Print, and it is reset to false after the last page.
        /// </summary>
        private bool textNeedsClipping; 
        private PrintPreviewSettings printPreviewSettings;

        /// <summary>
        /// Created lazily by PrinterMetricsGraphics and disposed in EndPrint, so each print run
        /// starts with a fresh measurement context.
        /// </summary>
        private Graphics printerMetricsGraphics;
        #endregion

        #region Constructor

        internal PrintManager(UltraGrid grid)
        {
            this.grid = grid;
        }

		#endregion // Constructor

		#region Public Methods

		/// <summary>
		/// The getter lazily creates a document whose page range is 1 to 1. The setter turns a zero
		/// FromPage or ToPage into 1 and marks the paper size dirty, because the new document may
		/// use different page settings.
		/// </summary>
		internal PrintDocument PrintDocument
        {
            get
            {
                // init if necessary
                if ( this.printDocument == null )
                {
                    this.printDocument = new System.Drawing.Printing.PrintDocument();
                    this.printDocument.PrinterSettings.FromPage = 1;
                    this.printDocument.PrinterSettings.ToPage = 1;
                    this.printDocument.PrinterSettings.MinimumPage = 1;
                }
                return this.printDocument;
            }
            set
            {
                if ( this.printDocument != value )
                {
                    this.printDocument = value;
                }

                // make sure the page range is valid
                if (this.printDocument.PrinterSettings.FromPage == 0)
                {
                    this.printDocument.PrinterSettings.FromPage = 1;
                    this.printDocument.PrinterSettings.MinimumPage = 1;
                }
                if (this.printDocument.PrinterSettings.ToPage == 0)
                {
                    this.printDocument.PrinterSettings.ToPage = 1;
                }

                // Forces PhysicalPageMarginBoundsSize to re-read the paper size and margins from
                // whichever document is now assigned.
                this.physicalPaperSizeDirtyFlag = true;
            }
        }
      
        /* Need to know if the print method calls us, or if the user caused us, clicking on the 
            Print button on the print preview dialog.   */
        internal bool CalledFromPrint
        {
            // Write-only. Only BeginPrint reads the field, to decide whether to fire BeforePrint
            // and check the cache.
            set
            {
                if (this.calledFromPrint != value)
                {
                   this.calledFromPrint = value;
                }
            }
        }
       
        /// <summary>
        /// x is the page column and y the vertical page index, both zero-based. The page is created
        /// at (0,0) on first access and moved by SetStartPage and NextPageHelper.
        /// </summary>
        internal Page CurrentPrintingPage
        {
            get
            {
                /* initialize the currentPrintingPage. */
                if (currentPrintingPage == null)
                {
                    currentPrintingPage = new Page(0, 0);
                }
                return currentPrintingPage;
            }
        }

        /// <summary>
        /// Plain array read with no range check. An index at or beyond logicalPageDimensions.Height
        /// returns whatever an earlier pagination left there, or null.
        /// </summary>
        internal LogicalPageInfo GetLogicalPageInfo(int logicalPage)
        {
            return this.logicalPageList[logicalPage];
        }

        private void SetPageHOrigin(int page, long origin)
        {
            this.pageHOrigin[page] = origin;
        }

        private long GetPageHOrigin(int page)
        {
            return this.pageHOrigin[page];
        }

		#endregion // Public Methods

		#region Private Methods

		/// <summary>
		/// Given a visible row, determines if the provided scrollOffset will result in the bottom
		/// of the first print page to be cut out. If this is the case the offset needs to be 
		/// adjusted so that the cells, not the row, are all on the current page. This method 
		/// will return the necessary amount the scroll offset should be adjusted.
		/// </summary>
		/// <param name="vr"></param>
		/// <param name="scrollOffset"></param>
		/// <returns></returns>
		private int AdjustScrollOffsetForWholeCells(VisibleRow vr, int scrollOffset)
		{
			// The GridBagLayoutItemDimensions.Bounds are normalized
			// so we need to get our cache with a zero origin.
			//
			UltraGridRow row = vr.Row;
			// How it works: the row's layout items are measured at the row's normalized size, and
			// the item with the smallest Top that straddles the page cut is found. The distance
			// from that item's top to the cut is returned, so the caller can move the cut up to
			// the item's edge.
			UltraGridLayout printLayout = this.grid.PrintLayout;
            ColScrollRegion visCSR = printLayout != null ? printLayout.ActiveColScrollRegion : null;
			GridBagLayoutManager manager = row != null ? row.LayoutManager as GridBagLayoutManager : null;

			// Gives no adjustment unless a row layout manager is actually in use for this row.
			// Plain rows are cut at the pixel boundary.
			if (visCSR == null || row == null || printLayout == null 
				// If the row layout will not be used for this row, we
				// should not use the row layout.
				|| manager == null
                || row.UseRowLayoutResolved == false)
				return 0;

			Rectangle rowExtents = vr.GetDimensions(visCSR, VisibleRowDimensions.OutsideRow, DimOriginBase.Normalized);

			LayoutContainerCalcSize calcSize = row.Band.GetCachedLayoutContainerCalcSize();
			calcSize.Initialize(rowExtents.Size);
			GridBagLayoutItemDimensionsCollection itemDimensions = manager.GetLayoutItemDimensions(calcSize, null);
			// scrollOffset arrives as (row top - region extent), which is zero or negative for a
			// row that overflows. Negating it gives the cut position measured from the row's own
			// top. For example, extent 1000 and row top 900 give scrollOffset -100, so top is 100.
			int top = -scrollOffset;
			
			GridBagLayoutItemDimensions clipRow = null;

			foreach (ILayoutItem item in manager.LayoutItems)
			{
				GridBagLayoutItemDimensions dimension = itemDimensions.Exists(item) ? itemDimensions[item] : null;

				if (dimension != null)
				{
					Rectangle bounds = dimension.Bounds;

					// Only items that the cut passes through are candidates. When several overlap
					// the cut, the one that starts highest is kept so that no cell above the cut
					// is split.
					if (bounds.Top < top && bounds.Bottom > top)
					{
						if (clipRow != null && bounds.Top >= clipRow.Bounds.Top)
							continue;
						else
							clipRow = dimension;
					}
				}
			}

			if (clipRow != null)
			{
				// Continuing the example, a cell spanning 60 to 140 straddles the cut at 100, so
				// 40 is returned. Math.Max keeps the result from being negative.
				return Math.Max(0, top - clipRow.Bounds.Top);
			}
			else
				return 0;
		}

		#region ClipRowBehaviorResolved

		/// <summary>
		/// Reads the working layout info, so it reflects changes made for the page currently being
		/// built. Default resolves to PixelBased.
		/// </summary>
		internal ClipRowBehavior ClipRowBehaviorResolved
		{
			get
			{
				LogicalPageLayoutInfo logicalPageLayoutInfoHolder = this.LogicalPageLayoutInfoHolder;

				ClipRowBehavior clipRowBehavior = ( logicalPageLayoutInfoHolder != null )
					? logicalPageLayoutInfoHolder.ClipRowBehavior
					: ClipRowBehavior.Default;

				if ( clipRowBehavior == ClipRowBehavior.Default )
					clipRowBehavior = ClipRowBehavior.PixelBased;

				return clipRowBehavior;
			}
		}

		#endregion ClipRowBehaviorResolved

        /// <summary>
        /// Builds the vertical page list. Each pass sizes RowScrollRegions[0] to one page,
        /// regenerates its rows from firstRow and scrolloffset, and scans for the first row that
        /// forces a break. That break adds a page and the loop continues. The loop stops when
        /// AddLogicalPrintPage returns false (cancelled, or past ToPage) or when every remaining
        /// row fits, because then the scan finishes with b false.
        /// </summary>
        private void CalculateFirstRows()
        {
            // If we are printing a grid that has card layout then we should use the
            // card implementation.
            if (this.IsPrintingCards == true)
            {
                this.CalculateFirstCards();	
                return;
            }

			// VisibleRowCount is cheaper so call it first.
			//
            if (this.grid.PrintLayout.Rows.VisibleRowCount <= 0)
            {
                // An empty grid still gets one page, because BeginPrint cancels printing when
                // logicalPageList[0] is null.
                this.AddLogicalPrintPage(null);
                return;
            }
            UltraGridRow firstRow = this.grid.PrintLayout.Rows.GetFirstVisibleRow();
        
			
            RowScrollRegion rsr = grid.PrintLayout.RowScrollRegions[0];
    
            bool b = true;            
            
            // A false result means the InitializeLogicalPrintPage handler cancelled the first
            // page, or the page range ends at page 1. In both cases there is no need to measure
            // further.
            b = AddLogicalPrintPage(firstRow);
          
            if (!b)
            {
                return;                         
            }
           
            int scrolloffset = 0;

            // Resolve the clip behavior outside of the do-loop
            ClipRowBehavior clipBehavior = this.ClipRowBehaviorResolved;

            do
            {
                double pageFooterHeight;
                double pageHeaderHeight;

                // If the user did not specify a header or footer height, it is -1, in which
                // case it is not taken into account here.
                //
                if (logicalPageLayoutInfoHolder.PageFooterHeight == -1)
                {
                    pageFooterHeight = 0;
                }
                else
                {
                    pageFooterHeight = logicalPageLayoutInfoHolder.PageFooterHeight;
                }

                if (logicalPageLayoutInfoHolder.PageHeaderHeight == -1)
                {                    
                    pageHeaderHeight = 0;
                }
                else
                {
                    pageHeaderHeight = logicalPageLayoutInfoHolder.PageHeaderHeight;
                }

                // We need to adjust for the borders of the header and footer.
                //
                pageHeaderHeight += 2*grid.PrintLayout.GetBorderThickness(logicalPageLayoutInfoHolder.PageHeaderBorderStyle);
                pageFooterHeight += 2*grid.PrintLayout.GetBorderThickness(logicalPageLayoutInfoHolder.PageFooterBorderStyle);

                // The usable height is derived in layout units. The border that
                // PhysicalPageMarginBoundsSize removed is added back before dividing by the scale,
                // and subtracted again afterwards. For example, a height of 1000, border 1 and
                // scale 0.5 give 2004; minus a header of 30 and a footer of 20 gives 1954; minus 2
                // gives 1952.
                double o = this.PhysicalPageMarginBoundsSize.Height;
                UltraGridLayout layout = grid.PrintLayout;
                o += layout.GetBorderThickness(layout.BorderStyle) * 2;

                o /= this.scaleFactor;

                o -= (pageFooterHeight + pageHeaderHeight);
                o -= layout.GetBorderThickness(layout.BorderStyle) * 2;
                
                // The region starts below the page header, so row positions are measured from the
                // top of the data area.
                rsr.Origin = (int)pageHeaderHeight;
                rsr.Height = (int)o;
                rsr.SetFirstRow(firstRow);

                // A nonzero value carries on a row that was cut at the bottom of the previous
                // page. The value is zero when the page starts at a row boundary.
                rsr.scrollOffset = scrolloffset; 

                // Visible rows must be rebuilt after the origin, height, first row and offset
                // change, otherwise the scan below would read rows laid out for the previous page.
                rsr.SetDestroyVisibleRows();
                rsr.RegenerateVisibleRows();

                // Capture the visible rows in a local variable and use that from
                // now on.
                //
                VisibleRowsCollection visibleRows = rsr.VisibleRows;

				// An empty regeneration ends pagination with one extra empty page.
				if (visibleRows.Count == 0)
				{
					AddLogicalPrintPage(null);
					return;
				}

                int rowsPrinted = 0;

                // The first visible row is shown on the page, so its top is
                // used as the reference.
                //
                int top = visibleRows[0].Top;

                for(int i = 0; i < visibleRows.Count; ++i )
                {
                    rowsPrinted++;

                    VisibleRow vr = visibleRows[i];

                    // firstRow follows the scan, so when a break is found it already names the row
                    // that must start the next page.
                    firstRow = (UltraGridRow)vr.Row;

                    int topOfRowFromOriginOfScrollRegion = vr.Top;
					int rowHeight = vr.GetTotalHeight( );
                    int scrollRegionExtent = rsr.Extent;

                    // If the first row doesn't fit, there's no reason to add a page and
                    // then another page for the first row on the 2nd page.
                    //
                    if (topOfRowFromOriginOfScrollRegion > scrollRegionExtent && 0 == i)
                    {
                        // Let the user know that the headers are too tall
                        //
						ErrorEventArgs e1 = new ErrorEventArgs( ErrorType.Printing, Infragistics.Shared.SR.GetString( "HeadersAreTooTallToPrint_Text" ) );
                        
                        // The error event is raised when even the first row starts below the page
                        // extent, which means the headers leave no room for data. Unless the
                        // handler cancels, a message box is shown. Pagination stops either way,
                        // keeping only the pages added so far.
                        grid.FireEvent( GridEventIds.Error, e1 );

                        if (!e1.Cancel)
                        {
							// Use the topmost owner for the MessageBox.
							//
							Form printingLayoutForm = this.grid.PrintLayout.Form;

							MessageBoxButtons messageBoxButton = MessageBoxButtons.OK;
                            DialogResult result = UltraMessageBox.UltraMessageBoxManager.Show(printingLayoutForm, e1.ErrorText,
                                Infragistics.Shared.SR.GetString("PrintingError_Dialog_Title"), messageBoxButton,
                                MessageBoxIcon.Error);
                        }
                        return;
                    }

					// A forced break applies only to a later row on the page that starts below the
					// page's first row. The space the page leaves unused is stored on the page
					// just finished; for example, an extent of 900 with the row at 700 records
					// 200.
					if ( rowsPrinted > 1 && firstRow.StartsNewPrintedPage == true && vr.Top != top ) 
					{
						scrolloffset = 0;
						rsr.SetFirstRow( firstRow );
						rsr.scrollOffset = scrolloffset;
						rsr.RegenerateVisibleRows( );    

						// We need to record the unused data height before we add the 
						// new page
						//
						this.logicalPageList[this.logicalPageDimensions.Height - 1].UnusedDataHeight = scrollRegionExtent - topOfRowFromOriginOfScrollRegion;

						b = AddLogicalPrintPage( firstRow, scrolloffset );
						break;
					}

                    // When the row runs past the bottom: if it is the only row so far, the same
                    // row continues on the next page with offset (top - extent), for example 40 -
                    // 1000 = -960. Otherwise the next page starts cleanly at this row with offset
                    // 0. A row that fits sets b to false, which ends the loop if the scan runs out
                    // without a break.
                    if (topOfRowFromOriginOfScrollRegion + rowHeight > scrollRegionExtent)
                    {
                        if (1 == rowsPrinted)
                        {
                            scrolloffset = topOfRowFromOriginOfScrollRegion - scrollRegionExtent;

                            if (ClipRowBehavior.CellBased == clipBehavior)
                            {
                                int additionalOffset = this.AdjustScrollOffsetForWholeCells(vr, scrolloffset);

                                // A cell-based adjustment as large as the page height is ignored,
                                // and the pixel-based offset is kept.
                                if (additionalOffset < scrollRegionExtent)
                                    scrolloffset += additionalOffset;
                            }
                        }
                        else
                            scrolloffset = 0;

                        rsr.SetFirstRow(firstRow);
						rsr.scrollOffset = scrolloffset;
						rsr.RegenerateVisibleRows( );    

                        b = AddLogicalPrintPage(firstRow, scrolloffset);
                        break;
                    }
                    else
                        b = false;
                }
            }while (b);        
        }

        /// <summary>
        /// In the non-card path, GetBandsOverallWidth is called only for its side effect of filling
        /// pageHOrigin and logicalPageDimensions.Width. Its return value is ignored.
        /// </summary>
        private void CalculateHorizontalOrigins()
        {
            // Card views calculate the horizontal origins of the logical pages differently.
            if (this.IsPrintingCards == false)
            {
              	GetBandsOverallWidth(true);
            }
            else
            {
                this.CalculateCardViewHorizontalOrigins();
            }
        }

        /// <summary>
        /// With FitWidthToPages at zero or below, the scale stays 1. Otherwise the first guess is
        /// (page width × pages) / BandsOverallExtent, for example 700 × 1 / 1000 = 0.7. The guess
        /// is then lowered in steps of 0.001 until the scaled band width returned by
        /// GetBandsOverallWidth fits. Each of those calls also resets logicalPageDimensions.
        /// </summary>
        private void SetScaleFactor()
        {
            // The dirty flag makes the next PhysicalPageMarginBoundsSize read recompute the size
            // from the current document.
            physicalPaperSizeDirtyFlag = true;
            int fitPages = logicalPageLayoutInfoHolder.FitWidthToPages;
            scaleFactor = 1;
            if (fitPages > 0)
            {
                double pageExtent = grid.PrintLayout.BandsOverallExtent;
                Size physicalSize = PhysicalPageMarginBoundsSize;
                double physicalPageWidth = physicalSize.Width * fitPages;
                
                if (GetBandsOverallWidth(false) > physicalPageWidth)
                {
                    scaleFactor = physicalPageWidth / pageExtent;

                    // the grid rounds down the width to int, so it will never fit
                    // exactly to the page, even if we scale, so we have to iterate
                    // until we fit.
                    pageExtent = GetBandsOverallWidth(false);
                    while (pageExtent > physicalPageWidth)
                    {
                        scaleFactor -= .001;
                        pageExtent = GetBandsOverallWidth(false);
                    }
                }
            }
        }

        // includes default layout info
        internal LogicalPageLayoutInfo DefaultLayoutInfo
        {
            // Template copied into the working holder for every page, and the object handed to
            // BeforePrint handlers. SaveToCache snapshots it.
            get
            {
                if (this.defaultLayoutInfo == null)
                {
                    this.defaultLayoutInfo = new LogicalPageLayoutInfo(grid);
                }
                return this.defaultLayoutInfo;
            }
        }

        /// <summary>
        /// Created on first access. ShowPrintPreviewDialog reads the dialog position, size, caption
        /// and icon from it, with -1 or null meaning not set.
        /// </summary>
        internal PrintPreviewSettings PrintPreviewSettings
        {
            get
            {
                if (this.printPreviewSettings == null)
                {
                    this.printPreviewSettings = new PrintPreviewSettings();
                }
                return this.printPreviewSettings;
            }
        }

        /// <summary>
        /// The order of steps matters. The holder is reset first so that header and footer heights
        /// start from the defaults. The scale must be known before horizontal origins are measured.
        /// Horizontal origins must come before the rows, because GetBandsOverallWidth resets Width
        /// and Height, and AddLogicalPrintPage's range check multiplies by Width.
        /// </summary>
        private void CalculatePageDimensions()
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            ResetLayoutInfoHolder();
            SetScaleFactor();            
            CalculateHorizontalOrigins();            
            CalculateFirstRows();
                                    
            hasCalculatedPageDimensions = true;
            
            Cursor.Current = oldCursor;
        }

        private bool HasCalculatedPageDimensions
        {
            get
            {
                return this.hasCalculatedPageDimensions;
            }
        }

        internal LogicalPageLayoutInfo LogicalPageLayoutInfoHolder
        {
            get
            {
                if (this.logicalPageLayoutInfoHolder == null)
                {
                    this.logicalPageLayoutInfoHolder = new LogicalPageLayoutInfo(grid);
                }
                return this.logicalPageLayoutInfoHolder;
            }
        }

        /// <summary>
        /// Every page column on the same vertical page shares one LogicalPageInfo, so only y is
        /// used.
        /// </summary>
        internal LogicalPageInfo CurrentPrintingLogicalPageInfo
        {
            get
            {
                return GetLogicalPageInfo(this.currentPrintingPage.y);
            }
        }

        /// <summary>
        /// Without a default, the one holder is reset in place. With a default, the holder is
        /// replaced by a fresh copy, so edits made to one page's info never leak into the default
        /// or into later pages.
        /// </summary>
        private void ResetLayoutInfoHolder()
        {
            if (this.defaultLayoutInfo == null)
            {
                // default isn't set, so reset the holder
                LogicalPageLayoutInfoHolder.Reset();
            }
            else
            {
                // don't use the exact default instance. Copy it in case
                // any of the props are changed during a particular
                // physical page
                if (this.LogicalPageLayoutInfoHolder != null)
                    this.logicalPageLayoutInfoHolder = this.defaultLayoutInfo.Copy();
            }
        }

        /// <summary>
        /// Starts the page at the top of the row, with no vertical scroll offset.
        /// </summary>
        private bool AddLogicalPrintPage(UltraGridRow row)
        {
            return AddLogicalPrintPage(row, 0);
        }

        /// <summary>
        /// The event reports the 1-based number of the vertical page being added (Height + 1).
        /// Handlers edit the fresh holder copy, which is then measured and stored with the page.
        /// The return value says whether more pages are wanted. With Width 2 and ToPage 5, the
        /// second page gives 4 ≤ 5 (continue) and the third gives 6 &gt; 5 (stop).
        /// </summary>
        private bool AddLogicalPrintPage(UltraGridRow row, int scrollOffset)
        {
            this.ResetLayoutInfoHolder();

            CancelableLogicalPrintPageEventArgs e = new CancelableLogicalPrintPageEventArgs( this.printDocument,	
                this.logicalPageLayoutInfoHolder, this.logicalPageDimensions.Height + 1 );

            this.grid.FireEvent( GridEventIds.InitializeLogicalPrintPage, e );
 
			// If the event was cancelled then don't add the page.
			// 
			if ( e.Cancel )
			{ 
				return false;
			}
			else
			{
				CalculateHeaderFooterHeights( );
			}

            this.logicalPageList[this.logicalPageDimensions.Height] = new LogicalPageInfo(row, this.logicalPageLayoutInfoHolder, scrollOffset);
            this.logicalPageDimensions.Height++;


            if (this.PrintDocument.PrinterSettings.PrintRange == PrintRange.AllPages)
                return true;

            return ((this.logicalPageDimensions.Height * this.logicalPageDimensions.Width) <= this.printDocument.PrinterSettings.ToPage);
        }

        /// <summary>
        /// Heights are computed only when they are still -1 (automatic) and the text is non-empty,
        /// so values set explicitly by a handler are kept. The text is split on tabs into left,
        /// center and right sections. An empty or missing section is measured with a fixed sample
        /// string, so the height still follows the font.
        /// </summary>
        private void CalculateHeaderFooterHeights()
        {	
            // The footer or header height is set to cover the max height of its
            // left, center and right parts.

            if (logicalPageLayoutInfoHolder.PageFooterHeight == -1)
            {
                if (logicalPageLayoutInfoHolder.PageFooter != null && logicalPageLayoutInfoHolder.PageFooter.Length != 0)
                {
                    // Only use the footer appearance if it was modified
                    //
                    AppearanceData footerRowAppearanceData = new AppearanceData();
                    // All render properties are requested, so the font used for measuring matches
                    // the font used when the header or footer is drawn.
                    AppearancePropFlags flags = AppearancePropFlags.AllRender;
                    this.ResolveSpecifiedAppearance(ref footerRowAppearanceData, ref flags, this.logicalPageLayoutInfoHolder.HasPageFooterAppearanceBeenModified ? this.logicalPageLayoutInfoHolder.PageFooterAppearance : null, StyleUtils.Role.PageFooter);

                    // we'll take the max of the 3 sides (left, center, right).  measure the
                    // appropriate string height for each side of the footer.
                    string[] footers = (logicalPageLayoutInfoHolder.PageFooter != null ? logicalPageLayoutInfoHolder.PageFooter : "").Split('\t');
                    
                    Size leftFooterText = grid.PrintLayout.CalculateFontSize ( ref footerRowAppearanceData, footers.Length >= 1 && footers[0].Length > 0 ? footers[0] : "lWg");
                    Size centerFooterText = grid.PrintLayout.CalculateFontSize ( ref footerRowAppearanceData, footers.Length >= 2 && footers[1].Length > 0 ? footers[1] : "lWg");
                    Size rightFooterText = grid.PrintLayout.CalculateFontSize ( ref footerRowAppearanceData, footers.Length >= 3 && footers[2].Length > 0 ? footers[2] : "lWg");

                    // The tallest section wins and 4 units are added. For example, sections
                    // measuring 14, 16 and 14 give a footer height of 20.
                    logicalPageLayoutInfoHolder.PageFooterHeight = Math.Max( leftFooterText.Height, Math.Max(centerFooterText.Height, rightFooterText.Height));

                    // Add a small buffer
                    logicalPageLayoutInfoHolder.PageFooterHeight += 4;
                }
            }

            if (logicalPageLayoutInfoHolder.PageHeaderHeight == -1)
            {
                if (logicalPageLayoutInfoHolder.PageHeader != null && logicalPageLayoutInfoHolder.PageHeader.Length != 0)
                {                    
                    // Only use the header appearance if it was modified
                    //
                    AppearanceData headerRowAppearanceData = new AppearanceData();
                    AppearancePropFlags flags = AppearancePropFlags.AllRender;
                    this.ResolveSpecifiedAppearance(ref headerRowAppearanceData, ref flags, this.logicalPageLayoutInfoHolder.HasPageHeaderAppearanceBeenModified ? this.logicalPageLayoutInfoHolder.PageHeaderAppearance : null, StyleUtils.Role.PageHeader);

                    // we'll take the max of the 3 sides (left, center, right).  measure the
                    // appropriate string height for each side of the header.
                    string[] headers = (logicalPageLayoutInfoHolder.PageHeader != null ? logicalPageLayoutInfoHolder.PageHeader : "").Split('\t');

                    Size leftHeaderText = grid.PrintLayout.CalculateFontSize ( ref headerRowAppearanceData, headers.Length >= 1 && headers[0].Length > 0 ? headers[0] : "lWg");
                    Size centerHeaderText = grid.PrintLayout.CalculateFontSize ( ref headerRowAppearanceData, headers.Length >= 2 && headers[1].Length > 0 ? headers[1] : "lWg");
                    Size rightHeaderText = grid.PrintLayout.CalculateFontSize ( ref headerRowAppearanceData, headers.Length >= 3 && headers[2].Length > 0 ? headers[2] : "lWg");
                    
                    logicalPageLayoutInfoHolder.PageHeaderHeight = Math.Max( leftHeaderText.Height, Math.Max(centerHeaderText.Height, rightHeaderText.Height));
                    // Add a small buffer
                    logicalPageLayoutInfoHolder.PageHeaderHeight += 4;
                }
            }
        }

        /// <summary>
        /// Resolves using the layout info of the page being printed, so header appearances
        /// customized per page in InitializeLogicalPrintPage show up on that page.
        /// </summary>
        internal void InternalResolveHeaderAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            this.ResolveSpecifiedAppearance(ref appData, ref requestedProps, this.CurrentPrintingLogicalPageInfo.LogicalPageLayoutInfo.HasPageHeaderAppearanceBeenModified ? this.CurrentPrintingLogicalPageInfo.LogicalPageLayoutInfo.PageHeaderAppearance : null, StyleUtils.Role.PageHeader);
        }

        internal void InternalResolveFooterAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            this.ResolveSpecifiedAppearance(ref appData, ref requestedProps, this.CurrentPrintingLogicalPageInfo.LogicalPageLayoutInfo.HasPageFooterAppearanceBeenModified ? this.CurrentPrintingLogicalPageInfo.LogicalPageLayoutInfo.PageFooterAppearance : null, StyleUtils.Role.PageFooter);
        }

        /// <summary>
        /// Resolution order: styles that take precedence, then the explicit appearance (passed only
        /// when it has been modified), then the remaining styles, then the print layout. The role's
        /// resolution order decides which of the style steps run.
        /// </summary>
        internal void ResolveSpecifiedAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps, Appearance app, StyleUtils.Role role)
        {
            ResolveAppearanceContext context = new ResolveAppearanceContext(typeof(UltraGridLayout), requestedProps);
            context.Role = StyleUtils.GetRole(grid.PrintLayout, role, out context.ResolutionOrder);

            if (context.ResolutionOrder.UseStyleBefore)
                StyleUtils.ResolveAppearance(RoleState.Normal, ref appData, ref context);

            if (app != null && context.ResolutionOrder.UseControlInfo)
                app.MergeData(ref appData, ref context.UnresolvedProps);

            if ( context.ResolutionOrder.UseStyleAfter )
                StyleUtils.ResolveAppearance(RoleState.Normal, ref appData, ref context);

            // if there are still some props left then we must have been unable to find
            // them on the PrintLayout and its styleset
            if (context.UnresolvedProps == AppearancePropFlags.None)
                return;

            // set the previously unresolved render props aside
            AppearancePropFlags savedUnresolvedFlags = context.UnresolvedProps &
                                                       AppearancePropFlags.AllRender;
            context.UnresolvedProps &= ~savedUnresolvedFlags;

            grid.PrintLayout.ResolveAppearance(ref appData, ref context);

            // add the previously unresolved render props
            context.UnresolvedProps |= savedUnresolvedFlags;

        }



		// Creates a new instance of PrintPreviewDialog and shows it.
		// 
        internal void ShowPrintPreviewDialog() 
		{
			// Make sure the page size gets recalculated.
			// 
			this.physicalPaperSizeDirtyFlag = true;

			// A new dialog is created and disposed on every call. It defaults to 400 by 500. Any
			// position or size value that is not -1 overrides that default, and setting either
			// position switches StartPosition to Manual so that the values take effect.
			using ( PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog( ) )
			{
				printPreviewDialog.Document = this.PrintDocument;

				// Set the Zoom before showing the Preview Dialog.
				// 
				if ( null != this.printPreviewSettings
					&& -1 != this.printPreviewSettings.Zoom
					&& printPreviewDialog.PrintPreviewControl != null )
				{
					printPreviewDialog.PrintPreviewControl.Zoom = this.printPreviewSettings.Zoom;
				}

				// Initialize height and width for the print preview dialog.
				// 
				printPreviewDialog.Height = 500;
				printPreviewDialog.Width = 400;

				// Initialize the left and top properties of the dialog.
				if ( PrintPreviewSettings.DialogLeft != -1 || PrintPreviewSettings.DialogTop != -1 )
					printPreviewDialog.StartPosition = FormStartPosition.Manual;

				if ( PrintPreviewSettings.DialogLeft != -1 )
					printPreviewDialog.Left = PrintPreviewSettings.DialogLeft;

				if ( PrintPreviewSettings.DialogTop != -1 )
					printPreviewDialog.Top = PrintPreviewSettings.DialogTop;

				if ( PrintPreviewSettings.DialogHeight != -1 )
					printPreviewDialog.Height = PrintPreviewSettings.DialogHeight;

				if ( PrintPreviewSettings.DialogWidth != -1 )
					printPreviewDialog.Width = PrintPreviewSettings.DialogWidth;

				if ( null != PrintPreviewSettings.DialogCaption )
					printPreviewDialog.Text = PrintPreviewSettings.DialogCaption;

				if ( null != PrintPreviewSettings.DialogIcon )
					printPreviewDialog.Icon = PrintPreviewSettings.DialogIcon;

				// ShowDialog blocks until the preview closes. The preview drives BeginPrint and
				// PrintPage through the document's events during that time.
				printPreviewDialog.ShowDialog( );

				// dereference the document after the previewdialog is shown
				//
				printPreviewDialog.Document = null;
			}
		}

        /// <summary>
        /// All pages start at (0,0). A page range starts at the position that FromPage maps to.
        /// </summary>
        private void SetStartPage()
        {
            if (this.PrintDocument.PrinterSettings.PrintRange == PrintRange.AllPages)
            {
                this.CurrentPrintingPage.Reset();
            }
            else
            {
                ConvertPhysicalToLogicalPage(this.CurrentPrintingPage,
                                            this.PrintDocument.PrinterSettings.FromPage);
            }
        }

        /// <summary>
        /// Converts a 1-based physical page number into row-major coordinates using Width page
        /// columns. With Width 3, page 5 becomes index 4, so x = 1 and y = 1. The page 1 branch
        /// gives the same (0,0) result as the general formula.
        /// </summary>
        private void ConvertPhysicalToLogicalPage(Page logicalPage, int physicalPage)
        {
            if (physicalPage == 1)
            {
                logicalPage.x = 0;
                logicalPage.y = 0;
            }
            else
            {
                physicalPage--;

                logicalPage.x = physicalPage % logicalPageDimensions.Width;
                logicalPage.y = physicalPage / logicalPageDimensions.Width;
            }
        } 

        /// <summary>
        /// Each band in SortedBands is measured without recording origins, and the widest is kept.
        /// Width is then reset to 1 and Height to 0, and only the widest band is measured again,
        /// recording its page breaks when addPageHOrgin is true. Returns that band's scaled total
        /// extent, or 0 with no print layout.
        /// </summary>
        private double GetBandsOverallWidth(bool addPageHOrgin)
        {
            if(this.grid.PrintLayout != null)
            {
                // Metrics are dirtied so that header origins and extents are recalculated for the
                // current scale and layout before they are read.
                this.grid.PrintLayout.ColScrollRegions.DirtyMetrics();

                UltraGridBand maxBand = null;
                UltraGridBand tempBand = null;

                double maxWidth = 0;
                double cumulativeExtent = 0;
                double bandWidth = 0;

                for(int i = 0, count = this.grid.PrintLayout.SortedBands.Count; i < count; i++)
                {
                    tempBand = (UltraGridBand)this.grid.PrintLayout.SortedBands.GetItem(i);
                    cumulativeExtent = 0;
                    bandWidth = 0;

                    GetBandOverallWidth(ref cumulativeExtent, ref bandWidth, tempBand, false);

                    if(bandWidth > maxWidth)
                    {
                        maxWidth = bandWidth;
                        maxBand = tempBand;
                    }
                }

                // use the widest Band
                //
                logicalPageDimensions.Width = 1;                
                logicalPageDimensions.Height = 0;
                cumulativeExtent = 0;
                bandWidth = 0;
                GetBandOverallWidth(ref cumulativeExtent, ref bandWidth, maxBand, addPageHOrgin);

                return maxWidth;                
            }

            return 0.0;
        }

        /// <summary>
        /// A column's horizontal span, from start to end, in layout units. Sorting orders spans by
        /// start, then by end. A non-Range compares as smaller.
        /// </summary>
        private class Range : IComparable
        {
            internal int start = 0;
            internal int end = 0;

            internal Range( int start, int end )
            {
                this.start = start;
                this.end = end;
            }

			#region IComparable Members

            public int CompareTo( object x )
            {
                Range otherRange = x as Range;

                if ( otherRange == null )
                    return 1;

                int compResult = this.start.CompareTo( otherRange.start );

                if ( compResult == 0 )
                    compResult = this.end.CompareTo( otherRange.end );

                return compResult;
            }

			#endregion
		}      

        /// <summary>
        /// Collects the spans of the visible columns, sorts them, and walks them while
        /// tempPageExent tracks the layout-unit left edge of the current page. A new page is
        /// started whenever a span begins beyond the page's scaled width. In RepeatClippedColumns
        /// mode, a span that crosses the right edge starts a page at its own start, so the whole
        /// column prints there.
        /// </summary>
        private void GetBandOverallWidth(ref double pageExtent, ref double totalExtent, UltraGridBand band, bool addPageHOrigin)
        {
            if ( band == null || band.Columns == null || this.grid.PrintLayout == null ||
                 this.grid.PrintLayout.SortedBands == null )
                return;

            Size physicalPageSize = PhysicalPageMarginBoundsSize;
            double physicalPageWidth = physicalPageSize.Width;

            if(band.HiddenResolved)
                return;

            HeadersCollection list = band.OrderedHeaders;
            Infragistics.Win.UltraWinGrid.ColScrollRegionsCollection scrollRegions = grid.PrintLayout.GetColScrollRegions(false);
            scrollRegions.InitializeMetrics();

            if(list != null)
            {
                int i;
                List<Range> ranges = new List<Range>();
				int columnWidth = 0;

                for(i = 0; i < band.Columns.Count; i++)
                {

                    UltraGridColumn column = band.Columns[i];

                    if(column != null && !column.HiddenResolved)
                    {
                        // Spans use the header's overall origin and extent, so they are laid out
                        // the same way the printed headers are.
                        int start = column.Header.OverallOrigin;
                        int width = column.Header.Extent;

                        // For the last column in a group level, the width is widened to run from
                        // the column's relative origin to the group header's right edge, so the
                        // group header's full width is covered.
                        if (band.GroupsDisplayed == true && band.RowLayoutStyle != RowLayoutStyle.GroupLayout 
                            && column.Group != null && column.LastItemInLevel == true)
                        {
                            //we will always have a header for the group
                            Rectangle rectHeaderPriorToClip = Rectangle.Empty;
                            Rectangle rectHeaderAfterClip = Rectangle.Empty;
                            
                            column.Group.CalculateHeaderRect(ref rectHeaderPriorToClip, ref rectHeaderAfterClip, null);

                            width = (rectHeaderPriorToClip.Width - column.RelativeOrigin);                            
                        }
                        
                        // columnWidth ends up as the rightmost edge of any visible column. The
                        // sentinel range below is placed at that point.
                        columnWidth = Math.Max(columnWidth, start + width);
                        ranges.Add( new Range( start, start + width ) );
                    }
                }

                ranges.Sort();
                // Added a dummy end range at the end to simplify the comparison logic below.
                //
                ranges.Add( new Range( columnWidth, columnWidth ) );

                double tempPageExent = pageExtent;

                // Default resolves to PartialColumns for bands showing groups or using row layout,
                // and to RepeatClippedColumns otherwise.
                ColumnClipMode fixesClipModeForGroups = (ColumnClipMode)LogicalPageLayoutInfoHolder.ColumnClipMode;
                if (fixesClipModeForGroups == ColumnClipMode.Default)
                {
                    fixesClipModeForGroups = (band.GroupsDisplayed == true || band.UseRowLayoutResolved == true) ? ColumnClipMode.PartialColumns : ColumnClipMode.RepeatClippedColumns;
                }

                for ( i = 0; i < ranges.Count; i++ )
                {
                	Range r = ranges[i];

                	// Pages are skipped until the span's start lies within a page. Each step
                	// advances by the page width less 2 units, in layout units. With scale 1,
                	// width 700 and a start at 1500, tempPageExent goes 0 to 698 to 1396 and
                	// stops, adding two pages.
                	while ( scaleFactor * ( r.start - tempPageExent ) > physicalPageWidth )
                	{
                		tempPageExent += ( physicalPageWidth - 2 ) / scaleFactor;
                		StartNewPage( ref pageExtent, ref totalExtent, (long)tempPageExent, 0, addPageHOrigin );
                	}

                    if (ColumnClipMode.RepeatClippedColumns == fixesClipModeForGroups)
                    {
                        if (scaleFactor * (r.end - tempPageExent) > physicalPageWidth)
                        {
                            // A column wider than a page can never fit whole, so it is not moved
                            // to a new page.
                            bool ignoreRepeatClippedColumns = scaleFactor * (r.end - r.start) > physicalPageWidth;

                            // Avoid doing a page break if the column is part of the row selectors, otherwise
                            // we could end up with a page that has only the row selectors and no data.
                            // 
                            if ( false == ignoreRepeatClippedColumns 
                                && Math.Abs( band.GetOrigin( BandOrigin.RowSelector ) - r.start ) <= 2 )
                            {
                            	if ( band.Index == 0 || false == band.Layout.ViewStyleImpl.HasMultiRowTiers )
                                    ignoreRepeatClippedColumns = true;
                            }

                            if ( false == ignoreRepeatClippedColumns )
                            {
                            	// The new page begins at the column's start, and the column's
                            	// scaled width becomes that page's used extent.
                            	StartNewPage( ref pageExtent, ref totalExtent, r.start, r.end - r.start, addPageHOrigin );
                            	tempPageExent = r.start;
                            }
                        }
                    }

					// Only the sentinel range at columnWidth reaches this check. Any scaled space
					// between the current page's left edge and the band end that pageExtent does
					// not yet hold is added to both extents, so the returned width covers the
					// whole band.
					if ( ranges.Count - 1 == i )
					{
						double gapAtEnd = scaleFactor * ( r.end - tempPageExent ) - pageExtent;

						if ( gapAtEnd > 0 )
						{
							pageExtent += gapAtEnd;
							totalExtent += gapAtEnd;
						}
					}
				}
            }
        }

        /// <summary>
        /// Derives the printable size from the paper size, swapping width and height for landscape,
        /// then subtracting the margins and twice the layout border. A 850 × 1100 portrait sheet
        /// with 100 margins and border 1 gives 650 × 900, then 648 × 898. An UltraPrintDocument may
        /// narrow the size further before the border is removed.
        /// </summary>
        internal Size PhysicalPageMarginBoundsSize
        {
            get
            {
                if (physicalPaperSizeDirtyFlag == true)
                {
                    physicalPageMarginBoundsSize = new Size(this.printDocument.DefaultPageSettings.PaperSize.Width, this.printDocument.DefaultPageSettings.PaperSize.Height);
                    
                    if (this.printDocument != null && this.printDocument.DefaultPageSettings != null && this.printDocument.DefaultPageSettings.Landscape)
                    {
                        physicalPageMarginBoundsSize = new Size(physicalPageMarginBoundsSize.Height, physicalPageMarginBoundsSize.Width);
                    }
                    physicalPageMarginBoundsSize.Width -= (this.printDocument.DefaultPageSettings.Margins.Right + this.printDocument.DefaultPageSettings.Margins.Left);
                    physicalPageMarginBoundsSize.Height -= (this.printDocument.DefaultPageSettings.Margins.Bottom + this.printDocument.DefaultPageSettings.Margins.Top);

					// The UltraPrintDocument has a CalculateAvailablePageSize method 
					// that we will use here.
					//
					if (this.printDocument is Infragistics.Win.Printing.UltraPrintDocument)
						this.physicalPageMarginBoundsSize = ((Infragistics.Win.Printing.UltraPrintDocument)this.printDocument).CalculateAvailablePageSize(this.physicalPageMarginBoundsSize);

                    UltraGridLayout layout = grid.PrintLayout;
                    physicalPageMarginBoundsSize.Height -= layout.GetBorderThickness(layout.BorderStyle) * 2;
                    physicalPageMarginBoundsSize.Width -= layout.GetBorderThickness(layout.BorderStyle) * 2;           
                
                    physicalPaperSizeDirtyFlag = false;
                }

                return this.physicalPageMarginBoundsSize;
            }
        }

        /// <summary>
        /// Fills out the remainder of the current page in totalExtent, then adds the scaled width
        /// of a column carried onto the new page. For example, page width 700, pageExtent 500 and
        /// colWidth 100 at scale 1 add 200 + 100 to totalExtent and leave pageExtent at 100. The
        /// origin is recorded only on the pass that records origins.
        /// </summary>
        private void StartNewPage(ref double pageExtent, ref double totalExtent, long origin, double colWidth, bool addPageHOrigin)
        {
            totalExtent += (PhysicalPageMarginBoundsSize.Width - pageExtent); // Add pixels left on page to total extent
            pageExtent += (PhysicalPageMarginBoundsSize.Width - pageExtent); // Set pageExtent to Max Page Width

            colWidth *= scaleFactor;

            pageExtent += colWidth;
            totalExtent += colWidth;


            // Save the horizontal origin offset
            //
            if (addPageHOrigin)
            {
                // The new page column's origin goes at index Width before the count grows. Index 0
                // is not written here, so the first column starts at whatever index 0 already
                // holds.
                SetPageHOrigin(this.logicalPageDimensions.Width, origin);
                this.logicalPageDimensions.Width++;
            }

            pageExtent = colWidth;
        }     

        /// <summary>
        /// Prints the page at CurrentPrintingPage and then advances it. The margin bounds are
        /// divided by the scale so that, after PageScale is applied, the layout fills the margins.
        /// At scale 0.5, bounds of (100,100,650,900) become (200,200,1300,1800).
        /// </summary>
        internal void PrintPage(object sender, PrintPageEventArgs ev)
        {
            Graphics graphics = ev.Graphics;

            if (scaleFactor != 1)
            {
                graphics.PageScale = (float)scaleFactor;
            }

            // IsPrinting stays true only while this page is being laid out and drawn.
            this.grid.IsPrinting = true;

            Rectangle rect = ev.MarginBounds;

            if (scaleFactor != 1)
            {
                rect.X = (int)(rect.X / scaleFactor);
                rect.Y = (int)(rect.Y / scaleFactor);
                rect.Width = (int)(rect.Width / scaleFactor);
                rect.Height = (int)(rect.Height / scaleFactor);
            }

            this.grid.PrintLayout.UIElementInternal.Rect = rect;

            long hOrigin = GetPageHOrigin(this.CurrentPrintingPage.x);

            bool b = this.logicalPageList.Length != 0;

            if (!b)
            {
                return;
            }

            // The vertical page index selects the first row and offset. The page column selects
            // hOrigin.
            LogicalPageInfo logicalPageInfo = GetLogicalPageInfo(this.CurrentPrintingPage.y);

            if ( this.IsPrintingCards == true )
            {
                UltraGridLayout printLayout = grid.PrintLayout;

                // For cards, the first card row and the vertical offset are applied, and all child
                // elements are dirtied and rebuilt so that cards from the previous page are not
                // drawn again.
                printLayout.Rows.FirstVisibleCardRow = logicalPageInfo.FirstRow;				

                printLayout.UIElementInternal.VerifyChildElements( true );

                CardAreaUIElement cardAreaUIElement = printLayout.UIElementInternal.GetDescendant( typeof( CardAreaUIElement ) ) as CardAreaUIElement;

                if ( null != cardAreaUIElement )
                {
                    cardAreaUIElement.CardAreaScrollRegionVerticalOffset = logicalPageInfo.ScrollOffset;

                    // Dirty all children.
                    //
                    printLayout.UIElementInternal.DirtyChildElements( true );

                    printLayout.UIElementInternal.VerifyChildElements( true );

                    CardAreaScrollRegionUIElement scrollRegionElem = cardAreaUIElement.GetDescendant( typeof( CardAreaScrollRegionUIElement ) ) as CardAreaScrollRegionUIElement;

                    if ( null != scrollRegionElem )
                    {
                        // Cards are shifted left by this page column's origin.
                        AdjustCardElementHorizontalPositions( cardAreaUIElement, (int)-hOrigin );

                        ClipRowBehavior clipBehavior = this.ClipRowBehaviorResolved;

                        if ( clipBehavior == ClipRowBehavior.CellBased )
                        {
                            UIElementBorderStyle borderstyle = printLayout.BorderStyleResolved;

                            int borderThickness = printLayout.GetBorderThickness( borderstyle );
                            // For cell-based clipping, elements cut by the bottom or the right
                            // edge are swapped for blank ones. This keeps half-drawn cells off the
                            // paper, while the excluded container types keep their structure.
                            if ( IsAnyCardClipped( scrollRegionElem, cardAreaUIElement.Rect.Bottom, true ) )
                            {
                                int availablePageHeight = (int)this.GetAvailablePageHeight( borderThickness );
                                GetPartiallyClippedElements( cardAreaUIElement, cardAreaUIElement.Rect.Bottom, availablePageHeight, true, PrintManager.ClippedElementAction.Replace, typesToExcludeFromClippingInCardViewPrinting );
                            }

                            if ( IsAnyCardClipped( scrollRegionElem, cardAreaUIElement.Rect.Right, false ) )
                            {
                                int availablePageWidth = (int)this.GetAvailablePageWidth( borderThickness );
                                GetPartiallyClippedElements( cardAreaUIElement, cardAreaUIElement.Rect.Right, availablePageWidth, false, PrintManager.ClippedElementAction.Replace, typesToExcludeFromClippingInCardViewPrinting );
                            }
                        }
                    }
                }
            }
            else
            {
                // The offset and first row must be set before the visible rows are destroyed, so
                // that regeneration lays out this page's rows. The column region is moved to the
                // page column's origin the same way.
                this.grid.PrintLayout.RowScrollRegions[0].scrollOffset = logicalPageInfo.ScrollOffset;
                this.grid.PrintLayout.RowScrollRegions[0].SetFirstRow(logicalPageInfo.FirstRow);
                this.grid.PrintLayout.RowScrollRegions[0].SetDestroyVisibleRows();

                this.grid.PrintLayout.ColScrollRegions[0].Position = (int)hOrigin;
                this.grid.PrintLayout.ColScrollRegions[0].SetDestroyVisibleHeaders();

            }

            this.grid.PrintLayout.UIElementInternal.Print( graphics, textNeedsClipping );

            this.grid.IsPrinting = false;

            // NextPageHelper moves CurrentPrintingPage forward whether or not another page
            // follows.
            ev.HasMorePages = this.NextPageHelper();
            if (ev.HasMorePages == false)
            {
                // Print preview checks for clipping once and caches it.  We need to set the value
                // back to false when we are done with printing all of the pages.
                this.textNeedsClipping = false;
            }
        }

        /// <summary>
        /// Steps across the page columns, then wraps to column 0 of the next vertical page. With
        /// Width 2, (1,0) becomes (0,1). Once y reaches Height there are no more pages; otherwise
        /// MorePages applies the ToPage limit.
        /// </summary>
        private bool NextPageHelper()
        {
            bool hasMorePages = false;
            CurrentPrintingPage.x++;
            if (CurrentPrintingPage.x >= logicalPageDimensions.Width)
            {
                CurrentPrintingPage.x = 0;
                ++CurrentPrintingPage.y;
                if (CurrentPrintingPage.y < logicalPageDimensions.Height)
                {                    
                    hasMorePages = MorePages();                    
                }                
            }
            else
            {
                hasMorePages = MorePages();                
            }

            return hasMorePages;
        }

        /// <summary>
        /// False when there is no document or CurrentPrintingPage has moved past the last vertical
        /// page. Otherwise the ToPage limit decides.
        /// </summary>
        internal bool HasMorePages
        {
            get
            {
                if (this.printDocument == null)
                {
                    return false;
                }
                else if (CurrentPrintingPage.y >= logicalPageDimensions.Height)
                {
                    return false;
                }
                else
                {
                    return MorePages();
                }
            }
        }

        /// <summary>
        /// When started from Print, the settings are snapshotted before BeforePrint fires, so a
        /// handler that edits DefaultLayoutInfo or the page settings makes HaveCacheValuesChanged
        /// report a change. This forces pagination to run again.
        /// </summary>
        internal void BeginPrint(object sender, PrintEventArgs e)
        {
            // if we are not going through preview dialog then we need to do some extra checks
            if (this.calledFromPrint == true)
            {
                this.SaveToCache();
                CancelablePrintEventArgs cpe = new CancelablePrintEventArgs
                    ( this.PrintDocument, this.DefaultLayoutInfo, grid.PrintLayout );
                this.grid.FireEvent(GridEventIds.BeforePrint, cpe);
                if (cpe.Cancel == true)
                {
                    e.Cancel = true;
                    return;
                }

                // compare what we had cached before if there was a cached value

                if (this.hasCalculatedPageDimensions == true && this.HaveCacheValuesChanged() == true)
                {
                    this.hasCalculatedPageDimensions = false;
                }
                
                // The printer clipping decision is made once per Print call, not per page.
                this.textNeedsClipping = this.ShouldClipText();
                
            }
            
            // Pagination runs only when nothing is cached or the cache was invalidated above, so a
            // preview followed by printing reuses the same pages.
            if( this.HasCalculatedPageDimensions == false )
            {
                CalculatePageDimensions();
               
                this.calledFromPrint = true;
            }

            // Don't let the user specify an invalid page range
            if( this.PrintDocument.PrinterSettings.PrintRange != PrintRange.AllPages
                && this.PrintDocument.PrinterSettings.FromPage <= 0)
            {
                this.PrintDocument.PrinterSettings.FromPage = 1;
            }
            // Printing is cancelled when FromPage lies past the last page or pagination produced
            // no first page.
            if ((this.PrintDocument.PrinterSettings.PrintRange != PrintRange.AllPages &&
                this.PrintDocument.PrinterSettings.FromPage > TotalNumberOfPages)
                || this.logicalPageList == null || this.logicalPageList[0] == null)
            {
                e.Cancel = true;
                return;
            }

            SetStartPage();            
        }

        /// <summary>
        /// Printing is finished, so the measurement graphics created for it are released.
        /// </summary>
        internal void EndPrint(object sender, PrintEventArgs e)
        {
            // Dispose the printer metrics graphics
            this.DisposePrinterMetricsGraphicsHelper();
        }      
  
        internal void DisposePrinterMetricsGraphicsHelper()
        {          
            if (printerMetricsGraphics != null)
            {
                printerMetricsGraphics.Dispose();
                this.printerMetricsGraphics = null;
            }          
        }

        /// <summary>
        /// Default checks the current printer name, in upper case, against a fixed list of names
        /// and asks for clipping when any name is a substring of it. Yes forces clipping. Any other
        /// setting turns clipping off.
        /// </summary>
        private bool ShouldClipText()
        {
            // if we have a clipping override already specified, use it.
            bool needTextClipping = false;
            if (this.defaultLayoutInfo.ClippingOverride == ClippingOverride.Default)
            {
                // Check for printers that don't know how to clip 
                for (int i = 0; i < this.printerClipError.Length; i++)
                {
                    string printerName = this.printDocument.PrinterSettings.PrinterName.ToUpper(CultureInfo.CurrentCulture);
                    string printerNameToCompare = this.printerClipError[i].ToUpper(CultureInfo.CurrentCulture);
                    if (printerName.IndexOf(printerNameToCompare) != -1)
                        needTextClipping = true;
                }
            }
            else if (this.defaultLayoutInfo.ClippingOverride == ClippingOverride.Yes)
            {
                needTextClipping = true;
            }
            return needTextClipping;
        }

        /// <summary>
        /// Records the layout info values and page settings that change pagination. The page
        /// settings are cloned into a separate document, so that later edits to the live document
        /// can be detected.
        /// </summary>
        private void SaveToCache()
        {
            this.cachedLogicalPageLayoutInfo = new LogicalPageLayoutInfo(this.grid);

            this.cachedPrintDocument = new PrintDocument();
            // store the settings that affect the page layout to the cache.
            this.cachedLogicalPageLayoutInfo.FitWidthToPages = this.defaultLayoutInfo.FitWidthToPages;
            this.cachedLogicalPageLayoutInfo.PageFooter = this.defaultLayoutInfo.PageFooter;
            this.cachedLogicalPageLayoutInfo.PageFooterBorderStyle = this.defaultLayoutInfo.PageFooterBorderStyle;
            this.cachedLogicalPageLayoutInfo.PageFooterHeight = this.defaultLayoutInfo.PageFooterHeight;
            this.cachedLogicalPageLayoutInfo.PageHeader = this.defaultLayoutInfo.PageHeader;
            this.cachedLogicalPageLayoutInfo.PageFooterBorderStyle = this.defaultLayoutInfo.PageHeaderBorderStyle;
            this.cachedLogicalPageLayoutInfo.PageHeaderHeight = this.defaultLayoutInfo.PageHeaderHeight;

            this.cachedPrintDocument.DefaultPageSettings = (PageSettings)this.PrintDocument.DefaultPageSettings.Clone();
        }
		
        /// <summary>
        /// The first difference found short-circuits the chain. HasAppearanceChanged on the default
        /// info also counts as a change, because header and footer fonts set their heights.
        /// </summary>
        private bool HaveCacheValuesChanged()
        {
            bool hasChanged = false;
            
            if (this.cachedLogicalPageLayoutInfo.FitWidthToPages != this.defaultLayoutInfo.FitWidthToPages)
            {
                hasChanged = true;
            }
            else if (this.cachedLogicalPageLayoutInfo.PageFooter != this.defaultLayoutInfo.PageFooter)
            {
                hasChanged = true;
            }
            else if (this.cachedLogicalPageLayoutInfo.PageFooterBorderStyle != this.defaultLayoutInfo.PageFooterBorderStyle)
            {
                hasChanged = true;
            }
            else if (this.cachedLogicalPageLayoutInfo.PageFooterHeight != this.defaultLayoutInfo.PageFooterHeight)
            {
                hasChanged = true;
            }
            else if (this.cachedLogicalPageLayoutInfo.PageHeader != this.defaultLayoutInfo.PageHeader)
            {
                hasChanged = true;
            }
            else if (this.cachedLogicalPageLayoutInfo.PageFooterBorderStyle != this.defaultLayoutInfo.PageHeaderBorderStyle)
            {
                hasChanged = true;
            }
            else if (this.cachedLogicalPageLayoutInfo.PageHeaderHeight != this.defaultLayoutInfo.PageHeaderHeight)
            {
                hasChanged = true;
            }
            else if (this.defaultLayoutInfo.HasAppearanceChanged == true)
            {
                hasChanged = true;
            }
            else if (this.cachedPrintDocument.DefaultPageSettings.Bounds != this.PrintDocument.DefaultPageSettings.Bounds)
            {
                hasChanged = true;
            }
            else if (this.cachedPrintDocument.DefaultPageSettings.Landscape != this.PrintDocument.DefaultPageSettings.Landscape)
            {
                hasChanged = true;
            }

            else if (this.cachedPrintDocument.DefaultPageSettings.Margins.Equals(this.PrintDocument.DefaultPageSettings.Margins) != true)
            {
                hasChanged = true;
            }

            else if(this.cachedPrintDocument.DefaultPageSettings.PaperSize != this.PrintDocument.DefaultPageSettings.PaperSize)
            {
                hasChanged = true;
            }

            return hasChanged;
        }

        /// <summary>
        /// With a page range, printing continues while the 1-based number of the current page is
        /// not past ToPage.
        /// </summary>
        private bool MorePages()
        {
            if (this.PrintDocument.PrinterSettings.PrintRange == PrintRange.AllPages)
                return true;

            if (this.CurrentPrintingPageNumber > this.PrintDocument.PrinterSettings.ToPage)
                return false;

            return true;
        }

        /// <summary>
        /// Row-major, 1-based numbering. With Width 3, page (1,2) is 1 + 1 + 2 × 3 = 8.
        /// </summary>
        internal int CurrentPrintingPageNumber
        {
            get
            {
                return this.currentPrintingPage.x + 1 + this.currentPrintingPage.y * this.logicalPageDimensions.Width;
            }
        }

        internal int TotalNumberOfPages
        {
            get
            {
                return logicalPageDimensions.Width * logicalPageDimensions.Height;
            }
        }

        // lazy initialization.
        internal Graphics PrinterMetricsGraphics
        {
            // Created from the current printer settings on first access, and kept until
            // DisposePrinterMetricsGraphicsHelper runs at EndPrint.
            get
            {
                if (this.printerMetricsGraphics == null)
                {
                    this.printerMetricsGraphics = this.PrintDocument.PrinterSettings.CreateMeasurementGraphics();                                        
                }
                return this.printerMetricsGraphics;
            }
        }

        #region Card Printing

        // IsPrintingCards determines whether the print manager uses card view printing
        // adjustments. It is based upon whether the first band in the print layout is
        // a card view band.
        // 
        private bool IsPrintingCards
        {
            get
            {
                return this.grid.PrintLayout.SortedBands[0].CardView;
            }
        }

        // Shifts the card elements horizontally by the specified offset.
        private static void AdjustCardElementHorizontalPositions(CardAreaUIElement cardAreaUIElement, int hScrollOffset)
        {
            // An offset of 0 does nothing. Otherwise each direct child of the card scroll region
            // is moved.
            CardAreaScrollRegionUIElement scrollRegionElem = cardAreaUIElement.GetDescendant( typeof( CardAreaScrollRegionUIElement ) ) as CardAreaScrollRegionUIElement;

            if (null != scrollRegionElem && hScrollOffset != 0)
            {
                System.Collections.IList cardElements = scrollRegionElem.ChildElements;

                foreach (UIElement cardElement in cardElements)
                {
                    cardElement.Offset( hScrollOffset, 0 );

                    // Dirty and verify all child elements so we are not drawing stale elements 
                    // on subsequent pages.
                    // 
                    cardElement.DirtyChildElements(true);
                    cardElement.VerifyChildElements(true);
                }
            }
        }

        /// <summary>
        /// Finds elements cut by limit, takes the smallest top (or left) among them, and pulls
        /// scrollOffset back by how far that element sits before maxExtent. With maxExtent 800 and
        /// a cut element at 750, the difference is 50, so an offset of 800 becomes 750. Differences
        /// of 0 or less, or of maxExtent or more, leave the offset unchanged.
        /// </summary>
        private static int AdjustOffsetForCellBasedCutOffPoint(CardAreaUIElement cardAreaUIElement, int limit, int maxExtent, 
           bool vertical, int scrollOffset)
        {
            UIElement[] elements = 
                GetPartiallyClippedElements(cardAreaUIElement, limit, maxExtent, vertical, ClippedElementAction.None, typesToExcludeFromClippingInCardViewPrinting);
            int min = int.MaxValue;

            foreach (UIElement element in elements)
            {
                int v = vertical ? element.Rect.Top : element.Rect.Left;
                min = Math.Min(v, min);
            }

            if (min != int.MaxValue)
            {
                int diff = maxExtent - min;

                if (diff > 0 && diff < maxExtent)
                {
                    // Scroll by the amount the element is clipped.
                    // 
                    scrollOffset -= diff;
                }
            }

            return scrollOffset;
        }

        /// <summary>
        /// Lays out the first row in a temporary card area one page in size and takes the right
        /// edge of its first RowUIElement as the scroll limit. A row that fits gives one page
        /// column at origin 0. A wider row gets origins stepping by the page width, adjusted for
        /// cell-based clipping, and the temporary elements are shifted by each origin before the
        /// next cut is measured.
        /// </summary>
        private void CalculateCardViewHorizontalOrigins()
        {
            UltraGridLayout printLayout = grid.PrintLayout;

            if (printLayout.Rows.VisibleRowCount <= 0)
            {
                return;
            }

            Size availablePageSize = GetAvailablePageSize( printLayout );

            UltraGridRow firstRow = printLayout.Rows.GetFirstVisibleRow();

            CardAreaUIElement cardAreaUIElement = GetTemporaryCardAreaUIElement( printLayout, availablePageSize, firstRow );

            UIElement rowUIElem = cardAreaUIElement.GetDescendant( typeof( RowUIElement ) );

            if ( null == rowUIElem )
                return;

            int scrollLimit = rowUIElem.Rect.Right;
            logicalPageDimensions.Width = 0;
            logicalPageDimensions.Height = 0;

            // Extra horizontal card pages are added only when the row is wider than a page.
            // Otherwise a single page column with no horizontal scrolling is used.
            if (scrollLimit <= availablePageSize.Width)
            {
                SetPageHOrigin(0, 0);
                this.logicalPageDimensions.Width = 1;
            }
            else
            {
                ClipRowBehavior clipRowBehavior = this.ClipRowBehaviorResolved;

                // The very first page has 0 horizontal scrolling.
                //
                int hScrollOffset = 0;

                SetPageHOrigin(logicalPageDimensions.Width, hScrollOffset);
                this.logicalPageDimensions.Width++;

                hScrollOffset = availablePageSize.Width;
                while (hScrollOffset < scrollLimit)
                {
                    if (clipRowBehavior == ClipRowBehavior.CellBased)
                    {
                        hScrollOffset = AdjustOffsetForCellBasedCutOffPoint( 
                            cardAreaUIElement, availablePageSize.Width, availablePageSize.Width, false, hScrollOffset );
                    }

                    SetPageHOrigin(logicalPageDimensions.Width, hScrollOffset);
                    this.logicalPageDimensions.Width++;

					AdjustCardElementHorizontalPositions( cardAreaUIElement, -hScrollOffset );
                    hScrollOffset += availablePageSize.Width;
                }
            }
        }

        /// <summary>
        /// Builds card pages. For each starting row, while any card extends past the current
        /// offset, a continuation page is added at that offset, which then grows by one card area
        /// height. Then the rows advance by the number of visible cards and a new page is added,
        /// until there are no rows left or a page is refused.
        /// </summary>
        private void CalculateFirstCards()
        {
            UltraGridLayout printLayout = grid.PrintLayout;

            if (printLayout.Rows.VisibleRowCount <= 0)
            {
                this.AddLogicalPrintPage(null);
                return;
            }

            UltraGridRow firstRow = printLayout.Rows.GetFirstVisibleRow();
            bool pageAdded = true;
            int firstRowVisIndex = firstRow.VisibleIndex;

            pageAdded = 
                this.AddLogicalPrintPage(firstRow);

            if (!pageAdded)
            {
                return;
            }

            int scrollOffset = 0;

            // Get the clipBehavior outside of the do-loop
            ClipRowBehavior clipBehavior = this.ClipRowBehaviorResolved;

            CardAreaUIElement cardAreaUIElement = null;

            UIElement rowColRegionIntersectionElem = printLayout.UIElementInternal.GetDescendant( typeof( RowColRegionIntersectionUIElement ) );

            do
            {
                Size availablePageSize = GetAvailablePageSize( printLayout );

                // The temporary card area is built once, on the first pass, and reused on later
                // passes.
                firstRow.ParentCollection.FirstVisibleCard = firstRow;
				if (null == cardAreaUIElement)
					cardAreaUIElement = GetTemporaryCardAreaUIElement(printLayout, availablePageSize, firstRow);

                int totalVisibleCards = cardAreaUIElement.TotalVisibleCards;
                int heightAvailableforCards = cardAreaUIElement.HeightAvailableForCards;
                // single_card_Height holds the temporary card area's height, which is the
                // available page height. It serves as the step between continuation pages.
                int single_card_Height = cardAreaUIElement.Rect.Height;
                
                scrollOffset = single_card_Height;

                CardAreaScrollRegionUIElement cardScrollRegions = 
                    cardAreaUIElement.GetDescendant(typeof(CardAreaScrollRegionUIElement)) as CardAreaScrollRegionUIElement;

                if (cardScrollRegions != null)
                {
                    bool cardClipped = IsAnyCardClipped(cardScrollRegions, scrollOffset, true);                
                    while (cardClipped == true)
                    {
                        if (clipBehavior == ClipRowBehavior.CellBased)
                        {
                            scrollOffset = AdjustOffsetForCellBasedCutOffPoint(
                                cardAreaUIElement, scrollOffset, scrollOffset, true, scrollOffset );
                        }

                        pageAdded = this.AddLogicalPrintPage(firstRow, scrollOffset);
                        scrollOffset += single_card_Height;
                        cardClipped = IsAnyCardClipped(cardScrollRegions, scrollOffset, true);
                    }
				}
				firstRow = printLayout.Rows.GetRowAtVisibleIndexOffset(firstRow, totalVisibleCards);
				
				if (null == firstRow)
				{
					pageAdded = false;
				}
				else
				{
					pageAdded = this.AddLogicalPrintPage(firstRow);
				}

			}while (pageAdded);
        }

        private Size GetAvailablePageSize()
        {
            // Get the available size within the drawing rect.
            UltraGridLayout printLayout = grid.PrintLayout;
            return this.GetAvailablePageSize(printLayout);
        }

        /// <summary>
        /// Both dimensions are truncated to int after subtracting the border around the resolved
        /// layout.
        /// </summary>
        private Size GetAvailablePageSize(UltraGridLayout printLayout)
        {
            int borderThickness;

            borderThickness = printLayout.GetBorderThickness(printLayout.BorderStyleResolved);
            int availablePageWidth = (int)this.GetAvailablePageWidth(borderThickness);
            int availablePageHeight = (int)this.GetAvailablePageHeight(borderThickness);
            return new Size (availablePageWidth, availablePageHeight);
        }

        /// <summary>
        /// Available height in layout units is the margin height divided by the scale, minus the
        /// header and footer (each with two border widths), minus twice the layout border. A height
        /// of 900 at scale 0.5 gives 1800, minus 22 and 18 gives 1760, minus 2 gives 1758. A height
        /// of -1 counts as 0.
        /// </summary>
        private double GetAvailablePageHeight(int borderThickness)
        {
            double headerAndFooterHeight;

            if (this.LogicalPageLayoutInfoHolder.PageFooterHeight == -1)
            {
                headerAndFooterHeight = 0;
            }
            else
            {
                headerAndFooterHeight = this.LogicalPageLayoutInfoHolder.PageFooterHeight;
            }

            double pageHeaderHeight;
            if (this.LogicalPageLayoutInfoHolder.PageHeaderHeight == -1)
            {
                pageHeaderHeight = 0;
            }
            else
            {
                pageHeaderHeight = this.LogicalPageLayoutInfoHolder.PageHeaderHeight;
            }

            pageHeaderHeight += 2 * grid.PrintLayout.GetBorderThickness(
                this.LogicalPageLayoutInfoHolder.PageHeaderBorderStyle);
            headerAndFooterHeight += 2 * grid.PrintLayout.GetBorderThickness(
                this.LogicalPageLayoutInfoHolder.PageFooterBorderStyle);

            double availablePageHeight = this.PhysicalPageMarginBoundsSize.Height;
            availablePageHeight /= scaleFactor;
            availablePageHeight -= (headerAndFooterHeight + pageHeaderHeight);
            availablePageHeight -= borderThickness * 2;

            return availablePageHeight;
        }

        /// <summary>
        /// Available width in layout units is the margin width divided by the scale, minus two
        /// border widths.
        /// </summary>
        private double GetAvailablePageWidth(int borderThickness)
        {
            double availablePageWidth = this.PhysicalPageMarginBoundsSize.Width;
            availablePageWidth /= scaleFactor;
            availablePageWidth -= borderThickness * 2;
            return availablePageWidth;
        }

        /// <summary>
        /// None only collects matching elements. Replace swaps each one for a blank element with
        /// the same rectangle. Remove takes it out of its parent.
        /// </summary>
        private enum ClippedElementAction
        {
            None,
            Replace,
            Remove,
        }

        private static UIElement[] GetPartiallyClippedElements(UIElement containingElement, int limit, int maxExtent,
            bool vertical, ClippedElementAction action, Type[] excludedTypes)
        {
            List<UIElement> clippedElementsList = new List<UIElement>();
            GetPartiallyClippedElementsHelper(containingElement, limit, maxExtent, vertical, action, clippedElementsList, excludedTypes);
            return clippedElementsList.ToArray();
        }

        /// <summary>
        /// Children are copied into an array first, so removing or adding elements does not disturb
        /// the loop. A matching element is collected and not searched further. Every other element,
        /// including the excluded types, is searched recursively.
        /// </summary>
        private static void GetPartiallyClippedElementsHelper
            (UIElement containingElement, int limit, int maxExtent,
            bool vertical, ClippedElementAction action, List<UIElement> clippedElementsList, Type[] excludedTypes)
        {
            UIElement [] elements = containingElement.ChildElements.ToArray(typeof(UIElement)) as UIElement[];
            foreach (UIElement element in elements)
            {
                if (!IsObjectOfType(element, excludedTypes) && IsElementClipped(element, limit, maxExtent, vertical))
                {                    
                    clippedElementsList.Add(element);

                    switch (action)
                    {
                        case ClippedElementAction.None:
                            break;
                        case ClippedElementAction.Remove:
                            containingElement.ChildElements.Remove(element);
                            break;
                        case ClippedElementAction.Replace:                      

                            containingElement.ChildElements.Remove(element);

                            BlankUIElement blankElement = new BlankUIElement(containingElement);
                            blankElement.Rect = element.Rect;
                            containingElement.ChildElements.Add(blankElement);                            
                
                            break;
                    }
                }
                else
                {
                    GetPartiallyClippedElementsHelper(element, limit, maxExtent, vertical, action, clippedElementsList, excludedTypes);
                }
            }
        }

        /// <summary>
        /// Paints its rectangle white, covering the area where a removed element would have
        /// printed.
        /// </summary>
        internal class BlankUIElement : UIElement
        {
            internal BlankUIElement(UIElement parent) : base(parent)
            {
            }

            protected override void DrawBackColor(ref UIElementDrawParams drawParams)
            {
                drawParams.Graphics.FillRectangle(
                    System.Drawing.Brushes.White,
                    drawParams.Element.Rect);
            }
        }

        /// <summary>
        /// Container elements that are never collected themselves, though their children are still
        /// examined.
        /// </summary>
        static Type[] typesToExcludeFromClippingInCardViewPrinting = new
        Type[]{typeof(RowUIElement), typeof(CardLabelAreaUIElement),
              typeof(RowCellAreaUIElement), typeof(CardAreaScrollRegionUIElement)};

        /// <summary>
        /// A card counts as cut when its bottom (or right) edge goes past the limit.
        /// </summary>
        private static bool IsCardElementClipped(UIElement element, int limit, bool vertical)
        {
            int right = vertical ? element.Rect.Bottom : element.Rect.Right;
            return right > limit;
        }

        /// <summary>
        /// An element is clipped only when it straddles the limit. Elements larger than maxExtent,
        /// or starting before 0, are never reported. With limit 800, an element spanning 750 to 820
        /// counts, while one starting at 800 does not.
        /// </summary>
        private static bool IsElementClipped(UIElement element, int limit, int maxExtent,
            bool vertical)
        {
            int extent = vertical ? element.Rect.Height : element.Rect.Width;
            if (extent > maxExtent)
            {
                return false;
            }

            int left = vertical ? element.Rect.Top : element.Rect.Left;
            if (left < 0)
            {
                return false;
            }

            int right = vertical ? element.Rect.Bottom : element.Rect.Right;
            return left < limit && right > limit;
        }

        /// <summary>
        /// Stops at the first direct card child whose far edge passes the limit.
        /// </summary>
        private static bool IsAnyCardClipped(CardAreaScrollRegionUIElement cardAreaScrollRegionUIElement, int limit, bool vertical)
        {
            System.Collections.IList cardElements = cardAreaScrollRegionUIElement.ChildElements;
            foreach (UIElement cardElement in cardElements)
            {
                if (IsCardElementClipped(cardElement, limit, vertical))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The card area is parented to the layout's row/column intersection element and placed at
        /// the origin with the given size. Its children are verified so their rectangles can be
        /// measured. It is used only for measuring.
        /// </summary>
        private static CardAreaUIElement GetTemporaryCardAreaUIElement(
            UltraGridLayout printLayout, Size size, UltraGridRow firstRow)
        {
            UIElement rowColRegionIntersectionElem = printLayout.UIElementInternal.GetDescendant(typeof(RowColRegionIntersectionUIElement));
            CardAreaUIElement cardAreaUIElement = new CardAreaUIElement(rowColRegionIntersectionElem, firstRow);
            cardAreaUIElement.Rect = new Rectangle(0, 0, size.Width, size.Height);
            cardAreaUIElement.VerifyChildElements(true);
            return cardAreaUIElement;
        }

        /// <summary>
        /// Returns true when the object's runtime type is one of the given types, or a base type of
        /// one of them.
        /// </summary>
        private static bool IsObjectOfType(object o, Type[] types)
        {
            foreach (Type t in types)
            {
                if (o.GetType().IsAssignableFrom(t))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion // Card Printing

        #endregion // Private Methods
    }

    #endregion // PrintManager
}
