using System;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win.Misc.UltraWinNavigationBar;

namespace Infragistics.Win.Misc
{
	#region NavigationBarLocationsCollection

	/// <summary>
	/// The child locations of an <see cref="UltraNavigationBarLocation"/>.
	/// </summary>
	public class NavigationBarLocationsCollection : KeyedSubObjectsCollectionBase
	{
		#region VisibleLocations

		/// <summary>
		/// The visible locations of the collection, in collection order.
		/// </summary>
		public class VisibleLocations
		{
			private List<UltraNavigationBarLocation> members = new List<UltraNavigationBarLocation>();

			internal VisibleLocations(NavigationBarLocationsCollection collection)
			{
				for (int i = 0; i < collection.Count; i++)
				{
					UltraNavigationBarLocation location = collection[i];
					if (location.Visible)
						this.members.Add(location);
				}
			}

			/// <summary>
			/// The number of visible locations.
			/// </summary>
			public int Count
			{
				get { return this.members.Count; }
			}

			/// <summary>
			/// Returns the visible location at the index.
			/// </summary>
			public UltraNavigationBarLocation this[int index]
			{
				get { return this.members[index]; }
			}

			/// <summary>
			/// Returns the index of the location among the visible ones, or -1.
			/// </summary>
			public int IndexOf(UltraNavigationBarLocation location)
			{
				return this.members.IndexOf(location);
			}

			/// <summary>
			/// The visible locations that a location's drop down list shows.
			/// </summary>
			public List<UltraNavigationBarLocation> VisibleMembersForDropDownList
			{
				get { return this.members; }
			}
		}

		#endregion // VisibleLocations

		#region Private Members

		private UltraNavigationBarLocation parent;
		private VisibleLocations visibleMembers;
		private int collectionVersion;

		#endregion // Private Members

		#region Constructor

		internal NavigationBarLocationsCollection(UltraNavigationBarLocation parent)
		{
			this.parent = parent;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// The location whose children the collection holds.
		/// </summary>
		[Browsable(false)]
		public UltraNavigationBarLocation Parent
		{
			get { return this.parent; }
		}

		/// <summary>
		/// The navigation bar of the parent location.
		/// </summary>
		[Browsable(false)]
		public UltraNavigationBar NavigationBar
		{
			get { return this.parent != null ? this.parent.NavigationBar : null; }
		}

		/// <summary>
		/// Returns the location at the index.
		/// </summary>
		public UltraNavigationBarLocation this[int index]
		{
			get { return (UltraNavigationBarLocation)this.GetItem(index); }
		}

		/// <summary>
		/// Returns the location with the key.
		/// </summary>
		public UltraNavigationBarLocation this[string key]
		{
			get { return (UltraNavigationBarLocation)this.GetItem(key); }
		}

		/// <summary>
		/// Returns false.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// The initial capacity of the list.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return 5; }
		}

		internal int Version
		{
			get { return this.collectionVersion; }
		}

		internal VisibleLocations VisibleMembers
		{
			get
			{
				if (this.visibleMembers == null)
					this.visibleMembers = new VisibleLocations(this);

				return this.visibleMembers;
			}
		}

		internal int VisibleCount
		{
			get { return this.VisibleMembers.Count; }
		}

		internal int VisibleCountForDropDownList
		{
			get { return this.VisibleMembers.VisibleMembersForDropDownList.Count; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Adds a location and returns its index.
		/// </summary>
		public int Add(UltraNavigationBarLocation location)
		{
			if (location == null)
				throw new ArgumentNullException("location");

			int index = this.InternalAdd(location);
			location.InitParentCollection(this);
			location.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.OnCollectionChanged();
			return index;
		}

		/// <summary>
		/// Creates a location with the key and text, adds it and returns it.
		/// </summary>
		public UltraNavigationBarLocation Add(string key, string text)
		{
			UltraNavigationBarLocation location = new UltraNavigationBarLocation(key, text);
			this.Add(location);
			return location;
		}

		/// <summary>
		/// Removes the location.
		/// </summary>
		public void Remove(UltraNavigationBarLocation location)
		{
			if (!this.List.Contains(location))
				return;

			location.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalRemove(location);
			location.OnRemovedFromCollection();
			this.OnCollectionChanged();
		}

		/// <summary>
		/// Removes all the locations.
		/// </summary>
		public void Clear()
		{
			for (int i = this.Count - 1; i >= 0; i--)
				this.Remove(this[i]);
		}

		/// <summary>
		/// Removes all the locations; with reInitialize, the navigation bar then raises
		/// InitializeLocations so that the application can fill the collection again.
		/// </summary>
		internal void Reset(bool reInitialize)
		{
			this.Clear();

			UltraNavigationBar navigationBar = this.NavigationBar;
			if (reInitialize && navigationBar != null)
				navigationBar.OnInitializeLocations(new InitializeLocationsEventArgs(this.parent));
		}

		internal bool ShouldSerialize()
		{
			return this.Count > 0;
		}

		internal void ResetVisibleMembers()
		{
			this.visibleMembers = null;
		}

		/// <summary>
		/// Throws if the text of the location or of any location below it contains the navigation
		/// bar's path separator.
		/// </summary>
		internal static void VerifyAgainstPathSeparator(UltraNavigationBarLocation location, UltraNavigationBar navigationBar)
		{
			if (location == null)
				return;

			location.VerifyTextAgainstPathSeparator(navigationBar);

			if (!location.HasLocations)
				return;

			NavigationBarLocationsCollection locations = location.Locations;
			for (int i = 0; i < locations.Count; i++)
				VerifyAgainstPathSeparator(locations[i], navigationBar);
		}

		private void OnCollectionChanged()
		{
			this.collectionVersion++;
			this.ResetVisibleMembers();
			this.NotifyPropChange((Enum)NavigationBarPropertyIds.Locations);
		}

		/// <summary>
		/// Passes a change of a location on to the collection's listeners.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange((Enum)NavigationBarPropertyIds.Locations, propChange);
		}

		#endregion // Methods
	}

	#endregion // NavigationBarLocationsCollection

	#region NavigationBarActionButtonsCollection

	/// <summary>
	/// The action buttons of an <see cref="UltraNavigationBar"/>.
	/// </summary>
	public class NavigationBarActionButtonsCollection : KeyedSubObjectsCollectionBase
	{
		#region VisibleActionButtonsCollection

		/// <summary>
		/// The visible action buttons, in collection order.
		/// </summary>
		public class VisibleActionButtonsCollection
		{
			private List<UltraNavigationBarActionButton> members = new List<UltraNavigationBarActionButton>();

			internal VisibleActionButtonsCollection(NavigationBarActionButtonsCollection collection)
			{
				for (int i = 0; i < collection.Count; i++)
				{
					UltraNavigationBarActionButton button = collection[i];
					if (button.Visible)
						this.members.Add(button);
				}
			}

			/// <summary>
			/// The number of visible buttons.
			/// </summary>
			public int Count
			{
				get { return this.members.Count; }
			}

			/// <summary>
			/// Returns the visible button at the index.
			/// </summary>
			public UltraNavigationBarActionButton this[int index]
			{
				get { return this.members[index]; }
			}

			/// <summary>
			/// Returns the index of the button among the visible ones, or -1.
			/// </summary>
			public int IndexOf(UltraNavigationBarActionButton button)
			{
				return this.members.IndexOf(button);
			}
		}

		#endregion // VisibleActionButtonsCollection

		#region Private Members

		private UltraNavigationBar navigationBar;
		private VisibleActionButtonsCollection visibleMembers;
		private int collectionVersion;

		#endregion // Private Members

		#region Constructor

		internal NavigationBarActionButtonsCollection(UltraNavigationBar navigationBar)
		{
			this.navigationBar = navigationBar;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// The navigation bar that owns the buttons.
		/// </summary>
		[Browsable(false)]
		public UltraNavigationBar NavigationBar
		{
			get { return this.navigationBar; }
		}

		/// <summary>
		/// Returns the button at the index.
		/// </summary>
		public UltraNavigationBarActionButton this[int index]
		{
			get { return (UltraNavigationBarActionButton)this.GetItem(index); }
		}

		/// <summary>
		/// Returns the button with the key.
		/// </summary>
		public UltraNavigationBarActionButton this[string key]
		{
			get { return (UltraNavigationBarActionButton)this.GetItem(key); }
		}

		/// <summary>
		/// Returns false.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// The initial capacity of the list.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return 3; }
		}

		internal int Version
		{
			get { return this.collectionVersion; }
		}

		internal VisibleActionButtonsCollection VisibleMembers
		{
			get
			{
				if (this.visibleMembers == null)
					this.visibleMembers = new VisibleActionButtonsCollection(this);

				return this.visibleMembers;
			}
		}

		internal int VisibleCount
		{
			get { return this.VisibleMembers.Count; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Adds a button and returns its index.
		/// </summary>
		public int Add(UltraNavigationBarActionButton button)
		{
			if (button == null)
				throw new ArgumentNullException("button");

			int index = this.InternalAdd(button);
			button.InitParentCollection(this);
			button.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.OnCollectionChanged();
			return index;
		}

		/// <summary>
		/// Removes the button.
		/// </summary>
		public void Remove(UltraNavigationBarActionButton button)
		{
			if (!this.List.Contains(button))
				return;

			button.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalRemove(button);
			button.OnRemovedFromCollection();
			this.OnCollectionChanged();
		}

		/// <summary>
		/// Removes all the buttons.
		/// </summary>
		public void Clear()
		{
			for (int i = this.Count - 1; i >= 0; i--)
				this.Remove(this[i]);
		}

		internal void Reset()
		{
			this.Clear();
		}

		internal bool ShouldSerialize()
		{
			return this.Count > 0;
		}

		internal void ResetVisibleMembers()
		{
			this.visibleMembers = null;
		}

		private void OnCollectionChanged()
		{
			this.collectionVersion++;
			this.ResetVisibleMembers();
			this.NotifyPropChange((Enum)NavigationBarPropertyIds.ActionButtons);
		}

		/// <summary>
		/// Passes a change of a button on to the collection's listeners.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange((Enum)NavigationBarPropertyIds.ActionButtons, propChange);
		}

		#endregion // Methods
	}

	#endregion // NavigationBarActionButtonsCollection

	#region NavigationBarPreviousLocationsCollection

	/// <summary>
	/// The full paths of the locations that were selected before, most recent first, kept up to
	/// the navigation bar's maximum number of previous locations.
	/// </summary>
	public class NavigationBarPreviousLocationsCollection : SubObjectsCollectionBase
	{
		private UltraNavigationBar navigationBar;

		internal NavigationBarPreviousLocationsCollection(UltraNavigationBar navigationBar)
		{
			this.navigationBar = navigationBar;
		}

		/// <summary>
		/// Returns the path at the index.
		/// </summary>
		public string this[int index]
		{
			get { return (string)this.GetItem(index); }
		}

		/// <summary>
		/// Returns false.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// The initial capacity of the list.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return 10; }
		}

		/// <summary>
		/// Puts the path first, removing an earlier entry of it, and drops the oldest paths over the maximum.
		/// </summary>
		public void Add(string fullPath)
		{
			this.List.Remove(fullPath);
			this.InternalInsert(0, fullPath);
			this.VerifyCollectionSize();
			this.NotifyPropChange((Enum)NavigationBarPropertyIds.PreviousLocations);
		}

		/// <summary>
		/// Removes all the paths.
		/// </summary>
		public void Clear()
		{
			this.InternalClear();
			this.NotifyPropChange((Enum)NavigationBarPropertyIds.PreviousLocations);
		}

		internal void VerifyCollectionSize()
		{
			int max = this.navigationBar != null ? this.navigationBar.PreviousLocationsMaxItems : 0;
			if (max <= 0)
				return;

			while (this.Count > max)
				this.InternalRemoveAt(this.Count - 1);
		}

		internal bool ShouldSerialize()
		{
			return this.Count > 0;
		}
	}

	#endregion // NavigationBarPreviousLocationsCollection
}
