using System;
using Infragistics.Shared;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Lets the events of an <see cref="UltraFormattedTextEditorBase"/> be disabled, and tracks
	/// the events being raised.
	/// </summary>
	public class EventManager : EventManagerBase
	{
		private UltraFormattedTextEditorBase owner;

		/// <summary>
		/// Creates the event manager of the control.
		/// </summary>
		public EventManager(UltraFormattedTextEditorBase owner) : base(Enum.GetValues(typeof(EventIds)).Length)
		{
			if (owner == null)
				throw new ArgumentNullException("owner");

			this.owner = owner;
		}

		/// <summary>
		/// Returns whether the event is being raised.
		/// </summary>
		public bool InProgress(EventIds eventId)
		{
			return base.InProgress((int)eventId);
		}

		/// <summary>
		/// Returns whether the event is enabled.
		/// </summary>
		public bool IsEnabled(EventIds eventId)
		{
			return base.IsEnabled((int)eventId);
		}

		/// <summary>
		/// Enables or disables the event.
		/// </summary>
		public void SetEnabled(EventIds eventId, bool enabled)
		{
			base.SetEnabled((int)eventId, enabled);
		}

		/// <summary>
		/// An enabled event can be raised, also from inside its own handler.
		/// </summary>
		internal bool CanFireEvent(EventIds eventId)
		{
			return this.AllEventsEnabled && this.IsEnabled(eventId);
		}

		internal void IncrementInProgress(EventIds eventId)
		{
			base.IncrementInProgress((int)eventId);
		}

		internal void DecrementInProgress(EventIds eventId)
		{
			base.DecrementInProgress((int)eventId);
		}
	}
}
