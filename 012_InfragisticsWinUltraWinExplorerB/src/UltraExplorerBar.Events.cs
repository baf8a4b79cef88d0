/*
 * Exposes the explorer bar's public events and routes their raising through one dispatcher. Each
 * event's add and remove accessors store or drop the delegate in the shared EventsOptimized list
 * under an EVENT_ constant key. The protected On methods shown here read the delegate back from
 * that list by key and invoke it with the control as sender. FireEvent is the internal entry
 * point: it rejects undefined ids, asks EventManager whether the id may fire, marks the id in
 * progress, casts the event data to the type each On method expects, and clears the in-progress
 * mark in a finally block.
 */
namespace Infragistics.Win.UltraWinExplorerBar
{
    using System;
    using System.Security.Permissions;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Configuration;
    using System.Drawing.Design;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Shared.Serialization;
    using System.Security;
    using Infragistics.Win.Layout;
    using Infragistics.Win.Touch;
    using Infragistics.Win.Notifications;

    /// <summary>
    /// The UltraExplorerBar is a streamlined user interface element that organizes content into multiple styles of expandable Groups. These Groups contain Outlook-style text buttons as well as <see cref="ExplorerBarContainerControl"/> controls that optionally hold Infragistics or other third-party Windows Forms Controls, or custom child panels.
    /// </summary>
    public partial class UltraExplorerBar : 
        UltraControlBase,
        IUltraLicensedComponent,
        IImageListProvider,
        ISupportInitialize,
        ICodeDomSerializableEX,
        ICodeDomSerializable,
        ISelectionManager,
        IItemContainer,
        System.Configuration.IPersistComponentSettings,
        IValidatorClient,
        IGestureConsumer,
        INotificationBadgeSettingsOwner
    {
        #region Events

        #region ActiveGroupChanging

        /// <summary>
        /// Fires when the <see cref="UltraExplorerBar.ActiveGroup"/> is changing.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_ActiveGroupChanging")]
        public event ActiveGroupChangingEventHandler ActiveGroupChanging
        {
            // Subscribing files the handler in EventsOptimized under EVENT_ACTIVEGROUPCHANGING.
            // The raising side looks the delegate up by that same key, so a handler filed under
            // any other key would never be called. FireEvent delivers this event's data as
            // CancelableGroupEventArgs.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_ACTIVEGROUPCHANGING, value);
            }
            // Unsubscribing has to name the same key as add; with any other key the handler would
            // stay filed under EVENT_ACTIVEGROUPCHANGING and still be found when the event is
            // raised.
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_ACTIVEGROUPCHANGING, value);
            }
        }

        #endregion ActiveGroupChanging

        #region ActiveGroupChanged

        /// <summary>
        /// Fires after the ActiveGroup has changed.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_ActiveGroupChanged")]
        public event ActiveGroupChangedEventHandler ActiveGroupChanged
        {
            // This uses its own EVENT_ACTIVEGROUPCHANGED key, apart from the Changing key, so the
            // before and after notifications keep independent handler lists. FireEvent passes
            // plain GroupEventArgs here rather than the cancelable type used for
            // ActiveGroupChanging.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_ACTIVEGROUPCHANGED, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_ACTIVEGROUPCHANGED, value);
            }
        }
        #endregion ActiveGroupChanged

        #region ActiveItemChanging

        /// <summary>
        /// Fires when the <see cref="UltraExplorerBar.ActiveItem"/> is changing.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_ActiveItemChanging")]
        public event ActiveItemChangingEventHandler ActiveItemChanging
        {
            // Filed under EVENT_ACTIVEITEMCHANGING. FireEvent delivers the data as
            // CancelableItemEventArgs, the item-side counterpart of the group Changing events.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_ACTIVEITEMCHANGING, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_ACTIVEITEMCHANGING, value);
            }
        }
        #endregion ActiveItemChanging

        #region ActiveItemChanged

        /// <summary>
        /// Fires after the ActiveItem has changed.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_ActiveItemChanged")]
        public event ActiveItemChangedEventHandler ActiveItemChanged
        {
            // Filed under EVENT_ACTIVEITEMCHANGED. The data arrives as ItemEventArgs through the
            // ActiveItemChanged case of FireEvent.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_ACTIVEITEMCHANGED, value);
            }
            // Removal mirrors add and must keep the EVENT_ACTIVEITEMCHANGED key in step with it.
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_ACTIVEITEMCHANGED, value);
            }
        }
        #endregion ActiveItemChanged

        #region ContextMenuInitializing

        /// <summary>
        /// Fires when a group or item context menu is about to be displayed.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_ContextMenuInitializing")]
        public event ContextMenuInitializingEventHandler ContextMenuInitializing
        {
            // One key, EVENT_CONTEXTMENUINITIALIZING, serves both group and item menus. Handlers
            // receive CancelableContextMenuInitializingEventArgs and must tell the two cases apart
            // from the args object, not from a separate event.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_CONTEXTMENUINITIALIZING, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_CONTEXTMENUINITIALIZING, value);
            }
        }
        #endregion ContextMenuInitializing

        #region GroupAdding

        /// <summary>
        /// Fires before a group is added to the <see cref="UltraExplorerBar.Groups"/> collection.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_GroupAdding")]
        public event GroupAddingEventHandler GroupAdding
        {
            // Filed under EVENT_GROUPADDING. FireEvent casts this event's data to
            // CancelableGroupEventArgs, the same args type used by several other group events, so
            // a handler shared between them receives the same shape of data.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_GROUPADDING, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_GROUPADDING, value);
            }
        }
        #endregion GroupAdding

        #region GroupAdded
        /// <summary>
        /// Fires after a group is added to the <see cref="UltraExplorerBar.Groups"/> collection.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_GroupAdded")]
        public event GroupAddedEventHandler GroupAdded
        {
            // Filed under EVENT_GROUPADDED. Its data arrives as GroupEventArgs.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_GROUPADDED, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_GROUPADDED, value);
            }
        }

        #endregion GroupAdded

        #region GroupClick
        /// <summary>
        /// Fires when a group header is clicked.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_GroupClick")]
        public event GroupClickEventHandler GroupClick
        {
            // Filed under EVENT_GROUPCLICK. FireEvent hands GroupEventArgs to OnGroupClick.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_GROUPCLICK, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_GROUPCLICK, value);
            }
        }

        #endregion GroupClick

        #region GroupCollapsing

        /// <summary>
        /// Occurs before a Group is collapsed.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_GroupCollapsing")]
        public event GroupCollapsingEventHandler GroupCollapsing
        {
            // Filed under EVENT_GROUPCOLLAPSING, separate from EVENT_GROUPCOLLAPSED below. Its
            // data is cast to CancelableGroupEventArgs.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_GROUPCOLLAPSING, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_GROUPCOLLAPSING, value);
            }
        }
        #endregion GroupCollapsing

        #region GroupCollapsed
        /// <summary>
        /// Occurs after a group has been collapsed.
        /// </summary>
        /// <seealso cref="UltraExplorerBar.GroupCollapsing"/>
        [LocalizedDescription("LD_UltraExplorerBar_E_GroupCollapsed")]
        public event GroupCollapsedEventHandler GroupCollapsed
        {
            // Filed under EVENT_GROUPCOLLAPSED, and raised with GroupEventArgs.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_GROUPCOLLAPSED, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_GROUPCOLLAPSED, value);
            }
        }
        #endregion GroupCollapsed

        #region GroupDragging

        /// <summary>
        /// Occurs when a Group is being dragged. You can use this event to cancel drag and drop operations.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_GroupDragging")]
        public event GroupDraggingEventHandler GroupDragging
        {
            // Filed under EVENT_GROUPDRAGGING. The data is CancelableGroupEventArgs, the same type
            // as GroupAdding, not a drag-specific args class.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_GROUPDRAGGING, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_GROUPDRAGGING, value);
            }
        }
        #endregion GroupDragging

        #region GroupDragOver
        /// <summary>
        /// Occurs when a group is dragged over another group.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_GroupDragOver")]
        public event GroupDragOverEventHandler GroupDragOver
        {
            // Filed under EVENT_GROUPDRAGOVER. This is one of the few group events with its own
            // args type, GroupDragOverEventArgs; any other args object given to FireEvent for this
            // id reaches OnGroupDragOver as null.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_GROUPDRAGOVER, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_GROUPDRAGOVER, value);
            }
        }
        #endregion GroupDragOver

        #region GroupDropped
        /// <summary>
        /// Occurs when a drag and drop operation ends and a group has been dropped onto another group.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_GroupDropped")]
        public event GroupDroppedEventHandler GroupDropped
        {
            // Filed under EVENT_GROUPDROPPED. FireEvent casts the data to GroupDroppedEventArgs.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_GROUPDROPPED, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_GROUPDROPPED, value);
            }
        }
        #endregion GroupDropped

        #region GroupEnteringEditMode
        /// <summary>
        /// Occurs before a group's text can be edited. 
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_GroupEnteringEditMode")]
        public event GroupEnteringEditModeEventHandler GroupEnteringEditMode
        {
            // Filed under EVENT_GROUPENTERINGEDITMODE. The data is cast to
            // CancelableGroupEventArgs.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_GROUPENTERINGEDITMODE, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_GROUPENTERINGEDITMODE, value);
            }
        }
        #endregion GroupEnteringEditMode

        #region GroupEnteredEditMode
        /// <summary>
        /// Occurs after a group's text has entered edit mode.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_GroupEnteredEditMode")]
        public event GroupEnteredEditModeEventHandler GroupEnteredEditMode
        {
            // Filed under EVENT_GROUPENTEREDEDITMODE. The data arrives as GroupEventArgs.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_GROUPENTEREDEDITMODE, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_GROUPENTEREDEDITMODE, value);
            }
        }
        #endregion GroupEnteredEditMode

        #region GroupExitingEditMode
        /// <summary>
        /// Occurs before a group's text exits edit mode.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_GroupExitingEditMode")]
        public event GroupExitingEditModeEventHandler GroupExitingEditMode
        {
            // Filed under EVENT_GROUPEXITINGEDITMODE. Unlike the entering step, exiting uses its
            // own args type, CancelableGroupExitingEditModeEventArgs, in FireEvent.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_GROUPEXITINGEDITMODE, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_GROUPEXITINGEDITMODE, value);
            }
        }
        #endregion GroupExitingEditMode

        #region GroupExitedEditMode
        /// <summary>
        /// Occurs after a group's text exits edit mode.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_GroupExitedEditMode")]
        public event GroupExitedEditModeEventHandler GroupExitedEditMode
        {
            // Filed under EVENT_GROUPEXITEDEDITMODE. Raised with GroupEventArgs, closing the
            // four-step edit-mode sequence of entering, entered, exiting and exited.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_GROUPEXITEDEDITMODE, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_GROUPEXITEDEDITMODE, value);
            }
        }
        #endregion GroupExitedEditMode

        #region GroupExpanding
        /// <summary>
        /// Occurs before a group is expanded.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_GroupExpanding")]
        public event GroupExpandingEventHandler GroupExpanding
        {
            // Filed under EVENT_GROUPEXPANDING, with its data cast to CancelableGroupEventArgs.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_GROUPEXPANDING, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_GROUPEXPANDING, value);
            }
        }
        #endregion GroupExpanding

        #region GroupExpanded
        /// <summary>
        /// Occurs after a group has been expanded.
        /// </summary>
        /// <seealso cref="UltraExplorerBar.GroupExpanding"/>
        [LocalizedDescription("LD_UltraExplorerBar_E_GroupExpanded")]
        public event GroupExpandedEventHandler GroupExpanded
        {
            // Filed under EVENT_GROUPEXPANDED, with GroupEventArgs as data.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_GROUPEXPANDED, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_GROUPEXPANDED, value);
            }
        }
        #endregion GroupExpanded

        #region GroupRemoving

        /// <summary>
        /// Fires before a group is removed from the <see cref="UltraExplorerBar.Groups"/> collection.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_GroupRemoving")]
        public event GroupRemovingEventHandler GroupRemoving
        {
            // Filed under EVENT_GROUPREMOVING. FireEvent casts to CancelableGroupEventArgs.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_GROUPREMOVING, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_GROUPREMOVING, value);
            }
        }
        #endregion GroupRemoving

        #region GroupRemoved
        /// <summary>
        /// Fires after a group is removed from the <see cref="UltraExplorerBar.Groups"/> collection.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_GroupRemoved")]
        public event GroupRemovedEventHandler GroupRemoved
        {
            // Filed under EVENT_GROUPREMOVED. The data arrives as GroupEventArgs.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_GROUPREMOVED, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_GROUPREMOVED, value);
            }
        }
        #endregion GroupRemoved

        #region ItemAdding
        /// <summary>
        /// Fires before an item is added to a group.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_ItemAdding")]
        public event ItemAddingEventHandler ItemAdding
        {
            // Filed under EVENT_ITEMADDING. Item events parallel the group ones: FireEvent
            // delivers CancelableItemEventArgs here.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_ITEMADDING, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_ITEMADDING, value);
            }
        }
        #endregion ItemAdding

        #region ItemAdded
        /// <summary>
        /// Fires after an item is added to a group.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_ItemAdded")]
        public event ItemAddedEventHandler ItemAdded
        {
            // Filed under EVENT_ITEMADDED, with ItemEventArgs as data.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_ITEMADDED, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_ITEMADDED, value);
            }
        }
        #endregion ItemAdded

        #region ItemCheckStateChanging
        /// <summary>
        /// Occurs before an item's <see cref="ExplorerBarItem.CheckState"/> changes.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_ItemCheckStateChanging")]
        public event ItemCheckStateChangingEventHandler ItemCheckStateChanging
        {
            // Filed under EVENT_ITEMCHECKSTATECHANGING. The data is cast to the general
            // CancelableItemEventArgs, not a check-state-specific type.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_ITEMCHECKSTATECHANGING, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_ITEMCHECKSTATECHANGING, value);
            }
        }
        #endregion ItemCheckStateChanging

        #region ItemCheckStateChanged
        
        /// <summary>
        /// Occurs after an item's <see cref="ExplorerBarItem.CheckState"/> changes.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_ItemCheckStateChanged")]
        public event ItemCheckStateChangedEventHandler ItemCheckStateChanged
        {
            // Filed under EVENT_ITEMCHECKSTATECHANGED, with ItemEventArgs as data.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_ITEMCHECKSTATECHANGED, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_ITEMCHECKSTATECHANGED, value);
            }
        }
        #endregion ItemCheckStateChanged

        #region ItemClick
        /// <summary>
        /// Fires when an item is clicked.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_ItemClick")]
        public event ItemClickEventHandler ItemClick
        {
            // Filed under EVENT_ITEMCLICK. FireEvent hands ItemEventArgs to OnItemClick.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_ITEMCLICK, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_ITEMCLICK, value);
            }
        }
        #endregion ItemClick

        #region ItemDoubleClick
        
        /// <summary>
        /// Occurs when the item is double clicked.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_ItemDoubleClick")]
        public event ItemDoubleClickEventHandler ItemDoubleClick
        {
            // Filed under its own EVENT_ITEMDOUBLECLICK key. Subscribing to ItemClick does not
            // cover it; both events use ItemEventArgs.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_ITEMDOUBLECLICK, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_ITEMDOUBLECLICK, value);
            }
        }
        #endregion ItemDoubleClick

        #region ItemDragging
        /// <summary>
        /// Occurs when an item is being dragged. You can use this event to cancel drag and drop operations.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_ItemDragging")]
        public event ItemDraggingEventHandler ItemDragging
        {
            // Filed under EVENT_ITEMDRAGGING. The data is cast to CancelableItemEventArgs.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_ITEMDRAGGING, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_ITEMDRAGGING, value);
            }
        }

        #endregion ItemDragging

        #region ItemDragOver
        /// <summary>
        /// Occurs when an item is dragged over another item in another group or the same group.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_ItemDragOver")]
        public event ItemDragOverEventHandler ItemDragOver
        {
            // Filed under EVENT_ITEMDRAGOVER. The data arrives as ItemDragOverEventArgs.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_ITEMDRAGOVER, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_ITEMDRAGOVER, value);
            }
        }
        #endregion ItemDragOver

        #region ItemDropped
        /// <summary>
        /// Occurs when a drag and drop operation ends and an item has been dropped onto another item.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_ItemDropped")]
        public event ItemDroppedEventHandler ItemDropped
        {
            // Filed under EVENT_ITEMDROPPED. FireEvent casts to ItemDroppedEventArgs.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_ITEMDROPPED, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_ITEMDROPPED, value);
            }
        }
        #endregion ItemDropped

        #region ItemEnteringEditMode
        /// <summary>
        /// Occurs before an item's text can be edited. 
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_ItemEnteringEditMode")]
        public event ItemEnteringEditModeEventHandler ItemEnteringEditMode
        {
            // Filed under EVENT_ITEMENTERINGEDITMODE. The data is cast to CancelableItemEventArgs.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_ITEMENTERINGEDITMODE, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_ITEMENTERINGEDITMODE, value);
            }
        }
        #endregion ItemEnteringEditMode

        #region ItemEnteredEditMode
        /// <summary>
        /// Occurs after an item's text has entered edit mode.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_ItemEnteredEditMode")]
        public event ItemEnteredEditModeEventHandler ItemEnteredEditMode
        {
            // Filed under EVENT_ITEMENTEREDEDITMODE, with ItemEventArgs as data.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_ITEMENTEREDEDITMODE, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_ITEMENTEREDEDITMODE, value);
            }
        }
        #endregion ItemEnteredEditMode

        #region ItemExitingEditMode
        /// <summary>
        /// Occurs before an item's text exits edit mode.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_ItemExitingEditMode")]
        public event ItemExitingEditModeEventHandler ItemExitingEditMode
        {
            // Filed under EVENT_ITEMEXITINGEDITMODE. Like the group version, it has a dedicated
            // args type, CancelableItemExitingEditModeEventArgs.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_ITEMEXITINGEDITMODE, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_ITEMEXITINGEDITMODE, value);
            }
        }
        #endregion ItemExitingEditMode

        #region ItemExitedEditMode
        /// <summary>
        /// Occurs after an item's text exits edit mode.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_ItemExitedEditMode")]
        public event ItemExitedEditModeEventHandler ItemExitedEditMode
        {
            // Filed under EVENT_ITEMEXITEDEDITMODE, with ItemEventArgs as data.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_ITEMEXITEDEDITMODE, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_ITEMEXITEDEDITMODE, value);
            }
        }
        #endregion ItemExitedEditMode

        #region ItemRemoving

        /// <summary>
        /// Fires before an item is removed from a group.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_ItemRemoving")]
        public event ItemRemovingEventHandler ItemRemoving
        {
            // Filed under EVENT_ITEMREMOVING. FireEvent casts to CancelableItemEventArgs.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_ITEMREMOVING, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_ITEMREMOVING, value);
            }
        }
        #endregion ItemRemoving

        #region ItemRemoved

        /// <summary>
        /// Fires after an item is removed from a group.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_ItemRemoved")]
        public event ItemRemovedEventHandler ItemRemoved
        {
            // Filed under EVENT_ITEMREMOVED. The data arrives as ItemEventArgs.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_ITEMREMOVED, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_ITEMREMOVED, value);
            }
        }
        #endregion ItemRemoved

        #region NavigationContextMenuInitializing

        /// <summary>
        /// Fires when the navigation pane context menu is about to be displayed.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_NavigationContextMenuInitializing")]
        public event NavigationContextMenuInitializingEventHandler NavigationContextMenuInitializing
        {
            // Filed under EVENT_NAVIGATIONCONTEXTMENUINITIALIZING, a key distinct from the group
            // and item ContextMenuInitializing event. Its data is
            // CancelableNavigationContextMenuInitializingEventArgs.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_NAVIGATIONCONTEXTMENUINITIALIZING, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_NAVIGATIONCONTEXTMENUINITIALIZING, value);
            }
        }
        #endregion NavigationContextMenuInitializing

        #region NavigationOptionsDialogDisplaying

        /// <summary>
        /// Fires before the Navigation Options dialog is displayed.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_NavigationOptionsDialogDisplaying")]
        public event NavigationOptionsDialogDisplayingEventHandler NavigationOptionsDialogDisplaying
        {
            // Filed under EVENT_NAVIGATIONOPTIONSDIALOGDISPLAYING. FireEvent casts to
            // CancelableNavigationOptionsDialogDisplayingEventArgs.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_NAVIGATIONOPTIONSDIALOGDISPLAYING, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_NAVIGATIONOPTIONSDIALOGDISPLAYING, value);
            }
        }
        #endregion NavigationOptionsDialogDisplaying

        #region OpenInNewWindow

        /// <summary>
        /// Occurs when content is to be opened in a new window.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_OpenInNewWindow")]
        public event OpenInNewWindowEventHandler OpenInNewWindow
        {
            // Filed under EVENT_OPENINNEWWINDOW. The data arrives as OpenInNewWindowEventArgs.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_OPENINNEWWINDOW, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_OPENINNEWWINDOW, value);
            }
        }
        #endregion OpenInNewWindow

        #region SelectedGroupChanging

        /// <summary>
        /// Occurs when the <see cref="UltraExplorerBar.SelectedGroup"/> property is changing.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_SelectedGroupChanging")]
        public event SelectedGroupChangingEventHandler SelectedGroupChanging
        {
            // Filed under EVENT_SELECTEDGROUPCHANGING, kept apart from the ActiveGroupChanging key
            // even though both carry CancelableGroupEventArgs.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_SELECTEDGROUPCHANGING, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_SELECTEDGROUPCHANGING, value);
            }
        }
        #endregion SelectedGroupChanging

        #region SelectedGroupChanged

        /// <summary>
        /// Fires after the SelectedGroup has changed.
        /// </summary>
        [LocalizedDescription("LD_UltraExplorerBar_E_SelectedGroupChanged")]
        public event SelectedGroupChangedEventHandler SelectedGroupChanged
        {
            // Filed under EVENT_SELECTEDGROUPCHANGED, with GroupEventArgs as data.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_SELECTEDGROUPCHANGED, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_SELECTEDGROUPCHANGED, value);
            }
        }

        #endregion SelectedGroupChanged

        #region NavigationPaneCollapsed

        /// <summary>
        /// Occurs after the navigation pane has been collapsed.
        /// </summary>
        /// <seealso cref="NavigationPaneCollapsingEventHandler"/>
        [LocalizedDescription("LD_UltraExplorerBar_E_NavigationPaneCollapsed")]
        public event System.EventHandler NavigationPaneCollapsed
        {
            // The delegate type here is plain System.EventHandler. That matches FireEvent, which
            // passes e to OnNavigationPaneCollapsed without any cast, so any non-null EventArgs
            // can reach these handlers.
            add
            {
                this.EventsOptimized.AddHandler(EVENT_NAVIGATIONPANECOLLAPSED, value);
            }
            remove
            {
                this.EventsOptimized.RemoveHandler(EVENT_NAVIGATIONPANECOLLAPSED, value);
            }
        }
        #endregion //NavigationPaneCollapsed

        #endregion //Events

        #region OnXXX Methods

        #region OnNavigationPaneCollapsing

        /// <summary>
        /// Raises the NavigationPaneCollapsing event.
        /// </summary>
        /// <param name="e">A <see cref="NavigationPaneCollapsingEventArgs"/> that contains the event data.</param>
        protected virtual void OnNavigationPaneCollapsing(NavigationPaneCollapsingEventArgs e)
        {
            // A null argument is rejected before the handler lookup. Because FireEvent converts
            // its data with as, a wrongly typed args object also arrives here as null and throws;
            // for example, a plain EventArgs passed to FireEvent for NavigationPaneCollapsing
            // fails this test.
            if (e == null)
                throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));

            // The delegate is read into a local once, so the null test and the call act on the
            // same instance. A null result is treated as having no subscribers, and nothing is
            // invoked.
            NavigationPaneCollapsingEventHandler eventHandler = (NavigationPaneCollapsingEventHandler)this.EventsOptimized[EVENT_NAVIGATIONPANECOLLAPSING];
            // The control is passed as sender, and every handler gets the same args object.
            // Whatever the handlers set on it is still there for the caller once this returns.
            if (null != eventHandler)
                eventHandler(this, e);
        }
        #endregion //OnNavigationPaneCollapsing

        #region OnNavigationPaneExpanding

        /// <summary>
        /// Raises the NavigationPaneExpanding event.
        /// </summary>
        /// <param name="e">A <see cref="NavigationPaneExpandingEventArgs"/> that contains the event data.</param>
        protected virtual void OnNavigationPaneExpanding(NavigationPaneExpandingEventArgs e)
        {
            // Same guard as the collapsing raiser: a null or mis-typed argument coming through
            // FireEvent's as cast ends in this ArgumentException.
            if (e == null)
                throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));

            // Looked up under EVENT_NAVIGATIONPANEEXPANDING and cast to
            // NavigationPaneExpandingEventHandler. The stored delegate must be of that type, so it
            // has to have been added through an accessor using the matching handler type.
            NavigationPaneExpandingEventHandler eventHandler = (NavigationPaneExpandingEventHandler)this.EventsOptimized[EVENT_NAVIGATIONPANEEXPANDING];
            if (null != eventHandler)
                eventHandler(this, e);
        }
        #endregion //OnNavigationPaneExpanding

        #region OnNavigationPaneFlyoutClosed

        /// <summary>
        /// Raises the NavigationPaneFlyoutClosed event.
        /// </summary>
        /// <param name="e">A <see cref="NavigationPaneFlyoutClosedEventArgs"/> that contains the event data.</param>
        protected virtual void OnNavigationPaneFlyoutClosed(NavigationPaneFlyoutClosedEventArgs e)
        {
            // A null argument throws here. FireEvent's as cast turns any args that are not
            // NavigationPaneFlyoutClosedEventArgs into null, and so into this exception.
            if (e == null)
                throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));

            // The delegate is read once from EVENT_NAVIGATIONPANEFLYOUTCLOSED, and invoked only
            // when non-null.
            NavigationPaneFlyoutClosedEventHandler eventHandler = (NavigationPaneFlyoutClosedEventHandler)this.EventsOptimized[EVENT_NAVIGATIONPANEFLYOUTCLOSED];
            if (null != eventHandler)
                eventHandler(this, e);
        }
        #endregion //OnNavigationPaneFlyoutClosed

        #region OnNavigationPaneFlyoutDisplaying

        /// <summary>
        /// Raises the NavigationPaneFlyoutDisplaying event.
        /// </summary>
        /// <param name="e">A <see cref="NavigationPaneFlyoutDisplayingEventArgs"/> that contains the event data.</param>
        protected virtual void OnNavigationPaneFlyoutDisplaying(NavigationPaneFlyoutDisplayingEventArgs e)
        {
            // Null data is rejected. Because FireEvent casts with as, a wrongly typed args object
            // for NavigationPaneFlyoutDisplaying is rejected here too.
            if (e == null)
                throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));

            // Looked up under EVENT_NAVIGATIONPANEFLYOUTDISPLAYING. The same args object goes to
            // every handler, so the caller can read back any changes after the call.
            NavigationPaneFlyoutDisplayingEventHandler eventHandler = (NavigationPaneFlyoutDisplayingEventHandler)this.EventsOptimized[EVENT_NAVIGATIONPANEFLYOUTDISPLAYING];
            if (null != eventHandler)
                eventHandler(this, e);
        }
        #endregion //OnNavigationPaneFlyoutDisplaying

        #region OnNavigationPaneFlyoutDisplayed

        /// <summary>
        /// Raises the NavigationPaneFlyoutDisplayed event.
        /// </summary>
        /// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
        protected virtual void OnNavigationPaneFlyoutDisplayed(System.EventArgs e)
        {
            // This raiser takes a plain EventArgs, and FireEvent forwards its argument uncast.
            // Only an actual null, not a type mismatch, triggers this throw.
            if (e == null)
                throw new ArgumentException(SR.GetString("LE_V2_Exception_24"));

            // The key EVENT_NAVIGATIONPANEFLYOUTDISPLAYED holds a System.EventHandler, which is
            // read once and invoked only when present.
            System.EventHandler eventHandler = (System.EventHandler)this.EventsOptimized[EVENT_NAVIGATIONPANEFLYOUTDISPLAYED];
            if (null != eventHandler)
                eventHandler(this, e);
        }
        #endregion //OnNavigationPaneFlyoutDisplayed

        #endregion //OnXXX Methods

        #region FireEvent
        /// <summary>
        /// Raises the event named by id with the data e. For example, a call with
        /// ActiveGroupChanging and a CancelableGroupEventArgs reaches OnActiveGroupChanging with
        /// that same object, so whatever handlers set on it can be read back once FireEvent
        /// returns. An id that is not a named member of UltraExplorerBarEventIds, or one
        /// EventManager refuses, returns quietly without touching the in-progress count.
        /// </summary>
        internal void FireEvent(UltraExplorerBarEventIds id, System.EventArgs e)
        {
            // make sure the event exists
            if (!Enum.IsDefined(typeof(UltraExplorerBarEventIds), id))
                return;

            // ignore event if this Notification is disabled
            if (!this.EventManager.CanFireEvent(id))
                return;

            // raise it
            this.EventManager.IncrementInProgress(id);

            // Everything after the increment sits inside the try. A throwing handler, or an On
            // method rejecting null data, still reaches the decrement, and the id does not stay
            // marked in progress.
            try
            {
                // based on which event is being raised call the corresponding method
                switch (id)
                {
                    // Each case converts e with as. A type mismatch yields null rather than an
                    // InvalidCastException, and that null goes on to the On method, whose own
                    // checks decide the outcome.
                    case UltraExplorerBarEventIds.ActiveGroupChanging:
                        this.OnActiveGroupChanging(e as CancelableGroupEventArgs);
                        break;
                    case UltraExplorerBarEventIds.ActiveGroupChanged:
                        this.OnActiveGroupChanged(e as GroupEventArgs);
                        break;
                    case UltraExplorerBarEventIds.ActiveItemChanging:
                        this.OnActiveItemChanging(e as CancelableItemEventArgs);
                        break;
                    case UltraExplorerBarEventIds.ActiveItemChanged:
                        this.OnActiveItemChanged(e as ItemEventArgs);
                        break;
                    // Group and item context menus share this single id and args type.
                    case UltraExplorerBarEventIds.ContextMenuInitializing:
                        this.OnContextMenuInitializing(e as CancelableContextMenuInitializingEventArgs);
                        break;
                    case UltraExplorerBarEventIds.GroupAdding:
                        this.OnGroupAdding(e as CancelableGroupEventArgs);
                        break;
                    case UltraExplorerBarEventIds.GroupAdded:
                        this.OnGroupAdded(e as GroupEventArgs);
                        break;
                    case UltraExplorerBarEventIds.GroupClick:
                        this.OnGroupClick(e as GroupEventArgs);
                        break;
                    case UltraExplorerBarEventIds.GroupCollapsing:
                        this.OnGroupCollapsing(e as CancelableGroupEventArgs);
                        break;
                    case UltraExplorerBarEventIds.GroupCollapsed:
                        this.OnGroupCollapsed(e as GroupEventArgs);
                        break;
                    case UltraExplorerBarEventIds.GroupDragging:
                        this.OnGroupDragging(e as CancelableGroupEventArgs);
                        break;
                    case UltraExplorerBarEventIds.GroupDragOver:
                        this.OnGroupDragOver(e as GroupDragOverEventArgs);
                        break;
                    case UltraExplorerBarEventIds.GroupDropped:
                        this.OnGroupDropped(e as GroupDroppedEventArgs);
                        break;
                    case UltraExplorerBarEventIds.GroupEnteringEditMode:
                        this.OnGroupEnteringEditMode(e as CancelableGroupEventArgs);
                        break;
                    case UltraExplorerBarEventIds.GroupEnteredEditMode:
                        this.OnGroupEnteredEditMode(e as GroupEventArgs);
                        break;
                    // Exiting edit mode uses its own args type, so the ordinary
                    // CancelableGroupEventArgs used for entering would become null here.
                    case UltraExplorerBarEventIds.GroupExitingEditMode:
                        this.OnGroupExitingEditMode(e as CancelableGroupExitingEditModeEventArgs);
                        break;
                    case UltraExplorerBarEventIds.GroupExitedEditMode:
                        this.OnGroupExitedEditMode(e as GroupEventArgs);
                        break;
                    case UltraExplorerBarEventIds.GroupExpanding:
                        this.OnGroupExpanding(e as CancelableGroupEventArgs);
                        break;
                    case UltraExplorerBarEventIds.GroupExpanded:
                        this.OnGroupExpanded(e as GroupEventArgs);
                        break;
                    case UltraExplorerBarEventIds.GroupRemoving:
                        this.OnGroupRemoving(e as CancelableGroupEventArgs);
                        break;
                    case UltraExplorerBarEventIds.GroupRemoved:
                        this.OnGroupRemoved(e as GroupEventArgs);
                        break;
                    case UltraExplorerBarEventIds.ItemAdding:
                        this.OnItemAdding(e as CancelableItemEventArgs);
                        break;
                    case UltraExplorerBarEventIds.ItemAdded:
                        this.OnItemAdded(e as ItemEventArgs);
                        break;
                    case UltraExplorerBarEventIds.ItemCheckStateChanging:
                        this.OnItemCheckStateChanging(e as CancelableItemEventArgs);
                        break;
                    case UltraExplorerBarEventIds.ItemCheckStateChanged:
                        this.OnItemCheckStateChanged(e as ItemEventArgs);
                        break;
                    case UltraExplorerBarEventIds.ItemClick:
                        this.OnItemClick(e as ItemEventArgs);
                        break;
                    case UltraExplorerBarEventIds.ItemDoubleClick:
                        this.OnItemDoubleClick(e as ItemEventArgs);
                        break;
                    case UltraExplorerBarEventIds.ItemDragging:
                        this.OnItemDragging(e as CancelableItemEventArgs);
                        break;
                    case UltraExplorerBarEventIds.ItemDragOver:
                        this.OnItemDragOver(e as ItemDragOverEventArgs);
                        break;
                    case UltraExplorerBarEventIds.ItemDropped:
                        this.OnItemDropped(e as ItemDroppedEventArgs);
                        break;
                    case UltraExplorerBarEventIds.ItemEnteringEditMode:
                        this.OnItemEnteringEditMode(e as CancelableItemEventArgs);
                        break;
                    case UltraExplorerBarEventIds.ItemEnteredEditMode:
                        this.OnItemEnteredEditMode(e as ItemEventArgs);
                        break;
                    // Same pattern on the item side: only CancelableItemExitingEditModeEventArgs
                    // survives this cast.
                    case UltraExplorerBarEventIds.ItemExitingEditMode:
                        this.OnItemExitingEditMode(e as CancelableItemExitingEditModeEventArgs);
                        break;
                    case UltraExplorerBarEventIds.ItemExitedEditMode:
                        this.OnItemExitedEditMode(e as ItemEventArgs);
                        break;
                    case UltraExplorerBarEventIds.ItemRemoving:
                        this.OnItemRemoving(e as CancelableItemEventArgs);
                        break;
                    case UltraExplorerBarEventIds.ItemRemoved:
                        this.OnItemRemoved(e as ItemEventArgs);
                        break;
                    case UltraExplorerBarEventIds.NavigationContextMenuInitializing:
                        this.OnNavigationContextMenuInitializing(e as CancelableNavigationContextMenuInitializingEventArgs);
                        break;
                    case UltraExplorerBarEventIds.NavigationOptionsDialogDisplaying:
                        this.OnNavigationOptionsDialogDisplaying(e as CancelableNavigationOptionsDialogDisplayingEventArgs);
                        break;
                    case UltraExplorerBarEventIds.OpenInNewWindow:
                        this.OnOpenInNewWindow(e as OpenInNewWindowEventArgs);
                        break;
                    case UltraExplorerBarEventIds.SelectedGroupChanging:
                        this.OnSelectedGroupChanging(e as CancelableGroupEventArgs);
                        break;
                    case UltraExplorerBarEventIds.SelectedGroupChanged:
                        this.OnSelectedGroupChanged(e as GroupEventArgs);
                        break;
                    // OnNavigationPaneCollapsing, shown above, throws if this cast produced null.
                    // A mis-typed argument therefore raises an exception out of FireEvent, after
                    // the finally has lowered the count.
                    case UltraExplorerBarEventIds.NavigationPaneCollapsing:
                        this.OnNavigationPaneCollapsing(e as NavigationPaneCollapsingEventArgs);
                        break;
                    case UltraExplorerBarEventIds.NavigationPaneExpanding:
                        this.OnNavigationPaneExpanding(e as NavigationPaneExpandingEventArgs);
                        break;
                    // Passed through uncast, matching the plain System.EventHandler signature of
                    // the NavigationPaneCollapsed event.
                    case UltraExplorerBarEventIds.NavigationPaneCollapsed:
                        this.OnNavigationPaneCollapsed(e);
                        break;
                    // Also forwarded without a cast, so any EventArgs instance is accepted for
                    // NavigationPaneExpanded.
                    case UltraExplorerBarEventIds.NavigationPaneExpanded:
                        this.OnNavigationPaneExpanded(e);
                        break;
                    case UltraExplorerBarEventIds.NavigationPaneFlyoutDisplaying:
                        this.OnNavigationPaneFlyoutDisplaying(e as NavigationPaneFlyoutDisplayingEventArgs);
                        break;
                    // OnNavigationPaneFlyoutDisplayed takes System.EventArgs, so e goes through
                    // unchanged, and only a null e makes it throw.
                    case UltraExplorerBarEventIds.NavigationPaneFlyoutDisplayed:
                        this.OnNavigationPaneFlyoutDisplayed(e);
                        break;
                    // Cast to NavigationPaneFlyoutClosedEventArgs. A mismatch reaches
                    // OnNavigationPaneFlyoutClosed as null and throws there.
                    case UltraExplorerBarEventIds.NavigationPaneFlyoutClosed:
                        this.OnNavigationPaneFlyoutClosed(e as NavigationPaneFlyoutClosedEventArgs);
                        break;
                    // Any defined id without a case above lands here. Nothing is raised, though
                    // the in-progress count is still raised and lowered around the switch.
                    default:
                        break;
                }
            }
            finally
            {
                // Runs on every path after the increment, keeping increments and decrements paired
                // per id. The two early returns above come before the increment and so need no
                // matching decrement.
                this.EventManager.DecrementInProgress(id);
            }
        }
        #endregion FireEvent
    }
}
