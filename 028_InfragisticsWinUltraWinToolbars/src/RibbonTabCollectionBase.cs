using System;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents a collection of <see cref="RibbonTab"/> objects.
	/// </summary>
	/// <seealso cref="IndexOf(string)"/>
	/// <seealso cref="Remove(string)"/>
	/// <seealso cref="Contains(string)"/>
	[Serializable()]
	public abstract class RibbonTabCollectionBase : Infragistics.Shared.KeyedSubObjectsCollectionBase, System.Runtime.Serialization.ISerializable, System.Runtime.Serialization.IDeserializationCallback
	{
		#region Private Members

		private object owner;
		/// <summary>
		/// Starts at 3; deserialization can only raise it to the saved count, never lower it.
		/// </summary>
		private int initialCapacity = 3;

		#endregion Private Members

		#region Constructor

		internal RibbonTabCollectionBase(object owner)
		{
			this.Initialize(owner);
		}

		#endregion Constructor

		#region Constructor (Serialization)

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonTabCollectionBase"/> class with serialized data. For a description of this member, see <see cref="ISerializable.GetObjectData"/>.
		/// </summary>
		/// <param name="info">An object containing the information required to serialize the collection.</param>
		/// <param name="context">A <see cref="System.Runtime.Serialization.StreamingContext"></see> object containing the source of the serialized stream associated with the collection.</param>
		protected RibbonTabCollectionBase(SerializationInfo info, StreamingContext context)
		{
			// serialization should be deterministic, thus all elements should be returned
			// in order of definition below, same for deserialization
			// 
			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			// Entries are matched by value type, not name, so tabs stored under index names are
			// added in stream order.
			while (enumerator.MoveNext())
			{
				SerializationEntry entry = enumerator.Current;

				if (entry.Value is RibbonTab)
				{
					RibbonTab tmp = (RibbonTab)Utils.DeserializeProperty(entry, typeof(RibbonTab), null);

					// Entries that deserialize to null are dropped rather than added as empty
					// slots.
					if (tmp != null)
						this.List.Add(tmp);

					// Property-changed handlers are not attached here; OnDeserialization attaches
					// them after the whole graph is rebuilt.
					continue;
				}

				switch (entry.Name)
				{
					case "Count":
						// The saved count only pre-sizes the list; the tabs added come from the
						// tab entries themselves.
						initialCapacity = Math.Max(initialCapacity, (int)Utils.DeserializeProperty(entry, typeof(int), initialCapacity));
						break;

					case "Tag":
						this.DeserializeTag(entry);
						break;
				}
			}
		}

		#endregion Constructor (Serialization)

		#region Base class overrides

		#region InitialCapacity

		/// <summary>
		/// The capacity that the list will be initialized to.
		/// </summary>
		protected override int InitialCapacity { get { return this.initialCapacity; } }

		#endregion InitialCapacity

		#region IsReadOnly

		///<summary>
		/// Returns true of the collection is readonly.
		///</summary>
		/// <remarks>
		/// <p class="body">
		/// Returns false, since this collection is not readonly.
		/// </p>
		/// </remarks>
		public override bool IsReadOnly { get { return false; } }

		#endregion IsReadOnly

		#region AllowEmptyKeys

		/// <summary>
		/// Returns a boolean indicating whether empty keys are allowed within the collection.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns false, since values for the RibbonTab.Key property cannot be empty.
		/// </p>
		/// </remarks>
		public override bool AllowEmptyKeys { get { return false; } }

		#endregion //AllowEmptyKeys	

		#region OnDispose

		/// <summary>
		/// Called when the collection is being disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// Handlers are detached before clearing so disposed tabs no longer notify this
			// collection.
			RibbonTab[] array = this.All as RibbonTab[];
			foreach (RibbonTab item in array)
				item.SubObjectPropChanged -= base.SubObjectPropChangeHandler;

			base.InternalClear();

			this.owner = null;

			base.OnDispose();
		}

		#endregion OnDispose

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a sub object notifies the collection that one ore more properties has been changed.
		/// </summary>
		/// <param name="propChange">An <see cref="PropChangeInfo"/> object containing information regarding the source of the notification and a history of the changes.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Changes from tabs are forwarded under the RibbonTab property id so listeners see
			// which collection item changed.
			if (propChange.Source is RibbonTab)
				this.NotifyPropChange(PropertyIds.RibbonTab, propChange);
			else
				base.OnSubObjectPropChanged(propChange);
		}

		#endregion OnSubObjectPropChanged

		#region PreventSerialization

		/// <summary>Returns true if the collection should not be serialized.</summary>

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected internal override bool PreventSerialization { get { return this.Count == 0; } }
		#endregion PreventSerialization

		#region CreateArray

		/// <summary>
		/// Returns an array the size of the collection.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Called by the <see cref="DisposableObjectCollectionBase.All"/> method, this method creates an array the same size as the collection.
		/// </p>
		/// </remarks>
		protected override object[] CreateArray() { return new RibbonTab[this.Count]; }
		#endregion CreateArray

		#endregion Base class overrides

		#region Public Properties

		/// <summary>
		///  Returns the object that owns this collection.
		/// </summary>
		internal object Owner { get { return this.owner; } }

		#region Item

		/// <summary>
		/// Returns the item at the specified index (see <see cref="DisposableObjectCollectionBase.GetItem"/> for description).
		/// </summary>
		public RibbonTab this[int index] { get { return this.GetItem(index) as RibbonTab; } }

		#endregion Item

		#region Indexer [string]

		/// <summary>
		/// Returns the item at the specified key.
		/// </summary>
		public RibbonTab this[string key] { get { return this.GetItem(key) as RibbonTab; } }

		#endregion Indexer [string]

		#endregion Public Properties

		#region Public Methods

		#region Add

		/// <summary>
		/// Adds a <see cref="RibbonTab"/> to the end of the collection.
		/// </summary>
		/// <param name="tab">The <see cref="RibbonTab"/> to add.</param>
		/// <exception cref="System.ArgumentNullException">
		/// The item passed to this method is null.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// A <see cref="RibbonTab"/> with the same <see cref="RibbonTab.Key"> key</see> value already exists in the collection.
		/// </exception>
		/// <remarks>
		/// <p class="body">
		/// This method will throw an exception if the item's <see cref="RibbonTab.Key"/> already exists in the collection.
		/// </p>
		/// </remarks>
		public int Add(RibbonTab tab)
		{
			// Tabs flagged as MDI merge tabs may use the reserved key prefix; all others are
			// checked against it.
			return this.InternalAdd(tab, tab.IsMdiMergeTab);
		}

		#endregion Add

		#region AddRange

		/// <summary>
		/// Adds a sequence of <see cref="RibbonTab"/> objects to the end of the collection.
		/// </summary>
		/// <param name="tabs">The sequence of <see cref="RibbonTab"/> to add.</param>
		/// <exception cref="System.ArgumentNullException">
		/// The sequence passed to this method is null.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// A <see cref="RibbonTab"/> with the same <see cref="RibbonTab.Key"> key</see> value already exists in the collection.
		/// </exception>
		/// <remarks>
		/// <p class="body">
		/// This method will throw an exception if any of the items' <see cref="RibbonTab.Key"/> already exists in the collection.
		/// </p>
		/// <p class="body">
		/// Since the operation adds a sequence, event notification occurs only once to announce that the collection has changed.
		/// </p>
		/// </remarks>
		public void AddRange(RibbonTab[] tabs)
		{
			if (tabs == null)
				throw new System.ArgumentNullException("tabs");

			for (int i = 0; i < tabs.Length; ++i)
			{
				// A null element makes tab.Key throw before any null check in AddTabHelper runs.
				RibbonTab tab = tabs[i];

				ValidateKeyInternal(tab.Key);
				// Tabs added before an invalid one stay in the collection, since failures are not
				// rolled back.
				this.AddTabHelper(tab, this.Count, false, true);  //  notify = false - we'll notify after the loop
			}

			// One notification is raised for the whole range, even when the array is empty.
			this.NotifyPropChange(PropertyIds.RibbonTab);
		}

		#endregion AddRange

		#region Clear

		/// <summary>
		/// Removes all items from the collection.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Clearing a collection triggers the <see cref="OnBeforeClear"/> event before the clear operation is performed and the <see cref="DisposableObjectCollectionBase.OnAfterClear"/> event after the clear operation has completed.
		/// </p>
		/// <p class="body">
		/// This method will trigger one or more <see cref="Remove(Infragistics.Win.UltraWinToolbars.RibbonTab)">Remove</see> notifications and <see cref="DisposableObjectCollectionBase.OnCollectionChanged">OnCollectionChanged</see> notification.
		/// </p>
		/// </remarks>
		public void Clear()
		{
			this.ClearHelper(true);
		}

		#endregion Clear

		#region ClearHelper

		internal void ClearHelper(bool notify)
		{
			// An empty collection neither clears nor notifies.
			if (this.Count > 0)
			{
				this.VerifyNotReadOnly();

				RibbonTab[] array = this.All as RibbonTab[];

				for (int i = 0; i < array.Length; ++i)
					array[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				// The snapshot is taken first so OnRemoved can be called for every tab after the
				// list is emptied.
				base.InternalClear();

				for (int i = 0; i < array.Length; ++i)
					this.OnRemoved(array[i]);

				if (notify)
					this.NotifyPropChange(PropertyIds.RibbonTab);
			}
		}

		#endregion //ClearHelper

		#region OnRemoved

		/// <summary>
		/// Hook for derived collections, called once per tab after it has left the list.
		/// </summary>
		internal virtual void OnRemoved(RibbonTab tab) { }

		#endregion //OnRemoved

		#region Remove

		/// <summary>
		/// Removes a <see cref="RibbonTab"/> with the specified key from the collection.
		/// </summary>
		/// <param name="key">The key of the <see cref="RibbonTab"/> to remove from the collection.</param>
		/// <exception cref="ArgumentOutOfRangeException">
		/// The specified key doesn't exist in the collection.
		/// </exception>
		/// <remarks>
		/// <p class="body">RibbonTab objects within a collection are by a unique key.</p>
		/// </remarks>
		public void Remove(string key)
		{
			// An unknown key gives an index that RemoveAt rejects as out of range.
			int index = this.IndexOf(key);

			this.RemoveAt(index);
		}

		#endregion Remove

		#region Remove 2

		/// <summary>
		/// Removes the specified RibbonTab from the collection.
		/// </summary>
		/// <param name="tab">The RibbonTab to remove from the collection.</param>
		/// <exception cref="ArgumentOutOfRangeException">
		/// The specified RibbonTab doesn't exist in the collection.
		/// </exception>
		/// <remarks>
		/// <p class="body">RibbonTab objects within a collection are by a unique key.</p>
		/// </remarks>
		public void Remove(RibbonTab tab)
		{
			int index = this.IndexOf(tab);

			this.RemoveAt(index);
		}

		#endregion Remove 2

		#region RemoveAt

		/// <summary>
		/// Removes the <see cref="RibbonTab"/> at the specified index within the collection.
		/// </summary>
		/// <param name="index">Index of the <see cref="RibbonTab"/> to remove.</param>
		/// <exception cref="ArgumentOutOfRangeException">
		/// 	<para>The value of 'index' is out of range.</para>
		/// </exception>
		/// <remarks>
		/// <p class="body">RibbonTab objects in the collection are referenced by a zero-based index.</p>
		/// </remarks>
		public void RemoveAt(int index)
		{
			this.VerifyNotReadOnly();

			RibbonTab tab = this[index];
			// The handler is detached before removal so the removed tab stops notifying this
			// collection.
			tab.SubObjectPropChanged -= base.SubObjectPropChangeHandler;

			this.InternalRemoveAt(index);

			this.OnRemoved(tab);

			this.NotifyPropChange(PropertyIds.RibbonTab);
		}

		#endregion RemoveAt

		#endregion Public Methods

		#region Private Methods

		#region AddTabHelper

		internal int AddTabHelper(RibbonTab tab, int index, bool notify, bool validateKey)
		{
			this.VerifyNotReadOnly();

			if (tab == null)
				throw new System.ArgumentNullException("tab");

			if (validateKey)
				this.ValidateKey(tab.Key, null);

			// OnInserting runs before the handler is attached and the tab inserted, so a derived
			// class can reject the tab while the list is still unchanged.
			this.OnInserting(tab);

			tab.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.List.Insert(index, tab);

			this.OnInserted(tab);

			if (notify)
				this.NotifyPropChange(PropertyIds.RibbonTab);

			// Returns the index requested, which for Add is the old Count.
			return index;
		}

		#endregion AddTabHelper

		#region ValidateKeyInternal

		private static void ValidateKeyInternal(string key)
		{
			// Keys with this prefix are reserved for MDI merge tabs; a null key passes this check.
			if (key != null && key.StartsWith("_mdichild.merge.ribbontab.key_"))
				throw new ArgumentException(Shared.SR.GetString("RibbonTabKeyReserved"));
		}

		#endregion //ValidateKeyInternal

		#endregion Private Methods

		#region Internal Methods

		#region Initialize

		internal virtual void Initialize(object owner)
		{
			this.owner = owner;
		}

		#endregion Initialize

		#region InternalAdd

		internal int InternalAdd(RibbonTab tab, bool allowMdiTabReservedKeyName)
		{
			if (!allowMdiTabReservedKeyName)
				ValidateKeyInternal(tab.Key);

			// Always appends at the end, notifies, and still validates the key for duplicates.
			return this.AddTabHelper(tab, this.Count, true, true);
		}

		#endregion InternalAdd

		#region OnInserted, OnInserting

		internal virtual void OnInserted(RibbonTab tab)
		{
		}

		internal virtual void OnInserting(RibbonTab tab)
		{
		}

		#endregion OnInserted, OnInserting

		#region VerifyNotReadOnly

		internal void VerifyNotReadOnly()
		{
			// IsReadOnly is always false in this class, so this throws only if a derived class
			// overrides it.
			if (this.IsReadOnly)
				throw new System.NotSupportedException();
		}

		#endregion VerifyNotReadOnly

		#endregion Internal Methods

		#region Virtual Methods

		/// <summary>
		/// Invokes the default GetObjectData method and provides notification.
		/// </summary>
		/// <param name="info">An object containing the information required to serialize the collection.</param>
		/// <param name="context">A <see cref="System.Runtime.Serialization.StreamingContext"></see> object containing the source of the serialized stream associated with the collection.</param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		/// <summary>
		/// Performs additional actions when deserialization is complete.
		/// </summary>
		/// <param name="sender">The source of the deserialization event</param>
		protected virtual void OnDeserialization(object sender)
		{
		}

		#endregion Virtual Methods

		#region ISerializable.GetObjectData

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void System.Runtime.Serialization.ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The count is written first so deserialization can pre-size the list.
			Utils.SerializeProperty(info, "Count", this.Count);

			// RibbonTab objects must be serialized before other properties
			for (int i = 0; i < this.Count; ++i)
				Utils.SerializeProperty(info, i.ToString(), this[i]);

			if (this.ShouldSerializeTag())
				this.SerializeTag(info);

			// Derived classes add their data after the base entries.
			this.GetObjectData(info, context); // Derived class serialization
		}

		#endregion ISerializable.GetObjectData

		#region IDeserializationCallback.OnDeserialization

		void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization(Object sender)
		{
			foreach (RibbonTab tab in this)
			{
				// Handlers are attached here rather than in the constructor because the tabs are
				// fully rebuilt only once deserialization completes.
				tab.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			this.OnDeserialization(sender);
		}

		#endregion IDeserializationCallback.OnDeserialization
	}
}
