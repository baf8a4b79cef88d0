/*
 * Menu item for tools in a task pane toolbar's menu; it draws as pressed, shown as a checkmark,
 * only for the tool that the owning task pane toolbar has selected.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    internal class TaskPaneToolMenuItem : ToolMenuItem
    {
		public TaskPaneToolMenuItem( ToolBase tool ) : base(tool)
		{
        }

        protected internal override bool DrawAsPressed
        {
            get
            {
                if ( this.Tool.OwnerInternal is TaskPaneToolbarMenuTool )
                {
                    UltraTaskPaneToolbar ttb = ((TaskPaneToolbarMenuTool)this.Tool.OwningMenuInternal).OwningTaskPaneToolbar;

                    // A missing owning toolbar yields false rather than throwing, so no item shows
                    // as pressed.
                    return ttb != null && ttb.SelectedTaskPaneTool == this.Tool;
                }

                return false;
            }
        }

        protected internal override bool DrawStateUsingCheckmark
        {
            get
            {
                return true;
            }
        }
    }
}
