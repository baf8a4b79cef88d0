/*
 * Text smoothing choices. Default is declared first, so it is zero and is the value of an unset
 * field.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
	public enum TextSmoothingMode
	{
		Default,
		AntiAlias,
		SystemSettings
	}
}
