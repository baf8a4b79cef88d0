/*
 * Keeps the enabled and in-progress state of the navigation bar's events by forwarding enum ids as
 * integers to EventManagerBase, and routes raised events to the matching On... method of the
 * owning control. FireEvent checks that the id is enabled and defined, raises the in-progress
 * count around the handler call, and casts the event args to the type that handler expects. Event
 * groups map to two static id arrays that all instances share and that are built on first read.
 * Parse-error reporting fires its event before it decides whether to show a message box.
 */
using System;

using Infragistics.Win.Printing;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.Misc.UltraWinNavigationBar;
using Infragistics.Shared;
using Infragistics.Win.Layout;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// Class for manipulating the state of <see cref="UltraNavigationBarEventIds">UltraNavigationBar events</see> and their associated
	/// filter objects.
	/// </summary>
	public class UltraNavigationBarEventManager : EventManagerBase
	{
		/// <summary>
		/// Shared by every event manager instance and filled lazily by BeforeEvents and
		/// AfterEvents; both stay null until first read.
		/// </summary>
		private static int [] beforeEvents = null;
		private static int [] afterEvents = null;

		private UltraNavigationBar navigationBar;

		#region Event Keys

		/// <summary>
		/// Each key is a distinct new object, so keys are told apart only by reference.
		/// </summary>
		internal static readonly object EVENT_MOUSEENTERELEMENT	= new object();
		internal static readonly object EVENT_MOUSELEAVEELEMENT	= new object();
		internal static readonly object EVENT_ACTIONBUTTONCLICKED = new object();
		internal static readonly object EVENT_ENTERINGEDITMODE = new object();
		internal static readonly object EVENT_ENTEREDEDITMODE = new object();
		internal static readonly object EVENT_EXITINGEDITMODE = new object();
		internal static readonly object EVENT_EXITEDEDITMODE = new object();
		internal static readonly object EVENT_INITIALIZELOCATIONS = new object();
		internal static readonly object EVENT_LOCATIONACTIVELOCATIONCHANGING = new object();
		internal static readonly object EVENT_LOCATIONACTIVELOCATIONCHANGED = new object();
		internal static readonly object EVENT_LOCATIONEXPANDING = new object();
		internal static readonly object EVENT_LOCATIONEXPANDED = new object();
		internal static readonly object EVENT_SELECTEDLOCATIONCHANGING = new object();
		internal static readonly object EVENT_SELECTEDLOCATIONCHANGED = new object();
		internal static readonly object EVENT_NAVIGATIONPATHPARSEERROR = new object();        
		internal static readonly object EVENT_LOCATIONCOLLAPSED = new object();
		internal static readonly object EVENT_LOCATIONTOOLTIPDISPLAYING = new object();
		internal static readonly object EVENT_ACTIONBUTTONTOOLTIPDISPLAYING = new object();
		internal static readonly object EVENT_PREVIOUSLOCATIONSDROPDOWNBUTTONTOOLTIPDISPLAYING = new object();
		#endregion Event Keys

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="navigationBar"></param>
		public UltraNavigationBarEventManager( UltraNavigationBar navigationBar ) : base( 19 )
		{
			this.navigationBar = navigationBar;
		}

		/// <summary>
		/// The Navigation Bar control associated with this event manager.
		/// </summary>
		internal UltraNavigationBar NavigationBar
		{
			get { return navigationBar; }
		}

		/// <summary>
		/// Returns true if the specified event is in progress.
		/// </summary>
		/// <param name="eventId">Indicates the event</param>
		/// <returns>True if the event is in progress</returns>
		public bool InProgress( UltraNavigationBarEventIds eventId )
		{
			// The enum is cast to int, so the enum's numeric values are the slot numbers the base
			// class tracks.
			return base.InProgress( (int)eventId );
		}

		/// <summary>
		/// Returns true if the specified event is enabled.
		/// </summary>
		/// <param name="eventId">Indicates the event</param>
		/// <returns>True if the event is enabled</returns>
		public bool IsEnabled( UltraNavigationBarEventIds eventId )
		{
			return base.IsEnabled( (int)eventId );
		}

		/// <summary>
		/// Enables the specified event.
		/// </summary>
		/// <param name="eventId">Indicates the event</param>
		public void Enable( UltraNavigationBarEventIds eventId )
		{
			base.SetEnabled( (int)eventId, true );
		}

		/// <summary>
		/// Disables the specified event.
		/// </summary>
		/// <param name="eventId">Indicates the event</param>
		public void Disable( UltraNavigationBarEventIds eventId )
		{
			base.SetEnabled( (int)eventId, false );
		}

		/// <summary>
		/// Returns true if the specified event group is enabled.
		/// </summary>
		/// <param name="eventGroup">Indicates the group</param>
		/// <returns>True if the event group is enabled</returns>
		public bool IsEnabled( EventGroups eventGroup )
		{
			// Groups other than the three handled return false. The Before and After groups are
			// checked through the base overload that takes an array of ids.
			switch ( eventGroup )
			{
				case EventGroups.AllEvents:
					return AllEventsEnabled;
				case EventGroups.BeforeEvents:
					return IsEnabled( BeforeEvents );
				case EventGroups.AfterEvents:
					return IsEnabled( AfterEvents );
			}

			return false;
		}

		/// <summary>
		/// Enables the specified event group.
		/// </summary>
		/// <param name="eventGroup">Indicates the group</param>
		public void Enable( EventGroups eventGroup )
		{
			// A group value outside these cases falls through the switch and changes nothing.
			switch ( eventGroup )
			{
				case EventGroups.AllEvents:
					AllEventsEnabled = true;
					break;
				case EventGroups.BeforeEvents:
					SetEnabled( BeforeEvents, true );
					break;
				case EventGroups.AfterEvents:
					SetEnabled( AfterEvents, true );
					break;
			}
		}

		/// <summary>
		/// Disables the specified event group.
		/// </summary>
		/// <param name="eventGroup">Indicates the group</param>
		public void Disable( EventGroups eventGroup )
		{
			// As with Enable, a group outside the three cases is ignored. AllEvents sets the
			// single base flag rather than each id.
			switch ( eventGroup )
			{
				case EventGroups.AllEvents:
					AllEventsEnabled = false;
					break;
				case EventGroups.BeforeEvents:
					SetEnabled( BeforeEvents, false );
					break;
				case EventGroups.AfterEvents:
					SetEnabled( AfterEvents, false );
					break;
			}
		}

		/// <summary>
		/// FireEvent uses this increment and the matching decrement around each handler call.
		/// </summary>
		internal void IncrementInProgress( UltraNavigationBarEventIds eventId )
		{
			base.IncrementInProgress( (int)eventId );
		}

		internal void DecrementInProgress( UltraNavigationBarEventIds eventId )
		{
			base.DecrementInProgress( (int)eventId );
		}

		/// <summary>
		/// Only the enabled flag is checked. An event that is already in progress is not blocked
		/// here.
		/// </summary>
		internal bool CanFireEvent( UltraNavigationBarEventIds eventId )
		{
			return IsEnabled( eventId );
		}

		internal void FireEvent( UltraNavigationBarEventIds id, EventArgs e )
		{
			// A disabled event returns without calling the handler, so Cancel and any other output
			// field on e keep the values the caller set.
			if ( false == CanFireEvent( id ) )
				return;

			// An integer cast to the enum that names no member is dropped quietly and never
			// reaches the switch.
			if ( false == Enum.IsDefined( typeof( UltraNavigationBarEventIds ), id ) )
				return;

			// This locks the specified event so that it cannot re-occur while firing.
			IncrementInProgress( id );
			// The try/finally pairs every increment with a decrement, so an exception from a
			// handler or from a failed cast cannot leave InProgress stuck at true.
			try
			{
				// Each case casts e to the args type its handler takes. Passing another args type
				// throws InvalidCastException, and the finally block still runs. A defined id with
				// no case here does nothing.
				switch ( id )
				{
					case UltraNavigationBarEventIds.ActionButtonClicked:
						navigationBar.OnActionButtonClicked( (ActionButtonEventArgs)e );
						break;

					case UltraNavigationBarEventIds.EnteringEditMode:
						navigationBar.OnEnteringEditMode( (CancelableEditModeEventArgs)e );
						break;

					case UltraNavigationBarEventIds.EnteredEditMode:
						navigationBar.OnEnteredEditMode( (EditModeEventArgs)e );
						break;

					case UltraNavigationBarEventIds.ExitingEditMode:
						navigationBar.OnExitingEditMode( (ExitingEditModeEventArgs)e );
						break;

					case UltraNavigationBarEventIds.ExitedEditMode:
						navigationBar.OnExitedEditMode( (EditModeEventArgs)e );
						break;
					
					case UltraNavigationBarEventIds.InitializeLocations:
						navigationBar.OnInitializeLocations( (InitializeLocationsEventArgs)e );
						break;

					case UltraNavigationBarEventIds.ActiveLocationChanging:
						navigationBar.OnActiveLocationChanging( (ActiveLocationChangingEventArgs)e );
						break;

					case UltraNavigationBarEventIds.ActiveLocationChanged:
						navigationBar.OnActiveLocationChanged( (ActiveLocationChangedEventArgs)e );
						break;

					case UltraNavigationBarEventIds.LocationExpanding:
						navigationBar.OnLocationExpanding( (LocationExpandingEventArgs)e );
						break;

					case UltraNavigationBarEventIds.LocationExpanded:
						navigationBar.OnLocationExpanded( (LocationExpandedEventArgs)e );
						break;

					case UltraNavigationBarEventIds.SelectedLocationChanging:
						navigationBar.OnSelectedLocationChanging( (SelectedLocationChangingEventArgs)e );
						break;

					case UltraNavigationBarEventIds.SelectedLocationChanged:
						navigationBar.OnSelectedLocationChanged( (SelectedLocationChangedEventArgs)e );
						break;

					case UltraNavigationBarEventIds.NavigationPathParseError:
						navigationBar.OnNavigationPathParseError( (NavigationPathParseErrorEventArgs)e );
						break;
					
					case UltraNavigationBarEventIds.LocationCollapsed:
						navigationBar.OnLocationCollapsed( (LocationCollapsedEventArgs)e );
						break;

					case UltraNavigationBarEventIds.LocationToolTipDisplaying:
						navigationBar.OnLocationToolTipDisplaying( (LocationToolTipDisplayingEventArgs)e );
						break;

					case UltraNavigationBarEventIds.ActionButtonToolTipDisplaying:
						navigationBar.OnActionButtonToolTipDisplaying( (ActionButtonToolTipDisplayingEventArgs)e );
						break;
					
					case UltraNavigationBarEventIds.PreviousLocationsDropDownButtonToolTipDisplaying:
						navigationBar.OnPreviousLocationsDropDownButtonToolTipDisplaying( (ToolTipDisplayingEventArgs)e );
						break;	
				}
			}
			finally
			{
				DecrementInProgress( id );
			}
		}

		internal void FireNavigationPathParseErrorEvent( NavigationPathParseErrorEventArgs args )
		{
			// Fired first so that handlers can change DisplayErrorMessage, ErrorMessage and
			// ErrorMessageCaption before the check below reads them.
			FireEvent( UltraNavigationBarEventIds.NavigationPathParseError, args );

			// Display the message box if indicated
			//
			if ( args.DisplayErrorMessage )
			{
				// Also runs when the parse-error event is disabled, because FireEvent then returns
				// early and the args keep the values the caller put in them.
				Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show(
					args.ErrorMessage, 
					args.ErrorMessageCaption,System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error );
			}
		}

		/// <summary>
		/// Retrieve the events that should be considered "after events".
		/// </summary>
		public int[] AfterEvents
		{
			get
			{
				// Built once on first read and stored in the static field, so every instance gets
				// the same array object. Changing its elements changes the group for all
				// instances.
				if ( afterEvents == null )
				{
					// ActionButtonClicked, InitializeLocations, NavigationPathParseError and
					// LocationCollapsed appear neither in this array nor in BeforeEvents, so group
					// calls never pass their ids.
					afterEvents = new int[]
					{
						(int)UltraNavigationBarEventIds.EnteredEditMode,
						(int)UltraNavigationBarEventIds.ExitedEditMode,
						(int)UltraNavigationBarEventIds.EnteredEditMode,
						(int)UltraNavigationBarEventIds.ActiveLocationChanged,
						(int)UltraNavigationBarEventIds.LocationExpanded,
						(int)UltraNavigationBarEventIds.SelectedLocationChanged
					};
				}
				return afterEvents;
			}
		}

		/// <summary>
		/// Retrieve the events that should be considered "before events".
		/// </summary>
		public int[] BeforeEvents
		{
			get
			{
				if ( beforeEvents == null )
				{
					// The three tooltip-displaying events count as before events here, together
					// with the changing and expanding events and the edit-mode entering and
					// exiting events.
					beforeEvents = new int[]
					{ 	
						(int)UltraNavigationBarEventIds.EnteringEditMode,
						(int)UltraNavigationBarEventIds.ExitingEditMode,
						(int)UltraNavigationBarEventIds.EnteringEditMode,
						(int)UltraNavigationBarEventIds.ActiveLocationChanging,
						(int)UltraNavigationBarEventIds.LocationExpanding,
						(int)UltraNavigationBarEventIds.SelectedLocationChanging,
						(int)UltraNavigationBarEventIds.LocationToolTipDisplaying,
						(int)UltraNavigationBarEventIds.ActionButtonToolTipDisplaying,
						(int)UltraNavigationBarEventIds.PreviousLocationsDropDownButtonToolTipDisplaying
					};
				}
				return beforeEvents;
			}
		}
		}
}
