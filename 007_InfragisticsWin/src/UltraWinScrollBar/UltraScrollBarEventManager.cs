using System;

using Infragistics.Shared;


namespace Infragistics.Win.UltraWinScrollBar
{

    /// <summary>
	/// Event manager class for the UltraScrollBar control.
	/// </summary>
	public class UltraScrollBarEventManager : EventManagerBase
	{
		#region Private Members

		/// <summary>
		/// Set once by the constructor and never null afterwards; the constructor rejects a null
		/// owner.
		/// </summary>
		private UltraScrollBar owningControl = null;

		/// <summary>
		/// Shared by every event manager instance and filled lazily on first use; the contents
		/// depend only on the enum, so all instances see the same indexes.
		/// </summary>
		private static int[] beforeEventIndexes;
		private static int[] afterEventIndexes;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Creates a new EventManager instance.
		/// </summary>
		/// <param name="owningControl">Reference to the control that owns this event manager instance.</param>
		public UltraScrollBarEventManager(UltraScrollBar owningControl) : base(System.Enum.GetValues(typeof(UltraScrollBarEventIds)).Length) 
		{
			if (owningControl == null)
			{
				throw new System.ArgumentNullException();
			}
			this.owningControl = owningControl;
		}
		#endregion

		#region Public Properties
				
		/// <summary>
		/// Returns a reference to the control that owns this event manager instance.
		/// </summary>
		[System.ComponentModel.Browsable( false )]
		public UltraScrollBar UltraScrollBar
		{
			get
			{ 
				return this.owningControl; 
			}
		}
		#endregion

		#region InProgress Functions

		/// <summary>
		/// Returns true if the specified event is in progress.
		/// </summary>
		/// <param name="eventid">The event to inquire about.</param>
		public bool InProgress(UltraScrollBarEventIds eventid)
		{
			return base.InProgress((int)eventid);
		}  
		#endregion
		
		#region IsEnabled/SetEnabled Functions

		/// <summary>
		/// Returns true if the specified event is enabled.
		/// </summary>
		/// <param name="eventid">The event to inquire about.</param>
		public bool IsEnabled(UltraScrollBarEventIds eventid)
		{
			return base.IsEnabled((int)eventid);
		}        

		/// <summary>
		/// Enables/disables the specified event.
		/// </summary>
		/// <param name="eventid">The event whose enabled status to set.</param>
		/// <param name="enabled">True to enable the event, false to disable it.</param>
		public void SetEnabled(UltraScrollBarEventIds eventid, bool enabled)
		{
			base.SetEnabled((int)eventid, enabled);
		}

		/// <summary>
		/// Returns true if the specified event group is enabled, false otherwise.
		/// </summary>
		/// <param name="group">The group whose enabled status to return.</param>
		public bool IsEnabled(UltraScrollBarEventGroups group)
		{
			// AllEvents maps to the base flag for every event, while the two named groups act only
			// on the indexes listed in their arrays; any other group value reports false.
			switch (group)
			{
				case UltraScrollBarEventGroups.AllEvents:
					return this.AllEventsEnabled;
				case UltraScrollBarEventGroups.BeforeEvents:
					return this.IsEnabled(this.BeforeEventIndexes);
				case UltraScrollBarEventGroups.AfterEvents:
					return this.IsEnabled(this.AfterEventIndexes);
				default:
					return false;
			}
		}

		/// <summary>
		/// Enables/disables the specified event group.
		/// </summary>
		/// <param name="group">The group whose enabled status to set.</param>
		/// <param name="enabled">True to enable the event group, false to disable it.</param>
		public void SetEnabled(UltraScrollBarEventGroups group, bool enabled)
		{
			// An unknown group value is ignored without error, so setting it changes nothing.
			switch (group)
			{
				case UltraScrollBarEventGroups.AllEvents:
					this.AllEventsEnabled = enabled;
					break;
				case UltraScrollBarEventGroups.BeforeEvents:
					this.SetEnabled(this.BeforeEventIndexes, enabled);
					break;
				case UltraScrollBarEventGroups.AfterEvents:
					this.SetEnabled(this.AfterEventIndexes, enabled);
					break;
			}
		}

		#endregion Enabled/Disable Functions

		#region Array access functions

		/// <summary>
		/// Returns an int array containing the enum values for the After events
		/// </summary>
		protected int[] AfterEventIndexes
		{
			get
			{
				// The lazy fill is not locked; two threads may each build the array, but both hold
				// the same values, so either result is usable.
				if (afterEventIndexes == null)
				{
					// Scroll and ValueChanged make up the After group; a new after event must be
					// added here or group enabling will skip it.
					afterEventIndexes = new int[] { (int)UltraScrollBarEventIds.Scroll, (int)UltraScrollBarEventIds.ValueChanged };
				}
				return afterEventIndexes;
			}
		}

		/// <summary>
		/// Returns an int array containing the enum values for the Before events
		/// </summary>
		protected int[] BeforeEventIndexes
		{
			get
			{
				if (beforeEventIndexes == null)
				{
					// ThumbDragStart is the only Before event; a new before event must be added
					// here to be covered by BeforeEvents.
					beforeEventIndexes = new int[] { (int)UltraScrollBarEventIds.ThumbDragStart };
				}
				return beforeEventIndexes;
			}
		}
		#endregion

		#region IncrementInProgress/DecrementInProgress Functions

		/// <summary>
		/// Callers must pair each increment with a decrement, even when the handler throws, or
		/// InProgress stays true for that event.
		/// </summary>
		internal void IncrementInProgress( UltraScrollBarEventIds eventid )
		{
			this.IncrementInProgress( (int)eventid );
		}       

		internal void DecrementInProgress( UltraScrollBarEventIds eventid )
		{
			this.DecrementInProgress( (int)eventid );
		}           
		#endregion IncrementInProgress/DecrementInProgress Functions

		#region MISC
		/// <summary>
		/// Determines whether the specified event should be fired. Returns false if the event id is not enabled.
		/// </summary>
		/// <param name="eventid">The id of the event that for which to make the determination.</param>
		public bool CanFireEvent( UltraScrollBarEventIds eventid )
		{
			// Only the enabled flag is consulted; an event that is already in progress can still
			// fire.
			return this.IsEnabled( eventid );
		}

		#endregion //MISC
	} //UltraScrollBarEventManager
}
