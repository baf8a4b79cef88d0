/*
 * Handler signature for the component-role query event: the sender plus its
 * QueryComponentRoleEventArgs.
 */
namespace Infragistics.Win.AppStyling.Runtime
{
	public delegate void QueryComponentRoleEventHandler(object sender, QueryComponentRoleEventArgs e);
}
