/*
 * The four track bar button kinds: decrement, increment, maximum and minimum.
 */
namespace Infragistics.Win
{
	public enum TrackBarButtonType
	{
		Decrement,
		Increment,
		Maximum,
		Minimum
	}
}
