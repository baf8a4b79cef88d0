/*
 * Both arguments are passed by reference, so a callback's changes to the appearance data and the
 * requested flags reach its caller.
 */
namespace Infragistics.Win
{
	public delegate void ResolveAppearanceCallback(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
}
