/*
 * Pairs a floating block item with the rectangle it occupies. Its float type is read once from the
 * node's style, or is None when the node has no style. Instances can be shifted sideways and
 * ordered by bottom edge.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// class to keep the floating objects (usually tables and images) element and rectangle
    /// </summary>
	internal class FloatingObjectInfo
	{
		private BlockItem item;
        private FloatType floatType;
		internal Rectangle rect = Rectangle.Empty;

        internal FloatingObjectInfo(BlockItem item)
		{
			this.item = item;
            floatType = item.Node.HasStyle ? item.Node.Style.FloatType : FloatType.None;
		}

        internal FloatType FloatTyle
		{
            get { return floatType; }
		}

		internal BlockItem Item
		{
			get { return item; }
		}

        internal void OffsetHorizontally(int delta)
        {
            // Moves the rectangle and, when the item has an element, the element by the same
            // amount so they stay aligned.
            this.rect.X += delta;
            if (item.Elem != null)
                item.Elem.Offset(delta, 0, true);
        }

        internal class FloatingObjectBottomComparer : IComparer<FloatingObjectInfo>
        {
            #region IComparer<FloatingObjectInfo> Members

            public int Compare(FloatingObjectInfo x, FloatingObjectInfo y)
            {
                // Ascending order by bottom edge: bottoms 40 and 25 put the 25 one first.
                return x.rect.Bottom.CompareTo(y.rect.Bottom);
            }

            #endregion
        }
    }
}
