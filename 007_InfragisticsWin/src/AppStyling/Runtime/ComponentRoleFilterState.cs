/*
 * Declares a public enum whose only member, NotAffectedByCurrentStyleSet, has the value zero.
 */
namespace Infragistics.Win.AppStyling.Runtime
{
	public enum ComponentRoleFilterState
	{
		NotAffectedByCurrentStyleSet
	}
}
