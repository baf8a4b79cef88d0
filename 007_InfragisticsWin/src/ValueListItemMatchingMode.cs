/*
 * Declares the three modes that value list item matching can use.
 */
namespace Infragistics.Win
{
	public enum ValueListItemMatchingMode
	{
		Default,
		AllowConvertDataValueToString,
		OptimalForCPU
	}
}
