/*
 * Works out how wide a grid column should be and converts cell values to and from the text shown
 * for them. The public PerformAutoResize and CalculateAutoResizeWidth overloads settle the options
 * and a row-count code, then pass them to the five-argument PerformAutoResizeHelper. That helper
 * takes the larger of the header width from CalculateHeaderTextWidth and the cell and summary
 * width from CalculateMaxCellTextWidth, adds row borders, and can apply the result between the
 * Before and After auto-size events. A row count of -1 measures only the visible rows, 0 walks
 * every row in the band, and any other value goes to the traversal callback. GetCellText turns a
 * value into display text through the formula result, the editor's data filter, the editor's text
 * and then FormatDisplayText, and ConvertDisplayTextToDataValue runs the chain the other way. The
 * measuring methods borrow the layout's cached Graphics and release it when they finish.
 */
using System;
using System.Globalization;
using System.Drawing;
using System.Data;
using System.Runtime.Serialization.Formatters;
using System.Security.Permissions;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win.Layout;
using Infragistics.Win.CalcEngine;
using System.Windows.Forms;


namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// An object that defines the range of values that describe a column, including bound resources.
	/// </summary>
    public partial class UltraGridColumn : KeyedSubObjectBase, System.Runtime.Serialization.ISerializable, IValueListsCollectionProvider,  
        IEditType, IFormulaProvider, IFormulaProviderEx, ILayoutChildItem, ILayoutItem, IGridBagConstraint, IProvideRowLayoutColumnInfo
	{
		#region PerformAutoResize

		/// <summary>
		/// Resizes the column to fit its contents according to the specified options.
		/// </summary>
		/// <param name="autoSizeType">Determines which rows are taken into account.</param>
		/// <param name="autoResizeColumnWidthOptions">Determines which parts of the column are taken into account.</param>
		public void PerformAutoResize( PerformAutoSizeType autoSizeType, AutoResizeColumnWidthOptions autoResizeColumnWidthOptions )
		{
			// Default is swapped for the band's default for this size type here, so the helper
			// always gets concrete flags.
			if ( AutoResizeColumnWidthOptions.Default == autoResizeColumnWidthOptions )
				autoResizeColumnWidthOptions = this.band.GetAutoResizeColumnWidthOptionsDefault( autoSizeType );

			// AllRowsInBand maps to 0, which makes CalculateMaxCellTextWidth walk every row. Every
			// other value, None included, maps to -1, which measures only rows visible in the row
			// scroll regions.
			int nRows = PerformAutoSizeType.AllRowsInBand == autoSizeType ? 0 : -1;
			// applyWidth is true, so the width is set and the BeforeAutoSizeColumn and
			// AfterAutoSizeColumn events fire; a maxRowsCollections of 0 goes to the row
			// traversal.
			this.PerformAutoResizeHelper( null, nRows, true, autoResizeColumnWidthOptions, 0 );
		}

		#endregion // PerformAutoResize

		#region CalculateAutoResizeWidth

		/// <summary>
		/// Returns the width the column would have if it were auto-sized, without changing its width.
		/// </summary>
		/// <param name="autoSizeType">Determines which rows are taken into account.</param>
		/// <param name="includeHeader">Whether the header is taken into account.</param>
		public int CalculateAutoResizeWidth( PerformAutoSizeType autoSizeType, bool includeHeader )
		{
			// With None no rows are measured, so the result is either the header-only width or the
			// current Width.
			if ( PerformAutoSizeType.None == autoSizeType )
			{
				if ( includeHeader )
					return this.PerformAutoResizeHelper( null, 0, false, true, false );

				return this.Width;
			}

			// applyWidth is false here, so the width is only computed and returned, and no
			// auto-size events are raised.
			return this.PerformAutoResizeHelper( null, PerformAutoSizeType.AllRowsInBand == autoSizeType ? 0 : -1, false, includeHeader, true );
		}

		/// <summary>
		/// Returns the width the column would have if it were auto-sized based on the specified number of rows, without changing its width.
		/// </summary>
		/// <param name="nRows">The number of rows to take into account. Must be greater than 0.</param>
		/// <param name="includeHeader">Whether the header is taken into account.</param>
		public int CalculateAutoResizeWidth( int nRows, bool includeHeader )
		{
			// Zero and negative counts are refused because the helper reads 0 as all rows and -1
			// as visible rows only.
			if ( nRows <= 0 )
				throw new ArgumentOutOfRangeException( "nRows", nRows, SR.GetString( "LER_ArgumentException_3" ) );

			// The band turns these two flags into an option set; the column's Width is left as it
			// is.
			return this.PerformAutoResizeHelper( null, nRows, false, includeHeader, false );
		}

		/// <summary>
		/// Returns the width the column would have if it were auto-sized according to the specified options, without changing its width.
		/// </summary>
		/// <param name="autoSizeType">Determines which rows are taken into account.</param>
		/// <param name="autoResizeColumnWidthOptions">Determines which parts of the column are taken into account.</param>
		public int CalculateAutoResizeWidth( PerformAutoSizeType autoSizeType, AutoResizeColumnWidthOptions autoResizeColumnWidthOptions )
		{
			if ( AutoResizeColumnWidthOptions.Default == autoResizeColumnWidthOptions )
				autoResizeColumnWidthOptions = this.band.GetAutoResizeColumnWidthOptionsDefault( autoSizeType );

			// Same None rule as the bool overload, except the header decision is read from the
			// IncludeHeader flag of the resolved options.
			if ( PerformAutoSizeType.None == autoSizeType )
			{
				if ( 0 != ( autoResizeColumnWidthOptions & AutoResizeColumnWidthOptions.IncludeHeader ) )
					return this.PerformAutoResizeHelper( null, 0, false, true, false );

				return this.Width;
			}

			int nRows = PerformAutoSizeType.AllRowsInBand == autoSizeType ? 0 : -1;
			return this.PerformAutoResizeHelper( null, nRows, false, autoResizeColumnWidthOptions, 0 );
		}

		#endregion // CalculateAutoResizeWidth

		#region PerformAutoResizeHelper

		/// <summary>
		/// Shortcut that applies the width with the band's default options and no
		/// maxRowsCollections value.
		/// </summary>
		internal void PerformAutoResizeHelper( RowsCollection rows, int nRows )
		{
			this.PerformAutoResizeHelper( rows, nRows, 0 );
		}

		internal void PerformAutoResizeHelper( RowsCollection rows, int nRows, int maxRowsCollections )
		{
			// Options come from the band's default for this row count, and the width is applied
			// with events.
			AutoResizeColumnWidthOptions options = this.band.GetAutoResizeColumnWidthOptionsDefault( nRows );
			this.PerformAutoResizeHelper( rows, nRows, true, options, maxRowsCollections );
		}

		internal int PerformAutoResizeHelper( RowsCollection rows, int nRows, bool applyWidth, bool includeHeader, bool includeCells )
		{
			// Turns the two booleans into an option set through the band, then runs the core
			// helper with maxRowsCollections 0.
			AutoResizeColumnWidthOptions options = this.band.GetAutoResizeColumnWidthOptionsDefault( nRows, includeHeader, includeCells );
			return this.PerformAutoResizeHelper( rows, nRows, applyWidth, options, 0 );
		}

		/// <summary>
		/// Core auto-size routine: measures header and cells as the options ask, adds row borders,
		/// and either returns the width or applies it between the Before and After events.
		/// </summary>
		internal int PerformAutoResizeHelper( RowsCollection rows, int nRows, bool applyWidth, AutoResizeColumnWidthOptions options, int maxRowsCollections )
		{
			// Returns 0 if the column, band, layout or grid is missing or disposed, so late calls
			// during teardown do nothing.
			if ( this.Disposed || null == this.band || null == this.Layout || this.Layout.Disposed || null == this.Layout.Grid )
				return 0;

			if ( applyWidth )
			{
				// Only applied resizes are announced. A cancel leaves the width alone, skips the
				// After event and returns the current Width.
				BeforeAutoSizeColumnEventArgs beforeArgs = new BeforeAutoSizeColumnEventArgs( this, rows, nRows, options );
				this.Layout.Grid.FireCommonEvent( CommonEventIds.BeforeAutoSizeColumn, beforeArgs );

				if ( beforeArgs.Cancel )
					return this.Width;
			}

			bool includeHeader = 0 != ( options & AutoResizeColumnWidthOptions.IncludeHeader );
			bool includeCells = 0 != ( options & AutoResizeColumnWidthOptions.IncludeCells );
			bool includeSummaryRows = 0 != ( options & AutoResizeColumnWidthOptions.IncludeSummaryRows );

			// Upper limit for a measured width: at least 10000, or the active column scroll
			// region's clipped extent if that is larger. For example, an extent of 1200 gives
			// 10000.
			int maxColWidth = Math.Max( 10000, this.Layout.ActiveColScrollRegion.ClippedExtent );

			int headerWidth = 0;
			// A hidden header adds nothing even when IncludeHeader is set.
			if ( includeHeader && ! this.Header.HiddenResolved )
				headerWidth = this.CalculateHeaderTextWidth( maxColWidth );

			// Cells are measured if either cells or summary rows are asked for;
			// CalculateMaxCellTextWidth reads the options again to decide whether summaries count.
			int cellWidth = includeCells || includeSummaryRows
				? this.CalculateMaxCellTextWidth( maxColWidth, rows, nRows, maxRowsCollections, options )
				: 0;

			// Edit-button columns get room for the button: the layout's EditButtonWidth, or the
			// system vertical scroll bar width if there is no layout.
			if ( ColumnStyle.EditButton == this.Style )
			{
				UltraGridLayout layout = this.Layout;
				cellWidth += null != layout ? layout.EditButtonWidth : SystemInformation.VerticalScrollBarWidth;
			}

			// The header and the cells share one column width, so the wider of the two wins.
			int newWidth = Math.Max( headerWidth, cellWidth );

			// Outside row-layout mode a row border thickness is added on the column's outer edges.
			// The first and last items get one each, and card view gets both. With a thickness of
			// 1, a middle column adds 0, the first adds 1 and a card-view column adds 2.
			if ( ! this.Band.UseRowLayoutResolved && null != this.Band.Layout )
			{
				int borderThickness = this.Band.Layout.GetBorderThickness( this.Band.BorderStyleRowResolved );
				bool isFirst = this.FirstItem || this.Band.CardView;
				bool isLast = this.LastItem || this.Band.CardView;

				newWidth += isFirst ? borderThickness : 0;
				newWidth += isLast ? borderThickness : 0;
			}

			// Measurement-only calls stop here, before anything on the column changes.
			if ( ! applyWidth )
				return newWidth;

			this.Width = newWidth;

			// In row-layout mode the preferred cell and label sizes are updated as well, so the
			// row layout keeps the new widths.
			if ( this.Band.UseRowLayoutResolved )
			{
				RowLayoutColumnInfo columnInfo = this.RowLayoutColumnInfo;

				// With the label on the left or right, cell and label keep their own widths. For
				// every other label position both take the larger of the two.
				switch ( columnInfo.LabelPositionResolved )
				{
					case LabelPosition.Left:
					case LabelPosition.Right:
						break;
					default:
						cellWidth = headerWidth = Math.Max( cellWidth, headerWidth );
						break;
				}

				// Only the parts that were measured are written, and the existing preferred
				// heights are kept.
				if ( includeCells )
					columnInfo.PreferredCellSize = new Size( cellWidth, columnInfo.PreferredCellSize.Height );

				if ( includeHeader )
					columnInfo.PreferredLabelSize = new Size( headerWidth, columnInfo.PreferredLabelSize.Height );
			}

			// The After event fires once the width and the preferred sizes are in place.
			AfterAutoSizeColumnEventArgs afterArgs = new AfterAutoSizeColumnEventArgs( this, rows, nRows, options );
			this.Layout.Grid.FireCommonEvent( CommonEventIds.AfterAutoSizeColumn, afterArgs );

			// Returns the Width property as read back after the assignment, not the local
			// newWidth.
			return this.Width;
		}

		#endregion // PerformAutoResizeHelper

		#region CalculateHeaderTextWidth

		/// <summary>
		/// Full header width, including borders, buttons, indicators and check box.
		/// </summary>
		internal int CalculateHeaderTextWidth( int maxColWidth )
		{
			return this.CalculateHeaderTextWidth( maxColWidth, false );
		}

		/// <summary>
		/// Caption or editor width, plus two header borders, sort indicator, swap, filter and
		/// summary buttons, fixed-header indicator, image and check box. With
		/// includeOnlyTextandImage it returns just the text plus image width.
		/// </summary>
		internal int CalculateHeaderTextWidth( int maxColWidth, bool includeOnlyTextandImage )
		{
			// The cached Graphics is released in the finally block, so every exit path gives it
			// back.
			Graphics gr = this.Layout.GetCachedGraphics();

			AppearanceData appData = new AppearanceData();
			this.Header.ResolveAppearance( ref appData );

			UltraGridLayout layout = this.Layout;
			Font font = layout.Grid.Font;
			Font createdFont = null;

			// A font built from the header appearance is created here, used for measuring, and
			// disposed in finally; the grid's own font is never disposed.
			if ( appData.HasFontData )
			{
				createdFont = appData.CreateFont( font );
				if ( null != createdFont )
					font = createdFont;
			}

			try
			{
				int borderThickness = this.Band.HeaderBorderThickness;
				HeaderBase header = this.Header;

				int headerWidth;
				// A plain caption is measured as a string in the resolved text orientation; a
				// header drawn by an editor uses the editor's preferred size.
				if ( ! header.ShouldUseEditor )
					headerWidth = layout.MeasureString( gr, this.Header.Caption, font, maxColWidth, (StringFormat)null, this.Header.TextOrientationResolved ).Width;
				else
					headerWidth = header.EditorResolved.GetSize( layout.HeaderEditorOwner, header, false, true, false ).Width;

				// Saved before borders and buttons are added, for the includeOnlyTextandImage
				// result.
				int textAndImageWidth = headerWidth;

				headerWidth += 2 * borderThickness;

				bool reserveSortIndicatorSpace = false;
				// WhenVisible reserves space only if the band currently sorts by this column's
				// key. WhenColumnIsSortable reserves it whenever the column can be sorted. Any
				// other setting reserves nothing.
				switch ( this.ReserveSortIndicatorSpaceWhenAutoSizingResolved )
				{
					case Infragistics.Win.UltraWinGrid.ReserveSortIndicatorSpaceWhenAutoSizing.WhenVisible:
						reserveSortIndicatorSpace = this.band.HasSortedColumns && this.band.SortedColumns.Exists( this.Key );
						break;
					case Infragistics.Win.UltraWinGrid.ReserveSortIndicatorSpaceWhenAutoSizing.WhenColumnIsSortable:
						reserveSortIndicatorSpace = this.IsSortable;
						break;
				}

				// The reserved space is the indicator width plus 2.
				if ( reserveSortIndicatorSpace )
					headerWidth += SortIndicatorUIElement.SORTIND_WIDTH + 2;

				if ( null != this.Header )
				{
					if ( this.Header.AllowSwapping )
						headerWidth += this.band.SwapDropDownButtonWidth;

					if ( this.Header.HasFilterIcons )
						headerWidth += this.band.FilterDropdownButtonWidth;

					if ( this.Header.AllowRowSummaries )
						headerWidth += this.band.RowSummariesButtonWidth;

					if ( this.Band.UseFixedHeaders && FixedHeaderIndicator.None != this.Header.FixedHeaderIndicatorResolved )
						headerWidth += this.FixedHeaderIndicatorWidth;

					// The appearance image is resolved against the grid's ImageList; with no image
					// nothing is added.
					Image image = appData.GetImage( this.Layout.Grid.ImageList );
					if ( null != image )
					{
						Size imageSize = image.Size;
						int headerHeight = this.Header.Height;

						// Scale the image down to the height available in the header.
						if ( headerHeight > 2 && imageSize.Height > headerHeight - 2 )
							imageSize.Width = (int)( imageSize.Width * ( (double)( headerHeight - 2 ) / imageSize.Height ) );

						imageSize.Width += 1;
						headerWidth += imageSize.Width;
						textAndImageWidth += imageSize.Width;
					}
				}

				// The early result includes the image but no borders, buttons, indicators or check
				// box.
				if ( includeOnlyTextandImage )
					return textAndImageWidth;

				// A header check box on the left or right adds its glyph width plus 3.
				if ( this.ContainsVisibleHeaderCheckBoxOnLeftOrRight )
				{
					Size checkBoxSize = this.band.GetHeaderCheckBoxSize( GlyphType.CheckBox, this.Layout.UIElementInternal );
					checkBoxSize.Width += 3;
					headerWidth += checkBoxSize.Width;
				}

				return headerWidth;
			}
			finally
			{
				if ( null != createdFont )
					createdFont.Dispose();

				this.Layout.ReleaseCachedGraphics( gr );
			}
		}

		#endregion // CalculateHeaderTextWidth

		#region CalculateCellTextWidth

		/// <summary>
		/// Width of one cell's content for this column, excluding cell spacing and cell borders,
		/// which CalculateMaxCellTextWidth adds.
		/// </summary>
		internal int CalculateCellTextWidth( UltraGridRow row, Graphics gr, StringFormat stringFormat, int maxColWidth )
		{
			// Group-by rows and rows of another band return 0, so they never raise the maximum.
			if ( row is UltraGridGroupByRow )
				return 0;

			if ( row.Band != this.Band )
				return 0;

			int cellWidth = 0;
			EmbeddableEditorBase editor = this.GetEditor( row );

			// Plain-text path, used when there is no editor or the display style is PlainText: the
			// measured text plus padding on both sides.
			if ( null == editor || this.GetCellDisplayStyleResolved( row ) == CellDisplayStyle.PlainText )
			{
				int cellPadding = this.band.CellPaddingResolved;
				Font font = this.Layout.Grid.Font;
				Font createdFont = null;
				string text = this.GetCellText( row );

				AppearanceData appData = new AppearanceData();
				row.ResolveCellAppearance( this, ref appData );

				if ( appData.HasFontData )
				{
					createdFont = appData.CreateFont( font );
					if ( null != createdFont )
						font = createdFont;
				}

				// For example, padding 2 and text 50 wide gives 54.
				cellWidth = 2 * cellPadding + this.Layout.MeasureString( gr, text, font, maxColWidth, stringFormat ).Width;

				// An image that is not centred adds the cell rectangle's height, so its slot is
				// counted as a square the height of the cell.
				if ( null != appData.Image && HAlign.Center != appData.ImageHAlign )
				{
					Rectangle cellRect = Rectangle.Empty;
					row.GetCellRect( this, ref cellRect, ref appData );
					cellWidth += cellRect.Height;
				}

				// Only a font created here is disposed; the grid's font stays in use.
				if ( null != createdFont )
					createdFont.Dispose();
			}
			else
			{
				// Editor path: the editor is given the row height inside its borders minus the
				// auto-preview area and reports the width it needs.
				int availableHeight = row.HeightInsideRowBorders - row.AutoPreviewHeight;
				cellWidth = editor.GetSize( row.GetEditorOwnerInfo( this ), row, false, true, false, 0, availableHeight ).Width;
			}

			// A data error adds its image width plus 4 pixels of spacing.
			if ( row.HasDataError( this ) )
			{
				AppearanceData errorAppearance;
				Image errorImage = row.GetDataErrorImage( this, out errorAppearance );

				if ( null != errorImage )
					cellWidth += 4 + errorImage.Width;
			}

			return cellWidth;
		}

		#endregion // CalculateCellTextWidth

		#region CalculateSummaryTextWidth

		/// <summary>
		/// Width of one summary value: its text, plus border thickness on both sides, plus the
		/// image width when the image is not centred.
		/// </summary>
		internal int CalculateSummaryTextWidth( int maxColWidth, SummaryValue summaryValue )
		{
			Graphics gr = this.Layout.GetCachedGraphics();

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = (AppearancePropFlags)0x3E00148;
			summaryValue.ResolveAppearance( ref appData, ref flags );

			Font font = this.Layout.Grid.Font;
			Font createdFont = null;

			if ( appData.HasFontData )
			{
				createdFont = appData.CreateFont( font );
				if ( null != createdFont )
					font = createdFont;
			}

			int borderThickness = this.Layout.GetBorderThickness( summaryValue.BorderStyleResolved );
			// Text is measured with the resolved font, or the grid font when the appearance has no
			// font data.
			int textWidth = this.Layout.MeasureString( gr, summaryValue.SummaryText, font, maxColWidth ).Width;
			textWidth += 2 * borderThickness;

			if ( null != createdFont )
				createdFont.Dispose();

			if ( null != appData.Image && HAlign.Center != appData.ImageHAlign )
			{
				UltraGridBase grid = summaryValue.Grid;
				// With no grid the image is resolved against a null ImageList.
				ImageList imageList = null != grid ? grid.ImageList : null;
				Image image = appData.GetImage( imageList );

				if ( null != image )
					textWidth += image.Width;
			}

			// The cached Graphics borrowed above is handed back before returning.
			this.Layout.ReleaseCachedGraphics( gr );

			return textWidth;
		}

		#endregion // CalculateSummaryTextWidth

		#region CalculateMaxSummaryTextWidth

		/// <summary>
		/// Summaries belong to a rows collection, so a summary row is measured through its parent
		/// collection.
		/// </summary>
		internal int CalculateMaxSummaryTextWidth( int maxColWidth, UltraGridRow row )
		{
			return this.CalculateMaxSummaryTextWidth( maxColWidth, row.ParentCollection );
		}

		/// <summary>
		/// Walks the collection's summary values for this column across every listed display area,
		/// by increasing index, until none is returned. The largest width wins, and no summaries
		/// gives 0.
		/// </summary>
		internal int CalculateMaxSummaryTextWidth( int maxColWidth, RowsCollection rows )
		{
			SummaryDisplayAreas displayAreas = SummaryDisplayAreas.Top | SummaryDisplayAreas.TopFixed
				| SummaryDisplayAreas.Bottom | SummaryDisplayAreas.BottomFixed
				| SummaryDisplayAreas.InGroupByRows | SummaryDisplayAreas.GroupByRowsFooter
				| SummaryDisplayAreas.RootRowsFootersOnly;

			int index = 0;
			int maxWidth = 0;

			SummaryValue summaryValue = rows.SummaryValues.GetSummaryValueFromPosition( SummaryPosition.UseSummaryPositionColumn, this, index, displayAreas );
			while ( null != summaryValue )
			{
				maxWidth = Math.Max( maxWidth, this.CalculateSummaryTextWidth( maxColWidth, summaryValue ) );
				index++;
				summaryValue = rows.SummaryValues.GetSummaryValueFromPosition( SummaryPosition.UseSummaryPositionColumn, this, index, displayAreas );
			}

			return maxWidth;
		}

		#endregion // CalculateMaxSummaryTextWidth

		#region CalculateMaxCellTextWidth

		/// <summary>
		/// Widest cell in the column, including cell spacing and borders and clamped to
		/// maxColWidth. It measures only the visible rows when nRows is negative, and otherwise
		/// walks the rows with a traversal callback.
		/// </summary>
		internal int CalculateMaxCellTextWidth( int maxColWidth, RowsCollection rows, int nRows, int maxRowsCollections, AutoResizeColumnWidthOptions options )
		{
			// This call is paired with EndGraphicsCaching in finally, so the caching scope is
			// always closed.
			DrawUtility.BeginGraphicsCaching();

			Graphics gr = null;
			int maxWidth = 0;
			UltraGridLayout layout = this.Layout;

			try
			{
				gr = layout.GetCachedGraphics();

				StringFormatFlags formatFlags = 0;
				// Single-line cells are measured with NoWrap so the width is for one unbroken
				// line.
				if ( ! this.IsCellMultiLine )
					formatFlags = StringFormatFlags.NoWrap;

				StringFormat stringFormat = new StringFormat( formatFlags );

				// Cell spacing is applied on both sides, so a spacing of 1 counts as 2.
				int cellSpacing = 2 * this.band.CellSpacingResolved;
				int borderThickness = layout.GetBorderThickness( this.band.BorderStyleCellResolved );
				bool includeSummaryRows = 0 != ( options & AutoResizeColumnWidthOptions.IncludeSummaryRows );

				// If summary rows are measured, the thicker of the cell and summary-value borders
				// is used.
				if ( includeSummaryRows )
				{
					int summaryBorderThickness = this.Layout.GetBorderThickness( this.band.BorderStyleSummaryValueResolved );
					borderThickness = Math.Max( borderThickness, summaryBorderThickness );
				}

				// Limit passed to each measurement. With maxColWidth 10000, spacing 2 and border 1
				// it is 10000 - 2 + 2 = 10000.
				int maxTextWidth = maxColWidth - cellSpacing + 2 * borderThickness;

				// Rows are taken from each row scroll region's visible rows, so rows scrolled out
				// of view are not measured.
				if ( nRows < 0 )
				{
					// Only the rows currently visible in the row scroll regions are measured.
					for ( int i = 0; i < layout.RowScrollRegions.Count; i++ )
					{
						RowScrollRegion rowScrollRegion = layout.RowScrollRegions[ i ];
						VisibleRowsCollection visibleRows = rowScrollRegion.VisibleRows;

						for ( int j = 0; j < visibleRows.Count; j++ )
						{
							UltraGridRow row = visibleRows[ j ].Row;

							// Summary rows count only when IncludeSummaryRows is set; every other
							// row is measured as a cell, and the largest width is kept.
							if ( row.IsSummaryRow && includeSummaryRows )
								maxWidth = Math.Max( maxWidth, this.CalculateMaxSummaryTextWidth( maxTextWidth, row ) );
							else if ( ! row.IsSummaryRow )
								maxWidth = Math.Max( maxWidth, this.CalculateCellTextWidth( row, gr, stringFormat, maxTextWidth ) );

							// On a filter row the operator button and clear button widths are
							// added to the running maximum, when those are shown.
							if ( row.IsFilterRow )
							{
								if ( FilterOperatorLocation.WithOperand == this.FilterOperatorLocationResolved )
									maxWidth += layout.GetIdealOperatorButtonSize().Width;

								if ( this.FilterClearButtonVisibleResolved )
									maxWidth += layout.GetIdealClearButtonSize().Width;
							}

							// Once the limit is passed the value is clamped and the rest of that
							// region is skipped; the break leaves only the inner loop, so later
							// regions are still scanned.
							if ( maxWidth > maxTextWidth )
							{
								maxWidth = maxTextWidth;
								break;
							}
						}
					}

					// Spacing and borders are added, then clamped. With a widest cell of 80,
					// spacing 2 and border 1, this gives 84.
					maxWidth = Math.Min( maxColWidth, maxWidth + cellSpacing + 2 * borderThickness );
				}
				else
				{
					// The callback collects the widest cell in its width field; without a given
					// collection the layout's root rows are used.
					UltraGridColumn.TraverseRowsCallback callback = new UltraGridColumn.TraverseRowsCallback( this, gr, stringFormat, nRows, maxTextWidth, maxRowsCollections, options );
					RowsCollection rowsToTraverse = null != rows ? rows : layout.Rows;

					rowsToTraverse.InternalTraverseRowsHelper( this.Band, callback, callback, true, true );

					maxWidth = Math.Min( maxColWidth, callback.width + cellSpacing + 2 * borderThickness );

					// A visible filter row is measured here against maxColWidth, with its operator
					// and clear buttons, spacing and borders, and can raise the result.
					if ( rowsToTraverse.IsFilterRowVisibleHelper )
					{
						int filterRowWidth = this.CalculateCellTextWidth( rowsToTraverse.FilterRow, gr, stringFormat, maxColWidth );

						if ( FilterOperatorLocation.WithOperand == this.FilterOperatorLocationResolved )
							filterRowWidth += layout.GetIdealOperatorButtonSize().Width;

						if ( this.FilterClearButtonVisibleResolved )
							filterRowWidth += layout.GetIdealClearButtonSize().Width;

						filterRowWidth += cellSpacing + 2 * borderThickness;
						maxWidth = Math.Max( maxWidth, filterRowWidth );
					}
				}

				// The StringFormat is created for this call and disposed once measuring ends.
				stringFormat.Dispose();
			}
			finally
			{
				if ( null != gr )
					layout.ReleaseCachedGraphics( gr );

				DrawUtility.EndGraphicsCaching();
			}

			return maxWidth;
		}

		#endregion // CalculateMaxCellTextWidth

		#region ShouldCellValueBeDisplayedInCard

		/// <summary>
		/// Decides whether a cell's value is shown in card view. A compressed-style row shows
		/// values only when its card is expanded. Non-variable-height cards always show them.
		/// Otherwise add and template rows show them, and other rows only when the value is not
		/// empty.
		/// </summary>
		internal bool ShouldCellValueBeDisplayedInCard( UltraGridRow row )
		{
			if ( null != row && row.IsCardStyleCompressed )
				return ! row.IsCardCompressed;

			if ( CardStyle.VariableHeight != this.Band.CardSettings.StyleResolved )
				return true;

			// This check comes after the compressed and style checks, so a null row returns true
			// for non-variable-height cards.
			if ( null == row )
				return false;

			if ( row.IsAddRow || row.IsAddRowFromTemplate || row.IsTemplateAddRow )
				return true;

			object value = row.GetCellValue( this );

			// Null and DBNull count as empty.
			if ( null == value || value is DBNull )
				return false;

			string stringValue = value as string;
			// A string counts only if something other than whitespace is left, so "  " is hidden.
			if ( null != stringValue )
				return stringValue.Trim().Length > 0;

			// Numeric and char zeros count as empty: 0, 0.0 and '\0' return false, while 5 returns
			// true.
			if ( value is int )
				return (int)value != 0;
			if ( value is uint )
				return (uint)value != 0u;
			if ( value is short )
				return (short)value != 0;
			if ( value is ushort )
				return (ushort)value != 0;
			if ( value is long )
				return (long)value != 0L;
			if ( value is ulong )
				return (ulong)value != 0ul;
			if ( value is decimal )
				return (decimal)value != 0m;
			if ( value is float )
				return (float)value != 0f;
			if ( value is double )
				return (double)value != 0d;
			if ( value is byte )
				return (byte)value != 0;
			if ( value is sbyte )
				return (sbyte)value != 0;
			if ( value is char )
				return (char)value != 0;

			// Any other type is judged by its trimmed ToString text; if ToString throws, the value
			// is treated as empty.
			try
			{
				return value.ToString().Trim().Length > 0;
			}
			catch
			{
				return false;
			}
		}

		#endregion // ShouldCellValueBeDisplayedInCard

		#region ApplyDataFilter

		/// <summary>
		/// Runs the row's resolved editor's data filter on a value. With no editor the value is
		/// returned unchanged and error stays null.
		/// </summary>
		internal object ApplyDataFilter( UltraGridRow row, object value, ConversionDirection direction, out string error )
		{
			error = null;

			EmbeddableEditorBase editor = row.GetEditorResolved( this );
			EmbeddableEditorOwnerBase owner = row.GetEditorOwnerInfo( this );

			if ( null == editor )
				return value;

			return this.ApplyDataFilter( editor, owner, row, value, direction, out error );
		}

		/// <summary>
		/// A failed conversion returns null with an error message. The editor's own message is
		/// preferred, then the resource message naming the value type and the column's DataType,
		/// then a literal fallback.
		/// </summary>
		internal object ApplyDataFilter( EmbeddableEditorBase editor, EmbeddableEditorOwnerBase owner, object ownerContext, object value, ConversionDirection direction, out string error )
		{
			error = null;

			bool isValidConversion;
			object convertedValue = editor.GetDataFilteredDestinationValue( value, direction, out isValidConversion, owner, ownerContext, out error );

			if ( ! isValidConversion )
			{
				if ( null == error || 0 == error.Length )
					error = SR.GetString( "DataErrorCellUpdateUnableToConvert", new object[] { null != value ? value.GetType().Name : "null", this.DataType } );

				if ( null == error )
					error = "Error converting.";

				convertedValue = null;
			}

			return convertedValue;
		}

		#endregion // ApplyDataFilter

		#region ConvertDisplayTextToDataValue

		/// <summary>
		/// Display text becomes a data value in three steps: display to editor, editor to owner,
		/// then conversion to the column's DataType. On any error the value is null; on success the
		/// error is null.
		/// </summary>
		internal object ConvertDisplayTextToDataValue( UltraGridRow row, string displayText, out string error )
		{
			object value = this.ApplyDataFilter( row, displayText, ConversionDirection.DisplayToEditor, out error );

			// The second step runs only if the first reported no error.
			if ( GridUtils.IsEmpty( error ) )
				value = this.ApplyDataFilter( row, value, ConversionDirection.EditorToOwner, out error );

			// A null value from the data filter skips DataType conversion and is returned as null
			// with no error.
			if ( null != value && GridUtils.IsEmpty( error ) )
			{
				value = this.ConvertValueToDataType( value );

				// A null conversion result is reported as a failure to convert from String.
				if ( null == value )
					error = SR.GetString( "DataErrorCellUpdateUnableToConvert", new object[] { "String", this.DataType } );
			}

			if ( GridUtils.IsEmpty( error ) )
				error = null;
			else
				value = null;

			return value;
		}

		#endregion // ConvertDisplayTextToDataValue

        #region GetCellText

		/// <summary>
		/// Returns the text that would be displayed for the specified value in the cell of the specified row.
		/// </summary>
		/// <param name="row">The row whose cell is used.</param>
		/// <param name="cellVal">The cell value to convert to text.</param>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public string GetCellText( UltraGridRow row, object cellVal )
        {
            // Plain-text cells skip the editor: null and DBNull show the null text, and everything
            // else shows its ToString.
            if ( this.GetCellDisplayStyleResolved( row ) == CellDisplayStyle.PlainText )
            {
                if ( null == cellVal || System.DBNull.Value == cellVal )
                    return this.NullTextResolved;

                return cellVal.ToString( );
            }

            // The editor owner info for this column is cast to the grid's owner-info base type.
            GridEmbeddableEditorOwnerInfoBase ownerInfo = (GridEmbeddableEditorOwnerInfoBase)row.GetEditorOwnerInfo(this);

            string text = null;

            EmbeddableEditorBase editor = this.GetEditor( row );

            if ( null != editor )
            {
				// The value is first converted from owner to editor form; both later steps start
				// from that result.
				object filteredValue = editor.GetDataFilteredDestinationValue(cellVal, ConversionDirection.OwnerToEditor, ownerInfo, row);

				// If the editor has a data filter, an editor-to-display conversion is tried. A
				// string from a successful, applied filter is returned as is, skipping
				// DataValueToText, password masking and casing.
				if (editor.DataFilter != null)
				{
					bool convertedDataFilter;
					bool dataFilterApplied;
					string invalidReason;

					// Use overload that accepts an out invalid reason parameter.
					object filteredDbValue = editor.GetDataFilteredDestinationValue(filteredValue, ConversionDirection.EditorToDisplay, out convertedDataFilter, ownerInfo, row, out invalidReason, false, false, out dataFilterApplied);

					// We only want to do this if the control was able to convert it.
					if (convertedDataFilter && dataFilterApplied && filteredDbValue is string)
						return (string)filteredDbValue;
				}

                text = editor.DataValueToText( filteredValue, ownerInfo, row );

				// Character casing is applied only when no password character was applied.
				if (!EditorWithText.ApplyPasswordChar(ownerInfo, row, ref text))
					EditorWithText.ApplyCharacterCasing(ownerInfo, row, ref text);
            }

            // If the editor gives no text, FormatDisplayText is used; a null value leaves null
            // text, which shows the null text.
            if ( null == text )
                text = null != cellVal ? this.FormatDisplayText( cellVal ) : null;
            
            if ( null == text )
                return this.NullTextResolved;

            return text;
        }

        // AddRow fake footers for example will have their own logic. We can't have any
        // UIElement dependencies in here.
        //
        internal string GetCellText( UltraGridRow row )
        {
            // A null row has no cell, so it gives an empty string.
            if ( null == row )
                return string.Empty;

            // On a data row with an active formula the calculated value is shown instead of the
            // stored one. An error result is shown with plain ToString, without editor formatting.
            if ( this.HasActiveFormula && row.IsDataRow )
            {
                UltraGridCell cell = row.Cells[ this ];
                bool isErrorValue;
                object formulaValue = RefUtils.GetFormulaCalcValue( cell.CalcReference, out isErrorValue, this.FormatInfo );

                if ( ! isErrorValue )
                    return this.GetCellText( row, formulaValue );

                if ( null != formulaValue && System.DBNull.Value != formulaValue )
                    return formulaValue.ToString( );
                else
                    return this.NullTextResolved;
            }

			// Otherwise the stored cell value goes through the value-based overload.
			object val = row.GetCellValue(this);
            return this.GetCellText( row, val );
		}

		/// <summary>
		/// True when the column has format info or a non-empty format string.
		/// </summary>
		private bool IsDataFormattingStipulated
		{
			get
			{
				if ( this.formatInfo != null ) 
					return true;

				return (this.format != null && this.format.Length > 0);
			}
		}

		/// <summary>
		/// Formats a value with the column's format string and format provider. With neither set,
		/// every type except DateTime just uses ToString. Any exception falls back to ToString.
		/// </summary>
		private string FormatDisplayText(object dataValue)
		{
			try
			{
				if ((this.format == null || this.format.Length < 1) &&
					this.formatInfo == null &&
					dataValue.GetType() != typeof( System.DateTime ) )
					return dataValue.ToString();

				// Strings ignore the format string; they use the format provider only when one is
				// set.
				if ( dataValue.GetType() == typeof(System.String))
				{
					if ( this.formatInfo != null)
						return ((System.String)dataValue).ToString(this.formatInfo);
					else
						return dataValue as String;
				}
				else if (dataValue.GetType() == typeof(System.Int32))
				{
					return ((System.Int32)dataValue).ToString(format, this.formatInfo);
				}
				else if (dataValue.GetType() == typeof(System.DateTime))
				{						
					// With no format string, a DateTime uses the short date pattern of the culture
					// in formatInfo, or of the current culture, so the time part is not shown.
					if ( this.format == null || this.format.Length < 1 )
					{
						System.Globalization.CultureInfo ci = this.formatInfo as System.Globalization.CultureInfo;
						if ( null == ci )
							ci = System.Globalization.CultureInfo.CurrentCulture;
						
						return ((System.DateTime)dataValue).ToString( ci.DateTimeFormat.ShortDatePattern, this.formatInfo );
					}
					else
						return ((System.DateTime)dataValue).ToString(format, this.formatInfo);
				}
				else if (dataValue.GetType() == typeof(System.DayOfWeek))
				{
					// DayOfWeek uses only the format string, as enum formatting takes no provider.
					return ((DayOfWeek)dataValue).ToString(format);
				}
				else if (dataValue.GetType() == typeof(System.UInt32))
				{
					return ((System.UInt32)dataValue).ToString(format, this.formatInfo);
				}
				else if (dataValue.GetType() == typeof(System.Int64))
				{
					return ((System.Int64)dataValue).ToString(format, this.formatInfo);
				}
				else if (dataValue.GetType() == typeof(System.UInt64))
				{
					return ((System.UInt64)dataValue).ToString(format, this.formatInfo);
				}
				else if (dataValue.GetType() == typeof(System.Int16))
				{
					return ((System.Int16)dataValue).ToString(format, this.formatInfo);
				}
				else if (dataValue.GetType() == typeof(System.UInt16))
				{
					return ((System.UInt16)dataValue).ToString(format, this.formatInfo);
				}
				else if (dataValue.GetType() == typeof(System.Double))
				{
					return ((System.Double)dataValue).ToString(format, this.formatInfo);
				}
				else if (dataValue.GetType() == typeof(System.Single))
				{
					return ((System.Single)dataValue).ToString(format, this.formatInfo);
				}
				else if (dataValue.GetType() == typeof(System.Decimal))
				{
					return ((System.Decimal)dataValue).ToString(format, this.formatInfo);
				}
				else if (dataValue.GetType() == typeof(System.Byte))
				{
					return ((System.Byte)dataValue).ToString(format, this.formatInfo);
				}
				else if (dataValue.GetType() == typeof(System.SByte))
				{
					return ((System.SByte)dataValue).ToString(format, this.formatInfo);
				}
				else if (dataValue.GetType() == typeof(System.Guid))
				{
					return ((System.Guid)dataValue).ToString(format, this.formatInfo);
				}
				else if (typeof(Color) == dataValue.GetType())
				{
					// Color ignores both the format string and the provider.
					return ((Color)dataValue).ToString();
				}
				else if (typeof(System.Boolean) == dataValue.GetType())
				{
					return ((System.Boolean)dataValue).ToString(this.formatInfo);
				}
				
			}
			catch (System.Exception)
			{}

			// Reached for types not listed above and after a formatting exception.
			return dataValue.ToString();
		}

		/// <summary>
		/// Default text alignment: left when a value list is attached; right for decimal, double,
		/// short, int, long, float and sbyte; left for any other type.
		/// </summary>
		internal Infragistics.Win.HAlign GetDefaultHorizontalTextAlignment(UltraGridRow row)
		{
			// Check to see if the column has a value list attached to it.
			if (this.GetValueList(row) != null)
				return Infragistics.Win.HAlign.Left;

			if ( this.DataType == typeof( decimal ) ||
				this.DataType == typeof( double ) ||
				this.DataType == typeof( short ) ||
				this.DataType == typeof( int ) ||
				this.DataType == typeof( long ) ||
				this.DataType == typeof( float ) ||
				this.DataType == typeof( float ) ||
				this.DataType == typeof( System.SByte ) )
				return Infragistics.Win.HAlign.Right;

			return Infragistics.Win.HAlign.Left;						
		}

        #endregion GetCellText

        /// <summary>
        /// Space is kept for the edit button only for edit-button columns. It is kept when the
        /// button element is created, when the text aligns centre or right (a Default alignment is
        /// resolved from the data type first), or when the cell is multi-line.
        /// </summary>
        internal bool ShouldBtnElementSpaceBeReserved( UltraGridRow row, ref AppearanceData appResolved, RowScrollRegion rowScrollRegion, ColScrollRegion colScrollRegion )
        {
            if ( ! this.IsColumnStyleEditButton( row ) )
                return false;

            if ( this.ShouldBtnElementBeCreated( row, rowScrollRegion, colScrollRegion ) )
                return true;

            HAlign textHAlign = appResolved.TextHAlign;

            if ( HAlign.Default == textHAlign )
                textHAlign = this.GetDefaultHorizontalTextAlignment( row );

            if ( textHAlign == HAlign.Center || textHAlign == HAlign.Right )
                return true;

            return this.IsCellMultiLine;
        }

		/// <summary>
		/// Shortcut that passes null for both scroll-region arguments.
		/// </summary>
		internal bool IsCursorOverCell( UltraGridRow row )
		{
			return this.IsCursorOverCell( row, null, null );
		}
	}
}
