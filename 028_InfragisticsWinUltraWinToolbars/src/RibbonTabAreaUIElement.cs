using System;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabs;
using RibbonStyle = Infragistics.Win.UltraWinForm.RibbonStyle;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// A UIElement for the area of a <see cref="Ribbon"/> that contains the tab items.
    /// </summary>
    /// <remarks>
    /// <para class="body">Offspring of this element can be obtained by calling <see cref="Control.GetUIElement()">GetUIElement</see> on the Ribbon control and then enumerating the
    /// Child elements of the resulting element.</para>
    /// </remarks>
    public class RibbonTabAreaUIElement : UIElement
    {
        private Ribbon ribbon;
        private UIElement tabItemAreaElement;
        private RibbonTabPageUIElement tabPageElement;
        private RibbonPagerAreaUIElement pagerAreaElement;
        private TabLineUIElement lineElement;
        private RibbonTabPageShadowUIElement tabPageShadowElement;
        private ScenicApplicationMenuButtonUIElement scenicApplicationMenuButtonElement;
    
        internal RibbonTabAreaUIElement(UIElement parent, Ribbon ribbon) : base(parent)
        {
            this.ribbon = ribbon;
        }

        private TabLineUIElement LineElement
        {
            get
            {
                if (this.lineElement == null)
                {
                    this.lineElement = new TabLineUIElement(this, this.Ribbon.TabManager);
                }
                else
                {
                    // A cached line element is reset to the current tab manager on every read, so
                    // it keeps up if the Ribbon's tab manager changes.
                    this.lineElement.Reset(this.ribbon.TabManager);
                }

                return this.lineElement;
            }
        }

        internal RibbonPagerAreaUIElement PagerAreaElement
        {
            get
            {
                if (this.pagerAreaElement == null)
                {
                    this.pagerAreaElement = new RibbonPagerAreaUIElement(this, this.ribbon);
                    // The pager and the tab item area refer to each other; reading
                    // TabItemAreaElement here can create it under the pager's content area.
                    this.pagerAreaElement.ContentElement = this.TabItemAreaElement;
                }

                return this.pagerAreaElement;
            }
        }

        /// <summary>
        /// Returns the <see cref="Ribbon"/> with which this element is associated
        /// </summary>
        public Ribbon Ribbon
        {
            get { return this.ribbon; }
        }

        private ScenicApplicationMenuButtonUIElement ScenicApplicationMenuButtonElement
        {
            get
            {
                if (this.scenicApplicationMenuButtonElement == null)
                {
                    this.scenicApplicationMenuButtonElement = new ScenicApplicationMenuButtonUIElement(this);
                }

                return this.scenicApplicationMenuButtonElement;
            }
        }

        private UIElement TabItemAreaElement
        {
            get
            {
                // The cached tab item area is rebuilt when it is missing, disposed, tied to
                // another Ribbon, or no longer the element the tab manager considers current;
                // otherwise the pager would show a stale tab strip.
                if (this.tabItemAreaElement == null ||
                    this.tabItemAreaElement.Disposed ||
                    (this.tabItemAreaElement is RibbonTabItemAreaUIElement &&
                    ((RibbonTabItemAreaUIElement)this.tabItemAreaElement).Ribbon != this.ribbon) ||
                    !(this.ribbon.TabManager as Ribbon.RibbonTabManager).IsSameTabAreaUIElement(this.tabItemAreaElement))
                {
                    // The new element is parented to the pager's content area, so the pager
                    // scrolls it; reading PagerAreaElement here may create the pager first.
                    this.tabItemAreaElement = this.ribbon.TabManager.CreateTabAreaUIElement(this.PagerAreaElement.ContentAreaElement);
                }

                return this.tabItemAreaElement;
            }
        }

        internal RibbonTabPageUIElement TabPageElement 
        {
            get
            {
                if (this.tabPageElement == null)
                {
                    this.tabPageElement = new RibbonTabPageUIElement(this);
                }

                return this.tabPageElement;
            }
        }

        internal RibbonTabPageShadowUIElement TabPageShadowElement 
        {
            get
            {
                if (this.tabPageShadowElement == null)
                {
                    this.tabPageShadowElement = new RibbonTabPageShadowUIElement(this);
                }

                return this.tabPageShadowElement;
            }
        }

        internal void Initialize(Ribbon ribbon)
        {
            this.ribbon = ribbon;
        }

        /// <summary>
        /// Sizes the tab-shaped file menu button as the wider of a fixed four-character sample and
        /// the caption plus image, and stores the result in the Ribbon metrics. It stays -1 only if
        /// the font block throws before the assignment.
        /// </summary>
        internal void CalculateWidthOfTabShappedFileMenuButton()
        {
            int resultWidth = -1;

            using (Font font = this.ribbon.CreateTabMetricsFont())
            {
                AppearanceData appearance = new AppearanceData();
                // This null test comes after CreateTabMetricsFont has already been called on the
                // ribbon, so it only guards the toolbars manager lookup.
                UltraToolbarsManager toolbarsManager = this.ribbon != null ? this.ribbon.ToolbarsManager : null;
                int caption1Width = 0;
                int caption2Width = 0;
                Image buttonImage;
               

                if (toolbarsManager != null)
                {
                    AppearancePropFlags nonReadonlyProps = AppearancePropFlags.FontData;
                    this.ScenicApplicationMenuButtonElement.InitAppearanceInternal(ref appearance, ref nonReadonlyProps);                    
                    // The fixed sample gives the button a minimum width, so a short or missing
                    // caption still yields a usable tab.
                    caption1Width = toolbarsManager.MeasureString(ref appearance, font, "WWWW").Width;
                    if (this.ribbon.FileMenuButtonCaption != null)
                    {
                        caption2Width = this.ribbon.ToolbarsManager.MeasureString(ref appearance, font, this.ribbon.FileMenuButtonCaption, false, System.Drawing.Text.HotkeyPrefix.Show, null, new System.Drawing.StringFormat()).Width;
                    }
                }

                buttonImage = this.ScenicApplicationMenuButtonElement.GetImageForFileMenuButton();
                if (buttonImage != null)
                {
                    // The image width is added to the caption width, treating them as sitting side
                    // by side; with no caption the image alone competes with the sample width.
                    caption2Width += buttonImage.Width;
                }


                resultWidth =  Math.Max(caption2Width, caption1Width);
            }

            this.ribbon.Metrics.ScenicApplicationMenuButtonWidth = resultWidth;
        }

        /// <summary>
        /// Indicates whether a search for an element of the specified type 
        /// should continue down into child elements.
        /// </summary>
        protected override bool ContinueDescendantSearch(System.Type type, object[] contexts)
        {
            // Task pane toolbars and the caption area are never children of this element, so
            // searching below it for them is pointless.
            if (typeof(TaskPaneToolbarUIElement) == type ||
                typeof(RibbonCaptionAreaUIElement) == type)
            {
                return false;
            }
            else if (contexts != null)
            {
                for (int i = 0; i < contexts.Length; i++)
                {
                    // Only the first ToolBase or RibbonTabItemToolbar context decides; a tool is
                    // searched for here only when it belongs to a RibbonGroup or the tab item
                    // toolbar.
                    if (contexts[i] is ToolBase)
                    {
                        ToolBase toolbase = (ToolBase)contexts[i];
                        object owner = toolbase.Owner;
                        return owner is RibbonGroup || owner is RibbonTabItemToolbar;
                    }
                    else if (contexts[i] is RibbonTabItemToolbar)
                    {
                        return true;
                    }
                }

                //Look no further if we are looking for a ToolbarUIElement and the context was not 
                //a ToolBase since we only have one ToolbarUIElement child element.
                return !(typeof(ToolbarUIElement) == type);
            }

            return true;
        }

        /// <summary>
        /// Initializes the appearance for the element.
        /// </summary>
        /// <param name="appearance">The appearance.</param>
        /// <param name="requestedProps">The requested props.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            Ribbon ribbon = this.Ribbon;
            if( ribbon != null )
                ribbon.ResolveTabAreaAppearance(ref appearance, ref requestedProps);

            base.InitAppearance(ref appearance, ref requestedProps);
        }

        #region IsUiaDelegatingElement

        /// <summary>
        /// Returns a boolean indicating whether or not this element delegates its UIA operations to another reference element.
        /// </summary>
        public override bool IsUiaDelegatingElement                                                       
        {                                                                                                 
            get { return true; }                                                                          
        }                                                                                                 
                                                                                                          
        #endregion //IsUiaDelegatingElement

        #region PositionChildElements

        /// <summary>
        /// Overridden. 
        /// Called to position the child elements. 
        /// </summary>
        protected override void PositionChildElements()
        {
            Rectangle rect = this.RectInsideBorders;

            // store any existing toolbar element for later recycling
            var tabItemToolbarElement = UIElement.ExtractExistingElement(this.childElementsCollection, typeof(ToolbarUIElement), true) as ToolbarUIElement;

            this.ChildElements.Clear();

            // nothing to do if the area is empty
            if (rect.Height <= 0 && rect.Width <= 0)
                return;

            Ribbon ribbon = this.Ribbon;

            if (ribbon == null || ribbon.RibbonContainer == null)
                return;

            bool isOffice2013BackstageOpen = ribbon.IsOffice2013StyleBackStageOpen;

            // W14 - get the width of the toolbar in the item area
            int toolbarWidth = 0;

            // determine the tabitem area height ( use the tab item height for the normal mode )
            int tabItemAreaHeight = ribbon.Metrics.TabItemAreaElementHeight;

            RibbonStyle ribbonStyle = ribbon.Style;
            bool isOffice2010Style = ribbonStyle == RibbonStyle.Office2010;
            bool isOffice2013Style = ribbonStyle == RibbonStyle.Office2013;
            bool offsetTabContentAreaForApplicationMenuButton = false;

            // position the tab-shaped file menu if it exists
            if (ribbon.FileMenuButtonStyleResolved == FileMenuButtonStyle.TabShaped 
                && !ribbon.IsOffice2013StyleBackStageOpen)
            {
                int offsetLeft = 0;

                if (isOffice2010Style)
                    offsetLeft = ApplicationMenu2010.FileMenuButtonOffsetFromLeftBorder;

                // Other styles make the button one pixel shorter than the tab item area.
                int buttonHeight = isOffice2010Style || isOffice2013Style ? tabItemAreaHeight : tabItemAreaHeight - 1;

                // The width is recalculated on every layout so caption, image or font changes are
                // picked up before the button rect is set.
                this.CalculateWidthOfTabShappedFileMenuButton();

                this.ScenicApplicationMenuButtonElement.Rect = new Rectangle(rect.X + offsetLeft, rect.Y, ribbon.Metrics.ScenicApplicationMenuButtonWidth, buttonHeight);

                // if office 2010, we will add the element after a portion of the tab area 
                // so it will appear above the tab item area. Otherwise, go ahead and add it now.
                if (isOffice2010Style || isOffice2013Style)
                    offsetTabContentAreaForApplicationMenuButton = true;
                else
                    this.ChildElements.Add(this.ScenicApplicationMenuButtonElement);

                // Moving the menu up by the tab area height makes it open at the top edge of the
                // tab row rather than below the button.
                this.Ribbon.ApplicationMenu.OffsetFromButton = new Point(0, -tabItemAreaHeight);
            }

            // position the toolbar in the item area if visible
            if (ribbon.IsTabItemToolbarVisible)
            {
                if (tabItemToolbarElement == null)
                    tabItemToolbarElement = new ToolbarUIElement(this, ribbon.TabItemToolbar, ribbon.RibbonContainer);
                else
                    tabItemToolbarElement.InitializeElement(ribbon.TabItemToolbar);

                // W14 - set part of the area to the toolbar element
                toolbarWidth = ribbon.Metrics.TabItemToolbarWidth;

                Rectangle toolbarElementRect = rect;

                // W14 - get the right portion of the area
                toolbarElementRect.X = toolbarElementRect.Right - toolbarWidth;

                // set it's width
                toolbarElementRect.Width = toolbarWidth;

                // set it's height
                toolbarElementRect.Height = tabItemAreaHeight;
                
                // set it's rect
                tabItemToolbarElement.Rect = toolbarElementRect;

                // add it to the element collection
                this.ChildElements.Add(tabItemToolbarElement);
            }

            // if there's an app menu, we don't want to position the pager area (as this would interfere with the
            // app menu's display) or the tab page or the tab line
            if ( isOffice2013BackstageOpen )
                return;

            TabItemAreaDisplayStyle tabAreaDisplayStyle = ribbon.TabItemAreaDisplayStyleResolved;

            // position the pager area if visible
            if (tabAreaDisplayStyle != TabItemAreaDisplayStyle.Hidden)
            {
                Rectangle pagerRect = rect;
                pagerRect.Height = tabItemAreaHeight;

                // There is a fixed intersection between the tabs and the file menu
                if (ribbon.FileMenuButtonStyleResolved == FileMenuButtonStyle.TabShaped &&
                    ribbon.Style == RibbonStyle.Office2010)
                {
                    // Office 2010 shifts the tabs by the same offset used for the button's left
                    // edge, so the tabs line up against the button.
                    pagerRect.X += ApplicationMenu2010.FileMenuButtonOffsetFromLeftBorder;
                }
                
                // Use the resolved value because it may be based on the RibbonStyle
                pagerRect.X += ribbon.TabItemElementHorizontalInsetLeft;
                pagerRect.Width -= ribbon.TabItemElementHorizontalInsetLeft + ribbon.TabItemElementHorizontalInsetRight;

                this.PagerAreaElement.Rect = pagerRect;

                // The pager gets the visible width, while the tab strip inside it gets the full
                // width needed for all tabs; the pager scrolls the difference.
                pagerRect.Width = this.ribbon.Metrics.MaxAvailableTabAreaSize.Width;

                this.TabItemAreaElement.Rect = pagerRect;

				// set border type on pager area element based on style.
				if (ribbon.Style == RibbonStyle.Scenic)
				{
					this.PagerAreaElement.BorderStyleRegion = (UIElementBorderStyle)10;
				}
				else
				{
					this.PagerAreaElement.BorderStyleRegion = this.ribbon.Metrics.TabPageBorderStyle;
				}

                this.PagerAreaElement.ScrollHandler = ribbon.TabItemAreaScrolledCallback;
                // Reassigned on every layout because the tab item area may have been rebuilt since
                // the last pass.
                this.PagerAreaElement.ContentElement = this.TabItemAreaElement;

                // adjust rect
                rect.Height -= pagerRect.Height;
                // The remaining area starts under the tab row, so the page or line below is placed
                // after it.
                rect.Y += pagerRect.Height;
            }

            int inset = ribbon.Metrics.TabPageVerticalOverlap;

            // position the tab page if visible
            if (ribbon.IsTabPageVisibleInTabArea)
            {
                Rectangle tabPageRect = rect;
                tabPageRect.Height = ribbon.Metrics.TabPageHeight;
                // The page is moved up by TabPageVerticalOverlap so its top overlaps the bottom of
                // the tab row; with an overlap of 1 and a page height of 90, the remaining area
                // advances by 89.
                tabPageRect.Y -= inset;

                // adjust rect
                rect.Height -= tabPageRect.Height - inset;
                rect.Y += tabPageRect.Height - inset;

                tabPageRect.Width -= this.ribbon.Metrics.TabAreaInsetHorizontal * 2;
                tabPageRect.X += this.ribbon.Metrics.TabAreaInsetHorizontal;

                // ok, we need to draw a maximum of 1 pixel on the side for the line that goes across
                // the top of the tab page. But instead of instructing the tab page to do so, we'll
                // create a simple element that won't have all the tab page's overhead code
                rect.Height -= 1;
                Rectangle adjustedTabPageRect = tabPageRect;
                adjustedTabPageRect.Y += 1;
                adjustedTabPageRect.X += 1;
                this.TabPageShadowElement.Rect = adjustedTabPageRect;
                this.ChildElements.Add(this.TabPageShadowElement);

                // Now position the page.
                //
                TabPageElement.Initialize(this.ribbon.SelectedTab);
                TabPageElement.Rect = tabPageRect;
                this.ChildElements.Add(this.TabPageElement);
            }
            else
            {
                // position the tab item area element
                Rectangle lineRect = rect;
                lineRect.Height = inset;
                // With the page hidden, a strip of overlap height at the bottom of the remaining
                // area draws the line below the tabs.
                lineRect.Y = rect.Bottom - inset;

                if (this.ribbon.IsTabPageInView)
                {
                    lineRect.X += ribbon.Metrics.TabItemAreaHorizontalInsetExpanded;
                    lineRect.Width -= 2 * ribbon.Metrics.TabItemAreaHorizontalInsetExpanded;
                }

                LineElement.Rect = lineRect;
                this.ChildElements.Add(LineElement);
            }

            // The pager is added after the page or line, so it draws over the overlapping strip,
            // and only when the tab item area is not hidden.
            if (tabAreaDisplayStyle != TabItemAreaDisplayStyle.Hidden)
            {
                this.ChildElements.Add(this.PagerAreaElement);
            }

            // position file menu button if we are office2010 style or office2013 style, this will be a
            // element that appears over top of the tab-shaped file menu button
            if ( offsetTabContentAreaForApplicationMenuButton )
            {
                // Added last so the Office 2010 and 2013 style button draws above the tab row and
                // page it overlaps.
                this.ChildElements.Add(this.ScenicApplicationMenuButtonElement);
            }
        }
        #endregion // PositionChildElements
    }
}
