namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Zoom Property Ids values.
	/// </summary>
	public enum ZoomPropertyIds
	{
		ZoomFactor = 0,
		MinZoomFactor,
		MaxZoomFactor,
		AllowZoomingWithGestures,
		AllowPanningWithGestures,
		AllowZoomingWithMouseWheel,
		AllowPanningWithMouse,
		InterceptedMessages
	}
}
