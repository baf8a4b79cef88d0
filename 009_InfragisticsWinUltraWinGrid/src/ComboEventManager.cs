using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event manager of the <see cref="UltraCombo"/>: enables and disables its events and tracks which are in progress.
	/// </summary>
	public class ComboEventManager : EventManagerBase
	{
		/// <summary>
		/// Initializes an instance of the <see cref="ComboEventManager"/> class for the specified <see cref="UltraCombo"/>
		/// </summary>
		/// <param name="combo">The combo whose events are managed.</param>
		public ComboEventManager( UltraCombo combo ) : base( (int)ComboEventIds.MouseLeaveElement + 1 )
		{
		}

		/// <summary>
		/// Determines if the notifications for the specific event are currently being sent.
		/// </summary>
		/// <param name="eventid">Specific event.</param>
		public bool InProgress( ComboEventIds eventid )
		{
			return base.InProgress( (int)eventid );
		}

		/// <summary>
		/// Determines if the specified event is enabled.
		/// </summary>
		/// <param name="eventid">Specific event.</param>
		public bool IsEnabled( ComboEventIds eventid )
		{
			return base.IsEnabled( (int)eventid );
		}

		/// <summary>
		/// Specifies whether or not the specified event is enabled.
		/// </summary>
		/// <param name="eventid">Specific event.</param>
		/// <param name="enabled">Enable state for the event.</param>
		public void SetEnabled( ComboEventIds eventid, bool enabled )
		{
			base.SetEnabled( (int)eventid, enabled );
		}

		internal void IncrementInProgress( ComboEventIds eventid )
		{
			base.IncrementInProgress( (int)eventid );
		}

		internal void DecrementInProgress( ComboEventIds eventid )
		{
			base.DecrementInProgress( (int)eventid );
		}

		/// <summary>
		/// Returns true when the event is enabled and not already in progress.
		/// </summary>
		/// <param name="eventid">Specific event.</param>
		internal bool CanFireEvent( ComboEventIds eventid )
		{
			return this.IsEnabled( eventid ) && !this.InProgress( eventid );
		}
	}
}
