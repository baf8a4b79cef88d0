/*
 * Marker interface with no members, so implementing it adds nothing to a class.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
	public interface ISpellCheckTarget
	{
	}
}
