/*
 * Recomputes slot 4 of 337 static color sets, one statement per set, each time passing the whole
 * set to AdjustColor and storing the result back into slot 4 of that same set. One static method
 * does all the work, guarded by the static flag isCustomRefreshNeeded. A call runs the full pass
 * only while the flag is true, and it clears the flag before the first assignment. Later calls
 * then return at once until something sets the flag back to true. Each statement passes
 * AdjustColor only its own set, and these statements write nothing but slot 4. Slots 0 through 3
 * are therefore left as they were by this pass, and no statement reads a slot that another one
 * wrote.
 */
namespace Infragistics.Win {
    public sealed partial class Office2010ColorTable : MicrosoftColorTable {       
                /// <summary>
                /// The method is static, so every field it touches is static. One pass therefore
                /// updates state shared by all instances rather than per-instance colors, and
                /// running it once covers every instance. Each field named below must be non-null
                /// and must accept index 4, or the assignment for that field throws.
                /// </summary>
                private static void InitializeCustomColors() {
            // This is the only gate on the work. If a first call finds the flag true, it runs all
            // 337 assignments. A second call with the flag still false does nothing and leaves
            // every slot 4 exactly as the first call left it.
            if(!isCustomRefreshNeeded)
                return;

            // The flag is cleared before any set is touched, not after the last one, so it already
            // reads false while the pass is running. A call that arrives in the middle of the
            // pass, including one made from inside AdjustColor, stops at the guard instead of
            // starting a nested second pass.
            isCustomRefreshNeeded = false;

            // AdjustColor receives the entire set, not a single entry, so its result may depend on
            // any slot, old slot 4 included. The target set and index are fixed first, then
            // AdjustColor runs on the set as it stands, then the result is stored. If slot 4 held
            // X before, the call sees X, and X is gone afterward. If the flag is later set true
            // again, the next pass feeds the already adjusted value back into AdjustColor.
            applicationMenu2010NavigationMenuBorderColor[4] = AdjustColor(applicationMenu2010NavigationMenuBorderColor);
            applicationMenu2010ButtonBackColorGradientDark[4] = AdjustColor(applicationMenu2010ButtonBackColorGradientDark);
            applicationMenu2010ButtonBackColorGradientLight[4] = AdjustColor(applicationMenu2010ButtonBackColorGradientLight);
            applicationMenu2010ButtonBorder[4] = AdjustColor(applicationMenu2010ButtonBorder);
            applicationMenu2010ButtonHotTrackedBackColorGradientDark[4] = AdjustColor(applicationMenu2010ButtonHotTrackedBackColorGradientDark);
            applicationMenu2010ButtonHotTrackedBackColorGradientLight[4] = AdjustColor(applicationMenu2010ButtonHotTrackedBackColorGradientLight);
            // The four BorderTop sets alternate Light and Dark with a 1 or 2 suffix. Each is a
            // distinct set with its own slot 4, recomputed from itself alone, so the numbered
            // pairs are neither copied from nor averaged with one another here.
            applicationMenu2010BorderTopGradientLight1[4] = AdjustColor(applicationMenu2010BorderTopGradientLight1);
            applicationMenu2010BorderTopGradientDark1[4] = AdjustColor(applicationMenu2010BorderTopGradientDark1);
            applicationMenu2010BorderTopGradientLight2[4] = AdjustColor(applicationMenu2010BorderTopGradientLight2);
            applicationMenu2010BorderTopGradientDark2[4] = AdjustColor(applicationMenu2010BorderTopGradientDark2);

            // The two ends of a gradient are stored in separate Light and Dark sets, and each end
            // gets its own AdjustColor call. The pass never derives one end from the other, so any
            // link between the two ends has to come from AdjustColor itself or from code that runs
            // later.
            applicationMenu2010NavigationAreaBackGroundGradientLight[4] = AdjustColor(applicationMenu2010NavigationAreaBackGroundGradientLight);
            applicationMenu2010NavigationAreaBackGroundGradientDark[4] = AdjustColor(applicationMenu2010NavigationAreaBackGroundGradientDark);

            // Statement order carries no data between sets: each statement reads and writes only
            // its own set, and none reads a slot written earlier in the pass. Reordering these
            // lines changes only the sequence of AdjustColor calls, not which set receives which
            // stored value.
            applicationMenu2010ContentAreaBackGroundColor[4] = AdjustColor(applicationMenu2010ContentAreaBackGroundColor);
            applicationMenu2010NavigationAreaItemHotTrackBorderColor[4] = AdjustColor(applicationMenu2010NavigationAreaItemHotTrackBorderColor);
            applicationMenu2010NavigationAreaItemHotTrackColor[4] = AdjustColor(applicationMenu2010NavigationAreaItemHotTrackColor);
            applicationMenu2010NavigationAreaItemBackgroundColor[4] = AdjustColor(applicationMenu2010NavigationAreaItemBackgroundColor);
            applicationMenu2010NavigationAreaSelectedItemBorderColor[4] = AdjustColor(applicationMenu2010NavigationAreaSelectedItemBorderColor);
            applicationMenu2010NavigationAreaSelectedItemGradientDark[4] = AdjustColor(applicationMenu2010NavigationAreaSelectedItemGradientDark);
            applicationMenu2010NavigationAreaSelectedItemGradientLight[4] = AdjustColor(applicationMenu2010NavigationAreaSelectedItemGradientLight);
            applicationMenu2010NavigationAreaItemForeColor[4] = AdjustColor(applicationMenu2010NavigationAreaItemForeColor);
            applicationMenu2010NavigationAreaItemSelectedActiveForeColor[4] = AdjustColor(applicationMenu2010NavigationAreaItemSelectedActiveForeColor);
            applicationMenu2010NavigationAreaItemPressedBorderColor[4] = AdjustColor(applicationMenu2010NavigationAreaItemPressedBorderColor);
            applicationMenu2010NavigationAreaItemPressedBackgroundColor[4] = AdjustColor(applicationMenu2010NavigationAreaItemPressedBackgroundColor);
            applicationMenu2010NavigationAreaItemSelectedForeColor[4] = AdjustColor(applicationMenu2010NavigationAreaItemSelectedForeColor);
            // ButtonOuterBorder is a separate set from ButtonBorder, which is adjusted higher up.
            // The two borders of one button do not share a slot, so each needs its own line here
            // to be refreshed.
            applicationMenu2010ButtonOuterBorder[4] = AdjustColor(applicationMenu2010ButtonOuterBorder);
            applicationMenu2010HeaderBackColor[4] = AdjustColor(applicationMenu2010HeaderBackColor);
            applicationMenu2010HeaderBorderColor[4] = AdjustColor(applicationMenu2010HeaderBorderColor);
            applicationMenu2010MenuSeparatorBackColor[4] = AdjustColor(applicationMenu2010MenuSeparatorBackColor);
            applicationMenu2010MenuSeparatorForeColor[4] = AdjustColor(applicationMenu2010MenuSeparatorForeColor);
            applicationMenu2010ButtonPressedGradientDark[4] = AdjustColor(applicationMenu2010ButtonPressedGradientDark);
            applicationMenu2010ButtonPressedGradientLight[4] = AdjustColor(applicationMenu2010ButtonPressedGradientLight);
            applicationMenu2010ButtonHotTrackPressedGlow[4] = AdjustColor(applicationMenu2010ButtonHotTrackPressedGlow);
            // The general button sets start here under the same rule as the menu sets above. A
            // field that is null makes the store throw a NullReferenceException, and an array
            // shorter than five entries makes it throw IndexOutOfRangeException. In either case
            // the flag is already false when the exception leaves the method.
            buttonBackColor[4] = AdjustColor(buttonBackColor);
            buttonCheckedBorderColor[4] = AdjustColor(buttonCheckedBorderColor);
            buttonCheckedGradientDark[4] = AdjustColor(buttonCheckedGradientDark);
            buttonCheckedGradientLight[4] = AdjustColor(buttonCheckedGradientLight);
            buttonForeColor[4] = AdjustColor(buttonForeColor);
            buttonForeColorDisabled[4] = AdjustColor(buttonForeColorDisabled);
            buttonGroupBorderColor[4] = AdjustColor(buttonGroupBorderColor);
            buttonGroupGradientDark[4] = AdjustColor(buttonGroupGradientDark);
            buttonGroupGradientLight[4] = AdjustColor(buttonGroupGradientLight);
            buttonGroupSeparatorDark[4] = AdjustColor(buttonGroupSeparatorDark);
            buttonGroupSeparatorLight[4] = AdjustColor(buttonGroupSeparatorLight);
            // Highlight has both a Border and a BorderInner set. The inner set is a different
            // object, so its slot 4 is recomputed from the inner set alone and is not taken from
            // the outer border value stored on the line just above.
            buttonHighlightBorderColor[4] = AdjustColor(buttonHighlightBorderColor);
            buttonHighlightBorderInner[4] = AdjustColor(buttonHighlightBorderInner);
            // Highlight and HighlightChecked are parallel families, each with border, inner border
            // and two gradient sets. Adding a new state means adding its own sets and its own
            // lines, because no set here serves more than one state.
            buttonHighlightCheckedBorderColor[4] = AdjustColor(buttonHighlightCheckedBorderColor);
            buttonHighlightCheckedBorderInner[4] = AdjustColor(buttonHighlightCheckedBorderInner);
            buttonHighlightCheckedGradientDark[4] = AdjustColor(buttonHighlightCheckedGradientDark);
            buttonHighlightCheckedGradientLight[4] = AdjustColor(buttonHighlightCheckedGradientLight);
            buttonHighlightGradientDark[4] = AdjustColor(buttonHighlightGradientDark);
            buttonHighlightGradientLight[4] = AdjustColor(buttonHighlightGradientLight);
            buttonHighlightLightenColor[4] = AdjustColor(buttonHighlightLightenColor);
            buttonPressedBorderColor[4] = AdjustColor(buttonPressedBorderColor);
            buttonPressedBorderInner[4] = AdjustColor(buttonPressedBorderInner);
            buttonPressedGradientDark[4] = AdjustColor(buttonPressedGradientDark);
            buttonPressedGradientLight[4] = AdjustColor(buttonPressedGradientLight);
            // The three glow sets come after the pressed sets instead of beside their highlight
            // and checked families. Since no statement reads another's set, this placement has no
            // effect on any value that is stored.
            buttonHighlightGlow[4] = AdjustColor(buttonHighlightGlow);
            buttonHighlightCheckedGlow[4] = AdjustColor(buttonHighlightCheckedGlow);
            buttonCheckedGlow[4] = AdjustColor(buttonCheckedGlow);
            // The context menu image sets follow. As everywhere in this method, the back color and
            // the border each hold their own slot 4 and are adjusted separately.
            contextMenuImageBackColor[4] = AdjustColor(contextMenuImageBackColor);
            contextMenuImageBorderColor[4] = AdjustColor(contextMenuImageBorderColor);
            // The dock area gradient is another Dark and Light pair. Each end is passed to
            // AdjustColor on its own and written back only into its own set.
            dockAreaGradientDark[4] = AdjustColor(dockAreaGradientDark);
            dockAreaGradientLight[4] = AdjustColor(dockAreaGradientLight);
            // Editor colors are kept per state. The active, normal and disabled back colors are
            // three sets, so adjusting the normal back color here leaves the disabled one to its
            // own call two lines down.
            editorActiveBackColor[4] = AdjustColor(editorActiveBackColor);
            editorBackColor[4] = AdjustColor(editorBackColor);
            editorBackColorDisabled[4] = AdjustColor(editorBackColorDisabled);
            // Editor button sets come in active, hot-tracked and pressed triples of border, dark
            // gradient and light gradient. That makes nine independent calls, one per set, with no
            // sharing between the states.
            editorButtonActiveBorder[4] = AdjustColor(editorButtonActiveBorder);
            editorButtonActiveGradientDark[4] = AdjustColor(editorButtonActiveGradientDark);
            editorButtonActiveGradientLight[4] = AdjustColor(editorButtonActiveGradientLight);
            editorButtonHotTrackEditorBorder[4] = AdjustColor(editorButtonHotTrackEditorBorder);
            editorButtonHotTrackEditorGradientDark[4] = AdjustColor(editorButtonHotTrackEditorGradientDark);
            editorButtonHotTrackEditorGradientLight[4] = AdjustColor(editorButtonHotTrackEditorGradientLight);
            editorButtonPressedBorder[4] = AdjustColor(editorButtonPressedBorder);
            editorButtonPressedGradientDark[4] = AdjustColor(editorButtonPressedGradientDark);
            editorButtonPressedGradientLight[4] = AdjustColor(editorButtonPressedGradientLight);
            editorBorder[4] = AdjustColor(editorBorder);
            editorDropDownButtonArrow[4] = AdjustColor(editorDropDownButtonArrow);
            editorForeColor[4] = AdjustColor(editorForeColor);
            editorForeColorDisabled[4] = AdjustColor(editorForeColorDisabled);
            // The two inner border sets for editor buttons are placed after the fore colors, away
            // from their border partners. The placement is harmless because each statement touches
            // only the set it names.
            editorButtonPressedBorderInner[4] = AdjustColor(editorButtonPressedBorderInner);
            editorButtonActiveBorderInner[4] = AdjustColor(editorButtonActiveBorderInner);
            // The floating toolbar and container sets are three separate entries, each refreshed
            // once per pass.
            floatingControlContainerToolbar[4] = AdjustColor(floatingControlContainerToolbar);
            floatingToolbarCaption[4] = AdjustColor(floatingToolbarCaption);
            floatingToolbarCaptionText[4] = AdjustColor(floatingToolbarCaptionText);
            // The gallery preview sets cover normal, disabled, hot-tracked, pressed and selected
            // states. A name ending in 2 is a distinct set from the one without the suffix, and
            // each gets its own line. A set that has no line in this method keeps its slot 4
            // unchanged after the pass.
            galleryPreview[4] = AdjustColor(galleryPreview);
            galleryPreviewBorderColor[4] = AdjustColor(galleryPreviewBorderColor);
            galleryPreviewButtonAreaGradientDark[4] = AdjustColor(galleryPreviewButtonAreaGradientDark);
            galleryPreviewButtonAreaGradientLight[4] = AdjustColor(galleryPreviewButtonAreaGradientLight);
            galleryPreviewButtonBorderColor[4] = AdjustColor(galleryPreviewButtonBorderColor);
            galleryPreviewButtonDisabled[4] = AdjustColor(galleryPreviewButtonDisabled);
            galleryPreviewButtonDisabledBorderColor[4] = AdjustColor(galleryPreviewButtonDisabledBorderColor);
            galleryPreviewButtonDisabledForeColor[4] = AdjustColor(galleryPreviewButtonDisabledForeColor);
            // ForeColor2 and ForeColor are separate sets, so a change made through AdjustColor to
            // one never reaches the other within this pass.
            galleryPreviewButtonDisabledForeColor2[4] = AdjustColor(galleryPreviewButtonDisabledForeColor2);
            galleryPreviewButtonForeColor[4] = AdjustColor(galleryPreviewButtonForeColor);
            galleryPreviewButtonForeColor2[4] = AdjustColor(galleryPreviewButtonForeColor2);
            galleryPreviewButtonGradientDark[4] = AdjustColor(galleryPreviewButtonGradientDark);
            galleryPreviewButtonGradientLight[4] = AdjustColor(galleryPreviewButtonGradientLight);
            galleryPreviewButtonHotTrackedBorderColor[4] = AdjustColor(galleryPreviewButtonHotTrackedBorderColor);
            galleryPreviewButtonHotTrackedForeColor[4] = AdjustColor(galleryPreviewButtonHotTrackedForeColor);
            galleryPreviewButtonHotTrackedGradientDark[4] = AdjustColor(galleryPreviewButtonHotTrackedGradientDark);
            galleryPreviewButtonHotTrackedGradientLight[4] = AdjustColor(galleryPreviewButtonHotTrackedGradientLight);
            // The pressed gallery preview sets listed here are the border, ForeColor2 and the two
            // gradient ends. Only these are refreshed for that state, and each one independently.
            galleryPreviewButtonPressedBorderColor[4] = AdjustColor(galleryPreviewButtonPressedBorderColor);
            galleryPreviewButtonPressedForeColor2[4] = AdjustColor(galleryPreviewButtonPressedForeColor2);
            galleryPreviewButtonPressedGradientDark[4] = AdjustColor(galleryPreviewButtonPressedGradientDark);
            galleryPreviewButtonPressedGradientLight[4] = AdjustColor(galleryPreviewButtonPressedGradientLight);
            galleryPreviewButtonToolInactive[4] = AdjustColor(galleryPreviewButtonToolInactive);
            galleryPreviewButtonSelectedBorderColor[4] = AdjustColor(galleryPreviewButtonSelectedBorderColor);
            galleryPreviewButtonSelectedBorderColor2[4] = AdjustColor(galleryPreviewButtonSelectedBorderColor2);            
            // The dark and light grab handle squares are two sets adjusted on their own, so the
            // contrast between them after the pass depends only on what AdjustColor returns for
            // each one.
            grabHandleDarkSquare[4] = AdjustColor(grabHandleDarkSquare);
            grabHandleLightSquare[4] = AdjustColor(grabHandleLightSquare);
            groupCaptionForeColor[4] = AdjustColor(groupCaptionForeColor);
            // Highlight gradients come in MouseDown, NotPressed and Pressed variants, each with
            // Dark and Light ends. That gives six gradient sets, mixed with single sets for
            // specific uses, and every one is recomputed alone.
            highlightMouseDownGradientDark[4] = AdjustColor(highlightMouseDownGradientDark);
            highlightMouseDownGradientLight[4] = AdjustColor(highlightMouseDownGradientLight);
            highlightNotPressedGradientDark[4] = AdjustColor(highlightNotPressedGradientDark);
            highlightNotPressedGradientLight[4] = AdjustColor(highlightNotPressedGradientLight);
            highlightNotPressedTaskPaneNavigationAreaButton[4] = AdjustColor(highlightNotPressedTaskPaneNavigationAreaButton);
            highlightPopupMenuItem[4] = AdjustColor(highlightPopupMenuItem);
            highlightPressedGradientDark[4] = AdjustColor(highlightPressedGradientDark);
            highlightPressedGradientLight[4] = AdjustColor(highlightPressedGradientLight);
            highlightPressedTaskPaneNavigationAreaButton[4] = AdjustColor(highlightPressedTaskPaneNavigationAreaButton);
            // The quick customize highlight has a separate floating set in addition to its
            // gradient pair, and all three are refreshed here.
            highlightQuickCustomizeFloating[4] = AdjustColor(highlightQuickCustomizeFloating);
            highlightQuickCustomizeGradientDark[4] = AdjustColor(highlightQuickCustomizeGradientDark);
            highlightQuickCustomizeGradientLight[4] = AdjustColor(highlightQuickCustomizeGradientLight);
            highlightTaskPaneScrollButton[4] = AdjustColor(highlightTaskPaneScrollButton);
            highlightTaskPaneScrollButtonBorder[4] = AdjustColor(highlightTaskPaneScrollButtonBorder);
            // In this pair Light is adjusted before Dark, the reverse of most nearby pairs.
            // Neither set reads the other, so the order does not change the stored values.
            mainMenuBarGradientLight[4] = AdjustColor(mainMenuBarGradientLight);
            mainMenuBarGradientDark[4] = AdjustColor(mainMenuBarGradientDark);
            // The main menu tool fore colors cover the normal, disabled, highlighted and
            // highlight-pressed states. These are four sets, separate from the general tool fore
            // color sets adjusted later in the method.
            mainMenuToolForecolor[4] = AdjustColor(mainMenuToolForecolor);
            mainMenuToolDisabledForecolor[4] = AdjustColor(mainMenuToolDisabledForecolor);
            mainMenuToolHighlightForecolor[4] = AdjustColor(mainMenuToolHighlightForecolor);
            mainMenuToolHighlightPressedForecolor[4] = AdjustColor(mainMenuToolHighlightPressedForecolor);
            // The menu sets follow. The header border has both an unsuffixed set and a 2 set, and
            // the icon area has both expanded and normal gradients, each pair refreshed
            // independently.
            menuDroppedBackColor[4] = AdjustColor(menuDroppedBackColor);
            menuExpandButtonGradientDark[4] = AdjustColor(menuExpandButtonGradientDark);
            menuExpandButtonGradientLight[4] = AdjustColor(menuExpandButtonGradientLight);
            menuHeaderBackColor[4] = AdjustColor(menuHeaderBackColor);
            menuHeaderBorderColor[4] = AdjustColor(menuHeaderBorderColor);
            menuHeaderBorderColor2[4] = AdjustColor(menuHeaderBorderColor2);
            menuHeaderForeColor[4] = AdjustColor(menuHeaderForeColor);
            menuIconAreaBorderColor[4] = AdjustColor(menuIconAreaBorderColor);
            menuIconAreaExpandedGradientDark[4] = AdjustColor(menuIconAreaExpandedGradientDark);
            menuIconAreaExpandedGradientLight[4] = AdjustColor(menuIconAreaExpandedGradientLight);
            menuIconAreaGradientDark[4] = AdjustColor(menuIconAreaGradientDark);
            menuIconAreaGradientLight[4] = AdjustColor(menuIconAreaGradientLight);
            // Checkmark and checkmark highlight are separate sets, so the highlighted checkmark
            // does not inherit the normal checkmark's adjusted slot 4.
            menuItemCheckmark[4] = AdjustColor(menuItemCheckmark);
            menuItemCheckmarkHighlight[4] = AdjustColor(menuItemCheckmarkHighlight);
            menuItemForeColor[4] = AdjustColor(menuItemForeColor);
            menuItemForeColorDisabled[4] = AdjustColor(menuItemForeColorDisabled);
            // Pager buttons repeat the normal, hot-tracked and pressed triples of border and
            // gradient sets, plus one hot-track inner border set. That is ten calls in all.
            pagerButtonBorderColor[4] = AdjustColor(pagerButtonBorderColor);
            pagerButtonGradientDark[4] = AdjustColor(pagerButtonGradientDark);
            pagerButtonGradientLight[4] = AdjustColor(pagerButtonGradientLight);
            pagerButtonHotTrackedBorderColor[4] = AdjustColor(pagerButtonHotTrackedBorderColor);
            pagerButtonHotTrackedGradientDark[4] = AdjustColor(pagerButtonHotTrackedGradientDark);
            pagerButtonHotTrackedGradientLight[4] = AdjustColor(pagerButtonHotTrackedGradientLight);
            pagerButtonPressedBorderColor[4] = AdjustColor(pagerButtonPressedBorderColor);
            pagerButtonPressedGradientDark[4] = AdjustColor(pagerButtonPressedGradientDark);
            pagerButtonPressedGradientLight[4] = AdjustColor(pagerButtonPressedGradientLight);
            pagerButtonHotTrackBorderInner[4] = AdjustColor(pagerButtonHotTrackBorderInner);
            // The popup gallery has the largest cluster of per-state sets: control border, filter
            // bar, group area and header, items, preview area and resize handle. Each is refreshed
            // by its own statement.
            popupGalleryControlBorderColor[4] = AdjustColor(popupGalleryControlBorderColor);
            popupGalleryFilterBarBorderColor[4] = AdjustColor(popupGalleryFilterBarBorderColor);
            popupGalleryFilterBarForeColor[4] = AdjustColor(popupGalleryFilterBarForeColor);
            popupGalleryFilterBarGradientDark[4] = AdjustColor(popupGalleryFilterBarGradientDark);
            popupGalleryFilterBarGradientLight[4] = AdjustColor(popupGalleryFilterBarGradientLight);
            popupGalleryFilterBarHotTrackedForeColor[4] = AdjustColor(popupGalleryFilterBarHotTrackedForeColor);
            popupGalleryGroupAreaBackColor[4] = AdjustColor(popupGalleryGroupAreaBackColor);
            popupGalleryGroupHeaderBackColor[4] = AdjustColor(popupGalleryGroupHeaderBackColor);
            popupGalleryGroupHeaderBorderColor[4] = AdjustColor(popupGalleryGroupHeaderBorderColor);
            popupGalleryGroupHeaderBorderColor2[4] = AdjustColor(popupGalleryGroupHeaderBorderColor2);
            popupGalleryGroupHeaderForeColor[4] = AdjustColor(popupGalleryGroupHeaderForeColor);
            popupGalleryItemForeColor[4] = AdjustColor(popupGalleryItemForeColor);
            popupGalleryItemHotTrackedBorderColor[4] = AdjustColor(popupGalleryItemHotTrackedBorderColor);
            popupGalleryItemHotTrackedGradientDark[4] = AdjustColor(popupGalleryItemHotTrackedGradientDark);
            popupGalleryItemHotTrackedGradientLight[4] = AdjustColor(popupGalleryItemHotTrackedGradientLight);
            // HotTrackedSelected is a combined state with its own border and gradient sets. These
            // sets are separate from the HotTracked and Selected sets around them, so all three
            // states are refreshed independently.
            popupGalleryItemHotTrackedSelectedBorderColor[4] = AdjustColor(popupGalleryItemHotTrackedSelectedBorderColor);
            popupGalleryItemHotTrackedSelectedGradientDark[4] = AdjustColor(popupGalleryItemHotTrackedSelectedGradientDark);
            popupGalleryItemHotTrackedSelectedGradientLight[4] = AdjustColor(popupGalleryItemHotTrackedSelectedGradientLight);
            popupGalleryItemPressedBorderColor[4] = AdjustColor(popupGalleryItemPressedBorderColor);
            popupGalleryItemPressedGradientDark[4] = AdjustColor(popupGalleryItemPressedGradientDark);
            popupGalleryItemPressedGradientLight[4] = AdjustColor(popupGalleryItemPressedGradientLight);
            popupGalleryItemSelectedBorderColor[4] = AdjustColor(popupGalleryItemSelectedBorderColor);
            popupGalleryItemSelectedGradientDark[4] = AdjustColor(popupGalleryItemSelectedGradientDark);
            popupGalleryItemSelectedGradientLight[4] = AdjustColor(popupGalleryItemSelectedGradientLight);
            popupGalleryPreviewItemAreaBackColor[4] = AdjustColor(popupGalleryPreviewItemAreaBackColor);
            popupGalleryPreviewItemAreaHotTrackedBackColor[4] = AdjustColor(popupGalleryPreviewItemAreaHotTrackedBackColor);
            popupGalleryResizeHandleBorderColor[4] = AdjustColor(popupGalleryResizeHandleBorderColor);
            popupGalleryResizeHandleGradientDark[4] = AdjustColor(popupGalleryResizeHandleGradientDark);
            popupGalleryResizeHandleGradientLight[4] = AdjustColor(popupGalleryResizeHandleGradientLight);
            // The popup menu border and its scroll item sets follow, again as normal, hot-tracked
            // and pressed triples of border, dark gradient and light gradient.
            popupMenuBorder[4] = AdjustColor(popupMenuBorder);
            popupMenuScrollItemBorder[4] = AdjustColor(popupMenuScrollItemBorder);
            popupMenuScrollItemGradientDark[4] = AdjustColor(popupMenuScrollItemGradientDark);
            popupMenuScrollItemGradientLight[4] = AdjustColor(popupMenuScrollItemGradientLight);
            popupMenuScrollItemHotTrackedBorder[4] = AdjustColor(popupMenuScrollItemHotTrackedBorder);
            popupMenuScrollItemHotTrackedGradientDark[4] = AdjustColor(popupMenuScrollItemHotTrackedGradientDark);
            popupMenuScrollItemHotTrackedGradientLight[4] = AdjustColor(popupMenuScrollItemHotTrackedGradientLight);
            popupMenuScrollItemPressedBorder[4] = AdjustColor(popupMenuScrollItemPressedBorder);
            popupMenuScrollItemPressedGradientDark[4] = AdjustColor(popupMenuScrollItemPressedGradientDark);
            popupMenuScrollItemPressedGradientLight[4] = AdjustColor(popupMenuScrollItemPressedGradientLight);
            // The open state of a popup menu tool has its own fore color and gradient sets,
            // separate from the pressed gradient pair that comes next.
            popupMenuToolOpenForecolor[4] = AdjustColor(popupMenuToolOpenForecolor);
            popupMenuToolOpenGradientDark[4] = AdjustColor(popupMenuToolOpenGradientDark);
            popupMenuToolOpenGradientLight[4] = AdjustColor(popupMenuToolOpenGradientLight);
            // The general pressed gradient pair is adjusted here, separately from the many pressed
            // sets belonging to specific controls.
            pressedGradientDark[4] = AdjustColor(pressedGradientDark);
            pressedGradientLight[4] = AdjustColor(pressedGradientLight);
            // The quick customize sets have a normal gradient pair, an open gradient pair and an
            // open floating set, each refreshed once.
            quickCustomizeForecolor[4] = AdjustColor(quickCustomizeForecolor);
            quickCustomizeGradientDark[4] = AdjustColor(quickCustomizeGradientDark);
            quickCustomizeGradientLight[4] = AdjustColor(quickCustomizeGradientLight);
            quickCustomizeOpenFloating[4] = AdjustColor(quickCustomizeOpenFloating);
            quickCustomizeOpenGradientDark[4] = AdjustColor(quickCustomizeOpenGradientDark);
            quickCustomizeOpenGradientLight[4] = AdjustColor(quickCustomizeOpenGradientLight);
            // The active caption area has two back color sets, BackColor and BackColor2, while the
            // inactive caption area has one. Each of the three gets its own AdjustColor call.
            ribbonCaptionAreaActiveBackColor[4] = AdjustColor(ribbonCaptionAreaActiveBackColor);
            ribbonCaptionAreaActiveBackColor2[4] = AdjustColor(ribbonCaptionAreaActiveBackColor2);
            ribbonCaptionAreaInactiveBackColor[4] = AdjustColor(ribbonCaptionAreaInactiveBackColor);
            ribbonCaptionAreaActiveForeColor[4] = AdjustColor(ribbonCaptionAreaActiveForeColor);
            ribbonCaptionAreaInactiveForeColor[4] = AdjustColor(ribbonCaptionAreaInactiveForeColor);
            // Ribbon group buttons carry two border sets per state, named with and without 2, for
            // the normal, hot-tracked and pressed states. That is six border sets, each
            // independent of the others.
            ribbonGroupButtonBorderColor[4] = AdjustColor(ribbonGroupButtonBorderColor);
            ribbonGroupButtonBorderColor2[4] = AdjustColor(ribbonGroupButtonBorderColor2);
            ribbonGroupButtonForeColor[4] = AdjustColor(ribbonGroupButtonForeColor);
            ribbonGroupButtonGradientDark[4] = AdjustColor(ribbonGroupButtonGradientDark);
            ribbonGroupButtonGradientLight[4] = AdjustColor(ribbonGroupButtonGradientLight);
            ribbonGroupButtonHotTrackedBorderColor[4] = AdjustColor(ribbonGroupButtonHotTrackedBorderColor);
            ribbonGroupButtonHotTrackedBorderColor2[4] = AdjustColor(ribbonGroupButtonHotTrackedBorderColor2);
            ribbonGroupButtonHotTrackedGradientDark[4] = AdjustColor(ribbonGroupButtonHotTrackedGradientDark);
            ribbonGroupButtonHotTrackedGradientLight[4] = AdjustColor(ribbonGroupButtonHotTrackedGradientLight);
            ribbonGroupButtonPressedBorderColor[4] = AdjustColor(ribbonGroupButtonPressedBorderColor);
            ribbonGroupButtonPressedBorderColor2[4] = AdjustColor(ribbonGroupButtonPressedBorderColor2);
            ribbonGroupButtonPressedGradientDark[4] = AdjustColor(ribbonGroupButtonPressedGradientDark);
            ribbonGroupButtonPressedGradientLight[4] = AdjustColor(ribbonGroupButtonPressedGradientLight);
            ribbonGroupDropDownBorderColor[4] = AdjustColor(ribbonGroupDropDownBorderColor);
            ribbonGroupDropDownGradientDark[4] = AdjustColor(ribbonGroupDropDownGradientDark);
            ribbonGroupDropDownGradientLight[4] = AdjustColor(ribbonGroupDropDownGradientLight);
            // The ribbon group separator has dark, light and border sets, three calls with no
            // value passed between them.
            ribbonGroupSeparatorDark[4] = AdjustColor(ribbonGroupSeparatorDark);
            ribbonGroupSeparatorLight[4] = AdjustColor(ribbonGroupSeparatorLight);
            ribbonGroupSeparatorBorderColor[4] = AdjustColor(ribbonGroupSeparatorBorderColor);
            // The QAT sets come next, covering bottom and top back colors, the bottom border and
            // the dark and light glyph sets, followed by the tab area gradient pair, which is
            // adjusted Dark first.
            ribbonQATBottomBackColor[4] = AdjustColor(ribbonQATBottomBackColor);
            ribbonQATBottomBorderColor[4] = AdjustColor(ribbonQATBottomBorderColor);
            ribbonQATGlyphDark[4] = AdjustColor(ribbonQATGlyphDark);
            ribbonQATGlyphLight[4] = AdjustColor(ribbonQATGlyphLight);
            ribbonQATTopBackColor[4] = AdjustColor(ribbonQATTopBackColor);
            ribbonTabAreaBackColorGradientDark[4] = AdjustColor(ribbonTabAreaBackColorGradientDark);
            ribbonTabAreaBackColorGradientLight[4] = AdjustColor(ribbonTabAreaBackColorGradientLight);
            // Field names in this block differ in casing, scrollbar versus scrollBar. C# is
            // case-sensitive, so any added line must spell the field exactly as it is declared.
            scrollbarBorderColor[4] = AdjustColor(scrollbarBorderColor);
            scrollbarButtonForeColor[4] = AdjustColor(scrollbarButtonForeColor);
            scrollbarButtonForeColorDisabled[4] = AdjustColor(scrollbarButtonForeColorDisabled);
            scrollbarButtonPressedBorderColor[4] = AdjustColor(scrollbarButtonPressedBorderColor);
            scrollbarButtonPressedGradientDark[4] = AdjustColor(scrollbarButtonPressedGradientDark);
            scrollbarButtonPressedGradientLight[4] = AdjustColor(scrollbarButtonPressedGradientLight);
            scrollbarButtonPressedInnerBorderColor[4] = AdjustColor(scrollbarButtonPressedInnerBorderColor);
            scrollbarButtonHotTrackedBorderColor[4] = AdjustColor(scrollbarButtonHotTrackedBorderColor);
            scrollbarButtonHotTrackedGradientDark[4] = AdjustColor(scrollbarButtonHotTrackedGradientDark);
            scrollbarButtonHotTrackedGradientLight[4] = AdjustColor(scrollbarButtonHotTrackedGradientLight);
            scrollbarButtonHotTrackedInnerBorderColor[4] = AdjustColor(scrollbarButtonHotTrackedInnerBorderColor);
            // The ScrollbarHotTracked button sets are separate from the button's own HotTracked
            // sets above, and each of the three is adjusted alone.
            scrollbarButtonScrollbarHotTrackedBorderColor[4] = AdjustColor(scrollbarButtonScrollbarHotTrackedBorderColor);
            scrollbarButtonScrollbarHotTrackedGradientDark[4] = AdjustColor(scrollbarButtonScrollbarHotTrackedGradientDark);
            scrollbarButtonScrollbarHotTrackedGradientLight[4] = AdjustColor(scrollbarButtonScrollbarHotTrackedGradientLight);
            scrollbarThumbBorderColor[4] = AdjustColor(scrollbarThumbBorderColor);
            scrollbarThumbGradientDark[4] = AdjustColor(scrollbarThumbGradientDark);
            scrollbarThumbGradientLight[4] = AdjustColor(scrollbarThumbGradientLight);
            // The scroll bar track has a back color set and a pressed gradient pair, and the
            // differently cased names are used as they stand.
            scrollBarTrackBackColor[4] = AdjustColor(scrollBarTrackBackColor);
            scrollBarTrackPressedGradientDark[4] = AdjustColor(scrollBarTrackPressedGradientDark);
            scrollBarTrackPressedGradientLight[4] = AdjustColor(scrollBarTrackPressedGradientLight);
            // Tab sets cover fore colors, borders, hot-tracked borders numbered 1 and 2, and
            // selected colors. Each numbered set is distinct and refreshed on its own.
            selectedTabForeColor[4] = AdjustColor(selectedTabForeColor);
            separatorDark[4] = AdjustColor(separatorDark);
            separatorLight[4] = AdjustColor(separatorLight);
            tabBorderColor[4] = AdjustColor(tabBorderColor);
            tabForeColor[4] = AdjustColor(tabForeColor);
            tabHotTrackedBorderColor1[4] = AdjustColor(tabHotTrackedBorderColor1);
            tabHotTrackedBorderColor2[4] = AdjustColor(tabHotTrackedBorderColor2);
            tabNonSelectedHotTrackedBackColor[4] = AdjustColor(tabNonSelectedHotTrackedBackColor);
            tabSelectedBackColor[4] = AdjustColor(tabSelectedBackColor);
            tabSelectedBorderColor[4] = AdjustColor(tabSelectedBorderColor);
            // Task pane sets include the active caption gradient ends, the border, the content and
            // navigation areas, the navigation separators and the scroll button sets.
            taskPaneActiveCaptionDark[4] = AdjustColor(taskPaneActiveCaptionDark);
            taskPaneActiveCaptionLight[4] = AdjustColor(taskPaneActiveCaptionLight);
            taskPaneBorder[4] = AdjustColor(taskPaneBorder);
            taskPaneContentArea[4] = AdjustColor(taskPaneContentArea);
            taskPaneNavigationArea[4] = AdjustColor(taskPaneNavigationArea);
            taskPaneNavigationToolSeparatorDark[4] = AdjustColor(taskPaneNavigationToolSeparatorDark);
            taskPaneNavigationToolSeparatorLight[4] = AdjustColor(taskPaneNavigationToolSeparatorLight);
            taskPaneScrollButton[4] = AdjustColor(taskPaneScrollButton);
            taskPaneScrollButtonBorder[4] = AdjustColor(taskPaneScrollButtonBorder);
            // The tearaway strip is a single set refreshed with the toolbar group that follows.
            tearawayStrip[4] = AdjustColor(tearawayStrip);
            // Toolbar corner shadows use three sets, Dark, Light and Medium. The pass computes
            // Medium from its own set, not from the other two.
            toolbarCornerShadowDark[4] = AdjustColor(toolbarCornerShadowDark);
            toolbarCornerShadowLight[4] = AdjustColor(toolbarCornerShadowLight);
            toolbarCornerShadowMedium[4] = AdjustColor(toolbarCornerShadowMedium);
            toolbarGradientDark[4] = AdjustColor(toolbarGradientDark);
            toolbarGradientLight[4] = AdjustColor(toolbarGradientLight);
            toolbarUnderline[4] = AdjustColor(toolbarUnderline);
            // Tool borders have normal, mouse-down and highlight sets, followed by four tool fore
            // color states, all independent.
            toolBorder[4] = AdjustColor(toolBorder);
            toolBorderMouseDown[4] = AdjustColor(toolBorderMouseDown);
            toolBorderHighlight[4] = AdjustColor(toolBorderHighlight);
            toolDisabledForecolor[4] = AdjustColor(toolDisabledForecolor);
            toolForeColor[4] = AdjustColor(toolForeColor);
            toolHighlightForecolor[4] = AdjustColor(toolHighlightForecolor);
            toolHighlightPressedForecolor[4] = AdjustColor(toolHighlightPressedForecolor);
            // The tooltip border, fore color and gradient pair are four sets, each refreshed once.
            toolTipBorder[4] = AdjustColor(toolTipBorder);
            toolTipForecolor[4] = AdjustColor(toolTipForecolor);
            toolTipGradientDark[4] = AdjustColor(toolTipGradientDark);
            toolTipGradientLight[4] = AdjustColor(toolTipGradientLight);
            // The rounded form border has outer, inner and inactive outer sets. These are three
            // separate slots 4, adjusted one by one.
            roundedFormBorderOuter[4] = AdjustColor(roundedFormBorderOuter);
            roundedFormBorderInner[4] = AdjustColor(roundedFormBorderInner);
            roundedFormBorderOuterInactive[4] = AdjustColor(roundedFormBorderOuterInactive);
            // Ribbon caption buttons use hot-tracked and pressed triples of dark gradient, light
            // gradient and border, six calls in all.
            ribbonCaptionButtonHotTrackedGradientDark[4] = AdjustColor(ribbonCaptionButtonHotTrackedGradientDark);
            ribbonCaptionButtonHotTrackedGradientLight[4] = AdjustColor(ribbonCaptionButtonHotTrackedGradientLight);
            ribbonCaptionButtonHotTrackedBorderColor[4] = AdjustColor(ribbonCaptionButtonHotTrackedBorderColor);
            ribbonCaptionButtonPressedGradientDark[4] = AdjustColor(ribbonCaptionButtonPressedGradientDark);
            ribbonCaptionButtonPressedGradientLight[4] = AdjustColor(ribbonCaptionButtonPressedGradientLight);
            ribbonCaptionButtonPressedBorderColor[4] = AdjustColor(ribbonCaptionButtonPressedBorderColor);
            // The two tab item separator sets, one named with 2, are adjusted independently.
            tabItemSeparatorColor[4] = AdjustColor(tabItemSeparatorColor);
            tabItemSeparatorColor2[4] = AdjustColor(tabItemSeparatorColor2);
            // The officeNavBar sets make up the last block: 31 statements covering the bar, its
            // items in the selected, hot-tracked and pressed states, the glow, the peek window and
            // the menu.
            officeNavBarBackColor[4] = AdjustColor(officeNavBarBackColor);
            officeNavBarBackColor2[4] = AdjustColor(officeNavBarBackColor2);
            officeNavBarBorderColor[4] = AdjustColor(officeNavBarBorderColor);
            officeNavBarForeColor[4] = AdjustColor(officeNavBarForeColor);
            officeNavBarItemSelectedBackColor[4] = AdjustColor(officeNavBarItemSelectedBackColor);
            officeNavBarItemSelectedBackColor2[4] = AdjustColor(officeNavBarItemSelectedBackColor2);
            officeNavBarItemSelectedBorderColor[4] = AdjustColor(officeNavBarItemSelectedBorderColor);
            officeNavBarItemSelectedBorderColor2[4] = AdjustColor(officeNavBarItemSelectedBorderColor2);
            officeNavBarItemSelectedForeColor[4] = AdjustColor(officeNavBarItemSelectedForeColor);
            officeNavBarItemHotTrackedBackColor[4] = AdjustColor(officeNavBarItemHotTrackedBackColor);
            officeNavBarItemHotTrackedBackColor2[4] = AdjustColor(officeNavBarItemHotTrackedBackColor2);
            officeNavBarItemHotTrackedBorderColor[4] = AdjustColor(officeNavBarItemHotTrackedBorderColor);
            officeNavBarItemHotTrackedBorderColor2[4] = AdjustColor(officeNavBarItemHotTrackedBorderColor2);
            officeNavBarItemHotTrackedForeColor[4] = AdjustColor(officeNavBarItemHotTrackedForeColor);
            // The pressed item sets come as pairs of back colors and pairs of border colors, each
            // member named with or without 2 and refreshed on its own.
            officeNavBarItemPressedBackColor[4] = AdjustColor(officeNavBarItemPressedBackColor);
            officeNavBarItemPressedBackColor2[4] = AdjustColor(officeNavBarItemPressedBackColor2);
            officeNavBarItemPressedBorderColor[4] = AdjustColor(officeNavBarItemPressedBorderColor);
            officeNavBarItemPressedBorderColor2[4] = AdjustColor(officeNavBarItemPressedBorderColor2);
            officeNavBarItemPressedForeColor[4] = AdjustColor(officeNavBarItemPressedForeColor);
            officeNavBarItemGlowColor[4] = AdjustColor(officeNavBarItemGlowColor);
            // The peek back color and peek border are two sets, adjusted without reference to the
            // bar's own border set above.
            officeNavBarPeekBackColor[4] = AdjustColor(officeNavBarPeekBackColor);
            officeNavBarPeekBorderColor[4] = AdjustColor(officeNavBarPeekBorderColor);
            officeNavBarMenuBackColor[4] = AdjustColor(officeNavBarMenuBackColor);
            officeNavBarMenuForeColor[4] = AdjustColor(officeNavBarMenuForeColor);
            officeNavBarMenuBorderColor[4] = AdjustColor(officeNavBarMenuBorderColor);
            officeNavBarMenuSeparatorColor[4] = AdjustColor(officeNavBarMenuSeparatorColor);
            // The hot-tracked menu item sets repeat the two-set pattern for back colors and
            // borders, with one fore color set.
            officeNavBarHotTrackedMenuItemBackColor[4] = AdjustColor(officeNavBarHotTrackedMenuItemBackColor);
            officeNavBarHotTrackedMenuItemBackColor2[4] = AdjustColor(officeNavBarHotTrackedMenuItemBackColor2);
            officeNavBarHotTrackedMenuItemForeColor[4] = AdjustColor(officeNavBarHotTrackedMenuItemForeColor);
            officeNavBarHotTrackedMenuItemBorderColor[4] = AdjustColor(officeNavBarHotTrackedMenuItemBorderColor);
            // This is the final assignment. The method then returns with the flag still false, so
            // no set is adjusted again until the flag is set back to true. Any color set added to
            // the class has its slot 4 recomputed only if a line for it is added to this method.
            officeNavBarHotTrackedMenuItemBorderColor2[4] = AdjustColor(officeNavBarHotTrackedMenuItemBorderColor2);            
        }
    }
}
