using System;
using System.Windows.Forms;
using System.Threading;

namespace Infragistics.Win.UltraWinStatusBar
{
    /// <summary>
    /// A class for maintaining a single timer for the ultra win controls.
    /// </summary>
    public class TimerManager
    {	
		/// <summary>
		/// The timer and both delegates are per thread, so each UI thread gets its own timer that
		/// ticks on that thread's message loop; handlers added on one thread never fire from
		/// another thread's timer.
		/// </summary>
		[ThreadStatic]
		private static System.Windows.Forms.Timer timer = null;

		// The method/event that is executed for each tick.
		[ThreadStatic]
		private static EventHandler timeElapsedDelegate = null;

		private static void OnTick( object sender, EventArgs e )
		{
			// delegate to the installed handler, if any
			if ( null != TimerManager.timeElapsedDelegate )
				TimerManager.timeElapsedDelegate( null, EventArgs.Empty );
		}

		[ThreadStatic]
		// Ths method needs to be what raises the event since the Timer is not
		// exposed outside this class.
		private static EventHandler tickHandler = null;
		/// <summary>
		/// The first handler creates the timer if needed and starts it; later handlers are only
		/// combined into the delegate. The lock is on the type, yet the fields it guards are per
		/// thread.
		/// </summary>
		private static void AddEventHandler(EventHandler handler)
		{
			// protect against multiple threads adding event handler at once
			lock(typeof(TimerManager))
			{
				// are they adding the very first handler
				if (timeElapsedDelegate == null)
				{
					// if timer has not been created yet - create it
					if (timer == null)
					{
						timer = Utilities.CreateTimer();
                        // The tick handler is cached so the same delegate instance can be unhooked
                        // again when the timer is torn down.
                        if (tickHandler == null)
                        {
                            tickHandler = new System.EventHandler(TimerManager.OnTick);
                        }
                        timer.Tick += tickHandler;
					}
					
					// start timer
					timer.Interval = 500; // Autoscroll was too fast
					timer.Start();

					// set the delegate
					timeElapsedDelegate = handler;
				}
					// they are just adding another handler
				else
				{
					timeElapsedDelegate += handler;
				}
			}
		}
		
		/// <summary>
		/// Removing a handler that was never added leaves the delegate unchanged. When the delegate
		/// becomes empty, the timer is stopped, unhooked, disposed and cleared, so the next add
		/// builds a new one.
		/// </summary>
		private static void RemoveEventHandler(EventHandler handler)
		{
			// protect against multiple threads removing event handler at once
			lock(typeof(TimerManager))
			{
				// if they are removing an existing handler
				// then remove it -
				// otherwise just wait for them to add one to it
				if (timeElapsedDelegate != null)
					timeElapsedDelegate -= handler;

				// if that was the last household then close the door and turn out the lights
				if (timeElapsedDelegate == null && timer != null)
				{
					// stop timer and remove it so we are no longer referencing it
					timer.Stop();

					// Need to remove the event handler from the timer, otherwise the timer will
					// still have a reference to the TimerManager through the event handler delegate.
					timer.Tick -= tickHandler;

					// FxCop - Call Dispose methods
					timer.Dispose();
					timer = null;
				}
			}
		}

		/// <summary>
		/// Subscribing starts the shared timer for this thread, and removing the last subscriber
		/// disposes it, so every add needs a matching remove.
		/// </summary>
		public static event EventHandler TimeElapsed
		{
			add
			{
				AddEventHandler( value );
			}
			remove
			{
				RemoveEventHandler( value );
			}
		}
    }
}
