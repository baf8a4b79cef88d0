using System;

namespace Infragistics.Win.UltraWinExplorerBar
{
	#region PropertyIds
	/// <summary>
	/// Identifies the properties of the explorer bar, its groups, items and settings in property change notifications.
	/// </summary>
	public enum PropertyIds
	{
		AcceptsFocus,
		Active,
		ActiveAppearance,
		ActiveGroup,
		ActiveHeaderAppearance,
		ActiveItem,
		AllowDrag,
		AllowDragCopy,
		AllowDragMove,
		AllowEdit,
		AllowItemDrop,
		AllowItemUncheck,
		AnimationEnabled,
		AnimationSpeed,
		Appearance,
		Appearances,
		AppearancesLarge,
		AppearancesSmall,
		AutoScrollStyle,
		BorderStyle,
		BorderStyleItemArea,
		Checked,
		CheckedAppearance,
		CheckedItem,
		ColumnCount,
		ColumnSpacing,
		ColumnsSpanned,
		ContainerHeight,
		EditAppearance,
		Editor,
		EditorComponent,
		Enabled,
		Expanded,
		GesturesEnabled,
		GroupSettings,
		GroupSpacing,
		Groups,
		HeaderAppearance,
		HeaderButtonStyle,
		HeaderHotTrackAppearance,
		HeaderVisible,
		Height,
		HotTrackAppearance,
		HotTrackBorderStyle,
		HotTrackStyle,
		HotTracking,
		ImageListLarge,
		ImageListSmall,
		ImageSizeLarge,
		ImageSizeSmall,
		ImageTransparentColor,
		Indent,
		ItemAreaAppearance,
		ItemAreaInnerMargins,
		ItemAreaOuterMargins,
		ItemSettings,
		ItemSort,
		ItemSortComparer,
		Items,
		Margins,
		MaxLines,
		NavigationAllowGroupReorder,
		NavigationAllowHide,
		NavigationCurrentGroupAreaHeaderVisible,
		NavigationCurrentGroupAreaMinHeight,
		NavigationMaxGroupHeaders,
		NavigationOverflowButtonAppearance,
		NavigationOverflowButtonAreaAppearance,
		NavigationOverflowButtonAreaVisible,
		NavigationOverflowButtonHotTrackAppearance,
		NavigationOverflowButtonSelectedAppearance,
		NavigationPaneCollapsedGroupAreaAppearance,
		NavigationPaneCollapsedGroupAreaHotTrackAppearance,
		NavigationPaneCollapsedGroupAreaText,
		NavigationPaneExpandedState,
		NavigationPaneExpansionButtonAppearance,
		NavigationPaneExpansionButtonHotTrackAppearance,
		NavigationPaneExpansionMode,
		NavigationPaneExpansionThreshold,
		NavigationPaneFlyoutMaximumSize,
		NavigationPaneFlyoutMinimumSize,
		NavigationPaneFlyoutSize,
		NavigationPaneHeaderAppearance,
		NavigationSplitterAppearance,
		NotificationBadgeSettings,
		NotificationBadgeText,
		ReserveImageSpace,
		ScrollBarLook,
		ScrollButtonAppearance,
		ScrollButtonHotTrackAppearance,
		Scrollbars,
		Selected,
		SelectedAppearance,
		SelectedGroup,
		SelectedHeaderAppearance,
		SeparatorStyle,
		Settings,
		ShowDefaultContextMenu,
		ShowExpansionIndicator,
		ShowInkButton,
		ShowToolTips,
		StateButtonCheckStyle,
		Style,
		Text,
		ToolTipText,
		UseDefaultImage,
		UseLargeGroupHeaderImages,
		UseLargeNavigationOverflowButtonImages,
		UseMnemonics,
		Value,
		ViewStyle,
		Visible,
	}
	#endregion // PropertyIds

	#region UltraExplorerBarAction
	/// <summary>
	/// The actions a key action mapping of the UltraExplorerBar can perform.
	/// </summary>
	public enum UltraExplorerBarAction
	{
		ActivateAndCheckFirstCurrentlyVisibleGroupOrItem,
		ActivateAndCheckFirstGroup,
		ActivateAndCheckFirstItemInNextGroup,
		ActivateAndCheckFirstItemInSameGroup,
		ActivateAndCheckLastCurrentlyVisibleGroupOrItem,
		ActivateAndCheckLastGroup,
		ActivateAndCheckLastItemInPreviousGroup,
		ActivateAndCheckLastItemInSameGroup,
		ActivateAndCheckNextGroupOrItem,
		ActivateAndCheckPreviousGroupOrItem,
		ActivateFirstCurrentlyVisibleGroupOrItem,
		ActivateFirstCurrentlyVisibleItem,
		ActivateFirstGroup,
		ActivateFirstGroupOrItem,
		ActivateFirstItemInActiveGroup,
		ActivateFirstItemInFirstGroup,
		ActivateFirstItemInNextGroup,
		ActivateFirstItemInPreviousGroup,
		ActivateFirstItemInSameGroup,
		ActivateGroupContainingActiveItem,
		ActivateLastCurrentlyVisibleGroupOrItem,
		ActivateLastCurrentlyVisibleItem,
		ActivateLastGroup,
		ActivateLastGroupOrItem,
		ActivateLastItemInActiveGroup,
		ActivateLastItemInLastGroup,
		ActivateLastItemInNextGroup,
		ActivateLastItemInPreviousGroup,
		ActivateLastItemInSameGroup,
		ActivateNextGroup,
		ActivateNextGroupOrItem,
		ActivateNextItem,
		ActivatePreviousGroup,
		ActivatePreviousGroupOrItem,
		ActivatePreviousItem,
		ActivateQuickCustomizeButton,
		CheckActiveItem,
		ClickActiveGroup,
		ClickActiveItem,
		CloseNavigationPaneFlyoutCancel,
		CloseNavigationPaneFlyoutCommit,
		DisplayQuickCustomizeMenu,
		DoNothing,
		EditActiveGroup,
		EditActiveItem,
		ExitEditMode,
		ScrollPageDown,
		ScrollPageDownThenActivateAndCheckLastVisibleGroupOrItem,
		ScrollPageUp,
		ScrollPageUpThenActivateAndCheckFirstVisibleGroupOrItem,
		ScrollToBottom,
		ScrollToTop,
		TabNextFromActiveGroupOrItem,
		TabPreviousFromActiveGroupOrItem,
	}
	#endregion // UltraExplorerBarAction

	#region UltraExplorerBarStates
	/// <summary>
	/// The state bits of the UltraExplorerBar that key action mappings require or disallow.
	/// </summary>
	[Flags]
	public enum UltraExplorerBarStates : long
	{
		ActivateableGroupOrItemExists = 1L << 0,
		ActiveGroupExists = 1L << 1,
		ActiveGroupExpanded = 1L << 2,
		ActiveGroupInOverflowArea = 1L << 3,
		ActiveGroupIsFirstActivateableOverflowGroup = 1L << 4,
		ActiveGroupIsFirstGroup = 1L << 5,
		ActiveGroupIsLastActivateableGroup = 1L << 6,
		ActiveGroupIsLastGroup = 1L << 7,
		ActiveGroupIsSelected = 1L << 8,
		ActiveGroupOrItemExists = 1L << 9,
		ActiveGroupOrItemIsEditable = 1L << 10,
		ActiveGroupOrItemIsFirst = 1L << 11,
		ActiveGroupOrItemIsFirstCurrentlyVisibleGroupOrItem = 1L << 12,
		ActiveGroupOrItemIsLast = 1L << 13,
		ActiveGroupOrItemIsLastCurrentlyVisibleGroupOrItem = 1L << 14,
		ActiveItemExists = 1L << 15,
		ActiveItemIsFirstCurrentlyVisibleItemInGroup = 1L << 16,
		ActiveItemIsFirstItemInGroup = 1L << 17,
		ActiveItemIsInFirstGroup = 1L << 18,
		ActiveItemIsInLastGroup = 1L << 19,
		ActiveItemIsLastCurrentlyVisibleItemInGroup = 1L << 20,
		ActiveItemIsLastItemInGroup = 1L << 21,
		ActiveItemIsStateButton = 1L << 22,
		CanTabNextFromActiveGroupOrItem = 1L << 23,
		CanTabPreviousFromActiveGroupOrItem = 1L << 24,
		ExplorerBarMode = 1L << 25,
		GroupFollowingActiveGroupExpanded = 1L << 26,
		GroupFollowingActiveItemGroupExpanded = 1L << 27,
		GroupPreceedingActiveGroupExpanded = 1L << 28,
		GroupPreceedingActiveGroupSelected = 1L << 29,
		GroupPreceedingActiveItemGroupExpanded = 1L << 30,
		InEditMode = 1L << 31,
		IsMultiColumn = 1L << 32,
		LastGroupIsSelected = 1L << 33,
		ListbarMode = 1L << 34,
		NavigationPaneFlyoutVisible = 1L << 35,
		OutlookNavigationPaneMode = 1L << 36,
		QuickCustomizeButtonActive = 1L << 37,
		VisibleGroupExists = 1L << 38,
		VisualStudio2005ToolboxMode = 1L << 39,
	}
	#endregion // UltraExplorerBarStates

	#region UltraExplorerBarEventIds
	/// <summary>
	/// Identifies the events of the UltraExplorerBar; the event manager's before and after groups list these values.
	/// </summary>
	public enum UltraExplorerBarEventIds
	{
		MouseEnterElement = 0,
		MouseLeaveElement = 1,
		ActiveGroupChanging = 2,
		ActiveGroupChanged = 3,
		ActiveItemChanging = 4,
		ActiveItemChanged = 5,
		ContextMenuInitializing = 6,
		GroupAdding = 7,
		GroupAdded = 8,
		GroupClick = 9,
		GroupCollapsing = 10,
		GroupCollapsed = 11,
		GroupDragging = 12,
		GroupDragOver = 13,
		GroupDropped = 14,
		GroupEnteringEditMode = 15,
		GroupExitedEditMode = 16,
		GroupExpanding = 17,
		GroupExpanded = 18,
		GroupRemoving = 19,
		GroupRemoved = 20,
		ItemAdding = 21,
		ItemAdded = 22,
		ItemCheckStateChanging = 23,
		ItemCheckStateChanged = 24,
		ItemClick = 25,
		ItemDoubleClick = 26,
		ItemDragging = 27,
		ItemDragOver = 28,
		ItemDropped = 29,
		ItemEnteringEditMode = 30,
		ItemExitedEditMode = 31,
		ItemRemoving = 32,
		ItemRemoved = 33,
		NavigationPaneExpanding = 34,
		NavigationPaneCollapsed = 35,
		GroupEnteredEditMode = 36,
		GroupExitingEditMode = 37,
		ItemEnteredEditMode = 38,
		ItemExitingEditMode = 39,
		NavigationContextMenuInitializing = 40,
		NavigationOptionsDialogDisplaying = 41,
		NavigationPaneCollapsing = 42,
		NavigationPaneExpanded = 43,
		NavigationPaneFlyoutDisplaying = 44,
		NavigationPaneFlyoutClosed = 45,
		SelectedGroupChanging = 46,
		NavigationPaneFlyoutDisplayed = 47,
		GestureStarting = 48,
		SelectedGroupChanged = 49,
		OpenInNewWindow = 50,
		GestureCompleted = 51,
		GestureQueryStatus = 52,
		PanGesture = 53,
		PressAndHoldGesture = 54,
		PressAndTapGesture = 55,
		RotateGesture = 56,
		TwoFingerTapGesture = 57,
		ZoomGesture = 58,
	}
	#endregion // UltraExplorerBarEventIds

	#region UltraExplorerBarEventGroups
	/// <summary>
	/// Groups of UltraExplorerBar events that can be enabled or disabled together.
	/// </summary>
	public enum UltraExplorerBarEventGroups
	{
		AllEvents,
		BeforeEvents,
		AfterEvents,
	}
	#endregion // UltraExplorerBarEventGroups

	#region UltraExplorerBarStyle
	/// <summary>
	/// The overall style of the UltraExplorerBar. Designer code stores the number: 4 is the navigation pane.
	/// </summary>
	public enum UltraExplorerBarStyle
	{
		Default,
		ExplorerBar,
		Listbar,
		Toolbox,
		OutlookNavigationPane,
		VisualStudio2005Toolbox,
	}
	#endregion // UltraExplorerBarStyle

	#region UltraExplorerBarViewStyle
	/// <summary>
	/// The look of the UltraExplorerBar, oldest first. Designer code stores the number.
	/// </summary>
	public enum UltraExplorerBarViewStyle
	{
		Default,
		Office2000,
		XP,
		XPExplorerBar,
		Office2003,
		VisualStudio2005,
		Office2007,
	}
	#endregion // UltraExplorerBarViewStyle

	#region ScrollbarStyle
	/// <summary>
	/// When the scrollbar of the UltraExplorerBar is shown. The default shows it as needed; an animation
	/// holds the scrollbar shown or hidden under the names ScrollBarNeeded and DoNotShowScrollBar.
	/// </summary>
	public enum ScrollbarStyle
	{
		Default,
		Automatic = Default,
		Auto = Default,
		Always,
		Never,
		ScrollBarNeeded = Always,
		DoNotShowScrollBar = Never,
	}
	#endregion // ScrollbarStyle

	#region ScrollButtonAppearanceResolutionPhase
	/// <summary>
	/// The phases in which the appearance of a scroll button is resolved.
	/// </summary>
	internal enum ScrollButtonAppearanceResolutionPhase
	{
		ScrollButton,
		HotTrack,
		Header,
		Control,
		Final,
	}
	#endregion // ScrollButtonAppearanceResolutionPhase

	#region StateButtonCheckStyle
	/// <summary>
	/// How the checked state of state button items is shared. The default follows the control's style
	/// (within a group for toolbox styles, else within the control).
	/// </summary>
	public enum StateButtonCheckStyle
	{
		Default,
		DefaultForControlStyle = Default,
		ExclusiveWithinGroup,
		ExclusiveWithinControl,
	}
	#endregion // StateButtonCheckStyle

	#region SeparatorStyle
	/// <summary>
	/// The orientation of separator items.
	/// </summary>
	public enum SeparatorStyle
	{
		Default,
		Horizontal,
		Vertical,
	}
	#endregion // SeparatorStyle

	#region UltraControlBasePropIds
	/// <summary>
	/// Property ids the UltraExplorerBar reads besides UltraControlPropIds; kept apart from their values.
	/// </summary>
	public enum UltraControlBasePropIds
	{
		ControlEnabled = 1000,
	}
	#endregion // UltraControlBasePropIds

	#region SelectedGroupChangingEventHandler
	/// <summary>
	/// The delegate for the event raised before the selected group changes.
	/// </summary>
	public delegate void SelectedGroupChangingEventHandler (object sender, CancelableGroupEventArgs e);
	#endregion // SelectedGroupChangingEventHandler

	#region SelectedGroupChangedEventHandler
	/// <summary>
	/// The delegate for the event raised after the selected group has changed.
	/// </summary>
	public delegate void SelectedGroupChangedEventHandler (object sender, GroupEventArgs e);
	#endregion // SelectedGroupChangedEventHandler
}
