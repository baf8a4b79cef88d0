using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// Places the tab strips of the tab groups on the MDI parent and answers where each group lies, in client coordinates of the MDI parent.
	/// The strips sit above the MDI client area, in the order of the groups; the forms fill the MDI client area.
	/// </summary>
	internal class TabGroupInfoManager
	{
		private UltraTabbedMdiManager manager;

		internal TabGroupInfoManager(UltraTabbedMdiManager manager)
		{
			this.manager = manager;
		}

		/// <summary>Adds a strip for each group that has none and keeps them docked just above the MDI client.</summary>
		internal void PositionTabGroups()
		{
			Form parent = this.manager.MdiParent;
			MdiClient client = this.manager.MdiClient;

			if (parent == null || client == null)
				return;

			MdiTabGroup[] groups = this.manager.TabGroups.GetNestedTabGroups(true);

			for (int i = 0; i < groups.Length; i++)
			{
				MdiTabGroupControl control = this.manager.GetTabGroupControl(groups[i]);

				if (control == null)
					continue;

				// Docking runs from the back of the z-order: each strip goes just behind the
				// MDI client, so it is docked before the client fills what is left, and the
				// strip of the first group, placed first, ends up outermost.
				int clientIndex = parent.Controls.GetChildIndex(client);
				parent.Controls.SetChildIndex(control, clientIndex);
				parent.Controls.SetChildIndex(client, parent.Controls.GetChildIndex(control));
				control.Visible = groups[i].Tabs.Count > 0;

				foreach (MdiTab tab in groups[i].Tabs)
					tab.Form.Bounds = client.ClientRectangle;
			}
		}

		internal bool NeedsSplitter(MdiTabGroup group)
		{
			return false;
		}

		internal Size CalcMaxAvailableTabGroupSize(MdiTabGroup group)
		{
			return this.GetTabGroupControlRectangle(group).Size;
		}

		internal Rectangle GetTabGroupControlRectangle(MdiTabGroup group)
		{
			MdiTabGroupControl control = this.manager.GetTabGroupControl(group);
			return control != null && control.Visible ? control.Bounds : Rectangle.Empty;
		}

		internal Rectangle GetTabGroupFormRect(MdiTabGroup group)
		{
			return this.manager.MdiClient != null ? this.manager.MdiClient.Bounds : Rectangle.Empty;
		}

		internal Rectangle GetTabGroupArea(MdiTabGroup group)
		{
			return Rectangle.Union(this.GetTabGroupControlRectangle(group), this.GetTabGroupFormRect(group));
		}

		internal Rectangle GetTabGroupDropRect(MdiTabGroup group)
		{
			return this.GetTabGroupArea(group);
		}

		internal Rectangle GetSplitterControlRectangle(MdiTabGroup group)
		{
			return Rectangle.Empty;
		}
	}
}
