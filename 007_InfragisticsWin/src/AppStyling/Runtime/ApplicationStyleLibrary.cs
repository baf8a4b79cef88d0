using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using Infragistics.Shared;

namespace Infragistics.Win.AppStyling.Runtime
{
    /// <summary>
    /// Class which exposes the style information of a style library.
    /// </summary>
    public class ApplicationStyleLibrary
    {
        #region Constant Variables

        /// <summary>
        /// Load always passes an explicit validate argument, so this constant is never read in the
        /// shown code.
        /// </summary>
        private const bool ValidateOnLoad = false;

        #endregion	//Constant Variables

        /// <summary>
        /// Holds every style set, resource and metadata value; the settings collections below are
        /// views over it and get rebuilt when it is swapped out.
        /// </summary>
        private StyleLibraryInfo info;
        private StyleSetSettingsCollection styleSets;
        private ResourceSettingsCollection resources;

        /// <summary>
        /// Built lazily by VerifyRoleTreeInfo and rebuilt whenever the style manager reports a
        /// different loaded assembly version.
        /// </summary>
        private RegisteredStyleInfo registeredInfo;

        /// <summary>
        /// Style manager assembly version that registeredInfo was built against; compared on each
        /// role tree access.
        /// </summary>
        private int loadedAssemblyVersion;

        /// <summary>
        /// Created on first access; Load reinitializes it only after it exists.
        /// </summary>
        private ColorCategoryCollection colorCategories;

        #region Constructor

        /// <summary>
        /// Creates a new ApplicationStyleLibrary instance.
        /// </summary>
        public ApplicationStyleLibrary()
        {
            this.info = new StyleLibraryInfo();
            // Tells the style manager that style info is in use as soon as any library object
            // exists, even before anything is loaded.
            StyleManager.NotifyStyleInfoUsed();
		}
        #endregion	//Constructor

        #region Public Properties

        #region ComponentRoles

		/// <summary>
		/// Returns a <see cref="ComponentRoleInfoCollection"/> instance containing all ComponentRoles defined for the StyleSet.
		/// </summary>
		/// <seealso cref="ApplicationStyleLibrary.RootRoles"/>
		/// <seealso cref="ApplicationStyleLibrary.SharedObjects"/> 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ComponentRoleInfoCollection ComponentRoles
		{
			get 
			{ 
				// Rebuilds the role tree first if the set of loaded assemblies changed since the
				// last access, so roles from newly loaded assemblies show up.
				this.VerifyRoleTreeInfo();
				return this.registeredInfo.ComponentRoles;
			}
        }

        #endregion	//ComponentRoles		

        /// <summary>
        /// Gets/sets the author of the library's contents. 
        /// </summary>
        public string Author
        {
            get { return info.MetaData.Author; }
            set { info.MetaData.Author = value; }
        }

        /// <summary>
        /// Gets/sets the copyright information applicable for the library.
        /// </summary>
        public string Copyright
        {
            get { return info.MetaData.Copyright; }
            set { info.MetaData.Copyright = value; }
        }

        /// <summary>
        /// Gets/sets the <see cref="StyleSetSettings.Key">key</see> of the <see cref="StyleSetSettings"/> instance to use when a lookup is made for a 
        /// <see cref="StyleSetSettings"/> that does not exist.
        /// </summary>
        /// <seealso cref="StyleSets"/>
        [TypeConverter(typeof(DefaultStyleSetNameConverter))]
        [DefaultValue(null)]
        public string DefaultStyleSet
        {
            get
            {
                // The getter goes through the Info property and the setter through the field; both
                // read the same object.
                return this.Info.DefaultStyleSet;
            }
            set
            {
                info.DefaultStyleSet = value;
            }
        }

        /// <summary>
        /// Gets/sets a description on the library's contents. 
        /// </summary>
        public string Description
        {
            get
            {
                return info.MetaData.Description;
            }
            set
            {
                info.MetaData.Description = value;
            }
        }

        /// <summary>
        /// Returns the color categories associated with the library.
        /// </summary>
        public ColorCategoryCollection ColorCategories
        {
            get
            {
                // Built on first use so a library that never touches color categories skips the
                // setup cost.
                if (this.colorCategories == null)
                {
                    this.colorCategories = new ColorCategoryCollection(this);
                    this.colorCategories.Initialize();
                }

                return this.colorCategories;
            }
        }

        /// <summary>
        /// Returns true if the library contains style sets or resources.
        /// </summary>
        public bool HasStyleInfo
        {
            get
            {
                // Checks the underlying info counts directly, so it gives the right answer even
                // before the StyleSets or Resources collections are created.
                return (info != null && (info.StyleSetCount > 0 || info.ResourceCount > 0));
            }
        }

        /// <summary>
        /// Gets/sets the predefined colors that should be used for generating style information for the Office 2007 look and feel.
        /// </summary>
        /// <seealso cref="Office2007CustomBlendColor"/>
        public Office2007ColorScheme Office2007ColorScheme
        {
            get { return this.info.Office2007ColorScheme; }
            set { this.info.Office2007ColorScheme = value; }
        }


        /// <summary>
        /// Gets/sets the base color to use when calculating the colors that are to be used for the various appearances as a result of specifying <see cref="Office2007ColorScheme.Custom"/> for the <see cref="Office2007ColorScheme"/> property.
        /// </summary>
        /// <seealso cref="Office2007ColorScheme"/>
        public Color Office2007CustomBlendColor
        {
            get { return this.info.Office2007CustomBlendColor; }
            set { this.info.Office2007CustomBlendColor = value; }
        }


        /// <summary>
        /// Gets/sets the predefined colors that should be used for generating style information for the Office 2010 look and feel.
        /// </summary>
        /// <seealso cref="Office2010CustomBlendColor"/>
        public Office2010ColorScheme Office2010ColorScheme
        {
            get { return this.info.Office2010ColorScheme; }
            set { this.info.Office2010ColorScheme = value; }
        }


        /// <summary>
        /// Gets/sets the base color to use when calculating the colors that are to be used for the various appearances as a result of specifying <see cref="Office2010ColorScheme.Custom"/> for the <see cref="Office2010ColorScheme"/> property.
        /// </summary>
        /// <seealso cref="Office2010ColorScheme"/>
        public Color Office2010CustomBlendColor
        {
            get { return this.info.Office2010CustomBlendColor; }
            set { this.info.Office2010CustomBlendColor = value; }
        }


        /// <summary>
        /// Gets/sets the predefined colors that should be used for generating style information for the Office 2013 look and feel.
        /// </summary>
        /// <seealso cref="Office2013CustomBlendColor"/>
        public Office2013ColorScheme Office2013ColorScheme
        {
            get { return this.info.Office2013ColorScheme; }
            set { this.info.Office2013ColorScheme = value; }
        }


        /// <summary>
        /// Gets/sets the base color to use when calculating the colors that are to be used for the various appearances as a result of specifying <see cref="Office2013ColorScheme.Custom"/> for the <see cref="Office2013ColorScheme"/> property.
        /// </summary>
        /// <seealso cref="Office2013ColorScheme"/>
        public Color Office2013CustomBlendColor
        {
            get { return this.info.Office2013CustomBlendColor; }
            set { this.info.Office2013CustomBlendColor = value; }
        }


        /// <summary>
        /// Gets/sets the theme that should be used for generating style information for the Office 2013 look and feel.
        /// </summary>
        public Office2013Theme Office2013Theme
        {
            get { return this.info.Office2013Theme; }
            set { this.info.Office2013Theme = value; }
        }


        /// <summary>
        /// Returns a <see cref="RoleNodeCollection"/> instance containing the <see cref="RoleNode"/>s representing the root nodes in the role tree.
        /// </summary>
        /// <seealso cref="ApplicationStyleLibrary.ComponentRoles"/>
        /// <seealso cref="ApplicationStyleLibrary.SharedObjects"/> 
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public RoleNodeCollection RootRoles
        {
            get
            {
                // Role tree data comes from the registered components, not from the loaded
                // library, so it survives Load and only changes when the assembly version does.
                this.VerifyRoleTreeInfo();
                return this.registeredInfo.RootRoles;
            }
        }

        /// <summary>
        /// Returns a <see cref="SharedObjectInfoCollection"/> instance containing all SharedObjects defined for the StyleSet.
        /// </summary>
        /// <seealso cref="ApplicationStyleLibrary.ComponentRoles"/>
        /// <seealso cref="ApplicationStyleLibrary.RootRoles"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public SharedObjectInfoCollection SharedObjects
		{
			get 
			{ 
				this.VerifyRoleTreeInfo();
				return this.registeredInfo.SharedObjects;
			}
        }

        /// <summary>
        /// Returns the <see cref="StyleSets"/> associated with the library.
        /// </summary>
        public StyleSetSettingsCollection StyleSets
        {
            get
            {
                // Created on first access and filled from info; later Loads reinitialize the same
                // instance, which keeps references held by callers valid.
                if ( this.styleSets == null )
                {
                    this.styleSets = new StyleSetSettingsCollection( this );
                    this.styleSets.Initialize();
				}
                return this.styleSets;
            }
        }

        /// <summary>
        /// Returns the <see cref="ResourceSettings"/>.
        /// </summary>
        public ResourceSettingsCollection Resources
        {
            get
            {
                // Same lazy pattern as StyleSets; Load reinitializes the collection only once it
                // has been created.
                if ( this.resources == null )
                {
                    this.resources = new ResourceSettingsCollection( this );
                    this.resources.Initialize();
                }
                return this.resources;
            }
        }

        /// <summary>
        /// Internal access for the settings classes, which read and write through it. It is
        /// replaced on every Load, so nothing should cache it.
        /// </summary>
        internal StyleLibraryInfo Info
        {
            get { return this.info; }
        }

        /// <summary>
        /// Returns the date the library's contents were modified.
        /// </summary>
        public System.DateTime LastModifiedDate
        {
            get { return this.info.MetaData.LastModifiedLocal; }
        }

        /// <summary>
        /// Gets/sets the permitted usage for the library.
        /// </summary>
        public string PermittedUsage
        {
            get { return this.info.MetaData.PermittedUsage; }
            set { this.info.MetaData.PermittedUsage = value; }
        }

        /// <summary>
        /// Gets/sets the actual library version.
        /// </summary>
        public string Version
        {
            get { return info.MetaData.Version; }
            set { info.MetaData.Version = value; }
        }
        #endregion	//Public Properties

        #region Methods

        #region AddResources

        /// <summary>
        /// Wraps resources that info already holds. The result is in the same order as
        /// resourceNames, so result[i] matches resourceNames[i]. An empty array gives an empty
        /// result.
        /// </summary>
        private ResourceSettings[] AddResources( string[] resourceNames )
        {
            ResourceSettings[] resources = new ResourceSettings[resourceNames.Length];
            for ( int i = 0; i < resourceNames.Length; i++ )
            {
                string name = resourceNames[i];
                ResourceInfo resourceInfo = info.GetResource( name );
                resources[i] = this.Resources.AddResource( name, resourceInfo );
            }
            return resources;
        }

        #endregion	//AddResources	
    
        #region CanPasteResource

        /// <summary>
        /// Returns true if the <see cref="PasteResource"/> method will return a non-null value.
        /// </summary>
        /// <seealso cref="PasteResource"/>
        public bool CanPasteResource()
        {
            // Static check that does not depend on this library's contents; it only tells whether
            // PasteResource would find clipboard data.
            return StyleLibraryInfo.CanPasteResource();
        }

        #endregion	//CanPasteResource

        #region CopyResource

        /// <summary>
        /// Creates a clone of the <see cref="ResourceInfo"/> corresponding to a <see cref="ResourceSettings"/> and assigns it to the 
        /// <see cref="ResourceSettingsCollection"/>. 
        /// </summary>
        /// <param name="resourceName">The name of the resource to be copied.</param>
        /// <returns>The <see cref="ResourceSettings"/> created for the new resource.</returns>
        public ResourceSettings CopyResource( string resourceName )
        {
            // info clones the resource under a new name it chooses; only that name is passed back,
            // so the settings wrapper is built from it.
            string newResourceName = this.info.CopyResource( resourceName );
            ResourceSettings[] resources = this.AddResources( new string[] { newResourceName } );
            return resources[0];
        }

        #endregion	//CopyResource

        #region GetTargetStyleSet

		/// <summary>
		/// Returns the appropriate <b>StyleSet</b> to use when resolving 
		/// property information related to the specified component role name.
		/// </summary>
		/// <param name="componentRoleName">ComponentRole Name</param>
		/// <returns>A StyleSet instance, or null if none targets the component role.</returns>
		/// <remarks>
		/// <p class="body">
		/// This method is related to the <see cref="StyleSetSettings.AddTargetComponent"/>,
		/// <see cref="StyleSetSettings.GetTargetComponents"/>, <see cref="StyleSetSettings.RemoveTargetComponent"/>,
		/// and <see cref="StyleSetSettings.RemoveAllTargetComponents"/> methods.
		/// </p>
		/// </remarks>
		public StyleSetSettings GetTargetStyleSet( string componentRoleName )
		{
			// A null name means no style set targets the role. A name that is no longer in
			// StyleSets also gives null, through the indexer.
			string styleSetName = this.Info.GetTargetStyleSet( componentRoleName );
			if ( styleSetName != null )
				return this.StyleSets[ styleSetName ];

			return null;
		}

		#endregion //GetTargetStyleSet

		#region ImportResources

        /// <summary>
        /// Creates one or more new <see cref="ResourceSettings"/> instances from a file.
        /// </summary>
        /// <param name="fileName">File Name</param>
        /// <param name="validate">True if validation is to be performed.</param>
        /// <returns>An array containing the new <see cref="ResourceSettings"/> just created.</returns>
        public ResourceSettings[] ImportResources( string fileName, bool validate )
        {
            // The file is opened read-only and closed once the import returns or throws.
            using ( Stream stream = File.OpenRead( fileName ) )
            {
                return this.ImportResources( stream, validate );
            }
        }

        /// <summary>
        /// Creates one or more new <see cref="ResourceSettings"/> instances from a stream.
        /// </summary>
        /// <param name="stream">Stream</param>
        /// <param name="validate">True if validation is to be performed.</param>
        /// <returns>An array containing the new <see cref="ResourceSettings"/> just created.</returns>
        public ResourceSettings[] ImportResources( Stream stream, bool validate )
        {
            // Validate maps to ValidateAndStore and false to None; Load uses the same mapping.
            StyleLoadOption option = validate ? StyleLoadOption.ValidateAndStore : StyleLoadOption.None; 
            string[] resourceNames = info.ImportResources( stream, option );
            ResourceSettings[] resources = AddResources( resourceNames );

            return resources;
        }

        /// <summary>
        /// Creates one or more new <see cref="ResourceSettings"/> instances and adds them to the ApplicationStyleLibrary
        /// using data managed by other ResourceSettings objects.
        /// </summary>
        /// <param name="resources">An array of ResourceSettings objects.</param>
        /// <returns>An array containing the new <see cref="ResourceSettings"/> just created.</returns>
        /// <seealso cref="ImportResources(System.IO.Stream, Boolean)"/>
        /// <seealso cref="ImportResources(System.String, Boolean)"/>
        public ResourceSettings[] ImportResources( ResourceSettings[] resources )
        {
            // Only the array is checked. A null element throws NullReferenceException in the loop
            // before info is changed.
            if ( resources == null )
                throw new ArgumentNullException( "resources" );

            ResourceInfo[] resourceInfos = new ResourceInfo[resources.Length];
            string[]       resourceNames = new string[resources.Length];
            for ( int i = 0; i < resources.Length; i++ )
            {
                // Names travel with the infos so info can keep them or pick unique ones; the names
                // it returns are the ones that get wrapped.
                resourceInfos[i] = resources[i].Info;
                resourceNames[i] = resources[i].Name;
            }

            string[]            newResourceNames = info.ImportResources( resourceInfos, resourceNames );
            ResourceSettings[]  newResources     = this.AddResources( newResourceNames );
            return newResources;
        }

        #endregion	//ImportResources

        #region Load

        /// <summary>
        /// Loads a style library from the file specified.
        /// </summary>
        /// <param name="fileName">Name of the file to load the style library from.</param>
        /// <remarks>
        /// <p class="body">This method will flush and reload the <see cref="ApplicationStyleLibrary"/> instance with the data in the library contained in the file
        /// specified.</p>
        /// </remarks>
        public void Load(string fileName)
        {
            this.Load(fileName, false);
        }

        /// <summary>
        /// Loads a style library from the file specified and optionally performs validation.
        /// </summary>
        /// <param name="fileName">Name of the file to load the style library from.</param>
        /// <param name="validate">Option to control whether to perform validation on the library.</param>
        /// <remarks>
        /// <p class="body">This method will flush and reload the <see cref="ApplicationStyleLibrary"/> instance with the data in the library contained in the file
        /// specified.</p>
        /// </remarks>
        public void Load( string fileName, bool validate )
		{
            using ( Stream stream = File.OpenRead( fileName ) )
            {
                this.Load( stream, validate );
            }
		}
        /// <summary>
        /// Loads a style library from the stream specified.
        /// </summary>
        /// <param name="stream">A stream containing a library's content. See <see cref="System.IO.FileStream"/>, <see cref="System.IO.MemoryStream"/>.</param>
        /// <remarks>
        /// <p class="body">This method will flush and reload the <see cref="ApplicationStyleLibrary"/> instance with the data in the library contained in the stream
        /// specified.</p>
        /// </remarks>
        public void Load(Stream stream)
        {
            this.Load(stream, false);
        }

        /// <summary>
        /// Loads a style library from the stream specified and optionally performs validation.
        /// </summary>
        /// <param name="stream">A stream containing a library's content. See <see cref="System.IO.FileStream"/>, <see cref="System.IO.MemoryStream"/>.</param>
        /// <param name="validate">Option to control whether to perform validation on the library.</param>
        /// <remarks>
        /// <p class="body">This method will flush and reload the <see cref="ApplicationStyleLibrary"/> instance with the data in the library contained in the stream
        /// specified.</p>
        /// </remarks>
        public void Load( Stream stream, bool validate )
		{
            // The new info is parsed completely before the current state is touched. If the stream
            // is invalid, the constructor throws and this library is left as it was.
            StyleLibraryInfo newInfo = new StyleLibraryInfo( stream, validate ? StyleLoadOption.ValidateAndStore : StyleLoadOption.None );
            this.Load( newInfo );
		}

        /// <summary>
        /// The order matters. The info is swapped first, then every collection that exists is
        /// reinitialized against the new info, and only then is the old info disposed, so no
        /// collection is left reading from a disposed object.
        /// </summary>
        private void Load( StyleLibraryInfo newInfo )
        {
            StyleLibraryInfo oldInfo = info;
            info = newInfo;

            // Collections that were never created are skipped; their lazy getters build them from
            // the new info later.
            if ( this.styleSets != null )
                this.styleSets.Initialize();
            if ( this.resources != null )
                this.resources.Initialize();
            if ( this.colorCategories != null )
                this.colorCategories.Initialize();

            // This is reached only after all rebuilds succeed. If a rebuild throws, the old info
            // is not disposed.
            if ( oldInfo != null )
				oldInfo.Dispose();
		}

        /// <summary>
        /// Loads the corresponding style library from the StyleManager.
        /// </summary>
        /// <remarks>
        /// <p class="body">This method will flush and reload the <see cref="ApplicationStyleLibrary"/> instance with the data in the library contained by 
        /// the StyleManager.</p>
        /// </remarks>
        public void LoadFromStyleManager()
        {
            this.LoadFromStyleManager( null );
        }

        /// <summary>
        /// Loads the corresponding style library from the StyleManager.
        /// </summary>
        /// <param name="styleLibraryName">Name of the style library to access.</param>
        /// <remarks>
        /// <p class="body">This method will flush and reload the <see cref="ApplicationStyleLibrary"/> instance with the data in the library contained by 
        /// the StyleManager.</p>
        /// </remarks>
        public void LoadFromStyleManager( string styleLibraryName )
        {
            // Works on a clone, so edits here do not reach the global library until
            // UpdateStyleManager is called. A null name refers to the default global library.
            StyleLibraryInfo clone = StyleManager.CloneGlobalStyleLibraryInfo( styleLibraryName );
            this.Load( clone );
        }

        #endregion	//Load	

        #region OnResourceRenaming
        /// <summary>
        /// info is renamed first and the settings object after it; then state resource lists are
        /// rebuilt, because they cache resource names.
        /// </summary>
        internal void OnResourceRenaming( ResourceSettings resource, string newName )
        {
            this.info.RenameResource( resource.Name, newName );
            resource.SetName( newName );
            this.RefreshStateResources();
        }
        #endregion	//OnResourceRenaming	
      
        #region OnResourceRemoving
        /// <summary>
        /// The caller is expected to remove the settings object from the collection; here only info
        /// is updated and the cached state resource lists are refreshed.
        /// </summary>
        internal void OnResourceRemoving( ResourceSettings resource )
        {
            this.Info.RemoveResource( resource.Name );
            this.RefreshStateResources();
        }
        #endregion	//OnResourceRemoving

        #region PasteResource

        /// <summary>
        /// Adds a new resource to the library, based on the contents of the clipboard.
        /// </summary>
        /// <returns>The new <see cref="ResourceSettings"/> if the clipboard contains a valid resource. Otherwise returns null.</returns>
        public ResourceSettings PasteResource()
        {
            string newResourceName;
            // Returns null when the clipboard holds no usable resource; in that case
            // newResourceName is not used.
            ResourceInfo resourceInfo = this.info.PasteResource( out newResourceName );

            ResourceSettings resource;
            if ( resourceInfo != null )
            {
                resource = this.Resources.AddResource( newResourceName, resourceInfo );
            }
            else
            {
                resource = null;
            }

            return resource;
        }

        #endregion	//PasteResource

        #region RefreshColorCategories

        internal void RefreshColorCategories()
        {
            // Resources are skipped if never created. Style sets are always walked through the
            // StyleSets getter, which creates them on first use.
            if ( this.resources != null )
                for ( int i = 0, count = this.resources.Count; i < count; i++ )
                    this.resources[i].InitializeColorCategory();

            for ( int i = 0, count = this.StyleSets.Count; i < count; i++ )
            {
                // The field is safe to index here because the StyleSets getter in the loop
                // condition has already created it.
                StyleSetSettings styleSet = this.styleSets[i];
                for ( int j = 0, count2 = styleSet.RoleStyles.Count; j < count2; j++ )
                {
                    StyleSettings style = styleSet.RoleStyles[j];
                    for ( int k = 0, count3 = style.States.Count; k < count3; k++ )
                        style.States[k].InitializeColorCategory();
                }

                for ( int j = 0, count2 = styleSet.ComponentStyles.Count; j < count2; j++ )
                    styleSet.ComponentStyles[j].InitializeColorCategory();

                for ( int j = 0, count2 = styleSet.SharedObjects.Count; j < count2; j++ )
                    styleSet.SharedObjects[j].InitializeColorCategory();
            }
        }

        #endregion	//RefreshColorCategories	

        #region RefreshStateResources

        /// <summary>
        /// Only role style states hold resource references, so component styles and shared objects
        /// are not refreshed.
        /// </summary>
        private void RefreshStateResources( )
        {
            for ( int i = 0, count = this.StyleSets.Count; i < count; i++ )
            {
                StyleSetSettings styleSet = this.styleSets[i];
                for ( int j = 0, count2 = styleSet.RoleStyles.Count; j < count2; j++ )
                {
                    StyleSettings style = styleSet.RoleStyles[j];
                    for ( int k = 0, count3 = style.States.Count; k < count3; k++ )
                        style.States[k].Resources.Initialize();
                }
            }
        }

        #endregion	//RefreshStateResources	
    
        #region Save

        /// <summary>
        /// Saves an application library to the the file specified.
        /// </summary>
        /// <param name="fileName">Name of the file to save the library to.</param>
        /// <remarks>
        /// <p class="body">This method will save all style information (StyleSets, Resources, etc.) contained by the <see cref="ApplicationStyleLibrary"/> 
        /// instance to the file specified.</p>
        /// </remarks>
        public void Save( string fileName )
        {
            this.Save( fileName, StyleLibraryCategories.All );
        }

        /// <summary>
        /// Saves an application library to the file specified and specifies which categories to save.
        /// </summary>
        /// <param name="fileName">Name of the file to save the library to.</param>
        /// <param name="categories">Categories to save.</param>
        /// <remarks>
        /// <p class="body">This method will save style information (as determined by the categories argument) contained by the <see cref="ApplicationStyleLibrary"/> 
        /// instance to the file specified.</p>
        /// </remarks>
		public void Save(string fileName, StyleLibraryCategories categories)
		{
			this.Save( fileName, categories, true );
		}

		/// <summary>
		/// Saves an application library to the file specified and specifies which categories to save.
		/// </summary>
		/// <param name="fileName">Name of the file to save the library to.</param>
		/// <param name="categories">Categories to save.</param>
		/// <param name="updateLastModifiedDate">Option to update LastModifiedDate date.</param>
		/// <remarks>
		/// <p class="body">This method will save style information (as determined by the categories argument) contained by the <see cref="ApplicationStyleLibrary"/> 
		/// instance to the file specified.</p>
		/// </remarks>
		public void Save( string fileName, StyleLibraryCategories categories, bool updateLastModifiedDate )
        {
            // FileMode.Create truncates an existing file. Other processes can read the file during
            // the write but cannot write to it.
            using ( Stream stream = File.Open(fileName, FileMode.Create, FileAccess.Write, FileShare.Read) )
                this.Save(stream, categories, updateLastModifiedDate);
        }

        /// <summary>
        /// Saves an application library to the stream specified.
        /// </summary>
        /// <param name="stream">A stream to receive a library's content. See <see cref="System.IO.FileStream"/>, <see cref="System.IO.MemoryStream"/>.</param>
        /// <remarks>
        /// <p class="body">This method will save all style information (StyleSets, Resources, etc.) contained by the <see cref="ApplicationStyleLibrary"/> 
        /// instance to the stream specified.</p>
        /// </remarks>
        public void Save( Stream stream )
		{
            this.Save( stream, StyleLibraryCategories.All );
		}

        /// <summary>
        /// Saves an application library to the stream specified and specifies which categories to save.
        /// </summary>
        /// <param name="stream">A stream to receive a library's content. See <see cref="System.IO.FileStream"/>, <see cref="System.IO.MemoryStream"/>.</param>
        /// <param name="categories">Categories to save.</param>
        /// <remarks>
        /// <p class="body">This method will save style information (as determined by the categories argument) contained by the <see cref="ApplicationStyleLibrary"/> 
        /// instance to the stream specified.</p>
        /// </remarks>
        public void Save( Stream stream, StyleLibraryCategories categories )
		{
			this.Save( stream, categories, true );
		}

		/// <summary>
		/// Saves an application library to the stream specified and specifies which categories to save.
		/// </summary>
		/// <param name="stream">A stream to receive a library's content. See <see cref="System.IO.FileStream"/>, <see cref="System.IO.MemoryStream"/>.</param>
		/// <param name="categories">Categories to save.</param>
		/// <param name="updateLastModifiedDate">Option to update LastModifiedDate date.</param>
		/// <remarks>
		/// <p class="body">This method will save style information (as determined by the categories argument) contained by the <see cref="ApplicationStyleLibrary"/> 
		/// instance to the stream specified.</p>
		/// </remarks>
		public void Save( Stream stream, StyleLibraryCategories categories, bool updateLastModifiedDate )
        {
            // flush all pending changes to the info.
            this.StyleSets.Flush();
            // Pending edits held in the settings objects are written into info first; without
            // this, Save would write stale data.
            this.Resources.Flush();

            // Writes only the categories asked for. When updateLastModifiedDate is true, the
            // stored LastModifiedDate is changed as part of the save.
            this.info.Save( stream, false, categories, updateLastModifiedDate );
		}
        #endregion Save	
        
        #region UpdateStyleManager

        /// <summary>
        /// Updates the StyleManager based on the current contents of the ApplicationStyleLibrary.
        /// </summary>
        /// <remarks>
        /// <p class="body">This method saves the contents of the <see cref="ApplicationStyleLibrary"/> to a memory stream
        /// and loads that stream into the <see cref="StyleManager"/>.
        /// </p>
        /// </remarks>
        public void UpdateStyleManager()
        {
            this.UpdateStyleManager( null );
        }

        /// <summary>
        /// Updates the StyleManager based on the current contents of the ApplicationStyleLibrary.
        /// </summary>
        /// <param name="styleLibraryName">Name of the style library to update.</param>
        /// <remarks>
        /// <p class="body">This method saves the contents of the <see cref="ApplicationStyleLibrary"/> to a memory stream
        /// and loads that stream into the <see cref="StyleManager"/>.
        /// </p>
        /// </remarks>
        public void UpdateStyleManager( string styleLibraryName )
        {
            using ( MemoryStream stream = new MemoryStream() )
            {
                // false keeps LastModifiedDate unchanged; pushing to the style manager is not
                // treated as a save.
                this.Save( stream, StyleLibraryCategories.All, false );
                // The stream has to be rewound after the write, or the style manager would start
                // reading at the end and get no data.
                stream.Position = 0;
#pragma warning disable 0618
                // The warning is suppressed because this overload of StyleManager.Load is marked
                // obsolete.
                StyleManager.Load( stream, false, styleLibraryName );
#pragma warning restore 0618
            }
        }


        #endregion	//UpdateStyleManager		

        #region VerifyRoleTreeInfo
        private void VerifyRoleTreeInfo()
        {
            // Any change in the loaded assembly version throws away the cached role tree, because
            // components registered since then would be missing from it.
            if ( this.registeredInfo == null || this.loadedAssemblyVersion != StyleManager.LoadedAssemblyVersion )
            {
                this.registeredInfo = StyleUtilities.CreateRegisteredStyleInfo( );
                this.loadedAssemblyVersion = StyleManager.LoadedAssemblyVersion;
            }
        }
        #endregion VerifyRoleTreeInfo
        #endregion	//Methods
        #region Nested Classes

        #region DefaultStyleSetNameConverter Class

        /// <summary>
        /// Lets the property grid show a drop-down of the style set keys, sorted, with null first
        /// for "no default".
        /// </summary>
        private class DefaultStyleSetNameConverter : TypeConverter
        {
            public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
            {
                return context != null && context.Instance is ApplicationStyleLibrary;
            }

            public override bool GetStandardValuesExclusive( ITypeDescriptorContext context )
            {
                return true;
            }

            public override StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
            {
                List<string> keys = new List<string>();
                // If there is no library context, the list contains only the null entry.
                ApplicationStyleLibrary library = context == null ? null : context.Instance as ApplicationStyleLibrary;

                if ( library != null )
                {
                    for ( int i = 0, count = library.StyleSets.Count; i < count; i++ )
                    {
                        StyleSetSettings settings = library.StyleSets[i];
                        keys.Add( settings.Key );
                    }

                    keys.Sort( StyleUtilities.StringComparer );
                }
                // Null is inserted after sorting so it always stays first.
                keys.Insert( 0, null );

                return new StandardValuesCollection( keys );
            }
        }
        #endregion	//DefaultStyleSetNameConverter Class

        #endregion	//Nested Classes
    }
}
