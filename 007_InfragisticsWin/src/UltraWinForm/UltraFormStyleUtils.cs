/*
 * Describes the app-styling roles and custom properties of the form manager and resolves styled
 * values through the manager's ComponentRole. Two flat tables drive everything: ROLES holds five
 * entries per role and GetCustomPropertiesInfo holds six per custom property, and the helpers walk
 * them in fixed strides to build role definitions, role-name arrays and AppStyleProperty objects.
 * A value request goes to GetCachedPropertyVal, and on a cache miss to CachePropertyValue, which
 * reads the styled value, turns an unset Style into one matching the role's ViewStyle, and hands
 * it to the role's cache. Enum values double as array indexes, so the Role and CustomProperty
 * enums must stay in step with the tables.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.UltraWinForm
{
    /// <summary>
    /// UltraFormStyleUtils
    /// </summary>
    internal sealed class UltraFormStyleUtils
    {     
		#region CustomProperty enum

		/// <summary>
		/// Each value is the index of a custom property: it selects the name in
		/// GetCustomPropertyNames and is the cache slot passed to the role.
		/// </summary>
		internal enum CustomProperty
        {			
            /// <summary>
            /// Must stay 0 because the single "Style" group is first in GetCustomPropertiesInfo,
            /// and GetCustomPropertyName indexes the names array by this value.
            /// </summary>
            Style = 0,
            /// <summary>
            /// The form manager's role sets its PropertiesCacheCount to LastValue + 1, so with
            /// Style = 0 the cache holds one slot; a new property must move LastValue to the
            /// highest value.
            /// </summary>
            LastValue = Style
        }
        #endregion CustomProperty enum
        /// <summary>
        /// Number of entries per property in GetCustomPropertiesInfo; all stride loops and the
        /// property count (array length / 6) rely on it.
        /// </summary>
        private const int PROPS_STEP = 6;
        // Cache the names of the custom properties, so they don't have to be pulled out of the infoStrings array over and over.
        private static string[] cachedCustomPropertyNames = null;

		#region Role enum
		/// <summary>
		/// Roles defined for the UltraForm.
		/// </summary>
		internal enum Role
		{
			/// <summary>
			/// The values run from 0 to 23, one per role group in ROLES, and each value is the slot
			/// where GetSortedRoleNamesForCaching stores that role's name.
			/// </summary>
			UltraFormDockArea = 0,
			UltraFormDockAreaVertical,
			UltraFormDockAreaHorizontal,
			UltraFormDockAreaLeft,
			UltraFormDockAreaRight,
			UltraFormDockAreaTop,
			UltraFormDockAreaBottom,
			/// <summary>
			/// Not derived from the dock-area roles: in ROLES its base role is UIRoleName.Base.
			/// </summary>
			UltraFormArea,  
			UltraFormCaptionArea,
			/// <summary>
			/// In ROLES this is the shared base of the ordinary caption buttons and the maximized
			/// MDI child caption buttons.
			/// </summary>
			UltraFormCaptionButtonBase,
			UltraFormCaptionButton,
			UltraFormCaptionCloseButton,
			UltraFormCaptionMaximizeButton,
			UltraFormCaptionMinimizeButton,
			UltraFormCaptionRestoreButton,
			UltraFormCaptionContextHelpButton,
			/// <summary>
			/// The maximized MDI child buttons form their own chain under
			/// UltraFormCaptionButtonBase, apart from UltraFormCaptionButton.
			/// </summary>
			UltraFormMaximizedMdiChildCaptionButton,
			UltraFormMaximizedMdiChildCaptionCloseButton,
			UltraFormMaximizedMdiChildCaptionMaximizeButton,
			UltraFormMaximizedMdiChildCaptionMinimizeButton,
			UltraFormMaximizedMdiChildCaptionRestoreButton,
			UltraFormMaximizedMdiChildCaptionContextHelpButton,
			/// <summary>
			/// The only role that lists its states as two separate array entries; GetRolesHelper
			/// ORs them, giving the same flags as a single combined entry.
			/// </summary>
			UltraFormBorder,
			/// <summary>
			/// In ROLES its role name is the UltraFormMaximizedMdiChildMenuBar constant, so the
			/// enum name and the role string differ.
			/// </summary>
			UltraFormMdiParentMenuBar,
		}
		#endregion Role enum

		#region Role Constants

		// Role constants.
		internal const int ROLES_STEP = 5;
		/// <summary>
		/// Offsets within one five-entry role group in ROLES; entry i + offset reads that field of
		/// the group starting at i.
		/// </summary>
		internal const int ROLES_ROLE_ENUM = 0;
		internal const int ROLES_ROLE_NAME = 1;
		internal const int ROLES_BASE_ROLE_NAME = 2;
		internal const int ROLES_STATES = 3;
		internal const int ROLES_SUPPORTED_PROPS = 4;

		#endregion // Role Constants

		#region Role List
		// This array contains the description of each of the Role.  For each 
		// Role there are 5 entries:
		//		1) its enumerated value
		//		2) its role name
		//		3) its base role name
		//		4) its list of states
		//		5) is SupportedRoleProperties
		//
        private static object[] ROLES = {
												// UltraFormDockArea
												UltraFormStyleUtils.Role.UltraFormDockArea,
												UltraFormUIRoleName.UltraFormDockArea,
												UIRoleName.ControlArea,
												new RoleState[] {RoleState.Normal},
												SupportedRoleProperties.None,

												// UltraFormDockAreaVertical
												UltraFormStyleUtils.Role.UltraFormDockAreaVertical,
												UltraFormUIRoleName.UltraFormDockAreaVertical,
												UltraFormUIRoleName.UltraFormDockArea,
												new RoleState[] {RoleState.Normal},
												SupportedRoleProperties.None,

												// UltraFormDockAreaHorizontal
												UltraFormStyleUtils.Role.UltraFormDockAreaHorizontal,
												UltraFormUIRoleName.UltraFormDockAreaHorizontal,
												UltraFormUIRoleName.UltraFormDockArea,
												new RoleState[] {RoleState.Normal},
												SupportedRoleProperties.None,

												// UltraFormDockAreaLeft
												UltraFormStyleUtils.Role.UltraFormDockAreaLeft,
												UltraFormUIRoleName.UltraFormDockAreaLeft,
												UltraFormUIRoleName.UltraFormDockAreaVertical,
												new RoleState[] {RoleState.Normal},
												SupportedRoleProperties.None,

												// UltraFormDockAreaRight
												UltraFormStyleUtils.Role.UltraFormDockAreaRight,
												UltraFormUIRoleName.UltraFormDockAreaRight,
												UltraFormUIRoleName.UltraFormDockAreaVertical,
												new RoleState[] {RoleState.Normal},
												SupportedRoleProperties.None,

												// UltraFormDockAreaTop
												UltraFormStyleUtils.Role.UltraFormDockAreaTop,
												UltraFormUIRoleName.UltraFormDockAreaTop,
												UltraFormUIRoleName.UltraFormDockAreaHorizontal,
												new RoleState[] {RoleState.Normal},
												SupportedRoleProperties.None,

												// UltraFormDockAreaBottom
												UltraFormStyleUtils.Role.UltraFormDockAreaBottom,
												UltraFormUIRoleName.UltraFormDockAreaBottom,
												UltraFormUIRoleName.UltraFormDockAreaHorizontal,
												new RoleState[] {RoleState.Normal},
												SupportedRoleProperties.None,

												// UltraFormArea
												UltraFormStyleUtils.Role.UltraFormArea,
												UltraFormUIRoleName.UltraFormArea,
												UIRoleName.Base,
												new RoleState[] {RoleState.Normal},
												SupportedRoleProperties.None,	

												// UltraFormCaptionArea
												UltraFormStyleUtils.Role.UltraFormCaptionArea,
												UltraFormUIRoleName.UltraFormCaptionArea,
												UIRoleName.Base,
												new RoleState[] {(RoleState.Normal | RoleState.Active)},
												SupportedRoleProperties.None,	

												// UltraFormCaptionButtonBase
												UltraFormStyleUtils.Role.UltraFormCaptionButtonBase,
												UltraFormUIRoleName.UltraFormCaptionButtonBase,
												UIRoleName.Button,
												new RoleState[] {(RoleState.Normal | RoleState.HotTracked | RoleState.Pushed)},
												SupportedRoleProperties.None,

												// UltraFormCaptionButton
												UltraFormStyleUtils.Role.UltraFormCaptionButton,
												UltraFormUIRoleName.UltraFormCaptionButton,
												UltraFormUIRoleName.UltraFormCaptionButtonBase,
												new RoleState[] {(RoleState.Normal | RoleState.HotTracked | RoleState.Pushed)},
												SupportedRoleProperties.None,

												// UltraFormCaptionCloseButton
												UltraFormStyleUtils.Role.UltraFormCaptionCloseButton,
												UltraFormUIRoleName.UltraFormCaptionCloseButton,
												UltraFormUIRoleName.UltraFormCaptionButton,
												new RoleState[] {(RoleState.Normal | RoleState.HotTracked | RoleState.Pushed)},
												SupportedRoleProperties.None,

												// UltraFormCaptionMaximizeButton
												UltraFormStyleUtils.Role.UltraFormCaptionMaximizeButton,
												UltraFormUIRoleName.UltraFormCaptionMaximizeButton,
												UltraFormUIRoleName.UltraFormCaptionButton,
												new RoleState[] {(RoleState.Normal | RoleState.HotTracked | RoleState.Pushed)},
												SupportedRoleProperties.None,

												// UltraFormCaptionMinimizeButton
												UltraFormStyleUtils.Role.UltraFormCaptionMinimizeButton,
												UltraFormUIRoleName.UltraFormCaptionMinimizeButton,
												UltraFormUIRoleName.UltraFormCaptionButton,
												new RoleState[] {(RoleState.Normal | RoleState.HotTracked | RoleState.Pushed)},
												SupportedRoleProperties.None,

												// UltraFormCaptionRestoreButton
												UltraFormStyleUtils.Role.UltraFormCaptionRestoreButton,
												UltraFormUIRoleName.UltraFormCaptionRestoreButton,
												UltraFormUIRoleName.UltraFormCaptionButton,
												new RoleState[] {(RoleState.Normal | RoleState.HotTracked | RoleState.Pushed)},
												SupportedRoleProperties.None,

												// UltraFormCaptionContextHelpButton
												UltraFormStyleUtils.Role.UltraFormCaptionContextHelpButton,
												UltraFormUIRoleName.UltraFormCaptionContextHelpButton,
												UltraFormUIRoleName.UltraFormCaptionButton,
												new RoleState[] {(RoleState.Normal | RoleState.HotTracked | RoleState.Pushed)},
												SupportedRoleProperties.None,

												// UltraFormMaximizedMdiChildCaptionButton 
												Role.UltraFormMaximizedMdiChildCaptionButton,
												UltraFormUIRoleName.UltraFormMaximizedMdiChildCaptionButton,
												UltraFormUIRoleName.UltraFormCaptionButtonBase,
												new RoleState[] {(RoleState.Normal | RoleState.HotTracked | RoleState.Pushed)},
												SupportedRoleProperties.None,

												// UltraFormMaximizedMdiChildCaptionCloseButton
												Role.UltraFormMaximizedMdiChildCaptionCloseButton,
												UltraFormUIRoleName.UltraFormMaximizedMdiChildCaptionCloseButton,
												UltraFormUIRoleName.UltraFormMaximizedMdiChildCaptionButton,
												new RoleState[] {(RoleState.Normal | RoleState.HotTracked | RoleState.Pushed)},
												SupportedRoleProperties.None,

												// UltraFormMaximizedMdiChildCaptionMaximizeButton
												Role.UltraFormMaximizedMdiChildCaptionMaximizeButton,
												UltraFormUIRoleName.UltraFormMaximizedMdiChildCaptionMaximizeButton,
												UltraFormUIRoleName.UltraFormMaximizedMdiChildCaptionButton,
												new RoleState[] {(RoleState.Normal | RoleState.HotTracked | RoleState.Pushed)},
												SupportedRoleProperties.None,

												// UltraFormMaximizedMdiChildCaptionMinimizeButton
												Role.UltraFormMaximizedMdiChildCaptionMinimizeButton,
												UltraFormUIRoleName.UltraFormMaximizedMdiChildCaptionMinimizeButton,
												UltraFormUIRoleName.UltraFormMaximizedMdiChildCaptionButton,
												new RoleState[] {(RoleState.Normal | RoleState.HotTracked | RoleState.Pushed)},
												SupportedRoleProperties.None,

												// UltraFormMaximizedMdiChildCaptionRestoreButton
												Role.UltraFormMaximizedMdiChildCaptionRestoreButton,
												UltraFormUIRoleName.UltraFormMaximizedMdiChildCaptionRestoreButton,
												UltraFormUIRoleName.UltraFormMaximizedMdiChildCaptionButton,
												new RoleState[] {(RoleState.Normal | RoleState.HotTracked | RoleState.Pushed)},
												SupportedRoleProperties.None,

												// UltraFormMaximizedMdiChildCaptionContextHelpButton
												Role.UltraFormMaximizedMdiChildCaptionContextHelpButton,
												UltraFormUIRoleName.UltraFormMaximizedMdiChildCaptionContextHelpButton,
												UltraFormUIRoleName.UltraFormMaximizedMdiChildCaptionButton,
												new RoleState[] {(RoleState.Normal | RoleState.HotTracked | RoleState.Pushed)},
												SupportedRoleProperties.None,

												// UltraFormBorder
												UltraFormStyleUtils.Role.UltraFormBorder,
												UltraFormUIRoleName.UltraFormBorder,
												UIRoleName.Base,
												new RoleState[] {RoleState.Normal, RoleState.Active},
												SupportedRoleProperties.None,	

												// UltraFormMdiParentMenuBar 
												UltraFormStyleUtils.Role.UltraFormMdiParentMenuBar,
												UltraFormUIRoleName.UltraFormMaximizedMdiChildMenuBar,
												UIRoleName.Base,
												new RoleState[] {(RoleState.Normal)},
												SupportedRoleProperties.None
											};
		#endregion // Role List        

		/// <summary>
		/// The class only has static members, so no instance can be created.
		/// </summary>
		private UltraFormStyleUtils() { }

		#region Methods

		#region GetResolutionOrder
		/// <summary>
		/// Gives the resolution order that applies to the manager's styling.
		/// </summary>
		internal static ResolutionOrderInfo GetResolutionOrder(UltraFormManager manager)
		{
			// With no manager there is no ComponentRole to ask, so the fallback is ControlOnly.
			if (manager != null)
				return manager.ComponentRole.GetResolutionOrderInfo();
			else
				return new ResolutionOrderInfo(ResolutionOrder.ControlOnly);
		}
		#endregion GetResolutionOrder

		#region GetRole
		/// <summary>
		/// Retrieves the specified role based on the style resolution properties of the specified Manager.
		/// </summary>
		/// <param name="manager">The UltraFormManager object whose StyleSetName property is referenced for resolving the Role.</param>
		/// <param name="role">One of the Role enum values referring to the role to retrieve.</param>
		/// <returns>A UIRole object containing all of the resolved role information.</returns>
		internal static Infragistics.Win.AppStyling.UIRole GetRole(UltraFormManager manager, Role role)
		{
			// Unlike GetResolutionOrder, this has no null check, so a null manager throws
			// NullReferenceException here.
			return manager.ComponentRole.GetRole((int)role);
		}

		/// <summary>
		/// Retrieves the specified role based on the style resolution properties of the specified Manager.
		/// </summary>
		/// <param name="manager">The UltraFormManager object whose StyleSetName property is referenced for resolving the Role.</param>
		/// <param name="role">One of the Role enum values referring to the role to retrieve.</param>
		/// <param name="resOrder">The ResolutionOrder instance that was used to determine what role to return.</param>
		/// <returns>A UIRole object containing all of the resolved role information.</returns>
		internal static UIRole GetRole(UltraFormManager manager, Role role, out ResolutionOrderInfo resOrder)
		{
			// Read once so both the resolution order and the role come from the same
			// ComponentRole.
			ComponentRole cr = manager.ComponentRole;

			resOrder = cr.GetResolutionOrderInfo();

			// The enum value is the index at which GetSortedRoleNamesForCaching put this role's
			// name.
			return cr.GetRole((int)role);
		}
		#endregion GetRole

		#region PropertyVal Methods

		#region GetCachedPropertyVal
		/// <summary>
		/// Passes the enum on as its integer cache slot.
		/// </summary>
		internal static bool GetCachedPropertyVal(UltraFormManager manager, CustomProperty prop, out object val)
		{
			return GetCachedPropertyVal(manager, (int)prop, out val);
		}

		/// <summary>
		/// Retrieves a resolved value from the appearance cache. This method will load the cache if it has been cleared.
		/// </summary>
		/// <param name="manager">The UltraFormManager object whose cache is referenced.</param>
		/// <param name="prop">The custom property for which to return a value.</param>
		/// <returns>Returns the specified resolved appearance property from the manager's cache.</returns>
		private static bool GetCachedPropertyVal(UltraFormManager manager, int prop, out object val)
		{
			// Null when the manager is null, in which case nothing can be cached.
			ComponentRole role = UltraFormStyleUtils.GetComponentRole(manager);
			if (role != null)
				return role.GetCachedProperty(prop, out val);

			// Out parameters must be set before returning; false tells callers that no cached
			// value exists.
			val = null;
			return false;
		}
		#endregion GetCachedPropertyVal

		#region GetCachedPropertyVal
		// Retrieves a value from the cache, updating the cache if the prop isn't there.        
		internal static object GetCachedPropertyVal(UltraFormManager manager, CustomProperty prop,
																object controlVal,
																object defVal,
																object resolveVal)
		{
			// Reads the role's cache first and computes and stores the value only on a miss, so
			// later calls skip the resolution.
			object retVal;
			// With no manager, the lookup always misses and CachePropertyValue falls back to
			// ResolveValueHelper, so nothing is stored and each call resolves again.
			if (!GetCachedPropertyVal(manager, prop, out retVal))
				retVal = CachePropertyValue(manager, prop, controlVal, defVal, resolveVal);
			
			return retVal;
		}
		#endregion GetCachedPropertyVal

		#region CachePropertyValue
		/// <summary>
		/// Replaces the "not set" value with the fallback. The first test compares references, but
		/// object.Equals compares boxed enums by value. Example: val = UltraFormStyle.Default,
		/// defVal = Default, resolveVal = Office2007 returns Office2007; any other val comes back
		/// unchanged.
		/// </summary>
		private static object ResolveValueHelper(object val, object defVal, object resolveVal)
		{
			// Handle enums by value.
			//
			if (defVal != resolveVal && object.Equals(val, defVal))
				return resolveVal;

			return val;
		}

		/// <summary>
		/// Works out the styled value for one property and hands it, with the control's own value
		/// and the unset and fallback values, to the role, which caches it in the slot numbered by
		/// the property.
		/// </summary>
		internal static object CachePropertyValue(UltraFormManager manager,
													   CustomProperty prop,
													   object controlVal,
													   object notSetVal,
													   object fallbackVal)
		{
			ComponentRole role = UltraFormStyleUtils.GetComponentRole(manager);
			if (role != null)
			{
				// get the value of the property
				string propName = UltraFormStyleUtils.GetCustomPropertyName(prop);
				// Stays null when the style doesn't define the property, which for Style leads to
				// the ViewStyle mapping below.
				object val = null;
				if (role.HasProperty(propName))
					val = role.GetProperty(propName);

				if (prop == CustomProperty.Style)
				{
					// A missing, non-enum or Default styled value all count as unset, so the form
					// style follows the view style of the style being applied.
					if (!(val is UltraFormStyle) || (UltraFormStyle)val == UltraFormStyle.Default)
					{
						// Example: a role whose ViewStyle is Office2010 yields
						// UltraFormStyle.Office2010 here.
						switch (role.ViewStyle)
						{
							case ViewStyle.Office2000: val = UltraFormStyle.Office2000; break;
							case ViewStyle.Office2003: val = UltraFormStyle.Office2003; break;
							case ViewStyle.VisualStudio2005: val = UltraFormStyle.VisualStudio2005; break;
							// Standard has no form style of its own and falls through to the
							// OfficeXP case.
							case ViewStyle.Standard:
							case ViewStyle.OfficeXp: val = UltraFormStyle.OfficeXP; break;
							case ViewStyle.Office2007: val = UltraFormStyle.Office2007; break;
							case ViewStyle.ScenicRibbon: val = UltraFormStyle.ScenicRibbon; break;
							case ViewStyle.Office2010: val = UltraFormStyle.Office2010; break;
							case ViewStyle.Office2013: val = UltraFormStyle.Office2013; break;
							// Any other view style leaves the Style value as Default.
							default: val = UltraFormStyle.Default; break;
						}
					}
				}

				// The property's enum value is also its slot in the role's cache.
				return role.CachePropertyValue(val, controlVal, notSetVal, fallbackVal, (int)prop);
			}
			else
				return ResolveValueHelper(controlVal, notSetVal, fallbackVal);
		}
		#endregion CachePropertyValue

		#region DirtyCachedPropertyVals
		/// <summary>
		/// Empties the manager's cached property values so the next GetCachedPropertyVal resolves
		/// them again; a null manager is ignored.
		/// </summary>
		internal static void DirtyCachedPropertyVals(UltraFormManager manager)
		{
			ComponentRole role = UltraFormStyleUtils.GetComponentRole(manager);
			if (role != null)
				role.ClearCachedPropertyValues();
		}
		#endregion DirtyCachedPropertyVals

		#endregion PropertyVals

		#region Private Helpers

		#region GetCustomPropertyNames

		/// <summary>
		/// Takes every sixth entry of the info table, the name, and keeps the result in a static
		/// field shared by all managers, so the table is scanned once.
		/// </summary>
		private static string[] GetCustomPropertyNames()
		{
			if (cachedCustomPropertyNames != null)
				return cachedCustomPropertyNames;

			object[] infoStrings = UltraFormStyleUtils.GetCustomPropertiesInfo();

			// With the current table of six entries this gives one name, "Style", at index 0.
			int count = infoStrings.Length / PROPS_STEP;
			string[] names = new string[count];

			for (int i = 0; i < infoStrings.Length; i += PROPS_STEP)
				names[i / PROPS_STEP] = (string)infoStrings[i];

			// Assigns the cache and returns the same array.
			return cachedCustomPropertyNames = names;
		}

		#endregion // GetCustomPropertyNames

		#region GetCustomPropertyName
		/// <summary>
		/// Retreives the name of the AppStyle property based on its index in the enum <b>CustomProperty</b>.
		/// </summary>
		/// <param name="prop">One of the CustomProperty enum values.</param>
		/// <returns>returns the name of the AppStyle property that coresponds to the specified CustomProperty value.</returns>
		/// <seealso cref="CustomProperty"/>
		internal static string GetCustomPropertyName(CustomProperty prop)
		{
			// The names come back in table order, so the CustomProperty value indexes them
			// directly.
			string[] names = UltraFormStyleUtils.GetCustomPropertyNames();
			return names[(int)prop];
		}
		#endregion // GetCustomPropertyName

		#region GetCustomPropertiesInfo

		/// <summary>
		/// Builds a new array on each call; the name, type, default, converter, constraint and
		/// description of each property sit in consecutive entries.
		/// </summary>
		private static object[] GetCustomPropertiesInfo()
		{
			return new object[] 
			{
                // For each property, add 6 entries

                // 1) name
                // 2) type
                // 3) default value
                // 4) AppStylePropertyConverter - only if you use AppStylePropertyConverter.ForCustomProperty as parent in the constructor of the AppStyleProperty constructor
                // 5) restraint - only one of this type can be applied
                // 6) description

		        "Style",               typeof(UltraFormStyle),			UltraFormStyle.Default,	        null,		                                                            null,  "LD_UltraFormManager_P_Style",                 
			};
		}
		#endregion // GetCustomPropertiesInfo

		#region GetCustomProperties
		/// <summary>
		/// Turns each six-entry group of the info table into one AppStyleProperty, in table order.
		/// </summary>
		internal static Infragistics.Win.AppStyling.Definitions.AppStyleProperty[] GetCustomProperties()
		{
			object[] infoStrings = UltraFormStyleUtils.GetCustomPropertiesInfo();
			List<Infragistics.Win.AppStyling.Definitions.AppStyleProperty> list = new List<Infragistics.Win.AppStyling.Definitions.AppStyleProperty>();

			for (int i = 0; i < infoStrings.Length; i += PROPS_STEP)
			{
				// The offsets 0 to 5 follow the entry order listed in GetCustomPropertiesInfo.
				string name = (string)infoStrings[i];
				Type type = (Type)infoStrings[i + 1];
				object defaultValue = infoStrings[i + 2];
				AppStylePropertyConverter converter = (AppStylePropertyConverter)infoStrings[i + 3];
				ValueConstraint valConstraint = (ValueConstraint)infoStrings[i + 4];
				string description = (string)infoStrings[i + 5];

				AppStyleProperty prop = new AppStyleProperty(name,
																		  type,
																		  converter);
				prop.DefaultValue = defaultValue;
				prop.Constraint = valConstraint;
				// The sixth entry is a resource key; SR.GetString turns it into the shown
				// description.
				prop.Description = SR.GetString(description);

				list.Add(prop);
			}

			return list.ToArray();
		}
		#endregion // GetCustomProperties

		#region GetComponentRole

		/// <summary>
		/// Hides the null check from callers: a null manager yields a null role instead of an
		/// exception.
		/// </summary>
		internal static ComponentRole GetComponentRole(UltraFormManager manager)
		{
			if (manager != null)
				return manager.ComponentRole;

			return null;
		}

		#endregion 

		#region GetRoleDefinitions
		/// <summary>
		/// Returns an array of UIRoleDefinition instances that describe the roles used by the UltraFormManager.
		/// </summary>
		/// <returns>An array of UIRoleDefinition objects.</returns>
		internal static UIRoleDefinition[] GetRoleDefinitions()
		{
			// GetRolesHelper returns both arrays through out parameters; with these flags the name
			// array is null and only the definitions are built.
			string[] roleNames;
			UIRoleDefinition[] roleDefs;
			GetRolesHelper(out roleNames, out roleDefs, false, true);

			return roleDefs;
		}
		#endregion GetRoleDefinitions

		#region GetRoleNames
		/// <summary>
		/// Names come in ROLES table order, unlike GetSortedRoleNamesForCaching, which orders them
		/// by Role value.
		/// </summary>
		internal static string[] GetRoleNames()
		{
			string[] roleNames;
			UIRoleDefinition[] roleDefs;
			// The definition array is left null here, so only the names are collected.
			GetRolesHelper(out roleNames, out roleDefs, true, false);

			return roleNames;
		}
		#endregion GetRoleNames

		#region GetSortedRoleNamesForCaching
		/// <summary>
		/// Places each role name at the index equal to its Role enum value, so the role lookup by
		/// that integer finds the matching name.
		/// </summary>
		internal static string[] GetSortedRoleNamesForCaching()
		{
			// 120 table entries divided by 5 gives 24 slots, one per Role value.
			string[] roleNames = new string[ROLES.Length / ROLES_STEP];

			for (int i = 0; i < ROLES.Length; i += ROLES_STEP)
			{
				UltraFormStyleUtils.Role role = (UltraFormStyleUtils.Role)ROLES[i + ROLES_ROLE_ENUM];
				string roleName = (string)ROLES[i + ROLES_ROLE_NAME];

				int index = (int)role;
				// Values outside the array are dropped, and if two groups share a Role value the
				// first one wins; a slot with no group stays null.
				if (index >= 0 && index < roleNames.Length && roleNames[index] == null)
					roleNames[index] = roleName;
			}

			return roleNames;
		}

		#endregion GetSortedRoleNamesForCaching

		#region GetRolesHelper
		/// <summary>
		/// Walks ROLES five entries at a time and fills only the lists the two flags request; a
		/// list that isn't requested comes back as null.
		/// </summary>
		internal static void GetRolesHelper(out string[] roleNames, out UIRoleDefinition[] roleDefs, bool getRoleNames, bool getRoleDefs)
		{
			List<UIRoleDefinition> roleDefList = getRoleDefs ? new List<UIRoleDefinition>() : null;
			List<string> roleNameList = getRoleNames ? new List<string>() : null;

			for (int i = 0; i < ROLES.Length; i += ROLES_STEP)
			{
				string roleName = (string)ROLES[i + ROLES_ROLE_NAME];
				string baseRoleName = (string)ROLES[i + ROLES_BASE_ROLE_NAME];
				RoleState[] states = (RoleState[])ROLES[i + ROLES_STATES];
				// The states are stored as an array but a definition takes one flag set, so they
				// are merged below.
				SupportedRoleProperties supportedProperties = (SupportedRoleProperties)ROLES[i + ROLES_SUPPORTED_PROPS];

				// Collapse the list of states into a list of flags
				RoleState stateFlags = (RoleState)0;
				// Example: the border's {Normal, Active} becomes Normal | Active; a single
				// combined entry passes through unchanged.
				for (int j = 0; j < states.Length; j++)
					stateFlags |= states[j];

				if (roleDefList != null)
					roleDefList.Add(new UIRoleDefinition(roleName, baseRoleName, stateFlags, supportedProperties));
				if (roleNameList != null)
					roleNameList.Add(roleName);
			}

			// Null when getRoleDefs is false, so callers must use only the array they asked for.
			roleDefs = roleDefList != null ? roleDefList.ToArray() : null;
			roleNames = roleNameList != null ? roleNameList.ToArray() : null;
		}
		#endregion GetRolesHelper
		#endregion // Private Helpers

		#endregion // Methods
	}
}
