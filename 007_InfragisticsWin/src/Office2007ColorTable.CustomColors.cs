/*
 * Recomputes one slot, index 3, of every color entry listed here by handing the whole entry to
 * AdjustColor and storing the result back into slot 3 of that same entry. The pass is gated by the
 * static isCustomRefreshNeeded flag: it runs only while the flag is true and clears it before the
 * first write, so later calls do nothing until the flag is set true again. The method is static,
 * so every field it touches is static and the rewritten slots are shared by all instances of the
 * class. Each statement names a single field, both as the argument and as the target, and nothing
 * loops over the entries, so an entry is refreshed only if it has its own line here.
 */
#region Using directives


using Infragistics.Win;

#endregion Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// A office 2007 theme specific color table.
	/// </summary>
	public sealed partial class Office2007ColorTable : MicrosoftColorTable
	{
		#region InitializeCustomColors

		/// <summary>
		/// Refreshes slot 3 of each listed color entry in place. A color entry added to the class
		/// is not picked up by this method unless a matching line is added below, and removing a
		/// field means removing its line here too, or the code will not compile. Every entry named
		/// here must accept index 3, both for the write and for whatever AdjustColor reads.
		/// </summary>
		private static void InitializeCustomColors()
		{
			// Returns at once when no refresh is pending, so repeated calls cost only this flag
			// test and every slot keeps the value written by the last full pass.
			if( isCustomRefreshNeeded == false )
				return;

			// The flag is cleared before any slot is written rather than after, so a call made
			// while this pass is under way returns at the guard instead of starting a second pass.
			// It also means that if an AdjustColor call throws partway through, the flag is
			// already false, and later calls return at the guard while the lines not yet reached
			// keep their earlier slot 3 values.
			isCustomRefreshNeeded = false;

			// In C# the target entry and the index of an element assignment are evaluated before
			// the right-hand side, so AdjustColor always receives the entry with its old slot 3
			// value. Example: for toolbarGradientLight, AdjustColor(toolbarGradientLight) runs
			// while toolbarGradientLight[3] still holds its previous value, then its result is
			// stored into toolbarGradientLight[3]. No other slot of the entry is written by this
			// method.
			toolbarGradientLight[3] = AdjustColor(toolbarGradientLight);
			// Light and Dark halves of a gradient are separate entries adjusted by separate calls;
			// this method never derives one from the other, so a change to one half's other slots
			// does not carry over to its partner.
			toolbarGradientDark[3] = AdjustColor(toolbarGradientDark);
			mainMenuBarGradientLight[3] = AdjustColor(mainMenuBarGradientLight);
			mainMenuBarGradientDark[3] = AdjustColor(mainMenuBarGradientDark);
			dockAreaGradientLight[3] = AdjustColor(dockAreaGradientLight);
			dockAreaGradientDark[3] = AdjustColor(dockAreaGradientDark);
			// Quick-customize, popup-menu and menu-icon-area entries follow the same pattern; each
			// statement reads and writes only the field it names.
			quickCustomizeGradientLight[3] = AdjustColor(quickCustomizeGradientLight);
			quickCustomizeGradientDark[3] = AdjustColor(quickCustomizeGradientDark);
			popupMenuToolOpenGradientLight[3] = AdjustColor(popupMenuToolOpenGradientLight);
			popupMenuToolOpenGradientDark[3] = AdjustColor(popupMenuToolOpenGradientDark);
			menuIconAreaExpandedGradientLight[3] = AdjustColor(menuIconAreaExpandedGradientLight);
			menuIconAreaExpandedGradientDark[3] = AdjustColor(menuIconAreaExpandedGradientDark);
			menuIconAreaGradientLight[3] = AdjustColor(menuIconAreaGradientLight);
			menuIconAreaGradientDark[3] = AdjustColor(menuIconAreaGradientDark);
			menuExpandButtonGradientLight[3] = AdjustColor(menuExpandButtonGradientLight);
			menuExpandButtonGradientDark[3] = AdjustColor(menuExpandButtonGradientDark);
			// A single-entry color with no Light/Dark partner is handled the same way as the
			// gradient halves around it.
			menuDroppedBackColor[3] = AdjustColor(menuDroppedBackColor);
			// Hover, pressed and not-pressed highlight states are distinct entries. Each gets its
			// own AdjustColor call, so no state's slot 3 is computed from another state here.
			highlightPressedGradientLight[3] = AdjustColor(highlightPressedGradientLight);
			highlightPressedGradientDark[3] = AdjustColor(highlightPressedGradientDark);
			highlightMouseDownGradientLight[3] = AdjustColor(highlightMouseDownGradientLight);
			highlightMouseDownGradientDark[3] = AdjustColor(highlightMouseDownGradientDark);
			highlightNotPressedGradientLight[3] = AdjustColor(highlightNotPressedGradientLight);
			highlightNotPressedGradientDark[3] = AdjustColor(highlightNotPressedGradientDark);
			highlightQuickCustomizeGradientLight[3] = AdjustColor(highlightQuickCustomizeGradientLight);
			highlightQuickCustomizeGradientDark[3] = AdjustColor(highlightQuickCustomizeGradientDark);
			highlightQuickCustomizeFloating[3] = AdjustColor(highlightQuickCustomizeFloating);
			highlightPopupMenuItem[3] = AdjustColor(highlightPopupMenuItem);
			pressedGradientLight[3] = AdjustColor(pressedGradientLight);
			pressedGradientDark[3] = AdjustColor(pressedGradientDark);
			// Add/remove highlight entries, open and closed, are refreshed independently of each
			// other.
			addRemoveHighlight[3] = AdjustColor(addRemoveHighlight);
			addRemoveOpenHighlight[3] = AdjustColor(addRemoveOpenHighlight);
			// Caption, caption text and underline entries pass through the same AdjustColor as
			// back colors; this method applies no separate rule to text colors.
			toolbarUnderline[3] = AdjustColor(toolbarUnderline);
			floatingToolbarCaption[3] = AdjustColor(floatingToolbarCaption);
			floatingToolbarCaptionText[3] = AdjustColor(floatingToolbarCaptionText);
			// The three tool border states, normal, mouse-down and highlight, are each refreshed
			// by their own call.
			toolBorder[3] = AdjustColor(toolBorder);
			toolBorderMouseDown[3] = AdjustColor(toolBorderMouseDown);
			toolBorderHighlight[3] = AdjustColor(toolBorderHighlight);
			popupMenuBorder[3] = AdjustColor(popupMenuBorder);
			// Grab handle and separator entries are single colors rather than gradient pairs, but
			// receive the identical slot 3 treatment.
			grabHandleDarkSquare[3] = AdjustColor(grabHandleDarkSquare);
			separatorLight[3] = AdjustColor(separatorLight);
			separatorDark[3] = AdjustColor(separatorDark);
			// The three corner shadow shades are independent entries; this method does not keep
			// them in any ordering relative to one another.
			toolbarCornerShadowLight[3] = AdjustColor(toolbarCornerShadowLight);
			toolbarCornerShadowMedium[3] = AdjustColor(toolbarCornerShadowMedium);
			toolbarCornerShadowDark[3] = AdjustColor(toolbarCornerShadowDark);
			// The open quick-customize entries are separate from the closed ones refreshed
			// earlier, so both sets must be listed for both to be updated.
			quickCustomizeOpenGradientLight[3] = AdjustColor(quickCustomizeOpenGradientLight);
			quickCustomizeOpenGradientDark[3] = AdjustColor(quickCustomizeOpenGradientDark);
			quickCustomizeOpenFloating[3] = AdjustColor(quickCustomizeOpenFloating);
			menuItemCheckmark [3]= AdjustColor(menuItemCheckmark);
			menuItemCheckmarkHighlight [3]= AdjustColor(menuItemCheckmarkHighlight);
			tearawayStrip[3] = AdjustColor(tearawayStrip);
			floatingControlContainerToolbar[3] = AdjustColor(floatingControlContainerToolbar);
			// Navigation pane entries begin here and run through the overflow and label item
			// entries. Each header state, current, selected, hot-selected, hot, pressed and plain,
			// has its own Light, Dark and Forecolor entries, and all of them are adjusted
			// independently.
			outlookNavPaneBorder[3] = AdjustColor(outlookNavPaneBorder);
			outlookNavPaneCurrentGroupHeaderGradientLight[3] = AdjustColor(outlookNavPaneCurrentGroupHeaderGradientLight);
			outlookNavPaneCurrentGroupHeaderGradientDark[3] = AdjustColor(outlookNavPaneCurrentGroupHeaderGradientDark);
			outlookNavPaneCurrentGroupHeaderForecolor[3] = AdjustColor(outlookNavPaneCurrentGroupHeaderForecolor);
			outlookNavPaneSelectedGroupHeaderGradientLight[3] = AdjustColor(outlookNavPaneSelectedGroupHeaderGradientLight);
			outlookNavPaneSelectedGroupHeaderGradientDark[3] = AdjustColor(outlookNavPaneSelectedGroupHeaderGradientDark);
			outlookNavPaneSelectedGroupHeaderForecolor[3] = AdjustColor(outlookNavPaneSelectedGroupHeaderForecolor);
			outlookNavPaneHotSelectedGroupHeaderGradientLight[3] = AdjustColor(outlookNavPaneHotSelectedGroupHeaderGradientLight);
			outlookNavPaneHotSelectedGroupHeaderGradientDark[3] = AdjustColor(outlookNavPaneHotSelectedGroupHeaderGradientDark);
			outlookNavPaneHotSelectedGroupHeaderForecolor[3] = AdjustColor(outlookNavPaneHotSelectedGroupHeaderForecolor);
			outlookNavPaneHotGroupHeaderGradientLight[3] = AdjustColor(outlookNavPaneHotGroupHeaderGradientLight);
			outlookNavPaneHotGroupHeaderGradientDark[3] = AdjustColor(outlookNavPaneHotGroupHeaderGradientDark);
			outlookNavPaneHotGroupHeaderForecolor[3] = AdjustColor(outlookNavPaneHotGroupHeaderForecolor);
			outlookNavPanePressedGroupHeaderGradientLight[3] = AdjustColor(outlookNavPanePressedGroupHeaderGradientLight);
			outlookNavPanePressedGroupHeaderGradientDark[3] = AdjustColor(outlookNavPanePressedGroupHeaderGradientDark);
			outlookNavPanePressedGroupHeaderForecolor[3] = AdjustColor(outlookNavPanePressedGroupHeaderForecolor);
			outlookNavPaneGroupHeaderGradientLight[3] = AdjustColor(outlookNavPaneGroupHeaderGradientLight);
			outlookNavPaneGroupHeaderGradientDark[3] = AdjustColor(outlookNavPaneGroupHeaderGradientDark);
			outlookNavPaneGroupHeaderForecolor[3] = AdjustColor(outlookNavPaneGroupHeaderForecolor);
			// The three splitter squares are refreshed one by one; nothing here enforces a
			// dark-middle-light relation between them.
			outlookNavPaneSplitterGradientLight[3] = AdjustColor(outlookNavPaneSplitterGradientLight);
			outlookNavPaneSplitterGradientDark[3] = AdjustColor(outlookNavPaneSplitterGradientDark);
			outlookNavPaneSplitterDarkSquare[3] = AdjustColor(outlookNavPaneSplitterDarkSquare);
			outlookNavPaneSplitterLightSquare[3] = AdjustColor(outlookNavPaneSplitterLightSquare);
			outlookNavPaneSplitterMiddleSquare[3] = AdjustColor(outlookNavPaneSplitterMiddleSquare);
			outlookNavPaneItemAreaBackcolor[3] = AdjustColor(outlookNavPaneItemAreaBackcolor);
			// Overflow button states are separate gradient pairs plus one single back color entry,
			// each adjusted on its own line.
			outlookNavPaneSelectedOverflowButtonGradientLight[3] = AdjustColor(outlookNavPaneSelectedOverflowButtonGradientLight);
			outlookNavPaneSelectedOverflowButtonGradientDark[3] = AdjustColor(outlookNavPaneSelectedOverflowButtonGradientDark);
			outlookNavPaneHotOverflowButtonGradientLight[3] = AdjustColor(outlookNavPaneHotOverflowButtonGradientLight);
			outlookNavPaneHotOverflowButtonGradientDark[3] = AdjustColor(outlookNavPaneHotOverflowButtonGradientDark);
			outlookNavPanePressedOverflowButtonGradientLight[3] = AdjustColor(outlookNavPanePressedOverflowButtonGradientLight);
			outlookNavPanePressedOverflowButtonGradientDark[3] = AdjustColor(outlookNavPanePressedOverflowButtonGradientDark);
			outlookNavPaneOverflowButtonBackcolor[3] = AdjustColor(outlookNavPaneOverflowButtonBackcolor);
			outlookNavPaneLabelItemGradientLight[3] = AdjustColor(outlookNavPaneLabelItemGradientLight);
			outlookNavPaneLabelItemGradientDark[3] = AdjustColor(outlookNavPaneLabelItemGradientDark);
			outlookNavPaneItemWithNoImageForeColor[3] = AdjustColor(outlookNavPaneItemWithNoImageForeColor);
			outlookNavPaneHotLabelItemGradientLight[3] = AdjustColor(outlookNavPaneHotLabelItemGradientLight);
			outlookNavPaneHotLabelItemGradientDark[3] = AdjustColor(outlookNavPaneHotLabelItemGradientDark);
			// Task pane entries, including scroll buttons, borders, content and navigation areas
			// and captions, are refreshed with no dependency on the navigation pane entries above.
			taskPaneScrollButton[3] = AdjustColor(taskPaneScrollButton);
			taskPaneScrollButtonBorder[3] = AdjustColor(taskPaneScrollButtonBorder);
			highlightTaskPaneScrollButton[3] = AdjustColor(highlightTaskPaneScrollButton);
			highlightTaskPaneScrollButtonBorder[3] = AdjustColor(highlightTaskPaneScrollButtonBorder);
			taskPaneBorder[3] = AdjustColor(taskPaneBorder);
			taskPaneContentArea[3] = AdjustColor(taskPaneContentArea);
			taskPaneNavigationArea[3] = AdjustColor(taskPaneNavigationArea);
			taskPaneNavigationToolSeparatorDark[3] = AdjustColor(taskPaneNavigationToolSeparatorDark);
			taskPaneNavigationToolSeparatorLight[3] = AdjustColor(taskPaneNavigationToolSeparatorLight);
			taskPaneActiveCaptionLight[3] = AdjustColor(taskPaneActiveCaptionLight);
			taskPaneActiveCaptionDark[3] = AdjustColor(taskPaneActiveCaptionDark);
			highlightPressedTaskPaneNavigationAreaButton[3] = AdjustColor(highlightPressedTaskPaneNavigationAreaButton);
			highlightNotPressedTaskPaneNavigationAreaButton[3] = AdjustColor(highlightNotPressedTaskPaneNavigationAreaButton);
			// Main menu tool fore colors and general tool fore colors are separate sets; updating
			// one set's slot 3 leaves the other unchanged.
			mainMenuToolDisabledForecolor[3] = AdjustColor(mainMenuToolDisabledForecolor);
			mainMenuToolForecolor[3] = AdjustColor(mainMenuToolForecolor);
			mainMenuToolHighlightForecolor[3] = AdjustColor(mainMenuToolHighlightForecolor);
			mainMenuToolHighlightPressedForecolor[3] = AdjustColor(mainMenuToolHighlightPressedForecolor);
			popupMenuToolOpenForecolor[3] = AdjustColor(popupMenuToolOpenForecolor);
			// Disabled, normal, highlight and pressed tool fore colors each pass through
			// AdjustColor; disabled entries get no special handling here.
			toolDisabledForecolor [3]= AdjustColor(toolDisabledForecolor);
			toolForecolor [3]= AdjustColor(toolForecolor);
			toolHighlightForecolor [3]= AdjustColor(toolHighlightForecolor);
			toolHighlightPressedForecolor[3] = AdjustColor(toolHighlightPressedForecolor);
			// Tooltip border, gradient and fore color are listed together but do not feed into one
			// another.
			toolTipBorder[3] = AdjustColor(toolTipBorder);
			toolTipGradientLight[3] = AdjustColor(toolTipGradientLight);
			toolTipGradientDark[3] = AdjustColor(toolTipGradientDark);
			toolTipForecolor[3] = AdjustColor(toolTipForecolor);
			// Editor entries cover borders, back and fore colors, disabled variants and the
			// drop-down and spin button parts. Disabled variants are adjusted exactly like enabled
			// ones.
			editorBorder[3] = AdjustColor(editorBorder);
			editorBackColor[3] = AdjustColor(editorBackColor);
			editorBackColorDisabled[3] = AdjustColor(editorBackColorDisabled);
			editorActiveBackColor[3] = AdjustColor(editorActiveBackColor);
			editorForeColor[3] = AdjustColor(editorForeColor);
			editorForeColorDisabled[3] = AdjustColor(editorForeColorDisabled);
			// Editor button borders and gradients per state are independent entries, refreshed in
			// the same way as the editor body colors.
			editorButtonActiveBorder[3] = AdjustColor(editorButtonActiveBorder);
			editorButtonPressedBorder[3] = AdjustColor(editorButtonPressedBorder);
			editorButtonGradientLight[3] = AdjustColor(editorButtonGradientLight);
			editorButtonGradientDark[3] = AdjustColor(editorButtonGradientDark);
			editorButtonActiveGradientLight[3] = AdjustColor(editorButtonActiveGradientLight);
			editorButtonActiveGradientDark[3] = AdjustColor(editorButtonActiveGradientDark);
			editorButtonPressedGradientLight[3] = AdjustColor(editorButtonPressedGradientLight);
			editorButtonPressedGradientDark[3] = AdjustColor(editorButtonPressedGradientDark);
			// Spin up and spin down gradients are distinct pairs, and the drop-down and spin arrow
			// colors that follow are single entries.
			editorSpinUpButtonGradientLight[3] = AdjustColor(editorSpinUpButtonGradientLight);
			editorSpinUpButtonGradientDark[3] = AdjustColor(editorSpinUpButtonGradientDark);
			editorSpinDownButtonGradientLight[3] = AdjustColor(editorSpinDownButtonGradientLight);
			editorSpinDownButtonGradientDark[3] = AdjustColor(editorSpinDownButtonGradientDark);
			editorDropDownButtonArrow[3] = AdjustColor(editorDropDownButtonArrow);
			editorSpinButtonArrow[3] = AdjustColor(editorSpinButtonArrow);
			editorSpinButtonActiveArrow[3] = AdjustColor(editorSpinButtonActiveArrow);
			// Button entries run through the checked and highlight-checked states. Each state has
			// its own gradient pair and border gradient pair, all refreshed separately.
			buttonBackColor[3] = AdjustColor(buttonBackColor);
			buttonBorderColor[3] = AdjustColor(buttonBorderColor);
			buttonForeColor[3] = AdjustColor(buttonForeColor);
			buttonForeColorDisabled[3] = AdjustColor(buttonForeColorDisabled);
			buttonForeColorHighlight[3] = AdjustColor(buttonForeColorHighlight);
			buttonHighlightGradientDark[3] = AdjustColor(buttonHighlightGradientDark);
			buttonHighlightGradientLight[3] = AdjustColor(buttonHighlightGradientLight);
			buttonHighlightBorderGradientDark[3] = AdjustColor(buttonHighlightBorderGradientDark);
			buttonHighlightBorderGradientLight[3] = AdjustColor(buttonHighlightBorderGradientLight);
			buttonPressedGradientDark[3] = AdjustColor(buttonPressedGradientDark);
			buttonPressedGradientLight[3] = AdjustColor(buttonPressedGradientLight);
			buttonPressedBorderGradientDark[3] = AdjustColor(buttonPressedBorderGradientDark);
			buttonPressedBorderGradientLight[3] = AdjustColor(buttonPressedBorderGradientLight);
			buttonCheckedGradientDark[3] = AdjustColor(buttonCheckedGradientDark);
			buttonCheckedGradientLight[3] = AdjustColor(buttonCheckedGradientLight);
			buttonCheckedBorderGradientDark[3] = AdjustColor(buttonCheckedBorderGradientDark);
			buttonCheckedBorderGradientLight[3] = AdjustColor(buttonCheckedBorderGradientLight);
			buttonHighlightCheckedGradientDark[3] = AdjustColor(buttonHighlightCheckedGradientDark);
			buttonHighlightCheckedGradientLight[3] = AdjustColor(buttonHighlightCheckedGradientLight);
			buttonHighlightCheckedBorderGradientDark[3] = AdjustColor(buttonHighlightCheckedBorderGradientDark);
			buttonHighlightCheckedBorderGradientLight[3] = AdjustColor(buttonHighlightCheckedBorderGradientLight);
			// This context menu image border entry is refreshed apart from the other context menu
			// entries further down; both places must stay in the list for all of them to be
			// updated.
			contextMenuImageBorderColor[3] = AdjustColor(contextMenuImageBorderColor);
			// Ribbon group button entries have a BorderColor and a BorderColor2 per state. The 2
			// suffix marks a separate field with its own call, not a value copied from the
			// unsuffixed entry.
			ribbonGroupButtonGradientDark[3] = AdjustColor(ribbonGroupButtonGradientDark);
			ribbonGroupButtonGradientLight[3] = AdjustColor(ribbonGroupButtonGradientLight);
			ribbonGroupButtonBorderColor[3] = AdjustColor(ribbonGroupButtonBorderColor);
			ribbonGroupButtonBorderColor2[3] = AdjustColor(ribbonGroupButtonBorderColor2);
			ribbonGroupButtonHotTrackedGradientDark[3] = AdjustColor(ribbonGroupButtonHotTrackedGradientDark);
			ribbonGroupButtonHotTrackedGradientLight[3] = AdjustColor(ribbonGroupButtonHotTrackedGradientLight);
			ribbonGroupButtonHotTrackedBorderColor[3] = AdjustColor(ribbonGroupButtonHotTrackedBorderColor);
			ribbonGroupButtonHotTrackedBorderColor2[3] = AdjustColor(ribbonGroupButtonHotTrackedBorderColor2);
			ribbonGroupButtonPressedGradientDark[3] = AdjustColor(ribbonGroupButtonPressedGradientDark);
			ribbonGroupButtonPressedGradientLight[3] = AdjustColor(ribbonGroupButtonPressedGradientLight);
			ribbonGroupButtonPressedBorderColor[3] = AdjustColor(ribbonGroupButtonPressedBorderColor);
			ribbonGroupButtonPressedBorderColor2[3] = AdjustColor(ribbonGroupButtonPressedBorderColor2);
			// Button group entries follow the same gradient-plus-two-borders layout as the ribbon
			// group buttons, refreshed independently.
			buttonGroupGradientDark[3] = AdjustColor(buttonGroupGradientDark);
			buttonGroupGradientLight[3] = AdjustColor(buttonGroupGradientLight);
			buttonGroupBorderColor[3] = AdjustColor(buttonGroupBorderColor);
			buttonGroupBorderColor2[3] = AdjustColor(buttonGroupBorderColor2);
			// Ribbon caption button entries are listed only for the hot-tracked and pressed
			// states.
			ribbonCaptionButtonHotTrackedGradientDark[3] = AdjustColor(ribbonCaptionButtonHotTrackedGradientDark);
			ribbonCaptionButtonHotTrackedGradientLight[3] = AdjustColor(ribbonCaptionButtonHotTrackedGradientLight);
			ribbonCaptionButtonHotTrackedBorderColor[3] = AdjustColor(ribbonCaptionButtonHotTrackedBorderColor);
			ribbonCaptionButtonHotTrackedBorderColor2[3] = AdjustColor(ribbonCaptionButtonHotTrackedBorderColor2);
			ribbonCaptionButtonPressedGradientDark[3] = AdjustColor(ribbonCaptionButtonPressedGradientDark);
			ribbonCaptionButtonPressedGradientLight[3] = AdjustColor(ribbonCaptionButtonPressedGradientLight);
			ribbonCaptionButtonPressedBorderColor[3] = AdjustColor(ribbonCaptionButtonPressedBorderColor);
			ribbonCaptionButtonPressedBorderColor2[3] = AdjustColor(ribbonCaptionButtonPressedBorderColor2);
			// Pager button entries are listed from pressed to hot-tracked to normal. Each
			// statement touches only its own field, so the order of the statements does not change
			// which value is written to any slot.
			pagerButtonPressedBorderColor2[3] = AdjustColor(pagerButtonPressedBorderColor2);
			pagerButtonPressedBorderColor[3] = AdjustColor(pagerButtonPressedBorderColor);
			pagerButtonPressedGradientLight[3] = AdjustColor(pagerButtonPressedGradientLight);
			pagerButtonPressedGradientDark[3] = AdjustColor(pagerButtonPressedGradientDark);
			pagerButtonHotTrackedBorderColor2[3] = AdjustColor(pagerButtonHotTrackedBorderColor2);
			pagerButtonHotTrackedBorderColor[3] = AdjustColor(pagerButtonHotTrackedBorderColor);
			pagerButtonHotTrackedGradientLight[3] = AdjustColor(pagerButtonHotTrackedGradientLight);
			pagerButtonHotTrackedGradientDark[3] = AdjustColor(pagerButtonHotTrackedGradientDark);
			pagerButtonBorderColor2[3] = AdjustColor(pagerButtonBorderColor2);
			pagerButtonBorderColor[3] = AdjustColor(pagerButtonBorderColor);
			pagerButtonGradientLight[3] = AdjustColor(pagerButtonGradientLight);
			pagerButtonGradientDark[3] = AdjustColor(pagerButtonGradientDark);
			// Color box borders come in numbered pairs for hot-tracked and selected states; each
			// numbered entry is separate.
			colorBoxBorder[3] = AdjustColor(colorBoxBorder);
			colorBoxHotTrackedBorder1[3] = AdjustColor(colorBoxHotTrackedBorder1);
			colorBoxHotTrackedBorder2[3] = AdjustColor(colorBoxHotTrackedBorder2);
			colorBoxSelectedBorder1[3] = AdjustColor(colorBoxSelectedBorder1);
			colorBoxSelectedBorder2[3] = AdjustColor(colorBoxSelectedBorder2);
			// Scrollbar thumb and track entries exist in vertical and horizontal variants.
			// Orientation pairs are separate fields, so each orientation must be listed for its
			// slot 3 to be refreshed.
			scrollbarThumbVerticalBackColor[3] = AdjustColor(scrollbarThumbVerticalBackColor);
			scrollbarThumbVerticalBackColor2[3] = AdjustColor(scrollbarThumbVerticalBackColor2);
			scrollbarThumbVerticalHighlightBackColor[3] = AdjustColor(scrollbarThumbVerticalHighlightBackColor);
			scrollbarThumbHorizontalHighlightBackColor2[3] = AdjustColor(scrollbarThumbHorizontalHighlightBackColor2);
			scrollbarThumbVerticalPressedBackColor[3] = AdjustColor(scrollbarThumbVerticalPressedBackColor);
			scrollbarThumbVerticalPressedBackColor2[3] = AdjustColor(scrollbarThumbVerticalPressedBackColor2);
			scrollbarTrackVerticalBackColor[3] = AdjustColor(scrollbarTrackVerticalBackColor);
			scrollbarTrackVerticalBackColor2[3] = AdjustColor(scrollbarTrackVerticalBackColor2);
			scrollbarThumbHorizontalBackColor[3] = AdjustColor(scrollbarThumbHorizontalBackColor);
			scrollbarThumbHorizontalBackColor2[3] = AdjustColor(scrollbarThumbHorizontalBackColor2);
			scrollbarThumbHorizontalHighlightBackColor[3] = AdjustColor(scrollbarThumbHorizontalHighlightBackColor);
			scrollbarThumbHorizontalHighlightBackColor2[3] = AdjustColor(scrollbarThumbHorizontalHighlightBackColor2);
			scrollbarThumbHorizontalPressedBackColor[3] = AdjustColor(scrollbarThumbHorizontalPressedBackColor);
			scrollbarThumbHorizontalPressedBackColor2[3] = AdjustColor(scrollbarThumbHorizontalPressedBackColor2);
			scrollbarTrackHorizontalBackColor[3] = AdjustColor(scrollbarTrackHorizontalBackColor);
			scrollbarTrackHorizontalBackColor2[3] = AdjustColor(scrollbarTrackHorizontalBackColor2);
			// Scrollbar border entries for buttons, the scrollbar itself and the thumb are single
			// colors refreshed one by one.
			scrollbarButtonPressedBorderColor[3] = AdjustColor(scrollbarButtonPressedBorderColor);
			scrollbarButtonHighlightBorderColor[3] = AdjustColor(scrollbarButtonHighlightBorderColor);
			scrollbarBorderColor[3] = AdjustColor(scrollbarBorderColor);
			scrollbarThumbBorderColor[3] = AdjustColor(scrollbarThumbBorderColor);
			scrollbarThumbHotTrackBorderColor[3] = AdjustColor(scrollbarThumbHotTrackBorderColor);
			// Scrollbar entries with their own button, thumb and track gradients are separate from
			// the plain scrollbar entries above and are refreshed independently of them.
			outlookScrollbarButtonForeColor[3] = AdjustColor(outlookScrollbarButtonForeColor);
			outlookScrollbarBorderColor[3] = AdjustColor(outlookScrollbarBorderColor);
			outlookScrollbarButtonHotTrackBorderColor[3] = AdjustColor(outlookScrollbarButtonHotTrackBorderColor);
			outlookScrollbarButtonSemiHighlightGradientDark[3] = AdjustColor(outlookScrollbarButtonSemiHighlightGradientDark);
			outlookScrollbarButtonSemiHighlightGradientLight[3] = AdjustColor(outlookScrollbarButtonSemiHighlightGradientLight);
			outlookScrollbarButtonHighlightGradientDark[3] = AdjustColor(outlookScrollbarButtonHighlightGradientDark);
			outlookScrollbarButtonHighlightGradientLight[3] = AdjustColor(outlookScrollbarButtonHighlightGradientLight);
			outlookScrollbarButtonPressedGradientDark[3] = AdjustColor(outlookScrollbarButtonPressedGradientDark);
			outlookScrollbarButtonPressedGradientLight[3] = AdjustColor(outlookScrollbarButtonPressedGradientLight);
			outlookScrollbarThumbBorderColor[3] = AdjustColor(outlookScrollbarThumbBorderColor);
			outlookScrollbarThumbHotTrackBorderColor[3] = AdjustColor(outlookScrollbarThumbHotTrackBorderColor);
			outlookScrollbarThumbHorizontalGradientDark[3] = AdjustColor(outlookScrollbarThumbHorizontalGradientDark);
			outlookScrollbarThumbHorizontalGradientLight[3] = AdjustColor(outlookScrollbarThumbHorizontalGradientLight);
			outlookScrollbarThumbHorizontalHotTrackGradientDark[3] = AdjustColor(outlookScrollbarThumbHorizontalHotTrackGradientDark);
			outlookScrollbarThumbHorizontalHotTrackGradientLight[3] = AdjustColor(outlookScrollbarThumbHorizontalHotTrackGradientLight);
			outlookScrollbarThumbHorizontalPressedGradientDark[3] = AdjustColor(outlookScrollbarThumbHorizontalPressedGradientDark);
			outlookScrollbarThumbHorizontalPressedGradientLight[3] = AdjustColor(outlookScrollbarThumbHorizontalPressedGradientLight);
			outlookScrollbarTrackGradientDark[3] = AdjustColor(outlookScrollbarTrackGradientDark);
			outlookScrollbarTrackGradientLight[3] = AdjustColor(outlookScrollbarTrackGradientLight);
			outlookScrollbarTrackPressedGradientDark[3] = AdjustColor(outlookScrollbarTrackPressedGradientDark);
			outlookScrollbarTrackPressedGradientLight[3] = AdjustColor(outlookScrollbarTrackPressedGradientLight);
			outlookScrollbarThumbVerticalGradientDark[3] = AdjustColor(outlookScrollbarThumbVerticalGradientDark);
			outlookScrollbarThumbVerticalGradientLight[3] = AdjustColor(outlookScrollbarThumbVerticalGradientLight);
			outlookScrollbarThumbVerticalHotTrackGradientDark[3] = AdjustColor(outlookScrollbarThumbVerticalHotTrackGradientDark);
			outlookScrollbarThumbVerticalHotTrackGradientLight[3] = AdjustColor(outlookScrollbarThumbVerticalHotTrackGradientLight);
			outlookScrollbarThumbVerticalPressedGradientDark[3] = AdjustColor(outlookScrollbarThumbVerticalPressedGradientDark);
			outlookScrollbarThumbVerticalPressedGradientLight[3] = AdjustColor(outlookScrollbarThumbVerticalPressedGradientLight);
			// Context menu glyph, fore and image area colors are each refreshed individually.
			contextMenuGlyphColor[3] = AdjustColor(contextMenuGlyphColor);
			contextMenuForeColor[3] = AdjustColor(contextMenuForeColor);
			contextMenuImageAreaBackColor[3] = AdjustColor(contextMenuImageAreaBackColor);
			// Status bar gradient, fore color, grab handle and border entries are independent; the
			// light grab handle square is refreshed much further down.
			statusBarGradientDark[3] = AdjustColor(statusBarGradientDark);
			statusBarGradientLight[3] = AdjustColor(statusBarGradientLight);
			statusBarForeColor[3] = AdjustColor(statusBarForeColor);
			statusBarGrabHandleDarkSquare[3] = AdjustColor(statusBarGrabHandleDarkSquare);
			statusBarBorderColor[3] = AdjustColor(statusBarBorderColor);
			// Tab entries cover selected and non-selected states, borders, glows and the header
			// area. Further glow border entries for non-selected tabs appear later and are
			// likewise independent.
			tabSelectedGradientDark[3] = AdjustColor(tabSelectedGradientDark);
			tabSelectedGradientLight[3] = AdjustColor(tabSelectedGradientLight);
			tabBorderColor[3] = AdjustColor(tabBorderColor);
			tabGlowBorderColor[3] = AdjustColor(tabGlowBorderColor);
			tabSelectedForeColor[3] = AdjustColor(tabSelectedForeColor);
			tabNonSelectedForeColor[3] = AdjustColor(tabNonSelectedForeColor);
			tabNonSelectedHotTrackedGlowColor[3] = AdjustColor(tabNonSelectedHotTrackedGlowColor);
			tabHeaderAreaBackColor[3] = AdjustColor(tabHeaderAreaBackColor);
			tabNonSelectedHotTrackedBackColor[3] = AdjustColor(tabNonSelectedHotTrackedBackColor);
			tabNonSelectedHotTrackedBackColor2[3] = AdjustColor(tabNonSelectedHotTrackedBackColor2);
			tabSelectedInnerBorderColor[3] = AdjustColor(tabSelectedInnerBorderColor);
			tabSelectedInnerBorderColorLight[3] = AdjustColor(tabSelectedInnerBorderColorLight);
			tabNonSelectedHotTrackedBorderColor[3] = AdjustColor(tabNonSelectedHotTrackedBorderColor);
			// Active and inactive dock caption gradients are separate pairs, so an inactive
			// caption is not derived from the active one here.
			dockManagerCaptionActiveGradientLight[3] = AdjustColor(dockManagerCaptionActiveGradientLight);
			dockManagerCaptionActiveGradientDark[3] = AdjustColor(dockManagerCaptionActiveGradientDark);
			dockManagerCaptionInactiveGradientLight[3] = AdjustColor(dockManagerCaptionInactiveGradientLight);
			dockManagerCaptionInactiveGradientDark[3] = AdjustColor(dockManagerCaptionInactiveGradientDark);
			// Group box border, content area and header area gradients, including the hot-tracked
			// header, are adjusted one entry at a time.
			groupBoxBorderColorDark[3] = AdjustColor(groupBoxBorderColorDark);
			groupBoxBorderColorLight[3] = AdjustColor(groupBoxBorderColorLight);
			groupBoxContentAreaGradientDark[3] = AdjustColor(groupBoxContentAreaGradientDark);
			groupBoxContentAreaGradientLight[3] = AdjustColor(groupBoxContentAreaGradientLight);
			groupBoxHeaderAreaGradientDark[3] = AdjustColor(groupBoxHeaderAreaGradientDark);
			groupBoxHeaderAreaGradientLight[3] = AdjustColor(groupBoxHeaderAreaGradientLight);
			groupBoxHotTrackedHeaderAreaGradientDark[3] = AdjustColor(groupBoxHotTrackedHeaderAreaGradientDark);
			groupBoxHotTrackedHeaderAreaGradientLight[3] = AdjustColor(groupBoxHotTrackedHeaderAreaGradientLight);
			// Ribbon group border and hot-tracked content area entries are independent of the
			// ribbon group button entries handled earlier.
			ribbonGroupHotTrackedBorderColor[3] = AdjustColor(ribbonGroupHotTrackedBorderColor);
			ribbonGroupHotTrackedBorderColor2[3] = AdjustColor(ribbonGroupHotTrackedBorderColor2);
			ribbonGroupBorderColor[3] = AdjustColor(ribbonGroupBorderColor);
			ribbonGroupBorderColor2[3] = AdjustColor(ribbonGroupBorderColor2);
			ribbonGroupHotTrackedContentAreaGradientDark[3] = AdjustColor(ribbonGroupHotTrackedContentAreaGradientDark);
			ribbonGroupHotTrackedContentAreaGradientLight[3] = AdjustColor(ribbonGroupHotTrackedContentAreaGradientLight);
			// Ribbon tab area and caption area entries, including the inner and outer bottom
			// borders, each get their own call.
			ribbonTabAreaBackColorGradientDark[3] = AdjustColor(ribbonTabAreaBackColorGradientDark);
			ribbonTabAreaBackColorGradientLight[3] = AdjustColor(ribbonTabAreaBackColorGradientLight);
			ribbonCaptionAreaBackColorGradientDark[3] = AdjustColor(ribbonCaptionAreaBackColorGradientDark);
			ribbonCaptionAreaBackColorGradientLight[3] = AdjustColor(ribbonCaptionAreaBackColorGradientLight);
			ribbonCaptionAreaForeColor[3] = AdjustColor(ribbonCaptionAreaForeColor);
			ribbonCaptionAreaBottomInnerBorder[3] = AdjustColor(ribbonCaptionAreaBottomInnerBorder);
			ribbonCaptionAreaBottomOuterBorder[3] = AdjustColor(ribbonCaptionAreaBottomOuterBorder);
			// Quick access toolbar entries come as top and bottom gradient pairs plus glyph and
			// border colors, all refreshed separately.
			ribbonQATBottomBackColorGradientDark[3] = AdjustColor(ribbonQATBottomBackColorGradientDark);
			ribbonQATBottomBackColorGradientLight[3] = AdjustColor(ribbonQATBottomBackColorGradientLight);
			ribbonQATTopBackColorGradientDark[3] = AdjustColor(ribbonQATTopBackColorGradientDark);
			ribbonQATTopBackColorGradientLight[3] = AdjustColor(ribbonQATTopBackColorGradientLight);
			ribbonQATGlyphDark[3] = AdjustColor(ribbonQATGlyphDark);
			ribbonQATGlyphLight[3] = AdjustColor(ribbonQATGlyphLight);
			ribbonQATBorderColor[3] = AdjustColor(ribbonQATBorderColor);
			ribbonQATLowerBorderColor[3] = AdjustColor(ribbonQATLowerBorderColor);
			ribbonQATBottomBorderColor[3] = AdjustColor(ribbonQATBottomBorderColor);
			// Inner and outer dialog box launcher borders are independent fields.
			ribbonGroupDialogBoxLauncherOuterBorderColor[3] = AdjustColor(ribbonGroupDialogBoxLauncherOuterBorderColor);
			ribbonGroupDialogBoxLauncherInnerBorderColor[3] = AdjustColor(ribbonGroupDialogBoxLauncherInnerBorderColor);
			explorerBarBorderColor[3] = AdjustColor(explorerBarBorderColor);
			dropdownResizeGrabHandleDarkSquare[3] = AdjustColor(dropdownResizeGrabHandleDarkSquare);
			dropdownResizeGrabHandleLightSquare[3] = AdjustColor(dropdownResizeGrabHandleLightSquare);
			// Rounded form border layers come in four depths, each with an inactive counterpart.
			// Inactive entries are adjusted by the same AdjustColor call pattern as active ones,
			// with no link between a layer and its inactive version here.
			roundedFormBorderOuter[3] = AdjustColor(roundedFormBorderOuter);
			roundedFormBorderMiddle[3] = AdjustColor(roundedFormBorderMiddle);
			roundedFormBorderInner[3] = AdjustColor(roundedFormBorderInner);
			roundedFormBorderInnermost[3] = AdjustColor(roundedFormBorderInnermost);
			roundedFormBorderOuterInactive[3] = AdjustColor(roundedFormBorderOuterInactive);
			roundedFormBorderMiddleInactive[3] = AdjustColor(roundedFormBorderMiddleInactive);
			roundedFormBorderInnerInactive[3] = AdjustColor(roundedFormBorderInnerInactive);
			roundedFormBorderInnermostInactive[3] = AdjustColor(roundedFormBorderInnermostInactive);
			menuHeaderBackColor[3] = AdjustColor(menuHeaderBackColor);
			menuItemForeColor[3] = AdjustColor(menuItemForeColor);
			// Six default contextual tab group back colors, numbered First to Sixth, are separate
			// fields; each must be listed for its slot 3 to change.
			contextualTabGroupBackColorFirstDefault[3] = AdjustColor(contextualTabGroupBackColorFirstDefault);
			contextualTabGroupBackColorSecondDefault[3] = AdjustColor(contextualTabGroupBackColorSecondDefault);
			contextualTabGroupBackColorThirdDefault[3] = AdjustColor(contextualTabGroupBackColorThirdDefault);
			contextualTabGroupBackColorFourthDefault[3] = AdjustColor(contextualTabGroupBackColorFourthDefault);
			contextualTabGroupBackColorFifthDefault[3] = AdjustColor(contextualTabGroupBackColorFifthDefault);
			contextualTabGroupBackColorSixthDefault[3] = AdjustColor(contextualTabGroupBackColorSixthDefault);
			contextualTabSelectedBorderColor[3] = AdjustColor(contextualTabSelectedBorderColor);
			contextualTabClientAreaGradientDark[3] = AdjustColor(contextualTabClientAreaGradientDark);
			contextualTabClientAreaGradientLight[3] = AdjustColor(contextualTabClientAreaGradientLight);
			contextualTabGroupCaptionGradientDark[3] = AdjustColor(contextualTabGroupCaptionGradientDark);
			contextualTabGroupCaptionGradientLight[3] = AdjustColor(contextualTabGroupCaptionGradientLight);
			contextualTabGroupCaptionHotTrackGradientDark[3] = AdjustColor(contextualTabGroupCaptionHotTrackGradientDark);
			contextualTabGroupCaptionHotTrackGradientLight[3] = AdjustColor(contextualTabGroupCaptionHotTrackGradientLight);
			// Popup gallery entries cover item states, image highlight, group header and area,
			// preview, filter bar and resize handle. Each entry is refreshed on its own line with
			// no shared intermediate value.
			popupGalleryItemHotTrackedGradientDark[3] = AdjustColor(popupGalleryItemHotTrackedGradientDark);
			popupGalleryItemHotTrackedGradientLight[3] = AdjustColor(popupGalleryItemHotTrackedGradientLight);
			popupGalleryItemHotTrackedBorderColor[3] = AdjustColor(popupGalleryItemHotTrackedBorderColor);
			popupGalleryItemHotTrackedSelectedGradientDark[3] = AdjustColor(popupGalleryItemHotTrackedSelectedGradientDark);
			popupGalleryItemHotTrackedSelectedGradientLight[3] = AdjustColor(popupGalleryItemHotTrackedSelectedGradientLight);
			popupGalleryItemPressedGradientDark[3] = AdjustColor(popupGalleryItemPressedGradientDark);
			popupGalleryItemPressedGradientLight[3] = AdjustColor(popupGalleryItemPressedGradientLight);
			popupGalleryItemSelectedGradientDark[3] = AdjustColor(popupGalleryItemSelectedGradientDark);
			popupGalleryItemSelectedGradientLight[3] = AdjustColor(popupGalleryItemSelectedGradientLight);
			popupGalleryItemImageHighlightBackColor[3] = AdjustColor(popupGalleryItemImageHighlightBackColor);
			popupGalleryItemImageHighlightBorderColor[3] = AdjustColor(popupGalleryItemImageHighlightBorderColor);
			popupGalleryGroupHeaderBackColor[3] = AdjustColor(popupGalleryGroupHeaderBackColor);
			popupGalleryGroupHeaderBorderColor[3] = AdjustColor(popupGalleryGroupHeaderBorderColor);
			popupGalleryGroupHeaderBorderColor2[3] = AdjustColor(popupGalleryGroupHeaderBorderColor2);
			popupGalleryGroupHeaderForeColor[3] = AdjustColor(popupGalleryGroupHeaderForeColor);
			popupGalleryGroupAreaBackColor[3] = AdjustColor(popupGalleryGroupAreaBackColor);
			popupGalleryPreviewBorderColor[3] = AdjustColor(popupGalleryPreviewBorderColor);
			popupGalleryControlBorderColor[3] = AdjustColor(popupGalleryControlBorderColor);
			popupGalleryPreviewItemAreaBackColor[3] = AdjustColor(popupGalleryPreviewItemAreaBackColor);
			popupGalleryFilterBarBackColor[3] = AdjustColor(popupGalleryFilterBarBackColor);
			popupGalleryFilterBarBorderColor[3] = AdjustColor(popupGalleryFilterBarBorderColor);
			popupGalleryFilterBarForeColor[3] = AdjustColor(popupGalleryFilterBarForeColor);
			popupGalleryFilterBarHotTrackedForeColor[3] = AdjustColor(popupGalleryFilterBarHotTrackedForeColor);
			popupGalleryResizeHandleGradientLight[3] = AdjustColor(popupGalleryResizeHandleGradientLight);
			popupGalleryResizeHandleGradientDark[3] = AdjustColor(popupGalleryResizeHandleGradientDark);
			popupGalleryResizeHandleBorderColor[3] = AdjustColor(popupGalleryResizeHandleBorderColor);
			popupGalleryPreviewItemAreaHotTrackedBackColor[3] = AdjustColor(popupGalleryPreviewItemAreaHotTrackedBackColor);
			popupGalleryItemForeColor [3]= AdjustColor(popupGalleryItemForeColor);
			// Gallery preview button entries repeat the same set of border, border2, fore, fore2,
			// gradient and inner gradient colors for normal, disabled, hot-tracked and pressed
			// states, and each of these is a separate field.
			galleryPreviewButtonBorderColor[3] = AdjustColor(galleryPreviewButtonBorderColor);
			galleryPreviewButtonBorderColor2[3] = AdjustColor(galleryPreviewButtonBorderColor2);
			galleryPreviewButtonForeColor[3] = AdjustColor(galleryPreviewButtonForeColor);
			galleryPreviewButtonForeColor2[3] = AdjustColor(galleryPreviewButtonForeColor2);
			galleryPreviewButtonGradientDark[3] = AdjustColor(galleryPreviewButtonGradientDark);
			galleryPreviewButtonGradientLight[3] = AdjustColor(galleryPreviewButtonGradientLight);
			galleryPreviewButtonInnerGradientDark[3] = AdjustColor(galleryPreviewButtonInnerGradientDark);
			galleryPreviewButtonInnerGradientLight[3] = AdjustColor(galleryPreviewButtonInnerGradientLight);
			galleryPreviewButtonDisabledBorderColor[3] = AdjustColor(galleryPreviewButtonDisabledBorderColor);
			galleryPreviewButtonDisabledBorderColor2[3] = AdjustColor(galleryPreviewButtonDisabledBorderColor2);
			galleryPreviewButtonDisabledForeColor[3] = AdjustColor(galleryPreviewButtonDisabledForeColor);
			galleryPreviewButtonDisabledForeColor2[3] = AdjustColor(galleryPreviewButtonDisabledForeColor2);
			galleryPreviewButtonDisabledGradientDark[3] = AdjustColor(galleryPreviewButtonDisabledGradientDark);
			galleryPreviewButtonDisabledGradientLight[3] = AdjustColor(galleryPreviewButtonDisabledGradientLight);
			galleryPreviewButtonDisabledInnerGradientDark[3] = AdjustColor(galleryPreviewButtonDisabledInnerGradientDark);
			galleryPreviewButtonDisabledInnerGradientLight[3] = AdjustColor(galleryPreviewButtonDisabledInnerGradientLight);
			galleryPreviewButtonHotTrackedBorderColor[3] = AdjustColor(galleryPreviewButtonHotTrackedBorderColor);
			galleryPreviewButtonHotTrackedBorderColor2[3] = AdjustColor(galleryPreviewButtonHotTrackedBorderColor2);
			galleryPreviewButtonHotTrackedForeColor[3] = AdjustColor(galleryPreviewButtonHotTrackedForeColor);
			galleryPreviewButtonHotTrackedForeColor2[3] = AdjustColor(galleryPreviewButtonHotTrackedForeColor2);
			galleryPreviewButtonHotTrackedGradientDark[3] = AdjustColor(galleryPreviewButtonHotTrackedGradientDark);
			galleryPreviewButtonHotTrackedGradientLight[3] = AdjustColor(galleryPreviewButtonHotTrackedGradientLight);
			galleryPreviewButtonHotTrackedInnerGradientDark[3] = AdjustColor(galleryPreviewButtonHotTrackedInnerGradientDark);
			galleryPreviewButtonHotTrackedInnerGradientLight[3] = AdjustColor(galleryPreviewButtonHotTrackedInnerGradientLight);
			galleryPreviewButtonPressedBorderColor[3] = AdjustColor(galleryPreviewButtonPressedBorderColor);
			galleryPreviewButtonPressedBorderColor2[3] = AdjustColor(galleryPreviewButtonPressedBorderColor2);
			galleryPreviewButtonPressedForeColor[3] = AdjustColor(galleryPreviewButtonPressedForeColor);
			galleryPreviewButtonPressedForeColor2[3] = AdjustColor(galleryPreviewButtonPressedForeColor2);
			galleryPreviewButtonPressedGradientDark[3] = AdjustColor(galleryPreviewButtonPressedGradientDark);
			galleryPreviewButtonPressedGradientLight[3] = AdjustColor(galleryPreviewButtonPressedGradientLight);
			galleryPreviewButtonPressedInnerGradientDark[3] = AdjustColor(galleryPreviewButtonPressedInnerGradientDark);
			galleryPreviewButtonPressedInnerGradientLight[3] = AdjustColor(galleryPreviewButtonPressedInnerGradientLight);
			// Application menu border, footer, header, main area and side strip entries are
			// refreshed independently of one another.
			applicationMenuBorderColor[3] = AdjustColor(applicationMenuBorderColor);
			applicationMenuBorderColor2[3] = AdjustColor(applicationMenuBorderColor2);
			applicationMenuFooterGradientDark[3] = AdjustColor(applicationMenuFooterGradientDark);
			applicationMenuFooterGradientLight[3] = AdjustColor(applicationMenuFooterGradientLight);
			applicationMenuFooterToolGradientDark[3] = AdjustColor(applicationMenuFooterToolGradientDark);
			applicationMenuFooterToolGradientLight[3] = AdjustColor(applicationMenuFooterToolGradientLight);
			applicationMenuHeaderGradientDark[3] = AdjustColor(applicationMenuHeaderGradientDark);
			applicationMenuHeaderGradientLight[3] = AdjustColor(applicationMenuHeaderGradientLight);
			applicationMenuMainAreaBorderColor[3] = AdjustColor(applicationMenuMainAreaBorderColor);
			applicationMenuMainAreaBorderColor2[3] = AdjustColor(applicationMenuMainAreaBorderColor2);
			applicationMenuMainAreaLeftBackColor[3] = AdjustColor(applicationMenuMainAreaLeftBackColor);
			applicationMenuMainAreaRightBackColor[3] = AdjustColor(applicationMenuMainAreaRightBackColor);
			applicationMenuSideStripGradientDark[3] = AdjustColor(applicationMenuSideStripGradientDark);
			applicationMenuSideStripGradientLight[3] = AdjustColor(applicationMenuSideStripGradientLight);
			ribbonTabItemSeparatorLight[3] = AdjustColor(ribbonTabItemSeparatorLight);
			ribbonTabItemSeparatorDark[3] = AdjustColor(ribbonTabItemSeparatorDark);
			// Popup ribbon group button entries are separate fields from the ribbon group button
			// entries above, so the popup variant is refreshed even though it mirrors that layout.
			popupRibbonGroupButtonGradientDark[3] = AdjustColor(popupRibbonGroupButtonGradientDark);
			popupRibbonGroupButtonGradientLight[3] = AdjustColor(popupRibbonGroupButtonGradientLight);
			popupRibbonGroupButtonBorderColor[3] = AdjustColor(popupRibbonGroupButtonBorderColor);
			popupRibbonGroupButtonBorderColor2[3] = AdjustColor(popupRibbonGroupButtonBorderColor2);
			popupRibbonGroupButtonHotTrackedGradientDark[3] = AdjustColor(popupRibbonGroupButtonHotTrackedGradientDark);
			popupRibbonGroupButtonHotTrackedGradientLight[3] = AdjustColor(popupRibbonGroupButtonHotTrackedGradientLight);
			popupRibbonGroupButtonHotTrackedBorderColor[3] = AdjustColor(popupRibbonGroupButtonHotTrackedBorderColor);
			popupRibbonGroupButtonHotTrackedBorderColor2[3] = AdjustColor(popupRibbonGroupButtonHotTrackedBorderColor2);
			popupRibbonGroupButtonPressedGradientDark[3] = AdjustColor(popupRibbonGroupButtonPressedGradientDark);
			popupRibbonGroupButtonPressedGradientLight[3] = AdjustColor(popupRibbonGroupButtonPressedGradientLight);
			popupRibbonGroupButtonPressedBorderColor[3] = AdjustColor(popupRibbonGroupButtonPressedBorderColor);
			popupRibbonGroupButtonPressedBorderColor2[3] = AdjustColor(popupRibbonGroupButtonPressedBorderColor2);
			// Inner border entries for editor buttons and buttons are independent of their outer
			// border gradients; updating one does not touch the other.
			editorButtonActiveBorderInner[3] = AdjustColor(editorButtonActiveBorderInner);
			editorButtonPressedBorderInner[3] = AdjustColor(editorButtonPressedBorderInner);
			buttonHighlightBorderInner[3] = AdjustColor(buttonHighlightBorderInner);
			buttonPressedBorderInner[3] = AdjustColor(buttonPressedBorderInner);
			buttonCheckedBorderInner[3] = AdjustColor(buttonCheckedBorderInner);
			buttonHighlightCheckedBorderInner[3] = AdjustColor(buttonHighlightCheckedBorderInner);
			// Scrollbar button border, track section gradient and button fore color entries are
			// refreshed apart from the scrollbar entries listed earlier.
			scrollbarButtonBorderColor[3] = AdjustColor(scrollbarButtonBorderColor);
			scrollbarTrackSectionGradientDark[3] = AdjustColor(scrollbarTrackSectionGradientDark);
			scrollbarTrackSectionGradientLight[3] = AdjustColor(scrollbarTrackSectionGradientLight);
			scrollbarButtonForeColor[3] = AdjustColor(scrollbarButtonForeColor);
			statusBarGrabHandleLightSquare[3] = AdjustColor(statusBarGrabHandleLightSquare);
			// Non-selected tab inner glow and outer glow start and end entries are refreshed
			// independently of the tab entries above.
			tabNonSelectedInnerGlowBorderColor[3] = AdjustColor(tabNonSelectedInnerGlowBorderColor);
			tabNonSelectedOuterGlowBorderColorStart[3] = AdjustColor(tabNonSelectedOuterGlowBorderColorStart);
			tabNonSelectedOuterGlowBorderColorEnd[3] = AdjustColor(tabNonSelectedOuterGlowBorderColorEnd);
			ribbonCaptionAreaInactive[3] = AdjustColor(ribbonCaptionAreaInactive);
			// Ribbon group button inner borders for normal, hot-tracked and pressed are separate
			// from their outer border pairs.
			ribbonGroupButtonBorderInner[3] = AdjustColor(ribbonGroupButtonBorderInner);
			ribbonGroupButtonHotTrackedBorderInner[3] = AdjustColor(ribbonGroupButtonHotTrackedBorderInner);
			ribbonGroupButtonPressedBorderInner[3] = AdjustColor(ribbonGroupButtonPressedBorderInner);
			buttonGroupBorderInner[3] = AdjustColor(buttonGroupBorderInner);
			// Button group separators and the four button glow entries are single colors refreshed
			// individually.
			buttonGroupSeparatorDark[3] = AdjustColor(buttonGroupSeparatorDark);
			buttonGroupSeparatorLight[3] = AdjustColor(buttonGroupSeparatorLight);
			buttonHighlightGlow[3] = AdjustColor(buttonHighlightGlow);
			buttonPressedGlow[3] = AdjustColor(buttonPressedGlow);
			buttonCheckedGlow[3] = AdjustColor(buttonCheckedGlow);
			buttonHighlightCheckedGlow[3] = AdjustColor(buttonHighlightCheckedGlow);
			// Caption and pager button inner borders are refreshed independently of their outer
			// borders.
			ribbonCaptionButtonHotTrackedBorderInner[3] = AdjustColor(ribbonCaptionButtonHotTrackedBorderInner);
			ribbonCaptionButtonPressedBorderInner[3] = AdjustColor(ribbonCaptionButtonPressedBorderInner);
			pagerButtonPressedBorderInner[3] = AdjustColor(pagerButtonPressedBorderInner);
			pagerButtonHotTrackedBorderInner[3] = AdjustColor(pagerButtonHotTrackedBorderInner);
			pagerButtonBorderInner[3] = AdjustColor(pagerButtonBorderInner);
			// Popup menu scroll item gradient and border entries exist in normal and hot-tracked
			// states, each refreshed on its own line.
			popupMenuScrollItemGradientDark[3] = AdjustColor(popupMenuScrollItemGradientDark);
			popupMenuScrollItemGradientLight[3] = AdjustColor(popupMenuScrollItemGradientLight);
			popupMenuScrollItemBorder[3] = AdjustColor(popupMenuScrollItemBorder);
			popupMenuScrollItemHotTrackedGradientDark[3] = AdjustColor(popupMenuScrollItemHotTrackedGradientDark);
			popupMenuScrollItemHotTrackedGradientLight[3] = AdjustColor(popupMenuScrollItemHotTrackedGradientLight);
			popupMenuScrollItemHotTrackedBorder[3] = AdjustColor(popupMenuScrollItemHotTrackedBorder);
			// Mini toolbar back and border colors are independent entries.
			miniToolbarBackColor[3] = AdjustColor(miniToolbarBackColor);
			miniToolbarBorderColor[3] = AdjustColor(miniToolbarBorderColor);
			// Navigation pane expansion button and collapsed group area entries are separate from
			// the navigation pane entries refreshed earlier.
			outlookNavPaneExpansionButtonHotGradientLight[3] = AdjustColor(outlookNavPaneExpansionButtonHotGradientLight);
			outlookNavPaneExpansionButtonHotGradientDark[3] = AdjustColor(outlookNavPaneExpansionButtonHotGradientDark);
			outlookNavPaneExpansionButtonPressedGradientLight[3] = AdjustColor(outlookNavPaneExpansionButtonPressedGradientLight);
			outlookNavPaneExpansionButtonPressedGradientDark[3] = AdjustColor(outlookNavPaneExpansionButtonPressedGradientDark);
			outlookNavPaneExpansionButtonForeColor[3] = AdjustColor(outlookNavPaneExpansionButtonForeColor);
			outlookNavPaneCollapsedGroupAreaBackColor[3] = AdjustColor(outlookNavPaneCollapsedGroupAreaBackColor);
			outlookNavPaneCollapsedGroupAreaPressedBackColor[3] = AdjustColor(outlookNavPaneCollapsedGroupAreaPressedBackColor);
			outlookNavPaneCollapsedGroupAreaSelectedBackColor[3] = AdjustColor(outlookNavPaneCollapsedGroupAreaSelectedBackColor);
			// Segmented popup menu border light and dark are independent fields.
			popupMenuSegmentedBorderLight[3] = AdjustColor(popupMenuSegmentedBorderLight);
			popupMenuSegmentedBorderDark[3] = AdjustColor(popupMenuSegmentedBorderDark);
			// Desktop alert window and grip area entries are refreshed independently.
			outlookDesktopAlertWindowBorder[3] = AdjustColor(outlookDesktopAlertWindowBorder);
			outlookDesktopAlertWindowGradientDark[3] = AdjustColor(outlookDesktopAlertWindowGradientDark);
			outlookDesktopAlertWindowGradientLight[3] = AdjustColor(outlookDesktopAlertWindowGradientLight);
			outlookDesktopAlertGripAreaGradientDark[3] = AdjustColor(outlookDesktopAlertGripAreaGradientDark);
			outlookDesktopAlertGripAreaGradientLight[3] = AdjustColor(outlookDesktopAlertGripAreaGradientLight);
			// Nav bar entries run to the end of the method and cover the bar, its items in
			// selected and hot-tracked states, peek, menu and hot-tracked menu items. Numbered 2
			// variants are separate fields with their own calls.
			officeNavBarBackColor[3] = AdjustColor(officeNavBarBackColor);
			officeNavBarBackColor2[3] = AdjustColor(officeNavBarBackColor2);
			officeNavBarBorderColor[3] = AdjustColor(officeNavBarBorderColor);
			officeNavBarForeColor[3] = AdjustColor(officeNavBarForeColor);
			officeNavBarItemSelectedBackColor[3] = AdjustColor(officeNavBarItemSelectedBackColor);
			officeNavBarItemSelectedBackColor2[3] = AdjustColor(officeNavBarItemSelectedBackColor2);
			officeNavBarItemSelectedBorderColor[3] = AdjustColor(officeNavBarItemSelectedBorderColor);
			officeNavBarItemSelectedForeColor[3] = AdjustColor(officeNavBarItemSelectedForeColor);
			officeNavBarItemHotTrackedBackColor[3] = AdjustColor(officeNavBarItemHotTrackedBackColor);
			officeNavBarItemHotTrackedBackColor2[3] = AdjustColor(officeNavBarItemHotTrackedBackColor2);
			officeNavBarItemHotTrackedBorderColor[3] = AdjustColor(officeNavBarItemHotTrackedBorderColor);
			officeNavBarItemHotTrackedForeColor[3] = AdjustColor(officeNavBarItemHotTrackedForeColor);
			officeNavBarItemPressedForeColor[3] = AdjustColor(officeNavBarItemPressedForeColor);
			officeNavBarPeekBackColor[3] = AdjustColor(officeNavBarPeekBackColor);
			officeNavBarPeekBorderColor[3] = AdjustColor(officeNavBarPeekBorderColor);
			officeNavBarMenuBackColor[3] = AdjustColor(officeNavBarMenuBackColor);
			officeNavBarMenuForeColor[3] = AdjustColor(officeNavBarMenuForeColor);
			officeNavBarMenuBorderColor[3] = AdjustColor(officeNavBarMenuBorderColor);
			officeNavBarMenuSeparatorColor[3] = AdjustColor(officeNavBarMenuSeparatorColor);
			officeNavBarHotTrackedMenuItemBackColor[3] = AdjustColor(officeNavBarHotTrackedMenuItemBackColor);
			officeNavBarHotTrackedMenuItemBackColor2[3] = AdjustColor(officeNavBarHotTrackedMenuItemBackColor2);
			officeNavBarHotTrackedMenuItemForeColor[3] = AdjustColor(officeNavBarHotTrackedMenuItemForeColor);
			officeNavBarHotTrackedMenuItemBorderColor[3] = AdjustColor(officeNavBarHotTrackedMenuItemBorderColor);
			// The method ends here with the flag still false, so the next call returns at the
			// guard unless the flag is set true again first.
			officeNavBarHotTrackedMenuItemBorderColor2[3] = AdjustColor(officeNavBarHotTrackedMenuItemBorderColor2);
		}

		#endregion //InitializeCustomColors
	}
}
