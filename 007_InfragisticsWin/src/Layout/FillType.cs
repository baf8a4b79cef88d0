/*
 * Four fill choices: none, both directions, horizontal or vertical; None is the zero default.
 */
namespace Infragistics.Win.Layout
{
	public enum FillType
	{
		None,
		Both,
		Horizontal,
		Vertical
	}
}
