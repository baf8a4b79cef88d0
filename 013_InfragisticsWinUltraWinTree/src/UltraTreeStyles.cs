using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;

using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Shared.Serialization;


namespace Infragistics.Win.UltraWinTree
{
    #region UltraTreeRole Class

    /// <summary>
    /// Summary description for UltraTreeRole.
    /// </summary>
    public class UltraTreeRole : Infragistics.Win.AppStyling.UltraControlRole
    {
		#region Constructor

		/// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">The control</param>
        public UltraTreeRole(UltraTree control) : base(control, ultraTreeRoleName)
		{
            this.control = control;

			// Records how many custom properties exist so the base role can size its per-control
			// property cache. The integer value of each custom property is used as its slot.
			this.PropertiesCacheCount = CustomProperties.Count;

			// The state flags must be filled before IsAppearanceSet is called. Without this, every
			// state reads as having no appearance until the style changes.
			this.InitializeTreeNodeStateAppearances();
		}

		#endregion // Constructor

		#region Private Member Variables

		internal const string ultraTreeRoleName = "UltraTree";

		private UltraTree control;
        private TreeNodeStates stateAppearances_TreeNode;

	    private string[] cachedRoleNames;
	    private static UltraTreeRoleInfoCollection roles;
	    private static UltraTreeCustomPropertyInfoCollection customProperties;

		#endregion // Private Member Variables
			
		#region Public Properties

		#region Control

		/// <summary>
        /// Returns the control
        /// </summary>
        public UltraTree Control
        {
            get { return this.control; }
        }

		#endregion // Control
	
		#endregion // Public Properties

		#region Internal Properties

		#region Roles

		/// <summary>
		/// Returns the UI element roles.
		/// </summary>
		internal static UltraTreeRoleInfoCollection Roles
		{
			get
			{
				// Lazy and unsynchronized. Two threads arriving at the same time could each build
				// a collection, and the last one wins. The contents are the same either way.
				if (roles == null)
				{
					roles = new UltraTreeRoleInfoCollection();
				}
				return roles;
			}
		}

		#endregion // Roles

		#region CustomProperties

		/// <summary>
		/// Returns the custom element roles.
		/// </summary>
		internal static UltraTreeCustomPropertyInfoCollection CustomProperties
		{
			get
			{
				if (customProperties == null)
				{
					customProperties = new UltraTreeCustomPropertyInfoCollection();
				}
				return customProperties;
			}
		}

		#endregion // CustomProperties

		#region UseStyleInfo

		/// <summary>
		/// True when the resolution order consults the style either before or after the control's
		/// own settings.
		/// </summary>
		internal bool UseStyleInfo
		{
			get
			{
				AppStyling.ResolutionOrderInfo orderInfo = this.GetResolutionOrderInfo();
				return orderInfo.UseStyleBefore || orderInfo.UseStyleAfter;
			}
		}
		#endregion //UseStyleInfo			

		#endregion // Internal Properties	

		#region Methods

		#region Role Methods

		#region OnStyleChanged

		// Invoked when the Style is changed to ensure that the state appearances are
		// initialized along with any control-specific state information.
		//
		protected override void OnStyleChanged()
		{
			base.OnStyleChanged();

			// We need to ensure that the state appearances get initialized to reset the
			// appearance information (e.g. for the selected appearance) since we need to determine
			// which state roles supply a particular appearance.  This way if we get re-initialized 
			// with a new style we will ensure that this information is reset and we will re-determine
			// which selected states have selected appearances.
			//
			this.InitializeTreeNodeStateAppearances();

			// There are quite a few things that need to be reset in UltraTree itself when Style changes.
			// 
			this.control.OnApplicationStyleChanged();
		}

		#endregion // OnStyleChanged

		#region GetRoleNames
		/// <summary>
		/// Returns an array of role names.
		/// </summary>
		/// <returns></returns>
		protected override string[] GetRoleNames()
		{
			// The names are taken once per role instance. Roles are built from a fixed enum, so
			// they do not change at run time.
			if (this.cachedRoleNames == null)
			{
				this.cachedRoleNames = UltraTreeRole.Roles.RoleNames;
			}
			return this.cachedRoleNames;
		}
		#endregion // GetRoleNames
		
		#region GetPropertyValue
		/// <summary>
		/// Returns the property value for the specified element role.
		/// </summary>
		/// <param name="property">The custom property identifier.</param>  
		/// <param name="actualPropertyValue">The actual property value</param>  
		/// <returns>The applicable property value.</returns>
		internal object GetPropertyValue(UltraTreeApplicationStylingCustomProperty property, object actualPropertyValue)
		{
			// The cache is keyed by the integer value of the custom property, the same key
			// CacheProperty passes to CachePropertyValue.
			object cacheValue = null;
			
			// 'CacheValue' will return true if a cached value was found i.e. 
			// we don't have to do anything, just return cacheValue.
			//
			bool cacheValueAvailable = 
				this.GetCachedProperty(UltraTreeCustomPropertyInfo.ToInteger(property), out cacheValue);
			if (cacheValueAvailable)
				return cacheValue;

			// Get the Custom Element from the collection.
			//
			UltraTreeCustomPropertyInfo info = UltraTreeRole.CustomProperties[property];

			// Since we don't yet have a cached Property value i.e. CacheProperty was not 
			// called, we need to call CacheProperty on the CustomElement.
			//
			return info.CacheProperty(this.control, actualPropertyValue);
		}

		
		#endregion //GetPropertyValue

		#endregion // Role Methods

		#region Initialize TreeNode State Appearances

		private void InitializeTreeNodeStateAppearances()
		{
			// Cleared first so that state appearances from an earlier style do not survive a
			// change to one that lacks them.
			this.stateAppearances_TreeNode = TreeNodeStates.None;

			// Only the TreeNode role is checked. Its flags answer for every role passed to
			// IsAppearanceSet.
			UIRole role = this.GetRole((int)UltraTreeApplicationStylingRole.TreeNode);

			if (role.HasAppearance(RoleState.HotTracked))
				this.stateAppearances_TreeNode |= TreeNodeStates.HotTracking;

			if (role.HasAppearance(RoleState.Active))
				this.stateAppearances_TreeNode |= TreeNodeStates.Active;

			if (role.HasAppearance(RoleState.Selected))
				this.stateAppearances_TreeNode |= TreeNodeStates.Selected;

			if (role.HasAppearance(RoleState.Expanded))
				this.stateAppearances_TreeNode |= TreeNodeStates.Expanded;
		}

		#endregion // Initialize TreeNode State Appearances

		#region Is Appearance Set

		/// <summary>
		/// The roleID argument is not consulted. The answer always comes from the TreeNode flags.
		/// Any state other than the four listed returns false.
		/// </summary>
		internal bool IsAppearanceSet(UltraTreeApplicationStylingRole roleID, RoleState roleState )
		{
			if ( roleState == RoleState.HotTracked )
				return (this.stateAppearances_TreeNode & TreeNodeStates.HotTracking) == TreeNodeStates.HotTracking;
			else if ( roleState == RoleState.Active )
				return (this.stateAppearances_TreeNode & TreeNodeStates.Active) == TreeNodeStates.Active;
			else if ( roleState == RoleState.Selected )
				return (this.stateAppearances_TreeNode & TreeNodeStates.Selected) == TreeNodeStates.Selected;
			else if ( roleState == RoleState.Expanded )
				return (this.stateAppearances_TreeNode & TreeNodeStates.Expanded) == TreeNodeStates.Expanded;

			return false;
		}

		#endregion // Is Appearance Set

        #endregion // Methods
    }

	#endregion // UltraTreeRole Class
    
	#region UltraWinTreeAssemblyStyleInfo Class

	/// <summary>
	/// Summary description for UltraWinTreeAssemblyStyleInfo.
	/// </summary>
	public class UltraWinTreeAssemblyStyleInfo : AssemblyStyleInfo
	{
		#region Base Class Overrides

		/// <summary>
		/// Returns an array of UIRoleDefinition objects. 
		/// </summary>
		/// <returns></returns>
		public override UIRoleDefinition[] GetRoles()
		{
			return UltraTreeRole.Roles.UIRoleDefinitions;
		}

        /// <summary>
        /// Returns an array of ComponentRoleDefinition objects.
        /// </summary>
        /// <returns></returns>
        public override ComponentRoleDefinition[] GetComponents()
        {
            ComponentRoleDefinition roleDefinition;
        
            // One component definition covers the whole control. Its related roles are every tree
            // role name, and its custom properties are every tree custom property.
            roleDefinition = new ComponentRoleDefinition("UltraTree", typeof(UltraTree));
            roleDefinition.EditorType = ComponentRoleDefinition.AllEditors;
            roleDefinition.RelatedRoles = UltraTreeRole.Roles.RoleNames;
            roleDefinition.UsesScrollbars = true;
            roleDefinition.UsesToolTips = true;
            roleDefinition.CustomProperties = UltraTreeRole.CustomProperties.AppStyleProperties;
            // Names an object this component shares with other components under the same style.
            roleDefinition.SharedObjects = new string[] { "DragDropIndicatorManager" };
			roleDefinition.SupportedProperties = SupportedComponentProperties.All;

            return new ComponentRoleDefinition[] { roleDefinition };
        }	

		#endregion // Base Class Overrides
	}

	#endregion // UltraWinTreeAssemblyStyleInfo Class

    #region ApplicationStylingUtilities

    internal sealed class ApplicationStylingUtilities
    {

        #region	Constructors/Factories/Initializers
        /// <summary>
        /// Private, because the class only has static members.
        /// </summary>
        private ApplicationStylingUtilities()
        {
            // prevent direct instantiation
        }
        #endregion	//Constructors/Factories/Initializers

        #region Methods
        /// <summary>
        /// A null role leaves appData and flags untouched, so callers can pass a role that may not
        /// exist.
        /// </summary>
        static internal void ResolveAppearance(UIRole role, RoleState state, ref AppearanceData appData, ref AppearancePropFlags flags)
        {
			if (null != role)
				role.ResolveAppearance(ref appData, ref flags, state);
        }


        static internal bool HasAppearance(UIRole role, RoleState state)
        {
            return null != role && role.HasAppearance(state);
        }
        #endregion Methods

        #region Properties

		/// <summary>
		/// Groups of appearance flags for resolving one aspect at a time. AlphaLevel is in every
		/// group except BackgroundPropFlags... it is in all of them, so resolving any single group
		/// also resolves the alpha level.
		/// </summary>
		static public AppearancePropFlags BackgroundPropFlags { get { return AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackColorDisabled | AppearancePropFlags.BackColorDisabled2 | AppearancePropFlags.BackColorAlpha | AppearancePropFlags.BackHatchStyle | AppearancePropFlags.BackGradientAlignment | AppearancePropFlags.BackGradientStyle | AppearancePropFlags.AlphaLevel; } }
		static public AppearancePropFlags ForegroundPropFlags { get { return AppearancePropFlags.ForeColor | AppearancePropFlags.ForeColorDisabled | AppearancePropFlags.ForegroundAlpha | AppearancePropFlags.AlphaLevel; } }
		static public AppearancePropFlags ImageBackgroundPropFlags { get { return AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundStyle | AppearancePropFlags.ImageBackgroundOrigin | AppearancePropFlags.ImageBackgroundStretchMargins | AppearancePropFlags.ImageBackgroundDisabled | AppearancePropFlags.ImageBackgroundAlpha | AppearancePropFlags.AlphaLevel; } }
		static public AppearancePropFlags ImagePropFlags { get { return AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign | AppearancePropFlags.AlphaLevel; } }
		static public AppearancePropFlags TextPropFlags { get { return AppearancePropFlags.FontData | AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign | AppearancePropFlags.AlphaLevel; } }
		static public AppearancePropFlags BorderPropFlags { get { return AppearancePropFlags.BorderColor | AppearancePropFlags.BorderColor2 | AppearancePropFlags.BorderColor3DBase | AppearancePropFlags.AlphaLevel; } }

        #endregion Properties
    }

    #endregion ApplicationStylingUtilities

    #region UltraTreeRoleInfo

    /// <summary>
	/// An object that provides information about a UltraTree role identifier (e.g. UltraTreeApplicationStylingRole). 
	/// </summary>
	/// <remarks>
	/// <para class="body">UltraTreeRoleInfo objects correspond to specific UltraTreeApplicationStyling 
	/// usage in the AppStyling runtime. Each element has a number of states, 
	/// which can have associated <see cref="Appearance"/>s, and properties which can be styled.</para>
	/// </remarks>
	/// <seealso cref="UltraTreeRoleInfoCollection"/>
	/// <see langword="class"/> <see cref="System.IComparable"/>
	/// <seealso cref="UltraTreeApplicationStyling"/>
	/// <seealso cref="UltraTreeApplicationStylingRole"/>
	internal class UltraTreeRoleInfo : IComparable
	{
		private UltraTreeApplicationStylingRole identifier = UltraTreeApplicationStylingRole.TreeNode;
		private string roleName = string.Empty;
		private string baseRoleName = string.Empty;
		private RoleState[] roleStates;
		private SupportedRoleProperties supportedRoleProperties;
		private UIRoleDefinition uiRoleDefinition;
        
		#region Constructor

		/// <summary>
		/// Creates a new UltraTreeRoleInfo.
		/// </summary>
		/// <param name="identifier">The identifier.</param>
		/// <param name="roleName">Role name</param>
		/// <param name="baseRoleName">Base role name</param>
		/// <param name="roleStates">Role states</param>
		/// <param name="supportedRoleProperties">The supported properties of a UIRole.</param>
		public UltraTreeRoleInfo(UltraTreeApplicationStylingRole identifier, string roleName, string baseRoleName, RoleState[] roleStates, SupportedRoleProperties supportedRoleProperties)
		{
			this.identifier = identifier;
			this.roleName = roleName;
			this.baseRoleName = baseRoleName;
			this.roleStates = roleStates;
			this.supportedRoleProperties = supportedRoleProperties;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// The role identifier.
		/// </summary>
		public UltraTreeApplicationStylingRole Identifier { get { return this.identifier; } }

		/// <summary>
		/// The role name.
		/// </summary>
		public string Name { get { return this.roleName; } }

		/// <summary>
		/// The base role name.
		/// </summary>
		public string BaseName { get { return this.baseRoleName; } }

		/// <summary>
		/// Role states.
		/// </summary>
		public RoleState[] States { get { return this.roleStates; } }

		/// <summary>
		/// Returns the UIRoleDefinition of the UltraTreeRoleInfo as defined by the AppStyling framework.
		/// </summary>
		public UIRoleDefinition UIRoleDefinition
		{ 
			get 
			{ 
				if (null == this.uiRoleDefinition)
					this.uiRoleDefinition = new UIRoleDefinition(this.Name, this.BaseName, ToRoleState(this.States), this.SupportedRoleProperties);
				return this.uiRoleDefinition;
			} 
		}

		/// <summary>
		/// Indicates the supported properties of the UIRole.
		/// </summary>
		public SupportedRoleProperties SupportedRoleProperties
		{ 
			get { return this.supportedRoleProperties; } 
		}
		#endregion // Properties

		#region Methods

		/// <summary>
		/// Returns the name of a UltraTreeApplicationStylingRole identifier.
		/// </summary>
		public static string ToName(UltraTreeApplicationStylingRole value)
		{
			return value.ToString();
		}

		/// <summary>
		/// Returns the integer value of a UltraTreeApplicationStylingRole identifier.
		/// </summary>
		public static int ToInteger(UltraTreeApplicationStylingRole value)
		{
			return (int)value;
		}
		
		/// <summary>
		/// Combines the states into one flags value, for example Normal | Expanded. An empty array
		/// gives 0, and null throws.
		/// </summary>
		public static RoleState ToRoleState(RoleState[] roleStates)
		{
			if (roleStates == null)
				throw new ArgumentNullException();

			RoleState result = (RoleState)0;
			for(int i= 0; i< roleStates.Length; i++)
				result |= roleStates[i];
			return result;      
		}

		#endregion // Methods

		#region IComparable Implementation

		int IComparable.CompareTo(object value)
		{
			UltraTreeRoleInfo item = value as UltraTreeRoleInfo;

			if (null == item)
				throw new ArgumentException("UltraTreeRoleInfo's IComparable.CompareTo method called with an invalid object");

			// Two distinct items with the same identifier never compare equal. When this item's
			// value is greater than or equal to the other's, it returns 1, so the order stays
			// ascending by identifier.
			if (value == this) return 0;

			int aInt = UltraTreeRoleInfo.ToInteger(item.Identifier);
			int bInt = UltraTreeRoleInfo.ToInteger(this.Identifier);

			// Returns 1 when this item's identifier is at least the other's, otherwise -1.
			if (bInt >= aInt) return 1;

			return -1;
		}

		#endregion // IComparable Implementation
	}

	#endregion // UltraTreeRoleInfo

	#region UltraTreeRoleInfoCollection

	/// <summary>
	/// A collection of UltraTreeRoleInfo objects.
	/// </summary>
	/// <see cref="UltraTreeRoleInfo"/>
	internal class UltraTreeRoleInfoCollection : CollectionBase, IComparer
	{
		#region Constructor

		/// <summary>
        /// Creates a new UltraTreeRoleInfoCollection.
        /// </summary>
		public UltraTreeRoleInfoCollection()
		{
			this.Populate( );
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns the UltraTreeRoleInfo for the specified role. 
		/// </summary>
		public UltraTreeRoleInfo this[UltraTreeApplicationStylingRole role]
		{
			get 
			{ 
				int roleID = UltraTreeRoleInfo.ToInteger(role);
				// Indexes by the enum's integer value. This is only valid because Populate adds
				// every enum value and then sorts them ascending, so position equals value.
				return this.InnerList[roleID] as UltraTreeRoleInfo;
			}
		}
        
		/// <summary>
		/// Returns the UltraTreeRoleInfo at the specified index. 
		/// </summary>
		public UltraTreeRoleInfo this[int index]
		{
			get { return this.InnerList[index] as UltraTreeRoleInfo; }
		}

		#endregion // Properties

		#region Methods

		private void Sort()
		{
			this.InnerList.Sort(this);
		}

		/// <summary>
		/// Populates the collection.
		/// </summary>
		private void Populate()
		{
			// NOTE: Add the roles in ascending order by UltraTreeApplicationStylingRole.

			Array list = Enum.GetValues(typeof(UltraTreeApplicationStylingRole));
			int listCount = list.Length;
            
			InnerList.Clear();

            for (int index = 0; index < listCount; ++index)
            {
				UltraTreeApplicationStylingRole val = (UltraTreeApplicationStylingRole)list.GetValue(index);
				string name = UltraTreeRoleInfo.ToName(val);
				// This is the default base for any enum value not handled below. Such a value also
				// gets null states, which makes ToRoleState throw when its definition is built.
				string baseRoleName = "Base";
				RoleState[] roleStates = null;
				SupportedRoleProperties supportedRoleProps = SupportedRoleProperties.None;


				switch (val)
				{
					
					case UltraTreeApplicationStylingRole.TreeCell:
						baseRoleName = "Cell";
						roleStates = new RoleState[] { RoleState.Normal, RoleState.Focused, RoleState.Active};
						supportedRoleProps = SupportedRoleProperties.Appearance;
						break;

					case UltraTreeApplicationStylingRole.TreeColumnHeader:
						baseRoleName = "Header";
						roleStates = new RoleState[] { RoleState.Normal };
						supportedRoleProps = SupportedRoleProperties.Appearance;
						break;

					case UltraTreeApplicationStylingRole.TreeNode:
						baseRoleName = "Base";
						roleStates = new RoleState[] { RoleState.Normal, RoleState.Focused, RoleState.HotTracked , RoleState.Active, RoleState.Selected, RoleState.Expanded };
						supportedRoleProps = SupportedRoleProperties.Appearance;
						break;

					// The TreeControlArea role is used for the space within scroll bars and the space
					// b/w the column headers and horizontal scrollbar on the right side of the control.
					//
					case UltraTreeApplicationStylingRole.TreeControlArea:
						baseRoleName = "ControlArea";
						roleStates = new RoleState[] { RoleState.Normal };
						supportedRoleProps = SupportedRoleProperties.Appearance;
						break;

					// The expansion indicator and sort indicator roles.
					//
					case UltraTreeApplicationStylingRole.TreeNodeExpansionIndicator:
						baseRoleName = "ExpansionIndicator";
						roleStates = new RoleState[] { RoleState.Normal, RoleState.Expanded, RoleState.HotTracked, RoleState.NodeSelected };
						supportedRoleProps = SupportedRoleProperties.Appearance;
						break;

					// The sort indicator roles set no supported properties, so they stay at None.
					case UltraTreeApplicationStylingRole.TreeSortIndicator:
						baseRoleName = "Base";
						roleStates = new RoleState[] { RoleState.Normal };
						break;

					case UltraTreeApplicationStylingRole.TreeSortIndicatorAscending:
						baseRoleName = "TreeSortIndicator";
						roleStates = new RoleState[] { RoleState.Normal };
						break;

					case UltraTreeApplicationStylingRole.TreeSortIndicatorDescending:
						baseRoleName = "TreeSortIndicator";
						roleStates = new RoleState[] { RoleState.Normal };
						break;

					case UltraTreeApplicationStylingRole.TreeNodeNotificationBadge:
						baseRoleName = "NotificationBadge";
						roleStates = new RoleState[] { RoleState.Normal };
						supportedRoleProps = SupportedRoleProperties.Appearance;
						break;
				}

				this.InnerList.Add(new UltraTreeRoleInfo(val, name, baseRoleName, roleStates, supportedRoleProps));
			}

			// Enum.GetValues already returns values in ascending order. Sorting keeps the rule
			// that position equals value, which both indexers depend on.
			this.Sort();
		}
        
        #endregion // Methods
        	
		#region Public Properties

		#region RoleNames

		/// <summary>
		/// Returns an array of role names.
		/// </summary>
		public string[] RoleNames
		{
			get 
			{
				int numberOfRoles = this.Count;
				string[] roleNames = new string[numberOfRoles];

				for (int i = 0; i < numberOfRoles; i++)
					roleNames[i] = this[i].Name;

				return roleNames;
			}
		}

		#endregion // RoleNames

		#region UIRoleDefinitions

		/// <summary>
		/// Creates an array of UIRoleDefinition objects for all UltraTreeUIRoles.
		/// </summary>
		public Infragistics.Win.AppStyling.Definitions.UIRoleDefinition[] UIRoleDefinitions
		{
			get 
			{ 
				int numberOfRoles = this.Count;
				Infragistics.Win.AppStyling.Definitions.UIRoleDefinition[] definitions = new Infragistics.Win.AppStyling.Definitions.UIRoleDefinition[numberOfRoles];

				for (int i = 0; i < numberOfRoles; i++)
					definitions[i] = this[i].UIRoleDefinition;

				return definitions;
			}
		}

		#endregion // UIRoleDefinitions

		#endregion // Public Properties

		#region IComparer Implementation

		int IComparer.Compare(object x, object y)
		{
			IComparable xIC = x as UltraTreeRoleInfo;
			IComparable yIC = y as UltraTreeRoleInfo;

			// A non-matching item compares as equal instead of throwing, so such items keep no
			// defined order.
			if (null == xIC || null == yIC) return 0;

			return xIC.CompareTo(yIC);
		}

		#endregion // IComparer Implementation
	}
	#endregion // UltraTreeRoleInfoCollection

	#region UltraTreeCustomPropertyInfo

	/// <summary>
	/// An object that provides information about a UltraTree role identifier (e.g. UltraTreeApplicationStylingRole). 
	/// </summary>
	/// <remarks>
	/// <para class="body">UltraTreeCustomPropertyInfo objects correspond to specific UltraTreeApplicationStyling 
	/// usage in the AppStyling runtime. Each element has a number of states, 
	/// which can have associated <see cref="Appearance"/>s, and properties which can be styled.</para>
	/// </remarks>
	/// <seealso cref="UltraTreeCustomPropertyInfoCollection"/>
	/// <see langword="class"/> <see cref="System.IComparable"/>
	/// <seealso cref="UltraTreeApplicationStyling"/>
	/// <seealso cref="UltraTreeApplicationStylingRole"/>
	internal class UltraTreeCustomPropertyInfo : IComparable
	{
		private UltraTreeApplicationStylingCustomProperty identifier;
		private string name = String.Empty;
		private Type type ;
		private object unresolvedDefaultValue;
		private object ultimateDefaultValue;
        private AppStyleProperty appStyleProperty;
        private PropertyIds propertyId = PropertyIds.ExpansionIndicatorColor; 
		private string description = String.Empty;

		#region Constructor

		/// <summary>
		/// Creates a new UltraTreeCustomPropertyInfo.
		/// </summary>
		/// <param name="identifier">The identifier.</param>
		/// <param name="name">Property name</param>
		/// <param name="type">The type</param>
		/// <param name="unresolvedDefaultValue">the unresolved default value</param>
		/// <param name="ultimateDefaultValue">the ultimate default value</param>
        /// <param name="propertyId">The property Id</param>
        /// <param name="description">The description</param>
		public UltraTreeCustomPropertyInfo(UltraTreeApplicationStylingCustomProperty identifier, 
			string name, Type type, object unresolvedDefaultValue, object ultimateDefaultValue, PropertyIds propertyId, string description)
		{
			this.identifier = identifier;
			this.name = name;
			this.type = type;
			this.unresolvedDefaultValue = unresolvedDefaultValue;
			this.ultimateDefaultValue = ultimateDefaultValue;
			this.propertyId = propertyId;
			this.description = description ;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// The element identifier.
		/// </summary>
		public UltraTreeApplicationStylingCustomProperty Identifier { get { return this.identifier; } }

		/// <summary>
		/// The emement name.
		/// </summary>
		public string Name { get { return this.name; } }

		/// <summary>
		/// Returns the UltraTreeCustomPropertyInfo.Description
		/// </summary>
		public string Description { get { return this.description; } }

		/// <summary>
		/// Returns the UltraTreeCustomPropertyInfo.Type.
		/// </summary>
		public Type Type { get { return this.type; } }


		/// <summary>
		/// Returns the UltraTreeCustomPropertyInfo.UnresolvedDefaultValue.
		/// </summary>
		public object UnresolvedDefaultValue { get { return this.unresolvedDefaultValue; } }

		/// <summary>
		/// Returns the UltraTreeCustomPropertyInfo.UltimateDefaultValue.
		/// </summary>
		public object UltimateDefaultValue { get { return this.ultimateDefaultValue; } }

		/// <summary>
		/// Returns the AppStyleProperty representation of a UltraTreeCustomPropertyInfo object.
		/// </summary>
        public AppStyleProperty AppStyleProperty
		{ 
			get 
			{ 
				if (null == this.appStyleProperty)
				{
                    AppStylePropertyConverter converter = null;
					// A null converter is passed, so the framework's default handling for the type
					// is used. The unresolved value is what the style sees as the default.
					this.appStyleProperty = new AppStyleProperty(this.Name, this.Type, converter);
					this.appStyleProperty.DefaultValue = this.unresolvedDefaultValue;
					this.appStyleProperty.Description = this.description; 
				}
				
				return this.appStyleProperty;
			} 
		}

		public PropertyIds PropertyId { get { return this.propertyId; } }

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Returns the name of a UltraTreeApplicationStylingCustomProperty identifier.
		/// </summary>
		public static string ToName(UltraTreeApplicationStylingCustomProperty value)
		{
			return value.ToString();
		}

		/// <summary>
		/// Returns the integer value of a UltraTreeApplicationStylingCustomProperty identifier.
		/// </summary>
		public static int ToInteger(UltraTreeApplicationStylingCustomProperty value)
		{
			return (int)value;
		}

		#region UltraTreeCustomPropertyInfo.CacheProperty
		/// <summary>
		/// Caches a custom property, this version caches the property based on unresolvedDefaultValue=null, ulimateDefaultValue=null
		/// passed to it.
		/// </summary>
		/// <returns>
		/// 1. If the actual property value is not null, the actual will be returned.
		/// 2. If the actual property value is null and we have a AppStylingProperty with valid value is available then it will be returned.
		/// 4. If none of the above is applicable then an empty object is returned.
		/// </returns>
		public object CacheProperty(UltraTree	treeControl, object actualPropertyValue)
		{
			object propertyValue = null;

			// When the style has a value for this property, it is used. Otherwise null is passed,
			// and CachePropertyValue picks among the actual value and the two defaults.
			ComponentRole componentRole = treeControl.ComponentRole;

			// Note that the GetCachedProperty method resets the AppStylingRole connection if the
			// control's style has been changed.
			//
			object appStylingValue = componentRole.HasProperty(this.Name)? componentRole.GetProperty(this.Name) : null;

			// Add this element to the PropertyCache.
			propertyValue = componentRole.CachePropertyValue(appStylingValue, actualPropertyValue , this.UnresolvedDefaultValue, this.UltimateDefaultValue, UltraTreeCustomPropertyInfo.ToInteger(this.Identifier));
			return propertyValue;

		
		}
		#endregion

		#endregion // Methods

		#region IComparable Implementation

		int IComparable.CompareTo(object value)
		{
			UltraTreeCustomPropertyInfo item = value as UltraTreeCustomPropertyInfo;

			if (null == item)
				throw new ArgumentException("UltraTreeCustomPropertyInfo's IComparable.CompareTo method called with an invalid object");

			if (value == this) return 0;

			int aInt = UltraTreeCustomPropertyInfo.ToInteger(item.Identifier);
			int bInt = UltraTreeCustomPropertyInfo.ToInteger(this.Identifier);

			if (bInt >= aInt) return 1;

			return -1;
		}

		#endregion // IComparable Implementation
	}
	#endregion // UltraTreeCustomPropertyInfo

	#region UltraTreeCustomPropertyInfoCollection

	/// <summary>
	/// A collection of UltraTreeCustomPropertyInfo objects.
	/// </summary>
	/// <see cref="UltraTreeCustomPropertyInfo"/>
	internal class UltraTreeCustomPropertyInfoCollection : CollectionBase, IComparer
	{
		#region Constructor

		/// <summary>
        /// Creates a new UltraTreeCustomPropertyInfoCollection.
        /// </summary>
        public UltraTreeCustomPropertyInfoCollection()
		{
			this.Populate();
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns the UltraTreeCustomPropertyInfo for the specified custom element. 
		/// </summary>
		public UltraTreeCustomPropertyInfo this[UltraTreeApplicationStylingCustomProperty property]
		{
			get 
			{ 
				int propertyID = UltraTreeCustomPropertyInfo.ToInteger(property);
				return this.InnerList[propertyID] as UltraTreeCustomPropertyInfo;
			}
		}
        
		/// <summary>
		/// Returns the UltraTreeCustomPropertyInfo at the specified index. 
		/// </summary>
		public UltraTreeCustomPropertyInfo this[int index]
		{
			get { return this.InnerList[index] as UltraTreeCustomPropertyInfo; }
		}

        /// <summary>
        /// Returns the UltraTreeCustomPropertyInfo for the specified PropertyId. 
        /// </summary>
        public UltraTreeCustomPropertyInfo this[PropertyIds property]
        {
            get 
            { 
				// Do a search through all the items to find the item with the required Property.
				//
                ArrayList items = this.InnerList;
                // A linear search, since PropertyIds does not line up with positions in the list.
                // It returns null when nothing matches.
                for (int i= 0, count = items.Count; i < count; ++i)
                {
                    UltraTreeCustomPropertyInfo info = items[i] as UltraTreeCustomPropertyInfo;
                    if (info.PropertyId == property)
                        return info;
                }
                
                // couldn't find a property that matches the Id, so return null
				//
                return null;
            }
        }

		#endregion // Properties

		#region Methods

		private void Sort()
		{
			this.InnerList.Sort(this);
		}

		private void Populate()
		{
			// NOTE: Add the custom properties in ascending order by UltraTreeApplicationStylingCustomProperty.

			Array list = Enum.GetValues(typeof(UltraTreeApplicationStylingCustomProperty));
			int listCount = list.Length;
            
			InnerList.Clear();

            for (int index = 0; index < listCount; ++index)
            {
				UltraTreeApplicationStylingCustomProperty val = (UltraTreeApplicationStylingCustomProperty)list.GetValue(index);
				string name = UltraTreeCustomPropertyInfo.ToName(val);
				Type type = null; 
				object unresolvedDefaultValue = null; 
				object ultimateDefaultValue = null;
                // Placeholder used only for enum values not handled below.
                PropertyIds propertyId = PropertyIds.HeaderStyle;
	            string description = String.Empty;

				switch (val)
				{
					case UltraTreeApplicationStylingCustomProperty.NodeConnectorColor:
						type = typeof(System.Drawing.Color);
						unresolvedDefaultValue = System.Drawing.Color.Empty;
						ultimateDefaultValue = Infragistics.Win.UltraWinTree.UltraTree.defaultNodeConnectorColor;
						propertyId = PropertyIds.NodeConnectorColor;
						description = Shared.SR.GetString( "LD_UltraTree_P_NodeConnectorColor" );
						break;

					case UltraTreeApplicationStylingCustomProperty.NodeConnectorStyle:
						type = typeof(NodeConnectorStyle);
						unresolvedDefaultValue = NodeConnectorStyle.Default;
						ultimateDefaultValue = UltraTree.defaultNodeConnectorStyle;
						propertyId = PropertyIds.NodeConnectorStyle;
						description = Shared.SR.GetString( "LD_UltraTree_P_NodeConnectorStyle" );
						break;

					case UltraTreeApplicationStylingCustomProperty.ExpansionIndicatorColor:
						type = typeof(System.Drawing.Color);
						unresolvedDefaultValue = System.Drawing.Color.Empty;
						ultimateDefaultValue = System.Drawing.Color.Empty;
						propertyId = PropertyIds.ExpansionIndicatorColor;
						description = Shared.SR.GetString( "LD_UltraTree_P_ExpansionIndicatorColor" );
						break;

					case UltraTreeApplicationStylingCustomProperty.ImageTransparentColor:
						type = typeof(System.Drawing.Color);
						unresolvedDefaultValue = System.Drawing.Color.Empty;
						ultimateDefaultValue = Infragistics.Win.UltraWinTree.UltraTree.defaultImageTransparentColor;
						propertyId = PropertyIds.ImageTransparentColor;
						description = Shared.SR.GetString( "LD_UltraTree_P_ImageTransparentColor" );
						break;

					case UltraTreeApplicationStylingCustomProperty.DisplayStyle:
						type = typeof(UltraTreeDisplayStyle);
						unresolvedDefaultValue = UltraTreeDisplayStyle.Default;
						ultimateDefaultValue = UltraTreeDisplayStyle.Standard;
						propertyId = PropertyIds.DisplayStyle;
						description = Shared.SR.GetString( "LD_UltraTree_P_DisplayStyle" );
						break;

					case UltraTreeApplicationStylingCustomProperty.DrawsFocusRect:
						type = typeof(DefaultableBoolean);
						unresolvedDefaultValue = DefaultableBoolean.Default;
						ultimateDefaultValue = DefaultableBoolean.Default;
						propertyId = PropertyIds.DrawsFocusRect;
						description = Shared.SR.GetString( "LD_UltraTree_P_DrawsFocusRect" );
						break;

					// Expansion indicator images.
					//
					case UltraTreeApplicationStylingCustomProperty.ExpansionIndicatorImageCollapsed:
						type = typeof( System.Drawing.Image );
						unresolvedDefaultValue = null;
						ultimateDefaultValue = null;
						propertyId = PropertyIds.ExpansionIndicatorImageCollapsed;
						description = Shared.SR.GetString( "LD_UltraTree_P_ExpansionIndicatorImageCollapsed" );
						break;

					case UltraTreeApplicationStylingCustomProperty.ExpansionIndicatorImageExpanded:
						type = typeof( System.Drawing.Image );
						unresolvedDefaultValue = null;
						ultimateDefaultValue = null;
						propertyId = PropertyIds.ExpansionIndicatorImageExpanded;
						description = Shared.SR.GetString( "LD_UltraTree_P_ExpansionIndicatorImageExpanded" );
						break;

					case UltraTreeApplicationStylingCustomProperty.ExpansionIndicatorImageCollapsedHotTracked:
						type = typeof( System.Drawing.Image );
						unresolvedDefaultValue = null;
						ultimateDefaultValue = null;
						propertyId = PropertyIds.ExpansionIndicatorImageCollapsedHotTracked;
						description = Shared.SR.GetString( "ExpansionIndicatorImageCollapsedHotTracked" );
						break;

					case UltraTreeApplicationStylingCustomProperty.ExpansionIndicatorImageExpandedHotTracked:
						type = typeof( System.Drawing.Image );
						unresolvedDefaultValue = null;
						ultimateDefaultValue = null;
						propertyId = PropertyIds.ExpansionIndicatorImageExpandedHotTracked;
						description = Shared.SR.GetString( "LD_UltraTree_P_ExpansionIndicatorImageExpandedHotTracked" );
						break;

					case UltraTreeApplicationStylingCustomProperty.ExpansionIndicatorPadding:
						type = typeof( int );
						// -1 marks "not set" so the style or the control value can apply. If
						// neither is set, the padding resolves to 5.
						unresolvedDefaultValue = -1;
						ultimateDefaultValue = 5;
						propertyId = PropertyIds.ExpansionIndicatorPadding;
						description = Shared.SR.GetString( "LD_UltraTree_P_ExpansionIndicatorPadding" );
						break;

					case UltraTreeApplicationStylingCustomProperty.ExpansionIndicatorSize:
						type = typeof( System.Drawing.Size );
						// Unlike the other entries, the unresolved default here is a real size,
						// not an empty marker.
						unresolvedDefaultValue = UltraTree.defaultExpansionIndicatorSize;
						ultimateDefaultValue = UltraTree.defaultExpansionIndicatorSizeStandard;
						propertyId = PropertyIds.ExpansionIndicatorSize;
						description = Shared.SR.GetString( "LD_UltraTree_P_ExpansionIndicatorSize" );
						break;

                    case UltraTreeApplicationStylingCustomProperty.HideExpansionIndicators:
                        type = typeof( HideExpansionIndicators );
                        unresolvedDefaultValue = HideExpansionIndicators.Default;
                        ultimateDefaultValue = HideExpansionIndicators.Default;
                        propertyId = PropertyIds.HideExpansionIndicators;
                        description = Shared.SR.GetString( "LD_UltraTree_P_HideExpansionIndicators" );
                        break;
				}

				this.InnerList.Add(new UltraTreeCustomPropertyInfo(val, name, type, unresolvedDefaultValue, ultimateDefaultValue, propertyId, description));
			}

			// Sorting makes position equal the enum value, which the property indexer and the
			// cache slots rely on.
			this.Sort();
		}

		#endregion // Methods

		
		#region Public Properties

		#region PropertyNames

		/// <summary>
		/// Returns an array of property names.
		/// </summary>
		public string[] PropertyNames
		{
			get 
			{
				// Produces a fresh array on every call, so callers may keep it or change it.
				int numberOfProps = this.Count;
				string[] propertyNames = new string[numberOfProps];

				for (int i = 0; i < numberOfProps; i++)
					propertyNames[i] = this[i].Name;

				return propertyNames;
			}
		}

		#endregion // PropertyNames

		#region AppStyleProperties

		/// <summary>
		/// Creates an array of ElementAppStyleProperty objects for all UltraTreeUInElements.
		/// </summary>
		public Infragistics.Win.AppStyling.Definitions.AppStyleProperty[] AppStyleProperties
		{
			get 
			{ 
				int numberOfProps= this.Count;
                Infragistics.Win.AppStyling.Definitions.AppStyleProperty[] properties = new Infragistics.Win.AppStyling.Definitions.AppStyleProperty[numberOfProps];

				for (int i = 0; i < numberOfProps; i++)
					properties[i] = this[i].AppStyleProperty;

				return properties;
			}
		}
		#endregion // AppStyleProperties

		#endregion // Public Properties

		#region IComparer Implementation

		int IComparer.Compare(object x, object y)
		{
			IComparable xIC = x as UltraTreeCustomPropertyInfo;
			IComparable yIC = y as UltraTreeCustomPropertyInfo;

			if (null == xIC || null == yIC) return 0;

			return xIC.CompareTo(yIC);
		}

		#endregion // IComparer Implementation
	}

	#endregion // UltraTreeCustomPropertyInfoCollection
}
