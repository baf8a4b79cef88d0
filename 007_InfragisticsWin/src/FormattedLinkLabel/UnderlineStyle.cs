/*
 * Underline styles. Default is zero and None is one, so an unset value is Default, not None.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
	public enum UnderlineStyle
	{
		Default,
		None,
		Single,
		Double,
		DoubleAccounting,
		SingleAccounting
	}
}
