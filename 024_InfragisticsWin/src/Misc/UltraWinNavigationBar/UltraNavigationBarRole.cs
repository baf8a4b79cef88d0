using System;
using System.ComponentModel;
using Enum = System.Enum;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// A ComponentRole corresponding to the UltraNavigationBar control. This object is responsible 
	/// for the remoting or proxing of display properties that are retrieved from an instance of IApplicationStyleProvider.
	/// <br />Note: This object is part of the infrastructure that supports the Application Styling feature of .NET Windows Forms Controls.
	/// </summary>
	/// <remarks>
	/// <p class="body">This object's primary usage is for the Application Styling feature, which defines the appearance characteristics of 
	/// all .NET Windows Forms Controls in terms of specific UI elements and roles. An component that supports the application
	/// styling feature implements the IApplicationStyleProvider interface.  An Appication Style Provider will typically
	/// implement this interface on the main form of an application. When StyleSetName and StyleLibraryName properties are
	/// specified on an application style aware component, the component will utilize the display properties specified
	/// by the application style provider instead of the proeprties that are local to the component instance.</p>
	/// </remarks>
	public class UltraNavigationBarRole : Infragistics.Win.AppStyling.ComponentRole
	{
        #region Constant Variables

        /// <summary>
        /// Name under which the component role is registered. The constructor passes the same
        /// literal to the base class, so the two must stay equal.
        /// </summary>
        internal const string ultraNavigationBarRoleName = "UltraNavigationBar";

        #endregion Constant Variables

        // Unique
        private UltraNavigationBar	navigationBar = null;
		/// <summary>
		/// Filled on the first GetRoleNames call and reused after that. Role names come from a
		/// fixed enum, so the array never needs rebuilding.
		/// </summary>
		private string[]			cachedRoleNames = null;
		/// <summary>
		/// Shared by every navigation bar instance. Built lazily by the Roles getter and not
		/// locked, so two threads racing on first access may each build one.
		/// </summary>
		private static UltraNavigationBarRoleInfoCollection	roles = null;
        private static UltraNavigationBarCustomPropertyInfoCollection customProperties = null;
        /// <summary>
        /// Captured once when the role is created and returned by the SynchronizingObject override.
        /// </summary>
        private System.ComponentModel.ISynchronizeInvoke synchronizingObject = DrawUtility.SynchronizingObject;
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="navigationBar">
        /// The navigation bar control instance tha owns the role.
        /// </param>
        public UltraNavigationBarRole( UltraNavigationBar navigationBar)
			: base( navigationBar, "UltraNavigationBar")
		{
			this.navigationBar = navigationBar;
			// Reserves one cache slot per custom property. GetPropertyValue casts each property
			// enum straight to an int slot index, so the slot count must equal the number of
			// entries in CustomProperties.
			this.PropertiesCacheCount = ( int )UltraNavigationBarRole.CustomProperties.Count;
		}
		#endregion Constructor

		#region NavigationBar
		/// <summary>
		/// The navigation bar control instance tha owns the role.
		/// </summary>
		public UltraNavigationBar NavigationBar
		{
			get
			{
				return navigationBar;
			}
		}
		#endregion NavigationBar		

		#region Roles

		#region static Roles
		/// <summary>
		/// All UltraNavigationBar related roles
		/// </summary>
		internal static UltraNavigationBarRoleInfoCollection Roles
		{
			get
			{
				// Lazy creation. The collection's constructor enumerates and sorts every role, so
				// that work happens once per process.
				if ( null == UltraNavigationBarRole.roles )
					UltraNavigationBarRole.roles = new UltraNavigationBarRoleInfoCollection();

				return UltraNavigationBarRole.roles;
			}
		}
        #endregion static Roles

        #region CustomProperties

        /// <summary>
        /// Gets a collection of custom properties supported by the object.
        /// </summary>
        internal static UltraNavigationBarCustomPropertyInfoCollection CustomProperties
        {
            get
            {
                // Same lazy pattern as Roles. The instance is shared by all navigation bars and by
                // GetComponentRoleDefinition.
                if ( UltraNavigationBarRole.customProperties == null )
                    UltraNavigationBarRole.customProperties = new UltraNavigationBarCustomPropertyInfoCollection();

                return UltraNavigationBarRole.customProperties;
            }
        }

        #endregion CustomProperties

        #region SynchronizingObject

        // Implements the SynchronizingObject property of the base class
        protected override System.ComponentModel.ISynchronizeInvoke SynchronizingObject
        {
            get { return this.synchronizingObject; }
        }
        #endregion SynchronizingObject


        #region OnStyleChanged

        /// <summary>
        /// Called when any properties that were cached in a subclass of ComponentRole
        /// are changed.
        /// </summary>
        protected override void OnStyleChanged()
        {
            // Cached style values are stale at this point. Marking child elements dirty makes them
            // re-resolve appearance on the next layout and paint. Nothing happens before the
            // control has created its main UI element.
            UIElement element = this.navigationBar.UIElement;

            if (element != null)
                element.DirtyChildElements(true);
        }

        #endregion	//OnStyleChanged	

        #region GetRoleNames

        /// <summary>
        /// Gets the names of all supported roles.
        /// </summary>
        /// <returns></returns>
        protected override string[] GetRoleNames()
		{
			// Returns the same array every time, so callers must not change its contents.
			if ( null == this.cachedRoleNames )
				this.cachedRoleNames = UltraNavigationBarRole.Roles.RoleNames;

			return this.cachedRoleNames;
		}
        #endregion GetRoleNames	

        #region ToRoleState
        /// <summary>
        /// Only the hot-tracked flag maps to a role state. Every other formatted-text state,
        /// including combinations, becomes Normal.
        /// </summary>
        internal static RoleState ToRoleState( FormattedTextUIState state )
		{
			RoleState roleState = RoleState.Normal;

			if ( ( state & FormattedTextUIState.HotTracked) == FormattedTextUIState.HotTracked )
				roleState = RoleState.HotTracked;

			return roleState;
		}

		/// <summary>
		/// As above, pressed and other button flags are ignored here. A pressed, hot-tracked button
		/// resolves as HotTracked.
		/// </summary>
		internal static RoleState ToRoleState( ButtonUIState state )
		{
			RoleState roleState = RoleState.Normal;

			if ( ( state & ButtonUIState.HotTracked) == ButtonUIState.HotTracked )
				roleState = RoleState.HotTracked;

			return roleState;
		}
        #endregion ToRoleState

        #region GetPropertyValue

        /// <summary>
        /// Returns the value of the specified property, checking first to see if the value is cached,
        /// and if so, returning the cached value instead of the actual property value that was passed in.
        /// </summary>
        /// <param name="property"></param>
        /// <param name="actualPropertyValue"></param>
        /// <returns></returns>
        internal object GetPropertyValue(UltraNavigationBarApplicationStylingCustomProperty property, object actualPropertyValue)
        {
            object cachedValue = null;
            // The property enum value is the cache slot index. This lookup must use the same
            // integer that CacheProperty stores under.
            bool result = this.GetCachedProperty((int)property, out cachedValue);

            if (result == true)
            {
                return cachedValue;
            }
            else
            {
                // Cache miss: CacheProperty resolves the style value against the actual and
                // default values, stores the result in the slot, and returns it. Later calls then
                // take the branch above until the style changes.
                UltraNavigationBarCustomPropertyInfo customPropertyInfo = UltraNavigationBarRole.CustomProperties[property];

                return customPropertyInfo.CacheProperty(this.navigationBar, actualPropertyValue);
            }
        }

        #endregion // GetPropertyValue

        #region GetComponentRoleDefinition

        internal static ComponentRoleDefinition GetComponentRoleDefinition()
		{
			// The role name passed here must match the one given to the base constructor, or the
			// style library cannot link this definition to the control's role.
			ComponentRoleDefinition roleDefinition = new ComponentRoleDefinition( ultraNavigationBarRoleName, typeof( UltraNavigationBar ) );

			roleDefinition.RelatedRoles		= UltraNavigationBarRole.Roles.RoleNames;
			roleDefinition.UsesScrollbars	= false;
			roleDefinition.UsesToolTips		= true;

			roleDefinition.CustomProperties = UltraNavigationBarRole.CustomProperties.AppStyleProperties;

			// At component level only back color and font come from the style. Everything else is
			// resolved per UI role.
			roleDefinition.SupportedProperties = SupportedComponentProperties.BackColor			
									| SupportedComponentProperties.FontData;			
			
			return roleDefinition;
		}
        #endregion GetComponentRoleDefinition

		/// <summary>
		/// Role ids are converted to the integer index that the base class uses to look up its
		/// UIRole instances. This relies on the enum values matching the order of GetRoleNames.
		/// </summary>
		internal Infragistics.Win.AppStyling.UIRole  FromRoleId( UltraNavigationBarApplicationStylingRole roleId )
		{
			return base.GetRole( UltraNavigationBarRoleInfo.ToInteger( roleId ) );
		}
		#endregion Roles

    }

	internal sealed class ApplicationStylingUtilities
	{
		private ApplicationStylingUtilities()
		{
		}

		/// <summary>
		/// A null role leaves appData and flags untouched, so callers can pass a role that was
		/// never resolved without checking first.
		/// </summary>
		internal static void ResolveAppearance( UIRole role, RoleState state, ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			if ( null != role )
				role.ResolveAppearance( ref appData, ref flags, state );
		}


		/// <summary>
		/// A null role counts as having no appearance for any state.
		/// </summary>
		internal static bool HasAppearance( UIRole role, RoleState state )
		{
			return null != role && role.HasAppearance( state );
		}
	}
}
