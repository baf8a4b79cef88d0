namespace Infragistics.Win.Printing
{
	/// <summary>
	/// View Box Display Style values.
	/// </summary>
	public enum ViewBoxDisplayStyle
	{
		None = 0,
		CurrentPreviewPage,
		AllVisiblePreviewPages
	}
}
