using System;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Provides information about the ToolEditError event.
    /// </summary>
    public class ToolEditErrorEventArgs : ToolEventArgs
    {
        private bool forceExit;
        private bool stayInEditMode;
        private bool restoreOriginalValue;
        /// <summary>
        /// The error message is shown by default; StayInEditMode and RestoreOriginalValue default
        /// to false.
        /// </summary>
        private bool showErrorMessage = true;
        /// <summary>
        /// This may be replaced by handlers through ErrorText.
        /// </summary>
        private string errorMessage;
        private Exception exception;
        private bool cancelingEditMode;

        /// <summary>
        /// Creates an instance of the <see cref="ToolEditErrorEventArgs"/>
        /// </summary>
        /// <param name="tool">The <see cref="ToolBase"/> that triggered the event.</param>
        /// <param name="forceExit">Whether the edit mode was forcibly exited.</param>
        /// <param name="exception">The <see cref="Exception"/> that triggered the event.</param>
        /// <param name="errorMessage">The error message to display.</param>
        /// <param name="cancelingEditMode">Specifies whether the value will be replaced by the original value.</param>
        public ToolEditErrorEventArgs(ToolBase tool, bool forceExit, Exception exception, string errorMessage, bool cancelingEditMode)
            : base(tool)
        {
            // ForceExit, Exception and CancelingEditMode are fixed at construction; only the
            // display and edit-mode flags are writable.
            this.forceExit = forceExit;
            this.exception = exception;
            this.errorMessage = errorMessage;
            this.cancelingEditMode = cancelingEditMode;
        }

        /// <summary>
        /// Specifies whether the value will be replaced with the original value.
        /// </summary>
        public bool CancelingEditMode
        {
            get { return this.cancelingEditMode; }
        }

        /// <summary>
        /// Returns the <see cref="Exception"/> that triggered this event.
        /// </summary>
        public Exception Exception
        {
            get { return this.exception; }
        }

        /// <summary>
        /// The text that is going to be displayed.
        /// </summary>
        public string ErrorText
        {
            get { return this.errorMessage; }
            // Handlers may replace the text; no null or empty check is made.
            set { this.errorMessage = value; }
        }

        /// <summary>
        /// Indicates whether the field was forcibly exited.
        /// </summary>
        public bool ForceExit
        {
            get { return this.forceExit; }
        }

        /// <summary>
        /// Specifies whether to restore the original 
        /// value for the <see cref="EditorWithText"/>.
        /// </summary>
        public bool RestoreOriginalValue
        {
            get { return this.restoreOriginalValue; }
            set { this.restoreOriginalValue = value; }
        }

        /// <summary>
        /// Changes whether or not the error message will be shown.
        /// </summary>
        public bool ShowErrorMessage
        {
            get { return this.showErrorMessage; }
            // Setting this to false suppresses the message; ErrorText is still kept.
            set { this.showErrorMessage = value; }
        }

        /// <summary>
        /// Specifies whether to end the edit mode.
        /// </summary>
        public bool StayInEditMode
        {
            get { return this.stayInEditMode; }
            // Setting this to true asks to keep editing instead of leaving edit mode.
            set { this.stayInEditMode = value; }
        }
    }
}
