/*
 * Reasons a time span value is invalid; None is value 0, the value of unset fields.
 */
namespace Infragistics.Win
{
	public enum TimeSpanEditorInvalidValueReason
	{
		None,
		CouldNotParse,
		GreaterThanMax,
		LessThanMin,
		ValueIsNull
	}
}
