/*
 * Describes the dock manager's app-styling roles and custom style properties, and provides the
 * static helpers that resolve styled values and cache them. Role and custom-property metadata sit
 * in flat object arrays that are read in fixed-size records, indexed by enum value, and turned
 * into UIRoleDefinition and AppStyleProperty arrays. Resolved values are cached in three places:
 * the manager's ComponentRole, indexed by CustomProperty and CachedProperty, which share one
 * number range; each pane's PropertyCache; and each tab manager's PropertyCache. Callers read a
 * slot with GetCachedPropertyVal and, on a miss, compute and store it through a CachePropertyValue
 * overload. DirtyCachedPropertyVals clears these caches down the pane tree so that the next read
 * recomputes.
 */
using System;
using System.Diagnostics;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.UltraWinTabs;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Utility class containing helper code for UltraDockManager and DockableControlPane's
	/// AppStyling services.
	/// </summary>
	internal class StyleUtils
	{
		internal const string UltraDockManagerRoleName = "UltraDockManager";

		/// <summary>
		/// Set once in the static constructor to the member count of TabManagerCachedProperty,
		/// which is 2.
		/// </summary>
		internal static readonly int TabManagerCachePropertyCount;
		/// <summary>
		/// Set once in the static constructor to the member count of PaneCachedProperty, which is
		/// 2.
		/// </summary>
		internal static readonly int PaneCachePropertyCount;

		#region Role Enum

		/// <summary>
		/// The integer value of each member is passed as the role index to the component role's
		/// GetRole. The rows of GetRoleInfo list the roles in this same order, so row i describes
		/// the role whose value is i. Inserting or reordering a member means moving its row in the
		/// table to match.
		/// </summary>
		internal enum Role
		{
			PaneCaption = 0,
			PaneCaptionVert,
			PaneCaptionHorz,
			FloatingWindowCaption,
			FloatingWindowCaptionVert,
			FloatingWindowCaptionHorz,
			SlidingGroupHeader,
			SlidingGroupHeaderVert,
			SlidingGroupHeaderHorz,
			PaneCaptionButton,
			PaneCaptionButtonMax,
			PaneCaptionButtonMin,
			PaneCaptionButtonRestore,
			PaneCaptionButtonClose,
			PaneCaptionButtonMenu,
			PaneCaptionButtonPin,
			PaneCaptionButtonUnpin,
			UnpinnedTabItemVertLeft,
			UnpinnedTabItemVertRight,
			UnpinnedTabItemHorzTop,
			UnpinnedTabItemHorzBottom,
			GroupPaneTabItemVertLeft,
			GroupPaneTabItemVertRight,
			GroupPaneTabItemHorzTop,
			GroupPaneTabItemHorzBottom,
			DockMgrSplitter,
			DockAreaSplitter,
			FlyoutPaneSplitter,
			GroupPaneSplitter,
			DockAreaSplitterVert,
			FlyoutPaneSplitterVert,
			GroupPaneSplitterVert,
			DockAreaSplitterHorz,
			FlyoutPaneSplitterHorz,
			GroupPaneSplitterHorz,
			DockMgrPane,
			ControlPane,
			GroupPane,
			DockAreaPane,
			DockMgrPaneContent,
			ControlPaneContent,
			GroupPaneContent,
			DockAreaPaneContent,
			UnpinnedTabArea,
			UnpinnedTabAreaVert,
			UnpinnedTabAreaHorz,
			UnpinnedTabAreaTop,
			UnpinnedTabAreaBottom,
			UnpinnedTabAreaLeft,
			UnpinnedTabAreaRight,
			UnpinnedTabItemAreaVertLeft,
			UnpinnedTabItemAreaVertRight,
			UnpinnedTabItemAreaHorzTop,
			UnpinnedTabItemAreaHorzBottom,
			GroupPaneTabAreaVertLeft,
			GroupPaneTabAreaVertRight,
			GroupPaneTabAreaHorzTop,
			GroupPaneTabAreaHorzBottom,
			GroupPaneTabClientAreaVert,
			GroupPaneTabClientAreaHorz,
			NavigatorItemBase,
			NavigatorItem,
			NavigatorScrollButtonItem,
			NavigatorItemArea,
			NavigatorItemDescArea,
			NavigatorItemDescBody,
			NavigatorItemDescBody2,
			NavigatorItemDescHeader,
			NavigatorListHeader,
			NavigatorDialogFooter,
			NavigatorDialogHeader,
			NavigatorDialog,
			DockCaptionGrabHandle,
			DockCaptionGrabHandleVert,
			DockCaptionGrabHandleHorz,
			CloseButton,
			TabItemCloseButton,
			SelectedTabItemCloseButton,
			AutoHideTabItemCloseButton,
			AutoHideSelectedTabItemCloseButton,
		};

        /// <summary>
        /// Each member copies the value of its Role counterpart, so a cast between the two enums
        /// keeps the same role index and the GetRole overloads can forward with a plain cast.
        /// </summary>
        internal enum SplitterRole
        {
			DockAreaSplitterVert = (int)Role.DockAreaSplitterVert,
			FlyoutPaneSplitterVert = (int)Role.FlyoutPaneSplitterVert,
			GroupPaneSplitterVert = (int)Role.GroupPaneSplitterVert,
			DockAreaSplitterHorz = (int)Role.DockAreaSplitterHorz,
			FlyoutPaneSplitterHorz = (int)Role.FlyoutPaneSplitterHorz,
			GroupPaneSplitterHorz = (int)Role.GroupPaneSplitterHorz,
        }

		#endregion // Role Enum

		#region CachedProperty Enum

		/// <summary>
		/// Numbering starts right after CustomProperty.LastValue, so that both enums can share one
		/// integer cache on the component role without clashing. CustomProperty takes slots 0 to 7
		/// and this enum takes 8 (BorderDockAreaSplitter) to 23
		/// (ButtonStyleSlidingGroupHeaderHorz). OutputUnsetCachedProps relies on this split when it
		/// names slots.
		/// </summary>
		internal enum CachedProperty
		{
			BorderDockAreaSplitter = (int)CustomProperty.LastValue + 1,
			BorderFlyoutSplitter,
			BorderGroupPaneSplitter,
			BorderControlPane,
			BorderGroupPane,
			BorderDockArea,
			BorderCaptionVert,
			BorderCaptionHorz,
			BorderFloatingCaptionVert,
			BorderFloatingCaptionHorz,
			BorderUnpinnedTabArea,
			ButtonStyleNavigatorItem,
			ButtonStyleNavigatorScrollButton,
			ButtonStyleCaptionButton,
			ButtonStyleSlidingGroupHeaderVert,
			ButtonStyleSlidingGroupHeaderHorz,
			/// <summary>
			/// LastValue is an alias of the final member and adds no slot of its own; anything
			/// appended after the final member should become the new LastValue.
			/// </summary>
			LastValue = ButtonStyleSlidingGroupHeaderHorz
		}

		#endregion // CachedProperty Enum

		#region CustomProperty Enum

		/// <summary>
		/// Members are in the same order as the records in GetCustomPropertiesInfo, because a
		/// member's value times PROPS_STEP gives the start of its record. The values also serve as
		/// cache slots 0 to 7 on the component role.
		/// </summary>
		internal enum CustomProperty
		{
			CaptionStyle,
			WindowStyle,
			CaptionGrabHandleStyle,
			GroupPaneTabStyle,
			HorizontalCaptionGrabHandleWidth,
			VerticalCaptionGrabHandleHeight,
			UnpinnedTabStyle,
			DragIndicatorStyle,
			/// <summary>
			/// CachedProperty numbers itself from this alias, so adding a member here moves every
			/// CachedProperty slot up.
			/// </summary>
			LastValue = DragIndicatorStyle
		}

		#endregion // CustomProperty Enum

		#region GetCustomProperties

		// The order here is fixed... 
		//
		internal const int PROPS_STEP = 6;

		/// <summary>
		/// Offsets of the fields within one six-slot record of GetCustomPropertiesInfo, in order:
		/// name, type, default, converter, constraint and description key.
		/// </summary>
		internal const int PROPS_PROP_NAME = 0;
		internal const int PROPS_PROP_TYPE = 1;
		internal const int PROPS_PROP_DEFAULT = 2;
		internal const int PROPS_PROP_CONVERTER = 3;
		internal const int PROPS_PROP_CONSTRAINT = 4;
		internal const int PROPS_PROP_DESC = 5;

		/// <summary>
		/// Builds the whole metadata array on each call and picks the name slot of the property's
		/// record. For UnpinnedTabStyle (value 6), the index is 6 * 6 + 0 = 36, which holds
		/// "UnpinnedTabStyle".
		/// </summary>
		internal static string GetCustomPropertyName( CustomProperty prop )
		{
			object[] vals = GetCustomPropertiesInfo( );
			return (string)vals[(int)prop * PROPS_STEP + PROPS_PROP_NAME];
		}

		/// <summary>
		/// Returns eight records of PROPS_STEP entries each, in CustomProperty order. The converter
		/// slot is null in every record. The two integer size properties carry a constraint and the
		/// rest carry null.
		/// </summary>
		private static object[] GetCustomPropertiesInfo()
		{
			// A single constraint instance with a minimum of 0 is shared by both grab-handle size
			// records.
			ValueConstraint nonNegativeConstraint = new ValueConstraint();
			nonNegativeConstraint.MinInclusive = 0;

			return new object[]
			{
				"CaptionStyle", typeof(CaptionStyle), CaptionStyle.Default, null,
					null, "LD_UltraDockManager_P_CaptionStyle",

				"WindowStyle", typeof(WindowStyle), WindowStyle.Default,
					null, null, "LD_UltraDockManager_P_WindowStyle",

				"CaptionGrabHandleStyle", typeof(CaptionGrabHandleStyle), CaptionGrabHandleStyle.Default,
					null, null, "LD_PaneSettings_P_GrabHandleStyle",

				"GroupPaneTabStyle", typeof(TabStyle), TabStyle.Default,
					null, null, "LD_GroupSettings_P_TabStyle",

				"HorizontalCaptionGrabHandleWidth", typeof(int), 0,
					null, nonNegativeConstraint, "LD_UltraDockManager_P_HorizontalCaptionGrabHandleWidth",

				"VerticalCaptionGrabHandleHeight", typeof(int), 0,
					null, nonNegativeConstraint, "LD_UltraDockManager_P_VerticalCaptionGrabHandleHeight",

				"UnpinnedTabStyle", typeof(TabStyle), TabStyle.Default,
					null, null, "LD_UltraDockManager_P_UnpinnedTabStyle",

				"DragIndicatorStyle", typeof(DragIndicatorStyle), DragIndicatorStyle.Default,
					null, null, "LD_UltraDockManager_P_DragIndicatorStyle",
			};
		}

		#endregion // GetCustomProperties

		#region GetRoleInfo

		// The order here is fixed... 
		//
		internal const int ROLES_STEP = 5;

		/// <summary>
		/// Offsets within one five-slot row of GetRoleInfo: the Role member, the role name, the
		/// base role name, the supported states and the supported role properties.
		/// </summary>
		internal const int ROLES_ROLE_ENUM = 0;
		internal const int ROLES_ROLE_NAME = 1;
		internal const int ROLES_BASE_ROLE_NAME = 2;
		internal const int ROLES_STATES = 3;
		internal const int ROLES_SUPPORTED_PROPS = 4;

		/// <summary>
		/// Each row names a role, the role it inherits from and the states it supports. Base names
		/// form chains, for example DockPaneMaximizeButton, then DockPaneCaptionButton, then
		/// Button. Rows must stay in Role order, since GetRoleNames and GetRoleDefinitions emit
		/// them by position. Roles that set Border or ButtonStyle here are the ones whose values
		/// are cached through CachedProperty.
		/// </summary>
		private static object[] GetRoleInfo()
		{
			return new object[]
			{
				// Pane Role
				Role.PaneCaption,
				"DockPaneCaption",
				"Base",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked, RoleState.Selected},
				SupportedRoleProperties.Border,

				Role.PaneCaptionVert,
				"DockPaneCaptionVertical",
				"DockPaneCaption",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked, RoleState.Selected},
				SupportedRoleProperties.Border,

				Role.PaneCaptionHorz,
				"DockPaneCaptionHorizontal",
				"DockPaneCaption",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked, RoleState.Selected},
				SupportedRoleProperties.Border,

				Role.FloatingWindowCaption,
				"DockFloatingWindowCaption",
				"DockPaneCaption",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked, RoleState.Selected},
				SupportedRoleProperties.Border,

				Role.FloatingWindowCaptionVert,
				"DockFloatingWindowCaptionVertical",
				"DockFloatingWindowCaption",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked, RoleState.Selected},
				SupportedRoleProperties.Border,

				Role.FloatingWindowCaptionHorz,
				"DockFloatingWindowCaptionHorizontal",
				"DockFloatingWindowCaption",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked, RoleState.Selected},
				SupportedRoleProperties.Border,

				Role.SlidingGroupHeader,
				"DockSlidingGroupHeader",
				"Header",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked, RoleState.Selected, RoleState.Active},
				SupportedRoleProperties.ButtonStyle,

				Role.SlidingGroupHeaderVert,
				"DockSlidingGroupHeaderVertical",
				"DockSlidingGroupHeader",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked, RoleState.Selected, RoleState.Active},
				SupportedRoleProperties.ButtonStyle,

				Role.SlidingGroupHeaderHorz,
				"DockSlidingGroupHeaderHorizontal",
				"DockSlidingGroupHeader",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked, RoleState.Selected, RoleState.Active},
				SupportedRoleProperties.ButtonStyle,

				Role.PaneCaptionButton,
				"DockPaneCaptionButton",
				"Button",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked, RoleState.Pressed},
				SupportedRoleProperties.ButtonStyle,

				Role.PaneCaptionButtonMax,
				"DockPaneMaximizeButton",
				"DockPaneCaptionButton",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked, RoleState.Pressed},
				SupportedRoleProperties.None,

				Role.PaneCaptionButtonMin,
				"DockPaneMinimizeButton",
				"DockPaneCaptionButton",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked, RoleState.Pressed},
				SupportedRoleProperties.None,

				Role.PaneCaptionButtonRestore,
				"DockPaneRestoreButton",
				"DockPaneCaptionButton",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked, RoleState.Pressed},
				SupportedRoleProperties.None,

				Role.PaneCaptionButtonClose,
				"DockPaneCloseButton",
				"DockPaneCaptionButton",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked, RoleState.Pressed},
				SupportedRoleProperties.None,

				Role.PaneCaptionButtonMenu,
				"DockPaneMenuButton",
				"DockPaneCaptionButton",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked, RoleState.Pressed},
				SupportedRoleProperties.None,

				Role.PaneCaptionButtonPin,
				"DockPanePinButton",
				"DockPaneCaptionButton",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked, RoleState.Pressed},
				SupportedRoleProperties.None,

				Role.PaneCaptionButtonUnpin,
				"DockPaneUnpinButton",
				"DockPaneCaptionButton",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked, RoleState.Pressed},
				SupportedRoleProperties.None,

				Role.UnpinnedTabItemVertLeft,
				"UnpinnedTabItemVerticalLeft",
				"TabItemVerticalLeft",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked, RoleState.Selected, RoleState.Active},
				SupportedRoleProperties.ButtonStyle,

				Role.UnpinnedTabItemVertRight,
				"UnpinnedTabItemVerticalRight",
				"TabItemVerticalRight",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked, RoleState.Selected, RoleState.Active},
				SupportedRoleProperties.ButtonStyle,

				Role.UnpinnedTabItemHorzTop,
				"UnpinnedTabItemHorizontalTop",
				"TabItemHorizontalTop",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked, RoleState.Selected, RoleState.Active},
				SupportedRoleProperties.ButtonStyle,

				Role.UnpinnedTabItemHorzBottom,
				"UnpinnedTabItemHorizontalBottom",
				"TabItemHorizontalBottom",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked, RoleState.Selected, RoleState.Active},
				SupportedRoleProperties.ButtonStyle,

				Role.GroupPaneTabItemVertLeft,
				"GroupPaneTabItemVerticalLeft",
				"TabItemVerticalLeft",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked, RoleState.Selected, RoleState.Active},
				SupportedRoleProperties.ButtonStyle,

				Role.GroupPaneTabItemVertRight,
				"GroupPaneTabItemVerticalRight",
				"TabItemVerticalRight",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked, RoleState.Selected, RoleState.Active},
				SupportedRoleProperties.ButtonStyle,

				Role.GroupPaneTabItemHorzTop,
				"GroupPaneTabItemHorizontalTop",
				"TabItemHorizontalTop",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked, RoleState.Selected, RoleState.Active},
				SupportedRoleProperties.ButtonStyle,

				Role.GroupPaneTabItemHorzBottom,
				"GroupPaneTabItemHorizontalBottom",
				"TabItemHorizontalBottom",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked, RoleState.Selected, RoleState.Active},
				SupportedRoleProperties.ButtonStyle,

				Role.DockMgrSplitter,
				"DockManagerSplitterBar",
				"SplitterBar",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.Border,

				Role.DockAreaSplitter,
				"DockAreaSplitterBar",
				"DockManagerSplitterBar",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.Border,

				Role.FlyoutPaneSplitter,
				"FlyoutPaneSplitterBar",
				"DockManagerSplitterBar",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.Border,

				Role.GroupPaneSplitter,
				"GroupPaneSplitterBar",
				"DockManagerSplitterBar",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.Border,

				Role.DockAreaSplitterVert,
				"DockAreaSplitterBarVertical",
				"DockAreaSplitterBar",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.FlyoutPaneSplitterVert,
				"FlyoutPaneSplitterBarVertical",
				"FlyoutPaneSplitterBar",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.GroupPaneSplitterVert,
				"GroupPaneSplitterBarVertical",
				"GroupPaneSplitterBar",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.DockAreaSplitterHorz,
				"DockAreaSplitterBarHorizontal",
				"DockAreaSplitterBar",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.FlyoutPaneSplitterHorz,
				"FlyoutPaneSplitterBarHorizontal",
				"FlyoutPaneSplitterBar",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.GroupPaneSplitterHorz,
				"GroupPaneSplitterBarHorizontal",
				"GroupPaneSplitterBar",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.DockMgrPane,
				"DockManagerPane",
				"Base",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.ControlPane,
				"DockControlPane",
				"DockManagerPane",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.GroupPane,
				"DockGroupPane",
				"DockManagerPane",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.DockAreaPane,
				"DockAreaPane",
				"DockManagerPane",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.DockMgrPaneContent,
				"DockManagerPaneContentArea",
				"Base",
				new RoleState[] {RoleState.Normal, RoleState.Selected},
				SupportedRoleProperties.Border,

				Role.ControlPaneContent,
				"DockControlPaneContentArea",
				"DockManagerPaneContentArea",
				new RoleState[] {RoleState.Normal, RoleState.Selected},
				SupportedRoleProperties.Border,

				Role.GroupPaneContent,
				"DockGroupPaneContentArea",
				"DockManagerPaneContentArea",
				new RoleState[] {RoleState.Normal, RoleState.Selected},
				SupportedRoleProperties.Border,

				Role.DockAreaPaneContent,
				"DockAreaPaneContentArea",
				"DockManagerPaneContentArea",
				new RoleState[] {RoleState.Normal, RoleState.Selected},
				SupportedRoleProperties.Border,

				Role.UnpinnedTabArea,
				"UnpinnedTabArea",
				"ControlArea",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.Border,

				Role.UnpinnedTabAreaVert,
				"UnpinnedTabAreaVertical",
				"UnpinnedTabArea",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.UnpinnedTabAreaHorz,
				"UnpinnedTabAreaHorizontal",
				"UnpinnedTabArea",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.UnpinnedTabAreaTop,
				"UnpinnedTabAreaTop",
				"UnpinnedTabAreaVertical",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.UnpinnedTabAreaBottom,
				"UnpinnedTabAreaBottom",
				"UnpinnedTabAreaVertical",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.UnpinnedTabAreaLeft,
				"UnpinnedTabAreaLeft",
				"UnpinnedTabAreaHorizontal",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.UnpinnedTabAreaRight,
				"UnpinnedTabAreaRight",
				"UnpinnedTabAreaHorizontal",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.UnpinnedTabItemAreaVertLeft,
				"UnpinnedTabItemAreaVerticalLeft",
				"TabItemAreaVerticalLeft",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.UnpinnedTabItemAreaVertRight,
				"UnpinnedTabItemAreaVerticalRight",
				"TabItemAreaVerticalRight",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.UnpinnedTabItemAreaHorzTop,
				"UnpinnedTabItemAreaHorizontalTop",
				"TabItemAreaHorizontalTop",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.UnpinnedTabItemAreaHorzBottom,
				"UnpinnedTabItemAreaHorizontalBottom",
				"TabItemAreaHorizontalBottom",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.GroupPaneTabAreaVertLeft,
				"GroupPaneTabItemAreaVerticalLeft",
				"TabItemAreaVerticalLeft",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.GroupPaneTabAreaVertRight,
				"GroupPaneTabItemAreaVerticalRight",
				"TabItemAreaVerticalRight",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.GroupPaneTabAreaHorzTop,
				"GroupPaneTabItemAreaHorizontalTop",
				"TabItemAreaHorizontalTop",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.GroupPaneTabAreaHorzBottom,
				"GroupPaneTabItemAreaHorizontalBottom",
				"TabItemAreaHorizontalBottom",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.GroupPaneTabClientAreaVert,
				"GroupPaneTabClientAreaVertical",
				"TabClientAreaVertical",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.GroupPaneTabClientAreaHorz,
				"GroupPaneTabClientAreaHorizontal",
				"TabClientAreaHorizontal",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.NavigatorItemBase,
				"DockNavigatorItemBase",
				"Base",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked},
				SupportedRoleProperties.ButtonStyle,

				Role.NavigatorItem,
				"DockNavigatorItem",
				"DockNavigatorItemBase",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked, RoleState.Active},
				SupportedRoleProperties.ButtonStyle,

				Role.NavigatorScrollButtonItem,
				"DockNavigatorScrollButtonItem",
				"DockNavigatorItemBase",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked},
				SupportedRoleProperties.ButtonStyle,

				Role.NavigatorItemArea,
				"DockNavigatorItemArea",
				"Base",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.NavigatorItemDescArea,
				"DockNavigatorItemDescriptionArea",
				"Base",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.NavigatorItemDescBody,
				"DockNavigatorItemDescriptionBody",
				"Base",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.NavigatorItemDescBody2,
				"DockNavigatorItemDescriptionBody2",
				"DockNavigatorItemDescriptionBody",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.NavigatorItemDescHeader,
				"DockNavigatorItemDescriptionHeader",
				"Base",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.NavigatorListHeader,
				"DockNavigatorListHeader",
				"Base",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.NavigatorDialogFooter,
				"NavigatorDialogFooter",
				"Base",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.NavigatorDialogHeader,
				"NavigatorDialogHeader",
				"Base",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.NavigatorDialog,
				"NavigatorDialog",
				"Base",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.DockCaptionGrabHandle,
				"DockCaptionGrabHandle",
				"Base",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.DockCaptionGrabHandleVert,
				"DockCaptionGrabHandleVertical",
				"DockCaptionGrabHandle",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.DockCaptionGrabHandleHorz,
				"DockCaptionGrabHandleHorizontal",
				"DockCaptionGrabHandle",
				new RoleState[] {RoleState.Normal},
				SupportedRoleProperties.None,

				Role.CloseButton,
				"DockTabCloseButton",
				"TabCloseButton",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked, RoleState.Pressed},
				SupportedRoleProperties.None,

				Role.TabItemCloseButton,
				"DockTabItemCloseButton",
				"DockTabCloseButton",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked, RoleState.Pressed},
				SupportedRoleProperties.None,

				Role.SelectedTabItemCloseButton,
				"DockSelectedTabItemCloseButton",
				"DockTabItemCloseButton",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked, RoleState.Pressed},
				SupportedRoleProperties.None,

				Role.AutoHideTabItemCloseButton,
				"DockAutoHideTabItemCloseButton",
				"DockTabCloseButton",
				new RoleState[] {RoleState.Normal, RoleState.HotTracked, RoleState.Pressed},
				SupportedRoleProperties.None,

				Role.AutoHideSelectedTabItemCloseButton,
				"DockAutoHideSelectedTabItemCloseButton",
				"DockAutoHideTabItemCloseButton",
				new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed },
				SupportedRoleProperties.None,
			};
		}

		#endregion // GetRoleInfo

		#region TabManagerCachedProperty Enum

		/// <summary>
		/// Slots in each tab manager's own PropertyCache. That cache is separate from the component
		/// role cache, so numbering from 0 does not collide with CustomProperty.
		/// </summary>
		internal enum TabManagerCachedProperty
		{
			TabButtonStyleVert,
			TabButtonStyleHorz,
		}

		#endregion // TabManagerCachedProperty Enum

		#region PaneCachedProperty Enum

		/// <summary>
		/// Slots in each pane's own PropertyCache, a cache separate from the manager's, so these
		/// values start at 0 as well.
		/// </summary>
		internal enum PaneCachedProperty
		{
			GrabHandleStyle,
			TabStyle,
		}

		#endregion // PaneCachedProperty Enum

		/// <summary>
		/// Counts the enum members once, when the class is first used. Each count comes out as 2
		/// for the enums as declared and will follow any members added later.
		/// </summary>
		static StyleUtils()
		{
			TabManagerCachePropertyCount = Enum.GetValues( typeof( TabManagerCachedProperty ) ).Length;
			PaneCachePropertyCount = Enum.GetValues( typeof(PaneCachedProperty ) ).Length;
		}

		#region Constructor

		/// <summary>
		/// Only static members are used, so the constructor is private to stop instances from being
		/// created.
		/// </summary>
		private StyleUtils()
		{
		}

		#endregion // Constructor

		#region BorderStyle Accessors

		/// <summary>
		/// Reads the role's border style, which is Default when the manager has no component role
		/// or role, and caches it as the style value with Default as the unset marker. resolveVal
		/// is the value to use when nothing else is set.
		/// </summary>
		internal static object CacheBorderStylePropertyValue(UltraDockManager manager, CachedProperty prop, Role role, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal)
		{
			UIElementBorderStyle roleVal = GetRoleBorderStyle(manager, role);
			return CachePropertyValue(manager, prop, roleVal, controlVal, UIElementBorderStyle.Default, resolveVal);
		}

		#endregion // BorderStyle Accessors

		#region ButtonStyle Accessors


		/// <summary>
		/// Reads the role's button style through the manager's own component role and caches it in
		/// the manager slot prop with Default as the unset marker.
		/// </summary>
		internal static object CacheButtonStylePropertyValue(UltraDockManager manager, CachedProperty prop, Role role, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal)
		{
			UIElementButtonStyle roleVal = GetRole(manager, role).GetButtonStyle( manager.ComponentRole );
			return CachePropertyValue(manager, prop, roleVal, controlVal, UIElementButtonStyle.Default, resolveVal);
		}

		/// <summary>
		/// Uses the tab manager's owning dock manager for the role lookup, then stores the result
		/// in the tab manager's PropertyCache rather than in the component role.
		/// </summary>
		internal static object CacheButtonStylePropertyValue( TabManagerBase manager, TabManagerCachedProperty cacheProp, Role roleId, object controlVal, object fallbackVal )
		{
			UIElementButtonStyle roleVal = GetRoleButtonStyle( manager.Manager, roleId );
			UIElementButtonStyle defVal = UIElementButtonStyle.Default;
			return CachePropertyValue( manager, cacheProp, roleVal, controlVal, defVal, fallbackVal );
		}
		#endregion // ButtonStyle Accessors

		#region CachePropertyValue

		/// <summary>
		/// The static CachePropertyValue methods are used to cache AppStyle properties on the DM for quick retrieval.
		/// These cached properties are marked as dirty/invalid when appropriate by calling DirtyCachedPropertyVals.
		/// The parm named 'styleValue' is the value as defined in the style component, and passed in for caching in case 
		/// this value is actually used as part of the application's app-style. This is necessary since we cannot reference
		/// the actual values through a ComponentRole object directly. Specifying this property value allows the proper retrieval
		/// of this 'role value' when the property is being resolved.
		/// </summary>
		internal static object CachePropertyValue(UltraDockManager manager, CachedProperty prop, object styleValue, object controlVal, object defVal, object resolveVal)
		{
			// A null manager and a manager without a component role are treated alike: nothing is
			// cached and the value is resolved locally.
			ComponentRole componentRole = manager != null ? manager.ComponentRole : null;
			if (componentRole != null)
			{
				// The enum value becomes the integer cache slot, for example 13 for
				// BorderDockArea.
				return componentRole.CachePropertyValue(styleValue, controlVal, defVal, resolveVal, (int)prop);
			}
			
			// Without a component role there is no style value to combine, so only the control
			// value and the fallback count.
			return ResolveValueHelper(controlVal, defVal, resolveVal);
		}

		/// <summary>
		/// Returns resolveVal when val equals defVal and defVal and resolveVal are not the same
		/// object; otherwise returns val. For example, with val and defVal both Default and
		/// resolveVal set to another style, the other style is returned, while a val that differs
		/// from Default is returned unchanged.
		/// </summary>
		private static object ResolveValueHelper(object val, object defVal, object resolveVal)
		{
			if (defVal != resolveVal && object.Equals(val, defVal))
				return resolveVal;

			return val;
		}

		/// <summary>
		/// Unlike the CachedProperty overload, the style value is not supplied by the caller. It is
		/// read from the component role under the property's name from GetCustomPropertiesInfo.
		/// </summary>
		internal static object CachePropertyValue(UltraDockManager manager, CustomProperty prop, object controlVal, object defVal, object resolveVal)
		{
			ComponentRole componentRole = manager != null ? manager.ComponentRole : null;
			if (componentRole != null)
			{
				string propName = GetCustomPropertyName(prop);
				// Stays null when the component role has no property by this name, so the role
				// passes no style value into the cache.
				object styleValue = null;
				if (componentRole.HasProperty(propName))
				{
					styleValue = componentRole.GetProperty(propName);
				}
				return componentRole.CachePropertyValue(styleValue, controlVal, defVal, resolveVal, (int)prop);
			}
			return ResolveValueHelper(controlVal, defVal, resolveVal);
		}

		/// <summary>
		/// Looks up the style value the same way as the manager overload, but the result goes into
		/// the pane's cache. A pane whose manager is null or has no component role resolves with a
		/// null style value.
		/// </summary>
		internal static object CachePropertyValue( DockablePaneBase pane, PaneCachedProperty prop, CustomProperty property, object controlVal, object defVal, object fallbackVal )
		{
			object styleVal = null;
			ComponentRole styleRole = pane.Manager != null ? pane.Manager.ComponentRole : null;
			if ( styleRole != null )
			{
				string propName = GetCustomPropertyName( property );
				if ( styleRole.HasProperty( propName ) )
				{
					styleVal = styleRole.GetProperty( propName );
				}
			}
			return CachePropertyValue( pane, prop, styleVal, controlVal, defVal, fallbackVal );
		}

		/// <summary>
		/// Resolves the value with the manager's resolution order, or with ControlOnly when no
		/// component role exists. It then stores the value in the pane's PropertyCache slot and
		/// returns it, so it caches even when the manager is not styled.
		/// </summary>
		internal static object CachePropertyValue( DockablePaneBase pane, PaneCachedProperty prop, object styleVal, object controlVal, object defVal, object fallbackVal )
		{
			ResolutionOrder order = GetResolutionOrder( pane.Manager );
			object resolvedVal = StyleUtilities.CalculateResolvedValue( order, styleVal, controlVal, defVal, fallbackVal );
			pane.PropertyCache.CachePropertyValue( (int)prop, resolvedVal );
			return resolvedVal;
		}

		/// <summary>
		/// The same steps as the pane overload, but the result goes into the tab manager's
		/// PropertyCache at its TabManagerCachedProperty slot.
		/// </summary>
		internal static object CachePropertyValue( TabManagerBase manager, TabManagerCachedProperty prop, object styleVal, object controlVal, object defVal, object fallbackVal )
		{
			ResolutionOrder order = GetResolutionOrder( manager.Manager );
			object resolvedVal = StyleUtilities.CalculateResolvedValue( order, styleVal, controlVal, defVal, fallbackVal );
			manager.PropertyCache.CachePropertyValue( (int)prop, resolvedVal );
			return resolvedVal;
		}
		#endregion // CachePropertyValue

		#region OutputUnsetCachedProps

		/// <summary>
		/// Because of the Conditional attribute, calls to this method are compiled only when DEBUG
		/// is defined, so release builds never execute it.
		/// </summary>
		[Conditional( "DEBUG" )]
		internal static void OutputUnsetCachedProps( ComponentRole role, int indexBeingSet )
		{
			StringBuilder sb = new StringBuilder( );
			// Lists every slot in the role's cache that is still unset, leaving out the slot
			// currently being filled. The result is one comma-separated line.
			for ( int i = 0; i < role.PropertiesCacheCount; i++ )
			{
				object val;
				if ( i != indexBeingSet && !role.GetCachedProperty( i, out val ) )
				{
					if ( sb.Length > 0 )
						sb.Append( "," );

					// Slots up to CustomProperty.LastValue are named as CustomProperty members and
					// higher slots as CachedProperty members. For example, slot 3 prints
					// GroupPaneTabStyle and slot 9 prints BorderFlyoutSplitter.
					object prop = i <= (int)CustomProperty.LastValue ? (object)(CustomProperty)i : (object)(CachedProperty)i;
					sb.Append( prop );
				}
			}

			if ( sb.Length > 0 )
				Debug.WriteLine( sb.ToString( ) );
		}

		#endregion // OutputUnsetCachedProps

		#region CalculateBorderStyle / CalculateButtonStyle

		/// <summary>
		/// The manager cache holds only the role's contribution for this slot. On a miss it is
		/// stored with a null control value and Default as both the unset marker and the fallback,
		/// so pane-specific values never get into the shared slot. The cached role value is then
		/// combined with this pane's control value and fallback on every call. The last line reads
		/// manager.ComponentRole directly, so the pane needs a manager that has a component role.
		/// </summary>
		internal static UIElementBorderStyle CalculateBorderStyle( DockablePaneBase pane, UIRole role, CachedProperty property, UIElementBorderStyle controlVal, UIElementBorderStyle fallback )
		{
			UltraDockManager manager = pane.Manager;
			object roleVal;
			if ( !GetCachedPropertyVal( manager, property, out roleVal ) )
				roleVal = CachePropertyValue( manager, property, role.BorderStyle, null, UIElementBorderStyle.Default, UIElementBorderStyle.Default );

			return (UIElementBorderStyle)StyleUtilities.CalculateResolvedValue( manager.ComponentRole.ResolutionOrder, roleVal, controlVal, UIElementBorderStyle.Default, fallback );
		}

		/// <summary>
		/// Follows the same steps as CalculateBorderStyle but reads the role's button style through
		/// the manager's component role. The manager cache keeps the role-only value and each call
		/// adds the pane's control value and fallback.
		/// </summary>
		internal static UIElementButtonStyle CalculateButtonStyle( DockablePaneBase pane, UIRole role, CachedProperty property, UIElementButtonStyle controlVal, UIElementButtonStyle fallback )
		{
			UltraDockManager manager = pane.Manager;
			object roleVal;
			if ( !GetCachedPropertyVal( manager, property, out roleVal ) )
				roleVal = CachePropertyValue( manager, property, role.GetButtonStyle( manager.ComponentRole ), null, UIElementButtonStyle.Default, UIElementButtonStyle.Default );

			return (UIElementButtonStyle)StyleUtilities.CalculateResolvedValue( manager.ComponentRole.ResolutionOrder, roleVal, controlVal, UIElementButtonStyle.Default, fallback );
		}

		#endregion // CalculateBorderStyle / CalculateButtonStyle

		#region DirtyCachedPropertyVals

		/// <summary>
		/// Clears the cache at manager level first, then marks the tab managers' property caches as
		/// changed. It then walks every control pane and every dock area, so that all cached values
		/// are recomputed on the next read.
		/// </summary>
		internal static void DirtyCachedPropertyVals( UltraDockManager manager )
		{
			ComponentRole componentRole = manager != null ? manager.ComponentRole : null;
			if ( componentRole != null )
			{
				componentRole.ClearCachedPropertyValues( );
			}

			if ( manager != null )
			{
				manager.DirtyTabManagers( Utilities.TabManagerChangeType.PropertyCache );
				DockableControlPane pane;
				DockableControlPaneEnumerator en1 = manager.ControlPanes.GetEnumerator( );
				while ( en1.MoveNext( ) )
				{
					pane = en1.Current;
					DirtyCachedPropertyVals( pane );
				}

				DockAreaPane dockingPane;
				DockAreaPaneEnumerator en = manager.DockAreas.GetEnumerator();
				while ( en.MoveNext() )
				{
					dockingPane = en.Current;
					DirtyCachedPropertyVals( dockingPane );
				}
			}
		}

		/// <summary>
		/// Clears this pane's cache and then, for a group pane, walks its children depth first.
		/// Every pane below a dock area is reached this way.
		/// </summary>
		internal static void DirtyCachedPropertyVals( DockablePaneBase pane )
		{
			pane.PropertyCache.ClearCachedPropertyValues( );

			DockableGroupPane dockablePane = pane as DockableGroupPane;
			if ( dockablePane != null )
			{
				DockablePaneBase child;
				DockablePaneBaseEnumerator en = dockablePane.Panes.GetEnumerator( );
				while ( en.MoveNext( ) )
				{
					child = en.Current;
					DirtyCachedPropertyVals( child );
				}
			}
		}

		#endregion // DirtyCachedPropertyVals

		#region GetCachedPropertyVal

		/// <summary>
		/// Returns false on a miss and leaves val as set by the cache. Callers then compute the
		/// value with CachePropertyValue.
		/// </summary>
		internal static bool GetCachedPropertyVal( TabManagerBase tabManager, TabManagerCachedProperty prop, out object val )
		{
			return tabManager.PropertyCache.GetCachedProperty( (int)prop, out val );
		}

		internal static bool GetCachedPropertyVal( DockablePaneBase pane, PaneCachedProperty prop, out object val )
		{
			return pane.PropertyCache.GetCachedProperty( (int)prop, out val );
		}
		
		/// <summary>
		/// CustomProperty and CachedProperty both map to integer slots in the same component role
		/// cache, so both overloads forward to the private integer version.
		/// </summary>
		internal static bool GetCachedPropertyVal(UltraDockManager manager, CustomProperty prop, out object val)
		{
			return GetCachedPropertyVal(manager, (int)prop, out val);
		}

		internal static bool GetCachedPropertyVal(UltraDockManager manager, CachedProperty prop, out object val)
		{
			return GetCachedPropertyVal(manager, (int)prop, out val);
		}

		/// <summary>
		/// When there is no manager or component role this reports a miss with a null value, so
		/// callers always go through CachePropertyValue and resolve locally.
		/// </summary>
		private static bool GetCachedPropertyVal(UltraDockManager manager, int prop, out object val)
		{
			ComponentRole componentRole = manager != null ? manager.ComponentRole : null;
			if (componentRole != null)
			{
				return componentRole.GetCachedProperty(prop, out val);
			}

			val = null;
			return false;
		}

		#endregion // CachedPropertyVal

		#region GetCachedPropertyVal (Composit)

		/// <summary>
		/// The same as the CachedProperty overload, but keyed by a CustomProperty slot, for callers
		/// that already hold the style value and so skip the lookup by name.
		/// </summary>
		internal static object CachePropertyValue(UltraDockManager manager, CustomProperty prop, object styleValue, object controlVal, object defVal, object resolveVal)
		{
			ComponentRole componentRole = manager != null ? manager.ComponentRole : null;
			if (componentRole != null)
			{
				return componentRole.CachePropertyValue(styleValue, controlVal, defVal, resolveVal, (int)prop);
			}
			return ResolveValueHelper(controlVal, defVal, resolveVal);
		}

		/// <summary>
		/// Returns the cached value when there is one. Otherwise it reads the style value by name,
		/// then resolves and caches it. When there is no component role, each call resolves again,
		/// because nothing is stored.
		/// </summary>
		internal static object GetCachedPropertyVal(UltraDockManager manager, CustomProperty prop, object controlVal, object defVal, object resolveVal)
		{
			object ret;
			if (!GetCachedPropertyVal(manager, prop, out ret))
				ret = CachePropertyValue(manager, prop, controlVal, defVal, resolveVal);
			return ret;
		}

		#endregion // GetCachedPropertyVal (Composit)

		#region GetCustomProperties

		internal static AppStyleProperty[] GetCustomProperties( )
		{
			object[] vals = GetCustomPropertiesInfo( );
			ArrayList props = new ArrayList( );
			// Steps through the metadata six slots at a time and builds one AppStyleProperty per
			// record, eight in all, in CustomProperty order.
			for ( int i = 0; i < vals.Length; i += PROPS_STEP )
			{
				string propName = vals[i + PROPS_PROP_NAME] as string;
				// The literal offsets 1 to 5 match the PROPS_PROP_TYPE to PROPS_PROP_DESC
				// constants, so changing the record layout means changing both.
				Type propType = vals[1 + i] as Type;
				object propDef = vals[2 + i];
				AppStylePropertyConverter converter = vals[3 + i] as AppStylePropertyConverter;
				ValueConstraint constraint = vals[4 + i] as ValueConstraint;
				string description = vals[5 + i] as string;

				AppStyleProperty prop = new AppStyleProperty( propName, propType, converter );
				prop.DefaultValue = propDef;
				prop.Constraint = constraint as ValueConstraint;
				// The last slot of the record holds a resource key rather than display text, and
				// it is handed to SR.GetString.
				prop.Description = SR.GetString( description );
				props.Add( prop );
			}
			return (AppStyleProperty[])props.ToArray( typeof( AppStyleProperty ) );
		}

		#endregion // GetCustomProperties

		#region GetResolutionOrder

		/// <summary>
		/// Returns ControlOnly when there is no manager or no component role, so unstyled managers
		/// are resolved from control values and fallbacks alone.
		/// </summary>
		internal static ResolutionOrder GetResolutionOrder( ISupportAppStyling manager )
		{
			if ( manager == null || manager.ComponentRole == null )
				return ResolutionOrder.ControlOnly;

			return manager.ComponentRole.ResolutionOrder;
		}

		#endregion // GetResolutionOrder

		#region GetResolutionOrderInfo
		internal static ResolutionOrderInfo GetResolutionOrderInfo( ISupportAppStyling manager )
		{
			return new ResolutionOrderInfo( GetResolutionOrder( manager ) );
		}
		/// <summary>
		/// A null pane is forwarded as a null manager and therefore also gives ControlOnly.
		/// </summary>
		internal static ResolutionOrderInfo GetResolutionOrderInfo( DockablePaneBase pane )
		{
			return GetResolutionOrderInfo( pane != null ? pane.Manager : ( ISupportAppStyling)null );
		}
		#endregion GetResolutionOrderInfo

		#region GetRoleBorderStyle
		
		/// <summary>
		/// Returns Default when no role can be found, which the caching methods treat as unset.
		/// </summary>
		internal static UIElementBorderStyle GetRoleBorderStyle(UltraDockManager manager, Role eRole)
		{
			UIRole role = GetRole(manager, eRole);
			if (role == null)
				return UIElementBorderStyle.Default;
			return role.BorderStyle;
		}
		#endregion GetRoleBorderStyle
		#region GetRoleButtonStyle
		
		/// <summary>
		/// Passes a null component role to GetButtonStyle, unlike CacheButtonStylePropertyValue for
		/// the manager, which passes the manager's own component role.
		/// </summary>
		internal static UIElementButtonStyle GetRoleButtonStyle(UltraDockManager manager, Role eRole)
		{
			UIRole role = GetRole(manager, eRole);
			if (role == null)
				return UIElementButtonStyle.Default;

			return role.GetButtonStyle( (ComponentRole)null );
		}
		#endregion GetRoleButtonStyle

		#region GetRoleInfo

		/// <summary>
		/// All GetRole overloads end in the version that takes a manager, a Role and an out
		/// parameter. Pane overloads go through the pane's manager and SplitterRole overloads cast
		/// to Role.
		/// </summary>
		internal static UIRole GetRole( DockablePaneBase pane, Role role )
		{
			ResolutionOrderInfo resOrder;
			return GetRole( pane, role, out resOrder );
		}

		internal static UIRole GetRole( DockablePaneBase pane, Role role, out ResolutionOrderInfo resOrder )
		{
			return GetRole( pane.Manager, role, out resOrder );
		}

		internal static UIRole GetRole( DockablePaneBase pane, SplitterRole role, out ResolutionOrderInfo resOrder )
		{
			return GetRole( pane, (Role)role, out resOrder );
		}

        internal static UIRole GetRole(UltraDockManager manager, Role role)
		{
			ResolutionOrderInfo resOrder;
			return GetRole( manager, role, out resOrder );
		}

		internal static UIRole GetRole( UltraDockManager manager, SplitterRole role )
		{
			ResolutionOrderInfo resOrder;
			return GetRole( manager, (Role)role, out resOrder );
		}

		internal static UIRole GetRole(UltraDockManager manager, SplitterRole role, out ResolutionOrderInfo resOrder)
		{
			return GetRole( manager, (Role)role, out resOrder );
		}

		internal static UIRole GetRole(UltraDockManager manager, Role role, out ResolutionOrderInfo resOrder)
		{
			// Without a manager or component role there is no role, and the resolution order
			// falls back to ControlOnly.
			ComponentRole rootRole = manager != null ? ((UltraDockManager)manager).ComponentRole : null;
			if (rootRole == null)
			{
				resOrder = GetResolutionOrderInfo((ISupportAppStyling)manager);
				return null;
			}
			// The resolution order comes from the same component role that supplies the role, so
			// the caller receives both in one consistent pair.
			resOrder = rootRole.GetResolutionOrderInfo();
			return rootRole.GetRole((int)role);
		}

		internal static UIRole GetRole(UnpinnedTabArea unpinnedTabArea)
		{
			ResolutionOrderInfo resOrder;
			return GetRole(unpinnedTabArea, out resOrder);
		}

		internal static UIRole GetRole(UnpinnedTabArea unpinnedTabArea, out ResolutionOrderInfo resOrder)
		{
			Role role;
			// Picks a role from the side the tab area is docked on. In the role table, the Left
			// and Right roles derive from UnpinnedTabAreaHorizontal and the Top and Bottom roles
			// derive from UnpinnedTabAreaVertical.
			switch (((Control)unpinnedTabArea).Dock)
			{
				case DockStyle.Left:
					role = Role.UnpinnedTabAreaLeft;
					break;

				case DockStyle.Right:
					role = Role.UnpinnedTabAreaRight;
					break;

				case DockStyle.Top:
					role = Role.UnpinnedTabAreaTop;
					break;

				case DockStyle.Bottom:
					role = Role.UnpinnedTabAreaBottom;
					break;

				// Any other Dock value, such as Fill or None, is treated as left-docked.
				default:
					role = Role.UnpinnedTabAreaLeft;
					break;
			}

            return GetRole(unpinnedTabArea.Manager, role, out resOrder);
		}

		/// <summary>
		/// The array has one slot per row, so its length is the table length divided by ROLES_STEP.
		/// Row i / 5 is stored at slot i / 5; for example, i = 10 gives slot 2,
		/// "DockPaneCaptionHorizontal". Names come out in Role order.
		/// </summary>
		internal static string[] GetRoleNames()
		{
			object[] vals = GetRoleInfo();
			string[] roleNames = new string[vals.Length / ROLES_STEP];
			for (int i = 0; i < vals.Length; i += ROLES_STEP)
			{
				string name = vals[i + ROLES_ROLE_NAME] as string;
				roleNames[i / ROLES_STEP] = name;
			}
			return roleNames;
		}

		internal static UIRoleDefinition[] GetRoleDefinitions()
		{
			ArrayList roles = new ArrayList();
			object[] vals = GetRoleInfo();
			for (int i = 0; i < vals.Length; i += ROLES_STEP)
			{
				Role eRole = (Role)vals[i + ROLES_ROLE_ENUM];
				string roleName = (string)vals[i + ROLES_ROLE_NAME];
				string baseRoleName = (string)vals[i + ROLES_BASE_ROLE_NAME];
				RoleState[] states = (RoleState[])vals[i + ROLES_STATES];
				SupportedRoleProperties supportedProps = (SupportedRoleProperties)vals[i + ROLES_SUPPORTED_PROPS];

				// Combines the row's states with OR into one flag value. Starting from 0 means a
				// row with no states would produce 0. For example, Normal, HotTracked and Pressed
				// combine into one value with those three flags.
				RoleState statesCombined = 0;
				for (int j = 0; j < states.Length; j++)
				{
					statesCombined |= states[j];
				}

				roles.Add(new UIRoleDefinition(roleName, baseRoleName, statesCombined, supportedProps));
			}
			return (UIRoleDefinition[])roles.ToArray(typeof(UIRoleDefinition));
		}

		#endregion // GetRoleInfo

		#region GetWindowStyle
		/// <summary>
		/// Reads the given custom property by name. If it is missing or Default, the component
		/// role's ViewStyle is used to pick a WindowStyle. A view style with no case here leaves
		/// the value null or Default. With no component role this returns null, and stylableObj
		/// itself must not be null.
		/// </summary>
		internal static object GetWindowStyle( ISupportAppStyling stylableObj, CustomProperty windowStyleProp )
		{
			ComponentRole componentRole = stylableObj.ComponentRole;
			object styleValue = null;
			if ( componentRole != null )
			{
				string propName = GetCustomPropertyName( windowStyleProp );
				if ( componentRole.HasProperty( propName ) )
				{
					styleValue = componentRole.GetProperty( propName );
				}
				if ( styleValue == null || object.Equals( styleValue, WindowStyle.Default ) )
				{
					switch ( componentRole.ViewStyle )
					{
						case ViewStyle.Office2003:
							styleValue = WindowStyle.Office2003;
							break;

						case ViewStyle.VisualStudio2005:
							styleValue = WindowStyle.VisualStudio2005;
							break;

						case ViewStyle.Office2007:
							styleValue = WindowStyle.Office2007;
							break;
					}
				}
			}
			return styleValue;
		}
		#endregion // GetWindowStyle
	}

}
