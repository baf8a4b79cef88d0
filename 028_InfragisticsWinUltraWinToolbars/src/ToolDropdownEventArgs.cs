using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Provides information about the ToolDropdown event.
    /// </summary>
    /// <remarks>
    /// This event fires when the dropdown button of an editable tool is clicked and may be
    /// used to create a custom popup dropdown.
    /// </remarks>
	#region ToolDropdownEventArgs
    public class ToolDropdownEventArgs : ToolEventArgs
	#endregion ToolDropdownEventArgs
    {
        /// <summary>
        /// The source control may be null; there is then no control font to fall back on.
        /// </summary>
        private Control sourceControl;

        /// <summary>
        /// Creates an instance of <see cref="ToolDropdownEventArgs"/>
        /// </summary>
        /// <param name="tool">The <see cref="ButtonTool"/>, <see cref="ComboBoxTool"/>, or <see cref="EditorWithCombo"/> that has had focus set to it.</param>
		/// <param name="sourceControl">The control whose <see cref="Control.Font"/> property will be used if the tool does not have its own settings done, can be null</param>
		#region ToolDropdownEventArgs
        public ToolDropdownEventArgs(ToolBase tool, Control sourceControl) : base(tool)
		#endregion ToolDropdownEventArgs
        {
            // The tool goes to ToolEventArgs, whose Tool dereferences it, so a null tool makes
            // Tool throw.
            this.sourceControl = sourceControl;
        }

        /// <summary>
        /// Returns the sourceControl specified when the dropdown was opened.
        /// </summary>
        public Control SourceControl
        {
            // This returns the control as passed, possibly null.
            get { return this.sourceControl; }
        }
    }
}
