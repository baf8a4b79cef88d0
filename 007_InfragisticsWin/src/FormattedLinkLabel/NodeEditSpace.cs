/*
 * A non-breaking space node, written as the "edsp" entity, that holds one or more spaces and
 * decides how its trailing spaces are trimmed at line ends.
 */
using Infragistics.Win;
using System;

namespace Infragistics.Win.FormattedLinkLabel
{
	internal class NodeEditSpace : NodeNBSP
    {
        #region Constructors

        public NodeEditSpace( )
            : this( 1 )
        {
        }

        /// <summary>
        /// Zero or negative counts throw, so SpaceCount is always at least one.
        /// </summary>
        public NodeEditSpace( int spaceCount )
        {
            if ( spaceCount <= 0 )
                throw new ArgumentOutOfRangeException( );

            this.SpaceCount = spaceCount;
        }

        #endregion // Constructors

        #region Base Class Overrides

        protected override string EntityReference
        {
            get
            {
                return "edsp";
            }
        }

        /// <summary>
        /// The last item in a block is kept whole. A single space is dropped by returning null.
        /// With several spaces the text range shrinks by one only once, because the flag blocks
        /// repeated trims. For example, SpaceCount 3 with length 3 becomes length 2 on every later
        /// call.
        /// </summary>
        public override LineItem TrimTrailingSpaces(ref PositionElementsInfo info, LineItem item)
        {
            Infragistics.Win.FormattedLinkLabel.NodeText.TextLineItem tliItem = item as Infragistics.Win.FormattedLinkLabel.NodeText.TextLineItem;
            if (tliItem != null && tliItem.isLastLineItemInBlock)
                return item;

            if ( this.SpaceCount == 1 )
                return null;

            if ( this.SpaceCount > 1 && tliItem != null && tliItem.textRange.Length > 0 && ! tliItem.textRangeReducedbyOne )
            {
                tliItem.textRange.Length--;
                tliItem.textRangeReducedbyOne = true;
            }

            return item;
        }

        #endregion // Base Class Overrides
    }

}
