namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Validation Status values.
	/// </summary>
	public enum ValidationStatus
	{
		Success = 0,
		Valid = Success,
		EditorValueInvalid,
		ConversionFailure,
		ConditionFailure,
		ValueNullOrEmpty,
		ProgrammaticFailure
	}
}
