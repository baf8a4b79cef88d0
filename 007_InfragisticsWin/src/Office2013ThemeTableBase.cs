/*
 * Holds the fixed color data for the Office 2013 look as private static fields of an abstract
 * table nested in Office2013ColorTable. There are no methods: each field is a five-entry Color
 * array with one entry per slot, and a caller picks the color for the current slot by indexing the
 * array. In most arrays the first three entries are fixed RGB values, the fourth is either a
 * SystemColors value or Color.Transparent, and the fifth is Color.White. Because every field is
 * static, each array is created once and shared by all instances of every derived table, so
 * writing into an element changes the color for all of them. Before reading any of these arrays,
 * check which slot you need and make sure the index stays within the five entries.
 */
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win
{
    /// <summary>
    /// Color table to represent the Microsoft Office colors.
    /// </summary>
    public sealed partial class Office2013ColorTable : MicrosoftColorTable
    {
        internal abstract partial class Office2013ThemeTableBase : ThemeTableBase
        {
            /// <summary>
            /// Five Color.Empty entries, one for each slot, so it has the same length as the
            /// per-element arrays below. Color.Empty is not the same as Color.Transparent: Empty
            /// has IsEmpty set to true and all four ARGB channels at zero. Transparent is a named
            /// known color with alpha 0 and IsEmpty false. Code that tests IsEmpty can therefore
            /// tell this array's "no color" apart from the arrays below that deliberately hold
            /// Transparent. The field is internal, so any code in the assembly can read it, which
            /// the private fields below do not allow.
            /// </summary>
            internal static Color[] EmptyColorArray = 
            {
                Color.Empty, Color.Empty, Color.Empty, Color.Empty, Color.Empty
            };

            /// <summary>
            /// These three fields are single Color values, not five-slot arrays, so every slot gets
            /// the same value. Each holds Color.Empty, so a caller that tests IsEmpty on them gets
            /// true whichever slot is active.
            /// </summary>
            private static Color applicationMenu2010ButtonBorder = Color.Empty;
            private static Color applicationMenu2010ButtonInnerBorder = Color.Empty;
            private static Color applicationMenu2010ButtonOuterBorder = Color.Empty;
            /// <summary>
            /// Pattern repeated throughout: slots 0 to 2 are Transparent, so with normal alpha
            /// blending nothing is drawn in those slots. Slot 3 takes a SystemColors value and slot
            /// 4 is White. The array object is shared by every instance because it is static, so
            /// changing an element here changes it everywhere.
            /// </summary>
            private static Color[] applicationMenu2010ButtonHotTrackPressedGlow = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.ControlDarkDark, Color.White };
            private static Color[] applicationMenu2010NavigationMenuBorderColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Menu, Color.White };
            private static Color[] applicationMenu2010BorderTopGradientLight1 = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Menu, Color.White };
            private static Color[] applicationMenu2010BorderTopGradientDark1 = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Menu, Color.White };
            private static Color[] applicationMenu2010BorderTopGradientLight2 = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Menu, Color.White };
            private static Color[] applicationMenu2010BorderTopGradientDark2 = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Menu, Color.White };
            /// <summary>
            /// Unlike the neighbouring application-menu arrays, this one is opaque White in slots 0
            /// to 2 rather than Transparent, so the content area gets a solid fill in those slots.
            /// Slot 3 still comes from SystemColors.Menu.
            /// </summary>
            private static Color[] applicationMenu2010ContentAreaBackGroundColor = new Color[] { Color.White, Color.White, Color.White, SystemColors.Menu, Color.White };
            private static Color[] applicationMenu2010NavigationAreaBackGroundGradientDark = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Menu, Color.White };
            private static Color[] applicationMenu2010NavigationAreaItemHotTrackBorderColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Menu, Color.White };
            /// <summary>
            /// Transparent even in slot 3, where most neighbours use a SystemColors value, so only
            /// slot 4 draws anything visible for this item background.
            /// </summary>
            private static Color[] applicationMenu2010NavigationAreaItemBackgroundColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent, Color.White };
            /// <summary>
            /// Color.FromArgb(255, 255, 255) has the same ARGB value as Color.White, but
            /// System.Drawing.Color equality also compares the known-color and name state. So this
            /// entry == Color.White is false even though ToArgb() gives the same number for both.
            /// Compare with ToArgb() if you need a value match.
            /// </summary>
            private static Color[] applicationMenu2010NavigationAreaItemForeColor = new Color[] { Color.FromArgb(255, 255, 255), Color.FromArgb(255, 255, 255), Color.FromArgb(255, 255, 255), SystemColors.ControlText, Color.White };
            private static Color[] applicationMenu2010NavigationAreaItemSelectedActiveForeColor = new Color[] { Color.FromArgb(255, 255, 255), Color.FromArgb(255, 255, 255), Color.FromArgb(255, 255, 255), SystemColors.ControlText, Color.White };
            private static Color[] applicationMenu2010NavigationAreaItemSelectedForeColor = new Color[] { Color.FromArgb(255, 255, 255), Color.FromArgb(255, 255, 255), Color.FromArgb(255, 255, 255), SystemColors.ControlText, Color.White };
            private static Color[] applicationMenu2010NavigationAreaSelectedItemBorderColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Menu, Color.White };
            private static Color[] applicationMenu2010NavigationAreaSelectedItemGradientLight = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Highlight, Color.White };
            private static Color[] applicationMenu2010NavigationAreaItemPressedBorderColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Menu, Color.White };
            private static Color[] applicationMenu2010HeaderBackColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.ControlLight, Color.White };
            private static Color[] applicationMenu2010HeaderBorderColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.ControlDark, Color.White };
            private static Color[] applicationMenu2010MenuSeparatorBackColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.ControlLightLight, Color.White };
            /// <summary>
            /// Back color, checked border, group gradients and the light group separator below are
            /// all Transparent in slots 0 to 3, so the only opaque entry is White in slot 4. The
            /// glow arrays next to them take SystemColors.Highlight in slot 3 instead.
            /// </summary>
            private static Color[] buttonBackColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent, Color.White };
            private static Color[] buttonCheckedBorderColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent, Color.White };
            private static Color[] buttonCheckedGlow = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Highlight, Color.White };
            /// <summary>
            /// Slots 0 and 1 use 68,68,68 and slot 2 uses the darker 38,38,38. The same 68/68/38
            /// split appears in the tool, quick-customize and nav-bar fore colors further down. The
            /// disabled variant on the next line uses 152 in all three fixed slots, and slot 3
            /// moves from ControlText to GrayText.
            /// </summary>
            private static Color[] buttonForeColor = new Color[] { Color.FromArgb(68, 68, 68), Color.FromArgb(68, 68, 68), Color.FromArgb(38, 38, 38), SystemColors.ControlText, Color.White };
            private static Color[] buttonForeColorDisabled = new Color[] { Color.FromArgb(152, 152, 152), Color.FromArgb(152, 152, 152), Color.FromArgb(152, 152, 152), SystemColors.GrayText, Color.White };
            private static Color[] buttonGroupBorderColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.ControlDark, Color.White };
            private static Color[] buttonGroupGradientDark = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent, Color.White };
            private static Color[] buttonGroupGradientLight = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent, Color.White };
            /// <summary>
            /// Slots 0 and 1 are 225,225,225, while slot 2 drops to 171,171,171. Slot 3 here is a
            /// fixed RGB value, 187,182,182, rather than a SystemColors entry, so that slot does
            /// not follow the system palette for this separator.
            /// </summary>
            private static Color[] buttonGroupSeparatorDark = new Color[] { Color.FromArgb(225, 225, 225), Color.FromArgb(225, 225, 225), Color.FromArgb(171, 171, 171), Color.FromArgb(187, 182, 182), Color.White };
            private static Color[] buttonGroupSeparatorLight = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent, Color.White };
            private static Color[] buttonHighlightCheckedGlow = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Highlight, Color.White };
            private static Color[] buttonHighlightGlow = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Highlight, Color.White };
            /// <summary>
            /// Color.FromArgb(100, Color.White) keeps White's RGB and sets alpha to 100. That is
            /// 100 / 255, about 39% opacity, so when this is painted over another color it lightens
            /// it rather than covering it. Slot 3 is Transparent, so no lightening happens there.
            /// </summary>
            private static Color[] buttonHighlightLightenColor = new Color[] { Color.FromArgb(100, Color.White),Color.FromArgb(100, Color.White), Color.FromArgb(100, Color.White),Color.Transparent, Color.White};
            private static Color[] buttonPressedBorderInner = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.ControlDark, Color.White };
            private static Color[] buttonPressedBorderColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.ControlDark, Color.White };
            /// <summary>
            /// The RGB channels here are not equal (230, 238, 250, with blue highest), unlike most
            /// of the neutral grays in this table. Slot 3 uses SystemColors.ScrollBar.
            /// </summary>
            private static Color[] contextMenuImageBackColor = new Color[] { Color.FromArgb(230, 238, 250), Color.FromArgb(230, 238, 250), Color.FromArgb(230, 238, 250), SystemColors.ScrollBar, Color.White };
            /// <summary>
            /// The three fixed slots step from 255 to 246 to 229 per channel, getting darker from
            /// slot 0 to slot 2. The Dark and Light arrays hold identical values in every slot, so
            /// any blend between them is one flat color. The main menu bar, toolbar gradient,
            /// ribbon caption area and QAT bottom arrays repeat exactly these values.
            /// </summary>
            private static Color[] dockAreaGradientDark = new Color[] { Color.FromArgb(255, 255, 255), Color.FromArgb(246, 246, 246), Color.FromArgb(229, 229, 229), SystemColors.Control, Color.White };
            private static Color[] dockAreaGradientLight = new Color[] { Color.FromArgb(255, 255, 255), Color.FromArgb(246, 246, 246), Color.FromArgb(229, 229, 229), SystemColors.Control, Color.White };
            /// <summary>
            /// Back gradient and border are Transparent in the fixed slots. Only the fore color on
            /// the following line gives this handle an opaque color there, 167,167,167.
            /// </summary>
            private static Color[] dropDownResizeAreaHandleBackGradientDark = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Control, Color.White };
            private static Color[] dropDownResizeAreaHandleBackGradientLight = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Control, Color.White };
            private static Color[] dropDownResizeAreaHandleBorderColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.HighlightText, Color.White };
            private static Color[] dropDownResizeAreaHandleForeColor = new Color[] { Color.FromArgb(167, 167, 167), Color.FromArgb(167, 167, 167), Color.FromArgb(167, 167, 167), SystemColors.HighlightText, Color.White };
            /// <summary>
            /// The dark square uses 167 gray in the fixed slots. In slot 3 it takes ControlDark,
            /// while grabHandleDarkSquare further down takes ControlText there. The light square on
            /// the next line is Transparent in slots 0 to 2 but ControlText in slot 3, whereas
            /// grabHandleLightSquare is Transparent through slot 3.
            /// </summary>
            private static Color[] dropdownResizeGrabHandleDarkSquare = new Color[] { Color.FromArgb(167, 167, 167), Color.FromArgb(167, 167, 167), Color.FromArgb(167, 167, 167), SystemColors.ControlDark, Color.White };
            private static Color[] dropdownResizeGrabHandleLightSquare = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.ControlText, Color.White };
            /// <summary>
            /// Active, normal and disabled editor back colors hold the same values in every slot.
            /// In this table, enabling, disabling or activating an editor therefore does not change
            /// its background. The state change shows only through the fore colors below, 0,0,0
            /// versus 152,152,152.
            /// </summary>
            private static Color[] editorActiveBackColor = new Color[] { Color.White, Color.White, Color.White, SystemColors.Control, Color.White };
            private static Color[] editorBackColor = new Color[] { Color.White, Color.White, Color.White, SystemColors.Control, Color.White };
            private static Color[] editorBackColorDisabled = new Color[] { Color.White, Color.White, Color.White, SystemColors.Control, Color.White };
            private static Color[] editorBorder = new Color[] { Color.FromArgb(171, 171, 171), Color.FromArgb(171, 171, 171), Color.FromArgb(171, 171, 171), SystemColors.ControlDark, Color.White };
            private static Color[] editorButtonHotTrackEditorBorder = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.HighlightText, Color.White };
            private static Color[] editorButtonHotTrackEditorGradientDark = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Highlight, Color.White };
            private static Color[] editorButtonHotTrackEditorGradientLight = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Highlight, Color.White };
            private static Color[] editorButtonPressedBorder = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.HighlightText, Color.White };
            private static Color[] editorDropDownButtonArrow = new Color[] { Color.FromArgb(68, 68, 68), Color.FromArgb(68, 68, 68), Color.FromArgb(68, 68, 68), SystemColors.ControlText, Color.White };
            /// <summary>
            /// FromArgb(0, 0, 0) is opaque black by value but is not a named color. Comparing it
            /// with == to Color.Black, which galleryPreviewButtonPressedForeColor2 and the nav-bar
            /// menu arrays use, yields false; only ToArgb() matches.
            /// </summary>
            private static Color[] editorForeColor = new Color[] { Color.FromArgb(0, 0, 0), Color.FromArgb(0, 0, 0), Color.FromArgb(0, 0, 0), SystemColors.WindowText, Color.White };
            private static Color[] editorForeColorDisabled = new Color[] { Color.FromArgb(152, 152, 152), Color.FromArgb(152, 152, 152), Color.FromArgb(152, 152, 152), SystemColors.GrayText, Color.White };
            private static Color[] floatingControlContainerToolbar = new Color[] { Color.FromArgb(255, 255, 255), Color.FromArgb(245, 245, 245), Color.FromArgb(228, 228, 228), SystemColors.Control, Color.White };
            private static Color[] floatingToolbarCaption = new Color[] { Color.FromArgb(255, 255, 255), Color.FromArgb(245, 245, 245), Color.FromArgb(228, 228, 228), SystemColors.Control, Color.White };
            private static Color[] galleryPreview = new Color[] { Color.White, Color.White, Color.White, SystemColors.Menu, Color.White };
            /// <summary>
            /// The gallery preview borders use 171,175,178, a gray with slightly raised blue, in
            /// the fixed slots, and MenuText in slot 3.
            /// </summary>
            private static Color[] galleryPreviewBorderColor = new Color[] { Color.FromArgb(171, 175, 178), Color.FromArgb(171, 175, 178), Color.FromArgb(171, 175, 178), SystemColors.MenuText, Color.White };
            private static Color[] galleryPreviewButtonAreaGradientDark = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Control, Color.White };
            private static Color[] galleryPreviewButtonAreaGradientLight = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Control, Color.White };
            private static Color[] galleryPreviewButtonBorderColor = new Color[] { Color.FromArgb(171, 175, 178), Color.FromArgb(171, 175, 178), Color.FromArgb(171, 175, 178), SystemColors.MenuText, Color.White };
            private static Color[] galleryPreviewButtonDisabled = new Color[] { Color.FromArgb(253, 253, 253), Color.FromArgb(253, 253, 253), Color.FromArgb(253, 253, 253), SystemColors.Menu, Color.White };
            private static Color[] galleryPreviewButtonDisabledBorderColor = new Color[] { Color.FromArgb(225, 225, 225), Color.FromArgb(225, 225, 225), Color.FromArgb(225, 225, 225), SystemColors.GrayText, Color.White };
            private static Color[] galleryPreviewButtonDisabledForeColor = new Color[] { Color.FromArgb(198, 198, 198), Color.FromArgb(198, 198, 198), Color.FromArgb(198, 198, 198), SystemColors.GrayText, Color.White };
            /// <summary>
            /// Each "2" array matches its unnumbered partner in slots 0 to 2 (198 gray for
            /// disabled, 119 gray for normal). They differ in slot 3, which here is Transparent
            /// instead of GrayText or ControlText, so that slot draws nothing for this variant.
            /// </summary>
            private static Color[] galleryPreviewButtonDisabledForeColor2 = new Color[] { Color.FromArgb(198, 198, 198), Color.FromArgb(198, 198, 198), Color.FromArgb(198, 198, 198), Color.Transparent, Color.White };
            private static Color[] galleryPreviewButtonForeColor = new Color[] { Color.FromArgb(119, 119, 119), Color.FromArgb(119, 119, 119), Color.FromArgb(119, 119, 119), SystemColors.ControlText, Color.White };
            private static Color[] galleryPreviewButtonForeColor2 = new Color[] { Color.FromArgb(119, 119, 119), Color.FromArgb(119, 119, 119), Color.FromArgb(119, 119, 119), Color.Transparent, Color.White };
            private static Color[] galleryPreviewButtonGradientDark = new Color[] { Color.White, Color.White, Color.White, SystemColors.Control, Color.White };
            private static Color[] galleryPreviewButtonGradientLight = new Color[] { Color.White, Color.White, Color.White, SystemColors.Control, Color.White };
            private static Color[] galleryPreviewButtonHotTrackedForeColor = new Color[] { Color.FromArgb(68, 68, 68), Color.FromArgb(68, 68, 68), Color.FromArgb(68, 68, 68), SystemColors.HighlightText, Color.White };
            /// <summary>
            /// Color.Black in the fixed slots is opaque, while the next array,
            /// galleryPreviewButtonToolInactive, is Transparent through slot 3.
            /// </summary>
            private static Color[] galleryPreviewButtonPressedForeColor2 = new Color[] { Color.Black, Color.Black, Color.Black, SystemColors.ControlDark, Color.White };
            private static Color[] galleryPreviewButtonToolInactive = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent, Color.White };
            private static Color[] grabHandleDarkSquare = new Color[] { Color.FromArgb(167, 167, 167), Color.FromArgb(167, 167, 167), Color.FromArgb(167, 167, 167), SystemColors.ControlText, Color.White };
            private static Color[] grabHandleLightSquare = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent, Color.White };
            /// <summary>
            /// Here slot 0 is the lighter value, 102,102,102, while slots 1 and 2 share 38,38,38.
            /// That is the reverse of the button fore colors, where slot 2 is the one that differs.
            /// </summary>
            private static Color[] groupCaptionForeColor = new Color[] { Color.FromArgb(102, 102, 102), Color.FromArgb(38, 38, 38), Color.FromArgb(38, 38, 38), SystemColors.ControlText, Color.White };
            /// <summary>
            /// Key tips are drawn light on dark in the fixed slots: a back color of 83 gray with
            /// White text. Slot 3 falls back to the Info/InfoText system pair.
            /// </summary>
            private static Color[] keyTipBackColor = new Color[] { Color.FromArgb(83, 83, 83), Color.FromArgb(83, 83, 83), Color.FromArgb(83, 83, 83), SystemColors.Info, Color.White };
            private static Color[] keyTipForeColor = new Color[] { Color.White, Color.White, Color.White, SystemColors.InfoText, Color.White };
            private static Color[] mainMenuBarGradientLight = new Color[] { Color.FromArgb(255, 255, 255), Color.FromArgb(246, 246, 246), Color.FromArgb(229, 229, 229), SystemColors.Control, Color.White };
            private static Color[] mainMenuBarGradientDark = new Color[] { Color.FromArgb(255, 255, 255), Color.FromArgb(246, 246, 246), Color.FromArgb(229, 229, 229), SystemColors.Control, Color.White };
            private static Color[] mainMenuToolForecolor = new Color[] { Color.FromArgb(68, 68, 68), Color.FromArgb(68, 68, 68), Color.FromArgb(68, 68, 68), SystemColors.ControlText, Color.White };
            private static Color[] mainMenuToolDisabledForecolor = new Color[] { Color.FromArgb(152, 152, 152), Color.FromArgb(152, 152, 152), Color.FromArgb(152, 152, 152), SystemColors.GrayText, Color.White };
            private static Color[] mainMenuToolHighlightForecolor = new Color[] { Color.FromArgb(68, 68, 68), Color.FromArgb(68, 68, 68), Color.FromArgb(68, 68, 68), SystemColors.ControlText, Color.White };
            private static Color[] mainMenuToolHighlightPressedForecolor = new Color[] { Color.FromArgb(68, 68, 68), Color.FromArgb(68, 68, 68), Color.FromArgb(68, 68, 68), SystemColors.ControlText, Color.White };
            private static Color[] menuDroppedBackColor = new Color[] { Color.White, Color.White, Color.White, SystemColors.Menu, Color.White };
            /// <summary>
            /// Unlike most Dark/Light pairs in this table, these two differ: Dark is 225 and Light
            /// is 245 per channel in slots 0 to 2, a 20-step difference. Slot 3 is Control for
            /// both, so in that slot the pair collapses to one flat color.
            /// </summary>
            private static Color[] menuExpandButtonGradientDark = new Color[] { Color.FromArgb(225, 225, 225), Color.FromArgb(225, 225, 225), Color.FromArgb(225, 225, 225), SystemColors.Control, Color.White };
            private static Color[] menuExpandButtonGradientLight = new Color[] { Color.FromArgb(245, 245, 245), Color.FromArgb(245, 245, 245), Color.FromArgb(245, 245, 245), SystemColors.Control, Color.White };
            /// <summary>
            /// The header back color is 238 gray in the fixed slots with ControlDark in slot 3. The
            /// two border arrays after it are Transparent in the fixed slots and differ only in
            /// slot 3, Menu versus ControlDark.
            /// </summary>
            private static Color[] menuHeaderBackColor = new Color[] { Color.FromArgb(238, 238, 238), Color.FromArgb(238, 238, 238), Color.FromArgb(238, 238, 238), SystemColors.ControlDark, Color.White };
            private static Color[] menuHeaderBorderColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Menu, Color.White };
            private static Color[] menuHeaderBorderColor2 = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.ControlDark, Color.White };
            private static Color[] menuHeaderForeColor = new Color[] { Color.FromArgb(119, 119, 119), Color.FromArgb(119, 119, 119), Color.FromArgb(119, 119, 119), SystemColors.MenuText, Color.White };
            private static Color[] menuIconAreaBorderColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.ControlDark, Color.White };
            /// <summary>
            /// The icon-area gradients, expanded or not, are Transparent in slots 0 to 2 and
            /// SystemColors.Window in slot 3. So the icon column only gets a fill of its own in
            /// slot 3.
            /// </summary>
            private static Color[] menuIconAreaExpandedGradientDark = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Window, Color.White };
            private static Color[] menuIconAreaExpandedGradientLight = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Window, Color.White };
            private static Color[] menuIconAreaGradientDark = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Window, Color.White };
            private static Color[] menuIconAreaGradientLight = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Window, Color.White };
            private static Color[] menuItemCheckmark = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.ControlText, Color.White };
            private static Color[] menuItemCheckmarkHighlight = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.ControlText, Color.White };
            /// <summary>
            /// The menu item fore color (94 gray) and its disabled form (177 gray) hold one value
            /// across slots 0 to 2. Only slot 3 changes, from MenuText to GrayText.
            /// </summary>
            private static Color[] menuItemForeColor = new Color[] { Color.FromArgb(94, 94, 94), Color.FromArgb(94, 94, 94), Color.FromArgb(94, 94, 94), SystemColors.MenuText, Color.White };
            private static Color[] menuItemForeColorDisabled = new Color[] { Color.FromArgb(177, 177, 177), Color.FromArgb(177, 177, 177), Color.FromArgb(177, 177, 177), SystemColors.GrayText, Color.White };
            /// <summary>
            /// The pager button gradient ends on the next lines are equal (253 gray in each fixed
            /// slot), so the button face is flat. The hot-track inner border is Transparent except
            /// for Highlight in slot 3.
            /// </summary>
            private static Color[] pagerButtonBorderColor = new Color[] { Color.FromArgb(171, 171, 171), Color.FromArgb(171, 171, 171), Color.FromArgb(171, 171, 171), SystemColors.ControlText, Color.White };
            private static Color[] pagerButtonGradientDark = new Color[] { Color.FromArgb(253, 253, 253), Color.FromArgb(253, 253, 253), Color.FromArgb(253, 253, 253), SystemColors.Control, Color.White };
            private static Color[] pagerButtonGradientLight = new Color[] { Color.FromArgb(253, 253, 253), Color.FromArgb(253, 253, 253), Color.FromArgb(253, 253, 253), SystemColors.Control, Color.White };
            private static Color[] pagerButtonHotTrackBorderInner = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Highlight, Color.White };
            private static Color[] popupGalleryControlBorderColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.ControlDark, Color.White };
            private static Color[] popupGalleryFilterBarForeColor = new Color[] { Color.FromArgb(119, 119, 119), Color.FromArgb(119, 119, 119), Color.FromArgb(119, 119, 119), SystemColors.ControlText, Color.White };
            /// <summary>
            /// The filter bar border (228) is darker than the filter bar gradient (238) in every
            /// fixed slot, so it stands out against that fill.
            /// </summary>
            private static Color[] popupGalleryFilterBarBorderColor = new Color[] { Color.FromArgb(228, 228, 228), Color.FromArgb(228, 228, 228), Color.FromArgb(228, 228, 228), SystemColors.ControlText, Color.White };
            private static Color[] popupGalleryFilterBarGradientDark = new Color[] { Color.FromArgb(238, 238, 238), Color.FromArgb(238, 238, 238), Color.FromArgb(238, 238, 238), SystemColors.Control, Color.White };
            private static Color[] popupGalleryFilterBarGradientLight = new Color[] { Color.FromArgb(238, 238, 238), Color.FromArgb(238, 238, 238), Color.FromArgb(238, 238, 238), SystemColors.Control, Color.White };
            private static Color[] popupGalleryFilterBarHotTrackedForeColor = new Color[] { Color.FromArgb(119, 119, 119), Color.FromArgb(119, 119, 119), Color.FromArgb(119, 119, 119), SystemColors.HighlightText, Color.White };
            private static Color[] popupGalleryGroupAreaBackColor = new Color[] { Color.White, Color.White, Color.White, SystemColors.Menu, Color.White };
            private static Color[] popupGalleryGroupHeaderBackColor = new Color[] { Color.FromArgb(238, 238, 238), Color.FromArgb(238, 238, 238), Color.FromArgb(238, 238, 238), SystemColors.Control, Color.White };
            /// <summary>
            /// The two header border arrays differ in the fixed slots: White in the first, 228 gray
            /// in the "2" array. They share ControlText in slot 3.
            /// </summary>
            private static Color[] popupGalleryGroupHeaderBorderColor = new Color[] { Color.White, Color.White, Color.White, SystemColors.ControlText, Color.White };
            private static Color[] popupGalleryGroupHeaderBorderColor2 = new Color[] { Color.FromArgb(228, 228, 228), Color.FromArgb(228, 228, 228), Color.FromArgb(228, 228, 228), SystemColors.ControlText, Color.White };
            private static Color[] popupGalleryGroupHeaderForeColor = new Color[] { Color.FromArgb(119, 119, 119), Color.FromArgb(119, 119, 119), Color.FromArgb(119, 119, 119), SystemColors.ControlText, Color.White };
            private static Color[] popupGalleryItemForeColor = new Color[] { Color.FromArgb(94, 94, 94), Color.FromArgb(94, 94, 94), Color.FromArgb(94, 94, 94), SystemColors.MenuText, Color.White };
            private static Color[] popupGalleryItemHotTrackedBorderColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.HighlightText, Color.White };
            private static Color[] popupGalleryItemPressedBorderColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.ControlDark, Color.White };
            private static Color[] popupGalleryItemSelectedBorderColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent, Color.White };
            private static Color[] popupGalleryPreviewItemAreaBackColor = new Color[] { Color.White, Color.White, Color.White, SystemColors.Menu, Color.White };
            private static Color[] popupGalleryPreviewItemAreaHotTrackedBackColor = new Color[] { Color.White, Color.White, Color.White, SystemColors.Menu, Color.White };
            private static Color[] popupGalleryResizeHandleBorderColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.HighlightText, Color.White };
            private static Color[] popupGalleryResizeHandleGradientDark = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Control, Color.White };
            private static Color[] popupGalleryResizeHandleGradientLight = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Control, Color.White };
            /// <summary>
            /// The popup menu border is 198 gray in the fixed slots. The scroll-item border next to
            /// it is Transparent there and takes ControlDark only in slot 3.
            /// </summary>
            private static Color[] popupMenuBorder = new Color[] { Color.FromArgb(198, 198, 198), Color.FromArgb(198, 198, 198), Color.FromArgb(198, 198, 198), SystemColors.MenuText, Color.White };
            private static Color[] popupMenuScrollItemBorder = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.ControlDark, Color.White };
            private static Color[] popupMenuScrollItemGradientDark = new Color[] { Color.FromArgb(238, 238, 238), Color.FromArgb(238, 238, 238), Color.FromArgb(238, 238, 238), SystemColors.Control, Color.White };
            private static Color[] popupMenuScrollItemGradientLight = new Color[] { Color.FromArgb(238, 238, 238), Color.FromArgb(238, 238, 238), Color.FromArgb(238, 238, 238), SystemColors.Control, Color.White };
            private static Color[] popupMenuScrollItemHotTrackedBorder = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.ControlDark, Color.White };
            /// <summary>
            /// Hot-tracked scroll items use 247,247,238 across slots 0 to 2. The pressed arrays a
            /// few lines down use 240,240,230, so pressing darkens each fixed slot by 7 or 8 per
            /// channel. The ribbon group button hot-tracked and pressed dark gradients repeat these
            /// same numbers.
            /// </summary>
            private static Color[] popupMenuScrollItemHotTrackedGradientDark = new Color[] { Color.FromArgb(247, 247, 247), Color.FromArgb(247, 247, 247), Color.FromArgb(238, 238, 238), SystemColors.Highlight, Color.White };
            private static Color[] popupMenuScrollItemHotTrackedGradientLight = new Color[] { Color.FromArgb(247, 247, 247), Color.FromArgb(247, 247, 247), Color.FromArgb(238, 238, 238), SystemColors.Highlight, Color.White };
            private static Color[] popupMenuScrollItemPressedBorder = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.ControlDark, Color.White };
            private static Color[] popupMenuScrollItemPressedGradientDark = new Color[] { Color.FromArgb(240, 240, 240), Color.FromArgb(240, 240, 240), Color.FromArgb(230, 230, 230), SystemColors.Highlight, Color.White };
            private static Color[] popupMenuScrollItemPressedGradientLight = new Color[] { Color.FromArgb(240, 240, 240), Color.FromArgb(240, 240, 240), Color.FromArgb(230, 230, 230), SystemColors.Highlight, Color.White };
            private static Color[] popupMenuToolOpenForecolor = new Color[] { Color.FromArgb(68, 68, 68), Color.FromArgb(68, 68, 68), Color.FromArgb(38, 38, 38), SystemColors.HighlightText, Color.White };
            /// <summary>
            /// Both pressed gradient ends are opaque Black in slots 0 to 2 and Highlight in slot 3,
            /// so the two ends match in every slot.
            /// </summary>
            private static Color[] pressedGradientDark = new Color[] { Color.Black, Color.Black, Color.Black, SystemColors.Highlight, Color.White };
            private static Color[] pressedGradientLight = new Color[] { Color.Black, Color.Black, Color.Black, SystemColors.Highlight, Color.White };
            private static Color[] quickCustomizeForecolor = new Color[] { Color.FromArgb(68, 68, 68), Color.FromArgb(68, 68, 68), Color.FromArgb(38, 38, 38), SystemColors.ControlText, Color.White };
            private static Color[] quickCustomizeGradientDark = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Control, Color.White };
            private static Color[] quickCustomizeGradientLight = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Control, Color.White };
            /// <summary>
            /// The caption-area back colors, active, active 2 and inactive, all hold the same
            /// 255/246/229 values as the dock area, so switching between active and inactive does
            /// not change the background. The change shows only in the fore colors that follow.
            /// </summary>
            private static Color[] ribbonCaptionAreaActiveBackColor = new Color[] { Color.FromArgb(255, 255, 255), Color.FromArgb(246, 246, 246), Color.FromArgb(229, 229, 229), SystemColors.Control, Color.White };
            private static Color[] ribbonCaptionAreaActiveBackColor2 = new Color[] { Color.FromArgb(255, 255, 255), Color.FromArgb(246, 246, 246), Color.FromArgb(229, 229, 229), SystemColors.Control, Color.White };
            /// <summary>
            /// In both the active (119, 94, 119) and inactive (198, 171, 198) fore colors, slot 1
            /// is the darkest of the three fixed slots. For example, in slot 1 the inactive text
            /// moves from 94 to 171 gray, lighter by 77 per channel.
            /// </summary>
            private static Color[] ribbonCaptionAreaActiveForeColor = new Color[] { Color.FromArgb(119, 119, 119), Color.FromArgb(94, 94, 94), Color.FromArgb(119, 119, 119), SystemColors.ControlText, Color.White };
            private static Color[] ribbonCaptionAreaInactiveForeColor = new Color[] { Color.FromArgb(198, 198, 198), Color.FromArgb(171, 171, 171), Color.FromArgb(198, 198, 198), SystemColors.ControlText, Color.White };
            private static Color[] ribbonCaptionAreaInactiveBackColor = new Color[] { Color.FromArgb(255, 255, 255), Color.FromArgb(246, 246, 246), Color.FromArgb(229, 229, 229), SystemColors.Control, Color.White };
            /// <summary>
            /// The caption button hot-tracked and pressed colors are Transparent in slots 0 to 3,
            /// so only slot 4 paints these buttons with an opaque color.
            /// </summary>
            private static Color[] ribbonCaptionButtonHotTrackedGradientDark = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent, Color.White };
            private static Color[] ribbonCaptionButtonHotTrackedBorderColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent, Color.White };
            private static Color[] ribbonCaptionButtonPressedGradientDark = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent, Color.White };
            private static Color[] ribbonCaptionButtonPressedBorderColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent, Color.White };
            /// <summary>
            /// The fore color gets darker from slot 0 to slot 2 (93, 67, 66). In slot 3 it follows
            /// ControlText.
            /// </summary>
            private static Color[] ribbonGroupButtonForeColor = new Color[] { Color.FromArgb(93, 93, 93), Color.FromArgb(67, 67, 67), Color.FromArgb(66, 66, 66), SystemColors.ControlText, Color.White };
            private static Color[] ribbonGroupButtonBorderColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.ControlDark, Color.White };
            private static Color[] ribbonGroupButtonBorderColor2 = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.ControlLightLight, Color.White };
            /// <summary>
            /// Unlike most pairs here, the dark end is opaque (230, 250, 243) while the light end
            /// is Transparent in the fixed slots. The same holds for the hot-tracked and pressed
            /// pairs below. In slot 3 the dark and light ends are Control for the normal pair,
            /// while the hot-tracked and pressed dark ends take Highlight.
            /// </summary>
            private static Color[] ribbonGroupButtonGradientDark = new Color[] { Color.FromArgb(230, 230, 230), Color.FromArgb(250, 250, 250), Color.FromArgb(243, 243, 243), SystemColors.Control, Color.White };
            private static Color[] ribbonGroupButtonGradientLight = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Control, Color.White };
            private static Color[] ribbonGroupButtonHotTrackedBorderColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.HighlightText, Color.White };
            private static Color[] ribbonGroupButtonHotTrackedBorderColor2 = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.HighlightText, Color.White };
            private static Color[] ribbonGroupButtonHotTrackedGradientDark = new Color[] { Color.FromArgb(247, 247, 247), Color.FromArgb(247, 247, 247), Color.FromArgb(238, 238, 238), SystemColors.Highlight, Color.White };
            private static Color[] ribbonGroupButtonHotTrackedGradientLight = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Control, Color.White };
            private static Color[] ribbonGroupButtonPressedBorderColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.ControlDark, Color.White };
            private static Color[] ribbonGroupButtonPressedBorderColor2 = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.ControlDark, Color.White };
            private static Color[] ribbonGroupButtonPressedGradientDark = new Color[] { Color.FromArgb(240, 240, 240), Color.FromArgb(240, 240, 240), Color.FromArgb(230, 230, 230), SystemColors.Highlight, Color.White };
            private static Color[] ribbonGroupButtonPressedGradientLight = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Control, Color.White };
            /// <summary>
            /// The dark and light group separators both get lighter from slot 0 to slot 2: 229,
            /// 206, 182 for dark and 250, 241, 230 for light. In each slot the light value is above
            /// the dark one. Both use ControlDark in slot 3.
            /// </summary>
            private static Color[] ribbonGroupSeparatorDark = new Color[] { Color.FromArgb(229, 229, 229), Color.FromArgb(206, 206, 206), Color.FromArgb(182, 182, 182), SystemColors.ControlDark, Color.White };
            private static Color[] ribbonGroupSeparatorLight = new Color[] { Color.FromArgb(250, 250, 250), Color.FromArgb(241, 241, 241), Color.FromArgb(230, 230, 230), SystemColors.ControlDark, Color.White };
            private static Color[] ribbonQATBottomBackColor = new Color[] { Color.FromArgb(255, 255, 255), Color.FromArgb(246, 246, 246), Color.FromArgb(229, 229, 229), SystemColors.Control, Color.White };
            private static Color[] ribbonQATBottomBorderColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Control, Color.White };
            /// <summary>
            /// The QAT glyph dark color is 119 gray with ControlText in slot 3. The light glyph is
            /// Transparent through slot 3, so only the dark color shows there.
            /// </summary>
            private static Color[] ribbonQATGlyphDark = new Color[] { Color.FromArgb(119, 119, 119), Color.FromArgb(119, 119, 119), Color.FromArgb(119, 119, 119), SystemColors.ControlText, Color.White };
            private static Color[] ribbonQATGlyphLight = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent, Color.White };
            private static Color[] ribbonQATTopBackColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Control, Color.White };
            private static Color[] ribbonTabAreaBackColorGradientDark = new Color[] { Color.FromArgb(255, 255, 255), Color.FromArgb(250, 250, 250), Color.FromArgb(243, 243, 243), SystemColors.Control, Color.White };
            private static Color[] ribbonTabAreaBackColorGradientLight = new Color[] { Color.FromArgb(255, 255, 255), Color.FromArgb(250, 250, 250), Color.FromArgb(243, 243, 243), SystemColors.Control, Color.White };
            /// <summary>
            /// This is a single 131 gray across the fixed slots, with ControlLight in slot 3.
            /// </summary>
            private static Color[] roundedFormBorderOuterInactive = new Color[] { Color.FromArgb(131, 131, 131), Color.FromArgb(131, 131, 131), Color.FromArgb(131, 131, 131), SystemColors.ControlLight, Color.White };
            private static Color[] scrollbarBorderColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.ControlLight, Color.White };
            /// <summary>
            /// The scrollbar button fore color is 119, 94, 119, the same per-slot pattern as the
            /// active caption text. Slot 3 follows WindowText. The disabled form, 176,173,176, is
            /// the same in all three fixed slots.
            /// </summary>
            private static Color[] scrollbarButtonForeColor = new Color[] { Color.FromArgb(119, 119, 119), Color.FromArgb(94, 94, 94), Color.FromArgb(119, 119, 119), SystemColors.WindowText, Color.White };
            private static Color[] scrollbarButtonForeColorDisabled = new Color[] { Color.FromArgb(176, 173, 176), Color.FromArgb(176, 173, 176), Color.FromArgb(176, 173, 176), SystemColors.ControlDark, Color.White };
            /// <summary>
            /// The hot-tracked border is 171 in slot 0 and 119 in slots 1 and 2. The gradient ends
            /// differ only in slot 0, where dark is 240 and light is 255. In slots 1 and 2 both
            /// ends are 255, so there the fill is flat white.
            /// </summary>
            private static Color[] scrollbarButtonHotTrackedBorderColor = new Color[] { Color.FromArgb(171, 171, 171), Color.FromArgb(119, 119, 119), Color.FromArgb(119, 119, 119), SystemColors.ControlLight, Color.White };
            private static Color[] scrollbarButtonHotTrackedGradientDark = new Color[] { Color.FromArgb(240, 240, 240), Color.FromArgb(255, 255, 255), Color.FromArgb(255, 255, 255), SystemColors.Control, Color.White };
            private static Color[] scrollbarButtonHotTrackedGradientLight = new Color[] { Color.FromArgb(255, 255, 255), Color.FromArgb(255, 255, 255), Color.FromArgb(255, 255, 255), SystemColors.Control, Color.White };
            private static Color[] scrollbarButtonHotTrackedInnerBorderColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.MenuText, Color.White };
            private static Color[] scrollbarButtonPressedBorderColor = new Color[] { Color.FromArgb(119, 119, 119), Color.FromArgb(119, 119, 119), Color.FromArgb(119, 119, 119), SystemColors.ControlDark, Color.White };
            /// <summary>
            /// The pressed gradient ends agree in slots 0 and 1 (240, then 225). In slot 2 the dark
            /// end is 240 and the light end 225, so only that slot shows a gradient.
            /// </summary>
            private static Color[] scrollbarButtonPressedGradientDark = new Color[] { Color.FromArgb(240, 240, 240), Color.FromArgb(225, 225, 225), Color.FromArgb(240, 240, 240), SystemColors.Control, Color.White };
            private static Color[] scrollbarButtonPressedGradientLight = new Color[] { Color.FromArgb(240, 240, 240), Color.FromArgb(225, 225, 225), Color.FromArgb(225, 225, 225), SystemColors.Control, Color.White };
            private static Color[] scrollbarButtonPressedInnerBorderColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent, Color.White };
            /// <summary>
            /// The thumb border is 172 gray, and both thumb gradient ends are White in the fixed
            /// slots, so the thumb face is flat.
            /// </summary>
            private static Color[] scrollbarThumbBorderColor = new Color[] { Color.FromArgb(172, 172, 172), Color.FromArgb(172, 172, 172), Color.FromArgb(172, 172, 172), SystemColors.ControlText, Color.White };
            private static Color[] scrollbarThumbGradientDark = new Color[] { Color.White, Color.White, Color.White, SystemColors.Control, Color.White };
            private static Color[] scrollbarThumbGradientLight = new Color[] { Color.White, Color.White, Color.White, SystemColors.Control, Color.White };
            /// <summary>
            /// The track back color and both pressed track arrays hold identical values: 236, 215,
            /// 190, dropping by 21 and then 25 per channel across slots 0 to 2. Pressing the track
            /// therefore does not change its color.
            /// </summary>
            private static Color[] scrollBarTrackBackColor = new Color[] { Color.FromArgb(236, 236, 236), Color.FromArgb(215, 215, 215), Color.FromArgb(190, 190, 190), SystemColors.Control, Color.White };
            private static Color[] scrollBarTrackPressedGradientDark = new Color[] { Color.FromArgb(236, 236, 236), Color.FromArgb(215, 215, 215), Color.FromArgb(190, 190, 190), SystemColors.Control, Color.White };
            private static Color[] scrollBarTrackPressedGradientLight = new Color[] { Color.FromArgb(236, 236, 236), Color.FromArgb(215, 215, 215), Color.FromArgb(190, 190, 190), SystemColors.Control, Color.White };
            /// <summary>
            /// This dark separator uses 229, 206, 241 across slots 0 to 2 and ControlDark in slot
            /// 3. The light separator after it is Transparent in slot 3, so only the dark line
            /// appears in that slot.
            /// </summary>
            private static Color[] separatorDark = new Color[] { Color.FromArgb(229, 229, 229), Color.FromArgb(206, 206, 206), Color.FromArgb(241, 241, 241), SystemColors.ControlDark, Color.White };
            private static Color[] separatorLight = new Color[] { Color.FromArgb(250, 250, 250), Color.FromArgb(241, 241, 241), Color.FromArgb(230, 230, 230), Color.Transparent, Color.White };
            /// <summary>
            /// The tab border and the selected tab border on a later line hold the same values in
            /// every slot, so selecting a tab does not change its border color.
            /// </summary>
            private static Color[] tabBorderColor = new Color[] { Color.FromArgb(218, 218, 218), Color.FromArgb(206, 206, 206), Color.FromArgb(198, 198, 198), SystemColors.ControlDark, Color.White };
            /// <summary>
            /// The tab fore color is not ordered by brightness across slots: 96, then a lighter
            /// 118, then a darker 65.
            /// </summary>
            private static Color[] tabForeColor = new Color[] { Color.FromArgb(96, 96, 96), Color.FromArgb(118, 118, 118), Color.FromArgb(65, 65, 65), SystemColors.ControlText, Color.White };
            /// <summary>
            /// The two tab item separator arrays are identical: 225, 225, 171, with ControlDark in
            /// slot 3.
            /// </summary>
            private static Color[] tabItemSeparatorColor = new Color[] { Color.FromArgb(225, 225, 225), Color.FromArgb(225, 225, 225), Color.FromArgb(171, 171, 171), SystemColors.ControlDark, Color.White };
            private static Color[] tabItemSeparatorColor2 = new Color[] { Color.FromArgb(225, 225, 225), Color.FromArgb(225, 225, 225), Color.FromArgb(171, 171, 171), SystemColors.ControlDark, Color.White };
            /// <summary>
            /// The hot-tracked tab borders are Transparent through slot 3. The non-selected
            /// hot-tracked back color is Transparent in the fixed slots, with Highlight only in
            /// slot 3.
            /// </summary>
            private static Color[] tabHotTrackedBorderColor1 = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent, Color.White };
            private static Color[] tabHotTrackedBorderColor2 = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent, Color.White };
            private static Color[] tabNonSelectedHotTrackedBackColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Highlight, Color.White };
            /// <summary>
            /// These are the same 255/250/243 values as the ribbon tab area gradients, so in slots
            /// 0 to 2 the selected tab is the same color as the area around it.
            /// </summary>
            private static Color[] tabSelectedBackColor = new Color[] { Color.FromArgb(255, 255, 255), Color.FromArgb(250, 250, 250), Color.FromArgb(243, 243, 243), SystemColors.Control, Color.White };
            private static Color[] tabSelectedBorderColor = new Color[] { Color.FromArgb(218, 218, 218), Color.FromArgb(206, 206, 206), Color.FromArgb(198, 198, 198), SystemColors.ControlDark, Color.White };
            private static Color[] taskPaneActiveCaptionDark = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Control, Color.White };
            private static Color[] taskPaneActiveCaptionLight = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Control, Color.White };
            private static Color[] taskPaneBorder = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.ControlDark, Color.White };
            /// <summary>
            /// The task pane content and navigation areas use 255/245/228. That matches the
            /// floating toolbar arrays and is one step off the dock area's 255/246/229. For
            /// example, slot 1 is 245 here and 246 there.
            /// </summary>
            private static Color[] taskPaneContentArea = new Color[] { Color.FromArgb(255, 255, 255), Color.FromArgb(245, 245, 245), Color.FromArgb(228, 228, 228), SystemColors.Control, Color.White };
            private static Color[] taskPaneNavigationArea = new Color[] { Color.FromArgb(255, 255, 255), Color.FromArgb(245, 245, 245), Color.FromArgb(228, 228, 228), SystemColors.Control, Color.White };
            /// <summary>
            /// The task pane navigation separator is 226, 171, 171. Its light partner is
            /// Transparent through slot 3, so only the dark line is visible.
            /// </summary>
            private static Color[] taskPaneNavigationToolSeparatorDark = new Color[] { Color.FromArgb(226, 226, 226), Color.FromArgb(171, 171, 171), Color.FromArgb(171, 171, 171), SystemColors.ControlDark, Color.White };
            private static Color[] taskPaneNavigationToolSeparatorLight = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent, Color.White };
            /// <summary>
            /// The scroll button fill (253) and its border (172) match the pager button fill and
            /// the scrollbar thumb border respectively.
            /// </summary>
            private static Color[] taskPaneScrollButton = new Color[] { Color.FromArgb(253, 253, 253), Color.FromArgb(253, 253, 253), Color.FromArgb(253, 253, 253), SystemColors.Control, Color.White };
            private static Color[] taskPaneScrollButtonBorder = new Color[] { Color.FromArgb(172, 172, 172), Color.FromArgb(172, 172, 172), Color.FromArgb(172, 172, 172), SystemColors.ControlDark, Color.White };
            private static Color[] tearawayStrip = new Color[] { Color.FromArgb(238, 238, 238), Color.FromArgb(238, 238, 238), Color.FromArgb(238, 238, 238), SystemColors.Control, Color.White };
            private static Color[] toolbarCornerShadowDark = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Control, Color.White };
            private static Color[] toolbarCornerShadowLight = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Control, Color.White };
            private static Color[] toolbarCornerShadowMedium = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.Control, Color.White };
            private static Color[] toolbarGradientDark = new Color[] { Color.FromArgb(255, 255, 255), Color.FromArgb(246, 246, 246), Color.FromArgb(229, 229, 229), SystemColors.Control, Color.White };
            private static Color[] toolbarGradientLight = new Color[] { Color.FromArgb(255, 255, 255), Color.FromArgb(246, 246, 246), Color.FromArgb(229, 229, 229), SystemColors.Control, Color.White };
            /// <summary>
            /// The toolbar underline and the three tool border arrays are Transparent through slot
            /// 3. Tools therefore get no visible border in any slot but slot 4, whatever the mouse
            /// state.
            /// </summary>
            private static Color[] toolbarUnderline = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent, Color.White };
            private static Color[] toolBorder = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent, Color.White };
            private static Color[] toolBorderMouseDown = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent, Color.White };
            private static Color[] toolBorderHighlight = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent, Color.White };
            /// <summary>
            /// The tool fore colors repeat buttonForeColor's 68/68/38 split. The highlight and
            /// pressed variants hold exactly the same values, so hot-tracking or pressing a tool
            /// does not change its text color. The disabled color is 152 across slots 0 to 2, with
            /// GrayText in slot 3.
            /// </summary>
            private static Color[] toolDisabledForecolor = new Color[] { Color.FromArgb(152, 152, 152), Color.FromArgb(152, 152, 152), Color.FromArgb(152, 152, 152), SystemColors.GrayText, Color.White };
            private static Color[] toolForecolor = new Color[] { Color.FromArgb(68, 68, 68), Color.FromArgb(68, 68, 68), Color.FromArgb(38, 38, 38), SystemColors.ControlText, Color.White };
            private static Color[] toolHighlightForecolor = new Color[] { Color.FromArgb(68, 68, 68), Color.FromArgb(68, 68, 68), Color.FromArgb(38, 38, 38), SystemColors.ControlText, Color.White };
            private static Color[] toolHighlightPressedForecolor = new Color[] { Color.FromArgb(68, 68, 68), Color.FromArgb(68, 68, 68), Color.FromArgb(38, 38, 38), SystemColors.ControlText, Color.White };
            /// <summary>
            /// The tooltip uses a 190 gray border and 93 gray text on a White fill, since both
            /// gradient ends are White in the fixed slots. Slot 3 uses the Info and InfoText system
            /// colors.
            /// </summary>
            private static Color[] toolTipBorder = new Color[] { Color.FromArgb(190, 190, 190), Color.FromArgb(190, 190, 190), Color.FromArgb(190, 190, 190), SystemColors.InfoText, Color.White };
            private static Color[] toolTipForecolor = new Color[] { Color.FromArgb(93, 93, 93), Color.FromArgb(93, 93, 93), Color.FromArgb(93, 93, 93), SystemColors.InfoText, Color.White };
            private static Color[] toolTipGradientDark = new Color[] { Color.White, Color.White, Color.White, SystemColors.Info, Color.White };
            private static Color[] toolTipGradientLight = new Color[] { Color.White, Color.White, Color.White, SystemColors.Info, Color.White };
            /// <summary>
            /// The nav bar back color is 228 in slots 0 and 1 and drops to 201 in slot 2. Its fore
            /// colors follow the 68/68/38 split, and the pressed item fore color is 38 in every
            /// fixed slot.
            /// </summary>
            private static Color[] officeNavBarBackColor = new Color[] { Color.FromArgb(228, 228, 228), Color.FromArgb(228, 228, 228), Color.FromArgb(201, 201, 201), SystemColors.Control, Color.White };
            private static Color[] officeNavBarForeColor = new Color[] { Color.FromArgb(68, 68, 68), Color.FromArgb(68, 68, 68), Color.FromArgb(38, 38, 38), SystemColors.ControlText, Color.White };
            private static Color[] officeNavBarItemPressedForeColor = new Color[] { Color.FromArgb(38, 38, 38), Color.FromArgb(38, 38, 38), Color.FromArgb(38, 38, 38), SystemColors.ControlText, Color.White };
            /// <summary>
            /// The peek back color is opaque white in the fixed slots and SystemColors.Window in
            /// slot 3.
            /// </summary>
            private static Color[] officeNavBarPeekBackColor = new Color[] { Color.FromArgb(255, 255, 255), Color.FromArgb(255, 255, 255), Color.FromArgb(255, 255, 255), SystemColors.Window, Color.White };
            /// <summary>
            /// The officeNavBarMenu arrays follow the pattern above. Here the fourth slot holds the
            /// SystemColors value and the fifth is Color.White.
            /// </summary>
            private static Color[] officeNavBarMenuBackColor = new Color[] { Color.White, Color.White, Color.White, SystemColors.Menu, Color.White };
            /// <summary>
            /// This array uses Color.Black, a named color, rather than FromArgb(0, 0, 0). So ==
            /// comparisons against Color.Black succeed for these entries, but would fail for
            /// editorForeColor.
            /// </summary>
            private static Color[] officeNavBarMenuForeColor = new Color[] { Color.Black, Color.Black, Color.Black, SystemColors.MenuText, Color.White };
            /// <summary>
            /// The menu border is 198 gray, the same as popupMenuBorder in the fixed slots. Slot 3
            /// follows ActiveBorder instead of MenuText.
            /// </summary>
            private static Color[] officeNavBarMenuBorderColor = new Color[] { Color.FromArgb(198, 198, 198), Color.FromArgb(198, 198, 198), Color.FromArgb(198, 198, 198), SystemColors.ActiveBorder, Color.White };
            /// <summary>
            /// The separator is 224, 227, 230, a gray with a slight rise toward blue, with MenuText
            /// in slot 3.
            /// </summary>
            private static Color[] officeNavBarMenuSeparatorColor = new Color[] { Color.FromArgb(224, 227, 230), Color.FromArgb(224, 227, 230), Color.FromArgb(224, 227, 230), SystemColors.MenuText, Color.White };
            private static Color[] officeNavBarHotTrackedMenuItemForeColor = new Color[] { Color.Black, Color.Black, Color.Black, SystemColors.MenuText, Color.White };
            private static Color[] officeNavBarHotTrackedMenuItemBorderColor = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, SystemColors.ActiveBorder, Color.White };
            /// <summary>
            /// The last two entries are the reverse of every other per-element array here: slot 3
            /// is Color.White and slot 4 is Color.Transparent. The hot-tracked border is therefore
            /// opaque white in slot 3 and invisible in slot 4.
            /// </summary>
            private static Color[] officeNavBarHotTrackedMenuItemBorderColor2 = new Color[] { Color.Transparent, Color.Transparent, Color.Transparent, Color.White, Color.Transparent };
		}
	}
}
