namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// LowerCase is 0, so an unset FilterType field reads as LowerCase, not Unchanged.
	/// </summary>
	public enum FilterType
	{
		LowerCase,
		Unchanged,
		UpperCase
	}
}
