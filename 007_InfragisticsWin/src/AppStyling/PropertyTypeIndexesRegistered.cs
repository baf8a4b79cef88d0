/*
 * Declares a public enum whose single member, OverflowIndicatorImage, has the value zero.
 */
namespace Infragistics.Win.AppStyling
{
	public enum PropertyTypeIndexesRegistered
	{
		OverflowIndicatorImage
	}
}
