/*
 * Kinds of element transition, from None through InternalStateChanged, numbered from zero.
 */
namespace Infragistics.Win
{
	public enum UIElementTransitionType
	{
		None,
		BackColor,
		FadeOut,
		HotTracking,
		AnimationManager,
		Fade,
		FadeBackground,
		InternalStateChanged
	}
}
