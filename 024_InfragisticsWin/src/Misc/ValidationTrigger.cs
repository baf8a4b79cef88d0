namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Validation Trigger values.
	/// </summary>
	public enum ValidationTrigger
	{
		Default = 0,
		OnValidating,
		Programmatic,
		OnPropertyValueChanged,
		LostFocus
	}
}
