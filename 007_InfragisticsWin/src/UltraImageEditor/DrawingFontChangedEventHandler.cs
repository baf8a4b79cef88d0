namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Handlers receive the raising object as sender and the new font data in e.
	/// </summary>
	public delegate void DrawingFontChangedEventHandler(object sender, DrawingFontChangedEventArgs e);
}
