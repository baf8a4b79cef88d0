namespace Infragistics.Win.UltraWinToolbars
{
    using System;

	#region ToolEventArgs
	/// <summary>
	/// Provides information about <see cref="UltraToolbarsManager"/> tool events. 
	/// </summary>
	/// <remarks>
	/// The following events use this class to provide data:<br></br><ul><li>ToolClick</li></ul>
	/// </remarks>
    public class ToolEventArgs : EventArgs 
	#endregion ToolEventArgs
	{
		/// <summary>
		/// Creates an instance of the ToolEventArgs class.
		/// </summary>
        /// <param name="tool">The <see cref="ToolBase"/> instance that is being referenced.</param>
        public ToolEventArgs(ToolBase tool)
        {
            // The tool is stored without a null check.
            this.tool = tool;
        }

		/// <summary>
		/// The tool being referenced.
		/// </summary>
        public ToolBase Tool { get { return this.tool.UnderlyingTool; } }

        private ToolBase tool;
    }
}
