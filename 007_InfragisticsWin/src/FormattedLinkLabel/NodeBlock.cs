using Infragistics.Shared;
using Infragistics.Win;
using System.Drawing;
using System.Text;

namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// Base for block elements: starts on a new line, applies margins, padding, borders and size
    /// from the style, and restores the caller's layout state afterwards.
    /// </summary>
    internal abstract class NodeBlock : NodeBase
    {
        internal const string ATTRIBUTE_ALIGN = "align";
        internal const string ATTRIBUTE_WRAP_TEXT = "wraptext";

        private DefaultableBoolean wrapText;

        public override void GetAttributes(StringBuilder sb)
        {
            base.GetAttributes(sb);
            if (DefaultableBoolean.Default != WrapText)
                Parser.AppendAttribute(sb, ATTRIBUTE_WRAP_TEXT, Parser.ToString(this.wrapText));
        }

        public DefaultableBoolean WrapText { get { return this.wrapText; } set { this.wrapText = value; } }
        public virtual StyleInfo.MarginsInfo DefaultPadding { get { return null; } }
        /// <summary>
        /// The block's own style alignment wins over inherited alignment; Default defers to the
        /// base.
        /// </summary>
        public override LineAlignment LineAlignmentResolved
        {
            get
            { // inherit horizontal alignment
                StyleInfo style = this.StyleIfAllocated;
                if (style != null && style.LineAlignment != LineAlignment.Default)
                    return style.LineAlignment;
                return base.LineAlignmentResolved;
            }
        }

        public override DefaultableBoolean WrapTextResolved
        {
            get
            { // inherit wrapText
                if (DefaultableBoolean.Default != this.WrapText)
                    return this.WrapText;
                return base.WrapTextResolved;
            }
        }

        #region XML Support

        /// <summary>
        /// "align" is stored as the "text-align" style rather than a field, so it is written out
        /// with the style attributes.
        /// </summary>
        public override bool ReadAttribute(ref AttributeNameValue nv)
        {
            //Resolve horizontal align & wratText attributes
            if (nv.HasValue)
            {
                switch (nv.NameLower /*Resolved*/)
                {
                    case ATTRIBUTE_ALIGN:
                        Style.SetAttribute("text-align", nv.Value);
                        return true;
                    case ATTRIBUTE_WRAP_TEXT:
                        WrapText = StyleInfo.ParseTrueFalse(ref nv);
                        return true;
                }
            }

            return base.ReadAttribute(ref nv);
        }

        #endregion // XML Support

        #region Base Class Overrides

        protected override void ResolveSelfAppearance(ref AppearanceData appData, ref ResolveAppearanceContext info)
        {
            if (AppearancePropFlags.TextHAlign == (info.flags & AppearancePropFlags.TextHAlign))
            {
                HAlign textHAlign = StyleInfo.LineAlignmentToHAlign(this.LineAlignmentResolved);
                if (HAlign.Default != textHAlign)
                {
                    appData.TextHAlign = textHAlign;
                    info.flags ^= AppearancePropFlags.TextHAlign;
                }
            }

            base.ResolveSelfAppearance(ref appData, ref info);
        }

        /// <summary>
        /// Clearing floats must follow FinishCurrentLine, as it can move the layout area and line
        /// start.
        /// </summary>
        protected override void PrePosition(ref PositionElementsInfo info)
        {
            // start laying out on new line
            info.FinishCurrentLine();

            // NOTE: info.ClearFloatingObjects() can modify info's LayoutArea or even LineStartX! 
            info.ClearFloatingObjectsHelper(this.StyleIfAllocated);
            // NOTE: the line above restores LayoutArea(X/Width) and LayoutStartPosition(X/Y)!
        }

        /// <summary>
        /// Saves layoutRect, calcSizeRect, container info and percentage size first; all are
        /// restored at the end whatever the block did.
        /// </summary>
        protected override void PositionChildNodes(ref PositionElementsInfo info)
        {
            Rectangle layoutRect = info.layoutRect;
            Rectangle calcSizeRect = info.calcSizeRect;

            ContainerElemInfo containerElemInfo = info.ContainerElemInfo;

            Size percentageSize = info.percentageSize;

            // A zero height means measuring, so the height is left at zero rather than going
            // negative.
            if (info.layoutRect.Height > 0) // will be 0 if we are measuring a non-floating block.
            {
                // The overflowed text must be centered with respect to the parent formatted region,
                // not the block ui element, so adjust the height for each block element as we come to it.
                info.layoutRect.Height -= (info.currLineInfo.Top - info.layoutRect.Y);
            }

            // ensure block starts at position of next line is NeedsClear
            info.layoutRect.Y = info.currLineInfo.Top;

            // apply margins
            StyleInfo style = StyleIfAllocated;
            StyleInfo.MarginsInfo marginsOrg = null, paddingOrg = null;
            bool maintainWidthSetByUser = false, maintainHeightSetByUser = false;
            if (style != null)
            {
                marginsOrg = style.MarginsNonAlloc;
                paddingOrg = style.PaddingNonAlloc;
                // CalcSize from style.width/minWidth/maxWidth
                Size orgSize = style.CalcSizeHelper(info.layoutRect.Size, ref info, out maintainWidthSetByUser, out maintainHeightSetByUser);
                if (maintainWidthSetByUser)
                    orgSize.Width = StyleInfo.AdjustWidthForMarginsBorderAndPadding(orgSize.Width, this, true);
                if (maintainHeightSetByUser)
                    orgSize.Height = StyleInfo.AdjustHeightForMarginsBorderAndPadding(orgSize.Height, this, true);
                info.layoutRect.Size = orgSize;
            }

            // Merge alters the style's own padding object in place with the defaults.
            if (null == paddingOrg)
                paddingOrg = this.DefaultPadding;
            else
                paddingOrg.Merge(this.DefaultPadding);

            // Margins are removed first; currLayoutRect keeps the rect after margins but before
            // padding and borders, for the width stretch below.
            StyleInfo.MarginsInfo.Deflate(ref info.layoutRect, marginsOrg);

            Rectangle currLayoutRect = info.layoutRect;

            // inflate by defaultPadding
            StyleInfo.MarginsInfo.Deflate(ref info.layoutRect, paddingOrg);

            // account for borders
            this.AdjustForBorders(ref info.layoutRect, false);

            // If width not maintained, set layout width to 0
            if (!maintainWidthSetByUser && layoutRect.Width == 0 /*From the initial measurement call*/)
                info.layoutRect.Width = 0;
            else if (info.layoutRect.Width > 0)
                info.percentageSize.Width = info.layoutRect.Width;  // We need this for <img> for example

            if (!maintainHeightSetByUser && layoutRect.Height == 0 /*From the initial measurement call*/)
                info.layoutRect.Height = 0;
            else if (info.layoutRect.Height > 0)
                info.percentageSize.Height = info.layoutRect.Height;

            // If invisible, we don't generate UIElements at all.
            bool visible = (!maintainWidthSetByUser && layoutRect.Width == 0 || info.layoutRect.Width > 0)
                && (!maintainHeightSetByUser && layoutRect.Height == 0 || info.layoutRect.Height > 0);

            if (visible)
            {
                // Decide up front if this node is to be a block level element or not.
                BlockUIElement containerBlockElem = null;
                // The root never gets a block element, and none is made when only measuring.
                if (style != null && !(this is NodeRoot) && !info.CalcSizeOnly && containerElemInfo != null)
                {
                    // PERF: Create the block element speculatively - if we end up with actually with a container block we will use it
                    containerBlockElem = containerElemInfo.CreateBlockElement(this);
                    // Reset things so the child node can't make things wrong
                    info.InitContainerElemInfo(containerBlockElem);
                }

                // Initialize calcSizeRect for measuring width/height of the node
                info.calcSizeRect = new Rectangle(info.layoutRect.Location, Size.Empty);

                info.InitializeFirstLine();

                // base class positions ChildNodes
                base.PositionChildNodes(ref info);

                info.FinishCurrentLine();

                Rectangle blockRect = info.layoutRect;
                // Explicit sizes keep the user's right or bottom; otherwise the block ends where
                // its content measured.
                blockRect = Rectangle.FromLTRB(
                    blockRect.Left,
                    blockRect.Top,
                    maintainWidthSetByUser ? info.layoutRect.Right : info.calcSizeRect.Right,
                    maintainHeightSetByUser ? info.layoutRect.Bottom : info.calcSizeRect.Bottom);

                StyleInfo.MarginsInfo.Inflate(ref blockRect, paddingOrg);

                this.AdjustForBorders(ref blockRect, true);

                info.IncreaseCalcSize(blockRect);

                // A block inside another block must not grow the outer one beyond the layout area.
                // For example  <DIV><P>abc</P></DIV>  we don't want the P to grow the DIV.
                if (!maintainWidthSetByUser 
                    && !info.CalcSizeOnly 
                    && blockRect.Right < currLayoutRect.Right)
                    blockRect.Width = currLayoutRect.Right - blockRect.Left;

                // We need to account for non-empty blocks that are empty because of wordwrapping.
                // If info.currLineInfo.Top == blockRect.Bottom, the LineInfo hasn't been initialized.
                // In that case the block doesn't have to account for the line height or the imagespace.
                // For example - <DIV>Abcdef Abcdef Abcdef</DIV><P>abc</P>
                // We need the line height to be determined by <DIV> rather than <P>
                if (info.currLineInfo.Top < blockRect.Bottom)
                    info.currLineInfo.Initialize(blockRect.Bottom, false, ref info);

                if (containerBlockElem != null)
                {
                    containerBlockElem.Rect = blockRect;
                    containerElemInfo.ContainerElem.ChildElements.Add(containerBlockElem);
                }
            }

            // account for bottom and right margins
            if (marginsOrg != null)
            {
                // Bottom margin moves the next line down; right margin only widens the measured
                // size.
                info.OffsetCurrLineVertically(marginsOrg.Bottom.Value);
                info.calcSizeRect.Width += marginsOrg.Right.Value;
            }

            // restore the state of the layout
            info.ContainerElemInfo = containerElemInfo;
            info.layoutRect = layoutRect;
            info.percentageSize = percentageSize;
            info.IncreaseCalcSize(calcSizeRect);
        }

        /// <summary>
        /// One caret position after the block, standing for its trailing line break.
        /// </summary>
        internal override int PostfixCaretPositionCount
        {
            get
            {
                return 1;
            }
        }

        #endregion // Base Class Overrides
    }
}
