using System.ComponentModel;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Represents the event arguments for the event raised before the 2010 application menu is closed.
    /// </summary>
    public class BeforeApplicationMenu2010ClosedEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BeforeApplicationMenu2010ClosedEventArgs"/> class.
        /// </summary>
        public BeforeApplicationMenu2010ClosedEventArgs()
        {
        }
    }
}
