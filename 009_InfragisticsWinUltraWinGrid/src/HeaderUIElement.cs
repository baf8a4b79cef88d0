using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Automation.Provider;
using System.Windows.Automation;
using Infragistics.Win.Layout;
using Infragistics.Win.AppStyling;


 namespace Infragistics.Win.UltraWinGrid
{
    #region HeaderUIElement Class

    /// <summary>
    /// The UI element that represents a header.
    /// </summary>
    public class HeaderUIElement : HeaderUIElementBase
    {
		internal bool sortClickPending;
		/// <summary>
		/// Indicates whether the header is currently being dragged.
		/// </summary>
		protected bool dragging;
		/// <summary>
		/// Indicates whether a drag may start on the next mouse move.
		/// </summary>
		protected bool startDragging;
		private System.Windows.Forms.Timer dragScrollTimer;
		private bool wasShowingSpanCursor;
		private bool isHotTracking;
		private bool isRightFixedHeaderSeparator;
		private bool forceMouseDownProcessing;

		#region System.Windows.Automation.Provider.IRawElementProviderFragment UIA

		/// <summary>
		/// The UI Automation provider depends on where the header is hosted: band headers, a card
		/// label area, or a row in row layout. Any other host gets no provider.
		/// </summary>
		protected override IRawElementProviderFragment CreateUIAutomationProvider()
		{
			BandHeadersUIElement bandHeadersElement = this.GetAncestor( typeof( BandHeadersUIElement ) ) as BandHeadersUIElement;

			if ( bandHeadersElement != null )
			{
				return this.CreateUIAutomationProviderNormal();
			}

			CardLabelAreaUIElement cardLabelAreaUIElement = this.GetAncestor( typeof( CardLabelAreaUIElement ) ) as CardLabelAreaUIElement;

			if ( cardLabelAreaUIElement != null )
			{
				return this.CreateUIAutomationProviderCardView();
			}

			RowUIElement rowUIElement = this.GetAncestor( typeof( RowUIElement ) ) as RowUIElement;

			if ( rowUIElement != null )
			{
				return this.CreateUIAutomationProviderRowLayout( rowUIElement.Row );
			}

			return null;
		}

		public override IRawElementProviderFragment UIAutomationProvider
		{
			// A provider is looked up again on every read and never cached, so it always matches
			// the element's current ancestors.
			get { return this.CreateUIAutomationProvider();	}
		}

		private IRawElementProviderFragment CreateUIAutomationProviderCardView()
		{
			RowColRegionIntersectionUIElement rowColRegionIntersectionUIElement = this.GetAncestor( typeof( RowColRegionIntersectionUIElement ) ) as RowColRegionIntersectionUIElement;

			if ( rowColRegionIntersectionUIElement != null )
			{
				RowUIElement rowUIElement = this.GetAncestor( typeof( RowUIElement ) ) as RowUIElement;

				if ( rowUIElement != null )
				{
					UltraGridRow row = this.GetContext( typeof( UltraGridRow ) ) as UltraGridRow;
					
					if ( row != null )
					{
						RowColRegionIntersectionUIElement.RowUiaProviderStub rowUiaProviderStub = rowColRegionIntersectionUIElement.GetRowUiaProviderStub( row ) as RowColRegionIntersectionUIElement.RowUiaProviderStub;

						if ( rowUiaProviderStub != null )
						{
							RowColRegionIntersectionUIElement.CardLabelAreaUiaProviderStub cardLabelAreaUiaProviderStub = rowUiaProviderStub.GetCardLabelAreaUiaProviderStub();

							if ( cardLabelAreaUiaProviderStub != null )
							{
								RowColRegionIntersectionUIElement.HeaderUiaProviderStub headerUiaProviderStub = cardLabelAreaUiaProviderStub.GetHeaderUiaProviderStub( this.Header );

								if ( headerUiaProviderStub != null )
								{
									return headerUiaProviderStub.Provider;
								}
							}
						}
					}

					return null;
				}

				RowsCollection rowsCollection = this.GetContext( typeof( RowsCollection ) ) as RowsCollection;

				if ( rowsCollection != null )
				{
					RowColRegionIntersectionUIElement.CardMergedLabelAreaUiaProviderStub cardMergedLabelAreaUiaProviderStub = rowColRegionIntersectionUIElement.GetCardMergedLabelAreaUiaProviderStub( rowsCollection );

					if ( cardMergedLabelAreaUiaProviderStub != null )
					{
						HeaderBase header = this.Header;
						
						if ( header != null )
						{
							return cardMergedLabelAreaUiaProviderStub.GetHeaderUiaProviderStub( header ).Provider;
						}
					}
				}
			}

			return null;
		}

		private IRawElementProviderFragment CreateUIAutomationProviderNormal()
		{
			RowColRegionIntersectionUIElement rowColRegionIntersectionUIElement = this.GetAncestor( typeof( RowColRegionIntersectionUIElement ) ) as RowColRegionIntersectionUIElement;

			if ( rowColRegionIntersectionUIElement != null )
			{
				RowsCollection rowsCollection = this.GetContext( typeof( RowsCollection ) ) as RowsCollection;

				if ( rowsCollection != null )
				{
					RowColRegionIntersectionUIElement.BandHeadersUiaProviderStub bandHeadersStub = rowColRegionIntersectionUIElement.GetBandHeadersUiaProviderStub( rowsCollection );

					if ( bandHeadersStub != null )
					{
						HeaderBase header = this.Header;

						if ( header != null )
						{
							return bandHeadersStub.GetHeaderUiaProviderStub( header ).Provider;
						}
					}
				}
			}

			return null;
		}

		private IRawElementProviderFragment CreateUIAutomationProviderRowLayout( UltraGridRow row )
		{
			RowColRegionIntersectionUIElement rowColRegionIntersectionUIElement = this.GetAncestor( typeof( RowColRegionIntersectionUIElement ) ) as RowColRegionIntersectionUIElement;

			if ( rowColRegionIntersectionUIElement != null )
			{
				RowColRegionIntersectionUIElement.RowUiaProviderStub rowUiaProviderStub = rowColRegionIntersectionUIElement.GetRowUiaProviderStub( row ) as RowColRegionIntersectionUIElement.RowUiaProviderStub;

				if ( rowUiaProviderStub != null )
				{
					HeaderBase header = this.Header;

					if ( header != null )
					{
						return rowUiaProviderStub.GetLayoutItemUiaProviderStub( header ).Provider;
					}
				}
			}

			return null;
		}

		public override bool IsUiaElement
		{
			get { return true; }
		}

		#endregion System.Windows.Automation.Provider.IRawElementProviderFragment UIA

        private Point lastClickedPoint = Point.Empty;        

		private Rectangle clipSelfRect = Rectangle.Empty;

        internal Infragistics.Win.UIElementBorderStyle borderStyle = Infragistics.Win.UIElementBorderStyle.None;

        /// <summary>
        /// Initializes a new instance of the <see cref="HeaderUIElement"/> class. 
        /// </summary>
        /// <param name="parent">Parent element for the element being created.</param>
        public HeaderUIElement( UIElement parent ) : base( parent, true, true )
        {   
        }
 
		/// <summary>
		/// Initializes a new instance of the <see cref="HeaderUIElement"/> class. 
		/// </summary>
		/// <param name="parent">Parent element for the element being created.</param>
		/// <param name="header">The <see cref="HeaderBase"/> instance that is the primary context for the element/</param>
		public HeaderUIElement( UIElement parent, HeaderBase header ) : this( parent, header, false )
		{
		}

		internal HeaderUIElement( UIElement parent, HeaderBase header, bool isRightFixedHeaderSeparator )
			: this( parent )
		{
			this.InitializeHeader( header, isRightFixedHeaderSeparator );
		}

		internal void InitializeHeader( HeaderBase header )
		{
			this.InitializeHeader( header, false );
		}

		internal void InitializeHeader( HeaderBase header, bool isRightFixedHeaderSeparator )
		{
			// The clip rect is reset on every reassignment, because a clip from a previous header
			// would hide the new one.
			this.PrimaryContext = header;
			this.clipSelfRect = Rectangle.Empty;
			this.isRightFixedHeaderSeparator = isRightFixedHeaderSeparator;
		}

		/// <summary>
		/// Returns the first element of specified type in the parent element chain or null if none of the elements in the chain are of the specified type.
		/// </summary>
		/// <param name="type">Type of context to be retrieved</param>
		/// <param name="checkParentElementContexts">If true, the context is retrieved from the specified element or one of the elements in its parent element chain. If false, only the context directly set on the specified element is returned.</param>
		/// <returns>Returns an object that is set as context for the element or the first element in the parent element chain.</returns>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			object context = base.GetContext( type, checkParentElementContexts );

			if ( context != null )
				return context;

			if ( type != null )
			{
				// A column context that the base did not supply is derived from the header. Group
				// headers have no column, so they return null here.
				if ( typeof( UltraGridColumn ) == type || type.IsAssignableFrom( typeof( UltraGridColumn ) ) )
				{
					HeaderBase header = this.GetContext( typeof( HeaderBase ) ) as HeaderBase;

					if ( header != null )
						return header.Column;
				}
			}

			return null;
		}

		/// <summary>
		/// The <see cref="HeaderBase"/> object associated with the element. If the element is not associated with a header object, null is returned.
		/// </summary>
		public HeaderBase Header
		{
			get
			{
				return this.PrimaryContext as HeaderBase;
			}
		}

		protected override void DrawBorders( ref UIElementDrawParams drawParams )		
		{
			// When fixed headers are used, the header may hang over the left edge of the fixed
			// area if the header is the first non-fixed header.
			//
			UltraGridBand band = this.Header.Band;

			if ( null != band && band.UseFixedHeaders )
			{
				Rectangle headerRect = this.Rect;
				int fixedREgionLeft = this.Parent.Rect.X;
				
				// The header starts left of the fixed area. The rect is trimmed to the area's left
				// edge, for example X = -20 with width 100 against a left edge of 0 becomes X = 0
				// with width 80. Only the borders are drawn from this rect.
				if ( headerRect.X < fixedREgionLeft )
				{
					// Instead of clipping the borders, we will correct it.
					// The border may or may not be clipped in any case.
					//
					headerRect.Width += headerRect.X - fixedREgionLeft;
					headerRect.X = fixedREgionLeft;

					switch ( this.HeaderStyle )
					{
						case HeaderStyle.XPThemed:
							drawParams.DrawButtonBorders( UIElementButtonStyle.ButtonBorderless, this.HeaderState, this.BorderSides, headerRect, this.ClipRect );
							break;
						case HeaderStyle.Standard:
						case HeaderStyle.WindowsXPCommand:
						case HeaderStyle.Office2007Ribbon:
							drawParams.DrawBorders( this.BorderStyle, this.BorderSides, headerRect );
							break;
					}

					return;
				}
			}

			base.DrawBorders( ref drawParams );
		}

		/// <summary>
		/// Indicates whether to use self clipping.
		/// </summary>
		/// <value>The default value is <b>false</b>.</value>
		protected override bool ClipSelf
		{
			get
			{
				if ( this.isRightFixedHeaderSeparator )
					return true;

				return !this.clipSelfRect.IsEmpty;
			}
		}

		/// <summary>
		/// Region to clip to. The drawing and hittesting are clipped to this region
		/// </summary>
		public override System.Drawing.Region Region
		{
			get
			{
				if ( this.isRightFixedHeaderSeparator )
				{
					Rectangle r = this.Rect;
					// The separator clips to the header's rightmost 1-pixel column.
					r.X = r.Right - 1;
					r.Width = 1;
					return new Region( r );
				}

				if ( this.clipSelfRect.IsEmpty )
					return base.Region;

				return new Region( this.clipSelfRect );
			}
		}

		protected override Rectangle IntersectInvalidRect( Rectangle invalidRect, int rightToLeftOffset, float zoomFactor )
		{
			if ( this.clipSelfRect.IsEmpty )
				return base.IntersectInvalidRect( invalidRect, rightToLeftOffset, zoomFactor );

			Rectangle clipRect = this.clipSelfRect;
			if ( this.RightToLeftResolved )
				UIElementDrawParams.MirrorRect( rectValue, ref clipRect, false );
			clipRect.Offset( rightToLeftOffset, 0 );

			return Rectangle.Intersect( base.IntersectInvalidRect( invalidRect, rightToLeftOffset, zoomFactor ),
				Utilities.GetRectangleForZoomFactor( clipRect, zoomFactor, false ) );
		}

		/// <summary>
		/// Returns whether the point is within the element
		/// </summary>
		/// <param name="point">Point to test</param>
		/// <param name="ignoreClipping">Whether to ignore clipping</param>
		/// <returns>true is point is within the element, false otherwise</returns>
		public override bool Contains( System.Drawing.Point point, bool ignoreClipping )
		{
			Rectangle clipRect = this.clipSelfRect;

			if ( !clipRect.IsEmpty )
			{
				if ( this.RightToLeftResolved )
					UIElementDrawParams.MirrorRect( this.Rect, ref clipRect, false );

				clipRect = this.AdjustRectForRightToLeft( clipRect );

				if ( !clipRect.Contains( point ) )
					return false;
			}

			return base.Contains( point, ignoreClipping );
		}

		internal void InternalSetClipSelfRegion( Rectangle clipSelfRect )
		{
			this.clipSelfRect = clipSelfRect;
		}

		internal Rectangle InternalGetClipSelfRegion( )
		{
			return this.clipSelfRect;
		}

		/// <summary>
		/// Creates and positions the child elements of the header.
		/// </summary>
		protected override void PositionChildElements( )
		{
			HeaderBase header = this.Header;
			BandHeadersUIElement bandHeadersElement = this.parentElement as BandHeadersUIElement;

			if ( null != bandHeadersElement )
				this.borderStyle = bandHeadersElement.headerBorderStyle;
			else
				this.borderStyle = header.Band.BorderStyleHeaderResolved;

			// The self-clip rectangle only applies to fixed headers outside row layout mode; in
			// every other case it is reset so an earlier clip cannot hide part of the header.
			if ( null == bandHeadersElement || ! bandHeadersElement.usingFixedHeaders || header.Band.UseRowLayoutResolved )
				this.clipSelfRect = Rectangle.Empty;

			if ( this.isRightFixedHeaderSeparator )
			{
				if ( null != this.childElementsCollection )
					this.childElementsCollection.Clear( );

				// A right-fixed separator paints only a 1-pixel line, so it owns no child
				// elements; clearing them here keeps stale glyphs from being hit-tested or drawn.
				return;
			}

			TextUIElement textElement = null;
			SortIndicatorUIElement sortIndicatorElement = null;
			SwapButtonUIElement swapButtonElement = null;
			ImageUIElement imageElement = null;
			bool useEditor = this.ShouldUseEditor;
			UltraGridBand band = header.Band;
			UltraGridLayout layout = band.Layout;
			EmbeddableEditorBase editor = header.EditorResolved;
			EmbeddableUIElementBase embeddableElement = null;
			Type embeddableElementType = useEditor ? editor.GetEmbeddableElementType( ) : typeof( TextUIElement );
			FilterDropDownButtonUIElement filterDropDownElement = null;
			RowSummariesButtonUIElement rowSummariesElement = null;
			FixedHeaderIndicatorUIElement fixedHeaderIndicatorElement = null;
			HeaderCheckBoxUIElement checkBoxElement = null;
			GroupExpansionIndicatorUIElement expansionIndicatorElement = null;

			// Existing child elements are pulled out for reuse before the collection is cleared,
			// so repeated layout passes do not allocate new elements each time.
			if ( null != this.childElementsCollection )
			{
				if ( useEditor )
				{
					embeddableElement = UIElement.ExtractExistingElement( this.childElementsCollection, embeddableElementType, true ) as EmbeddableUIElementBase;

					// A cached embeddable element built by a different editor cannot be reused, so
					// it is dropped and a new one is created below.
					if ( null != embeddableElement && embeddableElement.Editor != editor )
						embeddableElement = null;
				}
				else
				{
					textElement = UIElement.ExtractExistingElement( this.childElementsCollection, typeof( TextUIElement ), true ) as TextUIElement;
				}

				sortIndicatorElement = (SortIndicatorUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( SortIndicatorUIElement ), true );
				swapButtonElement = (SwapButtonUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( SwapButtonUIElement ), true );
				imageElement = (ImageUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( ImageUIElement ), true );
				filterDropDownElement = (FilterDropDownButtonUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( FilterDropDownButtonUIElement ), true );
				fixedHeaderIndicatorElement = (FixedHeaderIndicatorUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( FixedHeaderIndicatorUIElement ), true );
				checkBoxElement = (HeaderCheckBoxUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( HeaderCheckBoxUIElement ), true );
				expansionIndicatorElement = (GroupExpansionIndicatorUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( GroupExpansionIndicatorUIElement ), true );

				this.childElementsCollection.Clear( );
			}

			AppearanceData appData = new AppearanceData( );

			if ( null != header )
			{
				AppearancePropFlags flags = AppearancePropFlags.AllRenderAndCursor;
				header.ResolveAppearance( ref appData, ref flags, true, this.IsHotTracking );
			}

			if ( ! useEditor )
			{
				if ( null == textElement )
				{
					textElement = new TextUIElement( this, string.Empty );
					textElement.MultiLine = true;
				}

				textElement.WrapText = header.Band.WrapHeaderTextResolved;
				textElement.TextOrientation = header.TextOrientationResolved;
				textElement.Text = header.Caption;
			}
			else if ( null == embeddableElement )
			{
				embeddableElement = editor.GetEmbeddableElement( this, layout.HeaderEditorOwner, this, null );
			}

			// Glyphs are carved off the edges of textRect one by one: the fixed-header indicator,
			// swap button, filter and summaries buttons take the right edge, the expansion
			// indicator takes the left, and whatever is left goes to the caption or editor.
			// Changing the order changes which glyph sits outermost.
			Rectangle textRect = this.RectInsideBorders;
			Rectangle swapButtonRect = textRect;
			bool showSortIndicator = false;

			if ( null != bandHeadersElement && bandHeadersElement.usingFixedHeaders 
				&& FixedHeaderIndicator.Button == header.FixedHeaderIndicatorResolved )
			{
				if ( null == fixedHeaderIndicatorElement )
					fixedHeaderIndicatorElement = new FixedHeaderIndicatorUIElement( this );

				Rectangle fixedIndicatorRect = textRect;
				fixedIndicatorRect.Width = band.FixedHeaderIndicatorWidth;
				// For example, a 100-pixel-wide inner rect with a 12-pixel indicator width leaves
				// textRect 88 wide, with the indicator at x = 88..100 relative to its left edge.
				textRect.Width -= fixedIndicatorRect.Width;
				fixedIndicatorRect.X = textRect.Right;
				fixedHeaderIndicatorElement.Rect = fixedIndicatorRect;
				this.ChildElements.Add( fixedHeaderIndicatorElement );
			}

			bool allowSwapping = header.AllowSwapping;

			// Only the swap button's horizontal span is fixed here; its Y and Height are copied
			// from the final textRect near the end, after the checkbox and image have been placed.
			if ( allowSwapping )
			{
				int swapButtonWidth = band.SwapDropDownButtonWidth;
				swapButtonRect.X = textRect.Right - swapButtonWidth;
				swapButtonRect.Width = swapButtonWidth;
				textRect.Width = swapButtonRect.Left - textRect.Left;
			}

			int expansionIndicatorWidth = band.ExpansionIndicatorWidth;
			Size expansionIndicatorSize = new Size( expansionIndicatorWidth, expansionIndicatorWidth );
			Rectangle expansionIndicatorRect = new Rectangle( textRect.Location, expansionIndicatorSize );
			GroupHeader groupHeader = header as GroupHeader;
			bool allowGroupCollapsing = null != groupHeader && groupHeader.AllowGroupCollapsingResolved;

			if ( allowGroupCollapsing )
			{
				Rectangle expansionAreaRect = textRect;
				// The expansion area is the indicator width plus 4 pixels of padding, and the
				// indicator is centered inside it. With a width of 9, the caption moves right by
				// 13.
				expansionAreaRect.Width = expansionIndicatorWidth + 4;
				DrawUtility.AdjustHAlign( HAlign.Center, ref expansionIndicatorRect, expansionAreaRect );
				DrawUtility.AdjustVAlign( VAlign.Middle, ref expansionIndicatorRect, expansionAreaRect );
				textRect.X += expansionAreaRect.Width;
				textRect.Width -= expansionAreaRect.Width;
			}

			if ( header.HasFilterIcons )
			{
				if ( null == filterDropDownElement )
					filterDropDownElement = new FilterDropDownButtonUIElement( this );

				Rectangle filterRect = textRect;
				int filterButtonWidth = band.FilterDropdownButtonWidth;
				filterRect.X = textRect.Right - filterButtonWidth;
				filterRect.Width = filterButtonWidth;
				textRect.Width -= filterButtonWidth;
				filterDropDownElement.Rect = filterRect;
				this.ChildElements.Add( filterDropDownElement );
			}

			if ( header.AllowRowSummaries )
			{
				if ( null == rowSummariesElement )
					rowSummariesElement = new RowSummariesButtonUIElement( this );

				Rectangle summariesRect = textRect;
				int summariesButtonWidth = band.RowSummariesButtonWidth;
				summariesRect.X = textRect.Right - summariesButtonWidth;
				summariesRect.Width = summariesButtonWidth;
				textRect.Width -= summariesButtonWidth;
				rowSummariesElement.Rect = summariesRect;
				this.ChildElements.Add( rowSummariesElement );
			}

			Rectangle sortIndicatorRect = textRect;
			// With no column (a group header), the threshold is 40. For a column it is the
			// unwrapped caption width plus the sort indicator width, so a short caption can still
			// show the indicator in a narrow header. Line 555 uses the smaller of the two values.
			int minTextWidth = null == this.Header.Column 
				? 40 
				: this.Header.Column.CalculateHeaderTextWidth( 1000, true ) + SortIndicatorUIElement.SORTIND_WIDTH;

			if ( textRect.Width > Math.Min( 40, minTextWidth ) )
			{
				SortIndicator sortIndicator = header.SortIndicator;

				if ( sortIndicator == SortIndicator.Ascending || sortIndicator == SortIndicator.Descending )
				{
					showSortIndicator = true;
					sortIndicatorRect = textRect;
					// The sort indicator is 9 pixels wide, placed 10 pixels from the right edge,
					// which leaves a 1-pixel gap to the right of it.
					sortIndicatorRect.X = textRect.Right - 10;
					sortIndicatorRect.Width = 9;
					textRect.Width = sortIndicatorRect.Left - textRect.Left;
				}
			}

			UltraGridColumn column = this.Header.Column;
			bool addCheckBox = false;

			if ( ! this.IsColumnChooserHeader && null != column && column.IsHeaderCheckBoxVisible )
			{
				if ( null == checkBoxElement )
					checkBoxElement = new HeaderCheckBoxUIElement( this );

				HeaderCheckBoxSynchronization synchronization = column.HeaderCheckBoxSynchronizationResolved;
				HeaderCheckBoxAlignment alignment = column.HeaderCheckBoxAlignmentResolved;
				RowsCollection rows;

				// The None mode reads state from the rows collection the same way RowsCollection
				// mode does. Only Band mode reads state from the band.
				switch ( synchronization )
				{
					case HeaderCheckBoxSynchronization.RowsCollection:
						rows = this.GetContext( typeof( RowsCollection ) ) as RowsCollection;
						if ( null != rows )
							checkBoxElement.CheckState = rows.GetHeaderCheckState( column );
						break;
					case HeaderCheckBoxSynchronization.Band:
						checkBoxElement.CheckState = column.Band.GetHeaderCheckState( column );
						break;
					case HeaderCheckBoxSynchronization.None:
						rows = this.GetContext( typeof( RowsCollection ) ) as RowsCollection;
						if ( null != rows )
						{
							CheckState checkState = rows.GetHeaderCheckState( column );
							checkBoxElement.CheckState = checkState;
						}
						break;
				}

				Size checkSize = checkBoxElement.CheckSize;
				checkSize = band.AdjustForTouchMode( checkSize );

				if ( this.AreTouchMetricsEnabled )
					checkBoxElement.CheckAlign = ContentAlignment.MiddleCenter;

				// The 2-pixel margin leaves room for the 1-pixel nudge off the top or bottom edge
				// below. The width is scaled to keep the aspect ratio: for example, a 13x13 box in
				// a 10-pixel-high area becomes 8x8.
				if ( textRect.Height > 2 && checkSize.Height > textRect.Height - 2 )
				{
					checkSize.Width = (int)( checkSize.Width * ( (double)( textRect.Height - 2 ) / (double)checkSize.Height ) );
					checkSize.Height = textRect.Height - 2;
				}

				if ( textRect.Width > 2 && checkSize.Width > textRect.Width - 2 )
					checkSize.Width = textRect.Width - 2;

				Rectangle checkBoxRect = textRect;
				checkBoxRect.Width = checkSize.Width;
				checkBoxRect.Height = checkSize.Height;

				switch ( alignment )
				{
					case HeaderCheckBoxAlignment.Left:
						DrawUtility.AdjustHAlign( HAlign.Left, ref checkBoxRect, textRect );
						DrawUtility.AdjustVAlign( VAlign.Middle, ref checkBoxRect, textRect );
						break;
					case HeaderCheckBoxAlignment.Right:
						DrawUtility.AdjustHAlign( HAlign.Right, ref checkBoxRect, textRect );
						DrawUtility.AdjustVAlign( VAlign.Middle, ref checkBoxRect, textRect );
						break;
					case HeaderCheckBoxAlignment.Center:
						DrawUtility.AdjustHAlign( HAlign.Center, ref checkBoxRect, textRect );
						DrawUtility.AdjustVAlign( VAlign.Middle, ref checkBoxRect, textRect );
						break;
					case HeaderCheckBoxAlignment.Top:
						DrawUtility.AdjustHAlign( HAlign.Center, ref checkBoxRect, textRect );
						DrawUtility.AdjustVAlign( VAlign.Top, ref checkBoxRect, textRect );
						break;
					case HeaderCheckBoxAlignment.Bottom:
						DrawUtility.AdjustHAlign( HAlign.Center, ref checkBoxRect, textRect );
						DrawUtility.AdjustVAlign( VAlign.Bottom, ref checkBoxRect, textRect );
						break;
				}

				// A glyph flush with an edge is moved 1 pixel inward so it does not touch the
				// border.
				if ( checkBoxRect.Top == textRect.Top )
					checkBoxRect.Y++;
				else if ( checkBoxRect.Bottom == textRect.Bottom )
					checkBoxRect.Y--;

				// Center alignment takes no space from the caption, because the checkbox overlays
				// it. The other alignments shrink the caption by the glyph size plus a 1-pixel
				// gap.
				switch ( alignment )
				{
					case HeaderCheckBoxAlignment.Left:
						checkBoxRect.X++;
						textRect.Width -= checkBoxRect.Width + 1;
						textRect.X += checkBoxRect.Width + 1;
						break;
					case HeaderCheckBoxAlignment.Right:
						checkBoxRect.X--;
						textRect.Width -= checkBoxRect.Width + 1;
						break;
					case HeaderCheckBoxAlignment.Top:
						checkBoxRect.Y++;
						textRect.Height -= checkBoxRect.Height + 1;
						textRect.Y += checkBoxRect.Height + 1;
						break;
					case HeaderCheckBoxAlignment.Bottom:
						checkBoxRect.Y--;
						textRect.Height -= checkBoxRect.Height + 1;
						break;
				}

				checkBoxElement.Rect = checkBoxRect;
				addCheckBox = true;
			}

			if ( null != appData.Image )
			{
				ImageList imageList = null;
				imageList = this.Header.Band.Layout.Grid.ImageList;
				System.Drawing.Image image = appData.GetImage( imageList );

				if ( null != image )
				{
					if ( null == imageElement )
						imageElement = new ImageUIElement( this, image );
					else
						imageElement.Image = image;

					imageElement.Scaled = true;

					Size imageSize = image.Size;

					// This uses the same fit rule as the checkbox: keep a 2-pixel margin and scale
					// the width by the same ratio as the height.
					if ( textRect.Height > 2 && imageSize.Height > textRect.Height - 2 )
					{
						imageSize.Width = (int)( imageSize.Width * ( (double)( textRect.Height - 2 ) / (double)imageSize.Height ) );
						imageSize.Height = textRect.Height - 2;
					}

					if ( textRect.Width > 2 && imageSize.Width > textRect.Width - 2 )
						imageSize.Width = textRect.Width - 2;

					Rectangle imageRect = textRect;
					imageRect.Width = imageSize.Width;
					imageRect.Height = imageSize.Height;

					DrawUtility.AdjustHAlign( appData.ImageHAlign, ref imageRect, textRect );
					DrawUtility.AdjustVAlign( appData.ImageVAlign, ref imageRect, textRect );

					if ( imageRect.Top == textRect.Top )
						imageRect.Y++;
					else if ( imageRect.Bottom == textRect.Bottom )
						imageRect.Y--;

					// A centered image overlays the caption without reserving any space. Unknown
					// alignments are handled like Left.
					switch ( appData.ImageHAlign )
					{
						case HAlign.Right:
							imageRect.X--;
							textRect.Width -= imageRect.Width + 1;
							break;
						case HAlign.Center:
							break;
						case HAlign.Left:
						default:
							imageRect.X++;
							textRect.Width -= imageRect.Width + 1;
							textRect.X += imageRect.Width + 1;
							break;
					}

					imageElement.Rect = imageRect;
					this.ChildElements.Add( imageElement );
				}
			}

			// The vertical extents are taken from textRect only at this point, after the checkbox
			// and image may have moved its top or reduced its height.
			swapButtonRect.Y = sortIndicatorRect.Y = textRect.Top;
			swapButtonRect.Height = sortIndicatorRect.Height = textRect.Height;

			if ( showSortIndicator )
			{
				// The sort indicator is 1 pixel shorter than the caption area.
				sortIndicatorRect.Height--;

				if ( null == sortIndicatorElement )
					sortIndicatorElement = new SortIndicatorUIElement( this, header.SortIndicator == SortIndicator.Ascending );
				else
					sortIndicatorElement.InitAscending( header.SortIndicator == SortIndicator.Ascending );

				sortIndicatorElement.Rect = sortIndicatorRect;
				this.ChildElements.Add( sortIndicatorElement );
			}

			if ( allowSwapping )
			{
				if ( null == swapButtonElement )
					swapButtonElement = new SwapButtonUIElement( this );

				swapButtonElement.Rect = swapButtonRect;
				this.ChildElements.Add( swapButtonElement );
			}

			if ( allowGroupCollapsing )
			{
				if ( null == expansionIndicatorElement )
					expansionIndicatorElement = new GroupExpansionIndicatorUIElement( this );

				expansionIndicatorElement.Rect = expansionIndicatorRect;
				this.ChildElements.Add( expansionIndicatorElement );
			}

			UIElement contentElement;

			if ( useEditor )
				contentElement = embeddableElement;
			else
				contentElement = textElement;

			contentElement.Rect = textRect;
			// The content element is added after the glyphs, and the checkbox is added after the
			// content element, so the checkbox comes later in the child order than the caption.
			this.ChildElements.Add( contentElement );

			if ( addCheckBox )
				this.ChildElements.Add( checkBoxElement );

			if ( TipStyle.Show == header.TipStyleHeaderResolved )
			{
				GridUtils.SetupElementToolTip( this, header.ToolTipText, true );
				return;
			}

			// When tips are not shown, the tooltip is cleared so one set up on an earlier layout
			// pass does not linger.
			this.ToolTipItem = null;
		}

		/// <summary>
		/// Returns false if the associated header is disabled.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				if ( ! this.Header.Enabled )
					return false;

				return base.Enabled;
			}
		}

		/// <summary>
		/// Initializes the appearance of the element.
		/// </summary>
		/// <param name="appearance">The appearance structure to initialize.</param>
		/// <param name="requestedProps">The properties that are needed.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			HeaderBase header = this.Header;
			bool hotTracking = this.IsHotTracking;

			// Header appearance is resolved in two passes around the base call. The first pass
			// uses false and the second uses true for the same flag, so both layers apply around
			// the base element defaults.
			header.ResolveAppearance( ref appearance, ref requestedProps, false, hotTracking );

			base.InitAppearance( ref appearance, ref requestedProps );

			header.ResolveAppearance( ref appearance, ref requestedProps, true, hotTracking );
		}

		internal void InternalInitAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			this.InitAppearance( ref appData, ref flags );
		}

		internal bool IsHotTracking
		{
			get
			{
				return GridUtils.IsHotTracking( this, this.isHotTracking );
			}
		}

		/// <summary>
		/// Returns the border style of the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.borderStyle;
			}
		}

		/// <summary>
		/// Returns the sides of the element on which borders are drawn.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				UltraGridBand band = this.Band;

				if ( null != band && band.RowSelectorHeaderStyleResolved == RowSelectorHeaderStyle.SeparateElement )
				{
					UltraGridLayout layout = band.Layout;

					// When row selectors are drawn as a separate element and borders can merge,
					// the first header drops its left border so it does not draw a double border
					// next to the selector.
					if ( null != layout && layout.CanMergeAdjacentBorders( this.BorderStyle ) && this.Header.FirstItem )
						return Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom | Border3DSide.Middle;
				}

				return Border3DSide.All;
			}
		}

		/// <summary>
		/// Returns the cursor to display when the mouse is over an adjustable area of the element.
		/// </summary>
		/// <param name="point">The point (in client coordinates).</param>
		/// <returns>The cursor to use.</returns>
		public override System.Windows.Forms.Cursor GetAdjustableCursor( Point point )
		{
			if ( GridUtils.IsControlKeyDown && this.SupportsSpanSizing )
			{
				if ( this.SupportsLeftRightSpanSizingFromPoint( point ) )
				{
					this.wasShowingSpanCursor = true;
					return this.SpanResizeCursorHoriz;
				}

				if ( this.SupportsUpDownSpanSizingFromPoint( point ) )
				{
					this.wasShowingSpanCursor = true;
					return this.SpanResizeCursorVert;
				}
			}

			this.wasShowingSpanCursor = false;

			if ( this.SupportsLeftRightAdjustmentsFromPoint( point ) && ! this.SupportsUpDownAdjustmentsFromPoint( point ) )
			{
				if ( this.SupportsAutoSizing )
				{
					System.Windows.Forms.Cursor cursor = this.Header.Band.Layout.AutoSizeCursor;

					if ( null != cursor )
						return cursor;
				}

				return Cursors.SizeWE;
			}

			return base.GetAdjustableCursor( point );
		}

		/// <summary>
		/// Returns whether the header can be sized.
		/// </summary>
		public override bool Adjustable
		{
			get
			{
				if ( null != this.Header )
				{
					UltraGridColumn column = this.Header.Column;

					if ( null != column )
					{
						if ( column.Band.UseRowLayoutResolved )
							return RowLayoutSizing.None != column.RowLayoutColumnInfo.AllowLabelSizingResolved;

						if ( column.Band.CardView )
							return false;
					}
					else if ( this.Header is GroupHeader )
					{
						UltraGridGroup group = this.Header.Group;

						if ( null != group && group.Band.UseRowLayoutResolved )
							return RowLayoutSizing.None != group.RowLayoutGroupInfo.AllowLabelSizingResolved;
					}

					if ( this.Header.AllowSizing )
					{
						if ( null == column )
							return true;

						ColumnSizingArea sizingArea = this.Header.Band.ColumnSizingAreaResolved;

						if ( ColumnSizingArea.HeadersOnly == sizingArea || ColumnSizingArea.EntireColumn == sizingArea )
							return true;
					}
				}

				return false;
			}
		}

		/// <summary>
		/// Applies the adjustment (resizes the header).
		/// </summary>
		/// <param name="delta">The amount of the adjustment.</param>
		public override void ApplyAdjustment( Point delta )
		{
			if ( null == this.Header )
				return;

			HeaderBase header = this.Header;

			if ( null != header.Column )
			{
				if ( header.Column.HiddenResolved )
					return;
			}
			else if ( null != header.Group && header.Group.HiddenResolved )
			{
				return;
			}

			if ( ! header.IsGroup )
			{
				UltraGridColumn column = this.Header.Column;

				// Sizing the last column in a group level sizes the group instead.
				if ( null != column.Group && column.LastItemInLevel && ! column.ProportionalResize )
					header = column.Group.Header;
			}

			UltraGridLayout layout = this.Header.Band.Layout;
			// Edit mode is exited before the width changes, so an open editor is not left at an
			// outdated size.
			layout.ExitEditModeHelper( true, true );

			int newWidth = header.Extent;
			newWidth += delta.X;

			UltraGridBand band = this.Header.Band;

			if ( null != band && band.UseRowLayoutResolved )
			{
				// While a span-resize drag strategy is active, the adjustment ends that drag
				// instead of resizing the item.
				if ( null != this.Grid && null != this.Grid.gridBagLayoutDragStrategy )
				{
					Point mouseLocation = this.Grid.EditorContainerControl.PointToClient( Control.MousePosition );
					IProvideRowLayoutColumnInfo spanColumnInfoProvider = this.Header.RowLayoutColumnInfoProvider;
					ILayoutItem spanLayoutItem = spanColumnInfoProvider.ResizeLayoutItem;
					this.Grid.DragSpanEnd( mouseLocation, this, header, spanLayoutItem );
					return;
				}

				Size containerSize = this.GetLayoutContainerSize( );
				UIElement containerElement = GridBagLayoutDragManager.GetContainerElement( this );

				if ( containerElement is BandHeadersUIElement || containerElement is CardLabelAreaUIElement )
				{
					Point deltaX = new Point( delta.X, 0 );
					Point deltaY = new Point( 0, delta.Y );

					// Outside card view, the width change goes to the column's resize layout item
					// and the height change goes to the header. Card view does the opposite. The
					// cache is refreshed between the two calls when both deltas are nonzero,
					// because the first resize makes it stale.
					if ( ! band.CardView )
					{
						IProvideRowLayoutColumnInfo horizColumnInfoProvider = this.Header.RowLayoutColumnInfoProvider;
						ILayoutItem horizLayoutItem = horizColumnInfoProvider.ResizeLayoutItem;
						band.ResizeLayoutItem( horizLayoutItem, new Size( containerSize.Width, 0 ), deltaX );

						if ( delta.X != 0 && delta.Y != 0 )
							band.VerifyRowLayoutCache( );

						band.ResizeLayoutItem( header, containerSize, deltaY );
						return;
					}

					band.ResizeLayoutItem( header, containerSize, deltaX );

					if ( delta.X != 0 && delta.Y != 0 )
						band.VerifyRowLayoutCache( );

					IProvideRowLayoutColumnInfo vertColumnInfoProvider = this.Header.RowLayoutColumnInfoProvider;
					ILayoutItem vertLayoutItem = vertColumnInfoProvider.ResizeLayoutItem;
					band.ResizeLayoutItem( vertLayoutItem, new Size( 0, containerSize.Height ), deltaY );
					return;
				}

				band.ResizeLayoutItem( this, this.Header, containerSize, delta );
				return;
			}

			HeaderUIElement.ApplyAdjustmentNonRowLayoutMode( header, newWidth );
		}

		internal static void ApplyAdjustmentNonRowLayoutMode( HeaderBase header, int newWidth )
		{
			// Proportional resize is forced off only while the width is set. The finally block
			// always restores the default and dirties the scroll region metrics, even if setting
			// the width throws.
			header.proportionalResizeOverride = DefaultableBoolean.False;

			try
			{
				header.InternalSetWidth( newWidth, false );

				if ( null != header.Band )
					header.Band.Layout.ColScrollRegions.InitializeMetrics( );
			}
			finally
			{
				header.proportionalResizeOverride = DefaultableBoolean.Default;

				if ( null != header.Band )
					header.Band.Layout.ColScrollRegions.DirtyMetrics( );
			}
		}

		/// <summary>
		/// Returns the range limits for adjusting the element in either or both dimensions.
		/// </summary>
		/// <param name="point">The point (in client coordinates).</param>
		/// <param name="range">The range limits.</param>
		public override void GetAdjustmentRange( Point point, out UIElementAdjustmentRangeParams range )
		{
			base.GetAdjustmentRange( point, out range );

			int minExtent = 0;
			int maxExtent = 0;
			UltraGridBand band = this.Header.Band;

			if ( null != band && band.UseRowLayoutResolved )
			{
				Rectangle headerRect = this.Rect;
				this.AdjustForFirstItem( ref headerRect );

				UIElement rowColRegionElement = this.GetAncestor( typeof( RowColRegionIntersectionUIElement ) );
				UIElement dataAreaElement = this.GetAncestor( typeof( DataAreaUIElement ) );
				Rectangle controlRect = this.ControlElement.Rect;
				Rectangle adjustmentBarRect = Rectangle.Intersect( controlRect, null != dataAreaElement ? dataAreaElement.RectInsideBorders : controlRect );
				Rectangle regionRect = null != rowColRegionElement ? rowColRegionElement.Rect : this.Grid.GridClientAreaRectangle;

				// A 1-pixel probe on the right edge finds the monitor work area, so the header
				// cannot be dragged wider than the screen it is on.
				Rectangle screenRect = new Rectangle( headerRect.Right - 1, headerRect.Top + headerRect.Width / 2, 1, 1 );
				screenRect = this.Control.RectangleToScreen( screenRect );
				Rectangle workArea = UIElement.GetDeskTopWorkArea( screenRect );

				int minHeight = 0;
				int maxHeight = 0;
				int otherMinExtent = 0;
				int otherMaxExtent = 0;

				Size containerSize = this.GetLayoutContainerSize( );

				if ( this.SupportsLeftRightAdjustmentsFromPoint( point ) )
				{
					if ( band.AreColumnHeadersInSeparateLayoutArea && ! band.CardView )
					{
						IProvideRowLayoutColumnInfo columnInfoProvider = this.Header.RowLayoutColumnInfoProvider;
						ILayoutItem layoutItem = columnInfoProvider.HeaderLayoutItem;
						band.GetLayoutItemResizeRange( layoutItem, new Size( containerSize.Width, 0 ), ref minExtent, ref maxExtent, ref otherMinExtent, ref otherMaxExtent );
					}
					else
					{
						band.GetLayoutItemResizeRange( this, this.Header, containerSize, ref minExtent, ref maxExtent, ref otherMinExtent, ref otherMaxExtent );
					}

					// maxDeltaLeft is never positive. For example, a 120-pixel header with a
					// minimum of 30 gives -90.
					range.maxDeltaLeft = Math.Min( 0, headerRect.Left + minExtent - headerRect.Right );

					Rectangle headerScreenRect = this.Control.RectangleToScreen( headerRect );

					// A maxExtent of 0 means there is no maximum, so only the work area limits
					// growth to the right.
					if ( maxExtent > 0 )
						range.maxDeltaRight = Math.Max( 0, Math.Min( maxExtent - headerRect.Width, workArea.Right - headerScreenRect.Right ) );
					else
						range.maxDeltaRight = Math.Max( 0, workArea.Right - headerScreenRect.Right );

					range.leftRightAdjustmentBar.Y = adjustmentBarRect.Top;
					range.leftRightAdjustmentBar.Height = adjustmentBarRect.Bottom - adjustmentBarRect.Top;
				}

				if ( this.SupportsUpDownAdjustmentsFromPoint( point ) )
				{
					if ( band.AreColumnHeadersInSeparateLayoutArea && band.CardView )
					{
						IProvideRowLayoutColumnInfo columnInfoProvider = this.Header.RowLayoutColumnInfoProvider;
						ILayoutItem layoutItem = columnInfoProvider.HeaderLayoutItem;
						band.GetLayoutItemResizeRange( layoutItem, new Size( 0, containerSize.Height ), ref otherMinExtent, ref otherMaxExtent, ref minHeight, ref maxHeight );
					}
					else
					{
						band.GetLayoutItemResizeRange( this, this.Header, containerSize, ref otherMinExtent, ref otherMaxExtent, ref minHeight, ref maxHeight );
					}

					if ( null == this.Grid.gridBagLayoutDragStrategy )
						range.maxDeltaUp = Math.Min( 0, headerRect.Top + minHeight - headerRect.Bottom );

					if ( maxHeight > 0 )
						range.maxDeltaDown = Math.Max( 0, Math.Min( maxHeight - headerRect.Height, regionRect.Bottom - headerRect.Bottom ) );
					else
						range.maxDeltaDown = Math.Max( 0, regionRect.Bottom - headerRect.Bottom );

					range.upDownAdjustmentBar.X = adjustmentBarRect.Left;
					range.upDownAdjustmentBar.Width = adjustmentBarRect.Right - adjustmentBarRect.Left;
				}

				return;
			}

			if ( ! this.SupportsLeftRightAdjustmentsFromPoint( point ) )
				return;

			Rectangle dataAreaRect = this.GetAncestor( typeof( DataAreaUIElement ) ).Rect;
			Rectangle intersectionRect = this.GetAncestor( typeof( RowColRegionIntersectionUIElement ) ).Rect;

			this.Header.GetResizeRange( ref minExtent, ref maxExtent );

			Rectangle elementRect = this.Rect;

			// A header already at or below its minimum width cannot shrink any further. Otherwise,
			// shrinking is also stopped at the left edge of the region.
			if ( elementRect.Width > minExtent )
				range.maxDeltaLeft = -Math.Min( elementRect.Right - intersectionRect.Left, elementRect.Width - minExtent );
			else
				range.maxDeltaLeft = 0;

			if ( maxExtent > 0 )
			{
				if ( intersectionRect.Right > elementRect.Right )
				{
					int rowSelectorExtent = 0;
					int visiblePosition = this.Header.VisiblePosition;

					// The first visible header is measured without the row selector, so the
					// maximum applies to the header's own width.
					if ( visiblePosition == 0 && this.Header.Band.HasRowSelectors )
						rowSelectorExtent = this.Header.Band.RowSelectorExtent;

					range.maxDeltaRight = intersectionRect.Right - elementRect.Right;

					if ( maxExtent > 0 )
						range.maxDeltaRight = Math.Min( intersectionRect.Right - elementRect.Right, maxExtent - ( elementRect.Width - rowSelectorExtent ) );
				}
				else
				{
					range.maxDeltaRight = 0;
				}
			}
			else
			{
				// With no maximum width, growth is limited by the right edge of the desktop work
				// area.
				Rectangle edgeRect = new Rectangle( elementRect.Right - 1, elementRect.Top - 1, 0, 1 );
				edgeRect = this.Control.RectangleToScreen( edgeRect );
				Rectangle desktopArea = UIElement.GetDeskTopWorkArea( edgeRect );
				range.maxDeltaRight = desktopArea.Right - edgeRect.Right;
			}

			range.leftRightAdjustmentBar.Y = dataAreaRect.Top;
			range.leftRightAdjustmentBar.Height = dataAreaRect.Height;
		}

		/// <summary>
		/// Determines whether the horizontal adjustment should be allowed.
		/// </summary>
		/// <param name="point">The point (in client coordinates).</param>
		public override bool SupportsLeftRightAdjustmentsFromPoint( System.Drawing.Point point )
		{
			if ( ! base.SupportsLeftRightAdjustmentsFromPoint( point ) )
				return false;

			if ( ! this.Adjustable )
				return false;
			
			int minExtent = 0, maxExtent = 0;

			HeaderBase header = this.Header;

			// If the band is using the row layout functionality then call GetLayoutItemResizeRange
			// method, otherwise just call the GetResizeRange method.
			// 
			if ( null != header )
			{
				IProvideRowLayoutColumnInfo columnInfoProvider = header.RowLayoutColumnInfoProvider;
				if ( null != columnInfoProvider )
				{
					UltraGridBand band = columnInfoProvider.Band;
					if ( null != band && band.UseRowLayoutResolved )
					{
                        if (this.RowLayoutDesignerElement && Keys.Control == Control.ModifierKeys)
                            return false;

                        RowLayoutSizing sizing = columnInfoProvider.RowLayoutColumnInfo.AllowLabelSizingResolved;

                        if ( ! ( RowLayoutSizing.Horizontal == sizing || RowLayoutSizing.Both == sizing ) )
						    return false;

                        int extraMinExtent = 0, extraMaxExtent = 0;

						Size containerSize = this.GetLayoutContainerSize( );

						if ( band.AreColumnHeadersInSeparateLayoutArea && ! band.CardView )
						{
							ILayoutItem layoutItem = columnInfoProvider.ResizeLayoutItem;

							band.GetLayoutItemResizeRange(layoutItem, new Size(containerSize.Width, 0), ref minExtent, ref maxExtent, ref extraMinExtent, ref extraMaxExtent);
						}
						else
						{
							band.GetLayoutItemResizeRange(this, header, containerSize, ref minExtent, ref maxExtent, ref extraMinExtent, ref extraMaxExtent);
						}

						// If it's fixed width then don't allow resizing it horizontally.
						// 
						if ( maxExtent != 0 && maxExtent == minExtent )
							return false;

						return true;
					}
				}
			}

			header.GetResizeRange( ref minExtent, ref maxExtent );

			// Equal limits would normally block sizing. The cursor is still shown while the header
			// is wider than its minimum, so a double-click can auto-size it.
			if ( minExtent == maxExtent )
			{
				// we still want the cursor to appear when the header is larger
				// than the min. extent for autosizing
				//
				return this.Rect.Width > minExtent;
			}

			return true;
		}

        /// <summary>
        /// Determines whether the vertical adjustment should be allowed.
        /// </summary>
        /// <param name="point">The point (in client coordinates).</param>
        /// <returns>True if vertical section should be allowed; false otherwise.</returns>
        public override bool SupportsUpDownAdjustmentsFromPoint(Point point)
        {
            UltraGridBand band = this.Header.Band;

            // Only return true for vertical adjustment if row layout functionality is enabled.
            // 
            if ( null == band || ! band.UseRowLayoutResolved )
                return false;

            if (!base.SupportsUpDownAdjustmentsFromPoint(point))
                return false;

            // Don't show the up/down cursor when over the non-adjustable headers.
            // 
            if (!this.Adjustable)
                return false;

            Rectangle topDragBorderRect = this.Rect;
            // Only a 4-pixel band centered on the bottom edge (2 pixels above and 2 below) starts
            // a vertical resize.
            topDragBorderRect.Y = topDragBorderRect.Bottom - 2;
            topDragBorderRect.Height = 4;
            if (!topDragBorderRect.Contains(point))
                return false;

            int minExtent = 0, maxExtent = 0;

            RowLayoutSizing sizing = this.Header.RowLayoutColumnInfo.AllowLabelSizingResolved;

            if ( RowLayoutSizing.Vertical != sizing && RowLayoutSizing.Both != sizing )
                return false;

            if (this.RowLayoutDesignerElement && Keys.Control == Control.ModifierKeys)
                return false;

            int extraMinExtent = 0, extraMaxExtent = 0;

            Size containerSize = this.GetLayoutContainerSize();

            if (band.AreColumnHeadersInSeparateLayoutArea && band.CardView)
            {
                ILayoutItem layoutItem = this.Header.RowLayoutColumnInfoProvider.HeaderLayoutItem;

                band.GetLayoutItemResizeRange(layoutItem, new Size(0, containerSize.Height), ref extraMinExtent, ref extraMaxExtent, ref minExtent, ref maxExtent);
            }
            else
            {
                band.GetLayoutItemResizeRange(this, this.Header, containerSize, ref extraMinExtent, ref extraMaxExtent, ref minExtent, ref maxExtent);
            }


            if (maxExtent != 0 && maxExtent == minExtent)
                return false;

            return true;
        }

        private bool RowLayoutDesignerElement
        {
            get
            {
                DataAreaUIElement dataArea = (DataAreaUIElement)this.GetAncestor(typeof(DataAreaUIElement));

                return null != dataArea && dataArea.RowLayoutDesignerElement;
            }
        }

		/// <summary>
		/// An overridable that determines whether the mouse down should be processed or ignored.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected override bool ShouldProcessMouseDown
		{
			get
			{
				if (this.forceMouseDownProcessing)
					return true;

				return base.ShouldProcessMouseDown;
			}
		}

		/// <summary>
		/// Notification that mouse down has been processed
		/// </summary>
		/// <param name="e">An event args</param>
		/// <param name="adjustableArea">Whether the mouse is in an area where the element can be adjusted (see <see cref="SupportsAdjustmentsFromPoint"/>) </param>
		/// <param name="captureMouseForElement">If true, the mouse is captured for the element</param>
		/// <returns>true to abort further processing, false otherwise</returns>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			UltraGridLayout layout;

			bool forceMouseDownProcessingOriginalValue;

			// In the row layout designer, mouse-down processing is forced on for the base call,
			// and the previous flag value is always restored afterwards.
			if (this.RowLayoutDesignerElement)
			{
				forceMouseDownProcessingOriginalValue = this.forceMouseDownProcessing;

				try
				{
					this.forceMouseDownProcessing = true;
					return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
				}
				finally
				{
					this.forceMouseDownProcessing = forceMouseDownProcessingOriginalValue;
				}
			}

			if ( this.Header is BandHeader )
			{
				this.Header.Layout.ExitEditModeHelper( true, true );

				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
			}


			layout = this.Header.Band.Layout;

			// If edit mode cannot be exited, for example because validation failed, the mouse-down
			// is consumed so nothing else starts.
			if ( ! layout.ExitEditModeHelper( true, true ) )
			{
				// Stop further processing. One of the reason we are not able to exit edit mode is beause
				// we need to display validation error. In that case the mouse may not be over header at
				// all if they are headers above the data area.
				//
				return true;
			}

            this.lastClickedPoint = new System.Drawing.Point( e.X, e.Y );

			this.startDragging = false;
            this.sortClickPending = false;

			// A mouse-down that arrives while a drag is still in progress cancels that drag,
			// releases mouse capture so later clicks are processed, and consumes the click.
			bool dragEnd = this.dragging;
			this.dragging = false;

			Infragistics.Win.ISelectionManager selManager = this.Header.Band.Layout.Grid as Infragistics.Win.ISelectionManager;
			if ( dragEnd && null != selManager )
			{
				// Cancel the drag properly.
				//
				selManager.OnDragEnd( true );

				// Terminate mouse capture otherwise it won't be
				// able to process subsequent mouse down messasges.
				//
				if ( null != this.ControlElement )
					this.ControlElement.TerminateCapture( );

				// Only invalidate if not drawing since if we are drawing,
				// it doesn't matter whether or not we invalidate since we
				// are only expected to resolve child elements in uielements
				// collection and not create new ones.
				//
				if ( ! this.IsDrawing )
					this.Invalidate();

				return true;
			}

			// A left click outside any sizing area, on a sortable header, captures the mouse and
			// arms a possible drag. Sorting waits for mouse-up so that a drag can cancel it.
			if (e.Button == MouseButtons.Left 
				&& !this.SupportsLeftRightAdjustmentsFromPoint( new Point( e.X, e.Y ) ) 
				&& !this.SupportsUpDownAdjustmentsFromPoint( new Point( e.X, e.Y ) ))
			{
				HeaderClickAction headerClickAction = this.Header.Band.HeaderClickActionResolved;

				if ( headerClickAction == HeaderClickAction.SortMulti
					|| headerClickAction == HeaderClickAction.SortSingle
					|| this.IsColumnChooserHeader )
				{ 
					if ( this.Header is ColumnHeader )
					{
						// On mouse up, sort the column if we didn't initiate the drag.
						//
						this.sortClickPending = true;
					}

					captureMouseForElement = this;
					this.startDragging = true;

					return true;
				}
			}

            return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		private bool SupportsAutoSizing
		{
			get
			{
				return this.Header is ColumnHeader 
					&& this.Adjustable 
					&& ! this.Header.Band.CardView 
					&& ! this.Header.Band.Layout.Grid.DesignMode 
					&& ColumnAutoSizeMode.None != this.Header.Column.AutoSizeModeResolved;
			}
		}

        /// <summary>
        /// Processes double click
        /// </summary>
        /// <param name="adjustableArea">Whether the double click was in an adjustable area. For headers this determines whether it should do a autofit or autosort.</param>
        protected internal override void OnDoubleClick(bool adjustableArea)
        {
            // The base must be called whether the column can be sized or not.
            base.OnDoubleClick(adjustableArea);

            if ( adjustableArea && this.SupportsAutoSizing )
            {
                // Determine if there is any restriction on the horizontally adjustable
                // resize area.
                //
                if ( null != this.Control && this.SupportsLeftRightAdjustmentsFromPoint(
                    this.Control.PointToClient( System.Windows.Forms.Control.MousePosition ) ) )
                {
                    bool isRowLayoutGroupOrColumn = this.Header != null &&
                                                    this.Header.Band != null &&
                                                    this.Header.Band.UseRowLayoutResolved;

                    if ( isRowLayoutGroupOrColumn )
                    {
                        RowsCollection rows = (RowsCollection)this.GetContext(typeof(RowsCollection));

                        UltraGridBand band = this.Header.Band;

                        band.AutoResizeLayoutItem(this.Header,
                            rows,
                            this.GetLayoutContainerSize(),
                            this);
                    }
                    else
                    {
                        HeaderUIElement.AutoResizeNonRowLayoutMode( (ColumnHeader)this.Header, this );
                    }
                }
            }


            UltraGrid grid = this.Grid;

            if ( null != grid && null != this.Header )
                grid.FireEvent( GridEventIds.DoubleClickHeader, new DoubleClickHeaderEventArgs( this.Header ) );
        }


        internal static void AutoResizeNonRowLayoutMode( ColumnHeader header, UIElement element )
        {
            UltraGridColumn column = header.Column;
            ColumnAutoSizeMode autoSizeMode = column.AutoSizeModeResolved;

            // Sibling-rows mode needs a rows collection from the context. Without one, the code
            // falls through to the final branch, which calls the full PerformAutoResize.
            if ( ColumnAutoSizeMode.SiblingRowsOnly == autoSizeMode && null != element.GetContext( typeof( RowsCollection ) ) )
            {
                column.PerformAutoResizeHelper( (RowsCollection)element.GetContext( typeof( RowsCollection ), true ), 0 );
            }
            else if ( ColumnAutoSizeMode.AllRowsInBand == autoSizeMode )
            {
                column.PerformAutoResizeHelper( null, 0 );
            }
            else if ( ColumnAutoSizeMode.None != autoSizeMode )
            {
                column.PerformAutoResize( );
            }
        }


        private void OnTimerTick(object sender, EventArgs e)
        {
            // The timer disposes itself once dragging stops or the grid chain is gone, so a stale
            // tick does nothing.
            if ( ! this.dragging 
                || null == this.Header || null == this.Header.Band
                || null == this.Header.Band.Layout || null == this.Header.Band.Layout.Grid )
            {
                if ( null != this.dragScrollTimer )
                {
                    this.dragScrollTimer.Enabled = false;
                    this.dragScrollTimer.Dispose();
                    this.dragScrollTimer = null;
                }

                return;
            }

            UltraGridBase grid = this.Header.Band.Layout.Grid;

            Infragistics.Win.ISelectionManager mgr = grid as Infragistics.Win.ISelectionManager;

            if ( null != mgr )
            {
                int interval = 0;
                if ( mgr.DoesDragNeedScrollHorizontal( grid.ControlForGridDisplay.PointToClient(Control.MousePosition), ref interval ) )
                {
                    mgr.DoDragScrollHorizontal( interval );
                }
                
                // Also if the band is in card mode then do the same vertical scrolling,
                // if needed.
                //
                if ( this.Header.Band.CardView 
                    && mgr.DoesDragNeedScrollVertical( grid.ControlForGridDisplay.PointToClient(Control.MousePosition), ref interval ) )
                {
                    mgr.DoDragScrollVertical( interval );
                }  

                // The scroll calls can change the interval, and the timer adopts that new rate.
                if ( null != this.dragScrollTimer && interval > 0 )
                {
                    this.dragScrollTimer.Interval = interval;
                }
            }
        }

        /// <summary>
        /// Converts the point (in the mouse event args) from control coordinates to grid coordinates.
        /// </summary>
        private Point ToGridFromControlCoordinates( Point p )
        {
            UltraGridBase grid = this.Band != null ? this.Band.Layout.Grid : null;
            Control c = this.Control;
            if ( grid != c && c != null && grid != null )
            {
                p = c.PointToScreen( p );
                p = grid.EditorContainerControl.PointToClient( p );
            }

            return p;
        }

		internal virtual bool IsColumnChooserHeader
		{
			get{ return false; }
		}

		internal virtual bool IsMultiSelectColumnChooserHeader
		{
			get { return false; }
		}

		/// <summary>
		/// Called after a mouse move has occurred. Default implementation handles sizing mode processing
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected internal override void OnMouseMove(MouseEventArgs e)
		{
			Point newMouseLocation = new Point( e.X, e.Y );

            UltraGrid grid = null;
			UltraGridBand band =null;
            if ( null != this.Header )
            {
				band = this.Header.Band;

                if ( null != band && null != band.Layout )
                    grid = this.Header.Band.Layout.Grid as UltraGrid;
            }

            // Convert from control co-ordinates to grid co-ordinates.
            //
            newMouseLocation = this.ToGridFromControlCoordinates( newMouseLocation  );


			if ( null != grid && this.dragging )
			{				
				Infragistics.Win.ISelectionManager selMgr = grid as Infragistics.Win.ISelectionManager;

				
				if ( null != selMgr )
				{
					bool doDragScroll = false;
					int interval = 200;

					if ( band == null || ! band.CardView )
					{
						if ( selMgr.DoesDragNeedScrollHorizontal( 
							newMouseLocation, ref interval ) )
						{
							selMgr.DoDragScrollHorizontal( interval );
							doDragScroll = true;
						}                    
					}
                
					// Also if the band is in card mode then do the same vertical scrolling as we
					// did in the horizontal, if needed.
					//
					if ( band == null || 
						band.CardView )
					{
						if ( selMgr.DoesDragNeedScrollVertical( 
							newMouseLocation, ref interval ) )
						{
							selMgr.DoDragScrollVertical( interval );
							doDragScroll = true;
						}       
					}

					if ( doDragScroll )
					{
						if ( null == this.dragScrollTimer )
						{
							this.dragScrollTimer = Utilities.CreateTimer();
							this.dragScrollTimer.Tick += new EventHandler(this.OnTimerTick);
							// The first tick waits at least 500 ms, so a brief pass near the edge
							// does not scroll right away. Later moves use the interval the scroll
							// calls return.
							this.dragScrollTimer.Interval = Math.Max( 500, interval );
							this.dragScrollTimer.Enabled = true;
						}
						else
						{
							this.dragScrollTimer.Interval = interval;
							this.dragScrollTimer.Enabled = true;
						}
					}
					else if ( null != this.dragScrollTimer )
					{
						this.dragScrollTimer.Enabled = false;
					}
				}

				grid.DragMoveHelper( newMouseLocation, this.IsMultiSelectColumnChooserHeader );
				return;
			}
			else if ( this.startDragging )
			{
				// check distance from mouse-down point to current point
				int dragX = Math.Abs( e.X - this.lastClickedPoint.X );
				int dragY = Math.Abs( e.Y - this.lastClickedPoint.Y );

				// A drag starts only after the mouse moves more than 4 pixels from the mouse-down
				// point. A 3,3 move (about 4.24) is enough; a 2,3 move (about 3.6) is not.
				double hyp = Math.Sqrt( ( double )dragX * dragX + ( double )dragY * dragY );

				if ( hyp > 4 )
				{
					HeaderClickAction headerClickAction = band.HeaderClickActionResolved;

					if ( grid != null 
						&& this.Header.Draggable
						&& ( headerClickAction == HeaderClickAction.SortMulti
						|| headerClickAction == HeaderClickAction.SortSingle
						|| this.IsColumnChooserHeader ) )
					{
						// Since we want to cancel the sorting in OnMouseUp only if it
						// was a drag, this is necessary.
						//
						this.sortClickPending = false;


						// If not in multi-select mode, validate if we'll be able to drag
						// by setting the selection.
						bool update = false;

						// The column chooser doesn't start the drag through
						// StartDragNoSelection; it simply does a DragMove.
						if (this.Header is ColumnHeader)
						{
							// A header in the multi-select column chooser starts dragging without
							// changing the selection. Other headers need StartDragNoSelection to
							// succeed.
							if (this.IsMultiSelectColumnChooserHeader)
								update = true;
							else
							{
								ColumnHeader hdr = (ColumnHeader) this.Header;
								update = hdr.StartDragNoSelection();
							}
						}
						else if ( this.Header is GroupHeader )
						{
							GroupHeader hdr = (GroupHeader)this.Header;
							update = hdr.StartDragNoSelection( );
						}

						if ( update )
						{
							// We pass in false because we have already called
							// StartDragNoSelection on the header which initializes
							// proper drag lines and header sizes.
							//
							grid.ActiveColScrollRegion.InternalSetLastPivotItem( this.Header );

							grid.DragMoveHelper( newMouseLocation, false );
							this.startDragging = false; 
							this.dragging = true;

							if ( ! this.IsDrawing )
								this.Invalidate();

							return;
						}
					}
				}
			}
			// Give base a chance to handle it
			base.OnMouseMove( e );
		}


		/// <summary>
		/// Handles when a widget such as a MouseDown/MouseUp sequence is no longer tracked by this element.
		/// </summary>
		protected internal override void OnCaptureAborted()
		{
			// The scroll timer is stopped and disposed before the drag state is reset, so no tick
			// runs against a finished drag.
			if ( null != this.dragScrollTimer )
			{
				this.dragScrollTimer.Stop( );
				this.dragScrollTimer.Dispose( );
				this.dragScrollTimer = null;
			}

			UltraGrid grid = null;

			if ( null != this.Header && null != this.Header.Band.Layout )
				grid = this.Header.Band.Layout.Grid as UltraGrid;

			if ( null != grid && null != grid.ActiveColScrollRegion )
				grid.ActiveColScrollRegion.InternalSetLastPivotItem( null );


			// End the drag, otherwise the drag-indicator displayed during the drag operation
			// won't be hidden and the grid would be left in a state where it thinks it is
			// dragging but not really.
			// 
			this.startDragging = false;
			if ( dragging && null != grid )
			{
				this.dragging = false;
				this.sortClickPending = false;

				// Pass in true for cancelled parameter since the capture was aborted.
				//
				((Infragistics.Win.ISelectionManager) grid).OnDragEnd( true );			

				// Only invalidate if not drawing since if we are drawing,
				// it doesn't matter whether or not we invalidate since we
				// are only expected to resolve child elements in uielements
				// collection and not create new ones.
				//
				if ( ! this.IsDrawing )
					this.Invalidate();

				return;
			}


			base.OnCaptureAborted( );
		}

		/// <summary>
		/// Called after a mouse up message has occurred.  Default implementation handles sizing mode processing
		/// </summary>
		protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			if ( this.EndDragHelper( false ) )
				return true;

			// call base
			return base.OnMouseUp( e );
		}

		internal virtual bool EndDragHelper( bool cancelled )
		{
			if ( null != this.dragScrollTimer )
			{
				this.dragScrollTimer.Stop( );
				this.dragScrollTimer.Dispose( );
				this.dragScrollTimer = null;
			}

			UltraGrid grid = null;

			// Reset the last pivot item in the active column scroll region.
			//
			if ( null != this.Header && null != this.Header.Band.Layout )
				grid = this.Header.Band.Layout.Grid as UltraGrid;

			if ( null != grid && null != grid.ActiveColScrollRegion )
				grid.ActiveColScrollRegion.InternalSetLastPivotItem( null );

			this.startDragging = false;

			// An active drag takes priority over a pending sort, so releasing the mouse after a
			// drag never sorts the column.
			if ( dragging && null != grid )
			{
				this.dragging = false;
				this.sortClickPending = false;
				((Infragistics.Win.ISelectionManager) grid).OnDragEnd( cancelled );

				// Only invalidate if not drawing since if we are drawing,
				// it doesn't matter whether or not we invalidate since we
				// are only expected to resolve child elements in uielements
				// collection and not create new ones.
				//
				if ( ! this.IsDrawing )
					this.Invalidate();

				return true;
			}
			else if ( this.sortClickPending )
			{
				this.sortClickPending = false;
				ColumnHeader columnHeader = this.Header as ColumnHeader;
				if (columnHeader != null)
				{
					// this causes the services to do its thing
					columnHeader.Column.ClickSortIndicator();
					this.Invalidate();
					return true;
				}
					
			}

			return false;
		}

		/// <summary>
		/// Determines whether or not a 3D border/separator will be drawn between this control another control or edge of the display area or another column header
		/// </summary>
		protected override bool RequiresSeparator
		{
			get
			{
				if ( this.Header is BandHeader )
					return false;

				return true;
			}
		}

		/// <summary>
		/// Determines if the element should have mouse tracking processed
		/// </summary>
		protected override bool ActiveThemeMouseTracking
		{
			get
			{
				return ! ( this.Header is BandHeader );
			}
		}

		/// <summary>
		/// Indicates the state of the header - e.g. selected, mouse down, mouse tracking, etc.
		/// </summary>
		protected override UIElementButtonState HeaderState
		{
			get
			{
				HeaderBase header = this.Header;

				if ( header is BandHeader )
					return UIElementButtonState.Normal;

				if ( header.Selected || this.HasCapture )
				{
					// If the header is for the column chooser list, then ignore the selected
					// state.
					//
					if ( ! this.IsColumnChooserHeader )
						return UIElementButtonState.Selected;
				}

				return base.HeaderState;
			}
		}

		/// <summary>
		/// SelectableItem
		/// </summary>
		// Return the appropriate row if the header is in card area within a cell like card view where
		// row layout is in effect.
		// 
		public override Shared.ISelectableItem SelectableItem
		{
			get
			{
				UltraGridColumn column = null != this.Header
					? this.Header.Column
					: null;
				UltraGridBand band = null != column
					? column.Band
					: null;
				if ( null != band && band.UseRowLayoutResolved && ! band.AreColumnHeadersInSeparateLayoutArea )
				{
					UltraGridRow row = (UltraGridRow)this.GetContext( typeof( UltraGridRow ), true );
					if ( null != row )
					{
						if ( CellClickAction.RowSelect == band.CellClickActionResolved 
							|| null != band.Layout && band.Layout.Grid is UltraDropDownBase )
							return row;
						return row.Cells[column];
					}
				}	
	
				return base.SelectableItem;
			}
		}

		private void AdjustForFirstItem( ref Rectangle rect )
		{
			UltraGridColumn column = this.Header is ColumnHeader ? this.Header.Column : null;

			if ( null != column && column.Band.AreColumnHeadersInSeparateLayoutArea && ! column.Band.CardView )
			{
				// For a column whose headers sit in a separate layout area, the header rect is
				// shifted to line up with the cell's left edge. The amount is the difference
				// between the cached cell left and the cached header left.
				int headerCellDiff = column.RowLayoutColumnInfo.CachedItemRectCell.Left - column.RowLayoutColumnInfo.CachedItemRectHeader.Left;

				rect.X += headerCellDiff;
				rect.Width -= headerCellDiff;
			}
		}

		private Size GetLayoutContainerSize( )
		{
			UltraGridBand band = this.Band;

			// In group layout, a column inside a group is sized against its parent group's cell
			// rect, not the whole header area.
			if ( null != band && band.RowLayoutStyle == RowLayoutStyle.GroupLayout )
			{
				UltraGridColumn column = this.GetContext( typeof(UltraGridColumn) ) as UltraGridColumn;
				if ( null != column && column.RowLayoutColumnInfo.ParentGroup != null )
				{
                    // Get the ParentGroup's layout item rect.
                    Rectangle rect = column.RowLayoutColumnInfo.ParentGroup.RowLayoutGroupInfo.CachedItemRectCell;
                    return rect.Size;
				}
			}

			// In the row layout functionality the header area no longer includes the
			// row selector and band label area. Use only the header portion.
			// --------------------------------------------------------------------
			BandHeadersUIElement bandHeadersElem = (BandHeadersUIElement)this.GetAncestor( typeof( BandHeadersUIElement ) );
			if ( null != bandHeadersElem )
			{
				Rectangle containerSize = bandHeadersElem.Rect;

				// The container excludes the row selector width and the band label height. The
				// designer drops the height offset because no band label is shown there.
				int xOffset = bandHeadersElem.Band.RowSelectorExtent;
				int yOffset = null != bandHeadersElem.Band 
					? bandHeadersElem.Band.Header.GetBandHeaderHeight( ) : 0;

				// If the Row Layout Designer is active, the band headers are not at the top of the grid, so don't
				// account for the non-existant band headers height.
				if (this.RowLayoutDesignerElement)
					yOffset = 0;

				containerSize.Y += yOffset;
				containerSize.Height -= yOffset;
				containerSize.X += xOffset;
				containerSize.Width -= xOffset;

				if ( bandHeadersElem.usingFixedHeaders )
				{
					ColScrollRegion colRegion = (ColScrollRegion)this.GetContext( typeof( ColScrollRegion ), true );

					if ( null != colRegion && null != bandHeadersElem && null != bandHeadersElem.Band )
					{
                        // If the band origin used by fixed headers is different than the one used
                        // by scrolling headers, take that into account.
                        //
                        int adjust = bandHeadersElem.Band.GetFixedHeaders_OriginDelta( colRegion );
                        
                        containerSize.X -= adjust;
						containerSize.Width += adjust;
					}
				}

				return containerSize.Size;
			}
			// --------------------------------------------------------------------

			RowCellAreaUIElement rowCellAreaElement = (RowCellAreaUIElement)this.GetAncestor( typeof( RowCellAreaUIElement ) );
			// When no band headers ancestor exists, the row cell area supplies the container size;
			// without either, Size.Empty is returned.
			if ( null != rowCellAreaElement )
				return rowCellAreaElement.GetLayoutContainerSize( );

			return Size.Empty;
		}

        private UltraGridBand Band
        {
            get { return this.Header.Band; }
        }

		private UltraGrid Grid
		{
			get{ return null != this.Band && null != this.Band.Layout ? this.Band.Layout.Grid as UltraGrid : null; }
		}

		#region SpanResizeCursorVert

		private System.Windows.Forms.Cursor SpanResizeCursorVert
		{
			get
			{
				UltraGrid grid = this.Grid;
				return null != grid ? grid.SpanResizeCursorVert : null;
			}
		}

		#endregion // SpanResizeCursorVert

		#region SpanResizeCursorHoriz

		private System.Windows.Forms.Cursor SpanResizeCursorHoriz
		{
			get
			{
				UltraGrid grid = this.Grid;
				return null != grid ? grid.SpanResizeCursorHoriz : null;
			}
		}

		#endregion // SpanResizeCursorHoriz

		#region IsColumnHeader

		private bool IsColumnHeader
		{
			get
			{
				return this.Header is ColumnHeader;
			}
		}

		#endregion // IsColumnHeader

		#region SupportsSpanSizing

		private bool SupportsSpanSizing
		{
			get
			{
				if ( ! this.IsColumnHeader && ! this.IsGroupHeader )
					return false;

				if ( ! GridUtils.IsControlKeyDown )
					return false;

				if ( ! this.Band.UseRowLayoutResolved )
					return false;

				return true;
			}
		}

		#endregion // SupportsSpanSizing

		#region SupportsLeftRightSpanSizingFromPoint

		internal bool SupportsLeftRightSpanSizingFromPoint( System.Drawing.Point point )
		{
			if ( ! base.SupportsLeftRightAdjustmentsFromPoint( point ) )
				return false;

			if ( ! this.IsColumnHeader )
			{
				if (this.IsGroupHeader)
				{
					switch (this.Header.Group.RowLayoutGroupInfo.LabelPositionResolved)
					{
						case LabelPosition.Left:
						case LabelPosition.Right:
						case LabelPosition.LabelOnly:
							break;
						default:
							return false;
					}
				}
				else
				{
					return false;
				}
			}

			if ( null == this.Band )
				return false;

			GridBagLayoutAllowSpanSizing allowSpanSizing = this.Band.AllowRowLayoutLabelSpanSizingResolved;

			return GridBagLayoutAllowSpanSizing.Horizontal == allowSpanSizing 
				|| GridBagLayoutAllowSpanSizing.Both == allowSpanSizing;
		}

		#endregion // SupportsLeftRightSpanSizingFromPoint

		#region SupportsUpDownSpanSizingFromPoint

		internal bool SupportsUpDownSpanSizingFromPoint( System.Drawing.Point point )
		{
			if ( ! base.SupportsUpDownAdjustmentsFromPoint( point ) )
				return false;

			if ( ! this.IsColumnHeader )
			{
				if (this.IsGroupHeader)
				{
					LabelPosition labelPosition = this.Header.Group.RowLayoutGroupInfo.LabelPositionResolved;
					switch (labelPosition)
					{
						case LabelPosition.Top:
						case LabelPosition.Bottom:
						case LabelPosition.LabelOnly:
							break;

						default:
							return false;
					}
				}
				else
				{
					return false;
				}
			}

			if ( null == this.Band )
				return false;

			GridBagLayoutAllowSpanSizing allowSpanSizing = this.Band.AllowRowLayoutLabelSpanSizingResolved;

			return GridBagLayoutAllowSpanSizing.Vertical == allowSpanSizing
				|| GridBagLayoutAllowSpanSizing.Both == allowSpanSizing;
		}

		#endregion // SupportsUpDownSpanSizingFromPoint

		internal void OnKeyToggled( )
		{
			if ( null != this.Grid && null != this.Band && this.Band.UseRowLayoutResolved )
			{
                if ( ! this.Grid.IsHandleCreated )
                    return;

				System.Drawing.Point point = this.Grid.EditorContainerControl.PointToClient( Control.MousePosition );

				// The cursor is refreshed only when the span-cursor state would actually change,
				// which avoids redundant cursor updates on every toggle.
				if ( this.wasShowingSpanCursor == this.WillShowSpanCursor( point ) )
					return;
			}

			// Setting the cursor to its current position prompts the cursor to be recomputed.
			GridUtils.SetCursorPosition( Cursor.Position );
		}

		private bool WillShowSpanCursor( System.Drawing.Point point )
		{
			if ( GridUtils.IsControlKeyDown && this.SupportsSpanSizing )
			{
				if ( this.SupportsLeftRightSpanSizingFromPoint( point )
					|| this.SupportsUpDownSpanSizingFromPoint( point ) )
					return true;
			}

			return false;
		}

		/// <summary>
		/// Determines if the element has any adjustment area under the passed in mouse event args.
		/// </summary>
		/// <param name="e">A MouseEvnetArgs object that contains the mouse coordinates.</param>
		/// <returns>True if the element can be sized</returns>
		protected override bool CanStartAdjustment( System.Windows.Forms.MouseEventArgs e )
		{
			Point point = new Point( e.X, e.Y );

			if ( null != this.Grid && this.SupportsSpanSizing 
				&& ( this.SupportsLeftRightSpanSizingFromPoint( point )
				|| this.SupportsUpDownSpanSizingFromPoint( point ) ) )
			{
				if ( ! this.IsColumnHeader && ! this.IsGroupHeader )
					return false;

				bool horizSpan = this.SupportsLeftRightAdjustmentsFromPoint( new Point( e.X, e.Y ) );
				// Vertical spanning is always allowed once span sizing starts; only horizontal
				// spanning depends on the point.
				bool vertSpan  = true;

				return this.Grid.StartRowLayoutSpanResizeDrag(
					this.Header.RowLayoutColumnInfoProvider, horizSpan, vertSpan );
			}
			
			return base.CanStartAdjustment( e );
		}

		/// <summary>
		/// Called when the new delta is calculated for an adjustment. If the callee does not call the
		/// ApplyDelta method then the adjustment will not be applied and drag operation will be aborted.
		/// </summary>
		/// <param name="newDeltaX">The new delta that was calculated.</param>
		protected override void OnNewDeltaX( int newDeltaX )
		{
			if ( null != this.Grid && null != this.Grid.gridBagLayoutDragStrategy )
			{
				System.Drawing.Point newMouseLocation = this.Grid.EditorContainerControl.PointToClient( Control.MousePosition );

				this.Grid.DragSpanMove( newMouseLocation, this, this.Header, this.Header.Column );
				
				return;
			}

			base.OnNewDeltaX( newDeltaX );
		}

		/// <summary>
		/// Called when the new delta is calculated for an adjustment. If the callee does not call the
		/// ApplyDelta method then the adjustment will not be applied and drag operation will be aborted.
		/// </summary>
		/// <param name="newDeltaY">The new delta that was calculated.</param>
		protected override void OnNewDeltaY( int newDeltaY )
		{
			if ( null != this.Grid && null != this.Grid.gridBagLayoutDragStrategy )
			{
				System.Drawing.Point newMouseLocation = this.Grid.EditorContainerControl.PointToClient( Control.MousePosition );

				this.Grid.DragSpanMove( newMouseLocation, this, this.Header, this.Header.Column );

				return;
			}

			base.OnNewDeltaY( newDeltaY );
		}

		/// <summary>
		/// Overridden. Returns <see langword="false"/> for headers when span sizing.
		/// </summary>
		protected override bool DrawAdjustmentBarWhileSizing
		{
			get
			{
				if ( this.IsColumnHeader && null != this.Grid && null != this.Grid.gridBagLayoutDragStrategy )
					return false;

				return base.DrawAdjustmentBarWhileSizing;
			}
		}

		/// <summary>
		/// Notifies the element that the adjustment has been aborted and reset, allowing it do to do any specific processing.
		/// </summary>
		public override void OnElementAdjustmentAborted( )
		{
			if ( null == this.Grid )
				return;

			this.Grid.ResetGridBagLayoutDragStrategy( );
		}

		#region HeaderStyle

		/// <summary>
		/// Returns the header style as defined by the associated band.
		/// </summary>
		protected override HeaderStyle HeaderStyle
		{
			get
			{
				UltraGridBand band = this.Band;
				return null != band ? band.HeaderStyleResolved : HeaderStyle.WindowsXPCommand;
			}
		}

		#endregion // HeaderStyle

		/// <summary>
		/// The offset method moves the element and optionally its child elements.
		/// </summary>
		/// <param name="deltaX">The amount to offset the element along the x-axis.</param>
		/// <param name="deltaY">The amount to offset the element along the y-axis.</param>
		/// <param name="recursive">Indicates whether the child elements should also be offset by this method.</param>
		public override void Offset(int deltaX, int deltaY, bool recursive)
		{
			if ( ! this.clipSelfRect.IsEmpty )
				this.clipSelfRect.Offset( deltaX, deltaY );

			base.Offset(deltaX, deltaY, recursive);
		}

		/// <summary>
		/// Child elements are re-laid out only when hot tracking can change the header's appearance
		/// and the invalidation style allows it.
		/// </summary>
		void OnMouseEnterLeave( bool enter )
		{
			this.isHotTracking = enter;

			HeaderBase header = this.Header;

			if ( null != header && header.HasHotTrackingAppearances )
			{
				CellHottrackInvalidationStyle style = header.Layout.CellHottrackInvalidationStyleResolved;

				if ( CellHottrackInvalidationStyle.Never != style )
					this.DirtyChildElements();
			}
		}

		internal bool InvalidateIfHotTracked( )
		{
			if ( this.isHotTracking )
			{
				this.OnMouseEnterLeave( this.isHotTracking );
				return true;
			}

			return false;
		}

		/// <summary>
		/// Method called when a UIElement's ObjectUnderMouse property changes from false to true. The default implementation does nothing.
		/// </summary>
		protected internal override void OnMouseEnter( )
		{
			this.OnMouseEnterLeave( true );
			base.OnMouseEnter( );
		}

		/// <summary>
		/// Method called when a UIElement's ObjectUnderMouse property changes from true to false. The default implementation does nothing.
		/// </summary>
		protected internal override void OnMouseLeave( )
		{
			this.OnMouseEnterLeave( false );
			base.OnMouseLeave( );
		}

		#region UIRole

		/// <summary>
		/// Specifies the <see cref="T:Infragistics.Win.AppStyling.UIRole"/> for this element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				StyleUtils.Role role = StyleUtils.GetHeaderRole( this.Header, false );

				return StyleUtils.GetRole( this.Band, role );
			}
		}

		#endregion //UIRole

		#region OnDispose

		/// <summary>
		/// Method called when an element is to be disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// If this is called while columns are being dragged, we need to call EndDragHelper
			// right away otherwise the grid's dragging flag remains true.
			//
			this.EndDragHelper( true );

			base.OnDispose ();
		}

		#endregion //OnDispose

		#region IsGroupHeader

		private bool IsGroupHeader
		{
			get
			{
				return this.Header is GroupHeader;
			}
		}

		#endregion // IsGroupHeader

		#region IsRightFixedHeader

		private bool IsRightFixedHeader
		{
			get
			{
				if ( ! this.Header.FixOnRightResolved )
					return false;

				ColScrollRegion colRegion = (ColScrollRegion)this.GetContext( typeof( ColScrollRegion ), true );

				return this.Band.IsHeaderFixed( colRegion, this.Header );
			}
		}

		#endregion // IsRightFixedHeader

		#region SupportsLeftRightAdjustmentsFromLeftBorder

		/// <summary>
		/// Overridden. Indicates whether the element allows horizontol adjustment
		/// when mouse is at the left border of the element.
		/// </summary>
		protected override bool SupportsLeftRightAdjustmentsFromLeftBorder
		{
			get
			{
				return base.SupportsLeftRightAdjustmentsFromLeftBorder;
			}
		}

		#endregion // SupportsLeftRightAdjustmentsFromLeftBorder

		#region SupportsLeftRightAdjustmentsFromRightBorder

		/// <summary>
		/// Overridden. Indicates whether the element allows horizontol adjustment
		/// when mouse is at the right border of the element.
		/// </summary>
		protected override bool SupportsLeftRightAdjustmentsFromRightBorder
		{
			get
			{
				return base.SupportsLeftRightAdjustmentsFromRightBorder;
			}
		}

		#endregion // SupportsLeftRightAdjustmentsFromRightBorder

        #region WantsInputNotification
        /// <summary>
        /// Returns whether a UIElement wants to get notifications about input activities.
        /// </summary>
        /// <param name="inputType">The type of input event.</param>
        /// <param name="point">The point to use for hit-testing if applicable (in client coordinates).</param>
        /// <returns>True if input notification should be sent to this element, false if we are not interested.</returns>
        /// <remarks>Input notification is sent to implementers of the IInputService interface.</remarks>
        protected override bool WantsInputNotification(UIElementInputType inputType, Point point)
        {
            if (this.isRightFixedHeaderSeparator)
                return false;

            // A scrolling header can slide under the right-fixed headers. Input past the left edge
            // of the first right-fixed header belongs to those fixed headers, not to this header.
            if (this.Band.UseFixedHeaders && !this.IsRightFixedHeader)
            {
                ColScrollRegion colRegion = (ColScrollRegion)this.GetContext(typeof(ColScrollRegion), true);
                
                HeaderBase firstRightFixedHeader = this.Band.GetFirstRightFixedHeader(colRegion);

                if (firstRightFixedHeader != null)
                {
                    int firstFixedLeft = firstRightFixedHeader.GetOnScreenOrigin(colRegion, false);
                    if (firstFixedLeft < point.X)
                        return false;
                }
            }

            return base.WantsInputNotification(inputType, point);
        }
        #endregion  // WantsInputNotification

		private void EnsureEditControlFocused()
		{
			HeaderBase header = this.Header;
			UltraGridLayout layout = null != header ? header.Layout : null;
			UltraGridBase gridBase = null != layout ? layout.Grid : null;
			UltraGrid grid = gridBase as UltraGrid;
			HeaderBase activeHeader = null != grid ? grid.ActiveHeader : null;

			if ( null != activeHeader && activeHeader == header && header.IsInEditMode
					&& grid.Focused )
			{
				EmbeddableEditorBase editor = header.EditorResolved;
				if ( null != editor && editor.CanFocus && editor.IsInEditMode )
				{
					// Any exception from focusing the editor is caught and ignored, so an editor
					// that cannot take focus does not interrupt the click.
					try
					{
						editor.Focus();
					}
					catch
					{
					}
				}
			}
		}

        internal EmbeddableUIElementBase FindEmbeddableUIElement( )
        {
            return this.FindEmbeddableUIElement( false );
        }

		internal EmbeddableUIElementBase FindEmbeddableUIElement( bool extract )
		{
			return CellUIElementBase.FindEmbeddableUIElement(this.childElementsCollection, extract);
		}

		internal static EmbeddableUIElementBase FindEmbeddableUIElement(UIElementsCollection childElementsCollection, bool extract)
		{
			if (null != childElementsCollection)
			{
				int count = childElementsCollection.Count;

				for (int i = 0; i < count; i++)
				{
					EmbeddableUIElementBase embeddableUIElementBase =
						childElementsCollection[i] as EmbeddableUIElementBase;

					if (null != embeddableUIElementBase)
					{
						if (extract)
						{
							// A single match clears the whole collection. Otherwise the slot is
							// set to null so the indexes of the other children do not move.
							if (1 == count)
								childElementsCollection.Clear();
							else
								childElementsCollection[i] = null;
						}
						return embeddableUIElementBase;
					}
				}
			}

			return null;
		}

		internal void OnEmbeddableElementMouseDown(
			object sender,
			Infragistics.Win.EmbeddableMouseDownEventArgs e)
		{
			if (this.RowLayoutDesignerElement)
				return;

			HeaderBase header = this.Header;

			if (null == header)
				return;

			if (e.MouseArgs.Button == MouseButtons.Left)
			{
				Keys key = Control.ModifierKeys;

				//	Ignore shift+ctrl- clicks
				if ((key & Keys.Control) == Keys.Control ||
					(key & Keys.Shift) == Keys.Shift)
				{
					if (EmbeddableClickEventArgs.EmbeddableElementType.Text == e.ElementType)
					{
						if (null == header || !header.IsInEditMode)
							e.EatMessage = false;
					}
					return;
				}

				EmbeddableEditorBase editor = header.EditorResolved;

				if (EmbeddableClickEventArgs.EmbeddableElementType.Text == e.ElementType || AllowHeaderEditing.OnDoubleClick == header.AllowEditingResolved)
				{
					if (!header.IsInEditMode)
					{
						if (this.CanEnterEditMode)
						{
							header.SetFocusAndActivate(true, true, false, this);

							this.EnsureEditControlFocused();

							e.EatMessage = true;
						}
						else if (EmbeddableClickEventArgs.EmbeddableElementType.Text == e.ElementType)
						{
							bool ret = false;

							// Activate the header even if it cannot enter edit mode so
							// that the ActiveHeader property returns the right header.
							// The grid may be missing when the header is part of the
							// command area in the layout.
							//
							if ( header.ActivationResolvedInternal != Activation.Disabled &&
								null != this.Grid )
							{
								// Clear the selected items prior to activating the header.
								//
								UltraGrid tmpGrid = 
									null == header.Layout ? null : header.Layout.Grid as UltraGrid;

								if ( null != tmpGrid )
									tmpGrid.ClearAllSelected( );

								header.SetFocusAndActivate(true, false);

								if (header.IsActiveHeader)
									ret = true;

								// Don't let the parent handle the message, which would put
								// the header into edit mode.
								//
								e.NotifyParentElement = false;
							}
							else
							{
								e.NotifyParentElement = true;
							}

							e.EatMessage = ret;
						}

						// Fire the click for the embeddable element.
						//
						if (e.EatMessage && !e.NotifyParentElement)
							this.OnClick();
					}
					else
					{
						e.EatMessage = true;
					}

					return;
				}
			}
			else
			{
				UltraGridBand band = header.Band;
				UltraGridLayout layout = null != band ? band.Layout : null;
				// The layout is assumed to be present here, because band.Layout is dereferenced
				// without a null check.
				HeaderBase activeHeader = layout.ActiveHeader;

				if ( activeHeader == header && header.IsInEditMode )
				{
					EnsureEditControlFocused();
					e.EatMessage = true;
					return;
				}
				
				// Exit the edit mode on the currently active header if it is in edit mode.
				if ( null != activeHeader )
					activeHeader.ExitEditMode();
				
				// Proceed only if the active header is no longer in edit mode.
				if ( null == activeHeader || ! activeHeader.IsInEditMode )
					e.NotifyParentElement = true;
			}
		}

		internal void OnEmbeddableElementDoubleClick(
			GridHeaderEmbeddableEditorOwnerInfoBase gridHeaderEmbeddableEditorOwnerInfoBase,
			EmbeddableClickEventArgs e)
		{
			if (this.RowLayoutDesignerElement)
				return;

			HeaderBase header = this.Header;

			if (null == header)
				return;

			EmbeddableEditorBase editor = header.EditorResolved;

			if (AllowHeaderEditing.OnDoubleClick == header.AllowEditingResolved)
			{
				EmbeddableUIElementBase textUIElement = this.FindEmbeddableUIElement(false);

				// If the header reports edit mode but its editor element does not, the header's
				// edit state is ended first so that entering edit mode again can succeed.
				if (header.IsInEditMode && !textUIElement.IsInEditMode)
				{
					// Exit the edit mode if the header is in edit mode
					// but the actual editor isn't.
					//
					this.Band.Layout.ExitEditModeHelper( false, true );
				}

				if (!header.IsInEditMode && header.CanEnterEditMode)
				{
					header.SetFocusAndActivate(true, true, false, this);

					this.EnsureEditControlFocused();
				}
			}

			return;
		}

		internal void EnterEditMode()
		{
			HeaderBase header = this.Header;

			if (!header.IsInEditMode)
			{
				if (header.CanEnterEditMode)
				{
					header.SetFocusAndActivate(true, true);

					this.EnsureEditControlFocused();
				}
				else
					throw new InvalidOperationException("LE_InvalidOperationException_HeaderCannotEnterEditMode");
			}
		}

		#region Protected Methods

		/// <summary>
		/// Returns true if a header is in a state from which it can enter into edit mode.
		/// </summary>
		protected virtual bool CanEnterEditMode
		{
			get
			{
				return this.Header.CanEnterEditMode;
			}
		}

		/// <summary>
		/// Determines whether the editor should be used or not.
		/// </summary>
		protected virtual bool ShouldUseEditor
		{
			get
			{
				return this.Header.ShouldUseEditor;
			}
		}

		#endregion // Protected Methods
	}

    #endregion HeaderUIElement Class

}
