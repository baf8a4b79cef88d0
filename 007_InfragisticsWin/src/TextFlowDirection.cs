/*
 * Directions text can flow in; Horizontal is 0, the value of unset fields.
 */
namespace Infragistics.Win
{
	public enum TextFlowDirection
	{
		Horizontal,
		Vertical
	}
}
