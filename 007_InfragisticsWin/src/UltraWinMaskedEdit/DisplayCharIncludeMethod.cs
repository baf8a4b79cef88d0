/*
 * Three values; Default is 0, so an unset field reads Default.
 */
namespace Infragistics.Win.UltraWinMaskedEdit
{
	public enum DisplayCharIncludeMethod
	{
		Default,
		Always,
		Never
	}
}
