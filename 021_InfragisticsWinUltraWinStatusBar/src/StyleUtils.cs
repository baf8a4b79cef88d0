/*
 * Describes the status bar's application-styling roles and its two custom properties as flat
 * object tables. It turns those tables into the role, property and component definitions that
 * UltraWinStatusBarAssemblyStyleInfo hands to the styling framework. It also caches resolved
 * property values in numbered slots on the status bar's component role. A lookup reads the slot
 * first; on a miss, the style value, the control's value, the default and the resolved value go to
 * ComponentRole.CachePropertyValue. With no component role, the code falls back to
 * ResolveValueHelper and caches nothing. Custom properties take slots 0 and 1 and cached
 * properties slots 2 to 18, and DirtyCachedPropertyVals clears them all.
 */
using System;
using System.Text;
using System.Diagnostics;

using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Shared;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.UltraWinStatusBar;


namespace Infragistics.Win.UltraWinStatusBar 
{
	/// <summary>
	/// Utility methods used with styles
	/// </summary>
	internal class StyleUtils
	{
        /// <summary>
        /// Used both as the role name in the StatusBar row and as the name of the single component
        /// definition built in GetComponents.
        /// </summary>
        internal const string UltraStatusBarRoleName = "UltraStatusBar";

        #region Roles

		// enum representing roles
		internal enum Role : int 
		{
            /// <summary>
            /// Members follow the row order of GetRoleInfo. GetRole passes a member's integer
            /// value, so a new role needs a row in GetRoleInfo at the matching position.
            /// </summary>
            StatusBar,
            Panel,
            Button,
            PanelButtonElement,
            PanelStateButtonElement,
            PanelMdiButton,
            SizeGrip,
            PanelAutoStatusText,
            PanelButton,
            PanelCharacterPosition,
            PanelCursorPosition,
            PanelControlContainer,
            PanelDate,
            PanelKeyState,
            PanelMarquee,
            PanelMdiList,
            PanelProgress,
            PanelStateButton,
            PanelText,
            PanelTime,
           
            PanelSplitter,
            
            ProgressBar,
            NotificationBadge
		}

        // indexes into the roles that specify the info for each role
        internal const int ROLES_STEP           = 5;
        /// <summary>
        /// Offsets within one five-entry row of GetRoleInfo. Role n's row starts at n * ROLES_STEP;
        /// for example, Role.Button (2) starts at index 10 and its name is at 11.
        /// </summary>
        internal const int ROLES_ROLE_ENUM      = 0;
        internal const int ROLES_ROLE_NAME      = ROLES_ROLE_ENUM + 1;
        internal const int ROLES_BASE_ROLE_NAME = ROLES_ROLE_ENUM + 2;
        internal const int ROLES_STATES         = ROLES_ROLE_ENUM + 3;
        internal const int ROLES_SUPPORTED_PROPS = ROLES_ROLE_ENUM + 4;

        // indexes into custom props
        internal const int PROPS_STEP           = 6; 
        /// <summary>
        /// Offsets within one six-entry row of GetCustomPropertiesInfo. ViewStyle (1) starts at
        /// index 6 and its description resource key is at 11.
        /// </summary>
        internal const int PROPS_PROP_NAME      = 0;
        internal const int PROPS_PROP_TYPE      = PROPS_PROP_NAME + 1;
        internal const int PROPS_PROP_DEFAULT   = PROPS_PROP_NAME + 2;
        internal const int PROPS_PROP_CONVERTER = PROPS_PROP_NAME + 3;
        internal const int PROPS_PROP_CONSTRAINT= PROPS_PROP_NAME + 4;
        internal const int PROPS_PROP_DESC      = PROPS_PROP_NAME + 5;

        internal enum CustomProperty
        {
            /// <summary>
            /// These values double as cache slots 0 and 1 on the component role and as row numbers
            /// in GetCustomPropertiesInfo.
            /// </summary>
            SizeGripVisible,
            ViewStyle,

            /// <summary>
            /// LastValue is 1, so CachedProperty numbering begins at 2.
            /// </summary>
            LastValue = ViewStyle
        }

        // The list of properties we want to cache. Their cache indexes follow
        // those of the custom properties.
        // 
        internal enum CachedProperty
        {
            /// <summary>
            /// Numbering continues after the custom properties so both enums share one slot range.
            /// BorderStatusBar is slot 2 and BorderPanelTime is slot 18, which gives the 19 slots
            /// UltraStatusBarRole sets through PropertiesCacheCount.
            /// </summary>
            BorderStatusBar = (int)StyleUtils.CustomProperty.LastValue + 1,
            ButtonStyleMdiList,
            ButtonStyleStateButtonPanel,
            ButtonStyleButtonPanel,
            BorderPanelAutoStatusText,
            BorderPanelButton,
            BorderPanelCharacterPosition,
            BorderPanelCursorPosition,
            BorderPanelControlContainer,
            BorderPanelDate,
            BorderPanelKeyState,
            BorderPanelMarquee,
            BorderPanelMdiList,
            BorderPanelProgress,
            BorderPanelStateButton,
            BorderPanelText,
            BorderPanelTime,
            LastValue = BorderPanelTime
        }

		// constructor...
		private StyleUtils( ) {}

        #endregion // Roles

        #region Role Caching

        #region CacheBorderStylePropertyValue

        /// <summary>
        /// Takes the style value from the role's border style, which is Default when the component
        /// role has no such role. UIElementBorderStyle.Default is the value treated as unset.
        /// </summary>
        internal static object CacheBorderStylePropertyValue(UltraStatusBar statusBar, StyleUtils.CachedProperty prop,
            StyleUtils.Role role, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal)
        {
            UIElementBorderStyle styleValue = StyleUtils.GetRoleBorderStyle( statusBar, role );

            return StyleUtils.CachePropertyValue(statusBar, prop, styleValue, controlVal, UIElementBorderStyle.Default, resolveVal);
        }

        #endregion // CacheBorderStylePropertyValue

        #region CacheButtonStylePropertyValue
        
        /// <summary>
        /// Works like the border variant, with UIElementButtonStyle.Default treated as the unset
        /// value.
        /// </summary>
        internal static object CacheButtonStylePropertyValue(UltraStatusBar statusBar, StyleUtils.CachedProperty prop,
            StyleUtils.Role role, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal)
        {
            UIRole uiRole = StyleUtils.GetRole(statusBar, role);
            // Obtain the hot tracking button style from the role since the role can be queried
            // to provide this style in case the style isn't explicitly set.
            //
            UIElementButtonStyle styleValue = uiRole.GetButtonStyle(statusBar.ComponentRole);

            return CachePropertyValue(statusBar, prop, styleValue, controlVal, UIElementButtonStyle.Default, resolveVal);
        }

        #endregion // CacheButtonStylePropertyValue

        #region CachePropertyValue

        /// <summary>
        /// Overload for CachedProperty slots, where the slot number is the enum's integer value.
        /// With no status bar or no component role, nothing is stored and only the default
        /// substitution runs.
        /// </summary>
        internal static object CachePropertyValue(UltraStatusBar statusBar, StyleUtils.CachedProperty prop,
            object styleValue, object controlVal, object defVal, object resolveVal)
        {
            ComponentRole ciRole = statusBar != null ? statusBar.ComponentRole : null;

            if (null != ciRole)
                return ciRole.CachePropertyValue(styleValue, controlVal, defVal, resolveVal, (int)prop);
            else
                return ResolveValueHelper(controlVal, defVal, resolveVal);

        }
        
        /// <summary>
        /// Returns resolveVal when val equals defVal by object.Equals, unless defVal and resolveVal
        /// are the same object; otherwise returns val. For example, val Default with defVal Default
        /// and resolveVal X gives X, while any non-default val comes back unchanged.
        /// </summary>
        private static object ResolveValueHelper(object val, object defVal, object resolveVal)
        {
            if (defVal != resolveVal && object.Equals(val, defVal))
                return resolveVal;

            return val;
        }

        /// <summary>
        /// This shared method caches a property value
        /// </summary>
        /// <param name="statusBar">The status bar whose (ComponentRole)ciRole is to be used to cache the value in</param>
        /// <param name="prop">The custom property value to cache.</param>
        /// <param name="styleValue">Value of the style we'll be using to cache in.</param>
        /// <param name="controlVal">The value of the property on the object</param>
        /// <param name="defVal">The default value of the property</param>
        /// <param name="resolveVal">The value to use if val is the Default</param>
        /// <returns>The value that was stored in the cache. This is not necessarily the value of val if val 
        /// was the default (in which case the value stored in the cache will be that of resolveVal). </returns>
        internal static object CachePropertyValue( UltraStatusBar statusBar, StyleUtils.CustomProperty prop, object styleValue, 
            object controlVal, object defVal, object resolveVal )
        {
            // Mirrors the CachedProperty overload; the only difference is that custom properties
            // use slots 0 and 1.
            ComponentRole ciRole = statusBar != null ? statusBar.ComponentRole : null;
			
            if ( null != ciRole )
				return ciRole.CachePropertyValue(styleValue, controlVal, defVal, resolveVal, (int)prop);
            else
                return ResolveValueHelper( controlVal, defVal, resolveVal );
        }

        /// <summary>
        /// This shared method caches a property value by first getting the property value
        /// from the custom property role, which is determined by the prop parameter.
        /// </summary>
        /// <param name="statusBar">The status bar whose (ComponentRole)ciRole is to be used to cache the value in</param>
        /// <param name="prop">The custom property value to cache.</param>
        /// <param name="controlVal">The value of the property on the object</param>
        /// <param name="defVal">The default value of the property</param>
        /// <param name="resolveVal">The value to use if val is the Default</param>
        /// <returns>The value that was stored in the cache. This is not necessarily the value of val if val 
        /// was the default (in which case the value stored in the cache will be that of resolveVal). </returns>
		internal static object CachePropertyValue( UltraStatusBar statusBar, StyleUtils.CustomProperty prop, object controlVal,
            object defVal, object resolveVal )
        {
            ComponentRole ciRole = statusBar != null ? statusBar.ComponentRole : null;

            if ( null != ciRole )
            {
                // Looks up the style value by the property's registered name. When the style
                // doesn't define the property, null goes through as the style value.
                string propName = StyleUtils.GetCustomPropertyName( prop );

                object styleValue = null;
                if ( ciRole.HasProperty( propName ) )
                    styleValue = ciRole.GetProperty( propName );

                return ciRole.CachePropertyValue( styleValue, controlVal, defVal, resolveVal, (int)prop );
            }
            else
                return ResolveValueHelper( controlVal, defVal, resolveVal );
        }

        #endregion // CachePropertyValue

        #region OutputUnsetCachedProps
        
        /// <summary>
        /// Because of the Conditional attribute, calls to this method are compiled only in DEBUG
        /// builds.
        /// </summary>
        [Conditional("DEBUG")]
        internal static void OutputUnsetCachedProps(ComponentRole role, int indexBeingSet)
        {
            System.Text.StringBuilder builder = new StringBuilder();

            int i;
            object tempObject;
            // Gathers the cache slots, other than indexBeingSet, that hold no value yet, separated
            // by commas.
            for (i = 0; i < role.PropertiesCacheCount; i++)
            {
                if (i == indexBeingSet)
                    continue;

                if (!role.GetCachedProperty(i, out tempObject))
                {
                    if (builder.Length > 0)
                        builder.Append(",");

                    object propDescription = (StyleUtils.CustomProperty)i;
                    // i > 1 splits the two enums' slot ranges, so slot 1 is labelled ViewStyle and
                    // slot 2 BorderStatusBar.
                    if (i > 1)
                        propDescription = (StyleUtils.CachedProperty)i;

                    builder.Append(propDescription);
                }
            }

            if (builder.Length > 0)
            {
                builder.Insert(0, "Property Cache Missed:");
            }
        }
        #endregion // OutputUnsetCachedProps		

        #region DirtyCachedPropertyVals
        
        /// <summary>
        /// Empties every cached slot so later lookups miss and resolve again. Does nothing when
        /// there is no status bar or no component role.
        /// </summary>
        internal static void DirtyCachedPropertyVals(UltraStatusBar statusBar)
        {
            ComponentRole role = statusBar != null ? statusBar.ComponentRole : null;
            if (null != role)
            {
                role.ClearCachedPropertyValues();
            }
        }
        #endregion // DirtyCachedPropertyVals

        #region GetCachedPropertyVal
        
        internal static bool GetCachedPropertyVal(UltraStatusBar statusBar, StyleUtils.CustomProperty prop, out object val)
        {
            return GetCachedPropertyVal(statusBar, (int)prop, out val);
        }

        internal static bool GetCachedPropertyVal(UltraStatusBar statusBar, StyleUtils.CachedProperty prop, out object val)
        {
            return GetCachedPropertyVal(statusBar, (int)prop, out val);
        }

        /// <summary>
        /// Shared by both typed overloads. Reports a miss, with val set to null, when there is no
        /// status bar or no component role.
        /// </summary>
        private static bool GetCachedPropertyVal(UltraStatusBar statusBar, int prop, out object val)
        {
            ComponentRole role = statusBar != null ? statusBar.ComponentRole : null;
            if (null != role)
            {
                return role.GetCachedProperty(prop, out val);
            }
            else
            {
                val = null;
                return false;
            }
        }

        /// <summary>
        /// Returns the cached value on a hit. On a miss, it reads the style value, resolves it and
        /// stores it through the five-argument CachePropertyValue. Without a component role, every
        /// call misses and resolves again without storing anything.
        /// </summary>
        internal static object GetCachedPropertyVal(UltraStatusBar statusBar, StyleUtils.CustomProperty prop, object controlVal, object defVal, object resolveVal)
        {
            object val;
            bool success = GetCachedPropertyVal(statusBar, prop, out val);

            if ( !success )
                val = StyleUtils.CachePropertyValue( statusBar, prop, controlVal, defVal, resolveVal );

            return val;
        }
        #endregion // GetCachedPropertyVal

        #endregion // Role Caching		

        #region Shared Methods

        /// <summary>
        /// Reads the name entry of the property's six-entry row (6 equals PROPS_STEP); for example,
        /// ViewStyle (1) reads index 6. The table is built anew on each call.
        /// </summary>
        internal static string GetCustomPropertyName( StyleUtils.CustomProperty prop )
        {
            object[] props = GetCustomPropertiesInfo( );
            return (string)(props[( (int)prop ) * 6]);
        }

        // Returns the info for each custom property, PROPS_STEP entries per property:
        // name, type, default value, converter, constraint and description resource name.
        private static object[] GetCustomPropertiesInfo( )
        {
            // Two rows in CustomProperty order, each with a null converter and a null constraint.
            return new object[]
            {
                "SizeGripVisible", typeof( DefaultableBoolean ), DefaultableBoolean.Default, null, null, "LD_UltraStatusBar_P_SizeGripVisible",
                "ViewStyle", typeof( ViewStyle ), ViewStyle.Default, null, null, "LD_UltraStatusBar_P_ViewStyle"
            };
        }

        internal static UIRole GetRole(UltraStatusPanel panel, Role role)
        {
            ResolutionOrderInfo resOrder;
            return GetRole(panel, role, out resOrder);
        }

        /// <summary>
        /// Resolves through the panel's status bar, so the panel must belong to one.
        /// </summary>
        internal static UIRole GetRole( UltraStatusPanel panel, Role role, out ResolutionOrderInfo resOrder)
        {
			return GetRole(panel.UltraStatusBar, role, out resOrder);
        }

		internal static UIRole GetRole(UltraStatusBar statusBar, Role role)
        {
            ResolutionOrderInfo resOrder;
			return GetRole( statusBar, role, out resOrder );
        }

        /// <summary>
        /// Requires a non-null status bar with a component role, since neither is checked here.
        /// resOrder comes from that same component role.
        /// </summary>
        internal static UIRole GetRole( UltraStatusBar statusBar, Role role, out ResolutionOrderInfo resOrder)
        {
			ComponentRole compRole = statusBar.ComponentRole;
			resOrder = compRole.GetResolutionOrderInfo( );
			return compRole.GetRole( (int)role );
        }

		/// <summary>
		/// Returns Default when the component role has no UIRole for eRole.
		/// </summary>
		internal static UIElementBorderStyle GetRoleBorderStyle(UltraStatusBar statusBar, Role eRole)
        {
            UIRole role = GetRole(statusBar, eRole);

			if ( null == role )
				return UIElementBorderStyle.Default;

			return role.BorderStyle;
        }

        /// <summary>
        /// Unlike CacheButtonStylePropertyValue, passes null rather than the component role to
        /// GetButtonStyle.
        /// </summary>
        internal static UIElementButtonStyle GetRoleButtonStyle(UltraStatusBar statusBar, Role eRole)
        {
            UIRole role = GetRole(statusBar, eRole);

			if ( null == role )
				return UIElementButtonStyle.Default;

			return role.GetButtonStyle( null );
        }

        #endregion // Shared Methods

        #region Role Info

        // Returns the info for each role, ROLES_STEP entries per role:
        // role enum, role name, base role name, supported states and supported properties.
        private static object[] GetRoleInfo( )
        {
            // State sets shared by the rows. Non-interactive parts take only Normal, buttons add
            // hot-tracked and pressed, and state buttons and the MDI button also add checked,
            // unchecked and indeterminate.
            RoleState[] normalStates = new RoleState[] { RoleState.Normal };
            RoleState[] buttonStates = new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed };
            RoleState[] stateButtonStates = new RoleState[]
            {
                RoleState.Normal, RoleState.HotTracked, RoleState.Pressed,
                RoleState.Checked, RoleState.Unchecked, RoleState.Indeterminate
            };

            // 23 rows of five entries (115 in all), in Role order. Each row holds the role enum,
            // the registered name, the base role name, the states and the supported properties.
            // Panel kinds name StatusBarPanel as their base and button elements name
            // StatusBarButton, both of which are defined in earlier rows.
            return new object[]
            {
                Role.StatusBar, UltraStatusBarRoleName, "ControlArea", normalStates, SupportedRoleProperties.BorderStyle,
                Role.Panel, StatusBarUIRoleNames.Panel, "Base", normalStates, SupportedRoleProperties.BorderStyle,
                Role.Button, StatusBarUIRoleNames.Button, "Button", buttonStates, SupportedRoleProperties.ButtonStyle,
                Role.PanelButtonElement, StatusBarUIRoleNames.PanelButtonElement, StatusBarUIRoleNames.Button, buttonStates, SupportedRoleProperties.ButtonStyle,
                Role.PanelStateButtonElement, StatusBarUIRoleNames.PanelStateButtonElement, StatusBarUIRoleNames.Button, stateButtonStates, SupportedRoleProperties.ButtonStyle,
                Role.PanelMdiButton, StatusBarUIRoleNames.PanelMdiButton, StatusBarUIRoleNames.Button, stateButtonStates, SupportedRoleProperties.ButtonStyle,
                Role.SizeGrip, StatusBarUIRoleNames.SizeGrip, "Base", normalStates, SupportedRoleProperties.None,
                Role.PanelAutoStatusText, StatusBarUIRoleNames.PanelAutoStatusText, StatusBarUIRoleNames.Panel, normalStates, SupportedRoleProperties.BorderStyle,
                Role.PanelButton, StatusBarUIRoleNames.PanelButton, StatusBarUIRoleNames.Panel, normalStates, SupportedRoleProperties.BorderStyle | SupportedRoleProperties.ButtonStyle,
                Role.PanelCharacterPosition, StatusBarUIRoleNames.PanelCharacterPosition, StatusBarUIRoleNames.Panel, normalStates, SupportedRoleProperties.BorderStyle,
                Role.PanelCursorPosition, StatusBarUIRoleNames.PanelCursorPosition, StatusBarUIRoleNames.Panel, normalStates, SupportedRoleProperties.BorderStyle,
                Role.PanelControlContainer, StatusBarUIRoleNames.PanelControlContainer, StatusBarUIRoleNames.Panel, normalStates, SupportedRoleProperties.BorderStyle,
                Role.PanelDate, StatusBarUIRoleNames.PanelDate, StatusBarUIRoleNames.Panel, normalStates, SupportedRoleProperties.BorderStyle,
                Role.PanelKeyState, StatusBarUIRoleNames.PanelKeyState, StatusBarUIRoleNames.Panel, normalStates, SupportedRoleProperties.BorderStyle,
                Role.PanelMarquee, StatusBarUIRoleNames.PanelMarquee, StatusBarUIRoleNames.Panel, normalStates, SupportedRoleProperties.BorderStyle,
                Role.PanelMdiList, StatusBarUIRoleNames.PanelMdiList, StatusBarUIRoleNames.Panel, normalStates, SupportedRoleProperties.BorderStyle,
                Role.PanelProgress, StatusBarUIRoleNames.PanelProgress, StatusBarUIRoleNames.Panel, normalStates, SupportedRoleProperties.BorderStyle,
                Role.PanelStateButton, StatusBarUIRoleNames.PanelStateButton, StatusBarUIRoleNames.Panel, normalStates, SupportedRoleProperties.BorderStyle | SupportedRoleProperties.ButtonStyle,
                Role.PanelText, StatusBarUIRoleNames.PanelText, StatusBarUIRoleNames.Panel, normalStates, SupportedRoleProperties.BorderStyle,
                Role.PanelTime, StatusBarUIRoleNames.PanelTime, StatusBarUIRoleNames.Panel, normalStates, SupportedRoleProperties.BorderStyle,
                Role.PanelSplitter, StatusBarUIRoleNames.PanelSplitter, "SplitterBar", normalStates, SupportedRoleProperties.None,
                Role.ProgressBar, StatusBarUIRoleNames.ProgressBar, "Base", normalStates, SupportedRoleProperties.None,
                Role.NotificationBadge, StatusBarUIRoleNames.PanelNotificationBadge, "NotificationBadge", normalStates, SupportedRoleProperties.BorderStyle
            };
        }

        // Returns the names of all the roles we'd like to use
        internal static string[] GetRoleNames( )
        {
            object[] info = GetRoleInfo( );
            // 115 entries / 5 gives 23 names, one per Role member.
            string[] names = new string[info.Length / StyleUtils.ROLES_STEP];

            for ( int i = 0; i < info.Length; i += StyleUtils.ROLES_STEP )
            {
                string roleName = (string)info[ROLES_ROLE_NAME + i];
                // i / ROLES_STEP turns a row offset into its row number; for example, offset 10
                // fills name slot 2.
                names[i / StyleUtils.ROLES_STEP] = roleName;
            }

            return names;
        }

        internal static AppStyleProperty[]  GetCustomProperties( )
        {
            object[] props = GetCustomPropertiesInfo( );
            ArrayList list = new ArrayList( );

            // The literal 6 matches PROPS_STEP, so each pass reads one whole property row.
            for ( int i = 0; i < props.Length; i += 6 )
            {
                string       name      = (string)props[ i ];
                Type         type      = (Type)props[ 1 + i ];
                object       defVal    = props[ 2 + i ];
                // The null converter and constraint entries cast to null references.
                AppStylePropertyConverter      converter = (AppStylePropertyConverter)props[ 3 + i ];
                ValueConstraint constraint= (ValueConstraint)props[ 4 + i ];
                string       strResDesc= (string)props[ 5 + i ];

                AppStyleProperty pi = new AppStyleProperty( name, type, converter );

                pi.DefaultValue = defVal;
                pi.Constraint = constraint;

                // The row's last entry is a resource key, and the description text is fetched
                // through SR.
                pi.Description = SR.GetString( strResDesc );
                list.Add( pi );
            }

            return (AppStyleProperty[])list.ToArray( typeof( AppStyleProperty ) );
        }

		internal static UIRoleDefinition[] GetRoleDefinitions( )
        {
			ArrayList list = new ArrayList( );

            object[] info = GetRoleInfo( );
            for (int i = 0; i < info.Length; i += StyleUtils.ROLES_STEP)
            {
				StyleUtils.Role role = (StyleUtils.Role)info[ROLES_ROLE_ENUM + i];
				string roleName = (string)info[ROLES_ROLE_NAME + i];
				string baseRoleName = (string)info[ROLES_BASE_ROLE_NAME + i];

				RoleState[] states = (RoleState[])info[ROLES_STATES + i];
				SupportedRoleProperties supportedProps = (SupportedRoleProperties)info[ROLES_SUPPORTED_PROPS + i];
				// Folds the row's state array into one flag value starting from zero. For example,
				// the button set yields Normal | HotTracked | Pressed.
				RoleState allStates = (RoleState)0;
				for ( int j = 0; j < states.Length; j++ )
					allStates |= states[j];
					
                list.Add( new UIRoleDefinition( roleName, baseRoleName, allStates, supportedProps ) );
			}

			return (UIRoleDefinition[])list.ToArray( typeof( UIRoleDefinition ) );
		}

		/// <summary>
		/// Reads the ViewStyle custom property from the style. When it is absent or Default, maps
		/// the component role's app-styling view style onto the matching ViewStyle value. Returns
		/// null when there is no component role, or when the property is absent and the role's view
		/// style has no case here. A Default value with no matching case stays Default.
		/// </summary>
		internal static object GetViewStyle( ISupportAppStyling stylableObj, StyleUtils.CustomProperty viewStyleProp )
		{
			ComponentRole compRole = stylableObj.ComponentRole;
			object viewStyle = null;

			if (  null != compRole )
			{
				string propName = StyleUtils.GetCustomPropertyName( viewStyleProp );
					
				if ( compRole.HasProperty( propName ) )
					viewStyle = compRole.GetProperty( propName );

				if ( null == viewStyle || object.Equals( viewStyle, ViewStyle.Default ) )
				{
					switch ( compRole.ViewStyle )
					{
						case Infragistics.Win.AppStyling.ViewStyle.Office2007:
							viewStyle = ViewStyle.Office2007;
							break;
						case Infragistics.Win.AppStyling.ViewStyle.Office2003:
							viewStyle = ViewStyle.Office2003;
							break;						
						case Infragistics.Win.AppStyling.ViewStyle.VisualStudio2005:
							viewStyle = ViewStyle.VisualStudio2005;
							break;
						case Infragistics.Win.AppStyling.ViewStyle.Standard:
							viewStyle = ViewStyle.Standard;
							break;
					}
				}
			} 

			return viewStyle;
		}        
        #endregion // Role Info
    }

	/// <summary>
	/// Provides the application styling role and component definitions of the status bar assembly.
	/// </summary>
	public class UltraWinStatusBarAssemblyStyleInfo : AssemblyStyleInfo
	{
		/// <summary>
		/// Returns the role definitions used by the status bar.
		/// </summary>
		/// <returns>The role definitions.</returns>
		public override UIRoleDefinition[] GetRoles( )
		{
			// Role definitions come from the same table that supplies the related role names in
			// GetComponents, so the two lists stay in step.
			return StyleUtils.GetRoleDefinitions( );
		}

		/// <summary>
		/// Returns the component role definitions of the status bar.
		/// </summary>
		/// <returns>The component role definitions.</returns>
		public override ComponentRoleDefinition[] GetComponents( )
		{
			// The assembly exposes one component role, named UltraStatusBarRoleName and bound to
			// the UltraStatusBar type.
			ComponentRoleDefinition statusBarRole = 
				new ComponentRoleDefinition( StyleUtils.UltraStatusBarRoleName, typeof( UltraStatusBar ) );

			// Lists all 23 role names, in Role order, as roles the component uses.
			statusBarRole.RelatedRoles = StyleUtils.GetRoleNames( );

            // To support tooltip formatting.
            // 
            statusBarRole.UsesToolTips = true;

			// Registers SizeGripVisible and ViewStyle so a style can set them.
			statusBarRole.CustomProperties = StyleUtils.GetCustomProperties( );

			// Lets styles supply appearances and the custom properties above for the component.
			statusBarRole.SupportedProperties = SupportedComponentProperties.Appearance
				| SupportedComponentProperties.CustomProperties;

			return new ComponentRoleDefinition[] { statusBarRole };
		}
	}

}
