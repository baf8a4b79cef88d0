using System;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Contains data for <see cref="RibbonTab"/> events.
    /// </summary>
    public class RibbonTabEventArgs : EventArgs
    {
        /// <summary>
        /// The tab is stored as passed and exposed read-only.
        /// </summary>
        private RibbonTab tab;

        /// <summary>
        /// Creates an instance of the <see cref="RibbonTabEventArgs"/>
        /// </summary>
        /// <param name="tab">The <see cref="RibbonTab"/> related to the event.</param>
        public RibbonTabEventArgs(RibbonTab tab)
        {
            this.tab = tab;
        }

        /// <summary>
        /// Returns the <see cref="RibbonTab"/> related to the event.
        /// </summary>
        public RibbonTab Tab
        {
            // This returns the tab given to the constructor.
            get { return this.tab; }
        }
    }
}
