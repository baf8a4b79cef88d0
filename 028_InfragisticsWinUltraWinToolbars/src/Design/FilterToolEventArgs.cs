/*
 * Carries one tool to filter handlers, which set IncludeTool false to leave it out; tools start
 * included.
 */
namespace Infragistics.Win.UltraWinToolbars.Design
{
	internal class FilterToolEventArgs : ToolEventArgs
	{
		private bool includeTool = true;
		public FilterToolEventArgs (ToolBase tool)
			: base(tool)
		{
		}
		public bool IncludeTool
		{
			get
			{
				return this.includeTool;
			}
			set
			{
				this.includeTool = value;
			}
		}
	}
}
