using System;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
    #region MenuItemAreaUIElement Class

    /// <summary>
    /// A base class for UIElements displaying ToolbarsManager items.
    /// </summary>
    public abstract class MenuItemAreaUIElement : UIElement
    {
        #region Private Variables

        private MenuAgentBase menuAgent;

        #endregion Private Variables

        #region UIA Support

        /// <summary>
        /// Gets a value indicating whether this instance is a UIA element.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is UIA element; otherwise, <c>false</c>.
        /// </value>
        /// <remarks>
        /// <p class="body">
        /// If the <see cref="UIElement.IsUiaElement"/> true, the framework will still build the UIA tree based on this 
        /// UIElement but will rather call the <see cref="UIElement.UIAutomationProvider"/> property and 
        /// expect this element to be a complete UIAutomation element.<br />
        /// In such cases it is the responsibility of the control developer to take full responsibility for the UIAutomation 
        /// of this element, all of its descendants and return the <b>UIAutomationProvider</b>.
        /// </p>
        /// </remarks>
        /// <seealso cref="UIElement.IsUiaDelegatingElement"/>
        /// <seealso cref="UIElement.UIAutomationProvider"/>
        public override bool IsUiaElement
        {
            // This element supplies its own UI automation provider, taken from the menu agent, and
            // it hides its descendants from the automatic automation tree.
            get { return true; }
        }

        /// <summary>
        /// Gets the UI automation provider for this instance of the <see cref="UIElement"/>.
        /// </summary>
        /// <value>
        /// An implementation of <see cref="Infragistics.Win.UIAutomationDataProvider"/> that will be used to 
        /// populate UIAutomation events.
        /// </value>
        /// <seealso cref="UIElement.IsUiaElement"/>
        /// <seealso cref="UIElement.IsUiaDelegatingElement"/>
        public override System.Windows.Automation.Provider.IRawElementProviderFragment UIAutomationProvider
        {
            get
            {
                // With no menu agent, no automation provider is exposed.
                UIAutomation.IProvideUIAutomation controller = this.MenuAgent;
                if (controller == null)
                    return null;
                
                return controller.UIAutomationProvider;
            }
        }
        #endregion //UIA Support

        #region Constructor

        internal MenuItemAreaUIElement(UIElement parent, MenuAgentBase menuAgent)
            : base(parent) 
        {
            this.menuAgent = menuAgent;
        }
        #endregion Constructor

        #region ClipChildren

        /// <summary>
        /// For internal use only
        /// </summary>
        protected override bool ClipChildren
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region IsUiaDelegatingElement

        /// <summary>
        /// Specifies whether we should prevent other elements from participating in the 
        /// UIElement tree.
        /// </summary>
        public override bool IsUiaDelegatingElement
        {
            get { return true; }
        }
        #endregion

        #region InitAppearanceInternal
        internal void InitAppearanceInternal(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.InitAppearance(ref appearance, ref requestedProps);
        }
        #endregion

        #region PositionMenuItems

        internal void PositionMenuItems(MenuItemsCollection menuItems, int firstItemIndex)
        {
            const int SCROLL_BUTTON_HEIGHT = 12;

            Rectangle newRect, separatorRect;

            Rectangle rect = this.RectInsideBorders;

            int padding = this.MenuAgent.Metrics.PaddingBetweenMenuItems;
            UIElementsCollection childElements = this.ChildElements;
            // The old children are kept in childElements so ExtractExistingElement can reuse them.
            // The collection is then cleared, and only the elements that are added again remain.
            this.childElementsCollection = null;

            // calculate where visible menu items should start.
            int top = rect.Top;

            if (this.MenuAgent.IncludePaddingAroundMenuItems)
                top += this.MenuAgent.Metrics.PaddingAroundMenuitem;

            // A non-zero first index means the menu has been scrolled, so a 12 pixel scroll-up
            // button is put above the first visible item.
            if (firstItemIndex != 0)
            {
                PopupMenuScrollItemUIElement scrollUpElement = (PopupMenuScrollItemUIElement)UIElement.ExtractExistingElement(childElements, typeof(PopupMenuScrollItemUIElement), true);

                if (scrollUpElement == null)
                    scrollUpElement = new PopupMenuScrollItemUIElement(this, ScrollDirection.ScrollUp);
                else
                    scrollUpElement.InitializeElement(ScrollDirection.ScrollUp);

                newRect = rect;

                if (this.MenuAgent.IncludePaddingAroundMenuItems)
                {
                    newRect.X += this.MenuAgent.Metrics.PaddingAroundMenuitem;
                    newRect.Width -= 2 * this.MenuAgent.Metrics.PaddingAroundMenuitem;
                }

                newRect.Y = top;
                newRect.Height = SCROLL_BUTTON_HEIGHT;

                scrollUpElement.Rect = newRect;

                this.ChildElements.Add(scrollUpElement);

                top += newRect.Height;
            }

            // check for recently used items so that we can show the "more items" chevron
            int itemsCount = 0;
            int itemTop = top;
            bool displayChevron = false;
            bool spaceLeft = true;

            List<UIElement> elements = new List<UIElement>(menuItems.Count);

            // The chevron is shown when any item in the whole collection is not recently used,
            // even one scrolled out of view, because those items go into the "more items" popup.
            if (this.MenuAgent.HideNonRecentlyUsedItems)
            {
                for (int i = 0; i < menuItems.Count; i++)
                {
                    MenuItemBase menuItemBase = menuItems[i];

                    if (!menuItemBase.RecentlyUsed)
                    {
                        displayChevron = true;
                        break;
                    }
                }
            }

            List<MenuItemBase> itemsThatCanBeMade = new List<MenuItemBase>();
            UIElement firstResizedItemElement = null;

            // This pass measures the visible items and keeps them in elements rather than adding
            // them. That way the resizing or overflow handling below can still move or drop them.
            for (int i = firstItemIndex; i < menuItems.Count; i++)
            {
                MenuItemBase menuItem = menuItems[i];

                if (this.MenuAgent.HideNonRecentlyUsedItems && !menuItem.RecentlyUsed)
                    continue;

                if (menuItem.AllowResize)
                    itemsThatCanBeMade.Add(menuItem);

                PopupMenuSeparatorItemUIElement separatorUIElement = null;

                // add a separator item before this item if it has been marked as
                // the first item in a group and this item is not the first visible item
                if (menuItem.IsFirstInGroupResolved && itemsCount > 0)
                {
                    separatorUIElement = (PopupMenuSeparatorItemUIElement)UIElement.ExtractExistingElement(childElements, typeof(PopupMenuSeparatorItemUIElement), true);

                    if (separatorUIElement == null)
                        separatorUIElement = new PopupMenuSeparatorItemUIElement(this, menuItem);
                    else
                        separatorUIElement.Initialize(menuItem);

                    separatorRect = rect;
                    separatorRect.Y = top;
                    separatorRect.Height = this.MenuAgent.Metrics.MenuitemSeparatorHeight;

                    this.MenuAgent.Metrics.AdjustSeparatorRect(ref separatorRect);

                    top += separatorRect.Height;

                    separatorUIElement.Rect = separatorRect;
                }
                else
                    separatorRect = new Rectangle(0, 0, 0, 0);

                // get the appearance for the item and ask our agent to create an
                // element for this menu item
                //
                AppearanceData appearance = new AppearanceData();

                // These are the appearance properties resolved for each item. The value is left
                // exactly as it is.
                AppearancePropFlags flags = (AppearancePropFlags)65011720L;

                menuItem.ResolveAppearance(ref appearance, ref flags, menuItem.DrawAsActive);

                // Passing menuItem reuses the element that was built for this same item, not just
                // any element of the matching type.
                UIElement menuItemUIElement = (UIElement)UIElement.ExtractExistingElement(childElements, menuItem.GetMenuUIElementType(), true, menuItem);

                // GetMenuItemUIElement method returns null if the menu item element is not to be
                // displayed. Check for the null and not add non existent elements to the childElements.
                //
                UIElement childUIElement = menuItem.GetMenuItemUIElement(this, menuItemUIElement);

                if (childUIElement != null)
                {
                    childUIElement.Enabled = menuItem.Enabled;

                    newRect = rect;

                    if (this.MenuAgent.IncludePaddingAroundMenuItems)
                    {
                        newRect.X += this.MenuAgent.Metrics.PaddingAroundMenuitem;
                        newRect.Width -= 2 * this.MenuAgent.Metrics.PaddingAroundMenuitem;
                    }

                    // A resizable item starts at its minimum height so it can later take up
                    // whatever space is left.
                    if ( itemsThatCanBeMade.Contains( menuItem ) )
                    {
                        menuItem.CalculateMinimumMenuItemRect(ref newRect, top, ref appearance);

                        if ( firstResizedItemElement == null )
                            firstResizedItemElement = childUIElement;
                    }
                    else
                        menuItem.CalculateMenuItemRect( ref newRect, top, ref appearance );

                    // Reserve the chevron area in the check calculations below.
                    int moreItemsChevronHeight = displayChevron ? this.MenuAgent.Metrics.MoreItemsChevronHeight : 0;

                    // An item is placed when it fits whole above the chevron area, or when it is
                    // ShowPartially and its top still lies above that area. Otherwise it is
                    // measured but left out.
                    if (newRect.Bottom + moreItemsChevronHeight <= rect.Bottom ||
                        ( menuItem.ShowPartially && top + moreItemsChevronHeight < rect.Bottom))
                    {
                        childUIElement.Rect = newRect;

                        if (separatorUIElement != null)
                            elements.Add(separatorUIElement);

                        elements.Add(childUIElement);
                        itemsCount++;

                        top += newRect.Height;
                    }
                    
                    // The first item that runs past the bottom ends the loop. Items after it are
                    // not measured, and a scroll-down button or backstage scrolling is used.
                    if (newRect.Bottom + moreItemsChevronHeight > rect.Bottom)
                    {
                        spaceLeft = false;
                        break;
                    }
                    else
                    {
                        // since we are going to display more items add in the padding for this item
                        //
                        if (i + 1 < menuItems.Count)
                            top += padding;
                    }
                }
            }

            bool forceDisplayRealScrollButton = false;
            if ( ! spaceLeft )
            {
                // Backstage menus keep every item that was placed, and they never get the popup
                // scroll-down button.
                if ( this.MenuAgent is BackStageMenuAgent
                    || ( null != this.menuAgent.PopupTool && this.menuAgent.PopupTool.IsOnBackStage ) )
                    forceDisplayRealScrollButton = true;
            }

            if (spaceLeft || forceDisplayRealScrollButton)
            {
                if (itemsThatCanBeMade.Count > 0 )
                {
                    // The spare height goes to the first resizable item only. The chevron
                    // reservation here includes its borders, so the item stops where the chevron
                    // element begins.
                    int moreItemsChevronHeight = displayChevron ? this.MenuAgent.Metrics.MoreItemsChevronHeight + 2 * this.MenuAgent.Metrics.MenuItemBorderThickness : 0;
                    int availableHeight = rect.Bottom - top - moreItemsChevronHeight;

                    if (this.MenuAgent.IncludePaddingAroundMenuItems)
                        availableHeight -= this.MenuAgent.Metrics.PaddingAroundMenuitem;

                    // firstResizedItemElement is not null here, because a resizable item got an
                    // element while space was left. The exception would be a resizable item whose
                    // GetMenuItemUIElement returned null.
                    Rectangle r = firstResizedItemElement.Rect;
                    r.Height += availableHeight;
                    firstResizedItemElement.Rect = r;

                    // Sizes are written back to the items only outside customize mode. The first
                    // resizable item keeps its stretched size, and the others keep the size they
                    // were laid out with.
                    if ( ! this.menuAgent.ToolbarsManager.Customizing )
                    {
                        itemsThatCanBeMade[0].SetSizeInternal( r.Size );
                        for ( int i = 1; i < itemsThatCanBeMade.Count; i++ )
                            itemsThatCanBeMade[i].SetSizeInternal( ((MenuItemBase)itemsThatCanBeMade[i]).UIElement.Rect.Size );
                    }

                    // Everything after the stretched item is pushed down by the same amount it
                    // grew, so nothing overlaps.
                    bool isAfter = false;
                    foreach ( UIElement element in elements )
                    {
                        if ( ! isAfter )
                        {
                            if ( element == firstResizedItemElement )
                                isAfter = true;
                        }
                        else
                        {
                            Rectangle elementRect = element.Rect;
                            elementRect.Offset( 0, availableHeight );
                            element.Rect = elementRect;
                        }
                    }
                }

                foreach (object element in elements)
                {
                    base.ChildElements.Add(element);
                }
            }
            else
            {
                // When the items overflow and no scroll button is forced, the already laid out
                // items are placed again from the first item's top, this time reserving room for
                // the scroll-down button as well as the chevron.
                top = itemTop;

                for (int i = 0; i < elements.Count; i++)
                {
                    int separatorHeight = 0;
                    UIElement separatorElement = null;
                    // A separator is always stored just before the item it precedes, so it is
                    // taken together with that item. If the item does not fit, neither is added,
                    // and no separator is left hanging at the bottom.
                    if ( elements[ i ] is PopupMenuSeparatorItemUIElement )
                    {
                        separatorHeight = elements[ i ].Rect.Height;
                        separatorElement = elements[ i ];
                        i++;
                    }

                    UIElement elem = elements[i];

                    // check to see if we have displayed enough menu items to major this 
                    // item finish off with the chevron and leave the rest of the menu
                    // items to go in the more items popup. If the not all of this menu
                    // item is visible don't display it on the main area and have it go
                    // into the more items popup itself.
                    //
                    // Reserve the chevron area in the check calculations below.
                    int moreItemsChevronHeight = displayChevron ? this.MenuAgent.Metrics.MoreItemsChevronHeight : 0;
                    // The scroll-down button takes SCROLL_BUTTON_HEIGHT (12) below the last item,
                    // on top of the chevron. For example, with a 20 pixel chevron an item must end
                    // at least 32 pixels above the bottom to be kept.
                    moreItemsChevronHeight += SCROLL_BUTTON_HEIGHT;

                    PopupMenuItemUIElement popupMenuItemUIElement = elem as PopupMenuItemUIElement;
                    bool showPartially = null != popupMenuItemUIElement && popupMenuItemUIElement.MenuItem.ShowPartially;
                    // An item that does not fit whole is dropped unless it is marked ShowPartially
                    // and some of it still starts above the reserved area. The loop ends at the
                    // first item that is dropped, so all later items are dropped too.
                    if ( top + elem.Rect.Height + moreItemsChevronHeight + separatorHeight > rect.Bottom &&
                        ( ! showPartially || ( top + moreItemsChevronHeight + separatorHeight >= rect.Bottom ) ) )
                        break;

                    if ( null != separatorElement )
                        base.ChildElements.Add( separatorElement );

                    if ( null != popupMenuItemUIElement 
                        && popupMenuItemUIElement.MenuItem.ResizeWhenPartial )
                    {
                        Rectangle elemRect = elem.Rect;
                        // A ResizeWhenPartial item is cut short so that it ends exactly where the
                        // reserved chevron and scroll-button area begins.
                        if ( elemRect.Bottom + moreItemsChevronHeight > rect.Bottom )
                        {
                            elemRect.Height -= elemRect.Bottom - ( rect.Bottom - moreItemsChevronHeight );
                            elem.Rect = elemRect;
                        }
                    }
                    base.ChildElements.Add(elem);

                    top += elem.Rect.Height + separatorHeight;
                }
            }

            // Popup menus that overflow get a scroll-down button. In every other case a
            // scroll-down that is still running is stopped, because there is nothing more below.
            if (!spaceLeft && !forceDisplayRealScrollButton)
            {
                PopupMenuScrollItemUIElement scrollDownElement = (PopupMenuScrollItemUIElement)UIElement.ExtractExistingElement(childElements, typeof(PopupMenuScrollItemUIElement), true);

                if (scrollDownElement == null)
                    scrollDownElement = new PopupMenuScrollItemUIElement(this, ScrollDirection.ScrollDown);
                else
                    scrollDownElement.InitializeElement(ScrollDirection.ScrollDown);

                newRect = rect;

                if (this.MenuAgent.IncludePaddingAroundMenuItems)
                {
                    newRect.X += this.MenuAgent.Metrics.PaddingAroundMenuitem;
                    newRect.Width -= 2 * this.MenuAgent.Metrics.PaddingAroundMenuitem;
                }

                int bottom = rect.Bottom;
                if (displayChevron)
                    bottom -= this.MenuAgent.Metrics.MoreItemsChevronHeight + 2 * this.MenuAgent.Metrics.MenuItemBorderThickness;

                // The scroll-down button starts right after the last placed item but never less
                // than 12 pixels above the bottom, and it stretches to the bottom. This leaves no
                // gap above the chevron.
                newRect.Y = Math.Min( top, bottom - SCROLL_BUTTON_HEIGHT );
                newRect.Height = bottom - newRect.Y;

                scrollDownElement.Rect = newRect;

                this.ChildElements.Add(scrollDownElement);

                top += newRect.Height;
            }
            else
            {
                if ( this.MenuAgent.GetScrollDirection( this ) == ScrollDirection.ScrollDown )
                    this.MenuAgent.StopScroll( this );
            }

            // if there were more items that didn't fit then display a chevron at the 
            // bottom of the popup window
            if (displayChevron)
            {
                PopupMenuChevronItemUIElement chevronElement = (PopupMenuChevronItemUIElement)UIElement.ExtractExistingElement(childElements, typeof(PopupMenuChevronItemUIElement), true);

                if (chevronElement == null)
                    chevronElement = new PopupMenuChevronItemUIElement(this);

                newRect = rect;

                if (this.MenuAgent.IncludePaddingAroundMenuItems)
                {
                    newRect.X += this.MenuAgent.Metrics.PaddingAroundMenuitem;
                    newRect.Width -= 2 * this.MenuAgent.Metrics.PaddingAroundMenuitem;
                }

                // The chevron, including its top and bottom borders, is pinned to the very bottom
                // of the area no matter where the items end.
                newRect.Y = rect.Bottom - this.MenuAgent.Metrics.MoreItemsChevronHeight - 2 * this.MenuAgent.Metrics.MenuItemBorderThickness;
                newRect.Height = this.MenuAgent.Metrics.MoreItemsChevronHeight + 2 * this.MenuAgent.Metrics.MenuItemBorderThickness;

                chevronElement.Rect = newRect;

                this.ChildElements.Add(chevronElement);
            }
        }
        #endregion

        #region MenuAgent

        internal MenuAgentBase MenuAgent
        {
            get
            {
                return this.menuAgent;
            }

        }
        #endregion

    }
    #endregion MenuItemAreaUIElement Class
}
