/*
 * Exposes Office 2013 colors for ribbon groups, the quick access toolbar, scrollbars, tabs,
 * rounded form borders, menus and the navigation bar as read-only Color properties. Each getter
 * reads two static members of Office2013ColorTable, themeTable and colorSchemeIndex, every time it
 * is called. It returns the element of that color's per-scheme array at colorSchemeIndex, so every
 * instance gives the same answer and nothing is cached. Changing either static value changes what
 * all later reads return. The nested abstract Office2013ThemeTableBase declares further per-scheme
 * Color arrays that a concrete subclass must supply.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win
{
    // Class of Office 2013 color table
    public sealed partial class Office2013ColorTable : MicrosoftColorTable
    {
        /// <summary>
        /// Every property in this class follows the same lookup: the theme table holds one Color
        /// per color scheme, and colorSchemeIndex picks the slot. For example, with
        /// colorSchemeIndex equal to 2 this getter returns RibbonGroupButtonForeColor[2]. An index
        /// outside the array throws IndexOutOfRangeException, and a null table or null array throws
        /// NullReferenceException, on each read.
        /// </summary>
        public Color RibbonGroupButtonForeColor { get { return Office2013ColorTable.themeTable.RibbonGroupButtonForeColor[Office2013ColorTable.colorSchemeIndex]; } }
        /// <summary>
        /// The Dark and Light pair is read from two separate arrays at the same index, so both ends
        /// always come from one scheme's slot, and both arrays must be long enough for the current
        /// colorSchemeIndex.
        /// </summary>
        public Color RibbonGroupButtonGradientDark { get { return Office2013ColorTable.themeTable.RibbonGroupButtonGradientDark[Office2013ColorTable.colorSchemeIndex]; } }
        public Color RibbonGroupButtonGradientLight { get { return Office2013ColorTable.themeTable.RibbonGroupButtonGradientLight[Office2013ColorTable.colorSchemeIndex]; } }
        /// <summary>
        /// This border color and its 2 variant below are independent arrays read at the same index;
        /// neither getter derives one value from the other.
        /// </summary>
        public Color RibbonGroupButtonHotTrackedBorderColor { get { return Office2013ColorTable.themeTable.RibbonGroupButtonHotTrackedBorderColor[Office2013ColorTable.colorSchemeIndex]; } }
        public Color RibbonGroupButtonHotTrackedBorderColor2 { get { return Office2013ColorTable.themeTable.RibbonGroupButtonHotTrackedBorderColor2[Office2013ColorTable.colorSchemeIndex]; } }
        public Color RibbonGroupButtonHotTrackedGradientDark { get { return Office2013ColorTable.themeTable.RibbonGroupButtonHotTrackedGradientDark[Office2013ColorTable.colorSchemeIndex]; } }
        public Color RibbonGroupButtonHotTrackedGradientLight { get { return Office2013ColorTable.themeTable.RibbonGroupButtonHotTrackedGradientLight[Office2013ColorTable.colorSchemeIndex]; } }
        /// <summary>
        /// Pressed-state colors use the same lookup as the hot-tracked ones above but from separate
        /// arrays, so no state's colors are computed from another state's here.
        /// </summary>
        public Color RibbonGroupButtonPressedBorderColor { get { return Office2013ColorTable.themeTable.RibbonGroupButtonPressedBorderColor[Office2013ColorTable.colorSchemeIndex]; } }
        public Color RibbonGroupButtonPressedBorderColor2 { get { return Office2013ColorTable.themeTable.RibbonGroupButtonPressedBorderColor2[Office2013ColorTable.colorSchemeIndex]; } }
        public Color RibbonGroupButtonPressedGradientDark { get { return Office2013ColorTable.themeTable.RibbonGroupButtonPressedGradientDark[Office2013ColorTable.colorSchemeIndex]; } }
        public Color RibbonGroupButtonPressedGradientLight { get { return Office2013ColorTable.themeTable.RibbonGroupButtonPressedGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The Obsolete attribute only makes the compiler warn at call sites. The getter still
        /// indexes the table, so the array must keep a slot for the current colorSchemeIndex for as
        /// long as this property exists.
        /// </summary>
        [System.Obsolete("This color is no longer used")]
        public Color RibbonGroupDropDownBorderColor { get { return Office2013ColorTable.themeTable.RibbonGroupDropDownBorderColor[Office2013ColorTable.colorSchemeIndex]; } }
        [System.Obsolete("This color is no longer used")]
        public Color RibbonGroupDropDownGradientDark { get { return Office2013ColorTable.themeTable.RibbonGroupDropDownGradientDark[Office2013ColorTable.colorSchemeIndex]; } }
        [System.Obsolete("This color is no longer used")]
        public Color RibbonGroupDropDownGradientLight { get { return Office2013ColorTable.themeTable.RibbonGroupDropDownGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The group separator's dark and light colors are a pair of arrays read at one shared
        /// index.
        /// </summary>
        public Color RibbonGroupSeparatorDark { get { return Office2013ColorTable.themeTable.RibbonGroupSeparatorDark[Office2013ColorTable.colorSchemeIndex]; } }
        public Color RibbonGroupSeparatorLight { get { return Office2013ColorTable.themeTable.RibbonGroupSeparatorLight[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// This getter is also marked Obsolete but still performs the lookup, so the same rule
        /// holds: the table's array for it cannot be dropped while the getter remains.
        /// </summary>
        [System.Obsolete("This color is no longer used")]
        public Color RibbonGroupSeparatorBorderColor { get { return Office2013ColorTable.themeTable.RibbonGroupSeparatorBorderColor[Office2013ColorTable.colorSchemeIndex]; } }
        /// <summary>
        /// The RibbonQAT colors are five independent arrays for the top and bottom back color, the
        /// bottom border and the glyph's dark and light shades. Each is read at the shared index
        /// with no fallback between them.
        /// </summary>
        public Color RibbonQATBottomBackColor { get { return Office2013ColorTable.themeTable.RibbonQATBottomBackColor[Office2013ColorTable.colorSchemeIndex]; } }
        public Color RibbonQATBottomBorderColor { get { return Office2013ColorTable.themeTable.RibbonQATBottomBorderColor[Office2013ColorTable.colorSchemeIndex]; } }
        public Color RibbonQATGlyphDark { get { return Office2013ColorTable.themeTable.RibbonQATGlyphDark[Office2013ColorTable.colorSchemeIndex]; } }
        public Color RibbonQATGlyphLight { get { return Office2013ColorTable.themeTable.RibbonQATGlyphLight[Office2013ColorTable.colorSchemeIndex]; } }
        public Color RibbonQATTopBackColor { get { return Office2013ColorTable.themeTable.RibbonQATTopBackColor[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The tab area back color is exposed as a dark and light gradient pair, both taken from
        /// the same scheme slot.
        /// </summary>
        public Color RibbonTabAreaBackColorGradientDark { get { return Office2013ColorTable.themeTable.RibbonTabAreaBackColorGradientDark[Office2013ColorTable.colorSchemeIndex]; } }
        public Color RibbonTabAreaBackColorGradientLight { get { return Office2013ColorTable.themeTable.RibbonTabAreaBackColorGradientLight[Office2013ColorTable.colorSchemeIndex]; } }
        /// <summary>
        /// The nested Office2013ThemeTableBase declares an abstract RoundedFormBorderOuter array
        /// with the same name, so a subclass of it has to implement that array.
        /// </summary>
        public Color RoundedFormBorderOuter { get { return Office2013ColorTable.themeTable.RoundedFormBorderOuter[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The inner border likewise has an abstract RoundedFormBorderInner counterpart in the
        /// nested base class.
        /// </summary>
        public Color RoundedFormBorderInner { get { return Office2013ColorTable.themeTable.RoundedFormBorderInner[Office2013ColorTable.colorSchemeIndex]; } }
        public Color RoundedFormBorderOuterInactive { get { return Office2013ColorTable.themeTable.RoundedFormBorderOuterInactive[Office2013ColorTable.colorSchemeIndex]; } }
        /// <summary>
        /// The scrollbar colors start here: the border and the button fore colors, with a separate
        /// array for the disabled fore color, so enabled and disabled states are separate lookups.
        /// </summary>
        public Color ScrollbarBorderColor { get { return Office2013ColorTable.themeTable.ScrollbarBorderColor[Office2013ColorTable.colorSchemeIndex]; } }
        public Color ScrollbarButtonForeColor { get { return Office2013ColorTable.themeTable.ScrollbarButtonForeColor[Office2013ColorTable.colorSchemeIndex]; } }
        public Color ScrollbarButtonForeColorDisabled { get { return Office2013ColorTable.themeTable.ScrollbarButtonForeColorDisabled[Office2013ColorTable.colorSchemeIndex]; } }
        /// <summary>
        /// Four arrays describe a pressed scrollbar button: outer border, gradient dark and light,
        /// and an inner border. Each is read at the same scheme index.
        /// </summary>
        public Color ScrollbarButtonPressedBorderColor { get { return Office2013ColorTable.themeTable.ScrollbarButtonPressedBorderColor[Office2013ColorTable.colorSchemeIndex]; } }
        public Color ScrollbarButtonPressedGradientDark { get { return Office2013ColorTable.themeTable.ScrollbarButtonPressedGradientDark[Office2013ColorTable.colorSchemeIndex]; } }
        public Color ScrollbarButtonPressedGradientLight { get { return Office2013ColorTable.themeTable.ScrollbarButtonPressedGradientLight[Office2013ColorTable.colorSchemeIndex]; } }
        public Color ScrollbarButtonPressedInnerBorderColor { get { return Office2013ColorTable.themeTable.ScrollbarButtonPressedInnerBorderColor[Office2013ColorTable.colorSchemeIndex]; } }
        /// <summary>
        /// The hot-tracked button uses the same four-part layout as the pressed state above, drawn
        /// from its own arrays.
        /// </summary>
        public Color ScrollbarButtonHotTrackedBorderColor { get { return Office2013ColorTable.themeTable.ScrollbarButtonHotTrackedBorderColor[Office2013ColorTable.colorSchemeIndex]; } }
        public Color ScrollbarButtonHotTrackedGradientDark { get { return Office2013ColorTable.themeTable.ScrollbarButtonHotTrackedGradientDark[Office2013ColorTable.colorSchemeIndex]; } }
        public Color ScrollbarButtonHotTrackedGradientLight { get { return Office2013ColorTable.themeTable.ScrollbarButtonHotTrackedGradientLight[Office2013ColorTable.colorSchemeIndex]; } }
        public Color ScrollbarButtonHotTrackedInnerBorderColor { get { return Office2013ColorTable.themeTable.ScrollbarButtonHotTrackedInnerBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// These three ScrollbarButtonScrollbarHotTracked getters are Obsolete yet still read the
        /// table, so their arrays must stay populated for every scheme index in use.
        /// </summary>
        [System.Obsolete("This color is no longer used")]
        public Color ScrollbarButtonScrollbarHotTrackedBorderColor { get { return Office2013ColorTable.themeTable.ScrollbarButtonScrollbarHotTrackedBorderColor[Office2013ColorTable.colorSchemeIndex]; } }
        [System.Obsolete("This color is no longer used")]
        public Color ScrollbarButtonScrollbarHotTrackedGradientDark { get { return Office2013ColorTable.themeTable.ScrollbarButtonScrollbarHotTrackedGradientDark[Office2013ColorTable.colorSchemeIndex]; } }
        [System.Obsolete("This color is no longer used")]
        public Color ScrollbarButtonScrollbarHotTrackedGradientLight { get { return Office2013ColorTable.themeTable.ScrollbarButtonScrollbarHotTrackedGradientLight[Office2013ColorTable.colorSchemeIndex]; } }
        /// <summary>
        /// The scrollbar thumb has a border color plus a gradient pair.
        /// </summary>
        public Color ScrollbarThumbBorderColor { get { return Office2013ColorTable.themeTable.ScrollbarThumbBorderColor[Office2013ColorTable.colorSchemeIndex]; } }
        public Color ScrollbarThumbGradientDark { get { return Office2013ColorTable.themeTable.ScrollbarThumbGradientDark[Office2013ColorTable.colorSchemeIndex]; } }
        public Color ScrollbarThumbGradientLight { get { return Office2013ColorTable.themeTable.ScrollbarThumbGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The names switch from Scrollbar to ScrollBar with a capital B here, and each getter
        /// reads the table member with exactly that spelling.
        /// </summary>
        public Color ScrollBarTrackBackColor { get { return Office2013ColorTable.themeTable.ScrollBarTrackBackColor[Office2013ColorTable.colorSchemeIndex]; } }
        public Color ScrollBarTrackPressedGradientDark { get { return Office2013ColorTable.themeTable.ScrollBarTrackPressedGradientDark[Office2013ColorTable.colorSchemeIndex]; } }
        public Color ScrollBarTrackPressedGradientLight { get { return Office2013ColorTable.themeTable.ScrollBarTrackPressedGradientLight[Office2013ColorTable.colorSchemeIndex]; } }
        /// <summary>
        /// SelectedTabForeColor is also declared as an abstract array in the nested base class, so
        /// a subclass of it supplies one selected-tab fore color per scheme.
        /// </summary>
        public Color SelectedTabForeColor { get { return Office2013ColorTable.themeTable.SelectedTabForeColor[Office2013ColorTable.colorSchemeIndex]; } }
        public Color TabBorderColor { get { return Office2013ColorTable.themeTable.TabBorderColor[Office2013ColorTable.colorSchemeIndex]; } }
        public Color TabForeColor { get { return Office2013ColorTable.themeTable.TabForeColor[Office2013ColorTable.colorSchemeIndex]; } }
        /// <summary>
        /// The hot-tracked tab border is split into numbered colors 1 and 2, each its own array at
        /// the shared index.
        /// </summary>
        public Color TabHotTrackedBorderColor1 { get { return Office2013ColorTable.themeTable.TabHotTrackedBorderColor1[Office2013ColorTable.colorSchemeIndex]; } }
        public Color TabHotTrackedBorderColor2 { get { return Office2013ColorTable.themeTable.TabHotTrackedBorderColor2[Office2013ColorTable.colorSchemeIndex]; } }
        public Color TabNonSelectedHotTrackedBackColor { get { return Office2013ColorTable.themeTable.TabNonSelectedHotTrackedBackColor[Office2013ColorTable.colorSchemeIndex]; } }
        public Color TabSelectedBackColor { get { return Office2013ColorTable.themeTable.TabSelectedBackColor[Office2013ColorTable.colorSchemeIndex]; } }
        public Color TabSelectedBorderColor { get { return Office2013ColorTable.themeTable.TabSelectedBorderColor[Office2013ColorTable.colorSchemeIndex]; } }
        /// <summary>
        /// The tab item separator likewise has two independent colors, read from separate arrays.
        /// </summary>
        public Color TabItemSeparatorColor { get { return Office2013ColorTable.themeTable.TabItemSeparatorColor[Office2013ColorTable.colorSchemeIndex]; } }
        public Color TabItemSeparatorColor2 { get { return Office2013ColorTable.themeTable.TabItemSeparatorColor2[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// This property reads the same-named MenuItemBackColor array that the nested base class
        /// declares abstract.
        /// </summary>
        public Color MenuItemBackColor { get { return Office2013ColorTable.themeTable.MenuItemBackColor[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// Unlike the properties above, these override base-class members. A caller holding a
        /// MicrosoftColorTable reference therefore gets the Office 2013 table's value through
        /// virtual dispatch, still indexed by the static colorSchemeIndex.
        /// </summary>
        public override Color OfficeNavBarBackColor { get { return Office2013ColorTable.themeTable.OfficeNavBarBackColor[Office2013ColorTable.colorSchemeIndex]; } }
        public override Color OfficeNavBarForeColor { get { return Office2013ColorTable.themeTable.OfficeNavBarForeColor[Office2013ColorTable.colorSchemeIndex]; } }
        public override Color OfficeNavBarItemSelectedForeColor { get { return Office2013ColorTable.themeTable.OfficeNavBarItemSelectedForeColor[Office2013ColorTable.colorSchemeIndex]; } }
        public override Color OfficeNavBarItemHotTrackedForeColor { get { return Office2013ColorTable.themeTable.OfficeNavBarItemHotTrackedForeColor[Office2013ColorTable.colorSchemeIndex]; } }
        public override Color OfficeNavBarItemPressedForeColor { get { return Office2013ColorTable.themeTable.OfficeNavBarItemPressedForeColor[Office2013ColorTable.colorSchemeIndex]; } }
        /// <summary>
        /// The navigation bar's peek colors are a back color and a border color.
        /// </summary>
        public override Color OfficeNavBarPeekBackColor { get { return Office2013ColorTable.themeTable.OfficeNavBarPeekBackColor[Office2013ColorTable.colorSchemeIndex]; } }
        public override Color OfficeNavBarPeekBorderColor { get { return Office2013ColorTable.themeTable.OfficeNavBarPeekBorderColor[Office2013ColorTable.colorSchemeIndex]; } }
        /// <summary>
        /// The menu back, fore, border and separator colors are four separate arrays; none is
        /// derived from another.
        /// </summary>
        public override Color OfficeNavBarMenuBackColor { get { return Office2013ColorTable.themeTable.OfficeNavBarMenuBackColor[Office2013ColorTable.colorSchemeIndex]; } }
        public override Color OfficeNavBarMenuForeColor { get { return Office2013ColorTable.themeTable.OfficeNavBarMenuForeColor[Office2013ColorTable.colorSchemeIndex]; } }
        public override Color OfficeNavBarMenuBorderColor { get { return Office2013ColorTable.themeTable.OfficeNavBarMenuBorderColor[Office2013ColorTable.colorSchemeIndex]; } }
        public override Color OfficeNavBarMenuSeparatorColor { get { return Office2013ColorTable.themeTable.OfficeNavBarMenuSeparatorColor[Office2013ColorTable.colorSchemeIndex]; } }
        /// <summary>
        /// The hot-tracked menu item has paired back colors and paired border colors, each half of
        /// a pair coming from its own array at the same index.
        /// </summary>
        public override Color OfficeNavBarHotTrackedMenuItemBackColor { get { return Office2013ColorTable.themeTable.OfficeNavBarHotTrackedMenuItemBackColor[Office2013ColorTable.colorSchemeIndex]; } }
        public override Color OfficeNavBarHotTrackedMenuItemBackColor2 { get { return Office2013ColorTable.themeTable.OfficeNavBarHotTrackedMenuItemBackColor2[Office2013ColorTable.colorSchemeIndex]; } }
        public override Color OfficeNavBarHotTrackedMenuItemForeColor { get { return Office2013ColorTable.themeTable.OfficeNavBarHotTrackedMenuItemForeColor[Office2013ColorTable.colorSchemeIndex]; } }
        public override Color OfficeNavBarHotTrackedMenuItemBorderColor { get { return Office2013ColorTable.themeTable.OfficeNavBarHotTrackedMenuItemBorderColor[Office2013ColorTable.colorSchemeIndex]; } }
        public override Color OfficeNavBarHotTrackedMenuItemBorderColor2 { get { return Office2013ColorTable.themeTable.OfficeNavBarHotTrackedMenuItemBorderColor2[Office2013ColorTable.colorSchemeIndex]; } }

        #region Office2013ThemeTableBase
        
        internal abstract partial class Office2013ThemeTableBase : ThemeTableBase
        {
            /// <summary>
            /// Every member of this nested abstract class is an abstract getter returning a Color
            /// array, so a concrete subclass must override all of them. Each array is indexed by
            /// color scheme, and the outer getters read one element; because Color is a struct, the
            /// value they hand out is a copy.
            /// </summary>
            internal abstract Color[] ApplicationMenu2010ButtonBackColorGradientDark { get; }
            internal abstract Color[] ApplicationMenu2010ButtonBackColorGradientLight { get; }
            internal abstract Color[] ApplicationMenu2010ButtonHotTrackedBackColorGradientDark { get; }
            internal abstract Color[] ApplicationMenu2010ButtonHotTrackedBackColorGradientLight { get; }
            internal abstract Color[] ApplicationMenu2010FooterGradientLight { get; }
            internal abstract Color[] ApplicationMenu2010NavigationAreaItemForeColorDisabled { get; }
            internal abstract Color[] ApplicationMenu2010MenuSeparatorForeColor { get; }
            internal abstract Color[] ApplicationMenu2010NavigationAreaSelectedItemGradientDark { get; }
            internal abstract Color[] ApplicationMenu2010NavigationAreaItemPressedBackgroundColor { get; }
            internal abstract Color[] ApplicationMenu2010NavigationAreaBackGroundGradientLight { get; }
            internal abstract Color[] ApplicationMenu2010NavigationAreaItemHotTrackColor { get; }
            internal abstract Color[] ApplicationMenu2010ButtonPressedGradientDark { get; }
            internal abstract Color[] ApplicationMenu2010ButtonPressedGradientLight { get; }
            /// <summary>
            /// These are the general button colors for checked, highlighted,
            /// checked-and-highlighted and pressed states, each given as its own array rather than
            /// computed from another.
            /// </summary>
            internal abstract Color[] ButtonCheckedGradientDark { get; }
            internal abstract Color[] ButtonCheckedGradientLight { get; }
            internal abstract Color[] ButtonHighlightBorderColor { get; }
            internal abstract Color[] ButtonHighlightBorderInner { get; }
            internal abstract Color[] ButtonHighlightCheckedBorderColor { get; }
            internal abstract Color[] ButtonHighlightCheckedBorderInner { get; }
            internal abstract Color[] ButtonHighlightCheckedGradientDark { get; }
            internal abstract Color[] ButtonHighlightCheckedGradientLight { get; }
            internal abstract Color[] ButtonHighlightGradientDark { get; }
            internal abstract Color[] ButtonHighlightGradientLight { get; }
            internal abstract Color[] ButtonPressedGradientDark { get; }
            internal abstract Color[] ButtonPressedGradientLight { get; }
            /// <summary>
            /// The context menu image border and the editor button colors for the active and
            /// pressed states follow, with the active state also carrying a border array.
            /// </summary>
            internal abstract Color[] ContextMenuImageBorderColor { get; }
            internal abstract Color[] EditorButtonActiveBorder { get; }
            internal abstract Color[] EditorButtonActiveGradientDark { get; }
            internal abstract Color[] EditorButtonActiveGradientLight { get; }
            internal abstract Color[] EditorButtonPressedGradientDark { get; }
            internal abstract Color[] EditorButtonPressedGradientLight { get; }
            /// <summary>
            /// Gallery preview buttons carry a border plus a gradient pair for both hot-tracked and
            /// pressed states.
            /// </summary>
            internal abstract Color[] GalleryPreviewButtonHotTrackedBorderColor { get; }
            internal abstract Color[] GalleryPreviewButtonHotTrackedGradientDark { get; }
            internal abstract Color[] GalleryPreviewButtonHotTrackedGradientLight { get; }
            internal abstract Color[] GalleryPreviewButtonPressedBorderColor { get; }
            internal abstract Color[] GalleryPreviewButtonPressedGradientDark { get; }
            internal abstract Color[] GalleryPreviewButtonPressedGradientLight { get; }
            /// <summary>
            /// The outer MenuItemBackColor property reads this array at colorSchemeIndex.
            /// </summary>
            internal abstract Color[] MenuItemBackColor { get; }
            /// <summary>
            /// Pager buttons repeat the same border plus gradient layout as gallery preview
            /// buttons, for the hot-tracked and pressed states.
            /// </summary>
            internal abstract Color[] PagerButtonHotTrackedBorderColor { get; }
            internal abstract Color[] PagerButtonHotTrackedGradientDark { get; }
            internal abstract Color[] PagerButtonHotTrackedGradientLight { get; }
            internal abstract Color[] PagerButtonPressedBorderColor { get; }
            internal abstract Color[] PagerButtonPressedGradientDark { get; }
            internal abstract Color[] PagerButtonPressedGradientLight { get; }
            /// <summary>
            /// Popup gallery items carry gradient pairs for the hot-tracked, hot-tracked-selected,
            /// pressed and selected states. Only the hot-tracked-selected state has a border array.
            /// </summary>
            internal abstract Color[] PopupGalleryItemHotTrackedGradientDark { get; }
            internal abstract Color[] PopupGalleryItemHotTrackedGradientLight { get; }
            internal abstract Color[] PopupGalleryItemHotTrackedSelectedBorderColor { get; }
            internal abstract Color[] PopupGalleryItemHotTrackedSelectedGradientDark { get; }
            internal abstract Color[] PopupGalleryItemHotTrackedSelectedGradientLight { get; }
            internal abstract Color[] PopupGalleryItemPressedGradientDark { get; }
            internal abstract Color[] PopupGalleryItemPressedGradientLight { get; }
            internal abstract Color[] PopupGalleryItemSelectedGradientDark { get; }
            internal abstract Color[] PopupGalleryItemSelectedGradientLight { get; }
            /// <summary>
            /// Only the light end is declared here for ribbon caption buttons in the hot-tracked
            /// and pressed states.
            /// </summary>
            internal abstract Color[] RibbonCaptionButtonHotTrackedGradientLight { get; }
            internal abstract Color[] RibbonCaptionButtonPressedGradientLight { get; }
            /// <summary>
            /// The outer RoundedFormBorderOuter, RoundedFormBorderInner and SelectedTabForeColor
            /// getters index these three arrays.
            /// </summary>
            internal abstract Color[] RoundedFormBorderOuter { get; }
            internal abstract Color[] RoundedFormBorderInner { get; }
            internal abstract Color[] SelectedTabForeColor { get; }
        }
        #endregion //Office2013ThemeTableBase
    }
}
