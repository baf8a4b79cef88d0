/*
 * Holds the state of one layout pass over formatted text: the current node, the line being built,
 * the floating objects, the layout rectangle, a size accumulator and an optional container element
 * that receives the positioned UI elements. Callers feed items through AddLineItem; when the line
 * overflows and wrapping is on, WrapLine picks a wrap point, FixupCurrLineElems gives the kept
 * items their final coordinates (alignment, justification, viewport filtering and text trimming),
 * and the rest start the next line. Floating objects wait in a pending list until the current line
 * is done and then narrow the free area of later lines. Methods pass ref this so nested calls
 * mutate this same struct instance.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
    #region Using directives

    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    #endregion Using directives

    /// <summary>
    /// Struct containing info needed during repositioning of UIElements in a FormattedText object.
    /// </summary>
    internal partial struct PositionElementsInfo : IDisposable
    {
        #region Member variables

        /// <summary>
        /// Required: the constructor throws ArgumentNullException when it is null.
        /// </summary>
        private PositionElementsCache cache;
        /// <summary>
        /// When null, FixupCurrLineElems and PositionPendingFloatingObjects skip creating UI
        /// elements for items that have none yet.
        /// </summary>
        private ContainerElemInfo containerElemInfo;

        /// <summary>
        /// Grows through the IncreaseCalcSize methods and is not shrunk by any shown code.
        /// </summary>
        internal Rectangle calcSizeRect;
        private bool calcSizeOnly;

        private NodeBase currNode;
        /// <summary>
        /// A mutable struct held in a field; it is changed in place, so copying it into a local
        /// before mutating would lose the change.
        /// </summary>
        internal LineInfo currLineInfo;
        /// <summary>
        /// Floating objects wait here until the current line is finished, then
        /// PositionPendingFloatingObjects places them and moves them into floatingObjects.
        /// </summary>
        private List<FloatingObjectInfo> pendingFloatingObjects;
        private List<FloatingObjectInfo> floatingObjects;

        /// <summary>
        /// Offsets computed from the scrollable ancestor; elements outside the viewport are shifted
        /// by them instead of being added to the container.
        /// </summary>
        private int viewOffsetX;
        private int viewOffsetY;
        private Rectangle viewPort;
        internal Rectangle layoutRect;
        internal Size percentageSize;
        /// <summary>
        /// Default means not yet resolved; the CurrNode setter resets it so the next read resolves
        /// the alignment again.
        /// </summary>
        private LineAlignment cachedLineAlignment;

        #endregion // Member variables

        #region Constructo

        /// <summary>
        /// A struct constructor has to assign every field, which is why each one is set explicitly
        /// here even when the value is null or empty.
        /// </summary>
        public PositionElementsInfo(PositionElementsCache cache, UIElement containerElem)
        {
            if (cache == null)
            {
                throw new ArgumentNullException("cache");
            }

            this.cache = cache;
            this.currNode = null;
            this.cachedLineAlignment = LineAlignment.Default;
            this.layoutRect = Rectangle.Empty;
            this.calcSizeRect = Rectangle.Empty;
            this.percentageSize = Size.Empty;
            this.calcSizeOnly = false;
            this.currLineInfo = new LineInfo();
            this.floatingObjects = null;
            this.pendingFloatingObjects = null;
            this.containerElemInfo = containerElem != null ? new ContainerElemInfo(containerElem) : null;

            this.viewOffsetX = 0;
            this.viewOffsetY = 0;
            this.viewPort = Rectangle.Empty;

            if (containerElem != null)
            {
                ScrollableAreaUIElement scrollableAreaElem = containerElem.GetAncestor(typeof(ScrollableAreaUIElement)) as ScrollableAreaUIElement;
                if (scrollableAreaElem != null)
                {
                    this.viewPort = scrollableAreaElem.ViewPort;
                    Rectangle clientRect = scrollableAreaElem.ClientElem.Rect;
                    // For a scrollable ancestor, the offsets combine the viewport origin and
                    // scroll delta minus the client rect origin; e.g. viewport at (10,20), scroll
                    // delta (0,50) and client rect at (10,20) give offsets (0,50).
                    this.viewOffsetX = this.viewPort.X + scrollableAreaElem.ScrollDelta.X - clientRect.X;
                    this.viewOffsetY = this.viewPort.Y + scrollableAreaElem.ScrollDelta.Y - clientRect.Y;
                    // The viewport is moved by the negated offsets so FixupCurrLineElems can test
                    // it directly against element rects; in the example above it moves from
                    // (10,20) to (10,-30).
                    this.viewPort.Offset(-this.viewOffsetX, -this.viewOffsetY);
                }
            }
        }

        #endregion Constructo

        #region ContainerElemInfo

        /// <summary>
        /// Swaps in a new container and returns the previous one so the caller can put it back
        /// afterwards.
        /// </summary>
        internal ContainerElemInfo InitContainerElemInfo(UIElement containerElem)
        {
            ContainerElemInfo origContainerElemInfo = this.containerElemInfo;
            this.containerElemInfo = containerElem != null ? new ContainerElemInfo(containerElem) : null;
            return origContainerElemInfo;
        }

        #endregion ContainerElemInfo

        #region FloatingObjects

        /// <summary>
        /// Created on first access; HasFloatingObjects checks the field so that testing does not
        /// allocate.
        /// </summary>
        internal List<FloatingObjectInfo> FloatingObjects
        {
            get
            {
                if (this.floatingObjects == null)
                {
                    this.floatingObjects = new List<FloatingObjectInfo>();
                }
                return this.floatingObjects;
            }
        }

        internal bool HasFloatingObjects
        {
            get
            {
                return this.floatingObjects != null && this.floatingObjects.Count > 0;
            }
        }

        internal List<FloatingObjectInfo> PendingFloatingObjects
        {
            get
            {
                if (this.pendingFloatingObjects == null)
                {
                    this.pendingFloatingObjects = new List<FloatingObjectInfo>();
                }
                return this.pendingFloatingObjects;
            }
        }

        internal bool HasPendingFloatingObjects
        {
            get
            {
                return this.pendingFloatingObjects != null && this.pendingFloatingObjects.Count > 0;
            }
        }

        #endregion FloatingObjects

        #region CalcSize

        internal bool CalcSizeOnly
        {
            get
            {
                return this.calcSizeOnly;
            }
            set
            {
                this.calcSizeOnly = value;
            }
        }

        /// <summary>
        /// Only extends to the right and keeps X: with X 10 and Right 110, a newRight of 150 sets
        /// the width to 140, while 90 changes nothing.
        /// </summary>
        internal void IncreaseCalcSizeRight(int newRight)
        {
            if (this.calcSizeRect.Right < newRight)
            {
                this.calcSizeRect.Width = newRight - this.calcSizeRect.X;
            }
        }

        internal void IncreaseCalcSizeBottom(int newBottom)
        {
            if (this.calcSizeRect.Bottom < newBottom)
            {
                this.calcSizeRect.Height = newBottom - this.calcSizeRect.Y;
            }
        }

        /// <summary>
        /// Rectangle.Union takes min and max of the coordinates even for an empty rectangle, so a
        /// calcSizeRect still equal to Rectangle.Empty also stretches to include the origin.
        /// </summary>
        internal void IncreaseCalcSize(Rectangle rect)
        {
            this.calcSizeRect = Rectangle.Union(this.calcSizeRect, rect);
        }

        #endregion CalcSize

        #region CurrLine related

        internal ContainerElemInfo ContainerElemInfo
        {
            get
            {
                return this.containerElemInfo;
            }
            set
            {
                this.containerElemInfo = value;
            }
        }

        internal NodeBase CurrNode
        {
            get
            {
                return this.currNode;
            }
            set
            {
                // Alignment depends on the node, so it is re-resolved only when the node really
                // changes.
                if (this.currNode != value)
                {
                    this.currNode = value;
                    this.cachedLineAlignment = LineAlignment.Default;
                }
            }
        }

        internal NodeBlock CurrBlockNode
        {
            get
            {
                return this.currNode != null ? this.currNode.BlockNode : null;
            }
        }

        internal bool HasMoreSpace
        {
            get
            {
                // A layout height of 0 means no vertical limit, so there is always more space in
                // that case.
                if (layoutRect.Height > 0 && this.currLineInfo.Top >= this.layoutRect.Bottom)
                {
                    return false;
                }
                return true;
            }
        }

        internal PositionElementsCache Cache
        {
            get
            {
                return this.cache;
            }
        }

        /// <summary>
        /// Clamped to 0 when the line has already overflowed past its layout area.
        /// </summary>
        internal int RemainingLineWidth
        {
            get
            {
                int remainingWidth = currLineInfo.LayoutAreaRight - currLineInfo.Right;

                if (remainingWidth < 0)
                {
                    remainingWidth = 0;
                }

                return remainingWidth;
            }
        }

        internal bool IsLineOverflowed
        {
            get
            {
                return currLineInfo.Right > currLineInfo.LayoutAreaRight;
            }
        }

        internal bool LineHasContent
        {
            get
            {
                return this.currLineInfo.HasLineItems;
            }
        }

        #endregion CurrLine related

        #region Line management

        /// <summary>
        /// layoutRect must already be set, since the first line starts at its top; LogicalLineEnded
        /// is set so the first line counts as starting after a logical line end.
        /// </summary>
        internal void InitializeFirstLine()
        {
            this.currLineInfo.Initialize(this.layoutRect.Top, false, ref this);
            this.currLineInfo.LogicalLineEnded = true;
        }

        /// <summary>
        /// Gives the first itemsToProcess items of the current line their final positions. It first
        /// works out a whole-line shift for Center, Right and Distributed without spaces, or a
        /// width to spread over gaps for Justify (not on the last line) and Distributed with
        /// spaces. It grows calcSizeRect, then, unless only sizing, places each item vertically by
        /// its offset type and horizontally with the accumulated shift, adds it to the container
        /// when it is inside the viewport, and records it for text trimming.
        /// </summary>
        private void FixupCurrLineElems(int itemsToProcess, bool isLastLine)
        {
            List<LineItem> lineItems = currLineInfo.LineItems;
            int pixShift = 0;
            float fracShift = 0.0f;

            if (!this.CalcSizeOnly)
            {
                int remainingWidth = currLineInfo.LayoutAreaRight - currLineInfo.Right;

                if (remainingWidth > 0)
                {
                    LineAlignment lineAlignment = this.LineAlignment;

                    if (LineAlignment.Center == lineAlignment ||
                        LineAlignment.Right == lineAlignment)
                    {
                        // Right alignment shifts by the whole free width and Center by half: 30
                        // free pixels give 30 or 15.
                        pixShift = remainingWidth;
                        if (LineAlignment.Center == lineAlignment)
                        {
                            pixShift /= 2;
                        }
                    }
                    else if (LineAlignment.Justify == lineAlignment && !isLastLine)
                    {
                        // The last line of a paragraph keeps its left alignment under Justify.
                        fracShift = remainingWidth;
                    }
                    else if (LineAlignment.Distributed == lineAlignment)
                    {
                        // check if there are spaces on the line - the extra width is distributed around them
                        bool letterFound = false;

                        for (int i = 0; i < itemsToProcess; i++)
                        {
                            LineItem li = lineItems[i];
                            if (li.IsSpace)
                            {
                                letterFound = true;
                                break;
                            }
                        }

                        // Without a space item the free width cannot be spread, so the line is
                        // centred instead.
                        if (letterFound)
                        {
                            fracShift = remainingWidth;
                        }
                        else
                        {
                            pixShift = remainingWidth / 2;
                        }
                    }
                }
            }

            // At most one of pixShift and fracShift is non-zero, so growing by both covers
            // whichever one applies.
            IncreaseCalcSizeRight(pixShift + currLineInfo.Right);
            IncreaseCalcSizeRight((int)fracShift + currLineInfo.Right);
            IncreaseCalcSizeBottom(currLineInfo.Bottom);

            // In sizing mode no element is moved; only right-floating objects overlapping the line
            // are pushed to its right edge.
            if (this.CalcSizeOnly)
            {
                ShiftRightFloatingObjectsAsNecessary(currLineInfo.GetLineRect());
                return;
            }

            float accumulatedFracShift = 0.0f;
            int x = currLineInfo.LayoutAreaLeft + pixShift;
            int realX = x;
            UIElement lastSpaceElem = null;
            int lineTop = currLineInfo.Top;
            int lineBottom = currLineInfo.Bottom;
            int lineMiddle = (lineTop + lineBottom) / 2;
            int lineRight = currLineInfo.Right;
            int lineLayoutAreaRight = currLineInfo.LayoutAreaRight;
            int topBaseLine = currLineInfo.TopBaseLine;
            int bottomBaseLine = currLineInfo.BottomBaseLine;
            int lineNumber = currLineInfo.LineNumber;

            bool needToTrimNextLine = false;
            List<LineItem> prevLineItems = null;
            bool isInEditMode = cache.IsInEditMode;
            TextTrimmingInfo trimmingInfo = cache.textTrimmingInfo;

            // When the line would end below the layout rect and the mode has a line limit, the
            // previously fixed line is trimmed and this line is dropped, except when it is the
            // first line.
            if (trimmingInfo != null)
            {
                if (lineBottom > this.layoutRect.Bottom &&
                    this.layoutRect.Height > 0 &&
                    Utilities.IsLineLimit(trimmingInfo.mode))
                {
                    TrimPreviousLineHelper();
                    if (currLineInfo.LineNumber > 1)
                    {
                        return;
                    }
                }

                // A line wider than its layout area is trimmed after its items are placed, unless
                // the mode is NoneWithLineLimit.
                if (lineRight > lineLayoutAreaRight &&
                    TextTrimming.NoneWithLineLimit != trimmingInfo.mode)
                {
                    needToTrimNextLine = true;
                }

                // The list is refilled with this line's items, and the layout rect is kept so
                // TrimLineHelper can cut against this line's right edge later.
                prevLineItems = trimmingInfo.prevLineItems;
                prevLineItems.Clear();
                trimmingInfo.prevLineLayoutRect = currLineInfo.GetLayoutAreaRect();
            }

            for (int i = 0; i < itemsToProcess; i++)
            {
                LineItem li = lineItems[i];
                UIElement elem = li.Elem;

                // With a container, an item that already has an element only has its stored
                // location re-applied and skips the base line placement below; an item without one
                // gets an element from its node and goes through the full placement.
                if (this.ContainerElemInfo != null)
                {
                    if (elem != null)
                    {
                        // OriginalElemLocation is stored without the line's start x, so adding x
                        // back puts the element where it belongs for this line's alignment.
                        Rectangle newRect = new Rectangle(li.OriginalElemLocation, elem.Rect.Size);
                        newRect.Offset(x, 0);
                        elem.Rect = newRect;

                        // realX stops advancing once past the layout area, except in edit mode,
                        // where every item keeps its width.
                        if (realX < lineLayoutAreaRight || isInEditMode)
                        {
                            realX += li.size.Width;
                        }

                        // An empty viewport means no filtering; elements outside it are not added
                        // and are only shifted by the view offsets.
                        if (this.viewPort.IsEmpty || this.viewPort.IntersectsWith(elem.Rect))
                        {
                            this.ContainerElemInfo.ContainerElem.ChildElements.Add(elem);
                        }
                        else
                        {
                            elem.Offset(this.viewOffsetX, this.viewOffsetY);
                        }

                        SectionUIElement sectionElem = elem as SectionUIElement;
                        if (sectionElem != null)
                        {
                            sectionElem.ResetSelectedPortion();
                            sectionElem.LineNumber = lineNumber;
                            sectionElem.InternalSetShouldDrawBackColor(DefaultableBoolean.Default);
                        }

                        lastSpaceElem = li.IsSpace ? elem : null;

                        if (prevLineItems != null)
                        {
                            prevLineItems.Add(li);
                        }
                        
                        continue;
                    }
                    else
                    {
                        // ref this lets the node create the element against this same layout
                        // state.
                        li.Node.CreateUIElement(ref this, li);
                        elem = li.Elem;
                    }
                }

                if (elem != null)
                {
                    int y;
                    switch (li.OffsetType)
                    {
                        case LineItem.LineItemOffsetType.FromTopBaseLine:
                            y = topBaseLine + li.Offset;
                            break;
                        default:
                        case LineItem.LineItemOffsetType.FromBottomBaseLine:
                            y = bottomBaseLine - li.size.Height + li.Offset;
                            break;
                        case LineItem.LineItemOffsetType.FromTop:
                            y = lineTop + li.Offset;
                            break;
                        case LineItem.LineItemOffsetType.FromMiddle:
                            y = lineMiddle + li.Offset;
                            break;
                        case LineItem.LineItemOffsetType.FromBottom:
                            y = lineBottom - li.size.Height + li.Offset;
                            break;
                    }

                    int dxx = 0;
                    // Each gap gets its share of what is left divided by the items still to come.
                    // With 12 pixels to spread over items 1..3 of four, the shares are 12/3 = 4,
                    // then 8/2 = 4, then 4/1 = 4. Only items after the first one get a share, and
                    // only when they or the item before them are spaces.
                    if (!fracShift.Equals(0.0f) && i > 0 && (lastSpaceElem != null || li.IsSpace))
                    {
                        dxx = (int)((fracShift - accumulatedFracShift) / (itemsToProcess - i));
                        accumulatedFracShift += dxx;
                        realX += dxx;
                    }

                    elem.Offset(realX, y, true);

                    // The location is stored relative to x so the reuse branch above can restore
                    // it for a later pass.
                    Point origLocation = elem.Rect.Location;
                    origLocation.Offset(-x, 0);
                    li.OriginalElemLocation = origLocation;

                    // Items starting past the layout area are neither placed nor added, except in
                    // edit mode where all are positioned.
                    if (realX >= lineLayoutAreaRight && !isInEditMode)
                    {
                        // we are out of line bounds - no need to continue
                        break;
                    }

                    realX += li.size.Width;

                    // The gap from justification is absorbed by a space element: a space widens to
                    // the left by dxx, otherwise the preceding space widens to the right, so the
                    // gap is covered by a space rather than left empty.
                    if (dxx > 0)
                    {
                        int preDx = 0;
                        int postDx = 0;
                        UIElement adjustableElem;

                        if (li.IsSpace)
                        {
                            preDx = dxx;
                            adjustableElem = elem;
                        }
                        else
                        {
                            postDx = dxx;
                            adjustableElem = lastSpaceElem;
                        }

                        if (adjustableElem != null)
                        {
                            Rectangle rect = adjustableElem.Rect;
                            rect.X -= preDx;
                            rect.Width += (preDx + postDx);
                            adjustableElem.Rect = rect;

                            // line item's OriginalElemLocation in case of spaces and postDx > 0
                            // will be updated next cycle, so we only need to consider the case when
                            // the justified elem is the last in the line
                            if (adjustableElem == elem)
                            {
                                origLocation = rect.Location;
                                origLocation.Offset(-x, 0);
                                li.OriginalElemLocation = origLocation;
                            }
                        }
                    }

                    lastSpaceElem = li.IsSpace ? elem : null;
                    if (this.viewPort.IsEmpty || this.viewPort.IntersectsWith(elem.Rect))
                    {
                        this.ContainerElemInfo.ContainerElem.ChildElements.Add(elem);
                    }
                    else
                    {
                        elem.Offset(this.viewOffsetX, this.viewOffsetY);
                    }

                    SectionUIElement sectionElem = elem as SectionUIElement;
                    if (sectionElem != null)
                    {
                        sectionElem.ResetSelectedPortion();
                        sectionElem.LineNumber = lineNumber;
                    }

                    if (prevLineItems != null)
                    {
                        prevLineItems.Add(li);
                    }
                }
            }

            // Trimming runs after the loop because prevLineItems only now holds all of this line's
            // items.
            if (needToTrimNextLine)
            {
                TrimPreviousLineHelper();
            }
        }

        /// <summary>
        /// The block's setting wins and the owner's is the fallback; any value other than False,
        /// including a Default left after both, counts as enabled.
        /// </summary>
        internal bool WrapTextEnabled
        {
            get
            {
                NodeBlock block = this.CurrBlockNode;

                DefaultableBoolean wordWrap = block != null ? block.WrapTextResolved : DefaultableBoolean.Default;
                if (DefaultableBoolean.Default == wordWrap)
                {
                    wordWrap = cache.Owner.WrapText;
                }

                return DefaultableBoolean.False != wordWrap;
            }
        }

        /// <summary>
        /// Resolution order is the node's LineAlignmentResolved, then the default appearance's
        /// TextHAlign for Left, Center and Right, then Left; the result is cached until CurrNode
        /// changes.
        /// </summary>
        internal LineAlignment LineAlignment
        {
            get
            {
                if (LineAlignment.Default == this.cachedLineAlignment)
                {
                    NodeBase node = this.CurrNode;

                    this.cachedLineAlignment = node != null ? node.LineAlignmentResolved : LineAlignment.Default;
                    if (LineAlignment.Default == this.cachedLineAlignment)
                    {
                        switch (this.Cache.DefaultAppearanceData.TextHAlign)
                        {
                            case Infragistics.Win.HAlign.Left:
                                this.cachedLineAlignment = LineAlignment.Left;
                                break;
                            case Infragistics.Win.HAlign.Center:
                                this.cachedLineAlignment = LineAlignment.Center;
                                break;
                            case Infragistics.Win.HAlign.Right:
                                this.cachedLineAlignment = LineAlignment.Right;
                                break;
                        }
                    }

                    if (LineAlignment.Default == this.cachedLineAlignment)
                    {
                        this.cachedLineAlignment = LineAlignment.Left;
                    }
                }

                return this.cachedLineAlignment;
            }
        }

        /// <summary>
        /// Marks a break point after the last item, then keeps wrapping until WrapLine has moved
        /// every item off the line, so a long line may produce several lines.
        /// </summary>
        internal void FinishCurrentLine()
        {
            bool wrapTextEnabled = this.WrapTextEnabled;
            AddLineBreakPoint();

            while (LineHasContent)
            {
                WrapLine(wrapTextEnabled);
            }

            this.currLineInfo.LogicalLineEnded = true;
        }

        //  returns -1 if no wrap point is found
        private int FindWrapPoint(out bool needToBreakWrapItem, out bool allItemsFitOnTheLine)
        {
            needToBreakWrapItem = false;

            int potentialWrapPoint = -1;
            if (!currLineInfo.HasFloatingObjects)
            {
                int currRight = this.currLineInfo.Right;
                allItemsFitOnTheLine = currRight <= this.currLineInfo.LayoutAreaRight;

                List<LineItem> lineItems = this.currLineInfo.LineItems;
                for (int i = lineItems.Count - 1; i >= 0; i--)
                {
                    LineItem li = lineItems[i];

                    // With layout right 100 and three items 40 wide each, right starts at 120: the
                    // last item is skipped, leaving 80, so the middle item is the first that can
                    // be checked.
                    if (currRight > this.currLineInfo.LayoutAreaRight)
                    {
                        allItemsFitOnTheLine = false;
                        currRight -= li.size.Width;
                        continue;
                    }

                    if (li.CanWrapAfterThisItem ||
                        (li.ContainsBreakPoint))
                    {
                        potentialWrapPoint = i;
                        needToBreakWrapItem = !li.CanWrapAfterThisItem;
                        break;
                    }
                }

                if (potentialWrapPoint >= 0)
                {
                    return potentialWrapPoint;
                }
            }

            // From here the line metrics describe only the items processed so far, not the whole
            // line.
            this.currLineInfo.ResetBaseLinesAndRight();
            int lastProcessedIdx = -1;
            List<LineItem> currLineItems = this.currLineInfo.LineItems;

            for (int i = 0, k = currLineItems.Count; i < k; i++)
            {
                LineItem li = currLineItems[i];
                int oldHeight = this.currLineInfo.Height;

                this.currLineInfo.AdjustBaseLinesAndRight(li);
                lastProcessedIdx = i;

                if (this.currLineInfo.Right > this.currLineInfo.LayoutAreaRight)
                {
                    break;
                }

                // A taller line covers more floating objects vertically, so the free area is
                // checked again at the new height and the scan stops if it no longer contains the
                // line.
                if (this.currLineInfo.Height > oldHeight)
                {
                    // check if left/right spaces are intact
                    if (this.currLineInfo.HasFloatingObjects)
                    {
                        Rectangle availableHorizArea = GetAvailableHorizArea(this.currLineInfo.Top, this.currLineInfo.Height);
                        if (this.currLineInfo.LayoutAreaLeft < availableHorizArea.Left ||
                            this.currLineInfo.Right > availableHorizArea.Right)
                        {
                            break;
                        }
                    }
                }

                if (li.CanWrapAfterThisItem ||
                    (li.ContainsBreakPoint))
                {
                    potentialWrapPoint = i;
                    needToBreakWrapItem = !li.CanWrapAfterThisItem;
                }
            }

            if (potentialWrapPoint < 0)
            {
                // Nothing wraps inside the layout area, so the first candidate anywhere is used
                // and the line will overflow.
                potentialWrapPoint = FindFirstWrapPoint();

                if (potentialWrapPoint >= 0)
                {
                    if ( this.currLineInfo.HasFloatingObjects )
                    {
                        this.currLineInfo.RecalcBaseLinesAndRight(1 + potentialWrapPoint);
                        Rectangle lineRect = this.currLineInfo.GetLineRect();
                        ClearNecessaryFloatingObjects(ref lineRect);
                        // ClearNecessaryFloatingObjects moved the line below some floating
                        // objects; the line is re-initialised at the new top and the search starts
                        // over there.
                        if (lineRect.Top != this.currLineInfo.Top)
                        {
                            this.currLineInfo.RecalcBaseLinesAndRight(1 + potentialWrapPoint);
                            this.currLineInfo.Initialize(lineRect.Top, false, ref this);
                            return FindWrapPoint(out needToBreakWrapItem, out allItemsFitOnTheLine);
                        }
                    }
                }
            }

            // All items fit only when every item was processed and the rebuilt right edge stays
            // inside the layout area.
            allItemsFitOnTheLine = 1 + lastProcessedIdx == currLineItems.Count && !(this.currLineInfo.Right > this.currLineInfo.LayoutAreaRight);

            return potentialWrapPoint;
        }

        // may return -1 if no wrap points have been found
        private int FindFirstWrapPoint()
        {
            List<LineItem> lineItems = this.currLineInfo.LineItems;
            for (int i = 0, k = lineItems.Count; i < k; i++)
            {
                LineItem li = lineItems[i];

                if (li.CanWrapAfterThisItem ||
                    li.ContainsBreakPoint)
                {
                    return i;
                }
            }
            return -1;
        }

        // we may need to modify the line item list if we find a break point
        private void SplitLineItemAtBreakPointHelper(int itemIndex)
        {
            List<LineItem> lineItems = this.currLineInfo.LineItems;
            LineItem item = lineItems[itemIndex];

            if (item.ContainsBreakPoint)
            {
                NodeBase node = item.Node;

                LineItem leftPart, rightPart;

                node.SplitFromLastBreakPoint(ref this, item, out leftPart, out rightPart);

                lineItems.RemoveAt(itemIndex);

                List<LineItem> substituteItemList = new List<LineItem>(2);

                if (leftPart != null)
                {
                    lineItems.Insert(itemIndex++, leftPart);
                    substituteItemList.Add(leftPart);
                }
                if (rightPart != null)
                {
                    lineItems.Insert(itemIndex, rightPart);
                    substituteItemList.Add(rightPart);
                }

                // The node's cache is only edited while the node records a cache, not while it
                // positions from one.
                if (item.Node.HasLineItemCache && !node.IsPositioningFromCache)
                {
                    int cachedIdx = node.CachedLineItems.LastIndexOf(item);

                    if (cachedIdx >= 0)
                    {
                        node.CachedLineItems.RemoveAt(cachedIdx);
                        node.CachedLineItems.InsertRange(cachedIdx, substituteItemList);
                    }
                }
            }
        }

        /// <summary>
        /// Leaves index after any run of spaces, so spaces at a wrap are removed with the current
        /// line rather than starting the next one.
        /// </summary>
        private void SkipSpaces(ref int index)
        {
            List<LineItem> lineItems = this.currLineInfo.LineItems;

            while (index < lineItems.Count && lineItems[index].IsSpace)
            {
                index++;
            }
        }

        internal bool WrapLine(bool wrapFromBreakPoint)
        {
            return this.WrapLine(wrapFromBreakPoint, false);
        }

        private void DisposeItem(LineItem item)
        {
            item.Node.CleanUpLineItem(item);
        }

        /// <summary>
        /// Asks the node for a version of the item without trailing spaces. A different item
        /// replaces the old one in the line and the cache and the old one is cleaned up; a null
        /// result removes the item, and itemIndex is decremented so it still points at the last
        /// kept item.
        /// </summary>
        private void RemoveTrailingSpaces(ref int itemIndex)
        {
            List<LineItem> lineItems = currLineInfo.LineItems;
            LineItem lastItem = lineItems[itemIndex];
            NodeBase lastNode = lastItem.Node;

            LineItem trimmedItem;
            trimmedItem = lastNode.TrimTrailingSpaces(ref this, lastItem);

            if (trimmedItem != null)
            {
                if (trimmedItem != lastItem)
                {
                    lineItems[itemIndex] = trimmedItem;
                    if (lastNode.HasLineItemCache && !lastNode.IsPositioningFromCache)
                    {
                        int cachedIdx = lastNode.CachedLineItems.LastIndexOf(lastItem);
                        if (cachedIdx >= 0)
                        {
                            lastNode.CachedLineItems[cachedIdx] = trimmedItem;
                        }
                    }

                    DisposeItem(lastItem);
                }

                return;
            }

            lineItems.RemoveAt(itemIndex--);

            if (lastNode.HasLineItemCache && !lastNode.IsPositioningFromCache)
            {
                int cachedIdx = lastNode.CachedLineItems.LastIndexOf(lastItem);

                if (cachedIdx >= 0)
                {
                    lastNode.CachedLineItems.RemoveAt(cachedIdx);
                }
            }
        }

        /// <summary>
        /// Finds the caret position and its x offset inside elem at which text can be cut so that
        /// an ellipsis of ellipsisWidth still ends by layoutAreaRight. Non-text elements fit whole
        /// or not at all. For text, the closest caret is backed off once if measured too wide,
        /// trailing whitespace is dropped, and in word mode the cut moves back to the start of the
        /// word. Returns false when no position above 0 is left.
        /// </summary>
        private bool FindEllipsisLocation(UIElement elem, int layoutAreaRight, int ellipsisWidth, bool byWord, bool itemAfterIsSpace, out int caretLocX, out int caretPos)
        {
            caretLocX = -1;
            caretPos = -1;

            Rectangle rect = elem.Rect;
            int right = layoutAreaRight - ellipsisWidth;
            if (right <= rect.X)
            {
                return false;
            }

            TextSectionUIElement txtElem = elem as TextSectionUIElement;
            if (txtElem == null)
            {
                if (right >= rect.Right)
                {
                    caretLocX = rect.Right;
                    return true;
                }
                return false;
            }

            string text = txtElem.Text;
            // offsetX is relative to the element: layoutAreaRight 200, ellipsis 10 and rect.X 150
            // give a room of 40 pixels.
            int offsetX = right - rect.X;

            Font font = null;
            font = cache.GetFont(txtElem.Node, true);

            int pos = cache.GetClosestCaretLocation(text, font, offsetX);
            if (pos <= 0)
            {
                return false;
            }

            int measureX = cache.MeasureCaretLocation(text, pos, font);
            // Only one step back is tried; if the shorter text still measures too wide the element
            // cannot be cut.
            if (measureX > offsetX)
            {
                pos--;

                if (pos <= 0)
                {
                    return false;
                }

                measureX = cache.MeasureCaretLocation(text, pos, font);
                if (measureX > offsetX)
                {
                    return false;
                }
            }

            int initialPos = pos;

            while (pos > 0 && Parser.IsWhiteSpace(text, pos - 1))
            {
                pos--;
            }

            // if any trailing spaces were chopped - skip the rest of word modification
            if (byWord && initialPos == pos)
            {
                // At the end of the text the caller's itemAfterIsSpace decides; inside the text
                // the character at the cut decides whether it already ends a word.
                if (pos < text.Length)
                {
                    itemAfterIsSpace = Parser.IsWhiteSpace(text, pos);
                }

                if (!itemAfterIsSpace)
                {
                    // Walks back to the start of the word being cut.
                    while (pos > 0)
                    {
                        if (Parser.IsWhiteSpace(text, pos - 1))
                        {
                            break;
                        }

                        pos--;
                    }

                    // Then back over the spaces before that word, stopping at position 1 so at
                    // least one character is kept.
                    while (pos > 0 && Parser.IsWhiteSpace(text, pos - 1))
                    {
                        if (1 >= pos)
                        {
                            break;
                        }

                        pos--;
                    }
                }
            }

            if (initialPos != pos)
            {
                if (pos <= 0)
                {
                    return false;
                }

                // The x offset is measured again only when the cut moved.
                measureX = cache.MeasureCaretLocation(text, pos, font);
            }

            caretPos = pos;
            caretLocX = measureX;

            return true;
        }

        /// <summary>
        /// The list is cleared after trimming so the same line is not trimmed twice.
        /// </summary>
        private void TrimPreviousLineHelper()
        {
            TextTrimmingInfo trimmingInfo = this.cache.textTrimmingInfo;

            if (trimmingInfo != null &&
                trimmingInfo.prevLineItems.Count > 0)
            {
                TrimLineHelper(trimmingInfo.prevLineItems, trimmingInfo.prevLineLayoutRect);
                trimmingInfo.prevLineItems.Clear();
            }
        }

        /// <summary>
        /// Rounded up so the ellipsis element is never narrower than the measured text.
        /// </summary>
        private int CalcEllipsisWidth(NodeBase node)
        {
            Font font = this.cache.GetFont(node, true);
            string ellipsisStr = "…";
            return (int)Math.Ceiling(this.cache.MeasureText(ellipsisStr, 0, ellipsisStr.Length, font).Width);
        }

        /// <summary>
        /// Walks the items of one line from last to first, trying each element for a cut position
        /// inside lineLayoutArea. Elements after the first one that cannot hold the cut are removed
        /// from their parent. The first element that can be cut gets an ElementTextTrimmingInfo
        /// and, when an ellipsis is used, an EllipsisUIElement placed right after the cut; on the
        /// first item word mode falls back to character mode.
        /// </summary>
        private void TrimLineHelper(List<LineItem> lineItems, Rectangle lineLayoutArea)
        {
            TextTrimming mode = cache.textTrimmingInfo.mode;
            bool addEllipsis, byWord; // trim parameters

            switch (mode)
            {
                case TextTrimming.Character:
                case TextTrimming.CharacterWithLineLimit:
                    addEllipsis = false;
                    byWord = false;
                    break;
                case TextTrimming.EllipsisCharacter:
                case TextTrimming.EllipsisCharacterWithLineLimit:
                    addEllipsis = true;
                    byWord = false;
                    break;
                case TextTrimming.Word:
                case TextTrimming.WordWithLineLimit:
                    addEllipsis = false;
                    byWord = true;
                    break;
                case TextTrimming.EllipsisWord:
                case TextTrimming.EllipsisWordWithLineLimit:
                    addEllipsis = true;
                    byWord = true;
                    break;
                default:
                    // unsupported modes, cannot happen because of the calling method
                    return;
            }

            // The width of 10 is replaced by the measured ellipsis width as soon as an element is
            // reached.
            int ellipsisWidth = addEllipsis ? 10 : 0; // initializing with rought ellipsis width
            NodeBase ellipsisNode = null;

            int trimPos = -1;
            int trimPosLocX = -1;
            UIElement nodeElem = null;
            int i;
            int k = lineItems.Count;
            bool itemAfterIsSpace = true;

            for (i = k - 1; i >= 0; i--)
            {
                LineItem li = lineItems[i];
                UIElement elem = li.Elem;

                if (elem != null)
                {
                    // The ellipsis is measured again only when the node changes, since the font
                    // comes from the node.
                    if (ellipsisNode != li.Node)
                    {
                        ellipsisNode = li.Node;

                        if (addEllipsis)
                        {
                            ellipsisWidth = CalcEllipsisWidth(li.Node);
                        }
                    }

                    bool found = FindEllipsisLocation(elem, lineLayoutArea.Right, ellipsisWidth, byWord, itemAfterIsSpace, out trimPosLocX, out trimPos);
                    if (i == 0 && !found)
                    {
                        if (byWord)
                        {
                            // no items on the line fit in the given size, forcing full trimEllipses
                            byWord = false;

                            found = FindEllipsisLocation(elem, lineLayoutArea.Right, ellipsisWidth, byWord, itemAfterIsSpace, out trimPosLocX, out trimPos);
                        }

                        // ok, in this case we don't even know how to trim the line, let's remove
                        // the ellipsis from the line (otherwise the line effectively remains too long)
                        if (!found)
                        {
                            if (trimPos > 0)
                            {
                                ellipsisWidth = 0;
                                found = FindEllipsisLocation(elem, lineLayoutArea.Right, ellipsisWidth, byWord, itemAfterIsSpace, out trimPosLocX, out trimPos);
                            }
                        }
                    }

                    if (found)
                    {
                        nodeElem = elem;
                        break;
                    }

                    // if the layoutArea is exceeded and the text can not fit in it, remove the element
                    if (i != 0)
                    {
                        UIElement parent = elem.Parent;

                        // remove it, we'll split it
                        if (parent != null)
                        {
                            parent.ChildElements.Remove(elem);
                        }
                    }
                }

                // Items are visited right to left, so this tells the next, earlier element whether
                // the item after it is a space.
                itemAfterIsSpace = li.IsSpace;
            }

            // The ellipsis element goes to nodeElem's x plus the cut offset with the measured
            // width, in the same parent; the trimming info is handed to the text element.
            if (nodeElem != null && nodeElem.Parent != null && trimPosLocX >= 0 && trimPos > 0)
            {
                ElementTextTrimmingInfo elemTrimmingInfo = new ElementTextTrimmingInfo();

                elemTrimmingInfo.ellipsisCharPos = trimPos;
                elemTrimmingInfo.ellipsisLocX = trimPosLocX;

                elemTrimmingInfo.nodeElem = nodeElem;

                if (ellipsisWidth > 0)
                {
                    elemTrimmingInfo.ellipsisElem = new EllipsisUIElement(nodeElem.Parent);
                    elemTrimmingInfo.ellipsisElem.Initialize(elemTrimmingInfo);

                    Rectangle rect = elemTrimmingInfo.nodeElem.Rect;
                    rect.X += elemTrimmingInfo.ellipsisLocX;
                    rect.Width = ellipsisWidth;
                    elemTrimmingInfo.ellipsisElem.Rect = rect;

                    elemTrimmingInfo.ellipsisElem.Parent.ChildElements.Add((UIElement)(elemTrimmingInfo.ellipsisElem));
                }

                TextSectionUIElement txtElem = elemTrimmingInfo.nodeElem as TextSectionUIElement;
                if (txtElem != null)
                {
                    txtElem.textTrimmingInfo = elemTrimmingInfo;
                }
            }
        }

        /// <summary>
        /// Moves the first part of the line onto its final line and starts a new line with the
        /// rest. Without wrapFromBreakPoint every item is kept; otherwise FindWrapPoint picks the
        /// last kept item, splitting it when needed. With dontWrapIfThereIsEmptySpace, nothing
        /// happens while all items still fit. The kept items lose trailing spaces, are placed by
        /// FixupCurrLineElems and removed from the list, then pending floating objects are placed
        /// and the next line starts at the old bottom.
        /// </summary>
        internal bool WrapLine(bool wrapFromBreakPoint, bool dontWrapIfThereIsEmptySpace)
        {
            List<LineItem> lineItems = this.currLineInfo.LineItems;

            int wrapPoint;

            if (!wrapFromBreakPoint)
            {
                wrapPoint = lineItems.Count - 1;
            }
            else
            {
                bool allItemsFitOnTheLine;
                bool needToBreakWrapItem;

                wrapPoint = FindWrapPoint(out needToBreakWrapItem, out allItemsFitOnTheLine);

                if (allItemsFitOnTheLine && dontWrapIfThereIsEmptySpace)
                {
                    return false;
                }

                // may happen when the text starts with spaces and dont fit in the line width
                if (!allItemsFitOnTheLine && needToBreakWrapItem && wrapPoint >= 0)
                {
                    SplitLineItemAtBreakPointHelper(wrapPoint);
                }
            }

            LineItem lastItem = null;

            if (wrapPoint >= 0)
            {
                // we'll record the last item in the current line that will remain after the wrap
                // so we can mark it later on to draw a line end char
                lastItem = lineItems[wrapPoint];

                bool recordingCache =
                    this.currNode != null &&
                    this.currNode.IsPositioningFromCache;

                // Only the last item of the list is marked, and only while not positioning from a
                // cache.
                if (!recordingCache && (lineItems.Count - 1) == wrapPoint)
                {
                    NodeText.TextLineItem txtItem = lastItem as NodeText.TextLineItem;
                    if (txtItem != null)
                    {
                        txtItem.isLastLineItemInBlock = true;
                    }
                }

                // wrapPoint may drop by one if the whole last item was spaces.
                RemoveTrailingSpaces(ref wrapPoint);
            }

            // Guards against a wrap point beyond the list and returns false when no item is kept,
            // leaving the line unchanged.
            int itemsToFixup = Math.Min(1 + wrapPoint, lineItems.Count);
            if (itemsToFixup <= 0)
            {
                return false;
            }

            // before moving the line to the next line, we need to fix up the elements
            // to their final position
            this.currLineInfo.RecalcBaseLinesAndRight(itemsToFixup);
            // It counts as the last line when no item will remain after the wrap.
            FixupCurrLineElems(itemsToFixup, itemsToFixup == lineItems.Count);

            SkipSpaces(ref itemsToFixup);

            // remove the line items that ended up on the current line from the vector
            // of items that need to be positioned
            lineItems.RemoveRange(0, itemsToFixup);
            // Floating objects queued while this line was built are placed below it before the
            // next line asks for its free area.
            PositionPendingFloatingObjects();

            //intiialize the parameters for a new line
            this.currLineInfo.Initialize(this.currLineInfo.Bottom, false, ref this);

            this.currLineInfo.BumpLineNumber();

            // CurrNode must be set here. A null entry marks the line end in a cache: after the
            // last kept item in its node's cache, or at the end of the current node's cache when
            // that item is last there or absent.
            if (!this.CurrNode.IsPositioningFromCache)
            {
                if (lastItem == null)
                {
                    this.CurrNode.CachedLineItems.Add(null);
                }
                else
                {
                    NodeBase.LineItemCache cache = lastItem.Node.CachedLineItems;
                    int cacheIdx = cache.LastIndexOf(lastItem);

                    if (cacheIdx < 0 || cacheIdx == cache.Count - 1)
                    {
                        // cache the line end
                        this.CurrNode.CachedLineItems.Add(null);
                    }
                    else
                    {
                        // replace the line end
                        cache.Insert(cacheIdx + 1, null);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Re-initialises the current line at the new top, which also recomputes its free area, and
        /// grows the measured height to cover it.
        /// </summary>
        internal void OffsetCurrLineVertically(int vertOffset)
        {
            int top = this.currLineInfo.Top + vertOffset;

            this.currLineInfo.Initialize(top, false, ref this);
            this.IncreaseCalcSizeBottom(this.currLineInfo.Bottom);
        }

        #endregion Line management

        #region LineItem management

        internal void AddLineItem(LineItem item)
        {
            this.AddLineItem(item, true);
        }

        /// <summary>
        /// A leading space first makes the previous item a wrap point. The item is then cleared
        /// past floating objects per its style, added, and cached now only if no wrap can move it
        /// off this line. A trailing space or a break point in the item sets the wrap point, and an
        /// overflowing line is wrapped; items still on the line after that are cached if not cached
        /// yet.
        /// </summary>
        internal void AddLineItem(LineItem item, bool cacheItem)
        {
            if (item != null)
            {
                if (item.BeginsWithSpace)
                {
                    AddLineBreakPoint();
                }

                ClearFloatingObjectsHelper(item.Node.StyleIfAllocated);

                this.currLineInfo.InternalAddLineItem(item);

                bool cachedItem = false;

                if (cacheItem && !currLineInfo.WillLastItemMoveToNextLineOnWrap() && currLineInfo.LineItems.Contains(item))
                {
                    item.Node.CachedLineItems.Add(item);
                    cachedItem = true;
                }

                // AddLineBreakPoint() should be performed after the item caching
                if (item.EndsWithSpace && !(item.Node is NodeEditSpace))
                {
                    AddLineBreakPoint();
                }
                else if (item.ContainsBreakPoint)
                {
                    // Marks the end of the list as the wrap point for an item holding a break
                    // point.
                    this.currLineInfo.LastWrapPoint = this.currLineInfo.LineItems.Count;
                }

                // Nodes positioning from a cache replay their stored line ends instead of wrapping
                // here.
                if (this.IsLineOverflowed && this.WrapTextEnabled && !item.Node.IsPositioningFromCache)
                {
                    this.WrapLine(true, true);
                }

                if (cacheItem && this.currLineInfo.LineItems.Contains(item) && !cachedItem)
                {
                    item.Node.CachedLineItems.Add(item);
                }
            }
        }

        /// <summary>
        /// Lets the line wrap after its current last item; an empty line is left unchanged.
        /// </summary>
        internal void AddLineBreakPoint()
        {
            if (this.currLineInfo.HasLineItems)
            {
                this.currLineInfo.LastItem.CanWrapAfterThisItem = true;
                this.currLineInfo.LastWrapPoint = this.currLineInfo.LineItems.Count;
            }
        }

        /// <summary>
        /// Moves the current line down by one font height of the current node, or of the base font
        /// when there is no node.
        /// </summary>
        internal void InsertEmptyLine()
        {
            int height = GetFontHeight();
            this.OffsetCurrLineVertically(height);
        }

        internal int GetFontHeight()
        {
            if (this.CurrNode == null)
            {
                return this.cache.GetFontHeight(this.cache.BaseFont);
            }
            else
            {
                return this.cache.GetFontHeight(this.CurrNode);
            }
        }

        /// <summary>
        /// True only when the line has floating objects, the item would make it taller, and at that
        /// taller height the free area is narrower than now.
        /// </summary>
        internal bool AffectsAvailableWidth(LineItem item)
        {
            int newLineHeight;
            if (this.currLineInfo.HasFloatingObjects && this.currLineInfo.AffectsHeight(item, out newLineHeight))
            {
                if (this.GetAvailableHorizArea(this.currLineInfo.Top, newLineHeight).Width < this.currLineInfo.LayoutAreaWidth)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Pushes right-floating objects that overlap the line vertically and start left of its
        /// right edge so that they begin at that edge; used in sizing mode.
        /// </summary>
        private void ShiftRightFloatingObjectsAsNecessary(Rectangle lineRect)
        {
            if (this.HasFloatingObjects)
            {
                foreach (FloatingObjectInfo objInfo in this.FloatingObjects)
                {
                    if (FloatType.Right == objInfo.FloatTyle &&
                        objInfo.rect.Left < lineRect.Right &&
                        FormattedTextUtils.IntersectsVertically(objInfo.rect, lineRect))
                    {
                        objInfo.OffsetHorizontally(lineRect.Right - objInfo.rect.Left);
                    }
                }
            }
        }

        /// <summary>
        /// Places each pending object at the layout's left edge under the current line, or under
        /// the lowest object its ClearFloatingElements style clears, then moves it to where the
        /// floating objects already placed leave room. Right floats narrower than the layout are
        /// right-aligned. Each object grows calcSizeRect, gets its element placed unless only
        /// sizing, and joins FloatingObjects, so the next pending object avoids it.
        /// </summary>
        internal void PositionPendingFloatingObjects()
        {
            if (HasPendingFloatingObjects)
            {
                int currLineBottom = this.currLineInfo.Bottom;
                foreach (FloatingObjectInfo objInfo in this.PendingFloatingObjects)
                {
                    BlockItem item = objInfo.Item;

                    Rectangle rect = new Rectangle(this.layoutRect.Left, currLineBottom, item.size.Width, item.size.Height);

                    FloatingObjectInfo bottomMostFloatingObject = item.Node.HasStyle ? GetBottomMostFloatingObject(item.Node.Style.ClearFloatingElements) : null;

                    if (bottomMostFloatingObject != null)
                    {
                        // Later pending objects also start from this lower bottom.
                        rect.Y = currLineBottom = bottomMostFloatingObject.rect.Bottom;
                    }

                    Rectangle requiredArea = rect;
                    bool requiredAreaChanged = ClearNecessaryFloatingObjects(ref requiredArea);
                    rect.Location = requiredArea.Location;

                    if (FloatType.Right == objInfo.FloatTyle &&
                        rect.Width < this.layoutRect.Width)
                    {
                        if (!requiredAreaChanged)
                        {
                            DrawUtility.AdjustHAlign(HAlign.Right, ref rect, this.layoutRect);
                        }
                        else
                        {
                            DrawUtility.AdjustHAlign(HAlign.Right, ref rect, requiredArea);
                        }
                    }

                    objInfo.rect = rect;

                    this.IncreaseCalcSize(rect);

                    if (!this.CalcSizeOnly)
                    {
                        if (item.Elem == null && this.ContainerElemInfo != null)
                        {
                            item.Node.CreateUIElement(ref this, item);
                        }

                        if (item.Elem != null)
                        {
                            item.Elem.Offset(objInfo.rect.X, objInfo.rect.Y, true);
                            this.ContainerElemInfo.ContainerElem.ChildElements.Add(item.Elem);
                        }
                    }

                    this.FloatingObjects.Add(objInfo);
                }

                PendingFloatingObjects.Clear();
            }
        }

        internal Rectangle GetAvailableHorizArea(int y, int height)
        {
            Rectangle horizontalArea;
            GetAvailableHorizArea(y, height, out horizontalArea);
            return horizontalArea;
        }

        internal Rectangle GetAvailableHorizArea(Rectangle verticalArea)
        {
            Rectangle horizontalArea;
            GetAvailableHorizArea(verticalArea, out horizontalArea);
            return horizontalArea;
        }

        internal bool GetAvailableHorizArea(int y, out Rectangle availableHorizArea)
        {
            return GetAvailableHorizArea(y, 1, out availableHorizArea);
        }

        private bool GetAvailableHorizArea(int y, int height, out Rectangle horizontalArea)
        {
            return GetAvailableHorizArea(new Rectangle(0, y, 0, height), out horizontalArea);
        }

        /// <summary>
        /// Starts with layoutRect at the requested vertical band and narrows it for each floating
        /// object that overlaps the band: left floats raise the left edge, right floats lower the
        /// right edge. With layout x 0 and width 300, a left float ending at 80 and a right float
        /// starting at 220 leave x 80 and width 140. Returns true when any floating object
        /// overlapped.
        /// </summary>
        private bool GetAvailableHorizArea(Rectangle verticalArea, out Rectangle horizontalArea)
        {
            horizontalArea = this.layoutRect;
            horizontalArea.Y = verticalArea.Y;
            horizontalArea.Height = verticalArea.Height;

            bool result = false;

            if (this.HasFloatingObjects)
            {
                int newX = horizontalArea.X;
                int newRight = horizontalArea.Right;

                foreach (FloatingObjectInfo objInfo in this.FloatingObjects)
                {
                    Rectangle floatingRect = objInfo.rect;
                    if (FormattedTextUtils.IntersectsVertically(verticalArea, floatingRect))
                    {
                        result = true;
                        if (FloatType.Right == objInfo.FloatTyle)
                        {
                            newRight = Math.Min(newRight, floatingRect.X);
                        }
                        else
                        {
                            newX = Math.Max(newX, floatingRect.Right);
                        }
                    }
                }

                horizontalArea.X = newX;
                horizontalArea.Width = newRight - newX;
            }

            // In sizing mode with no layout width, the area is made unbounded up to int.MaxValue
            // so the sum of X and Width cannot overflow.
            if (this.CalcSizeOnly && this.layoutRect.Width == 0)
            {
                horizontalArea.Width = int.MaxValue - horizontalArea.X;
            }

            return result;
        }

        // returns true if the area was changed by the call
        private bool ClearNecessaryFloatingObjects(ref Rectangle requiredArea)
        {
            bool rectChanged = false;
            if (this.HasFloatingObjects)
            {
                List<FloatingObjectInfo> elemsCopy = new List<FloatingObjectInfo>(this.FloatingObjects);

                elemsCopy.Sort(new FloatingObjectInfo.FloatingObjectBottomComparer());

                foreach (FloatingObjectInfo objInfo in elemsCopy)
                {
                    if (objInfo.rect.Bottom > requiredArea.Top)
                    {
                        Rectangle availableHorizArea;

                        if (!GetAvailableHorizArea(requiredArea, out availableHorizArea))
                        {
                            break;
                        }

                        if (availableHorizArea.Width >= requiredArea.Width)
                        {
                            requiredArea.X = availableHorizArea.X;
                            requiredArea.Width = availableHorizArea.Width;
                            rectChanged = true;
                            break;
                        }
                        else
                        {
                            requiredArea.Y = objInfo.rect.Bottom;
                            if (!GetAvailableHorizArea(requiredArea, out availableHorizArea))
                            {
                                requiredArea.Width = availableHorizArea.Width;
                            }
                            rectChanged = true;
                        }
                    }
                }
            }

            return rectChanged;
        }

        /// <summary>
        /// Returns the object with the greatest bottom among left, right or all floats as the value
        /// requests; ties go to the later object. Default and None return null without reading the
        /// list.
        /// </summary>
        internal FloatingObjectInfo GetBottomMostFloatingObject(ClearFloatingElements clearFloatingElems)
        {
            FloatingObjectInfo bottomMostFloatingObject = null;

            if (ClearFloatingElements.Default != clearFloatingElems &&
                ClearFloatingElements.None != clearFloatingElems)
            {
                bool clearLeft = ClearFloatingElements.Left == clearFloatingElems || ClearFloatingElements.All == clearFloatingElems;
                bool clearRight = ClearFloatingElements.Right == clearFloatingElems || ClearFloatingElements.All == clearFloatingElems;

                foreach (FloatingObjectInfo objInfo in this.FloatingObjects)
                {
                    if ((clearLeft && FloatType.Left == objInfo.FloatTyle) || (clearRight && FloatType.Right == objInfo.FloatTyle))
                    {
                        if (bottomMostFloatingObject == null || objInfo.rect.Bottom >= bottomMostFloatingObject.rect.Bottom)
                        {
                            bottomMostFloatingObject = objInfo;
                        }
                    }
                }
            }

            return bottomMostFloatingObject;
        }

        internal bool ClearFloatingObjectsHelper(ClearFloatingElements clearFloatingElems)
        {
            return this.ClearFloatingObjectsHelper(clearFloatingElems, true);
        }

        /// <summary>
        /// Only acts when the current line has floating objects. If a matching object ends below
        /// the line's top, the line is optionally finished first and then moved down to that
        /// bottom. Returns true whenever a matching object exists, even if the line did not need to
        /// move.
        /// </summary>
        internal bool ClearFloatingObjectsHelper(ClearFloatingElements clearFloatingElems, bool finishCurrentLine)
        {
            if (currLineInfo.HasFloatingObjects)
            {
                FloatingObjectInfo bottomMostFloatingObject = GetBottomMostFloatingObject(clearFloatingElems);

                if (bottomMostFloatingObject != null)
                {
                    int floatingObjectBottom = bottomMostFloatingObject.rect.Bottom;
                    int vertOffset = floatingObjectBottom - this.currLineInfo.Top;
                    if (vertOffset > 0)
                    {
                        if (finishCurrentLine)
                        {
                            this.FinishCurrentLine();
                        }

                        this.OffsetCurrLineVertically(vertOffset);
                    }

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A null style means nothing to clear.
        /// </summary>
        internal bool ClearFloatingObjectsHelper(StyleInfo style)
        {
            return style != null && ClearFloatingObjectsHelper(style.ClearFloatingElements);
        }

        /// <summary>
        /// The object waits until the current line is finished; on an empty line it is placed at
        /// once and the line is re-initialised at the same top so its free area leaves room for the
        /// object.
        /// </summary>
        internal void AddFloatingItem(BlockItem item)
        {
            FloatingObjectInfo objInfo = new FloatingObjectInfo(item);
            this.PendingFloatingObjects.Add(objInfo);

            if (!this.LineHasContent)
            {
                this.PositionPendingFloatingObjects();
                this.currLineInfo.Initialize(this.currLineInfo.Top, false, ref this);
            }
        }

        #endregion LineItem management

        #region IDisposable Members

        /// <summary>
        /// The field is set to null so a second Dispose does nothing.
        /// </summary>
        public void Dispose()
        {
            if (containerElemInfo != null)
            {
                containerElemInfo.DisposeUnusedElems();
                containerElemInfo = null;
            }
        }

        #endregion
    }
}
