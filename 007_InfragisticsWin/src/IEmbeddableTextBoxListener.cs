/*
 * Receives text box input. Mouse and key events carry WinForms event args, while click,
 * double-click, hover, leave and text change carry none.
 */
using System.Windows.Forms;

namespace Infragistics.Win
{
	public interface IEmbeddableTextBoxListener
	{
		void OnClick();
		void OnDoubleClick();
		void OnKeyDown(KeyEventArgs e);
		void OnKeyPress(KeyPressEventArgs e);
		void OnKeyUp(KeyEventArgs e);
		void OnLeave();
		void OnMouseDown(MouseEventArgs e);
		void OnMouseHover();
		void OnMouseMove(MouseEventArgs e);
		void OnMouseUp(MouseEventArgs e);
		void OnMouseWheel(MouseEventArgs e);
		void OnTextChanged();
	}
}
