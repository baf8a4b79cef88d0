using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class UltraToolbarsManager
	{
		#region GesturesEnabledResolved

		// Touch gestures are handled while the touch metrics are in use.
		internal bool GesturesEnabledResolved
		{
			get { return this.TouchMetricsEnabledResolved; }
		}

		#endregion GesturesEnabledResolved

		#region OnTouchModeChanged

		// The tool sizes depend on the touch metrics, so they are measured and laid out again.
		internal void OnTouchModeChanged()
		{
			this.BumpToolMetricsVersion();
			StyleUtils.DirtyCachedPropertyVals(this);
			this.DirtyChildElements();
		}

		#endregion OnTouchModeChanged

		#region GetActiveControl

		// The innermost active control of the form, following the active control of each container.
		internal static Control GetActiveControl(Form form)
		{
			if (form == null)
				return null;

			Control active = form.ActiveControl;
			ContainerControl container = active as ContainerControl;

			while (container != null && container.ActiveControl != null && container.ActiveControl != active)
			{
				active = container.ActiveControl;
				container = active as ContainerControl;
			}

			return active;
		}

		#endregion GetActiveControl
	}
}
