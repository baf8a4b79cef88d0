/*
 * Wires the toolbars manager into its host and sub-objects, and provides lookups used when
 * handling input and focus. The hook methods subscribe this manager to events from the design-time
 * change service, embedded editors, the containing form or user control, its MDI parent and active
 * MDI child, and owned forms. Most of them first call their Unhook counterpart and store the
 * hooked object in a field. Deserialization hookup reconnects appearance holders, settings and
 * collections, then hooks up sub-objects and adds toolbars to dock areas. Other helpers map raw
 * mouse messages to buttons and actions, choose a parent for hidden contained controls, find a
 * tool for keyboard activation, and report whether an accessible object has focus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;

namespace Infragistics.Win.UltraWinToolbars
{
    public partial class UltraToolbarsManager
    {
        #region Private/Internal Methods

        /// <summary>
        /// Returns the default bitmap used by the color picker controls.
        /// </summary>
        internal Image GetDefaultPopupColorPickerBitmap()
        {
            // Delegates to the shared cached-bitmap lookup, passing the color picker's index.
            return this.GetCachedBitmap(CachedBitmapIndex.DefaultPopupColorPicker);
        }

        /// <summary>
        /// Uses the same cached-bitmap lookup as the color picker, with the vertical textbox tool's
        /// index.
        /// </summary>
        internal Image GetDefaultVerticalTextboxToolBitmap()
        {
            return this.GetCachedBitmap(CachedBitmapIndex.DefaultVerticalTextboxToolImage);
        }

        /// <summary>
        /// Maps a raw mouse window message ID, client or non-client, to the button it concerns. For
        /// example, WM_NCRBUTTONUP gives Right, and both move messages give None because they name
        /// no button.
        /// </summary>
        internal static MouseButtons GetMouseButtonFromMouseMessage(int messageID)
        {
            switch (messageID)
            {
                case (int)WindowMessages.WM_LBUTTONDBLCLK:
                case (int)WindowMessages.WM_LBUTTONDOWN:
                case (int)WindowMessages.WM_LBUTTONUP:
                case (int)WindowMessages.WM_NCLBUTTONDBLCLK:
                case (int)WindowMessages.WM_NCLBUTTONDOWN:
                case (int)WindowMessages.WM_NCLBUTTONUP:
                    return MouseButtons.Left;
                case (int)WindowMessages.WM_MBUTTONDBLCLK:
                case (int)WindowMessages.WM_MBUTTONDOWN:
                case (int)WindowMessages.WM_MBUTTONUP:
                case (int)WindowMessages.WM_NCMBUTTONDBLCLK:
                case (int)WindowMessages.WM_NCMBUTTONDOWN:
                case (int)WindowMessages.WM_NCMBUTTONUP:
                    return MouseButtons.Middle;
                case (int)WindowMessages.WM_RBUTTONDBLCLK:
                case (int)WindowMessages.WM_RBUTTONDOWN:
                case (int)WindowMessages.WM_RBUTTONUP:
                case (int)WindowMessages.WM_NCRBUTTONDBLCLK:
                case (int)WindowMessages.WM_NCRBUTTONDOWN:
                case (int)WindowMessages.WM_NCRBUTTONUP:
                    return MouseButtons.Right;
                case (int)WindowMessages.WM_MOUSEMOVE:
                case (int)WindowMessages.WM_NCMOUSEMOVE:
                    return MouseButtons.None;
                default:
                    // Any other message fails a debug assertion, and release builds fall back to
                    // Left so callers still get a value.
                    Debug.Fail("We should never get to this line: " + messageID);
                    return MouseButtons.Left;
            }
        }

        /// <summary>
        /// Classifies a hooked mouse message as down, up, move or double-click, whichever button it
        /// names and whether it is client or non-client.
        /// </summary>
        internal static MouseAction GetMouseActionFromMouseMessage(MouseHookEventArgs e)
        {
            switch (e.MessageId)
            {
                case (int)WindowMessages.WM_LBUTTONDOWN:
                case (int)WindowMessages.WM_RBUTTONDOWN:
                case (int)WindowMessages.WM_MBUTTONDOWN:
                case (int)WindowMessages.WM_NCLBUTTONDOWN:
                case (int)WindowMessages.WM_NCRBUTTONDOWN:
                case (int)WindowMessages.WM_NCMBUTTONDOWN:
                    return MouseAction.MouseDown;

                case (int)WindowMessages.WM_LBUTTONUP:
                case (int)WindowMessages.WM_RBUTTONUP:
                case (int)WindowMessages.WM_MBUTTONUP:
                case (int)WindowMessages.WM_NCLBUTTONUP:
                case (int)WindowMessages.WM_NCRBUTTONUP:
                case (int)WindowMessages.WM_NCMBUTTONUP:
                    return MouseAction.MouseUp;

                case (int)WindowMessages.WM_MOUSEMOVE:
                case (int)WindowMessages.WM_NCMOUSEMOVE:
                    return MouseAction.MouseMove;

                case (int)WindowMessages.WM_LBUTTONDBLCLK:
                case (int)WindowMessages.WM_RBUTTONDBLCLK:
                case (int)WindowMessages.WM_MBUTTONDBLCLK:
                case (int)WindowMessages.WM_NCLBUTTONDBLCLK:
                case (int)WindowMessages.WM_NCRBUTTONDBLCLK:
                case (int)WindowMessages.WM_NCMBUTTONDBLCLK:
                    // A double-click message counts as a double click only when the hook code is
                    // 0. Any other hook code reports it as a mouse-up.
                    return e.HookCode == 0 ? MouseAction.MouseDoubleClick : MouseAction.MouseUp;
            }

            // Unlisted messages fail a debug assertion and fall back to MouseDown.
            Debug.Fail("We should never get to this line: " + e.MessageId);
            return MouseAction.MouseDown;
        }

        /// <summary>
        /// Picks a control to host hidden contained controls. It prefers a live dock area in the
        /// order Top, Left, Bottom, Right, and otherwise falls back to the container.
        /// </summary>
        private Control GetParentForHiddenContainedControls()
        {
            // While the manager is disposed or disposing, the dock areas are not consulted and the
            // container is used directly.
            if (this.IsDisposed || this.IsDisposing)
                return this.FindContainer();

            Control parent;
            
            // Return horizontal dock area first
            //
            if (this.GetParentForHiddenContainedControlsHelper(DockedPosition.Top, out parent))
                return parent;

            if (this.GetParentForHiddenContainedControlsHelper(DockedPosition.Left, out parent))
                return parent;

            if (this.GetParentForHiddenContainedControlsHelper(DockedPosition.Bottom, out parent))
                return parent;

            if (this.GetParentForHiddenContainedControlsHelper(DockedPosition.Right, out parent))
                return parent;

            // All docking areas are still null, get the parent from somewhere else.
            // Use FindContainer instead of DockWithinContainer since the latter could be null.
            // 
            return this.FindContainer();
        }

        /// <summary>
        /// Returns true and sets parent only when the dock area at that position exists and is
        /// neither disposed nor disposing. Otherwise parent stays null and the caller tries the
        /// next position. A true result carries whatever the dock area's own lookup returns.
        /// </summary>
        private bool GetParentForHiddenContainedControlsHelper(DockedPosition dockedPosition, out Control parent)
        {
            parent = null;

            // The dockAreas array is indexed by the DockedPosition value cast to int.
            UltraToolbarsDockArea dockArea = this.dockAreas[(int)dockedPosition];

            if (dockArea == null)
                return false;

            if (dockArea.IsDisposed || dockArea.Disposing)
                return false;

            parent = dockArea.GetParentForHiddenContainedControls(true);
            return true;
        }

        /// <summary>
        /// Walks up from a tool to the toolbar at the root of its ownership chain. Menu-owned tools
        /// recurse through their owning menu, tools on a torn-away popup toolbar recurse through
        /// the tool it was torn from, and tools on a task pane child toolbar resolve to the owning
        /// task pane toolbar.
        /// </summary>
        private UltraToolbarBase GetRootToolbar(ToolBase tool)
        {
            if (tool == null)
                return null;
            else if (tool.OwnerIsMenu)
                return this.GetRootToolbar(tool.OwningMenu);
            else if (tool.OwnerIsToolbar && tool.OwningToolbar.ToolbarType == ToolbarType.Popup
                // A tearaway popup toolbar needs to be handled as well.
                // 
                && tool.OwningToolbar.TearawayToolOwner != null
                )
                return this.GetRootToolbar(tool.OwningToolbar.TearawayToolOwner);
            else if (tool.OwnerIsToolbar && tool.OwningToolbar.OwningTaskPaneToolbar != null)
                return tool.OwningToolbar.OwningTaskPaneToolbar;
            // When no earlier case applies, the tool's directly owning toolbar is the root. A tool
            // owned by neither a menu nor a toolbar yields null.
            if (tool.OwnerIsToolbarInternal)
                return tool.OwningToolbarInternal;
            return null;
        }

        /// <summary>
        /// Recursively collects every ToolBar control from the given collection and all nested
        /// child collections, appending them to the caller's list depth-first.
        /// </summary>
        private void GetToolbarControls(List<ToolBar> toolbars, Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                ToolBar toolbar = control as ToolBar;

                if (null != toolbar)
                    toolbars.Add(toolbar);

                // Controls that are toolbars are searched too, so toolbars nested inside toolbars
                // are also found.
                if (0 < control.Controls.Count)
                    this.GetToolbarControls(toolbars, control.Controls);
            }
        }

        /// <summary>
        /// Chooses the tool that receives keyboard activation and reports the toolbar that owns it.
        /// The search order is the main menu bar, then docked toolbars at Top, Right, Bottom and
        /// Left, then floating windows. When the result is null, owningToolbar holds whatever the
        /// last step assigned.
        /// </summary>
        private ToolBase GetToolbarToolToActivate(out UltraToolbar owningToolbar)
        {
            owningToolbar = this.MainMenuBar;
            ToolBase toReturn;

            if (null != owningToolbar)
            {
                toReturn = owningToolbar.Tools.GetNextTool(
                    null,           // fromHere
                    true,           // canGoLeft
                    true,           // canGoRight
                    false,          // evenIfNotAccessible
                    false);         // evenIfNotVisible

                // If the first tool found is the system menu tool, the tool after it is preferred.
                // When there is none, the system menu tool itself is still returned below.
                if (toReturn is SystemMenuTool)
                {
                    ToolBase nextTool = owningToolbar.Tools.GetNextTool(
                        toReturn,		// fromHere
                        true,			// canGoLeft
                        true,			// canGoRight
                        false,			// evenIfNotAccessible
                        false);			// evenIfNotVisible

                    if (null != nextTool)
                        return nextTool;
                }

                if (null != toReturn)
                    return toReturn;
            }

            // Docked toolbars are tried clockwise from the top, which differs from the Top, Left,
            // Bottom, Right order used for hidden contained controls.
            DockedPosition[] alternatives = new DockedPosition[]{ 
				DockedPosition.Top, 
				DockedPosition.Right, 
				DockedPosition.Bottom, 
				DockedPosition.Left
			};

            foreach (DockedPosition position in alternatives)
            {
                // The overload returns null for a null dock area, so the loop simply moves on to
                // the next position.
                toReturn = this.GetToolbarToolToActivate(this.GetValidDockArea(position), out owningToolbar);
                if (null != toReturn)
                    return toReturn;
            }

            // Floating windows are checked last, and the first window whose first tool is not a
            // system menu tool decides the result.
            if (this.floatingWindows != null)
            {
                foreach (FloatingToolbarWindowBase window in this.floatingWindows)
                {
                    owningToolbar = window.Toolbar;
                    toReturn = owningToolbar.Tools.GetNextTool(
                        null,			// fromHere
                        true,			// canGoLeft
                        true,			// canGoRight
                        false,			// evenIfNotAccessible
                        false);			// evenIfNotVisible

                    // A null tool also passes this test. So a floating window with no eligible
                    // tool ends the search with null rather than moving on to the next window.
                    if (!(toReturn is SystemMenuTool))
                        return toReturn;
                }
            }

            return null;
        }

        /// <summary>
        /// Looks for a non-system-menu tool among the UltraToolbar instances in a dock area's rows,
        /// skipping toolbars of any other type.
        /// </summary>
        private ToolBase GetToolbarToolToActivate(UltraToolbarsDockArea dockArea, out UltraToolbar owningToolbar)
        {
            owningToolbar = null;

            if (dockArea == null)
                return null;

            List<DockRow> rows = dockArea.DockRows;

            if (rows == null ||
                rows.Count == 0)
                return null;

            // Only the first dock row is examined, because the loop returns after checking its
            // toolbars whether or not a tool was found.
            for (int i = 0; i < rows.Count; i++)
            {
                DockRow row = rows[i];

                foreach (UltraToolbarBase toolbar in row.Toolbars)
                {
                    owningToolbar = toolbar as UltraToolbar;

                    if (null == owningToolbar) continue;

                    ToolBase tool = owningToolbar.Tools.GetNextTool(
                        null, 			// fromHere
                        true, 			// canGoLeft
                        true, 			// canGoRight
                        false, 			// evenIfNotAccessible
                        false); 		// evenIfNotVisible

                    // A null tool is returned here too, so the scan stops at the first
                    // UltraToolbar in the row even if it has no eligible tool.
                    if (!(tool is SystemMenuTool))
                        return tool;
                }

                return null;
            }

            return null;
        }

        /// <summary>
        /// A helper method that determines whether an accessible object currently has the focus.
        /// </summary>
        /// <returns>Returns true if this ultratoolbarsmanager's form is active and this manager's FocusedAccessibleObject is set.</returns>
        internal bool HasFocusedAccessibleObject()
        {
            // Check whether the form to which the UltraToolbarsManager is attached is active.
            // 
            if (!this.IsFormActiveInternal)
                return false;

            // An active tool whose editor is in edit mode counts as focused, regardless of the
            // checks that follow.
            ToolBase tool = this.ActiveTool;

            if (null != tool &&
                null != tool.Editor &&
                tool.Editor.IsInEditMode)
                return true;

            // The toolbar list menu counts only when it is open and has an active item.
            if (this.IsToolbarListMenuAgentOpen)
            {
                MenuItemBase menuItem = this.ToolbarListMenuAgent.ActiveMenuItem;

                if (null != menuItem)
                    return true;
            }

            // For the current popup, an active menu item counts unless it is a gallery item. A
            // gallery item counts only when its gallery has an active item or its filter bar is
            // active.
            PopupControlBase popup = this.CurrentPopupControl;

            if (null != popup)
            {
                MenuAgentBase agent = popup.MenuAgent;

                if (null != agent)
                {
                    MenuItemBase menuItem = agent.ActiveMenuItem;

                    if (null != menuItem)
                    {
                        GalleryToolMenuItem galleryItem = menuItem as GalleryToolMenuItem;
                        return null == galleryItem || null != galleryItem.GalleryTool.ActiveItem || galleryItem.GalleryTool.IsFilterBarActive;
                    }

                    // With no active item, a ribbon menu agent counts only if its focused item
                    // exposes an accessible object. Other agents fall through to the ribbon and
                    // capture checks.
                    RibbonMenuAgentBase ribbonMenuAgentBase = agent as RibbonMenuAgentBase;

                    if (ribbonMenuAgentBase != null)
                    {
                        return ribbonMenuAgentBase.ItemWithFocus != null && ribbonMenuAgentBase.ItemWithFocus.AccessibleObject != null;
                    }
                }
            }

            // When the ribbon itself holds focus, its focused item must expose an accessible
            // object.
            if (this.ObjectWithFocus is Ribbon)
            {
                return this.Ribbon.ItemWithFocus != null && this.Ribbon.ItemWithFocus.AccessibleObject != null;
            }

            // Without a tool owner holding capture, no active tool is treated as focused.
            if (null == this.ToolOwnerWithCapture)
            {
                return false;
            }

            // ActiveTool is read again here, and the tool counts only if it reports HasFocus.
            tool = this.ActiveTool;

            if ((null != tool) && tool.HasFocus)
            {
                return true;
            }

            return false;

        }

        /// <summary>
        /// Subscribes to the design-time component change service at most once, with the flag
        /// preventing duplicate handlers. If the service is unavailable, nothing is hooked and the
        /// flag stays false, so a later call can try again.
        /// </summary>
        void HookComponentChangeService()
        {
            if (this.hookedIntoComponentChangeService)
                return;

            IComponentChangeService componentChangeService =
                this.GetService(typeof(IComponentChangeService))
                as IComponentChangeService;

            if (null != componentChangeService)
            {
                this.hookedIntoComponentChangeService = true;

                componentChangeService.ComponentRemoving += new ComponentEventHandler(this.OnComponentRemoving);
                componentChangeService.ComponentRename += new ComponentRenameEventHandler(this.OnComponentRename);
                componentChangeService.ComponentAdded += new ComponentEventHandler(this.OnComponentAdded);
                componentChangeService.ComponentChanged += new ComponentChangedEventHandler(this.OnComponentChanged);
                componentChangeService.ComponentChanging += new ComponentChangingEventHandler(this.OnComponentChanging);
            }
        }

        // Every instance of toolbars manager hooks up its tools into the editors.
        //
        internal void HookEditorEvents(EmbeddableEditorBase editor)
        {
            // Hook the tool into all the editor events.
            editor.AfterEnterEditMode += new EventHandler(this.OnEditor_AfterEnterEditMode);
            // Each call adds new subscriptions, so calling this twice for one editor delivers each
            // of its events twice to this manager.
            editor.AfterExitEditMode += new EventHandler(this.OnEditor_AfterExitEditMode);
            editor.BeforeEnterEditMode += new CancelEventHandler(this.OnEditor_BeforeEnterEditMode);
            editor.KeyDown += new KeyEventHandler(this.OnEditor_KeyDown);
            editor.KeyPress += new KeyPressEventHandler(this.OnEditor_KeyPress);
            editor.KeyUp += new KeyEventHandler(this.OnEditor_KeyUp);
            editor.ValueChanged += new EventHandler(this.OnEditor_ValueChanged);

            editor.BeforeExitEditMode += new BeforeExitEditModeEventHandler(this.OnEditor_BeforeExitEditMode);

            // Hook the drop down stuff only if the editor supports drop down.
            //
            if (editor.SupportsDropDown)
            {
                // Editors that do not report drop-down support never receive these four handlers.
                editor.BeforeDropDown += new CancelEventHandler(this.OnEditor_BeforeDropDown);
                editor.AfterDropDown += new EventHandler(this.OnEditor_AfterDropdown);
                editor.AfterCloseUp += new EventHandler(this.OnEditor_AfterCloseup);
                editor.SelectionChanged += new EventHandler(this.OnEditor_SelectionChanged);
            }
        }

        /// <summary>
        /// Attaches this manager to the container returned by FindContainer, replacing any earlier
        /// hookup, and does nothing while initializing. A Windows Forms form gets form, MDI and
        /// caption handlers. Otherwise, if the container is hosted in a WPF window, equivalent
        /// handlers are attached to that window by name.
        /// </summary>
        private void HookFormEvents()
        {
            if (this.initializing)
                return;

            System.Windows.Forms.ContainerControl container = this.FindContainer();

            // Unhooking runs while hookedContainerControl still refers to the previously hooked
            // container.
            this.UnhookFormEvents();

            this.hookedContainerControl = container;

            // The dock-within container's Resize is hooked separately from the container found
            // above.
            if (null != this.dockWithinContainer)
                this.dockWithinContainer.Resize += new EventHandler(this.OnDockWithinContainerResized);

            if (null != container)
            {
                container.Layout += new System.Windows.Forms.LayoutEventHandler(this.OnFormLayout);
                container.Move += new EventHandler(this.OnFormMove);
                container.Resize += new EventHandler(this.OnFormResize);
                container.Paint += new System.Windows.Forms.PaintEventHandler(this.OnFormPaint);
                container.ParentChanged += new EventHandler(this.OnFormParentChanged);
                container.PaddingChanged += new EventHandler(this.OnFormPaddingChanged);
                container.SizeChanged += new EventHandler(this.OnContainerSizeChanged);
            }

            Form form = container as Form;

            if (form != null)
            {
                form.Activated += new EventHandler(this.OnFormActivated);
                form.Closed += new EventHandler(this.OnFormClosed);
                form.Deactivate += new EventHandler(this.OnFormDeactivate);
                form.MdiChildActivate += new EventHandler(this.OnFormMdiChildActivated);
                form.MenuStart += new EventHandler(this.OnFormMenuStart);

                form.SizeChanged += new EventHandler(this.OnFormSizeChanged);
                form.LocationChanged += new EventHandler(this.OnFormLocationChanged);
                form.Disposed += new EventHandler(this.OnFormDisposed);

                form.Load += new EventHandler(this.OnModalFormLoad);
                form.TextChanged += new EventHandler(this.OnFormTextChanged);

                // The MDI parent is reached under an asserted all-windows UI permission when
                // asserting is allowed. A SecurityException just skips the MDI parent hookup.
                try
                {
                    UIPermissionWindow uiWindow = UIPermissionWindow.AllWindows;
                    UIPermission UIperm = new UIPermission(uiWindow);
                    if (Infragistics.Win.Utilities.CanAssert)
                        UIperm.Assert();

                    // MDI
                    //
                    if (!(null == form.MdiParent))
                        this.HookMdiParentEvents(form.MdiParent);

                    System.Security.CodeAccessPermission.RevertAssert();
                }
                catch (System.Security.SecurityException)
                {
                }

                // cache the form's window state
                //
                this.cachedFormWindowState = form.WindowState;

                // Process the containing form's current caption.
                //
                this.OnFormTextChanged(form, EventArgs.Empty);

                // Forms return here, so the WPF check below runs only for containers that are not
                // a Form.
                return;
            }

            // Check for WPF hosting
            //
            object wpfhost = Infragistics.Win.WPFInteropUtilities.GetWpfWindow(container);
            // The WPF handlers are bound by method name and an (object, EventArgs) signature
            // through reflection. Renaming those non-public methods therefore breaks the binding
            // at runtime rather than at compile time.
            if (wpfhost != null)
            {
                Infragistics.Win.WPFInteropUtilities.AddEventHanderViaReflection(wpfhost,
                    "Activated",
                    this,
                    "OnFormActivated",
                    BindingFlags.NonPublic | BindingFlags.Instance, 
                    new Type[] { typeof(object), typeof(EventArgs) },
                    new ParameterModifier[0]);

                Infragistics.Win.WPFInteropUtilities.AddEventHanderViaReflection(wpfhost,
                    "Closed",
                    this,
                    "OnFormClosed",
                    BindingFlags.NonPublic | BindingFlags.Instance,
                    new Type[] { typeof(object), typeof(EventArgs) },
                    new ParameterModifier[0]);

                Infragistics.Win.WPFInteropUtilities.AddEventHanderViaReflection(wpfhost,
                    "Deactivated",
                    this,
                    "OnFormDeactivate",
                    BindingFlags.NonPublic | BindingFlags.Instance,
                    new Type[] { typeof(object), typeof(EventArgs) },
                    new ParameterModifier[0]);

                // WPF Loaded is routed to OnFormLoad, whereas a Windows Forms form's Load goes to
                // OnModalFormLoad above.
                Infragistics.Win.WPFInteropUtilities.AddEventHanderViaReflection(wpfhost,
                    "Loaded",
                    this,
                    "OnFormLoad",
                    BindingFlags.NonPublic | BindingFlags.Instance,
                    new Type[] { typeof(object), typeof(EventArgs) },
                    new ParameterModifier[0]);

                Infragistics.Win.WPFInteropUtilities.AddEventHanderViaReflection(wpfhost,
                    "LocationChanged",
                    this,
                    "OnFormLocationChanged",
                    BindingFlags.NonPublic | BindingFlags.Instance,
                    new Type[] { typeof(object), typeof(EventArgs) },
                    new ParameterModifier[0]);

                Infragistics.Win.WPFInteropUtilities.AddEventHanderViaReflection(wpfhost,
                    "SizeChanged",
                    this,
                    "OnFormSizeChanged",
                    BindingFlags.NonPublic | BindingFlags.Instance,
                    new Type[] { typeof(object), typeof(EventArgs) },
                    new ParameterModifier[0]);
            }
        }

        /// <summary>
        /// Moves the active-MDI-child handlers to a new child by removing the old ones first.
        /// hookedActiveMdiChild is assigned only when the child is not null.
        /// </summary>
        private void HookActiveMdiChildEvents(Form activeMdiChild)
        {
            this.UnhookActiveMdiChildEvents();

            if (null != activeMdiChild)
            {
                activeMdiChild.Resize += new EventHandler(this.OnActiveMdiChildResize);
                activeMdiChild.Disposed += new EventHandler(this.OnActiveMdiChildDisposed);
                activeMdiChild.Closed += new EventHandler(this.OnActiveMdiChildClosed);

                activeMdiChild.TextChanged += new EventHandler(this.OnActiveMdiChildTextChanged);

                this.hookedActiveMdiChild = activeMdiChild;
            }
        }

        /// <summary>
        /// Hooks the owner form so initialization can finish on Load or HandleCreated, and also
        /// hooks the form's MDI parent.
        /// </summary>
        private void HookEndInitForm(Form form)
        {
            // Hook into the owner form so the initialization can be completed
            // when the form is loaded.
            //			
            // ------------------------------------------------------------------------------
            this.UnhookEndInitForm();

            // The field is assigned even when form is null, so passing null only clears the
            // previous hookup.
            this.hookedEndInitForm = form;

            if (null != form)
            {
                form.Load += new EventHandler(this.OnFormLoad);
                form.HandleCreated += new EventHandler(this.OnFormHandleCreated);

                form.MdiChildActivate += new EventHandler(this.OnFormMdiChildActivated);

                try
                {
                    UIPermissionWindow uiWindow = UIPermissionWindow.AllWindows;
                    UIPermission UIperm = new UIPermission(uiWindow);
                    if (Infragistics.Win.Utilities.CanAssert)
                        UIperm.Assert();

                    // Unlike HookFormEvents, the MDI parent is passed here even when it is null.
                    // HookMdiParentEvents then only unhooks.
                    this.HookMdiParentEvents(form.MdiParent);
                }
                catch (System.Security.SecurityException)
                {
                }
            }
            // ------------------------------------------------------------------------------
        }

        /// <summary>
        /// Follows the same pattern for a UserControl owner: unhook, record the control even if it
        /// is null, then route Load and HandleCreated to the shared form handlers.
        /// </summary>
        private void HookEndInitUserControl(UserControl userControl)
        {
            this.UnhookEndInitUserControl();

            this.hookedUserControl = userControl;

            if (null != userControl)
            {
                userControl.Load += new EventHandler(this.OnFormLoad);
                userControl.HandleCreated += new EventHandler(this.OnFormHandleCreated);
            }
        }

        /// <summary>
        /// All three MDI parent events are routed to a single handler, and the parent is recorded
        /// only when it is not null.
        /// </summary>
        private void HookMdiParentEvents(Form mdiParent)
        {
            this.UnhookMdiParentEvents();

            if (null != mdiParent)
            {
                this.hookedMdiParent = mdiParent;

                this.hookedMdiParent.MdiChildActivate += new EventHandler(this.OnMdiParentFormActivationChanged);
                this.hookedMdiParent.Activated += new EventHandler(this.OnMdiParentFormActivationChanged);
                this.hookedMdiParent.Deactivate += new EventHandler(this.OnMdiParentFormActivationChanged);
            }
        }

        /// <summary>
        /// While this manager's form is active, moves the owned-form Deactivate subscription to
        /// whichever other form is now active. At most one owned form is hooked at a time.
        /// </summary>
        private void HookOwnedFormDeactivateEvent()
        {
            if (this.IsFormActiveInternal)
            {
                try
                {
                    System.Windows.Forms.Form activeForm = ToolbarsManagerUtilities.ActiveForm;
                    // Does nothing when there is no active form, when it is already the tracked
                    // form, or when it is this manager's own form.
                    if (activeForm != null && activeForm != this.activeOwnedForm && activeForm != this.FindForm())
                    {
                        if (this.activeOwnedForm != null)
                            this.activeOwnedForm.Deactivate -= new EventHandler(this.OnOwnedFormDeactivate);

                        this.activeOwnedForm = activeForm;
                        this.activeOwnedForm.Deactivate += new EventHandler(this.OnOwnedFormDeactivate);
                    }
                }
                catch (System.Security.SecurityException)
                {
                }
            }
        }

        /// <summary>
        /// Each tool in Tools becomes its own shared-props root and is then notified, and merged
        /// tools are notified as well. After that, the toolbars, mini toolbar, ribbon and
        /// navigation toolbar connect their own tools.
        /// </summary>
        private void HookupAllSubObjects()
        {
            foreach (ToolBase tool in this.Tools)
            {
                tool.SharedProps.InternalSetRootTool(tool);
                tool.OnToolbarsManagerInitialized();
            }

            // Call OnToolbarsManagerInitialized on the merged tools also.
            //
            foreach (ToolBase tool in this.MergedTools)
            {
                tool.OnToolbarsManagerInitialized();
            }

            foreach (UltraToolbar toolbar in this.Toolbars)
            {
                toolbar.HookupTools();
            }

            if (this.HasMiniToolbar)
                this.MiniToolbar.HookupTools();

            if (this.HasRibbon)
                this.Ribbon.HookupAllSubObjects();

            if (this.HasNavigationToolbar)
                this.NavigationToolbar.HookupTools();
        }

        /// <summary>
        /// Reconnects objects restored from serialization. Each appearance holder is pointed at the
        /// Appearances collection and forwards property changes, and settings and collections
        /// receive this manager. Only then are sub-objects hooked up, MDI merging redone and
        /// toolbars placed in dock areas.
        /// </summary>
        private void HookupDeserializedObjects()
        {
            if (null != this.appearanceHolder)
            {
                this.appearanceHolder.Collection = this.Appearances;
                this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            if (null != this.dockAreaAppearanceHolder)
            {
                this.dockAreaAppearanceHolder.Collection = this.Appearances;
                this.dockAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            if (null != this.dockAreaVerticalAppearanceHolder)
            {
                this.dockAreaVerticalAppearanceHolder.Collection = this.Appearances;
                this.dockAreaVerticalAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            if (null != this.horizontalToolbarGrabHandleAppearanceHolder)
            {
                this.horizontalToolbarGrabHandleAppearanceHolder.Collection = this.Appearances;
                this.horizontalToolbarGrabHandleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            if (null != this.verticalToolbarGrabHandleAppearanceHolder)
            {
                this.verticalToolbarGrabHandleAppearanceHolder.Collection = this.Appearances;
                this.verticalToolbarGrabHandleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            if (null != this.menuSettings)
                this.menuSettings.Initialize(this);

            if (null != this.toolbarSettings)
                this.toolbarSettings.Initialize(this);

            // Merged popup menu tools get their shared props hooked up before their root is set.
            // The raw field is checked, so an absent merged-tools collection is skipped.
            if (null != this.mergedTools)
            {
                foreach (ToolBase tool in this.mergedTools)
                {
                    if (tool is PopupMenuTool)
                        ((PopupMenuTool)tool).HookupToolsSharedProps();

                    tool.SharedProps.InternalSetRootTool(tool);
                }
            }

            this.OptionSets.Initialize(this);

            // Initialize the Tools collection, the MergedTools collection and the toolbars.
            //
            this.Tools.Initialize(this);
            // The collections are initialized before HookupAllSubObjects below, which iterates
            // over them.
            this.MergedTools.Initialize(this);
            this.Toolbars.Initialize(this);

            if (null != this.ribbon)
                this.ribbon.Initialize(this);

            if (null != this.navigationToolbar)
                this.navigationToolbar.Initialize(this);

            if (null != this.miniToolbar)
                this.miniToolbar.Initialize(this);

            this.HookupAllSubObjects();

            // MDI merging is redone only when there is an active child manager and merging is in
            // effect.
            if (null != this.ActiveMdiChildManager && this.IsMdiMerged)
                this.MergeMdiChild(this.ActiveMdiChildManager);

            if (this.notificationBadgeSettings != null)
            {
                notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            // Toolbars are placed in dock areas last, after every sub-object has been hooked up.
            this.Toolbars.AddToolbarsToDockAreas();
        }

        /// <summary>
        /// Any exception raised while subscribing to user preference changes is swallowed, so setup
        /// carries on.
        /// </summary>
        private void Initialize()
        {
            // Also hook into the desktop settings.
            //
            try
            {
                this.InitUserPreferenceChanged();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Switches the container the manager docks within, and assigning the same control again
        /// does nothing. At design time the container's runtime type is recorded. The new container
        /// is then registered with DockingAreaManager, after which the change service and form
        /// events are hooked.
        /// </summary>
        private void InitializeDockWithinContainer(Control newDockWithinContainer)
        {
            if (this.dockWithinContainer == newDockWithinContainer)
                return;

            this.dockWithinContainer = newDockWithinContainer;

            if (this.IsDesignMode)
            {
                // We need to know what type of container it is. Form or UserControl.
                // 
                this.dockWithinContainerBaseType = null == newDockWithinContainer ? null : newDockWithinContainer.GetType();
            }

            DockingAreaManager.RegisterDockingAreaParent(this.dockWithinContainer);

            this.HookComponentChangeService();
            this.HookFormEvents();


            if (this.IsDesignMode)
            {
                this.VerifyDesignerDesignModeState();
            }
        }

        /// <summary>
        /// Adds toolbars to the dock areas for each DockedPosition value from 0 through 4, then
        /// reparents contained controls of floating task pane toolbars. All of this runs inside one
        /// graphics-caching bracket that the finally block always closes.
        /// </summary>
        private void InitializeDockAreaToolbars()
        {
            try
            {
                // Initialize the graphics caching.
                //
                DrawUtility.BeginGraphicsCaching();

                // The initialized flag is set before any toolbars are added, so code reached
                // during the adds already sees it as true.
                this.dockAreaToolbarsInitialized = true;

                // add toolbars to their respective dock areas
                //
				for ( int i = 0; i < 5; i++ )
					this.AddToolbarsToDockArea( (DockedPosition)i );				

                // Reparent the contained controls of floating task pane toolbars.
                foreach (FloatingToolbarWindowBase floatingWindow in this.FloatingWindows)
                {
                    // Only floating windows holding a task pane toolbar have their dock area's
                    // contained controls reparented.
                    UltraTaskPaneToolbar toolbar = floatingWindow.Toolbar as UltraTaskPaneToolbar;

                    if (null != toolbar)
                        floatingWindow.DockArea.ReparentContainedControls(true);
                }
            }
            finally
            {
                // End the graphics caching.
                //
                DrawUtility.EndGraphicsCaching();
            }
        }
        #endregion // Private/Internal Methods
    }
}
