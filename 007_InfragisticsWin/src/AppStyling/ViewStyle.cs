/*
 * Unflagged enum numbered from zero in declared order; OfficeXP and OfficeXp are separate values.
 */
namespace Infragistics.Win.AppStyling
{
	public enum ViewStyle
	{
		Default,
		None,
		Office2007,
		Office2003,
		Office2010,
		VisualStudio2005,
		Office2000,
		Standard,
		Office2013,
		OfficeXP,
		OfficeXp,
		ScenicRibbon,
		VisualStudio2013,
		Windows7,
		WindowsVista,
		XP,
		VisualStudio2010,
		IDE
	}
}
