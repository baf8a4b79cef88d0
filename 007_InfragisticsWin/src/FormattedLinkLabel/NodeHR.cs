/*
 * A horizontal rule node for the "hr" element. It always starts and finishes its own line and
 * fills the available width less margins and padding, with a default height of two pixels. The
 * align, noshade, size and width attributes map to alignment, border style and width and height
 * styles. A reused or new HRUIElement is then sized from the resulting line item.
 */
using Infragistics.Shared;
using Infragistics.Win;
using System.Drawing;
using System.Text;
using Size = System.Drawing.Size;

namespace Infragistics.Win.FormattedLinkLabel
{
    internal class NodeHR : NodeInline
    {
        #region Constants

        internal const string ATTRIBUTE_NOSHADE = "noshade";
        internal const string ATTRIBUTE_HEIGHT = "size";
        internal const string ATTRIBUTE_WIDTH = "width";
        internal const string ATTRIBUTE_ALIGN = "align";

        #endregion // Constants

        #region Private Vars

        // specified by user
        private DefaultableBoolean noShade;
        /// <summary>
        /// Set from the align attribute; Default means the alignment comes from the style or the
        /// base.
        /// </summary>
        private HAlign hAlign;
        #endregion // Private Vars

        #region XML

        public const string XML_ELEMENT_NAME = "hr";
        public override string XmlElementName { get { return XML_ELEMENT_NAME; } }

        #endregion // XML

        #region Base Class Overrides

        /// <summary>
        /// The rule is set off by new lines on both sides in plain-text output.
        /// </summary>
        protected override string FormattingPostfix { get { return Parser.NEW_LINE; } }
        protected override string FormattingPrefix { get { return Parser.NEW_LINE; } } 

        #endregion //Base Class Overrides

        #region XML Support

        
        public DefaultableBoolean NoShade { get { return this.noShade; } set { this.noShade = value; } }

        /// <summary>
        /// Priority runs from the style's alignment, to the align attribute, to the inherited
        /// alignment.
        /// </summary>
        public override LineAlignment LineAlignmentResolved
        {
            get
            { // inherit horizontal alignment
                StyleInfo style = StyleIfAllocated;
                if (style != null && style.LineAlignment != LineAlignment.Default)
                    return style.LineAlignment;
                if (HAlign.Default != this.hAlign)
                    return StyleInfo.HAlignToLineAlignment(this.hAlign);
                return base.LineAlignmentResolved;
            }
        }

        public override bool ReadAttribute(ref AttributeNameValue nv)
        {
            switch (nv.NameLower /*Resolved*/)
            {
                case ATTRIBUTE_ALIGN:
                    // Unrecognised align values fall back to HAlign.Default.
                    hAlign = (HAlign)Parser.ParseEnumHelper(typeof(HAlign), nv.Value, HAlign.Default);
                    return true;
                case ATTRIBUTE_NOSHADE:
                    this.noShade = StyleInfo.ParseTrueFalse(ref nv);
                    return true;
                // The HTML size attribute is stored as the CSS height style, and width as the
                // width style, so GetAttributes does not write them itself.
                case ATTRIBUTE_HEIGHT:
                    Style.SetAttribute("height", nv.Value);
                    return true;
                case ATTRIBUTE_WIDTH:
                    Style.SetAttribute(ATTRIBUTE_WIDTH, nv.Value);
                    return true;
            }

            return base.ReadAttribute(ref nv);
        }

        public override void GetAttributes(StringBuilder appendStringBuilder)
        {
            base.GetAttributes(appendStringBuilder);

            if (DefaultableBoolean.Default != this.noShade)
                Parser.AppendAttribute(appendStringBuilder, ATTRIBUTE_NOSHADE, DefaultableBoolean.True == this.noShade ? "true" : "false");

            if (HAlign.Default != this.hAlign)
                Parser.AppendAttribute(appendStringBuilder, ATTRIBUTE_ALIGN, Parser.ToString(this.hAlign));
            // NOTE: we don't output width/height since that is using style attributes width and height - those are outputed already.
        }

        #endregion // XML Support

        #region Base Class Overrides

        /// <summary>
        /// The rectangle starts at the item's size and is shrunk by the margins. An existing
        /// element for this node is reused when one can be taken; otherwise a new one is created.
        /// </summary>
        public override void CreateUIElement(ref PositionElementsInfo info, ItemBase item)
        {
            Rectangle rect = new Rectangle(0, 0, item.size.Width, item.size.Height);
            StyleInfo.AdjustForMargins(ref rect, this, false);

            HRUIElement elem = (HRUIElement)info.ContainerElemInfo.ExtractOldElem(typeof(HRUIElement), this);

            if (null == elem)   // make new element
                elem = new HRUIElement(info.ContainerElemInfo.ContainerElem);

            elem.Initialize(this);
            elem.Rect = rect;
            item.Elem = elem;

            // A caret range is set only when edit info exists, in other words while editing.
            FormattedTextEditInfo editInfo = info.Cache.EditInfo;
            if ( null != editInfo )
                elem.CaretRange = new FormattedTextEditInfo.Range( 0, this.PrefixCaretPositionCount );
        }

        protected override void PrePosition(ref PositionElementsInfo info)
        {
            // start on new line
            info.FinishCurrentLine();
        }

        /// <summary>
        /// The width comes from the current line's layout width, then the layout rectangle, then
        /// the measured width with a floor of 4 when only measuring. It is clamped to at least 1,
        /// and the height starts at 2. If margins and padding leave no positive size, no line item
        /// is added.
        /// </summary>
        protected override void PositionSelf(ref PositionElementsInfo info)
        {
            StyleInfo style = StyleIfAllocated;

            int wSize;
            // If this is being calculated only to calc the size, then we don't have a line 
            // to work with. So we need to use a hard coded size.
            //
            if ( info.currLineInfo.LayoutAreaWidth > 0 && ! info.CalcSizeOnly )
                wSize = StyleInfo.AdjustWidthForMarginsAndPadding( info.currLineInfo.LayoutAreaWidth, this, false );
            else if ( info.layoutRect.Width > 0 && ! info.CalcSizeOnly )
                wSize = StyleInfo.AdjustWidthForMarginsAndPadding( info.layoutRect.Width, this, false );
            else
                wSize = System.Math.Max( 4, StyleInfo.AdjustWidthForMarginsAndPadding( info.calcSizeRect.Width, this, false ) );

            wSize = System.Math.Max( 1, wSize );

            Size size = new Size( wSize, 2 );

            if (style != null)
                size = style.CalcSizeHelper(size, ref info);

            StyleInfo.AdjustForMarginsAndPadding(ref size, this, true);
            if (size.Width <= 0 || size.Height <= 0)
                return;

            LineItem lineItem = new LineItem(this, size, null);
            // Keeps the rule's line at least one font height tall.
            lineItem.MinLineHeight = info.GetFontHeight();
            info.AddLineItem(lineItem);

            // Ends the line so content after the rule starts below it.
            info.FinishCurrentLine();
        }

        /// <summary>
        /// Draws an inset border unless noshade is explicitly true.
        /// </summary>
        protected override UIElementBorderStyle DefaultBorderStyle { get { return ( DefaultableBoolean.True != this.noShade ? UIElementBorderStyle.InsetSoft : UIElementBorderStyle.None); } }

        protected override BorderSides DefaultBorderSides { get { return BorderSides.All; } }

        public override LineItem.LineItemOffsetType DefaultLineItemOffsetType { get { return LineItem.LineItemOffsetType.FromMiddle; } }

		internal override int PrefixCaretPositionCount
		{
			get
			{
				return 1;
			}
		}

		#endregion
	}
}
