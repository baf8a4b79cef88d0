namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Provides information about the BeforeToolExitEditMode event.
    /// </summary>
    public class BeforeToolExitEditModeEventArgs : CancelableToolEventArgs
    {
        /// <summary>
        /// ForceExit and CancelingEditMode are fixed at construction; only RestoreOriginalValue is
        /// writable by handlers.
        /// </summary>
        private bool forceExit;
        private bool cancelingEditMode;
        /// <summary>
        /// This defaults to false, so the original value is not restored unless a handler sets it.
        /// </summary>
        private bool restoreOriginalValue;

        /// <summary>
        /// Creates an instance of <see cref="BeforeToolExitEditModeEventArgs"/>
        /// </summary>
        /// <param name="editorTool">The <see cref="EditorWithText"/> that is exiting edit mode.</param>
        /// <param name="forceExit">Indicates whether it is allowed to cancel the event.</param>
        /// <param name="cancelingEditMode">Specifies whether the value will be replaced by the original value.</param>
        public BeforeToolExitEditModeEventArgs(ToolBase editorTool, bool forceExit, bool cancelingEditMode) : base(editorTool)
        {
            this.forceExit = forceExit;
            this.cancelingEditMode = cancelingEditMode;
        }

        /// <summary>
        /// Indicates whether the event can be cancelled.
        /// </summary>
        public bool ForceExit
        {
            // When this is true, the base Cancel flag is the handler's request, but the exit is
            // forced regardless.
            get { return this.forceExit; }
        }

        /// <summary>
        /// Specifies whether the value will be replaced with the original value.
        /// </summary>
        public bool CancelingEditMode
        {
            get { return this.cancelingEditMode; }
        }

        /// <summary>
        /// Specifies whether the original value should be restored by the <see cref="UltraToolbarsManager"/>.
        /// </summary>
        public bool RestoreOriginalValue
        {
            get { return this.restoreOriginalValue; }
            set { this.restoreOriginalValue = value; }
        }
    }
}
