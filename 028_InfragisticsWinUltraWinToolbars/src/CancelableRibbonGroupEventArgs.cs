namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// The event arguments for a cancelable ribbon group action.
    /// </summary>
    public class CancelableRibbonGroupEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// The group is stored as passed; no null check is made.
        /// </summary>
        private RibbonGroup group;

        /// <summary>
        /// Creates an instance of the <see cref="CancelableRibbonGroupEventArgs"/>
        /// </summary>
        /// <param name="group">The <see cref="RibbonGroup"/> related to the event.</param>
        public CancelableRibbonGroupEventArgs(RibbonGroup group)
        {
            this.group = group;
        }

        /// <summary>
        /// Returns the <see cref="RibbonGroup"/> related to the event.
        /// </summary>
        public RibbonGroup Group
        {
            // This returns the group passed to the constructor.
            get { return this.group; }
        }
    }
}
