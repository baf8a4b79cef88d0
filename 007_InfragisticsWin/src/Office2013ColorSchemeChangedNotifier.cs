using System;

namespace Infragistics.Win
{
    /// <summary>
    /// A class which provides a way to notify listeners 
    /// that the Office2013 color scheme has changed
    /// </summary>
    public static class Office2013ColorSchemeChangedNotifier
    {
        /// <summary>
        /// Handlers are kept in this shared static instance, so a subscription lasts for the whole
        /// AppDomain unless it is removed.
        /// </summary>
        private static WeakReferenceMulticastDelegate<EventArgs> colorSchemeChanged = new WeakReferenceMulticastDelegate<EventArgs>(typeof(EventHandler));
        
        /// <summary>
        /// Add and remove go straight to the shared delegate list, so no field-like event backing
        /// store is created.
        /// </summary>
        public static event EventHandler ColorSchemeChanged
        {
            add { colorSchemeChanged.AddHandler(value); }
            remove { colorSchemeChanged.RemoveHandler(value); }
        }

        /// <summary>
        /// Call this after the Office2013 colour scheme changes so that subscribers can repaint.
        /// </summary>
        internal static void RaiseColorSchemeChanged()
        {
            // The sender is null because the notifier is static, and EventArgs.Empty is passed
            // because the notice carries no data.
            colorSchemeChanged.Invoke( null, EventArgs.Empty );
        }
    }
}
