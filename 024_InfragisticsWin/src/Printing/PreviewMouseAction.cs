namespace Infragistics.Win.Printing
{
	/// <summary>
	/// Preview Mouse Action values.
	/// </summary>
	public enum PreviewMouseAction
	{
		None = 0,
		DynamicZoom,
		Snapshot,
		ZoomOut,
		ZoomIn,
		Hand
	}
}
