/*
 * Maps keys to explorer bar actions through a list of UltraExplorerBarKeyActionMapping rows. Each
 * row ties a Keys value and an UltraExplorerBarAction to state masks and modifier-key masks.
 * LoadDefaultMappings builds the default rows and adds them to the base list.
 * CreateActionStateMappingsCollection supplies a second table that pairs each action with two
 * numeric masks. Every typed accessor and IsActionAllowed call VerifyMappingsAreLoaded before
 * touching the list. IsActionAllowed answers by testing the control's current
 * UltraExplorerBarStates against the required and disallowed masks of the rows for one action.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Win;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// Adds typed access on top of KeyActionMappingsBase. The indexer, GetEnumerator and CopyTo
    /// hide or wrap base members so callers get UltraExplorerBarKeyActionMapping directly instead
    /// of the base item type, and each of them runs VerifyMappingsAreLoaded first.
    /// </summary>
    public class UltraExplorerBarKeyActionMappingsCollection : KeyActionMappingsBase
    {

        /// <summary>
        /// Passes a fixed value to the KeyActionMappingsBase constructor. The body adds no rows
        /// itself; the default rows come from LoadDefaultMappings.
        /// </summary>
        public UltraExplorerBarKeyActionMappingsCollection()
            : base(75)
        {
        }

        /// <summary>
        /// Overrides the base default loader by building every default row in one array and then
        /// adding the rows one by one. Rows for the same key often come in pairs that differ only
        /// by which of the two state arguments holds VisualStudio2005ToolboxMode. Others differ by
        /// which of the two modifier arguments holds Ctrl or Shift, so the same key reaches
        /// different actions depending on mode and modifiers.
        /// </summary>
        public override void LoadDefaultMappings()
        {
            // Each row gives, in order, a Keys value, an UltraExplorerBarAction, two
            // UltraExplorerBarStates masks and two SpecialKeys masks; a 0 in a mask position sets
            // no flag there. One key may have many rows and one action many keys.
            // ClickActiveGroup, for example, is bound to Enter, Space, Right and Left, in rows
            // that differ by a mode flag such as ListbarMode, OutlookNavigationPaneMode,
            // ExplorerBarMode or VisualStudio2005ToolboxMode. Keys.Prior and Keys.Next are the
            // Page Up and Page Down keys.
            UltraExplorerBarKeyActionMapping[] mappings = new UltraExplorerBarKeyActionMapping[]
               {
				// Up
				new UltraExplorerBarKeyActionMapping( Keys.Up, UltraExplorerBarAction.ActivatePreviousGroupOrItem, UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.VisualStudio2005ToolboxMode, UltraExplorerBarStates.ActiveGroupOrItemExists, 0, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.Up, UltraExplorerBarAction.ActivateAndCheckPreviousGroupOrItem, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveGroupOrItemExists | UltraExplorerBarStates.VisualStudio2005ToolboxMode, SpecialKeys.Ctrl, 0 ),

				new UltraExplorerBarKeyActionMapping( Keys.Up, UltraExplorerBarAction.ActivateAndCheckLastItemInPreviousGroup, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveGroupOrItemExists | UltraExplorerBarStates.VisualStudio2005ToolboxMode, 0, SpecialKeys.Ctrl ),


				new UltraExplorerBarKeyActionMapping( Keys.Up, UltraExplorerBarAction.ActivatePreviousGroup, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.OutlookNavigationPaneMode | UltraExplorerBarStates.QuickCustomizeButtonActive, 0, 0 ),

				// Down
				new UltraExplorerBarKeyActionMapping( Keys.Down, UltraExplorerBarAction.ActivateNextGroupOrItem, UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.VisualStudio2005ToolboxMode, UltraExplorerBarStates.ActiveGroupOrItemExists, 0, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.Down, UltraExplorerBarAction.ActivateAndCheckNextGroupOrItem, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveGroupOrItemExists | UltraExplorerBarStates.VisualStudio2005ToolboxMode, SpecialKeys.Ctrl, 0 ),

				new UltraExplorerBarKeyActionMapping( Keys.Down, UltraExplorerBarAction.ActivateAndCheckFirstItemInNextGroup, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveGroupOrItemExists | UltraExplorerBarStates.VisualStudio2005ToolboxMode, 0, SpecialKeys.Ctrl ),

				new UltraExplorerBarKeyActionMapping( Keys.Down, UltraExplorerBarAction.ActivateQuickCustomizeButton, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.OutlookNavigationPaneMode | UltraExplorerBarStates.ActiveGroupIsLastActivateableGroup, 0, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.Down, UltraExplorerBarAction.DoNothing, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.OutlookNavigationPaneMode | UltraExplorerBarStates.QuickCustomizeButtonActive, 0, 0 ),

				// PageUp
				new UltraExplorerBarKeyActionMapping( Keys.Prior, UltraExplorerBarAction.ScrollPageUp, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveItemExists | UltraExplorerBarStates.ListbarMode | UltraExplorerBarStates.ActiveItemIsFirstCurrentlyVisibleItemInGroup, 0, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.Prior, UltraExplorerBarAction.ScrollPageUp, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveGroupOrItemExists | UltraExplorerBarStates.ExplorerBarMode | UltraExplorerBarStates.ActiveGroupOrItemIsFirstCurrentlyVisibleGroupOrItem, 0, 0 ),

				new UltraExplorerBarKeyActionMapping( Keys.Prior, UltraExplorerBarAction.ScrollPageUpThenActivateAndCheckFirstVisibleGroupOrItem, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveGroupOrItemExists | UltraExplorerBarStates.ActiveGroupOrItemIsFirstCurrentlyVisibleGroupOrItem | UltraExplorerBarStates.VisualStudio2005ToolboxMode, 0, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.Prior, UltraExplorerBarAction.ActivateAndCheckFirstCurrentlyVisibleGroupOrItem, UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.ActiveGroupOrItemIsFirstCurrentlyVisibleGroupOrItem, UltraExplorerBarStates.ActiveGroupOrItemExists | UltraExplorerBarStates.VisualStudio2005ToolboxMode, 0, 0 ),

				new UltraExplorerBarKeyActionMapping( Keys.Prior, UltraExplorerBarAction.ActivateFirstCurrentlyVisibleItem, UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.VisualStudio2005ToolboxMode, UltraExplorerBarStates.ActiveItemExists, 0, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.Prior, UltraExplorerBarAction.ActivateFirstCurrentlyVisibleGroupOrItem, UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.ActiveGroupOrItemIsFirstCurrentlyVisibleGroupOrItem, UltraExplorerBarStates.ActiveGroupOrItemExists | UltraExplorerBarStates.ExplorerBarMode, 0, 0 ),

				// PageDown
				new UltraExplorerBarKeyActionMapping( Keys.Next, UltraExplorerBarAction.ScrollPageDown, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveItemExists | UltraExplorerBarStates.ListbarMode | UltraExplorerBarStates.ActiveItemIsLastCurrentlyVisibleItemInGroup, 0, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.Next, UltraExplorerBarAction.ScrollPageDown, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveGroupOrItemExists | UltraExplorerBarStates.ExplorerBarMode | UltraExplorerBarStates.ActiveGroupOrItemIsLastCurrentlyVisibleGroupOrItem, 0, 0 ),

				new UltraExplorerBarKeyActionMapping( Keys.Next, UltraExplorerBarAction.ScrollPageDownThenActivateAndCheckLastVisibleGroupOrItem, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveGroupOrItemExists | UltraExplorerBarStates.ActiveGroupOrItemIsLastCurrentlyVisibleGroupOrItem | UltraExplorerBarStates.VisualStudio2005ToolboxMode, 0, 0 ),

				new UltraExplorerBarKeyActionMapping( Keys.Next, UltraExplorerBarAction.ActivateLastCurrentlyVisibleItem, UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.VisualStudio2005ToolboxMode, UltraExplorerBarStates.ActiveItemExists, 0, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.Next, UltraExplorerBarAction.ActivateLastCurrentlyVisibleGroupOrItem, UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.ActiveGroupOrItemIsLastCurrentlyVisibleGroupOrItem, UltraExplorerBarStates.ActiveGroupOrItemExists | UltraExplorerBarStates.ExplorerBarMode, 0, 0 ),

				new UltraExplorerBarKeyActionMapping(Keys.Next, UltraExplorerBarAction.ActivateAndCheckLastCurrentlyVisibleGroupOrItem, UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.ActiveGroupOrItemIsLastCurrentlyVisibleGroupOrItem, UltraExplorerBarStates.ActiveGroupOrItemExists | UltraExplorerBarStates.VisualStudio2005ToolboxMode, 0, 0),

				// Enter
				new UltraExplorerBarKeyActionMapping( Keys.Enter, UltraExplorerBarAction.ClickActiveGroup, UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.ActiveGroupIsSelected, UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.ListbarMode, 0, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.Enter, UltraExplorerBarAction.ClickActiveGroup, UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.ActiveGroupIsSelected, UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.OutlookNavigationPaneMode, 0, 0 ),

				new UltraExplorerBarKeyActionMapping( Keys.Enter, UltraExplorerBarAction.ClickActiveGroup, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.ExplorerBarMode, 0, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.Enter, UltraExplorerBarAction.ClickActiveGroup, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.VisualStudio2005ToolboxMode, 0, 0 ),

				new UltraExplorerBarKeyActionMapping( Keys.Enter, UltraExplorerBarAction.ClickActiveItem, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveItemExists, 0, 0 ),

				// Space
				new UltraExplorerBarKeyActionMapping( Keys.Space, UltraExplorerBarAction.ClickActiveItem, UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.ActiveItemIsStateButton, UltraExplorerBarStates.ActiveItemExists, 0, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.Enter, UltraExplorerBarAction.ExitEditMode, 0, UltraExplorerBarStates.InEditMode, 0, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.Enter, UltraExplorerBarAction.DisplayQuickCustomizeMenu, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.OutlookNavigationPaneMode | UltraExplorerBarStates.QuickCustomizeButtonActive, 0, 0 ),

				new UltraExplorerBarKeyActionMapping( Keys.Enter, UltraExplorerBarAction.CloseNavigationPaneFlyoutCommit, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.NavigationPaneFlyoutVisible, 0, 0 ),

				new UltraExplorerBarKeyActionMapping( Keys.Space, UltraExplorerBarAction.ClickActiveGroup, UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.ActiveGroupIsSelected, UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.ListbarMode, 0, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.Space, UltraExplorerBarAction.ClickActiveGroup, UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.ActiveGroupIsSelected, UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.OutlookNavigationPaneMode, 0, 0 ),

				new UltraExplorerBarKeyActionMapping( Keys.Space, UltraExplorerBarAction.ClickActiveGroup, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.ExplorerBarMode, 0, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.Space, UltraExplorerBarAction.DisplayQuickCustomizeMenu, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.OutlookNavigationPaneMode | UltraExplorerBarStates.QuickCustomizeButtonActive, 0, 0 ),

				new UltraExplorerBarKeyActionMapping( Keys.Space, UltraExplorerBarAction.CloseNavigationPaneFlyoutCommit, UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.ActiveItemIsStateButton, UltraExplorerBarStates.NavigationPaneFlyoutVisible, 0, 0 ),

				new UltraExplorerBarKeyActionMapping( Keys.Space, UltraExplorerBarAction.CheckActiveItem, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveItemExists | UltraExplorerBarStates.ActiveItemIsStateButton, 0, 0 ),

				// Esc
				new UltraExplorerBarKeyActionMapping( Keys.Escape, UltraExplorerBarAction.ExitEditMode, 0, UltraExplorerBarStates.InEditMode, 0, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.Escape, UltraExplorerBarAction.CloseNavigationPaneFlyoutCancel, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.NavigationPaneFlyoutVisible, 0, 0 ),

				// Home
				new UltraExplorerBarKeyActionMapping( Keys.Home, UltraExplorerBarAction.ActivateFirstGroup, UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.VisualStudio2005ToolboxMode, UltraExplorerBarStates.ActiveGroupExists, 0, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.Home, UltraExplorerBarAction.ActivateFirstGroup, UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.VisualStudio2005ToolboxMode, 0, 0, SpecialKeys.Shift ),
				new UltraExplorerBarKeyActionMapping( Keys.Home, UltraExplorerBarAction.ActivateFirstItemInSameGroup, UltraExplorerBarStates.ActiveItemIsFirstItemInGroup | UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.VisualStudio2005ToolboxMode, UltraExplorerBarStates.ActiveItemExists, 0, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.Home, UltraExplorerBarAction.ActivateAndCheckFirstItemInSameGroup, UltraExplorerBarStates.ActiveItemIsFirstItemInGroup | UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveGroupOrItemExists | UltraExplorerBarStates.VisualStudio2005ToolboxMode, SpecialKeys.Ctrl, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.Home, UltraExplorerBarAction.ActivateAndCheckFirstGroup, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveGroupOrItemExists | UltraExplorerBarStates.VisualStudio2005ToolboxMode, 0, SpecialKeys.Ctrl ),

				new UltraExplorerBarKeyActionMapping( Keys.Home, UltraExplorerBarAction.ActivateGroupContainingActiveItem, UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.VisualStudio2005ToolboxMode, UltraExplorerBarStates.ActiveItemExists | UltraExplorerBarStates.ActiveItemIsFirstItemInGroup, 0, 0 ),

				// Tab
				new UltraExplorerBarKeyActionMapping( Keys.Tab, UltraExplorerBarAction.ActivateFirstGroupOrItem, UltraExplorerBarStates.ActiveGroupOrItemExists | UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.VisualStudio2005ToolboxMode, UltraExplorerBarStates.ActivateableGroupOrItemExists, SpecialKeys.Shift, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.Tab, UltraExplorerBarAction.TabNextFromActiveGroupOrItem, UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.VisualStudio2005ToolboxMode, UltraExplorerBarStates.CanTabNextFromActiveGroupOrItem, SpecialKeys.Shift, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.Tab, UltraExplorerBarAction.TabPreviousFromActiveGroupOrItem, UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.VisualStudio2005ToolboxMode, UltraExplorerBarStates.CanTabPreviousFromActiveGroupOrItem, 0, SpecialKeys.Shift ),
				new UltraExplorerBarKeyActionMapping( Keys.Tab, UltraExplorerBarAction.ActivateLastGroupOrItem, UltraExplorerBarStates.ActiveGroupOrItemExists | UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.VisualStudio2005ToolboxMode, UltraExplorerBarStates.ActivateableGroupOrItemExists, 0, SpecialKeys.Shift ),

				new UltraExplorerBarKeyActionMapping( Keys.Tab, UltraExplorerBarAction.ActivateAndCheckNextGroupOrItem, UltraExplorerBarStates.ActiveItemIsLastItemInGroup | UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveItemExists | UltraExplorerBarStates.VisualStudio2005ToolboxMode, SpecialKeys.Shift, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.Tab, UltraExplorerBarAction.ActivateAndCheckFirstItemInSameGroup, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveItemExists | UltraExplorerBarStates.ActiveItemIsLastItemInGroup | UltraExplorerBarStates.VisualStudio2005ToolboxMode, SpecialKeys.Shift, 0 ),

				new UltraExplorerBarKeyActionMapping( Keys.Tab, UltraExplorerBarAction.ActivateAndCheckFirstItemInSameGroup, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.VisualStudio2005ToolboxMode, SpecialKeys.Shift, 0 ),

				new UltraExplorerBarKeyActionMapping( Keys.Tab, UltraExplorerBarAction.ActivateAndCheckPreviousGroupOrItem, UltraExplorerBarStates.ActiveItemIsFirstItemInGroup | UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveItemExists | UltraExplorerBarStates.VisualStudio2005ToolboxMode, 0, SpecialKeys.Shift ),
				new UltraExplorerBarKeyActionMapping( Keys.Tab, UltraExplorerBarAction.ActivateAndCheckLastItemInSameGroup, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveItemExists | UltraExplorerBarStates.ActiveItemIsFirstItemInGroup | UltraExplorerBarStates.VisualStudio2005ToolboxMode, 0, SpecialKeys.Shift ),

				new UltraExplorerBarKeyActionMapping( Keys.Tab, UltraExplorerBarAction.ActivateAndCheckLastItemInSameGroup, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.VisualStudio2005ToolboxMode, 0, SpecialKeys.Shift ),
			
				// End
				new UltraExplorerBarKeyActionMapping( Keys.End, UltraExplorerBarAction.ActivateLastGroup, UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.LastGroupIsSelected, UltraExplorerBarStates.ActiveItemIsLastItemInGroup | UltraExplorerBarStates.ListbarMode, 0, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.End, UltraExplorerBarAction.ActivateLastItemInLastGroup, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveItemExists | UltraExplorerBarStates.ActiveItemIsLastItemInGroup | UltraExplorerBarStates.ExplorerBarMode, SpecialKeys.Shift, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.End, UltraExplorerBarAction.ActivateLastItemInLastGroup, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ExplorerBarMode, 0, SpecialKeys.Shift ),
				new UltraExplorerBarKeyActionMapping( Keys.End, UltraExplorerBarAction.ActivateLastItemInLastGroup, UltraExplorerBarStates.ActiveGroupExpanded | UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.ExplorerBarMode, 0, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.End, UltraExplorerBarAction.ActivateLastItemInLastGroup, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ListbarMode | UltraExplorerBarStates.LastGroupIsSelected, 0, 0 ),

				new UltraExplorerBarKeyActionMapping( Keys.End, UltraExplorerBarAction.ActivateLastItemInSameGroup, UltraExplorerBarStates.ActiveItemIsLastItemInGroup | UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.VisualStudio2005ToolboxMode, UltraExplorerBarStates.ActiveGroupOrItemExists, SpecialKeys.Shift, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.End, UltraExplorerBarAction.ActivateAndCheckLastItemInSameGroup, UltraExplorerBarStates.ActiveItemIsLastItemInGroup | UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveGroupOrItemExists | UltraExplorerBarStates.VisualStudio2005ToolboxMode, SpecialKeys.Ctrl, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.End, UltraExplorerBarAction.ActivateAndCheckLastGroup, UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.LastGroupIsSelected, UltraExplorerBarStates.ActivateableGroupOrItemExists | UltraExplorerBarStates.VisualStudio2005ToolboxMode, 0, SpecialKeys.Ctrl ),

				// F2
				new UltraExplorerBarKeyActionMapping( Keys.F2, UltraExplorerBarAction.EditActiveGroup, 0, UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.ActiveGroupOrItemIsEditable, 0, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.F2, UltraExplorerBarAction.EditActiveItem, 0, UltraExplorerBarStates.ActiveItemExists | UltraExplorerBarStates.ActiveGroupOrItemIsEditable, 0, 0 ),

				// Right Arrow
				new UltraExplorerBarKeyActionMapping( Keys.Right, UltraExplorerBarAction.ActivateNextGroup, UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.ActiveGroupIsLastGroup, UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.ExplorerBarMode | UltraExplorerBarStates.IsMultiColumn, 0, 0 ),

				new UltraExplorerBarKeyActionMapping( Keys.Right, UltraExplorerBarAction.ActivateNextGroup, UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.ActiveItemIsInLastGroup | UltraExplorerBarStates.GroupFollowingActiveItemGroupExpanded , UltraExplorerBarStates.ActiveItemExists | UltraExplorerBarStates.ExplorerBarMode | UltraExplorerBarStates.IsMultiColumn, 0, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.Right, UltraExplorerBarAction.ActivateNextGroup, UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.ActiveGroupIsLastActivateableGroup, UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.OutlookNavigationPaneMode, 0, 0 ),

				new UltraExplorerBarKeyActionMapping( Keys.Right, UltraExplorerBarAction.ActivateFirstItemInNextGroup, UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.ActiveItemIsInLastGroup, UltraExplorerBarStates.ActiveItemExists | UltraExplorerBarStates.GroupFollowingActiveItemGroupExpanded | UltraExplorerBarStates.ExplorerBarMode | UltraExplorerBarStates.IsMultiColumn, 0, 0 ),

				new UltraExplorerBarKeyActionMapping( Keys.Right, UltraExplorerBarAction.ActivateQuickCustomizeButton, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.OutlookNavigationPaneMode | UltraExplorerBarStates.ActiveGroupIsLastActivateableGroup, 0, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.Right, UltraExplorerBarAction.DisplayQuickCustomizeMenu, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.OutlookNavigationPaneMode | UltraExplorerBarStates.QuickCustomizeButtonActive, 0, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.Right, UltraExplorerBarAction.ClickActiveGroup, UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.ActiveGroupExpanded, UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.VisualStudio2005ToolboxMode, 0, 0 ),

				// Left Arrow
				new UltraExplorerBarKeyActionMapping( Keys.Left, UltraExplorerBarAction.ActivatePreviousGroup, UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.ActiveGroupIsFirstGroup, UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.ExplorerBarMode | UltraExplorerBarStates.IsMultiColumn, 0, 0 ),

				new UltraExplorerBarKeyActionMapping( Keys.Left, UltraExplorerBarAction.ActivatePreviousGroup, UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.ActiveItemIsInFirstGroup | UltraExplorerBarStates.GroupPreceedingActiveItemGroupExpanded, UltraExplorerBarStates.ActiveItemExists | UltraExplorerBarStates.ExplorerBarMode | UltraExplorerBarStates.IsMultiColumn, 0, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.Left, UltraExplorerBarAction.ActivatePreviousGroup, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.OutlookNavigationPaneMode, 0, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.Left, UltraExplorerBarAction.ActivatePreviousGroup, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.OutlookNavigationPaneMode | UltraExplorerBarStates.QuickCustomizeButtonActive, 0, 0 ),

				new UltraExplorerBarKeyActionMapping( Keys.Left, UltraExplorerBarAction.ActivateFirstItemInPreviousGroup, UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.ActiveItemIsInFirstGroup, UltraExplorerBarStates.ActiveItemExists | UltraExplorerBarStates.GroupPreceedingActiveItemGroupExpanded | UltraExplorerBarStates.ExplorerBarMode | UltraExplorerBarStates.IsMultiColumn, 0, 0 ),
				new UltraExplorerBarKeyActionMapping( Keys.Left, UltraExplorerBarAction.ClickActiveGroup, UltraExplorerBarStates.InEditMode, UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.ActiveGroupExpanded | UltraExplorerBarStates.VisualStudio2005ToolboxMode, 0, 0 ),
               };

            // Adds each row through the base Add in array order, so the first row in the array is
            // offered to Add first and index positions follow the array as long as Add appends.
            for ( int i = 0; i < mappings.Length; ++i )
                this.Add( mappings[ i ] );
        }

        /// <summary>
        /// Hides the base indexer with new so the result is UltraExplorerBarKeyActionMapping rather
        /// than the base item type. Code that holds the collection through a KeyActionMappingsBase
        /// reference reaches the base indexer instead, so the typed result here applies only
        /// through this static type.
        /// </summary>
        public new UltraExplorerBarKeyActionMapping this[ int index ]
        {
            get
            {
                // The load check runs on every access, including each index read inside the
                // IsActionAllowed loop.
                this.VerifyMappingsAreLoaded();
                // GetItem returns the stored object. The cast throws InvalidCastException if a
                // slot holds an object of another type, and a null slot comes back as null.
                return (UltraExplorerBarKeyActionMapping)base.GetItem( index );
            }

            set
            {
                // Setting a row also runs the load check first, so a write never lands in the list
                // before VerifyMappingsAreLoaded has run.
                this.VerifyMappingsAreLoaded();
                // Writes straight into the underlying List at index, replacing the row there. The
                // value is statically typed, so only UltraExplorerBarKeyActionMapping instances or
                // null can be stored through this setter.
                this.List[ index ] = value;
            }
        }

        /// <summary>
        /// Public pattern method: a C# foreach over a variable of this collection type binds to
        /// this method, so the loop gets the typed enumerator and its typed Current. A reference
        /// typed as the base does not reach this method, because it is not an override.
        /// </summary>
        public UltraExplorerBarKeyActionMappingEnumerator GetEnumerator()
        {
            this.VerifyMappingsAreLoaded();
            // Each call builds its own enumerator over this collection, so separate loops keep
            // separate positions.
            return new UltraExplorerBarKeyActionMappingEnumerator( this );
        }

        /// <summary>
        /// Reports whether the given action is enabled in currentState, using the key mapping rows
        /// alone. It returns true as soon as one row with that ActionCode has all of its
        /// StateRequired flags set in currentState and none of its StateDisallowed flags set. The
        /// key and the modifier masks of a row are not consulted.
        /// </summary>
        public bool IsActionAllowed( UltraExplorerBarAction actionCode, UltraExplorerBarStates currentState )
        {
            // Runs the load check first so that Count in the loop below is read after
            // VerifyMappingsAreLoaded has run.
            this.VerifyMappingsAreLoaded();

            // Row order does not change the answer, since any single matching row returns true.
            // Each this[i] goes through the typed indexer, which repeats the load check and the
            // cast.
            for ( int i = 0; i < this.Count; ++i )
            {
                // Required test: (currentState & StateRequired) == StateRequired holds only when
                // every required flag is set. For example, with required = ActiveItemExists |
                // ListbarMode and currentState = ActiveItemExists, the AND gives ActiveItemExists,
                // which is not the whole mask, so the row fails. Disallowed test: any shared flag
                // makes the AND nonzero and the row fails. A mask of 0 passes its test in every
                // state.
                if ( this[ i ].ActionCode == actionCode 
                    && ( ( currentState & this[ i ].StateRequired ) == this[ i ].StateRequired )
                    && ( ( currentState & this[ i ].StateDisallowed ) == 0 ) )
                    return true;
            }

            // Reached when the collection is empty or no row for this action passes both tests. An
            // action that has no row at all is never allowed here until a row for it is added.
            // With only the default rows, that includes ScrollToTop, ScrollToBottom and
            // ActivateNextItem, which appear in the action-state table but in no key row.
            return false;
        }

        /// <summary>
        /// Typed CopyTo: it runs the load check, then hands the copy to the base. Bounds and length
        /// checks on array and index are left to base.CopyTo.
        /// </summary>
        public void CopyTo( UltraExplorerBarKeyActionMapping[] array, int index )
        {
            this.VerifyMappingsAreLoaded();
            // Copies the rows into array starting at position index.
            base.CopyTo( array, index );
        }

        /// <summary>
        /// Overrides the base factory for the per-action state table. Each call builds a new
        /// collection from the literal array below, so no instance is shared between calls.
        /// </summary>
        protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection()
        {
            // Each ActionStateMapping pairs an action with two long masks, written as numeric
            // literals rather than UltraExplorerBarStates names. Every nonzero literal here is a
            // single bit. The masks are long because some values, such as 68719476736, lie beyond
            // the 32-bit range. IsActionAllowed above does not read this table; it tests only the
            // key mapping rows. Some actions here, such as ScrollToTop and ActivateNextItem, have
            // no default key row.
            return new KeyActionMappingsBase.ActionStateMappingsCollection( new KeyActionMappingsBase.ActionStateMapping[]
                {
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ScrollPageUp, 0L, 0L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ScrollPageDown, 0L, 0L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ScrollToTop, 0L, 0L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ScrollToBottom, 0L, 0L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateGroupContainingActiveItem, 0L, 16L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateFirstGroup, 0L, 0L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateLastGroup, 0L, 0L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateNextGroup, 0L, 512L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivatePreviousGroup, 0L, 0L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateNextItem, 0L, 16L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivatePreviousItem, 0L, 16L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateNextGroupOrItem, 0L, 512L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivatePreviousGroupOrItem, 0L, 512L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateFirstItemInFirstGroup, 0L, 0L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateFirstItemInActiveGroup, 0L, 1L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateFirstItemInSameGroup, 0L, 512L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateFirstItemInNextGroup, 0L, 512L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateFirstItemInPreviousGroup, 0L, 512L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateLastItemInLastGroup, 0L, 0L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateLastItemInActiveGroup, 0L, 1L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateLastItemInSameGroup, 0L, 512L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateLastItemInNextGroup, 0L, 512L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateLastItemInPreviousGroup, 0L, 512L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateFirstGroupOrItem, 0L, 67108864L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateLastGroupOrItem, 0L, 67108864L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.TabPreviousFromActiveGroupOrItem, 0L, 512L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.TabNextFromActiveGroupOrItem, 0L, 512L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ClickActiveGroup, 0L, 1L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ClickActiveItem, 0L, 16L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.EditActiveGroup, 0L, 1L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.EditActiveItem, 0L, 16L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ExitEditMode, 0L, 524288L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateFirstCurrentlyVisibleItem, 134217728L, 0L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateLastCurrentlyVisibleItem, 268435456L, 0L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateFirstCurrentlyVisibleGroupOrItem, 536870912L, 0L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateLastCurrentlyVisibleGroupOrItem, 1073741824L, 0L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateQuickCustomizeButton, 0L, 68719476736L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.DisplayQuickCustomizeMenu, 0L, 68719476736L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.DoNothing, 0L, 0L ),

				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateAndCheckNextGroupOrItem, 0L, 512L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateAndCheckPreviousGroupOrItem, 0L, 512L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateAndCheckFirstItemInNextGroup, 0L, 512L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateAndCheckLastItemInPreviousGroup, 0L, 512L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateAndCheckFirstItemInSameGroup, 0L, 512L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateAndCheckLastItemInSameGroup, 0L, 512L ),

                    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateAndCheckLastGroup, 0L, 0L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateAndCheckFirstGroup, 0L, 0L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ScrollPageUpThenActivateAndCheckFirstVisibleGroupOrItem, 0L, 0L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ScrollPageDownThenActivateAndCheckLastVisibleGroupOrItem, 0L, 0L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateAndCheckFirstCurrentlyVisibleGroupOrItem, 536870912L, 0L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.ActivateAndCheckLastCurrentlyVisibleGroupOrItem, 1073741824L, 0L ),

				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.CloseNavigationPaneFlyoutCommit, 524288L, 70368744177664L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.CloseNavigationPaneFlyoutCancel, 524288L, 70368744177664L ),
				    new KeyActionMappingsBase.ActionStateMapping( UltraExplorerBarAction.CheckActiveItem, 524288L, 140737488355328L ),
                } );
        }

        #region UltraExplorerBarKeyActionMappingEnumerator Class

        /// <summary>
        /// Typed enumerator over the collection. It declares no stepping members of its own; the
        /// constructor hands the collection to Infragistics.Shared.DisposableObjectEnumeratorBase,
        /// and only Current is narrowed here.
        /// </summary>
        public class UltraExplorerBarKeyActionMappingEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
        {
            /// <summary>
            /// Passes the collection to the base enumerator; GetEnumerator above is the caller that
            /// supplies it.
            /// </summary>
            public UltraExplorerBarKeyActionMappingEnumerator( UltraExplorerBarKeyActionMappingsCollection mappings )
                : base( mappings )
            {
            }

            /// <summary>
            /// Hides the base Current with new so that a foreach over this enumerator yields
            /// UltraExplorerBarKeyActionMapping without a cast at each step.
            /// </summary>
            public new UltraExplorerBarKeyActionMapping Current
            {
                // Casting this to IEnumerator reaches the interface's Current; writing
                // this.Current here would call this same property again and recurse without end.
                // The result is cast to the mapping type, so an item of another type throws
                // InvalidCastException and a null item comes back as null.
                get { return (UltraExplorerBarKeyActionMapping)( (System.Collections.IEnumerator)this ).Current; }
            }
        }
        #endregion // UltraExplorerBarKeyActionMappingEnumerator Class
    }
}
