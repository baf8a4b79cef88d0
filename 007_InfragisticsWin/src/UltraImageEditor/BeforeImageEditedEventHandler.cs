namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Handlers receive the raising object as sender and the before-edit data in e.
	/// </summary>
	public delegate void BeforeImageEditedEventHandler(object sender, BeforeImageEditedEventArgs e);
}
