using System;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Keeps the menu agents of a toolbars manager that are open, so all of them can be closed at once, for example before a tool's click runs.
	/// </summary>
	internal class PopupManager
	{
		#region Member Variables

		private UltraToolbarsManager manager;
		private List<MenuAgentBase> openAgents = new List<MenuAgentBase>();

		#endregion Member Variables

		#region Constructor

		internal PopupManager(UltraToolbarsManager manager)
		{
			this.manager = manager;
		}

		#endregion Constructor

		#region Properties

		// True while at least one menu agent is open.
		internal bool HasOpenPopups
		{
			get { return this.openAgents.Count > 0; }
		}

		#endregion Properties

		#region Methods

		// Called by an agent when its drop down opens.
		internal void PopupOpened(MenuAgentBase agent, PopupToolBase popupTool)
		{
			if (agent != null && !this.openAgents.Contains(agent))
				this.openAgents.Add(agent);
		}

		// Called by an agent when its drop down closed or failed to open.
		internal void PopupClosed(MenuAgentBase agent, PopupToolBase popupTool)
		{
			this.openAgents.Remove(agent);
		}

		internal void CloseAllPopups()
		{
			this.CloseAllPopups(false, true);
		}

		internal void CloseAllPopups(bool cancelPendingDropDowns)
		{
			this.CloseAllPopups(cancelPendingDropDowns, true);
		}

		// Closes every open agent at once, the most recently opened first, so a submenu closes
		// before the menu it belongs to. Pending delayed drop downs are dropped on request, so no
		// menu opens after the close.
		internal void CloseAllPopups(bool cancelPendingDropDowns, bool hideKeyTips)
		{
			if (cancelPendingDropDowns && this.manager != null)
				this.manager.DropdownCloseupManager.ClearPendingRequests();

			MenuAgentBase[] agents = this.openAgents.ToArray();
			for (int i = agents.Length - 1; i >= 0; i--)
			{
				MenuAgentBase agent = agents[i];
				if (agent.IsOpen)
					agent.CloseDropDown(false, hideKeyTips);

				this.openAgents.Remove(agent);
			}
		}

		#endregion Methods
	}
}
