/*
 * The kind of mouse message in MouseMessageInfo: move, down or up.
 */
namespace Infragistics.Win
{
	public enum MouseMessageType
	{
		Move,
		Down,
		Up
	}
}
