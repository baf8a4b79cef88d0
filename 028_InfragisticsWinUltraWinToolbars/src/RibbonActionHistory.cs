/*
 * Records and replays the layout steps taken while a ribbon tab is resized, so each step can be
 * undone or redone. RibbonTabResizeHistory holds the tab layout and two cached widths: the current
 * extent and the next larger extent. Every action reads these widths and writes them back.
 * GroupPhaseChangeAction.Perform runs in a fixed order: it snapshots the present state into an
 * undo action of the same kind, lets a subclass apply tool sizes or collapse state, sets the new
 * phase, invalidates the affected layouts and then updates the cached widths. When the context is
 * NewOperationContextId the widths are measured from the tab's minimum width; otherwise they come
 * from values stored on the action being replayed.
 */
using System;
using System.Drawing;
using Control = System.Windows.Forms.Control;
using HorzAlign = Infragistics.Win.HAlign;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using Size = System.Drawing.Size;
using Infragistics.Shared;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinToolbars
{
    #region RibbonTabResizeHistory

    /// <summary>
    /// History shared by all phase actions of one tab layout; the actions cast their ActionHistory
    /// back to this type to reach the tab layout and the cached widths.
    /// </summary>
    internal class RibbonTabResizeHistory : ActionHistory
    {
        #region Private Variables

        private RibbonTabPageLayoutItem tabLayout;
        /// <summary>
        /// -1 until an action stores a width; GroupPhaseChangeAction.Perform treats a negative
        /// NextLargerExtent as "use CurrentExtent".
        /// </summary>
        private int currentCachedExtent = -1;
        private int nextLargerExtent = -1;

        /// <summary>
        /// Contexts are compared by reference, so each id is a distinct object that no other value
        /// can equal.
        /// </summary>
        internal static object UndoContextId = new object();
        internal static object RedoContextId = new object();
        /// <summary>
        /// Passed as the context when a step is first taken rather than replayed; it selects
        /// measuring the tab width and the extra checks in the actions.
        /// </summary>
        internal static object NewOperationContextId = new object();

        #endregion // Private Variables

        #region Constructor

        internal RibbonTabResizeHistory(RibbonTabPageLayoutItem tabLayout)
        {
            this.tabLayout = tabLayout;
        }	
	
	    #endregion // Constructor

        #region Properties

        internal int CurrentExtent
        {
            get { return this.currentCachedExtent; }
            set { this.currentCachedExtent = value; }
        }

        internal int NextLargerExtent
        {
            get { return this.nextLargerExtent; }
            set { this.nextLargerExtent = value; }
        }

        internal RibbonTabPageLayoutItem TabLayout
        {
            get { return this.tabLayout; }
        }

        #endregion // Properties

        #region Base Overrides

        protected override int MaxUndoDepth
        {
            get { return 0; }
        }

        protected override object UndoContext
        {
            get { return RibbonTabResizeHistory.UndoContextId; }
        }

        protected override object RedoContext
        {
            get { return RibbonTabResizeHistory.RedoContextId; }
        }
        #endregion // Base Overrides

    }

    #endregion // RibbonTabResizeHistory

    #region RibbonPhaseAction
    /// <summary>
    /// Base for actions that move a layout item to a RibbonLayoutPhase; the constructor only
    /// accepts a RibbonTabResizeHistory, so the cast in TabActionHistory always holds.
    /// </summary>
    internal abstract class RibbonPhaseAction : ActionHistory.ActionBase
    {        
        private RibbonLayoutPhase phase;

        internal RibbonPhaseAction(RibbonLayoutPhase phase, RibbonTabResizeHistory actionHistory)
            : base(actionHistory)
        {
            this.phase = phase;
        }

        internal RibbonLayoutPhase Phase
        {
            get { return this.phase; }
        }

        protected RibbonTabResizeHistory TabActionHistory
        {
            get { return (RibbonTabResizeHistory)this.ActionHistory; }
        }
    }
    #endregion // RibbonPhaseAction

    #region RibbonTabPhaseChangeAction
    internal class RibbonTabPhaseChangeAction : RibbonPhaseAction
    {
        private RibbonTabPageLayoutItem tabLayout;

        internal RibbonTabPhaseChangeAction(RibbonTabPageLayoutItem layout, RibbonLayoutPhase phase, RibbonTabResizeHistory actionHistory)
            : base(phase, actionHistory)
        {
            this.tabLayout = layout;
        }

        #region CanPerform
        internal override bool CanPerform(object context)
        {
            return true;
        } 
        #endregion // CanPerform

        #region Perform
        internal override bool Perform(object context, out ActionHistory.ActionBase undoAction)
        {
            if (this.CanPerform(context))
            {
                // The undo action must be built before the assignment below so it captures the old
                // phase; reversing the two lines would make undo reapply the new phase.
                undoAction = new RibbonTabPhaseChangeAction(this.tabLayout, this.tabLayout.LayoutPhase, this.TabActionHistory);

                this.tabLayout.LayoutPhase = this.Phase;

                return true;
            }

            undoAction = null;
            return false;
        }
        #endregion // Perform
    }
    #endregion // RibbonTabPhaseChangeAction

    #region GroupPhaseChangeAction
    /// <summary>
    /// Changes a group layout's phase and remembers the tab widths that held after it ran, so a
    /// replay can restore them without measuring again.
    /// </summary>
    internal class GroupPhaseChangeAction : RibbonPhaseAction
    {
        private RibbonGroupLayoutItem layout;
        /// <summary>
        /// Set only on undo actions created by Perform; read back when this action is replayed with
        /// a context other than NewOperationContextId.
        /// </summary>
        private int extentAfter = -1;
        private int nextLargerExtent = -1;

        internal GroupPhaseChangeAction(RibbonGroupLayoutItem layout, RibbonLayoutPhase phase, RibbonTabResizeHistory actionHistory)
            : base(phase, actionHistory)
        {
            this.layout = layout;
        }
     
        internal RibbonGroupLayoutItem Layout
        {
            get { return this.layout; }
        }

        internal int ExtentAfter
        {
            get { return this.extentAfter; }
            set { this.extentAfter = value; }
        }

        internal int NextLargerExtent
        {
            get { return this.nextLargerExtent; }
            set { this.nextLargerExtent = value; }
        }

        /// <summary>
        /// Called by Perform before PerformAction and before the phase is set, so the snapshot
        /// holds the pre-change phase (and, in subclasses, the pre-change tool sizes).
        /// </summary>
        protected virtual GroupPhaseChangeAction CreateUndoAction(object context)
        {
            return new GroupPhaseChangeAction(this.layout, this.layout.LayoutPhase, this.TabActionHistory);
        }

        /// <summary>
        /// Picks the least invalidation needed for this.Phase, often based on previousPhase; the
        /// comparisons rely on the declaration order of RibbonLayoutPhase. Phases not listed in the
        /// second switch invalidate nothing.
        /// </summary>
        internal void InvalidateLayoutIfNecessary(RibbonLayoutPhase previousPhase, object actionContext)
        {
            // The exact type test means only a plain GroupPhaseChangeAction takes this early
            // return; subclasses always fall through to the switch below.
            if (actionContext == RibbonTabResizeHistory.NewOperationContextId && this.GetType()== typeof(GroupPhaseChangeAction))
            {
                switch (this.Phase)
                {
                    case RibbonLayoutPhase.CollapseRibbonGroup:
                    case RibbonLayoutPhase.RemovingToolCaptions:
                    case RibbonLayoutPhase.CollapsingExpandingLargeTools2:
                    case RibbonLayoutPhase.CollapsingExpandingGallery:
                    case RibbonLayoutPhase.CollapsingExpandingLargeTools:
                    case RibbonLayoutPhase.ReducingPreviewItems:
                    case RibbonLayoutPhase.IncreasingPreviewItems:
                        // Layout will be invalidated when the tools are increased/decreased so there
                        // is no need to invalidate here
                        return;
                }
            }

            switch (this.Phase)
            {
                case RibbonLayoutPhase.CollapsingExpandingGallery:
                case RibbonLayoutPhase.RemoveSeparators:
                    this.layout.InvalidateLayoutItems(false);
                    this.TabActionHistory.TabLayout.InvalidateLayout();
                    break;
                case RibbonLayoutPhase.ReduceRowCount:
                    if (this.layout.Group.LayoutDirection == RibbonGroupToolLayoutDirection.Horizontal)
                    {
                        this.layout.InvalidateLayoutItems(false);
                        this.TabActionHistory.TabLayout.InvalidateLayout();
                    }
                    else
                    {
                        // In a vertical group, a row-count change invalidates only when the group
                        // was in a phase declared before CollapsingExpandingGallery.
                        if (previousPhase < RibbonLayoutPhase.CollapsingExpandingGallery)
                        {
                            this.layout.InvalidateLayoutItems(false);
                            this.TabActionHistory.TabLayout.InvalidateLayout();
                        }
                    }

                    break;
                
                case RibbonLayoutPhase.RemovingToolCaptions:
                    this.layout.InvalidateLayoutItems(false);
                    this.TabActionHistory.TabLayout.InvalidateLayout();
                    break;

                case RibbonLayoutPhase.PreferredSize:
                case RibbonLayoutPhase.IncreasingPreviewItems:
                    this.layout.InvalidateLayout(true);
                    this.TabActionHistory.TabLayout.InvalidateLayout();
                    break;
                

                case RibbonLayoutPhase.CollapsingExpandingLargeTools:
                    // Coming from a phase declared before ReduceRowCount, the whole group layout
                    // is invalidated; otherwise only its items are. The tab layout is invalidated
                    // in both cases.
                    if (previousPhase < RibbonLayoutPhase.ReduceRowCount)
                        this.layout.InvalidateLayout(true);
                    else
                        this.layout.InvalidateLayoutItems(false);

                    this.TabActionHistory.TabLayout.InvalidateLayout();
                    break;
                
                case RibbonLayoutPhase.CollapsingExpandingLargeTools2:
                    this.layout.InvalidateLayoutItems(false);
                    this.TabActionHistory.TabLayout.InvalidateLayout();
                    break;
                
                case RibbonLayoutPhase.CollapseRibbonGroup:
                    // Collapsing only forces invalidation when the group had already reached
                    // RemovingToolCaptions or a later phase.
                    if (previousPhase >= RibbonLayoutPhase.RemovingToolCaptions)
                    {
                        this.layout.InvalidateLayoutItems(false);
                        this.TabActionHistory.TabLayout.InvalidateLayout();
                    }
                    break;

                case RibbonLayoutPhase.ReducingPreviewItems:
                    // Before MinimumSize only the items are invalidated; from MinimumSize on, the
                    // whole group layout is invalidated.
                    if (previousPhase < RibbonLayoutPhase.MinimumSize)
                    {
                        this.layout.InvalidateLayoutItems(false);
                    }
                    else
                    {
                        this.layout.InvalidateLayout(true);
                    }

                    this.TabActionHistory.TabLayout.InvalidateLayout();
                    break; ;
            }
        }

        protected virtual void PerformAction(object context)
        {
        }

        #region CanPerform
        internal override bool CanPerform(object context)
        {
            return true;
        } 
        #endregion // CanPerform

        #region Perform
        /// <summary>
        /// Returns true and an undo action whenever CanPerform allows; every override in this file
        /// always allows.
        /// </summary>
        internal override bool Perform(object context, out ActionHistory.ActionBase undoAction)
        {
            if (this.CanPerform(context))
            {
                // Saved before any change so InvalidateLayoutIfNecessary can compare against the
                // phase the group had before this action.
                RibbonLayoutPhase oldPhase = this.layout.LayoutPhase;

                GroupPhaseChangeAction undo = this.CreateUndoAction(context);
                undo.ExtentAfter = this.TabActionHistory.CurrentExtent;
                // Example: CurrentExtent 500 and NextLargerExtent -1 give the undo action
                // ExtentAfter 500 and NextLargerExtent 500.
                undo.NextLargerExtent = this.TabActionHistory.NextLargerExtent < 0  ? this.TabActionHistory.CurrentExtent : this.TabActionHistory.NextLargerExtent;
                undoAction = undo;

                // Subclass work runs before the phase is set, so tool sizes are in place when the
                // invalidation below is chosen.
                this.PerformAction(context);

                this.layout.LayoutPhase = this.Phase;
                this.InvalidateLayoutIfNecessary(oldPhase, context);

                int currentExtent;
                int nextLargerExtent;

                if ( context == RibbonTabResizeHistory.NewOperationContextId)
                {
                    // The tab's minimum width, measured after the change, becomes the new current
                    // extent.
                    int newExtent = ((ILayoutItem)this.TabActionHistory.TabLayout).MinimumSize.Width;

                    // Example: current 500, measured 420 gives current 420 and next larger
                    // max(420, 500) = 500. Measured 600 gives next larger 600. Measured 500 with
                    // NextLargerExtent -1 keeps next larger at max(-1, 500) = 500.
                    if (newExtent != this.TabActionHistory.CurrentExtent)
                    {
                        currentExtent = newExtent;
                        nextLargerExtent = Math.Max(newExtent, this.TabActionHistory.CurrentExtent);
                    }
                    else
                    {
                        currentExtent = newExtent;
                        nextLargerExtent = Math.Max(this.TabActionHistory.NextLargerExtent, newExtent);
                    }

                    // Save off the current and next larger extents so we can reapply them if 
                    // we go through the main enumeration. While we are in the enumeration
                    // need to use the extent and next larger extent to restore the values
                    // back to the layout or the layout will get totally-rebuilt each time 
                    // but the changes to the ribbon's size won't be remembered across those
                    // rebuilds of the layout.
                    if (undo.NextLargerExtent < nextLargerExtent)
                        undo.NextLargerExtent = nextLargerExtent;
                }
                else
                {
                    // Replay path: restores the widths recorded when this action was created as an
                    // undo action.
                    currentExtent = this.ExtentAfter;
                    nextLargerExtent = this.NextLargerExtent;
                }

                // Both widths are written back on every successful Perform, so the next action's
                // undo snapshot sees them.
                this.TabActionHistory.CurrentExtent = currentExtent;
                this.TabActionHistory.NextLargerExtent = nextLargerExtent;

                return true;
            }

            undoAction = null;
            return false;
        }

        public override string ToString()
        {
            return string.Format("Group phase change. Group='" + Layout.Group.ToString() + "' Phase=" + Phase.ToString());
        }
        #endregion // Perform

    } 
    #endregion // GroupPhaseChangeAction

    #region SingleToolSizeChangeAction
    /// <summary>
    /// Phase change that also sets one tool to a stored size; its undo restores the tool's previous
    /// size and the group's previous phase.
    /// </summary>
    internal class SingleToolSizeChangeAction : GroupPhaseChangeAction
    {
        private RibbonToolLayoutItem tool;
        private ToolBase.ToolSizeInfo size;

        internal SingleToolSizeChangeAction(RibbonToolLayoutItem tool, ToolBase.ToolSizeInfo size, RibbonGroupLayoutItem layout, RibbonLayoutPhase phase, RibbonTabResizeHistory actionHistory)
            : base(layout, phase, actionHistory)
        {
            this.tool = tool;
            this.size = size;
        }
    
        #region Base Overrides

        #region CanPerform
        internal override bool CanPerform(object context)
        {
            return true;
        }
        #endregion // CanPerform

        #region CreateUndoAction

        protected override GroupPhaseChangeAction CreateUndoAction(object context)
        {
            // Captures the tool's size and the group's phase before PerformAction changes them.
            return new SingleToolSizeChangeAction(tool, tool.Tool.CurrentToolSizeInfo, this.Layout, this.Layout.LayoutPhase, this.TabActionHistory);
        }

        #endregion // CreateUndoAction

        #region PerformAction

        protected override void PerformAction(object context)
        {
            // The guarded path is taken only for a new operation in the CollapsingExpandingGallery
            // phase; replays and other phases just apply the size.
            bool newPerformCodePath = false;
            if (context == RibbonTabResizeHistory.NewOperationContextId)
            {
                RibbonLayoutPhase phase = this.Phase;
                if (phase == RibbonLayoutPhase.CollapsingExpandingGallery)
                    newPerformCodePath = true;
            }

            if (!newPerformCodePath)
            {
                this.tool.Tool.SetCurrentToolSize(this.size);
                // Cached sizes are cleared after every size change so later measurements use the
                // new size.
                this.tool.ResetCachedSizes();
                return;
            }

            // The preferred width is read before the size change; it is the limit the new size is
            // checked against.
            Size toolPreferredSize = ((ILayoutItem)this.tool).PreferredSize;
            ToolBase.ToolSizeInfo originalSize = this.tool.Tool.CurrentToolSizeInfo;

            this.tool.Tool.SetCurrentToolSize(this.size);
            this.tool.ResetCachedSizes();

            // Example: preferred width 120, and the new size measures 140 wide, so the original
            // size is put back. At 120 or less the new size stays. The undo action still records
            // the original size either way.
            if(this.tool.Tool.CalculateLogicalSizeOfToolInstance().Width > toolPreferredSize.Width)
            {
                this.tool.Tool.SetCurrentToolSize(originalSize);
                this.tool.ResetCachedSizes();
                
            }
        }

        public override string ToString()
        {
            return string.Format("Single Tool Size Change. Tool='" + this.tool.ToString() + "' Phase=" + Phase.ToString());
        }
        #endregion // PerformAction

        #endregion // Base Overrides

    } 
    #endregion // SingleToolSizeChangeAction

    #region MultiToolSizeChangeAction
    /// <summary>
    /// Phase change that sets several tools at once; sizes[i] belongs to tools[i].
    /// </summary>
    internal class MultiToolSizeChangeAction : GroupPhaseChangeAction
    {
        private RibbonToolLayoutItem[] tools;
        private ToolBase.ToolSizeInfo[] sizes;

        internal MultiToolSizeChangeAction(RibbonToolLayoutItem[] tools, ToolBase.ToolSizeInfo[] sizes, RibbonGroupLayoutItem layout, RibbonLayoutPhase phase, RibbonTabResizeHistory actionHistory)
            : base(layout, phase, actionHistory)
        {
            this.tools = tools;
            this.sizes = sizes;
        }

        #region Base Overrides

        #region CanPerform
        internal override bool CanPerform(object context)
        {
            return true;
        }
        #endregion // CanPerform

        #region CreateUndoAction

        protected override GroupPhaseChangeAction CreateUndoAction(object context)
        {
            // The loop runs over sizes, so tools must have at least as many entries as sizes or
            // indexing throws.
            ToolBase.ToolSizeInfo[] sizesToUse = new ToolBase.ToolSizeInfo[this.sizes.Length];

            for (int i = 0; i < sizesToUse.Length; i++)
            {
                sizesToUse[i] = this.tools[i].Tool.CurrentToolSizeInfo;
            }

            return new MultiToolSizeChangeAction(this.tools, sizesToUse, this.Layout, this.Layout.LayoutPhase, this.TabActionHistory);
        }

        #endregion // CreateUndoAction

        #region PerformAction

        protected override void PerformAction(object context)
        {
            for (int i = 0; i < this.sizes.Length; i++)
            {
                RibbonToolLayoutItem tool = this.tools[i];
                tool.Tool.SetCurrentToolSize(this.sizes[i]);

                // If the cached layout item is no longer in the group, the loop searches the
                // group's items, and one level into container items, for an item showing the same
                // Tool, and resets that item's cached sizes.
                if ( this.Layout.Items.Contains(tool))
                {
                    // The tool associated with the RibbonToolLayoutItem could have changed since we cached
                    // the sizes (i.e. switch a ControlContainerTool to ButtonTool).
                    tool.ResetCachedSizes();
                }
                else
                {
                    foreach (ILayoutItem item in this.Layout.Items)
                    {
                        if (item is RibbonToolLayoutItem)
                        {
                            RibbonToolLayoutItem otherToolLayout = (RibbonToolLayoutItem)item;

                            if (otherToolLayout.Tool != tool.Tool)
                                continue;

                            // The tool associated with the RibbonToolLayoutItem could have changed since we cached
                            // the sizes (i.e. switch a ControlContainerTool to ButtonTool).
                            otherToolLayout.ResetCachedSizes();
                            // Stops the whole search at the first top-level match.
                            break;
                        }
                        else if (item is RibbonContainerLayoutItem)
                        {
                            RibbonContainerLayoutItem containerLayout = (RibbonContainerLayoutItem)item;

                            foreach (ILayoutItem item2 in containerLayout.Items)
                            {
                                RibbonToolLayoutItem otherToolLayout = item2 as RibbonToolLayoutItem;

                                if (otherToolLayout != null && otherToolLayout.Tool == tool.Tool)
                                {
                                    // The tool associated with the RibbonToolLayoutItem could have changed since we cached
                                    // the sizes (i.e. switch a ControlContainerTool to ButtonTool).
                                    otherToolLayout.ResetCachedSizes();
                                    // Leaves only the container's loop; the outer loop goes on to
                                    // the group's remaining items.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        public override string ToString()
        {
            return string.Format("Multi Tool Size Change. Tool Count='" + this.tools.Length.ToString() + "' Phase=" + Phase.ToString());
        } 
        #endregion // PerformAction

        #endregion // Base Overrides

        /// <summary>
        /// Exposed so CollapsedGroupChangeAction can build its undo snapshot and apply sizes from
        /// the same arrays.
        /// </summary>
        protected RibbonToolLayoutItem[] Tools { get { return this.tools; } }
        protected ToolBase.ToolSizeInfo[] Sizes { get { return this.sizes; } }
    } 
    #endregion // MultiToolSizeChangeAction

    #region CollapsedGroupChangeAction
    /// <summary>
    /// Like MultiToolSizeChangeAction, but also sets the group's collapsed state and, when
    /// collapsing, hides the group's contained controls.
    /// </summary>
    internal class CollapsedGroupChangeAction : MultiToolSizeChangeAction
    {
        private bool isCollapsed;

        internal CollapsedGroupChangeAction(RibbonToolLayoutItem[] tools, ToolBase.ToolSizeInfo[] sizes, RibbonGroupLayoutItem layout, RibbonLayoutPhase phase, RibbonTabResizeHistory actionHistory, bool isCollapsed)
            : base(tools, sizes, layout, phase, actionHistory)
        {
            this.isCollapsed = isCollapsed;
        }

        #region Base Overrides

        #region CanPerform
        internal override bool CanPerform(object context)
        {
            return true;
        }
        #endregion // CanPerform

        #region CreateUndoAction

        protected override GroupPhaseChangeAction CreateUndoAction(object context)
        {
            ToolBase.ToolSizeInfo[] sizesToUse = new ToolBase.ToolSizeInfo[this.Sizes.Length];

            for (int i = 0; i < sizesToUse.Length; i++)
            {
                sizesToUse[i] = this.Tools[i].Tool.CurrentToolSizeInfo;
            }

            // The undo action records the group's current collapsed state along with the current
            // tool sizes and phase.
            return new CollapsedGroupChangeAction(this.Tools, sizesToUse, this.Layout, this.Layout.LayoutPhase, this.TabActionHistory, this.Layout.IsCollapsed);
        }

        #endregion // CreateUndoAction

        #region PerformAction

        /// <summary>
        /// Applies each size to the tool it was stored with and resets that item directly, without
        /// the group search that MultiToolSizeChangeAction does.
        /// </summary>
        protected override void PerformAction(object context)
        {
            // As in the base class, tools must have at least as many entries as Sizes.
            for (int i = 0; i < this.Sizes.Length; i++)
            {
                this.Tools[i].Tool.SetCurrentToolSize(this.Sizes[i]);
                this.Tools[i].ResetCachedSizes();
            }

            // Only set the collapsed flag of the group if we aren't dealing with a 
            // contextual tab's group. The the main layout will figure out if the 
            // group is collapsed or not
            if ( !this.isCollapsed || this.Layout == this.Layout.Group.Layout)
                this.Layout.SetIsCollapsed(this.isCollapsed);

            // Hide any layoutattached controls if the group is collapsed
            if (this.isCollapsed && !this.Layout.Group.IsGroupPopupOpen)
                this.Layout.Group.HideContainedControls();
        }

        /// <summary>
        /// Debug text naming the tool count and target phase.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Collapse Group Size Change. Tool Count='" + this.Tools.Length.ToString() + "' Phase=" + Phase.ToString());
        }
        #endregion // PerformAction

        #endregion // Base Overrides
    } 
    #endregion // CollapsedGroupChangeAction
}
