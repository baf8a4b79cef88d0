namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Full Path Format values.
	/// </summary>
	public enum FullPathFormat
	{
		EditMode = 0,
		AllAncestors
	}
}
