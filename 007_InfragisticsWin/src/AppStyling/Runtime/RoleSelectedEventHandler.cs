/*
 * Handler signature for the role-selected event: the sender plus its RoleSelectedEventArgs.
 */
namespace Infragistics.Win.AppStyling.Runtime
{
	public delegate void RoleSelectedEventHandler(object sender, RoleSelectedEventArgs e);
}
