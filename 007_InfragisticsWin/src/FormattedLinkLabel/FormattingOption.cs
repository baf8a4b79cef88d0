namespace Infragistics.Win.FormattedLinkLabel
{
	public enum FormattingOption
	{
		Default
	}
}
