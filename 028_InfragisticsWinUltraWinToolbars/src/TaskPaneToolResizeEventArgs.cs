using System.Windows.Forms;
using System.Drawing;
namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Provides data for the TaskPaneToolControlResize event.
    /// </summary>
    public class TaskPaneToolResizeEventArgs : ToolEventArgs
    {
        /// <summary>
        /// The control and content size are read-only; only NewControlSize may be changed by
        /// handlers.
        /// </summary>
        private Control control;
        private Size contentAreaSize;
        private Size newControlSize;

        /// <summary>
        /// Creates an instance of the TaskPaneToolResizeEventArgs class.
        /// </summary>
        /// <param name="tool"> The Task Pane Tool being referenced.</param>
        /// <param name="control"> The control associated with the Task Pane Tool.</param>
        /// <param name="contentAreaSize"> The size of the content area.</param>
        /// <param name="newControlSize"> The size that the control is being changed to.</param>
        public TaskPaneToolResizeEventArgs(TaskPaneTool tool, Control control, Size contentAreaSize, Size newControlSize)
            : base(tool)
        {
            this.control = control;
            this.contentAreaSize = contentAreaSize;
            // NewControlSize starts as the proposed size; a handler may replace it with the size
            // to apply.
            this.newControlSize = newControlSize;
        }

        /// <summary>
        /// Returns the control associated with the Task Pane Tool.
        /// </summary>
        public Control Control { get { return this.control; } }

        /// <summary>
        /// Returns the size of the Task Pane Tool content area.
        /// </summary>
        public Size ContentAreaSize { get { return this.contentAreaSize; } }

        /// <summary>
        /// Returns or sets the size to which the control should be resized.
        /// </summary>
        public Size NewControlSize
        {
            get { return this.newControlSize; }
            // There is no validation here; any size a handler assigns is kept as given.
            set { this.newControlSize = value; }
        }
    }
}
