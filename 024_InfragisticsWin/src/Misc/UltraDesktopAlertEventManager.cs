using System;
using Infragistics.Shared;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Lets the events of an <see cref="UltraDesktopAlert"/> be disabled, and raises them.
	/// </summary>
	public class UltraDesktopAlertEventManager : EventManagerBase
	{
		#region Event Keys

		internal static readonly object AlertButtonClicked_Event = new object();
		internal static readonly object DesktopAlertClosing_Event = new object();
		internal static readonly object DesktopAlertClosed_Event = new object();
		internal static readonly object DropDownButtonClicked_Event = new object();
		internal static readonly object DesktopAlertLinkClicked_Event = new object();

		#endregion // Event Keys

		private UltraDesktopAlert desktopAlert;

		internal UltraDesktopAlertEventManager(UltraDesktopAlert desktopAlert) : base(Enum.GetValues(typeof(DesktopAlertEventIds)).Length)
		{
			this.desktopAlert = desktopAlert;
		}

		/// <summary>
		/// Returns whether the event is being raised.
		/// </summary>
		public bool InProgress(DesktopAlertEventIds eventId)
		{
			return base.InProgress((int)eventId);
		}

		/// <summary>
		/// Returns whether the event is enabled.
		/// </summary>
		public bool IsEnabled(DesktopAlertEventIds eventId)
		{
			return base.IsEnabled((int)eventId);
		}

		/// <summary>
		/// Enables or disables the event.
		/// </summary>
		public void SetEnabled(DesktopAlertEventIds eventId, bool enabled)
		{
			base.SetEnabled((int)eventId, enabled);
		}

		/// <summary>
		/// Raises the event on the desktop alert, unless it is disabled.
		/// </summary>
		internal void FireEvent(DesktopAlertEventIds eventId, EventArgs e)
		{
			if (!this.AllEventsEnabled || !this.IsEnabled(eventId))
				return;

			base.IncrementInProgress((int)eventId);
			try
			{
				switch (eventId)
				{
					case DesktopAlertEventIds.AlertButtonClicked:
						this.desktopAlert.OnAlertButtonClicked((AlertButtonClickedEventArgs)e);
						break;
					case DesktopAlertEventIds.DesktopAlertClosing:
						this.desktopAlert.OnDesktopAlertClosing((DesktopAlertClosingEventArgs)e);
						break;
					case DesktopAlertEventIds.DesktopAlertClosed:
						this.desktopAlert.OnDesktopAlertClosed((DesktopAlertClosedEventArgs)e);
						break;
					case DesktopAlertEventIds.DropDownButtonClicked:
						this.desktopAlert.OnDropDownButtonClicked((DropDownButtonClickedEventArgs)e);
						break;
					case DesktopAlertEventIds.DesktopAlertLinkClicked:
						this.desktopAlert.OnDesktopAlertLinkClicked((DesktopAlertLinkClickedEventArgs)e);
						break;
				}
			}
			finally
			{
				base.DecrementInProgress((int)eventId);
			}
		}
	}
}
