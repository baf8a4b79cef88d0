using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Drawing.Design;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// A class that represents a collection of <see cref="UltraListViewItem"/> elements.
	/// </summary>
	[Serializable]
	[Editor("Infragistics.Win.UltraWinListView.Design.UltraListViewItemsCollectionEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
	public class UltraListViewItemsCollection : UltraListViewItemsCollectionBase, ISerializable, IList, ICollection, IEnumerable
	{

        #region Member Variables

		private UltraListView control;
		private Dictionary<string, UltraListViewItem> keyTable = null;
        /// <summary>
        /// Goes up by one each time VerifySort actually sorts, so readers can tell whether the
        /// order changed since they last looked.
        /// </summary>
        private int sortedVersion = 0;
		/// <summary>
		/// Shadows the base field, so this collection starts at a capacity of 50 and the
		/// deserialized count kept by the base has no effect here.
		/// </summary>
		private int initialCapacity = 50;
		#endregion // Member Variables


        #region Constructor
		/// <summary>
		/// Creates a new instance of the <see cref="UltraListViewItemsCollection"/> class.
		/// </summary>
		internal UltraListViewItemsCollection(UltraListView control)
		{
			this.control = control;
		}
		#endregion //Constructor

		#region Deserialization Constructor
		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected UltraListViewItemsCollection(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
		#endregion //Deserialization Constructor

        #region Properties

		#region Control
		/// <summary>
		/// Returns the <see cref="Control"/> that the collection exists on.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraListView Control
		{
			get { return this.control; }
		}
		#endregion //Control

		#region InitialCapacity

		/// <summary>
		/// Returns the initial capacity of the list.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}
		#endregion // InitialCapacity

		#region Count
		/// <summary>
		/// Returns the number of items in the collection.
		/// </summary>
		public override int Count
		{
            get
            {
                // With no control attached the collection reports the items its list holds
                // without sorting.
                if (this.Control == null)
                    return base.Count;

                // Reading the count applies a pending sort first, so indexes read afterwards match
                // the sorted order.
                this.VerifySort();
            	
				return base.Count;
            }
		}
			#endregion // Count

		#region KeyTable
		/// <summary>
		/// Returns a hashtable that associates the string key of an item with the item itself.
		/// </summary>
		internal Dictionary<string, UltraListViewItem> KeyTable
		{
			get
			{
				if (this.keyTable == null)
				{
					// Keys are compared without regard to case, so "Item" and "ITEM" count as the
					// same key.
					this.keyTable = new Dictionary<string, UltraListViewItem>(StringComparer.InvariantCultureIgnoreCase);
				}
				return this.keyTable;
			}
		}
		#endregion // KeyTable

        #region SortedVersion
		internal int SortedVersion
		{
			get { return this.sortedVersion; }
		}
        #endregion //SortedVersion

        #endregion //Properties

        #region Indexer(s)

        #region Indexer[String key]

		/// <summary>
		/// Returns the item from the collection that has the specified key.
		/// </summary>
		/// <param name="key">String key used to identify the item</param>
		/// <returns>UltraListViewItem object</returns>
		public UltraListViewItem this[string key]
		{
			get
			{
                // Sorting before the lookup keeps the key lookup and the index order in step.
                this.VerifySort();

				return this.GetItem(key) as UltraListViewItem;
			}
		}
		#endregion //Indexer[String key]
			
		#region Indexer[int index]

		/// <summary>
		/// Returns the item from the collection that has the specified index.
		/// </summary>
		/// <param name="index">Integer value used to identify the item</param>
		/// <returns>UltraListViewItem object</returns>
		public UltraListViewItem this[int index]
		{
			get
			{
                this.VerifySort();

				return this.GetItem(index) as UltraListViewItem;
			}
		}
		#endregion //Indexer[int index]
	
		#endregion //Indexer(s)

        #region Methods

        #region InitControl
		internal void InitControl(UltraListView control) 
		{
			this.control = control;
		}
		#endregion //InitControl

		#region InitializeSubItemReferences
		internal void InitializeSubItemReferences()
		{
			if (this.Control == null)
				return;

			for (int i = 0; i < this.Count; i++)
			{
				UltraListViewItem item = this[i];
				item.InitializeSubItemReferences();
			}
		}
		#endregion //InitializeSubItemReferences
	
		#region Add
		internal int AddHelper( UltraListViewItem item, bool notify )
		{
			// The item goes at the end, so after insertion its index is the count minus one.
			this.InsertHelper( this.Count, item, notify );
			return this.Count - 1;
		}

		/// <summary>
		/// Adds a specified item to the collection.
		/// </summary>
		/// <param name="item">The UltraListViewItem to add to the collection</param>
		/// <returns>The index of the item in the collection.</returns>
		public int Add( UltraListViewItem item )
		{
			return this.AddHelper( item, true );
		}		

		/// <summary>
		/// Adds an item using the specified key.
		/// </summary>
		/// <param name="key">The key associated with the item.</param>
		/// <returns>The newly added UltraListViewItem</returns>
		public UltraListViewItem Add( string key )
		{
			UltraListViewItem item = new UltraListViewItem( key );
			this.AddHelper( item, true );
			return item;
		}
	
		/// <summary>
		/// Adds a new item and associates it with the specified key-value pair.
		/// </summary>
		/// <param name="key">The key to associate with the item.</param>
		/// <param name="value">The user supplied value to associate with the item.</param>
		/// <returns>The newly added UltraListViewItem</returns>
		public UltraListViewItem Add( string key, object value )
		{
			UltraListViewItem item = new UltraListViewItem( null, key, value );
			this.AddHelper( item, true );
			return item;
		}

		/// <summary>
		/// Adds the specified items to the collection.
		/// </summary>
		/// <param name="items">Array of UltraListViewItem objects.</param>
		public void AddRange( UltraListViewItem[] items )
		{
			for ( int i = 0; i < items.Length; i++ )
			{
				UltraListViewItem item = items[i];
				// Items are added without notification, then the sort is dirtied and one
				// notification raised for the whole batch.
				this.AddHelper( item, false );
			}
			this.DirtySort();
			this.NotifyPropChange( PropertyIds.ItemAdded );
		}
		#endregion // Add

		#region Insert
		/// <summary>
		/// Inserts an item into the collection
		/// </summary>
		/// <param name="index">The index position to insert the item.</param>
		/// <param name="item">The item to insert</param>
		public void Insert( int index, UltraListViewItem item )
		{
			this.InsertHelper( index, item, true );			
		}
		#endregion // Insert

        #region Remove
		/// <summary>
		/// Removes an item from the collection.
		/// </summary>
		/// <param name="value">A UltraListViewItem to remove</param>
        public void Remove(UltraListViewItem value)
		{			
			// The item's own index is used, so it must belong to this collection.
			this.RemoveHelper( value.Index, true );			
		}
		#endregion //Remove
		
		#region RemoveAt
		/// <summary>
		/// Removes an item at a specified location.
		/// </summary>
		/// <param name="index">The index position of the item to remove.</param>
		public void RemoveAt( int index )
		{
			this.RemoveHelper( index, true );
		}
		#endregion //RemoveAt

		#region Clear
		/// <summary>
		/// Clears the collection
		/// </summary>
		public void Clear() 
		{
			this.ClearHelper(true, false);
		}

		private void ClearHelper(bool notify, bool dispose)
		{
			int count = this.Count;

			// Going from the end backward keeps the lower indexes valid while items are removed.
			for ( int i = count - 1; i >= 0; i-- )
			{
				// The item is read before removal so it can still be disposed once it is out of
				// the list.
				UltraListViewItem itemsCollectionBase = this[i];
				this.RemoveHelper( i, false );

				if (dispose)
					itemsCollectionBase.Dispose();
			}

			if (notify)
				this.NotifyPropChange( PropertyIds.ItemsCollectionCleared );
		}
		#endregion // Clear
			
		#region ToString

		/// <summary>
		/// Returns a string value that represents the collection.
		/// </summary>
		/// <returns>String value representing the items in the collection.</returns>
		public override String ToString()
		{
			return string.Empty;
		}

		#endregion //ToString

        #region GetEnumerator

		/// <summary>
		/// Returns a Enumerator-like object used to iterator through the items in the collection.
		/// </summary>
		/// <returns>UltraListViewItem object.</returns>
		public new UltraListViewItemEnumerator GetEnumerator()
		{
			return new UltraListViewItemEnumerator(this);
		}
		#endregion //GetEnumerator

        #region UltraListViewItemEnumerator Class

		/// <summary>
		/// Specialized <b>Enumerator</b>-like object used to access the members of the <see cref="UltraListViewItemsCollection"/>.
		/// </summary>
		/// <remarks>
		/// <para>
		/// An instance of the <see cref="UltraListViewItemEnumerator"/> is created by any enumerable class that 
		/// implements the <see cref="IEnumerator"/> interface. The <see cref="UltraListViewItemEnumerator"/> 
		/// is returned from the <see cref="UltraListViewItemsCollection.GetEnumerator"/> method.
		/// </para>
		/// </remarks>
		public class UltraListViewItemEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Creates a new instance of the <see cref="UltraListViewItemEnumerator"/>
			/// </summary>
			internal UltraListViewItemEnumerator(UltraListViewItemsCollection items) : base(items) { }
	        
			#region Current
			/// <summary>
			/// Returns the current item
			/// </summary>
			public UltraListViewItem Current
			{
				get { return (UltraListViewItem)((System.Collections.IEnumerator)this).Current; }
			}
			#endregion Current
		}
		#endregion UltraListViewItemEnumerator

        #region InsertHelper
		internal void InsertHelper( int index, UltraListViewItem item, bool notify )
		{
			// An item may belong to one collection only; adding it twice to this one or moving it
			// from another throws.
			UltraListViewItemsCollection oldCollection = item.ItemsCollection;

			if (oldCollection != null)
			{
				if (oldCollection == this)
				{
					if (this.Contains(item))
						throw new Exception(SR.GetString("Exception_CannotAddItemToSameCollection" ) );
				}
				else
					throw new Exception(SR.GetString("Exception_CannotAddItemToDifferentCollection" ) );
			}

            // The item is placed in the list before its key is registered and its collection is
            // set.
            base.InternalInsert(index, item);

            string key = item.Key;

            if (key != null && key.Length > 0)
            {
                // Registering a key already in the table throws, since the dictionary Add rejects
                // duplicates.
                this.RegisterKey(key, null, item);
            }

            item.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            // Initialize the container object now
            item.InitCollection(this);
			
			// While the control is initializing, sub items are not set up per item here.
			if (this.control != null && !this.control.Initializing)
			{
				item.InitializeSubItems();
			}

            // The checked items are only dirtied when a control is attached.
            if (this.control != null)
                this.control.DirtyCheckedItems();
            
			if ( notify )
			{
				// Only notifying inserts mark the sort dirty; batch adds do it once at the end.
				this.DirtySort();
				this.NotifyPropChange( PropertyIds.ItemAdded );
			}
		}
		#endregion InsertHelper

        #region RemoveHelper
		internal void RemoveHelper( int index, bool notify )
		{
			UltraListViewItem item = this[index];
			item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			
			// The item leaves the list before its key is dropped, then it is told it was removed.
			base.InternalRemoveAt( index );
			
			string key = item.Key;

			if ( key != null && key.Length > 0 )
				this.RegisterKey( null, key, item );
			
			item.OnRemoved( );

            if ( notify )
                this.NotifyPropChange( PropertyIds.ItemRemoved );
		}
		#endregion RemoveHelper

        #region OnSubObjectPropChanged
		/// <summary>
		/// Called when a property of a contained sub object has changed.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			this.NotifyPropChange( PropertyIds.Items, propChangeInfo );
		}
		#endregion OnSubObjectPropChanged

        #region OnDeserialization
		protected override void OnDeserialization(object sender)
		{
			for (int i = 0; i < this.List.Count; i++)
			{
				UltraListViewItem listViewItem = this.GetItem(i) as UltraListViewItem;

				listViewItem.InitCollection(this);
			}

			base.OnDeserialization(sender);
		}
		#endregion OnDeserialization
			
		#region VerifySort

        internal void VerifySort()
        {
            UltraListView grid = this.Control;

            if (grid == null || this.IsSortDirty == false)
                return;

			// Clear sort flag regardless
            this.IsSortDirty = false;

            // no reason to sort if no sort column is set
            UltraListViewColumnBase sortColumn = grid.SortColumn;
            if (sortColumn == null)
                return;

			// Sorts the list in place; enumerators in progress see the new order.
			this.List.Sort(new DefaultItemsCollectionSortComparer(grid));

			this.sortedVersion++;
        }
		#endregion //VerifySort

        #region RefreshSort
        /// <summary>
        /// Dirties and then sorts the collection if immediately is true
        /// </summary>
        /// <param name="immediate"></param>
        public void RefreshSort(bool immediate)
        {
            this.DirtySort();
			
			if (immediate)
				this.VerifySort();
        }
        #endregion //RefreshSort

		#region DirtySort
		private void DirtySort()
		{
			// set the flag that caused the sort to occur
			this.IsSortDirty = true;

            UltraListView lv = this.Control;
            if (lv != null && lv.SortColumn != null)
            {
                // Visible items only need rebuilding when a sort column is set, since otherwise
                // the order does not change.
                lv.VisibleItems.IsDirty = true;
            }
        }
		#endregion //DirtySort

		
		#region SetCheckState

		/// <summary>
		/// Sets the check state for all checkboxes of all the items in the collecting.
		/// </summary>
		/// <param name="checkState">The check state to give the boxes.</param>
		public void SetCheckState( CheckState checkState )
		{
			// The items are copied to an array first so the checked-items collection works on a
			// fixed set.
			UltraListViewItem[] items = new UltraListViewItem[ this.Count ];
			
			this.CopyTo( items, 0 );

			this.Control.CheckedItems.SetCheckState( items, checkState );
		}

		#endregion // SetCheckState

        #region ValidateKeyDoesNotExist

		/// <summary>
		/// Checks whether the specified key exists.
		/// </summary>
		/// <param name="key">Key to validate.</param>
		/// <param name="ignoreObject">Object to ignore</param>
		protected internal override void ValidateKeyDoesNotExist(string key, IKeyedSubObject ignoreObject)
		{
			// The base check is used unless empty keys may repeat while duplicate non-empty keys
			// are still forbidden.
			if (!this.AllowMultipleEmptyKeys || this.AllowDuplicateKeys)
			{
				base.ValidateKeyDoesNotExist(key, ignoreObject);
			}
			else
			{
				// Empty or null keys may repeat, so they are never checked.
				if (key == null || key.Length == 0)
					return;

				UltraListViewItem item = null;
                KeyTable.TryGetValue(key, out item);

				// The ignored object is the item whose own key is being changed, so finding it
				// under the key is not a clash.
				if (null != item && item != ignoreObject)
				{
					string msg =  Infragistics.Shared.Resources.GetString("LE_ArgumentException_13");

					throw new Exception(msg);
				}
			}
		}
		#endregion ValidateKeyDoesNotExist

		
		#region RegisterKey
		internal void RegisterKey(string newKey, string oldKey, UltraListViewItem item)
		{
			Dictionary<string, UltraListViewItem> hash = this.KeyTable;

            // Keys are lower-cased before use, which together with the case-insensitive table
            // makes the key case-blind twice over.
            newKey = newKey != null ? newKey.ToLower() : newKey;
            oldKey = oldKey != null ? oldKey.ToLower() : oldKey;

			if (oldKey != null && oldKey.Length > 0)
			{
				// Removing an old key that is not in the table is a no-op.
				if (hash.ContainsKey(oldKey))
					hash.Remove(oldKey);
			}
            
            if (!String.IsNullOrEmpty(newKey))
			{
				// Throws if the new key is already present, as Dictionary.Add does.
				hash.Add(newKey, item);
			}
		}
		#endregion //RegisterKey


	
		#region IList Interface Implementation
		int IList.Add(Object value)
		{
			UltraListViewItem itemsCollectionBase = value as UltraListViewItem;
			
			// Values of another type are reported as null arguments.
			if (itemsCollectionBase == null)
				throw new ArgumentNullException("value");

			return this.AddHelper(itemsCollectionBase, true );
		}
		
		void IList.Insert(int index, Object value) 
		{
			UltraListViewItem itemsCollectionBase = value as UltraListViewItem;
			
			if (itemsCollectionBase == null)
				throw new ArgumentNullException("value");

			this.InsertHelper(index, itemsCollectionBase, true );
		}
		
		void IList.Remove(Object value) 
		{
            UltraListViewItem itemsCollectionBase = value as UltraListViewItem;
			
			if (itemsCollectionBase == null)
				throw new ArgumentNullException("value");

			this.RemoveHelper( itemsCollectionBase.Index, true );
		}
		
		Object IList.this[int index] 
		{
			get { return this.GetItem(index); }
			set 
			{
				UltraListViewItem newItemsCollectionBase = value as UltraListViewItem;
				if (newItemsCollectionBase == null)
					throw new ArgumentNullException("value");

				// Replacing an entry removes the old item before inserting the new one at the same
				// index.
				this.RemoveAt(index);		
				this.InsertHelper(index, newItemsCollectionBase, true );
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
		#endregion //IList Interface Implementation

        #region OnDispose
		protected override void OnDispose()
		{
			base.OnDispose();

			this.ClearHelper(false, true);
		}
		#endregion //OnDispose

		#region ISerializable.GetObjectData
		/// <summary>
		/// Called when the object is being serialized.
		/// </summary>
		/// <param name="info">Contains the SerializationInfo for the object.</param>
		/// <param name="context">Contains the StreamingContext for the object.</param>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Utils.SerializeProperty(info, "Count", this.Count);

			for (int i = 0; i < this.Count; i++)
			{
				Utils.SerializeProperty(info, i.ToString(), this[i]);
			}

			this.SerializeTag(info);
		}
		#endregion ISerializable.GetObjectData

		#region DefaultCompare
		internal static int DefaultCompare(object x, object y)
		{
			// Null and DBNull sort before any value and equal each other.
			if ( x == null || x == DBNull.Value )
			{
				if ( y == null || y == DBNull.Value )
					return 0;
				else
					return -1;
			}

			if ( y == null || DBNull.Value == y )
				return 1;

			IComparable c = x as IComparable;

			// Values that implement IComparable compare themselves; the typed branches below only
			// run for values that do not.
			if ( c != null )
				return c.CompareTo(y);

			int i = 0;

			Type type = x.GetType();

			if ( type == typeof(string) )
			{
				i = string.Compare( (string)x, (string)y, false, CultureInfo.CurrentCulture );
			}
			else
				if ( type == typeof(char) )
			{
				if ( (char)x < (char)y )
					i = -1;
				else
					if ( (char)x > (char)y )
					i = 1;
			}
			else
				if ( type == typeof(int) )
			{
				if ( (int)x < (int)y )
					i = -1;
				else
					if ( (int)x > (int)y )
					i = 1;
			}
			else
				if ( type == typeof(uint) )
			{
				if ( (uint)x < (uint)y )
					i = -1;
				else
					if ( (uint)x > (uint)y )
					i = 1;
			}
			else
				if ( type == typeof(long) )
			{
				if ( (long)x < (long)y )
					i = -1;
				else
					if ( (long)x > (long)y )
					i = 1;
			}
			else
				if ( type == typeof(ulong) )
			{
				if ( (ulong)x < (ulong)y )
					i = -1;
				else
					if ( (ulong)x > (ulong)y )
					i = 1;
			}
			else
				if ( type == typeof(short) )
			{
				if ( (short)x < (short)y )
					i = -1;
				else
					if ( (short)x > (short)y )
					i = 1;
			}
			else
				if ( type == typeof(ushort) )
			{
				if ( (ushort)x < (ushort)y )
					i = -1;
				else
					if ( (ushort)x > (ushort)y )
					i = 1;
			}
			else
				if ( type == typeof(double) )
			{
				if ( (double)x < (double)y )
					i = -1;
				else
					if ( (double)x > (double)y )
					i = 1;
			}
			else
				if ( type == typeof(float) )
			{
				if ( (float)x < (float)y )
					i = -1;
				else
					if ( (float)x > (float)y )
					i = 1;
			}
			else
				if ( type == typeof(decimal) )
			{
				if ( (decimal)x < (decimal)y )
					i = -1;
				else
					if ( (decimal)x > (decimal)y )
					i = 1;
			}
			else
				if ( type == typeof(DateTime) )
			{
				if ( (DateTime)x < (DateTime)y )
					i = -1;
				else
					if ( (DateTime)x > (DateTime)y )
					i = 1;
			}
			else
				if ( type == typeof(DayOfWeek) )
			{
				if ( (DayOfWeek)x < (DayOfWeek)y )
					i = -1;
				else
					if ( (DayOfWeek)x > (DayOfWeek)y )
					i = 1;
			}
			else
				if ( type == typeof(byte) )
			{
				if ( (byte)x < (byte)y )
					i = -1;
				else
					if ( (byte)x > (byte)y )
					i = 1;
			}
			else
				if ( type == typeof(sbyte) )
			{
				if ( (sbyte)x < (sbyte)y )
					i = -1;
				else
					if ( (sbyte)x > (sbyte)y )
					i = 1;
			}
			else
				if ( type == typeof(System.Drawing.Color) )
			{
				// Colors are ordered by their packed ARGB value as a signed int.
				int xArgb = ((System.Drawing.Color)x).ToArgb( );
				int yArgb = ((System.Drawing.Color)y).ToArgb( );
				if ( xArgb < yArgb )
					i = -1;
				else
					if ( xArgb > yArgb )
					i = 1;
			}
			else
			{
				// Any other type falls back to comparing the text forms in the current culture.
				string xString = x.ToString( );
				string yString = y.ToString( );
				i = string.Compare( xString, yString, false, CultureInfo.CurrentCulture );
			}

			return i;
		}
		#endregion //DefaultCompare

		#region IList(non-Collection) Members

		bool IList.Contains(object value)
		{
			if (this.Contains(value))
				return true;

			return false;
		}

		#endregion // IList(non-Collection) Members

		#endregion //Methods
	}
}
