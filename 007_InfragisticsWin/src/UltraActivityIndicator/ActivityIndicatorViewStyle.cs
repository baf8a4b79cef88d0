/*
 * Looks for the activity indicator; Default is the ViewStyle property's default value.
 */
namespace Infragistics.Win.UltraActivityIndicator
{
	public enum ActivityIndicatorViewStyle
	{
		Default,
		Aero,
		Standard,
		IE8
	}
}
