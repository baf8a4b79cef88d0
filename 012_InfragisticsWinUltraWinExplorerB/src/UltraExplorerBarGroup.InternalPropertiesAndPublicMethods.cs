using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.Design;
using Infragistics.Win.Notifications;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Represents an item group in an UltraExplorerBar control.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <b>UltraExplorerBarGroup</b> class represents items groupings.</p>
	/// <p class="body">The UltraExplorerBarGroup class has the following key properties:</p>
	/// <ul class="body">
	/// <li><see cref="UltraExplorerBar.Groups"/></li>
	/// <li><see cref="Enabled"/></li>
	/// <li><see cref="Expanded"/></li>
	/// <li><see cref="Key"/></li>
	/// <li><see cref="Index"/></li>
	/// <li><see cref="Items"/></li>
	/// <li><see cref="Settings"/></li>
	/// <li><see cref="TagValue"/></li>
	/// <li><see cref="Text"/></li>
	/// <li><see cref="ToolTipText"/></li>
	/// <li><see cref="Visible"/></li>
	/// </ul>
	/// </remarks>
	/// <seealso cref="UltraExplorerBarControl"/>
	/// <seealso cref="UltraExplorerBarGroup"/>
	/// <seealso cref="UltraExplorerBarGroupsCollection"/>
	/// <seealso cref="UltraExplorerBarItem"/>
	/// <seealso cref="UltraExplorerBarItemsCollection"/>
	/// <seealso cref="UltraExplorerBarItemSettings"/>
	public partial class UltraExplorerBarGroup : KeyedSubObjectBase, ISerializable, ISelectableItem, INotificationBadgeProvider
	{
		#region Friend Properties

		#region IsHeaderHotTracking

		/// <summary>
		/// True only when the mouse is over this group's header and hot tracking is on in the
		/// resolved settings. It is always false while editing, dragging or in design mode, and
		/// when the control is detached.
		/// </summary>
		internal bool IsHeaderHotTracking
		{
			get
			{
				if (null == this.ExplorerBar)
					return false;

				if (this.ExplorerBar.IsInEditMode || this.ExplorerBar.isInDragOperation || this.ExplorerBar.IsDesignMode)
					return false;

				// In styles other than the explorer-bar style, the header hot-tracks only when the
				// control sits on the active form, so an inactive window does not show hover
				// feedback.
				if (this.ExplorerBar.IsExplorerBarStyle == false &&
					false == Utilities.IsControlOnActiveForm(this.ExplorerBar))
					return false;

				GroupUIElement groupUIElement = this.UIElement;

				if (null != groupUIElement)
				{
					UltraExplorerBarGroupHeaderUIElement headerUIElement = groupUIElement.GetDescendant(typeof(UltraExplorerBarGroupHeaderUIElement)) as UltraExplorerBarGroupHeaderUIElement;

					// A group element with no header element, such as while the layout is being
					// rebuilt, counts as not hot-tracking.
					if (headerUIElement == null)
						return false;

					return headerUIElement.IsMouseOver && this.SettingsResolved.HotTracking;
				}

				return false;
			}
		}

		#endregion // IsHeaderHotTracking

		#region IsNavigationOverflowButtonHotTracking

		/// <summary>
		/// Same rules as header hot tracking, applied to the navigation overflow button, except
		/// that there is no active-form check.
		/// </summary>
		internal bool IsNavigationOverflowButtonHotTracking
		{
			get
			{
				if (null == this.ExplorerBar)
					return false;

				if (this.ExplorerBar.IsInEditMode || this.ExplorerBar.isInDragOperation || this.ExplorerBar.IsDesignMode)
					return false;

				NavigationOverflowButtonUIElement navigationOverflowButtonUIElement = this.NavigationOverflowButtonUIElement;
				return null != navigationOverflowButtonUIElement && (navigationOverflowButtonUIElement.IsMouseOver && this.SettingsResolved.HotTracking);
			}
		}

		#endregion // IsNavigationOverflowButtonHotTracking

		#region IsScrollButtonHotTracking
		/// <summary>
		/// This uses the utility lookup of the group element rather than the UIElement property,
		/// and it has no edit, drag or design-mode checks.
		/// </summary>
		internal bool IsScrollButtonHotTracking
		{
			get
			{
				GroupUIElement groupUIElement = UltraExplorerBarUtility.GetGroupUIElement(this);

				if (null != groupUIElement)
				{
					ListbarScrollButtonUIElement scrollButton = groupUIElement.GetDescendant(typeof(ListbarScrollButtonUIElement)) as ListbarScrollButtonUIElement;

					if (scrollButton == null)
						return false;

					return scrollButton.IsMouseOver && this.SettingsResolved.HotTracking;
				}

				return false;
			}
		}
		#endregion // IsScrollButtonHotTracking

		#region IsInEditMode

		internal bool IsInEditMode
		{
			get
			{
				if (null == this.ExplorerBar)
					return false;
				else
				{
					UltraExplorerBarGroup groupInEditMode = this.ExplorerBar.GroupInEditMode;
					// Reference equality with the control's group-in-edit-mode. A null
					// GroupInEditMode gives false.
					return null != groupInEditMode && groupInEditMode == this;
				}
			}
		}

		#endregion // IsInEditMode

		#region ItemAreaHeight
		/// <summary>
		/// The height of the item area in pixels, worked out from the current style and the group's
		/// state.
		/// </summary>
		internal int ItemAreaHeight
		{
			get
			{
				UltraExplorerBar expBar = this.ExplorerBar;

				// While the collapsed navigation pane's flyout is shown, the flyout's item area
				// size takes over from every group-level calculation.
				if (expBar != null && expBar.NavigationPaneExpansionManager.IsFlyoutVisible)
				{
					return expBar.NavigationPaneExpansionManager.FlyoutItemAreaSize.Height;
				}

				// A group with no control is treated like the explorer-bar style, so a collapsed
				// group reports zero height.
				bool isVS2003 = null == this.ExplorerBar || this.ExplorerBar.IsExplorerBarStyle;
				bool isVS2005 = null != this.ExplorerBar && this.ExplorerBar.IsVisualStudio2005ToolboxStyle;

				// In the stacked styles a collapsed group has no visible item area.
				if ((isVS2003 || isVS2005) && !this.Expanded)
					return 0;

				if (this.IsControlContainer)
				{
					// For a control container, the configured container height is used. Margins
					// are added only when that height is positive, so a height of zero or less is
					// returned unchanged. For example, a height of 100 with inner margins of 2 and
					// 2 and outer margins of 3 and 3 gives 110.
					int height = this.SettingsResolved.ContainerHeight;

					if (height > 0)
					{
						height += this.SettingsResolved.ItemAreaInnerMargins.Top + this.SettingsResolved.ItemAreaInnerMargins.Bottom +
							this.SettingsResolved.ItemAreaOuterMargins.Top + this.SettingsResolved.ItemAreaOuterMargins.Bottom;
					}

					return height;
				}

				// An ordinary group takes its height from the laid-out visible items.
				return this.VisibleItemsManager.ItemAreaHeight;
			}
		}

		#endregion //ItemAreaHeight

		#region ItemPositionsVersion
		internal int ItemPositionsVersion
		{
			get { return this.itemPositionsVersion; }
			set { this.itemPositionsVersion = value; }
		}
		#endregion //ItemPositionsVersion

		#region ItemSortVersion
		internal int ItemSortVersion
		{
			get { return this.itemSortVersion; }
		}
		#endregion //ItemSortVersion

		#region NavigationOverflowButtonImageList
		internal ImageList NavigationOverflowButtonImageList
		{
			get
			{
				if (null == this.ExplorerBar)
					return null;

				if (this.ExplorerBar.UseLargeNavigationOverflowButtonImages)
					return this.ExplorerBar.ImageListLarge;

				return this.ExplorerBar.ImageListSmall;
			}
		}

		#endregion // NavigationOverflowButtonImageList

		#region OverallHeightExplorerBarStyle
		/// <summary>
		/// This assumes ExplorerBar is set. Styles other than explorer-bar and VS2005 toolbox
		/// return 0, because only those styles stack group headers and item areas vertically.
		/// </summary>
		internal int OverallHeightExplorerBarStyle
		{
			get
			{
				if (!this.ExplorerBar.IsExplorerBarStyle && !this.ExplorerBar.IsVisualStudio2005ToolboxStyle)
					return 0;

				return this.HeaderHeight + this.ItemAreaHeight;
			}
		}
		#endregion //OverallHeightExplorerBarStyle

		#region VirtualRect
		/// <summary>
		/// Reading this verifies the visible groups first, so a dirty layout is recomputed before
		/// the cached rectangle is returned. The setter stores the value without any verification.
		/// </summary>
		internal Rectangle VirtualRect
		{
			get
			{
				if (this.ExplorerBar != null)
					this.ExplorerBar.VisibleGroupsManager.VerifyVisibleGroups();

				return this.virtualRect;
			}
			set { this.virtualRect = value; }
		}
		#endregion //VirtualRect

		#region VirtualRectNavigationGroupHeaderArea
		internal Rectangle VirtualRectNavigationGroupHeaderArea
		{
			get
			{
				// These rectangles exist only in the Outlook navigation pane style. Other styles
				// get Rectangle.Empty. Both getters assume ExplorerBar is not null.
				if (!this.ExplorerBar.IsOutlookNavigationPaneStyle)
					return Rectangle.Empty;

				this.ExplorerBar.VisibleGroupsManager.VerifyVisibleGroups();

				return this.virtualRectNavigationGroupHeaderArea;
			}
			set { this.virtualRectNavigationGroupHeaderArea = value; }
		}

		#endregion // VirtualRectNavigationGroupHeaderArea

		#region VirtualRectNavigationOverflowButtonArea
		internal Rectangle VirtualRectNavigationOverflowButtonArea
		{
			get
			{
				if (!this.ExplorerBar.IsOutlookNavigationPaneStyle)
					return Rectangle.Empty;

				this.ExplorerBar.VisibleGroupsManager.VerifyVisibleGroups();

				return this.virtualRectNavigationOverflowButtonArea;
			}
			set { this.virtualRectNavigationOverflowButtonArea = value; }
		}
		#endregion //VirtualRectNavigationOverflowButtonArea

		#region VisibleIndex

		/// <summary>
		/// Returns -1 when the group has no control. Otherwise it first verifies the visible groups
		/// so the cached index is current.
		/// </summary>
		internal int VisibleIndex
		{
			get
			{
				if (null == this.ExplorerBar)
					return -1;
				else
				{
					this.ExplorerBar.VisibleGroupsManager.VerifyVisibleGroups();
					return this.visibleIndex;
				}
			}
			set { this.visibleIndex = value; }
		}

		#endregion // VisibleIndex

		#region VisibleItems
		internal ItemArrayList VisibleItems
		{
			get { return this.VisibleItemsManager.VisibleItemsArray; }
		}
		#endregion //VisibleItems

		#region VisibleItemsManager

		/// <summary>
		/// Created lazily on first use and then kept for the life of the group.
		/// </summary>
		internal VisibleItemsManager VisibleItemsManager
		{
			get
			{
				if (null == this.visibleItemsManager)
				{
					this.visibleItemsManager = new VisibleItemsManager(this);
				}

				return this.visibleItemsManager;
			}
		}

		#endregion // VisibleItemsManager

		#region VisibleItemsVersion
		internal int VisibleItemsVersion
		{
			get { return this.visibleItemsVersion; }
			set { this.visibleItemsVersion = value; }
		}
		#endregion //VisibleItemsVersion

		#region Width

		internal int Width
		{
			get
			{
				return this.width;
			}
			set
			{
				this.width = value;
			}
		}

		#endregion // Width

		#endregion Friend Properties

		#region Internal Properties

		#region IsLastVisibleGroup

		internal bool IsLastVisibleGroup
		{
			get
			{
				if (null == this.ExplorerBar)
					return false;

				// A group that is not visible has an index that matches no slot here, so it is not
				// the last visible group.
				return this.VisibleIndex == this.ExplorerBar.VisibleGroupsManager.VisibleGroups.Count - 1;
			}
		}

		#endregion // IsLastVisibleGroup

		#endregion Internal Properties

		#region Private Properties

		#region EnabledResolved
		/// <summary>
		/// In design mode the group always counts as enabled, so it can still be edited on the
		/// design surface whatever the Enabled setting. At run time the group and the control must
		/// both be enabled.
		/// </summary>
		internal bool EnabledResolved
		{
			get
			{
				if (null == this.ExplorerBar)
					return this.Enabled;

				if (this.ExplorerBar.IsDesignMode)
					return true;

				return this.Enabled && this.ExplorerBar.Enabled;
			}
		}
		#endregion //EnabledResolved

		#region IsDisplayingItemText
		internal bool IsDisplayingItemText
		{
			get
			{
				// The image-only styles and the control container draw no item text. Every other
				// style, including default ones, counts as showing text.
				return  this.SettingsResolved.Style != GroupStyle.ControlContainer &&
					this.SettingsResolved.Style != GroupStyle.LargeImages &&
					this.SettingsResolved.Style != GroupStyle.SmallImages;
			}
		}

		#endregion //IsDisplayingItemText

		#region ItemScrollPosition
		internal int ItemScrollPosition
		{
			get
			{
				// When no scrolling is needed, the stored position is cleared, so content that
				// shrinks back into view always starts at the top.
				if (!this.IsItemScrollingRequired)
					this.itemScrollPosition = 0;
				// This can happen if items are removed at runtime and this group has a positive 
				// scroll position.
				else if (this.itemScrollPosition >= this.VisibleItems.Count)
					this.itemScrollPosition = this.VisibleItems.Count - 1;

				return this.itemScrollPosition;
			}
			set
			{
				// A negative value is clamped to 0. A value at or past the last row is ignored,
				// leaving the position unchanged. Either way a repaint is triggered only when the
				// stored value differs.
				if (this.itemScrollPosition != value)
				{
					if (value < 0)
						this.itemScrollPosition = 0;
					else if (value >= this.VisibleItemsManager.RowHeights.Count)
						return;
					else
					{
						this.itemScrollPosition = value;
					}

					// The collapsed navigation pane draws items in its flyout, so that element is
					// marked dirty instead of the group's own element.
					if (this.ExplorerBar != null &&
						this.ExplorerBar.IsNavigationPaneCollapsed)
						this.ExplorerBar.NavigationPaneExpansionManager.DirtyFlyoutUIElement();
					else
					{
						UIElement groupUIElement = UltraExplorerBarUtility.GetGroupUIElement(this);

						if (null != groupUIElement)
							groupUIElement.DirtyChildElements(true);
					}
				}
			}
		}

		#endregion //ItemScrollPosition

		#region UpItemScrollButtonEnabledState
		/// <summary>
		/// Up is enabled whenever the view is scrolled past the first row.
		/// </summary>
		internal bool UpItemScrollButtonEnabledState
		{
			get
			{
				return this.ItemScrollPosition > 0;
			}
		}
		#endregion //UpItemScrollButtonEnabledState

		#region DownItemScrollButtonEnabledState
		/// <summary>
		/// Down is disabled once the last item is fully shown, and also when the position is
		/// already on the last row.
		/// </summary>
		internal bool DownItemScrollButtonEnabledState
		{
			get
			{
				if (this.IsLastItemFullyVisible)
					return false;

				return this.ItemScrollPosition < this.VisibleItemsManager.RowHeights.Count - 1;
			}
		}
		#endregion //DownItemScrollButtonEnabledState

        /// <summary>
        /// This is always false in the stacked styles, with no control or group element, or with no
        /// visible items, so the down button then relies only on the row count.
        /// </summary>
        internal bool IsLastItemFullyVisible
		{
			get
			{
				if (this.ExplorerBar == null ||
					UltraExplorerBarUtility.GetGroupUIElement(this) == null)
					return false;

				if (this.ExplorerBar.IsExplorerBarStyle || this.ExplorerBar.IsVisualStudio2005ToolboxStyle)
					return false;

				if (this.VisibleItemsManager.VisibleItems.Count == 0)
					return false;

				// get the last visible item in this group
				UltraExplorerBarItem lastVisibleItem = this.VisibleItemsManager.VisibleItems[this.VisibleItemsManager.VisibleItems.Count - 1] as UltraExplorerBarItem;
				return lastVisibleItem.IsFullyVisible(this.ItemScrollPosition);
			}
		}

		#region UltraExplorerBarGroupHeaderUIElement

		internal UltraExplorerBarGroupHeaderUIElement UltraExplorerBarGroupHeaderUIElement
		{
			get
			{
				if (null == this.ExplorerBar || null == this.UIElement)
					return null;

				UltraExplorerBarGroupHeaderUIElement headerElem = this.UIElement.GetDescendant(typeof(UltraExplorerBarGroupHeaderUIElement)) as UltraExplorerBarGroupHeaderUIElement;

				return headerElem;
			}
		}

		#endregion // UltraExplorerBarGroupHeaderUIElement

		#region IsDropHighlightGroup

		/// <summary>
		/// True only during a drag with dropping allowed and this group as the current drop target.
		/// </summary>
		internal bool IsDropHighlightGroup
		{
			get
			{
				return null != this.ExplorerBar && this.ExplorerBar.isInDragOperation &&
					this.ExplorerBar.GroupDragDropInfo.AllowDrop &&
					this.ExplorerBar.GroupDragDropInfo.DropGroup == this;
			}
		}

		#endregion // IsDropHighlightGroup

        #region ToolTipTextResolved
        /// <summary>
        /// Tooltips are suppressed when they are turned off or the group is not enabled. Otherwise
        /// a null or empty ToolTipText falls back to the group's Text.
        /// </summary>
        internal string ToolTipTextResolved
        {
            get
            {
                if (!this.SettingsResolved.ShowToolTips || false == this.EnabledResolved)
                    return string.Empty;

                if (this.ToolTipText != null &&
                    this.ToolTipText != string.Empty)
                    return this.ToolTipText;

                return this.Text;
            }
        }
        #endregion //ToolTipTextResolved

		#region DefaultItemStyle
		/// <summary>
		/// Resolution order: the group's item settings, then the control's item settings, then the
		/// style default. A detached group gets Button.
		/// </summary>
		internal ItemStyle DefaultItemStyle
		{
			get
			{
				if (this.ExplorerBar == null)
					return ItemStyle.Button;

				if (this.ItemSettings.Style != ItemStyle.Default)
					return this.ItemSettings.Style;

				if (this.ExplorerBar.ItemSettings.Style != ItemStyle.Default)
					return this.ExplorerBar.ItemSettings.Style;

				return UltraExplorerBarUtility.GetDefaultItemStyle(this.ExplorerBar);
			}
		}
		#endregion //DefaultItemStyle

		#region VisibleResolved
		internal bool VisibleResolved
		{
			get { return this.GetVisibleResolved(false); }
		}

		#endregion // VisibleResolved

		#region GetVisibleResolved
		/// <summary>
		/// In design mode every group with a control is visible so it can be edited.
		/// considerControlVisibility also makes the group hidden when the control itself is hidden.
		/// </summary>
		internal bool GetVisibleResolved(bool considerControlVisibility)
		{

			if (null == this.ExplorerBar)
				return false;

			if (this.ExplorerBar.IsDesignMode)
				return true;

			if (considerControlVisibility && !this.ExplorerBar.Visible)
				return false;

			return this.Visible;
		}
		#endregion //GetVisibleResolved

		#region ItemAreaWidth
		/// <summary>
		/// The usable item width: the group width, or the expanded pane width while the navigation
		/// pane is collapsed, less the left and right inner and outer margins and the item-area
		/// border widths. For example, 200 - (2 + 3) - (2 + 3) - (1 + 1) = 188. The result can be
		/// negative for a very narrow group.
		/// </summary>
		internal int ItemAreaWidth
		{
			get
			{
				UltraExplorerBar expBar = this.ExplorerBar;

				if (expBar != null && expBar.NavigationPaneExpansionManager.IsFlyoutVisible)
				{
					return expBar.NavigationPaneExpansionManager.FlyoutItemAreaSize.Width;
				}

				Margins itemAreaOuterMargins = this.SettingsResolved.ItemAreaOuterMargins;
				Margins itemAreaInnerMargins = this.SettingsResolved.ItemAreaInnerMargins;
				int xMargins = itemAreaInnerMargins.Left + itemAreaOuterMargins.Left;
				int xMarginsRight = itemAreaInnerMargins.Right + itemAreaOuterMargins.Right;

				int width = this.ExplorerBar != null && this.ExplorerBar.IsNavigationPaneCollapsed ?
					this.ExplorerBar.NavigationPaneExpansionManager.ExpandedWidth
					: this.Width;
				
				int innerWidth = width - (xMargins + xMarginsRight);

				UIElementBorderStyle itemAreaBorderStyle = this.SettingsResolved.BorderStyleItemArea;
				UIElementBorderWidths itemAreaBorderWidths = DrawUtility.CalculateBorderWidths(itemAreaBorderStyle);

				innerWidth -= itemAreaBorderWidths.Left + itemAreaBorderWidths.Right;

				return innerWidth;
			}
		}
		#endregion //ItemAreaWidth

		#region IsBeingRepositioned
		internal bool IsBeingRepositioned
		{
			get { return this.isBeingRepositioned; }
			set { this.isBeingRepositioned = value; }
		}
		#endregion //IsBeingRepositioned

		#region UIElementForEditing

		/// <summary>
		/// In the navigation pane style, editing uses the current-group area, and only for the
		/// selected group. This keeps editing away from a group that is collapsing during an
		/// animation.
		/// </summary>
		internal GroupUIElement UIElementForEditing
		{
			get
			{
				if (null == this.ExplorerBar)
					return null;

				if (!this.ExplorerBar.IsOutlookNavigationPaneStyle)
					return this.UIElement;

				// Only let the editor be active when the group is expanded (group content area
				// is visible. Normally the current group is always expanded, however items may
				// be going through a repositioning animation where the group is being collapsed.
				// During such a scenario, editing should not be allowed too.
				//
				if (!this.Selected)
					return null;

				return this.ExplorerBar.NavigationCurrentGroupAreaUIElement;
			}
		}

		#endregion // UIElementForEditing

		#region IsItemScrollingRequired

		/// <summary>
		/// Scrolling is needed when the bottom of the last visible item lies below the item area's
		/// height.
		/// </summary>
		internal bool IsItemScrollingRequired
		{
			get
			{
				if (this.VisibleItems.Count == 0)
					return false;

				int lastItemBottom = this.VisibleItems[this.VisibleItems.Count - 1].VirtualRect.Bottom;
				return lastItemBottom > this.ItemAreaHeight;
			}
		}

		#endregion //IsItemScrollingRequired

		#region ItemAreaScrollHeight
		/// <summary>
		/// The total scrollable height is the bottom of the last item, or the item-area height when
		/// there are no items.
		/// </summary>
		internal int ItemAreaScrollHeight
		{
			get
			{
				if (this.VisibleItems.Count == 0)
					return this.ItemAreaHeight;

				return this.VisibleItems[this.VisibleItems.Count - 1].VirtualRect.Bottom;
			}
		}
		#endregion //ItemAreaScrollHeight

		#region ExpandedResolved
		/// <summary>
		/// Styles that cannot expand groups treat the selected group as the expanded one. A
		/// detached group uses the stored flag.
		/// </summary>
		internal bool ExpandedResolved
		{
			get
			{
				if (null == this.ExplorerBar || this.ExplorerBar.CurrentStyleSupportsExpandableGroups)
					return this.expanded;
				else
					// For styles that don't support expandable groups, the expanded state should be the same as selected.
					return this.Selected;
			}
		}
		#endregion //ExpandedResolved


		#region DoesHeaderHeightChangeWithState

		/// <summary>
		/// Determines whether the header height can change with the specified state.
		/// </summary>
		/// <param name="state"></param>
		/// <returns>true if the specified state has been set on a header.</returns>
		internal bool DoesHeaderHeightChangeWithState(GroupHeaderState state)
		{
			// This is a fixed mask of appearance properties. It checks whether the hot-track,
			// active or selected header appearances set any of these flagged properties, which are
			// the ones treated as able to change the header's height.
			AppearancePropFlags hotTrackFlags = (AppearancePropFlags)0x03E00108L;

			UltraExplorerBarGroupAppearances groupAppearances = null;
			UltraExplorerBar explorerBar = this.ExplorerBar;

			// Passes 1 and 2 read the control-level group settings and need an ExplorerBar, so
			// they are skipped when the group is detached. Passes 3 and 4 read this group's own
			// settings and always run.
			for (int i = 1; i <= 4; i++)
			{
				// When ExplorerBar is null, only passes 3 and 4 get past this test, so the
				// explorerBar dereferences in passes 1 and 2 are never reached without a control.
				if (explorerBar != null || (i != 1 && i != 2))
				{
					// Check in the following order:
					// -explorerbar setting smallappearances collection
					// -explorerbar setting largeappearances collection
					// -group setting smallappearances collection
					// -group setting largeappearances collection
					if (i == 1)
						groupAppearances = explorerBar.GroupSettings.AppearancesSmall;
					else if (i == 2)
						groupAppearances = explorerBar.GroupSettings.AppearancesLarge;
					else if (i == 3)
						groupAppearances = this.Settings.AppearancesSmall;
					else
						groupAppearances = this.Settings.AppearancesLarge;


					// The first appearance collection that sets a flagged property for the
					// requested state returns true. States other than HotTracking, Active and
					// Selected always fall through and give false.
					switch (state)
					{
						case GroupHeaderState.HotTracking:
							if (groupAppearances.HasHeaderHotTrackAppearance)
							{
								if (groupAppearances.HeaderHotTrackAppearance.HavePropertiesBeenSet(hotTrackFlags))
									return true;
							}
							break;

						case GroupHeaderState.Active:
							if (groupAppearances.HasActiveHeaderAppearance)
							{
								if (groupAppearances.ActiveHeaderAppearance.HavePropertiesBeenSet(hotTrackFlags))
									return true;
							}
							break;

						case GroupHeaderState.Selected:
							if (groupAppearances.HasSelectedHeaderAppearance)
							{
								if (groupAppearances.SelectedHeaderAppearance.HavePropertiesBeenSet(hotTrackFlags))
									return true;
							}
							break;
					}
				}
			}

			// No level sets a flagged property for the state, so the header height is taken as
			// fixed for that state.
			return false;
		}

		#endregion // DoesHeaderHeightChangeWithState

		#region ShouldContainerControlBeVisible
		/// <summary>
		/// A container control is shown only for a visible container group whose resolved expanded
		/// or selected state is true.
		/// </summary>
		internal bool ShouldContainerControlBeVisible
		{
			get
			{
				if (!this.IsControlContainer)
					return false;

				// If this group isn't visible, there is nothing else to do
				if (!this.Visible)
					return false;

				if (this.ExplorerBar == null)
					return false;

				if (this.ExplorerBar.CurrentStyleSupportsExpandableGroups)
					return this.ExpandedResolved;
				else
					// For styles that don't support expandable groups, the expanded state should be the same as selected.
					return this.Selected;
			}
		}
		#endregion //ShouldContainerControlBeVisible

		#region ContainerControlResizedEventHandler

		/// <summary>
		/// The delegate is created once and cached, so the same instance is used both to subscribe
		/// and to unsubscribe.
		/// </summary>
		private EventHandler ContainerControlResizedEventHandler
		{
			get
			{
				if (this.containerControlResizeEventHandler == null)
					this.containerControlResizeEventHandler = new EventHandler(this.OnContainerControlResized);

				return this.containerControlResizeEventHandler;
			}
		}
		#endregion //ContainerControlResizedEventHandler

		#endregion Private Properties

		#region Public Methods

		#region Clone

		/// <summary>
		/// Returns a clone of this group.
		/// </summary>
		/// <returns>A clone of this group.</returns>
		public UltraExplorerBarGroup Clone()
		{
			// The clone copies values and settings and clones each item, but it has no collection,
			// control or container control attached.
			UltraExplorerBarGroup newGroup = new UltraExplorerBarGroup(this.Key);

			newGroup.columnsSpanned = this.columnsSpanned;
			newGroup.enabled = this.enabled;
			newGroup.expanded = this.expanded;

			if (this.items != null)
			{
				UltraExplorerBarItemsCollection.UltraExplorerBarItemEnumerator enumerator = this.items.GetEnumerator();

				while (enumerator.MoveNext())
					newGroup.Items.Add(((UltraExplorerBarItem)enumerator.Current).Clone());
			}

			if (this.itemSettings != null)
				newGroup.itemSettings = this.itemSettings.Clone();

			if (this.settings != null)
				newGroup.settings = this.settings.Clone();

			newGroup.tagValue = this.tagValue;
			newGroup.text = this.text;
			newGroup.toolTipText = this.toolTipText;
			newGroup.visible = this.visible;

			return newGroup;
		}
		#endregion //Clone

		#region EnsureGroupInView
		/// <summary>
		/// Ensures that this group is in view either by resetting the vertical scroll position otherwise the current selection is updated. 
		/// </summary>
		/// <remarks>
		/// <p class="body">Ensures that this group is in view either by resetting the vertical scroll position otherwise the current selection is updated (that width may cause horizontal scroll position to be reset). </p>
		/// </remarks>
		public void EnsureGroupInView()
		{
			this.InternalEnsureGroupInView( false );
		}
		#endregion //EnsureGroupInView

		#region EnsureGroupHeaderInView
		/// <summary>
		/// Ensures that the specified group header is in view by resetting the vertical scroll position.
		/// </summary>
		public void EnsureGroupHeaderInView( )
		{
			this.InternalEnsureGroupHeaderInView( false );
		}
		#endregion //EnsureGroupHeaderInView

		#region GetItemsByKey
		/// <summary>
		/// Returns array of items that have the specified key.
		/// </summary>
		/// <param name="key">Key to search for.</param>
		/// <returns></returns>
		public UltraExplorerBarItem[] GetItemsByKey(string key)
		{
			// Returns null rather than an empty array when no item matches. Key comparison is an
			// ordinal string equality and includes null keys.
			ArrayList a = new ArrayList(this.Items.Count);

			UltraExplorerBarItemsCollection.UltraExplorerBarItemEnumerator e = this.Items.GetEnumerator();

			while (e.MoveNext())
			{
				UltraExplorerBarItem item = e.Current;

				if (item.Key == key)
					a.Add(item);
			}

			if (a.Count > 0)
			{
				a.TrimToSize();
				return a.ToArray(typeof(UltraExplorerBarItem)) as UltraExplorerBarItem[];
			}

			return null;
		}
		#endregion //GetItemsByKey

		#region Rename

		/// <summary>
		/// Puts the UltraExplorerBar control into edit mode and enables the user to change the text of the group with the mouse or keyboard.
		/// </summary>
		/// <remarks>
		/// <p class="body">To put the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarControl"/> control into edit mode, set the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarControl.AllowRename"/> property to <b>AllowRename.WhenSelectedOrClicked</b> or <b>AllowRename.WhenSelected</b>. When editing is enabled in the <b>UltraExplorerBarControl</b>, a text box appears in the <b>Text</b> property portion of the <b>UltraExplorerBarGroup</b> and the user can modify the text.</p>
		/// <p class="body">To end edit mode, either call the <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarControl.ExitEditMode"/> method or have the user press ENTER.</p>
		/// <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarControl.AllowRename"/>
		/// <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarControl.ExitEditMode"/>
		/// <seealso cref="UltraExplorerBarItem.Rename"/>
		/// </remarks>
		public void Rename()
		{
			if (null == this.ExplorerBar)
				return;

			// Force the visible items to be cached so they know where they're located for
			// scrolling into view in case they are currently not visible
			//
			this.ExplorerBar.VisibleGroupsManager.VisibleGroupsDirty = true;
			this.ExplorerBar.VisibleGroupsManager.VerifyVisibleGroups();
			this.ExplorerBar.Refresh();

			// After the refresh, a group that cannot be activated is left alone.
			if (!this.IsActivateable)
				return;

			// Any edit in progress is ended first, so only one editor is ever active.
			if (this.ExplorerBar.IsInEditMode)
				this.ExplorerBar.ExitEditMode();

			if (this.ExplorerBar.IsOutlookNavigationPaneStyle)
			{
				// The navigation pane edits only the selected group, so the group is selected
				// first.
				this.Selected = true;
			}

			// Save the editor because ExitEditMode may revert it to default.
			//
			EmbeddableEditorBase origEditor = this.SettingsResolved.Editor;

			this.EnsureGroupInView();

			// If scrolling or selection left no element for editing, the child elements are
			// rebuilt once before trying again.
			if (this.UIElementForEditing == null && this.ExplorerBar != null && this.ExplorerBar.UIElement != null)
			{
				this.ExplorerBar.UIElement.DirtyChildElements(false);

				this.ExplorerBar.UIElement.VerifyChildElements();
			}

			if (this.UIElementForEditing == null)
				return;

			EmbeddableUIElementBase cellUIElement = this.UIElementForEditing.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;

			if (null == cellUIElement)
				return;

			// set the activeGroup property and the editor before entering edit mode
			this.ExplorerBar.ActiveGroup = this;
			this.ExplorerBar.HookIntoEditorEvents(origEditor);
			origEditor.EnterEditMode(cellUIElement);
		}

		#endregion // Rename

		#region ResolveItemAreaAppearance

		#region with innerArea

		/// <summary>
		/// Initializes an <see cref="AppearanceData"/> object with resolved appearance data from <b>UltraExplorerBarGroup.Settings.<see cref="GroupSettings.AppearancesSmall">AppearancesSmall</see>.<see cref="UltraExplorerBarGroupAppearances.ItemAreaAppearance">ItemAreaAppearance</see></b> and related image objects.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> structure to be initialized.</param>
		/// <param name="requestedProps">The <see cref="AppearancePropFlags"/> enumeration specifying the property or properties to be resolved.</param>
		/// <param name="isHotTracking">true if the <see cref="UltraExplorerBar"/> object should be treated as being HotTracked. </param>
		/// <param name="isActive">true if bar is active.</param>
		/// <param name="isSelected">true if this object is selected.</param>
		/// <param name="largeImages">True to use large image settings.</param>
		/// <param name="innerArea">true if the inner area should be initialized.</param>
		/// <returns>An <see cref="System.Drawing.Color"/> structure representing the requested property.</returns>
		/// <remarks>
		/// <p class="body">The <b>ResolveItemAreaAppearance </b> method resolves the specified <see cref="AppearancePropFlags"/> and uses them to set the properties of the <see cref="AppearanceData"/> parameter.</p>
		/// <p class="body">The <see cref="AppearanceData"/> structure is passed by reference and the relevant appearance properties are initialized and copied to the structure making the <b>Appearance</b> object available outside of the <b>UltraExplorerBar</b> object.</p>
		/// <seealso cref="ResolveHeaderAppearance"/>
		/// <seealso cref="ResolveScrollButtonAppearance"/>
		/// <seealso cref="ResolveNavigationOverflowButtonAppearance"/>
		/// </remarks>
		public void ResolveItemAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking, bool isActive, bool isSelected, bool largeImages, bool innerArea)
		{
			this.ResolveItemAreaAppearanceHelper(ref appearance, ref requestedProps, isHotTracking, isActive, isSelected, largeImages, innerArea);
		}
		#endregion //with innerArea

		#region without innterArea

		/// <summary>
		/// Initializes an <see cref="AppearanceData"/> object with resolved appearance data from <b>UltraExplorerBarGroup.Settings.<see cref="GroupSettings.AppearancesSmall">AppearancesSmall</see>.<see cref="UltraExplorerBarGroupAppearances.ItemAreaAppearance">ItemAreaAppearance</see></b> and related image objects.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> structure to be initialized.</param>
		/// <param name="requestedProps">The <see cref="AppearancePropFlags"/> enumeration specifying the property or properties to be resolved.</param>
		/// <param name="isHotTracking">true if the <see cref="UltraExplorerBar"/> object should be treated as being HotTracked. </param>
		/// <param name="isActive">true if bar is active.</param>
		/// <param name="isSelected">true if this object is selected.</param>
		/// <param name="largeImages">True to use large image settings.</param>
		/// <returns>An <see cref="System.Drawing.Color"/> structure representing the requested property.</returns>
		/// <remarks>
		/// <p class="body">The <b>ResolveItemAreaAppearance </b> method resolves the specified <see cref="AppearancePropFlags"/> and uses them to set the properties of the <see cref="AppearanceData"/> parameter.</p>
		/// <p class="body">The <see cref="AppearanceData"/> structure is passed by reference and the relevant appearance properties are initialized and copied to the structure making the <b>Appearance</b> object available outside of the <b>UltraExplorerBar</b> object.</p>
		/// <seealso cref="ResolveHeaderAppearance"/>
		/// <seealso cref="ResolveScrollButtonAppearance"/>
		/// <seealso cref="ResolveNavigationOverflowButtonAppearance"/>
		/// </remarks>
		public void ResolveItemAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking, bool isActive, bool isSelected, bool largeImages)
		{
			this.ResolveItemAreaAppearanceHelper(ref appearance, ref requestedProps, isHotTracking, isActive, isSelected, largeImages, true );
		}
		#endregion //without innterArea

		#region without innterArea and largeImages

		/// <summary>
		/// Initializes an <see cref="AppearanceData"/> object with resolved appearance data from <b>UltraExplorerBarGroup.Settings.<see cref="GroupSettings.AppearancesSmall">AppearancesSmall</see>.<see cref="UltraExplorerBarGroupAppearances.ItemAreaAppearance">ItemAreaAppearance</see></b> and related image objects.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> structure to be initialized.</param>
		/// <param name="requestedProps">The <see cref="AppearancePropFlags"/> enumeration specifying the property or properties to be resolved.</param>
		/// <param name="isHotTracking">true if the <see cref="UltraExplorerBar"/> object should be treated as being HotTracked. </param>
		/// <param name="isActive">true if bar is active.</param>
		/// <param name="isSelected">true if this object is selected.</param>
		/// <returns>An <see cref="System.Drawing.Color"/> structure representing the requested property.</returns>
		/// <remarks>
		/// <p class="body">The <b>ResolveItemAreaAppearance </b> method resolves the specified <see cref="AppearancePropFlags"/> and uses them to set the properties of the <see cref="AppearanceData"/> parameter.</p>
		/// <p class="body">The <see cref="AppearanceData"/> structure is passed by reference and the relevant appearance properties are initialized and copied to the structure making the <b>Appearance</b> object available outside of the <b>UltraExplorerBar</b> object.</p>
		/// <seealso cref="ResolveHeaderAppearance"/>
		/// <seealso cref="ResolveScrollButtonAppearance"/>
		/// <seealso cref="ResolveNavigationOverflowButtonAppearance"/>
		/// </remarks>
		public void ResolveItemAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking, bool isActive, bool isSelected)
		{
			// The overloads fill omitted arguments from the group's current state and always
			// resolve the inner area.
			this.ResolveItemAreaAppearanceHelper(ref appearance, ref requestedProps, isHotTracking, isActive, isSelected, this.IsDisplayingLargeImages, true );
		}
		#endregion //without innterArea and largeImages

		#region without innterArea, largeImages and selected

		/// <summary>
		/// Initializes an <see cref="AppearanceData"/> object with resolved appearance data from <b>UltraExplorerBarGroup.Settings.<see cref="GroupSettings.AppearancesSmall">AppearancesSmall</see>.<see cref="UltraExplorerBarGroupAppearances.ItemAreaAppearance">ItemAreaAppearance</see></b> and related image objects.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> structure to be initialized.</param>
		/// <param name="requestedProps">The <see cref="AppearancePropFlags"/> enumeration specifying the property or properties to be resolved.</param>
		/// <param name="isHotTracking">true if the <see cref="UltraExplorerBar"/> object should be treated as being HotTracked. </param>
		/// <param name="isActive">true if bar is active.</param>
		/// <returns>An <see cref="System.Drawing.Color"/> structure representing the requested property.</returns>
		/// <remarks>
		/// <p class="body">The <b>ResolveItemAreaAppearance </b> method resolves the specified <see cref="AppearancePropFlags"/> and uses them to set the properties of the <see cref="AppearanceData"/> parameter.</p>
		/// <p class="body">The <see cref="AppearanceData"/> structure is passed by reference and the relevant appearance properties are initialized and copied to the structure making the <b>Appearance</b> object available outside of the <b>UltraExplorerBar</b> object.</p>
		/// <seealso cref="ResolveHeaderAppearance"/>
		/// <seealso cref="ResolveScrollButtonAppearance"/>
		/// <seealso cref="ResolveNavigationOverflowButtonAppearance"/> 
		/// </remarks>
		public void ResolveItemAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking, bool isActive)
		{
			this.ResolveItemAreaAppearanceHelper(ref appearance, ref requestedProps, isHotTracking, isActive, this.Selected, this.IsDisplayingLargeImages, true );
		}
		#endregion // without innterArea, largeImages and selected

		#region without innterArea, largeImages, selected and active

		/// <summary>
		/// Initializes an <see cref="AppearanceData"/> object with resolved appearance data from <b>UltraExplorerBarGroup.Settings.<see cref="GroupSettings.AppearancesSmall">AppearancesSmall</see>.<see cref="UltraExplorerBarGroupAppearances.ItemAreaAppearance">ItemAreaAppearance</see></b> and related image objects.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> structure to be initialized.</param>
		/// <param name="requestedProps">The <see cref="AppearancePropFlags"/> enumeration specifying the property or properties to be resolved.</param>
		/// <param name="isHotTracking">true if the <see cref="UltraExplorerBar"/> object should be treated as being HotTracked. </param>
		/// <returns>An <see cref="System.Drawing.Color"/> structure representing the requested property.</returns>
		/// <remarks>
		/// <p class="body">The <b>ResolveItemAreaAppearance </b> method resolves the specified <see cref="AppearancePropFlags"/> and uses them to set the properties of the <see cref="AppearanceData"/> parameter.</p>
		/// <p class="body">The <see cref="AppearanceData"/> structure is passed by reference and the relevant appearance properties are initialized and copied to the structure making the <b>Appearance</b> object available outside of the <b>UltraExplorerBar</b> object.</p>
		/// <seealso cref="ResolveHeaderAppearance"/>
		/// <seealso cref="ResolveScrollButtonAppearance"/>
		/// <seealso cref="ResolveNavigationOverflowButtonAppearance"/>
		/// </remarks>
		public void ResolveItemAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking)
		{
			this.ResolveItemAreaAppearanceHelper(ref appearance, ref requestedProps, isHotTracking, this.Active, this.Selected, this.IsDisplayingLargeImages, true );
		}
		#endregion // without innterArea, largeImages, selected and active

		#region without innterArea, largeImages, selected, active and isHotTracking

		/// <summary>
		/// Initializes an <see cref="AppearanceData"/> object with resolved appearance data from <b>UltraExplorerBarGroup.Settings.<see cref="GroupSettings.AppearancesSmall">AppearancesSmall</see>.<see cref="UltraExplorerBarGroupAppearances.ItemAreaAppearance">ItemAreaAppearance</see></b> and related image objects.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> structure to be initialized.</param>
		/// <param name="requestedProps">The <see cref="AppearancePropFlags"/> enumeration specifying the property or properties to be resolved.</param>
		/// <returns>An <see cref="System.Drawing.Color"/> structure representing the requested property.</returns>
		/// <remarks>
		/// <p class="body">The <b>ResolveItemAreaAppearance </b> method resolves the specified <see cref="AppearancePropFlags"/> and uses them to set the properties of the <see cref="AppearanceData"/> parameter.</p>
		/// <p class="body">The <see cref="AppearanceData"/> structure is passed by reference and the relevant appearance properties are initialized and copied to the structure making the <b>Appearance</b> object available outside of the <b>UltraExplorerBar</b> object.</p>
		/// <seealso cref="ResolveHeaderAppearance"/>
		/// <seealso cref="ResolveScrollButtonAppearance"/>
		/// <seealso cref="ResolveNavigationOverflowButtonAppearance"/>
		/// </remarks>
		public void ResolveItemAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ResolveItemAreaAppearanceHelper(ref appearance, ref requestedProps, this.IsItemAreaHotTracking, this.Active, this.Selected, this.IsDisplayingLargeImages, true );
		}
		#endregion //without innterArea, largeImages, selected, active and isHotTracking

		#endregion //ResolveItemAreaAppearance

		#region ResolveHeaderAppearance

		#region with isNavigationPaneHeader

		/// <summary>
		/// Initializes an <see cref="AppearanceData"/> object with resolved appearance data from the group <see cref="GroupSettings.AppearancesSmall">appearances collection</see>.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> structure to be initialized.</param>
		/// <param name="requestedProps">The <see cref="AppearancePropFlags"/> enumeration specifying the property or properties to be resolved.</param>
		/// <param name="isEditing">true if the group is in edit mode and accepting user text input.</param>
		/// <param name="isHotTracking">true if the group header is being HotTracked. </param>
		/// <param name="isActive">true if group is active.</param>
		/// <param name="isSelected">true if this group header is selected.</param>
		/// <param name="largeImages">True to use large images.</param>
		/// <param name="isNavigationPaneHeader"><b>True</b> to target the header in a navigation pane explorer bar, <b>false</b> otherwise.</param>
		/// <returns>An <see cref="AppearanceData"/> structure representing the requested property.</returns>
		/// <remarks>
		/// <p class="body">The <b>ResolveHeaderAppearance </b> method resolves the specified <see cref="AppearancePropFlags"/> and uses them to set the properties of the <see cref="AppearanceData"/> parameter.</p>
		/// <p class="body">The <see cref="AppearanceData"/> structure is passed by reference and the relevant appearance properties are initialized and copied to the structure making the <b>Appearance</b> object available outside of the <b>UltraExplorerBar</b> object.</p>
		/// <seealso cref="ResolveItemAreaAppearance"/>
		/// <seealso cref="ResolveScrollButtonAppearance"/>
		/// <seealso cref="ResolveNavigationOverflowButtonAppearance"/>
		/// </remarks>
		public void ResolveHeaderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isEditing, bool isHotTracking, bool isActive, bool isSelected, bool largeImages, bool isNavigationPaneHeader)
		{
			this.ResolveHeaderAppearanceHelper(ref appearance, ref requestedProps, isEditing, isHotTracking, isActive, isSelected, largeImages, isNavigationPaneHeader);
		}
		#endregion //with isNavigationPaneHeader

		#region without isNavigationPaneHeader

		/// <summary>
		/// Initializes an <see cref="AppearanceData"/> object with resolved appearance data from the group <see cref="GroupSettings.AppearancesSmall">appearances collection</see>.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> structure to be initialized.</param>
		/// <param name="requestedProps">The <see cref="AppearancePropFlags"/> enumeration specifying the property or properties to be resolved.</param>
		/// <param name="isEditing">true if the group is in edit mode and accepting user text input.</param>
		/// <param name="isHotTracking">true if the group header is being HotTracked. </param>
		/// <param name="isActive">true if group is active.</param>
		/// <param name="isSelected">true if this group header is selected.</param>
		/// <param name="largeImages">True to use large images.</param>
		/// <returns>An <see cref="AppearanceData"/> structure representing the requested property.</returns>
		/// <remarks>
		/// <p class="body">The <b>ResolveHeaderAppearance </b> method resolves the specified <see cref="AppearancePropFlags"/> and uses them to set the properties of the <see cref="AppearanceData"/> parameter.</p>
		/// <p class="body">The <see cref="AppearanceData"/> structure is passed by reference and the relevant appearance properties are initialized and copied to the structure making the <b>Appearance</b> object available outside of the <b>UltraExplorerBar</b> object.</p>
		/// <seealso cref="ResolveItemAreaAppearance"/>
		/// <seealso cref="ResolveScrollButtonAppearance"/>
		/// <seealso cref="ResolveNavigationOverflowButtonAppearance"/>
		/// </remarks>
		public void ResolveHeaderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isEditing, bool isHotTracking, bool isActive, bool isSelected, bool largeImages)
		{
			this.ResolveHeaderAppearanceHelper(ref appearance, ref requestedProps, isEditing, isHotTracking, isActive, isSelected, largeImages);
		}

		/// <summary>
		/// Initializes an <see cref="AppearanceData"/> object with resolved appearance data from the group <see cref="GroupSettings.AppearancesSmall">appearances collection</see>.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> structure to be initialized.</param>
		/// <param name="requestedProps">The <see cref="AppearancePropFlags"/> enumeration specifying the property or properties to be resolved.</param>
		/// <param name="isEditing">true if the group is in edit mode and accepting user text input.</param>
		/// <param name="isHotTracking">true if the group header is being HotTracked. </param>
		/// <param name="isActive">true if group is active.</param>
		/// <param name="isSelected">true if this group header is selected.</param>
		/// <returns>An <see cref="AppearanceData"/> structure representing the requested property.</returns>
		/// <remarks>
		/// <p class="body">The <b>ResolveHeaderAppearance </b> method resolves the specified <see cref="AppearancePropFlags"/> and uses them to set the properties of the <see cref="AppearanceData"/> parameter.</p>
		/// <p class="body">The <see cref="AppearanceData"/> structure is passed by reference and the relevant appearance properties are initialized and copied to the structure making the <b>Appearance</b> object available outside of the <b>UltraExplorerBar</b> object.</p>
		/// <seealso cref="ResolveItemAreaAppearance"/>
		/// <seealso cref="ResolveScrollButtonAppearance"/>
		/// <seealso cref="ResolveNavigationOverflowButtonAppearance"/>
		/// </remarks>
		public void ResolveHeaderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isEditing, bool isHotTracking, bool isActive, bool isSelected)
		{
			this.ResolveHeaderAppearanceHelper(ref appearance, ref requestedProps, isEditing, isHotTracking, isActive, isSelected, this.IsDisplayingLargeHeaderImages);
		}

		/// <summary>
		/// Initializes an <see cref="AppearanceData"/> object with resolved appearance data from the group <see cref="GroupSettings.AppearancesSmall">appearances collection</see>.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> structure to be initialized.</param>
		/// <param name="requestedProps">The <see cref="AppearancePropFlags"/> enumeration specifying the property or properties to be resolved.</param>
		/// <param name="isEditing">true if the group is in edit mode and accepting user text input.</param>
		/// <param name="isHotTracking">true if the group header is being HotTracked. </param>
		/// <param name="isActive">true if group is active.</param>
		/// <returns>An <see cref="AppearanceData"/> structure representing the requested property.</returns>
		/// <remarks>
		/// <p class="body">The <b>ResolveHeaderAppearance </b> method resolves the specified <see cref="AppearancePropFlags"/> and uses them to set the properties of the <see cref="AppearanceData"/> parameter.</p>
		/// <p class="body">The <see cref="AppearanceData"/> structure is passed by reference and the relevant appearance properties are initialized and copied to the structure making the <b>Appearance</b> object available outside of the <b>UltraExplorerBar</b> object.</p>
		/// <seealso cref="ResolveItemAreaAppearance"/>
		/// <seealso cref="ResolveScrollButtonAppearance"/>
		/// <seealso cref="ResolveNavigationOverflowButtonAppearance"/>
		/// </remarks>
		public void ResolveHeaderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isEditing, bool isHotTracking, bool isActive)
		{
			this.ResolveHeaderAppearanceHelper(ref appearance, ref requestedProps, isEditing, isHotTracking, isActive, this.Selected, this.IsDisplayingLargeHeaderImages);
		}

		/// <summary>
		/// Initializes an <see cref="AppearanceData"/> object with resolved appearance data from the group <see cref="GroupSettings.AppearancesSmall">appearances collection</see>.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> structure to be initialized.</param>
		/// <param name="requestedProps">The <see cref="AppearancePropFlags"/> enumeration specifying the property or properties to be resolved.</param>
		/// <param name="isEditing">true if the group is in edit mode and accepting user text input.</param>
		/// <param name="isHotTracking">true if the group header is being HotTracked. </param>
		/// <returns>An <see cref="AppearanceData"/> structure representing the requested property.</returns>
		/// <remarks>
		/// <p class="body">The <b>ResolveHeaderAppearance </b> method resolves the specified <see cref="AppearancePropFlags"/> and uses them to set the properties of the <see cref="AppearanceData"/> parameter.</p>
		/// <p class="body">The <see cref="AppearanceData"/> structure is passed by reference and the relevant appearance properties are initialized and copied to the structure making the <b>Appearance</b> object available outside of the <b>UltraExplorerBar</b> object.</p>
		/// <seealso cref="ResolveItemAreaAppearance"/>
		/// <seealso cref="ResolveScrollButtonAppearance"/>
		/// <seealso cref="ResolveNavigationOverflowButtonAppearance"/>
		/// </remarks>
		public void ResolveHeaderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isEditing, bool isHotTracking)
		{
			this.ResolveHeaderAppearanceHelper(ref appearance, ref requestedProps, isEditing, isHotTracking, this.Active, this.Selected, this.IsDisplayingLargeHeaderImages);
		}

		/// <summary>
		/// Initializes an <see cref="AppearanceData"/> object with resolved appearance data from the group <see cref="GroupSettings.AppearancesSmall">appearances collection</see>.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> structure to be initialized.</param>
		/// <param name="requestedProps">The <see cref="AppearancePropFlags"/> enumeration specifying the property or properties to be resolved.</param>
		/// <param name="isEditing">true if the group is in edit mode and accepting user text input.</param>
		/// <returns>An <see cref="AppearanceData"/> structure representing the requested property.</returns>
		/// <remarks>
		/// <p class="body">The <b>ResolveHeaderAppearance </b> method resolves the specified <see cref="AppearancePropFlags"/> and uses them to set the properties of the <see cref="AppearanceData"/> parameter.</p>
		/// <p class="body">The <see cref="AppearanceData"/> structure is passed by reference and the relevant appearance properties are initialized and copied to the structure making the <b>Appearance</b> object available outside of the <b>UltraExplorerBar</b> object.</p>
		/// <seealso cref="ResolveItemAreaAppearance"/>
		/// <seealso cref="ResolveScrollButtonAppearance"/>
		/// <seealso cref="ResolveNavigationOverflowButtonAppearance"/>
		/// </remarks>
		public void ResolveHeaderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isEditing)
		{
			this.ResolveHeaderAppearanceHelper(ref appearance, ref requestedProps, isEditing, this.IsHeaderHotTracking, this.Active, this.Selected, this.IsDisplayingLargeHeaderImages);
		}

		/// <summary>
		/// Initializes an <see cref="AppearanceData"/> object with resolved appearance data from the group <see cref="GroupSettings.AppearancesSmall">appearances collection</see>.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> structure to be initialized.</param>
		/// <param name="requestedProps">The <see cref="AppearancePropFlags"/> enumeration specifying the property or properties to be resolved.</param>
		/// <returns>An <see cref="AppearanceData"/> structure representing the requested property.</returns>
		/// <remarks>
		/// <p class="body">The <b>ResolveHeaderAppearance </b> method resolves the specified <see cref="AppearancePropFlags"/> and uses them to set the properties of the <see cref="AppearanceData"/> parameter.</p>
		/// <p class="body">The <see cref="AppearanceData"/> structure is passed by reference and the relevant appearance properties are initialized and copied to the structure making the <b>Appearance</b> object available outside of the <b>UltraExplorerBar</b> object.</p>
		/// <seealso cref="ResolveItemAreaAppearance"/>
		/// <seealso cref="ResolveScrollButtonAppearance"/>
		/// <seealso cref="ResolveNavigationOverflowButtonAppearance"/>
		/// </remarks>
		public void ResolveHeaderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ResolveHeaderAppearanceHelper(ref appearance, ref requestedProps, this.IsInEditMode, this.IsHeaderHotTracking, this.Active, this.Selected, this.IsDisplayingLargeHeaderImages);
		}

		#endregion //without isNavigationPaneHeader

		#endregion //ResolveHeaderAppearance

		#region ResolveNavigationOverflowButtonAppearance

		/// <summary>
		/// Initializes an <see cref="AppearanceData"/> object with resolved appearance data from the group <see cref="GroupOutlookNavigationPaneSettings.AppearancesSmall">NavigationPane appearances collection</see>.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> structure to be initialized.</param>
		/// <param name="requestedProps">The <see cref="AppearancePropFlags"/> enumeration specifying the property or properties to be resolved.</param>
		/// <remarks>
		/// <p class="body">The <b>ResolveNavigationOverflowButtonAppearance </b> method resolves the specified <see cref="AppearancePropFlags"/> into the properties of the <see cref="AppearanceData"/> parameter.</p>
		/// <p class="body">The <see cref="AppearanceData"/> parameter is passed by reference and the relevant appearance properties are initialized and copied to the structure making the <b>Appearance</b> object available outside of the <b>UltraExplorerBar</b> object.</p>
		/// <seealso cref="ResolveHeaderAppearance"/>
		/// <seealso cref="ResolveScrollButtonAppearance"/>
		/// </remarks>
		public void ResolveNavigationOverflowButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// The navigation overflow button is always resolved as not active. This assumes
			// ExplorerBar is not null.
			ResolveNavigationOverflowButtonAppearanceHelper(ref appearance, ref requestedProps, this.Settings, this.IsNavigationOverflowButtonHotTracking, false,  this.Selected, this.ExplorerBar.UseLargeNavigationOverflowButtonImages, this.ExplorerBar, this, false);
		}

		#endregion

		#region ResolveScrollButtonAppearance

		#region with largeImages
		/// <summary>
		/// Returns the resolved appearance for the group's scroll button
		/// </summary>
		/// <param name="appearance">AppearanceData object to be initialized</param>
		/// <param name="requestedProps">Appearance properties to be resolved</param>
		/// <param name="isHotTracking"></param>
		/// <param name="largeImages">True to use large images</param>
		public void ResolveScrollButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking, bool largeImages)
		{
			this.ResolveScrollButtonAppearanceHelper(ref appearance, ref requestedProps, isHotTracking, largeImages);
		}
		#endregion //with largeImages

		#region without largeImages
		/// <summary>
		/// Returns the resolved appearance for the group's scroll button
		/// </summary>
		/// <param name="appearance">AppearanceData object to be initialized</param>
		/// <param name="requestedProps">Appearance properties to be resolved</param>
		/// <param name="isHotTracking"></param>
		public void ResolveScrollButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking)
		{
			// The toolbox style keys large scroll-button images to large header images, and the
			// listbar style keys them to large item images. Every other style uses small images.
			bool isLargeImages = false;

			if (this.ExplorerBar != null && this.ExplorerBar.IsToolboxStyle && this.IsDisplayingLargeHeaderImages)
				isLargeImages = true;

			if (this.ExplorerBar != null && this.ExplorerBar.IsListbarStyle && this.IsDisplayingLargeImages)
				isLargeImages = true;

			this.ResolveScrollButtonAppearanceHelper(ref appearance, ref requestedProps, isHotTracking, isLargeImages);
		}
		#endregion //without largeImages

		#region without isHotTracking
		/// <summary>
		/// Returns the resolved appearance for the group's scroll button
		/// </summary>
		/// <param name="appearance">AppearanceData object to be initialized</param>
		/// <param name="requestedProps">Appearance properties to be resolved</param>
		public void ResolveScrollButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			bool isLargeImages = false;

			if (this.ExplorerBar != null && this.ExplorerBar.IsToolboxStyle && this.IsDisplayingLargeHeaderImages)
				isLargeImages = true;

			if (this.ExplorerBar != null && this.ExplorerBar.IsListbarStyle && this.IsDisplayingLargeImages)
				isLargeImages = true;

			this.ResolveScrollButtonAppearanceHelper(ref appearance, ref requestedProps, this.IsScrollButtonHotTracking, isLargeImages);
		}
		#endregion //without isHotTracking

		#endregion //ResolveScrollButtonAppearance

		#endregion Public Methods

		#region Internal Methods

		#region AttachContainerControl

		internal void AttachContainerControl()
		{
			if (this.containerControl != null)
			{
				// Enter and leave events are hooked before Initialize, so focus changes raised
				// during initialization are seen.
				this.HookContainerControlEnterAndLeaveEvents();

				this.containerControl.Resize += this.ContainerControlResizedEventHandler;

				this.containerControl.Initialize(this.ExplorerBar, this);
			}
		}
		#endregion //AttachContainerControl

		#region DestroyContainerControl
		internal void DestroyContainerControl()
		{
			if (this.containerControl != null)
			{

				try
				{
					this.containerControl.Resize -= this.ContainerControlResizedEventHandler;
					this.UnhookContainerControlEnterAndLeaveEvents();

					// Set the flag to ignore removal of container control from explorer bar controls.
					this.ExplorerBar.IgnoreContainerControlRemoval = true;

					IDesignerHost designerHost = null;

					if (this.ExplorerBar != null)
						designerHost = this.ExplorerBar.DesignerHost;

					this.ExplorerBar.Controls.Remove(this.containerControl);

					// At design time the component is also destroyed through the designer host, so
					// the designer stops tracking it.
					if (designerHost != null)
						designerHost.DestroyComponent(this.containerControl);
				}
				catch (Exception)
				{
					// catch exception so it doesn't go any further from here.
				}
				finally
				{
					// Reset the flag to ignore removal of container control from explorer bar controls.
					this.ExplorerBar.IgnoreContainerControlRemoval = false;
				}

				this.containerControl.Dispose();
				this.containerControl = null;
			}
		}
		#endregion //DestroyContainerControl

		#region DetachContainerControl
		internal void DetachContainerControl()
		{
			if (this.containerControl != null)
			{
				this.containerControl.Resize -= this.ContainerControlResizedEventHandler;
				// Detaching clears the container's links to the bar and group but neither disposes
				// nor removes it.
				this.containerControl.Initialize(null, null);
				this.containerControl = null;
			}
		}
		#endregion //DetachContainerControl

		#region Initialize

		internal void Initialize(UltraExplorerBarGroupsCollection groups)
		{
			// The primary collection is set first, so ExplorerBar can be resolved for the steps
			// that follow.
			base.PrimaryCollection = groups;

			if (this.items != null)
			{
				this.items.Initialize(this);
				this.items.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if (this.settings != null)
			{
				this.settings.Initialize(this);
				this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			// A container saved by name is reconnected once to a matching child control, then the
			// name is cleared so the lookup is not repeated.
			if (this.containerControlName.Length > 0)
			{
				if (this.ExplorerBar == null)
					return;

				foreach (Control control in this.ExplorerBar.Controls)
				{
					if (control.Name == this.containerControlName && control is UltraExplorerBarContainerControl)
					{
						if (this.containerControl != null)
							this.containerControl.Resize -= this.ContainerControlResizedEventHandler;

						this.containerControl = control as UltraExplorerBarContainerControl;
						this.containerControl.Initialize(this.ExplorerBar, this);

						this.containerControl.Resize += this.ContainerControlResizedEventHandler;

						break;
					}
				}

				this.containerControlName = string.Empty;
			}
		}
		#endregion //Initialize

		#region InitializeContainerControl
		internal void InitializeContainerControl()
		{
			if (this.containerControl != null)
			{
				this.containerControl.Initialize(this.ExplorerBar, this);
			}
		}
		#endregion //InitializeContainerControl

		#region InternalEnsureGroupHeaderInView
		internal void InternalEnsureGroupHeaderInView(bool explorerBarStyleOnly)
		{
			if (this.ExplorerBar == null)
				return;

			// make sure the current style supports scrolling
			if (!this.ExplorerBar.CurrentStyleSupportsScrollableGroups)
			{
				if (explorerBarStyleOnly)
					return;

				this.ExplorerBar.SelectedGroup = this;
				return;
			}

			if (this.ExplorerBar.UIElement == null)
				return;

			// if the virtualRect is empty, then the UIElements must be dirty, so just punt
			if (this.virtualRect == Rectangle.Empty)
				return;

			Rectangle expBarRect = this.ExplorerBar.UIElement.RectInsideBorders;

			// look for the group area element
			GroupAreaUIElement groupAreaUIElem = this.ExplorerBar.UIElement.GetDescendant(typeof(GroupAreaUIElement)) as GroupAreaUIElement;

			if (groupAreaUIElem == null)
				return;

			Rectangle groupAreaRect = groupAreaUIElem.RectInsideBorders;
			// The group area rectangle is shifted by the bar's top margin so it lines up with the
			// virtual coordinates the groups are laid out in.
			groupAreaRect.Offset(0, this.ExplorerBar.MarginsResolved.Top);

			Rectangle displayRect = this.virtualRect;
			// The group's virtual rectangle is moved into the same space as the group area, by the
			// area's top plus the top margin.
			displayRect.Offset(0, groupAreaRect.Top + this.ExplorerBar.MarginsResolved.Top);

			// The header's top is compared in view coordinates: the virtual top, less the current
			// scroll offset and the top margin, must not sit above the top of the group area, or
			// the header is partly scrolled out at the top.
			if (displayRect.Top - this.ExplorerBar.ScrollPosition - this.ExplorerBar.MarginsResolved.Top < groupAreaRect.Top)
			{
				// need to shift up
				this.ExplorerBar.ResetScrollbarMetrics();
				// Scrolls so that the header's top lines up with the group area's top. For
				// example, a displayRect.Top of 300, a group area top of 20 and a top margin of 4
				// give a scroll position of 276.
				this.ExplorerBar.ScrollPosition = displayRect.Top - groupAreaRect.Top - this.ExplorerBar.MarginsResolved.Top;
			}
			else if (displayRect.Top + this.HeaderHeight - this.ExplorerBar.ScrollPosition > expBarRect.Bottom)
			{
				// need to shift down
				this.ExplorerBar.ResetScrollbarMetrics();
				// Scrolls just far enough for the header's bottom to meet the group area's bottom.
				// For example, a top of 300, a header height of 24 and an area bottom of 200 give
				// a scroll position of 124.
				this.ExplorerBar.ScrollPosition = displayRect.Top + this.HeaderHeight - groupAreaRect.Bottom;
			}
		}
		#endregion //InternalEnsureGroupHeaderInView

		#region InternalEnsureGroupInView
		internal void InternalEnsureGroupInView(bool explorerBarStyleOnly)
		{
			if (this.ExplorerBar == null)
				return;

			// make sure the current style supports scrolling
			if (!this.ExplorerBar.IsExplorerBarStyle && !this.ExplorerBar.IsVisualStudio2005ToolboxStyle)
			{
				if (explorerBarStyleOnly)
					return;

				this.ExplorerBar.SelectedGroup = this;
				return;
			}

			if (this.ExplorerBar.UIElement == null)
				return;

			UltraExplorerBarUIElement expBarUIElem = this.ExplorerBar.UIElement;

			if (null != expBarUIElem)
			{
				// Child elements are verified first so that the group's virtual rectangle reflects
				// the current layout before it is used for positioning.
				expBarUIElem.VerifyChildElements();
			}

			// if the virtualRect is empty, then the UIElements must be dirty, so just punt
			if (this.VirtualRect == Rectangle.Empty)
				return;

			Rectangle expBarRect = this.ExplorerBar.UIElement.RectInsideBorders;

			// look for the group area element
			GroupAreaUIElement groupAreaUIElem = this.ExplorerBar.UIElement.GetDescendant(typeof(GroupAreaUIElement)) as GroupAreaUIElement;

			if (groupAreaUIElem == null)
				return;

			Rectangle groupAreaRect = groupAreaUIElem.RectInsideBorders;
			groupAreaRect.Offset(0, this.ExplorerBar.MarginsResolved.Top);

			Rectangle displayRect = this.virtualRect;
			// Unlike the header-only variant, the group rectangle is offset only by the group
			// area's top, which already includes the top margin.
			displayRect.Offset(0, groupAreaRect.Top);

			// does the entire group fit within the current view
			if (expBarRect.Contains(displayRect))
				return;

			// Only the header and item content count toward the fit test. When the group is
			// expanded, the bottom inner and outer item-area margins are dropped, so trailing
			// padding alone cannot force a scroll that puts the header at the top.
			int displayHeight = this.virtualRect.Height;

			if (this.Expanded)
				displayHeight -= this.SettingsResolved.ItemAreaInnerMargins.Bottom + this.SettingsResolved.ItemAreaOuterMargins.Bottom;

			int newScrollPosition = this.ExplorerBar.ScrollPosition;

			// does the top of the group header fit without scrolling up
			if (displayRect.Top - this.ExplorerBar.ScrollPosition < expBarRect.Top)
			{
				// need to shift up
				newScrollPosition = displayRect.Top;
			}
			else if (displayRect.Top - this.ExplorerBar.ScrollPosition + this.virtualRect.Height > expBarRect.Bottom)
			{
				// need to shift down 
				newScrollPosition = displayHeight > expBarRect.Height ? displayRect.Top :
					displayRect.Top - (expBarRect.Height - this.virtualRect.Height);

			}

			// The scrollbar is touched only when the position actually changes, which avoids
			// needless metric resets and repaints.
			if (newScrollPosition != this.ExplorerBar.ScrollPosition)
			{
				this.ExplorerBar.ResetScrollbarMetrics();
				this.ExplorerBar.ScrollPosition = newScrollPosition;
			}
		}
		#endregion //InternalEnsureGroupInView

		#endregion Internal Methods
	}
}
