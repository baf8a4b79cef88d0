using System;
using Infragistics.Shared;

using System.Diagnostics.CodeAnalysis;

using Runtime = System.Runtime;
using System.Runtime.Serialization;
using System.ComponentModel;

using Res = Infragistics.Win.UltraWinToolbars.Resources;
using Resid = Infragistics.Win.UltraWinToolbars.Resources;

namespace Infragistics.Win.UltraWinToolbars
{
    #region OptionSetsCollection
    /// <summary>
	/// Collection class for option sets.
	/// </summary>
	[Serializable()]
	public class OptionSetsCollection : KeyedSubObjectsCollectionBase, ISerializable
	{
		#region Private Members

		private UltraToolbarsManager toolbarsManager;
		/// <summary>
		/// Option sets read during deserialization wait here until Initialize adds them, because
		/// the manager is not known yet.
		/// </summary>
		private System.Collections.Generic.List<OptionSet> deserializedOptionSets;
		/// <summary>
		/// Default starting capacity; deserialization can raise it to the stored count but never
		/// lowers it.
		/// </summary>
		private int initialCapacity = 5;

		#endregion //Private Members

		#region Constructor
			
		internal OptionSetsCollection( UltraToolbarsManager toolbarsManager )
		{
			this.toolbarsManager = toolbarsManager;
		}
		#endregion //Constructor

		#region Protected Constructor (for serialization)
		/// <summary>
		/// Initializes a new instance of the collection.
		/// </summary>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Serialization context</param>
		protected OptionSetsCollection( SerializationInfo info, StreamingContext context )
		{
			
			SerializationInfoEnumerator iEnum = info.GetEnumerator( );
			while ( iEnum.MoveNext( ) )
			{
				SerializationEntry entry = iEnum.Current;
				// just check the entry value for what we care about instead of relying on just the name
				if ( entry.Value is OptionSet )
				{
					OptionSet optionSet = (OptionSet)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( OptionSet ), null );
					if ( null != optionSet )
					{
						// cache them up so we can init later
						this.DeserializedOptionSets.Add( optionSet );
					}
					continue;
				}
				switch (entry.Name)
				{
					case "Count":
						// For example a stored Count of 3 keeps the capacity at 5, while a count
						// of 12 raises it to 12.
						this.initialCapacity = Math.Max( this.initialCapacity, (int)Shared.Serialization.Utils.DeserializeProperty( entry, typeof( int ), this.initialCapacity ) );
					break;
					case "Tag":
						base.DeserializeTag( entry );
					break;
				}
			} 
		}

		#endregion //Protected Constructor (for serialization)

		#region ISerializable implementation

		/// <summary>
		/// Adds value(s) to <see cref="System.Runtime.Serialization.SerializationInfo"/> object.
		/// </summary>
		/// <param name="info">Object to be populated with data</param>
		/// <param name="context">Destination</param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Option sets are written under the names "0", "1" and so on, which the deserializing
			// constructor matches by value type.
			Shared.Serialization.Utils.SerializeProperty( info, "Count", this.Count );
			for ( int i = 0; i < this.Count; i++ )
			{
				Shared.Serialization.Utils.SerializeProperty( info, i.ToString( ), this[i] );
			}
			
			base.SerializeTag( info );
		}
		#endregion //ISerializable implementation

		#region Properties

			#region All

		/// <summary>
		/// Sets the currently available option sets.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note: </b>This property is not meant to be used for serialization. </p>
		/// </remarks>
		public override object[] All
		{
			// Assigning the whole set of items is never supported; items go through Add and
			// Remove.
			set
			{ throw new NotSupportedException( ); }
		}

			#endregion //All

			#region AllowDuplicateKeys
		
		/// <summary>
		/// OptionSet keys must be unique
		/// </summary>
		public override bool AllowDuplicateKeys
		{
			get { return false; }
		}

			#endregion //AllowDuplicateKeys

			#region AllowEmptyKeys
		
		/// <summary>
		/// OptionSet keys must not be empty
		/// </summary>
		public override bool AllowEmptyKeys
		{
			get { return false; }
		}

			#endregion //AllowEmptyKeys

			#region Indexer (int)

		/// <summary>
		/// Returns an OptionSet at the specified index.
		/// </summary>
		/// <param name="index">index of the OptionSet to return from the collection.</param>
		/// <returns>Instance of OptionSet requested.</returns>
		/// <exception cref="ArgumentOutOfRangeException">The index is outside the valid range of indexes for the collection</exception>
		public OptionSet this[ int index ]
		{
			get { return (OptionSet)this.GetItem( index ); }
		}
	
			#endregion Indexer (int)

			#region Indexer (string)

		/// <summary>
		/// Returns an option set at the specified index.
		/// </summary>
		/// <param name="key">Key value for the OptionSet which has been stored in the collection.</param>
		/// <returns>Instance of OptionSet requested.</returns>
		/// <exception cref="ArgumentException">There is no OptionSet in the collection with this key.</exception>
		public OptionSet this[ string key ]
		{
			get { return ( OptionSet )this.GetItem( key ); }
		}
	
			#endregion //Indexer (string)

			#region InitialCapacity
	
		/// <summary>
		/// Returns the initial capacity of the collection
		/// </summary>
		protected override int InitialCapacity
		{
			get { return this.initialCapacity; }
		}

			#endregion //InitialCapacity

			#region IsReadOnly
		
		/// <summary>
		/// Indicates if the collection is read-only (i.e. for use in serialization)
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

			#endregion //IsReadOnly

			#region ToolbarsManager

		/// <summary>
		/// Returns the UltraToolbarsManager that contains this collection.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.toolbarsManager; }
		}

			#endregion //ToolbarsManager

			#region DeserializedOptionSets

		private System.Collections.Generic.List<OptionSet> DeserializedOptionSets
		{
			get
			{
				if ( null == this.deserializedOptionSets )
					this.deserializedOptionSets = new System.Collections.Generic.List<OptionSet>( );

				return this.deserializedOptionSets;
			}
		}

			#endregion //DeserializedOptionSets
		
		#endregion //Properties

        #region Methods

			#region Add

		/// <summary>
		/// Please use the strongly typed method instead of the one that takes a normal object.
		/// </summary>
		/// <param name="obj">Object to add to the collection.</param>
		/// <returns>An integer value representing the index where the object has been added</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int Add( object obj )
		{
			// Run some validation checks
			if ( null == obj )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_33") );
            
			OptionSet optionSet = obj as OptionSet;
            
			if ( null == optionSet )
				throw new ArgumentException( SR.GetString("LER_Exception_6", obj.GetType().Name) );
            
			return this.InternalAdd( optionSet );
		}

		/// <summary>
		/// Adds an instance of an OptionSet to the collection with the specified allowAllUp value and key.
		/// </summary>
		/// <param name="allowAllUp">a bool value indicating if the option set allows the toolbars to all be unchecked.</param>
		/// <param name="key">A string that can be used to identify the option set later.</param>
		/// <returns>An integer value representing the index in the collection where the OptionSet has been added.</returns>
		public int Add( bool allowAllUp, string key )
		{
			OptionSet optionSet = new OptionSet( allowAllUp, key );
			return this.InternalAdd( optionSet );
		}
		#endregion //Add

			#region Clear

		/// <summary>
		/// Clears the collection.
		/// </summary>
		public void Clear()
		{
			// Removes each set without notifying and then raises a single OptionSets change.
			for ( int i = this.Count - 1; i >= 0; i-- )
				this.InternalRemove( this[i], false );

            this.NotifyPropChange(PropertyIds.OptionSets);

		}
		#endregion //Clear

			#region GetEnumerator

		/// <summary>
		/// Returns an enumerator capable of stepping through the items in the collection.
		/// </summary>
		/// <returns>OptionSetEnumerator</returns>
		public OptionSetEnumerator GetEnumerator()
		{
			return new OptionSetEnumerator( this );
		}
		#endregion //GetEnumerator

			#region Remove

		/// <summary>
		/// Removes the specified option set from the collection.
		/// </summary>
		/// <param name="optionSet">Instance of OptionSet to remove.</param>
		/// <exception cref="ArgumentException"><b>ArgumentException</b> is thrown when a null reference is passed as an argument.</exception>
		public void Remove( OptionSet optionSet )
		{
            if(optionSet == null)
                throw new ArgumentException(SR.GetString("LE_V2_Exception_34"));

			this.InternalRemove( optionSet, true );
		}

		/// <summary>
		/// Removes the OptionSet at the specified index from the OptionSetCollection.
		/// </summary>
		/// <param name="index">Index value from which you remove the OptionSet from the collection</param>
		/// <exception cref="ArgumentException"><b>ArgumentException</b> is thrown when out of range index value is passed as an argument.</exception>
		public void RemoveAt( int index )
		{
			// An out-of-range index throws ArgumentException rather than
			// ArgumentOutOfRangeException.
			if ( index >= this.Count || index < 0 )
                throw new ArgumentException(SR.GetString("LE_V2_Exception_8"));

			OptionSet optionSet = this[index];
            
			if(optionSet != null)
				this.InternalRemove( optionSet, true );
      
        }
		#endregion //Remove

			#region Initialize

		/// <summary>
		/// Call once the manager exists. Cached sets with a null or empty key are dropped; the rest
		/// are added without a change notification, given their owner and hooked for change events.
		/// </summary>
		internal void Initialize( UltraToolbarsManager toolbarsManager )
		{
			this.toolbarsManager = toolbarsManager;

			// go thru the option sets cached from deserializaton and add them to the collection
			foreach ( OptionSet optionSet in this.DeserializedOptionSets )
			{
				if ( null == optionSet.Key || optionSet.Key.Length < 1 )
					continue;

				base.InternalAdd ( optionSet );
				
				// we have to do a little extra work for our collection
				// since we took "ownership"
				optionSet.Initialize( this );

				optionSet.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(base.SubObjectPropChangeHandler);
			}
             
			// The cache is released, so a second call adds nothing.
			this.deserializedOptionSets = null;

		}

		#endregion //Initialize

			#region InternalAdd
		
		/// <summary>
		/// Hooks the set's change events before adding it and raises one OptionSets change
		/// afterwards.
		/// </summary>
		internal int InternalAdd( OptionSet optionSet )
		{
			optionSet.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(base.SubObjectPropChangeHandler);
			int count = base.InternalAdd( optionSet );
            
			this.NotifyPropChange(PropertyIds.OptionSets);

			return count;

		}
		#endregion //InternalAdd

			#region InternalRemove

		internal void InternalRemove( OptionSet optionSet, bool notifyListeners )
		{
			// nip out early if something wierd
			if ( optionSet == null )
				return;

			// Call the base.
			base.InternalRemove( optionSet );

			// Removed sets release their state buttons by clearing each button's OptionSetKey.
			foreach ( ToolBase tool in optionSet.Tools )
			{
				StateButtonTool button = tool as StateButtonTool;
				if ( null != button )
					button.OptionSetKey = string.Empty;	 
			}

			optionSet.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(base.SubObjectPropChangeHandler);

			if ( notifyListeners )
				this.NotifyPropChange(PropertyIds.OptionSets);

		}

		#endregion //InternalRemove


		#region OnDispose

		/// <summary>
		/// Unhooks and disposes every set, then clears the list without notifying and drops the
		/// manager reference.
		/// </summary>
		protected override void OnDispose()
		{
			foreach( OptionSet optionSet in this )
			{
				optionSet.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(base.SubObjectPropChangeHandler);
				optionSet.Dispose();
			}
			base.InternalClear();
            
			this.toolbarsManager = null;
		}
		#endregion //OnDispose

			#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a subobject property has been changed.
		/// </summary>
		/// <param name="propChange">Indicates which property on the subobject has been changed.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// notify our listener - assuming it was a sub object from our collecion
			this.NotifyPropChange(PropertyIds.OptionSets, propChange);
		}
		#endregion //OnSubObjectPropChanged

			#region ToString

		/// <summary>
		/// Used to return a string representing the object.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Produces the localized label followed by the item count.
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append( Infragistics.Shared.SR.GetString("OptionSetsToStringLiteral") );
			stringBuilder.Append(this.Count);
			return stringBuilder.ToString();
		}
		#endregion //ToString

        #endregion //Methods

		#region OptionSetEnumerator
		
		/// <summary>
		/// Strongly typed OptionSet enumerator.
		/// </summary>
		public class OptionSetEnumerator : DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Constructor. Initializes a new instance of OptionSetEnumerator.
			/// </summary>
			/// <param name="optionSets"></param>
			public OptionSetEnumerator( OptionSetsCollection optionSets ) : base( optionSets )
			{
			}

			/// <summary>
			/// Gets the current element in the collection.
			/// </summary>
			public OptionSet Current
			{
				get
				{
					return (OptionSet)((System.Collections.IEnumerator)this).Current;
				}
			}
		}
		#endregion //OptionSetEnumerator
	}

	#endregion //OptionSetsCollection
}
