/*
 * Directions in which to search: above, below, left or right.
 */
namespace Infragistics.Win
{
	public enum FindDirection
	{
		Above,
		Below,
		Left,
		Right
	}
}
