using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinForm;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class UltraToolbarsManager
	{
		#region Constants

		// How near an edge of a resizable tool the mouse must be to resize it.
		private const int ToolResizeProximity = 3;

		#endregion Constants

		#region RemoveToolbarFromDockArea

		// Takes the toolbar out of the dock area, or floating window, it is shown in.
		internal void RemoveToolbarFromDockArea(UltraToolbar toolbar)
		{
			if (toolbar == null)
				return;

			if (toolbar.DockedPosition == DockedPosition.Floating)
			{
				FloatingToolbarWindowBase floatingWindow = this.GetFloatingWindow(toolbar);
				if (floatingWindow != null && floatingWindow.DockArea != null)
					floatingWindow.DockArea.RemoveToolbar(toolbar);

				return;
			}

			int dockArea = (int)toolbar.DockedPosition;
			if (dockArea < 0 || dockArea >= this.dockAreas.Length || this.dockAreas[dockArea] == null)
				return;

			this.dockAreas[dockArea].RemoveToolbar(toolbar);
		}

		#endregion RemoveToolbarFromDockArea

		#region RefreshStatusBar

		// Binds the status bars of the container to this manager; while the toolbars are
		// customized they stop showing the status text of the tool under the mouse.
		private void RefreshStatusBar()
		{
			if (this.DesignMode || this.dockWithinContainer == null)
				return;

			foreach (Control control in this.dockWithinContainer.Controls)
			{
				IStatusBar statusBar = control as IStatusBar;
				if (null == statusBar)
					continue;

				statusBar.AutoSense = !this.customizing;
				if (this.customizing)
					statusBar.StatusText = null;

				statusBar.ToolbarsManager = this;
			}
		}

		#endregion RefreshStatusBar

		#region RefreshPreferredViewStyleOnSiblingComponents

		// Hands this manager to the status bars and the tabbed MDI manager of the container, so they
		// take their view style from it.
		private void RefreshPreferredViewStyleOnSiblingComponents()
		{
			if (!this.Initialized || this.dockWithinContainer == null || !this.dockWithinContainer.IsHandleCreated)
				return;

			foreach (Control control in this.dockWithinContainer.Controls)
			{
				IStatusBar statusBar = control as IStatusBar;
				if (null != statusBar)
					statusBar.ToolbarsManager = this;
			}

			Form form = this.dockWithinContainer as Form;
			if (null != this.tabbedMdiManager && (form == null || !form.IsMdiChild))
				this.tabbedMdiManager.ToolbarsManager = this;
		}

		#endregion RefreshPreferredViewStyleOnSiblingComponents

		#region PointInToolResizeArea

		// True when the point lies within the resize band along one of the given edges of the rect.
		internal static bool PointInToolResizeArea(ToolResizeEdges edges, Rectangle rect, Point point)
		{
			if (!rect.Contains(point))
				return false;

			if ((edges & ToolResizeEdges.Left) != 0 && point.X < rect.Left + ToolResizeProximity)
				return true;

			if ((edges & ToolResizeEdges.Right) != 0 && point.X >= rect.Right - ToolResizeProximity)
				return true;

			if ((edges & ToolResizeEdges.Top) != 0 && point.Y < rect.Top + ToolResizeProximity)
				return true;

			if ((edges & ToolResizeEdges.Bottom) != 0 && point.Y >= rect.Bottom - ToolResizeProximity)
				return true;

			return false;
		}

		#endregion PointInToolResizeArea
	}
}
