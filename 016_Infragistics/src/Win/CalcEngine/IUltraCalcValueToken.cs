using Infragistics.Shared;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Describes a UltraCalcValueToken.
	/// </summary>
	public interface IUltraCalcValueToken : IUltraCalcFormulaToken
	{
		/// <summary>
		/// Gets the UltraCalcValue stored in the Value token.
		/// </summary>
		UltraCalcValue Value { get;}
	}
}
