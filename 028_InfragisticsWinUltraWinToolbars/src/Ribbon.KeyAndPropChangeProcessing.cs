/*
 * Decides which ribbon element gets keyboard focus after an arrow key. It also reacts to
 * property-change notifications by dirtying only the cached metrics, visible-tab lists or tab
 * items that a change affects. ProcessArrowKey switches on the focused item's type and then on the
 * key, trying candidates in a fixed order (tabs, quick access toolbar, application menu, tab-item
 * toolbar, group tools) and moving to the next one whenever a candidate yields null.
 * ProcessPropChange dispatches on the notification source, recurses into the trigger when the
 * source is a nested subobject, and hands single-tab changes to ProcessTabItemPropChange first.
 * The remaining methods guard a dock-area refresh against re-entry and merge default appearance
 * values for tools and groups.
 */
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabs;
using RibbonStyle = Infragistics.Win.UltraWinForm.RibbonStyle;

namespace Infragistics.Win.UltraWinToolbars
{
	#region Ribbon Class
    /// <summary>
    /// A class representing a Ribbon that is hosted by an instance of the 
    /// <see cref="UltraToolbarsManager"/> control.
    /// </summary>
    public partial class Ribbon : SubObjectBase, ISerializable, IDeserializationCallback, IKeyTipContainer, Notifications.INotificationBadgeSettingsOwner, UIAutomation.IProvideUIAutomation
    {
        #region Below the hood

        /// <summary>
        /// Returns the item that should receive focus after the given key, or null when nothing
        /// applies. The focused item's type picks the rules and the key picks the branch. Keys
        /// other than the four arrows match no inner case, and neither do item types not listed, so
        /// both yield null. Each branch builds candidates one after another and keeps the first one
        /// that is not null.
        /// </summary>
        private RibbonItem ProcessArrowKey(Keys keyCode, RibbonItem itemWithFocus)
        {
            // With nothing focused there is no position to navigate from.
            if (itemWithFocus == null)
                return null;

            RibbonItem arrowNavigationItem = null;

            //file menu
            FileMenuStyle fileMenuStyle = this.FileMenuStyleResolved;
            // Both application-menu styles count here; later branches use this to decide whether
            // moving past the ends of the tab row can land on the application menu.
            bool hasAppMenu = fileMenuStyle == FileMenuStyle.ApplicationMenu
                            || fileMenuStyle == FileMenuStyle.ApplicationMenu2010;

            //tab item area
            bool tabItemAreaHasTabItems = this.TabItemAreaDisplayStyleResolved == TabItemAreaDisplayStyle.TabItems
                                       && this.Tabs.VisibleTabs.Count > 0;

            switch (itemWithFocus.ItemType)
            {
                #region Application Menu
                // The application menu and the caption's system menu share one set of rules. Left
                // and Right move along the strip that holds them, and Down moves into the ribbon
                // body. Up is not handled and yields null.
                case RibbonItemType.ApplicationMenu:
                case RibbonItemType.SystemMenu:
                    switch (keyCode)
                    {
                        case Keys.Left:
                            // When the application menu sits in the tab row, Left moves toward the
                            // far end of that row. It first asks for a backward tab-item toolbar
                            // item with no starting tool, then falls back to the last selectable
                            // tab.
                            if (this.Metrics.DoesApplicationMenuIntersectTabItemArea())
                            {
                                arrowNavigationItem = this.CreateTabItemToolbarItem(false, null);

                                if (null == arrowNavigationItem
                                    && 0 < this.Tabs.VisibleTabsCount)
                                {
                                    arrowNavigationItem = new RibbonItem(RibbonItemType.TabItem, this.tabManager.LastSelectableTabItem);
                                    // This break leaves the key switch, so the QAT fallback below
                                    // is skipped once a tab has been chosen.
                                    break;
                                }
                            }

                            // Reached when the menu is not in the tab row or neither of the
                            // tab-row candidates exists; Left then lands on a QAT item.
                            if (null == arrowNavigationItem)
                                arrowNavigationItem = this.CreateQatItem(false, null, true, false);

                            break;
                        case Keys.Right:
                            // For the Scenic, Office2013 and Office2010 ribbon styles, Right goes
                            // straight to the first selectable tab. It yields null when tabs are
                            // hidden or none is visible, and in these styles it never tries the
                            // QAT.
                            if (this.Style == RibbonStyle.Scenic ||
                                this.Style == RibbonStyle.Office2013 ||
                                this.Style == RibbonStyle.Office2010)
                            {
                                if (this.Tabs.VisibleTabs.Count > 0
                                    && this.TabItemAreaDisplayStyleResolved == TabItemAreaDisplayStyle.TabItems)
                                    arrowNavigationItem = new RibbonItem(RibbonItemType.TabItem, this.tabManager.FirstSelectableTabItem);
                            }
                            else
                            {
                                // Other styles try the QAT first. Only if that gives nothing, and
                                // the menu shares the tab row, do they try the first tab and then
                                // the tab-item toolbar.
                                arrowNavigationItem = this.CreateQatItem(true, null, true, false);

                                // if there is no non-overflow item in the QAT
                                if (arrowNavigationItem == null)
                                {
                                    if (this.Metrics.DoesApplicationMenuIntersectTabItemArea())
                                    {
                                        if (0 < this.Tabs.VisibleTabsCount)
                                            arrowNavigationItem = new RibbonItem(RibbonItemType.TabItem, TabManager.FirstSelectableTabItem);

                                        if (null == arrowNavigationItem)
                                            arrowNavigationItem = this.CreateTabItemToolbarItem(true, null);
                                    }
                                }
                            }
                            break;
                        case Keys.Down:
                            // Under the Office2010 or Office2013 toolbar styles, Down opens the
                            // application menu instead of moving focus, and the method returns
                            // null at once.
                            if (null != this.toolbarsManager)
                            {
                                ToolbarStyle style = this.toolbarsManager.StyleResolved;
                                if (style == ToolbarStyle.Office2010 ||
                                    style == ToolbarStyle.Office2013)
                                {
                                    OnApplicationMenuButtonClick();
                                    return null;
                                }
                            }

                            // Otherwise Down enters the selected tab's page at its first
                            // activatable item while the page is showing. If the page gives
                            // nothing, it falls back to a QAT item.
                            RibbonTab selectedTab = this.SelectedTab;

                            if (this.IsTabPageInView && null != selectedTab)
                                arrowNavigationItem = selectedTab.GetFirstActivatableItem(true);

                            if (arrowNavigationItem == null)
                                arrowNavigationItem = this.CreateQatItem(true, null, false, true);
                            break;
                    }
                    break;
                #endregion //Application Menu
                #region QAT Tool
                case RibbonItemType.QatTool:
                    {
                        // The focused QAT tool comes from Context. Up and Down use its horizontal
                        // position within the first QAT row to find what lies geometrically above
                        // or below it.
                        ToolBase qatTool = itemWithFocus.Context as ToolBase;
                        switch (keyCode)
                        {
                            case Keys.Left:
                            case Keys.Right:
                                {
                                    // Left and Right step to the neighbouring QAT tool. At either
                                    // end of the QAT, the Office2007 style moves to the
                                    // application menu (or to the caption's system menu when that
                                    // is visible). If no such target exists, the search continues
                                    // by asking for a QAT item with no starting tool in the same
                                    // direction.
                                    bool isLeft = keyCode == Keys.Left;
                                    arrowNavigationItem = this.CreateQatItem(!isLeft, qatTool, true, true);

                                    if (arrowNavigationItem == null)
                                    {
                                        if (this.Style == RibbonStyle.Office2007)
                                        {
                                            if (this.FileMenuStyleResolved == FileMenuStyle.ApplicationMenu)
                                                arrowNavigationItem = new RibbonItem(RibbonItemType.ApplicationMenu, this);
                                            else if (this.IsSystemMenuVisibleInCaption(true))
                                                arrowNavigationItem = new RibbonItem(RibbonItemType.SystemMenu, this);
                                        }

                                        if (arrowNavigationItem == null)
                                            arrowNavigationItem = this.CreateQatItem(!isLeft, null, true, true);
                                    }
                                    break;
                                }
                            case Keys.Up:
                                // Up leaves the QAT only when the QAT is below the ribbon; from a
                                // QAT above the ribbon, Up yields null.
                                if (this.IsQatBelowRibbon)
                                {
                                    Rectangle qatBounds;
                                    UltraToolbarBase.ToolbarToolRow[] qatRows = this.GetQatRows(out qatBounds);
                                    if (qatRows != null && qatRows.Length > 0)
                                    {
                                        // The tool's rectangle is rebuilt from its offset in the
                                        // first row plus the QAT's left edge, and it spans the
                                        // full QAT height. Example: QAT left 10, offset 40 and
                                        // width 22 give x from 50 to 72, with centre 61.
                                        int toolOffset = qatRows[0].GetToolOffset(qatTool);

                                        Rectangle qatToolRect = new Rectangle(qatBounds.Left + toolOffset, qatBounds.Top, qatTool.WidthResolved, qatBounds.Height);

                                        //find a valid ribbon group to start the lookup
                                        if (null != this.SelectedTab &&
                                            this.IsTabPageInView)
                                        {
                                            // The target group is the one under the tool's
                                            // horizontal centre. A collapsed group is reached
                                            // through its drop-down button, and a group with an
                                            // activatable dialog box launcher through that
                                            // launcher. Only otherwise is a tool inside the group
                                            // searched for.
                                            RibbonGroup ribbonGroup = this.Metrics.GetGroupFromOffset(this.SelectedTab, qatToolRect.Left + qatToolRect.Width / 2);

                                            if (null != ribbonGroup)
                                            {
                                                if (ribbonGroup.Layout.IsCollapsed)
                                                    //return the item popup panel activator of the given group 
                                                    arrowNavigationItem = new RibbonItem(RibbonItemType.RibbonGroupDropDownButton, ribbonGroup);
                                                else if (ribbonGroup.IsDialogBoxLauncherActivatable)
                                                    // return the dialog box launcher button of the given group 
                                                    arrowNavigationItem = new RibbonItem(RibbonItemType.RibbonGroupDialogBoxLauncher, ribbonGroup);
                                                else
                                                {                                                    
                                                    // find the tool 
                                                    Rectangle groupToolRect = ribbonGroup.Layout.LastPosition;
                                                    // A one-pixel-high probe as wide as the QAT tool is
                                                    // placed at the group's bottom edge, and the closest
                                                    // tool above it is searched for. Item positions are
                                                    // calculated first so that the search uses the
                                                    // group's current layout.
                                                    Rectangle qatToolBelow = new Rectangle(qatToolRect.Left, groupToolRect.Bottom, qatToolRect.Width, 1);
                                                    ribbonGroup.Layout.CalculateItemPositions();
                                                    RibbonToolLayoutItem toolLayoutItem = ((RibbonContainerLayoutItem)ribbonGroup.Layout).FindClosestToolLayoutItem(null, qatToolBelow, RibbonLayoutItemDirection.Above, true);
                                                    if (null != toolLayoutItem)
                                                        arrowNavigationItem = new RibbonItem(RibbonItemType.RibbonTool, toolLayoutItem.Tool);
                                                }
                                            }
                                        }

                                        // When the page yields nothing, the tab-item toolbar is
                                        // tried next. The QAT tool's centre is turned into an
                                        // offset relative to the toolbar's rectangle, and the tool
                                        // found at that offset in the toolbar's first row is used.
                                        if (arrowNavigationItem == null)
                                        {
                                            //navigate to the appropriate RibbonTabItemToolbar
                                            if (this.IsTabItemToolbarVisible)
                                            {
                                                Rectangle tabItemToolbarRect = this.Metrics.GetTabItemToolbarRect();

                                                UltraToolbarBase.ToolAreaInformation tabItemToolbarAreaInfo =
                                                  UltraToolbarBase.ToolAreaInformation.FromToolbar(this.TabItemToolbar, tabItemToolbarRect);
                                                UltraToolbarBase.ToolbarToolRow[] tabItemToolbarRows = tabItemToolbarAreaInfo.ToolbarMetrics.GetToolRows();
                                                if (tabItemToolbarRows != null && tabItemToolbarRows.Length > 0)
                                                {
                                                    // Example: a QAT tool centred at 620 with the
                                                    // toolbar starting at x 500 looks up the tool at
                                                    // offset 120 within the toolbar row.
                                                    int qatToolCenter = qatToolRect.Left + qatToolRect.Width / 2;
                                                    qatToolCenter -= tabItemToolbarRect.Left;
                                                    ToolBase arrowNavigationTool = tabItemToolbarRows[0].GetToolAtOffset(qatToolCenter, true);

                                                    if (null != arrowNavigationTool)
                                                        arrowNavigationItem = new RibbonItem(RibbonItemType.TabItemToolbarTool, arrowNavigationTool);
                                                }
                                            }//end of tab item toolbar
                                        }

                                        // Last resort for Up while the page is showing: the tab
                                        // whose span contains the QAT tool's centre.
                                        if (this.IsTabPageInView && null == arrowNavigationItem)
                                        {
                                            int qatToolCenter = qatToolRect.Left + qatToolRect.Width / 2;
                                            RibbonTab tabItem = Metrics.GetTabItemFromOffset(qatToolCenter);
                                            if (null != tabItem)
                                                arrowNavigationItem = new RibbonItem(RibbonItemType.TabItem, tabItem);
                                        }
                                    }
                                }
                                break;
                            case Keys.Down:
                                // Down leaves the QAT only when the QAT is above the ribbon; from
                                // a QAT below, Down yields null.
                                if (this.IsQatAboveRibbon)
                                {
                                    RibbonTab tabToSelect = null;
                                    Rectangle qatBounds;
                                    UltraToolbarBase.ToolbarToolRow[] qatRows = this.GetQatRows(out qatBounds);

                                    // The starting tab offset marks where the tab row begins. In
                                    // the Scenic, Office2013 and Office2010 styles, a probe point
                                    // left of it sends focus to the application menu instead of to
                                    // a tab.
                                    int startingTabOffset = this.Metrics.GetStartingTabOffset();
                                    // The quick-customize button is not located through the QAT
                                    // rows. Its probe point is placed past the QAT's right edge by
                                    // half the customize button's width, and under Office2007 the
                                    // QAT width is enlarged before that.
                                    if (qatTool is QatQuickCustomizeTool)
                                    {
                                        if (this.Style == RibbonStyle.Office2007)
                                        {
                                            qatBounds.Width += 9;
                                            qatBounds.Width += 1;
                                        }
                                        int tabOffsetPoint = qatBounds.Right + this.Metrics.QatCustomizeButtonWidth / 2;

                                        if (this.Style == RibbonStyle.Scenic || this.Style == RibbonStyle.Office2013 || this.Style == RibbonStyle.Office2010)
                                        {
                                            if (tabOffsetPoint < startingTabOffset)
                                            {
                                                arrowNavigationItem = new RibbonItem(RibbonItemType.ApplicationMenu, this);
                                                // This break leaves the key switch, so the tab
                                                // lookup below is skipped.
                                                break;
                                            }
                                        }

                                        tabToSelect = Metrics.GetTabItemFromOffset(tabOffsetPoint);
                                    }
                                    else if (qatRows != null && qatRows.Length > 0)
                                    {
                                        // For an ordinary tool, the probe point is the tool's
                                        // centre in ribbon coordinates. Example: offset 40, QAT
                                        // left 10 and width 22 give 40 + 10 + 11 = 61.
                                        int placeholderOffset = qatRows[0].GetToolOffset(qatTool);
                                        placeholderOffset += qatBounds.Left + qatTool.WidthResolved / 2;

                                        if (this.Style == RibbonStyle.Scenic || this.Style == RibbonStyle.Office2013 || this.Style == RibbonStyle.Office2010)
                                        {
                                            if (placeholderOffset < startingTabOffset)
                                            {
                                                arrowNavigationItem = new RibbonItem(RibbonItemType.ApplicationMenu, this);
                                                // As above, choosing the application menu ends the
                                                // Down handling immediately.
                                                break;
                                            }
                                        }

                                        tabToSelect = Metrics.GetTabItemFromOffset(placeholderOffset);
                                    }

                                    // A tab under the probe point wins. Otherwise focus enters the
                                    // selected tab's page if it is showing. When the QAT has no
                                    // rows and the tool is not the customize button, no tab is
                                    // looked up and only the page fallback applies.
                                    if (null != tabToSelect)
                                        arrowNavigationItem = new RibbonItem(RibbonItemType.TabItem, tabToSelect);
                                    else if (this.SelectedTab != null && this.IsTabPageInView)
                                        arrowNavigationItem = this.SelectedTab.GetFirstActivatableItem(true);
                                }

                                break;
                        }

                        break;
                    }
                #endregion //QAT Tool
                #region Ribbon Tool & Group DropDown Button
                // Ribbon tools and group drop-down buttons share this handling. Context is a tool
                // for the former and a group for the latter, and the group is taken from whichever
                // one it is.
                case RibbonItemType.RibbonTool:
                case RibbonItemType.RibbonGroupDropDownButton:
                    {
                        ToolBase ribbonTool = itemWithFocus.Context as ToolBase;

                        // get the tool's group 
                        RibbonGroup ribbonGroup = ribbonTool != null ? ribbonTool.OwningRibbonGroup : itemWithFocus.Context as RibbonGroup;

                        if (null != ribbonGroup)
                        {
                            // get the layout of the tool 
                            RibbonToolLayoutItem toolLayoutItem = ribbonTool != null ? ribbonGroup.Layout.FindToolLayoutItem(ribbonTool) : null;

                            // The tab resolves movement within its groups first. Only when it
                            // returns null do Up and Down leave the page; Left and Right get no
                            // further handling here.
                            arrowNavigationItem = RibbonTab.ProcessArrowKey(keyCode, itemWithFocus);

                            if (null == arrowNavigationItem)
                                switch (keyCode)
                                {
                                    case Keys.Up:
                                        // Up goes to the group's tab when the tab row shows tab
                                        // items. Otherwise it looks for a QAT tool overlapping the
                                        // item's last position, and only when the QAT is above the
                                        // ribbon.
                                        if (tabItemAreaHasTabItems)
                                            arrowNavigationItem = new RibbonItem(RibbonItemType.TabItem, ribbonGroup.Tab);
                                        else if (this.IsQatAboveRibbon)
                                        {
                                            Rectangle groupToolRect = toolLayoutItem != null ? toolLayoutItem.LastPosition : ribbonGroup.Layout.LastPosition;
                                            ToolBase upArrowTool = this.GetIntersectingQatTool(groupToolRect, true);

                                            if (null != upArrowTool)
                                                arrowNavigationItem = new RibbonItem(RibbonItemType.QatTool, upArrowTool);
                                        }
                                        break;
                                    case Keys.Down:

                                        // Down reaches the QAT only when the QAT sits below the
                                        // ribbon and a QAT tool overlaps the item horizontally;
                                        // otherwise there is no target.
                                        if (this.IsQatBelowRibbon)
                                        {
                                            Rectangle groupToolRect = toolLayoutItem != null ? toolLayoutItem.LastPosition : ribbonGroup.Layout.LastPosition;
                                            ToolBase downArrowTool = this.GetIntersectingQatTool(groupToolRect, true);

                                            if (null != downArrowTool)
                                                arrowNavigationItem = new RibbonItem(RibbonItemType.QatTool, downArrowTool);
                                        }
                                        break;
                                }
                        }
                    }

                    break;
                #endregion //Ribbon Tool & Group DropDown Button
                #region Dialog Launcher Button
                case RibbonItemType.RibbonGroupDialogBoxLauncher:
                    {
                        // A dialog box launcher uses the same Up and Down rules as a tool, but it
                        // always measures overlap against the group's whole last position, since
                        // it has no tool layout item of its own.
                        RibbonGroup ribbonGroup = itemWithFocus.Context as RibbonGroup;
                        arrowNavigationItem = RibbonTab.ProcessArrowKey(keyCode, itemWithFocus);

                        switch (keyCode)
                        {
                            case Keys.Up:
                                if (null == arrowNavigationItem)
                                {
                                    if (tabItemAreaHasTabItems)
                                        arrowNavigationItem = new RibbonItem(RibbonItemType.TabItem, ribbonGroup.Tab);
                                    else if (this.IsQatAboveRibbon)
                                    {
                                        Rectangle groupToolRect = ribbonGroup.Layout.LastPosition;
                                        ToolBase upArrowTool = this.GetIntersectingQatTool(groupToolRect, true);

                                        if (null != upArrowTool)
                                            arrowNavigationItem = new RibbonItem(RibbonItemType.QatTool, upArrowTool);
                                    }
                                }
                                break;
                            case Keys.Down:
                                if (null == arrowNavigationItem)
                                {
                                    if (this.IsQatBelowRibbon)
                                    {
                                        Rectangle groupToolRect = ribbonGroup.Layout.LastPosition;
                                        ToolBase downArrowTool = this.GetIntersectingQatTool(groupToolRect, true);

                                        if (null != downArrowTool)
                                            arrowNavigationItem = new RibbonItem(RibbonItemType.QatTool, downArrowTool);
                                    }
                                }
                                break;
                        }
                        break;
                    }
                #endregion //Dialog Launcher Button
                #region Tab Item
                case RibbonItemType.TabItem:
                    {
                        // Within the tab row, Left and Right move between selectable tabs. At the
                        // ends they hand off to the application menu or the tab-item toolbar
                        // before wrapping around.
                        RibbonTab currItem = itemWithFocus.Context as RibbonTab;
                        RibbonTab itemToSelect;

                        switch (keyCode)
                        {
                            case Keys.Left:
                                // Left tries the previous tab, then the application menu when it
                                // shares the tab row, then a backward tab-item toolbar item. If
                                // none exists, it wraps to the last tab or, when there are no tab
                                // items, to the selected tab's last activatable item.
                                itemToSelect = this.TabManager.GetPreviousSelectableTabItem(currItem, false) as RibbonTab;

                                if (null != itemToSelect && tabItemAreaHasTabItems)
                                    arrowNavigationItem = new RibbonItem(RibbonItemType.TabItem, itemToSelect);
                                else if (hasAppMenu && Metrics.DoesApplicationMenuIntersectTabItemArea())
                                    arrowNavigationItem = new RibbonItem(RibbonItemType.ApplicationMenu, this);
                                else
                                    arrowNavigationItem = CreateTabItemToolbarItem(false, null);

                                if (null == arrowNavigationItem)
                                    if (tabItemAreaHasTabItems)
                                        arrowNavigationItem = new RibbonItem(RibbonItemType.TabItem, TabManager.LastSelectableTabItem);
                                    else if (null != this.selectedTab)
                                        arrowNavigationItem = this.selectedTab.GetLastActivatableItem(true);
                                break;
                            case Keys.Right:
                                // Right tries the next tab, then a forward tab-item toolbar item.
                                // If neither exists, it wraps to the first tab or, when there are
                                // no tab items, to the selected tab's first activatable item.
                                itemToSelect = this.TabManager.GetNextSelectableTabItem(currItem, false) as RibbonTab;

                                if (null != itemToSelect && tabItemAreaHasTabItems)
                                    arrowNavigationItem = new RibbonItem(RibbonItemType.TabItem, itemToSelect);
                                else
                                    arrowNavigationItem = CreateTabItemToolbarItem(true, null);

                                if (null == arrowNavigationItem && hasAppMenu)
                                    Metrics.DoesApplicationMenuIntersectTabItemArea();

                                if (null == arrowNavigationItem)
                                    if (tabItemAreaHasTabItems)
                                        arrowNavigationItem = new RibbonItem(RibbonItemType.TabItem, TabManager.FirstSelectableTabItem);
                                    else if (null != this.selectedTab)
                                        arrowNavigationItem = this.selectedTab.GetFirstActivatableItem(true);
                                break;
                            case Keys.Down:
                                // Down enters the focused tab's own page when a page is showing,
                                // and otherwise falls back to a QAT item.
                                if (this.IsTabPageInView)
                                    arrowNavigationItem = currItem.GetFirstActivatableItem(true);

                                if (null == arrowNavigationItem)
                                    arrowNavigationItem = this.CreateQatItem(true, null, false, true);
                                break;
                            case Keys.Up:
                                // Up reaches a QAT tool overlapping the tab's rectangle, and only
                                // when the QAT is above the ribbon.
                                if (this.IsQatAboveRibbon)
                                {
                                    Rectangle tabItemRect = this.Metrics.CalculateTabItemRect(currItem);
                                    ToolBase qatTool = this.GetIntersectingQatTool(tabItemRect, false);

                                    if (null != qatTool)
                                        arrowNavigationItem = new RibbonItem(RibbonItemType.QatTool, qatTool);
                                }
                                break;
                        }

                        break;
                    }
                #endregion //Tab Item
                #region Tab Item Toolbar Tool
                case RibbonItemType.TabItemToolbarTool:
                    {
                        // Tab-item toolbar tools move left and right among themselves. At the ends
                        // they hand off to tabs or the application menu, and when neither applies
                        // they wrap within the toolbar.
                        ToolBase currTool = itemWithFocus.Context as ToolBase;

                        switch (keyCode)
                        {
                            case Keys.Left:
                                arrowNavigationItem = this.CreateTabItemToolbarItem(false, currTool);

                                if (null == arrowNavigationItem)
                                    if (tabItemAreaHasTabItems)
                                    {
                                        RibbonTab lastTab = (RibbonTab)this.TabManager.LastSelectableTabItem;
                                        arrowNavigationItem = new RibbonItem(RibbonItemType.TabItem, lastTab);
                                    }
                                    else
                                    {
                                        // When there are no tab items, Left goes to the
                                        // application menu only for the ApplicationMenu style (not
                                        // ApplicationMenu2010) and only when the menu shares the
                                        // tab row. Otherwise it wraps to the toolbar's far end.
                                        if (fileMenuStyle == FileMenuStyle.ApplicationMenu && this.Metrics.DoesApplicationMenuIntersectTabItemArea())
                                            arrowNavigationItem = new RibbonItem(RibbonItemType.ApplicationMenu, this);
                                        else
                                            arrowNavigationItem = this.CreateTabItemToolbarItem(false, null);
                                    }

                                break;
                            case Keys.Right:
                                arrowNavigationItem = this.CreateTabItemToolbarItem(true, currTool);

                                if (null == arrowNavigationItem)
                                {
                                    // When the application menu shares the tab row, it takes
                                    // precedence over the first tab. Without the menu the first
                                    // tab is used, and with neither, the toolbar wraps to its
                                    // start.
                                    bool haveAppMenu = hasAppMenu && Metrics.DoesApplicationMenuIntersectTabItemArea();
                                    if (!haveAppMenu)
                                        if (tabItemAreaHasTabItems)
                                        {
                                            RibbonTab firstTab = (RibbonTab)this.TabManager.FirstSelectableTabItem;
                                            arrowNavigationItem = new RibbonItem(RibbonItemType.TabItem, firstTab);
                                        }
                                    haveAppMenu = haveAppMenu && arrowNavigationItem == null;
                                    if (haveAppMenu)
                                        arrowNavigationItem = new RibbonItem(RibbonItemType.ApplicationMenu, this);
                                    else if (null == arrowNavigationItem)
                                        arrowNavigationItem = this.CreateTabItemToolbarItem(true, null);
                                }
                                break;
                            case Keys.Down:
                                // Down enters the selected tab's page and falls back to the QAT
                                // only while that page is showing; with no visible page there is
                                // no target.
                                RibbonTab selectedTab = this.SelectedTab;

                                if (this.IsTabPageInView && null != selectedTab)
                                {
                                    arrowNavigationItem = selectedTab.GetFirstActivatableItem(true);

                                    if (null == arrowNavigationItem)
                                        arrowNavigationItem = this.CreateQatItem(true, null, false, true);
                                }
                                break;
                        }

                        break;
                    }
                    #endregion //Tab Item Toolbar Tool
            }

            return arrowNavigationItem;
        }

        /// <summary>
        /// Dispatches on the notification's Source and dirties the narrowest metrics flag that
        /// covers the change. Changes from unrecognised nested objects are followed by recursing on
        /// Trigger until a known source or an ignored id ends the walk. Notifications that are null
        /// or whose PropId is not a PropertyIds value are ignored.
        /// </summary>
        private void ProcessPropChange( PropChangeInfo propChange )
        {
            if ( null == propChange || false == propChange.PropId is PropertyIds )
                return;

            PropertyIds propId = ( PropertyIds ) propChange.PropId;

            // The processing of the prop change might not require 
            // a complete invalidation of the metrics for the tab 
            // and its group.
            if (ReferenceEquals(propChange.Source, this.tabs) && null != propChange.Trigger)
            {
                if (ProcessTabItemPropChange(propChange.Trigger))
                    return;
            }

            // A change reported by the tab collection itself, with no trigger, only invalidates
            // the cached visible-tab list.
            if (propChange.Source is RibbonTabCollection && propChange.Trigger == null)
            {                
                this.DirtyVisibleTabs();

                return;
            }
            // Only handle changes to the ApplicationMenu itself, not changes bubbled up from its tools.
            else if (propChange.Source is ApplicationMenu && propChange.Trigger == null)
            {
                // Only Visible affects the application menu's metrics; other menu properties are
                // ignored here.
                if (propId == PropertyIds.Visible)
                {
                    this.Metrics.Dirty(RibbonMetricsFlags.ApplicationMenuVisibility);
                }

                return;
            }
            else if ( propChange.Source is ContextualTabGroupCollection && propChange.Trigger == null )
            {
                this.DirtyVisibleTabs();

                return;
            }
            else if ( propChange.Source is ContextualTabGroup )
            {
                if ( propId == PropertyIds.Visible )
                {
                    this.DirtyVisibleTabs();
                    //Update the tabs' visible state.
                    this.ContextualTabGroups.DirtyVisibleTabGroups();
                }

                return;
            }
            // QAT Changes
            else if ( propChange.Source is QuickAccessToolbar )
            {
                // Location and Visible move the QAT and require relayout. A Settings change is
                // forwarded by recursing on its trigger, which the QuickAccessToolbarSettings
                // branch below then handles.
                if ( propId == PropertyIds.Location || propId == PropertyIds.Visible )
                {
                    this.Metrics.Dirty( RibbonMetricsFlags.QatLocationChanged );
                }
                else if (propId == PropertyIds.Settings)
                {
                    ProcessPropChange(propChange.Trigger);
                }

                return;
            }
            else if (propChange.Source is QuickAccessToolbarSettings)
            {
                // Only padding, spacing and image-size properties change the QAT's size; any other
                // settings property is ignored.
                switch(propId)
                {
                    case PropertyIds.PaddingTop:
                    case PropertyIds.PaddingBottom:
                    case PropertyIds.PaddingLeft:
                    case PropertyIds.PaddingRight:
                    case PropertyIds.ToolSpacing:
                    case PropertyIds.UseLargeImages:
                        this.Metrics.Dirty(RibbonMetricsFlags.QatSizeChanged);
                        return;
                }

                return;
            }

            // RibbonGroupSettings 
            if ( ReferenceEquals( propChange.Source, this.groupSettings ) )
            {
                // Group appearance changes require a full relayout only when fonts may be
                // affected. A null trigger means the appearance object as a whole changed;
                // otherwise IsFontDataChange decides. Non-font changes reach the end of the method
                // with no further processing.
                if (   propId == PropertyIds.ToolAppearance
                    || propId == PropertyIds.Appearance )
                {
                    if ( null == propChange.Trigger
                        || Ribbon.IsFontDataChange( propChange.Trigger ) )
                    {
                        this.DirtyAllMetrics();
                        return;
                    }
                }
                else if (propId == PropertyIds.CaptionAppearance)
                {
                    if (null == propChange.Trigger
                        || Ribbon.IsFontDataChange(propChange.Trigger))
                    {
                        this.Metrics.Dirty(RibbonMetricsFlags.GroupCaptionAppearance);
                        return;
                    }
                }
                else if ( propId == PropertyIds.CanCollapse )
                {
                    // Changing whether groups can collapse alters how group layouts are computed,
                    // so the group layouts are invalidated.
                    this.InvalidateGroupLayouts( true );
                }
            }
            // RibbonTabSettings 
            else if (ReferenceEquals(propChange.Source, this.tabSettings))
            {
                // For tab appearances, a font change only refreshes the tab manager's font, and
                // only when a tab manager exists.
                if ((propId == PropertyIds.TabItemAppearance 
                     || propId == PropertyIds.Appearance)
                    && (null == propChange.Trigger || Ribbon.IsFontDataChange(propChange.Trigger))
                    && this.tabManager != null)
                {
                    this.tabManager.DirtyFont();
                }
            }
            else if ( ReferenceEquals( propChange.Source, this.appearances ) )
            {
                // Only font changes in either caption-area appearance dirty the caption metrics;
                // colour-only changes do nothing here.
                if ((propId == PropertyIds.CaptionAreaAppearance
                    || propId == PropertyIds.CaptionAreaActiveAppearance)
                    && Ribbon.IsFontDataChange(propChange.Trigger))
                {
                    this.Metrics.Dirty(RibbonMetricsFlags.RibbonCaptionChanged);
                }
            }
            // The TabItemToolbar is on the ribbon so changes to its notifications should dirty the metrics since
            // they alter max available space and the renderer may take that into account.
            else if (ReferenceEquals(propChange.Source, this.tabItemToolbar))
            {
                this.Metrics.Dirty(RibbonMetricsFlags.MaxAvailableTabAreaSize);
            }
            else
            {
                // We need to check the trigger if the Source is a subobject
                this.ProcessPropChange(propChange.Trigger);

                return;
            }
        }

        /// <summary>
        /// Handles a change raised by a single RibbonTab and returns true when it has dealt with
        /// it, which lets ProcessPropChange stop. False means the change is left to the general
        /// handling. The decision is based on the trigger returned by FindTrigger, whose id is
        /// checked as either a ribbon property or an appearance property.
        /// </summary>
        private bool ProcessTabItemPropChange( PropChangeInfo propChange )
        {
			// Only dirty the metrics for visible relation changes.
			// This prevents us from dirtying when a tab prop other 
			// than visible changes.
			//
            RibbonTab tab = propChange.Source as RibbonTab;

			if ( null == tab )
				return false;

			PropChangeInfo trigger = propChange.FindTrigger( null );

			if ( trigger.PropId is PropertyIds )
			{
				switch( (PropertyIds)trigger.PropId )
				{
					// Moving a tab into or out of a contextual group changes which tabs are
					// visible. The tab itself is dirtied as well, except while the toolbars
					// manager is loading.
					case PropertyIds.ContextualTabGroup:
					{
						DirtyVisibleTabs();

						// During the ToolbarsManager.Reset we can defer the invalidation
						// until we actually need it next.
						//
						if (null != this.ToolbarsManager && this.ToolbarsManager.Loading)
						{
							// don't dirty the tab item
							break;
						}

						// The three flags passed to DirtyTabItem vary by case; image-related
						// appearance changes below pass this same combination.
						this.DirtyTabItem(tab, true, false, true);
						break;
					}
					case PropertyIds.Visible:
						// We do need to worry about changes in visibility to a tab.
						DirtyVisibleTabs();

						break;
					// Other ribbon properties of a tab are not handled here.
					default:
						return false;
				}
			}
			else if ( trigger.PropId is AppearancePropIds )
			{
				// Every appearance property dirties the tab, but each group of properties passes
				// its own flag combination. Back colours, font data and image settings each
				// differ, and any other appearance property sets only the first flag.
				switch( (AppearancePropIds)trigger.PropId)
				{
					case AppearancePropIds.BackColor:
					case AppearancePropIds.BackColor2:
						// The alpha could affect the children as well.
						//
						DirtyTabItem(tab, true, true, false);
						break;
					case AppearancePropIds.FontData:
						// Changes to the text may require that the 
						// tab size be recalculated or that the metrics
						// need to be recreated (for the 2010 style which
						// does not allow for a scrollable tab area).
						//
						DirtyTabItem(tab, true, true, true);
						break;
					case AppearancePropIds.Image:
					case AppearancePropIds.ImageHAlign:
					case AppearancePropIds.ImageVAlign:
						DirtyTabItem(tab, true, false, true);
						break;
					default:
						DirtyTabItem(tab, true, false, false);
						break;
				}
			}
			else
			{
				// Triggers with any other kind of id are not handled here.
				return false;
			}

			return true;
        }

        /// <summary>
        /// Asks the ribbon's dock area to recompute its size. The refreshingDockAreaSize flag makes
        /// a nested call during that refresh return immediately. The finally block restores the
        /// flag, so an exception does not leave later refreshes blocked.
        /// </summary>
        internal void RefreshDockAreaSize()
        {
            // prevent any possible loop
            if (this.refreshingDockAreaSize)
                return;

            bool wasRefreshing = this.refreshingDockAreaSize;
            this.refreshingDockAreaSize = true;

            try
            {
                // With no ribbon container there is nothing to resize, and the flag is still reset
                // by the finally block.
                UltraToolbarsDockArea dockArea = this.RibbonContainer;

                if (null != dockArea)
                    dockArea.RefreshDockAreaSize();
            }
            finally
            {
                this.refreshingDockAreaSize = wasRefreshing;
            }
        }

        /// <summary>
        /// Fills tool appearance properties from three sources in order: the group settings' tool
        /// appearance, then the group settings' general appearance, then the toolbars manager's
        /// appearance. Each MergeData call receives the same appearance and requested flags by
        /// reference, so all three sources work on one shared result. Sources that are not present
        /// are skipped.
        /// </summary>
        private void ResolveDefaultToolAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (this.HasGroupSettings)
            {
                if (this.GroupSettings.HasToolAppearance)
                    this.GroupSettings.ToolAppearance.MergeData(ref appearance, ref requestedProps);

                if (this.GroupSettings.HasAppearance)
                    this.GroupSettings.Appearance.MergeData(ref appearance, ref requestedProps);
            }

            if (this.ToolbarsManager.HasAppearance)
                this.ToolbarsManager.Appearance.MergeData(ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Resolves a group's appearance, or the default group appearance when group is null. The
        /// helper is called first, with hot-track appearance ids and role states when the group is
        /// hot-tracked. Style-specific defaults then fill any property that is still requested and
        /// not yet set. Each default clears its bit in requestedProps so that later steps skip it.
        /// </summary>
        internal void ResolveGroupAppearance( RibbonGroup group, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
			Infragistics.Win.AppStyling.UIRole role = group != null ?
				group.UIRole :
				StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.RibbonGroup);

            // A null group is never treated as hot-tracked.
            bool isHotTrack = group != null ? group.IsHotTrackResolved : false;
            RibbonGroupSettings.AppearanceIds[] appearanceIds;
            AppStyling.RoleState[] roleStates;

            if (isHotTrack)
            {
                appearanceIds = new RibbonGroupSettings.AppearanceIds[] { RibbonGroupSettings.AppearanceIds.HotTrackGroup };

                roleStates = new AppStyling.RoleState[] { AppStyling.RoleState.HotTracked };
            }
            else
            {
                // A group that is not hot-tracked passes empty arrays, so no hot-track appearance
                // or role state is requested from the helper.
                appearanceIds = new RibbonGroupSettings.AppearanceIds[] { };
                roleStates = new AppStyling.RoleState[] { };
            }

            this.ResolveGroupAppearanceHelper(group, appearanceIds, roleStates, role, ref appearance, ref requestedProps, true);

            ToolbarStyle tbarStyle = this.ToolbarsManager.StyleResolved;
            // Under Office2007, background and border defaults come from its colour table. A group
            // counts as outside a contextual tab when group is null or its tab has no contextual
            // group.
            if (tbarStyle == ToolbarStyle.Office2007)
            {
                if (((requestedProps & AppearancePropFlags.BackColor) != 0) 
                    && (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)))
                {
                    // Although the group is not really hot-tracked, we should 
                    // mimic the painting for the group within a contextual tab.
                    //
                    if (isHotTrack)
                    {
                        if (group == null || group.Tab.ContextualTabGroup == null)
                        {
                            appearance.BackColor = Office2007ColorTable.Colors.RibbonGroupHotTrackedContentAreaGradientDark;
                        }
						else
						{
							appearance.BackColor = Color.Transparent;
						}
                    }
					else
					{
						// Make the metrics style match the expected behavior of the groups
						// when there is no setting to display a background.
						// 
						appearance.BackColor = Color.Transparent;
					}

                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

                // BackColor2 and the gradient style are set only for hot-tracked groups outside
                // contextual tabs. In every other case their bits stay in requestedProps when the
                // method returns.
                if ( 0 != ( requestedProps & AppearancePropFlags.BackColor2 ) &&
                    !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2) )
                {
                    if (isHotTrack)
                    {
                        if (group == null || group.Tab.ContextualTabGroup == null)
                        {
                            appearance.BackColor2 = Office2007ColorTable.Colors.RibbonGroupHotTrackedContentAreaGradientLight;
                            requestedProps &= ~AppearancePropFlags.BackColor2;
                        }
                    }
                }

				if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
				{
					if (isHotTrack)
					{
						if (group == null || group.Tab.ContextualTabGroup == null)
						{
							appearance.BackGradientStyle = GradientStyle.Vertical;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
					}
				}

                if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 &&
                    !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
                {
                    // Under Office2007, both border colours are always filled when requested and
                    // not yet set, using the hot-tracked or the normal pair.
                    appearance.BorderColor = isHotTrack
                        ? Office2007ColorTable.Colors.RibbonGroupHotTrackedBorderColor
                        : Office2007ColorTable.Colors.RibbonGroupBorderColor;

                    requestedProps &= ~AppearancePropFlags.BorderColor;
                }

                if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor2 ) &&
                    !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
                {
                    appearance.BorderColor2 = isHotTrack
                        ? Office2007ColorTable.Colors.RibbonGroupHotTrackedBorderColor2
                        : Office2007ColorTable.Colors.RibbonGroupBorderColor2;

                    requestedProps &= ~AppearancePropFlags.BorderColor2;
                }
            }
			// In high-contrast mode, the Scenic, Office2010 and Office2013 styles use the system
			// dark control colour for the border, if nothing set one earlier.
			if ((tbarStyle == ToolbarStyle.ScenicRibbon || tbarStyle == ToolbarStyle.Office2010 || tbarStyle == ToolbarStyle.Office2013)
				  && Infragistics.Win.Utilities.IsHighContrast)
			{
				if (0 != (requestedProps & AppearancePropFlags.BorderColor)
					&& !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
				{
					appearance.BorderColor = SystemColors.ControlDark;
					requestedProps &= ~AppearancePropFlags.BorderColor;
				}
			}

            // Any style that left BackColor unresolved ends with a transparent background. Under
            // Office2007 the branch above has already cleared this bit, so the test fails there.
            if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) &&
                !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
            {
                appearance.BackColor = Color.Transparent;
                requestedProps &= ~AppearancePropFlags.BackColor;
			}
        }

        #endregion Below the hood
    }

    #endregion Ribbon Class
}
