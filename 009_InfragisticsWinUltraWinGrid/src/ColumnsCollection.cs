using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Shared.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win.UltraWinGrid
{
	#region ColumnsCollection Class
	/// <summary>
	/// A collection of <see cref="UltraGridColumn"/> objects.
	/// </summary>
	/// <seealso cref="UltraGridColumn"/>
	[ System.ComponentModel.ListBindable( false ) ] 
	[Serializable()]
	public class ColumnsCollection: Infragistics.Shared.KeyedSubObjectsCollectionBase ,
            ISerializable
	{
		private UltraGridBand	band;


		/// <summary>
		/// Alias of the base List, cached so the deserialization ctor and other members can reach
		/// the same storage directly.
		/// </summary>
		internal System.Collections.ArrayList listInternal;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="band"></param>
		public ColumnsCollection(UltraGridBand band) : base( )
		{
			this.initialCapacity = 5;
			this.band = band;

			// cache a reference to the collections internal ArrayList
			this.listInternal = this.List;
		}


		private int initialCapacity;



        /// <summary>
        /// Serialization ctor.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected ColumnsCollection ( SerializationInfo info, StreamingContext context ) 
        {
			this.initialCapacity = 5;

			// cache a reference to the collections internal arraylist
			this.listInternal = this.List;
						
			// Make sure the band is initialized to null
			this.band = null;

			// Columns arrive as entries typed UltraGridColumn under their index names; other
			// entries are matched by name, and unknown names are ignored.
			foreach ( SerializationEntry serializationEntry in info )
			{
				if ( serializationEntry.ObjectType == typeof( UltraGridColumn ) )
				{
					UltraGridColumn column = (UltraGridColumn)Utils.DeserializeProperty( serializationEntry, typeof( UltraGridColumn ), null );

					// A column that fails to deserialize is skipped, so the rebuilt collection can
					// hold fewer columns than the stored Count.
					if ( column != null )
						this.InternalAdd( column );
				}
				else
				{
					switch ( serializationEntry.Name )
					{
						case "Count":
							// The serialized count only ever raises the starting capacity, never
							// lowers it below 5; a missing or smaller value keeps 5.
							this.initialCapacity = Math.Max( this.initialCapacity, (int)Utils.DeserializeProperty( serializationEntry, typeof( int ), this.initialCapacity ) );
							break;
						case "Tag":
							this.DeserializeTag( serializationEntry );
							break;
					}
				}
			}
		}

		#region ISerializable.GetObjectData

		[SecurityPermission( System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true )]
		void ISerializable.GetObjectData ( SerializationInfo info, StreamingContext context ) 
		{
			// Count is written first and each column under its index string ("0", "1", ...), which
			// the serialization ctor relies on to pick columns out by ObjectType.
			Utils.SerializeProperty( info, "Count", this.Count );

			for ( int i = 0; i < this.Count; i++ )
				Utils.SerializeProperty( info, i.ToString(), this[ i ] );

			this.SerializeTag( info );
		}

		#endregion ISerializable.GetObjectData

		/// <summary>
		/// Called when disposing...
		/// </summary>
		protected override void OnDispose()
		{
			// Each column is unhooked before it is disposed, so a property change raised during
			// its disposal does not reach this collection.
			ColumnEnumerator enumerator = this.GetEnumerator();

			try
			{
				while( enumerator.MoveNext() )
				{
					UltraGridColumn item = enumerator.Current;

					// unhook from prop notifications
					//
					item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					item.Dispose();
				}
			}
			finally
			{
				// The enumerator is disposed in finally so it is released even if a column's
				// Dispose throws.
				IDisposable disposable = enumerator as System.IDisposable;

				if ( disposable != null )
					disposable.Dispose();
			}

			// The list is cleared only after every column was disposed; clearing first would leave
			// nothing to enumerate.
			this.InternalClear();
		}

		/// <summary>
		/// Overriden. Returns false since the collection support Add and Remove.
		/// </summary>
		public override bool IsReadOnly
		{
			get 
			{
				return false;
			}
		}


		/// <summary>
		/// Used to tell whether hiding or removing the given column would leave the band with no
		/// visible column; the given column itself is never counted.
		/// </summary>
		internal bool AreThereAnyOtherVisibleColumns( UltraGridColumn column )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				UltraGridColumn temp = this[i];

				if ( temp != column )
					if ( ! temp.HiddenResolved )
						return true;
			}

			return false;
		}

		/// <summary>
		/// Returns the <see cref="UltraGridBand"/> that this collection is associated with.
		/// </summary>
		public UltraGridBand Band
		{
			get { return this.band; }
		}

		/// <summary>
		/// Indexer. Returns the specified <see cref="UltraGridColumn"/>.
		/// </summary>
		public UltraGridColumn this[int index]
		{
			get { return (UltraGridColumn)this.GetItem( index ); }
		}

		/// <summary>
		/// Indexer. Returns the specified <see cref="UltraGridColumn"/>.
		/// </summary>
		/// <exception cref="ArgumentException">
		/// The <paramref name="key"/> parameter is NULL.
		/// </exception>
		public UltraGridColumn this[string key]
		{
			get { return (UltraGridColumn)this.GetItem( key ); }
		}
        
		/// <summary>
		/// Returns the InitialCapacity for the collection. This value is used 
		/// during initialization of the collection and is the starting size of
		/// the collection. The collection will expand beyond its 
		/// InitialCapacity if necessary.
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}

		/// <summary>
		/// Gets or Sets the array of items in this collection. The setting is not supported.
		/// </summary>
		public override object[] All
		{
			get
			{
				return base.All;
			}

			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Called when we get a prop change from one of our children.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// generate a PropChange on the children member
			//
			this.NotifyPropChange( PropertyIds.Columns, propChange );
		}

		/// <summary>
		/// Returns 16 if any column resolves to a drop-down style, otherwise 0; no other style
		/// contributes a minimum.
		/// </summary>
		internal int MinHeightRequiredByColumns
		{
			get
			{
				int minHeight = 0;

				for ( int i = 0; i < this.Count; i++ )
				{
					UltraGridColumn column = this[i];

					switch ( column.GetStyleResolved( null ) )
					{
						case ColumnStyle.DropDown:
						case ColumnStyle.DropDownList:
						case ColumnStyle.DropDownValidate:
						case ColumnStyle.DropDownCalendar:

							minHeight = Math.Max( 16, minHeight );

							break;
					}
				}

				return minHeight;
			}
		}

		
		/// <summary>
		/// Creates and returns a new <see cref="UltraGridColumn"/> object.
		/// </summary>
		/// <returns>A new <see cref="UltraGridColumn"/></returns>
		public UltraGridColumn Add()
		{
			UltraGridColumn column = new UltraGridColumn( this.band );

			// hook into prop notifications
			//
			column.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.InternalAdd( column );
			this.NotifyPropChange( PropertyIds.Add );

			return column;
		}

		/// <summary>
		/// Adds a column to the collection.
		/// </summary>
		/// <param name="obj">An UltraGridColumn object.</param>
		/// <returns>Column index</returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ] 
		[SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId="band")]
		public int Add( object obj )
		{
			// Only a column not yet owned by a band can be added this way; a column whose Band is
			// set throws rather than being shared between bands.
			if ( obj == null )
				throw new ArgumentException( SR.GetString( "LE_ArgumentException_113" ) );

			if ( !( obj is UltraGridColumn ) )
				throw new ArgumentException( SR.GetString( "LER_Exception_316" , obj.GetType().Name ) );

			UltraGridColumn column = obj as UltraGridColumn;

			UltraGridBand band = column.Band;

			if ( band != null )
				throw new ArgumentException( SR.GetString( "LE_ArgumentException_115" ) );

			// The added column belongs to the band, and a designer-sorted one joins its sorted columns.
			column.InitBand( this.band, false );

			return this.InternalAdd( column );
		}

		/// <summary>
		/// Adds one or more columns to the collection.
		/// </summary>
		/// <param name="columns">An array of UltraGridColumn objects.</param>
		[ EditorBrowsable( EditorBrowsableState.Never ) ] 
		public void AddRange( object[] columns )
		{
			if ( columns == null )
				throw new ArgumentNullException();

			foreach ( object obj in columns )
				this.Add( obj );
		}

		/// <summary>
		/// Returns True if the collection has a fixed size; otherwise false.
		/// </summary>
		public bool IsFixedSize
		{
			get	{ return false; }
		}
		
		/// <summary>
		/// Adds a new column with the specified key to the collection.
		/// </summary>
		/// <param name="key">The key to assign to the column</param>
		/// <exception cref="ArgumentException">
		/// <para>The <paramref name="key"/> parameter is NULL.</para>
		/// <para> -OR- </para>
		/// <para>An collection already contains a column with the specified key.</para>
		/// </exception>
		public UltraGridColumn Add( string key )
		{
			return this.Add( key, null );
		}

		/// <summary>
		/// Inserts a column at the specified position.
		/// </summary>
		/// <param name="index">index of the column.</param>
		/// <param name="key">The key for the new column.</param>
		/// <exception cref="ArgumentException">
		/// An collection already contains a column with the specified key.
		/// </exception>
		public UltraGridColumn Insert(int index, string key)
		{
			// Runs before the column is created, so a duplicate key throws without leaving a
			// half-built column.
			this.ValidateKeyDoesNotExist(key);

			UltraGridColumn column = null;

			if (key == null)
				column = new UltraGridColumn(this.band);
			else
				column = new UltraGridColumn(this.band, key);

			// Unlike Add, Insert sets no caption; a null key creates a column through the keyless
			// constructor.
			this.InternalInsert(index, column);

			
			return column;
		}
		/// <summary>
		/// Adds a new column with the specified key to the collection.
		/// </summary>
		/// <param name="key">The key to assign to the column.</param>
		/// <param name="caption">The caption for this column.</param>
		/// <exception cref="ArgumentException">
		/// An collection already contains a column with the specified key.
		/// </exception>
		public UltraGridColumn Add( string key, string caption )
		{
			// Throws on a duplicate key before anything is changed.
			this.ValidateKeyDoesNotExist( key );

			UltraGridColumn column = new UltraGridColumn( this.band, key );
			column.Header.Caption = caption;

			this.InternalAdd( column );

			this.NotifyPropChange( PropertyIds.Add );

			return column;
		}
		
		/// <summary>
		/// Actually adds the item.
		/// </summary>
		/// <param name="column"></param>
		/// <returns></returns>
		internal int InternalAdd( UltraGridColumn column )
		{
			// hook into prop notifications
			//
			column.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			// The version is bumped before the base add, while the column is not yet in the list.
			this.BumpColumnsVersion();

			int index = base.InternalAdd( column );

			// The private CalcManager is always used so we should add the column to it as well.
				this.AddRemoveColumnFromCalcManager( column, true );

			return index;
		}

		/// <summary>
		/// Actually inserts the item.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="column"></param>
		/// <returns></returns>
		internal void InternalInsert(int index, UltraGridColumn column)
		{
			// Unlike InternalAdd, the base insert happens before the version bump and this raises
			// the Add notification itself.
			base.InternalInsert(index, column);

			this.BumpColumnsVersion();

			// hook into prop notifications
			//
			column.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.NotifyPropChange( PropertyIds.Add );

			// The private CalcManager is always used so we should add the column to it as well.
				this.AddRemoveColumnFromCalcManager( column, true );
		}

		/// <summary>
		/// Returns the number of columns that have a non-null <see cref="UltraGridColumn.PropertyDescriptor"/> member.
		/// </summary>
		public int BoundColumnsCount
		{
			get
			{
				// Derived from the unbound count, e.g. 10 columns with 3 unbound gives 7 bound.
				return this.Count - this.UnboundColumnsCount;
			}
		}

		internal int ChapteredColumnsCount
		{
			get
			{
				int chapteredColumns = 0;
				for (int i = 0, count = this.Count; i<count; i++)
				{
					if (this[i].IsChaptered)
						chapteredColumns++;
				}
				return chapteredColumns;
			}
		}

		/// <summary>
		/// Returns the number of columns that have a null <see cref="UltraGridColumn.PropertyDescriptor"/> member.
		/// </summary>
		public int UnboundColumnsCount
		{
			get
			{
				int unboundColumns = 0;

				for ( int i = this.Count - 1; i >= 0; i-- )
				{
					if ( this[i].IsBound == false )
						unboundColumns++;
				}

				return unboundColumns;
			}
		}

		/// <summary>
		/// Removes the column at the specified index from the collection.
		/// </summary>
		/// <param name="index">Index of the column to remove.</param>
		/// <exception cref="ArgumentException">
		/// <para><paramref name="index"/> is less than 0.</para>
		/// <para> -OR- </para>
		/// <para><paramref name="index"/> is greater than or equal to the Count. </para>
		/// <para> -OR- </para>
		/// <para>The column is a bound column.</para>
		/// </exception>
		public void Remove( int index )
		{
			this.Remove( this[index] );
		}

		/// <summary>
		/// Removes the column with the specified key from the collection.
		/// </summary>
		/// <param name="key">Index of the column to remove</param>
		/// <exception cref="ArgumentException">
		/// <para>The The <paramref name="key"/> parameter is NULL.</para>
		/// <para> -OR- </para>
		/// <para>The column is a bound column.</para>
		/// </exception>
		public void Remove( string key )
		{
			this.Remove( this[key] );
		}

		/// <summary>
		/// Removes the column at the specified index from the collection.
		/// </summary>
		/// <param name="index">Index of the column to remove</param>
		/// <exception cref="ArgumentException">
		/// <para><paramref name="index"/> is less than 0.</para>
		/// <para> -OR- </para>
		/// <para><paramref name="index"/> is greater than or equal to the Count. </para>
		/// <para> -OR- </para>
		/// <para>The column is not a unbound column.</para>
		/// </exception>
		public void RemoveAt( int index )
		{
			// Bound columns can never be removed through this path; only unbound ones are
			// removable.
			if ( index >= this.Count || index < 0 )
				throw new ArgumentException( SR.GetString( "LE_ArgumentException_116" ) );

			UltraGridColumn column = this[index];

			if ( column.IsBound )
				throw new ArgumentException( SR.GetString( "LE_ArgumentException_117" ) );

			this.InternalRemoveAt(index);
			// Bumped after removal here, matching Remove(object), which needs the column gone from
			// the list when the version changes.
			this.BumpColumnsVersion();

			if ( column != null )
			{
				// unhook from prop  changes
				//
				column.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.NotifyPropChange( PropertyIds.Remove );

				// The private CalcManager is always used so we should remove the column from it as well.
					this.AddRemoveColumnFromCalcManager( column, false );
			}
		}

		/// <summary>
		/// Removes columns without disposing them or raising a notification, unlike OnDispose and
		/// the public remove methods.
		/// </summary>
		internal void Clear()
		{
			ColumnEnumerator enumerator = this.GetEnumerator();

			try
			{
				while( enumerator.MoveNext() )
				{
					UltraGridColumn column = enumerator.Current;

					// unhook from prop notifications
					//
					column.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					// The private CalcManager is always used so we should remove the column from it as well.
						this.AddRemoveColumnFromCalcManager( column, false );
				}
			}
			finally
			{
				IDisposable disposable = enumerator as System.IDisposable;

				if ( disposable != null )
					disposable.Dispose();
			}

			// Cleared only after every column was unhooked and removed from the calc network.
			this.InternalClear();

			this.BumpColumnsVersion();
		}

		internal void BumpColumnsVersion()
		{
			if ( this.Band != null ) 
				this.Band.BumpColumnsVersion();
		}

		/// <summary>
		/// Clears the collection of all unbound columns. Bound Columns are not affected.
		/// </summary>
		public void ClearUnbound()
		{
			if ( this.Count < 1 )
				return;

			bool removedUnboundColumns = false;

			UltraGridColumn column;

			// Walks backwards so removing an unbound column does not shift the indexes still to be
			// visited.
			for ( int i = this.Count - 1; i > -1; i-- )
			{
				column = this[i];

				if ( column.IsBound == false)
				{
					// unhook from prop notifications
					//
					column.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					// Calls Band directly, so this path needs a band when an unbound column is
					// present; BumpColumnsVersion checks for null.
					this.Band.BumpColumnsVersion();

					this.InternalRemove( column ); 
					removedUnboundColumns = true;

					// The private CalcManager is always used so we should remove the column from it as well.
						this.AddRemoveColumnFromCalcManager( column, false );
				}
			}

			// At most one ClearUnbound notification is raised, and none if only bound columns
			// existed.
			if ( removedUnboundColumns )
				this.NotifyPropChange( PropertyIds.ClearUnbound );
		}

		/// <summary>
		/// Returns an enumerator that can iterate through the ColumnsCollection.
		/// </summary>
		/// <returns></returns>
		public ColumnEnumerator GetEnumerator()
		{
			return new ColumnEnumerator( this );
		}

		/// <summary>
		/// Total column header height required to show the header caption text in each header.
		/// </summary>
		internal int MaxHeaderFontHeight
		{
			get
			{
				int maxFontHeight = 0;

				for ( int i = 0; i < this.Count; i++ )
				{
					int curFontHeight = 0;
					// A fresh AppearanceData per column so one header's resolved font does not
					// carry into the next.
					AppearanceData headerAppData = new AppearanceData();

					this[i].Header.ResolveAppearance(ref headerAppData, AppearancePropFlags.FontData | AppearancePropFlags.FontName | AppearancePropFlags.FontSize);			

					curFontHeight = this.Band.Layout.CalculateFontHeight( ref headerAppData );
					maxFontHeight = Math.Max( curFontHeight, maxFontHeight );
				}

				return maxFontHeight;
			}
		}

		/// <summary>
		/// Initialize from a ColumnsCollection
		/// </summary>
		/// <param name="source"></param>
		/// <param name="categories"></param>
		internal void InitializeFrom(ColumnsCollection source, PropertyCategories categories)
		{
			// Transfer the tag value.
			//
			if ( source.ShouldSerializeTag() )
				this.tagValue = source.Tag;
			

			// Display, print and export layouts keep their existing columns and merge the source
			// into them; any other layout is cleared and rebuilt as a copy.
			if ( this.band.Layout.IsDisplayLayout ||
				 // This method can also be called from the print and export layouts.
				 // In these cases we also initialize the columns in the existing
				 // layout instead of clearing them
				//
				this.band.Layout.IsPrintLayout ||
				this.band.Layout.IsExportLayout )
			{
				// Used as a set: keys are the columns matched or created in this pass, values are
				// unused.
				Hashtable initializedColumns = new Hashtable();

				for ( int i = 0; i < source.Count; i++ )
				{
					bool initializedColumn = false;

					UltraGridColumn sourceCol = source[i];

					for ( int j = 0; j < this.Count; j++ )
					{
						UltraGridColumn thisCol = this[j];
						// Only the first matching column takes each source column.
						if ( thisCol.CanInitializeFrom( sourceCol ) )
						{
							thisCol.InitializeFrom( sourceCol, categories );
							initializedColumns[ thisCol ] = null;
							initializedColumn = true;

							break;
						}
					}

					// if we didn't initialize a column from the source then
					// create a new one - so it will show up in the display layout
					//
					if ( !initializedColumn && !sourceCol.IsBound )
					{
						this.CreateAndAppendColumn( sourceCol, categories );

						if (this.Count > 0)
							initializedColumns[ this[ this.Count - 1 ] ] = null;
					}
				}

				// Walks backwards because RemoveAt shifts later indexes. Unmatched bound columns
				// are reset and kept; unmatched unbound ones are removed.
				for ( int i = this.Count - 1; i >= 0; i-- )
				{
					UltraGridColumn col = this[i];
					if ( ! initializedColumns.ContainsKey( col ) )
					{
						// If the column is bound then reset it otherwise
						// remove it
						if ( col.IsBound )
						{
							col.Reset();

							// When we are applying the layout and we have a new column and the NewColumnLoadStyle is "Hide",
							// the column needs to be hidden since it was reset above.
							UltraGridLayout layout = this.Band != null ? this.Band.Layout : null;

							if ( layout != null
								&& layout.IsApplyingLayout
								&& NewColumnLoadStyle.Hide == layout.NewColumnLoadStyleInEffect )
							{
								col.Hidden = true;
							}

							// Reset the Header's visible position as well.
							#pragma warning disable 618
							if ( col.IsHeaderAllocated )
								col.Header.InternalResetVisiblePos();
							#pragma warning restore 618
						}
						else	// col is unbound
							this.RemoveAt( i );
					}
				}
			}
			else
			{
				this.Clear();

				// An empty source leaves this collection empty after the Clear.
				if ( source.Count < 1 )
					return;

				for ( int i = 0; i < source.Count; i++ )
				{
					this.CreateAndAppendColumn( source[i], categories );
				}
			}
		}

		internal void CreateAndAppendColumn( UltraGridColumn source, PropertyCategories categories )
		{
			UltraGridColumn column = new UltraGridColumn( this.band, source.Key );
			column.InitializeFrom( source, categories );

			// hook into prop notifications
			//
			column.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			// InternalAdd also subscribes SubObjectPropChanged, so after this the handler is
			// attached twice to the new column.
			this.InternalAdd( column );
		}

		internal void InternalRemoveColumn( UltraGridColumn column )
		{
			this.InternalRemove( column );

			this.BumpColumnsVersion();
			this.NotifyPropChange( PropertyIds.Remove );

			// The private CalcManager is always used so we should remove the column from it as well.
				this.AddRemoveColumnFromCalcManager( column, false );
		}

		/// <summary>
		/// Removes the specified column from the collection.
		/// </summary>
		/// <param name="value">An UltraGridColumn object.</param>
		/// <exception cref="ArgumentException">
		/// <para><paramref name="value"/> is NULL.</para>
		/// <para> -OR- </para>
		/// <para><paramref name="value"/> is not a UltraGridColumn object.</para>
		/// <para> -OR- </para>
		/// <para>The column is not a bound column.</para>
		/// </exception>
		public void Remove( object value )
		{
			if ( value == null )
				throw new ArgumentException( SR.GetString( "LE_ArgumentException_118" ) );

			if ( !( value is UltraGridColumn ) )
				throw new ArgumentException( SR.GetString( "LER_Exception_339" , value.GetType().Name ) );

			UltraGridColumn column = value as UltraGridColumn;

			if ( column.IsBound )
				throw new ArgumentException( SR.GetString( "LE_ArgumentException_117" ) );

			// unhook from prop notifications
			//
			column.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			// The column is removed before BumpColumnsVersion is called because that call
			// needs to know whether the column is included in the collection.
			this.InternalRemove( column );

			this.BumpColumnsVersion();
			this.NotifyPropChange( PropertyIds.Remove );

			// The private CalcManager is always used so we should remove the column from it as well.
				this.AddRemoveColumnFromCalcManager( column, false );
		}

		/// <summary>
		/// Passes the band down so every column's band matches the collection's.
		/// </summary>
		internal void InitBand( UltraGridBand band, bool calledFromEndInit )
		{
			this.band = band;

			for ( int i = 0; i < this.Count; i++ )
				this[i].InitBand( this.band, calledFromEndInit );
		}
		
		/// <summary>
		/// Counts columns up to the last bound one: trailing unbound columns are dropped, while
		/// unbound columns before a bound one still count. E.g. bound, unbound, bound, unbound,
		/// unbound gives 3.
		/// </summary>
		internal int TotalBoundColumns
		{
			get
			{
				int totalBoundColumns = this.Count;
				
				for ( int index = this.Count - 1; index >= 0; index-- )
				{
					if ( this[index].IsBound )
						break;

					totalBoundColumns--;
				}

				return totalBoundColumns;
			}
		}


		/// <summary>
		/// The clone shares this band, but it is not the band's Columns, so its columns are kept
		/// out of the calc network.
		/// </summary>
		internal object Clone()
		{
			ColumnsCollection clone = new ColumnsCollection( this.band );

			clone.InitializeFrom( this, PropertyCategories.All );

			return clone;
		}

		internal void AddRemoveColumnFromCalcManager( UltraGridColumn column, bool add )
		{
			// Only the band's live Columns collection registers formulas, which keeps clones and
			// copies out of the calc network.
			if ( this.Band != null && this == this.Band.Columns )
			{
				if ( add )
					column.FormulaHolder.AddReferenceToCalcNetwork( );
				else
					column.FormulaHolder.RemoveReferenceFromCalcNetwork( );
			}
		}



		internal UltraGridColumn FindColumn( System.ComponentModel.PropertyDescriptor propertyDescriptor )
		{
			for ( int i = 0, count = this.Count; i < count; i++ )
			{
				UltraGridColumn column = this[i];

				// propertyDescriptor must not be null, since Equals is called on it.
				if ( propertyDescriptor.Equals(column.PropertyDescriptor ) )
					return column;
			}

			return null;
		}

		internal UltraGridColumn GetFirstNonChapteredColumn()
		{
			for (int i = 0, count = this.Count; i < count; i++)
			{
				UltraGridColumn column = this[i];
				if (!column.IsChaptered)
					return column;
			}
			return null;
		}

		/// <summary>
		/// Returns true since the keys are cached.
		/// </summary>
		protected override bool CacheKeys
		{
			get
			{
				return true;
			}
		}

	}

	#endregion ColumnsCollection Class

	#region ColumnEnumerator Class
	/// <summary>
	/// Enumerator used to enumerate through the collection.
	/// </summary>
	public class ColumnEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="columns">The ColumnsCollection object</param>
		public ColumnEnumerator(ColumnsCollection columns) : base(columns )
		{
		}

		/// <summary>
		/// Returns the current UltraGridColumn object.
		/// </summary>
		public UltraGridColumn Current
		{
			get
			{
				return (UltraGridColumn)((IEnumerator)this).Current;
			}
		}
	}

	#endregion ColumnEnumerator Class
}
