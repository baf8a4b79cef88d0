/*
 * Shows the ribbon's backstage view and drives its keyboard navigation. Outside design mode it
 * sizes a BackStageViewControl to fill the DockWithinContainer below the ribbon tab area and adds
 * it to that container's Controls; in design mode it drops the menu down as an ordinary popup
 * below the file button. DropDown records the container's size, minimum size and selected ribbon
 * tab, and PerformUpdatesAfterDropDownClose restores them after OnPopupClosed. The nested
 * KeyboardNavigationManager turns keys into lists of KeyAction steps and runs them in order,
 * keeping one focused item per MenuItemsCollection. It also resyncs focus when the backstage
 * manager reports a content tool being opened.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using Infragistics;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UIActionNotification;
using Infragistics.Win.UIAutomation;
using Microsoft.Win32;
using IAutomationProviderFromPoint = Infragistics.Win.UltraWinScrollBar.IAutomationProviderFromPoint;


namespace Infragistics.Win.UltraWinToolbars
{ 
	/// <summary>
	/// Class used to hold and manage NavigationMenu instance.
	/// </summary>
    internal class BackStageMenuAgent : ApplicationMenuAgentBase
    {
		#region KeyboardNavigationManager Nested Class

		/// <summary>
		/// Keeps keyboard focus for the navigation menu and its submenus. Focus is stored per
		/// MenuItemsCollection in toolWithFocus, so going back to a parent collection restores the
		/// item last focused there. collectionWithFocus says which of those entries is the current
		/// one.
		/// </summary>
		internal class KeyboardNavigationManager
		{
			/// <summary>
			/// Steps produced by GetActions and run in list order by PerformAction. None means the
			/// key is not handled. NoOp means the key counts as handled but nothing is done.
			/// </summary>
			internal enum KeyAction
			{
				None,
				NoOp,
				FocusCollection,
				FocusControl,
				FocusLeafContentArea,
				ActivateTool,
				NextTool,
				PreviousTool,
				FirstTool,
				LastTool,
				OpenActiveContentTool,
				ToolClick,
			}

			#region Private Vars

			/// <summary>
			/// Owning agent; supplies the ApplicationMenu2010, the ToolbarsManager and the
			/// PopupControl used by the actions below.
			/// </summary>
			private BackStageMenuAgent menuAgent;

			// Used for the cached list of items on for a particular menu item.
			//
			private List<MenuItemBase> listWithFocus;

			// The collection of tools that contains the tool that is focused.
			//
			private MenuItemsCollection collectionWithFocus;

			// The dictionary of tools for a particular menu item that has focus.
			//
			private Dictionary<MenuItemsCollection, MenuItemBase> toolWithFocus;

			// Used to keep track of when we are opening a menu by keyboard. This implies that the
			// user does not necessarily want that popup's focused item drawn.
			//
			private bool isOpeningPopupByKeyboard;

			// Used to keep track of the last action performed. in the case of a PopupMenuTool sub
			// item, the user has moved the focus via the mouse but when we open it via the keyboard,
			// we have to force the last action to be used for ui so the focus rect appears.
			//
			private UIAction lastUIAction;

			#endregion //Private Vars

			#region Constants

			// Private constants
			//
			private const Keys ARROW_LEFT = Keys.Left;
			private const Keys ARROW_RIGHT = Keys.Right;
			private const Keys ARROW_UP = Keys.Up;
			private const Keys ARROW_DOWN = Keys.Down;
			private const Keys TAB = Keys.Tab;
			private const Keys ENTER = Keys.Return;
            private const Keys SPACE = Keys.Space;

			#endregion //Constants

			#region Constructor

			/// <summary>
			/// Throws for a null agent, then hooks events and seeds focus through Initialize, so a
			/// new instance is ready to take keys at once.
			/// </summary>
			internal KeyboardNavigationManager(BackStageMenuAgent menuAgent)
			{
				if (menuAgent == null)
					throw new ArgumentNullException("menuAgent");

				// Must be set before Initialize, which reads the agent's ToolbarsManager and
				// ApplicationMenu2010.
				this.menuAgent = menuAgent;				

				this.Initialize();
			}

			#endregion //Constructor

			#region Internal Methods

			/// <summary>
			/// Subscribes to the backstage manager and toolbars manager events, then seeds focus
			/// from the active content tool. Each handler is removed before it is added, so calling
			/// this more than once leaves a single subscription. Removal works with a freshly built
			/// delegate because .NET delegates with the same target and method compare equal.
			/// </summary>
			internal void Initialize()
			{
				UltraToolbarsManager manager = menuAgent.ToolbarsManager;

                // We need to trap when a popup item is activated so we can sync our focus state.
                //
                ApplicationMenu2010 fileMenu = menuAgent.ApplicationMenu2010;
                // The backstage events are hooked only when the menu already reports
                // HasBackStageManager; otherwise only the displayed event is hooked.
                BackStageManager bsManager = null != fileMenu && fileMenu.HasBackStageManager ? fileMenu.BackStageManager : null;
                if (null != bsManager)
				{
                    BackStageManager.PopupToolHandler toolOpenedHandler = new BackStageManager.PopupToolHandler(this.OnActiveContentToolOpened);
                    bsManager.ActiveContentToolOpened -= toolOpenedHandler;
                    bsManager.ActiveContentToolOpened += toolOpenedHandler;

                    BackStageManager.PopupToolHandler toolClickedHandler = new BackStageManager.PopupToolHandler(this.OnActiveContentToolClickedWhileOpen);
                    bsManager.ActiveContentToolClickedWhileOpen -= toolClickedHandler;
                    bsManager.ActiveContentToolClickedWhileOpen += toolClickedHandler;
				}

                if (null != manager)
                {
                    EventHandler appMenuDisplayedHandler = new EventHandler(this.OnAfterApplicationMenu2010Displayed);

                    manager.AfterApplicationMenu2010Displayed -= appMenuDisplayedHandler;
					
                    manager.AfterApplicationMenu2010Displayed += appMenuDisplayedHandler;
				}

				// Runs after subscribing, so focus starts on the current active content tool even
				// before the menu is first displayed.
				this.SetInitialFocus(manager);
			}

			/// <summary>
			/// Makes the root navigation collection current and, if the active content tool maps to
			/// a menu item that can be activated, records it as the focused item there.
			/// </summary>
			private void SetInitialFocus(UltraToolbarsManager tbManager)
			{
                 NavigationMenu navigationMenu = this.NavigationMenu;

                // Focus returns to the root collection each time, even if a submenu held it
                // before; entries recorded for submenu collections stay in toolWithFocus.
                collectionWithFocus = navigationMenu.MenuItems;

				PopupToolBase initTool = navigationMenu.ActiveContentTool;
				MenuItemBase menuItem = ToMenuItem(initTool);
				// If the active content tool has no menu item or cannot be activated, whatever was
				// last recorded for the root collection stays focused.
				if (null != menuItem && CanActivate(menuItem))
				{					
					this.SetToolWithFocus(menuItem, this.collectionWithFocus);
				}
			}

			/// <summary>
			/// Returns null when the application menu reports no navigation menu, so callers that
			/// dereference it depend on one existing.
			/// </summary>
			internal NavigationMenu NavigationMenu
			{
				get
				{
					ApplicationMenu2010 fileMenu = this.menuAgent.ApplicationMenu2010;

					if (false == fileMenu.HasNavigationMenu)
						return null;

					return fileMenu.NavigationMenu;
				}
			}

            // We now track the tool that has focus by the collection that contains that item.
            //
            private List<MenuItemBase> GetListWithFocus(MenuItemsCollection menuItems)
            {
                // Null, disposed or empty collections give null instead of a list. Otherwise the
                // shared cached list is rebuilt from menuItems on every call, so an earlier result
                // changes when this runs again.
                if (null == menuItems || menuItems.Disposed)
                    return null;

                if (0 == menuItems.Count)
                    return null;

                PopulateMenuItemList(ref this.listWithFocus, menuItems);

                return this.listWithFocus;
            }

			/// <summary>
			/// The item recorded for the current collection, or null when none has been recorded.
			/// </summary>
			internal MenuItemBase FocusedTool
			{
				get { return this.GetToolWithFocus(this.collectionWithFocus); }
			}

			/// <summary>
			/// Returns null rather than throwing when the collection or dictionary is missing or
			/// has no entry for the collection.
			/// </summary>
			private MenuItemBase GetToolWithFocus(MenuItemsCollection collection)
			{
				if (null == collection || null == this.toolWithFocus ||
					false == this.toolWithFocus.ContainsKey(collection))
					return null;

				return this.toolWithFocus[collection];
			}

			
			/// <summary>
			/// Records menuItem as the focused item for collection and returns true. It returns
			/// false and changes nothing when collection is null, the item or its Tool is null, or
			/// the item cannot be activated. The dictionary is created on the first successful
			/// call.
			/// </summary>
			private bool SetToolWithFocus(MenuItemBase menuItem, MenuItemsCollection collection)
			{
				if (null == collection)
					return false;

                ToolBase tool = null != menuItem
                    ? menuItem.Tool
                    : null;

				if (null == tool || false == KeyboardNavigationManager.CanActivate(menuItem))
					return false;

				if (null == this.toolWithFocus)
					this.toolWithFocus = new Dictionary<MenuItemsCollection, MenuItemBase>();

				// An existing entry for the collection is overwritten by the assignment below, so
				// each collection holds at most one focused item.
				if (false == this.toolWithFocus.ContainsKey(collection))
					this.toolWithFocus.Add(collection, null);

				this.toolWithFocus[collection] = menuItem;
				return true;
			}

			/// <summary>
			/// Fills list with the items of menuItems that pass CanActivate(MenuItemBase), in their
			/// original order. A null list is allocated with the collection's count as its
			/// capacity; otherwise the list is cleared and reused. Indices into the result skip
			/// inactive items: with items A, B (disabled), C the list is [A, C], so C is at index
			/// 1.
			/// </summary>
			private static void PopulateMenuItemList(ref List<MenuItemBase> list, MenuItemsCollection menuItems)
			{
				if (null == list)
					list = new List<MenuItemBase>(menuItems.Count);
				else
					list.Clear();

				for (int i = 0, count = menuItems.Count; i < count; i++)
				{
					MenuItemBase tool = menuItems[i];

					if (false == KeyboardNavigationManager.CanActivate(tool))
						continue;

					list.Add(tool);
				}
			}

			/// <summary>
			/// Maps a popup tool to its MenuItemBase by asking the menu agent that shows it. That
			/// agent is the owning PopupMenuTool's agent when the tool sits in a submenu, and
			/// otherwise the agent of the ribbon's active application menu. Gives null for a null
			/// tool or when no agent is found.
			/// </summary>
			private static MenuItemBase ToMenuItem(PopupToolBase tool)
			{
				if (null == tool)
					return null;

				UltraToolbarsManager manager = tool.ToolbarsManager;
				Ribbon ribbon = null != manager ? manager.Ribbon : null;
				ApplicationMenuBase fileMenu = null != ribbon ? ribbon.ActiveApplicationMenu : null;

				PopupMenuTool owner = tool.OwningMenu;
				MenuAgentBase menuAgent = null != owner ? owner.MenuAgent : fileMenu.MenuAgent;

				if (null == menuAgent)
					return null;

				return menuAgent.GetMenuItemFromTool(tool);
			}

			#region ProcessNavigationKey
			
			/// <summary>
			/// Reads the live modifier state from Control.ModifierKeys and treats the key as real
			/// input rather than a simulation.
			/// </summary>
			internal bool ProcessNavigationKey(Keys keyCode)
			{
				// pass through the modifier keys
				bool controlKey = (Control.ModifierKeys & Keys.Control) == Keys.Control;
				bool shiftKey = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;

				return this.ProcessNavigationKey(keyCode, controlKey, shiftKey, false);
			}

			/// <summary>
			/// Turns the key into actions, runs them and redraws the application menu when they
			/// were handled. lastUIAction is set to KeyDown whether or not the key was handled, so
			/// ShouldDrawFocused shows the focus rectangle until a mouse-driven SyncFocus sets it
			/// back to Click.
			/// </summary>
			internal bool ProcessNavigationKey(Keys keyCode, bool controlKey, bool shiftKey, bool isSimulation)
			{
				bool retVal = false;
				MenuItemsCollection newCollectionFocus;
				List<KeyAction> actions = this.GetActions(keyCode, controlKey, shiftKey,
					out newCollectionFocus);

				// get the action to use based on the key
				retVal = this.PerformAction(actions, newCollectionFocus, isSimulation);

				if (retVal)
					this.RefreshDisplay();

				this.lastUIAction = UIAction.KeyDown;

				return retVal;
			}

			/// <summary>
			/// Chooses the actions for a key and, through collectionToFocus, the collection that
			/// FocusCollection, FocusControl or FocusLeafContentArea should use. The result always
			/// holds at least one entry, with None when nothing applies. Some keys are mapped by
			/// calling this method again with another key: Tab on a popup tool and Enter/Space
			/// become Right, and plain Tab and Shift+Tab become Down and Up.
			/// </summary>
			private List<KeyAction> GetActions(Keys keyCode, bool controlKey, bool shiftKey,
				out MenuItemsCollection collectionToFocus)
			{
                List<KeyAction> actions = new List<KeyAction>(1);

				PopupToolBase activeFileMenuTool = this.NavigationMenu.ActiveContentTool;

                MenuItemsCollection rootCollection = this.NavigationMenu.MenuItems;
                // Looks up the focused item in the current collection, or in the root collection
                // when no collection is current yet.
                MenuItemBase menuItemWithFocus = this.GetToolWithFocus(collectionWithFocus ?? rootCollection);
				ToolBase toolWithFocus = null != menuItemWithFocus ? menuItemWithFocus.Tool : null;

				PopupToolBase popupToolWithFocus = toolWithFocus as PopupToolBase;
				PopupMenuTool menuTool = toolWithFocus as PopupMenuTool;
				PopupControlContainerToolBase controlContainerTool = toolWithFocus as PopupControlContainerToolBase;

                // When a control hosted by a popup control container tool holds keyboard focus,
                // the key is left to that control as None. collectionToFocus is still assigned
                // because it is an out parameter.
                if (this.menuAgent.PopupControlContainerToolHasFocus)
                {
                    // We weren't considering when the control on the popupcontrolcontainertool has focus.
                    //
					collectionToFocus = null;
                    actions.Clear();
                    actions.Add(KeyAction.None);

                    return actions;
                }

				// Defaults the current collection to the root before any key is mapped, so the
				// branches below can compare against rootCollection.
				if (null == this.collectionWithFocus)
					this.collectionWithFocus = rootCollection;

				collectionToFocus = this.collectionWithFocus;
				
				// this determines the action to take based on the current key access and
				// if so ctrl, shift, or neither of those were pressed with the original key.
				switch (keyCode)
				{
					// Up and Down move within the current collection. With Ctrl held no action is
					// added, so the key ends up as None and is not handled.
					case Keys.Up:
					case Keys.Down:
						{
							if (false == controlKey)
							{
								bool previous = keyCode == Keys.Up;
								actions.Add(previous ? KeyAction.PreviousTool : KeyAction.NextTool);
							}
							break;
						}
					case Keys.Tab:
						{
							// Ctrl+Tab always returns to the root collection and then moves to the
							// next item there, or to the previous item with Shift.
							if (controlKey)
							{
                                collectionToFocus = rootCollection;
								actions.Add(KeyAction.FocusCollection);
								actions.Add(shiftKey ? KeyAction.PreviousTool : KeyAction.NextTool);
							}
                            else if (shiftKey && this.collectionWithFocus == rootCollection)
                            {
                                // Shift+Tab from the root jumps backward into the content shown
                                // for the last entry of the backstage MenuInfoList. Anything else
                                // gives NoOp, which marks the key handled without moving focus.
                                bool focusedContentControl = false;
                                BackStageManager bsManager = this.menuAgent.ApplicationMenu2010.BackStageManager;
                                List<BackStageManager.MenuInfo> menuInfoList = null != bsManager
                                    ? bsManager.MenuInfoList
                                    : null;

                                if (null != menuInfoList && menuInfoList.Count > 0)
                                {
                                    // The last MenuInfo is used as the innermost open content. A
                                    // menu tool hands over its item collection; a control
                                    // container leaves collectionToFocus null so
                                    // FocusLeafContentArea focuses its hosted control.
                                    BackStageManager.MenuInfo lastInfo = menuInfoList[menuInfoList.Count - 1];
                                    PopupControlContainerToolBase popupControlContainer = lastInfo.Tool as PopupControlContainerToolBase;
                                    PopupMenuTool popupMenuTool = lastInfo.Tool as PopupMenuTool;

                                    if (null != popupControlContainer || null != popupMenuTool)
                                    {
                                        // we don't really need to track the focus recording on the
                                        // last one since it won't repond to keyboard anyway
                                        collectionToFocus = null != popupMenuTool
                                            ? popupMenuTool.MenuAgent.MenuItems
                                            : null;

                                        focusedContentControl = true;
                                    }
                                }

                                actions.Add(focusedContentControl
                                    ? KeyAction.FocusLeafContentArea
                                    : KeyAction.NoOp);
                            }
							else if (null != this.collectionWithFocus)
							{
								// Tab on a popup tool in a collection: Shift+Tab goes back to the
								// parent collection, where the item recorded earlier becomes
								// current again. Plain Tab behaves like Right, entering the
								// submenu or the hosted control.
								if (toolWithFocus is PopupToolBase)
								{
									// for dropdowns simulate the right arrow down key and the children will
									// handle the shift + tab
									if (shiftKey)
									{
										collectionToFocus = this.GetParentCollection(this.collectionWithFocus);
										actions.Add(KeyAction.FocusCollection);
									}
									else
									{
                                        MenuItemsCollection newCollectionToFocus;
                                        // The recursive call replaces the whole action list, so
                                        // only the Right-arrow actions run.
                                        actions = this.GetActions(Keys.Right, false, false, out newCollectionToFocus);										
										collectionToFocus = newCollectionToFocus;
									}
								}
								else
								{
                                    // For a non-popup item, Shift+Tab on the first activatable
                                    // item of a submenu leaves for the parent collection. The
                                    // parent's recorded item is activated if it exists; otherwise
                                    // the parent's last item is focused. Example: list [A, C] with
                                    // A focused gives index 0, so focus moves up.
                                    if (shiftKey)
                                    {
                                        // If we are at the first item of a sub collection, we want to focus the parent
                                        // collection instead of trying to activate the first item.
                                        //
                                        List<MenuItemBase> menuItemsList = this.GetListWithFocus(this.collectionWithFocus);

                                        int index = null != menuItemsList ? menuItemsList.IndexOf(menuItemWithFocus) : -1;
                                        if (0 == index)
                                        {
                                            collectionToFocus = this.GetParentCollection(this.collectionWithFocus);
                                            actions.Add(KeyAction.FocusCollection);

                                            MenuItemBase focusedParentItem = this.GetToolWithFocus(collectionToFocus);
                                            actions.Add(null != focusedParentItem
                                                ? KeyAction.ActivateTool
                                                : KeyAction.LastTool);
                                            // Leaves the switch with the parent-focus actions; the
                                            // Up/Down mapping below is skipped.
                                            break;
                                        }
                                    }

                                    // Otherwise Tab and Shift+Tab act as Down and Up. The
                                    // recursive call returns the current collection unchanged, so
                                    // the assignment keeps focus in the same collection.
                                    MenuItemsCollection newCollectionToFocus;
                                    actions = this.GetActions(shiftKey ? Keys.Up : Keys.Down, false, false, out newCollectionToFocus);
									this.collectionWithFocus = newCollectionToFocus;
								}								
							}

							break;
						}
					// Right enters a menu tool whose Tools collection exists and is not empty. The
					// item recorded earlier for that submenu is activated again, or its first item
					// is focused when none is recorded.
					case Keys.Right:
						{
							if (null != menuTool && 
								menuTool.HasToolsCollectionBeenCreated && 
								menuTool.Tools.Count > 0)
							{
								collectionToFocus = menuTool.MenuAgent.MenuItems;
                                actions.Add(KeyAction.FocusCollection);

                                MenuItemBase newMenuItemWithFocus = this.GetToolWithFocus(collectionToFocus);
                                actions.Add(null != newMenuItemWithFocus
                                    ? KeyAction.ActivateTool
                                    : KeyAction.FirstTool);
							}
                            // We need to be able to navigate a popup containing a form or view.
                            //
                            else if (null != controlContainerTool)
                            {
                                // A popup control container has no menu collection to track, so
                                // the current collection becomes null and the hosted control gets
                                // focus instead.
                                collectionToFocus = null;
                                actions.Add(KeyAction.FocusControl);
                            }

							break;
						}
                    // Support for keyboard activation of controls.
					//
                    case Keys.Space:
					case Keys.Enter:
                        {
                            // Enter or Space on a popup tool is handled exactly as Right, so it
                            // never gives ToolClick. Any other focused item is clicked.
                            if (null != popupToolWithFocus )
							{
                                return this.GetActions(Keys.Right, false, false, out collectionToFocus);
							}
							else
							{
                                actions.Add(KeyAction.ToolClick);
                            }
                            break;
						}
					// These keys produce no action and fall through to None, so they are passed on
					// unhandled.
					case Keys.PageUp:
					case Keys.PageDown:
					case Keys.End:
					case Keys.Home:
					case Keys.Left:
						break;
				}

				if (0 == actions.Count)
					actions.Add(KeyAction.None);

				return actions;
			}

			/// <summary>
			/// Returns false only when the first action is None, and true without doing anything
			/// for NoOp. Otherwise every action runs in order and the result is true even if some
			/// single action did nothing.
			/// </summary>
			private bool PerformAction(List<KeyAction> actions, MenuItemsCollection collectionToFocus, bool isSimulation)
			{
                if (null == actions || 0 == actions.Count || KeyAction.None == actions[0])
					return false;

				if (actions[0] == KeyAction.NoOp)
					return true;

				foreach (KeyAction action in actions)
					this.PerformAction(action, collectionToFocus, isSimulation);

				return true;
			}

			/// <summary>
			/// Runs one action against collectionWithFocus. FirstTool, LastTool, NextTool,
			/// PreviousTool and FocusLeafContentArea call back in with ActivateTool or LastTool,
			/// and ActivateTool may call back with OpenActiveContentTool. Each handled call dirties
			/// the menu's UI element, so a chain redraws once per step.
			/// </summary>
			private bool PerformAction(KeyAction action, MenuItemsCollection collectionToFocus, bool isSimulation)
			{
				bool handled = false;
				NavigationMenu navigationMenu = this.NavigationMenu;

				switch (action)
				{
					case KeyAction.None:
						
						// nothing to do
						handled = true;
						break;
					case KeyAction.FocusCollection:
						{
							// Only switches the current collection; the item recorded for the new
							// collection becomes focused without being activated.
							this.collectionWithFocus = collectionToFocus;
							handled = true;
							break;
						}
                    case KeyAction.FocusControl:
                        {
                            // To support focusing the a control on the popup control we don't
                            // need to create a menu collection for the content tool on the popup 
                            // as these will not have key access characters.
                            //
                            MenuItemBase menuItem = this.GetToolWithFocus(this.collectionWithFocus);
                            PopupControlContainerToolBase popupControlContainer = null != menuItem ? menuItem.Tool as PopupControlContainerToolBase : null;

                            this.collectionWithFocus = collectionToFocus;
                            Control control = null != popupControlContainer ? popupControlContainer.Control : null;
                            KeyboardNavigationManager.FocusControl(control);

                            handled = true;
                            break;
                        }
					// Focuses the first or last activatable item of the current collection and
					// activates it. Nothing happens when the collection is missing or has no
					// activatable items.
					case KeyAction.FirstTool:
					case KeyAction.LastTool:
						if (null != this.collectionWithFocus)
						{
							List<MenuItemBase> menuItemsList = this.GetListWithFocus(this.collectionWithFocus);

							if (null != menuItemsList && menuItemsList.Count > 0)
							{                                
								bool first = action == KeyAction.FirstTool;
								MenuItemBase tool = first 
									? menuItemsList[0] 
									: menuItemsList[menuItemsList.Count - 1];

								this.SetToolWithFocus(tool, this.collectionWithFocus);
								this.PerformAction(KeyAction.ActivateTool, this.collectionWithFocus, isSimulation);
							}
						}
						break;
					case KeyAction.NextTool:
					case KeyAction.PreviousTool:					         
						{
							// With no focused item, Next starts at -1 and Previous starts at
							// count, so the first move lands on the first or last item. An item
							// that is focused but no longer activatable has IndexOf -1, so Next
							// goes to index 0.
							bool previous = action == KeyAction.PreviousTool;

							List<MenuItemBase> itemList = this.GetListWithFocus(this.collectionWithFocus);
							int count = null != itemList ? itemList.Count : 0;

							if (0 != count)
							{
								MenuItemBase tool = this.GetToolWithFocus(this.collectionWithFocus);
								int index = null != tool
									? itemList.IndexOf(tool)
									: previous ? count : -1;

								int newIndex = previous ? index - 1 : index + 1;

								// Only the root collection wraps. Example: count 3 with index 2
								// focused gives Next 3, which wraps to 0 at the root. In a
								// submenu, 3 is out of range, so focus stays put but the action
								// still counts as handled.
								if (this.collectionWithFocus == navigationMenu.MenuItems)
								{
                                    // If we've reached the end we should loop to the other collection
                                    // but the same as ribbon where content tool's loop as well.
                                    //
                                    if (newIndex >= count)
										newIndex = 0;
									else if (newIndex < 0)
										newIndex = count - 1;
								}

								if (newIndex >= 0 && newIndex < count)
								{
									this.SetToolWithFocus(itemList[newIndex], this.collectionWithFocus);
									this.PerformAction(KeyAction.ActivateTool, this.collectionWithFocus, isSimulation);									
								}

								handled = true;
							}

							break;
						}
					// Opens the focused popup tool if CanOpen allows it. It is opened by keyboard
					// so that the opened notification does not resync focus and clear the focus
					// rectangle.
					case KeyAction.OpenActiveContentTool:
						{
							if (null != collectionWithFocus)
							{
								// this is to let the minimize double click processing finish or the proppad's
								// keyboard double click will cause it to reopen
								if (isSimulation)
								{
									Application.DoEvents();
								}

								MenuItemBase menuItem = this.GetToolWithFocus(this.collectionWithFocus);
								ToolBase toolWithFocus = null != menuItem ? menuItem.Tool : null;

								// after performing the action, see if the tool is open/visible because maybe
								// we just closed it.
								PopupToolBase popupToolWithFocus = null != toolWithFocus ? toolWithFocus as PopupToolBase : null;
								if (null != popupToolWithFocus && KeyboardNavigationManager.CanOpen(popupToolWithFocus))
								{
									this.OpenPopup(popupToolWithFocus, true);
									handled = true;
								}
							}
							break;
						}
					// Clicks the focused item if it is not a PopupMenuTool. The click happens only
					// when the manager accepted it as ActiveTool and the tool is visible.
					case KeyAction.ToolClick:
						{
							MenuItemBase menuItem = this.GetToolWithFocus(this.collectionWithFocus);
							ToolBase toolWithFocus = null != menuItem ? menuItem.Tool : null;

							if (KeyboardNavigationManager.GeneratesToolClick(toolWithFocus))
							{
								UltraToolbarsManager toolbarsManager = this.NavigationMenu.ToolbarsManager;

								if (null != toolbarsManager)
								{
									toolbarsManager.ActiveTool = toolWithFocus;

									if (toolWithFocus == toolbarsManager.ActiveTool &&
										toolWithFocus.VisibleResolved)
									{
										// Tools that close the menu on click close it before
										// OnClick, so a dialog opened by the click is not covered
										// by the backstage view. menuItem is non-null here because
										// toolWithFocus came from it.
										if (KeyboardNavigationManager.CloseOnToolClick(toolWithFocus))
										{
											// We should close the dropdown first so that if the click causes
											// a dialog to show it will not be over top of the dropdown.
											//
											menuAgent.ApplicationMenu2010.CloseDropDown();
											menuItem.OnClick();
										}
										else
											menuItem.OnClick();

										handled = true;
									}
								}
							}

							break;
						}
					// Makes the focused tool the manager's ActiveTool and scrolls it into view in
					// the BackStageViewControl. A popup tool is opened if it became active, and a
					// non-popup tool that can enter edit mode enters it.
					case KeyAction.ActivateTool:
						{
							// this is to let the minimize double click processing finish or the proppad's
							// keyboard double click will cause it to reopen
							if (isSimulation)
							{
								Application.DoEvents();
							}

                            MenuItemBase menuItem = this.GetToolWithFocus(this.collectionWithFocus);
                            ToolBase toolWithFocus = null != menuItem ? menuItem.Tool : null;
                            PopupToolBase popupToolWithFocus = toolWithFocus as PopupToolBase;

                            UltraToolbarsManager toolbarsManager = this.NavigationMenu.ToolbarsManager;
							if (null != toolbarsManager)
							{
								toolbarsManager.ActiveTool = toolWithFocus;
                            }

                            BackStageViewControl viewControl = this.menuAgent.PopupControl as BackStageViewControl;
                            viewControl.BringIntoView(toolWithFocus);

							// Opening is skipped when the manager did not make the popup tool
							// active, for example when it refused the assignment.
							if (null != popupToolWithFocus && toolbarsManager.ActiveTool == popupToolWithFocus)
							{
								this.PerformAction(KeyAction.OpenActiveContentTool, this.collectionWithFocus, isSimulation);
							}
							else if (null == popupToolWithFocus && null != toolWithFocus && 
                                toolWithFocus.CanEnterEditMode)
							{
                                toolWithFocus.EnterEditMode(false);
							}

							handled = true;
							break;
						}
                    case KeyAction.FocusLeafContentArea:
                        {
                            // When a collection was chosen, that submenu becomes current and its
                            // last item is focused, matching Shift+Tab moving backward. Otherwise
                            // the hosted control of the last MenuInfo container gets focus, but
                            // only when that container has an owning menu.
                            if (null != collectionToFocus)
                            {
                                this.collectionWithFocus = collectionToFocus;
                                this.PerformAction(KeyAction.LastTool, this.collectionWithFocus, isSimulation);
                            }
                            else
                            {
                                BackStageManager bsManager = this.menuAgent.ApplicationMenu2010.BackStageManager;
                                List<BackStageManager.MenuInfo> menuInfoList = null != bsManager
                                    ? bsManager.MenuInfoList
                                    : null;

                                if (null != menuInfoList && menuInfoList.Count > 0)
                                {
                                    BackStageManager.MenuInfo lastInfo = menuInfoList[menuInfoList.Count - 1];
                                    PopupControlContainerToolBase popupControlContainer = lastInfo.Tool as PopupControlContainerToolBase;

                                    if (null != popupControlContainer && null != popupControlContainer.OwningMenu)
                                    {
                                        KeyboardNavigationManager.FocusControl(popupControlContainer.Control);
                                    }
                                }
                            }

                            handled = true;
                            break;
                        }
					// NoOp and any value not listed here count as unhandled when performed one by
					// one.
					default:
						handled = false;
						break;
				}

				if (handled)
					this.RefreshDisplay();

				return handled;
			}

			/// <summary>
			/// Gets the collection of items that contains the collection whose
			/// items have focus.
			/// </summary>
			/// <param name="collectionWithFocus"></param>
			/// <returns></returns>
			private MenuItemsCollection GetParentCollection(MenuItemsCollection collectionWithFocus)
			{
				if (null == collectionWithFocus)
					return null;

				MenuItemsCollection parentCollection = null;
				PopupToolBase popupTool = collectionWithFocus.MenuAgent.PopupTool;

				if (null != popupTool)
				{
					if (popupTool.OwnerIsApplicationMenu2010NavigationMenu)
					{
						parentCollection = this.NavigationMenu.MenuItems;
					}
					else
					{
						PopupMenuTool menuTool = popupTool.OwningMenu;
						MenuAgentBase menuAgent = null != menuTool ? menuTool.MenuAgent : null;

						parentCollection = null != menuAgent
							? menuAgent.MenuItems
							: null;
					}
				}

				return parentCollection;
			}

			/// <summary>
			/// Finds the collection that contains tool: the owning submenu's items first, then the
			/// navigation menu's items, else null.
			/// </summary>
			private MenuItemsCollection GetParentCollection(ToolBase tool)
			{
				if (null == tool)
					return null;

				PopupMenuTool owningMenu = tool.OwningMenu;
				if (null != owningMenu)
					return owningMenu.MenuAgent.MenuItems;

				NavigationMenu navigationMenu = tool.OwningApplicationMenu2010NavigationMenu;
				if (null != navigationMenu)
					return navigationMenu.MenuItems;

				return null;
			}

			/// <summary>
			/// Sets isOpeningPopupByKeyboard during DropDown so the opened-notification handlers
			/// skip their focus sync. The finally clears the flag even if DropDown throws. Returns
			/// whether the popup ended up open.
			/// </summary>
			private bool OpenPopup(PopupToolBase popup, bool byKeyboard)
			{
				if (null == popup)
					return false;

				try
				{
					if (byKeyboard)
						this.isOpeningPopupByKeyboard = true;

					popup.DropDown();

					return popup.IsOpen;
				}
				finally
				{
					if (byKeyboard)
						this.isOpeningPopupByKeyboard = false;
				}
			}

			/// <summary>
			/// Marks the application menu's UI element dirty so focus changes are redrawn.
			/// </summary>
			private void RefreshDisplay()
			{
				ApplicationMenu2010 ribbon = this.menuAgent.ApplicationMenu2010;
				ribbon.DirtyUIElement();
			}
			#endregion //ProcessNavigationKey

			#endregion //Internal Methods
			
			/// <summary>
			/// True only when the current collection's recorded item wraps this tool. Items
			/// recorded for other collections do not count as focused.
			/// </summary>
			internal bool IsFocused(ToolBase tool)
			{
				if (null == tool || null == this.collectionWithFocus || null == this.toolWithFocus)
					return false;

                MenuItemBase menuItem = null;
                this.toolWithFocus.TryGetValue(this.collectionWithFocus, out menuItem);

				return null != menuItem && menuItem.Tool == tool;
			}

            /// <summary>
            /// Same test as above, comparing the menu item itself by reference rather than its
            /// tool.
            /// </summary>
            internal bool IsFocused(MenuItemBase tool)
            {
                if (null == tool || null == this.collectionWithFocus || null == this.toolWithFocus)
                    return false;

                MenuItemBase menuItem = null;
                this.toolWithFocus.TryGetValue(this.collectionWithFocus, out menuItem);

                return tool == menuItem;
            }

			/// <summary>
			/// The focus rectangle is drawn only when the last input was a key; after a
			/// mouse-driven sync lastUIAction is Click and this returns false.
			/// </summary>
			internal bool ShouldDrawFocused(ToolBase tool)
			{
                if (false == this.IsFocused(tool))
                    return false;

				return UIAction.KeyDown == this.lastUIAction;
			}

            internal bool ShouldDrawFocused(MenuItemBase tool)
            {
                if (false == this.IsFocused(tool))
                    return false;

                return UIAction.KeyDown == this.lastUIAction;
            }

			/// <summary>
			/// Re-seeds focus from the active content tool each time the application menu is
			/// displayed.
			/// </summary>
			private void OnAfterApplicationMenu2010Displayed(object sender, EventArgs e)
			{
				this.SetInitialFocus(sender as UltraToolbarsManager);
			}

			/// <summary>
			/// Syncs focus to the opened popup and hides the focus rectangle, unless the opening
			/// came from OpenPopup.
			/// </summary>
			private void OnPopupDropDown(UltraToolbarsManager sender, PopupToolBase popupTool)
			{
				if (false == this.isOpeningPopupByKeyboard)
					this.SyncFocus(popupTool, true, true);
			}

            // Sync our focus when a popup item is activated.
            //
            private void OnActiveContentToolOpened(BackStageManager sender, PopupToolBase popupTool)
            {
                // A content tool opened by mouse or code moves keyboard focus to it and hides the
                // focus rectangle. Openings started by OpenPopup are skipped because focus already
                // points at that tool.
                if (null != popupTool && false == this.isOpeningPopupByKeyboard)
                    this.SyncFocus(popupTool, true, true);
            }
            /// <summary>
            /// Clicking the content tool that is already open resyncs focus but keeps lastUIAction,
            /// so a focus rectangle from earlier keyboard use stays visible.
            /// </summary>
            private void OnActiveContentToolClickedWhileOpen(BackStageManager sender, PopupToolBase popupTool)
            {
                if (null != popupTool)
                    this.SyncFocus(popupTool, false, false);
            }

			// Add some logic to bring the focus in sync.
			//
			private void SyncFocus(ToolBase tool, bool isOpening, bool removeFocusRect)
			{
                // Does nothing while the application menu is closed. Otherwise it switches to the
                // collection that contains tool, records the tool's menu item there and activates
                // it.
                ApplicationMenu2010 fileMenu = this.menuAgent.ApplicationMenu2010;
                if (false == fileMenu.IsOpen)
                    return;

				PopupToolBase popup = tool as PopupToolBase;

                MenuItemsCollection parentCollection = this.GetParentCollection(tool);

				if (this.collectionWithFocus != parentCollection)
					this.PerformAction(KeyAction.FocusCollection, parentCollection, false);
				
                MenuAgentBase agent = null != this.collectionWithFocus ? this.collectionWithFocus.MenuAgent : null;
                // The menu item is looked up through the agent of the newly current collection. If
                // none is found, SetToolWithFocus refuses it and the earlier entry stays.
                MenuItemBase menuItem = null != agent ? agent.GetMenuItemFromTool(tool) : null;

				if (this.GetToolWithFocus(this.collectionWithFocus) != menuItem)
					this.SetToolWithFocus(menuItem, this.collectionWithFocus);

				// Activation runs even when the focused item did not change; it reopens a popup
				// tool only when CanOpen allows it.
				this.PerformAction(KeyAction.ActivateTool, this.collectionWithFocus, false);

				// Setting Click makes ShouldDrawFocused return false until the next key press.
				if (removeFocusRect)
					this.lastUIAction = UIAction.Click;
			}

			/// <summary>
			/// Clears the focus state and removes the same handlers Initialize added, using new
			/// delegates that compare equal to the subscribed ones.
			/// </summary>
			internal void Dispose()
			{
                this.collectionWithFocus = null;
                this.toolWithFocus = null;
                this.listWithFocus = null;

				UltraToolbarsManager manager = menuAgent.ToolbarsManager;

                ApplicationMenu2010 fileMenu = menuAgent.ApplicationMenu2010;
                BackStageManager bsManager = null != fileMenu && fileMenu.HasBackStageManager ? fileMenu.BackStageManager : null;
                if (null != bsManager)
                {
                    bsManager.ActiveContentToolOpened -= new BackStageManager.PopupToolHandler(this.OnActiveContentToolOpened);
                    bsManager.ActiveContentToolClickedWhileOpen -= new BackStageManager.PopupToolHandler(this.OnActiveContentToolClickedWhileOpen);
                }

                if (null != manager)
                {
					manager.AfterApplicationMenu2010Displayed -= new EventHandler(OnAfterApplicationMenu2010Displayed);
				}
			}

			/// <summary>
			/// Any tool that is not a PopupToolBase cannot be opened.
			/// </summary>
			internal static bool CanOpen(ToolBase tool)
			{
				return KeyboardNavigationManager.CanOpen(tool as PopupToolBase);
			}

			/// <summary>
			/// A popup can be opened only if it is enabled and neither open nor in the middle of
			/// opening, so an opening popup is not dropped down twice.
			/// </summary>
			internal static bool CanOpen(PopupToolBase popupTool)
			{
				return null != popupTool && popupTool.EnabledResolved && 
					false == popupTool.IsOpen && false == popupTool.IsOpening;
			}

			/// <summary>
			/// A tool must be non-null, enabled, visible and report CanActivate.
			/// </summary>
			internal static bool CanActivate(ToolBase tool)
			{
				// Since MenuItems can Disable/Enable Visibility separate from the resolved instances, we need to test both.
				return null != tool && tool.EnabledResolved && tool.VisibleResolved && tool.CanActivate;
			}

			/// <summary>
			/// Checks the menu item's own Enabled and CanActivate, which can differ from the
			/// resolved state of its tool.
			/// </summary>
			internal static bool CanActivate(MenuItemBase menuItem)
			{
                return null != menuItem && menuItem.Enabled && menuItem.CanActivate;
			}

			/// <summary>
			/// PopupMenuTool instances are excluded; keys reach their submenu through Right
			/// instead.
			/// </summary>
			internal static bool GeneratesToolClick(ToolBase tool)
			{
                return null != tool && !(tool is PopupMenuTool);
            }

			/// <summary>
			/// Only non-popup tools whose ClosesApplicationMenuOnToolClick is set close the menu on
			/// click.
			/// </summary>
			internal static bool CloseOnToolClick(ToolBase tool)
			{
				return null != tool && tool.ClosesApplicationMenuOnToolClick && 
					// We should just close the ribbon when these are clicked.
					false == tool is PopupToolBase;
			}

            /// <summary>
            /// Returns false for a null control or one that cannot take focus; otherwise reports
            /// whether focus actually landed on it.
            /// </summary>
            private static bool FocusControl(Control control)
            {
                if (null == control || false == control.CanFocus)
                    return false;

                ToolbarsManagerUtilities.FocusControl(control);

                return control.Focused;
            }
		}

		#endregion //KeyboardNavigationManager Nested Class

        #region Private Members

        /// <summary>
        /// 500x400 is the preferred size returned when there is no container or manager, and the
        /// fallback value of windowMinSize.
        /// </summary>
        private Size MIN_BACKSTAGE_CONTAINER_SIZE = new Size(500, 400);

        /// <summary>
        /// Written by GetPopupControl through CalculateRequiredDropDownSize and used as the new
        /// BackStageViewControl's size.
        /// </summary>
        private Size preferredSize;

        // While drawing the button we need to be consistent in where we tell the
        // CalculateRequiredDropDownSize the elements are positioned, i.e. the
        // rect of the ribbon tab item area as this rect is relative to where the 
        // file button will ultimately be displayed.
        //
        private Rectangle fileMenuButtonRect;
        /// <summary>
        /// originalSizeOfContainer and originalMinSizeOfContainer are captured in DropDown and
        /// restored in PerformUpdatesAfterDropDownClose.
        /// </summary>
        private Size originalSizeOfContainer;
        /// <summary>
        /// Container size right after the minimum size is applied; the original size is restored
        /// only if the container still has this size.
        /// </summary>
        private Size autoSizedContainerSize;
        private Size originalMinSizeOfContainer;
        /// <summary>
        /// Ribbon tab selected before the backstage view opened; it is cleared while the view is
        /// shown and restored after close.
        /// </summary>
        private ITabItem lastSelectedTab;
        /// <summary>
        /// Created on first use of KeyNavigationManager and disposed in OnDispose.
        /// </summary>
        private KeyboardNavigationManager keyNavigationManager;

        #region CalculateDropdownSizeReentrant

        /// <summary>
        /// True while CalculateRequiredDropDownSize lays out the ribbon, exposed through
        /// IsCalculatingDropDownSize.
        /// </summary>
        private bool isCalculatingDropDownSize;

        #endregion //CalculateDropdownSizeReentrant

        /// <summary>
        /// Control sizes recorded by other code through InitialControlsSize; OnPopupClosed restores
        /// each and empties the dictionary.
        /// </summary>
        private IDictionary<Control, Size> initialControlsSize;

        #endregion //Private Vars

        #region Constructor
        /// <summary>
		/// Creates an instance of the <see cref="BackStageMenuAgent"/> object.
		/// </summary>
		internal BackStageMenuAgent( ApplicationMenu2010 fileMenu )
			: base( fileMenu )
		{
		}

		#endregion //Constructor

		#region Base Overrides

        #region CalculateRequiredDropDownSize

        /// <summary>
        /// Only preferredSize carries a result; the other outputs are always zero. The view fills
        /// the container's client area below the ribbon tab item area, inset by the form border on
        /// the sides and bottom. Example: client 1000x700, tab area bottom 120 and border 4 give
        /// 992 wide (1000 - 2*4) by 576 high (700 - 120 - 4). With no container or manager, 500x400
        /// is returned.
        /// </summary>
        internal override void CalculateRequiredDropDownSize(out Size minSize, out Size preferredMinSize, out Size preferredSize, out Size maxSize)
        {
            Control container = this.ContainerControl;
            preferredSize = MIN_BACKSTAGE_CONTAINER_SIZE;

            Size sizeZero = new Size(0, 0);
            minSize = preferredMinSize = maxSize = sizeZero;

            if ( null == container )
                return;

            UltraToolbarsManager manager = this.ToolbarsManager;
            if ( manager == null )
                return;

            Size windowMinSize = MIN_BACKSTAGE_CONTAINER_SIZE;
            bool resizeToMax = false;

            if ( container is Form && false == manager.IsDesignMode )
            {
                ApplicationMenu2010 appMenu = this.ApplicationMenu2010;
                if ( null != appMenu )
                    windowMinSize = appMenu.MinimumFormSize;

                resizeToMax = ((Form)container).WindowState == FormWindowState.Maximized;
            }   

            // We should only clear the dirty flags under certain circumstances as 
            // otherwise dynamically changing the items while the ribbon is open
            // could cause them not to be repositioned.
            //
            Ribbon ribbon = this.FileMenu.Ribbon;

            // The flag is restored in finally to its previous value, so a nested call does not
            // clear it while an outer calculation is still running.
            bool oldIsCalculatingDropDownSize = this.isCalculatingDropDownSize;

            try
            {
                this.isCalculatingDropDownSize = true;

                // Forces a fresh ribbon layout so the tab area rectangle read below is current.
                ribbon.UIElement.DirtyChildElements();
                ribbon.UIElement.VerifyChildElements();

                // The tab item area rectangle is converted from the ribbon's coordinates into the
                // container's client coordinates.
                UIElement parentElement = ribbon.GetRibbonElement(typeof(RibbonTabItemAreaUIElement));
                Rectangle parentElementRect = Rectangle.Empty;

                if (null != parentElement)
                {
                    parentElementRect = BackStageMenuAgent.GetElementRectRelativeToContainer(parentElement, container);
                }
                else
                {
                    // Without a tab item area element, the ribbon area's own Rect is used, moved
                    // down by the caption height with the tab item height. So its Bottom is Y +
                    // caption + tab item height.
                    parentElement = ribbon.GetRibbonElement(typeof(RibbonAreaUIElement));

                    if (null != parentElement)
                    {
                        parentElementRect = parentElement.Rect;
                        parentElementRect.Height = ribbon.Metrics.TabItemAreaElementHeight;
                        parentElementRect.Y += ribbon.Metrics.CaptionAreaHeight;
                    }
                }

                // Office2013 uses a 1-pixel edge instead of the rounded form border width.
                int offsetFormEdge = manager.StyleResolved != ToolbarStyle.Office2013
                    ? manager.RoundedFormBorderWidth
                    : 1;

                int height = container.ClientSize.Height - parentElementRect.Bottom - offsetFormEdge;
                int horizontalWidth = container.ClientSize.Width - (2 * offsetFormEdge);

                preferredSize = new Size(horizontalWidth, height);
            }
            finally
            {
                this.isCalculatingDropDownSize = oldIsCalculatingDropDownSize;
            }
        }

        #endregion //CalculateRequiredDropDownSize

        #region CancelPendingSubmenuDropDowns

        /// <summary>
        /// Cancels pending submenu drop-downs for the items of the root navigation menu.
        /// </summary>
        internal override void CancelPendingSubmenuDropDowns()
        {
            MenuAgentBase.CancelPendingDropDowns(this.ApplicationMenu2010.NavigationMenu.MenuItems);
        }

        #endregion //CancelPendingSubmenuDropDowns

        #region ContainsTool

        /// <summary>
        /// Every tool owned by an ApplicationMenu2010 navigation menu counts as contained; a null
        /// tool does not.
        /// </summary>
        internal override bool ContainsTool(ToolBase tool)
		{
            if (null == tool)
                return false;

            return tool.OwnerIsApplicationMenu2010NavigationMenu;
		}

        #endregion //ContainsTool

		#region DropDown
#pragma warning disable 1591

        /// <summary>
        /// The parameterless form resets the active content tool to the default before showing.
        /// </summary>
        internal override void DropDown(Rectangle fileMenuButtonRect)
        {
            this.DropDown(fileMenuButtonRect, true);
        }

        // Restores the active content tool to the default when the backstage view is clicked
        // and the content tool should not be restored in cases like the form menu.
        //
        internal void DropDown(Rectangle fileMenuButtonRect, bool resetActiveContentTool)
        {
            // The button rectangle is stored first. Calling DropDown while open or opening closes
            // the view instead, so repeated calls toggle it.
            this.fileMenuButtonRect = fileMenuButtonRect;

            if (this.IsOpen || this.IsOpening)
            {
                this.CloseDropDown(false);
                return;
            }

            Control container = this.ContainerControl;

            if ( null == container )
                return;

            Ribbon ribbon = this.FileMenu.Ribbon;

            Control targetControl = ribbon.RibbonContainer;
            if (null == targetControl)
                return;

            // get the active item
            PopupToolBase activeTool = null;
            NavigationMenu navigationMenu = this.ApplicationMenu2010.NavigationMenu;
            if (null != navigationMenu)
            {
                // Resetting asks the backstage manager for the default content tool before the
                // displayed event reads it.
                if (resetActiveContentTool)
					this.ApplicationMenu2010.BackStageManager.AssignDefaultContentTool();

                activeTool = navigationMenu.ActiveContentTool;
            }

            // Handlers of BeforeApplicationMenu2010Displayed can cancel showing or substitute
            // another active content tool.
            BeforeApplicationMenu2010DisplayedEventArgs e = new BeforeApplicationMenu2010DisplayedEventArgs(activeTool);

            if (null != this.ToolbarsManager)
                this.ToolbarsManager.FireEvent(ToolbarEventIds.BeforeApplicationMenu2010Displayed, e);

            if (e.Cancel)
                return;

            if (e.ActiveContentTool != activeTool && null != navigationMenu)
                navigationMenu.ActiveContentTool = e.ActiveContentTool;

            // Determine what should be active based on what is currently active
            // and the available tools.
            //
            this.ApplicationMenu2010.RefreshDropDownContents();

            // The ribbon tab is deselected while the view is shown;
            // PerformUpdatesAfterDropDownClose reselects it only if no tab was selected meanwhile.
            this.lastSelectedTab = ribbon.TabManager.SelectedTabItem;
            ribbon.TabManager.SelectedTabItem = null;

            // if an auto hide popup is currently displayed, close it.
            if (ribbon.IsAutoHidePopupOpen)
            {
                ribbon.AutoHideMenuAgent.CloseDropDown(false);
            }

            // Outside design mode the view is placed inside the container rather than shown as a
            // separate popup.
            if (false == ToolbarsManager.IsDesignMode)
            {
                this.originalSizeOfContainer = container.Size;
                this.originalMinSizeOfContainer = container.MinimumSize;

                if (container is Form && null != this.ApplicationMenu2010)
                    container.MinimumSize = this.ApplicationMenu2010.MinimumFormSize;

                // Recorded after MinimumSize is set, because a larger minimum grows the container.
                // Example: a 400x300 form with a 600x450 minimum becomes 600x450; that is
                // recorded, and on close the form returns to 400x300 only if it is still 600x450.
                this.autoSizedContainerSize = container.Size;

                this.ApplicationMenu2010.BackStageManager.FireBeforeDropDownEvents(navigationMenu.ActiveContentTool);

				// The namespace area can be collapsed so we needed to take into account whether
				// we were rendering the ribbon tab area.
				//
                int menuTop = fileMenuButtonRect.Bottom;

                UIElement parentElement = ribbon.GetRibbonElement(typeof(RibbonTabItemAreaUIElement));

                if (null != parentElement)
                {
                    menuTop = BackStageMenuAgent.GetElementRectRelativeToContainer(parentElement, container).Bottom;
                }
                else
                {
                    parentElement = ribbon.GetRibbonElement(typeof(RibbonTabAreaUIElement));

                    if (null != parentElement)
                    {
                        menuTop = BackStageMenuAgent.GetElementRectRelativeToContainer(parentElement, container).Top + ribbon.Metrics.TabItemAreaElementHeight;
                    }
                }
                
                // The left inset matches the border width used in CalculateRequiredDropDownSize,
                // including the 1-pixel Office2013 case.
                int offsetFormEdge = this.ToolbarsManager.RoundedFormBorderWidth;

                if (ribbon.ToolbarsManager.StyleResolved == ToolbarStyle.Office2013)
                {
                    offsetFormEdge = 1;
                }
                Point location = new Point(offsetFormEdge, menuTop);

                // GetPopupControl creates the control and sizes it from
                // CalculateRequiredDropDownSize.
                BackStageViewControl menuControl = (BackStageViewControl)this.GetPopupControl();
                menuControl.Location = location;

                // Anchored on all sides so the view resizes with the container.
                menuControl.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;

                this.PopupControl = menuControl;

                // The popup manager is told of the opening before the control is added to the
                // container.
                this.ToolbarsManager.PopupManager.PopupOpened(this, null);

                // Adding to the container's Controls is what IsOpen tests outside design mode;
                // BringToFront keeps it above the container's other controls.
                container.Controls.Add( menuControl );
                menuControl.BringToFront();

                this.ApplicationMenu2010.BackStageManager.FireAfterDropDownEvents(navigationMenu.ActiveContentTool);

                // refresh the specific element as well as its areas
                ribbon.UIElement.DirtyChildElements(true);
            }
            else
            {
                // In design mode the menu drops down below the file button, in screen coordinates.
                Rectangle menuScreenRect = targetControl.RectangleToScreen(fileMenuButtonRect);
				
                Point dropDownLocation = new Point(menuScreenRect.Left, menuScreenRect.Bottom);

                // For these styles the exclusion rectangle keeps the button height clamped to zero
                // or more, and Office2010 also moves the location left by the button's offset from
                // the border.
                if (this.ToolbarsManager.StyleResolved == ToolbarStyle.ScenicRibbon ||
                    this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2010 ||
                    this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2013)
                {
                    menuScreenRect.Size = new Size(menuScreenRect.Width, Math.Max(0, menuScreenRect.Height));

                    if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2010)
                    {
                        dropDownLocation.X -= ApplicationMenu2010.FileMenuButtonOffsetFromLeftBorder;
                    }
                }
                else
                {
                    // Other styles shift the location by OffsetFromButton and extend the exclusion
                    // height by that Y offset plus the tab item height. Example: height 20, offset
                    // Y 5 and tab height 24 give 49.
                    Point fileMenuButtonOffset = ApplicationMenu2010.OffsetFromButton;

                    dropDownLocation.Offset(fileMenuButtonOffset.X, fileMenuButtonOffset.Y);
                    menuScreenRect.Size = new Size(menuScreenRect.Width, Math.Max(0, menuScreenRect.Height + fileMenuButtonOffset.Y + ribbon.Metrics.TabItemAreaElementHeight));
                }

                // Shows below the exclusion rectangle, passing whether customizing is off as the
                // last argument.
                base.DropDown(container, dropDownLocation, menuScreenRect, DropDownPosition.BelowExclusionRect, false, true, false, !ToolbarsManager.Customizing);

                // After a normal mode dropdown has been displayed we need to mark the elements dirty.
                //
                if (ApplicationMenu2010.DisplayStyleResolved == ApplicationMenu2010DisplayStyle.Office2013)
                {
                    UIElement element = ribbon.UIElement;

                    if (null != element)
                    {
                        element.DirtyChildElements();
                        element.VerifyChildElements();
                    }
                }
            }
                        
            // Fired after either kind of display; the keyboard manager reacts to it by resetting
            // focus to the active content tool.
            if ( null != this.ToolbarsManager )
                    this.ToolbarsManager.FireEvent(ToolbarEventIds.AfterApplicationMenu2010Displayed, EventArgs.Empty);
        }
		#pragma warning restore 1591
        #endregion //DropDown

        #region DropDownBorderStyle
		/// <summary>
		/// Returns <see cref="UIElementBorderStyle.None"/>
		/// </summary>
		internal override UIElementBorderStyle DropDownBorderStyle
		{
			// The backstage view draws no border of its own.
			get { return UIElementBorderStyle.None;}
		}

        #endregion //DropDownBorderStyle

        #region GetImageSize
		/// <summary>
		/// Large or small image size follows the navigation menu's UseLargeImagesResolved setting.
		/// </summary>
		protected internal override Size GetImageBaseSize( object context )
		{
            bool useLargeImages = this.ApplicationMenu2010.NavigationMenu.SettingsResolved.UseLargeImagesResolved;

            if (false == useLargeImages)
                return this.ApplicationMenu2010.Ribbon.ToolbarsManager.ImageSizeSmallResolved;
            else
                return this.ApplicationMenu2010.Ribbon.ToolbarsManager.ImageSizeLargeResolved;

		}

        #endregion //GetImageSize

        #region GetMenuItems

        /// <summary>
        /// The context is ignored; the same items are returned for every call.
        /// </summary>
        internal override MenuItemsCollection GetMenuItems(object context)
        {
            return this.MenuItems;
        }

        #endregion //GetMenuItems

        #region GetPopupControl

        /// <summary>
        /// Creates the view, then stores its preferred size in the preferredSize field and applies
        /// it.
        /// </summary>
        protected internal override PopupControlBase GetPopupControl()
        {
            BackStageViewControl menu = BackStageViewControl.Create(this);

            Size minSize;
            Size preferredMinSize;
            Size maxSize;

            this.CalculateRequiredDropDownSize(out minSize, out preferredMinSize, out this.preferredSize, out maxSize);
            menu.Size = this.preferredSize;

            return menu;
        }

        #endregion //GetPopupControl

        #region GetWidthConstraint

        /// <summary>
        /// The width limit is the navigation menu's resolved maximum width.
        /// </summary>
        internal override int GetWidthConstraint(object context)
        {
            return this.ApplicationMenu2010.NavigationMenu.MaxWidthResolved;
        }

        #endregion //GetWidthConstraint

        #region HasMenuItems

        /// <summary>
        /// True only when the menu has at least one item.
        /// </summary>
        internal override bool HasMenuItems(object context)
        {
            return this.MenuItems.Count > 0;
        }

        #endregion //HasMenuItems
        #region IncludePaddingAroundMenuItems
        internal override bool IncludePaddingAroundMenuItems
        {
            get { return true; }
        }
        #endregion //IncludePaddingAroundMenuItems
        #region IsOpen
		/// <summary>
		/// Property use internal only
		/// </summary>
		internal override bool IsOpen
		{
			// In design mode the base popup state is used. Otherwise the view is open only while
			// its popup control is a child of the container.
			get
			{
				if (this.ToolbarsManager.IsDesignMode)
				{
					return base.IsOpen;
				}
				else
				{
					Control containerControl = this.ContainerControl;
					return containerControl != null &&
						this.PopupControl != null &&
						containerControl.Controls.Contains(this.PopupControl);
				}
			}
		}
        #endregion //IsOpen
        #region OkToDropDown
        /// <summary>
		/// Property use internal only
		/// </summary>
		protected internal override bool OkToDropDown
		{
			// The view may drop down only when it has menu items.
			get { return this.MenuItems.Count > 0; }
		}
        #endregion //OkToDropDown

        #region OnDispose

        /// <summary>
        /// Disposes the keyboard manager only if it was created, then releases the stored tab
        /// before base disposal.
        /// </summary>
        protected override void OnDispose()
        {
            if ( null != this.keyNavigationManager )
                this.keyNavigationManager.Dispose();

			this.lastSelectedTab = null;

            base.OnDispose();
        }

        #endregion //OnDispose

		#region OnMenuItemActivated
		/// <summary>
		/// Function int MenuItemActivated
		/// </summary>
		protected internal override void OnMenuItemActivated( MenuItemBase item )
		{
			base.OnMenuItemActivated(item);
		}

		#endregion //OnMenuItemActivated

        #region OnPopupClosing

        /// <summary>
        /// Returns true to keep the view open. A failed child validation blocks closing; a
        /// SecurityException from validation is swallowed and closing continues. Handlers of
        /// BeforeApplicationMenu2010Closed can also cancel.
        /// </summary>
        protected internal override bool OnPopupClosing()
        {
            if ( this.ApplicationMenu2010.CausesValidationOnClose )
            {
                Control popupControl = this.PopupControl;

                // Validation runs only on a live control, since a disposed control or one without
                // a handle cannot validate its children.
                if ( popupControl.IsHandleCreated && false == popupControl.IsDisposed )
                {
                    try
                    {
                        ContainerControl container = this.PopupControl.GetContainerControl() as ContainerControl;

                        if (null != container && false == container.ValidateChildren())
                        {
                            // mimic the behavior of the office 2007 button whereby when a validation error occurs
                            // the user cannot close the popup
                            return true;
                        }
                    }
                    catch (System.Security.SecurityException)
                    {
                        // Catch the security exception and continue. (On .Net 3.5 running in a sandbox, this exception
                        // may be thrown when Validate is called but we need to allow the user to be able to continue
                        // using the product.)
                    }
                }
            }
            // Fire the BeforeApplicationMenu2010Closed event
            BeforeApplicationMenu2010ClosedEventArgs e = new BeforeApplicationMenu2010ClosedEventArgs();

            if ( null != this.ToolbarsManager )
                this.ToolbarsManager.FireEvent( ToolbarEventIds.BeforeApplicationMenu2010Closed, e );
            
            return e.Cancel;
        }

        #endregion //OnPopupClosing

        #region OnPopupClosed

        /// <summary>
        /// When ribbon focus sat on the application menu item, it moves to the first visible tab,
        /// or to null when there are none. Then close-up events fire, the ribbon and container are
        /// redrawn, recorded control sizes are restored and AfterApplicationMenu2010Closed fires
        /// before the base processing.
        /// </summary>
        protected internal override void OnPopupClosed(object sender, EventArgs e)
        {
            ApplicationMenu2010 appMenu2010 = this.ApplicationMenu2010;
            Ribbon ribbon = null != appMenu2010 ? appMenu2010.Ribbon : null;
            RibbonItem itemWithFocus = null != ribbon ? ribbon.ItemWithFocus : null;

            if (null != itemWithFocus && itemWithFocus.ItemType == RibbonItemType.ApplicationMenu)
            {
                IList tabs = ribbon.Tabs.VisibleTabs;
                RibbonItem specificItemWithFocus = null;
                if (tabs.Count > 0)
                    specificItemWithFocus = new RibbonItem(RibbonItemType.TabItem, tabs[0]);

                ribbon.SetItemWithFocus(specificItemWithFocus);
            }

            this.ApplicationMenu2010.BackStageManager.FireCloseUpEvents(this.ApplicationMenu2010.NavigationMenu.ActiveContentTool);

            // refresh the specific element
            if (null != this.FileMenu.Ribbon && null != this.FileMenu.Ribbon.UIElement)
                this.FileMenu.Ribbon.UIElement.DirtyChildElements(true);

			if (null != this.ToolbarsManager && null != this.ToolbarsManager.DockWithinContainer)
				this.ToolbarsManager.DockWithinContainer.Update();

            // We should be restoring the original sizes after the popup closes.
            //
            if (null != this.initialControlsSize && this.initialControlsSize.Count > 0)
            {
                // The keys are copied first, so the loop does not enumerate the dictionary itself
                // while sizes are being set.
                foreach (Control control in this.initialControlsSize.Keys.ToList())
                {
                    control.Size = this.initialControlsSize[control];
                }

                this.initialControlsSize.Clear();
            }

			// fire an event similar to ribbon
            if (null != this.ToolbarsManager)
                this.ToolbarsManager.FireEvent(ToolbarEventIds.AfterApplicationMenu2010Closed, EventArgs.Empty);

            base.OnPopupClosed(sender, e);
        }

        #endregion //OnPopupClosed

        #region PerformUpdatesAfterDropDownClose
        /// <summary>
        /// Outside design mode the minimum size is always restored. The original size is restored
        /// only when the container still has the size recorded after opening, so a resize made
        /// meanwhile is kept. The old tab is reselected only when no tab is selected now.
        /// </summary>
        internal override void PerformUpdatesAfterDropDownClose()
        {
            UltraToolbarsManager manager = this.ToolbarsManager;
            Control target = null;

            if ( null != manager )
                target = manager.DockWithinContainer;

            if (null != target && false == manager.IsDesignMode)
            {
                target.MinimumSize = this.originalMinSizeOfContainer;

				// Only restore the size if it hasn't changed since it was auto-resized when
                // the backstage view was shown. If the user changed it we
                // don't want to restore a value that they might not have
                // wanted.
                //
                if (target.Size == this.autoSizedContainerSize)
				{
                    target.Size = this.originalSizeOfContainer;
				}

			}

			Ribbon ribbon = this.FileMenu.Ribbon;
			if (null == ribbon.TabManager.SelectedTabItem)
			{
				ribbon.TabManager.SelectedTabItem = this.lastSelectedTab;
			}
        }
        #endregion //PerformUpdatesAfterDropDownClose

        #region ProcessMnemonic

        /// <summary>
        /// Passes mnemonics straight to the base agent.
        /// </summary>
        protected internal override bool ProcessMnemonic(char charCode)
        {
            return base.ProcessMnemonic(charCode);          
        }

        #endregion //ProcessMnemonic

        #region ProcessNavigationKey

        /// <summary>
        /// The keyboard manager handles the key first. If it does not and a hosted control has
        /// focus, false lets that control handle the key; otherwise the base agent tries.
        /// </summary>
        protected internal override bool ProcessNavigationKey(Keys keyCode)
        {
            bool handled = this.KeyNavigationManager.ProcessNavigationKey(keyCode);

            // If the popup control is focused then the tool will not necessarily have
            // the child popup menus so we don't want to do any special focus management
            // for these cases.
            //
            if (false == handled && this.PopupControlContainerToolHasFocus)
            {
                return false;
            }

            if (false == handled)
                return base.ProcessNavigationKey(keyCode);

            return handled;
        }

        #endregion //ProcessNavigationKey

		#region ResolveMenuAppearance

		/// <summary>
		/// Applies only to separator elements. Each requested property that has not been set is
		/// filled from the Office2010 or Office2013 color table and its flag is cleared, so later
		/// resolution does not overwrite it. Example: requesting BackColor|ForeColor with ForeColor
		/// already set fills BackColor only and leaves ForeColor requested.
		/// </summary>
		protected internal override void ResolveMenuAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, object context)
		{
			// The menu separator should be SeparatorBackColor in Scenic Ribbon but in 
            // Office2010 the separator is BackgroundBackColor. We just check for the
            // back color to not have been set.
            //
            if (context is PopupMenuSeparatorItemUIElement)
            {
                Office2010ColorTable ct2010;
                AppearancePropFlags flag;

                switch (this.ApplicationMenu2010.DisplayStyleResolved)
                {
                    case ApplicationMenu2010DisplayStyle.Office2010:
                        ct2010 = Office2010ColorTable.Colors;

                        flag = AppearancePropFlags.BackColor;
                        if ( (flag & requestedProps) == flag && 
                            false == appearance.HasPropertyBeenSet(flag))
                        {
                            appearance.BackColor = ct2010.ApplicationMenu2010MenuSeparatorBackColor;
                            requestedProps = requestedProps & ~flag;
                        }

                        flag = AppearancePropFlags.ForeColor;
                        if ((flag & requestedProps) == flag && 
                            false == appearance.HasPropertyBeenSet(flag))
                        {
                            appearance.ForeColor = ct2010.ApplicationMenu2010MenuSeparatorForeColor;
                            requestedProps = requestedProps & ~flag;
                        }

                        flag = AppearancePropFlags.BackColor2;
                        if ((flag & requestedProps) == flag &&
                            false == appearance.HasPropertyBeenSet(flag))
                        {
                            // A transparent BackColor2 with the Office2010BottomWindowBorder
                            // gradient supplies the edge colors DrawSeparator uses for its
                            // horizontal fade.
                            appearance.BackColor2 = Color.Transparent;
                            requestedProps = requestedProps & ~flag;
                        }

                        flag = AppearancePropFlags.BackGradientStyle;
                        if ((flag & requestedProps) == flag &&
                            false == appearance.HasPropertyBeenSet(flag))
                        {
                            appearance.BackGradientStyle = GradientStyle.Office2010BottomWindowBorder;
                            requestedProps = requestedProps & ~flag;
                        }

                        break;
                    case ApplicationMenu2010DisplayStyle.Office2013:
                        Office2013ColorTable ct2013 = Office2013ColorTable.Colors;

                        flag = AppearancePropFlags.BackColor;
                        if ((flag & requestedProps) == flag &&
                            false == appearance.HasPropertyBeenSet(flag))
                        {
                            appearance.BackColor = ct2013.ApplicationMenu2010MenuSeparatorBackColor;
                            requestedProps = requestedProps & ~flag;
                        }

                        flag = AppearancePropFlags.ForeColor;
                        if ((flag & requestedProps) == flag &&
                            false == appearance.HasPropertyBeenSet(flag))
                        {
                            appearance.ForeColor = ct2013.ApplicationMenu2010MenuSeparatorForeColor;
                            requestedProps = requestedProps & ~flag;
                        }

                        break;
                }
            }
		}

		#endregion //ResolveMenuAppearance

		#region ShowDropShadows

        /// <summary>
        /// The backstage view never draws drop shadows.
        /// </summary>
        protected override bool ShowDropShadows
        {
            get { return false; }
        }

		#endregion //ShowDropShadows

		#region ShouldShowImages

		/// <summary>
		/// Separators never show images; other items follow the navigation menu's
		/// ShowIconAreaResolved setting.
		/// </summary>
		protected internal override bool ShouldShowImages( object context )
		{
            if (context is PopupMenuSeparatorItemUIElement)
                return false;

            return this.ApplicationMenu2010.NavigationMenu.SettingsResolved.ShowIconAreaResolved;
        }
		#endregion //ShouldShowImages

        #region ShouldHandleNavigationKey
        /// <summary>
        /// While a hosted control has focus, navigation keys are left to it instead of the menu.
        /// </summary>
        internal override bool ShouldHandleNavigationKey(Keys keyCode)
        {
            if ( this.PopupControlContainerToolHasFocus)
                return false;

            return base.ShouldHandleNavigationKey(keyCode);
        }
        #endregion //ShouldHandleNavigationKey

		#endregion // Base Overrides
        
        #region Properties

        /// <summary>
        /// The toolbars manager's DockWithinContainer, or null without a manager; the view is sized
        /// against it and placed in it.
        /// </summary>
        private Control ContainerControl
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;

                Control target = null;

                if (null != manager)
                    target = manager.DockWithinContainer;

                return target;
            }
        }

        /// <summary>
        /// Null when the FileMenu is not an ApplicationMenu2010.
        /// </summary>
        internal ApplicationMenu2010 ApplicationMenu2010
        {
            get
            {
                return this.FileMenu as ApplicationMenu2010;
            }
        }

        #region IsCalculatingDropDownSize

        internal bool IsCalculatingDropDownSize
        {
            get { return this.isCalculatingDropDownSize; }
        }

        #endregion //IsCalculatingDropDownSize

        #region KeyNavigationManager

		/// <summary>
		/// Created on first access, which also subscribes its events and seeds focus.
		/// </summary>
		internal KeyboardNavigationManager KeyNavigationManager
		{
			get
			{
				if (null == this.keyNavigationManager)
					this.keyNavigationManager = new KeyboardNavigationManager(this);

				return this.keyNavigationManager;
			}
		}

		/// <summary>
		/// Tells whether the manager exists without creating it.
		/// </summary>
		internal bool HasKeyNavigationManager
		{
			get { return null != this.keyNavigationManager; }
		}

        #endregion //KeyNavigationManager

        #region PopupControlContainerToolHasFocus
        /// <summary>
        /// True when the control of the active content container tool, or else of the last MenuInfo
        /// entry, contains focus. ContainsFocus also counts focus on the control's children.
        /// </summary>
        internal bool PopupControlContainerToolHasFocus
        {
            get
            {
                ApplicationMenu2010 fileMenu = this.ApplicationMenu2010;
                BackStageManager bsManager = null != fileMenu
                    ? fileMenu.BackStageManager
                    : null;

                PopupControlContainerTool container = null;

                // first look at the active tool as we'll have access to the control 
                // immediately
                //
                if (null != bsManager)
                {
                    container = bsManager.ActiveContentTool as PopupControlContainerTool;

                    // otherwise look at the menu info which is populated when the active
                    // content tool is open
                    if (null == container && bsManager.HasMenuInfoList)
                    {
                        List<BackStageManager.MenuInfo> infoList = bsManager.MenuInfoList;

                        if (infoList.Count > 0)
                            container = infoList[infoList.Count - 1].Tool as PopupControlContainerTool;
                    }
                }

                Control toolControl = null != container ? container.Control : null;

                if (null == toolControl)
                    return false;

                return toolControl.ContainsFocus;
            }
        }
        #endregion //PopupControlContainerToolHasFocus

        #region InitialControlsSize
        /// <summary>
        /// Created on first access so callers can record sizes for OnPopupClosed to restore.
        /// </summary>
        internal IDictionary<Control, Size> InitialControlsSize
        {
            get
            {
                if (null == this.initialControlsSize)
                    this.initialControlsSize = new Dictionary<Control, Size>();

                return this.initialControlsSize;
            }
        }
        #endregion //InitialControlsSize

        #endregion //Properties

        #region Methods

        #region Internal Methods

		#region GetElementRectRelativeToContainer
        /// <summary>
        /// Converts the element's rectangle from its own control's coordinates to screen
        /// coordinates and then into the container's client coordinates.
        /// </summary>
        private static Rectangle GetElementRectRelativeToContainer(UIElement element, Control container)
        {
            Rectangle parentElementScreenRect = element.Control.RectangleToScreen(element.Rect);
            return container.RectangleToClient(parentElementScreenRect);
        }
        #endregion //GetElementRectRelativeToContainer

        #region CreateUIAutomationStub
        /// <summary>
        /// Supplies the backstage-specific UI automation provider.
        /// </summary>
        protected override MenuAgentBase.MenuAgentBaseUiaProviderStub CreateUIAutomationStub()
        {
            return new BackStageMenuAgentUiaProviderStub(this);
        }

        #region BackStageMenuAgentUiaProviderStub

        /// <summary>
        /// UI automation provider for the navigation menu, exposed as a Menu control and able to
        /// resolve a provider from a client point.
        /// </summary>
        internal class BackStageMenuAgentUiaProviderStub : MenuAgentBase.MenuAgentBaseUiaProviderStub, IAutomationProviderFromPoint
        {
            #region Constructor
            internal BackStageMenuAgentUiaProviderStub(MenuAgentBase menuAgent)
                : base(menuAgent)
            {
            }
            #endregion //Constructor

            #region Overrides

            #region CreateAutomationId
            protected override string CreateAutomationId()
            {
                // Formatting a string with no placeholders returns it unchanged, so the automation
                // id is this literal.
                return string.Format("Navigation Menu");
            }
            #endregion //CreateAutomationId

            #region GetControlType
            public override ControlType GetControlType()
            {
                return ControlType.Menu;
            }
            #endregion //GetControlType

            #region GetDefaultName
            protected internal override string GetDefaultName()
            {
                // Uses the ribbon's resolved file button caption as the name when it is not empty;
                // otherwise it falls back to the base name.
                string caption = this.MenuAgent.ToolbarsManager.Ribbon.FileMenuButtonCaptionResolved;

                if (false == string.IsNullOrEmpty(caption))
                    return caption;

                return base.GetDefaultName();
            }
            #endregion //GetDefaultName

            #region UIElement
            internal override UIElement UIElement
            {
                get
                {
                    // The navigation menu area element inside the toolbars manager.
                    return this.MenuAgent.ToolbarsManager.GetUIElement(typeof(NavigationMenuAreaUIElement), null);
                }
            }
            #endregion //UIElement
            #region BackStageMenuAgent

            internal BackStageMenuAgent BackStageMenuAgent
            {
                // Null when the context is not a BackStageMenuAgent.
                get { return this.Context as BackStageMenuAgent; }
            }

            #endregion //BackStageMenuAgent
            #endregion //Overrides

            #region IAutomationProviderFromPoint Members

            IRawElementProviderFragment IAutomationProviderFromPoint.AutomationProviderFromPoint(Point clientPoint)
            {
                // Passes the point to the base lookup of a provider from a point.
                return this.GetProviderFromPoint(clientPoint);
            }

            #endregion
        }

        #endregion //BackStageMenuAgentUiaProviderStub
        #endregion //CreateUIAutomationStub

        #region DrawSeparator
        /// <summary>
        /// Draws a separator and returns true when it painted for this phase. Office2010 fills two
        /// gradient halves: in the background phases they fade from BackColor2 at the edges to
        /// BackColor at the centre, and in the element phases a line fades from transparent to
        /// ForeColor. Office2013 fills a solid ForeColor bar only after the element is drawn. Other
        /// styles and phases return false.
        /// </summary>
        internal bool DrawSeparator(ref UIElementDrawParams drawParams, Rectangle rect, DrawPhase phase)
        {
            bool handled = false;

            switch (this.ApplicationMenu2010.DisplayStyleResolved)
            {
                case ApplicationMenu2010DisplayStyle.Office2010:
                    switch (phase)
                    {
                        case DrawPhase.AfterDrawForeground:
                        case DrawPhase.AfterDrawBackColor:
                            {
                                handled = true;

                                rect.Y += 2;
                                rect.Height -= 2;

                                // The halves overlap by one pixel at the centre. Example: a
                                // 100-wide rect at X 0 gives a left half at X 0 with width 50 and
                                // a right half starting at X 49.
                                Rectangle leftHalf = rect;
                                leftHalf.Width = rect.Width / 2;

                                Rectangle rightHalf = rect;
                                rightHalf.X = leftHalf.Right- 1;
                                rightHalf.Width = rect.Width - leftHalf.Width;

                                using (LinearGradientBrush brush = new LinearGradientBrush(leftHalf, drawParams.AppearanceData.BackColor2, drawParams.AppearanceData.BackColor, LinearGradientMode.Horizontal))
                                {
                                    drawParams.Graphics.FillRectangle(brush, leftHalf);
                                }

                                using (LinearGradientBrush brush = new LinearGradientBrush(rightHalf, drawParams.AppearanceData.BackColor, drawParams.AppearanceData.BackColor2, LinearGradientMode.Horizontal))
                                {
                                    drawParams.Graphics.FillRectangle(brush, rightHalf);
                                }

                                break;
                            }
                        case DrawPhase.AfterDrawElement:
                        case DrawPhase.BeforeDrawElement:
                            {
                                handled = true;

                                // The line is inset one pixel at the top and shortened by two, as
                                // in the Office2013 case below.
                                rect.Y += 1;
                                rect.Height -= 2;

                                Rectangle leftHalf = rect;
                                leftHalf.Width = rect.Width / 2;

                                Rectangle rightHalf = rect;
                                rightHalf.X = leftHalf.Right - 1;
                                rightHalf.Width = rect.Width - leftHalf.Width;

                                using (LinearGradientBrush brush = new LinearGradientBrush(leftHalf, Color.Transparent, drawParams.AppearanceData.ForeColor, LinearGradientMode.Horizontal))
                                {
                                    drawParams.Graphics.FillRectangle(brush, leftHalf);
                                }

                                using (LinearGradientBrush brush = new LinearGradientBrush(rightHalf, drawParams.AppearanceData.ForeColor, Color.Transparent, LinearGradientMode.Horizontal))
                                {
                                    drawParams.Graphics.FillRectangle(brush, rightHalf);
                                }

                                break;
                            }
                    }
                    break;
                case ApplicationMenu2010DisplayStyle.Office2013:
                    if (DrawPhase.AfterDrawElement == phase)
                    {
                        handled = true;
                        rect.Y += 1;
                        rect.Height -= 2;

                        using (SolidBrush brush = new SolidBrush(drawParams.AppearanceData.ForeColor))
                        {
                            drawParams.Graphics.FillRectangle(brush, rect);
                        }
                    }

                    break;
            }

            return handled;
        }
        #endregion //DrawSeparator
        #endregion //Internal Methods

        #endregion //Methods
    }
}
