/*
 * Connects the explorer bar control to the app-styling framework. Two flat object tables,
 * CUSTOMPROPS and ROLES, store fixed-length records that StyleUtils slices into names, property
 * definitions, role definitions and an enum-indexed name array.
 * UltraWinExplorerBarAssemblyStyleInfo gives those definitions to the framework.
 * UltraExplorerBarRole supplies role names placed at each Role value's index, and StyleUtils
 * passes those same integers to ComponentRole.GetRole. At runtime, callers reach roles, resolution
 * order and cached property values through the control's ComponentRole. Cache slots are the
 * integer values of CustomProperty (0 to 2) and CachedProperty (3).
 */
using System;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.AppStyling;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinExplorerBar
{
    #region Base Class Overrides
    #region UltraExplorerBarRole Class

    /// <summary>
    /// Control role for the <see cref="UltraExplorerBar"/> control.
    /// </summary>
    /// <remarks>
    /// <para class="body"><see cref="UltraExplorerBarRole"/> exposes the API needed by the <see cref="AppStyling"/> infrastructure 
    /// to apply application style settings to the associated control elements.</para>
    /// </remarks>
    /// <seealso cref="UltraExplorerBar"/>
    public class UltraExplorerBarRole : AppStyling.UltraControlRole
    {
        /// <summary>
        /// Name passed to the base constructor as the role name of this control.
        /// </summary>
        internal const string EXPLORERBAR_ROLE_NAME =
            "UltraExplorerBar";
            
        private UltraExplorerBar explorerBar;
        /// <summary>
        /// Enum-ordered role names, built on the first GetRoleNames call and then returned again on
        /// every later call.
        /// </summary>
        private string[] cachedRoleNames;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="explorerBar"></param>
        public UltraExplorerBarRole(UltraExplorerBar explorerBar)
            : base(explorerBar, EXPLORERBAR_ROLE_NAME)
        {
            if (explorerBar == null)
                throw new ArgumentNullException("explorerBar");

            // Cache slots are numbered by enum value: CustomProperty uses 0 to 2 and
            // CachedProperty.ItemHotTrackBorderStyle uses 3, so the count set below must be 4.
            // Adding a member to either enum means raising that count.
            this.explorerBar = explorerBar;

            // one slot for each CustomProperty and CachedProperty value.
            this.PropertiesCacheCount = 4;
        }

        /// <summary>
        /// Gets the control associated with the explorer bar.
        /// </summary>
        public UltraExplorerBar ExplorerBar
        {
            get { return this.explorerBar; }
        }

        #region Overrides

        /// <summary>
        /// The base handling runs first, and then the control is told about the change through
        /// OnApplicationStyleChanged.
        /// </summary>
        protected override void OnStyleChanged()
        {
            base.OnStyleChanged();

            if (this.explorerBar != null)
                this.explorerBar.OnApplicationStyleChanged();
        }



        #region GetRoleNames

        /// <summary>
        /// The array is built once per role instance, so every call returns the same array object.
        /// Its position k holds the name of the Role whose value is k.
        /// </summary>
        protected override string[] GetRoleNames()
        {
            if (this.cachedRoleNames == null)
                this.cachedRoleNames = StyleUtils.GetRoleNamesInEnumOrderForCaching();

            return this.cachedRoleNames;
        }

        #endregion // GetRoleNames

        #endregion //Overrides
    }

    #endregion UltraExplorerBarRole Class
    #endregion Base Class Overrides

    #region UltraWinExplorerBarAssemblyStyleInfo Class
    /// <summary>
    /// This is the part that the AppStyling infrastructure will call into to get lists of available
    /// Control, Component, and SubObject roles.
    /// </summary>
    public class UltraWinExplorerBarAssemblyStyleInfo : AppStyling.Definitions.AssemblyStyleInfo
    {
        #region AssemblyStyleInfo Implementation & Overrides

        /// <summary>
        /// Returns one definition per ROLES record, in table order: 19 definitions.
        /// </summary>
        public override Infragistics.Win.AppStyling.Definitions.UIRoleDefinition[] GetRoles()
        {
            return StyleUtils.GetRoleDefinitions();
        }

        /// <summary>
        /// Describes a single component, the explorer bar, together with every role name in the
        /// ROLES table and the three custom properties from CUSTOMPROPS.
        /// </summary>
        public override Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition[] GetComponents()
        {
            Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition compDef = new Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition("UltraExplorerBar", typeof(UltraExplorerBar));

            // EditorType should only be used when one design-time editor needs to be 
            // used for multiple components. To indicate that any editor derived from the UITypeEditor
            // can be associated with the component as usual, use the AllEditors value.
            compDef.EditorType = Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition.AllEditors;
            // Names come from GetRoleNames in table order, which here also matches Role enum
            // order.
            compDef.RelatedRoles = StyleUtils.GetRoleNames();
            compDef.UsesScrollbars = true;
            compDef.UsesToolTips = true;
            compDef.CustomProperties = StyleUtils.GetCustomPropertyDefinitions();

            // The three supported-property flags are combined with bitwise OR into one value.
            compDef.SupportedProperties =
                Infragistics.Win.AppStyling.Definitions.SupportedComponentProperties.UseOsThemes |
                Infragistics.Win.AppStyling.Definitions.SupportedComponentProperties.ApplicationStyle |
                Infragistics.Win.AppStyling.Definitions.SupportedComponentProperties.ResolutionOrder;


            // The framework receives a one-element array because this assembly describes only one
            // component.
            return new Infragistics.Win.AppStyling.Definitions.ComponentRoleDefinition[] { compDef };
        }




        #endregion AssemblyStyleInfo Implementation & Overrides
    }
    #endregion UltraWinExplorerBarAssemblyStyleInfo Class

    #region StyleUtils Class

    /// <summary>
    /// A style utility routine class for the UltraExplorerBar control.
    /// </summary>
    internal sealed class StyleUtils
    {
        #region Constants

        // custom properties
        internal const int CUSTOMPROPS_STEP = 5;
        /// <summary>
        /// Offsets inside one CUSTOMPROPS record, where record k starts at k * CUSTOMPROPS_STEP.
        /// For example, ItemHotTrackStyle is record 2, so it starts at 10 and its default value
        /// sits at 12.
        /// </summary>
        internal const int CUSTOMPROPS_NAME = 0;
        internal const int CUSTOMPROPS_TYPE = 1;
        internal const int CUSTOMPROPS_DEFAULTVALUE = 2;
        internal const int CUSTOMPROPS_CONVERTER = 3;
        internal const int CUSTOMPROPS_VALUECONSTRAINT = 4;

        /// <summary>
        /// Each ROLES record spans five entries. Role.Item is record 4, so it starts at 20, its
        /// name is at 21 and its states array is at 23.
        /// </summary>
        internal const int ROLES_STEP = 5;
        internal const int ROLES_ROLE_ENUM = 0;
        internal const int ROLES_ROLE_NAME = 1;
        internal const int ROLES_BASE_ROLE_NAME = 2;
        internal const int ROLES_STATES = 3;
        internal const int ROLES_SUPPORTED_PROPS = 4;

        #endregion // Constants

        #region Definitions

        // name, type, default value, converter, value constraint
        private static object[] CUSTOMPROPS = new object[]
        {
            "ExpansionButtonCollapsedImage", typeof(System.Drawing.Image), null, null, null,
            "ExpansionButtonExpandedImage", typeof(System.Drawing.Image), null, null, null,
            "ItemHotTrackStyle", typeof(ItemHotTrackStyle), ItemHotTrackStyle.Default, null, null,
        };

        // role, role name, base role name, states, supported properties
        private static object[] ROLES = new object[]
        {
            Role.ControlArea, "ExplorerBarControlArea", "ControlArea",
                new RoleState[] { RoleState.Normal },
                SupportedRoleProperties.BorderStyle,
            Role.GroupHeader, "ExplorerBarGroupHeader", "Header",
                new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed, RoleState.Expanded, RoleState.Disabled },
                SupportedRoleProperties.ButtonStyle,
            Role.GroupItemAreaInner, "ExplorerBarGroupItemAreaInner", "Base",
                new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed, RoleState.Active },
                SupportedRoleProperties.None,
            Role.GroupItemAreaOuter, "ExplorerBarGroupItemAreaOuter", "Base",
                new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed, RoleState.Active },
                SupportedRoleProperties.BorderStyle,
            Role.Item, "ExplorerBarItem", "Base",
                new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed, RoleState.Disabled, RoleState.Checked },
                SupportedRoleProperties.None,
            Role.ButtonBase, "ExplorerBarButton", "Button",
                new RoleState[] { RoleState.Normal },
                SupportedRoleProperties.None,
            Role.NavigationSplitter, "ExplorerBarNavigationSplitter", "SplitterBar",
                new RoleState[] { RoleState.Normal },
                SupportedRoleProperties.None,
            Role.NavigationOverflowButtonArea, "ExplorerBarNavigationOverflowButtonArea", "Base",
                new RoleState[] { RoleState.Normal },
                SupportedRoleProperties.None,
            Role.NavigationOverflowButton, "ExplorerBarNavigationOverflowButton", "ExplorerBarButton",
                new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed, RoleState.Active },
                SupportedRoleProperties.None,
            Role.NavigationOverflowQuickCustomizeButton, "ExplorerBarNavigationOverflowQuickCustomizeButton", "ExplorerBarButton",
                new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed },
                SupportedRoleProperties.None,
            Role.ItemScrollButton, "ExplorerBarItemScrollButton", "ExplorerBarButton",
                new RoleState[] { RoleState.Normal, RoleState.HotTracked },
                SupportedRoleProperties.None,
            Role.NavigationPaneHeader, "ExplorerBarNavigationPaneHeader", "ExplorerBarGroupHeader",
                new RoleState[] { RoleState.Normal },
                SupportedRoleProperties.None,
            Role.NavigationPaneExpansionButton, "ExplorerBarNavigationPaneExpansionButton", "ExplorerBarButton",
                new RoleState[] { RoleState.Normal, RoleState.HotTracked },
                SupportedRoleProperties.ButtonStyle,
            Role.NavigationPaneExpansionButtonExpanded, "ExplorerBarNavigationPaneExpansionButtonExpanded", "ExplorerBarNavigationPaneExpansionButton",
                new RoleState[] { RoleState.Normal, RoleState.HotTracked },
                SupportedRoleProperties.ButtonStyle,
            Role.NavigationPaneExpansionButtonCollapsed, "ExplorerBarNavigationPaneExpansionButtonCollapsed", "ExplorerBarNavigationPaneExpansionButton",
                new RoleState[] { RoleState.Normal, RoleState.HotTracked },
                SupportedRoleProperties.ButtonStyle,
            Role.NavigationPaneCollapsedGroupArea, "ExplorerBarNavigationPaneCollapsedGroupArea", "Base",
                new RoleState[] { RoleState.Normal, RoleState.HotTracked },
                SupportedRoleProperties.None,
            Role.ExplorerBarNotificationBadge, "ExplorerBarNotificationBadge", "NotificationBadge",
                new RoleState[] { RoleState.Normal },
                SupportedRoleProperties.BorderStyle,
            Role.ExplorerBarGroupNotificationBadge, "ExplorerBarGroupNotificationBadge", "ExplorerBarNotificationBadge",
                new RoleState[] { RoleState.Normal },
                SupportedRoleProperties.BorderStyle,
            Role.ExplorerBarItemNotificationBadge, "ExplorerBarItemNotificationBadge", "ExplorerBarNotificationBadge",
                new RoleState[] { RoleState.Normal },
                SupportedRoleProperties.BorderStyle,
        };

        #endregion // Definitions

        #region Constructor

        /// <summary>
        /// The private constructor keeps the class static-only.
        /// </summary>
        private StyleUtils() { }

        #endregion // Constructor

        #region Methods

        #region GetPropertyVal

        #region UseControlInfo

        /// <summary>
        /// For a null explorer bar, the flag comes from the GlobalApplicationStyleThenControl
        /// fallback built in GetResolutionOrder.
        /// </summary>
        internal static bool UseControlInfo(UltraExplorerBar explorerBar)
        {
            return GetResolutionOrder(explorerBar).UseControlInfo;
        }

        #endregion // UseControlInfo

        #region GetResolutionOrder
        /// <summary>
        /// A null bar gets a freshly built GlobalApplicationStyleThenControl order. Otherwise the
        /// order comes from the bar's component role.
        /// </summary>
        internal static AppStyling.ResolutionOrderInfo GetResolutionOrder(UltraExplorerBar explorerBar)
        {
            if (null == explorerBar)
                return new AppStyling.ResolutionOrderInfo(AppStyling.ResolutionOrder.GlobalApplicationStyleThenControl);
            AppStyling.ComponentRole role = explorerBar.ComponentRole;
            return role.GetResolutionOrderInfo();
        }

        #endregion // GetResolutionOrder

        #region GetRole

        /// <summary>
        /// Returns null for a null bar. Otherwise the Role value is cast to an int and used as the
        /// index into the component role.
        /// </summary>
        internal static AppStyling.UIRole GetRole(UltraExplorerBar explorerBar, Role role)
        {
            if (explorerBar == null)
                return null;

            AppStyling.ComponentRole compRole = explorerBar.ComponentRole;
            return compRole.GetRole((int)role);
        }

        /// <summary>
        /// Sets resOrder on both paths, so callers always receive an order even when the returned
        /// role is null.
        /// </summary>
        internal static AppStyling.UIRole GetRole(UltraExplorerBar explorerBar, Role role, out AppStyling.ResolutionOrderInfo resOrder)
        {
            if (explorerBar == null)
            {
                resOrder = new AppStyling.ResolutionOrderInfo(AppStyling.ResolutionOrder.GlobalApplicationStyleThenControl);
                return null;
            }

            AppStyling.ComponentRole compRole = explorerBar.ComponentRole;
            resOrder = compRole.GetResolutionOrderInfo();
            return compRole.GetRole((int)role);
        }

        #endregion // GetRole

        #endregion // GetPropertyVal

        #region Cached Property Values

        #region GetCachedPropertyVal 

        /// <summary>
        /// Converts the CachedProperty value to its integer slot and looks it up with the shared
        /// private overload.
        /// </summary>
        internal static bool GetCachedPropertyVal(UltraExplorerBar explorerBar, CachedProperty prop, out object val)
        {
            return GetCachedPropertyVal(explorerBar, (int)prop, out val);
        }

        /// <summary>
        /// With no component role, this reports a miss and a null value, so the caller has to
        /// resolve the value itself.
        /// </summary>
        private static bool GetCachedPropertyVal(UltraExplorerBar explorerBar, int prop, out object val)
        {
            AppStyling.ComponentRole compRole = explorerBar.ComponentRole;
            if (compRole != null)
            {
                return compRole.GetCachedProperty(prop, out val);
            }

            val = null;
            return false;
        }

        /// <summary>
        /// On a cache hit, the stored value is returned. On a miss, CachePropertyValue resolves the
        /// value and passes the same slot number to the component role.
        /// </summary>
        internal static object GetCachedPropertyVal(UltraExplorerBar explorerBar, CustomProperty prop, object controlVal, object defVal, object resolveVal)
        {
            object val;
            if (!GetCachedPropertyVal(explorerBar, (int)prop, out val))
            {
                val = CachePropertyValue(explorerBar, prop, controlVal, defVal, resolveVal);
            }
            return val;
        }



        #endregion // GetCachedPropertyVal 

        #region CachePropertyValue

        /// <summary>
        /// The style value is the border style of the given role; it falls back to Default when
        /// there is no role. Default is also the value that counts as "not set" when the result is
        /// resolved.
        /// </summary>
        internal static object CacheBorderStylePropertyValue(UltraExplorerBar explorerBar, CachedProperty prop, Role role, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal)
        {
            UIElementBorderStyle styleVal = GetRoleBorderStyle(explorerBar, role);
            return CachePropertyValue(explorerBar, prop, styleVal, controlVal, UIElementBorderStyle.Default, resolveVal);
        }

        /// <summary>
        /// With no component role, the style value is ignored, and only the control value, the
        /// default and the resolve value decide the result.
        /// </summary>
        internal static object CachePropertyValue(UltraExplorerBar explorerBar, CachedProperty prop, object styleValue, object controlVal, object defVal, object resolveVal)
        {
            AppStyling.ComponentRole compRole = explorerBar.ComponentRole;
            if (compRole != null)
            {
                return compRole.CachePropertyValue(styleValue, controlVal, defVal, resolveVal, (int)prop);
            }
            return ResolveValueHelper(controlVal, defVal, resolveVal);
        }

        /// <summary>
        /// Replaces an unset value by resolveVal. For example, if val and defVal are both
        /// UIElementBorderStyle.Default and resolveVal is Solid, the result is Solid. If val is
        /// Dashed, the result stays Dashed. The check defVal != resolveVal compares references, so
        /// two separately boxed equal values still pass. In that case the returned resolveVal
        /// equals val anyway.
        /// </summary>
        private static object ResolveValueHelper(object val, object defVal, object resolveVal)
        {
            if (defVal != resolveVal && object.Equals(val, defVal))
                return resolveVal;
            return val;
        }

        /// <summary>
        /// Looks up the style value by the property's name, and only when the component role
        /// defines that name. Otherwise the style value stays null. The value is then resolved and
        /// cached under the property's own slot.
        /// </summary>
        internal static object CachePropertyValue(UltraExplorerBar explorerBar, CustomProperty prop, object controlVal, object defVal, object resolveVal)
        {
            AppStyling.ComponentRole compRole = explorerBar.ComponentRole;
            if (compRole != null)
            {
                // The name comes from the CUSTOMPROPS record whose position equals the
                // CustomProperty value.
                string name = GetCustomPropertyName(prop);
                object styleVal = null;
                if (compRole.HasProperty(name))
                    styleVal = compRole.GetProperty(name);

                return compRole.CachePropertyValue(styleVal, controlVal, defVal, resolveVal, (int)prop);
            }
            return ResolveValueHelper(controlVal, defVal, resolveVal);
        }

        #endregion // CachePropertyValue

        #endregion // Cached Property Values

        #region GetRoleBorderStyle

        /// <summary>
        /// A null bar gives a null role, and a null role gives UIElementBorderStyle.Default.
        /// </summary>
        internal static UIElementBorderStyle GetRoleBorderStyle(UltraExplorerBar explorerBar, Role eRole)
        {
            // check the role
            AppStyling.UIRole role = GetRole(explorerBar, eRole);
            if (role == null)
                return UIElementBorderStyle.Default;

            return role.BorderStyle;
        }

        #endregion // GetRoleBorderStyle

        #region DirtyCachedPropertyVals

        /// <summary>
        /// Clears every cached slot of the component role. This lets later GetCachedPropertyVal
        /// calls miss and resolve again against current style and control values.
        /// </summary>
        internal static void DirtyCachedPropertyVals(UltraExplorerBar explorerBar)
        {
            AppStyling.ComponentRole compRole = explorerBar.ComponentRole;
            if (compRole != null)
            {
                compRole.ClearCachedPropertyValues();
            }
        }

        #endregion // DirtyCachedPropertyVals

        #region Custom Properties

        #region GetCustomPropertyNames
        /// <summary>
        /// Filled on the first call and then returned on every later call.
        /// </summary>
        private static string[] cachedCustomPropertyNames = null;
        private static string[] GetCustomPropertyNames()
        {
            if (cachedCustomPropertyNames != null)
                return cachedCustomPropertyNames;

            // With three records of five entries each, 15 / 5 gives an array of 3 names.
            string[] propertyNames = new string[CUSTOMPROPS.Length / CUSTOMPROPS_STEP];
            for (int i = 0; i < CUSTOMPROPS.Length; i += CUSTOMPROPS_STEP)
            {
                // Dividing the record start by the step gives the name's slot. For example, i = 10
                // gives slot 2, which holds ItemHotTrackStyle.
                propertyNames[i / CUSTOMPROPS_STEP] = (string)CUSTOMPROPS[i + CUSTOMPROPS_NAME];
            }

            return cachedCustomPropertyNames = propertyNames;
        }
        #endregion // GetCustomPropertyNames

        #region GetCustomPropertyName
        /// <summary>
        /// The CustomProperty value is used directly as the array index. That is why the enum order
        /// must match the record order in CUSTOMPROPS.
        /// </summary>
        internal static string GetCustomPropertyName(CustomProperty prop)
        {
            return GetCustomPropertyNames()[(int)prop];
        }

        #endregion // GetCustomPropertyName

        #region GetCustomPropertyDefinitions

        /// <summary>
        /// Builds one AppStyleProperty per CUSTOMPROPS record, in table order, copying its name,
        /// type, converter, default value and constraint.
        /// </summary>
        internal static Infragistics.Win.AppStyling.Definitions.AppStyleProperty[] GetCustomPropertyDefinitions()
        {
            System.Collections.ArrayList props = new System.Collections.ArrayList();

            for (int i = 0; i < CUSTOMPROPS.Length; i += CUSTOMPROPS_STEP)
            {
                string name = (string)CUSTOMPROPS[i + CUSTOMPROPS_NAME];
                Type type = (Type)CUSTOMPROPS[i + CUSTOMPROPS_TYPE];
                object defVal = CUSTOMPROPS[i + CUSTOMPROPS_DEFAULTVALUE];
                // Every converter and constraint entry in the table is null, and casting null to
                // these types gives null.
                Infragistics.Win.AppStyling.Definitions.AppStylePropertyConverter converter = (Infragistics.Win.AppStyling.Definitions.AppStylePropertyConverter)CUSTOMPROPS[i + CUSTOMPROPS_CONVERTER];
                ValueConstraint vc = (ValueConstraint)CUSTOMPROPS[i + CUSTOMPROPS_VALUECONSTRAINT];

                Infragistics.Win.AppStyling.Definitions.AppStyleProperty ap = new Infragistics.Win.AppStyling.Definitions.AppStyleProperty(name, type, converter);
                ap.DefaultValue = defVal;
                ap.Constraint = vc;

                props.Add(ap);
            }

            return (Infragistics.Win.AppStyling.Definitions.AppStyleProperty[])props.ToArray(typeof(Infragistics.Win.AppStyling.Definitions.AppStyleProperty));
        }

        #endregion // GetCustomPropertyDefinitions

        #endregion // Custom Properties

        #region GetRolesHelper

        /// <summary>
        /// Asks the helper only for definitions, so the names output is left null.
        /// </summary>
        internal static Infragistics.Win.AppStyling.Definitions.UIRoleDefinition[] GetRoleDefinitions()
        {
            AppStyling.Definitions.UIRoleDefinition[] roleDefs;
            string[] roleNames;
            GetRolesHelper(out roleNames, out roleDefs, false, true);

            return roleDefs;
        }

        /// <summary>
        /// Asks the helper only for names, in table order, so the definitions output is left null.
        /// </summary>
        internal static string[] GetRoleNames()
        {
            AppStyling.Definitions.UIRoleDefinition[] roleDefs;
            string[] roleNames;
            GetRolesHelper(out roleNames, out roleDefs, true, false);

            return roleNames;
        }

        /// <summary>
        /// Places each name at the index of its Role value instead of at its table position.
        /// Indexes out of range are skipped. For a duplicate index, the first name is kept. Slots
        /// that no record fills stay null. For example, Role.Item = 4 puts "ExplorerBarItem" at
        /// index 4 of a 19-element array.
        /// </summary>
        internal static string[] GetRoleNamesInEnumOrderForCaching()
        {
            string[] roleNames = new string[ROLES.Length / ROLES_STEP];
            for (int i = 0; i < ROLES.Length; i += ROLES_STEP)
            {
                Role role = (Role)ROLES[i + ROLES_ROLE_ENUM];
                string roleName = (string)ROLES[i + ROLES_ROLE_NAME];

                int index = (int)role;
                if (index >= 0 &&
                    index < roleNames.Length &&
                    roleNames[index] == null)
                    roleNames[index] = roleName;
            }
            return roleNames;
        }

        /// <summary>
        /// Walks every ROLES record once and fills only the outputs whose flag is set. An output
        /// that was not asked for is set to null.
        /// </summary>
        internal static void GetRolesHelper(out string[] roleNames, out Infragistics.Win.AppStyling.Definitions.UIRoleDefinition[] roleDefs, bool getRoleNames, bool getRoleDefs)
        {
            System.Collections.ArrayList defs = (getRoleDefs) ? new System.Collections.ArrayList() : null;
            System.Collections.ArrayList names = (getRoleNames) ? new System.Collections.ArrayList() : null;
            for (int i = 0; i < ROLES.Length; i += ROLES_STEP)
            {
                Role role = (Role)ROLES[i + ROLES_ROLE_ENUM];
                string roleName = (string)ROLES[i + ROLES_ROLE_NAME];
                string baseRoleName = (string)ROLES[i + ROLES_BASE_ROLE_NAME];
                AppStyling.RoleState[] states = (AppStyling.RoleState[])ROLES[i + ROLES_STATES];
                Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties supportedProps = (Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties)ROLES[i + ROLES_SUPPORTED_PROPS];

                // Starts from zero and ORs in each listed state. For example, GroupHeader combines
                // Normal, HotTracked, Pressed, Expanded and Disabled into one value. An empty
                // states array would give zero.
                Infragistics.Win.AppStyling.RoleState roleStates = (Infragistics.Win.AppStyling.RoleState)0;
                for (int j = 0; j < states.Length; j++) roleStates |= states[j];

                if (defs != null) defs.Add(new Infragistics.Win.AppStyling.Definitions.UIRoleDefinition(roleName, baseRoleName, roleStates, supportedProps));

                if (names != null) names.Add(roleName);
            }


            // Turns the lists into typed arrays. An output that was not asked for becomes null.
            roleDefs = (defs != null) ? (Infragistics.Win.AppStyling.Definitions.UIRoleDefinition[])defs.ToArray(typeof(Infragistics.Win.AppStyling.Definitions.UIRoleDefinition)) : null;
            roleNames = (names != null) ? (string[])names.ToArray(typeof(string)) : null;
        }

        #endregion GetRolesHelper

        #region ResolveAppearance

        /// <summary>
        /// A null role leaves appData and flags unchanged.
        /// </summary>
        internal static void ResolveAppearance(Infragistics.Win.AppStyling.UIRole role, Infragistics.Win.AppStyling.RoleState state, ref AppearanceData appData, ref AppearancePropFlags flags)
        {
            if (role != null)
            {
                role.ResolveAppearance(ref appData, ref flags, state);
            }
        }

        /// <summary>
        /// A null role counts as having no appearance.
        /// </summary>
        internal static bool HasAppearance(Infragistics.Win.AppStyling.UIRole role, Infragistics.Win.AppStyling.RoleState state)
        {
            return role != null && role.HasAppearance(state);
        }

        /// <summary>
        /// Looks the role up from the explorer bar before merging. If the bar is null or no role is
        /// found, appearance and requestedProps are left as they are.
        /// </summary>
        internal static void MergeAppearanceFromApplication(UltraExplorerBar explorerBar, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, StyleUtils.Role role, Infragistics.Win.AppStyling.RoleState roleState)
        {
            AppStyling.UIRole uiRole = StyleUtils.GetRole(explorerBar, role);
            if (uiRole != null)
                uiRole.ResolveAppearance(ref appearance, ref requestedProps, roleState);
        }
        #endregion // ResolveAppearance

        #endregion Methods

        #region Enums

        #region CustomProperty Enum

        /// <summary>
        /// Values must equal the record positions in CUSTOMPROPS, because they index the name
        /// array. They also serve as cache slots 0 to 2.
        /// </summary>
        internal enum CustomProperty
        {
            ExpansionButtonCollapsedImage,
            ExpansionButtonExpandedImage,
            ItemHotTrackStyle,

            LastValue = ItemHotTrackStyle
        }

        #endregion // CustomProperty Enum

        #region CachedProperty Enum

        /// <summary>
        /// Starts at 3 so its slot does not collide with the CustomProperty slots 0 to 2.
        /// </summary>
        internal enum CachedProperty
        {
            ItemHotTrackBorderStyle = 3,
            LastValue = ItemHotTrackBorderStyle,
        }
        #endregion // CachedProperty Enum

        #region Role Enum
        /// <summary>
        /// Values 0 to 18 are used as role indexes. GetRoleNamesInEnumOrderForCaching skips any
        /// Role that has no ROLES record or whose value is not below the record count.
        /// </summary>
        internal enum Role
        {
            ControlArea,
            GroupHeader,
            GroupItemAreaInner,
            GroupItemAreaOuter,
            Item,
            ButtonBase,
            NavigationSplitter,
            NavigationOverflowButtonArea,
            NavigationOverflowButton,
            NavigationOverflowQuickCustomizeButton,
            ItemScrollButton,
            NavigationPaneHeader,
            NavigationPaneExpansionButton,
            NavigationPaneExpansionButtonExpanded,
            NavigationPaneExpansionButtonCollapsed,
            NavigationPaneCollapsedGroupArea,

            ExplorerBarNotificationBadge,
            ExplorerBarGroupNotificationBadge,
            ExplorerBarItemNotificationBadge,
        }
        #endregion // Role Enum


        #endregion //Enums
    }
    #endregion StyleUtils Class
}
