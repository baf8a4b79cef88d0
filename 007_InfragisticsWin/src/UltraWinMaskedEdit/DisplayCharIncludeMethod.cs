namespace Infragistics.Win.UltraWinMaskedEdit
{
	public enum DisplayCharIncludeMethod
	{
		Always,
		Never
	}
}
