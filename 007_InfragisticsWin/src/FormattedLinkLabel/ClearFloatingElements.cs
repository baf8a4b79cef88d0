/*
 * Enum of clear settings for floating elements, with Default as zero.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
	public enum ClearFloatingElements
	{
		Default,
		None,
		All,
		Left,
		Right
	}
}
