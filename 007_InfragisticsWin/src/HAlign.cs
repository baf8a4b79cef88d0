/*
 * Horizontal alignment. Default is first and zero, so unset fields read as Default.
 */
namespace Infragistics.Win
{
	public enum HAlign
	{
		Default,
		Center,
		Left,
		Right
	}
}
