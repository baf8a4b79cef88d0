namespace Infragistics.Win
{
	/// <summary>
	/// How fast an animation runs; Default leaves the choice to the component.
	/// </summary>
	public enum AnimationSpeed
	{
		Default,
		Slow,
		Medium,
		Fast
	}
}
