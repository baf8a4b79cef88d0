#region Using directives

using System;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Serialization;
using System.Reflection;
using System.Security.Permissions;

#endregion // Using directives

namespace Infragistics.Win.UltraWinDataSource
{
    /// <summary>
    /// A collection of <see cref="UltraDataRow"/> instances.
    /// </summary>
	[Serializable()] 
    [TypeConverter(typeof(UltraDataRowsCollection.UltraDataRowsCollectionTypeConverter))]
    public class UltraDataRowsCollection : IBindingList, IList, ICollection, IEnumerable, ITypedList, ISerializable, IUltraDataRowsCollection
	{
		/// <summary>
		/// The owner UltraDataBand.
		/// </summary>
		private UltraDataBand band;

		/// <summary>
		/// The parent row. If this is a collection of child rows of a softlink child
		/// band (hence not child rows but related rows)
		/// </summary>
		private UltraDataRow parentRow;

		/// <summary>
		/// External tag
		/// </summary>
		private object tag;

		// Keep track of the last row that was Add-ed to the collection.
		// 
		internal UltraDataRow lastAddedRow;

		#region InitializeRowsCollection

		/// <summary>
		/// Hashtable storing the cell data. The table contains column to key value pair for each row.
		/// </summary>
		private ColumnTablePair[] cellDataHolder = null;

		/// <summary>
		/// Hashtable storing the child rows. The table contains band to key value pair, keyed up by
		/// band, for each row.
		/// </summary>
		private BandTablePair[] childRowsHolder = null;

		/// <summary>
		/// Sparse array holding the rows. Rows are created lazily.
		/// </summary>
		private DataRowSparseArray arrayList;

		#region DataRowSparseArray Class

		private class DataRowSparseArray : Shared.SparseArray
		{
			internal DataRowSparseArray( )
				: base( true )
			{
			}

			#region GetOwnerData

			protected override object GetOwnerData( object item )
			{
				UltraDataRow row = (UltraDataRow)item;

				if ( null == row )
					return null;

				return row.sparseArrayOwnerData;
			}

			#endregion // GetOwnerData

			#region SetOwnerData

			protected override void SetOwnerData( object item, object ownerData )
			{
				UltraDataRow row = (UltraDataRow)item;

				if ( null != row )
					row.sparseArrayOwnerData = ownerData;
			}

			#endregion // SetOwnerData
		}

		#endregion // DataRowSparseArray Class

		#endregion // InitializeRowsCollection

		#region Constructors

		internal UltraDataRowsCollection( UltraDataBand band, UltraDataRow parentRow )
		{
			if ( null == band )
				throw new ArgumentNullException( "band" );

			this.Initialize( band, parentRow );
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public UltraDataRowsCollection( UltraDataRow[] rows, object tag )
		{
			this.CreateArray( );
			this.AddRange( rows );
			this.tag = tag;
		}

		#endregion // Constructors

		#region Initialize

		internal void Initialize( UltraDataBand band, UltraDataRow parentRow )
		{
			this.band = band;
			this.parentRow = parentRow;

			this.CreateArray( );
		}

		#endregion // Initialize

		#region InitializeFrom

		internal void InitializeFrom( UltraDataRowsCollection rows )
		{
			// The sparse array is shared with the source collection rather than copied.
			// Enumerating with foreach allocates any empty slots, and each row is then re-parented
			// to this collection.
			this.arrayList = rows.arrayList;

			// Call the OnDeserializationComplete for each row to give it a chance
			// to init itself.
			// 
			foreach ( UltraDataRow row in this )
				row.OnDeserializationComplete( this );
		}

		#endregion // InitializeFrom

		#region Properties

		#region Band

		/// <summary>
		/// The band to which the row collection belongs.
		/// </summary>
		public UltraDataBand Band 
		{
			get
			{
				return this.band;
			}
		}

		#endregion // Band

		#region ParentRow

		/// <summary>
		/// ParentRow property returns a row that the collection is the immediate collection of.
		/// This property applies only for a child rows collection with hard links otherwise it is always null.
		/// </summary>
		public UltraDataRow ParentRow 
		{
			get
			{
				return this.parentRow;
			}
		}

		#endregion // ParentRow

		#region DataSource

		/// <summary>
		/// Returns the UltraDataSource associated with this rows collection.
		/// </summary>
		public UltraDataSource DataSource
		{
			get
			{
				return this.Band.DataSource;
			}
		}

		#endregion // DataSource

		#region Tag

		/// <summary>
		/// Gets or sets extra data associated with the rows collection.
		/// </summary>
		public object Tag 
		{
			get
			{
				return this.tag;
			}
			set
			{
				this.tag = value;
			}
		}

		#endregion // Tag

		#region ShouldSerializeTag

		/// <summary>
		/// Returns true if a value exists for the tag property, otherwise returns false.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeTag( ) 
		{
			if ( null == this.tag )
				return false;

			// An empty string is not serialized. Other objects are serialized only if the shared
			// serialization utility accepts them.
			if ( this.tag is string )
				return ( (string)this.tag ).Length > 0;

            return Infragistics.Shared.Serialization.Utils.IsSafelySerializable(this.tag);
		}

		#endregion // ShouldSerializeTag

		#endregion // Properties

		#region Methods

		#region Count

		/// <summary>
		/// Returns the number of rows
		/// </summary>
		public int Count
		{
			get
			{
				return this.arrayList.Count;
			}
		}

		#endregion // Count

		#region this[int index]

		/// <summary>
		/// Returns the row at the specified index in the collection.
		/// </summary>
		public UltraDataRow this[ int index ]
		{
			get
			{
				return this.GetRowAt( index, true );
			}
		}

		#endregion // this[ int index ]

		#region IndexOf

		/// <summary>
		/// Returns the index of the specified row or -1 if the specified row does not exist in the collection.
		/// </summary>
		/// <param name="row"></param>
		public int IndexOf( UltraDataRow row )
		{
			return this.arrayList.IndexOf( row );
		}

		#endregion // IndexOf

		#region Contains

		/// <summary>
		/// Returns true if the specified row exists in this collection.
		/// </summary>
		/// <param name="row"></param>
		public bool Contains( UltraDataRow row )
		{
			return this.IndexOf( row ) >= 0;
		}

		#endregion // Contains

		#region Add

		/// <summary>
		/// This is an overloaded Add method which doesn't raise any add events so no add rules are applied
		/// when you use this method to add a new row.
		/// </summary>
		public UltraDataRow Add( )
		{
			return this.Add( false );
		}

		/// <summary>
		/// Overloaded Add method that lets you specify whether to raise add events.
		/// </summary>
		public UltraDataRow Add( bool raiseAddEvents )
		{
			return this.Insert( this.Count, raiseAddEvents );
		}

		/// <summary>
		/// Specifies whether or not to call BeginEdit on the new row after adding it.
		/// </summary>
		public UltraDataRow Add( bool raiseAddEvents, bool bypassEditState )
		{
			return this.Insert( this.Count, raiseAddEvents, bypassEditState );
		}

		/// <summary>
		/// Overloaded Add method to that lets you add a row specifying cell values using an array of objects.
		/// </summary>
		public UltraDataRow Add( object[] cellValues )
		{
			return this.Add( false, cellValues );
		}

		/// <summary>
		/// Overloaded Add method that lets you add a row specifying cell values using an array of objects
		/// and specify whether to raise add events.
		/// </summary>
		public UltraDataRow Add( bool raiseAddEvents, object[] cellValues )
		{
			return this.Add( raiseAddEvents, cellValues, true );
		}

		/// <summary>
		/// Specifies whether or not to call BeginEdit on the new row after adding it.
		/// </summary>
		public UltraDataRow Add( bool raiseAddEvents, object[] cellValues, bool bypassEditState )
		{
			return this.Insert( this.Count, raiseAddEvents, cellValues, bypassEditState );
		}

		#endregion // Add

		#region Insert

		/// <summary>
		/// Overloaded member that allows you to insert a row at a given index in the rows collection.
		/// </summary>
		public UltraDataRow Insert( int index )
		{
			return this.Insert( index, false );
		}

		/// <summary>
		/// Insert method.
		/// </summary>
		public UltraDataRow Insert( int index, bool raiseAddEvents )
		{
			return this.Insert( index, raiseAddEvents, true );
		}

		/// <summary>
		/// Insert method, specifies whether or not to call BeginEdit on the new row after inserting it.
		/// </summary>
		public UltraDataRow Insert( int index, bool raiseAddEvents, bool bypassEditState )
		{
			return this.InternalInsert( index, raiseAddEvents, null, bypassEditState );
		}

		/// <summary>
		/// Overloaded method to allow the user to insert a row specifying cell values using array of objects.
		/// </summary>
		public UltraDataRow Insert( int index, object[] cellValues )
		{
			return this.Insert( index, false, cellValues );
		}

		/// <summary>
		/// Overloaded method to allow the user to insert a row specifying cell values using array of objects.
		/// </summary>
		public UltraDataRow Insert( int index, bool raiseAddEvents, object[] cellValues )
		{
			return this.Insert( index, raiseAddEvents, cellValues, true );
		}

		/// <summary>
		/// Specifies whether or not to raise add events and whether or not to call BeginEdit
		/// on the new row after adding it.
		/// </summary>
		public UltraDataRow Insert( int index, bool raiseAddEvents, object[] cellValues, bool bypassEditState )
		{
			// Don't allow null values.
			// 
			if ( null == cellValues )
				throw new ArgumentNullException( "cellValues" );

			return this.InternalInsert( index, raiseAddEvents, cellValues, bypassEditState );
		}

		private UltraDataRow InternalInsert( int index, bool raiseAddEvents,
			object[] cellValues, bool bypassEditState )
		{
			if ( cellValues != null &&
				cellValues.Length > this.Band.Columns.Count )
				throw new ArgumentException( "Specified cell values array contains more elements than the number of columns.", "cellValues" );
			
			RowAddingEventArgs args = null;
			// RowAdding may cancel the add, in which case null is returned and nothing is
			// inserted, or it may move the insertion point. The index it sets is range-checked
			// only after the event.
			if ( raiseAddEvents && null != this.DataSource )
			{
				args = new RowAddingEventArgs( this, index );
				this.DataSource.FireEvent( DataSourceEventIds.RowAdding, args );

				// If the AddEventArgs has been cancelled then we do not allow the add.
				//
				if ( args.Cancel )
					return null;
				else
					index = args.Index;
			}

			// Check the new insertion index before actually inserting the row into the
			// sparse array. Checking for index > this.Count is consistent with the IList's
			// Insert method's behavior.
			//
			if ( index < 0 || index > this.Count )
				throw new ArgumentOutOfRangeException( "index", index, Shared.SR.GetString( "LER_ArgumentOutOfRangeException_1" ) );

			UltraDataRow row = new UltraDataRow( this );

			// The row is placed in the collection before the cell values are set, so SetCellValue
			// and the InitializeDataRow handlers see a row that is already at its final index.
			this.arrayList.Insert( index, row );

			// Only populate the cell if the value is non-null. Otherwise this results in
			// the ValueChanged bound notifications to be fired (since the cell was initially
			// uninitialized).
			//
			if ( null != cellValues )
			{
				UltraDataColumnsCollection columns = this.Band.Columns;
				// Values map to columns by position: element i goes to Columns[i]. A shorter array
				// leaves the remaining columns unset, while a longer one was already rejected
				// above.
				for ( int i = 0; i < cellValues.Length; i++ )
				{
					object val = cellValues[i];

					if ( null != val )
					{
						UltraDataColumn column = columns[i];
						this.SetCellValue( row, column, column.ConvertToDataType( val ) );
					}
				}
			}

			// Suspend all property value notifications on the row until the row is initialized.
			//
			bool oldItemChangedNotifSuspended = row.ItemChangedNotificationSuspended;
			// Notifications stay suspended through InitializeDataRow, RowAdded and the ItemAdded
			// notification, and the saved value is restored in the outer finally even if a handler
			// throws.
			row.ItemChangedNotificationSuspended = true;

			try
			{
				try
				{
					row.FireInitializeDataRow( );
					if ( raiseAddEvents && null != this.DataSource )
						this.DataSource.FireEvent( DataSourceEventIds.RowAdded, new RowAddedEventArgs( row ) );
				}
				finally
				{
					// Runs even when InitializeDataRow or RowAdded throws, so a row that was
					// already inserted into the sparse array still becomes lastAddedRow and enters
					// edit state when bypassEditState is false.
					if ( !bypassEditState )
					{
						// Keep track of the last row that was Add-ed to the collection.
						// 
						this.lastAddedRow = row;

						// Switch the row into an edit state if the bypassEditState boolean is false.
						((IEditableObject)row).BeginEdit( );
					}
				}

				// Captured after the finally block, so when bypassEditState is false the row is
				// already in edit here; the EndEdit below then only undoes an edit that a
				// ItemAdded listener started.
				bool wasInEdit = row.IsInEdit;

				this.FireBindingList_ItemAdded( index );

				// With bypassEditState true the caller asked not to leave the row in edit. If a
				// ListChanged handler began an edit in response to ItemAdded, that edit is
				// committed here so the row comes back out of edit state.
				if ( bypassEditState && ! wasInEdit && row.IsInEdit )
					((IEditableObject)row).EndEdit( );
			}
			finally
			{
				// Revert the value of ItemChangedNotificationSuspended property with which
				// it was called.
				//
				row.ItemChangedNotificationSuspended = oldItemChangedNotifSuspended;
			}

			return row;
		}

		#endregion // Insert

		#region Remove

		/// <summary>
		/// Removes the specified row from the collection.
		/// </summary>
		public void Remove( UltraDataRow row )
		{
			this.Remove( row, false );
		}

		/// <summary>
		/// Removes the specified row from the collection, provide method to raise delete events.
		/// </summary>
		public void Remove( UltraDataRow row, bool raiseDeleteEvents )
		{
			int index = this.IndexOf( row );
			if ( index >= 0 )
				this.RemoveAt( index, raiseDeleteEvents );
		}

		/// <summary>
		/// Removes a row at the specifed index.
		/// </summary>
		public void RemoveAt( int index )
		{
			this.RemoveAt( index, false );
		}

		/// <summary>
		/// Removes a row with the specified index in this collection. Overload that lets you specify whether or not to raise delete events.
		/// </summary>
		public void RemoveAt( int index, bool raiseDeleteEvents )
		{
			// The indexer allocates the row if the slot is still empty, so a deleting event always
			// receives a real row. An out-of-range index throws from the sparse array.
			UltraDataRow row = this[index];

			if ( raiseDeleteEvents && null != this.DataSource )
			{
				RowDeletingEventArgs args = new RowDeletingEventArgs( row );
				this.DataSource.FireEvent( DataSourceEventIds.RowDeleting, args );

				// If the row deleting event has been cancelled then don't delete the row.
				if ( args.Cancel )
					return;
			}

			// The slot is removed before the cached cell values and child rows are cleared and
			// before RowDeleted fires, so RowDeleted handlers see a collection that no longer
			// holds the row.
			this.arrayList.RemoveAt( index );

			// Clear the lastAddedRow if it is the row being removed.
			// 
			this.ClearIfAddRow( row );

			// Clear the cell data and child collections.
			// 
			this.OnRowRemoved( row );

			if ( raiseDeleteEvents && null != this.DataSource )
			{
				RowDeletedEventArgs args = new RowDeletedEventArgs( row );
				this.DataSource.FireEvent( DataSourceEventIds.RowDeleted, args );
			}

			this.FireBindingList_ItemDeleted( index );
		}

		#endregion // Remove

		#region Clear

		/// <summary>
		/// Clears the entire collection.
		/// </summary>
		public void Clear( )
		{
			this.SetCount( 0 );
		}

		#endregion // Clear

		#region NotifyListReset

		/// <summary>
		/// This method will fire IBindingList ListChanged event with a listchanged of type Reset which 
		/// will cause the associated listeners to refresh their lists.
		/// </summary>
		public void NotifyListReset( )
		{
			this.FireBindingList_Reset( );
		}

		#endregion // NotifyListReset

		#region SetCount

		/// <summary>
		/// Resizes the rows collection by appending or removing normal rows at the end to increase or decrease the number of rows to the specified
		/// count. 
		/// </summary>
		public void SetCount( int newCount )
		{
			this.SetCount( newCount, false );
		}

		/// <summary>
		/// Same as SetCount( int ) but takes an additional argument that lets the user specify whether to force fire IBindingList's ListChanged 
		/// event with Reset type causing the bound controls to reload their data.
		/// </summary>
		/// <param name="newCount"></param>
		/// <param name="forceNotifyListReset"></param>
		public void SetCount( int newCount, bool forceNotifyListReset )
		{
			if ( newCount == this.Count )
				return;

			if ( newCount < this.Count )
			{
				// Clear the cell data and child collections.
				// 
				if ( 0 == newCount )
				{
					this.cellDataHolder = null;
					this.childRowsHolder = null;
				}
				else
				{
					for ( int i = newCount; i < this.Count; i++ )
					{
						// Slots that were never allocated have no cached data, so they are skipped
						// without creating rows.
						UltraDataRow row = this.GetRowAt( i, false );
						if ( null != row )
							this.OnRowRemoved( row );
					}
				}

				this.arrayList.RemoveRange( newCount, this.Count - newCount );
			}
			else
			{
				// Growing only extends the sparse array. The new rows are created lazily on first
				// access and raise InitializeDataRow at that time.
				this.arrayList.Expand( newCount );
			}
				
			// Clear the lastAddedRow if it has been removed.
			// 
			if ( null != this.lastAddedRow && !this.arrayList.Contains( this.lastAddedRow ) )
				this.lastAddedRow = null;			

			// Any size change raises a single Reset rather than per-item notifications. Because of
			// the early return, an unchanged count raises nothing.
			this.FireBindingList_Reset( );
		}
		#endregion // SetCount

		#region ResetCachedValues

		/// <summary>
		/// Resets the cache value for all the non-computed cells in the underlying row collection.
		/// </summary>
		public void ResetCachedValues( )
		{
			this.ResetCachedValues( (UltraDataColumn)null );
		}
		#endregion // ResetCachedValues

		#region ShouldSerialize

        /// <summary>
        /// Returns true if the collection contains rows or a tag that needs to be serialized.
        /// </summary>
        public bool ShouldSerialize()
        {
            return this.Count > 0 || this.ShouldSerializeTag();
        }

        #endregion // ShouldSerialize

		#region AddRange

		/// <summary>
		/// Adds the specified rows to the collection.
		/// </summary>
		/// <param name="rows"></param>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void AddRange( object[] rows ) 
		{
			for ( int i = 0; i < rows.Length; i++ )
			{
				UltraDataRow row = (UltraDataRow)rows[i];
				if ( null != row )
				{
					// A row that already belongs to a collection is rejected rather than shared.
					// Null entries are silently skipped, and no events are raised.
					if ( null != row.ParentCollection )
						throw new ArgumentException( Shared.SR.GetString( "LER_ArgumentException_6" ) );

					this.arrayList.Add( row );
				}
			}
		}

		#endregion // AddRange

		#region IsStillValid

		internal bool IsStillValid
		{
			get
			{
                // A top-level collection is valid only while it is still the data source's Rows; a
                // child collection is valid only while its parent is valid and still owns it.
                if (this.ParentRow == null)
                    return null != this.DataSource && this == this.DataSource.Rows;

                return this.ParentRow.IsStillValid &&
                    this == this.ParentRow.GetChildRows(this.Band, false, false);
			}
		}

		#endregion // IsStillValid

		#region InternalSetBand

		internal void InternalSetBand( UltraDataBand band )
		{
			this.band = band;
		}

		#endregion // InternalSetBand

		#region GetRowAt

		internal UltraDataRow GetRowAt( int index, bool allocateIfNecessary )
		{
			// Rows are created lazily. A null entry in the sparse array represents a row
			// that is yet to be created.
			//
			UltraDataRow row = (UltraDataRow)this.arrayList[index];

			// Uses the non-short-circuit '&', so both operands are always evaluated; this is
			// harmless here because both are plain locals. A null slot with allocateIfNecessary
			// false returns null, so callers that pass false must tolerate nulls.
			if ( null == row & allocateIfNecessary )
			{
				row = new UltraDataRow( this );

				// The new row is stored in the slot before FireInitializeDataRow runs, so a
				// handler that reads this index again sees the same instance rather than
				// allocating a second one.
				this.arrayList[ index ] = row;

				// Invoke the InitializeRow event since we are lazily allocating rows.
				// 
				row.FireInitializeDataRow( );
			}

			return row;
		}

		#endregion // GetRowAt

		#region SyncChildRowsHolder

		internal void SyncChildRowsHolder( )
		{
			// Guard against null band (can happen if the band was removed).
			// 
			UltraDataBandsCollection bands = null != this.Band ? this.Band.ChildBands : null;
			if ( null == bands )
				return;

			// Temporarily store the old child rowsholder array in a hashtable that we will re-use
			// for the newly created ones.
			// 
			Hashtable bandTohashtableMap = new Hashtable( );
			if ( null != this.childRowsHolder )
			{
				for ( int i = 0; i < this.childRowsHolder.Length; i++ )
				{
					UltraDataBand band = this.childRowsHolder[i].band;
					if ( null != band && band.Index >= 0 )
						bandTohashtableMap[band] = this.childRowsHolder[i];
				}
			}

			// The array is rebuilt so that slot i corresponds to ChildBands[i]. Existing row
			// tables are carried over for bands that are still present, and bands with a negative
			// Index are dropped along with their child row collections.
			this.childRowsHolder = new BandTablePair[ bands.Count ];
			for ( int i = 0; i < bands.Count; i++ )
			{
				UltraDataBand band = bands[i];
				if ( bandTohashtableMap.ContainsKey( band ) )
					this.childRowsHolder[i] = (BandTablePair)bandTohashtableMap[band];
				else
					this.childRowsHolder[i] = new BandTablePair( band );
			}
		}

		#endregion // SyncChildRowsHolder

		#region OnBandRemoved

		internal void OnBandRemoved( UltraDataBand band )
		{
			if ( null != band && null != this.childRowsHolder )
				this.SyncChildRowsHolder( );
		}

		#endregion // OnBandRemoved

		#region OnColumnRemoved

		internal void OnColumnRemoved( UltraDataColumn column )
		{
			if ( null != this.band && null != this.cellDataHolder )
				this.SyncCellDataHolder( );
		}

		#endregion // OnColumnRemoved

		#region ClearCellValues

		internal void ClearCellValues( UltraDataRow row )
		{
			this.ClearCellValues( row, false );
		}

		internal void ClearCellValues( UltraDataRow row, bool onlyBackupValues )
		{
			if ( null != this.cellDataHolder )
			{
				for ( int i = 0; i < this.cellDataHolder.Length; i++ )
					this.ClearCellValue( ref this.cellDataHolder[i], row, onlyBackupValues );
			}
		}

		private void ClearCellValue( ref ColumnTablePair tp, UltraDataRow row, bool onlyBackupValue )
		{
			if ( ! onlyBackupValue )
			{
				// Hashtables are dropped once they are empty, so a null table and an absent key
				// both mean the value is not cached.
				if ( null != tp.table && tp.table.ContainsKey( row ) )
				{
					tp.table.Remove( row );
					// Set the hashtable to null if empty to conserve memory.
					// 
					if ( tp.table.Count <= 0 )
						tp.table = null;
				}
			}

			if ( null != tp.backupValuesTable && tp.backupValuesTable.ContainsKey( row ) )
			{
				tp.backupValuesTable.Remove( row );
				// Set the hashtable to null if empty to conserve memory.
				// 
				if ( tp.backupValuesTable.Count <= 0 )
					tp.backupValuesTable = null;
			}
		}

		internal void ClearCellValue( UltraDataRow row, UltraDataColumn column )
		{
			int index = this.GetTableForColumn( column, false );
			if ( index >= 0 )
				this.ClearCellValue( ref this.cellDataHolder[index], row, false );
		}

		#endregion // ClearCellValues

		#region OnRowRemoved

		internal void OnRowRemoved( UltraDataRow row )
		{
			if ( null != row )
			{
				// Clear the values.
				this.ClearCellValues( row );

				// Clear the child collection as well.
				if ( null != this.childRowsHolder )
				{
					for ( int i = 0; i < this.childRowsHolder.Length; i++ )
					{
						if ( null != this.childRowsHolder[i].table && this.childRowsHolder[i].table.ContainsKey( row ) )
						{
							this.childRowsHolder[i].table.Remove( row );
							// Set the hashtable to null if empty to conserve memory.
							// 
							if ( this.childRowsHolder[i].table.Count <= 0 )
								this.childRowsHolder[i].table = null;
						}
					}
				}
			}
		}

		#endregion // OnRowRemoved

		#region GetChildRows

		internal UltraDataRowsCollection GetChildRows( UltraDataRow row, UltraDataBand childBand, bool allocateIfNecessary )
		{
			int index = this.GetTableForChildBand( childBand, allocateIfNecessary );
			if ( index < 0 )
				return null;

			UltraDataRowsCollection childRows = (UltraDataRowsCollection)this.childRowsHolder[index].Table[ row ];
			// The same non-short-circuit '&' as in GetRowAt. A child collection is created only on
			// request, then stored, and then announced through InitializeRowsCollection.
			if ( null == childRows & allocateIfNecessary )
			{
				this.childRowsHolder[index].Table[ row ] = 
					childRows = new UltraDataRowsCollection( childBand, row );

				childRows.FireInitializeRowsCollection( );
			}

			return childRows;
		}

		#endregion // GetChildRows

		#region SyncCellDataHolder

		private void SyncCellDataHolder( )
		{
			UltraDataColumnsCollection columns = null != this.Band ? this.Band.Columns : null;
			if ( null == columns )
				return;

			// Temporarily store the old celldatatholder array in a hashtable that we will re-use
			// for the newly created ones.
			// 
			Hashtable columnToHashtableMap = new Hashtable( );
			if ( null != this.cellDataHolder )
			{
				for ( int i = 0; i < this.cellDataHolder.Length; i++ )
				{
					UltraDataColumn column = this.cellDataHolder[i].column;
					if ( null != column && column.Index >= 0 )
						columnToHashtableMap[column] = this.cellDataHolder[i];
				}
			}

			// The same rebuild for columns: slot i corresponds to Columns[i], cached values
			// survive reordering, and removed columns lose their values.
			this.cellDataHolder = new ColumnTablePair[ columns.Count ];
			for ( int i = 0; i < columns.Count; i++ )
			{
				UltraDataColumn column = columns[i];
				if ( columnToHashtableMap.ContainsKey( column ) )
					this.cellDataHolder[i] = (ColumnTablePair)columnToHashtableMap[column];
				else
					this.cellDataHolder[i] = new ColumnTablePair( column );
			}
		}

		private int GetTableForColumn( UltraDataColumn column, bool allocateIfNecessary )
		{
			int index = column.Index;
			// Reads pass allocateIfNecessary false, so they never create the holder array; they
			// return -1 and the caller treats the value as absent.
			if ( index < 0 || ( ! allocateIfNecessary && null == this.cellDataHolder ) )
				return -1;

			// This relies on the invariant cellDataHolder[column.Index].column == column. Any
			// mismatch, such as a new column or a reorder, triggers a resync, after which the
			// invariant holds again.
			if ( null == this.cellDataHolder || index >= this.cellDataHolder.Length
				|| column != this.cellDataHolder[index].column )
				this.SyncCellDataHolder( );

			return index;
		}

		private int GetTableForChildBand( UltraDataBand childBand, bool allocateIfNecessary )
		{
			int index = childBand.Index;
			if ( index < 0 || ( ! allocateIfNecessary && null == this.childRowsHolder ) )
				return -1;

			// Same invariant as for columns, keyed by child band index.
			if ( null == this.childRowsHolder || index >= this.childRowsHolder.Length
				|| childBand != this.childRowsHolder[index].band )
				this.SyncChildRowsHolder( );

			return index;
		}

		#endregion // SyncCellDataHolder

		#region IsCellValueCached

		internal bool IsCellValueCached( UltraDataRow row, UltraDataColumn column )
		{
			int index = this.GetTableForColumn( column, false );
			return index >= 0 && null != this.cellDataHolder[index].table && this.cellDataHolder[index].table.ContainsKey( row );
		}

		#endregion // IsCellValueCached

		#region GetCellValue

		internal object GetCellValue( UltraDataRow row, UltraDataColumn column )
		{
			int index = this.GetTableForColumn( column, false );
			// Null means either that no value is cached or that null was stored; IsCellValueCached
			// tells the two cases apart.
			return index >= 0 && null != this.cellDataHolder[index].table ? this.cellDataHolder[index].table[ row ] : null;
		}

		#endregion // GetCellValue

		#region SetCellValue

		internal void SetCellValue( UltraDataRow row, UltraDataColumn column, object cellValue )
		{
			int index = this.GetTableForColumn( column, true );
			if ( index >= 0 )
				this.cellDataHolder[index].Table[ row ] = cellValue;
		}

		#endregion // SetCellValue

		#region BackupCellValues

		internal void BackupCellValues( UltraDataRow row )
		{
			if ( null != this.cellDataHolder )
			{
				for ( int i = 0; i < this.cellDataHolder.Length; i++ )
				{
					// The backup is a snapshot of the current value. A column with no value for
					// the row also drops any old backup, so a later restore leaves that column
					// unset as well.
					if ( null != this.cellDataHolder[i].table && this.cellDataHolder[i].table.ContainsKey( row ) )
						this.cellDataHolder[i].BackupValuesTable[ row ] = this.cellDataHolder[i].table[ row ];
					else if ( null != this.cellDataHolder[i].backupValuesTable )
						this.cellDataHolder[i].backupValuesTable.Remove( row );
				}
			}
		}

		#endregion // BackupCellValues

		#region RestoreBackupCellValues

		internal void RestoreBackupCellValues( UltraDataRow row )
		{
			if ( null != this.cellDataHolder )
			{
				for ( int i = 0; i < this.cellDataHolder.Length; i++ )
				{
					// This mirrors the backup: columns that had no backed-up value lose their
					// current value, so the row returns exactly to the snapshot taken by
					// BackupCellValues.
					if ( null != this.cellDataHolder[i].backupValuesTable && this.cellDataHolder[i].backupValuesTable.ContainsKey( row ) )
						this.cellDataHolder[i].Table[ row ] = this.cellDataHolder[i].backupValuesTable[ row ];
					else if ( null != this.cellDataHolder[i].table )
						this.cellDataHolder[i].table.Remove( row );
				}
			}
		}

		#endregion // RestoreBackupCellValues

		#region ClearBackupCellValues

		internal void ClearBackupCellValues( UltraDataRow row )
		{
			this.ClearCellValues( row, true );
		}

		#endregion // ClearBackupCellValues

		#region TraverseRowsCollections

		internal bool TraverseRowsCollections( IRowsCollectionCallback callback,
			UltraDataBand band )
		{
			// Once the target band is reached, recursion stops there: collections in that band are
			// processed but their descendants are not. A null band means every collection in the
			// subtree is visited.
			if ( this.Band == band )
				return callback.ProcessRowsCollection( this );

			if ( null == band && ! callback.ProcessRowsCollection( this ) )
				return false;

			if ( this.Band.HasChildBands )
			{
				for ( int i = 0; i < this.Count; i++ )
				{
					// Only rows and child collections that already exist are visited; traversal
					// never allocates anything.
					UltraDataRow row = this.GetRowAt( i, false );
					if ( null == row )
						continue;

					UltraDataBandsCollection childBands = row.Band.ChildBands;
					for ( int j = 0; j < childBands.Count; j++ )
					{
						UltraDataRowsCollection childRows = row.GetChildRows( childBands[j], false, false );
						if ( null != childRows && ! childRows.TraverseRowsCollections( callback, band ) )
							return false;
					}
				}
			}
			return true;
		}

		#endregion // TraverseRowsCollections

		#region FireBindingList_ItemAdded
		
		internal void FireBindingList_ItemAdded( int index )
		{
			this.FireBindingList_Helper( ListChangedType.ItemAdded, index );
		}

		#endregion // FireBindingList_ItemAdded

		#region FireBindingList_ItemDeleted

		internal void FireBindingList_ItemDeleted( int index )
		{
			this.FireBindingList_Helper( ListChangedType.ItemDeleted, index );		
		}

		#endregion // FireBindingList_ItemDeleted

		#region FireBindingList_ItemChanged

		internal void FireBindingList_ItemChanged( UltraDataRow row, UltraDataColumn column )
		{
			// Don't create event args if there are no listeners.
			if ( null == this.ListChanged )
			{
				return;
			}

			UltraDataSource dataSource = this.DataSource;

			// Suppress the notification if the associated data source is in binding
			// notification suspended state and this rows collection has already been recorded.
			//
			if ( dataSource != null && dataSource.BindingNotificationsSuspended )
			{
				Hashtable notificationsSuspendedRowCollections = dataSource.notificationsSuspended_RowCollections;
				if ( null != notificationsSuspendedRowCollections && notificationsSuspendedRowCollections.ContainsKey( this ) )
					return;
			}

			this.FireBindingList_Helper(
				ListChangedType.ItemChanged,
				row.Index,
				column != null ? column.PropertyDescriptor : null );
		}

		#endregion // FireBindingList_ItemChanged

		#region FireBindingList_Reset

		internal void FireBindingList_Reset()
		{
			this.FireBindingList_Helper( ListChangedType.Reset, -1 );
		}

		#endregion // FireBindingList_Reset

		#region FireBindingList_Help

		internal void FireBindingList_Helper( ListChangedType changeType, int index )
		{
			this.FireBindingList_Helper( changeType, index, (PropertyDescriptor)null );
		}

		internal void FireBindingList_Helper( ListChangedType changeType, int index, PropertyDescriptor propertyDescriptor )
		{
			if ( this.ListChanged == null )
			{
				return;
			}

			UltraDataSource dataSource = this.DataSource;
			// Nothing is raised while the data source is initializing, and events suppressed this
			// way are not recorded for later.
			if ( dataSource != null && dataSource.IsInitializing )
				return;

			// Suppress notifications when the associated data source is in binding
			// notification suspended state. Record this rows collection instead.
			// 
			if ( dataSource != null && dataSource.BindingNotificationsSuspended )
			{
				Hashtable notificationsSuspendedRowCollections = dataSource.notificationsSuspended_RowCollections;
				if ( null != notificationsSuspendedRowCollections )
				{
					notificationsSuspendedRowCollections[ this ] = this;
					return;
				}
			}
			else
			{
				ListChangedEventArgs args = new UltraDataSourceListChangedEventArgs( changeType, index, propertyDescriptor );
				this.ListChanged( this, args );
			}
		}

		#endregion // FireBindingList_Help

		#region FireBindingList_DataStructureChanged

		internal void FireBindingList_DataStructureChanged( ListChangedType changeType, PropertyDescriptor propertyDescriptor )
		{
			if ( this.ListChanged == null )
			{
				return;
			}

			if ( null != this.DataSource && this.DataSource.IsInitializing )
				return;

			ListChangedEventArgs args = new UltraDataSourceListChangedEventArgs( changeType, propertyDescriptor );
			this.ListChanged( this, args );
		}

		#endregion // FireBindingList_DataStructureChanged

		#region ClearIfAddRow

		internal void ClearIfAddRow( UltraDataRow row )
		{
			// Clear the lastAddedRow if it is the row being removed.
			// 
			if ( this.lastAddedRow == row )
				this.lastAddedRow = null;
		}

		#endregion // ClearIfAddRow

		#region FireInitializeRowsCollection

		internal void FireInitializeRowsCollection( )
		{
			UltraDataSource dataSource = this.DataSource;
			if ( null != dataSource )
			{
				InitializeRowsCollectionEventArgs args = new InitializeRowsCollectionEventArgs( this );
				dataSource.FireEvent( DataSourceEventIds.InitializeRowsCollection, args );
			}
		}

		#endregion // FireInitializeRowsCollection

		#region ResetCachedValues

		internal void ResetCachedValues( UltraDataColumn column )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				UltraDataRow row = this.GetRowAt( i, false );
				if ( null != row )
				{
					if ( null != column )
						row.ResetCachedValue( column );
					else
						row.ResetCachedValues( );
				}
			}
		}

		#endregion // ResetCachedValues

		#region CreateArray

		internal void CreateArray( )
		{
			this.arrayList = new DataRowSparseArray( );
		}

		#endregion // CreateArray

		#region OnDeserializationComplete

		internal void OnDeserializationComplete( UltraDataBand band, UltraDataRow parentRow, UltraDataRowsCollection rows )
		{
			this.band = band;
			this.parentRow = parentRow;

			if ( null != rows )
			{
				this.arrayList = rows.arrayList;
				if ( null != this.arrayList )
					this.arrayList.OnDeserializationComplete( );
			}
			else
				this.CreateArray( );

			// Call the OnDeserializationComplete for each non-null row to give it a chance
            // to init itself.
			if ( null != this.arrayList )
			{
				// Only rows that were actually deserialized are initialized; empty slots stay
				// lazy.
				foreach ( UltraDataRow row in this.arrayList.NonNullItems )
					row.OnDeserializationComplete( this );
			}
		}

		#endregion // OnDeserializationComplete

		#endregion // Methods

		#region IBindingList

		void IBindingList.AddIndex( PropertyDescriptor property )
		{
			throw new NotSupportedException( );
		}

		void IBindingList.ApplySort( PropertyDescriptor property, ListSortDirection direction )
		{
			throw new NotSupportedException( );
		}

		int IBindingList.Find( PropertyDescriptor property, object key )
		{
			throw new NotSupportedException( );
		}

		void IBindingList.RemoveSort( )
		{
			throw new NotSupportedException( );
		}

		object IBindingList.AddNew( )
		{
			if ( ! ((IBindingList)this).AllowNew )
				throw new NotSupportedException( );

			// Raise the add events and leave the new row in edit state. Since IBindingList
			// offers no way to report a cancelled add, null is returned in that case.
			//
			return this.Add( true, false );
		}

		void IBindingList.RemoveIndex( PropertyDescriptor property )
		{
			throw new NotSupportedException( );
		}

		bool IBindingList.AllowNew
		{
			get
			{
				return this.Band.AllowAddResolved;
			}
		}

		PropertyDescriptor IBindingList.SortProperty
		{
			get
			{
				throw new NotSupportedException( );
			}
		}

		bool IBindingList.SupportsSorting
		{
			get
			{
				return false;
			}
		}

		bool IBindingList.IsSorted
		{
			get
			{
				return false;
			}
		}

		bool IBindingList.AllowRemove
		{
			get
			{
				return this.Band.AllowDeleteResolved;
			}
		}

		bool IBindingList.SupportsSearching
		{
			get
			{
				return false;
			}
		}

		ListSortDirection IBindingList.SortDirection
		{
			get
			{
				throw new NotSupportedException( );
			}
		}

		/// <summary>
		/// Event fired when a new row is added or deleted or a data in a cell is changed.
		/// </summary>
		public event ListChangedEventHandler ListChanged;

		bool IBindingList.SupportsChangeNotification
		{
			get
			{
				return true;
			}
		}

		bool IBindingList.AllowEdit
		{
			get
			{
				return ! this.Band.ReadOnlyResolved;
			}
		}

		#endregion // IBindingList
        #region IList

        void IList.RemoveAt( int index )
		{
			if ( ! ((IBindingList)this).AllowRemove )
				throw new NotSupportedException( );

			// Removal through IList always raises the delete events, unlike the public
			// RemoveAt(int).
			this.RemoveAt( index, true );
		}

		void IList.Insert( int index, object value ) 
		{
			// Insert and Add through IList are unsupported. New rows come only from AddNew or from
			// the typed Add and Insert overloads.
			throw new NotSupportedException( );
		}

		void IList.Remove( object value ) 
		{
			if ( ! ((IBindingList)this).AllowRemove )
				throw new NotSupportedException( );

			if ( value is UltraDataRow )
				this.Remove( (UltraDataRow)value, true );
			else
				throw new ArgumentException( Shared.SR.GetString("LER_ArgumentException_7") );
		}

		bool IList.Contains( object value ) 
		{
			return ( value is UltraDataRow ) 
				? this.Contains( (UltraDataRow) value ) 
				: false;
		}

		void IList.Clear()
		{
			if ( ! ((IBindingList)this).AllowRemove )
				throw new NotSupportedException( );

			this.Clear( );
		}

		int IList.IndexOf( object value ) 
		{
			return ( value is UltraDataRow ) 
				? this.IndexOf( (UltraDataRow) value ) 
				: -1;
		}

		int IList.Add( object value ) 
		{
            throw new NotSupportedException( );
		}

		bool IList.IsReadOnly 
		{
			get
			{
				return this.Band.ReadOnlyResolved;
			}
		}

		object IList.this[ int index ] 
		{
			get
			{
				return this[ index ];
			}

			set
			{
				throw new NotSupportedException( );
			}
		}

		bool IList.IsFixedSize 
		{
			get
			{
				return this.Band.ReadOnlyResolved ||
					(!((IBindingList)this).AllowNew && !((IBindingList)this).AllowRemove);
			}
		}

        #endregion // IList
        #region ICollection

        void ICollection.CopyTo( Array array, int index ) 
		{
			// The indexer allocates every empty slot, so copying materializes all rows.
			for ( int i = 0; i < this.Count; ++i )
				array.SetValue( this[ i ], index + i );
		}	

		bool ICollection.IsSynchronized 
		{
			get
			{
				return false;
			}
		}

		int ICollection.Count 
		{
			get
			{
				return this.Count;
			}
		}

		object ICollection.SyncRoot 
		{				
			get
			{
				return this;
			}
		}

        #endregion // ICollection
        #region IEnumerable

        /// <summary>
        /// Returns an enumerator for the contained rows.
        /// </summary>
        /// <remarks>
        /// Rows that have not been created yet are created lazily as they are enumerated.
        /// </remarks>
		IEnumerator IEnumerable.GetEnumerator( ) 
		{
            // Enumeration allocates rows lazily through the callback, which raises
            // InitializeDataRow for each newly created row.
            return this.arrayList.GetEnumerator( new CreateItemCallback( this ) );
		}

		/// <summary>
		/// Enumerates the rows as <see cref="UltraDataRow"/> instances, allocating them as the
		/// IEnumerable enumerator does.
		/// </summary>
		public System.Collections.Generic.IEnumerator<UltraDataRow> GetEnumerator( )
		{
			foreach ( UltraDataRow row in (IEnumerable)this )
				yield return row;
		}

        #endregion // IEnumerable

        #region ITypedList

        /// <summary>
        /// Builds the list of propertydescriptors, i.e. columns.
        /// </summary>
		PropertyDescriptorCollection ITypedList.GetItemProperties( PropertyDescriptor[] listAccessors ) 
		{
			UltraDataBand band = this.Band;

			bool createDescriptorsForChildBands = false;
			if ( null != listAccessors && listAccessors.Length > 0 )
			{
				// A child-band accessor switches the schema to that band. Otherwise the dummy rows
				// collection of the top-most band exposes only the band itself.
				UltraDataBandPropertyDescriptor band_pd = listAccessors[listAccessors.Length - 1] as UltraDataBandPropertyDescriptor;
				if ( null != band_pd )
				{
					band_pd.EnsureValidBand( );

					band = band_pd.Band;
					createDescriptorsForChildBands = true;
				}
			}

			ArrayList propertyDescriptors = new ArrayList( );

			if ( ! createDescriptorsForChildBands && null != band && band.IsTopMostBand
				&& this.DataSource.dummyRowsCollection == this )
			{
				// If the collection is the dummy rows collection, return the top-most band's
				// property descriptor.
				// 
				propertyDescriptors.Add( band.PropertyDescriptor );
			}
			else
			{
				UltraDataColumnsCollection columns = null != band && band.HasColumns ? band.Columns : null;
				UltraDataBandsCollection bands = null != band && band.HasChildBands ? band.ChildBands : null;
				
				if ( null != columns )
				{
					for ( int i = 0; i < columns.Count; i++ )
						propertyDescriptors.Add( columns[i].PropertyDescriptor );
				}
				if ( null != bands )
				{
					for ( int i = 0; i < bands.Count; i++ )
						propertyDescriptors.Add( bands[i].PropertyDescriptor );
				}
			}
			
			return new PropertyDescriptorCollection( (PropertyDescriptor[])propertyDescriptors.ToArray( typeof( PropertyDescriptor ) ) ); 
		}

		string ITypedList.GetListName( PropertyDescriptor[] listAccessors ) 
		{
			return this.Band.Key;
		}
            #endregion // ITypedList

        #region ISerializable

        /// <summary>
        /// Exposed to fullfill the ISerializable interface requirement
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {

			// Each row is stored under its index as the entry name, and the indexer allocates rows
			// so that none are lost. The constructor rebuilds the collection from enumeration
			// order, not from these names.
			for ( int i = 0; i < this.Count; i++ )
				Shared.Serialization.Utils.SerializeProperty( info, i.ToString(), this[i] );

			if ( this.ShouldSerializeTag( ) )
				Shared.Serialization.Utils.SerializeObjectProperty( info, "Tag", this.tag );
		}

		/// <summary>
		/// protected constructor used for serialization
		/// </summary>
		protected UltraDataRowsCollection( SerializationInfo info, StreamingContext context ) 
		{
			this.CreateArray( );

			SerializationInfoEnumerator enumerator = info.GetEnumerator( );

			while ( enumerator.MoveNext( ) )
			{
				SerializationEntry entry = enumerator.Current;

				if ( entry.Value is UltraDataRow )
				{
					// Don't include rows that could not be deserialized.
					// 
					UltraDataRow row = (UltraDataRow)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( UltraDataRow ), null );
					if ( null != row )
						this.arrayList.Add( row );
				}
				else
				{
					switch ( entry.Name )
					{
						// A Count entry is accepted and ignored, because the count comes from the
						// rows that were read.
						case "Count":
							break;
						case "Tag":						
							this.tag = Shared.Serialization.Utils.DeserializeObjectProperty( entry );
							break;
					}
				}
			}
		}

        #endregion // ISerializable

		#region BandTablePair

		private struct BandTablePair
		{
			internal UltraDataBand band;
			internal Hashtable table;

			internal BandTablePair( UltraDataBand band )
			{
				this.band = band;
				this.table = null;
			}

			internal Hashtable Table
			{
				get
				{
					// This is a struct, so the lazily created table persists only when accessed
					// through the array element, as in childRowsHolder[i].Table, and not on a
					// copy.
					if ( null != this.table )
						return this.table;

					return this.table = new Hashtable( );
				}
			}
		}

		#endregion // BandTablePair

		#region ColumnTablePair

		private struct ColumnTablePair
		{
			internal UltraDataColumn column;
			internal Hashtable table;
			internal Hashtable backupValuesTable;

			internal ColumnTablePair( UltraDataColumn column )
			{
				this.column = column;
				this.table = null;
				this.backupValuesTable = null;
			}

			internal Hashtable Table
			{
				get
				{
					// As with BandTablePair, lazy creation sticks only when the struct is accessed
					// in place through cellDataHolder[i].
					if ( null == this.table )
						this.table = new Hashtable( );

					return this.table;
				}
			}

			internal Hashtable BackupValuesTable
			{
				get
				{
					if ( null == this.backupValuesTable )
						this.backupValuesTable = new Hashtable( );

					return this.backupValuesTable;
				}
			}
		}

		#endregion // ColumnTablePair

        #region CreateItemCallback Class

        private class CreateItemCallback : Shared.ICreateItemCallback
        {
            #region Private Vars

            private UltraDataRowsCollection rows;

            #endregion // Private Vars

            #region Constructor

            internal CreateItemCallback( UltraDataRowsCollection rows )
            {
                this.rows = rows;
            }

            #endregion // Constructor

            #region CreateItem

            object Shared.ICreateItemCallback.CreateItem( Shared.SparseArray array, int index )
            {
                return this.rows.GetRowAt( index, true );
            }

            #endregion // CreateItem
        }

        #endregion // CreateItemCallback Class
    
		#region UltraDataRowsCollectionTypeConverter
        
		/// <summary>
		/// Converts UltraDataRowsCollection to an instance descriptor so it can be serialized
		/// in code at design-time.
		/// </summary>
		public sealed class UltraDataRowsCollectionTypeConverter : TypeConverter
		{
			/// <summary>
			/// Returns true if instances of UltraDataRowsCollection can be converted to the specified type.
			/// </summary>
			/// <param name="context"></param>
			/// <param name="destinationType"></param>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
					return true;

				return base.CanConvertTo( context, destinationType );
			}

			/// <summary>
			/// Converts an instance of UltraDataRowsCollection to an instance descriptor so it can
			/// be serialized in code at design-time.
			/// </summary>
			/// <param name="context"></param>
			/// <param name="culture"></param>
			/// <param name="value"></param>
			/// <param name="destinationType"></param>
			public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, 
				object value, Type destinationType )
			{
				if ( destinationType == null )
					throw new ArgumentNullException( "destinationType" );

				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor )
					&& value is UltraDataRowsCollection )
				{
					UltraDataRowsCollection instance = value as UltraDataRowsCollection;

					ConstructorInfo ci = typeof( UltraDataRowsCollection ).GetConstructor( new Type[] { typeof( UltraDataRow[] ), typeof( object ) } );
					if ( null != ci )
					{
						// Every row, including empty slots, goes into the generated code together
						// with the Tag, through the public (UltraDataRow[], object) constructor.
						UltraDataRow[] rows = (UltraDataRow[])instance.arrayList.ToArray( typeof( UltraDataRow ) );

						return new System.ComponentModel.Design.Serialization.InstanceDescriptor( ci, 
							new object[] { rows, instance.Tag },
							true );
					}
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}
		}
        #endregion // UltraDataRowsCollectionTypeConverter
	}
}
