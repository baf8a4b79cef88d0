/*
 * BorderStyle is zero, the one slot of the indicator role's property cache.
 */
namespace Infragistics.Win.UltraActivityIndicator
{
	public enum ActivityIndicatorRolePropertyIds
	{
		BorderStyle
	}
}
