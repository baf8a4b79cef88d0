#region Using directives



using System;

using System.ComponentModel;
using System.Collections;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;


using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

#endregion // Using directives



namespace Infragistics.Win.Misc
{
	#region ValidationGroupsCollection class

	/// <summary>
	/// A collection of <see cref="ValidationGroup"/> instances.
	/// </summary>
	[Editor("Infragistics.Win.Misc.ValidationGroupsCollectionUITypeEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
	public class ValidationGroupsCollection : Infragistics.Shared.KeyedSubObjectsCollectionBase, ISerializable, IList
	{
		#region ValidationGroupEnumerator

		/// <summary>
		/// A strongly typed enumerator that can be used to enumerate through a collection of <see cref="ValidationGroup"/> instances.
		/// </summary>
		public class ValidationGroupEnumerator : DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Enumerates the groups in index order, typed as ValidationGroup.
			/// </summary>
			internal ValidationGroupEnumerator(ValidationGroupsCollection groups)
				: base(groups)
			{
			}

			/// <summary>
			/// Returns the current element in the collection.
			/// </summary>
			/// <exception cref="InvalidOperationException">
			/// <p class="body">
			/// The enumerator is positioned before the first element of the collection.
			/// </p>
			/// <p class="body">
			/// -or-
			/// </p>
			/// <p class="body">
			/// The enumerator is positioned after the last element of the collection.
			/// </p>
			/// </exception>
			public ValidationGroup Current
			{
				get
				{
					return (ValidationGroup)((IEnumerator)this).Current;
				}
			}
		} // ValidationGroupEnumerator class 
		#endregion // ValidationGroupEnumerator class

		/// <summary>
		/// Incremented on every insert and remove. Version exposes it so observers can tell that
		/// the contents changed.
		/// </summary>
		int collectionVersion;
		private UltraValidator ultraValidator;
		/// <summary>
		/// Minimum capacity. On deserialization it can only be raised by the stored Count.
		/// </summary>
		private int initialCapacity = 5;

		#region Constructor
		internal ValidationGroupsCollection(UltraValidator ultraValidator)
		{
			this.InitUltraValidator(ultraValidator);
		}
		#endregion // Constructor

		#region ISerializable Implementation

		// deserialization constructor
		/// <summary>
		/// Constructor needed for serialization when an instance of a class with an embeddable resource
		/// needs to be deserialized from a binary source.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected ValidationGroupsCollection(SerializationInfo info, StreamingContext context)
		{
			SerializationInfoEnumerator e = info.GetEnumerator();
			while (e.MoveNext())
			{
				SerializationEntry entry = e.Current;
				// Entries holding groups are stored under index names ("0", "1", ...), so any
				// group-valued entry is taken as an item whatever its name.
				ValidationGroup validationGroup = entry.Value as ValidationGroup;

				if (validationGroup != null)
				{
					ValidationGroup itemAdded = Utils.DeserializeProperty(entry, typeof(ValidationGroup), null) as ValidationGroup;

					if (itemAdded != null)
					{
						// Groups are added without change notices during deserialization, and they
						// keep the order in which the enumerator yields them.
						this.AddHelper(itemAdded, false);
					}
				}
				else
				{
					switch (entry.Name)
					{
						case "Count":
							// The stored count only raises capacity. For example, Count 12 gives
							// 12, and Count 3 keeps 5.
							this.initialCapacity = Math.Max(this.initialCapacity, (int)Utils.DeserializeProperty(entry, typeof(int), this.initialCapacity));
							break;
						case "Tag":
							this.DeserializeTag(info, "Tag");
							break;
					}
				}
			}
		}

		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Count is written first so that deserialization can size the list before items are
			// added.
			Utils.SerializeProperty(info, "Count", this.Count);

			for (int i = 0, count = this.Count; i < count; i++)
			{
				ValidationGroup item = this.GetItem(i) as ValidationGroup;
				// Each group is stored under its index as the entry name.
				Utils.SerializeProperty(info, i.ToString(), item);
			}

			this.SerializeTag(info);
		}
		#endregion //ISerializable Implementation

		#region IsFixedSize

		/// <summary>
		/// Gets a value indicating if the collection has a fixed size.
		/// </summary>
		public bool IsFixedSize
		{
			get
			{
				return false;
			}
		}
		#endregion //IsFixedSize

		#region InitialCapacity

		/// <summary>
		/// Gets the initial capacity of the ArrayList when it is created.
		/// Override in derived class to change.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		protected override int InitialCapacity
		{
			get { return this.initialCapacity; }
		}
		#endregion //InitialCapacity

		#region IsReadOnly

		/// <summary>
		/// Returns true if the collection has been flagged as read-only.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public override bool IsReadOnly
		{
			get 
			{ 
					return false;
			}
		}
		#endregion // IsReadOnly

		#region UltraValidator

		/// <summary>
		/// Returns the UltraValidator associated with this collection.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraValidator UltraValidator
		{
			get
			{
				return this.ultraValidator;
			}
		}
		#endregion // UltraValidator

		#region InitUltraValidator

		internal void InitUltraValidator(UltraValidator ultraValidator)
		{
			this.ultraValidator = ultraValidator;
		} 
		#endregion // InitUltraValidator

		/// <summary>
		/// Returns the number of ValidationGroup instances in the collection.
		/// </summary>
		/// <seealso cref="ValidationGroup"/>
		public override int Count
		{
			get
			{
				return base.Count;
			}
		}
		/// <summary>
		/// Returns the current version of the collection.
		/// </summary>
		internal int Version
		{
			get { return this.collectionVersion; }
		}

		/// <summary>
		/// Indexer. Returns an item from the collection by its key.
		/// </summary>
		/// <param name="key">The ValidationGroup to return.</param>
		/// <returns>The item with the specified key.</returns>
		/// <exception cref="InvalidCastException">The item is not derived from the required base type.</exception>
		/// <seealso cref="ValidationGroup.Key"/>
		public ValidationGroup this[string key]
		{
			get
			{
				return this.GetItem(key) as ValidationGroup;
			}
		}

		/// <summary>
		/// Indexer. Returns an item from the collection by its index.
		/// </summary>
		/// <param name="index">The index of the item to return. The first item in the collection has an index value of 0.</param>
		/// <returns>The item with the specified index.</returns>
		/// <exception cref="InvalidCastException">The item is not derived from the required base type.</exception>
		public ValidationGroup this[int index]
		{
			get
			{
				return this.GetItem(index) as ValidationGroup;
			}
		}

		#region ShouldSerialize
		/// <summary>
		/// Determines if the collection should be serialized.
		/// </summary>
		/// <returns>True if the collection has items.</returns>
		protected internal virtual bool ShouldSerialize()
		{
			return this.Count > 0 || this.ShouldSerializeTag();
		} 
		#endregion // ShouldSerialize

		internal int AddHelper(ValidationGroup group, bool notify)
		{
			// Appending means the new group's index is Count - 1 after the insert.
			this.InsertHelper(this.Count, group, notify);
			return this.Count - 1;
		}
		
		internal void InsertHelper(int index, ValidationGroup group, bool notify)
		{
			// Null, a group already in this collection, and a group owned by another collection
			// are all rejected before anything changes.
			this.VerifyGroupCanBelongToCollection(group);

			try
			{
				base.InternalInsert(index, group);
			}
			catch
			{
				// A failed insert is turned into a uniqueness error when a group with that key
				// already exists.
				if (this.Exists(group.Key))
					throw new Exception(SR.GetString("ValidationGroupsCollection_KeyMustBeUnique", group.Key));
				throw;
			}

			// The group is hooked up only after the insert, so its property changes reach this
			// collection's OnSubObjectPropChanged.
			group.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			// Setting the parent lets the group reach the validator for Validate and for its
			// control list.
			group.InitParentCollection(this);

			this.OnCollectionChanged();

			if (notify)
				this.NotifyPropChange((Enum)ValidatorPropertyIds.ValidationGroupAdded);
		}

		internal void RemoveHelper(int index, bool notify)
		{
			ValidationGroup group = this[index];
			// The handler is removed before the item leaves the list, so the removed group raises
			// no more changes through this collection.
			group.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			base.InternalRemoveAt(index);

			// The group keeps this collection as its parent afterwards, so it can be put back here
			// but not added to another collection.
			group.OnRemovedFromCollection();

			this.OnCollectionChanged();

			if (notify)
				this.NotifyPropChange((Enum)ValidatorPropertyIds.ValidationGroupRemoved);
		}

		private void VerifyGroupCanBelongToCollection(ValidationGroup group)
		{
			if (group == null)
				throw new ArgumentNullException("group");

			// Is it already in this collection?
			//
			bool alreadyInCollection = base.Contains(group);
			if (alreadyInCollection)
				throw new Exception(SR.GetString("ValidationGroupsCollection_Exception_CannotAddToSameCollection"));

			// An item can only be added the one collection
			//
			ValidationGroupsCollection parentCollection = group.ParentCollection;
			// A group whose parent is this collection passes this check. That lets a group removed
			// from here be inserted again.
			if (parentCollection != null && parentCollection != this)
				throw new Exception(SR.GetString("ValidationGroupsCollection_Exception_CannotBelongToMoreThanOneCollection"));
		}

		/// <summary>
		/// Adds an instance of <see cref="ValidationGroup"/> to the collection.
		/// </summary>
		/// <param name="group"></param>
		/// <seealso cref="Clear"/>
		/// <seealso cref="Insert"/>
		/// <seealso cref="Remove"/>
		/// <seealso cref="ValidationGroup"/>
		public int Add(ValidationGroup group)
		{
			return this.AddHelper(group, true);
		}

		/// <summary>
		/// Creates and adds a new ValidationGroup instance with the specified key to the end of the collection. 
		/// </summary>
		/// <param name="key">The key to be associated with the new ValidationGroup instance being added.</param>
		/// <seealso cref="Add(ValidationGroup)"/>
		/// <returns>A reference to the ValidationGroup instance being added.</returns>
		public ValidationGroup Add(string key)
		{
			ValidationGroup validationGroup = new ValidationGroup(key);
			this.AddHelper(validationGroup, true);
			return validationGroup;
		}
		
		/// <summary>
		/// Inserts a <see cref="ValidationGroup"/> into the collection at a specified index.
		/// </summary>
		/// <param name="index">Index position where the new item should be inserted.</param>
		/// <param name="group"></param>
		/// <seealso cref="Clear"/>
		/// <seealso cref="Add"/>
		/// <seealso cref="Remove"/>
		/// <seealso cref="ValidationGroup"/>
		public void Insert(int index, ValidationGroup group)
		{
			this.InsertHelper(index, group, true);
		}

		/// <summary>
		/// Removes a <see cref="ValidationGroup"/> from the collection.
		/// </summary>
		/// <param name="value"></param>
		/// <seealso cref="Clear"/>
		/// <seealso cref="Add"/>
		/// <seealso cref="Insert"/>
		/// <seealso cref="ValidationGroup"/>
		public void Remove(ValidationGroup value)
		{
			int index = this.IndexOf(value);
			this.RemoveHelper(index, true);
		}

		/// <summary>
		/// Removes a <see cref="ValidationGroup"/> from the collection at the specified index.
		/// </summary>
		/// <param name="index"></param>
		/// <seealso cref="Clear"/>
		/// <seealso cref="Add"/>
		/// <seealso cref="Insert"/>
		/// <seealso cref="ValidationGroup"/>
		public void RemoveAt(int index)
		{
			this.RemoveHelper(index, true);
		}

		/// <summary>
		/// Removes all the <see cref="ValidationGroup"/> instances from the collection.
		/// </summary>	
		/// <seealso cref="Add"/>
		/// <seealso cref="Remove"/>
		/// <seealso cref="Insert"/>
		/// <seealso cref="ValidationGroup"/>
		public void Clear()
		{
			this.ClearHelper(true, false);
		}

		private void ClearHelper(bool notify, bool dispose)
		{
			int count = this.Count;
			
			// Items are removed from the end, so indices not yet visited stay valid as the list
			// shrinks.
			for (int i = count - 1; i >= 0; i--)
			{
				ValidationGroup validationGroup = this[i];
				this.RemoveHelper(i, false);

				if (dispose)
				{
					validationGroup.Dispose();
				}
			}

			// One clear notice replaces the per-item ones, and it is raised only if something was
			// removed.
			if (notify && count > 0)
				this.NotifyPropChange((Enum)ValidatorPropertyIds.ValidationGroupsCollectionCleared);

		}

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property of a sub object has changed.
		/// </summary>
		/// <param name="propChange">A PropChangeInfo object that contains info about the property change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange((Enum)ValidatorPropertyIds.ValidationGroups, propChange);
		}
		#endregion // OnSubObjectPropChanged

		#region OnCollectionChanged
		internal void OnCollectionChanged()
		{
			// Called on every insert and remove so observers see a new version number.
			this.collectionVersion++;

			// The counter wraps to 0 before reaching Int32.MaxValue. For example, MaxValue - 1
			// plus 1 becomes 0.
			if (this.collectionVersion == Int32.MaxValue)
				this.collectionVersion = 0;
		} 
		#endregion // OnCollectionChanged

		#region Reset

		/// <summary>
		/// Resets the collection to its default state. 
		/// </summary>
		public void Reset()
		{
			this.Clear();
			base.ResetTag();
		}
		#endregion // Reset

		#region ToString
		/// <summary>
		/// Converts the value of this instance to its equivalent string representation.
		/// </summary>
		/// <returns>String.Empty</returns>
		public override string ToString()
		{
			return string.Empty;
		}
		#endregion // ToString

		#region Implementation of IList

		int IList.Add( object value )
		{
			ValidationGroup validationGroup = value as ValidationGroup;
			// A value that is not a group is reported the same way as null.
			if (validationGroup == null)
				throw new ArgumentNullException("group");
			
			return this.AddHelper(validationGroup, true);
		}

		void IList.Insert(int index, object value)
		{
			ValidationGroup validationGroup = value as ValidationGroup;
			if (validationGroup == null)
				throw new ArgumentException("value");

			this.InsertHelper(index, validationGroup, true);
		}

		void IList.Remove(object value)
		{
			ValidationGroup validationGroup = value as ValidationGroup;
			if (validationGroup == null)
				throw new ArgumentException("value");

			this.RemoveHelper(this.IndexOf(validationGroup), true);
			return;
		}

		object IList.this[int index]
		{
			get
			{
				return this.GetItem(index);
			}
			set
			{
				ValidationGroup validationGroup = value as ValidationGroup;

				// Removal comes first, so putting the same group back at its index is not rejected
				// as already being in the collection. Each step raises its own notice.
				this.RemoveAt(index);
				this.InsertHelper(index, validationGroup, true);
			}
		}

		void IList.Clear()
		{
			this.Clear();
		}

		void IList.RemoveAt(int index)
		{
			this.RemoveAt(index);
		}
		#endregion	// Implementation of IList

		#region OnDispose
		/// <summary>
		/// Clears the collection before DisposableObject.Dispose is called
		/// </summary>
		protected override void OnDispose()
		{
			// Groups are removed and disposed without change notices, because the collection
			// itself is going away.
			base.OnDispose();

			this.ClearHelper(false, true);
		}
		#endregion OnDispose

		bool IList.Contains(object value)
		{
			return this.Contains(value);
		}
	} 
	#endregion // ValidationGroupsCollection class
}
