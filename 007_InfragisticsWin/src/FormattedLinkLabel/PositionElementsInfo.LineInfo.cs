/*
 * Tracks the line currently being laid out: its top, the right edge reached by the items added so
 * far, the horizontal layout area left free by floating objects, and its height split into the
 * space above the top base line, the space between the base lines and the space below the bottom
 * base line. Items come in through InternalAddLineItem, which widens the line and folds each
 * item's height into those three spaces through AdjustBaseLines. RecalcBaseLinesAndRight rebuilds
 * the same values from a prefix of the item list after items are split, trimmed or removed.
 * Initialize must run whenever the line moves to a new top, because it asks the owning
 * PositionElementsInfo for the free horizontal area at that height and recomputes the wrap point
 * and metrics for any items carried over.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    
    /// <summary>
    /// Struct containing info needed during repositioning of UIElements in a FormattedText object.
    /// </summary>
    partial struct PositionElementsInfo : IDisposable
    {
        #region LineInfo

        /// <summary>
        /// Being a struct, any copy of LineInfo is independent, so the owner keeps it in a field
        /// and mutates it in place through that field; changes made through a local copy would be
        /// lost.
        /// </summary>
        internal struct LineInfo
        {
            #region Member variables

            /// <summary>
            /// Absolute y of the line; moved only by Initialize.
            /// </summary>
            private int top;
            /// <summary>
            /// Absolute x reached by the items so far: it starts at layoutAreaLeft and grows by
            /// each item's width, so it can pass layoutAreaRight when the line overflows.
            /// </summary>
            private int right;

            //  index in the lineItems vector after which the line can be wrapped (the last item that can be left on the line)
            private int lastWrapPoint;

            //  items added to the line so far, empty when no items on the line
            private List<LineItem> lineItems;

            /// <summary>
            /// Bounds of the free horizontal area at this line's height, taken from the owner in
            /// Initialize after floating objects are subtracted.
            /// </summary>
            private int layoutAreaLeft;
            private int layoutAreaRight;
            /// <summary>
            /// True when at least one floating object overlapped the line's vertical band at the
            /// last Initialize.
            /// </summary>
            private bool hasFloatingObjects;

            //  these 3 properties store the information where the base line is for the text on the line
            private int spaceAboveTopBaseLine;
            private int spaceBetweenBaseLines;
            private int spaceBelowBottomBaseLine;

            //  accumulates line height info
            private int height;
            /// <summary>
            /// Zero in a fresh struct; the first Initialize sets it to 1, and after that only
            /// BumpLineNumber changes it, so numbering continues across Initialize calls.
            /// </summary>
            private int lineNumber;

            // this indicates whether the line was not wrapped before going to next line
            // the goal is to distinguish empty lines caused by carriage returns
            // from those where the empty line was introduced by floating objects -
            // if a line was wrapped the recalculation of the layout doesn't always
            // produce the same results
            private bool logicalLineEnded;

            #endregion Member variables

            // line element positions
            #region LineCoordinates

            internal int Top
            {
                get
                {
                    return this.top;
                }
            }

            /// <summary>
            /// Absolute y of the top base line, e.g. top 100 with 4 pixels above it gives 104.
            /// </summary>
            internal int TopBaseLine
            {
                get
                {
                    return this.top + this.spaceAboveTopBaseLine;
                }
            }

            /// <summary>
            /// Measured up from Bottom: with top 100, height 20 and 3 pixels below, the bottom base
            /// line is at 117.
            /// </summary>
            internal int BottomBaseLine
            {
                get
                {
                    return this.Bottom - this.spaceBelowBottomBaseLine;
                }
            }

            internal int Height
            {
                get
                {
                    return this.height;
                }
            }

            internal int Bottom
            {
                get
                {
                    return this.top + this.height;
                }
            }

            internal int Right
            {
                get
                {
                    return this.right;
                }
            }

            internal int SpaceAboveTopBaseLine
            {
                get
                {
                    return this.spaceAboveTopBaseLine;
                }
            }

            internal int SpaceBetweenBaseLines
            {
                get
                {
                    return this.spaceBetweenBaseLines;
                }
            }

            internal int SpaceBelowBottomBaseLine
            {
                get
                {
                    return this.spaceBelowBottomBaseLine;
                }
            }

            #endregion LineCoordinates

            #region LastWrapPoint

            internal int LastWrapPoint
            {
                get
                {
                    return this.lastWrapPoint;
                }
                set
                {
                    this.lastWrapPoint = value;
                }
            }

            /// <summary>
            /// -1 is the value for no wrap point, as set by InitializeLastWrapPoint.
            /// </summary>
            internal bool HasWrapPoint
            {
                get
                {
                    return this.lastWrapPoint >= 0;
                }
            }

            #endregion LastWrapPoint

            #region LineItems

            /// <summary>
            /// Created on first access with room for 4 items; HasLineItems and LastItem read the
            /// field directly so that they don't allocate a list.
            /// </summary>
            internal List<LineItem> LineItems
            {
                get
                {
                    if (this.lineItems == null)
                        this.lineItems = new List<LineItem>(4);
                    return this.lineItems;
                }
            }

            internal void InternalAddLineItem(LineItem lineItem)
            {
                // Any added item means the line has content again, so it no longer counts as
                // ended.
                this.LogicalLineEnded = false;
                this.LineItems.Add(lineItem);
                AdjustBaseLinesAndRight(lineItem);
            }

            /// <summary>
            /// Only grows the metrics; removing items needs ResetBaseLinesAndRight or
            /// RecalcBaseLinesAndRight to shrink them again.
            /// </summary>
            internal void AdjustBaseLinesAndRight(LineItem item)
            {
                this.right += item.size.Width;
                LineInfo.AdjustBaseLines(item, ref this.height, ref this.spaceAboveTopBaseLine, ref this.spaceBetweenBaseLines, ref this.spaceBelowBottomBaseLine);
            }

            /// <summary>
            /// Static with ref parameters so AffectsHeight can run it on copies without touching
            /// the line. For FromTopBaseLine an item of height 16 with offset -12 needs 12 pixels
            /// above the top base line and 4 between the base lines; for FromBottomBaseLine an item
            /// of height 16 with offset 3 needs 3 pixels below and 13 between. The base-line cases
            /// take the sum of all three spaces as the candidate height.
            /// </summary>
            internal static void AdjustBaseLines(LineItem item, ref int height, ref int spaceAboveTopBaseLine, ref int spaceBetweenBaseLines, ref int spaceBelowBottomBaseLine)
            {
                int newHeight;
                int offset = item.Offset;
                LineItem.LineItemOffsetType offsetType = item.OffsetType;

                switch (offsetType)
                {
                    case LineItem.LineItemOffsetType.FromTopBaseLine:
                        spaceAboveTopBaseLine = Math.Max(spaceAboveTopBaseLine, -offset);
                        spaceBetweenBaseLines = Math.Max(spaceBetweenBaseLines, item.size.Height + offset);
                        newHeight = spaceAboveTopBaseLine + spaceBetweenBaseLines + spaceBelowBottomBaseLine;
                        break;
                    // Offset types not listed are handled the same way as FromBottomBaseLine.
                    default:
                    case LineItem.LineItemOffsetType.FromBottomBaseLine:
                        spaceBelowBottomBaseLine = Math.Max(spaceBelowBottomBaseLine, offset);
                        spaceBetweenBaseLines = Math.Max(spaceBetweenBaseLines, item.size.Height - offset);
                        newHeight = spaceAboveTopBaseLine + spaceBetweenBaseLines + spaceBelowBottomBaseLine;
                        break;
                    // The top-, middle- and bottom-anchored cases leave the base line spaces alone
                    // and only give a candidate height.
                    case LineItem.LineItemOffsetType.FromTop:
                        newHeight = item.size.Height + offset;
                        break;
                    // The line must be tall enough on both sides of its middle: height 14 with
                    // offset -10 gives 10 above and 4 below the middle, so the candidate is 2 * 10
                    // = 20.
                    case LineItem.LineItemOffsetType.FromMiddle:
                        int offsetTop = -offset;
                        int offsetBottom = item.size.Height - offsetTop;
                        newHeight = 2 * Math.Max(offsetTop, offsetBottom);
                        break;
                    case LineItem.LineItemOffsetType.FromBottom:
                        newHeight = item.size.Height - offset;
                        break;
                }

                // MinLineHeight acts as a floor for the candidate height.
                if (newHeight < item.MinLineHeight)
                {
                    newHeight = item.MinLineHeight;
                }

                // The line height only grows here; a shorter item leaves it unchanged.
                if (height < newHeight)
                {
                    height = newHeight;
                }
            }

            /// <summary>
            /// Runs AdjustBaseLines on copies of the base line spaces and the current height, so
            /// the line itself is not changed; returns true only when the item would make the line
            /// taller, and gives that taller height back.
            /// </summary>
            internal bool AffectsHeight(LineItem item, out int newHeight)
            {
                int newSpaceAboveTopBaseLine = this.spaceAboveTopBaseLine;
                int newSpaceBetweenBaseLines = this.spaceBetweenBaseLines;
                int newSpaceBelowBottomBaseLine = this.spaceBelowBottomBaseLine;
                newHeight = height;

                AdjustBaseLines(item, ref newHeight, ref newSpaceAboveTopBaseLine, ref newSpaceBetweenBaseLines, ref newSpaceBelowBottomBaseLine);

                return !(newHeight == height);
            }

            /// <summary>
            /// Right goes back to the layout area's left edge, not to zero, since it is an absolute
            /// coordinate.
            /// </summary>
            internal void ResetBaseLinesAndRight()
            {
                spaceAboveTopBaseLine = spaceBetweenBaseLines = spaceBelowBottomBaseLine = 0;
                height = 0;
                right = LayoutAreaLeft;
            }

            internal void RecalcBaseLinesAndRight()
            {
                RecalcBaseLinesAndRight(this.lineItems != null ? this.lineItems.Count : 0);
            }

            /// <summary>
            /// Rebuilds height, base lines and right from the first itemsToProcess items only,
            /// which lets callers measure the part of the line that stays before a wrap;
            /// itemsToProcess must not exceed the item count or the list indexer throws.
            /// </summary>
            internal void RecalcBaseLinesAndRight(int itemsToProcess)
            {
                this.ResetBaseLinesAndRight();

                if (this.lineItems != null)
                {
                    for (int i = 0; i < itemsToProcess; i++)
                    {
                        AdjustBaseLinesAndRight(this.lineItems[i]);
                    }
                }
            }

            /// <summary>
            /// Covers only the occupied width from the layout area's left edge to Right, whereas
            /// GetLayoutAreaRect covers the whole free width.
            /// </summary>
            internal Rectangle GetLineRect()
            {
                return new Rectangle(LayoutAreaLeft, Top, Right - LayoutAreaLeft, Height);
            }

            internal Rectangle GetLayoutAreaRect()
            {
                return new Rectangle(LayoutAreaLeft, Top, LayoutAreaWidth, Height);
            }

            /// <summary>
            /// Null when the line has no items, without allocating the list.
            /// </summary>
            internal LineItem LastItem
            {
                get
                {
                    int lastItemIdx = this.lineItems != null ? this.lineItems.Count - 1 : -1;
                    if (lastItemIdx < 0)
                        return null;

                    return this.lineItems[lastItemIdx];
                }
            }

            internal bool HasLineItems
            {
                get
                {
                    return this.lineItems != null && this.lineItems.Count > 0;
                }
            }

            #endregion LineItems

            // line layout parameters
            #region Layout area parameters

            internal int LayoutAreaLeft
            {
                get
                {
                    return this.layoutAreaLeft;
                }
            }

            internal int LayoutAreaRight
            {
                get
                {
                    return this.layoutAreaRight;
                }
            }

            internal int LayoutAreaWidth
            {
                get
                {
                    return this.layoutAreaRight - this.layoutAreaLeft;
                }
            }

            internal bool HasFloatingObjects
            {
                get
                {
                    return this.hasFloatingObjects;
                }
            }

            #endregion Layout area Parameters

            #region Init & Cleanup

            /// <summary>
            /// Scans from the end: an item with CanWrapAfterThisItem gives the index after it, an
            /// item with ContainsBreakPoint gives its own index, and the first match wins. For
            /// items A, B, C where only B has CanWrapAfterThisItem the result is 2; with no match
            /// it stays -1.
            /// </summary>
            private void InitializeLastWrapPoint()
            {
                this.lastWrapPoint = -1;

                if (this.lineItems != null)
                {
                    for (int i = this.lineItems.Count - 1; i >= 0; i--)
                    {
                        LineItem item = this.lineItems[i];

                        if (item.CanWrapAfterThisItem)
                        {
                            this.lastWrapPoint = 1 + i;
                            return;
                        }

                        if (item.ContainsBreakPoint)
                        {
                            this.lastWrapPoint = i;
                            return;
                        }
                    }
                }
            }

            #endregion Init & Cleanup

            internal int LineNumber
            {
                get
                {
                    return this.lineNumber;
                }
            }

            internal void BumpLineNumber()
            {
                this.lineNumber++;
            }

            /// <summary>
            /// The layout area must be set before RecalcBaseLinesAndRight, because the reset inside
            /// it moves Right back to LayoutAreaLeft. Passing clearLineItems false keeps the items
            /// that were carried over, so their metrics and wrap point are rebuilt at the new top.
            /// </summary>
            internal void Initialize(int top, bool clearLineItems, ref PositionElementsInfo info)
            {
                this.top = top;

                Rectangle newLayoutRect;
                // The free area is probed with the height held before the recalculation below, and
                // with at least 1 pixel so a fresh line of height 0 still detects floating objects
                // at its top.
                this.hasFloatingObjects = info.GetAvailableHorizArea(top, Math.Max(1, this.Height), out newLayoutRect);

                this.layoutAreaLeft = newLayoutRect.Left;
                this.layoutAreaRight = newLayoutRect.Right;
                this.right = this.layoutAreaLeft;

                if (this.lineItems != null && clearLineItems)
                {
                    this.lineItems.Clear();
                }

                InitializeLastWrapPoint();

                this.RecalcBaseLinesAndRight();

                if (lineNumber == 0)
                    lineNumber = 1;
            }

            internal bool LogicalLineEnded
            {
                get
                {
                    return this.logicalLineEnded;
                }
                set
                {
                    this.logicalLineEnded = value;
                }
            }

            /// <summary>
            /// True when some item before the last one has CanWrapAfterThisItem, so a wrap there
            /// could move the last item away; e.g. items A, B, C with A wrappable gives true. An
            /// empty line gives false, although reading LineItems allocates the list.
            /// </summary>
            internal bool WillLastItemMoveToNextLineOnWrap()
            {
                if (this.LineItems.Count == 0)
                {
                    return false;
                }

                return this.LineItems.Take(this.LineItems.Count - 1).Any(i => i.CanWrapAfterThisItem);
            }
        }

        #endregion LineInfo
    }
}
