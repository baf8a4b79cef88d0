using Infragistics.Shared;

namespace Infragistics.Win.UltraColorPalette
{
	/// <summary>
	/// EventManager for UltraColorPalette
	/// </summary>
	public class UltraColorPaletteEventManager : EventManagerBase
	{
		/// <summary>
		/// Initializes an instance of the <see cref="UltraColorPaletteEventManager"/> class for the specified <see cref="UltraColorPalette"/>
		/// </summary>
		/// <param name="colorPalette"></param>
		public UltraColorPaletteEventManager( UltraColorPalette colorPalette ) : base( 5 )
		{
		}

		#region Methods

		#region InProgress
		/// <summary>
		/// Determines if the notifications for the specific event are currently being sent.
		/// </summary>
		/// <param name="eventid">Specific event.</param>
		/// <returns>True if the specific event is currently being fired - it is in the process of occurring.</returns>
		/// 
		/// <seealso cref="ColorPaletteEventIds"/>
		/// <seealso cref="SetEnabled(EventGroups, bool)"/>
		public bool InProgress( ColorPaletteEventIds eventid )
		{
			return base.InProgress( (int)eventid );
		}

		/// <summary>
		/// Determines if the specified event is enabled.
		/// </summary>
		/// <param name="eventid">Specific event.</param>
		/// <returns>True if the specified event is enabled and will occur.</returns>
		/// 
		/// <seealso cref="ColorPaletteEventIds"/>
		/// <seealso cref="SetEnabled(ColorPaletteEventIds, bool)"/>
		public bool IsEnabled( ColorPaletteEventIds eventid )
		{
			return base.IsEnabled( (int)eventid );
		}

		/// <summary>
		/// Specifies whether or not the specified event is enabled.
		/// </summary>
		/// <param name="eventid">Specific event.</param>
		/// <param name="enabled">Enable state for the event.</param>
		/// 
		/// <seealso cref="ColorPaletteEventIds"/>
		/// <seealso cref="IsEnabled(ColorPaletteEventIds)"/>
		public void SetEnabled( ColorPaletteEventIds eventid, bool enabled )
		{
			base.SetEnabled( (int)eventid, enabled );
		}

		/// <summary>
		/// Determines if the events in the specified <see cref="EventGroups">event group</see> are enabled.
		/// </summary>
		/// <param name="group">Group of events</param>
		/// <returns></returns>
		/// 
		/// <seealso cref="EventGroups"/>
		/// <seealso cref="SetEnabled(EventGroups, bool)"/>
		public bool IsEnabled( EventGroups group )
		{
			// Only the AllEvents group is tracked; every other group reports false.
			return group == EventGroups.AllEvents 
				&& this.AllEventsEnabled;
		}

		/// <summary>
		/// Specifies whether or not the events in the specified <see cref="EventGroups">event group</see> are enabled.
		/// </summary>
		/// <param name="group"></param>
		/// <param name="enabled"></param>
		/// 
		/// <seealso cref="EventGroups"/>
		/// <seealso cref="IsEnabled(EventGroups)"/>
		public void SetEnabled( EventGroups group, bool enabled )
		{
			// UltraColorPaletteEventManager supports AllEvents,
			// the other members of the EventGroups enumeration are ignored,
			// and we just don't change the state.
			if ( group == EventGroups.AllEvents)
				this.AllEventsEnabled = enabled;
		}

		#region Internal
		/// <summary>
		/// Must be balanced with DecrementInProgress so InProgress stays accurate.
		/// </summary>
		internal void IncrementInProgress( ColorPaletteEventIds eventid )
		{
			base.IncrementInProgress( (int)eventid );
		}
		internal void DecrementInProgress( ColorPaletteEventIds eventid )
		{
			base.DecrementInProgress( (int)eventid );
		}
		internal bool CanFireEvent( ColorPaletteEventIds eventid )
		{
			// Depends only on the event's enabled state.
			return this.IsEnabled( eventid );
		}
		#endregion // Internal
		#endregion // InProgress

		#endregion // Methods
	}
}
