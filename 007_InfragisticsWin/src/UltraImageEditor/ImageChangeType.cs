namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// NewChange is 0, so an unset ImageChangeType field reads as a new change, not an undo or
	/// redo.
	/// </summary>
	public enum ImageChangeType
	{
		NewChange,
		Undo,
		Redo
	}
}
