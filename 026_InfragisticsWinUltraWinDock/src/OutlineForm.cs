using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Custom form class so we can force a handle creation.
	/// </summary>
	internal class OutlineForm : Form
	{
		internal OutlineForm()
		{
		}

		/// <summary>
		/// Creates the handle without showing the form, so region and show calls can be made before
		/// first display.
		/// </summary>
		internal void ForceHandleCreation()
		{
			this.CreateHandle();
		}
	}
}
