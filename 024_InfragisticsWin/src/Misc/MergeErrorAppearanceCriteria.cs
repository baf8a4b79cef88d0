namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Merge Error Appearance Criteria values.
	/// </summary>
	public enum MergeErrorAppearanceCriteria
	{
		Always = 0,
		Never,
		NotInEditMode
	}
}
