using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// This object defines per state information for a <see cref="StyleSettings"/>
	/// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
	public class StateSettings : AppearanceSettings
	{
		#region Private Members

		private RoleState state;
		private StyleSettings owner;
		private StateResourceSettingsCollection resources;

		#endregion //Private Members

		#region Constructors

		internal StateSettings(StyleSettings owner, RoleState state, StateInfo stateInfo)
			: base(stateInfo)
		{
			this.owner = owner;
			this.state = state;
		}

		#endregion //Constructors

		#region Base class overriden

		/// <summary>
		/// Returns the library which contains this object.
		/// </summary>
		protected sealed override ApplicationStyleLibrary Library
		{
			get
			{
				// The chain runs style settings to its owner to the library; it throws if any
				// owner along the way is null.
				return owner.Owner.Owner;
			}
		}

		/// <summary>
		/// Resets the properties and resources of this object to its defaults, optionally resetting its subobject properties as well
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			// The resource list is built lazily, so if it was never read there is nothing to clear
			// here.
			if (this.resources != null)
				this.resources.Clear();
		}
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			return this.State.ToString();
		}

		#endregion //Base class overriden

		#region Properties

        #region Info

        internal StateInfo Info { get { return (StateInfo)base.Info; } }

        #endregion //Info
		
		#region Owner

		/// <summary>
		/// Returns the <see cref="StyleSettings"/> that this object belongs to.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public StyleSettings Owner
		{
			get { return this.owner; }
		}

		#endregion Owner

		#region Resources

		/// <summary>
		/// Gets the collection of resources used by this state.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The collection can be cleared by calling the <see cref="StateResourceSettingsCollection.Clear()"/> method of the collection.
		/// </p>
		/// </remarks>
		/// <seealso cref="ApplicationStyleLibrary.Resources"/>
		/// <seealso cref="StateResourceSettingsCollection.Clear()"/>
		public StateResourceSettingsCollection Resources
		{
			get
			{
				// Built on first access and then filled from the state info, so it reflects
				// whatever resource names the info holds at that moment.
				if (this.resources == null)
				{
					this.resources = new StateResourceSettingsCollection(this);
					this.resources.Initialize();
				}

				return this.resources;
			}
		}

		/// <summary>
		/// Indicates whether the resource property should be persisted.
		/// </summary>
		/// <returns>True if the resource property should be persisted.</returns>
		protected bool ShouldSerializeResources()
		{
			// Persisted only when the list has been built and holds at least one resource; an
			// untouched list is never serialized.
			return this.resources != null && this.resources.ShouldSerialize();
		}

		/// <summary>
		/// Removes all items from the associated <see cref="Resources"/> collection.
		/// </summary>
		public void ResetResources()
		{
			if (this.resources != null)
				this.resources.Clear();
		}

		#endregion //Resources

		#region State

		/// <summary>
		/// Returns the associated <see cref="RoleState"/>.
		/// </summary>
		public RoleState State
		{
			get { return this.state; }
		}

		#endregion //State

        #endregion //Properties

        #region Methods

        #region CreateResource

        /// <summary>
        /// Creates a new resource based on the appearance defined
        /// </summary>
        /// <param name="resourceName">the resource name</param>
        /// <param name="properties"><see cref="AppearancePropFlags"/> indicating the properties to use from the containing control's <see cref="Appearance"/></param>
		/// <param name="useResource">Indicates if this state should also use the created resource</param>
		public ResourceSettings CreateResource(string resourceName, AppearancePropFlags properties, bool useResource)
        {
            // Checked first so that a disposed state never adds a resource to the library.
            this.VerifyNotDisposed();

            // Three levels up: style settings, then its owner, then the library.
            ApplicationStyleLibrary library = this.Owner.Owner.Owner;
            StyleLibraryInfo libraryInfo = library.Info;

            StateInfo stateInfo = this.Info;

            // Create the underlying resource info
            ResourceInfo resourceInfo = stateInfo.CreateResource(libraryInfo, resourceName, properties, useResource);

            // create our publically exposed resource object
            ResourceSettings resourceSettings = library.Resources.AddResource(resourceName, resourceInfo);

            // The info layer has already changed this state's appearance and resource names, so
            // the exposed appearance and list are re-read to match. Without this they would show
            // the values from before the call.
            if (useResource)
            {
                this.RefreshAppearanceFromInfo();
                // Initialize must run after AddResource above, because it only lists names that
                // already exist in the library collection.
                this.Resources.Initialize();
            }

            return resourceSettings;
        }

        #endregion // CreateResource

        #region CreateAppearance

        /// <summary>
        /// Creates a local instance of an <see cref="AppearanceBase"/> class based on the state
        /// </summary>
        /// <param name="includeResources">Indicates if a resources associated with the state should be 'included' in the resulting <see cref="AppearanceBase"/> object</param>
        /// <param name="includeDescendants">Indicates if descendant settings associated with the state should also be 'included' in the resulting <see cref="AppearanceBase"/> object</param>
        /// <param name="includeBasedOnStyleSets">Indicates if 'BasedOnStyleSet' for the style should be included</param>
        /// <returns>An <see cref="AppearanceBase"/> containing properties based on the state.</returns>
        /// <exception cref="ObjectDisposedException">Occurs if the <see cref="StyleSettings"/> object has been disposed.</exception>
        /// <exception cref="InvalidOperationException">Occurs if an instance of the <see cref="ApplicationStyleLibrary"/> cannot be located for the <see cref="StyleSettings"/> object.</exception>
        /// <remarks>The resulting appearance object is <b>detached</b> from the state and can be used without affected the library or state that it was based on.</remarks>
        public AppearanceBase CreateAppearance(bool includeResources, bool includeDescendants, bool includeBasedOnStyleSets)
        {
            this.VerifyNotDisposed();

            // Each flag adds one category of merged settings; with every flag false, only the
            // state's own settings are merged.
            StyleMergeCategories categories = StyleMergeCategories.None;

            if (includeResources)
                categories |= StyleMergeCategories.Resources;

            if (includeDescendants)
                categories |= StyleMergeCategories.Descendants;

            if (includeBasedOnStyleSets)
                categories |= StyleMergeCategories.BasedOnStyleSets;

            // use the StyleManager helper to create a style info container which includes our state StyleInfo
            // so we can be assured the StateInfo has merged the appropriate status info
            StyleInfo styleInfo = StyleManager.CreateStyleInfo(this.Owner.Key, this.Owner.Owner.Info, this.State, categories);

            // The state is taken from the freshly built style info rather than from this.Info, so
            // the merge never alters this object's info.
            StateInfo stateInfo = styleInfo.GetState(this.State);

            // Now create our local appearance object and have the stateInfo initialize it.
            AppearanceBase appearance = new Appearance();

            // A plain Appearance is filled, not a StyleAppearance, so the result holds no
            // reference to the info it came from.
            stateInfo.Initialize(appearance);
            return appearance;
        }

        #endregion //CreateAppearance

        #endregion //Methods
	}
}
