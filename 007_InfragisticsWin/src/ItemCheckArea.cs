/*
 * Two check areas, the check box and the item; CheckBox is the zero default.
 */
namespace Infragistics.Win
{
	public enum ItemCheckArea
	{
		CheckBox,
		Item
	}
}
