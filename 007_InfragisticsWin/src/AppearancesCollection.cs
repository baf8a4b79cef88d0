using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Security.Permissions;

namespace Infragistics.Win
{
	#region AppearancesCollection

    /// <summary>
    /// Represents a collection of <see cref="Infragistics.Win.Appearance"/> objects.
    /// May be keyed.  
    /// See GetObjectData for info.
    /// </summary>
    [ Serializable, System.ComponentModel.ListBindable( false ) ]
    public class AppearancesCollection : KeyedSubObjectsCollectionBase, ISerializable, ICloneable, IList
    {
        private IImageListProvider imagelistProvider;
        /// <summary>
        /// Used only as the capacity hint given to the base class through InitialCapacity; it does
        /// not limit how many items the collection holds.
        /// </summary>
        private int initialCapacity = 10;

		/// <summary>
		/// Serializes public collections that are called in the constructor in previous versions.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

        #region AppearancesCollection

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AppearancesCollection"/> class.
        /// </summary>
        /// <param name="imagelistProvider">The <see cref="IImageListProvider"/> to be used by this collection of <see cref="Appearance"/> instances.</param>
   		public AppearancesCollection(IImageListProvider imagelistProvider) : base()
    	{
			this.imagelistProvider = imagelistProvider;
    	}

        /// <summary>
        /// Initializes a new instance of the <see cref="AppearancesCollection"/> class.
        /// </summary>
        /// <param name="imagelistProvider">The <see cref="IImageListProvider"/> to be used by this collection of <see cref="Appearance"/> instances.</param>
        /// <param name="initialCapacity">The number to use for this collection's initial capacity.</param>
   		public AppearancesCollection(IImageListProvider imagelistProvider, int initialCapacity) : base()
    	{
			this.imagelistProvider = imagelistProvider;
            this.initialCapacity = initialCapacity;
    	}
        #endregion Constructor

        #region Clone

        /// <summary>
        /// Returns a new collection holding clones of the appearances in this collection.
        /// </summary>
        public object Clone()
        {
            // The clone's capacity is at least 10 even if this collection was built with a smaller
            // one.
            AppearancesCollection clone = new AppearancesCollection(this.imagelistProvider, Math.Max(this.initialCapacity, 10));

            for (int i = 0, count = this.Count; i < count; i++)
            {
                // Added through AddAppearanceHelper so each clone is hooked to the new collection,
                // not this one.
                clone.AddAppearanceHelper((Appearance)((ICloneable)this[i]).Clone());
            }

            return clone;
        }
        #endregion Clone
        
        #region CloneAndAppendContents

        /// <summary>
        /// Clones the Contents of the source collection. Appends the contents to the end of this collection
        /// so that Style inheritance order is preserved.
        /// </summary>
        /// <param name="source"></param>
        public void CloneAndAppendContents(AppearancesCollection source)
        {     
            // Items are appended in source order after the existing ones, so earlier entries stay
            // first, as the summary's inheritance order needs.
            for (int i = 0, count = source.Count; i < count; i++)
            {
                // clone it and add to us
                //
                this.AddAppearanceHelper( source[i].Clone( true ) );
            }	
        }
        #endregion CloneAndAppendContents
        
        #region GetUniqueAppearanceID

        internal int GetUniqueAppearanceID()
        {
			// Starts from TickCount and counts up until no item uses the ID. 0 and int.MaxValue
			// wrap to 1, so 0 is never returned and the increment never overflows; for example
			// int.MaxValue gives 1, then 2 if 1 is taken.
			int	id = System.Environment.TickCount;

			do
			{
				if ( id == 0  ||  id == int.MaxValue )
					id = 1;
				else
					id += 1;

			} while ( this.GetAppearanceFromInternalID( id ) != null );

			return id;
		}

		internal Appearance GetAppearanceFromInternalID(int id)
		{
			// Linear scan, so each ID check costs O(n) and GetUniqueAppearanceID can cost more
			// when IDs collide.
			for (int i = 0, count = this.Count; i < count; i++)
			{
				if (id == this[i].InternalID)
					return this[i];
			}

			return null;
		
		}
		#endregion GetUniqueAppearanceID

        #region Serialization

        /// <summary>
        /// Constructor used during deserialization.
        /// </summary>
        protected AppearancesCollection(SerializationInfo info, StreamingContext context)
        {
            SerializationInfoEnumerator enumerator = info.GetEnumerator();

            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;

                // Appearances are stored under their index as the name (see GetObjectData) and are
                // recognised by type, not name. The enumerator's order sets the order in the
                // rebuilt collection.
                if (entry.ObjectType == typeof(Appearance) || entry.ObjectType.IsSubclassOf(typeof(Appearance)))
                {
                    Appearance appearance = (Appearance)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Appearance), null);
                    if (appearance != null)
                        this.Add(appearance);
                }
                else
                {
                    switch (entry.Name)
                    {
                        case "Count":
                            // "Count" can only raise the capacity hint; it never lowers it below
                            // the default of 10.
                            this.initialCapacity = Math.Max(this.initialCapacity, (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(int), this.initialCapacity));
                            break;
                        case "Tag":
                            this.DeserializeTag(entry);
                            break;
                    }
                }
            }
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes Count, then each appearance under its index as a string, then Tag, then the
            // virtual GetObjectData so subclasses can add entries.
            Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Count", this.Count);

            for (int i = 0, count = this.Count; i < count; i++)
            {
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, i.ToString(), this[i]);
            }

            this.SerializeTag(info);

            this.GetObjectData(info, context);
        }
        #endregion Serialization

        #region Collection members

        /// <summary>
        /// Returns false; the collection can be modified.
        /// </summary>
        public override bool IsReadOnly
        {
            get { return false; }
        }

        object IList.this[int index]
        {
            get
            {
                return this.GetItem(index);
            }
            set
            {
                // Checked before RemoveAt, so a non-Appearance value throws without changing the
                // collection.
                Appearance appearance = GetAppearanceFromObject(value);
                this.RemoveAt(index);
                this.InsertAppearanceHelper(index, appearance);
            }
        }

        /// <summary>
        /// Returns false; the collection does not have a fixed size.
        /// </summary>
        public bool IsFixedSize
        {
            get { return false; }
        }

        /// <summary>
        /// Adds an <see cref="Appearance"/> to the collection.
        /// </summary>
        public int Add(object value)
        {
            return this.AddAppearanceHelper(GetAppearanceFromObject(value));
        }

        void IList.Remove(object value)
        {
            this.Remove(GetAppearanceFromObject(value));
        }

        /// <summary>
        /// Removes the appearance at the specified index.
        /// </summary>
        public void RemoveAt(int index)
        {
            this.Remove(this[index]);
        }

        private static Appearance GetAppearanceFromObject(object value)
        {
            Appearance appearance = value as Appearance;

            if (appearance == null)
                throw new ArgumentException(SR.GetString("LE_ArgumentException_3"));

            return appearance;
        }

        void IList.Insert(int index, object value)
        {
            this.InsertAppearanceHelper(index, GetAppearanceFromObject(value));
        }

        /// <summary>
        /// Inserts an appearance at the specified index.
        /// </summary>
        public void Insert(int index, Appearance value)
        {
            this.InsertAppearanceHelper(index, GetAppearanceFromObject(value));
        }

        /// <summary>
        /// Returns the appearance at the specified index.
        /// </summary>
        public Appearance this[int index]
        {
            get { return (Appearance)this.GetItem(index); }
        }

        /// <summary>
        /// Returns the appearance with the specified key.
        /// </summary>
        public Appearance this[string key]
        {
            get { return (Appearance)this.GetItem(key); }
        }

        /// <summary>
        /// Creates a new appearance and adds it to the collection.
        /// </summary>
        public Appearance Add()
        {
            Appearance appearance = new Appearance();
            this.AddAppearanceHelper(appearance);
            return appearance;
        }

        /// <summary>
        /// Creates a new appearance with the specified key and adds it to the collection.
        /// </summary>
        public Appearance Add(string key)
        {
            // Checked before the appearance is created, so a duplicate key never creates or adds
            // one.
            this.ValidateKeyDoesNotExist(key);
            Appearance appearance = new Appearance(key);
            this.AddAppearanceHelper(appearance);
            return appearance;
        }

        private int AddAppearanceHelper(Appearance appearance)
        {
            // Every add or insert must hook the change handler and set Collection; Remove and
            // Clear undo both, so these paths have to stay matched.
            appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            appearance.Collection = this;
            int index = this.InternalAdd(appearance);
            this.NotifyPropChange(AppearancePropIds.AppearancesCollection);
            return index;
        }

        private void InsertAppearanceHelper(int index, Appearance appearance)
        {
            appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            appearance.Collection = this;
            this.InternalInsert(index, appearance);
            this.NotifyPropChange(AppearancePropIds.AppearancesCollection);
        }

        /// <summary>
        /// Removes all appearances from the collection.
        /// </summary>
        public void Clear()
        {
            // Detaches every item before InternalClear so cleared appearances no longer report
            // changes to this collection.
            for (int i = 0, count = this.Count; i < count; i++)
            {
                this[i].Collection = null;
                this[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
            }

            this.InternalClear();
            this.NotifyPropChange(AppearancePropIds.AppearancesCollection);
        }

        /// <summary>
        /// Removes the specified appearance from the collection.
        /// </summary>
        public void Remove(Appearance value)
        {
            // A null value, such as an unknown key through Remove(string), does nothing and raises
            // no notification.
            if (value != null)
            {
                value.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                value.Collection = null;
                this.InternalRemove(value);
                this.NotifyPropChange(AppearancePropIds.AppearancesCollection);
            }
        }

        /// <summary>
        /// Removes the appearance with the specified key.
        /// </summary>
        public void Remove(string key)
        {
            this.Remove(this[key]);
        }

        /// <summary>
        /// Removes the appearance at the specified index.
        /// </summary>
        public void Remove(int index)
        {
            this.Remove(this[index]);
        }

        /// <summary>
        /// The initial capacity of the collection.
        /// </summary>
        protected override int InitialCapacity
        {
            get { return this.initialCapacity; }
        }

        /// <summary>
        /// All items in the collection. Setting is not supported.
        /// </summary>
        public override object[] All
        {
            get { return base.All; }
            // Setting All would skip the helpers that attach each appearance, so it throws
            // instead.
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Returns a type safe enumerator.
        /// </summary>
        public AppearanceEnumerator GetEnumerator()
        {
            return new AppearanceEnumerator(this);
        }

        /// <summary>
        /// Called when a property of an appearance in the collection changes.
        /// </summary>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Forwards item changes as a change to this collection, keeping the original change
            // info.
            this.NotifyPropChange(AppearancePropIds.AppearancesCollection, propChange);
        }

        bool IList.Contains(object value)
        {
            return base.Contains(value);
        }
        #endregion Collection members
        
		#region ImageList Provider Members

        #region Initialize

        /// <summary>
        /// Provides a mechanism to specify the IImageListProvider that will be associated with each Appearance added to this collection.
        /// </summary>
        /// <param name="imagelistProvider"></param>
		public void Initialize(IImageListProvider imagelistProvider)
		{
			this.imagelistProvider = imagelistProvider;
		}
		#endregion Initialize
        
        #region ImagelistProvider


        /// <summary>
		/// Reference to the imagelist provider assigned to each Appearance added to this collection.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public IImageListProvider ImagelistProvider
        {
            get
            {
                return this.imagelistProvider;
            }
        }
        #endregion ImagelistProvider
		#endregion
        
        #endregion AppearancesCollection
    }


    #endregion AppearancesCollection




	/// <summary>
	/// Enumerator for the appearance class. Allows appearance objects
	/// to be referenced by index or key.
	/// </summary>
	public class AppearanceEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
	{
		#region Constructor

		internal AppearanceEnumerator( AppearancesCollection appearances ) 
			: 
			base( appearances )
		{
		}
		#endregion Constructor

		/// <summary>
		/// Current item the enumerator is pointing towards. Use 'as' casting to convert to an actual collection item.
		/// </summary>
		public Appearance Current
		{
			get { return (Appearance)((IEnumerator)this).Current; }
		}
	}
}
