/*
 * Keeps the tile panel's header button Clicked and Clicking handlers in its own event list and
 * raises them on request. Callers subscribe through the two events, then pass a notification id
 * and its arguments to FireEvent, which looks up the matching handler and calls it with the owning
 * panel as sender. Dispose releases the handler list.
 */
using System;
using System.ComponentModel;

namespace Infragistics.Win.Misc.TilePanel.UIActionNotification
{
	/// <summary>
	/// Notifier class that will fire events from the ultratilepanel that
	/// are wrapped to the UIAction notification model
	/// </summary>
	internal class TilePanelUIActionNotifier
	{
		/// <summary>
		/// Passed as the sender of each raised event.
		/// </summary>
		private UltraTilePanel control;
		private EventHandlerList events = new EventHandlerList();

		static private readonly object EVENTKEY_TileHeaderButtonClicked = new object();
		static private readonly object EVENTKEY_TileHeaderButtonClicking = new object();

		internal TilePanelUIActionNotifier(UltraTilePanel control)
		{
            this.control = control;
		}

        public event TileHeaderButtonClickedHandler TileHeaderButtonClicked
        {
            add
            {
                this.events.AddHandler(TilePanelUIActionNotifier.EVENTKEY_TileHeaderButtonClicked, value);
            }
            remove
            {
                this.events.RemoveHandler(TilePanelUIActionNotifier.EVENTKEY_TileHeaderButtonClicked, value);
            }
        }

        public event TileHeaderButtonClickingHandler TileHeaderButtonClicking
        {
            add
            {
                this.events.AddHandler(TilePanelUIActionNotifier.EVENTKEY_TileHeaderButtonClicking, value);
            }
            remove
            {
                this.events.RemoveHandler(TilePanelUIActionNotifier.EVENTKEY_TileHeaderButtonClicking, value);
            }
        }

		/// <summary>
		/// Any other notification id is ignored, since only the two header button notifications
		/// have handlers here.
		/// </summary>
		public void FireEvent(TilePanelUINotification notificationId, EventArgs args)
		{
			// Null arguments mean nothing is raised, even when handlers are attached.
			if (null == args)
				return;

			switch (notificationId)
			{
				case TilePanelUINotification.TileHeaderButtonClicked:
					{
						// The args are cast with as, so arguments of another type reach the
						// handler as null.
						TileHeaderButtonClickedHandler handler = 
								this.events[EVENTKEY_TileHeaderButtonClicked] as TileHeaderButtonClickedHandler;
						if (null != handler)
							handler(this.control, args as TileHeaderButtonClickedEventArgs );
					}
					break;
				case TilePanelUINotification.TileHeaderButtonClicking:
					{
						TileHeaderButtonClickingHandler handler = 
								this.events[EVENTKEY_TileHeaderButtonClicking] as TileHeaderButtonClickingHandler;
						if (null != handler)
							handler(this.control, args as TileHeaderButtonClickingEventArgs );
					}
					break;
			}
		}

        public void Dispose()
        {
            this.events.Dispose();
        }

	}
}
