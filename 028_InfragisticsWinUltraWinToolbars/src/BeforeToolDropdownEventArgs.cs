using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Provides information about the BeforeToolDropdown event.
    /// </summary>
    /// <remarks>
    /// This event fires when the dropdown portion of an editable tool is clicked and may be 
    /// used to create a custom popup dropdown.
    /// </remarks>
    public class BeforeToolDropdownEventArgs : CancelableToolEventArgs
    {
        /// <summary>
        /// The source control may be null, in which case there is no control font to fall back on.
        /// </summary>
        private Control sourceControl;

        /// <summary>
        /// Creates an instance of <see cref="BeforeToolDropdownEventArgs"/>
        /// </summary>
        /// <param name="tool">The <see cref="ButtonTool"/>, <see cref="ComboBoxTool"/>, or <see cref="EditorWithCombo"/> that has had focus set to it.</param>
        /// <param name="sourceControl">The control whose <see cref="Control.Font"/> property will be used if the tool does not have its own settings done, can be null</param>
        public BeforeToolDropdownEventArgs(ToolBase tool, Control sourceControl)
            : base(tool)
        {
            // The tool is held by the base class, so Tool returns its UnderlyingTool, or null if
            // none was given.
            this.sourceControl = sourceControl;
        }

        /// <summary>
        /// Returns the sourceControl specified when the dropdown was opened
        /// </summary>
        public Control SourceControl
        {
            // This returns exactly what the caller passed, possibly null.
            get { return this.sourceControl; }
        }
    }
}
