using System;
using System.Security.Permissions;
using System.Collections;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Microsoft.Win32;

namespace Infragistics.Win.UltraWinDock
{
	#region UnpinnedTabAreaInfo serializableDataClass

	/// <summary>
	/// Class used to save off tab layout
	/// Also serves as data-transfer of the tab layout to be displayed 
	/// </summary>
	[Serializable()]
	internal class UnpinnedTabAreaInfo
	{
		/// <summary>
		/// Only group and pane InternalIds are kept, so a saved layout can be applied to a newly
		/// built set of panes that share those ids.
		/// </summary>
		private UnpinnedTabGroupInfo[]		tabGroups;
		private DockedSide					tabAreaSide;

		internal UnpinnedTabAreaInfo(UnpinnedTabArea tabArea)
		{
			//save off the tabArea's location so we can verify that when we 
			//initialize that we are creating this tab on the right side
			tabAreaSide = UltraDockManager.DockStyleToDockedSide(tabArea.Dock);

			tabGroups = new UnpinnedTabGroupInfo[tabArea.TabGroups.Count];
			for (int i = 0; i < tabGroups.Length; i++)
			{
				tabGroups[i] = new UnpinnedTabGroupInfo(tabArea.TabGroups[i]);
			}

		}


		internal DockedSide TabAreaSide
		{
			get
			{
				return this.tabAreaSide;
			}
		}

		/// <summary>
		/// Get the groupIndex of the key
		/// </summary>
		/// <param name="group">The group</param>
		/// <returns>The index of the group, or 0 if not found</returns>
		internal int GetGroupIndex( DockableGroupPane group	)
		{
			// A group not in the saved layout gets index 0, the same as the first saved group, so
			// the two compare as equal.
			for( int i = 0; i < tabGroups.Length; i ++ )
			{
				if ( group.InternalId == tabGroups[ i ].GroupId )
					return i;
			}
			//this should not be possible
			return 0;
		}

		/// <summary>
		/// Gets the group for the given dockable group
		/// </summary>
		/// <param name="group">The group</param>
		/// <returns>The UnpinnedTabGroupInfo or null if not found</returns>
		internal UnpinnedTabGroupInfo GetGroup( DockableGroupPane group	)
		{
			for( int i = 0; i < tabGroups.Length; i ++ )
			{
				if ( group.InternalId == tabGroups[ i ].GroupId )
					return tabGroups[i];
			}

			return null;
		}
	}
	#endregion UnpinnedTabAreaInfo Class 

	#region UnpinnedTabGroupInfo serializableDataClass

	/// <summary>
	/// A key of group and control pane ids 
	/// that are used to look up a tab group
	/// </summary>
	[Serializable()]
	internal class UnpinnedTabGroupInfo
	{
		private Guid			groupPaneId;	
		private Guid []			controlPaneOrder;
		private Guid			selectedPaneId;

		internal UnpinnedTabGroupInfo( UnpinnedTabManager tabGroup )
		{
			//copy over the info from unpinnedTabManager
			groupPaneId	= tabGroup.Group.InternalId;
			controlPaneOrder = new Guid[tabGroup.Tabs.Count];
			for( int i = 0; i < controlPaneOrder.Length; i++ )
			{
				DockablePaneBase tabItem = (DockablePaneBase)tabGroup.Tabs[i];
				controlPaneOrder[i] = tabItem.InternalId;
			}
			// With no selected tab the first tab counts as selected; with no tabs the id stays
			// Guid.Empty.
			if (tabGroup.SelectedTabItem != null)
				selectedPaneId =((DockablePaneBase) tabGroup.SelectedTabItem).InternalId;			
			else if (tabGroup.Tabs.Count > 0)
				selectedPaneId =((DockablePaneBase) tabGroup.Tabs[0]).InternalId;
		}
		//used in deserialization only
		private UnpinnedTabGroupInfo(){}

		internal Guid GroupId
		{
			get
			{
				return this.groupPaneId;
			}
		}

		internal Guid SelectedPaneId
		{
			get
			{
				return this.selectedPaneId; 
			}

		}
		
		internal int GetPaneIndex(DockablePaneBase pane )
		{
			// A pane not in the saved order gets index 0 and is placed among the first tabs.
			for( int i = 0; i < controlPaneOrder.Length; i ++ )
			{
				if ( pane.InternalId == controlPaneOrder[ i ] )
					return i;
			}
			//we should not be able to get here because
			//we should have added the pane to the list
			return 0;
		}
	}

	#endregion

	#region UnpinnedTabGroupSortComparer Class

	/// <summary>
	/// Sorts UnpinnedTabGroups based on provided drop layout
	/// </summary>
	internal class UnpinnedTabGroupSortComparer : IComparer
	{
		private UnpinnedTabAreaInfo tabAreaInfo;

		internal UnpinnedTabGroupSortComparer(UnpinnedTabAreaInfo tabAreaInfo)
		{
			this.tabAreaInfo = tabAreaInfo;
		}

		int IComparer.Compare(object x, object y)
		{
			UnpinnedTabManager key1 = x as UnpinnedTabManager;
			UnpinnedTabManager key2 = y as UnpinnedTabManager;

			// Groups are ordered by their position in the saved layout; ties, including groups
			// missing from it, return 0.
			int groupIndex1 = this.tabAreaInfo.GetGroupIndex(key1.Group);

			int groupIndex2 = this.tabAreaInfo.GetGroupIndex(key2.Group);

			if( groupIndex1 < groupIndex2 )
				return -1;
			else if( groupIndex1 > groupIndex2 )
				return 1;

			
			return 0;
		}
	}
	#endregion

	#region UnpinnedTabItemSortComparer Class

	/// <summary>
	/// Sorts items within tabitem group based on provided drop layout
	/// </summary>
	internal class UnpinnedTabItemSortComparer : IComparer
	{
		private UnpinnedTabGroupInfo groupInfo;

		internal UnpinnedTabItemSortComparer(UnpinnedTabGroupInfo groupInfo)
		{
			this.groupInfo = groupInfo;
		}

		int IComparer.Compare(object x, object y)
		{
			DockablePaneBase key1 = x as DockablePaneBase;
			DockablePaneBase key2 = y as DockablePaneBase;

			// Tabs are ordered by their saved position; panes missing from the saved order share
			// index 0.
			int paneIndex1 = this.groupInfo.GetPaneIndex(key1);
			int paneIndex2 = this.groupInfo.GetPaneIndex(key2);

			if( paneIndex1 < paneIndex2 )
				return -1;
			else if( paneIndex1 > paneIndex2 )
				return 1;

			
			return 0;
		}
	}
	#endregion

}
