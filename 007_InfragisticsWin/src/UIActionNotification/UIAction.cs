/*
 * Kinds of UI action: none, code, drag-drop, key down, click, Windows Forms.
 */
namespace Infragistics.Win.UIActionNotification
{
	public enum UIAction
	{
		None,
		Code,
		DragDrop,
		KeyDown,
		Click,
		WindowsForms
	}
}
