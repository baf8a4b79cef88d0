/*
 * A role index: UltraProgressBar casts Control to int to look up its UI role.
 */
namespace Infragistics.Win.UltraWinProgressBar
{
	public enum ControlUIRole
	{
		Control
	}
}
