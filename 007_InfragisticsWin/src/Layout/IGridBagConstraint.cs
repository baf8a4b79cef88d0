/*
 * Read-only grid-bag placement of an item: cell origin and span, weights, anchor, fill, insets.
 */
namespace Infragistics.Win.Layout
{
	public interface IGridBagConstraint
	{
		AnchorType Anchor { get; }
		FillType Fill { get; }
		Insets Insets { get; }
		int OriginX { get; }
		int OriginY { get; }
		int SpanX { get; }
		int SpanY { get; }
		float WeightX { get; }
		float WeightY { get; }
	}
}
