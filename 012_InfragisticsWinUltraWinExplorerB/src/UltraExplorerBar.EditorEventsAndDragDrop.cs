/*
 * Supports the explorer bar control in several areas: serializing its settings, styling its scroll
 * bar, managing group selection and item check states, running in-place editing, and supporting
 * drag and drop. SerializationHelper writes only the properties that pass their ShouldSerialize
 * checks. The editor handlers share state across one edit session. BeforeEnterEditMode records the
 * group or item being edited in objectInEditMode, the exit handlers read it, and AfterExitEditMode
 * clears it and unhooks the editor. The last key the editor saw is also kept, so an Escape can
 * stop edited text from being committed. During a drag, hover and scroll timers drive group
 * expansion and auto-scroll until TerminateDragDropOperation stops both timers and resets all drag
 * state.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinExplorerBar.Serialization;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.Touch;
using System.Configuration;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.Notifications;

namespace Infragistics.Win.UltraWinExplorerBar
{
    public partial class UltraExplorerBar : Infragistics.Win.UltraControlBase, Infragistics.Shared.IUltraLicensedComponent, Infragistics.Win.IImageListProvider, ISupportInitialize, ICodeDomSerializableEX, ICodeDomSerializable, Infragistics.Win.ISelectionManager, Infragistics.Win.UltraWinExplorerBar.IItemContainer, IPersistComponentSettings, IValidatorClient, Infragistics.Win.Touch.IGestureConsumer, Infragistics.Win.Notifications.INotificationBadgeSettingsOwner
	{
		#region Code for Serialization

        #region SerializationHelper

        /// <summary>
        /// Each property is added to the SerializationInfo only when its ShouldSerialize method
        /// returns true, so values left at their defaults are not written at all. Every value goes
        /// under a fixed string name taken from the property, and renaming a key changes the stored
        /// form. Being protected internal and virtual, a derived class can override this to add or
        /// drop entries, calling the base to keep these.
        /// </summary>
        internal protected virtual void SerializationHelper(SerializationInfo info, StreamingContext context)
        {
            if (this.ShouldSerializeAcceptsFocus())
            {
                Utils.SerializeProperty(info, "AcceptsFocus", this.acceptsFocus);
            }
            if (this.ShouldSerializeAnimationEnabled())
            {
                Utils.SerializeProperty(info, "AnimationEnabled", this.animationEnabled);
            }
            if (this.ShouldSerializeAnimationSpeed())
            {
                Utils.SerializeProperty(info, "AnimationSpeed", this.animationSpeed);
            }
            if (this.ShouldSerializeAppearance())
            {
                // The Appearance and navigation appearance entries are written from their holder
                // fields rather than from resolved appearance objects.
                Utils.SerializeProperty(info, "Appearance", this.appearanceHolder);
            }
            if (this.ShouldSerializeAppearances())
            {
                Utils.SerializeProperty(info, "Appearances", this.appearances);
            }
            if (this.ShouldSerializeAutoScrollStyle())
            {
                Utils.SerializeProperty(info, "AutoScrollStyle", this.autoScrollStyle);
            }
            if (this.ShouldSerializeBorderStyle())
            {
                Utils.SerializeProperty(info, "BorderStyle", this.borderStyle);
            }
            if (this.ShouldSerializeColumnCount())
            {
                Utils.SerializeProperty(info, "ColumnCount", this.columnCount);
            }
            if (this.ShouldSerializeColumnSpacing())
            {
                Utils.SerializeProperty(info, "ColumnSpacing", this.columnSpacing);
            }
            if (this.ShouldSerializeGroups())
            {
                Utils.SerializeProperty(info, "Groups", this.groups);
            }
            if (this.ShouldSerializeGroupSettings())
            {
                Utils.SerializeProperty(info, "GroupSettings", this.groupSettings);
            }
            if (this.ShouldSerializeGroupSpacing())
            {
                Utils.SerializeProperty(info, "GroupSpacing", this.groupSpacing);
            }
            if (this.ShouldSerializeImageSizeLarge())
            {
                Utils.SerializeProperty(info, "ImageSizeLarge", this.imageSizeLarge);
            }
            if (this.ShouldSerializeImageSizeSmall())
            {
                Utils.SerializeProperty(info, "ImageSizeSmall", this.imageSizeSmall);
            }
            if (this.ShouldSerializeImageTransparentColor())
            {
                Utils.SerializeProperty(info, "ImageTransparentColor", this.imageTransparentColor);
            }
            if (this.ShouldSerializeItemSettings())
            {
                Utils.SerializeProperty(info, "ItemSettings", this.itemSettings);
            }
            if (this.ShouldSerializeMargins())
            {
                Utils.SerializeProperty(info, "Margins", this.margins);
            }
            if (this.ShouldSerializeNavigationAllowGroupReorder())
            {
                Utils.SerializeProperty(info, "NavigationAllowGroupReorder", this.navigationAllowGroupReorder);
            }
            if (this.ShouldSerializeNavigationMaxGroupHeaders())
            {
                Utils.SerializeProperty(info, "NavigationMaxGroupHeaders", this.navigationMaxGroupHeaders);
            }
            if (this.ShouldSerializeNavigationCurrentGroupAreaMinHeight())
            {
                Utils.SerializeProperty(info, "NavigationCurrentGroupAreaMinHeight", this.navigationCurrentGroupAreaMinHeight);
            }
            if (this.ShouldSerializeNavigationCurrentGroupAreaHeaderVisible())
            {
                Utils.SerializeProperty(info, "NavigationCurrentGroupAreaHeaderVisible", this.navigationCurrentGroupAreaHeaderVisible);
            }
            if(this.ShouldSerializeNotificationBadgeSettings())
            {
                Utils.SerializeProperty(info, "NotificationBadgeSettings", this.notificationBadgeSettings);
            }
            if (this.ShouldSerializeScrollBarLook())
            {
                Utils.SerializeProperty(info, "ScrollBarLook", this.scrollBarLook);
            }
            if (this.ShouldSerializeScrollbars())
            {
                Utils.SerializeProperty(info, "Scrollbars", this.scrollbars);
            }
            if (this.ShouldSerializeShowDefaultContextMenu())
            {
                Utils.SerializeProperty(info, "ShowDefaultContextMenu", this.showDefaultContextMenu);
            }
            if (this.ShouldSerializeStateButtonCheckStyle())
            {
                Utils.SerializeProperty(info, "StateButtonCheckStyle", this.stateButtonCheckStyle);
            }
            if (this.ShouldSerializeStyle())
            {
                Utils.SerializeProperty(info, "Style", this.style);
            }
            if (this.ShouldSerializeUseLargeGroupHeaderImages())
            {
                Utils.SerializeProperty(info, "UseLargeGroupHeaderImages", this.useLargeGroupHeaderImages);
            }
            if (this.ShouldSerializeUseLargeNavigationOverflowButtonImages())
            {
                Utils.SerializeProperty(info, "UseLargeNavigationOverflowButtonImages", this.useLargeNavigationOverflowButtonImages);
            }
            if (this.ShouldSerializeViewStyle())
            {
                Utils.SerializeProperty(info, "ViewStyle", this.viewStyle);
            }
            if (this.ShouldSerializeNavigationSplitterAppearance())
            {
                Utils.SerializeProperty(info, "NavigationSplitterAppearance", this.navigationSplitterAppearanceHolder);
            }
            if (this.ShouldSerializeNavigationOverflowButtonAreaAppearance())
            {
                Utils.SerializeProperty(info, "NavigationOverflowButtonAreaAppearance", this.navigationOverflowButtonAreaAppearanceHolder);
            }
            if (this.ShouldSerializeNavigationPaneExpandedState())
            {
                Utils.SerializeProperty(info, "NavigationPaneExpandedState", this.navigationPaneExpandedState);
            }
            if (this.ShouldSerializeNavigationPaneExpansionMode())
            {
                Utils.SerializeProperty(info, "NavigationPaneExpansionMode", this.navigationPaneExpansionMode);
            }
            if (this.ShouldSerializeNavigationPaneExpansionThreshold())
            {
                Utils.SerializeProperty(info, "NavigationPaneExpansionThreshold", this.navigationPaneExpansionThreshold);
            }
            if (this.ShouldSerializeNavigationPaneFlyoutMaximumSize())
            {
                Utils.SerializeProperty(info, "NavigationPaneFlyoutMaximumSize", this.navigationPaneFlyoutMaximumSize);
            }
            if (this.ShouldSerializeNavigationPaneFlyoutMinimumSize())
            {
                Utils.SerializeProperty(info, "NavigationPaneFlyoutMinimumSize", this.navigationPaneFlyoutMinimumSize);
            }
            if (this.ShouldSerializeNavigationOverflowButtonAreaVisible())
            {
                Utils.SerializeProperty(info, "NavigationOverflowButtonAreaVisible", this.navigationOverflowButtonAreaVisible);
            }
            if (this.ShouldSerializeNavigationPaneFlyoutSize())
            {
                Utils.SerializeProperty(info, "NavigationPaneFlyoutSize", this.navigationPaneFlyoutSize);
            }
            // SelectedGroup has no ShouldSerialize check. It is written whenever a group is
            // selected and omitted when none is. The group is wrapped in a SelectedGroupSerializer
            // built from it rather than being stored as the group object itself.
            if (this.selectedGroup != null)
            {
                UltraExplorerBarStreamer.SelectedGroupSerializer obj = new UltraExplorerBarStreamer.SelectedGroupSerializer(this.selectedGroup);
                Utils.SerializeProperty(info, "SelectedGroup", obj);
            }
        }
        #endregion SerializationHelper

        #endregion Code for Serialization
        #region Code for ScrollBar
        /// <summary>
        /// Does nothing until the scroll bar exists. Each branch touches different settings.
        /// Office2000 sets only the themed alpha to transparent and leaves ViewStyle as it is.
        /// Office2007 sets only the scroll bar ViewStyle and leaves the alpha as it is. Every other
        /// style puts both the alpha and the ViewStyle back to Default.
        /// </summary>
        internal void SetScrollBarStyle()
        {
            
            if (this.scrollBar != null)
            {
                if(this.IsViewStyleOffice2000)
                {
                    this.scrollBar.ScrollBarLook.Appearance.ThemedElementAlpha = Alpha.Transparent;
                            
                }
                else if (this.IsViewStyleOffice2007)
                {
                    this.scrollBar.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
                }
                else
                {
                    this.scrollBar.ScrollBarLook.Appearance.ThemedElementAlpha = Alpha.Default;
                    this.scrollBar.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Default;
                }
                
            }

        }
        #endregion //Code for ScrollBar

        #region Miscelanious Internal Methods/Properties
        /// <summary>
        /// For styles other than listbar, toolbox and Outlook navigation pane, toggling Visible is
        /// the whole effect. For those three styles the selection is kept on a visible group where
        /// one exists.
        /// </summary>
        internal void ToggleGroupVisibility(UltraExplorerBarGroup group)
        {
            group.Visible = !group.Visible;

            // If the selected group is no longer visible, we need to select 
            // another one if possible. For backbar/toolbox, we want to always
            // have a group selected so we'll make sure we select the next/prev
            // group. For static/outlook navigation pane, we're just concerned
            // with making sure something is selected if possible.
            //
            if (this.IsListbarStyle || this.IsToolboxStyle || this.IsOutlookNavigationPaneStyle)
            {
                // A selected group that has just been hidden hands selection to the first group
                // after it whose VisibleResolved is true. Failing that, it goes to the nearest
                // such group before it. Example: groups 0 to 4, with group 2 selected and hidden.
                // If group 3 is hidden and group 4 is visible, group 4 is chosen. If groups 3 and
                // 4 are both hidden, group 1 is tried next, then group 0. If no group qualifies,
                // SelectedGroup is left pointing at the hidden group.
                if (!group.Visible && group.Selected)
                {
                    // The count check only skips the forward scan when the group is last. The loop
                    // below would run zero times in that case anyway.
                    if (this.Groups.Count > group.Index + 1)
                    {
                        // try to select the next group
                        for (int i = group.Index + 1; i < this.Groups.Count; i++)
                        {
                            if (this.Groups[i].VisibleResolved == true)
                            {
                                this.SelectedGroup = this.Groups[i];
                                return;
                            }
                        }
                    }

                    // The backward scan starts at the neighbour just before the group and walks
                    // down to index 0. It returns at the first group whose VisibleResolved is
                    // true.
                    if (group.Index > 0)
                    {
                        for (int i = group.Index - 1; i > -1; i--)
                        {
                            if (this.Groups[i].VisibleResolved == true)
                            {
                                this.SelectedGroup = this.Groups[i];
                                return;
                            }
                        }
                    }
                }
                else if ( group.Visible && (this.SelectedGroup == null || false == this.SelectedGroup.VisibleResolved))
                {
                    this.SelectedGroup = group;
                }
            }
        }

        /// <summary>
        /// Clamps the stored scrollPosition field through the overload below. The field is written
        /// only when the clamped value differs.
        /// </summary>
        internal void VerifyScrollPosition()
        {
            int tempYScrollPos = this.VerifyScrollPosition(this.scrollPosition);

            if (this.scrollPosition != tempYScrollPos)
            {
                this.scrollPosition = tempYScrollPos;
            }

        }
        
        /// <summary>
        /// Verifies if the scroll position is valid and returns a valid position if not.
        /// </summary>
        internal int VerifyScrollPosition(int scrollPosition)
        {
            // Zero is returned at once, without reading the UI element or the group layout. A
            // position of zero is accepted even before a layout exists.
            if (scrollPosition == 0)
            {
                return scrollPosition;
            }
            
            int tempScrollPosition = scrollPosition;
            // The usable viewport is the area inside the control's borders with the resolved
            // margins removed. Only its height is compared below.
            Rectangle groupsRect = UltraExplorerBarUtility.RectMinusMargins(this.ControlUIElement.RectInsideBorders, this.MarginsResolved);

            // If the content left below the position is shorter than the viewport, the position is
            // pulled back so the content ends at the viewport bottom. Example: ScrollHeight 500,
            // viewport height 200, position 400. Since 500 - 400 = 100 < 200, the position becomes
            // 300.
            if (this.VisibleGroupsManager.ScrollHeight - tempScrollPosition < groupsRect.Height)
            {
                tempScrollPosition = this.VisibleGroupsManager.ScrollHeight - groupsRect.Height;
            }
            // When all the content fits, the subtraction above goes negative, and this clamps it
            // to zero. Example: ScrollHeight 150, viewport height 200 gives -50, which becomes 0.
            // A negative input such as -10 passes the first check, because 510 > 200, and is also
            // clamped to 0 here.
            if (tempScrollPosition < 0)
            {
                tempScrollPosition = 0;
            }

            return tempScrollPosition;
        }
        /// <summary>
        /// Items not attached to both a control and a group are ignored silently. When allowCancel
        /// is true, ItemCheckStateChanging is raised first, and a cancel returns before anything
        /// changes. UncheckAllItems passes false, so that path cannot be vetoed.
        /// </summary>
        internal void CheckItem(UltraExplorerBarItem item, bool newValue, bool allowCancel)
        {
            if (null == item.ExplorerBar || null == item.Group)
                return;

            if (allowCancel)
            {
                CancelableItemEventArgs beforeItemCheckStateChangedArgs = new CancelableItemEventArgs(item);
                this.FireEvent(UltraExplorerBarEventIds.ItemCheckStateChanging, beforeItemCheckStateChangedArgs);
                if (beforeItemCheckStateChangedArgs.Cancel)
                    return;
            }

            // The new state is applied before other items are cleared and before any after event
            // is raised. Handlers of ItemCheckStateChanged therefore see the final state of every
            // item.
            item.InternalSetChecked(newValue);

            //If the item is actually being checked
            //and if we are not allowing Multiple Checks
            // Then we need to uncheck all other items
            UltraExplorerBarItem itemWhoseCheckedPropertyWasChangedInternally = null;
            // Clearing other items happens only when checking. Unchecking an item never affects
            // its peers.
            if (newValue)
            {
                //IF the CheckStyle is ExclusiveWithinControl 
                //Loop Through all the items in the Grouops 
                if(this.StateButtonCheckStyleResolved == StateButtonCheckStyle.ExclusiveWithinControl)
                {
                    UltraExplorerBarGroupsCollection.UltraExplorerBarGroupEnumerator groupEnumerator = item.ExplorerBar.Groups.GetEnumerator();
                    // Hand-written equivalent of foreach. The enumerator is disposed in finally
                    // only if it implements IDisposable, so the cleanup also runs when the loop
                    // exits early or throws.
                    try
                    {
                        while (groupEnumerator.MoveNext())
                        {
                            UltraExplorerBarGroup group = groupEnumerator.Current;

                            UltraExplorerBarItemsCollection.UltraExplorerBarItemEnumerator itemEnumerator = group.Items.GetEnumerator();
                            try
                            {
                                while (itemEnumerator.MoveNext())
                                {
                                    UltraExplorerBarItem tempItem = itemEnumerator.Current;

                                    if (tempItem != item && tempItem.Checked == true)
                                    {
                                        itemWhoseCheckedPropertyWasChangedInternally = tempItem;
                                        tempItem.InternalSetChecked(false);
                                    }
                                }
                            }
                            finally
                            {
                                IDisposable disposable = itemEnumerator as IDisposable;
                                if (disposable != null)
                                {
                                    disposable.Dispose();
                                }
                            }
                        }
                    }
                    finally
                    {
                        IDisposable disposable = groupEnumerator as IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }
                }
                else 
                {
                    UltraExplorerBarItemsCollection.UltraExplorerBarItemEnumerator itemEnumerator = item.Group.Items.GetEnumerator();
                    try
                    {
                        while (itemEnumerator.MoveNext())
                        {
                            UltraExplorerBarItem tempItem = itemEnumerator.Current;

                            if (tempItem != item && tempItem.Checked == true)
                            {
                                itemWhoseCheckedPropertyWasChangedInternally = tempItem;
                                tempItem.InternalSetChecked(false);
                            }
                        }
                    }
                    finally
                    {
                        IDisposable disposable = itemEnumerator as IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }
                }
                
            }

            // After events come last. The target item's Changed event and Checked notification
            // fire before those for the item that was cleared internally.
            ItemEventArgs itemCheckStateChangedArgs = new ItemEventArgs(item);
            this.FireEvent(UltraExplorerBarEventIds.ItemCheckStateChanged, itemCheckStateChangedArgs);

            item.NotifyPropChange(PropertyIds.Checked);

            if (null != itemWhoseCheckedPropertyWasChangedInternally)
            {
                ItemEventArgs itemCheckStateChangedArgs2 = new ItemEventArgs(itemWhoseCheckedPropertyWasChangedInternally);
                this.FireEvent(UltraExplorerBarEventIds.ItemCheckStateChanged, itemCheckStateChangedArgs2);
                itemWhoseCheckedPropertyWasChangedInternally.NotifyPropChange(PropertyIds.Checked);
            }
        }

		/// <summary>
		/// Returns the item which is currently checked. Returns null if none are checked.
		/// </summary>
		internal UltraExplorerBarItem GetItemToUncheck(UltraExplorerBarGroup group)
		{
			// Returns the first checked item found. Under ExclusiveWithinControl every group is
			// scanned in collection order and the group argument is not used. Otherwise only that
			// group's items are scanned, so the argument must not be null there.
			if(this.StateButtonCheckStyleResolved == StateButtonCheckStyle.ExclusiveWithinControl)
			{
				UltraExplorerBarGroupsCollection.UltraExplorerBarGroupEnumerator groupEnumerator = this.Groups.GetEnumerator();
				try
				{
					while (groupEnumerator.MoveNext())
					{
						UltraExplorerBarGroup tempGroup = groupEnumerator.Current;
						UltraExplorerBarItemsCollection.UltraExplorerBarItemEnumerator itemEnumerator = tempGroup.Items.GetEnumerator();
						try
						{
							while (itemEnumerator.MoveNext())
							{
								UltraExplorerBarItem item = itemEnumerator.Current;
								if(item.Checked == true)
								{
									return item;
								}
							}
						}
						finally
						{
							IDisposable disposable = itemEnumerator as IDisposable;
							if (disposable != null)
							{
								disposable.Dispose();
							}
						}
						}
				}
				finally
				{
					IDisposable disposable = groupEnumerator as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
			}
			else 
			{
				UltraExplorerBarItemsCollection.UltraExplorerBarItemEnumerator itemEnumerator = group.Items.GetEnumerator();
				try
				{
					while (itemEnumerator.MoveNext())
					{
						UltraExplorerBarItem item = itemEnumerator.Current;
						if(item.Checked == true)
						{
							return item;
						}
					}
				}
				finally
				{
					IDisposable disposable = itemEnumerator as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
			}
			return null;
		}

        /// <summary>
        /// Every checked item in every group is passed to CheckItem with newValue false and
        /// allowCancel false. No Changing event is raised and no uncheck can be vetoed, but each
        /// item still gets its Changed event and Checked notification. Unchecking triggers no
        /// sweep, so the items are handled one at a time.
        /// </summary>
        internal void UncheckAllItems()
        {
            UltraExplorerBarGroupsCollection.UltraExplorerBarGroupEnumerator groupEnumerator = this.Groups.GetEnumerator();
            try
            {
                while (groupEnumerator.MoveNext())
                {
                    UltraExplorerBarGroup group = groupEnumerator.Current;

                    UltraExplorerBarItemsCollection.UltraExplorerBarItemEnumerator itemEnumerator = group.Items.GetEnumerator();
                    try
                    {
                        while (itemEnumerator.MoveNext())
                        {
                            UltraExplorerBarItem item = itemEnumerator.Current;

                            if (item.Checked == true)
                            {
                                this.CheckItem(item, false, false);
                            }
                        }
                    }
                    finally
                    {
                        IDisposable disposable = itemEnumerator as IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }
                }
            }
            finally
            {
                IDisposable disposable = groupEnumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        /// <summary>
        /// Puts every group's item list back to its top position by setting ItemScrollPosition to
        /// 0, whatever its current value.
        /// </summary>
        internal void ResetAllGroupItemScrollPositions()
        {
            UltraExplorerBarGroupsCollection.UltraExplorerBarGroupEnumerator groupEnumerator = this.Groups.GetEnumerator();
            try
            {
                while (groupEnumerator.MoveNext())
                {
                    UltraExplorerBarGroup group = groupEnumerator.Current;

                    group.ItemScrollPosition = 0;
                }
            }
            finally
            {
                IDisposable disposable = groupEnumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        /// <summary>
        /// Calls ResetImagePaddingSmall on every group in the collection. No group is skipped for
        /// visibility or style.
        /// </summary>
        internal void ResetAllGroupImagePaddingSmall()
        {
            UltraExplorerBarGroupsCollection.UltraExplorerBarGroupEnumerator groupEnumerator = this.Groups.GetEnumerator();
            try
            {
                while (groupEnumerator.MoveNext())
                {
                    UltraExplorerBarGroup group = groupEnumerator.Current;

					group.ResetImagePaddingSmall();
                }
            }
            finally
            {
                IDisposable disposable = groupEnumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }
        #endregion //Miscelanious Internal Methods/Properties

        #region Editor Events

        /// <summary>
        /// A null editor is ignored. Each call adds one more handler of each kind, because
        /// delegates are not deduplicated. A second hook without an unhook would make every edit
        /// and key event run twice. Unhooking happens either when entering edit mode is cancelled
        /// or in AfterExitEditMode.
        /// </summary>
        internal void HookIntoEditorEvents(EmbeddableEditorBase editor)
        {
            if (null == editor)
                return;

            editor.BeforeEnterEditMode += new CancelEventHandler(this.OnEditor_BeforeEnterEditMode);
            editor.AfterEnterEditMode += new EventHandler(this.OnEditor_AfterEnterEditMode);
            editor.BeforeExitEditMode += new Infragistics.Win.BeforeExitEditModeEventHandler(this.OnEditor_BeforeExitEditMode);
            editor.AfterExitEditMode += new EventHandler(this.OnEditor_AfterExitEditMode);

			// Hook into the key events.
			//
			editor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnEditor_KeyDown);
			editor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnEditor_KeyPress);
			editor.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnEditor_KeyUp);
		}

		/// <summary>
		/// Removal works with freshly created delegates because delegates compare equal by target
		/// and method. It removes one subscription of each handler.
		/// </summary>
		internal void UnHookFromEditorEvents(EmbeddableEditorBase editor)
		{
            if (null == editor)
                return;
			
			editor.BeforeEnterEditMode -= new CancelEventHandler(this.OnEditor_BeforeEnterEditMode);
			editor.AfterEnterEditMode -= new EventHandler(this.OnEditor_AfterEnterEditMode);
			editor.BeforeExitEditMode -= new Infragistics.Win.BeforeExitEditModeEventHandler(this.OnEditor_BeforeExitEditMode);
			editor.AfterExitEditMode -= new EventHandler(this.OnEditor_AfterExitEditMode);

			// Unhook from the key events.
			//
			editor.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.OnEditor_KeyDown);
			editor.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(this.OnEditor_KeyPress);
			editor.KeyUp -= new System.Windows.Forms.KeyEventHandler(this.OnEditor_KeyUp);
		}

		// Delegate the editor's key events to our related protected methods.
		//
		internal void OnEditor_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// this will allow us to know, when exiting edit mode, why we're receiving the call
            //
			this.lastEditorKeyDownKeyData = e.KeyData;

			// Calling base skips any OnKeyDown override in this class. Keys typed in the editor
			// reach the base control's key handling, and KeyPress and KeyUp below are forwarded
			// the same way.
			base.OnKeyDown(e);
		}

		internal void OnEditor_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
		}

		internal void OnEditor_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyUp(e);
		}

		/// <summary>
		/// When both an active group and an active item exist, the group wins. If a handler
		/// cancels, the editor from that object's resolved settings is unhooked and the editor's
		/// own entry is cancelled. Otherwise the object is recorded for the exit handlers. With
		/// neither active, no event fires and nothing is recorded.
		/// </summary>
		internal void OnEditor_BeforeEnterEditMode(object sender, CancelEventArgs e)
		{
            #region If The Editor Belongs To A Group
            if (null != this.ActiveGroup)
            {
                CancelableGroupEventArgs beforeGroupEnteredEditModeArgs = new CancelableGroupEventArgs(this.ActiveGroup);
                this.FireEvent(UltraExplorerBarEventIds.GroupEnteringEditMode, beforeGroupEnteredEditModeArgs);
                if (beforeGroupEnteredEditModeArgs.Cancel)
                {
                    this.UnHookFromEditorEvents(this.ActiveGroup.SettingsResolved.Editor);
                    e.Cancel = true;
                    return;
                }
                else
                    this.objectInEditMode = this.ActiveGroup;

            }
            #endregion //If The Editor Belongs To A Group
            #region Else If The Editor Belongs To An Item
            else if (null != this.ActiveItem)
            {
                CancelableItemEventArgs beforeItemEnteredEditModeArgs = new CancelableItemEventArgs(this.ActiveItem);
                this.FireEvent(UltraExplorerBarEventIds.ItemEnteringEditMode, beforeItemEnteredEditModeArgs);
                if (beforeItemEnteredEditModeArgs.Cancel)
                {
                    this.UnHookFromEditorEvents(this.ActiveItem.SettingsResolved.Editor);
                    e.Cancel = true;
                    return;
                }
                else
                    this.objectInEditMode = this.ActiveItem;
            }
            #endregion //Else If The Editor Belongs To An Item
        }

		internal void OnEditor_AfterEnterEditMode(object sender, EventArgs e)
        {
            // Clearing the remembered key means the Escape check at exit reflects only keys
            // pressed during this edit session. A stale Escape from an earlier session is not
            // carried over.
            this.lastEditorKeyDownKeyData = Keys.None;

            #region When The Editor Belongs To A Group
            // The entered events are chosen from ActiveGroup and ActiveItem again, not from
            // objectInEditMode. The group is again checked first.
            if (null != this.ActiveGroup)
            {
                GroupEventArgs afterGroupEnteredEditModeArgs = new GroupEventArgs(this.ActiveGroup);
                this.FireEvent(UltraExplorerBarEventIds.GroupEnteredEditMode, afterGroupEnteredEditModeArgs);
            }
            #endregion //When The Editor Belongs To A Group
            #region When The Editor Belongs To An Item
            else if (null != this.ActiveItem)
            {
                ItemEventArgs afterItemEnteredEditModeArgs = new ItemEventArgs(this.ActiveItem);
                this.FireEvent(UltraExplorerBarEventIds.ItemEnteredEditMode, afterItemEnteredEditModeArgs);
            }
            #endregion //When The Editor Belongs To An Item
        }

		internal void OnEditor_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
            // Without a recorded object there is nothing to commit, and the editor's exit proceeds
            // uncancelled.
            if (null == this.objectInEditMode)
                return;

            #region If The Object In Edit Mode Is A Group
            UltraExplorerBarGroup group = this.objectInEditMode as UltraExplorerBarGroup;
            if (null != group)
            {
                // EditedText starts from the editor's CurrentEditText, and the Exiting event hands
                // it to handlers before anything is applied.
                CancelableGroupExitingEditModeEventArgs beforeGroupExitingEditModeArgs = new CancelableGroupExitingEditModeEventArgs(group, false, group.SettingsResolved.Editor.CurrentEditText);

                this.FireEvent(UltraExplorerBarEventIds.GroupExitingEditMode, beforeGroupExitingEditModeArgs);
                if (!beforeGroupExitingEditModeArgs.Cancel)
                {
                    // The text is written only when it differs from the current group text and the
                    // last editor key was not Escape. Example: Text "Inbox" edited to "Mail" and
                    // ended with Enter becomes "Mail". Ended with Escape, it stays "Inbox". In
                    // both cases the child elements are still dirtied.
                    if (beforeGroupExitingEditModeArgs.Group.Text != beforeGroupExitingEditModeArgs.EditedText)
                    {
                        // We don't want to set the value in response to the escape key.
                        //
                        if (this.lastEditorKeyDownKeyData != Keys.Escape)
                            beforeGroupExitingEditModeArgs.Group.Text = beforeGroupExitingEditModeArgs.EditedText;

                        if (null != this.UIElement)
                            this.UIElement.DirtyChildElements(true);
                    }
                }
                else
                {
                    // A handler's cancel keeps the editor open and makes the edited group active
                    // again.
                    e.Cancel = true;
                    this.ActiveGroup = beforeGroupExitingEditModeArgs.Group;
                }
            }
            #endregion //If The Object In Edit Mode Is A Group
            #region Else If The Object In Edit Mode Is An Item
            else
            {
                // The item path mirrors the group path: the same commit rule, Escape rule and
                // cancel behaviour. A recorded object that is neither a group nor an item falls
                // through with nothing done.
                UltraExplorerBarItem item = this.objectInEditMode as UltraExplorerBarItem;
                if (null != item)
                {
                    CancelableItemExitingEditModeEventArgs beforeItemExitingEditModeArgs = new CancelableItemExitingEditModeEventArgs(item, false, item.SettingsResolved.Editor.CurrentEditText);

                    this.FireEvent(UltraExplorerBarEventIds.ItemExitingEditMode, beforeItemExitingEditModeArgs);
                    if (!beforeItemExitingEditModeArgs.Cancel)
                    {
                        if (beforeItemExitingEditModeArgs.Item.Text != beforeItemExitingEditModeArgs.EditedText)
                        {
                            // We don't want to set the value in response to the escape key.
                            //
                            if (this.lastEditorKeyDownKeyData != Keys.Escape)
                                beforeItemExitingEditModeArgs.Item.Text = beforeItemExitingEditModeArgs.EditedText;

                            if (null != this.UIElement)
                                this.UIElement.DirtyChildElements(true);
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                        this.ActiveItem = beforeItemExitingEditModeArgs.Item;
                    }
                }
                else
                    return;
            }
            #endregion //Else If The Object In Edit Mode Is An Item
        }

		internal void OnEditor_AfterExitEditMode(object sender, EventArgs e)
        {
			// Only a sender that is an embeddable editor is processed. For any other sender,
			// objectInEditMode is not cleared and nothing is unhooked.
			EmbeddableEditorBase eb = sender as EmbeddableEditorBase;

			if (null == eb)
				return;

			// Both casts are taken before the field is cleared, so the Exited event can still name
			// the object. Clearing first means Exited handlers see no object in edit mode.
			UltraExplorerBarGroup group = this.objectInEditMode as UltraExplorerBarGroup;
            UltraExplorerBarItem item = this.objectInEditMode as UltraExplorerBarItem;
			
			try
			{
				this.objectInEditMode = null;

				if (null != group)
				{
					GroupEventArgs afterGroupExitedEditModeArgs = new GroupEventArgs(group);
					this.FireEvent(UltraExplorerBarEventIds.GroupExitedEditMode, afterGroupExitedEditModeArgs);
				}
				else if (null != item)
				{
					ItemEventArgs afterItemExitedEditModeArgs = new ItemEventArgs(item);
					this.FireEvent(UltraExplorerBarEventIds.ItemExitedEditMode, afterItemExitedEditModeArgs);
				}
			}
			finally
			{
				// Unhooking sits in finally so the editor's subscriptions are removed even if an
				// Exited handler throws. This pairs with the hook made before editing.
				this.UnHookFromEditorEvents(eb);
			}
		}

        internal void ExitEditMode(UltraExplorerBarItem item)
        {
            // dontProcessOnLeaveEditor stays true for the whole call and is reset in finally. That
            // includes the early return when the item is null or not in edit mode.
            this.dontProcessOnLeaveEditor = true;
            try
            {
                if (null == item || !item.IsInEditMode)
                    return;

                // The item's resolved editor is asked to leave edit mode with the arguments false
                // and true. The display is then refreshed by dirtying child elements.
                item.SettingsResolved.Editor.ExitEditMode(false, true);

                if (null != this.UIElement)
                    this.UIElement.DirtyChildElements(true);
            }
            finally
            {
                this.dontProcessOnLeaveEditor = false;
            }
        }

        internal void ExitEditMode(UltraExplorerBarGroup group)
        {
            // Same flag handling as the item overload. The flag is reset on every path, including
            // the early return.
            this.dontProcessOnLeaveEditor = true;
            try
            {
                if (null == group || !group.IsInEditMode)
                    return;

                group.SettingsResolved.Editor.ExitEditMode(false, true);

                

                if (null != this.UIElement)
                    this.UIElement.DirtyChildElements(true);
            }
            finally
            {
                this.dontProcessOnLeaveEditor = false;
            }
        }

        #endregion //Editor Events

        #region Drag And Drop
        /// <summary>
        /// The point is in screen coordinates; the first branch converts it itself, and the second
        /// passes it unchanged to the item area element. Both out values are reset first, so a
        /// false result always gives top false and distance 0. With no groups, nothing can scroll.
        /// </summary>
        internal bool IsPointInDragScrollArea(System.Drawing.Point point, out bool top, out int distance)
        {
            top = false;
            distance = 0;

            if (0 == this.Groups.Count)
                return false;

            if (this.CurrentStyleSupportsScrollableGroups)
            {

                if (null == this.UIElement)
                    return false;

                // Points outside the element's horizontal bounds never count, even inside a top or
                // bottom band. Both edges are inclusive.
                Point clientPoint = this.PointToClient(point);
                if (clientPoint.X < this.UIElement.Rect.Left || clientPoint.X > this.UIElement.Rect.Right)
                    return false;

                // Distance grows as the cursor nears the top edge. Example: element Top 0 with a
                // band of 20, cursor Y 5, gives 0 + 20 - 5 = 15.
                if (clientPoint.Y < this.UIElement.Rect.Top + DRAG_SCROLL_AREA_HEIGHT)
                {
                    distance = this.UIElement.Rect.Top + DRAG_SCROLL_AREA_HEIGHT - clientPoint.Y;
                    top = true;
                    return true;
                }
                if (clientPoint.Y > this.UIElement.Rect.Bottom - DRAG_SCROLL_AREA_HEIGHT)
                {
                    // The distance is the cursor's depth into the bottom band, like the top band,
                    // growing as the cursor nears the edge. Example: Bottom 300, band 20, Y
                    // 290 gives 290 - 300 + 20 = 10.
                    distance = clientPoint.Y - this.UIElement.Rect.Bottom + DRAG_SCROLL_AREA_HEIGHT;
                    top = false;
                    return true;
                }
                return false;
            }
            else
            {
                // Styles without scrollable groups scroll the selected group's items instead. The
                // test is delegated to that group's inner item area element, and any missing piece
                // returns false.
                if (null == this.SelectedGroup)
                    return false;

                UIElement groupElement = UltraExplorerBarUtility.GetGroupUIElement(this.SelectedGroup);
                if (null == groupElement)
                    return false;

                ItemAreaInnerUIElement itemsAreaElement = this.GetInnerItemAreaElement(groupElement as GroupUIElement);
                if (null == itemsAreaElement)
                    return false;

                // The top band is tested before the bottom. The second call overwrites distance
                // only when the first returned false.
                if (itemsAreaElement.IsPointInDragScrollArea(true, point, out distance))
                {
                    top = true;
                    return true;
                }
                if (itemsAreaElement.IsPointInDragScrollArea(false, point, out distance))
                {
                    top = false;
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Writes the backing field directly, so the SelectedGroup property setter and whatever it
        /// does are skipped.
        /// </summary>
        internal void InternalClearSelectedGroup()
        {
            this.selectedGroup = null;
        }

        /// <summary>
        /// Stops both timers before clearing drag state. A late tick therefore cannot act on a
        /// half-reset operation. The isInDragOperation flag going false also makes OnDragHover
        /// ignore any tick.
        /// </summary>
        internal void TerminateDragDropOperation()
        {
            this.KillDragHoverTimer();
            this.KillDragScrollTimer();

            this.objectBeingDragged = null;
            this.ItemDragDropInfo.Reset();
            this.GroupDragDropInfo.Reset();

            this.isInDragOperation = false;

            // reset mouse cursor
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            // Dirtying the child elements rebuilds the display so any drag feedback drawn during
            // the drag is redrawn from the reset state.
            this.UIElement.DirtyChildElements(true);
        }

        internal void StartDragHoverTimer()
        {
            // Goes through the DragHoverTimer property. The kill method below checks the field
            // instead and returns when no timer object exists yet.
            this.DragHoverTimer.Enabled = true;
        }

        internal void KillDragHoverTimer()
        {
            if (null == this.dragHoverTimer)
                return;

            this.DragHoverTimer.Enabled = false;
        }

        internal void StartDragScrollTimer()
        {
            // The interval is reapplied on every start, so DRAG_SCROLL_TIMER_INTERVAL always wins
            // over any value set on the timer between drags.
            this.DragScrollTimer.Interval = DRAG_SCROLL_TIMER_INTERVAL;
            this.DragScrollTimer.Enabled = true;
        }

        internal void KillDragScrollTimer()
        {
            // Checking the field rather than the property avoids touching the timer property when
            // no scroll timer was ever started.
            if (null == this.dragScrollTimer)
                return;

            this.DragScrollTimer.Enabled = false;
        }

        internal void OnDragHover(object sender, EventArgs e)
        {
            // Acts only while a non-group object is being dragged, the hover timer exists, and the
            // control has a UI element and at least one group. Dragging a group never expands or
            // selects groups by hovering.
            if (this.isInDragOperation && !(this.objectBeingDragged is UltraExplorerBarGroup) && null != this.dragHoverTimer && null != this.UIElement && 0 != this.Groups.Count)
            {
                Point mousePosition = this.PointToClient(System.Windows.Forms.Cursor.Position);
                UltraExplorerBarGroup group = this.GroupFromPoint(mousePosition);
                if (null == group)
                    return;

                // The cursor must be over the group's header or its navigation overflow button.
                // Hovering over the group's item area does nothing.
                UltraExplorerBarGroupHeaderUIElement hitGroup = group.UltraExplorerBarGroupHeaderUIElement;
                if (null == hitGroup || false == hitGroup.Rect.Contains(mousePosition))
                {
                    NavigationOverflowButtonUIElement overflowButtonElement = group.NavigationOverflowButtonUIElement;

                    if (overflowButtonElement == null || false == overflowButtonElement.Contains(mousePosition))
                        return;
                }

                // Expandable styles open a collapsed group, and other styles select the group. An
                // already expanded or selected group is left unchanged, so repeated ticks over the
                // same header do nothing more.
                if (this.CurrentStyleSupportsExpandableGroups)
                {
                    if (group.Expanded)
                        return;

                    group.Expanded = true;
                }
                else
                {
                    if (group.Selected)
                        return;

                    group.Selected = true;
                }
            }
        }

        internal void OnDragScroll(object sender, EventArgs e)
        {
            // The screen position goes straight to the DoDragScroll overload. Only the synthesized
            // message below uses client coordinates.
            Point mousePosition = System.Windows.Forms.Cursor.Position;
            this.DoDragScroll(mousePosition);

            // The drag scroll functionality is independent of the flyout but when in the flyout we
            // need to be concerned with screen->client/client->screen.
            //
            Point clientPoint = this.IsNavigationPaneFlyoutVisible ? this.NavigationPaneExpansionManager.FlyoutContainerControl.PointToClient(mousePosition) : this.PointToClient(mousePosition);
            // A move message carrying the current mouse buttons is built and passed to OnDragMove.
            // Drag-move processing then runs on every timer tick even when the mouse itself has
            // not moved.
            MouseMessageInfo msg = new MouseMessageInfo(System.Windows.Forms.Control.MouseButtons, MouseMessageType.Move, clientPoint.X, clientPoint.Y);

            ((ISelectionManager)this).OnDragMove(ref msg);

            // Update repaints invalidated regions at once, so each scroll step is drawn before the
            // next tick.
            this.Update();
        }

        internal void DoDragScroll()
        {
            // Convenience overload that scrolls using the cursor's current screen position.
            this.DoDragScroll(System.Windows.Forms.Cursor.Position);
        }
        #endregion //Drag And Drop
    }
}
