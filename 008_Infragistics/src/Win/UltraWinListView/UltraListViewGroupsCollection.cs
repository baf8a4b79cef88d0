using System;
using System.Collections;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// Summary description for UltraListViewGroupssCollection.
	/// </summary>
	[Serializable]
	[ListBindable(false)]
	public class UltraListViewGroupsCollection :
		KeyedSubObjectsCollectionBase, IList, ISerializable, IDeserializationCallback
	{
		#region Nested Classes

		/// <summary>
		/// KeyedSubObjectsCollectionBase typed enumerator
		/// </summary>
		public class UltraListViewGroupsEnumerator : DisposableObjectEnumeratorBase
		{
			internal UltraListViewGroupsEnumerator(UltraListViewGroupsCollection groups) : base(groups) { }

			/// <summary>
			/// Gets the current element in the collection.
			/// </summary>
			public UltraListViewGroup Current
			{
				get { return (UltraListViewGroup)((System.Collections.IEnumerator)this).Current; }
			}
		}


		#endregion //Nested Classes

		#region Private Variables

		/// <summary>
		/// Set by the owning control's constructor call or by InitControl; the deserialization
		/// constructor leaves it null until InitControl runs.
		/// </summary>
		private UltraListView			control;
		/// <summary>
		/// Used as InitialCapacity. A deserialized Count can raise it but never lower it below 5.
		/// </summary>
		private int						initialCapacity = 5;

		#endregion //Private Variables

		#region Constructors

		/// <summary>
		/// Initializes a new collection that belongs to the specified control.
		/// </summary>
		/// <param name="control">The owning control.</param>
		internal UltraListViewGroupsCollection( UltraListView control )
		{
			this.control = control;
		}

		// Needed for creating the collection via deserialization.
		//
		protected UltraListViewGroupsCollection( SerializationInfo info, StreamingContext context )
		{

			// Groups are recognised by the type of the entry value, not by its name. InternalAdd
			// is used so no handler is hooked and no notification is raised here;
			// OnDeserialization does the hooking once the graph is complete.
			SerializationInfoEnumerator enumerator = info.GetEnumerator( );

			while ( enumerator.MoveNext( ) )
			{
				SerializationEntry entry = enumerator.Current;

				if ( entry.Value is UltraListViewGroup )
				{
					UltraListViewGroup item = (UltraListViewGroup)Utils.DeserializeProperty( entry, typeof( UltraListViewGroup ), null );

					if ( null != item )
						this.InternalAdd( item );
				}
				else
				{
					switch ( entry.Name )
					{
						case "Count":
							// Math.Max keeps the capacity at least 5 even when the stored Count is
							// smaller.
							initialCapacity = Math.Max( initialCapacity, (int)Utils.DeserializeProperty( entry, typeof( int ), initialCapacity ) );
							break;
						case "Tag":
							this.DeserializeTag( info, "Tag" );
							break;
					}
				}
			}
		}

		// Custom serialization, implementing the ISerializable interface's GetObjectData.
		// 
		[SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter )]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Count is written first, then each group under its index as the name ("0", "1", ...),
            // so groups come back in collection order.
            Utils.SerializeProperty(info, "Count", this.Count);
            for (int i = 0; i < this.Count; i++)
            {
                UltraListViewGroup group = this.GetItem(i) as UltraListViewGroup;
                Utils.SerializeProperty(info, i.ToString(), group);
            }

            base.SerializeTag(info);
		}


		#endregion //Constructors

		#region Properties

		#region Public

		#region IList Members

		/// <summary>
		/// Returns a Boolean value indicating if the Collection has a fixed size
		/// </summary>
		/// <returns></returns>
		public bool IsFixedSize
		{
			get { return false; }
		}

		#endregion

		#endregion // Public

		#region Base Overrides

		/// <summary>
		/// The initial capacity of the dictionary
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		protected override int InitialCapacity
		{
			get { return this.initialCapacity; }
		}

		/// <summary>
		/// Returns a Boolean value indicating if the Collection is read-only
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		#endregion //Base Overrides

		#region Internal

		internal UltraListView Control { get { return this.control; } }

		#endregion //Internal
		
		#endregion //Properties

		#region Methods
		
		#region Public

		#region AddRange

		/// <summary>
		/// Adds an array of UltraListViewGroupss objects to the collection.
		/// </summary>
		/// <param name="groups">An array of UltraListViewGroups objects to add to the collection.</param>
		public void AddRange(UltraListViewGroup[] groups)
		{
			for (int i=0; i < groups.Length; i++)
			{
				UltraListViewGroup group = groups[i];
				// Each group is added without notification; a single GroupAdded is raised after
				// the loop, even for an empty array.
				this.AddHelper(group, false);
			}
			this.NotifyPropChange(PropertyIds.GroupAdded);
		}

        #endregion //AddRange

        #region Add

        /// <summary>
        /// Adds a UltraListViewGroup to the collection.
        /// </summary>
        /// <param name="group">The UltraListViewGroup instance to add to the collection.</param>
        public int Add(UltraListViewGroup group)
        {
            // Returns the index of the appended group, which is always the last one.
            return this.AddHelper(group, true);
        }

        #endregion //Add

        // Add method overloads that create a new UltraListViewGroup, add it to the collection
        // and return the created UltraListViewGroup instance.
        //
        #region Add New

        /// <summary>
        /// Creates a new group, adds it to the collection and returns it.
        /// </summary>
        public UltraListViewGroup Add( string key )
        {
            UltraListViewGroup group = new UltraListViewGroup( this, key );
            this.AddHelper( group, true );
            return group;
        }

        /// <summary>
        /// Creates a new group, adds it to the collection and returns it.
        /// </summary>
        public UltraListViewGroup Add( string key, string text )
        {
            UltraListViewGroup group = new UltraListViewGroup( this, key, text );
            this.AddHelper( group, true );
            return group;
        }

        #endregion // Add New

        #region Insert
        /// <summary>
		/// Inserts a UltraListViewGroup to the collection.
		/// </summary>
		/// <param name="index">The index just before which to insert the element.</param>
		/// <param name="group">The UltraListViewGroup instance to insert in the collection.</param>
		public void Insert(int index, UltraListViewGroup group)
		{
			this.InsertHelper(index, group, true);
		}

		#endregion //Insert

		#region Remove
		/// <summary>
		/// Removes a UltraListViewGroup to the collection.
		/// </summary>
		/// <param name="group">The UltraListViewGroup instance to remove from the collection.</param>
		public void Remove(UltraListViewGroup group)
		{
			this.RemoveHelper(group, true);
		}

		#endregion //Remove

		#region RemoveAt
		/// <summary>
		/// Removes a UltraListViewGroup from the collection.
		/// </summary>
		/// <param name="index">The index of the UltraListViewGroup to remove from the collection.</param>
		public void RemoveAt(int index)
		{
			this.RemoveHelper(this[index], true);
		}

		#endregion //RemoveAt

		#region Clear
		/// <summary>
		/// Removes all the elements from the collection.
		/// </summary>
		public void Clear()
		{
			this.ClearHelper(true, false);
		}
		/// <summary>
		/// Removes from the last index down so the indices still to visit stay valid while the
		/// collection shrinks. Only OnDispose passes dispose as true.
		/// </summary>
		private void ClearHelper(bool notify, bool dispose)
		{
			int count = this.Count;
			for (int i = count - 1; i >= 0; i--)
			{
				UltraListViewGroup group = this[i];
				this.RemoveHelper(group, false);
				if (dispose)
					group.Dispose();
			}

			if (notify)
				this.NotifyPropChange(PropertyIds.GroupsCollectionCleared);

		}
		#endregion //Clear

		#endregion // Public
		
		#region Internal

		#region AddHelper
		internal int AddHelper(UltraListViewGroup group, bool notify)
		{
			// Appends at the current end; after the insert the new group is at Count - 1.
			this.InsertHelper(base.Count, group, notify);
			return base.Count - 1;
		} 
		#endregion //AddHelper

		#region InsertHelper
		internal void InsertHelper(int index, UltraListViewGroup group, bool notify)
		{
			// The group is placed, hooked and given its back-pointer before GroupAdded is raised,
			// so listeners see it fully attached.
			this.InternalInsert(index, group);

			group.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			group.InitCollection(this);

			if (notify)
				this.NotifyPropChange(PropertyIds.GroupAdded);
		} 
		#endregion //InsertHelper

		#region RemoveHelper
		internal void RemoveHelper(UltraListViewGroup group, bool notify)
		{
			// Clear the group of each of the group's items.
			//
            UltraListViewItemsSubsetCollection items = group.Items;
			// Items are detached from the group first, while the group is still in the collection.
			int count = items.Count;
			for (int i = 0; i < count; i++)
			{
				UltraListViewItem item = items[i];
				item.ClearGroup(); 
			}

			// Unhook from the subobject's prop change notification.
			//
			group.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.InternalRemove(group);

			// Clearing the back-pointer marks the group as no longer owned by any collection.
			group.InitCollection(null);

			if (notify)
				this.NotifyPropChange(PropertyIds.GroupRemoved);
		}
		#endregion //RemoveHelper

		internal bool ShouldSerialize()
		{
			// Nothing is written when there are no groups and no Tag to keep.
			return this.Count > 0 || this.ShouldSerializeTag();
		}

		/// <summary>
		/// Initializes the control instance.
		/// </summary>
		/// <param name="control"></param>
		internal void InitControl(UltraListView control)
		{
			this.control = control;
		}

		#region Sort

		/// <summary>
		/// Sorts the items in the collection using default comparer.
		/// </summary>
		/// <param name="sortOrder">Desired sort order</param>
		/// <seealso cref="Sorting"/>
		public void Sort( Sorting sortOrder )
		{
			this.Sort( new DefaultGroupsCollectionSortComparer( sortOrder ) );
		}

		/// <summary>
		/// Sorts the elements of the collection using the specified comparer.
		/// </summary>
		/// <param name="comparer">Comparer object to use for sorting</param>
		public void Sort( IComparer comparer )
		{
			// The sort raises no prop change; instead visible groups and items are marked dirty
			// and the element tree is rebuilt. With no control only the stored order changes.
			base.List.Sort( comparer );
            
			UltraListView ctl = this.Control;

            if (ctl != null)
            {
                ctl.VisibleGroups.IsDirty = true;
                ctl.VisibleItems.IsDirty = true;
                ctl.UIElement.DirtyChildElements(true);
            }
		}

		#endregion // Sort

		#endregion // Internal

		#region New methods

		#region this[String]

		/// <summary>
		/// Gets the UltraListViewGroup with the given key.
		/// </summary>
		public UltraListViewGroup this[String key] { get { return this.GetItem(key) as UltraListViewGroup; } }

		#endregion //this[String]

		#region this[int]

		/// <summary>
		/// Gets the UltraListViewGroup at the given index.
		/// </summary>
        public UltraListViewGroup this[int index]
        {
            get
            {
                return this.GetItem(index) as UltraListViewGroup;
            }
        }

		#endregion //this[int]

		#endregion //New methods

		#endregion //Methods

		#region Event Handlers

		#region IDeserializationCallback Members && OnDeserialization

		/// <summary>
		/// Implementation of IDeserializationCallback.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		void IDeserializationCallback.OnDeserialization(Object sender)
		{
			for (int i = 0; i < this.Count; i++)
			{
				// The deserialization constructor used InternalAdd, so the back-pointer and
				// handler are set here for every group.
				UltraListViewGroup group = this.GetItem(i) as UltraListViewGroup;
				// Reinitialize the collection back pointer.
				group.InitCollection(this);

				// Rehook into the subobject's prop change notification.
				group.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			this.OnDeserialization(sender);
		}

		/// <summary>
		/// Called when deserialization has completed.
		/// </summary>
		/// <param name="sender">Sender object</param>
		protected virtual void OnDeserialization(Object sender) { }

		#endregion //IDeserializationCallback Members && OnDeserialization

		#region OnDispose

		/// <summary>
		/// Called when the collection's Dispose has been called.
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose();

			// Each group is removed without notification and then disposed.
			this.ClearHelper(false, true);
		}

		#endregion // OnDispose

		#region OnSubObjectPropChanged

		/// <summary>
		/// Notification that a contained item's property has changed.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			// The group's change info is nested under Groups so the control can tell which group
			// changed.
			this.NotifyPropChange(PropertyIds.Groups, propChangeInfo);
		}

		#endregion // OnSubObjectPropChanged

		#region ListWrapper Overrides
		#region IList Members

		int IList.Add(object value)
		{
			// A value that is not a group, as well as null, is rejected with
			// ArgumentNullException.
			UltraListViewGroup group = value as UltraListViewGroup;
			if (group == null)
				throw new System.ArgumentNullException("value");

			return this.AddHelper(group, true);
		}


		void IList.Insert(int index, object value)
		{
			UltraListViewGroup group = value as UltraListViewGroup;
			if (group == null)
				throw new System.ArgumentNullException("value");
			this.InsertHelper(index, group, true);
		}

		void IList.Remove(object value)
		{
			UltraListViewGroup group = value as UltraListViewGroup;
			if (group == null)
				throw new System.ArgumentNullException("value");

			this.RemoveHelper(group, true);
		}

		object IList.this[int index]
		{
			get
			{
				return this.GetItem(index);
			}
			set
			{
				UltraListViewGroup v = value as UltraListViewGroup;
				if (v == null)
					throw new System.ArgumentNullException("value");
				
				// the base class will validate if this throws the correct exception
				this.RemoveHelper(this[index], false);
				this.InsertHelper(index, v, true);
			}
		}

		void IList.Clear()
		{
			this.ClearHelper(true, false);
		}

		void IList.RemoveAt(int index)
		{
			this.RemoveHelper(this[index], true);
		}

		bool IList.Contains(object value)
		{
			return this.Contains(value);
		}
		#endregion //IList Members
		#endregion //ListWrapper Overrides


        #endregion // Event Handlers
    }

    /// <summary>
    /// Orders groups by TextResolved with string.CompareTo, which compares under the current
    /// culture.
    /// </summary>
    internal class DefaultGroupsCollectionSortComparer : IComparer
	{
		private Sorting sortOrder;

		internal DefaultGroupsCollectionSortComparer( Sorting sortOrder )
		{
			this.sortOrder = sortOrder;
		}

		int IComparer.Compare( object x, object y )
		{
			// With Sorting.None every pair compares equal.
			if ( Sorting.None == this.sortOrder )
				return 0;

			UltraListViewGroup group1 = x as UltraListViewGroup;
			UltraListViewGroup group2 = y as UltraListViewGroup;

			// Same reference, including two nulls, compares equal.
			if ( group1 == group2 )
				return 0;

			// Nulls, and below them empty texts, come first; these results are not negated, so
			// they stay first in both directions.
			if ( null == group1 )
				return -1;
			if ( null == group2 )
				return 1;

			string txt1 = group1.TextResolved;
			string txt2 = group2.TextResolved;

			if ( txt1.Length == 0 && txt2.Length == 0 )
				return 0;

			if ( txt1.Length == 0 )
				return -1;
			if ( txt2.Length == 0 )
				return 1;
				
			int ret = txt1.CompareTo( txt2 );
			// Only the text comparison is negated for Descending: "b" before "a", but "" still
			// before both.
			ret *= Sorting.Descending == this.sortOrder ? -1 : 1;
			return ret;
		}
	}
}
