using Infragistics.Shared;

namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// The node represents a paragraph block element.
    /// </summary>
    internal class NodeParagraph : NodeBlock
    {
        #region Constants

        /// <summary>
        /// Xml counterpart of Paragraph node
        /// </summary>
        public const string XML_ELEMENT_NAME = "p";

        #endregion

        #region Properties

        public override string XmlElementName
        {
            get { return NodeParagraph.XML_ELEMENT_NAME; }
        }
        #endregion

        #region Base Class Overrides

        // Set end-of-paragraph formatting to be a new line
        protected override string FormattingPostfix
        {
            get { return Parser.NEW_LINE; }
        }

        protected override string FormattingPrefix
        {
            get { return Parser.NEW_LINE;  }
        }

        protected override void PositionChildNodes(ref PositionElementsInfo info)
        {
            // Starts a new line unless the paragraph already sits at the very top of the layout
            // with an empty line.
            if (info.currLineInfo.Top > info.layoutRect.Top || info.LineHasContent)
            {
                info.FinishCurrentLine();

				// This extra space is the result of the 'p' nodes we wrap heavy
				// body text with almost by default.
				if (info.Cache.Owner.ShouldIncludeSpaceAfterParagraph)
					info.InsertEmptyLine();
            }

            base.PositionChildNodes(ref info);
        }
        #endregion
    }
}
