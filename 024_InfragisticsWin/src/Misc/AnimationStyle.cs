namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Animation Style values.
	/// </summary>
	public enum AnimationStyle
	{
		None = 0,
		Default,
		SlideIn,
		SlideOut,
		Scroll,
		Fade,
		FadeAndScroll
	}
}
