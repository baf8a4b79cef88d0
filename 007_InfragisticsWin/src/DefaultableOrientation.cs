/*
 * Lists horizontal and vertical orientations plus a Default choice.
 */
namespace Infragistics.Win
{
	public enum DefaultableOrientation
	{
		Default,
		Horizontal,
		Vertical
	}
}
