using System;


using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Holds one UnpinnedTabManager per group in an unpinned tab area, and rejects the same manager
	/// being added twice.
	/// </summary>
	internal class TabGroupsCollection : SubObjectsCollectionBase
	{
		#region Member Variables
		private int initialCapacity = 3;
		#endregion

		#region TabGroups Collection Interface
		internal TabGroupsCollection()
		{
		}

		internal TabGroupsCollection(int initialCapacity) : this()
		{
			this.initialCapacity = initialCapacity;
		}
		#endregion
		#region Base class overrides

		#region IsReadOnly
		/// <summary>
		/// Indicates whether the collection is read-only.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}
		#endregion

		#region InitialCapacity
		/// <summary>
		/// Returns the desired initial capacity of the buffer.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return this.initialCapacity;}
		}
		#endregion
		#endregion

		#region Base class overrides
		#region List
		internal UnpinnedTabManager this[int index]
		{
			get
			{
				return this.GetItem(index) as UnpinnedTabManager;
			}
		}
		#endregion
		#endregion

		#region Add
		internal void Add(UnpinnedTabManager info)
		{
			// Appends through Insert, so adding a manager already in the list does nothing.
			this.Insert(this.Count, info);
		}
		#endregion

		#region Remove
		internal void Remove(UnpinnedTabManager info)
		{
			// Removing a manager that is not in the collection does nothing and does not throw.
			if (this.Contains(info) == false)
				return;

			this.InternalRemove(info);
		}
		#endregion //Remove

		#region RemoveAt
		internal void RemoveAt(int index)
		{
			this.Remove(this[index]);
		}
		#endregion //RemoveAt

		#region Clear
		internal void Clear()
		{
			this.InternalClear();
		}
		#endregion //Clear

		#region Insert
		internal void Insert(int index, UnpinnedTabManager info)
		{
			// Insert does nothing for a manager that is already present, so each manager appears
			// at most once.
			if (this.Contains(info) == true)
				return;

			this.InternalInsert(index, info);
		}
		#endregion

		#region Tab Info From Pane

		internal UnpinnedTabManager TabInfoFromPane(DockableGroupPane group)
		{
			// A null group throws instead of returning null, so callers that test for null still
			// must not pass a null group.
			if (group == null)
			{
				throw new ArgumentNullException(SR.GetString("LE_V2_Exception_55"));
			}
			foreach (UnpinnedTabManager i in this)
			{
				// The match is by reference to the group pane; the first match wins.
				if (i.Group == group)
					return i;
			}
			return null;
		}

		#endregion

		#region SortGroupsAndItems
		internal void SortGroupsAndItems(UnpinnedTabAreaInfo tabAreaInfo)
		{
			if (tabAreaInfo == null)
				return;

			if (this.Count == 0)
				return;


			// Groups are reordered to match the saved layout; any group missing from it gets index
			// 0 and sorts to the front.
			this.List.Sort(new UnpinnedTabGroupSortComparer(tabAreaInfo));

			// sort the tabs within each group as well
			foreach (UnpinnedTabManager groupInfo in this)
			{
				UnpinnedTabGroupInfo info = tabAreaInfo.GetGroup(groupInfo.Group);

				// If we are loading from the designer then we need to allow for the
				// fact that the dockmanager has added some panes to the tab area
				// already.
				//
				if (info != null)
				{
					// Groups with no saved entry keep their current tab order and selection.
					groupInfo.Tabs.Sort(new UnpinnedTabItemSortComparer(info));

					// activate the control pane where the active tab is
					foreach (DockablePaneBase pane in groupInfo.Tabs)
					{
						// Panes are matched to the saved selection by InternalId; if no pane
						// matches, the current selection is kept.
						if (pane.InternalId == info.SelectedPaneId)
						{
							groupInfo.SelectedTabItem = pane;
							break;
						}
					}
				}
			}
		}
		#endregion

	}
}
