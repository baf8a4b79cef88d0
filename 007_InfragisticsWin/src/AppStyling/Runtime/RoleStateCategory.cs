/*
 * Enum with no named members, so only its default value, zero, has meaning.
 */
namespace Infragistics.Win.AppStyling.Runtime
{
	public enum RoleStateCategory
	{
	}
}
