using System;
using System.Collections;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// The tabs of a tab group, in display order.
	/// </summary>
	public class MdiTabsCollection : SubObjectsCollectionBase
	{
		/// <summary>Creates an empty collection.</summary>
		public MdiTabsCollection()
		{
		}

		/// <summary>The collection is changed by the manager only.</summary>
		public override bool IsReadOnly
		{
			get { return true; }
		}

		/// <summary>The initial capacity.</summary>
		protected override int InitialCapacity
		{
			get { return 4; }
		}

		/// <summary>The tab at the index.</summary>
		public MdiTab this[int index]
		{
			get { return (MdiTab)this.GetItem(index); }
		}

		/// <summary>The tab of the form, or null.</summary>
		public MdiTab this[System.Windows.Forms.Form form]
		{
			get
			{
				foreach (MdiTab tab in this.List)
				{
					if (tab.Form == form)
						return tab;
				}

				return null;
			}
		}

		internal IList InternalTabList
		{
			get { return this.List; }
		}

		internal void Add(MdiTab tab, int index)
		{
			if (index < 0 || index > this.Count)
				this.InternalAdd(tab);
			else
				this.InternalInsert(index, tab);

			tab.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.NotifyPropChange(TabbedMdiPropertyIds.Tabs);
		}

		internal void Remove(MdiTab tab)
		{
			tab.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalRemove(tab);
			this.NotifyPropChange(TabbedMdiPropertyIds.Tabs);
		}

		internal void Reposition(MdiTab tab, int index)
		{
			int oldIndex = this.IndexOf(tab);

			if (oldIndex < 0 || oldIndex == index)
				return;

			this.InternalRemoveAt(oldIndex);
			this.InternalInsert(Math.Min(index, this.Count), tab);
			this.NotifyPropChange(TabbedMdiPropertyIds.Tabs);
		}

		/// <summary>Passes changes of the tabs on.</summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(TabbedMdiPropertyIds.MdiTab, propChange);
		}

		/// <summary>Enumerates the tabs.</summary>
		public MdiTabEnumerator GetEnumerator()
		{
			return new MdiTabEnumerator(this);
		}

		/// <summary>Enumerates the tabs of a collection.</summary>
		public class MdiTabEnumerator : DisposableObjectEnumeratorBase
		{
			/// <summary>Creates the enumerator.</summary>
			public MdiTabEnumerator(MdiTabsCollection tabs) : base(tabs)
			{
			}

			/// <summary>The current tab.</summary>
			public new MdiTab Current
			{
				get { return (MdiTab)((IEnumerator)this).Current; }
			}
		}
	}

	/// <summary>
	/// The tab groups of a manager or of a tab group.
	/// </summary>
	public class MdiTabGroupsCollection : SubObjectsCollectionBase
	{
		/// <summary>Creates an empty collection.</summary>
		public MdiTabGroupsCollection()
		{
		}

		/// <summary>The collection is changed by the manager only.</summary>
		public override bool IsReadOnly
		{
			get { return true; }
		}

		/// <summary>The initial capacity.</summary>
		protected override int InitialCapacity
		{
			get { return 2; }
		}

		/// <summary>The tab group at the index.</summary>
		public MdiTabGroup this[int index]
		{
			get { return (MdiTabGroup)this.GetItem(index); }
		}

		internal void Add(MdiTabGroup group, int index)
		{
			if (index < 0 || index > this.Count)
				this.InternalAdd(group);
			else
				this.InternalInsert(index, group);

			group.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.NotifyPropChange(TabbedMdiPropertyIds.TabGroups);
		}

		internal void Remove(MdiTabGroup group)
		{
			group.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalRemove(group);
			this.NotifyPropChange(TabbedMdiPropertyIds.TabGroups);
		}

		/// <summary>The groups nested in these groups, these included, depth first; only those that hold tabs when leafOnly is true.</summary>
		public MdiTabGroup[] GetNestedTabGroups(bool leafOnly)
		{
			ArrayList list = new ArrayList();

			foreach (MdiTabGroup group in this.List)
			{
				if (!leafOnly || !group.HasTabGroups)
					list.Add(group);

				if (group.HasTabGroups)
					list.AddRange(group.TabGroups.GetNestedTabGroups(leafOnly));
			}

			return (MdiTabGroup[])list.ToArray(typeof(MdiTabGroup));
		}

		/// <summary>Passes changes of the groups on.</summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(TabbedMdiPropertyIds.TabGroups, propChange);
		}

		/// <summary>Enumerates the groups.</summary>
		public MdiTabGroupEnumerator GetEnumerator()
		{
			return new MdiTabGroupEnumerator(this);
		}

		/// <summary>Enumerates the groups of a collection.</summary>
		public class MdiTabGroupEnumerator : DisposableObjectEnumeratorBase
		{
			/// <summary>Creates the enumerator.</summary>
			public MdiTabGroupEnumerator(MdiTabGroupsCollection groups) : base(groups)
			{
			}

			/// <summary>The current group.</summary>
			public new MdiTabGroup Current
			{
				get { return (MdiTabGroup)((IEnumerator)this).Current; }
			}
		}
	}
}
