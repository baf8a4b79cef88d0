/*
 * Link underlining choices. Default comes first and is zero, so an unset value means Default.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
	public enum UnderlineLink
	{
		Default,
		Always,
		Never,
		WhenHovered
	}
}
