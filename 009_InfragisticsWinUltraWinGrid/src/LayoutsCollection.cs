using System;
using System.ComponentModel;
using Infragistics.Shared.Serialization;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
	/// <see cref="Infragistics.Win.UltraWinGrid.UltraGridLayout"/> collection.
	/// </summary>
	/// <remarks>
	/// <para class="body">The LayoutsCollection contains references to UltraGridLayout objects that define the display behavior in the UltraGrid.</para>
	/// </remarks>
    [Serializable]
    [ListBindable(false)]
    public class LayoutsCollection : KeyedSubObjectsCollectionBase, System.Collections.IList, ICloneable, System.Runtime.Serialization.ISerializable
	{
		#region Private members

		private UltraGridBase grid = null;
		/// <summary>
		/// Used as the starting capacity; the deserializing constructor raises it to the saved
		/// Count when that is larger, so a restored collection is sized in one allocation. For
		/// example, a saved Count of 12 makes it 12, while a saved Count of 3 leaves it at 5.
		/// </summary>
		private int initialCapacity = 5;
		#endregion //Private members

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="LayoutsCollection"/> class.
		/// </summary>
		public LayoutsCollection() : base() 
		{
		}
		#endregion //Constructor

		#region Public Properties

		#region InitialCapacity
		/// <summary>
		/// Returns or sets the initial capacity of the collection. The capacity is allocated at the first 
		/// add to the collection. Setting the InitialCapacity will setup the collection for the specified 
		/// number of items the next time a allocation occurs.
		/// This property is honored only at the first allocation, following that the collection grows as needed.
		/// </summary>
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]		
		[Browsable(false)]
		protected override int InitialCapacity
		{
			get { return this.initialCapacity; }
		}

		#endregion //InitialCapacity

		#region IsReadOnly

		/// <summary>
		/// Returns false.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
	   }
	
		#endregion IsReadOnly
		#endregion // Public Properties


		#region Private/Internal Properties

		#region IList.this[]
		/// <summary>
		/// The untyped indexer is read-only: reads go through the base collection, and any
		/// assignment throws. Layouts enter the collection only through Add or Insert, which attach
		/// the change handler.
		/// </summary>
		object System.Collections.IList.this[ int index ] 
		{
			get 
			{ 
				return base.GetItem( index );
			}
			set
			{
				// We should never get here... just another exception type to try and trap...
				throw new NotSupportedException( Shared.SR.GetString("LE_NotSupportedException_186") );
			}
		}
		#endregion //IList.this[]

		#region ICollection.this[]
		/// <summary>
		/// Gets the <see cref="UltraGridLayout"/> object at the specified index in the collection.
		/// </summary>
		public UltraGridLayout this[ int index ] 
		{
			get 
			{ 
				return (UltraGridLayout)base.GetItem( index );
			}
		}
		#endregion //ICollection.this[]		
		
		#region ICollection.this[string key]
		/// <summary>
		/// Gets the object with the specified key from the collection.
		/// </summary>
		public UltraGridLayout this[ string key ] 
		{
			get 
			{ 
				return (UltraGridLayout)base.GetItem( key );
			}
		}
		#endregion //ICollection.this[string key]

		#region Add()
		/// <summary>
		/// Creates a new UltraGridLayout object.
		/// </summary>
		public UltraGridLayout Add()
		{
			UltraGridLayout layout = new UltraGridLayout(  );

			this.AddLayoutHelper( layout );

			return layout;
		}
		#endregion //Add() 

		#region IsFixedSize
		/// <summary>
		/// Returns false.
		/// </summary>
		public bool IsFixedSize 
		{ 
			get{ return false; } 
		}
		#endregion //IsFixedSize

		#region Grid
		/// <summary>
		/// Returns the grid that owns the collection.
		/// </summary>
		public UltraGridBase Grid
        {
			get
			{
				return this.grid;
			}
		}
		#endregion //Grid

		#endregion // Private/Internal Properties

		#region Private/Internal Methods

		#region InitGrid
		/// <summary>
		/// The grid reference is stored before the layouts are repointed, so layouts added later
		/// through AddLayoutHelper receive the same grid. Null entries are skipped.
		/// </summary>
		internal void InitGrid(UltraGridBase grid)
		{
			this.grid = grid;

			// we need to repoint all the layouts to this new structure
			for (int i = 0; i < this.Count; i++)
			{
				UltraGridLayout layout = this[i];
				if (null != layout)
					layout.InitGrid(grid);
			}
		}
		#endregion //InitGrid

		#region AddLayoutHelper
		/// <summary>
		/// All adds go through here. The order matters: the layout gets the owning grid first, then
		/// the change handler is attached, and only after it is stored does the collection raise
		/// its Add notification. Listeners therefore see a layout that is already wired. The return
		/// value is the index from InternalAdd.
		/// </summary>
		internal int AddLayoutHelper( UltraGridLayout layout )
		{
			layout.InitGrid( this.Grid );

			layout.SubObjectPropChanged += new SubObjectPropChangeEventHandler( SubObjectPropChangeHandler );

			int ret = this.InternalAdd( layout );

			this.NotifyPropChange( PropertyIds.Add );

			return ret;
		}

		#endregion // AddLayoutHelper

		#endregion // Private/Internal Methods

		#region Base Class Overrides

        #region ICloneable.Clone
        /// <summary>
        /// Produces a deep copy. Each layout is rebuilt with InitializeFrom across all property
        /// categories instead of sharing the source instance. The clone has no grid, because Grid
        /// is still null when AddLayoutHelper runs.
        /// </summary>
        object ICloneable.Clone ()
        {
            LayoutsCollection layouts = new LayoutsCollection ();

            for ( int layoutIndex = 0; layoutIndex < this.Count; layoutIndex++ )
            {
                UltraGridLayout sourceLayout = this[layoutIndex];

                UltraGridLayout cloneLayout = new UltraGridLayout ();
                cloneLayout.InitializeFrom( sourceLayout, PropertyCategories.All );
                layouts.AddLayoutHelper( cloneLayout );
            }

            return layouts;
        }
        #endregion ICloneable.Clone

		#endregion // Base Class Overrides

        #region ISerializable

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{

            //Serialize the count
			Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Count", this.Count);

            //Serialize the items, one by one
			for(int i =0; i < this.Count; i++ )
			{
				// The new layout is discarded at once; only the layout at index i is serialized.
				UltraGridLayout layout = new UltraGridLayout();
				layout = this[i];

                // Each item is stored under its index as the entry name. On load, entries are
                // recognized by their type and not by their name.
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, i.ToString(), layout);
				
			}//end for

            // Call a routine to serialize the Tag and several other properties of this
            // object that was designed for that purpose
            //
            base.SerializeTag( info );

        }

        /// <summary>
        /// Entries are read in stored order. Each entry of type UltraGridLayout is added through
        /// AddLayoutHelper, so restored layouts receive the change handler and raise Add
        /// notifications just like new ones. Null layouts are skipped. Count only raises the
        /// capacity; it is not used to check how many items arrived.
        /// </summary>
        protected LayoutsCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {

            System.Runtime.Serialization.SerializationInfoEnumerator enumerator = info.GetEnumerator();

            while (enumerator.MoveNext())
            {
                System.Runtime.Serialization.SerializationEntry serializationEntry = enumerator.Current;

                /*
                 * get / deserialize the individual items
                    */
                if (serializationEntry.ObjectType == typeof(UltraGridLayout))
                {
                    UltraGridLayout layout = (UltraGridLayout)Shared.Serialization.Utils.DeserializeProperty(
                                            serializationEntry,
                                            typeof(UltraGridLayout),
                                            null);

                    if (layout != null)
                        this.AddLayoutHelper(layout);

                }
                else if (serializationEntry.Name == "Count")
                {
                    initialCapacity = (System.Math.Max(initialCapacity, (int)Shared.Serialization.Utils.DeserializeProperty(
                                            serializationEntry,
                                            typeof(int),
                                              initialCapacity)));
                }
                else if (serializationEntry.Name == "Tag")
                {
                    // Call a routine to deserialize the Tag and several other properties of this
                    // object that was designed for that purpose
                    //
                    base.DeserializeTag(serializationEntry);
                }
            }
        }

        #endregion ISerializable

		#region IList.Add()
		/// <summary>
		/// Adds an new UltraGridLayout to the collection at the last position.
		/// </summary>
		/// <remarks>
		/// <para class="body">Adding a new object to a collection will raise appropriately the <see cref="CollectionChanged"/> event. 
		/// With an existing grid layout, this event is raised before <see cref="UltraGridLayout.InitializeLayout"/> is called for the new layout.</para>
		/// </remarks>
		/// <param name="layout">UltraGridLayout object to add to the collection.</param>
		public void Add( UltraGridLayout layout )
		{
			// throw an exception when the layout has IsDisplayLayout set to true
			//
			if ( layout != null && layout.IsDisplayLayout )
				throw new NotSupportedException( Shared.SR.GetString("LE_NotSupportedException_187") );

			((System.Collections.IList)this).Add( layout );
		}

		/// <summary>
		/// Both null and objects of other types are rejected with ArgumentException. Unlike the
		/// typed Add, this path does not check IsDisplayLayout.
		/// </summary>
		int System.Collections.IList.Add( object value )
		{
			if (value == null) 
				throw new System.ArgumentException( Shared.SR.GetString("LE_ArgumentException_188") );

			UltraGridLayout layout = value as UltraGridLayout;
			if (layout == null) 
				throw new System.ArgumentException( Shared.SR.GetString("LER_Exception_320", value.GetType().Name) );

			return this.AddLayoutHelper( layout );
		}

		#endregion IList.Add()

		#region IList.Insert()
		/// <summary>
		/// Inserts an UltraGridLayout into the collection at the specified position.
		/// </summary>
		/// <param name="index">The zero-based index where the UltraGridLayout should be inserted.</param>
		/// <param name="layout">The UltraGridLayout object to insert.</param>
		public void Insert(int index, UltraGridLayout layout)
		{
			((System.Collections.IList)this).Insert( index, layout );
		}

		/// <summary>
		/// Insert only attaches the change handler. It does not call InitGrid and raises no Add
		/// notification, so an inserted layout keeps whatever grid it had.
		/// </summary>
		void System.Collections.IList.Insert(int index, object value)
		{
            if (value == null)
                throw new System.ArgumentException(Shared.SR.GetString("LE_ArgumentException_188") );

			UltraGridLayout layout = value as UltraGridLayout;
			if (layout == null) 
				throw new System.ArgumentException( Shared.SR.GetString("LER_Exception_320", value.GetType().Name) );

			layout.SubObjectPropChanged += new SubObjectPropChangeEventHandler( SubObjectPropChangeHandler );

			base.InternalInsert( index, layout );
		}

		#endregion //IList.Insert

		#region Remove()
		/// <summary>
		/// Removes a specified UltraGridLayout object from the collection.
		/// </summary>
		/// <param name="layout">The UltraGridLayout object to remove.</param>
		public void Remove( UltraGridLayout layout ) 
		{
			this.Remove( (object)layout );
		}

		/// <summary>
		/// Removes a specified UltraGridLayout object from the collection.
		/// </summary>
		/// <param name="value">The UltraGridLayout object to remove.</param>
		public void Remove( object value ) 
		{
			if (value == null) 
				throw new System.ArgumentException( Shared.SR.GetString("LE_ArgumentException_189") );

			UltraGridLayout layout = value as UltraGridLayout;
			if (layout == null) 
				throw new System.ArgumentException( Shared.SR.GetString("LER_Exception_321", value.GetType().Name) );

			// The handler is detached before the layout is removed. The removal is attempted even
			// if the layout is not in the collection.
			layout.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( SubObjectPropChangeHandler );
			
			base.InternalRemove( layout );
		}
		#endregion //Remove()

		#region RemoveAt()
		/// <summary>
		/// Removes a UltraGridLayout object at the specified position from the collection.
		/// </summary>
		/// <param name="index">The zero-based index of the UltraGridLayout object to remove.</param>
		public void RemoveAt(int index)
		{
            // The check lets index equal Count, so that case reaches the indexer rather than
            // raising this exception.
            if (index > this.Count ||
                index < 0)
                throw new System.ArgumentException(Shared.SR.GetString("LE_ArgumentException_116"));

			UltraGridLayout layout = this[index];

			// The layout is read before removal because the index no longer refers to it once
			// InternalRemoveAt has run.
			this.InternalRemoveAt( index );

			if ( null != layout )
				layout.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( SubObjectPropChangeHandler );

		}
		#endregion //RemoveAt()
	
		#region Add(string key)
		/// <summary>
		/// Creates a UltraGridLayout object with the specified key and adds it to the collection.
		/// </summary>
		/// <param name="key">Key for the UltraGridLayout object being created.</param>
		public UltraGridLayout Add( string key ) 
		{
			// Duplicate keys are rejected before any layout is created, so a failure leaves the
			// collection unchanged.
			this.ValidateKeyDoesNotExist( key );

			UltraGridLayout layout = new UltraGridLayout( key );

			this.AddLayoutHelper( layout );

			return layout;
		}
		#endregion //Add(string key)

		#region Clear
		/// <summary>
		/// Removes all UltraGridLayout objects from the collection.
		/// </summary>
		new public void Clear( )
		{
			// The handler is detached from every layout before clearing. Without this, removed
			// layouts would keep raising Layouts change notifications through this collection.
			for ( int i = 0; i < this.Count; i++ )
			{
				this[i].SubObjectPropChanged -= new SubObjectPropChangeEventHandler( SubObjectPropChangeHandler );
			}
			base.InternalClear( );
		}
		#endregion  //Clear

		#region OnSubObjectPropChanged
		/// <summary>
		/// Notification that an item in a collection has had a property change.
		/// </summary>
		/// <param name="propChange">Information about the property that changed.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Any property change in a contained layout is passed on as a Layouts change, wrapping
			// the original change information.
			this.NotifyPropChange( PropertyIds.Layouts, propChange );
		}

		#endregion  //OnSubObjectPropChanged

		#region GetEnumerator()
		/// <summary>
		/// Returns the enumerator for this collection
		/// </summary>
		public new LayoutEnumerator GetEnumerator()
		{
			return new LayoutEnumerator( this );
		}
		#endregion GetEnumerator()

		#region IList.Contains()
		bool System.Collections.IList.Contains(object value)
		{
			return this.Contains( value );
		}
		#endregion //Contains
	}

	/// <summary>
	/// Typed enumerator for the LayoutsCollection
	/// </summary>
	public class LayoutEnumerator : DisposableObjectEnumeratorBase
	{
		/// <summary>
		/// Constructs the LayoutEnumerator
		/// </summary>
		public LayoutEnumerator( LayoutsCollection layouts ) : base( layouts )
		{
		}

		/// <summary>
		/// Returns the current UltraGridLayout.
		/// </summary>
		public new UltraGridLayout Current
		{
			get { return (UltraGridLayout)((System.Collections.IEnumerator)this).Current; }
		}
	}
}
