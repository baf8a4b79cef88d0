/*
 * Three glass levels named by percentage; the enum values run 0 to 2.
 */
namespace Infragistics.Win
{
	public enum GlassPercentage
	{
		Glass20,
		Glass37,
		Glass50
	}
}
