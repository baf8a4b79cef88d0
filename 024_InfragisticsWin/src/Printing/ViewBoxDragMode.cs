namespace Infragistics.Win.Printing
{
	/// <summary>
	/// View Box Drag Mode values.
	/// </summary>
	public enum ViewBoxDragMode
	{
		None = 0,
		Default,
		Free,
		RestrictWithinPage
	}
}
