/*
 * Resolves appearances for the toolbars manager, its dock areas and menu check marks, keeps the
 * host form's window region in step with its display state, and tracks where a dragged tool would
 * land while toolbars are being customized. Appearance resolution layers an app-styling role and
 * the component's own settings in the order given by StyleUtils, then fills any colors still unset
 * with defaults. Drag tracking hit-tests the customize dialog, a mini toolbar, the docked areas,
 * floating windows and popup controls in that order, then records the result in ToolDragPointInfo
 * through one six-argument overload that also repaints the affected insertion marks. Smaller
 * helpers check that no other manager docks in the same container, resync the last active task
 * pane, restore redraw and hide ribbon key tips; they share fields such as regionSet,
 * setRedrawPending and LastActiveTaskPane with the rest of the class.
 */
#region Using directives
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinToolbars.Design;
#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
    public partial class UltraToolbarsManager
    {
        #region Protected/Public Methods

        #region ResolveAppearance

        /// <summary>
        /// Resolves the appearance of the component.
        /// </summary>
        /// <param name="appearance"><see cref="AppearanceData"/></param>
        /// <param name="requestedProps"><see cref="AppearancePropFlags"/></param>
        public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Passes a null role, so both styling steps in the overload are skipped and only the
            // component's Appearance and the default colors can supply values.
            this.ResolveAppearance(null, ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Layers sources in a fixed order: the role before the control settings, the control's own
        /// Appearance, the role after the control settings, and finally default back and fore
        /// colors. Whether each role step runs depends on the resolution order, and a role step is
        /// always skipped when the role is null.
        /// </summary>
        internal void ResolveAppearance(UIRole role, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The resolution order is read on every call, so a change in app-styling settings
            // takes effect the next time an appearance is resolved.
            ResolutionOrderInfo resOrder = StyleUtils.GetResolutionOrder(this);

            if (role != null && resOrder.UseStyleBefore)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            // The HasAppearance check means the Appearance property is only read when the
            // component has one to contribute.
            if (resOrder.UseControlInfo && this.HasAppearance)
                this.Appearance.MergeData(ref appearance, ref requestedProps);

            if (role != null && resOrder.UseStyleAfter)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            // fall back to the default colors for anything still unresolved
            if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
                !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                // Example: the caller requests BackColor and ForeColor, and the styled role set
                // only ForeColor. BackColor then gets DefaultBackColor here and its bit is
                // cleared, while the ForeColor block below finds that property already set and
                // changes nothing.
                appearance.BackColor = this.DefaultBackColor;
                // Clearing the bit tells the caller this property is resolved, so later resolution
                // steps that check requestedProps will not overwrite the default.
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            // Same fallback as for BackColor, done independently, so either color can be defaulted
            // without the other.
            if ((requestedProps & AppearancePropFlags.ForeColor) != 0 &&
                !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
            {
                appearance.ForeColor = this.DefaultForeColor;
                requestedProps &= ~AppearancePropFlags.ForeColor;
            }
        }

        #endregion //ResolveAppearance    
    
        #region ResolveDockAreaAppearance

        /// <summary>
        /// Resolves docked area appearance settings based on AppStyling
        /// </summary>        
        /// <param name="dockedPosition">Docked position</param>
        /// <param name="appearance"><see cref="AppearanceData"/></param>
        /// <param name="requestedProps"><see cref="AppearancePropFlags"/></param>
        public void ResolveDockAreaAppearance(DockedPosition dockedPosition, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // A floating dock area takes its own path: the floating role, the manager-level
            // toolbar appearance settings instead of a component Appearance, and then toolbar
            // defaults. The return keeps it out of the docked-position switch below.
            if (dockedPosition == DockedPosition.Floating)
            {
                // Unlike the plain overload, the role here is looked up directly and is not
                // null-checked before use.
                ResolutionOrderInfo resOrder = StyleUtils.GetResolutionOrder(this);
                UIRole role = StyleUtils.GetRole(this, StyleUtils.Role.ToolbarDockAreaFloating);

                if (resOrder.UseStyleBefore)
                    role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

                // In this path the control-level step is the manager's toolbar appearance settings
                // rather than the manager's Appearance property.
                if (resOrder.UseControlInfo)
                    this.ResolveToolbarAppearanceManagerSettings(ref appearance, ref requestedProps);

                if (resOrder.UseStyleAfter)
                    role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

                // Defaults run last whatever the resolution order is, so any property still
                // requested after the role and manager steps gets a value.
                this.ResolveToolbarAppearanceDefaults( null, ref appearance, ref requestedProps );
                return;
            }

            // Use our helper method to reduce code duplication.
            //
            StyleUtils.Role adaRole = StyleUtils.Role.ToolbarDockAreaTop;

            switch (dockedPosition)
            {
                case DockedPosition.Left:
                    adaRole = StyleUtils.Role.ToolbarDockAreaLeft;
                    break;
                case DockedPosition.Right:
                    adaRole = StyleUtils.Role.ToolbarDockAreaRight;
                    break;
                case DockedPosition.Bottom:
                    adaRole = StyleUtils.Role.ToolbarDockAreaBottom;
                    break;
            }

            // Docked positions all go through one helper that receives both the chosen role and
            // the position, instead of repeating the before/control/after sequence for each side.
            this.ResolveDockAreaAppearanceHelper(StyleUtils.GetRole(this, adaRole),
                dockedPosition, ref appearance, ref requestedProps);
        }
        #endregion //ResolveDockAreaAppearance

        #region ResolveMenuItemCheckMarkAppearance   

        /// <summary>
        /// Resolves the appearance of the check mark area of the menu items in the specified popup menu.
        /// </summary>
        /// <param name="popupMenuTool">The popup menu whose settings are used, or null.</param>
        /// <param name="appearance"><see cref="AppearanceData"/></param>
        /// <param name="requestedProps"><see cref="AppearancePropFlags"/></param>
        /// <param name="drawAsActive">True if the menu item is drawn as active.</param>
        public void ResolveMenuItemCheckMarkAppearance(PopupMenuTool popupMenuTool, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive)
        {
            // A null popup menu tool becomes null settings, and the overload that takes
            // SettingsBase does the actual resolution.
            SettingsBase settings = null;

            if (popupMenuTool != null)
                settings = popupMenuTool.Settings;

            this.ResolveMenuItemCheckMarkAppearance(settings, ref appearance, ref requestedProps, drawAsActive);
        }

        #endregion //ResolveMenuItemCheckMarkAppearance

        #endregion Protected/Public Methods

        #region Private/Internal Methods

        #region UpdateFormRegionImpl

        /// <summary>
        /// Sets or clears the Region of the form that the manager docks within, so the visible
        /// shape of the form follows its display style, window state and border style.
        /// </summary>
        private void UpdateFormRegionImpl()
        {
            // Only a Form container has a region to manage; for any other container the method
            // does nothing.
            Form activeMdiForm = this.dockWithinContainer as Form;

            if (activeMdiForm == null)
                return;

            // True for the tabbed MDI display style, for a minimized form, for a maximized form
            // that is not top level, or when the manager has a glass area.
            bool needsRegion =
                this.currentFormDisplayStyle == FormDisplayStyle.TabbedMdi ||
                (activeMdiForm.WindowState == FormWindowState.Minimized ||
                (activeMdiForm.WindowState == FormWindowState.Maximized && !activeMdiForm.TopLevel) ||
                this.HasGlassArea);

            bool hasRoundedBorder = this.CurrentToolbarFormBorderStyle == ToolbarFormBorderStyle.RoundSized;

            // In the cases above without a RoundSized border, any region this method set earlier
            // is removed. Example: the form is minimized while regionSet is true, so its Region
            // becomes null and regionSet becomes false, and the next call in the same state skips
            // the assignment.
            if (needsRegion && hasRoundedBorder == false)
            {
                // reset that value so that we can check it the next time the region is updated.
                if (this.regionSet)
                {
                    this.regionSet = false;

                    // remove the region reference
                    activeMdiForm.Region = null;
                }

                return;
            }

            // The region is built in form coordinates from the form's outer size, so its origin is
            // always (0, 0).
            Size size = activeMdiForm.Size;

            // This branch builds rounded corners; it needs a form that is not a tabbed MDI child,
            // a resolved style other than Office2013, and a border style other than RoundSized.
            // Otherwise the else branch uses plain rectangles.
            if ( this.IsTabbedMdiChild == false && 
                 this.StyleResolved != ToolbarStyle.Office2013 && 
                 hasRoundedBorder == false )
            {
                Rectangle regionBounds = new Rectangle(0, 0, size.Width, size.Height);
                Region region = null;

                // maximized mdi children usually do not to be chamfered more
                // than a regular form since they lose their borders after
                // first being shown at run-time
                if (activeMdiForm.WindowState == FormWindowState.Maximized)
                {
                    // Example: an 800 x 600 maximized form with a border width of 4 is inflated by
                    // -4 on each side, giving a region of (4, 4, 792, 592).
                    int borderWidth = this.RoundedFormBorderWidth;

                    regionBounds.Inflate(-borderWidth, -borderWidth);
                    region = new Region(regionBounds);
                }
                else
                {
                    // With MDI tabs at the bottom only the top two corners are rounded; every
                    // other display style rounds all four corners.
                    if (this.CurrentFormDisplayStyle == FormDisplayStyle.MdiTabsBottom)
                        region = CreateRoundedRegion(regionBounds, Corners.TopLeft | Corners.TopRight, false);
                    else
                        region = CreateRoundedRegion(regionBounds, Corners.TopLeft | Corners.TopRight | Corners.BottomLeft | Corners.BottomRight, false);
                }

                // If assigning the region throws a SecurityException it is swallowed, the form
                // keeps its previous region, and regionSet is left as it was because the throw
                // comes before the flag is set.
                try
                {
                    activeMdiForm.Region = region;
                    this.regionSet = true;
                }
                catch (System.Security.SecurityException)
                {
                }
            }
            else
            {
                // In this branch the region is a full-size rectangle, inset by the rounded border
                // width only when the form is maximized.
                Rectangle regionBounds = new Rectangle(Point.Empty, size);
                Region region = null;

                // maximized mdi children usually do not to be chamfered more
                // than a regular form since they lose their borders after
                // first being shown at run-time
                if (activeMdiForm.WindowState == FormWindowState.Maximized)
                {
                    int borderWidth = this.RoundedFormBorderWidth;

                    regionBounds.Inflate(-borderWidth, -borderWidth);
                    region = new Region(regionBounds);
                }
                else
                {
                    region = new Region(regionBounds);
                }

                try
                {
                    activeMdiForm.Region = region;
                    this.regionSet = true;
                }
                catch (System.Security.SecurityException)
                {
                }
            }
        }

        #endregion //UpdateFormRegionImpl

        #region UpdateMdiParentInvalidationFlags

        /// <summary>
        /// Adds paint events to the pending MDI parent invalidation flags with a bitwise OR, so
        /// repeated calls accumulate and this method never clears a flag.
        /// </summary>
        private void UpdateMdiParentInvalidationFlags(WmPaintEvents paintEvent)
        {
            this.mdiParentInvalidateFlags |= paintEvent;
        }
        #endregion //UpdateMdiParentInvalidationFlags

        #region UpdateToolDragPointInfo

        /// <summary>
        /// Works out what the screen point lies over while a tool is dragged during customization,
        /// and ends with exactly one call to the six-argument overload that stores the result. Each
        /// search below runs only while no target control element has been found yet.
        /// </summary>
        private void UpdateToolDragPointInfo(Point point)
        {
            // The window handle under the point is compared below with the handles of popups,
            // floating windows and the customize dialog to decide which surface the cursor is on.
            IntPtr hWnd = WindowFromPoint(point);

            // Collects reasons to reject a drop while the search goes on; later checks can set it,
            // and a few can clear it again.
            bool isNoDropZone = false;
            
            // we want to see if we are over any customizer right away to make sure
            // we don't try to drag onto the underlying toolbar
            if ( this.Customizing && 
                this.customizeDialog != null && 
                this.customizeDialog.IsPointOverCustomizer( point ) &&
                this.customizeDialog.IsCustomizeDialogHandle( hWnd ) )
            {
                // Every early exit that rejects the point passes null tools and isOverNoDropZone
                // true, which clears the previous target and repaints its insertion mark.
                this.UpdateToolDragPointInfo(point, null, null, false, false, true);
                return;
            }

            ControlUIElementBase controlUI = null;
            Point pointRelToControlUI = Point.Empty;

            // if the tool manager is MS Office style minitoolbar manager, we only allow dragging onto it's current mini toolbar
            if ( miniToolbarDesigner != null )
            {    
                Control control = Control.FromHandle( hWnd );
                UltraToolbarsDockArea dockArea = control as UltraToolbarsDockArea;
                MiniToolbarWindow miniToolbarWindow = null;
                
                // find MiniToolbarWindow related to the mouse position
                if ( control != null )
                {
                    // Climbs the parent chain from the control under the point until a
                    // MiniToolbarWindow is found or the top is reached. The dock area itself is
                    // still taken from the control that owns the handle.
                    miniToolbarWindow = control as MiniToolbarWindow;
                    while ( miniToolbarWindow == null && control.Parent != null )
                    {
                        control = control.Parent;
                        miniToolbarWindow = control as MiniToolbarWindow;
                    }
                } 

                // we should not drag outside mini toolbar, early exit if we are
                if ( miniToolbarWindow == null || dockArea == null )
                {
                    this.UpdateToolDragPointInfo(point, null, null, false, false, true);
                    return;
                }

                // second check, calculate dockarea position, it has to be a part of mini toolbar window
                Rectangle miniToolbarRect = dockArea.RectangleToScreen( dockArea.ClientRectangle );
                if ( miniToolbarWindow == null || !miniToolbarRect.Contains( point ) )
                {
                    this.UpdateToolDragPointInfo(point, null, null, false, false, true);
                    return;
                }
                
                controlUI = dockArea.ControlElement;
                pointRelToControlUI = dockArea.PointToClient( point );
                // On a mini toolbar a drop is refused when the dragged tool is not visible on
                // toolbars.
                isNoDropZone = !this.toolBeingDragged.IsVisibleOnToolbars;
            }
            
            if ( controlUI == null )
            {
                // Checks the four docked areas in array order, skipping any that is null or has no
                // handle yet. The first area whose element rectangle contains the point is taken.
                for (int i = 0; i < 4; i++)
                {
                    // see if point we are over any image layout
                    if (this.dockAreas[i] != null && this.dockAreas[i].IsHandleCreated)
                    {
                        Rectangle rect = this.dockAreas[i].RectangleToScreen(this.dockAreas[i].ControlElement.Rect);

                        if (rect.Contains(point))
                        {
                            // If the handle under the point belongs to a popup, or to a backstage
                            // view's dock area, the loop stops with no target, so menus lying over
                            // a dock area are left to the popup search further down.
                            bool isMouseOverPopupControl = false;
                            // verify that the hwnd is not a popup control (don't want to dock on menus, etc.)
                            foreach (PopupControlBase popupControl in this.PopupControls)
                            {
                                BackStageViewControl backStageControl = popupControl as BackStageViewControl;

                                if( backStageControl != null && backStageControl.DockArea.Handle == hWnd )
                                {
                                    isMouseOverPopupControl = true;
                                    break;
                                }

                                if (popupControl != null && popupControl.Handle == hWnd)
                                {
                                    isMouseOverPopupControl = true;
                                    break;
                                }
                            }

                            if (isMouseOverPopupControl)
                                break;

                            // Over a docked area a drop is refused only when the tool is visible
                            // neither on toolbars nor on ribbon groups; the element checks below
                            // can override this.
                            if (!this.toolBeingDragged.IsVisibleOnToolbars)
                                if (!this.toolBeingDragged.IsVisibleOnRibbonGroup)
                                    isNoDropZone = true;

                            Point clientPoint = this.dockAreas[i].PointToClient(point);
                            UIElement element = this.dockAreas[i].ControlElement.ElementFromPoint( clientPoint );

                            if (element != null)
                            {
                                // Make sure the customizer can affect the ribbon, which it can't if it is hidden.
                                ApplicationMenuButtonUIElementBase appMenuButtonElement =
                                    element.GetAncestor(typeof(ApplicationMenuButtonUIElementBase)) as ApplicationMenuButtonUIElementBase;
                                
                                // Over the application menu button the value is replaced: always
                                // no-drop when the customizer cannot affect the ribbon, otherwise
                                // no-drop only if the tool is visible neither on menus nor on
                                // toolbars.
                                if (appMenuButtonElement != null)
                                {
                                    // When the customizer cannot affect the ribbon, the
                                    // application menu button is always treated as a no-drop zone.
                                    if (this.CanCustomizerAffectRibbon == false)
                                    {
                                        isNoDropZone = true;
                                    }
                                    else
                                    {
                                        isNoDropZone = this.toolBeingDragged.IsVisibleOnMenus == false &&
                                                        this.toolBeingDragged.IsVisibleOnToolbars == false;
                                    }
                                }
                                else
                                {
                                    // Get popup item element
                                    PopupToolUIElement popupItemUIElement =
                                        element.GetAncestor(typeof(PopupToolUIElement)) as PopupToolUIElement;

                                    // Over a popup item the value depends only on menu visibility,
                                    // so it can turn an earlier no-drop back into a drop.
                                    if (popupItemUIElement != null)
                                    {
                                        // If visibility settings indicate no drop, set no drop to true
                                        isNoDropZone = this.toolBeingDragged.IsVisibleOnMenus == false;
                                    }
                                    else
                                    {
                                        // If we found a navigation toolbar ancestor, make sure it permits the change.
                                        NavigationToolbarUIElement navigationToolbarElement =
                                            element.GetAncestor(typeof(NavigationToolbarUIElement)) as NavigationToolbarUIElement;

                                        // A navigation toolbar can only add a refusal, for tools
                                        // that are not visible on toolbars; it never clears one.
                                        if (navigationToolbarElement != null)
                                        {
                                            if (this.toolBeingDragged.IsVisibleOnToolbars == false)
                                            {
                                                isNoDropZone = true;
                                            }
                                        }
                                    }
                                }
                            }

                            // The first docked area that contains the point becomes the target,
                            // and the rest are not checked.
                            controlUI = this.dockAreas[i].ControlElement;
                            pointRelToControlUI = clientPoint;
                            break;
                        }
                    }
                }
            }

            // While the point is a valid drop and the ribbon can be customized, hovering has side
            // effects in the designer: the ribbon tab under the point becomes selected, and the
            // closed application menu drops down.
            if (!isNoDropZone && controlUI != null)
            {
                UIElement element = controlUI.ElementFromPoint(pointRelToControlUI);

                if (element != null && this.CanCustomizerAffectRibbon)
                {
                    // If we're over a ribbon tab, select it in the designer
                    //
                    RibbonTabItemUIElement tabUIElem = element.GetAncestor(typeof(RibbonTabItemUIElement)) as RibbonTabItemUIElement;

                    // The designer's add-tab is never selected this way.
                    if (tabUIElem != null && tabUIElem.TabItem != this.Ribbon.DesignerAddTab)
                        this.Ribbon.SelectTabViaDesigner(tabUIElem.TabItem);


                    // If we're over the application menu, open it.
                    ApplicationMenuButtonUIElementBase appMenuButton = element.GetAncestor(typeof(ApplicationMenuButtonUIElementBase)) as ApplicationMenuButtonUIElementBase;

                    if (appMenuButton != null &&
                        !this.Ribbon.ApplicationMenu.IsOpen &&
                        this.CanCustomizerAffectRibbon)
                    {
                        // Open toolbar submenus are closed before the application menu drops down
                        // at the button's rectangle.
                        this.CloseAllOpenToolbarSubmenus();
                        this.Ribbon.ApplicationMenu.MenuAgent.DropDown(appMenuButton.Rect);
                    }
                }
            }

            // We may also be inside a floating toolbar.
            //
            if (controlUI == null && this.floatingWindows != null)
            {
                // A floating toolbar matches when the handle under the point is either its window
                // or its dock area and the dock area's screen rectangle contains the point.
                foreach (FloatingToolbarWindowBase floatingWindow in this.floatingWindows)
                {
                    if (floatingWindow.Handle == hWnd || floatingWindow.DockArea.Handle == hWnd)
                    {
                        Rectangle rect = floatingWindow.DockArea.RectangleToScreen(floatingWindow.DockArea.ControlElement.Rect);

                        if (rect.Contains(point))
                        {
                            controlUI = floatingWindow.DockArea.ControlElement;
                            pointRelToControlUI = floatingWindow.DockArea.PointToClient(point);
                            break;
                        }
                    }
                }
            }

            // The last search is the popup controls. For each popup the code works out which
            // window handle stands for it, then, on a match, checks visibility and picks the
            // element to hit-test.
            if (controlUI == null)
            {
                // Also check the popup controls.
                foreach (PopupControlBase popupControl in this.PopupControls)
                {
                    IntPtr popupHwnd = IntPtr.Zero;

                    if (popupControl != null)
                    {
                        // check for the new menu
                        if (popupControl is ApplicationMenuControl)
                        {
                            popupHwnd = popupControl.Handle;

                            // When the application menu's own window is under the point, the code
                            // falls through to the general match below, which uses the menu's own
                            // control element. Otherwise only its first child dock area can match.
                            if (popupHwnd != hWnd)
                            {
                                popupHwnd = (popupControl.Controls[0] as UltraToolbarsDockArea).Handle;

                                if (popupHwnd != hWnd)
                                    continue;

                                // A matched application menu dock area acts as a toolbar, so the
                                // tool must be visible on toolbars; a refusal stops the loop with
                                // no target.
                                if (this.toolBeingDragged.IsVisibleOnToolbars == false)
                                {
                                    isNoDropZone = true;
                                    break;
                                }

                                controlUI = (popupControl.Controls[0] as UltraToolbarsDockArea).ControlElement;
                                pointRelToControlUI = (popupControl.Controls[0] as UltraToolbarsDockArea).PointToClient(point);
                                break;
                            }
                        }
                        else if (popupControl is BackStageViewControl)
                        {
                            BackStageViewControl bsControl = popupControl as BackStageViewControl;

                            // For a backstage view only its dock area's handle counts as a match.
                            popupHwnd = bsControl.DockArea.Handle;
                        }
                        else if (popupControl.Controls.Count > 0 && popupControl.Controls[0].GetType() == typeof(UltraToolbarsDockArea))
                        {
                            popupHwnd = (popupControl.Controls[0] as UltraToolbarsDockArea).Handle;
                        }
                        else
                        {
                            popupHwnd = popupControl.Handle;
                        }
                    }

                    if (popupHwnd == hWnd)
                    {
                        // Every matched popup first needs the tool to be visible on menus.
                        if (this.toolBeingDragged.IsVisibleOnMenus == false)
                        {
                            isNoDropZone = true;
                            break;
                        }

                        // A popup hosting a dock area as its first child is treated like a
                        // toolbar, so toolbar visibility is checked as well.
                        if (!(popupControl is ApplicationMenuControl) &&
                            popupControl.Controls.Count > 0 &&
                            popupControl.Controls[0].GetType() == typeof(UltraToolbarsDockArea))
                        {
                            if (this.toolBeingDragged.IsVisibleOnToolbars == false)
                            {
                                isNoDropZone = true;
                                break;
                            }

                            controlUI = (popupControl.Controls[0] as UltraToolbarsDockArea).ControlElement;
                            pointRelToControlUI = (popupControl.Controls[0] as UltraToolbarsDockArea).PointToClient(point);
                            break;
                        }
                        else if (popupControl is BackStageViewControl)
                        {
                            BackStageViewControl bsControl = popupControl as BackStageViewControl;

                            UltraToolbarsDockArea dockArea = bsControl.DockArea;
                            controlUI = dockArea.ControlElement;
                            pointRelToControlUI = dockArea.PointToClient(point);
                            break;
                        }
                        else
                        {
                            controlUI = popupControl.ControlElement;
                            pointRelToControlUI = popupControl.PointToClient(point);
                            break;
                        }
                    }
                }
            }

            // Nothing under the point could take a tool, so the drag state is cleared.
            if (controlUI == null)
            {
                this.UpdateToolDragPointInfo(point, null, null, false, false, true);
                return;
            }

            UIElement elementUnderPoint = controlUI.ElementFromPoint(pointRelToControlUI);

            // skip over image layout elements
            if (elementUnderPoint == null ||
                elementUnderPoint is QuickCustomizeToolUIElement ||
                //  Exclude elements within the quick customize element (context menu area).
                //
                elementUnderPoint.GetAncestor(typeof(QuickCustomizeToolUIElement)) != null)
            {
                this.UpdateToolDragPointInfo(point, null, null, false, false, true);
                return;
            }

            ToolBase toolUnderPoint = null;

            // We allow non-tool elements to go through the UI i.e. Application Menu button,
            // so we need to skip checking the underlying item when it's not a MenuItemBase or ToolBase. 
            IProvideToolCustomizeInfo customizeInfo = null;

            // The element's context can be a ToolBase subclass, or a MenuItemBase subclass that
            // supplies its Tool. IsSubclassOf is false for the exact base types themselves.
            if (elementUnderPoint.GetContext().GetType().IsSubclassOf(typeof(ToolBase)))
                toolUnderPoint = elementUnderPoint.GetContext() as ToolBase;

            if (elementUnderPoint.GetContext().GetType().IsSubclassOf(typeof(MenuItemBase)))
                toolUnderPoint = (elementUnderPoint.GetContext() as MenuItemBase).Tool;

            // If the element's own context is neither, the ancestor contexts are searched, first
            // for a ToolBase and then for a MenuItemBase.
            if (toolUnderPoint == null)
            {
                object toolUnderPointContext = elementUnderPoint.GetContext(typeof(ToolBase), true);
                
                if (toolUnderPointContext != null)
                    toolUnderPoint = toolUnderPointContext as ToolBase;
                else
                {
                    MenuItemBase menuItem = elementUnderPoint.GetContext(typeof(MenuItemBase), true) as MenuItemBase;

                    if (menuItem != null)
                        toolUnderPoint = menuItem.Tool;
                }
            }

            // A task pane label tool is replaced by the pane's navigation menu tool when
            // navigation via menu and customizing are both allowed; if that tool has no UI element
            // the drag state is cleared.
            if( toolUnderPoint is TaskPaneToolbarLabelTool )
            {
                UltraTaskPaneToolbar caption = ((TaskPaneToolbarLabelTool) toolUnderPoint).OwningTaskPaneToolbar;

                if (null != caption && caption.AllowNavigationViaMenuResolved && caption.SettingsResolved.AllowCustomizeResolved)
                {
                    toolUnderPoint = caption.NavigationMenuTool;										
                    elementUnderPoint = toolUnderPoint.UIElement;
                    if (elementUnderPoint == null)
                    {
                        this.UpdateToolDragPointInfo(point, null, null, false, false, true);
                        return;
                    }
                }
            }
            // PopupMenuTool and RibbonGroup do not inherit from ToolBase
            else if (toolUnderPoint == null)
                customizeInfo = elementUnderPoint as IProvideToolCustomizeInfo;

            // we don't insert anything before or after a special tool
            if (toolUnderPoint != null && toolUnderPoint.IsSpecialTool && (!(toolUnderPoint is TaskPaneToolbarMenuTool)))
            {
                // The new tool placeholder provides its own customize info
                if (toolUnderPoint is Design.NewToolPlaceHolderTool)
                {
                    // The new-tool placeholder is handled as the customize info it supplies, so
                    // the drop goes to the placeholder's position rather than to a tool.
                    customizeInfo = ((Design.NewToolPlaceHolderTool)toolUnderPoint).VirtualTool;
                    toolUnderPoint = null;
                }
                else
                {
                    this.UpdateToolDragPointInfo(point, null, null, false, false, true);
                    return;
                }
            }

            // The point is rejected when neither a tool nor customize info was found.
            if (toolUnderPoint == null && customizeInfo == null)
            {
                this.UpdateToolDragPointInfo(point, null, null, false, false, true);
                return;
            }

            // don't drag onto itself
            if (toolUnderPoint == this.toolBeingDragged)
            {
                // Over the dragged tool itself the overload is told isOverToolBeingDragged is
                // true, so that case is stored apart from other no-drop points.
                this.UpdateToolDragPointInfo(point, null, null, false, true, true);
                return;
            }

            VirtualTool vToolUnderPoint = null;

            // VirtualTool wraps either a real tool or customize info, so every later check works
            // the same way for both kinds of target.
            if (toolUnderPoint != null)
                vToolUnderPoint = new VirtualTool(toolUnderPoint);
            else
                vToolUnderPoint = new VirtualTool(customizeInfo);

            // These rejections keep the tool under the point but set no insertion tool; the menu
            // and toolbar-customize rejections below pass null for both.
            if (vToolUnderPoint.OwnerIsRibbonGroup)
            {
                if (!this.toolBeingDragged.IsVisibleOnRibbonGroup || !this.CanCustomizerAffectRibbon)
                {
                    this.UpdateToolDragPointInfo(point, vToolUnderPoint, null, false, false, true);
                    return;
                }
            }

            // Vertical toolbars take only tools that are visible on vertical toolbars.
            if (vToolUnderPoint.OwnerIsToolbar &&
                vToolUnderPoint.OwningToolbar.IsVertical &&
                this.toolBeingDragged.IsVisibleOnVerticalToolbars == false)
            {
                this.UpdateToolDragPointInfo(point, vToolUnderPoint, null, false, false, true);
                return;
            }

            if (vToolUnderPoint.Owner is UltraToolbarBase)
            {
                // The dragged tool can also be limited to particular toolbars, checked here
                // against the owning toolbar.
                if (!this.toolBeingDragged.IsVisibleOnToolbar(vToolUnderPoint.Owner as UltraToolbarBase))
                {
                    this.UpdateToolDragPointInfo(point, vToolUnderPoint, null, false, false, true);
                    return;
                }
            }

            if (vToolUnderPoint.OwnerIsMenu && !this.toolBeingDragged.IsVisibleOnMenu(vToolUnderPoint.OwningMenu))
            {
                this.UpdateToolDragPointInfo(point, null, null, false, false, true);
                return;
            }

            // Toolbars whose resolved AllowCustomize is false refuse drops.
            if (vToolUnderPoint.OwnerIsToolbar &&
                vToolUnderPoint.OwningToolbar.AllowCustomizeResolved == false)
            {
                this.UpdateToolDragPointInfo(point, null, null, false, false, true);
                return;
            }

            // find the ancestor toolbar item
            while (elementUnderPoint != null &&
                elementUnderPoint.Parent is ToolbarUIElement == false &&
                elementUnderPoint.Parent is RibbonGroupUIElement == false &&
                elementUnderPoint.Parent is MenuItemAreaUIElement == false)
            {
                elementUnderPoint = elementUnderPoint.Parent;
            }

            if (elementUnderPoint == null)
            {
                this.UpdateToolDragPointInfo(point, null, null, false, false, true);
                return;
            }

            // The insertion mark normally belongs to the tool under the point, drawn at its near
            // side.
            VirtualTool vToolContainingInsertionPoint = vToolUnderPoint;
            bool drawInsertionPointAtFarEnd = false;
            Rectangle elementRect = elementUnderPoint.Rect;
            bool isNoDropRect = false;

            if (vToolUnderPoint.IsTool)
            {
                // The half of the item is chosen along the axis the mark is drawn across. Example:
                // an item with Left 100 and Width 40 has its midpoint at 120, so a point with X
                // 125 lies in the far half.
                if (vToolUnderPoint.DrawInsertionPointVertically)
                    drawInsertionPointAtFarEnd = pointRelToControlUI.X > elementRect.Left + (elementRect.Width / 2);
                else
                    drawInsertionPointAtFarEnd = pointRelToControlUI.Y > elementRect.Top + (elementRect.Height / 2);

                if (drawInsertionPointAtFarEnd)
                {
                    // In the far half the insertion moves to the near side of the next sibling's
                    // tool.
                    int index = elementUnderPoint.Parent.ChildElements.IndexOf(elementUnderPoint);
                    UIElementsCollection siblings = elementUnderPoint.Parent.ChildElements;
                    UIElement sibling = null;
                    ToolBase tool = null;

                    if (index + 1 < siblings.Count)
                    {
                        sibling = siblings[index + 1];
                        if (sibling.GetType() != typeof(QuickCustomizeToolUIElement))
                        {
                            if (sibling.GetContext().GetType().IsSubclassOf(typeof(ToolBase)))
                                tool = sibling.GetContext() as ToolBase;
                            else if (sibling.GetContext().GetType().IsSubclassOf(typeof(MenuItemBase)))
                                tool = (sibling.GetContext() as MenuItemBase).Tool;
                        }
                    }

                    // With no next tool, because the item is last or the next sibling is the quick
                    // customize element, isNoDropRect is set and the insertion stays on the item
                    // under the point. That value is what is passed below as the far-end flag.
                    if (tool != null)
                        vToolContainingInsertionPoint = new VirtualTool(tool);

                    else
                        isNoDropRect = true;
                }
            }

            // We should not be able to drop onto the tools of a task pane toolbar
            if (vToolUnderPoint != null &&
                vToolUnderPoint.OwnerIsToolbar &&
                vToolUnderPoint.OwningToolbar.OwningTaskPaneToolbar != null)
            {
                isNoDropZone = true;
            }

            this.UpdateToolDragPointInfo(point, vToolUnderPoint, vToolContainingInsertionPoint, isNoDropRect, false, isNoDropZone);
        }

        /// <summary>
        /// The single place where drag state is stored. It overwrites every ToolDragPointInfo
        /// field, then repaints only what changed.
        /// </summary>
        private void UpdateToolDragPointInfo(Point dragPoint, VirtualTool vtoolUnderPoint, VirtualTool vtoolContainingInsertionPoint, bool drawInsertionPointAtFarEnd, bool isOverToolBeingDragged, bool isOverNoDropZone)
        {
            // save off old info so we can see if we should invalidate
            VirtualTool vtoolContainer = this.ToolDragPointInfo.VToolContainingInsertionPoint;
            bool oldDrawInsertionPointAtFarEnd = this.ToolDragPointInfo.DrawInsertionPointAtFarEnd;

            // Every field is replaced on each call, so passing nulls clears the earlier target.
            this.ToolDragPointInfo.DragPoint = dragPoint;
            this.ToolDragPointInfo.VToolUnderDragPoint = vtoolUnderPoint;
            this.ToolDragPointInfo.VToolContainingInsertionPoint = vtoolContainingInsertionPoint;
            this.ToolDragPointInfo.DrawInsertionPointAtFarEnd = drawInsertionPointAtFarEnd;
            this.ToolDragPointInfo.IsOverToolBeingDragged = isOverToolBeingDragged;
            this.ToolDragPointInfo.IsOverNoDropZone = isOverNoDropZone;

            // we only need to invalidate if it changed or we are moving vertical
            if (this.ToolDragPointInfo.VToolContainingInsertionPoint != vtoolContainer)
            {
                // inval the old one
                if (vtoolContainer != null && vtoolContainer.UIElement != null)
                    vtoolContainer.UIElement.Parent.Invalidate();

                // inval the new one
                if (this.ToolDragPointInfo.VToolContainingInsertionPoint != null &&
                    this.ToolDragPointInfo.VToolContainingInsertionPoint.UIElement != null)
                    this.ToolDragPointInfo.VToolContainingInsertionPoint.UIElement.Parent.Invalidate();
            }
            else if (this.ToolDragPointInfo.DrawInsertionPointAtFarEnd != oldDrawInsertionPointAtFarEnd)
            {
                if (this.ToolDragPointInfo.VToolContainingInsertionPoint != null &&
                    this.ToolDragPointInfo.VToolContainingInsertionPoint.UIElement != null)
                    this.ToolDragPointInfo.VToolContainingInsertionPoint.UIElement.Parent.Invalidate();
            }
        }

        #endregion //UpdateToolDragPointInfo

        #region VerifyNotAlreadyManaged

        /// <summary>
        /// Throws NotSupportedException when any other IToolbarsManager already docks within the
        /// given control.
        /// </summary>
        private void VerifyNotAlreadyManaged(Control containerControl)
        {
            bool exists = false;

            if (this.container != null)
            {
                // Looks first in the component's own container.
                foreach (IComponent component in this.container.Components)
                {
                    IToolbarsManager toolbarManager = component as IToolbarsManager;

                    if (toolbarManager != null && toolbarManager != this && toolbarManager.DockWithinContainer == containerControl)
                    {
                        exists = true;
                        break;
                    }
                }
            }

            if (!exists)
            {
                // The designer host's container is searched only when the first search found
                // nothing; both searches skip this instance.
                IDesignerHost designer = this.DesignerHost;

                if (designer != null)
                {
                    for (int i = 0; i < designer.Container.Components.Count; i++)
                    {
                        IToolbarsManager toolbarsManager = designer.Container.Components[i] as IToolbarsManager;

                        if (toolbarsManager != null && toolbarsManager != this && toolbarsManager.DockWithinContainer == containerControl)
                        {
                            exists = true;
                            break;
                        }
                    }
                }
            }

            if (exists)
                throw new NotSupportedException(SR.GetString("LE_V2_Exception_110"));
        }
        #endregion //VerifyNotAlreadyManaged

        #region VerifyActiveTaskPaneToolbar

        /// <summary>
        /// Keeps LastActiveTaskPane current. It returns early if the remembered pane is still
        /// active; otherwise the first task pane toolbar whose content control got Enter and whose
        /// form is active takes its place.
        /// </summary>
        private void VerifyActiveTaskPaneToolbar()
        {
            if (IsTaskPaneToolbarActive(this.LastActiveTaskPane))
                return;

            // The toolbar may become active via ctrl + tab or some other means
            // so we'll sync the value when the embedded active control might change
            foreach (UltraToolbar tempToolbar in this.Toolbars)
            {
                UltraTaskPaneToolbar taskPane = tempToolbar as UltraTaskPaneToolbar;
                if (taskPane != null && 
                    taskPane.WasEnterInvokedForContentControl &&
                    IsToolbarFormActiveHelper(taskPane))
                {
                    this.LastActiveTaskPane = taskPane;
                    break;
                }
            }
        }
        #endregion //VerifyActiveTaskPaneToolbar

        #region VerifyDesignerDesignModeState
        /// <summary>
        /// Asks the designer to check its design-mode state. It does nothing without a designer
        /// host or when the designer for this component is not an IUltraToolbarsManagerDesigner.
        /// </summary>
        private void VerifyDesignerDesignModeState()
        {
            IDesignerHost designerHost = this.DesignerHost;
            IUltraToolbarsManagerDesigner designer = designerHost != null ? designerHost.GetDesigner(this) as IUltraToolbarsManagerDesigner : null;

            if (designer != null)
                designer.VerifyDesignModeState();
        }
        #endregion // VerifyDesignerDesignModeState

        #region VerifyRedrawOn

        /// <summary>
        /// Turns redraw back on when a redraw request is pending, and resumes the layout of the
        /// active MDI child's form when that form is maximized.
        /// </summary>
        private void VerifyRedrawOn()
        {
            // if someone set redraw off, then on this control
            if (this.setRedrawPending)
            {
                this.SetRedraw(true);

                // resume the layout of a maximized mdi child
                if (this.ActiveMdiChildManager != null)
                {
                    Form child = this.ActiveMdiChildManager.FindForm();

                    if (child != null && child.WindowState == FormWindowState.Maximized)
                        child.ResumeLayout(true);
                }
            }
        }
        #endregion // VerifyRedrawOn

        #region WindowFromPoint
        /// <summary>
        /// Any exception from the native call is caught and IntPtr.Zero is returned, so callers get
        /// a handle value instead of an exception.
        /// </summary>
        private static IntPtr WindowFromPoint(Point point)
        {
            try
            {
                return NativeWindowMethods.WindowFromPointApi(point);
            }
            catch
            {
                return IntPtr.Zero;
            }
        }
        #endregion //WindowFromPoint    
    
        #region HideRibbonKeyTips

        /// <summary>
        /// Hides ribbon key tips and returns true only when they were shown and the current popup
        /// is neither a popup menu nor an application menu. In every other case nothing is hidden
        /// and the result is false.
        /// </summary>
        private bool HideRibbonKeyTips()
        {
            if (this.AreKeyTipsShown)
            {
                PopupControlBase control = this.CurrentPopupControl;

                if (control == null || (control is PopupMenuControl == false && control is ApplicationMenuControl == false))
                {
                    this.Ribbon.KeyTipManager.HideKeyTips();
                    return true;
                }
            }

            return false;
        }

        #endregion //HideRibbonKeyTips        

        #endregion Private/Internal Methods
    }
}
