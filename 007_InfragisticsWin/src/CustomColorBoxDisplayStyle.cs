/*
 * Custom color box styles; the zero value is VisualStudio, not Default.
 */
namespace Infragistics.Win
{
	public enum CustomColorBoxDisplayStyle
	{
		VisualStudio,
		OfficeXP,
		Office2000,
		Office2003,
		VisualStudio2005,
		Office2007,
		Office2013,
		Default,
		Indicator
	}
}
