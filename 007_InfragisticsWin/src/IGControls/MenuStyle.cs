/*
 * Menu drawing styles. Office2007 is declared first, so it is zero and the unset value, not
 * Standard.
 */
namespace Infragistics.Win.IGControls
{
	public enum MenuStyle
	{
		Office2007,
		OfficeXP,
		Office2010,
		Office2013,
		ScenicRibbon,
		Office2000,
		VisualStudio2005,
		Office2003,
		Standard,
		VisualStudio2008,
		OwnerStyled,
		System,
		StandardMenu,
		WindowsVistaToolbar,
		Custom,
		WindowsXP,
		Lotus123
	}
}
