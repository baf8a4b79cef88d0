/*
 * Holds the static color storage behind the Office2007 appearance. It declares hundreds of Color[]
 * fields grouped by the UI element they describe, followed by the fields that record which color
 * scheme is active. No field has an initializer, so each array field is null and each scalar is at
 * its type default until it is assigned. Everything is static, so one set of arrays and scheme
 * state is shared by every instance and thread, and any assignment is seen by all readers. The
 * class is sealed and the fields are private, so only this class can read or write them.
 */
using System;
using System.Drawing;

namespace Infragistics.Win
{
    /// <summary>
    /// This class serves as a container for various colors and color gradients used to render the Office2007 appearance.
    /// </summary>
    public sealed partial class Office2007ColorTable : MicrosoftColorTable
    {
		#region Private Vars

		// toolbar colors
        private static Color[] toolbarGradientLight;
        /// <summary>
        /// Light and Dark fields are separate arrays, and nothing here ties a pair together. One of
        /// a pair can be reassigned or left null while the other holds colors, so code that reads
        /// both has to handle each one on its own.
        /// </summary>
        private static Color[] toolbarGradientDark;
        private static Color[] mainMenuBarGradientLight;
        private static Color[] mainMenuBarGradientDark;
        private static Color[] dockAreaGradientLight;
        private static Color[] dockAreaGradientDark;
        private static Color[] quickCustomizeGradientLight;
        private static Color[] quickCustomizeGradientDark;
        private static Color[] popupMenuToolOpenGradientLight;
        private static Color[] popupMenuToolOpenGradientDark;
        private static Color[] menuIconAreaExpandedGradientLight;
        private static Color[] menuIconAreaExpandedGradientDark;
        private static Color[] menuIconAreaGradientLight;
        private static Color[] menuIconAreaGradientDark;
        private static Color[] menuExpandButtonGradientLight;
        private static Color[] menuExpandButtonGradientDark;
        /// <summary>
        /// Unlike its neighbors, this field has no Light or Dark partner. As a Color[] it can hold
        /// any number of entries, and its length is fixed only when an array is assigned to it.
        /// </summary>
        private static Color[] menuDroppedBackColor;

        // toolbar tool colors
        private static Color[] highlightPressedGradientLight;
        /// <summary>
        /// Tool highlight colors are split across pressed, mouse-down and not-pressed pairs. Each
        /// is an independent static array, so changing the pressed colors leaves the mouse-down and
        /// not-pressed ones unchanged.
        /// </summary>
        private static Color[] highlightPressedGradientDark;
        private static Color[] highlightMouseDownGradientLight;
        private static Color[] highlightMouseDownGradientDark;
        private static Color[] highlightNotPressedGradientLight;
        private static Color[] highlightNotPressedGradientDark;
        private static Color[] highlightQuickCustomizeGradientLight;
        private static Color[] highlightQuickCustomizeGradientDark;
        /// <summary>
        /// This field and the next are single arrays rather than Light and Dark pairs.
        /// </summary>
        private static Color[] highlightQuickCustomizeFloating;
        private static Color[] highlightPopupMenuItem;
        private static Color[] pressedGradientLight;
        /// <summary>
        /// None of these fields is readonly, so the array reference itself can be replaced at any
        /// time. A reader that kept the old array keeps the old colors after the field is pointed
        /// at a new one.
        /// </summary>
        private static Color[] pressedGradientDark;        
        private static Color[] addRemoveHighlight;
        private static Color[] addRemoveOpenHighlight;
        /// <summary>
        /// Color is a struct, so reading an element yields a copy, and changing that copy leaves
        /// the stored entry as it was. Writing through the array index changes the entry for every
        /// reader of this shared field.
        /// </summary>
        private static Color[] toolbarUnderline;
        private static Color[] floatingToolbarCaption;
        private static Color[] floatingToolbarCaptionText;
        private static Color[] toolBorder;
        private static Color[] toolBorderMouseDown;
        private static Color[] toolBorderHighlight;
        private static Color[] popupMenuBorder;
        /// <summary>
        /// Grab handle colors come as a dark square array and a light square array. As with every
        /// field in this region, indexing a null array throws NullReferenceException instead of
        /// returning a default color.
        /// </summary>
        private static Color[] grabHandleDarkSquare;
        private static Color[] grabHandleLightSquare;
        private static Color[] separatorLight;
        private static Color[] separatorDark;
        /// <summary>
        /// The three corner shadow arrays (light, medium, dark) are separate references, so
        /// assigning one leaves the other two as they were.
        /// </summary>
        private static Color[] toolbarCornerShadowLight;
        private static Color[] toolbarCornerShadowMedium;
        private static Color[] toolbarCornerShadowDark;
        private static Color[] quickCustomizeOpenGradientLight;
        private static Color[] quickCustomizeOpenGradientDark;
        private static Color[] quickCustomizeOpenFloating;
        private static Color[] menuItemCheckmark;
        /// <summary>
        /// The highlight checkmark colors are a separate array, so writing them leaves
        /// menuItemCheckmark untouched.
        /// </summary>
        private static Color[] menuItemCheckmarkHighlight;

        // floating control container toolbar colors
        private static Color[] tearawayStrip;
        /// <summary>
        /// Floating control container colors are two stand-alone arrays with no Light or Dark
        /// partner.
        /// </summary>
        private static Color[] floatingControlContainerToolbar;

        // outlooknavpane colors
        private static Color[] outlookNavPaneBorder;
        /// <summary>
        /// Group header colors are kept per state (current, selected, hot selected, hot, pressed
        /// and plain). Each state has its own Light, Dark and Forecolor array, three fields per
        /// state.
        /// </summary>
        private static Color[] outlookNavPaneCurrentGroupHeaderGradientLight;
        private static Color[] outlookNavPaneCurrentGroupHeaderGradientDark;        
        private static Color[] outlookNavPaneCurrentGroupHeaderForecolor;
        private static Color[] outlookNavPaneSelectedGroupHeaderGradientLight;
        private static Color[] outlookNavPaneSelectedGroupHeaderGradientDark;
        private static Color[] outlookNavPaneSelectedGroupHeaderForecolor;
        private static Color[] outlookNavPaneHotSelectedGroupHeaderGradientLight;
        private static Color[] outlookNavPaneHotSelectedGroupHeaderGradientDark;
        private static Color[] outlookNavPaneHotSelectedGroupHeaderForecolor;
        private static Color[] outlookNavPaneHotGroupHeaderGradientLight;
        private static Color[] outlookNavPaneHotGroupHeaderGradientDark;
        private static Color[] outlookNavPaneHotGroupHeaderForecolor;
        private static Color[] outlookNavPanePressedGroupHeaderGradientLight;
        private static Color[] outlookNavPanePressedGroupHeaderGradientDark;
        private static Color[] outlookNavPanePressedGroupHeaderForecolor;
        private static Color[] outlookNavPaneGroupHeaderGradientLight;
        private static Color[] outlookNavPaneGroupHeaderGradientDark;
        private static Color[] outlookNavPaneGroupHeaderForecolor;
        private static Color[] outlookNavPaneSplitterGradientLight;
        private static Color[] outlookNavPaneSplitterGradientDark;
        /// <summary>
        /// The splitter has three square arrays (dark, light, middle) next to its gradient pair,
        /// and each is independent of the gradient fields.
        /// </summary>
        private static Color[] outlookNavPaneSplitterDarkSquare;
        private static Color[] outlookNavPaneSplitterLightSquare;
        private static Color[] outlookNavPaneSplitterMiddleSquare;
        private static Color[] outlookNavPaneItemAreaBackcolor;
        /// <summary>
        /// Overflow button colors are Light/Dark pairs for the selected, hot and pressed states,
        /// plus one Backcolor array that names no state.
        /// </summary>
        private static Color[] outlookNavPaneSelectedOverflowButtonGradientLight;
        private static Color[] outlookNavPaneSelectedOverflowButtonGradientDark;
        private static Color[] outlookNavPaneHotOverflowButtonGradientLight;
        private static Color[] outlookNavPaneHotOverflowButtonGradientDark;
        private static Color[] outlookNavPanePressedOverflowButtonGradientLight;
        private static Color[] outlookNavPanePressedOverflowButtonGradientDark;
        private static Color[] outlookNavPaneOverflowButtonBackcolor;
        private static Color[] outlookNavPaneLabelItemGradientLight;
        private static Color[] outlookNavPaneLabelItemGradientDark;
        private static Color[] outlookNavPaneItemWithNoImageForeColor;
        private static Color[] outlookNavPaneHotLabelItemGradientLight;
        private static Color[] outlookNavPaneHotLabelItemGradientDark;

        // taskpane colors
        private static Color[] taskPaneScrollButton;
        /// <summary>
        /// Task pane scroll buttons have a normal variant and a highlight variant, each split into
        /// a fill array and a border array, four fields in all.
        /// </summary>
        private static Color[] taskPaneScrollButtonBorder;
        private static Color[] highlightTaskPaneScrollButton;
        private static Color[] highlightTaskPaneScrollButtonBorder;
        private static Color[] taskPaneBorder;
        private static Color[] taskPaneContentArea;
        private static Color[] taskPaneNavigationArea;
        private static Color[] taskPaneNavigationToolSeparatorDark;
        private static Color[] taskPaneNavigationToolSeparatorLight;        
        /// <summary>
        /// Active caption colors are a Light/Dark pair, while the navigation area button highlights
        /// are single arrays per state.
        /// </summary>
        private static Color[] taskPaneActiveCaptionLight;
        private static Color[] taskPaneActiveCaptionDark;
        private static Color[] highlightPressedTaskPaneNavigationAreaButton;
        private static Color[] highlightNotPressedTaskPaneNavigationAreaButton;

        // menu tool colors
        private static Color[] mainMenuToolDisabledForecolor;
        /// <summary>
        /// Main menu tool forecolors cover the disabled, normal, highlight and highlight-pressed
        /// states. The open popup menu tool has its own forecolor array.
        /// </summary>
        private static Color[] mainMenuToolForecolor;
        private static Color[] mainMenuToolHighlightForecolor;
        private static Color[] mainMenuToolHighlightPressedForecolor;
        private static Color[] popupMenuToolOpenForecolor;

        // tool colors
        private static Color[] toolDisabledForecolor;
        /// <summary>
        /// These four arrays repeat the disabled, normal, highlight and highlight-pressed set kept
        /// for main menu tools. The two sets are distinct fields, so writing one leaves the other
        /// as it is.
        /// </summary>
        private static Color[] toolForecolor;
        private static Color[] toolHighlightForecolor;
        private static Color[] toolHighlightPressedForecolor;

        // ScreenTip colors
        private static Color[] toolTipBorder;
        /// <summary>
        /// ScreenTip colors are four arrays: a border, a Light/Dark pair and a forecolor.
        /// </summary>
        private static Color[] toolTipGradientLight;
        private static Color[] toolTipGradientDark;
        private static Color[] toolTipForecolor;

		// editor colors
        private static Color[] editorBorder;
        /// <summary>
        /// Back color and fore color each have enabled and disabled arrays, and the active back
        /// color is kept apart from both.
        /// </summary>
        private static Color[] editorBackColor;
        private static Color[] editorBackColorDisabled;
        private static Color[] editorActiveBackColor;
        private static Color[] editorForeColor;
        private static Color[] editorForeColorDisabled;
        private static Color[] editorButtonActiveBorder;
        private static Color[] editorButtonPressedBorder;
        private static Color[] editorButtonGradientLight;
        private static Color[] editorButtonGradientDark;
        private static Color[] editorButtonActiveGradientLight;
        private static Color[] editorButtonActiveGradientDark;
        private static Color[] editorButtonPressedGradientLight;
        private static Color[] editorButtonPressedGradientDark;
        /// <summary>
        /// Spin up and spin down buttons each get their own Light/Dark pair, so the two halves can
        /// be set independently.
        /// </summary>
        private static Color[] editorSpinUpButtonGradientLight;
        private static Color[] editorSpinUpButtonGradientDark;
        private static Color[] editorSpinDownButtonGradientLight;
        private static Color[] editorSpinDownButtonGradientDark;
        private static Color[] editorDropDownButtonArrow;
        private static Color[] editorSpinButtonArrow;
        /// <summary>
        /// The spin arrow has a normal array and an active array, while the drop-down arrow has
        /// only one.
        /// </summary>
        private static Color[] editorSpinButtonActiveArrow;

		// button colors
        private static Color[] buttonBackColor;
        /// <summary>
        /// Button colors cover the plain, highlight, pressed, checked and highlight-checked states.
        /// Every state after plain has a fill pair and a border pair, which makes four arrays per
        /// state.
        /// </summary>
        private static Color[] buttonBorderColor;
        private static Color[] buttonForeColor;
        private static Color[] buttonForeColorDisabled;
        private static Color[] buttonForeColorHighlight;
        /// <summary>
        /// In this group Dark is declared before Light. Since no field has an initializer,
        /// declaration order has no effect on the values.
        /// </summary>
        private static Color[] buttonHighlightGradientDark;
        private static Color[] buttonHighlightGradientLight;
        private static Color[] buttonHighlightBorderGradientDark;
        private static Color[] buttonHighlightBorderGradientLight;
        private static Color[] buttonPressedGradientDark;
        private static Color[] buttonPressedGradientLight;
        private static Color[] buttonPressedBorderGradientDark;
        private static Color[] buttonPressedBorderGradientLight;
        private static Color[] buttonCheckedGradientDark;
        private static Color[] buttonCheckedGradientLight;
        private static Color[] buttonCheckedBorderGradientDark;
        private static Color[] buttonCheckedBorderGradientLight;
        private static Color[] buttonHighlightCheckedGradientDark;
        private static Color[] buttonHighlightCheckedGradientLight;
        private static Color[] buttonHighlightCheckedBorderGradientDark;
        private static Color[] buttonHighlightCheckedBorderGradientLight;
        /// <summary>
        /// Although it sits among the button colors, the context menu image border is its own
        /// array.
        /// </summary>
        private static Color[] contextMenuImageBorderColor;


        // ribbon group button colors
        private static Color[] ribbonGroupButtonGradientDark;
        /// <summary>
        /// Ribbon group buttons use a gradient pair plus two border arrays (BorderColor and
        /// BorderColor2) for each of the normal, hot tracked and pressed states. That makes twelve
        /// fields, and the popup ribbon group button group further down repeats the same layout in
        /// separate fields.
        /// </summary>
        private static Color[] ribbonGroupButtonGradientLight;
        private static Color[] ribbonGroupButtonBorderColor;
        private static Color[] ribbonGroupButtonBorderColor2;
        private static Color[] ribbonGroupButtonHotTrackedGradientDark;
        private static Color[] ribbonGroupButtonHotTrackedGradientLight;
        private static Color[] ribbonGroupButtonHotTrackedBorderColor;
        private static Color[] ribbonGroupButtonHotTrackedBorderColor2;
        private static Color[] ribbonGroupButtonPressedGradientDark;
        private static Color[] ribbonGroupButtonPressedGradientLight;
        private static Color[] ribbonGroupButtonPressedBorderColor;
        private static Color[] ribbonGroupButtonPressedBorderColor2;
        
        // button group button colors
        private static Color[] buttonGroupGradientDark;
        /// <summary>
        /// Button group colors use the same layout of a fill pair plus two border arrays, but for
        /// only one state.
        /// </summary>
        private static Color[] buttonGroupGradientLight;
        private static Color[] buttonGroupBorderColor;
        private static Color[] buttonGroupBorderColor2;

        // ribbon group captionbutton colors
        private static Color[] ribbonCaptionButtonHotTrackedGradientDark;
        /// <summary>
        /// Caption button colors exist only for the hot tracked and pressed states, four arrays
        /// each. No normal-state set is declared.
        /// </summary>
        private static Color[] ribbonCaptionButtonHotTrackedGradientLight;
        private static Color[] ribbonCaptionButtonHotTrackedBorderColor;
        private static Color[] ribbonCaptionButtonHotTrackedBorderColor2;
        private static Color[] ribbonCaptionButtonPressedGradientDark;
        private static Color[] ribbonCaptionButtonPressedGradientLight;
        private static Color[] ribbonCaptionButtonPressedBorderColor;
        private static Color[] ribbonCaptionButtonPressedBorderColor2;

        // Pager button colors
        private static Color[] pagerButtonPressedBorderColor2;
        /// <summary>
        /// Pager buttons have pressed, hot tracked and normal states, each with two border arrays
        /// and a Light/Dark pair.
        /// </summary>
        private static Color[] pagerButtonPressedBorderColor;
        private static Color[] pagerButtonPressedGradientLight;
        private static Color[] pagerButtonPressedGradientDark;
        private static Color[] pagerButtonHotTrackedBorderColor2;
        private static Color[] pagerButtonHotTrackedBorderColor;
        private static Color[] pagerButtonHotTrackedGradientLight;
        private static Color[] pagerButtonHotTrackedGradientDark;
        private static Color[] pagerButtonBorderColor2;
        private static Color[] pagerButtonBorderColor;
        private static Color[] pagerButtonGradientLight;
        private static Color[] pagerButtonGradientDark;

        // color picker colors
        private static Color[] colorBoxBorder;
        /// <summary>
        /// Color box borders are one plain array and two pairs, hot tracked and selected, with each
        /// pair split into Border1 and Border2.
        /// </summary>
        private static Color[] colorBoxHotTrackedBorder1;
        private static Color[] colorBoxHotTrackedBorder2;
        private static Color[] colorBoxSelectedBorder1;
        private static Color[] colorBoxSelectedBorder2;

		// scrollbar colors
        private static Color[] scrollbarThumbVerticalBackColor;
        /// <summary>
        /// Scrollbar thumb and track colors use BackColor and BackColor2 pairs instead of
        /// Light/Dark naming. Vertical and horizontal are kept apart, so each orientation can be
        /// set separately.
        /// </summary>
        private static Color[] scrollbarThumbVerticalBackColor2;
        private static Color[] scrollbarThumbVerticalHighlightBackColor;
        private static Color[] scrollbarThumbVerticalHighlightBackColor2;
        private static Color[] scrollbarThumbVerticalPressedBackColor;
        private static Color[] scrollbarThumbVerticalPressedBackColor2;
        private static Color[] scrollbarTrackVerticalBackColor;
        private static Color[] scrollbarTrackVerticalBackColor2;
        private static Color[] scrollbarThumbHorizontalBackColor;
        private static Color[] scrollbarThumbHorizontalBackColor2;
        private static Color[] scrollbarThumbHorizontalHighlightBackColor;
        private static Color[] scrollbarThumbHorizontalHighlightBackColor2;
        private static Color[] scrollbarThumbHorizontalPressedBackColor;
        private static Color[] scrollbarThumbHorizontalPressedBackColor2;
        private static Color[] scrollbarTrackHorizontalBackColor;
        private static Color[] scrollbarTrackHorizontalBackColor2;
        /// <summary>
        /// These border arrays have no Vertical or Horizontal form, so one array serves both
        /// orientations.
        /// </summary>
        private static Color[] scrollbarButtonPressedBorderColor;
        private static Color[] scrollbarButtonHighlightBorderColor;
        private static Color[] scrollbarBorderColor;
        private static Color[] scrollbarThumbBorderColor;
        private static Color[] scrollbarThumbHotTrackBorderColor;
        /// <summary>
        /// The Outlook scrollbar colors are a set of fields separate from the scrollbar ones above,
        /// so writing one set leaves the other unchanged.
        /// </summary>
        private static Color[] outlookScrollbarButtonForeColor;
        private static Color[] outlookScrollbarBorderColor;
        private static Color[] outlookScrollbarButtonHotTrackBorderColor;        
        private static Color[] outlookScrollbarButtonSemiHighlightGradientDark;
        private static Color[] outlookScrollbarButtonSemiHighlightGradientLight;
        private static Color[] outlookScrollbarButtonHighlightGradientDark;
        private static Color[] outlookScrollbarButtonHighlightGradientLight;
        private static Color[] outlookScrollbarButtonPressedGradientDark;
        private static Color[] outlookScrollbarButtonPressedGradientLight;
        private static Color[] outlookScrollbarThumbBorderColor;
        private static Color[] outlookScrollbarThumbHotTrackBorderColor;
        /// <summary>
        /// Outlook thumbs have normal, hot track and pressed Light/Dark pairs for each orientation.
        /// The track has only a normal pair and a pressed pair, shared by both orientations.
        /// </summary>
        private static Color[] outlookScrollbarThumbHorizontalGradientDark;
        private static Color[] outlookScrollbarThumbHorizontalGradientLight;
        private static Color[] outlookScrollbarThumbHorizontalHotTrackGradientDark;
        private static Color[] outlookScrollbarThumbHorizontalHotTrackGradientLight;
        private static Color[] outlookScrollbarThumbHorizontalPressedGradientDark;
        private static Color[] outlookScrollbarThumbHorizontalPressedGradientLight;
        private static Color[] outlookScrollbarTrackGradientDark;
        private static Color[] outlookScrollbarTrackGradientLight;
        private static Color[] outlookScrollbarTrackPressedGradientDark;
        private static Color[] outlookScrollbarTrackPressedGradientLight;
        private static Color[] outlookScrollbarThumbVerticalGradientDark;
        private static Color[] outlookScrollbarThumbVerticalGradientLight;
        private static Color[] outlookScrollbarThumbVerticalHotTrackGradientDark;
        private static Color[] outlookScrollbarThumbVerticalHotTrackGradientLight;
        private static Color[] outlookScrollbarThumbVerticalPressedGradientDark;
        private static Color[] outlookScrollbarThumbVerticalPressedGradientLight;

        // context menu colors
        private static Color[] contextMenuGlyphColor;
        /// <summary>
        /// Context menu glyph, fore and image area colors are three single arrays.
        /// </summary>
        private static Color[] contextMenuForeColor;
        private static Color[] contextMenuImageAreaBackColor;

		// status bar colors
        private static Color[] statusBarGradientDark;
        /// <summary>
        /// The status bar grab handle dark square is declared here, while its light square is
        /// declared in the high contrast group further down.
        /// </summary>
        private static Color[] statusBarGradientLight;
        private static Color[] statusBarForeColor;
        private static Color[] statusBarGrabHandleDarkSquare;
        private static Color[] statusBarBorderColor;

		// tabs colors
        private static Color[] tabSelectedGradientDark;
        /// <summary>
        /// Tab colors are split between selected and non-selected items. The non-selected hot
        /// tracked state has its own glow color, a BackColor pair and a border.
        /// </summary>
        private static Color[] tabSelectedGradientLight;
        private static Color[] tabBorderColor;
        private static Color[] tabGlowBorderColor;        
        private static Color[] tabSelectedForeColor;
        private static Color[] tabNonSelectedForeColor;
        private static Color[] tabNonSelectedHotTrackedGlowColor;
        private static Color[] tabHeaderAreaBackColor;        
        private static Color[] tabNonSelectedHotTrackedBackColor;
        private static Color[] tabNonSelectedHotTrackedBackColor2;
        private static Color[] tabSelectedInnerBorderColor;
        private static Color[] tabSelectedInnerBorderColorLight;
        private static Color[] tabNonSelectedHotTrackedBorderColor;

        // docking tabs colors
        private static Color[] dockManagerCaptionActiveGradientLight;
        /// <summary>
        /// Docking captions have one Light/Dark pair for the active state and one for the inactive
        /// state.
        /// </summary>
        private static Color[] dockManagerCaptionActiveGradientDark;
        private static Color[] dockManagerCaptionInactiveGradientLight;
        private static Color[] dockManagerCaptionInactiveGradientDark;

		// groupbox colors
        private static Color[] groupBoxBorderColorDark;
        /// <summary>
        /// The group box border has a dark array and a light array. The content area, header area
        /// and hot tracked header area each have a gradient pair.
        /// </summary>
        private static Color[] groupBoxBorderColorLight;
        private static Color[] groupBoxContentAreaGradientDark;
        private static Color[] groupBoxContentAreaGradientLight;
        private static Color[] groupBoxHeaderAreaGradientDark;
        private static Color[] groupBoxHeaderAreaGradientLight;
        private static Color[] groupBoxHotTrackedHeaderAreaGradientDark;
        private static Color[] groupBoxHotTrackedHeaderAreaGradientLight;

        // ribbon group colors
        private static Color[] ribbonGroupHotTrackedBorderColor;
        /// <summary>
        /// Ribbon group borders have a normal pair and a hot tracked pair (BorderColor and
        /// BorderColor2). Only the hot tracked content area has a gradient pair here.
        /// </summary>
        private static Color[] ribbonGroupHotTrackedBorderColor2;
        private static Color[] ribbonGroupBorderColor;
        private static Color[] ribbonGroupBorderColor2;
        private static Color[] ribbonGroupHotTrackedContentAreaGradientDark;
        private static Color[] ribbonGroupHotTrackedContentAreaGradientLight;
        private static Color[] ribbonTabAreaBackColorGradientDark;
        private static Color[] ribbonTabAreaBackColorGradientLight;
        private static Color[] ribbonCaptionAreaBackColorGradientDark;
        /// <summary>
        /// Besides its gradient pair and fore color, the caption area has inner and outer bottom
        /// border arrays. Its inactive color is held in ribbonCaptionAreaInactive in the high
        /// contrast group.
        /// </summary>
        private static Color[] ribbonCaptionAreaBackColorGradientLight;
        private static Color[] ribbonCaptionAreaForeColor;
        private static Color[] ribbonCaptionAreaBottomInnerBorder;
        private static Color[] ribbonCaptionAreaBottomOuterBorder;
        
        // Ribbon's Quick Access Toolbar colors
        private static Color[] ribbonQATBottomBackColorGradientDark;
        /// <summary>
        /// The Quick Access Toolbar keeps separate Bottom and Top gradient pairs, a glyph pair and
        /// three border arrays.
        /// </summary>
        private static Color[] ribbonQATBottomBackColorGradientLight;
        private static Color[] ribbonQATTopBackColorGradientDark;
        private static Color[] ribbonQATTopBackColorGradientLight;
        private static Color[] ribbonQATGlyphDark;
        private static Color[] ribbonQATGlyphLight;
        private static Color[] ribbonQATBorderColor;
        private static Color[] ribbonQATLowerBorderColor;
        private static Color[] ribbonQATBottomBorderColor;

        // Ribbon's dialogboxlauncher colors
        private static Color[] ribbonGroupDialogBoxLauncherOuterBorderColor;
        /// <summary>
        /// The dialog box launcher has an outer border array and an inner border array.
        /// </summary>
        private static Color[] ribbonGroupDialogBoxLauncherInnerBorderColor;

        // Explorer Bar colors
        private static Color[] explorerBarBorderColor;

        // dropdown resize handle colors
        private static Color[] dropdownResizeGrabHandleDarkSquare;
        /// <summary>
        /// The resize grab handle squares come as a dark array and a light array. The handle area
        /// has its own fill pair, border color and fore color.
        /// </summary>
        private static Color[] dropdownResizeGrabHandleLightSquare;
        private static Color[] dropDownResizeAreaHandleBackGradientDark;
        private static Color[] dropDownResizeAreaHandleBackGradientLight;
        private static Color[] dropDownResizeAreaHandleBorderColor;
        private static Color[] dropDownResizeAreaHandleForeColor;

        // rounded form colors
        private static Color[] roundedFormBorderOuter;
        /// <summary>
        /// Rounded form borders have four layers (outer, middle, inner, innermost), each with an
        /// active array and an Inactive array, eight fields in all.
        /// </summary>
        private static Color[] roundedFormBorderMiddle;
        private static Color[] roundedFormBorderInner;
        private static Color[] roundedFormBorderInnermost;
        private static Color[] roundedFormBorderOuterInactive;
        private static Color[] roundedFormBorderMiddleInactive;
        private static Color[] roundedFormBorderInnerInactive;
        private static Color[] roundedFormBorderInnermostInactive;

        // menu header colors
        private static Color[] menuHeaderBackColor;
        /// <summary>
        /// This fore color sits beside the menu header back color. The popup gallery and office nav
        /// bar groups below keep their own fore color fields.
        /// </summary>
        private static Color[] menuItemForeColor;

        // contextual tabgroup colors
        private static Color[] contextualTabGroupBackColorFirstDefault;
        /// <summary>
        /// The six default contextual tab group back colors, First through Sixth, are six separate
        /// fields rather than one array of arrays.
        /// </summary>
        private static Color[] contextualTabGroupBackColorSecondDefault;
        private static Color[] contextualTabGroupBackColorThirdDefault;
        private static Color[] contextualTabGroupBackColorFourthDefault;
        private static Color[] contextualTabGroupBackColorFifthDefault;
        private static Color[] contextualTabGroupBackColorSixthDefault;

        // contextual tab colors
        private static Color[] contextualTabSelectedBorderColor;
        /// <summary>
        /// Contextual tabs have a selected border, a client area pair, and caption pairs for the
        /// normal and hot track states.
        /// </summary>
        private static Color[] contextualTabClientAreaGradientDark;
        private static Color[] contextualTabClientAreaGradientLight;
        private static Color[] contextualTabGroupCaptionGradientDark;
        private static Color[] contextualTabGroupCaptionGradientLight;
        private static Color[] contextualTabGroupCaptionHotTrackGradientDark;
        private static Color[] contextualTabGroupCaptionHotTrackGradientLight;

        // ribbon popup gallery colors
        private static Color[] popupGalleryItemHotTrackedGradientDark;
        /// <summary>
        /// Popup gallery items have gradient pairs for the hot tracked, hot tracked selected,
        /// pressed and selected states. Only the hot tracked state also has a border array.
        /// </summary>
        private static Color[] popupGalleryItemHotTrackedGradientLight;
        private static Color[] popupGalleryItemHotTrackedBorderColor;
        private static Color[] popupGalleryItemHotTrackedSelectedGradientDark;
        private static Color[] popupGalleryItemHotTrackedSelectedGradientLight;
        private static Color[] popupGalleryItemPressedGradientDark;
        private static Color[] popupGalleryItemPressedGradientLight;
        private static Color[] popupGalleryItemSelectedGradientDark;
        private static Color[] popupGalleryItemSelectedGradientLight;
        private static Color[] popupGalleryItemImageHighlightBackColor;
        private static Color[] popupGalleryItemImageHighlightBorderColor;
        /// <summary>
        /// Group headers have two border arrays beside their back and fore colors.
        /// </summary>
        private static Color[] popupGalleryGroupHeaderBackColor;
        private static Color[] popupGalleryGroupHeaderBorderColor;
        private static Color[] popupGalleryGroupHeaderBorderColor2;
        private static Color[] popupGalleryGroupHeaderForeColor;
        private static Color[] popupGalleryGroupAreaBackColor;
        private static Color[] popupGalleryPreviewBorderColor;
        private static Color[] popupGalleryControlBorderColor;
        private static Color[] popupGalleryPreviewItemAreaBackColor;
        /// <summary>
        /// The filter bar has back, border and fore colors, plus a separate fore color for hot
        /// tracking.
        /// </summary>
        private static Color[] popupGalleryFilterBarBackColor;
        private static Color[] popupGalleryFilterBarBorderColor;
        private static Color[] popupGalleryFilterBarForeColor;
        private static Color[] popupGalleryFilterBarHotTrackedForeColor;
        private static Color[] popupGalleryResizeHandleGradientLight;
        private static Color[] popupGalleryResizeHandleGradientDark;
        private static Color[] popupGalleryResizeHandleBorderColor;
        private static Color[] popupGalleryPreviewItemAreaHotTrackedBackColor;
        private static Color[] popupGalleryItemForeColor;

        // gallery preview button colors
        private static Color[] galleryPreviewButtonBorderColor;
        /// <summary>
        /// Gallery preview buttons have normal, disabled, hot tracked and pressed states. Each
        /// state has eight arrays: two borders, two fore colors, an outer Light/Dark pair and an
        /// Inner pair, thirty-two fields in all.
        /// </summary>
        private static Color[] galleryPreviewButtonBorderColor2;
        private static Color[] galleryPreviewButtonForeColor;
        private static Color[] galleryPreviewButtonForeColor2;
        private static Color[] galleryPreviewButtonGradientDark;
        private static Color[] galleryPreviewButtonGradientLight;
        private static Color[] galleryPreviewButtonInnerGradientDark;
        private static Color[] galleryPreviewButtonInnerGradientLight;
        private static Color[] galleryPreviewButtonDisabledBorderColor;
        private static Color[] galleryPreviewButtonDisabledBorderColor2;
        private static Color[] galleryPreviewButtonDisabledForeColor;
        private static Color[] galleryPreviewButtonDisabledForeColor2;
        private static Color[] galleryPreviewButtonDisabledGradientDark;
        private static Color[] galleryPreviewButtonDisabledGradientLight;
        private static Color[] galleryPreviewButtonDisabledInnerGradientDark;
        private static Color[] galleryPreviewButtonDisabledInnerGradientLight;
        private static Color[] galleryPreviewButtonHotTrackedBorderColor;
        private static Color[] galleryPreviewButtonHotTrackedBorderColor2;
        private static Color[] galleryPreviewButtonHotTrackedForeColor;
        private static Color[] galleryPreviewButtonHotTrackedForeColor2;
        private static Color[] galleryPreviewButtonHotTrackedGradientDark;
        private static Color[] galleryPreviewButtonHotTrackedGradientLight;
        private static Color[] galleryPreviewButtonHotTrackedInnerGradientDark;
        private static Color[] galleryPreviewButtonHotTrackedInnerGradientLight;
        private static Color[] galleryPreviewButtonPressedBorderColor;
        private static Color[] galleryPreviewButtonPressedBorderColor2;
        private static Color[] galleryPreviewButtonPressedForeColor;
        private static Color[] galleryPreviewButtonPressedForeColor2;
        private static Color[] galleryPreviewButtonPressedGradientDark;
        private static Color[] galleryPreviewButtonPressedGradientLight;
        private static Color[] galleryPreviewButtonPressedInnerGradientDark;
        private static Color[] galleryPreviewButtonPressedInnerGradientLight;

        // ribbon application menu colors
        private static Color[] applicationMenuBorderColor;
        /// <summary>
        /// Application menu colors cover the outer border pair, the footer and footer tool
        /// gradients, the header gradient, the main area border pair with left and right back
        /// colors, and the side strip gradient.
        /// </summary>
        private static Color[] applicationMenuBorderColor2;
        private static Color[] applicationMenuFooterGradientDark;
        private static Color[] applicationMenuFooterGradientLight;
        private static Color[] applicationMenuFooterToolGradientDark;
        private static Color[] applicationMenuFooterToolGradientLight;
        private static Color[] applicationMenuHeaderGradientDark;
        private static Color[] applicationMenuHeaderGradientLight;
        private static Color[] applicationMenuMainAreaBorderColor;
        private static Color[] applicationMenuMainAreaBorderColor2;
        private static Color[] applicationMenuMainAreaLeftBackColor;
        private static Color[] applicationMenuMainAreaRightBackColor;
        private static Color[] applicationMenuSideStripGradientDark;
        private static Color[] applicationMenuSideStripGradientLight;

        // ribbon tab item colors
        private static Color[] ribbonTabItemSeparatorLight;
        /// <summary>
        /// Tab item separators are one light array and one dark array.
        /// </summary>
        private static Color[] ribbonTabItemSeparatorDark;

        // popup ribbongroup button colors
        private static Color[] popupRibbonGroupButtonGradientDark;
        private static Color[] popupRibbonGroupButtonGradientLight;
        private static Color[] popupRibbonGroupButtonBorderColor;
        private static Color[] popupRibbonGroupButtonBorderColor2;
        private static Color[] popupRibbonGroupButtonHotTrackedGradientDark;
        private static Color[] popupRibbonGroupButtonHotTrackedGradientLight;
        private static Color[] popupRibbonGroupButtonHotTrackedBorderColor;
        private static Color[] popupRibbonGroupButtonHotTrackedBorderColor2;
        private static Color[] popupRibbonGroupButtonPressedGradientDark;
        private static Color[] popupRibbonGroupButtonPressedGradientLight;
        private static Color[] popupRibbonGroupButtonPressedBorderColor;
        private static Color[] popupRibbonGroupButtonPressedBorderColor2;

        // high contrast values
        private static Color[] editorButtonActiveBorderInner;
        /// <summary>
        /// Besides the editor and button inner borders, this group holds fields for scrollbars, the
        /// status bar, tabs, ribbon captions, button groups and pager buttons. They are declared
        /// here rather than with those elements.
        /// </summary>
        private static Color[] editorButtonPressedBorderInner;
        private static Color[] buttonHighlightBorderInner;
        private static Color[] buttonPressedBorderInner;
        private static Color[] buttonCheckedBorderInner;
        private static Color[] buttonHighlightCheckedBorderInner;
        private static Color[] scrollbarButtonBorderColor;
        private static Color[] scrollbarTrackSectionGradientDark;
        private static Color[] scrollbarTrackSectionGradientLight;
        private static Color[] scrollbarButtonForeColor;
        private static Color[] statusBarGrabHandleLightSquare;
        private static Color[] tabNonSelectedInnerGlowBorderColor;
        private static Color[] tabNonSelectedOuterGlowBorderColorStart;
        private static Color[] tabNonSelectedOuterGlowBorderColorEnd;
        private static Color[] ribbonCaptionAreaInactive;
        private static Color[] ribbonGroupButtonBorderInner;
        private static Color[] ribbonGroupButtonHotTrackedBorderInner;
        private static Color[] ribbonGroupButtonPressedBorderInner;
        private static Color[] buttonGroupBorderInner;
        /// <summary>
        /// Button group separators come as a dark array and a light array. The four glow arrays
        /// follow the highlight, pressed, checked and highlight-checked button states.
        /// </summary>
        private static Color[] buttonGroupSeparatorDark;
        private static Color[] buttonGroupSeparatorLight;
        private static Color[] buttonHighlightGlow;
        private static Color[] buttonPressedGlow;
        private static Color[] buttonCheckedGlow;
        private static Color[] buttonHighlightCheckedGlow;
        private static Color[] ribbonCaptionButtonHotTrackedBorderInner;
        private static Color[] ribbonCaptionButtonPressedBorderInner;
        private static Color[] pagerButtonPressedBorderInner;
        private static Color[] pagerButtonHotTrackedBorderInner;
        private static Color[] pagerButtonBorderInner;

        // popup menu scroll item colors
        private static Color[] popupMenuScrollItemGradientDark;
        /// <summary>
        /// Popup menu scroll items have a normal state and a hot tracked state, each with a
        /// gradient pair plus a border.
        /// </summary>
        private static Color[] popupMenuScrollItemGradientLight;
        private static Color[] popupMenuScrollItemBorder;
        private static Color[] popupMenuScrollItemHotTrackedGradientDark;
        private static Color[] popupMenuScrollItemHotTrackedGradientLight;
        private static Color[] popupMenuScrollItemHotTrackedBorder;

        // miniToolbar colors
        private static Color[] miniToolbarBackColor;
        /// <summary>
        /// The mini toolbar has one back color array and one border array.
        /// </summary>
        private static Color[] miniToolbarBorderColor;

        // outlook nav pane expansion colors
        private static Color[] outlookNavPaneExpansionButtonHotGradientLight;
        /// <summary>
        /// Expansion buttons have hot and pressed pairs. The collapsed group area has plain,
        /// pressed and selected back colors.
        /// </summary>
        private static Color[] outlookNavPaneExpansionButtonHotGradientDark;
        private static Color[] outlookNavPaneExpansionButtonPressedGradientLight;
        private static Color[] outlookNavPaneExpansionButtonPressedGradientDark;
        private static Color[] outlookNavPaneExpansionButtonForeColor;
        private static Color[] outlookNavPaneCollapsedGroupAreaBackColor;
        private static Color[] outlookNavPaneCollapsedGroupAreaPressedBackColor;
        private static Color[] outlookNavPaneCollapsedGroupAreaSelectedBackColor;

        // popup segmented border colors
        private static Color[] popupMenuSegmentedBorderLight;
        /// <summary>
        /// Segmented popup borders are one light array and one dark array.
        /// </summary>
        private static Color[] popupMenuSegmentedBorderDark;

        // outlook desktop alert window
        private static Color[] outlookDesktopAlertWindowBorder;        
        /// <summary>
        /// The desktop alert window has a border and a gradient pair, and its grip area has a
        /// separate gradient pair.
        /// </summary>
        private static Color[] outlookDesktopAlertWindowGradientDark;
        private static Color[] outlookDesktopAlertWindowGradientLight;
        private static Color[] outlookDesktopAlertGripAreaGradientDark;
        private static Color[] outlookDesktopAlertGripAreaGradientLight;

        // trackbar
        private static Color[] trackBarTrackGradientDark;
        /// <summary>
        /// The track bar has a track pair, a second unqualified gradient pair, and dark and light
        /// midpoint tick mark arrays.
        /// </summary>
        private static Color[] trackBarTrackGradientLight;
        private static Color[] trackBarGradientDark;
        private static Color[] trackBarGradientLight;
        private static Color[] trackBarMidpointTickmarkDark;
        private static Color[] trackBarMidpointTickmarkLight;

        // officenavbar colors
        private static Color[] officeNavBarBackColor;
        /// <summary>
        /// The nav bar and its items use BackColor/BackColor2 pairs. Selected and hot tracked items
        /// each have a back pair, a border and a fore color, while pressed items have only a fore
        /// color.
        /// </summary>
        private static Color[] officeNavBarBackColor2;
        private static Color[] officeNavBarBorderColor;
        private static Color[] officeNavBarForeColor;
        private static Color[] officeNavBarItemSelectedBackColor;
        private static Color[] officeNavBarItemSelectedBackColor2;
        private static Color[] officeNavBarItemSelectedBorderColor;
        private static Color[] officeNavBarItemSelectedForeColor;
        private static Color[] officeNavBarItemHotTrackedBackColor;
        private static Color[] officeNavBarItemHotTrackedBackColor2;
        private static Color[] officeNavBarItemHotTrackedBorderColor;
        private static Color[] officeNavBarItemHotTrackedForeColor;
        private static Color[] officeNavBarItemPressedForeColor;
        
        // peek colors
        private static Color[] officeNavBarPeekBackColor;
        /// <summary>
        /// Peek colors are one back color array and one border array.
        /// </summary>
        private static Color[] officeNavBarPeekBorderColor;
        
        // menu colors
        private static Color[] officeNavBarMenuBackColor;
        /// <summary>
        /// The nav bar menu has back, fore, border and separator colors. Hot tracked menu items
        /// have two back arrays, two border arrays and a fore color.
        /// </summary>
        private static Color[] officeNavBarMenuForeColor;
        private static Color[] officeNavBarMenuBorderColor;
        private static Color[] officeNavBarMenuSeparatorColor;
        private static Color[] officeNavBarHotTrackedMenuItemBackColor;
        private static Color[] officeNavBarHotTrackedMenuItemBackColor2;
        private static Color[] officeNavBarHotTrackedMenuItemForeColor;
        private static Color[] officeNavBarHotTrackedMenuItemBorderColor;
        private static Color[] officeNavBarHotTrackedMenuItemBorderColor2;

		#endregion // Private Vars

		#region Color Scheme Vars
        /// <summary>
        /// This static reference to the class's own type is shared by every caller and is null
        /// until assigned. The class is sealed, so an object stored here is exactly an
        /// Office2007ColorTable.
        /// </summary>
        private static Office2007ColorTable colors;
        /// <summary>
        /// Holds the enum's zero value until assigned, and that value need not match a named
        /// member.
        /// </summary>
        private static Office2007ColorScheme colorScheme;
        /// <summary>
        /// Starts at 0, which equals neither CustomIndex (3) nor HighContrastIndex (4), so
        /// comparing this field with either constant gives false until the field is set.
        /// </summary>
        private static int colorSchemeIndex;
        /// <summary>
        /// The field's type is generic over EventArgs. As a static field it is null until assigned.
        /// </summary>
        private static WeakReferenceMulticastDelegate<EventArgs> colorSchemeChanged;
        /// <summary>
        /// Starts as default(Color), which equals Color.Empty. Color equality also compares name
        /// and state, so Color.FromArgb(0, 0, 0, 0) does not equal this starting value even though
        /// both have ARGB 0.
        /// </summary>
        private static Color customBlendColor;
        /// <summary>
        /// False until set, so no custom refresh is pending when the class starts.
        /// </summary>
        private static bool isCustomRefreshNeeded;

        /// <summary>
        /// Its value of 3 differs from HighContrastIndex's value of 4, so both constants can be
        /// tested against the same int without overlap.
        /// </summary>
        private const int CustomIndex = 3;
        /// <summary>
        /// Kept apart from colorScheme, so the requested scheme and the resolved one are stored
        /// separately and can hold different values.
        /// </summary>
        private static Office2007ColorScheme colorSchemeResolved;
        /// <summary>
        /// The counterpart of customBlendColor, also starting as Color.Empty, so the requested and
        /// resolved blend colors can differ.
        /// </summary>
        private static Color customBlendColorResolved;
        private const int HighContrastIndex = 4;
        /// <summary>
        /// False at startup, like isCustomRefreshNeeded. The two flags are independent, so setting
        /// one leaves the other as it is.
        /// </summary>
        private static bool isNonThemeRefreshNeeded;
        /// <summary>
        /// Starts false, so any comparison with this field before its first assignment compares
        /// against false.
        /// </summary>
        private static bool lastIsHighContrast;

		#endregion // Color Scheme Vars
	}
}
