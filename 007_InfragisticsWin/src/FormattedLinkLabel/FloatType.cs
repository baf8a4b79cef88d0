/*
 * Float choices; NodeBase floats only non-root images and blocks set to Left or Right.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
	public enum FloatType
	{
		Default,
		None,
		Right,
		Left
	}
}
