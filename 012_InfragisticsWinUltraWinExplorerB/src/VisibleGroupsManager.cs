using System;
using System.Drawing;
using System.Collections;
using Infragistics.Shared;

using Infragistics.Win;


namespace Infragistics.Win.UltraWinExplorerBar
{
	#region VisibleGroupsManager Class

	/// <summary>
	/// Owns the list of groups currently shown and the subset that can be activated, and lays them
	/// out for the active style. Both lists are rebuilt lazily when their dirty flags are set and a
	/// getter runs.
	/// </summary>
	internal class VisibleGroupsManager
	{
		#region Private Members

		private UltraExplorerBar		explorerBar;
		private ArrayList				visibleGroups;
		private ArrayList				activateableGroups;

		// Cached record indicating the overall height of the top
		// and bottom spanned rows (for Outlook and Explorer Bar styles)
		//
		private int						scrollHeight;
				
		// Cache the state of whether a scrollbar was needed during the last repositioning.
		// This allows us to avoid recalculation of group positions when there is no need.
		//
		private bool					scrollBarNeededOnLastReposition;

		// A flag indicating that the visible groups/activateable groups is verifying up to date version
		//	of the collections
		//
		private bool					verifyingVisibleGroups; 
		private bool					verifyingActivateableGroups; 

		// Array list version of the visible groups collection
		//
		GroupArrayList					visibleGroupArrayList;
		GroupArrayList					activateableGroupArrayList;

		// Suspend the verification of the visible groups.
		//
		private bool suspendVisibleGroupVerification;

		/// <summary>
		/// All three flags start dirty so the first access after painting builds the lists and
		/// positions.
		/// </summary>
		private bool visibleGroupsDirty = true;
		private bool activateableGroupsDirty = true;
		private bool groupPositionsDirty = true;
		#endregion Private Members

		#region Constructor

		internal VisibleGroupsManager(UltraExplorerBar explorerBar)
		{
			this.explorerBar = explorerBar;
		}
		#endregion


		#region Processing 
		/// <summary>
		/// Lays out the groups once, then a second time if the result shows the scrollbar state
		/// guessed for the first pass was wrong. The second pass runs only under Auto.
		/// </summary>
		private void ProcessGroupPositionsDirtyForStylesThatSupportExpandableGroups() 
		{
			int explorerBarClientHeight = UltraExplorerBarUtility.RectMinusMargins(this.explorerBar.UIElement.RectInsideBorders, this.explorerBar.MarginsResolved).Height;

			// Initialize with our cached record of whether or not a scrollbar was needed
			// the last time we repositioned. The logic is designed to avoid repositioning
			// groups if there is no need.
			//
			
			bool useScrollBarSizeForRepositioning = false;

			if (this.explorerBar.Scrollbars == ScrollbarStyle.Always)
			{
				useScrollBarSizeForRepositioning = true;
			}
			else if (this.explorerBar.Scrollbars == ScrollbarStyle.Never)
			{
				useScrollBarSizeForRepositioning = false;
			}
			else
			{
				// Under Auto the last pass's outcome is the guess, so a stable layout needs only
				// one pass.
				useScrollBarSizeForRepositioning = this.scrollBarNeededOnLastReposition;
			}


			int totalHeight = this.RecalculateGroupPositionsForStylesThatSupportExpandableGroups(useScrollBarSizeForRepositioning);
			// RecalculateGroupPositionsForStylesThatSupportExpandableGroups can change properties on the instance of the 
			// scrollbar so we should always enable or disable after the method is finished
			//
			if (this.explorerBar.Scrollbars == ScrollbarStyle.Always)
				this.explorerBar.ScrollBar.Enabled = totalHeight > explorerBarClientHeight;


            if ((this.explorerBar.Scrollbars == ScrollbarStyle.Auto))
			{
				// If scroll bar conditions have changed, peform repositioning all over again.
				//

				if (totalHeight > explorerBarClientHeight)
				{
					// May have to show scrollbar
					//
					if (!useScrollBarSizeForRepositioning)
					{
						// Bumping the version before the second pass invalidates item positions
						// cached during the first pass.
						this.explorerBar.ItemPositionsVersion++;
						this.RecalculateGroupPositionsForStylesThatSupportExpandableGroups(true);
						scrollBarNeededOnLastReposition = true;
					}
				}
				else 
				{
					// May have to hide scrollbar.
					//
					if (useScrollBarSizeForRepositioning)
					{
						this.explorerBar.ItemPositionsVersion++;
						this.RecalculateGroupPositionsForStylesThatSupportExpandableGroups(false);
						scrollBarNeededOnLastReposition = false;						
					}
				}

				// Called inside Auto so the scrollbar picks up the new scroll height.
				// VerifyVisibleGroups resets metrics again after this returns.
				this.explorerBar.ResetScrollbarMetrics();
			}
		}

		private void ProcessGroupPositionsDirtyForListbar() 
		{
			this.RecalculateGroupPositionsForListbar();
		}

		private void ProcessGroupPositionsDirtyForNavigationPane() 
		{
			this.RecalculateGroupPositionsForNavigationPane();
		}
		#endregion

		#region Recalculate Positions 

		/// <summary>
		/// Places groups column by column in flow order and returns the total content height, which
		/// is also cached as scrollHeight. With a scrollbar assumed, the usable width shrinks by
		/// ScrollBarWidth.
		/// </summary>
		private int RecalculateGroupPositionsForStylesThatSupportExpandableGroups(bool assumeScrollbarVisible) 
		{
            Rectangle groupAreaRect = UltraExplorerBarUtility.RectMinusMargins(this.explorerBar.UIElement.RectInsideBorders, this.explorerBar.MarginsResolved);

			if (assumeScrollbarVisible)
			{
				if (this.explorerBar != null)
				{
					groupAreaRect.Width -= this.explorerBar.ScrollBarWidth;
				}
			}

			ColumnManager manager = new ColumnManager(this.explorerBar, groupAreaRect);

			int columnUsed = 0;

			int columnsSpanned = 1;

			// We need to keep of the offset for the large top header images.
			//
			int groupHeaderTopImageOffset = 0;

			// A group wraps to column 0 once the columns run out. In single-column mode
			// columnsSpanned stays 1, so every group stacks in column 0.
			foreach (UltraExplorerBarGroup group in this.VisibleGroups)
			{
				if (this.explorerBar.IsMultiColumn)
				{
					// Calculate the number of columns that this group should span. It depends on the current group spacing 
					// resolved.
					//

					columnsSpanned = group.ColumnsSpanned;

					// Make sure the spanned columns dont extend above the maximum number of columns

					if (columnUsed + columnsSpanned > this.explorerBar.ColumnCountResolved)
					{
						// Set the number of columns spanned to the remaining 

						columnsSpanned = this.explorerBar.ColumnCountResolved - columnUsed;
					}

					// Now, equalize the used column heights of this group to the maximum of each of the columns spanned

					if (columnsSpanned > 1)
					{
						// A spanning group must start below the tallest column it covers, so the
						// spanned columns are raised to a shared height first.
						manager.EqualizeColumnHeightUsed(columnUsed, columnsSpanned);
					}
				}

				group.Width = manager.GetWidthOfSpannedColumns(columnUsed, columnsSpanned);

				Point groupOrigin = manager.GetColumnGroupOrigin( columnUsed );
				Rectangle groupRect = new Rectangle( 0, 0, 0, 0 );
				groupRect.X = groupOrigin.X;
				groupRect.Y = groupOrigin.Y ;
				groupRect.Width = group.Width;
				groupRect.Height = group.OverallHeightExplorerBarStyle;
				group.VirtualRect = groupRect;

				// A large header image can be taller than the header and stick up above the first
				// group in a column. The largest such overhang is tracked so every group can be
				// pushed down by it. For example, a 48-pixel image over a 32-pixel header gives an
				// offset of 16.
				if ( this.explorerBar.IsViewStyleExplorerBar && 0 == manager.GetColumnHeightUsed( columnUsed ) &&
					this.explorerBar.UseLargeGroupHeaderImagesResolved && group.SettingsResolved.HeaderVisible )
				{
					// So far this is the first and only group in a single column. Find out
					// if the image on the header shoots up above the header.
					//

					// Only the image is resolved here because the rest of the item is not sized yet.
					//
					AppearanceData appData = new AppearanceData( );
					AppearancePropFlags imageFlag = AppearancePropFlags.Image;
					group.ResolveHeaderAppearance( ref appData, ref imageFlag );

					if ( null != appData.Image )
					{
						Size groupHeaderImageSize = this.explorerBar.GroupHeaderImageSize;
						int groupImageOffset = groupHeaderImageSize.Height - group.HeaderHeight;

						if ( groupImageOffset > 0 )
							groupHeaderTopImageOffset = Math.Max( groupHeaderTopImageOffset, groupImageOffset );
					}
				}

				manager.UpdateColumnHeightUsed(columnUsed, columnsSpanned, group.OverallHeightExplorerBarStyle);

				// Update the column used

				columnUsed += columnsSpanned;

				// If we are at the end of the line, then move back to the left hand position

				if (columnUsed >= this.explorerBar.ColumnCountResolved)
				{
					columnUsed = 0;
				}
			}

			// Applied after the loop because the overhang is known only after every
			// first-in-column group has been seen.
			if ( groupHeaderTopImageOffset > 0 )
			{
				foreach ( UltraExplorerBarGroup group in this.VisibleGroups )
				{
					Rectangle rect = group.VirtualRect;
					rect.Offset( 0, groupHeaderTopImageOffset );
					group.VirtualRect = rect;
				}
			}

			this.scrollHeight = manager.MaxColumnHeightUsed + groupHeaderTopImageOffset;

			return this.scrollHeight;
		}


		/// <summary>
		/// Lays out headers for listbar and toolbox styles. Groups up to and including the selected
		/// one are stacked from the top, and the selected group stretches to fill the leftover
		/// space. Groups after it are stacked upward from the bottom.
		/// </summary>
		private void RecalculateGroupPositionsForListbar() 
		{
            Rectangle groupAreaRect = UltraExplorerBarUtility.RectMinusMargins(this.explorerBar.UIElement.RectInsideBorders, this.explorerBar.MarginsResolved);

			UltraExplorerBarGroup group = null;

			int[] groupHeight = new int[ this.VisibleGroups.Count ];

			int overallGroupHeights = 0;

			int itemOffset = 0;

			// itemOffset is a one-pixel gap between headers for these style combinations, and zero
			// otherwise.
			if (this.explorerBar.IsToolboxStyle &&
				this.explorerBar.IsViewStyleOffice2000)
				itemOffset = 1;
			else if (this.explorerBar.IsListbarStyle || this.explorerBar.IsToolboxStyle)
			{
				
				if (this.explorerBar.IsViewStyleExplorerBar)
					itemOffset = 1;
			}
			// Pass through and adjust the height of all of the 
			// headers for the groups that are visible.

			groupAreaRect.Height -= itemOffset;	

			for (int i = 0; i < this.VisibleGroups.Count; i++)
			{
				group = this.VisibleGroups[i] as UltraExplorerBarGroup;
		
				groupHeight[i] = this.explorerBar.Metrics.Header.GetHeight(group, groupAreaRect.Width);

				overallGroupHeights += groupHeight[i]+  itemOffset;	
			}
			
			int selectedGroupHeight = 0;

			if (this.explorerBar.IsToolboxStyle && 
				(this.VisibleGroups.Count > 0) && 
				((UltraExplorerBarGroup)this.VisibleGroups[this.VisibleGroups.Count - 1]).Selected)
			{
				selectedGroupHeight = groupHeight[groupHeight.Length - 1];
			}

			// Calculate how much space we have for the groups

			int availableSpace = groupAreaRect.Height;

			// Subtracts the headers below the selected group so that group knows how far it may
			// grow. For example, a height of 300 with two 25-pixel headers below and a gap of 1
			// leaves 248.
			for (int i = this.VisibleGroups.Count - 1; i > -1; i--) 
			{
				group = this.VisibleGroups[i] as UltraExplorerBarGroup;

				if (group.Selected)
				{
					break;
				}

				availableSpace -= groupHeight[i] + itemOffset;
			}

			// Now position the groups

			int groupToRender = 0;

			int topOfNextGroup = 0;

			for (int i = 0; i < this.VisibleGroups.Count; i++)
			{
				group = this.VisibleGroups[i] as UltraExplorerBarGroup;

				// Once past the available space, groups before the selected one get an empty rect.
				// The loop stops at the selected group, which leaves its rect unchanged in that
				// case.
				if (topOfNextGroup > availableSpace) 
				{
					group.VirtualRect = Rectangle.Empty;

					if (!group.Selected)
					{
						continue;
					}
					else 
					{
						break;
					}
				}

				groupToRender = groupHeight[i];

				_ = group.SettingsResolved.HeaderVisible;

				if (group.Selected)
				{
					int remainingSpace = topOfNextGroup + groupHeight[i];
					if (remainingSpace < availableSpace)
					{
						// Grows the selected group by the leftover space, minus one gap before the
						// next header.
						groupToRender += availableSpace  - remainingSpace - itemOffset;
					}
				}

				group.Width = groupAreaRect.Width;
				group.VirtualRect = new Rectangle(0, topOfNextGroup, 
					groupAreaRect.Width, 
					groupToRender);

				topOfNextGroup += groupToRender + itemOffset;
				
			}

			// Pass through again and determine the bottom locations for the visible footers
			// but not the selected group.

			// First, calculate the remaining available space

			availableSpace = groupAreaRect.Height - selectedGroupHeight;
	
			int bottomOfCurrGroup = availableSpace;

			for (int i = this.VisibleGroups.Count - 1; i > -1; i--) 
			{
				group = this.VisibleGroups[i] as UltraExplorerBarGroup;

				if (group.Selected)
				{
					break;
				}

				// Groups that no longer fit above the bottom are hidden with an empty rect rather
				// than given a negative position.
				if (bottomOfCurrGroup < 0)
				{
					group.VirtualRect = Rectangle.Empty;
				}
			
				else 
				{
					int height = groupHeight[i];

					_ = group.SettingsResolved.HeaderVisible;
					
					group.Width = groupAreaRect.Width;
					group.VirtualRect = new Rectangle(0, bottomOfCurrGroup - height, 
						groupAreaRect.Width, 
						height);

					bottomOfCurrGroup -= height + itemOffset;
				}
			}
		}
		
		/// <summary>
		/// Lays out the navigation pane. The selected group fills the top area, then up to
		/// NavigationGroupHeaderCount headers are stacked. The remaining groups become overflow
		/// buttons placed left to right, until the overflow button count is reached.
		/// </summary>
		private void RecalculateGroupPositionsForNavigationPane() 
		{
            Rectangle groupAreaRect = UltraExplorerBarUtility.RectMinusMargins(this.explorerBar.UIElement.RectInsideBorders, this.explorerBar.MarginsResolved);

			UltraExplorerBarGroup group = null;

			int groupTopLocation = 0;
			int itemOffset = this.explorerBar.IsViewStyleExplorerBar ? 1 : 0;

			this.explorerBar.Metrics.NavigationPane.ResetCachedMetrics();
			// position current group first (manage current group client area)
			if (this.explorerBar.SelectedGroup != null)
			{
				this.explorerBar.SelectedGroup.Width = groupAreaRect.Width;
				this.explorerBar.SelectedGroup.VirtualRect = new Rectangle(0, groupTopLocation, 
					groupAreaRect.Width, this.explorerBar.Metrics.NavigationPane.CurrentGroupAreaHeight);
			}

			int headerHeight = 0;
			// The first overflow button sits left of the quick-customize button and all overflow
			// buttons. For example, a width of 200, a customize width of 20 and 3 buttons of 24
			// starts at 108.
			int navigationOverflowButtonRight = groupAreaRect.Width - this.explorerBar.Metrics.NavigationPane.NavigationQuickCustomizeButtonWidth
				- this.explorerBar.Metrics.NavigationPane.NavigationOverflowButtonCount * this.explorerBar.Metrics.NavigationPane.NavigationOverflowButtonWidth;
			int currentOverflowButtonCount = 0;
			int renderGroupHeaders = Math.Min(this.explorerBar.Metrics.NavigationPane.NavigationGroupHeaderCount, this.explorerBar.VisibleGroups.Count);

			// now the navigation sections
			for (int i = 0; i < this.explorerBar.VisibleGroups.Count; i++)
			{
				group = this.VisibleGroups[i] as UltraExplorerBarGroup;
				if (i < renderGroupHeaders)
				{
					headerHeight = this.explorerBar.Metrics.Header.GetHeight(group, groupAreaRect.Width);
					Rectangle groupHeaderRect = new Rectangle(0, groupTopLocation, groupAreaRect.Width, headerHeight);
					// The selected group's VirtualRect already holds its client area, so only its
					// header-area rect is set here.
					if (!group.Selected)
						group.VirtualRect = groupHeaderRect;

					group.VirtualRectNavigationGroupHeaderArea = groupHeaderRect;
					group.VirtualRectNavigationOverflowButtonArea = Rectangle.Empty;
					
					groupTopLocation += headerHeight + itemOffset;
				}
				else
				{
					if (!group.Selected)
						group.VirtualRect = Rectangle.Empty;
					group.VirtualRectNavigationGroupHeaderArea = Rectangle.Empty;



					if (currentOverflowButtonCount >= this.explorerBar.Metrics.NavigationPane.NavigationOverflowButtonCount)
						group.VirtualRectNavigationOverflowButtonArea = Rectangle.Empty;
					else
					{
						group.VirtualRectNavigationOverflowButtonArea = new Rectangle(
							navigationOverflowButtonRight, 
							0, 
							this.explorerBar.Metrics.NavigationPane.NavigationOverflowButtonWidth,
							this.explorerBar.Metrics.NavigationPane.NavigationOverflowButtonAreaHeight);
						navigationOverflowButtonRight += this.explorerBar.Metrics.NavigationPane.NavigationOverflowButtonWidth;
						currentOverflowButtonCount++;
					}
				}
				group.Width = groupAreaRect.Width;

				
			}
			
		}	
		#endregion

		#region ActivateableGroups

		/// <summary>
		/// Creating the list marks it dirty, so the first read fills it from the visible groups.
		/// </summary>
		internal ArrayList ActivateableGroups 
		{
			get 
			{
				if (null == this.activateableGroups) 
				{
					this.activateableGroups = new ArrayList(this.VisibleGroups.Count);

					this.ActivateableGroupsDirty = true;
				}

				this.VerifyActivateableGroups();

				return this.activateableGroups;
			}
		}
		internal GroupArrayList ActivateableGroupsArray 
		{
			get 
			{
				if (null == this.activateableGroupArrayList) 
				{
					this.activateableGroupArrayList = new GroupArrayList(this.ActivateableGroups);
				}

				this.VerifyActivateableGroups();

				return this.activateableGroupArrayList;
			}
		}
		
		internal bool ActivateableGroupsDirty 
		{
			get 
			{
				return this.activateableGroupsDirty;
			}

			set 
			{
				// Only setting the flag to true bumps the bar's version and dirties its combined
				// list. Clearing it has no side effect.
				if (value)
				{ 
					this.explorerBar.ActivateableItemsVersion++;
					this.explorerBar.ActivateableGroupsAndItemsDirty = true;
				}

				this.activateableGroupsDirty = value;
			}
		}
		#endregion ActivateableGroups

		#region GroupPositionsDirty

		internal bool GroupPositionsDirty 
		{
			get 
			{
				return this.groupPositionsDirty;
			}

			set 
			{
				if (value)
				{ 
					this.explorerBar.ItemPositionsVersion++;
				}

				this.groupPositionsDirty = value;
			}
		}
		#endregion GroupPositionsDirty

		#region ScrollHeight

		internal int ScrollHeight 
		{
			get 
			{
				this.VerifyVisibleGroups();

				return this.scrollHeight;
			}
		}
		#endregion ScrollHeight

		#region SuspendVisibleGroupVerification

		internal bool SuspendVisibleGroupVerification 
		{
			get 
			{
				return this.suspendVisibleGroupVerification;
			}

			set 
			{
				this.suspendVisibleGroupVerification = value;
			}
		}

		#endregion SuspendVisibleGroupVerification

		#region VerifyActivateableGroups 
		/// <summary>
		/// Rebuilds the activateable list from the visible groups and records each group's index in
		/// it, or -1 for groups that cannot be activated. The guard flag stops re-entry through the
		/// getters it calls.
		/// </summary>
		internal void VerifyActivateableGroups() 
		{
			if ( this.verifyingActivateableGroups )
				return;

			try
			{
				this.verifyingActivateableGroups = true;

				if (!this.ActivateableGroupsDirty)
				{
					return;
				}

				if (this.ActivateableGroupsDirty)
				{
					// The flag is cleared before rebuilding, so the getters called below do not
					// start another rebuild.
					this.ActivateableGroupsDirty = false;

					this.ActivateableGroups.Clear();

					for ( int i = 0; i < this.VisibleGroupsArray.Count; i++ )
					{
						// If the group can be activated then add it to the list
						//
						if ( this.VisibleGroupsArray[i].IsActivateable )
						{
							this.VisibleGroupsArray[i].ActivateableIndex = this.activateableGroups.Add( this.VisibleGroupsArray[i] );
						}
						else
						{
							this.VisibleGroupsArray[i].ActivateableIndex = -1;
						}
					}				
				}
			}
			finally
			{
				this.verifyingActivateableGroups = false;
			}
		}		

		#endregion VerifyActivateableGroups
		#region VerifyVisibleGroups
		/// <summary>
		/// Rebuilds the visible list and positions when dirty. Nothing runs while suspended, before
		/// the first paint, or during a re-entrant call, and the cached lists may be stale in those
		/// cases.
		/// </summary>
		internal void VerifyVisibleGroups() 
		{
			// Prevent re-entrancy when verifying
			//
			if ( this.verifyingVisibleGroups )
				return;

			if (this.SuspendVisibleGroupVerification)
			{
				return;
			}

			if ( !this.explorerBar.HasPainted )
			{
				return;
			}

			try
			{
				this.verifyingVisibleGroups = true;

			
				// Properly size the explorer bar's ui element before repositioning the groups. If we don't
				// do that, we could reposition the visible groups with an invalid rect.
				//
				ControlUIElementBase topLevelUIElement = this.explorerBar.UIElement;
				// An empty element rect would produce a zero-size layout. A non-empty control
				// supplies its client rectangle instead.
				if ( null != topLevelUIElement && topLevelUIElement.Rect.IsEmpty )
				{
					// We should only set this if the control size is also non-zero
					if (false == this.explorerBar.Size.IsEmpty)
					topLevelUIElement.Rect = this.explorerBar.ClientRectangle;
				}

				if (!this.VisibleGroupsDirty && !this.GroupPositionsDirty)
				{
					return;
				}

				if (this.VisibleGroupsDirty)
				{
					// The flag is cleared first because the VisibleGroups getter below calls back
					// into this method.
					this.VisibleGroupsDirty = false;

					// Set the group dirty to true. This, in turn, will dirty the 
					// activatable groups list and update the entry's list index properties
					//
					this.GroupPositionsDirty = true;

					this.VisibleGroups.Clear();

					for (int i = 0; i < this.explorerBar.Groups.Count; i ++)
					{
						// In expandable styles only resolved visibility matters. In other styles,
						// except the Visual Studio 2005 toolbox, a group with a hidden header is
						// skipped unless it is selected.
						if (this.explorerBar.CurrentStyleSupportsExpandableGroups && 
							!this.explorerBar.Groups[i].VisibleResolved)
						{
							this.explorerBar.Groups[i].VisibleIndex = -1;
						}
						else 
						{
							// We don't want to map a header not visible item into the
							// visible mapped list unless it is the selected item
							//
							if (!this.explorerBar.IsExplorerBarStyle && !this.explorerBar.IsVisualStudio2005ToolboxStyle)
							{
								if (!this.explorerBar.Groups[i].VisibleResolved)
								{
									this.explorerBar.Groups[i].VisibleIndex = -1;
									continue;
								}
								else if (!this.explorerBar.Groups[i].SettingsResolved.HeaderVisible && 
									!this.explorerBar.Groups[i].Selected)
								{
									this.explorerBar.Groups[i].VisibleIndex = -1;
									continue;
								}
							}
							// As we add a new group to the list we need to set its item index
							//
							this.explorerBar.Groups[i].VisibleIndex = this.visibleGroups.Add( this.explorerBar.Groups[i]);
						}
					}
				}

				if (this.GroupPositionsDirty)
				{
					// The flag is cleared before layout so that property reads during layout do
					// not trigger another pass.
					this.GroupPositionsDirty = false;

					this.explorerBar.BumpItemHeightVersion();

					if (this.explorerBar.CurrentStyleSupportsExpandableGroups)
					{
						this.ProcessGroupPositionsDirtyForStylesThatSupportExpandableGroups();
					}
					else if ( this.explorerBar.IsOutlookNavigationPaneStyle )
					{
						// process the group header positions for the navigation pane
						this.ProcessGroupPositionsDirtyForNavigationPane();
					}
					else 
					{
						this.ProcessGroupPositionsDirtyForListbar();
					}
				}

				this.explorerBar.ResetScrollbarMetrics();

				this.explorerBar.ConfigureScrollBar();

				// Since the groups are auto-sized, invalidate cached group header/header image sizes.
				//
				this.explorerBar.Groups.DirtyCachedHeaderHeights( );
			}
			finally
			{
				this.verifyingVisibleGroups = false;
			}
		}
		#endregion VerifyVisibleGroups

		#region VisibleGroups

		internal ArrayList VisibleGroups 
		{
			get 
			{
				if (null == this.visibleGroups) 
				{
					// Extra capacity of 10 leaves room for groups added later without regrowing
					// the list.
					this.visibleGroups = new ArrayList(this.explorerBar.Groups.Count + 10);

					this.VisibleGroupsDirty = true;
				}

				this.VerifyVisibleGroups();

				return this.visibleGroups;
			}
		}
		internal GroupArrayList VisibleGroupsArray 
		{
			get 
			{
				if (null == this.visibleGroupArrayList) 
				{
					this.visibleGroupArrayList = new GroupArrayList(this.VisibleGroups);
				}

				this.VerifyVisibleGroups();

				return this.visibleGroupArrayList;
			}
		}		
		#endregion VisibleGroups

		#region VisibleGroupsDirty

		internal bool VisibleGroupsDirty 
		{
			get 
			{
				return this.visibleGroupsDirty;
			}

			set 
			{
				// A change in visible groups also invalidates item positions and the activateable
				// sets.
				if (value)
				{ 
					this.explorerBar.ItemPositionsVersion++;
					this.explorerBar.ActivateableItemsVersion++;
					this.explorerBar.ActivateableGroupsAndItemsDirty = true;
				}

				this.visibleGroupsDirty = value;
			}
		}
		#endregion VisibleGroupsDirty

		#region IsVerifyingVisibleGroups

		internal bool IsVerifyingVisibleGroups
		{
			get
			{
				return this.verifyingVisibleGroups;
			}
		}

		#endregion IsVerifyingVisibleGroups	

		#region ColumnManager class 

		/// <summary>
		/// Tracks the width and filled height of each column for the multi-column layout. Spacing
		/// is added only between groups, never above the first one.
		/// </summary>
		private class ColumnManager 
		{
			#region Private Members

			UltraExplorerBar	explorerBar;

			int[]				columnHeightUsed;
			private int[]		columnWidth;
			private Rectangle	groupAreaRect = Rectangle.Empty;

			#endregion Private Members
			#region Constructor 

			internal ColumnManager(UltraExplorerBar explorerBar, Rectangle groupAreaRect) 
			{
				this.explorerBar = explorerBar;
				this.groupAreaRect = groupAreaRect;

				this.columnHeightUsed = new int[explorerBar.ColumnCountResolved];

				for (int i = 0; i < this.columnHeightUsed.Length; i++)
				{
					this.columnHeightUsed[i] = 0;
				}

				int groupWidth = groupAreaRect.Width;

				// First, calculate the column width.

				int groupWidthWithoutSpacing = groupWidth - ((explorerBar.ColumnCountResolved - 1) * explorerBar.ColumnSpacing );
				// Leftover pixels go one each to the leftmost columns. For example, a width of 100
				// with 3 columns and spacing 5 leaves 90, so every column is 30. With 92 the
				// widths would be 31, 31 and 30.
				int columnWidthWithoutRemainder = groupWidthWithoutSpacing / explorerBar.ColumnCountResolved;
				int remainderFromColumnWidthCalculation = groupWidthWithoutSpacing - (columnWidthWithoutRemainder * explorerBar.ColumnCountResolved);

				this.columnWidth = new int[explorerBar.ColumnCountResolved];
				for (int i = 0; i < this.columnWidth.Length; i++)
				{
					this.columnWidth[i] = columnWidthWithoutRemainder;
					if (0 < remainderFromColumnWidthCalculation)
					{
						this.columnWidth[i]++;
						remainderFromColumnWidthCalculation--;
					}
				}

			}
			#endregion Constructor

			#region MaxColumnHeightUsed

			internal int MaxColumnHeightUsed 
			{
				get 
				{
					int maxHeightused = 0;

					for (int i = 0; i < this.columnHeightUsed.Length; i++)
					{
						maxHeightused = Math.Max(columnHeightUsed[i], maxHeightused);
					}

					return maxHeightused;
				}
			}
			#endregion MaxColumnHeightUsed

			#region EqualizeColumnHeightUsed

			internal void EqualizeColumnHeightUsed(int startingColumn, int numberOfColumns)
			{
				if (numberOfColumns < 2)
				{
					return;
				}

				// Clamps the span to the columns that exist past startingColumn.
				if (startingColumn + numberOfColumns > explorerBar.ColumnCountResolved)
				{
					numberOfColumns = explorerBar.ColumnCountResolved - 1 - startingColumn;
				}

				// First, determine the maximum height of these spanned rows

				int maxHeightUsed = 0;

				for (int i = startingColumn; i < startingColumn + numberOfColumns; i++)
				{
					maxHeightUsed = Math.Max(this.columnHeightUsed[i], maxHeightUsed);
				}

				// Now, equalize the height of all the columns being spanned

				for (int i = startingColumn; i < startingColumn + numberOfColumns; i++)
				{
					this.columnHeightUsed[i] = maxHeightUsed;
				}
			}			
			#endregion EqualizeColumnHeightUsed

			#region GetColumnHeightUsed 
			
			internal int GetColumnHeightUsed(int column) 
			{
				if (column < 0 || column > this.columnHeightUsed.Length - 1)
				{
					throw new IndexOutOfRangeException();
				}

				return this.columnHeightUsed[column];
			}
			#endregion GetColumnHeightUsed

			#region GetColumnGroupOrigin

			internal Point GetColumnGroupOrigin(int column)
			{
				int horizontalLoc = this.groupAreaRect.Left;
				int verticalLoc;

				for (int i = 0; i < column; i++)
				{
					horizontalLoc += this.GetColumnWidth(i) + explorerBar.ColumnSpacing;
				}

				verticalLoc = this.GetColumnHeightUsed(column);

				// Group spacing is added only when the column already holds a group, so the first
				// group sits flush at the top.
				if ( this.GetColumnHeightUsed( column ) > 0 )
					verticalLoc += explorerBar.GroupSpacingResolved;

				return new Point(horizontalLoc, verticalLoc);
			}

			#endregion GetColumnGroupOrigin

			#region GetColumnWidth

			internal int GetColumnWidth(int column)
			{
				if (column < 0 || column > this.columnHeightUsed.Length - 1)
				{
					throw new IndexOutOfRangeException();
				}

				return this.columnWidth[column];
			}
			#endregion GetColumnWidth

			#region GetWidthOfSpannedColumns

			internal int GetWidthOfSpannedColumns(int startingColumn, int numberOfColumns)
			{
				int width = 0;

				for (int i = startingColumn; i < startingColumn + numberOfColumns; i++)
				{
					width += this.columnWidth[i];
				}

				width += (numberOfColumns - 1) * explorerBar.ColumnSpacing;

				return width;	
			}

			#endregion GetWidthOfSpannedColumns
			
			#region UpdateColumnHeightUsed

			internal void UpdateColumnHeightUsed(int startingColumn, int numberOfColumns, int columnHeightUsed)
			{
				// A zero-height group adds no height and no spacing to the column.
				if (columnHeightUsed == 0)
				{
					return;
				}

				if (startingColumn + numberOfColumns > explorerBar.ColumnCountResolved)
				{
					numberOfColumns = explorerBar.ColumnCountResolved - 1 - startingColumn;
				}

				for (int i = startingColumn; i < startingColumn + numberOfColumns; i++)	
				{
					bool columnHasItems = this.columnHeightUsed[i] > 0;

					this.columnHeightUsed[i] += columnHeightUsed;

					// The group spacing only applies between groups, and not above or below.

					if ( columnHasItems )
						this.columnHeightUsed[i] += explorerBar.GroupSpacingResolved;
				}
			}
			#endregion UpdateColumnHeightUsed
		}
		#endregion ColumnManager class 
	}

	#endregion VisibleGroupsManager Class

	#region GroupArrayList Class

	/// <summary>
	/// Provides strongly-typed access to a list of UltraExplorerBarGroup objects.
	/// </summary>    
	internal class GroupArrayList
	{
		#region Private Members

		private ArrayList groupsArrayList;

		#endregion Private Members

		#region Constructor

		internal GroupArrayList(ArrayList groupsArrayList)
		{
			this.groupsArrayList = groupsArrayList;
		}

		#endregion Constructor

		#region Properties

		#region Count 

		internal int Count { get { return this.groupsArrayList.Count; } }
		#endregion Count

		#region Indexer 

		internal UltraExplorerBarGroup this[ int index ]
		{
			get
			{
				return this.groupsArrayList[ index ] as UltraExplorerBarGroup;
			}
		}
		#endregion Indexer

		#endregion Properties	

	}
	#endregion GroupArrayList Class 
}
