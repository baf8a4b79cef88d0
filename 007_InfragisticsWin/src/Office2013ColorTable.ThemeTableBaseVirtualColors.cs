/*
 * Supplies the color arrays that the nested Office2013ThemeTableBase exposes for popup menus and
 * galleries, the ribbon caption, groups and quick access toolbar, scrollbars and tabs. Each member
 * is an internal virtual getter that returns a backing field reference as it stands, with no
 * computation, copying or caching. A derived table can therefore fill the base fields or override
 * single getters to change one element without touching the rest. Several getters return the
 * shared EmptyColorArray instead of a field. Nothing here changes state, so the getters can be
 * called in any order and as often as needed.
 */
namespace Infragistics.Win
{
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Security.Permissions;
    using Infragistics.Shared;
    using System.Windows.Forms.Layout;
    using System.Drawing.Drawing2D;
    using Infragistics.Win.Layout;

    public sealed partial class Office2013ColorTable : MicrosoftColorTable
    {
        #region Office2013ThemeTableBase Class

        internal abstract partial class Office2013ThemeTableBase : ThemeTableBase
        {
            /// <summary>
            /// Because the getter returns the field itself, every caller gets the same array
            /// instance; writing into its elements changes the color for every later reader of this
            /// table, not just the caller's copy.
            /// </summary>
            internal virtual Color[] PopupMenuScrollItemPressedGradientLight { get { return popupMenuScrollItemGradientDark; } }
            /// <summary>
            /// The gallery getters are grouped by part of the popup gallery: control border, filter
            /// bar, group area and header, items, preview area and resize handle. Each one maps to
            /// its own field, so overriding one leaves its neighbors untouched.
            /// </summary>
            internal virtual Color[] PopupGalleryControlBorderColor { get { return popupGalleryControlBorderColor; } }
            internal virtual Color[] PopupGalleryFilterBarBorderColor { get { return popupGalleryFilterBarBorderColor; } }
            internal virtual Color[] PopupGalleryFilterBarForeColor { get { return popupGalleryFilterBarForeColor; } }
            internal virtual Color[] PopupGalleryFilterBarGradientDark { get { return popupGalleryFilterBarGradientDark; } }
            internal virtual Color[] PopupGalleryFilterBarGradientLight { get { return popupMenuScrollItemGradientDark; } }
            /// <summary>
            /// The hot-tracked fore color is separate from the normal filter bar fore color, so a
            /// theme can give hovered filter entries their own text color without overriding the
            /// normal one.
            /// </summary>
            internal virtual Color[] PopupGalleryFilterBarHotTrackedForeColor { get { return popupGalleryFilterBarHotTrackedForeColor; } }
            internal virtual Color[] PopupGalleryGroupAreaBackColor { get { return popupGalleryGroupAreaBackColor; } }
            internal virtual Color[] PopupGalleryGroupHeaderBackColor { get { return popupGalleryGroupHeaderBackColor; } }
            internal virtual Color[] PopupGalleryGroupHeaderBorderColor { get { return popupGalleryGroupHeaderBorderColor; } }
            /// <summary>
            /// The numbered "2" variants are separate fields from their unnumbered partners, so a
            /// theme can set each of the pair on its own.
            /// </summary>
            internal virtual Color[] PopupGalleryGroupHeaderBorderColor2 { get { return popupGalleryGroupHeaderBorderColor2; } }
            internal virtual Color[] PopupGalleryGroupHeaderForeColor { get { return popupGalleryGroupHeaderForeColor; } }
            internal virtual Color[] PopupGalleryItemForeColor { get { return popupGalleryItemForeColor; } }
            /// <summary>
            /// Hot-tracked, pressed and selected item borders are separate getters, so a theme can
            /// assign each interaction state its own color.
            /// </summary>
            internal virtual Color[] PopupGalleryItemHotTrackedBorderColor { get { return popupGalleryItemHotTrackedBorderColor; } }
            internal virtual Color[] PopupGalleryItemPressedBorderColor { get { return popupGalleryItemPressedBorderColor; } }
            internal virtual Color[] PopupGalleryItemSelectedBorderColor { get { return popupGalleryItemSelectedBorderColor; } }
            internal virtual Color[] PopupGalleryPreviewItemAreaBackColor { get { return popupGalleryPreviewItemAreaBackColor; } }
            internal virtual Color[] PopupGalleryPreviewItemAreaHotTrackedBackColor { get { return popupGalleryPreviewItemAreaHotTrackedBackColor; } }
            internal virtual Color[] PopupGalleryResizeHandleBorderColor { get { return popupGalleryResizeHandleBorderColor; } }
            internal virtual Color[] PopupGalleryResizeHandleGradientDark { get { return popupGalleryResizeHandleGradientDark; } }
            internal virtual Color[] PopupGalleryResizeHandleGradientLight { get { return popupGalleryResizeHandleGradientLight; } }

            /// <summary>
            /// Caption area colors are split into active and inactive getters. The active state has
            /// a second back color and the inactive state has none here, so a caller drawing the
            /// inactive caption would use the single inactive back color.
            /// </summary>
            internal virtual Color[] RibbonCaptionAreaActiveBackColor { get { return ribbonCaptionAreaActiveBackColor; } }
            internal virtual Color[] RibbonCaptionAreaActiveBackColor2 { get { return ribbonCaptionAreaActiveBackColor2; } }
            internal virtual Color[] RibbonCaptionAreaActiveForeColor { get { return ribbonCaptionAreaActiveForeColor; } }
            internal virtual Color[] RibbonCaptionAreaInactiveBackColor { get { return ribbonCaptionAreaInactiveBackColor; } }
            internal virtual Color[] RibbonCaptionAreaInactiveForeColor { get { return ribbonCaptionAreaInactiveForeColor; } }
            /// <summary>
            /// Caption buttons expose only a dark gradient and a border for the hot-tracked and
            /// pressed states. No light gradient or normal-state getter is defined for them in this
            /// table.
            /// </summary>
            internal virtual Color[] RibbonCaptionButtonHotTrackedGradientDark { get { return ribbonCaptionButtonHotTrackedGradientDark; } }
            internal virtual Color[] RibbonCaptionButtonHotTrackedBorderColor { get { return ribbonCaptionButtonHotTrackedBorderColor; } }
            internal virtual Color[] RibbonCaptionButtonPressedGradientDark { get { return ribbonCaptionButtonPressedGradientDark; } }
            internal virtual Color[] RibbonCaptionButtonPressedBorderColor { get { return ribbonCaptionButtonPressedBorderColor; } }

            /// <summary>
            /// Ribbon group buttons have a full set for the normal, hot-tracked and pressed states:
            /// two borders, a fore color and a dark and light gradient. Each one reads its own
            /// field.
            /// </summary>
            internal virtual Color[] RibbonGroupButtonBorderColor { get { return ribbonGroupButtonBorderColor; } }
            internal virtual Color[] RibbonGroupButtonBorderColor2 { get { return ribbonGroupButtonBorderColor2; } }
            internal virtual Color[] RibbonGroupButtonForeColor { get { return ribbonGroupButtonForeColor; } }
            internal virtual Color[] RibbonGroupButtonGradientDark { get { return ribbonGroupButtonGradientDark; } }
            internal virtual Color[] RibbonGroupButtonGradientLight { get { return ribbonGroupButtonGradientLight; } }
            internal virtual Color[] RibbonGroupButtonHotTrackedBorderColor { get { return ribbonGroupButtonHotTrackedBorderColor; } }
            internal virtual Color[] RibbonGroupButtonHotTrackedBorderColor2 { get { return ribbonGroupButtonHotTrackedBorderColor2; } }
            internal virtual Color[] RibbonGroupButtonHotTrackedGradientDark { get { return ribbonGroupButtonHotTrackedGradientDark; } }
            internal virtual Color[] RibbonGroupButtonHotTrackedGradientLight { get { return ribbonGroupButtonHotTrackedGradientLight; } }
            internal virtual Color[] RibbonGroupButtonPressedBorderColor { get { return ribbonGroupButtonPressedBorderColor; } }
            internal virtual Color[] RibbonGroupButtonPressedBorderColor2 { get { return ribbonGroupButtonPressedBorderColor2; } }
            internal virtual Color[] RibbonGroupButtonPressedGradientDark { get { return ribbonGroupButtonPressedGradientDark; } }
            internal virtual Color[] RibbonGroupButtonPressedGradientLight { get { return ribbonGroupButtonPressedGradientLight; } }
            /// <summary>
            /// The three group drop-down getters return EmptyColorArray instead of a per-theme
            /// field. A derived table has to override them to give group drop-downs theme-specific
            /// colors.
            /// </summary>
            internal virtual Color[] RibbonGroupDropDownBorderColor { get { return EmptyColorArray; } }
            internal virtual Color[] RibbonGroupDropDownGradientDark { get { return EmptyColorArray; } }
            internal virtual Color[] RibbonGroupDropDownGradientLight { get { return EmptyColorArray; } }
            internal virtual Color[] RibbonGroupSeparatorDark { get { return ribbonGroupSeparatorDark; } }
            internal virtual Color[] RibbonGroupSeparatorLight { get { return ribbonGroupSeparatorLight; } }
            /// <summary>
            /// Like the drop-down getters, the separator border falls back to EmptyColorArray,
            /// while the dark and light separator colors just above come from real fields.
            /// </summary>
            internal virtual Color[] RibbonGroupSeparatorBorderColor { get { return EmptyColorArray; } }
            /// <summary>
            /// Quick access toolbar colors cover the bottom-placed back and border, the dark and
            /// light glyph colors and the top-placed back color; there is no top border getter
            /// here.
            /// </summary>
            internal virtual Color[] RibbonQATBottomBackColor { get { return ribbonQATBottomBackColor; } }
            internal virtual Color[] RibbonQATBottomBorderColor { get { return ribbonQATBottomBorderColor; } }
            internal virtual Color[] RibbonQATGlyphDark { get { return ribbonQATGlyphDark; } }
            internal virtual Color[] RibbonQATGlyphLight { get { return ribbonQATGlyphLight; } }
            internal virtual Color[] RibbonQATTopBackColor { get { return ribbonQATTopBackColor; } }
            internal virtual Color[] RibbonTabAreaBackColorGradientDark { get { return ribbonTabAreaBackColorGradientDark; } }
            internal virtual Color[] RibbonTabAreaBackColorGradientLight { get { return ribbonTabAreaBackColorGradientLight; } }
            /// <summary>
            /// Only the inactive outer border of the rounded form is supplied from this table; any
            /// active counterpart is not defined among these getters.
            /// </summary>
            internal virtual Color[] RoundedFormBorderOuterInactive { get { return roundedFormBorderOuterInactive; } }

            /// <summary>
            /// Scrollbar button getters come in hot-tracked and pressed sets, each with an outer
            /// border, an inner border and a dark and light gradient, plus fore colors for the
            /// enabled and disabled glyph.
            /// </summary>
            internal virtual Color[] ScrollbarBorderColor { get { return scrollbarBorderColor; } }
            internal virtual Color[] ScrollbarButtonForeColor { get { return scrollbarButtonForeColor; } }
            internal virtual Color[] ScrollbarButtonForeColorDisabled { get { return scrollbarButtonForeColorDisabled; } }
            internal virtual Color[] ScrollbarButtonHotTrackedBorderColor { get { return scrollbarButtonHotTrackedBorderColor; } }
            internal virtual Color[] ScrollbarButtonHotTrackedGradientDark { get { return scrollbarButtonHotTrackedGradientDark; } }
            internal virtual Color[] ScrollbarButtonHotTrackedGradientLight { get { return scrollbarButtonHotTrackedGradientLight; } }
            internal virtual Color[] ScrollbarButtonHotTrackedInnerBorderColor { get { return scrollbarButtonHotTrackedInnerBorderColor; } }
            internal virtual Color[] ScrollbarButtonPressedBorderColor { get { return scrollbarButtonPressedBorderColor; } }
            internal virtual Color[] ScrollbarButtonPressedGradientDark { get { return scrollbarButtonPressedGradientDark; } }
            internal virtual Color[] ScrollbarButtonPressedGradientLight { get { return scrollbarButtonPressedGradientLight; } }
            internal virtual Color[] ScrollbarButtonPressedInnerBorderColor { get { return scrollbarButtonPressedInnerBorderColor; } }
            /// <summary>
            /// These three getters return EmptyColorArray, so unless a derived table overrides
            /// them, the hot-tracked button look that depends on the whole scrollbar has no theme
            /// colors of its own.
            /// </summary>
            internal virtual Color[] ScrollbarButtonScrollbarHotTrackedBorderColor { get { return EmptyColorArray; } }
            internal virtual Color[] ScrollbarButtonScrollbarHotTrackedGradientDark { get { return EmptyColorArray; } }
            internal virtual Color[] ScrollbarButtonScrollbarHotTrackedGradientLight { get { return EmptyColorArray; } }

            /// <summary>
            /// The thumb has a border and a dark and light gradient, but the track has a single
            /// back color. Only the pressed track gets a gradient pair.
            /// </summary>
            internal virtual Color[] ScrollbarThumbBorderColor { get { return scrollbarThumbBorderColor; } }
            internal virtual Color[] ScrollbarThumbGradientDark { get { return scrollbarThumbGradientDark; } }
            internal virtual Color[] ScrollbarThumbGradientLight { get { return scrollbarThumbGradientLight; } }
            internal virtual Color[] ScrollBarTrackBackColor { get { return scrollBarTrackBackColor; } }
            internal virtual Color[] ScrollBarTrackPressedGradientDark { get { return scrollBarTrackPressedGradientDark; } }
            internal virtual Color[] ScrollBarTrackPressedGradientLight { get { return scrollBarTrackPressedGradientLight; } }

            /// <summary>
            /// Tab colors separate the base border and fore color from the hot-tracked borders and
            /// the selected back and border. Non-selected tabs get a back color only when
            /// hot-tracked.
            /// </summary>
            internal virtual Color[] TabBorderColor { get { return tabBorderColor; } }
            internal virtual Color[] TabForeColor { get { return tabForeColor; } }
            internal virtual Color[] TabHotTrackedBorderColor1 { get { return tabHotTrackedBorderColor1; } }
            internal virtual Color[] TabHotTrackedBorderColor2 { get { return tabHotTrackedBorderColor2; } }
            internal virtual Color[] TabNonSelectedHotTrackedBackColor { get { return tabNonSelectedHotTrackedBackColor; } }
            internal virtual Color[] TabSelectedBackColor { get { return tabSelectedBackColor; } }
            internal virtual Color[] TabSelectedBorderColor { get { return tabSelectedBorderColor; } }

            /// <summary>
            /// The separator between tab items has two colors, each with its own field, so a theme
            /// can set the two independently.
            /// </summary>
            internal virtual Color[] TabItemSeparatorColor { get { return tabItemSeparatorColor; } }
            internal virtual Color[] TabItemSeparatorColor2 { get { return tabItemSeparatorColor2; } }
        }
        #endregion //Office2013ThemeTableBase Class
    }
}
