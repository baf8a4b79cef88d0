using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A collection of <see cref="UltraGridColumn"/> objects which define the sort order of the rows
	/// in a band either at design time (UltraWinGrid, UltraDropDown, UltraCombo)
	/// and run-time (UltraWinGrid only).
	/// </summary>
	/// <remarks>
    /// <para class="body">This collection is instantiated before run-time (which represents the state that can be restored on a DeserializationComplete event) and items can be added at design time or run-time.</para>
    /// <para class="body">The <see cref="UltraGridLayout.GroupByBox"/> contains the columns that make up the <see cref="Band.SortedColumns"/> collection.</para>
    /// </remarks>
	/// <seealso cref="Band.SortedColumns"/>
	[Serializable]
	public class SortedColumnsCollection : Infragistics.Shared.KeyedSubObjectsCollectionBase, ISerializable
	{
		
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="SortedColumnsCollection"/>, 
		/// which encapsulates operations that can be performed on 
		/// and with a sorted columns 
		/// collection.
		/// </summary>
		/// <param name="band">The band which the collection is associated with</param>
        public SortedColumnsCollection( UltraGridBand band )
			: base (  )
		{
			this.band = band;
		}
		#endregion Constructor
	
		#region ISerializable Implementation

		/// <summary>
		/// ISerializable.GetObjectData implementation - serializes an instance of this object
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[System.Security.Permissions.SecurityPermissionAttribute( System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true) ]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.SerializeTag( info );

			// This is a collection that was deserialized but never bound to a band. It still holds
			// only ids, so those ids are written out again instead of the empty column list, and
			// the saved sort survives a second save.
			if ( HasSerializedColumnIDs && this.Count == 0 )
			{
				// Slots that were never filled stay null. Count therefore covers only the ids that
				// are actually written, so it can be smaller than the array length.
				int j = 0;
				for ( int i = 0; i < this.serializedColumnIDs.Length; i++ )
				{
					SerializedColumnID id = this.serializedColumnIDs[i] as SerializedColumnID;

					if ( id != null )
						j++;
				}

				Utils.SerializeProperty( info, "Count", j );

				for ( int i = 0; i < this.serializedColumnIDs.Length; i++ )
				{
					SerializedColumnID id = this.serializedColumnIDs[i] as SerializedColumnID;

					if ( id != null )
						Utils.SerializeProperty( info, i.ToString(), id );
				}

				return;
			}

			// Encode our count
			//
			Utils.SerializeProperty( info, "Count", this.Count );

			// For each of our columns
            for ( int i = 0; i < this.Count; i++ )
            {
				// Unbound columns are stored relative to the bound column count, so an unbound
				// column keeps the same stored index when bound columns are added or removed.
				// Example: with 10 bound columns, an unbound column at Index 12 is saved as 2.
				int colIndex = this[i].Index;
				if ( ! this[i].IsBound )
					colIndex -= this.Band.Columns.BoundColumnsCount;

				// SerializedColumnID class retains information about the column - we construct
				// an instance of it and serialize it here for each of our columns
				//
				// To have the index of unbound columns (those whose Index property >= ColumnInfo.UnboundColIndexStart) 
				// be consistent even if new columns are added we should adjust the index prior to writing it into 
				// SerializedColumnIDs. For bound columns the Index property is consistent since if columns are added 
				// new Index property will reflect the new column while when we are serializing / deserializing it 
				// will still be the index of the same column.
				//
				SerializedColumnID id = new SerializedColumnID( colIndex, this[i].IsBound, 
					this[i].SortIndicator, this[i].IsGroupByColumn, this[i].Key );

				// Serialize this object with the index as the name
				//
				Utils.SerializeProperty( info, i.ToString(), id );
            }
		}

		/// <summary>
		/// Constructor used during deserialization
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected SortedColumnsCollection( SerializationInfo info, StreamingContext context )
		{
			// Create an enumerator for our serialized values
			//
			SerializationInfoEnumerator infoEnumerator = info.GetEnumerator();

			// Iterate through all our serialized values, deserializing the ColumnID instances 
			// and adding them to the SerializedColumnIDs array
			//
			while ( infoEnumerator.MoveNext() )
			{
				SerializationEntry infoEntry = infoEnumerator.Current;

				if ( infoEntry.ObjectType == typeof( SerializedColumnID ) )
				{
					// The name of this entry is an integer, which represents its zero based index into our
					// array. Before we can deserialize them into ColumnIDs, we need to get the entries out
					// in order since we don't know which order they will come out of the enumerator in
					//
					// Get this index
					int index = int.Parse(infoEntry.Name);

					// Get this entry
					SerializedColumnID cid = (SerializedColumnID)Utils.DeserializeProperty( infoEntry, typeof( SerializedColumnID ), null );
					
					// Add this entry
					// 
					if ( cid != null && index >= 0 && index < this.serializedColumnIDs.Length )
						this.serializedColumnIDs[index] = cid;
				}
				else
				{
					// We encoded the number of entries in this array ("Count"), and we need to read it in first to determine
					// how big this array is
					//
					switch ( infoEntry.Name )
					{
						case "Count":
							int count = (int)Utils.DeserializeProperty( infoEntry, typeof(int), 0 );
							// The capacity only grows, so a later serialization still has room for
							// every restored id even after serializedColumnIDs is set back to
							// null.
							this.initialCapacity = Math.Max(this.initialCapacity, count);							
							this.serializedColumnIDs = new SerializedColumnID[count];
							break;

						case "Tag":
							this.DeserializeTag( infoEntry );
							break;
					}
				}
			}
		}
		#endregion ISerializable Implementation

		#region Fields

		private UltraGridBand           band;
		private bool                    firingBeforeSortChange;
		private bool					isClone;
		private int                     sortVersion;
		private SerializedColumnID[]    serializedColumnIDs;

		// SSP 1/4/05 - New sorting architecture
		// When we set the sorted columns collection from InitializeFrom, we don't want the processing
		// of new sorted columns be postponed. Process it immediately.
		//
		internal bool inProcessingNewSortedColumns = false;

		// This determines how many ColumnIDs we can hold in our serializedColumnIDs array
		// We need to keep this even after we are initialized so that if we are serialized again
		// we still have this information (serializedColumnIDs gets set back to null)
		//
		private int initialCapacity = 5;

		#endregion Fields

		#region Base Class Overrides

		// SSP 12/8/04
		// Moved this down to SortedColumnsCollection.
		//
		internal void VerifyColumns( )
		{
			// Drops sorted columns that no longer belong to the band's columns. The index steps
			// back after each removal so the next item, which shifts into this slot, is not
			// skipped.
			for ( int i = 0; i < this.Count; i++ )
			{
				if ( this.band.Columns.IndexOf( this[ i ] ) < 0 )
				{
					// RemoveAt goes through Remove, which on a real collection runs a full sort
					// change with events.
					UltraGridColumn staleColumn = this[ i ];
					this.RemoveAt( i );
					if ( ! this.Contains( staleColumn ) )
						i--;
				}
			}
		}

		/// <summary>
		/// Returns the Band.
		/// </summary>
		public UltraGridBand Band { get { return this.band; } }

		internal UltraGridLayout Layout
		{
			get { return this.band.Layout; }
		}

		/// <summary>
		/// Returns the sort verion which is incremented everytime the collection is modified.
		/// </summary>
		internal int SortVersion { get { return this.sortVersion; } }
		
		/// <summary>
		/// Returns true if we contain any serialized ids that have not been converted
		/// to actual columns.
		/// </summary>
		internal bool HasSerializedColumnIDs
		{
			get
			{
                // A non-null but empty array counts as having no ids.
                return null != this.serializedColumnIDs && this.serializedColumnIDs.Length > 0;
			}
		}

		/// <summary>
		/// Initial capacity of the collection.
		/// </summary>
		protected override int InitialCapacity { get { return this.initialCapacity; } }
		#endregion // Base Class Overrides

		#region this

		/// <summary>
		/// Returns a column from the SortedColumnsCollection by its numeric index.
		/// </summary>
		public UltraGridColumn this[int index] { get { return (UltraGridColumn)this.GetItem(index); } }

		/// <summary>
		/// Returns a column from the SortedColumnsCollection by its string key.
		/// </summary>
		public UltraGridColumn this[string key] { get { return (UltraGridColumn)this.GetItem(key); } }
		#endregion // this

		#region AddSortedColHelper

		internal int AddSortedColHelper( UltraGridColumn column )
		{
			// The handler is attached before the add. If InternalAdd fails, the column is still
			// subscribed.
			column.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			return this.InternalAdd( column );
		}
		#endregion // AddSortedColHelper

		#region GetColumnIndex
		/// <summary>
		/// Finds the position of a column, or of its clone, in this collection. It tries four ways
		/// in turn: by key, by reference, by the column it was cloned from, and finally by band
		/// index. Clones used for events are different objects from the real columns, so the later
		/// steps are what match a clone to its original. Returns -1 when nothing matches.
		/// </summary>
		internal int GetColumnIndex( UltraGridColumn column )
		{
			int columnIndex = this.IndexOf( column.Key );

			if ( columnIndex < 0 )
				columnIndex = this.IndexOf( column );

			if ( columnIndex < 0 && null != column.ClonedFromColumn )
				columnIndex = this.IndexOf( column.ClonedFromColumn );

			// If the column could not be found by key or reference, find it by its
			// index in the band.
			//
			if ( columnIndex < 0 )
			{
				// A clone may report a negative Index, so the index of the column it was cloned
				// from is used instead.
				int index = column.Index;
				if ( index < 0 && null != column.ClonedFromColumn )
					index = column.ClonedFromColumn.Index;

				if ( index >= 0 )
				{
					for ( int i = 0; i < this.Count; i++ )
					{
						UltraGridColumn otherColumn = this[ i ];
						// An index only identifies a column within one band, so columns from other
						// bands are never matched by index.
						if ( column.Band == otherColumn.Band )
						{
							if ( otherColumn.Index == index
								|| ( null != otherColumn.ClonedFromColumn && otherColumn.ClonedFromColumn.Index == index ) )
							{
								columnIndex = i;
								break;
							}
						}
					}
				}
			}

			return columnIndex;
		}
		#endregion // GetColumnIndex

		#region Insert

		/// <summary>
		/// Inserts a value into the IList at a specific zero-based index.
		/// </summary>
		/// <param name="index">The zero-based index where the value should be inserted</param>
		/// <param name="value">An object to be inserted into the collection</param>
		public void Insert( int index, object value )
		{
			if ( null == value )
				throw new System.ArgumentException( SR.GetString("LE_ArgumentException_265"));
			
			UltraGridColumn column = value as UltraGridColumn;

			if ( null == column )
				throw new System.ArgumentException( SR.GetString("LER_Exception_323", value.GetType().Name ) );

			column.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			// Group-by columns have to stay in front of the plain sort columns. Inserting at or
			// before the last group-by position therefore turns the column into a group-by column.
			if ( index <= this.LastGroupByColIndex )
			{
				column.SetGroupByColumnStatus( true );

				// remove the column before inserting at at the new index
				try
				{
					// Any existing copy is taken out first so the column ends up in the list only
					// once. On the real collection this removal runs a full sort change, and any
					// exception it throws is swallowed here.
					int oldIndex = this.GetColumnIndex( column );
					if ( oldIndex >= 0)
					{
						this.Remove( oldIndex );
					}
				}
				catch ( System.Exception )
				{
					// this will throw a NotSupported excpetion if we're
					// not cloned (i.e. this is the real SortedColumns 
					// collection)
				}

				this.InternalInsert( index, column );
			}
			else
				this.InternalInsert( index, column );
		}

		/// <summary>
		/// Inserts the specified column into the collection at the specified index.
		/// </summary>
		/// <param name="insertIndex">The integer index of the item position in the collection.</param>
		/// <param name="column">The <see cref="UltraGridColumn"/> which is to be inserted</param>
		/// <param name="groupBy">True if the column is to be inserted as a groupby column. False if otherwise</param>
		public void Insert( int insertIndex, UltraGridColumn column, bool groupBy )
		{
			if ( null == column )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_268" ) );

			// Columns can be inserted into the group-by block or at its end, but not among the
			// plain sort columns further down. Example: with 2 group-by columns, the highest
			// allowed insertIndex is 2.
			if ( insertIndex > 1 + this.LastGroupByColIndex )
				throw new ArgumentOutOfRangeException( SR.GetString("LER_Exception_334" ) );

			if ( SortIndicator.Disabled == column.SortIndicator )
				throw new InvalidOperationException( SR.GetString("LER_Exception_335" ) );

			if ( column.Band != this.band )
				throw new ArgumentException( SR.GetString("LE_ArgumentException_262" ) );

			if ( groupBy && DefaultableBoolean.False == column.AllowGroupByResolved )
				throw new InvalidOperationException( SR.GetString("LE_InvalidOperationException_263" ) );

			// Don't allow modifying the sorted columns
			// from within the BeforeSortChange event.
			//
			if ( this.firingBeforeSortChange )
				throw new ArgumentException( SR.GetString("LE_ArgumentException_264" ) );

			// A column that is not sorted yet gets Ascending, so adding a column always gives it a
			// direction.
			SortIndicator sortIndicator = SortIndicator.None != column.SortIndicator
				? column.SortIndicator : SortIndicator.Ascending;

			// A clone is a scratch copy that is edited while the BeforeSortChange event is being
			// raised. The changes go straight into its list, and no events or refresh happen.
			if ( this.isClone )
			{
				column.TempSortIndicator = sortIndicator;
				column.TempIsGroupByColumn = groupBy;

				if ( this.Contains( column ) )
					this.InternalRemove( column );

				// Group by columns must stay before the non-groupby sorted columns.
				//
				if ( groupBy )
					this.InternalInsert( Math.Min( insertIndex, 1 + this.LastGroupByColIndex ), column );
				else
					this.InternalInsert( insertIndex, column );

				return;
			}

			// make a clone of this current sorted columns collection
			// so we can update it
			//
			SortedColumnsCollection newSortedColumns = this.Clone();

			// Clones marked this way can be handed to BeforeSortChange handlers without touching
			// the real columns.
			foreach ( UltraGridColumn columnTemp in newSortedColumns )
				columnTemp.isCloneForEvents = true;

			UltraGridColumn cloneOfColumn = column.Clone();
			cloneOfColumn.isCloneForEvents = true;

			column.TempSortIndicator = sortIndicator;

			if ( groupBy )
			{
				int oldIndex = newSortedColumns.GetColumnIndex( column );

				if ( oldIndex >= 0 )
				{
					// Removing a column from the group-by chain changes the grouping below the
					// column before it. That column's hierarchy version is bumped, or the band's
					// version when the removed column was first.
					if ( oldIndex - 1 >= 0 )
					{
						// oldIndex comes from the clone but is used on this collection. The clone
						// was copied from this collection and has not changed yet, so both
						// positions are the same.
						UltraGridColumn newLastGroupByCol = this[ oldIndex - 1 ];
						newLastGroupByCol.BumpGroupByHierarchyVersion( );
						if ( null != newLastGroupByCol.ClonedFromColumn )
							newLastGroupByCol.ClonedFromColumn.BumpGroupByHierarchyVersion( );
					}
					else
						this.Band.BumpGroupByHierarchyVersion( );
				}
			}

			// Remove the column if it exists in the collection so it doesn't get
			// added multiple times.
			//
			try
			{
				int oldIndex = newSortedColumns.GetColumnIndex( column );
				if ( oldIndex >= 0 )
				{
					// Taking out an earlier copy shifts the later items down by one, so the target
					// index is moved back one to keep the intended position.
					if ( oldIndex < insertIndex )
						insertIndex--;

					newSortedColumns.Remove( oldIndex );
				}
			}
			catch ( System.Exception )
			{
			}

			if ( cloneOfColumn != null )
			{
				cloneOfColumn.InitSortIndicator( sortIndicator );
				cloneOfColumn.TempSortIndicator = sortIndicator;
				cloneOfColumn.TempIsGroupByColumn = groupBy;

				if ( groupBy )
				{
					newSortedColumns.InternalInsert( insertIndex, cloneOfColumn );

					// The column in front of the new group-by column, or the band when there is
					// none, gets a new hierarchy version, so the grouping below it is rebuilt.
					if ( insertIndex - 1 >= 0 )
						newSortedColumns[ insertIndex - 1 ].BumpGroupByHierarchyVersion( );
					else
						this.Band.BumpGroupByHierarchyVersion( );
				}
				else
					newSortedColumns.InternalAdd( cloneOfColumn );
			}

			this.ProcessNewSortedColumnsHelper( newSortedColumns, true, groupBy );
		}

		#endregion // Insert

		#region IsReadOnly

		/// <summary>
		/// Returns IsReadOnly indicating whether the collection can be modified or not.
		/// </summary>
		public override bool IsReadOnly { get { return false; } }
		#endregion IsReadOnly
		
		#region IsFixedSize

		/// <summary>
		/// Returns IsFixedSize is not supported by this collection - always returns false
		/// </summary>
		public bool IsFixedSize { get { return false; } }
		#endregion IsFixedSize

		#region HasGroupByColumns and GroupBySortColumnsCount
		internal bool HasGroupByColumns
		{
			get
			{
				// This check only looks at the first item. It relies on group-by columns always
				// coming first.
				return this.Count > 0 && this[0].IsGroupByColumn;
			}
		}
		internal int GroupBySortColumnsCount
		{
			get
			{
				int i = 0;
				
				// Counts the group-by columns at the start of the list. It stops at the first
				// plain sort column.
				for (; i < this.Count && this[i].IsGroupByColumn; i++)
				{
				}
				return i;
			}
		}

		/// <summary>
		/// Returns the index of the last column in our collection which has 
		/// IsGroupByColumn property set to true. If none, return -1.
		/// <remarks>if there are no groupby columns in the colleciton, this will return -1</remarks>
		/// </summary>
		internal int LastGroupByColIndex
		{
			get
			{
				int i = 0;
				
				for (; i < this.Count; i++)
				{
					// The first plain sort column ends the group-by block, so the block ends one
					// position earlier. If item 0 is a plain sort column, the result is -1.
					if (! this[i].IsGroupByColumn)
						return i - 1;
				}
				
				// The loop finished, so every item is a group-by column. For an empty list, i - 1
				// is -1 and this returns -1.
				if ( i - 1 >= 0 && this[ i - 1 ].IsGroupByColumn )
					return i - 1;

				return -1;
			}
		}

		/// <summary>
		/// Returns the last column in the collection with IsGroupByColumn property set to true..
		/// <remarks>if there are no groupby columns in the colleciton, this will return null</remarks>
		/// </summary>
		internal UltraGridColumn LastGroupByColumn
		{
			get
			{
				int lastGroupByColIndex = this.LastGroupByColIndex;

				if (lastGroupByColIndex >= 0)
					return this[lastGroupByColIndex];

				return null;
			}
		}
		#endregion // HasGroupByColumns and GroupBySortColumnsCount

        #region ClearGroupByColumns
        internal void ClearGroupByColumns()
        {
            for (int i = 0; i < this.Count; ++i)
            {
                UltraGridColumn column = this[i];

                if (column.IsGroupByColumn)
                {
                    column.InternalSetIsGroupByColumn(false);
                    // RemoveAt runs a separate sort change for each column. The index steps back
                    // because the list shrinks after every removal.
                    this.RemoveAt(i);
                    --i;
                }
            }
            this.Band.BumpGroupByHierarchyVersion(); 
        }
        #endregion // ClearGroupByColumns

		#region Add
		/// <summary>
		/// Adds the <see cref="UltraGridColumn"/> object to the collection. 
		/// </summary>
		/// <param name="column">The column to be added</param>
		/// <param name="descending">True to sort in a descending order. False to sort in an ascending order</param>
		/// <param name="groupBy">True to add the column as a <see cref="UltraGridColumn.IsGroupByColumn"/></param> to the 
		/// <see cref="SortedColumnsCollection"/>
		/// <returns>The integer index of the newly added column in the collection</returns>
		public int Add( UltraGridColumn column, bool descending, bool groupBy )
		{
			if ( null == column )
				throw new System.ArgumentNullException( SR.GetString("LE_ArgumentNullException_266"));

			if ( column.Band != this.band )
				throw new System.ArgumentException( SR.GetString("LE_ArgumentException_267"));
		
			SortIndicator sortIndicator = descending ? SortIndicator.Descending : SortIndicator.Ascending;

			// we are cloned - this is the best we can do at this point since 
			// the real object(in the layout)  hasn't been created yet
			//
			if ( this.isClone )
			{
				column.TempSortIndicator = sortIndicator;
				column.TempIsGroupByColumn = groupBy;

				// Even for cloned collection we need to make sure that least significant group by
				// column is placed before the mostly significant sort column.
				//
				if ( this.Contains( column ) )
					this.InternalRemove( column );

				if ( groupBy )
				{
					// A new group-by column goes directly after the existing group-by columns.
					// Example: with 2 group-by columns it is inserted at index 2, in front of the
					// first plain sort column.
					int index = 1 + this.LastGroupByColIndex;
					this.InternalInsert( index, column );
					return index;
				}
				else
					return this.InternalAdd( column );
			}
			else
			{
				this.SetSortedColumn( column, sortIndicator, groupBy, false, true );
				// If BeforeSortChange was cancelled or the column was not added, the result is -1.
				return this.Contains( column ) ? this.IndexOf( column ) : -1;
			}
		}

		/// <summary>
		/// Adds the <see cref="UltraGridColumn"/> object to the collection.
		/// </summary>
		/// <param name="column">The column to be added</param>
		/// <param name="descending">True. to sort in a descending order. False to sort in an ascending order</param>
		/// <remarks>This method adds the columns to the SortedColumns (non-grouped) collection.</remarks>
		/// <returns>An integer index of the location of the new column in the collection</returns>
		public int Add( UltraGridColumn column, bool descending )
		{
			return this.Add( column, descending, false );
		}

		/// <summary>
		/// Adds a string key to the list, adding the column to the collection
		/// </summary>
		/// <param name="key">The string key of the column which is to be added</param>
		/// <param name="descending">True to sort in a descending order. False to sort in an ascending order</param>
		/// <param name="groupBy">True to add the column as a <see cref="UltraGridColumn.IsGroupByColumn"/></param> to the 
		/// <see cref="SortedColumnsCollection"/>
		/// <returns>An integer index of the location of the new column in the collection</returns>
		public int Add( string key, bool descending, bool groupBy )
		{
			// SSP 12/17/04
			// YOu could never to be able to Add by key and groupby flag. Added new Add overload
			// so you can enable groupby via Sorted Columns collection.
			//
			return this.Add( this.band.Columns[key], descending, groupBy );
		}

		/// <summary>
		/// Adds the specified string column key to the <see cref="SortedColumnsCollection"/>
		/// </summary>
		/// <param name="key">The string key of the column which is to be added</param>
		/// <param name="descending">True to sort in a descending order. False to sort in an ascending order</param>
		/// <returns>An integer index of the location of the new column in the collection</returns>
		public int Add( string key, bool descending )
		{
			return this.Add( this.band.Columns[key], descending );
		}
		#endregion

		#region Remove
		/// <summary>
		/// Removes the specified column from the <see cref="SortedColumnsCollection"/>
		/// </summary>
		/// <param name="column">The column which is to be removed</param>
		public void Remove( UltraGridColumn column )
		{
			// On a real collection, removing means setting the sort indicator to None through a
			// full sort change. The existing group-by flag is passed along so the group-by
			// hierarchy versions are bumped too.
			if ( this.isClone )
				this.InternalRemove( column );
			else
				this.SetSortedColumn( column, SortIndicator.None, column.IsGroupByColumn
					, false /*clearOldFlags*/, true );
		}

		/// <summary>
		/// Removes the column specified by its integer index from the SortedColumnsCollection
		/// </summary>
		/// <param name="index">The integer index of the column which is to be removed</param>
		public void Remove( int index ) 
		{
			this.Remove( this[index] );
		}

		/// <summary>
		/// Removes the column specified by its sting key index from the SortedColumnsCollection
		/// </summary>
		/// <param name="key">The string key of the column which is to be removed</param>
		public void Remove( string key ) 
		{
			this.Remove( this[key] );
		}

		/// <summary>
		/// Remove implementation
		/// </summary>
		/// <param name="index">The integer index of the column which is to be removed</param>
		public void RemoveAt( int index )
		{
			this.Remove( this[ index ] );
		}
		#endregion

		#region InitBand

		internal void InitBand( UltraGridBand band )
		{
			this.band = band;

			// This is called with the band before the column objects are bound. Saved ids are
			// turned into columns at this point and then dropped; only initialCapacity keeps their
			// count.
			this.ProcessSerializedColumnIDs( this.serializedColumnIDs );
            this.serializedColumnIDs = null;

			for ( int i = 0; i < this.Count; i++ )
			{
				this[i].InitBand( band, false );
				this[i].SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		private void ProcessSerializedColumnIDs( SerializedColumnID[] colids )
		{
			// If this is a header in a band that has tiered headers and no
			// columns have been created, we don't have any columns yet so
			// don't do anything
			//
			if ( null == colids && null != band )
				return;

			UltraGridColumn temp;

			for ( int i = 0; i < colids.Length; i++ )
			{
				temp = null;

				// First see if we can find a match based on the unique string key
				// if we have one
				//
				try
				{
					// A key is looked up first because it stays the same when columns are
					// reordered. The relative index is used only when the key lookup finds
					// nothing.
					if ( colids[i].Key.Length > 0 )
						temp = this.band.Columns[ colids[ i ].Key ];
				}
				catch(System.Exception)
				{
					// Not a problem.. move on to the index match
				}

				if ( null == temp )
				{
					int index = colids[i].RelativeIndex;

					if ( !colids[i].Bound )
						index += this.Band.Columns.BoundColumnsCount;

					try
					{
						temp = this.band.Columns[ index ];
					}
					catch (System.Exception)
					{
						// Who cares??? skip the index if for some reason we can't
						// determine a column to match it
						//
						continue;
					}
				}

				if ( null != temp )
				{
					// SSP 8/7/06 - Optimizations
					// Set the new group by flag as well as apply the serialized
					// columns.
					//
					temp.InternalSetIsGroupByColumn( colids[i].IsGroupByColumn );

					temp.InitSortIndicator( colids[i].SortIndicator );

					// Add the column
					//
					this.InternalAdd( temp );
				}
			}

			// SSP 8/7/06 - Optimizations
			// Bump the group by hierarchy version since we created the sorted
			// columns collection from de-serialization.
			//
			this.Band.BumpGroupByHierarchyVersion( );			
		}

		#endregion // InitBand

		#region InitDuringDeserialization

		// SSP 8/7/06 - Optimizations
		// 
		internal void InitDuringDeserialization( UltraGridColumn[] sortedColumns )
		{
			// Only the base list is cleared. The column flags are left as they are, because this
			// override clears sort indicators and group-by flags and the columns being added
			// already carry their restored state.
			base.InternalClear( );

			for ( int i = 0; i < sortedColumns.Length; i++ )
			{
				if ( null != sortedColumns[i] )
					this.InternalAdd( sortedColumns[i] );
			}
		}

		#endregion // InitDuringDeserialization

		#region Clear
		
		internal void InternalClear( )
		{
			// SSP 8/7/06 - Optimizations
			// Only bump the group by version if we had group by columns.
			//
			bool hadGroupByColumns = this.HasGroupByColumns;

            for ( int i = 0; i < this.Count; i++ )
            {
				UltraGridColumn col = this[i];
                if ( col != null )
				{
					// Only reset the sort indicator and group by flag for non cloned columns, 
					// i.e. columns with no ClonedFromColumn.
					//
					if ( this.isClone && null == col.ClonedFromColumn )
						continue;

					// SSP 8/7/06 - Optimizations
					// Reset the isGroupByColumn and sortIndicator flags instead.
					//
					col.InternalSetIsGroupByColumn( false );
					col.InternalSetSortIndicator( SortIndicator.None );
				}
            }

			// SSP 8/7/06 - Optimizations
			// Bump the group by version if we had group by columns.
			//
			if ( hadGroupByColumns && ! this.isClone && ! this.inProcessingNewSortedColumns
				&& null != this.Band )
				this.Band.BumpGroupByHierarchyVersion( );

			base.InternalClear();
		}
		
		/// <summary>
		/// Clears out all sorted columns and associated data.
		/// <remarks>Calling this API will fire the BeforeSortChange event on the grid(UltraWinGrid only)</remarks>
		/// </summary>
		public void Clear( )
		{
			if ( this.isClone )
			{ 
				this.InternalClear( );
				return;
			}
			// don't need to perform any work if we don't have any sorted columns
			//
			if (0 == this.Count)	
			{
				return;
			}

			if (this.firingBeforeSortChange)
			{
				throw new ArgumentException(SR.GetString("LE_ArgumentException_264"));
			}

			// This is read before the change. The version bump in finally runs even when the
			// change is cancelled or throws.
			bool hadGroupByCols = this.Count > 0 && this[0].IsGroupByColumn;

			try
			{
				SortedColumnsCollection newSortedColumns = this.Clone();

				// JJD 12/12/01
				// temporarily mark the cloned items as 'cloneForEvents'
				// when firing the BeforeSortChange event.
				//
				foreach ( UltraGridColumn columnTemp in newSortedColumns )
					columnTemp.isCloneForEvents = true;

				// newSortedColumns is a clone, so this clears only the list and column flags and
				// raises no events.
				newSortedColumns.Clear();

				// SSP 9/30/05 - Row Sorting Improvements - Performance, Smartness & Groupby support
				// Pass in false for groupBy because whether or not a sorted column is groupby column
				// will be determined by the _SortedColumns architecture.
				//
				this.ProcessNewSortedColumnsHelper( newSortedColumns, true, false );
			}
			finally
			{
				if ( hadGroupByCols )
					this.Band.BumpGroupByHierarchyVersion( );
			}
		}
		#endregion // Clear

		#region SetSortedColumn
		internal void SetSortedColumn( UltraGridColumn column, SortIndicator sortIndicator, bool groupBy,
			bool clearExistingNonGroupByColumns, bool fireEvents )
		{
			if ( null == column )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_268" ) );

			if ( column.Band != this.band )
				throw new ArgumentException( SR.GetString("LE_ArgumentException_262" ) );

			// JJD 5/10/02
			// Don't allow modifying the sorted columns
			// from within the BeforeSortChange event.
			//
			if (this.firingBeforeSortChange)
			{
				throw new ArgumentException(SR.GetString("LE_ArgumentException_264"));
			}

			// make a clone of this current sorted columns collection
			// so we can update it
			//
			SortedColumnsCollection newSortedColumns = this.Clone();

			// JJD 12/12/01
			// Since we fire the BeforeSortChange event below we need to
			// use a clone of the UltraGridColumn passed into
			// this method so we can restore the original collection
			// if the event is cancelled
			//
			if ( fireEvents )
			{
				foreach ( UltraGridColumn columnTemp in newSortedColumns )
					columnTemp.isCloneForEvents = true;
			}

			UltraGridColumn cloneOfColumn = column.Clone();
			
			if ( fireEvents )
				cloneOfColumn.isCloneForEvents = true;

			// A group-by column that is moved or removed is taken out of the clone first. The
			// column in front of its old position then gets a new hierarchy version.
			if ( groupBy || column.IsGroupByColumn )
			{
				// remove the column before inserting at at the new index
				if ( newSortedColumns.GetColumnIndex( column ) >= 0 )
				{
					int oldIndex = newSortedColumns.GetColumnIndex( column );

					if ( oldIndex - 1 >= 0 )
					{
						// This reads the same position from this collection. It still matches the
						// clone, because nothing has been removed yet.
						UltraGridColumn newLastGroupByCol = this[ oldIndex - 1 ];
						newLastGroupByCol.BumpGroupByHierarchyVersion( );
						if ( null != newLastGroupByCol.ClonedFromColumn )
							newLastGroupByCol.ClonedFromColumn.BumpGroupByHierarchyVersion( );
					}
					else
						this.Band.BumpGroupByHierarchyVersion( );						

					newSortedColumns.Remove(oldIndex);
				}
			}

			if ( clearExistingNonGroupByColumns )
			{
				if ( this.LastGroupByColIndex >= 0 )
				{
					// startIdx is based on this collection, while the loop below removes from the
					// clone. Both have the same group-by block.
					int startIdx = 1 + this.LastGroupByColIndex;

					// Remove the non groupby sorted columns from the cloned collection.
					//
					while ( startIdx < newSortedColumns.Count )
						newSortedColumns.RemoveAt( startIdx );

					// Remove the non groupby sorted columns from the real collection.
					//
					for ( int i = this.Count - 1; i > startIdx; i-- )
						this.RemoveAt( i );
				}
				else
				{
					newSortedColumns.Clear( );
				}
			}
			else
			{
				// SSP 1/24/05
				// Remove the column if it exists in the collection. This prevents the
				// column from getting added multiple times.
				//
				try
				{
					int oldIndex = newSortedColumns.GetColumnIndex(column);
					if ( oldIndex >= 0)
					{
						newSortedColumns.Remove( oldIndex );
					}
				}
				catch ( System.Exception )
				{
					// this will throw a NotSupported excpetion if we're
					// not cloned (i.e. this is the real SortedColumns 
					// collection)
				}
			}

			// Initialize the newly added cloned column's sort indicator and also set its
			// TempSortIndicator to the specified sortIndicator parameter.
			//
			switch ( sortIndicator )
			{
				// None and Disabled leave the column out of the clone, so applying the clone
				// removes the column from the sort.
				case SortIndicator.None:
                    break;

				case SortIndicator.Disabled:
					break;

				default:
					// if not none and not disabled
					if ( cloneOfColumn != null )
					{
						cloneOfColumn.InitSortIndicator( sortIndicator );
						cloneOfColumn.TempSortIndicator = sortIndicator;
						cloneOfColumn.TempIsGroupByColumn = groupBy;

						// SSP 8/7/06 - Optimizations
						// Added below if.
						// 
						if ( groupBy )
						{
							if ( newSortedColumns.Contains( cloneOfColumn ) )
								newSortedColumns.Remove( cloneOfColumn );

							// The index comes from the clone but the version is bumped on this
							// collection's column at that position. The group-by blocks of the two
							// match in these cases.
							int lastGroupByIndex = newSortedColumns.LastGroupByColIndex;
							if ( lastGroupByIndex >= 0 )
								this[lastGroupByIndex].BumpGroupByHierarchyVersion( );
							else
								this.Band.BumpGroupByHierarchyVersion( );

							// The new group-by column is placed last among the group-by columns,
							// so it becomes the innermost grouping level.
							newSortedColumns.InternalInsert( 1 + lastGroupByIndex, cloneOfColumn );
						}
						else
						{
							if ( newSortedColumns.Contains( cloneOfColumn ) )
								newSortedColumns.Remove( cloneOfColumn );

							newSortedColumns.InternalAdd( cloneOfColumn );
						}
					}

					break;


			}
		
			// set the new collection
			//
			if ( ! ProcessNewSortedColumnsHelper( newSortedColumns, fireEvents, groupBy ) )
			{
				// ProcessNewSortedColumnsHelper returns true when the change is cancelled. Even
				// then, removing a column that was not in the list, or disabling a column, still
				// updates the column's own indicator, because no list entry is affected.
				if ( ( ! this.Contains( column ) && SortIndicator.None == sortIndicator )
					|| SortIndicator.Disabled == sortIndicator )
				{
					column.InitSortIndicator( sortIndicator );
					column.TempSortIndicator = sortIndicator;
				}
			}
		}
		#endregion // SetSortedColumn

		#region ProcessNewSortedColumnsHelper

		private bool ProcessNewSortedColumnsHelper ( SortedColumnsCollection newSortedColumns, bool fireEvents, bool groupBy )
		{
			// SSP 1/4/05 - New sorting architecture
			// When we set the sorted columns collection from InitializeFrom, we don't want the processing
			// of new sorted columns be postponed. Process it immediately.
			//
			this.inProcessingNewSortedColumns = true;

			// SSP 1/4/05 - New sorting architecture
			// This is to hold the retval.
			// 
			bool cancelChange = false;

			// SSP 1/6/05 - New sorting architecture
			// This is the process mode from the BeforeSortChange event.
			// 
			ProcessMode processMode = ProcessMode.Lazy;

			try
			{
				// SSP 9/30/05 - Row Sorting Improvements - Performance, Smartness & Groupby support
				//
				for ( int i = 0; i < newSortedColumns.Count; i++ )
				{
					UltraGridColumn column = newSortedColumns[ i ];
					// The group-by flags are applied to the clones before BeforeSortChange, so
					// event handlers see the new grouping.
					column.InternalSetIsGroupByColumn( column.TempIsGroupByColumn );
				}

				// SSP 1/26/05
				// 
				UltraGridBase grid = this.band.Layout.Grid;
				
				// SSP 7/26/06
				// Don't fire before and after SortChange events if we are loading grid layout.
				//
				if ( fireEvents )
				{
					// No events are raised without a grid, or while InitializeLayout is running,
					// for example while a layout is being loaded.
					if ( null == grid )
						fireEvents = false;
					else if ( grid is UltraGrid )
						fireEvents = !( (UltraGrid)grid ).EventManager.InProgress( GridEventIds.InitializeLayout );
					else if ( grid is UltraCombo )
						fireEvents = !( (UltraCombo)grid ).EventManager.InProgress( ComboEventIds.InitializeLayout );
					else if ( grid is UltraDropDown )
						fireEvents = !( (UltraDropDown)grid ).EventManager.InProgress( DropDownEventIds.InitializeLayout );
				}

				if ( fireEvents )
				{
					// JJD 5/10/02
					// Since this (sort change) is a complex operation we don't
					// allow modifying the sorted columns collection from inside
					// the BeforeSortChange event
					//
					this.firingBeforeSortChange = true;

					BeforeSortChangeEventArgs beforeSortChangedET = new BeforeSortChangeEventArgs( this.band, newSortedColumns );
						
					fireEvents = grid.FireCommonEvent( CommonEventIds.BeforeSortChange, beforeSortChangedET, true );

					// if the user has cancelled the event - exit the method
					//
					if (beforeSortChangedET.Cancel)	
					{
						cancelChange = true;
					}

					// SSP 1/6/05 - New sorting architecture
					// Get the process mode.
					// 
					processMode = beforeSortChangedET.ProcessMode;
				
					// If a handler throws, this line is skipped and the flag stays set.
					this.firingBeforeSortChange = false;
				}

				if ( ! cancelChange )
				{
					// If a new sorted column has formula and this column has a uncalced template.
					// We reset the uncalced flag, so the uncalced templates of the sorted columns
					// get recalculated. This way when the sort operation happens sort calculates
					// and uses the correct date.
					//
					Infragistics.Win.CalcEngine.IUltraCalcManager calcManager = this.Layout.CalcManager;
					if ( null != calcManager )
					{
						System.Collections.Generic.List<UltraGridRefBase> modifiedRefs = 
							new System.Collections.Generic.List<UltraGridRefBase>();
						try
						{
							bool anyFormula = false;
							foreach ( UltraGridColumn newSortedCol in newSortedColumns )
							{
								UltraGridColumn col = newSortedCol.ClonedFromColumn;

								if ( null != col && col.HasActiveFormula )
								{
									anyFormula = true;
									ColumnReference colref = col.CalcReference;

									if ( null != colref && colref.RecalcDeferredBase )
									{
										RefUtils.RemoveFormulaHelper( calcManager, colref.Formula );
										colref.disableRecalcDeferredOverride = true;
										modifiedRefs.Add( colref );
										RefUtils.AddFormulaHelper( calcManager, colref.Formula );
									}
								}
							}

							if ( anyFormula )
								calcManager.PerformAction( UltraCalcAction.ProcessChanges, -1L );
						}
						finally
						{
							foreach ( UltraGridRefBase modifiedRef in modifiedRefs )
								modifiedRef.disableRecalcDeferredOverride = false;
						}
					}

					// SSP 8/17/06
					// Added below code to prevent summaries from being recalculated for the sole purpose
					// of determining auto-fill mode of the header.
					//
					BandReference bandReference = this.Band.HasCalcReference
						? this.Band.CalcReference
						: null;

					try
					{
						// Checks on group-level summary formulas are held back during the apply
						// step. They are resumed with false, which does not force a summary
						// recalculation.
						if ( null != bandReference )
							bandReference.SuspendVerifyGroupLevelSummaryFormulas( );

						this.ApplyNewSortedColumns( newSortedColumns, groupBy );
					}
					finally
					{
						if ( null != bandReference )
							bandReference.ResumeVerifyGroupLevelSummaryFormulas( false );
					}
			
					this.inProcessingNewSortedColumns = false;			

					// fire the AfterSortChange event if requested
					//
					if ( fireEvents ) 
					{
						// SSP 1/6/05 - New sorting architecture
						// Now we don't re-sort the grid immediately. We let it be resorted lazily.
						//
						grid.Rows.EnsureSortedAndFilteredHelper( processMode, this.Band );

						// Fire the eventargs
						//
						BandEventArgs a = new BandEventArgs( this.band );
						grid.FireCommonEvent( CommonEventIds.AfterSortChange, a );
					}
				}
			}
			finally
			{
				// SSP 1/4/05 - New sorting architecture
				// When we set the sorted columns collection from InitializeFrom, we don't want the processing
				// of new sorted columns be postponed. Process it immediately.
				//
				this.inProcessingNewSortedColumns = false;
			}

			// true means a handler cancelled the change and the collection is unchanged.
			return cancelChange;
		}
		#endregion // ProcessNewSortedColumnsHelper

		#region ApplyNewSortedColumns

		internal void ApplyNewSortedColumns( SortedColumnsCollection newSortedColumns, bool groupBy )
		{
			// Clear the actual collection.
			//
			this.InternalClear( );

			if ( newSortedColumns.Count > 0 ) 
			{
				UltraGridColumn col;

				for ( int i = 0; i < newSortedColumns.Count; i++ )
				{
					// SSP 9/30/05 - Row Sorting Improvements - Performance, Smartness & Groupby support
					// Ignore null cloned columns.
					// 
					if ( null == newSortedColumns[i] )
						continue;

					// Always use the ClonedFromColumn because it's
					// the original column and the other collections
					// (e.g. ColumnsCollection, HiddenHeaderRows collection
					// of the column etc...) are keyed off of it. Also we don't 
					// to activate the column (i.e. create it and bring it into
					// existance) just to be able to sort it.
					//
					col = newSortedColumns[i].ClonedFromColumn;
					if ( null == col )
						col = newSortedColumns[i];

					// Add the column to our list
					//
					this.List.Add( col );

					// SSP 1/22/05 - Row Sorting Optimization
					// -----------------------------------------------------------------------------
					col.InternalSetIsGroupByColumn( newSortedColumns[i].TempIsGroupByColumn );
					col.InternalSetSortIndicator( newSortedColumns[i].TempSortIndicator );

					// Bump the group by hierarchy version of the column if the cloned column's
					// version is newer.
					//
					int groupByHierarchyVersion = Math.Max(
						col.GroupByHierarchyVersion, 
						newSortedColumns[ i ].GroupByHierarchyVersion
					);
					// BumpGroupByHierarchyVersion increments the version by one. It is called only
					// when the clone's version was newer, which carries the bumps made on the
					// clone over to the real column.
					if ( groupByHierarchyVersion != col.GroupByHierarchyVersion )
					{
						col.BumpGroupByHierarchyVersion( );
					}
					// -----------------------------------------------------------------------------
				}

				// Clear the collection to allow it to be done with the cloned columns.
				//
				newSortedColumns.Clear();
			}

			// JJD 5/31/02
			// call OnSortChanged always since it is also responsible for
			// taking care of any changes to the group by layout if group by
			// only is being changed.
			//
			// MBS 11/12/08
			// Don't bump the sort version when we're applying new group by columns.
			if (!groupBy)
			{
				this.BumpSortVersion();
				this.OnSortChanged();
			}
			else
				this.OnSortChanged();
		}
		#endregion // ApplyNewSortedColumns

		#region OnSortChanged

		internal void OnSortChanged(  )
		{
			this.OnSortChanged( null );
		}

		internal void OnSortChanged( UltraGridRow firstRow )
		{
			UltraGridBand tmpBand = this.Band;
			if ( null == tmpBand )
				return;

			UltraGridLayout tmpLayout = tmpBand.Layout;
			if ( null == tmpLayout )
				return;

			RowScrollRegionsCollection rowScrollRegions = tmpLayout.RowScrollRegions;
			if ( null == rowScrollRegions || rowScrollRegions.Count <= 0 )
				return;

			// SSP 2/7/04
			// If we are in initialize layout, while deserializing the layout, then we don't want
			// to do any of this stuff.
			//
			UltraGridBase tmpGrid = tmpLayout.Grid;
			// During layout initialization or loading, and in ScrollToLastItem mode, the grid is
			// only marked dirty and rows are not regenerated now.
			if ( null == tmpGrid || tmpGrid.InInitializeLayout || tmpLayout.isInInitializeFrom
				|| ScrollBounds.ScrollToLastItem == tmpLayout.ScrollBoundsResolved )
			{
				// SSP 4/9/04 - Optimization
				//
				tmpLayout.DirtyGridElement( true );
				return;
			}

			bool wasInProcessingNewSortedColumns = this.inProcessingNewSortedColumns;

			try
			{
				
					if ( this.Band.Layout.Grid != null && ! this.Band.Layout.Grid.InInitializeLayout )
					{
						int i;

						// SSP 8/28/01
						//
						bool[] firstScrollableRowsWereVisible = new bool[ rowScrollRegions.Count ];

						for ( i = 0; i < rowScrollRegions.Count; i++ )
						{
							RowScrollRegion rsr = rowScrollRegions[i];

							// SSP 11/1/02
							// If row scrolled off the screen and then the sorts are changed
							// such that due to groupby most rows get collapsed, in which case
							// there are less rows in the grid than when the grid was invisible,
							// we need to make sure upon column sort change, make sure the first
							// row in the row scroll region is still valid and if not make it
							// the first valid row.
							//
							// -----------------------------------------------------------------
							// No need to do anything if the scroll region doesn't have visible
							// rows.
							//
							if ( null == rsr.InternalFirstRow )
							{
								firstScrollableRowsWereVisible[i] = false;
								continue;
							}

							// Set the flag to prevent VerifyGroupBy from being called when BumpSortVersion
							// is called.
							//
							this.inProcessingNewSortedColumns = true;

							// Remember if the first scrollable rows were visible.
							//
							firstScrollableRowsWereVisible[i] = rsr.IsFirstScrollableRowVisible( )
								&& rsr.IsLastScrollableRowVisible( );

							// If not, mark the rows as dirty and re-generate them to check if
							// the first scrollable row is actually visible or not.
							//
							if ( ! firstScrollableRowsWereVisible[i] )
							{
								UltraGridRow prevFR = rsr.FirstRow;

								// SSP 7/17/03
								// Use GetFirstVisibleRow instead which doesn't look at the scrollable
								// count of rows. GetFirstVisibleRow just returns the top visible row
								// in the grid.
								//
								if ( null != firstRow )
									rsr.FirstRow = firstRow;
								else
									rsr.FirstRow = Band.Layout.Rows.GetFirstVisibleRow( );
								// The rows are rebuilt to test whether the region is scrolled to
								// the top and bottom. If not, the earlier first row is restored.
								rsr.SetDestroyVisibleRows( true );
								rsr.RegenerateVisibleRows( false );

								firstScrollableRowsWereVisible[i] = 
									rsr.IsFirstScrollableRowVisible( ) && rsr.IsLastScrollableRowVisible( );
								if ( ! firstScrollableRowsWereVisible[i] )
									rsr.FirstRow = prevFR;
							}
						}

						// SSP 12/9/03
						// Call SetDestroyVisibleRows with doCalcRowHeight set to false so we dont call CalcRowHeight
						// on the rows. In case of banded groupby, the row height calculations are probably buggy and
						// if we re-calculate them we can run into infinite loop. Work around is not to enter this
						// infinite loop by deferring the calculation of row height until they are actually required.
						//
						for ( i = 0; i < rowScrollRegions.Count; i++ )
						{
							bool rowsWereVisible = firstScrollableRowsWereVisible[i];

							// For performance we explicitly set doCalcRowHeight to
							// false. Passing in false indicates that the rows' height be not
							// re-calculated as we re-generate the rows. Only pass in false
							// if the row was visible because the newly created row needs to have
							// its height calculated. It is Ok to set true if the row wasn't
							// visible because we need to re-calculate the heights to determine
							// whether or not a row is visible.
							//
							RowScrollRegion rsr = rowScrollRegions[i];
							// Row heights are recalculated only when the rows were not visible.
							// For regions whose rows were visible the calculation is skipped,
							// which avoids a loop that can occur with banded group-by.
							rsr.SetDestroyVisibleRows( true, rowsWereVisible );

							// If the rows were visible then re-position the first scrollable row to
							// the passed in first row or to the first scrollable row of the grid.
							//
							if ( rowsWereVisible )
							{
								// don't need to regen rows - just set the flag to false
								//
								this.inProcessingNewSortedColumns = false;

								rsr.FirstRow = null != firstRow
									? firstRow : Band.Layout.Rows.GetFirstScrollableRow( );
							}

						}
					}

					// SSP 2/9/04
					// Dirty the column scroll region metrics (i.e. call DirtyMetrics on all the scroll metrics).
					//
					this.Band.Layout.ColScrollRegions.DirtyMetrics( );

			}
			catch ( System.Exception )
			{
			}
			finally
			{
				this.inProcessingNewSortedColumns = wasInProcessingNewSortedColumns;
			}
		}
		#endregion // OnSortChanged

		#region BumpSortVersion
		internal void BumpSortVersion( )
		{
			this.sortVersion++;

			// Bumping the sort version also marks fixed headers and cached row layout as out of
			// date, because the column order they depend on may have changed.
			if ( null != this.Band )
				this.Band.BumpFixedHeadersVerifyVersion( );

			// SSP 9/29/05 - Row Sorting Improvements - Performance, Smartness & Groupby support
			// Dirty the band's row layout cached info as well.
			//
			if ( null != this.Band )
				this.Band.DirtyRowLayoutCachedInfo( );
		}
		#endregion // BumpSortVersion

		#region RefreshSort

		// SSP 3/1/04
		// CAUTION: If you change this method code then make sure ValueList's RefreshSort method
		// works fine too.
		//
		/// <summary>
		/// Resorts the rows of the band.
		/// </summary>
		/// <param name="regroupBy">True to re-apply the group by. Set to false otherwise.</param>
		public void RefreshSort( bool regroupBy )
		{
			if ( regroupBy && null != this.Band )
				this.Band.BumpGroupByHierarchyVersion( );

			// SSP 9/30/05 - Row Sorting Improvements - Performance, Smartness & Groupby support
			this.BumpSortVersion( );

			this.OnSortChanged();
		}

		#endregion // RefreshSort

		#region Clone

		/// <summary>
		/// Clone.
		/// </summary>
		/// <returns></returns>
		internal SortedColumnsCollection Clone()
		{
			// first create the cloned collection - indicate we are a clone
			// by hooking up to the band itself - this flags that this is the
			// collection to operate on as opposed to the context collection
			// which we clone
			//
			SortedColumnsCollection newCollection = new SortedColumnsCollection( this.band );

			// A clone edits its list directly and raises no events. The real columns are kept as
			// the ones the clone was cloned from.
			newCollection.isClone = true;

			try
			{
				// copy our columns over to the clone using the Clone method so the rows
				// won't be refreshed
				//
				for ( int i = 0; i < this.Count; i ++ )
				{
					UltraGridColumn columnTemp = (UltraGridColumn)this[i].Clone();
					newCollection.List.Add(columnTemp);

					// SSP 8/7/06 - Optimizations
					// Added below lines to set various properties on the cloend columns.
					// 
					this[ i ].TempSortIndicator = this[ i ].SortIndicator;
					columnTemp.TempSortIndicator = this[ i ].SortIndicator;

					this[ i ].TempIsGroupByColumn = this[ i ].IsGroupByColumn;
					columnTemp.TempIsGroupByColumn = this[ i ].IsGroupByColumn;
				}

			}
			catch(System.Exception)
			{
				// something went haywire - cause a empty collection to be returned
				//
				newCollection = null;
			}

			return newCollection;
		}
		#endregion		// Clone

		#region InitializeFrom
		internal void InitializeFrom( SortedColumnsCollection source,
			Infragistics.Win.UltraWinGrid.PropertyCategories categories )
		{
			if ( ( categories & Infragistics.Win.UltraWinGrid.PropertyCategories.SortedColumns ) == 0 )
				return;;

			if ( source.ShouldSerializeTag() )
				this.tagValue = source.Tag;

			// SSP 9/30/05 - Row Sorting Improvements - Performance, Smartness & Groupby support
			// Add the group by columns in their proper order.
			//
			List<UltraGridColumn> groupBySortedColumns = new List<UltraGridColumn>( 
				Math.Min( 5, source.Count ) );

			for ( int i = 0; i < source.Count; i++ )
			{
				if ( source[i].IsGroupByColumn )
					groupBySortedColumns.Add( source[i] );
			}

			// Clear resets the group-by flags of columns shared with the source. The flags are
			// saved first and set again afterwards.
			this.Clear( );

			for ( int i = 0; i < groupBySortedColumns.Count; i++ )
				groupBySortedColumns[i].InternalSetIsGroupByColumn( true );

			// If this is a header in a band that has tiered headers and no
			// columns have been created, don't activate it since that
			// will cause all the columns to be created prematurely. Just
			// set the internal serialized id list. When this band gets
			// initialized, the ColumnsCollection will call back to this
			// collection to reinitialize the sorted columns using the
			// id list we set here
			//
			if ( null != source.serializedColumnIDs )
			{
				// SSP 11/29/01
				// Getting things going...
				//
				this.ProcessSerializedColumnIDs( source.serializedColumnIDs );
			}
			else
			{
				// NOTE  -  We can't use the SortedColumns from the source collection and add
				// them to our collection. Also, we can't use the index of the columns from
				// the source collection because we may be assigning LayoutFrom's columns
				// to the DisplayLayout's columns. The column indices for both of these layout
				// can be different.

				if ( source.Count < 1 )
					return;

				ColumnsCollection columns = this.band.Columns;

				// SSP 11/30/01
				//
				if ( null == columns )
					return;

				
				for ( int i = 0; i < source.Count; i ++ )
				{
					for ( int j = 0; j < columns.Count; j++ )
					{
						// Columns are matched by CanInitializeFrom rather than by index, because
						// indexes can differ between the two layouts. Events are raised only for
						// the display layout.
						if ( columns[ j ].CanInitializeFrom( source[ i ] ) )
						{
							SetSortedColumn( columns[j], source[i].SortIndicator, 
								source[i].IsGroupByColumn, false, this.Layout.IsDisplayLayout );
						}
					}
				}
			}
		}
		#endregion // InitializeFrom

		#region CopyFrom
		/// <summary>
		/// Copies the specified collection to this instance.
		/// </summary>
		/// <param name="source">Specifies the source collection.</param>
		public void CopyFrom( SortedColumnsCollection source )
		{
			this.InitializeFrom( source, PropertyCategories.All ); 
		}
		#endregion // CopyFrom

		#region InitializeFrom (Dictionary)

		// SSP 8/10/09
		// 
		internal void InitializeFrom( Dictionary<string, SortIndicator> sortedCols )
		{
			if ( null == this.band || null == sortedCols )
				return;

			// List.Clear skips the InternalClear override, so no flags are reset and no versions
			// are bumped. The loop below sets every column's indicator again.
			this.List.Clear();

			ColumnsCollection cols = this.band.Columns;
			
			ColumnEnumerator enumerator = cols.GetEnumerator( );
			try
			{
				while ( enumerator.MoveNext( ) )
				{
					UltraGridColumn col = enumerator.Current;

					SortIndicator sortInd = SortIndicator.None;

					// Columns are added in band column order, not in dictionary order, and columns
					// that are not in the dictionary are set to unsorted.
					if ( sortedCols.TryGetValue( col.Key, out sortInd ) )
					{
						this.InternalAdd( col );
						col.InternalSetSortIndicator( sortInd );
					}
					else
						col.InternalSetSortIndicator( SortIndicator.None );
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;
				if ( null != disposable )
					disposable.Dispose( );
			}
		}
		
		#endregion // InitializeFrom (Dictionary)
	}
}
