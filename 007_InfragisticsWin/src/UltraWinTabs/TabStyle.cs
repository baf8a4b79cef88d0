/*
 * Visual styles for tabs; Default is zero, so an unset field reads as Default.
 */
namespace Infragistics.Win.UltraWinTabs
{
	public enum TabStyle
	{
		Default,
		Office2007Ribbon,
		Office2010Ribbon,
		PropertyPage,
		PropertyPageSelected,
		StateButtons,
		VisualStudio2005,
		VisualStudio,
		Flat,
		PropertyPage2003,
		PropertyPageFlat,
		Excel,
		Office2003,
		Wizard,
		Office2010,
		Standard,
		Office2013,
		VisualStudio2005FlatTabs,
		ExcelTab,
		VisioPanorama
	}
}
