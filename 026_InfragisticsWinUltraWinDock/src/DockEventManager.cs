using System;

using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinDock
{
    #region DockEventManager Class

    /// <summary>
    /// Provides support for toggling the firing of events on and off.
    /// </summary>
    public class DockEventManager : EventManagerBase
    {
        #region Member Variables

        private     UltraDockManager    manager;

        #endregion Member Variables

        #region Constructor

        /// <summary>
        /// Creates a new instance of the DockEventManager class.
        /// </summary>
        /// <param name="manager">Control the event manager is associated with.</param>
        public DockEventManager(UltraDockManager manager) : base((int)Enum.GetValues(typeof(DockManagerEventIds)).Length)
        {
            // The base is sized to the number of DockManagerEventIds values. Every id cast to int
            // is used as an index, so it must fall below that count.
            if (manager == null)
                throw new ArgumentNullException(SR.GetString("LE_V2_Exception_29"));

            this.manager = manager;
        }

        /// <summary>
        /// These arrays are static and built on first use, so all DockEventManager instances share
        /// them. There is no lock, so two threads may each build an identical array.
        /// </summary>
        private static int[] beforeEventIndexes = null;
        private static int[] afterEventIndexes = null;

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Returns the associated dock manager.
        /// </summary>
        public UltraDockManager DockManager
        {
            get { return this.manager; }
        }

        #endregion Properties

        #region Methods

        #region InProgress

        /// <summary>
        /// Returns a value indicating if the event is in the process of being fired.
        /// </summary>
        /// <param name="eventid">The event id to check whether its fired due or not.</param>
        /// <returns>True if the event is being fired.</returns>
        public bool InProgress(DockManagerEventIds eventid)
        {
            return base.InProgress((int)eventid);
        }

        #endregion InProgress

        #region IsEnabled

        /// <summary>
        /// Returns whether the specified event should fire.
        /// </summary>
        /// <param name="eventid">The event id to check.</param>
        /// <returns>True if the specified event should fire; otherwise, false.</returns>
        public bool IsEnabled(DockManagerEventIds eventid)
        {
            return base.IsEnabled((int)eventid);
        }

        #endregion IsEnabled

        #region SetEnabled

        /// <summary>
        /// Sets whether the specified event should fire.
        /// </summary>
        /// <param name="eventid">The event id to set the flag for.</param>
        /// <param name="enabled">Specifies whether the specified should fire.</param>
        public void SetEnabled(DockManagerEventIds eventid, bool enabled)
        {
            base.SetEnabled((int)eventid, enabled);
        }

        /// <summary>
        /// Returns whether the specified event should fire.
        /// </summary>
        /// <param name="group">The group of events you want to check.</param>
        /// <returns>True if the specified group of events should fire.</returns>
        public bool IsEnabled(DockManagerEventGroups group)
        {
            switch (group)
            {
                case DockManagerEventGroups.AllEvents:
                    // AllEvents uses the base master switch and leaves the per-event flags as they
                    // were. Turning it back on restores each event's own setting.
                    return this.AllEventsEnabled;

                case DockManagerEventGroups.BeforeEvents:
                    // The Before and After groups are checked through their fixed index lists, so
                    // any new Before or After id must be added to the matching list.
                    return this.IsEnabled(this.BeforeEventIndexes);

                case DockManagerEventGroups.AfterEvents:
                    return this.IsEnabled(this.AfterEventIndexes);
            }

            // An unrecognised group reports false here, and SetEnabled ignores it without changing
            // anything.
            return false;
        }

        /// <summary>
        /// Sets whether the specified event should fire.
        /// </summary>
        /// <param name="group">The group of event you want set the enabled state for.</param>
        /// <param name="enabled">Specifies whether the specified group of events should fire.</param>
        public void SetEnabled(DockManagerEventGroups group, bool enabled)
        {
            switch (group)
            {
                case DockManagerEventGroups.AllEvents:
                    this.AllEventsEnabled = enabled;
                    break;

                case DockManagerEventGroups.BeforeEvents:
                    this.SetEnabled(this.BeforeEventIndexes, enabled);
                    break;

                case DockManagerEventGroups.AfterEvents:
                    this.SetEnabled(this.AfterEventIndexes, enabled);
                    break;
            }
        }

        #endregion SetEnabled

        #region AfterEventIndexes

        /// <summary>
        /// Returns the collection of indexes for the 'After...' events of this collection.
        /// </summary>
        protected int[] AfterEventIndexes
        {
            get
            {
                if (afterEventIndexes == null)
                {
                    // NOTE: Keep the indexes in numerical order
                    afterEventIndexes = new int[]
                    {
                        (int)DockManagerEventIds.AfterAutoHide,
                        (int)DockManagerEventIds.AfterCaptionGroupExpanded,
                        (int)DockManagerEventIds.AfterCaptionGroupCollapsed,
                        (int)DockManagerEventIds.AfterDrag,
                        (int)DockManagerEventIds.AfterSafeModeChange,
                    };
                }

                return afterEventIndexes;
            }
        }

        #endregion AfterEventIndexes

        #region BeforeEventIndexes

        /// <summary>
        /// Returns the collection of indexes for the 'Before...' events of this collection.
        /// </summary>
        protected int[] BeforeEventIndexes
        {
            get
            {
                if (beforeEventIndexes == null)
                {
                    // NOTE: Keep the indexes in numerical order
                    beforeEventIndexes = new int[]
                    {
                        (int)DockManagerEventIds.BeforeDrag,
                        (int)DockManagerEventIds.BeforeCaptionsDockedChange,
                        (int)DockManagerEventIds.BeforeInitializePane,
                        (int)DockManagerEventIds.BeforeCaptionButtonToolTipDisplayed,
                        (int)DockManagerEventIds.BeforeUnpinnedTabHover,
                        (int)DockManagerEventIds.BeforeControlPaneActivated,
                    };
                }

                return beforeEventIndexes;
            }
        }

        #endregion BeforeEventIndexes

        #region Event Redirectors

        #region IncrementInProgress

        /// <summary>
        /// Every increment must be paired with a DecrementInProgress for the same id, even when the
        /// handler throws. Otherwise InProgress keeps reporting true.
        /// </summary>
        internal void IncrementInProgress(DockManagerEventIds eventid)
        {
            base.IncrementInProgress((int)eventid);
        }

        #endregion IncrementInProgress

        #region DecrementInProgress

        internal void DecrementInProgress(DockManagerEventIds eventid)
        {
            base.DecrementInProgress((int)eventid);
        }

        #endregion DecrementInProgress

        #region CanFireEvent

        internal bool CanFireEvent(DockManagerEventIds eventid)
        {
            // Only the enabled flag is checked here; an event already in progress can still fire
            // again.
            return this.IsEnabled(eventid);
        }

        #endregion CanFireEvent

        #endregion Event Redirectors

        #endregion Methods
    }

    #endregion DockEventManager Class
}
