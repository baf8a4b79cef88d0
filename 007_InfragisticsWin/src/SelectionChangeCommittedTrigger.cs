/*
 * Lists five values, numbered 0 to 4, with EnterKey as the default zero value.
 */
namespace Infragistics.Win
{
	public enum SelectionChangeCommittedTrigger
	{
		EnterKey,
		MouseClick,
		AutoSuggest,
		NavigationKey,
		ToggleDropDown
	}
}
