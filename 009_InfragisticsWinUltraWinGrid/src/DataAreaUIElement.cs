#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;
using System.CodeDom.Compiler;
using Infragistics.Shared;
using Infragistics.Win;

using Infragistics.Win.UltraWinGrid;

#endregion // Using directives

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// UI element for drawing the pane(s) in the grid. Multiple panes exist when row and column splitting is performed.
    /// </summary>
    /// <remarks>
    /// <para class="body">The <b>DataAreaUIElement</b> is a user interface element that represents and is responsible for rendering panes within the grid display area. The main grid element (<see cref="UltraGridUIElement"/>) is partitioned into three sections (<see cref="UltraGridUIElement.DataAreaElement"/>, <see cref="CaptionAreaUIElement"/>, <see cref="GroupByBoxUIElement"/>).</para>
    /// </remarks>
    /// <seealso cref="UltraGrid.DisplayLayout"/>
    public class DataAreaUIElement : UIElement
    {

        AccessibleObject accessibilityObject;

        internal bool dontUseUseScrollWindow;
        UltraGridLayout layout;

        /// <summary>
        /// Is this a UIElement that represents an actual item to be rendered on the screen. If so, then it will be processed for UIAutomation, assuming it is visibile and enabled.
        /// </summary>
        public override bool IsUiaElement
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Creates the UI automation provider for this element.
        /// </summary>
        /// <returns>A class that derives from BaseProvider.</returns>
        protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider()
        {
            return new DataAreaUIElement.DataAreaUIElementUiaProviderStub(this).Provider;
        }

        internal bool haDDDDVerticalScrollbar = true;
        private bool haSSSSVerticalScrollbar = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataAreaUIElement"/> class.
        /// </summary>
        /// <param name="parent">Parent UIElement.</param>
        /// <param name="layout">The <see cref="UltraGridLayout"/> object used to format the data displayed in the area describe by this element.</param>
        public DataAreaUIElement(UIElement parent, UltraGridLayout layout) : base(parent)
        {
            this.layout = layout;

            this.PrimaryContext = layout;
        }


        /// <summary>
        /// Determine whether a descendant search should be continued.
        /// </summary>
        /// <remarks>
        /// <para class="body">Override this method if you add new
        /// element context types which should suppress element searching by
        /// context.</para>
        /// </remarks>
        /// <param name="type">A context type being searched for.</param>
        /// <param name="contexts">Other context types being searched for.</param>
        /// <returns>True, unless the given context types override the default element searching algorithm.</returns>
        protected override bool ContinueDescendantSearch(Type type, object[] contexts)
        {
            // Searches for elements of the group-by box, add-new box or caption area, or for
            // GroupByBox or AddNewBox contexts, stop here because those elements are never under
            // the data area. Null entries in contexts are skipped.
            if (typeof(GroupByBoxUIElement) == type ||
                typeof(AddNewBoxUIElement) == type ||
                typeof(CaptionAreaUIElement) == type)
            {
                return false;
            }

            if (contexts != null)
            {
                for (int i = 0; i < contexts.Length; ++i)
                {
                    object nextContext = contexts[i];

                    if (nextContext != null)
                    {
                        if (nextContext is GroupByBox ||
                            nextContext is AddNewBox)
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the <see cref="UltraGridLayout"/> associated with the grid area this element represents.
        /// </summary>
        public UltraGridLayout Layout
        {
            get { return this.layout; }
        }

        /// <summary>
        /// VerifyChildElements
        /// </summary>
        protected override void VerifyChildElements(ControlUIElementBase controlElement, bool recursive)
        {
            // A recursive verify first positions this level's children without recursion. Then
            // visible rows and headers are regenerated for every region that is not hidden, and
            // only after that does the recursive pass build the descendants from them.
            if (recursive)
            {
                base.VerifyChildElements(controlElement, false);

                UltraGridLayout layout = this.Layout;

				int i;
                for (i = 0; i < layout.RowScrollRegions.Count; i++)
                {
                    RowScrollRegion region = layout.RowScrollRegions[i];
                    if (!region.Hidden)
                        region.RegenerateVisibleRows();
                }

                for (i = 0; i < layout.ColScrollRegions.Count; i++)
                {
                    ColScrollRegion region = layout.ColScrollRegions[i];
                    if (!region.Hidden)
                        region.RegenerateVisibleHeaders();
                }
            }

            base.VerifyChildElements(controlElement, recursive);
        }

        /// <summary>
        /// Creates child elements of this UIElement.
        /// </summary>
        protected override void PositionChildElements()
        {
            dontUseUseScrollWindow = false;
            // Cleared before layout and set again by AddIntersectionHelper for each region that
            // shows a vertical scrollbar. At the end it is compared with the value from the
            // previous pass to find out whether the scrollbar visibility changed.
            haSSSSVerticalScrollbar = false;


            // Regions are sized before the col metrics are set up and before any child rect is
            // worked out, because every intersection, splitter bar and scrollbar is placed from
            // region Origin and Extent.
            this.ResizeRowScrollRegions();
            this.ResizeColScrollRegions();

            UltraGridLayout layout = this.Layout;
            layout.ColScrollRegions.InitializeMetrics();

            UIElementsCollection oldElements = this.ChildElements;

            // Setting the collection to null makes ChildElements start a new, empty collection,
            // while the old children stay in oldElements so they can be pulled out and reused.
            // Every element not reused is disposed at the end of this method.
            childElementsCollection = null;

            Rectangle insideBorders = this.RectInsideBorders;

            
            RowScrollRegion rsr;
            ColScrollRegion csr;

            // A print layout uses only the first row and col region. It gets a single intersection
            // clipped to the inside of the borders, with no splitter bars, scrollbars or split
            // boxes.
            if (layout.IsPrintLayout)
            {
                rsr = layout.RowScrollRegions[0];
                csr = layout.ColScrollRegions[0];

                RowColRegionIntersectionUIElement intersection = (RowColRegionIntersectionUIElement)UIElement.ExtractExistingElement(oldElements, typeof(RowColRegionIntersectionUIElement), true);

                if (intersection == null)
                    intersection = new RowColRegionIntersectionUIElement(this);

                intersection.Initialize(rsr, csr);

                this.ChildElements.Add(intersection);

                Rectangle printBorders = this.RectInsideBorders;
                Rectangle printBorders2 = printBorders;
                printBorders2.Offset(csr.Origin - printBorders.Left, rsr.Origin - printBorders.Top);

                printBorders2.Width = csr.Extent;
                printBorders2.Height = rsr.Extent;

                printBorders2.Intersect(printBorders);

                intersection.Rect = printBorders2;
                return;
            }
            
            // first loop through region and add rows and splitterbars
            RowScrollRegion currentRowRegion = null;
            ColScrollRegion currentColRegion = null;

            RowScrollRegion rowScrollRegionLast
                = (RowScrollRegion)layout.RowScrollRegions.LastVisibleRegion;

            ColScrollRegion colScrollRegionLast
                = (ColScrollRegion)layout.ColScrollRegions.LastVisibleRegion;

            for (int i = 0; i < layout.RowScrollRegions.Count; ++i)
            {
                rsr = layout.RowScrollRegions[i];

                if (rsr.Hidden)
                    continue;

                // Regions are laid out top to bottom in order, so once one starts at or below the
                // bottom edge, none of the later ones can be seen.
                if (rsr.Origin >= insideBorders.Bottom)
                    break;
                bool lastVisibleRsr = false;
                RowScrollRegion rsrNext = null;
                if ((1 + i) < layout.RowScrollRegions.Count)
                    rsrNext = layout.RowScrollRegions[1 + i] as RowScrollRegion;

                // A region is treated as the last visible one when the region after it starts off
                // screen. It then stretches to the bottom edge and gets the horizontal scrollbar,
                // even though it is not the last region by collection order.
                if ( rsrNext != null
                    && rsrNext.Origin >= insideBorders.Bottom)
                {
                    lastVisibleRsr = true;
                }

                // Reset for each row region, so the first col region in every row band gets a null
                // previous col region and no extra col splitter bar.
                currentColRegion = null;
                for (int j = 0; j < layout.ColScrollRegions.Count; ++j)
                {
                    csr = layout.ColScrollRegions[j];

                    if (csr.Hidden)
                        continue;

                    // Skip scroll regions whose origin lies beyond the right edge of the data area.
                    //
                    if (csr.Origin >= insideBorders.Right)
                        continue;


                    bool lastVisibleCsr = false;
                    ColScrollRegion csrNext = null;
                    if ((1 + j) < layout.ColScrollRegions.Count)
                        csrNext = layout.ColScrollRegions[1 + j] as ColScrollRegion;

                    if ( csrNext != null
                        && csrNext.Origin >= insideBorders.Right)
                    {
                        lastVisibleCsr = true;
                    }

                    // Pass the previous row and col scroll regions so the
                    // splitterbars are positioned between the regions.
                    //
                    this.AddIntersectionHelper(oldElements, rsr, csr, currentRowRegion, currentColRegion, lastVisibleRsr || rowScrollRegionLast == rsr, lastVisibleCsr || colScrollRegionLast == csr);

                    currentColRegion = csr;
                }

                currentRowRegion = rsr;
            }

            // If no region added any element (for example every region starts past the edge), the
            // first visible pair gets the whole area. That way the splitter loop below and later
            // callers always have at least one intersection.
            if (null == childElementsCollection)
            {
                this.AddIntersectionHelper(oldElements, (RowScrollRegion)layout.RowScrollRegions.FirstVisibleRegion, (ColScrollRegion)layout.ColScrollRegions.FirstVisibleRegion, null, null, true, true);
            }


            // now add intersection between row and col splitterbars
            //
            for (int i = 0; i < childElementsCollection.Count; ++i)
            {
                if (childElementsCollection[i].GetType() == typeof(RowSplitterBarUIElement))
                {
                    for (int j = 0; j < childElementsCollection.Count; ++j)
                    {
                        if (childElementsCollection[j].GetType() == typeof(ColSplitterBarUIElement))
                        {
                            SplitterIntersectionUIElement intersectionElement = (SplitterIntersectionUIElement)UIElement.ExtractExistingElement(oldElements, typeof(SplitterIntersectionUIElement), true);
                            if (intersectionElement == null)
                                intersectionElement = new RowColSplitterIntersectionUIElement(this, (SplitterUIElement)childElementsCollection[j], (SplitterUIElement)childElementsCollection[i]);
                            else
                                intersectionElement.Initialize((SplitterUIElement)childElementsCollection[j], (SplitterUIElement)childElementsCollection[i]);

                            this.ChildElements.Add(intersectionElement);

                        }
                    }
                }
            }

            // Disposes whatever old child elements were not reused above.
            oldElements.DisposeElements();

            // If the vertical scrollbar visibility has changed, then we have to redirty the col
            // scroll regions metrics since the available width would be changed.
            //
            if (this.haDDDDVerticalScrollbar != this.haSSSSVerticalScrollbar)
				this.Layout.ColScrollRegions.DirtyMetrics( false );

            this.haDDDDVerticalScrollbar = this.haSSSSVerticalScrollbar;

        }

        /// <summary>
        /// Adds the intersection for one row/col region pair. Also adds the splitter bar above or
        /// to the left of it, plus any scrollbars, split boxes and scrollbar corner element it
        /// needs. Returns null, adding nothing, if either region or the layout is null.
        /// </summary>
        private RowColRegionIntersectionUIElement AddIntersectionHelper(
			UIElementsCollection oldElements, 
			RowScrollRegion rsr, ColScrollRegion csr, 
			RowScrollRegion rsrPrevious, 
			ColScrollRegion csrPrevious, 
			bool lastVisibleRsr, 
			bool lastVisibleCsr)
        {
            if (rsr == null)
                return null;
                    
            if (csr == null)
                return null;
                    
            UltraGridLayout layout = this.Layout;
            if (layout == null)
                return null;

            RowColRegionIntersectionUIElement intersection = (RowColRegionIntersectionUIElement)UIElement.ExtractExistingElement(oldElements, typeof(RowColRegionIntersectionUIElement), true);

            if (intersection == null)
                intersection = new RowColRegionIntersectionUIElement(this);

            intersection.Initialize(rsr, csr);

            this.ChildElements.Add(intersection);


            Rectangle insideBorders = this.RectInsideBorders;
            Rectangle insideBorders2 = insideBorders;
            insideBorders2.Offset(csr.Origin - insideBorders.Left, rsr.Origin - insideBorders.Top);

            insideBorders2.Width = csr.Extent;
            insideBorders2.Height = rsr.Extent;

            // The last visible region stretches to the right or bottom edge, so rounding or an
            // off-screen next region leaves no gap.
            if (lastVisibleCsr)
                insideBorders2.Width = insideBorders.Right - insideBorders2.Left;

            if (lastVisibleRsr)
                insideBorders2.Height = insideBorders.Bottom - insideBorders2.Top;

            insideBorders2.Intersect(insideBorders);

            int colExtent				= 0;
            int rowExtent				= 0;
            int rowScrollInterval		= 0;
            int colScrollInterval		= 0;

            // Splitbars and split boxes are only created for the on-screen grid.
            if (this.Layout.Grid is UltraGrid)
            {
                colExtent = layout.ColScrollRegionSplitBoxWidthResolved;

                rowExtent = layout.RowScrollRegionSplitBoxHeightResolved;

				colScrollInterval = layout.ColScrollRegionSplitterBarWidthResolved;
				rowScrollInterval = layout.RowScrollRegionSplitterBarHeightResolved;


                // A col splitter bar is only added in the first row band (rsrPrevious is null), so
                // each vertical bar is created once. It spans the full height of the element. The
                // row splitter bar below is only added in the first col band.
                if (rsrPrevious == null && csrPrevious != null)
                {
                    ColSplitterBarUIElement splitterBarCol = (ColSplitterBarUIElement)UIElement.ExtractExistingElement(oldElements, typeof(ColSplitterBarUIElement), true);
                    if (splitterBarCol == null)
                        splitterBarCol = new ColSplitterBarUIElement(this);

                    splitterBarCol.initialize(csrPrevious);

                    this.ChildElements.Add(splitterBarCol);
                    // The bar sits just left of this intersection, inside the splitter gap. For
                    // example, with Left at 200 and an interval of 4, it covers x from 196 to 199.
                    splitterBarCol.Rect = new Rectangle(insideBorders2.Left - colScrollInterval, insideBorders2.Top, colScrollInterval, this.Rect.Height );
                    

                }

                if (csrPrevious == null && rsrPrevious != null)
                {
                    RowSplitterBarUIElement splitterBarRow = (RowSplitterBarUIElement)UIElement.ExtractExistingElement(oldElements, typeof(RowSplitterBarUIElement), true);

                    if (splitterBarRow == null)
                        splitterBarRow = new RowSplitterBarUIElement(this);


                    splitterBarRow.initialize(rsrPrevious);

                    this.ChildElements.Add(splitterBarRow);

                    splitterBarRow.Rect = new Rectangle(insideBorders2.Left, insideBorders2.Top - rowScrollInterval, this.Rect.Width, rowScrollInterval);

                }

            }
				


            Rectangle crScrollbarRect					= new Rectangle(0, 0, 0, 0);
            Rectangle rrScrollbarRect					= new Rectangle(0, 0, 0, 0);
            bool csrHasHScrollbar						= false;
            bool rsrHasVScrollbar						= false;

            //common
            csrHasHScrollbar = lastVisibleRsr && csr.WillScrollbarBeShown();
            if (csrHasHScrollbar)
            {
                crScrollbarRect = insideBorders2;

                int scrollbarHeight = layout != null ? layout.HorizontalScrollBarHeightResolved : SystemInformation.HorizontalScrollBarHeight;
                insideBorders2.Height -= scrollbarHeight;

                crScrollbarRect.Height = scrollbarHeight;
                crScrollbarRect.Offset(0, insideBorders2.Height);

                // The col split box only goes in the first col region's scrollbar and takes
                // colExtent pixels from its left end. For example, a 300-wide scrollbar with a
                // 10-wide box leaves 290 pixels starting 10 pixels to the right.
                if (null == csrPrevious)
                {
                    if (csr.Layout.ColScrollRegions.IsSplitBoxVisible)
                    {
                        Rectangle colSplitBoxRect = crScrollbarRect; // make a copy
                        colSplitBoxRect.Width = colExtent;

                        crScrollbarRect.Width -= colExtent;
                        crScrollbarRect.Offset(colExtent, 0);
                        ColSplitBoxUIElement splitBox = (ColSplitBoxUIElement)UIElement.ExtractExistingElement(oldElements, typeof(ColSplitBoxUIElement), true);

                        if (splitBox == null)
                            splitBox = new ColSplitBoxUIElement(this, csr.Layout.ColScrollRegions);

                        this.ChildElements.Add(splitBox);

                        splitBox.Rect = colSplitBoxRect;
                    }
                }

            }


            rsrHasVScrollbar = lastVisibleCsr && rsr.WillScrollbarBeShown();

			// Keep track of whether any region shows a vertical scrollbar.
			//
			this.haSSSSVerticalScrollbar |= rsrHasVScrollbar;

            if (rsrHasVScrollbar)
            {
                rrScrollbarRect = insideBorders2;

                int scrollbarWidth = layout != null ? layout.VerticalScrollBarWidthResolved : SystemInformation.VerticalScrollBarWidth;
                insideBorders2.Width -= scrollbarWidth;

                rrScrollbarRect.Width = scrollbarWidth;
                rrScrollbarRect.Offset(insideBorders2.Width, 0);

                // When both scrollbars are shown, the horizontal one is shortened by the vertical
                // one's width, and the corner square between them gets its own element.
                if (csrHasHScrollbar)
                {
                    crScrollbarRect.Width -= rrScrollbarRect.Width;

                    Rectangle gridScrollbarIntersectionElementRect 
						= new Rectangle(crScrollbarRect.Right, rrScrollbarRect.Bottom, rrScrollbarRect.Width, crScrollbarRect.Height);

                    GridScrollbarIntersectionUIElement gridScrollbarIntersectionElement = (GridScrollbarIntersectionUIElement)UIElement.ExtractExistingElement(oldElements, typeof(GridScrollbarIntersectionUIElement), true);

                    if (gridScrollbarIntersectionElement == null)
                        gridScrollbarIntersectionElement = new GridScrollbarIntersectionUIElement(this);

                    this.ChildElements.Add(gridScrollbarIntersectionElement);

                    gridScrollbarIntersectionElement.Rect = gridScrollbarIntersectionElementRect;
                }

                if (rsrPrevious == null)
                {
                    if (csr.Layout.RowScrollRegions.IsSplitBoxVisible)
                    {
                        Rectangle rowSplitBoxRect = rrScrollbarRect; // make a copy
                        rowSplitBoxRect.Height = rowExtent;

                        rrScrollbarRect.Height -= rowExtent;
                        rrScrollbarRect.Offset(0, rowExtent);
                        RowSplitBoxUIElement splitBox = (RowSplitBoxUIElement)UIElement.ExtractExistingElement(oldElements, typeof(RowSplitBoxUIElement), true);

                        if (splitBox == null)
                            splitBox = new RowSplitBoxUIElement(this, csr.Layout.RowScrollRegions);

                        this.ChildElements.Add(splitBox);

                        splitBox.Rect = rowSplitBoxRect;
                    }
                 
                }
            }


            if (csrHasHScrollbar)
            {
                ColScrollbarUIElement scrollbarElement = (ColScrollbarUIElement)UIElement.ExtractExistingElement(oldElements, typeof(ColScrollbarUIElement), true);

                if (scrollbarElement == null)
                {
                    scrollbarElement = new ColScrollbarUIElement(this, csr.ScrollBarInfo );
                }

                scrollbarElement.initialize(csr, csr.ScrollBarInfo);

                this.ChildElements.Add(scrollbarElement);

                scrollbarElement.Rect = crScrollbarRect;

                // Set the scroll region's scrollbar rect.
                //
                csr.ScrollbarRect = crScrollbarRect;
                


            }
            else
            {
                // Clearing ScrollbarRect only for the region in the bottom band keeps a scrollbar
                // rect set by an earlier band from being wiped out. The same applies to the
                // vertical case with the rightmost band.
                if (null != csr && lastVisibleRsr)
                {
                    // Reset the scrollbar rect on the scroll region.
                    //
                    csr.ScrollbarRect = Rectangle.Empty;


                }
            }

            if (rsrHasVScrollbar)
            {

                RowScrollbarUIElement rowScrollbarElement = (RowScrollbarUIElement)UIElement.ExtractExistingElement(oldElements, typeof(RowScrollbarUIElement), true);

                if (rowScrollbarElement == null)
                {
                    rowScrollbarElement = new RowScrollbarUIElement(this , rsr.ScrollBarInfo );
                }

                rowScrollbarElement.initialize(rsr, rsr.ScrollBarInfo);

                this.ChildElements.Add(rowScrollbarElement);

                rowScrollbarElement.Rect = rrScrollbarRect;


                // Set the scroll region's scrollbar rect.
                //
                rsr.ScrollbarRect = rrScrollbarRect;


            }
            else
            {
                if (null != csr && lastVisibleCsr)
                {
                    // Reset the scrollbar rect on the scroll region.
                    //
                    rsr.ScrollbarRect = Rectangle.Empty;

                        
                }
            }

			// Necessary for the autofit row heights to work properly.
			intersection.Rect = insideBorders2;

            return intersection;
        
        }

		/// <summary>
		/// Returns true so that drawing is clipped to this element's bounds.
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Element's boundaries.
		/// </summary>
		public override Rectangle Rect
		{
			set
			{
				base.Rect = value;

				// A new rect repositions this element's own children at once without rebuilding
				// the grandchildren.
				this.VerifyChildElements( this.ControlElement, false );
			}

			get
			{
				return this.rectValue;
			}
		}

        /// <summary>
        /// Positions the row scroll regions vertically within this element.
        /// </summary>
        protected void ResizeRowScrollRegions()
        {

            UltraGridLayout layout = this.Layout;

			// Regions are stacked from the top, with splitter bar height between them. The last
			// visible region takes whatever height is left over. For example, a height of 300,
			// regions of 100 and 80, and an interval of 4 make the last region 300-(100+4+80)+80 =
			// 196 tall. Hidden regions get origin 0 and extent 0.
			int nextOrigin	= this.Rect.Top;
			int totalExtent	= 0;
			int interval	= layout.RowScrollRegionSplitterBarHeightResolved;

			foreach (RowScrollRegion region in layout.RowScrollRegions)
			{
                if (region.Hidden)
                {
                    region.SetOriginAndExtent(0, 0);
                    continue;
                }

				totalExtent += region.Extent;

                if (region.IsLastVisibleRegion)
                    region.SetOriginAndExtent(nextOrigin, region.Extent + this.Rect.Height - totalExtent);
                else
                    region.SetOriginAndExtent(nextOrigin, region.Extent);

				nextOrigin += region.Extent + interval;
				totalExtent += interval;
			}
        }

        /// <summary>
        /// Positions the column scroll regions horizontally within this element.
        /// </summary>
        protected void ResizeColScrollRegions()
        {
            UltraGridLayout layout = this.Layout;



			// Same stacking as the row regions, but left to right by width. The last visible col
			// region absorbs the leftover width.
			int nextOrigin	= this.Rect.Left;
			int totalExtent	= 0;

			int interval	= layout.ColScrollRegionSplitterBarWidthResolved;

			foreach (ColScrollRegion region in layout.ColScrollRegions)
			{
                if (region.Hidden)
                {
                    region.SetOriginAndExtent(0, 0);
                    continue;
                }

				totalExtent += region.Extent;

                if (region.IsLastVisibleRegion)
                    region.SetOriginAndExtent(nextOrigin, region.Extent + this.Rect.Width - totalExtent);
                else
                    region.SetOriginAndExtent(nextOrigin, region.Extent);

				nextOrigin += region.Extent + interval;
				totalExtent += interval;
			}

        }

		/// <summary>
		/// Draws the element's background color.
		/// </summary>
		/// <param name="drawParams">Object containing parameters for drawing the element.</param>
		/// <see cref="UIElement.DrawParams"/>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
        }
		

        /// <summary>
        /// Draws the element's background image colors.
        /// </summary>
        /// <param name="drawParams">Object containing parameters for drawing the element.</param>
		/// <see cref="UIElement.DrawParams"/>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
        }

        
        /// <summary>
        /// Returns the border style of this element.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.None;
            }
        }
        
        /// <summary>
        /// Returns the sides of this element on which borders are drawn.
        /// </summary>
        public override Border3DSide BorderSides
        {
            get
            {
                return 0;
            }
        }



        /// <summary>
        /// Returns true if the data area represent the RowLayoutDesigner (by subclassing this class).
        /// </summary>
        protected internal virtual bool RowLayoutDesignerElement
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the accessibility instance for this element.
        /// </summary>
        public override AccessibleObject AccessibilityInstance
        {
            get
            {
                // Created lazily through the owning grid. It stays null, and creation is tried
                // again on the next call, while this element has no UltraGridUIElement ancestor or
                // grid.
                if (this.accessibilityObject == null)
                {
                    UltraGridUIElement ultraGridUIElement = this.GetAncestor(typeof(UltraGridUIElement)) as UltraGridUIElement;

                    if (ultraGridUIElement != null)
                    {
                        UltraGridBase grid = ultraGridUIElement.Grid;

                        if (grid != null)
                        {
                            this.accessibilityObject = grid.CreateAccessibilityInstance(this);
                        }
                    }
                }

                return this.accessibilityObject;
            }
        }

		/// <summary>
		/// Invalidates the element unless the layout is used for exporting.
		/// </summary>
		public override void Invalidate(bool update)
		{
			// Export layouts have nothing on screen to repaint.
			if (this.layout.IsExportLayout)
				return;
			base.Invalidate(update);
		}

        #region DataAreaUIElementUiaProviderStub Class

        internal class DataAreaUIElementUiaProviderStub : UIElement.UIElementUIAProviderStub
        {
            internal DataAreaUIElementUiaProviderStub(DataAreaUIElement dataAreaUIElement)
                : base(dataAreaUIElement)
            {
            }
            public DataAreaUIElement DataAreaUIElement
            {
                get
                {
                    return this.Context as DataAreaUIElement;
                }
            }

            protected override string GetAutomationId()
            {
                return "Data Area";
            }

            public override System.Windows.Automation.ControlType GetControlType()
            {
                return System.Windows.Automation.ControlType.Custom;
            }
            protected override bool GetIsKeyboardFocusable()
            {
                return true;
            }
        }

        #endregion //DataAreaUIElementUiaProviderStub Class

        /// <summary>
        /// Accessibility helper class for the DataAreaUIElement.
        /// </summary>
        public class DataAreaAccessibleObject : UIElementAccessibleObject
        {
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="dataAreaElement">The DataAreaUIElement to create an accessible instance for</param>
            public DataAreaAccessibleObject(DataAreaUIElement dataAreaElement) :
                base(dataAreaElement, AccessibleRole.Grouping, SR.GetString("AccessibleName_DataArea"))
            {

            }

            /// <summary>
            /// Returns the currently selected child.
            /// </summary>
            /// <returns>Always null.</returns>
            public override AccessibleObject GetSelected()
            {
                return null;
            }

            /// <summary>
            /// Changes the selection of a UIElement or modifies its focus.
            /// </summary>
            /// <param name="flags">The selection flags.</param>
            public override void Select(AccessibleSelection flags)
            {
            }

            /// <summary>
            /// Gets the Grid for the UIElement.
            /// </summary>
            public UltraGridBase Grid
            {
                get
                {
                    UltraGridUIElement ultraGridUIElement = this.UIElement.GetAncestor(typeof(UltraGridUIElement)) as UltraGridUIElement;

                    return ultraGridUIElement != null ? ultraGridUIElement.Grid : null;
                }
            }
        }
    }
}
