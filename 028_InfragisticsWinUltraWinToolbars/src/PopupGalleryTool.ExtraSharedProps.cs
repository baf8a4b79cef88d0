namespace Infragistics.Win.UltraWinToolbars
{
    #region Using directives.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;
    #endregion // Using directives

    #region PopupGalleryTool Class

	/// <summary>
	/// A <see cref="PopupMenuTool"/> that displays a gallery of selectable items.
	/// </summary>
	public partial class PopupGalleryTool : PopupMenuTool, ISerializable
	{

        #region Private Class GalleryToolExtraSharedProps

        private partial class GalleryToolExtraSharedProps : Shared.SubObjectBase
        {
            #region Member Variables

            /// <summary>
            /// -1 means there is no separate initial delay, so ActivationInitialActionDelayResolved
            /// uses ActivationActionDelay.
            /// </summary>
            internal int activationInitialActionDelay = -1;
            internal bool allowResizeDropDown = true;
            internal Size itemSizeInDropDown = PopupGalleryTool.DEFAULT_ITEMSIZEINDROPDOWN;
            internal Size itemSizeInPreview = PopupGalleryTool.DEFAULT_ITEMSIZEINPREVIEW;
            internal int maxPreviewColumns = 255;
            internal int minDropDownColumns = 1;
            internal int minPreviewColumns = 1;
            internal bool showFilterBar = true;
            internal bool showPreviewInRibbon = true;
            internal bool useLargeImagesInItems = true;
            /// <summary>
            /// Version of Groups last applied by VerifyGroupsInSelectedFilter; -1 before any pass.
            /// </summary>
            private int groupsVersionForSelectedFilter = -1;

            #endregion // Member Variables

            #region Methods

            /// <summary>
            /// Sets the owning GalleryTool and shared data object.
            /// </summary>
            /// <param name="owningTool"></param>
            internal GalleryToolExtraSharedProps(PopupGalleryTool owningTool)
                : base()
            {
                this.owningTool = owningTool;
            }

            /// <summary>
			/// Cleans up the polymporphic properties.
			/// </summary>
			protected override void OnDispose()
			{
                // Each handler is removed before the sub-object is disposed and dropped, so later
                // notifications from it no longer reach this object.
                if (null != activationTimer)
                {
                    this.activationTimer.Tick -= new EventHandler(activationTimer_Tick);
                    this.activationTimer.Dispose();
                    this.activationTimer = null;
                }

                if (null != defaultGroup)
                {
                    defaultGroup.Dispose();
                    this.defaultGroup = null;
                }

                #region Not In PropertyGridCollectionDisposer

                // Appearance holders are only unhooked and dropped here; they are not disposed.
                if (null != this.filterBarAppearanceHolder)
                {
                    this.filterBarAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.filterBarAppearanceHolder = null;
                }

                if (null != this.groupFilters)
                {
                    this.groupFilters.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.groupFilters.Dispose();
                    this.groupFilters = null;
                }

                if (null != this.groupItemAreaPadding)
                {
                    this.groupItemAreaPadding.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.groupItemAreaPadding.Dispose();
                    this.groupItemAreaPadding = null;
                }

                if (null != this.groups)
                {
                    this.groups.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.groups.Dispose();
                    this.groups = null;
                }

                if (this.groupSettings != null)
                {
                    this.groupSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.groupSettings.Dispose();
                    this.groupSettings = null;
                }

                if (null != this.hotTrackFilterBarAppearanceHolder)
                {
                    this.hotTrackFilterBarAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.hotTrackFilterBarAppearanceHolder = null;
                }

                if (null != this.hotTrackPreviewItemAreaAppearanceHolder)
                {
                    this.hotTrackPreviewItemAreaAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.hotTrackPreviewItemAreaAppearanceHolder = null;
                }

                if (null != this.previewItemAreaAppearanceHolder)
                {
                    this.previewItemAreaAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.previewItemAreaAppearanceHolder = null;
                }

                if (null != this.defaultGroup)
                {
                    this.defaultGroup.Dispose();
                    this.defaultGroup = null;
                }

                if (null != this.itemPadding)
                {
                    this.itemPadding.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.itemPadding.Dispose();
                    this.itemPadding = null;
                }				

                if (null != this.items)
                {
                    this.items.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.items.Dispose();
                    this.items = null;
                }

                if (null != this.itemSettings)
                {
                    this.itemSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.itemSettings.Dispose();
                    this.itemSettings = null;
                }
                #endregion // Not In PropertyGridCollectionDisposer

                // Cleared so the disposed object no longer holds items, groups or a filter. Base
                // cleanup runs last.
                this.activeItem = null;
                this.groupWithActiveItem = null;
                this.lastActivatedItem = null;
                this.selectedGroupFilter = null;
                this.selectedItem = null;

                // From here on any member that goes through owningTool fails, so nothing below may
                // use it.
                this.owningTool = null;
				this.galleryInstanceWithActiveItem = null;

                base.OnDispose();
            }

			/// <summary>
			/// Called when a sub-object raises a PropChanged notification.
			/// </summary>
			/// <param name="propChange"></param>
			protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
			{
				// Any sub-object change can affect item sizing, so the cached sizes are dropped
				// before the notification is routed.
				this.ResetCache();

				if (propChange.Source == this.items)
				{
					// Only a change to the Items collection itself rebuilds the default group's
					// key list, keeping it in the same order as Items. Changes inside an item
					// leave the list alone.
					if (propChange.PropId.Equals(PropertyIds.Items))
					{
                        if (null != defaultGroup)
                        {
                            defaultGroup.Items.Clear();
                            foreach (GalleryToolItem item in Items)
                            {
                                defaultGroup.Items.Add(item.Key);
                            }
                        }
					}

					// Bumped for every notification raised through Items, including changes inside
					// an item.
					this.owningTool.Tools.BumpVersion();
					this.owningTool.CallNotifyPropChange(PropertyIds.Items, propChange);
				}
				else if (propChange.Source == this.groups)
				{
					if (propChange.PropId.Equals(PropertyIds.Groups))
					{
                        // When user groups change, the default group is dropped. DefaultGroup
                        // recreates it on demand, but only while Groups is empty.
                        if (null != this.defaultGroup)
                        {
                            this.defaultGroup.Dispose();
                            this.defaultGroup = null;
                        }
					}

					this.owningTool.CallNotifyPropChange(PropertyIds.Groups, propChange);
				}
				else if (propChange.Source == this.groupFilters)
				{
                    // Whenever filters exist, one of them stays selected. The first filter is
                    // chosen when nothing is selected. If the selected filter was removed,
                    // selection falls back to the first filter, or to null once the list is empty.
                    if (this.SelectedGroupFilter == null && this.GroupFilters.Count > 0)
                        this.SelectedGroupFilter = this.GroupFilters[0];

                    // If the selected group filter has been removed, change the SelectedGroupFilter.
                    if (!this.GroupFilters.Contains(this.SelectedGroupFilter))
                    {
                        if (this.GroupFilters.Count > 0)
                            this.SelectedGroupFilter = this.GroupFilters[0];
                        else
                            this.SelectedGroupFilter = null;
                    }
                    

					this.owningTool.CallNotifyPropChange(PropertyIds.GroupFilters, propChange);
				}
                else if (propChange.Source == this.itemSettings)
				{
					this.owningTool.CallNotifyPropChange(PropertyIds.ItemSettings, propChange);
				}
				else if (propChange.Source == this.groupSettings)
				{
					this.owningTool.CallNotifyPropChange(PropertyIds.GroupSettings, propChange);
				}
				else if (propChange.Source == this.itemPadding)
				{
					this.owningTool.CallNotifyPropChange(PropertyIds.ItemPadding, propChange);
				}
				else if (propChange.Source == this.groupItemAreaPadding)
				{
					this.owningTool.CallNotifyPropChange(PropertyIds.GroupItemAreaPadding, propChange);
				}
				else if (this.HasFilterBarAppearance && 
						 this.filterBarAppearanceHolder.RootAppearance == propChange.Source)
				{
					this.owningTool.CallNotifyPropChange(PropertyIds.FilterBarAppearance, propChange);
				}
				else if (this.HasHotTrackFilterBarAppearance && 
						 this.hotTrackFilterBarAppearanceHolder.RootAppearance == propChange.Source)
				{
					this.owningTool.CallNotifyPropChange(PropertyIds.HotTrackFilterBarAppearance, propChange);
				}
				else if (this.HasPreviewItemAreaAppearance && 
						 this.previewItemAreaAppearanceHolder.RootAppearance == propChange.Source)
				{
					this.owningTool.CallNotifyPropChange(PropertyIds.PreviewItemAreaAppearance, propChange);
				}
				else if (this.HasHotTrackPreviewItemAreaAppearance && 
						 this.hotTrackPreviewItemAreaAppearanceHolder.RootAppearance == propChange.Source)
				{
					this.owningTool.CallNotifyPropChange(PropertyIds.HotTrackPreviewItemAreaAppearance, propChange);
				}
			}

            /// <summary>
            /// Deactivates the existing items on leave.
            /// </summary>
            /// <param name="galleryInstance"></param>
            /// <param name="itemLocation"></param>
			internal void DeactivateItemOnLeave(PopupGalleryTool galleryInstance, GalleryArea itemLocation)
			{
                // If the initial activation did not occur, no deactivation event is fired.
				if (this.initialItemActivationFired)
				{
					// Clearing the flag makes the next activation wait the initial delay again.
					// The event carries a null item and group to say nothing is active.
					this.initialItemActivationFired = false;
                    this.owningTool.ToolbarsManager.FireEvent(ToolbarEventIds.GalleryToolActiveItemChange,
                        new GalleryToolItemEventArgs(galleryInstance, null, null, itemLocation));
				}
			}

			/// <summary>
			/// Gets all the groups, including the default group, if there are no user defined groups.
			/// </summary>
			/// <returns></returns>
            internal List<GalleryToolItemGroup> GetAllGroups()
			{
                // Returns a copy, so callers can change the list without touching Groups. With no
                // user groups the list holds only the default group.
                List<GalleryToolItemGroup> list = new List<GalleryToolItemGroup>(this.Groups);

                if (list.Count == 0)
                    list.Add(this.DefaultGroup);

                return list;
			}

            /// <summary>
            /// Gets all the visible groups. If a filter is set, return the groups in the filter; otherwise the groups in the gallery.
            /// </summary>
            internal List<GalleryToolItemGroup> GetAllVisibleGroups()
            {
                // A selected filter always wins, even one that lists no groups. That gives an
                // empty list rather than the default group.
                if (this.SelectedGroupFilter != null)
                {
                    return new List<GalleryToolItemGroup>(this.SelectedGroupFilter.Groups);
                }

                return this.GetAllGroups();
            }

			/// <summary>
			/// Calls the GetSubObjectPropChangeHandler on the SubObjectBase.
			/// </summary>
			/// <returns></returns>
			internal SubObjectPropChangeEventHandler GetSubObjectPropChangeHandler()
			{
                return base.SubObjectPropChangeHandler;
			}

            /// <summary>
            /// Fixes up any references to collections that should not be serialized for sub-objects.
            /// </summary>
            internal void HookupAllSubObjects()
            {
                // Restores the selection from the keys kept through serialization. Keys that are
                // not found are ignored, so a stale key leaves the current selection as it is.
                if (this.items != null && this.items.Count > 0)
                    this.SetSelectedItemByKey(this.selectedItemKey, false);

                if (this.groupFilters != null)
                {
                    this.groupFilters.HookupAllSubObjects();

                    if (this.groupFilters.Count > 0)
                    {
                        // When filters exist but no key was stored, the first filter is selected.
                        if (this.selectedGroupFilterKey == null)
                            this.SelectedGroupFilter = this.groupFilters[0];
                        else
                            this.SetSelectedFilterByKey(this.selectedGroupFilterKey, false);
                    }
                }

                if (this.groups != null)
                    this.groups.HookupAllSubObjects();
            }

			/// <summary>
			/// Initializes the shared properties from another shared properties object.
			/// </summary>
			/// <param name="source"></param>
			internal void InitializeFrom(GalleryToolExtraSharedProps source)
			{
				// isInitializing stops the appearance setters below from raising notifications
				// while copying. The finally block clears it even if a clone throws.
				this.isInitializing = true;

				try
				{
					this.activationActionDelay = source.activationActionDelay;
					this.activationInitialActionDelay = source.activationInitialActionDelay;
					this.allowResizeDropDown = source.allowResizeDropDown;
					// Collections are cloned with this object's owningTool, so the copies belong
					// to the new tool rather than to the source.
					this.groupFilters = source.groupFilters.Clone(this.owningTool);
					this.groupFilters.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					
					this.groupItemAreaPadding = (Margins)source.groupItemAreaPadding.Clone();
					this.groupItemAreaPadding.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					this.groups = source.groups.Clone(this.owningTool);
					this.groups.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.groupSettings = source.groupSettings.Clone(this.owningTool);
					this.groupSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					this.itemPadding = (Margins)source.itemPadding.Clone();
					this.itemPadding.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					this.items = source.items.Clone(this.owningTool);
					this.items.SubObjectPropChanged += this.SubObjectPropChangeHandler;

      			    this.itemSettings = source.itemSettings.Clone(this.owningTool);
					this.itemSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					
					this.itemSizeInDropDown = source.itemSizeInDropDown;
					this.itemSizeInPreview  = source.itemSizeInPreview;
					this.itemStyle = source.itemStyle;
					this.maxDropDownColumns = source.maxDropDownColumns;
					this.maxPreviewColumns = source.maxPreviewColumns;
					this.minDropDownColumns = source.minDropDownColumns;
					this.minPreviewColumns = source.minPreviewColumns;
					this.preferredDropDownColumns = source.preferredDropDownColumns;
					this.selectedGroupFilterKey = source.selectedGroupFilterKey;
					this.selectedItemKey = source.selectedItemKey;
					this.showFilterBar = source.showFilterBar;
					this.showItemText = source.showItemText;
					this.showPreviewInRibbon = source.showPreviewInRibbon;
					this.useLargeImagesInItems = source.useLargeImagesInItems;

					// The selected group filter is not copied here; only its key is, so the cloned
					// instance does not hold references back into the source's groups.

                    if (source.HasFilterBarAppearance)
                        this.FilterBarAppearance = (AppearanceBase)source.FilterBarAppearance.Clone();

                    // Only appearances that are set on the source are cloned, so unset ones are
                    // still created lazily here.
                    if (source.HasHotTrackFilterBarAppearance)
                        this.HotTrackFilterBarAppearance = (AppearanceBase)source.HotTrackFilterBarAppearance.Clone();

                    if (source.HasHotTrackPreviewItemAreaAppearance)
                        this.HotTrackPreviewItemAreaAppearance = (AppearanceBase)source.HotTrackPreviewItemAreaAppearance.Clone();

                    if (source.HasPreviewItemAreaAppearance)
                        this.PreviewItemAreaAppearance = (AppearanceBase)source.PreviewItemAreaAppearance.Clone();
				}
				finally
				{
					this.isInitializing = false;
				}
			}

            internal void SetActiveItem(PopupGalleryTool galleryInstance, GalleryToolItem item, GalleryArea itemLocation)
            {
                // Moving to the same item in a different area counts as a change, so the event
                // fires again with the new location.
                if (ReferenceEquals(this.activeItem, item) == false ||
                     this.activeItemLocation != itemLocation)
				{
					// Null is accepted and clears the active item. No event or timer is started
					// for it here; DeactivateItemOnLeave raises the cleared notification.
					if (item != null &&
						Items.Contains(item) == false)
					{
						throw new System.ArgumentException("The new item is not in the Items collection.", "value");
					}

					// Checked after argument validation but before any state change, so a refusal
					// leaves the previous active item in place.
					this.owningTool.VerifyCanBeModified();

					// Start a transition on the item last activated.
					if (this.activeItem != null)
					{
						// The old element is found with the old gallery instance, group and
						// location, so this has to run before those fields are overwritten below.
						UIElement uiElement = this.activeItem.GetUIElement(this.galleryInstanceWithActiveItem, this.groupWithActiveItem, this.activeItemLocation);

						if (uiElement != null && this.owningTool.AreItemTransitionsEnabled)
							uiElement.InitiateTransition(UltraToolbarsManager.DefaultTransitionSettings, UIElementTransitionType.None);

                        this.activeItem.SetIsActiveInternal(false);
					}

					this.activeItem = item;
					this.activeItemLocation = itemLocation;
					this.galleryInstanceWithActiveItem = galleryInstance;

					if (this.activeItem != null)
					{
                        this.activeItem.SetIsActiveInternal(true);

						// In the preview area under Office 2007 resolution the delays are fixed:
						// 250 ms before the first activation and 0 afterwards, so later moves fire
						// at once. Elsewhere the first activation waits
						// ActivationInitialActionDelayResolved and later ones wait
						// ActivationActionDelay. For example, initial -1 and action 100 gives 100
						// ms every time.
						int delay;
                        if ( itemLocation == GalleryArea.Preview &&
                             this.owningTool.ToolbarsManager != null &&
                             this.owningTool.ToolbarsManager.EnforceOffice2007Resolution )
							delay = this.initialItemActivationFired ? 0 : 250;
						else
							delay = this.initialItemActivationFired ? this.ActivationActionDelay : this.ActivationInitialActionDelayResolved;

						// Scheduled only for a non-null item. This is what lets a later fire
						// detect that the item was cleared in the meantime.
						this.FireActiveItemChangeEvent( galleryInstance, delay, itemLocation );

						// Accessibility
						owningTool.ToolbarsManagerInControl.NotifyAccessibilityFocusChange();
					}
				}
            }

			internal void SetGroupWithActiveItem(PopupGalleryTool galleryInstance, GalleryToolItemGroup group, GalleryArea itemLocation)
			{
				if (this.groupWithActiveItem != group)
				{
					if (this.groupWithActiveItem != null)
					{
						// Only one group keeps an active item: the previous group is cleared
						// before the new one is recorded.
						this.groupWithActiveItem.SetActiveItem( null, galleryInstance, itemLocation );
					}

					this.groupWithActiveItem = group;

					// Activating any group takes the focus from the filter bar. Setting the group
					// to null leaves IsFilterBarActive as it was.
					if ( this.groupWithActiveItem != null )
                        this.IsFilterBarActive = false;
				}
			}

            /// <summary>
            /// Ensures the <see cref="GalleryToolItemGroup.IsFilteredInInternal"/> property is set accurately on all groups
            /// based on the value in <see cref="SelectedGroupFilter"/>.
            /// </summary>
            internal void VerifyGroupsInSelectedFilter()
            {
                // Work happens only when the Groups version differs from the one recorded on the
                // last pass.
                if (this.groups != null && this.groupsVersionForSelectedFilter != this.groups.Version)
                {
                    this.groupsVersionForSelectedFilter = this.groups.Version;

                    if (this.selectedGroupFilter != null)
                    {
                        // First, mark all groups as not being in the filter so there is no overlap.
                        foreach (GalleryToolItemGroup group in this.groups)
                            group.SetIsFilteredInInternal(false);

                        // then mark those in the filter so we know they are when we check them.
                        this.SelectedGroupFilter.SetIsSelectedInternal(true);
                    }
                    else
                    {
                        // Without a selected filter every group counts as filtered in.
                        foreach (GalleryToolItemGroup group in this.groups)
                            group.SetIsFilteredInInternal(true);
                    }
                }
            }

			/// <summary>
			/// Fires a GalleryToolActiveItemChange after a specified delay.  If the delay is zero, it will fire immediately.
			/// </summary>
			/// <param name="galleryInstance"></param>
            /// <param name="activationDelay"></param>
            /// <param name="itemLocation"></param>
			private void FireActiveItemChangeEvent(PopupGalleryTool galleryInstance, int activationDelay, GalleryArea itemLocation)
			{
				// Recorded so a delayed fire can tell whether the item it was scheduled for is
				// still the active one.
				this.lastActivatedItem = this.activeItem;

                if (activationDelay == 0)
                {
                    this.FireActiveItemChangeEvent();
                }
                else
                {
                    // Stopping first discards any pending activation, so quick moves across items
                    // end in at most one delayed event, for the last item. The field is tested
                    // rather than the property so no timer is created just to be stopped.
                    if (this.activationTimer != null)
                        this.activationTimer.Stop();

                    // The interval is set on every scheduling because the initial and subsequent
                    // delays can differ.
                    this.ActivationTimer.Interval = activationDelay;
                    this.ActivationTimer.Start();
                }
			}

			/// <summary>
			/// Fires a GalleryToolActiveItemChange event.
			/// </summary>
			private void FireActiveItemChangeEvent()
			{
				// When this runs after a delay, lastActivatedItem differs from activeItem only if
				// the active item was cleared after scheduling, because clearing does not
				// reschedule. In that case nothing is raised and initialItemActivationFired stays
				// as it was.
				if (this.lastActivatedItem != this.activeItem)
					return;

				// From here on SetActiveItem uses the subsequent delay instead of the initial one,
				// until DeactivateItemOnLeave clears this flag.
				this.initialItemActivationFired = true;

				// When the active item sits in the default group, handlers receive a null group
				// rather than that internal group.
				GalleryToolItemGroup group = this.groupWithActiveItem;
				// Use the field rather than the DefaultGroup property so the default group is not created here.
				if (ReferenceEquals(group, this.defaultGroup))
					group = null;

				this.owningTool.ToolbarsManager.FireEvent(ToolbarEventIds.GalleryToolActiveItemChange, 
                    new GalleryToolItemEventArgs(this.galleryInstanceWithActiveItem, group, this.activeItem, this.activeItemLocation));
			}

			/// <summary>
			/// Returns the size needed for a group tile. The height returned in sizeNeeded will always be the height of one item.
			/// </summary>
			/// <param name="item"></param>
			/// <param name="group"></param>
			/// <param name="showText"></param>
			/// <param name="maxSize"></param>
			private static void GetMaxCellSize(GalleryToolItem item, GalleryToolItemGroup group, bool showText, ref Size maxSize)
			{
				// Widens maxSize to fit this item. For example, 40x20 with an item needing 30x32
				// becomes 40x32.
				Size itemSizeRequired = item.CalculateCellSizeRequired(group, showText);

				maxSize.Height = Math.Max(maxSize.Height, itemSizeRequired.Height);
				maxSize.Width = Math.Max(maxSize.Width, itemSizeRequired.Width);
			}

			/// <summary>
			/// Resets the cache.
			/// </summary>
			internal void ResetCache()
			{
				// Size.Empty marks both cached sizes as stale. This runs on every sub-object
				// change.
				this.cachedItemSizeInDropDown = Size.Empty;
				this.cachedItemSizeInPreview = Size.Empty;
			}

			/// <summary>
			/// Sets the number of preferred columns. If enforceMaxMin is True, the settings are compared with the MinPreferredColumns
			/// and MaxPreferredColumns and any values outside of that range will cause an exception. If the value is zero, it uses
			/// the widths set on each group to determine the size of the gallery.
			/// </summary>
			/// <param name="value"></param>
            /// <param name="enforceMaxMin"></param>
			private void SetPreferredDropDownColumns(int value, bool enforceMaxMin)
			{
				// An unchanged value returns at once, without a modification check or a
				// notification.
				if (this.preferredDropDownColumns != value)
				{
					this.owningTool.VerifyCanBeModified();

					if (enforceMaxMin)
					{
						// A maxDropDownColumns of 0 means there is no upper limit. For example,
						// with min 1 and max 4, both 0 and 6 are out of range.
						if (value < this.minDropDownColumns ||
							(this.maxDropDownColumns != 0 && value > this.maxDropDownColumns))
						{
							UltraToolbarsManager mgr = this.owningTool.ToolbarsManager;

							// Out-of-range values throw only once the manager is initialized.
							// Before that they are dropped silently and the old value stays.
							if (mgr != null && mgr.Initialized)
							throw new ArgumentOutOfRangeException("value", value, SR.GetString("InvalidPreferredDropDownColumns"));

							return;
						}
					}

					this.preferredDropDownColumns = value;
					this.owningTool.CallNotifyPropChange(PropertyIds.PreferredDropDownColumns);
				}
			}

            private void SetSelectedFilterByKey(string key, bool throwError)
            {
                // A null key clears the selection. Keys are compared with ==, so matching is
                // ordinal and case-sensitive, and the first match wins.
                if (key == null)
                {
                    this.SelectedGroupFilter = null;
                    return;
                }

                foreach (GalleryToolItemGroupFilter filter in this.GroupFilters)
                {
                    if (filter.Key == key)
                    {
                        this.SelectedGroupFilter = filter;
                        return;
                    }
                }

                // Without throwError, an unknown key leaves the current filter selected.
                if (throwError)
                {
                    throw new ArgumentException(string.Format(SR.GetString("PopupGalleryTool_FilterKeyNotFound"), key), "value");
                }
            }

            /// <summary>
            /// Searches the items collection for the selected item by key.
            /// </summary>
            /// <param name="key">The key of the item to search for.</param>
            /// <param name="throwError">Whether to throw an error if it isn't found.</param>
            private void SetSelectedItemByKey(string key, bool throwError)
            {
                // A null key clears the selection. Matching is ordinal and case-sensitive, and the
                // first item with the key wins.
                if (key == null)
                {
                    this.SelectedItem = null;
                    return;
                }

                foreach (GalleryToolItem item in this.Items)
                {
                    if (item.Key == key)
                    {
                        this.SelectedItem = item;
                        return;
                    }
                }

                // Without throwError, an unknown key leaves the current item selected.
                if (throwError)
                {
                    throw new ArgumentException(string.Format(SR.GetString("PopupGalleryTool_ItemKeyNotFound"), key), "value");
                }
            }
       
            #endregion // Methods

			#region Internal Properties

			/// <summary>
            /// Gets the active item.
			/// </summary>
            internal GalleryToolItem ActiveItem
			{
				get 
				{ 
					return this.activeItem; 
				}
			}

			/// <summary>
			/// Gets or sets the delay in milliseconds to delegate an activation event.
			/// </summary>
            internal int ActivationActionDelay
			{
				get 
				{ 
					return this.activationActionDelay; 
				}

				set
				{
					// Negative delays are rejected. The default is 0, which fires the event
					// immediately.
					if (value < 0)
						throw new ArgumentOutOfRangeException("value", value, SR.GetString("InvalidActivationActionDelay"));

					if (this.activationActionDelay != value)
					{
						this.owningTool.VerifyCanBeModified();

                        this.activationActionDelay = value;
						this.owningTool.CallNotifyPropChange(PropertyIds.ActivationActionDelay);
					}
				}
			}

			/// <summary>
			/// Called during serialization to determine if the ActivationActionDelay property should be serialized.
			/// </summary>
			/// <returns></returns>
            internal bool ShouldSerializeActivationActionDelay()
			{
				return this.ActivationActionDelay != 0;
			}

			/// <summary>
			/// Resets the property to its default value.
			/// </summary>
            internal void ResetActivationActionDelay()
			{
				this.ActivationActionDelay = 0;
			}

			/// <summary>
			/// Gets or sets the delay in milliseconds to delegate the initial activation event.  If not specified (-1), this value 
			/// will be the <see cref="ActivationActionDelay"/> value. If specifed the 
			/// value must be greater than or equal to 0.
			/// </summary>
            internal int ActivationInitialActionDelay
			{
				get 
				{ 
					return this.activationInitialActionDelay; 
				}

				set
				{
					// -1 is accepted and means falling back to ActivationActionDelay. Anything
					// lower is rejected.
					if (value < -1)
						throw new ArgumentOutOfRangeException("value", value, SR.GetString("InvalidActivationInitialActionDelay"));

					if (this.activationInitialActionDelay != value)
					{
						this.owningTool.VerifyCanBeModified();

                        this.activationInitialActionDelay = value;
						this.owningTool.CallNotifyPropChange(PropertyIds.ActivationInitialActionDelay);
					}
				}
			}

			/// <summary>
			/// Called during serialization to determine if the ActivationInitialActionDelay property should be serialized.
			/// </summary>
			/// <returns></returns>
            internal bool ShouldSerializeActivationInitialActionDelay()
			{
				// Serialized only when it differs from the -1 fallback value.
				return this.ActivationInitialActionDelay != -1;
			}

			/// <summary>
			/// Resets the property to its default value.
			/// </summary>
            internal void ResetActivationInitialActionDelay()
			{
				this.ActivationInitialActionDelay = -1;
			}

			/// <summary>
			/// Returns the initial delay between the last getting last activated and actually dispatching the event.
			/// </summary>
            internal int ActivationInitialActionDelayResolved
			{
				get 
				{ 
					// For example, initial -1 with action 150 resolves to 150, while initial 0
					// resolves to 0 whatever the action delay is.
					if (this.ActivationInitialActionDelay < 0)
						return this.ActivationActionDelay;

					return this.ActivationInitialActionDelay;
				}
			}

            /// <summary>
            /// Gets or sets whether resizing the drop-down gallery is allowed.
            /// </summary>
            internal bool AllowResizeDropDown
            {
                get { return this.allowResizeDropDown; }
                set
                {
                    if (this.allowResizeDropDown != value)
                    {
                        this.owningTool.VerifyCanBeModified();

                        this.allowResizeDropDown = value;
                        this.owningTool.CallNotifyPropChange(PropertyIds.AllowResizeDropDown);
                    }
                }
            }

            /// <summary>
            /// Called by the designer to determine if the default value should be serialized.
            /// </summary>
            /// <returns>Returns true is the property should be serialized.</returns>
            internal bool ShouldSerializeAllowResizeDropDown()
            {
                return this.AllowResizeDropDown != true;
            }

            /// <summary>
            /// Called by the designer to reset the property.
            /// </summary>
            internal void ResetAllowResizeDropDown()
            {
                this.AllowResizeDropDown = true;
            }

			/// <summary>
            /// Gets the default group used when no groups in the Groups collection are created.
			/// </summary>
            internal GalleryToolItemGroup DefaultGroup
			{
				get
				{
					// Created lazily, and only while Groups is empty, filled with the keys of the
					// current items. If user groups exist and no default group was made earlier,
					// this returns null.
					if (this.defaultGroup == null && this.Groups.Count == 0)
					{
						// Fall back on a default group if none is provided.
                        this.defaultGroup = new GalleryToolItemGroup(this.owningTool);

                        foreach ( GalleryToolItem item in this.Items )
                        {
                            this.defaultGroup.Items.Add( item.Key );
                        }
					}

					return this.defaultGroup;
				}
			}

            /// <summary>
            /// Gets or sets the appearance of the filter bar.
            /// </summary>
            internal AppearanceBase FilterBarAppearance
            {
                get
                {
                    if (this.filterBarAppearanceHolder == null)
                    {
                        this.filterBarAppearanceHolder = new AppearanceHolder();
                        this.filterBarAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
                    }

                    // Rebound on every access so the holder follows the current ToolbarsManager's
                    // appearance collection.
                    ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.filterBarAppearanceHolder, this.owningTool.ToolbarsManager);
                    return this.filterBarAppearanceHolder.Appearance;
                }

                set
                {
                    // Assigns when there is no holder yet, when the holder has no appearance, or
                    // when the value differs.
                    if (this.filterBarAppearanceHolder == null ||
                        this.filterBarAppearanceHolder.HasAppearance == false ||
                        value != this.filterBarAppearanceHolder.Appearance)
                    {
                        if (this.filterBarAppearanceHolder == null)
                        {
                            this.filterBarAppearanceHolder = new AppearanceHolder();
                            this.filterBarAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
                        }

                        ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.filterBarAppearanceHolder, this.owningTool.ToolbarsManager);
                        this.filterBarAppearanceHolder.Appearance = value;

                        // Skipped during InitializeFrom so copying raises no change notifications.
                        if (this.isInitializing == false)
                            this.NotifyPropChange(PropertyIds.FilterBarAppearance);
                    }
                }
            }

			/// <summary>
			/// Returns True if the appearance is set.
			/// </summary>
            internal bool HasFilterBarAppearance
			{
				get 
				{ 
					// Tests the state without creating the holder, unlike the getter.
					return this.filterBarAppearanceHolder != null &&
						   this.filterBarAppearanceHolder.HasAppearance; 
				}
			}

            /// <summary>
            /// Called during serialization to determine if the FilterBarAppearance property should be serialized.
            /// </summary>
            /// <returns>True if the FilterBarAppearance property should be serialized.</returns>
            internal bool ShouldSerializeFilterBarAppearance()
            {
				return this.HasFilterBarAppearance && 
					   this.filterBarAppearanceHolder.ShouldSerialize();
            }

            /// <summary>
            /// Called to reset the FilterBarAppearance property to its default value.
            /// </summary>
            internal void ResetFilterBarAppearance()
            {
                if (this.HasFilterBarAppearance)
                {
                    this.filterBarAppearanceHolder.Reset();
                    this.NotifyPropChange(PropertyIds.FilterBarAppearance);
                }
            }

            /// <summary>
            /// Gets a collection of filters that allow only certain items to be viewed at a time.
            /// </summary>
            internal GalleryToolItemGroupFilterCollection GroupFilters
            {
                get
                {
                    if (this.groupFilters == null)
                    {
                        this.groupFilters = new GalleryToolItemGroupFilterCollection(this.owningTool);
                        this.groupFilters.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    return this.groupFilters;
                }
            }

            /// <summary>
            /// Returns true if the GroupFilters collection should be serialized.
            /// </summary>
            /// <returns></returns>
            internal bool ShouldSerializeGroupFilters()
            {
                // The field is checked first so asking about serialization does not create the
                // collection.
                return this.groupFilters != null && this.GroupFilters.ShouldSerialize();
            }

            /// <summary>
            /// Resets the contents of the GroupFilters collection.
            /// </summary>
            internal void ResetGroupFilters()
            {
                this.GroupFilters.Reset();
            }

			/// <summary>
			/// Gets the group item area margins.
			/// </summary>
            internal Margins GroupItemAreaPadding
			{
				get 
				{ 
					if (this.groupItemAreaPadding == null)
					{
						// Padding defaults to zero on all sides.
						this.groupItemAreaPadding = new Margins(0, 0, 0, 0, false);
						this.groupItemAreaPadding.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					return this.groupItemAreaPadding; 
				}
			}

			/// <summary>
			/// Returns True if the GroupItemAreaPadding should be serialized.
			/// </summary>
            internal bool ShouldSerializeGroupItemAreaPadding()
			{
				return null != this.groupItemAreaPadding && this.groupItemAreaPadding.ShouldSerialize();
			}

			/// <summary>
			/// Resets the GroupItemAreaPadding to its default value.
			/// </summary>
            internal void ResetGroupItemAreaPadding()
			{
				// When the padding was never created, there is nothing to reset.
				if (null != this.groupItemAreaPadding)
					this.groupItemAreaPadding.Reset();
			}

            /// <summary>
            /// Returns a collection used to sort and categorize items.
            /// </summary>
            internal GalleryToolItemGroupCollection Groups
            {
                get
                {
                    if (this.groups == null)
                    {
                        this.groups = new GalleryToolItemGroupCollection(this.owningTool);
                        this.groups.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    return this.groups;
                }
            }

            /// <summary>
            /// Returns true if the Groups collection should be serialized.
            /// </summary>
            internal bool ShouldSerializeGroups()
            {
                return this.groups != null && this.Groups.ShouldSerialize();
            }

            /// <summary>
            /// Clears the Groups collection.
            /// </summary>
            internal void ResetGroups()
            {
                this.Groups.Reset();
            }

            /// <summary>
            /// Returns the setting for the group display
            /// </summary>
            internal GalleryToolItemGroupSettings GroupSettings
            {
                get
                {
                    if (null == this.groupSettings)
                    {
                        this.groupSettings = new GalleryToolItemGroupSettings(this.owningTool);
                        this.groupSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    return this.groupSettings;
                }
            }

            /// <summary>
            /// Returns true if the GroupSettings property should be serialized.
            /// </summary>
            /// <returns></returns>
            internal bool ShouldSerializeGroupSettings()
            {
                return null != this.groupSettings && this.GroupSettings.ShouldSerialize();
            }

            /// <summary>
            /// Resets all the settings to the GroupSettings object.
            /// </summary>
            internal void ResetGroupSettings()
            {
                this.GroupSettings.Reset();
            }

			/// <summary>
            /// Gets the group with the active item.
			/// </summary>
            internal GalleryToolItemGroup GroupWithActiveItem
			{
				get 
				{ 
					return this.groupWithActiveItem; 
				}
			}

            /// <summary>
            /// Gets or sets the appearance of the filter bar with HotTrack enabled.
            /// </summary>
            internal AppearanceBase HotTrackFilterBarAppearance
            {
                get
                {
                    if (this.hotTrackFilterBarAppearanceHolder == null)
                    {
                        this.hotTrackFilterBarAppearanceHolder = new AppearanceHolder();
                        this.hotTrackFilterBarAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
                    }

                    ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.hotTrackFilterBarAppearanceHolder, this.owningTool.ToolbarsManager);
                    return this.hotTrackFilterBarAppearanceHolder.Appearance;
                }

                set
                {
                    if (this.hotTrackFilterBarAppearanceHolder == null ||
                        this.hotTrackFilterBarAppearanceHolder.HasAppearance == false ||
                        value != this.hotTrackFilterBarAppearanceHolder.Appearance)
                    {
                        if (this.hotTrackFilterBarAppearanceHolder == null)
                        {
                            this.hotTrackFilterBarAppearanceHolder = new AppearanceHolder();
                            this.hotTrackFilterBarAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
                        }

                        ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.hotTrackFilterBarAppearanceHolder, this.owningTool.ToolbarsManager);
                        this.hotTrackFilterBarAppearanceHolder.Appearance = value;

                        if (this.isInitializing == false)
                            this.NotifyPropChange(PropertyIds.HotTrackFilterBarAppearance);
                    }
                }
            }

            /// <summary>
            /// Returns True if the appearance is set.
            /// </summary>
            internal bool HasHotTrackFilterBarAppearance
            {
                get
                {
                    return this.hotTrackFilterBarAppearanceHolder != null &&
                           this.hotTrackFilterBarAppearanceHolder.HasAppearance;
                }
            }

            /// <summary>
            /// Called during serialization to determine if the HotTrackFilterBarAppearance property should be serialized.
            /// </summary>
            /// <returns>True if the HotTrackFilterBarAppearance property should be serialized.</returns>
            internal bool ShouldSerializeHotTrackFilterBarAppearance()
            {
                return this.HasHotTrackFilterBarAppearance &&
                       this.hotTrackFilterBarAppearanceHolder.ShouldSerialize();
            }

            /// <summary>
            /// Called to reset the HotTrackFilterBarAppearance property to its default value.
            /// </summary>
            internal void ResetHotTrackFilterBarAppearance()
            {
                if (this.HasHotTrackFilterBarAppearance)
                {
                    this.hotTrackFilterBarAppearanceHolder.Reset();
                    this.NotifyPropChange(PropertyIds.HotTrackFilterBarAppearance);
                }
            }

            /// <summary>
            /// Gets or sets the appearance of the preview item area with HotTrack enabled.
            /// </summary>
            internal AppearanceBase HotTrackPreviewItemAreaAppearance
            {
                get
                {
                    if (this.hotTrackPreviewItemAreaAppearanceHolder == null)
                    {
                        this.hotTrackPreviewItemAreaAppearanceHolder = new AppearanceHolder();
                        this.hotTrackPreviewItemAreaAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
                    }

                    ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.hotTrackPreviewItemAreaAppearanceHolder, this.owningTool.ToolbarsManager);
                    return this.hotTrackPreviewItemAreaAppearanceHolder.Appearance;
                }

                set
                {
                    if (this.hotTrackPreviewItemAreaAppearanceHolder == null ||
                        this.hotTrackPreviewItemAreaAppearanceHolder.HasAppearance == false ||
                        value != this.hotTrackPreviewItemAreaAppearanceHolder.Appearance)
                    {
                        if (this.hotTrackPreviewItemAreaAppearanceHolder == null)
                        {
                            this.hotTrackPreviewItemAreaAppearanceHolder = new AppearanceHolder();
                            this.hotTrackPreviewItemAreaAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
                        }

                        ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.hotTrackPreviewItemAreaAppearanceHolder, this.owningTool.ToolbarsManager);
                        this.hotTrackPreviewItemAreaAppearanceHolder.Appearance = value;

                        if (this.isInitializing == false)
                            this.NotifyPropChange(PropertyIds.HotTrackPreviewItemAreaAppearance);
                    }
                }
            }

            /// <summary>
            /// Returns True if the appearance is set.
            /// </summary>
            internal bool HasHotTrackPreviewItemAreaAppearance
            {
                get
                {
                    return this.hotTrackPreviewItemAreaAppearanceHolder != null &&
                           this.hotTrackPreviewItemAreaAppearanceHolder.HasAppearance;
                }
            }

            /// <summary>
            /// Called during serialization to determine if the HotTrackPreviewItemAreaAppearance property should be serialized.
            /// </summary>
            /// <returns>True if the HotTrackPreviewItemAreaAppearance property should be serialized.</returns>
            internal bool ShouldSerializeHotTrackPreviewItemAreaAppearance()
            {
                return this.HasHotTrackPreviewItemAreaAppearance &&
                       this.hotTrackPreviewItemAreaAppearanceHolder.ShouldSerialize();
            }

            /// <summary>
            /// Called to reset the HotTrackPreviewItemAreaAppearance property to its default value.
            /// </summary>
            internal void ResetHotTrackPreviewItemAreaAppearance()
            {
                if (this.HasHotTrackPreviewItemAreaAppearance)
                {
                    this.hotTrackPreviewItemAreaAppearanceHolder.Reset();
                    this.NotifyPropChange(PropertyIds.HotTrackPreviewItemAreaAppearance);
                }
            }

			/// <summary>
			/// Gets or sets whther the filter bar is active. When clicking on the filter bar, the filter drop-down list
			/// appears below it. If another item is clicked in the gallery, the filter bar will no longer be active.
			/// </summary>
            internal bool IsFilterBarActive
			{
				get 
				{ 
					return this.isFilterBarActive; 
				}
				set 
				{ 
					// A plain field: setting it does no modification check and raises no change
					// notification.
					this.isFilterBarActive = value; 
				}
			}

			/// <summary>
            /// Gets the item margins.
			/// </summary>
            internal Margins ItemPadding
			{
				get 
				{ 
					if (this.itemPadding == null)
					{
						this.itemPadding = new Margins(0, 0, 0, 0, false);
						this.itemPadding.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					return this.itemPadding; 
				}
			}

			/// <summary>
			/// Returns True if the ItemPadding should be serialized.
			/// </summary>
            internal bool ShouldSerializeItemPadding()
			{
				return null != this.itemPadding && this.itemPadding.ShouldSerialize();
			}

			/// <summary>
			/// Resets the itempadding to its default value.
			/// </summary>
            internal void ResetItemPadding()
			{
				if (null != this.itemPadding)
					this.itemPadding.Reset();
			}			

			#endregion // Internal Properties
		}

		#endregion // Private Class GalleryToolExtraSharedProps
    }

    #endregion // PopupGalleryTool Class
}
