using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    /// <summary>
    /// Specifies the sytle of the Calculator
    /// </summary>
    public enum CalculatorStyle
    {
        /// <summary>
        /// The calculator will only have a basic set of functions and number.
        /// </summary>
        Basic = 0,
    }

	/// <summary>
	/// Specifies the type of CalculatorButton. Buttons of <see cref="Numeric"/>, <see cref="Operator"/>
	/// <see cref="OperatorImmediateAction"/>, <see cref="ActionButton"/> are built into every calculator. 
	/// The rest are only available in some calculators.
	/// </summary>
    public enum CalculatorButtonType
    {
		/// <summary>
		/// A numeric button with built in handling.
		/// </summary>
		Numeric = 0,

        /// <summary>
        /// An arithmetic operator button
        ///  <para>
        ///  When this button is clicked, any pending calculation is perfomed and current number is tracked
        ///  for the next operator button.
        ///  </para>
        /// </summary>           
        Operator = 2,

		/// <summary>
		/// Special operator which performs the function immediately upon
		/// being clicked. The standard basic calculator has a percent (%) 
		/// and Square Root (Sqrt) button that fit in this category.
		/// </summary>
		OperatorImmediateAction = 3,

		/// <summary>
		/// Special operator which performs its immediate action and then any pending calculations.
		/// </summary>
		OperatorPerformImmediateThenPendingCalculations = 4,

		/// <summary>
		/// Special operator which performs any pending calculations.
		/// </summary>
		OperatorPerformPendingCalculations = 5,

        /// <summary>
        /// An action button. This type is used for “Memory” buttons like “M+” and other special purpose buttons.
        /// </summary>
        ActionButton = 1,
    }

    /// <summary>
    /// Enum that distinguishes the two options that the user has when dropping down the calculator 
    /// from the editor.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public enum CaclulatorDropDownStyle
    {
        /// <summary>
        /// The display will be reset to 0 before the operation
        /// </summary>
        ResetToZero = 0,
        /// <summary>
        /// The operation will start with the value already residing in the control edit area
        /// </summary>
        KeepCurrentValue = 1
    }

    /// <summary>
    /// Enum that distinguishes the two options that the user has when dropping down the calculator 
    /// from the editor.
    /// </summary>
    public enum CalculatorDropDownStyle
    {
        /// <summary>
        /// The display will be reset to 0 before the operation
        /// </summary>
        ResetToZero = 0,
        /// <summary>
        /// The operation will start with the value already residing in the control edit area
        /// </summary>
        KeepCurrentValue = 1,
        /// <summary>
        /// The display keeps what the calculator last showed, as its memory does
        /// </summary>
        SimpleWithMemory = 2
    }
}
