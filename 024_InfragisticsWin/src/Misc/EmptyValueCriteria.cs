namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Empty Value Criteria values.
	/// </summary>
	public enum EmptyValueCriteria
	{
		Default = 0,
		Never,
		Null,
		NullOrEmptyString,
		NullOrMinValue,
		AllSpaces,
		NullOrEmpty
	}
}
