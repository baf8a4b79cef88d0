/*
 * Supplies the Word flavor of the Office 2013 color theme by overriding the color properties of a
 * shared 2013 theme base, each of which returns a static Color array read from the nested table
 * class. No getter computes, copies, indexes or checks anything. A caller holding a base-typed
 * reference to this table gets, for ButtonPressedGradientDark say, the very array stored in
 * buttonPressedGradientDark. Because the fields are static, every instance of the table hands out
 * the same arrays, so the values act as shared theme data rather than per-instance state, and no
 * order of calls is required.
 */
namespace Infragistics.Win
{
    #region Office2013ColorTable

    public sealed partial class Office2013ColorTable : MicrosoftColorTable
    {
        #region Office2013WordThemeTable

        internal partial class Office2013WordThemeTable : Office2013ThemeTableBase
        {
            #region Properties

            /// <summary>
            /// Each getter in this block returns the stored array reference itself, not a copy, so
            /// writing an element through a returned array changes the color that every later read
            /// of the same property sees, on every instance of the table.
            /// </summary>
            internal override System.Drawing.Color[] AddRemoveHighlight { get { return Office2013WordThemeTable.addRemoveHighlight; } }
            internal override System.Drawing.Color[] AddRemoveOpenHighlight { get { return Office2013WordThemeTable.addRemoveOpenHighlight; } }
            internal override System.Drawing.Color[] FloatingToolbarCaptionText { get { return Office2013WordThemeTable.floatingToolbarCaptionText; } }
            /// <summary>
            /// Gradient colors come as Dark and Light pairs that read two distinct fields, so
            /// editing one end of a gradient leaves the other untouched; keeping the pair in step
            /// is left to whoever edits the fields.
            /// </summary>
            internal override System.Drawing.Color[] HighlightNotPressedGradientDark { get { return Office2013WordThemeTable.highlightNotPressedGradientDark; } }
            internal override System.Drawing.Color[] HighlightNotPressedGradientLight { get { return Office2013WordThemeTable.highlightNotPressedGradientLight; } }
            /// <summary>
            /// The task pane navigation area button has its own not-pressed and pressed highlight
            /// fields, separate from the generic highlight gradients above it.
            /// </summary>
            internal override System.Drawing.Color[] HighlightNotPressedTaskPaneNavigationAreaButton { get { return Office2013WordThemeTable.highlightNotPressedTaskPaneNavigationAreaButton; } }
            internal override System.Drawing.Color[] HighlightPopupMenuItem { get { return Office2013WordThemeTable.highlightPopupMenuItem; } }
            internal override System.Drawing.Color[] HighlightPressedGradientDark { get { return Office2013WordThemeTable.highlightPressedGradientDark; } }
            internal override System.Drawing.Color[] HighlightPressedGradientLight { get { return Office2013WordThemeTable.highlightPressedGradientLight; } }
            internal override System.Drawing.Color[] HighlightPressedTaskPaneNavigationAreaButton { get { return Office2013WordThemeTable.highlightPressedTaskPaneNavigationAreaButton; } }
            /// <summary>
            /// Quick-customize highlights split into a floating field and a Dark and Light gradient
            /// pair, each returned as stored.
            /// </summary>
            internal override System.Drawing.Color[] HighlightQuickCustomizeFloating { get { return Office2013WordThemeTable.highlightQuickCustomizeFloating; } }
            internal override System.Drawing.Color[] HighlightQuickCustomizeGradientDark { get { return Office2013WordThemeTable.highlightQuickCustomizeGradientDark; } }
            internal override System.Drawing.Color[] HighlightQuickCustomizeGradientLight { get { return Office2013WordThemeTable.highlightQuickCustomizeGradientLight; } }
            internal override System.Drawing.Color[] HighlightTaskPaneScrollButton { get { return Office2013WordThemeTable.highlightTaskPaneScrollButton; } }
            internal override System.Drawing.Color[] HighlightTaskPaneScrollButtonBorder { get { return Office2013WordThemeTable.highlightTaskPaneScrollButtonBorder; } }

            /// <summary>
            /// Open-state colors for the popup menu tool and the quick-customize button follow the
            /// same pattern as the highlights: a direct field read with no fallback, so if a field
            /// were still at its default the getter would return null.
            /// </summary>
            internal override System.Drawing.Color[] PopupMenuToolOpenGradientDark { get { return Office2013WordThemeTable.popupMenuToolOpenGradientDark; } }
            internal override System.Drawing.Color[] PopupMenuToolOpenGradientLight { get { return Office2013WordThemeTable.popupMenuToolOpenGradientLight; } }
            internal override System.Drawing.Color[] QuickCustomizeOpenFloating { get { return Office2013WordThemeTable.quickCustomizeOpenFloating; } }
            internal override System.Drawing.Color[] QuickCustomizeOpenGradientDark { get { return Office2013WordThemeTable.quickCustomizeOpenGradientDark; } }
            internal override System.Drawing.Color[] QuickCustomizeOpenGradientLight { get { return Office2013WordThemeTable.quickCustomizeOpenGradientLight; } }

            /// <summary>
            /// The five NavBar members are overridden as public while the others are internal,
            /// because an override must keep the accessibility the base declares; changing either
            /// group's modifier would not compile.
            /// </summary>
            public override System.Drawing.Color[] OfficeNavBarItemSelectedForeColor
            {
                get { return Office2013WordThemeTable.officeNavBarItemSelectedForeColor; }
            }
            public override System.Drawing.Color[] OfficeNavBarItemHotTrackedForeColor
            {
                get { return Office2013WordThemeTable.officeNavBarItemHotTrackedForeColor; }
            }
            public override System.Drawing.Color[] OfficeNavBarPeekBorderColor
            {
                get { return Office2013WordThemeTable.officeNavBarPeekBorderColor; }
            }
            /// <summary>
            /// BackColor and BackColor2 read separate fields, so the two back colors of a
            /// hot-tracked NavBar menu item can be set independently.
            /// </summary>
            public override System.Drawing.Color[] OfficeNavBarHotTrackedMenuItemBackColor
            {
                get { return Office2013WordThemeTable.officeNavBarHotTrackedMenuItemBackColor; }
            }
            public override System.Drawing.Color[] OfficeNavBarHotTrackedMenuItemBackColor2
            {
                get { return Office2013WordThemeTable.officeNavBarHotTrackedMenuItemBackColor2; }
            }
            /// <summary>
            /// This footer property reads the navigation area background field, the same field the
            /// NavigationAreaBackGroundGradientLight override further down returns. Both properties
            /// therefore yield one shared array, and a change to that field or its elements shows
            /// in both places.
            /// </summary>
            internal override System.Drawing.Color[] ApplicationMenu2010FooterGradientLight { get { return Office2013WordThemeTable.applicationMenu2010NavigationAreaBackGroundGradientLight; } }
            /// <summary>
            /// The application menu 2010 names are those the base declares; this table only decides
            /// which static array answers each of them under the Word 2013 theme.
            /// </summary>
            internal override System.Drawing.Color[] ApplicationMenu2010ButtonBackColorGradientDark { get { return Office2013WordThemeTable.applicationMenu2010ButtonBackColorGradientDark; } }
            internal override System.Drawing.Color[] ApplicationMenu2010ButtonBackColorGradientLight { get { return Office2013WordThemeTable.applicationMenu2010ButtonBackColorGradientLight; } }
            internal override System.Drawing.Color[] ApplicationMenu2010ButtonHotTrackedBackColorGradientDark { get { return Office2013WordThemeTable.applicationMenu2010ButtonHotTrackedBackColorGradientDark; } }
            internal override System.Drawing.Color[] ApplicationMenu2010ButtonHotTrackedBackColorGradientLight { get { return Office2013WordThemeTable.applicationMenu2010ButtonHotTrackedBackColorGradientLight; } }
            internal override System.Drawing.Color[] ApplicationMenu2010MenuSeparatorForeColor { get { return Office2013WordThemeTable.applicationMenu2010MenuSeparatorForeColor; } }
            /// <summary>
            /// Selected, pressed, hot-tracked and disabled navigation area items each read a
            /// separate field, so changing one item state leaves the others as they are.
            /// </summary>
            internal override System.Drawing.Color[] ApplicationMenu2010NavigationAreaSelectedItemGradientDark { get { return Office2013WordThemeTable.applicationMenu2010NavigationAreaSelectedItemGradientDark; } }
            internal override System.Drawing.Color[] ApplicationMenu2010NavigationAreaItemPressedBackgroundColor { get { return Office2013WordThemeTable.applicationMenu2010NavigationAreaItemPressedBackgroundColor; } }
            internal override System.Drawing.Color[] ApplicationMenu2010NavigationAreaBackGroundGradientLight { get { return Office2013WordThemeTable.applicationMenu2010NavigationAreaBackGroundGradientLight; } }
            internal override System.Drawing.Color[] ApplicationMenu2010NavigationAreaItemHotTrackColor { get { return Office2013WordThemeTable.applicationMenu2010NavigationAreaItemHotTrackColor; } }
            internal override System.Drawing.Color[] ApplicationMenu2010ButtonPressedGradientDark { get { return Office2013WordThemeTable.applicationMenu2010ButtonPressedGradientDark; } }
            internal override System.Drawing.Color[] ApplicationMenu2010ButtonPressedGradientLight { get { return Office2013WordThemeTable.applicationMenu2010ButtonPressedGradientLight; } }
            internal override System.Drawing.Color[] ApplicationMenu2010NavigationAreaItemForeColorDisabled { get { return Office2013WordThemeTable.applicationMenu2010NavigationAreaItemForeColorDisabled; } }
            /// <summary>
            /// Checked, highlighted, highlighted-checked and pressed button states each map to
            /// their own border and gradient fields here, so adjusting one state cannot alter
            /// another through a shared array.
            /// </summary>
            internal override System.Drawing.Color[] ButtonCheckedGradientDark { get { return Office2013WordThemeTable.buttonCheckedGradientDark; } }
            internal override System.Drawing.Color[] ButtonCheckedGradientLight { get { return Office2013WordThemeTable.buttonCheckedGradientLight; } }
            /// <summary>
            /// Highlighted buttons have an outer border color and an inner border array, read from
            /// two separate fields.
            /// </summary>
            internal override System.Drawing.Color[] ButtonHighlightBorderColor { get { return Office2013WordThemeTable.buttonHighlightBorderColor; } }
            internal override System.Drawing.Color[] ButtonHighlightBorderInner { get { return Office2013WordThemeTable.buttonHighlightBorderInner; } }
            internal override System.Drawing.Color[] ButtonHighlightCheckedBorderColor { get { return Office2013WordThemeTable.buttonHighlightCheckedBorderColor; } }
            internal override System.Drawing.Color[] ButtonHighlightCheckedBorderInner { get { return Office2013WordThemeTable.buttonHighlightCheckedBorderInner; } }
            internal override System.Drawing.Color[] ButtonHighlightCheckedGradientDark { get { return Office2013WordThemeTable.buttonHighlightCheckedGradientDark; } }
            internal override System.Drawing.Color[] ButtonHighlightCheckedGradientLight { get { return Office2013WordThemeTable.buttonHighlightCheckedGradientLight; } }
            internal override System.Drawing.Color[] ButtonHighlightGradientDark { get { return Office2013WordThemeTable.buttonHighlightGradientDark; } }
            internal override System.Drawing.Color[] ButtonHighlightGradientLight { get { return Office2013WordThemeTable.buttonHighlightGradientLight; } }
            internal override System.Drawing.Color[] ButtonPressedGradientDark { get { return Office2013WordThemeTable.buttonPressedGradientDark; } }
            internal override System.Drawing.Color[] ButtonPressedGradientLight { get { return Office2013WordThemeTable.buttonPressedGradientLight; } }
            /// <summary>
            /// The context menu image border is a single array with no gradient pair.
            /// </summary>
            internal override System.Drawing.Color[] ContextMenuImageBorderColor { get { return Office2013WordThemeTable.contextMenuImageBorderColor; } }
            /// <summary>
            /// Editor buttons have an active state, with a border plus a gradient pair, and a
            /// pressed state, with only a gradient pair.
            /// </summary>
            internal override System.Drawing.Color[] EditorButtonActiveBorder { get { return Office2013WordThemeTable.editorButtonActiveBorder; } }
            internal override System.Drawing.Color[] EditorButtonActiveGradientDark { get { return Office2013WordThemeTable.editorButtonActiveGradientDark; } }
            internal override System.Drawing.Color[] EditorButtonActiveGradientLight { get { return Office2013WordThemeTable.editorButtonActiveGradientLight; } }
            internal override System.Drawing.Color[] EditorButtonPressedGradientDark { get { return Office2013WordThemeTable.editorButtonPressedGradientDark; } }
            internal override System.Drawing.Color[] EditorButtonPressedGradientLight { get { return Office2013WordThemeTable.editorButtonPressedGradientLight; } }
            /// <summary>
            /// Gallery preview buttons supply a border and a Dark and Light gradient for both the
            /// hot-tracked and the pressed state, six fields in all.
            /// </summary>
            internal override System.Drawing.Color[] GalleryPreviewButtonHotTrackedBorderColor { get { return Office2013WordThemeTable.galleryPreviewButtonHotTrackedBorderColor; } }
            internal override System.Drawing.Color[] GalleryPreviewButtonHotTrackedGradientDark { get { return Office2013WordThemeTable.galleryPreviewButtonHotTrackedGradientDark; } }
            internal override System.Drawing.Color[] GalleryPreviewButtonHotTrackedGradientLight { get { return Office2013WordThemeTable.galleryPreviewButtonHotTrackedGradientLight; } }
            internal override System.Drawing.Color[] GalleryPreviewButtonPressedBorderColor { get { return Office2013WordThemeTable.galleryPreviewButtonPressedBorderColor; } }
            internal override System.Drawing.Color[] GalleryPreviewButtonPressedGradientDark { get { return Office2013WordThemeTable.galleryPreviewButtonPressedGradientDark; } }
            internal override System.Drawing.Color[] GalleryPreviewButtonPressedGradientLight { get { return Office2013WordThemeTable.galleryPreviewButtonPressedGradientLight; } }
            /// <summary>
            /// The menu item back color is a single array, independent of the popup gallery and
            /// highlight arrays.
            /// </summary>
            internal override System.Drawing.Color[] MenuItemBackColor { get { return Office2013WordThemeTable.menuItemBackColor; } }
            /// <summary>
            /// Pager buttons mirror the gallery preview button's shape: a border and a gradient
            /// pair for hot-tracked and for pressed, each its own field.
            /// </summary>
            internal override System.Drawing.Color[] PagerButtonHotTrackedBorderColor { get { return Office2013WordThemeTable.pagerButtonHotTrackedBorderColor; } }
            internal override System.Drawing.Color[] PagerButtonHotTrackedGradientDark { get { return Office2013WordThemeTable.pagerButtonHotTrackedGradientDark; } }
            internal override System.Drawing.Color[] PagerButtonHotTrackedGradientLight { get { return Office2013WordThemeTable.pagerButtonHotTrackedGradientLight; } }
            internal override System.Drawing.Color[] PagerButtonPressedBorderColor { get { return Office2013WordThemeTable.pagerButtonPressedBorderColor; } }
            internal override System.Drawing.Color[] PagerButtonPressedGradientDark { get { return Office2013WordThemeTable.pagerButtonPressedGradientDark; } }
            internal override System.Drawing.Color[] PagerButtonPressedGradientLight { get { return Office2013WordThemeTable.pagerButtonPressedGradientLight; } }
            /// <summary>
            /// Popup gallery items have four states here: hot-tracked, hot-tracked-selected with an
            /// added border, pressed and selected. Each state reads its own fields, so no state
            /// derives its colors from another.
            /// </summary>
            internal override System.Drawing.Color[] PopupGalleryItemHotTrackedGradientDark { get { return Office2013WordThemeTable.popupGalleryItemHotTrackedGradientDark; } }
            internal override System.Drawing.Color[] PopupGalleryItemHotTrackedGradientLight { get { return Office2013WordThemeTable.popupGalleryItemHotTrackedGradientLight; } }
            internal override System.Drawing.Color[] PopupGalleryItemHotTrackedSelectedBorderColor { get { return Office2013WordThemeTable.popupGalleryItemHotTrackedSelectedBorderColor; } }
            internal override System.Drawing.Color[] PopupGalleryItemHotTrackedSelectedGradientDark { get { return Office2013WordThemeTable.popupGalleryItemHotTrackedSelectedGradientDark; } }
            internal override System.Drawing.Color[] PopupGalleryItemHotTrackedSelectedGradientLight { get { return Office2013WordThemeTable.popupGalleryItemHotTrackedSelectedGradientLight; } }
            internal override System.Drawing.Color[] PopupGalleryItemPressedGradientDark { get { return Office2013WordThemeTable.popupGalleryItemPressedGradientDark; } }
            internal override System.Drawing.Color[] PopupGalleryItemPressedGradientLight { get { return Office2013WordThemeTable.popupGalleryItemPressedGradientLight; } }
            internal override System.Drawing.Color[] PopupGalleryItemSelectedGradientDark { get { return Office2013WordThemeTable.popupGalleryItemSelectedGradientDark; } }
            internal override System.Drawing.Color[] PopupGalleryItemSelectedGradientLight { get { return Office2013WordThemeTable.popupGalleryItemSelectedGradientLight; } }
            /// <summary>
            /// Ribbon caption buttons expose only a Light gradient member for the hot-tracked and
            /// pressed states.
            /// </summary>
            internal override System.Drawing.Color[] RibbonCaptionButtonHotTrackedGradientLight { get { return Office2013WordThemeTable.ribbonCaptionButtonHotTrackedGradientLight; } }
            internal override System.Drawing.Color[] RibbonCaptionButtonPressedGradientLight { get { return Office2013WordThemeTable.ribbonCaptionButtonPressedGradientLight; } }
            /// <summary>
            /// Rounded form borders are given as an outer and an inner array from two separate
            /// fields.
            /// </summary>
            internal override System.Drawing.Color[] RoundedFormBorderOuter { get { return Office2013WordThemeTable.roundedFormBorderOuter; } }
            internal override System.Drawing.Color[] RoundedFormBorderInner { get { return Office2013WordThemeTable.roundedFormBorderInner; } }

            /// <summary>
            /// Selected tab text color stands alone and is returned like the rest: the shared
            /// static array, unchanged.
            /// </summary>
            internal override System.Drawing.Color[] SelectedTabForeColor { get { return Office2013WordThemeTable.selectedTabForeColor; } }
            #endregion // Properties
        }
        #endregion // Office2013WordThemeTable
    }

    #endregion // Office2013ColorTable
}
