using System;
using System.Drawing;
namespace Infragistics.Win
{
	/// <summary>
	/// Specifics a color table based on Microsoft Office 2010.
	/// </summary>
	/// <seealso cref="Office2010ColorScheme"/>
	public sealed class Office2010ColorTable : MicrosoftColorTable
	{
		#region Colors

		/// <summary>
		/// Each field in this region is a static array shared by all users of the table. The same
		/// position in different arrays is presumably read with the same index, so a new entry
		/// added to one array needs its counterparts added at the same position in the others.
		/// </summary>
		private static Color[] addRemoveHighlight;
		private static Color[] addRemoveOpenHighlight;
		private static Color[] applicationMenu2010NavigationMenuBorderColor;
		private static Color[] applicationMenu2010ButtonBackColorGradientDark;
		private static Color[] applicationMenu2010ButtonBackColorGradientLight;
        private static Color[] applicationMenu2010ButtonBorder;
		private static Color[] applicationMenu2010ButtonHotTrackedBackColorGradientDark;
		private static Color[] applicationMenu2010ButtonHotTrackedBackColorGradientLight;
		private static Color[] applicationMenu2010BorderTopGradientLight1;
		private static Color[] applicationMenu2010BorderTopGradientDark1;
		private static Color[] applicationMenu2010BorderTopGradientLight2;
		private static Color[] applicationMenu2010BorderTopGradientDark2;
		private static Color[] applicationMenu2010NavigationAreaBackGroundGradientLight;
		private static Color[] applicationMenu2010NavigationAreaBackGroundGradientDark;
		private static Color[] applicationMenu2010ContentAreaBackGroundColor;
		private static Color[] applicationMenu2010NavigationAreaItemHotTrackBorderColor;
		private static Color[] applicationMenu2010NavigationAreaItemHotTrackColor;
		private static Color[] applicationMenu2010NavigationAreaItemBackgroundColor;
		private static Color[] applicationMenu2010NavigationAreaSelectedItemBorderColor;
		private static Color[] applicationMenu2010NavigationAreaSelectedItemGradientDark;
		private static Color[] applicationMenu2010NavigationAreaSelectedItemGradientLight;
		private static Color[] applicationMenu2010NavigationAreaItemForeColor;
		private static Color[] applicationMenu2010NavigationAreaItemSelectedActiveForeColor;
		private static Color[] applicationMenu2010NavigationAreaItemPressedBorderColor;
		private static Color[] applicationMenu2010NavigationAreaItemPressedBackgroundColor;
		private static Color[] applicationMenu2010NavigationAreaItemSelectedForeColor;
		private static Color[] applicationMenu2010ButtonOuterBorder;
		private static Color[] applicationMenu2010HeaderBackColor;
		private static Color[] applicationMenu2010HeaderBorderColor;
		/// <summary>
		/// This is the only entry in the color region that holds a single Color rather than an
		/// array. It therefore carries one value for every scheme rather than a value per scheme.
		/// </summary>
		private static Color applicationMenu2010ButtonInnerBorder;
		private static Color[] applicationMenu2010MenuSeparatorBackColor;
		private static Color[] applicationMenu2010MenuSeparatorForeColor;
		private static Color[] applicationMenu2010ButtonPressedGradientDark;
		private static Color[] applicationMenu2010ButtonPressedGradientLight;
		private static Color[] applicationMenu2010ButtonHotTrackPressedGlow;
		private static Color[] buttonBackColor;
		private static Color[] buttonCheckedBorderColor;
		private static Color[] buttonCheckedGradientDark;
		private static Color[] buttonCheckedGradientLight;
		private static Color[] buttonForeColor;
		private static Color[] buttonForeColorDisabled;
		private static Color[] buttonGroupBorderColor;
		private static Color[] buttonGroupGradientDark;
		private static Color[] buttonGroupGradientLight;
		private static Color[] buttonGroupSeparatorDark;
		private static Color[] buttonGroupSeparatorLight;
		private static Color[] buttonHighlightBorderColor;
		private static Color[] buttonHighlightBorderInner;
		private static Color[] buttonHighlightCheckedBorderColor;
		private static Color[] buttonHighlightCheckedBorderInner;
		private static Color[] buttonHighlightCheckedGradientDark;
		private static Color[] buttonHighlightCheckedGradientLight;
		private static Color[] buttonHighlightGradientDark;
		private static Color[] buttonHighlightGradientLight;
		private static Color[] buttonHighlightLightenColor;
		private static Color[] buttonPressedBorderColor;
		private static Color[] buttonPressedBorderInner;
		private static Color[] buttonPressedGradientDark;
		private static Color[] buttonPressedGradientLight;
		private static Color[] buttonHighlightGlow;
		private static Color[] buttonHighlightCheckedGlow;
		private static Color[] buttonCheckedGlow;
		private static Color[] contextMenuImageBackColor;
		private static Color[] contextMenuImageBorderColor;
		private static Color[] dockAreaGradientDark;
		private static Color[] dockAreaGradientLight;
		private static Color[] dropDownResizeAreaHandleBackGradientDark;
		private static Color[] dropDownResizeAreaHandleBackGradientLight;
		private static Color[] dropDownResizeAreaHandleBorderColor;
		private static Color[] dropDownResizeAreaHandleForeColor;
		private static Color[] dropdownResizeGrabHandleDarkSquare;
		private static Color[] dropdownResizeGrabHandleLightSquare;
		private static Color[] editorActiveBackColor;
		private static Color[] editorBackColor;
		private static Color[] editorBackColorDisabled;
		private static Color[] editorButtonActiveBorder;
		private static Color[] editorButtonActiveGradientDark;
		private static Color[] editorButtonActiveGradientLight;
		private static Color[] editorButtonHotTrackEditorBorder;
		private static Color[] editorButtonHotTrackEditorGradientDark;
		private static Color[] editorButtonHotTrackEditorGradientLight;
		private static Color[] editorButtonPressedBorder;
		private static Color[] editorButtonPressedGradientDark;
		private static Color[] editorButtonPressedGradientLight;
		private static Color[] editorBorder;
		private static Color[] editorDropDownButtonArrow;
		private static Color[] editorForeColor;
		private static Color[] editorForeColorDisabled;
		private static Color[] editorButtonPressedBorderInner;
		private static Color[] editorButtonActiveBorderInner;
		private static Color[] floatingControlContainerToolbar;
		private static Color[] floatingToolbarCaption;
		private static Color[] floatingToolbarCaptionText;
		private static Color[] galleryPreview;
		private static Color[] galleryPreviewBorderColor;
		private static Color[] galleryPreviewButtonAreaGradientDark;
		private static Color[] galleryPreviewButtonAreaGradientLight;
		private static Color[] galleryPreviewButtonBorderColor;
		private static Color[] galleryPreviewButtonDisabled;
		private static Color[] galleryPreviewButtonDisabledBorderColor;
		private static Color[] galleryPreviewButtonDisabledForeColor;
		private static Color[] galleryPreviewButtonDisabledForeColor2;
		private static Color[] galleryPreviewButtonForeColor;
		private static Color[] galleryPreviewButtonForeColor2;
		private static Color[] galleryPreviewButtonGradientDark;
		private static Color[] galleryPreviewButtonGradientLight;
		private static Color[] galleryPreviewButtonHotTrackedBorderColor;
		private static Color[] galleryPreviewButtonHotTrackedForeColor;
		private static Color[] galleryPreviewButtonHotTrackedGradientDark;
		private static Color[] galleryPreviewButtonHotTrackedGradientLight;
		private static Color[] galleryPreviewButtonPressedBorderColor;
		private static Color[] galleryPreviewButtonPressedForeColor2;
		private static Color[] galleryPreviewButtonPressedGradientDark;
		private static Color[] galleryPreviewButtonPressedGradientLight;
		private static Color[] galleryPreviewButtonToolInactive;
		private static Color[] galleryPreviewButtonSelectedBorderColor;
		private static Color[] galleryPreviewButtonSelectedBorderColor2;
		private static Color[] grabHandleDarkSquare;
		private static Color[] grabHandleLightSquare;
		private static Color[] groupCaptionForeColor;
		private static Color[] highlightMouseDownGradientDark;
		private static Color[] highlightMouseDownGradientLight;
		private static Color[] highlightNotPressedGradientDark;
		private static Color[] highlightNotPressedGradientLight;
		private static Color[] highlightNotPressedTaskPaneNavigationAreaButton;
		private static Color[] highlightPopupMenuItem;
		private static Color[] highlightPressedGradientDark;
		private static Color[] highlightPressedGradientLight;
		private static Color[] highlightPressedTaskPaneNavigationAreaButton;
		private static Color[] highlightQuickCustomizeFloating;
		private static Color[] highlightQuickCustomizeGradientDark;
		private static Color[] highlightQuickCustomizeGradientLight;
		private static Color[] highlightTaskPaneScrollButton;
		private static Color[] highlightTaskPaneScrollButtonBorder;
		private static Color[] mainMenuBarGradientLight;
		private static Color[] mainMenuBarGradientDark;
		private static Color[] mainMenuToolForecolor;
		private static Color[] mainMenuToolDisabledForecolor;
		private static Color[] mainMenuToolHighlightForecolor;
		private static Color[] mainMenuToolHighlightPressedForecolor;
		private static Color[] menuDroppedBackColor;
		private static Color[] menuExpandButtonGradientDark;
		private static Color[] menuExpandButtonGradientLight;
		private static Color[] menuHeaderBackColor;
		private static Color[] menuHeaderBorderColor;
		private static Color[] menuHeaderBorderColor2;
		private static Color[] menuHeaderForeColor;
		private static Color[] menuIconAreaBorderColor;
		private static Color[] menuIconAreaExpandedGradientDark;
		private static Color[] menuIconAreaExpandedGradientLight;
		private static Color[] menuIconAreaGradientDark;
		private static Color[] menuIconAreaGradientLight;
		private static Color[] menuItemCheckmark;
		private static Color[] menuItemCheckmarkHighlight;
		private static Color[] menuItemForeColor;
		private static Color[] menuItemForeColorDisabled;
		private static Color[] pagerButtonBorderColor;
		private static Color[] pagerButtonGradientDark;
		private static Color[] pagerButtonGradientLight;
		private static Color[] pagerButtonHotTrackedBorderColor;
		private static Color[] pagerButtonHotTrackedGradientDark;
		private static Color[] pagerButtonHotTrackedGradientLight;
		private static Color[] pagerButtonPressedBorderColor;
		private static Color[] pagerButtonPressedGradientDark;
		private static Color[] pagerButtonPressedGradientLight;
		private static Color[] pagerButtonHotTrackBorderInner;
		private static Color[] popupGalleryControlBorderColor;
		private static Color[] popupGalleryFilterBarBorderColor;
		private static Color[] popupGalleryFilterBarForeColor;
		private static Color[] popupGalleryFilterBarGradientDark;
		private static Color[] popupGalleryFilterBarGradientLight;
		private static Color[] popupGalleryFilterBarHotTrackedForeColor;
		private static Color[] popupGalleryGroupAreaBackColor;
		private static Color[] popupGalleryGroupHeaderBackColor;
		private static Color[] popupGalleryGroupHeaderBorderColor;
		private static Color[] popupGalleryGroupHeaderBorderColor2;
		private static Color[] popupGalleryGroupHeaderForeColor;
		private static Color[] popupGalleryItemForeColor;
		private static Color[] popupGalleryItemHotTrackedBorderColor;
		private static Color[] popupGalleryItemHotTrackedGradientDark;
		private static Color[] popupGalleryItemHotTrackedGradientLight;
		private static Color[] popupGalleryItemHotTrackedSelectedBorderColor;
		private static Color[] popupGalleryItemHotTrackedSelectedGradientDark;
		private static Color[] popupGalleryItemHotTrackedSelectedGradientLight;
		private static Color[] popupGalleryItemPressedBorderColor;
		private static Color[] popupGalleryItemPressedGradientDark;
		private static Color[] popupGalleryItemPressedGradientLight;
		private static Color[] popupGalleryItemSelectedBorderColor;
		private static Color[] popupGalleryItemSelectedGradientDark;
		private static Color[] popupGalleryItemSelectedGradientLight;
		private static Color[] popupGalleryPreviewItemAreaBackColor;
		private static Color[] popupGalleryPreviewItemAreaHotTrackedBackColor;
		private static Color[] popupGalleryResizeHandleBorderColor;
		private static Color[] popupGalleryResizeHandleGradientDark;
		private static Color[] popupGalleryResizeHandleGradientLight;
		private static Color[] popupMenuBorder;
		private static Color[] popupMenuScrollItemBorder;
		private static Color[] popupMenuScrollItemGradientDark;
		private static Color[] popupMenuScrollItemGradientLight;
		private static Color[] popupMenuScrollItemHotTrackedBorder;
		private static Color[] popupMenuScrollItemHotTrackedGradientDark;
		private static Color[] popupMenuScrollItemHotTrackedGradientLight;
		private static Color[] popupMenuScrollItemPressedBorder;
		private static Color[] popupMenuScrollItemPressedGradientDark;
		private static Color[] popupMenuScrollItemPressedGradientLight;
		private static Color[] popupMenuToolOpenForecolor;
		private static Color[] popupMenuToolOpenGradientDark;
		private static Color[] popupMenuToolOpenGradientLight;
		private static Color[] pressedGradientDark;
		private static Color[] pressedGradientLight;
		private static Color[] quickCustomizeForecolor;
		private static Color[] quickCustomizeGradientDark;
		private static Color[] quickCustomizeGradientLight;
		private static Color[] quickCustomizeOpenFloating;
		private static Color[] quickCustomizeOpenGradientDark;
		private static Color[] quickCustomizeOpenGradientLight;
		private static Color[] ribbonCaptionAreaActiveBackColor;
		private static Color[] ribbonCaptionAreaActiveBackColor2;
		private static Color[] ribbonCaptionAreaInactiveBackColor;
		private static Color[] ribbonCaptionAreaActiveForeColor;
		private static Color[] ribbonCaptionAreaInactiveForeColor;
		private static Color[] ribbonGroupButtonBorderColor;
		private static Color[] ribbonGroupButtonBorderColor2;
		private static Color[] ribbonGroupButtonForeColor;
		private static Color[] ribbonGroupButtonGradientDark;
		private static Color[] ribbonGroupButtonGradientLight;
		private static Color[] ribbonGroupButtonHotTrackedBorderColor;
		private static Color[] ribbonGroupButtonHotTrackedBorderColor2;
		private static Color[] ribbonGroupButtonHotTrackedGradientDark;
		private static Color[] ribbonGroupButtonHotTrackedGradientLight;
		private static Color[] ribbonGroupButtonPressedBorderColor;
		private static Color[] ribbonGroupButtonPressedBorderColor2;
		private static Color[] ribbonGroupButtonPressedGradientDark;
		private static Color[] ribbonGroupButtonPressedGradientLight;
		private static Color[] ribbonGroupDropDownBorderColor;
		private static Color[] ribbonGroupDropDownGradientDark;
		private static Color[] ribbonGroupDropDownGradientLight;
		private static Color[] ribbonGroupSeparatorDark;
		private static Color[] ribbonGroupSeparatorLight;
		private static Color[] ribbonGroupSeparatorBorderColor;
		private static Color[] ribbonQATBottomBackColor;
		private static Color[] ribbonQATBottomBorderColor;
		private static Color[] ribbonQATGlyphDark;
		private static Color[] ribbonQATGlyphLight;
		private static Color[] ribbonQATTopBackColor;
		private static Color[] ribbonTabAreaBackColorGradientDark;
		private static Color[] ribbonTabAreaBackColorGradientLight;
		private static Color[] scrollbarBorderColor;
		private static Color[] scrollbarButtonForeColor;
		private static Color[] scrollbarButtonForeColorDisabled;
		private static Color[] scrollbarButtonPressedBorderColor;
		private static Color[] scrollbarButtonPressedGradientDark;
		private static Color[] scrollbarButtonPressedGradientLight;
		private static Color[] scrollbarButtonPressedInnerBorderColor;
		private static Color[] scrollbarButtonHotTrackedBorderColor;
		private static Color[] scrollbarButtonHotTrackedGradientDark;
		private static Color[] scrollbarButtonHotTrackedGradientLight;
		private static Color[] scrollbarButtonHotTrackedInnerBorderColor;
		private static Color[] scrollbarButtonScrollbarHotTrackedBorderColor;
		private static Color[] scrollbarButtonScrollbarHotTrackedGradientDark;
		private static Color[] scrollbarButtonScrollbarHotTrackedGradientLight;
		private static Color[] scrollbarThumbBorderColor;
		private static Color[] scrollbarThumbGradientDark;
		private static Color[] scrollbarThumbGradientLight;
		private static Color[] scrollBarTrackBackColor;
		private static Color[] scrollBarTrackPressedGradientDark;
		private static Color[] scrollBarTrackPressedGradientLight;
		private static Color[] selectedTabForeColor;
		private static Color[] separatorDark;
		private static Color[] separatorLight;
		private static Color[] tabBorderColor;
		private static Color[] tabForeColor;
		private static Color[] tabHotTrackedBorderColor1;
		private static Color[] tabHotTrackedBorderColor2;
		private static Color[] tabNonSelectedHotTrackedBackColor;
		private static Color[] tabSelectedBackColor;
		private static Color[] tabSelectedBorderColor;
		private static Color[] taskPaneActiveCaptionDark;
		private static Color[] taskPaneActiveCaptionLight;
		private static Color[] taskPaneBorder;
		private static Color[] taskPaneContentArea;
		private static Color[] taskPaneNavigationArea;
		private static Color[] taskPaneNavigationToolSeparatorDark;
		private static Color[] taskPaneNavigationToolSeparatorLight;
		private static Color[] taskPaneScrollButton;
		private static Color[] taskPaneScrollButtonBorder;
		private static Color[] tearawayStrip;
		private static Color[] toolbarCornerShadowDark;
		private static Color[] toolbarCornerShadowLight;
		private static Color[] toolbarCornerShadowMedium;
		private static Color[] toolbarGradientDark;
		private static Color[] toolbarGradientLight;
		private static Color[] toolbarUnderline;
		private static Color[] toolBorder;
		private static Color[] toolBorderMouseDown;
		private static Color[] toolBorderHighlight;
		private static Color[] toolDisabledForecolor;
		private static Color[] toolForeColor;
		private static Color[] toolHighlightForecolor;
		private static Color[] toolHighlightPressedForecolor;		
		private static Color[] toolTipBorder;
		private static Color[] toolTipForecolor;
		private static Color[] toolTipGradientDark;
		private static Color[] toolTipGradientLight;
		private static Color[] roundedFormBorderOuter;
		private static Color[] roundedFormBorderInner;
		private static Color[] roundedFormBorderOuterInactive;
		private static Color[] ribbonCaptionButtonHotTrackedGradientDark;
		private static Color[] ribbonCaptionButtonHotTrackedGradientLight;
		private static Color[] ribbonCaptionButtonHotTrackedBorderColor;
		private static Color[] ribbonCaptionButtonPressedGradientDark;
		private static Color[] ribbonCaptionButtonPressedGradientLight;
		private static Color[] ribbonCaptionButtonPressedBorderColor;

		/// <summary>
		/// The tab item separator has two colors, which lets a separator be drawn as a pair of
		/// lines rather than a single one.
		/// </summary>
		private static Color[] tabItemSeparatorColor;
		private static Color[] tabItemSeparatorColor2;	

		/// <summary>
		/// The Office navigation bar entries come in base and "2" pairs for back and border colors.
		/// Renderers reading one of a pair typically need its partner as well, so both should be
		/// kept in step when a scheme is edited.
		/// </summary>
		private static Color[] officeNavBarBackColor;		
		private static Color[] officeNavBarBackColor2;
		private static Color[] officeNavBarBorderColor;
		private static Color[] officeNavBarForeColor;

		private static Color[] officeNavBarItemSelectedBackColor;
		private static Color[] officeNavBarItemSelectedBackColor2;
		private static Color[] officeNavBarItemSelectedBorderColor;
		private static Color[] officeNavBarItemSelectedBorderColor2;
		private static Color[] officeNavBarItemSelectedForeColor;

		private static Color[] officeNavBarItemHotTrackedBackColor;
		private static Color[] officeNavBarItemHotTrackedBackColor2;
		private static Color[] officeNavBarItemHotTrackedBorderColor;
		private static Color[] officeNavBarItemHotTrackedBorderColor2;
		private static Color[] officeNavBarItemHotTrackedForeColor;

		private static Color[] officeNavBarItemPressedBackColor;
		private static Color[] officeNavBarItemPressedBackColor2;
		private static Color[] officeNavBarItemPressedBorderColor;
		private static Color[] officeNavBarItemPressedBorderColor2;
		private static Color[] officeNavBarItemPressedForeColor;

		/// <summary>
		/// This is a single glow entry for navigation bar items, with no separate hot-tracked,
		/// pressed or selected variants.
		/// </summary>
		private static Color[] officeNavBarItemGlowColor;

		private static Color[] officeNavBarPeekBackColor;
		private static Color[] officeNavBarPeekBorderColor;

		private static Color[] officeNavBarMenuBackColor;
		private static Color[] officeNavBarMenuForeColor;
		private static Color[] officeNavBarMenuBorderColor;
		private static Color[] officeNavBarMenuSeparatorColor;

		private static Color[] officeNavBarHotTrackedMenuItemBackColor;
		private static Color[] officeNavBarHotTrackedMenuItemBackColor2;
		private static Color[] officeNavBarHotTrackedMenuItemForeColor;
		private static Color[] officeNavBarHotTrackedMenuItemBorderColor;
		private static Color[] officeNavBarHotTrackedMenuItemBorderColor2;

		#endregion //Colors

		#region Fields

		/// <summary>
		/// This single static instance is shared by every control that uses the Office 2010 colors
		/// in the application domain. Any change made through it is seen by all of them at once.
		/// </summary>
		private static Office2010ColorTable colors;
		private static Office2010ColorScheme colorScheme;
		/// <summary>
		/// This index is stored beside colorScheme, so the two can disagree if only one of them is
		/// assigned. Code that changes the scheme should update both in the same step.
		/// </summary>
		private static int colorSchemeIndex;
		
		// High Contrast rendering

		private static Office2010ColorScheme colorSchemeResolved;
		/// <summary>
		/// The high contrast mode has its own fixed index, 3, alongside the regular scheme indexes.
		/// Because this is a const, the value is compiled into every use within the class. If it
		/// moves, every place that compares against it moves with it, but the Color arrays must
		/// still hold an entry at the new position.
		/// </summary>
		private const int Office2010HighContrastIndex = 3;
		/// <summary>
		/// This flag starts false, so nothing is refreshed until code sets it. Its value persists
		/// across all instances because it is static.
		/// </summary>
		private static bool isNonThemeRefreshNeeded = false;
		/// <summary>
		/// This starts false, meaning the table begins by assuming the last known state was not
		/// high contrast. The first check after startup is measured against that assumption.
		/// </summary>
		private static bool lastIsHighContrast = false;

		/// <summary>
		/// The listeners that are told when the active scheme changes are held here. The field is
		/// static, so it lives as long as the application domain, not as long as any one control.
		/// </summary>
		private static WeakReferenceMulticastDelegate<EventArgs> colorSchemeChanged;

		// Custom rendering

		private static Color customBlendColorResolved;
		/// <summary>
		/// The custom blend mode has its own fixed index, 4, one above the high contrast index. Any
		/// Color array read at this index must have at least five entries, or the read throws
		/// IndexOutOfRangeException.
		/// </summary>
		private const int Office2010CustomIndex = 4;
		/// <summary>
		/// This holds the blend color for the custom mode. Being a Color struct, it starts as the
		/// default Color value until code assigns it.
		/// </summary>
		private static Color customBlendColor;
        /// <summary>
        /// This flag starts false, like the high contrast flag. Because it is a separate field, a
        /// custom-color refresh and a high contrast refresh are tracked independently.
        /// </summary>
        private static bool isCustomRefreshNeeded = false;

		#endregion //Fields

		#region Constructor

		/// <summary>
		/// The constructor is private and the class is sealed, so instances can only be created
		/// from inside this class. Code elsewhere cannot create its own table or subclass it to
		/// replace the palette.
		/// </summary>
		private Office2010ColorTable() : base()
		{ }

		#endregion //Constructor
	}
}
