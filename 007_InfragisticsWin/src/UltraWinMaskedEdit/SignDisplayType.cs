/*
 * Sign display option; with ShowAlways, NumberSection.SetText keeps a given plus sign in front of
 * the digits.
 */
namespace Infragistics.Win.UltraWinMaskedEdit
{
	public enum SignDisplayType
	{
		ShowAlways
	}
}
