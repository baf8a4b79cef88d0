namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Handlers receive the raising object as sender and the selected color data in e.
	/// </summary>
	public delegate void ColorSelectedEventHandler(object sender, ColorSelectedEventArgs e);
}
