/*
 * Names how a value is treated: formatted text, URL, UltraFormattedText or Auto.
 */
namespace Infragistics.Win
{
	public enum TreatValueAs
	{
		FormattedText,
		URL,
		UltraFormattedText,
		Auto
	}
}
