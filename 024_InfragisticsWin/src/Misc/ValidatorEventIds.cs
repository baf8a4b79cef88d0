namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Validator Event Ids values.
	/// </summary>
	public enum ValidatorEventIds
	{
		Validating = 0,
		ValidationError
	}
}
