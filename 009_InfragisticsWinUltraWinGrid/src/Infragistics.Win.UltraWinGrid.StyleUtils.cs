/*
 * Connects the grid, combo, drop-down, column chooser, row edit template and cell proxy controls
 * to the AppStyling system. Three flat role tables, read six slots per row, list each styling role
 * with its name, base role, states, owning component kinds and supported properties. GetRoleNames,
 * GetRoleDefinitions and GetSortedRoleNamesForCaching turn those tables into role names and
 * UIRoleDefinition objects, while GetRole maps a Role value to a UIRole through the control's
 * ComponentRole. A second table, seven slots per row, describes the custom style properties.
 * Resolved values are written into the layout's or band's propertyCache by CachePropertyValue,
 * read back by GetCachedPropertyVal, and kept until DirtyCachedPropertyVals clears them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

#region AppStyling

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Holds only static members, and the private constructor keeps it from being instantiated. The
	/// lazily built custom property name array is its only mutable static state.
	/// </summary>
	internal sealed class StyleUtils
	{
		/// <summary>
		/// Custom property names indexed by CustomProperty value. It stays null until
		/// GetCustomPropertyNames first runs and is then reused for the life of the process.
		/// </summary>
		private static string[] cachedCustomPropertyNames = null;

		/// <summary>
		/// The locations in ROLES tables
		/// </summary>
		internal const int ROLES_STEP = 6;
		/// <summary>
		/// These are the offsets of each field inside one six-slot row of ROLES, CELLPROXY_ROLES or
		/// TEMPLATE_ROLES. A row that starts at index i keeps a field at i plus its offset. For
		/// example, the second row of ROLES starts at 6, so its base role name sits at 6 +
		/// ROLES_BASE_ROLE_NAME = 8 and is "g_Header".
		/// </summary>
		internal const int ROLES_ROLE_ENUM = 0;
		internal const int ROLES_ROLE_NAME = 1;
		internal const int ROLES_BASE_ROLE_NAME = 2;
		internal const int ROLES_STATES = 3;
		internal const int ROLES_ASSOCIATED_COMPONENTS = 4;
		internal const int ROLES_SUPPORTED_PROPS = 5;

		#region ROLES list
		/// <summary>
		/// The integer values are passed straight to ComponentRole.GetRole and are also the slots
		/// that GetSortedRoleNamesForCaching fills, so inserting or reordering members shifts every
		/// later index. Row order in ROLES does not have to follow this order:
		/// ChildBandExpansionIndicatorHeader is 55 and ChildBandExpansionIndicator is 56, yet their
		/// rows appear the other way round.
		/// </summary>
		internal enum Role
		{
			Header,
			ColumnHeader,
			BandHeader,
			GroupHeader,
			Cell,
			FilterOperator,
			Row,
			GroupByRow,
			GroupByRowConnector,
			RowPrompt,
			FilterRowPrompt,
			TemplateAddRowPrompt,
			RowSelector,
			RowSelectorHeader,
			GridButton,
			CellButton,
			CellEditButton,
			FilterClearButton,
			AddNewBox,
			AddNewBoxPrompt,
			AddNewBoxButton,
			GroupByBox,
			GroupByBoxColumnHeader,
			GroupByBoxBandLabel,
			GroupByBoxPrompt,
			CardArea,
			CardLabelArea,
			CardCaption,
			SpecialRowSeparator,
			SummaryFooter,
			SummaryFooterCaption,
			SummaryValue,
			ScrollRegionSplitterBar,
			ColScrollRegionSplitterBar,
			RowScrollRegionSplitterBar,
			ScrollRegionSplitBox,
			ColScrollRegionSplitBox,
			RowScrollRegionSplitBox,
			SplitterBarIntersection,
			RowPreview,
			GridControlAreaBase,
			GridControlArea,
			DropDownControlArea,
			GridCaption,
			EmptyRowsArea,
			PageHeader,
			PageFooter,
			UltraComboEditPortion,
			ColumnChooserButton,
			ExpansionIndicator,
			GroupByExpansionIndicator,
			DropDownDropDownResizeHandle,
			NoDataSoureMessage,
			NoRowsMessage,
			NoVisibleRowsMessage,
			ChildBandExpansionIndicatorHeader,
			ChildBandExpansionIndicator,
			GroupExpansionIndicator,
		}

		// The component that the role is associated with important for picking the resolution order
		//
		[Flags]
		internal enum ComponentType
		{
			/// <summary>
			/// Each member is a single bit, so one table row can name several components and
			/// callers can test membership with a bitwise AND, as GetRolesHelperHelper and
			/// GetCustomProperties do.
			/// </summary>
			Grid     = 0x1,
			Combo    = 0x2,
			DropDown = 0x4,
			ColumnChooser = 0x8,
			RowEditTemplate = 0x10,
			CellProxy = 0x20,

			/// <summary>
			/// AllGrids is 0x7 and All is 0x3F, which is every defined bit. A row tagged All
			/// therefore matches any non-zero mask, including CellProxy on its own.
			/// </summary>
			AllGrids = Grid | Combo | DropDown,
			All      = AllGrids | ColumnChooser | RowEditTemplate | CellProxy,
		}

		/// <summary>
		/// Role table with six consecutive slots per role, in the order given by the ROLES_
		/// offsets. Names that start with "g-" are used without that prefix, and every other name
		/// gets "Grid" in front (see TranslateTableRoleName). Each "g_" in a base role name is
		/// replaced with "Grid", so "g_Header" becomes "GridHeader", the translated name of the
		/// Header row. Each state array is ORed into one RoleState value when definitions are
		/// built.
		/// </summary>
		private static object[] ROLES = new object[]
			{
				Role.Header,							"Header",					"Header",				new RoleState[] { RoleState.Default, RoleState.Hot, RoleState.NoScroll }, ComponentType.All, SupportedRoleProperties.Appearance,
				Role.ColumnHeader,						"ColumnHeader",				"g_Header",				new RoleState[] { RoleState.Default, RoleState.Hot, RoleState.Sort, RoleState.SortSecondary, RoleState.NoScroll, RoleState.SortedColEliminated }, ComponentType.All, SupportedRoleProperties.None,
				Role.BandHeader,						"BandHeader",				"g_Header",				new RoleState[] { RoleState.Default, RoleState.Hot, RoleState.NoScroll }, ComponentType.Grid | ComponentType.ColumnChooser, SupportedRoleProperties.None,
				Role.GroupHeader,						"GroupHeader",				"g_Header",				new RoleState[] { RoleState.Default, RoleState.Hot, RoleState.Sort, RoleState.NoScroll }, ComponentType.AllGrids, SupportedRoleProperties.None,
				Role.Cell,								"Cell",						"Cell",					new RoleState[] { RoleState.Default, RoleState.Alternate, RoleState.ReadOnlyCell, RoleState.Hot, RoleState.Selected, 
																															  RoleState.ReadOnlyRow, RoleState.ActiveRowCell, RoleState.IncludedInSelectedRow, RoleState.Sort, RoleState.AddNewRow, RoleState.DisabledRow,
																																RoleState.GroupByRow, RoleState.EditingModeUnnecessary, RoleState.SortSecondary, RoleState.NoMerge, RoleState.ActiveCell, RoleState.ActiveAndAddNewRow,
				                                                                                                    RoleState.Preview, RoleState.NoScroll, RoleState.HotTrack, RoleState.ActiveRow }, ComponentType.All, SupportedRoleProperties.Appearance,
				Role.FilterOperator,					"FilterOperator",			"Base",					new RoleState[] { RoleState.Default }, ComponentType.Grid, SupportedRoleProperties.Appearance,
				Role.Row,								"Row",						"Row",					new RoleState[] { RoleState.Default, RoleState.Alternate, RoleState.Hot, RoleState.Selected, RoleState.GroupByRow,
                                                                                                                                            RoleState.ActiveRow, RoleState.DisabledRow, RoleState.PartialSelection, RoleState.ActiveRowCell, RoleState.IncludedInSelectedRow, RoleState.ReadOnlyRow, 
																                                                                                RoleState.AddNewRow, RoleState.NoMerge, RoleState.DisabledCell, RoleState.Preview, RoleState.NoScroll }, ComponentType.All, SupportedRoleProperties.Appearance,
				Role.GroupByRow,						"GroupByRow",				"Base",					new RoleState[] { RoleState.Default, RoleState.Selected, RoleState.Hot }, ComponentType.Grid, SupportedRoleProperties.Appearance,
				Role.GroupByRowConnector,				"GroupByRowConnector",		"Base",					new RoleState[] { RoleState.Default, RoleState.Selected }, ComponentType.Grid, SupportedRoleProperties.None,
				Role.RowPrompt,							"RowPrompt",				"Base",					new RoleState[] { RoleState.Default }, ComponentType.Grid, SupportedRoleProperties.None,
				Role.FilterRowPrompt,					"FilterRowPrompt",			"g_RowPrompt",			new RoleState[] { RoleState.Default }, ComponentType.Grid, SupportedRoleProperties.None,
				Role.TemplateAddRowPrompt,				"TemplateAddRowPrompt",		"g_RowPrompt",			new RoleState[] { RoleState.Default }, ComponentType.Grid, SupportedRoleProperties.None,
				Role.RowSelector,						"RowSelector",				"g_Header",				new RoleState[] { RoleState.Default, RoleState.ActiveAndAddNewRow, RoleState.ActiveRow, RoleState.AddNewRow, RoleState.ReadOnlyRow, RoleState.DisabledRow, RoleState.SortedColEliminated }, ComponentType.Grid, SupportedRoleProperties.Appearance,
				Role.RowSelectorHeader,					"RowSelectorHeader",        "g_Header",             new RoleState[] { RoleState.Default }, ComponentType.Grid, SupportedRoleProperties.None,
				Role.GridButton,						"Button",					"Button",				new RoleState[] { RoleState.Default }, ComponentType.AllGrids, SupportedRoleProperties.Button,
				Role.CellButton,						"CellButton",				"g_Button",				new RoleState[] { RoleState.Default }, ComponentType.Grid, SupportedRoleProperties.Button,
				Role.CellEditButton,					"CellEditButton",			"g_Button",				new RoleState[] { RoleState.Default }, ComponentType.Grid, SupportedRoleProperties.Button,
				Role.FilterClearButton,					"FilterClearButton",		"g_Button",				new RoleState[] { RoleState.Default }, ComponentType.Grid, SupportedRoleProperties.Button,
				Role.AddNewBox,							"AddNewBox",				"Base",					new RoleState[] { RoleState.Default }, ComponentType.Grid, SupportedRoleProperties.Appearance,
				Role.AddNewBoxPrompt,					"AddNewBoxPrompt",			"Base",					new RoleState[] { RoleState.Default }, ComponentType.Grid, SupportedRoleProperties.None,
				Role.AddNewBoxButton,					"AddNewBoxButton",			"g_Button",				new RoleState[] { RoleState.Default, RoleState.Hot}, ComponentType.Grid, SupportedRoleProperties.Button,
				Role.GroupByBox,						"GroupByBox",				"Base",					new RoleState[] { RoleState.Default }, ComponentType.Grid, SupportedRoleProperties.Appearance,
				Role.GroupByBoxColumnHeader,			"GroupByBoxColumnHeader",	"g_ColumnHeader",	new RoleState[] { RoleState.Default, RoleState.Sort, RoleState.SortSecondary }, ComponentType.Grid, SupportedRoleProperties.Appearance,
				Role.GroupByBoxBandLabel,				"GroupByBoxBandLabel",		"Base",					new RoleState[] { RoleState.Default }, ComponentType.Grid, SupportedRoleProperties.Appearance,
				Role.GroupByBoxPrompt,					"GroupByBoxPrompt",			"Base",					new RoleState[] { RoleState.Default }, ComponentType.Grid, SupportedRoleProperties.Appearance,
				Role.CardArea,							"CardArea",					"Base",					new RoleState[] { RoleState.Default }, ComponentType.Grid, SupportedRoleProperties.Appearance,
				Role.CardLabelArea,						"CardLabelArea",			"Base",					new RoleState[] { RoleState.Default }, ComponentType.Grid, SupportedRoleProperties.None,
				Role.CardCaption,						"CardCaption",				"Base",					new RoleState[] { RoleState.Default, RoleState.Alternate, RoleState.Selected }, ComponentType.Grid, SupportedRoleProperties.None,
                Role.SpecialRowSeparator,				"SpecialRowSeparator",		"Base",					new RoleState[] { RoleState.Default }, ComponentType.AllGrids, SupportedRoleProperties.Appearance,
				Role.SummaryFooter,						"SummaryFooter",			"Base",					new RoleState[] { RoleState.Default }, ComponentType.AllGrids, SupportedRoleProperties.Appearance,
				Role.SummaryFooterCaption,				"SummaryFooterCaption",		"Base",					new RoleState[] { RoleState.Default }, ComponentType.AllGrids, SupportedRoleProperties.Appearance,
				Role.SummaryValue,						"SummaryValue",				"Base",					new RoleState[] { RoleState.Default, RoleState.SummaryActiveRow }, ComponentType.AllGrids, SupportedRoleProperties.Appearance,
				Role.ScrollRegionSplitterBar,			"ScrollRegionSplitterBar",	"SplitterBar",			new RoleState[] { RoleState.Default }, ComponentType.Grid, SupportedRoleProperties.Appearance,
				Role.ColScrollRegionSplitterBar,		"ColScrollRegionSplitterBar","g_ScrollRegionSplitterBar",new RoleState[] { RoleState.Default }, ComponentType.Grid, SupportedRoleProperties.None,
				Role.RowScrollRegionSplitterBar,		"RowScrollRegionSplitterBar","g_ScrollRegionSplitterBar",new RoleState[] { RoleState.Default }, ComponentType.Grid, SupportedRoleProperties.None,
				Role.ScrollRegionSplitBox,				"ScrollRegionSplitBox",		"SplitBox",				new RoleState[] { RoleState.Default }, ComponentType.Grid, SupportedRoleProperties.Appearance,
				Role.ColScrollRegionSplitBox,			"ColScrollRegionSplitBox",	"g_ScrollRegionSplitBox",new RoleState[] { RoleState.Default }, ComponentType.Grid, SupportedRoleProperties.None,
				Role.RowScrollRegionSplitBox,			"RowScrollRegionSplitBox",	"g_ScrollRegionSplitBox",new RoleState[] { RoleState.Default }, ComponentType.Grid, SupportedRoleProperties.None,
				Role.SplitterBarIntersection,			"SplitterBarIntersection",	"SplitterBarIntersection",new RoleState[] { RoleState.Default }, ComponentType.Grid, SupportedRoleProperties.None,
				Role.RowPreview,						"RowPreview",				"Base",					new RoleState[] { RoleState.Default, RoleState.Alternate, RoleState.Selected, RoleState.ActiveAndAddNewRow, RoleState.ActiveRow, RoleState.Preview, RoleState.GroupByRow, RoleState.DisabledRow, RoleState.AddNewRow, RoleState.ReadOnlyRow, RoleState.DisabledCell, RoleState.ActiveRowCell, RoleState.IncludedInSelectedRow }, ComponentType.AllGrids, SupportedRoleProperties.Appearance,
				Role.GridControlAreaBase,				"ControlAreaBase",			"ControlArea",			new RoleState[] { RoleState.Default }, ComponentType.All, SupportedRoleProperties.Appearance | SupportedRoleProperties.Border,
				Role.GridControlArea,					"ControlArea",				"g_ControlAreaBase",	new RoleState[] { RoleState.Default }, ComponentType.Grid | ComponentType.ColumnChooser, SupportedRoleProperties.Appearance | SupportedRoleProperties.Border,
				Role.DropDownControlArea,				"g-DropDownControlArea",	"g_ControlAreaBase",	new RoleState[] { RoleState.Default }, ComponentType.Combo | ComponentType.DropDown, SupportedRoleProperties.Appearance | SupportedRoleProperties.Border,
				Role.GridCaption,						"Caption",					"g_Header",				new RoleState[] { RoleState.Default }, ComponentType.Grid, SupportedRoleProperties.Appearance,
				Role.EmptyRowsArea,						"EmptyRowsArea",			"Base",					new RoleState[] { RoleState.Default }, ComponentType.AllGrids, SupportedRoleProperties.None,
				Role.PageHeader,						"PageHeader",				"Base",					new RoleState[] { RoleState.Default }, ComponentType.Grid, SupportedRoleProperties.Appearance,
				Role.PageFooter,						"PageFooter",				"Base",					new RoleState[] { RoleState.Default }, ComponentType.Grid, SupportedRoleProperties.Appearance,
				Role.UltraComboEditPortion,				"g-UltraComboEditPortion",	"EditorControl",		new RoleState[] { RoleState.Default, RoleState.ReadOnlyCell, RoleState.ReadOnlyColumn, RoleState.HotTrack }, ComponentType.Combo, SupportedRoleProperties.Appearance | SupportedRoleProperties.Border,
				Role.ColumnChooserButton,				"ColumnChooserButton",		"g_Button",				new RoleState[] { RoleState.Default }, ComponentType.Grid, SupportedRoleProperties.Button,
				Role.ExpansionIndicator,				"ExpansionIndicator",		"ExpansionIndicator",	new RoleState[] { RoleState.Default, RoleState.Expanded }, ComponentType.Grid, SupportedRoleProperties.Appearance,
				Role.GroupByExpansionIndicator,			"GroupByExpansionIndicator","ExpansionIndicator",	new RoleState[] { RoleState.Default, RoleState.Expanded }, ComponentType.Grid, SupportedRoleProperties.Appearance,
				Role.DropDownDropDownResizeHandle,		"DropDownDropDownResizeHandle","DropDownResizeHandle",new RoleState[] { RoleState.Default }, ComponentType.Combo | ComponentType.DropDown, SupportedRoleProperties.None,
				Role.NoDataSoureMessage,				"NoDataSourceMessage",		"Base",					new RoleState[] { RoleState.Default }, ComponentType.Grid, SupportedRoleProperties.None,
				Role.NoRowsMessage,						"NoRowsMessage",			"Base",					new RoleState[] { RoleState.Default }, ComponentType.Grid, SupportedRoleProperties.Appearance,
				Role.NoVisibleRowsMessage,				"NoVisibleRowsMessage",		"Base",					new RoleState[] { RoleState.Default }, ComponentType.Grid, SupportedRoleProperties.Appearance,
				Role.ChildBandExpansionIndicator,       "ChildBandExpansionIndicator",  "ExpansionIndicator", new RoleState[] { RoleState.Default, RoleState.Expanded }, ComponentType.Grid, SupportedRoleProperties.Appearance,
				Role.ChildBandExpansionIndicatorHeader, "ChildBandExpansionIndicatorHeader", "g_Header",    new RoleState[] { RoleState.Default }, ComponentType.Grid, SupportedRoleProperties.None,
				Role.GroupExpansionIndicator,			"GroupExpansionIndicator",	"ExpansionIndicator",	new RoleState[] { RoleState.Default, RoleState.Expanded }, ComponentType.Grid, SupportedRoleProperties.Appearance,
			};
		#endregion 

		#region CELLPROXY_ROLES

		/// <summary>
		/// A separate enum whose value 0 is the index passed to the cell proxy's
		/// ComponentRole.GetRole.
		/// </summary>
		internal enum CellProxyRole
		{
			CellProxy,
		}

		/// <summary>
		/// Single-row table in the same six-slot layout as ROLES. GetRolesHelper scans it only when
		/// the requested mask includes CellProxy, and GetSortedRoleNamesForCaching uses it only for
		/// a mask of exactly CellProxy.
		/// </summary>
		private static object[] CELLPROXY_ROLES = new object[]
		{
			CellProxyRole.CellProxy,				"CellProxy",				"Editor",				new RoleState[] { RoleState.Default, RoleState.Hot, RoleState.ReadOnlyCell }, ComponentType.CellProxy, SupportedRoleProperties.Appearance | SupportedRoleProperties.Border,
		};

		#endregion // CELLPROXY_ROLES

		#region RowEdit Template Roles
		/// <summary>
		/// Its value 0 is the index passed to the row edit template's ComponentRole.GetRole.
		/// </summary>
		internal enum TemplateRole
		{
			RowEditTemplatePanel,
		}

		/// <summary>
		/// Single-row table in the ROLES layout. GetRolesHelper uses it when the mask includes
		/// RowEditTemplate, and GetSortedRoleNamesForCaching uses it when the mask equals
		/// RowEditTemplate.
		/// </summary>
		private static object[] TEMPLATE_ROLES = new object[]
		{
			TemplateRole.RowEditTemplatePanel,		"RowEditTemplatePanel",		"Base",					new RoleState[] { RoleState.Default }, ComponentType.RowEditTemplate, SupportedRoleProperties.None,
		};

		#endregion 

		#region CachedProperty
		/// <summary>
		/// These values index the same propertyCache as CustomProperty, because both enums are cast
		/// to int before reaching GetCachedProperty and CachePropertyValue. CustomProperty runs
		/// from 0 to 55, so this enum starts at 56 to keep the two ranges apart. A new
		/// CustomProperty member would take 56 and share a cache slot with BorderStyleCardArea.
		/// </summary>
		internal enum CachedProperty
		{
			BorderStyleCardArea = 56,
			BorderStyleCell,
			BorderStyleFilterCell,
			BorderStyleFilterOperator,
			BorderStyleFilterRow,
			BorderStyleHeader,
			BorderStyleRow,
			BorderStyleRowSelector,
			BorderStyleSpecialRowSeparator,
			BorderStyleSummaryFooter,
			BorderStyleSummaryFooterCaption,
			BorderStyleSummaryValue,
			BorderStyleTemplateAddRow,
			BorderStyleLayout,
			BorderStyleGridCaption,
			BorderStyleCombo,
			BorderStyleGroupByBoxColumnHeader,
			BorderStyleGroupByBoxPrompt,
			BorderStyleExpansionIndicator,
			BorderStyleGroupByExpansionIndicator,
			BorderStyleSplitBox,

			/// <summary>
			/// The 21 border style members above occupy 56 through 76, so the explicit 77 continues
			/// the run without a gap. The same holds for the explicit 84, 85 and 86 below, and the
			/// run ends at 88.
			/// </summary>
			ButtonStyleCombo = 77,
			ButtonStyleLayout,
			ButtonStyleAddNewBoxButton,
			ButtonStyleCellButton,
			ButtonStyleCellEditButton,
			ButtonStyleFilterClearButton,
			ButtonStyleColumnChooserButton,

			DisplayStyle = 84,

			HeaderStyleLayout = 85,

			BorderStyleEmptyMessageRow = 86,
			BorderStyleChildBandExpansionIndicator,
			BorderStyleGroupExpansionIndicator,

			/// <summary>
			/// This is 88, the highest cache index used by either enum.
			/// </summary>
			LastValue = BorderStyleGroupExpansionIndicator,
		};

		#endregion 

		#region CustomProperty
		/// <summary>
		/// Member order must match the row order of GetCustomPropertiesInfo, because
		/// GetCustomPropertyName reads the name at index (int)prop of the array built from that
		/// table. For example, CellPadding is 4, and the fifth row of the table is "CellPadding".
		/// </summary>
		internal enum CustomProperty
		{
			AddNewBoxButtonConnectorColor,
			AddNewBoxButtonConnectorStyle,
			CardCollapsedIndicatorImage,
			CardExpandedIndicatorImage,
			CellPadding,
			FilterDropDownButtonImage,
			FilterDropDownButtonImageActive,
			FixedCellSeparatorColor,
			FixedHeaderOffImage,
			FixedHeaderOnImage,
			FixedRowOffImage,
			FixedRowOnImage,
			GroupByBoxButtonConnectorColor,
			GroupByBoxButtonConnectorStyle,
			HeaderCheckBoxAlignment,
			RowConnectorColor,
			RowConnectorStyle,
			ColScrollRegionSplitBoxWidth,
			RowScrollRegionSplitBoxHeight,
			ColScrollRegionSplitterBarWidth,
			RowScrollRegionSplitterBarHeight,
			RowSelectorHeaderStyle,
			RowSelectorStyle,
			SummaryButtonImage,
			WrapHeaderText,
			RowEditTemplateRowSelectorImage,

			UseGridAppearances,
			ActiveCellBorderThickness,
			SelectionOverlayColor,
			SelectionOverlayBorderColor,
			SelectionOverlayBorderThickness,

			DragDropIndicatorImageBottom,
			DragDropIndicatorImageLeft,
			DragDropIndicatorImageRight,
			DragDropIndicatorImageTop,
			DragDropIndicatorColor,

			RowSelectorActiveRowImage,
			RowSelectorDataChangedImage,
			RowSelectorAddNewRowImage,
			RowSelectorActiveAndDataChangedImage,
			RowSelectorActiveAndAddNewImage,

			DefaultSelectedBackColor,
			DefaultSelectedForeColor,

			CustomRowFiltersDialogIcon,
			CustomRowFiltersDialogImageAddButton,
			CustomRowFiltersDialogImageDeleteButton,

			SummaryDialogIcon,
			SummaryDialogImageAverage,
			SummaryDialogImageCount,
			SummaryDialogImageMaximum,
			SummaryDialogImageMinimum,
			SummaryDialogImageNone,
			SummaryDialogImageSum,

			SortIndicatorDescendingImage,
			SortIndicatorAscendingImage,
			AsyncExportCompleteImage,
			/// <summary>
			/// This is 55, and CachedProperty starts immediately after it.
			/// </summary>
			LastValue = AsyncExportCompleteImage,
		};
		#endregion //CustomProperty

		#region Private Constructor
		private StyleUtils()
		{
		}
		#endregion //Constructor

		#region UseControlInfo
		/// <summary>
		/// Reads the UseControlInfo flag of the ResolutionOrderInfo built from the layout's
		/// ComponentRole.
		/// </summary>
		internal static bool UseControlInfo( UltraGridLayout layout )
		{
			return GetResolutionOrder( layout ).UseControlInfo;
		}
		#endregion //UseControlInfo	

		#region GetResolutionOrderEnum
		internal static Infragistics.Win.AppStyling.ResolutionOrder GetResolutionOrderEnum( UltraGridLayout layout )
		{
			Infragistics.Win.AppStyling.ComponentRole componentRole = GetComponentRole( layout );
			// With no layout, no grid, or a grid without a ComponentRole, the result falls back to
			// ResolutionOrder.Default. The caching methods hand this value to
			// CalculateResolvedValue.
			return componentRole != null ? componentRole.ResolutionOrder : AppStyling.ResolutionOrder.Default;
		} 
		#endregion // GetResolutionOrderEnum

		#region GetResolutionOrder
		internal static Infragistics.Win.AppStyling.ResolutionOrderInfo GetResolutionOrder( UltraGridLayout layout )
		{
			// Unlike GetResolutionOrderEnum, this does not check the ComponentRole itself; a
			// possibly null role is handed to the static ComponentRole.GetResolutionOrderInfo.
			return Infragistics.Win.AppStyling.ComponentRole.GetResolutionOrderInfo( GetComponentRole( layout ) );
		} 
		#endregion // GetResolutionOrder

		#region GetRole

		/// <summary>
		/// The band, column and header overloads narrow their argument down to its layout and end
		/// in the layout overload. The forms without an out parameter discard the resolution order.
		/// </summary>
		internal static Infragistics.Win.AppStyling.UIRole GetRole(UltraGridBand band, Role role)
		{
            Infragistics.Win.AppStyling.ResolutionOrderInfo resOrder;
			return GetRole( band, role, out resOrder );
		}

		internal static Infragistics.Win.AppStyling.UIRole GetRole(UltraGridBand band, Role role, out Infragistics.Win.AppStyling.ResolutionOrderInfo resOrder)
		{
			// The band must be non-null, because its Layout is read directly.
			return GetRole( band.Layout, role, out resOrder );
		}

		internal static Infragistics.Win.AppStyling.UIRole GetRole(UltraGridColumn column, Role role)
		{
            Infragistics.Win.AppStyling.ResolutionOrderInfo resOrder;
			return GetRole( column, role, out resOrder );
		}

		internal static Infragistics.Win.AppStyling.UIRole GetRole(UltraGridColumn column, Role role, out Infragistics.Win.AppStyling.ResolutionOrderInfo resOrder)
		{
			return GetRole( column.Layout, role, out resOrder );
		}

		internal static Infragistics.Win.AppStyling.UIRole GetRole(HeaderBase header, Role role, out Infragistics.Win.AppStyling.ResolutionOrderInfo resOrder)
		{
			// A header resolves through its band, so it is styled by that band's layout's
			// component role.
			return GetRole(header.Band, role, out resOrder);
		}

		internal static Infragistics.Win.AppStyling.UIRole GetRole(UltraGridLayout layout, Role role)
		{
            Infragistics.Win.AppStyling.ResolutionOrderInfo resOrder;
			return GetRole( layout, role, out resOrder );
		}

		internal static Infragistics.Win.AppStyling.UIRole GetRole(UltraGridLayout layout, Role role, out Infragistics.Win.AppStyling.ResolutionOrderInfo resOrder)
		{
			// A layout that is not attached to a grid yields no role and a Default resolution
			// order. GetRoleBorderStyle and GetRoleButtonStyle then return their Default values.
			if ( layout == null || layout.Grid == null )
			{
				resOrder = new Infragistics.Win.AppStyling.ResolutionOrderInfo( Infragistics.Win.AppStyling.ResolutionOrder.Default );
				return null;
			}

			// Once a grid exists, its ComponentRole is used without a further null check.
			AppStyling.ComponentRole componentRole = layout.Grid.ComponentRole;
			resOrder = componentRole.GetResolutionOrderInfo();
			// The Role value is the index into the component role's roles, and it is the same slot
			// in which GetSortedRoleNamesForCaching places the role's name. For example, Role.Cell
			// is 4, and slot 4 holds "GridCell".
			return componentRole.GetRole( ( int )role );
		}

		internal static Infragistics.Win.AppStyling.UIRole GetRole(UltraGridRowEditTemplate template, TemplateRole role)
		{
            Infragistics.Win.AppStyling.ResolutionOrderInfo resOrder;
			return GetRole( template, role, out resOrder );
		}

		internal static Infragistics.Win.AppStyling.UIRole GetRole(UltraGridRowEditTemplate template, TemplateRole role, out Infragistics.Win.AppStyling.ResolutionOrderInfo resOrder)
		{
			// The template and its ComponentRole must be non-null. The TemplateRole value is the
			// index passed to GetRole.
			AppStyling.ComponentRole componentRole = template.ComponentRole;
			resOrder = componentRole.GetResolutionOrderInfo();
			return componentRole.GetRole( ( int )role );
		}

		internal static Infragistics.Win.AppStyling.UIRole GetRole(UltraGridCellProxy proxy, CellProxyRole role)
		{
            Infragistics.Win.AppStyling.ResolutionOrderInfo resOrder;
			return GetRole( proxy, role, out resOrder );
		}

		internal static Infragistics.Win.AppStyling.UIRole GetRole(UltraGridCellProxy proxy, CellProxyRole role, out Infragistics.Win.AppStyling.ResolutionOrderInfo resOrder)
		{
			// The ComponentRole is read through the UltraControlBase type. The proxy and that role
			// must be non-null, and the CellProxyRole value is the index into the role.
			AppStyling.ComponentRole componentRole = ( (UltraControlBase)proxy ).ComponentRole;
			resOrder = componentRole.GetResolutionOrderInfo();

			return componentRole.GetRole( ( int )role );
		}
		#endregion // GetRole

		#region GetCachedPropertyVal

		internal static bool GetCachedPropertyVal( UltraGridLayout layout, CustomProperty prop, out object val )
		{
			// Both enum overloads convert to int and share one lookup. This works only because
			// CustomProperty and CachedProperty values never overlap.
			return StyleUtils.GetCachedPropertyVal( layout, (int)prop, out val );
		}

		internal static bool GetCachedPropertyVal( UltraGridLayout layout, CachedProperty prop, out object val )
		{
			return StyleUtils.GetCachedPropertyVal( layout, (int)prop, out val );
		}

		private static bool GetCachedPropertyVal( UltraGridLayout layout, int prop, out object val )
		{
			// Returns the cache's own hit flag. A null layout reports a miss with a null value, so
			// callers go on to compute the value.
			if ( layout != null )
				return layout.propertyCache.GetCachedProperty( prop, out val );

			val = null;
			return false;
		}

		internal static bool GetCachedPropertyVal(UltraGridBand band, CustomProperty prop, out object val )
		{
			return GetCachedPropertyVal( band, (int)prop, out val );
		}

		internal static bool GetCachedPropertyVal(UltraGridBand band, CachedProperty prop, out object val )
		{
			return GetCachedPropertyVal( band, (int)prop, out val );
		}

		private static bool GetCachedPropertyVal(UltraGridBand band, int prop, out object val )
		{
			// The band and its propertyCache must exist, because this overload has no null guard.
			return band.propertyCache.GetCachedProperty( prop, out val );
		}

		/// <summary>
		/// Acts as a read-through helper. The first call computes the value with
		/// CachePropertyValue, which stores it when the layout is non-null, and later calls return
		/// the stored value until DirtyCachedPropertyVals clears it. With a null layout nothing is
		/// stored, so the fallback is recomputed on every call.
		/// </summary>
		internal static object GetCachedPropertyVal( UltraGridLayout layout, CustomProperty prop, object controlVal, object defVal, object resolveVal )
		{
			object val;

			if ( ! GetCachedPropertyVal( layout, prop, out val ) )
				val = CachePropertyValue( layout, prop, controlVal, defVal, resolveVal );

			return val;
		} 

		#endregion

		#region CachePropertyValue

		#region CacheBorderStylePropertyValue

		/// <summary>
		/// Combines the role's border style from the style with the control's own setting and
		/// stores the result under prop in the layout cache. The default passed along is
		/// UIElementBorderStyle.Default, so in the null-layout fallback a control value of Default
		/// counts as unset and becomes resolveVal.
		/// </summary>
		internal static object CacheBorderStylePropertyValue( UltraGridLayout layout, CachedProperty prop, Role role, 
			UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal )
		{
			UIElementBorderStyle styleVal = GetRoleBorderStyle(layout, role);

			return CachePropertyValue( layout, prop,
				styleVal,
				controlVal, Infragistics.Win.UIElementBorderStyle.Default, resolveVal );
		}

		internal static object CacheBorderStylePropertyValue( UltraGridBand band, CachedProperty prop, Role role, 
			UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal )
		{
			// Works like the layout form, but the role style is looked up through band.Layout and
			// the result is stored in the band's cache.
			UIElementBorderStyle styleVal = GetRoleBorderStyle(band, role);

			return CachePropertyValue( band, prop,
				styleVal,
				controlVal, Infragistics.Win.UIElementBorderStyle.Default, resolveVal );
		}

		#endregion // CacheBorderStylePropertyValue

		#region CacheButtonStylePropertyValue

		internal static object CacheButtonStylePropertyValue( UltraGridBand band, CachedProperty prop, Role role, 
			UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal )
		{
			// The button style comes from the band's layout, while the result is stored in the
			// band's own cache under prop.
			UIElementButtonStyle styleVal = GetRoleButtonStyle(band.Layout, role);

			return CachePropertyValue( band, prop,
				styleVal,
				controlVal, Infragistics.Win.UIElementButtonStyle.Default, resolveVal );
		}

		internal static object CacheButtonStylePropertyValue( UltraGridLayout layout, CachedProperty prop, Role role,
			UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal )
		{
			UIElementButtonStyle styleVal = GetRoleButtonStyle(layout, role);

			return CachePropertyValue( layout, prop,
				styleVal,
				controlVal, Infragistics.Win.UIElementButtonStyle.Default, resolveVal );
		}

		internal static object CacheButtonStylePropertyValue( UltraGridLayout layout, CachedProperty prop,
			UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal )
		{
			// Without a role, the style value is the component role's overall ButtonStyle instead
			// of a per-role style.
			UIElementButtonStyle styleVal = GetComponentRoleButtonStyle(layout);

			return CachePropertyValue( layout, prop,
				styleVal,
				controlVal, Infragistics.Win.UIElementButtonStyle.Default, resolveVal );
		}
		#endregion // CacheButtonStylePropertyValue

		#region CachePropertyValue

		internal static object CachePropertyValue( UltraGridLayout layout, Infragistics.Win.AppStyling.StylePropertyCache propertyCache, int propIndex, object styleVal, object controlVal, object defVal, object resolveVal )
		{
			// CalculateResolvedValue chooses the result from the style, control, default and
			// resolve values using the layout's resolution order. The result is written to the
			// supplied cache at propIndex and returned, so the caller gets the same value a later
			// GetCachedPropertyVal would return.
			object val = Infragistics.Win.AppStyling.StyleUtilities.CalculateResolvedValue( 
							GetResolutionOrderEnum( layout ),
							styleVal, controlVal, defVal, resolveVal );

			propertyCache.CachePropertyValue( propIndex, val );

			return val;
		}

		internal static object CachePropertyValue( UltraGridLayout layout, CachedProperty prop, object styleVal,
			object controlVal, object defVal, object resolveVal )
		{
			// With no layout there is no cache and no resolution order. The style value is
			// therefore dropped, ResolveValueHelper combines only the control, default and resolve
			// values, and nothing is stored.
			if ( layout != null )
				return CachePropertyValue( layout, layout.propertyCache, (int)prop, styleVal, controlVal, defVal, resolveVal );
			else
				return ResolveValueHelper( controlVal, defVal, resolveVal );
		}

		internal static object CachePropertyValue( UltraGridBand band, CachedProperty prop, object styleVal, 
			object controlVal, object defVal, object resolveVal )
		{
			// band.Layout may be null here. In that case GetResolutionOrderEnum gives Default, and
			// the value is still stored in the band's cache.
			object val = Infragistics.Win.AppStyling.StyleUtilities.CalculateResolvedValue( 
							GetResolutionOrderEnum( band.Layout ),
							styleVal, controlVal, defVal, resolveVal );

			band.propertyCache.CachePropertyValue( (int)prop, val );

			return val;
		}

		internal static object CachePropertyValue( UltraGridBand band, CustomProperty prop, object styleVal, 
			object controlVal, object defVal, object resolveVal )
		{
			// The CustomProperty form stores into the same band cache as the CachedProperty form,
			// which is safe because the two enums never produce the same index.
			object val = Infragistics.Win.AppStyling.StyleUtilities.CalculateResolvedValue( 
							GetResolutionOrderEnum( band.Layout ),
							styleVal, controlVal, defVal, resolveVal );

			band.propertyCache.CachePropertyValue( (int)prop, val );

			return val;
		}

		/// <summary>
		/// This is the fallback used when there is no layout or no component role. The first test
		/// compares references because all three parameters are object, so when the same object is
		/// passed as both default and resolve value, the control value comes back as is. Otherwise
		/// a null control value, or one equal to the default, is replaced by the resolve value.
		/// Example: a control value of -1, a default of -1 and a resolve value of 0, each boxed
		/// separately, give 0; a control value of 5 with the same default and resolve values gives
		/// 5.
		/// </summary>
		private static object ResolveValueHelper( object val, object defVal, object resolveVal )
		{
			// If the incoming value is the default value then return the resolve val.
			//
			if ( defVal != resolveVal && ( val == null || object.Equals( val, defVal ) ) )
				val = resolveVal;

			return val;
		}

		internal static object CachePropertyValue( UltraGridLayout layout, CustomProperty prop, object controlVal, 
			object defVal, object resolveVal )
		{
			if ( layout != null )
			{
				// A missing component role, or a role that does not define the property, gives a
				// null style value. The result is still computed and cached, because the layout
				// exists.
				object styleVal = GetStylePropertyValue( layout, prop );

				return CachePropertyValue( layout, layout.propertyCache, (int)prop, styleVal, 
					controlVal, defVal, resolveVal );
			}

			// With a null layout there is no style value and no cache.
			return ResolveValueHelper( controlVal, defVal, resolveVal );
		}

		internal static object GetStylePropertyValue( UltraGridLayout layout, CustomProperty prop )
		{
			AppStyling.ComponentRole componentRole = GetComponentRole( layout );
			string propName = GetCustomPropertyName( prop );
			// The property is looked up by the name string from the custom property table, so that
			// name must match the name under which the component role holds the property. A
			// missing role or property gives null.
			return ( componentRole != null && componentRole.HasProperty( propName ) ) ? componentRole.GetProperty( propName ) : null;
		} 

		/// <summary>
		/// When no component role is available, the fallback result is not cached, so every later
		/// lookup recomputes it.
		/// </summary>
		// The band's value of the custom property, from the style else the control's value, with
		// the default standing for unset.
		internal static object CachePropertyValue( UltraGridBand band, CustomProperty prop, object defVal, object controlVal )
		{
			// Here the parameters come in the order default, then control, but they are passed on
			// as control, default, with the default repeated as the resolve value. Because default
			// and resolve are then the same object, the null-role fallback returns the control
			// value unchanged.
			return CachePropertyValue( band, prop, controlVal, defVal, defVal );
		}

		internal static object CachePropertyValue( UltraGridBand band, CustomProperty prop, object controlVal, 
			object defVal, object resolveVal )
		{
			UltraGridLayout layout = band.Layout;
			
			// Unlike the layout overload, caching here depends on the component role. With a role,
			// the result is stored in the band cache; without one, ResolveValueHelper computes it
			// and nothing is stored.
			AppStyling.ComponentRole componentRole = GetComponentRole( layout );

			if ( componentRole != null )
			{
				// GetStylePropertyValue looks up the component role again from the same layout and
				// returns null when the role lacks the property.
				object styleVal = GetStylePropertyValue( layout, prop );

				object val = Infragistics.Win.AppStyling.StyleUtilities.CalculateResolvedValue( 
								GetResolutionOrderEnum( layout ),
								styleVal, controlVal, defVal, resolveVal );

				band.propertyCache.CachePropertyValue( (int)prop, val );

				return val;
			}
			else
			{
				return ResolveValueHelper( controlVal, defVal, resolveVal );
			}
		}

		#endregion 

		#endregion // CachePropertyValue

		#region GetRoleBorderStyle
		internal static Infragistics.Win.UIElementBorderStyle GetRoleBorderStyle( UltraGridBand band, Role eRole )
		{
			return GetRoleBorderStyle( band.Layout, eRole );
		}

		/// <summary>
		/// Returns the border style for the specified role. If the ComponentRole is not set, 
		/// this method will just return <b>UIElementBorderStyle.Default</b>.
		/// </summary>
		/// <param name="layout">The layout associated with the AppStyling.UIRole.</param>
		/// <param name="eRole">The role defined by the StyleUtils.Role enumeration.</param>
		/// <returns>The border style for the specified UIRole. This method returns <B>UIElementBorderStyle.Default</B> 
		/// if the specified role is null.</returns>
		internal static Infragistics.Win.UIElementBorderStyle GetRoleBorderStyle(UltraGridLayout layout, Role eRole)
		{
			Infragistics.Win.AppStyling.UIRole role = GetRole( layout, eRole );
			return role != null ? role.BorderStyle : UIElementBorderStyle.Default;
		} 
		#endregion // GetRoleBorderStyle

		#region GetComponentRoleButtonStyle
		/// <summary>
		/// Returns the component-wide button style, used when a setting is not tied to a single
		/// role. The result is Default when the layout has no grid or no component role.
		/// </summary>
		internal static Infragistics.Win.UIElementButtonStyle GetComponentRoleButtonStyle(UltraGridLayout layout)
		{
			AppStyling.ComponentRole componentRole = GetComponentRole( layout );
			return componentRole != null ? componentRole.ButtonStyle : UIElementButtonStyle.Default;
		}
		#endregion // GetComponentRoleButtonStyle

		#region GetRoleButtonStyle
		internal static Infragistics.Win.UIElementButtonStyle GetRoleButtonStyle(UltraGridLayout layout, Role eRole)
		{
			Infragistics.Win.AppStyling.UIRole role = GetRole( layout, eRole );
			AppStyling.ComponentRole componentRole = GetComponentRole( layout );
			// The role computes its button style with the component role passed as an argument. A
			// layout without a matching role gives Default.
			return role != null ? role.GetButtonStyle( componentRole ) : UIElementButtonStyle.Default;
		}
		#endregion // GetRoleButtonStyle

		#region GetRoleHeaderStyle

		/// <summary>
		/// Returns the header style for the whole component, or Default when there is no component
		/// role.
		/// </summary>
		internal static Infragistics.Win.HeaderStyle GetComponentRoleHeaderStyle(UltraGridLayout layout)
		{
			AppStyling.ComponentRole componentRole = GetComponentRole( layout );
			return componentRole != null ? componentRole.HeaderStyle : HeaderStyle.Default;
		}
		#endregion // GetRoleHeaderStyle

		#region DirtyCachedPropertyVals
		/// <summary>
		/// Clears every cached style value reachable from the layout: the component role's own
		/// cache, the layout cache and the cache of each band in layout.Bands. Until this runs,
		/// GetCachedPropertyVal keeps returning values computed under the earlier style or
		/// settings.
		/// </summary>
		internal static void DirtyCachedPropertyVals( UltraGridLayout layout )
		{
			// GetComponentRole is evaluated twice, and both calls return the same grid's
			// ComponentRole. A null layout gives null, so this clear is skipped.
			if ( null != GetComponentRole( layout ) )
				GetComponentRole( layout ).ClearCachedPropertyValues();

			// The remaining clears need the layout itself, and its cache and its Bands collection
			// are each checked for null first.
			if ( layout != null )
			{
				if ( layout.propertyCache != null )
					layout.propertyCache.ClearCachedPropertyValues();

				if ( layout.Bands != null )
				{
					// Only the layout's Bands collection is walked, so a band outside it keeps its
					// cache. The band overload below clears a single band.
					foreach ( UltraGridBand band in layout.Bands )
					{
						if ( band.propertyCache != null )
							band.propertyCache.ClearCachedPropertyValues();
					}
				}
			}
		} 

		/// <summary>
		/// Clears one band's cache only. The layout cache and the component role cache keep their
		/// values.
		/// </summary>
		internal static void DirtyCachedPropertyVals( UltraGridBand band )
		{
			if ( band != null && band.propertyCache != null )
				band.propertyCache.ClearCachedPropertyValues();
		} 
		#endregion // DirtyCachedPropertyVals

		#region GetCustomPropertyName

		/// <summary>
		/// Builds the name list once from the seven-slot custom property table and then reuses it.
		/// GetCustomPropertiesInfo creates a new table on every call, so caching avoids that
		/// allocation on each name lookup.
		/// </summary>
		private static string[] GetCustomPropertyNames( )
		{
			// Cache it for better performance.
			//
			if ( null != cachedCustomPropertyNames )
				return cachedCustomPropertyNames;

			object[] infos = GetCustomPropertiesInfo( );
			// The table has one name per row. With 56 rows of seven slots, infos.Length is 392,
			// and the array gets 56 entries.
			string[] names = new string[ infos.Length / 7 ];

			// The name is the first slot of each row, so row i/7 takes infos[i]. For i = 28 that
			// is row 4, "CellPadding".
			for ( int i = 0; i < infos.Length; i += 7 )
				names[i/7] = (string)infos[i];

			return cachedCustomPropertyNames = names;
		}

		internal static string GetCustomPropertyName( CustomProperty prop ) 
		{
			string[] customPropertyNames = GetCustomPropertyNames( );

			// An enum value outside 0 through CustomProperty.LastValue has no name here, and the
			// index throws IndexOutOfRangeException.
			return customPropertyNames[ (int) prop ];
		}
		#endregion // GetCustomPropertyName

		#region GetCustomPropertiesInfo
		/// <summary>
		/// Custom property table with seven slots per row: name, value type, default value,
		/// converter, constraint, owning component flags, and the resource key of the description.
		/// Row order must follow the CustomProperty enum. A new array is created on each call.
		/// </summary>
		private static object[] GetCustomPropertiesInfo( )
		{
			return new object[] {
									#region A
									"AddNewBoxButtonConnectorColor", typeof( Color ), Color.Empty, null, null, ComponentType.Grid, "LD_SpecialBoxBase_P_ButtonConnectorColor",
									"AddNewBoxButtonConnectorStyle", typeof( UIElementBorderStyle ), UIElementBorderStyle.Default, null, null, ComponentType.Grid, "LD_SpecialBoxBase_P_ButtonConnectorStyle",
									#endregion //A

									#region C
									"CardCollapsedIndicatorImage", typeof( System.Drawing.Image ), null, null, null, ComponentType.Grid, "LD_Layout_CardCollapsedIndicatorImage",
									"CardExpandedIndicatorImage", typeof( System.Drawing.Image ), null, null, null, ComponentType.Grid, "LD_Layout_CardExpandedIndicatorImage",
									"CellPadding", typeof( int ), -1, null, null, ComponentType.Grid, "LD_UltraGridOverride_P_CellPadding",
									#endregion //C

									#region F
									"FilterDropDownButtonImage", typeof( System.Drawing.Image ), null, null, null, ComponentType.AllGrids, "LDR_FilterDropDownButtonImage",
									"FilterDropDownButtonImageActive", typeof( System.Drawing.Image ), null, null, null, ComponentType.AllGrids, "LDR_FilterDropDownButtonImageActive",
									"FixedCellSeparatorColor", typeof( Color ), Color.Empty, null, null, ComponentType.AllGrids, "LDR_UltraGridOverride_P_FixedCellSeparatorColor",
									"FixedHeaderOffImage", typeof( System.Drawing.Image ), null, null, null, ComponentType.AllGrids, "LDR_FixedHeaderOffImage",
									"FixedHeaderOnImage", typeof( System.Drawing.Image ), null, null, null, ComponentType.AllGrids, "LDR_FixedHeaderOnImage",
									"FixedRowOffImage", typeof( System.Drawing.Image ), null, null, null, ComponentType.AllGrids, "LDR_FixedRowOffImage",
									"FixedRowOnImage", typeof( System.Drawing.Image ), null, null, null, ComponentType.AllGrids, "LDR_FixedRowOnImage",
									#endregion //F

									#region G
									"GroupByBoxButtonConnectorColor", typeof( Color ), Color.Empty, null, null, ComponentType.Grid, "LD_SpecialBoxBase_P_ButtonConnectorColor",
									"GroupByBoxButtonConnectorStyle", typeof( UIElementBorderStyle ), UIElementBorderStyle.Default, null, null, ComponentType.Grid, "LD_SpecialBoxBase_P_ButtonConnectorStyle",
									#endregion //G

									#region H
									"HeaderCheckBoxAlignment", typeof( HeaderCheckBoxAlignment ), HeaderCheckBoxAlignment.Default, null, null, ComponentType.Grid, "LD_HeaderCheckBoxAlignment",
									#endregion //H

									#region R
									"RowConnectorColor", typeof( Color ), Color.Empty, null, null, ComponentType.Grid, "LD_UltraGridLayout_P_RowConnectorColor",
									"RowConnectorStyle", typeof( RowConnectorStyle ), RowConnectorStyle.Default, null, null, ComponentType.Grid, "LD_UltraGridLayout_P_RowConnectorStyle",
									"ColScrollRegionSplitBoxWidth",  typeof( int ), 0, null, null, ComponentType.Grid, "LD_Layout_ColScrollRegionSplitBoxWidth",
									"RowScrollRegionSplitBoxHeight",  typeof( int ), 0, null, null, ComponentType.Grid, "LD_Layout_RowScrollRegionSplitBoxHeight",
									"ColScrollRegionSplitterBarWidth", typeof( int ), 0, null, null, ComponentType.Grid, "LD_Layout_ColScrollRegionSplitterBarWidth",
									"RowScrollRegionSplitterBarHeight",  typeof( int ), 0, null, null, ComponentType.Grid, "LD_Layout_RowScrollRegionSplitterBarHeight",
									"RowSelectorHeaderStyle", typeof( RowSelectorHeaderStyle ), RowSelectorHeaderStyle.Default, null, null, ComponentType.Grid, "LD_UltraGridOverride_P_RowSelectorHeaderStyle",
									"RowSelectorStyle", typeof( Infragistics.Win.HeaderStyle ), Infragistics.Win.HeaderStyle.Default, null, null, ComponentType.Grid, "LD_UltraGridOverride_P_RowSelectorStyle",
									#endregion //R

									#region S
									"SummaryButtonImage", typeof( System.Drawing.Image ), null, null, null, ComponentType.Grid, "LDR_SummaryButtonImage",
									#endregion //S

									#region W
									"WrapHeaderText", typeof( Infragistics.Win.DefaultableBoolean ), Infragistics.Win.DefaultableBoolean.Default, null, null, ComponentType.AllGrids, "LD_UltraGridOverride_P_WrapHeaderText",
									#endregion //W

									#region R Template
                                    "RowEditTemplateRowSelectorImage", typeof( System.Drawing.Image ), null, null, null, ComponentType.Grid, "LD_UltraGridOverride_P_RowEditTemplateRowSelectorImage",
									#endregion // R Template

									#region Other

                                    "UseGridAppearances", typeof( bool ), true, null, null, ComponentType.CellProxy, "LD_UltraGridCellProxy_P_UseGridAppearances",
									"ActiveCellBorderThickness", typeof( int ), 0, null, null, ComponentType.Grid, "LD_UltraGridOverride_P_ActiveCellBorderThickness", 
									"SelectionOverlayColor", typeof( Color ), Color.Empty, null, null, ComponentType.Grid, "LD_UltraGridLayout_P_SelectionOverlayColor",
									"SelectionOverlayBorderColor", typeof( Color ), Color.Empty, null, null, ComponentType.Grid, "LD_UltraGridLayout_P_SelectionOverlayBorderColor",
									"SelectionOverlayBorderThickness", typeof( int ), -1, null, null, ComponentType.Grid, "LD_UltraGridLayout_P_SelectionOverlayBorderThickness",
									"DragDropIndicatorImageBottom", typeof( System.Drawing.Image ), null, null, null, ComponentType.Grid, "LD_DragDropIndicatorSettings_ImageBottom", 
									"DragDropIndicatorImageLeft", typeof( System.Drawing.Image ), null, null, null, ComponentType.Grid, "LD_DragDropIndicatorSettings_ImageLeft", 
									"DragDropIndicatorImageRight", typeof( System.Drawing.Image ), null, null, null, ComponentType.Grid, "LD_DragDropIndicatorSettings_ImageRight", 
									"DragDropIndicatorImageTop", typeof( System.Drawing.Image ), null, null, null, ComponentType.Grid, "LD_DragDropIndicatorSettings_ImageTop", 
									"DragDropIndicatorColor", typeof( Color ), Infragistics.Win.DragDropIndicatorSettings.DEFAULT_COLOR, null, null, ComponentType.Grid, "LD_DragDropIndicatorSettings_BrushColor", 
									"RowSelectorActiveRowImage", typeof( System.Drawing.Image ), null, null, null, ComponentType.Grid, "LD_RowSelectorImageInfo_P_ActiveRowImage",
									"RowSelectorDataChangedImage", typeof( System.Drawing.Image ), null, null, null, ComponentType.Grid, "LD_RowSelectorImageInfo_P_DataChangedImage",
									"RowSelectorAddNewRowImage", typeof( System.Drawing.Image ), null, null, null, ComponentType.Grid, "LD_RowSelectorImageInfo_P_AddNewRowImage",
									"RowSelectorActiveAndDataChangedImage", typeof( System.Drawing.Image ), null, null, null, ComponentType.Grid, "LD_RowSelectorImageInfo_P_ActiveAndDataChangedImage",
									"RowSelectorActiveAndAddNewImage", typeof( System.Drawing.Image ), null, null, null, ComponentType.Grid, "LD_RowSelectorImageInfo_P_ActiveAndAddNewRowImage",
                                    "DefaultSelectedBackColor", typeof( Color ), System.Drawing.SystemColors.Highlight, null, null, ComponentType.Grid, "LD_UltraGridLayout_P_DefaultSelectedBackColor",
                                    "DefaultSelectedForeColor", typeof( Color ), System.Drawing.SystemColors.HighlightText, null, null, ComponentType.Grid, "LD_UltraGridLayout_P_DefaultSelectedForeColor",
									"CustomRowFiltersDialogIcon", typeof( System.Drawing.Icon ), null, null, null, ComponentType.Grid, "LD_P_CustomRowFiltersDialogIcon",
									"CustomRowFiltersDialogImageAddButton", typeof( System.Drawing.Image ), null, null, null, ComponentType.Grid, "LD_P_CustomRowFiltersDialogImageAdd",
									"CustomRowFiltersDialogImageDeleteButton", typeof( System.Drawing.Image ), null, null, null, ComponentType.Grid, "LD_P_CustomRowFiltersDialogImageDelete",
									"SummaryDialogIcon", typeof( System.Drawing.Icon ), null, null, null, ComponentType.Grid, "LD_P_SummaryDialogIcon",
									"SummaryDialogImageAverage", typeof( System.Drawing.Image ), null, null, null, ComponentType.Grid, "LD_P_SummaryDialogImageAverage",
									"SummaryDialogImageCount", typeof( System.Drawing.Image ), null, null, null, ComponentType.Grid, "LD_P_SummaryDialogImageCount",
									"SummaryDialogImageMaximum", typeof( System.Drawing.Image ), null, null, null, ComponentType.Grid, "LD_P_SummaryDialogImageMaximum",
									"SummaryDialogImageMinimum", typeof( System.Drawing.Image ), null, null, null, ComponentType.Grid, "LD_P_SummaryDialogImageMinimum",
									"SummaryDialogImageNone", typeof( System.Drawing.Image ), null, null, null, ComponentType.Grid, "LD_P_SummaryDialogImageNone",
									"SummaryDialogImageSum", typeof( System.Drawing.Image ), null, null, null, ComponentType.Grid, "LD_P_SummaryDialogImageSum",
									"SortIndicatorDescendingImage", typeof( System.Drawing.Image ), null, null, null, ComponentType.AllGrids, "LDR_SortIndicatorDescendingImage",
									"SortIndicatorAscendingImage", typeof( System.Drawing.Image ), null, null, null, ComponentType.AllGrids, "LDR_SortIndicatorAscendingImage",
									"AsyncExportCompleteImage", typeof( System.Drawing.Image ), null, null, null, ComponentType.Grid, "LDR_AsyncExportCompleteImage",
									#endregion // Other
			};
		}

		/// <summary>
		/// Returns the properties supported for the given grid component.
		/// </summary>
		internal static Infragistics.Win.AppStyling.Definitions.AppStyleProperty[] GetCustomProperties( ComponentType component )
		{
			// Builds AppStyleProperty descriptors for the rows whose component flags overlap the
			// requested mask. For CellProxy only UseGridAppearances qualifies; for Combo, the ten
			// rows tagged AllGrids qualify.
			object[] infos = GetCustomPropertiesInfo( );
			
			List<Infragistics.Win.AppStyling.Definitions.AppStyleProperty> plist = new List<AppStyling.Definitions.AppStyleProperty>();

			// i steps by 7 to the start of each row. infos[i+5] holds the component flags and
			// infos[i+6] the resource key.
			for ( int i = 0; i < infos.Length; i += 7 )
			{
				ComponentType supportedComponent = (ComponentType)infos[5+i];
				// A zero AND means the property belongs to none of the requested components, so it
				// is skipped.
				if ( 0 == ( component & supportedComponent ) )
					continue;

				string name = (string)infos[i];

				Type type = (Type)infos[1+i];

				object defValue = infos[2+i];

				// Every row holds null in the converter and constraint slots, so both casts yield
				// null.
				Infragistics.Win.AppStyling.Definitions.AppStylePropertyConverter pConverter = (Infragistics.Win.AppStyling.Definitions.AppStylePropertyConverter)infos[3+i];


				Infragistics.Win.AppStyling.Definitions.AppStyleProperty sProp = new Infragistics.Win.AppStyling.Definitions.AppStyleProperty( name, type, pConverter );

				sProp.DefaultValue = defValue;
				sProp.Constraint = (ValueConstraint)infos[4+i];

				string resourceString = (string)infos[6+i];

				// The description is looked up in the resource strings only for a non-empty key;
				// otherwise it is left unset.
				if ( null != resourceString && resourceString.Length > 0 )
					sProp.Description = Infragistics.Shared.SR.GetString(resourceString);

				plist.Add( sProp );
			}


			// The descriptors keep the table's row order, minus the skipped rows.
			return plist.ToArray();
		} 
		#endregion // GetCustomPropertiesInfo
        
		#region ResolveAppearance
		/// <summary>
		/// With no role, the appearance data and flags are left as they were, so callers can
		/// resolve without checking for a role first.
		/// </summary>
		internal static void ResolveAppearance( AppStyling.UIRole role, RoleState state, ref Infragistics.Win.AppearanceData appData, 
			ref AppearancePropFlags flags )
		{
			if ( role != null )
				role.ResolveAppearance( ref appData, ref flags, state );
		} 

		internal static void ResolveAppearance( AppStyling.UIRole role, RoleState state, ref Infragistics.Win.AppearanceData appData, 
			ref ResolveAppearanceContext context )
		{
			// The context's UnresolvedProps is passed by reference, so the role's resolution
			// updates the context's flags directly.
			ResolveAppearance( role, state, ref appData, ref context.UnresolvedProps );
		} 

		internal static void ResolveAppearance( RoleState state, ref Infragistics.Win.AppearanceData appData, ref ResolveAppearanceContext context )
		{
			// Uses the role stored in the context instead of an explicit role argument.
			ResolveAppearance( context.Role, state, ref appData, ref context.UnresolvedProps );
		} 

		/// <summary>
		/// Returns false when there is no role, without asking the style.
		/// </summary>
		internal static bool HasAppearance( AppStyling.UIRole role, RoleState state )
		{
			return role != null && role.HasAppearance( state );
		} 
		#endregion // ResolveAppearance

		#region GetComponentRole
		/// <summary>
		/// Returns null when the layout or its grid is missing; otherwise it returns the grid's
		/// ComponentRole, which may itself be null. GetRole(layout, ...) repeats the same two
		/// checks inline.
		/// </summary>
		internal static Infragistics.Win.AppStyling.ComponentRole GetComponentRole( UltraGridLayout layout )
		{
			if ( layout == null )
				return null;

			UltraGridBase grid = layout.Grid;
			if ( grid == null )
				return null;

			return grid.ComponentRole;
		} 
		#endregion // GetComponentRole
        
		#region GetRoleNames

		internal static AppStyling.Definitions.UIRoleDefinition[] GetRoleDefinitions(ComponentType matchComponent )
		{
			string[] roleNames;
			AppStyling.Definitions.UIRoleDefinition[] roleDefs;
			// Asks only for definitions, so the name output stays null.
			StyleUtils.GetRolesHelper(out roleNames, out roleDefs, matchComponent, false, true);
			return roleDefs;
		}

		internal static string[] GetRoleNames(ComponentType matchComponent )
		{
			string[] roleNames;
			AppStyling.Definitions.UIRoleDefinition[] roleDefs;
			// Asks only for names, so the definition output stays null.
			StyleUtils.GetRolesHelper(out roleNames, out roleDefs, matchComponent, true, false);
			return roleNames;
		}

		/// <summary>
		/// Table names are stored without the Grid prefix, and a leading "g-" marks a name that is
		/// used as written. For example, "Cell" becomes "GridCell", "ControlArea" becomes
		/// "GridControlArea", and "g-DropDownControlArea" becomes "DropDownControlArea".
		/// </summary>
		private static string TranslateTableRoleName( string role )
		{
			if ( role.StartsWith( "g-" ) )
				role = role.Remove( 0, "g-".Length );
			else
				role = "Grid" + role;

			return role;
		}

		internal static string[] GetSortedRoleNamesForCaching( )
		{
			// This mask is neither exactly RowEditTemplate nor exactly CellProxy, so this overload
			// always reads ROLES.
			return GetSortedRoleNamesForCaching( ComponentType.Grid | ComponentType.Combo | ComponentType.DropDown | ComponentType.ColumnChooser );
		}

		internal static string[] GetSortedRoleNamesForCaching( ComponentType componentType )
		{
			object[] roles;

			// The table is chosen by exact equality, not by bit test, so a combined mask such as
			// RowEditTemplate | Grid selects ROLES. The component flags in the rows are not
			// consulted, and every row of the chosen table is placed.
			if ( componentType == ComponentType.RowEditTemplate )
				roles = TEMPLATE_ROLES;
			else if ( componentType == ComponentType.CellProxy )
				roles = CELLPROXY_ROLES;
			else
				roles = ROLES;

			// The array has one slot per row, and slots are filled by enum value, not by row
			// position.
			string[] result = new string[ roles.Length / ROLES_STEP ];
			for ( int i = 0;  i < roles.Length; i += ROLES_STEP )
			{
				// The row's enum value becomes the slot index, so the array lines up with the
				// integers GetRole passes to ComponentRole.GetRole.
				Role enumRole = (Role)roles[ i + ROLES_ROLE_ENUM ];
				string roleName = TranslateTableRoleName( (string)roles[ i + ROLES_ROLE_NAME ] );

				int roleIndex = (int)enumRole;
				// A row is skipped when its index falls outside the array or its slot is already
				// taken by an earlier row, so the first row for a value wins. Because slots are
				// chosen by value, the swapped ChildBand rows still land at 55,
				// "GridChildBandExpansionIndicatorHeader", and 56,
				// "GridChildBandExpansionIndicator".
				if ( roleIndex >= 0 && roleIndex < result.Length && null == result[ roleIndex ] )
					result[ roleIndex ] = roleName;
			}

			return result;
		}

		/// <summary>
		/// Collects names, definitions or both in one pass over the tables. A list is created only
		/// for each requested output, and an output that was not asked for stays null.
		/// </summary>
		internal static void GetRolesHelper( out string[] roleNames, out AppStyling.Definitions.UIRoleDefinition[] roleDefs, 
			StyleUtils.ComponentType matchComponent, bool getRoleNames, bool getRoleDefs )
		{
			// Default the output params to null.
			//
			roleNames = null;
			roleDefs = null;

			List<AppStyling.Definitions.UIRoleDefinition> roleDefsList = getRoleDefs ? new List<AppStyling.Definitions.UIRoleDefinition>() : null;
			List<string> roleNamesList = getRoleNames ? new List<string>() : null;

			// ROLES is always scanned, and rows tagged All also match a CellProxy or
			// RowEditTemplate mask. For CellProxy alone, the result is GridHeader,
			// GridColumnHeader, GridCell, GridRow and GridControlAreaBase, followed by
			// GridCellProxy.
			StyleUtils.GetRolesHelperHelper( matchComponent, roleDefsList, roleNamesList, StyleUtils.ROLES );

			// The extra tables are read only when their bit is present, and they are read after
			// ROLES, so their roles come last.
			if ( ( matchComponent & ComponentType.CellProxy ) != 0 )
				StyleUtils.GetRolesHelperHelper( matchComponent, roleDefsList, roleNamesList, StyleUtils.CELLPROXY_ROLES );

			if ( ( matchComponent & ComponentType.RowEditTemplate ) != 0 )
				StyleUtils.GetRolesHelperHelper( matchComponent, roleDefsList, roleNamesList, StyleUtils.TEMPLATE_ROLES );

			// Each list is turned into an array only if it was created.
			roleDefs = null != roleDefsList ? roleDefsList.ToArray() : null;
			roleNames = null != roleNamesList ? roleNamesList.ToArray() : null;
		}

		private static void GetRolesHelperHelper( ComponentType matchComponent, List<AppStyling.Definitions.UIRoleDefinition> roleDefsList, List<string> roleNamesList, object[] ROLES_TABLE )
		{
			// Walks the rows six slots at a time, like GetSortedRoleNamesForCaching, but filters
			// them by each row's component flags.
			for ( int i = 0; i < ROLES_TABLE.Length; i += ROLES_STEP )
			{
				ComponentType supportedComponent = (ComponentType)ROLES_TABLE[i + ROLES_ASSOCIATED_COMPONENTS];
				if ( 0 == ( matchComponent & supportedComponent ) )
					continue;

				string roleName = TranslateTableRoleName( (string)ROLES_TABLE[i + ROLES_ROLE_NAME] );
				string baseRoleName = (string)ROLES_TABLE[i + ROLES_BASE_ROLE_NAME];
				RoleState[] states = (RoleState[])ROLES_TABLE[i + ROLES_STATES];
				SupportedRoleProperties supportedProperties = (SupportedRoleProperties)ROLES_TABLE[i + ROLES_SUPPORTED_PROPS];
				// The row's state array is ORed into one RoleState. For example, Header's Default,
				// Hot and NoScroll become a single combined value.
				RoleState roleStates = 0;
				for ( int j = 0; j < states.Length; j++ )
					roleStates |= states[j];

				// Replace changes every "g_" in the name. "g_ScrollRegionSplitterBar" becomes
				// "GridScrollRegionSplitterBar", the translated name of the
				// ScrollRegionSplitterBar row. Base names without "g_", such as "Base" or
				// "Editor", pass through unchanged.
				baseRoleName = baseRoleName.Replace("g_", "Grid");

				// Both outputs receive the same translated name, so names and definitions stay in
				// the same order.
				if ( null != roleDefsList )
					roleDefsList.Add( new AppStyling.Definitions.UIRoleDefinition( roleName, baseRoleName, roleStates, supportedProperties ) );

				if ( null != roleNamesList )
					roleNamesList.Add( roleName );
			}
		}
		#endregion // GetRoleNames

		#region GetComponentRoleName
		/// <summary>
		/// Only the four single-flag values Grid, Combo, DropDown and ColumnChooser have a name.
		/// RowEditTemplate, CellProxy and any combination such as AllGrids throw ArgumentException.
		/// </summary>
		internal static string GetComponentRoleName( ComponentType componentType )
		{
			switch ( componentType )
			{
				case ComponentType.Grid:
					return "UltraGrid";
				case ComponentType.Combo:
					return "UltraCombo";
				case ComponentType.DropDown:
					return "UltraDropDown";
                 case ComponentType.ColumnChooser:
                     return "UltraGridColumnChooser";
				default:
					throw new ArgumentException( "Unknown component type" );
			}
		} 
		#endregion GetComponentRoleName

        #region GetComponentType
        internal static ComponentType GetComponentType(UltraGridBase grid)
        {
            // ColumnChooserGrid is tested before UltraGrid, so an object that matches both checks
            // is reported as ColumnChooser. Any other UltraGridBase, or null, throws
            // NotSupportedException.
            if (grid is ColumnChooserGrid)
                return ComponentType.ColumnChooser;
            if (grid is UltraGrid)
                return ComponentType.Grid;
            if (grid is UltraCombo)
                return ComponentType.Combo;
            if (grid is UltraDropDown)
                return ComponentType.DropDown;

            throw new NotSupportedException();
        } 
        #endregion //GetComponentType
        
		#region GetHeaderRole
		internal static StyleUtils.Role GetHeaderRole( HeaderBase header, bool isGroupByBoxButton )
		{
			StyleUtils.Role role;
			// Only a column header uses the group-by box flag; isGroupByBoxButton is ignored for
			// group and band headers. Any other header type falls back to the generic Header role.
			if ( header is ColumnHeader )
				role = isGroupByBoxButton ? StyleUtils.Role.GroupByBoxColumnHeader : StyleUtils.Role.ColumnHeader;
			else if ( header is GroupHeader )
				role = StyleUtils.Role.GroupHeader;
            else if ( header is BandHeader )
				role = StyleUtils.Role.BandHeader;
            else
                role = StyleUtils.Role.Header;

			return role;
		} 
		#endregion // GetHeaderRole

        #region GetControlAreaRole
        internal static Role GetControlAreaRole(UltraGridLayout layout)
        {
            // Anything whose grid is not an UltraGrid, such as a combo or drop-down, gets
            // DropDownControlArea, and a null grid does too. The layout itself must be non-null.
            return layout.Grid is UltraGrid ? StyleUtils.Role.GridControlArea : StyleUtils.Role.DropDownControlArea;
        }
        #endregion //GetControlAreaRole

        internal static EmbeddableElementDisplayStyle ViewStyleToDisplayStyle(Win.AppStyling.ViewStyle viewStyle)
        {
            // Each listed view style maps to the display style of the same name. Any other value
            // yields EmbeddableElementDisplayStyle.Default.
            EmbeddableElementDisplayStyle displayStyle = EmbeddableElementDisplayStyle.Default;
            switch (viewStyle)
            {
                case Win.AppStyling.ViewStyle.Office2000:
                    displayStyle = EmbeddableElementDisplayStyle.Office2000;
                    break;

                case Win.AppStyling.ViewStyle.Office2003:
                    displayStyle = EmbeddableElementDisplayStyle.Office2003;
                    break;

                case Win.AppStyling.ViewStyle.OfficeXP:
                    displayStyle = EmbeddableElementDisplayStyle.OfficeXP;
                    break;

                case Win.AppStyling.ViewStyle.Office2007:
                    displayStyle = EmbeddableElementDisplayStyle.Office2007;
                    break;

                case Win.AppStyling.ViewStyle.VisualStudio2005:
                    displayStyle = EmbeddableElementDisplayStyle.VisualStudio2005;
                    break;

                case Win.AppStyling.ViewStyle.WindowsVista:
                    displayStyle = EmbeddableElementDisplayStyle.WindowsVista;
                    break;

                case Win.AppStyling.ViewStyle.Office2010:
                    displayStyle = EmbeddableElementDisplayStyle.Office2010;
                    break;

                case Win.AppStyling.ViewStyle.Office2013:
                    displayStyle = EmbeddableElementDisplayStyle.Office2013;
                    break;

                case Win.AppStyling.ViewStyle.VisualStudio2013:
                    displayStyle = EmbeddableElementDisplayStyle.VisualStudio2013;
                    break;
            }

            return displayStyle;
        }
	} 
}

#endregion //AppStyling
