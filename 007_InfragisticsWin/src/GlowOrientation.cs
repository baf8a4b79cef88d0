/*
 * Sides a glow can face, with Bottom as the zero value.
 */
namespace Infragistics.Win
{
	public enum GlowOrientation
	{
		Bottom,
		Left,
		Top,
		Right
	}
}
