using System;
using System.ComponentModel;
using Infragistics.Win.UltraWinCalcManager;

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

    #region BeforeButtonClickEventArgs

    /// <summary>
    /// Event arguments associated with <see cref="UltraWinCalcManager2.BeforeButtonClicked"/> event 
    /// </summary>
    public class OnBeforeButtonClickedEventArgs:CalculatorButtonEventArgs
    {
		/// <summary>
		/// The base values stand in for a button that is not yet known. They give reference number
		/// zero and the action button type.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        internal OnBeforeButtonClickedEventArgs()
            : base(0, CalculatorButtonType.ActionButton)
        {}
	}

    #endregion BeforeButtonClickEventArgs

    #region OnDefaultCalculationFailEventArgs

	/// <summary>
	/// Event arguments associated with <see cref="UltraWinCalcManager2.BeforeDefaultCalculationFail"/> event 
	/// </summary> 
	public class OnDefaultCalculationFailEventArgs:EventArgs
    {
        private CalculatorDefaultCalculationsFailureReason reason;
        /// <summary>
        /// This defaults to true, so handlers that never touch it let the calculator revert to the
        /// result of its last good calculation.
        /// </summary>
        private bool okToProblem = true;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
        internal OnDefaultCalculationFailEventArgs(CalculatorDefaultCalculationsFailureReason reason)
        {
            // The reason is fixed at construction and exposed read-only, so handlers cannot change
            // it.
            this.reason = reason;
        }

        /// <summary>
        /// Gets the reason for calculation failure
        /// </summary> 
        public CalculatorDefaultCalculationsFailureReason FailReason
        {
            get { return reason; }
        }

        /// <summary>
        /// Gets of sets whether the problem should be OK'ed.
        /// Set this property to false if you don't want the calculator
        /// to revert to the result of last good calculation.
        /// </summary>
        public bool OkToProblem
        {
            get { return okToProblem; }
            // Setting this to false stops the calculator from reverting to the last good result.
            set { okToProblem = value; }
        }
    }

    #endregion OnDefaultCalculationFailEventArgs

    #region OnCalculatePendingEventArgs

    /// <summary>
    /// Event arguments associated with <see cref="UltraWinCalcManager2.BeforeCalculatePending"/> event 
    /// </summary> 
    public class OnCalculatePendingEventArgs:EventArgs
    {
		/// <summary>
		/// This carries no data. Only the event being raised tells the handler which calculation is
		/// pending.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        internal OnCalculatePendingEventArgs()
        {}
	}

    #endregion OnCalculatePendingEventArgs

    #region OnCalculateImmediateEventArgs

    /// <summary>
    /// Event arguments associated with <see cref="UltraWinCalcManager2.BeforeCalculateImmediate"/> event 
    /// </summary>
    public class OnCalculateImmediateEventArgs:EventArgs
    {
		/// <summary>
		/// This carries no data. Only the event being raised tells the handler which immediate
		/// calculation follows.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        internal OnCalculateImmediateEventArgs()
        {}
	}

    #endregion OnCalculateImmediateEventArgs
}
