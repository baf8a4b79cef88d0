/*
 * Button side choices; Right is the zero value, with Default last.
 */
namespace Infragistics.Win
{
	public enum ButtonAlignment
	{
		Right,
		Left,
		Default
	}
}
