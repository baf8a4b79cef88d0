/*
 * Ways the marquee marker can move along the indicator's track.
 */
namespace Infragistics.Win.UltraActivityIndicator
{
	public enum MarqueeAnimationStyle
	{
		AlwaysFromStart,
		BounceBack,
		BackAndForth
	}
}
