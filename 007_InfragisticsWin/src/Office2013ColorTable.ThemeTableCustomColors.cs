/*
 * Builds one custom color scheme for the Office2013 theme tables from an existing scheme and a
 * blend color. The only method is an override that first hands the same three arguments to the
 * base class. Then, table by table, it stores the value AdjustColor returns into slot
 * customSchemeIndex. AdjustColor is given the whole table, the source index colorSchemeIndex and
 * blendColor. Only slots at customSchemeIndex are assigned, and each statement passes and assigns
 * just the one table it names, so the groups below pass no values to one another.
 */
using System.Drawing;

namespace Infragistics.Win
{
	using Infragistics.Shared;
	using System.Windows.Forms;

	public sealed partial class Office2013ColorTable : Infragistics.Win.MicrosoftColorTable
	{
		internal abstract partial class Office2013ThemeTableBase : ThemeTableBase
		{
			/// <summary>
			/// customSchemeIndex picks the slot that is filled and colorSchemeIndex is the scheme
			/// handed to AdjustColor as its source. blendColor is the same for every table. Neither
			/// index is range-checked in this method, so any bounds check rests on the tables'
			/// indexers and on AdjustColor. For example, arguments 7 and 1 store
			/// AdjustColor(ButtonForeColor, 1, blendColor) into ButtonForeColor[7], and the same
			/// pattern repeats for each table listed below.
			/// </summary>
			internal override void InitializeCustomColors(int customSchemeIndex, int colorSchemeIndex, Color blendColor)
			{
				// The base override runs first with the same arguments, so whatever tables it
				// fills are already set before the assignments below. If a table named below is
				// also written there, the later assignment here decides the final value of its
				// custom slot. If the base call throws, none of the lines below run.
				base.InitializeCustomColors(customSchemeIndex, colorSchemeIndex, blendColor);

				// Each statement evaluates the target table and customSchemeIndex, then calls
				// AdjustColor, and stores only after the call returns. So AdjustColor sees the
				// table as it stood before that line. With customSchemeIndex 5 and
				// colorSchemeIndex 2, ApplicationMenu2010NavigationMenuBorderColor[5] is replaced,
				// while slot 2 and every other slot of that table keep their values.
				ApplicationMenu2010NavigationMenuBorderColor[customSchemeIndex] = AdjustColor(ApplicationMenu2010NavigationMenuBorderColor, colorSchemeIndex, blendColor);
				ApplicationMenu2010ButtonBackColorGradientDark[customSchemeIndex] = AdjustColor(ApplicationMenu2010ButtonBackColorGradientDark, colorSchemeIndex, blendColor);
				ApplicationMenu2010ButtonBackColorGradientLight[customSchemeIndex] = AdjustColor(ApplicationMenu2010ButtonBackColorGradientLight, colorSchemeIndex, blendColor);
				ApplicationMenu2010ButtonHotTrackedBackColorGradientDark[customSchemeIndex] = AdjustColor(ApplicationMenu2010ButtonHotTrackedBackColorGradientDark, colorSchemeIndex, blendColor);
				ApplicationMenu2010ButtonHotTrackedBackColorGradientLight[customSchemeIndex] = AdjustColor(ApplicationMenu2010ButtonHotTrackedBackColorGradientLight, colorSchemeIndex, blendColor);
			
				// The numbered border-top tables and the Light/Dark area tables are each adjusted
				// by their own call with identical arguments apart from the table. Any relation
				// between the two ends of a gradient in the custom scheme therefore comes from
				// their source entries and AdjustColor, not from this method.
				ApplicationMenu2010BorderTopGradientLight1[customSchemeIndex] = AdjustColor(ApplicationMenu2010BorderTopGradientLight1, colorSchemeIndex, blendColor);
				ApplicationMenu2010BorderTopGradientDark1[customSchemeIndex] = AdjustColor(ApplicationMenu2010BorderTopGradientDark1, colorSchemeIndex, blendColor);
				ApplicationMenu2010BorderTopGradientLight2[customSchemeIndex] = AdjustColor(ApplicationMenu2010BorderTopGradientLight2, colorSchemeIndex, blendColor);
				ApplicationMenu2010BorderTopGradientDark2[customSchemeIndex] = AdjustColor(ApplicationMenu2010BorderTopGradientDark2, colorSchemeIndex, blendColor);
				ApplicationMenu2010NavigationAreaBackGroundGradientLight[customSchemeIndex] = AdjustColor(ApplicationMenu2010NavigationAreaBackGroundGradientLight, colorSchemeIndex, blendColor);
				ApplicationMenu2010NavigationAreaBackGroundGradientDark[customSchemeIndex] = AdjustColor(ApplicationMenu2010NavigationAreaBackGroundGradientDark, colorSchemeIndex, blendColor);
				ApplicationMenu2010ContentAreaBackGroundColor[customSchemeIndex] = AdjustColor(ApplicationMenu2010ContentAreaBackGroundColor, colorSchemeIndex, blendColor);
				ApplicationMenu2010NavigationAreaItemHotTrackBorderColor[customSchemeIndex] = AdjustColor(ApplicationMenu2010NavigationAreaItemHotTrackBorderColor, colorSchemeIndex, blendColor);
				ApplicationMenu2010NavigationAreaItemHotTrackColor[customSchemeIndex] = AdjustColor(ApplicationMenu2010NavigationAreaItemHotTrackColor, colorSchemeIndex, blendColor);
				ApplicationMenu2010NavigationAreaItemBackgroundColor[customSchemeIndex] = AdjustColor(ApplicationMenu2010NavigationAreaItemBackgroundColor, colorSchemeIndex, blendColor);
				ApplicationMenu2010NavigationAreaSelectedItemBorderColor[customSchemeIndex] = AdjustColor(ApplicationMenu2010NavigationAreaSelectedItemBorderColor, colorSchemeIndex, blendColor);
				ApplicationMenu2010NavigationAreaSelectedItemGradientDark[customSchemeIndex] = AdjustColor(ApplicationMenu2010NavigationAreaSelectedItemGradientDark, colorSchemeIndex, blendColor);
				ApplicationMenu2010NavigationAreaSelectedItemGradientLight[customSchemeIndex] = AdjustColor(ApplicationMenu2010NavigationAreaSelectedItemGradientLight, colorSchemeIndex, blendColor);
				// Fore colors go through the same AdjustColor call as back and border colors. This
				// method applies no separate rule for text colors, so nothing here distinguishes a
				// fore color from any other entry.
				ApplicationMenu2010NavigationAreaItemForeColor[customSchemeIndex] = AdjustColor(ApplicationMenu2010NavigationAreaItemForeColor, colorSchemeIndex, blendColor);
				ApplicationMenu2010NavigationAreaItemSelectedActiveForeColor[customSchemeIndex] = AdjustColor(ApplicationMenu2010NavigationAreaItemSelectedActiveForeColor, colorSchemeIndex, blendColor);
				ApplicationMenu2010NavigationAreaItemPressedBorderColor[customSchemeIndex] = AdjustColor(ApplicationMenu2010NavigationAreaItemPressedBorderColor, colorSchemeIndex, blendColor);
				ApplicationMenu2010NavigationAreaItemPressedBackgroundColor[customSchemeIndex] = AdjustColor(ApplicationMenu2010NavigationAreaItemPressedBackgroundColor, colorSchemeIndex, blendColor);
				ApplicationMenu2010NavigationAreaItemSelectedForeColor[customSchemeIndex] = AdjustColor(ApplicationMenu2010NavigationAreaItemSelectedForeColor, colorSchemeIndex, blendColor);
				ApplicationMenu2010HeaderBackColor[customSchemeIndex] = AdjustColor(ApplicationMenu2010HeaderBackColor, colorSchemeIndex, blendColor);
				ApplicationMenu2010HeaderBorderColor[customSchemeIndex] = AdjustColor(ApplicationMenu2010HeaderBorderColor, colorSchemeIndex, blendColor);
				ApplicationMenu2010MenuSeparatorBackColor[customSchemeIndex] = AdjustColor(ApplicationMenu2010MenuSeparatorBackColor, colorSchemeIndex, blendColor);
				ApplicationMenu2010MenuSeparatorForeColor[customSchemeIndex] = AdjustColor(ApplicationMenu2010MenuSeparatorForeColor, colorSchemeIndex, blendColor);
				// The pressed and hot-track glow tables are set independently of the normal button
				// tables. No line copies one table's new custom slot into another, and each call
				// is given only its own table.
				ApplicationMenu2010ButtonPressedGradientDark[customSchemeIndex] = AdjustColor(ApplicationMenu2010ButtonPressedGradientDark, colorSchemeIndex, blendColor);
				ApplicationMenu2010ButtonPressedGradientLight[customSchemeIndex] = AdjustColor(ApplicationMenu2010ButtonPressedGradientLight, colorSchemeIndex, blendColor);
				ApplicationMenu2010ButtonHotTrackPressedGlow[customSchemeIndex] = AdjustColor(ApplicationMenu2010ButtonHotTrackPressedGlow, colorSchemeIndex, blendColor);

				// A table with no line in this method keeps whatever its customSchemeIndex slot
				// held after the base call. A new table added to the theme therefore needs a
				// matching line in the right group here, unless the base class fills it.
				ButtonBackColor[customSchemeIndex] = AdjustColor(ButtonBackColor, colorSchemeIndex, blendColor);
				ButtonCheckedBorderColor[customSchemeIndex] = AdjustColor(ButtonCheckedBorderColor, colorSchemeIndex, blendColor);
				ButtonCheckedGradientDark[customSchemeIndex] = AdjustColor(ButtonCheckedGradientDark, colorSchemeIndex, blendColor);
				ButtonCheckedGradientLight[customSchemeIndex] = AdjustColor(ButtonCheckedGradientLight, colorSchemeIndex, blendColor);
				ButtonForeColor[customSchemeIndex] = AdjustColor(ButtonForeColor, colorSchemeIndex, blendColor);
				// ButtonForeColorDisabled is adjusted from its own table, not computed from the
				// freshly adjusted ButtonForeColor. Changing the source entry of one of these two
				// tables does not, through this method, change the custom result of the other.
				ButtonForeColorDisabled[customSchemeIndex] = AdjustColor(ButtonForeColorDisabled, colorSchemeIndex, blendColor);
				ButtonGroupBorderColor[customSchemeIndex] = AdjustColor(ButtonGroupBorderColor, colorSchemeIndex, blendColor);
				ButtonGroupGradientDark[customSchemeIndex] = AdjustColor(ButtonGroupGradientDark, colorSchemeIndex, blendColor);
				ButtonGroupGradientLight[customSchemeIndex] = AdjustColor(ButtonGroupGradientLight, colorSchemeIndex, blendColor);
				ButtonGroupSeparatorDark[customSchemeIndex] = AdjustColor(ButtonGroupSeparatorDark, colorSchemeIndex, blendColor);
				ButtonGroupSeparatorLight[customSchemeIndex] = AdjustColor(ButtonGroupSeparatorLight, colorSchemeIndex, blendColor);
				ButtonHighlightBorderColor[customSchemeIndex] = AdjustColor(ButtonHighlightBorderColor, colorSchemeIndex, blendColor);
				ButtonHighlightBorderInner[customSchemeIndex] = AdjustColor(ButtonHighlightBorderInner, colorSchemeIndex, blendColor);
				ButtonHighlightCheckedBorderColor[customSchemeIndex] = AdjustColor(ButtonHighlightCheckedBorderColor, colorSchemeIndex, blendColor);
				ButtonHighlightCheckedBorderInner[customSchemeIndex] = AdjustColor(ButtonHighlightCheckedBorderInner, colorSchemeIndex, blendColor);
				ButtonHighlightCheckedGradientDark[customSchemeIndex] = AdjustColor(ButtonHighlightCheckedGradientDark, colorSchemeIndex, blendColor);
				ButtonHighlightCheckedGradientLight[customSchemeIndex] = AdjustColor(ButtonHighlightCheckedGradientLight, colorSchemeIndex, blendColor);
				ButtonHighlightGradientDark[customSchemeIndex] = AdjustColor(ButtonHighlightGradientDark, colorSchemeIndex, blendColor);
				ButtonHighlightGradientLight[customSchemeIndex] = AdjustColor(ButtonHighlightGradientLight, colorSchemeIndex, blendColor);
				ButtonHighlightLightenColor[customSchemeIndex] = AdjustColor(ButtonHighlightLightenColor, colorSchemeIndex, blendColor);
				ButtonPressedBorderColor[customSchemeIndex] = AdjustColor(ButtonPressedBorderColor, colorSchemeIndex, blendColor);
				ButtonPressedBorderInner[customSchemeIndex] = AdjustColor(ButtonPressedBorderInner, colorSchemeIndex, blendColor);
				ButtonPressedGradientDark[customSchemeIndex] = AdjustColor(ButtonPressedGradientDark, colorSchemeIndex, blendColor);
				ButtonPressedGradientLight[customSchemeIndex] = AdjustColor(ButtonPressedGradientLight, colorSchemeIndex, blendColor);
                // These three glow tables come after the pressed gradients but take no value set
                // earlier in this method. Their position in the list changes only the order of the
                // AdjustColor calls, not the arguments each one receives.
                ButtonHighlightGlow[customSchemeIndex] = AdjustColor(ButtonHighlightGlow, colorSchemeIndex, blendColor);
                ButtonHighlightCheckedGlow[customSchemeIndex] = AdjustColor(ButtonHighlightCheckedGlow, colorSchemeIndex, blendColor);
                ButtonCheckedGlow[customSchemeIndex] = AdjustColor(ButtonCheckedGlow, colorSchemeIndex, blendColor);

				// Each line passes blendColor by value, and System.Drawing.Color is a struct. So
				// each call gets its own copy, and AdjustColor cannot change the blend that later
				// lines see through this parameter.
				ContextMenuImageBackColor[customSchemeIndex] = AdjustColor(ContextMenuImageBackColor, colorSchemeIndex, blendColor);
				ContextMenuImageBorderColor[customSchemeIndex] = AdjustColor(ContextMenuImageBorderColor, colorSchemeIndex, blendColor);

				// Every editor table, including the disabled back and fore colors, uses the same
				// colorSchemeIndex and blendColor. Through this method, a custom scheme cannot
				// take its editor colors from one source scheme and its button colors from
				// another.
				EditorActiveBackColor[customSchemeIndex] = AdjustColor(EditorActiveBackColor, colorSchemeIndex, blendColor);
				EditorBackColor[customSchemeIndex] = AdjustColor(EditorBackColor, colorSchemeIndex, blendColor);
				EditorBackColorDisabled[customSchemeIndex] = AdjustColor(EditorBackColorDisabled, colorSchemeIndex, blendColor);
				EditorButtonActiveBorder[customSchemeIndex] = AdjustColor(EditorButtonActiveBorder, colorSchemeIndex, blendColor);
				EditorButtonActiveGradientDark[customSchemeIndex] = AdjustColor(EditorButtonActiveGradientDark, colorSchemeIndex, blendColor);
				EditorButtonActiveGradientLight[customSchemeIndex] = AdjustColor(EditorButtonActiveGradientLight, colorSchemeIndex, blendColor);
				EditorButtonHotTrackEditorBorder[customSchemeIndex] = AdjustColor(EditorButtonHotTrackEditorBorder, colorSchemeIndex, blendColor);
				EditorButtonHotTrackEditorGradientDark[customSchemeIndex] = AdjustColor(EditorButtonHotTrackEditorGradientDark, colorSchemeIndex, blendColor);
				EditorButtonHotTrackEditorGradientLight[customSchemeIndex] = AdjustColor(EditorButtonHotTrackEditorGradientLight, colorSchemeIndex, blendColor);
				EditorButtonPressedBorder[customSchemeIndex] = AdjustColor(EditorButtonPressedBorder, colorSchemeIndex, blendColor);
				EditorButtonPressedGradientDark[customSchemeIndex] = AdjustColor(EditorButtonPressedGradientDark, colorSchemeIndex, blendColor);
				EditorButtonPressedGradientLight[customSchemeIndex] = AdjustColor(EditorButtonPressedGradientLight, colorSchemeIndex, blendColor);
				EditorBorder[customSchemeIndex] = AdjustColor(EditorBorder, colorSchemeIndex, blendColor);
				EditorDropDownButtonArrow[customSchemeIndex] = AdjustColor(EditorDropDownButtonArrow, colorSchemeIndex, blendColor);
				EditorForeColor[customSchemeIndex] = AdjustColor(EditorForeColor, colorSchemeIndex, blendColor);
				EditorForeColorDisabled[customSchemeIndex] = AdjustColor(EditorForeColorDisabled, colorSchemeIndex, blendColor);
				// With customSchemeIndex 4 and colorSchemeIndex 0,
				// EditorButtonPressedBorderInner[4] receives
				// AdjustColor(EditorButtonPressedBorderInner, 0, blendColor). Slot 0 of that table
				// is left as it was, so the source scheme stays available for later calls.
				EditorButtonPressedBorderInner[customSchemeIndex] = AdjustColor(EditorButtonPressedBorderInner, colorSchemeIndex, blendColor);
				EditorButtonActiveBorderInner[customSchemeIndex] = AdjustColor(EditorButtonActiveBorderInner, colorSchemeIndex, blendColor);

				// Nothing in this method catches an exception or restores earlier values. If
				// AdjustColor throws on one of these gallery tables, the method stops at that
				// line. The custom slots of all earlier tables, including those filled by the base
				// call, stay replaced, and those of the later tables stay as they were.
				GalleryPreview[customSchemeIndex] = AdjustColor(GalleryPreview, colorSchemeIndex, blendColor);
				GalleryPreviewBorderColor[customSchemeIndex] = AdjustColor(GalleryPreviewBorderColor, colorSchemeIndex, blendColor);
				GalleryPreviewButtonAreaGradientDark[customSchemeIndex] = AdjustColor(GalleryPreviewButtonAreaGradientDark, colorSchemeIndex, blendColor);
				GalleryPreviewButtonAreaGradientLight[customSchemeIndex] = AdjustColor(GalleryPreviewButtonAreaGradientLight, colorSchemeIndex, blendColor);
				GalleryPreviewButtonBorderColor[customSchemeIndex] = AdjustColor(GalleryPreviewButtonBorderColor, colorSchemeIndex, blendColor);
				GalleryPreviewButtonDisabled[customSchemeIndex] = AdjustColor(GalleryPreviewButtonDisabled, colorSchemeIndex, blendColor);
				GalleryPreviewButtonDisabledBorderColor[customSchemeIndex] = AdjustColor(GalleryPreviewButtonDisabledBorderColor, colorSchemeIndex, blendColor);
				GalleryPreviewButtonDisabledForeColor[customSchemeIndex] = AdjustColor(GalleryPreviewButtonDisabledForeColor, colorSchemeIndex, blendColor);
				// Tables ending in 2 are separate members with their own lines. Nothing in this
				// method links a numbered table to its unnumbered partner, so each has to be
				// listed on its own.
				GalleryPreviewButtonDisabledForeColor2[customSchemeIndex] = AdjustColor(GalleryPreviewButtonDisabledForeColor2, colorSchemeIndex, blendColor);
				GalleryPreviewButtonForeColor[customSchemeIndex] = AdjustColor(GalleryPreviewButtonForeColor, colorSchemeIndex, blendColor);
				GalleryPreviewButtonForeColor2[customSchemeIndex] = AdjustColor(GalleryPreviewButtonForeColor2, colorSchemeIndex, blendColor);
				GalleryPreviewButtonGradientDark[customSchemeIndex] = AdjustColor(GalleryPreviewButtonGradientDark, colorSchemeIndex, blendColor);
				GalleryPreviewButtonGradientLight[customSchemeIndex] = AdjustColor(GalleryPreviewButtonGradientLight, colorSchemeIndex, blendColor);
				GalleryPreviewButtonHotTrackedBorderColor[customSchemeIndex] = AdjustColor(GalleryPreviewButtonHotTrackedBorderColor, colorSchemeIndex, blendColor);
				GalleryPreviewButtonHotTrackedForeColor[customSchemeIndex] = AdjustColor(GalleryPreviewButtonHotTrackedForeColor, colorSchemeIndex, blendColor);
				GalleryPreviewButtonHotTrackedGradientDark[customSchemeIndex] = AdjustColor(GalleryPreviewButtonHotTrackedGradientDark, colorSchemeIndex, blendColor);
				GalleryPreviewButtonHotTrackedGradientLight[customSchemeIndex] = AdjustColor(GalleryPreviewButtonHotTrackedGradientLight, colorSchemeIndex, blendColor);
				GalleryPreviewButtonPressedBorderColor[customSchemeIndex] = AdjustColor(GalleryPreviewButtonPressedBorderColor, colorSchemeIndex, blendColor);
				GalleryPreviewButtonPressedForeColor2[customSchemeIndex] = AdjustColor(GalleryPreviewButtonPressedForeColor2, colorSchemeIndex, blendColor);
				GalleryPreviewButtonPressedGradientDark[customSchemeIndex] = AdjustColor(GalleryPreviewButtonPressedGradientDark, colorSchemeIndex, blendColor);
				GalleryPreviewButtonPressedGradientLight[customSchemeIndex] = AdjustColor(GalleryPreviewButtonPressedGradientLight, colorSchemeIndex, blendColor);
				GalleryPreviewButtonToolInactive[customSchemeIndex] = AdjustColor(GalleryPreviewButtonToolInactive, colorSchemeIndex, blendColor);
				GalleryPreviewButtonSelectedBorderColor[customSchemeIndex] = AdjustColor(GalleryPreviewButtonSelectedBorderColor, colorSchemeIndex, blendColor);
				GalleryPreviewButtonSelectedBorderColor2[customSchemeIndex] = AdjustColor(GalleryPreviewButtonSelectedBorderColor2, colorSchemeIndex, blendColor);

				// The group caption fore color is the only table in its group. Like the rest, it
				// gets just its customSchemeIndex slot written.
				GroupCaptionForeColor[customSchemeIndex] = AdjustColor(GroupCaptionForeColor, colorSchemeIndex, blendColor);

				// The key-tip back and fore colors are derived by two independent calls with the
				// same scheme and blend. Any contrast between them in the custom scheme follows
				// from their source entries and AdjustColor.
				KeyTipBackColor[customSchemeIndex] = AdjustColor(KeyTipBackColor, colorSchemeIndex, blendColor);
				KeyTipForeColor[customSchemeIndex] = AdjustColor(KeyTipForeColor, colorSchemeIndex, blendColor);

				// When customSchemeIndex equals colorSchemeIndex, say both are 6,
				// MenuHeaderBorderColor[6] is read by AdjustColor in its current state and then
				// overwritten with the result. Running the method again with the same indexes
				// would therefore hand AdjustColor an already adjusted value.
				MenuHeaderBackColor[customSchemeIndex] = AdjustColor(MenuHeaderBackColor, colorSchemeIndex, blendColor);
				MenuHeaderBorderColor[customSchemeIndex] = AdjustColor(MenuHeaderBorderColor, colorSchemeIndex, blendColor);
				MenuHeaderBorderColor2[customSchemeIndex] = AdjustColor(MenuHeaderBorderColor2, colorSchemeIndex, blendColor);
				MenuHeaderForeColor[customSchemeIndex] = AdjustColor(MenuHeaderForeColor, colorSchemeIndex, blendColor);
				MenuIconAreaBorderColor[customSchemeIndex] = AdjustColor(MenuIconAreaBorderColor, colorSchemeIndex, blendColor);
				MenuItemForeColor[customSchemeIndex] = AdjustColor(MenuItemForeColor, colorSchemeIndex, blendColor);
				// MenuItemForeColorDisabled comes from its own table's entries, not from the
				// adjusted MenuItemForeColor set on the previous line.
				MenuItemForeColorDisabled[customSchemeIndex] = AdjustColor(MenuItemForeColorDisabled, colorSchemeIndex, blendColor);

				// The pager button tables hold border, dark and light entries for the normal,
				// hot-tracked and pressed states. Each entry is a separate call, so keeping the
				// three states apart in the custom scheme depends on their source entries.
				PagerButtonBorderColor[customSchemeIndex] = AdjustColor(PagerButtonBorderColor, colorSchemeIndex, blendColor);
				PagerButtonGradientDark[customSchemeIndex] = AdjustColor(PagerButtonGradientDark, colorSchemeIndex, blendColor);
				PagerButtonGradientLight[customSchemeIndex] = AdjustColor(PagerButtonGradientLight, colorSchemeIndex, blendColor);
				PagerButtonHotTrackedBorderColor[customSchemeIndex] = AdjustColor(PagerButtonHotTrackedBorderColor, colorSchemeIndex, blendColor);
				PagerButtonHotTrackedGradientDark[customSchemeIndex] = AdjustColor(PagerButtonHotTrackedGradientDark, colorSchemeIndex, blendColor);
				PagerButtonHotTrackedGradientLight[customSchemeIndex] = AdjustColor(PagerButtonHotTrackedGradientLight, colorSchemeIndex, blendColor);
				PagerButtonPressedBorderColor[customSchemeIndex] = AdjustColor(PagerButtonPressedBorderColor, colorSchemeIndex, blendColor);
				PagerButtonPressedGradientDark[customSchemeIndex] = AdjustColor(PagerButtonPressedGradientDark, colorSchemeIndex, blendColor);
				PagerButtonPressedGradientLight[customSchemeIndex] = AdjustColor(PagerButtonPressedGradientLight, colorSchemeIndex, blendColor);
				// The hot-track inner border table closes the pager group. It is handled exactly
				// like the tables before it, with no use of their new values.
				PagerButtonHotTrackBorderInner[customSchemeIndex] = AdjustColor(PagerButtonHotTrackBorderInner, colorSchemeIndex, blendColor);

				// The popup gallery tables run from the control border through the filter bar,
				// group area and header, items and preview area to the resize handle. Each table
				// is read only through its own AdjustColor call.
				PopupGalleryControlBorderColor[customSchemeIndex] = AdjustColor(PopupGalleryControlBorderColor,colorSchemeIndex, blendColor);
				PopupGalleryFilterBarBorderColor[customSchemeIndex] = AdjustColor(PopupGalleryFilterBarBorderColor, colorSchemeIndex, blendColor);
				PopupGalleryFilterBarForeColor[customSchemeIndex] = AdjustColor(PopupGalleryFilterBarForeColor, colorSchemeIndex, blendColor);
				PopupGalleryFilterBarGradientDark[customSchemeIndex] = AdjustColor(PopupGalleryFilterBarGradientDark, colorSchemeIndex, blendColor);
				PopupGalleryFilterBarGradientLight[customSchemeIndex] = AdjustColor(PopupGalleryFilterBarGradientLight, colorSchemeIndex, blendColor);
				PopupGalleryFilterBarHotTrackedForeColor[customSchemeIndex] = AdjustColor(PopupGalleryFilterBarHotTrackedForeColor, colorSchemeIndex, blendColor);
				PopupGalleryGroupAreaBackColor[customSchemeIndex] = AdjustColor(PopupGalleryGroupAreaBackColor, colorSchemeIndex, blendColor);
				PopupGalleryGroupHeaderBackColor[customSchemeIndex] = AdjustColor(PopupGalleryGroupHeaderBackColor, colorSchemeIndex, blendColor);
				PopupGalleryGroupHeaderBorderColor[customSchemeIndex] = AdjustColor(PopupGalleryGroupHeaderBorderColor, colorSchemeIndex, blendColor);
				PopupGalleryGroupHeaderBorderColor2[customSchemeIndex] = AdjustColor(PopupGalleryGroupHeaderBorderColor2, colorSchemeIndex, blendColor);
				PopupGalleryGroupHeaderForeColor[customSchemeIndex] = AdjustColor(PopupGalleryGroupHeaderForeColor, colorSchemeIndex, blendColor);
				PopupGalleryItemForeColor[customSchemeIndex] = AdjustColor(PopupGalleryItemForeColor, colorSchemeIndex, blendColor);
				PopupGalleryItemHotTrackedBorderColor[customSchemeIndex] = AdjustColor(PopupGalleryItemHotTrackedBorderColor, colorSchemeIndex, blendColor);
				PopupGalleryItemHotTrackedGradientDark[customSchemeIndex] = AdjustColor(PopupGalleryItemHotTrackedGradientDark, colorSchemeIndex, blendColor);
				PopupGalleryItemHotTrackedGradientLight[customSchemeIndex] = AdjustColor(PopupGalleryItemHotTrackedGradientLight, colorSchemeIndex, blendColor);
				// The hot-tracked-selected item tables are not built from the hot-tracked and
				// selected tables above. They are a third, independent set adjusted from their own
				// entries.
				PopupGalleryItemHotTrackedSelectedBorderColor[customSchemeIndex] = AdjustColor(PopupGalleryItemHotTrackedSelectedBorderColor, colorSchemeIndex, blendColor);
				PopupGalleryItemHotTrackedSelectedGradientDark[customSchemeIndex] = AdjustColor(PopupGalleryItemHotTrackedSelectedGradientDark, colorSchemeIndex, blendColor);
				PopupGalleryItemHotTrackedSelectedGradientLight[customSchemeIndex] = AdjustColor(PopupGalleryItemHotTrackedSelectedGradientLight, colorSchemeIndex, blendColor);
				PopupGalleryItemPressedBorderColor[customSchemeIndex] = AdjustColor(PopupGalleryItemPressedBorderColor, colorSchemeIndex, blendColor);
				PopupGalleryItemPressedGradientDark[customSchemeIndex] = AdjustColor(PopupGalleryItemPressedGradientDark, colorSchemeIndex, blendColor);
				PopupGalleryItemPressedGradientLight[customSchemeIndex] = AdjustColor(PopupGalleryItemPressedGradientLight, colorSchemeIndex, blendColor);
				PopupGalleryItemSelectedBorderColor[customSchemeIndex] = AdjustColor(PopupGalleryItemSelectedBorderColor, colorSchemeIndex, blendColor);
				PopupGalleryItemSelectedGradientDark[customSchemeIndex] = AdjustColor(PopupGalleryItemSelectedGradientDark, colorSchemeIndex, blendColor);
				PopupGalleryItemSelectedGradientLight[customSchemeIndex] = AdjustColor(PopupGalleryItemSelectedGradientLight, colorSchemeIndex, blendColor);
				// The preview item area back color and its hot-tracked variant are separate
				// tables. The hot-tracked one is not derived from the normal one here.
				PopupGalleryPreviewItemAreaBackColor[customSchemeIndex] = AdjustColor(PopupGalleryPreviewItemAreaBackColor, colorSchemeIndex, blendColor);
				PopupGalleryPreviewItemAreaHotTrackedBackColor[customSchemeIndex] = AdjustColor(PopupGalleryPreviewItemAreaHotTrackedBackColor, colorSchemeIndex, blendColor);
				PopupGalleryResizeHandleBorderColor[customSchemeIndex] = AdjustColor(PopupGalleryResizeHandleBorderColor, colorSchemeIndex, blendColor);
				PopupGalleryResizeHandleGradientDark[customSchemeIndex] = AdjustColor(PopupGalleryResizeHandleGradientDark, colorSchemeIndex, blendColor);
				PopupGalleryResizeHandleGradientLight[customSchemeIndex] = AdjustColor(PopupGalleryResizeHandleGradientLight, colorSchemeIndex, blendColor);

				// The popup menu scroll-item tables list border, dark and light entries for the
				// normal, hot-tracked and pressed states. The order only aids reading, because
				// each line stands on its own.
				PopupMenuScrollItemBorder[customSchemeIndex] = AdjustColor(PopupMenuScrollItemBorder, colorSchemeIndex, blendColor);
				PopupMenuScrollItemGradientDark[customSchemeIndex] = AdjustColor(PopupMenuScrollItemGradientDark, colorSchemeIndex, blendColor);
				PopupMenuScrollItemGradientLight[customSchemeIndex] = AdjustColor(PopupMenuScrollItemGradientLight, colorSchemeIndex, blendColor);
				PopupMenuScrollItemHotTrackedBorder[customSchemeIndex] = AdjustColor(PopupMenuScrollItemHotTrackedBorder, colorSchemeIndex, blendColor);
				PopupMenuScrollItemHotTrackedGradientDark[customSchemeIndex] = AdjustColor(PopupMenuScrollItemHotTrackedGradientDark, colorSchemeIndex, blendColor);
				PopupMenuScrollItemHotTrackedGradientLight[customSchemeIndex] = AdjustColor(PopupMenuScrollItemHotTrackedGradientLight, colorSchemeIndex, blendColor);
				PopupMenuScrollItemPressedBorder[customSchemeIndex] = AdjustColor(PopupMenuScrollItemPressedBorder, colorSchemeIndex, blendColor);
				PopupMenuScrollItemPressedGradientDark[customSchemeIndex] = AdjustColor(PopupMenuScrollItemPressedGradientDark, colorSchemeIndex, blendColor);
				PopupMenuScrollItemPressedGradientLight[customSchemeIndex] = AdjustColor(PopupMenuScrollItemPressedGradientLight, colorSchemeIndex, blendColor);
			
				// The active and inactive caption area tables are separate, but both take the one
				// colorSchemeIndex and blendColor. The method has no way to give the inactive
				// state a different source scheme or blend.
				RibbonCaptionAreaActiveBackColor[customSchemeIndex] = AdjustColor(RibbonCaptionAreaActiveBackColor, colorSchemeIndex, blendColor);
				RibbonCaptionAreaActiveBackColor2[customSchemeIndex] = AdjustColor(RibbonCaptionAreaActiveBackColor2, colorSchemeIndex, blendColor);
				RibbonCaptionAreaInactiveBackColor[customSchemeIndex] = AdjustColor(RibbonCaptionAreaInactiveBackColor, colorSchemeIndex, blendColor);
				RibbonCaptionAreaActiveForeColor[customSchemeIndex] = AdjustColor(RibbonCaptionAreaActiveForeColor, colorSchemeIndex, blendColor);
				RibbonCaptionAreaInactiveForeColor[customSchemeIndex] = AdjustColor(RibbonCaptionAreaInactiveForeColor, colorSchemeIndex, blendColor);
				// The ribbon group button tables mirror the button groups above: border, a second
				// border, fore color and gradient ends for the normal, hot-tracked and pressed
				// states. Each table gets its own call.
				RibbonGroupButtonBorderColor[customSchemeIndex] = AdjustColor(RibbonGroupButtonBorderColor, colorSchemeIndex, blendColor);
				RibbonGroupButtonBorderColor2[customSchemeIndex] = AdjustColor(RibbonGroupButtonBorderColor2, colorSchemeIndex, blendColor);
				RibbonGroupButtonForeColor[customSchemeIndex] = AdjustColor(RibbonGroupButtonForeColor, colorSchemeIndex, blendColor);
				RibbonGroupButtonGradientDark[customSchemeIndex] = AdjustColor(RibbonGroupButtonGradientDark, colorSchemeIndex, blendColor);
				RibbonGroupButtonGradientLight[customSchemeIndex] = AdjustColor(RibbonGroupButtonGradientLight, colorSchemeIndex, blendColor);
				RibbonGroupButtonHotTrackedBorderColor[customSchemeIndex] = AdjustColor(RibbonGroupButtonHotTrackedBorderColor, colorSchemeIndex, blendColor);
				RibbonGroupButtonHotTrackedBorderColor2[customSchemeIndex] = AdjustColor(RibbonGroupButtonHotTrackedBorderColor2, colorSchemeIndex, blendColor);
				RibbonGroupButtonHotTrackedGradientDark[customSchemeIndex] = AdjustColor(RibbonGroupButtonHotTrackedGradientDark, colorSchemeIndex, blendColor);
				RibbonGroupButtonHotTrackedGradientLight[customSchemeIndex] = AdjustColor(RibbonGroupButtonHotTrackedGradientLight, colorSchemeIndex, blendColor);
				RibbonGroupButtonPressedBorderColor[customSchemeIndex] = AdjustColor(RibbonGroupButtonPressedBorderColor, colorSchemeIndex, blendColor);
				RibbonGroupButtonPressedBorderColor2[customSchemeIndex] = AdjustColor(RibbonGroupButtonPressedBorderColor2, colorSchemeIndex, blendColor);
				RibbonGroupButtonPressedGradientDark[customSchemeIndex] = AdjustColor(RibbonGroupButtonPressedGradientDark, colorSchemeIndex, blendColor);
				RibbonGroupButtonPressedGradientLight[customSchemeIndex] = AdjustColor(RibbonGroupButtonPressedGradientLight, colorSchemeIndex, blendColor);
				RibbonGroupDropDownBorderColor[customSchemeIndex] = AdjustColor(RibbonGroupDropDownBorderColor, colorSchemeIndex, blendColor);
				RibbonGroupDropDownGradientDark[customSchemeIndex] = AdjustColor(RibbonGroupDropDownGradientDark, colorSchemeIndex, blendColor);
				RibbonGroupDropDownGradientLight[customSchemeIndex] = AdjustColor(RibbonGroupDropDownGradientLight, colorSchemeIndex, blendColor);
				RibbonGroupSeparatorDark[customSchemeIndex] = AdjustColor(RibbonGroupSeparatorDark, colorSchemeIndex, blendColor);
				RibbonGroupSeparatorLight[customSchemeIndex] = AdjustColor(RibbonGroupSeparatorLight, colorSchemeIndex, blendColor);
				RibbonGroupSeparatorBorderColor[customSchemeIndex] = AdjustColor(RibbonGroupSeparatorBorderColor, colorSchemeIndex, blendColor);
				// The RibbonQAT tables, including the two glyph tables, are written like the color
				// tables around them. AdjustColor's return value goes straight into the slot, with
				// no clamping or check in this method.
				RibbonQATBottomBackColor[customSchemeIndex] = AdjustColor(RibbonQATBottomBackColor, colorSchemeIndex, blendColor);
				RibbonQATBottomBorderColor[customSchemeIndex] = AdjustColor(RibbonQATBottomBorderColor, colorSchemeIndex, blendColor);
				RibbonQATGlyphDark[customSchemeIndex] = AdjustColor(RibbonQATGlyphDark, colorSchemeIndex, blendColor);
				RibbonQATGlyphLight[customSchemeIndex] = AdjustColor(RibbonQATGlyphLight, colorSchemeIndex, blendColor);
				RibbonQATTopBackColor[customSchemeIndex] = AdjustColor(RibbonQATTopBackColor, colorSchemeIndex, blendColor);
				RibbonTabAreaBackColorGradientDark[customSchemeIndex] = AdjustColor(RibbonTabAreaBackColorGradientDark, colorSchemeIndex, blendColor);
				RibbonTabAreaBackColorGradientLight[customSchemeIndex] = AdjustColor(RibbonTabAreaBackColorGradientLight, colorSchemeIndex, blendColor);

				// The scrollbar button colors are split by state. Pressed and hot-tracked each
				// have border, dark, light and inner-border tables, and a third set covers the
				// button while the scrollbar itself is hot-tracked.
				ScrollbarBorderColor[customSchemeIndex] = AdjustColor(ScrollbarBorderColor, colorSchemeIndex, blendColor);
				ScrollbarButtonForeColor[customSchemeIndex] = AdjustColor(ScrollbarButtonForeColor, colorSchemeIndex, blendColor);
				ScrollbarButtonForeColorDisabled[customSchemeIndex] = AdjustColor(ScrollbarButtonForeColorDisabled, colorSchemeIndex, blendColor);
				ScrollbarButtonPressedBorderColor[customSchemeIndex] = AdjustColor(ScrollbarButtonPressedBorderColor, colorSchemeIndex, blendColor);
				ScrollbarButtonPressedGradientDark[customSchemeIndex] = AdjustColor(ScrollbarButtonPressedGradientDark, colorSchemeIndex, blendColor);
				ScrollbarButtonPressedGradientLight[customSchemeIndex] = AdjustColor(ScrollbarButtonPressedGradientLight, colorSchemeIndex, blendColor);
				ScrollbarButtonPressedInnerBorderColor[customSchemeIndex] = AdjustColor(ScrollbarButtonPressedInnerBorderColor, colorSchemeIndex, blendColor);
				ScrollbarButtonHotTrackedBorderColor[customSchemeIndex] = AdjustColor(ScrollbarButtonHotTrackedBorderColor, colorSchemeIndex, blendColor);
				ScrollbarButtonHotTrackedGradientDark[customSchemeIndex] = AdjustColor(ScrollbarButtonHotTrackedGradientDark, colorSchemeIndex, blendColor);
				ScrollbarButtonHotTrackedGradientLight[customSchemeIndex] = AdjustColor(ScrollbarButtonHotTrackedGradientLight, colorSchemeIndex, blendColor);
				ScrollbarButtonHotTrackedInnerBorderColor[customSchemeIndex] = AdjustColor(ScrollbarButtonHotTrackedInnerBorderColor, colorSchemeIndex, blendColor);
				ScrollbarButtonScrollbarHotTrackedBorderColor[customSchemeIndex] = AdjustColor(ScrollbarButtonScrollbarHotTrackedBorderColor, colorSchemeIndex, blendColor);
				ScrollbarButtonScrollbarHotTrackedGradientDark[customSchemeIndex] = AdjustColor(ScrollbarButtonScrollbarHotTrackedGradientDark, colorSchemeIndex, blendColor);
				ScrollbarButtonScrollbarHotTrackedGradientLight[customSchemeIndex] = AdjustColor(ScrollbarButtonScrollbarHotTrackedGradientLight, colorSchemeIndex, blendColor);
				// The thumb tables follow the button tables but take none of their new values.
				// Each of the three is adjusted from its own entries.
				ScrollbarThumbBorderColor[customSchemeIndex] = AdjustColor(ScrollbarThumbBorderColor, colorSchemeIndex, blendColor);
				ScrollbarThumbGradientDark[customSchemeIndex] = AdjustColor(ScrollbarThumbGradientDark, colorSchemeIndex, blendColor);
				ScrollbarThumbGradientLight[customSchemeIndex] = AdjustColor(ScrollbarThumbGradientLight, colorSchemeIndex, blendColor);
				// The track tables are spelled ScrollBar with a capital B, unlike the Scrollbar
				// tables above. They are distinct members and are adjusted the same way.
				ScrollBarTrackBackColor[customSchemeIndex] = AdjustColor(ScrollBarTrackBackColor, colorSchemeIndex, blendColor);
				ScrollBarTrackPressedGradientDark[customSchemeIndex] = AdjustColor(ScrollBarTrackPressedGradientDark, colorSchemeIndex, blendColor);
				ScrollBarTrackPressedGradientLight[customSchemeIndex] = AdjustColor(ScrollBarTrackPressedGradientLight, colorSchemeIndex, blendColor);

				// SelectedTabForeColor and TabForeColor are adjusted separately from their own
				// entries. The same holds for the selected back and border tables and the numbered
				// hot-tracked border tables.
				SelectedTabForeColor[customSchemeIndex] = AdjustColor(SelectedTabForeColor, colorSchemeIndex, blendColor);
				TabBorderColor[customSchemeIndex] = AdjustColor(TabBorderColor, colorSchemeIndex, blendColor);
				TabForeColor[customSchemeIndex] = AdjustColor(TabForeColor, colorSchemeIndex, blendColor);
				TabHotTrackedBorderColor1[customSchemeIndex] = AdjustColor(TabHotTrackedBorderColor1, colorSchemeIndex, blendColor);
				TabHotTrackedBorderColor2[customSchemeIndex] = AdjustColor(TabHotTrackedBorderColor2, colorSchemeIndex, blendColor);
				TabNonSelectedHotTrackedBackColor[customSchemeIndex] = AdjustColor(TabNonSelectedHotTrackedBackColor, colorSchemeIndex, blendColor);
				TabSelectedBackColor[customSchemeIndex] = AdjustColor(TabSelectedBackColor, colorSchemeIndex, blendColor);
				TabSelectedBorderColor[customSchemeIndex] = AdjustColor(TabSelectedBorderColor, colorSchemeIndex, blendColor);

				// The rounded form border tables, including the inactive outer border, are
				// adjusted with the same scheme and blend as the ribbon colors.
				RoundedFormBorderOuter[customSchemeIndex] = AdjustColor(RoundedFormBorderOuter, colorSchemeIndex, blendColor);
				RoundedFormBorderInner[customSchemeIndex] = AdjustColor(RoundedFormBorderInner, colorSchemeIndex, blendColor);
				RoundedFormBorderOuterInactive[customSchemeIndex] = AdjustColor(RoundedFormBorderOuterInactive, colorSchemeIndex, blendColor);
				// These RibbonCaptionButton tables are distinct from the RibbonCaptionArea tables
				// set earlier. Their hot-tracked and pressed entries each come from their own
				// table.
				RibbonCaptionButtonHotTrackedGradientDark[customSchemeIndex] = AdjustColor(RibbonCaptionButtonHotTrackedGradientDark, colorSchemeIndex, blendColor);
				RibbonCaptionButtonHotTrackedGradientLight[customSchemeIndex] = AdjustColor(RibbonCaptionButtonHotTrackedGradientLight, colorSchemeIndex, blendColor);
				RibbonCaptionButtonHotTrackedBorderColor[customSchemeIndex] = AdjustColor(RibbonCaptionButtonHotTrackedBorderColor, colorSchemeIndex, blendColor);
				RibbonCaptionButtonPressedGradientDark[customSchemeIndex] = AdjustColor(RibbonCaptionButtonPressedGradientDark, colorSchemeIndex, blendColor);
				RibbonCaptionButtonPressedGradientLight[customSchemeIndex] = AdjustColor(RibbonCaptionButtonPressedGradientLight, colorSchemeIndex, blendColor);
				RibbonCaptionButtonPressedBorderColor[customSchemeIndex] = AdjustColor(RibbonCaptionButtonPressedBorderColor, colorSchemeIndex, blendColor);

				// The two tab item separator tables are the last assignments. When the method
				// returns normally, each table listed in it has had its customSchemeIndex slot
				// replaced by AdjustColor's result for this call.
				TabItemSeparatorColor[customSchemeIndex] = AdjustColor(TabItemSeparatorColor, colorSchemeIndex, blendColor);
				TabItemSeparatorColor2[customSchemeIndex] = AdjustColor(TabItemSeparatorColor2, colorSchemeIndex, blendColor);
			}
		}
	}
}
