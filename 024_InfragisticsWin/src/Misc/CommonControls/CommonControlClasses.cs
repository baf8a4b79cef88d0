namespace Infragistics.Win.Misc.CommonControls
{
	/// <summary>
	/// Common Control Classes values.
	/// </summary>
	public enum CommonControlClasses
	{
		AnimateClass = 0
	}
}
