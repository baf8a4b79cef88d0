using System;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Provides information about TaskPaneToolbars.
    /// </summary>
    public class TaskPaneToolbarEventArgs : EventArgs
    {
        private UltraTaskPaneToolbar taskPane;

        /// <summary>
        /// Creates an instance of the TaskPaneToolbarEventArgs class.
        /// </summary>
        public TaskPaneToolbarEventArgs(UltraTaskPaneToolbar toolbar)
        {
            this.taskPane = toolbar;
        }

        /// <summary>
        /// Returns the <see cref="UltraTaskPaneToolbar"/> related to the event.
        /// </summary>
        public UltraTaskPaneToolbar TaskPaneToolbar
        {
            get { return this.taskPane; }
        }
    }
}
