/*
 * Suggestion filter modes: Default, StartsWith or Contains matching of items.
 */
namespace Infragistics.Win
{
	public enum AutoSuggestFilterMode
	{
		Default,
		StartsWith,
		Contains
	}
}
