/*
 * Lists placement choices, mostly relative to an item, with Default as the zero value.
 */
namespace Infragistics.Win.Peek
{
	public enum PeekLocation
	{
		Default,
		AboveItem,
		BelowItem,
		LeftOfItem,
		RightOfItem,
		Bottom
	}
}
