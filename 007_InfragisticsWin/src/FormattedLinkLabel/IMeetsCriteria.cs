namespace Infragistics.Win.FormattedLinkLabel
{
	public interface IMeetsCriteria
	{
	}
}
