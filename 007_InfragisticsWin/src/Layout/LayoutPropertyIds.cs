/*
 * Ids naming the grid-bag constraint properties and the four sides.
 */
namespace Infragistics.Win.Layout
{
	public enum LayoutPropertyIds
	{
		Fill,
		Anchor,
		Bottom,
		Insets,
		Left,
		OriginX,
		OriginY,
		Right,
		SpanX,
		SpanY,
		Top,
		WeightX,
		WeightY
	}
}
