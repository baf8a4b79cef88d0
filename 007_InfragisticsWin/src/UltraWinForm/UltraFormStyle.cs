/*
 * Thirteen style values numbered by position, so Default is 0 and the zero default.
 */
namespace Infragistics.Win.UltraWinForm
{
	public enum UltraFormStyle
	{
		Default,
		Office2013,
		Office2007,
		Office2010,
		WindowsVista,
		ScenicRibbon,
		OfficeXP,
		VisualStudio2005,
		Office2000,
		Office2003,
		Office2007SilverAlternate,
		Office2010Silver,
		Vista
	}
}
