/*
 * Gives the status bar's event ids and event groups typed access to the shared enable and
 * in-progress tracking in EventManagerBase. Each method casts a StatusBarEventIds value to int and
 * hands it to the base, which is sized to the count of that enum's values. The group methods turn
 * AllEvents, BeforeEvents or AfterEvents into the base's all-events flag or one of two fixed index
 * arrays. Those arrays are built lazily and held in static fields, so every manager instance
 * shares them.
 */
#region Imports

using System;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Drawing.Design;
using Infragistics.Win;
using System.Drawing.Printing;
using System.Windows.Automation;
using System.Windows.Automation.Provider;

#endregion //Imports

namespace Infragistics.Win.UltraWinStatusBar
{
    #region StatusBarEventManager
    public class StatusBarEventManager : Infragistics.Shared.EventManagerBase
    {
        #region Constructor
        public StatusBarEventManager( UltraStatusBar control )
            : base( Enum.GetValues( typeof( StatusBarEventIds ) ).Length )
        {
            // The null check runs before the field is set, so StatusBar never returns null on a
            // constructed manager.
            if ( control == null )
                throw new ArgumentNullException( SR.GetString("LE_V2_Exception_0") );
            this.control = control;
        }
        #endregion Constructor

        #region Properties
        public UltraStatusBar StatusBar
        {
            get { return this.control; }
        }
        #endregion Properties

        #region Methods
        public bool InProgress( StatusBarEventIds eventid )
        {
            return base.InProgress( (int)eventid );
        }
        public bool IsEnabled( StatusBarEventIds eventid )
        {
            return base.IsEnabled( (int)eventid );
        }
        public void SetEnabled( StatusBarEventIds eventid, bool enabled )
        {
            base.SetEnabled( (int)eventid, enabled );
        }
        /// <summary>
        /// AllEvents reads the base's single flag; the other two groups pass their whole index
        /// array to the base's array overload.
        /// </summary>
        public bool IsEnabled( StatusBarEventGroups group )
        {
            switch ( group )
            {
                case StatusBarEventGroups.AllEvents:
                    return this.AllEventsEnabled;
                case StatusBarEventGroups.BeforeEvents:
                    return this.IsEnabled( this.BeforeEventIndexes );
                case StatusBarEventGroups.AfterEvents:
                    return this.IsEnabled( this.AfterEventIndexes );
                // A group value outside the three handled cases reports false here, while
                // SetEnabled below silently ignores it.
                default:
                    return false;
            }
        }
        public void SetEnabled( StatusBarEventGroups group, bool enabled )
        {
            switch ( group )
            {
                case StatusBarEventGroups.AllEvents:
                    this.AllEventsEnabled = enabled;
                    break;
                case StatusBarEventGroups.BeforeEvents:
                    this.SetEnabled( this.BeforeEventIndexes, enabled );
                    break;
                case StatusBarEventGroups.AfterEvents:
                    this.SetEnabled( this.AfterEventIndexes, enabled );
                    break;
            }
        }
        #endregion Methods

        #region Protected

        #region Properties

        protected int[] AfterEventIndexes
        {
            get
            {
                // The array is built on first read and then reused; because the field is static,
                // every manager gets the same array instance.
                if ( afterEventIndexes == null )
                    afterEventIndexes = new int[] { (int)StatusBarEventIds.Click,
                                                    (int)StatusBarEventIds.DoubleClick,
                                                    (int)StatusBarEventIds.MouseDown };

                return afterEventIndexes;
            }
        }

        protected int[] BeforeEventIndexes
        {
            get
            {
                // This group holds four ids: OwnerDrawPanel, MouseEnterElement, QueryPositionPanel
                // and QueryPositionGrip. Code that needs a new id switched on or off with
                // BeforeEvents must add it here.
                if ( beforeEventIndexes == null )
                    beforeEventIndexes = new int[] { (int)StatusBarEventIds.OwnerDrawPanel,
                                                     (int)StatusBarEventIds.MouseEnterElement,
                                                     (int)StatusBarEventIds.QueryPositionPanel,
                                                     (int)StatusBarEventIds.QueryPositionGrip };

                return beforeEventIndexes;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// These adjust the base's per-event counter that InProgress reads, so each increment needs
        /// a matching decrement.
        /// </summary>
        internal void IncrementInProgress( StatusBarEventIds eventid )
        {
            base.IncrementInProgress( (int)eventid );
        }
        internal void DecrementInProgress( StatusBarEventIds eventid )
        {
            base.DecrementInProgress( (int)eventid );
        }

        /// <summary>
        /// Only the enabled flag is checked; an event that is already in progress can still fire.
        /// </summary>
        public bool CanFireEvent( StatusBarEventIds eventid )
        {
            return this.IsEnabled( eventid );
        }

        #endregion Methods

        #endregion Protected

        #region Private Vars

        // members
        private UltraStatusBar control;
        private static int[] beforeEventIndexes;
        private static int[] afterEventIndexes;

        #endregion Private Vars
    }
    #endregion StatusBarEventManager
}
