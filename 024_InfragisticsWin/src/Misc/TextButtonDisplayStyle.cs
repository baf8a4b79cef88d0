namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Text Button Display Style values.
	/// </summary>
	public enum TextButtonDisplayStyle
	{
		Default = 0,
		Hidden,
		TextOnly,
		ImageAndText,
		ImageOnly
	}
}
