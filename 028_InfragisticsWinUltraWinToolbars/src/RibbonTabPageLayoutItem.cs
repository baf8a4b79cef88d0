/*
 * Fits a ribbon tab page into a given width by stepping through layout phases and shrinking or
 * growing tools one group at a time. SetCurrentExtent drives this. It compares the requested width
 * with the width measured at the preferred phase. Then it either replays or extends a decrease
 * history, walking groups from last to first and phases downward, or an increase history, walking
 * first to last and phases upward. ResizeGroup turns the tab's current phase into at most one
 * action for one group, using cursor fields so each call resumes where the last one stopped.
 * Cached state is invalidated whenever the toolbars manager's layout version changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

using Infragistics.Win.Layout;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars.Design;

// Hide RCS1036: Remove unnecessary blank lines
#pragma warning disable RCS1036

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Horizontal container for one tab page: either all of the tab's groups plus a trailing fill
	/// spacer, or, when a group menu agent is given, only that agent's group layout.
	/// </summary>
	internal class RibbonTabPageLayoutItem : RibbonContainerLayoutItem
	{
        private RibbonTab              tab;
		/// <summary>
		/// Tab-wide phase that ResizeGroup switches on; SetCurrentExtent moves it with
		/// RibbonTabPhaseChangeAction, one step down while shrinking and one step up while growing.
		/// </summary>
		private RibbonLayoutPhase      layoutPhase;
		/// <summary>
		/// When non-null, the page lays out only this agent's group layout instead of the tab's
		/// group collection; InitializeLayoutItems, ResetGroupPhase, IsVisible and the growing path
		/// all branch on it.
		/// </summary>
		private RibbonGroupMenuAgent   groupMenuAgent;
		
		/// <summary>
		/// Two separate undo/redo histories, one for steps that widen the layout and one for steps
		/// that narrow it. Before SetCurrentExtent works in one direction it undoes everything in
		/// the other history, so only one of them holds applied steps at a time. Both are created
		/// together on the first SetCurrentExtent call.
		/// </summary>
		private RibbonTabResizeHistory resizeHistoryIncrease;
		private RibbonTabResizeHistory resizeHistoryDecrease;
		
		/// <summary>
		/// Page width measured right after a reset to the preferred phase; requests at or below it
		/// take the shrinking path, wider requests take the growing path.
		/// </summary>
		private int                    cachedPreferredExtent;
		
		internal const bool DebugResizeOperations = false;		  

		/// <summary>
		/// Creates a new RibbonTabPageLayoutItem
		/// </summary>
		internal RibbonTabPageLayoutItem( RibbonTab tab ) : this( tab, null )
		{
		}

		/// <summary>
		/// The manager's ToolLayoutVersion as seen at the last check; -1 means none seen yet or no
		/// manager, and any mismatch invalidates the layout items.
		/// </summary>
		int          layoutMetricsVersion      = -1;
                
        /// <summary>
        /// Cursors into Items and into one group's tools. The decrease pair walks groups backward,
        /// where int.MaxValue as tool index means start from the group's last tool. The increase
        /// pair walks forward, where -1 means start from tool 0. After a reset SetCurrentExtent
        /// sets all four to -1, so the first pass in either direction processes no group and only
        /// changes phase.
        /// </summary>
        int          lastGroupIndexIncreased     = int.MaxValue;
		int			 lastGroupToolIndexIncreased = -1;
        int          lastGroupIndexDecreased     = -1;
		int			 lastGroupToolIndexDecreased = int.MaxValue;
        /// <summary>
        /// Extent passed to the last SetCurrentExtent call; a repeated request for the same width
        /// does nothing.
        /// </summary>
        int          lastExtent                  = -1;

		/// <summary>
		/// Creates a new RibbonTabPageLayoutItem
		/// </summary>
		internal RibbonTabPageLayoutItem( RibbonTab tab, RibbonGroupMenuAgent groupMenuAgent ) : base ( Orientation.Horizontal )
		{
			this.tab			  = tab;
			this.groupMenuAgent   = groupMenuAgent;
		}

		internal RibbonGroupMenuAgent GroupMenuAgent
		{
			get { return this.groupMenuAgent; }
		}

		internal RibbonLayoutPhase LayoutPhase
		{
			get { return this.layoutPhase; }
			set
			{
				if ( value != this.layoutPhase )
				{
					this.layoutPhase = value;
				}
			}
		}

		/// <summary>
		/// Stores the manager's current version, or -1 when the tab has no manager, and invalidates
		/// the layout items whenever it differs from the stored one or the manager is missing. The
		/// measuring and layout overrides call this first so stale item sizes are dropped before
		/// use.
		/// </summary>
		private void DirtyLayoutIfNecessary()
		{
			UltraToolbarsManager itemToolbarsManager = this.tab.ToolbarsManager;
			if ( itemToolbarsManager == null || itemToolbarsManager.ToolLayoutVersion != layoutMetricsVersion )
			{
				layoutMetricsVersion = itemToolbarsManager != null ? itemToolbarsManager.ToolLayoutVersion : -1;
				InvalidateLayoutItems();
			}
		}

		// Resets the ribbon group's layout phase back to PreferredSize and resets the tool sizes being used to the
		// tool's preferred size
		private void ResetGroupPhase()
		{
			// Reset all the groups back to PreferredSize
			this.layoutPhase = RibbonLayoutPhase.PreferredSize;
			// In the menu-agent case only the agent's group is reset, otherwise every group in the
			// tab; each goes back to preferred tool sizes and the preferred phase, with its items
			// invalidated.
			if ( this.groupMenuAgent == null )
			{
				RibbonGroupCollection groups = this.tab.Groups;
				for ( int i = 0; i < groups.Count; i++ )
				{
					RibbonGroupLayoutItem o = groups[ i ].Layout;
					o.ResetToolsToPreferredSize();
					o.LayoutPhase = RibbonLayoutPhase.PreferredSize;
					o.InvalidateLayoutItems();
				}
			}
			else
			{
				RibbonGroupLayoutItem o = this.groupMenuAgent.GroupLayout;
				o.ResetToolsToPreferredSize();
				o.LayoutPhase = RibbonLayoutPhase.PreferredSize;
				o.InvalidateLayoutItems();
			}
			// The histories may still be null before the first SetCurrentExtent call, hence the
			// checks; their entries are discarded rather than undone because the groups were just
			// reset directly.
			if ( this.resizeHistoryIncrease != null )
			{
				this.resizeHistoryIncrease.Clear();
			}
			if ( this.resizeHistoryDecrease != null )
			{
				this.resizeHistoryDecrease.Clear();
			}
		}

		/// <summary>
		/// Produces at most one resize step for the group under the tab's current phase. It returns
		/// null when the group is hidden or has nothing left to change in this phase, and that null
		/// is what moves SetCurrentExtent on to the next group. Each case updates a tool cursor so
		/// repeated calls on the same group pick different tools.
		/// </summary>
		private GroupPhaseChangeAction ResizeGroup( RibbonGroupLayoutItem layout )
		{
			if ( !layout.Group.VisibleResolved )
			{
				return null;
			}

			switch ( this.LayoutPhase )
			{
				// Looks for a visible gallery still showing its in-ribbon preview whose next
				// smaller size is not a preview, so the step replaces the preview entirely. The
				// scan starts just below the last tool changed, and a cursor past the end starts
				// at the last tool. Example: with 5 tools and cursor int.MaxValue, a match at
				// index 2 sets the cursor to 2, so the next call scans from 1. A cursor of -1
				// gives start -2 and no scan.
				case RibbonLayoutPhase.CollapsingExpandingGallery:
				{
					ToolsCollection tools = layout.Group.Tools;
					int toolIndex;
					if ( this.lastGroupToolIndexDecreased > tools.Count - 1 )
					{
						toolIndex = tools.Count - 1;
					}
					else
					{
						toolIndex = this.lastGroupToolIndexDecreased - 1;
					}
					SingleToolSizeChangeAction singleToolSizeChange = null;
					for ( int j = toolIndex; j >= 0; j-- )
					{
						PopupGalleryTool t = tools[j] as PopupGalleryTool;

						if ( t != null && 
							 t.ShowPreviewInRibbon && 
							 t.CurrentToolSizeInfo is PopupGalleryTool.GalleryPreviewToolSizeInfo &&
							 t.VisibleResolved )
						{
							ToolBase.ToolSizeInfo newInfo = t.GetSmallerToolSizeInfo( t.CurrentToolSizeInfo );
							if ( newInfo != null && !( newInfo is PopupGalleryTool.GalleryPreviewToolSizeInfo ) )
							{
								RibbonToolLayoutItem ribbonTool = layout.FindToolLayoutItem(t);
								singleToolSizeChange = new SingleToolSizeChangeAction( ribbonTool,
									newInfo,
									layout,
									this.layoutPhase,
									this.resizeHistoryDecrease );

								this.lastGroupToolIndexDecreased = j;
								break;
							}
						}
					}
					return singleToolSizeChange;
				}

				// If the actual height of the ribbon is larger than the ribbon area height, then increase the tool size
				// for large tools so the images are not be clipped. So added CollapsingExpandingLargeTools2 phase which
				// increases large tool size. And CollapsingExpandingLargeTools phase reduces large tool size.
				// 
				case RibbonLayoutPhase.CollapsingExpandingLargeTools2:
				// Both large-tool phases are handled alike here. ReduceLargeToolsHelper picks
				// three adjacent Large tools, and each moves to its own next smaller size in one
				// action. When it finds fewer than three, no step is returned. Despite its name,
				// the oldSizes array holds the target sizes.
				case RibbonLayoutPhase.CollapsingExpandingLargeTools:
				{
					LayoutItemsCollection items = layout.Items;

					List<RibbonToolLayoutItem> toolItems = new List<RibbonToolLayoutItem>( );	
					this.ReduceLargeToolsHelper( layout, toolItems );

					if ( toolItems.Count > 0 )
					{
						ToolBase.ToolSizeInfo[] oldSizes = new ToolBase.ToolSizeInfo[ toolItems.Count ];
						RibbonToolLayoutItem[] toolArray = toolItems.ToArray( );
						for ( int i = 0; i < oldSizes.Length; i++ )
						{
							ToolBase tool = toolArray[i].Tool;
							oldSizes[i] = tool.GetSmallerToolSizeInfo( tool.CurrentToolSizeInfo );
						}
						return new MultiToolSizeChangeAction( toolArray, oldSizes, layout, this.LayoutPhase, this.resizeHistoryDecrease );
					}
					break;
				}

				// Same backward scan as the gallery-collapse case, but it only accepts a step
				// whose smaller size is still a preview size, so the preview shrinks while staying
				// visible. After a match at j the next call starts at j - 1, so each gallery
				// shrinks at most one step per pass over the group.
				case RibbonLayoutPhase.ReducingPreviewItems:
				{
					ToolsCollection tools = layout.Group.Tools;
					int toolIndex;
					if ( this.lastGroupToolIndexDecreased > tools.Count - 1 )
					{
						toolIndex = tools.Count - 1;
					}
					else
					{
						toolIndex = this.lastGroupToolIndexDecreased - 1;
					}
					SingleToolSizeChangeAction	singleToolSizeChange = null;
					for ( int j = toolIndex; j >= 0; j-- )
					{
						PopupGalleryTool	t	=	tools[j] as PopupGalleryTool;

						if ( t != null && 
							t.ShowPreviewInRibbon && 
							t.CurrentToolSizeInfo is PopupGalleryTool.GalleryPreviewToolSizeInfo &&
							t.VisibleResolved )
						{
							ToolBase.ToolSizeInfo newInfo = t.GetSmallerToolSizeInfo( t.CurrentToolSizeInfo );
							if ( newInfo is PopupGalleryTool.GalleryPreviewToolSizeInfo )
							{
								RibbonToolLayoutItem ribbonTool = layout.FindToolLayoutItem(t);
								singleToolSizeChange = new SingleToolSizeChangeAction( ribbonTool,
									newInfo,
									layout,
									this.layoutPhase,
									this.resizeHistoryDecrease );

								this.lastGroupToolIndexDecreased = j;
								break;
							}
						}
					}
					return singleToolSizeChange;
				}
					
				// Moves Normal-size tools to ImageOnly. In horizontal groups every eligible tool
				// changes in one step, and the cursor is then set to 0 so the next call computes
				// toolIndex -1 and returns null. In other groups the scan runs backward over the
				// items, takes the first non-separator item that yields eligible tools, and adds
				// the earlier items sharing its OriginX, so they lose captions together.
				case RibbonLayoutPhase.RemovingToolCaptions:
				{
					LayoutItemsCollection	items = layout.Items;
					int toolIndex;
					if ( this.lastGroupToolIndexDecreased > items.Count - 1 )
					{
						toolIndex = items.Count - 1;
					}
					else
					{
						toolIndex = this.lastGroupToolIndexDecreased - 1;
					}
					List<RibbonToolLayoutItem>	toolItems = new List<RibbonToolLayoutItem>( );
					if ( layout.Group.LayoutDirection == RibbonGroupToolLayoutDirection.Horizontal )
					{
						if ( toolIndex >= 0 )
						{
							this.RemoveToolCaptionsHelper( toolItems, layout );
							this.lastGroupToolIndexDecreased = 0;
						}
					}
					else
					{
						for ( int j = toolIndex; j >= 0; j-- )
						{
							RibbonLayoutItemBase	i = (RibbonLayoutItemBase)items[j];
							if (!( i is RibbonToolSeparatorLayoutItem ))
							{
								this.RemoveToolCaptionsHelper( toolItems, i );
								if ( toolItems.Count != 0 )
								{
									int origin = i.Constraint.OriginX;
									this.lastGroupToolIndexDecreased = j;
									// if there was another tool in this row, then remove it too
									for ( int k = j - 1; k >= 0; k-- )
									{
										RibbonLayoutItemBase ri = (RibbonLayoutItemBase)items[k];
										if ( ri.Constraint.OriginX != origin ) break;
										this.RemoveToolCaptionsHelper( toolItems, ri );
										this.lastGroupToolIndexDecreased = k;
									}					
									break;
								}
							}
						}
					}
					// Every collected tool targets ImageOnly; RemoveToolCaptionsHelper only
					// collects tools currently at Normal size that can get smaller.
					if ( toolItems.Count > 0 )
					{
						ToolBase.ToolSizeInfo[] oldSizes = new ToolBase.ToolSizeInfo[ toolItems.Count ];
						for ( int i = 0; i < oldSizes.Length; i++ )
						{
							oldSizes[i] = ToolBase.RibbonToolSizeInfo.ImageOnly;
						}
						return new MultiToolSizeChangeAction( toolItems.ToArray(), 
							oldSizes,
							layout,
							this.LayoutPhase,
							this.resizeHistoryDecrease );
					}
					break;
				}

				// Walks forward from the increase cursor, starting at 0 when it is negative, to
				// find a preview gallery whose next larger size is still a preview. The cursor is
				// set to the match itself, not past it. The same gallery can therefore grow again
				// on later calls until its larger size stops being a preview, and only then does
				// the scan move on.
				case RibbonLayoutPhase.IncreasingPreviewItems:
				{
					ToolsCollection tools = layout.Group.Tools;
					int toolIndex;
					if ( this.lastGroupToolIndexIncreased < 0 )
					{
						toolIndex = 0;
					}
					else
					{
						toolIndex = this.lastGroupToolIndexIncreased;
					}
					for ( int j = toolIndex; j < tools.Count; j++ )
					{
						PopupGalleryTool t = tools[j] as PopupGalleryTool;

						if ( t != null && 
							 t.ShowPreviewInRibbon && 
							 t.CurrentToolSizeInfo is PopupGalleryTool.GalleryPreviewToolSizeInfo &&
							 t.VisibleResolved )
						{
							ToolBase.ToolSizeInfo newInfo = t.GetLargerToolSizeInfo( t.CurrentToolSizeInfo );
							if ( newInfo is PopupGalleryTool.GalleryPreviewToolSizeInfo )
							{
								RibbonToolLayoutItem ribbonTool = layout.FindToolLayoutItem(t);
								this.lastGroupToolIndexIncreased = j;
								return new SingleToolSizeChangeAction( ribbonTool,
									newInfo,
									layout,
									this.layoutPhase,
									this.resizeHistoryIncrease );
							}
						}
					}
					break;
				}

				// Collapses the whole group once. The cursor must be above 0, which it is at
				// int.MaxValue after moving to this group, and it is reset to 0 here, so a second
				// call on the same group returns null and SetCurrentExtent moves on. The action
				// receives every tool layout in the group with each tool's resolved preferred
				// size.
				case RibbonLayoutPhase.CollapseRibbonGroup:
				{
					if ( !layout.IsCollapsed && layout.Group.SettingsResolved.CanCollapse &&
						this.lastGroupToolIndexDecreased > 0 )
					{
						List<RibbonToolLayoutItem> toolItems = new List<RibbonToolLayoutItem>( );
						this.GetToolLayoutItems( toolItems, layout );
						this.lastGroupToolIndexDecreased = 0;

						if ( toolItems.Count > 0 )
						{
							RibbonToolLayoutItem[] toolArray = toolItems.ToArray( );
							ToolBase.ToolSizeInfo[] oldSizes = new ToolBase.ToolSizeInfo[toolArray.Length];

							for ( int i = 0; i < toolArray.Length; i++ )
							{
								oldSizes[i] = toolArray[i].Tool.PreferredRibbonToolSizeInfoResolved;
							}
							return new CollapsedGroupChangeAction( toolArray,
								oldSizes,
								layout,
								this.LayoutPhase,
								this.resizeHistoryDecrease,
								true );
						}
					}
					break;
				}
			}	// end switch
		
			return null;
		}

		/// <summary>
		/// Collects exactly three consecutive Large tools that can still get smaller, scanning
		/// backward from just before the container's ReduceLargeToolsLastStartIndex, or from the
		/// end when that is negative. Gallery previews don't count. Any other item breaks the run,
		/// and a nested container is searched recursively. Example: four Large items at 0..3 yield
		/// 3, 2 and 1 and store 3. Once those three stop reporting Large, the next scan starts at
		/// 2, and the lone item 0 gives no step.
		/// </summary>
		internal void ReduceLargeToolsHelper( RibbonContainerLayoutItem layout, List<RibbonToolLayoutItem> tools )
		{
			int startIndex = -1;

			int lastStartIndex = layout.ReduceLargeToolsLastStartIndex;

			if ( lastStartIndex < 0 )
				layout.ReduceLargeToolsLastStartIndex = lastStartIndex = layout.Items.Count;

			int endIndex = lastStartIndex - 1;
			for ( int i = endIndex; i >= 0; i-- )
			{
				ILayoutItem curItem = layout.Items[i];
				RibbonToolLayoutItem toolLayout = curItem as RibbonToolLayoutItem;
                
                // CurrentToolSizeInfo takes into account the preview size in case of PopupGalleryTool.
                // 
                if ( toolLayout != null && 
                    !( toolLayout.Tool.CurrentToolSizeInfo is PopupGalleryTool.GalleryPreviewToolSizeInfo ) &&
                    ToolBase.RibbonToolSizeInfo.Large.Equals( toolLayout.Tool.CurrentToolSizeInfo ) &&
					toolLayout.Tool.GetSmallerToolSizeInfo( toolLayout.Tool.CurrentToolSizeInfo ) != null )
				{
					if ( tools.Count == 0 )
					{
						startIndex = i;
					}
					tools.Add( toolLayout );
				}
				else
				{
					// A non-qualifying item empties the list, so the tools collected are always
					// adjacent within one container.
					tools.Clear( );
                    
					RibbonContainerLayoutItem rcLayout = curItem as RibbonContainerLayoutItem;
					if ( rcLayout != null )
					{
						this.ReduceLargeToolsHelper( rcLayout, tools );

						// When a nested container supplied three tools, this container stores that
						// child's index, so its next scan begins before that child.
						if ( tools.Count == 3 )
						{
							layout.ReduceLargeToolsLastStartIndex = i;
							return;
						}
					}
				}

				if ( tools.Count == 3 )
				{
					layout.ReduceLargeToolsLastStartIndex = startIndex;
					return;
				}
			}

			// Reaching the start with fewer than three tools leaves an empty list, which
			// ResizeGroup treats as no step.
			tools.Clear( );
		}

		//  Added a helper function for removing the tool captions (and saving
		//  the tool layout items for later processing).
		private void RemoveToolCaptionsHelper( List<RibbonToolLayoutItem> toolList, ILayoutItem layoutItem )
		{
			// Depth-first: a tool layout is added when it is at Normal size and has a smaller
			// size, containers are searched item by item in order, and any other item is ignored.
			RibbonToolLayoutItem  toolLayout = layoutItem as RibbonToolLayoutItem;

			if ( toolLayout != null )
			{
				ToolBase tool = toolLayout.Tool;
                
                // CurrentToolSizeInfo takes into account the preview size in case of PopupGalleryTool.
                // 
				if ( tool != null && ToolBase.RibbonToolSizeInfo.Normal.Equals( tool.CurrentToolSizeInfo ) &&
					tool.GetSmallerToolSizeInfo( tool.CurrentToolSizeInfo ) != null )
				{
					toolList.Add( toolLayout );
				}
			}
			else
			{
				RibbonContainerLayoutItem  containerLayout = layoutItem as RibbonContainerLayoutItem;
				if ( containerLayout != null )
				{
					for (int j = 0, jmax = containerLayout.Items.Count; j < jmax; j++ )
					{
						this.RemoveToolCaptionsHelper(toolList, containerLayout.Items[j]);
					}
				}
			}
		}

		private void GetToolLayoutItems( List<RibbonToolLayoutItem> toolList, ILayoutItem layoutItem )
		{
			// Depth-first collection of every tool layout under the item, in item order and with
			// no size test; used when a whole group collapses.
			RibbonToolLayoutItem  toolLayout = layoutItem as RibbonToolLayoutItem;

			if ( toolLayout != null )
			{
				toolList.Add( toolLayout );
			}
			else
			{
				RibbonContainerLayoutItem  containerLayout = layoutItem as RibbonContainerLayoutItem;
				if ( containerLayout != null )
				{
					for (int j = 0, jmax = containerLayout.Items.Count; j < jmax; j++ )
					{
						this.GetToolLayoutItems(toolList, containerLayout.Items[j]);
					}
				}
			}
		}

		/// <summary>
		/// Adjusts tool and group sizes so the page fits the given width as nearly as the phases
		/// allow. In each direction, steps already in the history are replayed first, and new steps
		/// are computed only once that history runs out. With no ribbon or in design mode, sizes
		/// are left alone, though the extent is still recorded.
		/// </summary>
		internal void SetCurrentExtent( int extent )
		{
			this.DirtyLayoutIfNecessary();

			if ( this.resizeHistoryIncrease == null || this.resizeHistoryDecrease == null )
			{
				this.resizeHistoryIncrease = new RibbonTabResizeHistory( this );
				this.resizeHistoryDecrease = new RibbonTabResizeHistory( this );
				// Lowering the stored version makes it differ from the manager's, so the next
				// DirtyLayoutIfNecessary call invalidates the items again; with no manager the
				// value becomes -2 and that check invalidates anyway.
				this.layoutMetricsVersion--;
			}

			// Reset branch: the cursors go to -1, both histories are emptied, the groups return to
			// preferred sizes and the preferred width is measured once. That width becomes the
			// starting extent of both histories and the dividing line between shrinking and
			// growing.
			if ( this.AreLayoutItemsDirty )
			{
				this.lastGroupIndexDecreased = -1;
				this.lastGroupToolIndexDecreased = -1;
				this.lastGroupIndexIncreased = -1;
				this.lastGroupToolIndexIncreased = -1;
				this.resizeHistoryIncrease.Clear();
				this.resizeHistoryDecrease.Clear();

				this.VerifyLayoutItems();
				this.ResetGroupPhase();
				this.ResetCachedSizes();

				this.cachedPreferredExtent = this.MinimumSize.Width;
				this.resizeHistoryIncrease.CurrentExtent = cachedPreferredExtent;
				this.resizeHistoryIncrease.NextLargerExtent = -1;
				this.resizeHistoryDecrease.CurrentExtent = cachedPreferredExtent;
				this.resizeHistoryDecrease.NextLargerExtent = -1;
				lastExtent = cachedPreferredExtent;
			}

			if ( extent != this.lastExtent )
			{
				int lastExtentValue = lastExtent;
				lastExtent = extent;

				Ribbon tabPageRibbon = this.tab.Ribbon;
				// lastExtent is already updated at this point, so in design mode a repeat of this
				// width will not try again.
				if ( tabPageRibbon == null || tabPageRibbon.IsDesignMode )
				{
					return;
				}

                // Graphics caching brackets all measuring done by the actions, and the finally
                // block makes EndGraphicsCaching run even on the early returns inside.
                DrawUtility.BeginGraphicsCaching();
                try
                {
                    // Requests at or below the preferred width shrink; wider requests grow, but
                    // only while the tab phase is at most EndPhase.
                    if ( extent <= this.cachedPreferredExtent )
                    {
                        // undo any previous increases in size
                        if ( this.resizeHistoryIncrease.CanUndo() )
                        {
                            while ( this.resizeHistoryIncrease.CanUndo() ) { this.resizeHistoryIncrease.Undo(); }
                        }

                        // Widening inside the shrinking range. For example, a request of 460
                        // undoes the last decrease while NextLargerExtent is 450, since 450 <=
                        // 460, and stops once it reports more than 460.
                        if ( extent >= this.resizeHistoryDecrease.CurrentExtent )
                        {
                            // back up through the previous decreases until the next larger extent no longer fits
                            while ( this.resizeHistoryDecrease.NextLargerExtent <= extent && this.resizeHistoryDecrease.CanUndo() )
                            {
                                this.resizeHistoryDecrease.Undo();
                            }
                        }
                        else
                        {
                            // Narrowing continues until the history's width fits or the phase
                            // reaches 0; steps undone earlier are redone before any new step is
                            // computed.
                            while ( this.resizeHistoryDecrease.CurrentExtent > extent && this.layoutPhase > 0 )
                            {
                                if ( this.resizeHistoryDecrease.CanRedo() )
                                {
                                    this.resizeHistoryDecrease.Redo();
                                    continue;
                                }

                                // Groups are visited from the last toward the first. When a group
                                // has no more steps in this phase, its large-tool scan position is
                                // reset, and if its own phase differs from the tab's it gets a
                                // phase change action instead.
                                while ( this.lastGroupIndexDecreased >= 0 )
                                {
                                    RibbonGroupLayoutItem layout = this.Items[ this.lastGroupIndexDecreased ] as RibbonGroupLayoutItem;
                                    if ( layout == null )
                                    {
                                        // skip the item if it's not a group layout item
                                        this.lastGroupIndexDecreased--;
                                        this.lastGroupToolIndexDecreased = int.MaxValue;
                                        continue;
                                    }

                                    // Resize the group and if something happened then add it to the history
                                    ActionHistory.ActionBase newAction = this.ResizeGroup( layout );
                                    if ( newAction == null )
                                    {
                                        layout.ResetReduceLargeToolsLastStartIndex();
                                        this.lastGroupIndexDecreased--;
                                        this.lastGroupToolIndexDecreased = int.MaxValue;
                                        if ( layout.LayoutPhase == this.LayoutPhase )
                                        {
                                            continue;
                                        }
                                        newAction = new GroupPhaseChangeAction( layout, this.layoutPhase, resizeHistoryDecrease );
                                    }

                                    int previousExtent = this.resizeHistoryDecrease.CurrentExtent;
                                    this.resizeHistoryDecrease.PerformAction( RibbonTabResizeHistory.NewOperationContextId, newAction );

                                    // a tool size change that didn't make the tab any narrower is thrown away
                                    if ( this.resizeHistoryDecrease.CurrentExtent >= previousExtent &&
                                        ( newAction is MultiToolSizeChangeAction || newAction is SingleToolSizeChangeAction ) )
                                    {
                                        // ClearRedo drops the discarded step so the redo branch
                                        // above never replays it.
                                        this.resizeHistoryDecrease.Undo();
                                        this.resizeHistoryDecrease.ClearRedo();
                                    }

                                    // Stop as soon as a step brings the width to or below the requested
                                    // extent.
                                    if ( this.resizeHistoryDecrease.CurrentExtent <= extent )
                                    {
                                        // Resetting the scan position means a later shrink
                                        // restarts the large-tool search from the end of this
                                        // group.
                                        layout.ResetReduceLargeToolsLastStartIndex();
                                        return;
                                    }
                                }

                                // No more groups to resize, so move onto the previous phase
                                this.resizeHistoryDecrease.PerformAction( RibbonTabResizeHistory.NewOperationContextId,
                                    new RibbonTabPhaseChangeAction( this,
                                    this.layoutPhase - 1,
                                    this.resizeHistoryDecrease ) );
                                // After moving one phase down, the group cursor restarts at the
                                // last item and the tool cursor at int.MaxValue, so every group is
                                // revisited under the new phase.
                                this.lastGroupIndexDecreased = this.Items.Count - 1;
                                this.lastGroupToolIndexDecreased = int.MaxValue;
                            }
                        }
                    }
                    else if ( this.layoutPhase <= RibbonLayoutPhase.EndPhase )
                    {
                        // undo any previous decreases in size because we are going in the other direction
                        if ( this.resizeHistoryDecrease.CanUndo() )
                        {
                            while ( this.resizeHistoryDecrease.CanUndo() ) { this.resizeHistoryDecrease.Undo(); }
                        }

                        // if the extent is smaller than the largest measured extent,
                        // then simply undo them until we reach the current extent)
                        if ( extent <= this.resizeHistoryIncrease.CurrentExtent )
                        {
                            // Restore back to the last smaller extent
                            while ( this.resizeHistoryIncrease.CurrentExtent > extent && this.resizeHistoryIncrease.CanUndo() )
                            {
                                this.resizeHistoryIncrease.Undo();
                            }
                        }
                        else
                        {
                            // Growing continues while the next larger extent is below the request
                            // and the phase is below EndPhase. A redo step that would make the
                            // page wider than the request stops the loop before it is applied.
                            while ( this.resizeHistoryIncrease.NextLargerExtent < extent &&
                                this.layoutPhase < RibbonLayoutPhase.EndPhase )
                            {
                                if ( this.resizeHistoryIncrease.CanRedo() )
                                {
                                    if ( this.resizeHistoryIncrease.NextLargerExtent > extent )
                                    {
                                        return;
                                    }
                                    this.resizeHistoryIncrease.Redo();
                                    continue;
                                }

                                // With a group menu agent, growing stops once the phase is back at
                                // PreferredSize and nothing is left to redo.
                                if ( layoutPhase == RibbonLayoutPhase.PreferredSize &&
                                    this.groupMenuAgent != null )
                                {
                                    return;
                                }

                                // Groups are visited first to last. When a group has nothing more
                                // to change in this phase, it gets a phase change action if its
                                // own phase differs from the tab's.
                                while ( this.lastGroupIndexIncreased >= 0 && this.lastGroupIndexIncreased < this.Items.Count )
                                {
                                    RibbonGroupLayoutItem layout = this.Items[ this.lastGroupIndexIncreased ] as RibbonGroupLayoutItem;
                                    if ( layout == null )
                                    {
                                        // skip the item if it's not a group layout item
                                        this.lastGroupIndexIncreased++;
                                        this.lastGroupToolIndexIncreased = -1;
                                        continue;
                                    }

                                    // Resize the group and if something happened then add it to the history
                                    ActionHistory.ActionBase newAction = this.ResizeGroup( layout );
                                    if ( newAction == null )
                                    {
                                        // Done resizing this group so move onto the next one
                                        this.lastGroupIndexIncreased++;
                                        this.lastGroupToolIndexIncreased = -1;
                                        if ( layout.LayoutPhase == this.LayoutPhase )
                                        {
                                            continue;
                                        }
                                        newAction = new GroupPhaseChangeAction( layout, this.layoutPhase, resizeHistoryIncrease );
                                    }

                                    this.resizeHistoryIncrease.PerformAction( RibbonTabResizeHistory.NewOperationContextId, newAction );
                                    // A step that makes the page wider than the request is undone
                                    // and the search stops; the undone step stays available for
                                    // the redo branch on a later, wider request.
                                    if ( this.resizeHistoryIncrease.CurrentExtent > extent )
                                    {
                                        this.resizeHistoryIncrease.Undo();
                                        return;
                                    }
                                }

                                // No more groups to resize, so move onto the next phase
                                this.resizeHistoryIncrease.PerformAction( RibbonTabResizeHistory.NewOperationContextId,
                                    new RibbonTabPhaseChangeAction( this,
                                    this.layoutPhase + 1,
                                    this.resizeHistoryIncrease ) );
                                // After moving one phase up, the cursors restart at the first
                                // group and at tool 0.
                                this.lastGroupIndexIncreased = 0;
                                this.lastGroupToolIndexIncreased = -1;
                            }
                        }
                    }
                }
                finally
                {
                    DrawUtility.EndGraphicsCaching();
                }
			}
		}

        /// <summary>
        /// Overridden. Overrides the base class's implementation.
        /// </summary>
		protected override bool IsVisible
		{
			// The page counts as visible only when the tab is visible and a group menu agent is
			// set.
			get { return this.tab.VisibleResolved &&  this.groupMenuAgent != null; }
		}

        /// <summary>
        /// Overridden. Overrides the base class's implementation.
        /// </summary>
		protected override void InitializeLayoutItems()
		{
			// Rebuilds the item list from scratch. On a normal tab page each group gets insets of
			// 1 on all four sides, while a menu agent's single group gets none. Groups fill both
			// directions and anchor to the top.
			this.Items.Clear();

			int separation = this.GroupMenuAgent == null ? 1 : 0;
			int extra = this.GroupMenuAgent == null ? 1 : 0;

			if (this.groupMenuAgent == null)
			{
				RibbonGroupCollection groups = this.tab.Groups;

				for (int i = 0; i < groups.Count ; i++)
				{
					RibbonLayoutItemBase layout = groups[i].Layout;
					layout.Constraint.Fill   = FillType.Both;
					layout.Constraint.Anchor = AnchorType.North;
					layout.Constraint.Insets.Initialize( separation, extra, separation, extra );
					this.Add( layout );
				}

				// Add an item representing the "Add New Group" button.
				if ( this.tab.CanBeModified && this.tab.Ribbon != null && this.tab.Ribbon.IsDesignMode 
					&& tab.ToolbarsManager.Customizing 
					// Do not display the add ribbon button when working from the designer in VS.
					// 
					&& tab.ToolbarsManager.CustomizeDialog.ShouldDisplayRibbonAddButtons )
				{
					// The add-group button appears only while customizing in design mode on a
					// modifiable tab whose customize dialog allows ribbon add buttons; it sits
					// after the groups and before the spacer.
					this.Add( new NewRibbonGroupLayoutItem( this.tab ) );
				}
			}
			else
			{
				RibbonLayoutItemBase layout = this.groupMenuAgent.GroupLayout;
				layout.Constraint.Fill   = FillType.Both;
				layout.Constraint.Anchor = AnchorType.North;
				layout.Constraint.Insets.Initialize( separation, extra, separation, extra );
				this.Add( layout );
			}

			// add a stretchable spacer at the end
			if ( this.Items.Count > 0 )
			{
                // The trailing fill placeholder takes up width the groups leave unused; an empty
                // page gets no spacer.
                this.Add(RibbonPlaceholderLayoutItem.CreateHorizontalFillPlaceholder());
			}
		}

        /// <summary>
        /// Overridden. Overrides the base class's implementation.
        /// </summary>
		internal override void LayoutContainer( Rectangle layoutRect, Infragistics.Win.UIElement layoutElement, ArrayList oldElements )
		{
			// Runs the version check before laying out, as the size getters below also do, so
			// stale item sizes are dropped before they are used.
			this.DirtyLayoutIfNecessary();
			base.LayoutContainer( layoutRect, layoutElement, oldElements );
		}

        /// <summary>
        /// Overridden. Gets the minimum size.
        /// </summary>
		protected override Size MinimumSize
		{
			get 
			{ 
				this.DirtyLayoutIfNecessary( );
				return base.MinimumSize; 
			}
		}

        /// <summary>
        /// Overridden. Gets the preferred size.
        /// </summary>
		protected override Size PreferredSize
		{
			get 
			{ 
				this.DirtyLayoutIfNecessary();
				return base.PreferredSize; 
			}
		}

		/// <summary>
		/// Debug text naming the tab this page belongs to.
		/// </summary>
		public override string ToString()
		{
			return "Tab:" + this.tab.ToString();
		}
	}
}
