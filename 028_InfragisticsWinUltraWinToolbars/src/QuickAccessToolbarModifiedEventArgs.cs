using System;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Provides information about tools that are added to or removed from the QuickAccessToolbar.
    /// </summary>
    public class QuickAccessToolbarModifiedEventArgs : EventArgs
    {
        /// <summary>
        /// Both values are fixed at construction.
        /// </summary>
        private QuickAccessToolbarChangeType quickAccessToolbarChangeType;
        private ToolBase tool;

        /// <summary>
        /// Creates an instance of the QuickAccessToolbarModifiedEventArgs class without a related tool.
        /// </summary>
        public QuickAccessToolbarModifiedEventArgs(QuickAccessToolbarChangeType quickAccessToolbarChangeType)
            : this(quickAccessToolbarChangeType, null)
        {
        }

        /// <summary>
        /// Creates an instance of the QuickAccessToolbarModifiedEventArgs class.
        /// </summary>
        public QuickAccessToolbarModifiedEventArgs(QuickAccessToolbarChangeType quickAccessToolbarChangeType, ToolBase tool)
        {
            this.quickAccessToolbarChangeType = quickAccessToolbarChangeType;
            // The tool is kept as passed and is not mapped to an underlying tool.
            this.tool = tool;
        }

        /// <summary>
        /// Returns the type of change made to the QuickAccessToolbar.
        /// </summary>
        public QuickAccessToolbarChangeType QuickAccessToolbarChangeType { get { return this.quickAccessToolbarChangeType; } }

        /// <summary>
        /// Returns the tool related to the change, if any.
        /// </summary>
        public ToolBase Tool { get { return this.tool; } }
    }
}
