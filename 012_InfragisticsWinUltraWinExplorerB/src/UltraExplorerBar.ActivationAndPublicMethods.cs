#region Using directives

using System;
using System.ComponentModel.Design.Serialization;
using Infragistics.Win.Touch;
using Infragistics.Shared;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Resources;
using System.IO;
using System.Security.Permissions;
using System.Security;
using System.Runtime.Versioning;
using System.Windows.Forms.Design;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Notifications;

#endregion // Using directives
namespace Infragistics.Win.UltraWinExplorerBar
{
    #region UltraExplorerBar Class

    public partial class UltraExplorerBar : UltraControlBase,
        IUltraLicensedComponent,
        IImageListProvider,
        ISupportInitialize,
        ICodeDomSerializableEX,
        ICodeDomSerializable,
        ISelectionManager,
        IItemContainer,
        IPersistComponentSettings,
        IValidatorClient,
        IGestureConsumer,
	    INotificationBadgeSettingsOwner
    {
        #region Drag and drop

        internal System.Windows.Forms.Timer DragHoverTimer
        {
            get
            {
                if (null == this.dragHoverTimer)
                {
                    this.dragHoverTimer = Utilities.CreateTimer();

                    this.dragHoverTimer.Interval = DRAG_HOVER_TIMER_INTERVAL;
                    this.dragHoverTimer.Enabled = false;

                    this.dragHoverTimer.Tick += new EventHandler(OnDragHover);
                }

                return this.dragHoverTimer;
            }
        }

        internal System.Windows.Forms.Timer DragScrollTimer
        {
            get
            {
                if (this.dragScrollTimer == null)
                {
                    this.dragScrollTimer = Utilities.CreateTimer();

                    this.dragScrollTimer.Interval = DRAG_SCROLL_TIMER_INTERVAL;
                    this.dragScrollTimer.Enabled = false;
                    this.dragScrollTimer.Tick += new EventHandler(OnDragScroll);
                }

                return this.dragScrollTimer;
            }
        }

        #endregion Drag and drop

        #region Display Expansion

        /// <summary>
        /// Returns false whenever a real context menu or menu strip is set. The dummy flag stops a
        /// placeholder menu from hiding the default one.
        /// </summary>
        internal bool ShouldDisplayDefaultContextMenu
        {
            get
            {
                // A context menu or context menu strip set on the control takes
                // precedence over the default context menu.
                // 
                if ( null != this.ContextMenu && !dummyContextMenuIsSet )
                    return false;
                
                if ( null != this.ContextMenuStrip && !dummyContextMenuIsSet )
                    return false;

                return this.ShowDefaultContextMenu;
            }
        }
        #endregion Display Expansion

        internal bool IsDragging
        {
            get
            {
                return this.isInDragOperation;
            }
        }

        internal bool IsItemDragging
        {
            get
            {
                return this.isInDragOperation && this.objectBeingDragged is UltraExplorerBarItem;
            }
        }

        internal bool IsGroupDragging
        {
            get
            {
                return this.isInDragOperation && this.objectBeingDragged is UltraExplorerBarGroup;
            }
        }

        internal int GroupSpacingResolved
        {
            get
            {
                // The Visual Studio 2005 toolbox style uses a fixed spacing of 2, whatever
                // GroupSpacing is set to.
                if ( this.IsVisualStudio2005ToolboxStyle )
                    return 2;
				 
                // The extra spacing only applies to the explorer bar style with the explorer bar
                // view style and large header images; every other combination uses GroupSpacing as
                // set.
                if ( ! this.IsExplorerBarStyle 
                    || ! this.IsViewStyleExplorerBar
                    || ! this.UseLargeGroupHeaderImagesResolved )
                    return this.GroupSpacing;

                // Starts at int.MaxValue so the first visible header sets the minimum. When no
                // group shows a header the value stays there, which makes the sum below hugely
                // negative, so GroupSpacing wins through the Math.Max.
                int minHeaderHeight = int.MaxValue;
                UltraExplorerBarGroup group = null;
                bool hasVisibleHeader = false;

                for ( int i = 0;i<this.VisibleGroupsManager.VisibleGroups.Count; i++ )
                {
                    group = this.VisibleGroupsManager.VisibleGroups[i] as UltraExplorerBarGroup;
                    
                    if ( group.SettingsResolved.HeaderVisible )
                    {
                        minHeaderHeight = System.Math.Min( minHeaderHeight, group.HeaderHeight );
                        hasVisibleHeader = true;
                    }
                }

                int imageHeight = 0;
                
                // Image height stays 0 when no header is visible, so the image size plays no part
                // in the result.
                if (hasVisibleHeader)
                    imageHeight = this.UseLargeGroupHeaderImagesResolved ? this.ImageSizeLarge.Height : this.ImageSizeSmall.Height;

                // The spacing is widened so that an image taller than the shortest visible header,
                // which overhangs that header, does not run into the group above. Example: a
                // 32-pixel image with 2 pixels of bottom padding over a 24-pixel header gives 32 +
                // 2 - 24 + 1 = 11, used when GroupSpacing is smaller.
                int groupSpacingReturnVal = imageHeight + this.Metrics.Header.ImagePadding.Bottom - minHeaderHeight + 1;

                return (System.Math.Max( groupSpacingReturnVal, this.GroupSpacing ));
            }
        }

        internal bool HasControlUIElementBeenCreated
        {
            get
            {
                return ( this.controlUIElement != null );
            }
        }

        internal UltraExplorerBarGroup GroupInEditMode
        {
            get
            {
                return this.objectInEditMode as UltraExplorerBarGroup;
            }
        }

        internal UltraExplorerBarItem ItemInEditMode
        {
            get
            {
                return this.objectInEditMode as UltraExplorerBarItem;
            }
        }

        internal bool HasPainted
        {
            get
            {
                return this.hasPainted;
            }
        }

        #region Activation

        	#region First/Last

        private UltraExplorerBarGroup FirstActivateableGroup
        {
            get
            {
				return (this.ActivateableGroups.Count > 0)
				    ? this.ActivateableGroups[0]
				    : null;
            }
        }

        private UltraExplorerBarGroup FirstVisibleGroup
        {
            get
            {
                return (this.VisibleGroups.Count > 0)
                    ? this.VisibleGroups[0]
                    : null;
            }
        }

        private UltraExplorerBarGroup LastActivateableGroup
        {
            get
            {
                return (this.ActivateableGroups.Count > 0)
                    ? this.ActivateableGroups[this.ActivateableGroups.Count - 1]
                    : null;
            }
        }

        private object FirstCurrentlyVisibleActivateableGroupOrItem
        {
            get
            {
                return this.GetFirstOrLastCurrentlyVisibleGroupOrItem(true, false);
            }
        }

        private object LastCurrentlyVisibleActivateableGroupOrItem
        {
            get
            {
                return this.GetFirstOrLastCurrentlyVisibleGroupOrItem(false, false);
            }
        }

		/// <summary>
		/// Walks groups from the start (first) or the end (!first) and returns the first item, or
		/// failing that the group header, whose edge on that side lies inside the group area.
		/// Returns null when nothing qualifies in a scrollable style, and the first or last visible
		/// group without checking position otherwise.
		/// </summary>
		private object GetFirstOrLastCurrentlyVisibleGroupOrItem( bool first, bool includeDisabled )
		{
			GroupArrayList groups = this.VisibleGroups;

			if (this.CurrentStyleSupportsScrollableGroups)
			{
				object retVal = null;

				GroupAreaUIElement groupArea = this.ControlUIElement.GetDescendant(typeof( GroupAreaUIElement ) ) as GroupAreaUIElement;
            

				// A step of +1 walks forward from index 0 and -1 walks backward from Count - 1, so
				// one loop serves both directions.
				int increment = first ? 1 : -1;


				// Loop through all the groups to find one that is currently in view
				for (int groupIdx = first ? 0 : groups.Count - 1; first ? groupIdx < groups.Count : groupIdx >= 0; groupIdx += increment)
				{
					UltraExplorerBarGroup group = groups[groupIdx];

					if ( ! includeDisabled && ! group.Enabled )
						continue;

					UIElement groupElement = UltraExplorerBarUtility.GetGroupUIElement(group);
            
					if (null != groupElement)
					{

						ItemArrayList items = group.VisibleItems;

						// Loop through all the items to find the first item that is in view
						for (int itemIdx = first ? 0 : items.Count - 1;
							first ? itemIdx < items.Count : itemIdx >= 0;
							itemIdx += increment)
						{
							UltraExplorerBarItem item = items[itemIdx];

							if ( ! includeDisabled && ! item.IsActivateable )
								continue;

							UIElement itemElement = item.UIElement;

							if (null != itemElement)
							{
								// When looking for the first, an item counts as in view if its top
								// is not above the group area; when looking for the last, if its
								// bottom is not below it. Partly clipped items on the far edge are
								// still accepted.
								bool inView = first ? itemElement.Rect.Top >= groupArea.Rect.Top :
								    itemElement.Rect.Bottom <= groupArea.Rect.Bottom;

								if (inView)
								{
									retVal = item;
									break;
								}
							}
						}

                    
						// The header is only considered when no item in the group qualified, so an
						// item is chosen ahead of its own group header.
						if (null == retVal && group.SettingsResolved.HeaderVisible )
						{
							// Verify that the group is in view and not getting chopped off by the top/bottom bounds of the group area.
							UltraExplorerBarGroupHeaderUIElement header = null != groupArea 
                                ? groupElement.GetDescendant(typeof(UltraExplorerBarGroupHeaderUIElement) ) as UltraExplorerBarGroupHeaderUIElement 
                                : null;

							if (null != header)
							{
								bool inView = first ? groupElement.Rect.Top >= groupArea.Rect.Top :
								    groupElement.Rect.Bottom <= groupArea.Rect.Bottom;

								if (inView)
								{
									retVal = group;
									break;
								}
							}
						}

						// Stop at the first group that produced a result; later groups in the walk
						// are not examined.
						if (null != retVal)
							break;
					}
				}		

				return retVal;
			}
			else
			{
				// Not scrollable so there is no need to loop through the visible groups and/or items
				//
				if ( groups.Count > 0 )
					return groups[ first ? 0 : groups.Count-1 ];
        
				return null;
			}
		}

        private UltraExplorerBarGroup LastVisibleGroup
        {
            get
            {
                return (this.VisibleGroups.Count > 0)
                    ? this.VisibleGroups[this.VisibleGroups.Count - 1]
                    : null;
            }
        }

        #endregion First/Last

        #region Next

        private UltraExplorerBarGroup NextActivateableGroup
        {
            get
            {
                // With an active group the next group comes straight from the activateable list.
                // An active item whose group is not activateable has no valid ActivateableIndex,
                // so that case scans the visible groups instead.
                if (null != this.ActiveGroup)
                {
                    // We need to go to each successive group that is activateable.
                    //
                    if (this.ActiveGroup.ActivateableIndex < this.ActivateableGroups.Count - 1)
                    {
                        return this.ActivateableGroups[this.ActiveGroup.ActivateableIndex + 1];
                    }
                }
                else if ( null != this.ActiveItem
                    && null != this.ActiveItem.Group )
                {
                    // An item may be activated where the group is not itself 
                    // activateable. We need to check this scenario before we 
                    // check the proper activateable group position.
                    //
                    if (!this.ActiveItem.Group.IsActivateable)
                    {
                        // Starts at the position after the item's group in the visible list and
                        // returns the first activateable group found; null if none follows.
                        for (int idx = this.ActiveItem.Group.VisibleIndex + 1;
                            idx < this.VisibleGroups.Count; idx++)
                        {
                            UltraExplorerBarGroup group = this.VisibleGroups[idx];

                            // we've found the group.
                            if (group.IsActivateable)
                                return group;
                        }

                        return null;
                    }


                    // We need to go to each successive group that is activateable.
                    //
                    if (this.ActiveItem.Group.ActivateableIndex < this.ActivateableGroups.Count - 1)
                    {
                        return this.ActivateableGroups[this.ActiveItem.Group.ActivateableIndex + 1];
                    }
                }

                return null;
            }
        }

        private UltraExplorerBarGroup NextVisibleGroup
        {
            get
            {
                UltraExplorerBarGroup active = null;

                // The active group takes precedence over the active item's group. If the active
                // group is already last, the item's group is tried next, and null is returned when
                // neither has a group after it.
                if (null != this.ActiveGroup
                    && this.ActiveGroup.VisibleIndex < this.VisibleGroups.Count - 1)
                {
                    active = this.ActiveGroup;
                }
                else if ( null != this.ActiveItem
                    && null != this.ActiveItem.Group
                    && this.ActiveItem.Group.VisibleIndex < this.VisibleGroups.Count - 1)
                {
                    active = this.ActiveItem.Group;
                }

                if (null != active)
                    return this.VisibleGroups[active.VisibleIndex + 1];

                return null;
            }
        }

        #endregion Next

        #region Previous

        private UltraExplorerBarGroup PreviousActivateableGroup
        {
            get
            {
                if (null != this.ActiveGroup)
                {
                    // We need to go to each preceding group that is activateable.
                    //
                    if (this.ActiveGroup.ActivateableIndex > 0)
                        return this.ActivateableGroups[this.ActiveGroup.ActivateableIndex - 1];
                }
                else if (null != this.ActiveItem && null != this.ActiveItem.Group)
                {
                    // An item may be activated where the group is not itself 
                    // activateable. We need to check this scenario before we 
                    // check the proper activateable group position.
                    //
                    if (!this.ActiveItem.Group.IsActivateable)
                    {
                        // Walks backward from the group before the item's group; index 0 is the
                        // last one checked, and null is returned if none is activateable.
                        for (int idx = this.ActiveItem.Group.VisibleIndex - 1;
                            idx > -1; idx--)
                        {
                            UltraExplorerBarGroup group = this.VisibleGroups[idx];

                            // we've found the group.
                            if (group.IsActivateable)
                                return group;
                        }

                        return null;
                    }


                    // We need to go to each preceding group that is activateable.
                    //
                    if (this.ActiveItem.Group.ActivateableIndex > 0)
                        return this.ActivateableGroups[this.ActiveItem.Group.ActivateableIndex - 1];
                }

                return null;
            }
        }

        private UltraExplorerBarGroup PreviousVisibleGroup
        {
            get
            {
                UltraExplorerBarGroup active = null;

                // Same order as NextVisibleGroup: the active group first, then the active item's
                // group. Each must have a visible index above 0 for a previous group to exist.
                if (null != this.ActiveGroup
                    && this.ActiveGroup.VisibleIndex > 0)
                {
                    active = this.ActiveGroup;
                }
                else if (null != this.ActiveItem 
                    && null != this.ActiveItem.Group
                    && this.ActiveItem.Group.VisibleIndex > 0)
                {
                    active = this.ActiveItem.Group;
                }

                if (null != active)
                    return this.VisibleGroups[active.VisibleIndex - 1];

                return null;
            }
        }

        #endregion Previous

        #endregion Activation

        #region TotalGroupsThatAllowHiding

        // The total number of groups whose settings allow them to be hidden
        // in the navigation pane.
        // 
        private int TotalGroupsThatAllowHiding
        {
            get
            {
                int cntHidable = 0;
                for ( int i = 0; i < this.Groups.Count; i++ )
                {
                    if ( this.Groups[i].SettingsResolved.NavigationAllowHide )
                        cntHidable++;
                }

                return cntHidable;
            }
        }
        #endregion // TotalGroupsThatAllowHiding

		#region Settings

		/// <summary>
		/// Created on first use so the settings key in effect at that time is the one passed in.
		/// </summary>
		private UltraExplorerBarApplicationSettings Settings
		{
			get
			{
				if (null == this.settings)
				{
                    this.settings = new UltraExplorerBarApplicationSettings(this, this.settingsKey);
				}
				return this.settings;
			}
		}
		#endregion Settings

		#region Public Methods

		#region DisplayNavigationPaneOptionsDialog

		/// <summary>
		/// Displays a dialog that allows the end user to specify various settings that impact the appearance and behavior of the <see cref="UltraExplorerBar"/> when the <see cref="UltraExplorerBarStyle"/> is set to <b>OutlookNavigationPane</b>.
		/// </summary>
		public void DisplayNavigationPaneOptionsDialog()
		{
			// The dialog only applies to the Outlook navigation pane style; any other style
			// returns without raising the event.
			if (this.IsOutlookNavigationPaneStyle == false)
				return;

			NavigationPaneOptionsDialog dialog =
				new NavigationPaneOptionsDialog(this);

			dialog.RightToLeft = this.RightToLeft;

			bool canceled = false;
			// The event can set Cancel so the dialog is not shown. The dialog is disposed either
			// way, because it was already created before the event was raised.
			CancelableNavigationOptionsDialogDisplayingEventArgs args = 
				new CancelableNavigationOptionsDialogDisplayingEventArgs(dialog, canceled);

			this.FireEvent( UltraExplorerBarEventIds.NavigationOptionsDialogDisplaying, args );

			// give the app a chance to cancel the display
			//
			if ( args.Cancel == false )
				dialog.ShowDialog(this);

			dialog.Dispose();
		}
		#endregion //DisplayNavigationPaneOptionsDialog
		
		#region EnsureActiveControlInView
		/// <summary>
		/// Scrolls the currently active control into view if it's not in view.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method can be used to ensure that the active control is always in view.</p>
		/// </remarks>
		/// <seealso cref="UltraExplorerBar.EnsureActiveControlInView(bool)"/>
		public void EnsureActiveControlInView( )
		{
			EnsureActiveControlInView( false );
		}


		/// <summary>
		/// Scrolls the currently active control into view if it's not in view.
		/// </summary>
		/// <param name="fullyInView"><c>Boolean</c> value determining whether to scroll the control so its completely in view. In cases when the size of the control is bigger than the explorer bar's visible area, <c>fullyInView</c> parameter will not have any effect.</param>
		/// <remarks>
		/// <p class="body">This method can be used to ensure that the active control is always in view.</p>
		/// </remarks>
		/// <seealso cref="UltraExplorerBar.EnsureActiveControlInView()"/>
		public void EnsureActiveControlInView( bool fullyInView )
		{
			// Posted through BeginInvoke so the scroll happens after the current message has
			// finished, when the layout is up to date. Nothing is queued before the handle exists,
			// so an early call is dropped silently.
			if ( this.IsHandleCreated )
			{
				EnsureActiveControlInViewHandler e = new EnsureActiveControlInViewHandler( this.EnsureActiveControlInViewAsync );
				this.BeginInvoke( e, new object[] { fullyInView } );
			}
		}

		private void EnsureActiveControlInViewAsync( bool fullyInView )
		{
			// If there are no active controls in this control, just return.
			if ( null == this.ActiveControlInfo.ActiveControl )
				return;

			// The state is checked again here because the control may have been disposed or
			// destroyed between posting the call and running it.
			if ( this.IsDisposed || ! this.Created || this.IsDesignMode )
				return;

			if ( null == this.UIElement )
				return;

			// We only support scrolling when the groups are scrollable so if the
			// style doesn't support that, return.
			//
			if ( ! this.CurrentStyleSupportsScrollableGroups )
				return;

			UltraExplorerBarGroup activeControlGroup = this.ActiveControlInfo.GroupContainingActiveControl;

			if ( null == activeControlGroup )
				return;

			if ( ! activeControlGroup.IsControlContainer )
				return;

			if ( ! activeControlGroup.GetVisibleResolved( true ) )
				return;

			if ( ! activeControlGroup.EnabledResolved )
				return;

			if ( ! activeControlGroup.ExpandedResolved )
				return;

			// The container is made visible before measuring, since the control bounds read below
			// come from it.
			if ( ! activeControlGroup.Container.Visible )
				activeControlGroup.SetContainerControlVisibleStatus( true );

			if ( ! activeControlGroup.IsInView ) 
			{
				Rectangle barRect = ((UIElement)this.UIElement).RectInsideBorders;
				// Offset by ScrollPosition so the visible rectangle is in the same virtual,
				// unscrolled coordinates as the group's VirtualRect.
				barRect.Offset( 0, this.ScrollPosition );

				GroupAreaUIElement groupAreaElement = ((UIElement)this.UIElement).GetDescendant( typeof( GroupAreaUIElement ) ) as GroupAreaUIElement;

				// if the group area is not found then return. I don't know how this
				// would happen but just in case.
				//
				if ( null == groupAreaElement )
					return;

				// we need the area representing the portion of the control containing the groups
				System.Drawing.Rectangle groupAreaRect = groupAreaElement.RectInsideBorders;

				// The scroll position needs to be adjusted by the top margin amount.
				//
				groupAreaRect.Offset( 0, this.MarginsResolved.Top );

				// we need the area (virtually) taken up by the group
				Rectangle virtualRect = activeControlGroup.VirtualRect;

				// position it relative to the group area
				virtualRect.Offset( 0, groupAreaRect.Top );

				// Calculate the distance we need to scroll.
				int distToScroll = 0;

				// if the group is above the visible area, we need to scroll up
				// we'll do this by the negative distance below the group
				if ( virtualRect.Bottom < barRect.Top ) 
				{
					// The result is negative, which scrolls up until the group's bottom edge is
					// just inside the top of the view.
					distToScroll = virtualRect.Bottom - barRect.Top - 1;
				}
				// if the group is below the visible area, we need to scroll down
				// we'll do this by the distance the group is below the visible area
				else if ( virtualRect.Top > barRect.Bottom ) 
				{
					// Header height plus one is added so the header ends up in view as well, not
					// only the group's top edge.
					distToScroll = virtualRect.Top - barRect.Bottom + activeControlGroup.HeaderHeight + 1;
				}

				// make the adjustment
				if ( distToScroll != 0 ) 
				{
					// The scrollbar metrics are reset before ScrollPosition changes, so the new
					// value is checked against current sizes.
					this.ResetScrollbarMetrics( );

					this.ScrollPosition += distToScroll;
				}
			}

			// Get the active control's bounds
			Rectangle activateControlBounds = 
				UltraExplorerBarUtility.GetControlBounds( this, this.ActiveControlInfo.ActiveControl );
    
			// Rectangle.Empty means the control's bounds could not be found, so nothing is
			// scrolled.
			if ( activateControlBounds == Rectangle.Empty )
				return;

			// Get the explorer bar client area where the active control should be in view.
			Rectangle expBarClientArea = ((UIElement)this.UIElement).RectInsideBorders;

			// Check rather the active control is already in view.
			if ( fullyInView )
			{
				if ( expBarClientArea.Contains( activateControlBounds ) )
					return;
			}
			else
			{
				if ( expBarClientArea.IntersectsWith( activateControlBounds ) )
					return;
			}

			// Do it two times. The first time to get the control in view. Then we may need to get it fully in view.
			for ( int i = 0; i < 2; i++ )
			{
				// We need to scroll the active control into view.
				int distToScroll = 0;

				// Determine whether we should scroll up or down.
				bool scrollUp = ( activateControlBounds.Top < expBarClientArea.Top );
    
				// distToScroll will represent the distance between the active control's top
				// and Explorer Bar client area's top if scroll up is true. Otherwise it
				// represents the distance between the active control's bottom and the bottom of the explorer
				// bar client area.
				if ( scrollUp )
				{
					// The 4-pixel margin keeps the control's edge clear of the client area's
					// border after scrolling.
					distToScroll = activateControlBounds.Top - expBarClientArea.Top - 4;
				}
				else
				{
					distToScroll = activateControlBounds.Bottom - expBarClientArea.Bottom + 4;

					// If the control's height is bigger than the explorer bar's height then subtract
					// the diff from distToScroll so that the control is in view and isn't scrolled
					// beyond its top.
					//
					if ( activateControlBounds.Height > expBarClientArea.Height )
						distToScroll -= activateControlBounds.Height - expBarClientArea.Height;
				}

				// Scroll the explorer bar so that the control is brought into view.
				if ( distToScroll != 0 )
				{
					// Determine whether the control is out of view.
					bool controlOutOfView = ! expBarClientArea.IntersectsWith( activateControlBounds );

					this.ResetScrollbarMetrics( );

					this.ScrollPosition += distToScroll;

					// Get the control bounds again.
					activateControlBounds = 
						UltraExplorerBarUtility.GetControlBounds( this, this.ActiveControlInfo.ActiveControl );

					// Adjust further only if we are to bring the control fully in view
					// or the control was out of view.
					//
					if ( ! ( fullyInView || controlOutOfView ) )
						break;

					// Break out of the loop if the control is fully in view now.
					//
					if ( expBarClientArea.Contains( activateControlBounds ) )
						break;
				}
			}
		}
		#endregion // EnsureActiveControlInView

		#region GetItemByKey

		/// <summary>
		/// Retrieves an item with the specified key
		/// </summary>
		/// <param name="key">The key used to search for the item</param>
		/// <returns>An UltraExplorerBarItem instance or null if an item with the specified key cannot be found</returns>
		public UltraExplorerBarItem GetItemByKey( string key )
		{
			// Groups and their items are searched in collection order, so when keys are duplicated
			// the first match found is returned. Hidden items are included.
			foreach (UltraExplorerBarGroup group in this.Groups)
			{
				foreach (UltraExplorerBarItem item in group.Items)
				{
					if (item.Key == key)
						return item;
				}
			}
			return null;
		}
		#endregion //GetItemByKey

		#region GetItemsByKey

		/// <summary>
		/// Retrieves all items with the specified key
		/// </summary>
		/// <param name="key">The key used to search for items</param>
		/// <returns>An array of UltraExplorerBarItem instances or null if no items with the specified key can be found</returns>
		public UltraExplorerBarItem[] GetItemsByKey( string key )
		{
			// The capacity of five per group is only a starting guess; TrimToSize runs before the
			// copy.
			ArrayList items = new System.Collections.ArrayList( this.Groups.Count * 5 );
			foreach (UltraExplorerBarGroup group in this.Groups)
			{
				foreach (UltraExplorerBarItem item in group.Items)
				{
					if (item.Key == key)
						items.Add(item);
				}
			}

			// An empty result returns null rather than an empty array, so callers must check for
			// null.
			if ( items.Count > 0 )
			{
				items.TrimToSize( );
				return (UltraExplorerBarItem[]) items.ToArray( typeof(UltraExplorerBarItem) );
			}
			else
				return null;
		}
		#endregion //GetItemsByKey

		#region GetLogicalControlHeight

		/// <summary>
		/// Returns the required height for the explorer bar that would guarantee that all groups and/or items will be
		/// in view given the top and bottom margins.
		/// </summary>
		/// <returns></returns>
		public int GetLogicalControlHeight( )
		{
			int height = this.Height;
			
			if (this.CurrentStyleSupportsExpandableGroups)
			{
				// Before the first paint, sizes are not recorded unless hasPainted is true, so the
				// flag is switched on only for this calculation and then restored.
				if (this.HasPainted)
					height = this.VisibleGroupsManager.ScrollHeight + this.MarginsResolved.Top + this.MarginsResolved.Bottom;
				else
				{
					// Temporarily change this flag since it will prevent information about
					// the sizes from being recorded. This is only perform during the 
					// initial creation of the control if its logical size is needed.
					//
					hasPainted = true;
					height = this.VisibleGroupsManager.ScrollHeight + this.MarginsResolved.Top + this.MarginsResolved.Bottom;
					hasPainted = false;
				}

				// These view styles add a few pixels of their own beyond the scroll height: 4 for
				// the three listed, 2 for XP.
				if (this.IsViewStyleVisualStudio2005 || this.IsViewStyleOffice2000 || this.IsViewStyleOffice2003)
					height += 4;
				else if (this.IsViewStyleXP)
					height += 2;
			}
			else
			{
				// In styles without expandable groups only the selected group's item area scrolls,
				// so the hidden part is added: Height minus the visible item area plus its full
				// scroll height. This reads SelectedGroup without checking it for null.
				height = this.Height - this.SelectedGroup.ItemAreaHeight + this.SelectedGroup.ItemAreaScrollHeight;

				// The ItemAreaScrollHeight may or may not include padding depending
				// on the item area's end element, so add an extra pixel if the style
				// is Large or Small Images.
				//
				if ( this.SelectedGroup.SettingsResolved.Style == GroupStyle.SmallImages 
					|| this.SelectedGroup.SettingsResolved.Style == GroupStyle.LargeImages )
					height++;
			}

			return height;
		}
		#endregion GetLogicalControlHeight

		#region GroupFromPoint

		/// <summary>
		/// Returns the group for a given point
		/// </summary>
		/// <param name="x">The x coordinate to test</param>
		/// <param name="y">The y coordinate to test</param>
		/// <returns>UltraExplorerBarGroup at specified location or null if not found</returns>
		public UltraExplorerBarGroup GroupFromPoint(int x, int y)
		{
			return this.GroupFromPoint(new Point(x, y));
		}

		/// <summary>
		/// Returns the group for a given point
		/// </summary>
		/// <param name="point">Point to test</param>
		/// <returns>UltraExplorerBarGroup at specified location or null if not found</returns>
		public UltraExplorerBarGroup GroupFromPoint(Point point)
		{
			UltraExplorerBarGroup groupReturnVal = null;

			NavigationOverflowButtonUIElement navigationOverfowButton = null;


			GroupUIElement groupElement = null;

			// Hit testing is performed against the flyout element if its visible.
			//
			UIElement firstElement = this.IsNavigationPaneFlyoutVisible
				? this.NavigationPaneExpansionManager.FlyoutContainerControlElement
				: this.UIElement;

			// A null starting element ends the search with null; if the flyout is showing it is
			// used instead of the control, so points on it resolve to its groups.
			UIElement element = firstElement != null ? firstElement.ElementFromPoint(point) : null;

			// Walks from the element under the point up through its parents until one maps to a
			// group, so a point on a header, item or overflow button still returns its group.
			while (null != element)
			{
				groupElement = element as GroupUIElement;

				navigationOverfowButton = (null == groupElement) ? element as NavigationOverflowButtonUIElement : null;

				if (null != groupElement)
					groupReturnVal = groupElement.Group;
				else if (null != navigationOverfowButton)
					groupReturnVal = navigationOverfowButton.Group;

				// A drop highlight element carries no group of its own, so while dragging over an
				// empty group the group comes from the current drag-drop info.
				if (null == groupReturnVal)
				{
					// When dragging over an empty group, the drop highlight element
					// represents the group being dropped on.
					// 
					GroupDropHighlightUIElement groupDropHighlightUIElement = element as GroupDropHighlightUIElement;
					GroupDragDropInfo groupDragDropInfo = null != groupDropHighlightUIElement
						? this.GroupDragDropInfo : null;
					if ( null != groupDragDropInfo )
						groupReturnVal = groupDragDropInfo.DropGroup;
				}

				if (null != groupReturnVal)
					break;

				element = element.Parent;
			}

			return groupReturnVal;
		}
		#endregion //GroupFromPoint

		#region ItemFromPoint

		/// <summary>
		/// Returns the item for a given point
		/// </summary>
		/// <param name="x">The x coordinate to test</param>
		/// <param name="y">The y coordinate to test</param>
		/// <returns>UltraExplorerBarItem at specified location or null if not found</returns>
		public UltraExplorerBarItem ItemFromPoint(int x, int y)
		{
			return this.ItemFromPoint(new Point(x, y));
		}

		/// <summary>
		/// Returns the item for a given point
		/// </summary>
		/// <param name="point">Point to test</param>
		/// <returns>UltraExplorerBarItem at specified location or null if not found</returns>
		public UltraExplorerBarItem ItemFromPoint(Point point)
		{
			if ( null == this.UIElement )
				return null;

			UltraExplorerBarItem itemReturnVal = null;
		
			// Hit testing is performed against the flyout element if its visible.
			//
			UIElement firstElement = this.IsNavigationPaneFlyoutVisible
				? this.NavigationPaneExpansionManager.FlyoutContainerControlElement
				: this.UIElement;

			UIElement element = firstElement != null ? firstElement.ElementFromPoint(point) : null;

			// The nearest item element among the ancestors wins, so a point on part of an item
			// still returns that item.
			while (null != element)
			{
				ItemUIElementBase itemElement = element as ItemUIElementBase;
		
				if (null != itemElement)
				{
					itemReturnVal = itemElement.Item;
					break;
				}

				element = element.Parent;
			}

			return itemReturnVal;
		}
		#endregion //ItemFromPoint
	
		#region LoadFromBinary
		/// <summary>
		/// Loads <see cref="UltraExplorerBar"/>'s settings from a binary stream.
		/// </summary>
		/// <param name="stream">The stream used to load the settings.</param>
		public void LoadFromBinary(Stream stream)
		{
			this.LoadHelper(stream, true);
		}

		/// <summary>
		/// Loads <see cref="UltraExplorerBar"/>'s settings from a binary file.
		/// </summary>
		/// <param name="filename">The file used to load the settings.</param>
		public void LoadFromBinary(string filename)
		{
			// The file is opened read-only and closed in finally, so it is released even if
			// loading throws. The stream overloads leave closing to the caller.
			FileStream input = new FileStream(filename, FileMode.Open, FileAccess.Read);		

			try
			{
				this.LoadHelper(input, true);
			}
			finally
			{
				input.Close();
			}
		}
		#endregion LoadFromBinary

		#region LoadFromXml
		/// <summary>
		/// Loads <see cref="UltraExplorerBar"/>'s settings from an xml stream.
		/// </summary>
		/// <param name="stream">The stream used to load the settings.</param>
		public void LoadFromXml(Stream stream)
		{
			this.LoadHelper(stream, false);
		}


		/// <summary>
		/// Loads <see cref="UltraExplorerBar"/>'s settings an xml file.
		/// </summary>
		/// <param name="filename">The file used to load the settings.</param>
		public void LoadFromXml(string filename)
		{
			FileStream input = new FileStream(filename, FileMode.Open, FileAccess.Read);		

			try
			{
				this.LoadHelper(input, false);
			}
			finally
			{
				input.Close();
			}
		}
		#endregion LoadFromXml

		#region PerformAction

		/// <summary>
		/// Performs the speficied action.
		/// </summary>
		/// <param name="actionCode">The action to perform.</param>
		public virtual bool PerformAction( UltraExplorerBarAction actionCode )
		{
			// Runs the action as if it came from the keyboard with neither shift nor control held.
			return this.PerformKeyAction( actionCode, false, false );
		}
		#endregion //PerformAction

		#endregion Public Methods

    }

    #endregion UltraExplorerBar Class
}
