using System;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Where a dock area pane stands: docked to a side of the host, or floating.
	/// </summary>
	public enum DockedLocation
	{
		Floating,
		DockedLeft,
		DockedRight,
		DockedBottom,
		DockedTop,
	}

	/// <summary>
	/// A part of a docking indicator that a drop can target.
	/// </summary>
	public enum DockingIndicatorPortion
	{
		Bottom,
		CenterBottom,
		CenterLeft,
		CenterRight,
		CenterTabbed,
		CenterTop,
		Left,
		Right,
		Top,
	}

	/// <summary>
	/// Where a docking indicator stands relative to the host or pane.
	/// </summary>
	public enum DockingIndicatorPosition
	{
		Bottom,
		Center,
		Left,
		Right,
		Top,
	}

	/// <summary>
	/// The place a dragged pane is dropped.
	/// </summary>
	public enum DockTarget
	{
		None,
		Bottom,
		Floating,
		Left,
		Right,
		TabbedOrMdiChildren,
		Top,
	}

	/// <summary>
	/// The buttons a pane caption or tab shows.
	/// </summary>
	public enum PaneButton
	{
		Close,
		Maximize,
		Menu,
		Minimize,
		Pin,
		TabClose,
	}

	/// <summary>
	/// Index of a cached pane button image.
	/// </summary>
	public enum PaneButtonImage
	{
		Close,
		Maximize,
		Restore,
		Minimize,
		Pin,
		Unpin,
		Menu,
		VCClose,
		VCExpandLeft,
		VCExpandRight,
		VCExpandUp,
		VCExpandDown,
	}

	/// <summary>
	/// A side of the host control.
	/// </summary>
	public enum DockedSide
	{
		Bottom,
		Left,
		Right,
		Top,
	}

	/// <summary>
	/// How a group pane arranges its child panes.
	/// </summary>
	public enum ChildPaneStyle
	{
		HorizontalSplit,
		SlidingGroup,
		TabGroup,
		VerticalSplit,
	}

	/// <summary>
	/// Where close buttons are shown; values combine.
	/// </summary>
	[Flags]
	public enum CloseButtonLocation
	{
		Default = 0,
		Caption = 1,
		TabGroup = 2,
		TabGroupSelectedTab = 4,
		AutoHide = 8,
		AutoHideSelectedTab = 16,
	}

	/// <summary>
	/// Which docking indicators are shown while dragging; values combine.
	/// </summary>
	[Flags]
	public enum DockingIndicators
	{
		None = 0,
		Global = 1,
		Central = 2,
		GlobalAndCentral = Global | Central,
	}

	/// <summary>
	/// How the window that follows a drag is drawn.
	/// </summary>
	public enum DragWindowStyle
	{
		Outline,
		OutlineWithIndicators,
		LayeredWindow,
		LayeredWindowWithIndicators,
	}

	/// <summary>
	/// The kind of change a drop makes.
	/// </summary>
	public enum DockChangeType
	{
		None,
		DisplayAsMdiChildren,
		FloatingWindowReposition,
		NewDockArea,
		NewGroup,
		NewSiblingPane,
		SiblingPaneReposition,
	}

	/// <summary>
	/// The drawing style of the dock manager's elements.
	/// </summary>
	public enum WindowStyle
	{
		Default,
		VSNet,
		VC6,
		Windows,
		Office2003,
		VisualStudio2005,
		VisualStudio2008,
		Office2007,
	}

	/// <summary>
	/// The drawing style of pane captions.
	/// </summary>
	public enum CaptionStyle
	{
		Default,
		VSNet,
		VC6,
		Windows,
		Office2003,
		VisualStudio2005,
		VisualStudio2008,
		Office2007,
	}

	/// <summary>
	/// What happens when the mouse hovers over an unpinned tab.
	/// </summary>
	public enum UnpinnedTabHoverAction
	{
		Flyout,
		DisplayToolTip,
		None,
	}

	/// <summary>
	/// What the pin button of a tab group pins or unpins.
	/// </summary>
	public enum PinButtonBehavior
	{
		Default,
		PinTabGroup,
	}

	/// <summary>
	/// The drawing style of the pane navigator.
	/// </summary>
	public enum NavigatorStyle
	{
		Default,
		VisualStudio2005,
		VisualStudio2008Vista,
		VisualStudio2008XP,
	}

	/// <summary>
	/// Where the navigator shows an item's description.
	/// </summary>
	public enum NavigatorItemDescriptionLocation
	{
		Default,
		BelowLists,
		HeaderAndFooter,
		None,
	}

	/// <summary>
	/// A part of the navigator's description box.
	/// </summary>
	public enum NavigatorDescriptionType
	{
		Body,
		Body2,
		Header,
	}

	/// <summary>
	/// The area of a pane the mouse is hot tracking.
	/// </summary>
	public enum HotTrackPaneArea
	{
		None,
		Caption,
		SlidingGroup,
		Tab,
	}

	/// <summary>
	/// The drawing style of docking indicators.
	/// </summary>
	public enum DragIndicatorStyle
	{
		Default,
		VisualStudio2005,
		VisualStudio2008Vista,
		VisualStudio2008XP,
	}

	/// <summary>
	/// Whether a pane is docked, floating or neither.
	/// </summary>
	public enum DockedState
	{
		Docked,
		Floating,
		Undocked,
	}

	/// <summary>
	/// How a dock area lays out its panes.
	/// </summary>
	public enum DockAreaLayoutStyle
	{
		Standard,
		Flyout,
	}

	/// <summary>
	/// What the close button of a tab group closes.
	/// </summary>
	public enum CloseButtonBehavior
	{
		Default,
		CloseActiveTab,
		CloseTabGroup,
	}

	/// <summary>
	/// An edge or corner of a window border.
	/// </summary>
	public enum BorderEdge
	{
		None,
		Bottom,
		BottomLeft,
		BottomRight,
		Left,
		Right,
		Top,
		TopLeft,
		TopRight,
	}

	/// <summary>
	/// The speed of the flyout animation.
	/// </summary>
	public enum AnimationSpeed
	{
		StandardSpeedMinus5,
		StandardSpeedMinus4,
		StandardSpeedMinus3,
		StandardSpeedMinus2,
		StandardSpeedMinus1,
		StandardSpeed,
		StandardSpeedPlus1,
		StandardSpeedPlus2,
		StandardSpeedPlus3,
		StandardSpeedPlus4,
		StandardSpeedPlus5,
	}

	/// <summary>
	/// Which controls are validated when a pane is deactivated.
	/// </summary>
	public enum ValidationSource
	{
		AllDockAreas,
		HostControl,
	}

	/// <summary>
	/// A position relative to another pane.
	/// </summary>
	public enum PanePosition
	{
		Above,
		First,
		Last,
		Next,
		Previous,
	}

	/// <summary>
	/// What a double click on a pane caption or tab does.
	/// </summary>
	public enum PaneDoubleClickAction
	{
		Default,
		ToggleDockedState,
	}

	/// <summary>
	/// The state of the flyout window of an unpinned pane.
	/// </summary>
	public enum FlyoutState
	{
		Closing,
		Displayed,
		DisplayedPotentialHide,
		ForceClosing,
		Hidden,
		Opening,
		OpeningMouseHover,
	}

	/// <summary>
	/// How the grab handle of a caption is drawn.
	/// </summary>
	public enum CaptionGrabHandleStyle
	{
		Default,
		NoGlyph,
	}

	/// <summary>
	/// Where the caption buttons stand in a caption.
	/// </summary>
	public enum CaptionButtonAlignment
	{
		Far,
		Near,
	}

	/// <summary>
	/// The state of a drag operation.
	/// </summary>
	public enum DragState
	{
		None,
		Dragging,
		Pending,
	}

	/// <summary>
	/// The drag and drop notification being processed.
	/// </summary>
	public enum DragDropAction
	{
		DragDrop,
		DragEnter,
		DragLeave,
		DragOver,
	}

	/// <summary>
	/// Groups of dock manager events.
	/// </summary>
	public enum DockManagerEventGroups
	{
		AllEvents,
		BeforeEvents,
		AfterEvents,
	}

	/// <summary>
	/// Identifies each dock manager event.
	/// </summary>
	public enum DockManagerEventIds
	{
		AfterAutoHide,
		AfterCaptionGroupCollapsed,
		AfterCaptionGroupExpanded,
		AfterDockChange,
		AfterDrag,
		AfterHideFlyout,
		AfterNavigatorClosed,
		AfterPaneButtonClick,
		AfterSafeModeChange,
		AfterSplitterDrag,
		AfterToggleDockState,
		BeforeCaptionButtonToolTipDisplayed,
		BeforeCaptionsDockedChange,
		BeforeControlPaneActivated,
		BeforeDockChange,
		BeforeDockChangeStart,
		BeforeDrag,
		BeforeInitializePane,
		BeforeNavigatorDisplayed,
		BeforePaneButtonClick,
		BeforeShowFlyout,
		BeforeSplitterDrag,
		BeforeToggleDockState,
		BeforeUnpinnedTabHover,
		DoubleClickSplitterBar,
		InitializeNavigatorItem,
		InitializeNavigatorItemDescription,
		InitializePane,
		MouseEnterElement,
		MouseLeaveElement,
		PaneActivate,
		PaneDeactivate,
		PaneDisplayed,
		PaneHidden,
	}

	/// <summary>
	/// Categories of properties that can be reset or serialized; values combine.
	/// </summary>
	[Flags]
	public enum PropertyCategories
	{
		None = 0,
		General = 1,
		DefaultPaneSettings = 2,
		GroupSettings = 4,
		Settings = 8,
		All = General | DefaultPaneSettings | GroupSettings | Settings,
	}

	/// <summary>
	/// Identifies each property whose change is notified.
	/// </summary>
	public enum PropertyIds
	{
		ActiveCaptionAppearance,
		ActivePaneAppearance,
		ActiveSlidingGroupAppearance,
		ActiveTabAppearance,
		AllowClose,
		AllowDockAsTab,
		AllowDockBottom,
		AllowDockLeft,
		AllowDockRight,
		AllowDockTop,
		AllowDragging,
		AllowDrop,
		AllowFloating,
		AllowMaximize,
		AllowMinimize,
		AllowPin,
		AllowResize,
		AnimationEnabled,
		AnimationSpeed,
		Appearance,
		Appearances,
		AutoHideDelay,
		BorderStyleCaption,
		BorderStylePane,
		BorderStyleSplitterBars,
		BorderStyleUnpinnedTabArea,
		CanDisplayAsMdiChild,
		CaptionAppearance,
		CaptionButtonAlignment,
		CaptionButtonStyle,
		CaptionLocation,
		CaptionStyle,
		ChildPaneStyle,
		CloseButtonBehavior,
		CloseButtonLocation,
		Closed,
		CompressUnpinnedTabs,
		Control,
		ControlPaneClear,
		ControlPaneRemoved,
		ControlPanes,
		DefaultGroupSettings,
		DefaultPaneSettings,
		DockAreaAddRange,
		DockAreaAdded,
		DockAreaClear,
		DockAreaInsert,
		DockAreaPane,
		DockAreaRemove,
		DockAreas,
		DoubleClickAction,
		DragIndicatorStyle,
		DragWindowColor,
		DragWindowOpacity,
		DragWindowStyle,
		FloatingLocation,
		FlyoutSize,
		GrabHandleStyle,
		GroupSettings,
		HideFloatingPanesWhenDeactivated,
		HorizontalCaptionGrabHandleAppearance,
		HorizontalCaptionGrabHandleWidth,
		HotTracking,
		HotTrackingCaptionAppearance,
		HotTrackingSlidingGroupAppearance,
		HotTrackingTabAppearance,
		ImageList,
		ImageSizeCaption,
		ImageSizeTab,
		ImageTransparentColor,
		IsMdiChild,
		IsSelectedTab,
		LayoutStyle,
		Maximized,
		MaximumSize,
		MdiChildIcon,
		Minimized,
		MinimumSize,
		NavigatorAppearance,
		NavigatorEnabled,
		NavigatorFooterAreaAppearance,
		NavigatorHeaderAreaAppearance,
		NavigatorHotTrackedItemAreaAppearance,
		NavigatorIsItemIconVisibleInHeader,
		NavigatorIsPreviewVisible,
		NavigatorItemAppearance,
		NavigatorItemDescriptionAreaAppearance,
		NavigatorItemDescriptionBodyAppearance,
		NavigatorItemDescriptionHeaderAppearance,
		NavigatorItemDescriptionLocation,
		NavigatorListHeaderAppearance,
		NavigatorMaxItemsPerColumn,
		NavigatorMdiListCaption,
		NavigatorMdiListMaxColumns,
		NavigatorPaneListCaption,
		NavigatorPaneListMaxColumns,
		NavigatorSelectedItemAppearance,
		NavigatorSettings,
		NavigatorShowDescriptionArea,
		NavigatorStyle,
		PaddingBottom,
		PaddingLeft,
		PaddingRight,
		PaddingTop,
		PaneAppearance,
		Panes,
		PinButtonBehavior,
		Pinned,
		ScaleImages,
		SelectedSlidingGroupAppearance,
		SelectedTabAppearance,
		Settings,
		ShowCaption,
		ShowCloseButton,
		ShowDisabledButtons,
		ShowFloatingWindows,
		ShowMaximizeButton,
		ShowMenuButton,
		ShowMinimizeButton,
		ShowPinButton,
		ShowToolTips,
		ShowUnpinnedTabAreas,
		Size,
		SlidingGroupAppearance,
		SlidingGroupButtonStyle,
		SlidingGroupOrientation,
		SplitterBarAppearance,
		SplitterBarWidth,
		TabAppearance,
		TabAreaAppearance,
		TabLocation,
		TabSizing,
		TabStyle,
		TabWidth,
		Text,
		TextTab,
		ToolTipCaption,
		ToolTipTab,
		UnpinnedTabAreaAppearance,
		UnpinnedTabHoverAction,
		UnpinnedTabStyle,
		UseDefaultContextMenus,
		Value,
		VerticalCaptionGrabHandleAppearance,
		VerticalCaptionGrabHandleHeight,
		WindowStyle,
	}

	/// <summary>
	/// A side of a pane where a caption or tab row stands.
	/// </summary>
	public enum Location
	{
		Default,
		Bottom,
		Left,
		Right,
		Top,
	}

}
