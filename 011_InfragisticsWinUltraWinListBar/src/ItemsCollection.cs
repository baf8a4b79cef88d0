using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinListBar
{
	/// <summary>
	/// A collection of <see cref="Item"/> objects belonging to a <see cref="Group"/>.
	/// </summary>
	[ Serializable(), 
		ListBindable(false) ]
	public class ItemsCollection : Infragistics.Shared.KeyedSubObjectsCollectionBase, ISerializable , IList, IDeserializationCallback
	{
		#region Constructors

		/// <summary>
		/// The owning group may be null until InitGroup is called.
		/// </summary>
		internal ItemsCollection(Group owningGroup)
		{
			this.owningGroup = owningGroup;
		}

		// Constructor used when deserializing
		protected ItemsCollection( SerializationInfo info, StreamingContext context )
		{
			SerializationInfoEnumerator e = info.GetEnumerator( );
			while ( e.MoveNext( ) )
			{
				SerializationEntry entry = e.Current;

				// This test comes before the name switch, so an item entry is never taken for the
				// "Count" entry.
				if ( entry.ObjectType == typeof( Item ) || entry.ObjectType.IsSubclassOf( typeof( Item ) ) )
				{
					Item item = (Item)entry.Value;
					if (item != null)
						this.List.Add(item);
					continue;
				}

				string name = entry.Name;
	            switch ( name ) 
				{
					case "Count":
						// The saved count only raises the initial capacity and never lowers it
						// below 5.
						this.initialCapacity = Math.Max(this.initialCapacity, (int)entry.Value);
						break;
	            }
			}
        }

		#endregion //Constructors

		#region ISerializable Members

		/// <summary>
		/// Writes "Count" and then one entry per item, named by its index. The base class state is
		/// not written.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{	    
			// Note that base class is not serialized
			info.AddValue("Count", this.Count);
			for (int i = 0; i < this.Count; i++)
				info.AddValue(i.ToString(), this[i]);
        }
        #endregion //ISerializable Members

        #region Public Methods and Properties

		#region InitGroup
		/// <summary>
		/// Items are re-parented to the new group. This also links existing appearances to the
		/// group's control.
		/// </summary>
		internal void InitGroup(Group group)
		{
			owningGroup = group;

			// Recreate the nested objects
			for (int i = 0; i < this.Count; i++)				
				this[i].InitGroup(group);
		}
		#endregion //InitGroup
    
		#region IList Interface
	
		#region IList.this[]
		object IList.this[int index]
		{
			get
			{
				return this.GetItem(index);
			}
			set
			{
				// The new value is checked before the old item is removed, so a rejected value
				// leaves the collection unchanged.
				Item item_valyu = this.GetItemFromObject( value );

				// A replace is a remove followed by an insert, so two Items change notifications
				// are raised.
				this.RemoveAt(index);

				this.InsertItemHelper( index, item_valyu );
			}
		}
		#endregion //IList.this[]	

        #region IsFixedSize
        /// <summary>
        /// Indicates whether the collection has a fixed size.
        /// </summary>
        public bool IsFixedSize
		{
			get
			{
				return false;
			}
		}
		#endregion //IsFixedSize
    
		#region Add(object)
		/// <summary>
		/// Adds the specified <see cref="Item"/> to the end of this collection.
		/// </summary>
		public int Add(object value)
		{
			// Unlike Add(key, text), this does not check that the key is unique.
			Item item_valyu = this.GetItemFromObject( value );

			return this.AddItemHelper( item_valyu );
		}
		#endregion //Add(object)
	
		#region IList.Remove
		void IList.Remove(object value)
		{
			this.Remove(this.GetItemFromObject(value));
		}
		#endregion //IList.Remove

		#region IList.RemoveAt
		/// <summary>
		/// Removes <see cref="Item"/> from the collection at <paramref name="index"/>.
		/// </summary>
		public void RemoveAt(int index)
		{
			// Throws if index is out of range. It unhooks the item before removing it.
			this.Remove(this[index]);
		}
		#endregion //IList.RemoveAt

		#region GetItemFromObject
		private Item GetItemFromObject(object value)
		{
			Item item = value as Item;
			// Anything other than an Item is rejected.
			if ( item == null )
				throw new ArgumentException(SR.GetString("LE_ArgumentException_3"));


			// An item with no group is adopted by this collection's group. An item owned by
			// another group is rejected, so items cannot be shared between groups.
			if (item.Group == null)
				// Initialize the owning group with the Group.
				item.InitGroup(owningGroup);
			else if (item.Group != owningGroup )
				throw new ArgumentException(SR.GetString("LE_ArgumentException_4"));

			return item;
		}
		#endregion //GetItemFromObject	

		#region IList.Insert

		void IList.Insert(int index, object value)
		{
			this.InsertItemHelper(index, this.GetItemFromObject(value));
		}

		#endregion //IList.Insert
		#endregion //IList Interface

		#region this[] (indexer)
		/// <summary>
		/// Returns the <see cref="Item"/> object at a specified <paramref name="index"/> or sets the value
		/// at the specified <paramref name="index"/>.
		/// </summary>
		public Item this[int index]
		{
			get
			{
				return (Item)this.GetItem(index);
			}
			set
			{
				Item item_valyu = this.GetItemFromObject( value );

				this.RemoveAt(index);

				this.InsertItemHelper( index, item_valyu );
			}
		}
		#endregion //this[] (indexer)

		#region this[] (keyIndexer)
		/// <summary>
		/// Returns the <see cref="Item">Item object</see> with the specified <paramref name="key"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>absolute</b> key index operator [""] allows you to set and access items from the collection by using a key.</p>
		/// <p class="body">All instances of <see cref="ItemsCollection"/> will contain a default <see cref="Item">Items</see>. The <b>Key</b> value for the default <b>Item</b> is an empty string(""). There is no difference between using the numeric index and the key index to access the <b>Item</b>. Therefore theListBar.Groups.Item[""] equals theListBar.Groups().Item(0).</p>
		/// </remarks>
		public Item this[string key] 
		{
			get
			{
				return (Item)this.GetItem(key);
			}
		}
		#endregion //this[] (keyindexer)

		#region ToString
		/// <summary>
		/// Returns an empty string for this instance.
		/// </summary>
		public override string ToString()
		{
			// Always empty, so designers do not show the collection's type name.
			return "";
		}
		#endregion

		#region InitialCapacity
		/// <summary>
		/// Returns the size to use as the initial capacity for the internal list.
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}
		#endregion //InitialCapacity
        #endregion //Public Methods and Properties

        #region Public Methods

        #region Add

		/// <summary>
		/// Adds a new <see cref="Item">Item</see> to the end of this collection.
		/// </summary>
		/// <remarks>
		/// <p class="body">This overload of add will add a new <b>Item</b> to the <see cref="Item.Group"/> collection. The new <b>Item</b> will have a key of an empty String (""). This line will add a new item to the Ultra Information Bar "theListBar.Groups[0].Items.Add()".</p> 
		/// </remarks>
		public Item Add()
		{
			// An empty key means the item has no key, and no uniqueness check is made.
			return Add("", "");
		}

		/// <summary>
		/// Adds a new <see cref="Item">Item</see> to the end of this collection.
		/// </summary>
		/// <remarks>
		/// <p class="body">This overload of add will add a new <b>Item</b> to the <see cref="Item.Group"/> collection. The new <b>Item</b> will have the <paramref name="key"/> value as it's item Key.</p> 
		/// </remarks>
		public Item Add( string key )
		{
			return Add(key, "");
		}

		/// <summary>
		/// Adds a new <see cref="Item"/> to the end of this collection.
		/// </summary>
		/// <remarks>
		/// <p class="body">This overload of add will add a new <b>Item</b> to the <see cref="Item.Group"/> collection. The new <b>Item</b> will have the <paramref name="key"/> value as it's item Key and the <paramref name="text"/> value as it's <see cref="Item.Text"/>.</p> 
		/// </remarks>
		public Item Add( string key, string text)
		{
			Item item;

			// Only a non-empty key is checked for uniqueness, so any number of items can have an
			// empty key.
			if ( key != "" )
			{
				this.ValidateKeyDoesNotExist(key);
				item = new Item(owningGroup, key);
			}
			else 
				item = new Item(owningGroup);
				
			// An empty text keeps the localized default caption instead of setting a blank one.
			if ("" != text)
			{
				item.Text = text;
			}
				
			this.AddItemHelper(item);

			return item;
		}

		private int AddItemHelper(Item item)
		{
			// The handler is attached before the add, so this collection forwards every later
			// change of the item as an Items change.
			item.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			int retValue = this.InternalAdd(item);
			this.NotifyPropChange(PropertyIds.Items);

			return retValue;
		}

        #endregion //Add

        #region Insert

        /// <summary>
        /// Inserts a new <see cref="Item"/> to this collection at the specified index.
        /// </summary>
        /// <param name="index">The index that provides the insert location</param>
        public Item Insert(int index)
		{
			return Insert(index, "", "");
		}

		/// <summary>
		/// Inserts a new <see cref="Item"/> to this collection at the specified index.
		/// </summary>
		/// <remarks>
		/// <p class="body">This overload of Insert will insert a new item into the collection at the given index (0 based). The new <b>Item</b> will have the <paramref name="key"/> value as it's item <see cref="Item.Key">Key</see>.</p>
		/// </remarks>
		public Item Insert(int index, string key)
		{
			return Insert(index, key, "");
		}

		/// <summary>
		/// Inserts a new <see cref="Item"/> to this collection at the specified index.
		/// </summary>
		/// <remarks>
		/// <p class="body">This overload of Insert will insert a new item into the collection at the given index (0 based). The new <b>Item</b> will have the <paramref name="key"/> value as it's item <see cref="Item.Key">Key</see> and the <paramref name="text"/> as it's <see cref="Item.Text">Text</see>.</p>
		/// </remarks>
		public Item Insert(int index, string key, string text)
		{
			Item item;

			// Key handling is the same as in Add: only a non-empty key is checked for uniqueness.
			if ( key != "" )
			{
				this.ValidateKeyDoesNotExist(key);
				item = new Item(owningGroup, key);
			}
			else 
				item = new Item(owningGroup);
				
			if ("" != text)
			{
				item.Text = text;
			}
				
			this.InsertItemHelper(index, item);
			return item;
		}

		private void InsertItemHelper(int index, Item item)
		{
			item.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.InternalInsert(index, item);
			this.NotifyPropChange(PropertyIds.Items);
		}

        #endregion //Insert

        #region Clear

		/// <summary>
		/// Removes all items from the collection.
		/// </summary>
		public void Clear()
		{
			// Each item's handler is detached before the list is cleared, so cleared items no
			// longer notify this collection.
			for (int i = 0; i < this.Count; i++)
				this[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.InternalClear();

			this.NotifyPropChange(PropertyIds.Items);
        }
        #endregion //Clear        

        #region Remove
		
		/// <summary>
		/// Removes the specified <see cref="Item"/> from the collection.
		/// </summary>
		/// <param name="value">The <b>Item</b> which is to be removed</param>
		public void Remove(Item value)
		{
			// Throws when value is null, because the handler is detached before the remove.
			value.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			InternalRemove(value);
			this.NotifyPropChange(PropertyIds.Items);
		}
        #endregion //Remove

        #region GetEnumerator

		/// <summary>
		/// Returns an enumerator that enumerates the items in the collection.
		/// </summary>
		public ItemEnumerator GetEnumerator()
		{
			return new ItemEnumerator(this);
        }
        #endregion //GetEnumerator	    

		#region IsReadOnly
		/// <summary>
		/// Indicates whether the collection is read-only.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				// The collection is read-only when its group forbids changes. It is writable when
				// it has no group.
				if ( owningGroup != null && ! owningGroup.CanBeModified )
					return true;

				return false;
			}
		}

		#endregion //IsReadOnly
        #endregion //Public Methods

        #region Protected Methods

        #region OnSubObjectPropChanged

        /// <summary>
        /// Called when a <see cref="Item"/> <see cref="SubObjectBase">Sub Object's</see> property changes.
        /// </summary>
        /// <param name="propChangeInfo">Object initialized with information about the property change.</param>
        protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChangeInfo)
        {
            // Every item change is re-raised as an Items change, with the original change info
            // chained to it.
            NotifyPropChange(PropertyIds.Items, propChangeInfo);
        }
        #endregion //OnSubObjectPropChanged	

		#region IDeserializationCallback Members

        /// <summary>
        /// Handlers are not serialized, so they are attached again here after the items are
        /// restored.
        /// </summary>
        void IDeserializationCallback.OnDeserialization(object sender)
        {
            ItemEnumerator enumerator = this.GetEnumerator();

            try
            {
                while (enumerator.MoveNext())
                {
                    Item item = enumerator.Current;
                    item.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
            }
            finally
            {
                // The enumerator is disposed even if attaching a handler throws.
                IDisposable disp = enumerator as IDisposable;

                if (disp != null)
                    disp.Dispose();
            }
        }

		#endregion //IDeserializationCallback Members
        #endregion //Protected Methods
        
        #region Private Vars

		/// <summary>
		/// The default capacity of 5 is also the minimum when a smaller count is read from a
		/// stream.
		/// </summary>
		private int initialCapacity = 5;			
		private Group owningGroup;
		#endregion //Private Vars

		#region IList.Contains
		bool IList.Contains(object value)
		{
			return base.Contains(value);
		}
		#endregion //IList.Contains
	}
}
