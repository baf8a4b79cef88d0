/*
 * Connects the tabbed MDI manager to application styling. Flat object tables describe each UI role
 * (five slots per row) and each custom style property (six slots per row), and from them the code
 * builds the role names, role definitions and property definitions that the styling system
 * requests. The caching helpers resolve a property from a style value, a control value, a default
 * and a fallback. They store the result in the manager's ComponentRole cache or in a tab group's
 * PropertyCache. Callers look a value up with GetCachedPropertyVal and compute it with
 * CachePropertyValue on a miss. DirtyCachedPropertyVals clears both caches so the next lookup
 * recomputes. When the manager has no component role, manager-level values are resolved through
 * ResolveValueHelper and nothing is cached.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Text;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.UltraWinTabbedMdi
{
    internal class StyleUtils
    {
		#region Constants

		/// <summary>
		/// This is the same name that UltraTabbedMdiManagerRole passes to its ComponentRole base
		/// constructor.
		/// </summary>
		internal const string UltraTabbedMdiManagerRoleName		= "UltraTabbedMdiManager";

		/// <summary>
		/// Each role row in GetRoleInfo takes five slots, and the offsets below pick a slot within
		/// a row. For example, the third row (TabItemHorzTop) starts at index 10, so its role name
		/// sits at index 11.
		/// </summary>
		internal const int ROLES_STEP				= 5;
		internal const int ROLES_ROLE_ENUM			= 0;
		internal const int ROLES_ROLE_NAME			= 1;
		internal const int ROLES_BASE_ROLE_NAME		= 2;
		internal const int ROLES_STATES				= 3;
		internal const int ROLES_SUPPORTED_PROPS	= 4;

		/// <summary>
		/// Each property row in GetCustomPropertiesInfo takes six slots. For example, ViewStyle is
		/// row 2, so it starts at index 12, its name is at 12 and its description key is at 17.
		/// </summary>
		internal const int PROPS_STEP				= 6;
		internal const int PROPS_PROP_NAME			= 0;
		internal const int PROPS_PROP_TYPE			= 1;
		internal const int PROPS_PROP_DEFAULT		= 2;
		internal const int PROPS_PROP_CONVERTER		= 3;
		internal const int PROPS_PROP_CONSTRAINT	= 4;
		internal const int PROPS_PROP_DESC			= 5;

		#endregion // Constants

		#region CachedProperty

		/// <summary>
		/// These are indexes into the manager's ComponentRole cache. They start where
		/// CustomProperty ends, so the two enums share one index range without overlap.
		/// </summary>
		internal enum CachedProperty
		{
			/// <summary>
			/// The value must stay above CustomProperty.LastValue. OutputUnsetCachedProps names any
			/// index above 2 as a CachedProperty.
			/// </summary>
			BorderSplitter					= 3, // UIElementBorderStyle

			/// <summary>
			/// UltraTabbedMdiManagerRole sizes its cache as LastValue + 1, which is 4 slots.
			/// LastValue must therefore equal the highest member.
			/// </summary>
			LastValue						= 3
		}

		#endregion // CachedProperty

		#region CustomProperty

		/// <summary>
		/// Each value is both a cache index and a row number in GetCustomPropertiesInfo, so the
		/// member order must match the table's row order.
		/// </summary>
		internal enum CustomProperty
		{
			TabStyle			= 0,

			HotTrack			= 1,

            ViewStyle			= 2, // ViewStyle

			/// <summary>
			/// OutputUnsetCachedProps uses this value as the boundary between CustomProperty and
			/// CachedProperty indexes.
			/// </summary>
			LastValue			= 2
		}

		#endregion // CustomProperty

		#region Role

		/// <summary>
		/// The values are passed as ints to ComponentRole.GetRole. The rows of GetRoleInfo, and
		/// therefore the names from GetRoleNames, follow this same order, so a member and its row
		/// have to be added or moved together.
		/// </summary>
		internal enum Role
		{
			TabItemVertLeft = 0,
			TabItemVertRight,
			TabItemHorzTop,
			TabItemHorzBottom,

			TabItemAreaVertLeft,
			TabItemAreaVertRight,
			TabItemAreaHorzTop,
			TabItemAreaHorzBottom,

			TabClientAreaVert,
			TabClientAreaHorz,

			SplitterBar,
			SplitterBarVert,
			SplitterBarHorz,

			CloseButton,
			TabItemCloseButton,
			SelectedTabItemCloseButton,
			HeaderAreaCloseButton,

			TabListButton,
		}

		#endregion // Role

		#region TabGroupCachedProperty

		/// <summary>
		/// These are indexes into a tab group's own PropertyCache, which is separate from the
		/// manager's cache indexes.
		/// </summary>
		internal enum TabGroupCachedProperty
		{
			TabStyle,
			TabButtonStyle,
			ButtonStyle
		}

		#endregion // TabGroupCachedProperty

		#region Private Variables

		/// <summary>
		/// Holds the number of TabGroupCachedProperty members, which is 3 here. The static
		/// constructor sets it.
		/// </summary>
		internal static readonly int TabGroupCachePropertyCount;

		#endregion // Private Variables

		#region CacheBorderStylePropertyValue

		/// <summary>
		/// Reads the role's border style and caches it in the manager slot given by prop.
		/// UIElementBorderStyle.Default serves as the "unset" value that resolveVal replaces.
		/// </summary>
		internal static object CacheBorderStylePropertyValue( UltraTabbedMdiManager manager, CachedProperty prop,
			Role role, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal )
		{
			// GetRoleBorderStyle returns Default when the component role yields no UIRole.
			UIElementBorderStyle styleVal = GetRoleBorderStyle( manager, role );
			return CachePropertyValue(manager, prop, styleVal, 
				controlVal, UIElementBorderStyle.Default, resolveVal);
		}

		#endregion // CacheBorderStylePropertyValue
		
		#region CacheButtonStylePropertyValue

		internal static object CacheButtonStylePropertyValue( UltraTabbedMdiManager manager, CachedProperty prop,
			Role role, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal )
		{
			// Unlike GetRoleButtonStyle, this passes the manager's own component role to
			// GetButtonStyle.
			UIElementButtonStyle styleVal = StyleUtils.GetRole( manager, role ).GetButtonStyle( manager.ComponentRole );
			return CachePropertyValue(manager, prop, styleVal, 
				controlVal, UIElementButtonStyle.Default, resolveVal);
		}

		#endregion // CacheButtonStylePropertyValue

        #region CacheButtonStylePropertyValue

        /// <summary>
        /// This tab-group overload stores the result in the tab group's PropertyCache instead of
        /// the manager's role cache.
        /// </summary>
        internal static object CacheButtonStylePropertyValue( MdiTabGroup tabGroup, TabGroupCachedProperty cacheProp
			, Role roleId, object controlVal, object fallbackVal )
		{
			// Resolves to UIElementButtonStyle.Default when there is no matching role.
			object styleVal = StyleUtils.GetRoleButtonStyle( tabGroup.Manager, roleId );
			return CachePropertyValue( tabGroup, cacheProp, styleVal, controlVal, UIElementButtonStyle.Default, fallbackVal );
		}

		#endregion // CacheButtonStylePropertyValue	
        
		#region CacheUnresolvedPropertyValue

		/// <summary>
		/// Passes defVal as the control, default and resolve value. The styling layer can still
		/// supply a value, but without a component role the result is simply defVal.
		/// </summary>
		internal static object CacheUnresolvedPropertyValue( UltraTabbedMdiManager manager, 
			CustomProperty prop, object defVal )
		{
			// Goes to the five-argument overload, which reads the style value by property name.
			return CachePropertyValue( manager, prop, defVal, defVal, defVal );
		}

		internal static object CacheUnresolvedPropertyValue( UltraTabbedMdiManager manager, 
			CachedProperty prop, object styleVal, object defVal )
		{
			// In this variant the caller supplies the style value, and defVal again fills the
			// control, default and resolve slots.
			return CachePropertyValue( manager, prop, styleVal, defVal, defVal, defVal );
		}

		#endregion // CacheUnresolvedPropertyValue

		#region CachePropertyValue

		/// <summary>
		/// With a component role, resolution and storage happen in role.CachePropertyValue under
		/// the int index of prop. Without one, the value is resolved with ResolveValueHelper and
		/// not cached, so every call recomputes it.
		/// </summary>
		internal static object CachePropertyValue( UltraTabbedMdiManager manager,
			CachedProperty prop, object styleValue, object controlVal, object defVal, object resolveVal )
		{
			ComponentRole role = GetComponentRole( manager );
			if ( null != role )
			{
				return role.CachePropertyValue( styleValue, 
					controlVal, defVal, resolveVal, (int)prop );
			}

			object val = ResolveValueHelper(controlVal, defVal, resolveVal);

			return val;
		}
		

		/// <summary>
		/// Returns resolveVal when val equals defVal, and otherwise returns val. For example,
		/// val=Default, defVal=Default, resolveVal=Solid gives Solid, while val=Raised stays
		/// Raised.
		/// </summary>
		private static object ResolveValueHelper( object val, object defVal, object resolveVal )
		{
			if (defVal != resolveVal)
			{
				// object.Equals instead of == to match the logic in Appearance class
				//
				if (object.Equals(val, defVal))
					val = resolveVal;
			}
			return val;
		}

		/// <summary>
		/// Works like the CachedProperty overload but is keyed by a CustomProperty index.
		/// </summary>
		internal static object CachePropertyValue( UltraTabbedMdiManager manager,
			CustomProperty prop, object styleValue, object controlVal, object defVal, object resolveVal )
		{
			ComponentRole role = GetComponentRole( manager );
			if ( null != role )
			{
				return role.CachePropertyValue(				                   
					styleValue, 
					controlVal, defVal, resolveVal, (int)prop );
			}

			object val = ResolveValueHelper( controlVal, defVal, resolveVal );

			return val;
		}

		/// <summary>
		/// Looks the style value up on the component role by the property's table name before
		/// caching.
		/// </summary>
		internal static object CachePropertyValue( UltraTabbedMdiManager manager,
			CustomProperty prop, object controlVal, object defVal, object resolveVal )
		{
			ComponentRole role = GetComponentRole( manager );
			if ( null != role )
			{
				// By calling HasProperty first we avoid the expensive exception in CompundComponentRole.GetProperty
				// from getting thrown
				string propName = StyleUtils.GetCustomPropertyName( prop );
				// The value stays null when the role does not define the property, so the style
				// side contributes nothing.
				object styleValue = null;
				if (role.HasProperty(propName))
					styleValue = role.GetProperty( propName );

				return role.CachePropertyValue(				                   
					styleValue, 
					controlVal, defVal, resolveVal, (int)prop);
			}

			object val = ResolveValueHelper( controlVal, defVal, resolveVal );

			return val;
		}
		
		#endregion // CachePropertyValue

		#region Overload to support caching properties in a MdiTabGroup

		/// <summary>
		/// Reads the style value from the manager's component role. That value stays null when the
		/// tab group has no manager or the manager has no role.
		/// </summary>
		internal static object CachePropertyValue( MdiTabGroup tabGroup,
			TabGroupCachedProperty prop, CustomProperty property, object controlVal, object defVal, object fallbackVal )
		{
			object styleValue = null;

			ComponentRole componentRole = tabGroup.Manager != null ? tabGroup.Manager.ComponentRole : null;
            if (componentRole != null)
			{
				// By calling HasProperty first we avoid the expensive exception in CompundComponentRole.GetProperty
				// from getting thrown
				string propName = StyleUtils.GetCustomPropertyName(property);
				if (componentRole.HasProperty(propName))
					styleValue = componentRole.GetProperty( propName );
			}

			return CachePropertyValue( tabGroup, prop, styleValue, controlVal, defVal, fallbackVal );
		}

		/// <summary>
		/// Always resolves and stores the result in the tab group's own cache, even without a
		/// component role. In that case the resolution order falls back to StyleThenControl.
		/// </summary>
		internal static object CachePropertyValue( MdiTabGroup tabGroup,
			TabGroupCachedProperty prop, object styleVal, object controlVal, object defVal, object fallbackVal )
		{
			object val = StyleUtilities.CalculateResolvedValue( GetResolutionOrder( tabGroup.Manager )
				, styleVal, controlVal, defVal, fallbackVal );

			tabGroup.PropertyCache.CachePropertyValue( (int)prop, val );

			return val;
		}

		/// <summary>
		/// Because the method is marked Conditional("DEBUG"), calls to it are removed from other
		/// builds. It collects the indexes below PropertiesCacheCount that have no cached value
		/// yet, skipping indexBeingSet.
		/// </summary>
		[Conditional("DEBUG")]
		internal static void OutputUnsetCachedProps( Infragistics.Win.AppStyling.ComponentRole role, int indexBeingSet )
		{
			StringBuilder sb = new StringBuilder( );

			for ( int i = 0; i < role.PropertiesCacheCount; i++ )
			{
				if ( i == indexBeingSet )
					continue;

				object val;
				if (!role.GetCachedProperty( i, out val ))
				{
					if ( sb.Length > 0 )
						sb.Append( "," );

					// Indexes 0 to 2 are shown as CustomProperty names and higher ones as
					// CachedProperty names. For example, index 3 is shown as BorderSplitter.
					object enumName = i <= (int)StyleUtils.CustomProperty.LastValue 
						? (object)(StyleUtils.CustomProperty)i 
						: (object)(StyleUtils.CachedProperty)i;

					sb.Append( enumName );
				}
			}
		}

		#endregion // Overload to support caching properties in a MdiTabGroup

		#region CalculateBorderStyle


		/// <summary>
		/// The manager cache holds only the role's style part, cached with a null control value.
		/// The tab's own controlVal and fallback are applied on every call, so tabs with different
		/// settings can share one cache entry.
		/// </summary>
		internal static UIElementBorderStyle CalculateBorderStyle( MdiTab tab, Infragistics.Win.AppStyling.UIRole role,
			CachedProperty property, UIElementBorderStyle controlVal, UIElementBorderStyle fallback )
		{
			UltraTabbedMdiManager manager = tab.Manager;

			object styleVal;
			if (!GetCachedPropertyVal( manager, property, out styleVal ))
			{
				// Caches role.BorderStyle with Default as both the default and the resolve value,
				// so no control setting leaks into the shared entry.
				styleVal = StyleUtils.CachePropertyValue( manager, property,
					role.BorderStyle, null, UIElementBorderStyle.Default, UIElementBorderStyle.Default );
			}


			// Dereferences manager.ComponentRole, so the manager must have a component role at
			// this point.
			return (UIElementBorderStyle) StyleUtilities.CalculateResolvedValue( manager.ComponentRole.ResolutionOrder,
				styleVal, controlVal, UIElementBorderStyle.Default, fallback );
		}

		#endregion // CalculateBorderStyle

        #region CalculateButtonStyle

        /// <summary>
        /// Works like CalculateBorderStyle for button styles. The role's style button style is
        /// cached once and combined with each tab's controlVal and fallback on every call.
        /// </summary>
        internal static UIElementButtonStyle CalculateButtonStyle( MdiTab tab, Infragistics.Win.AppStyling.UIRole role,
			CachedProperty property, UIElementButtonStyle controlVal, UIElementButtonStyle fallback )
		{
			UltraTabbedMdiManager manager = tab.Manager;

			object styleVal;
			if (!GetCachedPropertyVal( manager, property, out styleVal ))
			{
				// The role computes its button style in the context of the manager's component
				// role.
				styleVal = StyleUtils.CachePropertyValue( manager, property,
					role.GetButtonStyle( manager.ComponentRole ), null, UIElementButtonStyle.Default, UIElementButtonStyle.Default );
			}

			return (UIElementButtonStyle) StyleUtilities.CalculateResolvedValue( manager.ComponentRole.ResolutionOrder,
				styleVal, controlVal, UIElementButtonStyle.Default, fallback );
		}

		#endregion // CalculateButtonStyle

        #region DirtyCachedPropertyVals

        /// <summary>
        /// Clears the manager's role cache and the cache of every tab group returned by
        /// GetNestedTabGroups, so later Get calls recompute from current styles and settings.
        /// </summary>
        internal static void DirtyCachedPropertyVals( UltraTabbedMdiManager manager )
		{
			ComponentRole roleComponent = GetComponentRole( manager );

			if ( null != roleComponent )
				roleComponent.ClearCachedPropertyValues( );

			if ( manager != null )
			{
				foreach ( MdiTabGroup tabGroup in manager.TabGroups.GetNestedTabGroups( false ) )
					tabGroup.PropertyCache.ClearCachedPropertyValues( );
			}
		}

		#endregion // DirtyCachedPropertyVals

        #region GetButtonStyle

        /// <summary>
        /// Returns Default when there is no manager or no component role.
        /// </summary>
        internal static UIElementButtonStyle GetButtonStyle( UltraTabbedMdiManager manager )
		{
			if ( null == manager || null == manager.ComponentRole )
				return UIElementButtonStyle.Default;

			return manager.ComponentRole.ButtonStyle;
		}

		#endregion // GetButtonStyle

		#region GetCachedPropertyVal

		/// <summary>
		/// Returns false when the tab group's cache has no value yet at this index. In that case
		/// the caller computes the value with CachePropertyValue.
		/// </summary>
		internal static bool GetCachedPropertyVal( MdiTabGroup tabGroup,
			TabGroupCachedProperty prop, out object val )
		{
			return tabGroup.PropertyCache.GetCachedProperty( (int)prop, out val );
		}

		internal static bool GetCachedPropertyVal( UltraTabbedMdiManager manager,
			CustomProperty prop, out object val )
		{
			return GetCachedPropertyVal( manager, (int)prop, out val );
		}

		internal static bool GetCachedPropertyVal( UltraTabbedMdiManager manager,
			CachedProperty prop, out object val )
		{
			return GetCachedPropertyVal( manager, (int)prop, out val );
		}

		/// <summary>
		/// Without a component role this always reports a miss and sets val to null, so callers
		/// recompute the value every time.
		/// </summary>
		private static bool GetCachedPropertyVal( UltraTabbedMdiManager manager,
			int prop, out object val )
		{
			ComponentRole role = GetComponentRole( manager );
			if ( null != role )
				return role.GetCachedProperty( prop, out val );

			val = null;
			return false;
		}

		/// <summary>
		/// Returns the cached value, or computes and caches it on a miss. Despite its name,
		/// isCached holds the value itself.
		/// </summary>
		internal static object GetCachedPropertyVal( UltraTabbedMdiManager manager, CustomProperty prop,
			object controlVal, object defVal, object resolveVal)
		{
			object isCached;
			if ( !StyleUtils.GetCachedPropertyVal( manager, prop, out isCached ) )
			{
				isCached = StyleUtils.CachePropertyValue( manager, prop, controlVal, defVal, resolveVal );
			}
			return isCached;
		}

		#endregion // GetCachedPropertyVal

		#region GetComponentRole

		/// <summary>
		/// Returns null for a null object, which lets the callers above treat "no manager" like "no
		/// role".
		/// </summary>
		internal static Infragistics.Win.AppStyling.ComponentRole GetComponentRole( Infragistics.Win.AppStyling.ISupportAppStyling stylableObject  )
		{
			if ( null == stylableObject )
				return null;

            return stylableObject.ComponentRole;
		}

		#endregion // GetComponentRole

		#region GetCustomPropertiesInfo

		/// <summary>
		/// Three properties of six slots each give 18 entries, in the order of the PROPS_* offsets.
		/// The last slot is a resource key that GetCustomProperties turns into the description. The
		/// converter and constraint slots are null, and the array is rebuilt on each call.
		/// </summary>
		private static object[] GetCustomPropertiesInfo( )
		{
			return new object[] 
			{	
				"TabStyle",		
				typeof( TabStyle ),
				TabStyle.Default,
				null,
				null,
				"LD_MdiTabGroupSettings_P_TabStyle",
		
				"HotTrack",		
				typeof( DefaultableBoolean ),
				DefaultableBoolean.Default,
				null,
				null,
				"LD_MdiTabSettings_P_HotTrack",

				"ViewStyle",
				typeof( ViewStyle ),
				ViewStyle.Default,
				null,
				null,
				"LD_UltraTabbedMdiManager_P_ViewStyle",
			};
		}

		#endregion // GetCustomPropertiesInfo

		#region GetCustomPropertyName

		/// <summary>
		/// For example, ViewStyle (2) gives index 2 × 6 = 12, so the name is "ViewStyle". A value
		/// outside 0 to 2 indexes past or before the table.
		/// </summary>
		internal static string GetCustomPropertyName( CustomProperty prop )
		{
			object[] info = StyleUtils.GetCustomPropertiesInfo( );
			int index = ((int)prop) * (int)PROPS_STEP;

			return (string)(info[ index + (int)PROPS_PROP_NAME ] );
		}

		#endregion // GetCustomPropertyName

		#region GetResolutionOrder

		/// <summary>
		/// Falls back to StyleThenControl when there is no manager or no component role.
		/// </summary>
		internal static ResolutionOrder GetResolutionOrder( UltraTabbedMdiManager manager )
		{
			if ( null == manager || null == manager.ComponentRole )
				return ResolutionOrder.StyleThenControl;

			return manager.ComponentRole.ResolutionOrder;
		}

		#endregion // GetResolutionOrder

		#region GetResolutionOrderInfo

		internal static ResolutionOrderInfo GetResolutionOrderInfo( UltraTabbedMdiManager manager )
		{
			return new ResolutionOrderInfo( StyleUtils.GetResolutionOrder( manager ) );
		}

		#endregion // GetResolutionOrderInfo

		#region GetRoleBorderStyle

		/// <summary>
		/// Returns Default when no UIRole exists for eRole.
		/// </summary>
		internal static UIElementBorderStyle GetRoleBorderStyle( UltraTabbedMdiManager manager, Role eRole )
		{
			UIRole role = StyleUtils.GetRole( manager, eRole );
			if ( null == role )
				return UIElementBorderStyle.Default;

			return role.BorderStyle;
		}

        #endregion // GetRoleBorderStyle

        #region GetRoleButtonStyle

        /// <summary>
        /// Passes a null component role to GetButtonStyle, so only the role's own setting is
        /// considered.
        /// </summary>
        internal static UIElementButtonStyle GetRoleButtonStyle( UltraTabbedMdiManager manager, Role eRole )
		{
			UIRole role = StyleUtils.GetRole( manager, eRole );
			if ( null == role )
				return UIElementButtonStyle.Default;

			return role.GetButtonStyle( (ComponentRole)null );
		}

		#endregion // GetRoleButtonStyle

		#region GetRoleInfo

		/// <summary>
		/// The table has 18 rows of five slots each, one row per Role member and in the same order.
		/// The base role slot can name another role from this table, as the splitter bar and close
		/// button rows do. Only the bitwise OR of each state array matters, because
		/// GetRoleDefinitions combines the states.
		/// </summary>
		private static object[] GetRoleInfo()
		{
			return new object[] 
			{	
				Role.TabItemVertLeft, "MdiTabItemVerticalLeft", "TabItemVerticalLeft", new RoleState[]
					{ RoleState.Normal   
					, RoleState.HotTrack & ~RoleState.Normal
					, RoleState.Active
					, RoleState.Selected & ~RoleState.Focused
					}, SupportedRoleProperties.ButtonStyle,

				Role.TabItemVertRight,	"MdiTabItemVerticalRight", "TabItemVerticalRight", new RoleState[]
					{ RoleState.Normal     
					, RoleState.HotTrack & ~RoleState.Normal
					, RoleState.Active
					, RoleState.Selected & ~RoleState.Focused
				}, SupportedRoleProperties.ButtonStyle,

				Role.TabItemHorzTop, "MdiTabItemHorizontalTop", "TabItemHorizontalTop", new RoleState[]   
					{ RoleState.Normal     
					, RoleState.HotTrack & ~RoleState.Normal
					, RoleState.Active
					, RoleState.Selected & ~RoleState.Focused
					}, SupportedRoleProperties.ButtonStyle,

				Role.TabItemHorzBottom, "MdiTabItemHorizontalBottom", "TabItemHorizontalBottom", new RoleState[]   
					{ RoleState.Normal     
					, RoleState.HotTrack & ~RoleState.Normal
					, RoleState.Active
					, RoleState.Selected & ~RoleState.Focused
				}, SupportedRoleProperties.ButtonStyle,

				Role.TabItemAreaVertLeft,	"MdiTabItemAreaVerticalLeft", "TabItemAreaVerticalLeft", 
					new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,
				Role.TabItemAreaVertRight,	"MdiTabItemAreaVerticalRight", "TabItemAreaVerticalRight", 
					new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,
				Role.TabItemAreaHorzTop, "MdiTabItemAreaHorizontalTop", "TabItemAreaHorizontalTop", 
					new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,
				Role.TabItemAreaHorzBottom, "MdiTabItemAreaHorizontalBottom", "TabItemAreaHorizontalBottom", 
					new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,
				Role.TabClientAreaVert, "MdiTabClientAreaVertical", "TabClientAreaVertical", 
					new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,
				Role.TabClientAreaHorz, "MdiTabClientAreaHorizontal", "TabClientAreaHorizontal", 
					new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,
				Role.SplitterBar, "MdiSplitterBar", "SplitterBar", 
					new RoleState[] { RoleState.Normal }, SupportedRoleProperties.BorderStyle,
				Role.SplitterBarVert, "MdiSplitterBarVertical", "MdiSplitterBar", 
					new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,
				Role.SplitterBarHorz, "MdiSplitterBarHorizontal", "MdiSplitterBar", 
					new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,

				Role.CloseButton,	"MdiCloseButton", "TabCloseButton",
					new RoleState[] { RoleState.Normal, RoleState.HotTrack & ~RoleState.Normal , RoleState.Pressed & ~RoleState.HotTrack }, SupportedRoleProperties.None,
				Role.TabItemCloseButton, "MdiTabItemCloseButton", "MdiCloseButton",
					new RoleState[] { RoleState.Normal, RoleState.HotTrack & ~RoleState.Normal , RoleState.Pressed & ~RoleState.HotTrack }, SupportedRoleProperties.None,
				Role.SelectedTabItemCloseButton, "MdiSelectedTabItemCloseButton", "MdiTabItemCloseButton",
					new RoleState[] { RoleState.Normal, RoleState.HotTrack & ~RoleState.Normal , RoleState.Pressed & ~RoleState.HotTrack }, SupportedRoleProperties.None,
				Role.HeaderAreaCloseButton, "MdiHeaderAreaCloseButton", "MdiCloseButton",
					new RoleState[] { RoleState.Normal, RoleState.HotTrack & ~RoleState.Normal , RoleState.Pressed & ~RoleState.HotTrack }, SupportedRoleProperties.None,
                Role.TabListButton, "MdiTabListButton", "TabListButton",
                    new RoleState[] { RoleState.Normal, RoleState.HotTrack & ~RoleState.Normal , RoleState.Pressed & ~RoleState.HotTrack }, SupportedRoleProperties.None

			};
		}

		#endregion // GetRoleInfo

		#region GetRole

		internal static Infragistics.Win.AppStyling.UIRole GetRole( MdiTab tab, Role role )
		{
			ResolutionOrderInfo orderInfo;
			return StyleUtils.GetRole( tab, role, out orderInfo );
		}

		internal static Infragistics.Win.AppStyling.UIRole GetRole( MdiTab tab, Role role, out ResolutionOrderInfo resOrder )
		{
			// Resolves through the tab's manager, viewed as an IUltraControl.
			return GetRole( (IUltraControl)tab.Manager, role, out resOrder );
		}

		internal static Infragistics.Win.AppStyling.UIRole GetRole( IUltraControl ultraControl, Role role )
		{
			ResolutionOrderInfo orderInfo;
			return StyleUtils.GetRole( ultraControl, role, out orderInfo );
		}

		/// <summary>
		/// Assumes the control has a component role, because both calls dereference it.
		/// </summary>
		internal static Infragistics.Win.AppStyling.UIRole GetRole( IUltraControl ultraControl, 
			Role role, out ResolutionOrderInfo resOrder )
		{
			ComponentRole componentRole = ultraControl.ComponentRole;
			resOrder = componentRole.GetResolutionOrderInfo( );

			return componentRole.GetRole( (int)role );
		}

		#endregion // GetRole

		#region GetRoleNames

		/// <summary>
		/// Builds 90 / 5 = 18 names, and i / 5 gives the row. For example, i=10 lands in slot 2,
		/// which is "MdiTabItemHorizontalTop".
		/// </summary>
		internal static string[] GetRoleNames()
		{
			object[] info = StyleUtils.GetRoleInfo( );
			string[] roleNames = new string[ info.Length / (int)ROLES_STEP ];

			for ( int i = 0; i < info.Length; i += (int)ROLES_STEP )
			{
				string roleName = (string)(info[ i + ROLES_ROLE_NAME ] );

				roleNames[ i / (int)ROLES_STEP ] = roleName;
			}

			return roleNames;
		}

		#endregion // GetRoleNames

		#region GetCustomProperties

		/// <summary>
		/// Because PROPS_PROP_NAME is 0, the indexes k + i + PROPS_PROP_NAME pick slots 1 to 5 of
		/// the row, which match the PROPS_* offsets. The description is the resource string for the
		/// key in the last slot.
		/// </summary>
		internal static AppStyleProperty[] GetCustomProperties( )
		{
			object[] info = StyleUtils.GetCustomPropertiesInfo( );

			ArrayList list = new ArrayList( );

			for ( int i = 0; i < info.Length; i += (int)PROPS_STEP )
			{
				string name = (string)(info[ i + (int)PROPS_PROP_NAME ]);
				Type propType = (Type)(info[ 1 + i + (int)PROPS_PROP_NAME ]);
				object defValue = info[ 2 + i + (int)PROPS_PROP_NAME ];
				AppStylePropertyConverter converter = (AppStylePropertyConverter)(info[ 3 + i + (int)PROPS_PROP_NAME ]);
				ValueConstraint constraint = (ValueConstraint)(info[ 4 + i + (int)PROPS_PROP_NAME ]);
				string description = (string)(info[ 5 + i + (int)PROPS_PROP_NAME ]);

				AppStyleProperty prop = new AppStyleProperty( name, propType, converter );
				prop.DefaultValue = defValue;
				prop.Constraint = constraint;
				prop.Description = Shared.SR.GetString( description );

				list.Add( prop );
			}

			return (AppStyleProperty[])list.ToArray( typeof( AppStyleProperty ) );
		}

		#endregion // GetCustomProperties

		#region GetRoleDefinitions

		/// <summary>
		/// Creates one UIRoleDefinition per table row, giving each its name, base role name,
		/// combined states and supported properties.
		/// </summary>
		internal static UIRoleDefinition[] GetRoleDefinitions( )
		{
			ArrayList list = new ArrayList( );

			object[] info = StyleUtils.GetRoleInfo( );

			for ( int i = 0; i < info.Length; i += (int)ROLES_STEP )
			{
				Role role = (Role)(info[ i + ROLES_ROLE_ENUM]);
				string roleName = (string)(info[ i + ROLES_ROLE_NAME]);
				string baseRoleName = (string)(info[ i + ROLES_BASE_ROLE_NAME]);

				RoleState[] states = (RoleState[])(info[ i + ROLES_STATES]);

				SupportedRoleProperties supportedProps = (SupportedRoleProperties)(info[ i + ROLES_SUPPORTED_PROPS ]);

				// The loop starts from no state and ORs in each listed state. For example, a row
				// with only Normal yields Normal.
				RoleState roleStates = (RoleState)0;
				for ( int j = 0; j < states.Length; j++ )
					roleStates |= states[j];

				list.Add( new UIRoleDefinition( 
					roleName, baseRoleName, roleStates, supportedProps ) );
			}

			return (UIRoleDefinition[])list.ToArray( typeof( UIRoleDefinition ) );
		}

		#endregion // GetRoleDefinitions

		#region GetRoleState

		/// <summary>
		/// Final maps to Normal, like Tab does. Any other phase also yields Normal and fails a
		/// debug assertion.
		/// </summary>
		internal static RoleState GetRoleState( MdiTab.AppearanceResolutionPhase phase )
		{
			RoleState state;
			switch ( phase )
			{			
				case MdiTab.AppearanceResolutionPhase.Tab:
					state = RoleState.Normal;
					break;
				case MdiTab.AppearanceResolutionPhase.Selected:
					state = RoleState.Selected;
					break;
				case MdiTab.AppearanceResolutionPhase.Active:
					state = RoleState.Active;
					break;
				case MdiTab.AppearanceResolutionPhase.HotTrack:
					state = RoleState.HotTrack;
					break;
				case MdiTab.AppearanceResolutionPhase.Final:
					state = RoleState.Normal;
					break;
				default:
					state =  RoleState.Normal;
					Debug.Assert(false);
					break;
			}
		
			return state;
		}
	
		#endregion //GetRoleState
		
		#region GetViewStyle

		/// <summary>
		/// Uses the style's own ViewStyle property when it is set to something other than Default.
		/// Otherwise it maps the application-wide view style, with Office2010 mapped to Office2007.
		/// Any other application value leaves the result null or Default, and the result is null
		/// when there is no component role.
		/// </summary>
		internal static object GetViewStyle( Infragistics.Win.AppStyling.ISupportAppStyling stylableObj, CustomProperty viewStyleProp  )
		{
			Infragistics.Win.AppStyling.ComponentRole roleComponent = stylableObj.ComponentRole;
			object val = null;
			if ( roleComponent != null )
			{
				// By calling HasProperty first we avoid the expensive exception in CompundComponentRole.GetProperty
				// from getting thrown
				string propName = StyleUtils.GetCustomPropertyName(viewStyleProp);
				if (roleComponent.HasProperty(propName))
					val = roleComponent.GetProperty( propName );
				if ( null == val || object.Equals( val, Infragistics.Win.UltraWinTabbedMdi.ViewStyle.Default ) )
				{
					switch ( roleComponent.ViewStyle )
					{
						case Infragistics.Win.AppStyling.ViewStyle.Office2003:
							val = ViewStyle.Office2003;
							break;
						case Infragistics.Win.AppStyling.ViewStyle.VisualStudio2005:
							val = ViewStyle.VisualStudio2005;
							break;
						case Infragistics.Win.AppStyling.ViewStyle.Standard:
							val = ViewStyle.Standard;
							break;
						case Infragistics.Win.AppStyling.ViewStyle.Office2007:
						case Infragistics.Win.AppStyling.ViewStyle.Office2010:
							val = ViewStyle.Office2007;
							break;
					}
				}	
			}			

			return val;
		}

		#endregion // GetViewStyle
		
		#region Constructors

		/// <summary>
		/// Counts the TabGroupCachedProperty members once, when the class is first used.
		/// </summary>
		static StyleUtils( )
		{
			TabGroupCachePropertyCount = Enum.GetValues( typeof( TabGroupCachedProperty ) ).Length;
		}
		
		/// <summary>
		/// The private constructor keeps the class static-only.
		/// </summary>
		private StyleUtils( )
		{
		}
		
		#endregion // Constructors
	}
}
