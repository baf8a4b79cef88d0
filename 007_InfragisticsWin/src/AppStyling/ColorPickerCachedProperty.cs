/*
 * Declares a public enum whose member list is empty.
 */
namespace Infragistics.Win.AppStyling
{
	public enum ColorPickerCachedProperty
	{
	}
}
