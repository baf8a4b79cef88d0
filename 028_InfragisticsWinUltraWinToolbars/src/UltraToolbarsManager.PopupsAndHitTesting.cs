/*
 * Builds and shows the right-click toolbar list menu, answers screen-point hit tests over dock
 * areas and open popups, and supplies internal helpers for docking, closing submenus, tooltips and
 * drawing. ShowToolbarListPopup turns its caller's hide flags and the ribbon state into
 * BeforeToolbarListDropdownEventArgs. It fires the event so a handler can change or cancel it,
 * then rebuilds the menu agent's items and drops the menu down beside the point. The hit-test
 * methods look for a dock area element under the point first, convert the point to that control's
 * client coordinates and walk the element tree; two of them fall back to popup controls, and any
 * exception makes them return null. AddToolbarToDockArea either routes a floating toolbar to a
 * floating window or records the row and column its dock area assigns.
 */
using System;

using System.ComponentModel;
using System.ComponentModel.Design;
using System.Configuration;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Collections.Generic;

using System.Windows.Forms.Design;

using Shared = Infragistics.Shared;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinForm;
using Infragistics.Win.Touch;


namespace Infragistics.Win.UltraWinToolbars
{
	#region UltraToolbarsManager

	/// <summary>
	/// A component that allows adding toolbars to a particular form.
	/// </summary>
	public partial class UltraToolbarsManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, IToolsCollectionOwner, IExtenderProvider, IMessageFilter, IImageListProvider, IPopupItemProvider, IToolbarsManager, ICodeDomSerializableEX, IValidatorClient, IPersistComponentSettings, IHandleUserPreferenceChanged, Infragistics.Win.Notifications.INotificationBadgeSettingsOwner
	{
		#region Private Methods

        #region ShowToolbarListPopup

        /// <summary>
        /// Closes an already open toolbar list first, so only one instance is ever shown, then
        /// returns early for the dock-within-container system menu and for an open 2010 application
        /// menu that suppresses its default context menu.
        /// </summary>
        private void ShowToolbarListPopup(Point screenPoint, ToolBase tool, Control dropDownOwner, bool hideToolbarItems, bool hideQatItems, bool hideQatAddRemove, bool hideRibbonItems)
        {
            // Close any open submenus from the context menu first.
            if (null != this.toolbarListMenuAgent && this.toolbarListMenuAgent.IsOpen)
                this.toolbarListMenuAgent.CloseDropDown(false);

            // Don't show the context menu for the system menu tool of the
            // dock within container form.
            //
            if (tool is SystemMenuTool && ((SystemMenuTool)tool).MenuSource == SystemMenuSource.DockWithinContainerForm)
                return;

            // cannot show toolbar list at this time
            if (this.Ribbon.HasApplicationMenu2010 && this.Ribbon.ApplicationMenu2010.IsOpen && !this.Ribbon.ApplicationMenu2010.ShowDefaultContextMenu)
                return;


            // Each Show flag starts as the inverse of the matching hide argument; the customize
            // and lock items also need their runtime customization option enabled. The add/remove
            // item needs a non-null, non-special tool that can go on the Quick Access Toolbar.
            BeforeToolbarListDropdownEventArgs e = new BeforeToolbarListDropdownEventArgs(screenPoint, tool);
            e.ShowCustomizeMenuItem = !hideToolbarItems &  this.IsCustomizeOptionEnabled( RuntimeCustomizationOptions.AllowCustomizeDialog );
            e.ShowLockToolbarsMenuItem = !hideToolbarItems & this.IsCustomizeOptionEnabled(RuntimeCustomizationOptions.AllowToolbarLocking);
            e.ShowToolbarMenuItems = !hideToolbarItems;
            e.ShowQuickAccessToolbarAddRemoveMenuItem = tool != null && !tool.IsSpecialTool && tool.CanAddToQuickAccessToolbar && !hideQatAddRemove;
			e.ShowMinimizeRibbonMenuItem = !hideRibbonItems;
			e.ShowQuickAccessToolbarPositionMenuItem = !hideQatItems;

            IRibbonCustomizationProvider customizationProvider = this.Ribbon.RibbonCustomizationProvider;
            // Requiring a non-null provider here guards the customizationProvider dereferences on
            // the next lines through short-circuit evaluation.
            bool isRibbonVisible = this.Ribbon.VisibleResolved && this.Ribbon.RibbonCustomizationProvider != null;
            e.ShowCustomizeRibbonMenuItem = isRibbonVisible && customizationProvider.AllowRibbonCustomizationResolved; 
            e.ShowCustomizeQuickAccessToolbarMenuItem = isRibbonVisible && customizationProvider.AllowQATCustomizationResolved && 
                this.Ribbon.QuickAccessToolbar.VisibleResolvedInternal;

            // Under Office 2007 enforcement the classic toolbar items are forced off and the
            // ribbon items forced on before handlers see the arguments.
            if (EnforceOffice2007Resolution)
            {
                e.ShowCustomizeMenuItem = e.ShowLockToolbarsMenuItem = e.ShowToolbarMenuItems = false;
                e.ShowMinimizeRibbonMenuItem = e.ShowQuickAccessToolbarPositionMenuItem = true;
                e.ShowQuickAccessToolbarAddRemoveMenuItem = tool != null && !tool.IsSpecialTool;
            }

            // Handlers may edit any Show flag or set Cancel; the menu below is built from the
            // arguments as they stand after this call.
            FireEvent(ToolbarEventIds.BeforeToolbarListDropdown, e);

            // On cancel, a popup ribbon group tool that has an underlying group asks that group to
            // remove its root popup group tool, so the popup copy is not left behind.
            if ( e.Cancel )
            {
                if ( tool is PopupRibbonGroupTool && tool.ToolbarsManager != null )
                {
                    PopupRibbonGroupTool popupTool = tool as PopupRibbonGroupTool;

                    if (popupTool.Group.UnderlyingGroup != null)
                        popupTool.Group.UnderlyingGroup.RemoveRootPopupGroupTool(true);
                }

                return;
            }


            // The enforcement is applied again after the event, so a handler cannot turn the
            // classic items back on or hide the ribbon items while it is in force.
            if (EnforceOffice2007Resolution)
            {
                e.ShowCustomizeMenuItem = e.ShowLockToolbarsMenuItem = e.ShowToolbarMenuItems = false;
                e.ShowMinimizeRibbonMenuItem = e.ShowQuickAccessToolbarPositionMenuItem = true;
                e.ShowQuickAccessToolbarAddRemoveMenuItem = tool != null && !tool.IsSpecialTool;
            }

            // Passed to each new item's constructor and then updated, so a separator is requested
            // only between groups. With the add/remove item and two listed toolbars, the first
            // toolbar item gets true and the second false.
            bool separatorNeeded = false;

			// The item list is cleared and rebuilt on every call, so nothing from an earlier
			// display carries over.
			this.ToolbarListMenuAgent.MenuItems.Clear();

			if (e.ShowQuickAccessToolbarAddRemoveMenuItem)
			{
				toolbarListMenuAgent.MenuItems.Add(new QuickAccessToolbarAddRemoveMenuItem(separatorNeeded, tool));
				separatorNeeded = true;
			}

                if (e.ShowToolbarMenuItems)
                {
                    int toolbarMenuItemsAdded = 0;
                    // A toolbar is listed only if it is not the main menu bar, opts into the
                    // toolbar list, may be hidden and is not hidden by MDI merging.
                    foreach (UltraToolbar bar in this.Toolbars)
                    {
                        if (!bar.IsMainMenuBar &&
                            bar.ShowInToolbarList &&
                            bar.SettingsResolved.AllowHidingResolved &&
                            bar.IsHiddenByMdiMerge == false)
                        {
                            ToolbarListMenuItem cbi = new ToolbarListMenuItem(bar, separatorNeeded);
                            separatorNeeded = false;
                            toolbarListMenuAgent.MenuItems.Add(cbi);
                            toolbarMenuItemsAdded++;
                        }
                    }
                    // A separator is requested after the toolbar group only if at least one
                    // toolbar item was actually added.
                    if (0 < toolbarMenuItemsAdded)
                        separatorNeeded = true;
                }

            // The provider permission is checked again here because a handler may have set the
            // Show flag to true.
            if (isRibbonVisible && e.ShowCustomizeQuickAccessToolbarMenuItem && customizationProvider.AllowQATCustomizationResolved)
            {
                toolbarListMenuAgent.MenuItems.Add(new CustomizeQATMenuItem(true, false));
                separatorNeeded = false;
            }

            if ( e.ShowQuickAccessToolbarPositionMenuItem )
            {
				toolbarListMenuAgent.MenuItems.Add(new QuickAccessToolbarPositionMenuItem(separatorNeeded));
                // When the minimize item follows, no separator is placed between it and the
                // position item; otherwise the next group starts with one.
                separatorNeeded = !e.ShowMinimizeRibbonMenuItem;    
            }

            if (isRibbonVisible && e.ShowCustomizeRibbonMenuItem && customizationProvider.AllowRibbonCustomizationResolved)
            {
                toolbarListMenuAgent.MenuItems.Add(new CustomizeRibbonMenuItem(true));
                separatorNeeded = false;
            }

			if ( e.ShowMinimizeRibbonMenuItem )
            {
				toolbarListMenuAgent.MenuItems.Add(new MinimizeRibbonMenuItem(separatorNeeded));
                separatorNeeded = true;    
            }

            if ( e.ShowLockToolbarsMenuItem )
            {
                toolbarListMenuAgent.MenuItems.Add(new LockToolbarsMenuItem( separatorNeeded ));
                separatorNeeded = false;
            }

            if (e.ShowCustomizeMenuItem)
            {
                toolbarListMenuAgent.MenuItems.Add(new CustomizeMenuItem(separatorNeeded));
            }

            // If the agent reports it cannot drop down, the rebuilt items are kept but nothing is
            // shown and the cleanup below is skipped.
            if (!toolbarListMenuAgent.OkToDropDown)
                return;

			// With no owner, or a docked (not floating) dock area as owner, the container becomes
			// the owner and every popup is closed.
			if ( null == dropDownOwner || ( dropDownOwner is UltraToolbarsDockArea && ((UltraToolbarsDockArea)dropDownOwner).DockedPosition != DockedPosition.Floating ) )
			{
				// use the dock within container as the drop down owner
				dropDownOwner = this.DockWithinContainer;

                this.PopupManager.CloseAllPopups( );
            }
            else
            {
                // close the popups above the one that owns the drop down and
                // cancel any pending submenus in the owning popup
                for (int i = this.PopupControls.Count - 1; i >= 0; i--)
                {
                    // Walking from the last popup backwards, each popup is closed until the one
                    // that is or contains the owner is reached. That one stays open with only its
                    // pending submenus cancelled.
                    PopupControlBase popup = this.PopupControls[i];

                    if (popup == dropDownOwner || popup.Contains(dropDownOwner))
                    {
                        popup.MenuAgent.CancelPendingSubmenuDropDowns();
                        break;
                    }

                    popup.MenuAgent.CloseDropDown(false);
                }
            }

            // Editing ends and mouse capture is released before the menu opens, so the menu takes
            // input from here on.
            this.ForceExitEditMode();
            this.toolOwnerWithCapture = null;

			// With right-aligned menus the menu opens to the left of a 1×1 exclusion rectangle at
			// the point. Otherwise it opens to the right of one shifted up and left by a pixel.
			if ( this.RightAlignedMenusResolved )
				toolbarListMenuAgent.DropDown(dropDownOwner, screenPoint, new Rectangle(screenPoint.X, screenPoint.Y, 1, 1), DropDownPosition.LeftOfExclusionRect, false, true, true, true);
			else
				toolbarListMenuAgent.DropDown(dropDownOwner, screenPoint, new Rectangle(screenPoint.X - 1, screenPoint.Y - 1, 1, 1), DropDownPosition.RightOfExclusionRect, false, true, false, true);

            // The active tool is cleared, and its button element, found directly or as a
            // descendant, loses its hot-tracked look so it does not stay highlighted behind the
            // menu.
            if (null != this.activeTool)
            {
                UIElement uiElement = this.activeTool.UIElement;
                this.InternalSetActiveTool(null, false, true);

                if (uiElement != null)
                {
                    ButtonToolUIElement buttonElement = uiElement as ButtonToolUIElement;

                    if (null == buttonElement)
                        buttonElement = uiElement.GetDescendant(typeof(ButtonToolUIElement)) as ButtonToolUIElement;

                    if (null != buttonElement)
                        buttonElement.ClearMouseOver();
                }
            }

            // notify the accessibility object of the focus change
            NotifyAccessibilityFocusChange();
        }

        #endregion ShowToolbarListPopup

		#endregion Private Methods

		#region Public Methods

		#region ToolFromPoint
		/// <summary>
		/// Returns the tool at the specified screen point, or null if there is none.
		/// </summary>
		/// <param name="point">The point in screen coordinates.</param>
		/// <returns>The tool at the point or null.</returns>
		public ToolBase ToolFromPoint(Point point)
		{
			// Dock areas are searched first; popups are searched only when no dock area element is
			// under the point.
			try
			{
				ControlUIElementBase element = this.DockAreaElementFromScreenPoint(point);
                
				if (element != null)
				{
					Control ctrl = element.Control;

					// A disposed or disposing dock area control yields null at once rather than
					// falling through to the popups.
					if (ctrl == null || ctrl.IsDisposed || ctrl.Disposing )
						return null;

					Point pt = ctrl.PointToClient(point);
					UIElement uiElement = element.ElementFromPoint(pt);

					// The tool is taken from the hit element's context, which may be found on an
					// ancestor because of the true argument.
					object toolContext = uiElement.GetContext( typeof( ToolBase ), true );

					return toolContext as ToolBase;
				}
				else
				{
					// Popups are visited in collection order and the first one whose hit element
					// has a menu item ancestor wins.
					foreach ( PopupControlBase popupControl in this.PopupControls )
					{
						ControlUIElementBase controlElement = popupControl.ControlElement;

						if (  controlElement != null )
						{
							Control ctrl = controlElement.Control;

							if (ctrl != null && !ctrl.IsDisposed && !ctrl.Disposing)
							{
								Point pt = ctrl.PointToClient(point);
								UIElement uiElement = controlElement.ElementFromPoint(pt);

								// Climbs parents until an element whose exact type is
								// PopupMenuItemUIElement is found; derived types do not match
								// because GetType is compared.
								while (uiElement != null &&
									uiElement.GetType() != typeof(PopupMenuItemUIElement))
								{
									uiElement = uiElement.Parent;
								}

								if (uiElement != null &&
									uiElement.GetType() == typeof(PopupMenuItemUIElement))
								{
									return ((PopupMenuItemUIElement)uiElement).MenuItem.Tool;
								}
							}
						}
					}
				}
			}
			catch 
			{
				// Any exception during hit testing is reported as no tool.
				return null;
			}

			return null;
		}
		#endregion ToolFromPoint

		#region ToolbarFromPoint
		/// <summary>
		/// Returns the toolbar at the specified screen point, or null if there is none.
		/// </summary>
		/// <param name="point">The point in screen coordinates.</param>
		/// <returns>The toolbar at the point or null.</returns>
		public UltraToolbar ToolbarFromPoint(Point point)
		{
			return this.ToolbarBaseFromPoint(point) as UltraToolbar;
		}
		#endregion ToolbarFromPoint

		#region ToolbarBaseFromPoint
		/// <summary>
		/// Returns the toolbar or task pane toolbar at the specified screen point, or null if there is none.
		/// </summary>
		/// <param name="point">The point in screen coordinates.</param>
		/// <returns>The toolbar at the point or null.</returns>
		public UltraToolbarBase ToolbarBaseFromPoint(Point point)
		{
			// Only dock areas are searched here; a point over a popup returns null.
			try
			{
				ControlUIElementBase element = this.DockAreaElementFromScreenPoint(point);

				if (element != null)
				{
					Control ctrl = element.Control;

					if (ctrl != null && !ctrl.IsDisposed && !ctrl.Disposing)
					{
						Point pt = ctrl.PointToClient(point);
						UIElement uiElement = element.ElementFromPoint(pt);
						UltraToolbarBase toolbar = null;

						// Climbs from the hit element to the nearest toolbar or task pane toolbar
						// element and takes its toolbar.
						while (uiElement != null)
						{
							if (uiElement is ToolbarUIElement)
								toolbar = ((ToolbarUIElement)uiElement).ToolbarInternal;
							else if (uiElement is TaskPaneToolbarUIElement)
								toolbar = ((TaskPaneToolbarUIElement)uiElement).Toolbar;

							if (toolbar != null)
								break;

							uiElement = uiElement.Parent;
						}

						// a toolbar hosted by a task pane toolbar is reported as its owner
						if (toolbar != null && toolbar.OwningTaskPaneToolbar != null)
							return toolbar.OwningTaskPaneToolbar;

						// Null when the point is in a dock area but not over any toolbar element.
						return toolbar;
					}
				}
			}
			catch
			{
				return null;
			}

			return null;
		}
		#endregion ToolbarBaseFromPoint

		#region UIElementFromPoint
		/// <summary>
		/// Returns the element in a dock area or an open popup at the specified screen point, or null if there is none.
		/// </summary>
		/// <param name="point">The point in screen coordinates.</param>
		/// <returns>The element at the point or null.</returns>
		public UIElement UIElementFromPoint(Point point)
		{
			try
			{
				// The dock area hit is returned as is, even if it is only the dock area
				// background. A disposed dock area control falls through to the popup search.
				ControlUIElementBase element = this.DockAreaElementFromScreenPoint(point);

				if (element != null)
				{
					Control ctrl = element.Control;

					if (ctrl != null && !ctrl.IsDisposed && !ctrl.Disposing)
					{
						Point pt = ctrl.PointToClient(point);
						return element.ElementFromPoint(pt);
					}
				}

				// Popups are checked from the last in the collection to the first.
				for (int i = this.PopupControls.Count - 1; i >= 0; i--)
				{
					PopupControlBase popupControl = this.PopupControls[i];

					if (popupControl == null)
						continue;

					ControlUIElementBase controlElement = popupControl.ControlElement;

					if (controlElement == null)
						continue;

					Control ctrl = controlElement.Control;

					// The popup's rectangle is mapped to screen coordinates and must contain the
					// point. Otherwise ElementFromPoint would be asked about a point outside the
					// popup.
					if (ctrl != null && !ctrl.IsDisposed && !ctrl.Disposing &&
						ctrl.RectangleToScreen(controlElement.Rect).Contains(point))
					{
						Point pt = ctrl.PointToClient(point);
						return controlElement.ElementFromPoint(pt);
					}
				}
			}
			catch
			{
				return null;
			}

			return null;
		}
		#endregion UIElementFromPoint
        
		#region UnregisterCustomToolType
		/// <summary>
		/// Unregisters a previously registered custom tool type.
		/// </summary>
		/// <param name="toolID">The id of the custom tool type.</param>
		/// <returns>True if the tool type was removed.</returns>
		public static bool UnRegisterCustomToolType( Guid toolID )
		{
			// An unknown id returns false without taking the lock.
			if ( !UltraToolbarsManager.ToolTypes.Contains( toolID ) )
				return false;

			// thread safe enumeration
			try
			{
				// The shared static collection is locked for the removal, and the inner finally
				// releases the lock even when Remove throws.
				System.Threading.Monitor.Enter( UltraToolbarsManager.ToolTypes );

				try
				{
					UltraToolbarsManager.ToolTypes.Remove( toolID );
				}
				finally
				{
					System.Threading.Monitor.Exit( UltraToolbarsManager.ToolTypes );
				}
			}
			catch ( Exception e )
			{
				// A failure is rethrown only when the executable path is null or empty; otherwise
				// it is reported as false.
				if ( ToolbarsManagerUtilities.IsNullOrEmpty( System.Windows.Forms.Application.ExecutablePath ) )
				{
					throw e;
				}
				else
					return false;
			}

			return true;
		}
		#endregion UnregisterCustomToolType

		#endregion Public Methods

		#region Internal Methods

		#region ActivateFormInternal
		internal void ActivateFormInternal()
		{
				// In design mode the form is never activated.
				if ( this.IsDesignMode )
					return;

			this.ActivateForm();
		}
		#endregion ActivateFormInternal

		#region ActivateNextControl
		/// <summary>
		/// SelectNextControl is given null as the starting control, so selection starts at the
		/// beginning of the tab order in the chosen direction; up selects backwards.
		/// </summary>
		internal bool ActivateNextControl( bool up )
		{
			bool activated = false;
            Control container = this.DockWithinContainer;
            Form form = container as Form;

			try
			{
                // If the container is a Form, try activating from the active MDIChild first
                if (form != null && form.IsMdiContainer && form.ActiveMdiChild != null)
                    activated = form.ActiveMdiChild.SelectNextControl(null, !up, true, true, true);
                else
                    activated = container.SelectNextControl(null, !up, true, true, true);
			}
			catch ( System.Security.SecurityException )
			{
			}

			// False when nothing was selected or a SecurityException was swallowed.
			return activated;
		}
		#endregion ActivateNextControl

		#region AddToolbarToDockArea

		/// <summary>
		/// Adds the toolbar without restoring its earlier row and column.
		/// </summary>
		internal void AddToolbarToDockArea(UltraToolbar toolbar)
		{
			this.AddToolbarToDockArea(toolbar, false);
		}

        internal void AddToolbarToDockArea(UltraToolbar toolbar, bool restoreOldPosition)
        {
            // In design view, when there is no dock within container, don't add toolbars to dock area.
            // Avoid clearing out serialized dock area data while the designer is loading.
            if (this.DesignMode && this.dockWithinContainer == null)
            {                
                // In design mode without a container nothing is added. While an after-load
                // notification is pending, or when no dock area exists, it returns at once.
                // Otherwise the dock areas are destroyed unless the designer host is still
                // loading.
                if (this.onManagerAddedAfterLoadCallPending)
                    return;

                if ((this.dockAreas[(int)DockedPosition.Top] == null) &&
                    (this.dockAreas[(int)DockedPosition.Left] == null) &&
                    (this.dockAreas[(int)DockedPosition.Right] == null) &&
                    (this.dockAreas[(int)DockedPosition.Bottom] == null))
                    return;

                IDesignerHost host = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
                if (host == null || host.Loading == false)
                {
                    DestroyDockingAreas();
                }
                return;
            }

            // A floating toolbar's docked settings are reset and it goes to a floating window,
            // never to a dock area.
            if (toolbar.DockedPosition == DockedPosition.Floating)
            {
                toolbar.ResetToolDockedSettings();
                
                // During a drag the existing drag window is reused. Its contained controls are
                // reparented, and a task pane toolbar's child elements are dirtied and laid out
                // again because its controls moved.
                if (this.IsToolbarBeingDragged(toolbar) && this.floatingWindowBeingDragged != null)
                {
                    this.floatingWindowBeingDragged.DockArea.ReparentContainedControls(toolbar, true);

                    // When docking/undocking a task pane the contained controls are
                    // reparented, so the child elements need to be dirtied.
                    if (toolbar is UltraTaskPaneToolbar)
                    {
                        this.floatingWindowBeingDragged.DockArea.DirtyChildElements();
                        this.floatingWindowBeingDragged.DockArea.PerformLayout();
                    }
                    this.floatingWindowBeingDragged.ShowNoActivate();
                    return;
                }

                // An existing floating window for the toolbar is left as is; a new one is created
                // and shown only when none exists.
                FloatingToolbarWindowBase floatingWindow = this.GetFloatingWindow(toolbar);

                if (null == floatingWindow)
                {
                    floatingWindow = CreateFloatingToolbarWindow(toolbar);

                    if (null != floatingWindow)
                    {
                        // Close and dispose handlers let the manager react when this window goes
                        // away; the window is then tracked in FloatingWindows.
                        floatingWindow.Closed += new EventHandler( this.OnFloatingWindowClosed );
						floatingWindow.Disposed += new EventHandler( this.OnFloatingWindowDisposed );
                        FloatingWindows.Add(floatingWindow);

						// The toolbar is placed at row 0, column 0 of the floating window's own
						// dock area.
						floatingWindow.DockArea.AddToolbar(toolbar, 0, 0);
                        
                        // The floating window being dragged must be initialized
                        // after the floating window is created.
                        //
                        if (this.IsToolbarBeingDragged(toolbar))
                            this.floatingWindowBeingDragged = floatingWindow;

                        // In case the toolbar is a task pane toolbar, we need to reparent with the new 
                        // floatingWindow's dockarea
                        if (toolbar is UltraTaskPaneToolbar)
                            ((UltraTaskPaneToolbar)toolbar).ReparentPagerControl(floatingWindow.DockArea, true);

                        floatingWindow.ShowNoActivate();
                    }
                }
                
                return;
            }


            // The DockedPosition value is used directly as the index into dockAreas.
            int dockArea = (int)toolbar.DockedPosition;

            // Nothing is docked until the dock area toolbars are initialized, the target area
            // exists and initialization has finished.
            if (this.dockAreaToolbarsInitialized == false ||
                this.dockAreas[dockArea] == null ||
                this.initializing == true)
                return;

            // The dock area decides the row and column, and they are copied back into the toolbar
            // so its stored position matches the layout.
            RowCol rc = this.dockAreas[dockArea].AddToolbar(toolbar, restoreOldPosition);

            toolbar.RemoveRelativeHiddenToolbarReferencesFromOtherToolbars(this.Toolbars);

            toolbar.InternalSetDockedRow(rc.Row);
            toolbar.InternalSetDockedColumn(rc.Col);

            // A task pane toolbar dropped from a drag has its contained controls reparented into
            // the dock area, and the area's child elements are dirtied.
            if (toolbar is UltraTaskPaneToolbar && this.IsToolbarBeingDragged(toolbar))
            {
                this.dockAreas[dockArea].ReparentContainedControls(toolbar, true);
                this.dockAreas[dockArea].DirtyChildElements();
            }
        }
        #endregion AddToolbarToDockArea

        #region BumpToolLayoutVersion

        /// <summary>
        /// Incrementing the counter marks cached tool layouts as out of date for code that compares
        /// against it.
        /// </summary>
        internal void BumpToolLayoutVersion()
        {
            this.toolLayoutVersion++;
        }
        #endregion BumpToolLayoutVersion

        #region BumpToolMetricsVersion
		/// <summary>
		/// A metrics change always implies a layout change, so both counters move together.
		/// </summary>
		internal void BumpToolMetricsVersion()
		{
            // Dirtying the metrics also dirties the layout
            //
			this.toolMetricsVersion++;
            this.BumpToolLayoutVersion();
		}
		#endregion BumpToolMetricsVersion

		#region CalculateDesignerButtonSize
		/// <summary>
		/// Measures the text with the resolved designer button appearance against the top dock
		/// area. The text size is then wrapped in a 3D button frame aligned by the appearance's
		/// image alignment.
		/// </summary>
		private Size CalculateDesignerButtonSize(string text)
		{
			AppearanceData appearance = new AppearanceData ();
			AppearancePropFlags flags = AppearancePropFlags.AllRenderAndCursor;

			UltraToolbarsManager.ResolveDesignerButtonAppearance( ref appearance, ref flags );

			System.Drawing.Size buttonSize = ImageAndTextUIElement
				.CalculateTextSize( text, System.Drawing.Text.HotkeyPrefix.None, false, this.GetValidDockArea( DockedPosition.Top ), ref appearance, null );

            // Take the string alignment into account.
			//
			ContentAlignment alignment = AppearanceData.ContentAlignmentFromHVAlign( appearance.ImageHAlign, appearance.ImageVAlign );

			return ImageAndTextUIElement
				.CalculateButtonImageAndTextSize( Size.Empty, buttonSize, 
				Size.Empty, Size.Empty, Size.Empty, 
				false, UIElementButtonStyle.Button3D, 
				UIElementButtonType.Default, 
				Border3DSide.All, 
				alignment );
		}
		#endregion CalculateDesignerButtonSize

        #region CanControlBeDockWithinContainer

        /// <summary>
        /// Rejects, in order: null, unless allowNullControl is set; non-controls; docking areas;
        /// managed container controls; controls that are neither container controls nor scrollable;
        /// forms already tied to a toolbars manager; and containers that already have one.
        /// </summary>
        internal static bool CanControlBeDockWithinContainer(object controlCandidate, bool allowNullControl)
        {
            if (null == controlCandidate)
                return allowNullControl;

            if (false == controlCandidate is Control)
                return false;

            if (controlCandidate is Infragistics.Win.UltraWinDock.IDockingArea)
                return false;

			if ( controlCandidate is ManagedContainerControlBase )
				return false;

			// We only want Containers to be Controls that are IContainerControl or ScrollableControl.
			// For example, a CheckBoxControl is an IContainerControl but I don't want to allow it.
			//
			if (
				false == controlCandidate is IContainerControl &&
				false == controlCandidate is ScrollableControl)
			{
				return false;
			}

			// This check is last because it is the most expensive check.
			if ( UltraFormManager.GetIToolbarsManagerFromForm( controlCandidate as Form ) != null )
				return false;

            if (UltraToolbarsManager.FromContainer(controlCandidate as Control) != null)
                return false;

            return true;
        }

        #endregion CanControlBeDockWithinContainer

        #region CheckActiveForm

        internal void CheckActiveForm()
        {
			// Returns early while the form is active, a tearaway dropdown is being unhidden or a
			// message box is shown; otherwise it tears down all transient UI.
			try
			{
                if ( this.IsFormActiveInternal )
                    return;

                if ( this.isUnhidingTearawayDropdown )
                    return;

				if (this.isShowingMessageBox)
					return;

                // Editing ends before popups close, then floating windows are hidden and ribbon
                // focus, capture, the active tool and hotkey mode are all cleared.
                this.ForceExitEditMode( );

                this.PopupManager.CloseAllPopups( false, true );

				this.ShowFloatingWindows( false );
                this.ClearRibbonItemWithFocus();

                this.ToolOwnerWithCapture = null;

                if (null != activeTool)
                    this.InternalSetActiveTool( null, false, false );

				// Close down hotkey mode
				//
				this.ExitHotkeyMode( false );
			}
			catch ( Exception )
			{
			}
		}
		#endregion CheckActiveForm

		#region CheckFloatingToolbarFadeTimerState
		internal void CheckFloatingToolbarFadeTimerState()
		{
			// The fade timer runs only at run time, when initialized, not MDI-merged into a
			// parent, not customizing, with a fade delay of at least 1 and the form active.
			// Floating windows are told only when the timer is turned off.
			if ( this.IsDesignMode || !this.Initialized || null != this.mdiParentManager ||
				this.Customizing || this.floatingToolbarFadeDelay < 1 || !this.IsFormActiveInternal )
			{
				this.FloatingToolbarFadeTimer.Enabled = false;
				NotifyFloatingWindowsOfToolbarFadeTimerChange( );
			}
			else
				this.FloatingToolbarFadeTimer.Enabled = true;
        }
        #endregion CheckFloatingToolbarFadeTimerState

        #region CloseAllOpenToolbarSubmenus
        /// <summary>
        /// Closes the submenus of every toolbar, then every ribbon popup when a ribbon exists.
        /// </summary>
        internal void CloseAllOpenToolbarSubmenus()
        {
            foreach (UltraToolbar toolbar in this.Toolbars)
                toolbar.CloseOpenSubmenuTools(null);

            if (this.HasRibbon)
                this.Ribbon.CloseAllPopups();
        }

        #endregion CloseAllOpenToolbarSubmenus

        #region CloseAllSubmenus

        internal void CloseAllSubmenus(object owner)
        {
			// Owners that are not popups close everything; popup owners are dispatched by type. An
			// UltraToolbar reaches its own branch only when OwnerIsPopup accepts it.
			if ( !OwnerIsPopup( owner ) )
            {
                CloseAllOpenToolbarSubmenus();
            }
			else if ( owner is UltraToolbar )
			{
				((UltraToolbar)owner).CloseOpenSubmenuTools( null );
			}
			else if ( owner is PopupToolBase )
			{
				PopupToolBase popupTool = owner as PopupToolBase;
				
                // Menu agents are touched only if already created, so closing never creates one.
                if ( popupTool.IsMenuAgentCreated )
                    popupTool.MenuAgent.CloseOpenSubmenuTools( null, false );
			}
            else if (owner is RibbonGroup)
            {
                RibbonGroup group = (RibbonGroup)owner;

                // With the ribbon's tab menu open, all ribbon submenus are closed instead of only
                // this group's.
                if (null != group.Ribbon && group.Ribbon.HasTabMenuAgent && group.Ribbon.TabMenuAgent.IsOpen)
                    group.Ribbon.CloseAllOpenSubmenus();
                else
                    group.CloseAllOpenSubmenus(null, false);
            }
			else if (owner is ApplicationMenuAreaBase)
			{
				ApplicationMenuAreaBase area = (ApplicationMenuAreaBase)owner;

				if ( area.FileMenu.IsMenuAgentCreated )
					area.FileMenu.MenuAgent.CloseOpenSubmenuTools( null, false );
			}
			else if (owner is ApplicationMenuFooterToolbar)
			{
				ApplicationMenuFooterToolbar tool = (ApplicationMenuFooterToolbar)owner;

				if ( tool.ApplicationMenu.IsMenuAgentCreated )
					tool.ApplicationMenu.MenuAgent.CloseOpenSubmenuTools( null, false );
			}
        }

        #endregion CloseAllSubmenus

        #region CreateRoundedRegion
        internal static Region CreateRoundedRegion(Rectangle rect, Corners corners, bool fileMenuButtonVisible)
        {
            Region roundedRegion;

            // With the file menu button visible and only the top-left corner requested, the start
            // is a plain rectangle; otherwise it is a rounded border region.
            if (fileMenuButtonVisible && corners == Corners.TopLeft)
                roundedRegion = new Region(rect);
            else // Could be None
                roundedRegion = DrawUtility.CreateBorderRegion(rect, UIElementBorderStyle.Rounded4, corners);

            // Round the corner behind the file menu button.
            if (fileMenuButtonVisible && (corners & Corners.TopLeft) == Corners.TopLeft)
            {
                int fileMenuButtonWidth = Ribbon.RibbonMetrics.ApplicationMenuButtonSize.Width;
                // The overlap is half the button width minus 4. For a button 40 pixels wide it is
                // 16.
                int lowerRightRoundRectDelta = fileMenuButtonWidth / 2 - 4;

                using (GraphicsPath extraRoundPath = new GraphicsPath())
                {
                    // The mask is the union of a circle the size of the button at the top-left
                    // corner and two full-size rectangles shifted right and down by the overlap.
                    // Intersecting with it cuts the square corner outside the circle.
                    extraRoundPath.AddEllipse(rect.Left, rect.Top,
                        fileMenuButtonWidth,
                        fileMenuButtonWidth);

                    // The path and the mask region are disposed here; only the returned region
                    // belongs to the caller.
                    using (Region extraRoundRegion = new Region(extraRoundPath))
                    {
                        extraRoundRegion.Union(new Rectangle(rect.Left + lowerRightRoundRectDelta, rect.Top,
                            rect.Width, rect.Height));

                        extraRoundRegion.Union(new Rectangle(rect.Left, rect.Top + lowerRightRoundRectDelta,
                            rect.Width, rect.Height));

                        roundedRegion.Intersect(extraRoundRegion);
                    }
                }
            }

            return roundedRegion;
        }
        #endregion //CreateRoundedRegion

        #region CreateToolbarPagerControl
        internal Infragistics.Win.Pager.UltraPagerContentControl CreateToolbarPagerControl(UltraTaskPaneToolbar toolbar)
        {
            // Returns null for a missing or disposed toolbar.
            if (toolbar == null || toolbar.Disposed == true)
                return null;

            // One pager control is kept per toolbar in ToolbarPagerControlList; a new one is
            // created, registered and announced to the toolbar only on first request.
            Infragistics.Win.Pager.UltraPagerContentControl pagerControl = this.GetToolbarPagerControl(toolbar);

            if (pagerControl == null)
            {
                pagerControl = new Infragistics.Win.Pager.UltraPagerContentControl();
                this.ToolbarPagerControlList.Add(toolbar, pagerControl);

                toolbar.OnPagerControlCreated(pagerControl);
            }

            return pagerControl;
        }
        #endregion CreateToolbarPagerControl

		#region CustomizingTool
		internal bool CustomizingTool( ToolBase tool )
		{
			// True only while customizing and when the tool being customized equals this tool.
			return Customizing && null != this.ToolBeingCustomized 
				&& this.ToolBeingCustomized.Equals(tool);
		}
		#endregion CustomizingTool

		#region DarkenColor
		internal static Color DarkenColor( Color color )
		{
			// Darkens by 5 per color channel.
			return UltraToolbarsManager.DarkenColor( color, 5 );
		}
		// overloaded * returns a slightly darker color than the one passed.
		//
		internal static Color DarkenColor( Color color, int amount )
		{
			// Alpha is kept and each channel is reduced but clamped at zero. For example, R=10,
			// G=3, B=200 with amount 5 gives 5, 0, 195.
			return Color.FromArgb( (int)color.A, 
				Math.Max( color.R - amount, 0 ), 
				Math.Max( color.G - amount, 0 ), 
				Math.Max( color.B - amount, 0 ) );
		}
		#endregion DarkenColor

		#region DirtyAllElements
		internal void DirtyAllElements()
		{
			// We need to clear the cached resolvedStyle and other cached data as well when everything 
			// needs to be redrawn.
			//
			this.ResetCachedResolvedStyle( );

			this.DirtyChildElements();
		}
        #endregion DirtyAllElements
		
		#region DisplayToolTip
		internal bool DisplayToolTip( ToolBase tool )
		{
			// While a popup is open that does not contain the tool, the tooltip is refused. The
			// exceptions are a back stage tool under the back stage menu agent, and a mini toolbar
			// tool whose popup has a tool that is not under a mini toolbar or has no tool at all.
			PopupControlBase popupControl = this.CurrentPopupControl;

			if ( null != popupControl && null != popupControl.MenuAgent &&
				!popupControl.MenuAgent.ContainsTool( tool ) )
			{
				// The back stage contains the rendered mini toolbar.
				//
				if (!(popupControl.MenuAgent == this.Ribbon.ApplicationMenu2010.BackStageMenuAgent && tool.IsOnBackStage) &&
					(!(tool.Owner is MiniToolbar) || popupControl.MenuAgent.PopupTool == null || popupControl.MenuAgent.PopupTool.UltimateOwner is MiniToolbar))
					return false;
			}

			string toolTipText = tool.ToolTipTextResolved;

			string toolTipTitle = tool.ToolTipTitleResolved;
			string toolTipTextFormatted = tool.ToolTipTextFormattedResolved;

			string shortCutString = tool.SharedProps.ShortcutString;
			// Label tools never show a shortcut in the tooltip.
			bool suppressShortcuts = tool is LabelTool;

			// Position the tooltip below the cursor or below the ribbon.
			//
			Rectangle ribbonGroupRect = Rectangle.Empty;
			// The default position is 20 pixels below the cursor.
			Point tooltipScreenPos = Cursor.Position;
			tooltipScreenPos.Offset(0, 20);

            // For ribbon tools the tooltip is aligned to the tool's left edge, 5 pixels below the
            // nearest ribbon area, tab page or group ancestor, searched in that order. That
            // ancestor's screen bounds are also passed on.
            if (tool.OwnerIsRibbonGroup ||
                tool.OwnerIsRibbonTabItemToolbarInternal)
            {
                UIElement toolUIElement = tool.UIElement;
                if (null != toolUIElement)
                {
                    UIElement ribbonElement = toolUIElement.GetAncestor(typeof(RibbonAreaUIElement));

                    if (ribbonElement == null)
                        ribbonElement = toolUIElement.GetAncestor(typeof(RibbonTabPageUIElement));

                    if (ribbonElement == null)
                        ribbonElement = toolUIElement.GetAncestor(typeof(RibbonGroupUIElement));

                    Control ctrl = toolUIElement.Control;
                    if (null != ctrl)
                    {
                        if (null != ribbonElement)
                        {
                            ribbonGroupRect = ctrl.RectangleToScreen(ribbonElement.Rect);
                            tooltipScreenPos = ctrl.PointToScreen(new Point(toolUIElement.Rect.Left, ribbonElement.Rect.Bottom + 5));
                        }
                        else
                        {
                            // Without any ribbon ancestor the tooltip starts at the tool's own
                            // top-left corner.
                            tooltipScreenPos = ctrl.PointToScreen(toolUIElement.Rect.Location);                            
                        }
                    }
                }
            }

            return this.DisplayToolTipHelper(toolTipText, toolTipTitle, toolTipTextFormatted, shortCutString, suppressShortcuts, ribbonGroupRect, tooltipScreenPos);
		}

		internal bool DisplayToolTip( string toolTipText )
		{
			// This overload, unlike the tool overload, checks ShowToolTipsResolved itself and
			// shows only plain text.
			if ( !this.ShowToolTipsResolved )
				return false;

			return this.DisplayToolTipHelper( toolTipText, null, null, null, false );
		}
		#endregion DisplayToolTip

        #region DisplayToolTipHelper
        internal bool DisplayToolTipHelper( string toolTipText, string toolTipTitle, string toolTipTextFormatted, string shortCutString, bool suppressShortcuts )
        {
			// Position the tooltip below the cursor.
			//
			Rectangle ribbonGroupRect = Rectangle.Empty;
			// Uses an empty ribbon rectangle and a position 20 pixels below the cursor, then
			// defers to the full helper overload.
			Point beginPoint = Cursor.Position;
			beginPoint.Offset(0, 20);

			return this.DisplayToolTipHelper(toolTipText, toolTipTitle, toolTipTextFormatted, shortCutString, suppressShortcuts, ribbonGroupRect, beginPoint);
        }
		#endregion DisplayToolTipHelper

		#endregion Internal Methods
	}
	#endregion UltraToolbarsManager
}
