namespace Infragistics.Win.UltraWinExplorerBar
{
    #region UltraExplorerBarEventManager
    /// <summary>
    /// Class which is used to control the raising of events.
    /// </summary>
    public class UltraExplorerBarEventManager : Infragistics.Shared.EventManagerBase
    {
        #region Private Variables

        private UltraExplorerBar explorerBar;

        /// <summary>
        /// These static arrays are shared by all managers and built lazily on first use.
        /// </summary>
        private static int[] beforeEventIndexes;
        private static int[] afterEventIndexes;

        #endregion // Private Variables

        /// <summary>
        /// Initializes a new <see cref="UltraExplorerBarEventManager"/> instance.
        /// </summary>
        /// <param name="explorerBar">ExplorerBar instance that this event manager manages events for.</param>
        public UltraExplorerBarEventManager( UltraExplorerBar explorerBar ) : base( 59 )
        {
            this.explorerBar = explorerBar;
        }

        #region Properties

        internal UltraExplorerBar ExplorerBar
        {
            get { return this.explorerBar; }
        }

        private int[] AfterEventIndexes
        {
            get 
            {
                // The lazy check is not locked, so two threads could each build the array; both
                // copies hold the same values.
                if ( null == afterEventIndexes )
                    afterEventIndexes = new int[]
						{
							3, 5, 8, 11, 14, 36, 16, 18, 20, 22,
							24, 29, 38, 31, 33, 35, 43, 45, 47, 49
						};
                return afterEventIndexes;
            }
        }

		private int[] BeforeEventIndexes
		{
			get 
			{
				if ( null == beforeEventIndexes )
					beforeEventIndexes = new int[]
						{
							2, 4, 6, 7, 10, 12, 15, 37, 17, 19, 21, 23,
							27, 30, 39, 32, 40, 41, 42, 34, 44, 46, 48
						};
				return beforeEventIndexes;
			}

		}

		#endregion

		#region IsEnabled/SetEnabled
		/// <summary>
		/// Returns true/false indicating whether the specified event is in progress.
		/// </summary>
		/// <param name="eventid"></param>
		/// <returns></returns>
		public bool InProgress( UltraExplorerBarEventIds eventid )
		{
			return InProgress( (int)eventid );
		}

		/// <summary>
		/// Returns true/false indicating whether the specified event is enabled or disabled.
		/// </summary>
		/// <param name="eventid">Specifies the member of the UltraExplorerBarEvent enumeration whose value should be returned.</param>
		public bool IsEnabled( UltraExplorerBarEventIds eventid )
		{
			return base.IsEnabled( (int)eventid );
		}

		/// <summary>
		/// Used to disable/enable the specified event.
		/// </summary>
		/// <param name="eventid">Specifies the member of the UltraExplorerBarEvent enumeration whose value should be returned.</param>
		/// <param name="enabled">True to enable the specified event; false to disable it.</param>
		public void SetEnabled( UltraExplorerBarEventIds eventid, bool enabled )
		{
			base.SetEnabled( (int)eventid, enabled );
		}

		/// <summary>
		/// Returns true/false indicating whether the specified group of events is enabled or disabled.
		/// </summary>
		/// <param name="group">Specifies the member of the <see cref="UltraExplorerBarEventGroups"/> enumeration whose value should be returned.</param>
		public bool IsEnabled( UltraExplorerBarEventGroups group )
		{
			// Any group value other than the three handled reports false.
			switch ( group )
			{
				case UltraExplorerBarEventGroups.AllEvents:
					return this.AllEventsEnabled;
				case UltraExplorerBarEventGroups.BeforeEvents:
					// The group counts as enabled through the base check over every index in the
					// list.
					return this.IsEnabled( this.BeforeEventIndexes );
				case UltraExplorerBarEventGroups.AfterEvents:
					return this.IsEnabled( this.AfterEventIndexes );
			}
			return false;
		}

		/// <summary>
		/// Used to disable/enable groups of events.
		/// </summary>
		/// <param name="group">Specifies the member of the <see cref="UltraExplorerBarEventGroups"/> enumeration whose value should be returned.</param>
		/// <param name="enabled">True to enable the specified events; false to disable them.</param>
		public void SetEnabled( UltraExplorerBarEventGroups group, bool enabled )
		{
			// Unknown group values are ignored and change nothing.
			switch ( group )
			{
				case UltraExplorerBarEventGroups.AllEvents:
					this.AllEventsEnabled = enabled;
					break;
				case UltraExplorerBarEventGroups.BeforeEvents:
					this.SetEnabled( this.BeforeEventIndexes, enabled );
					break;
				case UltraExplorerBarEventGroups.AfterEvents:
					this.SetEnabled( this.AfterEventIndexes, enabled );
					break;
			}
		}

		#endregion // IsEnabled/SetEnabled

		#region Methods

		/// <summary>
		/// Firing is gated only on the enabled flag; whether the event is already in progress is
		/// not checked here.
		/// </summary>
		internal bool CanFireEvent( UltraExplorerBarEventIds eventid )
		{
			return this.IsEnabled( eventid );
		}

		/// <summary>
		/// Every increment must be paired with this decrement, or InProgress will keep reporting
		/// the event as running.
		/// </summary>
		internal void DecrementInProgress( UltraExplorerBarEventIds eventid )
		{
			this.DecrementInProgress( (int)eventid );
		}

		internal void IncrementInProgress( UltraExplorerBarEventIds eventid )
		{
			this.IncrementInProgress( (int)eventid );
		}
		#endregion Methods
    }
    #endregion UltraExplorerBarEventManager

    #region BeforeGroupDisplayEventArgs

    /// <summary>
    /// The event arguments associated with an explorer bar group.
    /// </summary>
    /// <seealso cref="UltraExplorerBar.BeforeGroupActivate"/>
    /// <seealso cref="UltraExplorerBar.BeforeGroupCollapsedChanged"/>
    /// <seealso cref="UltraExplorerBar.BeforeItemSelected"/>
    public class GroupEventArgs : System.EventArgs
    {
        // private vars
        UltraExplorerBarGroup group;
		
		/// <summary>
        /// Initializes an instance of the Group Event Arguments class.
        /// </summary>
        /// <param name="group"></param>
        public GroupEventArgs( UltraExplorerBarGroup group ) : base()
        {
            this.group = group;
        }

        #region Group
        /// <summary>
        /// Returns the affected group.
        /// </summary>
        public UltraExplorerBarGroup Group 
        {
            get { return group; }
        }

        #endregion Group
    }

	#endregion BeforeGroupDisplayEventArgs

    #region CancelableGroupEventArgs

    /// <summary>
    /// Represents the event arguments associated with the <see cref="UltraExplorerBar.InitializeGroupHeaderContextMenu"/>,
    /// <see cref="UltraExplorerBar.BeforeGroupActivate"/>, <see cref="UltraExplorerBar.BeforeGroupCollapsedChanged"/>, 
    /// <see cref="UltraExplorerBar.BeforeGroupCollapsedChanged"/>, and <see cref="UltraExplorerBar.BeforeItemSelected"/> events.
    /// </summary>
    public class CancelableGroupEventArgs : System.ComponentModel.CancelEventArgs
    {
        // private vars
        UltraExplorerBarGroup group;

        /// <summary>
        /// Initializes an instance of the Before Group Cancelable Event Arguments class.
		/// </summary>
        /// <param name="group"></param>
		public CancelableGroupEventArgs( UltraExplorerBarGroup group ) : base()
		{
			this.group = group;
		}
		
		/// <summary>
        /// Initializes an instance of the Before Group Cancelable Event Arguments class.
		/// </summary>
        /// <param name="group"></param>
		/// <param name="cancel"></param>
		public CancelableGroupEventArgs( UltraExplorerBarGroup group, bool cancel ) : base(cancel)
		{
			this.group = group;
		}
		#region Group
		/// <summary>
        /// Returns the affected group.
		/// </summary>
		public UltraExplorerBarGroup Group 
		{
			get { return this.group; }
		}

		#endregion Group
    }
	#endregion CancelableBeforeGroupCollapsedChangedEventArgs
	#region CancelableGroupExitingEditModeEventArgs

	/// <summary>
	/// Represents the event arguments associated with the CancelableGroupExitingEditMode event
	/// </summary>
	/// <seealso cref="UltraExplorerBar.BeforeGroupExitEditMode"/>
	public class CancelableGroupExitingEditModeEventArgs : System.ComponentModel.CancelEventArgs
	{
		#region Private

		private UltraExplorerBarGroup group;
		/// <summary>
		/// Starts empty so EditedText is not null when no text is given; the constructor replaces
		/// it with the argument, which may be null.
		/// </summary>
		private string editedText = string.Empty;

		#endregion // Private
		
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="CancelableGroupExitingEditModeEventArgs"/>
		/// </summary>
		/// <param name="group">The group whose editor is about exit edit mode</param>
		/// <param name="cancel">Set to true to cancel the edit mode exit</param>
		/// <param name="editedText">Contains the current text of the group editor</param>
		public CancelableGroupExitingEditModeEventArgs( UltraExplorerBarGroup group, bool cancel, string editedText )
		{
			this.group			= group;
			// Cancel is set after base construction because this class calls the parameterless
			// base constructor.
			this.Cancel			= cancel;
            // Handlers may change EditedText; the value they leave is what the caller reads back
            // after the event.
            this.editedText	    = editedText;

		}
		#endregion //Constructor

		#region Group
		/// <summary>
		/// Returns the group whose editor is about to exit edit mode.
		/// </summary>
		public UltraExplorerBarGroup Group
		{
			get { return this.group; }
		}

		#endregion Group

		#region EditedText

		/// <summary>
		/// Get/Set the current edited text for the item
		/// </summary>
		public string EditedText
		{
            get { return this.editedText; }
            set { this.editedText = value; }
		}
		#endregion //EditedText
	}

	#endregion CancelableGroupExitingEditModeEventArgs
   
	#region BeforeGroupDragOverEventArgs

    /// <summary>
    /// Event arguments for the <see cref="UltraExplorerBar.GroupDragOver"/>
	/// </summary>
    /// <seealso cref="UltraExplorerBar.GroupDragOver"/>
    public class GroupDragOverEventArgs : System.EventArgs
	{
		// private vars
		UltraExplorerBarGroup group;
		UltraExplorerBarGroup targetGroup;
		GroupDropPosition targetGroupRelativePosition;
		/// <summary>
		/// Defaults apply only until the constructor runs, which overwrites every field with its
		/// arguments.
		/// </summary>
		bool allowDrop = true;
		System.Windows.Forms.Cursor dragCursor = System.Windows.Forms.Cursors.Default;
		System.Drawing.Point dragPoint = System.Drawing.Point.Empty;

		/// <summary>
		/// Initializes an instance of the Before Group Drag Over Event Arguments class.
		/// </summary>
		/// <param name="group"></param>
		/// <param name="allowDrop"></param>
		/// <param name="dragCursor"></param>
		/// <param name="targetGroup"></param>
		/// <param name="targetGroupRelativePosition"></param>
		/// <param name="dragPoint"></param>
		public GroupDragOverEventArgs( UltraExplorerBarGroup group, bool allowDrop,
			System.Windows.Forms.Cursor dragCursor, UltraExplorerBarGroup targetGroup,
			GroupDropPosition targetGroupRelativePosition, System.Drawing.Point dragPoint ) : base()
		{
			// store construction parameters
			this.group = group;
			// A handler may clear AllowDrop or change DragCursor; the caller reads both back after
			// the event.
			this.allowDrop = allowDrop;
			this.dragCursor = dragCursor;
			this.targetGroup = targetGroup;
			this.targetGroupRelativePosition = targetGroupRelativePosition;
			// X and Y read from this point; the target group and relative position cannot be
			// changed by handlers.
			this.dragPoint = dragPoint;
		}

		#region AllowDrop
		/// <summary>
		/// Get/Set whether the item can be dropped to the explorer bar
		/// </summary>
		public bool AllowDrop
		{
			get { return this.allowDrop; }
			set { this.allowDrop = value; }
		}
		#endregion AllowDrop
        
		#region DragCursor
		/// <summary>
		/// Get/Set the cursor for dragging over
		/// </summary>
		public System.Windows.Forms.Cursor DragCursor
		{
			get { return this.dragCursor; }
			set { this.dragCursor = value; }
		}
		#endregion DragCursor

		#region Group
		/// <summary>
		/// Returns the group being dragged which initiated this event.
		/// </summary>
		public UltraExplorerBarGroup Group
		{
			get { return this.group; }
		}
		#endregion Group

		#region TargetGroup
		/// <summary>
		/// Returns the group being dragged over, if any.
		/// </summary>
		public UltraExplorerBarGroup TargetGroup
		{
			get { return this.targetGroup; }
		}
		#endregion TargetGroup

		#region TargetGroupRelativePosition
		/// <summary>
		/// Returns if the dragged group is going to be before or after the group being dragged over.
		/// </summary>
		public GroupDropPosition TargetGroupRelativePosition
		{
			get { return this.targetGroupRelativePosition; }
		}
		#endregion TargetGroupRelativePosition

		#region X
		/// <summary>
		/// Returns the X client coordinate of the mouse in the explorer bar.
		/// </summary>
		public int X
		{
			get { return this.dragPoint.X; }
		}
		#endregion X

		#region Y
		/// <summary>
		/// Returns the Y client coordinate of the mouse in the explorer bar.
		/// </summary>
		public int Y
		{
			get { return this.dragPoint.Y; }
		}
		#endregion Y
	}
	#endregion BeforeGroupDragOverEventArgs

	#region AfterGroupDroppedEventArgs

	/// <summary>
    /// Event arguments for the <see cref="UltraExplorerBar.GroupDragged"/> event.
	/// </summary>
    /// <seealso cref="UltraExplorerBar.GroupDragged"/>
    public class GroupDroppedEventArgs : System.EventArgs
	{
		// private vars
		UltraExplorerBarGroup group;
		/// <summary>
		/// The index before the move, so a handler can compare it with the group's current
		/// position.
		/// </summary>
		int originalIndex;

		/// <summary>
		/// Initializes an instance of the After Group Dropped Event Arguments class.
		/// </summary>
		/// <param name="group"></param>
		/// <param name="originalIndex"></param>
		public GroupDroppedEventArgs( UltraExplorerBarGroup group, int originalIndex ) : base()
		{
			this.group = group;
			this.originalIndex = originalIndex;
		}
		#region Group
		/// <summary>
		/// Returns the group that was moved to a new location.
		/// </summary>
		public UltraExplorerBarGroup Group 
		{
			get { return this.group; }
		}
		#endregion Group

		#region OriginalIndex
		/// <summary>
		/// Returns the index of the group in the original order of the collection of groups.
		/// </summary>
		public int OriginalIndex 
		{
			get { return this.originalIndex; }
		}
		#endregion OriginalIndex
	}
	#endregion AfterGroupDroppedEventArgs

	#region BeforeItemDisplayEventArgs

    /// <summary>
    /// The event arguments associated with an <see cref="UltraExplorerBarItem"/>.
    /// </summary>
    /// <seealso cref="UltraExplorerBar.BeforeItemCheckChanged"/>
    /// <seealso cref="UltraExplorerBar.BeforeItemEnabledChanged"/>
    /// <seealso cref="UltraExplorerBar.BeforeItemSelected"/>
    /// <seealso cref="UltraExplorerBar.DoubleClickGroupCaption"/>

    public class ItemEventArgs : System.EventArgs
	{
		// private vars
        UltraExplorerBarItem item;

		/// <summary>
        /// Initializes an instance of the Before Item Event Arguments class.
		/// </summary>
        /// <param name="item"></param>
		public ItemEventArgs( UltraExplorerBarItem item ) : base()
		{
			// store construction parameters
			this.item = item;

		}
		#region Item
		/// <summary>
		/// Returns the item.
		/// </summary>
        public UltraExplorerBarItem Item 
		{
            get { return this.item; }
		}
		#endregion Item

	}

	#endregion BeforeItemDisplayEventArgs

	#region CancelableItemEventArgs

    /// <summary>
    /// Represents the event arguments associated with the <see cref="UltraExplorerBar.InitializeItemContextMenu"/>,
    /// <see cref="UltraExplorerBar.BeforeItemCheckChanged"/>, <see cref="UltraExplorerBar.BeforeItemEnabledChanged"/>,
    /// and <see cref="UltraExplorerBar.BeforeItemSelected"/> events.
    /// </summary>
    public class CancelableItemEventArgs : System.ComponentModel.CancelEventArgs
    {
        // private vars
        UltraExplorerBarItem item;

        /// <summary>
        /// Initializes an instance of the Before Item Cancelable Event Arguments class.
        /// </summary>
        /// <param name="item"></param>
        public CancelableItemEventArgs( UltraExplorerBarItem item ) : base()
		{
			this.item = item;
        }

		/// <summary>
        /// Initializes an instance of the Before Item Cancelable Event Arguments class.
		/// </summary>
        /// <param name="item"></param>
		/// <param name="cancel"></param>
		public CancelableItemEventArgs( UltraExplorerBarItem item, bool cancel ) : base(cancel)
		{
			this.item = item;
		}

		#region Item
		/// <summary>
		/// Returns the item.
		/// </summary>
        public UltraExplorerBarItem Item 
		{
            get { return this.item; }
		}

		#endregion Item
    }

	#endregion CancelableItemEventArgs
	#region CancelableItemExitingEditModeEventArgs

	/// <summary>
	/// Event arguments to the <see cref="UltraExplorerBar.BeforeItemExitEditMode"/> event.
	/// </summary>
	public class CancelableItemExitingEditModeEventArgs : System.ComponentModel.CancelEventArgs
	{
		#region Private

		private UltraExplorerBarItem item;
		/// <summary>
		/// Starts empty so EditedText is not null when no text is given; the constructor replaces
		/// it with the argument.
		/// </summary>
		private string editedText = string.Empty;

		#endregion Private

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="CancelableItemExitingEditModeEventArgs"/> class.
		/// </summary>
		/// <param name="item">The item whose editor is about exit edit mode</param>
		/// <param name="cancel">Set to true to cancel the edit mode exit</param>
		/// <param name="editedText">Contains the current text of the item editor</param>
		public CancelableItemExitingEditModeEventArgs( UltraExplorerBarItem item, bool cancel, string editedText )
		{
			this.item			= item;
			// Cancel is set after base construction because the parameterless base constructor is
			// used.
			this.Cancel			= cancel;
			this.editedText		= editedText;

		}
		#endregion //Constructor

		#region Item
		/// <summary>
		/// Returns the item whose editor is about to exit edit mode.
		/// </summary>
		public UltraExplorerBarItem Item
		{
			get { return this.item; }
		}

		#endregion Item
		#region EditedText

		/// <summary>
		/// Get/Set the current edited text for the item
		/// </summary>
		public string EditedText
		{
			get { return this.editedText; }
			set	{ this.editedText = value; }
		}
		#endregion //EditedText

	}

	#endregion CancelableItemExitingEditModeEventArgs

	#region BeforeItemDragOverEventArgs

    /// <summary>
    /// Event arguments for the <see cref="UltraExplorerBar.ItemDragBetweenGroups"/> event.
	/// </summary>
    /// <seealso cref="UltraExplorerBar.ItemDragBetweenGroups"/>
    public class ItemDragOverEventArgs : System.EventArgs
	{
		// private vars
        UltraExplorerBarItem item;
		UltraExplorerBarGroup targetGroup;
		bool allowDrop = true;
		/// <summary>
		/// Defaults apply only until the constructor runs, which overwrites every field.
		/// </summary>
		ItemDragAction dragAction = ItemDragAction.Move;
		System.Windows.Forms.Cursor dragCursor = System.Windows.Forms.Cursors.Default;
		System.Drawing.Point dragPoint = System.Drawing.Point.Empty;

		   
		/// <summary>
		/// Initializes an instance of the Before Item Drag Over Event Arguments class.
		/// </summary>
        /// <param name="item"></param>
		/// <param name="allowDrop"></param>
		/// <param name="dragAction"></param>
		/// <param name="dragCursor"></param>
		/// <param name="dragPoint"></param>
		/// <param name="targetGroup"></param>
		public ItemDragOverEventArgs( UltraExplorerBarItem item, bool allowDrop, ItemDragAction dragAction,
			System.Windows.Forms.Cursor dragCursor, System.Drawing.Point dragPoint,
			UltraExplorerBarGroup targetGroup ) : base()
		{
			// store construction parameters
			this.item = item;
			// AllowDrop, DragAction and DragCursor may be changed by handlers and are read back by
			// the caller.
			this.allowDrop = allowDrop;
			this.dragAction = dragAction;
			this.dragCursor = dragCursor;
			this.dragPoint = dragPoint;
			this.targetGroup = targetGroup;
		}

		#region AllowDrop
		/// <summary>
		/// Get/Set whether the item can be dropped to the explorer bar
		/// </summary>
		public bool AllowDrop
		{
			get { return this.allowDrop; }
			set { this.allowDrop = value; }
		}
		#endregion AllowDrop
        
		#region DragAction
		/// <summary>
		/// Get/Set the action that will occur by dropping the item.
		/// </summary>
		public ItemDragAction DragAction
		{
			get { return this.dragAction; }
			set { this.dragAction = value; }
		}
		#endregion DragAction

		#region DragCursor
		/// <summary>
		/// Get/Set the cursor for dragging over
		/// </summary>
		public System.Windows.Forms.Cursor DragCursor
		{
			get { return this.dragCursor; }
			set { this.dragCursor = value; }
		}
		#endregion DragCursor

		#region Item
		/// <summary>
		/// Returns the item being dragged which initiated this event.
		/// </summary>
        public UltraExplorerBarItem Item 
		{
            get { return this.item; }
		}
		#endregion Item

		#region TargetGroup
		/// <summary>
		/// Returns the group being dragged over, if any.
		/// </summary>
		public UltraExplorerBarGroup TargetGroup
		{
			get { return this.targetGroup; }
		}
		#endregion TargetGroup

		#region X
		/// <summary>
		/// Returns the X client coordinate of the mouse in the explorer bar.
		/// </summary>
		public int X
		{
			get { return this.dragPoint.X; }
		}
		#endregion X

		#region Y
		/// <summary>
		/// Returns the Y client coordinate of the mouse in the explorer bar.
		/// </summary>
		public int Y
		{
			get { return this.dragPoint.Y; }
		}
		#endregion Y
	}
	#endregion BeforeItemDragOverEventArgs

	#region AfterItemDroppedEventArgs

	/// <summary>
    /// Event arguments for the <see cref="UltraExplorerBar.ItemDragBetweenGroups"/> and 
    /// <see cref="UltraExplorerBar.ItemDragWithinGroup"/> events.
	/// </summary>
    /// <seealso cref="UltraExplorerBar.ItemDragBetweenGroups"/>
    /// <seealso cref="UltraExplorerBar.ItemDragWithinGroup"/>
    public class ItemDroppedEventArgs : System.EventArgs
	{
		// private vars
		UltraExplorerBarItem item;
		UltraExplorerBarGroup originalGroup;
		/// <summary>
		/// Overwritten by the constructor; handlers may still change DragAction afterwards.
		/// </summary>
		ItemDragAction dragAction = ItemDragAction.Move;

		/// <summary>
        /// Initializes an instance of the After Item Dropped Event Arguments class.
		/// </summary>
        /// <param name="item"></param>
		/// <param name="dragAction"></param>
		/// <param name="originalGroup"></param>
		public ItemDroppedEventArgs( UltraExplorerBarItem item, ItemDragAction dragAction, UltraExplorerBarGroup originalGroup ) : base()
		{

			this.item = item;
			this.dragAction = dragAction;
			// Stored as given by the caller; this class does not check it against the item's
			// current group.
			this.originalGroup = originalGroup;
		}

		#region DragAction
		/// <summary>
		/// Returns the ItemDragAction that was done to the item.
		/// </summary>
		public ItemDragAction DragAction 
		{
			get { return this.dragAction; }
            set { this.dragAction = value; }
		}
		#endregion DragAction

		#region Item
		/// <summary>
		/// Returns the item that was moved or copied.
		/// </summary>
        public UltraExplorerBarItem Item 
		{
            get { return this.item; }
		}
		#endregion Item

		#region OriginalGroup
		/// <summary>
		/// Returns the group that the item was dropped onto.
		/// </summary>
		public UltraExplorerBarGroup OriginalGroup 
		{
			get { return this.originalGroup; }
		}
		#endregion OriginalGroup
    }
	#endregion BeforeItemDroppedEventArgs

	#region CancelableContextMenuInitializingEventArgs

    /// <summary>
    /// Represents the event arguments associated with the <see cref="UltraExplorerBar.InitializeItemContextMenu"/>,
    /// <see cref="UltraExplorerBar.InitializeOtherContextMenu"/>, <see cref="UltraExplorerBar.InitializeGroupHeaderContextMenu"/>
    /// and <see cref="UltraExplorerBar.InitializeGroupItemAreaContextMenu"/> events.
    /// </summary>
    public class CancelableContextMenuInitializingEventArgs : System.ComponentModel.CancelEventArgs
    {
        // private vars
        System.Windows.Forms.ContextMenu contextMenu;
        UltraExplorerBarGroup group;
        UltraExplorerBarItem item;
		UltraExplorerBar explorerBar;

        /// <summary>
        /// Overwritten by the constructor argument; the setter below also lets handlers change it,
        /// which changes which menu ResetMenu restores.
        /// </summary>
        ClickArea clickArea = ClickArea.Other;

        /// <summary>
        /// Initializes an instance of the ContextMenuInitializing event argument class
		/// </summary>
		/// <param name="explorerBar"></param>
        /// <param name="contextMenu"></param>
        /// <param name="clickArea"></param>
        /// <param name="cancel"></param>
        /// <param name="group"></param>
        /// <param name="item"></param>
		public CancelableContextMenuInitializingEventArgs( UltraExplorerBar explorerBar, System.Windows.Forms.ContextMenu contextMenu,
            ClickArea clickArea, bool cancel, UltraExplorerBarGroup group, UltraExplorerBarItem item ) : base(cancel)
        {
			this.explorerBar = explorerBar;
            this.contextMenu = contextMenu;
            this.clickArea = clickArea;
            this.group = group;
            this.item = item;
        }

        #region ClickArea
        /// <summary>
        /// Returns the area of the explorer bar that was clicked.
        /// </summary>
        public ClickArea ClickArea
        {
            get { return this.clickArea; }
            set { this.clickArea = value; }
        }

        #endregion // ClickArea

        #region ContextMenu
        /// <summary>
        /// Returns the context menu that will be shown.  Available for modification, modify this
        /// value to change the context menu that is shown.
        /// </summary>
        public System.Windows.Forms.ContextMenu ContextMenu
        {
            get { return this.contextMenu; }
            set { this.contextMenu = value; }
        }

        #endregion // ContextMenu
		
        #region Group
        /// <summary>
        /// Returns the group that is associated with this event.
        /// </summary>
        public UltraExplorerBarGroup Group
        {
            get { return this.group; }
        }

        #endregion // Group

        #region Item
        /// <summary>
        /// Returns the item that is associated with this event.
        /// </summary>
        public UltraExplorerBarItem Item
        {
            get { return this.item; }
        }

        #endregion // Item

		#region GetMenuItemType

        /// <summary>
        /// Provides a way to get the ContextMenuItemType of a menu from the provided context menu.
        /// </summary>
        /// <param name="menuItem">The MenuItem to get the value from.</param>
        /// <returns>Returns the appropriate value from the ContextMenuItemType enumeration indicating how the context menu is being used.</returns>
        public ContextMenuItemType GetMenuItemType( System.Windows.Forms.MenuItem menuItem )
        {
			// The menu item's kind is recovered from its MergeOrder, so that value must not be
			// changed on built in items.
			return UltraExplorerBarUtility.MergeOrderToContextMenuItemType( menuItem.MergeOrder );
        }
		#endregion // GetMenuItemType

		#region ResetMenu

		/// <summary>
		/// Removes changes to the context menu that were made by the user. This will reset the the context 
		/// menu that is to be displayed and will remove any custom menu items from the menu.
		/// </summary>
		/// <returns>The original ContextMenu is returned after the changes are removed.</returns>
		public System.Windows.Forms.ContextMenu ResetMenu()
		{
			System.Windows.Forms.ContextMenu menu = null;

			// The area in effect when this is called decides which menu is reset; with no bar, or
			// an unlisted area, null is returned.
			switch ( this.ClickArea )
			{
				case ClickArea.GroupHeader:
					if ( this.explorerBar != null )
					{
						// The bar's menu is reset first and then read back, so the returned menu
						// reflects the reset.
						this.explorerBar.ResetGroupHeaderContextMenu();
						menu = this.explorerBar.GroupHeaderContextMenu;
					}
					break;
				case ClickArea.GroupItemArea:
					if ( this.explorerBar != null )
					{
						this.explorerBar.ResetGroupItemAreaContextMenu();
						menu = this.explorerBar.GroupItemAreaContextMenu;
					}
					break;
				case ClickArea.Item:
					if ( this.explorerBar != null )
					{
						this.explorerBar.ResetItemContextMenu();
						menu = this.explorerBar.ItemContextMenu;
					}
					break;
				case ClickArea.Other:
					if ( this.explorerBar != null )
					{
						this.explorerBar.ResetOtherContextMenu();
						menu = this.explorerBar.OtherContextMenu;
					}
					break;
			}
			return menu;
		}
		#endregion // ResetMenu
	}
    #endregion CancelableContextMenuInitializingEventArgs

	#region CancelableNavigationContextMenuInitializingEventArgs

	/// <summary>
	/// Represents the event arguments associated with the <see cref="UltraExplorerBar.InitializeNavigationContextMenu"/> event
	/// </summary>
	public class CancelableNavigationContextMenuInitializingEventArgs : System.ComponentModel.CancelEventArgs
	{
		// private vars
		System.Windows.Forms.ContextMenu navigationContextMenu;
		UltraExplorerBarGroup group;
		UltraExplorerBar explorerBar;

		/// <summary>
		/// GroupHeader is the area unless the bar sets another through SetClickArea; handlers can
		/// only read it.
		/// </summary>
		NavigationPaneClickArea clickArea = NavigationPaneClickArea.GroupHeader;

		/// <summary>
		/// Initializes an instance of the Cancelable Navigation Context Menu Initializing Event Argument class.
		/// </summary>
		/// <param name="explorerBar"></param>
		/// <param name="navigationContextMenu"></param>
		/// <param name="cancel"></param>
		/// <param name="group"></param>
		public CancelableNavigationContextMenuInitializingEventArgs( UltraExplorerBar explorerBar, System.Windows.Forms.ContextMenu navigationContextMenu, 
			bool cancel, UltraExplorerBarGroup group )
			: base( cancel )
		{
			this.explorerBar = explorerBar;
			this.navigationContextMenu = navigationContextMenu;
			this.group = group;
		}

		#region NavigationContextMenu
		/// <summary>
		/// Returns/sets the context menu that will be shown.
		/// </summary>
		public System.Windows.Forms.ContextMenu NavigationContextMenu
		{
			get { return this.navigationContextMenu; }
			set { this.navigationContextMenu = value; }
		}

		#endregion // NavigationContextMenu

		#region Group
		/// <summary>
		/// Returns the group that is associated with this event.
		/// </summary>
		public UltraExplorerBarGroup Group
		{
			get { return this.group; }
		}

		#endregion // Group

		#region ClickArea

		/// <summary>
		/// The area of the navigation pane that was clicked.
		/// </summary>
		public NavigationPaneClickArea ClickArea
		{
			get { return this.clickArea; }
		}

		/// <summary>
		/// Internal so only the bar can set the area; handlers see ClickArea as read only.
		/// </summary>
		internal void SetClickArea(NavigationPaneClickArea value)
		{
			this.clickArea = value;
		}
		#endregion //ClickArea

		#region GetMenuItemType

		/// <summary>
		/// Provides a way to get the ContextMenuItemType of a menu from the provided context menu.
		/// </summary>
		/// <param name="menuItem">The MenuItem to get the value from.</param>
		/// <returns>Returns the appropriate value from the ContextMenuItemType enumeration indicating how the context menu is being used.</returns>
		public ContextMenuItemType GetMenuItemType( System.Windows.Forms.MenuItem menuItem )
		{
			// The item's kind is recovered from its MergeOrder, so that value must stay unchanged
			// on built in items.
			return UltraExplorerBarUtility.MergeOrderToContextMenuItemType( menuItem.MergeOrder );
		}
		#endregion // GetMenuItemType

		#region ResetMenu

		/// <summary>
		/// Removes changes to the context menu that were made by the user. This will reset the the context 
		/// menu that is to be displayed and will remove any custom menu items from the menu.
		/// </summary>
		/// <returns>The original ContextMenu is returned after the changes are removed.</returns>
		public System.Windows.Forms.ContextMenu ResetMenu()
		{
			// Null is returned when no bar was supplied; otherwise the bar's menu is reset before
			// being read back.
			if ( this.explorerBar != null )
			{
				this.explorerBar.ResetNavigationContextMenu();
				return this.explorerBar.NavigationContextMenu;
			}
			return null;
		}

		#endregion // ResetMenu
	}
	#endregion CancelableNavigationContextMenuInitializingEventArgs

	#region CancelableNavigationOptionsDialogDisplayingEventArgs

	/// <summary>
	/// Represents the event arguments associated with the <see cref="UltraExplorerBar.BeforeNavigationOptionsDialogDisplayed"/> event.
	/// </summary>
	public class CancelableNavigationOptionsDialogDisplayingEventArgs : System.ComponentModel.CancelEventArgs
	{
		NavigationPaneOptionsDialog navigationPaneOptionsDialog;

        /// <summary>
        /// Initializes an instance of the Cancelable Navigation Options Dialog Displaying Event Argument class.
        /// </summary>
		public CancelableNavigationOptionsDialogDisplayingEventArgs( NavigationPaneOptionsDialog navigationPaneOptionsDialog, bool cancel )
            : base( cancel )
        {
			// Handlers may replace the dialog through the setter; the caller reads back the one
			// that is left.
			this.navigationPaneOptionsDialog = navigationPaneOptionsDialog;
        }

		#region Dialog

		/// <summary>
		/// The NavigationPaneOptionsDialog that is about to be displayed
		/// </summary>
		public NavigationPaneOptionsDialog Dialog
		{
			get { return this.navigationPaneOptionsDialog; }
			set { this.navigationPaneOptionsDialog = value; }
		}
		#endregion //Dialog
	}

	#endregion CancelableNavigationOptionsDialogDisplayingEventArgs

	#region OpenInNewWindowEventArgs

	/// <summary>
    /// Represents the event arguments associated with the <see cref="UltraExplorerBar.AfterGroupOpenInNewWindow"/> event.
	/// </summary>
    /// <seealso cref="UltraExplorerBar.AfterGroupOpenInNewWindow"/>
    public class OpenInNewWindowEventArgs : System.EventArgs
	{
		// private vars
		UltraExplorerBarGroup group;

		/// <summary>
        /// Initializes an instance of the Open In New Window Event Arguments class.
		/// </summary>
		public OpenInNewWindowEventArgs( UltraExplorerBarGroup group ) : base()
		{
			// store construction parameters
			this.group = group;
		}

		#region Group
		/// <summary>
		/// Returns the affected group.
		/// </summary>
		public UltraExplorerBarGroup Group 
		{
			get { return this.group; }
		}

		#endregion Group
    }

	#endregion OpenInNewWindowEventArgs

	#region NavigationPaneExpandedStateChangingEventArgsBase

	/// <summary>
	/// The base class for event args when the expanded state of the NavigationPane is about to change.
	/// </summary>
	public abstract class NavigationPaneExpandedStateChangingEventArgsBase : System.ComponentModel.CancelEventArgs
	{
		private int preferredWidth;

		/// <summary>
		/// Initializes an instance of the event args.
		/// </summary>
		/// <param name="preferredWidth">The preferred width of the pane when expanding or contracting. A value of -1 indicates the preferred width will be calculated.</param>
		public NavigationPaneExpandedStateChangingEventArgsBase( int preferredWidth ) : base()
		{
			// Per the parameter notes, -1 asks for the width to be calculated; any other value is
			// passed on as given.
			this.preferredWidth = preferredWidth;
		}

		#region PreferredWidth
		/// <summary>
		/// The preferred width of the pane. Will be returned from <see cref="UltraExplorerBar.NavigationPaneExpanded"/> or <see cref="UltraExplorerBar.NavigationPaneCollapsed"/> property.
		/// </summary>
		public int PreferredWidth
		{
			get{ return this.preferredWidth; }
			set{ this.preferredWidth = value; }
		}
		#endregion PreferredWidth
	}
	#endregion NavigationPaneExpandedStateChangingEventArgsBase

    #region NavigationPaneCollapsingEventArgs

    /// <summary>
    /// The event args passed to the collapsing events of the NavigationPane.
    /// </summary>
    public class NavigationPaneCollapsingEventArgs : NavigationPaneExpandedStateChangingEventArgsBase
    {
        /// <summary>
        /// Initializes an instance of the event args.
        /// </summary>
        /// <param name="preferredWidth">The preferred width of the pane when expanding or contracting. A value of -1 indicates the preferred width will be calculated.</param>
        public NavigationPaneCollapsingEventArgs( int preferredWidth ) : base( preferredWidth )
        {
        }
    }
    #endregion NavigationPaneCollapsingEventArgs

    #region NavigationPaneExpandingEventArgs

    /// <summary>
    /// The event args passed to the expanding events of the NavigationPane.
    /// </summary>
    public class NavigationPaneExpandingEventArgs : NavigationPaneExpandedStateChangingEventArgsBase
    {
        /// <summary>
        /// Initializes an instance of the event args.
        /// </summary>
        /// <param name="preferredWidth">The preferred width of the pane when expanding or contracting. A value of -1 indicates the preferred width will be calculated.</param>
        public NavigationPaneExpandingEventArgs( int preferredWidth ) : base( preferredWidth )
        {
        }
    }
    #endregion NavigationPaneExpandingEventArgs

    #region NavigationPaneFlyoutDisplayingEventArgs

    /// <summary>
    /// The event args passed to the <see cref="UltraExplorerBar.NavigationPaneFlyoutDisplaying"/> event.
    /// </summary>
    public class NavigationPaneFlyoutDisplayingEventArgs : System.ComponentModel.CancelEventArgs
    {
        #region Private Variables

        /// <summary>
        /// Each constructor sets only the parts it is given; the rest stay Empty, which is all
        /// zeros, not the -1 the property notes use for automatic values.
        /// </summary>
        private System.Drawing.Size preferredSize = System.Drawing.Size.Empty;
        private System.Drawing.Point preferredLocation = System.Drawing.Point.Empty;

        #endregion // Private Variables

        #region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="NavigationPaneFlyoutDisplayingEventArgs"/> class
		/// </summary>
        public NavigationPaneFlyoutDisplayingEventArgs()
        {
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="NavigationPaneFlyoutDisplayingEventArgs"/> class
		/// </summary>
		/// <param name="bounds">The bunds rectangle</param>
        public NavigationPaneFlyoutDisplayingEventArgs( System.Drawing.Rectangle bounds )
        {
            // A rectangle supplies both location and size, for example bounds of 10, 20, 200, 300
            // give Left 10, Top 20, Width 200 and Height 300.
            this.preferredLocation = bounds.Location;
            this.preferredSize = bounds.Size;
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="NavigationPaneFlyoutDisplayingEventArgs"/> class
		/// </summary>
		/// <param name="size">The size of the flyout window</param>
        public NavigationPaneFlyoutDisplayingEventArgs( System.Drawing.Size size )
        {
            this.preferredSize = size;
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="NavigationPaneFlyoutDisplayingEventArgs"/> class
		/// </summary>
		/// <param name="location">The location of the flyout window</param>
        public NavigationPaneFlyoutDisplayingEventArgs( System.Drawing.Point location )
        {
            this.preferredLocation = location;
        }

        #endregion //Constructor

        #region Width

        /// <summary>
        /// Specifies the width of the flyout window. A value of -1 indicates the width of the window will automatically adjust to fit it's contents.
        /// </summary>
        public int Width 
        { 
            get { return this.preferredSize.Width; }
            // This writes the field directly, since a Size read through a property would be a copy
            // and the change would be lost.
            set { this.preferredSize.Width = value; }
        }
        #endregion //Width

        #region Height

        /// <summary>
        /// Specifies the height of the flyout window. A value of -1 indicates the height of the window will automatically adjust to fit it's contents.
        /// </summary>
        public int Height 
        { 
            get { return this.preferredSize.Height; }
            // Writes the field itself for the same reason as Width.
            set { this.preferredSize.Height = value; }
        }

        #endregion //Height

        #region PreferredSize

        /// <summary>
        /// Specifies the size of the flyout window. Setting Width or Height to a value of -1 indicates the respective dimension of the window will automatically adjust to fit it's contents.
        /// </summary>
        public System.Drawing.Size PreferredSize 
        { 
            get { return this.preferredSize; }
            set { this.preferredSize = value; }
        }

        #endregion //PreferredSize

        #region Left

        /// <summary>
        /// Specifies the left position of the flyout window. A value of -1 indicates the left position is calculated during layout.
        /// </summary>
        public int Left 
        { 
            get { return this.preferredLocation.X; }
            // Writes the field itself so the change lands in the stored location, not in a copy.
            set { this.preferredLocation.X = value; }
        }
        #endregion //Left
        
        #region Top

        /// <summary>
        /// Specifies the top position of the flyout window. A value of -1 indicates the top position is calculated during layout.
        /// </summary>
        public int Top 
        { 
            get { return this.preferredLocation.Y; }
            // Writes the field itself for the same reason as Left.
            set { this.preferredLocation.Y = value; }
        }

        #endregion //Top

        #region PreferredLocation

        /// <summary>
        /// Specifies the location of the flyout window. Setting Left or Top to a value of -1 indicates the respective dimension of the window is calculated during layout.
        /// </summary>
        public System.Drawing.Point PreferredLocation 
        { 
            get { return this.preferredLocation; }
            set { this.preferredLocation = value; }
        }

        #endregion //PreferredLocation
    }
    #endregion NavigationPaneFlyoutDisplayingEventArgs

    #region NavigationPaneFlyoutClosedEventArgs

    /// <summary>
    /// The event args passed to the <see cref="UltraExplorerBar.NavigationPaneFlyoutClosed"/> event.
    /// </summary>
    public class NavigationPaneFlyoutClosedEventArgs : System.EventArgs
    {
        #region Private Variables

        private UltraExplorerBarItem selectedItem;
        private bool canceled;

        #endregion // Private Variables

        #region Constructor
        /// <summary>
        /// Initializes an instance of the event args
        /// </summary>
        /// <param name="selectedItem"></param>
        /// <param name="canceled"></param>
        public NavigationPaneFlyoutClosedEventArgs( bool canceled, UltraExplorerBarItem selectedItem )
        {
            // The argument order is canceled first and item second, the reverse of the field
            // declarations.
            this.canceled = canceled;
            this.selectedItem = selectedItem;
        }
        #endregion //Constructor

        #region SelectedItem
        /// <summary>
        /// The item that was selected from the flyout. If no item was selected this value will be null. This property can return null if the flyout was canceled with the escape key or the item selection was changed by the user.
        /// </summary>
        public UltraExplorerBarItem SelectedItem
        { 
            get { return this.selectedItem; }
        }
        #endregion //SelectedItem

        #region Canceled

        /// <summary>
        /// Indicates the flyout was closed without setting an item selection. This will occur if the user cancels the flyout by pressing the Escape key.
        /// </summary>
        public bool Canceled
        {
            get { return this.canceled; }
        }
        #endregion //Canceled
    }
    #endregion NavigationPaneFlyoutClosedEventArgs
}
