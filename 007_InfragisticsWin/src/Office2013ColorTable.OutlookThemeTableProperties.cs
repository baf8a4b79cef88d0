/*
 * Supplies the color arrays of a theme table nested inside the partial Office2013ColorTable class,
 * by overriding the read-only Color[] properties declared by Office2013ThemeTableBase. Each getter
 * hands back one backing field directly, with no computation, copying, caching or lazy creation,
 * so the colors a caller sees depend entirely on how those fields were filled. The getters share
 * no state beyond those fields and can be read any number of times, in any order. One getter,
 * ApplicationMenu2010FooterGradientLight, returns the navigation-area background field instead of
 * a field of its own. The constructor adds nothing beyond the implicit base call.
 */
namespace Infragistics.Win {
    using System.Resources;
    using System.Drawing;

    public sealed partial class Office2013ColorTable : MicrosoftColorTable {

        #region Office2013OutlookThemeTable Class

        internal partial class Office2013OutlookThemeTable : Office2013ThemeTableBase {

            #region Properties

            #region QuickCustomizeOpenFloating

            /// <summary>
            /// Returns the backing array itself rather than a copy. Color is a struct, but the
            /// array holding it is a reference type, so every caller gets the same array instance;
            /// writing colors[0] through the result changes what every later reader of this
            /// property sees.
            /// </summary>
            internal override Color[] QuickCustomizeOpenFloating {
                get {
                    // No fallback or validation is applied. Whatever the field holds, including
                    // null or an array of any length, is passed straight to the caller, so any
                    // defaulting has to happen where the field is assigned or where the result is
                    // consumed.
                    return quickCustomizeOpenFloating;
                }
            }

            #endregion //QuickCustomizeOpenFloating

            #region QuickCustomizeOpenGradientDark

            /// <summary>
            /// Serves the dark half of the open quick-customize gradient. The dark and light
            /// members are separate fields returned independently, and nothing in this table checks
            /// that the two arrays have matching lengths.
            /// </summary>
            internal override Color[] QuickCustomizeOpenGradientDark {
                get {
                    return quickCustomizeOpenGradientDark;
                }
            }

            #endregion //QuickCustomizeOpenGradientDark

            #region QuickCustomizeOpenGradientLight

            /// <summary>
            /// Light counterpart of QuickCustomizeOpenGradientDark, read from its own field, so
            /// editing one array's contents has no effect on the other.
            /// </summary>
            internal override Color[] QuickCustomizeOpenGradientLight {
                get {
                    return quickCustomizeOpenGradientLight;
                }
            }

            #endregion //QuickCustomizeOpenGradientLight

            #region OfficeNavBarItemSelectedForeColor

            /// <summary>
            /// Overridden. Returns colors to use for OfficeNavBar item selected forecolor.
            /// </summary>
            public override Color[] OfficeNavBarItemSelectedForeColor {
                // These OfficeNavBar members are public while the others are internal because a C#
                // override must keep the accessibility of the member it overrides; changing this
                // modifier without changing the base declaration would not compile.
                get {
                    return officeNavBarItemSelectedForeColor;
                }
            }
            #endregion //OfficeNavBarItemSelectedForeColor

            #region OfficeNavBarItemHotTrackedForeColor

            /// <summary>
            /// Overridden. Returns colors to use for OfficeNavBar item hottracked forecolor.
            /// </summary>
            public override Color[] OfficeNavBarItemHotTrackedForeColor {
                // Returns the hot-tracked item forecolor array unchanged. It is a separate field
                // from the selected forecolor above, so the hot-tracked and selected states can be
                // given different colors independently.
                get {
                    return officeNavBarItemHotTrackedForeColor;
                }
            }
            #endregion //OfficeNavBarItemHotTrackedForeColor

            #region OfficeNavBarPeekBorderColor

            /// <summary>
            /// Overridden. Returns colors to use for OfficeNavBar Peek border color.
            /// </summary>
            public override Color[] OfficeNavBarPeekBorderColor {
                // Returns the peek border array directly. Callers that alter its elements change
                // the border color for every later use of this table instance.
                get {
                    return officeNavBarPeekBorderColor;
                }

            }
            #endregion //OfficeNavBarPeekBorderColor

            #region OfficeNavBarHotTrackedMenuItemBackColor

            /// <summary>
            /// Overridden. Returns colors to use for OfficeNavBar Hottracked menu item backcolor.
            /// </summary>
            public override Color[] OfficeNavBarHotTrackedMenuItemBackColor {
                // First of two hot-tracked menu item back colors; BackColor2 below comes from a
                // different field, so the two can differ. No rule here relates one to the other.
                get {
                    return officeNavBarHotTrackedMenuItemBackColor;
                }

            }

            #endregion //OfficeNavBarHotTrackedMenuItemBackColor

            #region OfficeNavBarHotTrackedMenuItemBackColor2

            /// <summary>
            /// Overridden. Returns colors to use for OfficeNavBar Hottracked menu item backcolor2.
            /// </summary>
            public override Color[] OfficeNavBarHotTrackedMenuItemBackColor2 {
                // Second hot-tracked menu item back color, returned as stored with no blending or
                // derivation from the first back color.
                get {
                    return officeNavBarHotTrackedMenuItemBackColor2;
                }

            }
            #endregion // OfficeNavBarHotTrackedMenuItemBackColor2

            #region ApplicationMenu2010FooterGradientLight

            /// <summary>
            /// Deliberately differs from its neighbours: it returns
            /// applicationMenu2010NavigationAreaBackGroundGradientLight, the same field the
            /// NavigationAreaBackGroundGradientLight getter reads. Both properties therefore yield
            /// the same array instance (ReferenceEquals is true), and editing an element through
            /// either one changes the colors the other reports.
            /// </summary>
            internal override Color[] ApplicationMenu2010FooterGradientLight {
                get {
                    return applicationMenu2010NavigationAreaBackGroundGradientLight;
                }
            }

            #endregion //ApplicationMenu2010FooterGradientLight

            #region ApplicationMenu2010ButtonBackColorGradientDark

            /// <summary>
            /// The ApplicationMenu2010 button colors come in dark and light pairs for the normal,
            /// hot-tracked and pressed states, each pair member backed by its own field.
            /// </summary>
            internal override Color[] ApplicationMenu2010ButtonBackColorGradientDark {
                get {
                    return applicationMenu2010ButtonBackColorGradientDark;
                }
            }

            #endregion //ApplicationMenu2010ButtonBackColorGradientDark

            #region ApplicationMenu2010ButtonBackColorGradientLight

            internal override Color[] ApplicationMenu2010ButtonBackColorGradientLight {
                get {
                    return applicationMenu2010ButtonBackColorGradientLight;
                }
            }

            #endregion //ApplicationMenu2010ButtonBackColorGradientLight

            #region ApplicationMenu2010ButtonHotTrackedBackColorGradientDark

            /// <summary>
            /// Hot-tracked dark gradient for ApplicationMenu2010 buttons, independent of the normal
            /// and pressed arrays, so changing it affects only the hot-tracked appearance.
            /// </summary>
            internal override Color[] ApplicationMenu2010ButtonHotTrackedBackColorGradientDark {
                get {
                    return applicationMenu2010ButtonHotTrackedBackColorGradientDark;
                }
            }

            #endregion //ApplicationMenu2010ButtonHotTrackedBackColorGradientDark

            #region ApplicationMenu2010ButtonHotTrackedBackColorGradientLight

            internal override Color[] ApplicationMenu2010ButtonHotTrackedBackColorGradientLight {
                get {
                    return applicationMenu2010ButtonHotTrackedBackColorGradientLight;
                }
            }

            #endregion //ApplicationMenu2010ButtonHotTrackedBackColorGradientLight

            #region ApplicationMenu2010MenuSeparatorForeColor

            /// <summary>
            /// Returns the separator forecolor array as stored; it has a single field with no dark
            /// or light partner.
            /// </summary>
            internal override Color[] ApplicationMenu2010MenuSeparatorForeColor {
                get {
                    return applicationMenu2010MenuSeparatorForeColor;
                }
            }

            #endregion //ApplicationMenu2010MenuSeparatorForeColor

            #region ApplicationMenu2010NavigationAreaSelectedItemGradientDark

            /// <summary>
            /// Only the dark half of the selected navigation item gradient is provided by this
            /// table.
            /// </summary>
            internal override Color[] ApplicationMenu2010NavigationAreaSelectedItemGradientDark {
                get {
                    return applicationMenu2010NavigationAreaSelectedItemGradientDark;
                }
            }

            #endregion //ApplicationMenu2010NavigationAreaSelectedItemGradientDark

            #region ApplicationMenu2010NavigationAreaItemPressedBackgroundColor

            /// <summary>
            /// Pressed navigation item background, returned from its own field, so it can be
            /// changed without affecting the hot-track color below.
            /// </summary>
            internal override Color[] ApplicationMenu2010NavigationAreaItemPressedBackgroundColor {
                get {
                    return applicationMenu2010NavigationAreaItemPressedBackgroundColor;
                }
            }

            #endregion //ApplicationMenu2010NavigationAreaItemPressedBackgroundColor

            #region ApplicationMenu2010NavigationAreaBackGroundGradientLight

            /// <summary>
            /// Because the footer getter above reads this same field, any change to this field or
            /// to this array's elements alters the application menu footer gradient as well.
            /// </summary>
            internal override Color[] ApplicationMenu2010NavigationAreaBackGroundGradientLight {
                get {
                    return applicationMenu2010NavigationAreaBackGroundGradientLight;
                }
            }

            #endregion //ApplicationMenu2010NavigationAreaBackGroundGradientLight

            #region ApplicationMenu2010NavigationAreaItemHotTrackColor

            /// <summary>
            /// Returns the navigation item hot-track array directly; no state check decides between
            /// this and the pressed color here, as that choice happens wherever these properties
            /// are read.
            /// </summary>
            internal override Color[] ApplicationMenu2010NavigationAreaItemHotTrackColor {
                get {
                    return applicationMenu2010NavigationAreaItemHotTrackColor;
                }
            }

            #endregion //ApplicationMenu2010NavigationAreaItemHotTrackColor

            #region ApplicationMenu2010ButtonPressedGradientDark

            internal override Color[] ApplicationMenu2010ButtonPressedGradientDark {
                get {
                    return applicationMenu2010ButtonPressedGradientDark;
                }
            }

            #endregion //ApplicationMenu2010ButtonPressedGradientDark

            #region ApplicationMenu2010ButtonPressedGradientLight

            internal override Color[] ApplicationMenu2010ButtonPressedGradientLight {
                get {
                    return applicationMenu2010ButtonPressedGradientLight;
                }
            }

            #endregion //ApplicationMenu2010ButtonPressedGradientLight

            #region ApplicationMenu2010NavigationAreaItemForeColorDisabled

            /// <summary>
            /// Disabled navigation item forecolor, passed through unchanged like every other getter
            /// in this table.
            /// </summary>
            internal override Color[] ApplicationMenu2010NavigationAreaItemForeColorDisabled {
                get {
                    return applicationMenu2010NavigationAreaItemForeColorDisabled;
                }
            }

            #endregion //ApplicationMenu2010NavigationAreaItemForeColorDisabled

            #region ButtonCheckedGradientDark

            /// <summary>
            /// The plain Button members cover the checked, highlighted, highlighted-checked and
            /// pressed states, each with its own field, so no state's colors are derived from
            /// another's.
            /// </summary>
            internal override Color[] ButtonCheckedGradientDark {
                get {
                    return buttonCheckedGradientDark;
                }
            }

            #endregion //ButtonCheckedGradientDark

            #region ButtonCheckedGradientLight

            internal override Color[] ButtonCheckedGradientLight {
                get {
                    return buttonCheckedGradientLight;
                }
            }

            #endregion //ButtonCheckedGradientLight

            #region ButtonHighlightBorderColor

            /// <summary>
            /// Outer border for a highlighted button. The separate Inner member below lets the two
            /// border lines use different arrays.
            /// </summary>
            internal override Color[] ButtonHighlightBorderColor {
                get {
                    return buttonHighlightBorderColor;
                }
            }

            #endregion //ButtonHighlightBorderColor

            #region ButtonHighlightBorderInner

            internal override Color[] ButtonHighlightBorderInner {
                get {
                    return buttonHighlightBorderInner;
                }
            }

            #endregion //ButtonHighlightBorderInner

            #region ButtonHighlightCheckedBorderColor

            /// <summary>
            /// Border color for a button that is both highlighted and checked, kept in its own
            /// field rather than reused from ButtonHighlightBorderColor.
            /// </summary>
            internal override Color[] ButtonHighlightCheckedBorderColor {
                get {
                    return buttonHighlightCheckedBorderColor;
                }
            }

            #endregion //ButtonHighlightCheckedBorderColor

            #region ButtonHighlightCheckedBorderInner

            internal override Color[] ButtonHighlightCheckedBorderInner {
                get {
                    return buttonHighlightCheckedBorderInner;
                }
            }

            #endregion //ButtonHighlightCheckedBorderInner

            #region ButtonHighlightCheckedGradientDark

            /// <summary>
            /// Gradient pair members for the highlighted-and-checked state follow; each getter
            /// returns its own field directly.
            /// </summary>
            internal override Color[] ButtonHighlightCheckedGradientDark {
                get {
                    return buttonHighlightCheckedGradientDark;
                }
            }

            #endregion //ButtonHighlightCheckedGradientDark

            #region ButtonHighlightCheckedGradientLight

            internal override Color[] ButtonHighlightCheckedGradientLight {
                get {
                    return buttonHighlightCheckedGradientLight;
                }
            }

            #endregion //ButtonHighlightCheckedGradientLight

            #region ButtonHighlightGradientDark

            internal override Color[] ButtonHighlightGradientDark {
                get {
                    return buttonHighlightGradientDark;
                }
            }

            #endregion //ButtonHighlightGradientDark

            #region ButtonHighlightGradientLight

            internal override Color[] ButtonHighlightGradientLight {
                get {
                    return buttonHighlightGradientLight;
                }
            }

            #endregion //ButtonHighlightGradientLight

            #region ButtonPressedGradientDark

            /// <summary>
            /// Pressed button gradient, dark half; its light half is the next property and is
            /// stored separately.
            /// </summary>
            internal override Color[] ButtonPressedGradientDark {
                get {
                    return buttonPressedGradientDark;
                }
            }

            #endregion //ButtonPressedGradientDark

            #region ButtonPressedGradientLight

            internal override Color[] ButtonPressedGradientLight {
                get {
                    return buttonPressedGradientLight;
                }
            }

            #endregion //ButtonPressedGradientLight

            #region ContextMenuImageBorderColor

            /// <summary>
            /// Border color drawn around context menu images, returned as stored with no light or
            /// dark counterpart.
            /// </summary>
            internal override Color[] ContextMenuImageBorderColor {
                get {
                    return contextMenuImageBorderColor;
                }
            }

            #endregion //ContextMenuImageBorderColor

            #region EditorButtonActiveBorder

            /// <summary>
            /// Editor button colors cover an active state (a border plus a dark and light gradient)
            /// and a pressed state (a dark and light gradient only). No pressed border member is
            /// overridden in this table.
            /// </summary>
            internal override Color[] EditorButtonActiveBorder {
                get {
                    return editorButtonActiveBorder;
                }
            }

            #endregion //EditorButtonActiveBorder

            #region EditorButtonActiveGradientDark

            internal override Color[] EditorButtonActiveGradientDark {
                get {
                    return editorButtonActiveGradientDark;
                }
            }

            #endregion //EditorButtonActiveGradientDark

            #region EditorButtonActiveGradientLight

            internal override Color[] EditorButtonActiveGradientLight {
                get {
                    return editorButtonActiveGradientLight;
                }
            }

            #endregion //EditorButtonActiveGradientLight

            #region EditorButtonPressedGradientDark

            /// <summary>
            /// Pressed editor button dark gradient, returned from its own field and not shared with
            /// the active-state arrays.
            /// </summary>
            internal override Color[] EditorButtonPressedGradientDark {
                get {
                    return editorButtonPressedGradientDark;
                }
            }

            #endregion //EditorButtonPressedGradientDark

            #region EditorButtonPressedGradientLight

            internal override Color[] EditorButtonPressedGradientLight {
                get {
                    return editorButtonPressedGradientLight;
                }
            }

            #endregion //EditorButtonPressedGradientLight

            #region GalleryPreviewButtonHotTrackedBorderColor

            /// <summary>
            /// Gallery preview buttons have a border, a dark gradient and a light gradient for each
            /// of the hot-tracked and pressed states, six members in all, each backed by a distinct
            /// field.
            /// </summary>
            internal override Color[] GalleryPreviewButtonHotTrackedBorderColor {
                get {
                    return galleryPreviewButtonHotTrackedBorderColor;
                }
            }

            #endregion //GalleryPreviewButtonHotTrackedBorderColor

            #region GalleryPreviewButtonHotTrackedGradientDark

            internal override Color[] GalleryPreviewButtonHotTrackedGradientDark {
                get {
                    return galleryPreviewButtonHotTrackedGradientDark;
                }
            }

            #endregion //GalleryPreviewButtonHotTrackedGradientDark

            #region GalleryPreviewButtonHotTrackedGradientLight

            internal override Color[] GalleryPreviewButtonHotTrackedGradientLight {
                get {
                    return galleryPreviewButtonHotTrackedGradientLight;
                }
            }

            #endregion //GalleryPreviewButtonHotTrackedGradientLight

            #region GalleryPreviewButtonPressedBorderColor

            /// <summary>
            /// Pressed border for gallery preview buttons, kept apart from the hot-tracked border
            /// so the two states can use different colors.
            /// </summary>
            internal override Color[] GalleryPreviewButtonPressedBorderColor {
                get {
                    return galleryPreviewButtonPressedBorderColor;
                }
            }

            #endregion //GalleryPreviewButtonPressedBorderColor

            #region GalleryPreviewButtonPressedGradientDark

            internal override Color[] GalleryPreviewButtonPressedGradientDark {
                get {
                    return galleryPreviewButtonPressedGradientDark;
                }
            }

            #endregion //GalleryPreviewButtonPressedGradientDark

            #region GalleryPreviewButtonPressedGradientLight

            internal override Color[] GalleryPreviewButtonPressedGradientLight {
                get {
                    return galleryPreviewButtonPressedGradientLight;
                }
            }

            #endregion //GalleryPreviewButtonPressedGradientLight

            #region MenuItemBackColor

            /// <summary>
            /// Single menu item back color array, returned directly with no state variants in this
            /// table.
            /// </summary>
            internal override Color[] MenuItemBackColor {
                get {
                    return menuItemBackColor;
                }
            }

            #endregion //MenuItemBackColor

            #region PagerButtonHotTrackedBorderColor

            /// <summary>
            /// Pager buttons mirror the gallery preview layout: a border and a dark and light
            /// gradient for the hot-tracked state, then the same three for the pressed state.
            /// </summary>
            internal override Color[] PagerButtonHotTrackedBorderColor {
                get {
                    return pagerButtonHotTrackedBorderColor;
                }
            }

            #endregion //PagerButtonHotTrackedBorderColor

            #region PagerButtonHotTrackedGradientDark

            internal override Color[] PagerButtonHotTrackedGradientDark {
                get {
                    return pagerButtonHotTrackedGradientDark;
                }
            }

            #endregion //PagerButtonHotTrackedGradientDark

            #region PagerButtonHotTrackedGradientLight

            internal override Color[] PagerButtonHotTrackedGradientLight {
                get {
                    return pagerButtonHotTrackedGradientLight;
                }
            }

            #endregion //PagerButtonHotTrackedGradientLight

            #region PagerButtonPressedBorderColor

            /// <summary>
            /// Pressed pager border, from its own field, independent of the hot-tracked pager
            /// border above.
            /// </summary>
            internal override Color[] PagerButtonPressedBorderColor {
                get {
                    return pagerButtonPressedBorderColor;
                }
            }

            #endregion //PagerButtonPressedBorderColor

            #region PagerButtonPressedGradientDark

            internal override Color[] PagerButtonPressedGradientDark {
                get {
                    return pagerButtonPressedGradientDark;
                }
            }

            #endregion //PagerButtonPressedGradientDark

            #region PagerButtonPressedGradientLight

            internal override Color[] PagerButtonPressedGradientLight {
                get {
                    return pagerButtonPressedGradientLight;
                }
            }

            #endregion //PagerButtonPressedGradientLight

            #region PopupGalleryItemHotTrackedGradientDark

            /// <summary>
            /// Popup gallery items have dark and light gradients for the hot-tracked,
            /// hot-tracked-selected, pressed and selected states; the hot-tracked-selected state
            /// also has a border color.
            /// </summary>
            internal override Color[] PopupGalleryItemHotTrackedGradientDark {
                get {
                    return popupGalleryItemHotTrackedGradientDark;
                }
            }

            #endregion //PopupGalleryItemHotTrackedGradientDark

            #region PopupGalleryItemHotTrackedGradientLight

            internal override Color[] PopupGalleryItemHotTrackedGradientLight {
                get {
                    return popupGalleryItemHotTrackedGradientLight;
                }
            }

            #endregion //PopupGalleryItemHotTrackedGradientLight

            #region PopupGalleryItemHotTrackedSelectedBorderColor

            /// <summary>
            /// The only border member in the popup gallery group, applying to an item that is
            /// hot-tracked and selected at once.
            /// </summary>
            internal override Color[] PopupGalleryItemHotTrackedSelectedBorderColor {
                get {
                    return popupGalleryItemHotTrackedSelectedBorderColor;
                }
            }

            #endregion //PopupGalleryItemHotTrackedSelectedBorderColor

            #region PopupGalleryItemHotTrackedSelectedGradientDark

            internal override Color[] PopupGalleryItemHotTrackedSelectedGradientDark {
                get {
                    return popupGalleryItemHotTrackedSelectedGradientDark;
                }
            }

            #endregion //PopupGalleryItemHotTrackedSelectedGradientDark

            #region PopupGalleryItemHotTrackedSelectedGradientLight

            internal override Color[] PopupGalleryItemHotTrackedSelectedGradientLight {
                get {
                    return popupGalleryItemHotTrackedSelectedGradientLight;
                }
            }

            #endregion //PopupGalleryItemHotTrackedSelectedGradientLight

            #region PopupGalleryItemPressedGradientDark

            internal override Color[] PopupGalleryItemPressedGradientDark {
                get {
                    return popupGalleryItemPressedGradientDark;
                }
            }

            #endregion //PopupGalleryItemPressedGradientDark

            #region PopupGalleryItemPressedGradientLight

            internal override Color[] PopupGalleryItemPressedGradientLight {
                get {
                    return popupGalleryItemPressedGradientLight;
                }
            }

            #endregion //PopupGalleryItemPressedGradientLight

            #region PopupGalleryItemSelectedGradientDark

            /// <summary>
            /// Gradient for a selected popup gallery item that is not hot-tracked, distinct from
            /// the hot-tracked-selected arrays above.
            /// </summary>
            internal override Color[] PopupGalleryItemSelectedGradientDark {
                get {
                    return popupGalleryItemSelectedGradientDark;
                }
            }

            #endregion //PopupGalleryItemSelectedGradientDark

            #region PopupGalleryItemSelectedGradientLight

            internal override Color[] PopupGalleryItemSelectedGradientLight {
                get {
                    return popupGalleryItemSelectedGradientLight;
                }
            }

            #endregion //PopupGalleryItemSelectedGradientLight

            #region RibbonCaptionButtonHotTrackedGradientLight

            /// <summary>
            /// Light gradient for hot-tracked ribbon caption buttons; this table overrides only
            /// this light member for that state.
            /// </summary>
            internal override Color[] RibbonCaptionButtonHotTrackedGradientLight {
                get {
                    return ribbonCaptionButtonHotTrackedGradientLight;
                }
            }

            #endregion //RibbonCaptionButtonHotTrackedGradientLight

            #region RibbonCaptionButtonPressedGradientLight

            /// <summary>
            /// Light gradient for pressed ribbon caption buttons, again the only member this table
            /// overrides for that state.
            /// </summary>
            internal override Color[] RibbonCaptionButtonPressedGradientLight {
                get {
                    return ribbonCaptionButtonPressedGradientLight;
                }
            }

            #endregion //RibbonCaptionButtonPressedGradientLight

            #region RoundedFormBorderOuter

            /// <summary>
            /// Outer border line of rounded forms; the Inner member below is a separate array, so
            /// the two lines can be recolored independently.
            /// </summary>
            internal override Color[] RoundedFormBorderOuter {
                get {
                    return roundedFormBorderOuter;
                }
            }

            #endregion //RoundedFormBorderOuter

            #region RoundedFormBorderInner

            internal override Color[] RoundedFormBorderInner {
                get {
                    return roundedFormBorderInner;
                }
            }

            #endregion //RoundedFormBorderInner

            #region SelectedTabForeColor

            /// <summary>
            /// Forecolor for the selected tab, returned directly like the other getters.
            /// </summary>
            internal override Color[] SelectedTabForeColor {
                get {
                    return selectedTabForeColor;
                }
            }

            #endregion //SelectedTabForeColor

            #endregion //Properties

            #region Constructor

            /// <summary>
            /// Has no body of its own. By C# rules, this class's field initializers run first, then
            /// the base class's parameterless constructor, so the backing arrays hold whatever
            /// those set once construction finishes.
            /// </summary>
            public Office2013OutlookThemeTable() { }

            #endregion //Constructor

        } //end Office2013OutlookThemeTable

        #endregion //Office2013OutlookThemeTable Class

    }
} // Infragistics.Win
