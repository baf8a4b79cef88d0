/*
 * Ten spin actions valued by order: Last is 0, SpinDown 9.
 */
namespace Infragistics.Win.UltraWinEditors
{
	public enum SpinButtonItem
	{
		Last,
		First,
		NextItem,
		NextPage,
		PreviousItem,
		PreviousPage,
		Next,
		Previous,
		SpinUp,
		SpinDown
	}
}
