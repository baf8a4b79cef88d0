// Stand-in for the element provider interfaces of the framework's UIAutomationProvider
// (IRawElementProviderSimple, IRawElementProviderFragment, IRawElementProviderFragmentRoot), which
// the suite's elements implement.
using System;
using System.Windows;

namespace System.Windows.Automation.Provider
{
    /// <summary>An element that tells UI Automation its properties and patterns.</summary>
    public interface IRawElementProviderSimple
    {
        /// <summary>What kind of provider this is.</summary>
        ProviderOptions ProviderOptions { get; }

        /// <summary>The object that supports the pattern with the given id, or null.</summary>
        object GetPatternProvider(int patternId);

        /// <summary>The value of the property with the given id, or null.</summary>
        object GetPropertyValue(int propertyId);

        /// <summary>The provider of the window that hosts this element, or null.</summary>
        IRawElementProviderSimple HostRawElementProvider { get; }
    }

    /// <summary>An element within a tree of elements that one window shows.</summary>
    public interface IRawElementProviderFragment : IRawElementProviderSimple
    {
        /// <summary>The neighbour of this element in the given direction, or null.</summary>
        IRawElementProviderFragment Navigate(NavigateDirection direction);

        /// <summary>The id that tells this element apart from the others.</summary>
        int[] GetRuntimeId();

        /// <summary>The bounds of this element on the screen.</summary>
        Rect BoundingRectangle { get; }

        /// <summary>The roots of the trees embedded in this element, or null.</summary>
        IRawElementProviderSimple[] GetEmbeddedFragmentRoots();

        /// <summary>Gives this element the focus.</summary>
        void SetFocus();

        /// <summary>The root of the tree this element is in.</summary>
        IRawElementProviderFragmentRoot FragmentRoot { get; }
    }

    /// <summary>The root of a tree of elements.</summary>
    public interface IRawElementProviderFragmentRoot : IRawElementProviderFragment
    {
        /// <summary>The element at the given screen point.</summary>
        IRawElementProviderFragment ElementProviderFromPoint(double x, double y);

        /// <summary>The element that has the focus.</summary>
        IRawElementProviderFragment GetFocus();
    }
}
