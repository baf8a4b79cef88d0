/*
 * Whether, and in which directions, grid-bag item spans may be resized.
 */
namespace Infragistics.Win.Layout
{
	public enum GridBagLayoutAllowSpanSizing
	{
		Default,
		None,
		AllowAll,
		All,
		Horizontal,
		Vertical,
		Both
	}
}
