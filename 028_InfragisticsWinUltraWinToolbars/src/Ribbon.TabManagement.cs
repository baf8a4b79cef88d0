/*
 * Keeps the ribbon's tabs in step with the tab manager that lays them out and selects them, and
 * merges the tabs of an MDI child's ribbon into this ribbon. Property changes are turned into
 * TabManagerChangeType flags by GetTabChangeType and applied by DirtyTabManager in a single Dirty
 * call. Selection requests come back from the tab manager's Changing and Changed events.
 * InitializeTabManagerSelectedTab sets suppressTabManagerSelectEvents and
 * allowMinimizeRibbonDropDown only while it assigns the selection, and those handlers read both
 * fields. Merging finds or creates a parent tab and contextual tab group for each child tab by
 * key, then re-sorts tabs by merge order.
 */
using System;
using Infragistics.Win;
using Infragistics.Shared;
using System.Runtime.Serialization;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.Notifications;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.AppStyling;
using RibbonStyle = Infragistics.Win.UltraWinForm.RibbonStyle;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents a ribbon. A ribbon is similar in concept and display to the ribbon bar in the Office 2007 applications. It contains multiple tabs with multiple groups of tools on the selected tab.
	/// </summary>
	public partial class Ribbon : SubObjectBase, ISerializable, IDeserializationCallback, IKeyTipContainer, INotificationBadgeSettingsOwner, IProvideUIAutomation
	{
		/// <summary>
		/// Used as a property id outside the AppearancePropIds members. GetTabChangeType and
		/// IsFontDataChange cast it to AppearancePropIds so a change of the whole resolved
		/// appearance can be matched like a named appearance property.
		/// </summary>
		private const int ResolvedAppearancePropId = 1001;

		#region Methods

		#region Private Methods

		#region CreateTabItemToolbarItem

		/// <summary>
		/// Returns an item for the first tool (first true, searching forward from startingTool) or
		/// the last tool (first false, searching backward) on the tab item toolbar. Returns null
		/// when that toolbar is hidden or the search finds no tool.
		/// </summary>
		private RibbonItem CreateTabItemToolbarItem( bool first, ToolBase startingTool )
		{
			if (false == this.IsTabItemToolbarVisible)
				return null;

			ToolBase nextTool = first
				? this.TabItemToolbar.GetNextTool(startingTool, true, true)
				: this.TabItemToolbar.GetPreviousTool(startingTool, true, true);

			return null != nextTool
					? new RibbonItem(RibbonItemType.TabItemToolbarTool, nextTool)
					: null;
		}

		#endregion //CreateTabItemToolbarItem

		#region CreateTabMetricsFont

		/// <summary>
		/// Resolves the font appearance for each of the four tab states through the style role and
		/// resolution order. CreateLargestFont then picks the largest of them, so measured tabs
		/// have room for every state. When there is no ribbon container, the fallback font is the
		/// system menu font rather than the container's font.
		/// </summary>
		internal Font CreateTabMetricsFont()
		{
			UltraToolbarsManager manager = this.ToolbarsManager;
			UltraToolbarsDockArea ribbonContainer = this.RibbonContainer;
			Font defaultFont = ribbonContainer != null ? ribbonContainer.Font : SystemInformation.MenuFont;
			RibbonTabSettings tabSettings = this.TabSettings;

			UIRole tabRole = StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.RibbonTabItem);
			ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this.ToolbarsManager);

			Infragistics.Win.AppearanceData[] appearances = new Infragistics.Win.AppearanceData[4];
			appearances[0] = RibbonTab.ResolveTabFontAppearance(TabState.ActiveSelected, tabSettings, tabRole, order);
			appearances[1] = RibbonTab.ResolveTabFontAppearance(TabState.HotTracked, tabSettings, tabRole, order);
			appearances[2] = RibbonTab.ResolveTabFontAppearance(TabState.Selected, tabSettings, tabRole, order);
			appearances[3] = RibbonTab.ResolveTabFontAppearance(TabState.Normal, tabSettings, tabRole, order);

			return Utilities.CreateLargestFont(appearances, defaultFont, DrawUtility.GetGdiDrawStringFlags(this.ToolbarsManager));
		}

		#endregion //CreateTabMetricsFont

		#region DirtyTabManager

		/// <summary>
		/// The backing field is tested rather than the property, so nothing is done while no tab
		/// manager exists. Example: Font|Invalidate gives DirtyFont(), then Dirty(true, false,
		/// false), then TabFontChanged on the ribbon metrics.
		/// </summary>
		internal void DirtyTabManager(TabManagerChangeType changeType)
		{
			if (null == this.tabManager)
				return;

			// An empty flag set has nothing to apply.
			if ( 0 == changeType )
				return;

			if ((changeType & TabManagerChangeType.Font) != 0)
				this.TabManager.DirtyFont();

			// call Dirty method on TabManager - call it once only and
			// pass in the 'directive' flags
			bool invalidate = (changeType & TabManagerChangeType.Invalidate) != 0;
			bool collection = (changeType & TabManagerChangeType.Collection) != 0;
			// AllMetrics is tested as a mask, so any one of its bits is enough to request a
			// metrics recalculation.
			bool metrics = (changeType & TabManagerChangeType.AllMetrics) != 0;
			if (invalidate || collection || metrics)
				this.TabManager.Dirty(invalidate, collection, metrics);

			// The ribbon's own metrics learn of the font change only after the tab manager has
			// been dirtied.
			if ((changeType & TabManagerChangeType.Font) != 0)
				this.Metrics.Dirty(RibbonMetricsFlags.TabFontChanged);
		}

		#endregion //DirtyTabManager

		#region DirtyTabItem

		/// <summary>
		/// Invalidation is dropped while there is no manager or the manager is in an update. The
		/// text and image flags are still passed on, so the tab can be remeasured later.
		/// </summary>
		internal void DirtyTabItem(RibbonTab tab, bool invalidate, bool textChanged, bool imageChanged)
		{
			if (null == toolbarsManager || toolbarsManager.IsUpdating )
				invalidate = false;
			this.TabManager.DirtyTabItem(tab, invalidate, textChanged, imageChanged);
		}

		#endregion //DirtyTabItem

		#region DirtyVisibleTabs

		private void DirtyVisibleTabs()
		{
			this.Tabs.DirtyVisibleTabs();
		}

		#endregion //DirtyVisibleTabs

		#region DisconnectMergedContextualTabGroups

		/// <summary>
		/// Only groups flagged as MDI merge groups are detached from the child group they mirror;
		/// other groups are left untouched.
		/// </summary>
		private void DisconnectMergedContextualTabGroups()
		{
			foreach (ContextualTabGroup contextualTabGroup in this.ContextualTabGroups)
				if (contextualTabGroup.IsMdiMergeContextualTabGroup)
					contextualTabGroup.InternalSetUnderlyingTabGroup(null);
		}

		#endregion //DisconnectMergedContextualTabGroups

		#region DisconnectMergedTabs

		private void DisconnectMergedTabs()
		{
			foreach (RibbonTab tab in this.Tabs)
				tab.DisconnectMergedGroups();
		}

		#endregion //DisconnectMergedTabs

		#region GetIntersectingQatTool

		/// <summary>
		/// Hit-tests by the horizontal midpoint of rect. When the QAT sits above the ribbon and the
		/// midpoint is at or past its right edge, only the customize button is considered, and the
		/// tool rows are never searched. Otherwise the midpoint is made relative to the QAT and
		/// looked up in the first row. Example: rect.Left=100 and Width=20 give x=110; with
		/// qatRect.Left=40 the row offset is 70.
		/// </summary>
		private ToolBase GetIntersectingQatTool(Rectangle rect, bool returnLastToolIfNoIntersection)
		{
			Rectangle qatRect;
			UltraToolbarBase.ToolbarToolRow[] toolRows = this.GetQatRows(out qatRect);

			int x = rect.Left + rect.Width / 2;
			ToolBase tool = null;

			if (this.IsQatAboveRibbon
				&& x >= qatRect.Right)
			{
				// The button area starts at the QAT's right edge, moves 10 more pixels for that
				// one Style value, and takes its width from the metrics.
				Rectangle customizeButtonRect = qatRect;
				customizeButtonRect.X = qatRect.Right;

				if (RibbonStyle.Office2007 == this.Style)
				{
					customizeButtonRect.X += 9;
					customizeButtonRect.X += 1;
				}

				customizeButtonRect.Width = this.Metrics.QatCustomizeButtonWidth;
				if ((customizeButtonRect.X <= x && customizeButtonRect.Right >= x)
					|| RibbonContainerLayoutItem.RectangleIntersectsWith(rect, customizeButtonRect, Orientation.Horizontal))
					tool = this.QuickAccessToolbar.QuickCustomizeTool;
			}
			else if (null != toolRows && 0 < toolRows.Length)
			{
				x = x - qatRect.Left;
				tool = toolRows[0].GetToolAtOffset(x, true);
			}

			// When requested, a miss falls back to the last QAT tool, found by searching backward
			// from null.
			if (returnLastToolIfNoIntersection && null == tool)
				tool = this.QuickAccessToolbar.GetPreviousTool(null, true, true);

			return tool;
		} 

		#endregion // GetIntersectingQatTool

		#region GetMergedParentTabGroupKey

		/// <summary>
		/// Prefixes the child group's lowercase interned key with a fixed marker, so
		/// GetParentTabGroupToMergeWith can find groups it generated on earlier merges.
		/// </summary>
		private static string GetMergedParentTabGroupKey( ContextualTabGroup childTabGroup )
		{
			return "_mdichild.merge.contextualtabgroup.key_" + ((IKeyedSubObjectEx)childTabGroup).KeyLowercaseInterned;
		}

		#endregion //GetMergedParentTabGroupKey

		#region GetMergedParentTabKey

		/// <summary>
		/// The key combines the child's contextual group key and tab key. A null group key
		/// concatenates as an empty string. Example: group "g1" and tab "home" give the prefix plus
		/// "g1_home"; with no group it is the prefix plus "_home".
		/// </summary>
		internal static string GetMergedParentTabKey( RibbonTab childTab )
		{
			ContextualTabGroup group = childTab.ContextualTabGroup;
			string childGroupKey = group != null ? ((IKeyedSubObjectEx)group).KeyLowercaseInterned : null;
			return "_mdichild.merge.ribbontab.key_" + childGroupKey + "_" + ((IKeyedSubObjectEx)childTab).KeyLowercaseInterned;
		}

		#endregion //GetMergedParentTabKey

		#region GetParentTabGroupToMergeWith

		/// <summary>
		/// Lookup order is an existing group with the child's own key, then a group generated
		/// earlier under the merge key, then a new group. The new group is flagged as a merge group
		/// (third argument true), initialized from the child and added. Repeated merges of the same
		/// child group therefore reuse one parent group.
		/// </summary>
		private ContextualTabGroup GetParentTabGroupToMergeWith(ContextualTabGroup childTabGroup)
		{
			if ( null == childTabGroup )
				return null;

			// first, check for a tab group with the same key.
			string mergedKey = childTabGroup.Key;
			int mergedIndex = this.ContextualTabGroups.IndexOf(mergedKey);
			if (mergedIndex >= 0)
				return this.ContextualTabGroups[mergedIndex];

			// next, check for a generated tab group, created by this method.
			mergedKey = Ribbon.GetMergedParentTabGroupKey(childTabGroup);
			mergedIndex = this.ContextualTabGroups.IndexOf(mergedKey);
			if (mergedIndex >= 0)
				return this.ContextualTabGroups[mergedIndex];

			// finally, auto-generate a merge tab group.
			ContextualTabGroup mergeTabGroup = new ContextualTabGroup(mergedKey, childTabGroup.Caption, true);
			mergeTabGroup.InitializeMdiMergeTabGroupFromChild(childTabGroup);
			this.ContextualTabGroups.InternalAdd(mergeTabGroup, true);
			return mergeTabGroup;
		}

		#endregion //GetParentTabGroupToMergeWith

		#region GetParentTabToMergeWith

		/// <summary>
		/// Matching by the child's own key is allowed only when neither manager enforces the 2007
		/// resolution, and only if both tabs' contextual group keys match, including both being
		/// null. Otherwise the generated merge key is used, and the tab is either reused or
		/// created. Either way it is reinitialized from the child before being returned.
		/// </summary>
		private RibbonTab GetParentTabToMergeWith( RibbonTab childTab )
		{
			// if we're not in Office 2007 resolution mode, check for a tab with the same
			// exact key as the child tab first. This style allows Ribbon customization.
			if (false == this.ToolbarsManager.EnforceOffice2007Resolution
				&& false == childTab.ToolbarsManager.EnforceOffice2007Resolution)
			{
				int mergedTabIndex = this.Tabs.IndexOf(childTab.Key);
				if (mergedTabIndex >= 0)
				{
					RibbonTab mergedMDITab = this.Tabs[mergedTabIndex];
					ContextualTabGroup group1 = mergedMDITab.ContextualTabGroup;
					ContextualTabGroup group2 = childTab.ContextualTabGroup;
					string group1Key = group1 != null ? ((IKeyedSubObjectEx)group1).KeyLowercaseInterned : null;
					string group2Key = group2 != null ? ((IKeyedSubObjectEx)group2).KeyLowercaseInterned : null;

					// break out of here if the child and parent tabs match exactly.
					if ( group1Key == group2Key )
						return mergedMDITab;
				}
			}

			// next, check if we have already cached this tab in this Ribbon. this
			// indicates that we have 2 MDI child forms with ribbon tabs in the same
			// exact collection sequence with the same key.
			string mergedKey = Ribbon.GetMergedParentTabKey(childTab);

			// After ribbon customization, a generated key recorded in NonAutogenerateMergeTabKeys
			// returns null. This keeps a merge tab the user removed from being recreated.
			if (null == this.ToolbarsManager || this.ToolbarsManager.HasBeenRibbonCustomized)
			{
				// check our cached merge tabs that were removed via ribbon customization.
				if (this.HasNonAutogenerateMergeTabKeys
					&& this.NonAutogenerateMergeTabKeys.Contains(mergedKey))
				{
					return null;
				} 
			}

			// finally, check to see if there is a tab group that we need to connect to this tab.
			ContextualTabGroup mergeTabGroup = this.GetParentTabGroupToMergeWith(childTab.ContextualTabGroup);
			// Only a generated merge group gets the child's group as its underlying group; a
			// parent group matched by its own key is left as is.
			if (mergeTabGroup != null && mergeTabGroup.IsMdiMergeContextualTabGroup)
				mergeTabGroup.InternalSetUnderlyingTabGroup(childTab.ContextualTabGroup);

			int mergedIndex = this.Tabs.IndexOf(mergedKey);
			RibbonTab mergedTab;
			if (mergedIndex < 0)
			{
				mergedTab = new RibbonTab(mergedKey, childTab.Caption, true);
				this.Tabs.InternalAdd(mergedTab, true);

				// A newly created tab also joins the merge group's tabs. A reused tab keeps
				// whatever group membership it already has.
				if (mergeTabGroup != null)
					mergeTabGroup.Tabs.InternalAdd(mergedTab, true);	
			}
			else
				mergedTab = this.Tabs[mergedIndex];

			mergedTab.InitializeMdiMergeTabFromChild(childTab);
			return mergedTab;
		}

		#endregion //GetParentTabToMergeWith

		#region GetQatRows

		/// <summary>
		/// The QAT width is adjusted before its rectangle is calculated, so the returned rows and
		/// qatRect describe the current layout.
		/// </summary>
		private UltraToolbarBase.ToolbarToolRow[] GetQatRows(out Rectangle qatRect)
		{
			this.Metrics.AdjustQatWidthIfNecessary();
			qatRect = this.Metrics.CalculateQatRect();
			UltraToolbarBase.ToolAreaInformation info = UltraToolbarBase.ToolAreaInformation.FromToolbar(this.QuickAccessToolbar, qatRect);
			return info.ToolbarMetrics.GetToolRows();
		} 

		#endregion // GetQatRows

		#region GetStartingTabOperation
		/// <summary>
		/// Maps the kind of item navigation starts from to a tab operation. QAT tools map
		/// differently depending on whether the QAT is below the ribbon. An unknown type asserts in
		/// debug builds and is treated as the selected tab.
		/// </summary>
		private Ribbon.RibbonTabOperation GetStartingTabOperation(RibbonItemType type)
		{
			switch (type)
			{
				case RibbonItemType.ApplicationMenu:
				case RibbonItemType.SystemMenu:
					return Ribbon.RibbonTabOperation.FileOrSystemMenu;
				case RibbonItemType.QatTool:
					if (this.IsQatBelowRibbon)
						return Ribbon.RibbonTabOperation.BottomQatTool;
					return Ribbon.RibbonTabOperation.TopQatTool;
				case RibbonItemType.RibbonGroupDialogBoxLauncher:
					return Ribbon.RibbonTabOperation.DialogBoxLauncherInGroup;
				case RibbonItemType.RibbonGroupDropDownButton:
					return Ribbon.RibbonTabOperation.GroupOnSelectedTab;
				case RibbonItemType.RibbonTool:
					return Ribbon.RibbonTabOperation.RibbonGroupTool;
				case RibbonItemType.TabItemToolbarTool:
					return Ribbon.RibbonTabOperation.TabItemTool;
				default:
					Debug.Assert(RibbonItemType.TabItem == type, "Unknown type!");
					return Ribbon.RibbonTabOperation.SelectedTab;
			}
		}
		#endregion // GetStartingTabOperation

		#region GetTabChangeType

		/// <summary>
		/// No trigger or a font change returns metrics, invalidate and font. An alignment, trimming
		/// or resolved-appearance change returns metrics and invalidate. Any other appearance
		/// sub-property returns invalidate only, and properties outside the list return None.
		/// Example: TextHAlign changed on SelectedAppearance yields AllMetrics|Invalidate.
		/// </summary>
		private static TabManagerChangeType GetTabChangeType(PropertyIds property, PropChangeInfo propChangeInfo)
		{
			switch (property)
			{
				case PropertyIds.Appearance:
				case PropertyIds.HotTrackAppearance:
				case PropertyIds.HotTrackSelectedAppearance:
				case PropertyIds.HotTrackTabItemAppearance:
				case PropertyIds.SelectedAppearance:
				case PropertyIds.SelectedTabItemAppearance:
				case PropertyIds.TabItemAppearance:
				case PropertyIds.ActiveTabItemAppearance:

					if (null == propChangeInfo.Trigger || IsFontDataChange(propChangeInfo))
						return TabManagerChangeType.AllMetrics
								| TabManagerChangeType.Invalidate
								| TabManagerChangeType.Font;

					if (null != propChangeInfo && propChangeInfo.PropId is AppearancePropIds)
					{
						AppearancePropIds appPropId = (AppearancePropIds)propChangeInfo.PropId;
						switch (appPropId)
						{
							case AppearancePropIds.ImageHAlign:
							case AppearancePropIds.ImageVAlign:
							case AppearancePropIds.TextHAlign:
							case AppearancePropIds.TextVAlign:
							case AppearancePropIds.TextTrimming:
							case (AppearancePropIds)ResolvedAppearancePropId:
								return TabManagerChangeType.AllMetrics | TabManagerChangeType.Invalidate;
						}
					}
					return TabManagerChangeType.Invalidate;
			}
			return TabManagerChangeType.None;
		}

		#endregion //GetTabChangeType

		#region InitializeTabManagerSelectedTab

		internal void InitializeTabManagerSelectedTab(ITabItem tabToSelect, bool ignoreSelectedTabEvents)
		{
			// Allows the minimize drop down by default.
			this.InitializeTabManagerSelectedTab(tabToSelect, ignoreSelectedTabEvents, true);
		}

		/// <summary>
		/// Both fields hold their new values only while SelectedTabItem is assigned, which is when
		/// the tab manager raises the Changing and Changed events handled below. The finally block
		/// restores the previous values even if the assignment throws, so nested calls unwind
		/// correctly.
		/// </summary>
		internal void InitializeTabManagerSelectedTab(ITabItem tabToSelect, bool ignoreSelectedTabEvents, bool allowMinimizeRibbonDropDown)
		{
			bool orgAllowMinimizeRibbonDropDown = this.allowMinimizeRibbonDropDown;
			this.allowMinimizeRibbonDropDown = allowMinimizeRibbonDropDown;
			bool org = this.suppressTabManagerSelectEvents;
			this.suppressTabManagerSelectEvents = ignoreSelectedTabEvents;
			try
			{
				this.TabManager.SelectedTabItem = tabToSelect;
			}
			finally
			{
				this.suppressTabManagerSelectEvents = org;

				this.allowMinimizeRibbonDropDown = orgAllowMinimizeRibbonDropDown;
			}
		}

		#endregion //InitializeTabManagerSelectedTab

		#region IsFontDataChange

		/// <summary>
		/// Walks the trigger chain while the source is an appearance, so a FontData change buried
		/// in a nested appearance is still recognized. A null info is never a font change.
		/// </summary>
		private static bool IsFontDataChange(PropChangeInfo propChangeInfo)
		{
			if (null == propChangeInfo)
				return false;

			if (propChangeInfo.PropId is FontDataPropIds)
				return true;

			if (propChangeInfo.Source is AppearanceBase && null != propChangeInfo.Trigger)
				return IsFontDataChange(propChangeInfo.Trigger);

			if (propChangeInfo.PropId is AppearancePropIds)
			{
				AppearancePropIds appPropId = (AppearancePropIds)propChangeInfo.PropId;
				return appPropId == AppearancePropIds.FontData || (int)appPropId == ResolvedAppearancePropId;
			}

			return false;
		}

		#endregion //IsFontDataChange

		#region MergeMdiChildTabs

		/// <summary>
		/// Runs only for the active MDI child's manager. removeTabs starts with every parent tab,
		/// and the first pass removes each tab that received a child tab. The second pass tries the
		/// keys saved by customization on the remaining tabs, first per tab and then per group.
		/// When neither matches, it still merges individual tools.
		/// </summary>
		private void MergeMdiChildTabs(Ribbon childRibbon)
		{
			if (childRibbon.ToolbarsManager != this.ToolbarsManager.ActiveMdiChildManager)
				return;

			ArrayList removeTabs = new ArrayList(this.Tabs);

			// first pass: merge the parent and child tabs using a heuristic by tab key/caption.
			foreach (RibbonTab childTab in childRibbon.Tabs)
			{
				RibbonTab mergedMDITab = this.GetParentTabToMergeWith(childTab);

				if (null != mergedMDITab)
				{
					mergedMDITab.MergeMdiChildTab(childTab);
					removeTabs.Remove(mergedMDITab);
				}
			}

			// second pass: merge the parent and child tabs using the saved tab keys.
			bool hasBeenRibbonCustomized = null == this.ToolbarsManager || this.ToolbarsManager.HasBeenRibbonCustomized;
			foreach (RibbonTab removeTab in removeTabs)
			{
				// A whole-tab match through the saved key skips the group-by-group work for that
				// tab.
				if (hasBeenRibbonCustomized && removeTab.ShouldSerializeRibbonCustomizationMergedTabKey())
				{
					int index = childRibbon.Tabs.IndexOf(removeTab.RibbonCustomizationMergedTabKey);
					if (0 <= index)
					{
						removeTab.MergeMdiChildTab(childRibbon.Tabs[index]);
						continue;
					}
				}

				foreach ( RibbonGroup group in removeTab.Groups )
				{
					if (hasBeenRibbonCustomized
						&& group.ShouldSerializeRibbonCustomizationMergedGroupKey()
						&& group.ShouldSerializeRibbonCustomizationMergedTabKey())
					{
						int tabIndex = childRibbon.Tabs.IndexOf(group.RibbonCustomizationMergedTabKey);
						if (tabIndex >= 0)
						{
							RibbonTab tab = childRibbon.Tabs[tabIndex];
							int groupIndex = tab.Groups.IndexOf(group.RibbonCustomizationMergedGroupKey);
							if (groupIndex >= 0)
							{
								group.MergeMdiChildGroup(tab.Groups[groupIndex]);
								continue;
							}
						}
					}

					// even if the entire group was not merged, we want to merge any tools that we can
					// merge, since users may just customize the tools within a group.
					if (group.HasTools)
						group.Tools.MergeMdiChildTools(null);
				}
			}

			// Merged and generated tabs were appended, so the collection is re-sorted into merge
			// order; one tab needs no sorting.
			if (this.Tabs.Count > 1)
				this.Tabs.Sort(new RibbonTabMergeOrderComparer());
		}

		#endregion //MergeMdiChildTabs

		#region OnGroupAreaScrollPositionChanged

		/// <summary>
		/// Invoked when the group area's scroll position is changed.
		/// </summary>
		private void OnGroupAreaScrollPositionChanged(int newScrollPosition)
		{
			// The scroll offset is stored on the selected tab, so each tab keeps its own group
			// area position. It is ignored when no tab is selected.
			RibbonTab selectedTab = this.SelectedTab;

			if ( null != selectedTab)
				selectedTab.ScrollPosition = newScrollPosition;
		}

		#endregion //OnGroupAreaScrollPositionChanged

		#region OnSelectedTabItemChanged
		/// <summary>
		/// While suppressed, neither the ribbon's selection nor the After event is updated. change
		/// is computed before SetSelectedTab runs, so it compares against the tab selected before
		/// this change. SetSelectedTab is skipped while isSettingSelectingTab is set. The After
		/// event fires on any change, including a change to no tab.
		/// </summary>
		private void OnSelectedTabItemChanged(object sender, TabManager.SelectedTabItemChangedEventArgs e)
		{
			if (this.suppressTabManagerSelectEvents)
				return;

			bool change = (e.TabItem != this.selectedTab);
			if (null != e.TabItem && false == this.isSettingSelectingTab)
				this.SetSelectedTab(e.TabItem as RibbonTab, this.allowMinimizeRibbonDropDown, true);

			if (null != this.ToolbarsManager && change)
				this.ToolbarsManager.FireEvent(ToolbarEventIds.AfterRibbonTabSelected, new RibbonTabEventArgs(e.TabItem as RibbonTab));
		}

		#endregion //OnSelectedTabItemChanged

		#region OnSelectedTabItemChanging
		/// <summary>
		/// Checks run in order, and the first that cancels or returns wins. An open 2010
		/// application menu that will not close cancels the change. A suppressed change only closes
		/// submenus. The designer's add tab is replaced by a new uniquely keyed tab. A missing
		/// manager, or a failed exit from edit mode, also cancels.
		/// </summary>
		private void OnSelectedTabItemChanging(object sender, TabManager.SelectedTabItemChangingEventArgs e)
		{
			if (this.HasApplicationMenu2010 && this.ApplicationMenu2010.IsOpen)
			{
				this.ApplicationMenu2010.CloseDropDown();

				if (this.ApplicationMenu2010.IsOpen)
				{
					e.Cancel = true;
					return;
				}
			}

			if (this.suppressTabManagerSelectEvents)
			{
				this.CloseAllOpenSubmenus();
				return;
			}

			if (null != e.TabItem && e.TabItem == this.DesignerAddTab)
			{
				e.Cancel = true;
				RibbonTab newTab = this.Tabs.Add(Ribbon.GetUniqueKey(Tabs, "ribbon"));
				this.SetSelectedTab(newTab, false);
				return;
			}

			UltraToolbarsManager manager = this.ToolbarsManager;
			if (null == manager)
			{
				e.Cancel = true;
				return;
			}

			if (false == manager.ExitEditMode())
			{
				e.Cancel = true;
				return;
			}

			bool cancel = false;

			// The Before event fires only for a real change. Its Cancel is honored only when the
			// 2007 resolution is not enforced.
			if (e.TabItem != this.selectedTab)
			{
				BeforeRibbonTabSelectedEventArgs args = new BeforeRibbonTabSelectedEventArgs(e.TabItem as RibbonTab);
				manager.FireEvent(ToolbarEventIds.BeforeRibbonTabSelected, args);

				if (manager.EnforceOffice2007Resolution == false)
					e.Cancel = args.Cancel;

				cancel = e.Cancel;
			}

			// A manager with an MDI parent stops here, so none of the cleanup below runs for it.
			if (null != this.ToolbarsManager.MdiParentManagerInternal)
				return;

			if (false == cancel)
			{
				this.CloseAllOpenSubmenus();

				// Capture is cleared only when another owner holds it. When the ribbon holds it,
				// the four-argument overload clears the active tool without releasing capture.
				if (this.ToolbarsManager.ToolOwnerWithCapture != this)
				{
					this.ToolbarsManager.InternalSetActiveTool(null, false, true);
					this.ToolbarsManager.ToolOwnerWithCapture = null;
				}
				else
				{
					this.ToolbarsManager.InternalSetActiveTool(null, false, true, false);
				}

				// The outgoing tab hides its hosted controls and, when transitions are on, starts
				// a fade-out on its element.
				RibbonTab existingTab = this.TabManager.SelectedTabItem as RibbonTab;
				if (null != existingTab)
				{
					existingTab.HideContainedControls();

					if (AreTransitionsEnabled)
					{
						UIElement tabUIElement = this.TabManager.GetUIElement(existingTab);

						if (null != tabUIElement)
							tabUIElement.InitiateTransition(UltraToolbarsManager.DefaultTransitionSettings, UIElementTransitionType.FadeOut);
					}
				}
			}
		}

		#endregion //OnSelectedTabItemChanging

		#region OnTabItemAreaScrollPositionChanged

		/// <summary>
		/// Invoked when the TabItemArea's scroll position is changed.
		/// </summary>
		private void OnTabItemAreaScrollPositionChanged(int newScrollPosition)
		{
			this.tabItemAreaScrollPos = newScrollPosition;
		}

		#endregion //OnTabItemAreaScrollPositionChanged

		#region OnTabItemMoving

		/// <summary>
		/// The tab manager's own move is always canceled, and the move is made in the Tabs
		/// collection instead. The moved tab takes the relative tab's contextual group, so dropping
		/// it beside a tab of another group moves it into that group.
		/// </summary>
		private void OnTabItemMoving(object sender, TabManager.TabItemMovingEventArgs e)
		{
			e.Cancel = true;

			if (null != e.TabItem && null != e.RelativeTab)
			{
				RibbonTab sourceTab = e.TabItem as RibbonTab;
				RibbonTab relativeTab = e.RelativeTab as RibbonTab;

				this.Tabs.RepositionTab(sourceTab, relativeTab, e.RelativePosition);
				sourceTab.ContextualTabGroup = relativeTab.ContextualTabGroup;
			}
		} 

		#endregion //OnTabItemMoving

		#region OnTabScrolled
		private void OnTabScrolled(object sender, TabScrolledEventArgs e)
		{
		}
		#endregion //OnTabScrolled

		#region OnTabScrolling
		/// <summary>
		/// Any scroll request is canceled while the first displayed tab is the one at index 0.
		/// </summary>
		private void OnTabScrolling(object sender, TabScrollingEventArgs e)
		{
			if (null != this.TabManager.FirstDisplayedTabItem && 0 == this.TabManager.FirstDisplayedTabItem.Index)
				e.Cancel = true;
		}
		#endregion //OnTabScrolling

		#endregion // Private Methods

		#endregion Methods
	}
}
