/*
 * Names three case choices: keep the case as is, lower case, or upper case.
 */
namespace Infragistics.Win.UltraWinMaskedEdit
{
	public enum FilterType
	{
		Unchanged,
		LowerCase,
		UpperCase
	}
}
