namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Handlers receive the raising object as sender and the in-progress edit data in e.
	/// </summary>
	public delegate void DuringImageEditEventHandler(object sender, DuringImageEditEventArgs e);
}
