using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Provides information about the events that deal with the keyboard. (ToolKeyDown, ToolKeyUp)
    /// </summary>
    public class ToolKeyEventArgs : KeyEventArgs
    {
        private ToolBase tool;

        /// <summary>
        /// Creates an instance of the ToolKeyEventArgs class.
        /// </summary>
        /// <param name="tool">The tool being referenced.</param>
        /// <param name="keyData">The key pressed.</param>
        public ToolKeyEventArgs(ToolBase tool, Keys keyData)
            : base(keyData)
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
