using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
	/// <summary>
	/// The borderless, top-most form that holds an alert window on the screen; it is shown without
	/// taking the focus and its opacity carries the fade animations.
	/// </summary>
	internal class DesktopAlertWindowFormBase : Form
	{
		internal DesktopAlertWindowFormBase()
		{
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.StartPosition = FormStartPosition.Manual;
		}

		/// <summary>
		/// The alert does not take the focus from the application.
		/// </summary>
		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}
	}
}
