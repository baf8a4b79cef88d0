namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Provides data for the cancelable tool events.
	/// </summary>
	public class CancelableToolEventArgs : System.ComponentModel.CancelEventArgs
	{
		private ToolBase tool;

		/// <summary>
		/// Creates an instance of the CancelableToolEventArgs class.
		/// </summary>
		public CancelableToolEventArgs(ToolBase tool)
		{
			// The tool may be null; Tool then returns null instead of throwing.
			this.tool = tool;
		}
		/// <summary>
		/// The tool instance that raised the event.
		/// </summary>
		public ToolBase Tool { get { return null == this.tool ? null : this.tool.UnderlyingTool; } }
	}
}
