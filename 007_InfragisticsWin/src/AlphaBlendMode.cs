/*
 * Alpha blending modes; Opaque is an alias with the same value as Disabled.
 */
namespace Infragistics.Win
{
	public enum AlphaBlendMode
	{
		Disabled,
		Standard,
		Optimized,
		Opaque = Disabled
	}
}
