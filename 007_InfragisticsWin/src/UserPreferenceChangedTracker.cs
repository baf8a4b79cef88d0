using System;
using Microsoft.Win32;

namespace Infragistics.Win
{
    /// <summary>
    /// Helper local type to track user preference change events.
    /// </summary>
    public class UserPreferenceChangedTracker : IDisposable
    {
        /// <summary>
        /// Held weakly because SystemEvents is static and keeps this tracker alive; a strong
        /// reference would keep the component alive until Dispose.
        /// </summary>
        private WeakReference componentRef;

        /// <summary>
        /// Initializes a new instance of the UserPreferenceChangedTracker class.
        /// </summary>
        public UserPreferenceChangedTracker(IHandleUserPreferenceChanged component)
        {
            this.componentRef = new WeakReference(component);
            Microsoft.Win32.SystemEvents.UserPreferenceChanged +=
                new UserPreferenceChangedEventHandler(SystemEvents_UserPreferenceChanged);
        }

        private void SystemEvents_UserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
        {
            // The target may already be collected, so a null result means there is no component
            // left to notify.
            IHandleUserPreferenceChanged component = Utilities.GetWeakReferenceTarget(this.componentRef) as IHandleUserPreferenceChanged;
            if (component != null)
                component.OnUserPreferenceChanged(sender, e);
        }

        /// <summary>
        /// Performs cleanup.
        /// </summary>
        public void Dispose()
        {
            // Removing the handler is the only way to stop the static event from keeping this
            // tracker alive after its component is gone.
            Microsoft.Win32.SystemEvents.UserPreferenceChanged -=
                new UserPreferenceChangedEventHandler(SystemEvents_UserPreferenceChanged);
        }
    }
}
