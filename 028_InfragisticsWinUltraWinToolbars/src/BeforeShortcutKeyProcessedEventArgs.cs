namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// The event arguments for the BeforeShortcutKeyProcessed event
    /// </summary>
    public class BeforeShortcutKeyProcessedEventArgs : CancelableToolEventArgs
    {
        /// <summary>
        /// Creates an instance of the <see cref="BeforeShortcutKeyProcessedEventArgs"/>
        /// </summary>
        public BeforeShortcutKeyProcessedEventArgs(ToolBase tool) : base(tool)
        {
		}
    }
}
