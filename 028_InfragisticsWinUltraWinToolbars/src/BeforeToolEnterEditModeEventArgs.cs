namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Provides information about the BeforeToolEnterEditMode event.
    /// </summary>
    public class BeforeToolEnterEditModeEventArgs : CancelableToolEventArgs
    {
        /// <summary>
        /// Creates an instance of <see cref="BeforeToolEnterEditModeEventArgs"/>
        /// </summary>
        /// <param name="editorTool">The <see cref="EditorWithText"/> that has had focus set to it.</param>
        public BeforeToolEnterEditModeEventArgs(ToolBase editorTool) : base(editorTool)
        {
        }
    }
}
