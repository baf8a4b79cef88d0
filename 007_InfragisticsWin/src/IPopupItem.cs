using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinToolbars;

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
