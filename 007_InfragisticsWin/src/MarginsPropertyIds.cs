/*
 * Ids of the four margin sides, in alphabetical order.
 */
namespace Infragistics.Win
{
	public enum MarginsPropertyIds
	{
		Bottom,
		Left,
		Right,
		Top
	}
}
