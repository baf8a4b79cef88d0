/*
 * Auto-complete modes; Default (zero) is a value distinct from None.
 */
namespace Infragistics.Win
{
	public enum AutoCompleteMode
	{
		Default,
		None,
		Append,
		Suggest,
		SuggestAppend
	}
}
