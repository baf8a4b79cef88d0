/*
 * Three values; None is 0, so an unset field reads None.
 */
namespace Infragistics.Win.UltraWinMaskedEdit
{
	public enum AutoFillDate
	{
		None,
		MonthAndYear,
		Year
	}
}
