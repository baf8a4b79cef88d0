namespace Infragistics.Win.UltraWinExplorerBar
{
    using System;
    using System.Runtime.Serialization;
    using Infragistics.Shared;
    using System.Runtime.Serialization.Formatters;
    using System.ComponentModel.Design.Serialization;
    using System.CodeDom;
    using System.Security.Permissions;
    using Infragistics.Win;
    using Infragistics.Win.Layout;
    using System.Windows.Forms;
    using System.Drawing;
    using System.ComponentModel; // For TypeConvert
    using Infragistics.Win.Notifications;

    /// <summary>
    /// Represents an object that can contain a set of items
    /// </summary>
    public partial class UltraExplorerBarGroup : Infragistics.Shared.KeyedSubObjectBase, System.Runtime.Serialization.ISerializable, Infragistics.Shared.ISelectableItem, Infragistics.Win.Notifications.INotificationBadgeProvider
    {
        #region ResolveRemainingHeaderAppearanceDefaults_Office2007
        /// <summary>
        /// Fills only the header appearance properties still flagged in requestedProps, choosing
        /// Office 2007 colours by state. The calls run from the most specific state (pressed, hot,
        /// selected) down to the general defaults. Each inline block below clears its flag once it
        /// has filled the property, so it never overwrites a value set earlier. Moving a state
        /// block below the defaults would change which colour a header shows.
        /// </summary>
        internal void ResolveRemainingHeaderAppearanceDefaults_Office2007(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking, bool isSelected, bool isNavigationPaneHeader)
        {
            // When no flags are requested there is nothing to resolve, and the state checks below
            // are skipped.
            if (requestedProps == 0)
                return;

            // if the header is hot tracked and not in navigation pane header, then use hot tracking colors for
            if (isHotTracking && !isNavigationPaneHeader)
            {
                // in case the hot tracked group was pressed, then use the colors for pressed header
                if (isSelected || (Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left)
                {
                    UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2007ColorTable.Colors.OutlookNavPanePressedGroupHeaderGradientDark);
                    UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2007ColorTable.Colors.OutlookNavPanePressedGroupHeaderGradientLight);
                    UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, Office2007ColorTable.Colors.OutlookNavPanePressedGroupHeaderForecolor);

                }
                else
                {
                    UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2007ColorTable.Colors.OutlookNavPaneHotGroupHeaderGradientDark);
                    UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2007ColorTable.Colors.OutlookNavPaneHotGroupHeaderGradientLight);
                    UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, Office2007ColorTable.Colors.OutlookNavPaneHotGroupHeaderForecolor);
                }
            }

            // This is not an else of the hot-tracking block. A selected header that is not
            // hot-tracked still gets the selected colours, and a hot one has already claimed its
            // properties above.
            if (isSelected && !isNavigationPaneHeader)
            {
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2007ColorTable.Colors.OutlookNavPaneSelectedGroupHeaderGradientDark);
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2007ColorTable.Colors.OutlookNavPaneSelectedGroupHeaderGradientLight);
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, Office2007ColorTable.Colors.OutlookNavPaneSelectedGroupHeaderForecolor);
            }

            if (isNavigationPaneHeader)
            {
                // The navigation pane header puts the Light colour in BackColor and the Dark
                // colour in BackColor2, the reverse of the other header states. Swapping them
                // flips the gradient direction.
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2007ColorTable.Colors.OutlookNavPaneCurrentGroupHeaderGradientLight);
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2007ColorTable.Colors.OutlookNavPaneCurrentGroupHeaderGradientDark);       
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, SystemColors.Control);            
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, Office2007ColorTable.Colors.OutlookNavPaneCurrentGroupHeaderForecolor);
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.ForeColorDisabled, SystemColors.GrayText);                                

                // A gradient style, font or cursor is filled only when it was requested and the
                // appearance does not already carry an explicit value. The flag is then cleared so
                // later resolution passes leave it alone.
                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                {
                    appearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }

                if ((requestedProps & AppearancePropFlags.FontName) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.FontName))
                {
                    appearance.FontData.Name = "Arial";
                    requestedProps &= ~AppearancePropFlags.FontName;
                }

                if ((requestedProps & AppearancePropFlags.FontSize) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.FontSize))
                {
                    appearance.FontData.SizeInPoints = 13;
                    requestedProps &= ~AppearancePropFlags.FontSize;
                }

                if ((requestedProps & AppearancePropFlags.FontBold) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.FontBold))
                {                    
                    appearance.FontData.Bold = DefaultableBoolean.True;
                    requestedProps &= ~AppearancePropFlags.FontBold;
                }

                // The navigation pane header returns here, so it never receives the hand cursor
                // default given to ordinary headers below.
                return;
            }
            else
            {                
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2007ColorTable.Colors.OutlookNavPaneGroupHeaderGradientDark);
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2007ColorTable.Colors.OutlookNavPaneGroupHeaderGradientLight);
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, SystemColors.Control);
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, Office2007ColorTable.Colors.OutlookNavPaneGroupHeaderForecolor);
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.ForeColorDisabled, SystemColors.GrayText);                

                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                {
                    appearance.BackGradientStyle = (Infragistics.Win.GradientStyle)24;
                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }

                if ((requestedProps & AppearancePropFlags.FontName) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.FontName))
                {
                    appearance.FontData.Name = "Tahoma";
                    requestedProps &= ~AppearancePropFlags.FontName;
                }

                if ((requestedProps & AppearancePropFlags.FontSize) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.FontSize))
                {
                    appearance.FontData.SizeInPoints = 8.25f;
                    requestedProps &= ~AppearancePropFlags.FontSize;
                }

                if ((requestedProps & AppearancePropFlags.FontBold) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.FontBold))
                {                    
                    appearance.FontData.Bold = DefaultableBoolean.True;
                    requestedProps &= ~AppearancePropFlags.FontBold;
                }

                // Ordinary headers get a hand cursor because clicking them expands the group or
                // selects it.
                if ((requestedProps & AppearancePropFlags.Cursor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.Cursor))
                {
                    appearance.Cursor = Cursors.Hand;
                    requestedProps &= ~AppearancePropFlags.Cursor;
                }
            }
        }
        #endregion //ResolveRemainingHeaderAppearanceDefaults_Office2007

        #region ResolveRemainingNavigationOverflowButtonAppearanceDefaults_Office2007
        /// <summary>
        /// This is the overflow button version of the header resolution and has the same precedence
        /// order: pressed or hot, then selected, then the plain back colour. It is static because
        /// it reads no group state beyond the flags passed in.
        /// </summary>
        internal static void ResolveRemainingNavigationOverflowButtonAppearanceDefaults_Office2007(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isHotTracking, bool isSelected)
        {
            if (requestedProps == 0)
                return;

            if (isHotTracking)
            {
                // in case the hot tracked group was pressed, then use the colors for pressed header
                if (isSelected || (Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left)
                {
                    UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2007ColorTable.Colors.OutlookNavPanePressedOverflowButtonGradientDark);
                    UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2007ColorTable.Colors.OutlookNavPanePressedOverflowButtonGradientLight); 

                }
                else
                {
                    UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2007ColorTable.Colors.OutlookNavPaneHotOverflowButtonGradientDark);
                    UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2007ColorTable.Colors.OutlookNavPaneHotOverflowButtonGradientLight);                    
                }
            }

            if (isSelected)
            {
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2007ColorTable.Colors.OutlookNavPaneSelectedOverflowButtonGradientDark);
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor2, Office2007ColorTable.Colors.OutlookNavPaneSelectedOverflowButtonGradientLight);                
            }

            // This acts as the fallback BackColor for when no state block above claimed it.
            // BackColor2 has no fallback here.
            UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, Office2007ColorTable.Colors.OutlookNavPaneOverflowButtonBackcolor);            
            UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, SystemColors.Control);            

            if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
            {
                appearance.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop37;
                requestedProps &= ~AppearancePropFlags.BackGradientStyle;
            }           
        }
        #endregion //ResolveRemainingNavigationOverflowButtonAppearanceDefaults_Office2007

        #region ResolveInnerItemAreaAppearance
        /// <summary>
        /// The inner and outer item areas share one helper. The only difference is the final flag,
        /// true for the inner area and false for the outer.
        /// </summary>
        internal void ResolveInnerItemAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.ResolveItemAreaAppearanceHelper(ref appearance, ref requestedProps, this.IsItemAreaHotTracking, this.Active, this.Selected, this.IsDisplayingLargeImages, true);
        }
        #endregion //ResolveInnerItemAreaAppearance

        #region ResolveOuterItemAreaAppearance
        internal void ResolveOuterItemAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.ResolveItemAreaAppearanceHelper(ref appearance, ref requestedProps, this.IsItemAreaHotTracking, this.Active, this.Selected, this.IsDisplayingLargeImages, false);
        }
        #endregion //ResolveOuterItemAreaAppearance

        #region SetContainerControlVisibleStatus
        /// <summary>
        /// Sets the container control's visible status prior to setting the group's expanded property
        /// </summary>
        /// <param name="makeVisible">A boolean corresponding to the Visible property of the container control</param>
        /// <remarks>Call this method before setting the group's expanded state</remarks>
        internal void SetContainerControlVisibleStatus(bool makeVisible)
        {
            // Only control-container groups that already have a container are affected.
            if (this.IsControlContainer && this.Container != null)
            {
                // At run time, and when there is no explorer bar, Visible is set directly, or
                // deferred through the explorer bar when it exists. In design mode the branch
                // below runs instead.
                if (null == this.ExplorerBar || !this.ExplorerBar.IsDesignMode)
                {
					// Let the explorer bar set the visibility so that it is deferred.
					if (null != this.ExplorerBar)
						this.ExplorerBar.SetContainerVisibility(this.Container, makeVisible);
					else
						this.Container.Visible = makeVisible;
				}									
                else
                {
                    // In design mode Visible is changed through its PropertyDescriptor so the
                    // designer sees the change. The value is set only when it actually differs
                    // from the current one.
                    System.ComponentModel.PropertyDescriptor pd = System.ComponentModel.TypeDescriptor.GetProperties( this.Container )[ "Visible" ];
                    UltraExplorerBarContainerControl ctrl = this.Container;
					bool currentVisibility = (bool)pd.GetValue( ctrl );
					try
					{
						if ( currentVisibility != makeVisible )
						{
							pd.SetValue( ctrl, makeVisible );

							if ( !makeVisible )
							{
								// A container hidden in design mode is also moved to the shared
								// hidden location.
								ctrl.Location = UltraExplorerBar.HiddenContainerControlLocation;								
							}
						}
					}
					catch ( Exception ex )
					{
						// An InvalidOperationException means the control could not be shown, and
						// it is ignored. Any other exception is rethrown with its original stack.
						if ( ex is System.InvalidOperationException )
							// The control could not be displayed
							return;

						throw;
					}
				}					
            }
        }
        #endregion //SetContainerControlVisibleStatus

        #region VerifyContainerControl
        /// <summary>
        /// Verifies a container control has not been used where a previous group used it
        /// </summary>
        /// <remarks>
        /// NOTE: call this method before setting the ControlValue of a group.
        /// This will ensure the correct container control is removed from the child elements collection of a group.
        /// </remarks>
        internal void VerifyContainerControl()
        {
            // If the group no longer is a ControlContainer then destroy
            // the container control
            if (!this.IsControlContainer)
                this.DestroyContainerControl();
        }
        #endregion //VerifyContainerControl

        #region DoVerticalScroll_Listbar
        /// <summary>
        /// This overload always dirties the child elements after a successful scroll.
        /// </summary>
        internal void DoVerticalScroll_Listbar( System.Windows.Forms.ScrollEventType scrollType )
        {
            this.DoVerticalScroll_Listbar( scrollType, true );
        }

        /// <summary>
        /// Moves ItemScrollPosition, a row index into VisibleItemsManager.RowHeights, according to
        /// the scroll type. The variable done ends up false when the position is already at a
        /// limit. In that case nothing is redrawn.
        /// </summary>
        internal void DoVerticalScroll_Listbar( System.Windows.Forms.ScrollEventType scrollType, bool dirtyChildElements )
        {
            if ( this.ExplorerBar == null )
                return;

            // Determine if we need to scroll up or down
            bool scrollingUp = scrollType == ScrollEventType.SmallDecrement ||
                                scrollType == ScrollEventType.LargeDecrement ||
                                scrollType == ScrollEventType.First;
            
            int currentItemAreaHeight = this.ItemAreaHeight;
            
            // This is the index of the last row, and -1 when there are no rows.
            int index = this.VisibleItemsManager.RowHeights.Count - 1;

            bool done = true;
            switch ( scrollType )
            {
                case ScrollEventType.SmallDecrement:
                case ScrollEventType.SmallIncrement:
                {
                    // If we are scrolling up and the current position is 0, we
                    // are done
                    if ( scrollingUp == true
                        && this.ItemScrollPosition <= 0 )
                    {
                        // The position is already at the top, so a small decrement does nothing.
                        done = false;
                    }
                        // Otherwise if we are scrolling down and the last item
                        // is fully visible, we are done
                    else if ( scrollingUp == false
                        && this.IsLastItemFullyVisible == true)
                    {
                        // The last item is already fully visible, so scrolling further down would
                        // only show empty space.
                        done = false;
                    }
                    else
                    {
                        // Increment or decrement current index
                        if ( scrollingUp )
                            this.ItemScrollPosition--;
                        else
                            this.ItemScrollPosition++;

                        // To ignore horizontal separators, continue to incrememnt the
                        // scrollbar position if the new position is at a separator
						UltraExplorerBarItem item = this.VisibleItemsManager.GetItemAtRowColumn( this.ItemScrollPosition, 0);
						// A horizontal separator row must not become the top row. The position
						// keeps stepping in the scroll direction until a non-separator row is
						// reached. It also stops at row 0 when scrolling up, at the last row when
						// scrolling down, or when no item is found.
						if ( item != null && item.IsHorizontalSeparator )
						{
							if ( scrollingUp )
							{
								// if we are scrolling up, then continuing to decrement
								// until we aren't at a separator
								while( item.IsHorizontalSeparator )
								{
									this.ItemScrollPosition--;
									item = this.VisibleItemsManager.GetItemAtRowColumn( this.ItemScrollPosition, 0);
									if ( item == null || this.ItemScrollPosition == 0 )
										break;
								}
							}
							else
							{								
								while ( item.IsHorizontalSeparator )
								{
									this.ItemScrollPosition++;
									item = this.VisibleItemsManager.GetItemAtRowColumn( this.ItemScrollPosition, 0);
									if ( item == null || this.ItemScrollPosition == this.VisibleItemsManager.RowHeights.Count - 1)
										break;
								}
							}								
						}
						
                    }

                    break;
                }
                case ScrollEventType.LargeDecrement:
                case ScrollEventType.LargeIncrement:
                {
                    int height = 0;
                    if ( scrollingUp == true )
                    {
                        // If we are scrolling up and the current scroll position is 0, we can't
                        if ( 0 == this.ItemScrollPosition )
                        {
                            done = false;
                        }
                        else
                        {
                            // This walks backwards from the row above the current top, adding up
                            // row heights until one page no longer fits. For example, with rows 20
                            // high, an item area 50 high and position 5: row 4 gives 20, row 3
                            // gives 40, row 2 gives 60, which is over 50, so the new top is row 3.
                            int lastHeight = 0;
                            int i      = this.ItemScrollPosition-1;
                            for ( int j=i; j>= 0; j-- )
                            {
                                int nextHeight = (int)this.VisibleItemsManager.RowHeights[ j ];
                                lastHeight += nextHeight;
                                if ( lastHeight > currentItemAreaHeight )
                                {
                                    // The item at j doesn't fit, so the next one
                                    // becomes the first visible item
                                    j++;

                                    // Don't scroll when that wouldn't move the position up
                                    if (j >= this.ItemScrollPosition)
                                        break;

                                    this.ItemScrollPosition = j;
                                    break;
                                }
                                else if (j == 0 && this.ItemScrollPosition > 0)
                                {
                                    // Every row above fits within one page, so the list scrolls
                                    // straight to the top.
                                    this.ItemScrollPosition = 0;
                                }
                            }
                        }
                    }
                    else if ( this.IsLastItemFullyVisible == false )
                    {
                        height = 0;

                        // This adds up row heights from the current top. The first row that
                        // overflows the item area becomes the new top, so it shows as the first
                        // row of the next page. For example, with rows 20 high, an area 50 high
                        // and position 0: rows 0 and 1 fit, row 2 overflows, and the position
                        // becomes 2.
                        for ( int i=this.ItemScrollPosition; i<=index; i++ )
                        {
                            int nextHeight = (int)this.VisibleItemsManager.RowHeights[ i ];
                            height += nextHeight;
                            if ( height > currentItemAreaHeight )
                            {
                                // A single row taller than the whole area would leave the position
                                // where it is. In that case the position is left unchanged,
                                // although done still stays true and a redraw follows.
                                if ( i <= this.ItemScrollPosition )
                                    break;

                                else
                                {
                                    this.ItemScrollPosition = i;
                                }

                                break;
                            }
                        }
                    }

                    break;
                }
                case ScrollEventType.First:
                case ScrollEventType.Last:
                {
                    if ( scrollingUp == true )
                    {
                        if ( this.ItemScrollPosition == 0 )
                            done = false;
                        else
                            this.ItemScrollPosition = 0;
                    }
                    else 
                    {
                        // Last moves the top to the final row index, not to the position where the
                        // final page fills the area.
                        if ( this.ItemScrollPosition == index )
                            done = false;
                        else
                            this.ItemScrollPosition = index;
                    }

                    break;
                }
            }

			// Redraws only after a real position change, and only when the caller asked for it. A
			// collapsed navigation pane shows its items in the flyout, so the flyout is dirtied
			// instead of the main element.
			if ( done && dirtyChildElements )
			{
                UltraExplorerBar expBar = this.ExplorerBar;
                if (expBar != null)
                {
                    if (expBar.IsNavigationPaneCollapsed)
                        expBar.NavigationPaneExpansionManager.DirtyFlyoutUIElement();
                    else
                        expBar.UIElement.DirtyChildElements(true);
                }
			}
        }
        #endregion //DoVerticalScroll_Listbar

        #region LastFullyVisibleItem
		/// <summary>
		/// Returns the last item in the visible area whose full height fits, counted from the
		/// scroll position. The top row is always returned, even when it is taller than the area.
		/// </summary>
		internal UltraExplorerBarItem LastFullyVisibleItem
		{
			get
			{
				if ( this.ExplorerBar == null )
					return null;

                // Handle the scrollable group styles separately since the item sizes are not available
                // there, so they cannot be used to calculate which one is the last fully visible item.
                if (this.ExplorerBar.CurrentStyleSupportsScrollableGroups)
                {
					// Scrollable group styles have no row heights, so the last visible item is
					// returned instead, or null when there are none.
					return this.VisibleItems.Count > 0 ? this.VisibleItems[ this.VisibleItems.Count-1 ] as UltraExplorerBarItem : null;
                }

				int index = this.ItemAreaHeight;
				int j = this.VisibleItemsManager.RowHeights.Count - 1;
				int i = this.ItemScrollPosition;
				int height = 0;
				// For example, with rows 20 high, an area 50 high and position 0: the height
				// reaches 60 at row 2, so i backs off to 1. When every row fits, the loop ends
				// with i one past the end, and the check below clamps it.
				for ( i=this.ItemScrollPosition; i<=j; i++ )
				{
					int nextHeight = (int)this.VisibleItemsManager.RowHeights[ i ];
					height += nextHeight;

					// Back off 1 lineheight unless we're at the scroll pos already.
					if ( height > index && i > this.ItemScrollPosition )
					{
						i--;
						break;
					}
				}

				// Make sure we don't go beyond end
				if ( i > j )
					i = j;

				return this.VisibleItems[ i ] as UltraExplorerBarItem;
			}
		}
		#endregion //LastFullyVisibleItem

        #region FirstVisibleItem
		internal UltraExplorerBarItem FirstVisibleItem
		{
			get
			{
                if (this.ExplorerBar == null)
                    return null;

                // The item sizes are not available for the scrollable group styles
                if (this.ExplorerBar.CurrentStyleSupportsScrollableGroups)
                {
					return this.VisibleItems.Count > 0 ? this.VisibleItems[ 0 ] as UltraExplorerBarItem : null;
                }

				// This assumes ItemScrollPosition is a valid index into VisibleItems.
				return this.VisibleItems[ this.ItemScrollPosition ] as UltraExplorerBarItem;
			}
		}
		#endregion //FirstVisibleItem

        #region EnsureCheckedItemOrFirstItemVisible
        /// <summary>
        /// Resets the scroll to the top, then scrolls the checked item into view, or the first
        /// visible item when nothing is checked.
        /// </summary>
        internal void EnsureCheckedItemOrFirstItemVisible()
        {
            // If the ExplorerBar is in the explorer bar style, then exit
            // since its items are not scrolled
            if ( this.ExplorerBar.IsExplorerBarStyle )
                return;

            // If no visible items, then exit
			if ( this.VisibleItemsManager.VisibleItems.Count == 0 )
                return;

            // Set scroll position to 0
            this.ItemScrollPosition = 0;

            // If no checked item, then ensure the first item is in view
            if ( this.CheckedItem == null )
            {
				UltraExplorerBarItem item = this.VisibleItemsManager.VisibleItems[0] as UltraExplorerBarItem;
                item.EnsureItemInView();
            }
                // Otherwise ensure the checked item is in view
            else
            {
                this.CheckedItem.EnsureItemInView();
            }
        }
        #endregion //EnsureCheckedItemOrFirstItemVisible

        #region DoHeaderClick
		/// <summary>
		/// Fires the GroupClicked event and sets the Expanded property of the GroupHeaderAreaUIElement to true or false
		/// </summary>
		internal void DoHeaderClick( )
		{
			// In edit mode so eat click
			if ( this.IsInEditMode )
				return;

			// Do not perform click if disabled
			if ( !this.EnabledResolved )
				return;

            // Only a click whose mouse-down on the header was with the left button is processed.
            // The flag is reset so one mouse-down produces only one click.
            if (this.lastMouseButtonDownOnHeader == MouseButtons.Left)
            {
                // Reset the flag
                this.lastMouseButtonDownOnHeader = MouseButtons.None;
                
			    if ( this.ExplorerBar.CurrentStyleSupportsExpandableGroups 
				    && this.CanBeModified )
			    {
				    if ( this.ExplorerBar.IsDesignMode || this.EnabledResolved )
				    {
					    // The time since the previous header click decides whether this click is
					    // the second half of a double-click. The timestamp is refreshed before the
					    // check so the next click compares against this one.
					    TimeSpan difference = DateTime.Now - lastMouseDownOnHeaderTime;
					    this.lastMouseDownOnHeaderTime = DateTime.Now;
					    bool isDoubleClickALeftButtonClick = difference.TotalMilliseconds <= SystemInformation.DoubleClickTime;

						// Only toggle on a single click, or on any click in the explorer bar style
						if ( !isDoubleClickALeftButtonClick || this.ExplorerBar.IsExplorerBarStyle )
						{
							// Don't toggle the group here when the click was on the expansion indicator.
							bool shouldToggleState = true;

							// A click that lands on the expansion indicator is left for that
							// element to handle, so the group is not toggled twice.
							UIElement mainUIElement = this.UIElement.ElementFromPoint( Control.MousePosition );

							GroupExpansionIndicatorUIElement groupExpansionIndicatorUIElement = null;
							if ( mainUIElement != null )
								groupExpansionIndicatorUIElement = mainUIElement.GetAncestor( typeof( GroupExpansionIndicatorUIElement ) ) as GroupExpansionIndicatorUIElement;

							shouldToggleState = groupExpansionIndicatorUIElement == null;

							if ( shouldToggleState )
								Expanded = !Expanded;
						}
						else
						{
							// Set down time to minvalue, so double clicking toggles an expanded
							// group
							lastMouseDownOnHeaderTime = DateTime.MinValue;
							return;
						}
				    }
			    }

			    // Select style groups get selected on click
			    if ( this.ExplorerBar.IsListbarStyle || this.ExplorerBar.IsToolboxStyle || this.ExplorerBar.IsOutlookNavigationPaneStyle )
			    {
				    if ( this.ExplorerBar.IsDesignMode || this.EnabledResolved )
					    this.ExplorerBar.SelectedGroup = this;
			    }

    			// GroupClick fires after any toggle or selection, so handlers see the updated
    			// state.
    			this.ExplorerBar.FireEvent( UltraExplorerBarEventIds.GroupClick, new GroupEventArgs( this ) );
            }
		}
        #endregion //DoHeaderClick

        #region ResetImagePaddingSmall
        internal void ResetImagePaddingSmall()
        {
			foreach ( UltraExplorerBarItem item in this.Items )
			{
				item.ResetImagePaddingSmall();
			}
        }
        #endregion //ResetImagePaddingSmall

        #region ShouldDirtyCachedHeaderHeight
        /// <summary>
        /// Any change coming from the group's own settings object invalidates the cached header
        /// height.
        /// </summary>
        private bool ShouldDirtyCachedHeaderHeight(Infragistics.Shared.PropChangeInfo propChange)
        {
            bool shouldDirty = false;

            if (propChange.Source == this.settings)
                shouldDirty = true;

            return shouldDirty;
        }
        #endregion //ShouldDirtyCachedHeaderHeight

        #region DirtyCachedHeaderHeight
        internal void DirtyCachedHeaderHeight()
        {
            // -1 marks the cached header height as unknown so it is measured again.
            this.cachedHeaderHeight = -1;
        }
        #endregion //DirtyCachedHeaderHeight

        #region HasContainerControl
        internal bool HasContainerControl()
        {
            return this.containerControl != null;
        }
        #endregion //HasContainerControl

        #region OnSubObjectPropChanged
		/// <summary> 
		/// Called when a property has changed on one of the subobjects
		/// </summary>
		/// <param name="propChange">
		///		Property change info 
		/// </param>
		protected override void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo propChange )
		{
            if ( this.ShouldDirtyCachedHeaderHeight( propChange ) )
                this.cachedHeaderHeight = -1;

            // Each source is handled in turn and returns, so a change is forwarded under exactly
            // one property id.
            if ( propChange.Source == this.CheckedItem )
			{
				this.NotifyPropChange( PropertyIds.CheckedItem, propChange );
				return;
			}
			if ( propChange.Source == this.items )
			{
				// Mark items dirty
				this.VisibleItemsManager.VisibleItemsDirty = true;
				this.VisibleItemsManager.ActivateableItemsDirty = true;

                // When the items change in a scrollable style that currently has no scroll bar,
                // the visible groups are verified at once. The added items might now need a scroll
                // bar.
                if ( this.ExplorerBar != null && this.ExplorerBar.CurrentStyleSupportsScrollableGroups &&
                    this.ExplorerBar.NeedScrollBar == false )
                {
                    // If the items collection has changed, we need to invalidate the
					// visible groups and make sure that the scroll bar is visible
					this.ExplorerBar.VisibleGroupsManager.VisibleGroupsDirty = true;

					// This method will set isDirty to false
					this.ExplorerBar.VisibleGroupsManager.VerifyVisibleGroups( );
				}

                if ( this.ExplorerBar != null )
                {
					this.ExplorerBar.ActivateableGroupsAndItemsDirty = true;
                }

				// Notify the item collection has changed
				this.NotifyPropChange( PropertyIds.Items, propChange );
				return;
			}
			if ( propChange.Source == this.itemSettings )
			{
				this.NotifyPropChange( PropertyIds.ItemSettings, propChange );
				return;
			}
			if ( propChange.Source == this.settings )
			{
                // A change in the item area border style invalidates the item positions through
                // the -1 version.
                if (propChange.FindPropId( PropertyIds.BorderStyleItemArea ) != null)
                    this.ItemPositionsVersion = -1;

				// If the style has changed, then need to:
				// 1) reset the scroll position
				// 2) reset the image padding sizes
				//
				if ( propChange.FindPropId( PropertyIds.Style ) != null )
				{
					// A new style measures rows differently, so the old scroll index and image
					// padding no longer apply.
					this.ItemScrollPosition = 0;
					this.ResetImagePaddingSmall();
					// Mark items dirty
					this.VisibleItemsManager.VisibleItemsDirty = true;
				}

                if (propChange.FindPropId( PropertyIds.ItemSort ) != null ||
                    propChange.FindPropId( PropertyIds.ItemSortComparer ) != null)
                {
                    // Bumping the sort version forces the item order to be rebuilt after a sort or
                    // comparer change.
                    this.itemSortVersion++;
                    
                    this.VisibleItemsManager.VisibleItemsDirty = true;
                }

                // We need to update the container controls' 
                // settings anytime the group's settings change
                this.ContainerControlNeedsRefresh = true;

				this.NotifyPropChange( PropertyIds.Settings, propChange );
				return;
			}
		}
        #endregion //OnSubObjectPropChanged


		#region GetObjectData
        /// <summary>
        /// Method for ISerializable
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
		[SecurityPermissionAttribute(
			System.Security.Permissions.SecurityAction.LinkDemand, 
			SerializationFormatter=true)]
        protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
        {
        }
        #endregion //GetObjectData

        #region VerifyCanBeModified
		/// <summary>
		/// Throws a NotSupportedException if this object cannot be modified, such as when it is an inherited group.
		/// </summary>
		protected internal void VerifyCanBeModified( )
		{
			// An inherited group cannot be modified. Setters call this before changing any state.
			if ( !this.CanBeModified )
				throw new NotSupportedException( SR.GetString( "LE_CannotModifyInheritedObject" ) );
		}
		#endregion //VerifyCanBeModified

        #region OnContainerControlResized
        /// <summary>
        /// Records the container's new height into Settings.ContainerHeight, but only for
        /// expandable styles, outside initialization, and when resizes are not being ignored.
        /// </summary>
        private void OnContainerControlResized(object sender, EventArgs e)
        {
            UltraExplorerBar expBar = this.ExplorerBar;
            bool supportsExpand = expBar != null ? expBar.CurrentStyleSupportsExpandableGroups : false;
            bool ignoreResize = this.IgnoreContainerControlResize;
            bool initializing = expBar != null && expBar.IsInitializing;
            bool isExpanded = this.ExpandedResolved;
        
			UltraExplorerBarContainerControl containerControl = sender as UltraExplorerBarContainerControl;
            if (expBar != null && containerControl != null && 
                supportsExpand && !ignoreResize && !initializing )
            {
                // A collapsed group whose container has shrunk to zero height keeps its stored
                // height, so expanding it again restores the earlier size.
                if (isExpanded || containerControl.Height > 0)
                {
                    this.Settings.ContainerHeight = containerControl.Height;

                    UIElement expBarUIElement = expBar.UIElement;
                
                    if (null != expBarUIElement)
                        expBarUIElement.DirtyChildElements(true);
                }
            }
        }
        #endregion //OnContainerControlResized

    	#region HookContainerControlEnterAndLeaveEvents
		/// <summary>
		/// Hooks the Enter and Leave events of the container control
		/// </summary>
		private void HookContainerControlEnterAndLeaveEvents()
		{
			if (this.containerControl != null)
			{
				// Unhooking first prevents a second subscription when this is called more than
				// once for the same control.
				this.UnhookContainerControlEnterAndLeaveEvents();
				this.containerControl.Enter += this.OnContainerControlEnter;
				this.containerControl.Leave += this.OnContainerControlLeave;
			}		
		}
		#endregion //HookContainerControlEnterAndLeaveEvents	


		#region UnhookContainerControlEnterAndLeaveEvents
		/// <summary>
		/// Unhooks the Enter and Leave events of the container control
		/// </summary>
		private void UnhookContainerControlEnterAndLeaveEvents()
		{
			if (this.containerControl != null)
			{
				this.containerControl.Enter -= this.OnContainerControlEnter;
				this.containerControl.Leave -= this.OnContainerControlLeave;
			}		
		}
		#endregion //UnhookContainerControlEnterAndLeaveEvents	

		#region OnContainerControlEnter
		/// <summary>
		/// Invoked when a group's container control gets focus
		/// </summary>
		/// <param name="sender">The control that received focus</param>
		/// <param name="e">Unused EventArgs</param>
		private void OnContainerControlEnter(object sender, EventArgs e)
		{
			// The actual active control is looked up later through BeginInvoke, because focus
			// inside the container may not have settled yet when Enter fires.
			this.containsActiveControl = true;
			this.PostMessageToHookActiveControl();
		}
		#endregion // OnContainerControlEnter

		#region OnContainerControlLeave
		private void OnContainerControlLeave(object sender, EventArgs e)
		{
			if (null != this.ExplorerBar)
			{
				this.containsActiveControl = false;
				this.ExplorerBar.ActiveControlInfo.Reset();
			}
		}
		#endregion // OnContainerControlLeave

		#region PostMessageToHookActiveControl
		private void PostMessageToHookActiveControl()
		{
			// BeginInvoke needs a window handle, so nothing is posted before the handle exists.
			if (null != this.ExplorerBar && this.ExplorerBar.IsHandleCreated)
				this.ExplorerBar.BeginInvoke(new MethodInvoker(this.HookActiveControlAsync));
		}
		#endregion // PostMessageToHookActiveControl

		#region HookActiveControlAsync
		/// <summary>
		/// Runs on the message loop after focus has moved. It records which control inside the
		/// container is active so the explorer bar can keep that control in view.
		/// </summary>
		private void HookActiveControlAsync()
		{
			// if the explorer bar is no longer available or the container doesn't 
			// have the focus then just exit
			if (null == this.ExplorerBar || !this.containsActiveControl)
				return;

			// check to see if the group originally got focus on a different group
			// if so inform the other group that the control it was tracking
			// is no longer the active control
			ActiveControlInfo info = this.ExplorerBar.ActiveControlInfo;
			// The Leave handler is detached from the control recorded earlier, which may belong to
			// another group, so only the newest active control is tracked.
			if (null != info.ActiveControl)
				info.ActiveControl.Leave -= this.OnActiveControlInContainerLeave;

			Control activeControl = UltraExplorerBarUtility.GetContainedActiveControl(this.ExplorerBar);
			if (null != activeControl)
			{
				// set the flag to indicate that the group no longer has the active control
				// and store the active control and this group in the explorerbar so it 
				// can postpone the auto-ensure till the control leaves or another group
				// which contains the control receives focus
				activeControl.Leave += this.OnActiveControlInContainerLeave;
				info.SetData(activeControl, this);

				// implement the auto scroll to bring the active control into view
				if (this.ExplorerBar.AutoScrollStyleResolved == AutoScrollStyle.BringActiveControlIntoView)
				{
					this.ExplorerBar.EnsureActiveControlInView();
				}
			}
            else
            {
                // No contained control has focus, so the shared tracking info is cleared.
                info.Reset();
            }
        }
		#endregion // HookActiveControlAsync

		#region OnActiveControlInContainerLeave
		/// <summary>
		/// When the tracked control loses focus, tracking is cleared and the lookup is posted
		/// again, because focus may have moved to another control in the same container.
		/// </summary>
		private void OnActiveControlInContainerLeave(object sender, EventArgs e)
		{
			if (null == this.ExplorerBar)
				return;

			ActiveControlInfo info = this.ExplorerBar.ActiveControlInfo;

			if (null != info.ActiveControl)
			{
				info.ActiveControl.Leave -= this.OnActiveControlInContainerLeave;
				info.Reset();
			}

			// start the seqeuence all over again since the active control has changed
			this.PostMessageToHookActiveControl();
		}
		#endregion // OnActiveControlInContainerLeave


        #region Key

        /// <summary>
		/// Gets/Sets the associated key of the group.
		/// </summary>
		public new string Key
		{
			get
			{
				return base.Key;
			}
			set
			{
				// Changing the key or tag of an inherited group throws NotSupportedException.
				this.VerifyCanBeModified();
				base.Key = value;
			}
		}
		#endregion Key

		#region Tag
		/// <summary>
		/// Gets or sets the data associated with the group that is not displayed to the user
		/// </summary>
		public override object Tag
		{
			get
			{
				return base.Tag;
			}
			set
			{
				this.VerifyCanBeModified();
				base.Tag = value;
			}
		}
		#endregion Tag

        #region ToString
        /// <summary>
		/// Returns the text value of the group or an empty string, if no text is assigned.
		/// </summary>
		/// <returns>A <see cref="System.String"/> containing the text value of the group.</returns>
		public override string ToString()
		{
            return this.Text;
		}
		#endregion ToString

		#region ISelectableItem Members //////////////////////////////////////

		bool ISelectableItem.IsSelectable
		{
			get { return this.IsActivateable; }
		}

		bool ISelectableItem.IsSelected 
		{
			get
			{
				if(this.ExplorerBar == null)
					return false;

				// In the Visual Studio 2005 toolbox style, the enabled group that last received a
				// mouse-down shows as selected even when it is not active.
				if(this.ExplorerBar.IsVisualStudio2005ToolboxStyle && this.EnabledResolved && this.ExplorerBar.LastGroupToReceiveMouseDown == this)
					return true;

				return this.Active;
			}
		}

		bool ISelectableItem.IsDraggable 
		{
			get 
			{
				if(this.ExplorerBar == null)
					return false;

				// Groups cannot be dragged in the explorer bar style when more than one column is
				// shown.
				if(this.ExplorerBar.IsExplorerBarStyle && this.ExplorerBar.ColumnCountResolved > 1)
					return false;

				return this.SettingsResolved.AllowDrag;
			}
		}

		bool ISelectableItem.IsTabStop
		{
			get { return false; }			
		}
		#endregion //ISelectableItem Members 

		#region AccessibilityObject
		/// <summary>
		/// Returns the AccessibleObject assigned to the control.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AccessibleObject AccessibilityObject
		{
			get 
			{
				// Created lazily and then reused for the life of the group.
				if (accessibilityObject == null)
					accessibilityObject = this.CreateAccessibilityInstance();

				return accessibilityObject;
			}
		}

		/// <summary>
		/// Returns the AccessibleObject instanetiated for this UltraExplorerBarGroup.
		/// </summary>
		protected internal virtual AccessibleObject CreateAccessibilityInstance()
		{
			return new ExplorerBarGroupAccessibleObject(this).AccessibleObject;
		}
		#endregion AccessibilityObject

		#region NavigationPaneHeaderAccesibleObject
		
		
		
		/// <summary>
		/// Returns the AccesibleObject of the current navigation pane header.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AccessibleObject NavigationPaneHeaderAccesibleObject
		{
			get 
			{
				// The header accessible object exists only for the selected group in the Outlook
				// navigation pane style. For any other group it returns null, although an instance
				// created earlier is kept.
				if (this.ExplorerBar != null && this.ExplorerBar.Style == UltraExplorerBarStyle.OutlookNavigationPane && Selected)
				{
					if (navigationPaneHeaderAccesibleObject == null)
						navigationPaneHeaderAccesibleObject = this.CreateNavigationPaneHeaderAccessibilityInstance();

					return navigationPaneHeaderAccesibleObject;
				}
					
				return null;
			}
		}

		/// <summary>
		/// Returns the AccessibleObject for the current UltraExplorerBarGroup, if it is the navigation pane header.
		/// </summary>
		protected internal virtual AccessibleObject CreateNavigationPaneHeaderAccessibilityInstance()
		{
			return new NavigationPaneHeaderAccessibleObject(this).AccessibleObject;
		}
		#endregion NavigationPaneHeaderAccesibleObject

		#region OverflowButtonAccesibleObject
		/// <summary>
		/// Returns the AccessibleObject corresponding to the navigation overflow button.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AccessibleObject OverflowButtonAccesibleObject
		{
			get 
			{
				// The overflow button accessible object is available only in the Outlook
				// navigation pane style. In other styles it returns null.
				if (this.ExplorerBar != null && this.ExplorerBar.Style == UltraExplorerBarStyle.OutlookNavigationPane)
				{
					if (overflowButtonAccesibleObject == null)
						overflowButtonAccesibleObject = this.CreateOverflowButtonAccessibilityInstance();

					return overflowButtonAccesibleObject;
				}

				return null;
			}
		}
		#endregion OverflowButtonAccesibleObject
    }
}
