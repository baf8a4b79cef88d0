namespace Infragistics.Win.UltraWinMaskedEdit
{
	public enum MaskedEdit
	{
		SpinWrappingAllowed
	}
}
