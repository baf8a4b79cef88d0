using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Drawing.Design;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;


namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Strongly typed collection of <see cref="ListToolItem"/>.
	/// </summary>
	[ListBindable(false)]
	[Editor("Infragistics.Win.UltraWinToolbars.ListToolItemsCollectionUITypeEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
	[Serializable()]
	public class ListToolItemsCollection : KeyedSubObjectsCollectionBase, ISerializable, IList
	{
		#region Nested Types

		/// <summary>
		/// Enumerator for the ListToolItemsCollection.
		/// </summary>
		public class ListToolItemEnumerator : DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Constructor for enumerator. An enumerator is intialized with a collection that it will iterate through.
			/// </summary>
			/// <param name="listToolItems">The collection that will be enumerated.</param>
			public ListToolItemEnumerator( ListToolItemsCollection listToolItems )
				: base( listToolItems )
			{
			}

			/// <summary>
			/// Gets and returns the item at the 'current' index.
			/// </summary>
			public ListToolItem Current
			{
				get
				{
					return ( ListToolItem )( ( IEnumerator )this ).Current;
				}
			}
		}

		#endregion Nested Types

		#region Member Vars

		private ListTool listTool = null;
		private int initialCapacity = 5;
		private List<ListToolItem> deserializedTools;

		#endregion // Member Vars

		#region Constructors

		internal ListToolItemsCollection( ListTool listTool )
		{
			this.listTool = listTool;
		}


		/// <summary>
		/// Deserialization constructor. Items are only buffered in DeserializedTools here and are
		/// not added to the collection until Initialize runs, because the owning ListTool is not
		/// known yet.
		/// </summary>
		protected ListToolItemsCollection(SerializationInfo info, StreamingContext context)
		{
			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while (enumerator.MoveNext())
			{
				SerializationEntry entry = enumerator.Current;

				// Any entry whose value is a ListToolItem is treated as an item, whatever its
				// name. Entries are taken in the order the info enumerator returns them, which is
				// the order GetObjectData wrote them.
				if ( entry.Value is ListToolItem )
				{
					ListToolItem listToolItem = ( ListToolItem )Utils.DeserializeProperty( entry, typeof( ListToolItem ), null );
					if ( null != listToolItem )
					{
						// We don't want to change the order of the serialized tools
						// because our collections don't support random access (i.e. we
						// have to iterate to get an index).
						//
						this.DeserializedTools.Add( listToolItem );
					}
				}
				else
				{
					string name = entry.Name;

					switch ( name )
					{
						case "Count":
							// The stored count is never allowed to lower the capacity below the
							// default of 5. For example, a stored count of 12 gives a capacity of
							// 12, and a stored count of 2 keeps it at 5.
							int count = (int)Utils.DeserializeProperty(entry, typeof(int), this.initialCapacity);
			
							this.initialCapacity = Math.Max(this.initialCapacity, count);

							// A count of zero leaves the buffer null, so the lazy
							// DeserializedTools getter creates it later with InitialCapacity. A
							// later "Count" entry would replace the buffer and drop any items
							// already read into it.
							if (count > 0)
							{
								this.deserializedTools = new List<ListToolItem>(count);
							}
							break;

						case "Tag":
							this.DeserializeTag(entry);
							break;
					}
				}
			}
		}
		#endregion Constructors

		#region ISerializable Implementation
		/// <summary>
		/// Implements the GetObjectData method of the ISerializable interface. Used internally to save the required settings for the UltraToolbarsManager.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info,StreamingContext context)
		{
			// "Count" is written first, and each item is written under its index as the name. The
			// deserialization constructor relies on the item values' type and the enumeration
			// order, not on these names.
			Utils.SerializeProperty(info, "Count", this.Count);

			for (int i = 0; i < this.Count; i++)
			{
				Utils.SerializeProperty(info, i.ToString(), this[i]);
			}

			this.SerializeTag(info);
		}
		#endregion //ISerializable Implementation

		#region All

		/// <summary>
		/// Gets all the items in the collection as an array. Setting the items is not supported.
		/// </summary>
		public override System.Object[] All
		{
			// Only the setter is overridden, so reading All still comes from the base collection.
			set
			{
				throw new NotSupportedException();
			}
		}

		#endregion AllTools

		#region AllowDuplicateKeys

		/// <summary>
		/// Gets a value indicating whether duplicate keys are allowed (read-only).
		/// </summary>
		public override bool AllowDuplicateKeys
		{
			get
			{
				return false;
			}
		}
		#endregion AllowDuplicateKeys

		#region AllowEmptyKeys

		/// <summary>
		/// Gets a value indicating whether empty strings are allowed as keys.
		/// </summary>
		public override bool AllowEmptyKeys
		{
			get
			{
				return true;
			}
		}
		#endregion AllowEmptyKeys

		#region Indexer by int
		/// <summary>
		/// Gets the ListToolItem at the specified index.
		/// </summary>
		public ListToolItem this[ int index ]
		{
			get
			{
				return (ListToolItem)this.GetItem( index );
			}
		}

		#endregion Indexer by int

		#region Indexer by string
		/// <summary>
		/// Gets a ListToolItem in a collection that has a key specified by the key parameter. This indexer will be the default indexer.
		/// </summary>
		public ListToolItem this[ string key ]
		{
			get
			{
				return (ListToolItem)this.GetItem( key );
			}
		}
		#endregion Indexer by string

		#region InitialCapacity

		/// <summary>
		/// Gets the initial capacity of the internal array used to store the tools.
		/// </summary>
		protected override int InitialCapacity
		{
			get 
			{ 
				return this.initialCapacity;
			}
		}
		#endregion InitialCapacity

		#region IsReadOnly

		/// <summary>
		/// Gets a value indicating whether the collection is read-only. (Inherited from ItemCollectionBase.)
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				// This reads ListTool without a null check, so it throws if the collection has no
				// owner, for example after OnDispose has cleared the reference.
				return this.ListTool.IsListItemsCollectionReadOnly;
			}
		}
		#endregion IsReadOnly

		#region GetToolbarsManager

		/// <summary>
		/// Gets the parent UltraToolbarsManager.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				if (this.listTool != null)
					return this.listTool.ToolbarsManager;

				return null;
			}
		}
		#endregion GetToolbarsManager

		#region ListTool

		/// <summary>
		/// Gets a reference to the ListTool instance that this collection belongs to.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ListTool ListTool
		{
			get
			{
				return this.listTool;
			}
		}
		#endregion //ListTool

		#region DeserializedTools

		/// <summary>
		/// Lazily created, so a collection that was never deserialized, or had a zero count, still
		/// enumerates as empty in Initialize.
		/// </summary>
		private List<ListToolItem> DeserializedTools
		{
			get
			{
				if ( null == this.deserializedTools )
					this.deserializedTools = new List<ListToolItem>(InitialCapacity);

				return this.deserializedTools;
			}
		}

		#endregion // DeserializedTools	

		#region Add

		/// <summary>
		/// Adds an object of type ListToolItem to the collection.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public int Add( Object obj )
		{
			// This overload throws on bad input, unlike the key-based Add overloads, which return
			// null instead.
			if ( obj == null )
				throw new System.ArgumentException( SR.GetString( "LE_V2_Exception_12" ) );

			ListToolItem listToolItem = obj as ListToolItem;

			if ( listToolItem == null )
				throw new ArgumentException( SR.GetString( "LER_Exception_4", obj.GetType().Name ) );

			return this.InternalAdd( listToolItem );
		}


		/// <summary>
		/// Creates a ListItemItem with the key <paramref name="key"/>, adds it to the collection and returns it. 
		/// </summary>
		public ListToolItem Add( string key )
		{
			// The key-based Add overloads swallow any failure from InternalAdd, such as a
			// duplicate key (AllowDuplicateKeys is false), and return null instead of throwing.
			ListToolItem listItemItem = new ListToolItem(key);

			// DEVNOTE: By design, we are not supposed to throw exceptions from the Add method
			// so if anything goes wrong while adding, just catch and return null.
			//
			try
			{
				this.InternalAdd( listItemItem );
			}
			catch
			{
				return null;
			}

			return listItemItem;
		}


		/// <summary>
		/// Creates a ListItemItem with the key <paramref name="key"/> and the specified <paramref name="text"/>, adds it to the collection and returns it. 
		/// </summary>
		public ListToolItem Add( string key, string text )
		{
			ListToolItem listItemItem = new ListToolItem(key, text, false);

			// DEVNOTE: By design, we are not supposed to throw exceptions from the Add method
			// so if anything goes wrong while adding, just catch and return null.
			//
			try
			{
				this.InternalAdd( listItemItem );
			}
			catch
			{
				return null;
			}

			return listItemItem;
		}


		/// <summary>
		/// Creates a ListItemItem with the key <paramref name="key"/>, the specified <paramref name="text"/>, and a property indicating whether the item is in the checked state when displayed, adds it to the collection and returns it. 
		/// </summary>
		public ListToolItem Add( string key, string text, bool isChecked )
		{
			ListToolItem listItemItem = new ListToolItem( key, text, isChecked );

			// DEVNOTE: By design, we are not supposed to throw exceptions from the Add method
			// so if anything goes wrong while adding, just catch and return null.
			//
			int insertIndex = -1;
			try
			{
				insertIndex = this.InternalAdd( listItemItem );
			}
			catch
			{
				return null;
			}

			// A checked item becomes the selected item, using the index that InternalAdd returned.
			// A failed add has already returned null, so the selection is unchanged in that case.
			if ( isChecked && insertIndex > -1 )
				this.ListTool.SelectedItemIndex = insertIndex;

			return listItemItem;
		}

		#endregion // Add

		#region Clear

		/// <summary>
		/// Method to clear both the tools collection and the strongly typed properties dictionary
		/// </summary>
		public void Clear( )
		{
			this.ClearHelper( true );
		}

		/// <summary>
		/// The handler is unhooked from every item before the base list is cleared, so removed
		/// items no longer raise change notifications through this collection. Passing false clears
		/// the items without raising ListToolItems.
		/// </summary>
		internal void ClearHelper( bool notifyListeners )
		{
			foreach ( ListToolItem toolItem in this )
			{
				toolItem.SubObjectPropChanged -= base.SubObjectPropChangeHandler;
			}

			base.InternalClear( );
			
			if ( notifyListeners )
				this.NotifyPropChange( PropertyIds.ListToolItems );
		}

		#endregion Clear

		#region GetEnumerator

		/// <summary>
		/// Returns an enumerator for the ListItemsCollection.
		/// </summary>
		public ListToolItemEnumerator GetEnumerator()
		{
			return new ListToolItemEnumerator( this );
		}
		#endregion GetEnumerator

		#region Initialize
		/// <summary>
		/// This must run after deserialization, once the owner exists. Each buffered item is added
		/// first and then initialized with this collection as its parent. The buffer itself is not
		/// cleared, so a second call would add the same items again.
		/// </summary>
		internal void Initialize( ListTool listTool )
		{
			this.listTool = listTool;

			foreach ( ListToolItem listToolItem in this.DeserializedTools )
			{
				this.InternalAdd( listToolItem );
				listToolItem.Initialize( this );
			}
		}
		#endregion Initialize

		#region Insert

		/// <summary>
		/// Creates a ListItemItem with the key <paramref name="key"/> and inserts it to the collection at the specified <paramref name="index"/>. 
		/// </summary>
		public ListToolItem Insert( int index, string key )
		{
			// An index equal to Count is allowed and appends at the end. Range errors are thrown
			// here, before the try block, so they are not converted into a null return.
			if (index < 0 || index > this.Count)
				throw new ArgumentException( SR.GetString("LE_V2_Exception_121") );

			ListToolItem listItemItem = new ListToolItem(key);

			// DEVNOTE: By design, we are not supposed to throw exceptions from the Insert method
			// so if anything goes wrong while inserting, just catch and return null.
			//
			try
			{
				this.InternalInsert( index, listItemItem );
			}
			catch
			{
				return null;
			}

			return listItemItem;
		}


		/// <summary>
		/// Creates a ListItemItem with the key <paramref name="key"/> and the specified <paramref name="text"/> and inserts it to the collection at the specified <paramref name="index"/>. 
		/// </summary>
		public ListToolItem Insert( int index, string key, string text )
		{
			if (index < 0 || index > this.Count)
				throw new ArgumentException( SR.GetString("LE_V2_Exception_121") );

			ListToolItem listItemItem = new ListToolItem(key, text, false);

			// DEVNOTE: By design, we are not supposed to throw exceptions from the Insert method
			// so if anything goes wrong while inserting, just catch and return null.
			//
			try
			{
				this.InternalInsert( index, listItemItem );
			}
			catch
			{
				return null;
			}

			return listItemItem;
		}


		/// <summary>
		/// Creates a ListItemItem with the key <paramref name="key"/>, the specified <paramref name="text"/>, and a property indicating whether the item is in the checked state when displayed, inserts it to the collection at the specified <paramref name="index"/>. 
		/// </summary>
		public ListToolItem Insert( int index, string key, string text, bool isChecked )
		{
			if (index < 0 || index > this.Count)
				throw new ArgumentException( SR.GetString("LE_V2_Exception_121") );

			ListToolItem listItemItem = new ListToolItem( key, text, isChecked );
			
			// DEVNOTE: By design, we are not supposed to throw exceptions from the Insert method
			// so if anything goes wrong while adding, just catch and return null.
			//
			try
			{
				this.InternalInsert( index, listItemItem );
			}
			catch
			{
				return null;
			}

			// After the range check, index is never negative, so a checked item always becomes the
			// selected item here.
			if ( isChecked && index > -1 )
				this.ListTool.SelectedItemIndex = index;

			return listItemItem;
		}

		#endregion // Insert

		#region Remove

		/// <summary>
		/// Removes the passed in ListToolItem from the collection.
		/// </summary>
		/// <param name="listToolItem">ListToolItem object to be removed from the collection.</param>
		public void Remove( ListToolItem listToolItem )
		{
			if ( listToolItem == null )
				throw new System.ArgumentException( SR.GetString( "LE_V2_Exception_13" ) );

			this.InternalRemove( listToolItem );
		}
		#endregion Remove

		#region RemoveAt

		/// <summary>
		/// Removes the ListToolItem at the specified index.
		/// </summary>
		/// <param name="index">index of the ListToolItem Object</param>
		public void RemoveAt( int index )
		{
			// The base indexer's behaviour is not relied on; out-of-range indexes are rejected
			// here first.
			if ( index >= this.Count || index < 0 )
				throw new System.ArgumentException( SR.GetString("LE_V2_Exception_8") );

			ListToolItem listItemItem = this[index];
			if ( listItemItem != null )
				this.InternalRemove( listItemItem );
		}
		#endregion RemoveAt

		#region InternalAdd
		internal int InternalAdd( ListToolItem listToolItem )
		{
			if( listToolItem == null )
				throw new ArgumentNullException("listToolItem");

			// The handler is hooked before the base add. If the base add throws, for example on a
			// duplicate key, the item stays subscribed even though it is not in the collection.
			listToolItem.SubObjectPropChanged += base.SubObjectPropChangeHandler;

			int index = base.InternalAdd( listToolItem );

			base.NotifyPropChange( PropertyIds.ListToolItems );
			
			return index;
			
		}
		#endregion InternalAdd

		#region InternalInsert
		internal void InternalInsert( int index, ListToolItem listToolItem )
		{
			if( listToolItem == null )
				throw new ArgumentNullException("listToolItem");

			listToolItem.SubObjectPropChanged += base.SubObjectPropChangeHandler;
			
			base.InternalInsert( index, listToolItem );

			base.NotifyPropChange( PropertyIds.ListToolItems );
		}
		#endregion InternalInsert

		#region InternalRemove
		internal void InternalRemove( ListToolItem listToolItem )
		{
			// A null item is ignored here, while the public Remove throws for null.
			if( listToolItem == null )
				return;

			
			// The base remove runs before the handler is unhooked.
			base.InternalRemove( listToolItem );
			
			listToolItem.SubObjectPropChanged -= base.SubObjectPropChangeHandler;

			base.NotifyPropChange( PropertyIds.ListToolItems );
		}
		#endregion InternalRemove

		#region OnDispose

		/// <summary>
		/// Called when object is being disposed
		/// </summary>
		protected override void OnDispose()
		{
			// Each item is disposed here, so the collection owns its items. Dispose is called
			// while the collection is being enumerated, and only afterwards is the base list
			// cleared.
			foreach ( ListToolItem listToolItme in this )
			{
				listToolItme.SubObjectPropChanged -= base.SubObjectPropChangeHandler;
				listToolItme.Dispose( );
			}

			// clear the list tool reference
			//
			this.listTool = null;

			// clear the array of items
			//
			base.InternalClear();
		}
		#endregion OnDispose

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a subobject owned by the collection has changed.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Item changes are forwarded under the single-item id ListToolItem, while add, remove
			// and clear use the collection id ListToolItems.
			base.NotifyPropChange( PropertyIds.ListToolItem, propChange );
		}
		#endregion OnSubObjectPropChanged

        #region System.Collections.IList explicit interface implementation

        #region System.Collections.IList.Add

        int System.Collections.IList.Add(object value)
        {
            if (value == null)
                throw new System.ArgumentException( SR.GetString( "LE_V2_Exception_14") );

            ListToolItem listItemItem = value as ListToolItem;

            if (listItemItem == null)
                throw new ArgumentException( SR.GetString( "LER_Exception_4", value.GetType().Name ) );

            // This calls the public Add(object) overload, which checks the value again and returns
            // the index from InternalAdd.
            return this.Add(listItemItem);
        }

        #endregion //System.Collections.IList.Add

        #region System.Collections.IList.Insert

        void System.Collections.IList.Insert(int index, object value)
        {
            if (value == null)
                throw new System.ArgumentException(SR.GetString("LE_V2_Exception_16"));

            ListToolItem listItemItem = value as ListToolItem;

            if (listItemItem == null)
                throw new ArgumentException( SR.GetString( "LER_Exception_4", value.GetType().Name ) );

            // Unlike the public Insert overloads, this path does no range check of its own and
            // lets exceptions from the insert propagate.
            this.InternalInsert(index, listItemItem);
        }

        #endregion //System.Collections.IList.Insert

        #region System.Collections.IList.IsFixedSize

        bool System.Collections.IList.IsFixedSize
        {
            get { return false; }
        }

        #endregion //System.Collections.IList.IsFixedSize

        #region System.Collections.IList.Remove

        void System.Collections.IList.Remove(object value)
        {
            if (value == null)
                throw new System.ArgumentException( SR.GetString( "LE_V2_Exception_18") );

            ListToolItem listItemItem = value as ListToolItem;

            if (listItemItem == null)
                throw new ArgumentException( SR.GetString( "LER_Exception_5", value.GetType().Name ) );

            this.Remove(listItemItem);
        }

        #endregion //System.Collections.IList.Remove

        #region System.Collections.IList.this[...]

        object System.Collections.IList.this[int index]
        {
            get
            {
                return base.GetItem(index);
            }
            set
            {
                // Replacing an item by index is never supported.
                throw new NotSupportedException(SR.GetString("LE_V2_Exception_20"));
            }
        }

        #endregion //System.Collections.IList.this[...]
        
        #region System.Collections.IList.Contains
        
        /// <summary>
        /// Gets a value indicating whether the collection contains the specified item.
        /// </summary>
        /// <param name="value">The item in the collection.</param>
        bool System.Collections.IList.Contains(object value)
        {
            return this.Contains(value);
        }

        #endregion //System.Collections.IList.Contains
        
        #endregion //System.Collections.IList explicit interface implementation	
    }
}
