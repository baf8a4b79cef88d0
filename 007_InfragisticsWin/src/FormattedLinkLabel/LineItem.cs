/*
 * Describes one measured item placed on a text line: its vertical offset and the anchor that
 * offset is measured from, space flags used for wrapping, and a minimum line height. On
 * construction the anchor is taken from the nearest non-default vertical alignment on the node or
 * its ancestors; if none is found, the node's default anchor is used.
 */
using System;
using System.Drawing;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// LineItem class keeps temporary value of item on line
	/// </summary>
	internal class LineItem: ItemBase
	{
		private int offset; // vertical offset
        private LineItemOffsetType offsetType;
        private bool beginsWithSpace;
        private bool endsWithSpace;
        private bool isSpace;
        private bool containsBreakPoint;

        private int minLineHeight;            
        private bool canWrapAfterThisItem;

        internal LineItem(NodeBase node, Size size, object itemInfo) :
            base(node, size, itemInfo)
		{
            // Runs after the base constructor has stored the size, so the FromMiddle case can use
            // the height.
            InitOffsetType();
		}

		internal int Offset
		{
			get { return offset; }
			set { offset = value; }
		}

        internal LineItemOffsetType OffsetType
        {
            get
            {
                return offsetType;
            }
            set
            {
                offsetType = value;
            }
        }

        internal bool BeginsWithSpace
        {
            // An item that is itself a space counts as beginning and ending with a space, whatever
            // the stored flags say.
            get { return beginsWithSpace || isSpace; }
            set { beginsWithSpace = value; }
        }

        internal bool EndsWithSpace
        {
            get { return endsWithSpace || isSpace; }
            set { endsWithSpace = value; }
        }

        internal bool IsSpace
        {
            get { return isSpace; }
            set { isSpace = value; }
        }

        internal bool ContainsBreakPoint
        {
            get { return containsBreakPoint; }
            set { containsBreakPoint = value; }
        }

        internal bool CanWrapAfterThisItem
        {
            // Wrapping after this item is allowed when it ends with a space, which includes space
            // items, or when it was explicitly marked.
            get { return EndsWithSpace || canWrapAfterThisItem; }
            set { canWrapAfterThisItem = value; }
        }

        /// <summary>
        /// Default and any unlisted alignment return defVal; BaseLine maps to FromBottomBaseLine,
        /// so FromTopBaseLine is never produced here.
        /// </summary>
        internal static LineItemOffsetType VerticalAlignToOffsetType(VerticalAlignment align, LineItemOffsetType defVal)
        {
            switch (align)
            {
                case VerticalAlignment.BaseLine:
                    return LineItemOffsetType.FromBottomBaseLine;
                case VerticalAlignment.Bottom:
                    return LineItemOffsetType.FromBottom;
                case VerticalAlignment.Middle:
                    return LineItemOffsetType.FromMiddle;
                case VerticalAlignment.Top:
                    return LineItemOffsetType.FromTop;
            }

            return defVal;
        }

        private void InitOffsetType(VerticalAlignment align, LineItemOffsetType defVal)
        {
            offsetType = VerticalAlignToOffsetType(align, defVal);

            // A middle-anchored item starts with an offset of minus half its height, using integer
            // division: a height of 15 gives -7. Other anchors leave the offset at 0.
            if (LineItemOffsetType.FromMiddle == offsetType)
                offset = -(size.Height / 2);
        }

        private void InitOffsetType()
        {
            NodeBase node = Node;
            // The fallback anchor comes from the starting node, even when the alignment is found
            // on an ancestor.
            LineItemOffsetType offsType = node.DefaultLineItemOffsetType;

            VerticalAlignment align;

            // Walks up through Parent and stops at the first node whose allocated style has a
            // non-Default alignment. A node without an allocated style counts as Default.
            do
            {
                StyleInfo style = node.StyleIfAllocated;
                align = style != null ? style.VerticalAlignment : VerticalAlignment.Default;
                node = node.Parent;
            } while (node != null && align == VerticalAlignment.Default);

            InitOffsetType(align, offsType);
        }
        
        internal int MinLineHeight
        { 
            get { return minLineHeight; }
            set { minLineHeight = value; }
        }

	    /// <summary>
        /// Type of vertical offset
	    /// </summary>
	    internal enum LineItemOffsetType
	    {
		    Default = 0,
            FromTopBaseLine = 1,
            FromBottomBaseLine = 2,
		    FromTop = 3,
		    FromMiddle = 4,
		    FromBottom = 5,
	    }
    }
}
