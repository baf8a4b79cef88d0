using Infragistics.Shared;
using Infragistics.Win;
using System.Drawing;
using System;
using System.Text;

namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// Inline "br" node: ends the line, and on an empty line inserts one so the height stays.
    /// </summary>
    internal class NodeBreakLine : NodeInline
    {
		#region Private Variables

            // Font height used for the last measurement (see VerifyNodeBreakLineCache).
            private int lastFontHeight = int.MinValue;

		#endregion // Private Variables

        #region XML

        public new const string XML_ELEMENT_NAME = "br";
        public override string XmlElementName { get { return NodeBreakLine.XML_ELEMENT_NAME; } }

        #endregion // XML

        #region Base Class Overrides

        /// <summary>
        /// Plain-text form of a break is a newline.
        /// </summary>
        protected override string FormattingPostfix { get { return Parser.NEW_LINE; } }

        // Add linetItem to mark an EOL if an empty line is being inserted so that the uielement has
        // a valid rect where the caret can sit (editing purposes.) The size of the item added is 
        // set to have a width of 2 pixels and a height of the current font height.
        // 
        private void AddLineItemHelper(ref PositionElementsInfo info)
        {
            LineItem item = new LineItem(this, new Size(2, info.GetFontHeight()), null);
            info.AddLineItem(item);
            item.EndsWithSpace = true;
            item.BeginsWithSpace = true;
            item.IsSpace = true;
            info.FinishCurrentLine();
        }

        public override void CreateUIElement(ref PositionElementsInfo info, ItemBase itemParam)
        {
            LineItem item = itemParam as LineItem;

            if (item != null)
            {
                BRUIElement elem = new BRUIElement(info.ContainerElemInfo.ContainerElem);
                elem.Initialize(item.Node);
                elem.Rect = new Rectangle(0, 0, item.size.Width, item.size.Height);
                item.Elem = elem;

                // Set this element's caret range here since this is where we know the cache.
                //
                elem.CaretRange = new FormattedTextEditInfo.Range(0, PrefixCaretPositionCount);
            }
        }

        protected override void PositionSelf(ref PositionElementsInfo info)
        {
            // On a line with content the break only ends that line; no empty line is added.
            if (info.LineHasContent || !info.currLineInfo.LogicalLineEnded)
            {
                info.FinishCurrentLine();
                info.ClearFloatingObjectsHelper(this.StyleIfAllocated);
                return;
            }

            // When floats were cleared the move past them already supplies the vertical space, so
            // no empty line is added.
            bool clearClear = info.ClearFloatingObjectsHelper(this.StyleIfAllocated);
            if (!clearClear)
            {
                // In edit mode a 2-pixel item is placed so the caret has a rectangle on the empty
                // line; display mode only inserts an empty line.
                if (info.Cache.IsInEditMode)
                {
                    this.VerifyNodeBreakLineCache( ref info );

                    // if no BR violates layout area rect then insert empty line 
                    // insert empty line must cleanup prev line (e.g. floating objects) and force new line (as br normally does)
                    if ( ! this.PositionSelfFromCache(ref info ) )
                        this.AddLineItemHelper(ref info);                    

                    info.FinishCurrentLine();
                }
                else
                    info.InsertEmptyLine();
            }
        }

        // Specifies how many caret navigation positions there are in this node.
        // 
        internal override int PrefixCaretPositionCount
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Raw text shows a break as a newline instead of the base text.
        /// </summary>
        protected override void GetNodeText(StringBuilder appendStringBuilder, bool raw)
        {
            if (raw)
            {
                appendStringBuilder.Append(Parser.NEW_LINE);
                return;
            }

            base.GetNodeText(appendStringBuilder, raw);
        }
        #endregion

		#region Private Methods

            // Whenever the PositionSelf method is called, call this method to ensure that the font of the nodebreakline is 
            // current. If it isnt, then reset the measurements that depend upon the font.
            // 
            internal void VerifyNodeBreakLineCache( ref PositionElementsInfo info )
            {
                int fontHeight = info.GetFontHeight( );

                if ( this.lastFontHeight != fontHeight ) 
                {
                    this.ResetMeasurementCache( TextMeasureCacheCategory.All );					

                    this.lastFontHeight = fontHeight;
                }
            }

        #region ResetMeasurementCacheHelper

        internal override void ResetMeasurementCacheHelper(TextMeasureCacheCategory textMeasureCacheCategories)
        {
            // Reset the font height since the PositionSelf depends upon the measurements
            // of the font of this node. 
            //
            if ((textMeasureCacheCategories & TextMeasureCacheCategory.WidthsWordsAndSpaces) != 0)
            {
                this.lastFontHeight = int.MinValue;
            }

            base.ResetMeasurementCacheHelper(textMeasureCacheCategories);
        }

        #endregion // ResetMeasurementCacheHelper

		#endregion // Private Methods
    }
}
