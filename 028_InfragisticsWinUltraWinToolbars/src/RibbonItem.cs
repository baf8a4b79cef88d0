/*
 * Represents one key-tip target in the ribbon as an item type paired with a weak reference to the
 * object it stands for, such as a tool, tab, ribbon group or ribbon. The type and the target's
 * runtime type together pick the behaviour. The item finds the target's accessibility object,
 * repaints the matching part of the ribbon, and makes the target active or inactive through the
 * toolbars manager. Because the target is held weakly, Context can return null once the target has
 * been collected. Equality compares type and target, and the hash uses only the type.
 */
using System;
using System.Windows.Forms;

using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinToolbars
{
    #region RibbonItem

    /// <summary>
    /// Represents an item of the ribbon that can be reached through key tips.
    /// </summary>
    internal class RibbonItem
    {
        #region Member Variables

        /// <summary>
        /// A WeakReference does not keep its target alive, so an item outliving its tool or tab
        /// sees null from Context.
        /// </summary>
        private WeakReference context;
        private RibbonItemType itemType;

        #endregion //Member Variables

        #region Constructor

        /// <summary>
        /// The context is not checked against the type; a mismatch only shows later as null results
        /// from the casts.
        /// </summary>
        internal RibbonItem(RibbonItemType type, object context)
        {
            this.itemType = type;
            this.context = new WeakReference(context);
        }

        #endregion //Constructor

        #region Properties

        #region AccessibleObject

        internal AccessibleObject AccessibleObject
        {
            get
            {
                // The branch is chosen by ItemType, not by the target's runtime type. A target of
                // an unexpected class turns into null through the as casts.
                switch (this.ItemType)
                {
                    case RibbonItemType.TabItemToolbarTool:
                    case RibbonItemType.QatTool:
                    case RibbonItemType.RibbonTool:
                        {
                            ToolBase tool = this.Context as ToolBase;
                            if (tool == null)
                                return null;

                            return tool.AccessibilityObject;
                        }
                    case RibbonItemType.TabItem:
                        {
                            ITabItem tabItem = this.Context as ITabItem;
                            if (tabItem == null)
                                return null;

                            return tabItem.AccessibilityObject;
                        }
                    // The application menu button's accessibility object is reached through the
                    // manager, so the target only needs to be an object that GetToolbarsManager
                    // can resolve.
                    case RibbonItemType.ApplicationMenu:
                        {
                            UltraToolbarsManager tbm = this.GetToolbarsManager();
                            if (tbm != null)
                                return tbm.Ribbon.ApplicationMenu.ApplicationMenuButtonAccessibilityObject;
                            break;
                        }
                    case RibbonItemType.RibbonGroupDialogBoxLauncher:
                        {
                            RibbonGroup group = this.Context as RibbonGroup;
                            if (group != null)
                                return group.DialogBoxLauncherAccessiblilityObject;
                            break;
                        }
                    case RibbonItemType.RibbonGroupDropDownButton:
                        {
                            RibbonGroup group = this.Context as RibbonGroup;
                            if (group != null)
                                return group.RibbonGroupButtonAccessiblilityObject;
                            break;
                        }
                    case RibbonItemType.SystemMenu:
                        {
                            UltraToolbarsManager tbm = this.GetToolbarsManager();
                            if (tbm != null && tbm.CaptionSystemMenu != null)
                                return tbm.CaptionSystemMenu.AccessibilityObject;
                            break;
                        }
                    default:
                        return null;
                }

                // Reached by the cases that break out when their target or manager is missing.
                return null;
            }
        }

        #endregion //AccessibleObject

        #region ItemType

        internal RibbonItemType ItemType
        {
            get { return this.itemType; }
        }

        #endregion //ItemType

        #region Context

        internal object Context
        {
            get
            {
                if (this.context == null)
                    return null;

                // Target returns null once the referenced object has been collected.
                return this.context.Target;
            }
        }

        #endregion //Context

        #endregion //Properties

        #region Methods

        #region Invalidate

        /// <summary>
        /// Dispatches first on the runtime type of the target (tab, then tool) and only then on
        /// ItemType. A tab or tool target is handled by its own branch whatever type the item
        /// carries.
        /// </summary>
        internal void Invalidate()
        {
            if (this.Context is RibbonTab)
            {
                RibbonTab tab = this.Context as RibbonTab;
                if (tab != null && tab.Ribbon != null)
                    tab.Ribbon.TabManager.InvalidateTabItem((ITabItem)tab);
            }
            else if (this.Context is ToolBase)
            {
                ToolBase tool = this.Context as ToolBase;
                // A quick-customize tool on a toolbar placed above the ribbon is repainted by
                // dirtying the ribbon caption element instead of the tool's owner elements.
                if (tool is QatQuickCustomizeTool &&
                    ((QuickAccessToolbar)tool.OwningToolbarInternal).Location == QuickAccessToolbarLocation.AboveRibbon)
                {
                    Ribbon ribbon = ((QuickAccessToolbar)tool.OwningToolbarInternal).Ribbon;
                    if (ribbon != null)
                        ribbon.DirtyRibbonCaptionElement();
                }
                else if (tool != null)
                {
                    tool.DirtyOwnerElements();
                }
            }
            else if (this.ItemType == RibbonItemType.ApplicationMenu)
            {
                Ribbon ribbon = this.Context as Ribbon;
                if (ribbon != null)
                    ribbon.InvalidateApplicationMenuButton();
            }
            else if (this.ItemType == RibbonItemType.RibbonGroupDialogBoxLauncher)
            {
                RibbonGroup group = this.Context as RibbonGroup;
                if (group != null)
                    group.InvalidateDialogBoxLauncher();
            }
            else if (this.ItemType == RibbonItemType.RibbonGroupDropDownButton)
            {
                RibbonGroup group = this.Context as RibbonGroup;
                if (group != null)
                    group.InvalidateElements();
            }
            else if (this.ItemType == RibbonItemType.SystemMenu && this.Context is Ribbon)
            {
                Ribbon ribbon = this.Context as Ribbon;
                if (ribbon != null)
                    ribbon.InvalidateApplicationMenuButton();
            }
        }

        #endregion //Invalidate

        #region Activate/Deactivate

        internal void Deactivate()
        {
            this.SetActiveHelper(false);
        }

        internal void Activate()
        {
            this.SetActiveHelper(true);
        }

        /// <summary>
        /// Deactivation undoes only what activation set: the forced hover on a group button, the
        /// active tool, or the selected tab of a minimized ribbon. A drop-down button additionally
        /// closes the group popup if it is open.
        /// </summary>
        private void SetActiveHelper(bool isActive)
        {
            if (!isActive)
            {
                if (this.ItemType == RibbonItemType.RibbonGroupDialogBoxLauncher ||
                    this.ItemType == RibbonItemType.RibbonGroupDropDownButton)
                {
                    RibbonGroup group = this.Context as RibbonGroup;
                    if (group != null)
                    {
                        if (this.ItemType == RibbonItemType.RibbonGroupDialogBoxLauncher)
                        {
                            group.SetDialogBoxLauncherForceMouseOver(false);
                        }
                        else
                        {
                            group.SetDropDownButtonForceMouseOver(false);

                            if (group.IsGroupPopupOpen)
                                group.GroupMenuAgent.CloseDropDown(false);
                        }
                    }
                }
                else if (this.Context is ToolBase)
                {
                    ToolBase tool = this.Context as ToolBase;
                    if (tool != null)
                    {
                        UltraToolbarsManager tbm = tool.ToolbarsManager;
                        if (tbm != null)
                            tbm.InternalSetActiveTool(tool, false, tool.IsToolInEditMode, true);
                    }
                }
                else if (this.Context is RibbonTab)
                {
                    RibbonTab tab = this.Context as RibbonTab;
                    Ribbon ribbon = tab != null ? tab.Ribbon : null;
                    // A minimized ribbon whose tab page is not showing has its tab manager
                    // selection cleared by passing a null tab item.
                    if (ribbon != null && ribbon.IsMinimized_Legacy && !ribbon.IsTabPageInView)
                        ribbon.InitializeTabManagerSelectedTab((ITabItem)null, true);
                }
            }
            else
            {
                // Activation selects the target. For a tab or a tool this goes through the ribbon
                // or the tool; for other items the active tool is cleared and the group button is
                // forced into its hover look.
                UltraToolbarsManager tbm = this.GetToolbarsManager();

                if (this.Context is RibbonTab)
                {
                    RibbonTab tab = this.Context as RibbonTab;
                    Ribbon ribbon = tab != null ? tab.Ribbon : null;
                    if (ribbon != null)
                    {
                        if (ribbon.IsMinimized_Legacy && !ribbon.IsTabPageInView)
                        {
                            // A minimized ribbon with no tab page showing only updates the tab
                            // manager's selection instead of setting SelectedTab.
                            ribbon.InitializeTabManagerSelectedTab((ITabItem)tab, tab == ribbon.SelectedTab, false);
                        }
                        else
                        {
                            ribbon.SelectedTab = tab;

                            // When the tab popup is open with nothing focused, focus moves to the
                            // first activatable item of the newly selected tab.
                            if (ribbon.IsTabPopupOpen && ribbon.TabMenuAgent.ItemWithFocus == null)
                                ribbon.TabMenuAgent.ItemWithFocus = ribbon.SelectedTab.GetFirstActivatableItem(true);
                        }

                        // Selecting a tab always clears the active tool, so key-tip focus sits on
                        // the tab rather than on a tool.
                        tbm.InternalSetActiveTool(null, false, false, true);
                    }
                }
                else if (this.Context is ToolBase)
                {
                    ToolBase tool = this.Context as ToolBase;
                    if (tool != null && tool.ToolbarsManager != null)
                    {
                        tool.ToolbarsManager.InternalSetActiveTool(tool, true, false, true);
                        // The tool is made active, scrolled into view, then put into edit mode if
                        // it supports one.
                        tool.BringIntoView();

                        if (tool.CanEnterEditMode)
                            tool.EnterEditMode(false);
                    }
                }
                else
                {
                    if (tbm != null)
                        tbm.InternalSetActiveTool(null, false, false, true);

                    if (this.ItemType == RibbonItemType.RibbonGroupDialogBoxLauncher ||
                        this.ItemType == RibbonItemType.RibbonGroupDropDownButton)
                    {
                        RibbonGroup group = this.Context as RibbonGroup;
                        if (group != null)
                        {
                            if (this.ItemType == RibbonItemType.RibbonGroupDialogBoxLauncher)
                            {
                                group.SetDialogBoxLauncherForceMouseOver(true);
                            }
                            else
                            {
                                group.SetDropDownButtonForceMouseOver(true);
                                group.BringIntoView();
                            }

                            tbm.NotifyAccessibilityFocusChange();
                        }
                    }
                    else if (this.ItemType == RibbonItemType.ApplicationMenu ||
                        this.ItemType == RibbonItemType.SystemMenu)
                    {
                        tbm.NotifyAccessibilityFocusChange();
                    }
                }

                // Every activation with a reachable manager ends with an accessibility focus
                // notification.
                if (tbm != null)
                    tbm.NotifyAccessibilityFocusChange();
            }
        }

        #endregion //Activate/Deactivate

        #region GetToolbarsManager

        /// <summary>
        /// Resolves the manager from the target's runtime type, tested in a fixed order. An
        /// ApplicationMenuBase target reaches it through its Ribbon, and any other target type
        /// gives null.
        /// </summary>
        private UltraToolbarsManager GetToolbarsManager()
        {
            if (this.Context is RibbonGroup)
            {
                RibbonGroup group = this.Context as RibbonGroup;
                if (group != null)
                    return group.ToolbarsManager;
            }
            else if (this.Context is Ribbon)
            {
                return ((Ribbon)this.Context).ToolbarsManager;
            }
            else if (this.Context is ToolBase)
            {
                ToolBase tool = this.Context as ToolBase;
                if (tool != null)
                    return tool.ToolbarsManager;
            }
            else if (this.Context is RibbonTab)
            {
                return ((RibbonTab)this.Context).ToolbarsManager;
            }
            else if (this.Context is ApplicationMenuBase)
            {
                return ((ApplicationMenuBase)this.Context).Ribbon.ToolbarsManager;
            }

            return null;
        }

        #endregion //GetToolbarsManager

        #endregion //Methods

        #region Overrides

        /// <summary>
        /// Returns the hash code of the item.
        /// </summary>
        public override int GetHashCode()
        {
            // Only the type is hashed, so items of the same type share a bucket. This stays
            // consistent with Equals, which requires equal types, and does not change when the
            // target is collected.
            return this.itemType.GetHashCode();
        }

        /// <summary>
        /// Returns true if the specified object represents the same item.
        /// </summary>
        public override bool Equals(object obj)
        {
            RibbonItem item = obj as RibbonItem;

            // object.Equals compares the current targets. Two items of the same type whose targets
            // have both been collected compare equal, because both Context values are null.
            return item != null &&
                item.itemType == this.itemType &&
                object.Equals(this.Context, item.Context);
        }

        /// <summary>
        /// Returns a string representation of the item.
        /// </summary>
        public override string ToString()
        {
            if (this.context == null)
                return this.itemType.ToString();

            // Produces the type name, a separator and the target's text, for example "RibbonTool -
            // " followed by the tool's string. Once the target is collected only the separator
            // follows the type.
            return this.itemType.ToString() + " - " + this.Context;
        }

        #endregion //Overrides
    }

    #endregion //RibbonItem
}
