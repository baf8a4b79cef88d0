using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win
{

    /// <summary>
    /// A strongly typed collection of <see cref="ValueList"/> objects.
    /// </summary>
    /// <remarks>
    /// <p class="body">This collection provides methods for adding, removing and accessing ValueList objects. Note that this
    /// collection is also used to store named ValueLists in the UltraCalcManager.</p>
	/// </remarks>
    /// <seealso cref="ValueList"/>
    /// <seealso cref="ValueListsCollection"/>
    [ Serializable ]
	[ListBindable(false)]
    public class ValueListsCollection : KeyedSubObjectsCollectionBase, IList, ICollection, IEnumerable, ISerializable
    {
        /// <summary>
        /// Handed to every ValueList that is added or created here. InitAppearances replaces it.
        /// </summary>
        private AppearancesCollection appearances;

        /// <summary>
        /// Defaults to 10. A deserialized "Count" can only raise it.
        /// </summary>
        private int initialCapacity = 10;

        #region Constructor

        /// <summary>
        /// Initializes a new <b>ValueListCollection</b> object.
        /// </summary>
        /// <param name="appearances">The <see cref="AppearancesCollection"/> which will be passed to the constructor of <see cref="ValueList"/> objects added to this collection.</param>
        [ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
        public ValueListsCollection( AppearancesCollection appearances )
        {
            this.appearances = appearances;
        }
		#endregion Constructor

		#region OnDispose

        /// <summary>
        /// Called when this object is about to be disposed.
        /// </summary>
        protected override void OnDispose()
        {
            // Each list is unsubscribed before it is disposed, so changes raised while it disposes
            // don't reach this collection. The enumerator is disposed in finally even if a Dispose
            // call throws.
            ValueListEnumerator enumerator = this.GetEnumerator();
            
			try
			{
				while ( enumerator.MoveNext() )
				{
					ValueList item = enumerator.Current;

					item.SubObjectPropChanged -= base.SubObjectPropChangeHandler;
					item.Dispose();
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;

				if ( disposable != null )
					disposable.Dispose( );
			}

            base.InternalClear();
        }
		#endregion	OnDispose

		#region IsReadOnly
        /// <summary>
        /// Indicates whether the collection is read-only.
        /// </summary>
        /// <value>This property always returns false because it is not a read-only collection.</value>
        public override bool IsReadOnly 
		{ 
			get { return false; }
		}
        #endregion //IsReadOnly

        #region Indexer
        /// <summary>
        /// Returns a <see cref="ValueList"/> instance at the given index (zero-based).
        /// </summary>
        public ValueList this[int index]
        {
            get { return (ValueList)this.GetItem(index);	}
        }
		
        /// <summary>
        /// Returns a <see cref="ValueList"/> instance with the specified name.
        /// </summary>
        public ValueList this[string key]
        {
            get { return (ValueList)this.GetItem(key); }
        }
		#endregion //Indexer

		#region De/Serialization Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueListsCollection"/> class with serialized data.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected ValueListsCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {			
			// Get the enumerator for the serialization info.
			//
			SerializationInfoEnumerator infoEnum = info.GetEnumerator();

			// Entries typed ValueList or a subclass are added in the order the info enumerates
			// them. "Count" and "Tag" are read by name, and any other entry is ignored. This
			// constructor neither subscribes the lists nor sets their Collection; InitAppearances
			// does both.
			while ( infoEnum.MoveNext() )
			{

				// Get the current serialization entry.
				//
                System.Runtime.Serialization.SerializationEntry entry = infoEnum.Current;

				// Check whether the type of the current entry is of ValueList or a subclass of it. 
				//
				if ( entry.ObjectType == typeof ( ValueList ) || 
					entry.ObjectType.IsSubclassOf( typeof ( ValueList ) ) )
				{
					// If so add it to the collection.
					//
					ValueList item = (ValueList)Utils.DeserializeProperty( entry, typeof( ValueList ), null );

					if ( item != null )
						this.InternalAdd( item );
				}
				else
				{			
					switch ( entry.Name )
					{
						case "Count":
							// Capacity never drops below the default: a saved Count of 3 keeps 10,
							// while one of 25 gives 25.
							this.initialCapacity = System.Math.Max( this.initialCapacity, (int)Utils.DeserializeProperty( entry, typeof( int ), this.initialCapacity ) );
							break;
						case "Tag":
			                this.DeserializeTag( entry );
							break;
					}	
				}
			}
        }
		#endregion //De/Serialization Ctor

		#region GetObjectData

        /// <summary>
        /// Populates the serialization data for the specified SerializationInfo with data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The SerializationInfo that contains the serialization data.</param>
        /// <param name="context">The destination context of the serialization.</param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// This is the layout the serialization constructor reads back: "Count", then each list
			// named by its index ("0", "1", ...), then the tag, then whatever a derived class
			// adds.
			Utils.SerializeProperty( info, "Count", this.Count );

			for ( int i = 0, count = this.Count; i < count; i++ )
			{
				Utils.SerializeProperty( info, i.ToString(), this[i] );
			}

			this.SerializeTag( info );
            // Calls the protected virtual overload, not this explicit one, so derived collections
            // can append their data.
            this.GetObjectData( info, context );
        }

		#endregion //GetObjectData

        #region Add

        /// <summary>
        /// Adds the given <see cref="ValueList"/> to the collection.
        /// </summary>
        /// <remarks>
        /// <p class="body">Note: Adding a <b>ValueList</b> object with a key that already exists will throw an exception. To avoid this you should
        /// use the <see cref="Contains"/> method to determine if the key already exists in the collection.</p>
		/// </remarks>
        /// <p class="body">Note: This collection does not allow the insertion of a null reference. Supplying a null value
        /// will throw an exception.</p>
        /// <seealso cref="Contains"/>
        public int Add( object value )
        {
            // A null or non-ValueList argument throws ArgumentException before anything changes.
            if ( value == null )
                throw new System.ArgumentException( Shared.SR.GetString("LE_ArgumentException_122") );

            ValueList item = value as ValueList;

            if ( item == null )
				throw new System.ArgumentException( Shared.SR.GetString("LER_ArgumentException_138", value.GetType().Name ) );

			// Appearances are set before the list joins the collection.
			item.InitAppearances( this.appearances );

            return AddValueListHelper( item );
        }

		/// <summary>
		/// Adds the specified value lists to the collection.
		/// </summary>
		[ EditorBrowsable ( EditorBrowsableState.Never ) ]
		public void AddRange( ValueList[] items )
		{
			// Each list goes through Add, so there is one Add notice per list. If one throws, the
			// lists before it stay added. A null array throws on enumeration.
			foreach (ValueList vl in items)
				this.Add(vl);
		}

        #endregion Add

        #region IndexOf

        /// <summary>
        /// Returns the index of a given <see cref="ValueList"/> in the collection (zero based)
        /// </summary>
        public int IndexOf( ValueList valueList )
        {
            return base.IndexOf( valueList );
        }
        #endregion //IndexOf

        #region Contains

        /// <summary>
        /// Indicates whether a given <see cref="ValueList"/> is currently in the collection.
        /// </summary>
        public bool Contains(ValueList valueList)
        {
            return base.Contains(valueList);
        }
        #endregion Contains

        #region Insert


        /// <summary>
        /// Inserts a <see cref="ValueList"/> into the collection at a specified position.
        /// </summary>
        public void Insert(int index, ValueList valueList)
        {
            // Insert with position in the list.
            ((IList)this).Insert(index, valueList);
        }

        void IList.Insert(int index, object value)
        {
            if ( value == null )
                throw new System.ArgumentException( Shared.SR.GetString("LE_ArgumentException_122") );

            ValueList item = value as ValueList;

            if ( item == null )
				throw new System.ArgumentException( Shared.SR.GetString("LER_ArgumentException_138", value.GetType().Name ) );
			
			item.InitAppearances( this.appearances );
			
			// The same steps as AddValueListHelper, but placed at index. The Add notice follows
			// the insert.
			item.Collection = this;
			item.SubObjectPropChanged += base.SubObjectPropChangeHandler;
			
            this.InternalInsert( index , item );

			base.NotifyPropChange( ValueListPropIds.Add );

		}
		#endregion Insert

		#region Remove

		/// <summary>
		/// Removes the specified <see cref="ValueList"/> from the collection.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>NOTE: Unlike remove operations on normal collections in the .NET base class libraries, this remove method
		/// will not throw an IndexOutOfRangeException if the specified valueList is not in the collection.</b></p>
        /// </remarks>
        public void Remove(ValueList valueList)
        {
            ((IList)this).Remove( valueList );
        }

        void IList.Remove( object valueList )
        {
			if ( valueList == null )
                throw new System.ArgumentException( Shared.SR.GetString("LE_ArgumentException_130") );

			ValueList item = valueList as ValueList;

			if ( item == null )
				throw new System.ArgumentException( Shared.SR.GetString("LE_ArgumentException_125", valueList.GetType().Name ) );

			// The list is unsubscribed first, then removed. The Remove notice is raised whenever
			// the type checks pass.
			item.SubObjectPropChanged -= base.SubObjectPropChangeHandler;
			
			this.InternalRemove( item );

			base.NotifyPropChange( ValueListPropIds.Remove );
        }

        /// <summary>
        /// Removes the element at the specified index.
        /// </summary>
        /// <param name="index">Index of element.</param>
        public void RemoveAt(int index)
        {
            // An out-of-range index throws ArgumentException.
            if ( index >= this.Count || index < 0 )
                throw new System.ArgumentException( Shared.SR.GetString("LE_ArgumentException_126") );

			// The list is read before removal, since afterwards the index names another list or
			// none. No notice is raised here directly.
			ValueList item = this[ index ];

			this.InternalRemoveAt( index );
            
			if ( item != null )
			    item.SubObjectPropChanged -= base.SubObjectPropChangeHandler;
		}
		
		#endregion //Remove

		#region InitAppearances

		/// <summary>
		/// Resets the AppearancesCollection to be used for initializing the AppearanceHolder objects, as well as resetting the AppearancesCollection
		/// passed to the constructors of the ValueList objects in the collection.
		/// </summary>
		/// <remarks>
        /// <p class="body">This method doesn't normally need to be called. It was added primarily for use by the UltraCalcManager NamedReferencesCollection.</p>
		/// </remarks>
		/// <param name="appearances">The AppearancesCollection to use for initializing all of the ValueList objects.</param>
        /// <seealso cref="InitAppearanceHolders"/>
        [ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public void InitAppearances( AppearancesCollection appearances )
		{
			// Set the value of the AppearancesCollection we recieve
			//
			this.appearances = appearances;

			// Initialize the value lists's appearance holders.
			//
			for ( int i = 0, count = this.Count; i < count; i++ )
			{
				// Appearances, subscription and Collection are set for every list, which also
				// covers lists added by the serialization constructor.
				this[ i ].InitAppearances( this.appearances );

                // Resets the event subscriptions since we have new value lists, but the
                // property sink is preserved since its a list object
                //
                this[ i ].SubObjectPropChanged += this.SubObjectPropChangeHandler;
                this[ i ].Collection = this;
			}
		}
		#endregion //InitAppearances

		#region Misc

        /// <summary>
        /// Setting by index always throws NotSupportedException; use Insert or Remove instead.
        /// </summary>
        object IList.this [ int index ]
        {
            get { return this.GetItem (index);	}
            set { throw new System.NotSupportedException( Shared.SR.GetString("LE_NotSupportedException_131") ); }
        }

        #endregion Misc

        #region BaseOverrides

        /// <summary>
        /// Returns true if the collection has a fixed size.
        /// </summary>
        /// <remarks>
        /// <p class="body">This method always returns false because it does not have a fixed size.</p>
        /// </remarks>
        public bool IsFixedSize
        {
            get { return false; }
        }

        /// <summary>
        /// Returns the initial capacity the List should use.
        /// </summary>
        protected override int InitialCapacity
        {
            // 10 unless raised by a deserialized Count.
            get { return this.initialCapacity; }
        }

        /// <summary>
        /// Gets/Sets all the ValueLists in the collection as an array. 
        /// </summary>
        /// <exception cref="System.IndexOutOfRangeException">
        ///						<para><b>NOTE:</b> The get method will not throw an exception if an 
        ///						undefined entry is read. It will also not return the undefined 
        ///						entries.</para>
        /// </exception>
        /// <seealso cref="System.Array"/>
        public override object[] All
        {
            get
            {
                return base.All;
            }

            set
            {
                // The array setter always throws.
                throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Handles the change notification.
        /// </summary>
        /// <param name="propChange">Provides information on the change notification</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // notify the listener that a derived Prop has changed
            this.NotifyPropChange(ValueListPropIds.ValueList, propChange);
        }

        #endregion BaseOverrides

        #region Methods

        #region New Add overloads

        
        /// <summary>
        /// Adds a new <see cref="ValueList"/> to the collection.
        /// </summary>
        /// <returns>The new <see cref="ValueList"/>.</returns>
        public ValueList Add()
        {
            // Create a new ValueList instance.
            //
            ValueList valueList = new ValueList( this.appearances , null );

            AddValueListHelper( valueList );

			return valueList;
        }

        /// <summary>
        /// Adds a new <see cref="ValueList"/> to the collection.
        /// </summary>
        /// <param name="key">The key to associate with this <b>ValueList</b></param>
        /// <returns>The new <see cref="ValueList"/>.</returns>
		/// <exception cref="System.ArgumentException">The key is already in use in this collection.</exception>
        public ValueList Add( string key )
        {
            // The key is checked before the list is created, so a duplicate key throws without
            // side effects.
            ValidateKeyDoesNotExist( key );

			ValueList valueList = new ValueList( this.appearances, key );

			AddValueListHelper( valueList );

			return valueList;
        }

        /// <summary>
        /// The subscription comes before InternalAdd, and Collection is set after it. Raises one
        /// Add notice and returns the position InternalAdd gives.
        /// </summary>
        private int AddValueListHelper( ValueList valueList )
        {
			valueList.SubObjectPropChanged += base.SubObjectPropChangeHandler;
            int position = this.InternalAdd( valueList );
			valueList.Collection = this;

            this.NotifyPropChange( ValueListPropIds.Add );

            return position;
		}

        #endregion //New Add overloads
        
        #region New Remove overloads

        
        /// <summary>
        /// Removes the specified <see cref="ValueList"/>.
        /// </summary>
        /// <param name="index">The index of the <see cref="ValueList"/> to remove in the collection.</param>
        /// <exception cref="System.IndexOutOfRangeException">The given index is out of range.</exception>
        public void Remove(int index)
        {
            // Looks up the list by index, then removes it through Remove(ValueList).
            this.Remove(this[index]);
        }

        /// <summary>
        /// Removes the <see cref="ValueList"/> with the specified key.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>NOTE: Unlike remove operations on normal collections in the .NET base class libraries, this remove method
        /// will not throw an IndexOutOfRangeException if the specified value list is not in the collection.</b></p>
        /// </remarks>
        public void Remove(string key)
        {
            this.Remove(this[key]);
        }

        #endregion //New Remove overloads
        
        #region Clear

        
        /// <summary>
        /// Clears the <see cref="ValueList"/>s from the collection.
        /// </summary>
        public void Clear()
        {
			// Unlike OnDispose, lists are only unsubscribed, not disposed, so they remain usable.
			// A single Clear notice follows.
			ValueListEnumerator enumerator = this.GetEnumerator();
            
			try
			{
				while ( enumerator.MoveNext() )
				{
					ValueList item = enumerator.Current;

					item.SubObjectPropChanged -= base.SubObjectPropChangeHandler;
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;

				if ( disposable != null )
					disposable.Dispose( );
			}

			base.InternalClear();

			this.NotifyPropChange( ValueListPropIds.Clear );
        }

        #endregion //Clear

		#region GetEnumerator

        /// <summary>
        /// Returns an enumerator that can be used to iterate through the collection.
        /// </summary>
        public ValueListEnumerator GetEnumerator()
        {
            return new ValueListEnumerator( this );
        }
		#endregion //GetEnumerator

		#region OnAddItem

        /// <summary>
        /// Called when a new item has been added to the collection  
        /// </summary>
        /// <param name="item">The item that has been added</param>
        /// <param name="nIndex">Index at which the item has been added</param>
        /// <param name="context">The optional context that can be passed into the InternalAdd.</param>
        internal void OnAddItem(ValueList item, int nIndex, object context)
        {
            this.NotifyPropChange( ValueListPropIds.Add );
        }
		#endregion //OnAddItem

		#region OnClear

        /// <summary>
        /// Called when a the collection has been cleared.
        /// </summary>
        /// <param name="isInternal">True if this is an internal operation and no notification is required</param>
        /// <param name="isInDestructor">True if being called from the Dispose method</param>
        internal void OnClear(bool isInternal, bool isInDestructor)
        {
	        // Notifies only for a clear during disposal; an ordinary Clear raises its own notice.
	        if ( isInDestructor )
                this.NotifyPropChange( ValueListPropIds.Clear );
        }
		#endregion //OnClear

		#region OnRemoveItem

        /// <summary>
        /// Called when an item is about to be removed from the collection 
        /// </summary>
        /// <param name="item">The item about to be removed</param>
        /// <param name="isInternal">True if this is an internal operation and no notification is required</param>
        /// <param name="isInDestructor">True if being called from the Dispose method</param>
        /// <param name="isInClear">True if being called from within the InternalClear method</param>
		protected virtual void OnRemoveItem(ValueList item, bool isInternal, bool isInDestructor, bool isInClear)
        {
			// Notifies only outside disposal.
			if ( !isInDestructor )
                this.NotifyPropChange( ValueListPropIds.Remove );
        }
		#endregion //OnRemoveItem

		#region InitializeFrom

        /// <summary>
        /// Called after this object has been cloned to intialize the appearance holders of the objects.
        /// </summary>
        /// <remarks>
        /// <p class="body">This method is called after the Clone method is called to allow the appearance holders
        /// to be initialized with the new AppearancesCollection instance.</p>
        /// </remarks>
        /// <param name="source">The source collection</param>
        /// <seealso cref="AppearanceBase.Clone()"/>
        [ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public void InitializeFrom( ValueListsCollection source )
		{
			// Clear the collection first.
			this.Clear();

			// Loop through and clone the source's ValueLists.
            //
            for (int i = 0, count = source.Count; i < count; i++)
            {
                // Each copy gets this collection's appearances and the source's key. Passing this
                // collection as the source clears it first, so it ends up empty.
                ValueList item = new ValueList(this.appearances, source[i].Key);
                item.InitializeFrom(source[i]);
                item.Collection = this;
                this.AddValueListHelper(item);
            }

            // The tag is copied only when the source would serialize it; otherwise tagValue is
            // left as it is here.
            if (source.ShouldSerializeTag())
                this.tagValue = source.Tag;

		}
		#endregion //InitializeFrom

		#region InitAppearanceHolders

        /// <summary>
        /// Initializes the appearance holders for the collection.
        /// </summary>
        /// <remarks>
        /// <p class="body">This method should be called after reusing the collection after it has been disposed.</p>
        /// </remarks>
        /// <seealso cref="InitAppearances"/>
        [ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public void InitAppearanceHolders()
		{
			// now initialize the value lists
			for ( int i = 0, count = this.Count; i < count; i++ )
			{
				this[ i ].InitAppearanceHolders( );
			}
		}
		#endregion //InitAppearanceHolders

		#region GetUniqueID

		/// <summary>
		/// Candidates start one past TickCount and rise until no list uses them. For example,
		/// TickCount 1000 gives 1001, or 1002 if 1001 is taken.
		/// </summary>
		internal int GetUniqueID( )
		{
			// The valuelist ids that implement the IDataFilter must be 
			// unique. Get the tickcount and increment it until we have 
			// a unique id
			//
			int id = System.Environment.TickCount;

			do
			{
				// A candidate of 0 or int.MaxValue restarts at 1, so the increment never
				// overflows.
				if ( id == 0 || id == int.MaxValue )
					id = 1;
				else
					id++;
			}
			while ( this.GetValueListFromInternalID( id ) != null );

			return id;

		}
		#endregion //GetUniqueID

		#region GetValueListFromInternalID

        /// <summary>
        /// A linear scan that returns the first list with that InternalID, or null.
        /// </summary>
        [ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public ValueList GetValueListFromInternalID( int id )
		{
			// Loop through the current valuelist and see if we have one with the
			// specified id
			//
			for ( int i = 0, count = this.Count; i < count; i++ )
			{
				if ( id == this[i].InternalID )
					return this[i];
			}


			// none were found so return null
			//
			return null;
		}
		#endregion //GetValueListFromInternalID
		#endregion //Methods

		#region GetObjectData Override

        /// <summary>
        /// Called when the object is being serialized to allow the derived collection to save its data
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        protected virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
		{
		}
		#endregion //GetObjectData Override

		#region Contains

        bool IList.Contains(object value)
        {
            return base.Contains(value);
        }
		#endregion // Contains

    }

    /// <summary>
    /// Enumerator used for iteration through a <see cref="ValueListsCollection"/> collection.
    /// </summary>
    public class ValueListEnumerator: DisposableObjectEnumeratorBase
    {
		#region Constructor
        /// <summary>
        /// Initializes a new <b>ValueListEnumerator</b> object.
        /// </summary>
        /// <param name="valueLists">The <see cref="ValueListsCollection"/> to enumerate.</param>
        public ValueListEnumerator( ValueListsCollection valueLists ) : base( valueLists )
        {
        }
        #endregion Constructor

        #region Current
		/// <summary>
		/// Returns the current <see cref="ValueList"/> in the enumeration.
		/// </summary>
        public ValueList Current
		{
            get { return (ValueList)((IEnumerator)this).Current; }
		}
        #endregion Current
    }
}
