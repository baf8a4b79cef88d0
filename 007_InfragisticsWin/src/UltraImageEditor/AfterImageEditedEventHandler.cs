namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Handlers receive the raising object as sender and the after-edit data in e.
	/// </summary>
	public delegate void AfterImageEditedEventHandler(object sender, AfterImageEditedEventArgs e);
}
