/*
 * Three-state boolean: Default (the zero value), True or False.
 */
namespace Infragistics.Win
{
	public enum DefaultableBoolean
	{
		Default,
		True,
		False
	}
}
