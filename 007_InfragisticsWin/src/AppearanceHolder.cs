using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;


namespace Infragistics.Win
{
 
	/// <summary>
	/// This class is used to reference an appearance object. When created and initialized it references a linked appearance based on the associated collection and internalId. If changes are made to the appearance this object decouples itself from the collection and maintains its own copy that can be modified. 
	/// This hept the size of the serialized appearance data down and independent of the 'style' used to generate the appearance. 
	/// Since only the holder object is exposed in the grid the decoupling of it from the associated appearance is not visible to the user.
	/// </summary>
	[Serializable]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class AppearanceHolder : ISerializable, IDeserializationCallback
	{
		#region Private Variables

		/// <summary>
		/// Null until a manager or caller assigns it; without it a nonzero internalId cannot be
		/// resolved and the Appearance getter falls back to a clone or a fresh private appearance.
		/// </summary>
		private AppearancesCollection		collection				= null;	

		private AppearanceBase				appearance				= null;	
		private LinkedAppearance			linkedAppearance		= null;	
		
		/// <summary>
		/// Zero means "not linked to a collection entry"; any other value is the id that the
		/// Appearance getter looks up in the collection on demand.
		/// </summary>
		private int							internalId				= 0;	

		/// <summary>
		/// Subscribers of SubObjectPropChanged; kept as a raw delegate so Clone can drop all of
		/// them by nulling one field.
		/// </summary>
		private Shared.SubObjectPropChangeEventHandler		propChangedDelegate		= null;	
		/// <summary>
		/// Cached so the same delegate instance is added and later removed; a new instance each
		/// time would make every -= miss.
		/// </summary>
		private Shared.SubObjectPropChangeEventHandler		subObjectPropChangeHandler	= null;	

		#endregion //Private Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="AppearanceHolder"/> instance.
		/// </summary>
		public AppearanceHolder()
		{			
		}

		#endregion //Constructor

		#region Events

		/// <summary>
		/// Occurs when property of one of this object's subobjects has changed.
		/// </summary>
		[Browsable(false)]
		public event Shared.SubObjectPropChangeEventHandler SubObjectPropChanged
		{
			add
			{
				if ( null == this.propChangedDelegate )
					this.propChangedDelegate = value;
				else
					this.propChangedDelegate += value;
			}
			remove
			{
				if ( null != this.propChangedDelegate )
					this.propChangedDelegate -= value;
			}
		}

		/// <summary>
		/// Event handler that receives notifications of changes to sub objects (appearance).
		/// </summary>
		protected Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				// Created lazily once and reused, which keeps unsubscribing in Reset and
				// InitializeFrom working.
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new Shared.SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		/// <summary>
		/// Called when property of one of this object's subobjects has changed.
		/// </summary>
		/// <param name="propChange">Provides information about a property change.</param>
		protected void OnSubObjectPropChanged( Shared.PropChangeInfo propChange )
		{
			if ( null != this.propChangedDelegate )
				this.propChangedDelegate( propChange );
		}

		#endregion //Events

		#region Public Properties

		/// <summary>
		/// Gets or sets the linked appearances collection.
		/// </summary>
		public AppearancesCollection Collection
		{
			get { return this.collection; }
			set { this.collection = value; }
		}


		/// <summary>
		/// Returns the appearance set on the Appearance holder. This is the 'root' appearance and may be a different object 
		/// from the one returned by the Appearance property if this is a linked appearance holder
		/// </summary>
		[Browsable(false), EditorBrowsable( EditorBrowsableState.Advanced )]
		public AppearanceBase RootAppearance
		{
			get	
			{ 
				// Goes through the Appearance getter, so reading this may create and attach an
				// appearance as a side effect.
				LinkedAppearance linkedAppearance = this.Appearance as LinkedAppearance;

				if (linkedAppearance != null)
					return linkedAppearance.RootAppearance;
				else
					return this.Appearance; 
			}
		}

		/// <summary>
		/// Gets or sets the appearance associated with this appearance holder. When the get is called if there is no associated apprearance but there 
		/// is a linked appearance (referenced by id) then the linked appearance is returned.
		/// </summary>
		public AppearanceBase Appearance
		{
			// get the associated apprearance
			get
			{
				if ( null != this.appearance )
				{
					// A shared appearance may already belong to another holder; the holder
					// reference is only claimed when nobody owns it.
					if ( this.appearance.Holder == null )
						this.appearance.Holder = this;

					return this.appearance;
				}

				// check if we have a linked appearance
				if (this.internalId != 0 && this.collection != null)
				{
					// Resolving an id yields a LinkedAppearance wrapper rather than the collection
					// entry itself, so changes through this holder go to the wrapper.
					Appearance app = this.collection.GetAppearanceFromInternalID( this.internalId );

					if ( null != app )
					{
						this.appearance = new LinkedAppearance( this.internalId );
						((LinkedAppearance)appearance).Initialize(app);

						this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;

						this.appearance.Holder = this;
					}
				}

				// created linked appearance based on the passed in linked appearance
				if (this.appearance == null && linkedAppearance != null)
				{
					// create a new appearance that is a clone of the 'root' linked appearance
					this.appearance = linkedAppearance.RootAppearance.Clone() as AppearanceBase;

					this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					this.appearance.Holder = this;
				}

				// not a linked appearance and we do not have an appearance	so	create one on demand
				if ( null == this.appearance )
				{
					this.appearance = new Appearance( );

					this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					this.appearance.Holder = this;
				}

				return this.appearance;
			}

			set
			{
				// reset the state of this object
				this.Reset();
																			
				if (value is LinkedAppearance)
				{
					// A linked appearance with id 0 has nothing to resolve later, so its root is
					// copied into a private appearance at once.
					if ( 0 == value.InternalID )
					{
						this.appearance = ((LinkedAppearance)value).RootAppearance.Clone() as AppearanceBase;
						this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;

						if ( null == this.appearance.Holder )
							this.appearance.Holder = this;
					}
					else
					{
						// save the internal id and the associated linked appearance
						this.internalId = value.InternalID;
						// Kept so the getter can fall back to cloning its root when the id cannot
						// be found in the collection.
						this.linkedAppearance = value as LinkedAppearance;
					}
				}
				else
				{
					// If the new appearance is being set to one that's already 
					// in its collection we will just set our internal id, 
					// rather than creating a new appearance instance. 
					// This helps when a user is doing a code-only scenario.
					if (null != value && 0 != value.InternalID && null != Collection && Collection.Contains(value as Shared.IKeyedSubObject))
					{
						this.internalId = value.InternalID;
					}
					else // no associated linked appearance so set the appearance and id to 0
					{
						// save the passed in appearance
						this.appearance = value;
						
						if ( null != this.appearance )
						{
							this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
							
							if ( this.appearance.Holder == null )
								this.appearance.Holder = this;
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns true if there is an appearance or a link to an appearance in this apprearance holder
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasAppearance
		{
			get
			{
				// Does not touch the Appearance getter, so it never allocates; a link kept only in
				// linkedAppearance with id 0 does not count.
				return null != this.appearance || 0 != this.internalId;
			}
		}

		#endregion //Public Properties
	
		#region Public Methods

		/// <summary>
		/// Returns a copy of the object.
		/// </summary>
		/// <returns>A copy of the object.</returns>
		public AppearanceHolder Clone( )
		{			
			AppearanceHolder holder	=	null;

			// clone the holder itself
			holder = (AppearanceHolder)this.MemberwiseClone( );

			// reset the event handlers so the clone is not associated with this holder
			//
			holder.subObjectPropChangeHandler	=	null;

			// null out the 'delegate' so the clone is not associated with any event handlers
			//
			holder.propChangedDelegate			=	null;

			// clone the appearance object if we have one
			if ( null != this.appearance )
			{
				// only clone the appearance if it not part of a collection
				//
				if ( ( null == this.collection || false == this.collection.Contains( this.appearance ) ) )
				{
					// The setter runs Reset on the clone, which only clears state that is a copy
					// of this holder's, and then attaches the clone's own handler.
					holder.Appearance	=	(AppearanceBase) this.appearance.Clone( );

					// need to fix the holder reference
					//
					holder.Appearance.Holder	=	holder;
				}
				else
					holder.appearance	=	null;
			}

			return holder;
		}

		/// <summary>
		/// Returns true if the appearance holder should be serialized
		/// </summary>
		/// <returns>true if appearance holder should be serialized</returns>
		public bool ShouldSerialize( )
		{
			if ( false == this.HasAppearance )
				return false;

			if ( 0 != this.internalId )
				return true;

			// With no id this reads Appearance, which exists here because HasAppearance was true,
			// so no new object is created.
			return this.Appearance.ShouldSerialize( );
		}
		
		/// <summary>
		/// Resets the Appearance handler's properties.
		/// </summary>
		public void Reset( )
		{
			// release our reference to the old instance before creating a new one
			if ( null != this.appearance )
			{
				// Only an ownership claim made by this holder is released; a holder claim set by
				// another holder is left in place.
				if ( this.appearance.Holder == this )
					this.appearance.Holder = null;

				this.appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.appearance = null;
			}

			// clear the linked appearance as well
			this.linkedAppearance = null;

			this.internalId = 0;
		}

		#endregion //Public Methods

		#region Deserialization Constructor
		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="info">The Serialization Information structure.</param>
		/// <param name="context">StreamingContext.</param>
		protected AppearanceHolder( SerializationInfo info, StreamingContext context )
		{  
			SerializationInfoEnumerator	serInfoEnum	= info.GetEnumerator( );

			while ( serInfoEnum.MoveNext( ) )
			{
				SerializationEntry	entry	=	serInfoEnum.Current;
				switch ( entry.Name )
				{
				case "Id":
					// Entries may come in any order; an absent "Id" leaves internalId at 0 and an
					// absent "Appearance" leaves it null.
					this.internalId = ( int )Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( int ), this.internalId );
					break;
				case "Appearance":
					// No handler is attached here; OnDeserialization does that once the object
					// graph is complete.
					this.appearance = (Appearance)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Appearance ), this.appearance );
					break;
				}
			}
		}
		#endregion // Deserialization Constructor

		#region ISerializable Members
		/// <summary>
		/// Populates the serialization information with the data of this object.
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming Context.</param>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{			
			// get the associated apprearance
			if ( null != this.appearance )
			{
				// A collection entry is written as an id only; an appearance that is private, has
				// id 0 or is outside the collection is written whole so it can be read back
				// without the collection.
				if ( 0 == this.appearance.InternalID || this.Collection == null || this.Collection.Contains(this.appearance as Shared.IKeyedSubObject) == false )
				{
					// Replace LinkedAppearance with RootAppearance
					if ( this.appearance is LinkedAppearance )
						info.AddValue( "Appearance", ( (LinkedAppearance) this.appearance ).RootAppearance );
					else
						info.AddValue( "Appearance", this.appearance );
				}
				else
					info.AddValue( "Id", this.appearance.InternalID );
			}
			else if ( 0 != this.internalId )
				info.AddValue( "Id", this.internalId );
		}

		#endregion

		#region InitializeFrom
		/// <summary>
		/// Initializes the instance with the state of another instance
		/// </summary>
		/// <param name="source">The source for the initialization</param>
		public void InitializeFrom(AppearanceHolder source)
		{
			// Reset clears this.appearance and the handler, so the detach check that follows finds
			// nothing to do.
			this.Reset();

			// only initialize with the appearance if it is not linked
			// else we will take the holder's internalID
			if (null != source.appearance 
				&& source.appearance is Appearance
				&& (source.appearance as Appearance).Collection == null)
			{
				if ( null != this.appearance )
					this.appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				// The clone's Holder is not set here; the Appearance getter claims it on first
				// read.
				this.appearance = source.appearance.Clone( ) as Appearance;
				this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			else
			{
				// Copies only the id; the collection is not copied, so this holder needs its own
				// Collection set before the id can resolve.
				this.internalId = source.internalId;
			}
		}

		#endregion // InitializeFrom

		#region IDeserializationCallback
		void IDeserializationCallback.OnDeserialization( object sender )
		{
			// Handlers are not serialized, so the subscription made by the normal setters has to
			// be restored after loading.
			if ( null != this.appearance )
				this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		#endregion
	}
}
