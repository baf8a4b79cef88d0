/*
 * Handler signature for the display-role UI query event: the sender plus its
 * QueryDisplayRoleUIEventArgs.
 */
namespace Infragistics.Win.AppStyling.Runtime
{
	public delegate void QueryDisplayRoleUIEventHandler(object sender, QueryDisplayRoleUIEventArgs e);
}
