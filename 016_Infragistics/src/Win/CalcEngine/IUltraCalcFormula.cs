using Infragistics.Shared;


namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Describes a UltraCalcFormula.
	/// </summary>
	public interface IUltraCalcFormula
	{
		/// <summary>
		/// Determines whether the compiled formula string has a syntax error.
		/// </summary>
		bool HasSyntaxError{ get; }

		/// <summary>
		/// Returns a a string with a user-type error message that the formula generated.
		/// </summary>
		string SyntaxError{ get; }

		/// <summary>
		/// Returns an array of formula tokens for the formula.
		/// </summary>
		IUltraCalcFormulaToken[] GetTokens();

        /// <summary>
		/// Gets the formula string.
		/// </summary>
		string FormulaString { get; }

        /// <summary>
		/// Determines whether a formula always needs to be recalculated, even if none of its dependent references have changed (e.g. a formula that contains a reference to TODAY.)
		/// </summary>
		bool HasAlwaysDirty { get; }

		/// <summary>
		/// Gets the reference, if any, that was used when the formula was compiled.
		/// </summary>
		IUltraCalcReference BaseReference { get; }
	
		/// <summary>
		/// Calculates the formula based on its current references' values.
		/// </summary>
		/// <param name="reference">The reference to resolved dependent formulas against.</param>
		UltraCalcValue Evaluate( IUltraCalcReference reference );


        /// <summary>
		/// Returns a unique list of all the IUltraCalcReference objects used in the calculation formula; reference objects can be repeated in a formula.
		/// </summary>
		IUltraCalcReferenceCollection References { get; }
    }
}
