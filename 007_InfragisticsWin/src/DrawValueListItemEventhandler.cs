/*
 * Delegate for handlers taking sender and DrawValueListItemEventArgs.
 */
namespace Infragistics.Win
{
	public delegate void DrawValueListItemEventHandler(object sender, DrawValueListItemEventArgs e);
}
