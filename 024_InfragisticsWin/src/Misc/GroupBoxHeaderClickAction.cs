namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Group Box Header Click Action values.
	/// </summary>
	public enum GroupBoxHeaderClickAction
	{
		None = 0,
		Default,
		ToggleExpansion
	}
}
