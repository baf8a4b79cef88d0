namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// The events of the formatted text controls that the <see cref="EventManager"/> can
	/// enable and disable.
	/// </summary>
	public enum EventIds
	{
		/// <summary>A link was clicked.</summary>
		LinkClicked = 0,

		/// <summary>The value could not be parsed.</summary>
		ParseError = 1,

		/// <summary>The value changed.</summary>
		ValueChanged = 2,

		/// <summary>The edit state changed.</summary>
		EditStateChanged = 3,
	}
}
