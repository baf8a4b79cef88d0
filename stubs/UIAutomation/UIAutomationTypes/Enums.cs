// Stand-in for the enums of the framework's UIAutomationTypes that parts 007-029 use, with the
// members they name and the framework's values.
using System;

namespace System.Windows.Automation
{
    /// <summary>Where a dockable element is docked.</summary>
    public enum DockPosition
    {
        Top = 0,
        Left = 1,
        Bottom = 2,
        Right = 3,
        Fill = 4,
        None = 5,
    }

    /// <summary>Whether an element shows or hides its children.</summary>
    public enum ExpandCollapseState
    {
        Collapsed = 0,
        Expanded = 1,
    }

    /// <summary>The orientation of an element.</summary>
    public enum OrientationType
    {
        None = 0,
        Horizontal = 1,
        Vertical = 2,
    }

    /// <summary>How far a scroll moves.</summary>
    public enum ScrollAmount
    {
        LargeDecrement = 0,
        SmallDecrement = 1,
        NoAmount = 2,
        LargeIncrement = 3,
        SmallIncrement = 4,
    }

    /// <summary>The state of an element that toggles.</summary>
    public enum ToggleState
    {
        Off = 0,
        On = 1,
        Indeterminate = 2,
    }

    /// <summary>The visual state of a window (its values are only passed through).</summary>
    public enum WindowVisualState
    {
    }

    /// <summary>Whether a window takes input (its values are only passed through).</summary>
    public enum WindowInteractionState
    {
    }
}
