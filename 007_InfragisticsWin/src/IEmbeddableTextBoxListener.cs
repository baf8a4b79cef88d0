using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Touch;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinSpellChecker;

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
