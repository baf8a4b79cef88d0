/*
 * Holds the styling metadata for the Misc controls as flat lookup tables and turns it into
 * application-styling objects and resolved values. ROLES lists each UI role in rows of six cells
 * and COMPONENTS lists each control in rows of eight. GetCustomPropertiesInfo lists custom style
 * properties in rows of seven, and the helpers step through these arrays by row width and cast
 * each cell. At run time a control's ComponentRole is the entry point: the GetRole, GetResolved*,
 * Cache* and ResolveAppearance helpers fetch it, look up a UIRole by the Role enum's integer
 * value, and combine the role's setting with the control's own value under the role's resolution
 * order. Custom property names are built once into a static array and reused after that.
 */
namespace Infragistics.Win.Misc
{
    using System;
    using Infragistics.Shared;
    using Infragistics.Win;
    using System.Diagnostics;
    using Infragistics.Win.Printing;
    using System.Collections;
    using Infragistics.Win.FormattedLinkLabel;
    using Infragistics.Win.AppStyling;
    using Infragistics.Win.AppStyling.Definitions;
    using Infragistics.Win.AppStyling.Runtime;


    #region StyleUtils
	
	/// <summary>
	/// Static-only helper whose tables are object arrays read by fixed offsets. A row added with a
	/// missing or extra cell shifts every row after it, and the casts in the readers then fail on
	/// the wrong cell types.
	/// </summary>
	internal sealed class StyleUtils
	{
		/// <summary>
		/// Width of one ROLES row. The ROLES_* constants that follow are cell offsets within a row,
		/// so a reader takes cell k of row r at r * ROLES_STEP + k.
		/// </summary>
		internal const int ROLES_STEP               = 6;
		internal const int ROLES_ROLE_ENUM          = 0;
		internal const int ROLES_ROLE_NAME          = 1;
		/// <summary>
		/// The base-role cell holds either a Role value, which GetRolesHelper turns into that
		/// role's name, or a plain string naming a role not listed in this table, such as "Base" or
		/// "ControlArea".
		/// </summary>
		internal const int ROLES_BASE_ROLE_NAME     = 2;
		internal const int ROLES_ASSOCIATED_COMPONENTS  = 3;
		internal const int ROLES_SUPPORTED_PROPERTIES   = 4;
		internal const int ROLES_STATES             = 5;

		/// <summary>
		/// Width of one COMPONENTS row, read at offsets 0 to 7: component flag, name, control type,
		/// editor type, scrollbar flag, tooltip flag, supported component properties and main role.
		/// </summary>
		private const int COMPONENTS_STEP           = 8;

		/// <summary>
		/// Private so the class is used only through its static members.
		/// </summary>
		private StyleUtils()
		{
		}

		/// <summary>
		/// Each component owns one bit, and that bit's position is also its row number in
		/// COMPONENTS. UltraLabel is 0x20, which is bit 5, so its row starts at cell 5 * 8 = 40. A
		/// new member must take the next bit and get a row at the matching place. Combined values
		/// mark roles or properties that several components share.
		/// </summary>
		[Flags]
		internal enum ComponentType
		{
			None                        = 0x0,
			UltraButton                 = 0x1,
			UltraDropDownButton         = 0x2,
			UltraExpandableGroupBox     = 0x4,
			UltraFormattedLinkLabel     = 0x8,
			UltraGroupBox               = 0x10,
			UltraLabel                  = 0x20,
			UltraPrintPreviewControl    = 0x40,
			UltraPrintPreviewThumbnail  = 0x80,
			UltraFormattedTextEditor    = 0x100,
			UltraPanel                  = 0x200,
			UltraTilePanel              = 0x400,
			UltraTile                   = 0x800,
			UltraSplitter               = 0x1000,
			UltraPopupControlContainer  = 0x2000,
			UltraPeekPopup              = 0x4000,

			/// <summary>
			/// Alias of the highest single-component bit.
			/// </summary>
			LastValue                   = UltraPeekPopup,
			/// <summary>
			/// Sets the low sixteen bits, which covers every component bit defined here (the
			/// highest is 0x4000), so a bitwise test against All matches any component.
			/// </summary>
			All                         = 0xFFFF,
		}

		/// <summary>
		/// Each value's integer is used as an index. GetRole passes it to ComponentRole.GetRole,
		/// and GetSortedRoleNamesForCaching stores the role's name at that index. Values must
		/// therefore stay below the number of ROLES rows, and each value needs its own row.
		/// </summary>
		internal enum Role
		{
			UltraButtonBase,
			UltraButton,
			UltraButtonDefault,
			UltraDropDownButton,
			UltraDropDownButtonMainButton,
			UltraDropDownButtonSplitButton,
			UltraExpandableGroupBox,
			UltraFormattedLinkLabel,
			UltraGroupBox,
			UltraGroupBoxHeader,
			UltraGroupBoxHeaderHorizontal,
			UltraGroupBoxHeaderHorizontalTop,
			UltraGroupBoxHeaderHorizontalBottom,
			UltraGroupBoxHeaderVertical,
			UltraGroupBoxHeaderVerticalLeft,
			UltraGroupBoxHeaderVerticalRight,
			UltraGroupBoxContentArea,
			UltraGroupBoxExpansionIndicator,
			UltraLabelBase,
			UltraLabel,
			UltraPrintPreviewControlBase,
			UltraPrintPreviewControl,
			UltraPrintPreviewThumbnail,
			PrintPreviewPageArea,
			PrintPreviewPageNumber,
			PrintPreviewPage,
			PrintPreviewPageShadow,
			PrintPreviewPageViewBox,
			PrintPreviewRulerArea,
			PrintPreviewRulerAreaIntersection,
			PrintPreviewRuler,
			UltraFormattedTextEditor,
			UltraPanel,
			UltraTilePanel,
			UltraTile,
			EmptyTileArea,
			TileDropArea,
			TileHeader,
			TileCloseButton,
			TileStateChangeButton,
			TileStateChangeButtonLarge,
			TileStateChangeButtonNormal,
			UltraSplitter,
			UltraSplitterVertical,
			UltraSplitterHorizontal,
			UltraSplitterButton,
			UltraSplitterButtonDockedLeft,
			UltraSplitterButtonDockedTop,
			UltraSplitterButtonDockedRight,
			UltraSplitterButtonDockedBottom,
			PopupControlContainerDropDownResizeHandle,
			UltraPeekPopup,
			UltraPeekPopupCaption,
		}

		/// <summary>
		/// Role table with six cells per row, in the order given by the ROLES_* offsets: role, role
		/// name, base role, associated components, supported role properties and allowed states.
		/// The print preview ruler rows have ComponentType.None as their component cell, so they
		/// never pass the bitwise match in GetRolesHelper. They are reached only through
		/// GetSortedRoleNamesForCaching and GetRoleName.
		/// </summary>
		private static object[] ROLES = new object[]
			{
				// Tab name,                    Tab UIROle,								BaseRoleName,                               ComponentType,                                                  SupportedStyleProperties,					RoleState                        
				Role.UltraButtonBase,           "UltraButtonBase",						"Button",                                   ComponentType.UltraButton | ComponentType.UltraDropDownButton,  SupportedRoleProperties.ButtonStyle,                   RoleState.Normal | RoleState.Disabled, 
				Role.UltraButton,               "UltraButton",							Role.UltraButtonBase,                       ComponentType.UltraButton,                                      SupportedRoleProperties.ButtonStyle,                      RoleState.HotTracked | RoleState.Normal | RoleState.Disabled, 
				Role.UltraButtonDefault,        "UltraButtonDefault",					Role.UltraButton,                           ComponentType.UltraButton,                                      SupportedRoleProperties.ButtonStyle,                      RoleState.HotTracked | RoleState.Normal | RoleState.Disabled, 
		
				Role.UltraDropDownButton,       "UltraDropDownButton",					Role.UltraButtonBase,                       ComponentType.UltraDropDownButton,                              SupportedRoleProperties.ButtonStyle,                      RoleState.HotTracked | RoleState.Normal | RoleState.Disabled, 
				Role.UltraDropDownButtonMainButton,  "UltraDropDownButtonMainButton",   Role.UltraDropDownButton,                   ComponentType.UltraDropDownButton,                              SupportedRoleProperties.None,                               RoleState.HotTracked | RoleState.Normal | RoleState.Disabled, 
				Role.UltraDropDownButtonSplitButton,            "UltraDropDownButtonSplitButton",   Role.UltraDropDownButton,           ComponentType.UltraDropDownButton,                              SupportedRoleProperties.None,                               RoleState.HotTracked | RoleState.Normal | RoleState.Disabled, 

				Role.UltraExpandableGroupBox,			"UltraExpandableGroupBox",		Role.UltraGroupBox, 						ComponentType.UltraExpandableGroupBox,							SupportedRoleProperties.BorderStyle,						 RoleState.Normal,  
				Role.UltraFormattedLinkLabel,			"UltraFormattedLinkLabel",		Role.UltraLabelBase, 						ComponentType.UltraFormattedLinkLabel,							SupportedRoleProperties.BorderStyle,						  RoleState.Normal,  
				Role.UltraGroupBox,						"UltraGroupBox",				"ControlArea",								ComponentType.UltraExpandableGroupBox | ComponentType.UltraGroupBox,           SupportedRoleProperties.None, 				  RoleState.Normal,  
				Role.UltraGroupBoxHeader,				"UltraGroupBoxHeader",			"Base",										ComponentType.UltraExpandableGroupBox | ComponentType.UltraGroupBox, 			SupportedRoleProperties.BorderStyle, 						  RoleState.Normal | RoleState.Disabled | RoleState.Expanded | RoleState.Pressed,
				Role.UltraGroupBoxHeaderHorizontal,  "UltraGroupBoxHeaderHorizontal",   Role.UltraGroupBoxHeader,               ComponentType.UltraExpandableGroupBox | ComponentType.UltraGroupBox,            SupportedRoleProperties.BorderStyle,                           RoleState.Normal | RoleState.Disabled | RoleState.Expanded | RoleState.Pressed,
				Role.UltraGroupBoxHeaderHorizontalTop, "UltraGroupBoxHeaderHorizontalTop",  Role.UltraGroupBoxHeaderHorizontal,			ComponentType.UltraExpandableGroupBox | ComponentType.UltraGroupBox,			SupportedRoleProperties.BorderStyle,						 RoleState.Normal | RoleState.Disabled | RoleState.Expanded | RoleState.Pressed,
				Role.UltraGroupBoxHeaderHorizontalBottom,  "UltraGroupBoxHeaderHorizontalBottom",   Role.UltraGroupBoxHeaderHorizontal,	ComponentType.UltraExpandableGroupBox | ComponentType.UltraGroupBox,			SupportedRoleProperties.BorderStyle,						 RoleState.Normal | RoleState.Disabled | RoleState.Expanded | RoleState.Pressed,
				Role.UltraGroupBoxHeaderVertical,  "UltraGroupBoxHeaderVertical",  Role.UltraGroupBoxHeader,		ComponentType.UltraExpandableGroupBox | ComponentType.UltraGroupBox,			SupportedRoleProperties.BorderStyle,						 RoleState.Normal | RoleState.Disabled | RoleState.Expanded | RoleState.Pressed,
				Role.UltraGroupBoxHeaderVerticalLeft, "UltraGroupBoxHeaderVerticalLeft",  Role.UltraGroupBoxHeaderVertical,		ComponentType.UltraExpandableGroupBox | ComponentType.UltraGroupBox,			SupportedRoleProperties.BorderStyle,						 RoleState.Normal | RoleState.Disabled | RoleState.Expanded | RoleState.Pressed,
				Role.UltraGroupBoxHeaderVerticalRight, "UltraGroupBoxHeaderVerticalRight",  Role.UltraGroupBoxHeaderVertical,	ComponentType.UltraExpandableGroupBox | ComponentType.UltraGroupBox,			SupportedRoleProperties.BorderStyle,						 RoleState.Normal | RoleState.Disabled | RoleState.Expanded | RoleState.Pressed,
				Role.UltraGroupBoxContentArea,		"UltraGroupBoxContentArea",			"Base",											ComponentType.UltraGroupBox,									SupportedRoleProperties.None,						  RoleState.Normal, 
				Role.UltraGroupBoxExpansionIndicator, "UltraGroupBoxExpansionIndicator",  "Base",           ComponentType.UltraGroupBox,                                    SupportedRoleProperties.ButtonStyle,                        RoleState.Normal | RoleState.Disabled,
				Role.UltraLabelBase,                "UltraLabelBase",                   "ControlArea",                              ComponentType.UltraFormattedLinkLabel | ComponentType.UltraLabel,		SupportedRoleProperties.BorderStyle,						  RoleState.Normal, 
				Role.UltraLabel,					"UltraLabel",						Role.UltraLabelBase,						ComponentType.UltraLabel,										SupportedRoleProperties.BorderStyle,						  RoleState.Normal | RoleState.Disabled, 
				Role.UltraPrintPreviewControlBase, "UltraPrintPreviewControlBase", "ControlArea", ComponentType.UltraPrintPreviewControl | ComponentType.UltraPrintPreviewThumbnail, SupportedRoleProperties.BorderStyle, RoleState.Normal,
				Role.UltraPrintPreviewControl,       "UltraPrintPreviewControl",    Role.UltraPrintPreviewControlBase,          ComponentType.UltraPrintPreviewControl,                         SupportedRoleProperties.BorderStyle,                         RoleState.Normal, 
				Role.UltraPrintPreviewThumbnail, "UltraPrintPreviewThumbnail",      Role.UltraPrintPreviewControlBase,      ComponentType.UltraPrintPreviewThumbnail,                       SupportedRoleProperties.BorderStyle,                         RoleState.Normal,
				Role.PrintPreviewPageArea,      "PrintPreviewPageArea",             "Base",                                     ComponentType.UltraPrintPreviewControl | ComponentType.UltraPrintPreviewThumbnail,  SupportedRoleProperties.BorderStyle,                         RoleState.Normal,
				Role.PrintPreviewPageNumber, "PrintPreviewPageNumber",              "Base",                                 ComponentType.UltraPrintPreviewControl | ComponentType.UltraPrintPreviewThumbnail,  SupportedRoleProperties.BorderStyle,                         RoleState.Normal | RoleState.Selected | RoleState.Current,
				Role.PrintPreviewPage,          "PrintPreviewPage",                 "Base",                                 ComponentType.UltraPrintPreviewControl | ComponentType.UltraPrintPreviewThumbnail,  SupportedRoleProperties.BorderStyle,                         RoleState.Normal | RoleState.Selected | RoleState.Current,
				Role.PrintPreviewPageShadow,    "PrintPreviewPageShadow",           "Base",                                     ComponentType.UltraPrintPreviewControl | ComponentType.UltraPrintPreviewThumbnail,  SupportedRoleProperties.BorderStyle,                         RoleState.Normal,
				Role.PrintPreviewPageViewBox,       "PrintPreviewPageViewBox",      "Base",                                  ComponentType.UltraPrintPreviewControl | ComponentType.UltraPrintPreviewThumbnail,  SupportedRoleProperties.BorderStyle,                    RoleState.Normal,
				Role.PrintPreviewRulerArea,     "PrintPreviewRulerArea",            "Base",                                     ComponentType.None,                                                 SupportedRoleProperties.None,                         RoleState.Normal,
				Role.PrintPreviewRulerAreaIntersection, "PrintPreviewRulerAreaIntersection", "Base",                            ComponentType.None,                                                 SupportedRoleProperties.None,                         RoleState.Normal,
				Role.PrintPreviewRuler,         "PrintPreviewRuler",                "Base",                                     ComponentType.None,                                                 SupportedRoleProperties.None,                         RoleState.Normal,
 
                    Role.UltraFormattedTextEditor, "UltraFormattedTextEditor", "EditorControl", ComponentType.UltraFormattedTextEditor, SupportedRoleProperties.BorderStyle, RoleState.Normal | RoleState.Disabled | RoleState.Focused,
                    Role.UltraPanel, "UltraPanel", "Base", ComponentType.UltraPanel, SupportedRoleProperties.BorderStyle, RoleState.Normal,

                Role.UltraTilePanel,                "UltraTilePanel",                  "Base",                         ComponentType.UltraTilePanel,                                   SupportedRoleProperties.BorderStyle,                    RoleState.Normal,
                Role.UltraTile,                     "UltraTile",                       "Base",                         ComponentType.UltraTile,                                        SupportedRoleProperties.BorderStyle,                    RoleState.Normal,
                Role.EmptyTileArea,                 "EmptyTileArea",                   "ControlArea",                  ComponentType.UltraTile,                                        SupportedRoleProperties.BorderStyle,                    RoleState.Normal,
                Role.TileDropArea,                  "TileDropArea",                    Role.EmptyTileArea,             ComponentType.UltraTile,                                        SupportedRoleProperties.BorderStyle,                    RoleState.Normal,
                Role.TileHeader,                    "TileHeader",                      "Header",                       ComponentType.UltraTile,                                        SupportedRoleProperties.None,                           RoleState.Normal,
                Role.TileCloseButton,               "TileCloseButton",                 "Button",                       ComponentType.UltraTile,                                        SupportedRoleProperties.None,                           RoleState.Normal | RoleState.Disabled,
                Role.TileStateChangeButton,         "TileStateChangeButton",           "Button",                       ComponentType.UltraTile,                                        SupportedRoleProperties.None,                           RoleState.Normal | RoleState.Disabled,
                Role.TileStateChangeButtonLarge,    "TileStateChangeButtonLarge",      Role.TileStateChangeButton,     ComponentType.UltraTile,                                        SupportedRoleProperties.None,                           RoleState.Normal | RoleState.Disabled,
                Role.TileStateChangeButtonNormal,   "TileStateChangeButtonNormal",     Role.TileStateChangeButton,     ComponentType.UltraTile,                                        SupportedRoleProperties.None,                           RoleState.Normal | RoleState.Disabled,

                Role.UltraSplitter,                 "UltraSplitter",                "Base",                         ComponentType.UltraSplitter,                                    SupportedRoleProperties.ButtonStyle | SupportedRoleProperties.BorderStyle,  RoleState.Normal | RoleState.Disabled | RoleState.Pressed,
                Role.UltraSplitterVertical,         "UltraSplitterVertical",        Role.UltraSplitter,             ComponentType.UltraSplitter,                                    SupportedRoleProperties.ButtonStyle | SupportedRoleProperties.BorderStyle,  RoleState.Normal | RoleState.Disabled | RoleState.Pressed,
                Role.UltraSplitterHorizontal,       "UltraSplitterHorizontal",      Role.UltraSplitter,             ComponentType.UltraSplitter,                                    SupportedRoleProperties.ButtonStyle | SupportedRoleProperties.BorderStyle,  RoleState.Normal | RoleState.Disabled | RoleState.Pressed,
                Role.UltraSplitterButton,           "UltraSplitterButton",          "Base",                         ComponentType.UltraSplitter,                                    SupportedRoleProperties.ButtonStyle | SupportedRoleProperties.BorderStyle,  RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Disabled,
                Role.UltraSplitterButtonDockedLeft, "UltraSplitterButtonDockedLeft", Role.UltraSplitterButton,      ComponentType.UltraSplitter,                                    SupportedRoleProperties.ButtonStyle | SupportedRoleProperties.BorderStyle,  RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Disabled,
                 Role.UltraSplitterButtonDockedTop, "UltraSplitterButtonDockedTop", Role.UltraSplitterButton,      ComponentType.UltraSplitter,                                    SupportedRoleProperties.ButtonStyle | SupportedRoleProperties.BorderStyle,  RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Disabled,
                 Role.UltraSplitterButtonDockedRight, "UltraSplitterButtonDockedRight", Role.UltraSplitterButton,     ComponentType.UltraSplitter,                                    SupportedRoleProperties.ButtonStyle | SupportedRoleProperties.BorderStyle,  RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Disabled,
                 Role.UltraSplitterButtonDockedBottom, "UltraSplitterButtonDockedBottom", Role.UltraSplitterButton, ComponentType.UltraSplitter,                                    SupportedRoleProperties.ButtonStyle | SupportedRoleProperties.BorderStyle,  RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Disabled,

                Role.PopupControlContainerDropDownResizeHandle, "PopupControlContainerDropDownResizeHandle", "DropDownResizeHandle", ComponentType.UltraPopupControlContainer, SupportedRoleProperties.None, RoleState.Normal,
                Role.UltraPeekPopup,        "UltraPeekPopup",           "PeekControl",      ComponentType.UltraPeekPopup,           SupportedRoleProperties.None,                           RoleState.Normal,
                Role.UltraPeekPopupCaption, "UltraPeekPopupCaption",    "PeekCaption",      ComponentType.UltraPeekPopup,           SupportedRoleProperties.None,                           RoleState.Normal,

            };


        /// <summary>
        /// Keys for values that a ComponentRole caches per control. Each value's integer is the
        /// cache slot passed to ComponentRole.CachePropertyValue and GetCachedProperty. It is also
        /// the index GetCustomPropertyName reads from the name array, which follows the row order
        /// of GetCustomPropertiesInfo. The enum name need not match the style property name:
        /// GroupBoxBorderStyle, value 2, maps to row 2, "BorderStyle".
        /// </summary>
        internal enum CachedProperty
			{
				ImageTransparentColor, 
				BorderStyleInner, 
				GroupBoxBorderStyle, 
				GroupBoxCaptionAlignment, 
				GroupBoxHeaderPosition, 
				GroupBoxVerticalTextOrientation, 
				GroupBoxViewStyle, 
				HeaderBorderStyle, 
				GroupBoxExpansionIndicator, 
				ExpansionIndicatorCollapsed, 
				ExpansionIndicatorExpanded, 
				PageNumberDisplayStyle,
				UseHotTracking,
				ButtonExtent, 
				DragIndicatorColor, 
				DragIndicatorOpacity, 
                ShowShadows,
                Style,
                DisplayStyle,
                BorderStyle,
                ButtonStyle,
                PageBorderStyle,
                PageNumberBorderStyle,
                PageViewBoxBorderStyle,
                EmptyTileAreaBorderStyle,
                TileDropAreaBorderStyle,

				/// <summary>
				/// Marks the highest cache slot.
				/// </summary>
				LastValue = TileDropAreaBorderStyle
			}

		/// <summary>
		/// Filled by GetCustomPropertyNames on its first call with the first cell of each
		/// GetCustomPropertiesInfo row. Null until then.
		/// </summary>
		private static string[] cachedCustomPropertyNames = null;

		/// <summary>
		/// Component table with eight cells per row, as described by COMPONENTS_STEP. Rows follow
		/// the bit order of ComponentType so that GetIndex can locate a row. UseScrollbars and
		/// UseToolTips read the two bool cells, GetMainRole reads the last cell, and the editor
		/// type cell is null for components that have no editor.
		/// </summary>
		private static object[] COMPONENTS = new object[]
				{
					ComponentType.UltraButton,                    "UltraButton",						typeof(UltraButton),						 null,	false,  false, SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.ViewStyle | SupportedComponentProperties.ResolutionOrder, Role.UltraButton, 
					ComponentType.UltraDropDownButton,            "UltraDropDownButton",				typeof(UltraDropDownButton),   null,  false,  false, SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.ViewStyle | SupportedComponentProperties.ResolutionOrder, Role.UltraDropDownButton, 
					ComponentType.UltraExpandableGroupBox,        "UltraExpandableGroupBox",			typeof(UltraExpandableGroupBox),							null,  false,  false, SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.ResolutionOrder, Role.UltraExpandableGroupBox, 
					ComponentType.UltraFormattedLinkLabel,        "UltraFormattedLinkLabel",			typeof(Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel),   typeof(FormattedLinkEditor), false,  true, SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.ViewStyle | SupportedComponentProperties.ResolutionOrder, Role.UltraFormattedLinkLabel, 
					ComponentType.UltraGroupBox,                  "UltraGroupBox",					typeof(UltraGroupBox),										null,  false,  false, SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.ResolutionOrder, Role.UltraGroupBox, 
					ComponentType.UltraLabel,                     "UltraLabel",						typeof(UltraLabel),											 null,  false,  false, SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.ViewStyle | SupportedComponentProperties.ResolutionOrder, Role.UltraLabel,
					ComponentType.UltraPrintPreviewControl,       "UltraPrintPreviewControl",			typeof(Infragistics.Win.Printing.UltraPrintPreviewControl), null,  true,   true,  SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.ViewStyle | SupportedComponentProperties.ResolutionOrder, Role.UltraPrintPreviewControl, 
					ComponentType.UltraPrintPreviewThumbnail,     "UltraPrintPreviewThumbnail",		typeof(Infragistics.Win.Printing.UltraPrintPreviewThumbnail),null,true,   true,  SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.ViewStyle | SupportedComponentProperties.ResolutionOrder, Role.UltraPrintPreviewThumbnail,   
					ComponentType.UltraFormattedTextEditor,       "UltraFormattedTextEditor",			typeof(Infragistics.Win.FormattedLinkLabel.UltraFormattedTextEditor), typeof(FormattedLinkEditor), true,  true,  SupportedComponentProperties.ButtonStyle | SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.ViewStyle | SupportedComponentProperties.ResolutionOrder | SupportedComponentProperties.BorderStyle | SupportedComponentProperties.ScrollBarLook, Role.UltraFormattedTextEditor, 
                    ComponentType.UltraPanel, "UltraPanel", typeof(UltraPanel), null, true, false, SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.ViewStyle | SupportedComponentProperties.ResolutionOrder, Role.UltraPanel,
                    ComponentType.UltraTilePanel,                 "UltraTilePanel",                   typeof(UltraTilePanel),                                         null,   true,   false,  SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.ViewStyle | SupportedComponentProperties.ResolutionOrder, Role.UltraTilePanel,
                    ComponentType.UltraTile,                      "UltraTile",                        typeof(UltraTile),                                              null,   true,   false,  SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.ViewStyle | SupportedComponentProperties.ResolutionOrder, Role.UltraTile,
                    ComponentType.UltraSplitter,                  "UltraSplitter",                    typeof(UltraSplitter),                                          null,   false,  false,  SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.ViewStyle | SupportedComponentProperties.ResolutionOrder, Role.UltraSplitter,
                    ComponentType.UltraPopupControlContainer,     "UltraPopupControlContainer",       typeof(UltraPopupControlContainer),                             null,   false,  false,  SupportedComponentProperties.ButtonStyle, Role.PopupControlContainerDropDownResizeHandle,
                    ComponentType.UltraPeekPopup,                 "UltraPeekPopup",                   typeof(UltraPeekPopup),                                         null,   false,  false,  SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.ViewStyle | SupportedComponentProperties.ResolutionOrder, Role.UltraPeekPopup,
				};


		/// <summary>
		/// IMPORTANT: If property is defined for multiple components, it can have conflicting default values!
		/// </summary>
		private static object[] GetCustomPropertiesInfo()
		{
			// The order of these properties must match the order of the CachedProperty enum.
			return new object[]
			{
				// custom prop name,			custom prop type,				default value,									Editor Attribute                            ValueConstraint     component
				"ImageTransparentColor",        typeof(System.Drawing.Color),	System.Drawing.Color.Empty,                     null,                                       null,			ComponentType.UltraButton | ComponentType.UltraDropDownButton | ComponentType.UltraFormattedLinkLabel | ComponentType.UltraLabel,						 "LD_ControlBase_P_ImageTransparentColor", 
				"BorderStyleInner",				typeof(UIElementBorderStyle),	Infragistics.Win.UIElementBorderStyle.Default,  null,										null,			ComponentType.UltraLabel,						 "LD_UltraLabel_P_BorderStyleInner", 

				"BorderStyle",					typeof(GroupBoxBorderStyle),	Infragistics.Win.Misc.GroupBoxBorderStyle.Default,   null,										null,			ComponentType.UltraExpandableGroupBox | ComponentType.UltraGroupBox,	 "LD_UltraFormattedLinkLabel_P_BorderStyle", 
				"CaptionAlignment",				typeof(GroupBoxCaptionAlignment),GroupBoxCaptionAlignment.Default,				null,										null,			ComponentType.UltraExpandableGroupBox | ComponentType.UltraGroupBox,		"LD_UltraGroupBox_P_CaptionAlignment", 
				"HeaderPosition",				typeof(GroupBoxHeaderPosition),	GroupBoxHeaderPosition.Default,					null,										null,			ComponentType.UltraExpandableGroupBox | ComponentType.UltraGroupBox,		"LD_UltraGroupBox_P_HeaderPosition", 
				"VerticalTextOrientation",		typeof(GroupBoxVerticalTextOrientation),GroupBoxVerticalTextOrientation.Default,null,										null,			ComponentType.UltraExpandableGroupBox | ComponentType.UltraGroupBox,	 "LD_UltraGroupBox_P_VerticalTextOrientation", 
				"ViewStyle",					typeof(GroupBoxViewStyle),      GroupBoxViewStyle.Default,						null,										null,			ComponentType.UltraExpandableGroupBox | ComponentType.UltraGroupBox,	 "LD_UltraGroupBox_P_ViewStyle", 
				"HeaderBorderStyle",			typeof(UIElementBorderStyle),	Infragistics.Win.UIElementBorderStyle.Default,	null,										null,			ComponentType.UltraExpandableGroupBox | ComponentType.UltraGroupBox,	 "LD_UltraGroupBox_P_HeaderBorderStyle", 

				"ExpansionIndicator",			typeof(GroupBoxExpansionIndicator), GroupBoxExpansionIndicator.Default,			null,										null,			ComponentType.UltraExpandableGroupBox,					"LD_UltraExpandableGroupBox_P_ExpansionIndicator", 
				"ExpansionIndicatorCollapsed",	typeof(System.Drawing.Image),	null,											null,										null,			ComponentType.UltraExpandableGroupBox,					"LD_UltraExpandableGroupBox_P_ExpansionIndicatorCollapsed", 
				"ExpansionIndicatorExpanded",	typeof(System.Drawing.Image),	null,											null,										null,			ComponentType.UltraExpandableGroupBox,					"LD_UltraExpandableGroupBox_P_ExpansionIndicatorExpanded", 
		
				"PageNumberDisplayStyle",		typeof(PageNumberDisplayStyle),	Infragistics.Win.Printing.PageNumberDisplayStyle.Default, null,							null,			ComponentType.UltraPrintPreviewControl | ComponentType.UltraPrintPreviewThumbnail, "LD_PreviewSettings_P_PageNumberDisplayStyle", 

				"UseHotTracking",				typeof(DefaultableBoolean),		Infragistics.Win.DefaultableBoolean.Default,	null,										null,			ComponentType.UltraButton | ComponentType.UltraDropDownButton | ComponentType.UltraExpandableGroupBox | ComponentType.UltraLabel |  ComponentType.UltraSplitter,						"LD_ControlBase_P_UseHotTracking", 
				"ButtonExtent",					typeof(int),					0,							null,										null,			ComponentType.UltraSplitter,							"LD_UltraSplitter_P_ButtonExtent", 
				"DragIndicatorColor",			typeof(System.Drawing.Color),	System.Drawing.Color.Empty,						null,										null,			ComponentType.UltraSplitter,							"LD_UltraSplitter_P_DragIndicatorColor",
				"DragIndicatorOpacity",			typeof(double),					0.0,											null,										null,			ComponentType.UltraSplitter,							"LD_UltraSplitter_P_DragIndicatorOpacity",
                "ShowShadows",                  typeof(DefaultableBoolean),     Infragistics.Win.DefaultableBoolean.Default,    null,                                       null,           ComponentType.UltraTilePanel,                           "LD_UltraTileSettings_P_ShowTileShadow",
                "Style",                        typeof(PeekStyle),              PeekStyle.Default,                              null,                                       null,           ComponentType.UltraPeekPopup,                           "LD_UltraPeekPopup_P_Style",
			};
		}

		/// <summary>
		/// Returns the property names from GetCustomPropertiesInfo, whose rows have seven cells:
		/// name, type, default, converter, constraint, components and description resource key. The
		/// name is cell 0, so row i lands at propNames[i]. The array is built on the first call and
		/// served from cachedCustomPropertyNames afterwards.
		/// </summary>
		private static string[] GetCustomPropertyNames()
		{
			if ( cachedCustomPropertyNames != null )
				return cachedCustomPropertyNames;

			object[] allProps = GetCustomPropertiesInfo();
			// Row count is the total number of cells divided by the row width of seven.
			string[] propNames = new string[ allProps.Length / 7 ];

			// Steps one row at a time, and i / 7 turns the cell offset back into the row number,
			// so offset 14 writes propNames[2].
			for ( int i = 0; i < allProps.Length; i += 7 )
				propNames[ i / 7 ] = (string)allProps[ i ];

			cachedCustomPropertyNames = propNames;
			return propNames;
		}

		/// <summary>
		/// Maps a cache key to its style property name by the key's integer value. For example,
		/// GroupBoxViewStyle (6) gives "ViewStyle" from row 6. This relies on the enum and the
		/// property rows staying in the same order.
		/// </summary>
		internal static string GetCustomPropertyName( StyleUtils.CachedProperty prop )
		{
			string[] propNames = GetCustomPropertyNames();
			return propNames[ (int)prop ];
		}

		// IMPORTANT: This method should be used ONLY for getting information about a property. It should (ideally) never be used to look up the index
		// of a value in the cached values for a particular component.
		internal static AppStyleProperty[] GetCustomProperties( StyleUtils.ComponentType component )
		{			
			// Builds a fresh table on each call, so the AppStyleProperty objects returned are
			// newly made every time.
			object[] allProps = GetCustomPropertiesInfo();

			ArrayList list = new ArrayList();

			for( int i = 0 ; i < allProps.Length ; i += 7 )
			{
				// Cell 5 holds the components that expose the property, and a row is taken when it
				// shares any bit with the requested component. For UltraSplitter this yields
				// UseHotTracking, ButtonExtent, DragIndicatorColor and DragIndicatorOpacity, in
				// table order. A component with no matching row gets an empty array.
				StyleUtils.ComponentType supportedComps = (StyleUtils.ComponentType)allProps[ 5 + i ];

				if ( (component & supportedComps) != 0 )
				{
					string customPropName = (string)allProps[ i ];
					Type customPropType = (Type)allProps[ 1 + i ];
					object defVal = allProps[ 2 + i ];
					// Cells 3 and 4 are null in every row of the table, so these casts yield a
					// null converter and a null constraint.
					AppStylePropertyConverter converter = (AppStylePropertyConverter)allProps[ 3 + i ];
					ValueConstraint constraint = (ValueConstraint)allProps[ 4 + i ];

					AppStyleProperty prop = new AppStyleProperty( customPropName, customPropType, converter );
					prop.DefaultValue = defVal;
					prop.Constraint   = constraint;

					// Cell 6 is a resource key. A null or empty key leaves the description unset
					// instead of asking SR for a string.
					string descriptResKey = (string)allProps[ 6 + i ];
					if ( descriptResKey != null && descriptResKey.Length > 0 )
						prop.Description = SR.GetString( descriptResKey );

					list.Add( prop );
				}
			}

			// ToArray with the element type produces a typed AppStyleProperty array rather than
			// object[].
			return (AppStyleProperty[])list.ToArray( typeof( AppStyleProperty ) );
		}

        /// <summary>
        /// Looks up the Role value on the control's ComponentRole and passes it on to the
        /// ComponentRole overload. All three button-style overloads end in that form.
        /// </summary>
        internal static UIElementButtonStyle GetResolvedButtonStyle(UltraControlBase ultraCtrl, StyleUtils.Role eRole, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal)
        {
            ComponentRole componentRole = GetComponentRole(ultraCtrl);
            return GetResolvedButtonStyle(componentRole, GetRole(componentRole, eRole), controlVal, resolveVal);
        }

        internal static UIElementButtonStyle GetResolvedButtonStyle(UltraControlBase ultraCtrl, UIRole role, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal)
		{
			ComponentRole componentRole = GetComponentRole(ultraCtrl);
			return GetResolvedButtonStyle(componentRole, role, controlVal, resolveVal);
		}

		/// <summary>
		/// Gives StyleUtilities.CalculateResolvedValue the role's button style, the control's
		/// value, Default as the unset marker and the fallback value, and lets it pick among them
		/// by resolution order. A null ComponentRole falls back to ResolutionOrder.Default.
		/// </summary>
		internal static UIElementButtonStyle GetResolvedButtonStyle(ComponentRole componentRole, UIRole role, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal)
		{
			return (UIElementButtonStyle)StyleUtilities.CalculateResolvedValue( componentRole!=null ? componentRole.ResolutionOrder : ResolutionOrder.Default, GetRoleButtonStyle(componentRole, role), controlVal, UIElementButtonStyle.Default, resolveVal );
		}

		/// <summary>
		/// Same chain as the button-style overloads, using the role's BorderStyle and
		/// UIElementBorderStyle.Default as the unset marker.
		/// </summary>
		internal static UIElementBorderStyle GetResolvedBorderStyle(UltraControlBase ultraCtrl, StyleUtils.Role eRole, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal)
		{
			ComponentRole componentRole = GetComponentRole(ultraCtrl);
			return GetResolvedBorderStyle(componentRole, GetRole(componentRole, eRole), controlVal, resolveVal);
		}

		internal static UIElementBorderStyle GetResolvedBorderStyle(UltraControlBase ultraCtrl, UIRole role, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal)
		{
			ComponentRole componentRole = GetComponentRole(ultraCtrl);
			return GetResolvedBorderStyle(componentRole, role, controlVal, resolveVal);
		}

		internal static UIElementBorderStyle GetResolvedBorderStyle(ComponentRole componentRole, UIRole role, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal)
		{
			return (UIElementBorderStyle)StyleUtilities.CalculateResolvedValue( componentRole!=null ? componentRole.ResolutionOrder : ResolutionOrder.Default, GetRoleBorderStyle(componentRole, role), controlVal, UIElementBorderStyle.Default, resolveVal );
		}

		/// <summary>
		/// The GetRoleBorderStyle overloads all lead into the (ComponentRole, UIRole) form. A Role
		/// value is looked up first, and a missing ComponentRole produces a null role.
		/// </summary>
		internal static UIElementBorderStyle GetRoleBorderStyle(UltraControlBase ultraCtrl, StyleUtils.Role eRole)
		{
			return GetRoleBorderStyle(GetComponentRole(ultraCtrl), eRole);
		}

		internal static UIElementBorderStyle GetRoleBorderStyle(UltraControlBase ultraCtrl, UIRole role)
		{
			return GetRoleBorderStyle(GetComponentRole(ultraCtrl), role);
		}

		internal static UIElementBorderStyle GetRoleBorderStyle(ComponentRole componentRole, StyleUtils.Role eRole)
		{
			return GetRoleBorderStyle(componentRole, GetRole(componentRole, eRole));
		}

		/// <summary>
		/// A null role gives Default, the same value that GetResolvedBorderStyle passes as its
		/// unset marker.
		/// </summary>
		internal static UIElementBorderStyle GetRoleBorderStyle(ComponentRole componentRole, UIRole role)
		{
			if ( role == null )
				return UIElementBorderStyle.Default;

			return role.BorderStyle;
		}

		internal static UIElementButtonStyle GetRoleButtonStyle(UltraControlBase ultraCtrl, StyleUtils.Role eRole)
		{
			return GetRoleButtonStyle(GetComponentRole(ultraCtrl), eRole);
		}

		internal static UIElementButtonStyle GetRoleButtonStyle(UltraControlBase ultraCtrl, UIRole role)
		{
			return GetRoleButtonStyle(GetComponentRole(ultraCtrl), role);
		}

		/// <summary>
		/// Unlike border style, the button style is requested from the role with the ComponentRole
		/// passed in, so the result can depend on the component as well as the role.
		/// </summary>
		internal static UIElementButtonStyle GetRoleButtonStyle(ComponentRole componentRole, StyleUtils.Role eRole)
		{
			UIRole role = GetRole(componentRole, eRole);
			if ( role == null )
				return UIElementButtonStyle.Default;

            return role.GetButtonStyle(componentRole);
		}

		internal static UIElementButtonStyle GetRoleButtonStyle(ComponentRole componentRole, UIRole role)
		{
			if ( role == null )
				return UIElementButtonStyle.Default;

            return role.GetButtonStyle(componentRole);
		}

		/// <summary>
		/// Clears the values that CachePropertyValue stored on the control's ComponentRole, so the
		/// next Cache* call computes them again. A control without a ComponentRole has nothing
		/// cached and is skipped.
		/// </summary>
		internal static void DirtyCachedPropertyVals( UltraControlBase ultraCtrl )
		{
			ComponentRole componentRole = GetComponentRole(ultraCtrl);
			if ( componentRole != null )
				componentRole.ClearCachedPropertyValues();
		}

		/// <summary>
		/// Convenience form that discards the resolution order.
		/// </summary>
		internal static UIRole GetRole(UltraControlBase ultraCtrl, StyleUtils.Role role)
		{
			ResolutionOrderInfo resOrder;
			return GetRole( ultraCtrl, role, out resOrder );
		}

		/// <summary>
		/// Returns null when there is no ComponentRole; otherwise looks the role up by the Role
		/// value's integer.
		/// </summary>
		internal static Infragistics.Win.AppStyling.UIRole GetRole( ComponentRole componentRole, StyleUtils.Role role)
		{
			if ( componentRole == null )
				return null;
			
			return componentRole.GetRole( (int)role );
		}

		internal static Infragistics.Win.AppStyling.UIRole GetRole(UltraControlBase ultraCtrl, Role role, out ResolutionOrderInfo resOrder)
		{
			return GetRole(GetComponentRole(ultraCtrl), role, out resOrder);
		}
		
		/// <summary>
		/// The resolution order is assigned before the null check. The out value is therefore
		/// always set by ComponentRole.GetResolutionOrderInfo, even when componentRole is null and
		/// the method returns null.
		/// </summary>
		internal static Infragistics.Win.AppStyling.UIRole GetRole(ComponentRole componentRole, Role role, out ResolutionOrderInfo resOrder)
		{
			resOrder = ComponentRole.GetResolutionOrderInfo( componentRole );

			if ( componentRole == null )
				return null;
			
			return componentRole.GetRole( (int)role );
		}

		/// <summary>
		/// Reports the UseControlInfo flag of the control's resolution order. ResolveAppearance
		/// reads the same flag to decide whether the control's own appearance is merged.
		/// </summary>
		internal static bool UseControlInfo( UltraControlBase ultraCtrl )
		{
			return GetResolutionOrder( ultraCtrl ).UseControlInfo;
		}

		internal static ResolutionOrderInfo GetResolutionOrder( UltraControlBase ultraCtrl )
		{
			ComponentRole ComponentRole = GetComponentRole(ultraCtrl);
			return ComponentRole.GetResolutionOrderInfo(ComponentRole);
		}

		/// <summary>
		/// Reads the role straight from the control, which must not be null because it is
		/// dereferenced without a check. The result is null when the control has no role.
		/// </summary>
		internal static ComponentRole GetComponentRole(UltraControlBase ultraCtrl)
		{
			return ultraCtrl.ComponentRole;
		}

		internal static ComponentRole GetComponentRole(UltraStylableComponent ultraStylableComponent)
		{
			return ultraStylableComponent.ComponentRole;
		}

		/// <summary>
		/// Returns false with val set to null when the control has no ComponentRole. Otherwise the
		/// role reports whether slot prop holds a cached value.
		/// </summary>
		internal static bool GetCachedPropertyVal( UltraControlBase ultraCtrl, CachedProperty prop, out object val )
		{
			ComponentRole ComponentRole = GetComponentRole(ultraCtrl);
			if (ComponentRole != null)
				return ComponentRole.GetCachedProperty( (int)prop, out val );

			val = null;
			return false;
		}
		
		/// <summary>
		/// Resolves the Role value on the control and passes it on to the UIRole overload.
		/// </summary>
		internal static object CacheBorderStylePropertyValue( UltraControlBase ultraCtrl,
											StyleUtils.CachedProperty prop, 
											StyleUtils.Role eRole, 
											UIElementBorderStyle controlVal,
											UIElementBorderStyle resolveVal )
		{
			return CacheBorderStylePropertyValue( ultraCtrl, prop, GetRole(ultraCtrl, eRole), controlVal, resolveVal );
		}

		/// <summary>
		/// Reads the role's border style, then has the ComponentRole combine it with the control's
		/// value and store the result in slot prop, with Default as the unset marker. Without a
		/// ComponentRole nothing is cached and only the control value is resolved.
		/// </summary>
		internal static object CacheBorderStylePropertyValue( UltraControlBase ultraCtrl,
											StyleUtils.CachedProperty prop, 
											UIRole role, 
											UIElementBorderStyle controlVal,
											UIElementBorderStyle resolveVal )
		{
			UIElementBorderStyle styleVal = StyleUtils.GetRoleBorderStyle(ultraCtrl, role);
			return CachePropertyValue( ultraCtrl, prop, (object)styleVal, (object)controlVal, (object)UIElementBorderStyle.Default, (object)resolveVal );
		}

		internal static object CacheButtonStylePropertyValue( UltraControlBase ultraCtrl,
											StyleUtils.CachedProperty prop, 
											StyleUtils.Role eRole, 
											UIElementButtonStyle controlVal,
											UIElementButtonStyle resolveVal )
		{
			return CacheButtonStylePropertyValue( ultraCtrl, prop, GetRole(ultraCtrl, eRole), controlVal, resolveVal );
		}

		/// <summary>
		/// Button-style counterpart of CacheBorderStylePropertyValue. The role's button style is
		/// looked up with the control's ComponentRole.
		/// </summary>
		internal static object CacheButtonStylePropertyValue( UltraControlBase ultraCtrl,
											StyleUtils.CachedProperty prop, 
											UIRole role, 
											UIElementButtonStyle controlVal,
											UIElementButtonStyle resolveVal )
		{
			UIElementButtonStyle styleVal = StyleUtils.GetRoleButtonStyle(ultraCtrl, role);
			return CachePropertyValue( ultraCtrl, prop, (object)styleVal, (object)controlVal, (object)UIElementButtonStyle.Default, (object)resolveVal );
		}

		/// <summary>
		/// Fallback used when there is no ComponentRole: a value equal to the default is replaced
		/// by the resolve value. With val and defVal both Default and resolveVal X, the result is
		/// X; any other val is returned as it is. The first test compares references, so passing
		/// the same object for defVal and resolveVal returns val unchanged.
		/// </summary>
		private static object ResolveValueHelper(object val, object defVal, object resolveVal)
		{
			if (defVal != resolveVal && object.Equals(val, defVal))
				return resolveVal;
			else
				return val;
		}

		/// <summary>
		/// Caches a value whose style part the caller has already computed. The ComponentRole
		/// stores the combined result in slot prop and returns it. With no ComponentRole the style
		/// value is ignored.
		/// </summary>
		internal static object CachePropertyValue( UltraControlBase ultraCtrl,
											StyleUtils.CachedProperty prop,
											object styleValue, 
											object controlVal,
											object defVal,
											object resolveVal )
		{
			ComponentRole ComponentRole = GetComponentRole(ultraCtrl);
			if (ComponentRole != null)
				return ComponentRole.CachePropertyValue( styleValue, controlVal, defVal, resolveVal, (int)prop );
			else
				return ResolveValueHelper(controlVal, defVal, resolveVal);
		}

		/// <summary>
		/// Variant that reads the style value itself. The cache key is turned into its style
		/// property name, and the role's property is read only if the role defines it; otherwise
		/// null is passed as the style value.
		/// </summary>
		internal static object CachePropertyValue( UltraControlBase ultraCtrl,
											StyleUtils.CachedProperty prop, 
											object controlVal,
											object defVal,
											object resolveVal )
		{
			ComponentRole ComponentRole = GetComponentRole(ultraCtrl);
			if (ComponentRole != null)
			{
				string propName = StyleUtils.GetCustomPropertyName(prop);
				object styleVal = null;

				// get the style value if this component supports it
				if (ComponentRole.HasProperty( propName ))
				{
					// get the value out of the componentRole
					styleVal = ComponentRole.GetProperty( propName );
				}

				return ComponentRole.CachePropertyValue( styleVal, controlVal, defVal, resolveVal, (int)prop );
			}
			else
				return ResolveValueHelper(controlVal, defVal, resolveVal);
		}

		/// <summary>
		/// Merges the role's appearance for the given state into appData. Does nothing for a null
		/// role.
		/// </summary>
		internal static void ResolveAppearance( UIRole role, RoleState state, ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			if ( role != null )
				role.ResolveAppearance( ref appData, ref flags, state );
		}

		/// <summary>
		/// Looks up the role and its resolution order from the control, then layers the appearances
		/// in that order.
		/// </summary>
		internal static void ResolveAppearance( UltraControlBase ultraCtrl, AppearanceBase controlAppearance, StyleUtils.Role eRole, RoleState state, ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			ResolutionOrderInfo order;
			UIRole role = StyleUtils.GetRole( ultraCtrl, eRole, out order );

			StyleUtils.ResolveAppearance( controlAppearance, role, state, order, ref appData, ref flags );
		}

		/// <summary>
		/// Applies up to three sources to the same appData and flags: the role's appearance when
		/// the order asks for style first, the control's appearance when control info is used, and
		/// the role again when style comes after. Each step works on what the earlier steps left in
		/// appData and flags, so the order of the steps carries the resolution order. A null role
		/// or a null control appearance skips its steps.
		/// </summary>
		internal static void ResolveAppearance( AppearanceBase controlAppearance, UIRole role, RoleState state, ResolutionOrderInfo order, ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			// start with default value, if one exists
			//
			if ( order.UseStyleBefore && role != null )
				role.ResolveAppearance( ref appData, ref flags, state );
            
			
			// resolve against this appearance
			//
			if ( order.UseControlInfo && controlAppearance != null )
				controlAppearance.MergeData(ref appData, ref flags);

			if ( order.UseStyleAfter && role != null )
				role.ResolveAppearance( ref appData, ref flags, state );
		}

		/// <summary>
		/// False for a null role; otherwise the role's answer for that state.
		/// </summary>
		internal static bool HasAppearance( UIRole role, RoleState state )
		{
			return role != null && role.HasAppearance( state );
		}

		[Conditional("DEBUG")]
		internal static void DebugComponents( ComponentType componentType )
		{
		}

		/// <summary>
		/// Returns the position of the lowest set bit, which is the component's row in COMPONENTS.
		/// UltraTile (0x800) returns 11. A combined value such as UltraButton | UltraDropDownButton
		/// returns 0, the lower bit. A value with no bits set returns 32.
		/// </summary>
		internal static int GetIndex(ComponentType componentType)
		{
			int component = (int)componentType;
			for (int i = 0; i < 32; i++)
			{
				if ((component >> i & 1) != 0)
					return i;
			}

			return 32;
		}

		/// <summary>
		/// The row starts at GetIndex * COMPONENTS_STEP, and cell 1 is the name; for UltraLabel
		/// that is 5 * 8 + 1 = 41.
		/// </summary>
		internal static string GetComponentName( ComponentType componentType )
		{
			return (string)COMPONENTS[ GetIndex(componentType) * COMPONENTS_STEP + 1];
		}
	
		/// <summary>
		/// Cell 2 holds the control's Type.
		/// </summary>
		internal static Type GetComponentType( ComponentType componentType )
		{
			return (Type)COMPONENTS[ GetIndex(componentType) * COMPONENTS_STEP + 2];
		}

		/// <summary>
		/// Cell 7 holds the role used as the component's main role.
		/// </summary>
		internal static Role GetMainRole( ComponentType componentType )
		{
			return (Role)COMPONENTS[ GetIndex(componentType) * COMPONENTS_STEP + 7];
		}

		/// <summary>
		/// Needs a MiscControlRole to learn which component the control is; any other
		/// ComponentRole, or none at all, gives null.
		/// </summary>
		internal static UIRole GetMainRole( UltraControlBase ultraCtrl )
		{
			MiscControlRole componentRole = GetComponentRole(ultraCtrl) as MiscControlRole;
            if (componentRole == null)
                return null;

			return GetRole(componentRole, GetMainRole(componentRole.ComponentType));
		}

		/// <summary>
		/// Cell 3 holds the editor type, which is null for most components.
		/// </summary>
		internal static Type GetComponentEditorType( ComponentType componentType )
		{
			return (Type)COMPONENTS[ GetIndex(componentType) * COMPONENTS_STEP + 3];
		}

		/// <summary>
		/// Cell 4 is true for the print preview, formatted text editor, panel and tile rows.
		/// </summary>
		internal static bool UseScrollbars( ComponentType componentType )
		{
			return (bool)COMPONENTS[ GetIndex(componentType) * COMPONENTS_STEP + 4];
		}

		/// <summary>
		/// Cell 5 is true only for the formatted link label, both print preview rows and the
		/// formatted text editor.
		/// </summary>
		internal static bool UseToolTips( ComponentType componentType )
		{
			return (bool)COMPONENTS[ GetIndex(componentType) * COMPONENTS_STEP + 5];
		}

		/// <summary>
		/// Cell 6 holds the component's SupportedComponentProperties flags.
		/// </summary>
		internal static SupportedComponentProperties GetSupportedProperties( ComponentType componentType )
		{
			return (SupportedComponentProperties)COMPONENTS[ GetIndex(componentType) * COMPONENTS_STEP + 6];
		}

		/// <summary>
		/// Requests definitions only, so the names list is never built.
		/// </summary>
		internal static UIRoleDefinition[] GetRoleDefinitions( ComponentType matchComponent )
		{
			UIRoleDefinition[] roleDefs;
			string[] roleNames;
			GetRolesHelper( out roleNames, out roleDefs, matchComponent, false, true );
			return roleDefs;
		}

		internal static string[] GetRoleNames( ComponentType matchComponent )
		{
			UIRoleDefinition[] roleDefs;
			string[] roleNames;
			GetRolesHelper( out roleNames, out roleDefs, matchComponent, true, false );
			return roleNames;
		}

		/// <summary>
		/// Scans the ROLES rows in order and returns the name of the first row with that role, or
		/// null when no row has it.
		/// </summary>
		internal static string GetRoleName( Role eRole )
		{
			for ( int i = 0; i < ROLES.Length; i += ROLES_STEP )
				if ( eRole == (Role)ROLES[ i + ROLES_ROLE_ENUM ] )
					return (string)ROLES[ i + ROLES_ROLE_NAME ];

			return null;
		}

		/// <summary>
		/// Joins two arrays with arr1 first. When either one is null or empty, the other array
		/// itself is returned rather than a copy. Two null inputs give null.
		/// </summary>
		internal static string[] Combine( string[] arr1, string[] arr2 )
		{
			if ( arr1 == null || arr1.Length == 0 )
				return arr2;
			else if ( arr2 == null || arr2.Length == 0 )
				return arr1;

			string[] newArray = new string[arr1.Length + arr2.Length];
			int index = 0;

			for ( int i = 0; i < arr1.Length; i++ )
				newArray[index++] = arr1[i];

			for ( int i = 0; i < arr2.Length; i++ )
				newArray[index++] = arr2[i];

			return newArray;
		}

		/// <summary>
		/// Maps each role to its name in the same order; a role with no row leaves null in its
		/// place.
		/// </summary>
		internal static string[] GetRoleNames( Role[] roles )
		{			
			string[] roleNames = new string[ roles.Length ];
			for ( int i = 0; i < roles.Length; i++ )
				roleNames[i] = GetRoleName( roles[i] );

			return roleNames;
		}

		/// <summary>
		/// Produces a name array indexed by the Role enum's integer and sized to the number of
		/// ROLES rows, so names can be read by role value without scanning. The row order in ROLES
		/// does not matter here.
		/// </summary>
		internal static string[] GetSortedRoleNamesForCaching()
		{
			string[] roleNames = new string[ROLES.Length / ROLES_STEP];			
			for ( int i = 0; i < ROLES.Length; i += ROLES_STEP )
			{
				Role eRole = (Role)ROLES[i + ROLES_ROLE_ENUM];
				string roleName = (string)ROLES[i + ROLES_ROLE_NAME];

				int index = (int)eRole;
				// A role value outside the array is asserted in debug builds and skipped.
				if (index < 0 || index >= roleNames.Length)
				{
					Debug.Assert(index >= 0 && index < roleNames.Length);
					continue;
				}

				// The first role name registered for a role enum is always used.
				if ( roleNames[ index ] == null )
					roleNames[ index ] = roleName;
				else
					Debug.Assert( roleNames[ index ] == roleName );
			}

			return roleNames;
		}

		/// <summary>
		/// Collects definitions, names or both for every role row whose components share a bit with
		/// matchComponent, in table order. A list that was not requested comes back as null. For
		/// UltraLabel, the rows UltraLabelBase and UltraLabel match.
		/// </summary>
		internal static void GetRolesHelper( out string[] roleNames, out UIRoleDefinition[] roleDefs, ComponentType matchComponent, bool getRoleNames, bool getRoleDefs )
		{
			ArrayList roleDefsList = getRoleDefs? new ArrayList() : null;
			ArrayList roleNamesList = getRoleNames? new ArrayList() : null;

			for ( int i = 0; i < ROLES.Length; i += ROLES_STEP )
			{
				ComponentType comp = ((ComponentType)ROLES[ i + ROLES_ASSOCIATED_COMPONENTS ]);
				if ( ( matchComponent & comp ) != 0 )
				{
					Role eRole = (Role)ROLES[ i + ROLES_ROLE_ENUM ];
					string roleName = (string)ROLES[ i + ROLES_ROLE_NAME ];
					object baseRole = ROLES[ i + ROLES_BASE_ROLE_NAME ];
					// A Role in the base cell is turned into that role's registered name, so
					// UltraLabel's base Role.UltraLabelBase becomes "UltraLabelBase". A string
					// base is used as written.
					string baseRoleName = (baseRole is Role )? GetRoleName((Role)baseRole) : (string)ROLES[i + ROLES_BASE_ROLE_NAME];
					RoleState states = (RoleState)ROLES[ i + ROLES_STATES ];
					SupportedRoleProperties props = (SupportedRoleProperties)ROLES[ i + ROLES_SUPPORTED_PROPERTIES ];

					if (roleDefsList != null)
					{
						UIRoleDefinition roleDef = new UIRoleDefinition( roleName, baseRoleName, states, props );		

						roleDefsList.Add( roleDef );
					}

					if (roleNamesList != null)
						roleNamesList.Add(roleName);
				}
			}

			roleDefs = roleDefsList != null? (UIRoleDefinition[])roleDefsList.ToArray( typeof( UIRoleDefinition ) ) : null;
			roleNames = roleNamesList!=null? (string[])roleNamesList.ToArray(typeof(string)) : null;
		}
		
		/// <summary>
		/// Maps a view style to the matching group box system menu button style. Standard, and any
		/// view style without a case such as Office2000, give Default. Windows7 maps to the
		/// Windows8 button style.
		/// </summary>
		internal static UIElementButtonStyle ViewStyleToButtonStyle(ViewStyle viewStyle)
		{
			UIElementButtonStyle style = UIElementButtonStyle.Default;
			switch (viewStyle)
			{
				case ViewStyle.Office2003:
					style = UIElementButtonStyle.Office2003GroupBoxSystemMenu;
					break;
				case ViewStyle.XP:
					style = UIElementButtonStyle.XPGroupBoxSystemMenu;
					break;

				case ViewStyle.Standard:
					style = UIElementButtonStyle.Default;
					break;

				case ViewStyle.VisualStudio2005:
					style = UIElementButtonStyle.VisualStudio2005GroupBoxSystemMenu;
					break;
				case ViewStyle.Office2007:
					style = UIElementButtonStyle.Office2007GroupBoxSystemMenu;
					break;
				case ViewStyle.Windows7:
					style = UIElementButtonStyle.Windows8GroupBoxSystemMenu;
					break;
            }

			return style;
		}

		/// <summary>
		/// True only when the control exists, is enabled and the current mouse position, converted
		/// from screen to client coordinates, lies inside its client rectangle. It reads the live
		/// mouse position, so the answer can change between calls.
		/// </summary>
		internal static bool IsHottracking(System.Windows.Forms.Control ctrl)
		{
			if (ctrl == null || !ctrl.Enabled)
				return false;

			System.Drawing.Point location = ctrl.PointToClient(System.Windows.Forms.Control.MousePosition);
			return ctrl.ClientRectangle.Contains(location);
		}

		/// <summary>
		/// Returns the group box view style from the style property named by viewStyleProp when
		/// that property is set to something other than Default. Otherwise it derives a style from
		/// the ComponentRole's ViewStyle for Office2000, Office2003, Office2007 and
		/// VisualStudio2005. Any other view style leaves the value as read, which is null or
		/// GroupBoxViewStyle.Default. With no ComponentRole the result is null.
		/// </summary>
		internal static object GetGroupBoxViewStyle(ISupportAppStyling stylableObj, CachedProperty viewStyleProp)
		{
			ComponentRole componentRole = stylableObj.ComponentRole;
			object viewStyle = null;

            if(componentRole != null)
            {
                string propName = StyleUtils.GetCustomPropertyName(viewStyleProp);
                if (componentRole.HasProperty(propName))
                {
                    // get the value out of the componentRole
                    viewStyle = componentRole.GetProperty(propName);
                }

                // For example, a role property of Default with a ComponentRole ViewStyle of
                // Office2007 returns GroupBoxViewStyle.Office2007.
                if (viewStyle == null || Object.Equals(viewStyle, GroupBoxViewStyle.Default))
                {
                    switch (componentRole.ViewStyle)
                    {
                        case ViewStyle.Office2000:
                            viewStyle = GroupBoxViewStyle.Office2000;
                            break;
                        case ViewStyle.Office2003:
                            viewStyle = GroupBoxViewStyle.Office2003;
                            break;

                        case ViewStyle.Office2007:
                            viewStyle = GroupBoxViewStyle.Office2007;
                            break;

                        case ViewStyle.VisualStudio2005:
                            viewStyle = GroupBoxViewStyle.VisualStudio2005;
                            break;
                    }
                }
            }


			return viewStyle;
		}

        /// <summary>
        /// Narrows the generic UltraGroupBoxHeader role to the side-specific role for the group
        /// box's resolved header position. Any other role, or a control that is not an
        /// UltraGroupBox, is returned unchanged. For example, TopInsideBorder gives
        /// UltraGroupBoxHeaderHorizontalTop, and any Left position gives
        /// UltraGroupBoxHeaderVerticalLeft.
        /// </summary>
        internal static StyleUtils.Role GetSpecificRole(UltraControlBase ctrl, StyleUtils.Role eRole)
        {
            StyleUtils.Role retVal = eRole;

            if (eRole == Role.UltraGroupBoxHeader)
            {
                UltraGroupBox gb = ctrl as UltraGroupBox;

                if (gb != null)
                {
                    // A header position without a case keeps the generic header role.
                    switch (gb.HeaderPositionResolved)
                    {
                        case GroupBoxHeaderPosition.LeftOnBorder:
                        case GroupBoxHeaderPosition.LeftInsideBorder:
                        case GroupBoxHeaderPosition.LeftOutsideBorder:
                            retVal = Role.UltraGroupBoxHeaderVerticalLeft;
                            break;
                        case GroupBoxHeaderPosition.TopOnBorder:
                        case GroupBoxHeaderPosition.TopInsideBorder:
                        case GroupBoxHeaderPosition.TopOutsideBorder:
                            retVal = Role.UltraGroupBoxHeaderHorizontalTop;
                            break;
                        case GroupBoxHeaderPosition.RightOnBorder:
                        case GroupBoxHeaderPosition.RightInsideBorder:
                        case GroupBoxHeaderPosition.RightOutsideBorder:
                            retVal = Role.UltraGroupBoxHeaderVerticalRight;
                            break;
                        case GroupBoxHeaderPosition.BottomOnBorder:
                        case GroupBoxHeaderPosition.BottomInsideBorder:
                        case GroupBoxHeaderPosition.BottomOutsideBorder:
                            retVal = Role.UltraGroupBoxHeaderHorizontalBottom;
                            break;
                    }
                }
            }

            return retVal;	
        }
    }

	#endregion // StyleUtils

} // namespace Infragistics.Win.Misc
