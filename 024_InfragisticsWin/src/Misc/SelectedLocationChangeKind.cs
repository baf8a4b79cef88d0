namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Selected Location Change Kind values.
	/// </summary>
	public enum SelectedLocationChangeKind
	{
		Programmatic = 0,
		PathParsed,
		TextButtonClicked,
		ChildLocationSelected
	}
}
