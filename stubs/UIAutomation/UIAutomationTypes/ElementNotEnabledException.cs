// Stand-in for System.Windows.Automation.ElementNotEnabledException from the framework's
// UIAutomationTypes: thrown by a provider asked to act on a disabled element.
using System;

namespace System.Windows.Automation
{
    /// <summary>The element asked to act is not enabled.</summary>
    [Serializable]
    public class ElementNotEnabledException : InvalidOperationException
    {
        /// <summary>An exception with the default message.</summary>
        public ElementNotEnabledException()
            : base("The element is not enabled.")
        {
        }
    }
}
