/*
 * Builds and services the control's right-click menus and its navigation-pane quick-customize
 * menu. The group, item, navigation and "other" menus are created once on first access, and touch
 * metrics and RightToLeft are reapplied on every get. The quick-customize menu is instead cleared
 * and rebuilt on every get. Each entry's MergeOrder acts as its identifier: fixed entries take a
 * value from ContextMenuItemTypeToMergeOrder, and per-group entries take a base constant plus an
 * index that the click handlers subtract back out. The group and item handlers act on whatever
 * LastContextMenuGroup and LastContextMenuItem hold when they run, and both properties drop to
 * null once their target is disabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Configuration;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Notifications;
using Infragistics.Win.IGControls;

namespace Infragistics.Win.UltraWinExplorerBar
{
	#region UltraExplorerBar

	/// <summary>
	/// A group column style control similar to that used in Windows Explorer's Explorer Bar.
	/// </summary>
	public partial class UltraExplorerBar : UltraControlBase, IUltraLicensedComponent, IImageListProvider, ISupportInitialize, ICodeDomSerializableEX, ISelectionManager, IItemContainer, IPersistComponentSettings, IValidatorClient, Infragistics.Win.Touch.IGestureConsumer, INotificationBadgeSettingsOwner
	{
		#region Internal properties

		/// <summary>
		/// Adds a new group through the Groups collection and scrolls it into view. It does not
		/// read LastContextMenuGroup, so it still works from the "other" menu, where no group was
		/// clicked. The null check covers Add returning no group.
		/// </summary>
		private void OnContextMenuAddGroup(object sender, EventArgs e)
		{
			UltraExplorerBarGroup newGroup = this.Groups.Add();
			if (newGroup != null)
				newGroup.EnsureGroupInView();
		}

		private void OnContextMenuRemoveGroup(object sender, EventArgs e)
		{
			// The IndexOf test skips a group that no longer belongs to this control's Groups.
			// LastContextMenuGroup itself is already null for a disabled group.
			if (this.LastContextMenuGroup != null && this.Groups.IndexOf(this.LastContextMenuGroup) > -1)
			{
				// Button2 (No) is the default button, so pressing Enter on the confirmation keeps
				// the group.
				DialogResult result = UltraMessageBox.UltraMessageBoxManager.Show(this,
					SR.GetString("ConfirmGroupRemove", this.LastContextMenuGroup.Text),
					SR.GetString("ConfirmGroupRemoveTitle"), 
					MessageBoxButtons.YesNo, 
					MessageBoxIcon.Question, 
					MessageBoxDefaultButton.Button2);

				if (result == DialogResult.Yes)
				{
					this.Groups.Remove(this.LastContextMenuGroup);
					// After the removal, the visible-group list is marked dirty and the child UI
					// elements are dirtied, so layout and painting are rebuilt without the removed
					// group.
					this.VisibleGroupsManager.VisibleGroupsDirty = true;
					if (this.UIElement != null)
						this.UIElement.DirtyChildElements(true);
				}
			}
		}

		private void OnContextMenuRenameGroup(object sender, EventArgs e)
		{
			// Besides membership in Groups, this also requires the group to still report an owning
			// ExplorerBar before it enters rename mode.
			if (this.LastContextMenuGroup != null && this.LastContextMenuGroup.ExplorerBar != null && this.Groups.IndexOf(this.LastContextMenuGroup) > -1)
			{
				this.LastContextMenuGroup.Rename();
			}
		}

		private void OnContextMenuAddItem(object sender, EventArgs e)
		{
			if (this.LastContextMenuGroup != null && this.Groups.IndexOf(this.LastContextMenuGroup) > -1)
			{
				// Adds a blank item to the right-clicked group. Passing true to EnsureItemInView
				// brings the new item into view.
				UltraExplorerBarItem newItem = this.LastContextMenuGroup.Items.Add();
				if (newItem != null)
					newItem.EnsureItemInView(true);
			}
		}

		private void OnContextMenuSmallImages(object sender, EventArgs e)
		{
			if (this.LastContextMenuGroup != null && this.Groups.IndexOf(this.LastContextMenuGroup) > -1)
			{
				// The Checked test makes choosing the current style a no-op.
				// PrepareGroupContextMenuEntries checks the entry that matches the group's
				// resolved style, so only a different style gets assigned. The group's own
				// Settings.Style is written, while the check mark reads SettingsResolved.Style.
				MenuItem item = sender as MenuItem;
				if (item != null && !item.Checked)
				{
					this.LastContextMenuGroup.Settings.Style = GroupStyle.SmallImages;
				}
			}
		}

		private void OnContextMenuSmallImagesWithText(object sender, EventArgs e)
		{
			if (this.LastContextMenuGroup != null && this.Groups.IndexOf(this.LastContextMenuGroup) > -1)
			{
				// Same pattern as the small-images handler, for the SmallImagesWithText style.
				MenuItem item = sender as MenuItem;
				if (item != null && !item.Checked)
				{
					this.LastContextMenuGroup.Settings.Style = GroupStyle.SmallImagesWithText;
				}
			}
		}

		private void OnContextMenuLargeImages(object sender, EventArgs e)
		{
			if (this.LastContextMenuGroup != null && this.Groups.IndexOf(this.LastContextMenuGroup) > -1)
			{
				// Same pattern, for the LargeImages style.
				MenuItem item = sender as MenuItem;
				if (item != null && !item.Checked)
				{
					this.LastContextMenuGroup.Settings.Style = GroupStyle.LargeImages;
				}
			}
		}

		private void OnContextMenuLargeImagesWithText(object sender, EventArgs e)
		{
			if (this.LastContextMenuGroup != null && this.Groups.IndexOf(this.LastContextMenuGroup) > -1)
			{
				// Same pattern, for the LargeImagesWithText style.
				MenuItem item = sender as MenuItem;
				if (item != null && !item.Checked)
				{
					this.LastContextMenuGroup.Settings.Style = GroupStyle.LargeImagesWithText;
				}
			}
		}

		private void OnContextMenuLargeImagesWithTextBelow(object sender, EventArgs e)
		{
			if (this.LastContextMenuGroup != null && this.Groups.IndexOf(this.LastContextMenuGroup) > -1)
			{
				// Same pattern, for the LargeImagesWithTextBelow style.
				MenuItem item = sender as MenuItem;
				if (item != null && !item.Checked)
				{
					this.LastContextMenuGroup.Settings.Style = GroupStyle.LargeImagesWithTextBelow;
				}
			}
		}

		private void OnContextMenuRemoveItem(object sender, EventArgs e)
		{
			// Unlike the group handlers, there is no IndexOf check here. A non-null ExplorerBar is
			// the test that the item is still attached to a control.
			if (this.LastContextMenuItem != null && this.LastContextMenuItem.ExplorerBar != null)
			{
				DialogResult result = UltraMessageBox.UltraMessageBoxManager.Show(this,
					SR.GetString("ConfirmItemRemove", this.LastContextMenuItem.Text),
					SR.GetString("ConfirmItemRemoveTitle"), 
					MessageBoxButtons.YesNo, 
					MessageBoxIcon.Question, 
					MessageBoxDefaultButton.Button2);

				if (result == DialogResult.Yes)
				{
					// The item is removed from its own group's Items collection, not from
					// LastContextMenuGroup, so this works even when no group was recorded.
					this.LastContextMenuItem.Group.Items.Remove(this.LastContextMenuItem);
				}
			}
		}

		private void OnContextMenuRenameItem(object sender, EventArgs e)
		{
			if (this.LastContextMenuItem != null && this.LastContextMenuItem.ExplorerBar != null)
			{
				// Rename is only offered when the item resolves AllowEdit, is not a separator and
				// is not already being edited, because ItemContextMenu enables the entry that way.
				this.LastContextMenuItem.Rename();
			}
		}

		private void OnNavigationContextMenuNavigationPaneOptions(object sender, EventArgs e)
		{
			// Opens the same dialog as the quick-customize Navigation Pane Options entry.
			this.DisplayNavigationPaneOptionsDialog();
		}

		/// <summary>
		/// In response to the user clicking on the 'Open In New Window' menu item in the NavigationContextMenu raise the OpenInNewWindow event.
		/// </summary>
		private void OnNavigationContextMenuOpenInNewWindow(object sender, EventArgs e)
		{
			// Reads the field lastNavigationContextMenuGroup directly, so no enabled-state
			// filtering is applied. Whatever group was stored there at click time is passed in the
			// event args.
			OpenInNewWindowEventArgs openNewWindowEventArgs = new OpenInNewWindowEventArgs(this.lastNavigationContextMenuGroup);
			this.FireEvent(UltraExplorerBarEventIds.OpenInNewWindow, openNewWindowEventArgs);
		}

		private void OnQuickCustomizeGroupClicked(object sender, EventArgs e)
		{
			IGControls.IGMenuItem item;

			item = sender as IGControls.IGMenuItem;
			if (null == item)
				return;

			// Entries in the Add or Remove Buttons submenu carry GROUP_MENUITEM_ID_BASE plus the
			// group's index in Groups, as assigned in PopulateQuickCustomizeMenu. Smaller values
			// are rejected here.
			if (item.MergeOrder < GROUP_MENUITEM_ID_BASE ||
				item.MergeOrder > item.MergeOrder + this.Groups.Count)
				return;

			// Subtracting the base recovers the Groups index. For example, MergeOrder
			// GROUP_MENUITEM_ID_BASE + 2 toggles the visibility of Groups[2].
			ToggleGroupVisibility(this.Groups[item.MergeOrder - GROUP_MENUITEM_ID_BASE]);
		}

		private void OnQuickCustomizeNavigationPaneOptions(object sender, EventArgs e)
		{
			this.DisplayNavigationPaneOptionsDialog();
		}

		private void OnQuickCustomizeShowFewerButtons(object sender, EventArgs e)
		{
			// The header count only applies in the Outlook navigation pane style, so the command
			// does nothing in other styles.
			if (!this.IsOutlookNavigationPaneStyle)
				return;

			if (this.CanShowFewerNavigationButtons)
			{
				// Caps the header count at one below what is currently displayed. For example,
				// with 5 headers shown, NavigationMaxGroupHeaders becomes 4.
				this.NavigationMaxGroupHeaders = this.Metrics.NavigationPane.NavigationGroupHeaderCount - 1;
			}
		}

		private void OnQuickCustomizeShowMoreButtons(object sender, EventArgs e)
		{
			if (!this.IsOutlookNavigationPaneStyle)
				return;

			if (this.CanShowMoreNavigationButtons)
			{
				int newMaxGroupHeader;

				// One more header than currently shown. With 4 headers and 5 visible groups the
				// value is 5, which equals the visible count, so -1 is stored instead of a cap.
				// With 3 headers and 5 visible groups the cap becomes 4.
				newMaxGroupHeader = this.Metrics.NavigationPane.NavigationGroupHeaderCount + 1;
				if (newMaxGroupHeader == this.VisibleGroups.Count)
				{
					this.NavigationMaxGroupHeaders = -1;  // disable overriding base style setting
					return;
				}
				
				this.NavigationMaxGroupHeaders = newMaxGroupHeader;
			}
		}

		private void OnQuickCustomizeBumpedGroupClicked(object sender, EventArgs e)
		{
			IGControls.IGMenuItem item;

			item = sender as IGControls.IGMenuItem;
			if (null == item)
				return;

			// Bumped-group entries carry BUMPED_GROUP_MENUITEM_ID_BASE plus an index into
			// VisibleGroups, not into Groups.
			if (   item.MergeOrder < BUMPED_GROUP_MENUITEM_ID_BASE
				|| item.MergeOrder > item.MergeOrder + this.VisibleGroups.Count)
				return;

			// The "as" cast yields null for an entry that is not a group, and the next check
			// handles that case.
			UltraExplorerBarGroup bumpedGroup = this.VisibleGroupsManager.VisibleGroups[item.MergeOrder - BUMPED_GROUP_MENUITEM_ID_BASE] as UltraExplorerBarGroup;

			// Only set the selected group if it's enabled
			if (bumpedGroup != null && bumpedGroup.EnabledResolved)
				this.SelectedGroup = bumpedGroup;
		}

		/// <summary>
		/// Lazily creates the menu for areas outside any group. It holds only Add Group, which
		/// needs no target group.
		/// </summary>
		internal IGControls.IGContextMenu OtherContextMenu
		{
			get
			{
				if (null == this.otherContextMenu)
				{
					IGControls.IGContextMenu contextMenu = new IGControls.IGContextMenu();
					this.otherContextMenu = contextMenu;

					// Add the Add Group menu item
					MenuItem menuItem = null;
					menuItem = new IGControls.IGMenuItem(SR.GetString("ContextMenu_AddGroup"), new EventHandler(this.OnContextMenuAddGroup));
					menuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.AddGroup);
					contextMenu.MenuItems.Add(menuItem);
				}

				// Touch metrics and RightToLeft are copied on every get, so a cached menu follows
				// later changes to the control.
				this.otherContextMenu.TouchMetricsEnabled = AreTouchMetricsEnabled;
				this.otherContextMenu.RightToLeft = this.RightToLeft;
				return this.otherContextMenu;
			}
		}

		/// <summary>
		/// Built once with the standard group entries. Their enabled and checked states are not set
		/// here; PrepareGroupContextMenuEntries sets them for the current group.
		/// </summary>
		internal IGControls.IGContextMenu GroupHeaderContextMenu
		{
			get
			{
				if (null == this.groupHeaderContextMenu)
				{
					this.groupHeaderContextMenu = new IGControls.IGContextMenu();
					this.PopulateGroupMenuWithStandardItems(this.groupHeaderContextMenu);
				}

				this.groupHeaderContextMenu.TouchMetricsEnabled = AreTouchMetricsEnabled;
				this.groupHeaderContextMenu.RightToLeft = this.RightToLeft;
				return this.groupHeaderContextMenu;
			}
		}

		/// <summary>
		/// A separate instance with the same standard entries, used for a group's item area instead
		/// of its header.
		/// </summary>
		internal IGControls.IGContextMenu GroupItemAreaContextMenu
		{
			get
			{
				if (null == this.groupItemAreaContextMenu)
				{
					this.groupItemAreaContextMenu = new IGControls.IGContextMenu();
					this.PopulateGroupMenuWithStandardItems(this.groupItemAreaContextMenu);
				}

				this.groupItemAreaContextMenu.TouchMetricsEnabled = AreTouchMetricsEnabled;
				this.groupItemAreaContextMenu.RightToLeft = this.RightToLeft;
				return this.groupItemAreaContextMenu;
			}
		}

		/// <summary>
		/// Adds, in order: Add Group, Remove Group, Rename Group, a separator, Add Item, a
		/// separator, then the five layout-style entries. Each non-separator entry gets the
		/// MergeOrder of its ContextMenuItemType, which is how PrepareGroupContextMenuEntries finds
		/// it later. Separators are given no MergeOrder of their own.
		/// </summary>
		private void PopulateGroupMenuWithStandardItems(ContextMenu contextMenu)
		{
			MenuItem menuItem;

			// Add the Add Group menu item
			menuItem = new IGControls.IGMenuItem(SR.GetString("ContextMenu_AddGroup"), new EventHandler(this.OnContextMenuAddGroup));
			menuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.AddGroup);
			contextMenu.MenuItems.Add(menuItem);

			// Add the Remove Group menu item
			menuItem = new IGControls.IGMenuItem(SR.GetString("ContextMenu_RemoveGroup"), new EventHandler(this.OnContextMenuRemoveGroup));
			menuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.RemoveGroup);
			contextMenu.MenuItems.Add(menuItem);

			// Add the Rename Group menu item
			menuItem = new IGControls.IGMenuItem(SR.GetString("ContextMenu_RenameGroup"), new EventHandler(this.OnContextMenuRenameGroup));
			menuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.RenameGroup);
			contextMenu.MenuItems.Add(menuItem);

			// Add a separator
			menuItem = new IGControls.IGMenuItem("-");
			contextMenu.MenuItems.Add(menuItem);

			// Add the Add Item menu item
			menuItem = new IGControls.IGMenuItem(SR.GetString("ContextMenu_AddItem"), new EventHandler(this.OnContextMenuAddItem));
			menuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.AddItem);
			contextMenu.MenuItems.Add(menuItem);

			// Add a separator
			menuItem = new IGControls.IGMenuItem("-");
			contextMenu.MenuItems.Add(menuItem);

			// Add the Small Images menu item
			menuItem = new IGControls.IGMenuItem(SR.GetString("ContextMenu_SmallImages"), new EventHandler(this.OnContextMenuSmallImages));
			menuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.SmallImages);
			contextMenu.MenuItems.Add(menuItem);

			// Add the Small Images with Text menu item
			menuItem = new IGControls.IGMenuItem(SR.GetString("ContextMenu_SmallImagesWithText"), new EventHandler(this.OnContextMenuSmallImagesWithText));
			menuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.SmallImagesWithText);
			contextMenu.MenuItems.Add(menuItem);

			// Add the Large Image menu item
			menuItem = new IGControls.IGMenuItem(SR.GetString("ContextMenu_LargeImages"), new EventHandler(this.OnContextMenuLargeImages));
			menuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.LargeImages);
			contextMenu.MenuItems.Add(menuItem);

			// Add the Large Image and Text menu item
			menuItem = new IGControls.IGMenuItem(SR.GetString("ContextMenu_LargeImagesWithText"), new EventHandler(this.OnContextMenuLargeImagesWithText));
			menuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.LargeImagesWithText);
			contextMenu.MenuItems.Add(menuItem);

			// Add the Large Image and Text Below menu item
			menuItem = new IGControls.IGMenuItem(SR.GetString("ContextMenu_LargeImagesWithTextBelow"), new EventHandler(this.OnContextMenuLargeImagesWithTextBelow));
			menuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.LargeImagesWithTextBelow);
			contextMenu.MenuItems.Add(menuItem);
		}

		/// <summary>
		/// Sets enabled and checked states from LastContextMenuGroup by matching each entry's
		/// MergeOrder. With no group, every matched entry ends up disabled and unchecked.
		/// </summary>
		private void PrepareGroupContextMenuEntries(System.Windows.Forms.ContextMenu groupContextMenu)
		{
			foreach (System.Windows.Forms.MenuItem menuItem in groupContextMenu.MenuItems)
			{
				// Disable the remove group entry if we don't have a group
				if (menuItem.MergeOrder == UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.RemoveGroup))
				{
					// Remove is allowed only for a group that is not currently being renamed.
					menuItem.Enabled = this.LastContextMenuGroup != null && !this.LastContextMenuGroup.IsInEditMode;
				}

				// Disable the rename group entry if we don't have a group that allows editing
				if (menuItem.MergeOrder == UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.RenameGroup))
				{
					// Rename additionally requires the group's resolved AllowEdit setting.
					menuItem.Enabled = this.LastContextMenuGroup != null && this.LastContextMenuGroup.SettingsResolved.AllowEdit && !this.LastContextMenuGroup.IsInEditMode;
				}

				// Enable the add item and layout style menu items
				if (menuItem.MergeOrder == UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.AddItem) ||
					menuItem.MergeOrder == UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.SmallImages) ||
					menuItem.MergeOrder == UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.SmallImagesWithText) ||
					menuItem.MergeOrder == UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.LargeImages) ||
					menuItem.MergeOrder == UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.LargeImagesWithText) ||
					menuItem.MergeOrder == UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.LargeImagesWithTextBelow))
				{
					// Disable these entries if we don't have a group or the group hosts a control
					menuItem.Enabled = this.LastContextMenuGroup != null && !this.LastContextMenuGroup.IsControlContainer;
				}

				// Check the correct layout style menu item
				if (menuItem.MergeOrder == UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.SmallImages))
				{
					// Every style entry gets Checked assigned, true or false, so a stale check
					// from a previous group is cleared. For example, a group that resolves to
					// LargeImages checks only the Large Images entry.
					menuItem.Checked = this.LastContextMenuGroup != null && this.LastContextMenuGroup.SettingsResolved.Style == GroupStyle.SmallImages;
				}
				else if (menuItem.MergeOrder == UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.SmallImagesWithText))
				{
					menuItem.Checked = this.LastContextMenuGroup != null && this.LastContextMenuGroup.SettingsResolved.Style == GroupStyle.SmallImagesWithText;
				}
				else if (menuItem.MergeOrder == UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.LargeImages))
				{
					menuItem.Checked = this.LastContextMenuGroup != null && this.LastContextMenuGroup.SettingsResolved.Style == GroupStyle.LargeImages;
				}
				else if (menuItem.MergeOrder == UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.LargeImagesWithText))
				{
					menuItem.Checked = this.LastContextMenuGroup != null && this.LastContextMenuGroup.SettingsResolved.Style == GroupStyle.LargeImagesWithText;
				}
				else if (menuItem.MergeOrder == UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.LargeImagesWithTextBelow))
				{
					menuItem.Checked = this.LastContextMenuGroup != null && this.LastContextMenuGroup.SettingsResolved.Style == GroupStyle.LargeImagesWithTextBelow;
				}
			}
		}

		/// <summary>
		/// Unlike the group menus, this property refreshes the enabled states itself, on every get.
		/// </summary>
		internal IGControls.IGContextMenu ItemContextMenu
		{
			get
			{
				if (null == this.itemContextMenu)
				{
					this.itemContextMenu = new IGControls.IGContextMenu();

					// Add the remove menu item
					MenuItem menuItem = null;
					menuItem = new IGControls.IGMenuItem(SR.GetString("ContextMenu_RemoveItem"), new EventHandler(this.OnContextMenuRemoveItem));
					menuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.RemoveItem);
					this.itemContextMenu.MenuItems.Add(menuItem);

					// Add the rename menu item
					menuItem = new IGControls.IGMenuItem(SR.GetString("ContextMenu_RenameItem"), new EventHandler(this.OnContextMenuRenameItem));
					menuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.RenameItem);
					this.itemContextMenu.MenuItems.Add(menuItem);
				}

				foreach (MenuItem menuItem in this.itemContextMenu.MenuItems)
				{
					// Disable the remove item entry if we don't have an item
					if (menuItem.MergeOrder == UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.RemoveItem))
					{
						// Remove needs an item that is not in edit mode.
						menuItem.Enabled = this.LastContextMenuItem != null && !this.LastContextMenuItem.IsInEditMode;
					}

					if (menuItem.MergeOrder == UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.RenameItem))
					{
						// Rename also needs the item's resolved AllowEdit setting and a style
						// other than Separator.
						menuItem.Enabled = this.LastContextMenuItem != null &&
							this.LastContextMenuItem.SettingsResolved.AllowEdit &&
							this.LastContextMenuItem.SettingsResolved.Style != ItemStyle.Separator &&
							!this.LastContextMenuItem.IsInEditMode;
					}
				}

				this.itemContextMenu.TouchMetricsEnabled = AreTouchMetricsEnabled;
				this.itemContextMenu.RightToLeft = this.RightToLeft;
				return this.itemContextMenu;
			}
		}
		
		/// <summary>
		/// The getter clears the stored field when the group is disabled. The reset sticks:
		/// re-enabling the group later does not bring it back. A null result makes every group menu
		/// handler do nothing.
		/// </summary>
		internal UltraExplorerBarGroup LastContextMenuGroup
		{
			get
			{
				// if the group is no longer enabled, don't use it
				if (this.lastContextMenuGroup != null &&
					this.lastContextMenuGroup.EnabledResolved == false)
					this.lastContextMenuGroup = null;

				return this.lastContextMenuGroup;
			}
			set
			{
				this.lastContextMenuGroup = value;
			}
		}

		/// <summary>
		/// Same clearing rule as LastContextMenuGroup, but tested against the item's
		/// SettingsResolved.Enabled.
		/// </summary>
		internal UltraExplorerBarItem LastContextMenuItem
		{
			get
			{
				// if the item is no longer enabled, don't use it
				if (this.lastContextMenuItem != null &&
					this.lastContextMenuItem.SettingsResolved.Enabled == false)
					this.lastContextMenuItem = null;

				return this.lastContextMenuItem;
			}
			set
			{
				this.lastContextMenuItem = value;
			}
		}

		/// <summary>
		/// Built once with Open in New Window and Navigation Pane Options. Neither entry's enabled
		/// state is set here.
		/// </summary>
		internal IGControls.IGContextMenu NavigationContextMenu
		{
			get
			{
				if (null == this.navigationContextMenu)
				{
					this.navigationContextMenu = new IGControls.IGContextMenu();

					// Add the Open in New Window menu item
					MenuItem menuItem = null;
					menuItem = new IGControls.IGMenuItem(SR.GetString("NavigationContextMenu_OpenInNewWindow"), new EventHandler(this.OnNavigationContextMenuOpenInNewWindow));
					menuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.OpenInNewWindow);
					this.navigationContextMenu.MenuItems.Add(menuItem);
					// Add the Navigation Pane Options menu item
					menuItem = new IGControls.IGMenuItem(SR.GetString("NavigationContextMenu_NavigationPaneOptions"), new EventHandler(this.OnNavigationContextMenuNavigationPaneOptions));
					menuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.NavigationPaneOptions);
					this.navigationContextMenu.MenuItems.Add(menuItem);
				}

				this.navigationContextMenu.TouchMetricsEnabled = AreTouchMetricsEnabled;
				this.navigationContextMenu.RightToLeft = this.RightToLeft;
				return this.navigationContextMenu;
			}
		}

		/// <summary>
		/// Only the menu object is cached. Its entries are cleared and repopulated on each get, so
		/// they reflect current visibility, header counts and selection.
		/// </summary>
		internal IGControls.IGContextMenu NavigationOverflowAreaQuickCustomizeMenu
		{
			get
			{
				if (null == this.navigationOverflowAreaQuickCustomizeMenu)
				{
					this.navigationOverflowAreaQuickCustomizeMenu = new IGControls.IGContextMenu();
				}
				this.navigationOverflowAreaQuickCustomizeMenu.TouchMetricsEnabled = AreTouchMetricsEnabled;
				this.navigationOverflowAreaQuickCustomizeMenu.RightToLeft = this.RightToLeft;

				this.navigationOverflowAreaQuickCustomizeMenu.MenuItems.Clear();
				this.PopulateQuickCustomizeMenu(this.navigationOverflowAreaQuickCustomizeMenu);

				return this.navigationOverflowAreaQuickCustomizeMenu;
			}
		}

		/// <summary>
		/// Adds Show More and Show Fewer buttons, enabled per CanShowMore/CanShowFewer. It adds
		/// Navigation Pane Options only when reordering is allowed or at least one group allows
		/// hiding, and the Add or Remove Buttons submenu only when it has entries. After those come
		/// the bumped groups.
		/// </summary>
		private void PopulateQuickCustomizeMenu(IGControls.IGContextMenu contextMenu)
		{
			IGControls.IGMenuItem menuItem;

			menuItem = new IGControls.IGMenuItem(SR.GetString("NavigationQuickCustomizeMenu_ShowMoreButtons"), new EventHandler(this.OnQuickCustomizeShowMoreButtons));
			menuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.ShowMoreButtons);
			menuItem.Enabled = this.CanShowMoreNavigationButtons;
			menuItem.Image = this.QuickCustomizeMenuShowMoreButtonsImage;
			contextMenu.MenuItems.Add(menuItem);

			menuItem = new IGControls.IGMenuItem(SR.GetString("NavigationQuickCustomizeMenu_ShowFewerButtons"), new EventHandler(this.OnQuickCustomizeShowFewerButtons));
			menuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.ShowFewerButtons);
			menuItem.Enabled = this.CanShowFewerNavigationButtons;
			menuItem.Image = this.QuickCustomizeMenuShowFewerButtonsImage;
			contextMenu.MenuItems.Add(menuItem);

			if (this.NavigationAllowGroupReorder || this.TotalGroupsThatAllowHiding > 0)
			{
				menuItem = new IGControls.IGMenuItem(SR.GetString("NavigationQuickCustomizeMenu_NavigationPaneOptions"), new EventHandler(this.OnQuickCustomizeNavigationPaneOptions));
				menuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.NavigationPaneOptions);
				contextMenu.MenuItems.Add(menuItem);
			}

			IGControls.IGMenuItem addOrRemoveButtonsMenuItem = new IGControls.IGMenuItem(SR.GetString("NavigationQuickCustomizeMenu_AddOrRemoveButtons"));
			addOrRemoveButtonsMenuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(ContextMenuItemType.AddOrRemoveButtons);
			
			// only want to add the 'Add or Remove Buttons' if there are items to be shown in the menu
			int addOrRemoveButtonsSubMenuItemCount = 0;
			// Iterates all Groups, not only visible ones, so hidden groups can be checked back on.
			// The loop index i is what OnQuickCustomizeGroupClicked recovers from MergeOrder.
			for (int i = 0; i < this.Groups.Count; i++)
			{
				if (this.Groups[i].SettingsResolved.NavigationAllowHide)
				{
					menuItem = new IGControls.IGMenuItem(this.Groups[i].Text, new EventHandler(this.OnQuickCustomizeGroupClicked));
					menuItem.MergeOrder = GROUP_MENUITEM_ID_BASE + i;

					AppearanceData headerAppearance = new AppearanceData();
					AppearancePropFlags flags = AppearancePropFlags.Image;
					// Only the Image property is resolved, because of the flags passed in. The
					// default overflow button image is used when the header has none.
					this.Groups[i].ResolveHeaderAppearance(ref headerAppearance, ref flags, false, false, false, false, false, false);
					System.Drawing.Image image = null;
					if (null != headerAppearance.Image)
					{
						image = headerAppearance.GetImage(this.Groups[i].NavigationOverflowButtonImageList);
					}
					else
					{
						image = DefaultNavigationOverflowButtonImage;
					}

					// The check mark mirrors the group's Visible state, so clicking toggles it
					// through ToggleGroupVisibility.
					menuItem.Checked = this.Groups[i].Visible;
					menuItem.Image = image;

					addOrRemoveButtonsMenuItem.MenuItems.Add(menuItem);
					addOrRemoveButtonsSubMenuItemCount++;
				}
			}

			// The submenu is attached only when at least one group allows hiding.
			if (addOrRemoveButtonsSubMenuItemCount > 0)
				contextMenu.MenuItems.Add(addOrRemoveButtonsMenuItem);

			int outlookBarBumpedGroupItemCount = 0;
			// Starts after the groups displayed as headers. A later visible group is listed only
			// if it has neither an overflow button area nor a header area. For example, with 7
			// visible groups, 3 headers and overflow buttons for groups 3 and 4, groups 5 and 6
			// are listed.
			for (int i = this.Metrics.NavigationPane.NavigationGroupHeaderCount; i < this.VisibleGroups.Count; i++)
			{
				UltraExplorerBarGroup visibleGroup = this.VisibleGroupsManager.VisibleGroups[i] as UltraExplorerBarGroup;

				if (visibleGroup.VirtualRectNavigationOverflowButtonArea.IsEmpty && visibleGroup.VirtualRectNavigationGroupHeaderArea.IsEmpty)
				{
					// the group is shown neither as a header nor as an overflow button, so it is offered in the menu
					menuItem = new IGControls.IGMenuItem(visibleGroup.Text, new EventHandler(this.OnQuickCustomizeBumpedGroupClicked));
					// Uses the visible index i, which matches the VisibleGroups lookup in
					// OnQuickCustomizeBumpedGroupClicked.
					menuItem.MergeOrder = BUMPED_GROUP_MENUITEM_ID_BASE + i;

					AppearanceData headerAppearance = new AppearanceData();
					AppearancePropFlags flags = AppearancePropFlags.Image;
					visibleGroup.ResolveHeaderAppearance(ref headerAppearance, ref flags, false, false, false, false, false, false);
					System.Drawing.Image image = null;
					if (null != headerAppearance.Image)
					{
						image = headerAppearance.GetImage(this.Groups[i].NavigationOverflowButtonImageList);
					}
					else
					{
						image = DefaultNavigationOverflowButtonImage;
					}
					
					menuItem.Image = image;

					// A separator is added only before the first bumped group, and only if entries
					// already precede it.
					if (0 == outlookBarBumpedGroupItemCount)
					{
						// add separator if necessary
						if (contextMenu.MenuItems.Count > 0)
							contextMenu.MenuItems.Add(new IGControls.IGMenuItem("-"));
					}

					// A disabled group appears greyed out, and the click handler also ignores
					// disabled groups. The check mark shows which bumped group is currently
					// selected.
					menuItem.Enabled = visibleGroup.EnabledResolved;
					menuItem.Checked = visibleGroup == this.SelectedGroup;

					contextMenu.MenuItems.Add(menuItem);
					outlookBarBumpedGroupItemCount++;
				}
			}
		}

		#endregion Internal properties
	}

	#endregion
}
