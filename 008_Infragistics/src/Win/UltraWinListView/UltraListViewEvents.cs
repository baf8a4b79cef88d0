#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using System.Drawing;

#endregion // Using directives

namespace Infragistics.Win.UltraWinListView
{
    #region UltraListViewEventManager Class

	/// <summary>
	/// Manages events for the UltraListView.
	/// </summary>
	public class UltraListViewEventManager : EventManagerBase 
	{
		#region Private Constants

		// If you add or remove an event, make sure that you make the
		// corresponding changes to BeforeEvents and AfterEvents.
		//
		private static int[] beforeEvents = null;
		/// <summary>
		/// Both arrays are built on first access and shared by all instances, because they are
		/// static.
		/// </summary>
		private static int[] afterEvents = null;
		/// <summary>
		/// Each key is a unique object instance used only for reference identity.
		/// </summary>
		internal static readonly object EVENT_MOUSEENTERELEMENT = new Object( );
		internal static readonly object EVENT_MOUSELEAVEELEMENT = new Object( );
		internal static readonly object EVENT_ITEMACTIVATED = new Object( );
		internal static readonly object EVENT_ITEMACTIVATING = new Object( );
		internal static readonly object EVENT_ITEMSELECTIONCHANGING = new Object( );
		internal static readonly object EVENT_ITEMSELECTIONCHANGED = new Object( );
		internal static readonly object EVENT_ITEMCHECKSTATECHANGING = new Object( );
		internal static readonly object EVENT_ITEMCHECKSTATECHANGED = new Object( );
		internal static readonly object EVENT_ITEMDOUBLECLICK = new Object( );
		internal static readonly object EVENT_ITEMENTERINGEDITMODE = new Object( );
		internal static readonly object EVENT_ITEMENTEREDEDITMODE = new Object( );
		internal static readonly object EVENT_ITEMEXITINGEDITMODE = new Object( );
		internal static readonly object EVENT_ITEMEXITEDEDITMODE = new Object( );
		internal static readonly object EVENT_TOOLTIPDISPLAYING = new Object( );
		internal static readonly object EVENT_VIEWCHANGED = new Object( );
		internal static readonly object EVENT_COLUMNMOVING = new Object( );
		internal static readonly object EVENT_COLUMNMOVED = new Object( );
		internal static readonly object EVENT_COLUMNRESIZING = new Object( );
		internal static readonly object EVENT_COLUMNRESIZED = new Object( );
		internal static readonly object EVENT_EDITERROR = new Object( );
		internal static readonly object EVENT_COLUMNSORTING = new Object( );
		internal static readonly object EVENT_COLUMNSORTED = new Object( );

		#endregion // Private Constants

		#region Private Members

		private UltraListView	listView = null;

		#endregion // Private Members

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public UltraListViewEventManager( UltraListView listView )
			: base( 31 )
		{
			this.listView = listView;
		}

		#endregion // Constructors

		#region Control

		internal UltraListView Control
		{
			get
			{ 
				return this.listView;
			}
		}

		#endregion // Control

		#region BeforeEvents

		/// <summary>
		/// Returns an array of event ids that correspond to the BeforeXXX events. 
		/// </summary>
		public int[] BeforeEvents
		{
			get 
			{
				if ( null == beforeEvents )
				{
					// EventGroups.BeforeEvents enables or disables exactly these ids; an event
					// left out of this list is not affected by group toggling.
					beforeEvents = new int[]{
												(int)UltraListViewEventIds.ItemActivating,
												(int)UltraListViewEventIds.ItemSelectionChanging,
												(int)UltraListViewEventIds.ItemCheckStateChanging,
												(int)UltraListViewEventIds.ItemDoubleClick,
												(int)UltraListViewEventIds.ItemEnteringEditMode,
												(int)UltraListViewEventIds.ItemExitingEditMode,
												(int)UltraListViewEventIds.ColumnMoving,
												(int)UltraListViewEventIds.ColumnResizing,
												(int)UltraListViewEventIds.ColumnSorting
											  };
				}
				
				return beforeEvents; 
			}
		}

		#endregion // BeforeEvents

		#region AfterEvents

		/// <summary>
		/// Returns an array of event ids that correspond to the AfterXXX events. 
		/// </summary>
		public int[] AfterEvents
		{
			get 
			{
				if ( null == afterEvents )
				{
					// EventGroups.AfterEvents works on exactly these ids. EditError and ViewChanged
					// appear in neither list, so only AllEvents or a per-id
					// call controls them.
					afterEvents = new int[]{
											   (int)UltraListViewEventIds.ItemActivated,
											   (int)UltraListViewEventIds.ItemSelectionChanged,
											   (int)UltraListViewEventIds.ItemCheckStateChanged,
											   (int)UltraListViewEventIds.ToolTipDisplaying,
											   (int)UltraListViewEventIds.ItemEnteredEditMode,
											   (int)UltraListViewEventIds.ItemExitedEditMode,
											   (int)UltraListViewEventIds.ColumnMoved,
											   (int)UltraListViewEventIds.ColumnResized,
											   (int)UltraListViewEventIds.ColumnSorted,
										   };
				}

				return afterEvents; 
			}
		}

		#endregion // AfterEvents

		#region InProgress

		/// <summary>
		/// Returns whether the specified event is in progress.
		/// </summary>
		/// <param name="eventId">The event Id.</param>
		/// <returns>Returns whether the specified event is in progress.</returns>
		public bool InProgress( UltraListViewEventIds eventId )
		{
			return (base.InProgress((int)eventId));
		}

		#endregion // InProgress

		#region IsEnabled

		/// <summary>
		/// Returns whether the specifed event is enabled.
		/// </summary>
		/// <param name="eventId">The event Id.</param>
		/// <returns>Returns whether the specifed event is enabled.</returns>
		public bool IsEnabled( UltraListViewEventIds eventId )
		{
			return (base.IsEnabled((int)eventId));
		}

		#endregion // IsEnabled

		#region Enable

		/// <summary>
		/// Enables the specified event.
		/// </summary>
		/// <param name="eventId">The event Id.</param>
		public void Enable( UltraListViewEventIds eventId )
		{
			base.SetEnabled( (int)eventId, true );
		}

		#endregion // Enable

		#region Disable

		/// <summary>
		/// Disables the specified event.
		/// </summary>
		/// <param name="eventId">The event Id.</param>
		public void Disable( UltraListViewEventIds eventId )
		{
			base.SetEnabled( (int)eventId, false );
		}

		#endregion // Disable

		#region IsEnabled ( EventGroups )

		/// <summary>
		/// Returns whether the specified group of events are enabled or not.
		/// </summary>
		/// <param name="eventGroup">The event group; can be a combination of
		/// multiple event groups.</param>
		/// <returns>Returns whether the specified group of events are enabled or not.</returns>
		public bool IsEnabled( EventGroups eventGroup )
		{
			// The switch matches exact values only, so a combined flag value returns false here
			// and is ignored by Enable and Disable.
			switch ( eventGroup )
			{
				case EventGroups.AllEvents:
					return base.AllEventsEnabled;
				case EventGroups.BeforeEvents:
					return base.IsEnabled( this.BeforeEvents );
				case EventGroups.AfterEvents:
					return base.IsEnabled( this.AfterEvents );
				default:
					return false;
			}
		}

		#endregion // IsEnabled ( EventGroups )

		#region Enable ( EventGroups )

		/// <summary>
		/// Enables the specified group(s) of events.
		/// </summary>
		/// <param name="eventGroup">The event group; can be a combination of
		/// multiple event groups.</param>
		public void Enable( EventGroups eventGroup )
		{
			switch ( eventGroup )
			{
				case EventGroups.AllEvents:
					base.AllEventsEnabled = true;
					break;
				case EventGroups.BeforeEvents:
					base.SetEnabled( this.BeforeEvents, true );
					break;
				case EventGroups.AfterEvents:
					base.SetEnabled( this.AfterEvents, true );
					break;
			}
		}

		#endregion // Enable ( EventGroups )

		#region Disable ( EventGroups )

		/// <summary>
		/// Disables the specified group(s) of events.
		/// </summary>
		/// <param name="eventGroup">The event group; can be a combination of
		/// multiple event groups.</param>
		public void Disable( EventGroups eventGroup )
		{
			switch ( eventGroup )
			{
				case EventGroups.AllEvents:
					base.AllEventsEnabled = false;
					break;
				case EventGroups.BeforeEvents:
					base.SetEnabled( this.BeforeEvents, false );
					break;
				case EventGroups.AfterEvents:
					base.SetEnabled( this.AfterEvents, false );
					break;
			}
		}

		#endregion // Disable ( EventGroups )

		#region IncrementInProgress

		internal void IncrementInProgress( UltraListViewEventIds eventId )
		{
			base.IncrementInProgress( (int)eventId );
		}

		#endregion // IncrementInProgress

		#region DecrementInProgress

		internal void DecrementInProgress( UltraListViewEventIds eventId )
		{
			base.DecrementInProgress( (int)eventId );
		}

		#endregion // DecrementInProgress

		#region CanFireEvent

		internal bool CanFireEvent( UltraListViewEventIds eventId )
		{
			// No events are raised while the control is disposing or after it has been disposed.
			if ( this.listView.IsDisposingOrDisposed )
				return false;

			return this.IsEnabled( eventId );
		}

		#endregion // CanFireEvent

		#region FireEvent

		internal void FireEvent( UltraListViewEventIds id, EventArgs e )
		{
			if ( !this.CanFireEvent( id ) )
				return;

			// An id outside the enum is dropped silently instead of reaching the switch.
			if ( !Enum.IsDefined( typeof( UltraListViewEventIds ), id ) )
				return;
			
			// The in-progress count is raised around the handler so InProgress reports true while
			// it runs. The finally block lowers it again even if a handler throws.
			IncrementInProgress( id );
			
			try
			{
				switch ( id )
				{						
					case UltraListViewEventIds.ItemActivating:
						// Each cast assumes the caller passed the args type that matches the id; a
						// mismatch throws InvalidCastException.
						listView.OnItemActivating( (ItemActivatingEventArgs)e );
						break;
					case UltraListViewEventIds.ItemActivated:
						listView.OnItemActivated( (ItemActivatedEventArgs)e );
						break;
					case UltraListViewEventIds.ItemCheckStateChanging:
						listView.OnItemCheckStateChanging( (ItemCheckStateChangingEventArgs)e );
						break;
					case UltraListViewEventIds.ItemCheckStateChanged:
						listView.OnItemCheckStateChanged( (ItemCheckStateChangedEventArgs)e );
						break;
					case UltraListViewEventIds.ItemDoubleClick:
						listView.OnItemDoubleClick( (ItemDoubleClickEventArgs)e );
						break;
					case UltraListViewEventIds.ItemEnteringEditMode:
						listView.OnItemEnteringEditMode( (ItemEnteringEditModeEventArgs)e );
						break;
					case UltraListViewEventIds.ItemEnteredEditMode:
						listView.OnItemEnteredEditMode( (ItemEnteredEditModeEventArgs)e );
						break;
					case UltraListViewEventIds.ItemExitingEditMode:
						listView.OnItemExitingEditMode( (ItemExitingEditModeEventArgs)e );
						break;
					case UltraListViewEventIds.ItemExitedEditMode:
						listView.OnItemExitedEditMode( (ItemExitedEditModeEventArgs)e );
						break;
					case UltraListViewEventIds.ItemSelectionChanging:
						listView.OnItemSelectionChanging( (ItemSelectionChangingEventArgs)e );
						break;
					case UltraListViewEventIds.ItemSelectionChanged:
						listView.OnItemSelectionChanged( (ItemSelectionChangedEventArgs)e );
						break;
					case UltraListViewEventIds.ToolTipDisplaying:
						listView.OnToolTipDisplaying( (ToolTipDisplayingEventArgs)e );
						break;
					case UltraListViewEventIds.ViewChanged:
						listView.OnViewChanged( (EventArgs)e );
						break;	
					case UltraListViewEventIds.ColumnMoving:
						listView.OnColumnMoving( (ColumnMovingEventArgs)e );
						break;
					case UltraListViewEventIds.ColumnMoved:
						listView.OnColumnMoved( (ColumnMovedEventArgs)e );
						break;
					case UltraListViewEventIds.ColumnResizing:
						listView.OnColumnResizing( (ColumnResizingEventArgs)e );
						break;
					case UltraListViewEventIds.ColumnResized:
						listView.OnColumnResized( (ColumnResizedEventArgs)e );
						break;
					case UltraListViewEventIds.EditError:
						listView.OnEditError( (EditErrorEventArgs)e );
						break;
					case UltraListViewEventIds.ColumnSorting:
						listView.OnColumnSorting( (ColumnSortingEventArgs)e );
						break;
					case UltraListViewEventIds.ColumnSorted:
						listView.OnColumnSorted( (ColumnSortedEventArgs)e );
						break;
				}
			}
			finally
			{
				DecrementInProgress( id );
			}
		}

		#endregion // FireEvent
	}

	#endregion // UltraListViewEventManager Class

	#region ItemEventArgs Class

	/// <summary>
	/// Event arguments for item events. Base clase for ItemEventArgs based event args classes.
	/// </summary>
	public abstract class ItemEventArgs : EventArgs 
	{
		/// <summary>
		/// Item may be null; the constructor does not check it.
		/// </summary>
		private UltraListViewItem item;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="item">Item that is the source of the event..</param>
		public ItemEventArgs( UltraListViewItem item )
		{
			this.item = item;
		}

		/// <summary>
		/// Item that is the source of the event.
		/// </summary>
		public UltraListViewItem Item
		{
			get
			{
				return this.item;
			}
		}
	}

	#endregion // ItemEventArgs Class

	#region CancelableItemEventArgs Class

	/// <summary>
	/// Event arguments for before item events.
	/// </summary>
	public abstract class CancelableItemEventArgs : CancelEventArgs 
	{
		private UltraListViewItem item;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="item">Item that is the source of the event.</param>
		public CancelableItemEventArgs( UltraListViewItem item )
		{
			this.item = item;
		}

		/// <summary>
		/// Item that is the source of the event.
		/// </summary>
		public UltraListViewItem Item
		{
			get
			{
				return this.item;
			}
		}
	}

	#endregion // CancelableItemEventArgs Class

	#region ItemActivatingEventArgs Class

	/// <summary>
	/// Event arguments for ItemActivating event.
	/// </summary>
	public class ItemActivatingEventArgs : CancelableItemEventArgs 
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="item">Item that is the source of the event.</param>
		public ItemActivatingEventArgs( UltraListViewItem item ) : base( item )
		{
		}
	}

	#endregion // ItemActivatingEventArgs Class

	#region ItemActivatedEventArgs Class

	/// <summary>
	/// Event arguments for ItemActivated event.
	/// </summary>
	public class ItemActivatedEventArgs : ItemEventArgs 
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="item">Item that is the source of the event.</param>
		public ItemActivatedEventArgs( UltraListViewItem item ) : base( item )
		{
		}
	}

	#endregion // ItemActivatedEventArgs Class

	#region ItemCheckStateChangingEventArgs Class

	/// <summary>
	/// Event arguments for ItemCheckStateChanging event.
	/// </summary>
	public class ItemCheckStateChangingEventArgs : CancelableItemEventArgs 
	{
		private CheckState newValue;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="item">Item that is the source of the event.</param>
		/// <param name="newValue">New check state.</param>
		public ItemCheckStateChangingEventArgs( UltraListViewItem item, CheckState newValue ) : base( item )
		{
			this.newValue = newValue;
		}

		/// <summary>
		/// New check state value that item's check state would be changed to if the event is not canceled.
		/// </summary>
		public CheckState NewValue
		{
			get
			{
				return this.newValue;
			}
			set
			{
				this.newValue = value;
			}
		}
	}

	#endregion // ItemCheckStateChangingEventArgs Class

	#region ItemCheckStateChangedEventArgs Class

	/// <summary>
	/// Event arguments for ItemCheckStateChanged event.
	/// </summary>
	public class ItemCheckStateChangedEventArgs : ItemEventArgs 
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="item">Item that is the source of the event.</param>
		public ItemCheckStateChangedEventArgs( UltraListViewItem item ) : base( item )
		{
		}
	}

	#endregion // ItemCheckStateChangedEventArgs Class

	#region ItemSelectionChangedEventArgs Class

	/// <summary>
	/// Event arguments for ItemSelectionChanged event.
	/// </summary>
	public class ItemSelectionChangedEventArgs : EventArgs 
	{
		private UltraListView listView;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="listView">The UltraListView that is the source of the event..</param>
		public ItemSelectionChangedEventArgs( UltraListView listView )
		{
			if ( null == listView )
				throw new ArgumentNullException( "listView" );

			this.listView = listView;
		}

		/// <summary>
		/// List of selected items.
		/// </summary>
		public UltraListViewSelectedItemsCollection SelectedItems
		{
			get
			{
				return this.listView.SelectedItems;
			}
		}
	}

	#endregion // ItemSelectionChangedEventArgs Class

	#region ItemSelectionChangingEventArgs Class

	/// <summary>
	/// Event arguments for ItemSelectionChanging event.
	/// </summary>
	public class ItemSelectionChangingEventArgs : CancelEventArgs 
	{
		private UltraListViewSelectedItemsCollection selectedItems;

		/// <summary>
		/// The internal constructor rejects null.
		/// </summary>
		internal ItemSelectionChangingEventArgs( UltraListViewSelectedItemsCollection selectedItems )
		{
			if ( null == selectedItems )
				throw new ArgumentNullException( "selectedItems" );

			// When given the control's live selection, a separate copy is made so that handlers
			// can change the proposed selection without touching the real one.
			if ( selectedItems.IsMainControlInstance )
			{
				this.selectedItems = new UltraListViewSelectedItemsCollection( selectedItems.ListView, false );
				this.selectedItems.InitializeFrom( selectedItems );
			}
			else
			{
				this.selectedItems = selectedItems;
			}
		}

		/// <summary>
		/// List of selected items to be selected.
		/// </summary>
		public UltraListViewSelectedItemsCollection SelectedItems
		{
			get
			{
				return this.selectedItems;
			}
		}
	}

	#endregion // ItemSelectionChangingEventArgs Class

	#region ItemDoubleClickEventArgs Class

	/// <summary>
	/// Event arguments for ItemDoubleClick event.
	/// </summary>
	public class ItemDoubleClickEventArgs : ItemEventArgs 
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="item">Item that is the source of the event.</param>
		public ItemDoubleClickEventArgs( UltraListViewItem item ) : base( item )
		{
		}
	}

	#endregion // ItemDoubleClickEventArgs Class

	#region ItemEnteringEditModeEventArgs Class

	/// <summary>
	/// Event arguments for ItemEnteringEditMode event.
	/// </summary>
	public class ItemEnteringEditModeEventArgs : CancelableItemEventArgs 
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="item">Item that is the source of the event.</param>
		public ItemEnteringEditModeEventArgs( UltraListViewItem item ) : base( item )
		{
		}
	}

	#endregion // ItemEnteringEditModeEventArgs Class

	#region ItemEnteredEditModeEventArgs Class

	/// <summary>
	/// Event arguments for ItemEnteredEditMode event.
	/// </summary>
	public class ItemEnteredEditModeEventArgs : ItemEventArgs 
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="item">Item that is the source of the event.</param>
		public ItemEnteredEditModeEventArgs( UltraListViewItem item ) : base( item )
		{
		}
	}

	#endregion // ItemEnteredEditModeEventArgs Class

	#region ItemExitingEditModeEventArgs Class

	/// <summary>
	/// Event arguments for ItemExitingEditMode event.
	/// </summary>
	public class ItemExitingEditModeEventArgs : CancelableItemEventArgs 
	{
		/// <summary>
		/// Defaults to true, so changes are applied unless a handler or the editor says otherwise.
		/// </summary>
		private bool applyChanges = true;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="item">Item that is the source of the event.</param>
		public ItemExitingEditModeEventArgs( UltraListViewItem item ) : base( item )
		{
		}

		/// <summary>
		/// Specifies whether the editor's value should be applied to the item's value.
		/// </summary>
		public bool ApplyChanges
		{
			get
			{
				return this.applyChanges;
			}
			set
			{
				this.applyChanges = value;
			}
		}

		/// <summary>
		/// The editor being exited.
		/// </summary>
		public EmbeddableEditorBase Editor
		{
			get
			{
				UltraListView listControl = this.Item.Control;
				// Returns null when the item has no owning control. A null Item throws
				// NullReferenceException.
				return null != listControl ? this.Item.Control.ItemSettingsResolved.Editor : null;
			}
		}
	}

	#endregion // ItemExitingEditModeEventArgs Class

	#region ItemExitedEditModeEventArgs Class

	/// <summary>
	/// Event arguments for ItemExitedEditMode event.
	/// </summary>
	public class ItemExitedEditModeEventArgs : ItemEventArgs 
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="item">Item that is the source of the event.</param>
		public ItemExitedEditModeEventArgs( UltraListViewItem item ) : base( item )
		{
		}
	}

	#endregion // ItemExitedEditModeEventArgs Class

	#region ToolTipDisplayingEventArgs Class

	/// <summary>
	/// Event arguments for ToolTipDisplaying event.
	/// </summary>
	public class ToolTipDisplayingEventArgs : CancelableItemEventArgs 
	{
		private string toolTipText = string.Empty;
		private UltraListViewSubItemColumn subItemColumn = null;
		private Point location = Point.Empty;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="item">Item that is the source of the event.</param>
		public ToolTipDisplayingEventArgs( UltraListViewItem item, string toolTipText, UltraListViewSubItemColumn subItemColumn, Point location ) : base( item )
		{
			this.toolTipText = toolTipText;
			this.subItemColumn = subItemColumn;
			this.location = location;
		}

		/// <summary>
		/// The tool tip text.
		/// </summary>
		public string ToolTipText
		{
			get
			{
				// A null text set by a handler reads back as an empty string.
				if ( null == this.toolTipText )
					return string.Empty;

				return this.toolTipText;
			}
			set
			{
				this.toolTipText = value;
			}
		}

		/// <summary>
		/// If the tool tip belongs to a sub item then this property will return that instance of sub item. Null if the tool tip is for an item and not for a sub item.
		/// </summary>
		public UltraListViewSubItem SubItem
		{
			get
			{
				if ( null != this.subItemColumn )
					return this.Item.SubItems[this.subItemColumn];

				return null;
			}
		}

		/// <summary>
		/// Specifies whether a tool tip is being shown for a sub item or not.
		/// </summary>
		public bool IsToolTipForSubItem
		{
			get
			{
				return null != this.subItemColumn;
			}
		}

		/// <summary>
		/// The tool tip's position on the screen.
		/// </summary>
		public Point Location
		{
			get
			{
				return this.location;
			}
			set
			{
				this.location = value;
			}
		}
	}

	#endregion // ToolTipDisplayingEventArgs Class

	#region ColumnEventArgs Class

	/// <summary>
	/// Event arguments for column events. Base clase for ColumnEventArgs based event args classes.
	/// </summary>
	public abstract class ColumnEventArgs : EventArgs 
	{
		private UltraListViewColumnBase column;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="column">Column that is the source of the event.</param>
		public ColumnEventArgs( UltraListViewColumnBase column )
		{
			this.column = column;
		}

		/// <summary>
		/// Column that is the source of the event.
		/// </summary>
		public UltraListViewColumnBase Column
		{
			get
			{
				return this.column;
			}
		}
	}

	#endregion // ColumnEventArgs Class

	#region CancelableColumnEventArgs Class

	/// <summary>
	/// Event arguments for before column events.
	/// </summary>
	public abstract class CancelableColumnEventArgs : CancelEventArgs 
	{
		private UltraListViewColumnBase column;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="column">Column that is the source of the event.</param>
		public CancelableColumnEventArgs( UltraListViewColumnBase column )
		{
			this.column = column;
		}

		/// <summary>
		/// Column that is the source of the event.
		/// </summary>
		public UltraListViewColumnBase Column
		{
			get
			{
				return this.column;
			}
		}
	}

	#endregion // CancelableColumnEventArgs Class

	#region ColumnMovingEventArgs Class

	/// <summary>
	/// Event arguments for ColumnMoving event.
	/// </summary>
	public class ColumnMovingEventArgs : CancelableColumnEventArgs 
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="column">Column that is the source of the event.</param>
		public ColumnMovingEventArgs( UltraListViewColumnBase column ) : base( column )
		{
		}
	}

	#endregion // ColumnMovingEventArgs Class

	#region ColumnMovedEventArgs Class

	/// <summary>
	/// Event arguments for ColumnMoved event.
	/// </summary>
	public class ColumnMovedEventArgs : CancelableColumnEventArgs 
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="column">Column that is the source of the event.</param>
		public ColumnMovedEventArgs( UltraListViewColumnBase column ) : base( column )
		{
		}
	}

	#endregion // ColumnMovedEventArgs Class

	#region ColumnResizingEventArgs Class

	/// <summary>
	/// Event arguments for ColumnResizing event.
	/// </summary>
	public class ColumnResizingEventArgs : CancelableColumnEventArgs 
	{
		/// <summary>
		/// Defaults to ColumnResizingUIAction.None when the one-argument constructor is used.
		/// </summary>
		private ColumnResizingUIAction uiAction;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="column">Column that is the source of the event.</param>
		public ColumnResizingEventArgs( UltraListViewColumnBase column ) : this( column, ColumnResizingUIAction.None ) 
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="column">Column that is the source of the event.</param>
		/// <param name="uiAction">The type of user interface actions that caused the event to fire.</param>
		public ColumnResizingEventArgs( UltraListViewColumnBase column, ColumnResizingUIAction uiAction ) : base( column )
		{
			this.uiAction = uiAction;
		}

		/// <summary>
		/// The type of user interface actions that caused the event to fire.
		/// </summary>
		public ColumnResizingUIAction UIAction
		{
			get
			{
				return this.uiAction;
			}
		}
	}

	#endregion // ColumnResizingEventArgs Class

	#region ColumnResizedEventArgs Class

	/// <summary>
	/// Event arguments for ColumnResized event.
	/// </summary>
	public class ColumnResizedEventArgs : CancelableColumnEventArgs 
	{
		/// <summary>
		/// Left at the enum's default value when the one-argument constructor is used.
		/// </summary>
		private ColumnResizingUIAction uiAction;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="column">Column that is the source of the event.</param>
		public ColumnResizedEventArgs( UltraListViewColumnBase column ) : base( column ) 
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="column">Column that is the source of the event.</param>
		/// <param name="uiAction">The type of user interface actions that caused the event to fire.</param>
		public ColumnResizedEventArgs( UltraListViewColumnBase column, ColumnResizingUIAction uiAction ) : base( column )
		{
			this.uiAction = uiAction;
		}

		/// <summary>
		/// The type of user interface actions that caused the event to fire.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public ColumnResizingUIAction UIAction
		{
			get
			{
				return this.uiAction;
			}
		}

	}

	#endregion // ColumnResizedEventArgs Class

	#region EditErrorEventArgs Class

	/// <summary>
	/// Event arguments for EditError event.
	/// </summary>
	public class EditErrorEventArgs : CancelableItemEventArgs
	{
		string errorText;
		EmbeddableEditorBase editor;
		/// <summary>
		/// Defaults to false, so the editor keeps the rejected text unless a handler asks for the
		/// original value.
		/// </summary>
		bool restoreOriginalValue;
		bool stayInEditMode = true;
		bool displayMessageBox = true;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="item">Item that is the source of the event.</param>
		/// <param name="errorText">Error text that will be displayed in the default message box.</param>
		/// <param name="editor">The editor where the value is currently typed in in edit mode.</param>
		public EditErrorEventArgs( UltraListViewItem item, string errorText, EmbeddableEditorBase editor ) : base( item )
		{
			this.errorText = errorText;
			this.editor = editor;
		}

		/// <summary>
		/// Specifies whether the editor's original value should be restored or not. Default is false.
		/// </summary>
		public bool RestoreOriginalValue
		{
			get
			{
				return this.restoreOriginalValue;
			}
			set
			{
				this.restoreOriginalValue = value;
			}
		}

		/// <summary>
		/// Specifies whether the list control will stay into edit mode when the user has pressed the 'OK' button on the error message box. Default is true.
		/// </summary>
		public bool StayInEditMode
		{
			get
			{
				return this.stayInEditMode;
			}
			set
			{
				this.stayInEditMode = value;
			}
		}

		/// <summary>
		/// The error text to pop up in the message box in case DisplayMessageBox is true.
		/// </summary>
		public string ErrorText
		{
			get
			{
				if ( null == this.errorText )
					return string.Empty;

				return this.errorText;
			}
			set
			{
				this.errorText = value;
			}
		}

		/// <summary>
		/// Specifies whether the list control should display a message box with the specified error text on 'EditErrorEventArgs.ErrorText' property. default is true.
		/// </summary>
		public bool DisplayMessageBox
		{
			get
			{
				return this.displayMessageBox;
			}
			set
			{
				this.displayMessageBox = value;
			}
		}

		internal bool DisplayMessageBoxResolved
		{
			get
			{
				// Setting the text to null or empty also suppresses the message box, even when
				// DisplayMessageBox is true.
				return this.displayMessageBox && this.ErrorText.Length > 0;
			}
		}

		/// <summary>
		/// The editor where the value is currently typed in in edit mode.
		/// </summary>
		public EmbeddableEditorBase Editor 
		{
			get
			{
				return this.editor;	
			}
		}
	}

	#endregion // EditErrorEventArgs Class

	#region ColumnSortingEventArgs Class

	/// <summary>
	/// EventArgs for the ColumnSorting event.
	/// </summary>
	public class ColumnSortingEventArgs : CancelableColumnEventArgs 
	{
		private Sorting newValue;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="column">Column that is the source of the event.</param>
		/// <param name="newValue">The new sorting value.</param>
		public ColumnSortingEventArgs( UltraListViewColumnBase column, Sorting newValue  ) 
			: base( column )
		{
			this.newValue = newValue;
		}

		/// <summary>
		/// The new value.
		/// </summary>
		public Sorting NewValue
		{
			get { return this.newValue; }
			set { this.newValue = value; }
		}
	}

	#endregion // ColumnSortingEventArgs Class

	#region ColumnSortedEventArgs Class

	/// <summary>
	/// EventArgs for the ColumnSorted event.
	/// </summary>
	public class ColumnSortedEventArgs : ColumnEventArgs 
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="column">Column that is the source of the event.</param>
		public ColumnSortedEventArgs( UltraListViewColumnBase column  ) 
			: base( column )
		{
		}
	}

	#endregion // ColumnSortedEventArgs Class
}
