/*
 * Holds the Ribbon's internal methods for binding to its toolbars manager and reacting to form,
 * caption, MDI and container changes, mostly by marking cached layout metrics dirty so the next
 * layout pass recomputes them. It also forwards customize-mode and MDI merge calls to the ribbon's
 * tabs, toolbars and menus. It handles the form caption buttons and keyboard navigation over
 * ribbon items. Shared state includes the manager reference, the focused item, the Metrics dirty
 * flags, and the last container extent and hidden state. Most methods return early or do nothing
 * until Initialize has stored a non-null manager.
 */
using System;
using System.Diagnostics;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Security;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.Printing;
using Infragistics.Win.AppStyling;
using Infragistics.Shared.Serialization;
using System.Drawing;
using Infragistics.Win.Notifications;
using Infragistics.Win.UIAutomation;
using System.Collections.Generic;
using SystemButtonId = Infragistics.Win.UltraWinForm.SystemButtonId;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class Ribbon : SubObjectBase, ISerializable, IDeserializationCallback, IKeyTipContainer, INotificationBadgeSettingsOwner, IProvideUIAutomation
	{
		#region Methods

		#region Internal Methods

		/// <summary>
		/// Stores the manager, and only when it is non-null binds each child object that already
		/// exists to this ribbon. It then shares the manager's appearances collection, verifies
		/// contextual tabs and the selected tab, and dirties every metric. With a null manager the
		/// field is cleared and nothing else runs.
		/// </summary>
		internal void Initialize(UltraToolbarsManager toolbarsManager)
		{
			this.toolbarsManager = toolbarsManager;

			if (this.toolbarsManager != null)
			{
				if (this.quickAccessToolbar != null)
					this.quickAccessToolbar.Initialize(this);

				if (this.contextualTabGroups != null)
					this.contextualTabGroups.Initialize(this);

				if (this.applicationMenu != null)
					this.applicationMenu.Initialize(this);

				if (this.applicationMenu2010 != null)
					this.applicationMenu2010.Initialize(this);

				if (this.tabItemToolbar != null)
					this.tabItemToolbar.Initialize(this);

				if (this.groupSettings != null)
					this.groupSettings.Initialize(this);

				if (this.tabs != null)
					this.tabs.Initialize(this);

				if (this.tabSettings != null)
					this.tabSettings.Initialize(this);

				if (this.appearances != null && this.toolbarsManager != null)
					this.appearances.Appearances = this.toolbarsManager.Appearances;

				// Runs after every child has been initialized, so the tabs and contextual groups
				// it checks are already bound to this ribbon.
				this.VerifyContextualTabs();
				this.VerifySelectedTab();
				// Dirtying all flags makes the next layout pass rebuild every size instead of
				// reusing values cached before the manager was attached.
				this.Metrics.Dirty(RibbonMetricsFlags.AllMetrics);
			}
		}

		/// <summary>
		/// Returns true only on a rounded form whose container is a Form that shows its icon and
		/// control box and is not an inactive MDI child. The ribbon must then be hidden, or show
		/// its caption area with a non-Orb file menu button. For example, a visible ribbon using
		/// the Orb style returns false.
		/// </summary>
		internal bool IsSystemMenuVisibleInCaption(bool honorMdiChildActivation)
		{
			if (null != this.toolbarsManager && this.toolbarsManager.IsFormRounded)
			{
				Form form = this.toolbarsManager.DockWithinContainer as Form;

				if (form == null || form.ShowIcon == false)
					return false;

				if (this.IsOnInactiveMdiChild)
					return false;

				if (form.ControlBox == false)
					return false;

				// A hidden ribbon shows the system menu whatever the file menu button style is.
				if (this.visible == false)
					return true;

				if (this.FileMenuButtonStyleResolved != FileMenuButtonStyle.Orb && this.IsCaptionAreaVisible)
					return true;
			}

			return false;
		}

		internal void InvalidateApplicationMenuButton()
		{
			// Searches the ribbon's own element tree for the button, so the closed-menu button
			// repaints.
			Infragistics.Win.UIElement buttonElement = this.GetRibbonElement(typeof(ApplicationMenuButtonUIElementBase));
			if (buttonElement != null)
				buttonElement.Invalidate();

			// Since we merged the Orb and ApplicationMenu UI elements, we now need to invalidate the currently
			// opened application menu itself, since it can contain a button element which should also be invalidated.
			if (this.applicationMenu != null && this.applicationMenu.IsOpen)
			{
				// Searches the open popup's element tree for the button element it contains.
				Infragistics.Win.UIElement buttonElementInPopup = ((Infragistics.Win.UIElement)this.applicationMenu.MenuAgent.PopupControl.GetControlUIElement()).GetDescendant(typeof(ApplicationMenuButtonUIElementBase));
				if (buttonElementInPopup != null)
					buttonElementInPopup.Invalidate();
			}
		}

		/// <summary>
		/// Passes invalidateItems through to each tab, which rebuilds its own group layouts.
		/// </summary>
		internal void InvalidateGroupLayouts(bool invalidateItems)
		{
			for (int i = 0, count = this.Tabs.Count; i < count; i++)
				this.Tabs[i].InvalidateGroupLayouts(invalidateItems);
		}

		/// <summary>
		/// Flags as inherited the existing tabs, the contextual groups, the quick access toolbar
		/// (only when it has content to serialize) and the application menu items. The hasInherited
		/// fields are set only when a collection is non-empty; empty collections leave them
		/// unchanged.
		/// </summary>
		internal void MarkInheritedItems()
		{
			if (this.tabs != null && this.tabs.Count > 0)
			{
				this.hasInheritedTabs = true;

				for (int i = 0; i < this.tabs.Count; i++)
					this.tabs[i].Inherited = true;
			}

			if (this.contextualTabGroups != null && this.contextualTabGroups.Count > 0)
			{
				this.hasInheritedContextualTabGroups = true;

				for (int i = 0; i < this.contextualTabGroups.Count; i++)
					this.contextualTabGroups[i].Inherited = true;
			}

			if (this.quickAccessToolbar != null && this.quickAccessToolbar.ShouldSerialize())
				this.quickAccessToolbar.Inherited = true;

			if (this.applicationMenu != null)
				this.applicationMenu.MarkInheritedItems();
		}

		/// <summary>
		/// Merges tabs first, then reparents the dock area's controls for the selected tab. Each
		/// menu and toolbar is merged when either ribbon has one. All metrics are dirtied at the
		/// end because any of these merges can change sizes.
		/// </summary>
		internal void MergeMdiChild(Ribbon childRibbon)
		{
			// The dock area is read before the tab merge and used afterwards.
			UltraToolbarsDockArea thisDockArea = this.RibbonContainer;

			this.MergeMdiChildTabs(childRibbon);

			// Reparenting happens after the tab merge, so the contained controls follow whichever
			// tab is selected once the child's tabs are in place.
			if (thisDockArea != null)
				thisDockArea.ReparentContainedControls(this.SelectedTab, true);

			// Merge ApplicationMenu contents.
			if (this.HasApplicationMenu || childRibbon.HasApplicationMenu)
			{
				this.ApplicationMenu.MergeMdiChild(childRibbon.ApplicationMenu);
			}

			// Merge ApplicationMenu2010 contents.
			if (this.HasApplicationMenu2010 || childRibbon.HasApplicationMenu2010)
			{
				this.ApplicationMenu2010.MergeMdiChild(childRibbon.ApplicationMenu2010);
			}

			if (this.HasQuickAccessToolbar || childRibbon.HasQuickAccessToolbar)
			{
				this.QuickAccessToolbar.MergeMdiChildToolbar(childRibbon.QuickAccessToolbar);
			}

			if (this.HasTabItemToolbar || childRibbon.HasTabItemToolbar)
			{
				this.TabItemToolbar.MergeMdiChildToolbar(childRibbon.TabItemToolbar);
			}

			this.DirtyAllMetrics();
		}

		/// <summary>
		/// Called after a tab menu has closed up.
		/// </summary>
		internal void OnAfterTabMenuCloseUp()
		{
			// In legacy minimized mode the tab manager's selected tab is set to null when the
			// popup closes, so no tab stays shown as selected.
			if (this.IsMinimized_Legacy)
				this.InitializeTabManagerSelectedTab(null, true);
		}

		/// <summary>
		/// Called before a tab menu is dropped down.
		/// </summary>
		internal void OnBeforeTabMenuDropDown()
		{
			// Initialize the tab manager selected tab prior to dropping down the menu
			this.InitializeTabManagerSelectedTab((ITabItem)this.selectedTab, true);
		}

		/// <summary>
		/// Notifies the quick access toolbar, the tab item toolbar and then each tab. In design
		/// mode it also dirties the toolbar size, the tab area height, the tab manager and the
		/// visible-tab cache, because customize mode can change what is shown.
		/// </summary>
		internal void OnCustomizeModeBegin()
		{
			if (null != this.quickAccessToolbar)
				this.quickAccessToolbar.OnCustomizeModeBegin();

			if (null != this.tabItemToolbar)
				this.tabItemToolbar.OnCustomizeModeBegin();

			for (int i = 0; i < this.Tabs.Count; i++)
				this.Tabs[i].OnCustomizeModeBegin();

			if (this.IsDesignMode)
			{
				this.Metrics.Dirty(RibbonMetricsFlags.QatSizeChanged);
				this.Metrics.Dirty(RibbonMetricsFlags.TabItemAreaHeight);

				this.DirtyTabManager(TabManagerChangeType.Collection | TabManagerChangeType.AllMetrics);
				this.Tabs.DirtyVisibleTabs();
			}
		}

		/// <summary>
		/// Mirrors OnCustomizeModeBegin in reverse: the ribbon-level dirtying comes first, then the
		/// tabs, then the two toolbars.
		/// </summary>
		internal void OnCustomizeModeEnd()
		{
			if (this.IsDesignMode)
			{
				this.Metrics.Dirty(RibbonMetricsFlags.QatSizeChanged);
				this.Tabs.DirtyVisibleTabs();
				this.Metrics.Dirty(RibbonMetricsFlags.TabItemAreaHeight);

				this.DirtyTabManager(TabManagerChangeType.Collection | TabManagerChangeType.AllMetrics);
			}

			for (int i = 0; i < this.Tabs.Count; i++)
				this.Tabs[i].OnCustomizeModeEnd();

			if (null != this.tabItemToolbar)
				this.tabItemToolbar.OnCustomizeModeEnd();

			if (null != this.quickAccessToolbar)
				this.quickAccessToolbar.OnCustomizeModeEnd();
		}

		/// <summary>
		/// Acts only when the hide decision for the new size differs from the one last recorded.
		/// For example, if the ribbon was shown and the container shrinks below the hide size,
		/// popups close, metrics are dirtied, the flag becomes true and the dock area resizes.
		/// Further shrinking does nothing until the size crosses back.
		/// </summary>
		internal void OnDockWithinContainerResized(Size newSize)
		{
			if (this.wasHiddenOnLastContainerExtentChange != this.Metrics.ShouldHideRibbonArea(newSize))
			{
				// Open submenus and popups are closed first, because the area they drop from is
				// about to appear or vanish.
				this.CloseAllOpenSubmenus();

				if (this.IsTabPopupOpen)
					this.TabMenuAgent.CloseDropDown(false);
				
				if (this.IsAutoHidePopupOpen)
					this.AutoHideMenuAgent.CloseDropDown(false);

				this.Metrics.Dirty(RibbonMetricsFlags.RibbonContainerResized);
				// Negating is the same as storing the new result, since this branch runs only when
				// the flag and the result differ.
				this.wasHiddenOnLastContainerExtentChange = !this.wasHiddenOnLastContainerExtentChange;
				this.RefreshDockAreaSize();
			}
		}

		/// <summary>
		/// Looks up the button element through the manager only to get its rectangle as the
		/// drop-down anchor. It returns silently when there is no manager or no such element.
		/// </summary>
		internal void OnApplicationMenuButtonClick()
		{
			UltraToolbarsManager manager = this.ToolbarsManager;

			UIElement element = manager != null ? manager.GetUIElement(typeof(ApplicationMenuButtonUIElementBase), null) : null;
			if (element == null)
				return;

			this.OnApplicationMenuButtonClick(element.Rect);
		}

		/// <summary>
		/// Drops down the menu that matches the resolved style, anchored at the button rectangle.
		/// Any other style only triggers Debug.Fail, so in release builds nothing opens.
		/// </summary>
		internal void OnApplicationMenuButtonClick(Rectangle fileMenuButtonRect)
		{
			switch (this.FileMenuStyleResolved)
			{
				case FileMenuStyle.ApplicationMenu:
					this.ApplicationMenu.MenuAgent.DropDown(fileMenuButtonRect);
					break;

				case FileMenuStyle.ApplicationMenu2010:
					this.ApplicationMenu2010.MenuAgent.DropDown(fileMenuButtonRect);
					break;

				default:
					Debug.Fail("Invalid ApplicationMenuStyleResolved!");
					break;
			}
		}

		/// <summary>
		/// A double-click on the application menu button is treated like the caption Close button.
		/// </summary>
		internal void OnApplicationMenuButtonDoubleClick()
		{
			this.OnFormCaptionButtonClicked(SystemButtonId.Close);
		}

		/// <summary>
		/// The display options button is handled locally. Other ids need a form that is top-level
		/// or has an MDI parent and whose handle exists; otherwise the click is ignored.
		/// </summary>
		internal void OnFormCaptionButtonClicked(SystemButtonId id)
		{
			if (id == SystemButtonId.RibbonDisplayOptions)
			{
				this.OnRibbonDisplayOptionsButtonClick();
				return;
			}

			Form form = this.ToolbarsManager.DockWithinContainer as Form;
			if (form == null || ((!form.TopLevel && form.MdiParent == null) || !form.IsHandleCreated))
				return;

			// Close all popups before closing the form
			if (id == SystemButtonId.Close)
				this.ToolbarsManager.PopupManager.CloseAllPopups();

			try
			{
				// The button id's numeric value is sent as the WM_SYSCOMMAND command. Posting
				// queues the command, so the form acts after this handler returns.
				NativeWindowMethods.PostMessageApi(new HandleRef(form, form.Handle), NativeWindowMethods.WM_SYSCOMMAND, (IntPtr)(int)id, IntPtr.Zero);
			}
			catch (Exception)
			{
				// PostMessage can throw if permission check fails - just perform the action directly.
				switch (id)
				{
					// Only close, maximize, minimize and restore have a direct fallback; any other
					// id does nothing when posting throws.
					case SystemButtonId.Close:
						form.Close();
						break;

					case SystemButtonId.Maximize:
						form.WindowState = FormWindowState.Maximized;
						break;

					case SystemButtonId.Minimize:
						form.WindowState = FormWindowState.Minimized;
						break;

					case SystemButtonId.Restore:
						form.WindowState = FormWindowState.Normal;
						break;
				}

			}
		}

		/// <summary>
		/// A new caption text changes the caption width, so both the caption metrics and the
		/// caption element are dirtied.
		/// </summary>
		internal void OnFormCaptionChanged()
		{
			this.Metrics.Dirty(RibbonMetricsFlags.RibbonCaptionChanged);
			this.DirtyRibbonCaptionElement();
		}

		/// <summary>
		/// A change of window state only changes the width available to the quick access toolbar in
		/// the caption.
		/// </summary>
		internal void OnFormWindowStateChanged()
		{
			this.Metrics.Dirty(RibbonMetricsFlags.QatTopAreaWidthAvailable);
		}

		/// <summary>
		/// Dirties the caption and MDI-state metrics, all descendants of the tab area element and
		/// the caption element. It then queues VerifyFormCaption on the ribbon container.
		/// </summary>
		internal void OnMdiChildMaximizedStateChanged()
		{
			this.Metrics.Dirty(RibbonMetricsFlags.RibbonCaptionChanged | RibbonMetricsFlags.MdiChildMaximizedState);

			UIElement tabAreaElement = this.GetRibbonElement(typeof(RibbonTabAreaUIElement));
			if (null != tabAreaElement)
				tabAreaElement.DirtyChildElements(true);

			this.DirtyRibbonCaptionElement();

			Control mergeManager = this.RibbonContainer;
			if (null != mergeManager && mergeManager.IsHandleCreated)
			{
				try
				{
					// BeginInvoke defers the caption check until the current message is done, and
					// it needs a created handle, which the check above ensures. Any exception is
					// ignored.
					mergeManager.BeginInvoke(new MethodInvoker(this.VerifyFormCaption));
				}
				catch
				{
					// ignore exceptions
				}
			}
		}

		internal void OnMdiParentManagerDetached()
		{
			foreach (RibbonTab tab in this.Tabs)
				tab.OnMdiParentManagerDetached();
		}

		/// <summary>
		/// The display options button is always enabled. Otherwise a top-level or MDI child form
		/// decides from its ControlBox, MinimizeBox, MaximizeBox or HelpButton. Restore follows the
		/// box for the current state, so a Normal window returns false. A null form or any other id
		/// also gives false.
		/// </summary>
		internal bool IsFormCaptionButtonEnabled(SystemButtonId id)
		{
			bool availByForm = false;

			Form form = this.ToolbarsManager.DockWithinContainer as Form;

			if (id == SystemButtonId.RibbonDisplayOptions)
				return true;

			if (form != null)
			{
				if (form.TopLevel || form.IsMdiChild)
				{
					switch (id)
					{
						case SystemButtonId.Close:
							availByForm = form.ControlBox;
							break;

						case SystemButtonId.Minimize:
							availByForm = form.MinimizeBox;
							break;

						case SystemButtonId.Maximize:
							availByForm = form.MaximizeBox;
							break;

						case SystemButtonId.Restore:
							switch (form.WindowState)
							{
								case FormWindowState.Minimized:
									availByForm = form.MinimizeBox;
									break;

								case FormWindowState.Maximized:
									availByForm = form.MaximizeBox;
									break;
							}
							break;

						case SystemButtonId.ContextHelp:
							availByForm = form.HelpButton;
							break;
					}
				}
			}

			// check the system menu to see if it's disable or not
			if (availByForm && id != SystemButtonId.ContextHelp)
			{
				try
				{
					// Passing false returns the form's current system menu without resetting it.
					// The item is then looked up by command id.
					IntPtr sysMenu = NativeWindowMethods.GetSystemMenuApi(form.Handle, false);
					uint flags = NativeWindowMethods.GetMenuStateApi(sysMenu, (uint)id, NativeWindowMethods.MF_BYCOMMAND);

					// GetMenuState returns 0xFFFFFFFF when the item is missing, so a removed item
					// counts as disabled, just like a disabled or grayed one.
					if (flags == 0xffffffff)
						availByForm = false;
					else if ((flags & (NativeWindowMethods.MF_DISABLED | NativeWindowMethods.MF_GRAYED)) != 0)
						availByForm = false;
				}
				catch (SecurityException)
				{
				}
			}

			return availByForm;
		}

		/// <summary>
		/// Notification that the merge manager container has
		/// been resized so the ribbon height should be recalculated
		/// </summary>
		internal void OnRibbonContainerResized()
		{
			// don't recurse
			if (refreshingDockAreaSize)
				return;

			// Work is done only when the extent really changed since the last call, which keeps
			// repeated resize notifications cheap.
			int extent = this.RibbonContainerExtent;

			if (extent != lastRibbonContainerExtent)
			{
				lastRibbonContainerExtent = extent;
				this.Metrics.Dirty(RibbonMetricsFlags.RibbonContainerResized);
				this.Metrics.Dirty(RibbonMetricsFlags.CaptionAreaHeight);

				// when the container size changes, make sure that the tab scroll positions are correct
				for (int i = 0; i < this.Tabs.Count; i++)
				{
					RibbonTab tab = this.Tabs[i];

					// Tabs other than the selected one have their scroll position reset to 0 so
					// they start unscrolled when shown next; the selected tab keeps its position.
					if (tab != this.SelectedTab)
						tab.ScrollPosition = 0;
				}
			}

			// if the application menu is open when the form
			// gets resized, check if the application menu needs to be resized as well.
			if (this.HasApplicationMenu2010 && this.ApplicationMenu2010.IsOpen)
			{
				BackStageMenuAgent menuAgent = this.ApplicationMenu2010.MenuAgent as BackStageMenuAgent;
				// The backstage drop-down is resized only when the menu agent is a
				// BackStageMenuAgent and the ribbon is in design mode.
				if (menuAgent != null && this.IsDesignMode)
					menuAgent.RecalculateDropdownSize();
			}
		}

		internal void OnRibbonDisplayOptionsButtonClick()
		{
			this.RibbonDisplayOptionsMenuAgent.DropDown();
		}

		/// <summary>
		/// Returns true, suppressing the input, only for mouse down, up and move outside design
		/// mode, with transitions on, no manager resize in progress and hot tracking not allowed.
		/// Every other input type returns false.
		/// </summary>
		internal bool PreventMouseInputNotification(UIElementInputType inputType)
		{
			switch (inputType)
			{
				case UIElementInputType.MouseDown:
				case UIElementInputType.MouseUp:
				case UIElementInputType.MouseMove:
					{
						// In design/customize mode we want to bail out and let the input happen
						// so we don't have to worry about it in most situations
						if (!this.IsDesignMode &&
							this.AreTransitionsEnabled &&
							!this.ToolbarsManager.IsInResize &&
							!this.CanHotTrack(null))
							return true;
					}
					break;
			}

			return false;
		}

		/// <summary>
		///  Notifies the ribbon when its manager has a property change that ribbon cares about.
		/// </summary>
		internal void ProcessManagerPropertyChange(PropChangeInfo pci)
		{
			// Changes are ignored without a manager, for the Ribbon property itself, for ids that
			// are not PropertyIds and while the manager is updating. The type check must come
			// before the cast in the switch.
			if (this.toolbarsManager == null)
				return;

			if (pci.PropId.Equals(PropertyIds.Ribbon))
				return;

			if (!(pci.PropId is PropertyIds))
				return;

			if (this.toolbarsManager.IsUpdating)
				return;

			switch ((PropertyIds)pci.PropId)
			{
				case PropertyIds.Tools:
					this.Metrics.OnToolsChanged(pci);
					break;

				case PropertyIds.Appearance:
					// Appearance changes dirty metrics only when there is no trigger or
					// IsFontDataChange accepts it; other appearance changes leave the layout
					// alone.
					if (pci.Trigger == null || IsFontDataChange(pci.Trigger))
					{
						this.DirtyAllMetrics();
					}
					break;


				case PropertyIds.Style:
				case PropertyIds.ImageSizeLarge:
				case PropertyIds.ImageSizeSmall:
					this.DirtyAllMetrics();
					break;


				// This setting only affects the quick access toolbar's size.
				case PropertyIds.UseLargeImagesOnToolbar:
					this.Metrics.Dirty(RibbonMetricsFlags.QatSizeChanged);
					break;
			}
		}

		/// <summary>
		/// Returns false when nothing has keyboard focus, so the key passes on. Tab and arrow keys
		/// are always consumed, even when no next item exists. Return and Space act on the focused
		/// item by its type; unhandled types or missing contexts fall through to false.
		/// </summary>
		internal bool ProcessNavigationKey(Keys keyCode)
		{
			if (this.itemWithFocus == null)
				return false;

			switch (keyCode)
			{
				case Keys.Tab:
				case Keys.Left:
				case Keys.Up:
				case Keys.Right:
				case Keys.Down:
					// Tab navigation starts from the ribbon as the source; arrow keys go through
					// ProcessArrowKey. A null result leaves focus where it is.
					RibbonItem tabNavigationResult = keyCode == Keys.Tab ? this.ProcessTabKey(this.itemWithFocus, this) : this.ProcessArrowKey(keyCode, this.itemWithFocus);
					if (tabNavigationResult != null)
						this.SetItemWithFocus(tabNavigationResult);
					return true;

				case Keys.Return:
				case Keys.Space:

					switch (this.itemWithFocus.ItemType)
					{
						case RibbonItemType.ApplicationMenu:
							this.OnApplicationMenuButtonClick();
							return true;

						case RibbonItemType.SystemMenu:
							this.ToolbarsManager.ShowSystemMenu(false, null);
							return true;

						case RibbonItemType.RibbonGroupDropDownButton:
							RibbonGroup group = this.itemWithFocus.Context as RibbonGroup;
							if (group == null)
								break;

							group.DropDown();

							// Focus moves into the group popup only if the drop-down actually
							// opened.
							if (group.IsGroupPopupOpen)
								group.GroupMenuAgent.ItemWithFocus = group.GroupMenuAgent.GroupLayout.GetFirstActivatableItem(true);

							return true;

						case RibbonItemType.TabItemToolbarTool:
						case RibbonItemType.QatTool:
						case RibbonItemType.RibbonTool:
						case RibbonItemType.RibbonGroupDialogBoxLauncher:
							ToolBase tb = this.itemWithFocus.Context as ToolBase;
							// Disabled tools are skipped. Otherwise the tool's own handler decides
							// whether the key was consumed.
							if (tb == null || !tb.EnabledResolved)
								break;

							return tb.OnEnterKeyPressed();

						case RibbonItemType.TabItem:
							RibbonTab tab = this.itemWithFocus.Context as RibbonTab;
							if (tab == null)
								break;

							// When the ribbon is not legacy-minimized, Enter on a tab item only
							// drops keyboard focus.
							if (!this.IsMinimized_Legacy)
							{
								this.ClearItemWithFocus();
								return true;
							}

							this.SelectedTab = tab;

							// We may have selected the same tab as the selected tab, which means we'd need
							// to drop it down explicitly
							if (this.IsMinimized_Legacy && this.SelectedTab == tab)
							{
								this.DropDown();


								// After the popup opens, focus goes to the selected tab's first
								// activatable item unless something is already focused.
								if (this.IsTabPopupOpen && this.TabMenuAgent.ItemWithFocus == null)
								{
									this.TabMenuAgent.ItemWithFocus = this.SelectedTab.GetFirstActivatableItem(true);
								}
							}

							return true;
					}
					break;
			}

			return false;
		}

		/// <summary>
		/// Computes the next and previous tab item in a ribbon when the user presses Tab.
		/// </summary>
		/// <param name="itemWithFocus">The RibbonItem which currently has focus.</param>
		/// <param name="navigationSource">The object from which we are navigating.</param>
		/// <returns>The next or previous tab item, depending on whether Shift is pressed.</returns>
		internal RibbonItem ProcessTabKey(RibbonItem itemWithFocus, object navigationSource)
		{
			// Builds the step order from every RibbonTabOperation value in declaration order,
			// reversed for Shift. It starts at the step for the focused item's type and walks the
			// order circularly. Each step either returns an item or continues, and currentItem
			// carries the group or tool context between steps. Returns null when a full walk finds
			// nothing.
			if (itemWithFocus == null)
				return null;

			bool shiftPressed = ((Control.ModifierKeys & Keys.Shift) == Keys.Shift);
			List<RibbonTabOperation> order = new List<RibbonTabOperation>((RibbonTabOperation[])Enum.GetValues(typeof(RibbonTabOperation)));

			if (shiftPressed)
				order.Reverse();

			RibbonTabOperation startOperation = this.GetStartingTabOperation(itemWithFocus.ItemType);
			int orderCount = order.Count;
			// For example, if the enum held 8 values and the start index were 6, i would run from
			// 6 to 13 and visit indices 6, 7, 0, 1, ... 5.
			int startIndex = order.IndexOf(startOperation) % orderCount;
			TabItemAreaDisplayStyle tabItemAreaDisplayStyle = this.TabItemAreaDisplayStyleResolved;
			object currentItem = itemWithFocus.Context;
			object originalItem = currentItem;

			// attempt to convert navigation source to navigation source type
			RibbonTab navigationTab = navigationSource as RibbonTab;

			// detect navigation context based on the navigation source that was passed to us
			bool navigateFromRibbon = false;
			bool navigateFromGroup = false;
			// Only ribbon-level navigation reaches the file menu, the quick access toolbar, the
			// tab item and the tab item toolbar steps; group-level navigation stays within group
			// steps.
			if (null == navigationTab)
			{
				if (navigationSource is Ribbon)
				{
					navigateFromRibbon = true;
					navigationTab = this.SelectedTab;
				}
				else if (navigationSource is RibbonGroup)
				{
					navigateFromGroup = true;
				}
			}

			// conditionally initialize the current group
			RibbonGroup initialGroup = currentItem as RibbonGroup;

			// iterate across the entire operations list, starting and ending with the starting item
			for (int i = startIndex, end = startIndex + orderCount; i < end; ++i)
			{
				// set our current operation and context
				RibbonTabOperation nextItemType = order[i % orderCount];

				#region Operations
				switch (nextItemType)
				{
					#region Cases for File menu/System menu and Qat
					case RibbonTabOperation.FileOrSystemMenu:

						// Skipping the start step means Tab on the menu moves on instead of
						// returning the menu again.
						if (i == startIndex || !navigateFromRibbon)
							continue;

						if (this.FileMenuStyleResolved == FileMenuStyle.ApplicationMenu)
							return new RibbonItem(RibbonItemType.ApplicationMenu, this);

						if (!this.IsSystemMenuVisibleInCaption(true))
							continue;

						return new RibbonItem(RibbonItemType.SystemMenu, this);

					case RibbonTabOperation.TopQatTool:
					case RibbonTabOperation.BottomQatTool:
						// Each toolbar step applies only from the ribbon and only when the toolbar
						// is shown in that position.
						if (!navigateFromRibbon || (nextItemType == RibbonTabOperation.TopQatTool && !this.IsQatAboveRibbon) || (nextItemType == RibbonTabOperation.BottomQatTool && !this.IsQatBelowRibbon))
							continue;

						ToolBase ctToolBase = null;

						if (currentItem is ToolBase && ((ToolBase)currentItem).Owner is QuickAccessToolbar)
							ctToolBase = currentItem as ToolBase;

						// The current tool is passed only when it belongs to the quick access
						// toolbar, so the neighbour is found from it. A null result ends the
						// toolbar, and currentItem is cleared so later steps start fresh.
						RibbonItem newCTQatTool = this.CreateQatItem(!shiftPressed, ctToolBase, true, true);

						if (null != newCTQatTool)
							return newCTQatTool;

						// don't operate on the previous item any further
						currentItem = null;
						continue;
					#endregion //End cases for File menu/System menu and Qat

					#region Cases for group tools, dialogs and selected tab
					case RibbonTabOperation.DialogBoxLauncherInGroup:

						// get the target from the context and or previous target
						RibbonGroup currentGDlgTarget = currentItem as RibbonGroup;

						// On the starting step with an unchanged item the check is skipped, so the
						// launcher that already has focus is not returned again.
						if (i != startIndex || currentItem != originalItem)
						{
							if (currentGDlgTarget == null && navigationTab != null)
							{
								currentItem = currentGDlgTarget = 
									navigationTab.GetPreviousRibbonGroup(null, true);
								
								// initial group should always be the first group we encounter while iterating over the ribbon
								if (initialGroup == null)
									initialGroup = currentGDlgTarget;
							}

							// A launcher is returned only for an expanded group whose launcher is
							// activatable.
							if (currentGDlgTarget != null && !currentGDlgTarget.Layout.IsCollapsed &&
								currentGDlgTarget.IsDialogBoxLauncherActivatable)
							{
								return new RibbonItem(
									RibbonItemType.RibbonGroupDialogBoxLauncher,
									currentGDlgTarget);
							}
						}
						// if the current item is a tool we should null it out here if no other option was found
						else if (currentItem is ToolBase)
						{
							currentItem = null;
						}

						// Shift navigation does not advance groups here; the GroupOnSelectedTab
						// step moves backwards instead.
						if (shiftPressed || currentGDlgTarget == null)
							continue;
						
						// don't move the groups along when navigating from a group
						if (!navigateFromGroup)
							currentItem = currentGDlgTarget.Tab.GetNextRibbonGroup(currentGDlgTarget, true);
							
						// Past the last group, navigation wraps to the tab's first group.
						if (currentItem == null && navigationTab != null)
							currentItem = currentGDlgTarget.Tab.GetNextRibbonGroup(null, true);

						// Reaching no group or returning to initialGroup stops the jumps, which
						// ends the cycling.
						if (currentItem == null || currentItem == initialGroup)
							continue;

						// Setting i just before GroupOnSelectedTab makes the loop's ++i land on
						// that step for the new group. The loop end stays fixed, so such jumps can
						// run past one full walk until the check above stops them.
						i = order.IndexOf(RibbonTabOperation.GroupOnSelectedTab) - 1;
						continue;

					case RibbonTabOperation.GroupOnSelectedTab:

						// get the target from the context and or previous target
						RibbonGroup currentGTgtGroup = currentItem as RibbonGroup;

						if (i != startIndex || currentItem != originalItem)
						{
							if (currentGTgtGroup == null && navigationTab != null)
							{
								currentItem = currentGTgtGroup = 
									navigationTab.GetNextRibbonGroup(null, true);

								// initial group should always be the first group we encounter while iterating over the ribbon
								if (initialGroup == null)
									initialGroup = currentGTgtGroup;
							}

							// A collapsed group is offered as its drop-down button, except when
							// navigating from inside a group.
							if (currentGTgtGroup != null && currentGTgtGroup.Layout.IsCollapsed && !navigateFromGroup)
							{
								return new RibbonItem(
									RibbonItemType.RibbonGroupDropDownButton,
									currentGTgtGroup);
							}
						}
						// if the current item is a tool we should null it out here if no other option was found
						else if (currentItem is ToolBase)
						{
							currentItem = null;
						}

						if (!shiftPressed || currentGTgtGroup == null)
							continue;

						// don't move the groups along when navigating from a group
						if (!navigateFromGroup)
							currentItem = currentGTgtGroup.Tab.GetPreviousRibbonGroup(currentGTgtGroup, true);

						if (currentItem == null && navigationTab != null)
							currentItem = currentGTgtGroup.Tab.GetPreviousRibbonGroup(null, true);

						if (currentItem == null || currentItem == initialGroup)
							continue;

						// Mirrors the forward jump: with Shift, the walk restarts at the launcher
						// step for the previous group.
						i = order.IndexOf(RibbonTabOperation.DialogBoxLauncherInGroup) - 1;
						continue;

					case RibbonTabOperation.RibbonGroupTool:
						
						ToolBase currentTgtToolItem = null;
						
						RibbonGroup currentTgtGroup;
						
						// get the target from the context and or previous target
						if (currentItem is ToolBase && ((ToolBase)currentItem).Owner is RibbonGroup)
						{
							// A focused tool inside a group continues from that tool within its
							// owning group.
							currentTgtToolItem = currentItem as ToolBase;

							currentTgtGroup = currentTgtToolItem.OwningRibbonGroup;
						}
						else
						{
							currentTgtGroup = currentItem as RibbonGroup;
							// if there is no current group, continue on the next tgt type
							if (currentTgtGroup == null)
								continue;

							// A collapsed group has no tools to visit unless navigation comes from
							// inside its popup.
							if (currentTgtGroup.Layout.IsCollapsed && !navigateFromGroup)
								continue;
						}

						RibbonToolLayoutItem currentTgtTool = null != currentTgtToolItem ? 
							currentTgtGroup.Layout.FindToolLayoutItem(currentTgtToolItem) : 
							null;

						RibbonToolLayoutItem nextTgtToolItem = shiftPressed ? 
							currentTgtGroup.Layout.GetPrevToolLayoutItem(currentTgtTool, true, true) :
							currentTgtGroup.Layout.GetNextToolLayoutItem(currentTgtTool, true, true);
							
						if (nextTgtToolItem != null)
							return new RibbonItem(RibbonItemType.RibbonTool, nextTgtToolItem.Tool);

						// When the group has no further tool, the group itself becomes the
						// context, so the launcher and group steps act on it.
						currentItem = currentTgtGroup;
						continue;

					case RibbonTabOperation.SelectedTab:
						// The tab item is offered only from the ribbon, in the default tab area
						// style, with a known tab and not on the starting step.
						if (i == startIndex || !navigateFromRibbon || tabItemAreaDisplayStyle != TabItemAreaDisplayStyle.Default || navigationTab == null)
							continue;

						return new RibbonItem(RibbonItemType.TabItem, navigationTab);
					#endregion //End cases for group tools, dialogs and selected tab

					#region TabItemToolbarTool
					case RibbonTabOperation.TabItemTool:
						if (!navigateFromRibbon || !this.IsTabItemToolbarVisible)
							continue;

						ToolBase currentTITgtTool = null;

						if (currentItem is ToolBase && ((ToolBase)currentItem).Owner is RibbonTabItemToolbar)
							currentTITgtTool = currentItem as ToolBase;

						// Works like the quick access toolbar step: the current tool is passed
						// only if the tab item toolbar owns it, and a null result clears the
						// context.
						RibbonItem newTIToolbarTool = this.CreateTabItemToolbarItem(!shiftPressed, currentTITgtTool);

						if (null != newTIToolbarTool)
							return newTIToolbarTool;

						currentItem = null;
						continue;
					#endregion //End cases for TabItemToolbarTool
				}
				#endregion
			}

			return null;
		}

		/// <summary>
		/// The tab must be non-null; a tab without a contextual group is left unchanged.
		/// </summary>
		internal static void RemoveTabFromContextualTabGroup(RibbonTab tab)
		{
			if (tab.ContextualTabGroup != null)
				tab.ContextualTabGroup.Tabs.Remove(tab);
		}

		/// <summary>
		/// Uses the ribbon's own active state to choose between the active and inactive caption
		/// look.
		/// </summary>
		internal void ResolveCaptionAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ResolveCaptionAreaAppearance(this.DrawCaptionAsActive, ref appearance, ref requestedProps);
		}

		/// <summary>
		/// With the Office2010InitialRelease form style, BackColor is removed from the requested
		/// flags, so callers get no caption background. The glass state comes from the manager when
		/// one is attached, otherwise from the ribbon.
		/// </summary>
		internal void ResolveCaptionAreaAppearance(bool isActive, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.toolbarsManager != null)
			{
				// With this form display style the caption area background should not be filled,
				// so don't resolve the back color.
				if (this.toolbarsManager.CurrentFormDisplayStyle == FormDisplayStyle.Office2010InitialRelease)
					requestedProps = requestedProps & ~AppearancePropFlags.BackColor;

				this.ResolveCaptionAreaAppearance(isActive, this.toolbarsManager.HasGlassArea, ref appearance, ref requestedProps);
			}
			else
				this.ResolveCaptionAreaAppearance(isActive, this.IsOnGlassArea, ref appearance, ref requestedProps);
		}

		#endregion // Internal Methods

		#endregion // Methods
	}
}
