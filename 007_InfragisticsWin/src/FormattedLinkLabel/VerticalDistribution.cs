/*
 * Declares no members, so a variable of this type holds zero unless a number is cast to it.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
	internal enum VerticalDistribution
	{
	}
}
