/*
 * Exposes a fixed set of read-only colors for drawing application menus, buttons, editors,
 * galleries, pagers, popup menus and ribbon captions, each looked up from a shared theme table
 * when it is read. Nearly every getter reads the member of themeTable with the same name and
 * indexes it with colorSchemeIndex, so the table holds one value per color scheme and the current
 * index picks among them. Both themeTable and colorSchemeIndex are reached through the class name,
 * so every instance returns the same colors. Nothing is cached, so a change to either value shows
 * up on the next property read. ApplicationMenu2010ButtonOuterBorder and
 * ApplicationMenu2010ButtonInnerBorder are the exceptions: they skip the index and return one
 * value for every scheme.
 */
namespace Infragistics.Win
{
    using System;
    using System.Drawing;
    public sealed partial class Office2013ColorTable : MicrosoftColorTable
    {

        // Properties
        public Color ApplicationMenu2010ButtonHotTrackedBackColorGradientDark { get { return Office2013ColorTable.themeTable.ApplicationMenu2010ButtonHotTrackedBackColorGradientDark[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The Light half of the hot-tracked gradient begun by the Dark property above. Each getter
        /// reads themeTable and colorSchemeIndex afresh, so a caller that fetches Dark and then
        /// Light gets both from one scheme only if the index does not change between the two reads.
        /// If the index held 1 for the Dark read and 0 for this one, the caller would blend element
        /// 1 of one member with element 0 of the other.
        /// </summary>
        public Color ApplicationMenu2010ButtonHotTrackedBackColorGradientLight { get { return Office2013ColorTable.themeTable.ApplicationMenu2010ButtonHotTrackedBackColorGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The top border has two Light/Dark pairs. The trailing 1 or 2 selects a different member
        /// of the theme table, not a different index, so all four colors follow the same
        /// colorSchemeIndex.
        /// </summary>
        public Color ApplicationMenu2010BorderTopGradientLight1 { get { return Office2013ColorTable.themeTable.ApplicationMenu2010BorderTopGradientLight1[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ApplicationMenu2010BorderTopGradientDark1 { get { return Office2013ColorTable.themeTable.ApplicationMenu2010BorderTopGradientDark1[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ApplicationMenu2010BorderTopGradientLight2 { get { return Office2013ColorTable.themeTable.ApplicationMenu2010BorderTopGradientLight2[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ApplicationMenu2010BorderTopGradientDark2 { get { return Office2013ColorTable.themeTable.ApplicationMenu2010BorderTopGradientDark2[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// Unlike its neighbours, this getter applies no colorSchemeIndex and returns the table
        /// member directly. It gives the same color whichever scheme is active, and changing the
        /// index never alters it. Making it vary by scheme means changing both this getter and the
        /// kind of value the table member holds.
        /// </summary>
        public Color ApplicationMenu2010ButtonOuterBorder { get { return Office2013ColorTable.themeTable.ApplicationMenu2010ButtonOuterBorder; } }

        /// <summary>
        /// Follows the same scheme-independent rule as the outer border above. Because neither
        /// border reads the index, a caller that draws both gets a matching pair even if the index
        /// changes between the two reads. That guarantee does not hold for the indexed colors
        /// around them.
        /// </summary>
        public Color ApplicationMenu2010ButtonInnerBorder { get { return Office2013ColorTable.themeTable.ApplicationMenu2010ButtonInnerBorder; } }

        /// <summary>
        /// The header border and back colors are separate table lookups, and neither is computed
        /// from the other. Retuning the header for one scheme therefore means editing both members
        /// at the same index.
        /// </summary>
        public Color ApplicationMenu2010HeaderBorderColor { get { return Office2013ColorTable.themeTable.ApplicationMenu2010HeaderBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ApplicationMenu2010HeaderBackColor { get { return Office2013ColorTable.themeTable.ApplicationMenu2010HeaderBackColor[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The separator has a back color and a fore color, each fetched by its own call. A
        /// two-tone separator needs both table members to hold an entry at the current index.
        /// </summary>
        public Color ApplicationMenu2010MenuSeparatorBackColor { get { return Office2013ColorTable.themeTable.ApplicationMenu2010MenuSeparatorBackColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ApplicationMenu2010MenuSeparatorForeColor { get { return Office2013ColorTable.themeTable.ApplicationMenu2010MenuSeparatorForeColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ApplicationMenu2010NavigationAreaSelectedItemGradientDark { get { return Office2013ColorTable.themeTable.ApplicationMenu2010NavigationAreaSelectedItemGradientDark[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ApplicationMenu2010NavigationAreaSelectedItemGradientLight { get { return Office2013ColorTable.themeTable.ApplicationMenu2010NavigationAreaSelectedItemGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The enabled and disabled fore colors are stored side by side and are not derived from
        /// each other. A disabled shade exists for a scheme only if the table supplies one at that
        /// index, because nothing here dims or blends the enabled color.
        /// </summary>
        public Color ApplicationMenu2010NavigationAreaItemForeColor { get { return Office2013ColorTable.themeTable.ApplicationMenu2010NavigationAreaItemForeColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ApplicationMenu2010NavigationAreaItemForeColorDisabled { get { return Office2013ColorTable.themeTable.ApplicationMenu2010NavigationAreaItemForeColorDisabled[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// Worked example: with colorSchemeIndex at 2, this getter returns
        /// themeTable.ApplicationMenu2010NavigationAreaItemPressedBackgroundColor[2], and the
        /// border getter below returns element 2 of its own member. The two are linked only by
        /// sharing the index.
        /// </summary>
        public Color ApplicationMenu2010NavigationAreaItemPressedBackgroundColor { get { return Office2013ColorTable.themeTable.ApplicationMenu2010NavigationAreaItemPressedBackgroundColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ApplicationMenu2010NavigationAreaItemPressedBorderColor { get { return Office2013ColorTable.themeTable.ApplicationMenu2010NavigationAreaItemPressedBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The getter has no notion of focus or activation. The caller decides whether the
        /// SelectedActive or the plain Selected fore color applies and reads only that one.
        /// </summary>
        public Color ApplicationMenu2010NavigationAreaItemSelectedActiveForeColor { get { return Office2013ColorTable.themeTable.ApplicationMenu2010NavigationAreaItemSelectedActiveForeColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ApplicationMenu2010NavigationAreaItemSelectedForeColor { get { return Office2013ColorTable.themeTable.ApplicationMenu2010NavigationAreaItemSelectedForeColor[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The property name and the table member name match exactly, including the BackGround
        /// spelling. Because the getter refers to the member by name, renaming one without the
        /// other stops the class from compiling rather than failing at run time.
        /// </summary>
        public Color ApplicationMenu2010NavigationAreaBackGroundGradientLight { get { return Office2013ColorTable.themeTable.ApplicationMenu2010NavigationAreaBackGroundGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ApplicationMenu2010NavigationAreaBackGroundGradientDark { get { return Office2013ColorTable.themeTable.ApplicationMenu2010NavigationAreaBackGroundGradientDark[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ApplicationMenu2010ContentAreaBackGroundColor { get { return Office2013ColorTable.themeTable.ApplicationMenu2010ContentAreaBackGroundColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ApplicationMenu2010NavigationAreaItemHotTrackBorderColor { get { return Office2013ColorTable.themeTable.ApplicationMenu2010NavigationAreaItemHotTrackBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ApplicationMenu2010NavigationAreaItemHotTrackColor { get { return Office2013ColorTable.themeTable.ApplicationMenu2010NavigationAreaItemHotTrackColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ApplicationMenu2010NavigationAreaItemBackgroundColor { get { return Office2013ColorTable.themeTable.ApplicationMenu2010NavigationAreaItemBackgroundColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ApplicationMenu2010NavigationAreaSelectedItemBorderColor { get { return Office2013ColorTable.themeTable.ApplicationMenu2010NavigationAreaSelectedItemBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The pressed gradient is a separate Dark/Light pair from the hot-tracked pair at the top.
        /// Pressed and hot-tracked states do not share entries, so editing one pair leaves the
        /// other unchanged.
        /// </summary>
        public Color ApplicationMenu2010ButtonPressedGradientDark { get { return Office2013ColorTable.themeTable.ApplicationMenu2010ButtonPressedGradientDark[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ApplicationMenu2010ButtonPressedGradientLight { get { return Office2013ColorTable.themeTable.ApplicationMenu2010ButtonPressedGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// A single glow value for the hot-tracked pressed state, read at the current index like
        /// the gradient colors before it.
        /// </summary>
        public Color ApplicationMenu2010ButtonHotTrackPressedGlow { get { return Office2013ColorTable.themeTable.ApplicationMenu2010ButtonHotTrackPressedGlow[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The Button colors below follow the same rule as the application menu colors. For
        /// example, if the index holds 0, ButtonBackColor returns themeTable.ButtonBackColor[0]. If
        /// the index later holds 1, the next read returns element 1 with no other change to this
        /// object.
        /// </summary>
        public Color ButtonBackColor { get { return Office2013ColorTable.themeTable.ButtonBackColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ButtonCheckedBorderColor { get { return Office2013ColorTable.themeTable.ButtonCheckedBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ButtonCheckedGradientDark { get { return Office2013ColorTable.themeTable.ButtonCheckedGradientDark[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ButtonCheckedGradientLight { get { return Office2013ColorTable.themeTable.ButtonCheckedGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ButtonForeColorDisabled { get { return Office2013ColorTable.themeTable.ButtonForeColorDisabled[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ButtonGroupBorderColor { get { return Office2013ColorTable.themeTable.ButtonGroupBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ButtonGroupGradientDark { get { return Office2013ColorTable.themeTable.ButtonGroupGradientDark[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ButtonGroupGradientLight { get { return Office2013ColorTable.themeTable.ButtonGroupGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The separator has a Dark and a Light entry as two separate lookups. A two-line separator
        /// drawn from them matches only if both are read while colorSchemeIndex is unchanged.
        /// </summary>
        public Color ButtonGroupSeparatorDark { get { return Office2013ColorTable.themeTable.ButtonGroupSeparatorDark[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ButtonGroupSeparatorLight { get { return Office2013ColorTable.themeTable.ButtonGroupSeparatorLight[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ButtonHighlightBorderColor { get { return Office2013ColorTable.themeTable.ButtonHighlightBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ButtonHighlightBorderInner { get { return Office2013ColorTable.themeTable.ButtonHighlightBorderInner[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The checked and highlighted state combined has its own border, inner border and gradient
        /// entries. It is not a blend of the checked and highlight colors, so retuning it means
        /// editing these members directly.
        /// </summary>
        public Color ButtonHighlightCheckedBorderColor { get { return Office2013ColorTable.themeTable.ButtonHighlightCheckedBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ButtonHighlightCheckedBorderInner { get { return Office2013ColorTable.themeTable.ButtonHighlightCheckedBorderInner[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ButtonHighlightCheckedGradientDark { get { return Office2013ColorTable.themeTable.ButtonHighlightCheckedGradientDark[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ButtonHighlightCheckedGradientLight { get { return Office2013ColorTable.themeTable.ButtonHighlightCheckedGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ButtonHighlightGradientDark { get { return Office2013ColorTable.themeTable.ButtonHighlightGradientDark[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ButtonHighlightGradientLight { get { return Office2013ColorTable.themeTable.ButtonHighlightGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// This is a stored table value like every other entry. The getter performs no lightening
        /// itself, so any blending that uses this color happens in the code that consumes it.
        /// </summary>
        public Color ButtonHighlightLightenColor { get { return Office2013ColorTable.themeTable.ButtonHighlightLightenColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ButtonPressedBorderColor { get { return Office2013ColorTable.themeTable.ButtonPressedBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ButtonPressedBorderInner { get { return Office2013ColorTable.themeTable.ButtonPressedBorderInner[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ButtonPressedGradientDark { get { return Office2013ColorTable.themeTable.ButtonPressedGradientDark[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ButtonPressedGradientLight { get { return Office2013ColorTable.themeTable.ButtonPressedGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The three glow colors for highlight, highlight-checked and checked are independent
        /// entries. The caller chooses one according to the button's state; nothing here selects
        /// between them.
        /// </summary>
        public Color ButtonHighlightGlow { get { return Office2013ColorTable.themeTable.ButtonHighlightGlow[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ButtonHighlightCheckedGlow { get { return Office2013ColorTable.themeTable.ButtonHighlightCheckedGlow[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ButtonCheckedGlow { get { return Office2013ColorTable.themeTable.ButtonCheckedGlow[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The context menu image colors are a back and border pair, each indexed by the current
        /// scheme.
        /// </summary>
        public Color ContextMenuImageBackColor { get { return Office2013ColorTable.themeTable.ContextMenuImageBackColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color ContextMenuImageBorderColor { get { return Office2013ColorTable.themeTable.ContextMenuImageBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The active back color and the normal back color are separate members. The caller decides
        /// which applies based on whether the editor is active.
        /// </summary>
        public Color EditorActiveBackColor { get { return Office2013ColorTable.themeTable.EditorActiveBackColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color EditorBackColor { get { return Office2013ColorTable.themeTable.EditorBackColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color EditorBackColorDisabled { get { return Office2013ColorTable.themeTable.EditorBackColorDisabled[Office2013ColorTable.colorSchemeIndex]; } }

        public Color EditorBorder { get { return Office2013ColorTable.themeTable.EditorBorder[Office2013ColorTable.colorSchemeIndex]; } }

        public Color EditorDropDownButtonArrow { get { return Office2013ColorTable.themeTable.EditorDropDownButtonArrow[Office2013ColorTable.colorSchemeIndex]; } }

        public Color EditorButtonActiveBorder { get { return Office2013ColorTable.themeTable.EditorButtonActiveBorder[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The Obsolete attribute makes the compiler warn wherever this property is referenced, but
        /// the getter still performs the normal indexed lookup. Existing callers keep compiling and
        /// keep getting a scheme color. Removing either the property or the table member it reads
        /// would break them.
        /// </summary>
        [Obsolete("This color is no longer used")]
        public Color EditorButtonActiveBorderInner { get { return Office2013ColorTable.themeTable.EditorButtonActiveBorderInner[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The active editor button gradient is a Dark/Light pair. Its Light half follows, read at
        /// the same colorSchemeIndex but in a separate call.
        /// </summary>
        public Color EditorButtonActiveGradientDark { get { return Office2013ColorTable.themeTable.EditorButtonActiveGradientDark[Office2013ColorTable.colorSchemeIndex]; } }

        public Color EditorButtonActiveGradientLight { get { return Office2013ColorTable.themeTable.EditorButtonActiveGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The hot-tracked editor state has a border and a Dark/Light gradient, making three
        /// lookups that stay in step only through the shared index.
        /// </summary>
        public Color EditorButtonHotTrackEditorBorder { get { return Office2013ColorTable.themeTable.EditorButtonHotTrackEditorBorder[Office2013ColorTable.colorSchemeIndex]; } }

        public Color EditorButtonHotTrackEditorGradientDark { get { return Office2013ColorTable.themeTable.EditorButtonHotTrackEditorGradientDark[Office2013ColorTable.colorSchemeIndex]; } }

        public Color EditorButtonHotTrackEditorGradientLight { get { return Office2013ColorTable.themeTable.EditorButtonHotTrackEditorGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        public Color EditorButtonPressedBorder { get { return Office2013ColorTable.themeTable.EditorButtonPressedBorder[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// Marked obsolete like the active inner border. Callers get a compiler warning but still
        /// receive the table's value for the current scheme.
        /// </summary>
        [Obsolete("This color is no longer used")]
        public Color EditorButtonPressedBorderInner { get { return Office2013ColorTable.themeTable.EditorButtonPressedBorderInner[Office2013ColorTable.colorSchemeIndex]; } }

        public Color EditorButtonPressedGradientDark { get { return Office2013ColorTable.themeTable.EditorButtonPressedGradientDark[Office2013ColorTable.colorSchemeIndex]; } }

        public Color EditorButtonPressedGradientLight { get { return Office2013ColorTable.themeTable.EditorButtonPressedGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The editor fore color and its disabled form are separate entries, so a scheme needs both
        /// filled in for text to look right in both states.
        /// </summary>
        public Color EditorForeColor { get { return Office2013ColorTable.themeTable.EditorForeColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color EditorForeColorDisabled { get { return Office2013ColorTable.themeTable.EditorForeColorDisabled[Office2013ColorTable.colorSchemeIndex]; } }

        public Color GalleryPreview { get { return Office2013ColorTable.themeTable.GalleryPreview[Office2013ColorTable.colorSchemeIndex]; } }

        public Color GalleryPreviewBorderColor { get { return Office2013ColorTable.themeTable.GalleryPreviewBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color GalleryPreviewButtonAreaGradientDark { get { return Office2013ColorTable.themeTable.GalleryPreviewButtonAreaGradientDark[Office2013ColorTable.colorSchemeIndex]; } }

        public Color GalleryPreviewButtonAreaGradientLight { get { return Office2013ColorTable.themeTable.GalleryPreviewButtonAreaGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        public Color GalleryPreviewButtonBorderColor { get { return Office2013ColorTable.themeTable.GalleryPreviewButtonBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The disabled preview button reads four separate members: background, border, fore color
        /// and a second fore color. Each is indexed independently, so a scheme must supply all four
        /// for a complete disabled look.
        /// </summary>
        public Color GalleryPreviewButtonDisabled { get { return Office2013ColorTable.themeTable.GalleryPreviewButtonDisabled[Office2013ColorTable.colorSchemeIndex]; } }

        public Color GalleryPreviewButtonDisabledBorderColor { get { return Office2013ColorTable.themeTable.GalleryPreviewButtonDisabledBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color GalleryPreviewButtonDisabledForeColor { get { return Office2013ColorTable.themeTable.GalleryPreviewButtonDisabledForeColor[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The trailing 2 names a distinct table member, not a second scheme or index. It is read
        /// exactly like GalleryPreviewButtonDisabledForeColor.
        /// </summary>
        public Color GalleryPreviewButtonDisabledForeColor2 { get { return Office2013ColorTable.themeTable.GalleryPreviewButtonDisabledForeColor2[Office2013ColorTable.colorSchemeIndex]; } }

        public Color GalleryPreviewButtonForeColor { get { return Office2013ColorTable.themeTable.GalleryPreviewButtonForeColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color GalleryPreviewButtonForeColor2 { get { return Office2013ColorTable.themeTable.GalleryPreviewButtonForeColor2[Office2013ColorTable.colorSchemeIndex]; } }

        public Color GalleryPreviewButtonGradientDark { get { return Office2013ColorTable.themeTable.GalleryPreviewButtonGradientDark[Office2013ColorTable.colorSchemeIndex]; } }

        public Color GalleryPreviewButtonGradientLight { get { return Office2013ColorTable.themeTable.GalleryPreviewButtonGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        public Color GalleryPreviewButtonHotTrackedBorderColor { get { return Office2013ColorTable.themeTable.GalleryPreviewButtonHotTrackedBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color GalleryPreviewButtonHotTrackedForeColor { get { return Office2013ColorTable.themeTable.GalleryPreviewButtonHotTrackedForeColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color GalleryPreviewButtonHotTrackedGradientDark { get { return Office2013ColorTable.themeTable.GalleryPreviewButtonHotTrackedGradientDark[Office2013ColorTable.colorSchemeIndex]; } }

        public Color GalleryPreviewButtonHotTrackedGradientLight { get { return Office2013ColorTable.themeTable.GalleryPreviewButtonHotTrackedGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        public Color GalleryPreviewButtonPressedBorderColor { get { return Office2013ColorTable.themeTable.GalleryPreviewButtonPressedBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The pressed state's second fore color is read from its own member at the current index.
        /// Nothing here falls back to another fore color if that entry is unsuitable.
        /// </summary>
        public Color GalleryPreviewButtonPressedForeColor2 { get { return Office2013ColorTable.themeTable.GalleryPreviewButtonPressedForeColor2[Office2013ColorTable.colorSchemeIndex]; } }

        public Color GalleryPreviewButtonPressedGradientDark { get { return Office2013ColorTable.themeTable.GalleryPreviewButtonPressedGradientDark[Office2013ColorTable.colorSchemeIndex]; } }

        public Color GalleryPreviewButtonPressedGradientLight { get { return Office2013ColorTable.themeTable.GalleryPreviewButtonPressedGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// A single color for the inactive tool state. Whether that state applies is decided by the
        /// caller, not by this getter.
        /// </summary>
        public Color GalleryPreviewButtonToolInactive { get { return Office2013ColorTable.themeTable.GalleryPreviewButtonToolInactive[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The obsolete selected border colors, this one and the 2 variant below, still return
        /// indexed table values. Only the compiler warning at call sites sets them apart from the
        /// other gallery colors.
        /// </summary>
        [Obsolete("This color is no longer used")]
        public Color GalleryPreviewButtonSelectedBorderColor { get { return Office2013ColorTable.themeTable.GalleryPreviewButtonSelectedBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        [Obsolete("This color is no longer used")]
        public Color GalleryPreviewButtonSelectedBorderColor2 { get { return Office2013ColorTable.themeTable.GalleryPreviewButtonSelectedBorderColor2[Office2013ColorTable.colorSchemeIndex]; } }

        public Color GroupCaptionForeColor { get { return Office2013ColorTable.themeTable.GroupCaptionForeColor[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The KeyTip back and fore colors come from two members at the same index. Their contrast
        /// depends on both table entries for a scheme being chosen together.
        /// </summary>
        public Color KeyTipBackColor { get { return Office2013ColorTable.themeTable.KeyTipBackColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color KeyTipForeColor { get { return Office2013ColorTable.themeTable.KeyTipForeColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color MenuHeaderBackColor { get { return Office2013ColorTable.themeTable.MenuHeaderBackColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color MenuHeaderBorderColor { get { return Office2013ColorTable.themeTable.MenuHeaderBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The second header border color is a separate member. A caller drawing a doubled border
        /// reads both, each at the current index.
        /// </summary>
        public Color MenuHeaderBorderColor2 { get { return Office2013ColorTable.themeTable.MenuHeaderBorderColor2[Office2013ColorTable.colorSchemeIndex]; } }

        public Color MenuHeaderForeColor { get { return Office2013ColorTable.themeTable.MenuHeaderForeColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color MenuIconAreaBorderColor { get { return Office2013ColorTable.themeTable.MenuIconAreaBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color MenuItemForeColor { get { return Office2013ColorTable.themeTable.MenuItemForeColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color MenuItemForeColorDisabled { get { return Office2013ColorTable.themeTable.MenuItemForeColorDisabled[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The pager button colors form three parallel sets: normal, hot-tracked and pressed. Each
        /// set has a border and a Dark/Light gradient. A pressed button, for example, reads the
        /// three Pressed getters and none of the others.
        /// </summary>
        public Color PagerButtonBorderColor { get { return Office2013ColorTable.themeTable.PagerButtonBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PagerButtonGradientDark { get { return Office2013ColorTable.themeTable.PagerButtonGradientDark[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PagerButtonGradientLight { get { return Office2013ColorTable.themeTable.PagerButtonGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PagerButtonHotTrackedBorderColor { get { return Office2013ColorTable.themeTable.PagerButtonHotTrackedBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PagerButtonHotTrackedGradientDark { get { return Office2013ColorTable.themeTable.PagerButtonHotTrackedGradientDark[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PagerButtonHotTrackedGradientLight { get { return Office2013ColorTable.themeTable.PagerButtonHotTrackedGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PagerButtonPressedBorderColor { get { return Office2013ColorTable.themeTable.PagerButtonPressedBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PagerButtonPressedGradientDark { get { return Office2013ColorTable.themeTable.PagerButtonPressedGradientDark[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PagerButtonPressedGradientLight { get { return Office2013ColorTable.themeTable.PagerButtonPressedGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// An extra inner border for the hot-tracked pager button only. The normal and pressed
        /// states have no such entry here.
        /// </summary>
        public Color PagerButtonHotTrackBorderInner { get { return Office2013ColorTable.themeTable.PagerButtonHotTrackBorderInner[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The popup menu scroll item repeats the pager pattern, with a border and gradient for the
        /// normal, hot-tracked and pressed states. These are nine independent lookups sharing one
        /// index.
        /// </summary>
        public Color PopupMenuScrollItemBorder { get { return Office2013ColorTable.themeTable.PopupMenuScrollItemBorder[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupMenuScrollItemGradientLight { get { return Office2013ColorTable.themeTable.PopupMenuScrollItemGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupMenuScrollItemGradientDark { get { return Office2013ColorTable.themeTable.PopupMenuScrollItemGradientDark[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupMenuScrollItemHotTrackedBorder { get { return Office2013ColorTable.themeTable.PopupMenuScrollItemHotTrackedBorder[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupMenuScrollItemHotTrackedGradientDark { get { return Office2013ColorTable.themeTable.PopupMenuScrollItemHotTrackedGradientDark[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupMenuScrollItemHotTrackedGradientLight { get { return Office2013ColorTable.themeTable.PopupMenuScrollItemHotTrackedGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupMenuScrollItemPressedBorder { get { return Office2013ColorTable.themeTable.PopupMenuScrollItemPressedBorder[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupMenuScrollItemPressedGradientDark { get { return Office2013ColorTable.themeTable.PopupMenuScrollItemPressedGradientDark[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupMenuScrollItemPressedGradientLight { get { return Office2013ColorTable.themeTable.PopupMenuScrollItemPressedGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupGalleryControlBorderColor { get { return Office2013ColorTable.themeTable.PopupGalleryControlBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupGalleryFilterBarBorderColor { get { return Office2013ColorTable.themeTable.PopupGalleryFilterBarBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupGalleryFilterBarForeColor { get { return Office2013ColorTable.themeTable.PopupGalleryFilterBarForeColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupGalleryFilterBarGradientDark { get { return Office2013ColorTable.themeTable.PopupGalleryFilterBarGradientDark[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupGalleryFilterBarGradientLight { get { return Office2013ColorTable.themeTable.PopupGalleryFilterBarGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupGalleryFilterBarHotTrackedForeColor { get { return Office2013ColorTable.themeTable.PopupGalleryFilterBarHotTrackedForeColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupGalleryGroupAreaBackColor { get { return Office2013ColorTable.themeTable.PopupGalleryGroupAreaBackColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupGalleryGroupHeaderBackColor { get { return Office2013ColorTable.themeTable.PopupGalleryGroupHeaderBackColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupGalleryGroupHeaderBorderColor { get { return Office2013ColorTable.themeTable.PopupGalleryGroupHeaderBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupGalleryGroupHeaderBorderColor2 { get { return Office2013ColorTable.themeTable.PopupGalleryGroupHeaderBorderColor2[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupGalleryGroupHeaderForeColor { get { return Office2013ColorTable.themeTable.PopupGalleryGroupHeaderForeColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupGalleryItemForeColor { get { return Office2013ColorTable.themeTable.PopupGalleryItemForeColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupGalleryItemHotTrackedBorderColor { get { return Office2013ColorTable.themeTable.PopupGalleryItemHotTrackedBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupGalleryItemHotTrackedGradientDark { get { return Office2013ColorTable.themeTable.PopupGalleryItemHotTrackedGradientDark[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupGalleryItemHotTrackedGradientLight { get { return Office2013ColorTable.themeTable.PopupGalleryItemHotTrackedGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The hot-tracked and selected state combined has its own border and gradient entries. It
        /// is not derived from the separate hot-tracked and selected colors nearby.
        /// </summary>
        public Color PopupGalleryItemHotTrackedSelectedBorderColor { get { return Office2013ColorTable.themeTable.PopupGalleryItemHotTrackedSelectedBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupGalleryItemHotTrackedSelectedGradientDark { get { return Office2013ColorTable.themeTable.PopupGalleryItemHotTrackedSelectedGradientDark[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupGalleryItemHotTrackedSelectedGradientLight { get { return Office2013ColorTable.themeTable.PopupGalleryItemHotTrackedSelectedGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupGalleryItemPressedBorderColor { get { return Office2013ColorTable.themeTable.PopupGalleryItemPressedBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupGalleryItemPressedGradientDark { get { return Office2013ColorTable.themeTable.PopupGalleryItemPressedGradientDark[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupGalleryItemPressedGradientLight { get { return Office2013ColorTable.themeTable.PopupGalleryItemPressedGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupGalleryItemSelectedBorderColor { get { return Office2013ColorTable.themeTable.PopupGalleryItemSelectedBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupGalleryItemSelectedGradientDark { get { return Office2013ColorTable.themeTable.PopupGalleryItemSelectedGradientDark[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupGalleryItemSelectedGradientLight { get { return Office2013ColorTable.themeTable.PopupGalleryItemSelectedGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupGalleryPreviewItemAreaBackColor { get { return Office2013ColorTable.themeTable.PopupGalleryPreviewItemAreaBackColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupGalleryPreviewItemAreaHotTrackedBackColor { get { return Office2013ColorTable.themeTable.PopupGalleryPreviewItemAreaHotTrackedBackColor[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The resize handle reads a border and a Dark/Light gradient. The three are only
        /// consistent when they are fetched while the index is steady.
        /// </summary>
        public Color PopupGalleryResizeHandleBorderColor { get { return Office2013ColorTable.themeTable.PopupGalleryResizeHandleBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupGalleryResizeHandleGradientDark { get { return Office2013ColorTable.themeTable.PopupGalleryResizeHandleGradientDark[Office2013ColorTable.colorSchemeIndex]; } }

        public Color PopupGalleryResizeHandleGradientLight { get { return Office2013ColorTable.themeTable.PopupGalleryResizeHandleGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// The caption area has two active back colors, this one and the 2 variant. Each is a
        /// separate member, so a scheme supplies both and the caller decides how they are combined.
        /// </summary>
        public Color RibbonCaptionAreaActiveBackColor { get { return Office2013ColorTable.themeTable.RibbonCaptionAreaActiveBackColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color RibbonCaptionAreaActiveBackColor2 { get { return Office2013ColorTable.themeTable.RibbonCaptionAreaActiveBackColor2[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// Active and inactive caption colors are separate entries. The getter does not know
        /// whether the window is active; the caller picks which property to read.
        /// </summary>
        public Color RibbonCaptionAreaInactiveBackColor { get { return Office2013ColorTable.themeTable.RibbonCaptionAreaInactiveBackColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color RibbonCaptionAreaActiveForeColor { get { return Office2013ColorTable.themeTable.RibbonCaptionAreaActiveForeColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color RibbonCaptionAreaInactiveForeColor { get { return Office2013ColorTable.themeTable.RibbonCaptionAreaInactiveForeColor[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// Hot-tracked and pressed caption buttons each have a Dark/Light gradient and a border
        /// color. A button in either state therefore needs three reads at the same index.
        /// </summary>
        public Color RibbonCaptionButtonHotTrackedGradientDark { get { return Office2013ColorTable.themeTable.RibbonCaptionButtonHotTrackedGradientDark[Office2013ColorTable.colorSchemeIndex]; } }

        public Color RibbonCaptionButtonHotTrackedGradientLight { get { return Office2013ColorTable.themeTable.RibbonCaptionButtonHotTrackedGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        public Color RibbonCaptionButtonHotTrackedBorderColor { get { return Office2013ColorTable.themeTable.RibbonCaptionButtonHotTrackedBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color RibbonCaptionButtonPressedGradientDark { get { return Office2013ColorTable.themeTable.RibbonCaptionButtonPressedGradientDark[Office2013ColorTable.colorSchemeIndex]; } }

        public Color RibbonCaptionButtonPressedGradientLight { get { return Office2013ColorTable.themeTable.RibbonCaptionButtonPressedGradientLight[Office2013ColorTable.colorSchemeIndex]; } }

        public Color RibbonCaptionButtonPressedBorderColor { get { return Office2013ColorTable.themeTable.RibbonCaptionButtonPressedBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        /// <summary>
        /// Adding a color follows the pattern used throughout: give themeTable a same-named member
        /// with an entry for every scheme, then add a read-only getter that indexes it with
        /// colorSchemeIndex.
        /// </summary>
        public Color RibbonGroupButtonBorderColor { get { return Office2013ColorTable.themeTable.RibbonGroupButtonBorderColor[Office2013ColorTable.colorSchemeIndex]; } }

        public Color RibbonGroupButtonBorderColor2 { get { return Office2013ColorTable.themeTable.RibbonGroupButtonBorderColor2[Office2013ColorTable.colorSchemeIndex]; } }

    }
}
