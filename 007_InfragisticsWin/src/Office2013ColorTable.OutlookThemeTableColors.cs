/*
 * Declares the color data of a nested theme table inside the sealed, partial Office2013ColorTable:
 * a set of private static Color arrays, each holding exactly five entries. In most arrays the
 * first three entries are fixed opaque RGB values, the fourth is a SystemColors member or
 * Color.Transparent, and the fifth is Color.White. The three office nav bar fore-color and border
 * arrays and the two office nav bar menu item arrays swap the last two slots, putting White fourth
 * and a SystemColors member fifth. The arrays are static, so their initializers run once before
 * the type is first used, and one array is shared by every instance of the theme table. Code that
 * indexes them must stay within 0 through 4.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win
{
    /// <summary>
    /// A class which implements the Office2013 color schemes
    /// </summary>
    public sealed partial class Office2013ColorTable : MicrosoftColorTable
    {
        /// <summary>
        /// A class which implements the Outlook theme for office 2013
        /// </summary>
        internal partial class Office2013OutlookThemeTable : Office2013ColorTable.Office2013ThemeTableBase
        {
            #region Color arrays
            /// <summary>
            /// Color.FromArgb with three arguments gives opaque colors, so (2,115,198), (2,104,177)
            /// and the dark gray (30,30,30) all have alpha 255. SystemColors.Control in the fourth
            /// slot is a known system color, so its value follows the current Windows color
            /// settings rather than a fixed RGB.
            /// </summary>
            private static Color[] applicationMenu2010ButtonBackColorGradientDark = new Color[] {
                Color.FromArgb(2,115,198),
                Color.FromArgb(2,104,177),
                Color.FromArgb(30,30,30),
                SystemColors.Control,
                Color.White};
            /// <summary>
            /// Holds the same five colors as the Dark array above, index for index. Each
            /// initializer creates its own array, so a change to one does not reach the other.
            /// </summary>
            private static Color[] applicationMenu2010ButtonBackColorGradientLight = new Color[] {
                Color.FromArgb(2,115,198),
                Color.FromArgb(2,104,177),
                Color.FromArgb(30,30,30),
                SystemColors.Control,
                Color.White};
            /// <summary>
            /// Repeats the back-color values exactly: (2,115,198), (2,104,177), (30,30,30),
            /// SystemColors.Control, White.
            /// </summary>
            private static Color[] applicationMenu2010ButtonPressedGradientDark = new Color[] {
                Color.FromArgb(2,115,198),
                Color.FromArgb(2,104,177),
                Color.FromArgb(30,30,30),
                SystemColors.Control,
                Color.White };
            /// <summary>
            /// Identical to the pressed Dark array; keep the two in step if either is edited.
            /// </summary>
            private static Color[] applicationMenu2010ButtonPressedGradientLight = new Color[] {
                Color.FromArgb(2,115,198),
                Color.FromArgb(2,104,177),
                Color.FromArgb(30,30,30),
                SystemColors.Control,
                Color.White };
            /// <summary>
            /// Uses a single blue, (44,139,212), for all three fixed slots, whereas the normal and
            /// pressed arrays above vary their first three entries.
            /// </summary>
            private static Color[] applicationMenu2010ButtonHotTrackedBackColorGradientDark = new Color[] {
                Color.FromArgb(44,139,212),
                Color.FromArgb(44,139,212),
                Color.FromArgb(44,139,212),
                SystemColors.Control,
                Color.White};
            /// <summary>
            /// Same values as the hot-tracked Dark array.
            /// </summary>
            private static Color[] applicationMenu2010ButtonHotTrackedBackColorGradientLight = new Color[] {
                Color.FromArgb(44,139,212),
                Color.FromArgb(44,139,212),
                Color.FromArgb(44,139,212),
                SystemColors.Control,
                Color.White};
            /// <summary>
            /// The blue here is (44,142,212), three units higher in green than the hot-tracked
            /// (44,139,212). The fourth slot is ControlDarkDark rather than Control.
            /// </summary>
            private static Color[] applicationMenu2010MenuSeparatorForeColor = new Color[] {
                Color.FromArgb(44,142,212),
                Color.FromArgb(44,142,212),
                Color.FromArgb(44,142,212),
                SystemColors.ControlDarkDark,
                Color.White};

            /// <summary>
            /// The third fixed entry is (52,52,52), lighter than the (30,30,30) used by the button
            /// arrays above. The fourth slot is SystemColors.Menu.
            /// </summary>
            private static Color[] applicationMenu2010NavigationAreaBackGroundGradientLight = new Color[] { 
                Color.FromArgb(2,115,198), 
                Color.FromArgb(2,104,177), 
                Color.FromArgb(52,52,52), 
                SystemColors.Menu,
                Color.White };
            /// <summary>
            /// The first two entries share the blue (44,142,212), and the third is the gray
            /// (103,103,103).
            /// </summary>
            private static Color[] applicationMenu2010NavigationAreaItemForeColorDisabled = new Color[] { 
                Color.FromArgb(44,142,212), 
                Color.FromArgb(44,142,212), 
                Color.FromArgb(103,103,103), 
                SystemColors.Menu,
                Color.White };
            /// <summary>
            /// The first and third entries are (2,104,177), while the second is the darker
            /// (2,73,124).
            /// </summary>
            private static Color[] applicationMenu2010NavigationAreaItemHotTrackColor = new Color[] { 
                Color.FromArgb(2,104,177), 
                Color.FromArgb(2,73,124), 
                Color.FromArgb(2,104,177), 
                SystemColors.Menu,
                Color.White };
            /// <summary>
            /// One blue, (44,142,212), fills all three fixed slots.
            /// </summary>
            private static Color[] applicationMenu2010NavigationAreaItemPressedBackgroundColor = new Color[] { 
                Color.FromArgb(44,142,212), 
                Color.FromArgb(44,142,212), 
                Color.FromArgb(44,142,212), 
                SystemColors.Menu,
                Color.White };

            /// <summary>
            /// Keeps (44,142,212) but puts SystemColors.Highlight in the fourth slot where the
            /// other navigation-area arrays use Menu.
            /// </summary>
            private static Color[] applicationMenu2010NavigationAreaSelectedItemGradientDark = new Color[] { 
                Color.FromArgb(44, 142, 212), 
                Color.FromArgb(44, 142, 212), 
                Color.FromArgb(44, 142, 212), 
                SystemColors.Highlight,
                Color.White };
            /// <summary>
            /// (177,214,240) in the three fixed slots, then Highlight and White.
            /// </summary>
            private static Color[] buttonCheckedGradientDark = new Color[] { 
                Color.FromArgb(177,214,240), 
                Color.FromArgb(177,214,240), 
                Color.FromArgb(177,214,240), 
                SystemColors.Highlight,
                Color.White };
            /// <summary>
            /// Identical to the checked Dark array.
            /// </summary>
            private static Color[] buttonCheckedGradientLight = new Color[] { 
                Color.FromArgb(177,214,240), 
                Color.FromArgb(177,214,240), 
                Color.FromArgb(177,214,240), 
                SystemColors.Highlight,
                Color.White };
            /// <summary>
            /// The fixed slots hold (205,230,247), and the fourth slot is HighlightText rather than
            /// Highlight.
            /// </summary>
            private static Color[] buttonHighlightBorderColor = new Color[] {  
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                SystemColors.HighlightText,
                Color.White };
            /// <summary>
            /// Matches the outer highlight border value for value, including HighlightText.
            /// </summary>
            private static Color[] buttonHighlightBorderInner = new Color[] { 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                SystemColors.HighlightText,
                Color.White };
            /// <summary>
            /// Keeps (205,230,247) but switches the fourth slot to Highlight, which is the only
            /// difference from the unchecked border above.
            /// </summary>
            private static Color[] buttonHighlightCheckedBorderColor = new Color[] { 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                SystemColors.Highlight,
                Color.White };
            /// <summary>
            /// Same values as the checked border color array.
            /// </summary>
            private static Color[] buttonHighlightCheckedBorderInner = new Color[] { 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                SystemColors.Highlight,
                Color.White };
            /// <summary>
            /// (205,230,247) three times, then Highlight and White, the same contents as the
            /// checked-border arrays.
            /// </summary>
            private static Color[] buttonHighlightGradientDark = new Color[] { 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                SystemColors.Highlight,
                Color.White };
            /// <summary>
            /// Identical to the highlight Dark gradient.
            /// </summary>
            private static Color[] buttonHighlightGradientLight = new Color[] { 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                SystemColors.Highlight,
                Color.White };
            /// <summary>
            /// Its contents equal the unchecked highlight gradient, so checked and unchecked
            /// highlight share colors.
            /// </summary>
            private static Color[] buttonHighlightCheckedGradientDark = new Color[] { 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// Same values as the checked highlight Dark array.
            /// </summary>
            private static Color[] buttonHighlightCheckedGradientLight = new Color[] { 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// (147,192,224) is darker in every channel than the checked (177,214,240) and the
            /// highlight (205,230,247): red 147&lt;177&lt;205, green 192&lt;214&lt;230, blue
            /// 224&lt;240&lt;247.
            /// </summary>
            private static Color[] buttonPressedGradientDark = new Color[] { 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// Identical to the pressed button Dark array.
            /// </summary>
            private static Color[] buttonPressedGradientLight = new Color[] { 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// Reuses the (147,192,224) values of the button pressed arrays.
            /// </summary>
            private static Color[] editorButtonPressedGradientDark = new Color[] { 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// Same as the editor button pressed Dark array.
            /// </summary>
            private static Color[] editorButtonPressedGradientLight = new Color[] { 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// The fixed slots hold (147,192,224), with HighlightText in the fourth slot.
            /// </summary>
            private static Color[] editorButtonActiveBorder = new Color[] { 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                SystemColors.HighlightText,
                Color.White};
            /// <summary>
            /// The active fill (205,230,247) is lighter than the active border (147,192,224)
            /// declared above.
            /// </summary>
            private static Color[] editorButtonActiveGradientDark = new Color[] { 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// Identical to the editor button active Dark array.
            /// </summary>
            private static Color[] editorButtonActiveGradientLight = new Color[] { 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// (147,192,224) with SystemColors.WindowFrame in the fourth slot.
            /// </summary>
            private static Color[] contextMenuImageBorderColor = new Color[] { 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                SystemColors.WindowFrame,
                Color.White};
            /// <summary>
            /// Blue (2,115,198) in all three fixed slots, with ControlLightLight fourth.
            /// </summary>
            private static Color[] floatingToolbarCaptionText = new Color[] { 
                Color.FromArgb(2,115,198), 
                Color.FromArgb(2,115,198), 
                Color.FromArgb(2,115,198), 
                SystemColors.ControlLightLight,
                Color.White};
            /// <summary>
            /// (147,192,224) with ControlDark fourth.
            /// </summary>
            private static Color[] galleryPreviewButtonHotTrackedBorderColor = new Color[] { 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                SystemColors.ControlDark,
                Color.White};
            /// <summary>
            /// The hot-tracked fill (205,230,247) is lighter than its border (147,192,224).
            /// </summary>
            private static Color[] galleryPreviewButtonHotTrackedGradientDark = new Color[] { 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// Same as the hot-tracked Dark array.
            /// </summary>
            private static Color[] galleryPreviewButtonHotTrackedGradientLight = new Color[] { 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// Holds the same values as the hot-tracked border, so the border color does not change
            /// between hot-tracked and pressed.
            /// </summary>
            private static Color[] galleryPreviewButtonPressedBorderColor = new Color[] { 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                SystemColors.ControlDark,
                Color.White};
            /// <summary>
            /// Pressed fill (147,192,224), the same as the pressed border.
            /// </summary>
            private static Color[] galleryPreviewButtonPressedGradientDark = new Color[] { 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// Identical to the pressed Dark array.
            /// </summary>
            private static Color[] galleryPreviewButtonPressedGradientLight = new Color[] { 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// The spaces inside FromArgb do not change the value: this is the same (205,230,247)
            /// used elsewhere.
            /// </summary>
            private static Color[] highlightNotPressedGradientDark = new Color[] { 
                Color.FromArgb(205, 230, 247),
                Color.FromArgb(205, 230, 247),
                Color.FromArgb(205, 230, 247),
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// Same as the not-pressed Dark array.
            /// </summary>
            private static Color[] highlightNotPressedGradientLight = new Color[] { 
                Color.FromArgb(205, 230, 247),
                Color.FromArgb(205, 230, 247),
                Color.FromArgb(205, 230, 247),
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// Same contents as the not-pressed highlight gradients.
            /// </summary>
            private static Color[] highlightNotPressedTaskPaneNavigationAreaButton = new Color[] { 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// (205,230,247) with Highlight and White.
            /// </summary>
            private static Color[] highlightPopupMenuItem = new Color[] { 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// Pressed highlight uses (177,214,240), matching the checked arrays rather than the
            /// button pressed (147,192,224).
            /// </summary>
            private static Color[] highlightPressedGradientDark = new Color[] { 
                Color.FromArgb(177,214,240), 
                Color.FromArgb(177,214,240), 
                Color.FromArgb(177,214,240), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// Identical to the pressed highlight Dark array.
            /// </summary>
            private static Color[] highlightPressedGradientLight = new Color[] { 
                Color.FromArgb(177,214,240), 
                Color.FromArgb(177,214,240), 
                Color.FromArgb(177,214,240), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// Same (177,214,240) values as the pressed highlight gradients.
            /// </summary>
            private static Color[] highlightPressedTaskPaneNavigationAreaButton = new Color[] { 
                Color.FromArgb(177,214,240), 
                Color.FromArgb(177,214,240), 
                Color.FromArgb(177,214,240), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// The fourth slot is Color.Transparent, which has alpha 0, so that entry is fully
            /// see-through instead of a system color.
            /// </summary>
            private static Color[] highlightQuickCustomizeFloating = new Color[] { 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                Color.Transparent,
                Color.White};
            /// <summary>
            /// Same as the floating array, with Transparent in the fourth slot.
            /// </summary>
            private static Color[] highlightQuickCustomizeGradientDark = new Color[] { 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                Color.Transparent,
                Color.White};
            /// <summary>
            /// Identical to the quick customize Dark array.
            /// </summary>
            private static Color[] highlightQuickCustomizeGradientLight = new Color[] { 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                Color.Transparent,
                Color.White};
            /// <summary>
            /// (147,192,224) with Highlight and White.
            /// </summary>
            private static Color[] highlightTaskPaneScrollButton = new Color[] { 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// The border is (44,142,212), with HighlightText fourth.
            /// </summary>
            private static Color[] highlightTaskPaneScrollButtonBorder = new Color[] { 
                Color.FromArgb(44, 142, 212),
                Color.FromArgb(44, 142, 212),
                Color.FromArgb(44, 142, 212),
                SystemColors.HighlightText,
                Color.White};

            /// <summary>
            /// (205,230,247) with Highlight and White, the same as the popup menu item highlight.
            /// </summary>
            private static Color[] menuItemBackColor = new Color[] { 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// The last two slots are swapped compared with the arrays above: index 3 is White and
            /// index 4 is SystemColors.ControlText. Code that expects a system color at index 3
            /// gets White here.
            /// </summary>
            private static Color[] officeNavBarItemHotTrackedForeColor = new Color[] {
                Color.FromArgb(5,111,202),
                Color.FromArgb(5,111,202),
                Color.FromArgb(5,111,202),
                Color.White,
                SystemColors.ControlText
            };
            /// <summary>
            /// Identical to the hot-tracked fore color, (5,111,202) with the swapped slot order.
            /// </summary>
            private static Color[] officeNavBarItemSelectedForeColor = new Color[] {
                Color.FromArgb(5,111,202),
                Color.FromArgb(5,111,202),
                Color.FromArgb(5,111,202),
                Color.White,
                SystemColors.ControlText
            };
            /// <summary>
            /// (7,111,200) differs from the item fore color (5,111,202) by two in red and blue. It
            /// keeps the swapped order.
            /// </summary>
            private static Color[] officeNavBarPeekBorderColor = new Color[] {
                Color.FromArgb(7,111,200),
                Color.FromArgb(7,111,200),
                Color.FromArgb(7,111,200),
                Color.White,
                SystemColors.ControlText
            };

            /// <summary>
            /// (205,229,248) is one unit off (205,230,247) in green and blue. MenuHighlight sits at
            /// index 4 after White at index 3.
            /// </summary>
            private static Color[] officeNavBarHotTrackedMenuItemBackColor = new Color[] {
                Color.FromArgb(205,229,248),
                Color.FromArgb(205,229,248),
                Color.FromArgb(205,229,248),
                Color.White,
                SystemColors.MenuHighlight
            };
            /// <summary>
            /// Identical to the array above, index for index.
            /// </summary>
            private static Color[] officeNavBarHotTrackedMenuItemBackColor2 = new Color[] {
                Color.FromArgb(205,229,248),
                Color.FromArgb(205,229,248),
                Color.FromArgb(205,229,248),
                Color.White,
                SystemColors.MenuHighlight
            };
            /// <summary>
            /// (147,192,224) with ControlDark fourth.
            /// </summary>
            private static Color[] pagerButtonHotTrackedBorderColor = new Color[] {
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                SystemColors.ControlDark,
                Color.White};
            /// <summary>
            /// Hot-tracked pager fill (205,230,247).
            /// </summary>
            private static Color[] pagerButtonHotTrackedGradientDark = new Color[] {
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// Same as the hot-tracked pager Dark array.
            /// </summary>
            private static Color[] pagerButtonHotTrackedGradientLight = new Color[] {
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// The pressed border (44,142,212) is darker than the hot-tracked border (147,192,224).
            /// The gallery preview arrays, by contrast, use one border for both states.
            /// </summary>
            private static Color[] pagerButtonPressedBorderColor = new Color[] {
                Color.FromArgb(44,142,212), 
                Color.FromArgb(44,142,212), 
                Color.FromArgb(44,142,212), 
                SystemColors.ControlDark,
                Color.White};
            /// <summary>
            /// Pressed pager fill (147,192,224).
            /// </summary>
            private static Color[] pagerButtonPressedGradientDark = new Color[] {
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// Identical to the pressed pager Dark array.
            /// </summary>
            private static Color[] pagerButtonPressedGradientLight = new Color[] {
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// (205,230,247) with Highlight and White.
            /// </summary>
            private static Color[] popupGalleryItemHotTrackedGradientDark = new Color[] { 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// Same as the hot-tracked gallery item Dark array.
            /// </summary>
            private static Color[] popupGalleryItemHotTrackedGradientLight = new Color[] { 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// (147,192,224) with HighlightText fourth.
            /// </summary>
            private static Color[] popupGalleryItemHotTrackedSelectedBorderColor = new Color[] { 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                SystemColors.HighlightText,
                Color.White};
            /// <summary>
            /// Hot-tracked selected fill equals the plain hot-tracked fill (205,230,247).
            /// </summary>
            private static Color[] popupGalleryItemHotTrackedSelectedGradientDark = new Color[] { 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// Identical to the hot-tracked selected Dark array.
            /// </summary>
            private static Color[] popupGalleryItemHotTrackedSelectedGradientLight = new Color[] { 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// Pressed gallery item fill (147,192,224).
            /// </summary>
            private static Color[] popupGalleryItemPressedGradientDark = new Color[] { 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// Same as the pressed gallery item Dark array.
            /// </summary>
            private static Color[] popupGalleryItemPressedGradientLight = new Color[] { 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// Selected uses (177,214,240), between the hot-tracked and pressed blues.
            /// </summary>
            private static Color[] popupGalleryItemSelectedGradientDark = new Color[] { 
                Color.FromArgb(177,214,240), 
                Color.FromArgb(177,214,240), 
                Color.FromArgb(177,214,240), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// Identical to the selected gallery item Dark array.
            /// </summary>
            private static Color[] popupGalleryItemSelectedGradientLight = new Color[] { 
                Color.FromArgb(177,214,240), 
                Color.FromArgb(177,214,240), 
                Color.FromArgb(177,214,240), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// Open popup menu tool (177,214,240), the same as the selected and checked arrays.
            /// </summary>
            private static Color[] popupMenuToolOpenGradientDark = new Color[] { 
                Color.FromArgb(177,214,240), 
                Color.FromArgb(177,214,240), 
                Color.FromArgb(177,214,240), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// Same as the open popup menu tool Dark array.
            /// </summary>
            private static Color[] popupMenuToolOpenGradientLight = new Color[] { 
                Color.FromArgb(177,214,240), 
                Color.FromArgb(177,214,240), 
                Color.FromArgb(177,214,240), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// (147,192,224) with Highlight fourth. The quick customize highlight arrays use
            /// Transparent in that slot instead.
            /// </summary>
            private static Color[] quickCustomizeOpenFloating = new Color[] { 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// Same values as the floating open array.
            /// </summary>
            private static Color[] quickCustomizeOpenGradientDark = new Color[] { 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// Identical to the open quick customize Dark array.
            /// </summary>
            private static Color[] quickCustomizeOpenGradientLight = new Color[] { 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// Transparent in the fourth slot. Only a Light array is declared for this state.
            /// </summary>
            private static Color[] ribbonCaptionButtonHotTrackedGradientLight = new Color[] { 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                Color.Transparent,
                Color.White};
            /// <summary>
            /// Pressed caption button (147,192,224), also with Transparent fourth.
            /// </summary>
            private static Color[] ribbonCaptionButtonPressedGradientLight = new Color[] { 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                Color.Transparent,
                Color.White};
            /// <summary>
            /// The fixed slots match the navigation area background: (2,115,198), (2,104,177),
            /// (52,52,52). Control is in the fourth slot.
            /// </summary>
            private static Color[] roundedFormBorderOuter = new Color[] { 
                Color.FromArgb(2,115,198), 
                Color.FromArgb(2,104,177), 
                Color.FromArgb(52,52,52),
                SystemColors.Control,
                Color.White};
            /// <summary>
            /// Same fixed colors as the outer border, but ControlDark is fourth.
            /// </summary>
            private static Color[] roundedFormBorderInner = new Color[] { 
                Color.FromArgb(2,115,198), 
                Color.FromArgb(2,104,177), 
                Color.FromArgb(52,52,52),
                SystemColors.ControlDark,
                Color.White};
            /// <summary>
            /// The first and third entries are (2,115,198), and the second is (2,104,177).
            /// HighlightText is fourth.
            /// </summary>
            private static Color[] selectedTabForeColor = new Color[] { 
                Color.FromArgb(2,115,198), 
                Color.FromArgb(2,104,177), 
                Color.FromArgb(2,115,198), 
                SystemColors.HighlightText,
                Color.White};
            /// <summary>
            /// Uses (205,229,248), the nav bar menu item value, not the (205,230,247) used by the
            /// other hot-tracked arrays.
            /// </summary>
            private static Color[] highlightHotTrackedTabColors = new Color[] { 
                Color.FromArgb(205,229,248), 
                Color.FromArgb(205,229,248), 
                Color.FromArgb(205,229,248),
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// Pressed tab (147,192,224).
            /// </summary>
            private static Color[] highlightPressedTabColors = new Color[] { 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224), 
                Color.FromArgb(147,192,224),
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// Selected tab (177,214,240).
            /// </summary>
            private static Color[] highlightSelectedTabColors = new Color[] { 
                Color.FromArgb(177,214,240), 
                Color.FromArgb(177,214,240), 
                Color.FromArgb(177,214,240),
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// (205,230,247) with Highlight and White.
            /// </summary>
            private static Color[] addRemoveOpenHighlight = new Color[] { 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247),
                SystemColors.Highlight,
                Color.White};
            /// <summary>
            /// Identical to the open add/remove highlight, so both states use the same colors.
            /// </summary>
            private static Color[] addRemoveHighlight = new Color[] { 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247), 
                Color.FromArgb(205,230,247),
                SystemColors.Highlight,
                Color.White};
            #endregion // Color arrays
        }

    }
}
