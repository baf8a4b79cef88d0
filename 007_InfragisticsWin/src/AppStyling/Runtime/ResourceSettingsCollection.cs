using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using Infragistics.Shared;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// This collection contains the <see cref="ResourceSettings"/> defined for the <see cref="ApplicationStyleLibrary"/>.
	/// </summary>
    [TypeConverter(typeof(ExpandableCollectionConverter))]
	public abstract class ResourceSettingsCollectionBase : DisposableObjectCollectionBase
	{
		#region Abstract Methods

			#region Add

		/// <summary>
		/// Adds an object to the collection.
		/// </summary>
		/// <param name="name">The name of the element to add.</param>
		public abstract ResourceSettings Add(string name);

			#endregion //Add	
    
			#region Clear

		/// <summary>
		/// Clears the collection empty.
		/// </summary>
		public abstract void Clear();

			#endregion //Clear	
    
			#region Initialize

		/// <summary>
		/// Re-reads the objects from the library resources collection into this one.
		/// </summary>
		internal abstract void Initialize();

			#endregion //Initialize	
    
			#region RemoveAt

		/// <summary>
		/// Removes an object from the collection.
		/// </summary>
		/// <param name="index"></param>
		public abstract void RemoveAt(int index);

			#endregion //RemoveAt

		#endregion // Abstract Methods

		#region Constructor/Destructor

		/// <summary>
		/// Internal, so only types in this assembly can derive from the base.
		/// </summary>
		internal ResourceSettingsCollectionBase() { }

		#endregion Constructor/Destructor
		
		#region Base Class Overrides

		#region InitialCapacity

		/// <summary>
		/// Specifies the capacity of the internal list when it is first created.
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return 3;
			}
		}

		#endregion //InitialCapacity

		#region IsReadOnly


		/// <summary>
		/// Gets a value indicating whether the collection is read-only.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		#endregion //IsReadOnly

		#region ToString

		/// <summary>
		/// Returns a string representation of this instance
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return SR.GetString("CollectionCount", Count);
		}

		#endregion

		#endregion //Base Class Overrides

		#region Members

		#region IndexerByIndex

		/// <summary>
		/// Returns an object from the collection based on its ordinal position.
		/// </summary>
		/// <param name="index">The index of the item to retrieve.</param>
		public ResourceSettings this[int index]
		{
			// The "as" cast gives null rather than throwing when an item is not ResourceSettings.
			get { return this.List[index] as ResourceSettings; }
		}

		#endregion //IndexerByIndex

		#region IndexerByName
		/// <summary>
		/// Returns an object from the collection based on its name.
		/// </summary>
		/// <param name="name">The name of the item to retrieve.</param>
		public ResourceSettings this[string name]
		{
			// An unknown name gives an index of -1, and the list indexer then throws instead of
			// returning null.
			get { return this[this.IndexOf(name)]; }
		}

		#endregion IndexerByName	
    
		#region Exists

		/// <summary>
		/// Returns a boolean value that indicates whether an item in the collection exists with the specified name. This method returns true if the item exists, otherwise it returns false.
		/// </summary>
		/// <param name="name">The item name to look for.</param>
		/// <returns>A boolean value that indicates whether an item in the collection exists with the specified name.</returns>
		public bool Exists(string name)
		{
			return this.IndexOf(name) >= 0;
		}

		#endregion //Exists	
    
		#region IndexOf

		/// <summary>
		/// Returns the index of an item in the collection with the specified name.
		/// </summary>
		/// <param name="name">The object from which to retreieve the index.</param>
		public int IndexOf(string name)
		{
			// A linear scan with StyleUtilities.AreEqual, so the first match wins when names
			// repeat.
			for (int i = 0, count = this.Count; i < count; i++)
				if (StyleUtilities.AreEqual(name, this[i].Name))
					return i;

			return -1;
		}
	

		#endregion //IndexOf
  
		#region Remove

		/// <summary>
		/// Removes an object from the collection.
		/// </summary>
		public void Remove(string name)
		{
			// An unknown name passes -1 to RemoveAt, and the list removal then throws.
			this.RemoveAt(this.IndexOf(name));
		}

		/// <summary>
		/// Removes an object from the collection.
		/// </summary>
		public void Remove(ResourceSettings settings)
		{
			// Removal goes by name, so if another entry shares the name, that one may be the one
			// removed.
			this.Remove(settings.Name);
		}

		#endregion //Remove	

		#region ShouldSerialize

		/// <summary>
		/// Used by property grids and our serializer to know whether the collection should be serialized.  For StyleLibraryResourceSettings, this
		/// corresponds to the Count not being 0.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerialize()
		{
			return this.Count > 0;
		}

		#endregion //ShouldSerialize

		#endregion //Members
	}

    public class ResourceSettingsCollection : ResourceSettingsCollectionBase
    {
        #region Private Members

        private ApplicationStyleLibrary owner;

        #endregion //Private Members

        #region Constructor/Destructor

        internal ResourceSettingsCollection(ApplicationStyleLibrary owner)
        {
            this.owner = owner;
        }

        #endregion Constructor/Destructor

        #region Properties

        #region OwnerInternal

        internal ApplicationStyleLibrary Owner { get { return this.owner; } }

        #endregion //OwnerInternal

        #endregion //Properties

        #region Members

        #region Add

        /// <summary>
        /// Adds an object to the collection with the specified name.
        /// </summary>
        /// <param name="name">The name of the element to add.</param>
		public override ResourceSettings Add(string name)
        {
            // The resource is created in the library info first; AddResource then only wraps it.
            ResourceInfo resource = this.Owner.Info.AddResource(name);

            return this.AddResource(name, resource);
        }

        internal ResourceSettings AddResource(string name, ResourceInfo resource)
        {
            ResourceSettings settings = new ResourceSettings(this.owner, name, resource);
            this.List.Add(settings);

            // Runs after the item is in the list, so the colour category is resolved while the
            // settings are already in the collection.
            settings.InitializeColorCategory();

            return settings;
        }

        #endregion AddItem	

        #region Clear

        /// <summary>
        /// Clears the collection empty.
        /// </summary>
        public override void Clear()
        {
            // The info is cleared before the list, and the removed settings are not disposed here.
            this.Owner.Info.ClearResources();
            this.List.Clear();
        }

        #endregion Clear

        #region Flush

        internal void Flush()
        {
            for (int i = 0, count = this.Count; i < count; i++)
            {
                this[i].Flush();
            }
        }

        #endregion //Flush

        #region Initialize

        /// <summary>
        /// Re-reads the objects from the library resources collection into this one.
        /// </summary>
        internal override void Initialize()
        {
            // Keyed by info identity, so settings objects whose info survives are reused instead
            // of recreated.
            Dictionary<ResourceInfo, ResourceSettings> existingResources = new Dictionary<ResourceInfo, ResourceSettings>();

            for (int i = 0, count = this.Count; i < count; i++)
                existingResources.Add(this[i].Info, this[i]);

            // The list is rebuilt from the info's name order, which makes the info the single
            // source of ordering.
            this.List.Clear();

            StyleLibraryInfo libraryInfo = this.Owner.Info;

            if (libraryInfo.ResourceCount > 0)
            {
                foreach (string name in libraryInfo.GetResourceNames())
                {
                    ResourceInfo resource = libraryInfo.GetResource(name);

                    // The name is passed because the parse depends on it; this runs before any
                    // wrapper is created or reused.
                    resource.EnsureParsed(name);

                    ResourceSettings resourceElement;
                    if (!existingResources.TryGetValue(resource, out resourceElement))
                    {

                        resourceElement = this.AddResource(name, resource);
                    }
                    else
                    {
                        // Removing the key marks the entry as kept; whatever stays in the
                        // dictionary is disposed below.
                        existingResources.Remove(resource); // remove the key and reinsert it in the list to ensure that the correcty order is maintained
                        this.List.Add(resourceElement);
                    }

                    // A reused settings object is added back directly, so its colour category is
                    // refreshed here.
                    resourceElement.InitializeColorCategory();


                }
            }

            // dispose any of the resources that existed in the old _resources

            IDictionaryEnumerator enumerator = existingResources.GetEnumerator();

            // Only wrappers whose info is no longer in the library remain here, so they are
            // disposed.
            while (enumerator.MoveNext())
            {
                ResourceSettings resourceSettings = enumerator.Value as ResourceSettings;
                resourceSettings.Dispose();
            }
        }

        #endregion Initialize

        #region RemoveAt

        /// <summary>
        /// Removes an object from the collection.
        /// </summary>
        /// <param name="index"></param>
        public override void RemoveAt(int index)
        {
            // Only the upper bound is checked; a negative index reaches the indexer and throws
            // there.
            if (index >= this.Count)
                throw new ArgumentOutOfRangeException();

            ResourceSettings resourceSettings = this[index];

            // The library is notified before the item leaves the list, so handlers can still find
            // it.
            this.Owner.OnResourceRemoving(resourceSettings);

            this.List.RemoveAt(index);
        }

        #endregion //RemoveAt

        #endregion Members
    }

    [TypeConverter(typeof(ExpandableCollectionConverter))]
    public class StateResourceSettingsCollection : ResourceSettingsCollectionBase
    {
        #region Private Members

        private StateSettings owner;

        #endregion //Private Members

        #region Constructor/Destructor

        internal StateResourceSettingsCollection(StateSettings owner)
        {
            this.owner = owner;
        }

        #endregion Constructor/Destructor

        #region Properties

        #region Library

        /// <summary>
        /// Four levels up: state, style settings, its owner, then the library.
        /// </summary>
        private ApplicationStyleLibrary Library
        {
            // Four levels up: state, style settings, its owner, then the library.
            get { return this.Owner.Owner.Owner.Owner; }
        }

        #endregion //Library

        #region OwnerInternal

        internal StateSettings Owner { get { return this.owner; } }

        #endregion //OwnerInternal

        #endregion //Properties

        #region Base class overrides

        #region Add

        public override ResourceSettings Add(string name)
        {
            // Insert by name looks the resource up in the library, so an unknown name makes the
            // library indexer throw.
            return this.Insert(this.Count, name);
        }

        /// <summary>
        /// Adds the specified resource to the end of the collection.
        /// </summary>
        /// <param name="resource">The resource to add.</param>
        /// <returns>The index at which the resource was added.</returns>
        public int Add(ResourceSettings resource)
        {
            int index = this.Count;
            this.Insert(index, resource);
            return index;
        }
        #endregion //Add

        #region Clear

        /// <summary>
        /// Clears the collection empty.
        /// </summary>
        public override void Clear()
        {
            // The state info holds only resource names; the library resources themselves stay
            // untouched.
            this.Owner.Info.Resources.Clear();
            this.List.Clear();
        }

        #endregion Clear

        #region Initialize

        /// <summary>
        /// Re-reads the objects from the library resources collection into this one.
        /// </summary>
        internal override void Initialize()
        {
            // Names in the state info with no matching library resource are skipped, so this list
            // may be shorter than the info's name list.
            this.List.Clear();

            StateInfo info = this.Owner.Info;

            if (info.Resources.Count > 0)
            {
                ApplicationStyleLibrary library = this.Library;
                for (int i = 0, count = info.Resources.Count; i < count; i++)
                {
                    string name = info.Resources[i];
                    // IndexOf is checked first because the name indexer throws when no resource
                    // matches.
                    int index = library.Resources.IndexOf(name);

                    if (index >= 0)
                    {
                        ResourceSettings resource = library.Resources[name];
                        this.List.Add(resource);
                    }
                }
            }
        }
        #endregion //Initialize

        #region RemoveAt

        /// <summary>
        /// Removes an object from the collection.
        /// </summary>
        /// <param name="index"></param>
        public override void RemoveAt(int index)
        {
            // Only the name is dropped from the state; the resource stays in the library.
            if (index >= this.Count)
                throw new ArgumentOutOfRangeException();

            ResourceSettings resourceSettings = this[index];

            this.Owner.Info.Resources.Remove(resourceSettings.Name);
            this.List.RemoveAt(index);
        }

        #endregion //RemoveAt

        #endregion //Base class overrides

        #region Methods

        #region Insert

        /// <summary>
        /// Inserts a resource by name at the specifid index.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentOutOfRangeException">Occurs if the specified <paramref name="index"/> is not within the bounds of the collection</exception>
        /// <exception cref="InvalidOperationException">Occurs if a resource with the specified <paramref name="name"/> has already been inserted into the collection</exception>
        public ResourceSettings Insert(int index, string name)
        {
            ApplicationStyleLibrary library = this.Library;

            ResourceSettings resource = library.Resources[name];
            this.Insert(index, resource);

            // Returns the item at the index the caller gave, after insertion.
            return this[index];
        }

        /// <summary>
        /// Inserts a resource at the specifid index.
        /// </summary>
        /// <param name="resource"></param>
        /// <param name="index"></param>
        public void Insert(int index, ResourceSettings resource)
        {
            if (resource == null)
                throw new ArgumentNullException("resource");

            // A resource may appear only once in a state; a second insert throws.
            if (this.Contains(resource))
                throw new InvalidOperationException(SR.GetString("DuplicateResourceSettings"));

            resource.VerifyNotDisposed();

            // Info and list are changed in the same order with the same index, which keeps the
            // names and the wrappers aligned.
            this.Owner.Info.Resources.Insert(index, resource.Name);
            this.List.Insert(index, resource);
        }

        #endregion //Insert

        #region Move

        public void MoveUp(string name)
        {
            int pos = this.IndexOf(name);
            if (pos > 0)
            {
                ResourceSettings item = this[pos];
                // RemoveAt and Insert update the state info too, so the name order there moves
                // with the list.
                this.RemoveAt(pos);
                this.Insert(pos - 1, item);
            }
        }

        public void MoveDown(string name)
        {
            int pos = this.IndexOf(name);
            // A missing name gives -1 and the last item has nowhere to go, so both are left as
            // they are.
            if (pos >= 0 && pos < this.Count - 1)
            {
                ResourceSettings item = this[pos];
                this.RemoveAt(pos);
                this.Insert(pos + 1, item);
            }
        }

        #endregion //Move	

        #endregion //Methods
    }
}
