namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Group Box Expansion Indicator values.
	/// </summary>
	public enum GroupBoxExpansionIndicator
	{
		None = 0,
		Default,
		Near
	}
}
