using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDataSource
{
    /// <summary>
    /// A collection of data columns.
    /// </summary>
    [Serializable]
    [ Editor( typeof(UltraDataColumnsCollection.UltraDataColumnsCollectionUITypeEditor), typeof(UITypeEditor) ) ]
    [TypeConverter(typeof(UltraDataColumnsCollection.UltraDataColumnsCollectionConverter))]
	public class UltraDataColumnsCollection : KeyedSubObjectsCollectionBase, ISerializable, IDeserializationCallback
    {	
		#region UltraDataColumnsCollectionUITypeEditor

		/// <summary>
		/// UITypeEditor for the columns collection. It doesn't provide UI.
		/// </summary>
        public sealed class UltraDataColumnsCollectionUITypeEditor : UITypeEditor
        {
			/// <summary>
			/// Overridden. Returns the EditStyle to use with the property browser.
			/// </summary>
			/// <param name="context"></param>
			/// <returns></returns>
			public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			{
				// Attaches an editor that offers neither a drop-down nor a dialog for the
				// collection.
				return UITypeEditorEditStyle.None;
			}
        }

		#endregion UltraDataColumnsCollectionUITypeEditor

        #region UltraDataColumnPropertyDescriptor

        /// <summary>
        /// Inside UltraDataColumnsCollection this private nested type hides the public
        /// UltraDataColumnPropertyDescriptor of the same name. It only serves the property grid:
        /// GetValue returns the column whatever the component, SetValue is ignored, and
        /// ShouldSerializeValue is false, so these entries are never persisted.
        /// </summary>
        private class UltraDataColumnPropertyDescriptor : PropertyDescriptor
        {
            UltraDataColumn column;
            string          name;

            public UltraDataColumnPropertyDescriptor(UltraDataColumn column, string name)
                : base(name, null)
            {
                this.column = column;
                this.name   = name;
            }

            public override string Category
            {
                get
                {
                    return typeof(UltraDataColumn).Name;
                }
            }

            public string ResourceName
            {
                get
                {
                    return this.name;
                }
                // Changes only this field; the descriptor's Name keeps the value given to the base
                // constructor.
                set
                {
                    this.name = value;
                }
            }

            public object ResourceValue
            {
                get
                {
                    return column;
                }
            }

            public override Type ComponentType
            {
                get
                {
                    return typeof(UltraDataColumn);
                }
            }

            public override bool IsReadOnly
            {
                get
                {
                    return false;
                }
            }

            public override Type PropertyType
            {
                get
                {
                    return typeof(UltraDataColumn);
                }
            }

            public override bool CanResetValue(object component)
            {
                return true;
            }

            public override object GetValue(object component)
            {
                return column;
            }

            public override void ResetValue(object component)
            {
                this.column.Reset();
            }

            public override void SetValue(object component, object value)
            {
            }

            public override bool ShouldSerializeValue(object component)
            {
                return false;
            }
        }

        #endregion // UltraDataColumnPropertyDescriptor

        #region UltraDataColumnsCollectionConverter
        /// <summary>
        /// Type converter for the columns collection.
        /// </summary>
        public class UltraDataColumnsCollectionConverter : TypeConverter
        {
			/// <summary>
			/// Initializes a new instance of the <see cref="UltraDataColumnsCollectionConverter"/> class.
			/// </summary>
			public UltraDataColumnsCollectionConverter()
			{
			}

			/// <summary>
			/// Overridden. 
			/// </summary>
			/// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
			/// <returns>
			/// 	<see langword="true"/> if the <see cref="M:System.ComponentModel.TypeConverter.GetProperties(System.Object)"/> method should be called to find the properties of this object; otherwise, <see langword="false"/>.
			/// </returns>
			public override bool GetPropertiesSupported(ITypeDescriptorContext context)
			{
				return true;
			}

			/// <summary>
			/// Overridden. 
			/// </summary>
			/// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
			/// <param name="value">An <see cref="T:System.Object"/> that specifies the type of array for which to get properties.</param>
			/// <param name="attributes">An array of type <see cref="T:System.Attribute"/> that is used as a filter.</param>
			/// <returns>
			/// A <see cref="T:System.ComponentModel.PropertyDescriptorCollection"/> with the properties that are exposed for this data type, or null if there are no properties.
			/// </returns>
			public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
            {
				// Stays null for a null or empty collection, so the grid shows no child
				// properties.
				PropertyDescriptorCollection	props = null;
                UltraDataColumnsCollection      columns = value as UltraDataColumnsCollection;

                if (columns != null && columns.Count > 0)
                {
					// First, we need to create a array of appropriate objects.
					//
					int						count = columns.Count;
					PropertyDescriptor[]	propArray  = new PropertyDescriptor[count];
                    int                     i = 0;

					foreach ( UltraDataColumn column in columns )
					{
                        // Names are "index - key", e.g. "2 - Price", or just "2" when the key is
                        // empty. The index prefix keeps names distinct and in list order. 3 is
                        // only the starting capacity.
                        StringBuilder name = new StringBuilder(3);
                        name.Append(i);
                        string key = column.Key;
                        
                        if (key != null && key.Length > 0)
                        {
                            name.Append(" - ");
                            name.Append(key);
                        }

						propArray[i]  = new UltraDataColumnPropertyDescriptor(column, name.ToString());

						i++;
					}

					props  = new PropertyDescriptorCollection(propArray);
				}
				return props;
            }
        }
        #endregion

        private UltraDataBand band = null;

		private int initialCapacity = 5;

        private ArrayList columnsForDeserializationCallBack;

        internal ArrayList listInternal;

		/// <summary>
		/// Initializes an UltraDataColumnsCollection
		/// </summary>
		/// <param name="band"></param>
		internal UltraDataColumnsCollection(UltraDataBand band)
		{
			this.band = band;

            this.listInternal = this.List;

		}

		/// <summary>
		/// Returns the initial capacity of the collection
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}

		/// <summary>
		/// Returns a read-only indicator for the collection
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{	
				return false;
			}
		}

		/// <summary>
		/// Returns true if the collection allows duplicate keys. False if not.
		/// </summary>
		public override bool AllowDuplicateKeys
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Returns true if the collection allows empty column keys. False if not.
		/// </summary>
		public override bool AllowEmptyKeys
		{
			get
			{
				return false;
			}
		}

        #region Band
        /// <summary>
		/// Returns the band that this collection is assoicated with. Read-only
        /// </summary>
        [ Browsable(false) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public UltraDataBand Band
        {
            get 
            { 
                return this.band;
            }
        }

        #endregion Band

        #region Columns

        /// <summary>
        /// Indexer
        /// </summary>
        public UltraDataColumn this[string columnKey]
        {
            get
            {
                return (UltraDataColumn)this.GetItem(columnKey);
            }
        }

		/// <summary>
		/// Indexer
		/// </summary>
		public UltraDataColumn this[int index]
		{
			get
			{
				return (UltraDataColumn)this.GetItem(index);
			}
		}

        /// <summary>
		/// Adds new column to the collection. Returns the new column or null on failure.
		/// </summary>
		public UltraDataColumn Add(string columnKey, Type dataType)
		{
            return this.Insert(this.Count, columnKey, dataType);
        }

		/// <summary>
		/// Adds new column to the collection. Returns the new column or null on failure.
		/// </summary>
		public UltraDataColumn Add(string columnKey)
		{
			// A column added without a type holds strings.
			return this.Add(columnKey, typeof(string));
		}

        /// <summary>
        /// Inserts new column into the collection. Returns the new column or null on failure.
        /// </summary>
		public UltraDataColumn Insert(int index, string columnKey, Type dataType)
        {
            UltraDataSource dataSource = this.DataSource;
    
            // Runs before the column is created or inserted, so if it throws, the collection is
            // unchanged.
            UltraDataSource.ValidateBindingNotificationsNotSuspended(dataSource);

            UltraDataColumn column = new UltraDataColumn(this, columnKey, dataType);

            this.InternalInsert(index, column);

            // Without a band no PropertyDescriptorAdded event is raised; the Added notification
            // below is still sent.
            if ( null != this.Band )
            {                
                // hookup property descriptors
                this.Band.FireBindingList_DataStructureChanged( ListChangedType.PropertyDescriptorAdded, column.PropertyDescriptor );
            }

            this.NotifyPropChange(  PropertyIds.Added );

            return column;
		}

        /// <summary>
		/// Removes column from the collection
        /// </summary>
		public void Remove(string columnKey)
		{
            this.Remove( this[columnKey] );
		}

		/// <summary>
		/// Removes a column from the collection
		/// </summary>
		public void Remove(UltraDataColumn column)
		{
            UltraDataSource dataSource = this.DataSource;

            UltraDataSource.ValidateBindingNotificationsNotSuspended(dataSource);

            // Removing a column that is not in the collection does nothing and raises no
            // notification.
            if (this.Contains(column))
            {
                // Unhooked before removal so the removed column no longer forwards its property
                // changes into this collection.
                column.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                this.InternalRemove(column);

                if (null != this.Band)
                {
                    // clear property descriptors
                    this.Band.FireBindingList_DataStructureChanged( ListChangedType.PropertyDescriptorDeleted, column.PropertyDescriptor );
                }

                this.NotifyPropChange(PropertyIds.Removed);
            }
        }

        /// <summary>
        /// Removes the column at the specified index
        /// </summary>
		public void RemoveAt(int index)
		{
			this.Remove(this[index]);
		}

		/// <summary>
		/// Clears the collection
		/// </summary>
		public void Clear()
		{
            UltraDataSource dataSource = this.DataSource;

            UltraDataSource.ValidateBindingNotificationsNotSuspended(dataSource);

            if (this.Count > 0 )
            {
				// Removes from the end so the indexes of the columns still to visit do not shift.
				// Each Remove raises its own structure and property change notifications.
				for(int i = this.Count - 1; i >= 0; i--)
				{
					this.Remove(this[i]);
				}
			}
        }


        #endregion Columns
        
        #region AddRange

		/// <summary>
		/// Adds new columns to the collection. This method is intended to be used by the code serializer only.
		/// Internal method.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void AddRange(object[] columns)
		{
			// Used by generated designer code. It raises no binding or change notifications. Null
			// entries are skipped. A column that already has a parent collection throws, and
			// columns before it in the array stay added.
			for(int i = 0; i < columns.Length; i++)
			{
				UltraDataColumn column = (UltraDataColumn)columns[i];
				
				if (column != null)
				{
                    if ( column.ParentCollection != null )
                        throw new ArgumentException( Shared.SR.GetString("LER_ArgumentException_5") );

					column.Initialize(this);

					this.InternalAdd(column);
				}
			}
		}
        #endregion AddRange
        
        #region DataSource

        internal UltraDataSource DataSource
        {
            get
            {
                // Null whenever the collection has no band.
                return (null != this.Band) ? this.Band.DataSource : null;
            }
        }

        #endregion DataSource
        
        #region ColumnsForDeserializationCallBack
        private System.Collections.ArrayList ColumnsForDeserializationCallBack 
        {
            get
            {
                // Created on first use; it is set back to null once deserialization completes.
                if ( null == this.columnsForDeserializationCallBack )
                    this.columnsForDeserializationCallBack = new ArrayList();

                return this.columnsForDeserializationCallBack;
            }
            set
            {
                this.columnsForDeserializationCallBack = value;
            }
        }
        #endregion // ColumnsForDeserializationCallBack

        #region OnDeserializationComplete

        internal void OnDeserializationComplete( UltraDataBand band )
        {
            // The band is set before the columns are called so they can reach it.
            this.band = band;

            foreach( UltraDataColumn column in this )
            {
                column.OnDeserializationComplete(this);
            }
        }
        #endregion // OnDeserializationComplete

        /// <summary>
        /// Works on the column's own ParentCollection, not necessarily this one. The column is
        /// removed first, so indexes are taken from the list without it. Example: A,B,C,D, moving A
        /// after C: after removal B,C,D, IndexOf(C) is 1, After makes 2, giving B,C,A,D. A null
        /// relativeColumn targets the last remaining column. A relativeColumn not in the list gives
        /// -1 and always lands at index 0, whatever the position. No change notification is raised.
        /// </summary>
        internal void MoveColumn(UltraDataColumn column, UltraDataColumn relativeColumn, RelativePosition relativePosition)
        {
            UltraDataColumnsCollection columns = column.ParentCollection;

            columns.InternalRemove(column);

            int targetIndex = -1;

            if ( relativeColumn != null )
            {
                targetIndex = columns.IndexOf(relativeColumn);
            }
            else
            {
                targetIndex = columns.Count - 1;
            }

            if ( targetIndex < 0 )
            {
                targetIndex = 0;
            }
            else if( relativePosition == RelativePosition.After )
            {
                targetIndex++;
            }

            columns.InternalInsert(targetIndex, column);
        }

        internal void ValidateKeyDoesNotExistInternal(string key, IKeyedSubObject ignoreObject)
        {
            // Calls the base check directly, so only this collection's keys are tested and the
            // child band check in the override below is skipped.
            base.ValidateKeyDoesNotExist(key, ignoreObject);
        }

        #region GetObjectData

		[SecurityPermission(
			SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			int count = this.Count;
			// Count is written before the columns, under the name "Count", and each column under
			// its index ("0", "1", ...). The Tag comes last.
			Utils.SerializeProperty(info, "Count", count );
            
            for ( int i = 0; i < count; i++ )
            {
				Utils.SerializeProperty(info, i.ToString(), (object)this[i] );
            }


            base.SerializeTag(info);
        }
        #endregion // GetObjectData

        #region DeSerialization

        /// <summary>
        /// Deserialization constructor (for .Net framework internal use only).
        /// </summary>
        protected UltraDataColumnsCollection(SerializationInfo info, StreamingContext context)
        {
            this.listInternal = this.List;

            // Columns are recognised by the type of the entry's value, not by the index names
            // written in GetObjectData. They are only collected here, because they cannot be
            // initialized until the whole object graph is deserialized. The band is still null at
            // this point and is supplied later through OnDeserializationComplete.
            SerializationInfoEnumerator enumerator = info.GetEnumerator();

            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;

				if ( entry.Value is UltraDataColumn )
                {
					UltraDataColumn column = (UltraDataColumn)Utils.DeserializeProperty(entry, typeof(UltraDataColumn), null);
					
					// we can't initialize the columns properly until after all object are deserialized ...
					
					if (null != column)
					{
					    this.ColumnsForDeserializationCallBack.Add( column );
					}
                } 
                else
                {
					switch (entry.Name)
					{
                        case "Count":
							// Count only raises the capacity and never lowers it below the default
							// 5. Example: Count 3 keeps 5, Count 12 gives 12.
							this.initialCapacity = Math.Max(
								this.initialCapacity, 
								(int)Utils.DeserializeProperty(entry, typeof( int ), this.initialCapacity)
                                );
							break;

                        case "Tag":
                            base.DeserializeTag(entry);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Columns are added in the order their entries were enumerated, without binding or change
        /// notifications. The list is then dropped; a later read of the property creates a new
        /// empty one.
        /// </summary>
        void IDeserializationCallback.OnDeserialization(System.Object sender)
        {
            foreach( UltraDataColumn column in this.ColumnsForDeserializationCallBack )
            {
                this.InternalAdd(column);
            }

            this.ColumnsForDeserializationCallBack.Clear();
            this.ColumnsForDeserializationCallBack = null;
        }
        #endregion // DeSerialization

        /// <summary>
        /// Called when a sub object notifies.
        /// <param name="propChange"></param>
        /// </summary>
        protected override void OnObjectPropChanged( Infragistics.Shared.PropChangeInfo propChange )
        {
            // Column changes are reported to the band as a Columns change. They are dropped while
            // there is no band, e.g. during deserialization.
            if ( null != this.band )
                this.band.NotifyPropChange( PropertyIds.Columns, propChange );
        }

        /// <summary>
        /// Returns a string represenation of this object.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
		    return String.Empty;
        }

        /// <summary>
        /// Overriden. Validates key to see if it already exists or not
        /// </summary>
        /// <param name="key">Key to validate</param>
        /// <param name="ignoreObject">Object to ignore</param>
        protected internal override void ValidateKeyDoesNotExist(string key, IKeyedSubObject ignoreObject)
        {
            // A column key must be unique among both the columns and the child bands of the same
            // band.
            base.ValidateKeyDoesNotExist(key, ignoreObject);

            if ( this.Band != null && this.Band.ChildBands != null )
                this.Band.ChildBands.ValidateKeyDoesNotExistInternal( key, ignoreObject );
        }

        /// <summary>
        /// Returns true to implement a case-insensitive key map for the collection. If the
        /// CacheKeys members is true then the collection also implements an outer-map that
        /// implements a reverse lookup from unique-key to (K, V) pair.
        /// </summary>
        protected override bool CacheKeys
        {
            get { return true; }
        }
    }

    /// <summary>
    /// A custom PropertyDescriptor for data columns.
    /// </summary>
    public class UltraDataColumnPropertyDescriptor : PropertyDescriptor, IUltraDataColumn
    {
        private UltraDataColumn column = null;

        // Cache the data member to avoid the extra string manipulation.
        private string bandDataMember;

        internal UltraDataColumnPropertyDescriptor(UltraDataColumn column)
			: base(column.Key, null)
		{
			this.column = column;
            // Requires the column to already have a band. The data member is cached so a
            // replacement column can be found after this one becomes invalid.
            this.bandDataMember = this.column.Band.GetBindingContextDataMember();
		}

        /// <summary>
        /// Returns the column being represented.
        /// </summary>
        public UltraDataColumn Column
        {
            get { return this.column; }
        }        

        /// <summary>
        /// Returns the name of this data column.
        /// </summary>
        public override string Name
        {
            // Follows the current column, so after a rebind the name reflects the replacement
            // column's key.
            get { return this.Column.Key; }
        }

        /// <summary>
        /// Returns the display name for this column (the same as its name).
        /// </summary>
        public override string DisplayName
        {
            get { return this.Name; }
        }

        /// <summary>
        /// Returns true if this column is readonly (never allows edits).
        /// </summary>
        public override bool IsReadOnly
        {
            get { return this.Column.ReadOnlyResolved; }
        }

        /// <summary>
        /// Returns the type of the column variable.
        /// </summary>
        public override System.Type PropertyType
        {
            get { return this.Column.DataType; }
        }

        /// <summary>
        /// Returns the type of the component.
        /// </summary>
        public override System.Type ComponentType
        {
            get { return typeof(UltraDataRow); }
        }

        /// <summary>
        /// Returns true if the data value can be reset.
        /// </summary>
        /// <returns>False.</returns>
        public override bool CanResetValue( object component )
        {
            return false;
        }

        private void EnsureValidColumn()
        {
            // Keeps the current column when there is no data source, no band for the cached data
            // member, or no column with the same key in that band.
            UltraDataBand owningbank = ( null != this.column && null != this.column.DataSource) ? this.column.DataSource.GetBandWithDataMember(this.bandDataMember) : null;

            // if an owing band was found, replace the column with the corrosponding one in the new band becasue
            // the old one has been invalidated
            if ( null != owningbank && owningbank.Columns.Exists(this.column.Key))
            {
                this.column = owningbank.Columns[this.column.Key];
            }
        }

        /// <summary>
        /// Returns the value of the column on the specified data element.
        /// </summary>
        public override object GetValue( object component )
        {
            // Rebinds only when the value is null and the column is no longer valid. A null from a
            // still valid column is returned as is.
            object returnValue = ((UltraDataRow)component).GetCellValue(this.column, false, true); 

            // only check for new column if the current one is not valid
            if ( null == returnValue && !this.column.IsStillValid )
            {

                this.EnsureValidColumn();

                returnValue = ((UltraDataRow)component).GetCellValue(this.column, false, true); 
            }
            return returnValue;
        }

        /// <summary>
        /// Required override for ResetValue. Does nothing in this case.
        /// </summary>
        public override void ResetValue( object component )
        {
        }

        /// <summary>
        /// Sets the value of the column on the specified data element.
        /// </summary>
        public override void SetValue( object component, object value )
        {
            if (this.IsReadOnly)
            {
                throw new System.InvalidOperationException(Shared.SR.GetString("LER_InvalidOperationException_1",
                        (this.Column != null) ? this.Column.Key : string.Empty));
            }

            // Null and DBNull are rejected for a column that disallows DBNull, unless the column
            // has no data source or the data source is in design mode.
            if ((value == null) || (typeof(System.DBNull) == value.GetType()))
            {
                if (this.Column != null && !this.Column.AllowDBNullResolved)
                {
                    if (this.Column.DataSource == null || !this.Column.DataSource.DesignModeInternalResolved)
                    {
                        throw new InvalidOperationException(Shared.SR.GetString("LER_InvalidOperationException_5", 
							this.Column.Key));
                    }
                }
            }
            ((UltraDataRow)component).SetCellValue(this.column, value, false, true);
        }

        /// <summary>
        /// Returns true if the value should be persisted.
        /// </summary>
        /// <returns>True.</returns>
        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }

        bool IUltraDataColumn.AllowDBNull
        {
            get
            {
                return this.Column.AllowDBNullResolved;
            }
        }
    }

    /// <summary>
    /// A custom PropertyDescriptor for data bands.
    /// </summary>
    public class UltraDataBandPropertyDescriptor : PropertyDescriptor
    {
        private UltraDataBand band = null;

        // Cache the data member to avoid the extra string manipulation.
        private string bandDataMember;

        internal UltraDataBandPropertyDescriptor(UltraDataBand band)
            : base(band.Key, null)
        {
            this.Initialize(band);
        }

        /// <summary>
        /// Can be called again to point this descriptor at another band; the data member is
        /// recomputed from it.
        /// </summary>
        internal void Initialize(UltraDataBand band)
        {
            if ( null == band )
                throw new ArgumentNullException("band");

            this.band = band;
            this.bandDataMember = band.GetBindingContextDataMember();
        }

        /// <summary>
        /// Returns the object wrapped by this property descriptor.
        /// </summary>
        public UltraDataBand Band
        {
            get { return this.band; }
        }

        /// <summary>
        /// Returns the name of this data band.
        /// </summary>
        public override string Name
        {
            get { return this.Band.Key; }
        }

        /// <summary>
        /// Returns true if this band is readonly (never allows edits).
        /// </summary>
        public override bool IsReadOnly
        {
            get { return this.Band.ReadOnlyResolved; }
        }

        /// <summary>
        /// Returns the type of the data value for this descriptor.
        /// </summary>
        public override System.Type PropertyType
        {
            get { return typeof( UltraDataRowsCollection ); }
        }

        /// <summary>
        /// Returns the type of the component.
        /// </summary>
        public override System.Type ComponentType
        {
            get { return typeof(UltraDataRow); }
        }

        /// <summary>
        /// Returns true if the data value can be reset.
        /// </summary>
        /// <returns>False.</returns>
        public override bool CanResetValue( object component )
        {
            return false;
        }

        internal void EnsureValidBand()
        {
            // if we are not valid anymore rebind to a valid band based upon the data member
            if ( null != this.band && !this.band.IsStillValid )
            {
                UltraDataSource ds = this.Band.DataSource;

                if ( null != ds )
                {
                    UltraDataBand existingbank = ds.GetBandWithDataMember(this.bandDataMember);

                    // on success, update our data to match
                    if ( null != existingbank )
                    {
                        this.band = existingbank;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the value of the band on the specified data element.
        /// </summary>
        public override object GetValue(object component)
        {
            // The component must be an UltraDataRow; any other type fails the cast.
            UltraDataRowsCollection rowsCollection = ((UltraDataRow)component).GetChildRows(this.Band, true, false);

            if ( null == rowsCollection )
            {
                // The top-most band has no parent row, so its rows are the data source's root
                // rows.
                if ( this.Band.IsTopMostBand )
                {
                    return this.Band.DataSource.Rows;
                }

                UltraDataSource dataSource = this.Band.DataSource;

                // Retried once with the band found by data member; the result can still be null.
                UltraDataBand existingbank = dataSource.GetBandWithDataMember(this.bandDataMember);

                // on success, update our data to match
                if ( null != existingbank )
                {
                    this.band = existingbank;

                    rowsCollection = ((UltraDataRow)component).GetChildRows(this.Band, true, false);
                }
            }
            return rowsCollection;
        }

        /// <summary>
        /// Required override for ResetValue. Does nothing in this case.
        /// </summary>
        public override void ResetValue( object component )
        {
        }

        /// <summary>
        /// Sets the value of the column on the specified data element.
        /// </summary>
        public override void SetValue( object component, object value )
        {
            // The child rows collection cannot be replaced through this descriptor.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns true if the value should be persisted.
        /// </summary>
        /// <returns>True.</returns>
        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }
    }
}
