/*
 * Combinable bit flags; None is zero and All (0x1|0x2|0x4 = 0x7) sets every bit.
 */
namespace Infragistics.Win.AppStyling
{
	[System.Flags]
	public enum StyleMergeCategories
	{
		None = 0,
		BasedOnStyleSets = 0x1,
		Descendants = 0x2,
		Resources = 0x4,
		All = BasedOnStyleSets | Descendants | Resources
	}
}
