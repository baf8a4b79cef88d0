/*
 * Named sound events, numbered from 0 in declared order with Question first.
 */
namespace Infragistics.Win
{
	public enum SoundEvents
	{
		Question,
		Asterisk,
		Exclamation,
		Hand,
		Error,
		Exit,
		Information,
		Start,
		Warning
	}
}
