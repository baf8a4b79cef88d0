/*
 * Combinable bit flags choosing parts of a style library.
 */
namespace Infragistics.Win.AppStyling.Runtime
{
	[System.Flags]
	public enum StyleLibraryCategories
	{
		StyleSets = 0x1,
		Resources = 0x2,
		/// <summary>
		/// 0x1 | 0x2 gives 0x3, so All includes both parts.
		/// </summary>
		All = StyleSets | Resources
	}
}
