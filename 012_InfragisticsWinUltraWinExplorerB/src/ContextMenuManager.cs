/*
 * ContextMenuManager builds seven design-time verbs for an UltraExplorerBar, each wired to a
 * private handler, and hands them to a DesignerVerbCollection. Verb creation is lazy and happens
 * once: both AddVerbsToVerbsCollection and SetVerbsEnabledStatus call CreateVerbs first, so the
 * verb fields are filled before they are used. The handlers act on the bar's active or selected
 * group or item, and which one they use depends on the bar's style. The static AddGroup and
 * AddItem overloads take the bar as an argument, so they work without a manager instance.
 */
using System;
using System.ComponentModel.Design;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	#region ContextMenuManager Class
	internal class ContextMenuManager
	{

		#region Private Members

		private UltraExplorerBar		explorerBar;
		/// <summary>
		/// Set only after all seven verbs exist, so later CreateVerbs calls reuse the same verb
		/// objects instead of building new ones.
		/// </summary>
		private bool					verbsCreated;
		private DesignerVerb			verbAddGroup;
		private DesignerVerb			verbAddItem;
		private DesignerVerb			verbRemoveGroup;
		private DesignerVerb			verbRemoveItem;
		private DesignerVerb			verbDisplayDesignerDialog;
		private DesignerVerb			verbLoadLayout;
		private DesignerVerb			verbSaveLayout;
		#endregion Private Members

		#region Constructor

		internal ContextMenuManager(UltraExplorerBar explorerBar)
		{
			this.explorerBar = explorerBar;
		}
		#endregion Constructor

		#region Methods

		#region AddGroup

		private void AddGroup(object sender, EventArgs e)
		{
			ContextMenuManager.AddGroup( this.explorerBar );
		}

		internal static void AddGroup( UltraExplorerBar explorerBar )
		{
			ContextMenuManager.AddGroup( explorerBar, false );
		}

		/// <summary>
		/// A null bar does nothing. With activate false the group is only added; with it true the
		/// new group also becomes active.
		/// </summary>
		internal static void AddGroup( UltraExplorerBar explorerBar, bool activate )
		{
			if ( null != explorerBar )
			{
				UltraExplorerBarGroup newGroup = explorerBar.Groups.Add();

				// Activate the newly added group if requested.
				//
				if ( null != newGroup && activate )
				{
					newGroup.Active = true;
					// Default, ExplorerBar and VisualStudio2005Toolbox styles open the new group
					// by expanding it; every other style opens it by selecting it.
					switch ( explorerBar.Style )
					{
						case UltraExplorerBarStyle.Default :
						case UltraExplorerBarStyle.ExplorerBar :
						case UltraExplorerBarStyle.VisualStudio2005Toolbox :
							newGroup.Expanded = true;
							break;
						default :
							newGroup.Selected = true;
							break;
					}
				}
			}
		}
		#endregion AddGroup

		#region AddItem

		private void AddItem(object sender, EventArgs e)
		{
			ContextMenuManager.AddItem( this.explorerBar );
		}


		internal static void AddItem( UltraExplorerBar explorerBar )
		{
			// Nothing is added until the control's window handle exists.
			if ( null == explorerBar || !explorerBar.IsHandleCreated )
			{
				return;
			}

			// In these two styles the target is the active group, or else the group of the active
			// item. If neither exists, no item is added.
			if (explorerBar.IsExplorerBarStyle  || explorerBar.IsVisualStudio2005ToolboxStyle)
			{
				if (explorerBar.ActiveGroup != null)
				{
					explorerBar.ActiveGroup.Items.Add();
				}
				else if (explorerBar.ActiveItem != null)
				{
					explorerBar.ActiveItem.Group.Items.Add();
				}
			}
			else 
			{
				// Other styles add only to the selected group.
				if (explorerBar.SelectedGroup != null)
				{
					explorerBar.SelectedGroup.Items.Add();
				}
			}
		}
		#endregion AddItem

		#region AddVerbsToVerbsCollection

		internal void AddVerbsToVerbsCollection(DesignerVerbCollection verbs)
		{
			// Ensures the verb fields are non-null before they are added. The designer dialog verb
			// comes first, followed by the group, item and layout verbs in that order.
			this.CreateVerbs();

			verbs.Add(this.verbDisplayDesignerDialog);

			verbs.Add(this.verbAddGroup);
			verbs.Add(this.verbAddItem);
			verbs.Add(this.verbRemoveGroup);
			verbs.Add(this.verbRemoveItem);
			verbs.Add(this.verbLoadLayout);
			verbs.Add(this.verbSaveLayout);
		}
			
		#endregion AddVerbsToVerbsCollection

		#region CreateVerbs

		internal void CreateVerbs()
		{
			if (!this.verbsCreated)
			{
				this.verbDisplayDesignerDialog	 = new DesignerVerb(SR.GetString("CustomVerb_DisplayDesignerDialog"), new EventHandler(this.DisplayDesignerDialog));

				this.verbAddGroup				 = new DesignerVerb(SR.GetString("CustomVerb_AddGroup"), new EventHandler(this.AddGroup));
				this.verbAddItem				 = new DesignerVerb(SR.GetString("CustomVerb_AddItem"), new EventHandler(this.AddItem));
				this.verbRemoveGroup			 = new DesignerVerb(SR.GetString("CustomVerb_RemoveGroup"), new EventHandler(this.RemoveGroup));
				this.verbRemoveItem				 = new DesignerVerb(SR.GetString("CustomVerb_RemoveItem"), new EventHandler(this.RemoveItem));
				this.verbLoadLayout				 = new DesignerVerb(SR.GetString("CustomVerb_LoadLayout"), new EventHandler(this.LoadLayout));
				this.verbSaveLayout				 = new DesignerVerb(SR.GetString("CustomVerb_SaveLayout"), new EventHandler(this.SaveLayout));


				this.verbsCreated = true;
			}
		}
		#endregion CreateVerbs

		#region DisplayDesignerDialog

		private void DisplayDesignerDialog(object sender, EventArgs e)
		{
			this.explorerBar.DisplayDesignerDialog(DesignerDialogTab.Default);
		}
		#endregion DisplayDesignerDialog

		#region LoadLayout

		private void LoadLayout(object sender, EventArgs e)
		{
			this.explorerBar.LoadLayout();
		}
		#endregion LoadLayout

		#region RemoveGroup

		private void RemoveGroup(object sender, EventArgs e)
		{
			UltraExplorerBarGroup group = null;

			// The two style checks are not chained with else. If the second check also applies,
			// its group replaces the one chosen here.
			if (this.explorerBar.IsListbarStyle ||
				this.explorerBar.IsToolboxStyle ||
				this.explorerBar.IsOutlookNavigationPaneStyle)
			{
				if (this.explorerBar.SelectedGroup != null)
				{
					group = this.explorerBar.SelectedGroup;
				}
			}

			if (this.explorerBar.IsExplorerBarStyle || this.explorerBar.IsVisualStudio2005ToolboxStyle)
			{
				if (this.explorerBar.ActiveGroup != null)
				{
					group = this.explorerBar.ActiveGroup;
				}
				else if (this.explorerBar.ActiveItem != null)
				{
					group = this.explorerBar.ActiveItem.Group;
				}
			}

			if (group != null)
			{
				this.explorerBar.Groups.Remove(group);
			}
		}
		#endregion RemoveGroup

		#region RemoveItem

		private void RemoveItem(object sender, EventArgs e)
		{
			// In every style, the active item is the one removed.
			UltraExplorerBarItem item = explorerBar.ActiveItem;

			if (item != null && item.Group != null)
			{
				item.Group.Items.Remove(item);
			}
		}
		#endregion RemoveItem

		#region SaveLayout

		private void SaveLayout(object sender, EventArgs e)
		{
			this.explorerBar.SaveLayout();
		}
		#endregion SaveLayout

		#region SetVerbsEnabledStatus

		internal void SetVerbsEnabledStatus()
		{
			this.CreateVerbs();

			// Adding a group and opening the designer dialog are always enabled. The load and save
			// layout verbs are never changed here.
			this.verbAddGroup.Enabled = true;

			if (this.explorerBar.IsExplorerBarStyle)
			{
				// Enabled when the active group can be modified, or else when the active item's
				// group can. For example, with no active group and an active item whose group
				// allows changes, the verb is enabled.
				this.verbAddItem.Enabled = (explorerBar.ActiveGroup != null && explorerBar.ActiveGroup.CanBeModified) ||
					(explorerBar.ActiveItem != null && explorerBar.ActiveItem.Group.CanBeModified);
			}
			else
			{
				// Any style other than ExplorerBar checks only the selected group.
				this.verbAddItem.Enabled = (explorerBar.SelectedGroup != null && explorerBar.SelectedGroup.CanBeModified);
			}

			if (this.explorerBar.IsExplorerBarStyle)
			{
				this.verbRemoveGroup.Enabled = (explorerBar.ActiveGroup != null && explorerBar.ActiveGroup.CanBeModified) ||
					(explorerBar.ActiveItem != null && explorerBar.ActiveItem.Group.CanBeModified);
			}
			else
			{
				this.verbRemoveGroup.Enabled = (explorerBar.SelectedGroup != null && explorerBar.SelectedGroup.CanBeModified);
			}

			// The remove-item verb depends only on the active item's group, whatever the style.
			this.verbRemoveItem.Enabled = (explorerBar.ActiveItem != null && explorerBar.ActiveItem.Group.CanBeModified);
				
			this.verbDisplayDesignerDialog.Enabled = true;
		}
		#endregion SetVerbsEnabledStatus

		#endregion Methods
	}
	#endregion ContextMenuManager Class
}
