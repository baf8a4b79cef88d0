namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// The event that is raised when a <b>TaskPaneTool</b> is about to be selected.
    /// </summary>
    public class BeforeTaskPaneToolSelectedEventArgs : CancelableToolEventArgs
    {
        /// <summary>
        /// Stored as passed; it may differ from the toolbar owning the tool.
        /// </summary>
        private UltraTaskPaneToolbar taskPane;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="toolBeingSelected">
        /// The <see cref="T:Infragistics.Win.UltraWinToolbars.ToolBase"/> that will be activated and its <see cref="P:Infragistics.Win.UltraWinToolbars.TaskPaneTool.Control"/> added to the <see cref="T:Infragistics.Win.UltraWinToolbars.UltraTaskPaneToolbar"/>
        /// </param>
        /// <param name="toolbar">
        /// The <see cref="T:Infragistics.Win.UltraWinToolbars.UltraTaskPaneToolbar"/> that will be activated.
        /// </param>
        public BeforeTaskPaneToolSelectedEventArgs( ToolBase toolBeingSelected, UltraTaskPaneToolbar toolbar ) : base( toolBeingSelected )
        {
            // The tool itself is held by the base class, whose Tool property returns its
            // UnderlyingTool.
            this.taskPane = toolbar;
        }

        /// <summary>
        /// The <see cref="T:Infragistics.Win.UltraWinToolbars.UltraTaskPaneToolbar"/> that will be activated.
        /// </summary>
        public UltraTaskPaneToolbar TaskPaneToolbar
        {
            // This returns the toolbar given to the constructor, unchanged.
            get { return this.taskPane; }
        }
    }
}
