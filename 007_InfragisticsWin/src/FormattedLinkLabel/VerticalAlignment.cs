/*
 * Vertical alignment choices, numbered implicitly from zero. Default is first, so it is the unset
 * value.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
	public enum VerticalAlignment
	{
		Default,
		Sub,
		Super,
		Baseline,
		Bottom,
		Middle,
		Top,
		BaseLine
	}
}
