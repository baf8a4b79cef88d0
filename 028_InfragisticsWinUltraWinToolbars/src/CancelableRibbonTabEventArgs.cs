namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// The event arguments for a cancelable ribbon tab action.
    /// </summary>
    public class CancelableRibbonTabEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// The tab is stored as passed; no null check is made.
        /// </summary>
        private RibbonTab tab;

        /// <summary>
        /// Creates an instance of the <see cref="CancelableRibbonTabEventArgs"/>
        /// </summary>
        /// <param name="tab">The <see cref="RibbonTab"/> related to the event.</param>
        public CancelableRibbonTabEventArgs(RibbonTab tab)
        {
            this.tab = tab;
        }

        /// <summary>
        /// Returns the <see cref="RibbonTab"/> related to the event.
        /// </summary>
        public RibbonTab Tab
        {
            // This returns the tab passed to the constructor.
            get { return this.tab; }
        }
    }
}
