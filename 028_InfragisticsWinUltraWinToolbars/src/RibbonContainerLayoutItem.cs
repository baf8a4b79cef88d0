/*
 * Lays out a tree of ribbon layout items with a GridBagLayoutManager and turns the result into UI
 * elements. A layout pass starts at LayoutContainer, which stores the target rectangle, parent
 * element, reusable old elements and clip rectangle in fields. The manager then calls PositionItem
 * back for each child, which records its position and then reuses or creates an element, or
 * recurses into a nested container. CalculateItemPositions runs a lighter pass through the
 * PositionLayoutContainer singleton that only records LastPosition values. The navigation searches
 * (FindClosestLayoutItem, GetNextToolLayoutItem, GetPrevToolLayoutItem) read those stored
 * positions, so they reflect whichever pass ran last. The child list is rebuilt lazily:
 * InvalidateLayoutItems sets a dirty flag, and the next read of the LayoutManager property runs
 * InitializeLayoutItems.
 */
using System;
using System.Drawing;
using Infragistics.Win.Layout;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars.Design;
using Infragistics.Win.UltraWinStatusBar;
using Orientation = System.Windows.Forms.Orientation;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Plays two roles: it is a layout item inside its parent's manager through the base class, and
    /// it is the ILayoutContainer that its own manager calls back during a pass.
    /// </summary>
    internal class RibbonContainerLayoutItem : RibbonLayoutItemBase, ILayoutContainer
    {
        /// <summary>
        /// Created in the constructor, and again on demand by the LayoutManager property if it is
        /// null; Add and Clear do nothing while it is null.
        /// </summary>
        private GridBagLayoutManager layoutManager;

        /// <summary>
        /// Starts true so that the first read of LayoutManager calls InitializeLayoutItems;
        /// VerifyLayoutItems clears it and InvalidateLayoutItems sets it again.
        /// </summary>
        private bool areItemsDirty = true;
        /// <summary>
        /// This field and the next three are set by LayoutContainer and read by the
        /// ILayoutContainer callbacks during that same pass, so they only hold the inputs of the
        /// most recent pass.
        /// </summary>
        private Rectangle layoutRect;
        private UIElement layoutElement;
        private ArrayList layoutOldElements;
        private Rectangle layoutClipRect;
        private Orientation layoutOrientation;
        /// <summary>
        /// -1 marks the value as unset; ResetReduceLargeToolsLastStartIndex restores -1 here and in
        /// every nested container.
        /// </summary>
        private int reduceLargeToolsLastStartIndex = -1;
		
		internal RibbonContainerLayoutItem(Orientation layoutOrientation)
        {
			// CreateLayoutManager is virtual and runs here, before any derived constructor body,
			// so an override cannot rely on fields that a derived constructor assigns.
			this.layoutManager = CreateLayoutManager();
			this.layoutOrientation = layoutOrientation;
        }

        #region Private\Internal Properties

        internal bool AreLayoutItemsDirty { get { return this.areItemsDirty; } }

		/// <summary>
		/// Gets the size of the <see cref="RibbonContainerLayoutItem"/>.
		/// </summary>
		protected virtual Rectangle Bounds { get { return new Rectangle(0, 0, int.MaxValue, int.MaxValue); } }

        /// <summary>
        /// Returns the column widths of the layout manager.
        /// </summary>
        protected internal int[] ColumnWidths { get { return this.LayoutManager.ColumnWidths; } }

        /// <summary>
        /// Returns the layoutmanager items
        /// </summary>
        protected internal LayoutItemsCollection Items { get { return this.layoutManager.LayoutItems; } }

		/// <summary>
		/// Gets the <see cref="GridBagLayoutManager"/> that manages this item.
		/// </summary>
		private GridBagLayoutManager LayoutManager
		{
			// Reading this property recreates a missing manager and then brings the child list up
			// to date. Callers that go through it (ColumnWidths, the size properties, both kinds
			// of layout pass) see initialized items, while code that uses the field or the Items
			// property directly skips that step.
			get
			{
				if (this.layoutManager == null)
					this.layoutManager = this.CreateLayoutManager();

                this.VerifyLayoutItems();

				return this.layoutManager;
			}
		}

		/// <summary>
		/// Gets the orientation of this item
		/// </summary>
		internal Orientation LayoutOrientation
		{
			get { return this.layoutOrientation; }
			
		}

        internal int ReduceLargeToolsLastStartIndex { get { return this.reduceLargeToolsLastStartIndex; } set { this.reduceLargeToolsLastStartIndex = value; } }

        #endregion // Private\Internal Properties

        #region Private\Internal Methods

        protected internal void Add(RibbonLayoutItemBase layoutItem)
        {
            // Registers the child with the constraint it carries; nothing is added if the manager
            // is null.
            if (this.layoutManager != null)
                this.layoutManager.LayoutItems.Add(layoutItem, layoutItem.Constraint);
        }

        /// <summary>
        /// Walks the tree depth first and maps each tool to its tool layout item, clearing that
        /// item's size adjustment on the way. Hashtable.Add throws ArgumentException on a duplicate
        /// key, so a tool that appears twice in the tree, or is already in the table, stops the
        /// walk. Items that are neither tools nor containers are skipped.
        /// </summary>
        internal virtual void AddLayoutItems(Hashtable layoutItems)
        {
            LayoutItemsCollection items = this.Items;

            for (int i = 0, count = items.Count; i < count; i++)
            {
                ILayoutItem layoutItemIUnknown = items[i];

                if (layoutItemIUnknown is RibbonToolLayoutItem)
                {
                    RibbonToolLayoutItem layoutItem = (RibbonToolLayoutItem)layoutItemIUnknown;

                    layoutItem.SizeAdjustment = System.Drawing.Size.Empty;

                    layoutItems.Add(layoutItem.Tool, layoutItemIUnknown);
                }
                else if (layoutItemIUnknown is RibbonContainerLayoutItem)
                {
                    ((RibbonContainerLayoutItem)layoutItemIUnknown).AddLayoutItems(layoutItems);
                }
            }
        }

        internal void CalculateItemPositions()
        {
            // Fills LastPosition for every child and every nested non-group container without
            // building any elements. The bounds come from this item's own LastPosition through
            // GetContentRect, so that position must be set before calling.
            this.LayoutManager.LayoutContainer(PositionLayoutContainer.Instance, this);
        }

        protected internal void Clear()
        {
            // Removes the children only; the dirty flag is left unchanged, so this does not
            // schedule InitializeLayoutItems.
            if (this.layoutManager != null)
                this.layoutManager.LayoutItems.Clear();
        }

		/// <summary>
		/// Creates and returns a <see cref="GridBagLayoutManager"/> that will be used to layout the <see cref="ILayoutItem"/>
		/// items that are managed by this object.
		/// </summary>
		/// <returns>The <see cref="GridBagLayoutManager"/> to use when laying out the <see cref="Items"/>.</returns>
		/// <seealso cref="LayoutManager"/>
		protected virtual GridBagLayoutManager CreateLayoutManager() 
		{
			GridBagLayoutManager layoutManager = new GridBagLayoutManager();

            // Have the container's height/width auto expand to accommodate
            // all child elements.
            layoutManager.ExpandToFitWidth = true;
            layoutManager.ExpandToFitHeight = true;
			
			return layoutManager;
		}

        internal RibbonToolLayoutItem FindClosestToolLayoutItem(RibbonToolLayoutItem startingItem, RibbonLayoutItemDirection direction, bool requireSelectable, bool wrap)
        {
            // Searches from the tool's last position; the starting tool is also the one item
            // excluded from the result.
            return (RibbonToolLayoutItem)this.FindClosestLayoutItem(startingItem, typeof(RibbonToolLayoutItem), direction, requireSelectable, wrap);
        }

        internal RibbonToolLayoutItem FindClosestToolLayoutItem(RibbonToolLayoutItem itemToExclude, Rectangle startingRect, RibbonLayoutItemDirection direction, bool requireSelectable)
        {
            // Searches from an arbitrary rectangle instead of an item's position, and never wraps.
            return (RibbonToolLayoutItem)this.FindClosestLayoutItem(itemToExclude, typeof(RibbonToolLayoutItem), startingRect, direction, requireSelectable);
        }

        /// <summary>
        /// Returns the closest tool layout item providing an adjacent position from the starting one in the direction specified.
        /// </summary>
        /// <param name="startingItem"></param>
        /// <param name="requiredLayoutItemType"></param>
        /// <param name="direction"></param>
        /// <param name="requireSelectable"></param>
        /// <param name="wrap"></param>
        /// <returns></returns>
        internal RibbonLayoutItemBase FindClosestLayoutItem(RibbonLayoutItemBase startingItem, Type requiredLayoutItemType, RibbonLayoutItemDirection direction, bool requireSelectable, bool wrap)
        {
            Rectangle rect;

            if (startingItem != null)
                rect = startingItem.LastPosition;
            else
            {
                // With no starting item, the search begins from a one-pixel strip just outside the
                // container, on the side opposite the direction, so every child lies in that
                // direction. Example: for container (0,0,100,50) searched Above, the strip is
                // (0,50,100,1), and any child whose Top is less than 50 and that overlaps 0..100
                // horizontally qualifies.
                rect = this.LastPosition;

                switch (direction)
                {
                    case RibbonLayoutItemDirection.Above:
                        rect = new Rectangle(rect.Left, rect.Bottom, rect.Width, 1);
                        break;
                    case RibbonLayoutItemDirection.Below:
                        rect = new Rectangle(rect.Left, rect.Top - 1, rect.Width, 1);
                        break;
                    case RibbonLayoutItemDirection.Left:
                        rect = new Rectangle(rect.Right, rect.Top, 1, rect.Height);
                        break;
                    case RibbonLayoutItemDirection.Right:
                        rect = new Rectangle(rect.Left - 1, rect.Top, 1, rect.Height);
                        break;
                }
            }

            RibbonLayoutItemBase layoutItem = this.FindClosestLayoutItem(startingItem, requiredLayoutItemType, rect, direction, requireSelectable);

            // Wrapping only applies when a starting item was given and nothing was found. The
            // strip moves to the far edge of the container but keeps the item's extent on the
            // other axis, so the search restarts from the opposite side in the same column or row.
            // Example: item (20,5,30,10) moving Above in container (0,0,100,50) becomes
            // (20,50,30,1).
            if (startingItem != null && layoutItem == null && wrap)
            {
                Rectangle containerRect = this.LastPosition;

                switch (direction)
                {
                    case RibbonLayoutItemDirection.Above:
                        rect.Y = containerRect.Bottom;
                        rect.Height = 1;
                        break;
                    case RibbonLayoutItemDirection.Below:
                        rect.Y = containerRect.Top - 1;
                        rect.Height = 1;
                        break;
                    case RibbonLayoutItemDirection.Left:
                        rect.X = containerRect.Right;
                        rect.Width = 1;
                        break;
                    case RibbonLayoutItemDirection.Right:
                        rect.X = containerRect.Left - 1;
                        rect.Width = 1;
                        break;
                }

                layoutItem = this.FindClosestLayoutItem(startingItem, requiredLayoutItemType, rect, direction, requireSelectable);
            }

            return layoutItem;
        }

        /// <summary>
        /// Scans the direct children and keeps the best candidate. A child of the required type, or
        /// any child when the type is null, is a candidate if it is visible, selectable when that
        /// is required, lies in the direction and overlaps the starting rectangle on the other
        /// axis. A non-matching container is searched recursively and its best result competes
        /// here; a matching container is judged as a whole and not searched into.
        /// </summary>
        internal RibbonLayoutItemBase FindClosestLayoutItem(RibbonLayoutItemBase itemToExclude, Type requiredLayoutItemType, Rectangle startingRect, RibbonLayoutItemDirection direction, bool requireSelectable)
        {
            RibbonLayoutItemBase closestLayoutItem = null;

            for (int i = 0, count = this.Items.Count; i < count; i++)
            {
                RibbonLayoutItemBase layoutItem = this.Items[i] as RibbonLayoutItemBase;
                if (layoutItem == null)
                    continue;

                // The excluded item is never a candidate, and because it is dropped here it is not
                // searched into either.
                if (layoutItem == itemToExclude)
                    layoutItem = null;
                else if (requiredLayoutItemType == null ||
                    requiredLayoutItemType.IsAssignableFrom(layoutItem.GetType()))
                {
                    bool 
                    validItem = true;
                    // Only tool items are tested for selectability; every other matching item
                    // passes this check.
                    if (requireSelectable)
                    {
                        RibbonToolLayoutItem toolLayoutItem = layoutItem as RibbonToolLayoutItem;
                        if (toolLayoutItem != null)
                            validItem = toolLayoutItem.Tool.EnabledResolved && toolLayoutItem.Tool.CanActivate;
                    }

                    // Hidden items are rejected whatever their type, after the selectability test.
                    if (validItem && !((ILayoutItem)layoutItem).IsVisible)
                        validItem = false;

                    if (validItem)
                    {
                        Rectangle layoutItemRect = layoutItem.LastPosition;

                        // make sure the layout item is in the right direction and also 
                        // intersects with the starting rect in the perpendicular direction
                        switch (direction)
                        {
                            // Above needs a Top strictly less than the start's Top. Below compares
                            // Bottoms, Left compares Lefts and Right compares Rights in the same
                            // strict way, so an item that shares the start's edge on that side is
                            // not in the direction.
                            case RibbonLayoutItemDirection.Above:
                                validItem = layoutItemRect.Top < startingRect.Top &&
                                    RectangleIntersectsWith(layoutItemRect, startingRect, Orientation.Horizontal);
                                break;

                            case RibbonLayoutItemDirection.Below:
                                validItem = layoutItemRect.Bottom > startingRect.Bottom &&
                                    RectangleIntersectsWith(layoutItemRect, startingRect, Orientation.Horizontal);
                                break;

                            case RibbonLayoutItemDirection.Left:
                                validItem = layoutItemRect.Left < startingRect.Left &&
                                    RectangleIntersectsWith(layoutItemRect, startingRect, Orientation.Vertical);
                                break;

                            case RibbonLayoutItemDirection.Right:
                                validItem = layoutItemRect.Right > startingRect.Right &&
                                    RectangleIntersectsWith(layoutItemRect, startingRect, Orientation.Vertical);
                                break;
                        }
                    }

                    if (!validItem)
                        layoutItem = null;
                }
                else if (layoutItem is RibbonContainerLayoutItem)
                    layoutItem = ((RibbonContainerLayoutItem)layoutItem).FindClosestLayoutItem(itemToExclude, requiredLayoutItemType, startingRect, direction, requireSelectable);
                else
                    layoutItem = null;

                if (layoutItem != null)
                {
                    // The first valid candidate is kept without any comparison.
                    if (closestLayoutItem == null)
                    {
                        closestLayoutItem = layoutItem;
                        continue;
                    }

                    Rectangle closestLayoutItemRect = closestLayoutItem.LastPosition;
                    Rectangle layoutItemRect = layoutItem.LastPosition;

                    bool replaceCurrentLayoutItem = false;

                    // if the bottom (for up movements) of the candidate layout item is closer to the starting rect then use it.
                    // same if top (for down movements) left (for left movements) or right.
                    bool sameDistance = false;
                    bool samePerpendicularDistance = false;
                    // The nearer candidate is the one whose facing edge is closest: the larger
                    // Bottom for Above, the smaller Top for Below, the larger Left for Left and
                    // the smaller Left for Right. Equal values fall through to the tie-break
                    // below.
                    switch (direction)
                    {
                        case RibbonLayoutItemDirection.Above:
                            // first compare the closer one
                            if (closestLayoutItemRect.Bottom < layoutItemRect.Bottom)
                                replaceCurrentLayoutItem = true;
                            else if (closestLayoutItemRect.Bottom == layoutItemRect.Bottom)
                                sameDistance = true;

                            break;

                        case RibbonLayoutItemDirection.Below:
                            // first compare the closer one
                            if (closestLayoutItemRect.Top > layoutItemRect.Top)
                                replaceCurrentLayoutItem = true;
                            else if (closestLayoutItemRect.Top == layoutItemRect.Top)
                                sameDistance = true;
                            break;

                        case RibbonLayoutItemDirection.Left:
                            // first compare the closer one
                            if (closestLayoutItemRect.Left < layoutItemRect.Left)
                                replaceCurrentLayoutItem = true;
                            else if (closestLayoutItemRect.Left == layoutItemRect.Left)
                                samePerpendicularDistance = true;
                            break;

                        case RibbonLayoutItemDirection.Right:
                            // first compare the closer one
                            if (closestLayoutItemRect.Left > layoutItemRect.Left)
                                replaceCurrentLayoutItem = true;
                            else if (closestLayoutItemRect.Left == layoutItemRect.Left)
                                samePerpendicularDistance = true;
                            break;
                    }

                    // Ties go to the candidate whose nearer edge is closer to the start's centre
                    // on the other axis. The comparison is strict, so on a further tie the
                    // earlier-found item stays. Example: a start with X=10 and Width=20 has centre
                    // 20. A candidate spanning 0..15 scores min(20, 6) = 6 and one spanning 18..40
                    // scores min(2, 19) = 2, so the second wins.
                    if (!replaceCurrentLayoutItem)
                    {
                        // check if distance is the same
                        if (sameDistance)
                        {
                            // compare also the starting rect position to see who's overlaping the most
                            int startingCenterX = startingRect.Left + ((int)((float)startingRect.Width / 2));

                            int layoutItemDistX = Math.Min( Math.Abs(layoutItemRect.Left - startingCenterX),
                                                    Math.Abs(layoutItemRect.Right - 1 - startingCenterX));

                            int closestLayoutItemDistX = Math.Min(Math.Abs(closestLayoutItemRect.Left - startingCenterX),
                                                    Math.Abs(closestLayoutItemRect.Right - 1 - startingCenterX));

                            replaceCurrentLayoutItem = layoutItemDistX < closestLayoutItemDistX;
                        }
                        else if (samePerpendicularDistance)
                        {
                            // compare also the starting rect position to see who's overlaping the most
                            int startingCenterY = startingRect.Top + ((int)((float)startingRect.Height / 2));

                            int layoutItemDistY = Math.Min(Math.Abs(layoutItemRect.Top - startingCenterY),
                                                    Math.Abs(layoutItemRect.Bottom - 1 - startingCenterY));

                            int closestLayoutItemDistY = Math.Min(Math.Abs(closestLayoutItemRect.Top - startingCenterY),
                                                    Math.Abs(closestLayoutItemRect.Bottom - 1 - startingCenterY));

                            replaceCurrentLayoutItem = layoutItemDistY < closestLayoutItemDistY;
                        }
                    }

                    if (replaceCurrentLayoutItem)
                        closestLayoutItem = layoutItem;
                }
            }

            return closestLayoutItem;
        }

        internal RibbonToolLayoutItem FindToolLayoutItem(ToolBase tool)
        {
            return this.FindToolLayoutItem(tool, null);
        }

        /// <summary>
        /// Depth-first search for the layout item of a given tool. When a queue is supplied, each
        /// container on the path enqueues itself as the recursion returns, so the innermost
        /// container comes first and this one last. Every child must be a RibbonLayoutItemBase, or
        /// the cast throws.
        /// </summary>
        internal RibbonToolLayoutItem FindToolLayoutItem(ToolBase tool, Queue parentQueue)
        {
            for (int i = 0, count = this.Items.Count; i < count; i++)
            {
                RibbonLayoutItemBase layoutItemIUnknown = (RibbonLayoutItemBase)this.Items[i];

                RibbonToolLayoutItem layoutItem;
                if (layoutItemIUnknown is RibbonContainerLayoutItem)
                    layoutItem = ((RibbonContainerLayoutItem)layoutItemIUnknown).FindToolLayoutItem(tool, parentQueue);
                else
                    layoutItem = layoutItemIUnknown as RibbonToolLayoutItem;

                // A nested container's result is checked again at this level, and that check is
                // what lets each level of the path add itself to the queue.
                if (layoutItem != null && tool == layoutItem.Tool)
                {
                    if (parentQueue != null)
                        parentQueue.Enqueue(this);

                    return layoutItem;
                }
            }

            return null;
        }

        /// <summary>
        /// Derived containers can return a smaller rectangle for their children to be laid out in;
        /// PositionLayoutContainer.GetBounds uses this.
        /// </summary>
        internal virtual Rectangle GetContentRect(Rectangle rect)
        {
            // By default return the content rect to be the same as the element rect.
            return rect;
        }

        internal RibbonToolLayoutItem GetNextToolLayoutItem(RibbonToolLayoutItem startingItem, bool requireSelectable, bool requireVisible)
        {
            return this.GetToolLayoutItemHelper(ref startingItem, requireSelectable, requireVisible, true);
        }

        internal RibbonToolLayoutItem GetPrevToolLayoutItem(RibbonToolLayoutItem startingItem, bool requireSelectable, bool requireVisible)
        {
            return this.GetToolLayoutItemHelper(ref startingItem, requireSelectable, requireVisible, false);
        }

        /// <summary>
        /// Walks the tree in order, or in reverse, and returns the first tool item after the
        /// starting one that passes the filters. The starting item is passed by reference through
        /// the recursion: once it is met it becomes null, and from then on every later item in any
        /// container qualifies. With a null start the first passing item is returned; if the start
        /// is not in the tree, null is returned.
        /// </summary>
        private RibbonToolLayoutItem GetToolLayoutItemHelper(ref RibbonToolLayoutItem startingItem, bool requireSelectable, bool requireVisible, bool forward)
        {
            LayoutItemsCollection items = this.Items;
            // A backward walk runs from Count - 1 down to 0. An empty list makes start equal end
            // in both directions, so the loop is skipped.
            int iStart = forward ? 0 : items.Count - 1;
            int iEnd = forward ? items.Count : -1;
            int increment = forward ? 1 : -1;

            for (; iStart != iEnd; iStart += increment)
            {
                ILayoutItem layoutItemIUnknown = items[iStart];
                RibbonToolLayoutItem layoutItem = layoutItemIUnknown as RibbonToolLayoutItem;
                // A nested container continues the same walk with the shared starting item and
                // hands back its first match, or null.
                if (layoutItemIUnknown is RibbonContainerLayoutItem)
                    layoutItem = ((RibbonContainerLayoutItem)layoutItemIUnknown).GetToolLayoutItemHelper(ref startingItem, requireSelectable, requireVisible, forward);

                if (layoutItem == null)
                    continue;

                if (layoutItem == startingItem)
                {
                    startingItem = null;
                    continue;
                }

                // Items before the starting item are skipped.
                if (startingItem != null)
                    continue;

                if (requireVisible && !((ILayoutItem)layoutItem).IsVisible)
                    continue;

                if (requireSelectable && !layoutItem.Tool.EnabledResolved)
                    continue;

                if (requireSelectable && !layoutItem.Tool.CanActivate)
                    continue;

                return layoutItem;
            }

            return null;
        }

        public void InvalidateLayoutItems()
        {
            this.InvalidateLayoutItems(true);
        }

        /// <summary>
        /// Marks the child list for rebuilding on the next LayoutManager read and drops this
        /// manager's cached layout; nested managers keep theirs. By default the reduce index is
        /// also reset in the whole subtree.
        /// </summary>
        public void InvalidateLayoutItems(bool resetReduceLargeToolsLastStartIndex)
        {
            this.areItemsDirty = true;
            this.InvalidateLayout();

            if (resetReduceLargeToolsLastStartIndex)
            {
                this.ResetReduceLargeToolsLastStartIndex();
            }
        }

        public void InvalidateLayout()
        {
            this.InvalidateLayout(false);
        }

        /// <summary>
        /// Only nested containers are recursed into, and this manager is left alone if it was never
        /// created.
        /// </summary>
        public void InvalidateLayout(bool recursive)
        {
            if (this.layoutManager != null)
                this.layoutManager.InvalidateLayout();

            if (recursive)
            {
                for (int i = 0, count = this.Items.Count; i < count; i++)
                {
                    RibbonContainerLayoutItem containerLayoutItem = this.Items[i] as RibbonContainerLayoutItem;

                    if (containerLayoutItem != null)
                        containerLayoutItem.InvalidateLayout(true);
                }
            }
        }

        /// <summary>
        /// Hook for derived classes to rebuild Items. VerifyLayoutItems calls it once per
        /// invalidation after clearing the dirty flag, so reading LayoutManager from an override
        /// does not re-enter it.
        /// </summary>
        protected virtual void InitializeLayoutItems()
        {
        }

        /// <summary>
        /// Stores the pass inputs in fields before starting, because the manager reports each child
        /// through ILayoutContainer.PositionItem with a null context. The clip rectangle is read
        /// from the element at this point, so later changes to it do not affect this pass.
        /// </summary>
        internal virtual void LayoutContainer(Rectangle layoutRect, UIElement layoutElement, ArrayList oldElements)
        {
            this.layoutRect = layoutRect;
            this.layoutElement = layoutElement;
            this.layoutOldElements = oldElements;
            this.layoutClipRect = layoutElement.ClipRect;

            this.LayoutManager.LayoutContainer(this, null);
        }

        /// <summary>
        /// Tests overlap on one axis only. rect1 is a copy, and moving it onto rect2's Y
        /// (Horizontal) or X (Vertical) leaves only the other axis to decide.
        /// Rectangle.IntersectsWith needs a real overlap, so edges that only touch do not count.
        /// Example: (0,0,10,5) and (10,20,5,5) with Horizontal give X ranges 0..10 and 10..15,
        /// which only touch, so the result is false.
        /// </summary>
        internal static bool RectangleIntersectsWith(Rectangle rect1, Rectangle rect2, Orientation orientation)
        {
            if (orientation == Orientation.Horizontal)
                rect1.Y = rect2.Y;
            else
                rect1.X = rect2.X;

            return rect1.IntersectsWith(rect2);
        }

        internal void ResetReduceLargeToolsLastStartIndex()
        {
            this.reduceLargeToolsLastStartIndex = -1;

            foreach (ILayoutItem item in this.Items)
            {
                RibbonContainerLayoutItem containerLayoutItem = item as RibbonContainerLayoutItem;

                if (containerLayoutItem != null)
                    containerLayoutItem.ResetReduceLargeToolsLastStartIndex();
            }
        }

        internal void VerifyLayoutItems()
        {
            // The flag is cleared before the hook is called, so the hook runs at most once per
            // invalidation.
            if (this.areItemsDirty)
            {
                this.areItemsDirty = false;

                this.InitializeLayoutItems();
            }
        }


        #endregion // Private\Internal Methods

        #region Base Overrides

        #region MinimumSize

        protected override System.Drawing.Size MinimumSize
        {
            // Reads through LayoutManager so that pending items are initialized first; Bounds
            // passes an int.MaxValue size, so the items alone decide the result.
            get { return LayoutContainerCalcSize.CalcMinimumSize(this.LayoutManager, this.Bounds); }
        }

        #endregion //MinimumSize

        #region PreferredSize

        protected override System.Drawing.Size PreferredSize
        {
            get { return LayoutContainerCalcSize.CalcPreferredSize(this.LayoutManager, this.Bounds); }
        }

        #endregion //PreferredSize

        #region ResetCachedSizes

        protected internal override void ResetCachedSizes()
        {
            // Forwards the reset to each direct child that is a ribbon layout item; nested
            // containers pass it further down.
            for (int i = 0, count = this.Items.Count; i < count; i++)
            {
                RibbonLayoutItemBase layoutItem = this.Items[i] as RibbonLayoutItemBase;
                
                if ( layoutItem != null )
                    layoutItem.ResetCachedSizes();
            }
        }

        #endregion // ResetCachedSizes

        #endregion // Base Overrides

        #region ILayoutContainer Interface Implementation

        Rectangle ILayoutContainer.GetBounds(Object containerContext)
        {
            // Returns the rectangle stored by the latest LayoutContainer call.
            return this.layoutRect;
        }
        #region PositionItem

        void ILayoutContainer.PositionItem(ILayoutItem item, Rectangle rect, Object containerContext)
        {
            // In a button group made only of buttons, every child except the last is widened by
            // one pixel, so each overlaps its right-hand neighbour by one pixel. The last child is
            // found by comparing with the final entry in Items.
            if (this is ButtonGroupLayoutItem)
            {
                ButtonGroupLayoutItem buttonGrpLayoutItem = (ButtonGroupLayoutItem)this;

                if (buttonGrpLayoutItem.HasOnlyButtons && item != this.Items[this.Items.Count - 1])
                    rect.Width++;
            }

            // The position is stored before the clip test, so items out of view still have a
            // LastPosition for the navigation searches.
            if (item is RibbonLayoutItemBase)
                ((RibbonLayoutItemBase)item).LastPosition = rect;


            // Items outside the clip rectangle get no element. A group item is told it is out of
            // view, and nothing else happens for that item.
            if (!this.layoutClipRect.IntersectsWith(rect))
            {
                RibbonGroupLayoutItem groupLayoutItem = item as RibbonGroupLayoutItem;

                if (groupLayoutItem != null)
                    groupLayoutItem.OnLayoutItemOutOfView();

                return;
            }

            // The order of these branches matters. The group and button-group types are themselves
            // RibbonContainerLayoutItem subclasses, and testing them before the general container
            // branch keeps them out of the nested layout.
            if (item is RibbonToolLayoutItem)
            {
                RibbonToolLayoutItem layoutItem = (RibbonToolLayoutItem)item;

                ToolBase tool = layoutItem.Tool;

                // An element of the tool's element type for this tool is taken from the old
                // elements if one is there. The tool then returns it updated, or returns a new
                // one; a null result means nothing is shown.
                UIElement element = RibbonGroupUIElement.ExtractExistingElement(this.layoutOldElements, tool.GetRibbonToolUIElementType(), tool);

                element = tool.GetRibbonToolUIElement(this.layoutElement, element, tool.DrawAsActive, tool.IsPressed);

                if (element != null)
                {
                    element.Enabled = tool.EnabledResolved;

                    element.Rect = rect;
                    this.layoutElement.ChildElements.Add(element);
                }
            }
            else if (item is RibbonToolSeparatorLayoutItem)
            {
                // Separators are matched by type only, so any saved separator element can be
                // reused.
                UIElement element = RibbonGroupUIElement.ExtractExistingElement(this.layoutOldElements, typeof(RibbonToolSeparatorUIElement), null);

                if (element == null)
                    element = new RibbonToolSeparatorUIElement(this.layoutElement);

                element.Rect = rect;
                this.layoutElement.ChildElements.Add(element);
            }
            else if (item is RibbonGroupLayoutItem)
            {
                UIElement parentElement = this.layoutElement;
                RibbonGroupLayoutItem groupLayoutItem = (RibbonGroupLayoutItem)item;
                RibbonGroup group = groupLayoutItem.Group;


                UIElement element;
                
                // A collapsed group is shown as a single group button element instead of a full
                // group element, and each kind is looked up separately among the old elements.
                if (groupLayoutItem.IsCollapsed)
                {
                    element = RibbonGroupUIElement.ExtractExistingElement(this.layoutOldElements, typeof(RibbonGroupButtonUIElement), group);

                    if (element == null)
                        element = new RibbonGroupButtonUIElement(parentElement, group);
                }
                else
                {
                    element = RibbonGroupUIElement.ExtractExistingElement(this.layoutOldElements, typeof(RibbonGroupUIElement), group);

                    if (element == null)
                        element = new RibbonGroupUIElement(parentElement, group);
                }

                element.Rect = rect;
                parentElement.ChildElements.Add(element);
            }
            else if (item is RibbonTabPageLayoutItem)
            {
                // do nothing
            }
            else if (item is ButtonGroupLayoutItem)
            {
                ButtonGroupLayoutItem buttonGroupLayoutItem = (ButtonGroupLayoutItem)item;

                // reuse our cached ui elements so we can avoid repainting
                RibbonButtonGroupUIElement buttonGroupUIElement = RibbonGroupUIElement.ExtractExistingElement(this.layoutOldElements, typeof(RibbonButtonGroupUIElement), buttonGroupLayoutItem.ButtonGroup) as RibbonButtonGroupUIElement;
                if (buttonGroupUIElement == null)
                    buttonGroupUIElement = new RibbonButtonGroupUIElement(this.layoutElement, buttonGroupLayoutItem);
                else
                    buttonGroupUIElement.Initialize(buttonGroupLayoutItem);

                // Set the rect
                buttonGroupUIElement.Rect = rect;

                // Add the RibbonButtonGroupUIElement
                this.layoutElement.ChildElements.Add(buttonGroupUIElement);
            }
            else if (item is RibbonContainerLayoutItem)
            {
                 // A nested container lays out its own children into the same parent element and
                 // shares the old element list, so the element tree stays flat while the layout
                 // tree nests. This call also overwrites the nested item's stored pass fields.
                 RibbonContainerLayoutItem containerLayoutItem = (RibbonContainerLayoutItem)item;

                 containerLayoutItem.LayoutContainer(rect, this.layoutElement, this.layoutOldElements);
            }
            else if (item is NewRibbonGroupLayoutItem)
            {
                // Try to find a NewRibbonGroupUIElement that we saved off
                NewRibbonGroupButtonUIElement addRibbonGrpBtnElement = RibbonGroupUIElement.ExtractExistingElement(this.layoutOldElements, typeof(NewRibbonGroupButtonUIElement), null) as NewRibbonGroupButtonUIElement;
				
                // If we couldn't find one, create a new one.
                if (addRibbonGrpBtnElement == null)
                    addRibbonGrpBtnElement = new NewRibbonGroupButtonUIElement(this.layoutElement, ((NewRibbonGroupLayoutItem)item).Tab);
                else
                    // Otherwise call Initialize() to refresh the ui element's saved off metrics
                    addRibbonGrpBtnElement.Initialize(((NewRibbonGroupLayoutItem)item).Tab);

                // These caption and alignment settings are applied on every pass, whether the
                // element was reused or newly created.
                addRibbonGrpBtnElement.ImageAndTextElement.Text = SR.GetString("AddRibbonGroupButtonCaption");
                addRibbonGrpBtnElement.Style = UIElementButtonStyle.FormCaptionChromeButton;
                addRibbonGrpBtnElement.ImageAndTextElement.UseTextPlacement = false;
                addRibbonGrpBtnElement.ImageAndTextElement.TextHAlign = Infragistics.Win.HAlign.Center;
                addRibbonGrpBtnElement.ImageAndTextElement.TextVAlign = Infragistics.Win.VAlign.Middle;
                addRibbonGrpBtnElement.ImageAndTextElement.ImageHAlign = Infragistics.Win.HAlign.Left;
                addRibbonGrpBtnElement.ImageAndTextElement.ImageVAlign = Infragistics.Win.VAlign.Middle;
                addRibbonGrpBtnElement.ButtonState |= UIElementButtonState.DrawFocus;
                addRibbonGrpBtnElement.ImageAndTextElement.MultiLine = true;
                addRibbonGrpBtnElement.ImageAndTextElement.WrapText = true;

                addRibbonGrpBtnElement.Rect = rect;
                this.layoutElement.ChildElements.Add(addRibbonGrpBtnElement);
            }
        }
        #endregion //PositionItem

        #endregion // ILayoutContainer Interface Implementation

        #region PositionLayoutContainer class

        /// <summary>
        /// Stateless singleton used by CalculateItemPositions to record positions only. Since one
        /// instance serves every level, the container context carries the item being laid out.
        /// </summary>
        private class PositionLayoutContainer : ILayoutContainer
        {
            private PositionLayoutContainer() { }

            private static PositionLayoutContainer instance = new PositionLayoutContainer();

            internal static ILayoutContainer Instance { get { return instance; } }

            #region GetBounds

            Rectangle ILayoutContainer.GetBounds(Object containerContext)
            {
                RibbonContainerLayoutItem containerLayoutItem = containerContext as RibbonContainerLayoutItem;

                // The context must be a RibbonContainerLayoutItem; anything else makes the cast
                // yield null and this call throw. Its LastPosition must already be set, either by
                // the level above or by the caller of CalculateItemPositions.
                return containerLayoutItem.GetContentRect(containerLayoutItem.LastPosition);
            }
            #endregion //GetBounds

            #region PositionItem

            void ILayoutContainer.PositionItem(ILayoutItem item, Rectangle rect, Object containerContext)
            {
                RibbonLayoutItemBase layoutItem = item as RibbonLayoutItemBase;

                if (layoutItem != null)
                    layoutItem.LastPosition = rect;

                // Non-group containers are laid out recursively with themselves as the context,
                // and groups stop the descent. Going through the LayoutManager property first
                // initializes the nested child list if it is dirty.
                if (layoutItem is RibbonContainerLayoutItem &&
                    !(layoutItem is RibbonGroupLayoutItem))
                    ((RibbonContainerLayoutItem)layoutItem).LayoutManager.LayoutContainer(this, layoutItem);
            }
            #endregion //PositionItem
        }

        #endregion // PositionLayoutContainer class
	}
}
