/*
 * Declares the five ways a value list can be sorted, including none.
 */
namespace Infragistics.Win
{
	public enum ValueListSortStyle
	{
		None,
		DescendingByValue,
		Ascending,
		AscendingByValue,
		Descending
	}
}
