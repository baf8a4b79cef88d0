/*
 * Enumerates five named color groups, numbered zero to four in declaration order.
 */
namespace Infragistics.Win.AppStyling
{
	public enum NamedColorGroup
	{
		Office2003,
		Office2007,
		OfficeXp,
		VisualStudio2005,
		WindowsVista
	}
}
