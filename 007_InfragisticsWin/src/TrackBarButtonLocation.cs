/*
 * Placement options for track bar buttons: Default, Split, Far or Near.
 */
namespace Infragistics.Win
{
	public enum TrackBarButtonLocation
	{
		Default,
		Split,
		Far,
		Near
	}
}
