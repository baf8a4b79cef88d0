namespace Infragistics.Win.Printing
{
	/// <summary>
	/// Zoom Mode values.
	/// </summary>
	public enum ZoomMode
	{
		Standard = 0,
		AutoFlow,
		MarginsWidth,
		PageWidth,
		WholePage
	}
}
