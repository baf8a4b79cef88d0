using System.Windows.Forms;
using System.Drawing.Design;

using Infragistics.Shared;

namespace Infragistics.Win.CalcEngine
{
	#region	UltraCalcFormulaTokenType enum


	/// <summary>
	/// Specifies the formula token type
	/// </summary>
	public enum UltraCalcFormulaTokenType
	{
        /// <summary>
        /// Specifies the formula token type as value.
        /// </summary>
		Value,

        /// <summary>
        /// Specifies the formula token type as function.
        /// </summary>
        Function,
	}
    #endregion	// UltraCalcFormulaTokenType enum


    #region	UltraCalcOperatorFunction enum


	/// <summary>
	/// Identifies the function token as an operator.
	/// </summary>
	public enum UltraCalcOperatorFunction
	{
        /// <summary>
        /// Specifies operator as +
        /// </summary>
		Add,

        /// <summary>
        /// Specifies operator as -
        /// </summary>
        Subtract,

        /// <summary>
        /// Specifies operator as *
        /// </summary>
        Multiply,

        /// <summary>
        /// Specifies operator as /
        /// </summary>
        Divide,

        /// <summary>
        /// Specifies operator as =
        /// </summary>
        Equal,

        /// <summary>
        /// Specifies operator as &lt;&gt;
        /// </summary>
        NotEqual,

        /// <summary>
        /// Specifies operator as >=
        /// </summary>
        GreaterThanOrEqual,

        /// <summary>
        /// Specifies operator as >
        /// </summary>
        GreaterThan,

        /// <summary>
        /// Specifies operator as &lt;=
        /// </summary>
        LessThanOrEqual,

        /// <summary>
        /// Specifies operator as &lt;
        /// </summary>
        LessThan,

        /// <summary>
        /// Specifies operator as &amp;
        /// </summary>
        Concatenate,

        /// <summary>
        /// Specifies operator as ^
        /// </summary>
        Exponent,

        /// <summary>
        /// Specifies operator as %
        /// </summary>
        Percent,

        /// <summary>
        /// Specifies operator as -
        /// </summary>
        UnaryMinus,

        /// <summary>
        /// Specifies operator as +
        /// </summary>
        UnaryPlus
	}
    #endregion	// UltraCalcOperatorFunction enum


    #region	UltraCalcAction enum

	/// <summary>
	/// Enumeration specifying actions that can be performed 
	/// </summary>
	public enum UltraCalcAction
	{
		/// <summary>
		/// Recalculate any references that are marked Dirty in the recalc chain.
		/// </summary>
		Recalc,

		/// <summary>
		/// Adds a reference to the RecalcChain (and retrieve the current value there.)
		/// </summary>
		AddReferenceToRecalcChain,

		/// <summary>
		/// Processes the changes queued since the last recalculation (references added, removed or made dirty).
		/// </summary>
		ProcessChanges,
	}
    #endregion	// UltraCalcAction enum


    #region	UltraCalcErrorCode enum

	/// <summary>
	/// Enumeration specifying error codes that a Formula can return
	/// </summary>
    /// <remarks>
    /// <p class="body">The error codes raised when a calculation encounters an error are one of the standard
    /// Excel calculation error codes.</p>
    /// </remarks>
	public enum UltraCalcErrorCode
	{
        /// <summary>
        /// Specifies the error code as reference.
        /// </summary>
        Reference,

        /// <summary>
        /// Specifies the error code as value.
        /// </summary>
        Value,

        /// <summary>
        /// Specifies the error code as div.
        /// </summary>
        Div,

        /// <summary>
        /// Specifies the error code as n/a.
        /// </summary>
        NA,

        /// <summary>
        /// Specifies the error code as num.
        /// </summary>
        Num,

        /// <summary>
        /// Specifies the error code as circularity.
        /// </summary>
        Circularity
	}
    #endregion	// UltraCalcErrorCode enum
}
