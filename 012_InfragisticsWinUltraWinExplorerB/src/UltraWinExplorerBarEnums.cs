using System;

namespace Infragistics.Win.UltraWinExplorerBar
{
    #region ClickArea
    /// <summary>
    /// Specifies a clickable area in the <see cref="UltraExplorerBar"/>.
    /// </summary>
	public enum ClickArea
	{
		/// <summary>
		/// Specifies the header area of a group. 
		/// </summary>
		GroupHeader,

		/// <summary>
		/// Specifies the item area of a group.
		/// </summary>
		GroupItemArea,
		
		/// <summary>
		/// Specifies an <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem">item</see>.
		/// </summary>
		Item,

		/// <summary>
		/// Some area that is not part of a group.
		/// </summary>
		Other
	}
	#endregion //ClickArea

    #region ContextMenuItemType
    /// <summary>
    /// Specifes the type of context menu item.
    /// </summary>
    public enum ContextMenuItemType
    {
        /// <summary>
        /// A user-defined menu item.
        /// </summary>
        UnknownOrUserDefined = 0,

        /// <summary>
        /// Menu item which adds a new group to the <see cref="UltraExplorerBar"/>.
        /// </summary>
        AddGroup = 1,

        /// <summary>
        /// Menu item which removes a group from the <see cref="UltraExplorerBar"/>.
        /// </summary>
        RemoveGroup = 2,

        /// <summary>
        /// Menu item which renames a group in the <see cref="UltraExplorerBar"/>.
        /// </summary>
        RenameGroup = 3,

        /// <summary>
        /// Menu item which adds a new item to a group in the <see cref="UltraExplorerBar"/>.
        /// </summary>
        AddItem = 4,

        /// <summary>
        /// Menu item which removes an item from the <see cref="UltraExplorerBar"/>.
        /// </summary>
        RemoveItem = 5,

        /// <summary>
        /// Menu item which renames an item in the <see cref="UltraExplorerBar"/>.
        /// </summary>
        RenameItem = 6,

        /// <summary>
        /// Menu item which changes the group's style to <see cref="Infragistics.Win.UltraWinExplorerBar.GroupStyle.SmallImages"/>
        /// </summary>
        SmallImages = 7,

        /// <summary>
        /// Menu item which changes the group's style to <see cref="Infragistics.Win.UltraWinExplorerBar.GroupStyle.SmallImagesWithText"/>
        /// </summary>
        SmallImagesWithText = 8,

        /// <summary>
        /// Menu item which changes the group's style to <see cref="Infragistics.Win.UltraWinExplorerBar.GroupStyle.LargeImages"/>
        /// </summary>
        LargeImages = 9,

        /// <summary>
        /// Menu item which changes the group's style to <see cref="Infragistics.Win.UltraWinExplorerBar.GroupStyle.LargeImagesWithText"/>
        /// </summary>
        LargeImagesWithText = 10,

        /// <summary>
        /// Menu item which changes the group's style to <see cref="Infragistics.Win.UltraWinExplorerBar.GroupStyle.LargeImagesWithTextBelow"/>
        /// </summary>
        LargeImagesWithTextBelow = 11,

        /// <summary>
        /// Menu item which makes more buttons visible in the navigation pane.
        /// </summary>
        ShowMoreButtons = 12,

        /// <summary>
        /// Menu item which makes fewer buttons visible in the navigation pane.
        /// </summary>
        ShowFewerButtons = 13,

        /// <summary>
        /// Menu item which displays the navigation pane options dialog.
        /// </summary>
        NavigationPaneOptions = 14,
        
        /// <summary>
        /// Menu item which displays the Add/Remove buttons dropdown.
        /// </summary>
        AddOrRemoveButtons = 15,
        
        /// <summary>
        /// The explicit numbers fix each member's value regardless of declaration order. A new
        /// member needs an unused number.
        /// </summary>
        OpenInNewWindow = 16,
    }
    #endregion //ContextMenuItemType

    #region DroppedPosition
    /// <summary>
    /// Specifies whether a dropped group should be placed before
    /// or after the group underneath the mouse.
    /// </summary>
    public enum GroupDropPosition
    {
        /// <summary>
        /// Places the dropped group before the group underneath the mouse.
        /// </summary>
        Before,

        /// <summary>
        /// Places the dropped group after the group underneath the mouse.
        /// </summary>
        After
    }
    #endregion //DroppedPosition

    #region GroupStyle
    /// <summary>
    /// Specifies the style of a group or collection of groups.
    /// </summary>
    public enum GroupStyle
    {
        /// <summary>
        /// The style of the group is determined by the containing <see cref="UltraExplorerBar"/> or <see cref="GroupsCollection"/>..
        /// </summary>
        Default,

        /// <summary>
        /// Items in the group will be displayed with only their small image and their caption. <see cref="UltraExplorerBar"/> root groups (i.e., groups not contained by another item) may not use this.
        /// </summary>
        SmallImages,

        /// <summary>
        /// Items in the group will be displayed with only their small image, their caption, and below the caption a single line of text. Expects each item to have descriptive text defined by its <see cref="UltraExplorerBarItemSettings.Text">Text</see> property. <see cref="UltraExplorerBar"/> root groups (i.e., groups not contained by another item) may not use this.
        /// </summary>
        SmallImagesWithText,

        /// <summary>
        /// Items in the group will be displayed with only their large image and their caption. Takes exactly 32x32 pixel images and shrinks them to 24x24 when the group is collapsed.
        /// </summary>
        LargeImages,

        /// <summary>
        /// Items in the group will be displayed with both their large image and their caption. Takes exactly 32x32 pixel images and shrinks them to 24x24 when the group is collapsed. When the group is expanded, places the caption to the right of the image. <see cref="UltraExplorerBar"/> root groups (i.e., groups not contained by another item) may not use this.
        /// </summary>
        LargeImagesWithText,

        /// <summary>
        /// Items in the group will be displayed with both their large image and their caption. Takes exactly 32x32 pixel images and shrinks them to 24x24 when the group is collapsed. When the group is expanded, places the caption below the image. <see cref="UltraExplorerBar"/> root groups (i.e., groups not contained by another item) may not use this.
        /// </summary>
        LargeImagesWithTextBelow,

        /// <summary>
        /// Entire group area is emtpy and a user must place a control onto the group to populate it. To associate a control with this type of group, use the <see cref="UltraExplorerBarGroup.ControlContainer"/> property. The control must be owned/contained by the <see cref="UltraExplorerBar.ClientArea"/> to which the group belongs.
        /// </summary>
        ControlContainer,
    }
    #endregion // GroupStyle

    #region ItemDragStyle
    /// <summary>
    /// Specifies how the items in the containing <see cref="UltraExplorerBar"/> or <see cref="ItemsCollection"/> can be dragged.
    /// </summary>
    public enum ItemDragStyle
    {
        /// <summary>
        /// The item drag style is determined by the containing <see cref="UltraExplorerBar"/> or <see cref="GroupsCollection"/>. groups in the same <see cref="UltraExplorerBar"/>.
        /// </summary>
        Default,

        /// <summary>
        /// Items cannot be dragged.
        /// </summary>
        None,

        /// <summary>
        /// Items can be dragged within the group in which they reside.
        /// </summary>
        WithinGroupOnly,

        /// <summary>
        /// Items can be dragged within the group in which they reside or another group.
        /// </summary>
        WithinAndAcrossGroups
    }
    #endregion // ItemDragStyle

    #region ItemDragAction
    /// <summary>
    /// Specifies how an item should be dropped.
    /// </summary>   
    public enum ItemDragAction
    {
        /// <summary>
        /// Copy the dragged item.
        /// </summary>
        Copy,

        /// <summary>
        /// Move the dragged item.
        /// </summary>
        Move
    }
    #endregion //ItemDragAction

    #region ItemHotTrackStyle
    /// <summary>
    /// Specifies how the image and text of an item should be highlighted when you hover the mouse over them.
    /// </summary>
    public enum ItemHotTrackStyle
    {
        /// <summary>
        /// The image and text of an item will be highlighted by the group style to which the item belongs.
        /// </summary>
        Default,

        /// <summary>
        /// The image of an item will be highlighted.
        /// </summary>
        HighlightImage,

        /// <summary>
        /// The text of an item will be highlighted.
        /// </summary>
        HighlightText,

        /// <summary>
        /// The image and text of an item will be highlighted.
        /// </summary>
        HighlightEntireItem,

        /// <summary>
        /// The image and text of an item will not be highlighted.
        /// </summary>
        NoHighlight
    }
    #endregion //ItemHotTrackStyle

    #region ItemPosition
    /// <summary>
    /// Specifies an index position in the <see cref="ItemsCollection"/>..
    /// </summary>
    public enum ItemPosition
    {
        /// <summary>
        /// The first position in the collection.
        /// </summary>
        First,

        /// <summary>
        /// The last position in the collection.
        /// </summary>
        Last,

        /// <summary>
        /// The position before a given index.
        /// </summary>
        Previous,

        /// <summary>
        /// The position after a given index.
        /// </summary>
        Next
    }
    #endregion //ItemPosition

    #region ItemSortType
    /// <summary>
    /// An enumeration of the sort type of an item.
    /// </summary>
    public enum ItemSortType
    {
        /// <summary>
        /// The sort type is determined by the containing <see cref="ExplorerBarGroup"/>
        /// </summary>
        Default,

        /// <summary>
        /// Items are sorted in ascending order
        /// </summary>
        Ascending,

        /// <summary>
        /// Items are sorted in descending order
        /// </summary>
        Descending,

        /// <summary>
        /// Items are not sorted.
        /// </summary>
        None
    }
    #endregion //ItemSortType

    #region ItemStyle
    /// <summary>
    /// Specifes the style that an <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem">item</see> should exhibit.
    /// </summary>
	public enum ItemStyle
	{
        /// <summary>
        /// The style of an item is determined by the style of the group it which it resides or the color scheme of the <see cref="UltraExplorerBar"/>.
        /// </summary>
        Default,

		/// <summary>
		/// An item is a simple pushbutton.
		/// </summary>
		Button,

		/// <summary>
		/// An item is a button that toggles between checked and unchecked states.
		/// </summary>
		StateButton,

        /// <summary>
        /// An item is a non-clickable label.
        /// </summary>
        Label,

        /// <summary>
        /// An item is a place-holder that renders a "separator line" between group items based on its Text.
        /// </summary>
        Separator
	}
	#endregion

    #region LoadSaveDialogType
    /// <summary>
    /// Selects which of the two layout file dialogs is shown.
    /// </summary>
    internal enum LoadSaveDialogType
    {
        /// <summary>
        /// Opening a saved layout.
        /// </summary>
        Load,
        /// <summary>
        /// Writing the current layout.
        /// </summary>
        Save
    }
    #endregion //LoadSaveDialogType

    #region NavigationPaneClickArea
    /// <summary>
    /// Specifies the clickable area of an <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarNavigationPane">UltraExplorerBarNavigationPane</see>.
    /// </summary>
    public enum NavigationPaneClickArea
    {
        /// <summary>
        /// Specifies a click area inside but not inside any child object.
        /// </summary>
        None = 0,

        /// <summary>
        /// Specifies a click occurred inside the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarNavigationPane">UltraExplorerBarNavigationPane</see>'s .
        /// </summary>
        NavigationPaneHeader,

        /// <summary>
        /// Specifies the header area of a group
        /// </summary>
        GroupHeader,

        /// <summary>
        /// Specifies the item area of a group. 
        /// </summary>
        GroupItemArea,

        /// <summary>
        /// Specifies an <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem">item</see> in the bar. 
        /// </summary>
        OverflowButton
    }
    #endregion //NavigationPaneClickArea

    #region NavigationPaneExpandedState
    /// <summary>
    /// Specifies whether the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarNavigationPane">navigation pane</see> is expanded or collapsed when collapsible.
    /// </summary>
    public enum NavigationPaneExpandedState
    {
        /// <summary>
        /// The <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarNavigationPane">navigation pane</see> is collapsed and only renders its collapsed header.
        /// </summary>
        Collapsed = 0,

        /// <summary>
        /// The <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarNavigationPane">navigation pane</see> is expanded.
        /// </summary>
        Expanded = 1
    } 
    #endregion //NavigationPaneExpandedState

    #region NavigationPaneExpansionMode
    /// <summary>
    /// Specifies how a navigation pane expands when collapsed.
    /// </summary>
    [System.Flags]
    public enum NavigationPaneExpansionMode
    {    
        /// <summary>
        /// <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarNavigationPane">Navigation pane</see> cannot be expanded. 
        /// </summary>
        None = 0,

        /// <summary>
        /// <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarNavigationPane">Navigation pane</see> will be expanded/collapsed when its header is clicked.
        /// </summary>
        OnButtonClick = 1,

        /// <summary>
        /// <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarNavigationPane">Navigation pane</see> will be expanded/collapsed when it's size the parent is changed.
        /// </summary>
        OnSizeChanged = 2,

        /// <summary>
        /// <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarNavigationPane">Navigation pane</see> can be expanded when its header is clicked, and collapsed when the parent is resized.
        /// </summary>
        OnButtonClickOrSizeChanged = 3
    }
    #endregion //NavigationPaneExpansionMode

    #region ActiveGroupChangedEventHandler
	/// <summary>
	/// The delegate for the event raised after the active group has changed. It carries the group
	/// in GroupEventArgs.
	/// </summary>
	public delegate void ActiveGroupChangedEventHandler (object sender, GroupEventArgs e);
    #endregion //ActiveGroupChangedEventHandler

    #region ActiveGroupChangingEventHandler
    /// <summary>
    /// The delegate for the event raised before the active group changes. The args are cancelable,
    /// so a handler can stop the change.
    /// </summary>
    public delegate void ActiveGroupChangingEventHandler (object sender, CancelableGroupEventArgs e);
	#endregion //ActiveGroupChangingEventHandler

    #region ActiveItemChangedEventHandler
    /// <summary>
    /// The delegate for the event raised after the active item has changed.
    /// </summary>
    public delegate void ActiveItemChangedEventHandler (object sender, ItemEventArgs e);
	#endregion //ActiveItemChangedEventHandler

    #region ActiveItemChangingEventHandler
    /// <summary>
    /// The delegate for the event raised before the active item changes. The args are cancelable,
    /// so a handler can stop the change.
    /// </summary>
    public delegate void ActiveItemChangingEventHandler (object sender, CancelableItemEventArgs e);
	#endregion //ActiveItemChangingEventHandler

    #region AnimationSpeed
    /// <summary>
    /// An enumeration of possible animation speeds
    /// </summary>
	public enum AnimationSpeed
	{
		/// <summary>
		/// Specifies very slow animations
		/// </summary>
		Slow,

		/// <summary>
		/// Specifies moderately slow animations
		/// </summary>
		Medium,

		/// <summary>
		/// Specifies quick animations
		/// </summary>
		Fast
	}
	#endregion //AnimationSpeed

    #region AutoScrollStyle
    /// <summary>
    /// Represents the possible types of the expanded group auto scrolling.
    /// </summary>
	public enum AutoScrollStyle
	{
		/// <summary>
		/// Auto scrolling disabled.
		/// </summary>
		None,

		/// <summary>
		/// Scroll to the active control.
		/// </summary>
		BringActiveControlIntoView
	}
    #endregion //AutoScrollStyle

    #region ContextMenuInitializingEventHandler
    /// <summary>
    /// Represents the method that will handle the <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.ContextMenuInitializing"/> event of an <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar"/>   
    /// </summary>
    public delegate void ContextMenuInitializingEventHandler (object sender, CancelableContextMenuInitializingEventArgs e);
	#endregion //ContextMenuInitializingEventHandler

    #region DesignerDialogTab

    /// <summary>
    /// Identifies the tab that the designer dialog opens on. Default is the first member and so has
    /// the value 0.
    /// </summary>
    internal enum DesignerDialogTab
    {
        /// <summary>
        /// This is the zero value and therefore what an uninitialized field holds.
        /// </summary>
        Default,
        /// <summary>
        /// The tab for control style settings.
        /// </summary>
        ControlStyle,
        /// <summary>
        /// The tab for editing groups and items.
        /// </summary>
        GroupsAndItems,
        /// <summary>
        /// The tab for spacing and margin settings.
        /// </summary>
        SpacingAndMargins,
        /// <summary>
        /// The tab for loading and saving layouts.
        /// </summary>
        LoadSaveLayout,
        /// <summary>
        /// The tab for importing a listbar.
        /// </summary>
        ImportListbar
    }

    #endregion //DesignerDialogTab

    #region GroupAddedEventHandler
    /// <summary>
    /// Represents the method that will handle the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.GroupAdded">GroupAdded</see> event of an <see cref="UltraExplorerBar"/>.
    /// </summary>
	public delegate void GroupAddedEventHandler(object sender, GroupEventArgs e);
	#endregion //GroupAddedEventHandler

    #region GroupAddingEventHandler
    /// <summary>
    /// Represents the method that will handle the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.GroupAdding">GroupAdding</see> event of an <see cref="UltraExplorerBar"/>.
    /// </summary>
    public delegate void GroupAddingEventHandler (object sender, CancelableGroupEventArgs e);
	#endregion //GroupAddingEventHandler

    #region GroupClickEventHandler
    /// <summary>
    /// Unlike its neighbours, the delegate for group clicks has no XML documentation. It takes
    /// non-cancelable GroupEventArgs.
    /// </summary>
    public delegate void GroupClickEventHandler (Object sender, GroupEventArgs e);
    #endregion //GroupClickEventHandler

    #region GroupCollapsedEventHandler
    /// <summary>
    /// Represents the method that will handle the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.GroupCollapsed">GroupCollapsed</see> event of an <see cref="UltraExplorerBar"/>.
    /// </summary>
	public delegate void GroupCollapsedEventHandler(object sender, GroupEventArgs e);
	#endregion //GroupCollapsedEventHandler

    #region GroupCollapsingEventHandler
    /// <summary>
    /// Represents the method that will handle the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.GroupCollapsing">GroupCollapsing</see> event of an <see cref="UltraExplorerBar"/>.
    /// </summary>
    public delegate void GroupCollapsingEventHandler(object sender, CancelableGroupEventArgs e);
	#endregion //GroupCollapsingEventHandler

    #region GroupDragOverEventHandler
    /// <summary>
    /// Represents the method that will handle the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.GroupDragOver">GroupDragOver</see> event of an <see cref="UltraExplorerBar"/>.
    /// </summary>
    public delegate void GroupDragOverEventHandler(object sender, GroupDragOverEventArgs e);
    #endregion //GroupDragOverEventHandler

    #region GroupDraggingEventHandler
    /// <summary>
    /// Represents the method that will handle the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.GroupDragging">GroupDragging</see> event of an <see cref="UltraExplorerBar"/>.
    /// </summary>
    public delegate void GroupDraggingEventHandler (object sender, CancelableGroupEventArgs e);
    #endregion //GroupDraggingEventHandler

    #region GroupDroppedEventHandler
    /// <summary>
    /// Represents the method that will handle the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.GroupDropped">GroupDropped</see> event of an <see cref="UltraExplorerBar"/>.
    /// </summary>
    public delegate void GroupDroppedEventHandler(object sender, GroupDroppedEventArgs e);
    #endregion //GroupDroppedEventHandler

    #region GroupEnteredEditModeEventHandler
    /// <summary>
    /// Represents the method that will handle the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.GroupEnteredEditMode">GroupEnteredEditMode</see> event of an <see cref="UltraExplorerBar"/>.
    /// </summary>    
    public delegate void GroupEnteredEditModeEventHandler(object sender, GroupEventArgs e);
    #endregion //GroupEnteredEditModeEventHandler

    #region GroupEnteringEditModeEventHandler
    /// <summary>
    /// Represents the method that will handle the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.GroupEnteringEditMode">GroupEnteringEditMode</see> event of an <see cref="UltraExplorerBar"/>.
    /// </summary>  
    public delegate void GroupEnteringEditModeEventHandler (object sender, CancelableGroupEventArgs e);
    #endregion //GroupEnteringEditModeEventHandler

    #region GroupExitedEditModeEventHandler
    /// <summary>
    /// Represents the method that will handle the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.GroupExitedEditMode">GroupExitedEditMode</see> event of an <see cref="UltraExplorerBar"/>.
    /// </summary>    
    public delegate void GroupExitedEditModeEventHandler(object sender, GroupEventArgs e);
    #endregion //GroupExitedEditModeEventHandler

    #region GroupExitingEditModeEventHandler
    /// <summary>
    /// Represents the method that will handle the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.GroupExitingEditMode">GroupExitingEditMode</see> event of an <see cref="UltraExplorerBar"/>.
    /// </summary>   
    public delegate void GroupExitingEditModeEventHandler (object sender, CancelableGroupExitingEditModeEventArgs e);
    #endregion //GroupExitingEditModeEventHandler

    #region GroupExpandedEventHandler
    /// <summary>
    /// Represents the method that will handle the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.GroupExpanded">GroupExpanded</see> event of an <see cref="UltraExplorerBar"/>.
    /// </summary>
    public delegate void GroupExpandedEventHandler(object sender, GroupEventArgs e);
	#endregion //GroupExpandedEventHandler

    #region GroupExpandingEventHandler
    /// <summary>
    /// Represents the method that will handle the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.GroupExpanding">GroupExpanding</see> event of an <see cref="UltraExplorerBar"/>.
    /// </summary>
    public delegate void GroupExpandingEventHandler(object sender, CancelableGroupEventArgs e);
	#endregion //GroupExpandingEventHandler

    #region GroupHeaderState
    // State used in ResolveGroupHeaderAppearance
    internal enum GroupHeaderState
    {
        /// <summary>
        /// The mouse is over the group header.
        /// </summary>
        HotTracking,
        /// <summary>
        /// The group is the active group.
        /// </summary>
        Active,
        /// <summary>
        /// The group is the selected group.
        /// </summary>
        Selected
    }
    #endregion //GroupHeaderState

    #region GroupHeaderAppearanceResolutionPhase
    // Pre-defined loop phases used to resolve GroupHeaderAppearance
    internal enum GroupHeaderAppearanceResolutionPhase
    {
        /// <summary>
        /// The resolution loop steps through these phases in declared order, from the most specific
        /// state down to Final. Reordering the members changes both their numeric values and that
        /// order.
        /// </summary>
        Edit,
        HotTrack,
        Active,
        Selected,
        Header,
        /// <summary>
        /// The control-level appearance is applied after the group header's own settings.
        /// </summary>
        Control,
        /// <summary>
        /// Marks the end of the loop. It must stay last.
        /// </summary>
        Final
    }
    #endregion //GroupHeaderAppearanceResolutionPhase

    #region GroupItemAreaAppearanceResolutionPhase
    // Pre-defined loop phases used to resolve GroupItemAreaAppearances
    internal enum GroupItemAreaAppearanceResolutionPhase
    {
        /// <summary>
        /// The phases run in declared order, and Final must stay last.
        /// </summary>
        HotTrack,
        Active,
        Selected,
        ItemArea,
        /// <summary>
        /// The group's own appearance sits between the item area and the control level.
        /// </summary>
        Group,
        Control,
        /// <summary>
        /// The loop ends here.
        /// </summary>
        Final
    }
    #endregion //GroupItemAreaAppearanceResolutionPhase

    #region GroupRemovedEventHandler
    /// <summary>
    /// Represents the method that will handle the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.GroupRemoved">GroupRemoved</see> event of an <see cref="UltraExplorerBar"/>.
    /// </summary>
	public delegate void GroupRemovedEventHandler(object sender, GroupEventArgs e);
	#endregion //GroupRemovedEventHandler

    #region GroupRemovingEventHandler
    /// <summary>
    /// Represents the method that will handle the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.GroupRemoving">GroupRemoving</see> event of an <see cref="UltraExplorerBar"/>.
    /// </summary>
    public delegate void GroupRemovingEventHandler(object sender, CancelableGroupEventArgs e);
	#endregion //GroupRemovingEventHandler

    #region IItemContainer
    // Added interface to allow the rooted container classes
    // (Group, UltraExplorerBar and NavigationPane to respond to the ItemFromPoint method.
    //
    internal interface IItemContainer
    {
        /// <summary>
        /// Each container applies this to its own layout. The point is presumably in that
        /// container's coordinates, though the code here does not show it.
        /// </summary>
        UltraExplorerBarItem ItemFromPoint(System.Drawing.Point point);

        // These methods will be used to find a group from a point.
        UltraExplorerBarGroup GroupFromPoint( System.Drawing.Point point );
    }
    #endregion // IItemContainer

    #region ItemAddedEventHandler
    /// <summary>
    /// Represents the method that will handle the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.ItemAdded">ItemAdded</see> event of an <see cref="UltraExplorerBar"/>.
    /// </summary>
	public delegate void ItemAddedEventHandler(object sender, ItemEventArgs e);
	#endregion //ItemAddedEventHandler

    #region ItemAddingEventHandler
    /// <summary>
    /// Represents the method that will handle the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.ItemAdding">ItemAdding</see> event of an <see cref="UltraExplorerBar"/>.
    /// </summary>
    public delegate void ItemAddingEventHandler (object sender, CancelableItemEventArgs e);
	#endregion //ItemAddingEventHandler

    #region ItemCheckStateChangedEventHandler
    /// <summary>
    /// Represents the method that will handle the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.ItemCheckStateChanged">ItemCheckStateChanged</see> event of an <see cref="UltraExplorerBar"/>.
    /// </summary>
    public delegate void ItemCheckStateChangedEventHandler(object sender, ItemEventArgs e);
	#endregion //ItemCheckStateChangedEventHandler

    #region ItemCheckStateChangingEventHandler
    /// <summary>
    /// Represents the method that will handle the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.ItemCheckStateChanging">ItemCheckStateChanging</see> event of an <see cref="UltraExplorerBar"/>.
    /// </summary>
    public delegate void ItemCheckStateChangingEventHandler (object sender, CancelableItemEventArgs e);
	#endregion //ItemCheckStateChangingEventHandler

    #region ItemClickEventHandler
    /// <summary>
    /// Represents the method that will handle the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.ItemClick">ItemClick</see> event of an <see cref="UltraExplorerBar"/>.
    /// </summary>
    public delegate void ItemClickEventHandler (object sender, ItemEventArgs e);
    #endregion //ItemClickEventHandler

	#region ItemDoubleClickEventHandler
	/// <summary>
    /// Represents the method that will handle the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.ItemDoubleClick">ItemDoubleClick</see> event of an <see cref="UltraExplorerBar"/>.
	/// </summary>
	public delegate void ItemDoubleClickEventHandler(object sender, ItemEventArgs e);
	#endregion //ItemDoubleClickEventHandler

    #region ItemDragOverEventHandler
    /// <summary>
    /// Represents the method that will handle the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.ItemDragOver">ItemDragOver</see> event of an <see cref="UltraExplorerBar"/>.
    /// </summary>
    public delegate void ItemDragOverEventHandler(object sender, ItemDragOverEventArgs e);
    #endregion //ItemDragOverEventHandler

    #region ItemDraggingEventHandler
    /// <summary>
    /// Represents the method that will handle the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.ItemDragging">ItemDragging</see> event of an <see cref="UltraExplorerBar"/>.
    /// </summary>
    public delegate void ItemDraggingEventHandler(object sender, CancelableItemEventArgs e);
    #endregion //ItemDraggingEventHandler

    #region ItemDroppedEventHandler
    /// <summary>
    /// Represents the method that will handle the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.ItemDropped">ItemDropped</see> event of an <see cref="UltraExplorerBar"/>.
    /// </summary>
    public delegate void ItemDroppedEventHandler(object sender, ItemDroppedEventArgs e);
    #endregion //ItemDroppedEventHandler

    #region ItemEnteredEditModeEventHandler
    /// <summary>
    /// Represents the method that will handle the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.ItemEnteredEditMode">ItemEnteredEditMode</see> event of an <see cref="UltraExplorerBar"/>.
    /// </summary>
    public delegate void ItemEnteredEditModeEventHandler(object sender, ItemEventArgs e);
    #endregion //ItemEnteredEditModeEventHandler

    #region ItemEnteringEditModeEventHandler
    /// <summary>
    /// Represents the method that will handle the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.ItemEnteringEditMode">ItemEnteringEditMode</see> event of an <see cref="UltraExplorerBar"/>.
    /// </summary>    
    public delegate void ItemEnteringEditModeEventHandler (object sender, CancelableItemEventArgs e);
    #endregion //ItemEnteringEditModeEventHandler

    #region ItemExitedEditModeEventHandler
    /// <summary>
    /// Represents the method that will handle the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.ItemExitedEditMode">ItemExitedEditMode</see> event of an <see cref="UltraExplorerBar"/>.
    /// </summary>
    public delegate void ItemExitedEditModeEventHandler(object sender, ItemEventArgs e);
    #endregion //ItemExitedEditModeEventHandler

    #region ItemExitingEditModeEventHandler
    /// <summary>
    /// Represents the method that will handle the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.ItemExitingEditMode">ItemExitingEditMode</see> event of an <see cref="UltraExplorerBar"/>.
    /// </summary>   
    public delegate void ItemExitingEditModeEventHandler (object sender, CancelableItemExitingEditModeEventArgs e);
    #endregion //ItemExitingEditModeEventHandler

    #region ItemRemovedEventHandler
    /// <summary>
    /// Represents the method that will handle the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.ItemRemoved">ItemRemoved</see> event of an <see cref="UltraExplorerBar"/>.
    /// </summary>
    public delegate void ItemRemovedEventHandler(object sender, ItemEventArgs e);
	#endregion //ItemRemovedEventHandler

    #region ItemRemovingEventHandler
    /// <summary>
    /// Represents the method that will handle the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.ItemRemoving">ItemRemoving</see> event of an <see cref="UltraExplorerBar"/>.
    /// </summary>
    public delegate void ItemRemovingEventHandler(object sender, CancelableItemEventArgs e);
	#endregion //ItemRemovingEventHandler

    #region ItemAppearanceResolutionPhase
    // Pre-defined loop phases used to resolve ItemAppearances
    internal enum ItemAppearanceResolutionPhase
    {
        /// <summary>
        /// The phases run in declared order, from edit state through to the control level, and
        /// Final ends the loop.
        /// </summary>
        Edit,
        HotTrack,
        Active,
        /// <summary>
        /// An item's checked state takes part in resolution only for items that can be checked.
        /// </summary>
        Checked,
        Item,
        Group,
        Control,
        /// <summary>
        /// Must stay last.
        /// </summary>
        Final
    }
    #endregion //ItemAppearanceResolutionPhase

    #region ItemDragOperation
    /// <summary>
    /// The explicit values give NotDragging the value 0, so a default field means no drag is in
    /// progress. The values are not the same as ItemDragAction, where Copy is 0.
    /// </summary>
    internal enum ItemDragOperation
    {
        /// <summary>
        /// This is the default state.
        /// </summary>
        NotDragging = 0,
        /// <summary>
        /// Dragging moves the item.
        /// </summary>
        Move = 1,
        /// <summary>
        /// Dragging copies the item.
        /// </summary>
        Copy = 2,
    }
    #endregion // ItemDragOperation

    #region NavigationContextMenuInitializingEventHandler

    /// <summary>
    /// Represents the method that will handle the <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.NavigationContextMenuInitializing"/> event of an <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar"/>   
    /// </summary>
    public delegate void NavigationContextMenuInitializingEventHandler (object sender, CancelableNavigationContextMenuInitializingEventArgs e);
    #endregion //NavigationContextMenuInitializingEventHandler

    #region NavigationOptionsDialogDisplayingEventHandler

    /// <summary>
    /// Represents the method that will handle the <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.NavigationOptionsDialogDisplaying"/> event of an <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar"/>.   
    /// </summary>
    public delegate void NavigationOptionsDialogDisplayingEventHandler (object sender, CancelableNavigationOptionsDialogDisplayingEventArgs e);
    #endregion //NavigationOptionsDialogDisplayingEventHandler

    #region NavigationOverflowButtonAppearanceResolutionPhase
    /// <summary>
    /// The phases run in declared order, and Final must stay last.
    /// </summary>
    internal enum NavigationOverflowButtonAppearanceResolutionPhase
    {
        /// <summary>
        /// This phase is checked before Active and Selected, so hover state takes priority over
        /// them.
        /// </summary>
        HotTrack,
        Active,
        Selected,
        /// <summary>
        /// The button's own appearance comes after the state-specific phases.
        /// </summary>
        Button,
        Control,
        /// <summary>
        /// The loop ends here.
        /// </summary>
        Final
    }
    #endregion //NavigationOverflowButtonAppearanceResolutionPhase

    #region NavigationPaneCollapsingEventHandler

    /// <summary>
    /// Represents the method that will handle the <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.NavigationPaneCollapsing"/> event of an <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar"/>.   
    /// </summary>
    public delegate void NavigationPaneCollapsingEventHandler (object sender, NavigationPaneCollapsingEventArgs e);
    #endregion //NavigationPaneCollapsingEventHandler

    #region NavigationPaneExpandingEventHandler

    /// <summary>
    /// Represents the method that will handle the <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.NavigationPaneExpanding"/> event of an <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar"/>.   
    /// </summary>
    public delegate void NavigationPaneExpandingEventHandler (object sender, NavigationPaneExpandingEventArgs e);
    #endregion //NavigationPaneExpandingEventHandler

    #region NavigationPaneExpansionButtonAppearanceResolutionPhase
    /// <summary>
    /// Only hover and normal states apply to the expansion button.
    /// </summary>
    internal enum NavigationPaneExpansionButtonAppearanceResolutionPhase
    {
        /// <summary>
        /// Hover comes first in the loop.
        /// </summary>
        HotTrack,
        /// <summary>
        /// The normal appearance is applied after hover.
        /// </summary>
        Normal,
        /// <summary>
        /// Must stay last.
        /// </summary>
        Final
    }
    #endregion //NavigationPaneExpansionButtonAppearanceResolutionPhase

    #region NavigationPaneFlyoutClosedEventHandler

    /// <summary>
    /// Represents the method that will handle the <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.NavigationPaneFlyoutClosed"/> event of an <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar"/>.   
    /// </summary>
    public delegate void NavigationPaneFlyoutClosedEventHandler (object sender, NavigationPaneFlyoutClosedEventArgs e);
    #endregion //NavigationPaneFlyoutClosedEventHandler

    #region NavigationPaneFlyoutDisplayingEventHandler

    /// <summary>
    /// Represents the method that will handle the <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.NavigationPaneFlyoutDisplaying"/> event of an <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar"/>.   
    /// </summary>
    public delegate void NavigationPaneFlyoutDisplayingEventHandler (object sender, NavigationPaneFlyoutDisplayingEventArgs e);
    #endregion // NavigationPaneFlyoutDisplayingEventHandler

    #region OpenInNewWindowEventHandler

    /// <summary>
    /// Represents the method that will handle the <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.OpenInNewWindow"/> event of an <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar"/>
    /// </summary>
    public delegate void OpenInNewWindowEventHandler( object sender, OpenInNewWindowEventArgs e );

    #endregion // OpenInNewWindowEventHandler
}
