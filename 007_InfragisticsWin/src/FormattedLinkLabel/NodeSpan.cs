using System;
using System.Drawing;

namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// Node that represents an inline node (LayoutStyle == Inline)
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{GetType().Name,nq}: {Style}")]
    internal class NodeSpan : NodeInline
    {
        #region Constants

        /// <summary>
        /// XML counterpart of the span element node
        /// </summary>
        public const string XML_ELEMENT_NAME = "span";

        #endregion

        #region Constructors and Destructors

        internal NodeSpan()
            : this((StyleInfo)null)
        {
        }

        internal NodeSpan(StyleInfo style)
        {
            this.Style = style;
        }
        #endregion

        #region Properties

        public override string XmlElementName
        {
            get { return NodeSpan.XML_ELEMENT_NAME; }
        }
        #endregion

        #region Base Class Overrides

        public override bool IsFormattingNode
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Overridden. Ties item to one UIElement instance. Span does not paint anything.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="itemArg"></param>
        public override void CreateUIElement(ref PositionElementsInfo info,
            ItemBase itemArg)
        {
            LineItem item = (LineItem)itemArg;
            SectionUIElement elem = info.ContainerElemInfo.CreateSectionElement(this);
            elem.Rect = new Rectangle(Point.Empty, item.size);
            item.Elem = elem;
        }

        // Spans are expanded to meet their minwidth
        // despite this not being allowed in HTML
        protected override void PositionChildNodes(ref PositionElementsInfo info)
        {
            // Floating objects are cleared based on the style before any children are positioned.
            StyleInfo style = this.StyleIfAllocated;

            info.ClearFloatingObjectsHelper(style);

            // Without a min-width, layout is the same as the base class.
            if (style == null || style.MinWidthNonAlloc == null)
            {
                base.PositionChildNodes(ref info);
                return;
            }

			// This functionality is:
			// 1. Incorrect according to HTML standards
			// 2. Not bidirectional, so only works when parent container's width
            // increases, but not when it decreases.
			//
            StyleInfo.DimensionInfo measurement = this.Style.MinWidthNonAlloc;

            // Recorded before the children run, so the width they used can be measured afterwards.
            int lineTop = info.currLineInfo.Top;
            int lineRight = info.currLineInfo.Right;

            base.PositionChildNodes(ref info);

            // If we're in the same line as where we started as is the case in common span nodnes
            // (e.g. a "<span style='width:50px'>A</span><span style='width:50px'>B</span>" ) calculation
            // would be incorrect and not account for vertical align attributes. PositionChildNodes()
            // repositions already added width item line items accordingly.
            if (lineTop == info.currLineInfo.Top &&
                    lineRight < info.currLineInfo.Right &&
                    info.currLineInfo.Right - lineRight < measurement.Value)
            {
                LineItem lastItem = info.currLineInfo.LastItem;

                // For example, a 50px minimum with 30px of content adds a 20px filler item.
                Size sz = new Size(measurement.Value - (info.currLineInfo.Right - lineRight), 0);

                LineItem item = new LineItem(this, sz, null);

                if (lastItem != null)
                {
                    // The filler takes the last item's vertical offset and height so it does not
                    // change the line's alignment.
                    item.Offset = lastItem.Offset;
                    item.OffsetType = lastItem.OffsetType;
                    item.size.Height = lastItem.size.Height;
                }

                info.AddLineItem(item);
            }
        }

        /// <summary>
        /// The clone keeps callers from changing this node's style.
        /// </summary>
        protected override StyleInfo GetNodeSpanEquivalent()
        {
            // Span node's style is not lazy allocated.
            return this.Style.Clone();
        }

        public override NodeBase GetEquivalentNodeAfterClearingAttributes(string[] attributesToClear)
        {
            StyleInfo style = this.StyleIfAllocated;
            if (style != null)
                style.RemoveAttributes(attributesToClear);

            // Null tells the caller this span has nothing left to express once the given
            // attributes are removed.
            if (style == null || style.IsEmpty)
                return null;

            return this;
        }
        #endregion
    }
}
