/*
 * Serves the colours for one ribbon colour scheme. Every colour is a static two-element array:
 * element 0 holds the fixed scheme colour and element 1 holds a SystemColors member or
 * Color.Transparent for high contrast. Each property getter indexes its array with
 * CurrentThemeIndex, which asks Utilities.IsHighContrast on every read, so the choice is never
 * cached and follows the setting at the moment of the call. The private constructor leaves the
 * static Colors property as the way to get the one lazily created instance. Overrides fill the
 * MicrosoftColorTable contract, with the OutlookNavPane ones returning Color.Empty, and the
 * non-override properties are reached through a ScenicRibbonColorTable reference.
 */
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// Provides access to the colors representing the scenic color scheme.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public sealed class ScenicRibbonColorTable : MicrosoftColorTable
    {
		/// <summary>
		/// Index of the scheme entry in every colour array. CurrentThemeIndex returns it whenever
		/// Utilities.IsHighContrast is false, so element 0 of each array is what normal rendering
		/// receives.
		/// </summary>
		private const int ScenicIndex = 0;
		/// <summary>
		/// Index of the high-contrast entry. Every array below must keep two elements in this
		/// order: an array with only one element would throw IndexOutOfRangeException the first
		/// time its property is read with high contrast on.
		/// </summary>
		private const int HighContrastIndex = 1;
		/// <summary>
		/// In this class the arrays are only read by index. Three-argument Color.FromArgb builds an
		/// opaque colour, so element 0 is alpha 255, red 255, green 209, blue 120. Element 1 is a
		/// SystemColors member, a known colour whose ARGB value comes from the system palette
		/// rather than from a fixed number.
		/// </summary>
		private static Color[] addRemoveHighlight					= new Color[] { Color.FromArgb(255, 209, 120), SystemColors.Highlight };
		/// <summary>
		/// Holds the same two values as addRemoveHighlight but is a separate array object, so the
		/// two properties can diverge: editing one array leaves the other property's result
		/// unchanged.
		/// </summary>
		private static Color[] addRemoveOpenHighlight				= new Color[] { Color.FromArgb(255, 209, 120), SystemColors.Highlight };
		/// <summary>
		/// This field and the applicationMenu fields after it back properties declared without
		/// override. Callers reach those through a ScenicRibbonColorTable reference such as Colors,
		/// not through a MicrosoftColorTable variable.
		/// </summary>
		private static Color[] applicationMenuBorderColor			= new Color[] { Color.FromArgb(132, 146, 166), SystemColors.MenuText };
		/// <summary>
		/// Dark end of a gradient pair whose light end is on the next line. Under high contrast
		/// both ends are SystemColors.Control, so any blend between them yields that single colour.
		/// </summary>
		private static Color[] applicationMenuButtonBackColorGradientDark		= new Color[] { Color.FromArgb(26, 64, 135), SystemColors.Control };
		private static Color[] applicationMenuButtonBackColorGradientLight		= new Color[] { Color.FromArgb(65, 154, 207), SystemColors.Control };
		/// <summary>
		/// The high-contrast border is SystemColors.ControlDark while the two button fills above
		/// use SystemColors.Control, so the border still differs from the fill when high contrast
		/// is on.
		/// </summary>
		private static Color[] applicationMenuButtonBorder			= new Color[] { Color.FromArgb(65, 106, 189), SystemColors.ControlDark };
		private static Color[] applicationMenuButtonHotTrackedBackColorGradientDark		= new Color[] { Color.FromArgb(17, 78, 175), SystemColors.Control };
		private static Color[] applicationMenuButtonHotTrackedBackColorGradientLight	= new Color[] { Color.FromArgb(144, 240, 255), SystemColors.Control };
		/// <summary>
		/// Menu borders in this table use SystemColors.MenuText for high contrast, which sets them
		/// apart from the SystemColors.Menu fills of the footer and header gradients.
		/// </summary>
		private static Color[] applicationMenuFooterBorderTop		= new Color[] { Color.FromArgb(201, 213, 231), SystemColors.MenuText };
		private static Color[] applicationMenuFooterGradientDark	= new Color[] { Color.FromArgb(226, 234, 249), SystemColors.Menu };
		private static Color[] applicationMenuFooterGradientLight	= new Color[] { Color.FromArgb(250, 253, 255), SystemColors.Menu };
		private static Color[] applicationMenuHeaderBorderBottom	= new Color[] { Color.FromArgb(171, 184, 201), SystemColors.MenuText };
		private static Color[] applicationMenuHeaderGradientDark	= new Color[] { Color.FromArgb(221, 233, 247), SystemColors.Menu };
		private static Color[] applicationMenuHeaderGradientLight	= new Color[] { Color.FromArgb(220, 230, 244), SystemColors.Menu };
		/// <summary>
		/// Both entries are Color.Transparent (alpha 0), so ButtonBackColor is the same in both
		/// modes. Filling with a zero-alpha colour leaves the underlying pixels as they were.
		/// </summary>
		private static Color[] buttonBackColor						= new Color[] { Color.Transparent, Color.Transparent };
		/// <summary>
		/// Under high contrast this border becomes Color.Transparent while the scheme entry is
		/// opaque 194,155,41, so a checked button shows no visible border when high contrast is on.
		/// </summary>
		private static Color[] buttonCheckedBorderColor				= new Color[] { Color.FromArgb(194, 155, 41), Color.Transparent };
		private static Color[] buttonCheckedGradientDark			= new Color[] { Color.FromArgb(255, 196, 93), SystemColors.Highlight };
		private static Color[] buttonCheckedGradientLight			= new Color[] { Color.FromArgb(255, 209, 120), SystemColors.Highlight };
		private static Color[] buttonForeColor						= new Color[] { Color.FromArgb(30, 57, 91), SystemColors.ControlText };
		private static Color[] buttonForeColorDisabled				= new Color[] { Color.FromArgb(141, 141, 141), SystemColors.GrayText };
		private static Color[] buttonGroupBorderColor				= new Color[] { Color.FromArgb(176, 191, 210), SystemColors.ControlDark };
		/// <summary>
		/// Both ends of the button-group gradient are Color.Transparent under high contrast, so the
		/// group gets no fill of its own in that mode and only ButtonGroupBorderColor stays
		/// visible.
		/// </summary>
		private static Color[] buttonGroupGradientDark				= new Color[] { Color.FromArgb(224, 232, 241), Color.Transparent };
		private static Color[] buttonGroupGradientLight				= new Color[] { Color.FromArgb(237, 244, 250), Color.Transparent };
		/// <summary>
		/// Four-argument FromArgb takes alpha first: alpha 140 of 255, about 55% opacity, over RGB
		/// 176,191,210. The high-contrast entry is an opaque system colour.
		/// </summary>
		private static Color[] buttonGroupSeparatorDark				= new Color[] { Color.FromArgb(140, 176, 191, 210), SystemColors.ControlDark };
		/// <summary>
		/// White at alpha 140 (about 55% opacity) in the scheme, and fully transparent under high
		/// contrast, so only the dark separator line remains visible in that mode.
		/// </summary>
		private static Color[] buttonGroupSeparatorLight			= new Color[] { Color.FromArgb(140, 255, 255, 255), Color.Transparent };
		private static Color[] buttonHighlightBorderColor			= new Color[] { Color.FromArgb(255, 183, 0), SystemColors.HighlightText };
		private static Color[] buttonHighlightCheckedBorderColor	= new Color[] { Color.FromArgb(194, 146, 59), SystemColors.Highlight };
		private static Color[] buttonHighlightCheckedGradientDark	= new Color[] { Color.FromArgb(255, 213, 114), SystemColors.Highlight };
		private static Color[] buttonHighlightCheckedGradientLight	= new Color[] { Color.FromArgb(255, 255, 212), SystemColors.Highlight };
		private static Color[] buttonHighlightGradientDark			= new Color[] { Color.FromArgb(255, 206, 105), SystemColors.Highlight };
		private static Color[] buttonHighlightGradientLight			= new Color[] { Color.FromArgb(255, 255, 238), SystemColors.Highlight };
		/// <summary>
		/// FromArgb(alpha, baseColor) keeps the base RGB and replaces the alpha. This gives white
		/// at alpha 100, about 39% opacity, a tint meant to be drawn over another colour rather
		/// than as a solid fill.
		/// </summary>
		private static Color[] buttonHighlightLightenColor			= new Color[] { Color.FromArgb(100, Color.White), Color.Transparent };
		private static Color[] buttonPressedBorderColor				= new Color[] { Color.FromArgb(194, 155, 41), SystemColors.ControlDark };
		/// <summary>
		/// Same scheme value, 245,187,86, as pressedGradientDark and
		/// highlightMouseDownGradientDark, but a separate array, so each property can be retuned on
		/// its own.
		/// </summary>
		private static Color[] buttonPressedGradientDark			= new Color[] { Color.FromArgb(245, 187, 86), SystemColors.Highlight };
		private static Color[] buttonPressedGradientLight			= new Color[] { Color.FromArgb(242, 241, 178), SystemColors.Highlight };
		private static Color[] contextMenuImageBackColor			= new Color[] { Color.FromArgb(255, 224, 130), SystemColors.ScrollBar };
		private static Color[] contextMenuImageBorderColor			= new Color[] { Color.FromArgb(242, 149, 54), SystemColors.WindowFrame };
		/// <summary>
		/// Both ends of the dock-area gradient are 223,233,245 in the scheme and
		/// SystemColors.Control in high contrast, so in either mode the two properties return equal
		/// values.
		/// </summary>
		private static Color[] dockAreaGradientDark					= new Color[] { Color.FromArgb(223, 233, 245), SystemColors.Control };
		private static Color[] dockAreaGradientLight				= new Color[] { Color.FromArgb(223, 233, 245), SystemColors.Control };
		private static Color[] dropDownResizeAreaHandleBackGradientDark		= new Color[] { Color.FromArgb(213, 222, 234), SystemColors.Control };
		private static Color[] dropDownResizeAreaHandleBackGradientLight	= new Color[] { Color.FromArgb(246, 250, 254), SystemColors.Control };
		/// <summary>
		/// In high contrast this border is SystemColors.Control, the same as both back-gradient
		/// entries above it, so the border and fill read as one colour in that mode.
		/// </summary>
		private static Color[] dropDownResizeAreaHandleBorderColor	= new Color[] { Color.FromArgb(132, 146, 166), SystemColors.Control };
		private static Color[] dropDownResizeAreaHandleForeColor	= new Color[] { Color.FromArgb(160, 160, 160), SystemColors.ControlDark };
		/// <summary>
		/// Same scheme value as grabHandleDarkSquare (160,160,160). Under high contrast it differs:
		/// ControlDark here, ControlText there.
		/// </summary>
		private static Color[] dropdownResizeGrabHandleDarkSquare	= new Color[] { Color.FromArgb(160, 160, 160), SystemColors.ControlDark };
		/// <summary>
		/// Light counterpart to the dark square. Under high contrast it is
		/// SystemColors.ControlLightLight, while grabHandleLightSquare goes Transparent.
		/// </summary>
		private static Color[] dropdownResizeGrabHandleLightSquare	= new Color[] { Color.FromArgb(255, 255, 255), SystemColors.ControlLightLight };
		/// <summary>
		/// Color.White is a named known colour. Color equality compares that naming state as well
		/// as ARGB, so this result == Color.FromArgb(255, 255, 255) is false; use ToArgb() to
		/// compare values.
		/// </summary>
		private static Color[] editorActiveBackColor				= new Color[] { Color.White, SystemColors.Control };
		private static Color[] editorBackColor						= new Color[] { Color.FromArgb(243, 247, 252), SystemColors.Control };
		private static Color[] editorBackColorDisabled				= new Color[] { Color.FromArgb(240, 240, 240), SystemColors.Control };
		/// <summary>
		/// The editor button borders in this group map to SystemColors.HighlightText for high
		/// contrast, while their fills map to SystemColors.Highlight, which keeps the border
		/// distinct from the fill.
		/// </summary>
		private static Color[] editorButtonActiveBorder				= new Color[] { Color.FromArgb(255, 189, 11), SystemColors.HighlightText };
		private static Color[] editorButtonActiveGradientDark		= new Color[] { Color.FromArgb(255, 208, 104), SystemColors.Highlight };
		private static Color[] editorButtonActiveGradientLight		= new Color[] { Color.FromArgb(255, 255, 240), SystemColors.Highlight };
		private static Color[] editorButtonHotTrackEditorBorder		= new Color[] { Color.FromArgb(177, 204, 225), SystemColors.HighlightText };
		private static Color[] editorButtonHotTrackEditorGradientDark = new Color[] { Color.FromArgb(241, 248, 252), SystemColors.Highlight };
		private static Color[] editorButtonHotTrackEditorGradientLight = new Color[] { Color.FromArgb(239, 252, 255), SystemColors.Highlight };
		private static Color[] editorButtonPressedBorder			= new Color[] { Color.FromArgb(196, 156, 43), SystemColors.HighlightText };
		private static Color[] editorButtonPressedGradientDark		= new Color[] { Color.FromArgb(255, 196, 93), SystemColors.Highlight };
		private static Color[] editorButtonPressedGradientLight		= new Color[] { Color.FromArgb(255, 255, 240), SystemColors.Highlight };
		private static Color[] editorBorder							= new Color[] { Color.FromArgb(170, 187, 210), SystemColors.ControlDark };
		private static Color[] editorDropDownButtonArrow			= new Color[] { Color.FromArgb(76, 96, 122), SystemColors.ControlText };
		private static Color[] editorForeColor						= new Color[] { Color.FromArgb(19, 37, 64), SystemColors.WindowText };
		private static Color[] editorForeColorDisabled				= new Color[] { Color.FromArgb(109, 109, 109), SystemColors.GrayText };
		private static Color[] floatingControlContainerToolbar		= new Color[] { Color.FromArgb(223, 233, 245), SystemColors.ControlDark };
		private static Color[] floatingToolbarCaption				= new Color[] { Color.FromArgb(235, 242, 247), SystemColors.ControlDark };
		private static Color[] floatingToolbarCaptionText			= new Color[] { Color.FromArgb(76, 96, 122), SystemColors.ControlLightLight };
		/// <summary>
		/// galleryPreview and the popup-gallery area colours use SystemColors.Menu for high
		/// contrast, tying those surfaces to the system menu palette rather than the control
		/// palette.
		/// </summary>
		private static Color[] galleryPreview						= new Color[] { Color.FromArgb(243, 247, 252), SystemColors.Menu };
		private static Color[] galleryPreviewBorderColor			= new Color[] { Color.FromArgb(170, 187, 210), SystemColors.MenuText };
		private static Color[] galleryPreviewButtonAreaGradientDark = new Color[] { Color.FromArgb(220, 230, 244), SystemColors.Control };
		private static Color[] galleryPreviewButtonAreaGradientLight = new Color[] { Color.FromArgb(241, 248, 254), SystemColors.Control };
		private static Color[] galleryPreviewButtonBorderColor		= new Color[] { Color.FromArgb(188, 202, 219), SystemColors.ControlDark };
		/// <summary>
		/// This pattern is reversed: the scheme entry is Color.Transparent and the high-contrast
		/// entry is an opaque SystemColors.Menu. A disabled preview button therefore shows no fill
		/// normally but is filled under high contrast.
		/// </summary>
		private static Color[] galleryPreviewButtonDisabled			= new Color[] { Color.Transparent, SystemColors.Menu };
		private static Color[] galleryPreviewButtonDisabledBorderColor = new Color[] { Color.FromArgb(184, 198, 215), SystemColors.GrayText };
		private static Color[] galleryPreviewButtonDisabledForeColor = new Color[] { Color.FromArgb(176, 186, 199), SystemColors.GrayText };
		/// <summary>
		/// Secondary disabled foreground. Like galleryPreviewButtonForeColor2, it is transparent
		/// under high contrast, so only the primary foreground colour remains visible there.
		/// </summary>
		private static Color[] galleryPreviewButtonDisabledForeColor2 = new Color[] { Color.FromArgb(237, 245, 252), Color.Transparent };
		private static Color[] galleryPreviewButtonForeColor		= new Color[] { Color.FromArgb(76, 96, 122), SystemColors.ControlText };
		private static Color[] galleryPreviewButtonForeColor2		= new Color[] { Color.FromArgb(238, 243, 251), Color.Transparent };
		private static Color[] galleryPreviewButtonGradientDark		= new Color[] { Color.FromArgb(236, 242, 248), SystemColors.Control };
		private static Color[] galleryPreviewButtonGradientLight	= new Color[] { Color.FromArgb(238, 251, 254), SystemColors.Control };
		private static Color[] galleryPreviewButtonHotTrackedBorderColor = new Color[] { Color.FromArgb(255, 183, 0), SystemColors.ControlDark };
		private static Color[] galleryPreviewButtonHotTrackedForeColor2 = new Color[] { Color.FromArgb(254, 236, 187), SystemColors.HighlightText };
		private static Color[] galleryPreviewButtonHotTrackedGradientDark = new Color[] { Color.FromArgb(255, 208, 110), SystemColors.Highlight };
		private static Color[] galleryPreviewButtonHotTrackedGradientLight = new Color[] { Color.FromArgb(255, 255, 240), SystemColors.Highlight };
		private static Color[] galleryPreviewButtonPressedBorderColor = new Color[] { Color.FromArgb(194, 155, 41), SystemColors.ControlDark };
		private static Color[] galleryPreviewButtonPressedForeColor2 = new Color[] { Color.FromArgb(249, 226, 171), SystemColors.ControlDark };
		private static Color[] galleryPreviewButtonPressedGradientDark = new Color[] { Color.FromArgb(245, 187, 86), SystemColors.Highlight };
		private static Color[] galleryPreviewButtonPressedGradientLight = new Color[] { Color.FromArgb(242, 240, 175), SystemColors.Highlight };
		/// <summary>
		/// Both entries are Color.Transparent, so GalleryPreviewButtonToolInactive yields the same
		/// zero-alpha colour whatever CurrentThemeIndex returns.
		/// </summary>
		private static Color[] galleryPreviewButtonToolInactive		= new Color[] { Color.Transparent, Color.Transparent };
		private static Color[] grabHandleDarkSquare					= new Color[] { Color.FromArgb(160, 160, 160), SystemColors.ControlText };
		/// <summary>
		/// White in the scheme but Color.Transparent in high contrast. Paired with
		/// grabHandleDarkSquare, only the dark squares stay visible in that mode.
		/// </summary>
		private static Color[] grabHandleLightSquare				= new Color[] { Color.FromArgb(255, 255, 255), Color.Transparent };
		private static Color[] groupCaptionForeColor				= new Color[] { Color.FromArgb(115, 131, 153), SystemColors.ControlText };
		private static Color[] highlightMouseDownGradientDark		= new Color[] { Color.FromArgb(245, 187, 86), SystemColors.Highlight };
		private static Color[] highlightMouseDownGradientLight		= new Color[] { Color.FromArgb(242, 241, 178), SystemColors.Highlight };
		private static Color[] highlightNotPressedGradientDark		= new Color[] { Color.FromArgb(255, 255, 192), SystemColors.Highlight };
		private static Color[] highlightNotPressedGradientLight		= new Color[] { Color.FromArgb(255, 206, 105), SystemColors.Highlight };
		private static Color[] highlightNotPressedTaskPaneNavigationAreaButton = new Color[] { Color.FromArgb(255, 255, 238), SystemColors.Highlight };
		private static Color[] highlightPopupMenuItem				= new Color[] { Color.FromArgb(255, 231, 162), SystemColors.Highlight };
		private static Color[] highlightPressedGradientDark			= new Color[] { Color.FromArgb(240, 224, 137), SystemColors.Highlight };
		private static Color[] highlightPressedGradientLight		= new Color[] { Color.FromArgb(253, 252, 248), SystemColors.Highlight };
		private static Color[] highlightPressedTaskPaneNavigationAreaButton		= new Color[] { Color.FromArgb(242, 241, 178), SystemColors.Highlight };
		private static Color[] highlightQuickCustomizeFloating		= new Color[] { Color.FromArgb(255, 224, 130), SystemColors.Highlight };
		private static Color[] highlightQuickCustomizeGradientDark	= new Color[] { Color.FromArgb(255, 219, 120), SystemColors.Highlight };
		private static Color[] highlightQuickCustomizeGradientLight	= new Color[] { Color.FromArgb(255, 250, 196), SystemColors.Highlight };
		private static Color[] highlightTaskPaneScrollButton		= new Color[] { Color.FromArgb(255, 224, 130), SystemColors.Highlight };
		private static Color[] highlightTaskPaneScrollButtonBorder	= new Color[] { Color.FromArgb(242, 149, 54), SystemColors.HighlightText };
		private static Color[] mainMenuBarGradientLight				= new Color[] { Color.FromArgb(247, 251, 255), SystemColors.Control };
		private static Color[] mainMenuBarGradientDark				= new Color[] { Color.FromArgb(220, 231, 245), SystemColors.Control };
		/// <summary>
		/// The main-menu tool fore colours use the named Color.Black for the scheme. Under high
		/// contrast the normal state maps to ControlText, while the highlight states map to
		/// SystemColors.Highlight.
		/// </summary>
		private static Color[] mainMenuToolForecolor				= new Color[] { Color.Black, SystemColors.ControlText };
		private static Color[] mainMenuToolDisabledForecolor		= new Color[] { Color.FromArgb(141, 141, 141), SystemColors.GrayText };
		private static Color[] mainMenuToolHighlightForecolor		= new Color[] { Color.Black, SystemColors.Highlight };
		private static Color[] mainMenuToolHighlightPressedForecolor = new Color[] { Color.Black, SystemColors.Highlight };
		private static Color[] menuDroppedBackColor					= new Color[] { Color.FromArgb(252, 252, 252), SystemColors.Menu };
		private static Color[] menuExpandButtonGradientDark			= new Color[] { Color.FromArgb(221, 231, 247), SystemColors.Control };
		private static Color[] menuExpandButtonGradientLight		= new Color[] { Color.FromArgb(245, 255, 255), SystemColors.Control };
		private static Color[] menuHeaderBackColor					= new Color[] { Color.FromArgb(235, 242, 247), SystemColors.ControlDark };
		private static Color[] menuHeaderBorderColor				= new Color[] { Color.FromArgb(207, 219, 235), SystemColors.Menu };
		private static Color[] menuHeaderBorderColor2				= new Color[] { Color.White, SystemColors.ControlDark };
		private static Color[] menuHeaderForeColor					= new Color[] { Color.FromArgb(76, 96, 122), SystemColors.MenuText };
		private static Color[] menuIconAreaBorderColor				= new Color[] { Color.FromArgb(207, 219, 235), SystemColors.ControlDark };
		/// <summary>
		/// Both ends of the expanded icon-area gradient equal 220,231,245 in the scheme and
		/// SystemColors.Window in high contrast, so the two properties always return the same
		/// value.
		/// </summary>
		private static Color[] menuIconAreaExpandedGradientDark		= new Color[] { Color.FromArgb(220, 231, 245), SystemColors.Window };
		private static Color[] menuIconAreaExpandedGradientLight	= new Color[] { Color.FromArgb(220, 231, 245), SystemColors.Window };
		/// <summary>
		/// Same equal-ends arrangement as the expanded pair, with scheme value 243,247,251. The
		/// expanded pair is a slightly darker 220,231,245.
		/// </summary>
		private static Color[] menuIconAreaGradientDark				= new Color[] { Color.FromArgb(243, 247, 251), SystemColors.Window };
		private static Color[] menuIconAreaGradientLight			= new Color[] { Color.FromArgb(243, 247, 251), SystemColors.Window };
		/// <summary>
		/// menuItemCheckmark and menuItemCheckmarkHighlight hold identical values in both modes.
		/// They are separate arrays, so either can change without touching the other.
		/// </summary>
		private static Color[] menuItemCheckmark					= new Color[] { Color.FromArgb(255, 224, 130), SystemColors.ControlText };
		private static Color[] menuItemCheckmarkHighlight			= new Color[] { Color.FromArgb(255, 224, 130), SystemColors.ControlText };
		private static Color[] menuItemForeColor					= new Color[] { Color.FromArgb(37, 66, 100), SystemColors.MenuText };
		private static Color[] menuItemForeColorDisabled			= new Color[] { Color.FromArgb(158, 158, 158), SystemColors.GrayText };
		private static Color[] pagerButtonBorderColor				= new Color[] { Color.FromArgb(183, 197, 217), SystemColors.ControlText };
		private static Color[] pagerButtonGradientDark				= new Color[] { Color.FromArgb(226, 236, 248), SystemColors.Control };
		private static Color[] pagerButtonGradientLight				= new Color[] { Color.FromArgb(239, 252, 255), SystemColors.Control };
		private static Color[] pagerButtonHotTrackedBorderColor		= new Color[] { Color.FromArgb(255, 183, 0), SystemColors.ControlDark };
		private static Color[] pagerButtonHotTrackedGradientDark	= new Color[] { Color.FromArgb(255, 206, 104), SystemColors.Highlight };
		private static Color[] pagerButtonHotTrackedGradientLight	= new Color[] { Color.FromArgb(255, 255, 239), SystemColors.Highlight };
		private static Color[] pagerButtonPressedBorderColor		= new Color[] { Color.FromArgb(194, 155, 41), SystemColors.ControlDark };
		private static Color[] pagerButtonPressedGradientDark		= new Color[] { Color.FromArgb(245, 187, 86), SystemColors.Highlight };
		private static Color[] pagerButtonPressedGradientLight		= new Color[] { Color.FromArgb(242, 241, 175), SystemColors.Highlight };
		private static Color[] popupGalleryControlBorderColor		= new Color[] { Color.FromArgb(132, 146, 166), SystemColors.ControlDark };
		/// <summary>
		/// The filter-bar border is a near-white 245,245,245 in the scheme but
		/// SystemColors.ControlText under high contrast, so it becomes a strong outline in that
		/// mode.
		/// </summary>
		private static Color[] popupGalleryFilterBarBorderColor		= new Color[] { Color.FromArgb(245, 245, 245), SystemColors.ControlText };
		private static Color[] popupGalleryFilterBarForeColor		= new Color[] { Color.FromArgb(51, 51, 51), SystemColors.ControlText };
		private static Color[] popupGalleryFilterBarGradientDark	= new Color[] { Color.FromArgb(195, 218, 241), SystemColors.Control };
		private static Color[] popupGalleryFilterBarGradientLight	= new Color[] { Color.FromArgb(221, 231, 244), SystemColors.Control };
		private static Color[] popupGalleryFilterBarHotTrackedForeColor = new Color[] { Color.FromArgb(76, 96, 122), SystemColors.HighlightText };
		private static Color[] popupGalleryFilterBarHotTrackedGradientDark = new Color[] { Color.FromArgb(163, 198, 233), SystemColors.Highlight };
		private static Color[] popupGalleryFilterBarHotTrackedGradientLight = new Color[] { Color.FromArgb(193, 216, 241), SystemColors.Highlight };
		private static Color[] popupGalleryGroupAreaBackColor		= new Color[] { Color.FromArgb(252, 252, 252), SystemColors.Menu };
		private static Color[] popupGalleryGroupHeaderBackColor		= new Color[] { Color.FromArgb(235, 242, 247), SystemColors.ControlDark };
		/// <summary>
		/// Both popup-gallery group-header border colours are transparent under high contrast, so
		/// the header edge relies on its back colour in that mode.
		/// </summary>
		private static Color[] popupGalleryGroupHeaderBorderColor	= new Color[] { Color.White, Color.Transparent };
		private static Color[] popupGalleryGroupHeaderBorderColor2	= new Color[] { Color.FromArgb(207, 219, 235), Color.Transparent };
		private static Color[] popupGalleryGroupHeaderForeColor		= new Color[] { Color.FromArgb(72, 96, 122), SystemColors.MenuText };
		private static Color[] popupGalleryItemForeColor			= new Color[] { Color.FromArgb(37, 66, 100), SystemColors.MenuText };
		private static Color[] popupGalleryItemHotTrackedBorderColor = new Color[] { Color.FromArgb(255, 183, 0), SystemColors.HighlightText };
		private static Color[] popupGalleryItemHotTrackedGradientDark = new Color[] { Color.FromArgb(255, 206, 105), SystemColors.Highlight };
		private static Color[] popupGalleryItemHotTrackedGradientLight = new Color[] { Color.FromArgb(255, 234, 166), SystemColors.Highlight };
		private static Color[] popupGalleryItemHotTrackedSelectedBorderColor = new Color[] { Color.FromArgb(194, 146, 59), SystemColors.HighlightText };
		private static Color[] popupGalleryItemHotTrackedSelectedGradientDark = new Color[] { Color.FromArgb(255, 206, 105), SystemColors.Highlight };
		private static Color[] popupGalleryItemHotTrackedSelectedGradientLight = new Color[] { Color.FromArgb(255, 233, 164), SystemColors.Highlight };
		private static Color[] popupGalleryItemPressedBorderColor	= new Color[] { Color.FromArgb(194, 155, 41), SystemColors.ControlDark };
		private static Color[] popupGalleryItemPressedGradientDark	= new Color[] { Color.FromArgb(245, 187, 86), SystemColors.Highlight };
		private static Color[] popupGalleryItemPressedGradientLight	= new Color[] { Color.FromArgb(243, 223, 151), SystemColors.Highlight };
		private static Color[] popupGalleryItemSelectedBorderColor	= new Color[] { Color.FromArgb(194, 155, 41), Color.Transparent };
		private static Color[] popupGalleryItemSelectedGradientDark = new Color[] { Color.FromArgb(255, 196, 93), SystemColors.Highlight };
		private static Color[] popupGalleryItemSelectedGradientLight = new Color[] { Color.FromArgb(255, 215, 128), SystemColors.Highlight };
		private static Color[] popupGalleryPreviewItemAreaBackColor = new Color[] { Color.FromArgb(243, 247, 252), SystemColors.Menu };
		private static Color[] popupGalleryPreviewItemAreaHotTrackedBackColor = new Color[] { Color.White, SystemColors.Menu };
		private static Color[] popupGalleryResizeHandleBorderColor	= new Color[] { Color.FromArgb(186, 201, 219), SystemColors.ControlDark };
		private static Color[] popupGalleryResizeHandleGradientDark = new Color[] { Color.FromArgb(223, 234, 249), SystemColors.Menu };
		private static Color[] popupGalleryResizeHandleGradientLight = new Color[] { Color.FromArgb(233, 239, 249), SystemColors.Menu };
		private static Color[] popupMenuBorder						= new Color[] { Color.FromArgb(132, 146, 166), SystemColors.MenuText };
		private static Color[] popupMenuScrollItemBorder			= new Color[] { Color.FromArgb(171, 188, 211), SystemColors.ControlDark };
		private static Color[] popupMenuScrollItemGradientDark		= new Color[] { Color.FromArgb(221, 231, 247), SystemColors.Control };
		private static Color[] popupMenuScrollItemGradientLight		= new Color[] { Color.FromArgb(245, 255, 255), SystemColors.Control };
		private static Color[] popupMenuScrollItemHotTrackedBorder	= new Color[] { Color.FromArgb(255, 183, 0), SystemColors.ControlText };
		private static Color[] popupMenuScrollItemHotTrackedGradientDark = new Color[] { Color.FromArgb(255, 206, 105), SystemColors.Highlight };
		private static Color[] popupMenuScrollItemHotTrackedGradientLight = new Color[] { Color.FromArgb(255, 238, 148), SystemColors.Highlight };
		private static Color[] popupMenuScrollItemPressedBorder		= new Color[] { Color.FromArgb(194, 155, 41), SystemColors.ControlDark };
		private static Color[] popupMenuScrollItemPressedGradientDark = new Color[] { Color.FromArgb(245, 187, 86), SystemColors.Highlight };
		private static Color[] popupMenuScrollItemPressedGradientLight = new Color[] { Color.FromArgb(243, 222, 113), SystemColors.Highlight };
		/// <summary>
		/// The open popup tool uses the named Color.Black for text in the scheme and
		/// SystemColors.HighlightText under high contrast, matching the Highlight fill of the two
		/// gradient fields after it.
		/// </summary>
		private static Color[] popupMenuToolOpenForecolor			= new Color[] { Color.Black, SystemColors.HighlightText };
		private static Color[] popupMenuToolOpenGradientDark		= new Color[] { Color.FromArgb(255, 196, 93), SystemColors.Highlight };
		private static Color[] popupMenuToolOpenGradientLight		= new Color[] { Color.FromArgb(255, 209, 120), SystemColors.Highlight };
		private static Color[] pressedGradientDark					= new Color[] { Color.FromArgb(245, 187, 86), SystemColors.Highlight };
		private static Color[] pressedGradientLight					= new Color[] { Color.FromArgb(242, 241, 178), SystemColors.Highlight };
		private static Color[] quickCustomizeForecolor				= new Color[] { Color.FromArgb(75, 104, 136), SystemColors.ControlText };
		private static Color[] quickCustomizeGradientDark			= new Color[] { Color.FromArgb(223, 233, 245), SystemColors.Control };
		private static Color[] quickCustomizeGradientLight			= new Color[] { Color.FromArgb(209, 218, 231), SystemColors.Control };
		private static Color[] quickCustomizeOpenFloating			= new Color[] { Color.FromArgb(255, 198, 98), SystemColors.Highlight };
		private static Color[] quickCustomizeOpenGradientDark		= new Color[] { Color.FromArgb(255, 198, 98), SystemColors.Highlight };
		private static Color[] quickCustomizeOpenGradientLight		= new Color[] { Color.FromArgb(255, 215, 129), SystemColors.Highlight };
		private static Color[] ribbonCaptionAreaBackColor			= new Color[] { Color.FromArgb(223, 233, 245), SystemColors.Control };
		private static Color[] ribbonCaptionAreaForeColor			= new Color[] { Color.Black, SystemColors.ControlText };
		private static Color[] ribbonGroupButtonBorderColor			= new Color[] { Color.FromArgb(176, 191, 211), SystemColors.ControlDark };
		private static Color[] ribbonGroupButtonBorderColor2		= new Color[] { Color.FromArgb(247, 250, 253), SystemColors.ControlLightLight };
		private static Color[] ribbonGroupButtonForeColor			= new Color[] { Color.FromArgb(30, 57, 91), SystemColors.ControlText };
		private static Color[] ribbonGroupButtonGradientDark		= new Color[] { Color.FromArgb(218, 229, 241), SystemColors.Control };
		private static Color[] ribbonGroupButtonGradientLight		= new Color[] { Color.FromArgb(222, 232, 245), SystemColors.Control };
		private static Color[] ribbonGroupButtonHotTrackedBorderColor = new Color[] { Color.FromArgb(168, 184, 207), SystemColors.HighlightText };
		private static Color[] ribbonGroupButtonHotTrackedBorderColor2 = new Color[] { Color.FromArgb(251, 253, 255), SystemColors.HighlightText };
		private static Color[] ribbonGroupButtonHotTrackedGradientDark = new Color[] { Color.FromArgb(225, 237, 248), SystemColors.Highlight };
		private static Color[] ribbonGroupButtonHotTrackedGradientLight = new Color[] { Color.FromArgb(226, 237, 247), SystemColors.Highlight };
		private static Color[] ribbonGroupButtonPressedBorderColor	= new Color[] { Color.FromArgb(134, 157, 186), SystemColors.ControlDark };
		private static Color[] ribbonGroupButtonPressedBorderColor2	= new Color[] { Color.FromArgb(201, 214, 227), SystemColors.ControlDark };
		private static Color[] ribbonGroupButtonPressedGradientDark	= new Color[] { Color.FromArgb(195, 208, 223), SystemColors.Highlight };
		private static Color[] ribbonGroupButtonPressedGradientLight = new Color[] { Color.FromArgb(208, 221, 236), SystemColors.Highlight };
		private static Color[] ribbonGroupDropDownBorderColor		= new Color[] { Color.FromArgb(159, 174, 194), SystemColors.ControlDark };
		private static Color[] ribbonGroupDropDownGradientDark		= new Color[] { Color.FromArgb(229, 240, 251), SystemColors.Control };
		private static Color[] ribbonGroupDropDownGradientLight		= new Color[] { Color.FromArgb(251, 253, 255), SystemColors.Control };
		private static Color[] ribbonGroupSeparator					= new Color[] { Color.FromArgb(165, 183, 208), SystemColors.ControlDark };
		/// <summary>
		/// White at alpha 120, about 47% opacity, used as a soft edge beside ribbonGroupSeparator.
		/// It is Color.Transparent under high contrast, leaving only the opaque separator.
		/// </summary>
		private static Color[] ribbonGroupSeparatorBorderColor		= new Color[] { Color.FromArgb(120, Color.White), Color.Transparent };
		private static Color[] ribbonQATBottomBackColor				= new Color[] { Color.FromArgb(223, 233, 245), SystemColors.Control };
		private static Color[] ribbonQATBottomBorderColor			= new Color[] { Color.FromArgb(178, 191, 210), SystemColors.ControlDark };
		private static Color[] ribbonQATGlyphDark					= new Color[] { Color.Black, SystemColors.ControlText };
		/// <summary>
		/// Light glyph colour for the quick access toolbar. It is transparent under high contrast,
		/// so the glyph is drawn only with the ControlText of ribbonQATGlyphDark.
		/// </summary>
		private static Color[] ribbonQATGlyphLight					= new Color[] { Color.FromArgb(184, 218, 246), Color.Transparent };
		/// <summary>
		/// Another reversed pair: the scheme entry is Color.Transparent, while high contrast
		/// returns opaque SystemColors.Control, so the top toolbar area gets a solid fill only in
		/// high contrast.
		/// </summary>
		private static Color[] ribbonQATTopBackColor				= new Color[] { Color.Transparent, SystemColors.Control };
		private static Color[] ribbonTabAreaBackColorGradientDark	= new Color[] { Color.FromArgb(220, 231, 245), SystemColors.Control };
		private static Color[] ribbonTabAreaBackColorGradientLight	= new Color[] { Color.FromArgb(246, 251, 255), SystemColors.Control };
		private static Color[] scrollbarBorderColor					= new Color[] { Color.FromArgb(235, 237, 239), SystemColors.ControlLight };
		private static Color[] scrollbarButtonForeColor				= new Color[] { Color.FromArgb(51, 60, 84), SystemColors.WindowText };
		private static Color[] scrollbarButtonForeColorDisabled		= new Color[] { Color.FromArgb(153, 166, 198), SystemColors.ControlDark };
		private static Color[] scrollbarButtonPressedBorderColor	= new Color[] { Color.FromArgb(24, 89, 138), SystemColors.ControlDark };
		private static Color[] scrollbarButtonPressedGradientDark	= new Color[] { Color.FromArgb(102, 186, 221), SystemColors.Control };
		private static Color[] scrollbarButtonPressedGradientLight	= new Color[] { Color.FromArgb(138, 212, 243), SystemColors.Control };
		/// <summary>
		/// White at alpha 30, about 12% opacity, a faint inner highlight for a pressed scrollbar
		/// button. It disappears under high contrast.
		/// </summary>
		private static Color[] scrollbarButtonPressedInnerBorderColor = new Color[] { Color.FromArgb(30, Color.White), Color.Transparent };
		private static Color[] scrollbarButtonHotTrackedBorderColor	= new Color[] { Color.FromArgb(60, 127, 177), SystemColors.ControlLight };
		private static Color[] scrollbarButtonHotTrackedGradientDark = new Color[] { Color.FromArgb(156, 202, 227), SystemColors.Control };
		private static Color[] scrollbarButtonHotTrackedGradientLight = new Color[] { Color.FromArgb(166, 215, 241), SystemColors.Control };
		/// <summary>
		/// White at alpha 100 (about 39%) in the scheme, but an opaque SystemColors.MenuText under
		/// high contrast. Unlike the pressed inner border, this one stays visible in that mode.
		/// </summary>
		private static Color[] scrollbarButtonHotTrackedInnerBorderColor = new Color[] { Color.FromArgb(100, Color.White), SystemColors.MenuText };
		private static Color[] scrollbarButtonScrollbarHotTrackedBorderColor = new Color[] { Color.FromArgb(151, 151, 151), SystemColors.ControlLight };
		private static Color[] scrollbarButtonScrollbarHotTrackedGradientDark = new Color[] { Color.FromArgb(207, 208, 210), SystemColors.Control };
		private static Color[] scrollbarButtonScrollbarHotTrackedGradientLight = new Color[] { Color.FromArgb(215, 215, 218), SystemColors.Control };
		private static Color[] scrollbarThumbBorderColor			= new Color[] { Color.FromArgb(151, 151, 151), SystemColors.ControlText };
		private static Color[] scrollbarThumbGradientDark			= new Color[] { Color.FromArgb(192, 192, 196), SystemColors.Control };
		private static Color[] scrollbarThumbGradientLight			= new Color[] { Color.FromArgb(217, 218, 220), SystemColors.Control };
		private static Color[] scrollBarTrackBackColor				= new Color[] { Color.FromArgb(238, 238, 239), SystemColors.Control };
		private static Color[] scrollBarTrackPressedGradientDark	= new Color[] { Color.FromArgb(204, 204, 204), SystemColors.Control };
		private static Color[] scrollBarTrackPressedGradientLight	= new Color[] { Color.FromArgb(219, 219, 219), SystemColors.Control };
		private static Color[] selectedTabForeColor					= new Color[] { Color.FromArgb(21, 66, 139), SystemColors.HighlightText };
		private static Color[] separatorDark						= new Color[] { Color.FromArgb(166, 185, 206), SystemColors.ControlDark };
		/// <summary>
		/// White in the scheme and transparent in high contrast. With separatorDark it forms a
		/// two-line separator that collapses to the single dark line when high contrast is on.
		/// </summary>
		private static Color[] separatorLight						= new Color[] { Color.White, Color.Transparent };
		private static Color[] tabBorderColor						= new Color[] { Color.FromArgb(186, 201, 219), SystemColors.ControlDark };
		private static Color[] tabForeColor							= new Color[] { Color.FromArgb(30, 57, 91), SystemColors.ControlText };
		private static Color[] tabHotTrackedBorderColor				= new Color[] { Color.FromArgb(255, 183, 0), Color.Transparent };
		private static Color[] tabHotTrackedBorderColorLight		= new Color[] { Color.FromArgb(218, 193, 118), Color.Transparent };
		private static Color[] tabNonSelectedHotTrackedBackColor	= new Color[] { Color.FromArgb(234, 240, 249), SystemColors.Highlight };
		private static Color[] tabSelectedBackColor					= new Color[] { Color.FromArgb(251, 253, 255), SystemColors.Highlight };
		private static Color[] tabSelectedBorderColor				= new Color[] { Color.FromArgb(186, 201, 219), SystemColors.HighlightText };
		private static Color[] taskPaneActiveCaptionDark			= new Color[] { Color.FromArgb(212, 219, 237), SystemColors.Control };
		private static Color[] taskPaneActiveCaptionLight			= new Color[] { Color.FromArgb(225, 230, 246), SystemColors.Control };
		private static Color[] taskPaneBorder						= new Color[] { Color.FromArgb(132, 146, 166), SystemColors.ControlDark };
		private static Color[] taskPaneContentArea					= new Color[] { Color.FromArgb(223, 233, 245), SystemColors.Control };
		private static Color[] taskPaneNavigationArea				= new Color[] { Color.FromArgb(212, 219, 237), SystemColors.Control };
		private static Color[] taskPaneNavigationToolSeparatorDark	= new Color[] { Color.FromArgb(123, 164, 224), SystemColors.ControlDark };
		private static Color[] taskPaneNavigationToolSeparatorLight	= new Color[] { Color.FromArgb(203, 225, 252), Color.Transparent };
		private static Color[] taskPaneScrollButton					= new Color[] { Color.FromArgb(227, 241, 254), SystemColors.Control };
		private static Color[] taskPaneScrollButtonBorder			= new Color[] { Color.FromArgb(171, 188, 211), SystemColors.ControlDark };
		private static Color[] tearawayStrip						= new Color[] { Color.FromArgb(235, 242, 247), SystemColors.ControlDark };
		/// <summary>
		/// The three toolbar corner shadow colours are all transparent under high contrast, so no
		/// corner shading appears in that mode.
		/// </summary>
		private static Color[] toolbarCornerShadowDark				= new Color[] { Color.FromArgb(222, 232, 244), Color.Transparent };
		private static Color[] toolbarCornerShadowLight				= new Color[] { Color.FromArgb(223, 233, 245), Color.Transparent };
		private static Color[] toolbarCornerShadowMedium			= new Color[] { Color.FromArgb(210, 219, 232), Color.Transparent };
		private static Color[] toolbarGradientDark					= new Color[] { Color.FromArgb(209, 218, 231), SystemColors.Control };
		private static Color[] toolbarGradientLight					= new Color[] { Color.FromArgb(247, 251, 255), SystemColors.Control };
		private static Color[] toolbarUnderline						= new Color[] { Color.FromArgb(159, 174, 194), SystemColors.ControlDark };
		/// <summary>
		/// toolBorder and toolBorderMouseDown share the scheme value 194,155,41. They differ only
		/// in high contrast, where this one is Transparent and the mouse-down border is
		/// SystemColors.ControlDark.
		/// </summary>
		private static Color[] toolBorder							= new Color[] { Color.FromArgb(194, 155, 41), Color.Transparent };
		private static Color[] toolBorderMouseDown					= new Color[] { Color.FromArgb(194, 155, 41), SystemColors.ControlDark };
		private static Color[] toolBorderHighlight					= new Color[] { Color.FromArgb(255, 183, 0), SystemColors.HighlightText };
		private static Color[] toolDisabledForecolor				= new Color[] { Color.FromArgb(141, 141, 141), SystemColors.GrayText };
		/// <summary>
		/// Backs the ToolForecolor property. The field name capitalises ForeColor and the property
		/// name does not, so search for both spellings when renaming.
		/// </summary>
		private static Color[] toolForeColor						= new Color[] { Color.FromArgb(30, 57, 91), SystemColors.ControlText };
		private static Color[] toolHighlightForecolor				= new Color[] { Color.FromArgb(30, 57, 91), SystemColors.HighlightText };
		private static Color[] toolHighlightPressedForecolor		= new Color[] { Color.FromArgb(30, 57, 91), SystemColors.HighlightText };
		private static Color[] toolTipBorder						= new Color[] { Color.FromArgb(118, 118, 118), SystemColors.InfoText };
		private static Color[] toolTipForecolor						= new Color[] { Color.FromArgb(74, 76, 79), SystemColors.InfoText };
		private static Color[] toolTipGradientDark					= new Color[] { Color.FromArgb(231, 238, 247), SystemColors.Info };
		private static Color[] toolTipGradientLight					= new Color[] { Color.FromArgb(253, 253, 254), SystemColors.Info };
		private static Color[] officeNavBarBackColor				= new Color[] { Color.FromArgb(247, 251, 255), SystemColors.Control };
		private static Color[] officeNavBarBackColor2				= new Color[] { Color.FromArgb(209, 218, 231), SystemColors.Control };
		/// <summary>
		/// Under high contrast the navigation-bar border and the selected, hot-tracked and pressed
		/// item borders are all Color.Transparent; the item fills use SystemColors.Highlight.
		/// </summary>
		private static Color[] officeNavBarBorderColor				= new Color[] { Color.FromArgb(185, 201, 220), Color.Transparent };
		private static Color[] officeNavBarForeColor				= new Color[] { Color.FromArgb(30, 57, 91), SystemColors.ControlText };
		private static Color[] officeNavBarItemSelectedBackColor	= new Color[] { Color.FromArgb(255, 196, 93), SystemColors.Highlight };
		private static Color[] officeNavBarItemSelectedBackColor2	= new Color[] { Color.FromArgb(255, 209, 120), SystemColors.Highlight };
		private static Color[] officeNavBarItemSelectedBorderColor	= new Color[] { Color.FromArgb(194, 155, 41), Color.Transparent };
		private static Color[] officeNavBarItemHotTrackedBackColor	= new Color[] { Color.FromArgb(255, 206, 105), SystemColors.Highlight };
		private static Color[] officeNavBarItemHotTrackedBackColor2	= new Color[] { Color.FromArgb(255, 255, 238), SystemColors.Highlight };
		private static Color[] officeNavBarItemHotTrackedBorderColor = new Color[] { Color.FromArgb(255, 183, 0), Color.Transparent };
		private static Color[] officeNavBarItemPressedBackColor		= new Color[] { Color.FromArgb(245, 187, 86), SystemColors.Highlight };
		private static Color[] officeNavBarItemPressedBackColor2	= new Color[] { Color.FromArgb(242, 241, 178), SystemColors.Highlight };
		private static Color[] officeNavBarItemPressedBorderColor	= new Color[] { Color.FromArgb(194, 155, 41), Color.Transparent };
		private static Color[] officeNavBarPeekBackColor			= new Color[] { Color.White, SystemColors.Window };
		private static Color[] officeNavBarPeekBorderColor			= new Color[] { Color.FromArgb(184, 200, 219), SystemColors.ControlText };
		private static Color[] officeNavBarMenuBackColor			= new Color[] { Color.White, SystemColors.Menu };
		private static Color[] officeNavBarMenuForeColor			= new Color[] { Color.Black, SystemColors.MenuText };
		private static Color[] officeNavBarMenuBorderColor			= new Color[] { Color.FromArgb(133, 147, 167), SystemColors.ActiveBorder };
		private static Color[] officeNavBarMenuSeparatorColor		= new Color[] { Color.FromArgb(161, 161, 161), SystemColors.MenuText };
		/// <summary>
		/// Both ends of the hot-tracked menu item fill are SystemColors.MenuHighlight under high
		/// contrast, so any blend between them is one colour in that mode.
		/// </summary>
		private static Color[] officeNavBarHotTrackedMenuItemBackColor = new Color[] { Color.FromArgb(255, 206, 106), SystemColors.MenuHighlight };
		private static Color[] officeNavBarHotTrackedMenuItemBackColor2 = new Color[] { Color.FromArgb(255, 242, 202), SystemColors.MenuHighlight };
		private static Color[] officeNavBarHotTrackedMenuItemForeColor = new Color[] { Color.Black, SystemColors.MenuText };
		private static Color[] officeNavBarHotTrackedMenuItemBorderColor = new Color[] { Color.FromArgb(255, 184, 2), SystemColors.ActiveBorder };
		/// <summary>
		/// Both entries are transparent, so this second border has no visible effect in either
		/// mode.
		/// </summary>
		private static Color[] officeNavBarHotTrackedMenuItemBorderColor2	= new Color[] { Color.Transparent, Color.Transparent };

		/// <summary>
		/// Holds the shared instance once Colors has been read. It is null until that first read,
		/// and this class never resets it.
		/// </summary>
		private static ScenicRibbonColorTable colors;
		
		#region Constructor
		
		// The constructor is private since the instance should be accessed via ScenicRibbonColorTable.Colors.
		private ScenicRibbonColorTable( )
		{
		}

		#endregion //Constructor

		#region Properties

		#region Overrides

		#region AddRemoveHighlight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color AddRemoveHighlight
		{
			// Scheme trace: IsHighContrast false gives index 0 and returns opaque 255,209,120.
			// High contrast gives index 1 and returns SystemColors.Highlight.
			get { return addRemoveHighlight[this.CurrentThemeIndex]; }
		}

		#endregion //AddRemoveHighlight

		#region AddRemoveOpenHighlight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color AddRemoveOpenHighlight
		{
			// Returns the same values as AddRemoveHighlight in both modes (255,209,120 or
			// SystemColors.Highlight), read from its own array.
			get { return addRemoveOpenHighlight[this.CurrentThemeIndex]; }
		}

		#endregion //AddRemoveOpenHighlight

		#region CurrentThemeIndex

		/// <summary>
		/// Returns an index which can be used to access the 'current' color
		/// </summary>
		protected override int CurrentThemeIndex
		{
			get
			{
				// The index is recomputed on every colour read with nothing cached, so toggling
				// high contrast changes the very next value returned without rebuilding the
				// singleton. Only the two values 0 and 1 can come back, which is why every array
				// needs exactly those two slots.
				return Utilities.IsHighContrast ? HighContrastIndex : ScenicIndex;
			}
		}

		#endregion //CurrentThemeIndex

		#region DockAreaGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color DockAreaGradientDark
		{
			// Returns 223,233,245 with index 0 and SystemColors.Control with index 1.
			// DockAreaGradientLight returns the same pair.
			get { return dockAreaGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //DockAreaGradientDark

		#region DockAreaGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color DockAreaGradientLight
		{
			// Equal to DockAreaGradientDark in both modes, so a gradient built from the pair is a
			// flat fill.
			get { return dockAreaGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //DockAreaGradientLight

		#region DropDownResizeAreaHandleBackGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color DropDownResizeAreaHandleBackGradientDark
		{
			// Scheme 213,222,234, the darker end against
			// DropDownResizeAreaHandleBackGradientLight's 246,250,254; high contrast returns
			// SystemColors.Control.
			get { return dropDownResizeAreaHandleBackGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //DropDownResizeAreaHandleBackGradientDark

		#region DropDownResizeAreaHandleBackGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color DropDownResizeAreaHandleBackGradientLight
		{
			// Scheme 246,250,254; with index 1 it returns SystemColors.Control, the same as the
			// dark end.
			get { return dropDownResizeAreaHandleBackGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //DropDownResizeAreaHandleBackGradientLight

		#region DropDownResizeAreaHandleBorderColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color DropDownResizeAreaHandleBorderColor
		{
			// Scheme 132,146,166. Under high contrast it returns SystemColors.Control, equal to
			// the back gradient, so the border blends into the fill in that mode.
			get { return dropDownResizeAreaHandleBorderColor[this.CurrentThemeIndex]; }
		}

		#endregion //DropDownResizeAreaHandleBorderColor

		#region DropDownResizeAreaHandleForeColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color DropDownResizeAreaHandleForeColor
		{
			// Scheme 160,160,160; high contrast returns SystemColors.ControlDark, which stays
			// distinct from the Control-coloured handle background.
			get { return dropDownResizeAreaHandleForeColor[this.CurrentThemeIndex]; }
		}

		#endregion //DropDownResizeAreaHandleForeColor

		#region DropdownResizeGrabHandleDarkSquare

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color DropdownResizeGrabHandleDarkSquare
		{
			// Returns 160,160,160 or SystemColors.ControlDark; same scheme value as
			// GrabHandleDarkSquare but a different high-contrast colour.
			get { return dropdownResizeGrabHandleDarkSquare[this.CurrentThemeIndex]; }
		}

		#endregion //DropdownResizeGrabHandleDarkSquare

		#region DropdownResizeGrabHandleLightSquare

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color DropdownResizeGrabHandleLightSquare
		{
			// Returns 255,255,255 or SystemColors.ControlLightLight. FromArgb(255,255,255) is not
			// the named Color.White, so == against Color.White is false.
			get { return dropdownResizeGrabHandleLightSquare[this.CurrentThemeIndex]; }
		}

		#endregion //DropdownResizeGrabHandleLightSquare

		#region FloatingControlContainerToolbar

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color FloatingControlContainerToolbar
		{
			// Scheme 223,233,245; high contrast returns SystemColors.ControlDark rather than
			// Control.
			get { return floatingControlContainerToolbar[this.CurrentThemeIndex]; }
		}

		#endregion //FloatingControlContainerToolbar

		#region FloatingToolbarCaption

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color FloatingToolbarCaption
		{
			// Scheme 235,242,247; index 1 returns SystemColors.ControlDark, the same system colour
			// as FloatingControlContainerToolbar.
			get { return floatingToolbarCaption[this.CurrentThemeIndex]; }
		}

		#endregion //FloatingToolbarCaption

		#region FloatingToolbarCaptionText

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color FloatingToolbarCaptionText
		{
			// Scheme 76,96,122 on the light caption; high contrast returns
			// SystemColors.ControlLightLight against the ControlDark caption, keeping the text
			// visible.
			get { return floatingToolbarCaptionText[this.CurrentThemeIndex]; }
		}

		#endregion //FloatingToolbarCaptionText

		#region GrabHandleDarkSquare

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color GrabHandleDarkSquare
		{
			// Scheme 160,160,160; high contrast returns SystemColors.ControlText.
			get { return grabHandleDarkSquare[this.CurrentThemeIndex]; }
		}

		#endregion //GrabHandleDarkSquare

		#region GrabHandleLightSquare

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color GrabHandleLightSquare
		{
			// Scheme 255,255,255; high contrast returns Color.Transparent (alpha 0), so the light
			// squares draw nothing in that mode.
			get { return grabHandleLightSquare[this.CurrentThemeIndex]; }
		}

		#endregion //GrabHandleLightSquare

		#region HighlightMouseDownGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color HighlightMouseDownGradientDark
		{
			// Scheme 245,187,86; index 1 returns SystemColors.Highlight, as do all the highlight
			// and pressed gradients that follow.
			get { return highlightMouseDownGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //HighlightMouseDownGradientDark

		#region HighlightMouseDownGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color HighlightMouseDownGradientLight
		{
			// Scheme 242,241,178, paired with HighlightMouseDownGradientDark; both return
			// SystemColors.Highlight under high contrast.
			get { return highlightMouseDownGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //HighlightMouseDownGradientLight

		#region HighlightNotPressedGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color HighlightNotPressedGradientDark
		{
			// Scheme 255,255,192 with index 0, SystemColors.Highlight with index 1.
			get { return highlightNotPressedGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //HighlightNotPressedGradientDark

		#region HighlightNotPressedGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color HighlightNotPressedGradientLight
		{
			// Scheme 255,206,105. Note this value is darker than HighlightNotPressedGradientDark's
			// 255,255,192; callers take each end as returned.
			get { return highlightNotPressedGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //HighlightNotPressedGradientLight

		#region HighlightNotPressedTaskPaneNavigationAreaButton

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color HighlightNotPressedTaskPaneNavigationAreaButton
		{
			// Scheme 255,255,238; high contrast returns SystemColors.Highlight.
			get { return highlightNotPressedTaskPaneNavigationAreaButton[this.CurrentThemeIndex]; }
		}

		#endregion //HighlightNotPressedTaskPaneNavigationAreaButton

		#region HighlightPopupMenuItem

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color HighlightPopupMenuItem
		{
			// Scheme 255,231,162; high contrast returns SystemColors.Highlight.
			get { return highlightPopupMenuItem[this.CurrentThemeIndex]; }
		}

		#endregion //HighlightPopupMenuItem

		#region HighlightPressedGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color HighlightPressedGradientDark
		{
			// Scheme 240,224,137; index 1 returns SystemColors.Highlight.
			get { return highlightPressedGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //HighlightPressedGradientDark

		#region HighlightPressedGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color HighlightPressedGradientLight
		{
			// Scheme 253,252,248, nearly white; high contrast returns SystemColors.Highlight.
			get { return highlightPressedGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //HighlightPressedGradientLight

		#region HighlightPressedTaskPaneNavigationAreaButton

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color HighlightPressedTaskPaneNavigationAreaButton
		{
			// Scheme 242,241,178, equal to HighlightMouseDownGradientLight but from its own array;
			// high contrast returns SystemColors.Highlight.
			get { return highlightPressedTaskPaneNavigationAreaButton[this.CurrentThemeIndex]; }
		}

		#endregion //HighlightPressedTaskPaneNavigationAreaButton

		#region HighlightQuickCustomizeFloating

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color HighlightQuickCustomizeFloating
		{
			// Scheme 255,224,130; index 1 returns SystemColors.Highlight.
			get { return highlightQuickCustomizeFloating[this.CurrentThemeIndex]; }
		}

		#endregion //HighlightQuickCustomizeFloating

		#region HighlightQuickCustomizeGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color HighlightQuickCustomizeGradientDark
		{
			// Scheme 255,219,120; high contrast returns SystemColors.Highlight.
			get { return highlightQuickCustomizeGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //HighlightQuickCustomizeGradientDark

		#region HighlightQuickCustomizeGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color HighlightQuickCustomizeGradientLight
		{
			// Scheme 255,250,196; high contrast returns SystemColors.Highlight, equal to the dark
			// end.
			get { return highlightQuickCustomizeGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //HighlightQuickCustomizeGradientLight

		#region HighlightTaskPaneScrollButton

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color HighlightTaskPaneScrollButton
		{
			// Scheme 255,224,130; high contrast returns SystemColors.Highlight.
			get { return highlightTaskPaneScrollButton[this.CurrentThemeIndex]; }
		}

		#endregion //HighlightTaskPaneScrollButton

		#region HighlightTaskPaneScrollButtonBorder

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color HighlightTaskPaneScrollButtonBorder
		{
			// Scheme 242,149,54; high contrast returns SystemColors.HighlightText so the border
			// contrasts with the Highlight fill from HighlightTaskPaneScrollButton.
			get { return highlightTaskPaneScrollButtonBorder[this.CurrentThemeIndex]; }
		}

		#endregion //HighlightTaskPaneScrollButtonBorder

		#region MainMenuBarGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color MainMenuBarGradientDark
		{
			// Scheme 220,231,245; index 1 returns SystemColors.Control.
			get { return mainMenuBarGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //MainMenuBarGradientDark

		#region MainMenuBarGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color MainMenuBarGradientLight
		{
			// Scheme 247,251,255; high contrast returns SystemColors.Control, equal to the dark
			// end.
			get { return mainMenuBarGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //MainMenuBarGradientLight

		#region MainMenuToolDisabledForecolor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color MainMenuToolDisabledForecolor
		{
			// Scheme 141,141,141; high contrast returns SystemColors.GrayText.
			get { return mainMenuToolDisabledForecolor[this.CurrentThemeIndex]; }
		}

		#endregion //MainMenuToolDisabledForecolor

		#region MainMenuToolForecolor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color MainMenuToolForecolor
		{
			// Returns the named Color.Black or SystemColors.ControlText. Both are known colours,
			// so compare results with ToArgb() rather than ==.
			get { return mainMenuToolForecolor[this.CurrentThemeIndex]; }
		}

		#endregion //MainMenuToolForecolor

		#region MainMenuToolHighlightForecolor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color MainMenuToolHighlightForecolor
		{
			// Returns Color.Black or SystemColors.Highlight.
			get { return mainMenuToolHighlightForecolor[this.CurrentThemeIndex]; }
		}

		#endregion //MainMenuToolHighlightForecolor

		#region MainMenuToolHighlightPressedForecolor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color MainMenuToolHighlightPressedForecolor
		{
			// Same pair as MainMenuToolHighlightForecolor, read from a separate array.
			get { return mainMenuToolHighlightPressedForecolor[this.CurrentThemeIndex]; }
		}

		#endregion //MainMenuToolHighlightPressedForecolor

		#region MenuExpandButtonGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color MenuExpandButtonGradientDark
		{
			// Scheme 221,231,247; high contrast returns SystemColors.Control.
			get { return menuExpandButtonGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //MenuExpandButtonGradientDark

		#region MenuExpandButtonGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color MenuExpandButtonGradientLight
		{
			// Scheme 245,255,255; high contrast returns SystemColors.Control.
			get { return menuExpandButtonGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //MenuExpandButtonGradientLight

		#region MenuIconAreaGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color MenuIconAreaGradientDark
		{
			// Scheme 243,247,251 with index 0, SystemColors.Window with index 1.
			get { return menuIconAreaGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //MenuIconAreaGradientDark

		#region MenuIconAreaGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color MenuIconAreaGradientLight
		{
			// Equal to MenuIconAreaGradientDark in both modes, so the icon area gradient has no
			// light/dark difference.
			get { return menuIconAreaGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //MenuIconAreaGradientLight

		#region MenuIconAreaExpandedGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color MenuIconAreaExpandedGradientLight
		{
			// Scheme 220,231,245; high contrast returns SystemColors.Window.
			get { return menuIconAreaExpandedGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //MenuIconAreaExpandedGradientLight

		#region MenuIconAreaExpandedGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color MenuIconAreaExpandedGradientDark
		{
			// Equal to MenuIconAreaExpandedGradientLight in both modes.
			get { return menuIconAreaExpandedGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //MenuIconAreaExpandedGradientDark

		#region MenuItemCheckmark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color MenuItemCheckmark
		{
			// Scheme 255,224,130; high contrast returns SystemColors.ControlText.
			get { return menuItemCheckmark[this.CurrentThemeIndex]; }
		}

		#endregion //MenuItemCheckmark

		#region MenuItemCheckmarkHighlight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color MenuItemCheckmarkHighlight
		{
			// Returns the same pair as MenuItemCheckmark from its own array, so checked items look
			// the same highlighted or not.
			get { return menuItemCheckmarkHighlight[this.CurrentThemeIndex]; }
		}

		#endregion //MenuItemCheckmarkHighlight

		#region MenuDroppedBackColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color MenuDroppedBackColor
		{
			// Scheme 252,252,252; high contrast returns SystemColors.Menu.
			get { return menuDroppedBackColor[this.CurrentThemeIndex]; }
		}

		#endregion //MenuDroppedBackColor

		#region OutlookNavPaneBorder

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneBorder
		{
			// Returns Color.Empty without consulting CurrentThemeIndex, so high contrast makes no
			// difference. Color.Empty has IsEmpty true, unlike Color.Transparent, which is alpha 0
			// over RGB 255,255,255 with IsEmpty false.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneBorder

		#region OutlookNavPaneCollapsedGroupAreaBackColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneCollapsedGroupAreaBackColor
		{
			// Returns Color.Empty in both modes; a caller can detect this with IsEmpty.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneCollapsedGroupAreaBackColor

		#region OutlookNavPaneCollapsedGroupAreaPressedBackColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneCollapsedGroupAreaPressedBackColor
		{
			// Returns Color.Empty regardless of Utilities.IsHighContrast.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneCollapsedGroupAreaPressedBackColor

		#region OutlookNavPaneCollapsedGroupAreaSelectedBackColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneCollapsedGroupAreaSelectedBackColor
		{
			// Color.Empty in both modes; no array backs this property.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneCollapsedGroupAreaSelectedBackColor

		#region OutlookNavPaneCurrentGroupHeaderForecolor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneCurrentGroupHeaderForecolor
		{
			// Color.Empty whatever the theme index; a caller that needs a real colour must check
			// IsEmpty.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneCurrentGroupHeaderForecolor

		#region OutlookNavPaneCurrentGroupHeaderGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneCurrentGroupHeaderGradientLight
		{
			// Returns Color.Empty in both modes.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneCurrentGroupHeaderGradientLight

		#region OutlookNavPaneCurrentGroupHeaderGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneCurrentGroupHeaderGradientDark
		{
			// Returns Color.Empty, the same as its light counterpart, so the pair gives no
			// gradient.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneCurrentGroupHeaderGradientDark

		#region OutlookNavPaneExpansionButtonForeColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonForeColor
		{
			// Color.Empty regardless of high contrast.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneExpansionButtonForeColor

		#region OutlookNavPaneExpansionButtonHotGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonHotGradientLight
		{
			// Returns Color.Empty; CurrentThemeIndex is never read here.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneExpansionButtonHotGradientLight

		#region OutlookNavPaneExpansionButtonHotGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonHotGradientDark
		{
			// Returns Color.Empty; paired with the hot light end, which is also empty.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneExpansionButtonHotGradientDark

		#region OutlookNavPaneExpansionButtonPressedGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonPressedGradientLight
		{
			// Color.Empty in both modes.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneExpansionButtonPressedGradientLight

		#region OutlookNavPaneExpansionButtonPressedGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneExpansionButtonPressedGradientDark
		{
			// Color.Empty, matching the pressed light end.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneExpansionButtonPressedGradientDark

		#region OutlookNavPaneGroupHeaderGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneGroupHeaderGradientLight
		{
			// Returns Color.Empty whatever Utilities.IsHighContrast reports.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneGroupHeaderGradientLight

		#region OutlookNavPaneGroupHeaderGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneGroupHeaderGradientDark
		{
			// Color.Empty, equal to OutlookNavPaneGroupHeaderGradientLight.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneGroupHeaderGradientDark

		#region OutlookNavPaneGroupHeaderForecolor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneGroupHeaderForecolor
		{
			// Returns Color.Empty in both modes.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneGroupHeaderForecolor

		#region OutlookNavPaneHotGroupHeaderGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneHotGroupHeaderGradientLight
		{
			// Color.Empty; no theme lookup.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneHotGroupHeaderGradientLight

		#region OutlookNavPaneHotGroupHeaderGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneHotGroupHeaderGradientDark
		{
			// Returns Color.Empty, the same as the hot light end.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneHotGroupHeaderGradientDark

		#region OutlookNavPaneHotGroupHeaderForecolor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneHotGroupHeaderForecolor
		{
			// Color.Empty regardless of high contrast.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneHotGroupHeaderForecolor

		#region OutlookNavPaneHotLabelItemGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneHotLabelItemGradientLight
		{
			// Returns Color.Empty in both modes.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneHotLabelItemGradientLight

		#region OutlookNavPaneHotLabelItemGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneHotLabelItemGradientDark
		{
			// Color.Empty, matching OutlookNavPaneHotLabelItemGradientLight.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneHotLabelItemGradientDark

		#region OutlookNavPaneHotOverflowButtonGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneHotOverflowButtonGradientLight
		{
			// Returns Color.Empty without reading CurrentThemeIndex.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneHotOverflowButtonGradientLight

		#region OutlookNavPaneHotOverflowButtonGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneHotOverflowButtonGradientDark
		{
			// Color.Empty, the same as the hot overflow light end.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneHotOverflowButtonGradientDark

		#region OutlookNavPaneHotSelectedGroupHeaderGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneHotSelectedGroupHeaderGradientLight
		{
			// Returns Color.Empty in both modes.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneHotSelectedGroupHeaderGradientLight

		#region OutlookNavPaneHotSelectedGroupHeaderGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneHotSelectedGroupHeaderGradientDark
		{
			// Color.Empty, equal to its light end.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneHotSelectedGroupHeaderGradientDark

		#region OutlookNavPaneHotSelectedGroupHeaderForecolor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneHotSelectedGroupHeaderForecolor
		{
			// Returns Color.Empty regardless of theme.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneHotSelectedGroupHeaderForecolor

		#region OutlookNavPaneItemAreaBackcolor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneItemAreaBackcolor
		{
			// Color.Empty in both modes; IsEmpty is true on the result.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneItemAreaBackcolor

		#region OutlookNavPaneOverflowButtonBackcolor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneOverflowButtonBackcolor
		{
			// Returns Color.Empty; no backing array.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneOverflowButtonBackcolor

		#region OutlookNavPanePressedGroupHeaderGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPanePressedGroupHeaderGradientLight
		{
			// Color.Empty regardless of Utilities.IsHighContrast.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPanePressedGroupHeaderGradientLight

		#region OutlookNavPanePressedGroupHeaderGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPanePressedGroupHeaderGradientDark
		{
			// Returns Color.Empty, matching the pressed header light end.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPanePressedGroupHeaderGradientDark

		#region OutlookNavPanePressedGroupHeaderForecolor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPanePressedGroupHeaderForecolor
		{
			// Color.Empty in both modes.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPanePressedGroupHeaderForecolor

		#region OutlookNavPanePressedOverflowButtonGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPanePressedOverflowButtonGradientLight
		{
			// Returns Color.Empty without a theme lookup.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPanePressedOverflowButtonGradientLight

		#region OutlookNavPanePressedOverflowButtonGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPanePressedOverflowButtonGradientDark
		{
			// Color.Empty, equal to the pressed overflow light end.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPanePressedOverflowButtonGradientDark

		#region OutlookNavPaneSelectedGroupHeaderGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneSelectedGroupHeaderGradientLight
		{
			// Returns Color.Empty in both modes.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneSelectedGroupHeaderGradientLight

		#region OutlookNavPaneSelectedGroupHeaderGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneSelectedGroupHeaderGradientDark
		{
			// Color.Empty, the same as the selected header light end.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneSelectedGroupHeaderGradientDark

		#region OutlookNavPaneSelectedGroupHeaderForecolor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneSelectedGroupHeaderForecolor
		{
			// Returns Color.Empty regardless of high contrast.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneSelectedGroupHeaderForecolor

		#region OutlookNavPaneSelectedOverflowButtonGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneSelectedOverflowButtonGradientLight
		{
			// Color.Empty in both modes.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneSelectedOverflowButtonGradientLight

		#region OutlookNavPaneSelectedOverflowButtonGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneSelectedOverflowButtonGradientDark
		{
			// Returns Color.Empty, equal to its light end.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneSelectedOverflowButtonGradientDark

		#region OutlookNavPaneSplitterGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneSplitterGradientLight
		{
			// Color.Empty; CurrentThemeIndex is not read.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneSplitterGradientLight

		#region OutlookNavPaneSplitterGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneSplitterGradientDark
		{
			// Returns Color.Empty, matching the splitter light end.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneSplitterGradientDark

		#region OutlookNavPaneSplitterDarkSquare

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneSplitterDarkSquare
		{
			// Color.Empty in both modes.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneSplitterDarkSquare

		#region OutlookNavPaneSplitterLightSquare

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneSplitterLightSquare
		{
			// Returns Color.Empty, the same as the dark square.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneSplitterLightSquare

		#region OutlookNavPaneSplitterMiddleSquare

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneSplitterMiddleSquare
		{
			// Color.Empty, so all three splitter squares return the same value.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneSplitterMiddleSquare

		#region OutlookNavPaneLabelItemGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneLabelItemGradientLight
		{
			// Returns Color.Empty regardless of theme.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneLabelItemGradientLight

		#region OutlookNavPaneLabelItemGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneLabelItemGradientDark
		{
			// Color.Empty, equal to the label item light end.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneLabelItemGradientDark

		#region OutlookNavPaneItemWithNoImageForeColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color OutlookNavPaneItemWithNoImageForeColor
		{
			// Returns Color.Empty in both modes, like every other OutlookNavPane member here.
			get { return Color.Empty; }
		}

		#endregion //OutlookNavPaneItemWithNoImageForeColor

		#region PopupMenuBorder

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color PopupMenuBorder
		{
			// Scheme 132,146,166; high contrast returns SystemColors.MenuText.
			get { return popupMenuBorder[this.CurrentThemeIndex]; }
		}

		#endregion //PopupMenuBorder

		#region PopupMenuToolOpenForecolor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color PopupMenuToolOpenForecolor
		{
			// Returns Color.Black or SystemColors.HighlightText, chosen per call by
			// CurrentThemeIndex.
			get { return popupMenuToolOpenForecolor[this.CurrentThemeIndex]; }
		}

		#endregion //PopupMenuToolOpenForecolor

		#region PopupMenuToolOpenGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color PopupMenuToolOpenGradientDark
		{
			// Scheme 255,196,93; high contrast returns SystemColors.Highlight.
			get { return popupMenuToolOpenGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //PopupMenuToolOpenGradientDark

		#region PopupMenuToolOpenGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color PopupMenuToolOpenGradientLight
		{
			// Scheme 255,209,120, equal to AddRemoveHighlight; high contrast returns
			// SystemColors.Highlight.
			get { return popupMenuToolOpenGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //PopupMenuToolOpenGradientLight

		#region PressedGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color PressedGradientDark
		{
			// Scheme 245,187,86; index 1 returns SystemColors.Highlight.
			get { return pressedGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //PressedGradientDark

		#region PressedGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color PressedGradientLight
		{
			// Scheme 242,241,178; high contrast returns SystemColors.Highlight.
			get { return pressedGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //PressedGradientLight

		#region QuickCustomizeForecolor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color QuickCustomizeForecolor
		{
			// Scheme 75,104,136; high contrast returns SystemColors.ControlText.
			get { return quickCustomizeForecolor[this.CurrentThemeIndex]; }
		}

		#endregion //QuickCustomizeForecolor

		#region QuickCustomizeGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color QuickCustomizeGradientDark
		{
			// Scheme 223,233,245; high contrast returns SystemColors.Control.
			get { return quickCustomizeGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //QuickCustomizeGradientDark

		#region QuickCustomizeGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color QuickCustomizeGradientLight
		{
			// Scheme 209,218,231, darker than the "dark" end's 223,233,245; high contrast returns
			// SystemColors.Control.
			get { return quickCustomizeGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //QuickCustomizeGradientLight

		#region QuickCustomizeOpenFloating

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color QuickCustomizeOpenFloating
		{
			// Scheme 255,198,98; high contrast returns SystemColors.Highlight.
			get { return quickCustomizeOpenFloating[this.CurrentThemeIndex]; }
		}

		#endregion //QuickCustomizeOpenFloating

		#region QuickCustomizeOpenGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color QuickCustomizeOpenGradientDark
		{
			// Scheme 255,198,98, equal to QuickCustomizeOpenFloating; high contrast returns
			// SystemColors.Highlight.
			get { return quickCustomizeOpenGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //QuickCustomizeOpenGradientDark

		#region QuickCustomizeOpenGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color QuickCustomizeOpenGradientLight
		{
			// Scheme 255,215,129; high contrast returns SystemColors.Highlight.
			get { return quickCustomizeOpenGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //QuickCustomizeOpenGradientLight

		#region SeparatorDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color SeparatorDark
		{
			// Scheme 166,185,206; high contrast returns SystemColors.ControlDark.
			get { return separatorDark[this.CurrentThemeIndex]; }
		}

		#endregion //SeparatorDark

		#region SeparatorLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color SeparatorLight
		{
			// Returns the named Color.White or Color.Transparent, so under high contrast only
			// SeparatorDark is visible.
			get { return separatorLight[this.CurrentThemeIndex]; }
		}

		#endregion //SeparatorLight

		#region TaskPaneActiveCaptionDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color TaskPaneActiveCaptionDark
		{
			// Scheme 212,219,237; high contrast returns SystemColors.Control.
			get { return taskPaneActiveCaptionDark[this.CurrentThemeIndex]; }
		}

		#endregion //TaskPaneActiveCaptionDark

		#region TaskPaneActiveCaptionLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color TaskPaneActiveCaptionLight
		{
			// Scheme 225,230,246; high contrast returns SystemColors.Control.
			get { return taskPaneActiveCaptionLight[this.CurrentThemeIndex]; }
		}

		#endregion //TaskPaneActiveCaptionLight

		#region TaskPaneBorder

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color TaskPaneBorder
		{
			// Scheme 132,146,166; high contrast returns SystemColors.ControlDark.
			get { return taskPaneBorder[this.CurrentThemeIndex]; }
		}

		#endregion //TaskPaneBorder

		#region TaskPaneContentArea

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color TaskPaneContentArea
		{
			// Scheme 223,233,245; high contrast returns SystemColors.Control.
			get { return taskPaneContentArea[this.CurrentThemeIndex]; }
		}

		#endregion //TaskPaneContentArea

		#region TaskPaneNavigationArea

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color TaskPaneNavigationArea
		{
			// Scheme 212,219,237, equal to TaskPaneActiveCaptionDark; high contrast returns
			// SystemColors.Control.
			get { return taskPaneNavigationArea[this.CurrentThemeIndex]; }
		}

		#endregion //TaskPaneNavigationArea

		#region TaskPaneNavigationToolSeparatorDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color TaskPaneNavigationToolSeparatorDark
		{
			// Scheme 123,164,224; high contrast returns SystemColors.ControlDark.
			get { return taskPaneNavigationToolSeparatorDark[this.CurrentThemeIndex]; }
		}

		#endregion //TaskPaneNavigationToolSeparatorDark

		#region TaskPaneNavigationToolSeparatorLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color TaskPaneNavigationToolSeparatorLight
		{
			// Scheme 203,225,252; high contrast returns Color.Transparent.
			get { return taskPaneNavigationToolSeparatorLight[this.CurrentThemeIndex]; }
		}

		#endregion //TaskPaneNavigationToolSeparatorLight

		#region TaskPaneScrollButton

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color TaskPaneScrollButton
		{
			// Scheme 227,241,254; high contrast returns SystemColors.Control.
			get { return taskPaneScrollButton[this.CurrentThemeIndex]; }
		}

		#endregion //TaskPaneScrollButton

		#region TaskPaneScrollButtonBorder

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color TaskPaneScrollButtonBorder
		{
			// Scheme 171,188,211; high contrast returns SystemColors.ControlDark.
			get { return taskPaneScrollButtonBorder[this.CurrentThemeIndex]; }
		}

		#endregion //TaskPaneScrollButtonBorder

		#region TearawayStrip

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color TearawayStrip
		{
			// Scheme 235,242,247; high contrast returns SystemColors.ControlDark.
			get { return tearawayStrip[this.CurrentThemeIndex]; }
		}

		#endregion //TearawayStrip

		#region ToolbarCornerShadowDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color ToolbarCornerShadowDark
		{
			// Scheme 222,232,244; high contrast returns Color.Transparent.
			get { return toolbarCornerShadowDark[this.CurrentThemeIndex]; }
		}

		#endregion //ToolbarCornerShadowDark

		#region ToolbarCornerShadowLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color ToolbarCornerShadowLight
		{
			// Scheme 223,233,245; high contrast returns Color.Transparent.
			get { return toolbarCornerShadowLight[this.CurrentThemeIndex]; }
		}

		#endregion //ToolbarCornerShadowLight

		#region ToolbarCornerShadowMedium

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color ToolbarCornerShadowMedium
		{
			// Scheme 210,219,232, the darkest of the three corner shadows; high contrast returns
			// Color.Transparent.
			get { return toolbarCornerShadowMedium[this.CurrentThemeIndex]; }
		}

		#endregion //ToolbarCornerShadowMedium

		#region ToolbarGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color ToolbarGradientDark
		{
			// Scheme 209,218,231; high contrast returns SystemColors.Control.
			get { return toolbarGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //ToolbarGradientDark

		#region ToolbarGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color ToolbarGradientLight
		{
			// Scheme 247,251,255; high contrast returns SystemColors.Control.
			get { return toolbarGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //ToolbarGradientLight

		#region ToolbarUnderline

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color ToolbarUnderline
		{
			// Scheme 159,174,194; high contrast returns SystemColors.ControlDark.
			get { return toolbarUnderline[this.CurrentThemeIndex]; }
		}

		#endregion //ToolbarUnderline

		#region ToolBorder

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color ToolBorder
		{
			// Scheme 194,155,41; with index 1 it returns Color.Transparent, so the tool border is
			// invisible under high contrast.
			get { return toolBorder[this.CurrentThemeIndex]; }
		}

		#endregion //ToolBorder

		#region ToolBorderHighlight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color ToolBorderHighlight
		{
			// Scheme 255,183,0; high contrast returns SystemColors.HighlightText.
			get { return toolBorderHighlight[this.CurrentThemeIndex]; }
		}

		#endregion //ToolBorderHighlight

		#region ToolBorderMouseDown

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color ToolBorderMouseDown
		{
			// Scheme 194,155,41, as in ToolBorder, but high contrast returns
			// SystemColors.ControlDark instead of Transparent.
			get { return toolBorderMouseDown[this.CurrentThemeIndex]; }
		}

		#endregion //ToolBorderMouseDown

		#region ToolDisabledForecolor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color ToolDisabledForecolor
		{
			// Scheme 141,141,141; high contrast returns SystemColors.GrayText.
			get { return toolDisabledForecolor[this.CurrentThemeIndex]; }
		}

		#endregion //ToolDisabledForecolor

		#region ToolForecolor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color ToolForecolor
		{
			// Reads the toolForeColor array: 30,57,91 or SystemColors.ControlText.
			get { return toolForeColor[this.CurrentThemeIndex]; }
		}

		#endregion //ToolForecolor

		#region ToolHighlightForecolor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color ToolHighlightForecolor
		{
			// Scheme 30,57,91, the same as ToolForecolor; only the high-contrast value changes, to
			// SystemColors.HighlightText.
			get { return toolHighlightForecolor[this.CurrentThemeIndex]; }
		}

		#endregion //ToolHighlightForecolor

		#region ToolHighlightPressedForecolor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color ToolHighlightPressedForecolor
		{
			// Returns the same pair as ToolHighlightForecolor from its own array.
			get { return toolHighlightPressedForecolor[this.CurrentThemeIndex]; }
		}

		#endregion //ToolHighlightPressedForecolor

		#region ToolTipBorder

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color ToolTipBorder
		{
			// Scheme 118,118,118; high contrast returns SystemColors.InfoText.
			get { return toolTipBorder[this.CurrentThemeIndex]; }
		}

		#endregion //ToolTipBorder

		#region ToolTipForecolor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color ToolTipForecolor
		{
			// Scheme 74,76,79; high contrast returns SystemColors.InfoText, the same as
			// ToolTipBorder.
			get { return toolTipForecolor[this.CurrentThemeIndex]; }
		}

		#endregion //ToolTipForecolor

		#region ToolTipGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color ToolTipGradientDark
		{
			// Scheme 231,238,247; high contrast returns SystemColors.Info.
			get { return toolTipGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //ToolTipGradientDark

		#region ToolTipGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public override Color ToolTipGradientLight
		{
			// Scheme 253,253,254; high contrast returns SystemColors.Info, so the tooltip fill is
			// flat in that mode.
			get { return toolTipGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //ToolTipGradientLight

		#endregion //Overrides

		#region Static

		/// <summary>
		/// The singleton instance of the ScenicRibbonColorTable
		/// </summary>
		public static ScenicRibbonColorTable Colors
		{
			get
			{
				// Lazy creation: the first read constructs the instance and stores it, and later
				// reads skip this branch. With a private constructor, this is the only place in
				// the class that creates a ScenicRibbonColorTable.
				if (null == colors)
					colors = new ScenicRibbonColorTable();

				// Every caller shares this one object. The instance has no fields of its own, so
				// its answers come only from the static arrays and CurrentThemeIndex.
				return colors;
			}
		}

		#endregion //Static

		#region Instance

		#region ApplicationMenuBorderColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ApplicationMenuBorderColor
		{
			// Scheme 132,146,166; high contrast returns SystemColors.MenuText.
			get { return applicationMenuBorderColor[this.CurrentThemeIndex]; }
		}

		#endregion //ApplicationMenuBorderColor

		#region ApplicationMenuButtonBackColorGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ApplicationMenuButtonBackColorGradientDark
		{
			// Scheme 26,64,135; high contrast returns SystemColors.Control.
			get { return applicationMenuButtonBackColorGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //ApplicationMenuButtonBackColorGradientDark

		#region ApplicationMenuButtonBackColorGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ApplicationMenuButtonBackColorGradientLight
		{
			// Scheme 65,154,207; high contrast returns SystemColors.Control.
			get { return applicationMenuButtonBackColorGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //ApplicationMenuButtonBackColorGradientLight

		#region ApplicationMenuButtonBorder

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ApplicationMenuButtonBorder
		{
			// Scheme 65,106,189; high contrast returns SystemColors.ControlDark.
			get { return applicationMenuButtonBorder[this.CurrentThemeIndex]; }
		}

		#endregion //ApplicationMenuButtonBorder

		#region ApplicationMenuButtonHotTrackedBackColorGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ApplicationMenuButtonHotTrackedBackColorGradientDark
		{
			// Scheme 17,78,175; high contrast returns SystemColors.Control, unchanged from the
			// non-hot-tracked state.
			get { return applicationMenuButtonHotTrackedBackColorGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //ApplicationMenuButtonHotTrackedBackColorGradientDark

		#region ApplicationMenuButtonHotTrackedBackColorGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ApplicationMenuButtonHotTrackedBackColorGradientLight
		{
			// Scheme 144,240,255; high contrast returns SystemColors.Control.
			get { return applicationMenuButtonHotTrackedBackColorGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //ApplicationMenuButtonHotTrackedBackColorGradientLight

		#region ApplicationMenuFooterBorderTop

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ApplicationMenuFooterBorderTop
		{
			// Scheme 201,213,231; high contrast returns SystemColors.MenuText.
			get { return applicationMenuFooterBorderTop[this.CurrentThemeIndex]; }
		}

		#endregion //ApplicationMenuFooterBorderTop

		#region ApplicationMenuFooterGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ApplicationMenuFooterGradientDark
		{
			// Scheme 226,234,249; high contrast returns SystemColors.Menu.
			get { return applicationMenuFooterGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //ApplicationMenuFooterGradientDark

		#region ApplicationMenuFooterGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ApplicationMenuFooterGradientLight
		{
			// Scheme 250,253,255; high contrast returns SystemColors.Menu.
			get { return applicationMenuFooterGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //ApplicationMenuFooterGradientLight

		#region ApplicationMenuHeaderBorderBottom

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ApplicationMenuHeaderBorderBottom
		{
			// Scheme 171,184,201; high contrast returns SystemColors.MenuText.
			get { return applicationMenuHeaderBorderBottom[this.CurrentThemeIndex]; }
		}

		#endregion //ApplicationMenuHeaderBorderBottom

		#region ApplicationMenuHeaderGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ApplicationMenuHeaderGradientDark
		{
			// Scheme 221,233,247; high contrast returns SystemColors.Menu.
			get { return applicationMenuHeaderGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //ApplicationMenuHeaderGradientDark

		#region ApplicationMenuHeaderGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ApplicationMenuHeaderGradientLight
		{
			// Scheme 220,230,244; high contrast returns SystemColors.Menu.
			get { return applicationMenuHeaderGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //ApplicationMenuHeaderGradientLight

		#region ButtonBackColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ButtonBackColor
		{
			// Returns Color.Transparent in both modes.
			get { return buttonBackColor[this.CurrentThemeIndex]; }
		}

		#endregion //ButtonBackColor

		#region ButtonCheckedBorderColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ButtonCheckedBorderColor
		{
			// Scheme 194,155,41; high contrast returns Color.Transparent.
			get { return buttonCheckedBorderColor[this.CurrentThemeIndex]; }
		}

		#endregion //ButtonCheckedBorderColor

		#region ButtonCheckedGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ButtonCheckedGradientDark
		{
			// Scheme 255,196,93; high contrast returns SystemColors.Highlight.
			get { return buttonCheckedGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //ButtonCheckedGradientDark

		#region ButtonCheckedGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ButtonCheckedGradientLight
		{
			// Scheme 255,209,120; high contrast returns SystemColors.Highlight.
			get { return buttonCheckedGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //ButtonCheckedGradientLight

		#region ButtonForeColorDisabled

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ButtonForeColorDisabled
		{
			// Scheme 141,141,141; high contrast returns SystemColors.GrayText.
			get { return buttonForeColorDisabled[this.CurrentThemeIndex]; }
		}

		#endregion //ButtonForeColorDisabled

		#region ButtonGroupBorderColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ButtonGroupBorderColor
		{
			// Scheme 176,191,210; high contrast returns SystemColors.ControlDark.
			get { return buttonGroupBorderColor[this.CurrentThemeIndex]; }
		}

		#endregion //ButtonGroupBorderColor

		#region ButtonGroupGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ButtonGroupGradientDark
		{
			// Scheme 224,232,241; high contrast returns Color.Transparent.
			get { return buttonGroupGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //ButtonGroupGradientDark

		#region ButtonGroupGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ButtonGroupGradientLight
		{
			// Scheme 237,244,250; high contrast returns Color.Transparent.
			get { return buttonGroupGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //ButtonGroupGradientLight

		#region ButtonGroupSeparatorDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ButtonGroupSeparatorDark
		{
			// Alpha 140 over 176,191,210 in the scheme; high contrast returns opaque
			// SystemColors.ControlDark.
			get { return buttonGroupSeparatorDark[this.CurrentThemeIndex]; }
		}

		#endregion //ButtonGroupSeparatorDark

		#region ButtonGroupSeparatorLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ButtonGroupSeparatorLight
		{
			// White at alpha 140 in the scheme; high contrast returns Color.Transparent.
			get { return buttonGroupSeparatorLight[this.CurrentThemeIndex]; }
		}

		#endregion //ButtonGroupSeparatorLight

		#region ButtonHighlightBorderColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ButtonHighlightBorderColor
		{
			// Scheme 255,183,0; high contrast returns SystemColors.HighlightText.
			get { return buttonHighlightBorderColor[this.CurrentThemeIndex]; }
		}

		#endregion //ButtonHighlightBorderColor

		#region ButtonHighlightCheckedBorderColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ButtonHighlightCheckedBorderColor
		{
			// Scheme 194,146,59; high contrast returns SystemColors.Highlight.
			get { return buttonHighlightCheckedBorderColor[this.CurrentThemeIndex]; }
		}

		#endregion //ButtonHighlightCheckedBorderColor

		#region ButtonHighlightCheckedGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ButtonHighlightCheckedGradientDark
		{
			// Scheme 255,213,114; high contrast returns SystemColors.Highlight.
			get { return buttonHighlightCheckedGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //ButtonHighlightCheckedGradientDark

		#region ButtonHighlightCheckedGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ButtonHighlightCheckedGradientLight
		{
			// Scheme 255,255,212; high contrast returns SystemColors.Highlight.
			get { return buttonHighlightCheckedGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //ButtonHighlightCheckedGradientLight

		#region ButtonHighlightGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ButtonHighlightGradientDark
		{
			// Scheme 255,206,105; high contrast returns SystemColors.Highlight.
			get { return buttonHighlightGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //ButtonHighlightGradientDark

		#region ButtonHighlightGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ButtonHighlightGradientLight
		{
			// Scheme 255,255,238; high contrast returns SystemColors.Highlight.
			get { return buttonHighlightGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //ButtonHighlightGradientLight

		#region ButtonHighlightLightenColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ButtonHighlightLightenColor
		{
			// White at alpha 100 (about 39% opacity) in the scheme; Color.Transparent under high
			// contrast.
			get { return buttonHighlightLightenColor[this.CurrentThemeIndex]; }
		}

		#endregion //ButtonHighlightLightenColor

		#region ButtonPressedBorderColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ButtonPressedBorderColor
		{
			// Scheme 194,155,41; high contrast returns SystemColors.ControlDark.
			get { return buttonPressedBorderColor[this.CurrentThemeIndex]; }
		}

		#endregion //ButtonPressedBorderColor

		#region ButtonPressedGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ButtonPressedGradientDark
		{
			// Scheme 245,187,86; high contrast returns SystemColors.Highlight.
			get { return buttonPressedGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //ButtonPressedGradientDark

		#region ButtonPressedGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ButtonPressedGradientLight
		{
			// Scheme 242,241,178; high contrast returns SystemColors.Highlight.
			get { return buttonPressedGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //ButtonPressedGradientLight

		#region ContextMenuImageBackColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ContextMenuImageBackColor
		{
			// Scheme 255,224,130; high contrast returns SystemColors.ScrollBar.
			get { return contextMenuImageBackColor[this.CurrentThemeIndex]; }
		}

		#endregion //ContextMenuImageBackColor

		#region ContextMenuImageBorderColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ContextMenuImageBorderColor
		{
			// Scheme 242,149,54; high contrast returns SystemColors.WindowFrame.
			get { return contextMenuImageBorderColor[this.CurrentThemeIndex]; }
		}

		#endregion //ContextMenuImageBorderColor

		#region EditorActiveBackColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color EditorActiveBackColor
		{
			// Returns the named Color.White or SystemColors.Control.
			get { return editorActiveBackColor[this.CurrentThemeIndex]; }
		}

		#endregion //EditorActiveBackColor

		#region EditorBackColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color EditorBackColor
		{
			// Scheme 243,247,252, slightly off-white next to the white active colour; high
			// contrast returns SystemColors.Control.
			get { return editorBackColor[this.CurrentThemeIndex]; }
		}

		#endregion //EditorBackColor

		#region EditorBackColorDisabled

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color EditorBackColorDisabled
		{
			// Scheme 240,240,240; high contrast returns SystemColors.Control, so all three editor
			// back colours match in that mode.
			get { return editorBackColorDisabled[this.CurrentThemeIndex]; }
		}

		#endregion //EditorBackColorDisabled

		#region EditorBorder

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color EditorBorder
		{
			// Scheme 170,187,210; high contrast returns SystemColors.ControlDark.
			get { return editorBorder[this.CurrentThemeIndex]; }
		}

		#endregion //EditorBorder

		#region EditorDropDownButtonArrow

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color EditorDropDownButtonArrow
		{
			// Scheme 76,96,122; high contrast returns SystemColors.ControlText.
			get { return editorDropDownButtonArrow[this.CurrentThemeIndex]; }
		}

		#endregion //EditorDropDownButtonArrow

		#region EditorButtonActiveBorder

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color EditorButtonActiveBorder
		{
			// Scheme 255,189,11; high contrast returns SystemColors.HighlightText.
			get { return editorButtonActiveBorder[this.CurrentThemeIndex]; }
		}

		#endregion //EditorButtonActiveBorder

		#region EditorButtonActiveGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color EditorButtonActiveGradientDark
		{
			// Scheme 255,208,104; high contrast returns SystemColors.Highlight.
			get { return editorButtonActiveGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //EditorButtonActiveGradientDark

		#region EditorButtonActiveGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color EditorButtonActiveGradientLight
		{
			// Scheme 255,255,240; high contrast returns SystemColors.Highlight.
			get { return editorButtonActiveGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //EditorButtonActiveGradientLight

		#region EditorButtonHotTrackEditorBorder

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color EditorButtonHotTrackEditorBorder
		{
			// Scheme 177,204,225; high contrast returns SystemColors.HighlightText.
			get { return editorButtonHotTrackEditorBorder[this.CurrentThemeIndex]; }
		}

		#endregion //EditorButtonHotTrackEditorBorder

		#region EditorButtonHotTrackEditorGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color EditorButtonHotTrackEditorGradientDark
		{
			// Scheme 241,248,252; high contrast returns SystemColors.Highlight.
			get { return editorButtonHotTrackEditorGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //EditorButtonHotTrackEditorGradientDark

		#region EditorButtonHotTrackEditorGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color EditorButtonHotTrackEditorGradientLight
		{
			// Scheme 239,252,255; high contrast returns SystemColors.Highlight.
			get { return editorButtonHotTrackEditorGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //EditorButtonHotTrackEditorGradientLight

		#region EditorButtonPressedBorder

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color EditorButtonPressedBorder
		{
			// Scheme 196,156,43; high contrast returns SystemColors.HighlightText.
			get { return editorButtonPressedBorder[this.CurrentThemeIndex]; }
		}

		#endregion //EditorButtonPressedBorder

		#region EditorButtonPressedGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color EditorButtonPressedGradientDark
		{
			// Scheme 255,196,93; high contrast returns SystemColors.Highlight.
			get { return editorButtonPressedGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //EditorButtonPressedGradientDark

		#region EditorButtonPressedGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color EditorButtonPressedGradientLight
		{
			// Scheme 255,255,240, equal to EditorButtonActiveGradientLight; high contrast returns
			// SystemColors.Highlight.
			get { return editorButtonPressedGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //EditorButtonPressedGradientLight

		#region EditorForeColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color EditorForeColor
		{
			// Scheme 19,37,64; high contrast returns SystemColors.WindowText.
			get { return editorForeColor[this.CurrentThemeIndex]; }
		}

		#endregion //EditorForeColor

		#region EditorForeColorDisabled

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color EditorForeColorDisabled
		{
			// Scheme 109,109,109; high contrast returns SystemColors.GrayText.
			get { return editorForeColorDisabled[this.CurrentThemeIndex]; }
		}

		#endregion //EditorForeColorDisabled

		#region GalleryPreview

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color GalleryPreview
		{
			// Scheme 243,247,252; high contrast returns SystemColors.Menu.
			get { return galleryPreview[this.CurrentThemeIndex]; }
		}

		#endregion //GalleryPreview

		#region GalleryPreviewBorderColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color GalleryPreviewBorderColor
		{
			// Scheme 170,187,210, the same as EditorBorder; high contrast returns
			// SystemColors.MenuText instead of ControlDark.
			get { return galleryPreviewBorderColor[this.CurrentThemeIndex]; }
		}

		#endregion //GalleryPreviewBorderColor

		#region GalleryPreviewButtonAreaGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color GalleryPreviewButtonAreaGradientDark
		{
			// Scheme 220,230,244; high contrast returns SystemColors.Control.
			get { return galleryPreviewButtonAreaGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //GalleryPreviewButtonAreaGradientDark

		#region GalleryPreviewButtonAreaGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color GalleryPreviewButtonAreaGradientLight
		{
			// Scheme 241,248,254; high contrast returns SystemColors.Control.
			get { return galleryPreviewButtonAreaGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //GalleryPreviewButtonAreaGradientLight

		#region GalleryPreviewButtonBorderColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color GalleryPreviewButtonBorderColor
		{
			// Scheme 188,202,219; high contrast returns SystemColors.ControlDark.
			get { return galleryPreviewButtonBorderColor[this.CurrentThemeIndex]; }
		}

		#endregion //GalleryPreviewButtonBorderColor

		#region GalleryPreviewButtonDisabled

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color GalleryPreviewButtonDisabled
		{
			// Returns Color.Transparent in the scheme but opaque SystemColors.Menu under high
			// contrast.
			get { return galleryPreviewButtonDisabled[this.CurrentThemeIndex]; }
		}

		#endregion //GalleryPreviewButtonDisabled

		#region GalleryPreviewButtonDisabledBorderColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color GalleryPreviewButtonDisabledBorderColor
		{
			// Scheme 184,198,215; high contrast returns SystemColors.GrayText.
			get { return galleryPreviewButtonDisabledBorderColor[this.CurrentThemeIndex]; }
		}

		#endregion //GalleryPreviewButtonDisabledBorderColor

		#region GalleryPreviewButtonDisabledForeColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color GalleryPreviewButtonDisabledForeColor
		{
			// Scheme 176,186,199; high contrast returns SystemColors.GrayText.
			get { return galleryPreviewButtonDisabledForeColor[this.CurrentThemeIndex]; }
		}

		#endregion //GalleryPreviewButtonDisabledForeColor

		#region GalleryPreviewButtonDisabledForeColor2

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color GalleryPreviewButtonDisabledForeColor2
		{
			// Scheme 237,245,252; high contrast returns Color.Transparent.
			get { return galleryPreviewButtonDisabledForeColor2[this.CurrentThemeIndex]; }
		}

		#endregion //GalleryPreviewButtonDisabledForeColor2

		#region GalleryPreviewButtonForeColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color GalleryPreviewButtonForeColor
		{
			// Scheme 76,96,122; high contrast returns SystemColors.ControlText.
			get { return galleryPreviewButtonForeColor[this.CurrentThemeIndex]; }
		}

		#endregion //GalleryPreviewButtonForeColor

		#region GalleryPreviewButtonForeColor2

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color GalleryPreviewButtonForeColor2
		{
			// Scheme 238,243,251; high contrast returns Color.Transparent.
			get { return galleryPreviewButtonForeColor2[this.CurrentThemeIndex]; }
		}

		#endregion //GalleryPreviewButtonForeColor2

		#region GalleryPreviewButtonGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color GalleryPreviewButtonGradientDark
		{
			// Scheme 236,242,248; high contrast returns SystemColors.Control.
			get { return galleryPreviewButtonGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //GalleryPreviewButtonGradientDark

		#region GalleryPreviewButtonGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color GalleryPreviewButtonGradientLight
		{
			// Scheme 238,251,254; high contrast returns SystemColors.Control.
			get { return galleryPreviewButtonGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //GalleryPreviewButtonGradientLight

		#region GalleryPreviewButtonHotTrackedBorderColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color GalleryPreviewButtonHotTrackedBorderColor
		{
			// Scheme 255,183,0; high contrast returns SystemColors.ControlDark.
			get { return galleryPreviewButtonHotTrackedBorderColor[this.CurrentThemeIndex]; }
		}

		#endregion //GalleryPreviewButtonHotTrackedBorderColor

		#region GalleryPreviewButtonHotTrackedForeColor2

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color GalleryPreviewButtonHotTrackedForeColor2
		{
			// Scheme 254,236,187; high contrast returns SystemColors.HighlightText.
			get { return galleryPreviewButtonHotTrackedForeColor2[this.CurrentThemeIndex]; }
		}

		#endregion //GalleryPreviewButtonHotTrackedForeColor2

		#region GalleryPreviewButtonHotTrackedGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color GalleryPreviewButtonHotTrackedGradientDark
		{
			// Scheme 255,208,110; high contrast returns SystemColors.Highlight.
			get { return galleryPreviewButtonHotTrackedGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //GalleryPreviewButtonHotTrackedGradientDark

		#region GalleryPreviewButtonHotTrackedGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color GalleryPreviewButtonHotTrackedGradientLight
		{
			// Scheme 255,255,240; high contrast returns SystemColors.Highlight.
			get { return galleryPreviewButtonHotTrackedGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //GalleryPreviewButtonHotTrackedGradientLight

		#region GalleryPreviewButtonPressedBorderColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color GalleryPreviewButtonPressedBorderColor
		{
			// Scheme 194,155,41; high contrast returns SystemColors.ControlDark.
			get { return galleryPreviewButtonPressedBorderColor[this.CurrentThemeIndex]; }
		}

		#endregion //GalleryPreviewButtonPressedBorderColor

		#region GalleryPreviewButtonPressedForeColor2

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color GalleryPreviewButtonPressedForeColor2
		{
			// Scheme 249,226,171; high contrast returns SystemColors.ControlDark rather than a
			// text colour.
			get { return galleryPreviewButtonPressedForeColor2[this.CurrentThemeIndex]; }
		}

		#endregion //GalleryPreviewButtonPressedForeColor2

		#region GalleryPreviewButtonPressedGradientDark

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color GalleryPreviewButtonPressedGradientDark
		{
			// Scheme 245,187,86; high contrast returns SystemColors.Highlight.
			get { return galleryPreviewButtonPressedGradientDark[this.CurrentThemeIndex]; }
		}

		#endregion //GalleryPreviewButtonPressedGradientDark

		#region GalleryPreviewButtonPressedGradientLight

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color GalleryPreviewButtonPressedGradientLight
		{
			// Scheme 242,240,175; high contrast returns SystemColors.Highlight.
			get { return galleryPreviewButtonPressedGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //GalleryPreviewButtonPressedGradientLight

		#region GalleryPreviewButtonToolInactive

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color GalleryPreviewButtonToolInactive
		{
			// Returns Color.Transparent in both modes.
			get { return galleryPreviewButtonToolInactive[this.CurrentThemeIndex]; }
		}

		#endregion //GalleryPreviewButtonToolInactive

		#region GroupCaptionForeColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color GroupCaptionForeColor
		{
			// Scheme 115,131,153; high contrast returns SystemColors.ControlText.
			get { return groupCaptionForeColor[this.CurrentThemeIndex]; }
		}

		#endregion //GroupCaptionForeColor

		#region MenuHeaderBackColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color MenuHeaderBackColor
		{
			// Scheme 235,242,247; high contrast returns SystemColors.ControlDark.
			get { return menuHeaderBackColor[this.CurrentThemeIndex]; }
		}

		#endregion //MenuHeaderBackColor

		#region MenuHeaderBorderColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color MenuHeaderBorderColor
		{
			// Scheme 207,219,235; high contrast returns SystemColors.Menu.
			get { return menuHeaderBorderColor[this.CurrentThemeIndex]; }
		}

		#endregion //MenuHeaderBorderColor

		#region MenuHeaderBorderColor2

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color MenuHeaderBorderColor2
		{
			// Returns the named Color.White or SystemColors.ControlDark.
			get { return menuHeaderBorderColor2[this.CurrentThemeIndex]; }
		}

		#endregion //MenuHeaderBorderColor2

		#region MenuHeaderForeColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color MenuHeaderForeColor
		{
			// Scheme 76,96,122; high contrast returns SystemColors.MenuText.
			get { return menuHeaderForeColor[this.CurrentThemeIndex]; }
		}

		#endregion //MenuHeaderForeColor

		#region MenuIconAreaBorderColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color MenuIconAreaBorderColor
		{
			// Scheme 207,219,235, the same as MenuHeaderBorderColor; high contrast returns
			// SystemColors.ControlDark.
			get { return menuIconAreaBorderColor[this.CurrentThemeIndex]; }
		}

		#endregion //MenuIconAreaBorderColor

		#region MenuItemForeColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color MenuItemForeColor
		{
			// Scheme 37,66,100; high contrast returns SystemColors.MenuText.
			get { return menuItemForeColor[this.CurrentThemeIndex]; }
		}

		#endregion //MenuItemForeColor

		#region MenuItemForeColorDisabled

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color MenuItemForeColorDisabled
		{
			// Scheme 158,158,158; high contrast returns SystemColors.GrayText.
			get { return menuItemForeColorDisabled[this.CurrentThemeIndex]; }
		}

		#endregion //MenuItemForeColorDisabled

		#region PagerButton...

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PagerButtonBorderColor
		{
			// Scheme 183,197,217; high contrast returns SystemColors.ControlText.
			get { return pagerButtonBorderColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PagerButtonGradientDark
		{
			// Scheme 226,236,248; high contrast returns SystemColors.Control.
			get { return pagerButtonGradientDark[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PagerButtonGradientLight
		{
			// Scheme 239,252,255; high contrast returns SystemColors.Control.
			get { return pagerButtonGradientLight[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PagerButtonHotTrackedBorderColor
		{
			// Scheme 255,183,0; high contrast returns SystemColors.ControlDark.
			get { return pagerButtonHotTrackedBorderColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PagerButtonHotTrackedGradientDark
		{
			// Scheme 255,206,104; high contrast returns SystemColors.Highlight.
			get { return pagerButtonHotTrackedGradientDark[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PagerButtonHotTrackedGradientLight
		{
			// Scheme 255,255,239; high contrast returns SystemColors.Highlight.
			get { return pagerButtonHotTrackedGradientLight[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PagerButtonPressedBorderColor
		{
			// Scheme 194,155,41; high contrast returns SystemColors.ControlDark.
			get { return pagerButtonPressedBorderColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PagerButtonPressedGradientDark
		{
			// Scheme 245,187,86; high contrast returns SystemColors.Highlight.
			get { return pagerButtonPressedGradientDark[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PagerButtonPressedGradientLight
		{
			// Scheme 242,241,175; high contrast returns SystemColors.Highlight.
			get { return pagerButtonPressedGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //PagerButton...

		#region PopupMenuScrollItem...

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupMenuScrollItemBorder
		{
			// Scheme 171,188,211; high contrast returns SystemColors.ControlDark.
			get { return popupMenuScrollItemBorder[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupMenuScrollItemGradientLight
		{
			// Scheme 245,255,255; high contrast returns SystemColors.Control.
			get { return popupMenuScrollItemGradientLight[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupMenuScrollItemGradientDark
		{
			// Scheme 221,231,247; high contrast returns SystemColors.Control.
			get { return popupMenuScrollItemGradientDark[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupMenuScrollItemHotTrackedBorder
		{
			// Scheme 255,183,0; high contrast returns SystemColors.ControlText.
			get { return popupMenuScrollItemHotTrackedBorder[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupMenuScrollItemHotTrackedGradientDark
		{
			// Scheme 255,206,105; high contrast returns SystemColors.Highlight.
			get { return popupMenuScrollItemHotTrackedGradientDark[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupMenuScrollItemHotTrackedGradientLight
		{
			// Scheme 255,238,148; high contrast returns SystemColors.Highlight.
			get { return popupMenuScrollItemHotTrackedGradientLight[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupMenuScrollItemPressedBorder
		{
			// Scheme 194,155,41; high contrast returns SystemColors.ControlDark.
			get { return popupMenuScrollItemPressedBorder[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupMenuScrollItemPressedGradientDark
		{
			// Scheme 245,187,86; high contrast returns SystemColors.Highlight.
			get { return popupMenuScrollItemPressedGradientDark[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupMenuScrollItemPressedGradientLight
		{
			// Scheme 243,222,113; high contrast returns SystemColors.Highlight.
			get { return popupMenuScrollItemPressedGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //PopupMenuScrollItem...

		#region PopupGallery...


		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupGalleryControlBorderColor
		{
			// Scheme 132,146,166; high contrast returns SystemColors.ControlDark.
			get { return popupGalleryControlBorderColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupGalleryFilterBarBorderColor
		{
			// Scheme 245,245,245; high contrast returns SystemColors.ControlText.
			get { return popupGalleryFilterBarBorderColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupGalleryFilterBarForeColor
		{
			// Scheme 51,51,51; high contrast returns SystemColors.ControlText.
			get { return popupGalleryFilterBarForeColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupGalleryFilterBarGradientDark
		{
			// Scheme 195,218,241; high contrast returns SystemColors.Control.
			get { return popupGalleryFilterBarGradientDark[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupGalleryFilterBarGradientLight
		{
			// Scheme 221,231,244; high contrast returns SystemColors.Control.
			get { return popupGalleryFilterBarGradientLight[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupGalleryFilterBarHotTrackedForeColor
		{
			// Scheme 76,96,122; high contrast returns SystemColors.HighlightText, readable on the
			// Highlight fill below.
			get { return popupGalleryFilterBarHotTrackedForeColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupGalleryFilterBarHotTrackedGradientDark
		{
			// Scheme 163,198,233; high contrast returns SystemColors.Highlight.
			get { return popupGalleryFilterBarHotTrackedGradientDark[this.CurrentThemeIndex]; }
		}

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupGalleryFilterBarHotTrackedGradientLight
		{
			// Scheme 193,216,241; high contrast returns SystemColors.Highlight.
			get { return popupGalleryFilterBarHotTrackedGradientLight[this.CurrentThemeIndex]; }
		}
		
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupGalleryGroupAreaBackColor
		{
			// Scheme 252,252,252; high contrast returns SystemColors.Menu.
			get { return popupGalleryGroupAreaBackColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupGalleryGroupHeaderBackColor
		{
			// Scheme 235,242,247; high contrast returns SystemColors.ControlDark.
			get { return popupGalleryGroupHeaderBackColor[this.CurrentThemeIndex]; }
		}

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupGalleryGroupHeaderBorderColor
		{
			// Returns the named Color.White or Color.Transparent.
			get { return popupGalleryGroupHeaderBorderColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupGalleryGroupHeaderBorderColor2
		{
			// Scheme 207,219,235; high contrast returns Color.Transparent.
			get { return popupGalleryGroupHeaderBorderColor2[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupGalleryGroupHeaderForeColor
		{
			// Scheme 72,96,122; high contrast returns SystemColors.MenuText.
			get { return popupGalleryGroupHeaderForeColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupGalleryItemForeColor
		{
			// Scheme 37,66,100; high contrast returns SystemColors.MenuText.
			get { return popupGalleryItemForeColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupGalleryItemHotTrackedBorderColor
		{
			// Scheme 255,183,0; high contrast returns SystemColors.HighlightText.
			get { return popupGalleryItemHotTrackedBorderColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupGalleryItemHotTrackedGradientDark
		{
			// Scheme 255,206,105; high contrast returns SystemColors.Highlight.
			get { return popupGalleryItemHotTrackedGradientDark[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupGalleryItemHotTrackedGradientLight
		{
			// Scheme 255,234,166; high contrast returns SystemColors.Highlight.
			get { return popupGalleryItemHotTrackedGradientLight[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupGalleryItemHotTrackedSelectedBorderColor
		{
			// Scheme 194,146,59; high contrast returns SystemColors.HighlightText.
			get { return popupGalleryItemHotTrackedSelectedBorderColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupGalleryItemHotTrackedSelectedGradientDark
		{
			// Scheme 255,206,105; high contrast returns SystemColors.Highlight.
			get { return popupGalleryItemHotTrackedSelectedGradientDark[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupGalleryItemHotTrackedSelectedGradientLight
		{
			// Scheme 255,233,164, one step off the unselected hot-tracked light end; high contrast
			// returns SystemColors.Highlight.
			get { return popupGalleryItemHotTrackedSelectedGradientLight[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupGalleryItemPressedBorderColor
		{
			// Scheme 194,155,41; high contrast returns SystemColors.ControlDark.
			get { return popupGalleryItemPressedBorderColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupGalleryItemPressedGradientDark
		{
			// Scheme 245,187,86; high contrast returns SystemColors.Highlight.
			get { return popupGalleryItemPressedGradientDark[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupGalleryItemPressedGradientLight
		{
			// Scheme 243,223,151; high contrast returns SystemColors.Highlight.
			get { return popupGalleryItemPressedGradientLight[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupGalleryItemSelectedBorderColor
		{
			// Scheme 194,155,41; high contrast returns Color.Transparent.
			get { return popupGalleryItemSelectedBorderColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupGalleryItemSelectedGradientDark
		{
			// Scheme 255,196,93; high contrast returns SystemColors.Highlight.
			get { return popupGalleryItemSelectedGradientDark[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupGalleryItemSelectedGradientLight
		{
			// Scheme 255,215,128; high contrast returns SystemColors.Highlight.
			get { return popupGalleryItemSelectedGradientLight[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupGalleryPreviewItemAreaBackColor
		{
			// Scheme 243,247,252; high contrast returns SystemColors.Menu.
			get { return popupGalleryPreviewItemAreaBackColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupGalleryPreviewItemAreaHotTrackedBackColor
		{
			// Returns the named Color.White or SystemColors.Menu; under high contrast it equals
			// the non-hot-tracked value.
			get { return popupGalleryPreviewItemAreaHotTrackedBackColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupGalleryResizeHandleBorderColor
		{
			// Scheme 186,201,219; high contrast returns SystemColors.ControlDark.
			get { return popupGalleryResizeHandleBorderColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupGalleryResizeHandleGradientDark
		{
			// Scheme 223,234,249; high contrast returns SystemColors.Menu.
			get { return popupGalleryResizeHandleGradientDark[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color PopupGalleryResizeHandleGradientLight
		{
			// Scheme 233,239,249; high contrast returns SystemColors.Menu.
			get { return popupGalleryResizeHandleGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //PopupGallery...

		#region RibbonCaptionArea...

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color RibbonCaptionAreaBackColor
		{
			// Scheme 223,233,245; high contrast returns SystemColors.Control.
			get { return ribbonCaptionAreaBackColor[this.CurrentThemeIndex]; }
		}
		
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color RibbonCaptionAreaForeColor
		{
			// Returns the named Color.Black or SystemColors.ControlText.
			get { return ribbonCaptionAreaForeColor[this.CurrentThemeIndex]; }
		}

		#endregion //RibbonCaptionArea...

		#region RibbonGroupButton...

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color RibbonGroupButtonBorderColor
		{
			// Scheme 176,191,211; high contrast returns SystemColors.ControlDark.
			get { return ribbonGroupButtonBorderColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color RibbonGroupButtonBorderColor2
		{
			// Scheme 247,250,253; high contrast returns SystemColors.ControlLightLight.
			get { return ribbonGroupButtonBorderColor2[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color RibbonGroupButtonForeColor
		{
			// Scheme 30,57,91; high contrast returns SystemColors.ControlText.
			get { return ribbonGroupButtonForeColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color RibbonGroupButtonGradientDark
		{
			// Scheme 218,229,241; high contrast returns SystemColors.Control.
			get { return ribbonGroupButtonGradientDark[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color RibbonGroupButtonGradientLight
		{
			// Scheme 222,232,245; high contrast returns SystemColors.Control.
			get { return ribbonGroupButtonGradientLight[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color RibbonGroupButtonHotTrackedBorderColor
		{
			// Scheme 168,184,207; high contrast returns SystemColors.HighlightText.
			get { return ribbonGroupButtonHotTrackedBorderColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color RibbonGroupButtonHotTrackedBorderColor2
		{
			// Scheme 251,253,255; high contrast returns SystemColors.HighlightText, equal to the
			// first hot-tracked border.
			get { return ribbonGroupButtonHotTrackedBorderColor2[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color RibbonGroupButtonHotTrackedGradientDark
		{
			// Scheme 225,237,248; high contrast returns SystemColors.Highlight.
			get { return ribbonGroupButtonHotTrackedGradientDark[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color RibbonGroupButtonHotTrackedGradientLight
		{
			// Scheme 226,237,247; high contrast returns SystemColors.Highlight.
			get { return ribbonGroupButtonHotTrackedGradientLight[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color RibbonGroupButtonPressedBorderColor
		{
			// Scheme 134,157,186; high contrast returns SystemColors.ControlDark.
			get { return ribbonGroupButtonPressedBorderColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color RibbonGroupButtonPressedBorderColor2
		{
			// Scheme 201,214,227; high contrast returns SystemColors.ControlDark.
			get { return ribbonGroupButtonPressedBorderColor2[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color RibbonGroupButtonPressedGradientDark
		{
			// Scheme 195,208,223; high contrast returns SystemColors.Highlight.
			get { return ribbonGroupButtonPressedGradientDark[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color RibbonGroupButtonPressedGradientLight
		{
			// Scheme 208,221,236; high contrast returns SystemColors.Highlight.
			get { return ribbonGroupButtonPressedGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //RibbonGroupButton...

		#region RibbonGroupDropDown...

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color RibbonGroupDropDownBorderColor
		{
			// Scheme 159,174,194; high contrast returns SystemColors.ControlDark.
			get { return ribbonGroupDropDownBorderColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color RibbonGroupDropDownGradientDark
		{
			// Scheme 229,240,251; high contrast returns SystemColors.Control.
			get { return ribbonGroupDropDownGradientDark[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color RibbonGroupDropDownGradientLight
		{
			// Scheme 251,253,255; high contrast returns SystemColors.Control.
			get { return ribbonGroupDropDownGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //RibbonGroupDropDown...

		#region RibbonGroupSeparator...

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color RibbonGroupSeparator
		{
			// Scheme 165,183,208; high contrast returns SystemColors.ControlDark.
			get { return ribbonGroupSeparator[this.CurrentThemeIndex]; }
		}

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color RibbonGroupSeparatorBorderColor
		{
			// White at alpha 120 (about 47% opacity) in the scheme; Color.Transparent under high
			// contrast.
			get { return ribbonGroupSeparatorBorderColor[this.CurrentThemeIndex]; }
		}

		#endregion //RibbonGroupSeparator...

		#region RibbonQATBottom...

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color RibbonQATBottomBackColor
		{
			// Scheme 223,233,245; high contrast returns SystemColors.Control.
			get { return ribbonQATBottomBackColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color RibbonQATBottomBorderColor
		{
			// Scheme 178,191,210; high contrast returns SystemColors.ControlDark.
			get { return ribbonQATBottomBorderColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color RibbonQATGlyphDark
		{
			// Returns the named Color.Black or SystemColors.ControlText.
			get { return ribbonQATGlyphDark[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color RibbonQATGlyphLight
		{
			// Scheme 184,218,246; high contrast returns Color.Transparent.
			get { return ribbonQATGlyphLight[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color RibbonQATTopBackColor
		{
			// Returns Color.Transparent in the scheme and SystemColors.Control under high
			// contrast.
			get { return ribbonQATTopBackColor[this.CurrentThemeIndex]; }
		}

		#endregion //RibbonQATBottom...

		#region RibbonTabAreaBackColor...

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color RibbonTabAreaBackColorGradientDark
		{
			// Scheme 220,231,245; high contrast returns SystemColors.Control.
			get { return ribbonTabAreaBackColorGradientDark[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color. 
		/// </summary>
		public Color RibbonTabAreaBackColorGradientLight
		{
			// Scheme 246,251,255; high contrast returns SystemColors.Control.
			get { return ribbonTabAreaBackColorGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //RibbonTabAreaBackColor...

		#region Scrollbar...

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ScrollbarBorderColor
		{
			// Scheme 235,237,239; high contrast returns SystemColors.ControlLight.
			get { return scrollbarBorderColor[this.CurrentThemeIndex]; }
		}

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ScrollbarButtonForeColor
		{
			// Scheme 51,60,84; high contrast returns SystemColors.WindowText.
			get { return scrollbarButtonForeColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ScrollbarButtonForeColorDisabled
		{
			// Scheme 153,166,198; high contrast returns SystemColors.ControlDark.
			get { return scrollbarButtonForeColorDisabled[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ScrollbarButtonPressedBorderColor
		{
			// Scheme 24,89,138; high contrast returns SystemColors.ControlDark.
			get { return scrollbarButtonPressedBorderColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ScrollbarButtonPressedGradientDark
		{
			// Scheme 102,186,221; high contrast returns SystemColors.Control.
			get { return scrollbarButtonPressedGradientDark[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ScrollbarButtonPressedGradientLight
		{
			// Scheme 138,212,243; high contrast returns SystemColors.Control.
			get { return scrollbarButtonPressedGradientLight[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ScrollbarButtonPressedInnerBorderColor
		{
			// White at alpha 30 (about 12% opacity) in the scheme; Color.Transparent under high
			// contrast.
			get { return scrollbarButtonPressedInnerBorderColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ScrollbarButtonHotTrackedBorderColor
		{
			// Scheme 60,127,177; high contrast returns SystemColors.ControlLight.
			get { return scrollbarButtonHotTrackedBorderColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ScrollbarButtonHotTrackedGradientDark
		{
			// Scheme 156,202,227; high contrast returns SystemColors.Control.
			get { return scrollbarButtonHotTrackedGradientDark[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ScrollbarButtonHotTrackedGradientLight
		{
			// Scheme 166,215,241; high contrast returns SystemColors.Control.
			get { return scrollbarButtonHotTrackedGradientLight[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ScrollbarButtonHotTrackedInnerBorderColor
		{
			// White at alpha 100 in the scheme; high contrast returns opaque
			// SystemColors.MenuText.
			get { return scrollbarButtonHotTrackedInnerBorderColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ScrollbarButtonScrollbarHotTrackedBorderColor
		{
			// Scheme 151,151,151; high contrast returns SystemColors.ControlLight.
			get { return scrollbarButtonScrollbarHotTrackedBorderColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ScrollbarButtonScrollbarHotTrackedGradientDark
		{
			// Scheme 207,208,210; high contrast returns SystemColors.Control.
			get { return scrollbarButtonScrollbarHotTrackedGradientDark[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ScrollbarButtonScrollbarHotTrackedGradientLight
		{
			// Scheme 215,215,218; high contrast returns SystemColors.Control.
			get { return scrollbarButtonScrollbarHotTrackedGradientLight[this.CurrentThemeIndex]; }
		}

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ScrollbarThumbBorderColor
		{
			// Scheme 151,151,151; high contrast returns SystemColors.ControlText.
			get { return scrollbarThumbBorderColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ScrollbarThumbGradientDark
		{
			// Scheme 192,192,196; high contrast returns SystemColors.Control.
			get { return scrollbarThumbGradientDark[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ScrollbarThumbGradientLight
		{
			// Scheme 217,218,220; high contrast returns SystemColors.Control.
			get { return scrollbarThumbGradientLight[this.CurrentThemeIndex]; }
		}

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ScrollBarTrackBackColor
		{
			// Scheme 238,238,239; high contrast returns SystemColors.Control.
			get { return scrollBarTrackBackColor[this.CurrentThemeIndex]; }
		}

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ScrollBarTrackPressedGradientDark
		{
			// Scheme 204,204,204; high contrast returns SystemColors.Control.
			get { return scrollBarTrackPressedGradientDark[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color ScrollBarTrackPressedGradientLight
		{
			// Scheme 219,219,219; high contrast returns SystemColors.Control.
			get { return scrollBarTrackPressedGradientLight[this.CurrentThemeIndex]; }
		}

		#endregion //Scrollbar...

		#region SelectedTabForeColor

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color SelectedTabForeColor
		{
			// Scheme 21,66,139; high contrast returns SystemColors.HighlightText.
			get { return selectedTabForeColor[this.CurrentThemeIndex]; }
		}

		#endregion //SelectedTabForeColor

		#region Tab...

		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color TabBorderColor
		{
			// Scheme 186,201,219; high contrast returns SystemColors.ControlDark.
			get { return tabBorderColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color TabForeColor
		{
			// Scheme 30,57,91; high contrast returns SystemColors.ControlText.
			get { return tabForeColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color TabHotTrackedBorderColor
		{
			// Scheme 255,183,0; high contrast returns Color.Transparent.
			get { return tabHotTrackedBorderColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color TabHotTrackedBorderColorLight
		{
			// Scheme 218,193,118; high contrast returns Color.Transparent.
			get { return tabHotTrackedBorderColorLight[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color TabNonSelectedHotTrackedBackColor
		{
			// Scheme 234,240,249; high contrast returns SystemColors.Highlight.
			get { return tabNonSelectedHotTrackedBackColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color TabSelectedBackColor
		{
			// Scheme 251,253,255; high contrast returns SystemColors.Highlight.
			get { return tabSelectedBackColor[this.CurrentThemeIndex]; }
		}
		/// <summary>
		/// Returns a color.
		/// </summary>
		public Color TabSelectedBorderColor
		{
			// Scheme 186,201,219, the same as TabBorderColor; high contrast returns
			// SystemColors.HighlightText.
			get { return tabSelectedBorderColor[this.CurrentThemeIndex]; }
		}

		#endregion //Tab...

		#region OfficeNavBar

		/// <summary>
		/// Returns the back color to use to paint an <see cref="Infragistics.Win.Misc.OfficeNavigationBar"/>.
		/// </summary>
		public override Color OfficeNavBarBackColor
		{
			// Scheme 247,251,255; high contrast returns SystemColors.Control.
			get { return officeNavBarBackColor[this.CurrentThemeIndex]; }
		}

		/// <summary>
		/// Returns the second back color used to paint an <see cref="Infragistics.Win.Misc.OfficeNavigationBar"/>.
		/// </summary>
		public override Color OfficeNavBarBackColor2
		{
			// Scheme 209,218,231; high contrast returns SystemColors.Control, equal to
			// OfficeNavBarBackColor.
			get { return officeNavBarBackColor2[this.CurrentThemeIndex]; }
		}

		/// <summary>
		/// Returns the border color to use to paint an <see cref="Infragistics.Win.Misc.OfficeNavigationBar"/>.
		/// </summary>
		public override Color OfficeNavBarBorderColor
		{
			// Scheme 185,201,220; high contrast returns Color.Transparent.
			get { return officeNavBarBorderColor[this.CurrentThemeIndex]; }
		}

		/// <summary>
		/// Returns the fore color to use to paint an <see cref="Infragistics.Win.Misc.OfficeNavigationBar"/>.
		/// </summary>
		public override Color OfficeNavBarForeColor
		{
			// Scheme 30,57,91; high contrast returns SystemColors.ControlText.
			get { return officeNavBarForeColor[this.CurrentThemeIndex]; }
		}

		/// <summary>
		/// Returns the back color to use to paint an selected <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem"/> in an <see cref="Infragistics.Win.Misc.OfficeNavigationBar"/>.
		/// </summary>
		public override Color OfficeNavBarItemSelectedBackColor
		{
			// Scheme 255,196,93; high contrast returns SystemColors.Highlight.
			get { return officeNavBarItemSelectedBackColor[this.CurrentThemeIndex]; }
		}

		/// <summary>
		/// Returns the second back color to use to paint an selected <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem"/> in an <see cref="Infragistics.Win.Misc.OfficeNavigationBar"/>.
		/// </summary>
		public override Color OfficeNavBarItemSelectedBackColor2
		{
			// Scheme 255,209,120; high contrast returns SystemColors.Highlight.
			get { return officeNavBarItemSelectedBackColor2[this.CurrentThemeIndex]; }
		}

		/// <summary>
		/// Returns the border color to use to paint an selected <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem"/> in an <see cref="Infragistics.Win.Misc.OfficeNavigationBar"/>.
		/// </summary>
		public override Color OfficeNavBarItemSelectedBorderColor
		{
			// Scheme 194,155,41; high contrast returns Color.Transparent.
			get { return officeNavBarItemSelectedBorderColor[this.CurrentThemeIndex]; }
		}

		/// <summary>
		/// Returns the back color to use to paint a hot tracked <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem"/> in an <see cref="Infragistics.Win.Misc.OfficeNavigationBar"/>.
		/// </summary>
		public override Color OfficeNavBarItemHotTrackedBackColor
		{
			// Scheme 255,206,105; high contrast returns SystemColors.Highlight.
			get { return officeNavBarItemHotTrackedBackColor[this.CurrentThemeIndex]; }
		}

		/// <summary>
		/// Returns the second back color to use to paint a hot tracked <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem"/> in an <see cref="Infragistics.Win.Misc.OfficeNavigationBar"/>.
		/// </summary>
		public override Color OfficeNavBarItemHotTrackedBackColor2
		{
			// Scheme 255,255,238; high contrast returns SystemColors.Highlight.
			get { return officeNavBarItemHotTrackedBackColor2[this.CurrentThemeIndex]; }
		}

		/// <summary>
		/// Returns the border color to use to paint a hot tracked <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem"/> in an <see cref="Infragistics.Win.Misc.OfficeNavigationBar"/>.
		/// </summary>
		public override Color OfficeNavBarItemHotTrackedBorderColor
		{
			// Scheme 255,183,0; high contrast returns Color.Transparent.
			get { return officeNavBarItemHotTrackedBorderColor[this.CurrentThemeIndex]; }
		}

		/// <summary>
		/// Returns the back color to use to paint a pressed <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem"/> in an <see cref="Infragistics.Win.Misc.OfficeNavigationBar"/>.
		/// </summary>
		public override Color OfficeNavBarItemPressedBackColor
		{
			// Scheme 245,187,86; high contrast returns SystemColors.Highlight.
			get { return officeNavBarItemPressedBackColor[this.CurrentThemeIndex]; }
		}

		/// <summary>
		/// Returns the second back color to use to paint a pressed <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem"/> in an <see cref="Infragistics.Win.Misc.OfficeNavigationBar"/>.
		/// </summary>
		public override Color OfficeNavBarItemPressedBackColor2
		{
			// Scheme 242,241,178; high contrast returns SystemColors.Highlight.
			get { return officeNavBarItemPressedBackColor2[this.CurrentThemeIndex]; }
		}

		/// <summary>
		/// Returns the border color to use to paint a pressed <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem"/> in an <see cref="Infragistics.Win.Misc.OfficeNavigationBar"/>.
		/// </summary>
		public override Color OfficeNavBarItemPressedBorderColor
		{
			// Scheme 194,155,41; high contrast returns Color.Transparent.
			get { return officeNavBarItemPressedBorderColor[this.CurrentThemeIndex]; }
		}

		/// <summary>
		/// Returns the back color to use to paint an <see cref="Infragistics.Win.Misc.OfficeNavigationBarPeek"/>.
		/// </summary>
		public override Color OfficeNavBarPeekBackColor
		{
			// Returns the named Color.White or SystemColors.Window.
			get { return officeNavBarPeekBackColor[this.CurrentThemeIndex]; }
		}

		/// <summary>
		/// Returns the border color to use to paint an <see cref="Infragistics.Win.Misc.OfficeNavigationBarPeek"/>.
		/// </summary>
		public override Color OfficeNavBarPeekBorderColor
		{
			// Scheme 184,200,219; high contrast returns SystemColors.ControlText.
			get { return officeNavBarPeekBorderColor[this.CurrentThemeIndex]; }
		}

		/// <summary>
		/// Returns the back color to use to paint the drop down menu in an <see cref="Infragistics.Win.Misc.OfficeNavigationBar"/>.
		/// </summary>
		public override Color OfficeNavBarMenuBackColor
		{
			// Returns Color.White or SystemColors.Menu.
			get { return officeNavBarMenuBackColor[this.CurrentThemeIndex]; }
		}

		/// <summary>
		/// Returns the fore color to use to paint the drop down menu in an <see cref="Infragistics.Win.Misc.OfficeNavigationBar"/>.
		/// </summary>
		public override Color OfficeNavBarMenuForeColor
		{
			// Returns Color.Black or SystemColors.MenuText.
			get { return officeNavBarMenuForeColor[this.CurrentThemeIndex]; }
		}

		/// <summary>
		/// Returns the border color to use to paint the drop down menu in an <see cref="Infragistics.Win.Misc.OfficeNavigationBar"/>.
		/// </summary>
		public override Color OfficeNavBarMenuBorderColor
		{
			// Scheme 133,147,167; high contrast returns SystemColors.ActiveBorder.
			get { return officeNavBarMenuBorderColor[this.CurrentThemeIndex]; }
		}

		/// <summary>
		/// Returns the color to use to paint the separator lines between the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup"/> instances in the drop down menu of an <see cref="Infragistics.Win.Misc.OfficeNavigationBar"/>.
		/// </summary>
		public override Color OfficeNavBarMenuSeparatorColor
		{
			// Scheme 161,161,161; high contrast returns SystemColors.MenuText.
			get { return officeNavBarMenuSeparatorColor[this.CurrentThemeIndex]; }
		}

		/// <summary>
		/// Returns the back color to use to paint a hot tracked <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem"/> in the drop down menu of an <see cref="Infragistics.Win.Misc.OfficeNavigationBar"/>.
		/// </summary>
		public override Color OfficeNavBarHotTrackedMenuItemBackColor
		{
			// Scheme 255,206,106; high contrast returns SystemColors.MenuHighlight.
			get { return officeNavBarHotTrackedMenuItemBackColor[this.CurrentThemeIndex]; }
		}

		/// <summary>
		/// Returns the second back color to use to paint a hot tracked <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem"/> in the drop down menu of an <see cref="Infragistics.Win.Misc.OfficeNavigationBar"/>.
		/// </summary>
		public override Color OfficeNavBarHotTrackedMenuItemBackColor2
		{
			// Scheme 255,242,202; high contrast returns SystemColors.MenuHighlight, the same as
			// the first back colour.
			get { return officeNavBarHotTrackedMenuItemBackColor2[this.CurrentThemeIndex]; }
		}

		/// <summary>
		/// Returns the fore color to use to paint a hot tracked <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem"/> in the drop down menu of an <see cref="Infragistics.Win.Misc.OfficeNavigationBar"/>.
		/// </summary>
		public override Color OfficeNavBarHotTrackedMenuItemForeColor
		{
			// Returns Color.Black or SystemColors.MenuText, unchanged from
			// OfficeNavBarMenuForeColor in both modes.
			get { return officeNavBarHotTrackedMenuItemForeColor[this.CurrentThemeIndex]; }
		}

		/// <summary>
		/// Returns the border color to use to paint a hot tracked <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem"/> in the drop down menu of an <see cref="Infragistics.Win.Misc.OfficeNavigationBar"/>.
		/// </summary>
		public override Color OfficeNavBarHotTrackedMenuItemBorderColor
		{
			// Scheme 255,184,2; high contrast returns SystemColors.ActiveBorder.
			get { return officeNavBarHotTrackedMenuItemBorderColor[this.CurrentThemeIndex]; }
		}

		/// <summary>
		/// Returns the second border color to use to paint a hot tracked <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem"/> in the drop down menu of an <see cref="Infragistics.Win.Misc.OfficeNavigationBar"/>.
		/// </summary>
		public override Color OfficeNavBarHotTrackedMenuItemBorderColor2
		{
			// Returns Color.Transparent whatever CurrentThemeIndex is.
			get { return officeNavBarHotTrackedMenuItemBorderColor2[this.CurrentThemeIndex]; }
		}

		#endregion //OfficeNavBar

		#endregion //Instance

		#endregion //Properties
	}
}
