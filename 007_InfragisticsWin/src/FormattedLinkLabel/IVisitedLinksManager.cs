/*
 * Records and queries visited links, keyed by link reference, link text and a caller-supplied
 * context object.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
	public interface IVisitedLinksManager
	{
		void AddToVisitedList(string linkRef, string linkText, object context);
		bool IsLinkVisited(string linkRef, string linkText, object context);
	}
}
