/*
 * Enumerates three property ids: StyleLibraryName is zero, StyleSetName is one and UseAppStyling
 * is two.
 */
namespace Infragistics.Win.AppStyling.Runtime
{
	public enum InboxControlStylerPropertyIds
	{
		StyleLibraryName,
		StyleSetName,
		UseAppStyling
	}
}
