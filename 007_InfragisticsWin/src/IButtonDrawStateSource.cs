/*
 * Reports a button's drawing state through the WinForms ButtonState and CheckState types and a
 * UIElementButtonState.
 */
using System.Windows.Forms;

namespace Infragistics.Win
{
	public interface IButtonDrawStateSource
	{
		ButtonState ButtonDrawState { get; }
		CheckState CheckState { get; }
		UIElementButtonState ElementButtonState { get; }
	}
}
