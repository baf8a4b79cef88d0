namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Formatted Text Link Status values.
	/// </summary>
	public enum FormattedTextLinkStatus
	{
		NoLink = 0,
		LinkIsBlock,
		LinkIsInline,
		IsLink,
		HasLink
	}
}
