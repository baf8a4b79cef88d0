// Stand-in for the enums of the framework's UIAutomationProvider (NavigateDirection,
// ProviderOptions), with the members parts 007-029 name and the framework's values.
using System;

namespace System.Windows.Automation.Provider
{
    /// <summary>The direction in which a fragment is asked for a neighbour.</summary>
    public enum NavigateDirection
    {
        Parent = 0,
        NextSibling = 1,
        PreviousSibling = 2,
        FirstChild = 3,
        LastChild = 4,
    }

    /// <summary>What kind of provider an element is.</summary>
    [Flags]
    public enum ProviderOptions
    {
        ServerSideProvider = 2,
        UseComThreading = 32,
    }
}
