using System.Drawing;

namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    /// Provides information for the <see cref="CalcManager.ErrorValueDisplay"/> event.
    /// </summary>
    public class FormulaCalculationErrorEventArgs : FormulaErrorEventArgsBase
    {
        private object errorValue;
        private UltraCalcErrorValue errorInfo;
        private Icon errorIcon;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context">The source object that the error is associated with.</param>
        /// <param name="errorDisplayText">The display text for the error.</param>
        /// <param name="errorValue">The error value.</param>
        /// <param name="errorInfo">The error code and description.</param>
        /// <param name="errorIcon">The icon displayed for the error.</param>
        public FormulaCalculationErrorEventArgs(
            object context
            , string errorDisplayText
            , object errorValue
            , UltraCalcErrorValue errorInfo
            , Icon errorIcon)
            : base(context, errorDisplayText)
        {
            // ErrorValue and the icon can be replaced by handlers. ErrorInfo stays as the code and
            // message that caused the error.
            this.errorValue = errorValue;
            this.errorInfo = errorInfo;
            this.errorIcon = errorIcon;
        }

        /// <summary>
        /// Gets/sets the error value that should be displayed for the cell.
        /// </summary>
        public object ErrorValue
        {
            get { return this.errorValue; }
            set { this.errorValue = value; }
        }

        /// <summary>
        /// Gets the <see cref="UltraCalcErrorValue"/> class which exposed the error code and description.
        /// </summary>
        public UltraCalcErrorValue ErrorInfo
        {
            get { return this.errorInfo; }
        }

        /// <summary>
        /// Gets/sets icon that is used to display icon in the cell.
        /// </summary>
        public Icon ErrorDisplayIcon
        {
            get { return this.errorIcon; }
            set { this.errorIcon = value; }
        }
    }
}
