#region Using directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.IGControls;
#endregion Using directives

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// The tab metrics: measuring each tab, sizing the tabs to the layout style, breaking them
	/// into rows, deciding on scroll buttons, and keeping the first displayed tab in range.
	/// </summary>
	public partial class TabManager
	{
		#region Constants

		/// <summary>
		/// Space between a tab's image and its text.
		/// </summary>
		private const int ImageTextSpacing = 3;

		#endregion Constants

		#region BaseBorderStyle

		/// <summary>
		/// The border style of the tab items for the resolved tab style.
		/// </summary>
		protected internal virtual UIElementBorderStyle BaseBorderStyle
		{
			get
			{
				switch ( this.StyleResolved )
				{
					case TabStyle.PropertyPage:
					case TabStyle.PropertyPageSelected:
						return UIElementBorderStyle.Raised;
					case TabStyle.StateButtons:
						return UIElementBorderStyle.RaisedSoft;
					case TabStyle.Wizard:
						return UIElementBorderStyle.None;
					case TabStyle.VisualStudio:
						return UIElementBorderStyle.RaisedSoft;
					default:
						return UIElementBorderStyle.Solid;
				}
			}
		}

		#endregion BaseBorderStyle

		#region GetTabItemMetrics

		/// <summary>
		/// Returns the metrics of the tab, measuring it when it has none yet or when all metrics
		/// were dirtied since. The metrics live in the tab's <see cref="ITabItem.Tag"/>.
		/// </summary>
		private TabItemMetrics GetTabItemMetrics( ITabItem tab )
		{
			TabItemMetrics metrics = tab.Tag as TabItemMetrics;

			if ( metrics == null )
			{
				metrics = new TabItemMetrics();
				tab.Tag = metrics;
			}

			if ( metrics.metricsVersion != this.metricsVersion || metrics.OriginalDisplaySize.IsEmpty || metrics.DisplaySize.IsEmpty )
			{
				if ( metrics.metricsVersion != this.metricsVersion )
				{
					metrics.TextSize = Size.Empty;
					metrics.ImageSize = Size.Empty;
					metrics.HasText = DefaultableBoolean.Default;
					metrics.HasImage = DefaultableBoolean.Default;
				}

				this.MeasureTabItem( tab, metrics );
				metrics.metricsVersion = this.metricsVersion;
				metrics.DisplaySize = metrics.OriginalDisplaySize;
			}

			return metrics;
		}

		/// <summary>
		/// Measures the image and text of the tab and derives its natural size: content plus
		/// padding, the close button when it is shown on the tab, and the borders.
		/// </summary>
		private void MeasureTabItem( ITabItem tab, TabItemMetrics metrics )
		{
			TabState state = this.tabProvider.GetTabItemState( tab );
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRender;
			tab.ResolveAppearance( state, ref appearance, ref flags );

			metrics.TextHAlign = appearance.TextHAlign;
			metrics.TextVAlign = appearance.TextVAlign;
			metrics.ImageHAlign = appearance.ImageHAlign;
			metrics.ImageVAlign = appearance.ImageVAlign;

			bool verticalText = this.IsVerticalText;

			// Image
			if ( metrics.HasImage == DefaultableBoolean.Default )
			{
				Image image = appearance.GetImage( this.GetImageList( tab ) );
				metrics.HasImage = image != null ? DefaultableBoolean.True : DefaultableBoolean.False;

				if ( image != null )
				{
					Size imageSize = tab.ImageSize;

					if ( imageSize.IsEmpty )
						imageSize = this.tabProvider.ImageSize;

					if ( imageSize.IsEmpty )
						imageSize = image.Size;

					metrics.ImageSize = verticalText ? new Size( imageSize.Height, imageSize.Width ) : imageSize;
				}
				else
					metrics.ImageSize = Size.Empty;
			}

			// Text
			if ( metrics.HasText == DefaultableBoolean.Default )
			{
				string text = tab.Text;
				metrics.HasText = string.IsNullOrEmpty( text ) ? DefaultableBoolean.False : DefaultableBoolean.True;

				if ( metrics.HasText == DefaultableBoolean.True )
				{
					Size textSize = MeasureTabText( text, this.MetricsFont );
					metrics.TextSize = verticalText ? new Size( textSize.Height, textSize.Width ) : textSize;
				}
				else
				{
					// An empty tab is as tall as a line of text.
					Font font = this.MetricsFont;
					int height = font != null ? font.Height : SystemInformation.MenuFont.Height;
					metrics.TextSize = verticalText ? new Size( height, 0 ) : new Size( 0, height );
				}
			}

			// Content: image and text side by side along the text direction.
			Size total;

			if ( verticalText )
			{
				total = new Size(
					Math.Max( metrics.ImageSize.Width, metrics.TextSize.Width ),
					metrics.ImageSize.Height + metrics.TextSize.Height +
					( metrics.HasImage == DefaultableBoolean.True && metrics.HasText == DefaultableBoolean.True ? ImageTextSpacing : 0 ) );
			}
			else
			{
				total = new Size(
					metrics.ImageSize.Width + metrics.TextSize.Width +
					( metrics.HasImage == DefaultableBoolean.True && metrics.HasText == DefaultableBoolean.True ? ImageTextSpacing : 0 ),
					Math.Max( metrics.ImageSize.Height, metrics.TextSize.Height ) );
			}

			metrics.TotalSize = total;

			Size buttonSize = this.ShowCloseButton( tab ) ? this.ButtonSize : Size.Empty;
			this.AddButtonSizeAndTabPadding( ref total, buttonSize );

			total = this.AddTabBorders( tab, total, this.CalculateTabBorderWidths() );

			// The text direction and the strip direction differ for rotated strips: a vertical
			// strip with horizontal text stacks the tabs by their height already.
			metrics.FixedWidth = tab.FixedWidth;
			metrics.OriginalDisplaySize = total;
		}

		private static Size MeasureTabText( string text, Font font )
		{
			if ( font == null )
				font = Control.DefaultFont;

			Size size = TextRenderer.MeasureText( text, font, Size.Empty, TextFormatFlags.SingleLine | TextFormatFlags.NoPadding );
			return new Size( size.Width + 2, size.Height );
		}

		private UIElementBorderWidths CalculateTabBorderWidths()
		{
			return DrawUtility.CalculateBorderWidths( this.BaseBorderStyle, Border3DSide.All, (UIElement)null );
		}

		#endregion GetTabItemMetrics

		#region ResetTabItemExtent

		/// <summary>
		/// Sets the extent along the strip of a tab of a compressed layout: the selected tab gets
		/// its full extent, the others only their image.
		/// </summary>
		private void ResetTabItemExtent( ITabItem tab, int extent )
		{
			if ( tab == null || extent <= 0 )
				return;

			TabItemMetrics metrics = this.GetTabItemMetrics( tab );

			if ( this.IsVerticalTab )
				metrics.DisplaySize.Height = extent;
			else
				metrics.DisplaySize.Width = extent;

			this.tabListDirty = true;
		}

		#endregion ResetTabItemExtent

		#region GetTabArea / GetRowArea

		/// <summary>
		/// The size available to the tabs themselves: the provider's area less the margins, the
		/// space before and after the tabs, and the buttons of the strip.
		/// </summary>
		private Size GetTabArea()
		{
			Size size = this.tabProvider.MaxAvailableTabAreaSize;
			Margins margins = this.TabAreaMargins;

			if ( margins != null )
			{
				size.Width -= margins.Left + margins.Right;
				size.Height -= margins.Top + margins.Bottom;
			}

			bool vertical = this.IsVerticalTab;
			int along = vertical ? size.Height : size.Width;

			along -= this.SpaceBeforeTabsResolved + this.SpaceAfterTabsResolved;

			Size button = this.ButtonSize;
			int buttonAlong = vertical ? button.Height : button.Width;

			if ( this.cachedScrollButtonsRequired )
			{
				if ( this.IsMultiRowTabStyle )
					along -= buttonAlong;
				else
					along -= this.cachedScrollButtonAreaSize.Width;
			}

			if ( this.ShowTabListButton )
				along -= buttonAlong;

			if ( this.ShowCloseButton( null ) )
				along -= buttonAlong;

			NewTabButtonLocation newTabLocation = this.NewTabButtonLocation;

			if ( newTabLocation == NewTabButtonLocation.Start || newTabLocation == NewTabButtonLocation.End )
				along -= buttonAlong;
			else if ( newTabLocation == NewTabButtonLocation.AfterTabs )
				along -= buttonAlong + Math.Max( 0, this.InterTabSpacingResolved );

			along = Math.Max( 0, along );

			if ( vertical )
				size.Height = along;
			else
				size.Width = along;

			size.Width = Math.Max( 0, size.Width );
			size.Height = Math.Max( 0, size.Height );
			return size;
		}

		/// <summary>
		/// The rectangle of the displayed rows, relative to the tab area's origin.
		/// </summary>
		private Rectangle GetRowArea()
		{
			Size area = this.GetTabArea();
			int rowsExtent = this.cachedTabRowsVisible * this.cachedTabRowHeight +
				Math.Max( 0, this.cachedTabRowsVisible - 1 ) * this.InterRowSpacingResolved;

			return this.IsVerticalTab
				? new Rectangle( 0, this.SpaceBeforeTabsResolved, rowsExtent, area.Height )
				: new Rectangle( this.SpaceBeforeTabsResolved, 0, area.Width, rowsExtent );
		}

		#endregion GetTabArea / GetRowArea

		#region CalculateAllMetrics

		/// <summary>
		/// Lays out all visible tabs: measures them, sizes them to the layout style, breaks
		/// multi-row layouts into rows, and works out the row height, the number of rows, the
		/// scroll buttons and the sizes of the tab area.
		/// </summary>
		private void CalculateAllMetrics()
		{
			this.tabListDirty = false;
			this.tabAreaSizeVersion = this.metricsVersion;
			this.cachedMaxAvailableSize = this.tabProvider.MaxAvailableTabAreaSize;
			this.cachedBorderWidths = this.CalculateTabBorderWidths();
			this.cachedIsFixedSize = this.IsFixedSize;

			bool vertical = this.IsVerticalTab;
			int spacing = this.InterTabSpacingResolved;
			TabLayoutStyle layout = this.tabProvider.TabLayoutStyle;

			IList allTabs = this.tabProvider.Tabs;
			List<ITabItem> tabs = new List<ITabItem>( allTabs.Count );

			foreach ( ITabItem tab in allTabs )
			{
				if ( tab != null && tab.Visible )
				{
					TabItemMetrics metrics = this.GetTabItemMetrics( tab );
					metrics.DisplaySize = metrics.OriginalDisplaySize;
					metrics.TabRowNumber = 1;
					tabs.Add( tab );
				}
			}

			this.cachedTabCount = tabs.Count;
			this.cachedVisibleTabCount = tabs.Count;

			// Row height: the largest tab across the strip, or the provider's fixed tab size.
			Size tabSize = this.tabProvider.TabSize;
			int rowHeight = 0;

			foreach ( ITabItem tab in tabs )
			{
				Size display = this.GetTabItemMetrics( tab ).DisplaySize;
				rowHeight = Math.Max( rowHeight, vertical ? display.Width : display.Height );
			}

			int fixedCross = vertical ? tabSize.Width : tabSize.Height;

			if ( fixedCross > 0 )
				rowHeight = fixedCross;

			if ( rowHeight <= 0 )
			{
				Font font = this.MetricsFont;
				rowHeight = ( font != null ? font.Height : Control.DefaultFont.Height ) + 2 * ( vertical ? this.tabProvider.TabPadding.Width : this.tabProvider.TabPadding.Height ) + 4;
			}

			this.cachedTabRowHeight = rowHeight;

			// Extent along the strip: fixed sizes, per-tab fixed widths, then the limits.
			int fixedAlong = vertical ? tabSize.Height : tabSize.Width;
			int maxNatural = 0;

			foreach ( ITabItem tab in tabs )
			{
				Size display = this.GetTabItemMetrics( tab ).DisplaySize;
				maxNatural = Math.Max( maxNatural, vertical ? display.Height : display.Width );
			}

			this.cachedFixedSize = vertical ? new Size( rowHeight, fixedAlong > 0 ? fixedAlong : maxNatural ) : new Size( fixedAlong > 0 ? fixedAlong : maxNatural, rowHeight );

			int minWidth = this.MinTabWidthResolved;
			int maxWidth = this.tabProvider.MaxTabWidth;

			foreach ( ITabItem tab in tabs )
			{
				TabItemMetrics metrics = this.GetTabItemMetrics( tab );
				int along = vertical ? metrics.DisplaySize.Height : metrics.DisplaySize.Width;

				if ( this.cachedIsFixedSize )
					along = fixedAlong > 0 ? fixedAlong : maxNatural;

				if ( metrics.FixedWidth > 0 )
					along = metrics.FixedWidth;

				if ( maxWidth > 0 && along > maxWidth )
					along = maxWidth;

				if ( along < minWidth )
					along = minWidth;

				metrics.DisplaySize = vertical ? new Size( rowHeight, along ) : new Size( along, rowHeight );
				metrics.OriginalDisplaySize = metrics.DisplaySize;
			}

			// Scroll buttons are first assumed away, so the area is the widest possible.
			this.cachedScrollButtonsRequired = false;
			this.cachedScrollButtonAreaSize = Size.Empty;

			Size area = this.GetTabArea();
			int areaAlong = vertical ? area.Height : area.Width;

			int rows = 1;

			if ( this.IsMultiRowTabStyle )
				rows = this.BreakIntoRows( tabs, areaAlong, vertical, spacing, layout );
			else
				this.SizeSingleRow( tabs, areaAlong, vertical, spacing, layout );

			this.cachedTabRowsTotal = Math.Max( 1, rows );

			int maxVisibleRows = this.tabProvider.MaxVisibleTabRows;
			this.cachedTabRowsVisible = maxVisibleRows > 0 ? Math.Min( maxVisibleRows, this.cachedTabRowsTotal ) : this.cachedTabRowsTotal;

			// The first tab of each row.
			List<ITabItem> rowStarts = this.FirstVisibleTabsOnRowArray;
			rowStarts.Clear();
			int lastRow = 0;

			foreach ( ITabItem tab in tabs )
			{
				int row = this.GetTabItemMetrics( tab ).TabRowNumber;

				if ( row != lastRow )
				{
					rowStarts.Add( tab );
					lastRow = row;
				}
			}

			this.cachedLastMetricsRowFirstTab = rowStarts.Count > 0 ? rowStarts[rowStarts.Count - 1] : null;
			this.cachedLastMetricsRowLastTab = tabs.Count > 0 ? tabs[tabs.Count - 1] : null;

			// Required size: the longest row and all rows.
			int longestRow = 0;

			for ( int row = 1; row <= this.cachedTabRowsTotal; row++ )
				longestRow = Math.Max( longestRow, this.GetRowExtent( tabs, row, vertical, spacing ) );

			int rowsExtent = this.cachedTabRowsTotal * rowHeight + ( this.cachedTabRowsTotal - 1 ) * this.InterRowSpacingResolved;
			this.cachedRequiredTabAreaSize = vertical ? new Size( rowsExtent, longestRow ) : new Size( longestRow, rowsExtent );

			// Scroll buttons
			DefaultableBoolean scrollRequired = this.AreScrollButtonsRequired;

			if ( scrollRequired == DefaultableBoolean.Default )
			{
				if ( this.IsMultiRowTabStyle )
					this.cachedScrollButtonsRequired = this.cachedTabRowsTotal > this.cachedTabRowsVisible;
				else
					this.cachedScrollButtonsRequired = longestRow > areaAlong;
			}
			else
				this.cachedScrollButtonsRequired = scrollRequired == DefaultableBoolean.True && tabs.Count > 0;

			int visibleRowsExtent = this.cachedTabRowsVisible * rowHeight + Math.Max( 0, this.cachedTabRowsVisible - 1 ) * this.InterRowSpacingResolved;

			if ( this.cachedScrollButtonsRequired )
			{
				Size button = this.ButtonSize;
				int buttonAlong = vertical ? button.Height : button.Width;
				int buttonCross = vertical ? button.Width : button.Height;

				if ( this.IsMultiRowTabStyle )
					this.cachedScrollButtonAreaSize = new Size( buttonAlong, visibleRowsExtent );
				else
				{
					int count = Math.Max( 2, this.ScrollButtonCount );
					this.cachedScrollButtonAreaSize = new Size( count * buttonAlong, buttonCross );
				}

				// The buttons take room, so single rows are sized again for the smaller area.
				if ( !this.IsMultiRowTabStyle )
				{
					area = this.GetTabArea();
					areaAlong = vertical ? area.Height : area.Width;
					this.SizeSingleRow( tabs, areaAlong, vertical, spacing, layout );
				}
			}

			this.cachedCanFitAllTabsInView = this.IsMultiRowTabStyle
				? this.cachedTabRowsTotal <= this.cachedTabRowsVisible
				: this.GetRowExtent( tabs, 1, vertical, spacing ) <= areaAlong;

			int scrollTrack = this.tabProvider.ScrollTrackExtent;
			this.cachedScrollTrackExtent = scrollTrack > 0 ? scrollTrack : DefaultSingleRowScrollTrackExtent;

			// The whole tab area: the full available extent along the strip, the displayed rows
			// plus the raised selected tab and the line to the client across it.
			int cross = visibleRowsExtent + this.SelectTabHeightIncrease + ( this.DisplayTabClientEdge ? this.TabLineHeight : 0 );
			Margins margins = this.TabAreaMargins;

			if ( margins != null )
				cross += vertical ? margins.Left + margins.Right : margins.Top + margins.Bottom;

			if ( tabs.Count == 0 && this.NewTabButtonLocationResolved == NewTabButtonLocation.None )
				cross = 0;

			this.cachedTabAreaSize = vertical
				? new Size( cross, this.cachedMaxAvailableSize.Height )
				: new Size( this.cachedMaxAvailableSize.Width, cross );
		}

		/// <summary>
		/// Sizes the tabs of a single row to the layout style: justified and size-to-fit styles
		/// fill the area, compressed styles shrink to it.
		/// </summary>
		private void SizeSingleRow( List<ITabItem> tabs, int areaAlong, bool vertical, int spacing, TabLayoutStyle layout )
		{
			foreach ( ITabItem tab in tabs )
			{
				TabItemMetrics metrics = this.GetTabItemMetrics( tab );
				metrics.DisplaySize = metrics.OriginalDisplaySize;
				metrics.TabRowNumber = 1;
			}

			if ( tabs.Count == 0 || areaAlong <= 0 )
				return;

			int extent = this.GetRowExtent( tabs, 1, vertical, spacing );
			int difference = areaAlong - extent;

			switch ( layout )
			{
				case TabLayoutStyle.SingleRowJustified:
				case TabLayoutStyle.SingleRowSizeToFit:
					if ( difference != 0 )
						this.AdjustTabsProportionally( tabs, 0, tabs.Count, vertical, difference, difference > 0,
							difference > 0 ? this.MaximumSizeToFitAdjustment : 0 );
					break;

				case TabLayoutStyle.SingleRowCompressed:
				case TabLayoutStyle.SingleRowCompress:
					if ( difference < 0 )
						this.CompressTabs( tabs, vertical, difference );
					break;

				case TabLayoutStyle.SingleRowTabsPerRow:
				{
					int perRow = Math.Max( 1, this.tabProvider.TabsPerRow );
					int each = Math.Max( this.MinTabWidthResolved, ( areaAlong - ( perRow - 1 ) * spacing ) / perRow );

					foreach ( ITabItem tab in tabs )
						this.SetAlong( this.GetTabItemMetrics( tab ), vertical, each );
					break;
				}
			}
		}

		/// <summary>
		/// Shrinks a compressed row: unselected tabs give up their text first, down to their
		/// image, and the selected tab keeps its extent.
		/// </summary>
		private void CompressTabs( List<ITabItem> tabs, bool vertical, int difference )
		{
			int minWidth = this.MinTabWidthResolved;
			int imageExtent = minWidth;

			foreach ( ITabItem tab in tabs )
			{
				TabItemMetrics metrics = this.GetTabItemMetrics( tab );
				Size padding = this.tabProvider.TabPadding;
				int image = ( vertical ? metrics.ImageSize.Height + padding.Height * 2 : metrics.ImageSize.Width + padding.Width * 2 );
				imageExtent = Math.Max( imageExtent, image );
			}

			ITabItem selected = this.selectedTabItem;
			this.cachedCompressedImageExtent = imageExtent;
			this.cachedCompressedSelectedExtent = selected != null && selected.Visible
				? this.GetAlong( this.GetTabItemMetrics( selected ), vertical )
				: imageExtent;

			int shortage = -difference;

			foreach ( ITabItem tab in tabs )
			{
				if ( shortage <= 0 )
					break;

				if ( tab == selected )
					continue;

				TabItemMetrics metrics = this.GetTabItemMetrics( tab );
				int along = this.GetAlong( metrics, vertical );
				int reduced = Math.Max( imageExtent, along - shortage );
				shortage -= along - reduced;
				this.SetAlong( metrics, vertical, reduced );
			}

			if ( shortage > 0 )
				this.AdjustTabsProportionally( tabs, 0, tabs.Count, vertical, -shortage, false );
		}

		/// <summary>
		/// Breaks the tabs into rows that fit the area and sizes them to the layout style.
		/// Returns the number of rows.
		/// </summary>
		private int BreakIntoRows( List<ITabItem> tabs, int areaAlong, bool vertical, int spacing, TabLayoutStyle layout )
		{
			if ( tabs.Count == 0 )
				return 1;

			int row = 1;
			int used = 0;
			int inRow = 0;
			int perRow = layout == TabLayoutStyle.MultiRowTabsPerRow ? Math.Max( 1, this.tabProvider.TabsPerRow ) : int.MaxValue;

			if ( layout == TabLayoutStyle.MultiRowTabsPerRow && areaAlong > 0 )
			{
				int each = Math.Max( this.MinTabWidthResolved, ( areaAlong - ( perRow - 1 ) * spacing ) / perRow );

				foreach ( ITabItem tab in tabs )
					this.SetAlong( this.GetTabItemMetrics( tab ), vertical, each );
			}

			foreach ( ITabItem tab in tabs )
			{
				TabItemMetrics metrics = this.GetTabItemMetrics( tab );
				int along = this.GetAlong( metrics, vertical );
				int needed = inRow == 0 ? along : used + spacing + along;

				if ( inRow > 0 && ( inRow >= perRow || ( areaAlong > 0 && needed > areaAlong ) ) )
				{
					row++;
					used = along;
					inRow = 1;
				}
				else
				{
					used = needed;
					inRow++;
				}

				metrics.TabRowNumber = row;
			}

			// Size-to-fit rows stretch to the area (the last one only for the fixed style).
			if ( areaAlong > 0 && ( layout == TabLayoutStyle.MultiRowSizeToFit || layout == TabLayoutStyle.MultiRowFixed ) )
			{
				for ( int r = 1; r <= row; r++ )
				{
					if ( layout == TabLayoutStyle.MultiRowFixed && r == row && row > 1 )
						continue;

					int start = -1, count = 0;

					for ( int i = 0; i < tabs.Count; i++ )
					{
						if ( this.GetTabItemMetrics( tabs[i] ).TabRowNumber == r )
						{
							if ( start < 0 )
								start = i;
							count++;
						}
					}

					if ( start < 0 )
						continue;

					int difference = areaAlong - this.GetRowExtent( tabs, r, vertical, spacing );

					if ( difference > 0 && ( layout == TabLayoutStyle.MultiRowSizeToFit || row > 1 ) )
						this.AdjustTabsProportionally( tabs, start, count, vertical, difference, true );
				}
			}

			return row;
		}

		private int GetRowExtent( List<ITabItem> tabs, int row, bool vertical, int spacing )
		{
			int extent = 0;
			int count = 0;

			foreach ( ITabItem tab in tabs )
			{
				TabItemMetrics metrics = this.GetTabItemMetrics( tab );

				if ( metrics.TabRowNumber != row )
					continue;

				extent += this.GetAlong( metrics, vertical );
				count++;
			}

			if ( count > 1 )
				extent += ( count - 1 ) * spacing;

			return extent;
		}

		private int GetAlong( TabItemMetrics metrics, bool vertical )
		{
			return vertical ? metrics.DisplaySize.Height : metrics.DisplaySize.Width;
		}

		private void SetAlong( TabItemMetrics metrics, bool vertical, int along )
		{
			if ( vertical )
				metrics.DisplaySize.Height = along;
			else
				metrics.DisplaySize.Width = along;
		}

		#endregion CalculateAllMetrics

		#region First displayed tab

		/// <summary>
		/// Makes sure the first displayed tab is a visible tab of this manager and, for multi-row
		/// layouts, the first tab of its row with the displayed rows not running past the last row.
		/// </summary>
		private void VerifyFirstDisplayedTabItem()
		{
			ITabItem first = this.firstDisplayedTabItem;

			if ( first == null )
				return;

			IList tabs = this.tabProvider.Tabs;
			int index = tabs.IndexOf( first );

			if ( index < 0 || !first.Visible )
			{
				// Take the nearest visible tab at or after the old position, else before it.
				ITabItem replacement = null;
				int start = Math.Min( Math.Max( 0, index < 0 ? this.firstDisplayedTabItemIndex : index ), tabs.Count - 1 );

				for ( int i = start; i >= 0 && i < tabs.Count; i++ )
				{
					ITabItem tab = tabs[i] as ITabItem;

					if ( tab != null && tab.Visible )
					{
						replacement = tab;
						break;
					}
				}

				if ( replacement == null )
				{
					for ( int i = Math.Min( start, tabs.Count - 1 ); i >= 0; i-- )
					{
						ITabItem tab = tabs[i] as ITabItem;

						if ( tab != null && tab.Visible )
						{
							replacement = tab;
							break;
						}
					}
				}

				this.firstDisplayedTabItem = replacement;
				this.firstDisplayedTabItemIndex = replacement != null ? replacement.Index : 0;
				first = replacement;
			}
			else
				this.firstDisplayedTabItemIndex = first.Index;

			if ( first == null || !this.IsMultiRowTabStyle || this.inVerifyMetrics == false && this.tabListDirty )
				return;

			// Multi-row: the first displayed tab starts a row, and enough rows follow it.
			int row = this.GetTabItemMetrics( first ).TabRowNumber;
			int lastFirstRow = Math.Max( 1, this.cachedTabRowsTotal - this.cachedTabRowsVisible + 1 );

			if ( row > lastFirstRow )
				row = lastFirstRow;

			List<ITabItem> rowStarts = this.FirstVisibleTabsOnRowArray;

			if ( row >= 1 && row <= rowStarts.Count )
			{
				ITabItem rowFirst = rowStarts[row - 1];

				if ( rowFirst != null && rowFirst != first )
				{
					this.firstDisplayedTabItem = rowFirst;
					this.firstDisplayedTabItemIndex = rowFirst.Index;
				}
			}
		}

		/// <summary>
		/// Makes <paramref name="tab"/> the first displayed tab. With
		/// <paramref name="fireEvents"/>, TabScrolling (cancelable) and TabScrolled are raised
		/// around the change. Returns true when the first displayed tab changed.
		/// </summary>
		private bool InitializeFirstDisplayedTabItem( ITabItem tab, ScrollType scrollType, int scrollIncrement, bool fireEvents )
		{
			if ( tab != null && ( !tab.Visible || this.tabProvider.Tabs.IndexOf( tab ) < 0 ) )
				return false;

			if ( tab == this.firstDisplayedTabItem )
				return false;

			if ( fireEvents && this.TabScrolling != null )
			{
				TabScrollingEventArgs e = new TabScrollingEventArgs( scrollType, scrollIncrement );
				this.TabScrolling( this, e );

				if ( e.Cancel )
					return false;
			}

			this.firstDisplayedTabItem = tab;
			this.firstDisplayedTabItemIndex = tab != null ? tab.Index : 0;

			if ( this.IsMultiRowTabStyle )
				this.VerifyFirstDisplayedTabItem();

			this.InitializeScrollBar();
			this.Dirty( true, false, false );

			if ( fireEvents && this.TabScrolled != null )
				this.TabScrolled( this, new TabScrolledEventArgs( scrollType, scrollIncrement ) );

			return true;
		}

		/// <summary>
		/// After a selection, scrolls the selected tab into view (a multi-row layout that moves
		/// the selected row next to the client does so by its own row order).
		/// </summary>
		private void RepositionTabAfterSelection()
		{
			ITabItem selected = this.selectedTabItem;

			if ( selected == null || !selected.Visible )
				return;

			this.EnsureTabItemInView( selected );
		}

		/// <summary>
		/// True when the tab lies within the displayed part of the strip;
		/// <paramref name="allowPartial"/> also counts a tab cut off at the end.
		/// </summary>
		private bool IsTabItemInView( ITabItem tab, bool allowPartial )
		{
			if ( tab == null || !tab.Visible )
				return false;

			this.VerifyMetrics();

			ITabItem first = this.FirstDisplayedTabItem;

			if ( first == null )
				return false;

			IList tabs = this.tabProvider.Tabs;
			int tabIndex = tabs.IndexOf( tab );
			int firstIndex = tabs.IndexOf( first );

			if ( tabIndex < firstIndex )
				return false;

			if ( this.IsMultiRowTabStyle )
			{
				int firstRow = this.GetTabItemMetrics( first ).TabRowNumber;
				int row = this.GetTabItemMetrics( tab ).TabRowNumber;
				return row >= firstRow && row < firstRow + this.cachedTabRowsVisible;
			}

			bool vertical = this.IsVerticalTab;
			Size area = this.GetTabArea();
			int available = vertical ? area.Height : area.Width;
			int spacing = this.InterTabSpacingResolved;
			int position = 0;

			for ( int i = firstIndex; i < tabs.Count; i++ )
			{
				ITabItem t = tabs[i] as ITabItem;

				if ( t == null || !t.Visible )
					continue;

				int along = this.GetAlong( this.GetTabItemMetrics( t ), vertical );

				if ( t == tab )
					return allowPartial ? position < available : position + along <= available;

				position += along + spacing;

				if ( position >= available )
					return false;
			}

			return false;
		}

		/// <summary>
		/// The last tab that is displayed completely (or, with <paramref name="allowPartial"/>,
		/// at least partly) from the first displayed tab on.
		/// </summary>
		private ITabItem GetLastTabItemInView( bool allowPartial )
		{
			ITabItem first = this.FirstDisplayedTabItem;

			if ( first == null )
				return null;

			ITabItem last = first;

			for ( ITabItem tab = first; tab != null; tab = this.GetNextVisibleTabItem( tab ) )
			{
				if ( !this.IsTabItemInView( tab, allowPartial ) )
					break;

				last = tab;
			}

			return last;
		}

		/// <summary>
		/// The tab that starts the page after the one beginning at <paramref name="tab"/>: the tab
		/// after the last one fully in view (for multi-row layouts, the first tab of the row a
		/// page of rows further on).
		/// </summary>
		private ITabItem GetFirstVisibleTabOnNextPage( ITabItem tab )
		{
			if ( tab == null )
				return null;

			if ( this.IsMultiRowTabStyle )
			{
				int row = this.GetTabItemMetrics( tab ).TabRowNumber + Math.Max( 1, this.cachedTabRowsVisible );
				return row <= this.cachedTabRowsTotal ? this.GetFirstVisibleTabOnRow( row ) : null;
			}

			ITabItem last = this.GetLastTabThatCanFit( tab.Index, true, false );
			ITabItem next = last != null ? this.GetNextVisibleTabItem( last ) : null;

			return next;
		}

		/// <summary>
		/// The tab that starts the page before the one beginning at <paramref name="tab"/>.
		/// </summary>
		private ITabItem GetFirstVisibleTabOnPreviousPage( ITabItem tab )
		{
			if ( tab == null )
				return null;

			if ( this.IsMultiRowTabStyle )
			{
				int row = this.GetTabItemMetrics( tab ).TabRowNumber - Math.Max( 1, this.cachedTabRowsVisible );
				return row >= 1 ? this.GetFirstVisibleTabOnRow( row ) : ( this.GetTabItemMetrics( tab ).TabRowNumber > 1 ? this.GetFirstVisibleTabOnRow( 1 ) : null );
			}

			ITabItem previous = this.GetPreviousVisibleTabItem( tab );

			if ( previous == null )
				return null;

			return this.GetLastTabThatCanFit( previous.Index, false, false );
		}

		#endregion First displayed tab

		#region Scrolling

		/// <summary>
		/// True when the button scrolls back toward the first tab. The buttons follow the reading
		/// direction of the strip, which runs from the right or the bottom for the
		/// *Right and *Bottom orientations.
		/// </summary>
		private bool IsScrollBackButton( ScrollButton direction )
		{
			bool back = direction == ScrollButton.Left || direction == ScrollButton.Up || direction == ScrollButton.Min;

			switch ( this.TabOrientationResolved )
			{
				case TabOrientation.TopRight:
				case TabOrientation.BottomRight:
					if ( !this.IsMultiRowTabStyle )
						back = !back;
					break;
				case TabOrientation.LeftBottom:
				case TabOrientation.RightBottom:
					if ( !this.IsMultiRowTabStyle )
						back = !back;
					break;
			}

			return back;
		}

		/// <summary>
		/// The kind of scroll a button performs.
		/// </summary>
		private ScrollType GetScrollType( ScrollButton direction, SpinButtonTypes spinButtonType )
		{
			bool back = this.IsScrollBackButton( direction );

			switch ( spinButtonType )
			{
				case SpinButtonTypes.FirstOrLast:
					return back ? ScrollType.First : ScrollType.Last;
				case SpinButtonTypes.NextOrPreviousPage:
					return back ? ScrollType.PreviousPage : ScrollType.NextPage;
				case SpinButtonTypes.NextOrPreviousItem:
					return back ? ScrollType.Previous : ScrollType.Next;
				default:
					return ScrollType.Other;
			}
		}

		/// <summary>
		/// Sets the scroll bar (used by the scroll track) to the tabs or rows and the first
		/// displayed one.
		/// </summary>
		private void InitializeScrollBar()
		{
			if ( this.scrollBarInfo == null || this.inInitializeScrollBar )
				return;

			this.inInitializeScrollBar = true;

			try
			{
				int count;
				int position;
				int page;
				ITabItem first = this.firstDisplayedTabItem;

				if ( this.IsMultiRowTabStyle )
				{
					count = Math.Max( 1, this.cachedTabRowsTotal );
					position = first != null ? this.GetTabItemMetrics( first ).TabRowNumber - 1 : 0;
					page = Math.Max( 1, this.cachedTabRowsVisible );
				}
				else
				{
					count = Math.Max( 1, this.cachedVisibleTabCount );
					position = 0;

					if ( first != null )
					{
						foreach ( ITabItem tab in this.tabProvider.Tabs )
						{
							if ( tab == first )
								break;

							if ( tab.Visible )
								position++;
						}
					}

					ITabItem last = first != null ? this.GetLastTabThatCanFit( first.Index, true, false ) : null;
					page = 1;

					if ( first != null && last != null )
					{
						page = 0;

						for ( ITabItem tab = first; tab != null; tab = this.GetNextVisibleTabItem( tab ) )
						{
							page++;

							if ( tab == last )
								break;
						}
					}
				}

				ScrollBarInfo info = this.scrollBarInfo;
				int maximum = Math.Max( 0, count - 1 );

				info.Minimum = 0;
				info.Maximum = maximum;
				info.SmallChange = 1;
				info.LargeChange = Math.Max( 1, page );

				if ( this.InvertScrollBarValues )
					position = maximum - position;

				info.Value = Math.Max( 0, Math.Min( maximum, position ) );
			}
			finally
			{
				this.inInitializeScrollBar = false;
			}
		}

		/// <summary>
		/// Moving the scroll track's thumb makes the tab (or row) at its value the first displayed.
		/// </summary>
		private void OnScrollBarScroll( object sender, ScrollEventArgs e )
		{
			if ( this.inInitializeScrollBar || e.Type == ScrollEventType.EndScroll )
				return;

			int value = e.NewValue;

			if ( this.InvertScrollBarValues && this.scrollBarInfo != null )
				value = this.scrollBarInfo.Maximum - value;

			ITabItem target = null;

			if ( this.IsMultiRowTabStyle )
				target = this.GetFirstVisibleTabOnRow( value + 1 );
			else
			{
				int index = 0;

				foreach ( ITabItem tab in this.tabProvider.Tabs )
				{
					if ( !tab.Visible )
						continue;

					if ( index == value )
					{
						target = tab;
						break;
					}

					index++;
				}
			}

			if ( target != null )
				this.InitializeFirstDisplayedTabItem( target, ScrollType.Other, 0, true );
		}

		#endregion Scrolling

		#region Tab list menu

		/// <summary>
		/// Selects the tab of a tab list menu item.
		/// </summary>
		private void OnTabListContextMenuClick( object sender, EventArgs e )
		{
			MenuItem item = sender as MenuItem;
			ITabItem tab = item != null ? item.Tag as ITabItem : null;

			if ( tab == null || !tab.Visible || !tab.Enabled )
				return;

			this.SelectedTabItem = tab;
			this.EnsureTabItemInView( tab );
		}

		/// <summary>
		/// Removes the items of the tab list menu, and with <paramref name="disposeImages"/> also
		/// the image copies kept for them.
		/// </summary>
		private void DisposeTabListMenuItems( bool disposeImages )
		{
			IGContextMenu menu = this.tabListContextMenu;

			if ( menu != null )
			{
				MenuItem[] items = new MenuItem[menu.MenuItems.Count];
				menu.MenuItems.CopyTo( items, 0 );
				menu.MenuItems.Clear();

				foreach ( MenuItem item in items )
				{
					if ( item == null )
						continue;

					item.Click -= this.TabListContextMenuClickEventHandler;
					item.Dispose();
				}
			}

			if ( disposeImages && this.tabListMenuItemImages != null )
			{
				foreach ( object image in this.tabListMenuItemImages.Values )
				{
					Image img = image as Image;

					if ( img != null )
						img.Dispose();
				}

				this.tabListMenuItemImages.Clear();
			}
		}

		#endregion Tab list menu
	}
}
