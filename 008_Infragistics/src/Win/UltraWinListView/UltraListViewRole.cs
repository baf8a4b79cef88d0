using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;

using Infragistics;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.UltraWinListView;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinListView
{
	#region UltraListViewRole Class

	/// <summary>
	/// Application styling role of the UltraListView control.
	/// </summary>
	public class UltraListViewRole : Infragistics.Win.AppStyling.UltraControlRole
	{
		internal const string ultraListViewRoleName = "UltraListView";
		private UltraListView	control;
		private string[]		cachedRoleNames;

		// per type collections of role info
		private static UltraListViewRoleInfoCollection			roles;
		private static UltraListViewCustomPropertyInfoCollection customProperties;

        /// <summary>
        /// Constructor of UltraListViewRole object
        /// </summary>
        /// <param name="control">Associated UltraListView control</param>
        public UltraListViewRole(UltraListView control)
            :
            base(control, ultraListViewRoleName)
		{
			this.control = control;

			// extra property needed to store resolved style property values
			this.PropertiesCacheCount = CustomProperties.Count;
		}

        /// <summary>
        /// Gets reference to the UltraListView control on which this object is cuttently set
        /// </summary>
        public UltraListView Control
		{
			get { return control; }
		}

		/// <summary>
		/// Built lazily on first use and then shared by every instance; the check has no lock, so
		/// two threads racing here may each build a collection, with the same content.
		/// </summary>
		internal static UltraListViewRoleInfoCollection Roles
		{
			get
			{
				if ( roles == null )
					roles = new UltraListViewRoleInfoCollection();

				return roles;
			}
		}

		/// <summary>
		/// Lazily built and shared like Roles; it must exist before a role is constructed, because
		/// the constructor reads its Count.
		/// </summary>
		internal static UltraListViewCustomPropertyInfoCollection CustomProperties
		{
			get
			{
				if ( customProperties == null )
					customProperties = new UltraListViewCustomPropertyInfoCollection();

				return customProperties;
			}
		}

		/// <summary>
		/// The base must update its state first so the control sees the new style when it reacts.
		/// </summary>
		protected override void OnStyleChanged()
		{
			base.OnStyleChanged();
			control.OnApplicationStyleChanged();
		}

		/// <summary>
		/// Role names never change at run time, so the array is built once per instance and reused.
		/// </summary>
		protected override string[] GetRoleNames()
		{
			if ( this.cachedRoleNames == null )
				this.cachedRoleNames = UltraListViewRole.Roles.RoleNames;

			return this.cachedRoleNames;
        }

        /// <summary>
		/// Called to get the value of any of the custom properties that are handled by 
		///AppStyling. Takes care of caching the value obtained from AppStyling once it
		/// is resolved.
		/// </summary>
		internal object GetPropertyValue(UltraListViewApplicationStylingCustomProperty property, object actualPropertyValue)
		{
			object cachedPropertyValue = null;

			// this calls the CacheProperty method [which returns the cached value] only the 
			// first time. For the rest it returns the cached value
			bool wasCached = base.GetCachedProperty(UltraListViewCustomPropertyInfo.ToInteger( property), out cachedPropertyValue);
            

			// if the cached value was returned then return it now
			if ( wasCached )
				return cachedPropertyValue;

			// we do not have a cached value. 
			UltraListViewCustomPropertyInfo info = UltraListViewRole.CustomProperties[property];

			// resolve the value and return it. 
			// NOTE: This will cause CacheProperty to be called as well
			return info.CacheProperty(this.control, actualPropertyValue);

		}

	}

	#endregion //UltraListViewRole Class

	#region UltraWinListViewAssemblyStyleInfo Class

	/// <summary>
	/// Tells the styling framework which roles and components this assembly contributes.
	/// </summary>
	public class UltraWinListViewAssemblyStyleInfo : Infragistics.Win.AppStyling.Definitions.AssemblyStyleInfo
	{
		/// <summary>
		/// Returns the UI Role definitions.
		/// </summary>
		/// <returns>An array of UIRoleDefinition objects that represent this client control's UI Roles <para/> 
		/// ( plus any nested UI Roles within those UI Roles ).</returns>
		public override Infragistics.Win.AppStyling.Definitions.UIRoleDefinition[] GetRoles()
		{
			return UltraListViewRole.Roles.UIRoleDefinitions;
		}

		/// <summary>
		/// Returns ComponentRoleDefinition objects representing each UltraWinListView control of which there is one 
		/// element type for the UltraListView.
		/// </summary>
		/// <returns>An array of ComponentRoleDefinition objects that represent all of the UltraWinListView client controls available.</returns>
		public override Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition[] GetComponents( )
		{
			// Exactly one component is described: the list view itself, using the same role name
			// as UltraListViewRole.
			Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition listView	= new Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition(
				UltraListViewRole.ultraListViewRoleName , typeof (Infragistics.Win.UltraWinListView.UltraListView));

			listView.EditorType			= Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition.AllEditors;
			
			listView.RelatedRoles		= UltraListViewRole.Roles.RoleNames;
			listView.UsesScrollbars		= true;
			listView.UsesToolTips		= true;
			listView.CustomProperties	= UltraListViewRole.CustomProperties.AppStyleProperties;
			listView.SupportedProperties=	
				  Infragistics.Win.AppStyling.Definitions.SupportedComponentProperties.BorderStyle
				| Infragistics.Win.AppStyling.Definitions.SupportedComponentProperties.Layout
				| Infragistics.Win.AppStyling.Definitions.SupportedComponentProperties.HostControlIsGrid
				| Infragistics.Win.AppStyling.Definitions.SupportedComponentProperties.BackColorDisabled;
			return new Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition [] {listView };
		}

	}

	#endregion //UltraWinListViewAssemblyStyleInfo Class

	#region ApplicationStylingUtilities Class
	/// <summary>
	/// Class containing helper methods and properties for working with <see cref="UltraListViewRole"/>.
	/// </summary>
	internal sealed class ApplicationStylingUtilities
	{
		private ApplicationStylingUtilities( )
		{
		}

        /// <summary>
        /// Method for resolving role specific appearance properites
        /// </summary>
        /// <param name="role">UIrole object</param>
        /// <param name="state">Role State</param>
        /// <param name="flags">Reference to flags variable</param>
        /// <param name="appData">Reference to AppearanceData object</param>
		internal static void ResolveAppearance ( UIRole role, RoleState state, ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			if (role != null)
				role.ResolveAppearance ( ref appData, ref flags, state );
		}

        /// <summary>
        /// Returns true if role can resolve appearance
        /// </summary>
        /// <param name="role">UIrole object</param>
        /// <param name="state">Role State</param>
		internal static bool HasAppearance ( UIRole role, RoleState state )
		{
			if (role != null)
				return role.HasAppearance ( state );

			return false;
		}

		#region Appearance Property Flags

		/// <summary>
		/// A default set of flags used to indicate which background properties should be resolved.
		/// </summary>
		public static AppearancePropFlags BackgroundPropFlags
		{
			get
			{
                return UltraListViewItemAppearanceManager.BackgroundProperties | AppearancePropFlags.Cursor;
			}
		}

		/// <summary>
		/// A default set of flags used to indicate which foreground properties should be resolved.
		/// </summary>
		public static AppearancePropFlags ForegroundPropFlags
		{
			get
			{
				return AppearancePropFlags.ForeColor
						| AppearancePropFlags.FontData
						| AppearancePropFlags.TextHAlign
						| AppearancePropFlags.TextVAlign
                        | AppearancePropFlags.Cursor;
			}
		}

		/// <summary>
		/// A default set of flags used to indicate which image background properties should be resolved.
		/// </summary>
		public static AppearancePropFlags ImageBackgroundPropFlags
		{
			get
			{
                return UltraListViewItemAppearanceManager.ImageBackgroundProperties | AppearancePropFlags.Cursor;

			}
		}

		/// <summary>
		/// A default set of flags used to indicate which image properties should be resolved.
		/// </summary>
		public static AppearancePropFlags ImagePropFlags
		{
			get
			{
                return UltraListViewItemAppearanceManager.ImageProperties | AppearancePropFlags.Cursor;

			}
		}

		/// <summary>
		/// A default set of flags used to indicate which text properties should be resolved.
		/// </summary>
		public static AppearancePropFlags TextPropFlags
		{
			get
			{
                return AppearancePropFlags.ForeColor
                    | AppearancePropFlags.FontData
                    | AppearancePropFlags.TextHAlign
                    | AppearancePropFlags.TextVAlign
                    | AppearancePropFlags.TextVAlign
                    | AppearancePropFlags.Cursor;
			}
		}

		/// <summary>
		/// A default set of flags used to indicate which border properties should be resolved.
		/// </summary>
		public static AppearancePropFlags BorderPropFlags
		{
			get
			{
                return UltraListViewItemAppearanceManager.BorderProperties 
                    | AppearancePropFlags.Cursor;

			}
		}


		#endregion //Appearance Property Flags
	}

	#endregion //ApplicationStylingUtilities Class

	#region UltraListViewRoleInfo Class

	/// <summary>
	/// Class that represents a Role. These are used to create RoleDefinitions 
	/// And All UIRole objects based on them
	/// </summary>
	internal class UltraListViewRoleInfo : IComparable
	{
		private string roleName				= string.Empty;
		private string baseRoleName				= string.Empty;

		private UltraListViewApplicationStylingRole	identifier;
		private RoleState[]							roleStates;
		private SupportedRoleProperties				supportedRoleProperties;

		private UIRoleDefinition	uiRoleDefinition;

		public UltraListViewRoleInfo( UltraListViewApplicationStylingRole identifier, string roleName, string baseRoleName, RoleState [] roleStates, SupportedRoleProperties supportedRoleProperties ) 
		{
			this.identifier				= identifier;
			this.roleName				= roleName;
			this.baseRoleName			= baseRoleName;
			this.roleStates				= roleStates;
			this.supportedRoleProperties= supportedRoleProperties;
		}

		public UltraListViewApplicationStylingRole Identifier
		{
			get { return this.identifier; }	
		}
		
		public string Name
		{
			get { return this.roleName; }
		}
		
		public string BaseName
		{
			get { return this.baseRoleName; }
		}

		public RoleState[] States
		{
			get { return this.roleStates; }
		}
		

		public UIRoleDefinition UIRoleDefinition
		{
			get 
			{ 
				if ( this.uiRoleDefinition == null )
					this.uiRoleDefinition = new UIRoleDefinition(this.Name, this.BaseName, ToRoleState( this.States ), this.SupportedRoleProperties );


				return this.uiRoleDefinition;
			}
		}

		public SupportedRoleProperties SupportedRoleProperties
		{
			get { return supportedRoleProperties; }
		}


		#region Static Methods

		public static string ToName( UltraListViewApplicationStylingRole value )
		{
			return value.ToString();

		}

		public static int ToInteger( UltraListViewApplicationStylingRole value )
		{
			return (int)value;
		}

		/// <summary>
		/// Combines all states into one flag value, e.g. Normal and Hot together give Normal | Hot.
		/// An empty array gives 0; null throws.
		/// </summary>
		public static RoleState ToRoleState( RoleState[] roleStates )
		{
			if (roleStates == null)
				throw new ArgumentNullException( );

			RoleState state	= (RoleState)0;

			for ( int i = 0; i < roleStates.Length; i ++ )
				state = state | roleStates[ i ];



			return state;
		}

        #endregion // Static Methods

        #region IComparable Members

        /// <summary>
        /// Orders by the enum's integer value. Equal values from different objects return 1, not 0;
        /// the enum values are distinct, so this does not arise within one collection.
        /// </summary>
        int IComparable.CompareTo(object value)
		{
			UltraListViewRoleInfo info = value as UltraListViewRoleInfo;

			if ( info == null )
				throw new ArgumentException( "UltraListViewRoleInfo's IComparable.CompareTo method called with an invalid object" );

			if ( value == this )
				return 0;


			int specified = ToInteger(info.Identifier);
			int current   = ToInteger(this.Identifier);

			if ( current >= specified )
				return 1;

			return -1;
		}


        #endregion //IComparable Members

    }

	#endregion //UltraListViewRoleInfo Class

	#region UltraListViewRoleInfoCollection Class

	/// <summary>
	/// Holds one entry per value of UltraListViewApplicationStylingRole, sorted so that the indexer
	/// can use the enum value as the position.
	/// </summary>
	internal class UltraListViewRoleInfoCollection : CollectionBase, IComparer
	{
		public UltraListViewRoleInfoCollection( )
		{
			this.Populate( );
		}

		public UltraListViewRoleInfo this[ UltraListViewApplicationStylingRole role ]
		{
			// This relies on the enum values running 0, 1, 2... with no gaps; otherwise the
			// position would not match the role.
			get 
			{
				int index = UltraListViewRoleInfo.ToInteger( role );
				return this.InnerList[ index ] as UltraListViewRoleInfo; 
			}
		}

		public UltraListViewRoleInfo this[ int index ]
		{
			get { return this.InnerList[ index ] as UltraListViewRoleInfo; }
		}
		
		private void Sort( )
		{
			this.InnerList.Sort( this );
		}

		private void Populate()
		{
			// Every enum value gets an entry, even one not handled by the switch, which then keeps
			// parent "Base", null states and no extra properties.
			Array universalRoles		= Enum.GetValues( typeof( UltraListViewApplicationStylingRole ) );
			int universalCount			= universalRoles.Length;

			// clear the list in case it already has elements
			this.InnerList.Clear( );

			for ( int i = 0; i < universalCount; i++ )
			{
				UltraListViewApplicationStylingRole role = (UltraListViewApplicationStylingRole)universalRoles.GetValue( i );

				string roleName				= UltraListViewRoleInfo.ToName ( role ); 
				string parentName			= "Base";
				// A null state array makes UIRoleDefinition throw in ToRoleState, so each role
				// given a definition needs a case below.
				RoleState[] roleStates		= null;
				SupportedRoleProperties rp	= 0;

				switch ( role )
				{
				case UltraListViewApplicationStylingRole.ListViewItem:
					parentName			= "Base";
					roleStates			= new RoleState[] { RoleState.Normal, RoleState.Hot, RoleState.Disabled, RoleState.Selected, RoleState.Editing };
					rp					= SupportedRoleProperties.BackColorDisabled;
					break;
				case UltraListViewApplicationStylingRole.ListViewSubItem:
					parentName			= "Base";
					roleStates			= new RoleState[] { RoleState.Normal };
					break;

				case UltraListViewApplicationStylingRole.ListViewColumnHeader:
					parentName			= "Header";
					roleStates			= new RoleState[] { RoleState.Normal };
					rp					= SupportedRoleProperties.BackColorDisabled;
					break;

				case UltraListViewApplicationStylingRole.ListViewGroupHeader:
				case UltraListViewApplicationStylingRole.ListViewGroupItemArea:
					parentName			= "Base";
					roleStates			= new RoleState[] { RoleState.Normal };
					break;

				case UltraListViewApplicationStylingRole.ListViewControlArea:
					parentName			= "ControlArea";
					roleStates			= new RoleState[] { RoleState.Normal };
					rp					= SupportedRoleProperties.BackColorDisabled;
					break;
				
				case UltraListViewApplicationStylingRole.ListViewLassoSelectionRectangle:
					parentName			= "Base";
					roleStates			= new RoleState[] { RoleState.Normal };
					rp					= SupportedRoleProperties.BackColorDisabled;
					break;

				case UltraListViewApplicationStylingRole.ListViewGroupHeaderLine:
					parentName			= "Base";
					roleStates			= new RoleState[] { RoleState.Normal };
					break;

                case UltraListViewApplicationStylingRole.ListViewNotificationBadge:
                    parentName = "NotificationBadge";
					roleStates			= new RoleState[] { RoleState.Normal };
					rp					= SupportedRoleProperties.BackColorDisabled;
                    break;

                case UltraListViewApplicationStylingRole.ListViewGroupNotificationBadge:
                    // Both notification badge roles inherit from ListViewNotificationBadge, so
                    // they follow its styling unless they override it.
                    parentName = UltraListViewRoleInfo.ToName(UltraListViewApplicationStylingRole.ListViewNotificationBadge);
					roleStates			= new RoleState[] { RoleState.Normal };
					rp					= SupportedRoleProperties.BackColorDisabled;
                    break;
                case UltraListViewApplicationStylingRole.ListViewItemNotificationBadge:
                    parentName = UltraListViewRoleInfo.ToName(UltraListViewApplicationStylingRole.ListViewNotificationBadge);
					roleStates			= new RoleState[] { RoleState.Normal };
					rp					= SupportedRoleProperties.BackColorDisabled;
                    break;
				}  

				// let's add it then...
				this.InnerList.Add(new UltraListViewRoleInfo (role,roleName,parentName,roleStates, rp ));
			}

			// sort the list...
			this.Sort( );
		}
		
		public string[] RoleNames
		{
			get 
			{
				int cnt = this.Count;
				string [] roleNames = new string[cnt];
				for ( int i=0; i < cnt; i++ )
					roleNames[i] = this[i].Name;

				return roleNames;
			}
		}

		public UIRoleDefinition[] UIRoleDefinitions
		{
			get 
			{
				int cnt = this.Count;
				UIRoleDefinition[] uiRoleDefinitions = new UIRoleDefinition[cnt];
				for ( int i=0; i < cnt; i++ )
					uiRoleDefinitions[i] = this[i].UIRoleDefinition;

				return uiRoleDefinitions;
			}
		}

		#region IComparer Members

        /// <summary>
        /// Entries that are not role infos compare as equal, so they keep no defined order.
        /// </summary>
        int IComparer.Compare(object x, object y)
        {
            IComparable first = x as UltraListViewRoleInfo;
            IComparable second = y as UltraListViewRoleInfo;

            if (first == null || second == null)
                return 0;

            return first.CompareTo(second);
        }


        #endregion
    }

	#endregion //UltraListViewRoleInfoCollection Class

	#region UltraListViewPropertieInfo

	/// <summary>
	/// Property info class is used to 
	/// </summary>
	internal class UltraListViewCustomPropertyInfo : IComparable
	{
		private string  name						= string.Empty;
		private UltraListViewApplicationStylingCustomProperty identifier;
		private PropertyIds propertyId				= PropertyIds.DefaultImage;
		
		private Type	type;
		private string	description					= string.Empty;
		private object	unresolvedDefaultValue;
		private object	ultimateDefaultValue;
		private AppStyleProperty appStyleProperty;

		public UltraListViewCustomPropertyInfo( UltraListViewApplicationStylingCustomProperty identifier, string name, Type type,
												object unresolvedDefaultValue, object ultimateDefaultValue, PropertyIds propertyId, string description ) 
		{
			this.identifier				= identifier;
			this.name					= name;
			this.type					= type;
			this.unresolvedDefaultValue	= unresolvedDefaultValue;
			this.ultimateDefaultValue	= ultimateDefaultValue;
			this.propertyId				= propertyId;
			this.description			= description;
		}

		public UltraListViewApplicationStylingCustomProperty Identifier
		{
			get { return this.identifier; }	
		}
		
		public string Name
		{
			get { return this.name; }
		}
		
		public string Description
		{
			get { return this.description; }
		}
		
		public Type Type
		{
			get { return this.type;	}
		}
		
		public object UnresolvedDefaultValue
		{
			get { return this.unresolvedDefaultValue; }
		}
		
		public object UltimateDefaultValue
		{
			get { return this.ultimateDefaultValue; }
		}

		public AppStyleProperty AppStyleProperty
		{
			get 
			{ 
				if ( this.appStyleProperty == null )
				{
					// No converter is given, so the framework uses its own conversion for this
					// type.
					AppStylePropertyConverter converter = null;

					this.appStyleProperty = new AppStyleProperty(this.Name, this.Type, converter );
					// The framework is given the unresolved default, e.g. Color.Empty, not the
					// ultimate default, so the property still counts as unset.
					this.appStyleProperty.DefaultValue	= this.unresolvedDefaultValue;
					this.appStyleProperty.Description	= this.description;
				}

				return this.appStyleProperty;
			}
		}
 
		
		public PropertyIds PropertyId
		{
			get { return this.propertyId; }
		}

		#region Static Methods

		public static string ToName( UltraListViewApplicationStylingCustomProperty value )
		{
			return value.ToString();
		}

		public static int ToInteger( UltraListViewApplicationStylingCustomProperty value )
		{
			return (int)value;
		}

		#endregion //Static Methods

		/// <summary>
		/// Resolves the value of the property through the control's component role and caches it.
		/// </summary>
		/// <returns>The resolved property value.</returns>
		public object CacheProperty( UltraListView treeControl, object actualPropertyValue )
		{
			object cachePropertyValue = null;

			// get the control's component role ...
			ComponentRole componentRole = treeControl.ComponentRole;
			object propertyValue = componentRole.HasProperty( this.Name ) ? componentRole.GetProperty( this.Name ) : null;

            cachePropertyValue = componentRole.CachePropertyValue(propertyValue, actualPropertyValue, this.UnresolvedDefaultValue, this.UltimateDefaultValue, UltraListViewCustomPropertyInfo.ToInteger(this.Identifier));


			return cachePropertyValue;
		}

		#region IComparable Members

        int IComparable.CompareTo(object value)
        {
            UltraListViewCustomPropertyInfo info = value as UltraListViewCustomPropertyInfo;

            if (info == null)
                throw new ArgumentException("UltraListViewCustomPropertyInfo's IComparable.CompareTo method called with an invalid object");

            if (value == this)
                return 0;


            int specified = ToInteger(info.Identifier);
            int current   = ToInteger(this.Identifier);

            if (current >= specified)
                return 1;

            return -1;
        }

        #endregion //IComparable Members
    }

	#endregion //UltraListViewPropertieInfo

	#region UltraListViewPropertieInfoCollection Class

	/// <summary>
	/// The UltraListViewCustomPropertyInfoCollection. Contains information about the Property values.
	/// </summary>
	internal class UltraListViewCustomPropertyInfoCollection : CollectionBase, IComparer
	{
		public UltraListViewCustomPropertyInfoCollection( )
		{
			this.Populate( );
		}

		public UltraListViewCustomPropertyInfo this[ UltraListViewApplicationStylingCustomProperty property ]
		{
			get 
			{
				int index = UltraListViewCustomPropertyInfo.ToInteger( property );
				return this.InnerList[ index ] as UltraListViewCustomPropertyInfo; 
			}
		}
		
		public UltraListViewCustomPropertyInfo this[ int index ]
		{
			get { return this.InnerList[ index ] as UltraListViewCustomPropertyInfo; }
        }

		/// <summary>
		/// To support the PropertyIds implementaion
		/// </summary>
		public UltraListViewCustomPropertyInfo this[ PropertyIds property ]
		{
			get 
			{ 
				// iterate each custom item and look for a match
				// because multiple items can have the same PropertyId
				ArrayList items = this.InnerList;
				int count		= items.Count;

				for (int i = 0; i < count; i++)
				{
					// Not null in practice, because Populate adds only property infos.
					UltraListViewCustomPropertyInfo info = items[i] as UltraListViewCustomPropertyInfo;

					if (info.PropertyId == property )
						return info;
				}
				
				// if we didn't find anything, return null
				return null;
			}
		}

		private void Sort( )
		{
			this.InnerList.Sort( this );
		}
		
		private void Populate()
		{
			// Every enum value gets an entry; a value with no case keeps a null Type and
			// PropertyIds.DefaultImage, so it would clash in the PropertyIds lookup.
			Array properties							= Enum.GetValues( typeof ( UltraListViewApplicationStylingCustomProperty) );
			int universalCount							= properties.Length;

			// clear the list in case it already has elements
			this.InnerList.Clear( );

			for ( int i = 0; i < universalCount; i++ )
			{
				UltraListViewApplicationStylingCustomProperty customProp = (UltraListViewApplicationStylingCustomProperty)properties.GetValue( i );

				string name				    = UltraListViewCustomPropertyInfo.ToName ( customProp ); 
				Type t						= null;
				object unresolvedDefaultValue = null;
				object ultimateDefaultValue	= null;
				PropertyIds propertyId		= PropertyIds.DefaultImage;
				string description			= string.Empty;


				switch ( customProp )
				{
				case UltraListViewApplicationStylingCustomProperty.DefaultImage :
					t						= typeof ( System.Drawing.Image );
					unresolvedDefaultValue  = null;
					ultimateDefaultValue	= null;
					propertyId				= PropertyIds.DefaultImage;
					description				= SR.GetString("UltraListViewItemSettings_P_DefaultImage");
					break;

				case UltraListViewApplicationStylingCustomProperty.ImageTransparentColor :
					t						= typeof ( System.Drawing.Color );
					// Color.Empty means not set, so resolution falls through to the control's own
					// default transparent color.
					unresolvedDefaultValue	= System.Drawing.Color.Empty;
					ultimateDefaultValue	= UltraListView.defaultImageTransparentColor;
					propertyId				= PropertyIds.ImageTransparentColor;
					description				= SR.GetString("UltraListView_P_ImageTransparentColor");
					break;
				}
				
				// let's add it then...
				this.InnerList.Add( new UltraListViewCustomPropertyInfo( customProp, name, t, unresolvedDefaultValue, ultimateDefaultValue, propertyId, description ) );
			}

			// sort the list...
			this.Sort( );
		}

		public string[] PropertyNames
		{
			get 
			{
				int cnt = this.Count;
				string[] propertyNames = new string[cnt];
				for ( int i=0; i < cnt; i++ )
					propertyNames[i] = this[i].Name;

				return propertyNames;
			}
		}
		
		public AppStyleProperty[] AppStyleProperties
		{
			get 
			{
				int cnt = this.Count;
				AppStyleProperty[] appStyleProps = new AppStyleProperty[cnt];
				for ( int i=0; i < cnt; i++ )
				    appStyleProps[i] = this[i].AppStyleProperty;

				return appStyleProps;
			}
		}

		#region IComparer Members

        int IComparer.Compare( object x, object y )
        {
            IComparable first  = x as UltraListViewCustomPropertyInfo;
            IComparable second = y as UltraListViewCustomPropertyInfo;

            if (first == null || second == null)
                return 0;

            return first.CompareTo(second);


        }


        #endregion

    }


	#endregion //UltraListViewPropertieInfoCollection Class
}
