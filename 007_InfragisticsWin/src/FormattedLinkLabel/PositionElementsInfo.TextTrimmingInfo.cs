/*
 * Two holders for text trimming state. TextTrimmingInfo keeps the resolved trimming mode together
 * with the items and layout rectangle of the most recently fixed-up line, so that line can still
 * be trimmed later. ElementTextTrimmingInfo records, for one trimmed element, the element, its
 * optional ellipsis element and the trim x offset and character position, where -1 means not set.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// Struct containing info needed during repositioning of UIElements in a FormattedText object.
    /// </summary>
    partial struct PositionElementsInfo : IDisposable
    {
        internal class TextTrimmingInfo
        {
            internal TextTrimming mode;
            internal List<LineItem> prevLineItems;
            internal Rectangle prevLineLayoutRect;

            internal TextTrimmingInfo(TextTrimming trimmingModeResolved)
            {
                this.mode = trimmingModeResolved;
                this.prevLineItems = new List<LineItem>();
                this.prevLineLayoutRect = Rectangle.Empty;
            }
        }

        internal class ElementTextTrimmingInfo
        {
            internal UIElement nodeElem;
            internal EllipsisUIElement ellipsisElem;
            internal int ellipsisLocX = -1;
            internal int ellipsisCharPos = -1;
        }
    }
}
