using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
    #region CancelableGroupEventArgs

    /// <summary>
    /// Event arguments for the cancelable events that involve a group, such as the group being
    /// expanded or collapsed.
    /// </summary>
    public class CancelableGroupEventArgs : System.ComponentModel.CancelEventArgs
    {
        private UltraGridGroup group;

        /// <summary>
        /// Initializes a new CancelableGroupEventArgs.
        /// </summary>
        /// <param name="group">The group.</param>
        public CancelableGroupEventArgs( UltraGridGroup group )
        {
            this.group = group;
        }

        /// <summary>
        /// Returns the group.
        /// </summary>
        public UltraGridGroup Group
        {
            get
            {
                return this.group;
            }
        }
    }

    #endregion // CancelableGroupEventArgs
}
