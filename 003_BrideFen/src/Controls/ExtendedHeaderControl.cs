using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace BrideFen.Controls
{
    /// <summary>
    /// Headered content that can ask its owner to close it: an element of its template or content
    /// that runs CloseCommand raises RequestClose.
    /// </summary>
    public class ExtendedHeaderControl : HeaderedContentControl
    {
        public static readonly RoutedCommand CloseCommand = new RoutedCommand("Close", typeof(ExtendedHeaderControl));

        public event EventHandler RequestClose;

        public ExtendedHeaderControl()
        {
            CommandBindings.Add(new CommandBinding(CloseCommand, (sender, e) => OnRequestClose()));
        }

        protected virtual void OnRequestClose()
        {
            RequestClose?.Invoke(this, EventArgs.Empty);
        }
    }
}
