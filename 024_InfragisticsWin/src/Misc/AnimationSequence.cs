namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Animation Sequence values.
	/// </summary>
	public enum AnimationSequence
	{
		None = 0,
		ImmediateShow,
		FadeIn,
		GradualShow,
		GradualClose,
		ImmediateClose
	}
}
