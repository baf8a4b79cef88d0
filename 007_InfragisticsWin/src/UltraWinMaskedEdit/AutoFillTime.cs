/*
 * Two values; None is 0 and CurrentTime is 1.
 */
namespace Infragistics.Win.UltraWinMaskedEdit
{
	public enum AutoFillTime
	{
		None,
		CurrentTime
	}
}
