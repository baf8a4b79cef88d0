using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    #region CalcDropDownHostButtonType

    /// <summary>
    /// Specifies which button type to display on the calculator host pop-up control
    /// </summary>
    public enum CalcDropDownHostButtonType
    {
        /// <summary>
        /// Display the OK button on the calc host control.
        /// </summary>
        OK = 0,
        /// <summary>
        /// Display the cancel button on calc host control.
        /// </summary>
        Cancel = 1,
    }

    #endregion CalcDropDownHostButtonType

    // OnBeforeButtonClickedEventArgs, OnDefaultCalculationFailEventArgs, OnCalculatePendingEventArgs and
    // OnCalculateImmediateEventArgs stand in their own files, as CalculatorEngine builds them.
}
