using System.Drawing;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// BlockItem class keeps temporary value of blocks inside Block/Section
	/// </summary>
	internal class BlockItem : ItemBase
	{        
        /// <summary>
        /// Holds no state beyond ItemBase; the type only marks the item as block-level rather than
        /// on a line.
        /// </summary>
        internal BlockItem(NodeBase node, Size size, object itemInfo) :
            base(node, size, itemInfo)
		{
		}
    }
}
