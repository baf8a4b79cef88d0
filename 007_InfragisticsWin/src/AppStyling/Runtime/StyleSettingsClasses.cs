namespace Infragistics.Win.AppStyling.Runtime
{
    using System;
    using System.ComponentModel;
    using Infragistics.Shared;
    using System.Collections;
    using Infragistics.Win.AppStyling;
    using System.Diagnostics;

    /// <summary>
    /// Collection which contains <see cref="SharedObjectSettings"/> objects for an application style.
    /// </summary>
    /// <seealso cref="SharedObjectSettings"/>
    [TypeConverter(typeof(ExpandableCollectionConverter))]
    public class SharedObjectSettingsCollection : KeyedSubObjectsCollectionBase
    {
        private StyleSetSettings owner;

        #region Constructor
        internal SharedObjectSettingsCollection( StyleSetSettings owner )
        {
            this.owner = owner;

            // On construction, one settings object is built for each shared object already present
            // in the style set's info. The count check avoids creating an enumerator when the info
            // is empty.
            if ( owner.Info.GetSharedObjectCount() > 0 )
            {
                IDictionaryEnumerator dictEnum = this.owner.Info.GetSharedObjectEnumerator();

                while ( dictEnum.MoveNext() )
                    this.Add( (string)dictEnum.Key, (SharedObjectStyleInfo)dictEnum.Value );
            }
        }
        #endregion //Constructor

        #region Base Overrides

        #region AllowEmptyKeys
        /// <summary>
        /// Returns false.
        /// </summary>
        public override bool AllowEmptyKeys
        {
            get
            {
                return false;
            }
        }
        #endregion //AllowEmptyKeys

        #region InitialCapacity
        /// <summary>
        /// Returns the value of 3.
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
        /// Returns false. 
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                return false;
            }
        }
        #endregion //IsReadOnly

        #region ToString
        /// <summary>
        /// Returns a string representation of the object
        /// </summary>
        public override string ToString()
        {
            return Shared.SR.GetString( "CollectionCount", this.Count );
        }
        #endregion //ToString

        #endregion //Base Overrides

        #region Public Properties

        #region Indexer (int)
        /// <summary>
        /// Returns the <see cref="SharedObjectSettings"/> at the specified zero-based index.
        /// </summary>
        public SharedObjectSettings this[ int index ]
        {
            get
            {
                return this.GetItem( index ) as SharedObjectSettings;
            }
        }
        #endregion //Indexer (int)

        #region Indexer (string)
        /// <summary>
        /// Returns the <see cref="SharedObjectSettings"/> whose <see cref="SharedObjectSettings.Name"/> matches the specified string.
        /// </summary>
        /// <param name="key">The <see cref="SharedObjectSettings.Name"/> used to lookup the <see cref="SharedObjectSettings"/>.</param>
        public SharedObjectSettings this[ string key ]
        {
            get
            {
                return this.GetItem( key ) as SharedObjectSettings;
            }
        }
        #endregion //Indexer (string)
        #endregion //Public Properties

        #region Internal Properties

        #region Owner
        /// <summary>
        /// Returns the owning <see cref="StyleSetSettings"/>.
        /// </summary>
        internal StyleSetSettings Owner
        {
            get
            {
                return this.owner;
            }
        }
        #endregion //Owner

        #endregion //Internal Properties

        #region Methods

        #region Add

        #region Add( string )
        /// <summary>
        /// Adds a new <see cref="SharedObjectSettings"/> with the specified name.
        /// </summary>
        /// <param name="sharedObjectName">Must be unique and may not be an empty string.</param>
        /// <returns>The new SharedObjectSettings</returns>
        /// <exception cref="System.ArgumentException">
        /// Thrown when the <paramref name="sharedObjectName"/> is already in use or invalid.
        /// </exception>
        /// <seealso cref="AllowEmptyKeys"/>
        public SharedObjectSettings Add( string sharedObjectName )
        {
            // A name that already exists in the info is rejected with InvalidOperationException,
            // not the ArgumentException named in the doc comment.
            if ( null != this.Owner.Info.GetSharedObject( sharedObjectName ) )
                throw new InvalidOperationException( Shared.SR.GetString( "DuplicateApplicationStyleObjectName", "SharedObjectSettings", sharedObjectName ) );

            // The info entry is created first and the settings object wraps it. Removal later
            // deletes the info entry through RemoveAt.
            SharedObjectStyleInfo info = this.Owner.Info.GetSharedObject( sharedObjectName, true, true );

            return this.Add( sharedObjectName, info );
        }
        #endregion //Add( string )

        #region Add( string, SharedObjectStyleInfo)
        private SharedObjectSettings Add( string sharedObjectName, SharedObjectStyleInfo info )
        {
            SharedObjectSettings settings = new SharedObjectSettings( this.owner, sharedObjectName, info );
            this.InternalAdd( settings );
            return settings;
        }
        #endregion //Add( string, SharedObjectStyleInfo)

        #endregion //Add

        #region Clear
        /// <summary>
        /// Removes all <see cref="SharedObjectSettings"/> in the collection.
        /// </summary>
        public void Clear()
        {
            // Entries are removed from the end so that indices not yet visited stay valid. Each
            // removal also deletes the matching info entry.
            for ( int i = this.Count - 1; i >= 0; i-- )
                this.RemoveAt( i );
        }
        #endregion //Clear

        internal void Flush()
        {
            for ( int i = 0, count = this.Count; i < count; i++ )
                this[i].Flush();
        }

        #region GetSharedObject
        /// <summary>
        /// Returns the <see cref="SharedObjectSettings"/> with the matching <see cref="SharedObjectSettings.Name"/>.
        /// </summary>
        /// <param name="name">The <see cref="SharedObjectSettings.Name"/> of the <see cref="SharedObjectSettings"/> to locate.</param>
        /// <param name="createIfNull">If True the <see cref="SharedObjectSettings"/> will be created if it doesn't exist; otherwise null will be returned.</param>
        /// <returns>The <see cref="SharedObjectSettings"/> whose name matches the specified string; otherwise null if not found and indicated not to create.</returns>
        public SharedObjectSettings GetSharedObject( string name, bool createIfNull )
        {
            // When the name is absent and createIfNull is true, Add runs its duplicate check
            // against the info. That check throws if the info holds the name while this collection
            // doesn't.
            int index = this.IndexOf( name );

            if ( index >= 0 )
                return this[index];

            if ( createIfNull )
                return this.Add( name );

            return null;
        }
        #endregion //GetSharedObject

        #region Remove

        #region Remove( string )
        /// <summary>
        /// Removes the <see cref="SharedObjectSettings"/> with the specified key.
        /// </summary>
        /// <param name="key">The key of the <see cref="SharedObjectSettings"/> to remove.</param>
        public void Remove( string key )
        {
            // An unknown key makes IndexOf return -1. That value passes the upper-bound check in
            // RemoveAt and fails later, when the item is read.
            this.RemoveAt( this.IndexOf( key ) );
        }
        #endregion //Remove( string )

        #region Remove( SharedObjectSettings )
        /// <summary>
        /// Removes the specified <see cref="SharedObjectSettings"/> from the collection.
        /// </summary>
        /// <param name="settings">The settings to remove.</param>
        public void Remove( SharedObjectSettings settings )
        {
            this.Remove( settings.Key );
        }
        #endregion //Remove( SharedObjectSettings )

        #region RemoveAt
        /// <summary>
        /// Removes the <see cref="SharedObjectSettings"/> at the specified zero-based index.
        /// </summary>
        /// <param name="index">The zero-based index of the <see cref="SharedObjectSettings"/> to remove.</param>
        public void RemoveAt( int index )
        {
            // Only the upper bound is checked here. A negative index fails later, when the item is
            // read.
            if ( index >= this.Count )
                throw new ArgumentOutOfRangeException();

            SharedObjectSettings settings = this[index];
            // The info entry is removed before the list entry, so the two stay in step unless
            // InternalRemoveAt throws.
            this.Owner.Info.RemoveSharedObject( settings.Key );

            this.InternalRemoveAt( index );
        }
        #endregion //RemoveAt

        #endregion //Remove

        #region ShouldSerialize
        /// <summary>
        /// Determines if any of the child objects contain information deviating from the defaults.
        /// </summary>
        public bool ShouldSerialize()
        {
            // The check stops at the first child that needs saving. Each child's ShouldSerialize
            // also flushes that child, so children after that point are not flushed.
            foreach ( SharedObjectSettings settings in this )
                if ( settings.ShouldSerialize() )
                    return true;

            return false;
        }
        #endregion //ShouldSerialize

        #endregion //Methods

    }


    /// <summary>
    /// Base class for the style settings which expose the custom properties defined for them by the application style.
    /// </summary>
    public abstract class CustomPropertyOwnerSettingsBase : KeyedStyleSettingsBase
    {
        private CustomPropertyInfo info;
        private CustomPropertyManager customProps;
        private int loadedAssemblyVersion;

        #region Constructor
        internal CustomPropertyOwnerSettingsBase( StyleSetSettings owner, string name, CustomPropertyInfo info )
            : base( owner, name )
        {
            this.info = info;
        }
        #endregion //Constructor

        #region Abstract Methods
        internal abstract Definitions.AppStyleProperty[] GetPropertiesDefinitions();
        #endregion //Abstract Methods

        #region Public Properties

        #region CustomProperties
        /// <summary>
        /// Returns the object which manages the custom properties of the settings.
        /// </summary>
        public CustomPropertyManager CustomProperties
        {
            get
            {
                if ( null == this.customProps )
                {
                    this.customProps = new CustomPropertyManager( this );
                    this.customProps.PropertyChanged += new CustomPropertyChangedEventHandler( this.OnCustomPropertyChanged );
                }

                // Definitions are loaded only while the manager holds no properties and the
                // recorded loaded-assembly version differs from the current one. Once any
                // definition is initialized, later reads skip this block even if the version
                // changes again.
                if ( this.customProps.PropertyCount == 0 && this.loadedAssemblyVersion != StyleManager.LoadedAssemblyVersion )
                {
                    // The version is recorded before the definitions are fetched. If
                    // GetPropertiesDefinitions returns null, this access does not retry until the
                    // loaded-assembly version changes again.
                    this.loadedAssemblyVersion = StyleManager.LoadedAssemblyVersion;

                    Definitions.AppStyleProperty[] definitions = this.GetPropertiesDefinitions();

                    if ( null != definitions )
                    {
                        this.customProps.Initialize( definitions );

                        // Stored values are only read back when the info has custom properties.
                        // Otherwise the manager keeps the defaults from Initialize.
                        if ( this.info.HasCustomProperties )
                        {
                            // don't raise change notifications while the stored values are loaded
                            this.customProps.PropertyChanged -= new CustomPropertyChangedEventHandler( this.OnCustomPropertyChanged );

                            // Only names that appear in the definitions are loaded. A stored
                            // property with no matching definition is left in the info and never
                            // reaches the manager.
                            for ( int i = 0; i < definitions.Length; i++ )
                            {
                                Definitions.AppStyleProperty property = definitions[i];
                                string stringValue;

                                if ( this.info.TryGetProperty( property.PropertyName, out stringValue ) )
                                {
                                    Definitions.AppStylePropertyConverter converter = property.ConverterResolved;

                                    // A stored string that the converter cannot parse is dropped
                                    // without notice. The property keeps its default, and the
                                    // other properties still load.
                                    try
                                    {
                                        object value = converter.ConvertFromString( property, stringValue );
                                        this.customProps[ property.PropertyName ] = value;
                                    }
                                    catch ( Exception )
                                    {
                                    }
                                }
                            }

                            // The handler is attached again only inside this branch, because only
                            // this branch detached it. Moving the re-attach outside the branch
                            // would subscribe the handler twice.
                            this.customProps.PropertyChanged += new CustomPropertyChangedEventHandler( this.OnCustomPropertyChanged );
                        }

                        // This runs after the values are loaded so that every defined property
                        // gets the color category stored in the info. The true argument makes it
                        // replace any category that doesn't match the stored name.
                        this.InitializeColorCategory( true );
                        // The manager's property set has just changed, so cached TypeDescriptor
                        // data for it is refreshed. Property grids then show the newly defined
                        // properties.
                        TypeDescriptor.Refresh( (object)this.customProps );
                    }
                }

                return this.customProps;
            }
        }
        #endregion //CustomProperties

        #endregion //Public Properties

        #region Internal Properties

        #region Library
        internal ApplicationStyleLibrary Library
        {
            get
            {
                return this.Owner.Owner;
            }
        }
        #endregion //Library

        #endregion //Internal Properties

        #region Methods

        #region Flush
        /// <summary>
        /// This copies the manager's state back into the info. A property that differs from its
        /// default is written as a string together with its color category name. Any other property
        /// is removed from the info, so a property that returns to its default is not left behind
        /// as a stale value.
        /// </summary>
        internal void Flush()
        {
            // Reading CustomProperties here may load definitions first, so a flush on a fresh
            // object fills the manager before it writes back.
            foreach ( string propertyName in this.CustomProperties.GetPropertyNames() )
            {
                if ( this.CustomProperties.ShouldSerialize( propertyName ) )
                {
                    // A failure while converting or storing one property is swallowed. That
                    // property keeps its earlier value in the info, and the other properties are
                    // still flushed.
                    try
                    {
                        string value = this.CustomProperties.GetValueAsString( propertyName );
                        this.info.SetProperty( propertyName, value );

                        ColorCategory colorCategory = this.CustomProperties.GetColorCategory( propertyName );
                        // A null category name is passed when the property has no color category.
                        this.info.SetColorCategory( propertyName, null != colorCategory ? colorCategory.Name : null );
                    }
                    catch ( Exception )
                    {
                    }
                }
                else
                    this.info.RemoveProperty( propertyName );
            }
        }
        #endregion //Flush

        #region InitializeColorCategory
        internal void InitializeColorCategory()
        {
            this.InitializeColorCategory( false );
        }

        /// <summary>
        /// When reInitialize is true, each property's category is taken from the name stored in the
        /// info. When it is false, only a category that no longer matches the current library is
        /// replaced with ColorCategory.Default, and the stored name is not consulted.
        /// </summary>
        private void InitializeColorCategory( bool reInitialize )
        {
            Definitions.AppStyleProperty[] definitions = this.GetPropertiesDefinitions();

            if ( null != definitions )
            {
                for ( int i = 0; i < definitions.Length; i++ )
                {
                    Definitions.AppStyleProperty property = definitions[i];
                    string colorCategoryName = this.info.GetColorCategory( property.PropertyName );
                    // Reading CustomProperties can re-enter this method through the initialization
                    // path. That happens only on the first load, because the version check above
                    // stops the recursion.
                    ColorCategory colorCategory = this.CustomProperties.GetColorCategory( property.PropertyName );
                    ApplicationStyleLibrary library = this.Library;

                    if ( reInitialize )
                    {
                        if ( null == colorCategory || !colorCategory.IsSameColorCategory( colorCategoryName, library ) )
                        {
                            // With no library, the category is set to null instead of being looked
                            // up.
                            colorCategory = library != null ? library.ColorCategories.GetColorCategory( colorCategoryName ) : null;
                            this.customProps.SetColorCategory( property.PropertyName, colorCategory );
                        }
                    }
                    else if ( null != colorCategory && !colorCategory.IsSameColorCategory( colorCategory.Name, library ) )
                    {
                        this.customProps.SetColorCategory( property.PropertyName, ColorCategory.Default );
                    }
                }
            }
        }
        #endregion //InitializeColorCategory

        #region OnCustomPropertyChanged
        private void OnCustomPropertyChanged( object sender, CustomPropertyChangedEventArgs e )
        {
        }
        #endregion //OnCustomPropertyChanged

        #region Reset
        /// <summary>
        /// Returns the custom properties to their default values.
        /// </summary>
        public virtual void Reset()
        {
            this.CustomProperties.Reset();
        }
        #endregion //Reset

        #region ShouldSerialize
        /// <summary>
        /// Determines if any of the properties deviate from the default.
        /// </summary>
        public virtual bool ShouldSerialize()
        {
            // Pending custom property values are flushed into the info first, so the info's own
            // check below sees current data.
            this.Flush();

            // Only an already-created manager is checked. Checking through CustomProperties would
            // force the definitions to load.
            if ( null != this.customProps && this.customProps.ShouldSerialize() )
                return true;

            return this.info.ShouldSerialize();
        }
        #endregion //ShouldSerialize

        #endregion //Methods
    }


    /// <summary>
    /// A style containing setttings which will be shared among different controls, where specific roles do not exist how applying role styles.
    /// </summary>
    /// <seealso cref="SharedObjectSettingsCollection"/>
    public class SharedObjectSettings : CustomPropertyOwnerSettingsBase
    {
        #region Constructor
        internal SharedObjectSettings( StyleSetSettings owner, string name, SharedObjectStyleInfo info ) : base( owner, name, info )
        {
        }
        #endregion //Constructor

        internal override Definitions.AppStyleProperty[] GetPropertiesDefinitions()
        {
            // Definitions are looked up by the settings' key, so a key with no definitions leaves
            // CustomProperties empty.
            return StyleManager.GetSharedObjectProperties( this.Key );
        }
    }


    /// <summary>
    /// Collection which contains <see cref="ComponentStyleSettings"/> objects for an application style.
    /// </summary>
    /// <seealso cref="ComponentStyleSettings"/>
    [TypeConverter(typeof(ExpandableCollectionConverter))]
    public class ComponentStyleSettingsCollection : KeyedSubObjectsCollectionBase
    {
        private StyleSetSettings owner;

        #region Constructor
        internal ComponentStyleSettingsCollection( StyleSetSettings owner )
        {
            this.owner = owner;

            // Component styles already present in the info are mirrored in the same way as shared
            // objects.
            if ( owner.Info.GetComponentStyleCount() > 0 )
            {
                IDictionaryEnumerator dictEnum = this.owner.Info.GetComponentStyleEnumerator();

                while ( dictEnum.MoveNext() )
                    this.Add( (string)dictEnum.Key, (ComponentStyleInfo)dictEnum.Value );
            }
        }
        #endregion //Constructor

        #region Base Overrides

        #region AllowEmptyKeys
        /// <summary>
        /// Returns false.
        /// </summary>
        public override bool AllowEmptyKeys
        {
            get
            {
                return false;
            }
        }
        #endregion //AllowEmptyKeys

        #region InitialCapacity
        /// <summary>
        /// Returns the value of 3.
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
        /// Returns false. 
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                return false;
            }
        }
        #endregion //IsReadOnly

        #region ToString
        /// <summary>
        /// Returns a string representation of the object
        /// </summary>
        public override string ToString()
        {
            return Shared.SR.GetString( "CollectionCount", this.Count );
        }
        #endregion //ToString

        #endregion //Base Overrides

        #region Public Properties
        #region Indexer (int)
        /// <summary>
        /// Returns the <see cref="ComponentStyleSettings"/> at the specified zero-based index.
        /// </summary>
        public ComponentStyleSettings this[ int index ]
        {
            get
            {
                return this.GetItem( index ) as ComponentStyleSettings;
            }
        }
        #endregion //Indexer (int)

        #region Indexer (string)
        /// <summary>
        /// Returns the <see cref="ComponentStyleSettings"/> whose <see cref="ComponentStyleSettings.Name"/> matches the specified string.
        /// </summary>
        /// <param name="key">The <see cref="ComponentStyleSettings.Name"/> used to lookup the <see cref="ComponentStyleSettings"/>.</param>
        public ComponentStyleSettings this[ string key ]
        {
            get
            {
                return this.GetItem( key ) as ComponentStyleSettings;
            }
        }
        #endregion //Indexer (string)
        #endregion //Public Properties

        #region Internal Properties

        #region Owner
        /// <summary>
        /// Returns the owning <see cref="StyleSetSettings"/>.
        /// </summary>
        internal StyleSetSettings Owner
        {
            get
            {
                return this.owner;
            }
        }
        #endregion //Owner

        #endregion //Internal Properties

        #region Methods

        #region Add

        #region Add( string )
        /// <summary>
        /// Adds a new <see cref="ComponentStyleSettings"/> with the specified name.
        /// </summary>
        /// <param name="componentName">Must be unique and may not be an empty string.</param>
        /// <returns>The new ComponentStyleSettings</returns>
        /// <exception cref="System.ArgumentException">
        /// Thrown when the <paramref name="componentName"/> is already in use or invalid.
        /// </exception>
        /// <seealso cref="AllowEmptyKeys"/>
        public ComponentStyleSettings Add( string componentName )
        {
            // A duplicate name throws InvalidOperationException, as in the shared object
            // collection.
            if ( null != this.Owner.Info.GetComponentStyle( componentName ) )
                throw new InvalidOperationException( Shared.SR.GetString( "DuplicateApplicationStyleObjectName", "ComponentStyleSettings", componentName ) );

            ComponentStyleInfo info = this.Owner.Info.GetComponentStyle( componentName, true, true );

            return this.Add( componentName, info );
        }
        #endregion //Add( string )

        #region Add( string, ComponentStyleInfo )
        private ComponentStyleSettings Add( string componentName, ComponentStyleInfo componentInfo )
        {
            ComponentStyleSettings settings = new ComponentStyleSettings( this.owner, componentName, componentInfo );
            this.InternalAdd( settings );
            return settings;
        }
        #endregion //Add( string, ComponentStyleInfo )

        #endregion //Add

        #region Clear
        /// <summary>
        /// Removes all <see cref="ComponentStyleSettings"/> in the collection.
        /// </summary>
        public void Clear()
        {
            // Removal runs from the end, as in the other collections.
            for ( int i = this.Count - 1; i >= 0; i-- )
                this.RemoveAt( i );
        }
        #endregion //Clear

        internal void Flush()
        {
            for ( int i = 0, count = this.Count; i < count; i++ )
                this[i].Flush();
        }

        #region GetComponentStyle
        /// <summary>
        /// Returns the <see cref="ComponentStyleSettings"/> with the matching <see cref="ComponentStyleSettings.Name"/>.
        /// </summary>
        /// <param name="name">The <see cref="ComponentStyleSettings.Name"/> of the <see cref="ComponentStyleSettings"/> to locate.</param>
        /// <param name="createIfNull">If True the <see cref="ComponentStyleSettings"/> will be created if it doesn't exist; otherwise null will be returned.</param>
        /// <returns>The <see cref="ComponentStyleSettings"/> whose name matches the specified string; otherwise null if not found and indicated not to create.</returns>
        public ComponentStyleSettings GetComponentStyle( string name, bool createIfNull )
        {
            int index = this.IndexOf( name );

            if ( index >= 0 )
                return this[index];

            if ( createIfNull )
                return this.Add( name );

            return null;
        }
        #endregion //GetComponentStyle

        #region Remove

        #region Remove( string )
        /// <summary>
        /// Removes the <see cref="ComponentStyleSettings"/> with the specified key.
        /// </summary>
        /// <param name="key">The key of the <see cref="ComponentStyleSettings"/> to remove.</param>
        public void Remove( string key )
        {
            // An unknown key gives -1 and fails inside RemoveAt when the item is read.
            this.RemoveAt( this.IndexOf( key ) );
        }
        #endregion //Remove( string )

        #region Remove( ComponentStyleSettings )
        /// <summary>
        /// Removes the specified <see cref="ComponentStyleSettings"/> from the collection.
        /// </summary>
        /// <param name="settings">The settings to remove.</param>
        public void Remove( ComponentStyleSettings settings )
        {
            this.Remove( settings.Key );
        }
        #endregion //Remove( ComponentStyleSettings )

        #region RemoveAt
        /// <summary>
        /// Removes the <see cref="ComponentStyleSettings"/> at the specified zero-based index.
        /// </summary>
        /// <param name="index">The zero-based index of the role to remove.</param>
        public void RemoveAt( int index )
        {
            // The bound check is the same upper-bound-only check used in the other collections.
            if ( index >= this.Count )
                throw new ArgumentOutOfRangeException();

            ComponentStyleSettings settings = this[index];
            this.Owner.Info.RemoveComponentStyle( settings.Key );

            this.InternalRemoveAt( index );
        }
        #endregion //RemoveAt

        #endregion //Remove

        #region ShouldSerialize
        /// <summary>
        /// Determines if any of the child objects contain information deviating from the defaults.
        /// </summary>
        public bool ShouldSerialize()
        {
            foreach ( ComponentStyleSettings settings in this )
                if ( settings.ShouldSerialize() )
                    return true;

            return false;
        }
        #endregion //ShouldSerialize

        #endregion //Methods

    }

    /// <summary>
    /// A class that contains information about the style of a single UltraGridControl role type.
    /// </summary>
    public class ComponentStyleSettings : CustomPropertyOwnerSettingsBase
    {
        private ComponentStyleInfo info;

        #region Constructor
        internal ComponentStyleSettings( StyleSetSettings owner, string name, ComponentStyleInfo info )
            : base( owner, name, info )
        {
            this.info = info;
        }
        #endregion //Constructor

        #region Base class overrides

        #region ShouldIncludeProperty
        /// <summary>
        /// The six listed properties are shown only when StyleManager reports them as supported for
        /// this component key. The case label must equal the enum member name, apart from case, or
        /// Enum.Parse throws.
        /// </summary>
        internal override bool ShouldIncludeProperty( PropertyDescriptor propertyDescriptor, Attribute[] attributes )
        {
            string name = propertyDescriptor.Name;

            switch ( name )
            {
                case "HeaderStyle":
                case "ButtonStyle":
                case "ViewStyle":
                case "ResolutionOrder":
                case "UseFlatMode":
                case "UseOsThemes":
                    {
                        Definitions.SupportedComponentProperties prop = (Definitions.SupportedComponentProperties)Enum.Parse( typeof( Definitions.SupportedComponentProperties ), propertyDescriptor.Name, true );
                        return StyleManager.IsPropertySupported( this.Key, prop );
                    }
            }

            return true;
        }
        #endregion //ShouldIncludeProperty

        #endregion //Base class overrides

        #region Public Properties

        #region ButtonStyle

        /// <summary>
        /// Returns or sets the default button style.
        /// </summary>
        [LocalizedCategory( "LC_Appearance" )]
        [DefaultValue( UIElementButtonStyle.Default )]
        [LocalizedDescription( "LD_ComoponentStyleSettings_P_ButtonStyle" )]
        public UIElementButtonStyle ButtonStyle
        {
            get { return this.info.ButtonStyle; }
            set { this.info.ButtonStyle = value; }
        }

        #endregion // ButtonStyle

        #region HeaderStyle

        /// <summary>
        /// Determines the default appearance of the column headers in GridBagLayout orientation.
        /// </summary>
        [LocalizedCategory( "LC_Appearance" )]
        [DefaultValue( HeaderStyle.Default )]
        [LocalizedDescription( "LD_ComponentStyleSettings_P_HeaderStyle" )]
        public HeaderStyle HeaderStyle
        {
            get { return this.info.HeaderStyle; }
            set { this.info.HeaderStyle = value; }
        }

        #endregion // HeaderStyle

        #region ResolutionOrder

        /// <summary>
        /// Specifies if the ComponentRole takes precedence over an overlapping <see cref="StyleSettings">role</see> when resolving
        /// colors from a <see cref="ColorCategory"/>.
        /// </summary>
        /// <remarks>
        /// <p class="body">Typically when using the Application Style Framework a combination of <see cref="ComponentStyleSettings">component roles</see>,
        /// <see cref="StyleSettings">component sub-object roles</see> and <see cref="AppearanceSettings">appearances</see> are used to determine the
        /// UI appearance of an Infragistics control. The <b>ResolutionOrder</b> enumerator allows you to specify if the component sub-object role or 
        /// the control's component role should be given styling preference. </p>
        /// </remarks>
        /// <seealso cref="ComponentStyleSettings"/>
        /// <seealso cref="StyleSettings"/>
        /// <seealso cref="AppearanceBase"/>
        [DefaultValue( Infragistics.Win.AppStyling.ResolutionOrder.Default )]
        [LocalizedCategory( "LC_Behavior" )]
        [LocalizedDescription( "LD_ComponentStyleSettings_P_ResolutionOrder" )]
        public Infragistics.Win.AppStyling.ResolutionOrder ResolutionOrder
        {
            get { return this.info.ResolutionOrder; }
            set { this.info.ResolutionOrder = value; }
        }

        #endregion // ResolutionOrder

        #region ViewStyle
        /// <summary>
        /// Determines the default appearance of the grid elements.
        /// </summary>
        [LocalizedCategory( "LC_Appearance" )]
        [DefaultValue( ViewStyle.Default )]
        [LocalizedDescription( "LD_ComponentStyleSettings_P_ViewStyle" )]
        public ViewStyle ViewStyle
        {
            get { return this.info.ViewStyle; }
            set { this.info.ViewStyle = value; }
        }
        #endregion // ViewStyle

        #region UseFlatMode

        /// <summary>
        /// Determines if the different UI elements appear flat.
        /// </summary>
        [LocalizedCategory( "LC_Appearance" )]
        [DefaultValue( DefaultableBoolean.Default )]
        [LocalizedDescription( "LD_ComponentStyleSettings_P_UseFlatMode" )]
        public DefaultableBoolean UseFlatMode
        {
            get { return this.info.UseFlatMode; }
            set { this.info.UseFlatMode = value; }
        }
        #endregion // UseFlatMode

        #region UseOsThemes

        /// <summary>
        /// Determines if the appearance will use OS themes when painting certain UI elements.
        /// </summary>
        [LocalizedCategory( "LC_Appearance" )]
        [DefaultValue( DefaultableBoolean.Default )]
        [LocalizedDescription( "LD_ComponentStyleSettings_P_UseOsThemes" )]
        public DefaultableBoolean UseOsThemes
        {
            get { return this.info.UseOsThemes; }
            set { this.info.UseOsThemes = value; }
        }

        #endregion // UseOsThemes

        #region CheckBoxGlyphInfo

        /// <summary>
        /// Determines the default glyph for checkbox UI elements in rows and record cards.
        /// </summary>
        [LocalizedCategory( "LC_Appearance" )]
        [DefaultValue( null )]
        [LocalizedDescription( "LD_ComponentStyleSettings_P_CheckBoxGlyphInfo" )]
        [Editor("Infragistics.Win.SupportDialogs.Glyphs.Design.CheckBoxGlyphInfoUITypeEditor, Infragistics4.Win.SupportDialogs.v18.1, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public Infragistics.Win.GlyphInfoBase CheckBoxGlyphInfo
        {
            get { return this.info.CheckBoxGlyphInfo; }
            set { this.info.CheckBoxGlyphInfo = value; }
        }

        #endregion // CheckBoxGlyphInfo

        #region RadioButtonGlyphInfo

        /// <summary>
        /// Determines the default glyph for radiobutton UI elements in rows and record cards.
        /// </summary>
        [LocalizedCategory( "LC_Appearance" )]
        [DefaultValue( null )]
        [LocalizedDescription( "LD_ComponentStyleSettings_P_RadioButtonGlyphInfo" )]
        [Editor("Infragistics.Win.SupportDialogs.Glyphs.Design.RadioButtonGlyphInfoUITypeEditor, Infragistics4.Win.SupportDialogs.v18.1, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public Infragistics.Win.GlyphInfoBase RadioButtonGlyphInfo
        {
            get { return this.info.RadioButtonGlyphInfo; }
            set { this.info.RadioButtonGlyphInfo = value; }
        }

        #endregion // RadioButtonGlyphInfo

        #region Reset

        /// <summary>
        /// Returns all properties, including the custom properties, to their default values.
        /// </summary>
        public override void Reset()
        {
            // CheckBoxGlyphInfo and RadioButtonGlyphInfo are not reset here.
            this.ButtonStyle = UIElementButtonStyle.Default;
            this.HeaderStyle = Win.HeaderStyle.Default;
            this.ResolutionOrder = Infragistics.Win.AppStyling.ResolutionOrder.Default;
            this.ViewStyle = Infragistics.Win.AppStyling.ViewStyle.Default;
            this.UseFlatMode = DefaultableBoolean.Default;
            this.UseOsThemes = DefaultableBoolean.Default;

            // Custom properties are reset last, after the built-in values are returned to their
            // defaults.
            base.Reset();
        }
        #endregion // Reset
        #endregion // Public Properties

        #region Internal Methods

        internal override Definitions.AppStyleProperty[] GetPropertiesDefinitions()
        {
            return StyleManager.GetComponentProperties( this.Key );
        }
        #endregion //Internal Methods
    }


    /// <summary>
    /// Collection which contains <see cref="StyleSettings"/> objects for an application style.
    /// </summary>
    /// <seealso cref="StyleSettings"/>
    [TypeConverter(typeof(ExpandableCollectionConverter))]
    public class StyleSettingsCollection : KeyedSubObjectsCollectionBase
    {
        private StyleSetSettings owner;

        #region Constructor
        internal StyleSettingsCollection( StyleSetSettings owner )
        {
            this.owner = owner;

            // Role styles already present in the info are mirrored when the collection is
            // constructed.
            if ( owner.Info.GetStyleCount() > 0 )
            {
                IDictionaryEnumerator dictEnum = this.owner.Info.GetStyleEnumerator();

                while ( dictEnum.MoveNext() )
                    this.Add( (string)dictEnum.Key, (StyleInfo)dictEnum.Value );
            }
        }
        #endregion //Constructor

        #region Base Overrides

        #region AllowEmptyKeys
        /// <summary>
        /// Returns false.
        /// </summary>
        public override bool AllowEmptyKeys
        {
            get
            {
                return false;
            }
        }
        #endregion //AllowEmptyKeys

        #region InitialCapacity
        /// <summary>
        /// Returns the value of 3.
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
        /// Returns false. 
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                return false;
            }
        }
        #endregion //IsReadOnly

        #region ToString
        /// <summary>
        /// Returns a string representation of the object
        /// </summary>
        public override string ToString()
        {
            return Shared.SR.GetString( "CollectionCount", this.Count );
        }
        #endregion //ToString

        #endregion //Base Overrides

        #region Public Properties
        #region Indexer (int)
        /// <summary>
        /// Returns the <see cref="StyleSettings"/> at the specified zero-based index.
        /// </summary>
        public StyleSettings this[ int index ]
        {
            get
            {
                return this.GetItem( index ) as StyleSettings;
            }
        }
        #endregion //Indexer (int)

        #region Indexer (string)
        /// <summary>
        /// Returns the <see cref="StyleSettings"/> whose <see cref="StyleSettings.Key"/> matches the specified string.
        /// </summary>
        /// <param name="key">The <see cref="StyleSettings.Key"/> used to lookup the <see cref="StyleSettings"/>.</param>
        public StyleSettings this[ string key ]
        {
            get
            {
                return this.GetItem( key ) as StyleSettings;
            }
        }
        #endregion //Indexer (string)
        #endregion //Public Properties

        #region Internal Properties

        #region Owner
        /// <summary>
        /// Returns the owning <see cref="StyleSetSettings"/>.
        /// </summary>
        internal StyleSetSettings Owner
        {
            get
            {
                return this.owner;
            }
        }
        #endregion //Owner

        #endregion //Internal Properties

        #region Methods

        #region Add

        #region Add( string )
        /// <summary>
        /// Adds a new <see cref="StyleSettings"/> with the <see cref="StyleSettings.Key"/>.
        /// </summary>
        /// <param name="roleName">Must be unique and may not be an empty string.</param>
        /// <returns>The new StyleSettings</returns>
        /// <exception cref="System.ArgumentException">
        /// Thrown when the <paramref name="roleName"/> is already in use or invalid.
        /// </exception>
        /// <seealso cref="AllowEmptyKeys"/>
        public StyleSettings Add( string roleName )
        {
            // A duplicate role name throws InvalidOperationException.
            if ( null != this.Owner.Info.GetStyle( roleName ) )
                throw new InvalidOperationException( Shared.SR.GetString( "DuplicateApplicationStyleObjectName", "StyleSettings", roleName ) );

            StyleInfo info = this.Owner.Info.GetStyle( roleName, true, true );

            return this.Add( roleName, info );
        }
        #endregion //Add( string )

        #region Add( string, StyleInfo )
        private StyleSettings Add( string name, StyleInfo roleInfo )
        {
            StyleSettings settings = new StyleSettings( this.owner, name, roleInfo );
            this.InternalAdd( settings );
            return settings;
        }
        #endregion //Add( string, StyleInfo )

        #endregion //Add

        #region Clear
        /// <summary>
        /// Removes all <see cref="StyleSettings"/> in the collection.
        /// </summary>
        public void Clear()
        {
            for ( int i = this.Count - 1; i >= 0; i-- )
                this.RemoveAt( i );
        }
        #endregion //Clear

        internal void Flush()
        {
            for ( int i = 0, count = this.Count; i < count; i++ )
                this[i].Flush();
        }

        #region GetStyle
        /// <summary>
        /// Returns the <see cref="StyleSettings"/> with the matching <see cref="StyleSettings.Key"/>.
        /// </summary>
        /// <param name="name">The <see cref="StyleSettings.Key"/> of the <see cref="StyleSettings"/> to locate.</param>
        /// <param name="createIfNull">If True the <see cref="StyleSettings"/> will be created if it doesn't exist; otherwise null will be returned.</param>
        /// <returns>The <see cref="StyleSettings"/> whose name matches the specified string; otherwise null if not found and indicated not to create.</returns>
        public StyleSettings GetStyle( string name, bool createIfNull )
        {
            int index = this.IndexOf( name );

            if ( index >= 0 )
                return this[index];

            if ( createIfNull )
                return this.Add( name );

            return null;
        }
        #endregion //GetStyle

        #region Remove

        #region Remove( string )
        /// <summary>
        /// Removes the <see cref="StyleSettings"/> with the specified key.
        /// </summary>
        /// <param name="key">The key of the <see cref="StyleSettings"/> to remove.</param>
        public void Remove( string key )
        {
            this.RemoveAt( this.IndexOf( key ) );
        }
        #endregion //Remove( string )

        #region Remove( StyleSettings )
        /// <summary>
        /// Removes the specified <see cref="StyleSettings"/> from the collection.
        /// </summary>
        /// <param name="settings">The settings to remove.</param>
        public void Remove( StyleSettings settings )
        {
            this.Remove( settings.Key );
        }
        #endregion //Remove( StyleSettings )

        #region RemoveAt
        /// <summary>
        /// Removes the <see cref="StyleSettings"/> at the specified zero-based index.
        /// </summary>
        /// <param name="index">The zero-based index of the role to remove.</param>
        public void RemoveAt( int index )
        {
            if ( index >= this.Count )
                throw new ArgumentOutOfRangeException();

            StyleSettings settings = this[index];
            this.Owner.Info.RemoveStyle( settings.Key );

            this.InternalRemoveAt( index );
        }
        #endregion //RemoveAt

        #endregion //Remove

        #region ShouldSerialize
        /// <summary>
        /// Determines if any of the child objects contain information deviating from the defaults.
        /// </summary>
        public bool ShouldSerialize()
        {
            foreach ( StyleSettings settings in this )
                if ( settings.ShouldSerialize() )
                    return true;

            return false;
        }
        #endregion //ShouldSerialize

        #endregion //Methods
    }

    /// <summary>
    /// A class that contains information about the style of a single UltraGridControl role type.
    /// </summary>
    public class StyleSettings : KeyedStyleSettingsBase
    {
        private StyleInfo info;
        private StateSettingsCollection states;

        #region Constructor
        internal StyleSettings( StyleSetSettings owner, string key, StyleInfo info )
            : base( owner, key )
        {
            this.info = info;
        }
        #endregion //Constructor

        #region Base class overrides

        #region ShouldIncludeProperty
        /// <summary>
        /// BorderStyle and ButtonStyle are shown only when the role key supports them. The case
        /// text must parse as a SupportedRoleProperties member.
        /// </summary>
        internal override bool ShouldIncludeProperty( PropertyDescriptor propertyDescriptor, Attribute[] attributes )
        {
            string name = propertyDescriptor.Name;

            switch ( name )
            {
                case "BorderStyle":
                case "ButtonStyle":
                    {
                        Definitions.SupportedRoleProperties prop = (Definitions.SupportedRoleProperties)Enum.Parse( typeof( Definitions.SupportedRoleProperties ), propertyDescriptor.Name, true );
                        return StyleManager.IsPropertySupported( this.Key, prop );
                    }
            }

            return true;
        }
        #endregion //ShouldIncludeProperty

        #endregion //Base class overrides

        #region Public Properties

        #region BorderStyle

        /// <summary>
        /// Returns or sets the default style description for UIElement's border. The value you specify shouldn't refer to any individual border's style settings (e.g. BorderStyleTop) but rather should describe how the border surrounding the UIElement (generally a grid cell) should look.
        /// </summary>
        [DefaultValue( UIElementBorderStyle.Default )]
        public UIElementBorderStyle BorderStyle
        {
            get { return (UIElementBorderStyle)this.GetProperty( StyleProperty.BorderStyle ); }
            set { this.SetProperty( StyleProperty.BorderStyle, value ); }
        }

        #endregion // BorderStyle

        #region ButtonStyle
        /// <summary>
        /// Returns or sets the default button style.
        /// </summary>
        [DefaultValue( UIElementButtonStyle.Default )]
        public UIElementButtonStyle ButtonStyle
        {
            get { return (UIElementButtonStyle)this.GetProperty( StyleProperty.ButtonStyle ); }
            set { this.SetProperty( StyleProperty.ButtonStyle, value ); }
        }

        #endregion // ButtonStyle
 
        #region States
        /// <summary>
        /// Returns a collection of <see cref="StateSettings"/> objects corresponding to the states which have been configured for the role.
        /// </summary>
        public StateSettingsCollection States
        {
            get
            {
                if ( null == this.states )
                    this.states = new StateSettingsCollection( this );

                return this.states;
            }
        }

        /// <summary>
        /// Returns true if any role states have been defined for the settings.
        /// </summary>
        protected bool ShouldSerializeStates()
        {
            // State settings are flushed before the info's flags are checked, so the answer
            // reflects the latest state values.
            if ( this.states != null )
                this.states.Flush();

            // States are saved whenever any state flag is set in the info, whether or not a state
            // collection was ever created.
            return this.info.StateFlags != 0;
        }

        /// <summary>
        /// Clears the role states which are currently defined for the settings. 
        /// </summary>
        public void ResetStates()
        {
            // The collection is created only when the info has states, so a reset on an unused
            // role allocates nothing.
            if ( this.states != null || this.info.StateFlags != 0 )
                this.States.Clear();
        }
        #endregion //States

        #endregion //Public Properties

        #region Internal Properties

        #region Info
        internal StyleInfo Info
        {
            get
            {
                return this.info;
            }
        }
        #endregion //Info
        #endregion //Internal Properties

        #region Methods

        #region Flush
        internal void Flush()
        {
            // Only states that were materialized need flushing, because the others already live
            // only in the info.
            if ( this.states != null )
                this.states.Flush();
        }
        #endregion //Flush

        #region GetProperty
        private object GetProperty( StyleProperty property )
        {
            StyleInfo info = this.info;
            Debug.Assert( null != info, "StyleInfo shouldn't be null" );

            // Reading goes directly to the info, so a property that was never set returns whatever
            // the info reports as its value.
            return info.GetPropertyValue( property, true );
        }
        #endregion //GetProperty

        #region Reset
        /// <summary>
        /// Returns the colors and styles back to thier default values.
        /// </summary>
        public void Reset()
        {
            this.BorderStyle = UIElementBorderStyle.Default;
            this.ButtonStyle = UIElementButtonStyle.Default;      
            // States are cleared through the collection, so each state's info entry is removed as
            // well.
            this.ResetStates();
            this.ResetTag();
        }
        #endregion //Reset

        #region SetProperty
        private void SetProperty( StyleProperty property, object value )
        {
            // A value equal to the default is removed from the info rather than stored. This keeps
            // ShouldSerialize false after a property is set back to its default.
            if ( StyleUtilities.Equals( value, StyleUtilities.GetDefaultValue( property ) ) )
                this.info.Remove( property );
            else
                this.info.Add( property, value );
        }
        #endregion //SetProperty

        #region ShouldSerialize
        /// <summary>
        /// Determines if any of the properties or child objects deviate from the default.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerialize()
        {
            return this.info.ShouldSerialize();
        }
        #endregion //ShouldSerialize

        #endregion //Methods
    }


    /// <summary>
    /// Type-safe collection of StateSettings objects.
    /// </summary>
    /// <remarks>
    /// <p class="note"><b>Note:</b> Since this object has no public constructor, there is no visual designer for this class.</p>
    /// </remarks>
    /// <seealso cref="StyleSettings"/>
    [TypeConverter(typeof(ExpandableCollectionConverter))]
    public class StateSettingsCollection : DisposableObjectCollectionBase
    {
        private StyleSettings owner;

        #region Constructor
        internal StateSettingsCollection( StyleSettings owner )
        {
            this.owner = owner;

            // the flags are negative when non-binary role states are set
            if ( owner.Info.StateFlags != 0 )
                StyleUtilities.IterateBitArrayHelper( (long)owner.Info.StateFlags, null, this.AddState ); 
        }
        #endregion //Constructor

        #region Base overrides

        #region InitialCapacity
        /// <summary>
        /// Returns the value of 3.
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
        /// Returns false. 
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                return false;
            }
        }
        #endregion //IsReadOnly

        #region ToString
        /// <summary>
        /// Returns a string indicating the number of objects in the collection.
        /// </summary>
        /// <returns>A string indicating the number of objects in the collection</returns>
        public override string ToString()
        {
            return Shared.SR.GetString( "CollectionCount", this.Count );
        }
        #endregion //ToString	
        #endregion //Base overrides

        #region Public Properties
        #region Indexer (int)
        /// <summary>
        /// Returns the <see cref="StateSettings"/> at the specified zero-based index.
        /// </summary>
        public StateSettings this[ int index ]
        {
            get
            {
                return this.List[index] as StateSettings;
            }
        }
        #endregion //Indexer (int)

        #region Indexer (RoleState)
        /// <summary>
        /// Returns the <see cref="StateSettings"/> with the specified state.
        /// </summary>
        /// <param name="state">The item whose state is to be returned.</param>
        /// <remarks>
        /// <para class="body">If the specified state is not a value returned by <see cref="RoleStateUtility.IndividualRoleStates"/> then an exception will be thrown.</para>
        /// </remarks>
        /// <exception cref="ArgumentOutOfRangeException">Thrown if the state is not supported.</exception>
        public StateSettings this[RoleState state ]
        {
            get
            {
                // A state that isn't present makes IndexOf return -1, and reading the list at -1
                // throws ArgumentOutOfRangeException.
                return this[ this.IndexOf( state ) ];
            }

        }
        #endregion //Indexer (RoleState)
        #endregion //Public Properties

        #region Internal Properties
        #region Owner
        /// <summary>
        /// Returns the owning <see cref="StyleSettings"/>.
        /// </summary>
        internal StyleSettings Owner
        {
            get
            {
                return this.owner;
            }
        }
        #endregion //Owner

        #endregion //Internal Properties

        #region Methods
        #region Add
        #region Add( RoleState )
        /// <summary>
        /// Adds a new <see cref="StateSettings"/> for the specified state.
        /// </summary>
        /// <param name="state">The state for which the StateSettings is being created.</param>
        /// <returns>The created state settings.</returns>
        public StateSettings Add( RoleState state )
        {
            // Adding a state whose bit is already set throws InvalidOperationException.
            if ( 0 != ( Owner.Info.StateFlags & state ) )
                throw new InvalidOperationException( Shared.SR.GetString( "DuplicateStateSettings" ) );

            // The info returns the position of the new state among the set bits. Inserting the
            // settings at that same position keeps the list aligned with the flags.
            int index = Owner.Info.Add( state );
            StateSettings settings = new StateSettings( this.owner, state, Owner.Info.States[index] );

            this.List.Insert( index, settings );

            // Color categories are resolved after insertion, once the settings object exists and
            // has its info.
            settings.InitializeColorCategory();

            return settings;
        }
        #endregion //Add( RoleState )

        #region AddState
        private void AddState( long propertyBit, object context )
        {
            RoleState state = (RoleState)propertyBit;
            // During construction, each set bit is added in ascending order by appending to the
            // end of the list.
            StateInfo info = owner.Info.GetState( state );

            StateSettings settings = new StateSettings( this.owner, state, info );
            this.List.Add( settings );
            settings.InitializeColorCategory();
        }
        #endregion //AddState
        #endregion //Add

        #region Clear
        /// <summary>
        /// Removes all StateSettings in the collection.
        /// </summary>
        public void Clear()
        {
            // Removal runs from the end. Each removal also clears the state's flag in the info.
            for ( int i = Count - 1; i >= 0; i-- )
                this.RemoveAt( i );
        }
        #endregion //Clear

        #region Exists
        /// <summary>
        /// Determines if a StateSettings exists for the specified state.
        /// </summary>
        /// <param name="state">The role state to check.</param>
        /// <returns>True if a StateSettings exists for the state. False will be returned if an exception was thrown such as if the state isn't supported.</returns>
        /// <exception cref="ArgumentOutOfRangeException">Thrown if the state is not supported.</exception>
        public bool Exists( RoleState state )
        {
            return this.IndexOf( state ) >= 0;
        }
        #endregion //Exists

        internal void Flush()
        {
            for ( int i = 0, count = this.Count ; i < count ; i++ )
                this[i].Flush();
        }

        #region GetState
        /// <summary>
        /// Returns the specified <see cref="StateSettings"/>.
        /// </summary>
        /// <param name="state">The role state for which status is to be applied.</param>
        /// <param name="createIfNull">If True the <see cref="StateSettings"/> will be created for the specified role state.</param>
        /// <returns>A StateSettings object or null if the specified state was not supported.</returns>
        /// <exception cref="ArgumentOutOfRangeException">Thrown if the state is not supported.</exception>
        public StateSettings GetState( RoleState state, bool createIfNull )
        {
            // A missing state with createIfNull set goes through Add, which inserts it at its bit
            // position.
            int index = this.IndexOf( state );

            if ( index >= 0 )
                return this[ index ];

            if ( createIfNull )
                return this.Add( state );

            return null;
        }
        #endregion //GetState

        #region IndexOf
        /// <summary>
        /// Returns the index of the specified <see cref="RoleState"/>.
        /// </summary>
        /// <param name="state">The state for which the index of the <see cref="StateSettings"/> is to be returned.</param>
        /// <returns>The zero-based index of the element or -1 if the state is not supported or doesn't correspond to a Settings object.</returns>
        /// <exception cref="ArgumentOutOfRangeException">Thrown if the state is not supported.</exception>
        public int IndexOf( RoleState state )
        {
            // only states which are part of the info's states have a settings object
            if ( state == ( this.Owner.Info.StateFlags & state ) )
                return StyleUtilities.IndexOfBit( (long)state, (long)this.Owner.Info.StateFlags );

            // This returns -1 for a state that is not fully contained in the flags, including a
            // state made of several bits where any bit is missing.
            return -1;
        }
        #endregion //IndexOf

        #region Remove

        #region Remove( RoleState )
        /// <summary>
        /// Removes the StateSettings for the corresponding state.
        /// </summary>
        /// <param name="state">The state of the StateSettings to remove.</param>
        public void Remove( RoleState state )
        {
            this.RemoveAt( this.IndexOf( state ) );
        }
        #endregion //Remove( RoleState )

        #region Remove( StateSettings )
        /// <summary>
        /// Removes the specified StateSetting from the collection.
        /// </summary>
        /// <param name="settings">The settings to remove.</param>
        public void Remove( StateSettings settings )
        {
            this.Remove( settings.State );
        }
        #endregion //Remove( StateSettings )

        #region RemoveAt
        /// <summary>
        /// Removes the <see cref="StateSettings"/> at the specified zero-based index.
        /// </summary>
        /// <param name="index">The zero-based index of the StateSettings to remove.</param>
        public void RemoveAt( int index )
        {
            // Only the upper bound is checked. A -1 from Remove fails later, when the item is
            // read.
            if ( index >= Count )
                throw new ArgumentOutOfRangeException();

            StateSettings settings = this[index];
            // The flag is cleared in the info before the list entry is removed. This keeps later
            // indices consistent with IndexOfBit.
            this.Owner.Info.Remove( settings.State );

            this.List.RemoveAt( index );
        }
        #endregion //RemoveAt

        #endregion //Remove

        #region ShouldSerialize
        /// <summary>
        /// Determines if any of the StateSettings in the collection have been modified from their default values.
        /// </summary>
        public bool ShouldSerialize()
        {
            foreach ( StateSettings settings in this )
                if ( settings.ShouldSerialize() )
                    return true;

            return false;
        }
        #endregion //ShouldSerialize

        #endregion //Methods
    }


    /// <summary>
    /// A class that contains information about a single style used by the <see cref="AppearanceSettings"/> object.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public abstract class AppearanceSettings : Infragistics.Shared.DisposableObject
    {
        #region Private Members

        // instance for the appearance
        private Appearance appearance;

        // AppearanceInfo object associated with the object
        private AppearanceInfo info;

        // the color category associated with the object
        private ColorCategory colorCategory;
        #endregion

        #region Abstract Members

        protected abstract ApplicationStyleLibrary Library { get; }

        #endregion

        #region Constructors

        internal AppearanceSettings(AppearanceInfo info)
        {
            this.info = info;
        }

        #endregion 

        #region Base Class Overrides

        protected override void OnDispose()
        {
        }

        #endregion

        #region Appearance
        /// <summary>
        /// Returns an Appearance instance which is associated with the object to which the <see cref="AppearanceSettings"/> instance is assigned
        /// (e.g. the AppearanceBase is returned associated with the <see cref="AppearanceContainer"/>). 
        /// </summary>
        /// <remarks>
        /// <para class="body">This property could be used to prevent the serialization of the instance that is created by default in the visual designer. For Example:</para>
        /// <para class="body">RowAlternateAppearance.Appearance.BackColor = Color.Red;</para>
        /// <para class="body">Serializing the properties of the Appearance. The code generated would be:</para>
        /// <para class="body">RowAlternateAppearance.BackColor = Color.Red;</para>
        /// </remarks>
        /// <example>
        /// if ( null != this.groupAppearance1 )
        ///		this.groupAppearance1.Appearance.Dispose();
        /// this.groupAppearance1.Appearance.BackColor = System.Drawing.SystemColors.ActiveCaption;
        /// this.groupAppearance1.Appearance.ForeColor = System.Drawing.Color.White;
        /// this.groupAppearance1.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;
        /// </example>
        public AppearanceBase Appearance
        {
            get
            {
                // The appearance is created on first access and subscribed once. Later edits to it
                // are copied into the info by OnSubObjectPropChanged.
                if (this.appearance == null)
                {
                    this.appearance = new StyleAppearance(info);
                    this.appearance.SubObjectPropChanged += new SubObjectPropChangeEventHandler(OnSubObjectPropChanged);
                }

                return this.appearance;
            }
        }

        #endregion // Appearance
		
        #region ColorCategory
		/// <summary>
		/// Returns or sets the color category.
		/// </summary>
		/// <value>
		/// The ColorCategory instance associated with the object.
		/// Returns ColorCategory.Default when no color category has been set.
		/// </value>
        /// <exception cref="ArgumentException">
        /// Thrown when the color category belongs to a different application style library.
        /// </exception>
		public ColorCategory ColorCategory
		{
           get
            {
                if (this.colorCategory == null)
                    return Win.AppStyling.Runtime.ColorCategory.Default;

                return this.colorCategory;
			    
            }
		    set
            {
                if (value != this.colorCategory)
                {
                    // None, Default and null are always accepted. Any other category must belong
                    // to this library, unless there is no library at all.
                    if (value != null
                        && value != Win.AppStyling.Runtime.ColorCategory.None
                        && value != Win.AppStyling.Runtime.ColorCategory.Default
                        && Library != null && Library.ColorCategories.Contains(value) == false)
                    {
                        throw new System.ArgumentException(Shared.SR.GetString("DifferentOwningApplicationLibrary"));
                    }
                    
                     this.colorCategory = value;
                     // Both null and the default category are stored as an empty name.
                     if (this.colorCategory == null || this.colorCategory.IsDefault)
                         this.info.ColorCategory = string.Empty;
                     else
                         this.info.ColorCategory = this.colorCategory.Name;
                }
            }
		}
		#endregion //ColorCategory
 
        #region Internal
        internal AppearanceInfo Info
        {
            get { return this.info; }
        }
        #endregion Internal

        #region Internal Methods

        internal void Flush()
        {
            // nothing on the appearancesettings that needs to be handled
        }

        internal void InitializeColorCategory()
        {
            if (info != null)
            {
                string colorCategoryName = info.ColorCategory;

                // Optimize the initialization of the color category
                if (null != this.colorCategory &&
                    this.colorCategory.IsSameColorCategory(colorCategoryName, this.Library))
                {
                    this.colorCategory = colorCategory;
                }
                else
                {
                    ApplicationStyleLibrary library = this.Library;
                    this.colorCategory = library != null ? library.ColorCategories.GetColorCategory(colorCategoryName) : null;				
                }
            }
            else
                this.colorCategory = null;			
        }

        #endregion Internal Methods

        #region Private Methods

        private void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
        {
            // Only changes raised by this settings object's own appearance are copied into the
            // info.
            if (propChangeInfo.Source == this.appearance)
            {
                this.info.InitializeFrom((AppearanceBase)this.appearance);
            }
        }

        #endregion

        #region Public Methods

        #region Reset
        /// <summary>
        /// Clears the properties.
        /// </summary>
        public virtual void Reset()
        {
            this.ResetAppearance();
            // Setting null stores an empty name in the info, and the getter then reports
            // ColorCategory.Default.
            this.ColorCategory =null;
        }
        #endregion //Reset	

        #region ResetAppearance
        /// <summary>
        /// Resets the <see cref="AppearanceSettings.Appearance"/>.
        /// </summary>
        public void ResetAppearance()
        {
            // An appearance that was never created has nothing to reset. Its data stays in the
            // info.
            if (null != this.appearance)
                this.appearance.Reset();
        }
        #endregion // ResetAppearance
           
        #region ShouldSerialize
        /// <summary>
        /// Indicates if the object is identical to an unmodified instance of the object 
        /// </summary>
        public bool ShouldSerialize()
        {
            return this.info.ShouldSerialize();
        }
        #endregion // ShouldSerialize

        #region ShouldSerializeAppearance
        /// <summary>
        /// Indicates if the <see cref="AppearanceSettings.Appearance"/> instance has been modified.
        /// </summary>
        public bool ShouldSerializeAppearance()
        {
            // This is false until the appearance has been accessed, even if the info holds
            // appearance data.
            return null != this.appearance && this.appearance.ShouldSerialize();
        }
        #endregion //ShouldSerialize

        internal void RefreshAppearanceFromInfo()
        {
            if (null != this.appearance)
            {
                // The handler is detached so that the reset and reload don't copy a half-cleared
                // appearance back into the info.
                this.appearance.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(OnSubObjectPropChanged);
                this.appearance.Reset();
                // The appearance is reloaded from the info, so the info is the source of truth for
                // this refresh.
                this.Info.Initialize(this.Appearance);
                this.appearance.SubObjectPropChanged += new SubObjectPropChangeEventHandler(OnSubObjectPropChanged);
            }
        }
        #endregion Public Methods
    }
}
