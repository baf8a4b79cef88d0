using System;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Toolbar Style values.
	/// </summary>
	public enum ToolbarStyle
	{
		Default,
		ScenicRibbon,
		Office2007,
		Office2010,
		WindowsVista,
		Office2013,
		Office2000,
		OfficeXP,
		Office2003,
		VisualStudio2005,
		Office2K,
	}

	/// <summary>
	/// Property Ids values.
	/// </summary>
	public enum PropertyIds
	{
		OptionSetKey,
		MenuDisplayStyle,
		ToolbarDisplayStyle,
		ActiveContentTool,
		ReserveImageSpace,
		Toolbars,
		Style,
		ToolSortingPrecedence,
		ToolTipDisplayStyle,
		TouchEnabled,
		UseLargeImagesOnMenu,
		UseLargeImagesOnToolbar,
		VerticalToolbarGrabHandleAppearance,
		VerticalToolbarGrabHandleHeight,
		NotificationBadgeSettings,
		MultiMonitorDropDownBehavior,
		AllowAllUp,
		Checked,
		Tools,
		Tool,
		LabelDisplayStyle,
		ShowIconArea,
		Control,
		PopupStyle,
		MenuSettings,
		Ribbon,
		Appearance,
		ImageSizeLarge,
		ImageSizeSmall,
		Caption,
		CaptionAppearance,
		Visible,
		CanCollapse,
		Tabs,
		TabSettings,
		GroupSettings,
		AccessibleDescription,
		AccessibleName,
		AccessibleRole,
		AllowMultipleInstances,
		Category,
		CustomizerDescription,
		CustomizerCaption,
		DescriptionOnMenu,
		Enabled,
		MergeOrder,
		MergeType,
		PopularCommand,
		Priority,
		Shortcut,
		ShowInCustomizer,
		Spring,
		StatusText,
		ToolTipText,
		ToolTipTextFormatted,
		ToolTipTitle,
		FileMenuStyle,
		AllowAutoHide,
		IsMinimized,
		DisplayMode,
		TabItemAreaDisplayStyle,
		RibbonAreaAppearance,
		TabAreaAppearance,
		CaptionAreaAppearance,
		CaptionAreaActiveAppearance,
		FileMenuButtonAppearance,
		FileMenuButtonHotTrackAppearance,
		FileMenuButtonActiveAppearance,
		SelectedItem,
		SelectedGroupFilter,
		Items,
		ProgressFillAppearance,
		ProgressAppearance,
		Maximum,
		Minimum,
		ProgressBorderStyle,
		ProgressFormat,
		ProgressText,
		RibbonTab,
		AutoActivateControl,
		HeaderCaption,
		ResizeMode,
		SelectedIndex,
		Text,
		ValueList,
		AutoComplete,
		DropDownStyle,
		Settings,
		DistanceFromTop,
		SpaceBetweenColumns,
		DialogBoxLauncherKey,
		KeyTip,
		LayoutDirection,
		LayoutAlignment,
		PreferredToolSize,
		AutoCollapseThresholdHorizontal,
		AutoCollapseThresholdVertical,
		CaptionInactive,
		ApplicationMenuButtonImage,
		HotTrackAppearance,
		HotTrackSelectedAppearance,
		HotTrackTabItemAppearance,
		SelectedAppearance,
		SelectedTabItemAppearance,
		TabItemAppearance,
		ActiveTabItemAppearance,
		ContextualTabGroup,
		Groups,
		ColumnSpan,
		Description,
		Title,
		NotificationBadgeText,
		FooterToolbar,
		ToolAreaLeft,
		ToolAreaRight,
		GrabHandleStyle,
		LockToolbars,
		ShowQuickCustomizeButton,
		ImageTransparentColor,
		ToolbarSettings,
		DockAreaAppearance,
		DockAreaVerticalAppearance,
		HorizontalToolbarGrabHandleWidth,
		HorizontalToolbarGrabHandleAppearance,
		AlwaysShowFullMenus,
		ImageListTouchSmall,
		ImageListTouchLarge,
		ImageSizeTouchLarge,
		ImageSizeTouchSmall,
		Office2007UICompatibility,
		SelectedTab,
		AutoGenerateKeyTips,
		TopAreaAppearance,
		BottomAreaAppearance,
		CollapsedAppearance,
		HotTrackGroupAppearance,
		HotTrackCaptionAppearance,
		HotTrackCollapsedAppearance,
		PressedCollapsedAppearance,
		PopupAppearance,
		Appearances,
		FloatingLocation,
		OptionSets,
		MergedTools,
		MiniToolbar,
		NavigationToolbar,
		DisplayStyle,
		MinWidth,
		Width,
		IsFirstInGroup,
		MaxWidth,
		MinimumSizeOnRibbon,
		PreferredSizeOnRibbon,
		ButtonGroup,
		SharedProps,
		InstanceProps,
		Key,
		ContextMenuTools,
		Location,
		MaskInput,
		MaskDisplayMode,
		MaskClipMode,
		PromptChar,
		SpinButtonDisplayStyle,
		GroupFilters,
		ItemSizeInPreview,
		EditAppearance,
		PressedAppearance,
		ToolAppearance,
		ShowToolTips,
		ToolDisplayStyle,
		UseLargeImages,
		ListToolItems,
		ListToolItem,
		ApplicationMenu,
		ApplicationMenu2010,
		QuickAccessToolbar,
		ContextualTabGroups,
		TabItemToolbar,
		DefaultCaptionButtonsAppearances,
		CaptionButtonsAppearances,
		MaximizedMdiChildFormCaptionButtonsAppearances,
		DropDownArrowStyle,
		KeyTipForSegmentedButton,
		DockedColumn,
		DockedRow,
		FloatingSize,
		IsMainMenuBar,
		IsStockToolbar,
		ShowInToolbarList,
		DockedPosition,
		GroupBorderStyle,
		ReservedKeyTipToolTipText,
		ReservedKeyTipToolTipTitle,
		ReserveMenuBarKeyTips,
		RibbonCustomizationProvider,
		FileMenuButtonCaption,
		FileMenuButtonCaptionVisible,
		AppearancesSmall,
		AppearancesLarge,
		Filters,
		PaddingTop,
		PaddingBottom,
		PaddingLeft,
		PaddingRight,
		ToolSpacing,
		AllowTearaway,
		ReplaceableColor,
		SelectedColor,
		ShowTransparentColor,
		ShowAutomaticColor,
		AutoShow,
		ToolRowCount,
		ItemSizeInDropDown,
		ItemStyle,
		MaxDropDownColumns,
		MaxPreviewColumns,
		MinDropDownColumns,
		MinPreviewColumns,
		PreviewItemAreaAppearance,
		ShowFilterBar,
		ShowItemText,
		ShowPreviewInRibbon,
		UseLargeImagesInItems,
		IconAreaAppearance,
		IconAreaExpandedAppearance,
		IsSideStripVisible,
		SideStripAppearance,
		SideStripImagePadding,
		SideStripText,
		SideStripWidth,
		NavigationMenu,
		ContentArea,
		DisableQAT,
		MinimumFormSize,
		ShowDefaultContextMenu,
		CausesValidationOnClose,
		ApplicationMenu2010HeaderAppearance,
		ApplicationMenu2010BackButtonAppearance,
		ApplicationMenu2010BackButtonPressedAppearance,
		ApplicationMenu2010BackButtonHotTrackAppearance,
		AllowCustomize,
		AllowDockTop,
		AllowDockBottom,
		AllowDockLeft,
		AllowDockRight,
		AllowFloating,
		AllowHiding,
		BorderStyleDocked,
		DockedAppearance,
		FillEntireRow,
		FloatingAppearance,
		CaptionPlacement,
		ToolOrientation,
		IsGlassSupported,
		MdiMergeable,
		MenuAnimationStyle,
		RightAlignedMenus,
		RuntimeCustomizationOptions,
		ShowFontNamesInFont,
		ShowFullMenusDelay,
		ShowMenuShadows,
		ShowShortcutsInToolTips,
		TransitionAreas,
		RibbonGroup,
		MenuItems,
		DisplayCheckmark,
		MaxItemsToDisplay,
		MoreItemsText,
		HeaderAppearance,
		ItemAreaAppearance,
		ShowHeader,
		DockWithinContainer,
		CanSetWidth,
		VerticalDisplayStyle,
		ItemSettings,
		ItemPadding,
		GroupItemAreaPadding,
		FilterBarAppearance,
		HotTrackFilterBarAppearance,
		HotTrackPreviewItemAreaAppearance,
		PreferredDropDownColumns,
		ActivationActionDelay,
		ActivationInitialActionDelay,
		AllowResizeDropDown,
		FormDisplayStyle,
		FloatingToolbarFadeDelay,
		ImageListSmall,
		ImageListLarge,
		GalleryToolItem,
		Value,
		AppearanceOnMenu,
		AppearanceOnToolbar,
		HotTrackAppearanceOnMenu,
		HotTrackAppearanceOnToolbar,
		PressedAppearanceOnMenu,
		PressedAppearanceOnToolbar,
		AppearanceOnRibbonGroup,
		HotTrackAppearanceOnRibbonGroup,
		PressedAppearanceOnRibbonGroup,
		MruItems,
		TaskPaneToolbarNavigationMenuSettings,
		ActiveCaptionAppearance,
		NavigationButtonAreaAppearance,
		ScrollButtonAppearance,
		HotTrackScrollButtonAppearance,
		DockedContentExtent,
		DockedContentExtentMin,
		DockedContentExtentMax,
		FloatingContentSize,
		FloatingContentSizeMin,
		FloatingContentSizeMax,
		SelectedTaskPaneTool,
		HomeTaskPaneTool,
		AllowResize,
		NavigationButtonStyle,
		ShowHomeButton,
		AllowNavigationViaMenu,
		ToolResizeMode,
		DefaultButtonAppearances,
		CloseButtonAppearances,
		ContextHelpButtonAppearances,
		MaximizeButtonAppearances,
		MinimizeButtonAppearances,
		RestoreButtonAppearances,
		RibbonDisplayOptionsButtonAppearances,
		AutomationId,
		IsEnabled,
		RecentlyUsed,
		ClientAreaAppearance,
		HotTrackSelectedTabItemAppearance,
		MaximumNavigationItems,
		NavigationToolbarRecentHistoryButtonOffset,
		NavigationToolbarSettings,
		NavigationToolbarMenuSettings,
		ImageHighlightAppearance,
		TextPlacement,
		SelectionDisplayStyle,
		ImageAreaSize,
		ImagePadding,
	}

	/// <summary>
	/// Toolbar Event Ids values.
	/// </summary>
	public enum ToolbarEventIds
	{
		GestureQueryStatus,
		GestureStarting,
		GestureCompleted,
		PanGesture,
		ZoomGesture,
		RotateGesture,
		PressAndTapGesture,
		TwoFingerTapGesture,
		PressAndHoldGesture,
		ToolbarModified,
		ToolDoubleClick,
		AfterToolDropdown,
		BeforeToolDropdown,
		AfterToolCloseup,
		AfterApplicationMenuCloseUp,
		BeforeApplicationMenuDropDown,
		AfterApplicationMenuDropDown,
		ToolValueChanged,
		ToolClick,
		AfterToolDragEnd,
		AfterToolDeactivate,
		AfterToolActivate,
		AfterToolbarReset,
		AfterComponentReset,
		AfterCustomizeDialogClosed,
		BeforeComponentReset,
		BeforeDisplayCustomizeDialog,
		BeforeDisplayMoreItemsDialog,
		BeforeToolActivate,
		BeforeToolbarListDropdown,
		BeforeToolbarReset,
		MouseEnterElement,
		MouseLeaveElement,
		TearawayToolbarCreated,
		ToolKeyDown,
		ToolKeyPress,
		ToolKeyUp,
		BeforeTaskPaneToolSelected,
		AfterTaskPaneToolSelected,
		TaskPaneToolResize,
		BeforeToolDragBegin,
		BeforeShortcutKeyProcessed,
		BeforeToolExitEditMode,
		BeforeToolEnterEditMode,
		AfterToolExitEditMode,
		AfterToolEnterEditMode,
		ToolEditError,
		BeforeRibbonTabSelected,
		AfterRibbonTabSelected,
		GalleryToolActiveItemChange,
		GalleryToolFilterChange,
		GalleryToolItemClick,
		QuickAccessToolbarModified,
		AfterRibbonGroupCloseUp,
		AfterRibbonGroupDropDown,
		BeforeRibbonGroupDropDown,
		AfterRibbonTabCloseUp,
		AfterRibbonTabDropDown,
		BeforeRibbonTabDropDown,
		AfterMiniToolbarHidden,
		AfterMiniToolbarShown,
		BeforeMiniToolbarShown,
		AfterNavigation,
		BeforeNavigation,
		AfterApplicationMenu2010Displayed,
		AfterApplicationMenu2010Closed,
		BeforeApplicationMenu2010Displayed,
		BeforeApplicationMenu2010Closed,
		BeforeRibbonCustomizationDialogDisplayed,
		AfterRibbonCustomizationDialogClosed,
		LoadHelperComplete,
		Restored,
		AfterAutoHideRibbonCloseUp,
		AfterAutoHideRibbonDropDown,
		BeforeAutoHideRibbonDropDown,
		AfterCloseUp,
		AfterDockChange,
		AfterToolbarFloat,
		AfterToolDropped,
		DroppedDown,
		AfterCustomizeDialogOpen,
		AfterCustomizeDialogClose,
		AfterPersistanceRestore,
		AfterToolbarListCloseup,
		AfterExitEditMode,
		AfterEnterEditMode,
		AfterRibbonGroupCollapsed,
		AfterRibbonTabClosedUp,
		AfterApplicationMenuClosed,
		AfterBackstageClosed,
		AfterToolDrag,
		BeforeDockChange,
		BeforeDropDown,
		BeforeToolbarFloat,
		BeforeToolDropped,
		BeforeDrag,
		BeforeCustomizeDialogOpen,
		BeforeToolCloseup,
		BeforeCustomizeDialogClose,
		BeforeCellListDropDown,
		BeforeEnterEditMode,
		BeforeExitEditMode,
		BeforeRibbonGroupCollapsed,
		BeforeRibbonTabClosedUp,
		BeforeApplicationMenuClosed,
		BeforeBackstageClosed,
	}

	/// <summary>
	/// Ribbon Item Type values.
	/// </summary>
	public enum RibbonItemType
	{
		TabItemToolbarTool,
		QatTool,
		RibbonTool,
		TabItem,
		ApplicationMenu,
		RibbonGroupDialogBoxLauncher,
		RibbonGroupDropDownButton,
		SystemMenu,
	}

	/// <summary>
	/// Ribbon Tool Size values.
	/// </summary>
	public enum RibbonToolSize
	{
		Default,
		ImageOnly,
		Normal,
		Large,
	}

	/// <summary>
	/// Tool Display Style values.
	/// </summary>
	public enum ToolDisplayStyle
	{
		Default,
		DefaultForToolType,
		ImageAndText,
		TextOnlyAlways,
		TextOnlyInMenus,
		ImageOnlyOnToolbars,
	}

	/// <summary>
	/// Ribbon Display Mode values.
	/// </summary>
	public enum RibbonDisplayMode
	{
		Default,
		AutoHide,
		Full,
		TabsOnly,
		Normal,
		Pinned,
		Minimized,
	}

	/// <summary>
	/// Tool Resize Edges values.
	/// </summary>
	[Flags]
	public enum ToolResizeEdges
	{
		None = 0,
		Left = 0x1,
		Right = 0x2,
		Top = 0x4,
		Bottom = 0x8,
		Undefined = 0x10,
	}

	/// <summary>
	/// Ribbon Layout Phase values.
	/// </summary>
	public enum RibbonLayoutPhase
	{
		CollapseRibbonGroup,
		RemovingToolCaptions,
		CollapsingExpandingLargeTools2,
		CollapsingExpandingGallery,
		CollapsingExpandingLargeTools,
		ReducingPreviewItems,
		IncreasingPreviewItems,
		RemoveSeparators,
		ReduceRowCount,
		PreferredSize,
		MinimumSize,
		CollapseGroupsAtBlindSize,
		AdjacentGroupsAtBlindSize,
		AdjacentGroupsAtPartialBlindSize,
		EndPhase,
	}

	/// <summary>
	/// Toolbar Type values.
	/// </summary>
	public enum ToolbarType
	{
		None,
		DockableToolbar,
		Popup,
		ControlContainerHostForPopupMenu,
		ApplicationMenuFooterToolbar,
		Tearaway,
		QuickAccessToolbar,
		TabItemAreaToolbar,
		Standard,
		TaskPaneHeader,
		MiniToolbar,
		MdiParentMenuBar,
		NavigationToolbar,
		Main,
		Tool,
	}

	/// <summary>
	/// Tool Owner Type values.
	/// </summary>
	public enum ToolOwnerType
	{
		None,
		ToolbarsManager,
		Toolbar,
		RibbonGroup,
		MiniToolbar,
		QuickAccessToolbar,
		NavigationToolbar,
		RibbonTabItemToolbar,
		PopupMenu,
		ApplicationMenuLeftArea,
		ApplicationMenuRightArea,
		ApplicationMenuFooterToolbar,
		ApplicationMenu2010NavigationMenu,
		Default,
	}

	/// <summary>
	/// Ribbon Layout Item Direction values.
	/// </summary>
	public enum RibbonLayoutItemDirection
	{
		None,
		Unknown,
		Above,
		Below,
		Left,
		Right,
	}

	/// <summary>
	/// Toolbar Transition Areas values.
	/// </summary>
	[Flags]
	public enum ToolbarTransitionAreas
	{
		None = 0,
		Ribbon = 0x1,
		Default = 0x2,
		MenuItems = 0x4,
		RibbonTools = 0x8,
		ToolbarTools = 0x10,
		All = 0x20,
		MainMenuTools = 0x40,
	}

	/// <summary>
	/// Scroll Direction values.
	/// </summary>
	public enum ScrollDirection
	{
		ScrollNone,
		ScrollDown,
		ScrollUp,
	}

	/// <summary>
	/// Task Pane Navigation Tool Type values.
	/// </summary>
	public enum TaskPaneNavigationToolType
	{
		Home,
		Back,
		Forward,
	}

	/// <summary>
	/// Ribbon Group Layout Alignment values.
	/// </summary>
	public enum RibbonGroupLayoutAlignment
	{
		Default,
		Center,
		Near,
		Far,
	}

	/// <summary>
	/// Quick Access Toolbar Location values.
	/// </summary>
	public enum QuickAccessToolbarLocation
	{
		AboveRibbon,
		BelowRibbon,
		Above,
		TopLeft,
	}

	/// <summary>
	/// Task Pane Filter Mode values.
	/// </summary>
	public enum TaskPaneFilterMode
	{
		IgnoreTaskPaneInfo,
		FilterValidTools,
		NoFiltering,
		OnlyIncludeNonTaskPaneTools,
		OnlyIncludeTaskPaneTools,
	}

	/// <summary>
	/// Task Pane Tool Resize Mode values.
	/// </summary>
	public enum TaskPaneToolResizeMode
	{
		Default,
		AutoSizeBothDimensions,
	}

	/// <summary>
	/// State Button Menu Display Style values.
	/// </summary>
	public enum StateButtonMenuDisplayStyle
	{
		Default,
		DisplayCheckmark,
	}

	/// <summary>
	/// Progress Bar Tool Style values.
	/// </summary>
	public enum ProgressBarToolStyle
	{
		Default,
		System,
		Continuous,
		Segmented,
		SegmentedPartial,
	}

	/// <summary>
	/// Toolbar Change Type values.
	/// </summary>
	public enum ToolbarChangeType
	{
		Created,
		Destroyed,
		StartDrag,
		Undocked,
		Docked,
		EndDrag,
		Opened,
		Closed,
		Resized,
	}

	/// <summary>
	/// Ribbon Accessible Child Item values.
	/// </summary>
	public enum RibbonAccessibleChildItem
	{
		ApplicationMenu,
		QATQuickCustomizeTool,
		TabItemToolbar,
		QAT,
		RibbonCaption,
		MinimizeButton,
		MaximizeButton,
		CloseButton,
		RibbonTabItemArea,
		LowerRibbon,
	}

	/// <summary>
	/// Relative Hidden Toolbar Location values.
	/// </summary>
	public enum RelativeHiddenToolbarLocation
	{
		HiddenToolbarIsMoreOutside,
		HiddenToolbarIsOnSameRowWithLowerColumn,
		HiddenToolbarIsOnSameRowWithHigherColumn,
		HiddenToolbarIsMoreInside,
	}

	/// <summary>
	/// Tool Orientation values.
	/// </summary>
	public enum ToolOrientation
	{
		Default,
		BaseOnToolbarOrientation,
		Vertical,
	}

	/// <summary>
	/// Tab Item Area Display Style values.
	/// </summary>
	public enum TabItemAreaDisplayStyle
	{
		Default,
		Visible,
		Hidden,
		Text,
		TabsOnly,
		Top,
		TabItems,
		DisplayTabs,
	}

	/// <summary>
	/// Runtime Customization Options values, combined as flags: the manager tests each option's bit.
	/// </summary>
	[Flags]
	public enum RuntimeCustomizationOptions
	{
		None = 0,
		AllowCustomizeDialog = 1,
		All = AllowCustomizeDialog | AllowToolbarLocking | AllowImageEditing,
		AllowToolbarLocking = 2,
		AllowImageEditing = 4,
	}

	/// <summary>
	/// Tool Sorting Precedence values.
	/// </summary>
	public enum ToolSortingPrecedence
	{
		UsageDataBeforePriority,
		PriorityBeforeUsageData,
		PriorityOnly,
	}

	/// <summary>
	/// System Menu Source values.
	/// </summary>
	public enum SystemMenuSource
	{
		ActiveMdiChild,
		DockWithinContainerForm,
	}

	/// <summary>
	/// Show Gallery Item Text values.
	/// </summary>
	public enum ShowGalleryItemText
	{
		Default,
	}

	/// <summary>
	/// Tool Drag Action values.
	/// </summary>
	public enum ToolDragAction
	{
		Copy,
		Move,
		Remove,
	}

	/// <summary>
	/// Ribbon Group Tool Layout Direction values.
	/// </summary>
	public enum RibbonGroupToolLayoutDirection
	{
		Horizontal,
		Vertical,
	}

	/// <summary>
	/// Quick Access Toolbar Change Type values.
	/// </summary>
	public enum QuickAccessToolbarChangeType
	{
		ToolRemoved,
		ToolAdded,
	}

	/// <summary>
	/// Vertical Display Style values.
	/// </summary>
	public enum VerticalDisplayStyle
	{
		ShowAsButton,
		Hide,
	}

	/// <summary>
	/// Ribbon Customization Type values.
	/// </summary>
	public enum RibbonCustomizationType
	{
		QuickAccessToolbar,
		Ribbon,
	}

	/// <summary>
	/// Recent History Image Type values.
	/// </summary>
	public enum RecentHistoryImageType
	{
		Back,
		Forward,
		Selected,
	}

	/// <summary>
	/// Tab Item State values.
	/// </summary>
	[Flags]
	public enum TabItemState
	{
		Selected = 0x1,
		Hot = 0x2,
		Maximized = 0x4,
	}

	/// <summary>
	/// State Button Toolbar Display Style values.
	/// </summary>
	public enum StateButtonToolbarDisplayStyle
	{
		Button,
		Glyph,
	}

	/// <summary>
	/// Selection Display Style values.
	/// </summary>
	public enum SelectionDisplayStyle
	{
		Default,
		HighlightImageOnly,
		HighlightEntireItem,
	}

	/// <summary>
	/// Base Form Window State values.
	/// </summary>
	public enum BaseFormWindowState
	{
		TopLevel,
	}

	/// <summary>
	/// Office2007 Gradient Style values.
	/// </summary>
	public enum Office2007GradientStyle
	{
		PopupMenuItemHotTracked,
	}

	/// <summary>
	/// Scenic Ribbon Gradient Style values.
	/// </summary>
	public enum ScenicRibbonGradientStyle
	{
		PopupMenuItemHotTracked,
	}

	/// <summary>
	/// Ribbon Tab Display Mode values.
	/// </summary>
	public enum RibbonTabDisplayMode
	{
		NonHideable,
	}

	/// <summary>
	/// Ribbon Tab Item Area Display Style values.
	/// </summary>
	public enum RibbonTabItemAreaDisplayStyle
	{
		MenusAndTabs,
	}

	/// <summary>
	/// Tool Category Type values.
	/// </summary>
	public enum ToolCategoryType
	{
		BuiltInTools,
	}

	/// <summary>
	/// Ultra Ribbon Toolbars Location values.
	/// </summary>
	public enum UltraRibbonToolbarsLocation
	{
		Desktop,
	}

	/// <summary>
	/// Quick Access Toolbar Location Info values.
	/// </summary>
	public enum QuickAccessToolbarLocationInfo
	{
		Collapsed,
	}

	/// <summary>
	/// Tab Item Area Style values.
	/// </summary>
	public enum TabItemAreaStyle
	{
		TabbedPane,
	}

	/// <summary>
	/// Non Client Area values.
	/// </summary>
	public enum NonClientArea
	{
		Caption,
	}

	/// <summary>
	/// Resolution Phase values.
	/// </summary>
	public enum ResolutionPhase
	{
		BeforeUIRoleProps,
	}

	/// <summary>
	/// Ultra Toolbar Type values.
	/// </summary>
	public enum UltraToolbarType
	{
		Toolbar,
	}
}
