using System;
using Infragistics.Shared;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Enables and disables the events of an <see cref="UltraFormattedTextEditorBase"/> control
	/// and tells whether one is being raised.
	/// </summary>
	public class EventManager : EventManagerBase
	{
		private UltraFormattedTextEditorBase control;

		/// <summary>
		/// Creates the event manager of the control.
		/// </summary>
		public EventManager( UltraFormattedTextEditorBase control ) : base( Enum.GetValues( typeof( EventIds ) ).Length )
		{
			this.control = control;
		}

		/// <summary>
		/// Whether the event is being raised.
		/// </summary>
		public bool InProgress( EventIds eventId )
		{
			return base.InProgress( (int)eventId );
		}

		/// <summary>
		/// Whether the event is enabled.
		/// </summary>
		public bool IsEnabled( EventIds eventId )
		{
			return base.IsEnabled( (int)eventId );
		}

		/// <summary>
		/// Enables the event.
		/// </summary>
		public void Enable( EventIds eventId )
		{
			base.SetEnabled( (int)eventId, true );
		}

		/// <summary>
		/// Disables the event; it is not raised until it is enabled again.
		/// </summary>
		public void Disable( EventIds eventId )
		{
			base.SetEnabled( (int)eventId, false );
		}

		internal bool CanFireEvent( EventIds eventId )
		{
			return this.IsEnabled( eventId );
		}

		internal void IncrementInProgress( EventIds eventId )
		{
			base.IncrementInProgress( (int)eventId );
		}

		internal void DecrementInProgress( EventIds eventId )
		{
			base.DecrementInProgress( (int)eventId );
		}
	}
}
