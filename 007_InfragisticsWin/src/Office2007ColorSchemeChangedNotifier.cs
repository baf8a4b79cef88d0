using System;

namespace Infragistics.Win
{
	/// <summary>
	/// Class used to provide access to a central event that is raised when the color scheme 
	/// used in the Office2007ColorTable is changed.
	/// </summary>
	public static class Office2007ColorSchemeChangedNotifier
	{
		#region ColorSchemeChanged Event

		/// <summary>
		/// Subscribe/Unsubscribe to this event if you want to handle changes to the colors used 
		/// in the Office2007ColorTable colors.
		/// </summary>
		static public event EventHandler ColorSchemeChanged
		{
			// Handlers are held by the weak-reference delegate, so a subscriber is not kept alive
			// just because it subscribed.
			add	
			{
				Office2007ColorSchemeChangedNotifier.colorSchemeChanged.AddHandler(value);
			}

			remove
			{
				Office2007ColorSchemeChangedNotifier.colorSchemeChanged.RemoveHandler(value);
			}
		}

		/// <summary>
		/// The delegate type is passed in so handlers are stored and invoked as EventHandler.
		/// </summary>
		private static WeakReferenceMulticastDelegate<EventArgs> colorSchemeChanged
			= new WeakReferenceMulticastDelegate<EventArgs>(typeof (EventHandler));

		#endregion //ColorSchemeChanged Event

		#region RaiseColorSchemeChanged

		/// <summary>
		/// Raised with a null sender because the event is static and has no owning instance.
		/// </summary>
		internal static void RaiseColorSchemeChanged()
		{
			colorSchemeChanged.Invoke(null, EventArgs.Empty);
		}

		#endregion //RaiseColorSchemeChanged
	}
}
