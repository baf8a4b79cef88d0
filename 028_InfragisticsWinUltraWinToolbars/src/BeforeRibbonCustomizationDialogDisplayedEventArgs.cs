using System;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Represents the event arguments for <see cref="UltraToolbarsManager.BeforeRibbonCustomizationDialogDisplayed"/> event.
    /// </summary>
    public class BeforeRibbonCustomizationDialogDisplayedEventArgs : System.ComponentModel.CancelEventArgs
    {
        private RibbonCustomizationType ribbonCustomizationType;

        /// <summary>
        /// Constructor for the event arguments.
        /// </summary>
        /// <param name="ribbonCustomizationType">The type of ribbon customization dialog that is displayed.</param>
        public BeforeRibbonCustomizationDialogDisplayedEventArgs(RibbonCustomizationType ribbonCustomizationType)
        {
            // The dialog type is fixed at construction; handlers can only cancel.
            this.ribbonCustomizationType = ribbonCustomizationType;
        }

        /// <summary>
        /// Returns the type of ribbon customization dialog that is displayed.
        /// </summary>
        public RibbonCustomizationType RibbonCustomizationType { get { return this.ribbonCustomizationType; } }
    }

    /// <summary>
    /// Represents the event arguments for the <see cref="UltraToolbarsManager.AfterRibbonCustomizationDialogClosed"/> event.
    /// </summary>
    public class AfterRibbonCustomizationDialogClosedEventArgs : EventArgs
    {
        private System.Windows.Forms.DialogResult dialogResult;

        /// <summary>
        /// Constructor for the ribbon customization dialog event arguments.
        /// </summary>
        /// <param name="dialogResult">The dialog result as a result of the ribbon customization dialog closing.</param>
        public AfterRibbonCustomizationDialogClosedEventArgs(System.Windows.Forms.DialogResult dialogResult)
        {
            // The result is reported as given and cannot be changed by handlers.
            this.dialogResult = dialogResult;
        }

        /// <summary>
        /// Returns the dialog result as a result of the ribbon customization dialog closing.
        /// </summary>
        public System.Windows.Forms.DialogResult DialogResult { get { return this.dialogResult; } }
    }
}
