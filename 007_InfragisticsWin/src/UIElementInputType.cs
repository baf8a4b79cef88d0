/*
 * Kinds of input an element can receive, numbered from zero in declared order.
 */
namespace Infragistics.Win
{
	public enum UIElementInputType
	{
		MouseDownUp,
		MouseClick,
		MouseDoubleClick,
		MouseMove,
		Unknown,
		MouseEnterLeave,
		MouseDown,
		MouseLeave,
		Cursor,
		DragDrop,
		Mouse,
		MouseEnter,
		MouseHover,
		MouseMoveUp,
		MouseUp,
		OwnerInput
	}
}
