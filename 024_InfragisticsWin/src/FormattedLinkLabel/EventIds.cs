namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Event Ids values.
	/// </summary>
	public enum EventIds
	{
		EditStateChanged = 0,
		ValueChanged,
		ParseError,
		LinkClicked
	}
}
