namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Group Box Event Id values.
	/// </summary>
	public enum GroupBoxEventId
	{
		ExpandedStateChanged = 0,
		ExpandedStateChanging
	}
}
