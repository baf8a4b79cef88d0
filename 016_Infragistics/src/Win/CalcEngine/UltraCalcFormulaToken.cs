using System;
using Infragistics.Shared;


namespace Infragistics.Win.CalcEngine
{
    #region		Interface IUltraCalcFormulaToken

	/// <summary>
	/// Describes an UltraCalcFormulaToken.
	/// </summary>
	public interface IUltraCalcFormulaToken
	{
		/// <summary>
		/// Gets the type of the UltraCalcFormulaToken.
		/// </summary>
		UltraCalcFormulaTokenType Type{ get; }
	}
    #endregion	//Interface IUltraCalcFormulaToken


    #region		Interface IUltraCalcFunctionToken

	/// <summary>
	/// Describes an UltraCalcFunctionToken.
	/// </summary>
	public interface IUltraCalcFunctionToken:IUltraCalcFormulaToken
	{
		/// <summary>
		/// Gets the number of arguments the function has.
		/// </summary>
		int ArgumentCount { get; }
	
		/// <summary>
		/// Gets the name of the formula function.
		/// </summary>
		string FunctionName { get; }
	
		/// <summary>
		/// Determines whether a function is an operator function. If not null, returns the type of operator.
		/// </summary>
		Nullable<UltraCalcOperatorFunction> FunctionOperator { get; }
	}
    #endregion	//Interface IUltraCalcFunctionToken
}
