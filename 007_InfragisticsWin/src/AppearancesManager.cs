using System;

using System.Runtime.Serialization;
using System.Security.Permissions;


namespace Infragistics.Win
{
	/// <summary>
	/// Class used to to store and provide information about appearance objects.
	/// </summary>
	[Serializable]	
	public class AppearancesManager : Infragistics.Shared.SubObjectBase, ISerializable, IDeserializationCallback
	{
		#region Private Members

		/// <summary>
		/// Indexed in step with appearancePropIds; slot i holds the appearance whose change is
		/// reported as appearancePropIds[i]. Slots stay null until first get or set.
		/// </summary>
		private AppearanceHolder[]		appearanceHolders		=	null;
		private System.Enum[]			appearancePropIds		=	null;
		private AppearancesCollection	appearances				=	null;
		
		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="AppearancesManager"/> instance.
		/// </summary>
		/// <param name="appearancePropertyIds">An array of unique identifiers for each of the appearances maintained by this class.</param>
		public AppearancesManager( System.Enum[] appearancePropertyIds ) : this( null, appearancePropertyIds )
		{
		}

		/// <summary>
		/// Initializes a new <see cref="AppearancesManager"/> instance.
		/// </summary>
		/// <param name="collection">An AppearancesCollection for the control</param>
		/// <param name="appearancePropertyIds">An array of unique identifiers for each of the appearances maintained by this class.</param>
		public AppearancesManager( AppearancesCollection collection, System.Enum[] appearancePropertyIds )
		{
			if ( appearancePropertyIds == null )
				throw new ArgumentNullException( "appearancePropertyIds" );

			this.appearances			=	collection;
			this.appearancePropIds		=	appearancePropertyIds;
			// Every slot starts null, so creating the manager allocates no holders or appearances.
			this.appearanceHolders		=	new AppearanceHolder[appearancePropertyIds.Length];			
		}

		#endregion // Constructor

		#region Deserialization Constructor
		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="info">The Serialization Information structure.</param>
		/// <param name="context">StreamingContext.</param>
		protected AppearancesManager( SerializationInfo info, StreamingContext context )
		{			
			// initialize the Appearances with a dummy Appearance, while we are deserializing.
			// This will ensure that the deserialization constructor returns an appearance
			// and that we do not recursively call ourselves while trying to create the appearances.
			this.appearanceHolders = new AppearanceHolder[0];

			SerializationInfoEnumerator	serInfoEnum	= info.GetEnumerator( );

			while ( serInfoEnum.MoveNext( ) )
			{
				SerializationEntry	entry	=	serInfoEnum.Current;

				if ( entry.ObjectType == typeof( AppearanceHolder ) )
				{
					// Holder entries are named by their slot index, for example "3" for slot 3, as
					// written by GetObjectData.
					int				count				= int.Parse( entry.Name );
					AppearanceHolder	appearanceHolder	= (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );

					// Out-of-range indexes are ignored, including every index seen before "Count"
					// has sized the array.
					if ( null != appearanceHolder && count >= 0 && count < this.appearanceHolders.Length )
						this.appearanceHolders[count] = appearanceHolder;
				}
				else if ( entry.Name == "Count" )
				{
					int count = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( int ), 0 );					
					// Replaces the array, so holders read before this entry are discarded; the
					// format relies on "Count" being enumerated first.
					this.appearanceHolders = new AppearanceHolder[count];
				}
			}
		}
		#endregion // Deserialization Constructor

		#region ISerializable Members
		/// <summary>
		/// ISerializable Members
		/// </summary>
		/// <param name="info">SerializationInfo structure</param>
		/// <param name="context">StreamingContext</param>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Written first so the deserialization constructor can size the array before it meets
			// the holder entries.
			Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Count", this.appearanceHolders.Length );

			for ( int i = 0; i < this.appearanceHolders.Length; i++ )
			{
				// Slots with nothing worth saving are skipped, so there are gaps; with 4 slots and
				// only slot 2 set, the entries are "Count"=4 and "2".
				if ( this.ShouldSerializeAppearance( i ) )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, i.ToString( ), this.appearanceHolders[i] );
			}
		}

		#endregion ISerializable Members

		#region OnDeserialization


		void IDeserializationCallback.OnDeserialization(object sender)
		{
			// The ids are not serialized, so after loading they are null slots until Initialize
			// supplies the real ids; notifications before that pass null ids.
			if ( this.appearancePropIds == null )
				this.appearancePropIds = new System.Enum[ this.appearanceHolders.Length ];

			// Holders carry no subscription to the manager after loading; it is restored here. The
			// collection still has to be set through Appearances or Initialize.
			for ( int i = 0; i < this.appearanceHolders.Length; i++ )
			{						
				if ( null != this.appearanceHolders[ i ] )
					this.appearanceHolders[ i ].SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the linked appearances collection.
		/// </summary>
		public AppearancesCollection Appearances
		{
			get	{ return this.appearances; }
			set
			{
				// Pushing the collection into every holder is what lets ids resolved by holders
				// point to the new collection.
				if ( value != this.appearances )
				{
					this.appearances		=	value;

					// Update the appearances collection
					//
					for ( int i = 0; i < this.appearanceHolders.Length; i++ )
					{
						if ( null != this.appearanceHolders[ i ] )
							this.appearanceHolders[ i ].Collection = value;
					}
				}
			}
		}

		#endregion // Public Properties

		#region Public Methods

		/// <summary>
		/// Gets the specified appearance.
		/// </summary>
		/// <param name="index">Index of the appearance.</param>
		/// <returns>The appearance at the specified index.</returns>
		public AppearanceBase GetAppearance(int index)
		{
			// The first get creates a holder and, through the holder's getter, an appearance, so
			// this is not a read-only query; use HasAppearance or GetAppearanceIfAllocated to
			// avoid allocating.
			if ( null == this.appearanceHolders[index] )
			{
				this.appearanceHolders[index] = new AppearanceHolder( );

				this.appearanceHolders[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;

				this.appearanceHolders[ index ].Collection = this.Appearances;
			}

			return this.appearanceHolders[index].Appearance;
		}
		
		/// <summary>
		/// Returns true if an appearance exists for the requested index
		/// </summary>
		/// <param name="index">index to check for appearance.</param>
		/// <returns>true if appearance exists</returns>
		public bool HasAppearance( int index )
		{
			// An index outside the array throws instead of returning false.
			if ( null != this.appearanceHolders && null != this.appearanceHolders[ index ] && this.appearanceHolders[ index ].HasAppearance )
				return true;

			return false;

		}
		
		/// <summary>
		/// Initializes the object with a collection of appearances and an array of
		/// appearance property identifiers.
		/// </summary>
		/// <param name="collection">An AppearancesCollection for the control</param>
		/// <param name="propertyIds">List of property identifiers for the appearances.</param>
		public void Initialize( AppearancesCollection collection, System.Enum[] propertyIds )
		{
			if ( propertyIds == null )
				throw new ArgumentNullException( "propertyIds" );

			// set the property id array
			this.appearancePropIds = propertyIds;

			// resize our array of appearances if necessary
			//
			if ( propertyIds.Length != this.appearanceHolders.Length )
			{
				AppearanceHolder[] oldAppearances = this.appearanceHolders;
				
				this.appearanceHolders = new AppearanceHolder[ propertyIds.Length ];

				int len = Math.Min( propertyIds.Length, oldAppearances.Length );

				// copy the appearances up to the min. of the old and new array sizes
				for ( int i = 0; i < len; i++ )
					this.appearanceHolders[i] = oldAppearances[i];
				
				// remove the event handlers from the orphaned appearances
				for ( int i = len; i < oldAppearances.Length; i++ )
				{
					if ( null != oldAppearances[i] )
						oldAppearances[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				}
			}

			// Update the appearances collection
			//
			this.Appearances = collection;
		}
		
		/// <summary>
		/// Resets named appearances.
		/// </summary>
		public void Reset( )
		{
			for ( int i = 0; i < this.appearanceHolders.Length; i++ )
				this.ResetAppearance( i );
		}


		/// <summary>
		/// Resets a specific appearance.
		/// </summary>
		/// <param name="index">The index of the appearance holder to reset.</param>
		public void ResetAppearance( int index )
		{
			// Empty slots are skipped, so resetting raises a change notification only for slots
			// that had something to clear.
			if ( this.HasAppearance( index ) && null != this.appearanceHolders[index] )
			{
				this.appearanceHolders[index].Reset( );

				this.NotifyPropChange( this.appearancePropIds[index] );
			}
		}
		
		/// <summary>
		/// Merges the specified appearance, if it has been allocated, into the appearance data.
		/// </summary>
		/// <param name="index">Index of the appearance to merge.</param>
		/// <param name="appearanceData">The appearance data to merge into.</param>
		/// <param name="requestedPropFlags">The properties that still need to be resolved.</param>
		public void MergeAppearance( int index, ref AppearanceData appearanceData, ref AppearancePropFlags requestedPropFlags)
		{
			// Unallocated slots add nothing to the merge and are never created just for rendering.
			AppearanceBase appearance = this.GetAppearanceIfAllocated( index );

			if ( null != appearance )
				appearance.MergeData( ref appearanceData, ref requestedPropFlags );
		}


		/// <summary>
		/// Sets the specified appearance.
		/// </summary>
		/// <param name="index">Index of the appearance to change.</param>
		/// <param name="appearance">New Apperance object for the property.</param>
		public void SetAppearance(int index, AppearanceBase appearance)
		{
			if ( null == this.appearanceHolders[index] )
			{
				this.appearanceHolders[index] = new AppearanceHolder( );
				
				this.appearanceHolders[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			// Only set the appearance if the holder doesn't already have the same appearance that we're setting
			if ( null != appearance && false == this.appearanceHolders[index].HasAppearance || appearance != this.appearanceHolders[index].Appearance )
			{
				// we set  the holder collection because the assignement to the appearance may be based on 
				// the internal ID and if the collection is not set the holder will not be able to resolve the ID
				this.appearanceHolders[ index ].Collection = this.Appearances;

				// Set the appearance holder
				this.appearanceHolders[index].Appearance = appearance;

				// The notification carries no change details; listeners see only the property id
				// of the slot.
				this.NotifyPropChange( this.appearancePropIds[index], null );
			}
		}
		
		/// <summary>
		/// Checks if any appearance maintained by this class should be serialized.
		/// </summary>
		/// <returns>True if a serializable appearance exists.</returns>
		public bool ShouldSerialize( )
		{
			for ( int i = 0; i < this.appearanceHolders.Length; i++ )
				if ( this.ShouldSerializeAppearance( i ) )
					return true;

			return false;
		}
		
		/// <summary>
		/// Checks if the specified appearance should be serialized.
		/// </summary>
		/// <param name="index">Index of the appearance to check.</param>
		/// <returns>True if the specified appearance should be serialized.</returns>
		public bool ShouldSerializeAppearance(int index)
		{
			// HasAppearance is checked first so that testing never allocates a holder or a default
			// appearance.
			return this.HasAppearance( index ) && this.GetAppearance( index ).ShouldSerialize( );
		}

		#endregion // Public Methods
		
		#region Private Methods

		private AppearanceBase GetAppearanceIfAllocated(int index)
		{
			if ( null != this.appearanceHolders )
			{
				AppearanceHolder appearanceHolder = this.appearanceHolders[index];

				if (   null != appearanceHolder  
					&& appearanceHolder.HasAppearance )
					return appearanceHolder.Appearance;
			}

			return null;
		}

		#endregion // Private Methods

		#region Base Class Overrides

		#region OnDispose
		/// <summary>
		/// Called when the object is disposed.
		/// </summary>
		protected override void OnDispose( )
		{
			if ( null != this.appearanceHolders )
			{
				for ( int i = 0; i < this.appearanceHolders.Length; i++ )
				{
					if ( null != this.appearanceHolders[i] )
					{
						// Unsubscribed before Reset so that clearing the holder during dispose
						// sends no notification back through this manager.
						this.appearanceHolders[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.appearanceHolders[i].Reset( );

						// null out the appearance holders array
						//
						this.appearanceHolders[i] = null;
					}
				}
			}

			base.OnDispose( );

		}
		#endregion	// OnDispose

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when property of one of this object's subobjects has changed.
		/// </summary>
		/// <param name="propChange">Provides information about a property change.</param>
		protected override void OnSubObjectPropChanged( Shared.PropChangeInfo propChange )
		{
			// The change is matched to a slot by comparing its source with each slot's appearance;
			// only allocated slots are compared.
			int	index	=	-1;

			for ( int i = 0; i < this.appearanceHolders.Length; i++ )
			{
				if ( this.HasAppearance( i ) && this.GetAppearance( i ).Equals( propChange.Source ) )
				{
					index = i;
					break;
				}
			}

			// When no slot matches, or the ids are not known yet, the change is passed on without
			// a property id.
			if ( index >= 0 && null != this.appearancePropIds )
				this.NotifyPropChange( this.appearancePropIds[index], propChange );
			else
				this.NotifyPropChange( propChange );
		}
		#endregion	// OnSubObjectPropChanged

		#endregion // Base Class Overrides	
	}
}
