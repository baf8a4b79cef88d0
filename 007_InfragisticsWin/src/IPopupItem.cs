/*
 * Popup shown with a PopupInfo and closed on request. It raises Closed and reports whether it is
 * displayed.
 */
using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public interface IPopupItem
	{
		void Close();
		event EventHandler Closed;
		bool IsDisplayed { get; }
		void Show(PopupInfo info);
		Control SourceControl { get; }
	}
}
