namespace Infragistics.Win.Printing
{
	/// <summary>
	/// Page Number Display Style values.
	/// </summary>
	public enum PageNumberDisplayStyle
	{
		None = 0,
		Default,
		LeftOfRow,
		BelowEachPage
	}
}
