/*
 * Line alignment choices; NodeBase's base resolution yields Default for a node that has no parent.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
	public enum LineAlignment
	{
		Default,
		Center,
		Left,
		Right,
		Distributed,
		Justify
	}
}
