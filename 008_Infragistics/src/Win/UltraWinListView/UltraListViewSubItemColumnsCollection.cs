using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Security.Permissions; 
using System.Text;

using System.Collections;

using Infragistics.Win;
using Infragistics.Win.UltraWinListView;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinListView
{
	#region UltraListViewSubItemColumnsCollection Class

	/// <summary>
	/// Represents a collection of UltraListViewSubItemColumn objects.
	/// </summary>
	[Serializable]
    [ListBindable(false)]
	[Editor("Infragistics.Win.UltraWinListView.Design.UltraListViewSubItemColumnsCollectionEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]	
	public class UltraListViewSubItemColumnsCollection 
		: 
		Infragistics.Shared.KeyedSubObjectsCollectionBase,
		System.Collections.IList,
		ISerializable, 
		System.Runtime.Serialization.IDeserializationCallback
	{

		#region Private Members

		/// <summary>
		/// Owns the sub item columns of one control. Each column gets this collection through
		/// InitCollection so it can work out its own index, and its property changes are passed on
		/// as SubItemColumns changes.
		/// </summary>
		private UltraListView control;

		/// <summary>
		/// This is the floor for the capacity reported to the base class. Deserialization can raise
		/// it but never lower it below 5.
		/// </summary>
		private int initialCapacity = 5;

		#endregion // Private Members

		#region Constructor

		internal UltraListViewSubItemColumnsCollection( UltraListView control )
		{ 
			this.control = control;
		}


		#region Deserialization Constructor

		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Streaming context</param>
		protected UltraListViewSubItemColumnsCollection(SerializationInfo info, StreamingContext context)
		{
	
			// Column entries are added in the order the enumerator returns them, and their entry
			// names are not read.
			SerializationInfoEnumerator infoEnumerator = info.GetEnumerator();

			// loop through all the serialized entries using the enumerator
			while (infoEnumerator.MoveNext())
			{
				SerializationEntry entry = infoEnumerator.Current;

				// The underlying column instances are serialized by this collection itself
				// so restore each of them here.
				if (entry.Value is UltraListViewSubItemColumn)
				{
					// Columns are only put in the list here. InitCollection and the change handler
					// are wired in OnDeserialization, after the whole graph is restored.
					UltraListViewSubItemColumn col = (UltraListViewSubItemColumn)Utils.DeserializeProperty(entry, typeof(UltraListViewSubItemColumn), null);

					// A column that deserializes to null is skipped, so it takes no slot.
					if (col != null)
						this.InternalAdd(col);
				}
				else switch (entry.Name)
				{
					case "Count":
						// The saved Count only presizes the list. For example, a saved Count of 12
						// gives a capacity of 12, while a saved Count of 3 leaves it at 5.
						this.initialCapacity = Math.Max( this.initialCapacity, (int)Utils.DeserializeProperty( entry, typeof( int ), this.initialCapacity ) );
						break;
					case "Tag":
						this.DeserializeTag(info, "Tag");
						break;
					default:
						// An unknown entry stops a debug build at the assert and is otherwise
						// ignored.
						Debug.Assert(false, "Invalid entry in deserialization ctor for UltraListViewSubItemColumnCollection");
						break;
				}
			}
		}
		#endregion //Deserialization Constructor
	
		#region GetObjectData

		// Get the data necessary to deserialize this object.
		[SecurityPermissionAttribute( SecurityAction.Demand, SerializationFormatter=true )]		
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Count is read back only as a capacity hint. Each column is stored under its index as
			// the entry name, so the third column is stored under "2".
			Utils.SerializeProperty( info, "Count", this.Count );

			// Serialize each of the underlying column instances.
			for (int i = 0; i < this.Count; i++)
			{
				UltraListViewSubItemColumn col = this.GetItem(i) as UltraListViewSubItemColumn;

				Utils.SerializeProperty(info, i.ToString(), col);
			}

			SerializeTag(info);
		}	
		#endregion //GetObjectData
		#endregion //Constructor

		#region Properties

		#region Public Properties

		#region IsFixedSize

		/// <summary>
		/// Returns false.
		/// </summary>
		public bool IsFixedSize { 

			get { return false; }
		}
				
		#endregion //IsFixedSize

		/// <summary>
		/// See base class for more information.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}

		#region IsReadOnly

		/// <summary>
		/// Returns false
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}		
				
		#endregion //IsReadOnly

		#endregion //Public Properties

		#region Internal Properties

		#region Control

		internal UltraListView Control
		{
			get
			{
				return this.control;
			}
		}

		#endregion // Control

		#endregion // Internal Properties

		#endregion //Properties

		#region Methods

		#region Internal Helper Methods

		/// <summary>
		/// Appends the column and returns its position. With 3 columns present, the new column goes
		/// in at index 3 and 3 is returned.
		/// </summary>
		internal int AddHelper( UltraListViewSubItemColumn column, bool notify )
		{
			this.InsertHelper( this.Count, column, notify );
			return this.Count - 1;
		}

		internal void InsertHelper( int index, UltraListViewSubItemColumn column, bool notify )
		{
			base.InternalInsert( index, column );
			// Every column in the list forwards its property changes through this handler to
			// OnSubObjectPropChanged.
			column.SubObjectPropChanged += base.SubObjectPropChangeHandler;

			// Initialize the collection even if we are not notifying listeners because
			// they must always be initialized in case we are inserting/removing to/from
			// the collection initially. Then call notify prop change so listeners
			// know that a new one has been added.
			// Column needs the collection reference in order to figure out a column index.
			// 
			column.InitCollection( this );

			if ( notify )
			{
				this.NotifyPropChange( PropertyIds.SubItemColumnAdded );
			}
		}

		internal void RemoveHelper( UltraListViewSubItemColumn column, bool notify )
		{
			// The handler is unhooked so the removed column no longer raises changes on this
			// collection, and InitCollection(null) then detaches it from the collection.
			column.SubObjectPropChanged -= base.SubObjectPropChangeHandler;
			base.InternalRemove( column );

			// Uninitialize the column.
			// 
			column.InitCollection( null );
			if ( notify )
			{
				this.NotifyPropChange( PropertyIds.SubItemColumnRemoved );
			}
		}
		
		#endregion // Internal Helper Methods

		#region Public Methods

		#region AddRange

		/// <summary>
		/// Adds the specified array of attachable column objects to the collection.
		/// <seealso cref="UltraListViewSubItemColumn.Attachable"/>
		/// </summary>
		/// <param name="columns">An array of UltraListViewSubItemColumn objects to add</param>
		public void AddRange( UltraListViewSubItemColumn[] columns )
		{
			for ( int i = 0; i < columns.Length; i++ )
			{
				// A null array throws on Length before anything is added.
				UltraListViewSubItemColumn column = (UltraListViewSubItemColumn)columns[i];

				// Pass in false for notify parameter so subsequent add calls don't result
				// in the list changed event for each call which results in massive perf.
				// hit for operations like binding to large data sources.
				//
				this.AddHelper( column, false );
			}

			// Raised once for the whole batch, and raised even when the array is empty.
			this.NotifyPropChange( PropertyIds.SubItemColumnAdded );
		}

		#endregion  //AddRange

		#region Add

		/// <summary>
		/// Adds an item to the collection.  
		/// <seealso cref="UltraListViewSubItemColumn.Attachable"/>
		/// </summary>
		/// <param name="column">The column object to add</param>
		/// <returns>The index of the column that was added</returns>
		public int Add( UltraListViewSubItemColumn column )
		{
			return this.AddHelper( column, true );
		}

		/// <summary>
		/// Creates a new UltraListViewSubItemColumn with the specified key and adds it to the collection.
		/// <seealso cref="UltraListViewSubItemColumn.Attachable"/>
		/// </summary>
		/// <param name="key">The unique key for the column.  Can be null.</param>
		/// <returns>The new UltraListViewSubItemColumn that was added to the collection</returns>
		/// <exception cref="System.ArgumentException">
		/// An item with the specified key already exists in the collection.
		/// </exception>
		public UltraListViewSubItemColumn Add( string key )
		{
			UltraListViewSubItemColumn column = new UltraListViewSubItemColumn( this, key );

			this.AddHelper( column, true );

			return column;
		}
		#endregion // Add

		#region Insert

		/// <summary>
		/// Inserts a column in the collection at the specified positon.
		/// <seealso cref="UltraListViewSubItemColumn.Attachable"/>
		/// </summary>
		/// <param name="index">The zero based index where the column should be inserted</param>
		/// <param name="column">The column to insert in the collection</param>
		public void Insert( int index, UltraListViewSubItemColumn column )
		{
			this.InsertHelper( index, column, true );
		}

		#endregion // Insert

		#region Remove

		/// <summary>
		/// Removes a column from the collection..
		/// <seealso cref="UltraListViewSubItemColumn.Attachable"/>
		/// </summary>
		/// <param name="column">The column to remove from the collection</param>
		public void Remove( UltraListViewSubItemColumn column )
		{
			this.RemoveHelper( column, true);
		}

		/// <summary>
		/// Removes the column at the specified zero based index.
		/// <seealso cref="UltraListViewSubItemColumn.Attachable"/>
		/// </summary>
		/// <param name="index">The index of the column to remove</param>
		public void RemoveAt( int index )
		{
			this.RemoveHelper( this[index], true );
		}
		#endregion // Remove

		#region Clear

		/// <summary>
		/// Removes all the columns in the collection.
		/// <seealso cref="UltraListViewSubItemColumn.Attachable"/>
		/// </summary>
		public void Clear()
		{			
			// Walks from the end so each removal leaves the indices still to visit unchanged.
			// Per-column notifications are suppressed, and one Cleared notification follows even
			// for an empty collection.
			for (int i = this.Count - 1; i >= 0; i--)
				this.RemoveHelper( this[i], false );

			this.NotifyPropChange( PropertyIds.SubItemColumnsCollectionCleared );
		}
		#endregion // Clear

		#region ShouldSerialize

		internal bool ShouldSerialize()
		{
			// A collection with no columns is still saved when it carries a Tag.
			return this.Count > 0 || this.ShouldSerializeTag();
		}

		#endregion // ShouldSerialize

		#region Renderer Work
		#region GetColumnFromKey
		/// <summary>
		/// Returns a column matching the specified key 
		/// <seealso cref="UltraListViewSubItemColumn.Key"/>
		/// </summary>
		/// <param name="key">The key to find a match for</param>
		/// <returns>An <see cref="UltraListViewSubItemColumn"/> instance</returns>
		/// <seealso cref="UltraListViewSubItemColumn"/>
		internal UltraListViewSubItemColumn GetColumnFromKey(string key)
		{
			return this.GetItem( key ) as UltraListViewSubItemColumn;
		}
		#endregion // GetColumnFromKey
		#endregion // Renderer Work

		#endregion //Public Methods

		#region Internal Methods

		#region InitControl

		internal void InitControl( UltraListView control )
		{
			this.control = control;
		}

		#endregion // InitControl

		#region OnSubObjectPropChanged

		/// <summary>
		/// Notifies this object that a property on one of its sub objects changed.
		/// </summary>
		/// <param name="propChangeInfo">same value used when calling NotifyPropChange</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			this.NotifyPropChange(PropertyIds.SubItemColumns, propChangeInfo);
		}
		#endregion // OnSubObjectPropChanged

		#endregion // Internal Methods

		#endregion //Methods

		#region Indexers

		#region Item

		/// <summary>
		/// Indexer (C#). Gets an item from the collection.
		/// </summary>
		public UltraListViewSubItemColumn this[string key]
		{
			get { return this.GetItem( key ) as UltraListViewSubItemColumn; }
		}

		/// <summary>
		/// Gets an item from the collection.
		/// </summary>
		public UltraListViewSubItemColumn this[int index]
		{
			get { return this.GetItem( index ) as UltraListViewSubItemColumn; }
		}
		#endregion // Item

		#endregion //Indexers

		#region UltraListViewSubItemColumnsEnumerator Class

		/// <summary>
		/// Enumerator object for objects of type <see cref="UltraListViewSubItemColumnsCollection"/>.
		/// </summary>
		public class UltraListViewSubItemColumnsEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
		{
			internal UltraListViewSubItemColumnsEnumerator(UltraListViewSubItemColumnsCollection columns)
				: base( columns ) { }

			/// <summary>
			/// Returns the current column in the enumeration.
			/// </summary>
			public UltraListViewSubItemColumn Current
			{
				get { return (UltraListViewSubItemColumn)((System.Collections.IEnumerator)this).Current; }
			}
		}

		#endregion

		#region IDeserializationCallback Interface Implementation

		void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization(object sender)
		{
			// Columns restored by the deserialization constructor were added through InternalAdd
			// only. This is where each gets its collection reference and change handler, and a
			// derived class then runs its own step through OnDeserialization.
			for ( int i = 0; i < this.Count; i++ )
			{
				UltraListViewSubItemColumn column = this.GetItem( i ) as UltraListViewSubItemColumn;

				column.InitCollection( this );
				column.SubObjectPropChanged += base.SubObjectPropChangeHandler;
			}

			this.OnDeserialization( sender );
		}

		/// <summary>
		/// Overridable method that's called from IDeserializationCallback.OnDeserialization method.
		/// </summary>
		/// <param name="sender">Sender of the OnDeserialization notification.</param>
		protected virtual void OnDeserialization( object sender )
		{
		}

		#endregion // IDeserializationCallback Interface Implementation

		#region OnDispose
		/// <summary>
		/// See <see cref="Infragistics.Shared.DisposableObject.OnDispose">DisposableObject.OnDispose</see> for additional
		/// details.
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose();
		} 
		#endregion //OnDispose

		#region IList Members

		int System.Collections.IList.Add(object value)
		{
			UltraListViewSubItemColumn column = value as UltraListViewSubItemColumn;

			// The as-cast also yields null for an object of another type, so a value of the wrong
			// type throws ArgumentNullException too.
			if ( null == column )
				throw new ArgumentNullException( "value" );

			return this.AddHelper( column, true );
		}

		void System.Collections.IList.Insert(int index, object value)
		{
			UltraListViewSubItemColumn column = value as UltraListViewSubItemColumn;

			if ( null == column )
				throw new ArgumentNullException( "value" );
			
			this.InsertHelper( index, column, true );
		}

		void System.Collections.IList.Remove(object value)
		{
			UltraListViewSubItemColumn column = value as UltraListViewSubItemColumn;

			if ( null == column )
				throw new ArgumentNullException( "value" );
			
			this.RemoveHelper( column, true );
		}

		object System.Collections.IList.this[int index]
		{
			get { return this.GetItem( index ); }
			set 
			{
				UltraListViewSubItemColumn column = value as UltraListViewSubItemColumn;
				if ( null == column )
					throw new ArgumentNullException( "value" );

				this.RemoveAt( index );
				this.InsertHelper( index, column, true );
			}
		}

		void System.Collections.IList.Clear()
		{
			this.Clear();
		}

		void System.Collections.IList.RemoveAt(int index)
		{
			this.RemoveAt( index );
		}

		#endregion

		#region ToString
		/// <summary>
		/// Overridden. Returns an empty string.
		/// </summary>
		/// <returns>Empty string.</returns>
		public override string ToString()
		{
			return string.Empty;
		} 
		#endregion //ToString

		#region Contains

		bool System.Collections.IList.Contains(object value)
		{
			return this.Contains( value );
		}

		#endregion //Contains
	}

	#endregion // UltraListViewSubItemColumnsCollection Class

	#region UltraListViewSubItemsCollection Class
	
	/// <summary>
	/// A collection of UltraListViewSubItem objects.
	/// </summary>
	[Serializable]
	public class UltraListViewSubItemsCollection : UltraListViewItemsCollectionBase
	{
		#region Private Vars

		/// <summary>
		/// Holds one slot per sub item column of the parent item's control, in column order. Slot i
		/// belongs to column i and stays null until that sub item is first asked for. Reads
		/// synchronize the slots with the column list first.
		/// </summary>
		private UltraListViewItem parentItem;

		/// <summary>
		/// The version of the control's sub item columns last synchronized with. int.MinValue marks
		/// "not yet synchronized", and Reset puts it back so the next read resynchronizes.
		/// </summary>
		private int collectionVersion = int.MinValue;

		#endregion // Private Vars

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraListViewSubItemsCollection"/> class.
		/// </summary>
		/// <param name="parentItem">The instance the creates the collection</param>
		internal UltraListViewSubItemsCollection( UltraListViewItem parentItem )
		{
			this.parentItem = parentItem;
		}

		#endregion //Constructor
	
		#region Properties

		#region Public Properties

		#region Item

		/// <summary>
		/// Indexer (C#) allows accessing subitem for a given column.
		/// </summary>
		public UltraListViewSubItem this[ UltraListViewSubItemColumn column ]
		{
			get
			{
				// Synchronizing first makes the slot list as long as the column list, so
				// column.Index lands on this column's slot.
				this.VerifyControl( );
				this.SynchronizeWithSubItemColumnsCollection( );
				return this.GetSubItem( column.Index );
			}
		}

		/// <summary>
		/// Indexer (C#) allows accessing subitem for a given column.
		/// </summary>
		public UltraListViewSubItem this[ string key ]
		{
			get
			{
				UltraListView control = this.VerifyControl( );
				this.SynchronizeWithSubItemColumnsCollection( );
				UltraListViewSubItemColumn column = control.SubItemColumns[ key ];
                return this.GetSubItem( column.Index );
			}
		}

		/// <summary>
		/// Indexer (C#) allows accessing subitem for a given column position.
		/// </summary>
		public UltraListViewSubItem this[ int index ]
		{
			get
			{
				UltraListView control = this.VerifyControl( );
				this.SynchronizeWithSubItemColumnsCollection( );
                return this.GetSubItem( index );
			}
		}

		#endregion // Item

		#endregion // Public Properties

		#region Private/Internal Properties

		private UltraListView VerifyControl( )
		{
			UltraListView control = this.parentItem.Control;

			// Sub items can only be reached through an item that belongs to a control, because the
			// column list lives on the control.
			if ( null == control )
				throw new Exception(SR.GetString("LER_Exception_CannotAccessSubItemsCollectionWithNoControl"));

			return control;
		}
		#endregion //Private/Internal Properties

		#endregion //Properties

		#region Methods

		#region Public Methods

		#region ToString
		/// <summary>
		/// Returns an empty string.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return string.Empty;
		}
		#endregion

		#region GetEnumerator
		/// <summary>
		/// Returns an enumerator which iterates through the UltraListViewSubItem instances
		/// in this collection.
		/// </summary>
		/// <returns>Enumerator</returns>
		public UltraListViewSubItemsCollection.UltraListViewSubItemEnumerator GetEnumerator()
		{
			return new UltraListViewSubItemsCollection.UltraListViewSubItemEnumerator(this);
		}
		#endregion //GetEnumerator

		#endregion // Public Methods

		#region Internal/Private Methods

		#region AddHelper

		/// <summary>
		/// Creates a new UltraListViewSubItem and adds it to the collection.
		/// If notify is true, event notification is sent to the UI Control.
		/// </summary>
		internal void AddHelper( UltraListViewSubItemColumn column, bool notify )
		{
			UltraListViewSubItem subItem = new UltraListViewSubItem( this.parentItem , column );
			this.AddHelper( subItem, column, notify );
		}
		internal void AddHelper( UltraListViewSubItem subItem, UltraListViewSubItemColumn column, bool notify )
		{
			base.InternalAdd( subItem );
			subItem.SubObjectPropChanged += base.SubObjectPropChangeHandler;

			// Call Initialize on the subitem instead of just setting its Column property.
			// 
			subItem.Initialize( this.parentItem, column );
			
			if ( notify )
				this.NotifyPropChange( PropertyIds.SubItems );
		}
		#endregion //AddHelper

		#region RemoveHelper

		/// <summary>
		/// Removes a UltraListViewSubItem from the collection.
		/// If notify is true, event notification is sent to the UI Control.
		/// </summary>
		internal void RemoveHelper( UltraListViewSubItem subItem, bool notify )
		{
			subItem.SubObjectPropChanged -= base.SubObjectPropChangeHandler;
			base.InternalRemove( subItem );

			if ( notify )
				this.NotifyPropChange( PropertyIds.SubItems );
		}
		#endregion //RemoveHelper

		#region OnSubObjectPropChanged
		/// <summary>
		/// Notifies this object that a property on one of its sub objects changed.
		/// </summary>
		/// <param name="propChangeInfo">same value used when calling NotifyPropChange</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			this.NotifyPropChange(PropertyIds.SubItems, propChangeInfo);
		}
		#endregion //OnSubObjectPropChanged

		#region InitParentItem
		internal void InitParentItem( UltraListViewItem parentItem )
		{
			this.parentItem = parentItem;
		}

		#endregion // InitParentItem

		#region SynchronizeWithSubItemColumnsCollection
		// Call this in the getter functions to sync the sub items collection with the column
		// collection and synchronize the lengths.
		// 
		internal void SynchronizeWithSubItemColumnsCollection( )
		{

			UltraListView control = this.parentItem.Control;

			// Don't automatically synchronize the sizes of this collection and the column collection
			// while the versionNumberManager.SuspendCollectionUpdates is true.
			// 
			if ( null != control && control.versionNumberManager.SuspendCollectionUpdates )
				return;
			
			if ( null == control )
			{
				// Without a control there are no columns to match, so every slot is dropped.
				base.InternalClear( );

				return;
			}

			// The slots are realigned only when the control's version number differs from the last
			// one seen, so repeated reads cost one comparison.
			if ( collectionVersion != control.versionNumberManager.SubItemsCollectionVersion )
			{
				collectionVersion = control.versionNumberManager.SubItemsCollectionVersion;
				
				UltraListViewSubItemColumnsCollection columns = control.SubItemColumns;

				// Synchronize with the number of columns.
				// 
				int targetCount = columns.Count;

				// Synchronize with the sub items collection by adding or removing any sub items.
				// Don't synchronize with the back end collection because this may cause all the
				// sub items to get re-initialized if the back-end list gets cleared.
				// 
				ArrayList list = this.List;
				// No columns means no sub items at all.
				if ( 0 == targetCount )
				{
					base.InternalClear( );
					return;
				}
				
				// Null slots are skipped. A created sub item is compared with its column's current
				// index to find where it now belongs. When the column now sits further right, a
				// null slot is inserted ahead of it. For example, a column inserted at 0 pushes
				// the sub item at slot 0 to slot 1, where it matches on the next pass.
				for ( int i = 0; i < list.Count; i++ )
				{
					if ( null != list[i] )
					{
						UltraListViewSubItem subItem = list[i] as UltraListViewSubItem;
						UltraListViewSubItemColumn column = subItem.Column;
						int index = column.Index;

						// A negative index means the column was removed, so its sub item goes. The
						// --i revisits the slot that moved down into position i.
						if ( index < 0 )
						{
							// Removed the column.
							// 
							base.InternalRemove( i );
							--i;
						}
						else if ( index < i )
						{
							// Added a column before this one.
							// 
							base.InternalRemove( i - 1 );
							i -= 2;
						}
						else if ( index > i )
						{
							// Added a column
							list.Insert( i, null );
                        }
                    }
                }

				// The length is then fixed to the column count by cutting trailing slots or
				// appending nulls. For example, 4 columns and 2 slots give 2 null slots at the
				// end, filled on first access.
				if ( targetCount < list.Count )
				{
					list.RemoveRange( targetCount, list.Count - targetCount );
					return;
				}

				if ( targetCount > list.Count )
				{
					while ( targetCount > list.Count )
					{
						list.Add( null );
					}
				}
			}
		}

		#endregion // SynchronizeWithSubItemColumnsCollection

		#region GetSubItem

		private UltraListViewSubItem GetSubItem( int index )
		{
			// Without a control there is no column to build a sub item for, so null is returned.
			UltraListView control = this.parentItem.Control;
			// Bail if control is null; e.g. if the collection is empty
			if(null == control)
				return null;

			ArrayList list = this.List;

			// Callers synchronize first. An index outside the slot list throws from ArrayList.
			UltraListViewSubItem subItem = list[ index ] as UltraListViewSubItem;

			// If the subitem is is not created then create one.
			// 
			if ( null == subItem )
			{
				// Created on first access for the column at the same position and wired for change
				// forwarding. It is stored straight into the slot without raising a SubItems
				// notification.
				subItem = new UltraListViewSubItem( this.parentItem, control.SubItemColumns[ index ] );
				subItem.SubObjectPropChanged += base.SubObjectPropChangeHandler;
				list[ index ] = subItem;
			}

			return subItem;
		}

		#endregion // GetSubItem

		#region HasSubItem

		/// <summary>
		/// Reports whether a sub item already exists for the column without creating one, unlike
		/// the indexers. A removed column (negative index) or one beyond the slots gives false, and
		/// a null column throws.
		/// </summary>
		internal bool HasSubItem( UltraListViewSubItemColumn column )
		{
			if ( null == column )
				throw new ArgumentNullException( "column" );

			this.SynchronizeWithSubItemColumnsCollection( );

			int columnIndex = column.Index;

			if ( columnIndex < 0 || columnIndex >= this.List.Count )
				return false;

			UltraListViewSubItem subItem = this.List[ columnIndex ] as UltraListViewSubItem;

			return null != subItem;
		}

		#endregion // HasSubItem

		#endregion // Internal/Private Methods

		#region IListMembers

		/// <summary>
		/// Overridden. 
		/// </summary>
		public override object GetItem(int index)
		{
			// Make sure this collection is synchronized with the sub item columns collection.
			// 
			this.SynchronizeWithSubItemColumnsCollection( );

			return this.GetSubItem( index );
		}

		#endregion

		#endregion

		#region ISerializable Members

		#region ShouldSerialize
		/// <summary>
		/// Returns true if any of the subitems or the tag should be serialized.
		/// </summary>
		protected internal override bool ShouldSerialize()
		{
			if (this.ShouldSerializeTag())
				return true;

			// GetItem creates every sub item not yet created, so this check fills all slots.
			if (this.List.Count > 0)
			{
				// if there are any non-null or non-empty subitems, return true
				for (int i = 0; i < this.List.Count; i++)
				{
					UltraListViewSubItem subItem = this.GetItem(i) as UltraListViewSubItem;

					// Any single sub item with data to save makes the whole collection saved.
					if (subItem.ShouldSerialize())
						return true;
				}
			}

			return false;
		}
		#endregion //ShouldSerialize

		#region GetList
		/// <summary>
		/// Returns the list as ArrayList.
		/// </summary>
		/// <returns></returns>
		internal ArrayList GetList( )
		{
			return this.List;
		}

		#endregion // GetList

		#region Reset

		/// <summary>
		/// Clear detaches the created sub items and ResetTag clears the tag. Resetting the version
		/// then forces the next read to rebuild against the columns.
		/// </summary>
		internal void Reset()
		{
			this.Clear();

			this.ResetTag();

			this.collectionVersion = int.MinValue;
		}

		#endregion //Reset

		#region Clear

		internal void Clear()
		{
			this.Clear(false);
		}

		internal void Clear(bool dispose)
		{
			ArrayList list = this.List;

			int targetCount = list.Count;

			// Goes from the end so removals do not shift slots not yet visited. Null slots hold no
			// sub item and are skipped.
			for ( int i = targetCount - 1; i >= 0; i-- )
			{
				UltraListViewSubItem subItem = list[i] as UltraListViewSubItem;

				if ( null != subItem )
				{
					this.RemoveHelper( subItem, false );

					// Dispose the subitem's embeddable ui elements
					if (dispose)
						subItem.Dispose();
				}
			}
		}

		#endregion //Clear

		#region OnDispose
		/// <summary>
		/// See <see cref="Infragistics.Shared.DisposableObject.OnDispose">DisposableObject.OnDispose</see> for additional
		/// details.
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose();

			// Clear(true) detaches each created sub item and disposes it.
			this.Clear(true);	
		} 
		#endregion //OnDispose

		#region AllowDuplicateKeys
		/// <summary>
		/// Overridden.
		/// </summary>
		[ Browsable(false) ]
		public override bool AllowDuplicateKeys
		{
			// Sub items may share a key.
			get { return true; }
		}
		#endregion //AllowDuplicateKeys

		#region Count
		/// <summary>
		/// Overridden.
		/// </summary>
		[ Browsable(false) ]
		public override int Count
		{
			get
			{ 
                // If the item doesn't belong to any control then there is no way to tell
                // how many column there would be and there is no way the user can add
                // subitems when the item is not added to any control, therefore just return 0.
                //            
				if ( null == this.parentItem || null == this.parentItem.Control )
					return 0;

				// Synchronize with the sub item columns collection.
				// 
				this.SynchronizeWithSubItemColumnsCollection( );

				return base.Count;
			}
		}
		#endregion //Count
		
		#region Deserialization Constructor

		/// <summary>
		/// Constructs an instance of this class from serialized data.
		/// </summary>
		/// <param name="info">SerializationInfo object</param>
		/// <param name="context">StreamingContext object</param>
		protected UltraListViewSubItemsCollection ( SerializationInfo info, StreamingContext context ) :
			base ( info, context ) { }

		#endregion //Deserialization Constructor

		#region OnDeserialization

		// The sub items are not serialized directly since they reference their columns;
		// instead the sub item collection is created at runtime as needed.
		// 
		/// <summary>
		/// Called when deserialization has occurred.
		/// </summary>
		/// <param name="sender">The originator of the event.</param>
		protected override void OnDeserialization(object sender)
		{
			base.OnDeserialization(sender);
		}
		#endregion //OnDeserialization
		#endregion //ISerializable Members

		#region UltraListViewSubItemEnumerator Class 
		/// <summary>
		/// Enumerator object for objects of type <see cref="UltraListViewSubItemsCollection "/>.
		/// </summary>
		public class UltraListViewSubItemEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
		{
			internal UltraListViewSubItemEnumerator( UltraListViewSubItemsCollection subItems)
				: base( subItems ) { }

			/// <summary>
			/// Returns the current Column in the enumeration.
			/// </summary>
			public UltraListViewSubItem Current
			{
				get { return (UltraListViewSubItem)((System.Collections.IEnumerator)this).Current; }
			}
		} 
		#endregion //UltraListViewSubItemEnumerator Class
	}

	#endregion // UltraListViewSubItemsCollection Class

	#region UltraListViewTooltipManager

	// Implements custom tooltip support.
	// 
	internal class UltraListViewTooltipManager
	{
		#region Private Members

		/// <summary>
		/// Builds the hint text for item and sub item elements and shows it through one shared
		/// ToolTip that is created on first use.
		/// </summary>
		private UltraListView listView = null;
		private ToolTip toolTip = null;
		private VisibleToolTipSubItemColumnsCollection visibleColumns = null;

		#endregion // Private Members

		#region Constructor

		internal UltraListViewTooltipManager( UltraListView listView )
		{
			this.listView = listView;
		}

		#endregion // Constructor

		#region ToolTip

		internal ToolTip ToolTip
		{
			get
			{
				if ( null == toolTip )
				{
					toolTip = new ToolTip( listView );
					toolTip.AutoPopDelay = 0;
				}

				return toolTip;
			}
		}

		#endregion // ToolTip

		#region VisibleColumns

		internal VisibleToolTipSubItemColumnsCollection VisibleColumns
		{
			get
			{
				// Created on first use, and rebuilt only when marked dirty, so repeated reads
				// reuse it.
				if ( null == this.visibleColumns )
					this.visibleColumns = new VisibleToolTipSubItemColumnsCollection( this.listView );
				
				if ( this.visibleColumns.IsDirty )
					this.visibleColumns.VerifyCollection( );

				return this.visibleColumns;
			}
		}

		#endregion // VisibleColumns

		#region ShowToolTip

		internal void ShowToolTip( string toolTipText, Point location, UltraListViewItem item, UltraListViewSubItemColumn subItemColumn ) 
		{
			// Bail if tooltip text is null or empty.
			// 
			if ( null == toolTipText || toolTipText.Length == 0 )
				return;

			// Bail if mouse is pressed.
			// 
			if ( Control.MouseButtons != MouseButtons.None )
				return;

			// Handlers of ToolTipDisplaying can change the text and location, and the shown tip
			// uses the values left in args.
			ToolTipDisplayingEventArgs args = new ToolTipDisplayingEventArgs( item, toolTipText, subItemColumn, location );

			// Fire the ToolTipDisplaying event.
			// 
			this.listView.EventManager.FireEvent( UltraListViewEventIds.ToolTipDisplaying, args );

			if ( ! args.Cancel || args.ToolTipText.Length == 0 )
			{
				this.ToolTip.ToolTipText = args.ToolTipText;
				this.ToolTip.Show( args.Location );

				// Hook into mouse leave element and mouse down so we can hide the
				// tooltip when those events occur to make the behaviour the same as
				// with UltraToolTipManager.
				// 
				listView.MouseLeaveElement += new UIElementEventHandler( this.OnControlMouseLeaveElement );
				this.listView.MouseDown += new MouseEventHandler( this.OnControlMouseDown );
			}
		}


		#endregion // ShowToolTip

		#region GetToolTipText

		internal string GetToolTipText( EmbeddableUIElementBase embeddableElement ) 
		{
			if ( null == embeddableElement )
				return string.Empty;
			
			UltraListViewItem activeItem = this.listView.ActiveItem;

			// Return empty string if the active item is in edit mode.
			// 
			if ( null != activeItem && activeItem.IsInEditMode )
				return string.Empty;

			// These bounds are used only for an item element, where a tip is also shown for an
			// element reaching outside the control's view.
			Rectangle embeddableElementBounds = ((UIElement)embeddableElement).RectInsideBorders;
			Rectangle viewBounds = this.listView.UIElement.RectInsideBorders;

			bool isDataFullyVisible = false;
			EmbeddableEditorOwnerBase owner = embeddableElement.Owner;
			ItemSettingsResolved itemSettingsResolved = this.listView.ItemSettingsResolved;

			// Use tooltip text of any sub item column embeddable elements.
			// 
			SubItemEditorOwner subItemOwner = owner as SubItemEditorOwner;
			ItemEditorOwner itemEditorOwner = owner as ItemEditorOwner;
			UltraListViewItem item = embeddableElement.OwnerContext as UltraListViewItem;
			UltraListViewSubItemColumn subItemColumn = null != subItemOwner ? subItemOwner.Column : null;
			if ( null != subItemColumn )
			{
				isDataFullyVisible = embeddableElement.IsDataFullyVisible;

				// ShowAlways returns the cell text whether or not the item is enabled.
				// ShowIfNeeded returns it only when the item is enabled and the cell text is
				// clipped.
				if ( SubItemTipStyle.ShowAlways == subItemColumn.SettingsResolved.SubItemTipStyle )
					return item.SubItems[subItemColumn].Text;

				// A disabled item falls through to the final empty string.
				if ( this.listView.ItemSettingsResolved.IsEnabled( item ) )
				{
					if ( SubItemTipStyle.ShowIfNeeded == subItemColumn.SettingsResolved.SubItemTipStyle && ! isDataFullyVisible )
						return item.SubItems[subItemColumn].Text;
					
					// If the style is hide or not matching the above condition then return
					// empty string.
					// 
					return string.Empty;
				}
			}
			else if ( null != itemEditorOwner )
			{
				isDataFullyVisible = embeddableElement.IsDataFullyVisible
					// In addition if the element is entirely within the bounds of the UIElement,
					// then consider it fully visible.
					 && viewBounds.Contains( embeddableElementBounds );

				ItemTipStyle itemTipStyle = this.listView.ItemSettings.TipStyle;

				// If the style is hide then return empty string.
				// 
				if ( ItemTipStyle.Hide != itemTipStyle )
				{
					// ShowAlways implies to show the tooltip even if the element may not
					// be entirely contained within the listview UIElement. In such cases,
					// return the entire item text.
					//
					if ( ItemTipStyle.ShowAlways == itemTipStyle )
						return item.Text;

					// If is enabled, then ...
					if ( this.listView.ItemSettingsResolved.IsEnabled( item ) )
					{
						if ( ItemTipStyle.ShowIfNeeded == itemTipStyle )
						{
							if ( ! isDataFullyVisible )
								return item.Text;

							return string.Empty;
						}
						else if ( ItemTipStyle.Detailed == itemTipStyle )
						{
							// If the style is Detailed, then show the text of the item as well as all
							// the visible scrolled columns.
							// 
							StringBuilder sb = new StringBuilder( 256 );

							// The item text leads only when it is clipped, followed by one "text:
							// value" line per visible column. For example, a clipped item "A" with
							// columns "Size" = "3" and "Type" = "txt" gives "A", "Size: 3" and
							// "Type: txt" on three lines, with no trailing newline.
							bool newLineInsertionRequired = false;

							if ( ! isDataFullyVisible )
							{
								newLineInsertionRequired = true;
								sb.Append( item.Text );
							}

							VisibleToolTipSubItemColumnsCollection visibleColumns = this.VisibleColumns;

							for ( int i = 0; i < visibleColumns.Count; i++ )
							{
								UltraListViewSubItemColumn column = visibleColumns[i];

								// The separator after the item text is written only when the item
								// text was, so an unclipped item starts directly with the first
								// column.
								if ( newLineInsertionRequired )
								{
									newLineInsertionRequired = false;
									sb.Append( Environment.NewLine );
								}

								sb.Append( column.SettingsResolved.Text );
								sb.Append( ": " );
								sb.Append( item.SubItems[ column ].Text );

								// Insert a new line on all but the last one so we don't end up with
								// an empty line at the end resulting in a larger tooltip.
								// 
								if ( i != visibleColumns.Count - 1 )
									sb.Append( Environment.NewLine );
							}

							return sb.ToString( );
						}
					}
				}
			}
				
			// Any other owner or style, and a disabled item under ShowIfNeeded or Detailed, gets
			// no hint.
			return string.Empty;
		}
	
		private void OnControlMouseLeaveElement( object sender, UIElementEventArgs args )
		{
			// Leaving any other element keeps both the tooltip and the hook.
			if ( args.Element is UltraListViewItemUIElement )
			{
				this.listView.MouseLeaveElement -= new UIElementEventHandler( this.OnControlMouseLeaveElement );
				this.HideToolTip( );
			}
		}

		private void OnControlMouseDown( object sender, MouseEventArgs args )
		{
			this.listView.MouseDown -= new MouseEventHandler( this.OnControlMouseDown );

			this.HideToolTip( );
		}

		private void HideToolTip()
		{
			// Goes through the ToolTip property, so it creates the tip if none exists yet.
			this.ToolTip.Hide();
		}

		#endregion // GetToolTipText
	}

	#endregion // UltraListViewTooltipManager
}
