/*
 * Callback that gets appearance data and requested flags by reference, with the control.
 */
namespace Infragistics.Win.UltraWinToolTip
{
	public delegate void ResolveToolTipAppearanceCallback(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, System.Windows.Forms.Control control);
}
