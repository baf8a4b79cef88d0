/*
 * Drop-down styles, with DropDown as the zero value, or DropDownList.
 */
namespace Infragistics.Win
{
	public enum DropDownStyle
	{
		DropDown,
		DropDownList
	}
}
