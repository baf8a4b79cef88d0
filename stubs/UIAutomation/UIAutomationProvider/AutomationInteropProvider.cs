// Stand-in for System.Windows.Automation.Provider.AutomationInteropProvider from the framework's
// UIAutomationProvider. Under Mono there is no UI Automation core and so no client: no client
// listens, raising an event reaches nobody, a window has no host provider and no provider is
// handed back for a window message.
using System;
using System.Windows.Automation;

namespace System.Windows.Automation.Provider
{
    /// <summary>The calls through which a provider reaches UI Automation.</summary>
    public static class AutomationInteropProvider
    {
        /// <summary>The object id that a WM_GETOBJECT message carries when UI Automation asks for a window's provider.</summary>
        public const int RootObjectId = -25;

        /// <summary>Whether any UI Automation client listens for events; none does here.</summary>
        public static bool ClientsAreListening
        {
            get { return false; }
        }

        /// <summary>The provider UI Automation gives a window by default; there is none here.</summary>
        public static IRawElementProviderSimple HostProviderFromHandle(IntPtr hwnd)
        {
            return null;
        }

        /// <summary>Raises an event to the listening clients, of which there are none here.</summary>
        public static void RaiseAutomationEvent(AutomationEvent eventId, IRawElementProviderSimple provider, AutomationEventArgs e)
        {
        }

        /// <summary>Raises a property-changed event to the listening clients, of which there are none here.</summary>
        public static void RaiseAutomationPropertyChangedEvent(IRawElementProviderSimple element, AutomationPropertyChangedEventArgs e)
        {
        }

        /// <summary>Hands a provider back as the answer to WM_GETOBJECT; with no UI Automation core the answer is zero (no provider).</summary>
        public static IntPtr ReturnRawElementProvider(IntPtr hwnd, IntPtr wParam, IntPtr lParam, IRawElementProviderSimple el)
        {
            return IntPtr.Zero;
        }
    }
}
