using System;
using System.Text;
using Infragistics.Win.AppStyling;
using System.Collections;
using System.Diagnostics;
using Infragistics.Win.AppStyling.Definitions;
using System.Drawing;
using Infragistics.Win.UltraWinTabControl;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabControl
{
	internal sealed class StyleUtils
    {

        #region Enums

        [Flags]
        internal enum ComponentType
        {
            None                  =       0x0000,
            TabControl            =       0x0001,
            TabStripControl       =       0x0002,
            LastValue             =       0x0002,
            All                   =       0xFFFF
        }

        internal const int ROLES_STEP = 6;
        internal const int ROLES_ROLE_ENUM = 0;
        internal const int ROLES_ROLE_NAME = 1;
        internal const int ROLES_BASE_ROLE_NAME = 2;
        internal const int ROLES_ASSOCIATED_COMPONENTS = 3;
        internal const int ROLES_SUPPORTED_PROPERTIES = 4;
        internal const int ROLES_STATES = 5;

        private const int COMPONENTS_STEP = 9;

        // States supported by the tab item roles.
        private const RoleState TAB_ITEM_STATES = (RoleState)0x2000000017L;

        internal enum Role
        {
            TabControlBase = 0,
            TabControl = 1,
            TabStripControl = 2,
            ClientAreaVertical = 3,
            ClientAreaHorizontal = 4,
            ItemAreaHorizontalTop = 5,
            ItemAreaHorizontalBottom = 6,
            ItemAreaVerticalLeft = 7,
            ItemAreaVerticalRight = 8,
            CloseButton = 9,
            TabItemCloseButton = 10,
            SelectedTabItemCloseButton = 11,
            HeaderAreaCloseButton = 12,
            TabListButton = 13,
            TabItemHorizontalTop = 14,
            TabItemHorizontalBottom = 15,
            TabItemVerticalLeft = 16,
            TabItemVerticalRight = 17,
            TabPageNumber = 18,
            NewTabButton = 19,
            NotificationBadge = 20,
        }

        private static object[] ROLES = new object[]
        {
            Role.TabControlBase, "UltraTabControlBase", "ControlArea", ComponentType.All, SupportedRoleProperties.Appearance, RoleState.Normal,
            Role.TabControl, "UltraTabControl", Role.TabControlBase, ComponentType.TabControl, SupportedRoleProperties.Appearance, RoleState.Normal,
            Role.TabStripControl, "UltraTabStripControl", Role.TabControlBase, ComponentType.TabStripControl, SupportedRoleProperties.Appearance, RoleState.Normal,
            Role.ClientAreaVertical, "TabControlClientAreaVertical", "TabClientAreaVertical", ComponentType.All, SupportedRoleProperties.Appearance, RoleState.Normal,
            Role.ClientAreaHorizontal, "TabControlClientAreaHorizontal", "TabClientAreaHorizontal", ComponentType.All, SupportedRoleProperties.Appearance, RoleState.Normal,
            Role.ItemAreaHorizontalTop, "TabControlTabItemAreaHorizontalTop", "TabItemAreaHorizontalTop", ComponentType.All, SupportedRoleProperties.Appearance, RoleState.Normal,
            Role.ItemAreaHorizontalBottom, "TabControlTabItemAreaHorizontalBottom", "TabItemAreaHorizontalBottom", ComponentType.All, SupportedRoleProperties.Appearance, RoleState.Normal,
            Role.ItemAreaVerticalLeft, "TabControlTabItemAreaVerticalLeft", "TabItemAreaVerticalLeft", ComponentType.All, SupportedRoleProperties.Appearance, RoleState.Normal,
            Role.ItemAreaVerticalRight, "TabControlTabItemAreaVerticalRight", "TabItemAreaVerticalRight", ComponentType.All, SupportedRoleProperties.Appearance, RoleState.Normal,
            Role.CloseButton, "TabControlCloseButton", "TabCloseButton", ComponentType.All, SupportedRoleProperties.Appearance, RoleState.Normal | RoleState.Pressed | RoleState.HotTracking, 
            Role.TabItemCloseButton, "TabControlTabItemCloseButton", Role.CloseButton, ComponentType.All, SupportedRoleProperties.Appearance, RoleState.Normal | RoleState.Pressed | RoleState.HotTracking,
            Role.SelectedTabItemCloseButton, "TabControlSelectedTabItemCloseButton", Role.TabItemCloseButton, ComponentType.All, SupportedRoleProperties.Appearance, RoleState.Normal | RoleState.Pressed | RoleState.HotTracking,
            Role.HeaderAreaCloseButton, "TabControlHeaderAreaCloseButton", Role.CloseButton, ComponentType.All, SupportedRoleProperties.Appearance, RoleState.Normal | RoleState.Pressed | RoleState.HotTracking,
            Role.TabListButton, "TabControlTabListButton", "TabListButton", ComponentType.All, SupportedRoleProperties.Appearance, RoleState.Normal | RoleState.Pressed | RoleState.HotTracking,
            Role.TabItemHorizontalTop, "TabControlTabItemHorizontalTop", "TabItemHorizontalTop", ComponentType.All, SupportedRoleProperties.Padding, TAB_ITEM_STATES,
            Role.TabItemHorizontalBottom, "TabControlTabItemHorizontalBottom", "TabItemHorizontalBottom", ComponentType.All, SupportedRoleProperties.Padding, TAB_ITEM_STATES,
            Role.TabItemVerticalLeft, "TabControlTabItemVerticalLeft", "TabItemVerticalLeft", ComponentType.All, SupportedRoleProperties.Padding, TAB_ITEM_STATES,
            Role.TabItemVerticalRight, "TabControlTabItemVerticalRight", "TabItemVerticalRight", ComponentType.All, SupportedRoleProperties.Padding, TAB_ITEM_STATES,
            Role.TabPageNumber, "TabControlTabPageNumber", "Base", ComponentType.All, SupportedRoleProperties.Appearance, RoleState.Normal,
            Role.NewTabButton, "TabControlNewTabButton", "NewTabButton", ComponentType.All, SupportedRoleProperties.Appearance, RoleState.Normal | RoleState.Pressed | RoleState.HotTracking,
            Role.NotificationBadge, "TabControlNotificationBadge", "NotificationBadge", ComponentType.All, SupportedRoleProperties.Color, RoleState.Normal
        };

        // Component type, component name, component type, editor type, use scrollbars, use tooltips,
        // supported component properties, main role, shared objects.
        private static object[] COMPONENTS = new object[]
        {
            ComponentType.TabControl, "UltraTabControl", typeof(UltraTabControl), null, false, true, (SupportedComponentProperties)60, Role.TabControl, new string[] { "DragDropIndicatorManager" },
            ComponentType.TabStripControl, "UltraTabStripControl", typeof(UltraTabStripControl), null, false, true, (SupportedComponentProperties)60, Role.TabStripControl, new string[] { "DragDropIndicatorManager" }
        };

        #endregion Enums

        #region Common Methods

        private StyleUtils() { }

        internal static bool UseControlInfo( UltraControlBase ultraCtrl )
        {
            if ( GetResolutionOrder( ultraCtrl ).UseControlInfo )
                return true;

            return false;
        }

        internal static ResolutionOrderInfo GetResolutionOrder( UltraControlBase ultraCtrl )
        {
            ComponentRole role = GetComponentRole( ultraCtrl );

            return ComponentRole.GetResolutionOrderInfo( role );
        }

        internal static ComponentRole GetComponentRole( UltraControlBase ultraCtrl )
        {
            if ( ultraCtrl == null )
                return null;

            return ultraCtrl.ComponentRole;
        }

        internal static UIRole GetRole( UltraControlBase ultraCtrl, Role role )
        {
            ResolutionOrderInfo resOrder;

            return GetRole( ultraCtrl, role, out resOrder );
        }

        internal static UIRole GetRole( ComponentRole componentRole, Role role )
        {
            if ( componentRole == null )
                return null;

            return componentRole.GetRole( (int)role );
        }

        internal static UIRole GetRole( UltraControlBase ultraCtrl, Role role, out ResolutionOrderInfo resOrder )
        {
            return GetRole( GetComponentRole( ultraCtrl ), role, out resOrder );
        }

        internal static UIRole GetRole( ComponentRole componentRole, Role role, out ResolutionOrderInfo resOrder )
        {
            resOrder = ComponentRole.GetResolutionOrderInfo( componentRole );

            if ( componentRole == null )
                return null;

            return componentRole.GetRole( (int)role );
        }

        #region Obsolete code

        internal enum CachedProperty
        {
            ImageTransparentColor,
            ScrollArrowStyle,
            ShowPartialTabs,
            Style,
            ViewStyle,
            UseHotTracking,
            TabButtonStyle,
            BorderStyle,
            ButtonStyle,

            LastValue = ButtonStyle,
        }

        /// <summary>
        /// This function gets the value with respect to the given architecture type 
        /// and the style property (UIElement role's property)
        /// </summary>
        /// <param name="ultraCtrl">UltraTabControlBase</param>
        /// <param name="prop">Property's name</param>
        /// <param name="resolveVal">Default resolved value enum if style object doesn't have a value</param>
        /// <returns>Returns value with respect to the architecture type</returns>
        internal static object GetCustomPropertyValue( UltraControlBase ultraCtrl, StyleUtils.CachedProperty prop, object resolveVal )
        {
            ComponentRole componentRole = GetComponentRole( ultraCtrl );

            string propName = GetCustomPropertyName( prop );

            object val = componentRole != null ? componentRole.GetProperty( propName ) : null;

            return null != val ? val : resolveVal;
        }

        // Added a way to access cached property values for consistency.
        // 
        internal static bool GetCachedPropertyVal( UltraControlBase ultraCtrl, StyleUtils.CachedProperty prop, out object val )
        {
            ComponentRole componentRole = GetComponentRole( ultraCtrl );

            if ( componentRole != null )
                return componentRole.GetCachedProperty( (int)prop, out val );
            else
            {
                val = null;
                return false;
            }
        }

        /// <summary>
        /// Caches the border style with respect to the resolution order.
        /// </summary>
        internal static object CacheBorderStylePropertyValue( UltraControlBase ultraCtrl, CachedProperty prop, Role eRole, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal )
        {
            UIRole role = GetRole( ultraCtrl, eRole );
            return CacheBorderStylePropertyValue( ultraCtrl, prop, role, controlVal, resolveVal );
        }

        internal static object CacheBorderStylePropertyValue( UltraControlBase ultraCtrl, CachedProperty prop, UIRole role, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal )
        {
            UIElementBorderStyle styleValue = GetRoleBorderStyle( ultraCtrl, role );			                

            return CachePropertyValue( ultraCtrl, prop, styleValue, controlVal, UIElementBorderStyle.Default, resolveVal );
        }

        /// <summary>
        /// Caches the button style with respect to the resolution order.
        /// </summary>
        internal static object CacheButtonStylePropertyValue( UltraControlBase ultraCtrl, CachedProperty prop, Role eRole, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal )
        {
            UIRole role = GetRole( ultraCtrl, eRole );
            return CacheButtonStylePropertyValue( ultraCtrl, prop, role, controlVal, resolveVal );
        }

        internal static object CacheButtonStylePropertyValue( UltraControlBase ultraCtrl, CachedProperty prop, UIRole role, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal )
        {
            UIElementButtonStyle styleValue = GetRoleButtonStyle( ultraCtrl, role );

            return CachePropertyValue( ultraCtrl, prop, styleValue, controlVal, UIElementButtonStyle.Default, resolveVal );
        }

        internal static object CachePropertyValue( UltraControlBase ultraCtrl, CachedProperty prop, object styleValue, object controlVal, object defVal, object resolveVal )
        {
            ComponentRole componentRole = GetComponentRole( ultraCtrl );

            if ( null != componentRole )
            {
                return componentRole.CachePropertyValue( styleValue, controlVal, defVal, resolveVal, (int)prop );
            }
            else
                return ResolveValueHelper( controlVal, defVal, resolveVal );
        }

        private static object ResolveValueHelper( object val, object defVal, object resolveVal )
        {
            // NOTE: we are just checking against the default value in StyleUtilities without checking with
            // whether the control member has a value or not -- regardless of resolution order -- because if 
            // nobody has a value then the caller will just pass in the resolveVal in anyways.
            if (defVal != resolveVal && object.Equals( val, defVal ) )
                return resolveVal;

            return val;		
        }

        internal static object CachePropertyValue( UltraControlBase ultraCtrl, CachedProperty prop, object controlVal, object defVal, object resolveVal )
        {
            ComponentRole componentRole = GetComponentRole( ultraCtrl );
            if ( null != componentRole )
            {
                // Temporary until we get rid of TabButtonStyle.
                string propName = GetCustomPropertyName( prop );

                object styleVal = null;

                // Only query the property if the component role has it.
                // 
                if ( componentRole.HasProperty( propName ) )
                    styleVal = componentRole.GetProperty( propName );

                // Let the ComponentRole figure out the value considering application-level defaults and styles.
                // 
                return componentRole.CachePropertyValue( styleVal, controlVal, defVal, 
					resolveVal, (int)prop );
            }
            else
                return ResolveValueHelper( controlVal, defVal, resolveVal );
        }

        // Added support for button styles.
        // 
        #region GetResolvedButtonStyle

        internal static UIElementButtonStyle GetResolvedButtonStyle( UltraControlBase ultraCtrl, Role eRole, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal )
        {
            ComponentRole componentRole = GetComponentRole( ultraCtrl );
            return GetResolvedButtonStyle( componentRole, GetRole( componentRole, eRole ), controlVal, resolveVal );
        }

        internal static UIElementButtonStyle GetResolvedButtonStyle( UltraControlBase ultraCtrl, UIRole role, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal )
        {
            ComponentRole componentRole = GetComponentRole( ultraCtrl );
            return GetResolvedButtonStyle( componentRole, role, controlVal, resolveVal );
        }

        internal static UIElementButtonStyle GetResolvedButtonStyle( ComponentRole componentRole, UIRole role, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal )
        {
            return (UIElementButtonStyle)StyleUtilities.CalculateResolvedValue( null != componentRole ? componentRole.ResolutionOrder : ResolutionOrder.Default, GetRoleButtonStyle( componentRole, role ), controlVal, UIElementButtonStyle.Default, resolveVal );
        }

        #endregion // GetResolvedButtonStyle

        // Added support for architecture B and C for border styles.
        // 
        #region GetResolvedBorderStyle

        internal static UIElementBorderStyle GetResolvedBorderStyle( UltraControlBase ultraCtrl, Role eRole, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal )
        {
            ComponentRole componentRole = GetComponentRole( ultraCtrl );
            return GetResolvedBorderStyle( componentRole, GetRole( componentRole, eRole ), controlVal, resolveVal );
        }

        internal static UIElementBorderStyle GetResolvedBorderStyle( UltraControlBase ultraCtrl, UIRole role, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal )
        {
            ComponentRole componentRole = GetComponentRole( ultraCtrl );
            return GetResolvedBorderStyle( componentRole, role, controlVal, resolveVal );
        }

        internal static UIElementBorderStyle GetResolvedBorderStyle( ComponentRole componentRole, UIRole role, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal )
        {
            return (UIElementBorderStyle)StyleUtilities.CalculateResolvedValue( null != componentRole ? componentRole.ResolutionOrder : ResolutionOrder.Default, GetRoleBorderStyle( componentRole, role ), controlVal, UIElementBorderStyle.Default, resolveVal );
        }

        #endregion // GetResolvedBorderStyle

        internal static UIElementBorderStyle GetRoleBorderStyle( UltraControlBase ultraCtrl, Role eRole )
        {
            return GetRoleBorderStyle( GetComponentRole( ultraCtrl ), eRole );
        }

        internal static UIElementBorderStyle GetRoleBorderStyle( UltraControlBase ultraCtrl, UIRole role )
        {
            return GetRoleBorderStyle( GetComponentRole(ultraCtrl), role );
        }

        internal static UIElementBorderStyle GetRoleBorderStyle( ComponentRole componentRole, Role eRole )
        {
            return GetRoleBorderStyle( componentRole, GetRole( componentRole, eRole ) );
        }

        internal static UIElementBorderStyle GetRoleBorderStyle( ComponentRole componentRole, UIRole role )
        {
            if ( role == null )
                return UIElementBorderStyle.Default;

            return role.BorderStyle;
        }

        // Added support for architecture B and C for button styles.
        //
        #region GetRoleButtonStyle

        internal static UIElementButtonStyle GetRoleButtonStyle( UltraControlBase ultraCtrl, Role eRole )
        {
            ComponentRole componentRole = GetComponentRole( ultraCtrl );
            return GetRoleButtonStyle( componentRole, eRole );
        }

        internal static UIElementButtonStyle GetRoleButtonStyle( UltraControlBase ultraCtrl, UIRole role )
        {
            ComponentRole componentRole = GetComponentRole( ultraCtrl );
            return GetRoleButtonStyle( componentRole, role );
        }

        internal static UIElementButtonStyle GetRoleButtonStyle( ComponentRole componentRole, Role eRole )
        {
            UIRole role = GetRole( componentRole, eRole );
            return GetRoleButtonStyle( componentRole, role );
        }

        internal static UIElementButtonStyle GetRoleButtonStyle( ComponentRole componentRole, UIRole role )
        {
            if ( role == null )
                return null != componentRole ? componentRole.ButtonStyle : UIElementButtonStyle.Default;

            return role.GetButtonStyle( componentRole );
        }

        #endregion // GetRoleButtonStyle

        // Added a way to dirty cached property values.
        // 
        internal static void DirtyCachedPropertyVals( UltraControlBase ultraCtrl )
        {
            ComponentRole componentRole = GetComponentRole( ultraCtrl );

            if ( null != componentRole )
                componentRole.ClearCachedPropertyValues( );
        }

        #endregion Obsolete code

        private static string[] cachedCustomPropertyNames = null;

        private static string[] GetCustomPropertyNames( )
        {
            if ( null != cachedCustomPropertyNames )
                return cachedCustomPropertyNames;

            Object[] CUSTOM_PROPERTIES = GetCustomPropertiesInfo();

            // We need to make the cache efficient. We'll make an enum out of this list and access it 
            // directly from the array, but this is almost as easy.
            // The enum needs to be sorted by 'CachedProperty'.
            // 
            string[] arrNames = new string[ CUSTOM_PROPERTIES.Length / 7 ];
            for ( int i = 0; i < CUSTOM_PROPERTIES.Length; i += 7 )
                arrNames[ i / 7 ] = (string)CUSTOM_PROPERTIES[ i ];

            return cachedCustomPropertyNames = arrNames;
        }

        // Added GetCustomPropertyName that takes in a CachedProperty and returns the name of the property.
        // 
        internal static string GetCustomPropertyName( CachedProperty prop )
        {
            string[] arrNames = GetCustomPropertyNames( );

            return arrNames[ (int)prop ];
        }

        private static object[] GetCustomPropertiesInfo( )
        {
            // Note this needs to be sync'ed with the cached property enum. Any additions or reordering of
            // the properties in here need to be done in the enum and vice versa.
            Object[] CUSTOM_PROPERTIES = 
				{
					"ImageTransparentColor", typeof(Color), Color.Empty, null, null, ComponentType.All, "LD_UltraTabControlBase_P_ImageTransparentColor",
					"ScrollArrowStyle", typeof(ScrollArrowStyle), ScrollArrowStyle.Default, null, null, ComponentType.All, "LD_UltraTabControlBase_P_ScrollArrowStyle",
					"ShowPartialTabs", typeof(DefaultableBoolean), DefaultableBoolean.Default, null, null, ComponentType.All, "LD_UltraTabControlBase_P_ShowPartialTabs",
					"Style", typeof(UltraTabControlStyle), UltraTabControlStyle.Default, null, null, ComponentType.All, "LD_UltraTabControlBase_P_Style",
					"ViewStyle", typeof(ViewStyle), ViewStyle.Default, null, null, ComponentType.All, "LD_UltraTabControlBase_P_ViewStyle",
					"UseHotTracking", typeof(DefaultableBoolean), DefaultableBoolean.Default, null, null, ComponentType.All, "LD_UltraTabControlBase_P_UseHotTracking",
				};

            return CUSTOM_PROPERTIES;
        }

        internal static AppStyleProperty[] GetCustomProperties( ComponentType component )
        {
            Object[] CUSTOM_PROPERTIES = GetCustomPropertiesInfo();

            // component relevant
            ArrayList customPropsArray = new ArrayList( );
            for ( int i = 0; i < CUSTOM_PROPERTIES.Length; i += 7 )
            {
                ComponentType category = (ComponentType)CUSTOM_PROPERTIES[ 5 + i ];

                if ( 0 != ( component & category ) )
                {
                    string itemName = (string)CUSTOM_PROPERTIES[i];
                    Type itemType = (Type)CUSTOM_PROPERTIES[ 1 + i];
                    object defaultValue = CUSTOM_PROPERTIES[ 2 + i ];
                    AppStylePropertyConverter conv = (AppStylePropertyConverter)CUSTOM_PROPERTIES[ 3 + i ];
                    ValueConstraint constraint = (ValueConstraint)CUSTOM_PROPERTIES[ 4 + i ];

                    AppStyleProperty itemProperty = new AppStyleProperty( itemName, itemType, conv );
                    itemProperty.DefaultValue = defaultValue;
                    itemProperty.Constraint = constraint;

                    string szDesription = (string)CUSTOM_PROPERTIES[ 6 + i];
                    if ( null != szDesription && 0 < szDesription.Length )
                        itemProperty.Description = SR.GetString( szDesription );

                    customPropsArray.Add( itemProperty );
                }
            }

            return (AppStyleProperty[])customPropsArray.ToArray( typeof( AppStyleProperty ) );	
        }

        #region ResolveAppearance

        internal static void ResolveAppearance( UIRole role, RoleState state, ref AppearanceData appData, ref AppearancePropFlags flags )
        {
            if ( null != role )
                role.ResolveAppearance( ref appData, ref flags, state );
        }

        internal static void ResolveAppearance( UltraControlBase ultraCtrl, AppearanceBase controlAppearance, Role eRole, RoleState state, ref AppearanceData appData, ref AppearancePropFlags flags )
        {
            ResolutionOrderInfo resOrder;
            UIRole role = GetRole( ultraCtrl, eRole, out resOrder );

            ResolveAppearance( controlAppearance, role, state, resOrder, ref appData, ref flags );
        }

        internal static void ResolveAppearance( AppearanceBase controlAppearance, UIRole role, RoleState state, ResolutionOrderInfo order, ref AppearanceData appData, ref AppearancePropFlags flags )
        {
            if ( order.UseStyleBefore && null != role )
                role.ResolveAppearance( ref appData, ref flags, state );

            if ( order.UseControlInfo && null != controlAppearance )
                controlAppearance.MergeData( ref appData, ref flags );

            if ( order.UseStyleAfter && null != role )
                role.ResolveAppearance( ref appData, ref flags, state );
        }

        internal static bool HasAppearance( UIRole role, RoleState state )
        {
            return null != role && role.HasAppearance( state );
        }

        #endregion // ResolveAppearance

        #region GetComponentType

        internal static int GetIndex( ComponentType componentType )
        {
            int iComp = (int)componentType;
            int i = 0;

            for ( ; i < 32; i++ )
            {
                if ( 0 != ( 1 & ( iComp >> i ) ) )
                    break;
            }

            return i;
        }

        internal static void DebugComponents( ComponentType componentType )
        {
            // ensure that the order of the sub-array exactly parallels that of the ComponentType
            //
#if DEBUG
            if (((int)componentType) != 1 << GetIndex(componentType))
                Debug.Fail("Please keep StyleUtils.COMPONENTS in sync with the StyleUtils.ComponentType enum.");

            int lastBit = -1;

            for (int i = 0; i < COMPONENTS.Length; i += COMPONENTS_STEP)
            {
                int bit = GetIndex((ComponentType)COMPONENTS[i]);

                if (bit <= lastBit)
                    Debug.Fail("Please keep StyleUtils.COMPONENTS in sync with the StyleUtils.ComponentType enum.");
                
                lastBit = bit;
            }
#endif
        }

        #endregion // GetComponentType

        #region GetComponentName

        internal static string GetComponentName( ComponentType componentType )
        {
            DebugComponents( componentType );

            return (string)COMPONENTS[ GetIndex( componentType ) * COMPONENTS_STEP + 1 ];
        }

        #endregion // GetComponentName

        #region GetComponentType

        internal static Type GetComponentType( ComponentType componentType )
        {
            DebugComponents(componentType);

            return (Type)COMPONENTS[GetIndex(componentType) * COMPONENTS_STEP + 2];
        }

        #endregion // GetComponentType

        #region GetMainRole

        internal static Role GetMainRole( ComponentType componentType )
        {
            DebugComponents( componentType );

            return (Role)COMPONENTS[GetIndex( componentType ) * COMPONENTS_STEP + 7];
        }

        // GetMainRole
        //
        internal static UIRole GetMainRole( UltraControlBase ultraCtrl )
        {
            WinTabRole componentRole = GetComponentRole( ultraCtrl ) as WinTabRole;

            if ( null == componentRole )
                return null;

            return GetRole( componentRole, GetMainRole( componentRole.ComponentType ) );
        }

        internal static Role GetMainRoleEnum( UltraControlBase ultraCtrl )
        {
            WinTabRole componentRole = GetComponentRole( ultraCtrl ) as WinTabRole;

            if ( null != componentRole )
                return GetMainRole( componentRole.ComponentType );

            return Role.TabControlBase;
        }

        #endregion // GetMainRole

        #region GetComponentEditorType

        internal static Type GetComponentEditorType( ComponentType componentType )
        {
            DebugComponents( componentType );

            return (Type)COMPONENTS[ GetIndex( componentType ) * COMPONENTS_STEP + 3 ];
        }

        #endregion // GetComponentEditorType

        #region UseScrollbars / UseToolTips

        internal static bool UseScrollbars( ComponentType componentType )
        {
            DebugComponents( componentType );

            return (bool)COMPONENTS[ GetIndex( componentType ) * COMPONENTS_STEP + 4 ];
        }

        // UseToolTips
        //
        internal static bool UseToolTips( ComponentType componentType )
        {
            DebugComponents( componentType );

            return (bool)COMPONENTS[ GetIndex( componentType ) * COMPONENTS_STEP + 5 ];
        }


        #endregion // UseScrollbars / UseToolTips

        #region GetSupportedProperties

        internal static SupportedComponentProperties GetSupportedProperties( ComponentType componentType )
        {
            DebugComponents( componentType );

            return (SupportedComponentProperties)COMPONENTS[ GetIndex( componentType ) * COMPONENTS_STEP + 6 ];
        }

        #endregion GetSupportedProperties

        #region GetRoleDefinitions

        internal static UIRoleDefinition[] GetRoleDefinitions( ComponentType matchComponent )
        {
            UIRoleDefinition[] roleDefs;
            string[] roleNames;
            GetRolesHelper( out roleNames, out roleDefs, matchComponent, false, true );

            return roleDefs;
        }

        #endregion // GetRoleDefinitions

        #region GetRoleNames

        internal static string[] GetRoleNames( ComponentType matchComponent )
        {
            UIRoleDefinition[] roleDefs;
            string[] roleNames;
            GetRolesHelper( out roleNames, out roleDefs, matchComponent, true, false );

            return roleNames;
        }

        #endregion // GetRoleNames

        #region GetRoleName

        internal static string GetRoleName( Role eRole )
        {
            for ( int i = 0; i < ROLES.Length; i += ROLES_STEP )
            {
                if ( eRole == (Role)ROLES[i + ROLES_ROLE_ENUM] )
                    return (string)ROLES[ i + ROLES_ROLE_NAME ];
            }

            Debug.Assert( false, "No such role" );
            return null;
        }

        #endregion GetRoleName

        #region Combine

        internal static string[] Combine( string[] arr1, string[] arr2 )
        {
            if ( arr1 == null || arr1.Length == 0 )
                return arr2;

            if ( arr2 == null || arr2.Length == 0 )
                return arr1;

            string[] sharedObjects = new string[ arr1.Length + arr2.Length ];

            int index = 0;
            for ( int i = 0; i < arr1.Length; ++i )
                sharedObjects[ index++ ] = arr1[i];

            for ( int i = 0; i < arr2.Length; ++i )
                sharedObjects[ index++ ] = arr2[i];

            return sharedObjects;
        }

        #endregion Combine

        #region GetRoleNames

        internal static string[] GetRoleNames( Role[] roles )
        {
            string[] roleNames = new string[ roles.Length ];

            for ( int i = 0; i < roles.Length; ++i )
            {
                roleNames[ i ] = GetRoleName( roles[ i ] );
            }

            return roleNames;
        }

        #endregion // GetRoleNames

        #region GetSharedObjects

        internal static string[] GetSharedObjects( ComponentType componentType )
        {
            DebugComponents( componentType );

            return (string [])COMPONENTS[ GetIndex( componentType ) * COMPONENTS_STEP + 8 ];
        }

        #endregion GetSharedObjects

        #region GetSortedRoleNamesForCaching

        internal static string[] GetSortedRoleNamesForCaching()
        {
            string[] sortedRoles = new string[ROLES.Length / ROLES_STEP];

            for ( int i = 0; i < ROLES.Length; i += ROLES_STEP )
            {
                Role roleEnum = (Role)ROLES[ i + ROLES_ROLE_ENUM ];
                string roleName = (string)ROLES[ i + ROLES_ROLE_NAME ];

                int roleVal = (int)roleEnum;

                if ( roleVal >= 0 && roleVal < sortedRoles.Length && null == sortedRoles[roleVal] )
                    sortedRoles[ roleVal ] = roleName;
            }

            return sortedRoles;
        }

        #endregion // GetSortedRoleNamesForCaching
	
        #region GetRolesHelper
	
        internal static void GetRolesHelper( out string[] roleNames, out UIRoleDefinition[] roleDefs, ComponentType matchComponent, bool getRoleNames, bool getRoleDefs )
        {
            System.Collections.ArrayList arrRoleDefs = getRoleDefs ? new System.Collections.ArrayList() : null;
            System.Collections.ArrayList arrRoleNames = getRoleNames ? new System.Collections.ArrayList() : null;

            for ( int i = 0; i < ROLES.Length; i += ROLES_STEP )
            {
                ComponentType roleComponents = (ComponentType)ROLES[ i + ROLES_ASSOCIATED_COMPONENTS ];
                if ( 0 != ( matchComponent & roleComponents ) )
                {
                    Role roleEnum = (Role)ROLES[ i + ROLES_ROLE_ENUM ];
                    string roleName = (string)ROLES[ i + ROLES_ROLE_NAME ];

                    // We already have the default values in the ROLES array so get those properties from there since
                    // there is no need to go and get the roles each time.
                    // 

                    // get the base role 
                    object basedOn = ROLES[ i + ROLES_BASE_ROLE_NAME ];
                    string baseRoleName = basedOn is Role ? GetRoleName( (Role)basedOn ) : (string)ROLES[ i + ROLES_BASE_ROLE_NAME ];

                    RoleState states = (RoleState)ROLES[ i + ROLES_STATES ];
                    SupportedRoleProperties supportedProps = (SupportedRoleProperties)ROLES[ i + ROLES_SUPPORTED_PROPERTIES ];

                    // We do not want to create a new definition each time since reference equality is used
                    // to determine equality in the method that calculates the difference between two definitions.
                    // We create it on the fly only when someone asks for it; the ComponentRole class stores
                    // the ones we give out in a WeakReference table for just this purpose.
                    //
                    if (arrRoleDefs != null)
                    {
                        UIRoleDefinition uiRoleDef = new UIRoleDefinition(roleName, baseRoleName, states, supportedProps);
                        arrRoleDefs.Add(uiRoleDef);
                    }

                    if ( arrRoleNames != null )
                        arrRoleNames.Add( roleName );
                }
            }

            roleDefs = arrRoleDefs != null ? (UIRoleDefinition [])arrRoleDefs.ToArray( typeof( UIRoleDefinition ) ) : null;
            roleNames = arrRoleNames != null ? (string [])arrRoleNames.ToArray( typeof( string ) ) : null;
        }

        #endregion // GetRolesHelper

        #region GetSharedObjects

        internal static bool IsHottracking( System.Windows.Forms.Control ctrl )
        {
            if ( null == ctrl || false == ctrl.Enabled )
                return false;

            Point pt = ctrl.PointToClient( System.Windows.Forms.Control.MousePosition );
            return ctrl.ClientRectangle.Contains( pt );
        }

        #endregion GetSharedObjects

        #region HasFontData

        // Added a generic way to check for the style specific font.
        //
        internal static bool HasFontData(UltraControlBase ultraCtrl, AppearanceBase controlAppearance, Role eRole, RoleState state)
        {
            AppearanceData appData = new AppearanceData();
            AppearancePropFlags fontFlags = AppearancePropFlags.FontData | AppearancePropFlags.FontName | AppearancePropFlags.FontSize | AppearancePropFlags.FontSizeDelta | AppearancePropFlags.FontSize;
            AppearancePropFlags flags = fontFlags;

            ResolveAppearance(ultraCtrl, controlAppearance, eRole, state, ref appData, ref flags);

            return appData.HasFontData && appData.HasPropertyBeenSet(fontFlags);
        }

        #endregion //HasFontData

        #region GetTabItemRole

        // ---------------------------------------------------------------------------
        internal static Role GetTabItemRole( UltraTabControlBase tabCtrl )
        {

            switch ( tabCtrl.TabOrientation )
            {
                case TabOrientation.Default:
                case TabOrientation.TopLeft:
                case TabOrientation.TopRight:
                    return Role.TabItemHorizontalTop;

                case TabOrientation.BottomLeft:
                case TabOrientation.BottomRight:
                    return Role.TabItemHorizontalBottom;

                case TabOrientation.LeftTop:
                case TabOrientation.LeftBottom:
                    return Role.TabItemVerticalLeft;

                case TabOrientation.RightTop:
                case TabOrientation.RightBottom:
                    return Role.TabItemVerticalRight;
            }

            return Role.TabItemHorizontalTop;
        }

        #endregion // GetTabItemRole

        #region GetItemAreaRole

        internal static Role GetItemAreaRole( UltraTabControlBase tabCtrl )
        {

            switch ( tabCtrl.TabOrientation )
            {
                case TabOrientation.Default:
                case TabOrientation.TopLeft:
                case TabOrientation.TopRight:
                    return Role.ItemAreaHorizontalTop;

                case TabOrientation.BottomLeft:
                case TabOrientation.BottomRight:
                    return Role.ItemAreaHorizontalBottom;

                case TabOrientation.LeftTop:
                case TabOrientation.LeftBottom:
                    return Role.ItemAreaVerticalLeft;

                case TabOrientation.RightTop:
                case TabOrientation.RightBottom:
                    return Role.ItemAreaVerticalRight;
            }

            return Role.ItemAreaHorizontalTop;
        }

        #endregion // GetItemAreaRole
        // ---------------------------------------------------------------------------

        #region ViewStyleToUltraTabViewStyle

        internal static ViewStyle ViewStyleToViewStyle( Infragistics.Win.AppStyling.ViewStyle viewStyle )
        {

            switch ( viewStyle )
            {
                case Infragistics.Win.AppStyling.ViewStyle.Office2003:
                    return ViewStyle.Office2003;

                case Infragistics.Win.AppStyling.ViewStyle.Standard:
                    return ViewStyle.Standard;

                case Infragistics.Win.AppStyling.ViewStyle.VisualStudio2005:
                    return ViewStyle.VisualStudio2005;

                case Infragistics.Win.AppStyling.ViewStyle.Office2007:
                case Infragistics.Win.AppStyling.ViewStyle.Office2010:
                    return ViewStyle.Office2007;

                default:
                    return ViewStyle.Default;
            }
		}

		#endregion // ViewStyleToUltraTabViewStyle

		#endregion Common Methods
	}
	
}
