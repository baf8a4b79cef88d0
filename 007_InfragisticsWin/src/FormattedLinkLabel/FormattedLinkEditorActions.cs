namespace Infragistics.Win.FormattedLinkLabel
{
	public enum FormattedLinkEditorActions
	{
		None
	}
}
