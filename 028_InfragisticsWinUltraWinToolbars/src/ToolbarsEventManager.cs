namespace Infragistics.Win.UltraWinToolbars
{
	using System.Windows.Forms;
	using Infragistics.Shared;
	using Infragistics.Win;

	/// <summary>
	/// Provides enabling and in-progress tracking of the events of the <see cref="UltraToolbarsManager"/>.
	/// </summary>
	public class ToolbarsEventManager : EventManagerBase
	{
		/// <summary>
		/// Initializes a new ToolbarsEventManager
		/// </summary>
		public ToolbarsEventManager( UltraToolbarsManager manager) : base( 75 )
		{
		}

		/// <summary>
		/// Determines if an event is currently being fired.
		/// </summary>
		/// <param name="eventid">The event id to check.</param>
		/// <returns>True if the event is in progress.</returns>
		public bool InProgress( ToolbarEventIds eventid )
		{
			return base.InProgress( (int)eventid );
		}
        
		/// <summary>
		/// Determines if an event is enabled.
		/// </summary>
		/// <param name="eventid">The event to check</param>
		/// <returns>True if the event is enabled.</returns>
		public bool IsEnabled( ToolbarEventIds eventid )
		{
			return base.IsEnabled( (int)eventid );
		}


		/// <summary>
		/// Sets the enabled state of an event.
		/// </summary>
		/// <param name="eventid">The event to set enabled.</param>
		/// <param name="enabled">The enabled state of the event.</param>
		public void SetEnabled( ToolbarEventIds eventid, bool enabled )
		{
			base.SetEnabled( (int)eventid, enabled );
		}

		/// <summary>
		/// Determines if an EventGroup is enabled.
		/// </summary>
		/// <param name="group">The event group to check</param>
		/// <returns>True if the event group is enabled</returns>
		public bool IsEnabled( EventGroups group )
		{
			// Groups that are not recognized report disabled, and SetEnabled ignores them.
			switch ( group )
			{
				case EventGroups.AllEvents:
					return base.AllEventsEnabled;
				case EventGroups.BeforeEvents:
					return base.IsEnabled( ToolbarsEventManager.BeforeEventIndexes );
				case EventGroups.AfterEvents:
					return base.IsEnabled( ToolbarsEventManager.AfterEventIndexes );
				default:
					return false;
			}
		}

		/// <summary>
		/// Sets the enabled state of an event for all events in an event group.
		/// </summary>
		/// <param name="group">The group to set</param>
		/// <param name="enabled">True to enable the events in this group.</param>
		public void SetEnabled( EventGroups group, bool enabled )
		{
			switch ( group )
			{
				case EventGroups.AllEvents:
					base.AllEventsEnabled = enabled;
					break;
				case EventGroups.BeforeEvents:
					base.SetEnabled( ToolbarsEventManager.BeforeEventIndexes, enabled );
					break;
				case EventGroups.AfterEvents:
					base.SetEnabled( ToolbarsEventManager.AfterEventIndexes, enabled );
					break;
			}
		}

		/// <summary>
		/// Returns the indexes into the <see cref="EventManagerBase.EventState"/> array for those 'AfterXXX' Events which need to be enabled.
		/// </summary>
		private static int[] AfterEventIndexes
		{
			get
			{
				// The index array is built lazily on first use without locking; if two threads
				// build it at once, each builds the same contents.
				if ( afterEventIndexes == null )
					afterEventIndexes = new int[]
				{
					(int)ToolbarEventIds.AfterCloseUp,
					(int)ToolbarEventIds.AfterDockChange,
					(int)ToolbarEventIds.AfterToolbarFloat,
					(int)ToolbarEventIds.AfterToolDropped,
					(int)ToolbarEventIds.DroppedDown,
					(int)ToolbarEventIds.AfterCustomizeDialogOpen,
					(int)ToolbarEventIds.AfterCustomizeDialogClose,
					(int)ToolbarEventIds.AfterToolCloseup,
					(int)ToolbarEventIds.AfterPersistanceRestore,
					(int)ToolbarEventIds.AfterToolbarListCloseup,
					(int)ToolbarEventIds.AfterExitEditMode,
					(int)ToolbarEventIds.AfterEnterEditMode,
					(int)ToolbarEventIds.AfterRibbonGroupDropDown,
					(int)ToolbarEventIds.AfterRibbonGroupCollapsed,
					(int)ToolbarEventIds.AfterRibbonTabSelected,
					(int)ToolbarEventIds.AfterRibbonTabClosedUp,
					(int)ToolbarEventIds.AfterNavigation,
					(int)ToolbarEventIds.AfterApplicationMenuClosed,
					(int)ToolbarEventIds.AfterBackstageClosed,
					(int)ToolbarEventIds.AfterRibbonTabDropDown,
					(int)ToolbarEventIds.AfterToolDrag,
					(int)ToolbarEventIds.AfterMiniToolbarShown,
					(int)ToolbarEventIds.AfterMiniToolbarHidden
				};
				return afterEventIndexes;
			}
		}

		/// <summary>
		/// Returns the indexes into the <see cref="EventManagerBase.EventState"/> array for those 'BeforeXXX' Events which need to be enabled.
		/// </summary>
		private static int[] BeforeEventIndexes
		{
			get
			{
				if ( beforeEventIndexes == null )
					beforeEventIndexes = new int[]
				{
					(int)ToolbarEventIds.BeforeDockChange,
					(int)ToolbarEventIds.BeforeDropDown,
					(int)ToolbarEventIds.BeforeToolbarFloat,
					(int)ToolbarEventIds.BeforeToolDropped,
					(int)ToolbarEventIds.BeforeDrag,
					(int)ToolbarEventIds.BeforeCustomizeDialogOpen,
					(int)ToolbarEventIds.BeforeToolCloseup,
					(int)ToolbarEventIds.BeforeCustomizeDialogClose,
					(int)ToolbarEventIds.BeforeCellListDropDown,
					(int)ToolbarEventIds.BeforeEnterEditMode,
					(int)ToolbarEventIds.BeforeExitEditMode,
					(int)ToolbarEventIds.BeforeRibbonGroupDropDown,
					(int)ToolbarEventIds.BeforeRibbonGroupCollapsed,
					(int)ToolbarEventIds.BeforeRibbonTabSelected,
					(int)ToolbarEventIds.BeforeRibbonTabClosedUp,
					(int)ToolbarEventIds.BeforeNavigation,
					(int)ToolbarEventIds.BeforeApplicationMenuClosed,
					(int)ToolbarEventIds.BeforeBackstageClosed,					
				(int)ToolbarEventIds.BeforeRibbonTabDropDown,
				(int)ToolbarEventIds.BeforeMiniToolbarShown,
				};

				return beforeEventIndexes;
			}
		}
		#region Static Variables

		private static int[] beforeEventIndexes = null;
		private static int[] afterEventIndexes = null;

		#endregion Static Variables

        #region Private Methods

        #region IncrementInProgress
        internal void IncrementInProgress(ToolbarEventIds eventid)
        {
            base.IncrementInProgress((int)eventid);
        }
        #endregion IncrementInProgress

        #region DecrementInProgress
        internal void DecrementInProgress(ToolbarEventIds eventid)
        {
            base.DecrementInProgress((int)eventid);
        }

        #endregion DecrementInProgress

        #region CanFireEvent

        internal bool CanFireEvent(ToolbarEventIds eventid)
        {
            // Firing is allowed exactly when the event is enabled; whether the event is already in
            // progress is not checked here.
            return this.IsEnabled(eventid);
        }
        #endregion CanFireEvent

        #endregion // Private Methods
    }
}
