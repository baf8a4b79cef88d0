/*
 * Two positions; After is zero and Before one.
 */
namespace Infragistics.Win.UltraWinTabs
{
	public enum RelativePosition
	{
		After,
		Before
	}
}
