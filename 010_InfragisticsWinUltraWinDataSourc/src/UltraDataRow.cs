#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using Infragistics.Shared.Serialization;
#endregion // Using directives

namespace Infragistics.Win.UltraWinDataSource
{
	/// <summary>
	/// Represents a row in the UltraDataSource.
	/// </summary>	
	[Serializable]		
	[TypeConverter( typeof( UltraDataRowTypeConverter ) )]
	public class UltraDataRow : 
		IEditableObject, System.Runtime.Serialization.ISerializable
	{
		#region Nested classes

		/// <summary>
		/// Defines the design-time converter to convert the data row object to and from strings.
		/// </summary>
		public sealed class UltraDataRowTypeConverter : TypeConverter
		{
			/// <summary>
			/// Indicates if the converter can convert the object to the specified desintation type.
			/// </summary>
			/// <param name="context">Context</param>
			/// <param name="destinationType">Destination type such as InstanceDescriptor.</param>
			/// <returns>Returns true if the converter can convert the given object to destination type such as
			/// InstanceDescriptor.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Converts the UltraDataRow object to a string representation.
			/// </summary>
			/// <param name="context">Context</param>
			/// <param name="culture">Culture</param>
			/// <param name="value">Value to convert</param>
			/// <param name="destinationType">Destination type</param>
			/// <returns>String representation of the UltraDataRow object.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == null)
					throw new ArgumentNullException("destinationType");

				if ( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)
					&& value is UltraDataRow )
				{
					UltraDataRow dr = value as UltraDataRow;

					// The constructor overload is picked from two facts: whether the band has
					// child bands and whether the Tag should be serialized. The argument list
					// built below must match the chosen signature exactly.
					bool hasChildren = dr.Band.ChildBands.Count > 0;
					System.Reflection.ConstructorInfo ci = null;
					if ( dr.ShouldSerializeTag() )
					{
						if ( hasChildren )
							ci = typeof( UltraDataRow ).GetConstructor( new Type[] { typeof( object[] ), typeof( object[] ), typeof( object ) } );
						else
							ci = typeof( UltraDataRow ).GetConstructor( new Type[] { typeof( object[] ), typeof( object ) } );
					}
					else
					{
						if ( hasChildren )
							ci = typeof( UltraDataRow ).GetConstructor( new Type[] { typeof( object[] ), typeof( object[] ) } );
						else
							ci = typeof( UltraDataRow ).GetConstructor( new Type[] { typeof( object[] ) } );
					}

					if ( null != ci )
					{
						ArrayList arrValues = new ArrayList( );

						foreach ( UltraDataColumn col in dr.Band.Columns )
						{
							// Only cached values are written, as alternating key and value. Values
							// that come from CellDataRequested or the column default are not
							// persisted.
							if ( dr.IsCellValueCached( col ) )
							{
								arrValues.Add( col.Key );
								arrValues.Add( dr.GetCellValue( col, false, false ) );
							}
						}

						object[] childIslandsAndRowsTuple = null;
						if ( hasChildren )
						{
							// Holds one key and child rows pair per child band. For example, 2
							// child bands give an array of length 4.
							childIslandsAndRowsTuple = new object[ dr.Band.ChildBands.Count * 2 ];
							for ( int i = 0; i < childIslandsAndRowsTuple.Length; i += 2 )
							{
								string childBandKey = dr.Band.ChildBands[ i / 2 ].Key;
								childIslandsAndRowsTuple[ i ] = childBandKey;
								// GetChildRows allocates the child collection if it does not exist
								// yet, so converting a row can create empty child collections.
								childIslandsAndRowsTuple[ i + 1 ] = dr.GetChildRows( childBandKey );
							}
						}

						if ( dr.ShouldSerializeTag() )
						{
							if ( hasChildren )
								return new System.ComponentModel.Design.Serialization.InstanceDescriptor( ci, new object[] { 
									arrValues.ToArray( ), childIslandsAndRowsTuple, dr.Tag }, true );
							else
								return new System.ComponentModel.Design.Serialization.InstanceDescriptor( ci, new object[] { 
									arrValues.ToArray( ), dr.Tag }, true );
						}
						else
						{
							if ( hasChildren )
								return new System.ComponentModel.Design.Serialization.InstanceDescriptor( ci, new object[] { 
									arrValues.ToArray( ), childIslandsAndRowsTuple }, true );
							else
								return new System.ComponentModel.Design.Serialization.InstanceDescriptor( ci, new object[] { 
									arrValues.ToArray( ) }, true );
						}
					}
				}
				// This is reached for every other destination type, and for InstanceDescriptor
				// when no matching constructor is found.
				return base.ConvertTo (context, culture, value, destinationType);
			}
		}

		private class DataRowDeserializationData
		{
			public object Tag;
			public object[] childIslands;
			public object[] rowData;
		}

		#endregion // Nested classes

		#region Member variables

		private const string COLUMNKEY_SERIALIZATION_PREFIX = "Column_Key_";
		private const string CHILDROWS_SERIALIZATION_PREFIX = "Child_Band_";

		private UltraDataRowsCollection parentCollection;
		private object tag;
		internal object sparseArrayOwnerData;
		private RowStatusFlags bitFlags;

		/// <summary>
		/// This key is declared and never used here.
		/// </summary>
		private static readonly object BEGINEDIT_BACKUP_ENTRY_KEY = new object( );
		#endregion // Member variables

		#region Constructors

		internal UltraDataRow( UltraDataRowsCollection parentCollection )
		{
			SetBackwardPointers( parentCollection );
		}

		// FXCop - mark these as EditorBrowsable(Never) because nobody should use these
		[EditorBrowsable( EditorBrowsableState.Never )]
		public UltraDataRow( object[] rowData, object[] childIslands, object tag )
		{
			// Constructor used by designer-generated code and deserialization. The row has no
			// parent collection yet, so the values are parked in the tag as
			// DataRowDeserializationData and are only applied in OnDeserializationComplete, once
			// the band and its columns can be reached.
			DataRowDeserializationData rowDeserializationData = new DataRowDeserializationData( );
			rowDeserializationData.Tag = tag;
			rowDeserializationData.rowData = rowData;
			// A single null entry for childIslands is treated the same as no child islands. Any
			// other array is taken as alternating child band key and child rows collection.
			if ( null != childIslands && 1 == childIslands.Length && null == childIslands[0] )
				childIslands = null;
			rowDeserializationData.childIslands = childIslands;
			this.tag = rowDeserializationData;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public UltraDataRow( object[] rowData, object[] childIslands )
			: this( rowData, childIslands, null )
		{
		}
		
		[EditorBrowsable( EditorBrowsableState.Never )]
		public UltraDataRow( object[] rowData )
			: this( rowData, null, null )
		{
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public UltraDataRow( object[] rowData, object tag )
			: this( rowData, null, tag )
		{
		}

		#endregion // Constructors

		#region PublicProperties

		/// <summary>
		/// Retrieves the parent band.
		/// </summary>
		public UltraDataBand Band
		{
			get
			{
				return this.ParentCollection.Band;
			}
		}
		
		/// <summary>
		/// Returns the parent collection.
		/// </summary>
		public UltraDataRowsCollection ParentCollection
		{
			get
			{
				return this.parentCollection;
			}
		}

		/// <summary>
		/// Returns the parent row.
		/// </summary>
		public UltraDataRow ParentRow
		{
			get
			{
				return this.ParentCollection.ParentRow;
			}
		}

		/// <summary>
		/// Returns the datasource to which this row belongs.
		/// </summary>
		public UltraDataSource DataSource
		{
			get
			{
				return this.ParentCollection.DataSource;
			}
		}

		/// <summary>
		/// Returns or sets any user-defined value.
		/// </summary>
		public object Tag
		{
			get
			{
				return tag;
			}
			set
			{
				tag = value;
			}
		}
		
		// Added serialization methods to not serialize the Tag property when it's not serializable.
		//
		/// <summary>
		/// Determines whether Tag property should be serialized. This is called by objects serializing environment
		/// such as the forms designer.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeTag( )
		{
			// Null and empty string tags are not written. Other values are written only if Utils
			// accepts them as serializable.
			if ( null == this.tag )
				return false;

			if ( this.tag is string )
				return ((string)this.tag).Length > 0;

			return Utils.IsSafelySerializable( tag );
		}

		/// <summary>
		/// Returns the index of this row in the parent rows collection.
		/// </summary>
		public int Index
		{
			get 
			{
				return this.ParentCollection.IndexOf( this );
			}
		}

		/// <summary>
		/// Return the value of a cell in this row specified by the index
		/// of the column of that cell.
		/// </summary>
		public object this[ int columnIndex ]
		{
			get
			{
				return this[ this.Band.Columns[ columnIndex ] ];
			}
			set
			{
				this[ this.Band.Columns[ columnIndex ] ] = value;
			}
		}

		/// <summary>
		/// Return the value of a cell in this row specified by the key
		/// of the column of that cell.
		/// </summary>
		public object this[ string columnKey ]
		{
			get
			{
				return this[ this.Band.Columns[ columnKey ] ];
			}
			set
			{
				this[ this.Band.Columns[ columnKey ] ] = value;
			}
		}

		/// <summary>
		/// Return the value of a cell in this row specified by the column of that cell.
		/// </summary>
		public object this[ UltraDataColumn column ]
		{
			get
			{
				return this.GetCellValue( column, true, false );
			}
			set
			{
				this.SetCellValue( column, value, true, false );
			}
		}
		#endregion // PublicProperties

		#region PublicMethods

		#region GetCellValue Methods

		/// <summary>
		/// Returns the value of the cell specified by the index of the column for that cell.
		/// </summary>		
		public object GetCellValue( int columnIndex ) 
		{
			return this.GetCellValue( columnIndex, false );
		}

		/// <summary>
		/// Returns the value of the cell specified by the key of the column for that cell.
		/// </summary>		
		public object GetCellValue( string columnKey ) 
		{
			return this.GetCellValue( columnKey, false );
		}

		/// <summary>
		/// Returns the value of the cell specified by the column for that cell.
		/// </summary>		
		public object GetCellValue( UltraDataColumn column ) 
		{
			return this.GetCellValue( column, false );
		}

		/// <summary>
		/// Returns the value of the cell specified by the index of the column for that cell.
		/// </summary>		
		public object GetCellValue( int columnIndex, bool raiseCellDataRequestedEvent ) 
		{
			return this.GetCellValue( this.Band.Columns[ columnIndex ], raiseCellDataRequestedEvent );
		}

		/// <summary>
		/// Returns the value of the cell specified by the key of the column for that cell.
		/// </summary>		
		public object GetCellValue( string columnKey, bool raiseCellDataRequestedEvent ) 
		{
			return this.GetCellValue( this.Band.Columns[ columnKey ], raiseCellDataRequestedEvent );
		}

		/// <summary>
		/// Returns the value of the cell specified by the column for that cell.
		/// </summary>		
		public object GetCellValue( UltraDataColumn column, bool raiseCellDataRequestedEvent ) 
		{
			return this.GetCellValue( column, true, raiseCellDataRequestedEvent );
		}
		#endregion // GetCellValue Methods

		#region SetCellValue Methods
		/// <summary>
		/// Sets the value of the cell specified by the index of the column for that cell.
		/// </summary>		
		public void SetCellValue( int columnIndex, object value )
		{
			this.SetCellValue( columnIndex, value, false );
		}

		/// <summary>
		/// Sets the value of the cell specified by the key of the column for that cell.
		/// </summary>		
		public void SetCellValue( string columnKey, object value )
		{
			this.SetCellValue( columnKey, value, false );
		}

		/// <summary>
		/// Sets the value of the cell specified by the column for that cell.
		/// </summary>		
		public void SetCellValue( UltraDataColumn column, object value )
		{
			this.SetCellValue( column, value, false );
		}

		/// <summary>
		/// Sets the value of the cell specified by the index of the column for that cell.
		/// </summary>		
		public void SetCellValue( int columnIndex, object value, bool raiseCellUpdateEvents )
		{
			this.SetCellValue( this.Band.Columns[ columnIndex ], value, raiseCellUpdateEvents );
		}

		/// <summary>
		/// Sets the value of the cell specified by the key of the column for that cell.
		/// </summary>		
		public void SetCellValue( string columnKey, object value, bool raiseCellUpdateEvents )
		{
			this.SetCellValue( this.Band.Columns[ columnKey ], value, raiseCellUpdateEvents );
		}

		/// <summary>
		/// Sets the value of the cell specified by the column for that cell.
		/// </summary>		
		public void SetCellValue( UltraDataColumn column, object value, bool raiseCellUpdateEvents )
		{
			this.SetCellValue( column, value, true, raiseCellUpdateEvents );
		}
		#endregion // SetCellValue Methods

		/// <summary>
		/// Returns the rows collection of the child band specified by the key.
		/// </summary>
		/// <param name="childBandKey">Key of the child band to retrieve</param>
		public UltraDataRowsCollection GetChildRows( string childBandKey ) 
		{
			return this.GetChildRows( this.Band.ChildBands[ childBandKey ] );
		}

		/// <summary>
		/// Returns the rows collection of the child band specified by the index.
		/// </summary>
		/// <param name="childBandIndex">Index of the child band to retrieve</param>
		public UltraDataRowsCollection GetChildRows( int childBandIndex ) 
		{
			return this.GetChildRows( this.Band.ChildBands[ childBandIndex ] );
		}

		/// <summary>
		/// Returns the rows collection of the child band specified by the child band object.
		/// </summary>
		/// <param name="childBand">Child band whose rows collection is to be retrived</param>
		public UltraDataRowsCollection GetChildRows( UltraDataBand childBand )
		{
			return this.GetChildRows( childBand, true, true );
		}

		/// <summary>
		/// Removes the cached value of the cell as identified by the column.
		/// </summary>
		/// <param name="columnIndex">Index of the column.</param>
		public void ResetCachedValue( int columnIndex )
		{
			this.ResetCachedValue( this.Band.Columns[ columnIndex ] );
		}

		/// <summary>
		/// Removes the cached value of the cell as identified by the column.
		/// </summary>
		/// <param name="columnKey">Key of the column.</param>
		public void ResetCachedValue( string columnKey )
		{
			this.ResetCachedValue( this.Band.Columns[ columnKey ] );
		}

		/// <summary>
		/// Removes the cached value of the cell as identified by the column.
		/// </summary>
		/// <param name="column">Column for which to remove the cached value.</param>
		public void ResetCachedValue( UltraDataColumn column )
		{
			this.ClearCellValue( column );
		}

		/// <summary>
		/// Removes the cached values of all cells in this row including all the child rows if there are any.
		/// </summary>
		public void ResetCachedValues( )
		{
			if ( null != this.parentCollection )
				this.parentCollection.ClearCellValues( this );
		}

		#endregion // PublicMethods

		#region InternalMethods

		#region IsStillValid

		internal bool IsStillValid
		{
			get
			{
				// A row is valid only while its collection is still valid and still contains it.
				// IndexOf returns -1 once the row has been removed.
				return null != this.ParentCollection 
					&& this.ParentCollection.IsStillValid 
					&& this.Index > -1;
			}
		}

		#endregion // IsStillValid

		#region ItemChangedNotificationSuspended

		internal bool ItemChangedNotificationSuspended
		{
			get
			{
				// The flag is tested through byte casts, so RowStatusFlags values must fit in a
				// byte.
				return ( 0 != ( (byte)RowStatusFlags.ItemChangedNotificationSuspended & (byte)this.bitFlags ) );
			}
			set
			{
				if ( value )
					this.bitFlags |= RowStatusFlags.ItemChangedNotificationSuspended;
				else
					this.bitFlags &= (RowStatusFlags)( ~ (byte)RowStatusFlags.ItemChangedNotificationSuspended );
			}
		}

		#endregion // ItemChangedNotificationSuspended

		#region SetBackwardPointers

		private void SetBackwardPointers( UltraDataRowsCollection parentCollection )
		{
			if ( null == parentCollection )
				throw new ArgumentNullException( "parentCollection" );
			
			this.parentCollection = parentCollection;
		}

		#endregion // SetBackwardPointers

		#region OnDeserializationComplete

		/// <summary>
		/// Attaches the row to its collection and then replays the parked data. The collection must
		/// be set first, since Band, SetCellValue and GetChildRows all go through ParentCollection.
		/// </summary>
		internal void OnDeserializationComplete( UltraDataRowsCollection parentCollection )
		{
			SetBackwardPointers( parentCollection );

			if ( this.tag is DataRowDeserializationData )
			{
				DataRowDeserializationData rowDeserializationData = (DataRowDeserializationData)this.tag;
				
				// Retrieve the original tag from the rowdeserializationData.
				//
				this.tag = rowDeserializationData.Tag;

				for ( int i = 0; i < rowDeserializationData.rowData.Length; i += 2 )
				{
					string columnKey = rowDeserializationData.rowData[i].ToString( );
					object columnValue = rowDeserializationData.rowData[ i + 1 ];

					// Events are not raised while restoring, and the column is not required to
					// throw. A serialized key with no matching column therefore depends on how
					// Columns[key] behaves.
					this.SetCellValue( this.Band.Columns[ columnKey ], columnValue, false, false );
				}
				if ( null != rowDeserializationData.childIslands )
				{
					for ( int i = 0; i < rowDeserializationData.childIslands.Length; i += 2 )
					{
						string key = rowDeserializationData.childIslands[i].ToString( );
						// The deserialized collection only supplies the data. The live child
						// collection, which is allocated on demand, takes over its rows and is
						// linked to this row and the child band.
						UltraDataRowsCollection childRows = (UltraDataRowsCollection)rowDeserializationData.childIslands[ i + 1 ];
						UltraDataRowsCollection myChildRows = this.GetChildRows( key );
						myChildRows.OnDeserializationComplete( this.Band.ChildBands[ key ], this, childRows );
					}
				}
			}
		}

		#endregion // OnDeserializationComplete

		#region GetChildRows

		internal UltraDataRowsCollection GetChildRows( UltraDataBand childBand, bool allocateIfNecessary, bool throwException )
		{
			// Verify that childBand is actually a child band.
			// NOTE: coded as "if valid" instead of "if invalid" to calm FxCop.
			bool isValidChildBand = this.Band.ValidateChildBand( childBand, throwException );
			if ( isValidChildBand )
				return this.ParentCollection.GetChildRows( this, childBand, allocateIfNecessary );
			else
				return null;
		}
		#endregion // GetChildRows
		
		#region GetCellValue

		internal object GetCellValue( UltraDataColumn column, bool throwInvalidColumnException, bool fireCellDataRequestedEvent )
		{
			return this.GetCellValue( column, throwInvalidColumnException, fireCellDataRequestedEvent, true );
		}

		/// <summary>
		/// When validateColumn is false, the column check is skipped. SetCellValue relies on this
		/// after it has already validated the column itself.
		/// </summary>
		private object GetCellValue( UltraDataColumn column, bool throwInvalidColumnException, bool fireCellDataRequestedEvent, bool validateColumn )
		{
			if ( null == this.parentCollection )
				return null;

			if ( validateColumn && !this.Band.ValidateColumn( column, throwInvalidColumnException ) )
				return null; 

			// A null result from the cache means that nothing is cached. A stored null is not
			// possible, because setting null clears the entry instead.
			object cachedValue = this.ParentCollection.GetCellValue( this, column );
			
			if ( null != cachedValue )
				return cachedValue;

			if ( fireCellDataRequestedEvent )
			{
				UltraDataSource ds = this.DataSource;

				if ( null != ds )
				{
					CellDataRequestedEventArgs e = new CellDataRequestedEventArgs( this, column );
					
					ds.FireEvent( DataSourceEventIds.CellDataRequested, e );
				
					// The handler decides what gets cached. If CacheData is set with null data,
					// any cached value is removed, so the next read raises the event again.
					if ( e.CacheData )
					{
						if ( null != e.Data )
							this.ParentCollection.SetCellValue( this, column, e.Data );
						else
							this.ClearCellValue( column );
					}

					if ( null != e.Data )
						return e.Data;
				}
			}

			// Reached when nothing is cached and no event data was supplied, including when events
			// are off or the row has no DataSource.
			return column.DefaultValue;
		}

		#endregion // GetCellValue

		#region ClearCellValue

		internal void ClearCellValue( UltraDataColumn column )
		{
			if ( null != this.parentCollection )
				this.parentCollection.ClearCellValue( this, column );
		}

		#endregion // ClearCellValue

		#region SetCellValue

		/// <summary>
		/// The order of steps is: validate, convert, skip if unchanged, raise the Updating event
		/// (which can cancel or replace the value), store or clear, raise Updated, then send the
		/// binding-list notice.
		/// </summary>
		internal void SetCellValue( UltraDataColumn column, object value, bool throwInvalidColumnException, bool fireCellUpdateEvents )
		{
			if ( !this.Band.ValidateColumn( column, throwInvalidColumnException ) )
				return; 

			object convertedValue = column.ConvertToDataType( value );
			object existingCachedValue = this.GetCellValue( column, false, false, false );

			// If the new value is same as the existing cached value, then don't do anything.
			//
			if ( null != existingCachedValue && null != convertedValue
				&& existingCachedValue.GetType( ) == convertedValue.GetType( )
				&& existingCachedValue.Equals( convertedValue ) 
				&& this.IsCellValueCached( column ) )
				return;
			
			bool cacheData = true;

			if ( fireCellUpdateEvents && null != this.DataSource )
			{
				CellDataUpdatingEventArgs e = new CellDataUpdatingEventArgs( this, column, convertedValue );
				this.DataSource.FireEvent( DataSourceEventIds.CellDataUpdating, e );

				if ( e.Cancel )
					return;

				// The handler's NewValue is stored as given, without going through
				// ConvertToDataType again.
				convertedValue = e.NewValue;
				cacheData = e.CacheData;
			}

			// Null, or a handler that turns caching off, removes the cached entry instead of
			// storing a value. Later reads then fall back to CellDataRequested or the column
			// default.
			if ( cacheData && null != convertedValue )
				this.ParentCollection.SetCellValue( this, column, convertedValue );
			else
				this.ClearCellValue( column );

			if ( fireCellUpdateEvents && null != this.DataSource )
			{
				CellDataUpdatedEventArgs e = new CellDataUpdatedEventArgs( this, column, convertedValue );
				this.DataSource.FireEvent( DataSourceEventIds.CellDataUpdated, e );
			}

			// call the FireBindingList_ItemChanged to notify of any changes
			if ( !ItemChangedNotificationSuspended )
				this.ParentCollection.FireBindingList_ItemChanged( this, column );

		}

		#endregion // SetCellValue

		#region IsCellValueCached

		internal bool IsCellValueCached( UltraDataColumn column )
		{
			return null != this.ParentCollection && this.ParentCollection.IsCellValueCached( this, column );
		}

		#endregion // IsCellValueCached

		#region FireInitializeDataRow

		internal void FireInitializeDataRow( )
		{
			UltraDataSource ds =  this.DataSource;

			// Rows in the data source's dummy collection never raise row events. The same check
			// guards BeginEdit, CancelEdit and EndEdit.
			if ( null != ds && ds.dummyRowsCollection != this.parentCollection )
				ds.FireEvent( DataSourceEventIds.InitializeDataRow, new InitializeDataRowEventArgs ( this ) );
		}

		#endregion FireInitializeDataRow

		#region IsInEdit
		
		internal bool IsInEdit
		{
			get
			{
				return 0 != ( bitFlags & RowStatusFlags.IsInEdit );
			}
			set
			{
				if ( value )
					bitFlags |= RowStatusFlags.IsInEdit;
				else
					bitFlags &= ~RowStatusFlags.IsInEdit;
			}
		}

		#endregion // IsInEdit

		#region IsAddRow

		internal bool IsAddRow
		{
			get
			{
				return null != this.parentCollection 
					&& this == this.parentCollection.lastAddedRow;
			}
		}
		#endregion // IsAddRow

		#endregion // InternalMethods

		#region IEditableObject Implementation

		void IEditableObject.BeginEdit()
		{
			if ( !this.IsInEdit )
			{
				// The edit state and the backup are set in finally, so they still happen if a
				// RowBeginEdit handler throws. The exception still propagates to the caller.
				try
				{
					UltraDataSource ds = this.DataSource;

					if ( null != ds && ds.dummyRowsCollection != this.parentCollection )
						ds.FireEvent( DataSourceEventIds.RowBeginEdit, new RowBeginEditEventArgs( this ) );
				}
				finally
				{
					this.IsInEdit = true;
					if ( null != this.ParentCollection )
						this.ParentCollection.BackupCellValues( this );
				}
			}
		}

		void IEditableObject.CancelEdit()
		{
			if ( this.IsInEdit )
			{
				// IsAddRow is read before any state is changed, because the later steps could
				// change what lastAddedRow refers to.
				bool isAddRow = this.IsAddRow;

				this.IsInEdit = false;

				// The backed-up values are restored before the backup is cleared, and both happen
				// before RowCancelEdit is raised, so handlers see the restored values.
				if ( null != this.ParentCollection )
					this.ParentCollection.RestoreBackupCellValues( this );
				
				if ( null != this.ParentCollection )
					this.ParentCollection.ClearBackupCellValues( this );

				UltraDataSource ds = this.DataSource;

				if ( null != ds && ds.dummyRowsCollection != this.parentCollection )
					ds.FireEvent( DataSourceEventIds.RowCancelEdit, new RowCancelEditEventArgs ( this ) );

				// To fix the exception thrown when canceling edit on an add-row, remove
				// the row if it's an add-row.
				//
				if ( isAddRow )
				{
					// If it's the only row in the band, remember the child rows collections
					// before the row and its child rows are removed.
					//
					if ( this.ParentCollection.Count <= 1 && null != this.Band )
					{
						// When the add-row is the last row, its child collections are kept only
						// through a weak reference on each child band, so they can still be used
						// for notifications after the row is removed.
						foreach ( UltraDataBand cb in this.Band.ChildBands )
						{
							UltraDataRowsCollection childRows = this.GetChildRows( cb, false, false );

							if ( null != childRows )
								cb.tempNotificationRowsCollection = new WeakReference( childRows );
						}
					}

					((System.Collections.IList)this.parentCollection).Remove( this );
				}
			}
		}

		void IEditableObject.EndEdit()
		{
			if ( this.IsInEdit )
			{
				this.IsInEdit = false;

				if ( null != this.ParentCollection )
					this.ParentCollection.ClearBackupCellValues( this );

				// Clearing the add-row state happens after the backup is cleared and before
				// RowEndEdit is raised.
				if ( null != this.ParentCollection )
					this.ParentCollection.ClearIfAddRow( this );

				UltraDataSource ds = this.DataSource;

				if ( null != ds && ds.dummyRowsCollection != this.parentCollection )
					ds.FireEvent( DataSourceEventIds.RowEndEdit, new RowEndEditEventArgs ( this ) );
			}
		}

		#endregion IEditableObject Implementation

		#region Other

		#region Serialization Code

		/// <summary>
		/// Derived classes should override this method if they serialize any custom data.
		/// </summary>
		[System.Security.Permissions.SecurityPermissionAttribute( 
		System.Security.Permissions.SecurityAction.LinkDemand, 
		Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
		protected virtual void GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
		}

		[System.Security.Permissions.SecurityPermissionAttribute( 
		System.Security.Permissions.SecurityAction.LinkDemand, 
		Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
		void System.Runtime.Serialization.ISerializable.GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			// The order of entries is: cached cells, child row collections for every child band,
			// Tag, and last the overridable GetObjectData. The deserialization constructor tells
			// entries apart by their name prefix, not by order.
			foreach ( UltraDataColumn col in this.Band.Columns )
			{
				if ( this.IsCellValueCached( col ) )
				{
					// Serialize only the cached values.
					//
					Utils.SerializeObjectProperty( info, COLUMNKEY_SERIALIZATION_PREFIX + col.Key,
						this.GetCellValue( col, false, false ) );
				}
			}

			foreach ( UltraDataBand cb in this.Band.ChildBands )
			{
				// GetChildRows(string) allocates if needed, so every child band is written, even
				// one with no rows.
				Utils.SerializeProperty( info, CHILDROWS_SERIALIZATION_PREFIX + cb.Key,
					this.GetChildRows( cb.Key ) );
			}

			if ( this.ShouldSerializeTag( ) )
				Utils.SerializeObjectProperty( info, "Tag", this.tag);

			// Call GetObjectData at the end to make sure that this gets serialized last so 
			// when deserializing, if GetObectData of the derived class tries to access the 
			// cell values, we don't throw an exception.
			//
			this.GetObjectData( info, context );
		}

		/// <summary>
		/// Binary deserialization constructor. Like the designer constructors, it only collects the
		/// data into a DataRowDeserializationData kept in the tag; cell values are set later by
		/// OnDeserializationComplete.
		/// </summary>
		protected UltraDataRow ( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			string columnKey; string childBandKey;
			DataRowDeserializationData d = new DataRowDeserializationData( );

			ArrayList colsList = new ArrayList( );
			ArrayList childBandsList = new ArrayList( );
			System.Runtime.Serialization.SerializationInfoEnumerator e = info.GetEnumerator();

			// Store all the cell values in a DataRowDeserializationData.rowData array. The order
			// will be, key1, value1, key2, value2, etc....
			//
			while ( e.MoveNext( ) )
			{
				System.Runtime.Serialization.SerializationEntry entry = e.Current;
				object val = Utils.DeserializeObjectProperty( entry );
                // An entry only counts as a cell value when its name is longer than the prefix, so
                // an entry named exactly "Column_Key_" with an empty key is ignored. Child band
                // entries follow the same rule below.
                if (entry.Name.Length > COLUMNKEY_SERIALIZATION_PREFIX.Length &&
                    entry.Name.Substring(0, COLUMNKEY_SERIALIZATION_PREFIX.Length) == COLUMNKEY_SERIALIZATION_PREFIX)
                {
                    columnKey = entry.Name.Substring(COLUMNKEY_SERIALIZATION_PREFIX.Length);
                    colsList.Add(columnKey);
                    colsList.Add(val);
                }
                else if (entry.Name.Length > CHILDROWS_SERIALIZATION_PREFIX.Length &&
                    entry.Name.Substring(0, CHILDROWS_SERIALIZATION_PREFIX.Length) == CHILDROWS_SERIALIZATION_PREFIX)
                {
                    childBandKey = entry.Name.Substring(CHILDROWS_SERIALIZATION_PREFIX.Length);
                    childBandsList.Add(childBandKey);
                    childBandsList.Add(val);
                }
                else
                {
				    string key = entry.Name;
				    if ( key == "Tag" )
				    {
					    this.tag = Utils.DeserializeObjectProperty( entry );
					    d.Tag = this.tag;
				    }
                }
			}

			// rowData and childIslands alternate key and value, for example { "Name", "Bob",
			// "Age", 5 }, which is why the consumers step through them by 2.
			d.rowData = colsList.ToArray( );
			d.childIslands = childBandsList.ToArray( );
			// This overwrites the Tag set above. The real Tag is restored from d.Tag in
			// OnDeserializationComplete.
			this.tag = d;
		}

		#endregion // Serialization Code

		#endregion // Other
	}
}
