namespace Infragistics.Win.FormattedLinkLabel
{
	public enum DrawContext
	{
		MinWidth
	}
}
