/*
 * How select-all behaves in a masked edit; its one value is AllCharacters.
 */
namespace Infragistics.Win
{
	public enum MaskSelectAllBehavior
	{
		AllCharacters
	}
}
