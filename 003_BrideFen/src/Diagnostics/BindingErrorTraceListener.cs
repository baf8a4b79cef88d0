/*
 * Collects WPF data-binding trace messages into a static list while an attached property is on.
 * Setting CollectBindingErrors to true on any element adds one listener of this type to the
 * DataBindingSource trace source, and setting it to false removes that listener. The flag is
 * static and shared by all elements, so the listener is added at most once, and a false from any
 * element removes it for all.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;

namespace BrideFen.Diagnostics
{
    public class BindingErrorTraceListener : TraceListener
    {
        /// <summary>
        /// Tracks whether this type has put a listener on the trace source. Only the change
        /// callback writes it.
        /// </summary>
        private static bool isListenerAdded;
        public static readonly DependencyProperty CollectBindingErrorsProperty =
            DependencyProperty.RegisterAttached(
                "CollectBindingErrors",
                typeof(bool),
                typeof(BindingErrorTraceListener),
                new PropertyMetadata(OnCollectBindingErrorsPropertyChanged));
        /// <summary>
        /// Shared across the process, and nothing in this class clears it, so messages accumulate.
        /// </summary>
        private static readonly List<string> bindingErrorMessages = new List<string>();
        [AttachedPropertyBrowsableForType(typeof(Window))]
        public static void SetCollectBindingErrors(DependencyObject element, bool value)
        {
            element.SetValue(CollectBindingErrorsProperty, value);
        }

        [AttachedPropertyBrowsableForType(typeof(Window))]
        public static bool GetCollectBindingErrors(DependencyObject element)
        {
            return (bool)element.GetValue(CollectBindingErrorsProperty);
        }

        /// <summary>
        /// WPF calls this only when an element's value actually changes, so setting the same value
        /// again does nothing.
        /// </summary>
        private static void OnCollectBindingErrorsPropertyChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs e)
        {
            var bindingSource = PresentationTraceSources.DataBindingSource;

            if ((bool)e.NewValue)
            {
                if (isListenerAdded)
                {
                    return;
                }
                        bindingSource.Listeners.Add(new BindingErrorTraceListener());
                isListenerAdded = true;
            }
            else
            {
                if (!isListenerAdded)
                {
                    return;
                }
                        // Removes only the first listener of this type that is found, then resets
                        // the flag.
                        for (var i = 0; i < bindingSource.Listeners.Count; i++)
                {
                    var listener = bindingSource.Listeners[i];
                            if (listener is BindingErrorTraceListener)
                    {
                        bindingSource.Listeners.Remove(listener);
                        break;
                    }
                }
                        isListenerAdded = false;
            }
        }

        public static IEnumerable<string> BindingErrorMessages => bindingErrorMessages;

        /// <summary>
        /// Left empty so that only text passed to WriteLine is kept.
        /// </summary>
        public override void Write(string message)
        {
        }

        public override void WriteLine(string message)
        {
            bindingErrorMessages.Add(message);
        }
    }
}
