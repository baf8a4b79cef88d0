/*
 * Three numeric kinds valued by declaration order: Double 0, Integer 1, Decimal 2.
 */
namespace Infragistics.Win.UltraWinEditors
{
	public enum NumericType
	{
		Double,
		Integer,
		Decimal
	}
}
