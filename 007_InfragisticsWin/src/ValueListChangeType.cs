/*
 * Kinds of change a value list reports, covering both single-item and bulk changes.
 */
namespace Infragistics.Win
{
	public enum ValueListChangeType
	{
		ItemAdded,
		ItemRemoved,
		ListCleared,
		ItemChanged,
		DataBound,
		ItemsAdded
	}
}
