namespace Infragistics.Win.FormattedLinkLabel
{
	public interface IMETextAppearance
	{
	}
}
