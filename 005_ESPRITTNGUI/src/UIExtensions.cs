using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace ESPRIT_TNG.UI
{
    /// <summary>
    /// Walks of the WPF visual and logical trees used by the editor pages, and list helpers.
    /// </summary>
    public static class UIExtensions
    {
        /// <summary>The nearest visual ancestor of type T, or null.</summary>
        public static T GetVisualParent<T>(this DependencyObject element) where T : DependencyObject
        {
            for (var parent = element == null ? null : VisualTreeHelper.GetParent(element); parent != null; parent = VisualTreeHelper.GetParent(parent))
                if (parent is T found)
                    return found;
            return null;
        }

        /// <summary>The nearest logical ancestor of type T, or null.</summary>
        public static T GetLogicalParentOf<T>(this DependencyObject element) where T : DependencyObject
        {
            for (var parent = element == null ? null : LogicalTreeHelper.GetParent(element); parent != null; parent = LogicalTreeHelper.GetParent(parent))
                if (parent is T found)
                    return found;
            return null;
        }

        /// <summary>All visual descendants of type T that match the filter, depth first.</summary>
        public static IEnumerable<T> FindVisualDescendants<T>(this DependencyObject element, Func<T, bool> filter = null) where T : DependencyObject
        {
            var count = VisualTreeHelper.GetChildrenCount(element);
            for (var i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(element, i);
                if (child is T found && (filter == null || filter(found)))
                    yield return found;
                foreach (var descendant in child.FindVisualDescendants(filter))
                    yield return descendant;
            }
        }

        /// <summary>All logical descendants of type T that match the filter, depth first.</summary>
        public static IEnumerable<T> FindLogicalDescendants<T>(this DependencyObject element, Func<T, bool> filter = null) where T : DependencyObject
        {
            foreach (var child in LogicalTreeHelper.GetChildren(element).OfType<DependencyObject>())
            {
                if (child is T found && (filter == null || filter(found)))
                    yield return found;
                foreach (var descendant in child.FindLogicalDescendants(filter))
                    yield return descendant;
            }
        }

        /// <summary>The visual descendants with the given name; template parts share a name.</summary>
        public static IEnumerable<FrameworkElement> GetDescendentsByName(this DependencyObject element, string name)
        {
            return element.FindVisualDescendants<FrameworkElement>(fe => fe.Name == name);
        }

        /// <summary>Sorts the collection in place, so bindings to it stay.</summary>
        public static void Sort<T>(this ObservableCollection<T> collection) where T : IComparable<T>
        {
            var sorted = collection.OrderBy(item => item).ToList();
            for (var i = 0; i < sorted.Count; i++)
                collection.Move(collection.IndexOf(sorted[i]), i);
        }

        /// <summary>The index of the first item that matches, or -1.</summary>
        public static int IndexOf<T>(this IEnumerable<T> items, Func<T, bool> match)
        {
            var index = 0;
            foreach (var item in items)
            {
                if (match(item))
                    return index;
                index++;
            }
            return -1;
        }
    }
}
