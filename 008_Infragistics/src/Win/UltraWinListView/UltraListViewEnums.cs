using System;

namespace Infragistics.Win.UltraWinListView
{
	#region PropertyIds
	/// <summary>
	/// Identifies the properties of the list view and its objects in property change notifications.
	/// </summary>
	public enum PropertyIds
	{
		ActiveAppearance,
		ActiveItem,
		Alignment,
		AllowColumnMoving,
		AllowColumnSizing,
		AllowColumnSorting,
		AllowEdit,
		AllowMoving,
		AllowSizing,
		AllowSorting,
		Appearance,
		AutoFitColumns,
		AutoKeyboardSearch,
		AutoSizeMode,
		BorderStyle,
		CheckBoxStyle,
		CheckState,
		ColumnAutoSizeMode,
		ColumnHeaderAppearance,
		ColumnHeaderBorderStyle,
		ColumnHeaderImageList,
		ColumnHeaderImageSize,
		ColumnHeaderStyle,
		ColumnHeadersVisible,
		ColumnWidth,
		ColumnsShowSortIndicators,
		DataType,
		DefaultImage,
		Editor,
		EditorComponent,
		EditorControl,
		Enabled,
		Format,
		FormatProvider,
		FullRowSelect,
		GesturesEnabled,
		Group,
		GroupAdded,
		GroupAppearance,
		GroupHeaderMargins,
		GroupHeadersVisible,
		GroupNotificationBadgeSettings,
		GroupRemoved,
		Groups,
		GroupsCollectionCleared,
		HeaderAppearance,
		HeaderMargins,
		HeaderVisible,
		HideSelection,
		HotTracking,
		HotTrackingAppearance,
		ImageList,
		ImageSize,
		ImageTransparentColor,
		ItemAdded,
		ItemAppearance,
		ItemRemoved,
		ItemSelectionStrategyFilter,
		ItemSettings,
		ItemSize,
		Items,
		ItemsCollectionCleared,
		LassoSelectMode,
		MainColumn,
		MaxLines,
		MultiColumn,
		NotificationBadgeSettings,
		NotificationBadgeText,
		NullText,
		ScrollBarLook,
		ScrollbarSmallChangeHorizontal,
		ScrollbarSmallChangeVertical,
		SelectedAppearance,
		SelectedItems,
		SelectionType,
		ShowGroups,
		ShowSortIndicators,
		SortComparer,
		Sorting,
		Spacing,
		SubItemAppearance,
		SubItemColumnAdded,
		SubItemColumnRemoved,
		SubItemColumns,
		SubItemColumnsCollectionCleared,
		SubItemColumnsVisibleByDefault,
		SubItemTipStyle,
		SubItems,
		SubItemsVisibleByDefault,
		SubItemsVisibleInToolTipByDefault,
		Text,
		TextAreaAlignment,
		TipStyle,
		Unused,
		Value,
		ValueList,
		View,
		ViewSettingsDetails,
		ViewSettingsIcons,
		ViewSettingsList,
		ViewSettingsThumbnails,
		ViewSettingsTiles,
		Visible,
		VisibleInDetailsView,
		VisibleInTilesView,
		VisibleInToolTip,
		VisiblePositionInDetailsView,
		VisiblePositionInTilesView,
		VisiblePositionInToolTip,
		Width,
	}
	#endregion // PropertyIds

	#region UltraListViewAction
	/// <summary>
	/// The actions a key action mapping of the UltraListView can perform.
	/// </summary>
	public enum UltraListViewAction
	{
		ActivateAbove,
		ActivateAboveNoSelect,
		ActivateAboveRangeSelect,
		ActivateBelow,
		ActivateBelowNoSelect,
		ActivateBelowRangeSelect,
		ActivateFirst,
		ActivateFirstInIconRow,
		ActivateFirstNoSelect,
		ActivateFirstRangeSelect,
		ActivateLast,
		ActivateLastInIconRow,
		ActivateLastNoSelect,
		ActivateLastRangeSelect,
		ActivateNext,
		ActivateNextNoSelect,
		ActivateNextRangeSelect,
		ActivatePrevious,
		ActivatePreviousNoSelect,
		ActivatePreviousRangeSelect,
		EnterEditMode,
		ExitEditModeDiscardChanges,
		ExitEditModeSaveChanges,
		PageDown,
		PageDownNoSelect,
		PageDownRangeSelect,
		PageUp,
		PageUpNoSelect,
		PageUpRangeSelect,
		ScrollHorizontalByLargeDecrement,
		ScrollHorizontalByLargeIncrement,
		ScrollHorizontalBySmallDecrement,
		ScrollHorizontalBySmallIncrement,
		ScrollVerticalByLargeDecrement,
		ScrollVerticalByLargeIncrement,
		ScrollVerticalBySmallDecrement,
		ScrollVerticalBySmallIncrement,
		SelectAllItems,
		SelectItem,
		SetNextCheckStateForSelectedItems,
		ToggleItemSelectedState,
	}
	#endregion // UltraListViewAction

	#region UltraListViewStates
	/// <summary>
	/// The state bits of the UltraListView that key action mappings require or disallow.
	/// </summary>
	[Flags]
	public enum UltraListViewStates : long
	{
		None = 0,
		HasCheckboxes = 1L << 0,
		ItemActive = 1L << 1,
		ItemInEditMode = 1L << 2,
		LassoSelectionInProgress = 1L << 3,
		NeedsHorizontalScrollbar = 1L << 4,
		NeedsVerticalScrollbar = 1L << 5,
		SupportsExtendedSelection = 1L << 6,
		SupportsHorizontalItemNavigation = 1L << 7,
		SupportsSelection = 1L << 8,
	}
	#endregion // UltraListViewStates

	#region UltraListViewEventIds
	/// <summary>
	/// Identifies the events of the UltraListView to its event manager.
	/// </summary>
	public enum UltraListViewEventIds
	{
		ColumnMoved,
		ColumnMoving,
		ColumnResized,
		ColumnResizing,
		ColumnSorted,
		ColumnSorting,
		EditError,
		GestureCompleted,
		GestureQueryStatus,
		GestureStarting,
		ItemActivated,
		ItemActivating,
		ItemCheckStateChanged,
		ItemCheckStateChanging,
		ItemDoubleClick,
		ItemEnteredEditMode,
		ItemEnteringEditMode,
		ItemExitedEditMode,
		ItemExitingEditMode,
		ItemSelectionChanged,
		ItemSelectionChanging,
		MouseEnterElement,
		MouseLeaveElement,
		PanGesture,
		PressAndHoldGesture,
		PressAndTapGesture,
		RotateGesture,
		ToolTipDisplaying,
		TwoFingerTapGesture,
		ViewChanged,
		ZoomGesture,
	}
	#endregion // UltraListViewEventIds

	#region EventGroups
	/// <summary>
	/// Groups of UltraListView events that are enabled or disabled together.
	/// </summary>
	public enum EventGroups
	{
		AllEvents,
		BeforeEvents,
		AfterEvents,
	}
	#endregion // EventGroups

	#region ItemStates
	/// <summary>
	/// The states of an item that its appearance is resolved for.
	/// </summary>
	[Flags]
	public enum ItemStates
	{
		None = 0,
		Normal = 1,
		Active = 1 << 1,
		HotTracking = 1 << 2,
		InEditMode = 1 << 3,
		Selected = 1 << 4,
	}
	#endregion // ItemStates

	#region UltraListViewStyle
	/// <summary>
	/// How the UltraListView shows its items.
	/// </summary>
	public enum UltraListViewStyle
	{
		Icons,
		List,
		Details,
		Tiles,
		Thumbnails,
		SmallIcons,
	}
	#endregion // UltraListViewStyle

	#region UltraListViewApplicationStylingRole
	/// <summary>
	/// The application styling roles of the UltraListView; their values index its role table.
	/// </summary>
	public enum UltraListViewApplicationStylingRole
	{
		ListViewColumnHeader,
		ListViewControlArea,
		ListViewGroupHeader,
		ListViewGroupHeaderLine,
		ListViewGroupItemArea,
		ListViewGroupNotificationBadge,
		ListViewItem,
		ListViewItemNotificationBadge,
		ListViewLassoSelectionRectangle,
		ListViewNotificationBadge,
		ListViewSubItem,
	}
	#endregion // UltraListViewApplicationStylingRole

	#region UltraListViewApplicationStylingCustomProperty
	/// <summary>
	/// The custom application styling properties of the UltraListView.
	/// </summary>
	public enum UltraListViewApplicationStylingCustomProperty
	{
		DefaultImage,
		ImageTransparentColor,
	}
	#endregion // UltraListViewApplicationStylingCustomProperty

	#region ItemAppearanceResolutionContext
	/// <summary>
	/// The part of an item whose appearance is being resolved.
	/// </summary>
	public enum ItemAppearanceResolutionContext
	{
		EmbeddableEditor,
		Image,
		ItemArea,
		TextArea,
	}
	#endregion // ItemAppearanceResolutionContext

	#region NavigationDirection
	/// <summary>
	/// A direction of keyboard navigation between items.
	/// </summary>
	public enum NavigationDirection
	{
		Above,
		Below,
		Left,
		Right,
	}
	#endregion // NavigationDirection

	#region ItemAlignment
	/// <summary>
	/// How items flow in the icon views.
	/// </summary>
	public enum ItemAlignment
	{
		LeftToRight,
		TopToBottom,
	}
	#endregion // ItemAlignment

	#region Sorting
	/// <summary>
	/// How the items are sorted by a column.
	/// </summary>
	public enum Sorting
	{
		None,
		Ascending,
		Descending,
	}
	#endregion // Sorting

	#region ColumnAutoSizeMode
	/// <summary>
	/// What a column's width is sized to fit. The item and header modes are bits, which
	/// PerformAutoResize tests by masking.
	/// </summary>
	public enum ColumnAutoSizeMode
	{
		None = 0,
		AllItems = 2,
		AllItemsAndHeader = 6,
		AvailableRowArea = 16,
		Default = 8,
		Header = 4,
		SubItemContentsAndColumnHeader = 32,
		VisibleItems = 1,
		VisibleItemsAndHeader = 5,
	}
	#endregion // ColumnAutoSizeMode

	#region ColumnResizingUIAction
	/// <summary>
	/// The user action that resizes a column.
	/// </summary>
	public enum ColumnResizingUIAction
	{
		None,
		AdjustableAreaDoubleClick,
		AdjustableAreaDrag,
		PerformAutoResize,
	}
	#endregion // ColumnResizingUIAction

	#region SelectionType
	/// <summary>
	/// How many items can be selected.
	/// </summary>
	public enum SelectionType
	{
		Default,
		None,
		Single,
		Extended,
	}
	#endregion // SelectionType

	#region ItemTipStyle
	/// <summary>
	/// When an item's tooltip is shown.
	/// </summary>
	public enum ItemTipStyle
	{
		Automatic,
		Detailed,
		Hide,
		ShowAlways,
		ShowIfNeeded,
	}
	#endregion // ItemTipStyle

	#region TextAreaAlignment
	/// <summary>
	/// Where an item's text sits beside its image.
	/// </summary>
	public enum TextAreaAlignment
	{
		Default,
		Bottom,
		Left,
		None,
		Right,
		Top,
	}
	#endregion // TextAreaAlignment

	#region SubItemTipStyle
	/// <summary>
	/// When a sub-item's tooltip is shown.
	/// </summary>
	public enum SubItemTipStyle
	{
		Default,
		Hide,
		ShowAlways,
		ShowIfNeeded,
	}
	#endregion // SubItemTipStyle

	#region ColumnDragDirection
	/// <summary>
	/// Where a dragged column would drop relative to another.
	/// </summary>
	public enum ColumnDragDirection
	{
		None,
		After,
		Before,
	}
	#endregion // ColumnDragDirection

	#region CheckBoxStyle
	/// <summary>
	/// The check boxes items show.
	/// </summary>
	public enum CheckBoxStyle
	{
		None,
		TriState,
	}
	#endregion // CheckBoxStyle

	#region LassoSelectMode
	/// <summary>
	/// Which mouse button draws the lasso selection.
	/// </summary>
	public enum LassoSelectMode
	{
		None,
		LeftMouseButton,
		RightMouseButton,
	}
	#endregion // LassoSelectMode

	#region AutoFitColumns
	/// <summary>
	/// How the columns are fitted to the control's width.
	/// </summary>
	public enum AutoFitColumns
	{
		Default,
		ResizeAllColumns,
		SubItems,
	}
	#endregion // AutoFitColumns

	#region EditModePhase
	/// <summary>
	/// The stage of an item's edit session.
	/// </summary>
	public enum EditModePhase
	{
		NotInEditMode,
		EnteringEditMode,
		InEditMode,
	}
	#endregion // EditModePhase

	#region ItemAppearanceResolutionPhase
	/// <summary>
	/// The steps in which an item's appearance is resolved, most specific first.
	/// </summary>
	internal enum ItemAppearanceResolutionPhase
	{
		EditMode,
		HotTracking,
		Active,
		Selected,
		ItemIndividual,
		MainColumn,
		ItemGeneral,
		Control,
		Final,
	}
	#endregion // ItemAppearanceResolutionPhase

	#region IListViewDesignInfo
	/// <summary>
	/// What the designer asks the list view about its columns.
	/// </summary>
	public interface IListViewDesignInfo
	{
		/// <summary>The columns shown in the view style.</summary>
		UltraListViewColumnBase[] GetColumns( UltraListViewStyle viewStyle );

		/// <summary>The width the column takes.</summary>
		int GetColumnWidthResolved( UltraListViewColumnBase listColumn );
	}
	#endregion // IListViewDesignInfo

	#region ISelectionStrategyFilter
	/// <summary>
	/// Lets a program pick the selection strategy the list view uses for an item.
	/// </summary>
	public interface ISelectionStrategyFilter
	{
		/// <summary>The selection strategy for the item, or null for the list view's own.</summary>
		Infragistics.Win.ISelectionStrategy GetSelectionStrategy( Infragistics.Shared.ISelectableItem item );
	}
	#endregion // ISelectionStrategyFilter

	#region FlagUtilities
	/// <summary>
	/// Tests of appearance property flags.
	/// </summary>
	internal static class FlagUtilities
	{
		/// <summary>True when every bit of the flag is set in the flags.</summary>
		internal static bool IsFlagSet( AppearancePropFlags flags, AppearancePropFlags flag )
		{
			return ( flags & flag ) == flag;
		}
	}
	#endregion // FlagUtilities

	#region Delegates

	/// <summary>
	/// The delegate of the UltraListView's ColumnMoved event.
	/// </summary>
	public delegate void ColumnMovedEventHandler( object sender, ColumnMovedEventArgs e );

	/// <summary>
	/// The delegate of the UltraListView's ColumnMoving event.
	/// </summary>
	public delegate void ColumnMovingEventHandler( object sender, ColumnMovingEventArgs e );

	/// <summary>
	/// The delegate of the UltraListView's ColumnResized event.
	/// </summary>
	public delegate void ColumnResizedEventHandler( object sender, ColumnResizedEventArgs e );

	/// <summary>
	/// The delegate of the UltraListView's ColumnResizing event.
	/// </summary>
	public delegate void ColumnResizingEventHandler( object sender, ColumnResizingEventArgs e );

	/// <summary>
	/// The delegate of the UltraListView's ColumnSorted event.
	/// </summary>
	public delegate void ColumnSortedEventHandler( object sender, ColumnSortedEventArgs e );

	/// <summary>
	/// The delegate of the UltraListView's ColumnSorting event.
	/// </summary>
	public delegate void ColumnSortingEventHandler( object sender, ColumnSortingEventArgs e );

	/// <summary>
	/// The delegate of the UltraListView's EditError event.
	/// </summary>
	public delegate void EditErrorEventHandler( object sender, EditErrorEventArgs e );

	/// <summary>
	/// The delegate of the UltraListView's ItemActivated event.
	/// </summary>
	public delegate void ItemActivatedEventHandler( object sender, ItemActivatedEventArgs e );

	/// <summary>
	/// The delegate of the UltraListView's ItemActivating event.
	/// </summary>
	public delegate void ItemActivatingEventHandler( object sender, ItemActivatingEventArgs e );

	/// <summary>
	/// The delegate of the UltraListView's ItemCheckStateChanged event.
	/// </summary>
	public delegate void ItemCheckStateChangedEventHandler( object sender, ItemCheckStateChangedEventArgs e );

	/// <summary>
	/// The delegate of the UltraListView's ItemCheckStateChanging event.
	/// </summary>
	public delegate void ItemCheckStateChangingEventHandler( object sender, ItemCheckStateChangingEventArgs e );

	/// <summary>
	/// The delegate of the UltraListView's ItemDoubleClick event.
	/// </summary>
	public delegate void ItemDoubleClickEventHandler( object sender, ItemDoubleClickEventArgs e );

	/// <summary>
	/// The delegate of the UltraListView's ItemEnteredEditMode event.
	/// </summary>
	public delegate void ItemEnteredEditModeEventHandler( object sender, ItemEnteredEditModeEventArgs e );

	/// <summary>
	/// The delegate of the UltraListView's ItemEnteringEditMode event.
	/// </summary>
	public delegate void ItemEnteringEditModeEventHandler( object sender, ItemEnteringEditModeEventArgs e );

	/// <summary>
	/// The delegate of the UltraListView's ItemExitedEditMode event.
	/// </summary>
	public delegate void ItemExitedEditModeEventHandler( object sender, ItemExitedEditModeEventArgs e );

	/// <summary>
	/// The delegate of the UltraListView's ItemExitingEditMode event.
	/// </summary>
	public delegate void ItemExitingEditModeEventHandler( object sender, ItemExitingEditModeEventArgs e );

	/// <summary>
	/// The delegate of the UltraListView's ItemSelectionChanged event.
	/// </summary>
	public delegate void ItemSelectionChangedEventHandler( object sender, ItemSelectionChangedEventArgs e );

	/// <summary>
	/// The delegate of the UltraListView's ItemSelectionChanging event.
	/// </summary>
	public delegate void ItemSelectionChangingEventHandler( object sender, ItemSelectionChangingEventArgs e );

	/// <summary>
	/// The delegate of the UltraListView's ToolTipDisplaying event.
	/// </summary>
	public delegate void ToolTipDisplayingEventHandler( object sender, ToolTipDisplayingEventArgs e );

	#endregion // Delegates
}
