/*
 * Choices for spin wrapping; Default is value 0, the value of unset fields.
 */
namespace Infragistics.Win
{
	public enum SpinWrapBehavior
	{
		Default,
		NoWrapping,
		WrapAcrossSections,
		End,
		Restrict,
		RevertValue,
		WrapCurrentSection,
		WrapNormally
	}
}
