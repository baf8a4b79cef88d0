using System;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Contains data for <see cref="RibbonGroup"/> events.
    /// </summary>
    public class RibbonGroupEventArgs : EventArgs
    {
        /// <summary>
        /// The group is stored as passed and exposed read-only.
        /// </summary>
        private RibbonGroup group;

        /// <summary>
        /// Creates an instance of the <see cref="RibbonGroupEventArgs"/>
        /// </summary>
        /// <param name="group">The <see cref="RibbonGroup"/> related to the event.</param>
        public RibbonGroupEventArgs(RibbonGroup group)
        {
            this.group = group;
        }

        /// <summary>
        /// Returns the <see cref="RibbonGroup"/> related to the event.
        /// </summary>
        public RibbonGroup Group
        {
            // This returns the group given to the constructor.
            get { return this.group; }
        }
    }
}
