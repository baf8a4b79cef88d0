using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinForm;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win
{
	public interface IHandleUserPreferenceChanged
	{
		void OnUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e);
	}
}
