/*
 * Kinds of buttons an element can be, numbered from zero in declared order.
 */
namespace Infragistics.Win
{
	public enum UIElementButtonType
	{
		Default,
		None,
		Toggle,
		Normal,
		PushButton,
		StateButton,
		ButtonElement,
		CheckBox,
		CheckButtonElement,
		Popup,
		Tool,
		ToolbarForced,
		WithFlyoutArrow
	}
}
