using System;
using System.Text;

using System.Drawing;

namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// This node represents a (HTML) non breaking space element
    /// </summary>
    internal class NodeNBSP : NodeText
    {
        #region Variables

        private int spaceCount;

        #endregion

        #region Construction
        public NodeNBSP()
            : base()
        {
            // A new node starts as one space, and the SpaceCount setter builds its text.
            this.SpaceCount = 1;
        }
        #endregion Construction

        #region Node Specific Properties

        // we only ever expose blanks
        public override string Text
        {
            get { return base.Text; }
            // Keeps SpaceCount equal to the text length; for example, setting "   " makes
            // SpaceCount 3.
            set
            {
                base.Text = value;

                int strLen = value != null ? value.Length : 0;

                if (strLen != this.spaceCount)
                    this.SpaceCount = strLen;
            }
        }

        protected internal override char GdiPlusDrawStringTerminator
        {
            get { return (char)0x200b; /*Unicode value for Zero Width Space */ }
        }

        public int SpaceCount
        {
            get { return this.spaceCount; }
            set
            {
                // An equal value returns early, which also stops the recursion between Text and
                // SpaceCount.
                if (this.spaceCount != value)
                {
                    if (value < 0)
                        throw new ArgumentOutOfRangeException();

                    // Assigned before Text is set, so the Text setter sees matching lengths and
                    // does not call back here.
                    this.spaceCount = value;

                    // Zero clears the text; negative values were already rejected above.
                    if (value <= 0)
                        this.Text = string.Empty;
                    else
                    {
                        StringBuilder builder = new StringBuilder(value);

                        for (int i = 0, count = this.SpaceCount; i < count; ++i)
                            builder.Append(" ");

                        this.Text = builder.ToString();
                    }
                }
            }
        }
        #endregion

        #region Xml Serialization

        protected virtual string EntityReference
        {
            get { return "nbsp"; }
        }

        // NOTE: this class takes an additional bool parameter that indicates raw or converted data
        protected override void GetNodeText(StringBuilder appendStringBuilder, bool raw)
        {
            if (raw)
            {
                // Return as-is when not in HTML mode
                appendStringBuilder.Append(this.Text);
            }
            else
            {
                string entityReference = this.EntityReference;

                for (int i = 0, count = this.SpaceCount; i < count; ++i)
                    appendStringBuilder.Append('&').Append(entityReference).Append(';');
            }
        }

        #endregion

        #region Editing

        internal override void RemovePrefixCaretPositions(FormattedTextEditInfo.Range range)
        {
            base.RemovePrefixCaretPositions(range);

            // Sets the field directly to the shortened text length; going through the setter would
            // rebuild the text.
            this.spaceCount = this.Text.Length;
        }

        #endregion

        #region Base Class Overrides

        protected override void PositionSelf(ref PositionElementsInfo info)
        {
            Font font = info.Cache.GetFont(this, true);

            TextRenderingMode? textRenderingMode = 
                info.Cache.EditInfo == null ? (TextRenderingMode?)null : info.Cache.EditInfo.Owner.GetTextRenderingMode(info.Cache.EditInfo.OwnerContext);

            // The text cache is checked against the current font and rendering mode before any
            // cached position is reused.
            this.VerifyNodeTextCache(font, textRenderingMode);

            if (this.PositionSelfFromCache(ref info))
                return;

            int nbspCount = this.SpaceCount;

            // Zero spaces add no line item at all.
            if (nbspCount <= 0)
                return;

            string text = this.Text;
            SizeF textInfoSz = info.Cache.MeasureText(text, 0, text.Length, font);

            // Descent, baseline offset, height
            int descent, baselineOffset, height;
            NodeText.TextLayoutInfo.GetDescentAndHeight(ref info, font, out descent, out baselineOffset, out height);

            // Need to use AddLineItem overload that takes prefix information (CaretPositionOffset) - which is used for 
            // determining editable regions in FormattedText (and the resulting RenderText).

            // We don't want zero-width-space characters at the end of a line to affect the height of the line, so we call the lower-overhead version of AddLineItem, that doesn't expect an image, below.
            LineItem item = this.AddLineItem(ref info, 0, text.Length, textInfoSz,
                                                        false, height, baselineOffset,
                                                        (this is NodeEditSpace) ? true : false,			// CaretPositionOffset for space nodes = 1                                                    
                                                        (this is NodeEditSpace) ? true : false);		// CanContainCaret and DefaultCaretOffset )   
        }
        #endregion
    }
}
