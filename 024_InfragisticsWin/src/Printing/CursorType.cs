namespace Infragistics.Win.Printing
{
	/// <summary>
	/// Cursor Type values.
	/// </summary>
	public enum CursorType
	{
		HandClosed = 0,
		HandOpen,
		ZoomNotAllowed,
		ZoomIn,
		ZoomOut,
		DynamicZoom,
		SnapShot
	}
}
