/*
 * Plain enum of three role selection actions, numbered from zero in declared order.
 */
namespace Infragistics.Win.AppStyling.Runtime
{
	public enum RoleSelectionAction
	{
		FilterByComponentRole,
		SelectComponentRole,
		SelectRole
	}
}
