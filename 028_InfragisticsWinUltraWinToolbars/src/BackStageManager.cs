/*
 * Builds and caches the backstage content columns: a chain of MenuInfo entries running from the
 * outermost owning menu, through the active content tool, down into the first visible and enabled
 * popup child of each nested menu. Setting ActiveContentTool rebuilds that list through
 * GenerateMenuInfoList. The rebuild keeps entries that still match, disposes the rest and can fire
 * the close-up, before-drop-down and after-drop-down events. CalculateRequiredBackStageSize adds
 * up the navigation menu and each entry's preferred size, and BackStageSize caches the result
 * until DirtyBackStageSize clears it. ResetActiveContentTool disposes every entry and drops the
 * list, so HasMenuInfoList reports false until the list is built again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Coordinates the creation and rules surrounding the display of the contents of the backstage view
    /// </summary>
    internal class BackStageManager : DisposableObject
    {
        #region Private/Internal Members

        /// <summary>
        /// The tool whose menus fill the content area; when it is a control container tool, its
        /// control's SizeChanged is hooked while it stays active.
        /// </summary>
        private PopupToolBase activeContentTool;
        /// <summary>
        /// Cached result of CalculateRequiredBackStageSize; Size.Empty means it must be recomputed,
        /// so a computed size of zero by zero is recomputed on every read.
        /// </summary>
        private Size backStageSize = System.Drawing.Size.Empty;

        /// <summary>
        /// Signature shared by the two notifications below, passing this manager and the tool
        /// involved.
        /// </summary>
        internal delegate void PopupToolHandler(BackStageManager sender, PopupToolBase popupTool);


        internal event PopupToolHandler ActiveContentToolOpened;
        internal event PopupToolHandler ActiveContentToolClickedWhileOpen;

        // Just a constant to avoid magic numbers.
        private const int TOOLRECURSIONLIMIT = 1;

        /// <summary>
        /// Owning backstage menu; it is nulled on dispose, so helpers such as GetToolbarsManager
        /// and OnControlSizeChanged check it first.
        /// </summary>
        private ApplicationMenu2010 backStage;

        /// <summary>
        /// Ordered columns, outermost menu at index 0 and innermost last; created lazily by
        /// MenuInfoList and set back to null by ResetActiveContentTool.
        /// </summary>
        private List<MenuInfo> menuInfoList;

        #endregion //Private/Internal Members		

        #region Constructor
        internal BackStageManager(ApplicationMenu2010 backStage)
        {
            this.backStage = backStage;
        }
        #endregion //Constructor		

        #region OnDispose
        /// <summary>
        /// Resets before dropping backStage, because the reset unhooks the control's SizeChanged
        /// and disposes every MenuInfo.
        /// </summary>
        protected override void OnDispose()
        {
            this.ResetActiveContentTool();
            this.backStage = null;
        }
        #endregion //OnDispose	

        #region Properties

        #region ActiveContentTool
        internal PopupToolBase ActiveContentTool
        {
            get { return activeContentTool; }
            set
            {
                // Assigning the same tool again does nothing, so it neither rebuilds the list nor
                // raises ActiveContentToolOpened.
                if (value != activeContentTool)
                {
                    // Unhooks the outgoing tool before the field is replaced; after the assignment
                    // that reference would be lost and the handler would stay attached.
                    this.UnhookControlContainerEvents(this.activeContentTool as PopupControlContainerToolBase);

                    this.activeContentTool = value;

                    // Rather than queue an invalidate later, lets do it now
                    // since the navigation menu can resize the element when its tools are rebuilt.
                    //
                    this.GenerateMenuInfoList(value, this.backStage.IsOpen);
                    this.HookControlContainerEvents(this.activeContentTool as PopupControlContainerToolBase);
                    this.RaiseActiveContentToolOpened(value);
                }
            }
        }
        #endregion //ActiveContentTool

        /// <summary>
        /// Lazily computed and cached; callers that change anything that affects the layout must
        /// call DirtyBackStageSize, as GenerateMenuInfoList does.
        /// </summary>
        internal Size BackStageSize { get { if (this.backStageSize.IsEmpty) this.backStageSize = this.CalculateRequiredBackStageSize(); return this.backStageSize; } }
        internal void DirtyBackStageSize() { this.backStageSize = System.Drawing.Size.Empty; }

        #region Content Area

        /// <summary>
        /// Returns the content area associated with the menu
        /// </summary>
        internal ContentArea ContentArea { get { return this.backStage.ContentArea; } }
        #endregion //Content Area

        #region MenuInfoList

        // This is just convenience property for use in the MenuUIElement and related elements.
        internal List<MenuInfo> MenuInfoList
        {
            get
            {
                if (this.menuInfoList == null)
                {
                    this.menuInfoList = new List<MenuInfo>();
                }

                return this.menuInfoList;
            }
        }
        #endregion // MenuInfoList

        /// <summary>
        /// Lets callers test for a list without the MenuInfoList getter creating an empty one as a
        /// side effect.
        /// </summary>
        internal bool HasMenuInfoList
        {
            get
            {
                // Use the field directly so we don't create an instance of List<MenuInfo>
                return this.menuInfoList != null;
            }
        }

        #endregion //Properties	

        #region Methods

        #region CalculateRequiredBackStageSize
        /// <summary>
        /// Example: navigation menu 100x300, entries 200x400 and 150x250, header 50,
        /// DistanceFromTop 20, SpaceBetweenColumns 27. Height is max(300,400,250)+50+20 = 470, and
        /// width is 100+200+150+(2+1)*27 = 531.
        /// </summary>
        private Size CalculateRequiredBackStageSize()
        {
            // Builds the list without events when a tool is active but the list was reset, so the
            // size reflects its columns.
            if (!this.HasMenuInfoList && null != this.ActiveContentTool)
                this.GenerateMenuInfoList(this.ActiveContentTool, false);

            Size calc = this.backStage.NavigationMenu.CalculateRequiredSize();

            int height = calc.Height;
            int width = calc.Width;

            foreach (MenuInfo menuInfo in this.MenuInfoList)
            {
                height = Math.Max(height, menuInfo.PreferredSize.Height);
                width += menuInfo.PreferredSize.Width;
            }

            height += this.backStage.BackStageHeaderHeight + this.ContentArea.DistanceFromTop;

            // Add the spacing for each menu column plus the empty column that always
            // follows the MenuInfoList because of the way the UI Elements are created
            int numberMenus = this.MenuInfoList.Count;
            width += (numberMenus + 1) * this.ContentArea.SpaceBetweenColumns;

            return new Size(width, height);
        }
        #endregion //CalculateRequiredBackStageSize
        #region GenerateMenuInfoList
        /// <summary>
        /// Rebuilds the column list for activeTool. A null tool clears an existing list, and a
        /// non-null tool keeps the longest matching prefix of current entries and replaces the
        /// rest. When fireEvents is true, removed columns get close-up events and the first newly
        /// added column gets before and after drop-down events.
        /// </summary>
        private void GenerateMenuInfoList(PopupToolBase activeTool, bool fireEvents)
        {

            UltraToolbarsManager mgr = this.GetToolbarsManager();

            // Nothing is rebuilt while the toolbars manager is missing or being torn down.
            if (null == mgr || mgr.IsDisposing || mgr.IsDisposed)
                return;

            // Any rebuild can change the columns, so the cached size is cleared up front.
            this.DirtyBackStageSize();

            if (activeTool == null)
            {
                // With a null tool and no list yet, the code falls through; visibleTools stays
                // empty and the reconcile loop adds nothing.
                if (this.HasMenuInfoList)
                {
                    if (fireEvents)
                        this.FireCloseUpEvents(this.backStage.NavigationMenu.ActiveContentTool);

                    for (int i = 0, count = this.MenuInfoList.Count; i < count; i++)
                    {
                        this.MenuInfoList[i].Dispose();
                    }

                    this.MenuInfoList.Clear();
                    return;
                }
            }

            // Build a list of the tools to be displayed, starting with the outermost owning menu
            List<PopupToolBase> visibleTools = new List<PopupToolBase>();

            PopupToolBase currentTool = activeTool;
            // Walks OwningMenu upward, inserting at the front: for active tool C owned by B owned
            // by A the list becomes [A, B, C].
            while (currentTool != null)
            {
                visibleTools.Insert(0, currentTool);
                currentTool = currentTool.OwningMenu;
            }

            // Follow the first visible and enabled popup tool of each menu
            currentTool = activeTool;
            PopupMenuTool popupMenuTool = currentTool as PopupMenuTool;
            // Descends from the active tool: in each PopupMenuTool the first popup child that is
            // visible and enabled is appended, and the walk continues only if that child is itself
            // a PopupMenuTool.
            while (popupMenuTool != null)
            {
                currentTool = null;

                foreach (ToolBase possiblePopupTool in popupMenuTool.Tools)
                {
                    currentTool = possiblePopupTool as PopupToolBase;

                    if (currentTool != null && currentTool.VisibleResolved && currentTool.EnabledResolved)
                    {
                        // Don't include a menu that is already in the list. Otherwise there is the potential
                        // for an infinite loop.
                        int recursionCount = visibleTools.FindAll(listTool => listTool.Key == currentTool.Key).Count;
                        // With a limit of 1, a child whose Key already appears anywhere in the
                        // chain stops the descent, so menus that contain each other cannot loop
                        // forever.
                        if (recursionCount >= BackStageManager.TOOLRECURSIONLIMIT)
                        {
                            currentTool = null;
                            break;
                        }

                        visibleTools.Add(currentTool);
                        popupMenuTool = currentTool as PopupMenuTool;
                        break;
                    }

                    currentTool = null;
                }

                // No qualifying child was found, which ends the outer loop.
                if (currentTool == null)
                {
                    currentTool = popupMenuTool;
                    popupMenuTool = null;
                }
            }

            // Keep the menus that are already displayed and replace the rest
            int rootToolIndex = -1;
            int existingCount = this.MenuInfoList.Count;

            // Example: existing [A, B, X], new [A, B, C, D]. Indexes 0 and 1 match and are kept;
            // at index 2 X gets close-up events and is disposed, then C and D are added, and
            // rootToolIndex becomes 2.
            for (int i = 0, count = visibleTools.Count; i < count; i++)
            {
                if (i < existingCount)
                {
                    if (visibleTools[i] == this.MenuInfoList[i].Tool)
                        continue;

                    // When the last existing entry's agent is a PopupControlContainerAgent, its
                    // tool gets SetToolWithContainedControl(false, null) before the entries from i
                    // onward are disposed.
                    if (this.MenuInfoList[existingCount - 1].MenuAgent is PopupControlContainerAgent)
                        this.MenuInfoList[existingCount - 1].Tool.SetToolWithContainedControl(false, null);

                    if (fireEvents)
                        this.FireCloseUpEvents(this.MenuInfoList[i].Tool);

                    for (int j = i; j < existingCount; j++)
                    {
                        this.MenuInfoList[j].Dispose();
                    }

                    this.MenuInfoList.RemoveRange(i, existingCount - i);
                    // Setting existingCount to -1 makes every later index skip the comparison and
                    // just append a new entry.
                    existingCount = -1;
                }

                // Records the first newly added column; drop-down events start from it, and kept
                // columns get none.
                if (rootToolIndex < 0)
                    rootToolIndex = i;

                MenuInfo info = new MenuInfo(visibleTools[i]);
                this.MenuInfoList.Add(info);
            }

            if (fireEvents && rootToolIndex >= 0)
            {
                PopupToolBase rootTool = visibleTools[rootToolIndex];

                this.FireBeforeDropDownEvents(rootTool);
                this.FireAfterDropDownEvents(rootTool);
            }

            visibleTools.Clear();

            // Asks the backstage to rebuild its elements, since the columns may now differ in
            // number or content.
            if (this.backStage != null)
                this.backStage.DirtyUIElement();

        }
        #endregion //GenerateMenuInfoList



        /// <summary>
        /// Returns null, not throwing, when the backstage or its ribbon is missing.
        /// </summary>
        private UltraToolbarsManager GetToolbarsManager()
        {
            if (this.backStage == null)
                return null;

            if (this.backStage.ribbon == null)
                return null;

            return this.backStage.ribbon.ToolbarsManager;
        }

        #region (Hook/Unhook)ControlContainerEvents

        private void HookControlContainerEvents(PopupControlContainerToolBase tool)
        {
            if (tool == null || tool.Control == null)
                return;

            tool.Control.SizeChanged += this.OnControlSizeChanged;
        }

        /// <summary>
        /// Ignores resizes while the backstage is closed or detached, and refreshes only for a
        /// control with DockStyle.None.
        /// </summary>
        private void OnControlSizeChanged(object sender, EventArgs args)
        {
            if (this.backStage == null || this.backStage.IsOpen == false)
                return;

            // Only an undocked control affects the layout when its size changes.
            if (((Control)sender).Dock == DockStyle.None)
                this.backStage.RefreshDropDownContents();
        }

        private void UnhookControlContainerEvents(PopupControlContainerToolBase tool)
        {
            if (tool == null || tool.Control == null)
                return;

            tool.Control.SizeChanged -= this.OnControlSizeChanged;
        }
        #endregion //(Hook/Unhook)ControlContainerEvents
        #region AssignDefaultContentTool
        /// <summary>
        /// Makes the first navigation menu tool whose underlying tool is a visible, enabled popup
        /// tool the active content tool; if none qualifies, nothing changes.
        /// </summary>
        internal void AssignDefaultContentTool()
        {
            NavigationMenu menu = this.backStage.NavigationMenu;

            foreach (ToolBase tempTool in menu.Tools)
            {
                PopupToolBase popupTool = tempTool.UnderlyingTool as PopupToolBase;

                if (popupTool != null && popupTool.VisibleResolved && popupTool.EnabledResolved)
                {
                    this.ResetActiveContentTool();

                    ToolBase oldUIElementTool = null;

                    try
                    {
                        // AttachToUnderlyingTool's return value is attached again in the finally
                        // block, so the displayed tool's attachment is restored even if assigning
                        // ActiveContentTool throws.
                        oldUIElementTool = tempTool.ToolBeingDisplayed.AttachToUnderlyingTool();
                        menu.ActiveContentTool = popupTool;
                    }
                    finally
                    {
                        if (oldUIElementTool != null)
                            oldUIElementTool.AttachToUnderlyingTool();
                    }

                    break;
                }
            }
        }
        #endregion //AssignDefaultContentTool

        #region ContainsTool

        /// <summary>
        /// Returns true if the MenuInfoList contains an info that represents the passed in tool.
        /// </summary>
        internal bool ContainsTool(PopupToolBase tool)
        {
            if (this.HasMenuInfoList)
            {
                for (int i = 0, count = this.menuInfoList.Count; i < count; i++)
                {
                    // Reference comparison, unlike the Key comparison used to limit recursion
                    // during generation.
                    if (this.menuInfoList[i].Tool == tool)
                        return true;
                }
            }

            return false;
        }
        #endregion //ContainsTool



        #region FireAfterDropDownEvents

        /// <summary>
        /// Fires the deferred after drop down events if needed
        /// </summary>
        internal void FireAfterDropDownEvents(PopupToolBase rootTool)
        {
            // Skipped when the root tool is not one of the current columns, so no events are
            // raised for a menu that is not shown.
            if (rootTool == null || !this.ContainsTool(rootTool))
                return;

            PopupControlBase popupControl = this.backStage.MenuAgent.PopupControl;
            UltraToolbarsManager toolbarsManager = this.backStage.MenuAgent.ToolbarsManager;

            // Start with the innermost menu (last in the list) and work outward to the root tool.
            for (int i = this.MenuInfoList.Count - 1, j = -1; i > j; i--)
            {
                PopupToolBase tool = this.MenuInfoList[i].Tool;
                toolbarsManager.FireEvent(ToolbarEventIds.AfterToolDropdown, new ToolDropdownEventArgs(tool, popupControl));

                // We need to exit when we have fired up to the root tool
                if (tool == rootTool)
                    break;
            }
        }
        #endregion //FireAfterDropDownEvents




        #region FireBeforeDropDownEvents

        /// <summary>
        /// Fires the deferred before drop down events
        /// </summary>
        internal void FireBeforeDropDownEvents(PopupToolBase rootTool)
        {
            // A root tool that is not in the list leaves i equal to count, so no BeforeDropDown is
            // called.
            if (rootTool == null)
                return;

            PopupControlBase popupControl = this.backStage.MenuAgent.PopupControl;
            UltraToolbarsManager toolbarsManager = this.backStage.MenuAgent.ToolbarsManager;

            // Find the index of rootTool and start firing events there, through the end of the list.
            int i = 0;
            int count = this.MenuInfoList.Count;
            while (i < count)
            {
                if (rootTool == this.MenuInfoList[i].Tool)
                    break;

                i++;
            }

            while (i < count)
            {
                MenuInfo currentInfo = this.MenuInfoList[i];

                bool stopProcessing = false;
                currentInfo.MenuAgent.BeforeDropDown(ref stopProcessing);

                // If the event handler set the stopProcessing flag, do not process further sub tools
                if (stopProcessing == true)
                {
                    // A handler that sets stopProcessing truncates the list at this column, so
                    // this column and every one after it are removed without being disposed.
                    this.MenuInfoList.RemoveRange(i, count - i);
                    break;
                }

                i++;
            }
        }
        #endregion //FireBeforeDropDownEvents

        #region FireCloseUpEvents
        /// <summary>
        /// Fires the deferred closeup events if needed
        /// </summary>
        internal void FireCloseUpEvents(PopupToolBase rootTool)
        {
            if (rootTool == null || !this.ContainsTool(rootTool))
                return;

            // Like FireAfterDropDownEvents, this runs from innermost to rootTool inclusive, and
            // each closed menu's items have their cached sizes reset.
            for (int i = this.MenuInfoList.Count - 1, j = -1; i > j; i--)
            {
                MenuInfo info = this.MenuInfoList[i];

                info.MenuAgent.OnPopupClosed(this, EventArgs.Empty);

                foreach (MenuItemBase menuItem in info.MenuAgent.MenuItems)
                {
                    menuItem.ResetCachedSize();
                }

                if (info.Tool == rootTool)
                    break;
            }
        }
        #endregion //FireCloseUpEvents

        #region GetKeyTipProviders
        internal IKeyTipProvider[] GetKeyTipProviders(bool includeRootTool)
        {
            List<IKeyTipProvider> keyTips = new List<IKeyTipProvider>();

            // Passing false skips index 0, the outermost column, and only the nested columns
            // supply key tips.
            int builtInMenuStart = includeRootTool ? 0 : 1;
            if (this.HasMenuInfoList)
            {
                for (int i = builtInMenuStart, count = this.MenuInfoList.Count; i < count; i++)
                {
                    keyTips.AddRange(this.MenuInfoList[i].GetKeyTipProviders());
                }
            }

            return keyTips.ToArray();
        }
        #endregion //GetKeyTipProviders

        #region RefreshMenuList
        internal void RefreshMenuList()
        {
            // Clears the list first, so the second call creates every entry again and does not
            // reuse matching ones.
            if (this.activeContentTool != null)
                this.GenerateMenuInfoList(null, false);

            this.GenerateMenuInfoList(this.activeContentTool, false);
        }
        #endregion //RefreshMenuList

        #region RemovePopupToolFromActiveContentList
        /// <summary>
        /// Example: columns [A, B, C] with B removed gives index 1; B and C are disposed and
        /// removed, leaving [A], and the call returns true. Removing A, at index 0, resets the
        /// whole active content tool.
        /// </summary>
        internal bool RemovePopupToolFromActiveContentList(PopupToolBase popupTool)
        {
            if (!this.HasMenuInfoList)
                return false;

            int index = -1;

            // owned by back stage manager so just remove any reference
            // to the specified tool and all entries after it
            int count = this.MenuInfoList.Count;

            for (int i = 0; i < count; i++)
            {
                if (index < 0 && this.MenuInfoList[i].Tool == popupTool)
                    index = i;

                if (0 == index)
                {
                    this.ResetActiveContentTool();
                    return true;
                }

                if (index >= 0)
                    this.MenuInfoList[i].Dispose();
            }

            if (-1 != index)
                this.MenuInfoList.RemoveRange(index, count - index);

            // Returns false when the tool is not present, and then the list is untouched.
            return index >= 0;
        }
        #endregion //RemovePopupToolFromActiveContentList

        #region ResetActiveContentTool
        internal void ResetActiveContentTool()
        {
            this.UnhookControlContainerEvents(this.activeContentTool as PopupControlContainerToolBase);

            this.activeContentTool = null;

            if (this.HasMenuInfoList)
            {
                foreach (MenuInfo ele in this.menuInfoList)
                {
                    ele.Dispose();
                }

                this.menuInfoList.Clear();
                // Nulling, not only clearing, makes HasMenuInfoList false, so
                // CalculateRequiredBackStageSize will rebuild it.
                this.menuInfoList = null;
            }
        }
        #endregion //ResetActiveContentTool

        // These notifications are for external scenarios where e.g. you want to do something after
        // the ContentPane was opened.
        //
        #region RaiseActiveContentToolOpened
        internal void RaiseActiveContentToolOpened(PopupToolBase tool)
        {
            // The local event is raised first, then the toolbars manager's event if the tool has a
            // manager.
            if (null != tool)
            {
                if (null != this.ActiveContentToolOpened)
                    this.ActiveContentToolOpened(this, tool);

                if (null != tool.ToolbarsManager)
                    tool.ToolbarsManager.RaiseActiveContentToolOpenedEvent(tool);
            }
        }
        #endregion //RaiseActiveContentToolOpened

        #region RaiseActiveContentToolClickedWhileOpen
        internal void RaiseActiveContentToolClickedWhileOpen(PopupToolBase tool)
        {
            if (null != tool && null != this.ActiveContentToolClickedWhileOpen)
                this.ActiveContentToolClickedWhileOpen(this, tool);
        }
        #endregion //RaiseActiveContentToolClickedWhileOpen
        #endregion //Methods

        #region MenuInfo Related Classes

        #region MenuInfo Class
        /// <summary>
        /// One content column: the popup tool, its lazily created UI element and its cached
        /// preferred drop-down size.
        /// </summary>
        internal class MenuInfo : Infragistics.Shared.DisposableObject
        {
            private PopupToolBase tool;
            private UIElement uiElement;
            private Size preferredSize = System.Drawing.Size.Empty;

            #region Constructor
            internal MenuInfo(PopupToolBase tool)
            {
                this.tool = tool;
            }
            #endregion //Constructor

            #region OnDispose
            protected override void OnDispose()
            {
                this.ResetInfo();
                base.Dispose();
            }
            #endregion //OnDispose	

            #region Properties

            /// <summary>
            /// Resolved on each read from the tool's PopupTool, and not stored.
            /// </summary>
            internal MenuAgentBase MenuAgent { get { return this.Tool.PopupTool.MenuAgent; } }
            /// <summary>
            /// Cached like BackStageSize, with Size.Empty meaning not yet computed;
            /// DirtyPreferredSize and ResetInfo clear it.
            /// </summary>
            internal Size PreferredSize { get { if (this.preferredSize.IsEmpty) this.preferredSize = this.MenuAgent.CalculateRequiredDropDownSize(); return this.preferredSize; } }
            internal PopupToolBase Tool { get { return this.tool; } }

            #endregion //Properties

            #region Methods

            #region ResetInfo
            /// <summary>
            /// This method resets the cached size, which is typically invoked when the contents change (adding/removing tools, enabling/disabling tools, changing visibility of tools, etc)
            /// </summary>
            internal void ResetInfo()
            {
                // Clears the cached size and disposes the element, so the next GetUIElement builds
                // a new one.
                this.preferredSize = System.Drawing.Size.Empty;

                if (null != this.uiElement)
                {
                    this.uiElement.Dispose();
                    this.uiElement = null;
                }
            }

            internal void DirtyPreferredSize()
            {
                this.preferredSize = System.Drawing.Size.Empty;
            }
            #endregion //ResetInfo

            #region GetKeyTipProviders
            internal IKeyTipProvider[] GetKeyTipProviders()
            {
                if (this.Tool != null)
                {
                    // Returns the tool's own key tip providers when the tool is an
                    // IKeyTipContainer.
                    IKeyTipContainer container = this.Tool as IKeyTipContainer;
                    return container.GetKeyTipProviders();
                }

                return null;
            }
            #endregion //GetKeyTipProviders

            #region GetUIElement
            internal UIElement GetUIElement(UIElement parent)
            {
                if (null != this.uiElement)
                {
                    // Reuses the element only while it has the same parent; under a new parent it
                    // is disposed and created again.
                    if (this.uiElement.Parent == parent)
                        return this.uiElement;

                    this.uiElement.Dispose();
                }

                // A PopupMenuTool gets a menu element built from its agent, and a control
                // container tool gets an element that hosts its control.
                if (this.Tool is PopupMenuTool)
                    this.uiElement = new BackStageContentAreaMenuUIElement(parent, this.MenuAgent);
                else if (this.Tool is PopupControlContainerToolBase)
                {
                    PopupControlContainerToolBase tool = this.Tool as PopupControlContainerToolBase;
                    this.uiElement = new ControlContainerToolUIElement(parent, tool, tool.Control);
                }

                return this.uiElement;
            }


            #endregion //GetUIElement

            #endregion //Methods
        }
        #endregion //MenuInfo Class

        #endregion //MenuInfo Related Classes
    }
}
