using System;
using Infragistics.Shared;
using System.Resources;
using System.Reflection;

using System.Threading;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

using Infragistics.Win;


namespace Infragistics.Win.AppStyling
{
    #region ComponentRole
    /// <summary>
    /// Base class for all component roles.
    /// </summary>
    public abstract class ComponentRole : DisposableObject
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentRole"/> class.
        /// </summary>
        /// <param name="component">The component associated with the new role instance.</param>
        /// <param name="componentRoleName">The component role name.</param>
        protected ComponentRole(System.ComponentModel.Component component, string componentRoleName)
        {
            // Both arguments are checked before subscribing to the static StyleChanged event, so a
            // failed construction leaves no subscription behind.
            if (componentRoleName == null)
                throw new ArgumentNullException("componentRoleName");

            if (component == null)
                throw new ArgumentNullException("component");

            // Register on the event
            StyleManager.StyleChanged += new StyleChangedEventHandler(OnAppStyleChanged);

            // Starts with zero cache slots; PropertiesCacheCount replaces the cache with one of
            // the requested size.
            this.propertyCache = new StylePropertyCache(0);
            // Interning lets roles that share a name also share one string instance.
            this.name = string.Intern(componentRoleName);
            this.component = component;
        }

        #endregion Constructor

        private StyleManager manager;
        /// <summary>
        /// Together with manager, this detects a stale cache: VerifyCache rebuilds whenever the
        /// manager's StyleVersion has moved past this value.
        /// </summary>
        private int managerVersion;
        private ComponentStyleInfo info;
        private string[] roleNames;
        private UIRole[] cachedRoles;
        private ResolutionOrderInfo resolutionOrderInfo;

        private StylePropertyCache propertyCache;
        private string name;
        private System.ComponentModel.Component component;
        private string styleSetName = string.Empty;
        /// <summary>
        /// Null means "not yet resolved"; the getter below fills it in lazily and ClearCache resets
        /// it to null.
        /// </summary>
        private string styleSetNameResolved;
        private bool enabled = true;
        /// <summary>
        /// Guards the rebuilding and clearing of the cached manager, info and roles, since
        /// StyleChanged may be raised from another thread.
        /// </summary>
        private readonly object SyncObject = new object();
        private string styleLibraryName = string.Empty;

        #region Properties

        /// <summary>
        /// Returns the component associated with this role.
        /// </summary>
        public Component Component
        {
            get { return this.component; }
        }

        /// <summary>
        /// Returns the name of this component role
        /// </summary>
        public string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// Returns the ResolutionOrder of this ComponentRole.  This property
        /// describes how the palette's settings should interact with those of
        /// its associated control.
        /// </summary>
        public ResolutionOrder ResolutionOrder
        {
            get
            {
                this.VerifyCache();
                return this.info.ResolutionOrder;
            }
        }

        /// <summary>
        /// Flag indicating whether controls associated with the current
        /// palette should use a flat presentation.
        /// </summary>
        public DefaultableBoolean UseFlatMode
        {
            get
            {
                this.VerifyCache();
                return this.info.UseFlatMode;
            }
        }

        /// <summary>
        /// Flag indicating whether the glyphs for controls using this 
        /// component role should be drawn by the os theme system, rather than
        /// by the glyphs stored in the Images values of the UltraColorPalette.
        /// </summary>
        public DefaultableBoolean UseOsThemes
        {
            get
            {
                this.VerifyCache();
                return this.info.UseOsThemes;
            }
        }

        /// <summary>
        /// Property indicating the 3d style used by the controls associated
        /// with the current palette.
        /// </summary>
        public UIElementButtonStyle ButtonStyle
        {
            get
            {
                this.VerifyCache();
                return this.info.ButtonStyle;
            }
        }

        /// <summary>
        /// Property indicating the 3d header style used by the controls associated
        /// with this role.
        /// </summary>
        public HeaderStyle HeaderStyle
        {
            get
            {
                this.VerifyCache();
                return this.info.HeaderStyle;
            }
        }

        /// <summary>
        /// Property indicating the 3d  view style used by the controls associated
        /// with this role.
        /// </summary>
        public ViewStyle ViewStyle
        {
            get
            {
                this.VerifyCache();
                return this.info.ViewStyle;
            }
        }

        /// <summary>
        /// Determines the Preferred StyleSet for the specified Component Role. 
        /// </summary>
        /// <exception cref="StyleSetNotFoundException">Thrown if there is no corresponding StyleSet for the StyleSetName specified 
        /// for the specified StyleLibraryName both in the role and the manager or the style set is not properly registered with
        /// the StyleLibraryRegistry.</exception>
        public string StyleSetName
        {
            get { return this.styleSetName; }
            set
            {
                if (value == null) value = string.Empty;

                if (value != this.styleSetName)
                {
                    this.styleSetName = value;
                    // Any change to a setting that affects resolution clears every cached value
                    // and notifies the owning control so it repaints.
                    this.ClearCache(true);
                }
            }
        }

        /// <summary>
        /// Returns the resolved style set name for this component role.
        /// </summary>
        public string StyleSetNameResolved
        {
            get
            {
                if (this.styleSetNameResolved == null)
                {
                    // A null result is stored as empty, so the lookup runs only once per cache
                    // generation.
                    this.styleSetNameResolved = StyleManager.GetResolvedStyleSetName(this, true);

                    if (this.styleSetNameResolved == null)
                        this.styleSetNameResolved = string.Empty;
                }

                return this.styleSetNameResolved;
            }
        }

        /// <summary>
        /// Returns the StyleManager instance associated with this role.
        /// </summary>
        public StyleManager StyleManager
        {
            get
            {
                this.VerifyCache();
                return this.manager;
            }
        }

        /// <summary>
        /// Gets or sets the values that indicates the number of objects to cache.
        /// </summary>
        public int PropertiesCacheCount
        {
            get { return this.propertyCache.PropertiesCacheCount; }
            set
            {
                // Replacing the cache drops all values cached so far; when the size is unchanged
                // the cache is kept.
                if (value != this.PropertiesCacheCount)
                {
                    // re-create the cache.
                    this.propertyCache = new StylePropertyCache(value);
                }
            }
        }

        /// <summary>
        /// Indicates whether application styling is used for rendering the component role.
        /// Toggling this setting will clear the cache.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This property can be viewed as an on/off switch for a role. If UseAppStyling is true, the component role is 
        /// using the StyleSetName, or the DefaultStyleSetName if StyleSetName is an empty string, to determine how it should render 
        /// all of its aspects based on the StyleSetSelectionOrder as long as it is in the correct order. If UseAppStyling is false 
        /// then the component renders using its original defaults. By default, this property is true for all of your component roles
        /// unless previously configured.
        /// </para>
        /// </remarks>
        public bool Enabled
        {
            get { return this.enabled; }
            set
            {
                if (value != this.enabled)
                {
                    this.enabled = value;
                    this.ClearCache(true);
                }
            }
        }

        #region StyleLibraryName

        /// <summary>
        /// Gets or sets the style library name.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// <b>StyleLibraryName</b> identifies the style library that is used for rendering the UI of the component on this role.
        /// Changing it clears the cached style information of the role.
        /// </para>
        /// </remarks>
        public string StyleLibraryName
        {
            get { return this.styleLibraryName; }
            set
            {
                if (value == null) value = string.Empty;

                if (value != this.styleLibraryName)
                {
                    this.styleLibraryName = value;
                    this.ClearCache(true);
                }
            }
        }

        #endregion StyleLibraryName

        /// <summary>
        /// Property indicating the check box glyph info for check boxes associated with
        /// the current palette.
        /// </summary>
        public GlyphInfoBase CheckBoxGlyphInfo
        {
            get
            {
                this.VerifyCache();
                return this.info.CheckBoxGlyphInfo;
            }
        }

        /// <summary>
        /// Property indicating the radio glyph info for radio buttons associated with
        /// the current palette.
        /// </summary>
        public GlyphInfoBase RadioButtonGlyphInfo
        {
            get
            {
                this.VerifyCache();
                return this.info.RadioButtonGlyphInfo;
            }
        }
        #endregion Properties

        /// <summary>
        /// Resets all resolved style data. When notifyOwner is true, it also lets the derived role,
        /// the owning control or component manager, and the OnStyleCachedCleared hook react, in
        /// that order.
        /// </summary>
        private void ClearCache(bool notifyOwner)
        {
            // TryEnter does not wait: if another thread holds the lock (for example while
            // VerifyCacheImpl rebuilds the cache), the clearing is skipped but the notification
            // below still runs.
            if (Monitor.TryEnter(this.SyncObject))
            {
                try
                {
                    this.cachedRoles = null;
                    this.manager = null;
                    this.info = null;
                    this.styleSetNameResolved = null;

                    this.ClearCachedPropertyValues();
                }
                finally
                {
                    Monitor.Exit(this.SyncObject);
                }
            }

            if (notifyOwner)
            {
                this.OnStyleChanged();

                // Only one of the two owner types is notified; a component that is neither gets
                // only OnStyleChanged and OnStyleCachedCleared.
                UltraControlBase usc = this.component as UltraControlBase;				
                if (usc != null)
                    usc.OnAppStyleChanged();
				else
				{
					UltraComponentControlManagerBase bucm = this.component as UltraComponentControlManagerBase;
					if (bucm != null)
						bucm.OnAppStyleChanged();
				}

                this.OnStyleCachedCleared();
            }
        }

        #region GetResolutionOrderInfo

        /// <summary>
        /// Creates and returns a reference to a ResolutionOrderInfo structure that describes the
        /// Resolution Order that should be used when resolving various component properties for
        /// the associated consumer.
        /// </summary>
        public ResolutionOrderInfo GetResolutionOrderInfo()
        {
            this.VerifyCache();
            return this.resolutionOrderInfo;
        }

        /// <summary>
        /// Creates and returns a reference to a ResolutionOrderInfo structure that describes the
        /// Resolution Order that should be used when resolving various component properties for
        /// the associated consumer.
        /// </summary>
        public static ResolutionOrderInfo GetResolutionOrderInfo(ComponentRole role)
        {
            // Without a role, only control settings are used.
            if (role != null)
                return role.GetResolutionOrderInfo();
            else
                return ResolutionOrderInfo.ControlOnly;
        }

        #endregion GetResolutionOrderInfo

        #region GetProperty

        /// <summary>
        /// Returns the value of a property associated with the palette.
        /// </summary>
        /// <exception cref="ArgumentException">Thrown if the specified <paramref name="propertyName"/> does not exist.</exception>
        public object GetProperty(string propertyName)
        {
            return this.StyleManager.GetComponentPropertyValue(this.Name, propertyName);
        }

        /// <summary>
        /// Returns the value of a property associated with the palette.
        /// </summary>
        public object GetProperty(string sharedObjectName, string propertyName)
        {
            return this.StyleManager.GetSharedObjectPropertyValue(this, sharedObjectName, propertyName);
        }
        #endregion GetProperty
				
		#region HasProperty

		/// <summary>
		/// Returns whether the StyleManager contains a definition of the specified property.
		/// </summary>
		/// <param name="propertyName">The name of the property to verify</param>
		public bool HasProperty( string propertyName )
		{
			this.VerifyCache();
			// Checks HasCustomProperties first, so no lookup is done when the style info defines
			// no custom properties.
			return this.info.HasCustomProperties && this.info.HasPropertyValue( propertyName );
		}

		#endregion // HasProperty

        #region GetRole

        /// <summary>
        /// Returns the UIRole instance corresponding to the specified role type.
        /// </summary>
        /// <exception cref="ArgumentException">Thrown if the specified <c RoleName="StyleSetName"/> is not found.</exception>
        public UIRole GetRole(string roleName)
        {
            return this.StyleManager.GetRole(this, roleName);
        }

        /// <summary>
        /// Returns the role previously cached at the specified index.
        /// </summary>
        public UIRole GetRole(int cachedRoleIndex)
        {
            // The role array is sized from GetRoleNames once per cache generation; with the base
            // implementation it has length zero, so any index throws IndexOutOfRangeException.
            if (this.cachedRoles == null)
            {
                this.roleNames = this.GetRoleNames();
                int length = this.roleNames == null ? 0 : this.roleNames.Length;
                this.cachedRoles = new UIRole[length];
            }

            UIRole role = this.cachedRoles[cachedRoleIndex];

            if (role == null)
            {
                string roleName = this.roleNames[cachedRoleIndex];

                // Each slot is resolved by name on first use and kept until ClearCache sets
                // cachedRoles to null.
                role = (this.cachedRoles[cachedRoleIndex] = this.GetRole(roleName));
            }

            return role;
        }

        /// <summary>
        /// To be implemented by derived classes.
        /// </summary>
        protected virtual string[] GetRoleNames()
        {
            return null;
        }
        #endregion GetRole

        #region interface methods

        private void OnAppStyleChanged(object sender, StyleChangedEventArgs e)
        {
            ISynchronizeInvoke obj = this.SynchronizingObject;
            if (obj != null)
            {
                // StyleChanged is static and can be raised off the UI thread; the handler runs
                // again on the owner's thread through Invoke.
                if (obj.InvokeRequired)
                {
                    // Marshal it.
                    try
                    {
                        // Exceptions from Invoke are swallowed, for example when the owner's
                        // handle is gone, so one failing control cannot break notification for the
                        // others.
                        obj.Invoke(new StyleChangedEventHandler(OnAppStyleChanged), new object[] { sender, e });
                    }
                    catch (Exception)
                    {
                        // don't sweat it
                    }
                }
                else
                {
                    // If the styleLibrary doesn't match the styleLibrary set in the Control then
                    // we dont need to clear the control's style cache.
                    if (e.StyleSetLibrary != null && e.StyleSetLibrary != this.styleLibraryName)
                        return;

                    // A disabled role still clears its cache but does not notify its owner.
                    this.ClearCache(this.enabled);
                    return;
                }
            }
            else
                this.ClearCache(false);
        }


        /// <summary>
        /// Disposes managed resources.
        /// </summary>
        protected override void OnDispose()
        {
            // Remove previously registered event
            StyleManager.StyleChanged -= new StyleChangedEventHandler(
                this.OnAppStyleChanged);

            // notifyOwner is false because the owner may be going away as well.
            this.ClearCache(false);
        }

        #endregion interface methods

        #region protected methods

        /// <summary>
        /// Called when the palette has been modified to allow derived classes to
        /// take any action necessary perform internal housekeeping and/or update.
        /// </summary>
        protected abstract void OnStyleChanged();

        /// <summary>
        /// Returns the ISynchronizeInvoke object which should be used for marshaling calls
        /// to the consuming object into the proper thread context.
        /// </summary>
        protected abstract System.ComponentModel.ISynchronizeInvoke SynchronizingObject { get; }

        /// <summary>
        /// Called after the style cached of this role has been cleared.
        /// </summary>
        protected virtual void OnStyleCachedCleared()
        {
        }

        #endregion protected methods

        #region private methods

        private void VerifyCache()
        {
            // The cheap check runs first so the lock is taken only when the manager is missing or
            // its StyleVersion has changed.
            if ((this.manager == null) || (this.managerVersion != this.manager.StyleVersion))
                this.VerifyCacheImpl();
        }

        private void VerifyCacheImpl()
        {
            Monitor.Enter(this.SyncObject);

            try
            {
                this.manager = StyleManager.FromComponentRole(this);

                // A null manager leaves the version at zero; VerifyCache rebuilds while the manager
                // is null anyway.
                this.managerVersion = this.manager == null ? 0 : this.manager.StyleVersion;

                this.info = this.manager == null
                    ? ComponentStyleInfo.Empty
                    : this.manager.CreateComponentStyleInfo(this);

                // Update the resolution order information.
                this.resolutionOrderInfo = new ResolutionOrderInfo(this.info.ResolutionOrder);
            }
            finally
            {
                Monitor.Exit(this.SyncObject);
            }
        }

        #endregion private methods

        #region Stuff from control role
        /// <summary>
        /// Returns the cached value at the specified property index, if any.
        /// </summary>
        /// <param name="propertyIndex">The property index</param>
        /// <param name="value">The cached value</param>
        /// <returns>True if a value was cached</returns>
        public bool GetCachedProperty(int propertyIndex, out object value)
        {
            return this.propertyCache.GetCachedProperty(propertyIndex, out value);
        }

        /// <summary>
        /// Clears the cached property values.
        /// </summary>
        public void ClearCachedPropertyValues()
        {
            this.propertyCache.ClearCachedPropertyValues();
        }

        /// <summary>
        /// Gets the value from the appropriate resolution order and caches it in the appropriate cached property index of the given role.
        /// </summary>
        /// <param name="propertyIndex">The property index to cache it to</param>
        /// <param name="propertyName">The property name on the role</param>
        /// <param name="controlValue">The control value</param>
        /// <param name="defaultValue">The default value</param>
        /// <param name="resolveValue">The resolve value</param>
        /// <returns>returns the property to the caller</returns>
        public object CachePropertyValue(int propertyIndex, string propertyName, object controlValue, object defaultValue, object resolveValue)
        {
            return this.CachePropertyValue(propertyIndex, propertyName, controlValue, new object[] { defaultValue }, resolveValue);
        }

        /// <summary>
        /// Gets the value from the appropriate resolution order and caches it in the appropriate cached property index of the given role.
        /// </summary>
        /// <param name="propertyIndex">The property index to cache it to</param>
        /// <param name="propertyName">The property name on the role</param>
        /// <param name="controlValue">The control value</param>
        /// <param name="defaultValues">The default values</param>
        /// <param name="resolveValue">The resolve value</param>
        /// <returns>returns the property to the caller</returns>
        public object CachePropertyValue(int propertyIndex, string propertyName, object controlValue, object[] defaultValues, object resolveValue)
        {
            object styleValue = this.GetProperty(propertyName);
            return this.CachePropertyValue(styleValue, controlValue, defaultValues, resolveValue, propertyIndex);
        }

        /// <summary>
        /// Caches the value from the appropriate resolution order.
        /// </summary>
        /// <param name="propertyIndex">The property index to cache it to</param>
        /// <param name="styleValue">The style value</param>
        /// <param name="controlValue">The control value</param>
        /// <param name="defaultValue">The default value</param>
        /// <param name="resolveValue">The resolve value</param>
        /// <returns>returns the property to the caller</returns>
        public object CachePropertyValue(object styleValue, object controlValue, object defaultValue, object resolveValue, int propertyIndex)
        {
            return this.CachePropertyValue(styleValue, controlValue, new object[] { defaultValue }, resolveValue, propertyIndex);
        }

        /// <summary>
        /// Caches the value from the appropriate resolution order.
        /// </summary>
        /// <param name="propertyIndex">The property index to cache it to</param>
        /// <param name="styleValue">The style value</param>
        /// <param name="controlValue">The control value</param>
        /// <param name="defaultValues">The default values</param>
        /// <param name="resolveValue">The resolve value</param>
        /// <returns>returns the property to the caller</returns>
        public object CachePropertyValue(object styleValue, object controlValue, object[] defaultValues, object resolveValue, int propertyIndex)
        {
            object result;

            // Chooses between the style value and the control value. "Default" means the style
            // value wins unless it equals one of defaultValues; ControlThenApplication is the
            // mirror case. Unknown orders act as Default.
            switch (this.ResolutionOrder)
            {
                case ResolutionOrder.ApplicationOnly:
                    result = styleValue;
                    break;

                case ResolutionOrder.ControlOnly:
                    result = controlValue;
                    break;
                default:
                case ResolutionOrder.Default:
                    result = StylePropertyCache.IsValueDefault(defaultValues, styleValue) ?
                        controlValue :
                        styleValue;
                    break;

                case ResolutionOrder.ControlThenApplication:
                    result = StylePropertyCache.IsValueDefault(defaultValues, controlValue) ?
                        styleValue :
                        controlValue;
                    break;

                case ResolutionOrder.None:
                    result = null;
                    break;
            }

            // Whatever the order, a result still equal to a default falls back to resolveValue;
            // for example, a Default-order style value equal to the default and a control value
            // equal to the default yield resolveValue.
            if (StylePropertyCache.IsValueDefault(defaultValues, result))
                result = resolveValue;

            // The result is stored even when it came from resolveValue, so later GetCachedProperty
            // calls return it until the cache is cleared.
            this.propertyCache.CachePropertyValue(propertyIndex, result);

            return result;
        }
        #endregion // Stuff from control role
    }
    #endregion ComponentRole

    #region ResolutionOrderInfo

    /// <summary>
    /// Structure containing information used to determine how the api 
    /// pulls the information from the style manager's resource object
    /// and the resource strings stored on the control itself.
    /// </summary>
    public struct ResolutionOrderInfo
    {
        /// <summary>
        /// Returned for null roles by GetResolutionOrderInfo(ComponentRole).
        /// </summary>
        internal static readonly ResolutionOrderInfo ControlOnly;

        #region Static Constructor

        static ResolutionOrderInfo()
        {
            ControlOnly = new ResolutionOrderInfo(ResolutionOrder.ControlOnly);
        }
        #endregion Static Constructor
        
        #region constructor

        /// <summary>
        /// Creates and returns an instance of the ResolutionOrderInfo structure
        /// configured for the specified ResolutionOrder.
        /// </summary>
        public ResolutionOrderInfo(ResolutionOrder order)
        {
            // Unknown orders fall to the Default branch: style before control, control used, no
            // style after.
            switch (order)
            {
                case ResolutionOrder.ApplicationOnly:
                    this.useStyleBefore = true;
                    this.useControlInfo = this.useStyleAfter = false;
                    return;

                default:
                case ResolutionOrder.Default:
                    this.useStyleBefore = this.useControlInfo = true;
                    this.useStyleAfter = false;
                    return;

                case ResolutionOrder.ControlThenApplication:
                    this.useStyleAfter = this.useControlInfo = true;
                    this.useStyleBefore = false;
                    return;

                case ResolutionOrder.ControlOnly:
                    this.useStyleBefore = this.useStyleAfter = false;
                    this.useControlInfo = true;
                    return;

                case ResolutionOrder.None:
                    this.useControlInfo = this.useStyleBefore = this.useStyleAfter = false;
                    return;
            }
        }

        #endregion Constructor

        #region state information

        private bool useStyleBefore;
        private bool useStyleAfter;
        private bool useControlInfo;

        #endregion state information

        #region public properties

        /// <summary>
        /// Indicates whether to use style information before control information.
        /// Style information goes before control information when ResolutionOrder 
        /// is Default, or when custom.
        /// </summary>
        public bool UseStyleBefore
        {
            get { return this.useStyleBefore; }
            set { this.useStyleBefore = value; }
        }

        /// <summary>
        /// Indicates whether to use style information after control information.
        /// Style information comes after control information when ResolutionOrder
        /// is ControlThenApplication.
        /// </summary>
        public bool UseStyleAfter
        {
            get { return this.useStyleAfter; }
            set { this.useStyleAfter = value; }
        }

        /// <summary>
        /// Indicates whether to use control information at all. Control information
        /// is ignored when ResolutionOrder is ApplicationOnly or None.
        /// </summary>
        public bool UseControlInfo
        {
            get { return this.useControlInfo; }
            set { this.useControlInfo = value; }
        }

        #endregion public properties

    }
    #endregion ResolutionOrderInfo

}
