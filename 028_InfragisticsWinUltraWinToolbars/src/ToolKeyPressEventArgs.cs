namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Provides information about the ToolKeyPress event.
    /// </summary>
    public class ToolKeyPressEventArgs : System.Windows.Forms.KeyPressEventArgs
    {
        private ToolBase tool;

        /// <summary>
        /// Creates an instance of the ToolKeyPressEventArgs class.
        /// </summary>
        /// <param name="tool">The tool being referenced.</param>
        /// <param name="keyChar">The key character pressed.</param>
        public ToolKeyPressEventArgs(ToolBase tool, char keyChar)
            : base(keyChar)
        {
            // The tool is stored without a null check.
            this.tool = tool;
        }

        /// <summary>
        /// The tool being referenced.
        /// </summary>
        public ToolBase Tool
        {
            // This dereferences the tool, so a null tool throws here.
            get { return this.tool.UnderlyingTool; }

        }
    }
}
