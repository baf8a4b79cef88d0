namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// The event arguments for a cancelable toolbar action.
    /// </summary>
    public class CancelableToolbarEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// The toolbar is stored as passed; no null check is made.
        /// </summary>
        private UltraToolbar toolbar;

        /// <summary>
        /// Creates an instance of the <see cref="CancelableToolbarEventArgs"/>
        /// </summary>
        /// <param name="toolbar">The <see cref="UltraToolbar"/> related to the event.</param>
        public CancelableToolbarEventArgs(UltraToolbar toolbar)
        {
            this.toolbar = toolbar;
        }

        /// <summary>
        /// Returns the <see cref="UltraToolbar"/> related to the event.
        /// </summary>
        public UltraToolbar Toolbar
        {
            // This returns the toolbar passed to the constructor.
            get { return this.toolbar; }
        }
    }
}
