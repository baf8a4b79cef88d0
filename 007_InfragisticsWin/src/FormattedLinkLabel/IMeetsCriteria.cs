/*
 * Generic predicate: an implementation decides, one item of type T at a time, whether it matches.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
	public interface IMeetsCriteria<T>
	{
		bool MeetsCriteria(T item);
	}
}
