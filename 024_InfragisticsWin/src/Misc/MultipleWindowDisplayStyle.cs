namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Multiple Window Display Style values.
	/// </summary>
	public enum MultipleWindowDisplayStyle
	{
		None = 0,
		Default,
		Tiled
	}
}
